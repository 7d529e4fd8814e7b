/*
 * Gets a travelling officer's scheduled actions for a day or a date range and returns them as a
 * c__outlook_actions object whose action_list_dets array holds one c__request_header per matching
 * assignment. The credentials are checked first; if the login fails, only the login status and
 * message are returned and no database work is done. Otherwise the user's responsible_code is
 * looked up, action ids are gathered into a comma-separated list, and a dynamic query over that
 * list is run on a second transaction, sqlcsa. For each row that query returns, lookups on sqlca
 * fill in names, addresses, facility, officer and status text before the row is stored.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
	[PBFunction("ws_get_outlook_actions_bak", PBModifier.None, PBFunctionType.Function)]
	public virtual c__outlook_actions ws_get_outlook_actions_bak(PBString user_id, PBString password, PBDate action_date, PBString data_group, PBString finalised, PBDate start_date, PBString srch_type)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong action_id = PBLong.DefaultValue;
		// Unbounded 1-based array of collected action ids. Entries are added at index counter
		// through Extend, so counter must track the count of ids stored so far.
		PBUnboundedLongArray pbu_vArray_action_id = new PBUnboundedLongArray();
		PBLong request_id = PBLong.DefaultValue;
		PBLong counter = PBLong.DefaultValue;
		PBLong error_pos = PBLong.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBLong address_id = PBLong.DefaultValue;
		PBLong location_id = PBLong.DefaultValue;
		PBLong facility_address_id = PBLong.DefaultValue;
		PBLong facility_id = PBLong.DefaultValue;
		PBLong counter_null = PBLong.DefaultValue;
		// The code fills these two arrays crosswise: pbu_vArray_facility_id gets each facility's
		// address id and pbu_vArray_facility_address_id gets the facility id. The matching loops
		// below read them the same way, so they agree.
		PBUnboundedLongArray pbu_vArray_facility_id = new PBUnboundedLongArray();
		PBUnboundedLongArray pbu_vArray_facility_address_id = new PBUnboundedLongArray();
		PBString ws_message = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString finalised_ind = PBString.DefaultValue;
		PBString action_array = PBString.DefaultValue;
		PBString statement = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString in_time_ind = PBString.DefaultValue;
		PBString escalated_ind = PBString.DefaultValue;
		PBString reason_assigned = PBString.DefaultValue;
		PBString action_type = PBString.DefaultValue;
		PBString function_desc = PBString.DefaultValue;
		PBString action_reqd_desc = PBString.DefaultValue;
		PBString request_desc = PBString.DefaultValue;
		PBString name_desc = PBString.DefaultValue;
		PBString address_desc = PBString.DefaultValue;
		PBString officer_name = PBString.DefaultValue;
		PBString facility_name_desc = PBString.DefaultValue;
		PBString location_address = PBString.DefaultValue;
		PBString request_status = PBString.DefaultValue;
		PBUnboundedStringArray pbu_vArray_facility_name = new PBUnboundedStringArray();
		PBString request_details = PBString.DefaultValue;
		PBString dup_flag = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime booked_time = PBDateTime.DefaultValue;
		PBDateTime run_datetime = PBDateTime.DefaultValue;
		PBDateTime start_datetime = PBDateTime.DefaultValue;
		PBDateTime timer_date = PBDateTime.DefaultValue;
		// Second transaction object, set up only after a good login. The prepared detail cursor
		// runs on it, while the nested facility cursor and single-row selects inside its loop use
		// sqlca.
		PBTransaction sqlcsa = null;

		// Reused for every detail row as the key set passed to f_rs_get_code_desc. s_code_no and
		// the four keys are overwritten each time before the call.
		c__st_rs_code_ret pbl_CheckRequirements = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__outlook_actions outlook_actions_obj = (c__outlook_actions)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__outlook_actions));
		c__login_result login_result_obj = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor idbc_action = null;
		DBCursor idbc_action_tod = null;
		DBCursor idbc_action_timers = null;
		DBCursor idbc_action_details = null;
		DBCursor idbc_facility_names = null;


		// The login result is cloned, and its validated, ws_status and ws_message are copied into
		// locals. ws_message is also read at the end, to decide whether sqlca is stopped.
		login_result_obj = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_result_obj.validated;
		ws_status = login_result_obj.ws_status;
		ws_message = login_result_obj.ws_message;
		// On a failed login, only the status and message go back to the caller. The action list
		// stays empty and neither transaction is touched.
		if( validated == new PBBoolean(false) )
		{
			outlook_actions_obj.ws_status = ws_status;
			outlook_actions_obj.ws_message = ws_message;
		}
		else
		{
			// sqlcsa copies DBMS, Database, ServerName and DBParm from the application's sqlca and
			// then connects, so both transactions reach the same database through separate
			// connections.
			sqlcsa = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			sqlcsa.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			sqlcsa.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			sqlcsa.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			sqlcsa.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, sqlcsa, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// A null finalised filter becomes an empty string, which later means no finalised_ind
			// condition is added to the detail query.
			finalised_ind = finalised;
			if( PBSystemFunctions.IsNull(finalised_ind) == new PBBoolean(true) )
			{
				finalised_ind = new PBString("");
			}
			// action_date is taken at midnight. Both cursors compare booked_date and timer_date
			// against this value, so a booking on that date with a non-midnight time would not
			// equal it.
			run_datetime = PBSystemFunctions.DateTime(action_date, PBSystemFunctions.Time(new PBString("00:00:00")));
			IPBValue[] lrp_2;
			lrp_2 = new IPBValue[1];
			lrp_2[0] = responsible_code;
			// The responsible_code is matched case-insensitively by applying upper to both sides
			// of the user_id comparison. It keys every later action query.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lrp_2, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			responsible_code = (PBString)lrp_2[0];
			// srch_type is upper-cased before the comparison, so "map" also picks the date-range
			// branch. Any other value, including null, takes the single-day branch with timers.
			if( PBSystemFunctions.Upper(srch_type) == new PBString("MAP") )
			{
				start_datetime = PBSystemFunctions.DateTime(start_date, PBSystemFunctions.Time(new PBString("00:00:00")));
				// Range search: every action assigned to this officer with booked_date from
				// start_date midnight through action_date midnight, both ends inclusive.
				idbc_action = new DBCursor("__DBVARPrefix_c5", new string[] {"select action_id from sr_assigned_to where responsible_code = ", " and booked_date >= ", " and booked_date <= ", " "}, new IPBValue[] {responsible_code, start_datetime, run_datetime}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, idbc_action);
				// Each fetch loop runs the same way: fetch one row, store it only while SQLCode is
				// 0, and stop at the first non-zero code. That covers both the end of the rows and
				// an error, and the cursor is then closed.
				do
				{
					IPBValue[] lrp_3;
					lrp_3 = new IPBValue[1];
					lrp_3[0] = action_id;
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, idbc_action, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lrp_3);
					action_id = (PBLong)lrp_3[0];
					if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )
					{
						// counter starts at 0 from its default. After three fetched rows it is 3
						// and the ids sit at indexes 1 to 3.
						counter++;
						pbu_vArray_action_id[pbu_vArray_action_id.Extend((int)counter)] = action_id;
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(PBSession.CurrentSession.rtthis, idbc_action);
			}
			else
			{
				// Single-day search: actions whose booked_date equals action_date at midnight. The
				// timer cursor below appends more ids to the same array, continuing the same
				// counter.
				idbc_action_tod = new DBCursor("__DBVARPrefix_c1", new string[] {"select action_id from sr_assigned_to where responsible_code = ", " and booked_date = ", " "}, new IPBValue[] {responsible_code, run_datetime}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, idbc_action_tod);
				do
				{
					IPBValue[] lrp_4;
					lrp_4 = new IPBValue[1];
					lrp_4[0] = action_id;
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, idbc_action_tod, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lrp_4);
					action_id = (PBLong)lrp_4[0];
					if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )
					{
						counter++;
						pbu_vArray_action_id[pbu_vArray_action_id.Extend((int)counter)] = action_id;
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(PBSession.CurrentSession.rtthis, idbc_action_tod);
				// Adds actions that have a '$' process_type timer for this officer, where the
				// timer date equals run_datetime or falls before the assignment's booked_date.
				// booked_date is fetched into timer_date here, but the next fetched column
				// overwrites it.
				idbc_action_timers = new DBCursor("__DBVARPrefix_c2", new string[] {"select sr_timer_tasks.action_id,sr_assigned_to.booked_date from sr_timer_tasks,sr_assigned_to    where sr_timer_tasks.request_id = sr_assigned_to.request_id    and sr_timer_tasks.action_id = sr_assigned_to.action_id    and sr_assigned_to.responsible_code = ", "    and (sr_timer_tasks.timer_date = ", " or sr_timer_tasks.timer_date < sr_assigned_to.booked_date)   and sr_timer_tasks.process_type = '$' "}, new IPBValue[] {responsible_code, run_datetime}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, idbc_action_timers);
				do
				{
					IPBValue[] lrp_5;
					lrp_5 = new IPBValue[2];
					lrp_5[0] = action_id;
					lrp_5[1] = timer_date;
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, idbc_action_timers, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.DateTime}, lrp_5);
					action_id = (PBLong)lrp_5[0];
					timer_date = (PBDateTime)lrp_5[1];
					if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )
					{
						// Only rows whose timer_date is strictly after run_datetime are kept. A
						// row matched by the SQL only because timer_date equals run_datetime fails
						// this test, so only timers dated before booked_date and after
						// run_datetime add an id. An id already found by the booked-date cursor
						// can be added a second time.
						if( run_datetime < timer_date )
						{
							counter++;
							pbu_vArray_action_id[pbu_vArray_action_id.Extend((int)counter)] = action_id;
						}
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(PBSession.CurrentSession.rtthis, idbc_action_timers);
			}
			// Builds the IN list text from the collected ids. For ids 101, 205 and 317 the result
			// is "101, 205, 317". With no ids it stays empty and the detail query is skipped.
			action_array = new PBString("");
			if( PBSystemFunctions.UpperBound(pbu_vArray_action_id) > new PBInt(0) )
			{
				for (counter = new PBInt(1); counter <= PBSystemFunctions.UpperBound(pbu_vArray_action_id); counter += new PBInt(1))
				{
					action_id = (PBLong)pbu_vArray_action_id[counter];
					if( counter == new PBInt(1) )
					{
						action_array = PBSystemFunctions.String(action_id);
					}
					else
					{
						action_array += new PBString(", ") + PBSystemFunctions.String(action_id);
					}
				}
			}
			if( action_array != new PBString("") )
			{
				// counter is reset so it now numbers the detail rows written into
				// action_list_dets, starting again at index 1.
				counter = new PBInt(0);
				IPBValue[] lrp_6;
				lrp_6 = new IPBValue[3];
				lrp_6[0] = service_code;
				lrp_6[1] = request_code;
				lrp_6[2] = action_type;
				// Reads the wb_ntype, wb_ltype and wb_atype parameters into service_code,
				// request_code and action_type. The first two are overwritten by the first detail
				// fetch, and action_type is not read again.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select wb_ntype,wb_ltype,wb_atype     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, lrp_6, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				service_code = (PBString)lrp_6[0];
				request_code = (PBString)lrp_6[1];
				action_type = (PBString)lrp_6[2];
				// The SELECT text is assembled as a string because the IN list and the optional
				// filters vary per call. The column order here must match the 14 output slots and
				// types in the fetch below.
				statement = new PBString("Select sr_requests.request_id, sr_requests.service_code, sr_requests.request_code, function_code, " + " name_id, address_id, location_id, " + "sr_assigned_to.booked_time, sr_assigned_to.responsible_code, sr_assigned_to.finalised_ind, " + "sr_assigned_to.in_time_ind, sr_assigned_to.escalated_ind, sr_assigned_to.reason_assigned, sr_assigned_to.action_id " + "From sr_assigned_to " + "inner join sr_requests on sr_assigned_to.request_id = sr_requests.request_id ");
				// request_details holds the WHERE clause here. Later, inside the loop, the same
				// variable is reused for the service/request/function display text.
				request_details = new PBString(" Where action_id in (") + action_array + new PBString(") ");
				if( finalised_ind != new PBString("") )
				{
					// The finalised filter value has each single quote doubled so it stays one SQL
					// string literal. For example, a value of O'K becomes 'O''K'.
					request_details += new PBString("and sr_assigned_to.finalised_ind = '") + new PBString(finalised_ind.Value.Replace("'", "''")) + new PBString("' ");
				}
				// When data_group is non-null and non-empty, sr_data_service is joined on service
				// and request code, and its data_group must equal the given value, with quotes
				// doubled the same way.
				if( !(PBSystemFunctions.IsNull(data_group) | data_group == new PBString("")) )
				{
					statement += new PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code " ) + new PBString(" and sr_requests.request_code = sr_data_service.request_code");
					request_details += new PBString(" and (sr_data_service.data_group= '" ) + new PBString(data_group.Value.Replace("'", "''")) + new PBString("') ");
				}
				statement += request_details;
				// The cursor is declared on the application's sqlsa, and the statement is prepared
				// against sqlcsa. This is why this loop's end test reads sqlcsa.SQLCode rather
				// than sqlca.
				idbc_action_details = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, statement.Value, sqlcsa);
				PBSQL.Open(PBSession.CurrentSession.rtthis, idbc_action_details);
				do
				{
					IPBValue[] lrp_7;
					lrp_7 = new IPBValue[14];
					lrp_7[0] = request_id;
					lrp_7[1] = service_code;
					lrp_7[2] = request_code;
					lrp_7[3] = function_code;
					lrp_7[4] = name_id;
					lrp_7[5] = address_id;
					lrp_7[6] = location_id;
					lrp_7[7] = booked_time;
					lrp_7[8] = responsible_code;
					lrp_7[9] = finalised_ind;
					lrp_7[10] = in_time_ind;
					lrp_7[11] = escalated_ind;
					lrp_7[12] = reason_assigned;
					lrp_7[13] = action_id;
					// The 14 fetched columns land in shared locals. responsible_code and
					// finalised_ind are overwritten with each row's values, so the login user's
					// code and the caller's filter are no longer held after the first fetch.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, idbc_action_details, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, lrp_7);
					request_id = (PBLong)lrp_7[0];
					service_code = (PBString)lrp_7[1];
					request_code = (PBString)lrp_7[2];
					function_code = (PBString)lrp_7[3];
					name_id = (PBLong)lrp_7[4];
					address_id = (PBLong)lrp_7[5];
					location_id = (PBLong)lrp_7[6];
					booked_time = (PBDateTime)lrp_7[7];
					responsible_code = (PBString)lrp_7[8];
					finalised_ind = (PBString)lrp_7[9];
					in_time_ind = (PBString)lrp_7[10];
					escalated_ind = (PBString)lrp_7[11];
					reason_assigned = (PBString)lrp_7[12];
					action_id = (PBLong)lrp_7[13];
					if( sqlcsa.SQLCode == new PBInt(0) )
					{
						// counter is the 1-based slot in action_list_dets for this row. Every
						// field assignment below extends the array to that index before writing.
						counter++;
						// These five fields are cleared for each row, so a value found for one
						// action does not carry into the next when its lookup is skipped.
						name_desc = new PBString("");
						address_desc = new PBString("");
						location_address = new PBString("");
						officer_name = new PBString("");
						request_status = new PBString("");
						request_desc = c__f_rs_get_service_type.f_rs_get_service_type(service_code);
						action_reqd_desc = c__f_rs_get_request_type.f_rs_get_request_type(service_code, request_code);
						if( PBSystemFunctions.IsNull(request_desc) == new PBBoolean(true) )
						{
							request_desc = new PBString("");
						}
						if( PBSystemFunctions.IsNull(action_reqd_desc) == new PBBoolean(true) )
						{
							action_reqd_desc = new PBString("");
						}
						// Display path text built from the service and request descriptions, with
						// a null description treated as empty. For example, "Waste/Collection",
						// with "/" and the function description added when both are present.
						request_details = request_desc + new PBString("/") + action_reqd_desc;
						if( !(PBSystemFunctions.IsNull(function_code) | function_code == new PBString("")) )
						{
							function_desc = c__f_rs_get_function_type.f_rs_get_function_type(service_code, request_code, function_code);
							if( !(PBSystemFunctions.IsNull(function_desc) | function_desc == new PBString("")) )
							{
								request_details += new PBString("/") + function_desc;
							}
						}
						// A null or zero name_id or address_id skips its lookup, and the
						// description stays empty.
						if( !(PBSystemFunctions.IsNull(name_id) | name_id == new PBInt(0)) )
						{
							name_desc = c__f_rs_get_name.f_rs_get_name(name_id);
						}
						if( !(PBSystemFunctions.IsNull(address_id) | address_id == new PBInt(0)) )
						{
							address_desc = c__f_rs_get_address.f_rs_get_address(address_id);
						}
						// Lists the facilities linked to this request. The cursor and all three
						// arrays are rebuilt for each detail row so facilities from one request do
						// not leak into the next.
						idbc_facility_names = new DBCursor("__DBVARPrefix_c4", new string[] {"select facility_name,sr_new_facility.address_id,sr_req_facilities.facility_id    from sr_new_facility,sr_req_facilities    where sr_new_facility.facility_id = sr_req_facilities.facility_id    and sr_req_facilities.request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
						counter_null = new PBInt(0);
						pbu_vArray_facility_name = new PBUnboundedStringArray();
						pbu_vArray_facility_id = new PBUnboundedLongArray();
						pbu_vArray_facility_address_id = new PBUnboundedLongArray();
						PBSQL.Open(PBSession.CurrentSession.rtthis, idbc_facility_names);
						do
						{
							IPBValue[] lrp_8;
							lrp_8 = new IPBValue[3];
							lrp_8[0] = facility_name_desc;
							lrp_8[1] = facility_address_id;
							lrp_8[2] = facility_id;
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, idbc_facility_names, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.Long}, lrp_8);
							facility_name_desc = (PBString)lrp_8[0];
							facility_address_id = (PBLong)lrp_8[1];
							facility_id = (PBLong)lrp_8[2];
							if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )
							{
								counter_null++;
								pbu_vArray_facility_name[pbu_vArray_facility_name.Extend((int)counter_null)] = facility_name_desc;
								pbu_vArray_facility_id[pbu_vArray_facility_id.Extend((int)counter_null)] = facility_address_id;
								pbu_vArray_facility_address_id[pbu_vArray_facility_address_id.Extend((int)counter_null)] = facility_id;
							}
						} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
						PBSQL.Close(PBSession.CurrentSession.rtthis, idbc_facility_names);
						// Picks at most one facility name for the row. If location_id is positive,
						// the first facility whose address id equals it is used. Otherwise the
						// first facility with a positive address id is used, and that id becomes
						// location_id.
						if( PBSystemFunctions.UpperBound(pbu_vArray_facility_id) > new PBInt(0) )
						{
							if( location_id > new PBInt(0) )
							{
								for (counter_null = new PBInt(1); counter_null <= PBSystemFunctions.UpperBound(pbu_vArray_facility_id); counter_null += new PBInt(1))
								{
									facility_address_id = (PBLong)pbu_vArray_facility_id[counter_null];
									if( facility_address_id == location_id )
									{
										facility_name_desc = (PBString)pbu_vArray_facility_name[counter_null];
										facility_id = (PBLong)pbu_vArray_facility_address_id[counter_null];
										((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).facility_name = facility_name_desc;
										break;
									}
								}
							}
							else
							{
								for (counter_null = new PBInt(1); counter_null <= PBSystemFunctions.UpperBound(pbu_vArray_facility_id); counter_null += new PBInt(1))
								{
									facility_address_id = (PBLong)pbu_vArray_facility_id[counter_null];
									if( facility_address_id > new PBInt(0) )
									{
										facility_name_desc = (PBString)pbu_vArray_facility_name[counter_null];
										facility_id = (PBLong)pbu_vArray_facility_address_id[counter_null];
										((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).facility_name = facility_name_desc;
										// Example: location_id 0 with facility address ids [0, 57]
										// skips the first entry, writes the second facility's name
										// and sets location_id to 57. The location address is then
										// looked up from 57.
										location_id = facility_address_id;
										break;
									}
								}
							}
						}
						// The location address is looked up from the fetched location_id, or from
						// a facility's address id adopted above. A null or zero value leaves it
						// empty.
						if( !(PBSystemFunctions.IsNull(location_id) | location_id == new PBInt(0)) )
						{
							location_address = c__f_rs_get_address.f_rs_get_address(location_id);
						}
						if( !(PBSystemFunctions.IsNull(responsible_code) | responsible_code == new PBString("")) )
						{
							officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(responsible_code);
						}
						// Status text from the row's three flags. Escalated takes priority over
						// the in-time flag. For example, finalised "Y", escalated "N", in_time "N"
						// gives "Finalised - Over time". An in_time value other than "Y" or "N"
						// leaves the status empty.
						if( finalised_ind == new PBString("Y") )
						{
							if( escalated_ind == new PBString("Y") )
							{
								request_status = new PBString("Finalised and Escalated");
							}
							else
							{
								if( in_time_ind == new PBString("Y") )
								{
									request_status = new PBString("Finalised - In time");
								}
								else
								{
									if( in_time_ind == new PBString("N") )
									{
										request_status = new PBString("Finalised - Over time");
									}
								}
							}
						}
						else
						{
							if( escalated_ind == new PBString("Y") )
							{
								request_status = new PBString("Open and Escalated");
							}
							else
							{
								if( in_time_ind == new PBString("Y") )
								{
									request_status = new PBString("Open - In time");
								}
								else
								{
									if( in_time_ind == new PBString("N") )
									{
										request_status = new PBString("Open - Over time");
									}
								}
							}
						}
						// request_desc is replaced here by the request's own description, with
						// each backslash changed to a forward slash. It is sent base64-encoded as
						// request_details.
						request_desc = c__f_get_req_description.f_get_req_description(request_id);
						request_desc = c__f_global_replace.f_global_replace(request_desc, new PBString("\\"), new PBString("/"));
						// The function code is kept as a key for the code-description lookup only
						// when sr_request_fncts has an oride_ind other than "N" for it. An "N" or
						// an empty code makes the key empty.
						if( !(PBSystemFunctions.IsNull(function_code) | function_code == new PBString("")) )
						{
							dup_flag = new PBString("N");
							IPBValue[] lrp_9;
							lrp_9 = new IPBValue[1];
							lrp_9[0] = dup_flag;
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {service_code, request_code, function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code}, lrp_9, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							dup_flag = (PBString)lrp_9[0];
							if( dup_flag == new PBString("N") )
							{
								function_code = new PBString("");
							}
						}
						else
						{
							function_code = new PBString("");
						}
						// Looks up the action-required text with code number 32, keyed by service,
						// request, the possibly blanked function code and reason_assigned. The
						// result replaces the earlier request-type description in
						// action_reqd_desc.
						pbl_CheckRequirements.s_code_no = new PBInt(32);
						pbl_CheckRequirements.s_key1 = service_code;
						pbl_CheckRequirements.s_key2 = request_code;
						pbl_CheckRequirements.s_key3 = function_code;
						pbl_CheckRequirements.s_key4 = reason_assigned;
						action_reqd_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(pbl_CheckRequirements);
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).request_id = request_id;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).action_id = action_id;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).srf_name = c__f_encode_base64_string.f_encode_base64_string(request_details);
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).customer_name = c__f_encode_base64_string.f_encode_base64_string(name_desc);
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).customer_address = address_desc;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).location_address = location_address;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).due_date = booked_time;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).officer_name = officer_name;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).officer_code = responsible_code;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).request_status = request_status;
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).request_details = c__f_encode_base64_string.f_encode_base64_string(request_desc);
						((c__request_header)outlook_actions_obj.action_list_dets[outlook_actions_obj.action_list_dets.Extend((int)counter)]).action_reqd_name = action_reqd_desc;
					}
				} while (sqlcsa.SQLCode == new PBInt(0));
				// The detail cursor is closed once the loop ends on a non-zero sqlcsa.SQLCode,
				// whether from running out of rows or from an error.
				PBSQL.Close(PBSession.CurrentSession.rtthis, idbc_action_details);
			}
			// sqlcsa is disconnected on every path that passed the login check, including when no
			// action ids were found and the detail query never ran.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlcsa);
			// The sqlca connection is stopped only when the login message does not contain "database".
			error_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if( error_pos == new PBInt(0) )
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The same object is returned on both paths: with only the login status on failure, or
		// with the filled action list on success.
		return outlook_actions_obj;
	}
}
