/*
 * Builds the detail record for one assigned action in a web service call. It checks the caller's
 * login, reads the action row, and turns its codes into names, counts, status text, allowed status
 * changes and the current escalation officers. Every lookup is a single-row embedded SELECT
 * through the application's shared sqlca transaction, with results read back from an out-value
 * array, and sqlca.SQLCode after a select decides whether a field is filled. Later queries are
 * keyed by values set in earlier ones (request id, service, request and function codes, officer
 * code), so the order of the blocks matters. The escalation part adds up stage deadlines from the
 * due time, picks the first stage whose window holds the current time, and joins the de-duplicated
 * names of the parties that stage notifies.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject {
	/// <summary>
	/// Public web service entry point returning a c__action_details for action_id. On a failed
	/// login only ws_status and ws_message are set. Otherwise each detail field is filled as its
	/// lookup succeeds, and fields whose lookup finds no row keep their defaults.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction(Modifier = PBModifier.Public)]
	public virtual c__action_details ws_get_action_details(PBString user_id, PBString password, PBLong action_id) {
		// Keys and counters taken from sr_assigned_to and the count queries. ll_days and ll_hours
		// collect escalation offsets across stages; they start from their default and are only
		// ever added to, so each stage's deadline includes the offsets of the enabled stages
		// before it.
		PBLong ll_ws_status = PBLong.DefaultValue;
		PBLong ll_after_pos_no = PBLong.DefaultValue;
		PBLong ll_position_no = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_days = PBLong.DefaultValue;
		PBLong ll_hours = PBLong.DefaultValue;
		PBLong ll_prev_action_id = PBLong.DefaultValue;
		PBLong ll_event_cnt = PBLong.DefaultValue;
		PBLong ll_audit_cnt = PBLong.DefaultValue;
		PBLong ll_total_audit = PBLong.DefaultValue;
		PBLong ll_notify_cnt = PBLong.DefaultValue;
		PBLong ll_attach_cnt = PBLong.DefaultValue;
		PBLong ll_escalate_cnt = PBLong.DefaultValue;
		PBLong ll_prev_actions_cnt = PBLong.DefaultValue;
		PBLong ll_i = PBLong.DefaultValue;
		PBLong ll_j = PBLong.DefaultValue;
		// Per-stage day and hour offsets from the escalation configuration. Nulls are turned into
		// 0 before any of them is added to the running totals.
		PBInt li_over_days = PBInt.DefaultValue;
		PBInt li_over_hrs = PBInt.DefaultValue;
		PBInt li_esc2_days = PBInt.DefaultValue;
		PBInt li_esc2_hrs = PBInt.DefaultValue;
		PBInt li_esc3_days = PBInt.DefaultValue;
		PBInt li_esc3_hrs = PBInt.DefaultValue;
		PBInt li_esc4_days = PBInt.DefaultValue;
		PBInt li_esc4_hrs = PBInt.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_div_name = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_dep_name = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_escalated_ind = PBString.DefaultValue;
		PBString ls_in_time_ind = PBString.DefaultValue;
		PBString ls_outcome_code = PBString.DefaultValue;
		PBString ls_reason_assigned = PBString.DefaultValue;
		PBString ls_skip_time_taken = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_priority_name = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_action_name = PBString.DefaultValue;
		PBString ls_assign_name = PBString.DefaultValue;
		PBString ls_change_due_date = PBString.DefaultValue;
		PBString ls_change_priority = PBString.DefaultValue;
		PBString ls_change_action_reqd = PBString.DefaultValue;
		PBString ls_change_action_officer = PBString.DefaultValue;
		PBString ls_full_name = PBString.DefaultValue;
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_action_format = PBString.DefaultValue;
		PBString ls_action_notes = PBString.DefaultValue;
		PBString ls_closed_by = PBString.DefaultValue;
		PBString ls_audit_key = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_prev_officer_code = PBString.DefaultValue;
		PBString ls_request_key = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_attach_save = PBString.DefaultValue;
		PBString ls_supervisor = PBString.DefaultValue;
		PBString ls_other_officer = PBString.DefaultValue;
		PBString ls_doc_name = PBString.DefaultValue;
		PBString ls_request_officer = PBString.DefaultValue;
		PBString ls_supervisor_code = PBString.DefaultValue;
		PBString ls_over_log = PBString.DefaultValue;
		PBString ls_esc2_log = PBString.DefaultValue;
		PBString ls_esc3_log = PBString.DefaultValue;
		PBString ls_esc4_log = PBString.DefaultValue;
		PBString ls_over_act_off = PBString.DefaultValue;
		PBString ls_over_res_off = PBString.DefaultValue;
		PBString ls_over_sup_off = PBString.DefaultValue;
		PBString ls_over_inp_off = PBString.DefaultValue;
		PBString ls_over_oth_off = PBString.DefaultValue;
		PBString ls_escalation_ind = PBString.DefaultValue;
		PBString ls_esc2_act_off = PBString.DefaultValue;
		PBString ls_esc2_res_off = PBString.DefaultValue;
		PBString ls_esc2_sup_off = PBString.DefaultValue;
		PBString ls_esc2_inp_off = PBString.DefaultValue;
		PBString ls_esc2_oth_off = PBString.DefaultValue;
		PBString ls_esc2_esc_ind = PBString.DefaultValue;
		PBString ls_esc3_act_off = PBString.DefaultValue;
		PBString ls_esc3_res_off = PBString.DefaultValue;
		PBString ls_esc3_sup_off = PBString.DefaultValue;
		PBString ls_esc3_inp_off = PBString.DefaultValue;
		PBString ls_esc3_oth_off = PBString.DefaultValue;
		PBString ls_esc3_esc_ind = PBString.DefaultValue;
		PBString ls_esc4_act_off = PBString.DefaultValue;
		PBString ls_esc4_res_off = PBString.DefaultValue;
		PBString ls_esc4_sup_off = PBString.DefaultValue;
		PBString ls_esc4_inp_off = PBString.DefaultValue;
		PBString ls_esc4_oth_off = PBString.DefaultValue;
		PBString ls_esc4_esc_ind = PBString.DefaultValue;
		PBString ls_include_sat = PBString.DefaultValue;
		PBString ls_include_sun = PBString.DefaultValue;
		PBString ls_include_hols = PBString.DefaultValue;
		PBString ls_weekend_ind = PBString.DefaultValue;
		PBString ls_include_shols = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_notify_inp = PBString.DefaultValue;
		PBString ls_notify_res = PBString.DefaultValue;
		PBString ls_notify_oth = PBString.DefaultValue;
		PBString ls_esc_surname = PBString.DefaultValue;
		PBString ls_esc_given_names = PBString.DefaultValue;
		PBString ls_esc_name = PBString.DefaultValue;
		// Name slots bounded 1 to 6 for the parties a chosen escalation stage notifies. The party
		// blocks call Extend with 1, 2, 3, 5 and 6, and the de-duplication and compaction loops
		// scan all six slots.
		PBBoundedStringArray ls_esc_names = new PBBoundedStringArray(new PBArray.ArrayBounds(1, 6));
		PBString ls_compare_name = PBString.DefaultValue;
		PBString ls_current_name = PBString.DefaultValue;
		// Receives the non-blank, de-duplicated names from ls_esc_names, packed from slot 1
		// upward, so the join loop can start at slot 1 and skip nothing but trailing blanks.
		PBBoundedStringArray ls_unique_names = new PBBoundedStringArray(new PBArray.ArrayBounds(1, 6));
		PBString ls_escalation_officers = PBString.DefaultValue;
		PBString ls_notify_act = PBString.DefaultValue;
		PBString ls_comment_key = PBString.DefaultValue;
		PBString ls_prev_comment_key = PBString.DefaultValue;
		PBString ls_comment_officer = PBString.DefaultValue;
		PBString ls_comment_text = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBBoolean lb_can_reopen = PBBoolean.DefaultValue;
		PBBoolean lb_can_suspend = PBBoolean.DefaultValue;
		PBBoolean lb_escalated = PBBoolean.DefaultValue;
		// ldt_now and ldt_current are both built from Today() and Now(). ldt_esc1 to ldt_esc4 hold
		// the computed stage deadlines and keep their defaults for stages whose on flag is not Y.
		PBDateTime ldt_assign = PBDateTime.DefaultValue;
		PBDateTime ldt_outcome = PBDateTime.DefaultValue;
		PBDateTime ldt_due = PBDateTime.DefaultValue;
		PBDateTime ldt_now = PBDateTime.DefaultValue;
		PBDateTime ldt_esc1 = PBDateTime.DefaultValue;
		PBDateTime ldt_esc2 = PBDateTime.DefaultValue;
		PBDateTime ldt_esc3 = PBDateTime.DefaultValue;
		PBDateTime ldt_esc4 = PBDateTime.DefaultValue;
		PBDateTime ldt_current = PBDateTime.DefaultValue;
		PBDateTime ldt_comment = PBDateTime.DefaultValue;
		PBDate ld_escalation = PBDate.DefaultValue;
		PBTime lt_escalation = PBTime.DefaultValue;
		// The result object is created through the current session before the login check, so the
		// same instance is returned even when nothing but the login status is filled.
		c__action_details lnv_details = (c__action_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_details));
		c__login_result lnv_login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		// The login result is cloned. Its validated flag picks the branch, and its message is
		// checked again at the very end to decide whether PBSQL.Stop runs.
		lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lnv_login.validated;
		ll_ws_status = lnv_login.ws_status;
		ls_ws_message = lnv_login.ws_message;
		// A failed login skips every database read below; the caller gets only the status and
		// message that f_check_login produced.
		if ((bool)(lb_validated == new PBBoolean(false))) {
			lnv_details.ws_status = ll_ws_status;
			lnv_details.ws_message = ls_ws_message;
		} else {
			// Every select in this method follows the same pattern: the input values go into an
			// IPBValue array, Select writes the fetched columns into that array, and the locals
			// are then read back from it by index.
			IPBValue[] lv_group_out = new IPBValue[1] {
				ls_security_group
			};
			// The caller's security group is found by comparing user ids in upper case on both
			// sides, so the match ignores case. The group is used only to decide which status
			// changes are offered.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select security_group     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[1] {
						user_id
					}), new DBOutputVarInfo[1] {
						new DBOutputVarInfo(false)
					}), new IPBValue[1] {
					user_id
				}, lv_group_out, new PBDataType[1] {
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			ls_security_group = (PBString) lv_group_out[0];
			// Twenty-two outputs in the same order as the selected columns and the PBDataType
			// list. Adding or moving a column means changing the column list, this array, the type
			// list and the read-back indexes together.
			IPBValue[] lv_action_out = new IPBValue[22] {
				ll_request_id,
				ls_officer_code,
				ldt_assign,
				ldt_outcome,
				ldt_due,
				ll_position_no,
				ll_after_pos_no,
				ls_outcome_code,
				ls_reason_assigned,
				ls_status_code,
				ls_finalised_ind,
				ls_in_time_ind,
				ls_priority_code,
				ls_skip_time_taken,
				ls_change_due_date,
				ls_change_action_reqd,
				ls_change_action_officer,
				ls_change_priority,
				ls_div_code,
				ls_dep_code,
				ls_escalated_ind,
				ls_action_format
			};
			// Loads the assignment row for action_id. responsible_code becomes the action officer,
			// and booked_time becomes the due time used both in the status text and as the base
			// for every escalation deadline.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format     from sr_assigned_to    where action_id = ", " "}, new IPBValue[1] {
						action_id
					}), new DBOutputVarInfo[22] {
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false)
					}), new IPBValue[1] {
					action_id
				}, lv_action_out, new PBDataType[22] {
					PBDataType.Long, 
					PBDataType.String, 
					PBDataType.DateTime, 
					PBDataType.DateTime, 
					PBDataType.DateTime, 
					PBDataType.Long, 
					PBDataType.Long, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			// Read back in select-list order; index 4 (booked_time) is stored as the due time.
			ll_request_id = (PBLong) lv_action_out[0];
			ls_officer_code = (PBString) lv_action_out[1];
			ldt_assign = (PBDateTime) lv_action_out[2];
			ldt_outcome = (PBDateTime) lv_action_out[3];
			ldt_due = (PBDateTime) lv_action_out[4];
			ll_position_no = (PBLong) lv_action_out[5];
			ll_after_pos_no = (PBLong) lv_action_out[6];
			ls_outcome_code = (PBString) lv_action_out[7];
			ls_reason_assigned = (PBString) lv_action_out[8];
			ls_status_code = (PBString) lv_action_out[9];
			ls_finalised_ind = (PBString) lv_action_out[10];
			ls_in_time_ind = (PBString) lv_action_out[11];
			ls_priority_code = (PBString) lv_action_out[12];
			ls_skip_time_taken = (PBString) lv_action_out[13];
			ls_change_due_date = (PBString) lv_action_out[14];
			ls_change_action_reqd = (PBString) lv_action_out[15];
			ls_change_action_officer = (PBString) lv_action_out[16];
			ls_change_priority = (PBString) lv_action_out[17];
			ls_div_code = (PBString) lv_action_out[18];
			ls_dep_code = (PBString) lv_action_out[19];
			ls_escalated_ind = (PBString) lv_action_out[20];
			ls_action_format = (PBString) lv_action_out[21];
			// SQLCode 0 means the action row was fetched, and everything in this block depends on
			// its keys. If it is not 0, control still falls through to the supervisor, attachment,
			// document and escalation steps after the block, which then run with the default keys.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
				// Taken once here for the past-due test that chooses the status text.
				ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
				// The raw assignment columns are copied before any lookup, so callers get the
				// codes even when a code's name can't be resolved.
				lnv_details.action_id = action_id;
				lnv_details.request_id = ll_request_id;
				lnv_details.action_officer_code = ls_officer_code;
				lnv_details.outcome_code = ls_outcome_code;
				lnv_details.reason_assigned = ls_reason_assigned;
				lnv_details.assign_datetime = ldt_assign;
				lnv_details.outcome_datetime = ldt_outcome;
				lnv_details.due_datetime = ldt_due;
				lnv_details.finalised_ind = ls_finalised_ind;
				lnv_details.status_code = ls_status_code;
				lnv_details.priority_code = ls_priority_code;
				lnv_details.position_no = ll_position_no;
				lnv_details.after_pos_no = ll_after_pos_no;
				lnv_details.in_time_ind = ls_in_time_ind;
				lnv_details.division_code = ls_div_code;
				lnv_details.department_code = ls_dep_code;
				lnv_details.change_due_date = ls_change_due_date;
				lnv_details.change_action_reqd = ls_change_action_reqd;
				lnv_details.change_action_officer = ls_change_action_officer;
				lnv_details.change_priority = ls_change_priority;
				lnv_details.skip_time_taken = ls_skip_time_taken;
				lnv_details.action_format = ls_action_format;
				// A null or empty escalation flag is reported as N, so both the details and the
				// status choice below see Y or N.
				if ((bool)(PBSystemFunctions.IsNull((PBAny) ls_escalated_ind) | ls_escalated_ind == new PBString(""))) {
					ls_escalated_ind = new PBString("N");
				}
				lnv_details.escalated_ind = ls_escalated_ind;
				IPBValue[] lv_request_out = new IPBValue[5] {
					ls_received_by,
					ls_service_code,
					ls_request_code,
					ls_function_code,
					ls_request_officer
				};
				// Reads the parent request. received_by feeds the input officer name and the input
				// escalation party, and responsible_code feeds the responsible party. The service,
				// request and function codes key the calendar, outcome, attachment, document and
				// escalation lookups.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select received_by,service_code,request_code,function_code,responsible_code     from sr_requests    where request_id = ", " "}, new IPBValue[1] {
							ll_request_id
						}), new DBOutputVarInfo[5] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ll_request_id
					}, lv_request_out, new PBDataType[5] {
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
				ls_received_by = (PBString) lv_request_out[0];
				ls_service_code = (PBString) lv_request_out[1];
				ls_request_code = (PBString) lv_request_out[2];
				ls_function_code = (PBString) lv_request_out[3];
				ls_request_officer = (PBString) lv_request_out[4];
				// The codes go to the details here, before the function code is normalised, so
				// details.function_code keeps the raw value.
				lnv_details.service_code = ls_service_code;
				lnv_details.request_code = ls_request_code;
				lnv_details.function_code = ls_function_code;
				// A null function code becomes an empty string so that the comparisons below and
				// the later queries get a definite value.
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_function_code)) {
					ls_function_code = new PBString("");
				}
				// When there is a function code, the calendar flags and the override flag are
				// first read from the function level.
				if ((bool)(ls_function_code != new PBString(""))) {
					IPBValue[] lv_fnct_out = new IPBValue[7] {
						ls_oride_ind,
						ls_include_sat,
						ls_include_sun,
						ls_include_hols,
						ls_weekend_ind,
						ls_include_shols,
						ls_cal_code
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select oride_ind,include_sat,include_sun,include_hols,weekend_ind,include_shols,cal_code     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[3] {
								ls_service_code,
								ls_request_code,
								ls_function_code
							}), new DBOutputVarInfo[7] {
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false)
							}), new IPBValue[3] {
							ls_service_code,
							ls_request_code,
							ls_function_code
						}, lv_fnct_out, new PBDataType[7] {
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_oride_ind = (PBString) lv_fnct_out[0];
					ls_include_sat = (PBString) lv_fnct_out[1];
					ls_include_sun = (PBString) lv_fnct_out[2];
					ls_include_hols = (PBString) lv_fnct_out[3];
					ls_weekend_ind = (PBString) lv_fnct_out[4];
					ls_include_shols = (PBString) lv_fnct_out[5];
					ls_cal_code = (PBString) lv_fnct_out[6];
					// If the function row has no override flag, the function code is cleared and
					// the override set to N. From here on every query keyed by function code then
					// uses an empty one. Example: function code F with null oride_ind becomes
					// empty, so the outcome name, attachment save, profile document and escalation
					// configuration lookups all match on an empty function code.
					if ((bool)(PBSystemFunctions.IsNull((PBAny) ls_oride_ind) | ls_oride_ind == new PBString(""))) {
						ls_function_code = new PBString("");
						ls_oride_ind = new PBString("N");
					}
				}
				// Request-type calendar flags are used when there is no function code or the
				// override is N, replacing any values read at function level. Example: function
				// code F with oride_ind Y skips this block and keeps the function flags; with
				// oride_ind N the function flags are read and then overwritten here.
				if ((bool)(ls_function_code == new PBString("") | ls_oride_ind == new PBString("N"))) {
					IPBValue[] lv_type_out = new IPBValue[6] {
						ls_include_sat,
						ls_include_sun,
						ls_include_hols,
						ls_weekend_ind,
						ls_include_shols,
						ls_cal_code
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select include_sat,include_sun,include_hols,weekend_ind,include_shols,cal_code     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[2] {
								ls_service_code,
								ls_request_code
							}), new DBOutputVarInfo[6] {
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false)
							}), new IPBValue[2] {
							ls_service_code,
							ls_request_code
						}, lv_type_out, new PBDataType[6] {
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String, 
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_include_sat = (PBString) lv_type_out[0];
					ls_include_sun = (PBString) lv_type_out[1];
					ls_include_hols = (PBString) lv_type_out[2];
					ls_weekend_ind = (PBString) lv_type_out[3];
					ls_include_shols = (PBString) lv_type_out[4];
					ls_cal_code = (PBString) lv_type_out[5];
				}
				// The action officer's name is built only when the row is found. Null parts become
				// empty first, because a null part would make the whole PowerBuilder concatenation
				// null. Then given names, a space and the surname are trimmed, so a null given
				// name with surname Lee gives "Lee".
				IPBValue[] lv_officer_out = new IPBValue[2] {
					ls_surname,
					ls_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_officer_code
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_officer_code
					}, lv_officer_out, new PBDataType[2] {
						PBDataType.String, 
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString) lv_officer_out[0];
				ls_given_names = (PBString) lv_officer_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
					if ((bool) PBSystemFunctions.IsNull((PBAny) ls_surname)) {
						ls_surname = new PBString("");
					}
					if ((bool) PBSystemFunctions.IsNull((PBAny) ls_given_names)) {
						ls_given_names = new PBString("");
					}
					ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
					lnv_details.action_officer_name = ls_officer_name;
				}
				// Each code-to-name lookup below runs only when its code is present and non-empty.
				// It fills its detail field only when SQLCode is 0, so a missing reference row
				// leaves that name at its default.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_priority_code) | ls_priority_code == new PBString(""))) {
					IPBValue[] lv_priority_out = new IPBValue[1] {
						ls_priority_name
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new IPBValue[1] {
								ls_priority_code
							}), new DBOutputVarInfo[1] {
								new DBOutputVarInfo(false)
							}), new IPBValue[1] {
							ls_priority_code
						}, lv_priority_out, new PBDataType[1] {
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_priority_name = (PBString) lv_priority_out[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
						lnv_details.priority = ls_priority_name;
					}
				}
				if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_div_code) | ls_div_code == new PBString(""))) {
					IPBValue[] lv_div_out = new IPBValue[1] {
						ls_div_name
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select div_name     from sr_div_codes    where div_code = ", " "}, new IPBValue[1] {
								ls_div_code
							}), new DBOutputVarInfo[1] {
								new DBOutputVarInfo(false)
							}), new IPBValue[1] {
							ls_div_code
						}, lv_div_out, new PBDataType[1] {
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_div_name = (PBString) lv_div_out[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
						lnv_details.division_name = ls_div_name;
					}
				}
				// Department names are keyed by division and department together, so both codes
				// must be present for this lookup to run.
				if ((bool)(!(PBSystemFunctions.IsNull((PBAny) ls_dep_code) | ls_dep_code == new PBString("")) & !(PBSystemFunctions.IsNull((PBAny) ls_div_code) | ls_div_code == new PBString("")))) {
					IPBValue[] lv_dep_out = new IPBValue[1] {
						ls_dep_name
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " "}, new IPBValue[2] {
								ls_div_code,
								ls_dep_code
							}), new DBOutputVarInfo[1] {
								new DBOutputVarInfo(false)
							}), new IPBValue[2] {
							ls_div_code,
							ls_dep_code
						}, lv_dep_out, new PBDataType[1] {
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_dep_name = (PBString) lv_dep_out[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
						lnv_details.department_name = ls_dep_name;
					}
				}
				// The outcome name uses the five-part key of service, request, function, assign
				// reason and outcome code, so a function code cleared above changes which row
				// matches.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_outcome_code) | ls_outcome_code == new PBString(""))) {
					IPBValue[] lv_outcome_out = new IPBValue[1] {
						ls_action_name
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select action_name     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " "}, new IPBValue[5] {
								ls_service_code,
								ls_request_code,
								ls_function_code,
								ls_reason_assigned,
								ls_outcome_code
							}), new DBOutputVarInfo[1] {
								new DBOutputVarInfo(false)
							}), new IPBValue[5] {
							ls_service_code,
							ls_request_code,
							ls_function_code,
							ls_reason_assigned,
							ls_outcome_code
						}, lv_outcome_out, new PBDataType[1] {
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_action_name = (PBString) lv_outcome_out[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
						// For a finalised action the closer is appended to the outcome name. An
						// empty closer, or the closer ENGINE in any case, adds nothing. Any other
						// value becomes " by " plus that officer's name from
						// f_rs_get_officer_name. Example: outcome name A closed by code K gives "A
						// by " followed by the name returned for K.
						if ((bool)(ls_finalised_ind == new PBString("Y"))) {
							ls_closed_by = c__f_rs_who_closed_act.f_rs_who_closed_act(action_id);
							if ((bool)(ls_closed_by == new PBString(""))) {
								ls_closed_by = new PBString("");
							} else if ((bool)!(PBSystemFunctions.Upper(ls_closed_by) == new PBString("ENGINE"))) {
								ls_closed_by = new PBString(" by ") + c__f_rs_get_officer_name.f_rs_get_officer_name(ls_closed_by);
							} else {
								ls_closed_by = new PBString("");
							}
						} else {
							ls_closed_by = new PBString("");
						}
						lnv_details.outcome_name = ls_action_name + ls_closed_by;
					}
				}
				// The reason-assigned name is read from view_sr_actn_reqd by assign code alone,
				// without the service or request codes.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_reason_assigned) | ls_reason_assigned == new PBString(""))) {
					IPBValue[] lv_reason_out = new IPBValue[1] {
						ls_assign_name
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, new IPBValue[1] {
								ls_reason_assigned
							}), new DBOutputVarInfo[1] {
								new DBOutputVarInfo(false)
							}), new IPBValue[1] {
							ls_reason_assigned
						}, lv_reason_out, new PBDataType[1] {
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_assign_name = (PBString) lv_reason_out[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
						lnv_details.reason_assigned_name = ls_assign_name;
					}
				}
				// Status text is chosen in this order: finalised (then escalated, then the
				// overtime flag, then in time), open and escalated, SUSPENDED, past due by clock,
				// overtime flag, and finally in time. Example: an open, unescalated, unsuspended
				// action whose due time is an hour before ldt_now gives "Open - Over time" even
				// when in_time_ind is Y.
				if ((bool)(ls_finalised_ind == new PBString("Y"))) {
					if ((bool)(ls_escalated_ind == new PBString("Y"))) {
						ls_status = new PBString("Finalised and Escalated");
					} else if ((bool)(ls_in_time_ind == new PBString("N"))) {
						ls_status = new PBString("Finalised - Over time");
					} else {
						ls_status = new PBString("Finalised - In time");
					}
				} else if ((bool)(ls_escalated_ind == new PBString("Y"))) {
					ls_status = new PBString("Open and Escalated");
				} else if ((bool)(ls_status_code == new PBString("SUSPENDED"))) {
					ls_status = new PBString("SUSPENDED");
				} else if ((bool)(ldt_now > ldt_due)) {
					ls_status = new PBString("Open - Over time");
				} else if ((bool)(ls_in_time_ind == new PBString("N"))) {
					ls_status = new PBString("Open - Over time");
				} else {
					ls_status = new PBString("Open - In time");
				}
				lnv_details.status = ls_status;
				// Only in_time_ind Y adds "/In-time"; N or any other value adds "/OverDue".
				// Example: an open action due tomorrow with in_time_ind Y gives "Open - In
				// time/In-time".
				if ((bool)(ls_in_time_ind == new PBString("Y"))) {
					lnv_details.status_intime = ls_status + new PBString("/In-time");
				} else {
					lnv_details.status_intime = ls_status + new PBString("/OverDue");
				}
				// The notes text from f_get_action_notes is passed through f_encode_base64_string
				// before it is stored, so callers must decode action_comments.
				ls_action_notes = c__f_get_action_notes.f_get_action_notes(action_id);
				lnv_details.action_comments = c__f_encode_base64_string.f_encode_base64_string(ls_action_notes);
				// The input officer is the request's received_by. The name locals are cleared
				// first because they still hold the action officer's name, which would otherwise
				// leak into this field if the select left them untouched.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_received_by) | ls_received_by == new PBString(""))) {
					ls_full_name = new PBString("");
					ls_given_names = new PBString("");
					ls_surname = new PBString("");
					IPBValue[] lv_input_out = new IPBValue[2] {
						ls_surname,
						ls_given_names
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
								ls_received_by
							}), new DBOutputVarInfo[2] {
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false)
							}), new IPBValue[1] {
							ls_received_by
						}, lv_input_out, new PBDataType[2] {
						PBDataType.String, 
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_surname = (PBString) lv_input_out[0];
					ls_given_names = (PBString) lv_input_out[1];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
						if ((bool) PBSystemFunctions.IsNull((PBAny) ls_surname)) {
							ls_surname = new PBString("");
						}
						if ((bool) PBSystemFunctions.IsNull((PBAny) ls_given_names)) {
							ls_given_names = new PBString("");
						}
						ls_full_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
						lnv_details.request_input_officer = ls_full_name;
					}
				}
				// When after_pos_no is above zero, this action follows another one on the same
				// request. The assignment at that position supplies the previous officer and the
				// previous action id.
				if ((bool)(ll_after_pos_no > (PBLong) new PBInt(0))) {
					IPBValue[] lv_prev_action_out = new IPBValue[2] {
						ls_prev_officer_code,
						ll_prev_action_id
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select responsible_code,action_id     from sr_assigned_to    where request_id = ", "    and position_no = ", " "}, new IPBValue[2] {
								ll_request_id,
								ll_after_pos_no
							}), new DBOutputVarInfo[2] {
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false)
							}), new IPBValue[2] {
							ll_request_id,
							ll_after_pos_no
						}, lv_prev_action_out, new PBDataType[2] {
						PBDataType.String, 
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_prev_officer_code = (PBString) lv_prev_action_out[0];
					ll_prev_action_id = (PBLong) lv_prev_action_out[1];
					if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_prev_officer_code) | ls_prev_officer_code == new PBString(""))) {
						ls_full_name = new PBString("");
						ls_given_names = new PBString("");
						ls_surname = new PBString("");
						IPBValue[] lv_prev_officer_out = new IPBValue[2] {
							ls_surname,
							ls_given_names
						};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
									ls_prev_officer_code
								}), new DBOutputVarInfo[2] {
									new DBOutputVarInfo(false), 
									new DBOutputVarInfo(false)
								}), new IPBValue[1] {
								ls_prev_officer_code
							}, lv_prev_officer_out, new PBDataType[2] {
							PBDataType.String, 
							PBDataType.String
						}, c__traveller.GetCurrentApplication().sqlca);
						ls_surname = (PBString) lv_prev_officer_out[0];
						ls_given_names = (PBString) lv_prev_officer_out[1];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
							if ((bool) PBSystemFunctions.IsNull((PBAny) ls_surname)) {
								ls_surname = new PBString("");
							}
							if ((bool) PBSystemFunctions.IsNull((PBAny) ls_given_names)) {
								ls_given_names = new PBString("");
							}
							ls_full_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
							lnv_details.previous_action_officer = ls_full_name;
						}
					}
					// The previous action's latest comment is found by its id as a string key, key
					// class A or Y, newest key_time first, taking only the top row.
					ls_prev_comment_key = PBSystemFunctions.String(ll_prev_action_id);
					IPBValue[] lv_comment_out = new IPBValue[3] {
						ldt_comment,
						ls_comment_officer,
						ls_comment_text
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select top 1 key_time,responsible_code,comment_txt     from sr_comments    where key_code = ", " and key_class in ('A','Y')   order by key_time desc "}, new IPBValue[1] {
								ls_prev_comment_key
							}), new DBOutputVarInfo[3] {
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false)
							}), new IPBValue[1] {
							ls_prev_comment_key
						}, lv_comment_out, new PBDataType[3] {
						PBDataType.DateTime, 
						PBDataType.String, 
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ldt_comment = (PBDateTime) lv_comment_out[0];
					ls_comment_officer = (PBString) lv_comment_out[1];
					ls_comment_text = (PBString) lv_comment_out[2];
					// When a comment is found, its text and date are stored even if the officer
					// name lookup then finds no row. The commenting officer's name is stored only
					// when it does.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
						ls_full_name = new PBString("");
						ls_given_names = new PBString("");
						ls_surname = new PBString("");
						IPBValue[] lv_comment_officer_out = new IPBValue[2] {
							ls_surname,
							ls_given_names
						};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
									ls_comment_officer
								}), new DBOutputVarInfo[2] {
									new DBOutputVarInfo(false), 
									new DBOutputVarInfo(false)
								}), new IPBValue[1] {
								ls_comment_officer
							}, lv_comment_officer_out, new PBDataType[2] {
							PBDataType.String, 
							PBDataType.String
						}, c__traveller.GetCurrentApplication().sqlca);
						ls_surname = (PBString) lv_comment_officer_out[0];
						ls_given_names = (PBString) lv_comment_officer_out[1];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
							if ((bool) PBSystemFunctions.IsNull((PBAny) ls_surname)) {
								ls_surname = new PBString("");
							}
							if ((bool) PBSystemFunctions.IsNull((PBAny) ls_given_names)) {
								ls_given_names = new PBString("");
							}
							ls_full_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
							lnv_details.previous_comm_officer = ls_full_name;
						}
						lnv_details.previous_act_comment = ls_comment_text;
						lnv_details.previous_comm_date = ldt_comment;
					}
				}
				// The audit count adds event rows for this action (key_class A, matched on the
				// numeric id) to pb_audit rows matched on the id as a string for entity ACTION in
				// any case. Example: 4 events and 2 audit rows give audit_count 6.
				ls_audit_key = PBSystemFunctions.String(action_id);
				IPBValue[] lv_event_out = new IPBValue[1] {
					ll_event_cnt
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select count (*)    from sr_event_det    where key_id = ", "    and key_class = 'A' "}, new IPBValue[1] {
							action_id
						}), new DBOutputVarInfo[1] {
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						action_id
					}, lv_event_out, new PBDataType[1] {
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
				ll_event_cnt = (PBLong) lv_event_out[0];
				IPBValue[] lv_audit_out = new IPBValue[1] {
					ll_audit_cnt
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select count (*)    from pb_audit    where record_key = ", "    and upper (entity)= 'ACTION' "}, new IPBValue[1] {
							ls_audit_key
						}), new DBOutputVarInfo[1] {
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_audit_key
					}, lv_audit_out, new PBDataType[1] {
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
				ll_audit_cnt = (PBLong) lv_audit_out[0];
				ll_total_audit = ll_event_cnt + ll_audit_cnt;
				lnv_details.audit_count = ll_total_audit;
				ls_request_key = PBSystemFunctions.String(ll_request_id);
				ls_comment_key = PBSystemFunctions.String(action_id);
				// Escalation log rows for this request and action count only when comment_id is
				// null or 0, so escalations tied to a comment are not counted twice alongside the
				// comments.
				IPBValue[] lv_escalate_out = new IPBValue[1] {
					ll_escalate_cnt
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select count (request_id)    from sr_escalate_log    where request_id = ", "    and action_id = ", "    and (comment_id is null or comment_id = 0)"}, new IPBValue[2] {
							ll_request_id,
							action_id
						}), new DBOutputVarInfo[1] {
							new DBOutputVarInfo(false)
						}), new IPBValue[2] {
						ll_request_id,
						action_id
					}, lv_escalate_out, new PBDataType[1] {
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
				ll_escalate_cnt = (PBLong) lv_escalate_out[0];
				IPBValue[] lv_comment_cnt_out = new IPBValue[1] {
					ll_notify_cnt
				};
				// Comments for this action with key class Y or A, matched on the action id as a
				// string.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select COUNT (key_code)    from sr_comments    where key_code = ", " and key_class in ('Y','A')"}, new IPBValue[1] {
							ls_comment_key
						}), new DBOutputVarInfo[1] {
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_comment_key
					}, lv_comment_cnt_out, new PBDataType[1] {
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
				ll_notify_cnt = (PBLong) lv_comment_cnt_out[0];
				IPBValue[] lv_attach_out = new IPBValue[1] {
					ll_attach_cnt
				};
				// Attachments exclude note code INSNOTE and those tied to a comment through
				// comment_id.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select COUNT (request_id)    from sr_new_attach    where request_id = ", " and action_id = ", " and note_code not in ('INSNOTE')   and (comment_id is null or comment_id = 0)"}, new IPBValue[2] {
							ll_request_id,
							action_id
						}), new DBOutputVarInfo[1] {
							new DBOutputVarInfo(false)
						}), new IPBValue[2] {
						ll_request_id,
						action_id
					}, lv_attach_out, new PBDataType[1] {
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
				ll_attach_cnt = (PBLong) lv_attach_out[0];
				lnv_details.attach_cnt = ll_attach_cnt;
				// Notifications add the comments, attachments and escalations together. Example: 2
				// comments, 1 attachment and 3 escalation rows give notifications_cnt 6, while
				// attach_cnt stays 1.
				ll_notify_cnt = ll_notify_cnt + ll_attach_cnt + ll_escalate_cnt;
				lnv_details.notifications_cnt = ll_notify_cnt;
				IPBValue[] lv_prev_cnt_out = new IPBValue[1] {
					ll_prev_actions_cnt
				};
				// Counts assignments on the same request whose after_pos_no equals this action's
				// position_no, which are the actions placed after this one.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select COUNT (action_id)    from sr_assigned_to    where after_pos_no = ", "    and request_id = ", " "}, new IPBValue[2] {
							ll_position_no,
							ll_request_id
						}), new DBOutputVarInfo[1] {
							new DBOutputVarInfo(false)
						}), new IPBValue[2] {
						ll_position_no,
						ll_request_id
					}, lv_prev_cnt_out, new PBDataType[1] {
						PBDataType.Long
					}, c__traveller.GetCurrentApplication().sqlca);
				ll_prev_actions_cnt = (PBLong) lv_prev_cnt_out[0];
				lnv_details.previous_actions_cnt = ll_prev_actions_cnt;
				// At most one status change is offered, and only if f_rs_chk_if_able allows it for
				// the caller's security group. A finalised action may get REOPEN. An open one gets
				// ACTIVATE when its status is SUSPENDED and SUSPEND otherwise.
				if ((bool)(ls_finalised_ind == new PBString("Y"))) {
					lb_can_reopen = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("ACTOPEN"), ls_security_group);
					if ((bool)(lb_can_reopen == new PBBoolean(true))) {
						lnv_details.new_status_options[lnv_details.new_status_options.Extend(1)] = new PBString("REOPEN");
					}
				} else {
					lb_can_suspend = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ACTSUSPEND"), ls_security_group);
					if ((bool)(lb_can_suspend == new PBBoolean(true))) {
						if ((bool)(ls_status_code == new PBString("SUSPENDED"))) {
							lnv_details.new_status_options[lnv_details.new_status_options.Extend(1)] = new PBString("ACTIVATE");
						} else {
							lnv_details.new_status_options[lnv_details.new_status_options.Extend(1)] = new PBString("SUSPEND");
						}
					}
				}
			}
			// From here the code runs for every validated login, whether or not the action row was
			// found. The supervisor and alternate officer codes come from the action officer's own
			// sr_responsible row.
			IPBValue[] lv_sup_other_out = new IPBValue[2] {
				ls_supervisor,
				ls_other_officer
			};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select supervisor_code,other_officer     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
						ls_officer_code
					}), new DBOutputVarInfo[2] {
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false)
					}), new IPBValue[1] {
					ls_officer_code
				}, lv_sup_other_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			ls_supervisor = (PBString) lv_sup_other_out[0];
			ls_other_officer = (PBString) lv_sup_other_out[1];
			// These two name lookups do not check SQLCode. Null parts are blanked, and the trimmed
			// given-name-first full name is stored.
			if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_supervisor) | ls_supervisor == new PBString(""))) {
				ls_full_name = new PBString("");
				ls_surname = new PBString("");
				ls_given_names = new PBString("");
				IPBValue[] lv_supervisor_out = new IPBValue[2] {
					ls_surname,
					ls_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_supervisor
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_supervisor
					}, lv_supervisor_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString) lv_supervisor_out[0];
				ls_given_names = (PBString) lv_supervisor_out[1];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_surname)) {
					ls_surname = new PBString("");
				}
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_given_names)) {
					ls_given_names = new PBString("");
				}
				ls_full_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
				lnv_details.supervisor = ls_full_name;
			}
			if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_other_officer) | ls_other_officer == new PBString(""))) {
				ls_full_name = new PBString("");
				ls_surname = new PBString("");
				ls_given_names = new PBString("");
				IPBValue[] lv_other_out = new IPBValue[2] {
					ls_surname,
					ls_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_other_officer
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_other_officer
					}, lv_other_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString) lv_other_out[0];
				ls_given_names = (PBString) lv_other_out[1];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_surname)) {
					ls_surname = new PBString("");
				}
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_given_names)) {
					ls_given_names = new PBString("");
				}
				ls_full_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
				lnv_details.alternate_officer = ls_full_name;
			}
			// Reads the attachment auto-save setting for the service, request and function codes,
			// storing N when the value is null or empty.
			IPBValue[] lv_attach_save_out = new IPBValue[1] {
				ls_attach_save
			};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select rwb_attach_save     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[3] {
						ls_service_code,
						ls_request_code,
						ls_function_code
					}), new DBOutputVarInfo[1] {
						new DBOutputVarInfo(false)
					}), new IPBValue[3] {
					ls_service_code,
					ls_request_code,
					ls_function_code
				}, lv_attach_save_out, new PBDataType[1] {
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			ls_attach_save = (PBString) lv_attach_save_out[0];
			if ((bool)(PBSystemFunctions.IsNull((PBAny) ls_attach_save) | ls_attach_save == new PBString(""))) {
				ls_attach_save = new PBString("N");
			}
			lnv_details.edms_autosave_attach = ls_attach_save;
			// Profile-format actions (action_format P) also get the document name configured for
			// this action's position in the same service, request and function.
			if ((bool)(ls_action_format == new PBString("P"))) {
				IPBValue[] lv_doc_out = new IPBValue[1] {
					ls_doc_name
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select doc_name     from sr_profile_doc    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " "}, new IPBValue[4] {
							ls_service_code,
							ls_request_code,
							ls_function_code,
							ll_position_no
						}), new DBOutputVarInfo[1] {
							new DBOutputVarInfo(false)
						}), new IPBValue[4] {
						ls_service_code,
						ls_request_code,
						ls_function_code,
						ll_position_no
					}, lv_doc_out, new PBDataType[1] {
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_doc_name = (PBString) lv_doc_out[0];
				lnv_details.doc_name = ls_doc_name;
			}
			// A second timestamp, taken after all the lookups above, is used to test the
			// escalation windows.
			ldt_current = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
			// Thirty-six outputs cover the first (over) stage and stages 2 to 4: log flags, day
			// and hour offsets, five party flags per stage and each stage's on flag. Their order
			// must match the select's column list and the type list.
			IPBValue[] lv_escalation_out = new IPBValue[36] {
				ls_over_log,
				ls_esc2_log,
				ls_esc3_log,
				ls_esc4_log,
				li_over_days,
				li_over_hrs,
				ls_over_act_off,
				ls_over_res_off,
				ls_over_sup_off,
				ls_over_inp_off,
				ls_over_oth_off,
				ls_escalation_ind,
				ls_esc2_act_off,
				ls_esc2_res_off,
				ls_esc2_sup_off,
				ls_esc2_inp_off,
				ls_esc2_oth_off,
				ls_esc2_esc_ind,
				li_esc2_days,
				li_esc2_hrs,
				ls_esc3_act_off,
				ls_esc3_res_off,
				ls_esc3_sup_off,
				ls_esc3_inp_off,
				ls_esc3_oth_off,
				ls_esc3_esc_ind,
				li_esc3_days,
				li_esc3_hrs,
				ls_esc4_act_off,
				ls_esc4_res_off,
				ls_esc4_sup_off,
				ls_esc4_inp_off,
				ls_esc4_oth_off,
				ls_esc4_esc_ind,
				li_esc4_days,
				li_esc4_hrs
			};
			// The escalation configuration is keyed by assign reason, service, request and
			// function code. A function code cleared earlier makes this select match the rows
			// stored with an empty function code.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select over_log,esc2_log,esc3_log,esc4_log,if_over_days,if_over_hrs,over_act_off,over_res_off,over_sup_off,over_inp_off,over_oth_off,escalation_ind,   esc2_act_off,esc2_res_off,esc2_sup_off,esc2_inp_off,esc2_oth_off,esc2_esc_ind,esc2_over_days,esc2_over_hrs,   esc3_act_off,esc3_res_off,esc3_sup_off,esc3_inp_off,esc3_oth_off,esc3_esc_ind,esc3_over_days,esc3_over_hrs,   esc4_act_off,esc4_res_off,esc4_sup_off,esc4_inp_off,esc4_oth_off,esc4_esc_ind,esc4_over_days,esc4_over_hrs     from sr_actn_reqd_code    where assign_code = ", "    and service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[4] {
						ls_reason_assigned,
						ls_service_code,
						ls_request_code,
						ls_function_code
					}), new DBOutputVarInfo[36] {
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false)
					}), new IPBValue[4] {
					ls_reason_assigned,
					ls_service_code,
					ls_request_code,
					ls_function_code
				}, lv_escalation_out, new PBDataType[36] {
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.Int, 
					PBDataType.Int, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.Int, 
					PBDataType.Int, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.Int, 
					PBDataType.Int, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.String, 
					PBDataType.Int, 
					PBDataType.Int
				}, c__traveller.GetCurrentApplication().sqlca);
			ls_over_log = (PBString) lv_escalation_out[0];
			ls_esc2_log = (PBString) lv_escalation_out[1];
			ls_esc3_log = (PBString) lv_escalation_out[2];
			ls_esc4_log = (PBString) lv_escalation_out[3];
			li_over_days = (PBInt) lv_escalation_out[4];
			li_over_hrs = (PBInt) lv_escalation_out[5];
			ls_over_act_off = (PBString) lv_escalation_out[6];
			ls_over_res_off = (PBString) lv_escalation_out[7];
			ls_over_sup_off = (PBString) lv_escalation_out[8];
			ls_over_inp_off = (PBString) lv_escalation_out[9];
			ls_over_oth_off = (PBString) lv_escalation_out[10];
			ls_escalation_ind = (PBString) lv_escalation_out[11];
			ls_esc2_act_off = (PBString) lv_escalation_out[12];
			ls_esc2_res_off = (PBString) lv_escalation_out[13];
			ls_esc2_sup_off = (PBString) lv_escalation_out[14];
			ls_esc2_inp_off = (PBString) lv_escalation_out[15];
			ls_esc2_oth_off = (PBString) lv_escalation_out[16];
			ls_esc2_esc_ind = (PBString) lv_escalation_out[17];
			li_esc2_days = (PBInt) lv_escalation_out[18];
			li_esc2_hrs = (PBInt) lv_escalation_out[19];
			ls_esc3_act_off = (PBString) lv_escalation_out[20];
			ls_esc3_res_off = (PBString) lv_escalation_out[21];
			ls_esc3_sup_off = (PBString) lv_escalation_out[22];
			ls_esc3_inp_off = (PBString) lv_escalation_out[23];
			ls_esc3_oth_off = (PBString) lv_escalation_out[24];
			ls_esc3_esc_ind = (PBString) lv_escalation_out[25];
			li_esc3_days = (PBInt) lv_escalation_out[26];
			li_esc3_hrs = (PBInt) lv_escalation_out[27];
			ls_esc4_act_off = (PBString) lv_escalation_out[28];
			ls_esc4_res_off = (PBString) lv_escalation_out[29];
			ls_esc4_sup_off = (PBString) lv_escalation_out[30];
			ls_esc4_inp_off = (PBString) lv_escalation_out[31];
			ls_esc4_oth_off = (PBString) lv_escalation_out[32];
			ls_esc4_esc_ind = (PBString) lv_escalation_out[33];
			li_esc4_days = (PBInt) lv_escalation_out[34];
			li_esc4_hrs = (PBInt) lv_escalation_out[35];
			IPBValue[] lv_sup_code_out = new IPBValue[1] {
				ls_supervisor_code
			};
			// The action officer's supervisor code is read again here. It is the key later used
			// for the supervisor's name in the notify list, while the stage's supervisor column
			// serves only as a flag.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select supervisor_code     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
						ls_officer_code
					}), new DBOutputVarInfo[1] {
						new DBOutputVarInfo(false)
					}), new IPBValue[1] {
					ls_officer_code
				}, lv_sup_code_out, new PBDataType[1] {
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
			ls_supervisor_code = (PBString) lv_sup_code_out[0];
			// Null offsets become 0 so the additions below can't produce null totals.
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_over_days) == new PBBoolean(true))) {
				li_over_days = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_over_hrs) == new PBBoolean(true))) {
				li_over_hrs = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_esc2_days) == new PBBoolean(true))) {
				li_esc2_days = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_esc2_hrs) == new PBBoolean(true))) {
				li_esc2_hrs = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_esc3_days) == new PBBoolean(true))) {
				li_esc3_days = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_esc3_hrs) == new PBBoolean(true))) {
				li_esc3_hrs = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_esc4_days) == new PBBoolean(true))) {
				li_esc4_days = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny) li_esc4_hrs) == new PBBoolean(true))) {
				li_esc4_hrs = new PBInt(0);
			}
			// ls_supervisor still holds the supervisor code read earlier. It is reset because from
			// here it holds the chosen stage's supervisor flag instead.
			ls_supervisor = new PBString("");
			// Stage deadlines are running totals counted from the due time, and f_rs_calc_resp_day
			// applies them with the calendar flags resolved earlier. A stage whose on flag is not
			// Y adds nothing. Example: over 2 days, stage 2 at 3 days, stage 3 off and stage 4 at
			// 1 day give esc1 at 2 days, esc2 at 5 and esc4 at 6 after the due time.
			if ((bool)(ls_escalation_ind == new PBString("Y"))) {
				ll_days += (PBLong) li_over_days;
				ll_hours += (PBLong) li_over_hrs;
				// The long totals are narrowed to PBInt for the call.
				ldt_esc1 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt) ll_days, (PBInt) ll_hours, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
			}
			if ((bool)(ls_esc2_esc_ind == new PBString("Y"))) {
				ll_days += (PBLong) li_esc2_days;
				ll_hours += (PBLong) li_esc2_hrs;
				ldt_esc2 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt) ll_days, (PBInt) ll_hours, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
			}
			if ((bool)(ls_esc3_esc_ind == new PBString("Y"))) {
				ll_days += (PBLong) li_esc3_days;
				ll_hours += (PBLong) li_esc3_hrs;
				ldt_esc3 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt) ll_days, (PBInt) ll_hours, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
			}
			if ((bool)(ls_esc4_esc_ind == new PBString("Y"))) {
				ll_days += (PBLong) li_esc4_days;
				ll_hours += (PBLong) li_esc4_hrs;
				ldt_esc4 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt) ll_days, (PBInt) ll_hours, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
			}
			// The first matching stage wins. Stage 1 applies when escalation is on and the current
			// time is on or before esc1, even before the due time, and it does not test over_log.
			// Stages 2 to 4 also need their log flag and on flag to be Y, and the current time
			// between the due time and that stage's deadline.
			if ((bool)(ldt_current <= ldt_esc1 & ls_escalation_ind == new PBString("Y"))) {
				ls_notify_inp = ls_over_inp_off;
				ls_notify_res = ls_over_res_off;
				ls_notify_act = ls_over_act_off;
				ls_notify_oth = ls_over_oth_off;
				ls_supervisor = ls_over_sup_off;
				// Setting lb_escalated stops the stage 2 and 3 checks from replacing an earlier
				// choice.
				lb_escalated = new PBBoolean(true);
				ld_escalation = PBSystemFunctions.Date(ldt_esc1);
				lt_escalation = PBSystemFunctions.Time(ldt_esc1);
			}
			// Example: due at 9:00 with esc1 at 12:00 and esc2 at 17:00. At 14:00 stage 1 has
			// passed, so stage 2 is chosen when its log and on flags are Y.
			if ((bool)(ls_esc2_log == new PBString("Y") & (ldt_current >= ldt_due & ldt_current <= ldt_esc2) & ls_esc2_esc_ind == new PBString("Y") & lb_escalated == new PBBoolean(false))) {
				ls_notify_inp = ls_esc2_inp_off;
				ls_notify_res = ls_esc2_res_off;
				ls_notify_act = ls_esc2_act_off;
				ls_notify_oth = ls_esc2_oth_off;
				ls_supervisor = ls_esc2_sup_off;
				lb_escalated = new PBBoolean(true);
				ld_escalation = PBSystemFunctions.Date(ldt_esc2);
				lt_escalation = PBSystemFunctions.Time(ldt_esc2);
			}
			if ((bool)(ls_esc3_log == new PBString("Y") & (ldt_current >= ldt_due & ldt_current <= ldt_esc3) & ls_esc3_esc_ind == new PBString("Y") & lb_escalated == new PBBoolean(false))) {
				ls_notify_inp = ls_esc3_inp_off;
				ls_notify_res = ls_esc3_res_off;
				ls_notify_act = ls_esc3_act_off;
				ls_notify_oth = ls_esc3_oth_off;
				ls_supervisor = ls_esc3_sup_off;
				lb_escalated = new PBBoolean(true);
				ld_escalation = PBSystemFunctions.Date(ldt_esc3);
				lt_escalation = PBSystemFunctions.Time(ldt_esc3);
			}
			// Stage 4 sets the same outputs but not lb_escalated; no check after it reads that
			// flag.
			if ((bool)(ls_esc4_log == new PBString("Y") & (ldt_current >= ldt_due & ldt_current <= ldt_esc4) & ls_esc4_esc_ind == new PBString("Y") & lb_escalated == new PBBoolean(false))) {
				ls_notify_inp = ls_esc4_inp_off;
				ls_notify_res = ls_esc4_res_off;
				ls_notify_act = ls_esc4_act_off;
				ls_notify_oth = ls_esc4_oth_off;
				ls_supervisor = ls_esc4_sup_off;
				ld_escalation = PBSystemFunctions.Date(ldt_esc4);
				lt_escalation = PBSystemFunctions.Time(ldt_esc4);
			}
			// Empty party flags become N, so the party blocks below treat an empty flag and N
			// alike.
			if ((bool)(ls_notify_inp == new PBString(""))) {
				ls_notify_inp = new PBString("N");
			}
			if ((bool)(ls_notify_res == new PBString(""))) {
				ls_notify_res = new PBString("N");
			}
			if ((bool)(ls_notify_act == new PBString(""))) {
				ls_notify_act = new PBString("N");
			}
			if ((bool)(ls_notify_oth == new PBString(""))) {
				ls_notify_oth = new PBString("N");
			}
			if ((bool)(ls_supervisor == new PBString(""))) {
				ls_supervisor = new PBString("N");
			}
			// Each party whose flag is not N adds one name in surname-first order, with both parts
			// trimmed (surname Lee and given name Jo give "Lee Jo"). The input party is looked up
			// by the request's received_by.
			if ((bool)(ls_notify_inp != new PBString("N"))) {
				IPBValue[] lv_inp_out = new IPBValue[2] {
					ls_esc_surname,
					ls_esc_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_received_by
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_received_by
					}, lv_inp_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_esc_surname = (PBString) lv_inp_out[0];
				ls_esc_given_names = (PBString) lv_inp_out[1];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_surname)) {
					ls_esc_surname = new PBString("");
				}
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_given_names)) {
					ls_esc_given_names = new PBString("");
				}
				ls_esc_name = PBSystemFunctions.Trim(ls_esc_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_esc_given_names);
				ls_esc_names[ls_esc_names.Extend(1)] = ls_esc_name;
			}
			// The responsible party is the request's responsible_code read from sr_requests.
			if ((bool)(ls_notify_res != new PBString("N"))) {
				IPBValue[] lv_res_out = new IPBValue[2] {
					ls_esc_surname,
					ls_esc_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_request_officer
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_request_officer
					}, lv_res_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_esc_surname = (PBString) lv_res_out[0];
				ls_esc_given_names = (PBString) lv_res_out[1];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_surname)) {
					ls_esc_surname = new PBString("");
				}
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_given_names)) {
					ls_esc_given_names = new PBString("");
				}
				ls_esc_name = PBSystemFunctions.Trim(ls_esc_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_esc_given_names);
				ls_esc_names[ls_esc_names.Extend(2)] = ls_esc_name;
			}
			// The action party is the officer assigned to this action.
			if ((bool)(ls_notify_act != new PBString("N"))) {
				IPBValue[] lv_act_out = new IPBValue[2] {
					ls_esc_surname,
					ls_esc_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_officer_code
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_officer_code
					}, lv_act_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_esc_surname = (PBString) lv_act_out[0];
				ls_esc_given_names = (PBString) lv_act_out[1];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_surname)) {
					ls_esc_surname = new PBString("");
				}
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_given_names)) {
					ls_esc_given_names = new PBString("");
				}
				ls_esc_name = PBSystemFunctions.Trim(ls_esc_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_esc_given_names);
				ls_esc_names[ls_esc_names.Extend(3)] = ls_esc_name;
			}
			// The other party's name is looked up with the value held in ls_notify_oth as the
			// responsible code.
			if ((bool)(ls_notify_oth != new PBString("N"))) {
				IPBValue[] lv_oth_out = new IPBValue[2] {
					ls_esc_surname,
					ls_esc_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_notify_oth
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_notify_oth
					}, lv_oth_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_esc_surname = (PBString) lv_oth_out[0];
				ls_esc_given_names = (PBString) lv_oth_out[1];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_surname)) {
					ls_esc_surname = new PBString("");
				}
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_given_names)) {
					ls_esc_given_names = new PBString("");
				}
				ls_esc_name = PBSystemFunctions.Trim(ls_esc_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_esc_given_names);
				ls_esc_names[ls_esc_names.Extend(5)] = ls_esc_name;
			}
			// The supervisor party's name comes from ls_supervisor_code read above, not from the
			// stage's supervisor column.
			if ((bool)(ls_supervisor != new PBString("N"))) {
				IPBValue[] lv_sup_out = new IPBValue[2] {
					ls_esc_surname,
					ls_esc_given_names
				};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[1] {
							ls_supervisor_code
						}), new DBOutputVarInfo[2] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue[1] {
						ls_supervisor_code
					}, lv_sup_out, new PBDataType[2] {
					PBDataType.String, 
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_esc_surname = (PBString) lv_sup_out[0];
				ls_esc_given_names = (PBString) lv_sup_out[1];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_surname)) {
					ls_esc_surname = new PBString("");
				}
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_esc_given_names)) {
					ls_esc_given_names = new PBString("");
				}
				ls_esc_name = PBSystemFunctions.Trim(ls_esc_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_esc_given_names);
				ls_esc_names[ls_esc_names.Extend(6)] = ls_esc_name;
			}
			// De-duplication: for each slot with a non-blank name, every other slot holding an
			// identical name is set to null, so the lowest slot keeps it. Example: slots 1 and 3
			// both holding "Lee Jo" leave slot 1 and clear slot 3.
			ll_i = (PBLong) new PBInt(0);
			while ((bool)(ll_i < (PBLong) new PBInt(6))) {
				ll_i += (PBLong) new PBInt(1);
				ls_current_name = (PBString) ls_esc_names[ll_i];
				ll_j = (PBLong) new PBInt(0);
				while ((bool)(ll_j < (PBLong) new PBInt(6))) {
					ll_j += (PBLong) new PBInt(1);
					ls_compare_name = (PBString) ls_esc_names[ll_j];
					if ((bool)(ll_i != ll_j) && (bool)(ls_current_name == ls_compare_name & PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_current_name)) != (PBLong) new PBInt(0))) {
						ls_esc_names.SetNull(ll_j);
					}
				}
			}
			// Compaction copies each non-blank slot, in slot order, to the next position of
			// ls_unique_names. Names left in slots 1, 3 and 6 end up at 1, 2 and 3.
			ll_i = (PBLong) new PBInt(0);
			ll_j = (PBLong) new PBInt(0);
			while ((bool)(ll_i < (PBLong) new PBInt(6))) {
				ll_i += (PBLong) new PBInt(1);
				if ((bool)(PBSystemFunctions.Len(PBSystemFunctions.Trim((PBString) ls_esc_names[ll_i])) != (PBLong) new PBInt(0))) {
					ll_j += (PBLong) new PBInt(1);
					ls_unique_names[ls_unique_names.Extend((int) ll_j)] = (PBString) ls_esc_names[ll_i];
				}
			}
			// The names are joined with "; ", starting from the first packed name and adding each
			// later non-blank one, so names A and B give "A; B".
			ls_escalation_officers = new PBString("");
			ll_i = (PBLong) new PBInt(1);
			ls_escalation_officers = (PBString) ls_unique_names[ll_i];
			while ((bool)(ll_i < (PBLong) new PBInt(6))) {
				ll_i += (PBLong) new PBInt(1);
				if ((bool)(PBSystemFunctions.Len(PBSystemFunctions.Trim((PBString) ls_unique_names[ll_i])) != (PBLong) new PBInt(0))) {
					ls_escalation_officers = ls_escalation_officers + new PBString("; ") + (PBString) ls_unique_names[ll_i];
				}
			}
			// The escalation date is set only when at least one name was collected. It is rebuilt
			// from the date and time split off the chosen stage's deadline.
			if ((bool)!(PBSystemFunctions.IsNull((PBAny) ls_escalation_officers) | ls_escalation_officers == new PBString(""))) {
				lnv_details.escalation_officer = ls_escalation_officers;
				lnv_details.escalation_date = PBSystemFunctions.DateTime(ld_escalation, lt_escalation);
			} else {
				lnv_details.escalation_officer = new PBString("");
			}
		}
		// Pos returns 0 when "database" does not occur in the login message, and only then is
		// PBSQL.Stop called on the shared transaction. This check runs after both failed and
		// successful logins.
		ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
		if ((bool)(ll_pos == (PBLong) new PBInt(0))) {
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The object created at the start is returned on every path.
		return lnv_details;
	}
}
