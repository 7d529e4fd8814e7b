/*
 * Provides three web-facing operations on a request: changing its description text, changing its
 * instruction text, and reopening it. Each operation first calls f_check_login with the caller's
 * credentials and, if validation fails, returns the login message unchanged. Otherwise it looks up
 * the caller's responsible_code in sr_responsible and makes the change through helper functions or
 * direct SQL. It then records the change with f_rs_write_audit_entry and an event-entry helper.
 * All database work goes through the application's shared sqlca transaction. When the validated
 * path runs to its end, it finishes with a PBSQL.Stop on sqlca unless the login message contains
 * "database".
 */
using static Sybase.PowerBuilder.PBSystemFunctions;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// Replaces a request's description text. The old text is read before the set call so that the
	/// audit entry can record both the old and the new value. The audit entry and the "Changed"
	/// event are written only when f_rs_set_detail_text returns an empty string, which is then
	/// turned into "success". Any non-empty text from the setter is returned to the caller as it
	/// is.
	/// </summary>
	[PBFunctionAttribute("ws_modify_req_description", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_modify_req_description(PBString user_id, PBString password, PBLong request_id, PBString comment_text)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		// On the validated path, ls_result is cleared and then overwritten by the setter's return.
		// The caller therefore gets the login message, the setter's text, or "success".
		PBString ls_message = PBString.DefaultValue, ls_result = PBString.DefaultValue, ls_request_id = PBString.DefaultValue, ls_old_text = PBString.DefaultValue, ls_officer = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;

		// <variable-declarations>
		c__login_result tv_rslogin = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Filled only after a successful save and passed to f_set_event_entry. Its key comes from
		// request_id through AssignFrom, its class is "R", its type is "Changed", and its officer
		// is the caller's responsible_code.
		c__st_event_ret tv_stset = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
		// </variable-declarations>
		
		// <statement>
		tv_rslogin = PBClone(c__f_check_login.f_check_login(user_id, password));
		// </statement>
		
		// <statement>
		lb_validated = tv_rslogin.validated;
		ll_status = tv_rslogin.ws_status;
		// ls_message is kept past the login check because the closing Pos test on it decides
		// whether PBSQL.Stop runs; Pos returns 0 when "database" is absent.
		ls_message = tv_rslogin.ws_message;
		// </statement>
		
		// <statement>
		if ((bool)(lb_validated == new PBBoolean(false)) ) { // IF
			// A failed login returns f_check_login's message directly. No table is read or
			// written, and the PBSQL.Stop call at the end is not reached.
			ls_result = ls_message;
		}
		else
		{
			// <statement>
			Sybase.PowerBuilder.IPBValue[] lv_into = new Sybase.PowerBuilder.IPBValue[] {
				ls_officer};
			// Finds the caller's responsible_code. Both sides are wrapped in upper(), so a user_id
			// of "abc" matches a stored "ABC". The code is used as s_officer on the event entry.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
						"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
						")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[] {
							new DBOutputVarInfo(false)
						}), new IPBValue[]{user_id}, lv_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// The select writes its result into the lv_into array, so the value has to be copied
			// back into ls_officer explicitly.
			ls_officer = (PBString)lv_into[0];
			// </statement>
			
			// <statement>
			ls_request_id = String(request_id);
			// </statement>
			
			// <statement>
			ls_old_text = c__f_rs_get_detail_text.f_rs_get_detail_text(request_id);
			// </statement>
			
			// <statement>
			ls_result = new PBString("");
			// </statement>
			
			// <statement>
			ls_result = c__f_rs_set_detail_text.f_rs_set_detail_text(request_id, comment_text);
			// </statement>
			
			// <statement>
			if ((bool)(ls_result == new PBString("")) ) { // IF
				// <statement>
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(
						ref user_id,
						new PBString("REQUEST"),
						new PBString("DETAIL"),
						new PBString("DESCRIPTION"),
						new PBString("M"),
						ls_request_id,
						ls_old_text,
						comment_text);
				// </statement>
				
				// <statement>
				tv_stset.s_key_id.AssignFrom(request_id);
				// </statement>
				
				// <statement>
				tv_stset.s_class = new PBString("R");
				// </statement>
				
				// <statement>
				tv_stset.s_type = new PBString("Changed");
				// </statement>
				
				// <statement>
				tv_stset.s_desc = new PBString("Basic Details Changed");
				// </statement>
				
				// <statement>
				tv_stset.s_officer = ls_officer;
				// </statement>
				
				// <statement>
				c__f_set_event_entry.f_set_event_entry(tv_stset);
				// </statement>
				
				// <statement>
				ls_result = new PBString("success");
				// </statement>
			} /* end if */
			
			// <statement>
			ll_pos = Pos(ls_message, new PBString("database"));
			// </statement>
			
			// <statement>
			if ((bool)(ll_pos == new PBInt(0)) ) { // IF
				// <statement>
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// </statement>
			} /* end if */
		} /* end if */
		
		// <statement>
		return ls_result;
		// </statement>
	}

	/// <summary>
	/// Follows the same flow as ws_modify_req_description but works on instruction text through
	/// f_rs_get_inst_text and f_rs_set_inst_text, auditing under field "INSTRUCTIONS". An empty
	/// setter result becomes "success", and any other text is returned unchanged. The event written
	/// on success also carries the description "Basic Details Changed".
	/// </summary>
	[PBFunctionAttribute("ws_modify_req_instruction", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_modify_req_instruction(PBString user_id, PBString password, PBLong request_id, PBString comment_text)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		// ls_request_id holds the string form of request_id because the audit entry takes its key
		// as text. ls_old_text holds the instruction text as it was before the set call.
		PBString ls_message = PBString.DefaultValue, ls_result = PBString.DefaultValue, ls_officer = PBString.DefaultValue, ls_old_text = PBString.DefaultValue, ls_request_id = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;

		// <variable-declarations>
		c__login_result tv_rslogin = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Only assigned inside the success branch: the key comes from request_id, class is "R",
		// type is "Changed", and the officer is the caller's responsible_code.
		c__st_event_ret tv_stset = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
		// </variable-declarations>
		
		// <statement>
		tv_rslogin = PBClone(c__f_check_login.f_check_login(user_id, password));
		// </statement>
		
		// <statement>
		lb_validated = tv_rslogin.validated;
		ll_status = tv_rslogin.ws_status;
		// Read again only by the closing Pos check, which runs PBSQL.Stop on sqlca when "database"
		// does not occur in this message.
		ls_message = tv_rslogin.ws_message;
		// </statement>
		
		// <statement>
		if ((bool)(lb_validated == new PBBoolean(false)) ) { // IF
			// On a failed login, the caller gets f_check_login's message, and neither text helper
			// is called.
			ls_result = ls_message;
		}
		else
		{
			// <statement>
			ls_result = new PBString("");
			// </statement>
			
			// <statement>
			ls_request_id = String(request_id);
			// </statement>
			
			// <statement>
			Sybase.PowerBuilder.IPBValue[] lv_into = new Sybase.PowerBuilder.IPBValue[] {
				ls_officer};
			// Case-insensitive lookup of the caller's responsible_code through upper() on both
			// sides. The code becomes s_officer on the event.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
						"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
						")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[] {
							new DBOutputVarInfo(false)
						}), new IPBValue[]{user_id}, lv_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// Copies the selected value back out of the into array.
			ls_officer = (PBString)lv_into[0];
			// </statement>
			
			// <statement>
			ls_old_text = c__f_rs_get_inst_text.f_rs_get_inst_text(request_id);
			// </statement>
			
			// <statement>
			ls_result = c__f_rs_set_inst_text.f_rs_set_inst_text(request_id, comment_text);
			// </statement>
			
			// <statement>
			if ((bool)(ls_result == new PBString("")) ) { // IF
				// <statement>
				ls_result = new PBString("success");
				// </statement>
				
				// <statement>
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(
						ref user_id,
						new PBString("REQUEST"),
						new PBString("DETAIL"),
						new PBString("INSTRUCTIONS"),
						new PBString("M"),
						ls_request_id,
						ls_old_text,
						comment_text);
				// </statement>
				
				// <statement>
				tv_stset.s_key_id.AssignFrom(request_id);
				// </statement>
				
				// <statement>
				tv_stset.s_class = new PBString("R");
				// </statement>
				
				// <statement>
				tv_stset.s_type = new PBString("Changed");
				// </statement>
				
				// <statement>
				tv_stset.s_desc = new PBString("Basic Details Changed");
				// </statement>
				
				// <statement>
				tv_stset.s_officer = ls_officer;
				// </statement>
				
				// <statement>
				c__f_set_event_entry.f_set_event_entry(tv_stset);
				// </statement>
				
				// <statement>
				ls_result = new PBString("success");
				// </statement>
			} /* end if */
			
			// <statement>
			ll_pos = Pos(ls_message, new PBString("database"));
			// </statement>
			
			// <statement>
			if ((bool)(ll_pos == new PBInt(0)) ) { // IF
				// <statement>
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// </statement>
			} /* end if */
		} /* end if */
		
		// <statement>
		return ls_result;
		// </statement>
	}

	/// <summary>
	/// Reopens a request. The request must have at least one unfinalised action. In one manual
	/// transaction, count_only and finalised_ind are set to 'N' and status_code to 'OPEN'. After
	/// the commit, the method writes audit entries, a "Reopen" event and an optional comment, and
	/// can also mail and notify the responsible officer. The result is "SUCCESS" in upper case, the
	/// login message, or one of two fixed failure texts. The helpers called after the commit don't
	/// change ls_result, and their return values are not checked.
	/// </summary>
	[PBFunctionAttribute("ws_reopen_request", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_reopen_request(PBString user_id, PBString password, PBLong request_id, PBString comment_text, PBString email_resp_officer)
	{
		PBLong ll_status = PBLong.DefaultValue, ll_open_actions = PBLong.DefaultValue, ll_sqlcode = PBLong.DefaultValue, ll_pos = PBLong.DefaultValue;
		// ls_no is both the value written to count_only and finalised_ind and the value that
		// count_only is compared against when deciding whether to write the second audit entry.
		PBString ls_result = PBString.DefaultValue, ls_message = PBString.DefaultValue, ls_no = PBString.DefaultValue, ls_status = PBString.DefaultValue, ls_count_only = PBString.DefaultValue, ls_resp_officer = PBString.DefaultValue, ls_officer = PBString.DefaultValue, ls_key = PBString.DefaultValue, ls_log_type = PBString.DefaultValue, ls_table = PBString.DefaultValue, ls_section = PBString.DefaultValue, ls_field = PBString.DefaultValue, ls_old_value = PBString.DefaultValue, ls_new_value = PBString.DefaultValue, ls_text = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// Created before the login check. Its uf_stats_req_rem call comes before the update, and
		// uf_stats_req_new follows on both the commit and the rollback paths, so each rem call is
		// paired with a new call.
		c__u_rs_nvo_req_process tv_reqprocess = null;

		// <variable-declarations>
		c__login_result tv_rslogin = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Event entry passed to f_rs_set_event_entry, with type "Reopen" and description "Reopened
		// by " followed by the looked-up officer description.
		c__st_rs_event_ret tv_streventin = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		// Code lookup input: s_code_no 6 keyed by the caller's officer code. The description
		// returned by f_rs_get_code_desc is reused in the event text.
		c__st_rs_code_ret tv_stcodein = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// Used only when email_resp_officer is "Y". They carry the mail sent to the request's
		// responsible officer and the matching notify entry, whose sender is the caller's code.
		c__st_rs_req_mail tv_stmailrequest = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_notify_ret tv_stnotify = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		// </variable-declarations>
		
		// <statement>
		ls_result = new PBString("SUCCESS");
		// </statement>
		
		// <statement>
		tv_reqprocess = (c__u_rs_nvo_req_process)(CreateInstance(typeof(c__u_rs_nvo_req_process)));
		// </statement>
		
		// <statement>
		tv_rslogin = PBClone(c__f_check_login.f_check_login(user_id, password));
		// </statement>
		
		// <statement>
		lb_validated = tv_rslogin.validated;
		ll_status = tv_rslogin.ws_status;
		// Kept until the end, where Pos looks for "database" in it to decide whether PBSQL.Stop
		// runs.
		ls_message = tv_rslogin.ws_message;
		// </statement>
		
		// <statement>
		if ((bool)(lb_validated == new PBBoolean(false)) ) { // IF
			// A failed login returns the login message; the count query and the update never run.
			ls_result = ls_message;
		}
		else
		{
			// <statement>
			Sybase.PowerBuilder.IPBValue[] lv_into = new Sybase.PowerBuilder.IPBValue[] {
				ll_open_actions};
			// Counts the rows in sr_assigned_to for this request whose finalised_ind is 'N'.
			// Example: two actions, both marked 'Y', give 0, so the method returns "Request must
			// have an open action" before any update or stats call.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
						"select count (action_id)    from sr_assigned_to    where request_id = ",
						"    and finalised_ind = 'N' "}, new IPBValue[]{request_id}), new DBOutputVarInfo[] {
							new DBOutputVarInfo(false)
						}), new IPBValue[]{request_id}, lv_into, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			// Copies the count back out of the into array.
			ll_open_actions = (PBLong)lv_into[0];
			// </statement>
			
			// <statement>
			if ((bool)(ll_open_actions == new PBInt(0)) ) { // IF
				// <statement>
				ls_result = new PBString("Request must have an open action");
				// </statement>
				
				// <statement>
				return ls_result;
				// </statement>
			} /* end if */
			
			// <statement>
			Sybase.PowerBuilder.IPBValue[] SelectInto1 = new Sybase.PowerBuilder.IPBValue[] {
				ls_officer};
			// Finds the caller's officer code by exact user_id equality, with no upper() as in the
			// modify methods. The code is used as the audit user, event officer, comment author
			// and notify sender.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
						"select responsible_code     from sr_responsible    where user_id = ",
						" "}, new IPBValue[]{user_id}), new DBOutputVarInfo[] {
							new DBOutputVarInfo(false)
						}), new IPBValue[]{user_id}, SelectInto1, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// Copies the selected officer code back out of the into array.
			ls_officer = (PBString)SelectInto1[0];
			// </statement>
			
			// <statement>
			Sybase.PowerBuilder.IPBValue[] SelectInto2 = new Sybase.PowerBuilder.IPBValue[] {
				ls_count_only,
				ls_resp_officer};
			// Reads count_only and responsible_code before the update overwrites count_only. The
			// old count_only value decides whether the second audit entry is written, and
			// responsible_code is the mail and notify recipient.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
						"select count_only,responsible_code     from sr_requests    where request_id = ",
						" "}, new IPBValue[]{request_id}), new DBOutputVarInfo[] {
							new DBOutputVarInfo(false), new DBOutputVarInfo(false)
						}), new IPBValue[]{request_id}, SelectInto2, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// Example: a stored count_only of 'Y' differs from ls_no, so a second audit entry
			// records COUNT ONLY changing from "Yes" to "No".
			ls_count_only = (PBString)SelectInto2[0];
			ls_resp_officer = (PBString)SelectInto2[1];
			// </statement>
			
			// <statement>
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// </statement>
			
			// <statement>
			ls_no = new PBString("N");
			// </statement>
			
			// <statement>
			ls_status = new PBString("OPEN");
			// </statement>
			
			// <statement>
			tv_reqprocess.uf_stats_req_rem(request_id);
			// </statement>
			
			// <statement>
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = 
				new PBBoolean(false);
			// </statement>
			
			// <statement>
			PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new[] {
						"update sr_requests    SET count_only = ",
						",   finalised_ind = ",
						",   status_code = ",
						"    WHERE request_id = ",
						" "}, new IPBValue[]{ls_no, ls_no, ls_status, request_id}), new IPBValue[]{ls_no, ls_no, ls_status, request_id}, c__traveller.GetCurrentApplication().sqlca);
			// </statement>
			
			// <statement>
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// </statement>
			
			// <statement>
			if ((bool)(ll_sqlcode != new PBInt(0)) || (bool)(c__traveller.GetCurrentApplication().sqlca.SQLNRows == new PBInt(0)) ) { // IF
				// A nonzero SQLCode or zero affected rows counts as failure. Example: a request_id
				// with no row in sr_requests gives SQLNRows 0. The transaction is rolled back, and
				// AutoCommit is set back to true so later statements on the shared sqlca run as
				// before.
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				// Pairs with the uf_stats_req_rem call made before the update, so the early return
				// does not skip it.
				tv_reqprocess.uf_stats_req_new(request_id);
				return new PBString("Request could not be reopened");
			} /* end if */
			// </statement>
			
			// <statement>
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// </statement>
			
			// <statement>
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// </statement>
			
			// <statement>
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = 
				new PBBoolean(true);
			// </statement>
			
			// <statement>
			tv_reqprocess.uf_stats_req_new(request_id);
			// </statement>
			
			// <statement>
			ls_key = String(request_id);
			// </statement>
			
			// <statement>
			ls_log_type = new PBString("M");
			// </statement>
			
			// <statement>
			ls_table = new PBString("REQUEST");
			// </statement>
			
			// <statement>
			ls_section = new PBString("DETAIL");
			// </statement>
			
			// <statement>
			ls_field = new PBString("FINALISED IND");
			// </statement>
			
			// <statement>
			ls_old_value = new PBString("Yes");
			// </statement>
			
			// <statement>
			ls_new_value = new PBString("No");
			// </statement>
			
			// <statement>
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(
					ref ls_officer,
					ls_table,
					ls_section,
					ls_field,
					ls_log_type,
					ls_key,
					ls_old_value,
					ls_new_value);
			// </statement>
			
			// <statement>
			if ((bool)(ls_no != ls_count_only) ) { // IF
				// <statement>
				ls_field = new PBString("COUNT ONLY");
				// </statement>
				
				// <statement>
				ls_old_value = new PBString("Yes");
				// </statement>
				
				// <statement>
				ls_new_value = new PBString("No");
				// </statement>
				
				// <statement>
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(
						ref ls_officer,
						ls_table,
						ls_section,
						ls_field,
						ls_log_type,
						ls_key,
						ls_old_value,
						ls_new_value);
				// </statement>
			} /* end if */
			
			// <statement>
			tv_streventin.s_key_id.AssignFrom(request_id);
			// </statement>
			
			// <statement>
			tv_streventin.s_class = new PBString("R");
			// </statement>
			
			// <statement>
			tv_streventin.s_type = new PBString("Reopen");
			// </statement>
			
			// <statement>
			tv_stcodein.s_code_no = new PBInt(6);
			// </statement>
			
			// <statement>
			tv_stcodein.s_key1 = ls_officer;
			// </statement>
			
			// <statement>
			ls_old_value = c__f_rs_get_code_desc.f_rs_get_code_desc(tv_stcodein);
			// </statement>
			
			// <statement>
			ls_text = new PBString("Reopened by ") + ls_old_value;
			// </statement>
			
			// <statement>
			tv_streventin.s_desc = ls_text;
			// </statement>
			
			// <statement>
			tv_streventin.s_officer = ls_officer;
			// </statement>
			
			// <statement>
			c__f_rs_set_event_entry.f_rs_set_event_entry(tv_streventin);
			// </statement>
			
			// <statement>
			if ((bool)(IsNull(comment_text)) ) { // IF
				// Turns a null comment into an empty string so that the empty check that follows
				// treats it like no comment, and f_rs_set_comment is skipped.
				comment_text = new PBString("");
			} /* end if */
			
			// <statement>
			if ((bool)(comment_text == new PBString("")) ) { // IF
			}
			else
			{
				// <statement>
				ls_text = String(request_id);
				// </statement>
				
				// <statement>
				c__f_rs_set_comment.f_rs_set_comment(ls_text,
						new PBString("R"),
						new PBString("Reopen"),
						comment_text,
						ls_officer);
				// </statement>
			} /* end if */
			
			// <statement>
			if ((bool)(email_resp_officer == new PBString("Y")) ) { // IF
				// <statement>
				tv_stmailrequest.s_officer_id = ls_resp_officer;
				// </statement>
				
				// <statement>
				tv_stmailrequest.s_req_id = request_id;
				// </statement>
				
				// <statement>
				tv_stmailrequest.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id,
						new PBInt(0),
						new PBString("This Request  has been Reopened."),
						new PBString(""),
						new PBString("Y"));
				// </statement>
				
				// <statement>
				tv_stmailrequest.s_reason = new PBString("Request has been reopened");
				// </statement>
				
				// <statement>
				tv_stmailrequest.s_officer_type = new PBString("R");
				// </statement>
				
				// <statement>
				c__f_rs_send_mail.f_rs_send_mail(tv_stmailrequest);
				// </statement>
				
				// <statement>
				tv_stnotify.s_request_id = request_id;
				// </statement>
				
				// <statement>
				tv_stnotify.s_action_id = new PBInt(0);
				// </statement>
				
				// <statement>
				tv_stnotify.s_officer_code = ls_resp_officer;
				// </statement>
				
				// <statement>
				tv_stnotify.s_officer_type = new PBString("R");
				// </statement>
				
				// <statement>
				tv_stnotify.s_log_type = new PBString("M");
				// </statement>
				
				// <statement>
				tv_stnotify.s_comments = new PBString("The Request has been Reopened.");
				// </statement>
				
				// <statement>
				tv_stnotify.s_auto_ind = new PBString("N");
				// </statement>
				
				// <statement>
				tv_stnotify.s_class = new PBString("R");
				// </statement>
				
				// <statement>
				tv_stnotify.s_sender_code = ls_officer;
				// </statement>
				
				// <statement>
				c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref tv_stnotify);
				// </statement>
			} /* end if */
			
			// <statement>
			ll_pos = Pos(ls_message, new PBString("database"));
			// </statement>
			
			// <statement>
			if ((bool)(ll_pos == new PBInt(0)) ) { // IF
				// <statement>
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// </statement>
			} /* end if */
		} /* end if */
		
		// <statement>
		return ls_result;
		// </statement>
	}
}
