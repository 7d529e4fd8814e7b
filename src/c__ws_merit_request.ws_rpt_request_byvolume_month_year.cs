/*
 * Builds a request-volume report with one row per year and a count for each month, for a
 * web-service caller who must first pass the login check. When the check fails, only its status
 * and message are copied into the returned object. When it passes, the method opens a second
 * transaction built from the application's sqlca settings and turns the filter arguments into the
 * forms the stored procedure expects. It then runs the procedure on sqlca and fetches every row
 * into the details array. For each row that has a responsible code, it looks up that officer's
 * name on the second transaction before stopping the connections.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
	#region PowerBuilder class definition
	[Sybase.PowerBuilder.PBFunction("ws_rpt_request_byvolume_month_year", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__req_vol_mth_year ws_rpt_request_byvolume_month_year(PBString user_id, PBString password, PBLong end_year, PBString officer_code, PBString service_name, PBString request_name, PBString function_name, PBString div_name, PBString dept_name, PBString req_act, PBString count_only)
	{
		PBInt li_sqlcode = PBInt.DefaultValue;
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_request_year = PBLong.DefaultValue;
		PBLong ll_jan_cnt = PBLong.DefaultValue;
		PBLong ll_feb_cnt = PBLong.DefaultValue;
		PBLong ll_mar_cnt = PBLong.DefaultValue;
		PBLong ll_apr_cnt = PBLong.DefaultValue;
		PBLong ll_may_cnt = PBLong.DefaultValue;
		PBLong ll_june_cnt = PBLong.DefaultValue;
		PBLong ll_july_cnt = PBLong.DefaultValue;
		PBLong ll_aug_cnt = PBLong.DefaultValue;
		PBLong ll_sep_cnt = PBLong.DefaultValue;
		PBLong ll_oct_cnt = PBLong.DefaultValue;
		PBLong ll_nov_cnt = PBLong.DefaultValue;
		PBLong ll_dec_cnt = PBLong.DefaultValue;
		PBLong ll_total_cnt = PBLong.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_response_code = PBString.DefaultValue;
		PBString ls_service_name = PBString.DefaultValue;
		PBString ls_request_name = PBString.DefaultValue;
		PBString ls_function_name = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_resp_surname = PBString.DefaultValue;
		PBString ls_resp_given_names = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ld_start_date = PBDateTime.DefaultValue;
		// Both objects are created at the start, so the method always returns a report object,
		// even on login failure, when only ws_status and ws_message are set.
		c__login_result lwcc_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__req_vol_mth_year lwcc_req_vol_mth_year = (c__req_vol_mth_year)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__req_vol_mth_year));
		PBTransaction lpbt_transaction = null;
		DBProc lpbd_statement = null;
		IPBValue[] lpbv_fetch_values = null;
		IPBValue[] lpbv_select_values = null;
		
		// The login result is cloned, and its validated flag alone decides which branch runs
		// below.
		lwcc_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lwcc_result.validated;
		ll_status = lwcc_result.ws_status;
		ls_message = lwcc_result.ws_message;
		if ((bool)(lb_validated == new PBBoolean(false)))
		{
			lwcc_req_vol_mth_year.ws_message = ls_message;
			lwcc_req_vol_mth_year.ws_status = ll_status;
		}
		else
		{
			// The second transaction copies only DBMS, Database, ServerName and DBParm from sqlca,
			// and it is used only for the officer-name lookups.
			lpbt_transaction = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
			lpbt_transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lpbt_transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lpbt_transaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lpbt_transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, lpbt_transaction, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// end_year is moved forward one year before it becomes a date; for example, 2020
			// becomes 2021, giving a start date of 2021-01-01, which is passed as the procedure's
			// first argument.
			end_year += new PBLong(1);
			ld_start_date = PBSystemFunctions.DateTime(PBSystemFunctions.String(end_year) + new PBString("-01-01"));
			// The compare is made on the upper-cased value, so "all", "All" and "ALL" each become
			// an empty string; officer_code is passed through as given.
			if ((bool)(PBSystemFunctions.Upper(service_name) == new PBString("ALL")))
			{
				service_name = new PBString("");
			}
			if ((bool)(PBSystemFunctions.Upper(request_name) == new PBString("ALL")))
			{
				request_name = new PBString("");
			}
			if ((bool)(PBSystemFunctions.Upper(function_name) == new PBString("ALL")))
			{
				function_name = new PBString("");
			}
			if ((bool)(PBSystemFunctions.Upper(div_name) == new PBString("ALL")))
			{
				div_name = new PBString("");
			}
			if ((bool)(PBSystemFunctions.Upper(dept_name) == new PBString("ALL")))
			{
				dept_name = new PBString("");
			}
			// A null or empty req_act becomes "R", while a null count_only becomes an empty
			// string, so neither argument reaches the procedure as null.
			if ((bool)(PBSystemFunctions.IsNull(req_act) | req_act == new PBString("")))
			{
				req_act = new PBString("R");
			}
			if ((bool)PBSystemFunctions.IsNull(count_only))
			{
				count_only = new PBString("");
			}
			// The nine values fill the gaps between the ten SQL fragments in order, so their order
			// must match the procedure's parameter list.
			lpbd_statement = new DBProc("__DBVARPrefix_reqvolumebymonthyear", new string[] {"execute  rpt_request_volume_by_month_year_to_year (", ",", ",", ",", ",", ",", ",", ",", ",", ")"}, new IPBValue[] {ld_start_date, officer_code, service_name, request_name, function_name, div_name, dept_name, req_act, count_only}, c__traveller.GetCurrentApplication().sqlca);
			if (lpbd_statement == null)
			{
				lpbd_statement = new DBProc("__DBVARPrefix_reqvolumebymonthyear", new string[] {"execute  rpt_request_volume_by_month_year_to_year (", ",", ",", ",", ",", ",", ",", ",", ",", ")"}, new IPBValue[] {ld_start_date, officer_code, service_name, request_name, function_name, div_name, dept_name, req_act, count_only}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Execute(PBSession.CurrentSession.rtthis, lpbd_statement);
			// A SQLCode of 0 means the procedure ran; any other value skips the fetch loop and
			// reports the error text instead.
			li_sqlcode = (PBInt)c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(li_sqlcode == new PBInt(0)))
			{
				// The loop fetches until SQLCode is no longer 0, which happens at the end of the
				// rows or on a fetch error, and the body runs at least once.
				do
				{
					// The array is rebuilt from the current locals before each fetch; its 20
					// slots, 14 longs followed by 6 strings, must line up with the data-type list
					// and the procedure's column order.
					lpbv_fetch_values = new IPBValue[] {ll_request_year, ll_jan_cnt, ll_feb_cnt, ll_mar_cnt, ll_apr_cnt, ll_may_cnt, ll_june_cnt, ll_july_cnt, ll_aug_cnt, ll_sep_cnt, ll_oct_cnt, ll_nov_cnt, ll_dec_cnt, ll_total_cnt, ls_response_code, ls_service_name, ls_request_name, ls_function_name, ls_surname, ls_given_names};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lpbd_statement, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lpbv_fetch_values);
					// The fetched values are written into the array slots, so each one is read
					// back into its local here.
					ll_request_year = (PBLong)lpbv_fetch_values[0];
					ll_jan_cnt = (PBLong)lpbv_fetch_values[1];
					ll_feb_cnt = (PBLong)lpbv_fetch_values[2];
					ll_mar_cnt = (PBLong)lpbv_fetch_values[3];
					ll_apr_cnt = (PBLong)lpbv_fetch_values[4];
					ll_may_cnt = (PBLong)lpbv_fetch_values[5];
					ll_june_cnt = (PBLong)lpbv_fetch_values[6];
					ll_july_cnt = (PBLong)lpbv_fetch_values[7];
					ll_aug_cnt = (PBLong)lpbv_fetch_values[8];
					ll_sep_cnt = (PBLong)lpbv_fetch_values[9];
					ll_oct_cnt = (PBLong)lpbv_fetch_values[10];
					ll_nov_cnt = (PBLong)lpbv_fetch_values[11];
					ll_dec_cnt = (PBLong)lpbv_fetch_values[12];
					ll_total_cnt = (PBLong)lpbv_fetch_values[13];
					ls_response_code = (PBString)lpbv_fetch_values[14];
					ls_service_name = (PBString)lpbv_fetch_values[15];
					ls_request_name = (PBString)lpbv_fetch_values[16];
					ls_function_name = (PBString)lpbv_fetch_values[17];
					ls_surname = (PBString)lpbv_fetch_values[18];
					ls_given_names = (PBString)lpbv_fetch_values[19];
					// Only a fetch that returned a row adds an entry, so the final end-of-rows
					// fetch adds nothing.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						// ll_index starts at 0 and is raised before use, so the first row goes to
						// entry 1, and every assignment below addresses that same entry.
						ll_index++;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).request_year = ll_request_year;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).jan_cnt = ll_jan_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).feb_cnt = ll_feb_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).mar_cnt = ll_mar_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).apr_cnt = ll_apr_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).may_cnt = ll_may_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).june_cnt = ll_june_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).july_cnt = ll_july_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).aug_cnt = ll_aug_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).sep_cnt = ll_sep_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).oct_cnt = ll_oct_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).nov_cnt = ll_nov_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).dec_cnt = ll_dec_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).total_cnt = ll_total_cnt;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).service_name = ls_service_name;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).request_name = ls_request_name;
						((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).function_name = ls_function_name;
						// The officer name is reset for each row, so a name from the previous row
						// is not carried over.
						ls_officer_name = new PBString("");
						// The name lookup runs only when the row has a non-null, non-empty
						// responsible code; otherwise officer_name is not assigned for this entry.
						if (!(bool)(PBSystemFunctions.IsNull(ls_response_code) | ls_response_code == new PBString("")))
						{
							// Both name parts are cleared before the select so that values from
							// the previous lookup do not remain in the bound array.
							ls_resp_surname = new PBString("");
							ls_resp_given_names = new PBString("");
							lpbv_select_values = new IPBValue[] {ls_resp_surname, ls_resp_given_names};
							// This select binds ls_response_code and runs on the second
							// transaction, while the procedure's result set stays open on sqlca.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_response_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_response_code}, lpbv_select_values, new PBDataType[] {PBDataType.String, PBDataType.String}, lpbt_transaction);
							ls_resp_surname = (PBString)lpbv_select_values[0];
							ls_resp_given_names = (PBString)lpbv_select_values[1];
							// Null name parts are turned into empty strings so that the
							// concatenation below yields text rather than null.
							if ((bool)PBSystemFunctions.IsNull(ls_resp_surname))
							{
								ls_resp_surname = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull(ls_resp_given_names))
							{
								ls_resp_given_names = new PBString("");
							}
							// Trim removes the joining space when one part is empty; for example,
							// an empty given name and the surname "Lee" give " Lee", which trims
							// to "Lee".
							ls_officer_name = PBSystemFunctions.Trim(ls_resp_given_names + new PBString(" ") + ls_resp_surname);
							((c__req_vol_mth_year_details)lwcc_req_vol_mth_year.req_vol_mth_year_dets[lwcc_req_vol_mth_year.req_vol_mth_year_dets.Extend((int)ll_index)]).officer_name = ls_officer_name;
						}
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
			}
			else
			{
				// On failure the status is -1, the message is the database error text, and the
				// details array is left with no entries.
				lwcc_req_vol_mth_year.ws_status = new PBLong(-1);
				lwcc_req_vol_mth_year.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			}
			// Pos returns 0 when "database" does not occur in the login message, and sqlca is
			// stopped only in that case; the check is case-sensitive.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool)(ll_pos == new PBLong(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The second transaction is stopped whenever the login succeeded, whether or not the
			// procedure ran.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, lpbt_transaction);
		}
		// The same object is returned on every path, carrying either the login failure, the
		// procedure error, or the fetched rows.
		return lwcc_req_vol_mth_year;
	}

	#endregion
}
