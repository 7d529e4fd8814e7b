/*
 * Searches service requests for a web caller: after the user id and password pass the login check,
 * it turns the search input into one dynamic SELECT over sr_requests, runs it through a cursor on
 * a newly connected transaction and returns the matches as a list of detail entries. Each optional
 * criterion group appends its own columns, joins and " and (...)" conditions to separate select,
 * from and where strings. Three flags record which column groups were added, and the fetch loop
 * uses them to pick host variables that match the select list. Text placed in quoted SQL literals
 * passes through of_sql_text.
 */
#pragma warning disable 1591

public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// optional argument count is 1
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_request_search", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__request_search_list ws_request_search(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, c__search_input input_search)
	{
		// The status and message locals receive the login check's outcome. They are copied into
		// the returned list only on the path where the login is rejected.
		Sybase.PowerBuilder.PBLong pBLong_ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pBLong_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Serves two roles. It is first the index of the custom-field WHERE loop. It is then reset
		// to zero before the fetch loop, where it counts accepted rows and so gives the position
		// of each new entry in request_search_dets. Rejected rows do not advance it, so three
		// accepted rows end up at positions 1, 2 and 3 with no gaps, however many rows were
		// fetched in between.
		Sybase.PowerBuilder.PBLong pBLong_cntr = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Field number of the custom-field entry being turned into a condition. It is written into
		// the SQL as a bare number after ".udf_no = ", with no quoting.
		Sybase.PowerBuilder.PBLong pBLong_udf_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Index of the join-building loop over udf_dets. It covers the same range, 1 to
		// UpperBound, as the later WHERE loop. That shared range is what lets both loops agree on
		// the alias for each entry.
		Sybase.PowerBuilder.PBLong pBLong_udf_cntr = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Result of searching the login message for the text "database". Zero means the text is
		// absent, and in that case the application's transaction is also stopped at the end.
		Sybase.PowerBuilder.PBLong pBLong_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		// The three code locals hold the caller's service, request and function codes for the
		// whole call. The fetch writes each row's codes into separate check locals, so these stay
		// available for the per-row comparison.
		Sybase.PowerBuilder.PBString pBString_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_input_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		// The indicator locals act as filters while the SQL is built. Afterwards the fetch
		// overwrites them with each row's indicator values, and those values are what the result
		// entries carry.
		Sybase.PowerBuilder.PBString pBString_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_received_via = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_request_description = Sybase.PowerBuilder.PBString.DefaultValue;
		// The name, address and facility locals hold search text while the SQL is built and are
		// then reused as fetch targets, so once the cursor is open they describe the current row
		// rather than the search. A column that a given query does not select leaves its local
		// untouched across all rows.
		Sybase.PowerBuilder.PBString pBString_customer_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_customer_given_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_company_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_house_number = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_house_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_gis_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_gis_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_address_details = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_facility_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_facility_name = Sybase.PowerBuilder.PBString.DefaultValue;
		// Holds the input's udf_data only briefly, because it is blanked before the joins are
		// built. Inside the custom-field loop it is reused for each entry's own data, which may be
		// wrapped in percent signs before use.
		Sybase.PowerBuilder.PBString pBString_udf_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_data_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		// The statement is kept in four pieces so that each criterion can add a column, a join and
		// a condition independently of the others. The pieces are joined in the order select,
		// from, where, order by only after every criterion has been processed.
		Sybase.PowerBuilder.PBString pBString_from_clause = Sybase.PowerBuilder.PBString.DefaultValue;
		// Each fragment appended here starts with " and (", including the one that opens the
		// custom-field group. The final conversion to a WHERE clause cuts that shared prefix off
		// the first fragment, so any new fragment must start the same way.
		Sybase.PowerBuilder.PBString pBString_where_clause = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_select_clause = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_order_by = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_service_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_request_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_func_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		// Despite its name, this holds the code_code found for the facility type description, not
		// a custom-field alias. A non-empty value both turns on the facility join and adds a LIKE
		// condition on sr_new_facility.facility_type.
		Sybase.PowerBuilder.PBString pBString_udf_alias = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_facility_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_request_from_date = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_request_to_date = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_lock_udf_sql_old = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_udf_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_act_off = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_res_off = Sybase.PowerBuilder.PBString.DefaultValue;
		// Alias of the current custom-field join, built as "x" followed by the entry index. The
		// WHERE loop reloads it from the alias list instead of rebuilding it.
		Sybase.PowerBuilder.PBString pBString_lock_udf_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		// Alias list indexed like udf_dets, so entry 1 is stored as "x1", entry 2 as "x2", and so
		// on. The WHERE loop reads alias n from here so that each condition names the join that
		// was created for its own entry.
		Sybase.PowerBuilder.PBUnboundedStringArray pBUnboundedStringArray_ulist = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString pBString_full_description = Sybase.PowerBuilder.PBString.DefaultValue;
		// Receive the service, request and function codes of the fetched row. They are kept apart
		// from the input codes because, when custom-field criteria are present, the per-row check
		// compares the two sets.
		Sybase.PowerBuilder.PBString pBString_check_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_check_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_check_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_email = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_mobile = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pBString_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean pBBoolean_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// Each flag is set when its column group is appended to the select list: names add 3
		// columns, addresses 7 and facilities 2. The fetch loop reads the three flags together to
		// choose the branch whose host-variable count and order match the query that was actually
		// built.
		Sybase.PowerBuilder.PBBoolean pBBoolean_from_table_name = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean pBBoolean_from_table_addr = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean pBBoolean_from_table_fac = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// True when udf_dets has at least one element, even if every element's data is empty. It
		// removes the request and function code conditions from the SQL and switches on the
		// row-by-row code check after each fetch.
		Sybase.PowerBuilder.PBBoolean pBBoolean_no_wildcard = new Sybase.PowerBuilder.PBBoolean(false);
		// Per-row verdict of the code check. Only rows where it ends up true are copied into the
		// result list.
		Sybase.PowerBuilder.PBBoolean pBBoolean_wild_up_to_here = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// Starts false and becomes true when the first custom-field entry with data writes " and
		// ((". Later entries with data then write " or (", and a true value at the last index
		// makes the loop add the closing parenthesis.
		Sybase.PowerBuilder.PBBoolean pBBoolean_udf_open = new Sybase.PowerBuilder.PBBoolean(false);
		// Fetch target for the request_date column. It is formatted as dd-mmm-yyyy text when
		// copied into an entry.
		Sybase.PowerBuilder.PBDateTime pBDateTime_input_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		// Transaction created and connected for this call alone. The search cursor is prepared
		// against it, its SQLCode decides whether a fetched row counts and whether the loop goes
		// on, and it is stopped once the cursor is closed.
		Sybase.PowerBuilder.PBTransaction pBStructInstance_sqlca = null;

		// The list returned on both paths. After a rejected login it carries only the status and
		// message. After an accepted login it carries the request entries added by the fetch loop.
		c__request_search_list pBStructInstance_request_search_list = (c__request_search_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_search_list));
		
		c__login_result pBStructInstance_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		// Cursor over the dynamic statement. Its name ties it to the statement that is prepared in
		// the application's staging area before it is opened.
		Sybase.PowerBuilder.DB.DBCursor dBCursor_my_cursor = null;
		
		// The login outcome is cloned, and its validated flag, status and message are copied into
		// locals. Everything after this branches on the validated flag.
		pBStructInstance_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		pBBoolean_validated = pBStructInstance_login_result.validated;
		pBLong_ws_status = pBStructInstance_login_result.ws_status;
		pBString_ws_message = pBStructInstance_login_result.ws_message;
		// Rejected credentials: the status and message go into the returned list, no request
		// entries are added, and this method opens no connection or cursor.
		if((bool)(pBBoolean_validated == new Sybase.PowerBuilder.PBBoolean(false))) {
			pBStructInstance_request_search_list.ws_status = pBLong_ws_status;
			pBStructInstance_request_search_list.ws_message = pBString_ws_message;
		} else {
			// The new transaction copies the database, DBMS, login, password and DBParm settings
			// from the application's transaction so that it reaches the same database. Start
			// connects it before any cursor work, and Stop after the loop releases it.
			pBStructInstance_sqlca = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			pBStructInstance_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			pBStructInstance_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			pBStructInstance_sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			pBStructInstance_sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			pBStructInstance_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pBStructInstance_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Reads the caller's security group, matching user_id without regard to case. user_id
			// is passed as a bound value, not spliced into the text. This SELECT and the data
			// group lookup after it run on the application's transaction, named by the last
			// argument, not on the transaction just connected.
			Sybase.PowerBuilder.IPBValue[] select_security_group_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBString_security_group};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select security_group" +
				"     from sr_responsible" +
				"    where upper (user_id)= upper (", 
				")"}, new Sybase.PowerBuilder.IPBValue[]{user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{user_id}, select_security_group_host_variables, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// SELECT INTO hands its result back through the host-variable array, so the value is
			// read from slot 0 after the call.
			pBString_security_group = (Sybase.PowerBuilder.PBString)select_security_group_host_variables[0];
			Sybase.PowerBuilder.IPBValue[] select_data_group_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBString_data_group};
			// Reads the data group configured for the caller's security group under fixed system
			// and function codes. A null or empty result later means no sr_data_service join, and
			// so requests are not restricted by data group.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select gen_code" +
				"     from sr_sys_funct_data" +
				"    where security_group = ", 
				"    and sys_code = 'SECURITY'" +
				"    and function_code = 'DATAGRP' "}, new Sybase.PowerBuilder.IPBValue[]{pBString_security_group}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{pBString_security_group}, select_data_group_host_variables, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			pBString_data_group = (Sybase.PowerBuilder.PBString)select_data_group_host_variables[0];
			// Copies each search field into a local. After this, the input object is read again
			// only for its udf_dets entries.
			pBLong_request_id = input_search.request_id;
			pBString_service_code = input_search.service_code;
			pBString_request_code = input_search.request_code;
			pBString_function_code = input_search.function_code;
			pBString_input_officer = input_search.input_officer;
			pBString_request_from_date = input_search.request_from_date;
			pBString_request_to_date = input_search.request_to_date;
			pBString_finalised_ind = input_search.finalised_ind;
			pBString_count_only = input_search.count_only;
			pBString_in_time_ind = input_search.in_time_ind;
			pBString_escalated_ind = input_search.escalated_ind;
			pBString_received_via = input_search.received_via;
			pBString_request_description = input_search.request_description;
			pBString_customer_surname = input_search.customer_surname;
			pBString_customer_given_name = input_search.customer_given_name;
			pBString_company_name = input_search.company_name;
			pBString_house_number = input_search.house_number;
			pBString_gis_x_coord = input_search.gis_x_coord;
			pBString_gis_y_coord = input_search.gis_y_coord;
			pBString_street_name = input_search.street_name;
			pBString_street_type = input_search.street_type;
			pBString_locality_name = input_search.locality_name;
			pBString_address_details = input_search.address_details;
			pBString_facility_type = input_search.facility_type;
			pBString_facility_name = input_search.facility_name;
			pBString_udf_data = input_search.udf_data;
			pBString_act_off = input_search.action_officer;
			pBString_res_off = input_search.responsible_officer;
			pBString_name_type = input_search.name_type;
			pBString_email = input_search.email_address;
			pBString_telephone = input_search.telephone;
			pBString_mobile = input_search.mobile_no;
			// Null text is turned into "" because the join and WHERE tests below compare these
			// fields with "" directly. The codes, input and responsible officers, dates,
			// indicators and received_via are not normalised here; they are tested with IsNull as
			// well as for emptiness.
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_customer_surname)) {
				pBString_customer_surname = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_customer_given_name)) {
				pBString_customer_given_name = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_company_name)) {
				pBString_company_name = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_house_number)) {
				pBString_house_number = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_street_name)) {
				pBString_street_name = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_street_type)) {
				pBString_street_type = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_locality_name)) {
				pBString_locality_name = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_gis_x_coord)) {
				pBString_gis_x_coord = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_gis_y_coord)) {
				pBString_gis_y_coord = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_facility_name)) {
				pBString_facility_name = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_facility_type)) {
				pBString_facility_type = new Sybase.PowerBuilder.PBString("");
			}
			// Reset so that no facility-type condition is added when there is no facility type, or
			// when its lookup finds nothing.
			pBString_udf_alias = new Sybase.PowerBuilder.PBString("");
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_udf_data)) {
				pBString_udf_data = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_request_description)) {
				pBString_request_description = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_act_off)) {
				pBString_act_off = new Sybase.PowerBuilder.PBString("");
			}
			// The input's udf_data is blanked here whatever it held. Custom-field matching uses
			// only the per-entry data in udf_dets.
			pBString_udf_data = new Sybase.PowerBuilder.PBString("");
			pBString_lock_udf_sql_old = new Sybase.PowerBuilder.PBString("");
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_email)) {
				pBString_email = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_name_type)) {
				pBString_name_type = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_telephone)) {
				pBString_telephone = new Sybase.PowerBuilder.PBString("");
			}
			if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_mobile)) {
				pBString_mobile = new Sybase.PowerBuilder.PBString("");
			}
			// All three group flags start false and are set only by the select-list additions
			// below, which keeps them in step with the columns actually selected.
			pBBoolean_from_table_name = new Sybase.PowerBuilder.PBBoolean(false);
			pBBoolean_from_table_addr = new Sybase.PowerBuilder.PBBoolean(false);
			pBBoolean_from_table_fac = new Sybase.PowerBuilder.PBBoolean(false);
			// UpperBound of an empty udf_dets array is 0, so the flag stays false. With two
			// entries it is 2, and the flag is true even if neither entry has data.
			if((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound(input_search.udf_dets) > new Sybase.PowerBuilder.PBInt(0))) {
				pBBoolean_no_wildcard = new Sybase.PowerBuilder.PBBoolean(true);
			} else {
				pBBoolean_no_wildcard = new Sybase.PowerBuilder.PBBoolean(false);
			}
			// The facility type arrives as a description. It is matched without regard to case
			// against sr_common_codes.code_desc, and the code_code found is what the WHERE clause
			// later searches for. This lookup also runs on the application's transaction.
			if((bool)(pBString_facility_type != new Sybase.PowerBuilder.PBString(""))) {
				Sybase.PowerBuilder.IPBValue[] select_udf_alias_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBString_udf_alias};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select code_code" +
					"     from sr_common_codes" +
					"    where upper (code_desc)= upper (", 
					")"}, new Sybase.PowerBuilder.IPBValue[]{pBString_facility_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{pBString_facility_type}, select_udf_alias_host_variables, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				pBString_udf_alias = (Sybase.PowerBuilder.PBString)select_udf_alias_host_variables[0];
				// A null lookup result becomes "". An unknown description then adds neither the
				// facility join nor a facility-type condition, unless a facility name was also
				// given.
				if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_udf_alias)) {
					pBString_udf_alias = new Sybase.PowerBuilder.PBString("");
				}
			}
			// Twelve base columns in a fixed order, which every fetch branch binds first, at
			// positions 0 to 11. DISTINCT applies to the whole select list. Two rows of one
			// request that differ in any added column, such as two linked names, therefore both
			// remain and become two separate entries in the result.
			pBString_select_clause = new Sybase.PowerBuilder.PBString("SELECT distinct sr_requests.request_id, request_date, service_name, request_name, function_name, sr_requests.finalised_ind, sr_requests.in_time_ind, sr_requests.escalated_ind, sr_requests.count_only, ") + new Sybase.PowerBuilder.PBString("sr_requests.service_code, sr_requests.request_code, sr_requests.function_code ");
			// The service type join is INNER, so a request whose service code has no
			// sr_service_types row is never returned. The request type and function joins are
			// LEFT, so a missing row there only leaves those names null.
			pBString_from_clause = new Sybase.PowerBuilder.PBString("FROM sr_requests ") + new Sybase.PowerBuilder.PBString("INNER JOIN sr_service_types ON sr_requests.service_code = sr_service_types.service_code ") + new Sybase.PowerBuilder.PBString("LEFT OUTER JOIN sr_request_types ON sr_requests.service_code = sr_request_types.service_code AND sr_requests.request_code = sr_request_types.request_code ") + new Sybase.PowerBuilder.PBString("LEFT OUTER JOIN sr_request_fncts ON sr_requests.service_code = sr_request_fncts.service_code AND sr_requests.request_code = sr_request_fncts.request_code ") + new Sybase.PowerBuilder.PBString("AND sr_requests.function_code = sr_request_fncts.function_code ");
			// With a data group, only requests whose service and request codes are listed in
			// sr_data_service for that group are returned. The group value is written as a quoted
			// literal after of_sql_text doubles any single quote in it.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_data_group) | pBString_data_group == new Sybase.PowerBuilder.PBString("")))) {
				pBString_from_clause += new Sybase.PowerBuilder.PBString("INNER JOIN sr_data_service ON sr_requests.service_code = sr_data_service.service_code ") + new Sybase.PowerBuilder.PBString("AND sr_requests.request_code = sr_data_service.request_code ") + new Sybase.PowerBuilder.PBString("AND sr_data_service.data_group = '") + of_sql_text(pBString_data_group) + new Sybase.PowerBuilder.PBString("' ");
			}
			// Any name or contact criterion adds the name columns and two INNER joins. Requests
			// without a linked name then drop out, even if the criterion itself would not
			// otherwise exclude them.
			if((bool)(pBString_customer_surname != new Sybase.PowerBuilder.PBString("") | pBString_customer_given_name != new Sybase.PowerBuilder.PBString("") | pBString_company_name != new Sybase.PowerBuilder.PBString("") | pBString_telephone != new Sybase.PowerBuilder.PBString("") | pBString_mobile != new Sybase.PowerBuilder.PBString("") | pBString_email != new Sybase.PowerBuilder.PBString("") | pBString_name_type != new Sybase.PowerBuilder.PBString(""))) {
				// Appended straight after the base columns, so surname, given names and company
				// name sit at positions 12 to 14 in every fetch list that includes them.
				pBString_select_clause += new Sybase.PowerBuilder.PBString(", surname, given_names, company_name ");
				// Joins through the link table sr_req_names to sr_new_name. The name_type
				// condition below filters on the link table, while the text conditions filter on
				// sr_new_name.
				pBString_from_clause += new Sybase.PowerBuilder.PBString("INNER JOIN sr_req_names on sr_requests.request_id = sr_req_names.request_id ") + new Sybase.PowerBuilder.PBString("INNER JOIN sr_new_name on sr_req_names.name_id = sr_new_name.name_id ");
				pBBoolean_from_table_name = new Sybase.PowerBuilder.PBBoolean(true);
			}
			// Any address criterion adds seven columns, placed after the name group when that
			// group is present. They occupy positions 15 to 21 when names are included, and 12 to
			// 18 when they are not.
			if((bool)(pBString_house_number != new Sybase.PowerBuilder.PBString("") | pBString_street_name != new Sybase.PowerBuilder.PBString("") | pBString_street_type != new Sybase.PowerBuilder.PBString("") | pBString_locality_name != new Sybase.PowerBuilder.PBString("") | pBString_gis_x_coord != new Sybase.PowerBuilder.PBString("") | pBString_gis_y_coord != new Sybase.PowerBuilder.PBString("") | pBString_address_details != new Sybase.PowerBuilder.PBString(""))) {
				pBString_select_clause += new Sybase.PowerBuilder.PBString(", house_number, house_no_suffix, street_name, type_name, locality_name, gis_x_coord, gis_y_coord ");
				// Address details are matched on the link table sr_req_addrs, while the other
				// address fields are matched on sr_new_address.
				pBString_from_clause += new Sybase.PowerBuilder.PBString("INNER JOIN sr_req_addrs on sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString("INNER JOIN sr_new_address on sr_req_addrs.address_id = sr_new_address.address_id ");
				pBBoolean_from_table_addr = new Sybase.PowerBuilder.PBBoolean(true);
			}
			// Facility name and number come last, so their positions depend on the groups before
			// them: 22-23 with names and addresses, 15-16 with names only, 19-20 with addresses
			// only, and 12-13 with neither. A facility type whose code was found turns this join
			// on even without a facility name.
			if((bool)(pBString_facility_name != new Sybase.PowerBuilder.PBString("") | pBString_udf_alias != new Sybase.PowerBuilder.PBString(""))) {
				pBString_select_clause += new Sybase.PowerBuilder.PBString(", facility_name, facility_no ");
				pBString_from_clause += new Sybase.PowerBuilder.PBString("INNER JOIN sr_req_facilities on sr_requests.request_id = sr_req_facilities.request_id ") + new Sybase.PowerBuilder.PBString("INNER JOIN sr_new_facility on sr_req_facilities.facility_id = sr_new_facility.facility_id ");
				pBBoolean_from_table_fac = new Sybase.PowerBuilder.PBBoolean(true);
			}
			// Each udf_dets entry gets its own INNER join of sr_req_udf under a separate alias, so
			// different entries can be satisfied by different custom-field rows of the same
			// request. The join is added even for an entry whose data turns out to be empty. While
			// the list is non-empty, a request with no sr_req_udf row at all is therefore not
			// returned.
			if((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound(input_search.udf_dets) > new Sybase.PowerBuilder.PBInt(0))) {
				for(pBLong_udf_cntr = new Sybase.PowerBuilder.PBInt(1); (bool)(pBLong_udf_cntr <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(input_search.udf_dets)); pBLong_udf_cntr++) {
					// For index 3 this gives "x3", which serves as the alias in the join text and
					// later in the conditions.
					pBString_lock_udf_sql = new Sybase.PowerBuilder.PBString("x") + Sybase.PowerBuilder.PBSystemFunctions.String(pBLong_udf_cntr);
					// Extend grows the unbounded array up to the index, so alias n is stored at
					// position n.
					pBUnboundedStringArray_ulist[pBUnboundedStringArray_ulist.Extend((int)pBLong_udf_cntr)] = pBString_lock_udf_sql;
					// With two entries the joins read "INNER JOIN sr_req_udf x1 on
					// sr_requests.request_id =x1.request_id" and the same with x2. Each alias
					// joins all custom-field rows of the request, and DISTINCT folds the repeated
					// rows this produces whenever the selected columns agree.
					pBString_from_clause += new Sybase.PowerBuilder.PBString("INNER JOIN sr_req_udf ") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(" on sr_requests.request_id =") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(".request_id ");
				}
			}
			// Joined only when description text is searched. A request with several text parts can
			// match through more than one part, but no text column is selected, so DISTINCT folds
			// those rows into one.
			if((bool)(pBString_request_description != new Sybase.PowerBuilder.PBString(""))) {
				pBString_from_clause += new Sybase.PowerBuilder.PBString("INNER JOIN sr_req_det_texts on sr_requests.request_id = sr_req_det_texts.request_id ");
			}
			// Joined only for an action officer search. Requests without any sr_assigned_to row
			// are then excluded.
			if((bool)(pBString_act_off != new Sybase.PowerBuilder.PBString(""))) {
				pBString_from_clause += new Sybase.PowerBuilder.PBString("INNER JOIN sr_assigned_to on sr_requests.request_id = sr_assigned_to.request_id ");
			}
			// A null or zero request id means no id filter. Otherwise the id is written as a bare
			// number, so 1234 gives " and (sr_requests.request_id=1234)".
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBLong_request_id) | pBLong_request_id == new Sybase.PowerBuilder.PBInt(0)))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.request_id=") + Sybase.PowerBuilder.PBSystemFunctions.String(pBLong_request_id) + new Sybase.PowerBuilder.PBString(")");
			}
			// Equality filters are skipped for a null or empty value. A value that is given is
			// quoted after of_sql_text, so a code such as A'B is written as 'A''B'.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_service_code) | pBString_service_code == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.service_code = '") + of_sql_text(pBString_service_code) + new Sybase.PowerBuilder.PBString("')");
			}
			// Left out when udf_dets has entries. In that case the request code is compared per
			// row after the fetch instead.
			if((bool)(pBBoolean_no_wildcard == new Sybase.PowerBuilder.PBBoolean(false))) {
				if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_request_code) | pBString_request_code == new Sybase.PowerBuilder.PBString("")))) {
					pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.request_code = '") + of_sql_text(pBString_request_code) + new Sybase.PowerBuilder.PBString("')");
				}
			}
			// The function code follows the same rule: it is in the SQL only when no custom-field
			// entries were given, and is otherwise checked for each fetched row.
			if((bool)(pBBoolean_no_wildcard == new Sybase.PowerBuilder.PBBoolean(false))) {
				if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_function_code) | pBString_function_code == new Sybase.PowerBuilder.PBString("")))) {
					pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '") + of_sql_text(pBString_function_code) + new Sybase.PowerBuilder.PBString("')");
				}
			}
			// The input officer is matched exactly against sr_requests.received_by.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_input_officer) | pBString_input_officer == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.received_by = '") + of_sql_text(pBString_input_officer) + new Sybase.PowerBuilder.PBString("')");
			}
			// A from date that IsDate rejects is dropped without any message. A valid date is
			// rewritten as a quoted mm-dd-yyyy literal, month first, and compared with >=, so the
			// database has to read that order for the filter to match what the caller sent.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_request_from_date) | pBString_request_from_date == new Sybase.PowerBuilder.PBString("")))) {
				if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsDate(pBString_request_from_date))) {
					pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.request_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Date(pBString_request_from_date), new Sybase.PowerBuilder.PBString("mm-dd-yyyy")) + new Sybase.PowerBuilder.PBString("')");
				}
			}
			// The to date follows the same rules and is compared with <=, so both ends of the
			// range include the date given.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_request_to_date) | pBString_request_to_date == new Sybase.PowerBuilder.PBString("")))) {
				if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsDate(pBString_request_to_date))) {
					pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.request_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Date(pBString_request_to_date), new Sybase.PowerBuilder.PBString("mm-dd-yyyy")) + new Sybase.PowerBuilder.PBString("')");
				}
			}
			// The four indicator filters are exact matches on their sr_requests columns, and each
			// is skipped when its value is null or empty.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_finalised_ind) | pBString_finalised_ind == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.finalised_ind = '") + of_sql_text(pBString_finalised_ind) + new Sybase.PowerBuilder.PBString("')");
			}
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_count_only) | pBString_count_only == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.count_only = '") + of_sql_text(pBString_count_only) + new Sybase.PowerBuilder.PBString("')");
			}
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_in_time_ind) | pBString_in_time_ind == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.in_time_ind = '") + of_sql_text(pBString_in_time_ind) + new Sybase.PowerBuilder.PBString("')");
			}
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_escalated_ind) | pBString_escalated_ind == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.escalated_ind = '") + of_sql_text(pBString_escalated_ind) + new Sybase.PowerBuilder.PBString("')");
			}
			// received_via is matched against the received_code column, not a column of the same
			// name.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_received_via) | pBString_received_via == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.received_code = '") + of_sql_text(pBString_received_via) + new Sybase.PowerBuilder.PBString("')");
			}
			// The responsible officer filters on sr_requests.responsible_code, whereas the action
			// officer further down filters on sr_assigned_to.responsible_code.
			if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_res_off) | pBString_res_off == new Sybase.PowerBuilder.PBString("")))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_requests.responsible_code = '") + of_sql_text(pBString_res_off) + new Sybase.PowerBuilder.PBString("')");
			}
			// Text criteria on names and addresses match anywhere in the column through '%value%'.
			// of_sql_text only doubles quotes, so a % or _ in the caller's text also acts as a
			// LIKE wildcard.
			if((bool)(pBString_customer_surname != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_name.surname like '%") + of_sql_text(pBString_customer_surname) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_customer_given_name != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_name.given_names like '%") + of_sql_text(pBString_customer_given_name) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_company_name != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_name.company_name like '%") + of_sql_text(pBString_company_name) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_email != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_name.email_address like '%") + of_sql_text(pBString_email) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_telephone != new Sybase.PowerBuilder.PBString(""))) {
				// One telephone value is tried against telephone, mobile_no and work_phone, and a
				// match in any one of them satisfies the condition. The three alternatives share
				// one pair of parentheses, so the or stays inside this condition and does not
				// loosen the others.
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_name.telephone like '%") + of_sql_text(pBString_telephone) + new Sybase.PowerBuilder.PBString("%' or sr_new_name.mobile_no like '%") + of_sql_text(pBString_telephone) + new Sybase.PowerBuilder.PBString("%' or work_phone like '%") + of_sql_text(pBString_telephone) + new Sybase.PowerBuilder.PBString("%' )");
			}
			// An exact match on sr_req_names.name_type, which is the link row, rather than on
			// sr_new_name.
			if((bool)(pBString_name_type != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_req_names.name_type = '") + of_sql_text(pBString_name_type) + new Sybase.PowerBuilder.PBString("')");
			}
			if((bool)(pBString_house_number != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_address.house_number like '%") + of_sql_text(pBString_house_number) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_street_name != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_address.street_name like '%") + of_sql_text(pBString_street_name) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_street_type != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_address.type_name like '%") + of_sql_text(pBString_street_type) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_locality_name != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_address.locality_name like '%") + of_sql_text(pBString_locality_name) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_gis_x_coord != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_address.gis_x_coord like '%") + of_sql_text(pBString_gis_x_coord) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_gis_y_coord != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_address.gis_y_coord like '%") + of_sql_text(pBString_gis_y_coord) + new Sybase.PowerBuilder.PBString("%')");
			}
			// Address details are matched against the link table's addr_description, unlike the
			// other address criteria, which test sr_new_address.
			if((bool)(pBString_address_details != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_req_addrs.addr_description like '%") + of_sql_text(pBString_address_details) + new Sybase.PowerBuilder.PBString("%')");
			}
			if((bool)(pBString_facility_name != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_facility.facility_name like '%") + of_sql_text(pBString_facility_name) + new Sybase.PowerBuilder.PBString("%')");
			}
			// The facility type code looked up earlier is matched with LIKE '%code%', so it also
			// matches longer facility_type values that contain that code.
			if((bool)(pBString_udf_alias != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_new_facility.facility_type like '%") + of_sql_text(pBString_udf_alias) + new Sybase.PowerBuilder.PBString("%')");
			}
			// An exact match on the officer assigned through sr_assigned_to. A request with
			// several assignments qualifies if any one of them matches.
			if((bool)(pBString_act_off != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.responsible_code = '") + of_sql_text(pBString_act_off) + new Sybase.PowerBuilder.PBString("')");
			}
			// The custom-field conditions form one group. The first with data opens " and ((", later ones
			// add " or (", and the last index closes it with ")". A row therefore matches if any
			// one criterion matches, but each criterion joins its own alias.
			if((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound(input_search.udf_dets) > new Sybase.PowerBuilder.PBInt(0))) {
				// Reset before the loop so that each entry's own data is the only value tested.
				pBString_udf_data = new Sybase.PowerBuilder.PBString("");
				for(pBLong_cntr = new Sybase.PowerBuilder.PBInt(1); (bool)(pBLong_cntr <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(input_search.udf_dets)); pBLong_cntr++) {
					// Each entry supplies its data, field number and type. The alias comes from
					// the alias list at the same index, so it matches the join built for that
					// entry.
					pBString_udf_data = ((c__udf_details)input_search.udf_dets[pBLong_cntr]).udf_data;
					pBLong_udf_no = ((c__udf_details)input_search.udf_dets[pBLong_cntr]).udf_number;
					pBString_udf_type = ((c__udf_details)input_search.udf_dets[pBLong_cntr]).udf_type;
					pBString_lock_udf_sql = (Sybase.PowerBuilder.PBString)pBUnboundedStringArray_ulist[pBLong_cntr];
					// For type "T" the data is wrapped as %data%, so "abc" becomes "%abc%" and
					// matches anywhere in the value. For other types the pattern stays as given
					// and must match the whole value, unless the caller typed wildcards.
					if((bool)(pBString_udf_data != new Sybase.PowerBuilder.PBString(""))) {
						if((bool)(pBString_udf_type == new Sybase.PowerBuilder.PBString("T"))) {
							pBString_udf_data = new Sybase.PowerBuilder.PBString("%") + pBString_udf_data + new Sybase.PowerBuilder.PBString("%");
						}
					}
					// An entry whose data is empty adds no condition, although its join stays in
					// the FROM clause.
					if((bool)(pBString_udf_data != new Sybase.PowerBuilder.PBString(""))) {
						if((bool)(pBBoolean_udf_open == new Sybase.PowerBuilder.PBBoolean(false))) {
							// For entry 1 with udf_number 4, type T and data abc, this writes "
							// and ((x1.udf_no = 4 and x1.udf_type = 'T' and upper(x1 .data_value)
							// like '%ABC%')". Both the column and the pattern are upper-cased, so
							// the match ignores case.
							pBString_where_clause += new Sybase.PowerBuilder.PBString(" and ((") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(".udf_no = ") + Sybase.PowerBuilder.PBSystemFunctions.String(pBLong_udf_no) + new Sybase.PowerBuilder.PBString(" and ") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(".udf_type = '") + of_sql_text(pBString_udf_type) + new Sybase.PowerBuilder.PBString("' and upper(") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(" .data_value) like '") + of_sql_text(Sybase.PowerBuilder.PBSystemFunctions.Upper(pBString_udf_data)) + new Sybase.PowerBuilder.PBString("')");
							pBBoolean_udf_open = new Sybase.PowerBuilder.PBBoolean(true);
						} else {
							// Each later entry with data adds " or (...)" inside the same group. A
							// request is therefore kept if any one entry matches on its own alias.
							pBString_where_clause += new Sybase.PowerBuilder.PBString(" or (") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(".udf_no = ") + Sybase.PowerBuilder.PBSystemFunctions.String(pBLong_udf_no) + new Sybase.PowerBuilder.PBString(" and ") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(".udf_type = '") + of_sql_text(pBString_udf_type) + new Sybase.PowerBuilder.PBString("' and upper(") + pBString_lock_udf_sql + new Sybase.PowerBuilder.PBString(" .data_value) like '") + of_sql_text(Sybase.PowerBuilder.PBSystemFunctions.Upper(pBString_udf_data)) + new Sybase.PowerBuilder.PBString("')");
						}
					}
					// The group, once opened, is closed at the last index even when that entry's
					// data is empty. The opening "((" is added by the first entry that has data.
					if((bool)(pBLong_cntr == Sybase.PowerBuilder.PBSystemFunctions.UpperBound(input_search.udf_dets) & pBBoolean_udf_open == new Sybase.PowerBuilder.PBBoolean(true))) {
						pBString_where_clause += new Sybase.PowerBuilder.PBString(") ");
					}
				}
			}
			// Description text is matched anywhere in sr_req_det_texts.part_text.
			if((bool)(pBString_request_description != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause += new Sybase.PowerBuilder.PBString(" and (sr_req_det_texts.part_text like '%") + of_sql_text(pBString_request_description) + new Sybase.PowerBuilder.PBString("%')");
			}
			// Every fragment starts with " and", so Mid from position 5 drops those four
			// characters: " and (a) and (b)" becomes "WHERE  (a) and (b)". With no criteria at all
			// the string stays empty and the query has no WHERE clause.
			if((bool)(pBString_where_clause != new Sybase.PowerBuilder.PBString(""))) {
				pBString_where_clause = new Sybase.PowerBuilder.PBString("WHERE ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(pBString_where_clause, new Sybase.PowerBuilder.PBInt(5));
			}
			// Rows come back ordered by request date, and entries are appended in that same order.
			pBString_order_by = new Sybase.PowerBuilder.PBString(" ORDER BY sr_requests.request_date");
			// From here on, cntr counts accepted rows, starting from zero.
			pBLong_cntr = new Sybase.PowerBuilder.PBInt(0);
			// The pieces are concatenated in the order select, from, where, order by. The where
			// piece already begins with "WHERE" when it is not empty.
			pBString_sql = pBString_select_clause + pBString_from_clause + pBString_where_clause + pBString_order_by;
			// The cursor is declared on the application's staging area, and Prepare compiles the
			// built text there against the local transaction. Opening the cursor then runs that
			// prepared statement.
			dBCursor_my_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, pBString_sql.Value, pBStructInstance_sqlca);
			if((dBCursor_my_cursor == null)) {
				dBCursor_my_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			// Opens the cursor on the prepared statement. The loop below then fetches its rows one
			// at a time.
			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), null);
			// The body runs at least once and repeats while the local transaction's SQLCode is 0.
			// A fetch past the last row leaves a non-zero code and ends the loop.
			do{
				// Exactly one of eight flag combinations runs for each row. Each combination binds
				// host variables in select-list order: the twelve base columns, then names,
				// addresses and facilities as present. A column added to or moved within the
				// select list has to be mirrored in every branch that includes its group, or
				// values land in the wrong locals.
				if((bool)(pBBoolean_from_table_name == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_addr == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_fac == new Sybase.PowerBuilder.PBBoolean(true))) {
					// All three groups: 12 + 3 + 7 + 2 = 24 host variables, ending with facility
					// name and number at positions 22 and 23.
					Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code, pBString_customer_surname, pBString_customer_given_name, pBString_company_name, pBString_house_number, pBString_house_no_suffix, pBString_street_name, pBString_street_type, pBString_locality_name, pBString_gis_x_coord, pBString_gis_y_coord, pBString_facility_name, pBString_facility_no};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
					// After the fetch, each value is read back from its slot in the array into the
					// matching local, which is how the locals receive the row.
					pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
					pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
					pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
					pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
					pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
					pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
					pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
					pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
					pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
					pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
					pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
					pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
					pBString_customer_surname = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[12];
					pBString_customer_given_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[13];
					pBString_company_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[14];
					pBString_house_number = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[15];
					pBString_house_no_suffix = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[16];
					pBString_street_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[17];
					pBString_street_type = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[18];
					pBString_locality_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[19];
					pBString_gis_x_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[20];
					pBString_gis_y_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[21];
					pBString_facility_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[22];
					pBString_facility_no = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[23];
				} else {
					// Names only: 12 + 3 = 15 host variables, with the name values at positions 12
					// to 14.
					if((bool)(pBBoolean_from_table_name == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_addr == new Sybase.PowerBuilder.PBBoolean(false) & pBBoolean_from_table_fac == new Sybase.PowerBuilder.PBBoolean(false))) {
						Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code, pBString_customer_surname, pBString_customer_given_name, pBString_company_name};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
						pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
						pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
						pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
						pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
						pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
						pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
						pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
						pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
						pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
						pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
						pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
						pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
						pBString_customer_surname = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[12];
						pBString_customer_given_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[13];
						pBString_company_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[14];
					} else {
						// Names and addresses: 12 + 3 + 7 = 22 host variables, with the address
						// values at positions 15 to 21.
						if((bool)(pBBoolean_from_table_name == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_addr == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_fac == new Sybase.PowerBuilder.PBBoolean(false))) {
							Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code, pBString_customer_surname, pBString_customer_given_name, pBString_company_name, pBString_house_number, pBString_house_no_suffix, pBString_street_name, pBString_street_type, pBString_locality_name, pBString_gis_x_coord, pBString_gis_y_coord};
							Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
							pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
							pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
							pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
							pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
							pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
							pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
							pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
							pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
							pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
							pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
							pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
							pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
							pBString_customer_surname = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[12];
							pBString_customer_given_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[13];
							pBString_company_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[14];
							pBString_house_number = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[15];
							pBString_house_no_suffix = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[16];
							pBString_street_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[17];
							pBString_street_type = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[18];
							pBString_locality_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[19];
							pBString_gis_x_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[20];
							pBString_gis_y_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[21];
						} else {
							// Addresses only: 12 + 7 = 19 host variables, with the address values
							// starting at position 12.
							if((bool)(pBBoolean_from_table_name == new Sybase.PowerBuilder.PBBoolean(false) & pBBoolean_from_table_addr == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_fac == new Sybase.PowerBuilder.PBBoolean(false))) {
								Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code, pBString_house_number, pBString_house_no_suffix, pBString_street_name, pBString_street_type, pBString_locality_name, pBString_gis_x_coord, pBString_gis_y_coord};
								Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
								pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
								pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
								pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
								pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
								pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
								pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
								pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
								pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
								pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
								pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
								pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
								pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
								pBString_house_number = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[12];
								pBString_house_no_suffix = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[13];
								pBString_street_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[14];
								pBString_street_type = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[15];
								pBString_locality_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[16];
								pBString_gis_x_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[17];
								pBString_gis_y_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[18];
							} else {
								// Names and facilities: 12 + 3 + 2 = 17 host variables, with the
								// facility values at 15 and 16.
								if((bool)(pBBoolean_from_table_name == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_addr == new Sybase.PowerBuilder.PBBoolean(false) & pBBoolean_from_table_fac == new Sybase.PowerBuilder.PBBoolean(true))) {
									Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code, pBString_customer_surname, pBString_customer_given_name, pBString_company_name, pBString_facility_name, pBString_facility_no};
									Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
									pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
									pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
									pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
									pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
									pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
									pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
									pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
									pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
									pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
									pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
									pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
									pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
									pBString_customer_surname = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[12];
									pBString_customer_given_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[13];
									pBString_company_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[14];
									pBString_facility_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[15];
									pBString_facility_no = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[16];
								} else {
									// Addresses and facilities: 12 + 7 + 2 = 21 host variables,
									// with the facility values at 19 and 20.
									if((bool)(pBBoolean_from_table_name == new Sybase.PowerBuilder.PBBoolean(false) & pBBoolean_from_table_addr == new Sybase.PowerBuilder.PBBoolean(true) & pBBoolean_from_table_fac == new Sybase.PowerBuilder.PBBoolean(true))) {
										Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code, pBString_house_number, pBString_house_no_suffix, pBString_street_name, pBString_street_type, pBString_locality_name, pBString_gis_x_coord, pBString_gis_y_coord, pBString_facility_name, pBString_facility_no};
										Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
										pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
										pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
										pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
										pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
										pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
										pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
										pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
										pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
										pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
										pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
										pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
										pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
										pBString_house_number = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[12];
										pBString_house_no_suffix = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[13];
										pBString_street_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[14];
										pBString_street_type = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[15];
										pBString_locality_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[16];
										pBString_gis_x_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[17];
										pBString_gis_y_coord = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[18];
										pBString_facility_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[19];
										pBString_facility_no = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[20];
									} else {
										// Facilities only: 12 + 2 = 14 host variables, with the
										// facility values at 12 and 13.
										if((bool)(pBBoolean_from_table_name == new Sybase.PowerBuilder.PBBoolean(false) & pBBoolean_from_table_addr == new Sybase.PowerBuilder.PBBoolean(false) & pBBoolean_from_table_fac == new Sybase.PowerBuilder.PBBoolean(true))) {
											Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code, pBString_facility_name, pBString_facility_no};
											Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
											pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
											pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
											pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
											pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
											pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
											pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
											pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
											pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
											pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
											pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
											pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
											pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
											pBString_facility_name = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[12];
											pBString_facility_no = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[13];
										} else {
											// No optional group, so only the twelve base columns
											// are bound. The name, address and facility name
											// locals keep the empty strings set before the query,
											// and those empty values are what the entries receive.
											Sybase.PowerBuilder.IPBValue[] fetch_cursor_host_variables = new Sybase.PowerBuilder.IPBValue[]{pBLong_request_id, pBDateTime_input_date, pBString_service_desc, pBString_request_desc, pBString_func_desc, pBString_finalised_ind, pBString_in_time_ind, pBString_escalated_ind, pBString_count_only, pBString_check_service_code, pBString_check_request_code, pBString_check_function_code};
											Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_cursor_host_variables);
											pBLong_request_id = (Sybase.PowerBuilder.PBLong)fetch_cursor_host_variables[0];
											pBDateTime_input_date = (Sybase.PowerBuilder.PBDateTime)fetch_cursor_host_variables[1];
											pBString_service_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[2];
											pBString_request_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[3];
											pBString_func_desc = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[4];
											pBString_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[5];
											pBString_in_time_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[6];
											pBString_escalated_ind = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[7];
											pBString_count_only = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[8];
											pBString_check_service_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[9];
											pBString_check_request_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[10];
											pBString_check_function_code = (Sybase.PowerBuilder.PBString)fetch_cursor_host_variables[11];
										}
									}
								}
							}
						}
					}
				}
				// A row is used only when the fetch succeeded and its request_id is positive.
				// After the final fetch SQLCode is no longer 0, so the values left over from the
				// previous row are not added a second time.
				if((bool)(pBStructInstance_sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0) & pBLong_request_id > new Sybase.PowerBuilder.PBInt(0))) {
					pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(true);
					// With custom-field criteria, the request and function code filters were left
					// out of the SQL, so the caller's codes are compared here with the fetched
					// row's codes. Without such criteria every fetched row is accepted.
					if((bool)(pBBoolean_no_wildcard == new Sybase.PowerBuilder.PBBoolean(true))) {
						// Nulls on either side are turned into "" so that the emptiness tests and
						// equality comparisons below never see a null.
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_check_service_code)) {
							pBString_check_service_code = new Sybase.PowerBuilder.PBString("");
						}
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_check_request_code)) {
							pBString_check_request_code = new Sybase.PowerBuilder.PBString("");
						}
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_check_function_code)) {
							pBString_check_function_code = new Sybase.PowerBuilder.PBString("");
						}
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_service_code)) {
							pBString_service_code = new Sybase.PowerBuilder.PBString("");
						}
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_request_code)) {
							pBString_request_code = new Sybase.PowerBuilder.PBString("");
						}
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(pBString_function_code)) {
							pBString_function_code = new Sybase.PowerBuilder.PBString("");
						}
						// All three codes given: the row must match all three. For input A, B, C,
						// a row with codes A, B, C is kept and a row with A, B, D is dropped.
						if((bool)(pBString_service_code != new Sybase.PowerBuilder.PBString("") & pBString_request_code != new Sybase.PowerBuilder.PBString("") & pBString_function_code != new Sybase.PowerBuilder.PBString(""))) {
							if((bool)(pBString_service_code == pBString_check_service_code & pBString_request_code == pBString_check_request_code & pBString_function_code == pBString_check_function_code)) {
								pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(true);
							} else {
								pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(false);
							}
						} else {
							// Service and request given with function empty: the row's function
							// code is ignored, so input A, B keeps rows A, B, C and A, B, D alike.
							if((bool)(pBString_service_code != new Sybase.PowerBuilder.PBString("") & pBString_request_code != new Sybase.PowerBuilder.PBString("") & pBString_function_code == new Sybase.PowerBuilder.PBString(""))) {
								if((bool)(pBString_service_code == pBString_check_service_code & pBString_request_code == pBString_check_request_code)) {
									pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(true);
								} else {
									pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(false);
								}
							} else {
								// Only service given: only the service code is compared, and the
								// SQL service filter has already applied the same test.
								if((bool)(pBString_service_code != new Sybase.PowerBuilder.PBString("") & pBString_request_code == new Sybase.PowerBuilder.PBString("") & pBString_function_code == new Sybase.PowerBuilder.PBString(""))) {
									if((bool)(pBString_service_code == pBString_check_service_code)) {
										pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(true);
									} else {
										pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(false);
									}
								} else {
									// Any other pattern of given and empty codes, for example a
									// request code without a service code, accepts the row without
									// comparing codes.
									pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(true);
								}
							}
						}
					} else {
						// No custom-field entries: any request and function code filters are
						// already part of the SQL, so nothing is checked here.
						pBBoolean_wild_up_to_here = new Sybase.PowerBuilder.PBBoolean(true);
					}
					// Rejected rows leave the counter unchanged, so the list holds only accepted
					// rows, in fetch order and without gaps.
					if((bool)(pBBoolean_wild_up_to_here == new Sybase.PowerBuilder.PBBoolean(true))) {
						// Entry numbers follow the count of accepted rows. Service, request and
						// function names, surname, house suffix, facility name and full
						// description pass through f_encode_base64_string. Request id, indicators,
						// given name, company name, the other address parts and facility number
						// are stored as fetched, and the input date as dd-mmm-yyyy text.
						pBLong_cntr++;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).request_id = pBLong_request_id;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).service_name = c__f_encode_base64_string.f_encode_base64_string(pBString_service_desc);
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).request_name = c__f_encode_base64_string.f_encode_base64_string(pBString_request_desc);
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).function_name = c__f_encode_base64_string.f_encode_base64_string(pBString_func_desc);
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).input_date = Sybase.PowerBuilder.PBSystemFunctions.String(pBDateTime_input_date, new Sybase.PowerBuilder.PBString("dd-mmm-yyyy"));
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).surname = c__f_encode_base64_string.f_encode_base64_string(pBString_customer_surname);
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).given_name = pBString_customer_given_name;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).company_name = pBString_company_name;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).house_no = pBString_house_number;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).house_suffix = c__f_encode_base64_string.f_encode_base64_string(pBString_house_no_suffix);
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).street_name = pBString_street_name;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).street_type = pBString_street_type;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).locality_name = pBString_locality_name;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).gis_x_coord = pBString_gis_x_coord;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).gis_y_coord = pBString_gis_y_coord;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).finalised_ind = pBString_finalised_ind;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).intime_ind = pBString_in_time_ind;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).escalated_ind = pBString_escalated_ind;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).count_only = pBString_count_only;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).facility_name = c__f_encode_base64_string.f_encode_base64_string(pBString_facility_name);
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).facility_no = pBString_facility_no;
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).intime_ind = pBString_in_time_ind;
						// The full description is looked up separately by request_id for every
						// accepted row, so a search that returns many rows makes that many extra
						// calls.
						pBString_full_description = c__f_get_req_description.f_get_req_description(pBLong_request_id);
						((c__request_search_details)pBStructInstance_request_search_list.request_search_dets[pBStructInstance_request_search_list.request_search_dets.Extend((int)pBLong_cntr)]).request_description = c__f_encode_base64_string.f_encode_base64_string(pBString_full_description);
					}
				}
			} while((bool)(pBStructInstance_sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)));
			// The cursor is closed before its transaction is stopped. The local connection is not
			// used again after Stop.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor_my_cursor);
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pBStructInstance_sqlca);
			// Pos returns 0 when the login message does not contain the text "database". Only in
			// that case is the application's transaction stopped as well; a message containing
			// that text leaves it as it is.
			pBLong_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(pBString_ws_message, new Sybase.PowerBuilder.PBString("database"));
			if((bool)(pBLong_pos == new Sybase.PowerBuilder.PBInt(0))) {
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}

		// Reached on both paths: it returns either the rejected-login list with status and
		// message, or the list of accepted entries.
		return pBStructInstance_request_search_list;
	}

	/// <summary>
	/// Prepares text for a single-quoted SQL literal by doubling every single quote, so it's
	/// becomes it''s and the quote cannot end the literal early. It does nothing about LIKE
	/// wildcards or other characters.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_sql_text(Sybase.PowerBuilder.PBString as_value)
	{
		// A null value is handed back as it is, so Value.Replace is never called on it.
		if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_value)) {
			return as_value;
		}
		// Works on the underlying .NET string and wraps the result in a new PBString, leaving the
		// argument itself unchanged.
		return new Sybase.PowerBuilder.PBString(as_value.Value.Replace("'", "''"));
	}

}
#pragma warning restore 1591
