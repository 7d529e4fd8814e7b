/*
 * Completes a batch of assigned actions in one call. Each action id is paired by position with a
 * request id. For each one the code loads the assignment row and may store notes with an audit
 * entry. When the completion code differs from the stored outcome, it also works out the new
 * status, finalisation and timing, updates sr_assigned_to in its own transaction, and then logs an
 * event, may cancel an annual allowance, sends customer notifications and hands off to
 * dependant-action processing. A second instance of this same class, created at the start, does
 * the follow-up work. One c__completed_action is filled in across all actions and returned, so its
 * notification, clone and adhoc fields hold the values from the last action that set them.
 */
using System;
using System.Web;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using static Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	/// <summary>
	/// The arrays are read 1-based by the same index as action_id. completed_date, comments,
	/// completed_code and user_id apply to every action in the batch. pos_no, adhoc_officer and
	/// prompt_for_time are passed whole to the dependant-action step of every action, not split per
	/// action.
	/// </summary>
	[PBFunction(@"uf_bulk_complete_action", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__completed_action uf_bulk_complete_action([PBArray(typeof(PBLong))] PBUnboundedLongArray request_id, [PBArray(typeof(PBLong))] PBUnboundedLongArray action_id, [PBArray(typeof(PBLong))] PBUnboundedLongArray pos_no, [PBArray(typeof(PBString))] PBUnboundedStringArray adhoc_officer, [PBArray(typeof(PBDateTime))] PBUnboundedDateTimeArray prompt_for_time, PBDateTime completed_date, PBString comments, PBString completed_code, PBString user_id, PBString bypass)
	{
		PBLong sqlcode=PBLong.DefaultValue, ll_taken_hrs=PBLong.DefaultValue, ll_over_hrs=PBLong.DefaultValue, ll_under_hrs=PBLong.DefaultValue, ls_no=PBLong.DefaultValue, ll_row=PBLong.DefaultValue;
		PBUnboundedLongArray ll_anums=new PBUnboundedLongArray();
		PBLong ll_ret=PBLong.DefaultValue, ll_address=PBLong.DefaultValue, ll_location=PBLong.DefaultValue, ll_cnt=PBLong.DefaultValue;
		PBInt ll_position=PBInt.DefaultValue;
		PBString ls_cont=PBString.DefaultValue, finalised=PBString.DefaultValue, orig_officer_code=PBString.DefaultValue, ls_actreq=PBString.DefaultValue, outcome_code=PBString.DefaultValue, email_status=PBString.DefaultValue, sysadmi=PBString.DefaultValue, ls_audit_key=PBString.DefaultValue, ls_task=PBString.DefaultValue, ls_audit_request=PBString.DefaultValue, ls_audit_area=PBString.DefaultValue, ls_audit_sarea=PBString.DefaultValue, reason=PBString.DefaultValue, ls_notes=PBString.DefaultValue, ls_service=PBString.DefaultValue, ls_request=PBString.DefaultValue, ls_function=PBString.DefaultValue, ls_flag=PBString.DefaultValue, ok_ind=PBString.DefaultValue, finalised_ind=PBString.DefaultValue, ls_delay_ind=PBString.DefaultValue, on_time_ind=PBString.DefaultValue;
		PBUnboundedStringArray ls_type=new PBUnboundedStringArray();
		PBString ls_prov=PBString.DefaultValue, ls_area=PBString.DefaultValue, ls_sarea=PBString.DefaultValue, ll_container=PBString.DefaultValue, ls_dbms=PBString.DefaultValue, sqlerrtext=PBString.DefaultValue, ls_msg=PBString.DefaultValue;
		PBUnboundedStringArray ls_add_udf=new PBUnboundedStringArray();
		PBString ls_email=PBString.DefaultValue, ls_sms=PBString.DefaultValue, ls_track=PBString.DefaultValue, lst_emails=PBString.DefaultValue, tel_prefix=PBString.DefaultValue, clone_service_code=PBString.DefaultValue, clone_request_code=PBString.DefaultValue, clone_function_code=PBString.DefaultValue, clone_request_ind=PBString.DefaultValue, sms_msg=PBString.DefaultValue, email_msg=PBString.DefaultValue;
		PBBoolean lb_in_time=PBBoolean.DefaultValue, lb_status_chgd=PBBoolean.DefaultValue, lb_float=PBBoolean.DefaultValue, lb_sms_sent=PBBoolean.DefaultValue, lb_email_sent=PBBoolean.DefaultValue;
		PBDateTime booked_date=PBDateTime.DefaultValue, booked_time=PBDateTime.DefaultValue, assign_date=PBDateTime.DefaultValue, assign_time=PBDateTime.DefaultValue, outcome_time=PBDateTime.DefaultValue, outcome_date=PBDateTime.DefaultValue, ldt_cust_req_date=PBDateTime.DefaultValue;
		// These structures are created once and reused on every pass of the loop. A field not set
		// again on a later pass keeps the value an earlier action gave it.
		c__st_rs_taken lst_taken=(c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
		c__st_event_ret lst_event=(c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
		c__st_rs_num_array lst_anum=(c__st_rs_num_array)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_num_array));
		c__st_rs_req_sum lstr_data=(c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
		c__st_rs_gen_notify_ret lst_notify=(c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
		c__completed_action lstr_completed=(c__completed_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__completed_action));
		c__u_rs_nvo_act_process luo_rs_act=null;
		// A separate instance of this class does the timing, statistics, allowance and
		// dependant-action calls below.
		luo_rs_act=(c__u_rs_nvo_act_process)this.CreateInstance("c__u_rs_nvo_act_process");
		// Status 0 with "Success" is returned unchanged when no action is processed, or when every
		// processed action succeeds without an adhoc result.
		ll_ret = (PBLong)(new PBInt(0));
		ls_msg = new PBString("Success");
		IPBValue[] __temp_arg_1=new IPBValue[] {sysadmi};
		// Looks up the caller's responsible code case-insensitively. Both sysadmi and tel_prefix
		// start from this value.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select responsible_code     from sr_responsible    where upper (user_id)= upper (", @")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, __temp_arg_1, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		sysadmi = (PBString)__temp_arg_1[0];
		// tel_prefix keeps the responsible code for the whole batch and becomes the event officer
		// on customer notifications. sysadmi can be replaced further down.
		tel_prefix = sysadmi;
		IPBValue[] __temp_arg_2=new IPBValue[] {ls_dbms};
		// The database type is read once. It decides whether a blank function container is a
		// single space ("O") or an empty string.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select dbms_type     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, __temp_arg_2, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_dbms = (PBString)__temp_arg_2[0];
		// An empty action_id array skips all processing, and the initial 0/"Success" result is
		// returned.
		if((bool)(UpperBound((PBAny)action_id) > (PBLong)(new PBInt(0))))
		{
			for(ll_cnt = (PBLong)(new PBInt(1)); (bool)(ll_cnt <= UpperBound((PBAny)action_id)); ll_cnt += (PBLong)1)
			{
				// The action id and the request id at the same position are treated as one pair.
				ls_no = (PBLong)((PBArray)action_id)[ll_cnt];
				ll_row = (PBLong)((PBArray)request_id)[ll_cnt];
				IPBValue[] __temp_arg_3=new IPBValue[] {finalised, orig_officer_code, ll_position, booked_date, booked_time, assign_date, assign_time, ls_actreq, outcome_code};
				// Reads the current assignment for the action. outcome_code is what the new
				// completion code is compared against, and reason_assigned (ls_actreq) is used as
				// the assign code in later lookups.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select action_format,responsible_code,position_no,booked_date,booked_time,   assign_date,assign_time,reason_assigned,outcome_code     from sr_assigned_to    where action_id = ", @" "}, new IPBValue[] {ls_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_no}, __temp_arg_3, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				finalised = (PBString)(__temp_arg_3[0]);
				orig_officer_code = (PBString)(__temp_arg_3[1]);
				ll_position = (PBInt)(__temp_arg_3[2]);
				booked_date = (PBDateTime)(__temp_arg_3[3]);
				booked_time = (PBDateTime)(__temp_arg_3[4]);
				assign_date = (PBDateTime)(__temp_arg_3[5]);
				assign_time = (PBDateTime)(__temp_arg_3[6]);
				ls_actreq = (PBString)(__temp_arg_3[7]);
				outcome_code = (PBString)(__temp_arg_3[8]);
				// Only a fully successful read continues. Any other SQLCode becomes the returned
				// status, for example 100 when no row matches the action id.
				sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if((bool)(sqlcode == (PBLong)(new PBInt(0))))
				{
					// email_status is set here from action_format "X" but is not read again in
					// this method.
					if((bool)(finalised == new PBString(@"X")))
					{
						email_status = new PBString(@"Y");
					}
					else
					{
						email_status = new PBString(@"N");
					}
					lb_status_chgd = new PBBoolean(false);
					lb_float = new PBBoolean(false);
					// Notes are saved only for a non-null, non-empty comment. The same comment
					// goes onto every action in the batch.
					if((bool)!(IsNull((PBAny)comments) | comments == new PBString(@"")))
					{
						c__f_rs_set_actn_notes.f_rs_set_actn_notes(ls_no, comments, sysadmi);
						// From here on sysadmi holds user_id rather than the responsible code, for
						// this action and all later ones. That value is what the audit entry and
						// the completion event record as officer. With no comments, sysadmi stays
						// the responsible code.
						sysadmi = user_id;
						ls_audit_key = PBSystemFunctions.String((PBAny)ls_no);
						ls_task = new PBString(@"M");
						ls_audit_request = new PBString(@"ACTION");
						ls_audit_area = new PBString(@"NOTES");
						ls_audit_sarea = new PBString(@"NOTES");
						reason = new PBString(@"");
						ls_notes = comments;
						// The audit row records the notes change as task "M" on area ACTION/NOTES,
						// keyed by the action id as text.
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref sysadmi, ls_audit_request, ls_audit_area, ls_audit_sarea, ls_task, ls_audit_key, reason, ls_notes);
					}
					// The comparison ignores case, so "done" against "DONE" counts as a match.
					if((bool)(Upper(completed_code) == Upper(outcome_code)))
					{
						lb_status_chgd = new PBBoolean(true);
					}
					else
					{
						lb_status_chgd = new PBBoolean(false);
					}
					// Completion runs only when the new code differs from the stored outcome code.
					// When the code is unchanged, the action gets at most its notes and nothing
					// else.
					if((bool)(lb_status_chgd == new PBBoolean(false)))
					{
						IPBValue[] __temp_arg_4=new IPBValue[] {ls_service, ls_request, ls_function, ls_prov, ls_area, ls_sarea, ls_track, ll_address, ldt_cust_req_date, ll_location};
						// Request details drive every later lookup. The notify flag, address,
						// location and request date are used further down.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select service_code,request_code,function_code,provider_no,area_code,subarea_code,notify_cust_ind,address_id,request_date,location_id     from sr_requests    where request_id = ", @" "}, new IPBValue[] {ll_row}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_row}, __temp_arg_4, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
						ls_service = (PBString)(__temp_arg_4[0]);
						ls_request = (PBString)(__temp_arg_4[1]);
						ls_function = (PBString)(__temp_arg_4[2]);
						ls_prov = (PBString)(__temp_arg_4[3]);
						ls_area = (PBString)(__temp_arg_4[4]);
						ls_sarea = (PBString)(__temp_arg_4[5]);
						ls_track = (PBString)(__temp_arg_4[6]);
						ll_address = (PBLong)(__temp_arg_4[7]);
						ldt_cust_req_date = (PBDateTime)(__temp_arg_4[8]);
						ll_location = (PBLong)(__temp_arg_4[9]);
						// The override flag defaults to "N" and is looked up only when the request
						// has a function code.
						ls_flag = new PBString(@"N");
						if((bool)!(IsNull((PBAny)ls_function) | ls_function == new PBString(@"")))
						{
							IPBValue[] __temp_arg_5=new IPBValue[] {ls_flag};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select oride_ind     from sr_request_fncts    where service_code = ", @"    and request_code = ", @"    and function_code = ", @" "}, new IPBValue[] {ls_service, ls_request, ls_function}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service, ls_request, ls_function}, __temp_arg_5, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							ls_flag = (PBString)(__temp_arg_5[0]);
						}
						// These fields are reset on each pass so this action's completion lookup
						// starts from defaults rather than from the previous action's values.
						ok_ind = PBString.DefaultValue;
						clone_service_code = PBString.DefaultValue;
						clone_request_code = PBString.DefaultValue;
						clone_function_code = PBString.DefaultValue;
						clone_request_ind = PBString.DefaultValue;
						// Without an override, the completion rule is matched against a blank
						// function code, stored as either '' or ' '. With an override, the
						// request's own function code must match.
						if((bool)(ls_flag == new PBString(@"N")))
						{
							IPBValue[] __temp_arg_6=new IPBValue[] {ok_ind, clone_service_code, clone_request_code, clone_function_code, clone_request_ind};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select status_code,new_service_code,new_request_code,new_function_code,new_request_ind     from sr_actn_comp_code    where service_code = ", @"    and request_code = ", @"    and (function_code = '' or function_code = ' ')   and assign_code = ", @"    and action_code = ", @" "}, new IPBValue[] {ls_service, ls_request, ls_actreq, completed_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service, ls_request, ls_actreq, completed_code}, __temp_arg_6, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							ok_ind = (PBString)(__temp_arg_6[0]);
							clone_service_code = (PBString)(__temp_arg_6[1]);
							clone_request_code = (PBString)(__temp_arg_6[2]);
							clone_function_code = (PBString)(__temp_arg_6[3]);
							clone_request_ind = (PBString)(__temp_arg_6[4]);
						}
						else
						{
							IPBValue[] __temp_arg_7=new IPBValue[] {ok_ind, clone_service_code, clone_request_code, clone_function_code, clone_request_ind};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select status_code,new_service_code,new_request_code,new_function_code,new_request_ind     from sr_actn_comp_code    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and assign_code = ", @"    and action_code = ", @" "}, new IPBValue[] {ls_service, ls_request, ls_function, ls_actreq, completed_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service, ls_request, ls_function, ls_actreq, completed_code}, __temp_arg_7, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							ok_ind = (PBString)(__temp_arg_7[0]);
							clone_service_code = (PBString)(__temp_arg_7[1]);
							clone_request_code = (PBString)(__temp_arg_7[2]);
							clone_function_code = (PBString)(__temp_arg_7[3]);
							clone_request_ind = (PBString)(__temp_arg_7[4]);
						}
						finalised_ind = PBString.DefaultValue;
						IPBValue[] __temp_arg_8=new IPBValue[] {finalised_ind};
						// The status found above decides whether the action is finalised.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select finalised_ind     from sr_status_types    where status_code = ", @" "}, new IPBValue[] {ok_ind}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ok_ind}, __temp_arg_8, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						finalised_ind = (PBString)(__temp_arg_8[0]);
						// Any value other than "N" or "Y", including null, is treated as not
						// finalised.
						if((bool)!(finalised_ind == new PBString(@"N") | finalised_ind == new PBString(@"Y")))
						{
							finalised_ind = new PBString(@"N");
						}
						// outcome_time is midnight on the completion day, while outcome_date keeps
						// the full completed_date. The update below writes outcome_time into
						// outcome_date and outcome_date into outcome_time. For a completion at
						// 14:30, the outcome_date column gets that day at 00:00 and the
						// outcome_time column gets the 14:30 value.
						outcome_time = PBSystemFunctions.DateTime(Date((PBAny)completed_date), Time(new PBString(@"00:00:00")));
						outcome_date = completed_date;
						ls_delay_ind = new PBString(@"N");
						// Called with delay flag "N" before the assignment row is changed.
						luo_rs_act.uf_stats_act_rem(ls_no, ls_service, ls_request, ls_function, ls_delay_ind);
						// The arguments are passed as booked date, booked time, outcome_time,
						// outcome_date, in that order.
						lb_in_time = luo_rs_act.uf_chk_if_over(booked_date, booked_time, outcome_time, outcome_date);
						// A false result from uf_chk_if_over is stored as in_time_ind "Y", and a
						// true result as "N".
						if((bool)(lb_in_time == new PBBoolean(false)))
						{
							on_time_ind = new PBString(@"Y");
						}
						else
						{
							on_time_ind = new PBString(@"N");
						}
						// Taken, over and under hours come from uf_calc_final_time only when the
						// status is finalised. Otherwise they are written as zero.
						if((bool)(finalised_ind == new PBString(@"Y")))
						{
							lst_taken = (c__st_rs_taken)(PBSystemFunctions.PBClone((PBPowerObject)luo_rs_act.uf_calc_final_time(ls_no)));
							ll_taken_hrs = lst_taken.s_taken_hrs;
							ll_over_hrs = lst_taken.s_over_hrs;
							ll_under_hrs = lst_taken.s_under_hrs;
						}
						else
						{
							ll_taken_hrs = (PBLong)(new PBInt(0));
							ll_over_hrs = (PBLong)(new PBInt(0));
							ll_under_hrs = (PBLong)(new PBInt(0));
						}
						// With auto-commit off, the update is committed or rolled back on its own,
						// for each action.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						// Writes the completion code, status, finalisation flag, timing indicator
						// and hours onto the assignment row.
						PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {@"update sr_assigned_to    set outcome_code = ", @",   outcome_date = ", @",   outcome_time = ", @",   finalised_ind = ", @",   status_code = ", @",   in_time_ind = ", @",   taken_hrs = ", @",   over_hrs = ", @",   under_hrs = ", @"    where action_id = ", @" "}, new IPBValue[] {completed_code, outcome_time, outcome_date, finalised_ind, ok_ind, on_time_ind, ll_taken_hrs, ll_over_hrs, ll_under_hrs, ls_no}), new IPBValue[] {completed_code, outcome_time, outcome_date, finalised_ind, ok_ind, on_time_ind, ll_taken_hrs, ll_over_hrs, ll_under_hrs, ls_no}, c__traveller.GetCurrentApplication().sqlca);
						if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
						{
							// The events, notifications and dependant processing below run only
							// after the commit has succeeded.
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							lst_event.s_key_id.AssignFrom((PBDecimal)ls_no);
							lst_event.s_class = new PBString(@"A");
							lst_event.s_type = new PBString(@"Detail");
							lst_event.s_desc = new PBString(@"Details Completed");
							lst_event.s_officer = sysadmi;
							c__f_set_event_entry.f_set_event_entry(lst_event);
							// A status of CANALLOW (compared in upper case) cancels the annual
							// allowance. The location id is used when the request has no address
							// (address id 0), otherwise the address id.
							if((bool)(Upper(ok_ind) == new PBString(@"CANALLOW")))
							{
								if((bool)(ll_address == (PBLong)(new PBInt(0))))
								{
									luo_rs_act.uf_cancel_annual_allowance(ll_location, ll_row, ls_service, ls_request, ls_function, ldt_cust_req_date, user_id);
								}
								else
								{
									luo_rs_act.uf_cancel_annual_allowance(ll_address, ll_row, ls_service, ls_request, ls_function, ldt_cust_req_date, user_id);
								}
							}
							// A customer-notify rule for position 0 takes precedence over the
							// per-position request profile. A missing or empty value falls back to
							// "N".
							lst_emails = new PBString(@"N");
							IPBValue[] __temp_arg_10=new IPBValue[] {lst_emails};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select oi_notify_type     from sr_cust_notify    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and position_no = 0    and assign_code = ", @"    and action_code = ", @" "}, new IPBValue[] {ls_service, ls_request, ls_function, ls_actreq, completed_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service, ls_request, ls_function, ls_actreq, completed_code}, __temp_arg_10, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							lst_emails = (PBString)(__temp_arg_10[0]);
							if((bool)(IsNull((PBAny)lst_emails) | lst_emails == new PBString(@"")))
							{
								lst_emails = new PBString(@"N");
							}
							// "S" turns on SMS only, "E" email only and "B" both, and the
							// notification is sent as event "H" with this assign and action code.
							if((bool)(lst_emails == new PBString(@"S") | lst_emails == new PBString(@"E") | lst_emails == new PBString(@"B")))
							{
								ls_email = new PBString(@"N");
								ls_sms = new PBString(@"N");
								if((bool)(lst_emails == new PBString(@"S")))
								{
									ls_sms = new PBString(@"Y");
								}
								else
								{
									if((bool)(lst_emails == new PBString(@"E")))
									{
										ls_email = new PBString(@"Y");
									}
									else
									{
										if((bool)(lst_emails == new PBString(@"B")))
										{
											ls_email = new PBString(@"Y");
											ls_sms = new PBString(@"Y");
										}
									}
								}
								lst_notify.s_event = new PBString(@"H");
								lst_notify.s_assign_code = ls_actreq;
								lst_notify.s_action_code = completed_code;
							}
							else
							{
								// Without a notify rule, the email and SMS flags come from the
								// request profile for the action's position, and the event type is
								// "W".
								ls_email = new PBString(@"N");
								ls_sms = new PBString(@"N");
								IPBValue[] __temp_arg_11=new IPBValue[] {ls_email, ls_sms};
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select cust_email_ind,cust_sms_ind     from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and position_no = ", @"    and assign_code = ", @" "}, new IPBValue[] {ls_service, ls_request, ls_function, ll_position, ls_actreq}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service, ls_request, ls_function, ll_position, ls_actreq}, __temp_arg_11, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								ls_email = (PBString)(__temp_arg_11[0]);
								ls_sms = (PBString)(__temp_arg_11[1]);
								lst_notify.s_event = new PBString(@"W");
							}
							if((bool)(ls_email == new PBString(@"Y") | ls_sms == new PBString(@"Y")))
							{
								// No notification is generated when the request's notify_cust_ind
								// is "N", even if email or SMS is enabled.
								if((bool)(ls_track == new PBString(@"N")))
								{
								}
								else
								{
									lst_notify.s_req_id = ll_row;
									lst_notify.s_act_id = ls_no;
									lst_notify.s_name_id = (PBLong)(new PBInt(0));
									lst_notify.s_service = ls_service;
									lst_notify.s_request = ls_request;
									lst_notify.s_function = ls_function;
									lst_notify.s_event_officer = tel_prefix;
									lst_notify.s_sms = ls_sms;
									lst_notify.s_email = ls_email;
									// The notify result is cloned back into lst_notify. Its sent
									// flags and messages go into the shared return structure,
									// overwriting values from any earlier action.
									lst_notify = (c__st_rs_gen_notify_ret)(PBSystemFunctions.PBClone((PBPowerObject)c__f_rs_gen_notify.f_rs_gen_notify(lst_notify)));
									lb_sms_sent = lst_notify.s_sms_sent;
									sms_msg = lst_notify.s_sms_msg;
									lb_email_sent = lst_notify.s_email_sent;
									email_msg = lst_notify.s_email_msg;
									lstr_completed.sms_sent = lb_sms_sent;
									lstr_completed.email_sent = lb_email_sent;
									lstr_completed.sms_msg = sms_msg;
									lstr_completed.email_msg = email_msg;
								}
							}
							// Statistics for the completed action are recorded with flag "N".
							luo_rs_act.uf_stats_act_new(ls_no, ls_service, ls_request, ls_function, new PBString(@"N"));
							// Without an override, or when the function code is null, the
							// dependant-action check uses a blank container, " " for dbms "O" and
							// "" otherwise. With an override it uses the function code itself.
							if((bool)(ls_flag == new PBString(@"N") | IsNull((PBAny)ls_function)))
							{
								if((bool)(ls_dbms == new PBString(@"O")))
								{
									ll_container = new PBString(@" ");
								}
								else
								{
									ll_container = new PBString(@"");
								}
							}
							else
							{
								ll_container = ls_function;
							}
							// lb_float is always false at this point. The ids, types and
							// extra-action arrays returned by the check are copied into the
							// summary passed to the next step.
							lst_anum = (c__st_rs_num_array)(PBSystemFunctions.PBClone((PBPowerObject)luo_rs_act.uf_chk_depend_acts(ll_position, ls_service, ls_request, ll_container, completed_code, ls_no, ll_row, ls_actreq, lb_float)));
							ll_anums.AssignFrom(lst_anum.s_num_id);
							ls_type.AssignFrom(lst_anum.s_type);
							ls_add_udf.AssignFrom(lst_anum.s_udf_act);
							lstr_data.s_array.AssignFrom(ls_type);
							lstr_data.s_anums.AssignFrom(ll_anums);
							lstr_data.s_request_id = ll_row;
							lstr_data.s_action_id = ls_no;
							lstr_data.s_service = ls_service;
							lstr_data.s_request = ls_request;
							lstr_data.s_function = ls_function;
							lstr_data.s_oride = ls_flag;
							lstr_data.s_prov = ls_prov;
							lstr_data.s_area = ls_area;
							lstr_data.s_sarea = ls_sarea;
							lstr_data.s_act_reqd = ls_actreq;
							lstr_data.s_user_id = user_id;
							lstr_data.s_array3.AssignFrom(ls_add_udf);
							// The caller's adhoc positions, officers and prompt times are passed
							// unchanged for every action in the batch.
							lstr_data.s_adhoc_posno.AssignFrom(pos_no);
							lstr_data.s_adhoc_officer.AssignFrom(adhoc_officer);
							lstr_data.s_date_array.AssignFrom(prompt_for_time);
							lstr_data.s_flag = new PBString(@"N");
							// The return code, plus any SMS or email sent on completion, come back
							// in the cloned summary. The "on_comp" fields are overwritten per
							// action.
							lstr_data = (c__st_rs_req_sum)(PBSystemFunctions.PBClone((PBPowerObject)luo_rs_act.uf_process_dependant_actions(lstr_data)));
							ls_cont = lstr_data.s_return;
							lb_sms_sent = lstr_data.s_sms_sent;
							lb_email_sent = lstr_data.s_email_sent;
							sms_msg = lstr_data.s_sms_msg;
							email_msg = lstr_data.s_email_msg;
							lstr_completed.sms_sent_on_comp = lb_sms_sent;
							lstr_completed.email_sent_on_comp = lb_email_sent;
							lstr_completed.sms_msg_on_comp = sms_msg;
							lstr_completed.email_msg_on_comp = email_msg;
							// An "adhoc" return copies the pending adhoc assignment details into
							// the result and sets status 2 with message "adhoc". A later adhoc
							// action in the same batch replaces these values.
							if((bool)(ls_cont == new PBString(@"adhoc")))
							{
								lstr_completed.request_id = ll_row;
								lstr_completed.action_id = ls_no;
								lstr_completed.position_no_arr.AssignFrom(lstr_data.s_anums);
								lstr_completed.position_no = (PBLong)(lstr_data.s_position);
								lstr_completed.act_level_arr.AssignFrom(lstr_data.s_array);
								lstr_completed.reason_assigned = lstr_data.s_task;
								lstr_completed.bypass = lstr_data.s_flag;
								lstr_completed.due_date = lstr_data.s_datetime;
								lstr_completed.priority = lstr_data.s_priority;
								lstr_completed.officer_name = lstr_data.s_officer;
								lstr_completed.officer_code = lstr_data.s_officer_code;
								lstr_completed.officer_type = lstr_data.s_weekend;
								lstr_completed.prompt_for_time.AssignFrom(lstr_data.s_array2);
								ll_ret = (PBLong)(new PBInt(2));
								ls_msg = new PBString(@"adhoc");
							}
							// Clone codes are copied from this action's completion rule, so after
							// the loop they hold the last successfully updated action's values.
							lstr_completed.clone_service_code = clone_service_code;
							lstr_completed.clone_request_code = clone_request_code;
							lstr_completed.clone_function_code = clone_function_code;
							lstr_completed.clone_request_ind = clone_request_ind;
						}
						else
						{
							// The error text is captured before the rollback. Status -1 is
							// returned unless a later action sets another status, and the loop
							// goes on to the next action.
							sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							ll_ret = (PBLong)(new PBInt(-1));
							ls_msg = sqlerrtext;
						}
					}
				}
				else
				{
					// Status is not reset between actions. A retrieval error here stays as the
					// result unless a later action sets -1 or 2.
					ll_ret = sqlcode;
					ls_msg = new PBString(@"Error - retrieving action");
				}
			}
		}
		// The single structure reports the last non-success status and message set during the
		// loop, or 0/"Success".
		lstr_completed.ws_status = ll_ret;
		lstr_completed.ws_message = ls_msg;
		return lstr_completed;
	}
}
