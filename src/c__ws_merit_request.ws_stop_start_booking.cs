/*
 * Checks the caller's login, then adds or removes a row in sr_stop_booking for one service code,
 * request code and date, and returns a c__ws_result holding a status and a message. A failed login
 * returns straight away with no database work. Otherwise a_type picks an insert or a delete, run
 * on the shared application transaction object with autocommit off. Each statement is committed on
 * success or rolled back on error, and afterwards the connection may be stopped.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
	[PBFunction("ws_stop_start_booking", PBFunctionType.Event)]
	public virtual c__ws_result ws_stop_start_booking(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBDate booking_date, PBString a_type)
	{
		PBLong result;
		PBLong pos;
		PBString sqlerr;
		PBString sqlco;
		PBBoolean valid;
		PBDateTime datetime;
		c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Filled and returned on every path: status 0 or a SQL code after database work, or -1 for
		// a failed login.
		c__ws_result output = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		
		//  ///////////////////////////////////////////////////////////////////////////
		
		//  ws_stop_start_booking 
		
		//  Stop or restart bookings on a particular date for any particular service / request type 
		//  This affects the availability of the request only on the selected date 
		
		//  ///////////////////////////////////////////////////////////////////////////
		
		login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		valid = login_result.validated;
		result = login_result.ws_status;
		sqlerr = login_result.ws_message;
		// A failed login skips all SQL and the disconnect, and passes the login check's message
		// back as-is.
		if((bool)(valid == new PBBoolean(false)))
		{
			output.ws_status = (PBLong)new PBInt(-1);
			output.ws_message = sqlerr;
		}
		else
		{
			
			// The date becomes a datetime with a midnight time part, so it matches the book_date
			// values stored by the insert branch.
			datetime = PBSystemFunctions.DateTime((PBAny)booking_date);
			// Upper makes the test case-insensitive, so "stop" also inserts; any other text, such
			// as "START", takes the delete branch.
			if((bool)(PBSystemFunctions.Upper(a_type) == new PBString("STOP")))
			{
				// With autocommit off, the statement stays pending until the explicit commit or
				// rollback below.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				// The three host values fill the gaps between the four text fragments, in order.
				string[] __sqlstring__0 = { "insert INTO sr_stop_booking    (service_code,   request_code,   book_date)   VALUES (", ",   ", ",   ", ")" };
				IPBValue[] __hostvars__0 = { service_code, request_code, datetime };
				DBStatement __sqlstmt__0 = new DBStatement(__sqlstring__0, __hostvars__0);
				IPBValue[] __hostvars__1 = { service_code, request_code, datetime };
				PBSQL.Insert(PBSession.CurrentSession.rtthis, __sqlstmt__0, __hostvars__1, c__traveller.GetCurrentApplication().sqlca);
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				    output.ws_status = (PBLong)new PBInt(0);
					output.ws_message = new PBString("Success - booking has stopped");
                }
				else
                {
					// The error code and text are saved before the rollback, which resets the
					// transaction object's error fields.
					sqlco = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					output.ws_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					output.ws_message = sqlco;
				}
			}
			else
            {
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				string[] __sqlstring__1 = { "delete from sr_stop_booking where service_code = ", "    and request_code = ", "    and book_date = ", " " };
				IPBValue[] __hostvars__2 = { service_code, request_code, datetime };
				DBStatement __sqlstmt__1 = new DBStatement(__sqlstring__1, __hostvars__2);
				IPBValue[] __hostvars__3 = { service_code, request_code, datetime };
				PBSQL.Delete(PBSession.CurrentSession.rtthis, __sqlstmt__1, __hostvars__3, c__traveller.GetCurrentApplication().sqlca);
				// A delete that matches no row gives SQLCode 100, so it takes the else branch and
				// returns 100 as the status.
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				    output.ws_status = (PBLong)new PBInt(0);
					output.ws_message = new PBString("Success - booking has commenced");
                }
				else
                {
					// The error code and text are saved before the rollback, which resets the
					// transaction object's error fields.
					sqlco = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					output.ws_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					output.ws_message = sqlco;
				}
			}
			// sqlerr still holds the login check's message, not this statement's error text. The
			// case-sensitive search means the connection is stopped only when that message lacks
			// "database".
			pos = PBSystemFunctions.Pos(sqlerr, new PBString("database"));
			if((bool)(pos == (PBLong)new PBInt(0)))
			{
				// disconnect #1 
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return output;
	}
}
