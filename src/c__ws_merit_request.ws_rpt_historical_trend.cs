/*
 * Builds a historical trend report for a web service caller after checking the supplied user id
 * and password. A failed login copies the login status and message into the result and returns.
 * Otherwise it opens a second transaction with the connection settings of the application's sqlca
 * and turns each "ALL" filter into an empty string. It then runs the
 * rpt_activity_requests_by_month procedure on sqlca and fetches its rows one at a time into a
 * growing detail array. For each row that has an officer code, it looks up the officer's name
 * through the second transaction.
 */
using System;
using Sybase.PowerBuilder;


public partial class c__ws_merit_request:PBNonVisualObject {
	[PBFunctionAttribute("ws_rpt_historical_trend", PBModifier.None, PBFunctionType.WebServiceFunction)]
	public virtual c__rpt_historical_trend_list ws_rpt_historical_trend(PBString user_id, PBString password, PBDate end_date, PBString officer_code, PBString service_name, PBString request_name, PBString function_name, PBString division_name, PBString department_name, PBString report_type) {
		// These locals hold one fetched row at a time. Each successful fetch overwrites all of
		// them before they are copied into a new detail element.
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_date_year = PBLong.DefaultValue;
		PBLong ll_service_cnt = PBLong.DefaultValue;
		PBLong ll_count_cnt = PBLong.DefaultValue;
		PBLong ll_total_cnt = PBLong.DefaultValue;
		PBLong ll_open_cnt = PBLong.DefaultValue;
		PBLong ll_closed_cnt = PBLong.DefaultValue;
		PBLong ll_intime_cnt = PBLong.DefaultValue;
		PBLong ll_outtime_cnt = PBLong.DefaultValue;
		PBLong ll_escalated_cnt = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBDecimal ldc_percent = new PBDecimal(new decimal(0));
		PBInt li_sqlcode = PBInt.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_month_name = PBString.DefaultValue;
		PBString ls_service_name = PBString.DefaultValue;
		PBString ls_request_name = PBString.DefaultValue;
		PBString ls_function_name = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_division_name = PBString.DefaultValue;
		PBString ls_department_name = PBString.DefaultValue;
		PBString ls_percent = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ldt_end_date = PBDateTime.DefaultValue;
		PBDateTime ldt_report = PBDateTime.DefaultValue;
		c__login_result lnv_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The returned object. On a failed login only ws_message and ws_status are set. Otherwise
		// historical_trend_dets gets one element per fetched row.
		c__rpt_historical_trend_list lnv_result = (c__rpt_historical_trend_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__rpt_historical_trend_list));
		PBTransaction ltr_trans = null;

