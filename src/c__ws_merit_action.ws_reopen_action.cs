/*
 * Reopens a finalised action and, when its parent request was also finalised, reopens that request
 * too. It checks the caller's login, then reads the caller's officer code, the action's current
 * assignment, the target officer's record and the request's finalised flag. Every statement runs
 * on the shared `GetApplication().sqlca` transaction, and its `SQLCode` is read right after each
 * call to decide whether to commit, roll back or return an error. The action update is committed
 * before any audit, comment or event entry is written, so those entries only follow a successful
 * reassignment. The return value is "SUCCESS" or an error message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_merit_action", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl", null)]
public partial class c__ws_merit_action : PBNonVisualObject
{
    
    /// <summary>
    /// Returns the login message unchanged when validation fails, an "Error - ..." text when a
    /// check or write fails, and otherwise "SUCCESS".
    /// </summary>
    [PBFunctionAttribute("ws_reopen_action", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString ws_reopen_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString action_officer, PBString comment_text)
    {
        PBLong l_validated = 0;
        PBLong l_ret = 0;
        PBLong l_count = 0;
        PBString ls_ret_message = "";
        PBString ls_current_officer = "";
        PBString ls_div_code = "";
        PBString ls_dep_code = "";
        PBString ls_terminate_ind = "";
        PBString ls_status_ind = "";
        PBString ls_user_officer = "";
        PBString ls_surname = "";
        PBString ls_given_names = "";
        PBString ls_officer_name = "";
        PBString ls_finalised_ind = "";
        PBString ls_new_finalised_ind = "";
        PBString ls_old_officer_name = "";
        PBString ls_new_officer_name = "";
        PBString ls_status_code = "";
        PBString ls_log_letter = "";
        PBBoolean lb_validated;
        PBDateTime lt_status_datetime;
        PBDateTime lt_outcome_datetime;
        PBDate ld_date;
        PBTime lt_time;
        c__login_result iv_login;
        iv_login = new c__login_result();
        c__st_rs_event_ret iv_add_rec;
        iv_add_rec = new c__st_rs_event_ret();
        c__st_rs_code_ret iv_rc;
        iv_rc = new c__st_rs_code_ret();

        //Validate caller
        iv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // Only `validated` decides whether to continue; `ws_message` becomes the return value when
        // it is false.
        lb_validated = iv_login.validated;
        l_validated = iv_login.ws_status;
        ls_ret_message = iv_login.ws_message;

        if(lb_validated == false)
        {
            return ls_ret_message;
        }
        // Each later error path overwrites this and returns at once, so this value survives only
        // if every check and the action update succeed.
        ls_ret_message = "SUCCESS";

        // The caller's login is matched to an officer code case-insensitively on both sides. That
        // code is recorded as the officer on the comments and event entries written later.
        // `SQLCode` is not checked here.
        SQLReturnCode sqlReturnCode = PBSQL.Select(this,
            "select responsible_code" + "\r\n" + 
            "    from sr_responsible" + "\r\n" + 
            "    where upper (user_id)= upper (" + PBDatabaseFunctions.SQLSanitizeString( user_id,GetApplication().sqlca) + ")"+
            "\r\n", out ls_user_officer, GetApplication().sqlca);

        //Current assignment of the action
        sqlReturnCode = PBSQL.Select(this,
            "select responsible_code," + "\r\n" + 
            "       div_code," + "\r\n" + 
            "       dep_code" + "\r\n" + 
            "    from sr_assigned_to" + "\r\n" + 
            "    where action_id = " + PBDatabaseFunctions.SQLSanitizeLongVariable(action_id,GetApplication().sqlca) + " " + "\r\n" 
            , out ls_current_officer, out ls_div_code, out ls_dep_code, GetApplication().sqlca);

        // The current officer code is kept in `ls_current_officer` so that later steps can tell
        // whether the action is moving to a different officer.
        if(ls_current_officer==action_officer)
        {
            action_officer = ls_current_officer;
        }
        //check action officer is valid and available
        sqlReturnCode = PBSQL.Select(this,
            "select terminate_ind," + "\r\n" + 
            "       status_ind," + "\r\n" + 
            "       div_code," + "\r\n" + 
            "       dep_code," + "\r\n" + 
            "       surname," + "\r\n" + 
            "       given_names" + "\r\n" + 
            "    from sr_responsible" + "\r\n" + 
            "    where responsible_code = " + PBDatabaseFunctions.SQLSanitizeString(action_officer,GetApplication().sqlca) + " " + "\r\n" 
            , out ls_terminate_ind, out ls_status_ind, out ls_div_code, out ls_dep_code, out ls_surname, out ls_given_names, GetApplication().sqlca);
        // An officer code with no sr_responsible row is rejected before any write.
        if(GetApplication().sqlca.SQLCode!=0)
        {
            // Any nonzero `SQLCode` produces this message, whether no row matched or the select
            // failed. This select also overwrites `ls_div_code` and `ls_dep_code` with the target
            // officer's values, so the update below moves the action to that officer's division
            // and department.
            ls_ret_message = "Error - Action Officer " + action_officer + " not found";
            return ls_ret_message;
        }

        // Nulls are blanked so the name built below stays a string. For example, given names "Ann"
        // with a null surname become "Ann " instead of null.
        if(PBSystemFunctions.IsNull(ls_surname))
        {
            ls_surname = "";
        }
        if(PBSystemFunctions.IsNull(ls_given_names))
        {
            ls_given_names = "";
        }
        ls_officer_name = ls_given_names + " " + ls_surname;
        // Only an exact "Y" or "N" blocks the reopen; any other value, including null, passes
        // both checks.
        if(ls_terminate_ind==PBString.MakeString("Y", 0))
        {
            // Only the terminated check runs before the availability check, so a terminated
            // officer always gets this message even if also unavailable.
            ls_ret_message = "Error - Action Officer " + ls_officer_name + " is terminated";
            return ls_ret_message;
        }
        if(ls_status_ind==PBString.MakeString("N", 0))
        {
            ls_ret_message = "Error - Action Officer " + ls_officer_name + " is not available";
            return ls_ret_message;
        }
        //check request
        sqlReturnCode = PBSQL.Select(this,
            "select finalised_ind" + "\r\n" + 
            "    from sr_requests" + "\r\n" + 
            "    where request_id = " + PBDatabaseFunctions.SQLSanitizeLongVariable(request_id,GetApplication().sqlca) + " " + "\r\n" 
            , out ls_finalised_ind, GetApplication().sqlca);

        // The REOPEN status type must exist before it is written into `status_code` below. Its
        // `status_name` is read into `ls_log_letter`, which is only reused as a blank value if the
        // insert path runs.
        ls_status_code = "REOPEN";
        sqlReturnCode = PBSQL.Select(this,
            "select status_name" + "\r\n" + 
            "    from sr_status_types" + "\r\n" + 
            "    where status_code = " + PBDatabaseFunctions.SQLSanitizeString(ls_status_code,GetApplication().sqlca) + " " + "\r\n" 
            , out ls_log_letter, GetApplication().sqlca);

        l_ret = GetApplication().sqlca.SQLCode;
        // A missing REOPEN row, or a failed lookup, leads to creating it with the name 'Re-open',
        // finalised 'N', and empty `letter_code` and `log_letter`.
        if(l_ret!=0)
        {
            ls_log_letter = "";
            // `AutoCommit` is turned off so the insert takes effect only through the explicit
            // Commit below or is undone by Rollback.
            GetApplication().sqlca.AutoCommit = false;
            sqlReturnCode = PBSQL.Insert(this,
                "insert INTO sr_status_types " + "\r\n" + 
                "   (status_code, " + "\r\n" + 
                "    status_name, " + "\r\n" + 
                "    finalised_ind, " + "\r\n" + 
                "    letter_code, " + "\r\n" + 
                "    log_letter) " + "\r\n" + 
                " VALUES (" + "\r\n" + 
                "    " + PBDatabaseFunctions.SQLSanitizeString(ls_status_code,GetApplication().sqlca) + ", " + "\r\n" + 
                "    'Re-open', " + "\r\n" + 
                "    'N', " + "\r\n" + 
                "    " + PBDatabaseFunctions.SQLSanitizeString(ls_log_letter,GetApplication().sqlca) + ", " + "\r\n" + 
                "    " + PBDatabaseFunctions.SQLSanitizeString(ls_log_letter,GetApplication().sqlca) + ")" + "\r\n", GetApplication().sqlca);

            l_ret = GetApplication().sqlca.SQLCode;
            if(l_ret==0)
            {
                PBSQL.Commit(this,GetApplication().sqlca);
            }
            else
            {
                // The insert failure stops the reopen before any action or request row is touched;
                // the driver's error text is appended to the message.
                ls_ret_message = "Error - inserting REOPEN status " + GetApplication().sqlca.SQLErrText;
                PBSQL.Rollback(this,GetApplication().sqlca);
                return ls_ret_message;
            }
        }
        // The action is marked not finalised under the REOPEN status.
        ls_new_finalised_ind = "N";

        ld_date = PBSystemFunctions.Today();
        lt_time = PBSystemFunctions.Now();
        // `lt_outcome_datetime` carries today's date with a zero time, while `lt_status_datetime`
        // carries today's date and the current time. These fill the separate date and time
        // columns.
        lt_outcome_datetime = PBSystemFunctions.DateTime(ld_date);
        lt_status_datetime = PBSystemFunctions.DateTime(ld_date, lt_time);
        GetApplication().sqlca.AutoCommit = false;
        // One update reassigns the action to `action_officer`, reopens it, and resets its outcome
        // to 'NORESPONSE' stamped with now.
        sqlReturnCode = PBSQL.Update(this,
            "update sr_assigned_to" + "\r\n" + 
            "    SET responsible_code = " + PBDatabaseFunctions.SQLSanitizeString(action_officer,GetApplication().sqlca) + ", " + "\r\n" + 
            "        finalised_ind = " + PBDatabaseFunctions.SQLSanitizeString(ls_new_finalised_ind,GetApplication().sqlca) + ", " + "\r\n" + 
            "        status_code = " + PBDatabaseFunctions.SQLSanitizeString(ls_status_code,GetApplication().sqlca) + ", " + "\r\n" + 
            "        outcome_code = 'NORESPONSE', " + "\r\n" + 
            "        outcome_date = " + PBDatabaseFunctions.SQLSanitizeDateTimeParm(lt_outcome_datetime,GetApplication().sqlca) + ", " + "\r\n" + 
            "        outcome_time = " + PBDatabaseFunctions.SQLSanitizeDateTimeParm(lt_status_datetime,GetApplication().sqlca) + ", " + "\r\n" + 
            "        div_code = " + PBDatabaseFunctions.SQLSanitizeString(ls_div_code,GetApplication().sqlca) + ", " + "\r\n" + 
            "        dep_code = " + PBDatabaseFunctions.SQLSanitizeString(ls_dep_code,GetApplication().sqlca) + "\r\n" + 
            "    WHERE action_id = " + PBDatabaseFunctions.SQLSanitizeLongVariable(action_id,GetApplication().sqlca) + " " + "\r\n"
            , GetApplication().sqlca);

        l_ret = GetApplication().sqlca.SQLCode;
        if(l_ret==0)
        {
            // The commit happens before the audit entries, so the reassignment stands even if an
            // audit write fails.
            PBSQL.Commit(this,GetApplication().sqlca);

            // A responsible-officer audit entry is written only when the officer code changed. The
            // display names come from `f_rs_get_officer_name`.
            if(ls_current_officer != action_officer)
            {
                ls_old_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_current_officer);
                ls_new_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(action_officer);
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id
                    , "ACTION"
                    , "DETAIL"
                    , "RESPONSIBLE"
                    , "M"
                    , PBSystemFunctions.String(action_id)
                    , ls_old_officer_name
                    , ls_new_officer_name);

            }
            // The finalised change from "Y" to "N" is audited for the action on every successful
            // reopen, whatever the action's earlier finalised value was.
            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id
                , "ACTION"
                , "DETAIL"
                , "FINALISED"
                , "M"
                , PBSystemFunctions.String(action_id)
                , "Y"
                , "N");

        }
        else
        {
            // A failed action update is rolled back and returned with the action id and the
            // driver's error text. No comment, event or request change is made.
            ls_ret_message = "Error - Reopen Action " + PBSystemFunctions.String(action_id) + " - " + GetApplication().sqlca.SQLErrText;
            PBSQL.Rollback(this,GetApplication().sqlca);
            return ls_ret_message;
        }

        // The request is reopened only if it was read as finalised "Y". Any other value, including
        // a null or unread flag, leaves the request alone.
        if(ls_finalised_ind=="Y")
        {
            ls_new_finalised_ind = "N";
            ls_status_code = "REOPEN";
            ld_date = PBSystemFunctions.Today();
            lt_time = PBSystemFunctions.Now();
            lt_outcome_datetime = PBSystemFunctions.DateTime(ld_date);
            lt_status_datetime = PBSystemFunctions.DateTime(ld_date, lt_time);
            // `AutoCommit` is disabled again so this update is committed or rolled back
            // explicitly.
            GetApplication().sqlca.AutoCommit = false;
            sqlReturnCode = PBSQL.Update(this,
                "update sr_requests" + "\r\n" + 
                "    SET finalised_ind = " + PBDatabaseFunctions.SQLSanitizeString(ls_new_finalised_ind,GetApplication().sqlca) + "," + "\r\n" + 
                "    status_code = " + PBDatabaseFunctions.SQLSanitizeString(ls_status_code,GetApplication().sqlca) + ", " + "\r\n" + 
                "    status_date =  " + PBDatabaseFunctions.SQLSanitizeDateTimeParm(lt_outcome_datetime,GetApplication().sqlca) + "," + "\r\n" + 
                "    status_time = " + PBDatabaseFunctions.SQLSanitizeDateTimeParm(lt_status_datetime,GetApplication().sqlca) + "\r\n" + 
                "    WHERE request_id = " + PBDatabaseFunctions.SQLSanitizeLongVariable(request_id,GetApplication().sqlca) + " " + "\r\n"
                , GetApplication().sqlca);

            l_ret = GetApplication().sqlca.SQLCode;
            if(l_ret==0)
            {
                PBSQL.Commit(this,GetApplication().sqlca);
            }
            else
            {
                // A failed request update is rolled back without changing `ls_ret_message`, and
                // the method still goes on to write comments and events.
                PBSQL.Rollback(this,GetApplication().sqlca);
            }

        }

        //Action
        ls_status_ind = PBSystemFunctions.String(action_id);
        // `ls_status_ind` is reused as the key string: the action id as text, with class "A".
        c__f_rs_set_comment.f_rs_set_comment(ls_status_ind
            , "A"
            , "Reopen"
            , comment_text
            , ls_user_officer);

        if(ls_finalised_ind=="Y")
        {
            //Request
            ls_status_ind = PBSystemFunctions.String(request_id);
            // The request comment uses the request id as key with class "R", and the same comment
            // text and officer.
            c__f_rs_set_comment.f_rs_set_comment(ls_status_ind
                , "R"
                , "Reopen"
                , comment_text
                , ls_user_officer);

        }
        // The event description compares officer descriptions from code table 6, not officer
        // codes. For example, for action 42 with equal descriptions "J Smith", it becomes "Reopen
        // Action 42 for J Smith".
        iv_add_rec.s_key_id.AssignFrom(action_id);
        iv_add_rec.s_class = "A";
        iv_add_rec.s_type = "Reopen";
        iv_rc.s_code_no = 6;
        iv_rc.s_key1 = ls_current_officer;
        ls_old_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(iv_rc);
        iv_rc.s_code_no = 6;
        iv_rc.s_key1 = action_officer;
        ls_new_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(iv_rc);
        // Two different codes with identical descriptions still produce the "for" wording rather
        // than "move from".
        if(ls_old_officer_name == ls_new_officer_name)
        {
            ls_status_ind = "Reopen Action " + PBSystemFunctions.String(action_id) + " for " + ls_old_officer_name;
        }
        else
        {
            ls_status_ind = "Reopen Action " + PBSystemFunctions.String(action_id) + " and move from " + ls_old_officer_name + " to " + ls_new_officer_name;
        }
        iv_add_rec.s_desc = ls_status_ind;
        iv_add_rec.s_officer = ls_user_officer;
        c__f_rs_set_event_entry.f_rs_set_event_entry(iv_add_rec);


        // The request event repeats the action-based description text but is filed under the
        // request id with class "R".
        if(ls_finalised_ind=="Y")
        {
            //Request
            iv_add_rec.s_key_id.AssignFrom(request_id);
            // The code lookups are repeated with the same keys, so they yield the same names as
            // for the action event.
            iv_add_rec.s_class = "R";
            iv_add_rec.s_type = "Reopen";
            iv_rc.s_code_no = 6;
            iv_rc.s_key1 = ls_current_officer;
            ls_old_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(iv_rc);
            iv_rc.s_code_no = 6;
            iv_rc.s_key1 = action_officer;
            ls_new_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(iv_rc);
            if(ls_old_officer_name == ls_new_officer_name)
            {
                ls_status_ind = "Reopen Action " + PBSystemFunctions.String(action_id) + " for " + ls_old_officer_name;
            }
            else
            {
                ls_status_ind = "Reopen Action " + PBSystemFunctions.String(action_id) + " and move from " + ls_old_officer_name + " to " + ls_new_officer_name;
            }
            iv_add_rec.s_desc = ls_status_ind;
            iv_add_rec.s_officer = ls_user_officer;
            c__f_rs_set_event_entry.f_rs_set_event_entry(iv_add_rec);

            // The request audit records the same finalised change from "Y" to "N", keyed by the
            // request id.
            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id
                , "REQUEST"
                , "DETAIL"
                , "FINALISED"
                , "M"
                , PBSystemFunctions.String(request_id)
                , "Y"
                , "N");

        }
        // `Pos` returns the 1-based position of "database" in the message, or 0 if it is absent. A
        // nonzero result disconnects `sqlca` before returning.
        l_count = PBSystemFunctions.Pos(ls_ret_message,"database");
        if(l_count!=0)
        {
            PBSQL.Stop(this,GetApplication().sqlca);
        }
        // Reaching here means the action reopen was committed, and the message is the "SUCCESS"
        // set after login validation.
        return ls_ret_message;

    }

}
