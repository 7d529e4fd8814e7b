/*
 * Serves a request-creation web-service call by checking the caller's user_id and password with
 * f_check_login and, when that fails, returning only its status and message. After a successful
 * login it fills gaps in the caller's c__request_input from the database before creation. It looks
 * up the responsible code when input_by is empty, then reads the centre and received codes from
 * the user's options. The modified input goes to c__oblelix.createrequest, whose cloned result is
 * returned. The shared sqlca transaction is then stopped unless the login message mentions
 * "database".
 */
using System;

public partial class c__ws_merit_request:Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns a fresh c__request_creation holding only ws_status and ws_message when validation
	/// fails, otherwise the clone of what createrequest produced.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_create_request",Sybase.PowerBuilder.PBModifier.None,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__request_creation ws_create_request(Sybase.PowerBuilder.PBString user_id,Sybase.PowerBuilder.PBString password,c__request_input req_input)
	{
		Sybase.PowerBuilder.PBLong ws_status=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pos=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString input_by=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString centre=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString how_received=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated=Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean sms_sent=new Sybase.PowerBuilder.PBBoolean(false);
		Sybase.PowerBuilder.PBBoolean email_sent=new Sybase.PowerBuilder.PBBoolean(false);
		Sybase.PowerBuilder.PBString sms_message=new Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBString email_message=new Sybase.PowerBuilder.PBString("");
		c__login_result login_result=(c__login_result)((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result
		));
		c__request_creation req_result=(c__request_creation)((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance
		(typeof(c__request_creation));
		c__oblelix addrequest=null;
		Sybase.PowerBuilder.DB.DBCursor cursor=null;
		// Only validated, ws_status and ws_message are taken from the login result, and ws_message
		// is tested again at the end of the successful path.
		login_result=Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		validated=login_result.validated;
		ws_status=login_result.ws_status;
		ws_message=login_result.ws_message;
		if ((bool)(validated==(Sybase.PowerBuilder.PBBoolean)false))
		{
			// The rejection path touches no database and leaves every other field of req_result at
			// its default.
			req_result.ws_status=ws_status;
			req_result.ws_message=ws_message;
		}
		else
		{
			addrequest=(c__oblelix) CreateInstance(typeof(c__oblelix));
			// Only an input_by equal to the empty string is replaced, using the responsible_code
			// of the row whose user_id matches the caller's case-insensitively, so "ABC" and "abc"
			// find the same row.
			if (req_input.input_by==new Sybase.PowerBuilder.PBString(""))
			{
				Sybase.PowerBuilder.IPBValue[] ppParmsIn1=new Sybase.PowerBuilder.IPBValue[]
				{
					input_by
				}
				;
				global::System.IntPtr sessionHandle=Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBUnknownStatement PBSQLStmt1=new Sybase.PowerBuilder.DB.DBUnknownStatement(new string[]
				{
					"select responsible_code " +
					"    from sr_responsible   "+
					" WHERE Upper (user_id)= Upper (",
					")"
				}
				,new Sybase.PowerBuilder.IPBValue[]
				{
					user_id
				}
				);
				Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputInfo=new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}
				;
				Sybase.PowerBuilder.DB.DBSelectStatement PBSelStmt1=new Sybase.PowerBuilder.DB.DBSelectStatement(PBSQLStmt1,outputInfo);
				Sybase.PowerBuilder.IPBValue[] ppParmsIn2=new Sybase.PowerBuilder.IPBValue[]
				{
					user_id
				}
				;
				// The output array is the same array as ppParmsIn1, so the select writes into the
				// slot that held input_by and the value is read back from index 0 below.
				Sybase.PowerBuilder.IPBValue[] ppParmsOut1=ppParmsIn1;
				Sybase.PowerBuilder.PBDataType[] selectTypes=new Sybase.PowerBuilder.PBDataType[]
				{
					Sybase.PowerBuilder.PBDataType.String
				}
				;
				Sybase.PowerBuilder.DB.PBSQL.Select(sessionHandle,PBSelStmt1,ppParmsIn2,ppParmsOut1,selectTypes,c__traveller.GetCurrentApplication().sqlca);
				input_by=(Sybase.PowerBuilder.PBString) ppParmsOut1[0];
				req_input.input_by=input_by;
			}

			// This user_id comparison is exact, with no Upper as in the responsible lookup, so a
			// caller whose case differs from the stored row gets no options.
			cursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string[]
			{
				"select centre_code,received_code from sr_user_options where user_id = ",
				" "
			}
			,new Sybase.PowerBuilder.IPBValue[]
			{
				user_id
			}
			,c__traveller.GetCurrentApplication().sqlca);
			if (cursor==null)
			{
				cursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string[]
				{
					"select centre_code,received_code from sr_user_options where user_id = ",
					" "
				}
				,new Sybase.PowerBuilder.IPBValue[]
				{
					user_id
				}
				,c__traveller.GetCurrentApplication().sqlca);
			}

			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cursor);
			Sybase.PowerBuilder.IPBValue[] ppParmsOut2=new Sybase.PowerBuilder.IPBValue[]
			{
				centre,
				how_received
			}
			;
			Sybase.PowerBuilder.PBDataType[] fetchTypes=new Sybase.PowerBuilder.PBDataType[]
			{
				Sybase.PowerBuilder.PBDataType.String,
				Sybase.PowerBuilder.PBDataType.String
			}
			;
			// A single fetch reads the first row only, so a user with several option rows has the
			// rest ignored.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cursor,new Sybase.PowerBuilder.DB.DBFetchStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}
			,Sybase.PowerBuilder.DB.DBFetchDirection.Next),fetchTypes,ppParmsOut2);
			centre=(Sybase.PowerBuilder.PBString) ppParmsOut2[0];
			how_received=(Sybase.PowerBuilder.PBString) ppParmsOut2[1];
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cursor);
			// Both tests are evaluated, and only a non-null, non-empty value overrides the
			// caller's centre; for example an empty centre_code leaves req_input.centre as sent.
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(centre) | centre==new Sybase.PowerBuilder.PBString("")))
			{
				req_input.centre=centre;
			}

			// The same rule applies to the received code, which fills req_input.how_received only
			// when it holds text.
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(how_received) | how_received==new Sybase.PowerBuilder.PBString("")))
			{
				req_input.how_received=how_received;
			}

			// req_input has been changed in place by the lookups above, so the caller's object
			// also carries the filled input_by, centre and how_received.
			req_result=Sybase.PowerBuilder.PBSystemFunctions.PBClone(addrequest.createrequest(req_input));
			sms_sent=req_result.sms_sent;
			email_sent=req_result.email_sent;
			sms_message=req_result.sms_message;
			email_message=req_result.email_message;
			req_result.sms_sent=sms_sent;
			req_result.sms_message=sms_message;
			req_result.email_sent=email_sent;
			req_result.email_message=email_message;
			// Pos gives 0 when "database" does not occur in the login message, and only then is
			// sqlca stopped; a message containing that word leaves the transaction as it is.
			pos=Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message,new Sybase.PowerBuilder.PBString("database"));
			if ((bool)(pos==(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
			}

		}

		return req_result;
	}

}
