[Sybase.PowerBuilder.PBGroupAttribute("ws_merit_request", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Counts service requests linked to one street address for the web service. The flow is: check
	/// the login, find every address id that matches the given address parts, and run a broad count
	/// of requests on those ids. A narrower count is run only when the broad count is above zero.
	/// Both counts go back in an address history list, and the login status and message are copied
	/// into it only when the login fails.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_address_history_count", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__address_history_list ws_get_address_history_count(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBString house_no, Sybase.PowerBuilder.PBString house_suffix, Sybase.PowerBuilder.PBString street_name, Sybase.PowerBuilder.PBString street_type, Sybase.PowerBuilder.PBString locality)
	{
		// Holds the status code from the login check, which is copied to the result only when the
		// login fails.
		Sybase.PowerBuilder.PBLong ll_release_code = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_req_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// The narrower count, filtered by service, request and function code. It keeps its default
		// of zero unless the broad count is above zero.
		Sybase.PowerBuilder.PBLong ll_req_count_nt = Sybase.PowerBuilder.PBLong.DefaultValue;
		// The day span of the date window: the month setting multiplied by 30.
		Sybase.PowerBuilder.PBLong ll_period_days = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Used first as the 1-based fill index for the address id array, then as the loop index,
		// and last as the result of searching the login message.
		Sybase.PowerBuilder.PBLong ll_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray l_addr_ids = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_days = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_address_ids = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_default_address_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_nt_addr_type_lg = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_nt_addr_type_all = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_system_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_history_search_auto = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_history_search_open = Sybase.PowerBuilder.PBString.DefaultValue;
		// A separate transaction that copies the connection settings of the application's sqlca.
		// Every query below still runs on sqlca, not on this object.
		Sybase.PowerBuilder.PBTransaction adbca_transact = null;
		Sybase.PowerBuilder.PBBoolean lb_authorised = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBDate ldt_last_year = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ldt_now = Sybase.PowerBuilder.PBDate.DefaultValue;
		c__address_history_list l_address_history_list = (c__address_history_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_history_list));
		c__login_result l_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor cursor = null;
		Sybase.PowerBuilder.DB.DBCursor cursor_2 = null;
		Sybase.PowerBuilder.DB.DBCursor cursor_3 = null;
		// The login result is cloned, so fields read from it come from this method's own copy of
		// what f_check_login returned.
		l_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(((Sybase.PowerBuilder.PBPowerObject)(c__f_check_login.f_check_login(user_id, password))));
		lb_authorised = l_login_result.validated;
		ll_release_code = l_login_result.ws_status;
		ls_ws_message = l_login_result.ws_message;
		// On a failed login the list is returned with only the login status and message. Its
		// counts stay at their default values, and no database connection has been started.
		if (((lb_authorised == new Sybase.PowerBuilder.PBBoolean(false))))
		{
			l_address_history_list.ws_status = ll_release_code;
			l_address_history_list.ws_message = ls_ws_message;
			return l_address_history_list;
		}
		// Builds a new transaction from sqlca's database, DBMS, log id, password and DBParm, then
		// connects it through PBSQL.Start.
		adbca_transact = (Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
		adbca_transact.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		adbca_transact.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		adbca_transact.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		adbca_transact.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		adbca_transact.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, adbca_transact, c__traveller.GetCurrentApplication().FreeDBLibraries);
		// The system type is read from the APPLICATION section of the ini file and defaults to "S"
		// when the key is absent.
		ls_system_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("SYSTEMTYPE"), new Sybase.PowerBuilder.PBString("S"));
		// Both dates start as null. They are set only when a positive month window is configured.
		ldt_last_year.SetNull();
		ldt_now.SetNull();
		Sybase.PowerBuilder.IPBValue[] ai_sqlselect_target_values_1 = new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code};
		// Singleton select of two sr_site_setup columns for this system code. The results go into
		// the local service and request code variables.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select t_entity,t_actn     from sr_site_setup    where system_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_system_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_system_code}, ai_sqlselect_target_values_1, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_service_code = (Sybase.PowerBuilder.PBString)ai_sqlselect_target_values_1[0];
		ls_request_code = (Sybase.PowerBuilder.PBString)ai_sqlselect_target_values_1[1];
		Sybase.PowerBuilder.IPBValue[] ai_sqlselect_target_values_2 = new Sybase.PowerBuilder.IPBValue[]{ls_default_address_type, ls_nt_addr_type_lg, ls_nt_addr_type_all};
		// Reads three address type codes from sr_parameters with no where clause. Only the second
		// and third codes are used below, as the filters for the "L" and "C" choices.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select wb_ntype,wb_ltype,wb_atype     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, ai_sqlselect_target_values_2, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_default_address_type = (Sybase.PowerBuilder.PBString)ai_sqlselect_target_values_2[0];
		ls_nt_addr_type_lg = (Sybase.PowerBuilder.PBString)ai_sqlselect_target_values_2[1];
		ls_nt_addr_type_all = (Sybase.PowerBuilder.PBString)ai_sqlselect_target_values_2[2];
		// Number of months used for the date window. The default "0" turns the window off, so the
		// unfinalised-request counts are used instead.
		ls_history_search_auto = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("application"), new Sybase.PowerBuilder.PBString("HistorySearchOpenClosed"), new Sybase.PowerBuilder.PBString("0"));
		// Chooses the address type filter. "L" filters by the sr_parameters ltype code and "C" by
		// the atype code. Any other value, including the default "B", applies no address type
		// filter.
		ls_history_search_open = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("HistoryAddrType"), new Sybase.PowerBuilder.PBString("B"));
		// House number and suffix must match exactly. Street name, street type and locality are
		// compared with upper() on both sides, so case is ignored.
		cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"select address_id from sr_new_address    where house_number = ", "    and house_no_suffix = ", "    and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")"}, new Sybase.PowerBuilder.IPBValue[]{house_no, house_suffix, street_name, street_type, locality}, c__traveller.GetCurrentApplication().sqlca);
		if ((cursor == null))
		{
			cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"select address_id from sr_new_address    where house_number = ", "    and house_no_suffix = ", "    and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")"}, new Sybase.PowerBuilder.IPBValue[]{house_no, house_suffix, street_name, street_type, locality}, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor);
		// Fetches until SQLCode is not zero. In PowerBuilder, 100 means no more rows and -1 means
		// an error, so either one ends the loop.
		do
		{
			Sybase.PowerBuilder.IPBValue[] ai_sqlfetch_target_values_1 = new Sybase.PowerBuilder.IPBValue[]{ll_address_id};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, ai_sqlfetch_target_values_1);
			ll_address_id = (Sybase.PowerBuilder.PBLong)ai_sqlfetch_target_values_1[0];
			// Only a successful fetch adds an id. The final fetch that returns 100 therefore adds
			// nothing.
			if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))))
			{
				// The array grows by one for each row, so ids sit at 1-based positions 1 to n in
				// fetch order.
				ll_ctr++;
				((Sybase.PowerBuilder.PBArray)l_addr_ids)[l_addr_ids.Extend((int)ll_ctr)] = ll_address_id;
			}
		}
		while (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))));
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor);
		// For an empty array UpperBound is 0, and the id list stays at its default value.
		if (((Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(l_addr_ids)) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))))
		{
			// Joins the ids with a comma and a space for an SQL IN list. For example, ids 17, 42
			// and 58 become "17, 42, 58".
			for (ll_ctr = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); ((ll_ctr <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(l_addr_ids)))); ll_ctr = ((ll_ctr + new Sybase.PowerBuilder.PBInt(1))))
			{
				ll_address_id = (Sybase.PowerBuilder.PBLong)(((Sybase.PowerBuilder.PBArray)l_addr_ids)[(int)ll_ctr]);
				if (((ll_ctr == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))))
				{
					ls_address_ids = Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ll_address_id));
				}
				else
				{
					ls_address_ids += new Sybase.PowerBuilder.PBString(", ") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ll_address_id));
				}
			}
		}
		// When no address matched, no count query runs. Both counts are then returned as zero.
		if (((Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(l_addr_ids)) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))))
		{
			// The window applies only when the setting is numeric and greater than zero. "0", an
			// empty value or text all fall through to the unfinalised-request counts.
			if (((Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_history_search_auto) & (Sybase.PowerBuilder.PBSystemFunctions.Long(((Sybase.PowerBuilder.PBAny)ls_history_search_auto)) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))))
			{
				ll_days = Sybase.PowerBuilder.PBSystemFunctions.Long(((Sybase.PowerBuilder.PBAny)ls_history_search_auto));
				// For example, a setting of "12" gives 12 * 30 = 360 days, so the window runs from
				// 360 days ago up to today.
				ll_period_days = ll_days * (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(30);
				ldt_now = Sybase.PowerBuilder.PBSystemFunctions.Today();
				ldt_last_year = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ldt_now, (Sybase.PowerBuilder.PBInt)(-ll_period_days));
				Sybase.PowerBuilder.PBString ls_addr_type_choice = ls_history_search_open;
				if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("L"))))
				{
					// Both date bounds are inclusive and written as yyyy-mm-dd text literals. The
					// "L" choice adds the ltype address type filter.
					ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + "and sr_requests.request_date >= '" + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ldt_last_year), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + "' " + "and sr_requests.request_date <= '" + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ldt_now), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + "' " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_lg + "'"));
				}
				else if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("C"))))
				{
					ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + "and sr_requests.request_date >= '" + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ldt_last_year), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + "' " + "and sr_requests.request_date <= '" + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ldt_now), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + "' " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_all + "'"));
				}
				else
				{
					// With any other choice, requests are counted at the matched addresses with no
					// address type filter.
					ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + "and sr_requests.request_date >= '" + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ldt_last_year), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + "' " + "and sr_requests.request_date <= '" + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)ldt_now), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + "' " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") "));
				}
			}
			else
			{
				// With no date window, the broad count includes only requests whose finalised_ind
				// is 'N'.
				Sybase.PowerBuilder.PBString ls_addr_type_choice = ls_history_search_open;
				if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("L"))))
				{
					ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_lg + "'"));
				}
				else if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("C"))))
				{
					ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_all + "'"));
				}
				else
				{
					ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") "));
				}
			}
			// The dynamic cursor is bound to the application's sqlsa. Prepare must load the SQL
			// into sqlsa before OpenDynamically3 can run it.
			cursor_2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
			if ((cursor_2 == null))
			{
				cursor_2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_2, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), null);
			Sybase.PowerBuilder.IPBValue[] ai_sqlfetch_target_values_2 = new Sybase.PowerBuilder.IPBValue[]{ll_req_count};
			// A count query returns exactly one row, so a single fetch is enough to read the
			// total.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, ai_sqlfetch_target_values_2);
			ll_req_count = (Sybase.PowerBuilder.PBLong)ai_sqlfetch_target_values_2[0];
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_2);
			// The narrower count is run only when the broad count found at least one request.
			if (((ll_req_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))))
			{
				ll_req_count_nt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				// Each code is escaped by doubling its single quotes before it is placed inside a
				// quoted SQL literal. For example, O'Brien becomes O''Brien.
				ls_service_code = of_sql_escape(service_code);
				ls_request_code = of_sql_escape(request_code);
				ls_function_code = of_sql_escape(function_code);
				// A null or empty function code matches stored function codes that are empty, a
				// single space or null. This count always uses finalised_ind = 'N', whether or not
				// a date window is configured.
				if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)ls_function_code)) | (ls_function_code == new Sybase.PowerBuilder.PBString("")))))
				{
					Sybase.PowerBuilder.PBString ls_addr_type_choice = ls_history_search_open;
					if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("L"))))
					{
						ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '" + ls_service_code + "' " + " and sr_requests.request_code = '" + ls_request_code + "' " + " and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_lg + "'"));
					}
					else if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("C"))))
					{
						ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '" + ls_service_code + "' " + " and sr_requests.request_code = '" + ls_request_code + "' " + " and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_all + "'"));
					}
					else
					{
						ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '" + ls_service_code + "' " + " and sr_requests.request_code = '" + ls_request_code + "' " + " and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") "));
					}
				}
				else
				{
					Sybase.PowerBuilder.PBString ls_addr_type_choice = ls_history_search_open;
					// A non-empty function code must match the stored function code exactly, after
					// escaping.
					if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("L"))))
					{
						ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '" + ls_service_code + "' " + " and sr_requests.request_code = '" + ls_request_code + "' " + " and (sr_requests.function_code = '" + ls_function_code + "') " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_lg + "'"));
					}
					else if (((bool)(ls_addr_type_choice == new Sybase.PowerBuilder.PBString("C"))))
					{
						ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '" + ls_service_code + "' " + " and sr_requests.request_code = '" + ls_request_code + "' " + " and (sr_requests.function_code = '" + ls_function_code + "') " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") " + "and sr_req_addrs.address_type = '" + ls_nt_addr_type_all + "'"));
					}
					else
					{
						ls_sql = (("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '" + ls_service_code + "' " + " and sr_requests.request_code = '" + ls_request_code + "' " + " and (sr_requests.function_code = '" + ls_function_code + "') " + "and sr_req_addrs.address_id in (" + ls_address_ids + ") "));
					}
				}
				// A second cursor name is used, and sqlsa is prepared again with the narrower SQL
				// before this cursor is opened.
				cursor_3 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor2", c__traveller.GetCurrentApplication().sqlsa);
				Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
				if ((cursor_3 == null))
				{
					cursor_3 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor2", c__traveller.GetCurrentApplication().sqlsa);
				}
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_3, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor2"), null);
				Sybase.PowerBuilder.IPBValue[] ai_sqlfetch_target_values_3 = new Sybase.PowerBuilder.IPBValue[]{ll_req_count_nt};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_3, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, ai_sqlfetch_target_values_3);
				ll_req_count_nt = (Sybase.PowerBuilder.PBLong)ai_sqlfetch_target_values_3[0];
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_3);
			}
		}
		// auto_show_count receives the narrower count and total_count the broad count. When the
		// narrower query did not run, auto_show_count is zero.
		l_address_history_list.auto_show_count = ll_req_count_nt;
		l_address_history_list.total_count = ll_req_count;
		// Pos returns 0 when "database" does not appear in the login message. Only in that case is
		// sqlca disconnected.
		ll_ctr = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_message, new Sybase.PowerBuilder.PBString("database"));
		if (((ll_ctr == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The separate transaction started near the top is always disconnected on this return
		// path.
		Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, adbca_transact);
		return l_address_history_list;
	}

	/// <summary>
	/// Makes a value safe to place inside a single-quoted SQL literal by doubling every single
	/// quote. A null reference, a PowerBuilder null, or a null inner string is returned unchanged,
	/// which lets the caller's IsNull check still see it.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_sql_escape(Sybase.PowerBuilder.PBString as_value)
	{
		if ((object)as_value == null || (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_value) || as_value.Value == null)
		{
			return as_value;
		}
		return new Sybase.PowerBuilder.PBString(as_value.Value.Replace("'", "''"));
	}

} //class c__ws_merit_request
