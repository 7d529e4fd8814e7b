/*
 * Completes one assigned action for a web-service caller and returns a c__completed_action
 * describing the outcome. The method checks the login and reads the action row. Only when the
 * supplied completion code differs from the stored outcome does it go on to work out the new
 * status, update the action, and raise the event, verification and customer-notification work. It
 * then either finalises the whole request (bypass "Y") or hands over to dependent-action
 * processing. All SQL runs on the application's shared sqlca transaction, and the method also
 * writes class state: the helper iu_act_process and the sms/email instance fields.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_action : PBNonVisualObject
{
    /// <summary>
    /// Returns early only when login fails; every other path falls through to the common tail that
    /// sets ws_status and ws_message. ws_status ends as 0 for success, 2 when dependent processing
    /// answers "adhoc", -1 when the action update fails, or the SQLCode of the action read when
    /// that read fails.
    /// </summary>
    [PBFunction("ws_complete_action", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__completed_action ws_complete_action(PBString user_id, PBString password, PBLong action_id, PBLong request_id, PBString completed_code, PBString comments, PBDateTime completed_date, PBString bypass)
    {
        // pl_ret only carries the login status for the early return.
        PBLong pl_ret = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong l_taken_hrs = PBLong.DefaultValue;
        PBLong l_over_hrs = PBLong.DefaultValue;
        PBLong l_under_hrs = PBLong.DefaultValue;
        // la_num_id, la_array and la_array3 only relay the dependent-action arrays from
        // uf_chk_depend_acts into lst_req_sum.
        PBUnboundedLongArray la_num_id = new PBUnboundedLongArray();
        PBLong ll_ret = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBLong ll_location_id = PBLong.DefaultValue;
        PBLong ll_taken = PBLong.DefaultValue;
        PBLong ll_over = PBLong.DefaultValue;
        PBLong ll_under = PBLong.DefaultValue;
        PBInt li_position_no = PBInt.DefaultValue;
        PBString ls_return = PBString.DefaultValue;
        PBString ls_login_msg = PBString.DefaultValue;
        PBString ls_action_format = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_reason_assign = PBString.DefaultValue;
        PBString ls_outcome_code = PBString.DefaultValue;
        PBString ls_act_complete = PBString.DefaultValue;
        PBString ls_soe_officer = PBString.DefaultValue;
        PBString ls_audit_key = PBString.DefaultValue;
        PBString ls_audit_type = PBString.DefaultValue;
        PBString ls_audit_table = PBString.DefaultValue;
        PBString ls_audit_area = PBString.DefaultValue;
        PBString ls_audit_field = PBString.DefaultValue;
        PBString ls_old_value = PBString.DefaultValue;
        PBString ls_new_value = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_override = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_perc_require = PBString.DefaultValue;
        PBString ls_running_complete = PBString.DefaultValue;
        PBUnboundedStringArray la_array = new PBUnboundedStringArray();
        PBString ls_prov = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_sarea = PBString.DefaultValue;
        PBString ls_return_type = PBString.DefaultValue;
        PBString ls_dbms_type = PBString.DefaultValue;
        PBString ls_sql_err = PBString.DefaultValue;
        PBString ls_msg = PBString.DefaultValue;
        PBUnboundedStringArray la_array3 = new PBUnboundedStringArray();
        PBString ls_msg_applicant = PBString.DefaultValue;
        PBString ls_msg_submitter = PBString.DefaultValue;
        PBString ls_notify_cust = PBString.DefaultValue;
        PBString ls_notify_type = PBString.DefaultValue;
        PBString ls_event_officer = PBString.DefaultValue;
        PBString ls_new_service = PBString.DefaultValue;
        PBString ls_new_request = PBString.DefaultValue;
        PBString ls_new_function = PBString.DefaultValue;
        PBString ls_new_request_ind = PBString.DefaultValue;
        PBString ls_req_finalised = PBString.DefaultValue;
        PBString ls_req_in_time = PBString.DefaultValue;
        PBString ls_req_escalate = PBString.DefaultValue;
        PBString ls_service_name = PBString.DefaultValue;
        PBString ls_request_name = PBString.DefaultValue;
        PBString ls_function_name = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBBoolean lb_running_complete = PBBoolean.DefaultValue;
        PBBoolean lb_update = PBBoolean.DefaultValue;
        PBBoolean lb_annual_cancel = PBBoolean.DefaultValue;
        PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
        PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
        PBDateTime ldt_assign_date = PBDateTime.DefaultValue;
        PBDateTime ldt_assign_time = PBDateTime.DefaultValue;
        PBDateTime ldt_complete = PBDateTime.DefaultValue;
        PBDateTime ldt_complete_time = PBDateTime.DefaultValue;
        PBDateTime ldt_request_date = PBDateTime.DefaultValue;
        // Result and carrier structures are created through the session so they start with default
        // field values; several are later replaced by clones of helper return values.
        c__login_result lst_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_taken lst_taken = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
        c__st_event_ret lst_event_ret = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
        c__st_rs_num_array lst_num_array = (c__st_rs_num_array)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_num_array));
        c__st_rs_req_sum lst_req_sum = (c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
        c__st_rs_gen_notify_ret lst_gen_notify = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
        c__st_rs_req_final lst_final = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
        c__completed_action ws_result = (c__completed_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__completed_action));
        IPBValue[] lv_out;
        // The login result is cloned into a local structure; its message is kept because the final
        // step scans it for "database".
        lst_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lst_login.validated;
        pl_ret = lst_login.ws_status;
        ls_login_msg = lst_login.ws_message;
        // A failed login returns at once with the login's own status and message, so no SQL runs
        // and the PBSQL.Stop step at the end is not reached.
        if ((bool)(lb_validated == false))
        {
            ws_result.ws_status = pl_ret;
            ws_result.ws_message = ls_login_msg;
            return ws_result;
        }
        // Defaults kept by every later path unless the action read fails, the action update fails
        // or the adhoc branch overwrites them.
        ll_ret = 0;
        ls_msg = "Success";
        // Each embedded select passes lv_out as the slots for its INTO columns and the values are
        // read back from lv_out afterwards, so lv_out is rebuilt before every select.
        lv_out = new IPBValue[] {ls_soe_officer};
        // Case-insensitive match of the caller's user_id to a responsible code; this code is used
        // for the action notes and, through ls_event_officer, as the notification event officer.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_soe_officer = (PBString)lv_out[0];
        // Copied now because ls_soe_officer is overwritten with user_id when comments are
        // supplied, while notifications still carry the responsible code.
        ls_event_officer = ls_soe_officer;
        lv_out = new IPBValue[] {ls_dbms_type};
        // Read from sr_parameters with no filter; a value of "O" later makes the blank function
        // code a single space rather than an empty string.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select dbms_type     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_dbms_type = (PBString)lv_out[0];
        // Reads the assignment row for action_id. Its format, position, booked date and time,
        // reason assigned and current outcome code drive everything below.
        lv_out = new IPBValue[] {ls_action_format, ls_responsible_code, li_position_no, ldt_booked_date, ldt_booked_time, ldt_assign_date, ldt_assign_time, ls_reason_assign, ls_outcome_code};
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select action_format,responsible_code,position_no,booked_date,booked_time,   assign_date,assign_time,reason_assigned,outcome_code     from sr_assigned_to    where action_id = ", " "}, new IPBValue[] {action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {action_id}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_action_format = (PBString)lv_out[0];
        ls_responsible_code = (PBString)lv_out[1];
        li_position_no = (PBInt)lv_out[2];
        ldt_booked_date = (PBDateTime)lv_out[3];
        ldt_booked_time = (PBDateTime)lv_out[4];
        ldt_assign_date = (PBDateTime)lv_out[5];
        ldt_assign_time = (PBDateTime)lv_out[6];
        ls_reason_assign = (PBString)lv_out[7];
        ls_outcome_code = (PBString)lv_out[8];
        // Only this select's SQLCode decides whether processing continues. A non-zero code (in
        // PowerBuilder, 100 means no row) skips all processing and is returned as the status.
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_sqlcode == 0))
        {
            if ((bool)(ls_action_format == "X"))
            {
                ls_act_complete = "Y";
            }
            else
            {
                ls_act_complete = "N";
            }
            // lb_annual_cancel stays false and is passed as-is to uf_chk_depend_acts.
            lb_update = false;
            lb_annual_cancel = false;
            // Notes and audit run whenever comments are non-empty, even when the completion code
            // matches the stored outcome and nothing else changes.
            if ((bool)!(PBSystemFunctions.IsNull(comments) | comments == ""))
            {
                // Notes are saved under the responsible code. Afterwards ls_soe_officer becomes
                // user_id, so the audit entry and the later "Details Completed" event are recorded
                // against the login id. Without comments, the event uses the responsible code.
                c__f_rs_set_actn_notes.f_rs_set_actn_notes(action_id, comments, ls_soe_officer);
                ls_soe_officer = user_id;
                ls_audit_key = PBSystemFunctions.String(action_id);
                ls_audit_type = "M";
                ls_audit_table = "ACTION";
                ls_audit_area = "NOTES";
                ls_audit_field = "NOTES";
                ls_old_value = "";
                ls_new_value = comments;
                // Audit type "M" on ACTION/NOTES with an empty old value. ls_soe_officer is passed
                // by ref, so whatever the audit function leaves in it is what the event entry
                // uses.
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_soe_officer, ls_audit_table, ls_audit_area, ls_audit_field, ls_audit_type, ls_audit_key, ls_old_value, ls_new_value);
            }
            // The comparison is case-insensitive. Completing with the code already stored, e.g.
            // "done" against "DONE", sets lb_update, and the method returns status 0 "Success"
            // without further database work.
            if ((bool)(PBSystemFunctions.Upper(completed_code) == PBSystemFunctions.Upper(ls_outcome_code)))
            {
                lb_update = true;
            }
            else
            {
                lb_update = false;
            }
            if ((bool)(lb_update == false))
            {
                // A new processing object is created on each completing call and stored in the
                // instance field iu_act_process, which every later uf_ call uses.
                iu_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
                lv_out = new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ls_prov, ls_area, ls_sarea, ls_notify_cust, ll_address_id, ldt_request_date, ll_location_id};
                // Reads the request's service, request and function codes, provider, area and
                // subarea, customer-notify flag, address and location ids, and request date.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select service_code,request_code,function_code,provider_no,area_code,subarea_code,notify_cust_ind,address_id,request_date,location_id     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                ls_service_code = (PBString)lv_out[0];
                ls_request_code = (PBString)lv_out[1];
                ls_function_code = (PBString)lv_out[2];
                ls_prov = (PBString)lv_out[3];
                ls_area = (PBString)lv_out[4];
                ls_sarea = (PBString)lv_out[5];
                ls_notify_cust = (PBString)lv_out[6];
                ll_address_id = (PBLong)lv_out[7];
                ldt_request_date = (PBDateTime)lv_out[8];
                ll_location_id = (PBLong)lv_out[9];
                // Override defaults to "N" and is only looked up when the request has a non-empty
                // function code.
                ls_override = "N";
                if ((bool)!(PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == ""))
                {
                    lv_out = new IPBValue[] {ls_override};
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_override = (PBString)lv_out[0];
                }
                // With override "N", the completion-code row used is the one whose function_code
                // is blank, matching either '' or ' '. Otherwise the row for the request's own
                // function code is used. Both give the new status and the clone codes.
                if ((bool)(ls_override == "N"))
                {
                    lv_out = new IPBValue[] {ls_status, ls_new_service, ls_new_request, ls_new_function, ls_new_request_ind};
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select status_code,new_service_code,new_request_code,new_function_code,new_request_ind     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and (function_code = '' or function_code = ' ')   and assign_code = ", "    and action_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_reason_assign, completed_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_reason_assign, completed_code}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_status = (PBString)lv_out[0];
                    ls_new_service = (PBString)lv_out[1];
                    ls_new_request = (PBString)lv_out[2];
                    ls_new_function = (PBString)lv_out[3];
                    ls_new_request_ind = (PBString)lv_out[4];
                }
                else
                {
                    lv_out = new IPBValue[] {ls_status, ls_new_service, ls_new_request, ls_new_function, ls_new_request_ind};
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select status_code,new_service_code,new_request_code,new_function_code,new_request_ind     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ls_reason_assign, completed_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ls_reason_assign, completed_code}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_status = (PBString)lv_out[0];
                    ls_new_service = (PBString)lv_out[1];
                    ls_new_request = (PBString)lv_out[2];
                    ls_new_function = (PBString)lv_out[3];
                    ls_new_request_ind = (PBString)lv_out[4];
                }
                // The new status's finalised flag decides whether the action counts as finalised.
                lv_out = new IPBValue[] {ls_finalised_ind};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select finalised_ind     from sr_status_types    where status_code = ", " "}, new IPBValue[] {ls_status}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_status}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_finalised_ind = (PBString)lv_out[0];
                // Any value other than "N" or "Y" is replaced by "N" before being written back.
                if ((bool)!(ls_finalised_ind == "N" | ls_finalised_ind == "Y"))
                {
                    ls_finalised_ind = "N";
                }
                // Splits completed_date: outcome_date keeps only its date at 00:00:00, while
                // outcome_time keeps the full value. For example, a completion at 14:30 gives that
                // day at midnight and that day at 14:30.
                ldt_complete = PBSystemFunctions.DateTime(PBSystemFunctions.Date(completed_date), PBSystemFunctions.Time("00:00:00"));
                ldt_complete_time = completed_date;
                ls_perc_require = "N";
                // Called with percentage flag "N" before the update; uf_stats_act_new is called
                // with the same flag after a successful update.
                iu_act_process.uf_stats_act_rem(action_id, ls_service_code, ls_request_code, ls_function_code, ls_perc_require);
                // in_time_ind is the inverse of this check: false from uf_chk_if_over gives "Y",
                // true gives "N".
                lb_running_complete = iu_act_process.uf_chk_if_over(ldt_booked_date, ldt_booked_time, ldt_complete, ldt_complete_time);
                if ((bool)(lb_running_complete == false))
                {
                    ls_running_complete = "Y";
                }
                else
                {
                    ls_running_complete = "N";
                }
                // Hours are computed by uf_calc_final_time only for a finalised action; otherwise
                // taken, over and under hours are all written as 0.
                if ((bool)(ls_finalised_ind == "Y"))
                {
                    lst_taken = PBSystemFunctions.PBClone(iu_act_process.uf_calc_final_time(action_id));
                    l_taken_hrs = lst_taken.s_taken_hrs;
                    l_over_hrs = lst_taken.s_over_hrs;
                    l_under_hrs = lst_taken.s_under_hrs;
                }
                else
                {
                    l_taken_hrs = 0;
                    l_over_hrs = 0;
                    l_under_hrs = 0;
                }
                // AutoCommit is turned off so the update can be committed or rolled back
                // explicitly below.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                // Writes the outcome code, date, time, finalised flag, status, in-time flag and
                // the three hour counts onto the action row.
                PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
"update sr_assigned_to    set outcome_code = ", ",   outcome_date = ", ",   outcome_time = ", ",   finalised_ind = ", ",   status_code = ", ",   in_time_ind = ", ",   taken_hrs = ", ",   over_hrs = ", ",   under_hrs = ", "    where action_id = ", " "}, new IPBValue[] {completed_code, ldt_complete, ldt_complete_time, ls_finalised_ind, ls_status, ls_running_complete, l_taken_hrs, l_over_hrs, l_under_hrs, action_id}), new IPBValue[] {completed_code, ldt_complete, ldt_complete_time, ls_finalised_ind, ls_status, ls_running_complete, l_taken_hrs, l_over_hrs, l_under_hrs, action_id}, c__traveller.GetCurrentApplication().sqlca);
                // Everything from the event entry to dependent processing runs only after this
                // update succeeds and is committed.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // The event is keyed by action_id converted to decimal, with class "A", type
                    // "Detail" and description "Details Completed".
                    lst_event_ret.s_key_id.AssignFrom((PBDecimal)action_id);
                    lst_event_ret.s_class = "A";
                    lst_event_ret.s_type = "Detail";
                    lst_event_ret.s_desc = "Details Completed";
                    lst_event_ret.s_officer = ls_soe_officer;
                    c__f_set_event_entry.f_set_event_entry(lst_event_ret);
                    // For status "CANALLOW" (any case), the annual allowance is cancelled keyed on
                    // the location id when address_id is 0, and on the address id otherwise.
                    if ((bool)(PBSystemFunctions.Upper(ls_status) == "CANALLOW"))
                    {
                        if ((bool)(ll_address_id == 0))
                        {
                            iu_act_process.uf_cancel_annual_allowance(ll_location_id, request_id, ls_service_code, ls_request_code, ls_function_code, ldt_request_date, user_id);
                        }
                        else
                        {
                            iu_act_process.uf_cancel_annual_allowance(ll_address_id, request_id, ls_service_code, ls_request_code, ls_function_code, ldt_request_date, user_id);
                        }
                    }
                    // Verification runs only for a finalised action and is chosen by format: "L"
                    // portal, "C" community, "Z" business. Other formats run none.
                    if ((bool)(ls_action_format == "L" & ls_finalised_ind == "Y"))
                    {
                        c__f_rs_proc_portal_verify.f_rs_proc_portal_verify(action_id);
                    }
                    else
                    {
                        if ((bool)(ls_action_format == "C" & ls_finalised_ind == "Y"))
                        {
                            c__f_rs_proc_community_verify.f_rs_proc_community_verify(action_id);
                        }
                        else
                        {
                            if ((bool)(ls_action_format == "Z" & ls_finalised_ind == "Y"))
                            {
                                c__f_rs_proc_business_verify.f_rs_proc_business_verify(action_id);
                            }
                        }
                    }
                    // ls_return_type is the function code used for the notification and dependency
                    // lookups. It is the blank code (" " when dbms_type is "O", "" otherwise) when
                    // override is "N" or the function code is null, and the request's function
                    // code otherwise.
                    if ((bool)(ls_override == "N" | PBSystemFunctions.IsNull(ls_function_code)))
                    {
                        if ((bool)(ls_dbms_type == "O"))
                        {
                            ls_return_type = " ";
                        }
                        else
                        {
                            ls_return_type = "";
                        }
                    }
                    else
                    {
                        ls_return_type = ls_function_code;
                    }
                    // Looks up the notify type at position 0 for this service, request, function,
                    // assign code and completion code.
                    lv_out = new IPBValue[] {ls_notify_type};
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select oi_notify_type     from sr_cust_notify    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = 0    and assign_code = ", "    and action_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_return_type, ls_reason_assign, completed_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_return_type, ls_reason_assign, completed_code}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_notify_type = (PBString)lv_out[0];
                    // A null or empty notify type becomes "N", which sends control to the
                    // request-profile lookup below.
                    if ((bool)(PBSystemFunctions.IsNull(ls_notify_type) | ls_notify_type == ""))
                    {
                        ls_notify_type = "N";
                    }
                    // "S" flags the submitter only, "E" the applicant only, and "B" both. This
                    // path raises event "H" and passes the assign and action codes.
                    if ((bool)(ls_notify_type == "S" | ls_notify_type == "E" | ls_notify_type == "B"))
                    {
                        ls_msg_applicant = "N";
                        ls_msg_submitter = "N";
                        if ((bool)(ls_notify_type == "S"))
                        {
                            ls_msg_submitter = "Y";
                        }
                        else
                        {
                            if ((bool)(ls_notify_type == "E"))
                            {
                                ls_msg_applicant = "Y";
                            }
                            else
                            {
                                if ((bool)(ls_notify_type == "B"))
                                {
                                    ls_msg_applicant = "Y";
                                    ls_msg_submitter = "Y";
                                }
                            }
                        }
                        lst_gen_notify.s_event = "H";
                        lst_gen_notify.s_assign_code = ls_reason_assign;
                        lst_gen_notify.s_action_code = completed_code;
                    }
                    else
                    {
                        // Any other type reads the flags at the action's own position instead:
                        // cust_email_ind into ls_msg_applicant and cust_sms_ind into
                        // ls_msg_submitter, with event "W".
                        lv_out = new IPBValue[] {ls_msg_applicant, ls_msg_submitter};
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select cust_email_ind,cust_sms_ind     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", "    and assign_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_return_type, li_position_no, ls_reason_assign}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_return_type, li_position_no, ls_reason_assign}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_msg_applicant = (PBString)lv_out[0];
                        ls_msg_submitter = (PBString)lv_out[1];
                        lst_gen_notify.s_event = "W";
                    }
                    // A notification is generated only when at least one flag is "Y" and the
                    // request's notify_cust_ind is not "N". Otherwise the sms and email result
                    // fields keep their defaults.
                    if ((bool)(ls_msg_applicant == "Y" | ls_msg_submitter == "Y"))
                    {
                        if ((bool)!(ls_notify_cust == "N"))
                        {
                            lst_gen_notify.s_req_id = request_id;
                            lst_gen_notify.s_act_id = action_id;
                            lst_gen_notify.s_name_id = 0;
                            lst_gen_notify.s_service = ls_service_code;
                            lst_gen_notify.s_request = ls_request_code;
                            lst_gen_notify.s_function = ls_function_code;
                            lst_gen_notify.s_event_officer = ls_event_officer;
                            // The submitter flag drives the SMS and the applicant flag drives the
                            // email, on both the notify-type and profile paths.
                            lst_gen_notify.s_sms = ls_msg_submitter;
                            lst_gen_notify.s_email = ls_msg_applicant;
                            // The returned structure replaces the local one. Its sent flags and
                            // messages are copied to instance fields and then into the result.
                            lst_gen_notify = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lst_gen_notify));
                            ib_sms_sent = lst_gen_notify.s_sms_sent;
                            istr_sms_msg = lst_gen_notify.s_sms_msg;
                            ib_email_sent = lst_gen_notify.s_email_sent;
                            istr_email_msg = lst_gen_notify.s_email_msg;
                            ws_result.sms_sent = ib_sms_sent;
                            ws_result.email_sent = ib_email_sent;
                            ws_result.sms_msg = istr_sms_msg;
                            ws_result.email_msg = istr_email_msg;
                        }
                    }
                    // Statistics are refreshed for the action after the notification step, whether
                    // or not a notification was sent.
                    iu_act_process.uf_stats_act_new(action_id, ls_service_code, ls_request_code, ls_function_code, "N");
                    // A null or empty bypass is treated as "N". Any case of "y" selects the
                    // finalise-request path instead of dependent-action processing.
                    if ((bool)(PBSystemFunctions.IsNull(bypass) | bypass == ""))
                    {
                        bypass = "N";
                    }
                    if ((bool)(PBSystemFunctions.Upper(bypass) == "Y"))
                    {
                        lb_running_complete = false;
                        // f_rs_req_final reports whether the whole request is finalised, its
                        // escalation and in-time flags, and its total hours.
                        lst_final = PBSystemFunctions.PBClone(c__f_rs_req_final.f_rs_req_final(request_id));
                        ls_req_finalised = lst_final.s_final;
                        ls_req_in_time = lst_final.s_in_time;
                        ls_req_escalate = lst_final.s_escalate;
                        ll_taken = lst_final.s_taken_hrs;
                        ll_over = lst_final.s_over_hrs;
                        ll_under = lst_final.s_under_hrs;
                        // When the request is not finalised, nothing more happens on this path and
                        // the result keeps status 0.
                        if ((bool)(ls_req_finalised == "Y"))
                        {
                            ls_status = "FINALISED";
                            // The request's status date and time are the current day and time, not
                            // completed_date.
                            ldt_complete = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
                            ldt_complete_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
                            c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                            // Writes status FINALISED, the flags and the hours from f_rs_req_final
                            // onto the request row.
                            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
"update sr_requests    SET status_code = ", ",   status_date = ", ",   status_time = ", ",   escalated_ind = ", ",   in_time_ind = ", ",   finalised_ind = ", ",   taken_hrs = ", ",   over_hrs = ", ",   under_hrs = ", "    WHERE request_id = ", " "}, new IPBValue[] {ls_status, ldt_complete, ldt_complete_time, ls_req_escalate, ls_req_in_time, ls_req_finalised, ll_taken, ll_over, ll_under, request_id}), new IPBValue[] {ls_status, ldt_complete, ldt_complete_time, ls_req_escalate, ls_req_in_time, ls_req_finalised, ll_taken, ll_over, ll_under, request_id}, c__traveller.GetCurrentApplication().sqlca);
                            c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                            // The timer-task delete runs only after the request update has been
                            // committed; a failed update is rolled back and the delete is skipped.
                            // Neither outcome changes ws_status.
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                            {
                                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                // Removes only the request-level timers, those with action_id 0.
                                PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
"delete from sr_timer_tasks WHERE request_id = ", "    AND action_id = 0 "}, new IPBValue[] {request_id}), new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
                                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                                {
                                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                                else
                                {
                                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                            }
                            else
                            {
                                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                    }
                    else
                    {
                        // Finds the actions that depend on this completion at the action's
                        // position. The returned ids, types and user-defined action arrays are
                        // copied into lst_req_sum for uf_process_dependant_actions.
                        lst_num_array = PBSystemFunctions.PBClone(iu_act_process.uf_chk_depend_acts(li_position_no, ls_service_code, ls_request_code, ls_return_type, completed_code, action_id, request_id, ls_reason_assign, lb_annual_cancel));
                        la_num_id.AssignFrom(lst_num_array.s_num_id);
                        la_array.AssignFrom(lst_num_array.s_type);
                        la_array3.AssignFrom(lst_num_array.s_udf_act);
                        lst_req_sum.s_array.AssignFrom(la_array);
                        lst_req_sum.s_anums.AssignFrom(la_num_id);
                        lst_req_sum.s_request_id = request_id;
                        lst_req_sum.s_action_id = action_id;
                        lst_req_sum.s_service = ls_service_code;
                        lst_req_sum.s_request = ls_request_code;
                        lst_req_sum.s_function = ls_function_code;
                        lst_req_sum.s_oride = ls_override;
                        lst_req_sum.s_prov = ls_prov;
                        lst_req_sum.s_area = ls_area;
                        lst_req_sum.s_sarea = ls_sarea;
                        lst_req_sum.s_act_reqd = ls_reason_assign;
                        lst_req_sum.s_user_id = user_id;
                        lst_req_sum.s_array3.AssignFrom(la_array3);
                        lst_req_sum.s_bypass = bypass;
                        // The processed summary replaces the local one. Its sms/email results go
                        // into the *_on_comp result fields, separate from the notification fields
                        // set above.
                        lst_req_sum = PBSystemFunctions.PBClone(iu_act_process.uf_process_dependant_actions(lst_req_sum));
                        ls_return = lst_req_sum.s_return;
                        ib_fsms_sent = lst_req_sum.s_sms_sent;
                        ib_femail_sent = lst_req_sum.s_email_sent;
                        istr_fsms_msg = lst_req_sum.s_sms_msg;
                        istr_femail_msg = lst_req_sum.s_email_msg;
                        ws_result.sms_sent_on_comp = ib_fsms_sent;
                        ws_result.email_sent_on_comp = ib_femail_sent;
                        ws_result.sms_msg_on_comp = istr_fsms_msg;
                        ws_result.email_msg_on_comp = istr_femail_msg;
                        // "adhoc" means a follow-up needs caller input. The result then carries
                        // position numbers, action levels, task, flag, due date, priority, officer
                        // details and the prompt-for-time array, with status 2 and message
                        // "adhoc".
                        if ((bool)(ls_return == "adhoc"))
                        {
                            ws_result.request_id = request_id;
                            ws_result.action_id = action_id;
                            ws_result.position_no_arr.AssignFrom(lst_req_sum.s_anums);
                            ws_result.position_no = lst_req_sum.s_position;
                            ws_result.act_level_arr.AssignFrom(lst_req_sum.s_array);
                            ws_result.reason_assigned = lst_req_sum.s_task;
                            ws_result.bypass = lst_req_sum.s_flag;
                            ws_result.due_date = lst_req_sum.s_datetime;
                            ws_result.priority = lst_req_sum.s_priority;
                            ws_result.officer_name = lst_req_sum.s_officer;
                            ws_result.officer_code = lst_req_sum.s_officer_code;
                            ws_result.officer_type = lst_req_sum.s_weekend;
                            ws_result.prompt_for_time.AssignFrom(lst_req_sum.s_array2);
                            ll_ret = 2;
                            ls_msg = "adhoc";
                        }
                        // The clone fields come from the completion-code row and are set on every
                        // non-bypass path, even when those codes are empty.
                        ws_result.clone_service_code = ls_new_service;
                        ws_result.clone_request_code = ls_new_request;
                        ws_result.clone_function_code = ls_new_function;
                        ws_result.clone_request_ind = ls_new_request_ind;
                        // The count-only message is set only for new_request_ind "C" or "O", in
                        // any case.
                        if ((bool)(PBSystemFunctions.Upper(ls_new_request_ind) == "C" | PBSystemFunctions.Upper(ls_new_request_ind) == "O"))
                        {
                            ws_result.clone_message = "The new request will be saved as Count Only based on the Action Completed Settings";
                        }
                        ls_service_name = c__f_rs_get_service_type.f_rs_get_service_type(ls_new_service);
                        ls_request_name = c__f_rs_get_request_type.f_rs_get_request_type(ls_new_service, ls_new_request);
                        // The function name is looked up only for a non-empty new function code;
                        // otherwise ls_function_name keeps its default.
                        if ((bool)!(PBSystemFunctions.IsNull(ls_new_function) | ls_new_function == ""))
                        {
                            ls_function_name = c__f_rs_get_function_type.f_rs_get_function_type(ls_new_service, ls_new_request, ls_new_function);
                        }
                        ws_result.clone_service_name = ls_service_name;
                        ws_result.clone_request_name = ls_request_name;
                        ws_result.clone_function_name = ls_function_name;
                    }
                }
                else
                {
                    // The error text is read before the rollback, so the message reports the
                    // failed action update; status becomes -1.
                    ls_sql_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    ll_ret = -1;
                    ls_msg = ls_sql_err;
                }
            }
        }
        else
        {
            // The SQLCode from the action select becomes the status.
            ll_ret = ll_sqlcode;
            ls_msg = "Error - retrieving action";
        }
        ws_result.ws_status = ll_ret;
        ws_result.ws_message = ls_msg;
        // Pos returns 0 when "database" is absent from the login message; otherwise sqlca is
        // passed to PBSQL.Stop before returning. This runs on every path except the failed-login
        // return.
        ll_pos = PBSystemFunctions.Pos(ls_login_msg, "database");
        if ((bool)(ll_pos != 0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return ws_result;
    }
}
