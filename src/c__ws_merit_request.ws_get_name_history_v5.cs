/*
 * Looks up request history for a person by surname and/or given names, after a login check, and
 * returns it as a name-history list. The login result decides the path. On failure, its status and
 * message are copied onto the returned list. On success, a separate transaction is connected with
 * the application's connection settings and a union query is built as text and run through a
 * dynamic cursor. Each fetched row becomes one detail entry, with address, customer name and
 * service name filled in by helper lookups. The entry count becomes total_count, and the
 * application's main transaction is stopped unless the login message contains "database".
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
	public partial class c__ws_merit_request : PBNonVisualObject
	{
		[PBFunctionAttribute("ws_get_name_history_v5", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__name_history_list ws_get_name_history_v5(PBString user_id, PBString password, PBString surname, PBString given_names)
		{
			#region Attributes
			// Used twice: first it holds the login status, then the position of "database" in the
			// login message.
			PBLong li_count1 = PBLong.DefaultValue;
			// Rows stored so far; it is also the 1-based index of the history_dets entry being
			// filled.
			PBLong li_count = PBLong.DefaultValue;
			PBLong ll_request_id = PBLong.DefaultValue;
			PBLong ll_address_id = PBLong.DefaultValue;
			PBLong ll_name_id = PBLong.DefaultValue;
			PBLong ll_null_num = PBLong.DefaultValue;
			PBString ls_service_name = PBString.DefaultValue;
			PBString ls_action = PBString.DefaultValue;
			PBString ls_debug = PBString.DefaultValue;
			PBString ls_service_code = PBString.DefaultValue;
			PBString ls_request_code = PBString.DefaultValue;
			PBString ls_function_code = PBString.DefaultValue;
			// Holds the name filter while the query is built, then receives the finalised_ind
			// column of each fetched row.
			PBString ls_null_str = PBString.DefaultValue;
			// Holds the full SQL text until the cursor is opened, then receives the count_only
			// column of each fetched row.
			PBString ls_null_str2 = PBString.DefaultValue;
			PBString ls_request_name = PBString.DefaultValue;
			PBString ls_function_name = PBString.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			PBDate ld_begin_date = PBDate.DefaultValue;
			PBDate ld_end_date = PBDate.DefaultValue;
			PBDateTime ld_request_date = PBDateTime.DefaultValue;
			PBDateTime ld_null_date = PBDateTime.DefaultValue;
			PBTransaction lsqlsa = null;
			// The returned object; it exists on every path, so callers get a status, message or
			// total_count even when login fails.
			c__name_history_list lnv_history = (c__name_history_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_history_list));
			c__login_result lnv_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			DBCursor lc_history = null;
			#endregion
			
			
			// Every field read below comes from this clone of the login check's result.
			lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_validated = lnv_login.validated;
			li_count1 = lnv_login.ws_status;
			ls_debug = lnv_login.ws_message;
			// When login fails, no database work is done and total_count stays 0.
			if ((bool)(lb_validated == new PBBoolean(false))) 
			{
				lnv_history.ws_status = li_count1;
				lnv_history.ws_message = ls_debug;
			}
			else 
			{
				// A new transaction that copies DBMS, Database, LogID, LogPass and DBParm from the
				// application's sqlca; PBSQL.Start connects it.
				lsqlsa = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
				lsqlsa.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				lsqlsa.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				lsqlsa.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
				lsqlsa.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
				lsqlsa.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				PBSQL.Start(PBSession.CurrentSession.rtthis, lsqlsa, c__traveller.GetCurrentApplication().FreeDBLibraries);
				ls_service_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
				IPBValue[] lv_site_values = new IPBValue[]{ ls_service_name, ls_action };
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(
						new DBStatement(new string[]{ "select t_entity,t_actn     from sr_site_setup    where system_code = ", " " }, 
							new IPBValue[]{ ls_service_code }), 
						new DBOutputVarInfo[]{ 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)}), 
					new IPBValue[]{ ls_service_code }, 
					lv_site_values, 
					new PBDataType[]{ PBDataType.String, PBDataType.String }, 
					c__traveller.GetCurrentApplication().sqlca);
				ls_service_name = (PBString)lv_site_values[0];
				ls_action = (PBString)lv_site_values[1];
				ld_begin_date.SetNull();
				ld_end_date.SetNull();
				// Subquery fragment appended to both halves of the union; it limits sr_req_names
				// to names matching the given surname and given names.
				ls_request_name = new PBString(" and sr_req_names.name_id in ( Select name_id from sr_new_name where ");
				// A null or empty surname adds no condition. Single quotes are doubled so the
				// value stays inside its SQL literal, e.g. O'Brien becomes 'O''Brien'.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)surname) | surname == new PBString("")))
				{
					ls_null_str += new PBString(" (sr_new_name.surname = '") + new PBString(surname.Value.Replace("'", "''")) +
						new PBString("')"); 
				}
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)given_names) | given_names == new PBString("")))
				{
					// Only the first condition leaves out "and". With surname Smith and given
					// names Ann, the filter reads "(sr_new_name.surname = 'Smith') and
					// (sr_new_name.given_names = 'Ann')".
					if ((bool)(ls_null_str == new PBString(""))) 
					{
						ls_null_str += new PBString(" (sr_new_name.given_names = '") + new PBString(given_names.Value.Replace("'", "''")) +
							new PBString("')"); 
					}
					else 
					{
						ls_null_str += new PBString(" and (sr_new_name.given_names = '") + new PBString(given_names.Value.Replace("'", "''")) +
							new PBString("')"); 
					}
				}
				ls_request_name = ls_request_name + ls_null_str + new PBString(")");
				// A union of unfinalised requests (finalised_ind 'N') and finalised ones ('Y').
				// TOP 100 sits in the second branch only. ORDER BY sorts the combined rows newest
				// request_date first. The thirteen columns must stay in the order of the fetch
				// array below.
				ls_null_str2 = new PBString(" SELECT DISTINCT sr_requests.service_code,") + 
					new PBString(" sr_requests.request_code,") + 
					new PBString(" sr_requests.function_code,") + 
					new PBString(" sr_requests.request_id,") + 
					new PBString(" sr_requests.request_date,") + 
					new PBString(" sr_requests.booked_date,") + 
					new PBString(" sr_requests.finalised_ind,") + 
					new PBString(" sr_requests.count_only,") + 
					new PBString(" sr_requests.address_id,") + 
					new PBString(" sr_requests.location_id,") + 
					new PBString(" sr_requests.name_id,") + 
					new PBString(" sr_request_types.request_name, ") + 
					new PBString(" sr_request_fncts.function_name ") +
					new PBString(" FROM sr_requests left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code ") +
					new PBString("  and sr_requests.request_code = sr_request_fncts.request_code ") +
					new PBString("  and sr_requests.function_code = sr_request_fncts.function_code,") +
					new PBString("\t sr_req_names, ") +
					new PBString(" sr_request_types ") +
					new PBString(" WHERE  ( sr_requests.request_id = sr_req_names.request_id ) and ") + 
					new PBString(" ( sr_requests.service_code = sr_request_types.service_code ) and ") + 
					new PBString(" ( sr_requests.request_code = sr_request_types.request_code ) and ") + 
					new PBString(" ( sr_requests.finalised_ind = 'N' )  ") +
					ls_request_name + 
					new PBString(" UNION ") +
					new PBString(" SELECT DISTINCT TOP 100  sr_requests.service_code,") + 
					new PBString(" sr_requests.request_code,") + 
					new PBString(" sr_requests.function_code,") + 
					new PBString(" sr_requests.request_id,") + 
					new PBString(" sr_requests.request_date,") + 
					new PBString(" sr_requests.booked_date,") + 
					new PBString(" sr_requests.finalised_ind,") + 
					new PBString(" sr_requests.count_only,") + 
					new PBString(" sr_requests.address_id,") + 
					new PBString(" sr_requests.location_id,") + 
					new PBString(" sr_requests.name_id,") + 
					new PBString(" sr_request_types.request_name, ") + 
					new PBString(" sr_request_fncts.function_name ") +
					new PBString(" FROM sr_requests left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code ") +
					new PBString("  and sr_requests.request_code = sr_request_fncts.request_code ") +
					new PBString("  and sr_requests.function_code = sr_request_fncts.function_code,") +
					new PBString("\t sr_req_names, ") +
					new PBString(" sr_request_types ") +
					new PBString(" WHERE  ( sr_requests.request_id = sr_req_names.request_id ) and ") + 
					new PBString(" ( sr_requests.service_code = sr_request_types.service_code ) and ") + 
					new PBString(" ( sr_requests.request_code = sr_request_types.request_code ) and ") + 
					new PBString(" ( sr_requests.finalised_ind = 'Y' )  ") +
					ls_request_name +
					new PBString(" ORDER BY sr_requests.request_date DESC");
				// Declared against the application's sqlsa, the same object that PBSQL.Prepare
				// fills with the SQL text; lsqlsa is the transaction it runs on.
				lc_history = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, 
					ls_null_str2.Value, lsqlsa);
				if (lc_history == null)
				{
					lc_history = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				}
				// Opens the prepared statement; no input parameters are bound because the name
				// values are already in the SQL text.
				PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_history, 
						 new DBStatement("__DBVARPrefix_c1"), 
						 null);
				// Fetch comes before the test, so every pass tries one row. The loop ends at the
				// first nonzero lsqlsa.SQLCode, whether that means no more rows or an error.
				do 
				{
					// Positions map to the SELECT columns: booked_date goes to ld_null_date,
					// finalised_ind to ls_null_str, and count_only to ls_null_str2. The address_id
					// column lands in ll_null_num, and location_id lands in ll_address_id, which
					// is later passed to the address lookup.
					IPBValue[] lv_fetch_values = new IPBValue[]{ 
						ls_service_code, 
						ls_request_code, 
						ls_function_code, 
						ll_request_id, 
						ld_request_date, 
						ld_null_date, 
						ls_null_str, 
						ls_null_str2, 
						ll_null_num, 
						ll_address_id, 
						ll_name_id, 
						ls_request_name, 
						ls_function_name};
					// The data types and output-variable count must match both the array and the
					// query's thirteen columns, or values land in the wrong variables.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_history,
						new DBStatement(new DBOutputVarInfo[]{ 
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false)} ,  
							DBFetchDirection.Next), 
						new PBDataType[]
						{
							PBDataType.String, 
							PBDataType.String, 
							PBDataType.String, 
							PBDataType.Long, 
							PBDataType.DateTime, 
							PBDataType.DateTime, 
							PBDataType.String, 
							PBDataType.String, 
							PBDataType.Long, 
							PBDataType.Long, 
							PBDataType.Long, 
							PBDataType.String, 
							PBDataType.String}, 
						lv_fetch_values);
					// Fetched values are taken from the array, not from the variables passed in,
					// so each slot is copied back here.
					ls_service_code = (PBString)lv_fetch_values[0]; 
					ls_request_code = (PBString)lv_fetch_values[1]; 
					ls_function_code = (PBString)lv_fetch_values[2]; 
					ll_request_id = (PBLong)lv_fetch_values[3]; 
					ld_request_date = (PBDateTime)lv_fetch_values[4]; 
					ld_null_date = (PBDateTime)lv_fetch_values[5]; 
					ls_null_str = (PBString)lv_fetch_values[6]; 
					ls_null_str2 = (PBString)lv_fetch_values[7]; 
					ll_null_num = (PBLong)lv_fetch_values[8]; 
					ll_address_id = (PBLong)lv_fetch_values[9]; 
					ll_name_id = (PBLong)lv_fetch_values[10]; 
					ls_request_name = (PBString)lv_fetch_values[11]; 
					ls_function_name = (PBString)lv_fetch_values[12];
					// A nonzero SQLCode on the last pass records nothing.
					if ((bool)(lsqlsa.SQLCode == (PBLong)new PBInt(0)))
					{
						// Incremented before use, so the first row fills history_dets entry 1.
						// Every assignment below targets entry li_count through
						// Extend((int)li_count).
						li_count++;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).request_id = ll_request_id;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).request_date = PBSystemFunctions.Date((PBAny)ld_request_date);
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).due_date = PBSystemFunctions.Date((PBAny)ld_null_date);
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).count_only = ls_null_str2;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).finalised_ind = ls_null_str;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).function_name = ls_function_name;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).request_name = ls_request_name;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).location = c__f_rs_get_address.f_rs_get_address(ll_address_id);
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).customer_name = c__f_rs_get_name.f_rs_get_name(ll_name_id);
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).service_name = c__f_rs_get_service_type.f_rs_get_service_type(ls_service_code);
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).service_code = ls_service_code;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).request_code = ls_request_code;
						((c__name_history_details)lnv_history.history_dets[lnv_history.history_dets.Extend((int)li_count)]).function_code = ls_function_code;
					}
				} while ((bool)!(lsqlsa.SQLCode != (PBLong)new PBInt(0)));
				// The cursor is closed before lsqlsa is stopped; lsqlsa is only stopped on the
				// path that started it.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_history);
				PBSQL.Stop(PBSession.CurrentSession.rtthis, lsqlsa);
			}
			// Zero when login failed or no row was fetched.
			lnv_history.total_count = li_count;
			// ls_debug still holds the login message on both paths, because the fetch loop never
			// writes it.
			li_count1 = PBSystemFunctions.Pos(ls_debug, new PBString("database"));
			if ((bool)(li_count1 == (PBLong)new PBInt(0)))
			{
				// The application's sqlca is stopped only when Pos returns 0, i.e. when "database"
				// is absent from the message.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return lnv_history;
		}
	}
