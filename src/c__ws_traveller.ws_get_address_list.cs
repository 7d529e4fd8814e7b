/*
 * Answers an address search for callers who pass the login check. After the check succeeds, it
 * opens its own database transaction, turns each filled-in field of the search structure into an
 * AND condition, and runs one joined query over addresses, request links, requests and their
 * lookup tables. Each fetched row becomes one element of the returned address list, and the road
 * responsibility, priority, provider and status codes are turned into names by lookup calls. Many
 * locals first hold search criteria and are then overwritten by fetched column values, so all
 * filtering is finished before the fetch loop starts. A helper doubles single quotes in text
 * values before they are placed into the SQL.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller: PBNonVisualObject
{

	/// <summary>
	/// Returns a c__address_list on every path. After a failed login it carries only the status and
	/// message from the login check. Otherwise it carries the matching rows. user_id and password
	/// go only to f_check_login, and a_search supplies the filters. A null or empty string, a null
	/// or zero request id, or a date that is null or in year 1 or 1900 means no filter for that
	/// field.
	/// </summary>
	[ PBFunctionAttribute("ws_get_address_list", PBModifier.Public, PBFunctionType.Function) ]
	public virtual c__address_list ws_get_address_list( PBString user_id,  PBString password,  c__address_list_input a_search)
	{
		// LOCAL VARIABLES
		//----------------
		PBLong err_num = PBLong.DefaultValue;
		// request_id holds the incoming filter, while lr_request_id receives the request id
		// fetched from each row, so the filter value and the row value never share a variable.
		PBLong request_id = PBLong.DefaultValue;
		PBLong address_id = PBLong.DefaultValue;
		PBLong rescode = PBLong.DefaultValue;
		PBLong lr_request_id = PBLong.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString ls_status_upper = PBString.DefaultValue;
		// Most string variables from here down do two jobs. They first take a search value from
		// a_search and later receive the column of the same meaning from each fetched row, in the
		// slot order of the PBParms array inside the loop.
		PBString house_number = PBString.DefaultValue;
		PBString house_no_suffix = PBString.DefaultValue;
		PBString street_name = PBString.DefaultValue;
		PBString type_name = PBString.DefaultValue;
		PBString locality = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString road_resp = PBString.DefaultValue;
		PBString road_type = PBString.DefaultValue;
		PBString road_resp_code = PBString.DefaultValue;
		PBString addr_desc = PBString.DefaultValue;
		PBString priority_code = PBString.DefaultValue;
		PBString status_code = PBString.DefaultValue;
		PBString finalised_ind = PBString.DefaultValue;
		PBString count_only = PBString.DefaultValue;
		PBString in_time_ind = PBString.DefaultValue;
		PBString escalated_ind = PBString.DefaultValue;
		PBString division_code = PBString.DefaultValue;
		PBString department_code = PBString.DefaultValue;
		PBString provider_no = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString query = PBString.DefaultValue;
		PBString where = PBString.DefaultValue;
		PBString orderby = PBString.DefaultValue;
		PBString complex = PBString.DefaultValue;
		PBString csurname = PBString.DefaultValue;
		PBString cgiven = PBString.DefaultValue;
		PBString address_type = PBString.DefaultValue;
		PBString property_no = PBString.DefaultValue;
		PBString x_coord = PBString.DefaultValue;
		PBString y_coord = PBString.DefaultValue;
		PBString service_name = PBString.DefaultValue;
		PBString request_name = PBString.DefaultValue;
		PBString function_name = PBString.DefaultValue;
		PBString division_name = PBString.DefaultValue;
		PBString department_name = PBString.DefaultValue;
		PBString status_name = PBString.DefaultValue;
		PBString road_responsible = PBString.DefaultValue;
		PBString priority = PBString.DefaultValue;
		PBString provider_name = PBString.DefaultValue;
		PBDateTime request_date = PBDateTime.DefaultValue;
		PBDateTime due_date = PBDateTime.DefaultValue;
		PBDateTime status_date = PBDateTime.DefaultValue;
		PBDate request_date_from = PBDate.DefaultValue;
		PBDate request_date_to = PBDate.DefaultValue;
		PBDate booked_date_from = PBDate.DefaultValue;
		PBDate booked_date_to = PBDate.DefaultValue;
		PBDate status_date_from = PBDate.DefaultValue;
		PBDate status_date_to = PBDate.DefaultValue;
		// These three structures are created through the current session. lst_address is the value
		// returned, and l_code_ret is one argument object reused for every code lookup, so its
		// fields are overwritten before each call.
		c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof(c__login_result) );
		c__address_list lst_address = (c__address_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof(c__address_list) );
		c__st_rs_code_ret l_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof(c__st_rs_code_ret) );
		// Both stay null on the failed-login path, because that path does no database work.
		PBTransaction ltr = null;
		Sybase.PowerBuilder.DB.DBCursor lcur_queries = null;
		// AUTOGEN - BEGIN CONVERSION CODE
		l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id,  password));
		// The login result is cloned first, and then its validated flag, status and message are
		// copied into locals. ls_error keeps the login message after this point and is searched
		// again near the end to decide whether the application's sqlca is also stopped.
		PBBoolean l_login_result_validated = l_login_result.validated;
		err_num = l_login_result.ws_status;
		ls_error = l_login_result.ws_message;
		// When the check fails, only the login status and message are copied into the result and
		// the method goes straight to the return. No transaction is created.
		if ((bool)(l_login_result_validated == new PBBoolean(false))) {
			lst_address.ws_status = err_num;
			lst_address.ws_message = ls_error;
		} else {
			// A private transaction is built by copying DBMS, database, server name and DBParm
			// from the application's sqlca. The query therefore runs on a separate connection with
			// the same settings, and Start connects it before any SQL is prepared.
			ltr = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			ltr.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			ltr.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltr, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// AUTOGEN - END CONVERSION CODE
			// LOAD LOCAL VARIABLES FROM INCOMING STRUCTURE
			//---------------------------------------------
			              	house_number = a_search.street_number;  
			              	house_no_suffix = a_search.street_suffix;  
			              	street_name = a_search.street_name;      
			              	type_name = a_search.street_type;      
			              	locality = a_search.locality;              
			              	property_no = a_search.property_no;        
			              	road_resp = a_search.road_resp;            
			              	addr_desc = a_search.addr_desc;            
			              	x_coord = a_search.x_coord;                
			              	y_coord = a_search.y_coord;                
			              	// request_id is a long, and a value of zero later counts as no filter,
			              	// so a request with id zero cannot be searched for.
			              	request_id = a_search.request_id;          
			              	priority_code = a_search.priority_code;    
			              	status_code = a_search.status_code;        
			              	division_code = a_search.division_code;    
			              	department_code = a_search.department_code;
			              	provider_no = a_search.provider;        
			              	service_code = a_search.service_code;      
			              	request_code = a_search.request_code;      
			              	function_code = a_search.function_code;    
			              	request_date_from = a_search.request_date_from;    
			              	request_date_to = a_search.request_date_to;        
			              	// The due date range from the search structure filters the booked_date
			              	// column of sr_requests, not a due date column.
			              	booked_date_from = a_search.due_date_from;          
			              	booked_date_to = a_search.due_date_to;              
			              	status_date_from = a_search.status_date_from;      
			              	status_date_to = a_search.status_date_to;          
			
			// CONVERT STATUS SEARCH FIELDS FOR SQL QUERY
			//--------------------------------------------
			              finalised_ind = "";
			              in_time_ind = "";
			              escalated_ind = "";
			              // status_code is never used as a column filter itself. It is upper-cased
			              // and compared with five fixed phrases, and each phrase sets exactly one
			              // indicator. For example, "closed" becomes CLOSED, which sets
			              // finalised_ind to Y and later adds a finalised_ind = 'Y' clause. Any
			              // other phrase sets nothing and adds no status filter, because all three
			              // indicators were cleared to empty just above.
			              if (!(bool)(PBSystemFunctions.IsNull(status_code) | status_code == new PBString(""))) {
			                 ls_status_upper = PBSystemFunctions.Upper(status_code);
			                 if ((bool)(ls_status_upper == new PBString("OPEN"))) {
			                    finalised_ind = "N";
			                 } else if ((bool)(ls_status_upper == new PBString("CLOSED"))) {
			                    finalised_ind = "Y";
			                 } else if ((bool)(ls_status_upper == new PBString("IN-TIME - YES"))) {
			                    in_time_ind = "Y";
			                 } else if ((bool)(ls_status_upper == new PBString("IN-TIME - NO"))) {
			                    in_time_ind = "N";
			                 } else if ((bool)(ls_status_upper == new PBString("ESCALATED"))) {
			                    escalated_ind = "Y";
			                 }
			              }
			
			// BUILD QUERY
			//-------------
			complex   = "SELECT sr_new_address.address_id, "       +
				"sr_new_address.house_number, "    +
				"sr_new_address.house_no_suffix, " +
				"sr_new_address.street_name, "     +
				"sr_new_address.type_name, "       +
				"sr_new_address.locality_name, "   +
				"sr_new_address.postcode, "        +
				"sr_new_address.property_no, "     +
				"sr_requests.request_id, "         +
				"sr_requests.request_time, "       +
				"sr_requests.provider_no, "        +
				"sr_requests.booked_time, "        +
				"sr_requests.status_code, "        +
				"sr_requests.status_time, "        +
				"sr_requests.responsible_code, "   +
				"sr_requests.priority_code, "      +
				"sr_requests.finalised_ind, "      +
				"sr_requests.count_only, "         +
				"sr_requests.in_time_ind, "        +
				"sr_requests.escalated_ind, "      +
				"sr_service_types.service_name, "  +
				"sr_request_types.request_name, "  +
				"sr_request_fncts.function_name, " +
				"sr_div_codes.div_name, "          +
				"sr_dep_codes.dep_name, "          +
				"sr_new_address.road_type_code, "  +
				"sr_new_address.road_resp_code, "  +
				"sr_req_addrs.addr_description, "  +
				"sr_new_name.surname, "            +
				"sr_new_name.given_names, "        +
				"sr_req_addrs.address_type, "      +
				"sr_new_address.gis_x_coord, "     +
				"sr_new_address.gis_y_coord "      +
				"FROM sr_new_address "             +
				"INNER JOIN sr_req_addrs on sr_new_address.address_id = sr_req_addrs.address_id "   +
				"INNER JOIN sr_requests on sr_req_addrs.request_id = sr_requests.request_id "       +
				"INNER JOIN sr_service_types on sr_requests.service_code = sr_service_types.service_code "+
				"INNER JOIN sr_request_types on sr_requests.service_code = sr_request_types.service_code "+
				    "and sr_requests.request_code = sr_request_types.request_code "                      +
				"LEFT OUTER JOIN sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code "+
				    "and sr_requests.request_code = sr_request_fncts.request_code "                      +
				    "and sr_requests.function_code = sr_request_fncts.function_code "                    +
				"LEFT OUTER JOIN sr_div_codes on sr_requests.div_code = sr_div_codes.div_code "      +
				"LEFT OUTER JOIN sr_dep_codes on sr_requests.div_code = sr_dep_codes.div_code "      +
				    "and sr_requests.dep_code = sr_dep_codes.dep_code "                                  +
				"LEFT OUTER JOIN sr_new_name on sr_requests.name_id = sr_new_name.name_id "          ;
			// The SELECT lists 33 columns, and their order must match both the PBParms array and
			// the type list in the fetch. The inner joins keep only addresses linked to a request
			// with a known service and request type. Function, division, department and customer
			// name are outer joined and can come back null. Results are sorted by street name,
			// descending.
			orderby = "order by sr_new_address.street_name desc"; 
			// AUTOGEN - BEGIN CONVERSION CODE
			where = "";
			// AUTOGEN - END CONVERSION CODE
			if (!(bool)(PBSystemFunctions.IsNull(house_number) | house_number == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_new_address.house_number = '" + of_sql_escape(house_number) + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			// Like the house_number clause above, each filled field appends a clause that starts
			// with "and " and ends with a space. Text values pass through of_sql_escape and are
			// wrapped in single quotes.
			if (!(bool)(PBSystemFunctions.IsNull(house_no_suffix) | house_no_suffix == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_new_address.house_no_suffix = '" + of_sql_escape(house_no_suffix) + "' ";
				// AUTOGEN - END CONVERSION CODE
			}
			// Street name, street type and locality are upper-cased on both sides of the
			// comparison, so "Main" and "MAIN" match the same rows. The other text filters compare
			// exactly as given.
			if (!(bool)(PBSystemFunctions.IsNull(street_name) | street_name == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and upper(sr_new_address.street_name) = '" + of_sql_escape(PBSystemFunctions.Upper(street_name)) + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(type_name) | type_name == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and upper(sr_new_address.type_name) = '" + of_sql_escape(PBSystemFunctions.Upper(type_name)) + "' ";		
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(locality) | locality == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and upper(sr_new_address.locality_name) = '" + of_sql_escape(PBSystemFunctions.Upper(locality)) + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			// Property number and road responsibility code are exact, case-sensitive matches on
			// sr_new_address columns.
			if (!(bool)(PBSystemFunctions.IsNull(property_no) | property_no == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_new_address.property_no = '" + of_sql_escape(property_no) + "' ";
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(road_resp) | road_resp == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_new_address.road_resp_code = '" + of_sql_escape(road_resp) + "' ";
				// AUTOGEN - END CONVERSION CODE
			}
			// The coordinates are compared as quoted text for exact equality, so the caller's
			// string must match the stored value character for character.
			if (!(bool)(PBSystemFunctions.IsNull(x_coord) | x_coord == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_new_address.gis_x_coord = '" + of_sql_escape(x_coord) + "' ";
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(y_coord) | y_coord == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_new_address.gis_y_coord = '" + of_sql_escape(y_coord) + "' ";
				// AUTOGEN - END CONVERSION CODE
			}
			// addr_description is the only substring match. The upper-cased value is placed
			// between % wildcards inside LIKE, so "shop" matches any description containing SHOP.
			if (!(bool)(PBSystemFunctions.IsNull(addr_desc) | addr_desc == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and upper(sr_req_addrs.addr_description) like '%" + of_sql_escape(PBSystemFunctions.Upper(addr_desc)) + "%' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			// The request id is numeric, so it is converted with String and written without
			// quotes. A null or zero value adds no clause.
			if (!(bool)(PBSystemFunctions.IsNull(request_id) | request_id == (PBLong)new PBInt(0))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.request_id = " + PBSystemFunctions.String((PBAny)(request_id)) + " ";	
				// AUTOGEN - END CONVERSION CODE
			}
			// Priority, division, department, service, request and function codes below are all
			// exact matches on sr_requests columns.
			if (!(bool)(PBSystemFunctions.IsNull(priority_code) | priority_code == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.priority_code = '" + of_sql_escape(priority_code) + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			// The three indicators hold only the fixed Y or N values set by the status mapping, so
			// they are concatenated without of_sql_escape.
			if (!(bool)(PBSystemFunctions.IsNull(finalised_ind) | finalised_ind == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.finalised_ind = '" + finalised_ind + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(in_time_ind) | in_time_ind == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.in_time_ind = '" + in_time_ind + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(escalated_ind) | escalated_ind == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.escalated_ind = '" + escalated_ind + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(division_code) | division_code == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.div_code = '" + of_sql_escape(division_code) + "' ";			
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(department_code) | department_code == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.dep_code = '" + of_sql_escape(department_code) + "' ";			
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(service_code) | service_code == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.service_code = '" + of_sql_escape(service_code) + "' ";		
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(request_code) | request_code == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.request_code = '" + of_sql_escape(request_code) + "' ";		
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(function_code) | function_code == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.function_code = '" + of_sql_escape(function_code) + "' ";	
				// AUTOGEN - END CONVERSION CODE
			}
			// A set date is written as a quoted yyyy-mm-dd string. The from bound uses >= and the
			// to bound uses <=, so both ends of each range are inclusive. Either end may be given
			// alone.
			if (!(bool)(PBSystemFunctions.IsNull(request_date_from) | PBSystemFunctions.Year(request_date_from) == new PBInt(1) | PBSystemFunctions.Year(request_date_from) == new PBInt(1900))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.request_date >= '" + PBSystemFunctions.String((PBAny)(request_date_from), new PBString("yyyy-mm-dd")) + "' ";		
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(request_date_to) | PBSystemFunctions.Year(request_date_to) == new PBInt(1) | PBSystemFunctions.Year(request_date_to) == new PBInt(1900))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.request_date <= '" + PBSystemFunctions.String((PBAny)(request_date_to), new PBString("yyyy-mm-dd")) + "' ";			
				// AUTOGEN - END CONVERSION CODE
			}
			// The booked_date bounds come from the due_date_from and due_date_to fields of
			// a_search.
			if (!(bool)(PBSystemFunctions.IsNull(booked_date_from) | PBSystemFunctions.Year(booked_date_from) == new PBInt(1) | PBSystemFunctions.Year(booked_date_from) == new PBInt(1900))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.booked_date >= '" + PBSystemFunctions.String((PBAny)(booked_date_from), new PBString("yyyy-mm-dd")) + "' ";				
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(booked_date_to) | PBSystemFunctions.Year(booked_date_to) == new PBInt(1) | PBSystemFunctions.Year(booked_date_to) == new PBInt(1900))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.booked_date <= '" + PBSystemFunctions.String((PBAny)(booked_date_to), new PBString("yyyy-mm-dd")) + "' ";				
				// AUTOGEN - END CONVERSION CODE
			}
			// The status date range filters sr_requests.status_date, which is separate from the
			// status phrase mapping above.
			if (!(bool)(PBSystemFunctions.IsNull(status_date_from) | PBSystemFunctions.Year(status_date_from) == new PBInt(1) | PBSystemFunctions.Year(status_date_from) == new PBInt(1900))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.status_date >= '" + PBSystemFunctions.String((PBAny)(status_date_from), new PBString("yyyy-mm-dd")) + "' ";			
				// AUTOGEN - END CONVERSION CODE
			}
			if (!(bool)(PBSystemFunctions.IsNull(status_date_to) | PBSystemFunctions.Year(status_date_to) == new PBInt(1) | PBSystemFunctions.Year(status_date_to) == new PBInt(1900))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				where += "and sr_requests.status_date <= '" + PBSystemFunctions.String((PBAny)(status_date_to), new PBString("yyyy-mm-dd")) + "' ";				
				// AUTOGEN - END CONVERSION CODE
			}
			// AUTOGEN - BEGIN CONVERSION CODE
			where = PBSystemFunctions.Trim(PBSystemFunctions.Mid(where, (PBLong)new PBInt(4)));
			// The Mid call above starts at character 4, which drops the leading "and" of the first
			// clause. Trim then removes the space left before it and the trailing space after the
			// last clause. For example, "and sr_requests.service_code = 'W' " becomes
			// "sr_requests.service_code = 'W'" and then gets the "Where " prefix. With no filters,
			// where stays empty and every joined row is returned.
			if (!(bool)(where == new PBString(""))) {
				where = "Where " + where;
			}
			// The finished text is the fixed SELECT, then the optional WHERE, then the descending
			// street-name order.
			query = complex + where + orderby;
			// AUTOGEN - END CONVERSION CODE
			if (!(bool)(query == new PBString(""))) {
				// AUTOGEN - BEGIN CONVERSION CODE
				lcur_queries = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				Sybase.PowerBuilder.DB.PBSQL.Prepare( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, query.Value,  ltr);
				if (lcur_queries == null)
					lcur_queries = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_queries, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_mycursor"), null);
				// AUTOGEN - END CONVERSION CODE
				do {	 	
					// AUTOGEN - BEGIN CONVERSION CODE
					IPBValue[] PBParms = new IPBValue[]{address_id, house_number, house_no_suffix, street_name, type_name, locality, postcode, property_no, lr_request_id, request_date, provider_no, due_date, status_code, status_date, road_resp, priority_code, finalised_ind, count_only, in_time_ind, escalated_ind, service_name, request_name, function_name, division_name, department_name, road_type, road_resp_code, addr_desc, csurname, cgiven, address_type, x_coord, y_coord};
					// The do-while calls Fetch at least once. A row is used only when ltr.SQLCode
					// is 0. The first non-zero code, such as 100 when rows run out, skips that
					// pass and ends the loop. The 33 PBParms slots, the 33 output infos and the 33
					// types must stay aligned with the SELECT columns, or values land in the wrong
					// variables.
					Sybase.PowerBuilder.DB.PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_queries, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, PBParms);
					// Each slot is read back into its variable, which overwrites the search values
					// held there. For every row used, rescode rises by one and every field
					// assignment for that row targets element rescode of address_list_dets, so the
					// first row fills element 1 and the second fills element 2.
					address_id = (PBLong)PBParms[ 0 ];
					house_number = (PBString)PBParms[ 1 ];
					house_no_suffix = (PBString)PBParms[ 2 ];
					street_name = (PBString)PBParms[ 3 ];
					type_name = (PBString)PBParms[ 4 ];
					locality = (PBString)PBParms[ 5 ];
					postcode = (PBString)PBParms[ 6 ];
					property_no = (PBString)PBParms[ 7 ];
					lr_request_id = (PBLong)PBParms[ 8 ];
					// request_date, due_date and status_date hold full datetimes. Date and Time
					// later split each one into separate date and time fields of the result
					// element.
					request_date = (PBDateTime)PBParms[ 9 ];
					provider_no = (PBString)PBParms[ 10 ];
					due_date = (PBDateTime)PBParms[ 11 ];
					status_code = (PBString)PBParms[ 12 ];
					status_date = (PBDateTime)PBParms[ 13 ];
					// road_resp takes the row's responsible code. When it is non-empty,
					// f_rs_get_officer_name turns it into a name stored in road_responsible. An
					// empty code leaves that field unset.
					road_resp = (PBString)PBParms[ 14 ];
					priority_code = (PBString)PBParms[ 15 ];
					// The four indicator columns fetched here replace the search indicators built
					// earlier. When a column is null or empty, the result gets a default rather
					// than the raw value.
					finalised_ind = (PBString)PBParms[ 16 ];
					count_only = (PBString)PBParms[ 17 ];
					in_time_ind = (PBString)PBParms[ 18 ];
					escalated_ind = (PBString)PBParms[ 19 ];
					service_name = (PBString)PBParms[ 20 ];
					request_name = (PBString)PBParms[ 21 ];
					function_name = (PBString)PBParms[ 22 ];
					division_name = (PBString)PBParms[ 23 ];
					department_name = (PBString)PBParms[ 24 ];
					road_type = (PBString)PBParms[ 25 ];
					road_resp_code = (PBString)PBParms[ 26 ];
					addr_desc = (PBString)PBParms[ 27 ];
					csurname = (PBString)PBParms[ 28 ];
					cgiven = (PBString)PBParms[ 29 ];
					address_type = (PBString)PBParms[ 30 ];
					x_coord = (PBString)PBParms[ 31 ];
					y_coord = (PBString)PBParms[ 32 ];
					// AUTOGEN - END CONVERSION CODE
					// FETCH ADDRESS DETAILS
					//----------------------
					if (ltr.SQLCode == (PBLong)new PBInt(0)) {
						// GET AND POPULATE ADDRESS RESULTS
						//---------------------------------
						rescode = rescode + new PBInt(1);
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).address_id = address_id;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).street_number = house_number;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).street_suffix = house_no_suffix;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).street_name = street_name;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).street_type = type_name;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).locality = locality;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).property_no = property_no;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).address_description = addr_desc;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).x_coord = x_coord;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).y_coord = y_coord;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).customer_surname = csurname;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).customer_given = cgiven;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).request_id = lr_request_id;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).service_name = service_name;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).request_name = request_name;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).function_name = function_name;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).request_date = PBSystemFunctions.Date(request_date);
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).request_time = PBSystemFunctions.Time(request_date);
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).due_date = PBSystemFunctions.Date(due_date);
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).due_time = PBSystemFunctions.Time(due_date);
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).status_date = PBSystemFunctions.Date(status_date);
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).status_time = PBSystemFunctions.Time(status_date);
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).division_name = division_name;
						// AUTOGEN - END CONVERSION CODE
						// AUTOGEN - BEGIN CONVERSION CODE
						((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).department_name = department_name;
						// AUTOGEN - END CONVERSION CODE
						if (!(bool)(PBSystemFunctions.IsNull(road_resp) | road_resp == new PBString(""))) {
							// AUTOGEN - BEGIN CONVERSION CODE
							road_responsible = c__f_rs_get_officer_name.f_rs_get_officer_name( road_resp);
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).road_responsible = road_responsible;
							// AUTOGEN - END CONVERSION CODE
						}
						// The priority, provider and status codes are each turned into a
						// description by f_rs_get_code_desc. The description is stored only when
						// the fetched code is non-empty, so an empty code leaves the element's
						// field unset.
						if (!(bool)(PBSystemFunctions.IsNull(priority_code) | priority_code == new PBString(""))) {
							// AUTOGEN - BEGIN CONVERSION CODE
							l_code_ret.s_code_no = new PBInt(23);
							// s_code_no and s_key1 are both set right before the call, because
							// l_code_ret still holds the previous lookup's values from this row or
							// from the row before.
							l_code_ret.s_key1 = priority_code;
							priority = c__f_rs_get_code_desc.f_rs_get_code_desc( l_code_ret);
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).priority = priority;
							// AUTOGEN - END CONVERSION CODE
						}
						// The provider code is fetched as a string and goes through the same
						// shared l_code_ret with its own code number.
						if (!(bool)(PBSystemFunctions.IsNull(provider_no) | provider_no == new PBString(""))) {
							// AUTOGEN - BEGIN CONVERSION CODE
							l_code_ret.s_code_no = new PBInt(1);
							l_code_ret.s_key1 = provider_no;
							provider_name = c__f_rs_get_code_desc.f_rs_get_code_desc( l_code_ret);
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).provider_name = provider_name;
							// AUTOGEN - END CONVERSION CODE
						}
						// status_code now holds the row's fetched code, not the search phrase,
						// which was already used up by the mapping before the query ran.
						if (!(bool)(PBSystemFunctions.IsNull(status_code) | status_code == new PBString(""))) {
							// AUTOGEN - BEGIN CONVERSION CODE
							l_code_ret.s_code_no = new PBInt(31);
							l_code_ret.s_key1 = status_code;
							status_name = c__f_rs_get_code_desc.f_rs_get_code_desc( l_code_ret);
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).status_name = status_name;
							// AUTOGEN - END CONVERSION CODE
						}
						// When finalised_ind is null or empty, the result reports N.
						if (!(bool)(PBSystemFunctions.IsNull(finalised_ind) | finalised_ind == new PBString(""))) {
							// AUTOGEN - BEGIN CONVERSION CODE
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).finalised = finalised_ind;
							// AUTOGEN - END CONVERSION CODE
						} else {
							// AUTOGEN - BEGIN CONVERSION CODE
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).finalised = new PBString("N");
							// AUTOGEN - END CONVERSION CODE
						}
						// A fetched count_only of S is reported as N, and a null or empty value is
						// also reported as N. Any other value passes through unchanged.
						if (!(bool)(PBSystemFunctions.IsNull(count_only) | count_only == new PBString(""))) {
							if ((bool)(count_only == new PBString("S"))) {
								count_only = new PBString("N");
							}
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).count_only = count_only;
						} else {
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).count_only = new PBString("N");
						}
						// When escalated_ind is null or empty, the result reports N.
						if (!(bool)(PBSystemFunctions.IsNull(escalated_ind) | escalated_ind == new PBString(""))) {
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).escalated = escalated_ind;
						} else {
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).escalated = new PBString("N");
						}
						// When in_time_ind is null or empty, the result reports Y rather than N,
						// unlike the other indicators.
						if (!(bool)(PBSystemFunctions.IsNull(in_time_ind) | in_time_ind == new PBString(""))) {
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).intime = in_time_ind;
						} else {
							((c__address_list_details)((PBArray)lst_address.address_list_dets)[lst_address.address_list_dets.Extend((int)(rescode))]).intime = new PBString("Y");
						}
					}
				} while ((bool)(ltr.SQLCode == (PBLong)new PBInt(0)));
				// AUTOGEN - BEGIN CONVERSION CODE
				Sybase.PowerBuilder.DB.PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_queries);
				// AUTOGEN - END CONVERSION CODE
			}
			// Stop disconnects the private transaction once the cursor is closed.
			Sybase.PowerBuilder.DB.PBSQL.Stop( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltr);
			// err_num is reused here for the position of "database" in the login message. Pos
			// returns 0 when the word is absent, and in that case the application's sqlca is
			// stopped as well.
			err_num = PBSystemFunctions.Pos(ls_error, new PBString("database"));
			//CLOSE TRANSACTION
			//------------------
				if ((bool)(err_num == (PBLong)new PBInt(0))) {
					// AUTOGEN - BEGIN CONVERSION CODE
					Sybase.PowerBuilder.DB.PBSQL.Stop( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					// AUTOGEN - END CONVERSION CODE
				}
		}
		// This method sets ws_status and ws_message only on the failed-login path. On the other
		// path it adds only the result rows.
		return lst_address;
	}

	/// <summary>
	/// Doubles each single quote so the value can sit inside a quoted SQL literal: it's becomes
	/// it''s. A value with no quotes comes back with the same text in a new PBString.
	/// </summary>
	private PBString of_sql_escape( PBString value)
	{
		// A PBString that IsNull reports as null, or whose inner Value is null, is returned as the
		// same object without replacement.
		if ((bool)PBSystemFunctions.IsNull(value) || value.Value == null) {
			return value;
		}
		return new PBString(value.Value.Replace("'", "''"));
	}
}
