/*
 * Subtracts one request's counts from an officer summary total. It reads the request's row from
 * sr_requests and turns its Y/N flags into a -1 or 0 adjustment for each of seven counters. It
 * then loads the sr_sum_officer row keyed by the responsible officer, type R, the request date,
 * the service, request and function codes, and action RESPONSE. If that row is absent it is
 * inserted through uf_ins_sr_sum_officer and the totals start at zero. The adjusted totals are
 * written back through uf_upd_sr_sum_officer.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// a_req_id picks the sr_requests row to read. The subroutine returns nothing, so a caller
	/// cannot tell from the call whether the summary was changed.
	/// </summary>
	[PBFunction("uf_stats_req_rres", PBModifier.Public, PBFunctionType.Subroutine)]
	public virtual void uf_stats_req_rres(PBLong a_req_id)
	{
	// <function>
		PBLong ll_ret = PBLong.DefaultValue;
		PBLong Lloc_req_id = PBLong.DefaultValue;
		PBLong Lloc_name_id = PBLong.DefaultValue;
		PBLong Lloc_address_id = PBLong.DefaultValue;
		PBLong Lloc_location_id = PBLong.DefaultValue;
		PBLong Lloc_new_call = PBLong.DefaultValue;
		PBLong Lloc_new_refer = PBLong.DefaultValue;
		PBLong Lloc_new_count = PBLong.DefaultValue;
		PBLong Lloc_new_open = PBLong.DefaultValue;
		PBLong Lloc_new_closed = PBLong.DefaultValue;
		PBLong Lloc_new_out_time = PBLong.DefaultValue;
		PBLong Lloc_new_escalated = PBLong.DefaultValue;
		PBLong Lloc_call = PBLong.DefaultValue;
		PBLong Lloc_refer = PBLong.DefaultValue;
		PBLong Lloc_count = PBLong.DefaultValue;
		PBLong Lloc_open = PBLong.DefaultValue;
		PBLong Lloc_closed = PBLong.DefaultValue;
		PBLong Lloc_out_time = PBLong.DefaultValue;
		PBLong Lloc_escalated = PBLong.DefaultValue;
		PBLong Lloc_inc_call = PBLong.DefaultValue;
		PBLong Lloc_inc_refer = PBLong.DefaultValue;
		PBLong Lloc_inc_count = PBLong.DefaultValue;
		PBLong Lloc_inc_open = PBLong.DefaultValue;
		PBLong Lloc_inc_closed = PBLong.DefaultValue;
		PBLong Lloc_inc_out_time = PBLong.DefaultValue;
		PBLong Lloc_inc_escalated = PBLong.DefaultValue;
		PBString s_provider = PBString.DefaultValue;
		PBString s_service = PBString.DefaultValue;
		PBString s_request = PBString.DefaultValue;
		PBString s_responsible = PBString.DefaultValue;
		PBString Const_response = PBString.DefaultValue;
		PBString s_received = PBString.DefaultValue;
		PBString s_received_by = PBString.DefaultValue;
		PBString s_finalised = PBString.DefaultValue;
		PBString s_function = PBString.DefaultValue;
		PBString Const_r = PBString.DefaultValue;
		PBString s_centre = PBString.DefaultValue;
		PBString s_count_only = PBString.DefaultValue;
		PBString s_in_time = PBString.DefaultValue;
		PBString s_escalated = PBString.DefaultValue;
		PBString s_div = PBString.DefaultValue;
		PBString s_dep = PBString.DefaultValue;
		PBString Const_yes = PBString.DefaultValue;
		PBString Const_no = PBString.DefaultValue;
		PBDateTime Ldtm_date = PBDateTime.DefaultValue;


		Lloc_req_id = a_req_id;
		Const_yes = new PBString("Y") ;
		Const_no = new PBString("N") ;

		// Each Into call binds up to three host variables, and the eighteen columns fill the
		// eighteen variables in the order listed. The request id is the only bound argument.
		SQLSelect("select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = " , " " )
		.Into(Ldtm_date,s_service,s_request)
		.Into(s_provider,Lloc_address_id,Lloc_name_id)
		.Into(s_responsible,s_received,s_received_by)
		.Into(s_finalised,s_function,s_centre)
		.Into(Lloc_location_id,s_count_only,s_in_time)
		.Into(s_escalated,s_div,s_dep)
		.Using(SQLCA)
		.Execute( Lloc_req_id);
		// A null function code becomes a single space because the code is part of the summary key.
		// SQL equality never matches null, so a null key would find no row.
		if ((bool)PBSystemFunctions.IsNull(s_function) )
		{
			s_function = new PBString(" ") ;
		}

		// Every request counts as one call, so the call total always drops by one. The pairs below
		// then pick exactly one of open or closed and exactly one of count or refer.
		Lloc_inc_call = (PBLong)new PBInt( - 1 );
		if ((bool)(s_finalised == Const_yes) )
		{
			Lloc_inc_closed = (PBLong)new PBInt( - 1 );
			Lloc_inc_open = (PBLong)new PBInt( 0 );
		}
		else
		{
			Lloc_inc_open = (PBLong)new PBInt( - 1 );
			Lloc_inc_closed = (PBLong)new PBInt( 0 );
		}
		// Any in_time_ind other than Y counts as out of time, so only those requests lower
		// out_time.
		if ((bool)(s_in_time == Const_yes) )
		{
			Lloc_inc_out_time = (PBLong)new PBInt( 0 );
		}
		else
		{
			Lloc_inc_out_time = (PBLong)new PBInt( - 1 );
		}
		if ((bool)(s_escalated == Const_yes) )
		{
			Lloc_inc_escalated = (PBLong)new PBInt( - 1 );
		}
		else
		{
			Lloc_inc_escalated = (PBLong)new PBInt( 0 );
		}
		// A count-only request lowers the count total. Any other request lowers the refer total.
		if ((bool)(s_count_only == Const_yes) )
		{
			Lloc_inc_count = (PBLong)new PBInt( - 1 );
			Lloc_inc_refer = (PBLong)new PBInt( 0 );
		}
		else
		{
			Lloc_inc_count = (PBLong)new PBInt( 0 );
			Lloc_inc_refer = (PBLong)new PBInt( - 1 );
		}
		Const_r = new PBString("R") ;
		Const_response = new PBString("RESPONSE") ;

		// The seven Execute arguments fill the seven placeholders in order: officer, type, date,
		// service, request, function and action.
		SQLSelect("select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = " , ")AND    (officer_type = " , ")AND    (sum_date = " , ")AND    (service_code = " , ")AND    (request_code = " , ")AND    (function_code = " , ")AND    (action_code = " , ")" )
		.Into(Lloc_call,Lloc_refer,Lloc_count)
		.Into(Lloc_open,Lloc_closed,Lloc_out_time)
		.Into(Lloc_escalated)
		.Using(SQLCA)
		.Execute( s_responsible , Const_r , Ldtm_date , s_service , s_request , s_function , Const_response );
		ll_ret = SQLCA.SQLCode;
		// A database error ends the method. 100 for no matching row is taken as a missing summary
		// row: one is inserted and the totals start from zero, so the update below always has a
		// row to write to.
		if ((bool)(ll_ret != (PBLong)new PBInt(0) ) && (bool)(ll_ret != (PBLong)new PBInt(100) ) )
		{
			return ;
		}
		if ((bool)(ll_ret != (PBLong)new PBInt(0) ) )
		{
			uf_ins_sr_sum_officer(s_responsible, Const_r, Ldtm_date, s_service, s_request, s_function, Const_response) ;
			Lloc_call = (PBLong)new PBInt( 0 );
			Lloc_refer = (PBLong)new PBInt( 0 );
			Lloc_count = (PBLong)new PBInt( 0 );
			Lloc_open = (PBLong)new PBInt( 0 );
			Lloc_closed = (PBLong)new PBInt( 0 );
			Lloc_out_time = (PBLong)new PBInt( 0 );
			Lloc_escalated = (PBLong)new PBInt( 0 );
		}

		// Example: a stored row with call 5, open 3 and out_time 1, and an unfinalised, in-time,
		// non-escalated, non-count-only request, gives call 4, open 2, out_time 1 and refer one
		// lower. Closed, count and escalated are unchanged.
		Lloc_new_call = Lloc_call + Lloc_inc_call;
		Lloc_new_refer = Lloc_refer + Lloc_inc_refer;
		Lloc_new_count = Lloc_count + Lloc_inc_count;
		Lloc_new_open = Lloc_open + Lloc_inc_open;
		Lloc_new_closed = Lloc_closed + Lloc_inc_closed;
		Lloc_new_out_time = Lloc_out_time + Lloc_inc_out_time;
		Lloc_new_escalated = Lloc_escalated + Lloc_inc_escalated;
		// The update uses the same seven-part key as the select and writes all seven totals at
		// once, including those whose increment was zero.
		uf_upd_sr_sum_officer(s_responsible, Const_r, Ldtm_date, s_service, s_request, s_function, Const_response, Lloc_new_call, Lloc_new_refer, Lloc_new_count, Lloc_new_open, Lloc_new_closed, Lloc_new_out_time, Lloc_new_escalated) ;
	// </function>
	}
}
