/*
 * Builds the portal's activity detail reply for one service request. The caller is first checked
 * with f_portal_login, and only when that succeeds are the request row, its category, location,
 * description and status name looked up and copied into a c__portal_activity_details object.
 * Escalation log entries, read on a second connection (sqlca_other), and comments, read on sqlca,
 * are written as rows into one in-memory datastore. That datastore is sorted newest first and
 * copied row by row into portal_notify_dets, and each entry gains its own attachment list.
 * Non-officer callers get the detail only when sr_req_names links them to the request, and both
 * connections are stopped before the reply is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Takes the portal user id, the password and the numeric request id, and hands back the same
    /// reply object through the single return at the end. On a failed login that object carries
    /// only the login's ws_message and ws_status. Otherwise it carries the request fields and a
    /// time-ordered list of notification and comment entries.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute(
        "ws_get_portal_activity_details",
        Sybase.PowerBuilder.PBModifier.Public,
        Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__portal_activity_details ws_get_portal_activity_details(
        Sybase.PowerBuilder.PBString user_id,
        Sybase.PowerBuilder.PBString password,
        Sybase.PowerBuilder.PBLong request_id) {
        // PowerBuilder locals start at their type defaults, so counters such as ll_rows, ll_count
        // and ll_nooffiles begin at 0 before any query or loop changes them.
        var ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_exit = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_comment_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_nooffiles = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ls_validateduser = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_error = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_categ = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_state_txt = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_comment = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_comment_txt = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_sender = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_passval = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_action_type = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_note_type = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_new_grp = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_doctype = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_sent_to = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_sent_from = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_entity_name = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_action_name = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_notify_attach = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_attach = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_attachname = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_docpath = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_systemtype = Sybase.PowerBuilder.PBString.DefaultValue;
        var ld_input_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        var ld_due_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        var ld_completed_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        var ld_date_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        var lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // Both objects are created through the current PowerBuilder session. The login instance is
        // replaced by the login reply just below, while the activity detail instance is the object
        // finally returned.
        var lnv_valid_rsp = (c__portal_login)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        var lnv_rsp_activity_detail = (c__portal_activity_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_activity_details));
        // These stay null until the login succeeds, because the datastore, the second transaction
        // and the three cursors are created only inside the validated branch. This is why the
        // cleanup at the end tests sqlca_other for null.
        Sybase.PowerBuilder.PBDataStore lds_report = null;
        Sybase.PowerBuilder.PBTransaction sqlca_other = null;
        Sybase.PowerBuilder.DB.DBCursor c_comment_text = null;
        Sybase.PowerBuilder.DB.DBCursor c_activity = null;
        Sybase.PowerBuilder.DB.DBCursor c_dur = null;
        // This holder array is shared by every embedded SELECT and FETCH. It is rebuilt before
        // each call with the current variables in column order, and the results are copied back by
        // index afterwards, so its order must match both the column list and the PBDataType array
        // of that call.
        Sybase.PowerBuilder.IPBValue[] lv_outputs = null;
        // f_portal_login checks the credentials. Its reply is passed through PBClone, and its
        // validated flag, status, message, user type and portal id are unpacked next.
        lnv_valid_rsp = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        lb_validated = lnv_valid_rsp.s_validated;
        ll_status = lnv_valid_rsp.ws_status;
        ls_error = lnv_valid_rsp.ws_message;
        ls_validateduser = lnv_valid_rsp.s_user_type;
        ls_systemtype = lnv_valid_rsp.s_portal_id;
        // A failed login skips all the work: only the login's message and status are passed back,
        // and no datastore, second connection or cursor is created.
        if ((bool)(lb_validated == new Sybase.PowerBuilder.PBBoolean(false))) {
            lnv_rsp_activity_detail.ws_message = ls_error;
            lnv_rsp_activity_detail.ws_status = ll_status;
        } else {
            // d_portal_issues serves only as an in-memory table and is never retrieved. The two
            // cursor loops write rows into it by column name and row number, and those rows are
            // then sorted and read back to build the reply array.
            lds_report = (Sybase.PowerBuilder.PBDataStore)base.CreateInstance(
                    typeof(Sybase.PowerBuilder.PBDataStore));
            lds_report.DataObject = new Sybase.PowerBuilder.PBString(@"d_portal_issues");
            lds_report.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            // A second transaction is built from sqlca's Database, DBMS, LogID, LogPass and DBParm
            // and connected with PBSQL.Start. The escalation-log cursor runs on this connection,
            // and its fetch status is read from sqlca_other.SQLCode rather than from sqlca, which
            // every other statement and cursor here uses.
            sqlca_other = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(
                    typeof(Sybase.PowerBuilder.PBTransaction));
            sqlca_other.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            sqlca_other.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            sqlca_other.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            sqlca_other.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            sqlca_other.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            Sybase.PowerBuilder.DB.PBSQL.Start(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                sqlca_other,
                c__traveller.GetCurrentApplication().FreeDBLibraries);
            // The system type for the site lookup comes from the APPLICATION/SYSTEMTYPE ini entry,
            // with "S" passed as the third argument. It overwrites the portal id taken from the
            // login reply just above, so that earlier value is not what reaches sr_site_setup.
            ls_systemtype = c__f_rs_get_ini_value.f_rs_get_ini_value(
                new Sybase.PowerBuilder.PBString("APPLICATION"),
                new Sybase.PowerBuilder.PBString("SYSTEMTYPE"),
                new Sybase.PowerBuilder.PBString("S"));
            lv_outputs = new Sybase.PowerBuilder.IPBValue[] { ls_entity_name, ls_action_name };
#pragma warning disable
            // Reads the site's entity and action wording from sr_site_setup for that system code.
            // These two names are later appended to the reason text of log type M entries in the
            // escalation loop.
            Sybase.PowerBuilder.DB.PBSQL.Select(
                ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
                new Sybase.PowerBuilder.DB.DBStatement(
                    new Sybase.PowerBuilder.DB.DBStatement(
                        new[] {
                            @"select t_entity,t_actn     from sr_site_setup    where system_code = ",
                            @" "
                        },
                        new Sybase.PowerBuilder.IPBValue[] { ls_systemtype }),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }),
                new Sybase.PowerBuilder.IPBValue[] { ls_systemtype },
                lv_outputs,
                new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String
                },
                c__traveller.GetCurrentApplication().sqlca);
#pragma warning restore
            ls_entity_name = (Sybase.PowerBuilder.PBString)lv_outputs[0];
            ls_action_name = (Sybase.PowerBuilder.PBString)lv_outputs[1];
            // Null results are turned into empty strings because in PowerBuilder concatenating a
            // null string yields null, which would blank the whole reason text built from these
            // names later.
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_entity_name)) {
                ls_entity_name = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_action_name)) {
                ls_action_name = new Sybase.PowerBuilder.PBString("");
            }
            lv_outputs = new Sybase.PowerBuilder.IPBValue[] {
                ld_input_date, 
                ls_service_code, 
                ls_request_code, 
                ls_function_code,
                ld_due_date,
                ld_completed_date,
                ll_location_id,
                ll_request_id,
                ls_finalised_ind,
                ls_status
            };
#pragma warning disable
            // Fetches the sr_requests row for request_id into ten holders in column order: request
            // time, service, request and function codes, booked time, status time, location,
            // request id, finalised flag and status code. The booked time and status time become
            // the reply's due and completed dates.
            Sybase.PowerBuilder.DB.PBSQL.Select(
                ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
                new Sybase.PowerBuilder.DB.DBStatement(
                    new Sybase.PowerBuilder.DB.DBStatement(
                        new[] {
                            @"select sr_requests.request_time,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,   sr_requests.booked_time,sr_requests.status_time,sr_requests.location_id,sr_requests.request_id,sr_requests.finalised_ind,   sr_requests.status_code     from sr_requests    where sr_requests.request_id = ",
                            @"    order by sr_requests.request_date "
                        },
                        new Sybase.PowerBuilder.IPBValue[] { request_id }),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }),
                new Sybase.PowerBuilder.IPBValue[] { request_id },
                lv_outputs,
                new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.DateTime, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.DateTime, 
                    Sybase.PowerBuilder.PBDataType.DateTime, 
                    Sybase.PowerBuilder.PBDataType.Long, 
                    Sybase.PowerBuilder.PBDataType.Long, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String
                },
                c__traveller.GetCurrentApplication().sqlca);
#pragma warning restore
            ld_input_date = (Sybase.PowerBuilder.PBDateTime)lv_outputs[0];
            ls_service_code = (Sybase.PowerBuilder.PBString)lv_outputs[1];
            ls_request_code = (Sybase.PowerBuilder.PBString)lv_outputs[2];
            ls_function_code = (Sybase.PowerBuilder.PBString)lv_outputs[3];
            ld_due_date = (Sybase.PowerBuilder.PBDateTime)lv_outputs[4];
            ld_completed_date = (Sybase.PowerBuilder.PBDateTime)lv_outputs[5];
            ll_location_id = (Sybase.PowerBuilder.PBLong)lv_outputs[6];
            ll_request_id = (Sybase.PowerBuilder.PBLong)lv_outputs[7];
            ls_finalised_ind = (Sybase.PowerBuilder.PBString)lv_outputs[8];
            ls_status = (Sybase.PowerBuilder.PBString)lv_outputs[9];
            // The request lookup's SQLCode is kept because it gates all remaining work. Only 0,
            // meaning a row was found, leads on to building the detail; 100 (no row) or a negative
            // error leaves the reply object as created, with no request fields set.
            ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A portal customer sees only a request he is named on, as ws_get_portal_issues lists them.
            if ((bool)(ls_validateduser != new Sybase.PowerBuilder.PBString("OFFICER"))) {
                // Counts the sr_req_names rows that tie this request to the caller's s_name_id
                // from the login reply.
                lv_outputs = new Sybase.PowerBuilder.IPBValue[] { ll_count };
                Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
                    new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new[] { @"select count (*)    from sr_req_names    where request_id = ", @"    and name_id = ", @" " },
                        new Sybase.PowerBuilder.IPBValue[] { request_id, (Sybase.PowerBuilder.PBLong)lnv_valid_rsp.s_name_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
                    new Sybase.PowerBuilder.IPBValue[] { request_id, (Sybase.PowerBuilder.PBLong)lnv_valid_rsp.s_name_id }, lv_outputs,
                    new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                ll_count = (Sybase.PowerBuilder.PBLong)lv_outputs[0];
                // A count of 0 is treated exactly like a missing request by forcing PowerBuilder's
                // not-found code 100 into ll_sql_code. A customer asking for a request he is not
                // named on therefore gets the same reply as for an unknown request id.
                if ((bool)(ll_count == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    ll_sql_code = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100);
                }
            }
            if ((bool)(ll_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                ll_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                // ls_desc is cleared before it is handed in as the output holder. When neither
                // category query finds a row it stays empty, and the fallback further down is
                // taken.
                ls_desc = new Sybase.PowerBuilder.PBString("");
                // With a null or empty function code, the category is matched on service code and
                // request code alone. Otherwise the function code is added as a third condition.
                // Example: service code A, request code B and an empty function code use the
                // two-condition query.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function_code) | ls_function_code == new Sybase.PowerBuilder.PBString(""))) {
                    lv_outputs = new Sybase.PowerBuilder.IPBValue[] { ls_desc };
#pragma warning disable
                    Sybase.PowerBuilder.DB.PBSQL.Select(
                        ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
                        new Sybase.PowerBuilder.DB.DBStatement(
                            new Sybase.PowerBuilder.DB.DBStatement(
                                new[] {
                                    @"select sr_look_category.category_txt     from sr_portal_categories,sr_look_category    where sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ",
                                    @"    and sr_look_category.request_code = ",
                                    @" "
                                },
                                new Sybase.PowerBuilder.IPBValue[] { ls_service_code, ls_request_code }),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                            }),
                        new Sybase.PowerBuilder.IPBValue[] { ls_service_code, ls_request_code },
                        lv_outputs,
                        new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
                        c__traveller.GetCurrentApplication().sqlca);
#pragma warning restore
                    ls_desc = (Sybase.PowerBuilder.PBString)lv_outputs[0];
                } else {
                    lv_outputs = new Sybase.PowerBuilder.IPBValue[] { ls_desc };
#pragma warning disable
                    Sybase.PowerBuilder.DB.PBSQL.Select(
                        ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
                        new Sybase.PowerBuilder.DB.DBStatement(
                            new Sybase.PowerBuilder.DB.DBStatement(
                                new[] {
                                    @"select sr_look_category.category_txt     from sr_portal_categories,sr_look_category    where sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ",
                                    @"    and sr_look_category.request_code = ",
                                    @"    and sr_look_category.function_code = ",
                                    @" "
                                },
                                new Sybase.PowerBuilder.IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                            }),
                        new Sybase.PowerBuilder.IPBValue[] { ls_service_code, ls_request_code, ls_function_code },
                        lv_outputs,
                        new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
                        c__traveller.GetCurrentApplication().sqlca);
#pragma warning restore
                    ls_desc = (Sybase.PowerBuilder.PBString)lv_outputs[0];
                }
                // A category text found through sr_portal_categories wins. An empty one falls back
                // to of_get_srf_desc with all three codes, and that result is used as it is.
                if ((bool)(ls_desc != new Sybase.PowerBuilder.PBString(""))) {
                    lnv_rsp_activity_detail.category_desc = ls_desc;
                } else {
                    ls_desc = of_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
                    lnv_rsp_activity_detail.category_desc = ls_desc;
                }
                ls_categ = new Sybase.PowerBuilder.PBString("");
                // A null or zero location id gives an empty location_txt. Any other id is turned
                // into text by of_get_address_txt.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_location_id) | ll_location_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    ls_categ = new Sybase.PowerBuilder.PBString("");
                } else {
                    ls_categ = of_get_address_txt(ll_location_id);
                }
                lnv_rsp_activity_detail.location_txt = ls_categ;
                // The reply's request_id is the id read back from sr_requests, which equals the
                // requested id whenever the lookup found the row.
                lnv_rsp_activity_detail.request_id = ll_request_id;
                // The request id is also kept as a string because the comment cursor compares it
                // with sr_comments.key_code, both directly and against action ids converted to
                // char.
                ls_passval = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_request_id);
                ls_categ = new Sybase.PowerBuilder.PBString("");
                // The description text comes from of_get_request_desc, not from any column of the
                // sr_requests row read above.
                ls_categ = of_get_request_desc(ll_request_id);
                lnv_rsp_activity_detail.description_txt = ls_categ;
                lnv_rsp_activity_detail.input_date = ld_input_date;
                lnv_rsp_activity_detail.due_date = ld_due_date;
                lnv_rsp_activity_detail.completed_date = ld_completed_date;
                lnv_rsp_activity_detail.finalised_ind = ls_finalised_ind;
                // The status name is looked up only for a non-empty status code. When no name is
                // found, or the code was empty, the raw code itself is shown. Example: a status
                // code with no sr_status_types row is returned unchanged as status_name.
                if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_status) | ls_status == new Sybase.PowerBuilder.PBString(""))) {
                    lv_outputs = new Sybase.PowerBuilder.IPBValue[] { ls_state_txt };
#pragma warning disable
                    Sybase.PowerBuilder.DB.PBSQL.Select(
                        ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
                        new Sybase.PowerBuilder.DB.DBStatement(
                            new Sybase.PowerBuilder.DB.DBStatement(
                                new[] {
                                    @"select status_name     from sr_status_types    where status_code = ",
                                    @" "
                                },
                                new Sybase.PowerBuilder.IPBValue[] { ls_status }),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                            }),
                        new Sybase.PowerBuilder.IPBValue[] { ls_status },
                        lv_outputs,
                        new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
                        c__traveller.GetCurrentApplication().sqlca);
#pragma warning restore
                    ls_state_txt = (Sybase.PowerBuilder.PBString)lv_outputs[0];
                }
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_state_txt) | ls_state_txt == new Sybase.PowerBuilder.PBString(""))) {
                    ls_state_txt = ls_status;
                }
                lnv_rsp_activity_detail.status_name = ls_state_txt;
                // Reads the escalation log entries for this request with officer_type 'D' on
                // sqlca_other. Each row's action id, time, comments, sent_to, sent_from, sender
                // code, log type and attachment list land in the holders in that order. Note that
                // comments go into ls_note_type and log_type goes into ls_doctype.
                c_activity = new Sybase.PowerBuilder.DB.DBCursor(
                    @"__DBVARPrefix_c1",
                    new[] {
                        @"select action_id,escalate_time,comments,sent_to,sent_from,sender_code,log_type,notify_attach    from sr_escalate_log    where request_id = ",
                        @" and officer_type = 'D' "
                    },
                    new Sybase.PowerBuilder.IPBValue[] { request_id },
                    sqlca_other);
                if (c_activity == null) {
                    c_activity = new Sybase.PowerBuilder.DB.DBCursor(
                        @"__DBVARPrefix_c1",
                        new[] {
                            @"select action_id,escalate_time,comments,sent_to,sent_from,sender_code,log_type,notify_attach    from sr_escalate_log    where request_id = ",
                            @" and officer_type = 'D' "
                        },
                        new Sybase.PowerBuilder.IPBValue[] { request_id },
                        sqlca_other);
                }
                // The cursor is opened, fetched until SQLCode is non-zero, then closed. The body
                // handles a fetched row only when SQLCode is 0, and the test at the bottom ends
                // the loop on 100 (no more rows) or on an error, so a failing fetch adds no row.
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_activity);
                do {
                    lv_outputs = new Sybase.PowerBuilder.IPBValue[] {
                        ll_action_id,
                        ld_date_time,
                        ls_note_type,
                        ls_sent_to,
                        ls_sent_from,
                        ls_sender,
                        ls_doctype,
                        ls_notify_attach
                    };
                    // The PBDataType list must follow the cursor's eight SELECT columns in order,
                    // or values would be converted into the wrong holders.
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(
                        Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                        c_activity,
                        new Sybase.PowerBuilder.DB.DBStatement(
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                            },
                            Sybase.PowerBuilder.DB.DBFetchDirection.Next),
                        new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, 
                            Sybase.PowerBuilder.PBDataType.DateTime, 
                            Sybase.PowerBuilder.PBDataType.String, 
                            Sybase.PowerBuilder.PBDataType.String, 
                            Sybase.PowerBuilder.PBDataType.String, 
                            Sybase.PowerBuilder.PBDataType.String, 
                            Sybase.PowerBuilder.PBDataType.String, 
                            Sybase.PowerBuilder.PBDataType.String
                        }, 
                        lv_outputs);
                    ll_action_id = (Sybase.PowerBuilder.PBLong)lv_outputs[0];
                    ld_date_time = (Sybase.PowerBuilder.PBDateTime)lv_outputs[1];
                    ls_note_type = (Sybase.PowerBuilder.PBString)lv_outputs[2];
                    ls_sent_to = (Sybase.PowerBuilder.PBString)lv_outputs[3];
                    ls_sent_from = (Sybase.PowerBuilder.PBString)lv_outputs[4];
                    ls_sender = (Sybase.PowerBuilder.PBString)lv_outputs[5];
                    ls_doctype = (Sybase.PowerBuilder.PBString)lv_outputs[6];
                    ls_notify_attach = (Sybase.PowerBuilder.PBString)lv_outputs[7];
                    if ((bool)(sqlca_other.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        // ll_rows is shared with the comment loop that follows. Comment rows are
                        // therefore appended after the notification rows, and both kinds sit in
                        // the same datastore before sorting.
                        ll_rows = ll_rows + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"input_date"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ld_date_time;
                        // Comment text of the form prefix-rest is split at its first hyphen: the
                        // prefix becomes description_txt and created_from, and the trimmed rest
                        // becomes comment_txt. Example: "Email - Sent" has its hyphen at position
                        // 7, giving "Email " with the trailing space kept, and "Sent". Text
                        // without a hyphen keeps an empty prefix and the whole text as comment.
                        ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_note_type, new Sybase.PowerBuilder.PBString("-"));
                        ls_action_type = new Sybase.PowerBuilder.PBString("");
                        if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                            ls_action_type = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_note_type, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), ll_pos - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                            ls_note_type = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_note_type, ll_pos + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)));
                        }
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"description_txt"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_action_type;
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"sent_to"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_sent_to;
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"sent_from"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_sent_from;
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"notify_type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBString("notify");
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"comment_txt"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_note_type;
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"created_from"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_action_type;
                        ls_desc = new Sybase.PowerBuilder.PBString("");
                        ls_temp = new Sybase.PowerBuilder.PBString("");
                        // Entries from the ENGINE sender, in any letter case, or whose sent_from
                        // holds an @ show sent_from as the sender. They fall back to the sender
                        // code when sent_from is null or empty. All other entries show the officer
                        // name that f_rs_get_officer_name returns for the sender code.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sender) == new Sybase.PowerBuilder.PBString("ENGINE") | Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_sent_from, new Sybase.PowerBuilder.PBString("@")) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                            ls_desc = ls_sent_from;
                            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_desc) | ls_desc == new Sybase.PowerBuilder.PBString(""))) {
                                ls_desc = ls_sender;
                            }
                        } else {
                            ls_desc = new Sybase.PowerBuilder.PBString("");
                            ls_desc = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_sender);
                            if ((bool)(ls_temp != new Sybase.PowerBuilder.PBString(""))) {
                                ls_desc = ls_desc + new Sybase.PowerBuilder.PBString("(") + ls_temp + new Sybase.PowerBuilder.PBString(")");
                            }
                        }
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"sender"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_desc;
                        ls_desc = new Sybase.PowerBuilder.PBString("");
                        // The reason text starts from f_rs_get_notify_type for the log type and
                        // site names. Log type M appends the action name when the entry has a
                        // positive action id, and the entity name otherwise. Log type G is
                        // prefixed with "Officer ", and other types keep the looked-up text.
                        // Example: log type M with action id 12 gives the looked-up text, a space
                        // and ls_action_name.
                        ls_desc = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_doctype, ls_entity_name, ls_action_name);
                        if ((bool)(ls_doctype == new Sybase.PowerBuilder.PBString("M"))) {
                            if ((bool)(ll_action_id > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                                ls_desc = ls_desc + new Sybase.PowerBuilder.PBString(" ") + ls_action_name;
                            } else {
                                ls_desc = ls_desc + new Sybase.PowerBuilder.PBString(" ") + ls_entity_name;
                            }
                        } else if ((bool)(ls_doctype == new Sybase.PowerBuilder.PBString("G"))) {
                            ls_desc = new Sybase.PowerBuilder.PBString("Officer ") + ls_desc;
                        }
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"reason"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_desc;
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"attach_path"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_notify_attach;
                    }
                    // The loop ends on sqlca_other.SQLCode because that is the connection the
                    // cursor was declared on. The attach_path column written above keeps the raw
                    // pipe-separated attachment list, which is split only when the reply is built.
                    if ((bool)(sqlca_other.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        break;
                    }
                } while (true);
                // The escalation cursor is closed before the comment cursor is declared. Both
                // loops reuse holder variables such as ld_date_time and ls_note_type.
                Sybase.PowerBuilder.DB.PBSQL.Close(
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    c_activity);
                // Comments come from sr_comments on sqlca, with the request id string bound twice.
                // The first binding finds request-level comments (key_class R); the second finds
                // comments keyed on action ids from this request's sr_assigned_to rows with
                // reason_assigned COMMENT (key_class A or Y). Because AND binds tighter than OR,
                // each REASSIGN exclusion, in any case, belongs to its own branch.
                c_comment_text = new Sybase.PowerBuilder.DB.DBCursor(
                    @"__DBVARPrefix_c2",
                    new[] {
                        @"SELECT key_id,key_code,key_time,key_type,comment_txt    FROM sr_comments    where (key_code = ",
                        @" and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ",
                        @" and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')"
                    },
                    new Sybase.PowerBuilder.IPBValue[] { ls_passval, ls_passval },
                    c__traveller.GetCurrentApplication().sqlca);
                if (c_comment_text == null) {
                    c_comment_text = new Sybase.PowerBuilder.DB.DBCursor(
                        @"__DBVARPrefix_c2",
                        new[] {
                            @"SELECT key_id,key_code,key_time,key_type,comment_txt    FROM sr_comments    where (key_code = ",
                            @" and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ",
                            @" and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')"
                        },
                        new Sybase.PowerBuilder.IPBValue[] { ls_passval, ls_passval },
                        c__traveller.GetCurrentApplication().sqlca);
                }
                // Follows the same fetch pattern as the escalation loop, but both success and loop
                // exit are judged on sqlca.SQLCode, the connection this cursor uses.
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_comment_text);
                do {
                    lv_outputs = new Sybase.PowerBuilder.IPBValue[] {
                        ll_comment_id,
                        ls_comment,
                        ld_date_time,
                        ls_note_type,
                        ls_comment_txt
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(
                        Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                        c_comment_text,
                        new Sybase.PowerBuilder.DB.DBStatement(
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                            },
                            Sybase.PowerBuilder.DB.DBFetchDirection.Next),
                        new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, 
                            Sybase.PowerBuilder.PBDataType.String, 
                            Sybase.PowerBuilder.PBDataType.DateTime, 
                            Sybase.PowerBuilder.PBDataType.String, 
                            Sybase.PowerBuilder.PBDataType.String
                        }, 
                        lv_outputs);
                    ll_comment_id = (Sybase.PowerBuilder.PBLong)lv_outputs[0];
                    ls_comment = (Sybase.PowerBuilder.PBString)lv_outputs[1];
                    ld_date_time = (Sybase.PowerBuilder.PBDateTime)lv_outputs[2];
                    ls_note_type = (Sybase.PowerBuilder.PBString)lv_outputs[3];
                    ls_comment_txt = (Sybase.PowerBuilder.PBString)lv_outputs[4];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        // Each comment row gets an empty description, its comment text, the marker
                        // "comment" and the sr_comments key_id. The key_id is read back later to
                        // find the comment's attachments. Sender, reason and attach_path are not
                        // written for these rows.
                        ll_rows = ll_rows + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"input_date"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ld_date_time;
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"description_txt"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBString("");
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"comment_txt"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ls_comment_txt;
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"notify_type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBString("comment");
                        ((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"key_id"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rows })] = (Sybase.PowerBuilder.PBAny)ll_comment_id;
                    }
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        break;
                    }
                } while (true);
                Sybase.PowerBuilder.DB.PBSQL.Close(
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    c_comment_text);
                // Sorting by input_date descending merges the two kinds of rows, so the reply
                // lists the newest entry first whichever loop produced it. Example: a notification
                // at ten o'clock and a comment at eleven come out as the comment, then the
                // notification.
                lds_report.SetSort(new Sybase.PowerBuilder.PBString("input_date desc"));
                lds_report.Sort();
                if ((bool)(lds_report.RowCount() > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    // Datastore row ll_count fills element ll_count of portal_notify_dets,
                    // addressed through Extend, so the reply array follows the sorted order. The
                    // description and comment_txt pass through f_encode_base64_string, while the
                    // date, type, reason, sender and created_from are copied as they are. Nothing
                    // is added when the datastore holds no rows.
                    for (ll_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(ll_count <= lds_report.RowCount()); ll_count = ll_count + (Sybase.PowerBuilder.PBLong)1) {
                        ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).note_datetime = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"input_date"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                        ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).description = c__f_encode_base64_string.f_encode_base64_string((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"description_txt"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True]);
                        ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).comment_txt = c__f_encode_base64_string.f_encode_base64_string((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"comment_txt"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True]);
                        ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).notify_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"notify_type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                        ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).reason = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"reason"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                        ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).sender = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"sender"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                        ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).created_from = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"created_from"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                        // key_id and notify_type are read back from the sorted row, not from the
                        // loop variables, because after sorting row ll_count no longer matches the
                        // order in which rows were written.
                        ll_act_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"key_id"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                        ls_note_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"notify_type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                        // Comment rows are marked COMMENT and collect their attachments from
                        // sr_new_attach by comment id. Notification rows are marked NOTIFICATION
                        // and split their stored attach_path. Every row written above carries one
                        // of these two markers.
                        if ((bool)(ls_note_type == new Sybase.PowerBuilder.PBString("comment"))) {
                            ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).in_out = new Sybase.PowerBuilder.PBString("COMMENT");
                            // The file counter restarts at 0 for each entry, so each element's
                            // doc_path and attach_desc are filled from index 1 as parallel arrays.
                            ll_nooffiles = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                            // A fresh attachment cursor is declared and opened on sqlca for every
                            // comment row, then closed once its rows are read. A request with many
                            // comments therefore issues one query per comment.
                            c_dur = new Sybase.PowerBuilder.DB.DBCursor(
                                @"__DBVARPrefix_c3",
                                new[] {
                                    @"select note_desc,doc_name from sr_new_attach where comment_id = ",
                                    @" "
                                },
                                new Sybase.PowerBuilder.IPBValue[] { ll_act_id },
                                c__traveller.GetCurrentApplication().sqlca);
                            if (c_dur == null) {
                                c_dur = new Sybase.PowerBuilder.DB.DBCursor(
                                    @"__DBVARPrefix_c3",
                                    new[] {
                                        @"select note_desc,doc_name from sr_new_attach where comment_id = ",
                                        @" "
                                    },
                                    new Sybase.PowerBuilder.IPBValue[] { ll_act_id },
                                    c__traveller.GetCurrentApplication().sqlca);
                            }
                            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_dur);
                            do {
                                lv_outputs = new Sybase.PowerBuilder.IPBValue[] { ls_new_grp, ls_attachname };
                                Sybase.PowerBuilder.DB.PBSQL.Fetch(
                                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                    c_dur,
                                    new Sybase.PowerBuilder.DB.DBStatement(
                                        new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                                        },
                                        Sybase.PowerBuilder.DB.DBFetchDirection.Next),
                                    new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, 
                                        Sybase.PowerBuilder.PBDataType.String
                                    }, 
                                    lv_outputs);
                                ls_new_grp = (Sybase.PowerBuilder.PBString)lv_outputs[0];
                                ls_attachname = (Sybase.PowerBuilder.PBString)lv_outputs[1];
                                // Each attachment found adds doc_name to doc_path and note_desc to
                                // attach_desc at the same index. Example: two sr_new_attach rows
                                // give entries 1 and 2 in both arrays.
                                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                                    ll_nooffiles = ll_nooffiles + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                                    ((Sybase.PowerBuilder.PBArray)((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).doc_path)[((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).doc_path.Extend((int)ll_nooffiles)] = ls_attachname;
                                    ((Sybase.PowerBuilder.PBArray)((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).attach_desc)[((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).attach_desc.Extend((int)ll_nooffiles)] = ls_new_grp;
                                }
                                // The loop ends on the first non-zero sqlca.SQLCode, whether that
                                // is end of data or an error, and the cursor is closed right
                                // after.
                                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                                    break;
                                }
                            } while (true);
                            Sybase.PowerBuilder.DB.PBSQL.Close(
                                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                c_dur);
                        } else if ((bool)(ls_note_type == new Sybase.PowerBuilder.PBString("notify"))) {
                            ls_sent_to = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"sent_to"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                            ls_sent_from = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"sent_from"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                            // For notifications, the attachment list is taken from the sorted
                            // row's attach_path column, where the escalation loop stored it
                            // unsplit.
                            ls_notify_attach = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)lds_report.Object)[new Sybase.PowerBuilder.PBString(@"attach_path"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_count }), Sybase.PowerBuilder.PBBoolean.True];
                            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sent_to), Sybase.PowerBuilder.PBSystemFunctions.Upper(user_id));
                            ((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).in_out = new Sybase.PowerBuilder.PBString("NOTIFICATION");
                            // A null or empty attachment list adds no files. Otherwise the list is
                            // split on "|" by f_get_token, which receives ls_attach by ref, and
                            // the loop runs until ls_attach is empty. Empty tokens are skipped
                            // without advancing the counter, and each path goes into both doc_path
                            // and attach_desc. Example: "a.pdf|b.pdf" yields entries 1 and 2,
                            // holding a.pdf and b.pdf in both arrays.
                            if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_notify_attach) | ls_notify_attach == new Sybase.PowerBuilder.PBString(""))) {
                                ls_attach = ls_notify_attach;
                                ll_nooffiles = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                                while ((bool)(ls_attach != new Sybase.PowerBuilder.PBString(""))) {
                                    ls_docpath = c__f_get_token.f_get_token(ref ls_attach, new Sybase.PowerBuilder.PBString("|"));
                                    if ((bool)(ls_docpath != new Sybase.PowerBuilder.PBString(""))) {
                                        ll_nooffiles = ll_nooffiles + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                                        ((Sybase.PowerBuilder.PBArray)((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).doc_path)[((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).doc_path.Extend((int)ll_nooffiles)] = ls_docpath;
                                        ((Sybase.PowerBuilder.PBArray)((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).attach_desc)[((c__portal_notify_details)((Sybase.PowerBuilder.PBArray)lnv_rsp_activity_detail.portal_notify_dets)[lnv_rsp_activity_detail.portal_notify_dets.Extend((int)ll_count)]).attach_desc.Extend((int)ll_nooffiles)] = ls_docpath;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // sqlca is stopped unless ls_error contains the lowercase word "database". ls_error holds
        // the message from the login reply, so a login message containing that word leaves sqlca
        // connected. Pos is case-sensitive, so "Database" does not match.
        ll_exit = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_error, new Sybase.PowerBuilder.PBString("database"));
        if ((bool)(ll_exit == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            Sybase.PowerBuilder.DB.PBSQL.Stop(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                c__traveller.GetCurrentApplication().sqlca);
        }
        // sqlca_other exists only after a successful login, so its connection is stopped only in
        // that case.
        if (sqlca_other != null) {
            Sybase.PowerBuilder.DB.PBSQL.Stop(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                sqlca_other);
        }
        // The same object is returned on every path. On a failed login it carries only the message
        // and status copied from the login reply.
        return lnv_rsp_activity_detail;
    }
}
