/*
 * Turns a portal user's comment on a service request into a manual action task. It reads the
 * request's codes, falling back to the web input table when the request row is missing. It picks
 * the action code and task from the first active COMMENT rule. If the request/function has no
 * COMMENT required-action code, it creates one along with two completion codes. For requests in
 * sr_requests, it then moves the booking to a newly calculated response day, or reopens the
 * request if it is finalised. Finally it creates the action and notifies the portal, passing back
 * the action's status or its error.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_notes : PBNonVisualObject {

    /// <summary>
    /// Adds a task for a portal user's free-text comment on a service request and returns a result
    /// whose message holds the new action's status when one is created. An unknown request or a
    /// missing comment entry type gives status -1 with an error message, as does a task that can't be
    /// created (its own status and message); other failures leave the result at its defaults.
    /// </summary>
    [PBFunctionAttribute("uo_add_portal_comment_task", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result uo_add_portal_comment_task(PBLong request_id, PBString portal_id, PBString user_type
        , PBString comment_txt, PBLong name_id)
    {
        // Filled from the third column (time_reqd) of the COMMENT rule cursor, not from the
        // name_id parameter, and passed on to the response-day calculation.
        PBLong li_name_id = 0;

        PBLong ll_status = 0;

        PBLong ll_row = 0;
        // Holds the name_id parameter; it is converted back to a PBLong only for the portal
        // notification.
        PBDecimal ld_name_id = new PBDecimal(0);
        PBString ls_portal_id = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_action_code = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_task_reqd = PBString.DefaultValue;
        PBString ls_comment_function = PBString.DefaultValue;
        PBString ls_old_value = PBString.DefaultValue;
        PBString ls_new_value = PBString.DefaultValue;
        PBString ls_sr_num = PBString.DefaultValue;
        PBString ls_audit_type = PBString.DefaultValue;
        PBString ls_audit_status = PBString.DefaultValue;
        PBString ls_audit_from = PBString.DefaultValue;
        PBString ls_audit_to = PBString.DefaultValue;
        PBBoolean lb_ok = PBBoolean.DefaultValue;
        PBBoolean lb_new_function = PBBoolean.DefaultValue;
        PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
        PBDateTime ldt_now = PBDateTime.DefaultValue;
        PBDateTime ldt_resp_day = PBDateTime.DefaultValue;
        PBDateTime ldt_book_day = PBDateTime.DefaultValue;
        c__u_rs_nvo_act_process lnvo_function = null;
        c__nvo_portal lnvo_portal = null;
        // The returned result; its status is set only on the error paths, so a successful call
        // relies on the defaults of a new instance.
        c__ws_result iws_request = (c__ws_result)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // Receives a clone of the manual action result; its ws_status decides between the success
        // and error paths at the end.
        c__ws_result lws_comp = (c__ws_result)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // Receives a clone of the reopen result when the request is finalised.
        c__ws_result lws_post = (c__ws_result)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // Cursor over the COMMENT trigger rules; it is opened, read once and closed inside the
        // service-code branch.
        DBCursor iurs_comm = null;
        // Runtime handle passed to every embedded SQL call below.
        IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        //-------------------------------------------------------------------------

        //  Portal Comment Function

        //  Creates a new task for a free text comment
        //RETURNS

        //  C__ws_RESULT

        //------------------------------------------------------------------
        IPBValue[] lv_request = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ls_finalised, ls_responsible_code, ldt_booked_time, ls_status_code };
        // Loads the request's codes, finalised flag, current booked time and status; booked_time
        // becomes the audit's old value if the due date is moved later.
        PBSQL.Select(rtthis,
                     new DBStatement(new DBStatement(new string[] { // inline SQL
                                                         "select service_code,request_code,function_code,finalised_ind,responsible_code,booked_time,status_code     from sr_requests    where request_id = ",
                                                         " "
                                                     }, new IPBValue[] { request_id }),
                                     new DBOutputVarInfo[] {
                                         new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                         new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                         new DBOutputVarInfo(false)
                                     }),
                     new IPBValue[] { request_id }, lv_request,
                     new PBDataType[] {
                         PBDataType.String, PBDataType.String, PBDataType.String,
                         PBDataType.String, PBDataType.String, PBDataType.DateTime,
                         PBDataType.String
                     }, c__traveller.GetCurrentApplication().sqlca);
        // PBSQL writes results into the lv_request array slots, not into the locals it was built
        // from, so each value must be copied back before use.
        ls_service_code = (PBString) lv_request[0];
        ls_request_code = (PBString) lv_request[1];
        ls_function_code = (PBString) lv_request[2];
        ls_finalised = (PBString) lv_request[3];
        ls_responsible_code = (PBString) lv_request[4];
        ldt_booked_time = (PBDateTime) lv_request[5];
        ls_status_code = (PBString) lv_request[6];
        // Stays false for requests found in sr_requests; only the web-input fallback sets it true.
        lb_new_function = new PBBoolean(false);
        ls_portal_id = portal_id;
        ld_name_id.AssignFrom((PBDecimal) name_id);
        // SQLCode 100 means no sr_requests row matched, so the request may exist only as a web
        // input; any other failure skips this fallback.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(100)) {
            IPBValue[] lv_web = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ls_responsible_code };
            PBSQL.Select(rtthis,
                         new DBStatement(new DBStatement(new string[] { // inline SQL
                                                             "select service_code,request_code,function_code,responsible_code     from sr_web_input    where request_id = ",
                                                             " "
                                                         }, new IPBValue[] { request_id }),
                                         new DBOutputVarInfo[] {
                                             new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                             new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                                         }),
                         new IPBValue[] { request_id }, lv_web,
                         new PBDataType[] { PBDataType.String, PBDataType.String,
                             PBDataType.String,
                             PBDataType.String
                         }, c__traveller.GetCurrentApplication().sqlca);
            // Copied back from lv_web for the same reason as above; finalised flag, status and
            // booked time are not available from this table.
            ls_service_code = (PBString) lv_web[0];
            ls_request_code = (PBString) lv_web[1];
            ls_function_code = (PBString) lv_web[2];
            ls_responsible_code = (PBString) lv_web[3];
            // A web-input row counts only if it has a service code. It is then treated as open and
            // not finalised, and lb_new_function is set, which later stops any task from being
            // created.
            if (! (PBSystemFunctions.IsNull((PBAny) ls_service_code) | ls_service_code
                   == new PBString(""))) {
                ls_finalised = new PBString("N");
                ls_status_code = new PBString("OPEN");
                lb_new_function = new PBBoolean(true);
            }
        }

        // Null function codes become empty so that the later non-empty test and the key columns in
        // the inserts behave consistently.
        if (PBSystemFunctions.IsNull((PBAny) ls_function_code)) {
            ls_function_code = new PBString("");
        }

        // An empty or null service code means neither table knew the request, which ends in the
        // "doesn't exists" error at the bottom.
        if (! (PBSystemFunctions.IsNull((PBAny) ls_service_code) | ls_service_code
               == new PBString(""))) {
            // Selects the active COMMENT rules with entry type 'T'; resp_officer supplies the
            // action code and task_reqd the task to create.
            iurs_comm = new DBCursor("__DBVARPrefix_c1",
                                     new string[] { // inline SQL
                                                    "select resp_officer,task_reqd,time_reqd from sr_portal_srf where trigger_type = 'COMMENT' and entry_type = 'T' and active_ind = 'Y' "
                                     },
                                     null, c__traveller.GetCurrentApplication().sqlca);

            PBSQL.Open(rtthis, iurs_comm);
            IPBValue[] lv_comm = new IPBValue[] { ls_action_code, ls_task_reqd, li_name_id };
            // Only the first row is fetched. If there is no row, the targets keep their defaults,
            // which leads to the "not setup" error because task_reqd stays empty.
            PBSQL.Fetch(rtthis, iurs_comm,
                        new DBStatement(new DBOutputVarInfo[] {
                                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                                        }, DBFetchDirection.Next),
                        new PBDataType[] { PBDataType.String,
                            PBDataType.String,
                            PBDataType.Long
                        }, lv_comm);
            ls_action_code = (PBString) lv_comm[0];
            ls_task_reqd = (PBString) lv_comm[1];
            li_name_id = (PBLong) lv_comm[2];
            PBSQL.Close(rtthis, iurs_comm);
            // With no responsible officer on the rule, the request's own responsible code owns the
            // new action.
            if (PBSystemFunctions.IsNull((PBAny) ls_action_code) | ls_action_code
                == new PBString("")) {
                ls_action_code = ls_responsible_code;
            }

            // A rule without a task means comment entry is not configured, giving status -1 below.
            if (! (PBSystemFunctions.IsNull((PBAny) ls_task_reqd) | ls_task_reqd
                   == new PBString(""))) {
                // The override check applies only when the request has a function code.
                if (ls_function_code != new PBString("")) {
                    IPBValue[] lv_oride = new IPBValue[] { ls_oride_ind };
                    PBSQL.Select(rtthis,
                                 new DBStatement(new DBStatement(new string[] { // inline SQL
                                                                     "select oride_ind     from sr_request_fncts    where service_code = ",
                                                                     "    and request_code = ",
                                                                     "    and function_code = ",
                                                                     " "
                                                                 }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                                                 new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                 new IPBValue[] {
                                     ls_service_code,
                                     ls_request_code,
                                     ls_function_code
                                 }, lv_oride,
                                 new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    ls_oride_ind = (PBString) lv_oride[0];
                    // Any override value other than null, empty or 'N' (for example 'Y') blanks
                    // the function code. The COMMENT codes are then looked up and created at
                    // service/request level rather than per function.
                    if (! (PBSystemFunctions.IsNull((PBAny) ls_oride_ind) | ls_oride_ind
                           == new PBString("") | ls_oride_ind == new PBString("N"))) {
                        ls_function_code = new PBString("");
                    }
                }

                // Counts existing COMMENT required-action codes for the (possibly blanked)
                // service/request/function key.
                IPBValue[] lv_count = new IPBValue[] { ll_row };
                PBSQL.Select(rtthis,
                             new DBStatement(new DBStatement(new string[] { // inline SQL
                                                                 "select count (*)    from sr_actn_reqd_code    where service_code = ",
                                                                 "    and request_code = ",
                                                                 "    and function_code = ",
                                                                 "    and assign_code = 'COMMENT' "
                                                             }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                                             new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                             new IPBValue[] {
                                 ls_service_code,
                                 ls_request_code,
                                 ls_function_code
                             }, lv_count,
                             new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                ll_row = (PBLong) lv_count[0];
                // Zero rows means this key has never had a portal comment, so the required code
                // and its completion codes are created now.
                if (ll_row == new PBInt(0)) {
                    PBSQL.Insert(rtthis,
                                 new DBStatement(new string[] { // inline SQL
                                                     "insert into sr_actn_reqd_code (service_code,request_code,function_code,assign_code,assign_name,action_format,active_ind,allow_man_ind)   values (",
                                                     ",",
                                                     ",",
                                                     ",'COMMENT','Portal Comment','D','Y','N')"
                                                 }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                                 new IPBValue[] {
                                     ls_service_code,
                                     ls_request_code,
                                     ls_function_code
                                 }, c__traveller.GetCurrentApplication().sqlca);
                    // Only a successful required-code insert allows task creation. On failure the
                    // insert is rolled back and lb_ok is not set to true, so no task is made and
                    // the result keeps its defaults.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        lb_ok = new PBBoolean(true);
                        // Committed at once so the required code persists even if either
                        // completion-code insert that follows fails.
                        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
                        // Adds the open 'NORESPONSE' completion code; it is committed or rolled
                        // back on its own.
                        PBSQL.Insert(rtthis,
                                     new DBStatement(new string[] { // inline SQL
                                                         "insert into sr_actn_comp_code (service_code,request_code,function_code,assign_code,action_code,action_name,status_code,active_ind,allow_man_ind)   values (",
                                                         ",",
                                                         ",",
                                                         ",'COMMENT','NORESPONSE','Not Started Yet','OPEN','Y','N')"
                                                     }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                                     new IPBValue[] { ls_service_code, ls_request_code, ls_function_code
                                     }, c__traveller.GetCurrentApplication().sqlca);
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                            PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
                        } else {
                            PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }

                        // Adds the 'DONE' completion code with status COMPLETED, again committed
                        // or rolled back independently of the previous insert.
                        PBSQL.Insert(rtthis,
                                     new DBStatement(new string[] { // inline SQL
                                                         "insert into sr_actn_comp_code (service_code,request_code,function_code,assign_code,action_code,action_name,status_code,active_ind,allow_man_ind)   values (",
                                                         ",",
                                                         ",",
                                                         ",'COMMENT','DONE','Action Completed','COMPLETED','Y','N')"
                                                     }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                                     new IPBValue[] { ls_service_code, ls_request_code, ls_function_code
                                     }, c__traveller.GetCurrentApplication().sqlca);
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                            PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
                        } else {
                            PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    } else {
                        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                } else {
                    // The COMMENT codes already exist, so task creation can go ahead without
                    // inserts.
                    lb_ok = new PBBoolean(true);
                }

                // Tasks are created only when the COMMENT codes are in place and the request came
                // from sr_requests; web-input-only requests fall through with a default result.
                if (lb_ok == new PBBoolean(true) & lb_new_function == new PBBoolean(false)) {
                    lnvo_function = (c__u_rs_nvo_act_process) CreateInstance(typeof(c__u_rs_nvo_act_process));
                    ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(),
                                                         PBSystemFunctions.Now());
                    // The response day is calculated from the current date and time, with
                    // li_name_id (the rule's time_reqd) as the second argument.
                    ldt_resp_day = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_now, (PBInt) li_name_id, new PBInt(0), new PBString("N"), new PBString("N"), new PBString("N"), new PBString("N"), new PBString(""), new PBString("N"));
                    // Drops the time part of the response day. For example, a response day at
                    // 14:30 gives a booked date at 00:00 on that same day.
                    ldt_book_day = PBSystemFunctions.DateTime((PBAny) PBSystemFunctions.Date((PBAny) ldt_resp_day));
                    // A finalised request is reopened with the response day instead of having its
                    // booking moved directly.
                    if (ls_finalised == new PBString("Y")) {
                        lnvo_portal = (c__nvo_portal) CreateInstance(typeof(c__nvo_portal));
                        lws_post = (c__ws_result) PBSystemFunctions.PBClone((PBPowerObject) lnvo_portal
                                                                            .uo_reopen_request(request_id, new PBString(""),
                                                                                               new PBString("N"),
                                                                                               new PBString("PORTAL"),
                                                                                               ldt_resp_day));
                    } else {
                        // For an open request, the booked date becomes the midnight value and the
                        // booked time the full response day.
                        PBSQL.Update(rtthis,
                                     new DBStatement(new string[] { // inline SQL
                                                         "update sr_requests    set booked_date = ",
                                                         ",   booked_time = ",
                                                         "    where request_id = ",
                                                         " "
                                                     }, new IPBValue[] { ldt_book_day, ldt_resp_day, request_id }),
                                     new IPBValue[] {
                                         ldt_book_day,
                                         ldt_resp_day,
                                         request_id
                                     }, c__traveller.GetCurrentApplication().sqlca);
                        // The audit entry is written only after the update commits; a failed
                        // update is rolled back and leaves no audit trail.
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                            PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
                            // The audit records a 'Due Date' change from PORTAL on the request
                            // detail. The old and new values are formatted day-month-year then
                            // hours:minutes.
                            ls_sr_num = PBSystemFunctions.String((PBAny) request_id);
                            ls_audit_type = new PBString("M");
                            ls_audit_status = new PBString("REQUEST");
                            ls_audit_to = new PBString("DETAIL");
                            ls_audit_from = new PBString("PORTAL");
                            ls_comment_function = new PBString("Due Date");
                            ls_old_value = PBSystemFunctions.String((PBAny) ldt_booked_time,
                                                                    new PBString("dd-mm-yyyy hh:mm"));
                            ls_new_value = PBSystemFunctions.String((PBAny) ldt_resp_day,
                                                                    new PBString("dd-mm-yyyy hh:mm"));
                            // ls_audit_from is passed by reference, so the call may change it; it
                            // is not read again here.
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_from,
                                                                             ls_audit_status, ls_audit_to, ls_comment_function, ls_audit_type, ls_sr_num
                                                                             , ls_old_value, ls_new_value);
                        } else {
                            PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }

                    // Creates the manual action with the rule's task and action code, due on the
                    // response-day date, with PORTAL as the source. The clone keeps a separate
                    // copy of the returned result.
                    lws_comp = (c__ws_result) PBSystemFunctions.PBClone((PBPowerObject) lnvo_function
                                                                        .uf_create_manual_action(request_id, ls_task_reqd,
                                                                                                 ls_action_code,
                                                                                                 PBSystemFunctions.Date(
                                                                                                     (PBAny) ldt_resp_day),
                                                                                                 new PBString("N"),
                                                                                                 new PBString(""),
                                                                                                 new PBBoolean(false),
                                                                                                 new PBString(""),
                                                                                                 new PBString("PORTAL")));
                    ll_status = lws_comp.ws_status;
                    // A positive status is taken as success. The portal is notified using the
                    // caller's name_id and the action status, which is also returned as the
                    // message text.
                    if (ll_status > new PBInt(0)) {
                        c__f_rs_gen_notify_portal.f_rs_gen_notify_portal(ls_portal_id, (PBLong) ld_name_id,
                                                                         new PBString("COMMENT"),
                                                                         request_id
                                                                         ,
                                                                         ll_status);
                        iws_request.ws_message = PBSystemFunctions.String((PBAny) ll_status);
                    } else {
                        // A zero or negative status is passed through unchanged, together with the
                        // action's own message.
                        iws_request.ws_status = ll_status;
                        iws_request.ws_message = lws_comp.ws_message;
                    }
                }
            } else {
                // Reached when the first COMMENT rule has no task, or when no rule row was
                // fetched.
                iws_request.ws_status = new PBInt(-1);
                iws_request.ws_message = new PBString("Error - Comment entry type is not setup. Please see your System Administrator");
            }
        } else {
            iws_request.ws_status = new PBInt(-1);
            // The message embeds the request id converted with String, so a null id yields a
            // null-based message.
            iws_request.ws_message = new PBString("Error - Request ID: ") + PBSystemFunctions.String((PBAny) request_id) + new PBString(" doesn't exists");
        }

        // On success ws_status still holds the default of a new instance; callers read the new
        // action's status from ws_message.
        return iws_request;
    }
}
