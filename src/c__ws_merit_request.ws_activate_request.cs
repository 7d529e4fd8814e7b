/*
 * Activates a suspended request for a web service caller and returns a result holding a status
 * code and message. After the login check, it takes the oldest open SUSPEND assignment of the
 * request, closes the request-level suspension detail, finalises that assignment and writes event,
 * mail and notification entries. It can pass the request's other suspended actions to a suspension
 * helper. When the request itself is still SUSPENDED, it either reopens it with booked times
 * pushed back by the days spent suspended, or finalises it when the follow-up assignment lookup
 * does not succeed. Each update runs on the application's shared transaction with autocommit off
 * and its own commit or rollback, and the connection is stopped at the end unless the login
 * message mentions the database.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// activate_datetime supplies both the stored activation date (its date part only) and the
	/// activation time (the full value). activate_all_susp_acts must be exactly "Y" for the other
	/// suspended actions to be activated too. On success the returned result keeps its default
	/// status and carries the message SUCCESS.
	/// </summary>
	[PBFunction(@"ws_activate_request", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_activate_request(PBString user_id, PBString password, PBLong request_id, PBDateTime activate_datetime, PBString comment, PBString activate_all_susp_acts)
	{
		PBLong code_no = PBLong.DefaultValue;
		PBLong action_id = PBLong.DefaultValue;
		PBLong new_action_id = PBLong.DefaultValue;
		PBLong num_days_after = PBLong.DefaultValue;
		PBLong ll_det_action_id = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBInt li_taken_hrs = PBInt.DefaultValue;
		PBInt li_over_hrs = PBInt.DefaultValue;
		PBInt li_under_hrs = PBInt.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_open_ind = PBString.DefaultValue;
		PBString ls_prev_open_ind = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_status_name = PBString.DefaultValue;
		PBString ls_in_time = PBString.DefaultValue;
		PBString ls_notify_officer = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_req_responsible = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_display_flag = PBString.DefaultValue;
		PBString ls_notify_off_ind = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_sql_err_text = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_comment = PBString.DefaultValue;
		PBString ls_audit_table = PBString.DefaultValue;
		PBString ls_audit_area = PBString.DefaultValue;
		PBString ls_audit_action = PBString.DefaultValue;
		PBString ls_audit_key = PBString.DefaultValue;
		PBString ls_audit_field = PBString.DefaultValue;
		PBString ls_old_val = PBString.DefaultValue;
		PBString ls_new_val = PBString.DefaultValue;
		PBString ls_letter_code = PBString.DefaultValue;
		PBString ls_upd_ind = PBString.DefaultValue;
		PBString ls_escalate = PBString.DefaultValue;
		PBDateTime ldt_assigned_datetime = PBDateTime.DefaultValue;
		PBDateTime ldt_activate_datetime = PBDateTime.DefaultValue;
		PBDateTime ldt_activate_time = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_date_time = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_suspend_datetime = PBDateTime.DefaultValue;
		PBDateTime ldt_new_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_new_booked_date = PBDateTime.DefaultValue;
		PBDateTime ldt_fin_datetime = PBDateTime.DefaultValue;
		PBDateTime ldt_fin_time = PBDateTime.DefaultValue;
		PBDate ld_activate_date = PBDate.DefaultValue;
		PBTime lt_activate_time = PBTime.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// All result and parameter structures are created up front from the current session.
		// lstr_mail, lstr_notify and lstr_code_ret are reused for several calls, so each use
		// overwrites only the fields it sets and keeps the rest from the earlier call.
		c__login_result ls_result = ((c__login_result)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result))));
		c__ws_result lstr_ws_result = ((c__ws_result)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result))));
		c__st_rs_event_ret lstr_event_ret = ((c__st_rs_event_ret)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_event_ret))));
		c__st_rs_req_mail lstr_mail = ((c__st_rs_req_mail)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_req_mail))));
		c__st_rs_code_ret lstr_code_ret = ((c__st_rs_code_ret)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret))));
		c__st_rs_notify_ret lstr_notify = ((c__st_rs_notify_ret)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_notify_ret))));
		c__st_rs_req_sum lstr_sum = ((c__st_rs_req_sum)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_req_sum))));
		c__st_rs_req_final lstr_final = ((c__st_rs_req_final)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_req_final))));
		c__u_rs_nvo_req_process luo_utilities = null;
		c__nvo_suspend luo_suspend = null;
		DBCursor ldc_sus_acts = null;
		DBCursor cur_assigned_to = null;
		// ls_message is set only here and never reassigned, so the disconnect test at the end
		// depends on the login message alone.
		ls_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = ls_result.validated;
		code_no = ls_result.ws_status;
		ls_message = ls_result.ws_message;
		// A failed login returns the login check's own status and message and skips every database
		// step.
		if ((lb_validated == (PBBoolean)false))
		{
			lstr_ws_result.ws_status = code_no;
			lstr_ws_result.ws_message = ls_message;
		}
		else
		{
			// The result reports SUCCESS even when no open suspension is found or a later update
			// is rolled back; only a failed login or a failed suspension detail update changes it.
			lstr_ws_result.ws_message = (PBString)"SUCCESS";
			// The request-processing helper is used only in the finalise branch further down, for
			// the finish values, the statistics calls and the request update.
			luo_utilities = ((c__u_rs_nvo_req_process)(CreateInstance(typeof(c__u_rs_nvo_req_process))));
			IPBValue[] lv_out_responsible = new IPBValue[] {ls_responsible_code};
			// Maps the caller's user id to a responsible officer code, comparing both sides in
			// upper case. That code is stored as the activating officer and named in the
			// activation notification text.
			PBSQL.Select(PBSession.CurrentSession.rtthis
				, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_out_responsible, new PBDataType[] {PBString.GetDataType()}, c__traveller.GetCurrentApplication().sqlca);
			ls_responsible_code = (PBString)lv_out_responsible[0];
			ls_comment = comment;
			// ldt_activate_datetime keeps only the calendar date, with the time of day at
			// midnight, for the activate_date column and the message dates. ldt_activate_time
			// keeps the full value, so an input at 14:30 gives that day at 00:00 here and 02:30 PM
			// in the messages.
			ldt_activate_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(activate_datetime));
			ldt_activate_time = activate_datetime;
			// Only the oldest open suspension assignment matters: the cursor sorts by assign_date
			// and a single row is fetched before closing. Its assign_time lands in
			// ldt_suspend_datetime, which later decides how many days the request was suspended.
			ldc_sus_acts = new DBCursor("__DBVARPrefix_c1"
				, new string[] {"select action_id,assign_date,assign_time from sr_assigned_to    where request_id = ", "    and reason_assigned = 'SUSPEND'    and outcome_code = 'SUSPENDED'    and finalised_ind = 'N' order by assign_date asc "}
				, new IPBValue[] {request_id}
				, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis
				, ldc_sus_acts);
			IPBValue[] lv_out_suspend = new IPBValue[] {action_id, ldt_assigned_datetime, ldt_suspend_datetime};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis
				, ldc_sus_acts, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBLong.GetDataType(), PBDateTime.GetDataType(), PBDateTime.GetDataType()}, lv_out_suspend);
			action_id = (PBLong)lv_out_suspend[0];
			ldt_assigned_datetime = (PBDateTime)lv_out_suspend[1];
			ldt_suspend_datetime = (PBDateTime)lv_out_suspend[2];
			PBSQL.Close(PBSession.CurrentSession.rtthis
				, ldc_sus_acts);
			// Everything below runs only when a positive action id was fetched. Otherwise no data
			// is changed and the method goes straight to the disconnect check.
			if ((action_id > (PBLong)0))
			{
				// A new number is allocated and the caller's comment is stored under it, so the
				// suspension detail row can point to the activation text through act_txt_id.
				new_action_id = c__f_rs_set_othr_no.f_rs_set_othr_no();
				c__f_rs_set_sus_act_text.f_rs_set_sus_act_text(new_action_id, ls_comment);
				ls_open_ind = (PBString)"N";
				ls_prev_open_ind = (PBString)"Y";
				ll_det_action_id = 0;
				// Autocommit is turned off so the detail update below is committed or rolled back
				// explicitly.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean)false;
				// Closes the request-level suspension detail. The row matched has action_id 0
				// (ll_det_action_id) and open_ind 'Y'. It is set to open_ind 'N', and act_auto_ind
				// is also set to 'N' from the same variable.
				PBSQL.Update(PBSession.CurrentSession.rtthis
					, new DBStatement(new string[] {"update sr_suspend_det    set open_ind = ", ",   activate_date = ", ",   activate_time = ", ",   act_officer = ", ",   act_auto_ind = ", ",   act_txt_id = ", "    where request_id = ", "    and action_id = ", "    and open_ind = ", " "}, new IPBValue[] {ls_open_ind, ldt_activate_datetime, ldt_activate_time, ls_responsible_code, ls_open_ind, new_action_id, request_id, ll_det_action_id, ls_prev_open_ind}), new IPBValue[] {ls_open_ind, ldt_activate_datetime, ldt_activate_time, ls_responsible_code, ls_open_ind, new_action_id, request_id, ll_det_action_id, ls_prev_open_ind}, c__traveller.GetCurrentApplication().sqlca);
				// Only this failure ends the method early. The database error code and text become
				// the result, the update is rolled back, and control jumps to the final disconnect
				// check.
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis
						, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					ls_sql_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					lstr_ws_result.ws_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					lstr_ws_result.ws_message = ls_sql_err_text;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis
						, c__traveller.GetCurrentApplication().sqlca);
					goto lbl_finish;
				}
				ld_activate_date = PBSystemFunctions.Date(ldt_activate_datetime);
				lt_activate_time = PBSystemFunctions.Time(ldt_activate_time);
				// An event entry is written only after the update above committed.
				lstr_event_ret.s_key_id.AssignFrom(request_id);
				lstr_event_ret.s_class = (PBString)"R";
				lstr_event_ret.s_type = (PBString)"Activate";
				// The event text has the form "Activated Request on" plus the dd-mmm-yyyy date and
				// then "@ 02:30 PM", built from the date part and the full activation time.
				ls_desc = ((((PBString)"Activated Request on ") + PBSystemFunctions.String(ld_activate_date, (PBString)"dd-mmm-yyyy")) + (PBString)" @ ") + PBSystemFunctions.String(lt_activate_time, (PBString)"hh:mm AM/PM");
				lstr_event_ret.s_desc = ls_desc;
				c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event_ret);
				// Marks the fetched SUSPEND assignment as ACTIVATED and finalised. Once committed,
				// this row no longer matches the later cursor, which looks only for unfinalised
				// assignments. If the update fails it is rolled back and the flow carries on.
				PBSQL.Update(PBSession.CurrentSession.rtthis
					, new DBStatement(new string[] {"update sr_assigned_to    set outcome_code = 'ACTIVATED',   finalised_ind = 'Y'    where request_id = ", "    and action_id = ", " "}, new IPBValue[] {request_id, action_id}), new IPBValue[] {request_id, action_id}, c__traveller.GetCurrentApplication().sqlca);
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis
						, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis
						, c__traveller.GetCurrentApplication().sqlca);
				}
				// Reloads the request's responsible officer, booked date and time, type keys,
				// finalised flag and status. These values drive the mails and the
				// reopen-or-finalise decision below.
				IPBValue[] lv_out_request = new IPBValue[] {ls_req_responsible, ldt_booked_date_time, ldt_booked_time, ls_service_code, ls_request_code, ls_function_code, ls_finalised_ind, ls_status_code};
				PBSQL.Select(PBSession.CurrentSession.rtthis
					, new DBStatement(new DBStatement(new string[] {"select responsible_code,booked_date,booked_time,service_code,request_code,function_code,finalised_ind,status_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, lv_out_request, new PBDataType[] {PBString.GetDataType(), PBDateTime.GetDataType(), PBDateTime.GetDataType(), PBString.GetDataType(), PBString.GetDataType(), PBString.GetDataType(), PBString.GetDataType(), PBString.GetDataType()}, c__traveller.GetCurrentApplication().sqlca);
				ls_req_responsible = (PBString)lv_out_request[0];
				ldt_booked_date_time = (PBDateTime)lv_out_request[1];
				ldt_booked_time = (PBDateTime)lv_out_request[2];
				ls_service_code = (PBString)lv_out_request[3];
				ls_request_code = (PBString)lv_out_request[4];
				ls_function_code = (PBString)lv_out_request[5];
				ls_finalised_ind = (PBString)lv_out_request[6];
				ls_status_code = (PBString)lv_out_request[7];
				IPBValue[] lv_out_type = new IPBValue[] {ls_mail_notify, ls_notify_off_ind, ls_notify_officer};
				// Request-type settings supply the defaults: mail_notify becomes the display flag
				// and notify_off_ind becomes the extra email switch. When this lookup fails, only
				// mail_notify is cleared, so the display-flag mails are not sent.
				PBSQL.Select(PBSession.CurrentSession.rtthis
					, new DBStatement(new DBStatement(new string[] {"select mail_notify,notify_off_ind,responsible_code     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code}, lv_out_type, new PBDataType[] {PBString.GetDataType(), PBString.GetDataType(), PBString.GetDataType()}, c__traveller.GetCurrentApplication().sqlca);
				ls_mail_notify = (PBString)lv_out_type[0];
				ls_notify_off_ind = (PBString)lv_out_type[1];
				ls_notify_officer = (PBString)lv_out_type[2];
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
				{
					ls_mail_notify = (PBString)"";
				}
				ls_display_flag = ls_mail_notify;
				ls_email = ls_notify_off_ind;
				// A request with a null or empty function code keeps the request-type settings.
				if ((PBSystemFunctions.IsNull(ls_function_code) | (ls_function_code == (PBString)"")))
				{
				}
				else
				{
					IPBValue[] lv_out_fnct = new IPBValue[] {ls_oride_ind, ls_mail_notify, ls_notify_off_ind, ls_notify_officer};
					// Function-level settings replace the display flag and email switch only when
					// oride_ind is 'Y'. The select overwrites ls_mail_notify, ls_notify_off_ind
					// and ls_notify_officer in either case. The officer is fetched again before
					// any later use.
					PBSQL.Select(PBSession.CurrentSession.rtthis
						, new DBStatement(new DBStatement(new string[] {"select oride_ind,mail_notify,notify_off_ind,responsible_code     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}, lv_out_fnct, new PBDataType[] {PBString.GetDataType(), PBString.GetDataType(), PBString.GetDataType(), PBString.GetDataType()}, c__traveller.GetCurrentApplication().sqlca);
					ls_oride_ind = (PBString)lv_out_fnct[0];
					ls_mail_notify = (PBString)lv_out_fnct[1];
					ls_notify_off_ind = (PBString)lv_out_fnct[2];
					ls_notify_officer = (PBString)lv_out_fnct[3];
					if ((ls_oride_ind == (PBString)"Y"))
					{
						ls_display_flag = ls_mail_notify;
						ls_email = ls_notify_off_ind;
					}
				}
				// The activation mail goes to the request's responsible officer. Its body is built
				// from the activation text, the caller's comment and the chosen display flag.
				lstr_mail.s_officer_id = ls_req_responsible;
				lstr_mail.s_req_id = request_id;
				ld_activate_date = PBSystemFunctions.Date(ldt_activate_datetime);
				lt_activate_time = PBSystemFunctions.Time(ldt_activate_time);
				ls_desc = ((((PBString)"This Request has been activated ") + PBSystemFunctions.String(ld_activate_date, (PBString)"dd-mmm-yyyy")) + (PBString)" @ ") + PBSystemFunctions.String(lt_activate_time, (PBString)"hh:mm AM/PM");
				lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, (PBLong)0, ls_desc, ls_comment, ls_display_flag);
				lstr_mail.s_reason = (PBString)"Request has been activated";
				c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
				lstr_notify.s_request_id = request_id;
				lstr_notify.s_action_id = (PBLong)0;
				lstr_notify.s_officer_code = ls_req_responsible;
				lstr_notify.s_officer_type = (PBString)"R";
				lstr_notify.s_log_type = (PBString)"I";
				lstr_code_ret.s_code_no = 6;
				lstr_code_ret.s_key1 = ls_responsible_code;
				ls_status_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
				ls_desc = ((((((PBString)"This Request activated ") + PBSystemFunctions.String(ld_activate_date, (PBString)"dd-mmm-yyyy")) + (PBString)" @ ") + PBSystemFunctions.String(lt_activate_time, (PBString)"hh:mm AM/PM")) + (PBString)" by ") + ls_status_name;
				lstr_notify.s_comments = ls_desc;
				lstr_notify.s_auto_ind = (PBString)"N";
				lstr_notify.s_class = (PBString)"R";
				c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstr_notify);
				// Other suspended actions are activated only for an exact 'Y'. The helper receives
				// the raw comment and activation value, plus the assign_time of the suspension
				// found above.
				if ((activate_all_susp_acts == (PBString)"Y"))
				{
					luo_suspend = ((c__nvo_suspend)(CreateInstance(typeof(c__nvo_suspend))));
					luo_suspend.uo_activate_acts(request_id, comment, activate_datetime, ldt_suspend_datetime, ls_responsible_code, user_id, ls_display_flag);
				}
				// If the request is already finalised, or its status is not SUSPENDED, the method
				// stops here after the activation records.
				if ((ls_finalised_ind == (PBString)"Y"))
				{
				}
				else
				{
					if ((ls_status_code == (PBString)"SUSPENDED"))
					{
						// Looks up the first remaining unfinalised assignment, whose officer
						// receives the finalise mails. The SQLCode after this cursor work chooses
						// between reopening the request (zero) and finalising it (any other
						// value).
						cur_assigned_to = new DBCursor("__DBVARPrefix_c2"
							, new string[] {"   select responsible_code    from sr_assigned_to    where request_id = ", "    and finalised_ind = 'N' "}
							, new IPBValue[] {request_id}
							, c__traveller.GetCurrentApplication().sqlca);
						PBSQL.Open(PBSession.CurrentSession.rtthis
							, cur_assigned_to);
						IPBValue[] lv_out_assigned = new IPBValue[] {ls_notify_officer};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis
							, cur_assigned_to, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBString.GetDataType()}, lv_out_assigned);
						ls_notify_officer = (PBString)lv_out_assigned[0];
						PBSQL.Close(PBSession.CurrentSession.rtthis
							, cur_assigned_to);
						if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
						{
							// Counts whole days between the suspension's assign date and the
							// activation date. For example, suspended on day 3 and activated on
							// day 8 gives 5, so f_rs_suspend_new_booked_date moves the booked time
							// and the booked date becomes that result's date at midnight. A count
							// of zero or less keeps the stored booked date and time.
							num_days_after = PBSystemFunctions.DaysAfter(PBSystemFunctions.Date(ldt_suspend_datetime), PBSystemFunctions.Date(ldt_activate_time));
							if ((num_days_after > (PBLong)0))
							{
								ldt_new_booked_time = c__f_rs_suspend_new_booked_date.f_rs_suspend_new_booked_date(request_id, (PBLong)0, num_days_after, ldt_booked_time);
								ldt_new_booked_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_new_booked_time));
							}
							else
							{
								ldt_new_booked_time = ldt_booked_time;
								ldt_new_booked_date = ldt_booked_date_time;
							}
							// The request returns to OPEN with the new booked values. If this
							// update fails it is rolled back, but the audit entry below is still
							// written.
							c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean)false;
							PBSQL.Update(PBSession.CurrentSession.rtthis
								, new DBStatement(new string[] {"update sr_requests    SET status_code = 'OPEN',   booked_date = ", ",   booked_time = ", "    WHERE request_id = ", " "}, new IPBValue[] {ldt_new_booked_date, ldt_new_booked_time, request_id}), new IPBValue[] {ldt_new_booked_date, ldt_new_booked_time, request_id}, c__traveller.GetCurrentApplication().sqlca);
							if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis
									, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBSession.CurrentSession.rtthis
									, c__traveller.GetCurrentApplication().sqlca);
							}
							// The audit entry is attributed to the raw user id, not the
							// responsible code. That variable is passed by reference, so the audit
							// function can change it.
							ls_responsible_code = user_id;
							ls_audit_table = (PBString)"REQUEST";
							ls_audit_area = (PBString)"DETAIL";
							ls_audit_action = (PBString)"M";
							ls_audit_key = PBSystemFunctions.String(request_id);
							ls_audit_field = (PBString)"STATUS";
							// The old and new values are the code table 31 descriptions of
							// SUSPENDED and OPEN, so the audit shows readable status names.
							lstr_code_ret.s_code_no = 31;
							lstr_code_ret.s_key1 = (PBString)"SUSPENDED";
							ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
							ls_old_val = ls_desc;
							lstr_code_ret.s_code_no = 31;
							lstr_code_ret.s_key1 = (PBString)"OPEN";
							ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
							ls_new_val = ls_desc;
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_responsible_code, ls_audit_table, ls_audit_area, ls_audit_field, ls_audit_action, ls_audit_key, ls_old_val, ls_new_val);
						}
						else
						{
							// This branch finalises the request instead of reopening it. If the
							// FINALISED status lookup fails, the status row is inserted on the
							// spot with the name Finalised, finalised flag Y and empty letter
							// codes.
							ls_status_code = (PBString)"FINALISED";
							IPBValue[] lv_out_status = new IPBValue[] {ls_desc};
							PBSQL.Select(PBSession.CurrentSession.rtthis
								, new DBStatement(new DBStatement(new string[] {"select status_name     from sr_status_types    where status_code = ", " "}, new IPBValue[] {ls_status_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_status_code}, lv_out_status, new PBDataType[] {PBString.GetDataType()}, c__traveller.GetCurrentApplication().sqlca);
							ls_desc = (PBString)lv_out_status[0];
							if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
							{
								ls_letter_code = (PBString)"";
								PBSQL.Insert(PBSession.CurrentSession.rtthis
									, new DBStatement(new string[] {"insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   VALUES (", ",   'Finalised',   'Y',   ", ",   ", ")"}, new IPBValue[] {ls_status_code, ls_letter_code, ls_letter_code}), new IPBValue[] {ls_status_code, ls_letter_code, ls_letter_code}, c__traveller.GetCurrentApplication().sqlca);
								if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
								{
									PBSQL.Commit(PBSession.CurrentSession.rtthis
										, c__traveller.GetCurrentApplication().sqlca);
								}
								else
								{
									PBSQL.Rollback(PBSession.CurrentSession.rtthis
										, c__traveller.GetCurrentApplication().sqlca);
								}
							}
							// uf_req_final supplies the finish date and time, the in-time and
							// escalation indicators and the hour counts. The hour counts are
							// narrowed to PBInt before the request update.
							lstr_final = PBSystemFunctions.PBClone(luo_utilities.uf_req_final(request_id));
							// ls_upd_ind is set to Y just before the test, so the statistics and
							// request update block always runs in this branch.
							ls_upd_ind = (PBString)"Y";
							ls_in_time = lstr_final.s_in_time;
							ls_escalate = lstr_final.s_escalate;
							li_taken_hrs = (PBInt)lstr_final.s_taken_hrs;
							li_over_hrs = (PBInt)lstr_final.s_over_hrs;
							li_under_hrs = (PBInt)lstr_final.s_under_hrs;
							ldt_fin_datetime = lstr_final.s_fin_date;
							ldt_fin_time = lstr_final.s_fin_time;
							if ((ls_upd_ind == (PBString)"Y"))
							{
								// The request row is updated to FINALISED, with the finish values,
								// between the two statistics calls. Each statistics call therefore
								// sees a different state of the request, so keep this order when
								// changing it.
								luo_utilities.uf_stats_req_rem(request_id);
								luo_utilities.uf_upd_sr_requests_3(request_id, ls_status_code, ldt_fin_datetime, ldt_fin_time, ls_escalate, ls_in_time, ls_upd_ind, li_taken_hrs, li_over_hrs, li_under_hrs);
								luo_utilities.uf_stats_req_new(request_id);
								lstr_sum.s_request_id = request_id;
							}
							// Display flags Y, F or M send a finalise mail to the assignment
							// officer found by the cursor. An email switch of Y sends a second,
							// identical mail, so both mails can go to the same officer.
							if (((ls_display_flag == (PBString)"Y") | (ls_display_flag == (PBString)"F") | (ls_display_flag == (PBString)"M")))
							{
								lstr_mail.s_officer_id = ls_notify_officer;
								lstr_mail.s_req_id = request_id;
								lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, (PBLong)0, (PBString)"The Request has been finalised.", (PBString)"", ls_display_flag);
								lstr_mail.s_reason = (PBString)"Request has been finalised";
								c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
							}
							if ((ls_email == (PBString)"Y"))
							{
								lstr_mail.s_officer_id = ls_notify_officer;
								lstr_mail.s_req_id = request_id;
								lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, (PBLong)0, (PBString)"The Request has been finalised.", (PBString)"", ls_display_flag);
								lstr_mail.s_reason = (PBString)"Request has been finalised";
								c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
							}
							// One log entry of type B records the finalise notification whenever
							// at least one of the mails above was sent. It names the caller's
							// responsible code, which this branch leaves unchanged.
							if (((((ls_display_flag == (PBString)"Y") | (ls_display_flag == (PBString)"F")) | (ls_display_flag == (PBString)"M")) | (ls_email == (PBString)"Y")))
							{
								lstr_notify.s_request_id = request_id;
								lstr_notify.s_action_id = (PBLong)0;
								lstr_notify.s_officer_code = ls_responsible_code;
								lstr_notify.s_officer_type = (PBString)"R";
								lstr_notify.s_log_type = (PBString)"B";
								lstr_notify.s_comments = (PBString)"The Request has been finalised.";
								lstr_notify.s_auto_ind = (PBString)"N";
								lstr_notify.s_class = (PBString)"R";
								c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstr_notify);
							}
						}
					}
				}
			}
		}
		// Both normal completion and the detail update failure end here. The connection is stopped
		// unless the login message contains 'database'. Because ls_message comes only from the
		// login check, a failed update still disconnects when the login message lacks that word.
		lbl_finish:
		ll_pos = PBSystemFunctions.Pos(ls_message, (PBString)"database");
		if ((ll_pos == (PBLong)0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis
				, c__traveller.GetCurrentApplication().sqlca);
		}
		return lstr_ws_result;
	}
}
