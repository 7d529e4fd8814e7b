/*
 * Schedules an action for resubmission by inserting a row into sr_timer_tasks, after checking the
 * caller's credentials and the requested date. It looks up the caller's responsible code and runs
 * the insert with autocommit off. It then commits or rolls back depending on SQLCode. On success
 * it writes an audit entry and records an event whose description comes from a two-step lookup
 * through sr_assigned_to and view_sr_actn_reqd. It also stores a comment when one is supplied.
 * Every query shares the application's sqlca transaction, which is stopped at the end if the login
 * message mentions "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_action", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl", null)]
public partial class c__ws_merit_action : PBNonVisualObject
{
    /// <summary>
    /// Returns ws_status 0 on success and -1 on a failed login, a missing date or a failed insert;
    /// ws_message carries the reason or the confirmation text.
    /// </summary>
    [PBFunction("ws_resubmit_action", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_resubmit_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBDateTime resubmit_datetime, PBString comment)
    {
        PBLong results = PBLong.DefaultValue;
        PBLong idx = PBLong.DefaultValue;
        PBString action_code = PBString.DefaultValue;
        PBString err = PBString.DefaultValue;
        PBString resubmit_str = PBString.DefaultValue;
        PBString responsible_name = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString reason_assigned = PBString.DefaultValue;
        PBString msg = PBString.DefaultValue;
        PBBoolean is_validated = PBBoolean.DefaultValue;
        PBDateTime resubmit_dt = PBDateTime.DefaultValue;
        c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__ws_result l_result_code = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__st_rs_event_ret st_rs_event_ret = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));

        // err is overwritten only in the failed-insert branch, where SQLErrText replaces it, and
        // is read nowhere else.
        err = "SUCCESS";
        l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        is_validated = l_login_result.validated;
        results = l_login_result.ws_status;
        // msg is kept for the closing "database" check, which runs on every path except a failed
        // login.
        msg = l_login_result.ws_message;
        // A failed login returns at once with the login message, so no queries run and the closing
        // stop check is skipped.
        if (is_validated == false)
        {
            l_result_code.ws_status = -1;
            l_result_code.ws_message = msg;
            return l_result_code;
        }
        // A date that formats as "01-01-1900" counts as no date, whatever its time part. This
        // branch does not return, so the closing stop check still runs.
        if (PBSystemFunctions.IsNull(resubmit_datetime) | PBSystemFunctions.String(PBSystemFunctions.Date(resubmit_datetime), "dd-mm-yyyy") == "01-01-1900")
        {
            l_result_code.ws_status = -1;
            l_result_code.ws_message = "Error -  please provide a resubmit date and time";
        }
        else
        {
            {
                IPBValue[] l_inputMMValues_0 = new IPBValue[] { user_id };
                IPBValue[] l_outputMMValues_0 = new IPBValue[] { responsible_code };
                // Matching is case-insensitive because both sides are upper-cased. The resulting
                // responsible_code later becomes the event officer and the comment author.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code " +
                        "    from sr_responsible " +
                        "   where upper (user_id)= upper (", ")" }, l_inputMMValues_0), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), l_inputMMValues_0, l_outputMMValues_0, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                responsible_code = (PBString)l_outputMMValues_0[0];
            }
            // Autocommit is turned off so the insert below stays uncommitted until the explicit
            // Commit or Rollback.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
            // timer_date receives only the day at midnight, while timer_time receives the full
            // input. For example, an input of day D at 14:30 stores D 00:00:00 and D 14:30.
            resubmit_dt = PBSystemFunctions.DateTime(PBSystemFunctions.Date(resubmit_datetime), PBSystemFunctions.Time("00:00:00"));
            {
                IPBValue[] l_inputMMValues_1 = new IPBValue[] { resubmit_dt, resubmit_datetime, request_id, action_id };
                PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert into sr_timer_tasks (timer_date,timer_time,request_id,action_id,process_type) " +
                        "  Values (", ",", ",", ",", ",'N')" }, l_inputMMValues_1), l_inputMMValues_1, c__traveller.GetCurrentApplication().sqlca);
            }
            // Only SQLCode 0 counts as success; any other code leads to the rollback branch.
            results = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (results == 0)
            {
                PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                l_result_code.ws_status = 0;
                l_result_code.ws_message = "Success - Action " + PBSystemFunctions.String(action_id) + " will be resubmitted on " + PBSystemFunctions.String(resubmit_datetime, "dd-mm-yyyy hh:mm");
                action_code = PBSystemFunctions.String(action_id);
                reason_assigned = "";
                resubmit_str = PBSystemFunctions.String(resubmit_datetime, "dd-mm-yyyy hh:mm");
                // The audit entry is written after the commit. reason_assigned is still empty at
                // this point, so the entry carries the action id and the formatted resubmit time.
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ACTION", "RESUBMIT", "RESUBMIT", "A", action_code, reason_assigned, resubmit_str);
                {
                    IPBValue[] l_inputMMValues_2 = new IPBValue[] { action_id };
                    IPBValue[] l_outputMMValues_1 = new IPBValue[] { responsible_name };
                    // The reason_assigned column of sr_assigned_to is read into responsible_name,
                    // and that value becomes the assign_code key for the next lookup.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select reason_assigned " +
                            "    from sr_assigned_to " +
                            "   where action_id = ", " " }, l_inputMMValues_2), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), l_inputMMValues_2, l_outputMMValues_1, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    responsible_name = (PBString)l_outputMMValues_1[0];
                }
                // The name lookup is skipped when the first lookup gave null or an empty string,
                // which leaves reason_assigned as "".
                if (!(PBSystemFunctions.IsNull(responsible_name) | responsible_name == new PBString("")))
                {
                    {
                        IPBValue[] l_inputMMValues_3 = new IPBValue[] { responsible_name };
                        IPBValue[] l_outputMMValues_2 = new IPBValue[] { reason_assigned };
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select assign_name " +
                                "    from view_sr_actn_reqd " +
                                "   where assign_code = ", " " }, l_inputMMValues_3), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), l_inputMMValues_3, l_outputMMValues_2, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                        reason_assigned = (PBString)l_outputMMValues_2[0];
                    }
                }
                // A null here is replaced with "" so that the event description below does not
                // become null when concatenated.
                if (PBSystemFunctions.IsNull(reason_assigned))
                {
                    reason_assigned = "";
                }
                // The event is keyed by the action id as a decimal and uses class "A", the same
                // class as the audit and comment calls.
                st_rs_event_ret.s_key_id.AssignFrom((PBDecimal)action_id);
                st_rs_event_ret.s_class = "A";
                st_rs_event_ret.s_type = "Action";
                st_rs_event_ret.s_desc = reason_assigned + " action to be resubmitted on " + PBSystemFunctions.String(resubmit_datetime, "dd-mm-yyyy");
                st_rs_event_ret.s_officer = responsible_code;
                c__f_rs_set_event_entry.f_rs_set_event_entry(st_rs_event_ret);
                // A comment is stored only when it is non-empty. Its text begins with the resubmit
                // time in 12-hour format, followed by CRLF and the caller's comment.
                if (comment != "")
                {
                    action_code = PBSystemFunctions.String(action_id);
                    c__f_rs_set_comment.f_rs_set_comment(action_code, "A", "Resubmit", "Resubmit Notes: Action will be resubmitted on " + PBSystemFunctions.String(resubmit_datetime, "dd-mm-yyyy hh:mm AM/PM") + "\r\n" + comment, responsible_code);
                }
            }
            else
            {
                // The error text is captured before the rollback so the message reflects the
                // failed insert.
                err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                l_result_code.ws_status = -1;
                l_result_code.ws_message = "Error - " + err;
            }
        }
        // Pos returns 0 when the text is absent, so only a login message containing "database",
        // with matching case, triggers the stop.
        idx = PBSystemFunctions.Pos(msg, "database");
        if (idx != 0)
        {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return l_result_code;
    }
}
