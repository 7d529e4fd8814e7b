using Sybase.PowerBuilder;

public partial class c__oblelix : PBNonVisualObject
{
	/// <summary>
	/// Mails the officer in a_responsible_code that the request was recategorised ("request") or
	/// that action a_action_id was removed by it ("action"), with the comment, and logs the
	/// notification against the request with a_officer_code as the sender.
	/// </summary>
	[PBFunction("of_notify_officer", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_notify_officer(PBLong a_request_id, PBLong a_action_id, PBString a_responsible_code, PBString a_officer_code, PBString a_comment_text, PBString a_type)
	{
		PBString ls_text = PBString.DefaultValue;
		c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_notify_ret lstr_notify = (c__st_rs_notify_ret)CreateInstance(typeof(c__st_rs_notify_ret));
		// "action" gives officer type "A" and log type "N"; every other a_type, including an empty
		// or misspelt one, takes the request branch with "R" and "L".
		if ((bool)(a_type == new PBString("action")))
		{
			ls_text = new PBString("Action ") + PBSystemFunctions.String(a_action_id) + new PBString(" has been deleted, the Request has been recategorised.");
			lstr_notify.s_officer_type = new PBString("A");
			lstr_notify.s_log_type = new PBString("N");
		}
		else
		{
			ls_text = new PBString("The Request has been recategorised.");
			lstr_notify.s_officer_type = new PBString("R");
			lstr_notify.s_log_type = new PBString("L");
		}
		lstr_mail.s_officer_id = a_responsible_code;
		lstr_mail.s_sender_code = a_officer_code;
		lstr_mail.s_req_id = a_request_id;
		lstr_mail.s_act_id = a_action_id;
		lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(a_request_id, a_action_id, ls_text, a_comment_text, new PBString(""));
		lstr_mail.s_reason = new PBString("Request has been recategorised");
		// The mail is sent before the log entry is written.
		c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
		lstr_notify.s_request_id = a_request_id;
		lstr_notify.s_action_id = a_action_id;
		lstr_notify.s_officer_code = a_responsible_code;
		lstr_notify.s_sender_code = a_officer_code;
		// The logged comment is the opening text, a CRLF, then the caller's comment, e.g. "The
		// Request has been recategorised.\r\n" followed by a_comment_text.
		lstr_notify.s_comments = ls_text + new PBString("\r\n") + a_comment_text;
		lstr_notify.s_auto_ind = new PBString("N");
		lstr_notify.s_class = new PBString("R");
		c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstr_notify);
	}
}
