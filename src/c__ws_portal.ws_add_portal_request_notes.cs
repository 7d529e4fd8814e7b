/*
 * Two web-service entry points on a partial class, both of which first authenticate the caller
 * with f_portal_login and, when validation fails, return the login's status and message unchanged.
 * ws_add_portal_request_notes creates a comment task through c__nvo_notes, and only when that task
 * reports status 0 and a positive id does it go on. It then looks up the request's responsible
 * code and mail id, decodes the base64 comment, stores the comment, adds attachments and sends one
 * notification per note type. ws_maint_community_directory sends the input to a new, update or
 * modify routine of c__nvo_community_directory, chosen by act_type. Both methods may finish by
 * calling PBSQL.Stop on the application's SQLCA transaction, depending on whether their message
 * contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_portal : PBNonVisualObject
{
    #region methods
    /// <summary>
    /// Adds a portal comment to a service request and fans out notifications; the returned
    /// c__ws_result carries either the login failure, the task result, or a per-note-type success
    /// or error message.
    /// </summary>
    [PBFunction("ws_add_portal_request_notes", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_add_portal_request_notes(PBString user_id, PBString password, c__notes_input a_notes_input)
    {
        PBLong li_ws_status = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_ret = PBLong.DefaultValue;
        PBLong ll_task_status = PBLong.DefaultValue;
        PBLong ll_index = PBLong.DefaultValue;
        PBLong ll_notes_index = PBLong.DefaultValue;
        // Running count of entries copied into lsa_portal_addins; it is only incremented inside
        // the attachment-file loop, so it equals that array's size.
        PBLong li_tcount = PBLong.DefaultValue;
        // Reused for two searches: the "EDMS_" position in each attachment file name, and later
        // the position of "database" in ls_ws_message.
        PBLong ll_dot_pos = PBLong.DefaultValue;
        // Holds the caller's name id as a decimal; it is converted to PBLong when passed to
        // uo_add_portal_comment_task.
        PBDecimal ldec_name_id = new PBDecimal(0, 0);
        PBString ls_ws_message = PBString.DefaultValue;
        PBString ls_note_type = PBString.DefaultValue;
        PBString ls_notes_xml_desc = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBUnboundedStringArray lsa_notify_name_type = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_notify_name_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_notify_name = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_notify_to = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_attachment = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_attach_description = new PBUnboundedStringArray();
        PBString ls_ret = PBString.DefaultValue;
        PBString ls_email_address = PBString.DefaultValue;
        PBString ls_notify_message = PBString.DefaultValue;
        PBUnboundedStringArray lsa_note_type = new PBUnboundedStringArray();
        PBString ls_notify_to = PBString.DefaultValue;
        PBString ls_notify_name_type = PBString.DefaultValue;
        PBString ls_notify_name_code = PBString.DefaultValue;
        PBUnboundedStringArray lsa_link_to = new PBUnboundedStringArray();
        PBString ls_notify_name = PBString.DefaultValue;
        PBString ls_email_from_type = PBString.DefaultValue;
        PBString ls_email_from = PBString.DefaultValue;
        PBString ls_email_subject = PBString.DefaultValue;
        PBString ls_link_to = PBString.DefaultValue;
        PBString ls_manual_ind = PBString.DefaultValue;
        PBString ls_mobile_no = PBString.DefaultValue;
        PBString ls_link_item = PBString.DefaultValue;
        PBString ls_notify_attach = PBString.DefaultValue;
        PBString ls_email_type = PBString.DefaultValue;
        PBUnboundedStringArray lsa_email_type = new PBUnboundedStringArray();
        // Attachment names, with any "EDMS_" prefix removed, that go with EMAIL/SMS/NOTES/MSG
        // notifications; "X" notifications get lsa_attachment instead.
        PBUnboundedStringArray lsa_portal_addins = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_notify_attach_file_arr = new PBUnboundedStringArray();
        PBString ls_e_txt_enc = PBString.DefaultValue;
        PBString ls_att_enc = PBString.DefaultValue;
        PBString ls_reason_type = PBString.DefaultValue;
        PBString ls_user_type = PBString.DefaultValue;
        PBString ls_portal_id = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        c__nvo_notes lnv_notes = null;
        c__portal_login ln_login_result = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        c__ws_result ln_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__ws_result ln_task_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__notes_input ln_notes_input = (c__notes_input)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_input));

        // The login result is cloned, and its validation flag, status, message, user type, portal
        // id and name id are copied into locals that drive everything below.
        ln_login_result = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        lb_validated = ln_login_result.s_validated;
        li_ws_status = ln_login_result.ws_status;
        ls_ws_message = ln_login_result.ws_message;
        ls_user_type = ln_login_result.s_user_type;
        ls_portal_id = ln_login_result.s_portal_id;
        ldec_name_id.AssignFrom(ln_login_result.s_name_id);
        // On a failed login no notes work happens; the caller receives the login's own message and
        // status.
        if ((lb_validated == new PBBoolean(false)))
        {
            ln_ws_result.ws_message = ls_ws_message;
            ln_ws_result.ws_status = li_ws_status;
        }
        else
        {
            lnv_notes = (c__nvo_notes)CreateInstance(typeof(c__nvo_notes));
            // Reads go through a clone of the caller's input; the comment is still base64-encoded
            // at this point and is passed encoded to the task creation.
            ln_notes_input = PBSystemFunctions.PBClone(a_notes_input);
            ll_request_id = ln_notes_input.request_id;
            ls_notes_xml_desc = ln_notes_input.comment;
            // Creates the comment task; the result's ws_status signals success and its ws_message
            // is expected to hold the new task id as text.
            ln_task_result = PBSystemFunctions.PBClone(lnv_notes.uo_add_portal_comment_task(ll_request_id, 
            ls_portal_id, 
            ls_user_type, 
            ls_notes_xml_desc, 
            (PBLong)ldec_name_id));
            ll_task_status = ln_task_result.ws_status;
            // The task message is turned into a number, e.g. "57" gives 57; a message that does
            // not yield a positive number fails the guard below.
            ll_ret = PBSystemFunctions.Long(ln_task_result.ws_message);
            // Both tests use the non-short-circuit &, so the full notes flow runs only for status
            // 0 together with a positive task id.
            if ((ll_task_status == (PBLong)new PBInt(0)
            & ll_ret > (PBLong)new PBInt(0)))
            {
                // Looks up the responsible code of the request; the single placeholder in the
                // statement is bound to ll_request_id and the value is read back from
                // la_responsible_into.
                IPBValue[] la_responsible_into = { ls_responsible_code };
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
                    new DBStatement(new DBStatement(new string[] {
                            "select responsible_code     from sr_requests    where request_id = "," "}, 
                        new IPBValue[] { 
                            ll_request_id}), 
                        new DBOutputVarInfo[] { 
                            new DBOutputVarInfo(false)}), 
                    new IPBValue[] { 
                        ll_request_id}, 
                    la_responsible_into, 
                    new PBDataType[] { 
                        PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
                ls_responsible_code = (PBString)la_responsible_into[0];
                // Uses the responsible code just fetched to find that responsible's mail id, which
                // becomes the address passed to every notification call.
                IPBValue[] la_mail_into = { ls_email_address };
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
                    new DBStatement(new DBStatement(new string[] {
                            "select mail_id     from sr_responsible    where responsible_code = "," "}, 
                        new IPBValue[] { 
                            ls_responsible_code}), 
                        new DBOutputVarInfo[] { 
                            new DBOutputVarInfo(false)}), 
                    new IPBValue[] { 
                        ls_responsible_code}, 
                    la_mail_into, 
                    new PBDataType[] { 
                        PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
                ls_email_address = (PBString)la_mail_into[0];
                // The input is cloned again and all of its parallel arrays are copied into locals;
                // the notification loop indexes them in step with lsa_note_type.
                ln_notes_input = PBSystemFunctions.PBClone(a_notes_input);
                ls_request_id = PBSystemFunctions.String(ll_request_id);
                lsa_note_type.AssignFrom(ln_notes_input.note_type);
                lsa_notify_to.AssignFrom(ln_notes_input.notify_to);
                lsa_notify_name_type.AssignFrom(ln_notes_input.notify_name_type);
                lsa_notify_name_code.AssignFrom(ln_notes_input.notify_name_code);
                lsa_notify_name.AssignFrom(ln_notes_input.notify_name);
                lsa_attachment.AssignFrom(ln_notes_input.attachment);
                lsa_attach_description.AssignFrom(ln_notes_input.attach_description);
                lsa_email_type.AssignFrom(ln_notes_input.email_type);
                lsa_notify_attach_file_arr.AssignFrom(ln_notes_input.notify_attach_file_arr);
                ls_reason_type = ln_notes_input.reason_type;
                // Decoding runs only when the comment is neither null nor empty; otherwise the
                // value stays as received.
                if ((!(PBSystemFunctions.IsNull(ls_notes_xml_desc)
                | ls_notes_xml_desc == new PBString(""))))
                {
                    // From here on ls_notes_xml_desc is plain text, and this decoded form is what
                    // gets stored, attached and sent.
                    ls_notes_xml_desc = c__f_decode_base64_string.f_decode_base64_string(ls_notes_xml_desc);
                }
                ls_e_txt_enc = new PBString("");
                // Every attachment file name is appended to lsa_portal_addins at position
                // li_tcount. Names containing "EDMS_" (checked case-insensitively) first lose
                // their first five characters, e.g. "EDMS_4711" becomes "4711", and those stripped
                // names are also concatenated into ls_e_txt_enc.
                if ((PBSystemFunctions.UpperBound(lsa_notify_attach_file_arr) > (PBLong)new PBInt(0)))
                {
                    for (ll_index = (PBLong)new PBInt(1); ll_index <= PBSystemFunctions.UpperBound(lsa_notify_attach_file_arr); ll_index++)
                    {
                        ls_att_enc = (PBString)lsa_notify_attach_file_arr[ll_index];
                        ll_dot_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_att_enc), new PBString("EDMS_"), (PBLong)new PBInt(1));
                        if ((ll_dot_pos > (PBLong)new PBInt(0)))
                        {
                            ls_att_enc = PBSystemFunctions.Mid(ls_att_enc, (PBLong)new PBInt(6));
                            ls_e_txt_enc += ls_att_enc;
                        }
                        li_tcount++;
                        lsa_portal_addins[lsa_portal_addins.Extend((int)li_tcount)] = ls_att_enc;
                    }
                }
                // An empty or null reason type defaults to "General" before it is stored with the
                // comment and passed to each notification.
                if ((PBSystemFunctions.IsNull(ls_reason_type) | ls_reason_type == new PBString("")))
                {
                    ls_reason_type = new PBString("General");
                }
                // Chooses what the comment is keyed to: the task id as a string with type "A" when
                // it is positive, otherwise the request id with type "R". The returned index is
                // passed on to the attachment and notification calls.
                if ((ll_ret > (PBLong)new PBInt(0)))
                {
                    ll_notes_index = c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String(ll_ret), new PBString("A"), ls_reason_type, ls_notes_xml_desc, ls_responsible_code);
                }
                else
                {
                    ll_notes_index = c__f_rs_set_comment.f_rs_set_comment(ls_request_id, new PBString("R"), ls_reason_type, ls_notes_xml_desc, ls_responsible_code);
                }
                // Attachments are added only when at least one is supplied; descriptions are taken
                // from the parallel lsa_attach_description array.
                if ((PBSystemFunctions.UpperBound(lsa_attachment) > (PBLong)new PBInt(0)))
                {
                    ls_ret = lnv_notes.uo_note_attachment(ll_request_id, ll_ret, (PBUnboundedStringArray)lsa_attachment.ToUnbounded(typeof(PBString)), (PBUnboundedStringArray)lsa_attach_description.ToUnbounded(typeof(PBString)), ls_notes_xml_desc, ls_responsible_code, ll_notes_index);
                }
                // One pass per requested note type. notify_to, notify_name_type, notify_name_code,
                // notify_name, mobile_no, notify_attach and email_type are read at the same index,
                // so they must have at least as many entries as note_type.
                if ((PBSystemFunctions.UpperBound(lsa_note_type) > (PBLong)new PBInt(0)))
                {
                    for (ll_index = (PBLong)new PBInt(1); ll_index <= PBSystemFunctions.UpperBound(lsa_note_type); ll_index++)
                    {
                        ls_note_type = (PBString)lsa_note_type[ll_index];
                        ls_notify_to = (PBString)lsa_notify_to[ll_index];
                        ls_notify_name_type = (PBString)lsa_notify_name_type[ll_index];
                        ls_notify_name_code = (PBString)lsa_notify_name_code[ll_index];
                        ls_notify_name = (PBString)lsa_notify_name[ll_index];
                        // The sender, subject, link and manual flag are single input fields, so
                        // every notification in the loop shares them.
                        ls_email_from_type = ln_notes_input.email_from_type;
                        ls_email_from = ln_notes_input.email_from;
                        ls_email_subject = ln_notes_input.email_subject;
                        ls_link_to = ln_notes_input.link_to;
                        ls_manual_ind = ln_notes_input.manual_ind;
                        ls_mobile_no = (PBString)ln_notes_input.mobile_no[ll_index];
                        ls_notify_attach = (PBString)ln_notes_input.notify_attach[ll_index];
                        ls_email_type = (PBString)ln_notes_input.email_type[ll_index];
                        // Null sender type, attach flag and link are turned into empty strings
                        // before they reach uo_note_notify_new; other values pass through as they
                        // are.
                        if (PBSystemFunctions.IsNull(ls_email_from_type))
                        {
                            ls_email_from_type = new PBString("");
                        }
                        if (PBSystemFunctions.IsNull(ls_notify_attach))
                        {
                            ls_notify_attach = new PBString("");
                        }
                        if (PBSystemFunctions.IsNull(ls_link_to))
                        {
                            ls_link_to = new PBString("");
                        }
                        PBString ls_email_type_upper;
                        // Maps the email format name, ignoring case, to its one-letter code: FULL
                        // to F, SUMMARY to Y, MINIMAL to M, and TEXT or any other value to T. For
                        // example, "summary" becomes "Y".
                        ls_email_type_upper = PBSystemFunctions.Upper(ls_email_type);
                        if ((ls_email_type_upper == new PBString("FULL")))
                        {
                            ls_email_type = new PBString("F");
                        }
                        else
                        {
                            if ((ls_email_type_upper == new PBString("SUMMARY")))
                            {
                                ls_email_type = new PBString("Y");
                            }
                            else
                            {
                                if ((ls_email_type_upper == new PBString("MINIMAL")))
                                {
                                    ls_email_type = new PBString("M");
                                }
                                else
                                {
                                    if ((ls_email_type_upper == new PBString("TEXT")))
                                    {
                                        ls_email_type = new PBString("T");
                                    }
                                    else
                                    {
                                        {
                                            ls_email_type = new PBString("T");
                                        }
                                    }
                                }
                            }
                        }
                        PBString ls_note_type_upper;
                        ls_note_type_upper = PBSystemFunctions.Upper(ls_note_type);
                        // For type "X", a non-negative comment index counts as success. That sets
                        // the success message and sends a notification that receives
                        // ls_notify_message by reference and carries the raw lsa_attachment list;
                        // a negative index sets an error message instead.
                        if ((ls_note_type_upper == new PBString("X")))
                        {
                            // Reads a link item only when lsa_link_to is long enough for this
                            // index, so a short array leaves ls_link_item unchanged.
                            if ((PBSystemFunctions.UpperBound(lsa_link_to) >= ll_index))
                            {
                                ls_link_item = (PBString)lsa_link_to[ll_index];
                            }
                            // ll_task_status is reused to hold the comment index, which replaces
                            // the task status from the earlier call.
                            ll_task_status = ll_notes_index;
                            if ((ll_task_status >= (PBLong)new PBInt(0)))
                            {
                                ln_ws_result.ws_message = new PBString("Success - Request comment successfully added to Request ") + PBSystemFunctions.String(ll_request_id);
                                lnv_notes.uo_note_notify_new(ls_responsible_code, ls_email_address, ls_note_type, ref ls_notify_message, ls_notify_to, ls_notify_name_type, ls_notify_name_code, ls_notify_name, (PBUnboundedStringArray)lsa_attachment.ToUnbounded(typeof(PBString)), ls_email_from_type, ls_email_from, ls_email_subject, ls_link_to, ls_manual_ind, ls_mobile_no, ls_notify_attach, ll_request_id, ll_ret, ll_notes_index, ls_email_type, ls_reason_type);
                            }
                            else
                            {
                                ln_ws_result.ws_message = new PBString("Error inserting request_comment");
                            }
                        }
                        else
                        {
                            // EMAIL, SMS, NOTES and MSG get a notification built from the decoded
                            // comment (passed by reference) and the stripped addin names. Note
                            // types matching none of these and not "X" are skipped.
                            if ((ls_note_type_upper == new PBString("EMAIL") | ls_note_type_upper == new PBString("SMS") | ls_note_type_upper == new PBString("NOTES") | ls_note_type_upper == new PBString("MSG")))
                            {
                                lnv_notes.uo_note_notify_new(ls_responsible_code, ls_email_address, ls_note_type, ref ls_notes_xml_desc, ls_notify_to, ls_notify_name_type, ls_notify_name_code, ls_notify_name, (PBUnboundedStringArray)lsa_portal_addins.ToUnbounded(typeof(PBString)), ls_email_from_type, ls_email_from, ls_email_subject, ls_link_to, ls_manual_ind, ls_mobile_no, ls_notify_attach, ll_request_id, ll_ret, ll_notes_index, ls_email_type, ls_reason_type);
                                // The reply message is ls_notify_message, which only an "X" pass
                                // of this loop fills by reference, so later passes overwrite the
                                // result message each time.
                                ln_ws_result.ws_message = ls_notify_message;
                            }
                        }
                    }
                }
                else
                {
                    // With no note types supplied, the reply repeats the task result, whose
                    // message is the new task id.
                    li_ws_status = ln_task_result.ws_status;
                    ls_ws_message = ln_task_result.ws_message;
                    ln_ws_result.ws_status = li_ws_status;
                    ln_ws_result.ws_message = ls_ws_message;
                }
            }
            else
            {
                // When the task failed or returned no positive id, its status and message go back
                // to the caller unchanged.
                li_ws_status = ln_task_result.ws_status;
                ls_ws_message = ln_task_result.ws_message;
                ln_ws_result.ws_status = li_ws_status;
                ln_ws_result.ws_message = ls_ws_message;
            }
            // ls_ws_message holds the task message on the two pass-through paths and the login
            // message otherwise; the transaction is stopped only when that text lacks "database".
            ll_dot_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
            if ((ll_dot_pos == (PBLong)new PBInt(0)))
            {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return ln_ws_result;
    }

    /// <summary>
    /// Maintains a community directory entry for an authenticated caller, with act_type choosing
    /// the operation and mode passed through to it.
    /// </summary>
    [PBFunction("ws_maint_community_directory", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_maint_community_directory(PBString user_id, PBString password, c__com_directory_input com_dir_input, PBString mode, PBString act_type)
    {
        PBLong li_ws_status = PBLong.DefaultValue;
        PBLong ll_ret = PBLong.DefaultValue;
        PBLong ll_name_id = PBLong.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBString ls_user_type = PBString.DefaultValue;
        PBString ls_portal_id = PBString.DefaultValue;
        PBString ls_com_dir_guid = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        c__portal_login ln_login_result = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        c__ws_result ln_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__nvo_community_directory lnv_community_directory = null;

        ln_login_result = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        lb_validated = ln_login_result.s_validated;
        li_ws_status = ln_login_result.ws_status;
        ls_ws_message = ln_login_result.ws_message;
        ls_user_type = ln_login_result.s_user_type;
        ls_portal_id = ln_login_result.s_portal_id;
        // The login's name id is converted straight to PBLong here and passed to the new and
        // update routines.
        ll_name_id = (PBLong)ln_login_result.s_name_id;
        if ((lb_validated == new PBBoolean(false)))
        {
            ln_ws_result.ws_message = ls_ws_message;
            ln_ws_result.ws_status = li_ws_status;
        }
        else
        {
            // act_type is compared in upper case, so "new", "Update" and "MODIFY" all match; any
            // other value returns the freshly created, unfilled result instance.
            lnv_community_directory = (c__nvo_community_directory)(CreateInstance(typeof(c__nvo_community_directory)));
            if ((PBSystemFunctions.Upper(act_type) == new PBString("NEW")))
            {
                ln_ws_result = PBSystemFunctions.PBClone(lnv_community_directory.uo_new_com_directory(com_dir_input, ls_portal_id, ll_name_id, mode));
            }
            else
            {
                if ((PBSystemFunctions.Upper(act_type) == new PBString("UPDATE")))
                {
                    // For UPDATE the guid is read into ls_com_dir_guid, but the update routine
                    // receives the whole input object.
                    ls_com_dir_guid = com_dir_input.com_dir_guid;
                    ln_ws_result = PBSystemFunctions.PBClone(lnv_community_directory.uo_update_com_directory(com_dir_input, ls_portal_id, ll_name_id, mode));
                }
                else
                {
                    if ((PBSystemFunctions.Upper(act_type) == new PBString("MODIFY")))
                    {
                        ls_com_dir_guid = com_dir_input.com_dir_guid;
                        // MODIFY runs the modify routine by guid and then the update routine, and
                        // the update's result replaces the modify result in the reply.
                        ln_ws_result = PBSystemFunctions.PBClone(lnv_community_directory.uo_modify_com_directory(ls_com_dir_guid));
                        ln_ws_result = PBSystemFunctions.PBClone(lnv_community_directory.uo_update_com_directory(com_dir_input, ls_portal_id, ll_name_id, mode));
                    }
                }
            }
        }
        // This check sits outside the login branch, so it also runs after a failed login;
        // ls_ws_message is only ever the login message here.
        ll_ret = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
        if ((ll_ret == (PBLong)new PBInt(0)))
        {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return ln_ws_result;
    }
    #endregion

}
