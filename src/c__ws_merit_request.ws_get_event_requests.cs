/*
 * Exposes a web-service call that checks login credentials and returns the non-cancelled service
 * requests booked on a given day. After login it opens its own database connection using the
 * application's settings and builds a dynamic SELECT with quote-escaped text values. It walks the
 * rows through a cursor into a growing array of request headers. A second pass fills each header's
 * status and message from user-defined request fields. Both the login check and the header lookups
 * feed one result object, which callers read for either an error or the list.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
[PBGroup ("ws_merit_request", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	[PBFunction("ws_get_event_requests", Modifier = PBModifier.Public, FunctionType = PBFunctionType.Function)]
	public virtual c__booking_requests ws_get_event_requests (Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBDateTime booking_date)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong pbl_multiplicity = PBLong.DefaultValue;
		PBLong request_id = PBLong.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBLong location_id = PBLong.DefaultValue;
		PBLong ret = PBLong.DefaultValue;
		PBLong name_sup_attribute_id = PBLong.DefaultValue;
		PBLong loc_sup_attribute_id = PBLong.DefaultValue;
		PBString error_message = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString customer_name = PBString.DefaultValue;
		PBString location_address = PBString.DefaultValue;
		PBString local_ret = PBString.DefaultValue;
		PBString ls_party_code = PBString.DefaultValue;
		PBString ls_transport_code = PBString.DefaultValue;
		PBString booking_date_str = PBString.DefaultValue;
		PBString booking_sql = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime received_date = PBDateTime.DefaultValue;
		PBDate ldt_booking_date = PBDate.DefaultValue;
		PBDate ldt_booking_date_end = PBDate.DefaultValue;
		PBTransaction sqlTraveller = null;
		 
		/*
		
		
		This function will take a Support Resource Login credentials and a reference data criteria specification and create
		a dataset of requests based upon avalable specifications.
		
		
		*/
		c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)); 
		// Returned object; on success its requests array holds one header per fetched row,
		// starting at index 1.
		c__booking_requests booking_requests = (c__booking_requests)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__booking_requests)); 
		DBCursor c1 = null;
		
		
		/*
		Login
		*/
		login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)); 		
		// The login result is copied into locals so the failure branch can report the login
		// message, and the same message is checked again before disconnecting.
		validated = login_result.validated;
		ws_status = login_result.ws_status;
		error_message = login_result.ws_message; 
		if (validated == false)
		{
			// On failed login no database work is done and the caller gets status -1 with the
			// login message.
			booking_requests.ws_status = new PBLong(-1); 
			booking_requests.ws_message = error_message;
			return booking_requests;
		}
		else
		{ 
				
				/*
				TEST DYNAMIC SQL - Use a transaction to parse the booking sql and then populate the target compiler provided call.
				*/
				
				sqlTraveller = (PBTransaction)this.CreateInstance(typeof(PBTransaction)); 
				
				// The new transaction copies every connection setting from the application's
				// default transaction, so it reaches the same database under a separate
				// connection.
				sqlTraveller.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				sqlTraveller.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				sqlTraveller.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
				sqlTraveller.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
				sqlTraveller.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				
				PBSQL.Start (PBSession.CurrentSession.rtthis, sqlTraveller, c__traveller.GetCurrentApplication().FreeDBLibraries);

				// Each call returns, through ref arguments, a user-defined field number and a
				// level code for one category; the second pass uses the pairs to find the status
				// and message values.
				ret = c__f_rs_get_event_data.f_rs_get_event_data(new PBString("Attendees"), service_code, request_code, function_code, ref name_sup_attribute_id, ref ls_party_code); 
				ret = c__f_rs_get_event_data.f_rs_get_event_data(new PBString("Transport"), service_code, request_code, function_code, ref loc_sup_attribute_id, ref ls_transport_code);
				
				// Any time part of the booking date is dropped, so the date compare matches the
				// whole day.
				ldt_booking_date = PBSystemFunctions.Date (booking_date);
				ldt_booking_date_end = PBSystemFunctions.RelativeDate(ldt_booking_date, new PBInt (1));;
				
				// The date text is a four-digit year, month and day joined by slashes, placed
				// inside quotes in the SQL.
				booking_date_str = PBSystemFunctions.String (ldt_booking_date, new PBString ("YYYY/MM/DD"));
				
				ls_service_code = service_code;
				ls_request_code = request_code;
				ls_function_code = function_code;
				
				// An empty function code matches rows whose function code is null or empty, while
				// a non-empty one must match exactly.
				if (ls_function_code != "")
				{
					// Each text value goes through sql_escape before it is quoted, so a name such
					// as O'Neil becomes O''Neil and stays one literal.
					booking_sql = "select request_id, name_id, location_id, request_date from sr_requests where service_code =" + "'" + sql_escape(ls_service_code) + "'" + " and " + " request_code = ";
					booking_sql = booking_sql + "'" + sql_escape(ls_request_code) + "'" + " and function_code = " + "'" + sql_escape(ls_function_code) + "'" + " and booked_date = " + "'" + booking_date_str + "'" + " and (status_code <> 'CANCELLED')";
				}
				else
				{
					booking_sql = "select request_id, name_id, location_id, request_date from sr_requests where service_code =" + "'" + sql_escape(ls_service_code) + "'" + " and " + " request_code = "+ "'" + sql_escape(ls_request_code) + "'" + " and (function_code is null or function_code = '')" + " and booked_date = " + "'" + booking_date_str + "'" + " and (status_code <> 'CANCELLED')";
				}

				// The cursor is tied to the application's dynamic staging area, which Prepare
				// fills with the built SQL before the cursor is opened.
				c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, booking_sql.Value, sqlTraveller);
				if (c1 == null) {
					c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				}
				PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, c1, new DBStatement("__DBVARPrefix_c1"), null);
				// Each pass fetches one row into the four values; the loop ends once the fetch
				// reports a nonzero SQL code, such as at the end of the rows or on an error.
				do
				{
					// The array's slots start as the current variables and get the fetched values
					// back, which are then copied out.
					IPBValue[] fetch_values = new IPBValue[4];
						fetch_values[0] = request_id;
						fetch_values[1] = name_id;
						fetch_values[2] = location_id;
						fetch_values[3] = received_date;
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement (new DBOutputVarInfo[] { new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.DateTime}, fetch_values);
					request_id = (PBLong)fetch_values[0];
					name_id = (PBLong)fetch_values[1];
					location_id = (PBLong)fetch_values[2];
					received_date = (PBDateTime)fetch_values[3];
					// Only a successful fetch adds a header, so the last fetch, which returns no
					// row, adds nothing.
					if (sqlTraveller.SQLCode == (PBLong)0) {
						// The counter starts at zero, so the first row goes to index 1 and the
						// third to index 3; Extend grows the array to that size before each field
						// is set.
						pbl_multiplicity = pbl_multiplicity + 1;
					
						((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).request_id = request_id;
						// Name and address are looked up only for a non-null id above zero;
						// otherwise the header gets an empty string.
						if (!PBSystemFunctions.IsNull(name_id) & name_id > new PBInt (0))
						{
							customer_name = c__f_rs_get_name.f_rs_get_name(name_id);
						}
						else
						{
							customer_name = new PBString ("");
						}
						if (!PBSystemFunctions.IsNull(location_id) & location_id > new PBInt (0))
						{
							location_address = c__f_rs_get_address.f_rs_get_address(location_id);
						}
						else
						{
							location_address = new PBString ("");
						}
						((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).location_id = location_id;
						((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).name_id = name_id;
						((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).location_address = location_address;
						((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).customer_name = customer_name;
						((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).received_date = received_date;
						((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).due_date = PBSystemFunctions.DateTime(ldt_booking_date);
					}
				
				} while (!(sqlTraveller.SQLCode != 0));
				// The cursor is closed before the second pass, which runs single-row selects on
				// the application's default transaction.
				PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
				
				/*
				Now update the maximum requests status and message
				*/
				
				pbl_multiplicity = new PBInt (1);
				// The counter is reused as a one-based index over every header the cursor added;
				// with no rows the upper bound is zero and the loop is skipped.
				while (pbl_multiplicity <= PBSystemFunctions.UpperBound(booking_requests.requests))
				{
					// The first select reads the field chosen by the Attendees pair for this
					// request; its text is converted to a number and stored as the header's
					// status.
					request_id = ((c__request_header)((PBArray)booking_requests.requests)[pbl_multiplicity]).request_id;
					
					IPBValue[] status_values = new IPBValue[] { new PBString ("") };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement (new DBStatement (new string[] {"select sr_req_udf.data_value " +
					"    from sr_requests,sr_req_udf " +
					"   where sr_requests.request_id = sr_req_udf.request_id and " +
					"   sr_requests.request_id = ", " and " +
					"   sr_req_udf.udf_level = ", " and " +
					"   sr_req_udf.udf_no = ", " "}, new IPBValue[] { request_id, ls_party_code, name_sup_attribute_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id, ls_party_code, name_sup_attribute_id }, status_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					local_ret = (PBString)status_values[0];
					((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).ws_status = PBSystemFunctions.Long(local_ret);
					
					// The second select reads the field chosen by the Transport pair and stores
					// its text unchanged as the header's message.
					IPBValue[] message_values = new IPBValue[] { new PBString ("") };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement (new DBStatement (new string[] {"select sr_req_udf.data_value " +
					"    from sr_requests,sr_req_udf " +
					"   where sr_requests.request_id = sr_req_udf.request_id and " +
					"   sr_requests.request_id = ", " and " +
					"   sr_req_udf.udf_level = ", " and " +
					"   sr_req_udf.udf_no = ", " "}, new IPBValue[] { request_id, ls_transport_code, loc_sup_attribute_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id, ls_transport_code, loc_sup_attribute_id }, message_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					local_ret = (PBString)message_values[0];
					((c__request_header)((PBArray)booking_requests.requests)[booking_requests.requests.Extend((int)pbl_multiplicity)]).ws_message = local_ret;
				
					pbl_multiplicity = pbl_multiplicity + 1;
				
				}
				
			
				// Pos returns 0 when the login message does not contain "database", and only then
				// is the default transaction disconnected.
				ret = PBSystemFunctions.Pos(error_message, new PBString ("database"));
				
				
				
				
				/*
				Database Interface Call on Exception
				*/
				if (ret == new PBInt (0))
				{
					PBSQL.Stop (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
				}
				// The connection opened for the cursor is always disconnected before returning.
				PBSQL.Stop (PBSession.CurrentSession.rtthis, sqlTraveller);
		}
	 return booking_requests;
	}

	/// <summary>
	/// Doubles every single quote so a value can sit inside a quoted SQL literal; null input is
	/// returned as it is.
	/// </summary>
	private static PBString sql_escape (PBString value)
	{
		if (PBSystemFunctions.IsNull(value) || value.Value == null)
		{
			return value;
		}
		return new PBString (value.Value.Replace("'", "''"));
	}
}
