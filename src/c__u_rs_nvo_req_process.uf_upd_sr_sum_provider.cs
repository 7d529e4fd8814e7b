/*
 * Five public functions each overwrite the seven count columns, call_no through escalated_no, of
 * one row in a summary table: provider, service, centre, structure or client. Each row is found by
 * that table's own key columns plus sum_date. Each function first reads the CalculateStats setting
 * from the Application section and skips all database work when it is N. Otherwise it builds a
 * DBStatement by interleaving SQL fragments with values, and runs the update on the application's
 * sqlca with AutoCommit off. It then commits and turns AutoCommit back on. The five functions
 * follow this same pattern and differ only in table, key columns and argument order.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// Each public function here overwrites one day's figures for one key in a sr_sum_* table and
	/// commits at once. It only updates, so a key with no existing row gets no figures. It returns
	/// the update's SQLCode when that fails, otherwise the commit's, or the PBLong default when
	/// statistics are off.
	/// </summary>
	[PBFunctionAttribute("uf_upd_sr_sum_provider", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_provider(PBString a_prov, PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
	{
		PBLong rtn_code = PBLong.DefaultValue;
		// Update Table "sr_sum_provider" with external figures for a single provider


		PBString ls_stats = PBString.DefaultValue;
		// The comparison upper-cases the value first, so both "N" and "n" turn the update off. Any
		// other value, such as "no" or "false", lets it run.
		ls_stats = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		
		//If the calculations are not required don't calculate them.
		if (PBSystemFunctions.Upper((ls_stats)) != new PBString("N"))
		{
			// AutoCommit is switched off so the update is held in a transaction until the explicit
			// Commit below. Afterwards it is set to true, not back to its earlier value, and the
			// setting lives on the application's sqlca.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// The session handle is read once here for the Update, while the Commit reads it again
			// from the current session.
			nint lp_rtthis = PBSession.CurrentSession.rtthis;
			// The statement is assembled by alternating these fragments with the values below:
			// fragment k, then value k, then fragment k+1, so 13 fragments carry 12 values. For
			// example, value 7 (a_prov) lands between the "WHERE (provider_no = " fragment and the
			// service_code fragment.
			string[] ls_sql_parts = {
				"update sr_sum_provider    SET call_no = ",
				",   refer_no = ",
				",   count_no = ",
				",   open_no = ",
				",   closed_no = ",
				",   out_time_no = ",
				",   escalated_no = ",
				"    WHERE (provider_no = ",
				")" + "AND    (service_code = ",
				")" + "AND    (request_code = ",
				")" + "AND    (function_code = ",
				")" + "AND    (sum_date = ",
				")" 
				};
			// The first seven entries fill the SET columns in order, from call_no to escalated_no,
			// and the last five fill the WHERE keys. Reordering this array or the fragment list
			// changes which column receives which figure.
			IPBValue[] lv_sql_values = new IPBValue[12];
			lv_sql_values[0] =a_call;
			lv_sql_values[1] =a_refer;
			lv_sql_values[2] =a_count;
			lv_sql_values[3] =a_open;
			lv_sql_values[4] =a_closed;
			lv_sql_values[5] =a_outtime;
			lv_sql_values[6] =a_escalate;
			lv_sql_values[7] =a_prov;
			lv_sql_values[8] =a_service;
			lv_sql_values[9] =a_request;
			lv_sql_values[10] =a_function;
			lv_sql_values[11] =a_datetime;
			DBStatement lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
			// This holds the same values in the same order as lv_sql_values, and both arrays are passed,
			// so they must be kept in step.
			IPBValue[] lv_bound = new IPBValue[12];
			lv_bound[0] =a_call;
			lv_bound[1] =a_refer;
			lv_bound[2] =a_count;
			lv_bound[3] =a_open;
			lv_bound[4] =a_closed;
			lv_bound[5] =a_outtime;
			lv_bound[6] =a_escalate;
			lv_bound[7] =a_prov;
			lv_bound[8] =a_service;
			lv_bound[9] =a_request;
			lv_bound[10] =a_function;
			lv_bound[11] =a_datetime;
			PBSQL.Update(lp_rtthis, lst_update, lv_bound,  c__traveller.GetCurrentApplication().sqlca);
			// This code is replaced two lines down only when the update succeeded, so the caller
			// receives a failed update's code.
			rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			// The commit runs whether or not the update succeeded, so the transaction is closed
			// before AutoCommit is restored.
			PBSQL.Commit(PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// Any nonzero update code, positive or negative, counts as unsuccessful here. That
			// code is kept and the commit's code is ignored.
			if ((bool)(rtn_code == new PBLong(0))) rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// This line sits inside the branch, so when statistics are off AutoCommit is never
			// touched.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		return rtn_code;
	}

	/// <summary>
	/// Follows the same pattern as the provider function but has no provider key. Its four WHERE
	/// keys give 11 values between 12 fragments, with service, request, function and date at
	/// indexes 7 to 10.
	/// </summary>
	[PBFunctionAttribute("uf_upd_sr_sum_service", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_service(PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
	{
		PBLong rtn_code = PBLong.DefaultValue;
		// Update Table "sr_sum_service" with external figures for a single service


		PBString ls_stats = PBString.DefaultValue;
		ls_stats = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		
		//If the calculations are not required don't calculate them.
		if (PBSystemFunctions.Upper((ls_stats)) != new PBString("N"))
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			nint lp_rtthis = PBSession.CurrentSession.rtthis;
			// Fragment 7 opens the WHERE clause with service_code, so lv_sql_values[7] must hold
			// a_service. Likewise a_call at index 0 follows "SET call_no = ".
			string[] ls_sql_parts = {
				"update sr_sum_service    SET call_no = ",
				",   refer_no = ",
				",   count_no = ",
				",   open_no = ",
				",   closed_no = ",
				",   out_time_no = ",
				",   escalated_no = ",
				"    WHERE (service_code = ",
				")" + "AND    (request_code = ",
				")" + "AND    (function_code = ",
				")" + "AND    (sum_date = ",
				")" 
				};
			IPBValue[] lv_sql_values = new IPBValue[11];
			lv_sql_values[0] =a_call;
			lv_sql_values[1] =a_refer;
			lv_sql_values[2] =a_count;
			lv_sql_values[3] =a_open;
			lv_sql_values[4] =a_closed;
			lv_sql_values[5] =a_outtime;
			lv_sql_values[6] =a_escalate;
			lv_sql_values[7] =a_service;
			lv_sql_values[8] =a_request;
			lv_sql_values[9] =a_function;
			lv_sql_values[10] =a_datetime;
			DBStatement lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
			IPBValue[] lv_bound = new IPBValue[11];
			lv_bound[0] =a_call;
			lv_bound[1] =a_refer;
			lv_bound[2] =a_count;
			lv_bound[3] =a_open;
			lv_bound[4] =a_closed;
			lv_bound[5] =a_outtime;
			lv_bound[6] =a_escalate;
			lv_bound[7] =a_service;
			lv_bound[8] =a_request;
			lv_bound[9] =a_function;
			lv_bound[10] =a_datetime;
			// The update and the SQLCode read on the next line must stay adjacent, because the
			// Commit that follows overwrites sqlca.SQLCode.
			PBSQL.Update(lp_rtthis, lst_update, lv_bound,  c__traveller.GetCurrentApplication().sqlca);
			rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			PBSQL.Commit(PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// As in the provider function, the returned code is the commit's after a successful
			// update.
			if ((bool)(rtn_code == new PBLong(0))) rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// AutoCommit is set back to true only on this path, after the commit.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		return rtn_code;
	}

	/// <summary>
	/// The date arrives as the second argument, but the statement lists its keys as centre, date,
	/// service, request, function. The values follow that statement order, not the parameter list.
	/// The figures a_vol through a_esc fill call_no through escalated_no in order, so a_ost goes to
	/// open_no and a_com to closed_no.
	/// </summary>
	[PBFunctionAttribute("uf_upd_sr_sum_centre", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_centre(PBString a_centre, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBLong a_vol, PBLong a_ref, PBLong a_enq, PBLong a_ost, PBLong a_com, PBLong a_out, PBLong a_esc)
	{
		PBLong rtn_code = PBLong.DefaultValue;
		// Update Table "sr_sum_centre" with external figures for a single centre
		

		PBString ls_stats = PBString.DefaultValue;
		ls_stats = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		
		//If the calculations are not required don't calculate them.
		if (PBSystemFunctions.Upper((ls_stats)) != new PBString("N"))
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			nint lp_rtthis = PBSession.CurrentSession.rtthis;
			string[] ls_sql_parts = {
				"update sr_sum_centre    SET call_no = ",
				",   refer_no = ",
				",   count_no = ",
				",   open_no = ",
				",   closed_no = ",
				",   out_time_no = ",
				",   escalated_no = ",
				"    WHERE (centre_code = ",
				")" + "AND    (sum_date = ",
				")" + "AND    (service_code = ",
				")" + "AND    (request_code = ",
				")" + "AND    (function_code = ",
				")" 
				};
			IPBValue[] lv_sql_values = new IPBValue[12];
			lv_sql_values[0] =a_vol;
			lv_sql_values[1] =a_ref;
			lv_sql_values[2] =a_enq;
			lv_sql_values[3] =a_ost;
			lv_sql_values[4] =a_com;
			lv_sql_values[5] =a_out;
			lv_sql_values[6] =a_esc;
			// Index 8 is the date, placed straight after the centre key to match the sum_date
			// fragment. Moving that fragment without moving this value would compare sum_date with
			// a service code.
			lv_sql_values[7] =a_centre;
			lv_sql_values[8] =a_datetime;
			lv_sql_values[9] =a_service;
			lv_sql_values[10] =a_request;
			lv_sql_values[11] =a_function;
			DBStatement lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
			IPBValue[] lv_bound = new IPBValue[12];
			lv_bound[0] =a_vol;
			lv_bound[1] =a_ref;
			lv_bound[2] =a_enq;
			lv_bound[3] =a_ost;
			lv_bound[4] =a_com;
			lv_bound[5] =a_out;
			lv_bound[6] =a_esc;
			lv_bound[7] =a_centre;
			lv_bound[8] =a_datetime;
			lv_bound[9] =a_service;
			lv_bound[10] =a_request;
			lv_bound[11] =a_function;
			// The centre's seven figures replace the stored ones outright; nothing here adds them
			// to the existing counts.
			PBSQL.Update(lp_rtthis, lst_update, lv_bound,  c__traveller.GetCurrentApplication().sqlca);
			rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			PBSQL.Commit(PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(rtn_code == new PBLong(0))) rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		return rtn_code;
	}

	/// <summary>
	/// Two organisation keys make this the longest statement: 14 fragments around 13 values. The
	/// figures sit at indexes 0 to 6, and div, dept, date, service, request and function sit at 7
	/// to 12.
	/// </summary>
	[PBFunctionAttribute("uf_upd_sr_sum_structure", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_structure(PBString a_div, PBString a_dept, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
	{
		PBLong rtn_code = PBLong.DefaultValue;
		// Update Table "sr_sum_structure" with external figures for a single Division/Department
		

		PBString ls_stats = PBString.DefaultValue;
		ls_stats = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		
		//If the calculations are not required don't calculate them.
		if (PBSystemFunctions.Upper((ls_stats)) != new PBString("N"))
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			nint lp_rtthis = PBSession.CurrentSession.rtthis;
			string[] ls_sql_parts = {
				"update sr_sum_structure    SET call_no = ",
				",   refer_no = ",
				",   count_no = ",
				",   open_no = ",
				",   closed_no = ",
				",   out_time_no = ",
				",   escalated_no = ",
				"    WHERE (div_code = ",
				")" + "AND    (dep_code = ",
				")" + "AND    (sum_date = ",
				")" + "AND    (service_code = ",
				")" + "AND    (request_code = ",
				")" + "AND    (function_code = ",
				")" 
				};
			// The array size must equal the number of fragments minus one. Here that is 13,
			// because the division and department keys add one value compared with the centre
			// function.
			IPBValue[] lv_sql_values = new IPBValue[13];
			lv_sql_values[0] =a_call;
			lv_sql_values[1] =a_refer;
			lv_sql_values[2] =a_count;
			lv_sql_values[3] =a_open;
			lv_sql_values[4] =a_closed;
			lv_sql_values[5] =a_outtime;
			lv_sql_values[6] =a_escalate;
			// A row matches only when both div_code and dep_code agree. The figures are therefore
			// written to one division and department pair, never to a department across divisions.
			lv_sql_values[7] =a_div;
			lv_sql_values[8] =a_dept;
			lv_sql_values[9] =a_datetime;
			lv_sql_values[10] =a_service;
			lv_sql_values[11] =a_request;
			lv_sql_values[12] =a_function;
			DBStatement lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
			IPBValue[] lv_bound = new IPBValue[13];
			lv_bound[0] =a_call;
			lv_bound[1] =a_refer;
			lv_bound[2] =a_count;
			lv_bound[3] =a_open;
			lv_bound[4] =a_closed;
			lv_bound[5] =a_outtime;
			lv_bound[6] =a_escalate;
			lv_bound[7] =a_div;
			lv_bound[8] =a_dept;
			lv_bound[9] =a_datetime;
			lv_bound[10] =a_service;
			lv_bound[11] =a_request;
			lv_bound[12] =a_function;
			PBSQL.Update(lp_rtthis, lst_update, lv_bound,  c__traveller.GetCurrentApplication().sqlca);
			rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			PBSQL.Commit(PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// As in the other functions, the commit's code replaces the update's only when the
			// update returned 0.
			if ((bool)(rtn_code == new PBLong(0))) rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		return rtn_code;
	}

	/// <summary>
	/// Has the same shape as the centre function, but is keyed by name_type instead of centre_code.
	/// It uses the same a_vol to a_esc names for the seven figures.
	/// </summary>
	[PBFunctionAttribute("uf_upd_sr_sum_client", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_client(PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBLong a_vol, PBLong a_ref, PBLong a_enq, PBLong a_ost, PBLong a_com, PBLong a_out, PBLong a_esc)
	{
		PBLong rtn_code = PBLong.DefaultValue;
		// Update Table "sr_sum_client" with external figures for a single client type


		PBString ls_stats = PBString.DefaultValue;
		ls_stats = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		
		//If the calculations are not required don't calculate them.
		if (PBSystemFunctions.Upper((ls_stats)) != new PBString("N"))
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			nint lp_rtthis = PBSession.CurrentSession.rtthis;
			string[] ls_sql_parts = {
				"update sr_sum_client    SET call_no = ",
				",   refer_no = ",
				",   count_no = ",
				",   open_no = ",
				",   closed_no = ",
				",   out_time_no = ",
				",   escalated_no = ",
				"    WHERE (name_type = ",
				")" + "AND    (sum_date = ",
				")" + "AND    (service_code = ",
				")" + "AND    (request_code = ",
				")" + "AND    (function_code = ",
				")" 
				};
			// The figures again come first in column order, followed by name_type, sum_date,
			// service, request and function, matching fragments 7 to 11.
			IPBValue[] lv_sql_values = new IPBValue[12];
			lv_sql_values[0] =a_vol;
			lv_sql_values[1] =a_ref;
			lv_sql_values[2] =a_enq;
			lv_sql_values[3] =a_ost;
			lv_sql_values[4] =a_com;
			lv_sql_values[5] =a_out;
			lv_sql_values[6] =a_esc;
			// a_type matches the name_type column. Because it is the first WHERE key, it must stay
			// at index 7, right after escalated_no's figure.
			lv_sql_values[7] =a_type;
			lv_sql_values[8] =a_datetime;
			lv_sql_values[9] =a_service;
			lv_sql_values[10] =a_request;
			lv_sql_values[11] =a_function;
			DBStatement lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
			IPBValue[] lv_bound = new IPBValue[12];
			lv_bound[0] =a_vol;
			lv_bound[1] =a_ref;
			lv_bound[2] =a_enq;
			lv_bound[3] =a_ost;
			lv_bound[4] =a_com;
			lv_bound[5] =a_out;
			lv_bound[6] =a_esc;
			lv_bound[7] =a_type;
			lv_bound[8] =a_datetime;
			lv_bound[9] =a_service;
			lv_bound[10] =a_request;
			lv_bound[11] =a_function;
			PBSQL.Update(lp_rtthis, lst_update, lv_bound,  c__traveller.GetCurrentApplication().sqlca);
			rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			PBSQL.Commit(PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// A commit failure reaches the caller only when the update itself returned 0.
			// Otherwise the update's code is returned unchanged.
			if ((bool)(rtn_code == new PBLong(0))) rtn_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// AutoCommit is restored to true here just as in the other four functions. Code
			// running after this call therefore sees auto-commit on, whatever it was before the
			// call.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		return rtn_code;
	}
}
