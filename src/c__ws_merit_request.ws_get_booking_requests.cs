/*
 * Authenticates the caller, then lists the non-cancelled booking requests for one booking date,
 * service code and request code, narrowed by optional function and area codes and by a provider
 * number. A failed login returns status -1 with the login message and never touches the database.
 * On success a separate transaction is started with the application connection's settings. A
 * cursor on it walks the matching sr_requests rows, filling one request header per row with a
 * customer name and address looked up from the row's ids. The transaction is stopped before the
 * result is returned.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl")]
public partial class c__ws_merit_request : PBNonVisualObject
{
	[PBFunction("ws_get_booking_requests", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__booking_requests ws_get_booking_requests(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBString area_code, PBString provider_no, PBDateTime booking_date)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong No_of_reqyests = PBLong.DefaultValue;
		PBLong request_id = PBLong.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBLong location_id = PBLong.DefaultValue;
		PBLong len = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString location_address = PBString.DefaultValue;
		PBString customer_name = PBString.DefaultValue;
		PBString la_area_code = PBString.DefaultValue;
		PBString lf_function_code = PBString.DefaultValue;
		PBString default_prov_no = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime date_rec = PBDateTime.DefaultValue;
		PBDate booked_date = PBDate.DefaultValue;
		PBTransaction myTrans = null;
		c__login_result login_result = (c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));
		c__booking_requests booking = (c__booking_requests)PBSession.GetCurrentSession().CreateInstance(typeof(c__booking_requests));
		DBCursor cc1 = null;
		
		// The login result is cloned, and its validated flag decides whether any query runs; its
		// message is kept for the failure reply and for the check after the cursor closes.
		login_result = (c__login_result)c__f_check_login.f_check_login(user_id, password).Clone();
		validated = login_result.validated;
		ws_status = login_result.ws_status;
		ws_message = login_result.ws_message;
		if (validated == false)
		{
			booking.ws_status = -1;
			booking.ws_message = ws_message;
		}
		else
		{
			// The cursor runs on this new transaction, but the default-provider lookup below still
			// goes through the application's sqlca.
			myTrans = (PBTransaction)CreateInstance(typeof(PBTransaction));
			myTrans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			myTrans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			myTrans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			myTrans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			myTrans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, myTrans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Only the date part of booking_date is kept; it filters the query and becomes each
			// row's due date.
			booked_date = PBSystemFunctions.Date(booking_date);
			lf_function_code = function_code;
			// Empty codes become null so the query's "is null" branches apply. For example,
			// function_code "" matches rows whose function_code is null or empty, and area_code ""
			// matches any area.
			if (lf_function_code == "")
			{
				lf_function_code.SetNull();
			}
			la_area_code = area_code;
			default_prov_no = provider_no;
			if (la_area_code == "")
			{
				la_area_code.SetNull();
			}
			// A provider number that is null, empty or a single space is replaced by default_prov
			// read from sr_parameters.
			if (PBSystemFunctions.IsNull(default_prov_no) || default_prov_no == "" || default_prov_no == " ")
			{
			    IPBValue[] select_vars = new IPBValue[] {default_prov_no};
			    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select default_prov     from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, select_vars, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			    default_prov_no = (PBString)select_vars[0];
			}
			// The values follow the order of the placeholders in the SQL text, so the function
			// code and area code are each passed twice because the query tests each of them twice.
			cc1 = new DBCursor("__DBVARPrefix_c1", new string[]{@"   select request_id,name_id,location_id,request_date    from sr_requests    where booked_date = ", @"    and service_code = ", @"    and request_code = ", @"    and (function_code = ", @" or (", @" is null and (function_code is null or function_code = '')))   and (area_code = ", @" or ", @" is null)   and (provider_no = ", @")   and (status_code <> 'CANCELLED')"}, new IPBValue[] {booked_date, service_code, request_code, lf_function_code, lf_function_code, la_area_code, la_area_code, default_prov_no}, myTrans);
			if (cc1 == null)
			{
				cc1 = new DBCursor("__DBVARPrefix_c1", new string[]{@"   select request_id,name_id,location_id,request_date    from sr_requests    where booked_date = ", @"    and service_code = ", @"    and request_code = ", @"    and (function_code = ", @" or (", @" is null and (function_code is null or function_code = '')))   and (area_code = ", @" or ", @" is null)   and (provider_no = ", @")   and (status_code <> 'CANCELLED')"}, new IPBValue[] {booked_date, service_code, request_code, lf_function_code, lf_function_code, la_area_code, la_area_code, default_prov_no}, myTrans);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, cc1);
			// Fetching stops at the first nonzero SQLCode, whether from reaching the end of the
			// rows or from an error, and only a fetch with SQLCode 0 adds a request.
			do
			{
				IPBValue[] fetch_vars = new IPBValue[] {request_id, name_id, location_id, date_rec};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cc1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.DateTime}, fetch_vars);
				request_id = (PBLong)fetch_vars[0];
				name_id = (PBLong)fetch_vars[1];
				location_id = (PBLong)fetch_vars[2];
				date_rec = (PBDateTime)fetch_vars[3];
				if (myTrans.SQLCode == 0)
				{
					// The counter starts at zero, so the first fetched row fills slot 1 of
					// booking.requests and the third row fills slot 3.
					No_of_reqyests++;
					((c__request_header)booking.requests[booking.requests.Extend((int)No_of_reqyests)]).request_id = request_id;
					// A name is looked up only for a non-null, positive id; otherwise the name is
					// left empty. Addresses below follow the same rule.
					if (!PBSystemFunctions.IsNull(name_id) & name_id > 0)
					{
						customer_name = c__f_rs_get_name.f_rs_get_name(name_id);
					}
					else
					{
						customer_name = "";
					}
					if (!PBSystemFunctions.IsNull(location_id) & location_id > 0)
					{
						location_address = c__f_rs_get_address.f_rs_get_address(location_id);
					}
					else
					{
						location_address = "";
					}
					((c__request_header)booking.requests[booking.requests.Extend((int)No_of_reqyests)]).location_id = location_id;
					((c__request_header)booking.requests[booking.requests.Extend((int)No_of_reqyests)]).name_id = name_id;
					((c__request_header)booking.requests[booking.requests.Extend((int)No_of_reqyests)]).location_address = location_address;
					((c__request_header)booking.requests[booking.requests.Extend((int)No_of_reqyests)]).customer_name = customer_name;
					((c__request_header)booking.requests[booking.requests.Extend((int)No_of_reqyests)]).received_date = date_rec;
					((c__request_header)booking.requests[booking.requests.Extend((int)No_of_reqyests)]).due_date = PBSystemFunctions.DateTime(booked_date);
				}
			} while (!(myTrans.SQLCode != 0));
			PBSQL.Close(PBSession.CurrentSession.rtthis, cc1);
			// If the login message contains "database", the application's sqlca connection is also
			// stopped.
			len = PBSystemFunctions.Pos(ws_message, "database");
			if (len != 0)
			{
		    PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor's own transaction is stopped in every successful-login path once the rows
			// are read.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, myTrans);
		}
		// After a failed login only ws_status and ws_message are set; otherwise requests holds one
		// header per fetched row.
		return booking;
	}
}
