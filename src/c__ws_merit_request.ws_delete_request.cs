/*
 * Deletes a service request and all rows that depend on it, once the caller's login is checked.
 * The caller's responsible code and the request's header codes are read first. The request's
 * assigned actions are then gathered through a cursor, and each action's dependent rows are
 * deleted one by one, with an optional email to each action officer. Next come the request-level
 * tables, the suspend texts found through sr_suspend_det, and the sr_requests row itself. Last, an
 * audit entry is written from the header codes read earlier, and the responsible officer can be
 * emailed. Each delete is committed or rolled back on its own, so a failed statement leaves
 * earlier deletions in place.
 */
#nullable enable
#pragma warning disable CS1591
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
	[PBFunctionAttribute("ws_delete_request", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_delete_request(PBString user_id, PBString password, PBLong request_id, PBString comment_text, PBString email_act_officers, PBString email_resp_officer)
	{
		PBLong l_status = PBLong.DefaultValue;
		PBUnboundedLongArray la_id = new PBUnboundedLongArray();
		PBLong l_action_id = PBLong.DefaultValue;
		PBLong l_tcount = PBLong.DefaultValue;
		PBLong li = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		PBUnboundedLongArray fa_id = new PBUnboundedLongArray();
		PBLong l_fid = PBLong.DefaultValue;
		PBLong l_task = PBLong.DefaultValue;
		PBString serr_message = PBString.DefaultValue;
		PBString ls_return = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBString ls_log_key = PBString.DefaultValue;
		PBUnboundedStringArray sa_officer = new PBUnboundedStringArray();
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_resp_officer = PBString.DefaultValue;
		PBString ls_responsibledesc = PBString.DefaultValue;
		PBString ls_suspend_txt = PBString.DefaultValue;
		PBUnboundedStringArray sa_send = new PBUnboundedStringArray();
		PBString ls_active = PBString.DefaultValue;
		PBString ls_responsibility_code = PBString.DefaultValue;
		PBString ls_audit_text = PBString.DefaultValue;
		PBString ls_new = PBString.DefaultValue;
		PBBoolean ib_validated = PBBoolean.DefaultValue;
		c__login_result lsta_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__st_rs_code_ret lsta_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_req_mail lsta_email = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		DBCursor jc_requests_to_delete = null!;
		DBCursor jc_actions_to_delete = null!;
	
		// f_check_login supplies the validated flag, status and message; the result is cloned into
		// lsta_login before its fields are read.
		lsta_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	
		ib_validated = lsta_login.validated;
		l_status = lsta_login.ws_status;
		serr_message = lsta_login.ws_message;
	
		// When validation fails, the login message is returned as is and nothing has been read or
		// deleted yet.
		if ((bool)(ib_validated == false))
		{
			return serr_message;
		}
	
		// Every select, cursor, delete, commit and rollback below runs on this one shared
		// transaction object, so the AutoCommit changes later on carry over between statements.
		var sqlca = c__traveller.GetCurrentApplication().sqlca;
		IPBValue[] a_vars = new IPBValue[1];
		a_vars[0] = ls_responsibility_code;
		// The caller's user_id is matched without regard to case. The responsible code found here
		// is only used as the first argument of the audit entry at the end.
		DBStatement a_statement = new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[1] { user_id });
		DBOutputVarInfo[] a_output = new DBOutputVarInfo[1];
		a_output[0] = new DBOutputVarInfo(false);
		IPBValue[] a_args = new IPBValue[1];
		a_args[0] = user_id;
		// The a_vars slots are filled with the current variable values, and the selected columns
		// are read back out of the same slots after the call.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(a_statement, a_output), a_args, a_vars, new PBDataType[] { PBDataType.String }, sqlca);
		ls_responsibility_code = (PBString)a_vars[0];
	
		IPBValue[] a_vars2 = new IPBValue[4];
		a_vars2[0] = ls_service;
		a_vars2[1] = ls_request_code;
		a_vars2[2] = ls_function_code;
		a_vars2[3] = ls_resp_officer;
		// The header codes are read now because the sr_requests row is deleted further down. They
		// are still needed afterwards for the audit text and the responsible officer's email.
		DBStatement a_statement2 = new DBStatement(new string[] { "select service_code,request_code,function_code,responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[1] { request_id });
		DBOutputVarInfo[] a_output2 = new DBOutputVarInfo[4];
		a_output2[0] = new DBOutputVarInfo(false);
		a_output2[1] = new DBOutputVarInfo(false);
		a_output2[2] = new DBOutputVarInfo(false);
		a_output2[3] = new DBOutputVarInfo(false);
		IPBValue[] a_args2 = new IPBValue[1];
		a_args2[0] = request_id;
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(a_statement2, a_output2), a_args2, a_vars2, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, sqlca);
		ls_service = (PBString)a_vars2[0];
		ls_request_code = (PBString)a_vars2[1];
		ls_function_code = (PBString)a_vars2[2];
		ls_resp_officer = (PBString)a_vars2[3];
	
		// Three parallel 1-based arrays are filled from this cursor: la_id gets action_id,
		// sa_officer gets responsible_code and sa_send gets finalised_ind. For example, two rows
		// (17,"OFF1","N") and (42,"OFF2","Y") give la_id = [17,42], sa_officer = ["OFF1","OFF2"]
		// and sa_send = ["N","Y"].
		jc_actions_to_delete = new DBCursor("__DBVARPrefix_c1", new string[] { "select action_id,responsible_code,finalised_ind from sr_assigned_to where request_id = ", " " }, new IPBValue[1] { request_id }, sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, jc_actions_to_delete);
		do
		{
			IPBValue[] ia_vars = new IPBValue[3];
			ia_vars[0] = l_action_id;
			ia_vars[1] = ls_active;
			ia_vars[2] = ls_new;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, jc_actions_to_delete, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String }, ia_vars);
			l_action_id = (PBLong)ia_vars[0];
			ls_active = (PBString)ia_vars[1];
			ls_new = (PBString)ia_vars[2];
	
			// Any nonzero SQLCode after a fetch, whether end of data or an error, ends the loop
			// before the row is stored.
			if (!(bool)(sqlca.SQLCode == 0))
			{
				break;
			}
			l_tcount = l_tcount + 1;
			// Extend grows the unbounded array to l_tcount elements, so each fetched row lands at
			// the next index.
			la_id[la_id.Extend((int)l_tcount)] = l_action_id;
			sa_officer[sa_officer.Extend((int)l_tcount)] = ls_active;
			sa_send[sa_send.Extend((int)l_tcount)] = ls_new;
	
		} while (!(bool)(sqlca.SQLCode != 0));
	
		// The cursor is closed before any deletes, so the loop below works from the in-memory
		// snapshot, not from live rows.
		PBSQL.Close(PBSession.CurrentSession.rtthis, jc_actions_to_delete);
	
		if ((bool)(PBSystemFunctions.UpperBound(la_id) > 0))
		{
			// l_tcount is reused here as the 1-based index into the arrays filled above.
			l_tcount = 1;
			for (; (bool)(l_tcount <= PBSystemFunctions.UpperBound(la_id)); l_tcount = l_tcount + 1)
			{
				l_action_id = (PBLong)la_id[l_tcount];
				ls_suspend_txt = "";
				// The "Action Deleted" body is built before any of this action's rows are removed.
				// It is only used if this action's officer is emailed below.
				ls_suspend_txt = c__f_rs_build_email_body.f_rs_build_email_body(request_id, l_action_id, "Action Deleted", "", "Y");
				// With AutoCommit off, each delete is ended by an explicit Commit or Rollback
				// based on its own SQLCode, so every statement stands or falls alone.
				sqlca.AutoCommit = false;
				// Comments are keyed by the action id as a string, together with key class "A".
				ls_log_key = "A";
				ls_key = PBSystemFunctions.String(l_action_id);
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_comments Where key_code = ", "    and key_class = ", " " }, new IPBValue[2] { ls_key, ls_log_key }), new IPBValue[2] { ls_key, ls_log_key }, sqlca);
				li = sqlca.SQLCode;
				if ((bool)(li == 0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
					sqlca.AutoCommit = true;
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
				}
				ls_log_key = "ACTION";
				sqlca.AutoCommit = false;
				// Audit rows for the action use entity "ACTION" and the same string key.
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from pb_audit WHERE record_key = ", "    and entity = ", " " }, new IPBValue[2] { ls_key, ls_log_key }), new IPBValue[2] { ls_key, ls_log_key }, sqlca);
				li = sqlca.SQLCode;
				if ((bool)(li == 0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
				}
				// ls_key now holds the class code "A", while key_id is bound to the numeric action
				// id. The string key is rebuilt at 191 for sr_request_look.
				ls_key = "A";
				sqlca.AutoCommit = false;
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_event_det WHERE key_id = ", "    and key_class = ", " " }, new IPBValue[2] { l_action_id, ls_key }), new IPBValue[2] { l_action_id, ls_key }, sqlca);
				li = sqlca.SQLCode;
				if ((bool)(li == 0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
				}
				sqlca.AutoCommit = false;
				// The action's own sr_assigned_to row is removed after its comments, audit rows
				// and event details. The text, UDF and lookup rows follow.
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_assigned_to WHERE action_id = ", " " }, new IPBValue[1] { l_action_id }), new IPBValue[1] { l_action_id }, sqlca);
				li = sqlca.SQLCode;
				if ((bool)(li == 0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
				}
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_action_text WHERE action_id = ", " " }, new IPBValue[1] { l_action_id }), new IPBValue[1] { l_action_id }, sqlca);
				li = sqlca.SQLCode;
				if ((bool)(li == 0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
				}
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_act_udf WHERE action_id = ", " " }, new IPBValue[1] { l_action_id }), new IPBValue[1] { l_action_id }, sqlca);
				li = sqlca.SQLCode;
				if ((bool)(li == 0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
				}
				ls_log_key = "ACTION";
				ls_key = PBSystemFunctions.String(l_action_id);
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_request_look WHERE record_key = ", "    and entity = ", " " }, new IPBValue[2] { ls_key, ls_log_key }), new IPBValue[2] { ls_key, ls_log_key }, sqlca);
				li = sqlca.SQLCode;
				if ((bool)(li == 0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
				}
				// An action officer is emailed only when email_act_officers is "Y" and that
				// action's finalised_ind, taken from the same array index, is not "Y".
				if ((bool)(email_act_officers == "Y"))
				{
					ls_new = (PBString)sa_send[l_tcount];
					if ((bool)(ls_new != "Y"))
					{
						ls_officer = (PBString)sa_officer[l_tcount];
						lsta_email.s_officer_id = ls_officer;
						lsta_email.s_req_id = request_id;
						lsta_email.s_message = ls_suspend_txt;
						// The reason is "Request Deleted" even though the message body was built
						// as "Action Deleted".
						lsta_email.s_reason = "Request Deleted";
						c__f_rs_send_mail.f_rs_send_mail(lsta_email);
					}
				}
			}
		}
	
		// From here on, the deletes are keyed by request_id and run whether or not the request had
		// any actions.
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_new_attach WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_new_note_text WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_escalate_log WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_names WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_addrs WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_facilities WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		// The request id is turned into a string and used as the record_key for pb_audit here and
		// for sr_request_look at 312; ls_key does not change in between.
		ls_key = PBSystemFunctions.String(request_id);
		ls_log_key = "REQUEST";
		sqlca.AutoCommit = false;
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from pb_audit WHERE record_key = ", "    and entity = ", " " }, new IPBValue[2] { ls_key, ls_log_key }), new IPBValue[2] { ls_key, ls_log_key }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_wor_batch WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_request_link WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		ls_log_key = "REQUEST";
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_request_look WHERE record_key = ", "    and entity = ", " " }, new IPBValue[2] { ls_key, ls_log_key }), new IPBValue[2] { ls_key, ls_log_key }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		// ls_key now holds the request class "R", and key_id is bound to the numeric request_id.
		ls_key = "R";
		sqlca.AutoCommit = false;
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_event_det WHERE key_id = ", "    and key_class = ", " " }, new IPBValue[2] { request_id, ls_key }), new IPBValue[2] { request_id, ls_key }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
		ls_suspend_txt = "";
		ls_key = "R";
		// Action id 0 builds the request-level "Request Deleted" body. The same text is sent to
		// the responsible officer at the end.
		ls_suspend_txt = c__f_rs_build_email_body.f_rs_build_email_body(request_id, 0, "Request Deleted", "", "Y");
		sqlca.AutoCommit = false;
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_comments WHERE key_code = ", "    and key_class = ", " " }, new IPBValue[2] { request_id, ls_key }), new IPBValue[2] { request_id, ls_key }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		// Each sr_suspend_det row adds two entries to fa_id: sus_txt_id, then act_txt_id. For
		// example, rows (5,9) and (6,0) give fa_id = [5,9,6,0] with l_pos ending at 4.
		l_pos = 0;
		jc_requests_to_delete = new DBCursor("__DBVARPrefix_c2", new string[] { "select sus_txt_id,act_txt_id from sr_suspend_det where request_id = ", " " }, new IPBValue[1] { request_id }, sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, jc_requests_to_delete);
		do
		{
			IPBValue[] ia_vars2 = new IPBValue[2];
			ia_vars2[0] = l_fid;
			ia_vars2[1] = l_task;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, jc_requests_to_delete, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, ia_vars2);
			l_fid = (PBLong)ia_vars2[0];
			l_task = (PBLong)ia_vars2[1];
	
			if (!(bool)(sqlca.SQLCode == 0))
			{
				break;
			}
			l_pos = l_pos + 1;
			fa_id[fa_id.Extend((int)l_pos)] = l_fid;
			l_pos = l_pos + 1;
			fa_id[fa_id.Extend((int)l_pos)] = l_task;
	
		} while (!(bool)(sqlca.SQLCode != 0));
	
		PBSQL.Close(PBSession.CurrentSession.rtthis, jc_requests_to_delete);
		// The detail rows are deleted only after their text ids have been copied into fa_id and
		// the cursor has been closed.
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_suspend_det WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		if ((bool)(PBSystemFunctions.UpperBound(fa_id) > 0))
		{
			l_pos = 1;
			for (; (bool)(l_pos <= PBSystemFunctions.UpperBound(fa_id)); l_pos = l_pos + 1)
			{
				l_fid = (PBLong)fa_id[l_pos];
				// Null or zero ids are skipped, and every other id is deleted from sr_suspend_txt,
				// whichever column it came from. With [5,9,6,0], ids 5, 9 and 6 are deleted and 0
				// is skipped.
				if ((bool)!(PBSystemFunctions.IsNull(l_fid) | l_fid == 0))
				{
					PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_suspend_txt WHERE txt_id = ", " " }, new IPBValue[1] { l_fid }), new IPBValue[1] { l_fid }, sqlca);
					li = sqlca.SQLCode;
					if ((bool)(li == 0))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
					}
				}
			}
		}
	
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_new_reassign WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_manual_act WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		// The main request row is deleted here. A few request-keyed tables are still cleared after
		// it.
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_requests WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_inst_texts WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_det_texts WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_ufields WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_udf WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_timer_tasks WHERE request_id = ", " " }, new IPBValue[1] { request_id }), new IPBValue[1] { request_id }, sqlca);
		li = sqlca.SQLCode;
	
		if ((bool)(li == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, sqlca);
		}
	
		// lsta_code is reused for every lookup and only the named keys are replaced each time. So
		// the code 6 lookup still carries s_key2 and s_key3 from the earlier calls, while its
		// s_key1 is changed to the responsible code.
		lsta_code.s_code_no = 3;
		lsta_code.s_key1 = ls_service;
		// The raw service and request codes are overwritten by their descriptions. From here on,
		// ls_service and ls_request_code hold descriptions, not codes.
		ls_service = c__f_rs_get_code_desc.f_rs_get_code_desc(lsta_code);
	
		lsta_code.s_code_no = 4;
		lsta_code.s_key2 = ls_request_code;
		ls_request_code = c__f_rs_get_code_desc.f_rs_get_code_desc(lsta_code);
	
		// A null or empty function code skips its lookup and stays empty. The audit text then has
		// two spaces in a row, e.g. "Roads Pothole  for Works Reason: duplicate".
		if ((bool)(PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == ""))
		{
			ls_function_code = "";
		}
		else
		{
			lsta_code.s_code_no = 5;
			lsta_code.s_key3 = ls_function_code;
			ls_function_code = c__f_rs_get_code_desc.f_rs_get_code_desc(lsta_code);
		}
	
		lsta_code.s_code_no = 6;
		lsta_code.s_key1 = ls_resp_officer;
		// The description goes into a separate variable, so ls_resp_officer keeps the raw code for
		// the email below.
		ls_responsibledesc = c__f_rs_get_code_desc.f_rs_get_code_desc(lsta_code);
	
		ls_audit_text = ls_service + " " + ls_request_code + " " + ls_function_code + " for " + ls_responsibledesc + " Reason: " + comment_text;
		// The audit entry is written as a "D" action on the request, keyed by the request id as a
		// string, under the caller's responsible code from the first select.
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_responsibility_code, "SITE", "REQUEST", "Request Detail", "D", PBSystemFunctions.String(request_id), ls_audit_text, "");
		if ((bool)(email_resp_officer == "Y"))
		{
			// The responsible officer comes from the request header read before deletion, not from
			// the action rows.
			lsta_email.s_officer_id = ls_resp_officer;
			lsta_email.s_req_id = request_id;
			lsta_email.s_message = ls_suspend_txt;
			lsta_email.s_reason = "Request Deleted";
			c__f_rs_send_mail.f_rs_send_mail(lsta_email);
		}
	
		// Pos returns 0 when "database" does not appear in the login message. Only in that case is
		// the transaction disconnected with Stop.
		li = PBSystemFunctions.Pos(serr_message, "database");
		if ((bool)(li == 0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlca);
		}
		// Once login has been validated, "SUCCESS" is returned whatever the outcome of the
		// individual deletes, lookups and emails.
		ls_return = "SUCCESS";
		return ls_return;
	
	}
}
