/*
 * Exposes merit-request web service operations that each start by checking the caller's user id
 * and password through f_check_login. When that check fails, the method stops and returns the
 * login status and message. Validated calls read or update a request's attachments through
 * c__nvo_web_input, reassign a request's responsible officer, or delete a request and its related
 * rows, all on the application's shared sqlca transaction. Each method returns a newly created
 * result object whose ws_status and ws_message carry the outcome. After the work, every validated
 * path searches a message for the word "database" and calls PBSQL.Stop on sqlca when the word is
 * absent.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
	[Sybase.PowerBuilder.PBGroupAttribute("ws_merit_request",PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\merit_request_ws.pbl")]
	public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
	{
		#region c__ws_merit_request_fns
		/// <summary>
		/// Returns the attachments for request_id. On a failed login the list carries only the
		/// login status and message. Otherwise the list is replaced by a clone of what
		/// of_get_attachments returns, so its status and message come from that call rather than
		/// from the login.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_web_input_attachments")]
		public virtual c__attach_list ws_get_web_input_attachments(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id)
		{
			PBLong ws_status=default(PBLong);
			PBLong found=default(PBLong);
			PBString ws_message=default(PBString);
			PBBoolean validated=default(PBBoolean);
			c__attach_list attach_list=(c__attach_list)this.CreateInstance(typeof(c__attach_list));
			c__login_result login_result=(c__login_result)this.CreateInstance(typeof(c__login_result));
			c__nvo_web_input nvo_web_input=null;
			// validated picks the branch below. ws_status and ws_message are kept because a failed
			// login returns them, and the later database check reads ws_message.
			login_result=(c__login_result)(c__f_check_login.f_check_login(user_id,password).Clone());
			validated = login_result.validated;
			ws_status = login_result.ws_status;
			ws_message = login_result.ws_message;
			if(validated == false)
			{
				attach_list.ws_status = ws_status;
				attach_list.ws_message = ws_message;
			}
			else
			{
				nvo_web_input = (c__nvo_web_input)this.CreateInstance(typeof(c__nvo_web_input));
			    attach_list = (c__attach_list)nvo_web_input.of_get_attachments(request_id).Clone();
				// Pos counts from 1 and returns 0 when the text is absent, so Stop runs only when
				// the login message lacks "database". A message such as "database unavailable"
				// gives 1, and Stop is skipped.
				found = PBSystemFunctions.Pos(ws_message,new PBString("database"));
				if(found == 0)
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
			}
			return attach_list;
		}

		/// <summary>
		/// Sends the attachment details for request_id to of_update_attachments after the login
		/// check. The reply is a result object with a status and message, not the updated list.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("ws_update_web_input_attachments")]
		public virtual c__ws_result ws_update_web_input_attachments_c__attach_details(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id, [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__attach_details))] Sybase.PowerBuilder.PBUnboundedArray attach_dets)
		{
			PBLong ws_status=default(PBLong);
			PBLong found=default(PBLong);
			PBString ws_message=default(PBString);
			PBString return_string=default(PBString);
			PBBoolean validated=default(PBBoolean);
			c__login_result login_result=(c__login_result)this.CreateInstance(typeof(c__login_result));
			c__ws_result ws_result=(c__ws_result)this.CreateInstance(typeof(c__ws_result));
			c__nvo_web_input nvo_web_input=null;
			login_result=(c__login_result)(c__f_check_login.f_check_login(user_id,password).Clone());
			validated = login_result.validated;
			ws_status = login_result.ws_status;
			ws_message = login_result.ws_message;
			if(validated == false)
			{
				ws_result.ws_status = ws_status;
				ws_result.ws_message = ws_message;
			}
			else
			{
				nvo_web_input = (c__nvo_web_input)this.CreateInstance(typeof(c__nvo_web_input));
				return_string = nvo_web_input.of_update_attachments_c__attach_details(attach_dets.ToUnbounded(typeof(c__attach_details)),request_id);
				// Any non-empty string from the update counts as error text: the status becomes -1
				// and, for example, "disk full" becomes "Error - disk full". An empty string
				// leaves ws_result with the values it was created with.
				if(return_string != "")
				{
					ws_result.ws_status = -1;
					ws_result.ws_message = "Error - " + return_string;
				}
				found = PBSystemFunctions.Pos(ws_message,new PBString("database"));
				if(found == 0)
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
			}
			return ws_result;
		}

		/// <summary>
		/// Moves a web input request to another officer. It runs three checks before updating
		/// sr_web_input: the login, whether the officer exists, and whether the request exists.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("ws_reassign_webinput")]
		public virtual c__ws_result ws_reassign_webinput(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBString new_officer_code)
		{
			PBLong ws_status=default(PBLong);
			PBLong found=default(PBLong);
			PBLong sqlcount=default(PBLong);
			PBString ws_message=default(PBString);
			PBString werrtext=default(PBString);
			PBString responsible_code=default(PBString);
			PBBoolean validated=default(PBBoolean);
			c__login_result login_result=(c__login_result)this.CreateInstance(typeof(c__login_result));
			c__ws_result ws_result=(c__ws_result)this.CreateInstance(typeof(c__ws_result));
			login_result=(c__login_result)(c__f_check_login.f_check_login(user_id,password).Clone());
			validated = login_result.validated;
			ws_status = login_result.ws_status;
			ws_message = login_result.ws_message;
			if(validated == false)
			{
				// A failed login here always gives status -1, rather than passing on the login's
				// own status as the other methods do.
				ws_result.ws_message = ws_message;
				ws_result.ws_status = -1;
			}
			else
			{
				IPBValue[] officer_count_out=new IPBValue[1];
				officer_count_out[ 0]= sqlcount;
				// new_officer_code is bound between the two SQL text fragments. The count returns
				// through officer_count_out and is read back into sqlcount on the next line.
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{@"select count (responsible_code)
   from sr_responsible
   where responsible_code = ",@"
"},new IPBValue[]{new_officer_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{new_officer_code},officer_count_out,new PBDataType[]{PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
				sqlcount = (PBLong)officer_count_out[0];
				// A null count is treated like zero, so an unknown officer code ends the call
				// before any row is touched.
				if(PBSystemFunctions.IsNull(sqlcount) || sqlcount == 0)
				{
					ws_result.ws_status = -1;
					ws_result.ws_message = "Error - Officer not found in Merit";
					// Early returns run the same database check before leaving, so every exit
					// after a successful login reaches it.
					found = PBSystemFunctions.Pos(ws_message,new PBString("database"));
					if(found == 0)
					{
						PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					return ws_result;
				}
				// sqlcount is reset so the output slot for the request count starts from 0 rather
				// than from the officer count.
				sqlcount=0;
				IPBValue[] request_count_out=new IPBValue[1];
				request_count_out[ 0]= sqlcount;
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{@"select count (request_id)
   from sr_web_input
   where request_id = ",@"
"},new IPBValue[]{request_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{request_id},request_count_out,new PBDataType[]{PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
				sqlcount = (PBLong)request_count_out[0];
				// The request must exist in sr_web_input before the update below runs.
				if(sqlcount == 0)
				{
					ws_result.ws_status = -1;
					ws_result.ws_message = "Error - Request not found";
					found = PBSystemFunctions.Pos(ws_message,new PBString("database"));
					if(found == 0)
					{
						PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					return ws_result;
				}
				IPBValue[] responsible_out=new IPBValue[1];
				responsible_out[ 0]= responsible_code;
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{@"select responsible_code 
    from sr_web_input
   where request_id = ",@"
"},new IPBValue[]{request_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{request_id},responsible_out,new PBDataType[]{PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
				responsible_code = (PBString)responsible_out[0];
				// With AutoCommit off, the update stays pending until the explicit Commit or
				// Rollback below. The setting is not restored afterwards.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
				IPBValue[] update_args=new IPBValue[2];
				update_args[ 0]= new_officer_code;
				update_args[ 1]= request_id;
				PBSQL.Update(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{@"update sr_web_input
    set responsible_code = ",@"
    where request_id = ",@"
"},update_args),update_args,c__traveller.GetCurrentApplication().sqlca);
				// On success the change is committed and ws_result keeps the values it was created
				// with. On failure the driver's error text is appended: an error text X gives
				// "Error Reassigning allocation request. SQL Error: X", and the update is rolled
				// back.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					werrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					ws_result.ws_status = -1;
					ws_result.ws_message = "Error Reassigning allocation request. SQL Error: " + werrtext;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
				found = PBSystemFunctions.Pos(ws_message,new PBString("database"));
				if(found == 0)
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
			}
			return ws_result;
		}

		/// <summary>
		/// Deletes the sr_web_input row for request_id. Only if that succeeds does it remove the
		/// request's comments, escalation log entries with action_id 0, attachments and held UDF
		/// rows.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("ws_delete_web_input")]
		public virtual c__ws_result ws_delete_web_input(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id)
		{
			PBLong ws_status=default(PBLong);
			PBLong found=default(PBLong);
			PBString ws_message=default(PBString);
			PBString srequest_id=default(PBString);
			PBString werrtext=default(PBString);
			PBBoolean validated=default(PBBoolean);
			c__ws_result ws_result=(c__ws_result)this.CreateInstance(typeof(c__ws_result));
			c__login_result login_result=(c__login_result)this.CreateInstance(typeof(c__login_result));
			login_result=(c__login_result)(c__f_check_login.f_check_login(user_id,password).Clone());
			validated = login_result.validated;
			ws_status = login_result.ws_status;
			ws_message = login_result.ws_message;
			if(validated == false)
			{
				ws_result.ws_status = ws_status;
				ws_result.ws_message = ws_message;
			}
			else
			{
				// sr_comments is matched on key_code, which the query compares with the text form
				// of the id. A request_id of 42 gives "42".
				srequest_id = PBSystemFunctions.String(request_id);
				IPBValue[] delete_args=new IPBValue[1];
				delete_args[ 0]= request_id;
				PBSQL.Delete(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{"delete from sr_web_input where request_id = ",@"
"},delete_args),new IPBValue[]{request_id},c__traveller.GetCurrentApplication().sqlca);
				// Related rows are deleted only after the main row's delete is committed. Each
				// later delete commits or rolls back by itself, so one failing leaves the others'
				// effects in place and does not change the returned status or message.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					// This replaces the login message. For id 42 the later Pos check sees "Success
					// - Request 42 was successfully deleted", which lacks "database", so Stop
					// runs.
					ws_message = "Success - Request " + PBSystemFunctions.String(request_id) + " was successfully deleted";
					// AutoCommit is turned off only after the first commit. The main delete
					// therefore ran under whatever AutoCommit setting sqlca already had.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
					IPBValue[] comments_args=new IPBValue[1];
					comments_args[ 0]= srequest_id;
					PBSQL.Delete(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{"delete from sr_comments where key_code = ",@"
"},comments_args),new IPBValue[]{srequest_id},c__traveller.GetCurrentApplication().sqlca);
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					IPBValue[] escalate_args=new IPBValue[1];
					escalate_args[ 0]= request_id;
					// Only log entries with action_id 0 are removed; entries for other actions of
					// the request stay.
					PBSQL.Delete(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{@"delete from sr_escalate_log
    where request_id = ",@"
    and action_id = 0 
"},escalate_args),new IPBValue[]{request_id},c__traveller.GetCurrentApplication().sqlca);
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					IPBValue[] attach_args=new IPBValue[1];
					attach_args[ 0]= request_id;
					PBSQL.Delete(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{"delete from sr_web_attach where request_id = ",@"
"},attach_args),new IPBValue[]{request_id},c__traveller.GetCurrentApplication().sqlca);
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					IPBValue[] udfs_args=new IPBValue[1];
					udfs_args[ 0]= request_id;
					PBSQL.Delete(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{"delete from sr_web_hold_udfs where request_id = ",@"
"},udfs_args),new IPBValue[]{request_id},c__traveller.GetCurrentApplication().sqlca);
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					IPBValue[] udfs_args_again=new IPBValue[1];
					udfs_args_again[ 0]= request_id;
					PBSQL.Delete(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{"delete from sr_web_hold_udfs where request_id = ",@"
"},udfs_args_again),new IPBValue[]{request_id},c__traveller.GetCurrentApplication().sqlca);
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					}
				}
				else
				{
					// If the main delete fails, it is rolled back and no related rows are touched.
					// The status becomes -1 while the message remains the login message.
					werrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
					ws_status = -1;
				}
				// After a successful delete, the status returned is the one from the login result,
				// and the message is the success text.
				ws_result.ws_status = ws_status;
				ws_result.ws_message = ws_message;
				found = PBSystemFunctions.Pos(ws_message,new PBString("database"));
				if(found == 0)
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
			}
			return ws_result;
		}

		#endregion c__ws_merit_request_fns

		#region c__ws_merit_request_variables

		#endregion c__ws_merit_request_variables

	} // end of class
