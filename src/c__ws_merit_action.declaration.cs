/*
 * Reactivates a suspended action for a web-service caller, returning a c__ws_result with a status
 * and message. After the login check passes, it looks up the caller's responsible code, the open
 * suspension end time and the action's current status and booked date/time. It then moves the
 * booked date forward by the days activation comes after the suspension end. The action update is
 * committed first, followed by three audit entries and the closing of the suspension row. The
 * comments text is saved only after that second commit succeeds.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_action : PBNonVisualObject {
	/// <summary>
	/// Parameters are used as given. activate_date supplies both the activation day and time, and
	/// also sets how far the due date moves.
	/// </summary>
	[PBFunctionAttribute("ws_activate_action", PBModifier.None, PBFunctionType.Function)] public virtual c__ws_result ws_activate_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBDateTime activate_date, PBString comments) {
		c__ws_result t_sa_result = null;
		c__login_result t_sa_login_result = null;
		c__st_rs_code_ret t_st_code_ret = null;
		c__nvo_suspend_activate t_sa_sus_act_nvo = null;
	
		PBLong ll_ws_status = PBLong.DefaultValue;
		PBLong ll_text_number = PBLong.DefaultValue;
		PBLong ll_error = PBLong.DefaultValue;
		PBLong ll_days_added = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_error_string = PBString.DefaultValue;
		PBString ls_string_rtn = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_assigned_responsible_code = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_status_code_suspended = PBString.DefaultValue;
		PBString ls_status_code_open = PBString.DefaultValue;
		PBString ls_status_code_now = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_action_detail = PBString.DefaultValue;
		PBString ls_where_updated = PBString.DefaultValue;
		PBString ls_update_msg = PBString.DefaultValue;
		PBString ls_field = PBString.DefaultValue;
		PBString ls_old = PBString.DefaultValue;
		PBString ls_new = PBString.DefaultValue;
		PBString ls_txt_id = PBString.DefaultValue;
		PBString ls_act_txt_id = PBString.DefaultValue;
		PBDateTime ldtt_due_datetime = PBDateTime.DefaultValue;
		PBDateTime ldtt_dt_now = PBDateTime.DefaultValue;
		PBDateTime ldtt_dt_orig_due = PBDateTime.DefaultValue;
		PBDateTime ldtt_time_orig_due = PBDateTime.DefaultValue;
		PBDateTime ldtt_outcome_date = PBDateTime.DefaultValue;
		PBDateTime ldtt_outcome_time = PBDateTime.DefaultValue;
		PBDateTime ldtt_dt_new_due = PBDateTime.DefaultValue;
		PBDateTime ldtt_time_suspend_to = PBDateTime.DefaultValue;
		PBDateTime ldtt_act_date = PBDateTime.DefaultValue;
		PBDateTime ldtt_checkupdate = PBDateTime.DefaultValue;
		PBDate ldt_susp_till = PBDate.DefaultValue;
		PBDate ldt_today = PBDate.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		
		// The login and code-lookup structures are created here so the fields read or filled below
		// exist on every path.
		t_sa_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
		t_sa_login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__login_result));
		t_st_code_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_code_ret));
		/* check login */
		t_sa_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// A failed login returns the checker's own status and message. No query runs and the
		// connection is not stopped on that path.
		lb_validated = t_sa_login_result.validated;
		ll_ws_status = t_sa_login_result.ws_status;
		ls_message = t_sa_login_result.ws_message;
		if ( lb_validated == new PBBoolean(false) ) {
			t_sa_result.ws_status = ll_ws_status;
			t_sa_result.ws_message = ls_message;
		}
		else {
			// Created only on the validated path. Its only use here is the uo_chk_codes call on
			// the request.
			t_sa_sus_act_nvo = (c__nvo_suspend_activate) base.CreateInstance(typeof (c__nvo_suspend_activate));
			/* use responsible_code to write to audit entry */
			DBStatement _sql1 = new DBStatement(new string[] {
				"select responsible_code     from sr_responsible    where upper (user_id)= upper (", 
				")"}, new IPBValue[] {user_id});
			// One output column is declared, matching the single value bound into
			// ls_responsible_code below.
			_sql1 = new DBStatement(_sql1, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			{
				IPBValue[] __b0_bindValue;
				__b0_bindValue = new IPBValue[1] 
					{
						ls_responsible_code
					};
				// The user_id match is case-insensitive on both sides. The result is written later
				// as act_officer when the suspension is closed.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _sql1, new IPBValue[] {user_id}, __b0_bindValue, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_responsible_code = (PBString) __b0_bindValue[0];
			}
			ls_status_code_suspended = new PBString("Y");
			ls_status_code_open = new PBString("N");
			/* get original due dates for action */
			DBStatement _sql2 = new DBStatement(new string[] {
				"select suspend_time     from sr_suspend_det    where request_id = ", 
				"    and action_id = ", 
				"    and open_ind = 'Y' "}, new IPBValue[] {request_id, action_id});
			_sql2 = new DBStatement(_sql2, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			{
				IPBValue[] __b2_bindValue;
				__b2_bindValue = new IPBValue[1] 
					{
						ldtt_time_suspend_to
					};
				// Reads the suspend_time of the request/action's row with open_ind 'Y'. This
				// end-of-suspension time is the base for the day count below.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _sql2, new IPBValue[] {request_id, action_id}, __b2_bindValue, new PBDataType[] {PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
				ldtt_time_suspend_to = (PBDateTime) __b2_bindValue[0];
			}
			ldt_today = PBSystemFunctions.Date(activate_date);
			// ldtt_dt_now keeps only the day of activate_date at midnight; activate_time later
			// receives the full activate_date.
			ldtt_dt_now = PBSystemFunctions.DateTime(ldt_today);
			t_sa_sus_act_nvo.uo_chk_codes(request_id);
			// Status value written to sr_assigned_to. It is also looked up in code table 31 for
			// the audit's new value.
			ls_status_code_now = new PBString("OPEN");
			/* update sr_assigned_to with new values */
			DBStatement _sql3 = new DBStatement(new string[] {
				"select status_code,outcome_date,outcome_time,responsible_code,booked_date,booked_time     from sr_assigned_to    where action_id = ", 
				" "}, new IPBValue[] {action_id});
			_sql3 = new DBStatement(_sql3, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
			{
				IPBValue[] __b4_bindValue;
				__b4_bindValue = new IPBValue[6] 
					{
						ls_status_code,
						ldtt_outcome_date,
						ldtt_outcome_time,
						ls_assigned_responsible_code,
						ldtt_due_datetime,
						ldtt_act_date
					};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _sql3, new IPBValue[] {action_id}, __b4_bindValue, new PBDataType[] {PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
				ls_status_code = (PBString) __b4_bindValue[0];
				ldtt_outcome_date = (PBDateTime) __b4_bindValue[1];
				ldtt_outcome_time = (PBDateTime) __b4_bindValue[2];
				ls_assigned_responsible_code = (PBString) __b4_bindValue[3];
				// booked_date and booked_time land in the fifth and sixth slots. They are copied
				// into the orig_due variables, which serve as the audit's old values and the
				// restore values.
				ldtt_dt_orig_due = (PBDateTime) __b4_bindValue[4];
				ldtt_time_orig_due = (PBDateTime) __b4_bindValue[5];
			}
			// With autocommit off, each update below takes effect only through the explicit Commit
			// or Rollback after it.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			/* process days to add and calculate date new due date */
			ll_days_added = PBSystemFunctions.DaysAfter(PBSystemFunctions.Date(ldtt_time_suspend_to), PBSystemFunctions.Date(activate_date));
			// Only a positive count moves the booking. Activating on or before the suspension end
			// day keeps the original booked date and time.
			if (!( ll_days_added <= new PBInt(0) )) {
				ldtt_checkupdate = c__f_rs_suspend_new_booked_date.f_rs_suspend_new_booked_date(request_id, action_id, ll_days_added, ldtt_time_orig_due);
				// booked_date gets only the day part of the computed value, while booked_time gets
				// the full returned datetime.
				ldtt_dt_new_due = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldtt_checkupdate));
			}
			else {
				ldtt_checkupdate = ldtt_time_orig_due;
				ldtt_dt_new_due = ldtt_dt_orig_due;
			}
			DBStatement _sql4 = new DBStatement(new string[] {
				"update sr_assigned_to    SET status_code = ", 
				",   booked_date = ", 
				",   booked_time = ", 
				"    WHERE action_id = ", 
				" "}, new IPBValue[] {ls_status_code_now, ldtt_dt_new_due, ldtt_checkupdate, action_id});
			PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _sql4, new IPBValue[] {ls_status_code_now, ldtt_dt_new_due, ldtt_checkupdate, action_id}, c__traveller.GetCurrentApplication().sqlca);
			// Any non-zero SQLCode rolls back, returns -1 with the database error text, and skips
			// the audit and suspension steps.
			if (!( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )) {
				ls_error_string = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				t_sa_result.ws_status = new PBInt(-1);
				t_sa_result.ws_message = ls_error_string;
			}
			else {
				// The action update is committed before the audit entries and before the
				// suspension record is closed. A later failure rolls back the suspension update
				// and writes the action's earlier values back.
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				/* write audit entry */
				ls_user_id = user_id;
				// The same user, section, record id and message type are shared by all three audit
				// entries. Only the field name and the old/new values change between them.
				ls_action_detail = new PBString("ACTION");
				ls_where_updated = new PBString("DETAIL");
				ls_update_msg = new PBString("M");
				ls_txt_id = PBSystemFunctions.String(action_id);
				ls_field = new PBString("STATUS");
				// Code table 31 turns the old and new status codes into descriptions. The one
				// structure is reused, with its key overwritten before the second lookup.
				t_st_code_ret.s_code_no = new PBInt(31);
				t_st_code_ret.s_key1 = ls_status_code;
				ls_string_rtn = c__f_rs_get_code_desc.f_rs_get_code_desc(t_st_code_ret);
				ls_old = ls_string_rtn;
				t_st_code_ret.s_code_no = new PBInt(31);
				t_st_code_ret.s_key1 = ls_status_code_now;
				ls_string_rtn = c__f_rs_get_code_desc.f_rs_get_code_desc(t_st_code_ret);
				ls_new = ls_string_rtn;
				// ls_user_id is passed by reference, so the later entries use whatever value this
				// call leaves in it.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_id, ls_action_detail, ls_where_updated, ls_field, ls_update_msg, ls_txt_id, ls_old, ls_new);
				ls_field = new PBString("DUE DATE");
				// Dates are written as dd-mmm-yyyy and compare the booked date before and after.
				ls_old = PBSystemFunctions.String(PBSystemFunctions.Date(ldtt_dt_orig_due), new PBString("dd-mmm-yyyy"));
				ls_new = PBSystemFunctions.String(PBSystemFunctions.Date(ldtt_dt_new_due), new PBString("dd-mmm-yyyy"));
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_id, ls_action_detail, ls_where_updated, ls_field, ls_update_msg, ls_txt_id, ls_old, ls_new);
				ls_field = new PBString("DUE TIME");
				// Times use hh:mm AM/PM, so 14:30 is shown as 02:30 PM.
				ls_old = PBSystemFunctions.String(PBSystemFunctions.Time(ldtt_time_orig_due), new PBString("hh:mm AM/PM"));
				ls_new = PBSystemFunctions.String(PBSystemFunctions.Time(ldtt_checkupdate), new PBString("hh:mm AM/PM"));
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_id, ls_action_detail, ls_where_updated, ls_field, ls_update_msg, ls_txt_id, ls_old, ls_new);
				ls_status_code_suspended = new PBString("Y");
				ls_status_code_open = new PBString("N");
				/* get suspend detail text reference number */
				ll_text_number = c__f_rs_set_othr_no.f_rs_set_othr_no();
				if ( ldt_susp_till == PBSystemFunctions.Today() ) {
					ls_act_txt_id = new PBString("N");
				}
				else {
					ls_act_txt_id = new PBString("Y");
				}
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				// Only the row still marked open ("Y") is closed. Both open_ind and act_auto_ind
				// become "N", and act_officer is the responsible code read at the start.
				DBStatement _sql5 = new DBStatement(new string[] {
					"update sr_suspend_det    set open_ind = ", 
					",   activate_date = ", 
					",   activate_time = ", 
					",   act_officer = ", 
					",   act_auto_ind = ", 
					",   act_txt_id = ", 
					"    where request_id = ", 
					"    and action_id = ", 
					"    and open_ind = ", 
					" "}, new IPBValue[] {ls_status_code_open, ldtt_dt_now, activate_date, ls_responsible_code, ls_status_code_open, ll_text_number, request_id, action_id, ls_status_code_suspended});
				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _sql5, new IPBValue[] {ls_status_code_open, ldtt_dt_now, activate_date, ls_responsible_code, ls_status_code_open, ll_text_number, request_id, action_id, ls_status_code_suspended}, c__traveller.GetCurrentApplication().sqlca);
				// The suspension update is rolled back, and the original status and booked
				// date/time are written back and committed on their own. The result is -1 with a
				// prefixed message.
				if (!( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )) {
					ls_error_string = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					/* put back the action's status and due date, committed above */
					DBStatement _sql6 = new DBStatement(new string[] {
						"update sr_assigned_to    SET status_code = ", 
						",   booked_date = ", 
						",   booked_time = ", 
						"    WHERE action_id = ", 
						" "}, new IPBValue[] {ls_status_code, ldtt_dt_orig_due, ldtt_time_orig_due, action_id});
					PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _sql6, new IPBValue[] {ls_status_code, ldtt_dt_orig_due, ldtt_time_orig_due, action_id}, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					t_sa_result.ws_status = new PBInt(-1);
					t_sa_result.ws_message = new PBString("Error activating action - ") + ls_error_string;
				}
				else {
					// The comments are saved only after the suspension row is committed, under the
					// text number reserved above.
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					c__f_rs_set_sus_act_text.f_rs_set_sus_act_text(ll_text_number, comments);
				}
			}
			/* remove the db connection */
			ll_error = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ( ll_error == new PBInt(0) ) {
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// On success this method leaves ws_status and ws_message unset; the failure branches set
		// -1 and a message.
		return t_sa_result;
	}
}
