/*
 * Looks up the service-request history recorded against a street address for a web-service caller,
 * and returns the matches in a c__address_history_list. The caller's credentials are checked
 * first. On failure, only the login status and message are copied into the result. On success, a
 * second transaction is connected using the application's connection settings. Lookup codes and
 * ini settings are read, and a dynamic SELECT is assembled from a date window or an open-only
 * filter, an address-type filter and the supplied address parts. Each fetched request becomes one
 * detail entry, with name, service and location lookups, and the connections are stopped before
 * total_count is set and the list is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__ws_merit_request : PBNonVisualObject
	{ 
		# region PB Instance Variables


		#endregion

		#region PB Global Variables


		#endregion

		#region PB Shared Variables


		#endregion

		#region PB Constructor

		
		#endregion

		#region PB User Events

		#endregion

		#region PB User Functions

		/// <summary>
		/// Empty or null address arguments are left out of the search. The returned list always
		/// carries total_count, which stays at the PBLong default when login fails.
		/// request_open_close is set only when login succeeds.
		/// </summary>
		[PBFunction("ws_get_address_history_v5",PBModifier.None,PBFunctionType.Function)]
		public virtual c__address_history_list ws_get_address_history_v5(PBString user_id, PBString password, PBString house_no, PBString house_suffix, PBString street_name, PBString street_type, PBString locality)
		{
			PBLong ll_status = PBLong.DefaultValue;
			PBLong ll_months = PBLong.DefaultValue;
			PBLong ll_days = PBLong.DefaultValue;
			PBLong ll_location_id = PBLong.DefaultValue;
			PBLong ll_request_id = PBLong.DefaultValue;
			PBLong ll_name_id = PBLong.DefaultValue;
			PBLong ll_total_count = PBLong.DefaultValue;
			PBLong ll_address_id = PBLong.DefaultValue;
			PBLong ll_property_no = PBLong.DefaultValue;
			PBLong ll_count = PBLong.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBString ls_add_ctype = PBString.DefaultValue;
			PBString ls_sql_stmt = PBString.DefaultValue;
			PBString ls_sql_stmt1 = PBString.DefaultValue;
			PBString ls_function_name = PBString.DefaultValue;
			PBString ls_request_name = PBString.DefaultValue;
			PBString ls_service_code = PBString.DefaultValue;
			PBString ls_request_code = PBString.DefaultValue;
			PBString ls_function_code = PBString.DefaultValue;
			PBString ls_finalized = PBString.DefaultValue;
			PBString ls_count_only = PBString.DefaultValue;
			PBString ls_location = PBString.DefaultValue;
			PBString ls_where = PBString.DefaultValue;
			PBString ls_open_ind = PBString.DefaultValue;
			PBString ls_entity = PBString.DefaultValue;
			PBString ls_action = PBString.DefaultValue;
			PBString ls_atype = PBString.DefaultValue;
			PBString ls_ltype = PBString.DefaultValue;
			PBString ls_system_type = PBString.DefaultValue;
			PBString ls_open_closed = PBString.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			PBDate ld_recent_date = PBDate.DefaultValue;
			PBDate ld_old_date = PBDate.DefaultValue;
			PBDateTime ldt_date = PBDateTime.DefaultValue;
			PBDateTime ldt_due_date = PBDateTime.DefaultValue;
			// The cursor is prepared and fetched on this transaction. The site-setup, parameter
			// and location lookups below go through the application's sqlca instead.
			PBTransaction ltx_SQLCA = null;
			c__address_history_list gst_address_history = (c__address_history_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_history_list));
			c__login_result gst_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			
			DBCursor cur_c1 = null;			
			IPBValue[] lv_site_setup, lv_parameters, lv_fetch, lv_address;
			
			// The login result is cloned, and its validated flag, status and message drive both
			// the early-exit branch and the final disconnect decision.
			gst_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_validated = gst_result.validated;
			ll_status = gst_result.ws_status;
			ls_message = gst_result.ws_message;
			// On a failed login no database work happens, and the caller sees the login status and
			// message unchanged.
			if ((bool)(lb_validated == new PBBoolean(false)))
			{
				gst_address_history.ws_status = ll_status;
				gst_address_history.ws_message = ls_message;
			}
			else
			{
				// The new transaction copies DBMS, login and DBParm from the application's sqlca,
				// so it reaches the same database through a connection of its own.
				ltx_SQLCA = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
				ltx_SQLCA.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				ltx_SQLCA.Database = c__traveller.GetCurrentApplication().sqlca.Database;  // Connect to the database
				ltx_SQLCA.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
				ltx_SQLCA.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
				ltx_SQLCA.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				PBSQL.Start(PBSession.CurrentSession.rtthis, ltx_SQLCA, c__traveller.GetCurrentApplication().FreeDBLibraries);
				// SYSTEMTYPE from the APPLICATION ini section, defaulting to "S", selects the
				// sr_site_setup row read just below.
				ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
				ld_recent_date.SetNull();
				ld_old_date.SetNull();
				lv_site_setup = new IPBValue[]{(IPBValue)(object)ls_entity,(IPBValue)(object)ls_action};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select t_entity,t_actn     from sr_site_setup    where system_code = ", " "}, new IPBValue[]{(IPBValue)(object)ls_system_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(object)ls_system_type}, lv_site_setup, new PBDataType[]{PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_entity = (PBString)(object)lv_site_setup[0];
				ls_action = (PBString)(object)lv_site_setup[1];
				lv_parameters = new IPBValue[]{(IPBValue)(object)ls_ltype,(IPBValue)(object)ls_atype};
				// wb_ltype and wb_atype are the address-type codes that the HistoryAddrType
				// setting chooses between when the WHERE clause is built.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select wb_ltype,wb_atype     from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), null, lv_parameters, new PBDataType[]{PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_ltype = (PBString)(object)lv_parameters[0];
				ls_atype = (PBString)(object)lv_parameters[1];
				// Both dates start null, so the date filters below apply only when the open/closed
				// setting sets them.
				ld_recent_date.SetNull();
				ld_old_date.SetNull();
				// HistorySearchOpenClosed is a number of months to look back, defaulting to "0".
				// HistoryAddrType is "L", "C" or "B", defaulting to "B".
				ls_open_closed = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("application"), new PBString("HistorySearchOpenClosed"), new PBString("0"));
				ls_add_ctype = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("HistoryAddrType"), new PBString("B"));
				// A month is taken as 30 days. For example, a setting of "6" gives 180 days, so
				// the window runs from today minus 180 days through today, and request_open_close
				// becomes "Y". A non-numeric value, zero or a negative value gives "N" and no
				// window.
				if ((bool)(PBSystemFunctions.IsNumber(ls_open_closed) & PBSystemFunctions.Long((PBAny)ls_open_closed) > (PBLong)new PBInt(0)))
				{
					ll_months = PBSystemFunctions.Long((PBAny)ls_open_closed);
					ll_days = ll_months * (PBLong)new PBInt(30);
					ld_recent_date = PBSystemFunctions.Today();
					ld_old_date = PBSystemFunctions.RelativeDate(ld_recent_date, (PBInt)(-ll_days));
					ls_open_ind = new PBString("Y");
				}
				else
				{
					ls_open_ind = new PBString("N");
				}
				gst_address_history.request_open_close = ls_open_ind;
				// Dates are written as dd-mmm-yyyy literals inside quotes, for example
				// request_date >= '01-Jan-2020'-style text formatted from the computed date.
				if ((bool)!PBSystemFunctions.IsNull((PBAny)ld_old_date))
				{
					ls_where += new PBString(" and (sr_requests.request_date >= '") + PBSystemFunctions.String((PBAny)ld_old_date, new PBString("dd-mmm-yyyy")) + new PBString("')");
				}
				if ((bool)!PBSystemFunctions.IsNull((PBAny)ld_recent_date))
				{
					ls_where += new PBString(" and (sr_requests.request_date <= '") + PBSystemFunctions.String((PBAny)ld_recent_date, new PBString("dd-mmm-yyyy")) + new PBString("')");
				}
				// Without a date window the search falls back to requests whose finalised_ind is
				// 'N'.
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ld_old_date) & PBSystemFunctions.IsNull((PBAny)ld_recent_date)))
				{
					ls_where += new PBString(" and (sr_requests.finalised_ind = 'N')");
				}
				// "L" matches only the wb_ltype address type, "C" only wb_atype, and "B" either
				// one. Any other setting adds no address-type condition.
				if ((bool)(ls_add_ctype == new PBString("L")))
				{
					ls_where += new PBString(" and (sr_req_addrs.address_type = '") + ls_ltype + new PBString("')");
				}
				else if ((bool)(ls_add_ctype == new PBString("C")))
				{
					ls_where += new PBString(" and (sr_req_addrs.address_type = '") + ls_atype + new PBString("')");
				}
				else if ((bool)(ls_add_ctype == new PBString("B")))
				{
					ls_where += new PBString(" and ((sr_req_addrs.address_type = '") + ls_ltype + new PBString("') or (sr_req_addrs.address_type ='") + ls_atype + new PBString("'))");
				}
				// A subquery opens here that limits sr_req_addrs to address ids whose
				// sr_new_address row matches the given parts. The ")" appended after the address
				// conditions closes it.
				ls_where += new PBString(" and sr_req_addrs.address_id in ( Select address_id from sr_new_address where ");
				// Each address part counts only when it is non-null and non-empty. The first part
				// used has no leading "and", and later parts check whether ls_sql_stmt1 is still
				// empty to decide. Values pass through of_sql_quote before they are embedded in
				// quotes.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)house_no) | house_no == new PBString("")))
				{
					ls_sql_stmt1 += new PBString(" (sr_new_address.house_number = '") + of_sql_quote(house_no) + new PBString("')");
				}
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)house_suffix) | house_suffix == new PBString("")))
				{
					if ((bool)(ls_sql_stmt1 == new PBString("")))
					{
						ls_sql_stmt1 += new PBString(" (sr_new_address.house_no_suffix = '") + of_sql_quote(house_suffix) + new PBString("')");
					}
					else
					{
						ls_sql_stmt1 += new PBString(" and (sr_new_address.house_no_suffix = '") + of_sql_quote(house_suffix) + new PBString("')");
					}
				}
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)street_name) | street_name == new PBString("")))
				{
					if ((bool)(ls_sql_stmt1 == new PBString("")))
					{
						ls_sql_stmt1 += new PBString("  (sr_new_address.street_name = '") + of_sql_quote(street_name) + new PBString("')");
					}
					else
					{
						ls_sql_stmt1 += new PBString(" and (sr_new_address.street_name = '") + of_sql_quote(street_name) + new PBString("')");
					}
				}
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)street_type) | street_type == new PBString("")))
				{
					if ((bool)(ls_sql_stmt1 == new PBString("")))
					{
						ls_sql_stmt1 += new PBString(" (sr_new_address.type_name = '") + of_sql_quote(street_type) + new PBString("')");
					}
					else
					{
						ls_sql_stmt1 += new PBString(" and (sr_new_address.type_name = '") + of_sql_quote(street_type) + new PBString("')");
					}
				}
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)locality) | locality == new PBString("")))
				{
					if ((bool)(ls_sql_stmt1 == new PBString("")))
					{
						ls_sql_stmt1 += new PBString(" (sr_new_address.locality_name = '") + of_sql_quote(locality) + new PBString("')");
					}
					else
					{
						ls_sql_stmt1 += new PBString(" and (sr_new_address.locality_name = '") + of_sql_quote(locality) + new PBString("')");
					}
				}
				ls_where = ls_where + ls_sql_stmt1 + new PBString(")");
				// The query joins each request to its address rows and its request type, and
				// outer-joins the function so that requests without a matching function row still
				// appear with a null function_name. DISTINCT collapses duplicate rows that occur
				// when one request has several matching addresses. Results come back newest first.
				ls_sql_stmt = new PBString(" SELECT DISTINCT sr_requests.service_code,") + new PBString(" sr_requests.request_code,") + new PBString(" sr_requests.function_code,") + new PBString(" sr_requests.request_id,") + new PBString(" sr_requests.request_date,") + new PBString(" sr_requests.booked_date,") + new PBString(" sr_requests.finalised_ind,") + new PBString(" sr_requests.count_only,") + new PBString(" sr_requests.address_id,") + new PBString(" sr_requests.location_id,") + new PBString(" sr_requests.name_id,") + new PBString(" sr_request_types.request_name, ") + new PBString(" sr_request_fncts.function_name ") + new PBString(" FROM sr_requests left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code ") + new PBString("  and sr_requests.request_code = sr_request_fncts.request_code ") + new PBString("  and sr_requests.function_code = sr_request_fncts.function_code,") + new PBString("\t sr_req_addrs, ") + new PBString(" sr_request_types ") + new PBString(" WHERE  ( sr_requests.request_id = sr_req_addrs.request_id ) and ") + new PBString(" ( sr_requests.service_code = sr_request_types.service_code ) and ") + new PBString(" ( sr_requests.request_code = sr_request_types.request_code ) ") + ls_where + new PBString(" ORDER BY sr_requests.request_date DESC");
				cur_c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				// The statement is prepared on the shared sqlsa descriptor against ltx_SQLCA, and
				// the cursor is then opened over that prepared statement.
				PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql_stmt.Value, ltx_SQLCA);
				if (!(cur_c1 == null))
				{
				}
				else
				{
					cur_c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				}
				PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, cur_c1, new DBStatement("__DBVARPrefix_c1"), null);
				do
				{
					// The fetch target array is rebuilt on each pass from the current variables.
					// The 13 slots and their data types must stay in the same order as the SELECT
					// column list, because values are read back by position.
					lv_fetch = new IPBValue[]{(IPBValue)(object)ls_service_code,(IPBValue)(object)ls_request_code,(IPBValue)(object)ls_function_code,(IPBValue)(object)ll_request_id,(IPBValue)(object)ldt_date,(IPBValue)(object)ldt_due_date,(IPBValue)(object)ls_finalized,(IPBValue)(object)ls_count_only,(IPBValue)(object)ll_address_id,(IPBValue)(object)ll_location_id,(IPBValue)(object)ll_name_id,(IPBValue)(object)ls_request_name,(IPBValue)(object)ls_function_name};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.DateTime,PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String}, lv_fetch);
					ls_service_code = (PBString)(object)lv_fetch[0];
					ls_request_code = (PBString)(object)lv_fetch[1];
					ls_function_code = (PBString)(object)lv_fetch[2];
					ll_request_id = (PBLong)(object)lv_fetch[3];
					ldt_date = (PBDateTime)(object)lv_fetch[4];
					ldt_due_date = (PBDateTime)(object)lv_fetch[5];
					ls_finalized = (PBString)(object)lv_fetch[6];
					ls_count_only = (PBString)(object)lv_fetch[7];
					ll_address_id = (PBLong)(object)lv_fetch[8];
					ll_location_id = (PBLong)(object)lv_fetch[9];
					ll_name_id = (PBLong)(object)lv_fetch[10];
					ls_request_name = (PBString)(object)lv_fetch[11];
					ls_function_name = (PBString)(object)lv_fetch[12];
					// Only SQLCode 0 means a row was read. Any other code, such as end of data or
					// an error, skips the append and also ends the loop at the while test.
					if ((bool)(ltx_SQLCA.SQLCode == (PBLong)new PBInt(0)))
					{
						// The counter is incremented before use, so the first row goes into
						// element 1 of address_history_dets, matching PowerBuilder's 1-based
						// arrays. Every field assignment for this row targets that same element.
						ll_total_count++;
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).request_id = ll_request_id; // Build up address_history_dets
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).request_date = PBSystemFunctions.Date(ldt_date);
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).due_date = PBSystemFunctions.Date(ldt_due_date);
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).count_only = ls_count_only;
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).finalised_ind = ls_finalized;
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).function_name = ls_function_name;
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).request_name = ls_request_name;
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).customer_name = c__f_rs_get_name.f_rs_get_name(ll_name_id);
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).service_name = c__f_rs_get_service_type.f_rs_get_service_type(ls_service_code);
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).service_code = ls_service_code;
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).request_code = ls_request_code;
						((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).function_code = ls_function_code;
						// The location text and property number are looked up only when
						// location_id is neither null nor zero. Otherwise those fields of the
						// entry stay at their defaults.
						if ((bool)!(PBSystemFunctions.IsNull((PBAny)ll_location_id) | ll_location_id == (PBLong)new PBInt(0)))
						{
							lv_address = new IPBValue[]{(IPBValue)(object)ls_location,(IPBValue)(object)ll_property_no};
							// The location reads as the suffix when one exists, otherwise the
							// house number, followed by street, type and locality, with ISNULL
							// turning missing parts into empty strings.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select case when house_no_suffix IS not null then house_no_suffix else house_number end + ' ' + ISNULL (street_name,'')+ ' ' + ISNULL (type_name,'')+ ' ' + ISNULL (locality_name,''),property_no     from sr_new_address    where address_id = ", " "}, new IPBValue[]{(IPBValue)(object)ll_location_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(object)ll_location_id}, lv_address, new PBDataType[]{PBDataType.String,PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
							ls_location = (PBString)(object)lv_address[0];
							ll_property_no = (PBLong)(object)lv_address[1];
							((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).location = ls_location;
							((c__address_history_details)((PBArray)gst_address_history.address_history_dets)[gst_address_history.address_history_dets.Extend((int)ll_total_count)]).property_no = ll_property_no;
						}
					}
				}
				while (!(bool)(ltx_SQLCA.SQLCode != (PBLong)new PBInt(0)));
				// The cursor is closed before its transaction is stopped.
				PBSQL.Close(PBSession.CurrentSession.rtthis, cur_c1);
				PBSQL.Stop(PBSession.CurrentSession.rtthis, ltx_SQLCA);
				// The application's sqlca is also stopped, unless the login message contains the
				// word "database".
				ll_count = PBSystemFunctions.Pos(ls_message, new PBString("database"));
				if ((bool)(ll_count == (PBLong)new PBInt(0)))
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// The count is the number of rows successfully fetched, and it is the same as the
			// number of filled entries in address_history_dets.
			gst_address_history.total_count = ll_total_count;
			return gst_address_history;
		}

		/// <summary>
		/// Doubles each single quote so that a value can sit inside a quoted SQL literal. For
		/// example, O'Neil becomes O''Neil. A null value is returned as it came in.
		/// </summary>
		private static PBString of_sql_quote(PBString as_value)
		{
			if (as_value.Value == null)
			{
				return as_value;
			}
			return new PBString(as_value.Value.Replace("'", "''"));
		}

		#endregion
	}
