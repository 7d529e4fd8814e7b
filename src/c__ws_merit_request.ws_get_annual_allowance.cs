/*
 * Reports how much of a yearly service-request allowance an address has used and has left, and
 * returns the usage history, after checking the caller's login. A failed login returns only the
 * login status and message. On success, a private transaction is connected, a zero address id is
 * resolved through the property, and the address text is built. When no service, request and
 * function codes are given, every allowance row for the address becomes history. Otherwise the
 * allowance limit and yearly window are read, the used count is summed, and the matching rows
 * become history. The connections are stopped before the details object is returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__ws_merit_request : PBNonVisualObject {
	[PBFunction("ws_get_annual_allowance", PBModifier.None, PBFunctionType.Function)]
	public virtual c__annual_allowance_details ws_get_annual_allowance(
		PBString user_id,
		PBString password,
		PBLong address_id,
		PBString property_no,
		PBString service_code,
		PBString request_code,
		PBString function_code,
		PBString show_all
		)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong sql_code = PBLong.DefaultValue;
		PBLong today_day = PBLong.DefaultValue;
		PBLong today_month = PBLong.DefaultValue;
		PBLong today_year = PBLong.DefaultValue;
		PBLong start_year = PBLong.DefaultValue;
		PBLong total_used = PBLong.DefaultValue;
		PBLong row_no = PBLong.DefaultValue;
		PBLong number_used = PBLong.DefaultValue;
		PBUnboundedLongArray used_numbers = new PBUnboundedLongArray();
		PBLong database_pos = PBLong.DefaultValue;
		PBInt allow_no = PBInt.DefaultValue;
		PBInt available_no = PBInt.DefaultValue;
		PBInt allow_day = PBInt.DefaultValue;
		PBInt allow_month = PBInt.DefaultValue;
		PBString login_message = PBString.DefaultValue;
		PBString available_text = PBString.DefaultValue;
		PBString srf_description = PBString.DefaultValue;
		PBString house_number = PBString.DefaultValue;
		PBString house_suffix = PBString.DefaultValue;
		PBString street_name = PBString.DefaultValue;
		PBString type_name = PBString.DefaultValue;
		PBString locality_name = PBString.DefaultValue;
		PBString sql_text = PBString.DefaultValue;
		PBString address_details = PBString.DefaultValue;
		PBString used_service_code = PBString.DefaultValue;
		PBString used_request_code = PBString.DefaultValue;
		PBString used_function_code = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime date_used = PBDateTime.DefaultValue;
		PBDateTime end_datetime = PBDateTime.DefaultValue;
		PBUnboundedDateTimeArray used_dates = new PBUnboundedDateTimeArray();
		PBDate start_date = PBDate.DefaultValue;
		PBDate end_date = PBDate.DefaultValue;
		// The result object is created up front, so both the failed-login path and the full path
		// return the same instance with only the fields they fill.
		c__annual_allowance_details ws_get_annual_allowance = (c__annual_allowance_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__annual_allowance_details));
		c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		PBTransaction transaction = null;
		IPBValue[] values;

		// The login result is cloned and its validated flag, status and message are copied into
		// locals; the message is checked again at the end to decide which connections to stop.
		login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_result.validated;
		ws_status = login_result.ws_status;
		login_message = login_result.ws_message;

		// A rejected login skips all database work, so the result carries only ws_status (narrowed
		// to an int) and ws_message.
		if (validated == (new PBBoolean(false))) {
			ws_get_annual_allowance.ws_status = (PBInt)ws_status;
			ws_get_annual_allowance.ws_message = login_message;
		}
		else {
			// A separate transaction copies the DBMS, database, server and parameters of the
			// application's sqlca and is connected here. Only the history cursor runs on it; every
			// other statement in this method goes through sqlca.
			transaction = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
			transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			transaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, transaction, c__traveller.GetCurrentApplication().FreeDBLibraries);

			// An address id of zero is read as "not given". The address is then taken from the
			// first allowance row for the property and codes, and only one fetch is made. This
			// runs before the codes are turned from null to empty strings further down.
			if (address_id == (new PBInt(0))) {
				DBCursor address_cursor = 
				new DBCursor("__DBVARPrefix_c1", new string[] {
				"select address_id from sr_addr_allow where property_no = ",
				" and service_code = ",
				" and request_code = ",
				" and function_code = ",
				" "}, new IPBValue[] { property_no, service_code, request_code, function_code }, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, address_cursor);
				values = new IPBValue[] { address_id };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, address_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, values);
				address_id = (PBLong)values[0];
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, address_cursor);
			}

			// The five address parts come from sr_new_address for the resolved id, by a single-row
			// select through sqlca.
			values = new IPBValue[] { house_number, house_suffix, street_name, type_name, locality_name };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
			new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { address_id }, values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			house_number = (PBString)values[0];
			house_suffix = (PBString)values[1];
			street_name = (PBString)values[2];
			type_name = (PBString)values[3];
			locality_name = (PBString)values[4];

			// Any null part becomes an empty string, so the concatenation below always yields
			// text. For example, "12", "A", "High", "St", "Town" gives "12A High St Town"; with no
			// suffix and no locality it gives "12 High St ", with the trailing space kept.
			if (PBSystemFunctions.IsNull(house_number)) {
				house_number = new PBString("");
			}
			if (PBSystemFunctions.IsNull(house_suffix)) {
				house_suffix = new PBString("");
			}
			if (PBSystemFunctions.IsNull(street_name)) {
				street_name = new PBString("");
			}
			if (PBSystemFunctions.IsNull(type_name)) {
				type_name = new PBString("");
			}
			if (PBSystemFunctions.IsNull(locality_name)) {
				locality_name = new PBString("");
			}
			if (!PBSystemFunctions.IsNull(house_suffix)) {
				house_number = house_number + house_suffix;
			}
			address_details = house_number + (new PBString(" ")) + street_name + (new PBString(" ")) + type_name + (new PBString(" ")) + locality_name;

			// Both counts start at zero, and they stay zero on the history-only path and whenever
			// no active allowance is found.
			allow_no = new PBInt(0);
			available_no = new PBInt(0);

			// Null codes are made empty so that the all-empty test below treats a null code like a
			// blank one.
			if (PBSystemFunctions.IsNull(service_code)) {
				service_code = new PBString("");
			}
			if (PBSystemFunctions.IsNull(request_code)) {
				request_code = new PBString("");
			}
			if (PBSystemFunctions.IsNull(function_code)) {
				function_code = new PBString("");
			}

			// With all three codes empty, no allowance is computed. Each allowance row of the
			// address is copied straight into the history, with its own codes and description, and
			// the used_dates list stays empty.
			if (service_code == (new PBString("")) & request_code == (new PBString("")) & function_code == (new PBString(""))) {
				row_no = new PBInt(0);
				DBCursor history_cursor = 
				new DBCursor("__DBVARPrefix_c3", new string[] {
				"   select date_used,no_used,service_code,request_code,function_code    from sr_addr_allow    where (address_id = ",
				")"}, new IPBValue[] { address_id }, transaction);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, history_cursor);
				// The loop fetches until the transaction's SQLCode is not zero, which ends it at
				// end of rows. A row is stored only when its fetch succeeded, so row_no counts
				// stored rows and the history array (1-based) grows one entry per row.
				do {
					values = new IPBValue[] { date_used, number_used, used_service_code, used_request_code, used_function_code };
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, history_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String }, values);
					date_used = (PBDateTime)values[0];
					number_used = (PBLong)values[1];
					used_service_code = (PBString)values[2];
					used_request_code = (PBString)values[3];
					used_function_code = (PBString)values[4];
					sql_code = transaction.SQLCode;
					if (sql_code == (new PBInt(0))) {
						row_no += (new PBInt(1));
						// Each history row gets the description for its own service, request and
						// function codes, looked up once per fetched row.
						srf_description = c__f_rs_get_srf_desc.f_rs_get_srf_desc(used_service_code, used_request_code, used_function_code);
						((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).srf_description = srf_description;
						((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).allowance_date = PBSystemFunctions.String(date_used, (new PBString("dd-mmm-yyyy")));
						((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).allowance_datetime = PBSystemFunctions.String(date_used, (new PBString("yyyy-mm-dd hh:mm:ss")));
						((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).number_used = PBSystemFunctions.String(number_used);
						((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).service_code = used_service_code;
						((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).request_code = used_request_code;
						((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).function_code = used_function_code;
					}
				} while (transaction.SQLCode == (new PBInt(0)));
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, history_cursor);
			}
			else {
				// With no function code (null, empty or one space), the limit comes from the
				// active request type. Otherwise the function-level limit is tried first, and only
				// functions with the override flag set count.
				if (PBSystemFunctions.IsNull(function_code) | function_code == (new PBString("")) | function_code == (new PBString(" "))) {
					values = new IPBValue[] { allow_no, allow_day, allow_month };
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
					new string[] { "select allow_no,allow_day,allow_mth     from sr_request_types    where service_code = ",
					"    and request_code = ",
					"    and active_ind = 'Y'    and allow_no > 0 " }, new IPBValue[] { service_code, request_code }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { service_code, request_code }, values, new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.Int }, c__traveller.GetCurrentApplication().sqlca);
					allow_no = (PBInt)values[0];
					allow_day = (PBInt)values[1];
					allow_month = (PBInt)values[2];
					// Any nonzero SQLCode from the select, including no matching row, sets
					// allow_no to zero, which later leaves the available text empty.
					sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (sql_code != (new PBInt(0))) {
						allow_no = new PBInt(0);
					}
				}
				else {
					values = new IPBValue[] { allow_no, allow_day, allow_month };
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
					new string[] { "select allow_no,allow_day,allow_mth     from sr_request_fncts    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and active_ind = 'Y'    and oride_ind = 'Y'    and allow_no > 0 " }, new IPBValue[] { service_code, request_code, function_code }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { service_code, request_code, function_code }, values, new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.Int }, c__traveller.GetCurrentApplication().sqlca);
					allow_no = (PBInt)values[0];
					allow_day = (PBInt)values[1];
					allow_month = (PBInt)values[2];
					sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// When no overriding function row is found, the limit falls back to the
					// request type's, with the same zeroing if that select also fails.
					if (sql_code != (new PBInt(0))) {
						values = new IPBValue[] { allow_no, allow_day, allow_month };
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
						new string[] { "select allow_no,allow_day,allow_mth     from sr_request_types    where service_code = ",
						"    and request_code = ",
						"    and active_ind = 'Y'    and allow_no > 0 " }, new IPBValue[] { service_code, request_code }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { service_code, request_code }, values, new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.Int }, c__traveller.GetCurrentApplication().sqlca);
						allow_no = (PBInt)values[0];
						allow_day = (PBInt)values[1];
						allow_month = (PBInt)values[2];
						sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
						if (sql_code != (new PBInt(0))) {
							allow_no = new PBInt(0);
						}
					}
				}

				if (allow_no == (new PBInt(0))) {
					available_text = new PBString("");
				}
				else {
					// The yearly window starts on allow_day/allow_month of the current or previous
					// year. If today falls before that anniversary, the previous year is used.
					// Example: allow_month 4, allow_day 1, today 15 Feb 2024 gives start 2023,
					// window 1 Apr 2023 to 1 Apr 2024; today 1 Apr 2024 gives start 2024.
					today_day = PBSystemFunctions.Day(PBSystemFunctions.Today());
					today_month = PBSystemFunctions.Month(PBSystemFunctions.Today());
					today_year = PBSystemFunctions.Year(PBSystemFunctions.Today());
					if (today_month < (PBLong)allow_month) {
						start_year = today_year - (new PBInt(1));
					}
					else {
						if (today_month > (PBLong)allow_month) {
							start_year = today_year;
						}
						else {
							if (today_day >= (PBLong)allow_day) {
								start_year = today_year;
							}
							else {
								start_year = today_year - (new PBInt(1));
							}
						}
					}
					start_date = PBSystemFunctions.Date((PBInt)start_year, allow_month, allow_day);
					// date_used now holds the window start. The sum query and the filtered history
					// query read it from here, before the fetch loop below overwrites it with row
					// dates.
					date_used = PBSystemFunctions.DateTime(start_date);
					end_date = PBSystemFunctions.Date((PBInt)(start_year + (new PBInt(1))), allow_month, allow_day);
					end_datetime = PBSystemFunctions.DateTime(end_date);

					// The window is shown as day-month and two-digit year, taken by Mid from the
					// third character of the year. With allow_no 5 and the example above, this
					// gives "5 max allowed for 1-4-23 to 1-4-24".
					available_text = PBSystemFunctions.String(allow_no) + (new PBString(" max allowed for ")) + PBSystemFunctions.String(allow_day) + (new PBString("-")) + PBSystemFunctions.String(allow_month) + (new PBString("-")) + PBSystemFunctions.Mid(PBSystemFunctions.String(start_year), new PBInt(3), new PBInt(2)) + (new PBString(" to ")) + PBSystemFunctions.String(allow_day) + (new PBString("-")) + PBSystemFunctions.String(allow_month) + (new PBString("-")) + PBSystemFunctions.Mid(PBSystemFunctions.String(start_year + (new PBInt(1))), new PBInt(3), new PBInt(2));
					total_used = new PBInt(0);

					values = new IPBValue[] { total_used };
					// Usage is summed over rows for either the address or the property with the
					// same three codes, dated on or after the window start. There is no upper date
					// bound in this query.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
					new string[] { "select Sum (no_used)    from sr_addr_allow    where (address_id = ",
					" or property_no = ",
					")   and service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and date_used >= ",
					" " }, new IPBValue[] { address_id, property_no, service_code, request_code, function_code, date_used }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { address_id, property_no, service_code, request_code, function_code, date_used }, values, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
					total_used = (PBLong)values[0];
					// SUM over no rows returns null, which is turned into zero, so a fresh address
					// shows the full allowance.
					if (PBSystemFunctions.IsNull(total_used)) {
						total_used = new PBInt(0);
					}
					// available_no is the limit minus the usage and can go negative when more than
					// the allowance has been used. Example: 5 allowed, 2 used gives "3 available 5
					// max allowed for …".
					available_no = (PBInt)((PBLong)allow_no - total_used);

					available_text = PBSystemFunctions.String(available_no) + (new PBString(" available ")) + available_text;
				}

				row_no = new PBInt(0);

				IPBValue[] sql_args;
				// show_all "Y" lists every matching row for the address regardless of date.
				// Otherwise only rows from the window start to the window end date, compared as
				// yyyy-mm-dd text, are listed. The address id is written into the text, while the
				// three codes are bound as the ? parameters from sql_args.
				if (show_all == (new PBString("Y"))) {
					sql_text = new PBString("Select date_used, no_used from sr_addr_allow where (address_id = ") + PBSystemFunctions.String(address_id) + (new PBString(") ")) + (new PBString("and service_code = ? ")) + (new PBString("and request_code = ? ")) + (new PBString("and function_code = ? "));
				}
				else {
					sql_text = new PBString("Select date_used, no_used from sr_addr_allow where (address_id = ") + PBSystemFunctions.String(address_id) + (new PBString(") ")) + (new PBString("and service_code = ? ")) + (new PBString("and request_code = ? ")) + (new PBString("and function_code = ? ")) + (new PBString("and date_used >= '")) + PBSystemFunctions.String(date_used, (new PBString("yyyy-mm-dd"))) + (new PBString("' ")) + (new PBString("and date_used <= '")) + PBSystemFunctions.String(end_datetime, (new PBString("yyyy-mm-dd"))) + (new PBString("' "));
				}
				sql_args = new IPBValue[] { service_code, request_code, function_code };

				// The dynamic cursor is declared on sqlsa, prepared with the built text against
				// sqlca, then opened with the bound codes, so Prepare must come before
				// OpenDynamically3.
				DBCursor allow_cursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql_text.Value, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, allow_cursor, new DBStatement("__DBVARPrefix_mycursor"), sql_args);
				// As in the history loop, fetching stops on the first nonzero SQLCode and only
				// successful fetches are stored. used_dates and used_numbers grow in step, so the
				// same index pairs a date with its count.
				do {
					values = new IPBValue[] { date_used, number_used };
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, allow_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.Long }, values);
					date_used = (PBDateTime)values[0];
					number_used = (PBLong)values[1];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0))) {
						row_no += (new PBInt(1));
						used_dates[used_dates.Extend((int)row_no)] = date_used;
						used_numbers[used_numbers.Extend((int)row_no)] = number_used;
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0)));
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, allow_cursor);
				// One description for the requested codes is looked up here and applied to every
				// history row built below.
				srf_description = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
			}

			// This block only runs when the coded path collected dates. The rows it writes carry
			// the shared description, both date formats and the count, but not the codes.
			if (PBSystemFunctions.UpperBound(used_dates) > (new PBInt(0))) {
				row_no = new PBInt(1);
				while (row_no <= PBSystemFunctions.UpperBound(used_dates)) {
					date_used = (PBDateTime)used_dates[row_no];
					number_used = (PBLong)used_numbers[row_no];
					((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).srf_description = srf_description;
					((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).allowance_date = PBSystemFunctions.String(date_used, (new PBString("dd-mmm-yyyy")));
					((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).allowance_datetime = PBSystemFunctions.String(date_used, (new PBString("yyyy-mm-dd hh:mm:ss")));
					((c__annual_allowance_history)((PBArray)ws_get_annual_allowance.allowance_history)[ws_get_annual_allowance.allowance_history.Extend((int)row_no)]).number_used = PBSystemFunctions.String(number_used);
					row_no += (new PBInt(1));
				}
			}

			// The summary fields are set on both paths. On the history-only path, srf_description
			// is the last row's description, or empty if there were no rows.
			ws_get_annual_allowance.srf_description = srf_description;
			ws_get_annual_allowance.available_text = available_text;
			ws_get_annual_allowance.address_details = address_details;
			ws_get_annual_allowance.annual_allowance_count = allow_no;
			ws_get_annual_allowance.available_count = available_no;

			// sqlca is stopped only when the login message does not contain "database" (Pos
			// returns zero). The private transaction is always stopped and destroyed.
			database_pos = PBSystemFunctions.Pos(login_message, (new PBString("database")));
			if (database_pos == (new PBInt(0))) {
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, transaction);
			this.DestroyObject(transaction);
		}
		return ws_get_annual_allowance;
	}

}
