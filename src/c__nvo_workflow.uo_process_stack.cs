/*
 * Builds the display data for one workflow request: it reads the request row from sr_requests by
 * il_request, sets header text and a header colour, then walks the parallel stack arrays entry by
 * entry and hands each to uo_place_entry. uo_insert_json_head runs before the loop and
 * uo_insert_json_foot after it, so the head and foot calls bracket every placed entry even when
 * the stack is empty. State is shared through instance fields such as istr_line1 to istr_line7,
 * il_hcolour, il_j_level and istr_json, not through parameters.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_workflow : PBNonVisualObject
{
	/// <summary>
	/// Event that resets the working fields, fills the header, and then places every stacked entry
	/// in index order.
	/// </summary>
	[PBFunction(Name=@"uo_process_stack", Modifier=PBModifier.None, FunctionType=PBFunctionType.Event)]
	public virtual void uo_process_stack()
	{
		PBLong ll_sqlca_code=PBLong.DefaultValue;
		
		PBLong ll_rcount=PBLong.DefaultValue;
		
		PBLong ll_rtnval=PBLong.DefaultValue;
		
		PBLong ll_parent=PBLong.DefaultValue;
		
		PBLong ll_order=PBLong.DefaultValue;
		
		PBLong ll_action=PBLong.DefaultValue;
		
		PBLong ll_aft_no=PBLong.DefaultValue;
		
		PBLong ll_aft_id=PBLong.DefaultValue;
		
		// Nothing is ever added to this array, so it stays empty.
		PBUnboundedLongArray lli_j_level=new PBUnboundedLongArray();
		
		PBLong ll_step=PBLong.DefaultValue;
		
		PBString lstr_service_code=PBString.DefaultValue;
		
		PBString lstr_request_code=PBString.DefaultValue;
		
		PBString lstr_function_code=PBString.DefaultValue;
		
		PBString lstr_type=PBString.DefaultValue;
		
		PBString lstr_reqd=PBString.DefaultValue;
		
		PBString lstr_offr=PBString.DefaultValue;
		
		PBString lstr_final=PBString.DefaultValue;
		
		PBString lstr_officer_notified=PBString.DefaultValue;
		
		PBString lstr_genflow=PBString.DefaultValue;
		
		PBString lstr_finalised_ind=PBString.DefaultValue;
		
		PBString lstr_status_code=PBString.DefaultValue;
		
		PBString lstr_descr=PBString.DefaultValue;
		
		PBDate ld_request=PBDate.DefaultValue;
		
		PBDateTime ldt_booked_date=PBDateTime.DefaultValue;
		
		PBDateTime ldt_status_date=PBDateTime.DefaultValue;
		
		PBDateTime ldt_booked=PBDateTime.DefaultValue;
		
		PBDateTime ldt_status=PBDateTime.DefaultValue;
		
		this.il_fsub = new PBInt(1);
		
		// il_a_fkey is assigned from the still-empty lli_j_level before any entry is placed.
		this.il_a_fkey.AssignFrom(lli_j_level);
		
		IPBValue[] lvals_into = new IPBValue[]{lstr_service_code, lstr_request_code, lstr_function_code, ldt_booked_date, ldt_status_date, lstr_finalised_ind, lstr_status_code, ldt_booked};
		
		// il_request is bound into the where clause, and the eight selected columns land in
		// lvals_into in the same order as the column list.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_code,request_code,function_code,booked_date,status_date,finalised_ind,status_code,booked_time     from sr_requests    where request_id = ", " "}, new IPBValue[]{this.il_request}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{this.il_request}, lvals_into, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
		
		// Select fills the slots of lvals_into, so each value is read back from its slot into its
		// typed local.
		lstr_service_code = (PBString)lvals_into[0];
		
		lstr_request_code = (PBString)lvals_into[1];
		
		lstr_function_code = (PBString)lvals_into[2];
		
		ldt_booked_date = (PBDateTime)lvals_into[3];
		
		ldt_status_date = (PBDateTime)lvals_into[4];
		
		lstr_finalised_ind = (PBString)lvals_into[5];
		
		lstr_status_code = (PBString)lvals_into[6];
		
		ldt_booked = (PBDateTime)lvals_into[7];
		
		ll_sqlca_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		// Requests that are not finalised (null, "N" or empty) are dated by booked_date, and any
		// other value uses status_date. For example, "Y" takes status_date.
		if ((bool)(PBSystemFunctions.IsNull(lstr_finalised_ind) | lstr_finalised_ind == "N" | lstr_finalised_ind == ""))
		{
			ld_request = PBSystemFunctions.Date(ldt_booked_date);
		}
		else
		{
			ld_request = PBSystemFunctions.Date(ldt_status_date);
		}
		
		// Builds "Req ID:" plus the id, two spaces, then the chosen date in dd-mmm-yy form.
		this.istr_line1 = ("Req ID:" + PBSystemFunctions.String(il_request)) + "  " + PBSystemFunctions.String(ld_request,"dd-mmm-yy");
		
		lstr_descr = c__f_rs_get_service_type.f_rs_get_service_type(lstr_service_code);
		
		this.istr_line2 = "Service: " + lstr_descr;
		
		lstr_descr = c__f_rs_get_request_type.f_rs_get_request_type(lstr_service_code, lstr_request_code);
		
		this.istr_line3 = "Request: " + lstr_descr;
		
		// A blank function code (null, "" or a single space) leaves istr_line4 unchanged.
		if ((bool)(PBSystemFunctions.IsNull(lstr_function_code) | lstr_function_code == "" | lstr_function_code == " "))
		{
		}
		else
		{
			lstr_descr = c__f_rs_get_function_type.f_rs_get_function_type(lstr_service_code, lstr_request_code, lstr_function_code);
			
			this.istr_line4 = "Function: " + lstr_descr;
		}
		
		// Header colour falls through in order: finalised "Y" wins over a SUSPENDED status, which
		// wins over the overdue check; otherwise the first colour set here stays.
		this.il_hcolour = PBSystemFunctions.RGB(this.ii_ortr, this.ii_ortg, this.ii_ortb);
		
		if ((bool)(lstr_finalised_ind == "Y"))
		{
			this.il_hcolour = PBSystemFunctions.RGB(this.ii_crtr, this.ii_crtg, this.ii_crtb);
		}
		else
		{
			if ((bool)(lstr_status_code == "SUSPENDED"))
			{
				this.il_hcolour = PBSystemFunctions.RGB(this.ii_srtr, this.ii_srtg, this.ii_srtb);
			}
			else
			{
				// Overdue once booked_time has passed, as for an action's step.
				ldt_status = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
				if ((bool)(ldt_booked < ldt_status))
				{
					this.il_hcolour = PBSystemFunctions.RGB(this.ii_drtr, this.ii_drtg, this.ii_drtb);
				}
			}
		}
		
		// Resets il_this_act_id to 0 before the head is written and entries are placed.
		this.il_this_act_id = new PBInt(0);
		
		this.uo_insert_json_head();
		
		ll_order = new PBInt(0);
		
		// The entry count comes from il_j_ord_no. If it is empty, the loop is skipped and only the
		// head and foot are produced.
		ll_rcount = PBSystemFunctions.UpperBound(this.il_j_ord_no);
		
		ll_order = new PBInt(1);
		
		for (;(bool)(ll_order<=ll_rcount);ll_order+=new PBLong(1))
		{
			// The text lines are cleared at the start of each entry, so no header or earlier-entry
			// text remains in them during this iteration.
			this.istr_line1 = "";
			
			this.istr_line2 = "";
			
			this.istr_line3 = "";
			
			this.istr_line4 = "";
			
			this.istr_line5 = "";
			
			this.istr_line6 = "";
			
			this.istr_line7 = "";
			
			// Every stack array is read at the same index, so each one must hold at least
			// ll_rcount elements.
			ll_parent = (PBLong)this.il_j_ord_no[ll_order];
			
			ll_action = (PBLong)this.il_j_act_id[ll_order];
			
			lstr_type = (PBString)this.istr_stk_type[ll_order];
			
			ll_aft_no = (PBLong)this.il_j_aft_no[ll_order];
			
			ll_aft_id = (PBLong)this.il_j_aft_id[ll_order];
			
			lstr_reqd = (PBString)this.istr_j_reqd[ll_order];
			
			lstr_offr = (PBString)this.istr_j_offr[ll_order];
			
			lstr_final = (PBString)this.istr_j_final[ll_order];
			
			lstr_officer_notified = (PBString)this.istr_j_officer_notified[ll_order];
			
			lstr_genflow = (PBString)this.istr_j_genflow_arr[ll_order];
			
			// ll_step is passed with its default value and the seventh argument is fixed at "N".
			// The result is stored in il_j_level at position ll_order, and the array is grown to
			// that position as needed.
			this.il_j_level[this.il_j_level.Extend((int)ll_order)] = this.uo_place_entry(ll_step, ll_parent, ll_action, lstr_type, lstr_reqd, lstr_offr, new PBString("N"), lstr_final, lstr_genflow, lstr_officer_notified);
			
			// After the entry is placed, uo_get_parent_key is called with this entry's il_j_aft_no
			// value.
			ll_rtnval = this.uo_get_parent_key(ll_aft_no);
		}
		
		// Runs once, after the last entry.
		this.uo_insert_json_foot();
	}

	[PBFunction(Name=@"uo_insert_json_head", Modifier=PBModifier.None, FunctionType=PBFunctionType.Event)]
	public virtual void uo_insert_json_head()
	{
		// Resets istr_json to the text { "nodes" : [ and drops any earlier content.
		this.istr_json = "{ " + "\"nodes\" : [";
	}
}
