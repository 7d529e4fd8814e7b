/*
 * Builds fast-track actions for a service request from its request profile. One routine reads the
 * settings for the request type or request function, picks which profile rows apply, and inserts
 * an assigned-action row for each starting step. A second pass reads each inserted row back and
 * passes it to uf_act_new_timer and uf_stats_act_new. The settings select decides two early exits:
 * a count-only setting returns "Y", and a profile indicator of "N" returns "N", both before any
 * profile row is read. Private helpers run the embedded SQL against the application's sqlca,
 * report the last SqlCode, and give null-aware text tests.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject {

#region Begin User-Defined Functions
    #pragma warning disable 1591
    /// <summary>
    /// Returns "Y" only when the governing settings row has count_only "Y". Every other path ends
    /// with "N", including a full run that inserts actions, so the result does not tell a caller
    /// whether any action was created.
    /// </summary>
    [PBFunctionAttribute("uf_req_profile_fasttrack", PBModifier.None, PBFunctionType.Function)]
    public virtual PBString uf_req_profile_fasttrack(c__st_rs_action a_params ) {
    //
    // Determine fasttrack based upon inputs
    //

        PBLong ll_request_id = PBLong.DefaultValue;
        // ll_count holds the number of fast-track profile rows for the given function code. ll_cnt
        // holds the number of starting rows (after_pos_no 0) for the request priority. Each count
        // drives a different fallback below.
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_next_action_id = PBLong.DefaultValue;
        // Ids of the actions inserted in the main loop, stored from index 1 upward; li_action_cnt
        // is both the count and the last used index.
        PBUnboundedLongArray lla_actions = new PBUnboundedLongArray();
        int li_action_cnt = 0;
        int li_pos_cnt = 0;
        int li_loop;
        int li_rc;
        PBInt li_resp_days = PBInt.DefaultValue;
        PBInt li_resp_hrs = PBInt.DefaultValue;
        PBInt li_after_pos_no = PBInt.DefaultValue;
        PBInt li_timer = PBInt.DefaultValue;
        PBInt li_pos_no = PBInt.DefaultValue;
        PBInt li_area_days = PBInt.DefaultValue;
        PBInt li_area_hrs = PBInt.DefaultValue;
        // Profile position numbers filled by FetchPositions in cursor order, from index 1;
        // li_pos_cnt is how many were read.
        PBUnboundedIntArray lia_position = new PBUnboundedIntArray();
        PBString ls_return = PBString.DefaultValue;
        PBString ls_null = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_fasttrack_func_code = PBString.DefaultValue;
        PBString ls_return_func_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        PBString ls_officer_desc = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_client_req = PBString.DefaultValue;
        PBString ls_client_service = PBString.DefaultValue;
        PBString ls_area_request = PBString.DefaultValue;
        PBString ls_area_function = PBString.DefaultValue;
        PBString ls_req_serv = PBString.DefaultValue;
        PBString ls_req_prob = PBString.DefaultValue;
        PBString ls_ind = PBString.DefaultValue;
        PBString ls_mail_notify = PBString.DefaultValue;
        PBString ls_fnct_notify = PBString.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_default_resp = PBString.DefaultValue;
        PBString ls_default_priority = PBString.DefaultValue;
        PBString ls_use_fncts = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_profile_ind = PBString.DefaultValue;
        PBString ls_responsible = PBString.DefaultValue;
        PBString ls_notify_type = PBString.DefaultValue;
        PBString ls_action_priority = PBString.DefaultValue;
        PBString ls_inc_sat = PBString.DefaultValue;
        PBString ls_inc_sun = PBString.DefaultValue;
        PBString ls_inc_hols = PBString.DefaultValue;
        PBString ls_inc_shols = PBString.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        PBString ls_notify_client = PBString.DefaultValue;
        PBString ls_ack_code = PBString.DefaultValue;
        PBString ls_weekend = PBString.DefaultValue;
        PBString ls_service_ind = PBString.DefaultValue;
        PBString ls_cal_code = PBString.DefaultValue;
        PBString ls_blank_func = PBString.DefaultValue;
        PBString ls_space_func = PBString.DefaultValue;
        PBString ls_action_code = PBString.DefaultValue;
        PBString ls_action = PBString.DefaultValue;
        PBString ls_comments = PBString.DefaultValue;
        PBString ls_notify_comments = PBString.DefaultValue;
        PBString ls_change_booked_date = PBString.DefaultValue;
        PBString ls_change_action_reqd = PBString.DefaultValue;
        PBString ls_change_action_officer = PBString.DefaultValue;
        PBString ls_change_priority = PBString.DefaultValue;
        PBString ls_skip_time_taken = PBString.DefaultValue;
        PBString ls_trigger_priority = PBString.DefaultValue;
        PBString ls_stop_ind = PBString.DefaultValue;
        PBString ls_force_officer = PBString.DefaultValue;
        PBString ls_suspend_ind = PBString.DefaultValue;
        PBString ls_div_code = PBString.DefaultValue;
        PBString ls_dep_code = PBString.DefaultValue;
        PBString ls_area_sat = PBString.DefaultValue;
        PBString ls_area_sun = PBString.DefaultValue;
        PBString ls_area_hols = PBString.DefaultValue;
        PBString ls_area_shols = PBString.DefaultValue;
        PBString ls_area_cal = PBString.DefaultValue;
        PBString ls_area_weekend = PBString.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBString ls_reason_assigned = PBString.DefaultValue;
        PBString ls_after_fasttrack = PBString.DefaultValue;
        PBString ls_fasttrack = PBString.DefaultValue;
        PBString ls_service_desc = PBString.DefaultValue;
        PBString ls_request_desc = PBString.DefaultValue;
        PBString ls_status_desc = PBString.DefaultValue;
        // Two-decimal values; lde_length and lde_width get the caller's measurements only for
        // certain steps, otherwise zero, and lde_area is always passed as zero.
        PBDecimal lde_length = new PBDecimal(0m, 2);
        PBDecimal lde_width = new PBDecimal(0m, 2);
        PBDecimal lde_temp_length = new PBDecimal(0m, 2);
        PBDecimal lde_temp_width = new PBDecimal(0m, 2);
        PBDecimal lde_area = new PBDecimal(0m, 2);
        PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
        PBDateTime ldt_book_time = PBDateTime.DefaultValue;
        PBDateTime ldt_response_date = PBDateTime.DefaultValue;
        PBDateTime ldt_timer_time = PBDateTime.DefaultValue;
        PBDateTime ldt_due_date = PBDateTime.DefaultValue;
        PBDateTime ldt_assign_date = PBDateTime.DefaultValue;
        PBDateTime ldt_act_date = PBDateTime.DefaultValue;
        PBDateTime ldt_act_time = PBDateTime.DefaultValue;
        PBDate ld_timer_date = PBDate.DefaultValue;
        // True only when a function code was given and its sr_request_fncts row has a non-empty
        // oride_ind other than "N".
        bool lb_fasttrack;
        IPBSession lsession = PBSessionBase.GetCurrentSession();
        c__st_rs_req_mail lst_mail = (c__st_rs_req_mail)lsession.CreateInstance(typeof(c__st_rs_req_mail));
        c__st_rs_code_ret lst_return = (c__st_rs_code_ret)lsession.CreateInstance(typeof(c__st_rs_code_ret));
        c__st_rs_notify_ret lst_notify = (c__st_rs_notify_ret)lsession.CreateInstance(typeof(c__st_rs_notify_ret));
        c__st_rs_book_dt lst_book_dt;
        // Reused for every select and fetch; results must be read back from this array after each
        // call, not from the variables placed in it.
        IPBValue[] lval_into;

        // ldt_assign_date, the base for the due-date calculation, is taken from s_assign_time, the
        // same value as ldt_book_time, while ldt_booked_date comes from s_assign_date.
        ll_request_id = a_params.s_request_id;
        ldt_booked_date = a_params.s_assign_date;
        ldt_book_time = a_params.s_assign_time;
        ldt_assign_date = a_params.s_assign_time;
        ls_service_code = a_params.s_service_code;
        ls_request_code = a_params.s_request_code;
        ls_area = a_params.s_area;
        ls_client_req = a_params.s_provider;
        ls_officer = a_params.s_officer;
        ls_fasttrack_func_code = a_params.s_function;
        lde_temp_length.AssignFrom(a_params.s_length);
        lde_temp_width.AssignFrom(a_params.s_width);
        ls_priority_code = a_params.s_priority;
        // These null values are passed into uf_ins_sr_assigned_to as the unset response dates and
        // other empty columns of each new action.
        ls_null.SetNull();
        ldt_response_date.SetNull();
        li_timer = new PBInt(0);
        lde_area.AssignFrom(new PBDecimal(0));
        // ls_service_desc, ls_request_desc and ls_status_desc hold codes, not descriptions: "OPEN"
        // and "COMPLETED" are used as status codes and "NORESPONSE" as an action code in the
        // lookups and inserts below.
        ls_after_fasttrack = new PBString("N");
        ls_fasttrack = new PBString("Y");
        ls_service_desc = new PBString("OPEN");
        ls_request_desc = new PBString("NORESPONSE");
        ls_status_desc = new PBString("COMPLETED");

        // Loads the responsible_code and received_by columns of the request being processed.
        lval_into = new IPBValue[] { ls_req_serv, ls_req_prob };
        SelectInto(new string[] { "select responsible_code,received_by     from sr_requests    where request_id = ", " " },
            new IPBValue[] { ll_request_id }, lval_into, PBDataType.String, PBDataType.String);
        ls_req_serv = (PBString)lval_into[0];
        ls_req_prob = (PBString)lval_into[1];

        // Makes sure status code OPEN exists; a nonzero SqlCode (no row or an error) inserts it
        // with the name Open and flag "N".
        lval_into = new IPBValue[] { ls_description };
        SelectInto(new string[] { "select status_name     from sr_status_types    where status_code = ", " " },
            new IPBValue[] { ls_service_desc }, lval_into, PBDataType.String);
        ls_description = (PBString)lval_into[0];
        if (SqlCode() != 0) {
            uf_ins_sr_status_types(ls_service_desc, new PBString("Open"), new PBString("N"));
        }

        // Same check for status code COMPLETED, inserted with the name Completed and flag "Y" when
        // the lookup fails.
        lval_into = new IPBValue[] { ls_description };
        SelectInto(new string[] { "select status_name     from sr_status_types    where status_code = ", " " },
            new IPBValue[] { ls_status_desc }, lval_into, PBDataType.String);
        ls_description = (PBString)lval_into[0];
        if (SqlCode() != 0) {
            uf_ins_sr_status_types(ls_status_desc, new PBString("Completed"), new PBString("Y"));
        }

        // With no function code there is no function row, so the indicator is "N" and mail_notify
        // comes from the request type. Otherwise oride_ind and mail_notify come from the matching
        // request-function row.
        if (IsBlank(ls_fasttrack_func_code)) {
            ls_ind = new PBString("N");
            lval_into = new IPBValue[] { ls_mail_notify };
            SelectInto(new string[] {
                    "select mail_notify     from sr_request_types    where service_code = ",
                    "    and request_code = ",
                    " " },
                new IPBValue[] { ls_service_code, ls_request_code }, lval_into, PBDataType.String);
            ls_mail_notify = (PBString)lval_into[0];
        } else {
            ls_ind = new PBString("");
            lval_into = new IPBValue[] { ls_ind, ls_fnct_notify };
            SelectInto(new string[] {
                    "select oride_ind,mail_notify     from sr_request_fncts    where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    " " },
                new IPBValue[] { ls_service_code, ls_request_code, ls_fasttrack_func_code }, lval_into,
                PBDataType.String, PBDataType.String);
            ls_ind = (PBString)lval_into[0];
            ls_fnct_notify = (PBString)lval_into[1];
            // An empty or null oride_ind counts as "N", so a missing function row leaves
            // fast-track off.
            if (IsEmpty(ls_ind)) {
                ls_ind = new PBString("N");
            }
        }
        // Any indicator other than "N" turns fast-track on; for example "Y" gives true, and "N" or
        // an empty value gives false.
        lb_fasttrack = !SameText(ls_ind, "N");

        // Scans finalised_ind for every completion code of this service and request type, joined
        // to its status. The loop stops at the first "Y" row or as soon as a fetch returns a
        // nonzero SqlCode (end of rows or error).
        DBCursor lcur_finalised = new DBCursor("__DBVARPrefix_c1", new string[] {
                "   Select finalised_ind    from sr_actn_comp_code a,sr_status_types b    where a.service_code = ",
                "    and a.request_code = ",
                "    and a.status_code = b.status_code " },
            new IPBValue[] { ls_service_code, ls_request_code }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(CurrentRuntime(), lcur_finalised);
        do {
            lval_into = new IPBValue[] { ls_finalised };
            FetchInto(lcur_finalised, lval_into, PBDataType.String);
            ls_finalised = (PBString)lval_into[0];
            li_rc = SqlCode();
            if (li_rc == 0 && SameText(ls_finalised, "Y")) {
                PBSQL.Close(CurrentRuntime(), lcur_finalised);
                break;
            }
        } while (li_rc == 0);
        PBSQL.Close(CurrentRuntime(), lcur_finalised);

        // System defaults; ls_default_priority replaces an empty action priority when each action
        // is inserted.
        lval_into = new IPBValue[] { ls_default_resp, ls_default_priority };
        SelectInto(new string[] { "select responsible_code,priority_code     from sr_parameters " },
            null, lval_into, PBDataType.String, PBDataType.String);
        ls_default_resp = (PBString)lval_into[0];
        ls_default_priority = (PBString)lval_into[1];

        // Keys for sr_service_area. An empty request code becomes "*ALL*". The function code is
        // used only when it is given and fast-track is on; for example, function "X" with
        // oride_ind "N" still gives "*ALL*". The same keys are reused for area timing inside the
        // loop.
        if (IsEmpty(ls_request_code)) {
            ls_area_request = new PBString("*ALL*");
        } else {
            ls_area_request = ls_request_code;
        }
        if (IsEmpty(ls_fasttrack_func_code) || !lb_fasttrack) {
            ls_area_function = new PBString("*ALL*");
        } else {
            ls_area_function = ls_fasttrack_func_code;
        }

        lval_into = new IPBValue[] { ls_client_service };
        SelectInto(new string[] {
                "select action_officer     from sr_service_area    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and area_code = ",
                "    and provider_no = ",
                " " },
            new IPBValue[] { ls_service_code, ls_area_request, ls_area_function, ls_area, ls_client_req }, lval_into,
            PBDataType.String);
        ls_client_service = (PBString)lval_into[0];

        // Chooses the settings source. The function row is used only when it is found and its
        // oride_ind is "Y"; in every other case the request-type row is loaded next and its
        // columns replace any function values already read.
        ls_use_fncts = new PBString("N");
        if (IsBlank(ls_fasttrack_func_code)) {
            ls_oride_ind = new PBString("N");
        } else {
            lval_into = new IPBValue[] { ls_count_only, ls_profile_ind, ls_responsible, ls_notify_type, ls_action_priority,
                li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_type_code, ls_notify_client, ls_ack_code,
                ls_weekend, ls_inc_shols, ls_service_ind, ls_cal_code, ls_oride_ind };
            SelectInto(new string[] {
                    "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code,oride_ind     from sr_request_fncts    where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    " " },
                new IPBValue[] { ls_service_code, ls_request_code, ls_fasttrack_func_code }, lval_into,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.String, PBDataType.String);
            ls_count_only = (PBString)lval_into[0];
            ls_profile_ind = (PBString)lval_into[1];
            ls_responsible = (PBString)lval_into[2];
            ls_notify_type = (PBString)lval_into[3];
            ls_action_priority = (PBString)lval_into[4];
            li_resp_days = (PBInt)lval_into[5];
            li_resp_hrs = (PBInt)lval_into[6];
            ls_inc_sat = (PBString)lval_into[7];
            ls_inc_sun = (PBString)lval_into[8];
            ls_inc_hols = (PBString)lval_into[9];
            ls_type_code = (PBString)lval_into[10];
            ls_notify_client = (PBString)lval_into[11];
            ls_ack_code = (PBString)lval_into[12];
            ls_weekend = (PBString)lval_into[13];
            ls_inc_shols = (PBString)lval_into[14];
            ls_service_ind = (PBString)lval_into[15];
            ls_cal_code = (PBString)lval_into[16];
            ls_oride_ind = (PBString)lval_into[17];
            // SqlCode here belongs to the function-row select just above; an empty oride_ind on a
            // found row is treated as "N".
            if (SqlCode() == 0) {
                if (IsEmpty(ls_oride_ind)) {
                    ls_oride_ind = new PBString("N");
                }
                if (SameText(ls_oride_ind, "Y")) {
                    ls_use_fncts = new PBString("Y");
                }
            }
        }
        // oride_ind is not in this column list, so ls_oride_ind keeps the function-row value (or
        // "N" when no function code was given) for the profile choice below.
        if (SameText(ls_use_fncts, "N")) {
            lval_into = new IPBValue[] { ls_count_only, ls_profile_ind, ls_responsible, ls_notify_type, ls_action_priority,
                li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_type_code, ls_notify_client, ls_ack_code,
                ls_weekend, ls_inc_shols, ls_service_ind, ls_cal_code };
            SelectInto(new string[] {
                    "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code     from sr_request_types    where service_code = ",
                    "    and request_code = ",
                    " " },
                new IPBValue[] { ls_service_code, ls_request_code }, lval_into,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.String);
            ls_count_only = (PBString)lval_into[0];
            ls_profile_ind = (PBString)lval_into[1];
            ls_responsible = (PBString)lval_into[2];
            ls_notify_type = (PBString)lval_into[3];
            ls_action_priority = (PBString)lval_into[4];
            li_resp_days = (PBInt)lval_into[5];
            li_resp_hrs = (PBInt)lval_into[6];
            ls_inc_sat = (PBString)lval_into[7];
            ls_inc_sun = (PBString)lval_into[8];
            ls_inc_hols = (PBString)lval_into[9];
            ls_type_code = (PBString)lval_into[10];
            ls_notify_client = (PBString)lval_into[11];
            ls_ack_code = (PBString)lval_into[12];
            ls_weekend = (PBString)lval_into[13];
            ls_inc_shols = (PBString)lval_into[14];
            ls_service_ind = (PBString)lval_into[15];
            ls_cal_code = (PBString)lval_into[16];
        }

        // Early exits: count-only settings return "Y" and a profile indicator of "N" returns "N"
        // before any profile row, action or mail is processed.
        if (SameText(ls_count_only, "Y")) {
            ls_return = new PBString("Y");
            return ls_return;
        }
        if (SameText(ls_profile_ind, "N")) {
            ls_return = new PBString("N");
            return ls_return;
        }

        // A null or single-space function code is normalised to "". ls_return_func_code then
        // selects the profile rows: "" means the blank-function profile.
        if (IsNullValue(ls_fasttrack_func_code) || SameText(ls_fasttrack_func_code, " ")) {
            ls_fasttrack_func_code = new PBString("");
        }
        if (SameText(ls_fasttrack_func_code, "")) {
            ls_return_func_code = ls_fasttrack_func_code;
        } else {
            ll_count = (PBLong)new PBInt(0);
            lval_into = new IPBValue[] { ll_count };
            // Counts fast-track profile rows for this function. The count is forced to zero when
            // oride_ind is "N". For example, 3 rows with oride_ind "Y" use the function's own
            // profile, while the same rows with "N" fall back to the blank-function profile.
            SelectInto(new string[] {
                    "select count (*)    from sr_req_profile    where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    "    and fasttrack = 'Y' " },
                new IPBValue[] { ls_service_code, ls_request_code, ls_fasttrack_func_code }, lval_into, PBDataType.Long);
            ll_count = (PBLong)lval_into[0];
            if (SameText(ls_oride_ind, "N")) {
                ll_count = (PBLong)new PBInt(0);
            }
            if ((bool)(ll_count == (PBLong)new PBInt(0))) {
                ls_return_func_code = new PBString("");
            } else {
                ls_return_func_code = ls_fasttrack_func_code;
            }
        }

        // Priority fallback: counts starting rows whose trigger_priority equals the request
        // priority. If none match, the priority is cleared to "". For example, priority "H" with
        // no "H" rows means only rows with an empty or null trigger priority create actions below.
        ll_cnt = (PBLong)new PBInt(0);
        string[] ls_count_sql;
        IPBValue[] lval_count_args;
        if (IsBlank(ls_return_func_code)) {
            ls_blank_func = new PBString("");
            ls_space_func = new PBString(" ");
            // A blank function matches "", " " or null, so rows holding any of these three forms
            // are found.
            ls_count_sql = new string[] {
                "select Count (*)    from sr_req_profile    where service_code = ",
                "    and request_code = ",
                "    and (function_code = ",
                " or function_code = ",
                " or function_code is null)   and after_pos_no = 0    and trigger_priority = ",
                "    and fasttrack = 'Y' " };
            lval_count_args = new IPBValue[] { ls_service_code, ls_request_code, ls_blank_func, ls_space_func, ls_priority_code };
        } else {
            ls_count_sql = new string[] {
                "select Count (*)    from sr_req_profile    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and after_pos_no = 0    and trigger_priority = ",
                "    and fasttrack = 'Y' " };
            lval_count_args = new IPBValue[] { ls_service_code, ls_request_code, ls_return_func_code, ls_priority_code };
        }
        lval_into = new IPBValue[] { ll_cnt };
        SelectInto(ls_count_sql, lval_count_args, lval_into, PBDataType.Long);
        ll_cnt = (PBLong)lval_into[0];
        if ((bool)(ll_cnt == (PBLong)new PBInt(0))) {
            ls_priority_code = new PBString("");
        }

        // Reads every fast-track position for the chosen profile in ascending position order.
        // Unlike the count above, there is no priority or after_pos_no filter; those are applied
        // per row in the loop.
        DBCursor lcur_position;
        if (IsBlank(ls_return_func_code)) {
            ls_blank_func = new PBString("");
            ls_space_func = new PBString(" ");
            lcur_position = new DBCursor("__DBVARPrefix_cv", new string[] {
                    "   select position_no    from sr_req_profile    where service_code = ",
                    "    and request_code = ",
                    "    and (function_code = ",
                    " or function_code = ",
                    " or function_code is null)   and fasttrack = 'Y'    order by service_code,request_code,function_code,position_no asc " },
                new IPBValue[] { ls_service_code, ls_request_code, ls_blank_func, ls_space_func },
                c__traveller.GetCurrentApplication().sqlca);
        } else {
            lcur_position = new DBCursor("__DBVARPrefix_cx", new string[] {
                    "   select position_no    from sr_req_profile    where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    "    and fasttrack = 'Y'    order by service_code,request_code,function_code,position_no asc " },
                new IPBValue[] { ls_service_code, ls_request_code, ls_return_func_code },
                c__traveller.GetCurrentApplication().sqlca);
        }
        // The cursor is opened, fully read and closed inside FetchPositions, so the loop below
        // works only from the stored list.
        li_pos_cnt = FetchPositions(lcur_position, lia_position);

        // comments is selected twice, at into indexes 3 and 14; only index 14 is copied back into
        // ls_comments.
        string ls_profile_cols = "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,   change_booked_date,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,trigger_priority,prompt_for_time     from sr_req_profile    where service_code = ";
        for (li_loop = 1; li_loop <= li_pos_cnt; li_loop++) {
            li_pos_no = (PBInt)((PBArray)lia_position)[li_loop];
            string[] ls_profile_sql;
            IPBValue[] lval_profile_args;
            if (IsBlank(ls_return_func_code)) {
                ls_blank_func = new PBString("");
                ls_space_func = new PBString(" ");
                ls_profile_sql = new string[] {
                    ls_profile_cols,
                    "    and request_code = ",
                    "    and (function_code = ",
                    " or function_code = ",
                    " or function_code is null)   and position_no = ",
                    "    and fasttrack = 'Y' " };
                lval_profile_args = new IPBValue[] { ls_service_code, ls_request_code, ls_blank_func, ls_space_func, li_pos_no };
            } else {
                ls_profile_sql = new string[] {
                    ls_profile_cols,
                    "    and request_code = ",
                    "    and function_code = ",
                    "    and position_no = ",
                    "    and fasttrack = 'Y' " };
                lval_profile_args = new IPBValue[] { ls_service_code, ls_request_code, ls_return_func_code, li_pos_no };
            }
            // istr_prompt_for_time is an instance field, so the last row's value stays visible to
            // the rest of the class after this method returns.
            lval_into = new IPBValue[] { li_pos_no, ls_action_code, ls_responsible, ls_comments, ls_notify_type,
                ls_action_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_type_code,
                ls_notify_client, ls_ack_code, ls_comments, ls_weekend, li_after_pos_no, ls_inc_shols, ls_cal_code,
                ls_change_booked_date, ls_change_action_reqd, ls_change_action_officer, ls_change_priority,
                ls_skip_time_taken, ls_trigger_priority, istr_prompt_for_time };
            SelectInto(ls_profile_sql, lval_profile_args, lval_into,
                PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String);
            li_pos_no = (PBInt)lval_into[0];
            ls_action_code = (PBString)lval_into[1];
            ls_responsible = (PBString)lval_into[2];
            ls_notify_type = (PBString)lval_into[4];
            ls_action_priority = (PBString)lval_into[5];
            li_resp_days = (PBInt)lval_into[6];
            li_resp_hrs = (PBInt)lval_into[7];
            ls_inc_sat = (PBString)lval_into[8];
            ls_inc_sun = (PBString)lval_into[9];
            ls_inc_hols = (PBString)lval_into[10];
            ls_type_code = (PBString)lval_into[11];
            ls_notify_client = (PBString)lval_into[12];
            ls_ack_code = (PBString)lval_into[13];
            ls_comments = (PBString)lval_into[14];
            ls_weekend = (PBString)lval_into[15];
            li_after_pos_no = (PBInt)lval_into[16];
            ls_inc_shols = (PBString)lval_into[17];
            ls_cal_code = (PBString)lval_into[18];
            ls_change_booked_date = (PBString)lval_into[19];
            ls_change_action_reqd = (PBString)lval_into[20];
            ls_change_action_officer = (PBString)lval_into[21];
            ls_change_priority = (PBString)lval_into[22];
            ls_skip_time_taken = (PBString)lval_into[23];
            ls_trigger_priority = (PBString)lval_into[24];
            istr_prompt_for_time = (PBString)lval_into[25];
            // A failed row select ends the whole loop, so later positions are skipped. Actions
            // already inserted are still processed in the second pass.
            if (SqlCode() != 0) {
                break;
            }
            // A null trigger priority becomes "" so it can match a priority that was cleared by
            // the fallback above. An empty action format defaults to "D".
            if (IsNullValue(ls_trigger_priority)) {
                ls_trigger_priority = new PBString("");
            }
            if (IsEmpty(ls_type_code)) {
                ls_type_code = new PBString("D");
            }
            // Looks up description type 32, keyed by service, request, chosen function and action
            // code; the result ls_action is the task name used in the mail texts.
            lst_return.s_code_no = new PBInt(32);
            lst_return.s_key1 = ls_service_code;
            lst_return.s_key2 = ls_request_code;
            lst_return.s_key3 = ls_return_func_code;
            lst_return.s_key4 = ls_action_code;
            ls_action = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_return);
            // Only starting steps create an action now: after_pos_no null or 0, and trigger
            // priority equal to the request priority. For example, a position with after_pos_no 1
            // is skipped here.
            if ((IsNullValue(li_after_pos_no) || (bool)(li_after_pos_no == new PBInt(0))) && (bool)(ls_trigger_priority == ls_priority_code)) {
                // Reads the officer record for the officer passed in a_params; div_code and
                // dep_code are written onto the new action.
                lval_into = new IPBValue[] { ls_stop_ind, ls_force_officer, ls_suspend_ind, ls_div_code, ls_dep_code };
                SelectInto(new string[] {
                        "select terminate_ind,other_officer,status_ind,div_code,dep_code     from sr_responsible    where responsible_code = ",
                        " " },
                    new IPBValue[] { ls_officer }, lval_into,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String);
                ls_stop_ind = (PBString)lval_into[0];
                ls_force_officer = (PBString)lval_into[1];
                ls_suspend_ind = (PBString)lval_into[2];
                ls_div_code = (PBString)lval_into[3];
                ls_dep_code = (PBString)lval_into[4];
                // Weekend indicator "C" lets the service-area row override the step's timing. For
                // example, area norm_days 2 and norm_hrs 0 replace the response days, hours,
                // calendar and weekend flags. If both are 0, or no area row is found, the step's
                // own values stay.
                if (SameText(ls_weekend, "C")) {
                    lval_into = new IPBValue[] { li_area_days, li_area_hrs, ls_area_sat, ls_area_sun, ls_area_hols,
                        ls_area_shols, ls_area_cal, ls_area_weekend };
                    SelectInto(new string[] {
                            "select norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_ind     from sr_service_area    where service_code = ",
                            "    and request_code = ",
                            "    and function_code = ",
                            "    and area_code = ",
                            "    and provider_no = ",
                            " " },
                        new IPBValue[] { ls_service_code, ls_area_request, ls_area_function, ls_area, ls_client_req }, lval_into,
                        PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.String, PBDataType.String, PBDataType.String);
                    li_area_days = (PBInt)lval_into[0];
                    li_area_hrs = (PBInt)lval_into[1];
                    ls_area_sat = (PBString)lval_into[2];
                    ls_area_sun = (PBString)lval_into[3];
                    ls_area_hols = (PBString)lval_into[4];
                    ls_area_shols = (PBString)lval_into[5];
                    ls_area_cal = (PBString)lval_into[6];
                    ls_area_weekend = (PBString)lval_into[7];
                    // Nulls become 0 before the comparison; these checks run no SQL, so SqlCode
                    // still reports the area select.
                    if (IsNullValue(li_area_days)) {
                        li_area_days = new PBInt(0);
                    }
                    if (IsNullValue(li_area_hrs)) {
                        li_area_hrs = new PBInt(0);
                    }
                    if (SqlCode() == 0) {
                        if ((bool)(li_area_days != new PBInt(0)) || (bool)(li_area_hrs != new PBInt(0))) {
                            li_resp_days = li_area_days;
                            li_resp_hrs = li_area_hrs;
                            ls_inc_sat = ls_area_sat;
                            ls_inc_sun = ls_area_sun;
                            ls_inc_hols = ls_area_hols;
                            ls_inc_shols = ls_area_shols;
                            ls_cal_code = ls_area_cal;
                            ls_weekend = ls_area_weekend;
                        }
                    }
                }
                // The due date is computed from the assign time using the response days and hours
                // and the weekend, holiday and calendar settings chosen above.
                ldt_due_date = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_assign_date, li_resp_days, li_resp_hrs,
                    ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ls_cal_code, ls_weekend);
                // For prompt_for_time "D", "A" or "C", the computed due date is replaced by
                // s_book_dt from a copy of the message object's PowerObjectParm. That parameter
                // must hold a c__st_rs_book_dt, or the cast fails.
                if (SameText(istr_prompt_for_time, "D") || SameText(istr_prompt_for_time, "A") || SameText(istr_prompt_for_time, "C")) {
                    lst_book_dt = (c__st_rs_book_dt)PBSystemFunctions.PBClone(c__traveller.GetCurrentApplication().message.PowerObjectParm);
                    ldt_due_date = lst_book_dt.s_book_dt;
                }
                // The timer time is the due date's day at midnight; for example, a due time of
                // 14:30 gives a timer time of 00:00 on the same day.
                ld_timer_date = PBSystemFunctions.Date((PBAny)ldt_due_date);
                ldt_timer_time = PBSystemFunctions.DateTime((PBAny)ld_timer_date);
                // Length and width are kept only for service-indicator "Y" steps with action
                // format "F"; every other step stores 0 for both.
                if (SameText(ls_service_ind, "Y") && SameText(ls_type_code, "F")) {
                    lde_length.AssignFrom(lde_temp_length);
                    lde_width.AssignFrom(lde_temp_width);
                } else {
                    lde_length.AssignFrom(new PBDecimal(0));
                    lde_width.AssignFrom(new PBDecimal(0));
                }
                if (IsEmpty(ls_action_priority)) {
                    ls_action_priority = ls_default_priority;
                }
                // Allocates the action id from sr_parameters. A null or value below 1 starts at 1.
                // For example, a stored 57 gives id 57 and writes back 58; a stored 0 gives id 1
                // and writes back 2.
                lval_into = new IPBValue[] { ll_next_action_id };
                SelectInto(new string[] { "select next_action_id     from sr_parameters " },
                    null, lval_into, PBDataType.Long);
                ll_next_action_id = (PBLong)lval_into[0];
                if (IsNullValue(ll_next_action_id) || (bool)(ll_next_action_id < (PBLong)new PBInt(1))) {
                    ll_next_action_id = (PBLong)new PBInt(1);
                }
                ll_action_id = ll_next_action_id;
                ll_next_action_id += (PBLong)new PBInt(1);
                uf_upd_sr_parameters_2(ll_next_action_id);
                // Inserts the action. The "N" and "Y" flags, zero timers, null dates and
                // "NORESPONSE"/"OPEN" codes are fixed inputs; the step supplies the action code,
                // timing, priority, positions and change flags.
                uf_ins_sr_assigned_to(ll_request_id, ls_officer, ldt_booked_date, ldt_book_time, ls_action_code,
                    ls_request_desc, ldt_response_date, ldt_response_date, ls_service_desc, ls_comments, ls_after_fasttrack,
                    ls_null, ldt_response_date, ls_after_fasttrack, ldt_timer_time, ldt_due_date, ls_notify_type,
                    ls_action_priority, ls_type_code, li_timer, ls_null, li_pos_no, li_after_pos_no, lde_area,
                    ls_fasttrack, ls_after_fasttrack, lde_length, lde_width, ll_action_id, ls_div_code, ls_dep_code,
                    li_timer, li_timer, li_timer, ls_after_fasttrack, ls_change_booked_date, ls_change_action_reqd,
                    ls_change_action_officer, ls_change_priority, ls_skip_time_taken);
                // Each inserted id is recorded for the second pass.
                li_action_cnt++;
                ((PBArray)lla_actions)[lla_actions.Extend(li_action_cnt)] = ll_action_id;
                // The function code for the completion-code check is the fast-track function when
                // fast-track is on. Otherwise it is " " when gstr_dbms is "O", and "" in every
                // other case.
                if (lb_fasttrack) {
                    ls_function_code = ls_fasttrack_func_code;
                } else {
                    if (SameText(gstr_dbms, "O")) {
                        ls_function_code = new PBString(" ");
                    } else {
                        ls_function_code = new PBString("");
                    }
                }
                // Makes sure a completion-code row exists for this action code with completion
                // code "NORESPONSE". A missing row is inserted with the text "Not started yet",
                // status OPEN and flag "Y".
                lval_into = new IPBValue[] { ls_temp };
                SelectInto(new string[] {
                        "select service_code     from sr_actn_comp_code    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        "    and assign_code = ",
                        "    and action_code = ",
                        " " },
                    new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ls_action_code, ls_request_desc },
                    lval_into, PBDataType.String);
                ls_temp = (PBString)lval_into[0];
                if (SqlCode() != 0) {
                    uf_ins_sr_actn_comp_code(ls_service_code, ls_request_code, ls_function_code, ls_action_code, ls_request_desc,
                        new PBString("Not started yet"), ls_service_desc, new PBString("Y"));
                }
                // Mail is sent only for notify types "Y", "F" or "M"; other values insert the
                // action silently.
                if (SameText(ls_notify_type, "Y") || SameText(ls_notify_type, "F") || SameText(ls_notify_type, "M")) {
                    // Nulls become "" because a null operand makes a PowerBuilder string
                    // expression null, which would blank the whole mail text.
                    if (IsNullValue(ls_action)) {
                        ls_action = new PBString("");
                    }
                    if (IsNullValue(ls_comments)) {
                        ls_comments = new PBString("");
                    }
                    lst_mail.s_officer_id = ls_officer;
                    lst_mail.s_req_id = ll_request_id;
                    lst_mail.s_act_id = ll_action_id;
                    // The body line is the task name, the due day formatted dd-mm-yyyy from the
                    // timer time, and the due time formatted hh:mm AM/PM, followed by the
                    // responsibility sentence.
                    lst_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_request_id, ll_action_id,
                        ls_action + new PBString(" - Due ") +
                        PBSystemFunctions.String((PBAny)ldt_timer_time, new PBString("dd-mm-yyyy")) + new PBString(" @ ") +
                        PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_due_date), new PBString("hh:mm AM/PM")) +
                        new PBString("\r\n") + new PBString("You are responsible for this Task"),
                        new PBString(""), ls_notify_type);
                    lst_mail.s_reason = ls_action + new PBString(" - ") + new PBString("You are responsible for this Task");
                    lst_mail.s_officer_type = new PBString("A");
                    c__f_rs_send_mail.f_rs_send_mail(lst_mail);
                    // The notify log entry is written with action id 0 rather than the new
                    // action's id, officer type "A", log type "G", and marked automatic.
                    lst_notify.s_request_id = ll_request_id;
                    lst_notify.s_action_id = (PBLong)new PBInt(0);
                    lst_notify.s_officer_code = ls_officer;
                    lst_notify.s_officer_type = new PBString("A");
                    lst_notify.s_log_type = new PBString("G");
                    // lst_return is reused for description type 6 keyed by officer; keys 2 to 4
                    // still hold the values from the type-32 lookup.
                    lst_return.s_code_no = new PBInt(6);
                    lst_return.s_key1 = ls_officer;
                    ls_officer_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_return);
                    ls_notify_comments = new PBString("Email generated for Task: ") + ls_action + new PBString(" for ") +
                        ls_officer_desc + new PBString(" \r\n ") + ls_comments;
                    lst_notify.s_comments = ls_notify_comments;
                    lst_notify.s_auto_ind = new PBString("Y");
                    lst_notify.s_class = new PBString("R");
                    c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lst_notify);
                }
            }
        }

        // Second pass, run only after all inserts: each created action is read back and passed on;
        // the result stays "N".
        ls_return = new PBString("N");
        for (li_loop = 1; li_loop <= li_action_cnt; li_loop++) {
            ll_action_id = (PBLong)((PBArray)lla_actions)[li_loop];
            lval_into = new IPBValue[] { ls_reason_assigned, ldt_act_date, ldt_act_time };
            SelectInto(new string[] {
                    "select reason_assigned,booked_date,booked_time     from sr_assigned_to    where action_id = ",
                    " " },
                new IPBValue[] { ll_action_id }, lval_into, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime);
            ls_reason_assigned = (PBString)lval_into[0];
            ldt_act_date = (PBDateTime)lval_into[1];
            ldt_act_time = (PBDateTime)lval_into[2];
            // The action-process object is created only when it is not valid and is then reused
            // across iterations and later calls.
            if (!(bool)PBSystemFunctions.IsValid(iu_act_process)) {
                iu_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
            }
            iu_act_process.uf_act_new_timer(ll_action_id, ll_request_id, ldt_act_date, ldt_act_time, ls_reason_assigned,
                ls_service_code, ls_request_code, ls_return_func_code);
            // Statistics receive the normalised fast-track function code, while the timer receives
            // the chosen profile function. The two differ when the function's profile fell back to
            // the blank one.
            iu_act_process.uf_stats_act_new(ll_action_id, ls_service_code, ls_request_code, ls_fasttrack_func_code, ls_count_only);
        }
        return ls_return;
    }
	#pragma warning restore 1591

    /// <summary>
    /// Runtime handle of the current session, needed by every PBSQL call below.
    /// </summary>
    private static IntPtr CurrentRuntime() {
        return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
    }

    /// <summary>
    /// Return code of the last statement on the application's sqlca; 0 means success, and any other
    /// value means no row or an error.
    /// </summary>
    private static int SqlCode() {
        return (int)c__traveller.GetCurrentApplication().sqlca.SQLCode;
    }

    /// <summary>
    /// Builds a statement from text fragments with the arguments placed between them. In every call
    /// here the fragment array is one longer than the argument array, or a single fragment with
    /// null arguments. Selected values come back in aval_into, typed by atype_into.
    /// </summary>
    private static void SelectInto(string[] as_sql, IPBValue[] aval_args, IPBValue[] aval_into, params PBDataType[] atype_into) {
        DBOutputVarInfo[] lout_info = new DBOutputVarInfo[aval_into.Length];
        for (int li_i = 0; li_i < lout_info.Length; li_i++) {
            lout_info[li_i] = new DBOutputVarInfo(false);
        }
        DBStatement lstmt = new DBStatement(new DBStatement(as_sql, aval_args), lout_info);
        PBSQL.Select(CurrentRuntime(), lstmt, aval_args, aval_into, atype_into, c__traveller.GetCurrentApplication().sqlca);
    }

    /// <summary>
    /// Fetches the next row of an already open cursor into aval_into; the caller checks SqlCode for
    /// end of rows.
    /// </summary>
    private static void FetchInto(DBCursor acur, IPBValue[] aval_into, params PBDataType[] atype_into) {
        DBOutputVarInfo[] lout_info = new DBOutputVarInfo[aval_into.Length];
        for (int li_i = 0; li_i < lout_info.Length; li_i++) {
            lout_info[li_i] = new DBOutputVarInfo(false);
        }
        PBSQL.Fetch(CurrentRuntime(), acur, new DBStatement(lout_info, DBFetchDirection.Next), atype_into, aval_into);
    }

    /// <summary>
    /// Opens the cursor, fetches until SqlCode is nonzero, closes it, and returns the row count.
    /// Null positions are stored as 0; for example, rows 10, null, 30 give array entries 10, 0, 30
    /// and a result of 3. The caller must pass an unopened cursor.
    /// </summary>
    private static int FetchPositions(DBCursor acur, PBUnboundedIntArray alia_position) {
        int li_count = 0;
        int li_status = 0;
        PBSQL.Open(CurrentRuntime(), acur);
        while (li_status == 0) {
            IPBValue[] lval_pos = new IPBValue[] { PBInt.DefaultValue };
            FetchInto(acur, lval_pos, PBDataType.Int);
            PBInt li_pos_no = (PBInt)lval_pos[0];
            li_status = SqlCode();
            if (li_status != 0) {
                break;
            }
            li_count++;
            if (IsNullValue(li_pos_no)) {
                li_pos_no = new PBInt(0);
            }
            ((PBArray)alia_position)[alia_position.Extend(li_count)] = li_pos_no;
        }
        PBSQL.Close(CurrentRuntime(), acur);
        return li_count;
    }

    /// <summary>
    /// Null tests for the PowerBuilder types used here, one overload per type.
    /// </summary>
    private static bool IsNullValue(PBString as_value) {
        return (bool)PBSystemFunctions.IsNull((PBAny)as_value);
    }

    private static bool IsNullValue(PBInt ai_value) {
        return (bool)PBSystemFunctions.IsNull((PBAny)ai_value);
    }

    private static bool IsNullValue(PBLong al_value) {
        return (bool)PBSystemFunctions.IsNull((PBAny)al_value);
    }

    /// <summary>
    /// Compares with PBString equality against a literal.
    /// </summary>
    private static bool SameText(PBString as_value, string as_text) {
        return (bool)(as_value == new PBString(as_text));
    }

    /// <summary>
    /// True for null or "".
    /// </summary>
    private static bool IsEmpty(PBString as_value) {
        return IsNullValue(as_value) || SameText(as_value, "");
    }

    /// <summary>
    /// Also treats a single space as blank; two spaces do not count as blank.
    /// </summary>
    private static bool IsBlank(PBString as_value) {
        return IsEmpty(as_value) || SameText(as_value, " ");
    }

#endregion
} // End of class
