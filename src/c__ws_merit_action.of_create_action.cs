/*
 * Records a new action against a request and returns "SUCCESS" or "Error - " followed by the
 * database error text. It first looks up the assigned officer's division and department, the
 * priority and assign name for the service/request/function/reason combination, and a fallback
 * priority when none is set. It then adds the NORESPONSE completion code and the OPEN status type
 * if either lookup finds no row. Next it inserts the sr_assigned_to row inside a manual
 * transaction. Only after that commit does it register timers and statistics through
 * c__u_rs_nvo_act_process, log an event, and, when email_officer is "Y", send mail and write a
 * notify entry.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__ws_merit_action : Sybase.PowerBuilder.PBNonVisualObject
{
	[Sybase.PowerBuilder.PBFunctionAttribute("of_create_action", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString of_create_action(Sybase.PowerBuilder.PBLong action_id, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBString reason_assigned, Sybase.PowerBuilder.PBString oride_ind, Sybase.PowerBuilder.PBString officer_assign, Sybase.PowerBuilder.PBString officer, Sybase.PowerBuilder.PBString email_officer, Sybase.PowerBuilder.PBString comment_text, Sybase.PowerBuilder.PBLong order_no, Sybase.PowerBuilder.PBBoolean reopen)
	{
		Sybase.PowerBuilder.PBString ls_function_code;
		Sybase.PowerBuilder.PBLong ll_sqlcode;
		Sybase.PowerBuilder.PBLong ll_null;
		Sybase.PowerBuilder.PBString ls_no;
		Sybase.PowerBuilder.PBString ls_yes;
		Sybase.PowerBuilder.PBString ls_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_grp_code;
		Sybase.PowerBuilder.PBString ls_priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_assign_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status_code;
		Sybase.PowerBuilder.PBString ls_outcome_code;
		Sybase.PowerBuilder.PBString ls_blank;
		Sybase.PowerBuilder.PBString ls_status_name;
		Sybase.PowerBuilder.PBString ls_request_status;
		Sybase.PowerBuilder.PBString ls_response;
		Sybase.PowerBuilder.PBDate ld_date;
		Sybase.PowerBuilder.PBTime lt_time;
		Sybase.PowerBuilder.PBDateTime ldt_datetime;
		Sybase.PowerBuilder.PBDateTime ldt_due_datetime;
		Sybase.PowerBuilder.PBDateTime ldt_escalate_datetime;
		Sybase.PowerBuilder.PBDateTime ldt_action_date;
		Sybase.PowerBuilder.PBDateTime ldt_null = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		c__u_rs_nvo_act_process lnv_action;
		c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_notify_ret lstr_notify = (c__st_rs_notify_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		Sybase.PowerBuilder.PBDecimal ldec_null = new Sybase.PowerBuilder.PBDecimal(new decimal(0), 2);
		Sybase.PowerBuilder.IPBValue[] lv_into;
		Sybase.PowerBuilder.IPBValue[] lv_args;
		string[] ls_sql;
		var sqlca = c__traveller.GetCurrentApplication().sqlca;
		// One helper instance serves the escalation calculation, the timer registration and the
		// statistics update, so all three share it.
		lnv_action = (c__u_rs_nvo_act_process)this.CreateInstance(typeof(c__u_rs_nvo_act_process));
		ls_response = "SUCCESS";
		// ll_null is the number zero, not a SQL null, so every column bound to it receives 0; only
		// ldt_null below is truly null.
		ll_null = (PBLong)(new Sybase.PowerBuilder.PBInt(0));
		ls_no = "N";
		ls_yes = "Y";
		// ldt_datetime is today at midnight while ldt_action_date carries the current clock time,
		// and the insert uses each for different date and time columns.
		ld_date = Sybase.PowerBuilder.PBSystemFunctions.Today();
		ldt_datetime = Sybase.PowerBuilder.PBSystemFunctions.DateTime((PBAny)(ld_date));
		lt_time = Sybase.PowerBuilder.PBSystemFunctions.Now();
		ldt_action_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_date, lt_time);
		ls_status_code = "OPEN";
		ls_blank = "";
		// ldec_null is a two-decimal zero and is bound to amount_held.
		ldec_null.AssignFrom(new Sybase.PowerBuilder.PBDecimal(0.00m));
		ldt_null.SetNull();
		
		// The assigned officer's division and department are copied onto the new assignment row.
		lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_div_code, ls_dep_code };
		lv_args = new Sybase.PowerBuilder.IPBValue[] { officer_assign };
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select div_code,dep_code     from sr_responsible    where responsible_code = ", " " }, lv_args),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			lv_args,
			lv_into,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String },
			sqlca);
		ls_div_code = (Sybase.PowerBuilder.PBString)lv_into[0];
		ls_dep_code = (Sybase.PowerBuilder.PBString)lv_into[1];
		ll_sqlcode = sqlca.SQLCode;
		// The caller's function code keys the lookups only when the override indicator is exactly
		// "Y". Otherwise an empty string is used, and that same value also goes to the timer and
		// statistics calls.
		if (oride_ind == "Y") 
		{
			ls_function_code = function_code;
		}
		else 
		{
			ls_function_code = "";
		}
		
		lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_priority_code, ls_assign_name };
		lv_args = new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, reason_assigned };
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select priority_code,assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " " }, lv_args),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			lv_args,
			lv_into,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String },
			sqlca);
		ls_priority_code = (Sybase.PowerBuilder.PBString)lv_into[0];
		ls_assign_name = (Sybase.PowerBuilder.PBString)lv_into[1];
		ll_sqlcode = sqlca.SQLCode;
		// A null or empty priority falls back to priority_code read from sr_parameters with no
		// WHERE clause.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_priority_code)) | ls_priority_code == "")) 
		{
			lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_priority_code };
			Sybase.PowerBuilder.DB.PBSQL.Select(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select priority_code     from sr_parameters " }, null),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
				null,
				lv_into,
				new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
				sqlca);
			ls_priority_code = (Sybase.PowerBuilder.PBString)lv_into[0];
		}
		// A null assign name becomes empty so that the mail subject and body concatenations below
		// have a value.
		if (PBSystemFunctions.IsNull((PBAny)(ls_assign_name))) 
		{
			ls_assign_name = "";
		}
		ls_outcome_code = "NORESPONSE";
		
		lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_action_code };
		lv_args = new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, reason_assigned, ls_outcome_code };
		// This checks whether a NORESPONSE completion code exists for this exact service, request,
		// function and assign key.
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select action_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " }, lv_args),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			lv_args,
			lv_into,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
			sqlca);
		ls_action_code = (Sybase.PowerBuilder.PBString)lv_into[0];
		ll_sqlcode = sqlca.SQLCode;
		// Any nonzero SQLCode, whether not found or an error, leads to inserting the code row.
		// That row uses action_code NORESPONSE, action_name "Not Started Yet", status OPEN and
		// active "Y", committed in its own short transaction before autocommit is restored.
		if (ll_sqlcode != (PBLong)(new Sybase.PowerBuilder.PBInt(0)))
		{
			ls_action_code = "Not Started Yet";
			sqlca.AutoCommit = (PBBoolean)(false);
			
			lv_args = new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, reason_assigned, ls_outcome_code, ls_action_code, ls_status_code, ls_yes };
			Sybase.PowerBuilder.DB.PBSQL.Insert(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert INTO sr_actn_comp_code    (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   Values (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, lv_args),
				lv_args,
				sqlca);
			ll_sqlcode = sqlca.SQLCode;
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
			ll_sqlcode = sqlca.SQLCode;
			sqlca.AutoCommit = (PBBoolean)(true);
		}
		
		// ls_action_code is reused here to hold the OPEN status name; when the lookup fails, it is
		// set to "Open" and becomes status_name in the insert below.
		lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_action_code };
		lv_args = new Sybase.PowerBuilder.IPBValue[] { ls_status_code };
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, lv_args),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			lv_args,
			lv_into,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
			sqlca);
		ls_action_code = (Sybase.PowerBuilder.PBString)lv_into[0];
		ll_sqlcode = sqlca.SQLCode;
		// If no OPEN status type is found, one is created with finalised_ind and log_letter "N"
		// and a blank letter_code, again committed separately.
		if (ll_sqlcode != (PBLong)(new Sybase.PowerBuilder.PBInt(0)))
		{
			ls_action_code = "Open";
			sqlca.AutoCommit = (PBBoolean)(false);
			
			lv_args = new Sybase.PowerBuilder.IPBValue[] { ls_status_code, ls_action_code, ls_no, ls_blank, ls_no };
			Sybase.PowerBuilder.DB.PBSQL.Insert(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   Values (", ",   ", ",   ", ",   ", ",   ", ")" }, lv_args),
				lv_args,
				sqlca);
			ll_sqlcode = sqlca.SQLCode;
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
			ll_sqlcode = sqlca.SQLCode;
			sqlca.AutoCommit = (PBBoolean)(true);
		}
		// Autocommit stays off from here until the assignment insert is either committed or rolled
		// back.
		sqlca.AutoCommit = (PBBoolean)(false);
		// The helper derives the escalation datetime from the action id, request id, the current
		// date and time, and order_no.
		ldt_escalate_datetime = lnv_action.uf_calc_resp_datetime(action_id, request_id, ldt_action_date, (PBInt)(order_no));
		ld_date = Sybase.PowerBuilder.PBSystemFunctions.Date((PBAny)(ldt_escalate_datetime));
		// The due datetime is the escalation date truncated to midnight; an escalation at 2:30 PM
		// on some day gives a due value of 00:00 on that same day.
		ldt_due_datetime = Sybase.PowerBuilder.PBSystemFunctions.DateTime((PBAny)(ld_date));
		// The action id as text is stored in serial_no.
		ls_grp_code = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(action_id));
		
		// There are 36 SQL fragments around 35 bound values. Fragment 0 opens the 40-column list,
		// fragments 1 to 34 are separators, and fragment 35 adds literal 'N' for the last five
		// columns (the four change_* flags and skip_time_taken). Adding or removing a column means
		// changing both this array and the argument list in step.
		ls_sql = new string[36];
		ls_sql[0] = "insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   reason_assigned,   outcome_code,   outcome_date,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   assign_time,   booked_date,   booked_time,   officer_notified,   outcome_time,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   Values (";
		for (int li_part = 1; li_part < 35; li_part++)
		{
			ls_sql[li_part] = ",   ";
		}
		ls_sql[35] = ",   'N',   'N',   'N',   'N',   'N')";
		// The values follow column order. assign_date and outcome_date get midnight today, and
		// assign_time and outcome_time get the current date and time. booked_date gets the due
		// value and booked_time the escalation value. Both officer_notified and action_format
		// receive email_officer. date_notified is the only real null.
		lv_args = new Sybase.PowerBuilder.IPBValue[] {
			request_id, 
			officer_assign, 
			ldt_datetime, 
			reason_assigned, 
			ls_outcome_code, 
			ldt_datetime, 
			ls_status_code, 
			ls_blank, 
			ls_no, 
			ls_blank, 
			ldt_null, 
			ls_no, 
			ldt_action_date, 
			ldt_due_datetime, 
			ldt_escalate_datetime, 
			email_officer, 
			ldt_action_date, 
			ls_priority_code, 
			email_officer, 
			ll_null, 
			ls_grp_code, 
			order_no, 
			ll_null, 
			ldec_null, 
			ls_yes, 
			ls_no, 
			ll_null, 
			ll_null, 
			action_id, 
			ls_div_code, 
			ls_dep_code, 
			ll_null, 
			ll_null, 
			ll_null, 
			ls_no };
		Sybase.PowerBuilder.DB.PBSQL.Insert(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(ls_sql, lv_args),
			lv_args,
			sqlca);
		ll_sqlcode = sqlca.SQLCode;
		// On failure, the error text is captured before the rollback and returned at once. In that
		// case no timer, statistics, event or mail work happens, and autocommit is restored on
		// both paths.
		if (ll_sqlcode == (PBLong)(new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
			sqlca.AutoCommit = (PBBoolean)(true);
		}
		else 
		{
			ls_response = "Error - " + sqlca.SQLErrText;
			Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
			sqlca.AutoCommit = (PBBoolean)(true);
			return ls_response;
		}
		// The timer and statistics calls run after the commit with autocommit back on, so they are
		// not part of the assignment transaction.
		lnv_action.uf_act_new_timer(action_id, request_id, ldt_due_datetime, ldt_escalate_datetime, reason_assigned, service_code, request_code, ls_function_code);
		lnv_action.uf_stats_act_new(action_id, service_code, request_code, ls_function_code, ls_no);
		// The event entry uses class "A" and type "Action Added", keyed by the action id converted
		// to a decimal and attributed to the officer passed in, not the assignee.
		lstr_event.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)action_id);
		lstr_event.s_class = "A";
		lstr_event.s_type = "Action Added";
		lstr_event.s_desc = "Created Action ID " + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(action_id));
		lstr_event.s_officer = officer;
		c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
		if (email_officer == "Y") 
		{
			// A non-empty note is prefixed with "Action Note: ", while a null note becomes empty
			// so it can be appended to the mail body.
			if (!(PBSystemFunctions.IsNull((PBAny)(comment_text)) | comment_text == "")) 
			{
				comment_text = "Action Note: " + comment_text;
			}
			else 
			{
				comment_text = "";
			}
			lstr_mail.s_officer_id = officer_assign;
			lstr_mail.s_req_id = request_id;
			lstr_mail.s_act_id = action_id;
			// The body header is built from the assign name, the due date formatted as
			// day-month-year, the escalation time in 12-hour form, and a responsibility line,
			// followed by the note after a blank line.
			ls_status_name = ls_assign_name + " - Due " + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(ldt_due_datetime), "dd-mm-yyyy") + " @ " + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Time((PBAny)(ldt_escalate_datetime))), "hh:mm AM/PM") + "\r\n" + "You are responsible for this Action" + "\r\n\r\n" + comment_text;
			// The last two arguments passed to the body builder are an empty string and "Y".
			lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, ls_status_name, "", "Y");
			// The mail is addressed to the assigned officer as officer type "A".
			lstr_mail.s_reason = ls_assign_name + " - You are responsible for this Action";
			lstr_mail.s_officer_type = "A";
			
			c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
			lstr_notify.s_request_id = request_id;
			// The notify entry is tied to the request only, with action id zero, and is logged as
			// type "S".
			lstr_notify.s_action_id = (PBLong)(new Sybase.PowerBuilder.PBInt(0));
			lstr_notify.s_officer_code = officer_assign;
			lstr_notify.s_officer_type = "A";
			lstr_notify.s_log_type = "S";
			lstr_notify.s_class = "A";
			lstr_code.s_code_no = new Sybase.PowerBuilder.PBInt(6);
			lstr_code.s_key1 = officer_assign;
			ls_request_status = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			// The notify comment tells a reopened request apart from a manually created action.
			if (reopen == (PBBoolean)(false)) 
			{
				ls_status_name = "Manual Action Created";
			}
			else 
			{
				ls_status_name = "Request has been Reopened";
			}
			lstr_notify.s_comments = ls_status_name;
			lstr_notify.s_auto_ind = "N";
			// This overwrites the class "A" set above, so the entry is written with class "R" and
			// auto indicator "N", sent by the calling officer.
			lstr_notify.s_class = "R";
			lstr_notify.s_sender_code = officer;
			// The structure is passed by reference, so the writer may change its fields.
			c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstr_notify);
		}
		// Once the assignment insert has committed, the result stays "SUCCESS"; none of the later
		// calls' return values are read here.
		return ls_response;
	}
}
