/*
 * Two web-service entry points share one pattern: check the caller's user id and password with
 * f_check_login and, if that fails, return only the login status and message. ws_add_request_notes
 * looks up the caller's responsible code and mail id and records one comment against either an
 * action or a request. It then stores any attachments and sends one notification per requested
 * note type, using parallel input arrays indexed together. ws_get_workflow_v5 rejects a call that
 * names no service, request or function code and no request id, and otherwise takes its whole
 * result from a workflow object. Both methods, on the validated path, call PBSQL.Stop on the
 * application's sqlca transaction when the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request:PBNonVisualObject
{
	#region User-Defined Functions
	#region ws_add_request_notes
	/// <summary>
	/// Returns a c__ws_result whose ws_message reports the outcome; on a failed login the result
	/// carries only the login status and message.
	/// </summary>
	[PBFunctionAttribute("ws_add_request_notes", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_add_request_notes(PBString user_id, PBString password, c__notes_input a_notes_input)
	{
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l_request_id = PBLong.DefaultValue;
		PBLong l_action_id = PBLong.DefaultValue;
		PBLong l_rc = PBLong.DefaultValue;
		PBLong i = PBLong.DefaultValue;
		PBLong j = PBLong.DefaultValue;
		PBLong k = PBLong.DefaultValue;
		PBLong l_comment_id = PBLong.DefaultValue;
		PBString l_ws_message = PBString.DefaultValue;
		PBString l_note_type = PBString.DefaultValue;
		PBString l_notify_text = PBString.DefaultValue;
		PBString l_resp_code = PBString.DefaultValue;
		PBString l_resp_desc = PBString.DefaultValue;
		PBUnboundedStringArray l_notify_name_type = new PBUnboundedStringArray();
		PBUnboundedStringArray l_notify_name_code = new PBUnboundedStringArray();
		PBUnboundedStringArray l_notify_name = new PBUnboundedStringArray();
		PBUnboundedStringArray l_notify_to = new PBUnboundedStringArray();
		PBUnboundedStringArray l_attachment = new PBUnboundedStringArray();
		PBUnboundedStringArray l_attach_description = new PBUnboundedStringArray();
		PBString l_note_fail = PBString.DefaultValue;
		PBString l_email_from_type = PBString.DefaultValue;
		PBString l_email_from = PBString.DefaultValue;
		PBUnboundedStringArray l_note_types = new PBUnboundedStringArray();
		PBString l_email_subject = PBString.DefaultValue;
		PBString l_link_to = PBString.DefaultValue;
		PBString l_manual_ind = PBString.DefaultValue;
		PBString email_type_bk = PBString.DefaultValue;
		PBString l_mobile_no = PBString.DefaultValue;
		PBUnboundedStringArray l_notify_attach = new PBUnboundedStringArray();
		PBUnboundedStringArray l_email_type = new PBUnboundedStringArray();
		PBString l_attach_file = PBString.DefaultValue;
		PBUnboundedStringArray l_file_attach = new PBUnboundedStringArray();
		PBString l_reason_type = PBString.DefaultValue;
		PBString l_mail_id = PBString.DefaultValue;
		PBString l_notify_to_item = PBString.DefaultValue;
		PBString l_notify_name_type_item = PBString.DefaultValue;
		PBString l_notify_name_code_item = PBString.DefaultValue;
		PBString l_notify_name_item = PBString.DefaultValue;
		PBString l_notify_attach_item = PBString.DefaultValue;
		PBString l_notify_result = PBString.DefaultValue;
		PBBoolean l_validated = PBBoolean.DefaultValue;
		c__nvo_notes l_nvo_notes= null;
		c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result l_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__notes_input l_notes_input = (c__notes_input)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_input));
#region Code
		// The login result is read only through the cloned value, so the validated flag, status
		// and message below all come from this one call.
		l_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		l_validated = l_login_result.validated;
		l_ws_status = l_login_result.ws_status;
		l_ws_message = l_login_result.ws_message;
		// A failed login skips every lookup, insert and notification, so nothing is written for
		// unauthenticated callers.
		if (l_validated == new PBBoolean(false))
		{
			l_ws_result.ws_message = l_ws_message;
			l_ws_result.ws_status = l_ws_status;
		}
		else
		{
			l_nvo_notes = (c__nvo_notes)this.CreateInstance(typeof(c__nvo_notes));
			IPBValue[] l_select_into = new IPBValue[]{l_resp_code, l_mail_id};
			// Matches user_id case-insensitively by upper-casing both sides; responsible_code and
			// mail_id feed the comment insert and the notifications.
			DBStatement l_select = new DBStatement(new DBStatement(new string[]{"select responsible_code,mail_id     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_select, new IPBValue[]{user_id}, l_select_into, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			l_resp_code = (PBString)l_select_into[0];
			l_mail_id = (PBString)l_select_into[1];
			l_notes_input = (c__notes_input)PBSystemFunctions.PBClone((PBPowerObject)a_notes_input);
			l_request_id = l_notes_input.request_id;
			// The request id as a string is the key used for a request-level comment when no
			// action id is given.
			l_resp_desc = PBSystemFunctions.String((PBAny)(l_request_id));
			l_action_id = l_notes_input.action_id;
			l_note_types.AssignFrom(l_notes_input.note_type);
			l_notify_text = l_notes_input.comment;
			l_notify_to.AssignFrom(l_notes_input.notify_to);
			l_notify_name_type.AssignFrom(l_notes_input.notify_name_type);
			l_notify_name_code.AssignFrom(l_notes_input.notify_name_code);
			l_notify_name.AssignFrom(l_notes_input.notify_name);
			l_attachment.AssignFrom(l_notes_input.attachment);
			l_attach_description.AssignFrom(l_notes_input.attach_description);
			l_email_type.AssignFrom(l_notes_input.email_type);
			l_notify_attach.AssignFrom(l_notes_input.notify_attach_file_arr);
			l_reason_type = l_notes_input.reason_type;
			// Only a non-null, non-empty comment is base64-decoded; an empty or null comment is
			// passed on unchanged.
			if (!(PBSystemFunctions.IsNull(l_notify_text)| l_notify_text == new PBString("")))
			{
			    l_notify_text = c__f_decode_base64_string.f_decode_base64_string(l_notify_text);
			}
			l_note_fail = new PBString("");
			if (PBSystemFunctions.UpperBound(l_notify_attach) > new PBInt(0))
			{
				i = new PBInt(1);
				for(;i <= PBSystemFunctions.UpperBound(l_notify_attach);i += 1)
				{
					l_attach_file = (PBString)((PBArray)(l_notify_attach))[i];
					// Pos is run on the upper-cased name, so "edms_" matches too.
					k = PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_attach_file), new PBString("EDMS_"), new PBInt(1));
					if (k > new PBInt(0))
					{
						// Mid from position 6 drops the first five characters, so "EDMS_123.pdf"
						// becomes "123.pdf".
						l_attach_file = PBSystemFunctions.Mid(l_attach_file, new PBInt(6));
						l_note_fail += l_attach_file;
					}
					// j starts at zero and rises once per input entry whether or not the prefix
					// was removed, so l_file_attach keeps the same length and order as
					// notify_attach_file_arr.
					j += new PBInt(1);
					((PBArray)(l_file_attach))[l_file_attach.Extend((int)(j))] = l_attach_file;
				}
			}
			// A null or empty reason type is stored as "General".
			if (PBSystemFunctions.IsNull(l_reason_type)| l_reason_type == new PBString(""))
			{
				l_reason_type = new PBString("General");
			}
			// A positive action id attaches the comment to that action with type "A"; zero or
			// negative falls back to the request with type "R". For example action_id 0 and
			// request_id 42 give key "42" and type "R".
			if (l_action_id > new PBInt(0))
			{
				l_comment_id = c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String((PBAny)(l_action_id)), new PBString("A"), l_reason_type, l_notify_text, l_resp_code);
			}
			else
			{
				l_comment_id = c__f_rs_set_comment.f_rs_set_comment(l_resp_desc, new PBString("R"), l_reason_type, l_notify_text, l_resp_code);
			}
			// Attachments are saved only when the attachment array has entries, and they are
			// linked to the comment id just created.
			if (PBSystemFunctions.UpperBound(l_attachment) > new PBInt(0))
			{
				l_attach_file = l_nvo_notes.uo_note_attachment(l_request_id, l_action_id, l_attachment, l_attach_description, l_notify_text, l_resp_code, l_comment_id);
			}
			if (PBSystemFunctions.UpperBound(l_note_types) > new PBInt(0))
			{
				i = new PBInt(1);
				// Each note type at index i is paired with notify_to, notify_name_type,
				// notify_name_code, notify_name, mobile_no, notify_attach and email_type at the
				// same index, so those arrays need at least as many entries as note_type.
				for(;i <= PBSystemFunctions.UpperBound(l_note_types);i += 1)
				{
					l_note_type = (PBString)((PBArray)(l_note_types))[i];
					l_notify_to_item = (PBString)((PBArray)(l_notify_to))[i];
					l_notify_name_type_item = (PBString)((PBArray)(l_notify_name_type))[i];
					l_notify_name_code_item = (PBString)((PBArray)(l_notify_name_code))[i];
					l_notify_name_item = (PBString)((PBArray)(l_notify_name))[i];
					// These single-valued fields are read again on every pass, so the
					// null-to-empty replacements below apply afresh to each note type.
					l_email_from_type = l_notes_input.email_from_type;
					l_email_from = l_notes_input.email_from;
					l_email_subject = l_notes_input.email_subject;
					l_link_to = l_notes_input.link_to;
					l_manual_ind = l_notes_input.manual_ind;
					l_mobile_no = (PBString)((PBArray)(l_notes_input.mobile_no))[i];
					l_notify_attach_item = (PBString)((PBArray)(l_notes_input.notify_attach))[i];
					email_type_bk = (PBString)((PBArray)(l_notes_input.email_type))[i];
					if (PBSystemFunctions.IsNull(l_email_from_type))
					{
						l_email_from_type = new PBString("");
					}
					if (PBSystemFunctions.IsNull(l_notify_attach_item))
					{
						l_notify_attach_item = new PBString("");
					}
					if (PBSystemFunctions.IsNull(l_link_to))
					{
						l_link_to = new PBString("");
					}
					// The descriptive email type is reduced to a one-letter code, matched without
					// regard to case: "summary" gives "Y", and "STANDARD" or any unrecognised
					// value gives "T". A null value matches the null case and stays null.
					switch(PBSystemFunctions.Upper(email_type_bk))
					{
						case null:
						break;
						case var case2Value0 when case2Value0 == new PBString("FULL"):
							email_type_bk = new PBString("F");
							break;
						case var case2Value1 when case2Value1 == new PBString("SUMMARY"):
							email_type_bk = new PBString("Y");
							break;
						case var case2Value2 when case2Value2 == new PBString("MINIMAL"):
							email_type_bk = new PBString("M");
							break;
						case var case2Value3 when case2Value3 == new PBString("TEXT"):
							email_type_bk = new PBString("T");
							break;
						case var case2Value4 when case2Value4 == new PBString("STANDARD"):
						default:
							email_type_bk = new PBString("T");
							break;
					}
					// Only "X" and the four channel types act; a null note type or any other value
					// sends nothing for that index.
					switch(PBSystemFunctions.Upper(l_note_type))
					{
						case null:
						break;
						case var case3Value0 when case3Value0 == new PBString("X"):
							// When l_file_attach has no entry at index i, l_attach_file keeps
							// whatever value it held before.
							if (i <= PBSystemFunctions.UpperBound(l_file_attach))
							{
								l_attach_file = (PBString)((PBArray)(l_file_attach))[i];
							}
							// The comment id from the earlier insert is the status here; zero or
							// more counts as success.
							l_rc = l_comment_id;
							if (l_rc >= new PBInt(0))
							{
								l_ws_result.ws_message = new PBString("Success - Request comment successfully added to Request ") + PBSystemFunctions.String((PBAny)(l_request_id));
								// This path passes the original attachment array, not the stripped
								// file list, and collects the notifier's text in l_notify_result.
								l_nvo_notes.uo_note_notify_new(l_resp_code, l_mail_id, l_note_type, ref l_notify_result, l_notify_to_item, l_notify_name_type_item, l_notify_name_code_item, l_notify_name_item, l_attachment, l_email_from_type, l_email_from, l_email_subject, l_link_to, l_manual_ind, l_mobile_no, l_notify_attach_item, l_request_id, l_action_id, l_comment_id, email_type_bk, l_reason_type);
								break;
							}
							// A negative comment id means the insert failed, so no notification is
							// sent for this entry.
							l_ws_result.ws_message = new PBString("Error inserting request_comment");
							break;
						case var case3Value1 when case3Value1 == new PBString("EMAIL")| case3Value1 == new PBString("SMS")| case3Value1 == new PBString("NOTES")| case3Value1 == new PBString("MSG"):
							// Channel notes pass the EDMS-stripped file list and hand the decoded
							// comment text by reference.
							l_nvo_notes.uo_note_notify_new(l_resp_code, l_mail_id, l_note_type, ref l_notify_text, l_notify_to_item, l_notify_name_type_item, l_notify_name_code_item, l_notify_name_item, l_file_attach, l_email_from_type, l_email_from, l_email_subject, l_link_to, l_manual_ind, l_mobile_no, l_notify_attach_item, l_request_id, l_action_id, l_comment_id, email_type_bk, l_reason_type);
							// ws_message is set on every channel pass, so with several note types
							// the last one processed sets the returned message.
							l_ws_result.ws_message = l_notify_result;
							break;
						default:
							break;
					}
				}
			}
			// The check uses the message from the login result, not from the note handling above.
			k = PBSystemFunctions.Pos(l_ws_message, new PBString("database"));
			if (k != new PBInt(0))
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return l_ws_result;
#endregion
	}
	#endregion

	#region ws_get_workflow_v5
	/// <summary>
	/// Returns a c__workflow_v5 built by c__nvo_workflow, or one carrying only a status and message
	/// when login fails or no identifier is given.
	/// </summary>
	[PBFunctionAttribute("ws_get_workflow_v5", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__workflow_v5 ws_get_workflow_v5(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBLong request_id)
	{
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l = PBLong.DefaultValue;
		PBString l_request_id = PBString.DefaultValue;
		PBString l_ws_message = PBString.DefaultValue;
		PBBoolean l_validated = PBBoolean.DefaultValue;
		c__nvo_workflow l_nvo_workflow= null;
		c__workflow_v5 l_workflow_v5 = (c__workflow_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__workflow_v5));
		c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
#region Code
l_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
l_validated = l_login_result.validated;
l_ws_status = l_login_result.ws_status;
l_request_id = PBSystemFunctions.String((PBAny)(request_id));
l_ws_message = l_login_result.ws_message;
if (l_validated == new PBBoolean(false))
{
	l_workflow_v5.ws_status = l_ws_status;
	l_workflow_v5.ws_message = l_ws_message;
}
else
{
	// With the non-short-circuit &, all four checks run; the call is rejected only when every code
	// is empty and request_id is 0, so any single identifier lets it through.
	if (service_code == new PBString("") & request_code == new PBString("") & function_code == new PBString("") & request_id == new PBInt(0))
	{
		// Status -1 with a fixed message marks a call that supplied nothing to look up.
		l_workflow_v5.ws_status = new PBInt(-1);
		l_workflow_v5.ws_message = new PBString("Error - No SRF or request id supplied!");
	}
	else
	{
		l_nvo_workflow = (c__nvo_workflow)this.CreateInstance(typeof(c__nvo_workflow));
		// The cloned workflow object replaces the whole result, so its status and message are
		// whatever uo_build_workflow set.
		l_workflow_v5 = (c__workflow_v5)PBSystemFunctions.PBClone((PBPowerObject)l_nvo_workflow.uo_build_workflow(service_code, request_code, function_code, request_id));
	}
	// As in ws_add_request_notes, this runs on every validated call and inspects only the login
	// message.
	l = PBSystemFunctions.Pos(l_ws_message, new PBString("database"));
	if (l != new PBInt(0))
	{
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
}
return l_workflow_v5;
#endregion
	}
	#endregion

	#endregion

}
