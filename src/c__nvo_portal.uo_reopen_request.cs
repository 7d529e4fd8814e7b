/*
 * Reopens a request for the portal user "PORTAL" and returns a status and message. It first reads
 * the request's count-only flag, responsible code and booked time from sr_requests, and returns -1
 * if that select fails. It then turns autocommit off and sets both flags to N, the status to OPEN
 * and the booked date and time from the new due date, rolling back and returning -1 if that update
 * fails. After the commit it writes audit entries, an event, an optional comment and, when asked,
 * a mail and notify entry to the responsible officer. uf_stats_req_rem runs before the update and
 * uf_stats_req_new after it on both the failure and success paths.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_portal : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns a c__ws_result whose ws_status is 0 on success or -1 with "Error - " plus the
	/// database error text.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_reopen_request", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__ws_result uo_reopen_request(Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBString comment_text, Sybase.PowerBuilder.PBString email_resp_officer, Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBDateTime new_req_duedate)
	{
		Sybase.PowerBuilder.PBLong ll_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_success = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_state = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// Set to PORTAL below and used as the user for every audit, event, code lookup, comment
		// and notify call.
		Sybase.PowerBuilder.PBString ls_portal_user = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_key = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_audit_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_entity = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_section = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_field = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_old_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_new_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_comval = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_new_booked_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_new_duedate = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_old_booked_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		c__u_rs_nvo_req_process lnv_request = null;
		// Created through the current session so it is a PowerBuilder instance; only ws_status and
		// ws_message are set.
		c__ws_result l_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_notify_ret lstr_notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		// response information
		ls_success = new Sybase.PowerBuilder.PBString(@"SUCCESS");
		// request object
		lnv_request = (c__u_rs_nvo_req_process)base.CreateInstance(typeof(c__u_rs_nvo_req_process));
		ls_portal_user = new Sybase.PowerBuilder.PBString(@"PORTAL");
		// gather current request details
		{
			// The select writes its output columns into this array in column order: count_only,
			// responsible_code, booked_time.
			Sybase.PowerBuilder.IPBValue[] _sql_temp_var_1 = new Sybase.PowerBuilder.IPBValue[]{
				ls_count_only,
				ls_responsible_code,
				ldt_old_booked_date
			};
			// request_id is bound between the two text fragments; the output types String, String,
			// DateTime match the three columns.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] {
					"select count_only,responsible_code,booked_time "+
					"    from sr_requests "+
					"   where request_id = ",
					" "
				}), (new Sybase.PowerBuilder.IPBValue[] {
					request_id
				})), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), (new Sybase.PowerBuilder.IPBValue[] {
					request_id
				}), _sql_temp_var_1, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
			ls_count_only = (Sybase.PowerBuilder.PBString)_sql_temp_var_1[0];
			ls_responsible_code = (Sybase.PowerBuilder.PBString)_sql_temp_var_1[1];
			ldt_old_booked_date = (Sybase.PowerBuilder.PBDateTime)_sql_temp_var_1[2];
			// The SQL code is saved here and again after the update and commit; a failed select
			// or update stops the later steps.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any nonzero SQLCode, including 100 when no row has this request_id, ends the call;
			// nothing has been written yet, so no rollback is needed.
			if (ll_sqlcode != new Sybase.PowerBuilder.PBLong(0)) {
				l_result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
				l_result.ws_message = new Sybase.PowerBuilder.PBString(@"Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				return l_result;
			}
		}
		// ls_no fills both count_only and finalised_ind and is later compared with the old
		// count_only.
		ls_no = new Sybase.PowerBuilder.PBString(@"N");
		ls_state = new Sybase.PowerBuilder.PBString(@"OPEN");
		// update request state
		lnv_request.uf_stats_req_rem(request_id);
		// Date() drops the time and DateTime() of a date gives midnight, so a due date of day D at
		// 14:30 stores booked_date D 00:00 while booked_time keeps 14:30.
		ldt_new_booked_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(new_req_duedate));
		ldt_new_duedate = new_req_duedate;
		// With autocommit off the update stays open until the rollback or commit below; both paths
		// set autocommit back to true.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
		{
			// Values are in the same order as the placeholders in the SQL fragments.
			Sybase.PowerBuilder.IPBValue[] _sql_temp_var_2 = new Sybase.PowerBuilder.IPBValue[]{
				ls_no,
				ls_no,
				ls_state,
				ldt_new_booked_date,
				ldt_new_duedate,
				request_id
			};
			PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement((new string[] {
					"update sr_requests "+
					"   SET count_only = ",
					",   finalised_ind = ",
					",   status_code = ",
					",   booked_date = ",
					",   booked_time = ",
					"    WHERE request_id = ",
					" "
				}), (new Sybase.PowerBuilder.IPBValue[] {
					ls_no,
					ls_no,
					ls_state,
					ldt_new_booked_date,
					ldt_new_duedate,
					request_id
				})), _sql_temp_var_2, c__traveller.GetCurrentApplication().sqlca);
		}
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// On failure the update is rolled back, autocommit is restored and uf_stats_req_new still
		// runs, matching the call made before the update.
		if (ll_sqlcode != new Sybase.PowerBuilder.PBLong(0)) {
			l_result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
			l_result.ws_message = new Sybase.PowerBuilder.PBString(@"Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
			lnv_request.uf_stats_req_new(request_id);
			return l_result;
		}
		// committ changes
		PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Autocommit is restored before the audit, event, comment and mail helpers run.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
		lnv_request.uf_stats_req_new(request_id);
		// write audit
		ls_key = Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		// Type, entity, section and key are shared by all three audit calls below; only the field
		// and the old and new values change.
		ls_audit_type = new Sybase.PowerBuilder.PBString(@"M");
		ls_entity = new Sybase.PowerBuilder.PBString(@"REQUEST");
		ls_section = new Sybase.PowerBuilder.PBString(@"DETAIL");
		ls_field = new Sybase.PowerBuilder.PBString(@"FINALISED IND");
		// The finalised entry is always written as Yes to No, without reading the stored
		// finalised_ind.
		ls_old_value = new Sybase.PowerBuilder.PBString(@"Yes");
		ls_new_value = new Sybase.PowerBuilder.PBString(@"No");
		// write audit entry
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_portal_user, ls_entity, ls_section, ls_field, ls_audit_type, ls_key, ls_old_value, ls_new_value);
		// Only a stored count_only other than N gets an entry; for example Y writes Yes to No,
		// while N writes nothing.
		if (ls_no != ls_count_only) {
			ls_field = new Sybase.PowerBuilder.PBString(@"COUNT ONLY");
			ls_old_value = new Sybase.PowerBuilder.PBString(@"Yes");
			ls_new_value = new Sybase.PowerBuilder.PBString(@"No");
			// write audit
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_portal_user, ls_entity, ls_section, ls_field, ls_audit_type, ls_key, ls_old_value, ls_new_value);
		}
		// The new due date, time included, is compared with the old booked_time. Both are written
		// as dd-mm-yyyy hh:mm, where mm after hh is minutes.
		if (ldt_new_duedate != ldt_old_booked_date) {
			ls_field = new Sybase.PowerBuilder.PBString(@"Due Date");
			ls_old_value = Sybase.PowerBuilder.PBSystemFunctions.String(ldt_old_booked_date, new Sybase.PowerBuilder.PBString(@"dd-mm-yyyy hh:mm"));
			ls_new_value = Sybase.PowerBuilder.PBSystemFunctions.String(ldt_new_duedate, new Sybase.PowerBuilder.PBString(@"dd-mm-yyyy hh:mm"));
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_portal_user, ls_entity, ls_section, ls_field, ls_audit_type, ls_key, ls_old_value, ls_new_value);
		}
		// update event log
		lstr_event.s_key_id.AssignFrom(request_id);
		lstr_event.s_class = new Sybase.PowerBuilder.PBString(@"R");
		lstr_event.s_type = new Sybase.PowerBuilder.PBString(@"Reopen");
		// Code table 6 is looked up with key PORTAL, and its description follows "Reopened by " in
		// the event text.
		lstr_code.s_code_no = new Sybase.PowerBuilder.PBInt(6);
		lstr_code.s_key1 = ls_portal_user;
		// ls_old_value is reused here to hold the code description.
		ls_old_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
		ls_comval = new Sybase.PowerBuilder.PBString(@"Reopened by ") + ls_old_value;
		lstr_event.s_desc = ls_comval;
		lstr_event.s_officer = ls_portal_user;
		c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
		// write comment
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_text)) {
			// Mapping null to empty lets the single empty test below skip both null and blank
			// comments.
			comment_text = new Sybase.PowerBuilder.PBString(@"");
		}
		if (comment_text == new Sybase.PowerBuilder.PBString(@"")) {
		} else {
			// The comment is keyed by the request id as a string, with class R and type Reopen.
			ls_comval = Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
			c__f_rs_set_comment.f_rs_set_comment(ls_comval, new Sybase.PowerBuilder.PBString(@"R"), new Sybase.PowerBuilder.PBString(@"Reopen"), comment_text, ls_portal_user);
		}
		// email the respondent officer if requried
		if (email_resp_officer == new Sybase.PowerBuilder.PBString(@"Y")) {
			// email
			lstr_mail.s_officer_id = ls_responsible_code;
			// Only an exact "Y" reaches this block; the mail goes to the responsible_code read by
			// the first select.
			lstr_mail.s_req_id = request_id;
			lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, new Sybase.PowerBuilder.PBLong(0), new Sybase.PowerBuilder.PBString(@"This Request  has been Reopened."), new Sybase.PowerBuilder.PBString(@""), new Sybase.PowerBuilder.PBString(@"Y"));
			// s_reason and s_officer_type R go into the mail record with the body built above.
			lstr_mail.s_reason = new Sybase.PowerBuilder.PBString(@"Request has been reopened");
			lstr_mail.s_officer_type = new Sybase.PowerBuilder.PBString(@"R");
			c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
			// add Portal notify entry
			lstr_notify_ret.s_request_id = request_id;
			// The notify entry uses the same officer as the mail, with action 0, log type M and
			// auto indicator N. It is passed by ref to f_rs_write_notify_entry.
			lstr_notify_ret.s_action_id = new Sybase.PowerBuilder.PBLong(0);
			lstr_notify_ret.s_officer_code = ls_responsible_code;
			lstr_notify_ret.s_officer_type = new Sybase.PowerBuilder.PBString(@"R");
			lstr_notify_ret.s_log_type = new Sybase.PowerBuilder.PBString(@"M");
			lstr_notify_ret.s_comments = new Sybase.PowerBuilder.PBString(@"The Request has been Reopened.");
			lstr_notify_ret.s_auto_ind = new Sybase.PowerBuilder.PBString(@"N");
			lstr_notify_ret.s_class = new Sybase.PowerBuilder.PBString(@"R");
			lstr_notify_ret.s_sender_code = ls_portal_user;
			c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstr_notify_ret);
		}
		// The result carries status 0 and the message SUCCESS; a failed select or update gives -1.
		l_result.ws_status = new Sybase.PowerBuilder.PBLong(0);
		l_result.ws_message = ls_success;
		return l_result;
	}
	/// <summary>
	/// Runs the base create first and then fires the constructor event.
	/// </summary>
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override void create()
	{
		base.create();
		// TRIGGEREVENT( this, constructor! )
		this.TriggerEvent(new Sybase.PowerBuilder.PBString(@"constructor"));
	}
	/// <summary>
	/// Fires the destructor event before the base destroy runs.
	/// </summary>
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override void destroy()
	{
		// TRIGGEREVENT( this, destructor! )
		this.TriggerEvent(new Sybase.PowerBuilder.PBString(@"destructor"));
		base.destroy();
	}
	/// <summary>
	/// All setup is left to _init.
	/// </summary>
	public c__nvo_portal()
	{
		_init();
	}
	/// <summary>
	/// A PBAny holding an unbounded any array gives a new instance filled from it, or null when
	/// FromUnboundedAnyArray returns 0 or less. Any other value is cast directly, which throws if
	/// it is not a c__nvo_portal.
	/// </summary>
	public static explicit operator  c__nvo_portal(Sybase.PowerBuilder.PBAny v)
	{
		// Check for anyarray
		if (v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray) {
			Sybase.PowerBuilder.PBUnboundedAnyArray anyarray = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value;
			c__nvo_portal temp = new c__nvo_portal();
			if (temp.FromUnboundedAnyArray(anyarray) > 0)
				return temp;
			else
				return null;
		} else
			return (c__nvo_portal)v.Value;
	}
}
