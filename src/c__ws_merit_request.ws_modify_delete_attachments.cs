    /*
     * Exposes a web-service function that either deletes or edits one attachment row of a request
     * or action, after checking the caller's credentials. Control runs in a fixed order: log in,
     * look up the caller's officer code, find the stored attachment row, change it, and then write
     * audit and event records. The function locates the row by request id, action id and the
     * attachment timestamp formatted as text. Every database step uses the application's shared
     * SQLCA transaction with AutoCommit off, so each change is committed or rolled back
     * explicitly. The caller gets back "SUCCESS" or an error text.
     */
    using Sybase.PowerBuilder.DB;
    using Sybase.PowerBuilder.Web;

    public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
    {
        /// <summary>
        /// Returns "SUCCESS", the login message when the credentials fail, or a text starting with
        /// "Error - ". A mode of "DELETE" (in any case) removes the attachment. Any other mode
        /// value updates the attachment's note code, summary and document name. action_id selects
        /// whether audit and event records are keyed to the action or to the request. note_datetime
        /// must equal the stored note_time to the second, because the row is matched on that value.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("ws_modify_delete_attachments", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
        public virtual Sybase.PowerBuilder.PBString ws_modify_delete_attachments(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString mode, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong action_id, Sybase.PowerBuilder.PBString note_code, Sybase.PowerBuilder.PBString comment_txt, Sybase.PowerBuilder.PBString doc_name, Sybase.PowerBuilder.PBDateTime note_datetime)
        {
            Sybase.PowerBuilder.PBLong pbl_issueidx = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong pbl_length = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_response = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_new_attach_desc = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_officer = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_key_value = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_note_code = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_note_desc = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_doc_name = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_note_time = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_officer = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_lookup = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_tmp = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_evnt_desc = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
            Sybase.PowerBuilder.PBDateTime lstr_time_now = Sybase.PowerBuilder.PBDateTime.DefaultValue;
            Sybase.PowerBuilder.PBDateTime ldt_note_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
            // Both structures are created from the current PowerBuilder session. The login result
            // is replaced straight away by a clone of the check result. The event structure is
            // filled in later and passed to f_set_event_entry.
            c__login_result lstr_login_so = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            c__st_event_ret lst_event_info = (c__st_event_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));

            // PBClone copies the returned login structure, so the fields read below come from this
            // local copy. ws_message is kept in lstr_tmp for two uses: it becomes the reply on a
            // failed login, and it is searched for "database" at the end.
            lstr_login_so = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
            lb_validated = lstr_login_so.validated;
            pbl_issueidx = lstr_login_so.ws_status;
            lstr_tmp = lstr_login_so.ws_message;
            // The reply starts as "SUCCESS" and stays that way unless a failed login or a failed
            // delete or update replaces it. The "not found" case does not change it, because that
            // path returns directly.
            lstr_response = new Sybase.PowerBuilder.PBString("SUCCESS");
            // A failed login skips all database work, including the Stop call at the end, and
            // returns the login message unchanged.
            if ((bool)(lb_validated == new Sybase.PowerBuilder.PBBoolean(false)))
            {
                lstr_response = lstr_tmp;
            }
            else
            {
                Sybase.PowerBuilder.IPBValue[] __param1 = new Sybase.PowerBuilder.IPBValue[1];
                __param1[0] = lstr_officer;
                Sybase.PowerBuilder.IPBValue[] __param2 = __param1;
                System.IntPtr __id0 = (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis);
                string[] __param4 = new string[2];
                // The user id is compared in upper case on both sides, so "jsmith" and "JSmith"
                // find the same sr_responsible row. The fetched responsible_code is only used
                // later as the event's officer.
                __param4[0] = @"select responsible_code     from sr_responsible    where upper (user_id)= upper (";
                __param4[1] = @")";
                string[] __cm4a0 = __param4;
                Sybase.PowerBuilder.IPBValue[] __param5 = new Sybase.PowerBuilder.IPBValue[1];
                __param5[0] = user_id;
                Sybase.PowerBuilder.DB.DBStatement __param3 = new Sybase.PowerBuilder.DB.DBStatement(__cm4a0, __param5);
                Sybase.PowerBuilder.DB.DBOutputVarInfo[] __param6 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm53a = ref __param6[0];
                __cm53a = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                Sybase.PowerBuilder.DB.DBStatement __param7 = new Sybase.PowerBuilder.DB.DBStatement(__param3, __param6);
                __param5 = new Sybase.PowerBuilder.IPBValue[1];
                __param5[0] = user_id;
                Sybase.PowerBuilder.PBDataType[] __param10 = new Sybase.PowerBuilder.PBDataType[1];
                __param10[0] = Sybase.PowerBuilder.PBDataType.String;
                // This is a singleton SELECT INTO on SQLCA. Its SQLCode is not checked, so if no
                // row matches, lstr_officer keeps whatever the output array holds.
                Sybase.PowerBuilder.DB.PBSQL.Select(__id0, __param7, __param5, __param2, __param10, c__traveller.GetCurrentApplication().sqlca);
                lstr_officer = (Sybase.PowerBuilder.PBString)__param2[0];
                // The text format gives 19 characters as year-month-day then hour:minute:second
                // with a 24-hour clock. This is the same shape as SQL Server's
                // convert(varchar(19), note_time, 120), so string equality in the queries below
                // matches the stored timestamp to the second. Fractional seconds are dropped on
                // both sides.
                ls_note_time = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)note_datetime, new Sybase.PowerBuilder.PBString("yyyy-mm-dd hh:mm:ss"));
                // The current date and time are captured once. That value is used only in the
                // event description text for the delete or modify.
                lstr_time_now = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
                // Turning AutoCommit off makes the following DELETE or UPDATE part of a
                // transaction. The later Commit or Rollback decides whether it is kept.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                // A positive action_id makes the action the audit and event key. Otherwise the
                // request is the key. For example, action_id 0 and request_id 42 give lookup "42"
                // and key "REQUEST", and later event class "R". action_id 7 gives lookup "7" and
                // key "ACTION", and event class "A".
                if ((bool)(action_id > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    lstr_lookup = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)action_id);
                    ls_key_value = new Sybase.PowerBuilder.PBString("ACTION");
                }
                else
                {
                    lstr_lookup = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_id);
                    ls_key_value = new Sybase.PowerBuilder.PBString("REQUEST");
                }
                // Null inputs are turned into empty strings here. This keeps the "!=" checks that
                // build the delete description meaningful, and it gives the UPDATE and the audit
                // calls plain empty values instead of null.
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)comment_txt))
                {
                    comment_txt = new Sybase.PowerBuilder.PBString("");
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)doc_name))
                {
                    doc_name = new Sybase.PowerBuilder.PBString("");
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)note_code))
                {
                    note_code = new Sybase.PowerBuilder.PBString("");
                }
                // These five variables receive the stored attachment row. Their old values feed
                // the audit entries, which compare or report the before values against the new
                // inputs.
                Sybase.PowerBuilder.IPBValue[] __param11 = new Sybase.PowerBuilder.IPBValue[5];
                __param11[0] = ls_note_code;
                __param11[1] = ls_note_desc;
                __param11[2] = ls_doc_name;
                __param11[3] = ldt_note_time;
                __param11[4] = ls_officer;
                Sybase.PowerBuilder.IPBValue[] __param12 = __param11;
                System.IntPtr __id1 = (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis);
                string[] __param14 = new string[4];
                // The lookup does not filter on note_code. Any row with the same request, action
                // and timestamp counts as found, even when the caller's note_code differs from the
                // stored one.
                __param14[0] = @"select note_code,note_desc,doc_name,note_time,officer_code     from sr_new_attach    where request_id = ";
                __param14[1] = @"    and action_id = ";
                __param14[2] = @"    and convert (varchar (19),note_time,120)= ";
                __param14[3] = @" ";
                string[] __cm4a1 = __param14;
                Sybase.PowerBuilder.IPBValue[] __param15 = new Sybase.PowerBuilder.IPBValue[3];
                __param15[0] = request_id;
                __param15[1] = action_id;
                __param15[2] = ls_note_time;
                Sybase.PowerBuilder.DB.DBStatement __param13 = new Sybase.PowerBuilder.DB.DBStatement(__cm4a1, __param15);
                __param6 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[5];
                ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm545 = ref __param6[0];
                __cm545 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm547 = ref __param6[1];
                __cm547 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm549 = ref __param6[2];
                __cm549 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm54b = ref __param6[3];
                __cm54b = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm54d = ref __param6[4];
                __cm54d = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                Sybase.PowerBuilder.DB.DBStatement __param16 = new Sybase.PowerBuilder.DB.DBStatement(__param13, __param6);
                __param15 = new Sybase.PowerBuilder.IPBValue[3];
                __param15[0] = request_id;
                __param15[1] = action_id;
                __param15[2] = ls_note_time;
                __param10 = new Sybase.PowerBuilder.PBDataType[5];
                __param10[0] = Sybase.PowerBuilder.PBDataType.String;
                __param10[1] = Sybase.PowerBuilder.PBDataType.String;
                __param10[2] = Sybase.PowerBuilder.PBDataType.String;
                __param10[3] = Sybase.PowerBuilder.PBDataType.Date;
                __param10[4] = Sybase.PowerBuilder.PBDataType.String;
                Sybase.PowerBuilder.DB.PBSQL.Select(__id1, __param16, __param15, __param12, __param10, c__traveller.GetCurrentApplication().sqlca);
                ls_note_code = (Sybase.PowerBuilder.PBString)__param12[0];
                ls_note_desc = (Sybase.PowerBuilder.PBString)__param12[1];
                ls_doc_name = (Sybase.PowerBuilder.PBString)__param12[2];
                ldt_note_time = (Sybase.PowerBuilder.PBDateTime)__param12[3];
                ls_officer = (Sybase.PowerBuilder.PBString)__param12[4];
                // Any nonzero SQLCode from the singleton select, such as no matching row, ends the
                // call here with "Error - Attachment not found". Nothing has been changed yet at
                // this point, so no rollback is needed.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    return new Sybase.PowerBuilder.PBString(@"Error - Attachment not found");
                }
                // The mode is upper-cased, so "delete", "Delete" and "DELETE" all take this
                // branch. Every other mode value, including an empty one, falls through to the
                // update branch.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(mode) == new Sybase.PowerBuilder.PBString(@"DELETE")))
                {
                    // The description is built from the caller's inputs, not from the stored row.
                    // For example, note_code "MEMO", comment "Signed copy" and time T give "Note
                    // Type: MEMO /Summary: Signed copy/Attach Date: T". With an empty note_code,
                    // the text starts at " /Summary: ".
                    if ((bool)(note_code != new Sybase.PowerBuilder.PBString(@"")))
                    {
                        ls_new_attach_desc = new Sybase.PowerBuilder.PBString(@"Note Type: ") + note_code;
                    }
                    if ((bool)(comment_txt != new Sybase.PowerBuilder.PBString(@"")))
                    {
                        ls_new_attach_desc = ls_new_attach_desc + new Sybase.PowerBuilder.PBString(@" /Summary: ") + comment_txt;
                    }
                    if ((bool)(ls_note_time != new Sybase.PowerBuilder.PBString(@"")))
                    {
                        ls_new_attach_desc = ls_new_attach_desc + new Sybase.PowerBuilder.PBString(@"/Attach Date: ") + ls_note_time;
                    }
                    System.IntPtr __id3 = (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis);
                    string[] __param28 = new string[5];
                    // Unlike the lookup, the DELETE also requires note_code to equal the caller's
                    // note_code, which is "" if it was null. The existence check alone therefore
                    // does not ensure that a row is removed.
                    __param28[0] = @"delete from sr_new_attach where request_id = ";
                    __param28[1] = @"    and action_id = ";
                    __param28[2] = @"    and note_code = ";
                    __param28[3] = @"    and convert (varchar (19),note_time,120)= ";
                    __param28[4] = @" ";
                    string[] __cm4a3 = __param28;
                    Sybase.PowerBuilder.IPBValue[] __param29 = new Sybase.PowerBuilder.IPBValue[4];
                    __param29[0] = request_id;
                    __param29[1] = action_id;
                    __param29[2] = note_code;
                    __param29[3] = ls_note_time;
                    Sybase.PowerBuilder.DB.DBStatement __param27 = new Sybase.PowerBuilder.DB.DBStatement(__cm4a3, __param29);
                    __param29 = new Sybase.PowerBuilder.IPBValue[4];
                    __param29[0] = request_id;
                    __param29[1] = action_id;
                    __param29[2] = note_code;
                    __param29[3] = ls_note_time;
                    // The request id, action id, note code and timestamp text are bound as the
                    // four parameters of the DELETE. The same values are given both when the
                    // statement is built and when it is executed.
                    Sybase.PowerBuilder.DB.PBSQL.Delete(__id3, __param27, __param29, c__traveller.GetCurrentApplication().sqlca);
                    // Only SQLCode 0 counts as success. The commit then happens before the officer
                    // lookup and the audit and event writes, so those later steps do not affect
                    // whether the deletion is kept.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                    {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        Sybase.PowerBuilder.IPBValue[] __param19 = new Sybase.PowerBuilder.IPBValue[2];
                        __param19[0] = ls_officer_name;
                        __param19[1] = ls_surname;
                        Sybase.PowerBuilder.IPBValue[] __param20 = __param19;
                        System.IntPtr __id2 = (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis);
                        string[] __param22 = new string[2];
                        // The officer code comes from the deleted row (ls_officer), not from the
                        // caller's own code. This way the audit records who the attachment
                        // belonged to.
                        __param22[0] = @"select surname,given_names     from sr_responsible    where responsible_code = ";
                        __param22[1] = @" ";
                        string[] __cm4a2 = __param22;
                        Sybase.PowerBuilder.IPBValue[] __param23 = new Sybase.PowerBuilder.IPBValue[1];
                        __param23[0] = ls_officer;
                        Sybase.PowerBuilder.DB.DBStatement __param21 = new Sybase.PowerBuilder.DB.DBStatement(__cm4a2, __param23);
                        __param6 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
                        ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm554 = ref __param6[0];
                        __cm554 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                        ref Sybase.PowerBuilder.DB.DBOutputVarInfo __cm556 = ref __param6[1];
                        __cm556 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                        Sybase.PowerBuilder.DB.DBStatement __param24 = new Sybase.PowerBuilder.DB.DBStatement(__param21, __param6);
                        __param23 = new Sybase.PowerBuilder.IPBValue[1];
                        __param23[0] = ls_officer;
                        __param10 = new Sybase.PowerBuilder.PBDataType[2];
                        __param10[0] = Sybase.PowerBuilder.PBDataType.String;
                        __param10[1] = Sybase.PowerBuilder.PBDataType.String;
                        Sybase.PowerBuilder.DB.PBSQL.Select(__id2, __param24, __param23, __param20, __param10, c__traveller.GetCurrentApplication().sqlca);
                        ls_officer_name = (Sybase.PowerBuilder.PBString)__param20[0];
                        ls_surname = (Sybase.PowerBuilder.PBString)__param20[1];
                        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_officer_name))
                        {
                            ls_officer_name = new Sybase.PowerBuilder.PBString(@"");
                        }
                        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_surname))
                        {
                            ls_surname = new Sybase.PowerBuilder.PBString(@"");
                        }
                        // The name is built as given names, a space, then surname, and then
                        // trimmed. For example, surname "Lee" and given names "Ann" give "Ann
                        // Lee". If the given names are null, the result is "Lee" without a leading
                        // space, because nulls became "" above.
                        lstr_officer_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_surname + new Sybase.PowerBuilder.PBString(@" ") + ls_officer_name);
                        // Four audit entries with action code "D" are written under the same key
                        // and lookup. They cover the description text and comment, the formatted
                        // attachment time, the owning officer's name, and the old and new document
                        // name. user_id is passed by ref, so the called function can change it.
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_key_value, new Sybase.PowerBuilder.PBString(@"ATTACHMENT"), new Sybase.PowerBuilder.PBString(@"ATTACHMENT DETAIL"), new Sybase.PowerBuilder.PBString(@"D"), lstr_lookup, ls_new_attach_desc, comment_txt);
                        // The audit shows the stored note_time in a readable 12-hour form with a
                        // month abbreviation. This is a different format from the 19-character
                        // matching key.
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_key_value, new Sybase.PowerBuilder.PBString(@"ATTACHMENT"), new Sybase.PowerBuilder.PBString(@"ATTACHMENT DATE/TIME"), new Sybase.PowerBuilder.PBString(@"D"), lstr_lookup, Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ldt_note_time, new Sybase.PowerBuilder.PBString(@"dd-mmm-yyyy hh:mmAM/PM")), new Sybase.PowerBuilder.PBString(@""));
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_key_value, new Sybase.PowerBuilder.PBString(@"ATTACHMENT"), new Sybase.PowerBuilder.PBString(@"ATTACHMENT OFFICER"), new Sybase.PowerBuilder.PBString(@"D"), lstr_lookup, lstr_officer_name, new Sybase.PowerBuilder.PBString(@""));
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_key_value, new Sybase.PowerBuilder.PBString(@"ATTACHMENT"), new Sybase.PowerBuilder.PBString(@"DOCUMENT NAME"), new Sybase.PowerBuilder.PBString(@"D"), lstr_lookup, ls_doc_name, doc_name);
                        if ((bool)(ls_key_value == new Sybase.PowerBuilder.PBString(@"ACTION")))
                        {
                            lst_event_info.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)action_id);
                            lst_event_info.s_class = new Sybase.PowerBuilder.PBString(@"A");
                        }
                        else
                        {
                            lst_event_info.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)request_id);
                            lst_event_info.s_class = new Sybase.PowerBuilder.PBString(@"R");
                        }
                        lst_event_info.s_type = new Sybase.PowerBuilder.PBString(@"Delete");
                        lstr_evnt_desc = new Sybase.PowerBuilder.PBString(@"Attachment was Deleted on ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)lstr_time_now, new Sybase.PowerBuilder.PBString(@"dd-mmm-yyyy hh:mmAM/PM"));
                        lst_event_info.s_desc = lstr_evnt_desc;
                        // The event officer is the caller's responsible_code from the first
                        // lookup. The attachment owner was only used for the audit name.
                        lst_event_info.s_officer = lstr_officer;
                        c__f_set_event_entry.f_set_event_entry(lst_event_info);
                    }
                    else
                    {
                        // The database error text is appended to a fixed prefix. The rollback
                        // afterwards undoes the failed DELETE within the transaction opened by
                        // AutoCommit false.
                        lstr_response = new Sybase.PowerBuilder.PBString(@"Error - Attachment Delete ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                else
                {
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                    System.IntPtr __id4 = (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis);
                    string[] __param31 = new string[7];
                    // The UPDATE matches on request, action and timestamp text only. It sets
                    // note_desc from comment_txt, so an empty or null comment clears the stored
                    // summary to "".
                    __param31[0] = @"update sr_new_attach    set note_code = ";
                    __param31[1] = @",   note_desc = ";
                    __param31[2] = @",   doc_name = ";
                    __param31[3] = @"    where request_id = ";
                    __param31[4] = @"    and action_id = ";
                    __param31[5] = @"    and convert (varchar (19),note_time,120)= ";
                    __param31[6] = @" ";
                    string[] __cm4a4 = __param31;
                    Sybase.PowerBuilder.IPBValue[] __param32 = new Sybase.PowerBuilder.IPBValue[6];
                    __param32[0] = note_code;
                    __param32[1] = comment_txt;
                    __param32[2] = doc_name;
                    __param32[3] = request_id;
                    __param32[4] = action_id;
                    __param32[5] = ls_note_time;
                    Sybase.PowerBuilder.DB.DBStatement __param33 = new Sybase.PowerBuilder.DB.DBStatement(__cm4a4, __param32);
                    __param32 = new Sybase.PowerBuilder.IPBValue[6];
                    __param32[0] = note_code;
                    __param32[1] = comment_txt;
                    __param32[2] = doc_name;
                    __param32[3] = request_id;
                    __param32[4] = action_id;
                    __param32[5] = ls_note_time;
                    // Six values are bound in order: the new note code, the summary and the
                    // document name, then the three key values.
                    Sybase.PowerBuilder.DB.PBSQL.Update(__id4, __param33, __param32, c__traveller.GetCurrentApplication().sqlca);
                    // On success, the change is committed before any audit entries are written. On
                    // failure, the reply carries the database error text and the update is rolled
                    // back.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                    {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        // An audit entry with action code "M" is written only for a field whose
                        // new value differs from the stored one when case is ignored. For example,
                        // stored "memo" and new "MEMO" write nothing, while stored "MEMO" and new
                        // "LETTER" record both values.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(note_code) != Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_note_code)))
                        {
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_key_value, new Sybase.PowerBuilder.PBString(@"ATTACHMENT"), new Sybase.PowerBuilder.PBString(@"ATTACH TYPE"), new Sybase.PowerBuilder.PBString(@"M"), lstr_lookup, ls_note_code, note_code);
                        }
                        // The summary comparison uses the stored note_desc against the caller's
                        // comment_txt, because the UPDATE wrote comment_txt into note_desc.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(comment_txt) != Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_note_desc)))
                        {
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_key_value, new Sybase.PowerBuilder.PBString(@"ATTACHMENT"), new Sybase.PowerBuilder.PBString(@"SUMMARY"), new Sybase.PowerBuilder.PBString(@"M"), lstr_lookup, ls_note_desc, comment_txt);
                        }
                        // The document name is compared the same case-insensitive way. If none of
                        // the three fields changed, no audit entry is written, but the modify
                        // event below is still recorded.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(doc_name) != Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_doc_name)))
                        {
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_key_value, new Sybase.PowerBuilder.PBString(@"ATTACHMENT"), new Sybase.PowerBuilder.PBString(@"DOCUMENT NAME"), new Sybase.PowerBuilder.PBString(@"M"), lstr_lookup, ls_doc_name, doc_name);
                        }
                        // This is the same key choice as in the delete branch, so the event
                        // matches the audit entries written just above.
                        if ((bool)(ls_key_value == new Sybase.PowerBuilder.PBString(@"ACTION")))
                        {
                            lst_event_info.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)action_id);
                            lst_event_info.s_class = new Sybase.PowerBuilder.PBString(@"A");
                        }
                        else
                        {
                            lst_event_info.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)request_id);
                            lst_event_info.s_class = new Sybase.PowerBuilder.PBString(@"R");
                        }
                        // The event type and its text mark a modification. The text is stamped
                        // with the time captured before any database change.
                        lst_event_info.s_type = new Sybase.PowerBuilder.PBString(@"Modify");
                        lstr_evnt_desc = new Sybase.PowerBuilder.PBString(@"Attachment was Modified on ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)lstr_time_now, new Sybase.PowerBuilder.PBString(@"dd-mmm-yyyy hh:mmAM/PM"));
                        lst_event_info.s_desc = lstr_evnt_desc;
                        lst_event_info.s_officer = lstr_officer;
                        c__f_set_event_entry.f_set_event_entry(lst_event_info);
                    }
                    else
                    {
                        // The update error text goes to the caller, and the rollback undoes the
                        // failed UPDATE.
                        lstr_response = new Sybase.PowerBuilder.PBString(@"Error - Attachment Modify ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                // The login message is searched for "database". Pos returns 0 when the word is
                // absent, and only then is Stop called on SQLCA. Both the delete and the modify
                // paths reach this point, whether they succeeded or failed. The early "not found"
                // return does not reach it.
                pbl_length = Sybase.PowerBuilder.PBSystemFunctions.Pos(lstr_tmp, new Sybase.PowerBuilder.PBString(@"database"));
                if ((bool)(pbl_length == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
            // This returns "SUCCESS", the login failure message, or the delete or modify error
            // text built above.
            return lstr_response;
        }
    }
