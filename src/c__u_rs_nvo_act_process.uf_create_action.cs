/*
 * Creates one action for a request and records it in sr_assigned_to, then starts the follow-up
 * work that depends on that row. It first reads the officer's division and department, then the
 * priority and assignment name. If the NORESPONSE completion code or the OPEN status type is
 * missing, it inserts and commits that row. It then computes the due time and inserts the action
 * in its own transaction. After that it starts the timer and statistics, logs an event and, when
 * asked, emails the officer and writes a notification entry. All SQL runs on the application's
 * shared sqlca connection, and the method switches that connection's AutoCommit flag around each
 * write.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    [PBGroupAttribute("u_rs_nvo_act_process", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
    public partial class c__u_rs_nvo_act_process : PBNonVisualObject
    {
        [PBFunction(Modifier = Sybase.PowerBuilder.PBModifier.Public)]
        public virtual PBString uf_create_action(PBLong action_id, PBLong request_id, PBString service_code, PBString request_code, PBString function_code, PBString reason_assigned, PBString oride_ind, PBString officer_assign, PBString officer, PBString email_officer, PBString comment_text, PBLong order_no, PBBoolean reopen, PBString time_calc)
        {
            PBLong sqlcode = PBLong.DefaultValue;
            PBLong zero = PBLong.DefaultValue;
            PBString no_ind = PBString.DefaultValue;
            PBString yes_ind = PBString.DefaultValue;
            PBString officer_code = PBString.DefaultValue;
            PBString priority_code = PBString.DefaultValue;
            PBString div_code = PBString.DefaultValue;
            PBString dep_code = PBString.DefaultValue;
            PBString status_code = PBString.DefaultValue;
            PBString assign_code = PBString.DefaultValue;
            PBString assign_name = PBString.DefaultValue;
            PBString action_code = PBString.DefaultValue;
            PBString set_current = PBString.DefaultValue;
            PBString action_text = PBString.DefaultValue;
            PBString mail_msg = PBString.DefaultValue;
            PBString mail_subject = PBString.DefaultValue;
            PBString notify_comments = PBString.DefaultValue;
            PBString code_desc = PBString.DefaultValue;
            PBString ret_string = PBString.DefaultValue;
            PBDate today_date = PBDate.DefaultValue;
            PBTime now_time = PBTime.DefaultValue;
            PBDateTime now_datetime = PBDateTime.DefaultValue;
            PBDateTime action_datetime = PBDateTime.DefaultValue;
            PBDateTime respond_datetime = PBDateTime.DefaultValue;
            PBDateTime respond_date = PBDateTime.DefaultValue;
            PBDateTime null_datetime = PBDateTime.DefaultValue;
            PBDecimal zero_hours = new PBDecimal(0.00m, 2);
            Sybase.PowerBuilder.IPBValue[] sql_values = null;
            Sybase.PowerBuilder.IPBValue[] sql_into = null;
            c__u_rs_nvo_act_process this_nvo = null;
            // Each helper structure is created through the current session, so its members can be
            // set field by field further down.
            c__st_rs_req_mail struct_rs_req_mail = (c__st_rs_req_mail)((PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail)));
            c__st_rs_event_ret struct_rs_event_ret = (c__st_rs_event_ret)((PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret)));
            c__st_rs_notify_ret struct_rs_notify_ret = (c__st_rs_notify_ret)((PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret)));
            c__st_rs_code_ret struct_rs_code_ret = (c__st_rs_code_ret)((PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret)));
            // A separate instance of this same class is used to call the helper methods for the
            // response time, the timer and the statistics.
            this_nvo = (c__u_rs_nvo_act_process)CreateInstance("c__u_rs_nvo_act_process");
            // The result stays "SUCCESS" unless the main insert fails, which is the only early
            // return.
            ret_string = new PBString("SUCCESS");
            zero = 0;
            no_ind = "N";
            yes_ind = "Y";
            today_date = PBSystemFunctions.Today();
            // action_datetime holds only today's date, at midnight. now_datetime holds the same
            // day together with the current clock time; the two fill different date and time
            // columns.
            action_datetime = PBSystemFunctions.DateTime(today_date);
            now_time = PBSystemFunctions.Now();
            now_datetime = PBSystemFunctions.DateTime(today_date, now_time);
            officer_code = officer_assign;
            status_code = "OPEN";
            set_current = "";
            zero_hours.AssignFrom(new PBDecimal(0.00m));
            // This deliberately null value is written to date_notified, so the new action starts
            // with no notification date.
            null_datetime.SetNull();
            sql_values = new Sybase.PowerBuilder.IPBValue[] {officer_code};
            sql_into = new Sybase.PowerBuilder.IPBValue[] {div_code, dep_code};
            // The division and department of the responsible officer are read here, and both are
            // copied into the new action row.
            PBSQL.Select(((PBSession.CurrentSession)).rtthis, new DBStatement(new DBStatement(new string[] {"select div_code,dep_code     from sr_responsible    where responsible_code = ", " "}, sql_values), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), sql_values, sql_into, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            div_code = (PBString)sql_into[0];
            dep_code = (PBString)sql_into[1];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // With the override flag set to "Y", the passed function_code becomes the assignment
            // key. Otherwise the empty string is used, which matches only rows stored with an
            // empty function code.
            if ((bool)(oride_ind == new PBString("Y")))
            {
                assign_code = function_code;
            }
            else
            {
                assign_code = "";
            }
            // The binds are positional. The local assign_code fills the function_code column, and
            // reason_assigned fills the assign_code column.
            sql_values = new Sybase.PowerBuilder.IPBValue[] {service_code, request_code, assign_code, reason_assigned};
            sql_into = new Sybase.PowerBuilder.IPBValue[] {priority_code, assign_name};
            PBSQL.Select(((PBSession.CurrentSession)).rtthis, new DBStatement(new DBStatement(new string[] {"select priority_code,assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " "}, sql_values), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), sql_values, sql_into, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            priority_code = (PBString)sql_into[0];
            assign_name = (PBString)sql_into[1];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // When no priority was found, whether it came back null or empty, the system-wide
            // default is taken from sr_parameters. That select has no where clause, so it relies
            // on sr_parameters yielding a single row.
            if ((bool)(PBSystemFunctions.IsNull(priority_code) | priority_code == new PBString("")))
            {
                sql_values = null;
                sql_into = new Sybase.PowerBuilder.IPBValue[] {priority_code};
                PBSQL.Select(((PBSession.CurrentSession)).rtthis, new DBStatement(new DBStatement(new string[] {"select priority_code     from sr_parameters "}, sql_values), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), sql_values, sql_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                priority_code = (PBString)sql_into[0];
            }
            // The assignment name is forced from null to empty. In PowerBuilder, concatenating
            // with a null string gives null, which would blank out the email subject and reason
            // built below.
            if ((bool)PBSystemFunctions.IsNull(assign_name))
            {
                assign_name = "";
            }
            // notify_comments is reused here only as a receiving variable. The select tests
            // whether the NORESPONSE completion code exists for this service, request, function
            // and assignment.
            action_code = new PBString("NORESPONSE");
            sql_values = new Sybase.PowerBuilder.IPBValue[] {service_code, request_code, assign_code, reason_assigned, action_code};
            sql_into = new Sybase.PowerBuilder.IPBValue[] {notify_comments};
            PBSQL.Select(((PBSession.CurrentSession)).rtthis, new DBStatement(new DBStatement(new string[] {"select action_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " "}, sql_values), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), sql_values, sql_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            notify_comments = (PBString)sql_into[0];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Any non-zero SQLCode counts as "missing", including not-found (100) and errors. In
            // that case the code row is created as active with the name "Not Started Yet" and the
            // OPEN status.
            if ((bool)(sqlcode != 0))
            {
                notify_comments = "Not Started Yet";
                (c__traveller.GetCurrentApplication().sqlca).AutoCommit = false;
                sql_values = new Sybase.PowerBuilder.IPBValue[] {service_code, request_code, assign_code, reason_assigned, action_code, notify_comments, status_code, yes_ind};
                PBSQL.Insert(((PBSession.CurrentSession)).rtthis, new DBStatement(new string[] {"insert INTO sr_actn_comp_code    (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   Values (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                PBSQL.Commit(((PBSession.CurrentSession)).rtthis, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                (c__traveller.GetCurrentApplication().sqlca).AutoCommit = true;
            }
            // The same check-then-insert pattern makes sure status OPEN exists. A missing status
            // is created named "Open", not finalised, with an empty letter code and log_letter
            // "N".
            sql_values = new Sybase.PowerBuilder.IPBValue[] {status_code};
            sql_into = new Sybase.PowerBuilder.IPBValue[] {notify_comments};
            PBSQL.Select(((PBSession.CurrentSession)).rtthis, new DBStatement(new DBStatement(new string[] {"select status_name     from sr_status_types    where status_code = ", " "}, sql_values), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), sql_values, sql_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            notify_comments = (PBString)sql_into[0];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(sqlcode != 0))
            {
                notify_comments = "Open";
                (c__traveller.GetCurrentApplication().sqlca).AutoCommit = false;
                sql_values = new Sybase.PowerBuilder.IPBValue[] {status_code, notify_comments, no_ind, set_current, no_ind};
                PBSQL.Insert(((PBSession.CurrentSession)).rtthis, new DBStatement(new string[] {"insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   Values (", ",   ", ",   ", ",   ", ",   ", ")"}, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                PBSQL.Commit(((PBSession.CurrentSession)).rtthis, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                (c__traveller.GetCurrentApplication().sqlca).AutoCommit = true;
            }
            (c__traveller.GetCurrentApplication().sqlca).AutoCommit = false;
            // The due date and time is computed from the current moment and the action's order
            // number, which is narrowed from long to int for the call.
            respond_datetime = this_nvo.uf_calc_resp_datetime(action_id, request_id, now_datetime, (PBInt)order_no);
            // today_date is reused to hold the due day. respond_date becomes midnight of that day
            // and fills booked_date, while the full respond_datetime fills booked_time.
            today_date = PBSystemFunctions.Date(respond_datetime);
            respond_date = PBSystemFunctions.DateTime(today_date);
            // An empty or null time_calc is stored as "N" in skip_time_taken.
            if ((bool)(PBSystemFunctions.IsNull(time_calc) | time_calc == new PBString("")))
            {
                time_calc = "N";
            }
            // The action id as text is stored in serial_no.
            action_text = PBSystemFunctions.String(action_id);
            // The 36 binds fill the columns in order; the four change_* columns are set to the
            // literal 'N'. email_officer goes into both officer_notified and action_format.
            // set_current (empty) goes into comments and notified_via. zero_hours goes into
            // amount_held, and order_no into position_no.
            sql_values = new Sybase.PowerBuilder.IPBValue[] {request_id, officer_code, action_datetime, reason_assigned, action_code, action_datetime, status_code, set_current, no_ind, set_current, null_datetime, no_ind, now_datetime, respond_date, respond_datetime, email_officer, now_datetime, priority_code, email_officer, zero, action_text, order_no, zero, zero_hours, yes_ind, no_ind, zero, zero, action_id, div_code, dep_code, zero, zero, zero, no_ind, time_calc};
            PBSQL.Insert(((PBSession.CurrentSession)).rtthis, new DBStatement(new string[] {"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   reason_assigned,   outcome_code,   outcome_date,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   assign_time,   booked_date,   booked_time,   officer_notified,   outcome_time,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   Values (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   'N',   'N',   'N',   'N',   ", ")"}, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // On success the insert is committed. On failure the transaction is rolled back and
            // the method returns, for example, "Error - " followed by the database message,
            // without running the timer, statistics, event or mail steps.
            if ((bool)(sqlcode == 0))
            {
                PBSQL.Commit(((PBSession.CurrentSession)).rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                ret_string = "Error - ";
                ret_string += c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(((PBSession.CurrentSession)).rtthis, c__traveller.GetCurrentApplication().sqlca);
                return ret_string;
            }
            // The timer and the statistics are updated only after the action row has been
            // committed. They receive the same assignment key built above.
            this_nvo.uf_act_new_timer(action_id, request_id, respond_date, respond_datetime, reason_assigned, service_code, request_code, assign_code);
            this_nvo.uf_stats_act_new(action_id, service_code, request_code, assign_code, no_ind);
            // The event log entry is keyed on the action id, converted to decimal. It is tagged
            // class "A" with a description such as "Created Action ID 42" when action_id is 42.
            struct_rs_event_ret.s_key_id.AssignFrom((PBDecimal)action_id);
            struct_rs_event_ret.s_class = "A";
            struct_rs_event_ret.s_type = "Action Added";
            struct_rs_event_ret.s_desc = new PBString("Created Action ID ") + PBSystemFunctions.String(action_id);
            struct_rs_event_ret.s_officer = officer;
            c__f_rs_set_event_entry.f_rs_set_event_entry(struct_rs_event_ret);
            // The email and the notification entry are produced only when email_officer is exactly
            // "Y"; any other value skips both.
            if ((bool)(email_officer == new PBString("Y")))
            {
                // A non-empty note gets the prefix "Action Note: ". A null note is replaced by an
                // empty string so it cannot null out the message text below.
                if (!(bool)(PBSystemFunctions.IsNull(comment_text) | comment_text == new PBString("")))
                {
                    comment_text = "Action Note: " + comment_text;
                }
                else
                {
                    comment_text = "";
                }
                struct_rs_req_mail.s_officer_id = officer_code;
                struct_rs_req_mail.s_req_id = request_id;
                struct_rs_req_mail.s_act_id = action_id;
                // This text is the body passed to the email builder, not a mail header. Its first
                // line has the form "name - Due dd-mm-yyyy @ hh:mm AM/PM", followed by a line of
                // responsibility text and then, after a blank line, the optional note.
                mail_subject = assign_name + " - Due " + PBSystemFunctions.String(respond_datetime, "dd-mm-yyyy") + " @ " + PBSystemFunctions.String(PBSystemFunctions.Time(respond_datetime), "hh:mm AM/PM");
                mail_subject += "\r\n" + "You are responsible for this Action";
                mail_subject += "\r\n" + "\r\n" + comment_text;
                // The body builder receives the request and action ids, the text above, an empty
                // string and "Y".
                struct_rs_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, mail_subject, new PBString(""), "Y");
                struct_rs_req_mail.s_reason = assign_name + " - You are responsible for this Action";
                struct_rs_req_mail.s_officer_type = "A";
                c__f_rs_send_mail.f_rs_send_mail(struct_rs_req_mail);
                // The notification is tied to the request only: s_action_id is set to 0 even
                // though an action id exists.
                struct_rs_notify_ret.s_request_id = request_id;
                struct_rs_notify_ret.s_action_id = 0;
                struct_rs_notify_ret.s_officer_code = officer_code;
                struct_rs_notify_ret.s_officer_type = "A";
                struct_rs_notify_ret.s_log_type = "S";
                struct_rs_notify_ret.s_class = "A";
                // The code description is looked up with code number 6, keyed on the assigned
                // officer.
                struct_rs_code_ret.s_code_no = 6;
                struct_rs_code_ret.s_key1 = officer_code;
                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(struct_rs_code_ret);
                // The wording depends on the reopen flag. False gives "Manual Action Created";
                // true gives "Request has been Reopened".
                if ((bool)(reopen == new PBBoolean(false)))
                {
                    mail_msg = "Manual Action Created";
                }
                else
                {
                    mail_msg = "Request has been Reopened";
                }
                struct_rs_notify_ret.s_comments = mail_msg;
                struct_rs_notify_ret.s_auto_ind = "N";
                // This assignment replaces the "A" set earlier, so the notification entry is
                // written with class "R".
                struct_rs_notify_ret.s_class = "R";
                struct_rs_notify_ret.s_sender_code = officer;
                // The structure is passed by reference, so the writer can change its members.
                c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref struct_rs_notify_ret);
            }
            // When the method gets here, the action row was committed, and any later helper, mail
            // or notification step is not reflected in the result.
            return ret_string;
        }
    }
