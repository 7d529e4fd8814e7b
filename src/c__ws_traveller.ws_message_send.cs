/*
 * Records a message from a logged-in user to one or more recipients. Credentials go through
 * f_check_login first, and a failed login returns that check's status and message as they are.
 * Otherwise the text, the optional request ID and each recipient code are checked through
 * select_value. One sr_message row is then inserted and committed per known recipient, and the
 * outcomes are folded into one c__ws_result.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public  partial class c__ws_traveller : PBNonVisualObject
{
	[PBFunctionAttribute("ws_message_send", PBModifier.None, PBFunctionType.Function)]
	public virtual c__ws_result ws_message_send (PBString user_id, PBString password, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray send_to, PBString subject_txt, PBString message_txt, PBLong request_id)
	{
		PBLong ws_status=PBLong.DefaultValue;
		PBLong result=PBLong.DefaultValue;
		PBLong row=PBLong.DefaultValue;
		PBLong i=PBLong.DefaultValue;
		PBString ws_message=PBString.DefaultValue;
		PBString responsible_code=PBString.DefaultValue;
		PBString responsible_to=PBString.DefaultValue;
		PBString error_message=PBString.DefaultValue;
		PBBoolean validated=PBBoolean.DefaultValue;
		PBDateTime date_sent=PBDateTime.DefaultValue;
		PBDateTime time_sent=PBDateTime.DefaultValue;
	
		// Every return path hands back this one instance with whatever status and message were set
		// on it.
		c__ws_result retvar = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__login_result login_check_rslt = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		login_check_rslt = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_check_rslt.validated;
		ws_status = login_check_rslt.ws_status;
		ws_message = login_check_rslt.ws_message;
		
		// Is valid login
		if ((bool)(validated == new PBBoolean(false)))
		{
			retvar.ws_status = ws_status;
			retvar.ws_message = ws_message;
		}
		else
		{
			//	Validate
			if ((bool)(PBSystemFunctions.IsNull(message_txt) | (message_txt == new PBString(""))))
			{
				retvar.ws_status = -1;
				retvar.ws_message = new PBString("Error - Please provide a message");
				return retvar;
			}
			
				// check if the reqeust id is 0 = general message not releated to specific request
			if ((bool)(request_id > 0))
			{
				row = (PBLong)select_value(new string[] { "select count (request_id)    from sr_requests    where request_id = ", " " }, request_id, row, PBDataType.Long);
				
				
				if ((bool)(row == 0))
				{
					retvar.ws_status = -1;
					retvar.ws_message = new PBString("Error - Invalid Request ID");
					return retvar;
				}
			}
			
			
			// Check number of receipent is valid
			if ((bool)(PBSystemFunctions.UpperBound(send_to) > 0))
			{
				// Both timestamps are taken once, before the loop, so every row gets the same sent
				// date and time.
				date_sent = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
				time_sent = PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now());
				// The sender's code is matched case-insensitively on user ID and stored as
				// sent_by_responsible_code.
				responsible_code = (PBString)select_value(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, user_id, responsible_code, PBDataType.String);
		
				i = 1;
				while ((bool)(i <= PBSystemFunctions.UpperBound(send_to)))
				{
					responsible_to = (PBString)((PBArray)send_to)[i];
		
					// Reset so the previous recipient's count cannot carry into this check.
					row = 0;
					row = (PBLong)select_value(new string[] { "select count (responsible_code)    from sr_responsible    where responsible_code = ", " " }, responsible_to, row, PBDataType.Long);
					
					// An unknown recipient is skipped and the loop goes on. Its text is set only
					// while error_message still equals "".
					if ((bool)(row == 0))
					{
						if ((bool)(error_message == new PBString("")))
						{
							error_message = "Cannot send message to some receipts because they don't exists";
						}
					}
					else
					{
						// With AutoCommit off, each insert stays open until the Commit or Rollback
						// below, so each recipient's row is its own transaction.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false); 	
						IPBValue[] insert_values = new IPBValue[] { responsible_to, request_id, message_txt, responsible_code, date_sent, time_sent, subject_txt };
						// The literal parts interleave with the seven host values in order, with
						// message_type fixed to 'P' and read_ind to 'N'.
						DBStatement insert_statement = new DBStatement(new string[] { "insert into sr_message (responsible_code,   request_id,   message_txt,   sent_by_responsible_code,   message_type,   sent_date,   sent_time,   subject_txt,   read_ind)   values (", ",   ", ",   ", ",   ", ",   'P',   ", ",   ", ",   ", ",   'N')" }, insert_values);
						PBSQL.Insert(PBSession.CurrentSession.rtthis, insert_statement, insert_values, c__traveller.GetCurrentApplication().sqlca);
		
						// Any nonzero SQLCode rolls back only this recipient and marks the whole
						// result failed. Rows committed earlier remain.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
						} 
						else 
						{
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 		
							retvar.ws_status = -1;
							error_message = "Error - Message could not be saved for some recipients";
						} 
						
					}
		
					i = i +1;
				}
		
				// When every recipient is known and stored, the message stays empty and ws_status
				// keeps its default.
				retvar.ws_message = error_message;
			}
			else
			{
				retvar.ws_status = -1;
				retvar.ws_message = new PBString("Error - Invalid Request ID");
			}

	
			// Pos returns 0 when the login message lacks "database", and only then is the
			// connection stopped.
			result = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if ((bool)(result == 0))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			
		}
		
		return retvar;
	}

	/// <summary>
	/// Runs a one-row SELECT built from the literal parts around a single host value. It returns
	/// the first output column, read as output_type, from a one-element array seeded with
	/// output_value.
	/// </summary>
	private static IPBValue select_value (string[] sql_parts, IPBValue host_value, IPBValue output_value, PBDataType output_type)
	{
		IPBValue[] outputs = new IPBValue[] { output_value };
		DBStatement statement = new DBStatement(sql_parts, new IPBValue[] { host_value });
		statement = new DBStatement(statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, statement, new IPBValue[] { host_value }, outputs, new PBDataType[] { output_type }, c__traveller.GetCurrentApplication().sqlca);
		return outputs[0];
	}

}
