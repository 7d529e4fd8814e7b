/*
 * Sends a note about a request over one of four channels, chosen by note_type without regard to
 * case. "NOTES" builds an internal mail, sends it, then writes a history entry. "EMAIL" works out
 * the label, subject and event code from reason_type, reads the request's service codes, and can
 * resolve a name id. It then passes everything in one structure to f_rs_gen_notify. "SMS" passes a
 * text message to the same routine, and "MSG" inserts a row into sr_message. Any other note_type
 * does nothing.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_notes : PBNonVisualObject
{
	/// <summary>
	/// Of the inputs, note_type picks the branch and notify_name_type picks the addressing rules.
	/// attach decides whether attachment_arr is sent. request_id, action_id and comment_id are
	/// copied into the records written.
	/// </summary>
	[PBFunction("uo_note_notify_new",PBModifier.Public,PBFunctionType.Function)]
	public virtual PBInt uo_note_notify_new(PBString sender_code, PBString sender_mail_id, PBString note_type, ref PBString notify_message, PBString notify_to_mail_id, PBString notify_name_type, PBString notify_name_code, PBString notify_name, [PBArray(typeof(PBString))]PBUnboundedStringArray attachment_arr, PBString email_from_type, PBString email_from, PBString email_subject, PBString link_to, PBString manual_ind, PBString mobile_no, PBString attach, PBLong request_id, PBLong action_id, PBLong comment_id, PBString email_type, PBString reason_type)
	{
		#region Variable initializations

		PBLong num_ret_val = PBLong.DefaultValue;
		PBLong l_req_id = PBLong.DefaultValue;
		PBLong l_act_id = PBLong.DefaultValue;
		PBLong l_name_id = PBLong.DefaultValue;
		PBLong l_comment_id = PBLong.DefaultValue;
		// Local copy of the caller's attachment list. NOTES and EMAIL pass it on only when attach
		// is "Y".
		PBUnboundedStringArray l_email_attach = new PBUnboundedStringArray();
		PBString l_notify_name_type = PBString.DefaultValue;
		PBString l_notify_name_code = PBString.DefaultValue;
		PBString l_notify_name = PBString.DefaultValue;
		PBString l_m_link = PBString.DefaultValue;
		PBString l_m_email_from_type = PBString.DefaultValue;
		PBString l_email_addr = PBString.DefaultValue;
		PBString l_email_from = PBString.DefaultValue;
		PBString l_email_subject = PBString.DefaultValue;
		PBString l_email_msg = PBString.DefaultValue;
		PBString l_s_service = PBString.DefaultValue;
		PBString l_s_request = PBString.DefaultValue;
		PBString l_s_function = PBString.DefaultValue;
		PBString l_link_to = PBString.DefaultValue;
		PBString l_manual_ind = PBString.DefaultValue;
		PBString l_msg_swith = PBString.DefaultValue;
		PBString l_email_sw = PBString.DefaultValue;
		PBString l_email_label = PBString.DefaultValue;
		PBString l_mobile_no = PBString.DefaultValue;
		PBString l_note_subject = PBString.DefaultValue;
		PBString l_name_like = PBString.DefaultValue;
		PBString l_note_txt = PBString.DefaultValue;
		PBBoolean l_email_sent = PBBoolean.DefaultValue;
		PBDateTime lt_message_send_date = PBDateTime.DefaultValue;
		PBDateTime lt_message_send_time = PBDateTime.DefaultValue;
		PBTransaction l_sql = null;
		
		#endregion

		#region Variable declarations
		// One structure per channel is created on every call. Each branch fills only the
		// structures it needs, and the rest stay at their defaults.
		c__st_rs_req_mail lst_rs_req_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_notify_ret lst_rs_notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_gen_notify_ret lst_rs_gen_notify_ret = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
		// Cursor used only by the EMAIL branch when a "D" recipient has no usable numeric name id.
		DBCursor l_cur_check_name = null;
		
		#endregion
		
		#region Statement block - function body
		
		// Assigning the values to local variables
		l_email_attach.AssignFrom(attachment_arr);
		l_req_id = request_id;
		l_act_id = action_id;
		l_comment_id = comment_id;
		// Defining the DB connection
		l_sql = (PBTransaction)CreateInstance(typeof(PBTransaction));
		l_sql.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		l_sql.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		l_sql.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		l_sql.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		l_sql.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// Upper makes the channel match case-insensitive, so "notes" and "Notes" both take this
		// branch. The comparisons on attach and email_type further down are exact.
		if (PBSystemFunctions.Upper(note_type) == new PBString("NOTES"))
		{
			l_notify_name_type = notify_name_type;
			l_notify_name_code = notify_name_code;
			// Type "A" builds the mail body for the given action and records class "A". Every
			// other type passes action id 0, so the body and the entry refer to the request alone
			// (class "R").
			if (l_notify_name_type == new PBString("A"))
			{
				lst_rs_req_mail.s_message=c__f_rs_build_email_body.f_rs_build_email_body(request_id,action_id,new PBString("Note added to this Request "),notify_message,new PBString("Y"));
				lst_rs_notify_ret.s_class=new PBString("A");//CLass = Action
				lst_rs_notify_ret.s_action_id=action_id;
			}
			else
			{
				lst_rs_req_mail.s_message=c__f_rs_build_email_body.f_rs_build_email_body(request_id,(PBLong)new PBInt(0),new PBString("Note added to this Request "),notify_message,new PBString("Y"));
				lst_rs_notify_ret.s_class = new PBString("R");//CLass = Request
				lst_rs_notify_ret.s_action_id = (PBLong)new PBInt(0);
			}
			// The recipient code and type come straight from the caller. The reason text matches
			// the heading passed to the body builder above.
			lst_rs_req_mail.s_officer_id=l_notify_name_code;
			lst_rs_req_mail.s_req_id=request_id;
			lst_rs_req_mail.s_reason=new PBString("Note added to this Request ");
			lst_rs_req_mail.s_sender_code=sender_code;
			lst_rs_req_mail.s_officer_type=l_notify_name_type;
			// Mail attachments
			if (attach == new PBString("Y"))
			{
				// The attachments are copied into the mail structure only for an exact "Y".
				// Otherwise the structure's own attachment list stays as created.
				lst_rs_req_mail.s_attachments.AssignFrom(l_email_attach);
			}
			
			// The mail is sent before the history entry is built, and the same recipient and
			// request values are reused for that entry.
			c__f_rs_send_mail.f_rs_send_mail(lst_rs_req_mail);
			
			// Creating a system log entry for sending mail
			lst_rs_notify_ret.s_request_id = request_id;
			lst_rs_notify_ret.s_officer_code=l_notify_name_code;
			lst_rs_notify_ret.s_officer_type=l_notify_name_type;
			// Log type "H" with auto indicator "N" marks this as a manually made history entry.
			lst_rs_notify_ret.s_log_type=new PBString("H");
			// This repeats for the log what the branch above decided: every type except "A" is
			// logged as a request-level entry.
			if (l_notify_name_type != new PBString("A"))
			{
				lst_rs_notify_ret.s_class = new PBString("R");
			}
			// Looks up the description in code table 6 keyed by sender_code. So l_notify_name
			// holds the sender's description here, not the recipient's.
			lst_rs_code_ret.s_code_no = new PBInt(6);
			lst_rs_code_ret.s_key1 = sender_code;
			l_notify_name=c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
			// For example, with a sender description D and message M, the comment becomes "Request
			// Note made by D", a line break, a space, then M.
			l_note_subject = new PBString("Request Note made by ") + l_notify_name + new PBString("\r\n ") + notify_message;
			lst_rs_notify_ret.s_comments = l_note_subject;
			lst_rs_notify_ret.s_auto_ind = new PBString("N");
			lst_rs_notify_ret.s_sender_code = sender_code;
			
			// The structure is passed by reference, so the called routine can change it.
			c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lst_rs_notify_ret);
		}
		else if (PBSystemFunctions.Upper(note_type) == new PBString("EMAIL"))
		{
			l_email_sw = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerEmailLink"),new PBString("N"));
			l_m_link = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"),new PBString("TravellerURL"),new PBString("http://traveller.example/"));
			l_m_email_from_type = email_from_type;
			// For "PERSONAL" (any case) the sender's own address is used, and a fixed common
			// sender name replaces a null or empty one. Any other from-type uses email_from as
			// given, with no fallback.
			if (PBSystemFunctions.Upper(l_m_email_from_type) == new PBString("PERSONAL"))
			{
				l_email_from = sender_mail_id;
				if( PBSystemFunctions.IsNull(l_email_from) | l_email_from ==  new PBString(""))
				{
					// If sender mail id is empty then set to common email address
					l_email_from = new PBString("Merit CRM - Traveller");
				}
			}
			else
			{
				l_email_from = email_from;
			}
			l_email_subject = email_subject;
			l_link_to = link_to;
			// Null link and subject become "" so that the later comparisons with "" can succeed.
			// In PowerBuilder a comparison with null is never true.
			if (PBSystemFunctions.IsNull(l_link_to))
			{
				l_link_to = new PBString("");
			}
			if (PBSystemFunctions.IsNull(l_email_subject))
			{
				l_email_subject = new PBString("");
			}
			// Mapping by reason, with event codes: REOPEN gives M, RECATEGORISED and DELETE give
			// L, TASK DELETE gives N, TASK SUSPENDED gives I, TASK ACTIVATED gives E. Anything
			// else gives A, with the note label. A default subject is filled in only when the
			// caller's subject is empty, and the fallback case sets none.
			l_msg_swith=PBSystemFunctions.Upper(reason_type);
			if (l_msg_swith == new PBString("REOPEN"))
			{
				// A positive action id means the reopen concerns a task, otherwise the whole
				// request. For example, request 1234 with action 0 and an empty subject gets the
				// subject "Request 1234 has been reopened".
				if (l_act_id > (PBLong)new PBInt(0))
				{
					l_email_label = new PBString("This Task has been Reopened");
					if (l_email_subject == new PBString(""))
					{
						l_email_subject = new PBString("Task Reopened");
					}
				}
				else
				{
					l_email_label = new PBString("This Request has been ");
					if (l_email_subject == new PBString(""))
					{
						l_email_subject = new PBString("Request ") + PBSystemFunctions.String(l_req_id) + new PBString(" has been reopened");
					}
				}
				lst_rs_gen_notify_ret.s_event = new PBString("M");
			}
			else if (l_msg_swith == new PBString("RECATEGORISED"))
			{
				l_email_label = new PBString("Request has been Recategorised");
				if (l_email_subject == new PBString(""))
				{
					l_email_subject = new PBString("Request ") + PBSystemFunctions.String(l_req_id) + new PBString(" has been recategorised");
				}
				lst_rs_gen_notify_ret.s_event = new PBString("L");
			}
			else if (l_msg_swith == new PBString("DELETE"))
			{
				l_email_label = new PBString("Request has been Deleted");
				if (l_email_subject == new PBString(""))
				{
					l_email_subject = new PBString("Request ") + PBSystemFunctions.String(l_req_id) + new PBString(" has been deleted");
				}
				lst_rs_gen_notify_ret.s_event = new PBString("L");
			}
			else if (l_msg_swith == new PBString("TASK DELETE"))
			{
				l_email_label = new PBString("Task has been Deleted");
				if (l_email_subject == new PBString(""))
				{
					l_email_subject = new PBString("Task  has been deleted");
				}
				lst_rs_gen_notify_ret.s_event = new PBString("N");
			}
			else if (l_msg_swith == new PBString("TASK SUSPENDED"))
			{
				l_email_label = new PBString("Task has been Suspended");
				if (l_email_subject == new PBString(""))
				{
					l_email_subject = new PBString("Task  has been suspended");
				}
				lst_rs_gen_notify_ret.s_event = new PBString("I");
			}
				
			else if (l_msg_swith == new PBString("TASK ACTIVATED"))
			{
				l_email_label = new PBString("Task has been Activated");
				if (l_email_subject == new PBString(""))
				{
					l_email_subject = new PBString("Task  has been activated");
				}
				lst_rs_gen_notify_ret.s_event = new PBString("E");
			}
			else
			{
				l_email_label = new PBString("Note added to this Request");
				lst_rs_gen_notify_ret.s_event = new PBString("A");
			}
			// Email type "T" sends the caller's message unchanged. Any other value goes to the
			// body builder, together with the label chosen above.
			if (email_type == new PBString("T"))
			{
				l_note_txt = notify_message;
			}
			else
			{
				l_note_txt = c__f_rs_build_email_body.f_rs_build_email_body(l_req_id, l_act_id, l_email_label, notify_message, email_type);
			}
			// The built body can come back null. It is turned into "" so the notify structure
			// always carries a string.
			if (PBSystemFunctions.IsNull(l_note_txt))
			{
				l_note_txt = new PBString("");
			}
			l_manual_ind = manual_ind;
			// A null or empty manual indicator defaults to "N" for email. The SMS branch passes
			// manual_ind through unchanged.
			if( PBSystemFunctions.IsNull(l_manual_ind) | l_manual_ind ==  new PBString(""))
			{
				l_manual_ind = new PBString("N");
			}
			// Service, request and function codes of the request
			IPBValue[] l_select_vals = new IPBValue[] { l_s_service, l_s_request, l_s_function };
			// Reads the request's service, request and function codes on the shared sqlca. The
			// values come back through l_select_vals in the order of the select list and are
			// unpacked just below.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { l_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { l_req_id }, l_select_vals, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			l_s_service = (PBString)l_select_vals[0];
			l_s_request = (PBString)l_select_vals[1];
			l_s_function = (PBString)l_select_vals[2];
			l_email_addr = notify_to_mail_id;
			l_notify_name = notify_name;
			l_notify_name_code = notify_name_code;
			l_notify_name_type = notify_name_type;
			// For type "D" the code holds a numeric name id. It is moved into l_name_id and the
			// officer code is cleared, so the recipient is identified by name id rather than
			// officer code.
			if (l_notify_name_type == new PBString("D"))
			{
				l_name_id = PBSystemFunctions.Long(l_notify_name_code);
				l_notify_name_code = new PBString("");
				// An id of 0, for instance from a non-numeric code, triggers a lookup by name and
				// email address. Name "X Y" becomes the pattern "%X Y%", matched against both
				// surname-first and given-names-first forms.
				if (l_name_id == (PBLong)new PBInt(0))
				{
					l_name_like = new PBString("%") + l_notify_name + new PBString("%");
					l_cur_check_name = new DBCursor("__DBVARPrefix_c1", new string[] { "select name_id from sr_new_name    where ((surname + ' ' + given_names)like ", "    or (given_names + ' ' + surname)like ", ")   and email_address = ", " " }, new IPBValue[] { l_name_like, l_name_like, l_email_addr }, c__traveller.GetCurrentApplication().sqlca);
					if (l_cur_check_name == null)
					{
						l_cur_check_name = new DBCursor("__DBVARPrefix_c1", new string[] { "select name_id from sr_new_name    where ((surname + ' ' + given_names)like ", "    or (given_names + ' ' + surname)like ", ")   and email_address = ", " " }, new IPBValue[] { l_name_like, l_name_like, l_email_addr }, c__traveller.GetCurrentApplication().sqlca);
					}
					PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,l_cur_check_name);
					IPBValue[] l_fetch_vals = new IPBValue[] { l_name_id };
					// Only the first matching row is fetched, so with several matches that first
					// one wins. The cursor is closed right after.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,l_cur_check_name,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.Long},l_fetch_vals);
					l_name_id = (PBLong)l_fetch_vals[0];
					PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,l_cur_check_name);
				}
			}
			else
			{
				// A recipient with no type is treated as type "O".
				if (PBSystemFunctions.IsNull(l_notify_name_type) | l_notify_name_type == new PBString(""))
				{
					l_notify_name_type = new PBString("O");
				}
			}
			if (PBSystemFunctions.IsNull(l_notify_name_code))
			{
				l_notify_name_code = new PBString("");
			}
			// Mode "E" marks this as an email. s_officer carries the sender address chosen
			// earlier, while s_officer_code and s_officer_type describe the recipient.
			lst_rs_gen_notify_ret.s_req_id = request_id;
			lst_rs_gen_notify_ret.s_act_id = action_id;
			lst_rs_gen_notify_ret.s_name_id = l_name_id;
			lst_rs_gen_notify_ret.s_mode = new PBString("E");
			lst_rs_gen_notify_ret.s_email_addr = l_email_addr;
			lst_rs_gen_notify_ret.s_subject = l_email_subject;
			lst_rs_gen_notify_ret.s_msg = l_note_txt;
			lst_rs_gen_notify_ret.s_officer_code = l_notify_name_code;
			lst_rs_gen_notify_ret.s_officer = l_email_from;
			lst_rs_gen_notify_ret.s_officer_type = l_notify_name_type;
			lst_rs_gen_notify_ret.s_service = l_s_service;
			lst_rs_gen_notify_ret.s_request = l_s_request;
			lst_rs_gen_notify_ret.s_function = l_s_function;
			lst_rs_gen_notify_ret.s_event_officer = sender_code;
			// Mail attachments
			if (attach == new PBString("Y"))
			{
				lst_rs_gen_notify_ret.s_email_attach.AssignFrom(l_email_attach);
			}
			// Link to the request in outbound email notifications
			lst_rs_gen_notify_ret.s_merit_link = l_link_to;
			lst_rs_gen_notify_ret.s_manual_ind = l_manual_ind;
			lst_rs_gen_notify_ret.s_comment_id = l_comment_id;
			// f_rs_gen_notify returns the filled structure, and a clone of it replaces the local
			// one. Its sent flag and message are then read back.
			lst_rs_gen_notify_ret = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lst_rs_gen_notify_ret));
			l_email_sent = lst_rs_gen_notify_ret.s_email_sent;
			l_email_msg = lst_rs_gen_notify_ret.s_email_msg;
			// A failed send overrides whatever message the routine returned.
			if (l_email_sent == new PBBoolean(false))
			{
				l_email_msg = new PBString("Notification not sent");
			}
		}
		else if (PBSystemFunctions.Upper(note_type) == new PBString("SMS"))
		{
			// Unlike EMAIL, type "D" here only converts the code to a name id. No lookup by name
			// is done when that gives 0.
			l_note_txt = notify_message;
			l_mobile_no = mobile_no;
			l_notify_name = notify_name;
			l_notify_name_code = notify_name_code;
			l_notify_name_type = notify_name_type;
			if (l_notify_name_type == new PBString("D"))
			{
				l_name_id = PBSystemFunctions.Long(l_notify_name_code);
				l_notify_name_code = new PBString("");
			}
			lst_rs_gen_notify_ret.s_req_id = request_id;
			lst_rs_gen_notify_ret.s_act_id = action_id;
			lst_rs_gen_notify_ret.s_name_id = l_name_id;
			// Event "X" with mode "S" marks an SMS. The phone number travels in s_phone_no instead
			// of an email address.
			lst_rs_gen_notify_ret.s_event = new PBString("X");
			lst_rs_gen_notify_ret.s_mode = new PBString("S");
			lst_rs_gen_notify_ret.s_msg = l_note_txt;
			lst_rs_gen_notify_ret.s_officer_code = l_notify_name_code;
			lst_rs_gen_notify_ret.s_officer_type = l_notify_name_type;
			lst_rs_gen_notify_ret.s_event_officer = sender_code;
			lst_rs_gen_notify_ret.s_phone_no = l_mobile_no;
			l_manual_ind = manual_ind;
			lst_rs_gen_notify_ret.s_manual_ind = l_manual_ind;
			lst_rs_gen_notify_ret.s_comment_id = l_comment_id;
			
			lst_rs_gen_notify_ret = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lst_rs_gen_notify_ret));
			
			l_email_sent = lst_rs_gen_notify_ret.s_sms_sent;
			// The routine's SMS message is appended. On failure " SMS not sent" is appended after
			// it, so the text keeps both parts.
			l_email_msg += lst_rs_gen_notify_ret.s_sms_msg;
			if (l_email_sent == new PBBoolean(false))
			{
				l_email_msg += new PBString(" ") + new PBString("SMS not sent");
			}
		}
		else if (PBSystemFunctions.Upper(note_type) == new PBString("MSG"))
		{
			l_notify_name_code = notify_name_code;
			l_notify_name_type = notify_name_type;
			// Recipients of type "D" or "X" get no in-app message, and the method returns at once.
			if (l_notify_name_type == new PBString("D" ) | l_notify_name_type == new PBString("X"))
			{
				return (PBInt)num_ret_val;
			}
			// The date alone goes into sent_date, and the date combined with the current time goes
			// into sent_time.
			lt_message_send_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
			lt_message_send_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now());
			// Autocommit is turned off on the application's shared transaction before the insert.
			// Committing is left to later use of sqlca, since this method issues no commit.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			
			// Each message is stored with type 'P' and read indicator 'N'. The caller's
			// email_subject becomes subject_txt.
			PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new string[] { "insert into sr_message (responsible_code,   request_id,   message_txt,   sent_by_responsible_code,   message_type,   sent_date,   sent_time,   subject_txt,   read_ind,   comment_id)   values (", ",   ", ",   ", ",   ", ",   'P',   ", ",   ", ",   ", ",   'N',   ", ")" }, new IPBValue[] { l_notify_name_code, request_id, notify_message, sender_code, lt_message_send_date, lt_message_send_time, email_subject, comment_id }),new IPBValue[] { l_notify_name_code, request_id, notify_message, sender_code, lt_message_send_date, lt_message_send_time, email_subject, comment_id }, c__traveller.GetCurrentApplication().sqlca);
		}

		// Every branch that finishes normally ends here.
		return (PBInt)num_ret_val;
		#endregion
	}
}