		Sybase.PowerBuilder.DB.DBProc lproc_trend = null;
		// The login check result is cloned, and its validated flag, status and message are read
		// from the clone. ls_message is read again near the end to decide whether sqlca is
		// stopped.
		lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lnv_login.validated;
		ll_status = lnv_login.ws_status;
		ls_message = lnv_login.ws_message;
		// Rejected credentials skip all database work. The caller gets the login status and
		// message and an empty trend list.
		if((bool)(lb_validated == new PBBoolean(false))) {
			lnv_result.ws_message = ls_message;
			lnv_result.ws_status = ll_status;
		} else {
			// A separate transaction is built from sqlca's DBMS, Database, ServerName and DBParm.
			// The officer name lookup runs on it, so sqlca is left to the procedure whose rows are
			// still being fetched.
			ltr_trans = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
			ltr_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			ltr_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltr_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			ldt_end_date = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)end_date, new PBString("yyyy-mm-dd"))));
			// Each filter parameter is compared in upper case, so "All", "all" and "ALL" all
			// match. A match is replaced by an empty string before it goes to the procedure. For
			// example, report_type "All" becomes "ALL" after Upper and is then passed as "".
			if((bool)(PBSystemFunctions.Upper(report_type) == new PBString("ALL"))) {
				report_type = new PBString("");
			}
			if((bool)(PBSystemFunctions.Upper(division_name) == new PBString("ALL"))) {
				division_name = new PBString("");
			}
			if((bool)(PBSystemFunctions.Upper(department_name) == new PBString("ALL"))) {
				department_name = new PBString("");
			}
			if((bool)(PBSystemFunctions.Upper(service_name) == new PBString("ALL"))) {
				service_name = new PBString("");
			}
			if((bool)(PBSystemFunctions.Upper(request_name) == new PBString("ALL"))) {
				request_name = new PBString("");
			}
			if((bool)(PBSystemFunctions.Upper(function_name) == new PBString("ALL"))) {
				function_name = new PBString("");
			}
			if((bool)(PBSystemFunctions.Upper(officer_code) == new PBString("ALL"))) {
				officer_code = new PBString("");
			}
			Sybase.PowerBuilder.IPBValue[] lv_values;
			// The nine text fragments interleave with the eight values into "execute
			// rpt_activity_requests_by_month (end_date, officer_code, service_name, request_name,
			// function_name, division_name, department_name, report_type)". The values are in
			// parameter order, so reordering either array changes which filter the procedure
			// receives. The procedure is bound to sqlca, not ltr_trans.
			lproc_trend = new Sybase.PowerBuilder.DB.DBProc("__DBVARPrefix_rpthisotorytrend", new string[] {
				"execute  rpt_activity_requests_by_month (",
				",",
				",",
				",",
				",",
				",",
				",",
				",",
				")"
			}, new IPBValue[] {
				end_date,
				officer_code,
				service_name,
				request_name,
				function_name,
				division_name,
				department_name,
				report_type
			}, c__traveller.GetCurrentApplication().sqlca);
			if(lproc_trend == null) {
				lproc_trend = new Sybase.PowerBuilder.DB.DBProc("__DBVARPrefix_rpthisotorytrend", new string[] {
					"execute  rpt_activity_requests_by_month (",
					",",
					",",
					",",
					",",
					",",
					",",
					",",
					")"
				}, new IPBValue[] {
					end_date,
					officer_code,
					service_name,
					request_name,
					function_name,
					division_name,
					department_name,
					report_type
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			// Rows are fetched only when the execute leaves SQLCode at 0. On any other code the
			// result keeps an empty detail list.
			Sybase.PowerBuilder.DB.PBSQL.Execute(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lproc_trend);
			li_sqlcode = (PBInt)c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((bool)(li_sqlcode == new PBInt(0))) {
				do {
					// The array is rebuilt before every fetch because Fetch writes the row's
					// columns into it. Its 18 slots must follow the same order as the
					// output-variable and type lists below.
					lv_values = new IPBValue[] {
						ldt_report,
						ls_month_name,
						ll_date_year,
						ll_service_cnt,
						ll_count_cnt,
						ll_total_cnt,
						ll_open_cnt,
						ll_closed_cnt,
						ll_intime_cnt,
						ll_outtime_cnt,
						ll_escalated_cnt,
						ls_percent,
						ls_service_name,
						ls_request_name,
						ls_function_name,
						ls_officer_code,
						ls_division_name,
						ls_department_name
					};
					// Fetches the next row as 18 columns: a datetime, a string, nine longs
					// (indices 2 to 10) and seven strings (indices 11 to 17). The casts below
					// depend on this exact order.
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lproc_trend, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {
						PBDataType.DateTime,
						PBDataType.String,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.Long,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String
					}, lv_values);
					ldt_report = (PBDateTime)lv_values[0];
					ls_month_name = (PBString)lv_values[1];
					ll_date_year = (PBLong)lv_values[2];
					ll_service_cnt = (PBLong)lv_values[3];
					ll_count_cnt = (PBLong)lv_values[4];
					ll_total_cnt = (PBLong)lv_values[5];
					ll_open_cnt = (PBLong)lv_values[6];
					ll_closed_cnt = (PBLong)lv_values[7];
					ll_intime_cnt = (PBLong)lv_values[8];
					ll_outtime_cnt = (PBLong)lv_values[9];
					ll_escalated_cnt = (PBLong)lv_values[10];
					ls_percent = (PBString)lv_values[11];
					ls_service_name = (PBString)lv_values[12];
					ls_request_name = (PBString)lv_values[13];
					ls_function_name = (PBString)lv_values[14];
					ls_officer_code = (PBString)lv_values[15];
					ls_division_name = (PBString)lv_values[16];
					ls_department_name = (PBString)lv_values[17];
					// Only a fetch that leaves SQLCode at 0 adds a row. The fetch after the last
					// row returns a non-zero code, so nothing is added for it, and the while
					// condition then ends the loop.
					if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						// ll_row starts at the PBLong default and is raised before use, so the
						// first row lands at index 1, the second at 2, and so on. Each assignment
						// below finds element ll_row through Extend.
						ll_row++;
						// The percent arrives as a string (column 11) and is converted with Dec
						// before being stored in report_percent. For example, "12.5" becomes the
						// decimal 12.5.
						ldc_percent.AssignFrom(PBSystemFunctions.Dec((PBAny)ls_percent));
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).report_datetime = ldt_report;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).month_name = ls_month_name;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).date_year = ll_date_year;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).service_cnt = ll_service_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).count_cnt = ll_count_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).total_cnt = ll_total_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).open_cnt = ll_open_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).closed_cnt = ll_closed_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).intime_cnt = ll_intime_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).outtime_cnt = ll_outtime_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).escalated_cnt = ll_escalated_cnt;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).report_percent.AssignFrom(ldc_percent);
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).service_name = ls_service_name;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).request_name = ls_request_name;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).function_name = ls_function_name;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).division_name = ls_division_name;
						((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).department_name = ls_department_name;
						// The name lookup is skipped when the fetched officer code is null or
						// empty. In that case officer_name on the element is not assigned.
						if((bool)(!(PBSystemFunctions.IsNull((PBAny)ls_officer_code) | ls_officer_code == new PBString("")))) {
							ls_surname = new PBString("");
							ls_given_names = new PBString("");
							// Both names are reset to "" and put into a fresh two-slot array,
							// which Select fills with surname and given_names in that order.
							lv_values = new IPBValue[] {
								ls_surname,
								ls_given_names
							};
							// Looks up sr_responsible by responsible_code with the fetched officer
							// code as the one bound value. It runs on ltr_trans, so sqlca, whose
							// procedure result is still being read, is not used.
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
								"select surname,given_names     from sr_responsible    where responsible_code = ",
								" "
							}, new IPBValue[] {
								ls_officer_code
							}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
							}), new IPBValue[] {
								ls_officer_code
							}, lv_values, new PBDataType[] {
								PBDataType.String,
								PBDataType.String
							}, ltr_trans);
							ls_surname = (PBString)lv_values[0];
							ls_given_names = (PBString)lv_values[1];
							// Null names become empty strings so that the concatenation below
							// yields text and not null.
							if((bool)PBSystemFunctions.IsNull((PBAny)ls_surname)) {
								ls_surname = new PBString("");
							}
							if((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names)) {
								ls_given_names = new PBString("");
							}
							// The name is built as given names, a space, then surname, and
							// trimmed. For example, given names "Ann" with a null surname gives
							// "Ann " and trims to "Ann". Two nulls give "".
							ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
							((c__rpt_historical_trend_details)((PBArray)lnv_result.historical_trend_dets)[lnv_result.historical_trend_dets.Extend((int)ll_row)]).officer_name = ls_officer_name;
						}
					}
				} while(!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
			}
			// Pos returns 0 when the login message does not contain "database", which is the case
			// tested next.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			// Only stops the shared sqlca when the login message does not mention "database". The
			// procedure was declared and fetched on sqlca while the name lookup used ltr_trans,
			// which is stopped after this check.
			if((bool)(ll_pos == (PBLong)new PBInt(0))) {
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The lookup transaction is stopped on every validated path, whether or not any rows
			// were fetched.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltr_trans);
		}
		// The same object is returned on both paths. Callers tell them apart by ws_status and
		// ws_message or by an empty historical_trend_dets.
		return lnv_result;
	}

}
