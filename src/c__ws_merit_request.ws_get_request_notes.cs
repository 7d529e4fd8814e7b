/*
 * Assembles the note history of one request: after a login check and a data-group check it
 * collects attachment rows, comments, notification log entries and messages into an in-memory
 * DataStore, then copies them newest first into the nested c__notes_list result. Cursors run on a
 * second transaction cloned from SQLCA. The single-row SELECTs inside the fetch loops use SQLCA,
 * so they leave alone the SQLCode that ends each loop. The output pass routes each row on its
 * note_type and note_id to fill that note's attachment and notification sub-lists, and
 * Base64-encodes note text on the way out.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Takes the caller's user id and password plus the request id, and returns a c__notes_list.
    /// When the login check fails, the result holds only ws_status and ws_message from that check.
    /// Otherwise it holds total_notes and the notes_dets array. Both stay at their defaults when
    /// the data-group check fails or when none of the four sources returns a row for the request.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_request_notes", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__notes_list ws_get_request_notes(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id) {
        // ws_status and ws_message receive the login check's outcome. ws_message is read again at
        // the very end, where its text decides whether SQLCA is stopped.
        PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong found_at = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong key_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // counter_char takes Pos results when the code tests whether a sender address contains one
        // of the configured from-email values. Pos returns 0 when there is no match, so 0 means
        // "not generic".
        PBLong counter_char = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong note_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // counter_no_attachment is the 1-based write position inside one note's attach_dets or
        // notification_dets list. It is set to 0 before a list is filled and incremented before
        // each write, so the first entry always lands at index 1.
        PBLong counter_no_attachment = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong ll_comment_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        // counter_ctl is the 1-based position used when a list is filled from a "|"-separated
        // attachment string or from the email-attachment cursor. It is incremented only for
        // non-empty tokens or fetched rows.
        PBLong counter_ctl = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
        // counter walks the sorted DataStore rows and the notes_dets entries in step, so DataStore
        // row N becomes notes_dets[N].
        PBLong counter = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString sys_type_cdr = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_t_entity = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_t_actn = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_t_officer = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_notes = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_doc_name = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_note_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_note_name = Sybase.PowerBuilder.PBString.DefaultValue;
        // lds_req_type receives the request id as text once the login passes. The comment cursor
        // compares it with key_code, and each fetched key_code is compared with it to tell request
        // comments from task comments.
        PBString lds_req_type = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_note_text = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_key_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_key_type = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_key_class = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_action_type = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString action_name = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_log_type = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_auto_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_sender_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_full_sent_from = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_sent_to = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_notify_by = Sybase.PowerBuilder.PBString.DefaultValue;
        // ls_remaining is consumed token by token when attachment lists are split. At the end of a
        // row it is reused to hold the text of a reassignment comment.
        PBString ls_remaining = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_message_txt = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_subject = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_read_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_note_datetime = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_group_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_note_type = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_received_by = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_notify_attach = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_note_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_note_time = Sybase.PowerBuilder.PBString.DefaultValue;
        // ls_prev_responsible remembers the recipient key of the previous log row of a comment.
        // Consecutive rows with the same key therefore merge into one notification entry instead
        // of creating a new one.
        PBString ls_prev_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_officer = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_notify_type = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_description1 = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_description2 = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_mail_id = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_document_path = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_email_doc = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_notify_from_email = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_notify_by_usage = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_case_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        PBDateTime ldt_note_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBDateTime ldt_escalate_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBDateTime ldt_escalate = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBDateTime ldt_note_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBDateTime ldt_response_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // lds_notes is used only as an in-memory buffer. Rows are appended with InsertRow and
        // filled by column name, but never retrieved. Its descending sort on note_datetime fixes
        // the order of the returned notes.
        PBDataStore lds_notes = null;
        // notes_db carries every cursor except the two attachment-description cursors, which are
        // declared on SQLCA. The reassign SELECT near the end also runs on it.
        PBTransaction notes_db = null;
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__notes_list notes_details = (c__notes_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list));
        // Each cursor below is declared, opened, fetched in a do-while until its transaction's
        // SQLCode turns non-zero, and then closed before the next cursor is declared.
        DBCursor c_notes = null;
        DBCursor c_notification = null;
        DBCursor c_escalate = null;
        DBCursor c_message = null;
        DBCursor c_attach = null;
        DBCursor c_note = null;
        DBCursor c_note_attach = null;
        DBCursor c_email_attach = null;
        // PBClone gives this method its own copy of f_check_login's result. validated, ws_status,
        // ws_message and later data_group are all read from that copy.
        login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        ws_status = login_result.ws_status;
        ws_message = login_result.ws_message;
        // A failed login copies the check's status and message into the result and skips all
        // database work. No transaction is started or stopped on this path.
        if ((bool)(validated == new PBBoolean(false))) {
            notes_details.ws_message = ws_message;
            notes_details.ws_status = ws_status;
        } else {
            // String turns the numeric id into text; for example, request 1052 becomes "1052". The
            // comment cursor needs this form to match key_code, and the comment loop compares
            // against it to decide whether a comment belongs to the request or to a task.
            lds_req_type = PBSystemFunctions.String((PBAny)request_id);
            // The d_notes_list layout must define every column name written and read below, from
            // request_id and note_type to generic_email and notify_attach. SetTransObject binds
            // the DataStore to SQLCA even though no retrieve is issued.
            lds_notes = (PBDataStore)base.CreateInstance(typeof(PBDataStore));
            lds_notes.DataObject = new PBString("d_notes_list");
            lds_notes.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            // notes_db copies DBMS, Database, ServerName and DBParm from SQLCA and is connected by
            // PBSQL.Start. The cursors thereby get a transaction of their own, and the singleton
            // SELECTs that the loops issue on SQLCA do not change notes_db.SQLCode, which is the
            // exit test of those loops.
            notes_db = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
            notes_db.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            notes_db.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            notes_db.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            notes_db.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, notes_db, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // SYSTEMTYPE from the APPLICATION section picks the sr_site_setup row, with "S" passed
            // as the default. The two from-email settings are passed an empty default and are used
            // only in substring tests that set the generic_email and generic_from_email flags.
            sys_type_cdr = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
            ls_notify_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
            ls_notify_by_usage = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyOfficerSystemFromEmail"), new PBString(""));
            // This is the generated single-row SELECT pattern. IPBValue slots are seeded with the
            // target variables, each selected column gets one DBOutputVarInfo, and the statement
            // is passed with its input values and a type list. The results are copied back from
            // the slots into the variables after the call.
            IPBValue[] setup_values = new IPBValue[3];
            setup_values[0] = ls_t_entity;
            setup_values[1] = ls_t_actn;
            setup_values[2] = ls_t_officer;
            DBOutputVarInfo[] setup_outputs = new DBOutputVarInfo[3];
            setup_outputs[0] = new DBOutputVarInfo(false);
            setup_outputs[1] = new DBOutputVarInfo(false);
            setup_outputs[2] = new DBOutputVarInfo(false);
            // Reads the site's display terms t_entity, t_actn and t_officer for this system code.
            // t_entity and t_actn are later appended to reason texts of reopened comments and of
            // notifications with log type M.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " },
                                                new IPBValue[] { sys_type_cdr }),
                                setup_outputs),
                new IPBValue[] { sys_type_cdr },
                setup_values,
                new PBDataType[] { PBDataType.String,
                                PBDataType.String,
                                PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            ls_t_entity = (PBString)setup_values[0];
            ls_t_actn = (PBString)setup_values[1];
            ls_t_officer = (PBString)setup_values[2];
            // Null terms are replaced with empty strings because a PowerBuilder concatenation with
            // a null operand yields null. Without this, a whole reason such as "Reopen " +
            // t_entity would come out null.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_t_entity)) {
                ls_t_entity = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_t_actn)) {
                ls_t_actn = new PBString("");
            }
            IPBValue[] request_values = new IPBValue[2];
            request_values[0] = ldt_response_time;
            request_values[1] = ls_received_by;
            DBOutputVarInfo[] request_outputs = new DBOutputVarInfo[2];
            request_outputs[0] = new DBOutputVarInfo(false);
            request_outputs[1] = new DBOutputVarInfo(false);
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] { "select request_time,received_by     from sr_requests    where request_id = ", " " },
                                                new IPBValue[] { request_id }),
                                request_outputs),
                new IPBValue[] { request_id },
                request_values,
                new PBDataType[] { PBDataType.DateTime,
                                PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            ldt_response_time = (PBDateTime)request_values[0];
            ls_received_by = (PBString)request_values[1];
            // Nothing is collected unless f_chk_data_secgroup passes for this request and the
            // login's data_group. When it returns false, all four source cursors are skipped, the
            // DataStore stays empty and the output pass does not run.
            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, login_result.data_group) == new PBBoolean(true))) {
                // First source: attachment rows in sr_new_attach that are not linked to a comment
                // (comment_id null or 0). GROUP BY over every selected column collapses identical
                // rows, so the same document filed twice by the same officer at the same note time
                // and date appears once.
                c_notes = new DBCursor("__DBVARPrefix_c4", new string[] { "   SELECT action_id,note_code,note_time,note_date,officer_code,doc_name    FROM sr_new_attach    WHERE sr_new_attach.request_id = ", " and (comment_id is null or comment_id = 0)   GROUP by action_id,note_code,note_time,note_date,officer_code,doc_name " }, new IPBValue[] { request_id }, notes_db);
                PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_notes);
                // The fetch comes first in the loop body, and the row is handled only when SQLCode
                // is 0. The loop continues only while SQLCode stays 0. The end-of-rows fetch (100)
                // and a failing fetch both stop it without inserting a row, and an empty result
                // set inserts nothing.
                do {
                    IPBValue[] attach_values = new IPBValue[6];
                    attach_values[0] = action_id;
                    attach_values[1] = ls_note_code;
                    attach_values[2] = ls_note_time;
                    attach_values[3] = ldt_note_date;
                    attach_values[4] = ls_officer_code;
                    attach_values[5] = ls_document_path;
                    DBOutputVarInfo[] attach_outputs = new DBOutputVarInfo[6];
                    attach_outputs[0] = new DBOutputVarInfo(false);
                    attach_outputs[1] = new DBOutputVarInfo(false);
                    attach_outputs[2] = new DBOutputVarInfo(false);
                    attach_outputs[3] = new DBOutputVarInfo(false);
                    attach_outputs[4] = new DBOutputVarInfo(false);
                    attach_outputs[5] = new DBOutputVarInfo(false);
                    // The PBDataType list must line up position by position with the selected
                    // columns and with the slot array. Here they are action_id as Long, note_date
                    // as DateTime, and the rest as String.
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                             c_notes,
                             new DBStatement(attach_outputs,
                                            DBFetchDirection.Next),
                             new PBDataType[] { PBDataType.Long,
                                             PBDataType.String,
                                             PBDataType.String,
                                             PBDataType.DateTime,
                                             PBDataType.String,
                                             PBDataType.String },
                             attach_values);
                    action_id = (PBLong)attach_values[0];
                    ls_note_code = (PBString)attach_values[1];
                    ls_note_time = (PBString)attach_values[2];
                    ldt_note_date = (PBDateTime)attach_values[3];
                    ls_officer_code = (PBString)attach_values[4];
                    ls_document_path = (PBString)attach_values[5];
                    if ((bool)(notes_db.SQLCode == (PBLong)new PBInt(0))) {
                        // Rows coded INSNOTE or EMAILNOT, compared in upper case, are not turned
                        // into notes here. EMAILNOT documents reappear in the output pass, where
                        // the email-attachment cursor lists them under notification-style rows.
                        if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_note_code) == new PBString("INSNOTE") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_note_code) == new PBString("EMAILNOT"))) {
                            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_group_code)) {
                                ls_group_code = new PBString("");
                            }
                            // InsertRow(0) appends after the last row and returns the new 1-based
                            // row number. found_at then addresses every column write for this row.
                            found_at = lds_notes.InsertRow((PBLong)new PBInt(0));
                            ((PBExtObject)lds_notes.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)request_id;
                            ((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)action_id;
                            ((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)Sybase.PowerBuilder.PBSystemFunctions.DateTime((PBAny)ls_note_time);
                            ((PBExtObject)lds_notes.Object)[new PBString("group_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_group_code;
                            ((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Notes");
                            ((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("attachment");
                            // A positive action_id means the attachment was filed against a task.
                            // Zero, a negative value, or null, which a PowerBuilder comparison
                            // treats as false, is labelled as coming from the request.
                            if ((bool)(action_id > (PBLong)new PBInt(0))) {
                                ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Task");
                            } else {
                                ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Request");
                            }
                            ls_temp = new PBString("");
                            ls_temp = c__f_rs_get_note_text.f_rs_get_note_text(request_id, action_id, ls_note_code, ldt_note_date, ldt_note_datetime);
                            ls_officer_name = new PBString("");
                            ls_temp = ls_notes;
                            ((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_temp;
                            if ((bool)(ls_officer_name == new PBString(""))) {
                                // The officer name shown for an attachment row comes from
                                // f_rs_get_officer_name, looked up by the officer code on that
                                // row.
                                ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_officer_code);
                            }
                            ((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_officer_name;
                            ((PBExtObject)lds_notes.Object)[new PBString("document_path"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_document_path;
                            IPBValue[] note_name_values = new IPBValue[1];
                            note_name_values[0] = ls_note_name;
                            DBOutputVarInfo[] note_name_outputs = new DBOutputVarInfo[1];
                            note_name_outputs[0] = new DBOutputVarInfo(false);
                            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select note_name     from sr_note_types    where note_code = ", " " },
                                                                new IPBValue[] { ls_note_code }),
                                                note_name_outputs),
                                new IPBValue[] { ls_note_code },
                                note_name_values,
                                new PBDataType[] { PBDataType.String },
                                c__traveller.GetCurrentApplication().sqlca);
                            ls_note_name = (PBString)note_name_values[0];
                            if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_note_name) | ls_note_name == new PBString(""))) {
                                ls_note_code = ls_note_name;
                            }
                            ((PBExtObject)lds_notes.Object)[new PBString("reason"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Attachment");
                        }
                    }
                } while ((bool)!(notes_db.SQLCode != (PBLong)new PBInt(0)));
                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_notes);
                // Second source: sr_comments. AND binds tighter than OR, so a row qualifies in one
                // of two ways. It is a request comment: key_code equals the request id text, class
                // R, type not REASSIGN. Or it is a task comment: key_code is one of this request's
                // action ids converted to char, class A or Y, type not REASSIGN. REASSIGN comments
                // are left out here and are merged only into log type J notifications at the end.
                c_notification = new DBCursor("__DBVARPrefix_c1", new string[] { "   SELECT key_id,key_code,key_time,key_type,responsible_code,comment_txt,key_class    FROM sr_comments    where (key_code = ", " and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ", ")and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')" }, new IPBValue[] { lds_req_type, request_id }, notes_db);
                PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_notification);
                do {
                    IPBValue[] comment_values = new IPBValue[7];
                    comment_values[0] = key_id;
                    comment_values[1] = ls_key_code;
                    comment_values[2] = ldt_note_datetime;
                    comment_values[3] = ls_key_type;
                    comment_values[4] = ls_officer_code;
                    comment_values[5] = ls_notes;
                    comment_values[6] = ls_key_class;
                    DBOutputVarInfo[] comment_outputs = new DBOutputVarInfo[7];
                    comment_outputs[0] = new DBOutputVarInfo(false);
                    comment_outputs[1] = new DBOutputVarInfo(false);
                    comment_outputs[2] = new DBOutputVarInfo(false);
                    comment_outputs[3] = new DBOutputVarInfo(false);
                    comment_outputs[4] = new DBOutputVarInfo(false);
                    comment_outputs[5] = new DBOutputVarInfo(false);
                    comment_outputs[6] = new DBOutputVarInfo(false);
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                             c_notification,
                             new DBStatement(comment_outputs,
                                            DBFetchDirection.Next),
                             new PBDataType[] { PBDataType.Long,
                                             PBDataType.String,
                                             PBDataType.DateTime,
                                             PBDataType.String,
                                             PBDataType.String,
                                             PBDataType.String,
                                             PBDataType.String },
                             comment_values);
                    key_id = (PBLong)comment_values[0];
                    ls_key_code = (PBString)comment_values[1];
                    ldt_note_datetime = (PBDateTime)comment_values[2];
                    ls_key_type = (PBString)comment_values[3];
                    ls_officer_code = (PBString)comment_values[4];
                    ls_notes = (PBString)comment_values[5];
                    ls_key_class = (PBString)comment_values[6];
                    // Each fetched comment becomes one Notes row with note_code "comment" and
                    // note_id set to key_id. A positive note_id routes it to the comment branch of
                    // the output pass, which reads its attachments and notification log by
                    // comment_id.
                    if ((bool)(notes_db.SQLCode == (PBLong)new PBInt(0))) {
                        found_at = lds_notes.InsertRow((PBLong)new PBInt(0));
                        ((PBExtObject)lds_notes.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)request_id;
                        // Task comments store the action id in key_code, so a key_code that
                        // differs from the request id text is converted with Long and kept in
                        // action_id for the task-name lookup below. With request 1052, key_code
                        // "77" gives action_id 77, while key_code "1052" gives 0.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_code) != Sybase.PowerBuilder.PBSystemFunctions.Upper(lds_req_type))) {
                            ((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)ls_key_code);
                            action_id = Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)ls_key_code);
                        } else {
                            ((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBInt(0);
                            action_id = (PBLong)new PBInt(0);
                        }
                        ((PBExtObject)lds_notes.Object)[new PBString("note_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)key_id;
                        ((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Notes");
                        ((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ldt_note_datetime;
                        ((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_notes;
                        ((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("comment");
                        // created_from is chosen by class and type. Class Y gives "Task Completed"
                        // and class A gives "Task". A RECEIVED or SENT type on a class R comment
                        // gets its own label, and anything else gives "Request". The class is
                        // compared as stored, the type in upper case.
                        if ((bool)(ls_key_class == new PBString("Y"))) {
                            ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Task Completed");
                        } else if ((bool)(ls_key_class == new PBString("A"))) {
                            ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Task");
                        } else if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_type) == new PBString("RECEIVED") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_type) == new PBString("SENT"))) {
                            ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Outlook");
                        } else {
                            ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Request");
                        }
                        // reason starts from the raw key_type. REOPEN gets the site's t_entity
                        // term for class R, becomes "Task Completed" for class Y, and gets " Task"
                        // for other classes. SUSPEND and ACTIVATE get " Request" for class R and "
                        // Task" otherwise. Only the tests use Upper, so the stored casing is kept:
                        // "Reopen" with t_entity "Case" gives "Reopen Case".
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_type) == new PBString("REOPEN"))) {
                            if ((bool)(ls_key_class == new PBString("R"))) {
                                ls_key_type += new PBString(" ") + ls_t_entity;
                            } else if ((bool)(ls_key_class == new PBString("Y"))) {
                                ls_key_type = new PBString("Task Completed");
                            } else {
                                ls_key_type += new PBString(" Task");
                            }
                        } else if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_type) == new PBString("SUSPEND") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_type) == new PBString("ACTIVATE"))) {
                            if ((bool)(ls_key_class == new PBString("R"))) {
                                ls_key_type += new PBString(" Request");
                            } else {
                                ls_key_type += new PBString(" Task");
                            }
                        } else if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_type) == new PBString("RECEIVED") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_key_type) == new PBString("SENT"))) {
                            IPBValue[] reason_values = new IPBValue[1];
                            reason_values[0] = ls_note_desc;
                            DBOutputVarInfo[] reason_outputs = new DBOutputVarInfo[1];
                            reason_outputs[0] = new DBOutputVarInfo(false);
                            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select note_name     from sr_note_types    where note_code = ", " " },
                                                                new IPBValue[] { ls_key_type }),
                                                reason_outputs),
                                new IPBValue[] { ls_key_type },
                                reason_values,
                                new PBDataType[] { PBDataType.String },
                                c__traveller.GetCurrentApplication().sqlca);
                            ls_note_desc = (PBString)reason_values[0];
                            if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_note_desc) | ls_note_desc == new PBString(""))) {
                                ls_key_type = ls_note_desc;
                            }
                        }
                        ((PBExtObject)lds_notes.Object)[new PBString("reason"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_key_type;
                        // The officer name is looked up afresh for each comment from its
                        // officer_code column, so each comment shows its own author.
                        ls_officer_name = new PBString("");
                        ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_officer_code);
                        ((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_officer_name;
                        // For task comments, the task's reason_assigned code is read from
                        // sr_assigned_to. When that code is non-empty, view_sr_actn_reqd
                        // translates it into action_name, and a null name is stored as an empty
                        // string. Request comments (action_id 0) leave action_name unset.
                        if ((bool)(action_id > (PBLong)new PBInt(0))) {
                            IPBValue[] assigned_values = new IPBValue[1];
                            assigned_values[0] = ls_action_type;
                            DBOutputVarInfo[] assigned_outputs = new DBOutputVarInfo[1];
                            assigned_outputs[0] = new DBOutputVarInfo(false);
                            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select reason_assigned     from sr_assigned_to    where action_id = ", " " },
                                                                new IPBValue[] { action_id }),
                                                assigned_outputs),
                                new IPBValue[] { action_id },
                                assigned_values,
                                new PBDataType[] { PBDataType.String },
                                c__traveller.GetCurrentApplication().sqlca);
                            ls_action_type = (PBString)assigned_values[0];
                            // A null reason code is turned into an empty string so that the
                            // non-empty test below treats "no row" and "null column" alike and
                            // skips the name lookup.
                            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_action_type)) {
                                ls_action_type = new PBString("");
                            }
                            if ((bool)(ls_action_type != new PBString(""))) {
                                IPBValue[] assign_name_values = new IPBValue[1];
                                assign_name_values[0] = action_name;
                                DBOutputVarInfo[] assign_name_outputs = new DBOutputVarInfo[1];
                                assign_name_outputs[0] = new DBOutputVarInfo(false);
                                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " },
                                                                    new IPBValue[] { ls_action_type }),
                                                    assign_name_outputs),
                                    new IPBValue[] { ls_action_type },
                                    assign_name_values,
                                    new PBDataType[] { PBDataType.String },
                                    c__traveller.GetCurrentApplication().sqlca);
                                action_name = (PBString)assign_name_values[0];
                                if ((bool)PBSystemFunctions.IsNull((PBAny)action_name)) {
                                    action_name = new PBString("");
                                }
                                ((PBExtObject)lds_notes.Object)[new PBString("action_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)action_name;
                            }
                        }
                    }
                } while ((bool)!(notes_db.SQLCode != (PBLong)new PBInt(0)));
                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_notification);
            // Third source: sr_escalate_log entries of the request, excluding log type H and any
            // entry tied to a comment. Entries tied to a comment are listed under that comment's
            // notification_dets instead, through the c_note cursor in the output pass.
            c_escalate = new DBCursor("__DBVARPrefix_c2", new string[] { "select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from,notify_attach,sent_to    from sr_escalate_log where request_id = ", "    and log_type not in ('H')   and (comment_id is null or comment_id = 0)" }, new IPBValue[] { request_id }, notes_db);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_escalate);
            do {
                // The log columns come back as twelve values. action_id is Long, escalate date and
                // time are DateTime, and the officer, type, text, sender and attachment fields are
                // String, in the order of the SELECT list.
                IPBValue[] escalate_values = new IPBValue[12];
                escalate_values[0] = action_id;
                escalate_values[1] = ldt_escalate;
                escalate_values[2] = ldt_escalate_time;
                escalate_values[3] = ls_officer_code;
                escalate_values[4] = ls_officer_type;
                escalate_values[5] = ls_log_type;
                escalate_values[6] = ls_notes;
                escalate_values[7] = ls_auto_ind;
                escalate_values[8] = ls_sender_code;
                escalate_values[9] = ls_full_sent_from;
                escalate_values[10] = ls_notify_attach;
                escalate_values[11] = ls_sent_to;
                DBOutputVarInfo[] escalate_outputs = new DBOutputVarInfo[12];
                escalate_outputs[0] = new DBOutputVarInfo(false);
                escalate_outputs[1] = new DBOutputVarInfo(false);
                escalate_outputs[2] = new DBOutputVarInfo(false);
                escalate_outputs[3] = new DBOutputVarInfo(false);
                escalate_outputs[4] = new DBOutputVarInfo(false);
                escalate_outputs[5] = new DBOutputVarInfo(false);
                escalate_outputs[6] = new DBOutputVarInfo(false);
                escalate_outputs[7] = new DBOutputVarInfo(false);
                escalate_outputs[8] = new DBOutputVarInfo(false);
                escalate_outputs[9] = new DBOutputVarInfo(false);
                escalate_outputs[10] = new DBOutputVarInfo(false);
                escalate_outputs[11] = new DBOutputVarInfo(false);
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                         c_escalate,
                         new DBStatement(escalate_outputs,
                                        DBFetchDirection.Next),
                         new PBDataType[] { PBDataType.Long,
                                         PBDataType.DateTime,
                                         PBDataType.DateTime,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String },
                         escalate_values);
                action_id = (PBLong)escalate_values[0];
                ldt_escalate = (PBDateTime)escalate_values[1];
                ldt_escalate_time = (PBDateTime)escalate_values[2];
                ls_officer_code = (PBString)escalate_values[3];
                ls_officer_type = (PBString)escalate_values[4];
                ls_log_type = (PBString)escalate_values[5];
                ls_notes = (PBString)escalate_values[6];
                ls_auto_ind = (PBString)escalate_values[7];
                ls_sender_code = (PBString)escalate_values[8];
                ls_full_sent_from = (PBString)escalate_values[9];
                ls_notify_attach = (PBString)escalate_values[10];
                ls_sent_to = (PBString)escalate_values[11];
                if ((bool)(notes_db.SQLCode == (PBLong)new PBInt(0))) {
                    // Each log entry becomes a Notification row with note_code "notification". Its
                    // note_datetime comes from the escalate_time column, and log_type and
                    // notify_attach are kept so the output pass can build attachment lists and the
                    // reassign merge.
                    found_at = lds_notes.InsertRow((PBLong)new PBInt(0));
                    // ll_row holds the 1-based position of "ACTION NOW" in the upper-cased text,
                    // or of "ACTION COMING DUE" when the first phrase is absent, and 0 when
                    // neither occurs.
                    ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_notes), new PBString("ACTION NOW"));
                    if ((bool)(ll_row == (PBLong)new PBInt(0))) {
                        ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_notes), new PBString("ACTION COMING DUE"));
                    }
                    if ((bool)(ll_row > (PBLong)new PBInt(0))) {
                        ls_notes = Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_notes, (PBLong)new PBInt(1), (PBLong)new PBInt(6), new PBString("Task"));
                    }
                    if ((bool)(ll_row == (PBLong)new PBInt(0))) {
                        ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_notes), new PBString("ACTION:"));
                        if ((bool)(ll_row > (PBLong)new PBInt(0))) {
                            ls_notes = Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_notes, (PBLong)new PBInt(21), (PBLong)new PBInt(6), new PBString("Task"));
                        }
                    }
                    ((PBExtObject)lds_notes.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)request_id;
                    ((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)action_id;
                    ((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ldt_escalate_time;
                    ((PBExtObject)lds_notes.Object)[new PBString("log_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_log_type;
                    ((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_notes;
                    ((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("notification");
                    ((PBExtObject)lds_notes.Object)[new PBString("notify_attach"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_notify_attach;
                    ls_temp = new PBString("");
                    // The single-letter officer_type is upper-cased and mapped to a label; for
                    // example, "d" or "D" gives "Customer". A letter outside the table leaves
                    // ls_temp empty, so the officer_type column is stored as an empty string.
                    ls_case_code = Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type);
                    if ((bool)(ls_case_code == new PBString("A"))) {
                        ls_temp = new PBString("Action");
                    } else if ((bool)(ls_case_code == new PBString("R"))) {
                        ls_temp = new PBString("Responsible");
                    } else if ((bool)(ls_case_code == new PBString("S"))) {
                        ls_temp = new PBString("Supervisor");
                    } else if ((bool)(ls_case_code == new PBString("I"))) {
                        ls_temp = new PBString("Input");
                    } else if ((bool)(ls_case_code == new PBString("O"))) {
                        ls_temp = new PBString("Other");
                    } else if ((bool)(ls_case_code == new PBString("E"))) {
                        ls_temp = new PBString("Escalation");
                    } else if ((bool)(ls_case_code == new PBString("M"))) {
                        ls_temp = new PBString("Sender");
                    } else if ((bool)(ls_case_code == new PBString("X"))) {
                        ls_temp = new PBString("External");
                    } else if ((bool)(ls_case_code == new PBString("P"))) {
                        ls_temp = new PBString("Adhoc");
                    } else if ((bool)(ls_case_code == new PBString("N"))) {
                        ls_temp = new PBString("Notify");
                    } else if ((bool)(ls_case_code == new PBString("B"))) {
                        ls_temp = new PBString("Insurance");
                    } else if ((bool)(ls_case_code == new PBString("C"))) {
                        ls_temp = new PBString("Provider");
                    } else if ((bool)(ls_case_code == new PBString("D"))) {
                        ls_temp = new PBString("Customer");
                    } else if ((bool)(ls_case_code == new PBString("F"))) {
                        ls_temp = new PBString("Officer");
                    }
                    ((PBExtObject)lds_notes.Object)[new PBString("officer_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_temp;
                    // The recipient text comes from f_rs_get_sent_to, called with this request,
                    // the entry's action, and its escalate date and time.
                    ls_sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((PBDecimal)request_id, (PBDecimal)action_id, ldt_escalate, ldt_escalate_time);
                    ls_notify_type = new PBString("");
                    // A recipient text that contains "MOBILE NO" in any case marks the channel as
                    // SMS. Anything else, including an empty or null text, is EMAIL, since a null
                    // Pos result fails the > 0 test.
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > (PBLong)new PBInt(0))) {
                        ls_notify_type = new PBString("SMS");
                    } else {
                        ls_notify_type = new PBString("EMAIL");
                    }
                    ((PBExtObject)lds_notes.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_notify_type;
                    ((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)(ls_sent_to + new PBString("(") + ls_temp + new PBString(")"));
                    ls_temp = new PBString("");
                    // reason starts from f_rs_get_notify_type for the log type and the site terms.
                    // Log type M then gets the task term for task entries (action_id > 0) or the
                    // entity term otherwise, for instance T + " " + t_actn. Log type G is prefixed
                    // with "Officer ".
                    ls_temp = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_log_type, ls_t_entity, ls_t_actn);
                    if ((bool)(ls_log_type == new PBString("M"))) {
                        if ((bool)(action_id > (PBLong)new PBInt(0))) {
                            ls_temp += new PBString(" ") + ls_t_actn;
                        } else {
                            ls_temp += new PBString(" ") + ls_t_entity;
                        }
                    } else if ((bool)(ls_log_type == new PBString("G"))) {
                        ls_temp = new PBString("Officer ") + ls_temp;
                    }
                    ((PBExtObject)lds_notes.Object)[new PBString("reason"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_temp;
                    ls_temp = new PBString("");
                    ls_notify_by = new PBString("");
                    // For entries sent by the engine, or whose sent_from contains "@",
                    // officer_name shows the sending address, or the sender code when sent_from is
                    // null or empty. generic_email is "Y" when that text contains either
                    // configured from-email value, ignoring case, and "N" otherwise.
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sender_code) == new PBString("ENGINE") | Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_full_sent_from, new PBString("@")) > (PBLong)new PBInt(0))) {
                        ls_temp = ls_full_sent_from;
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_temp) | ls_temp == new PBString(""))) {
                            ls_temp = ls_sender_code;
                        }
                        // The first configured value is tried first, and the second is tried only
                        // when the first is not found. Either match alone is enough for "Y".
                        counter_char = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_temp), Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_notify_from_email));
                        if ((bool)(counter_char == (PBLong)new PBInt(0))) {
                            counter_char = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_temp), Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_notify_by_usage));
                        }
                        if ((bool)(counter_char == (PBLong)new PBInt(0))) {
                            ((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("N");
                        } else {
                            ((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Y");
                        }
                    } else {
                        // Otherwise the sender code is looked up in sr_responsible. officer_name
                        // is built from the given names, a space, the surname, and the mail id in
                        // parentheses when one exists: given "A", surname "B" and mail "ab" give
                        // "A B(ab)". generic_email is "N" on this path.
                        ls_temp = new PBString("");
                        ls_description1 = new PBString("");
                        ls_description2 = new PBString("");
                        ls_mail_id = new PBString("");
                        IPBValue[] sender_values = new IPBValue[3];
                        sender_values[0] = ls_description1;
                        sender_values[1] = ls_description2;
                        sender_values[2] = ls_mail_id;
                        DBOutputVarInfo[] sender_outputs = new DBOutputVarInfo[3];
                        sender_outputs[0] = new DBOutputVarInfo(false);
                        sender_outputs[1] = new DBOutputVarInfo(false);
                        sender_outputs[2] = new DBOutputVarInfo(false);
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[] { "select surname,given_names,mail_id     from sr_responsible    where responsible_code = ", " " },
                                                            new IPBValue[] { ls_sender_code }),
                                            sender_outputs),
                            new IPBValue[] { ls_sender_code },
                            sender_values,
                            new PBDataType[] { PBDataType.String,
                                            PBDataType.String,
                                            PBDataType.String },
                            c__traveller.GetCurrentApplication().sqlca);
                        ls_description1 = (PBString)sender_values[0];
                        ls_description2 = (PBString)sender_values[1];
                        ls_mail_id = (PBString)sender_values[2];
                        // Null name parts become empty strings so that the concatenation cannot
                        // turn the whole name null.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_description1)) {
                            ls_description1 = new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_description2)) {
                            ls_description2 = new PBString("");
                        }
                        ls_temp = ls_description2 + new PBString(" ") + ls_description1;
                        if ((bool)(ls_notify_by != new PBString(""))) {
                            ls_temp += new PBString("(") + ls_notify_by + new PBString(")");
                        } else if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_mail_id) | ls_mail_id == new PBString(""))) {
                            ls_temp += new PBString("(") + ls_mail_id + new PBString(")");
                        }
                        ((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("N");
                    }
                    ((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_sent_to;
                    ((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_temp;
                    ((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Notification");
                    // Task entries get action_name through the same reason_assigned-to-assign_name
                    // lookup used for task comments and are labelled created_from "Task".
                    // Request-level entries are labelled "Request".
                    if ((bool)(action_id > (PBLong)new PBInt(0))) {
                        IPBValue[] task_reason_values = new IPBValue[1];
                        task_reason_values[0] = ls_action_type;
                        DBOutputVarInfo[] task_reason_outputs = new DBOutputVarInfo[1];
                        task_reason_outputs[0] = new DBOutputVarInfo(false);
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[] { "select reason_assigned     from sr_assigned_to    where action_id = ", " " },
                                                            new IPBValue[] { action_id }),
                                            task_reason_outputs),
                            new IPBValue[] { action_id },
                            task_reason_values,
                            new PBDataType[] { PBDataType.String },
                            c__traveller.GetCurrentApplication().sqlca);
                        ls_action_type = (PBString)task_reason_values[0];
                        // A null reason code becomes empty, which skips the assign_name lookup and
                        // leaves action_name unset for this row.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_action_type)) {
                            ls_action_type = new PBString("");
                        }
                        if ((bool)(ls_action_type != new PBString(""))) {
                            IPBValue[] task_name_values = new IPBValue[1];
                            task_name_values[0] = action_name;
                            DBOutputVarInfo[] task_name_outputs = new DBOutputVarInfo[1];
                            task_name_outputs[0] = new DBOutputVarInfo(false);
                            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " },
                                                                new IPBValue[] { ls_action_type }),
                                                task_name_outputs),
                                new IPBValue[] { ls_action_type },
                                task_name_values,
                                new PBDataType[] { PBDataType.String },
                                c__traveller.GetCurrentApplication().sqlca);
                            action_name = (PBString)task_name_values[0];
                            if ((bool)PBSystemFunctions.IsNull((PBAny)action_name)) {
                                action_name = new PBString("");
                            }
                            ((PBExtObject)lds_notes.Object)[new PBString("action_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)action_name;
                        }
                        ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Task");
                    } else {
                        ((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Request");
                    }
                }
            } while ((bool)!(notes_db.SQLCode != (PBLong)new PBInt(0)));
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_escalate);
            // Fourth source: sr_message rows of the request that are not tied to a comment. Each
            // becomes a Message row with action_id 0, reason "Message", the subject as
            // description, the body as notes and the sent time as note_datetime.
            c_message = new DBCursor("__DBVARPrefix_c6", new string[] { "select message_id,responsible_code,sent_by_responsible_code,message_txt,subject_txt,sent_time,read_ind    from sr_message    where request_id = ", " and (comment_id is null or comment_id = 0)" }, new IPBValue[] { request_id }, notes_db);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_message);
            do {
                // message_id lands in note_id. The sender and recipient codes are held apart so
                // that both names can be looked up.
                IPBValue[] message_values = new IPBValue[7];
                message_values[0] = note_id;
                message_values[1] = ls_officer_code;
                message_values[2] = ls_sender_code;
                message_values[3] = ls_message_txt;
                message_values[4] = ls_subject;
                message_values[5] = ldt_escalate_time;
                message_values[6] = ls_read_ind;
                DBOutputVarInfo[] message_outputs = new DBOutputVarInfo[7];
                message_outputs[0] = new DBOutputVarInfo(false);
                message_outputs[1] = new DBOutputVarInfo(false);
                message_outputs[2] = new DBOutputVarInfo(false);
                message_outputs[3] = new DBOutputVarInfo(false);
                message_outputs[4] = new DBOutputVarInfo(false);
                message_outputs[5] = new DBOutputVarInfo(false);
                message_outputs[6] = new DBOutputVarInfo(false);
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                         c_message,
                         new DBStatement(message_outputs,
                                        DBFetchDirection.Next),
                         new PBDataType[] { PBDataType.Long,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.DateTime,
                                         PBDataType.String },
                         message_values);
                note_id = (PBLong)message_values[0];
                ls_officer_code = (PBString)message_values[1];
                ls_sender_code = (PBString)message_values[2];
                ls_message_txt = (PBString)message_values[3];
                ls_subject = (PBString)message_values[4];
                ldt_escalate_time = (PBDateTime)message_values[5];
                ls_read_ind = (PBString)message_values[6];
                if ((bool)(notes_db.SQLCode == (PBLong)new PBInt(0))) {
                    found_at = lds_notes.InsertRow((PBLong)new PBInt(0));
                    ((PBExtObject)lds_notes.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)request_id;
                    ((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBInt(0);
                    ((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Message");
                    ((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("message");
                    ((PBExtObject)lds_notes.Object)[new PBString("reason"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)new PBString("Message");
                    ((PBExtObject)lds_notes.Object)[new PBString("note_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)note_id;
                    ((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ldt_escalate_time;
                    ((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_message_txt;
                    ((PBExtObject)lds_notes.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_subject;
                    ls_officer_name = new PBString("");
                    ls_description1 = new PBString("");
                    ls_description2 = new PBString("");
                    ls_mail_id = new PBString("");
                    // officer_name is the sender (sent_by_responsible_code), formatted as given
                    // names, a space and the surname, followed by "(mail_id)" when a mail id
                    // exists.
                    IPBValue[] message_sender_values = new IPBValue[3];
                    message_sender_values[0] = ls_description1;
                    message_sender_values[1] = ls_description2;
                    message_sender_values[2] = ls_mail_id;
                    DBOutputVarInfo[] message_sender_outputs = new DBOutputVarInfo[3];
                    message_sender_outputs[0] = new DBOutputVarInfo(false);
                    message_sender_outputs[1] = new DBOutputVarInfo(false);
                    message_sender_outputs[2] = new DBOutputVarInfo(false);
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                        new DBStatement(new DBStatement(new string[] { "select surname,given_names,mail_id     from sr_responsible    where responsible_code = ", " " },
                                                        new IPBValue[] { ls_sender_code }),
                                        message_sender_outputs),
                        new IPBValue[] { ls_sender_code },
                        message_sender_values,
                        new PBDataType[] { PBDataType.String,
                                        PBDataType.String,
                                        PBDataType.String },
                        c__traveller.GetCurrentApplication().sqlca);
                    ls_description1 = (PBString)message_sender_values[0];
                    ls_description2 = (PBString)message_sender_values[1];
                    ls_mail_id = (PBString)message_sender_values[2];
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_description1)) {
                        ls_description1 = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_description2)) {
                        ls_description2 = new PBString("");
                    }
                    ls_officer_name = ls_description2 + new PBString(" ") + ls_description1;
                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_mail_id) | ls_mail_id == new PBString(""))) {
                        ls_officer_name += new PBString("(") + ls_mail_id + new PBString(")");
                    }
                    ((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_officer_name;
                    // The name and mail variables are cleared before the recipient lookup, so its
                    // slots are seeded with empty strings instead of the sender's values.
                    ls_officer_name = new PBString("");
                    ls_description1 = new PBString("");
                    ls_description2 = new PBString("");
                    ls_mail_id = new PBString("");
                    // sent_to is the recipient (responsible_code), formatted the same way from a
                    // second sr_responsible lookup.
                    IPBValue[] recipient_values = new IPBValue[3];
                    recipient_values[0] = ls_description1;
                    recipient_values[1] = ls_description2;
                    recipient_values[2] = ls_mail_id;
                    DBOutputVarInfo[] recipient_outputs = new DBOutputVarInfo[3];
                    recipient_outputs[0] = new DBOutputVarInfo(false);
                    recipient_outputs[1] = new DBOutputVarInfo(false);
                    recipient_outputs[2] = new DBOutputVarInfo(false);
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                        new DBStatement(new DBStatement(new string[] { "select surname,given_names,mail_id     from sr_responsible    where responsible_code = ", " " },
                                                        new IPBValue[] { ls_officer_code }),
                                        recipient_outputs),
                        new IPBValue[] { ls_officer_code },
                        recipient_values,
                        new PBDataType[] { PBDataType.String,
                                        PBDataType.String,
                                        PBDataType.String },
                        c__traveller.GetCurrentApplication().sqlca);
                    ls_description1 = (PBString)recipient_values[0];
                    ls_description2 = (PBString)recipient_values[1];
                    ls_mail_id = (PBString)recipient_values[2];
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_description1)) {
                        ls_description1 = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_description2)) {
                        ls_description2 = new PBString("");
                    }
                    ls_officer_name = ls_description2 + new PBString(" ") + ls_description1;
                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_mail_id) | ls_mail_id == new PBString(""))) {
                        ls_officer_name += new PBString("(") + ls_mail_id + new PBString(")");
                    }
                    ((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { found_at })] = (PBAny)ls_officer_name;
                }
            } while ((bool)!(notes_db.SQLCode != (PBLong)new PBInt(0)));
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_message);
            }
            // The output pass runs only when at least one row was collected. total_notes is the
            // row count, and sorting on note_datetime descending puts the newest entry at
            // notes_dets[1].
            if ((bool)(lds_notes.RowCount() > (PBLong)new PBInt(0))) {
                notes_details.total_notes = lds_notes.RowCount();
                lds_notes.SetSort(new PBString("note_datetime desc"));
                lds_notes.Sort();
                c__notes_details note_row;
                // For each sorted row, the columns are copied into notes_dets[counter]. Every
                // access goes through Extend(counter), so the element exists before its first
                // field is written. The officer_name column is exposed as officer.
                for (counter = (PBLong)new PBInt(1); (bool)(counter <= lds_notes.RowCount()); counter += (PBLong)1) {
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.request_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.action_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.note_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.note_datetime = (PBDateTime)((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.officer = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    // Note text is Base64-encoded with f_encode_base64_string before it is stored.
                    // Later overwrites of notes or comments are encoded the same way, so every
                    // text field of the result uses one encoding.
                    note_row.notes = c__f_encode_base64_string.f_encode_base64_string((PBString)((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True]);
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.reason = (PBString)((PBExtObject)lds_notes.Object)[new PBString("reason"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.sent_to = (PBString)((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.document_path = (PBString)((PBExtObject)lds_notes.Object)[new PBString("document_path"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.description = (PBString)((PBExtObject)lds_notes.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.action_name = (PBString)((PBExtObject)lds_notes.Object)[new PBString("action_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.notified = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notified"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.note_code = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.created_from = (PBString)((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.notify_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.officer_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    // ls_note_text keeps the unencoded text for the reassign merge at the end of
                    // the row. action_id is reloaded from the row so that the attachment and log
                    // queries below filter on this row's task, not on a value left by an earlier
                    // loop.
                    ls_note_text = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    ls_code = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    action_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    ls_note_datetime = Sybase.PowerBuilder.PBSystemFunctions.String(((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True], new PBString("yyyy-mm-dd hh:mm"));
                    note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                    note_row.note_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("note_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    note_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("note_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    ls_note_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    // Rows are routed on note_type and note_id. Notes with a positive note_id are
                    // comments and get attachments and a notification log by comment_id. Notes
                    // without a note_id are attachment rows. Notification rows without a note_id
                    // get a single notification entry. Any remaining row goes to the
                    // email-attachment check by log type.
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTES") & note_id > (PBLong)new PBInt(0))) {
                        counter_no_attachment = (PBLong)new PBInt(0);
                        // The comment's attachments are matched on request, action and comment_id
                        // = note_id. Each fetched row fills the next attach_dets entry, with
                        // doc_name as document_path and note_desc as attachment_description.
                        c_attach = new DBCursor("__DBVARPrefix_c11",
                            new string[] { "select note_desc,doc_name from sr_new_attach    where request_id = ", "    and action_id = ", "    and comment_id = ", " " },
                            new IPBValue[] { request_id, action_id, note_id },
                            c__traveller.GetCurrentApplication().sqlca);
                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_attach);
                        do {
                            IPBValue[] attach_desc_values = new IPBValue[2];
                            attach_desc_values[0] = ls_note_desc;
                            attach_desc_values[1] = ls_doc_name;
                            DBOutputVarInfo[] attach_desc_outputs = new DBOutputVarInfo[2];
                            attach_desc_outputs[0] = new DBOutputVarInfo(false);
                            attach_desc_outputs[1] = new DBOutputVarInfo(false);
                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                     c_attach,
                                     new DBStatement(attach_desc_outputs,
                                                    DBFetchDirection.Next),
                                     new PBDataType[] { PBDataType.String,
                                                     PBDataType.String },
                                     attach_desc_values);
                            ls_note_desc = (PBString)attach_desc_values[0];
                            ls_doc_name = (PBString)attach_desc_values[1];
                            // This cursor was declared on SQLCA, so the row test and the loop exit
                            // read SQLCA's SQLCode, not notes_db's.
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                                counter_no_attachment++;
                                ((c__attach_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets.Extend((int)counter_no_attachment)]).document_path = ls_doc_name;
                                ((c__attach_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets.Extend((int)counter_no_attachment)]).attachment_description = ls_note_desc;
                            }
                        } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_attach);
                        // The same counter is reset so it can number the notification entries
                        // built from the comment's log rows, starting again at 1.
                        counter_no_attachment = (PBLong)new PBInt(0);
                        ls_prev_responsible = new PBString("");
                        ls_notify_type = new PBString("");
                        // ls_officer_name starts from the row's officer text so that the sender's
                        // mail id can be appended to it once, when the first recipient is reached.
                        ls_officer_name = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                        ls_mail_id = new PBString("");
                        // The log entries tied to this comment are read ordered by
                        // responsible_code, which keeps all rows for one recipient adjacent. The
                        // merge below compares each row only with the one before it, so it depends
                        // on this order.
                        c_note = new DBCursor("__DBVARPrefix_c12",
                            new string[] { "select responsible_code,officer_type,sent_to,notify_attach,sender_code,sent_from from sr_escalate_log    where request_id = ", "    and action_id = ", "    and comment_id = ", "    order by responsible_code " },
                            new IPBValue[] { request_id, action_id, note_id },
                            notes_db);
                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_note);
                        do {
                            IPBValue[] log_values = new IPBValue[6];
                            log_values[0] = ls_responsible_code;
                            log_values[1] = ls_officer_type;
                            log_values[2] = ls_sent_to;
                            log_values[3] = ls_notify_attach;
                            log_values[4] = ls_sender_code;
                            log_values[5] = ls_full_sent_from;
                            DBOutputVarInfo[] log_outputs = new DBOutputVarInfo[6];
                            log_outputs[0] = new DBOutputVarInfo(false);
                            log_outputs[1] = new DBOutputVarInfo(false);
                            log_outputs[2] = new DBOutputVarInfo(false);
                            log_outputs[3] = new DBOutputVarInfo(false);
                            log_outputs[4] = new DBOutputVarInfo(false);
                            log_outputs[5] = new DBOutputVarInfo(false);
                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                     c_note,
                                     new DBStatement(log_outputs,
                                                    DBFetchDirection.Next),
                                     new PBDataType[] { PBDataType.String,
                                                     PBDataType.String,
                                                     PBDataType.String,
                                                     PBDataType.String,
                                                     PBDataType.String,
                                                     PBDataType.String },
                                     log_values);
                            ls_responsible_code = (PBString)log_values[0];
                            ls_officer_type = (PBString)log_values[1];
                            ls_sent_to = (PBString)log_values[2];
                            ls_notify_attach = (PBString)log_values[3];
                            ls_sender_code = (PBString)log_values[4];
                            ls_full_sent_from = (PBString)log_values[5];
                            if ((bool)(notes_db.SQLCode == (PBLong)new PBInt(0))) {
                                // For customer (D) and external (X) entries, the sent_to text
                                // replaces the responsible code as the grouping key, and the same
                                // text is shown as the recipient.
                                if ((bool)(ls_officer_type == new PBString("D") | ls_officer_type == new PBString("X"))) {
                                    ls_responsible_code = ls_sent_to;
                                }
                                // A key that differs from the previous one starts a new
                                // notification_dets entry, while a repeat only extends
                                // reason_sent. For ordered rows R1 by mail, R1 by mobile and R2 by
                                // mail, entry 1 gets "EMAIL/SMS" and entry 2 gets "EMAIL".
                                if ((bool)(ls_prev_responsible != ls_responsible_code)) {
                                    counter_no_attachment++;
                                    cnt = (PBLong)new PBInt(0);
                                    // Only for the first recipient, the sender's mail id from
                                    // sr_responsible is appended in parentheses to the note's
                                    // officer text, and the text is written back: "A B" with mail
                                    // "ab" becomes "A B(ab)". Later recipients leave it as it is.
                                    if ((bool)(counter_no_attachment == (PBLong)new PBInt(1))) {
                                        IPBValue[] mail_values = new IPBValue[1];
                                        mail_values[0] = ls_mail_id;
                                        DBOutputVarInfo[] mail_outputs = new DBOutputVarInfo[1];
                                        mail_outputs[0] = new DBOutputVarInfo(false);
                                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                            new DBStatement(new DBStatement(new string[] { "select mail_id     from sr_responsible    where responsible_code = ", " " },
                                                                            new IPBValue[] { ls_sender_code }),
                                                            mail_outputs),
                                            new IPBValue[] { ls_sender_code },
                                            mail_values,
                                            new PBDataType[] { PBDataType.String },
                                            c__traveller.GetCurrentApplication().sqlca);
                                        ls_mail_id = (PBString)mail_values[0];
                                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_mail_id) | ls_mail_id == new PBString(""))) {
                                            ls_officer_name += new PBString("(") + ls_mail_id + new PBString(")");
                                            ((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).officer = ls_officer_name;
                                        }
                                    }
                                    // The recipient shown is the raw sent_to text for D and X
                                    // entries, and otherwise the officer name looked up from the
                                    // responsible code.
                                    if ((bool)(ls_officer_type == new PBString("D") | ls_officer_type == new PBString("X"))) {
                                        ls_officer = ls_sent_to;
                                    } else {
                                        ls_officer = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_responsible_code);
                                    }
                                    ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).sent_to = ls_officer;
                                    // generic_from_email is "Y" only when sent_from is non-empty
                                    // and contains one of the two configured from-email values,
                                    // ignoring case. It is "N" for a null or empty sent_from and
                                    // when neither value is found.
                                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_full_sent_from) | ls_full_sent_from == new PBString(""))) {
                                        counter_char = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_full_sent_from), Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_notify_from_email));
                                        if ((bool)(counter_char == (PBLong)new PBInt(0))) {
                                            counter_char = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_full_sent_from), Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_notify_by_usage));
                                        }
                                        if ((bool)(counter_char == (PBLong)new PBInt(0))) {
                                            ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).generic_from_email = new PBString("N");
                                        } else {
                                            ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).generic_from_email = new PBString("Y");
                                        }
                                    } else {
                                        ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).generic_from_email = new PBString("N");
                                    }
                                    // The stored officer_type letter is mapped to the same labels
                                    // as on the notification rows, but here it is compared as
                                    // stored. A letter outside the table, including a lowercase
                                    // one, passes through unchanged.
                                    ls_case_code = ls_officer_type;
                                    if ((bool)(ls_case_code == new PBString("A"))) {
                                        ls_officer_type = new PBString("Action");
                                    } else if ((bool)(ls_case_code == new PBString("R"))) {
                                        ls_officer_type = new PBString("Responsible");
                                    } else if ((bool)(ls_case_code == new PBString("S"))) {
                                        ls_officer_type = new PBString("Supervisor");
                                    } else if ((bool)(ls_case_code == new PBString("I"))) {
                                        ls_officer_type = new PBString("Input");
                                    } else if ((bool)(ls_case_code == new PBString("O"))) {
                                        ls_officer_type = new PBString("Other");
                                    } else if ((bool)(ls_case_code == new PBString("E"))) {
                                        ls_officer_type = new PBString("Escalation");
                                    } else if ((bool)(ls_case_code == new PBString("M"))) {
                                        ls_officer_type = new PBString("Sender");
                                    } else if ((bool)(ls_case_code == new PBString("X"))) {
                                        ls_officer_type = new PBString("External");
                                    } else if ((bool)(ls_case_code == new PBString("P"))) {
                                        ls_officer_type = new PBString("Adhoc");
                                    } else if ((bool)(ls_case_code == new PBString("N"))) {
                                        ls_officer_type = new PBString("Notify");
                                    } else if ((bool)(ls_case_code == new PBString("B"))) {
                                        ls_officer_type = new PBString("Insurance");
                                    } else if ((bool)(ls_case_code == new PBString("C"))) {
                                        ls_officer_type = new PBString("Provider");
                                    } else if ((bool)(ls_case_code == new PBString("D"))) {
                                        ls_officer_type = new PBString("Customer");
                                    } else if ((bool)(ls_case_code == new PBString("F"))) {
                                        ls_officer_type = new PBString("Officer");
                                    }
                                    ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).officer_type = ls_officer_type;
                                    // A new recipient's channel starts as SMS or EMAIL, decided by
                                    // the "MOBILE NO" test on its sent_to text.
                                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > (PBLong)new PBInt(0))) {
                                        ls_notify_type = new PBString("SMS");
                                    } else {
                                        ls_notify_type = new PBString("EMAIL");
                                    }
                                    IPBValue[] count_values = new IPBValue[1];
                                    count_values[0] = cnt;
                                    DBOutputVarInfo[] count_outputs = new DBOutputVarInfo[1];
                                    count_outputs[0] = new DBOutputVarInfo(false);
                                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                        new DBStatement(new DBStatement(new string[] { "select count (message_id)    from sr_message    where request_id = ", "    and responsible_code = ", "    and comment_id = ", " " },
                                                                        new IPBValue[] { request_id, ls_sent_to, ll_comment_id }),
                                                        count_outputs),
                                        new IPBValue[] { request_id, ls_sent_to, ll_comment_id },
                                        count_values,
                                        new PBDataType[] { PBDataType.Long },
                                        c__traveller.GetCurrentApplication().sqlca);
                                    cnt = (PBLong)count_values[0];
                                    if ((bool)(cnt > (PBLong)new PBInt(0))) {
                                        ls_notify_type += new PBString("/ Message");
                                    }
                                } else {
                                    // A repeated recipient appends the channel of this row after a
                                    // "/", so each log row adds one channel to the merged entry's
                                    // reason_sent.
                                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > (PBLong)new PBInt(0))) {
                                        ls_temp = new PBString("SMS");
                                    } else {
                                        ls_temp = new PBString("EMAIL");
                                    }
                                    ls_notify_type += new PBString("/") + ls_temp;
                                }
                                ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).reason_sent = ls_notify_type;
                                // The grouping key is updated after every fetched row, so the next
                                // row is compared with this recipient.
                                ls_prev_responsible = ls_responsible_code;
                                // notify_attach holds document names separated by "|". f_get_token
                                // takes ls_remaining by reference, and the loop runs until it is
                                // empty. Each non-empty token is stored as the next element of the
                                // current entry's attachments: "a.pdf|b.pdf" gives attachments[1]
                                // "a.pdf" and attachments[2] "b.pdf".
                                if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_notify_attach) | ls_notify_attach == new PBString(""))) {
                                    ls_remaining = ls_notify_attach;
                                    counter_ctl = (PBLong)new PBInt(0);
                                    while ((bool)(ls_remaining != new PBString(""))) {
                                        ls_temp = c__f_get_token.f_get_token(ref ls_remaining, new PBString("|"));
                                        if ((bool)(ls_temp != new PBString(""))) {
                                            counter_ctl++;
                                            ((Sybase.PowerBuilder.PBArray)((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).attachments)[((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend((int)counter_no_attachment)]).attachments.Extend((int)counter_ctl)] = ls_temp;
                                        }
                                    }
                                }
                            }
                        } while ((bool)!(notes_db.SQLCode != (PBLong)new PBInt(0)));
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_note);
                    } else {
                        // Attachment rows, which are Notes without a note_id, get their documents
                        // from sr_new_attach by request, action and a note_time equal to the row's
                        // note_datetime. That time is read back from the notes_dets entry already
                        // filled above, and this cursor also runs on SQLCA.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTES") & (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)note_id) | note_id == (PBLong)new PBInt(0)))) {
                            counter_no_attachment = (PBLong)new PBInt(0);
                            ldt_note_datetime = ((c__notes_details)((PBArray)notes_details.notes_dets)[counter]).note_datetime;
                            c_note_attach = new DBCursor("__DBVARPrefix_c14",
                                new string[] { "select note_desc,doc_name from sr_new_attach    where request_id = ", "    and action_id = ", "    and note_time = ", " " },
                                new IPBValue[] { request_id, action_id, ldt_note_datetime },
                                c__traveller.GetCurrentApplication().sqlca);
                            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_note_attach);
                            do {
                                IPBValue[] note_attach_values = new IPBValue[2];
                                note_attach_values[0] = ls_note_desc;
                                note_attach_values[1] = ls_doc_name;
                                DBOutputVarInfo[] note_attach_outputs = new DBOutputVarInfo[2];
                                note_attach_outputs[0] = new DBOutputVarInfo(false);
                                note_attach_outputs[1] = new DBOutputVarInfo(false);
                                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                         c_note_attach,
                                         new DBStatement(note_attach_outputs,
                                                        DBFetchDirection.Next),
                                         new PBDataType[] { PBDataType.String,
                                                         PBDataType.String },
                                         note_attach_values);
                                ls_note_desc = (PBString)note_attach_values[0];
                                ls_doc_name = (PBString)note_attach_values[1];
                                // Each fetched document becomes the next attach_dets entry,
                                // numbered from 1, with its doc_name and note_desc.
                                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                                    counter_no_attachment++;
                                    ((c__attach_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets.Extend((int)counter_no_attachment)]).document_path = ls_doc_name;
                                    ((c__attach_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets.Extend((int)counter_no_attachment)]).attachment_description = ls_note_desc;
                                }
                            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_note_attach);
                        } else {
                            // A notification row without a note_id becomes one notification_dets
                            // entry at index 1, built from the row's own columns. These are
                            // escalate_time, the SMS or EMAIL channel, sent_to, officer_name as
                            // sent_by, the Base64-encoded text as comments, and the officer_type
                            // label.
                            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTIFICATION") & (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)note_id) | note_id == (PBLong)new PBInt(0)))) {
                                note_row = (c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)];
                                // generic_email, set when the notification row was built, becomes
                                // the note's generic_from_email.
                                note_row.generic_from_email = (PBString)((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                ls_note_time = new PBString("");
                                // ls_note_time is the row time formatted "yyyy-mm-dd hh:mm", where
                                // mm after hh means minutes in PowerBuilder formats. This is the
                                // same 16-character form that convert(char(16), …, 120) produces
                                // in the queries, so times match to the minute.
                                ls_note_time = Sybase.PowerBuilder.PBSystemFunctions.String(((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True], new PBString("yyyy-mm-dd hh:mm"));
                                counter_ctl = (PBLong)new PBInt(0);
                                // The "|"-separated notify_attach list is written twice: as
                                // document_path entries in the note's attach_dets, and below as
                                // the attachments of notification entry 1.
                                ls_notify_attach = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notify_attach"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_notify_attach) | ls_notify_attach == new PBString(""))) {
                                    ls_remaining = ls_notify_attach;
                                    while ((bool)(ls_remaining != new PBString(""))) {
                                        ls_temp = c__f_get_token.f_get_token(ref ls_remaining, new PBString("|"));
                                        if ((bool)(ls_temp != new PBString(""))) {
                                            counter_ctl++;
                                            ((c__attach_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets.Extend((int)counter_ctl)]).document_path = ls_temp;
                                        }
                                    }
                                }
                                // sent_to is read back so that the "MOBILE NO" test can give
                                // notification entry 1 its SMS or EMAIL reason_sent.
                                ls_sent_to = (PBString)((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > (PBLong)new PBInt(0))) {
                                    ls_notify_type = new PBString("SMS");
                                } else {
                                    ls_notify_type = new PBString("EMAIL");
                                }
                                ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).escalate_time = (PBDateTime)((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).reason_sent = ls_notify_type;
                                ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).sent_to = (PBString)((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).sent_by = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).comments = c__f_encode_base64_string.f_encode_base64_string((PBString)((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True]);
                                ((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).officer_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_notify_attach) | ls_notify_attach == new PBString(""))) {
                                    ls_remaining = ls_notify_attach;
                                    counter_ctl = (PBLong)new PBInt(0);
                                    while ((bool)(ls_remaining != new PBString(""))) {
                                        ls_temp = c__f_get_token.f_get_token(ref ls_remaining, new PBString("|"));
                                        if ((bool)(ls_temp != new PBString(""))) {
                                            counter_ctl++;
                                            ((Sybase.PowerBuilder.PBArray)((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).attachments)[((c__notification_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notification_dets.Extend(1)]).attachments.Extend((int)counter_ctl)] = ls_temp;
                                        }
                                    }
                                }
                            } else {
                                // For the log types listed, attachments filed with note_code
                                // EMAILNOT (the rows skipped from the first cursor) are added to
                                // attach_dets when their note_time matches ls_note_time to the
                                // minute. Each gets the description "Attach from Email".
                                ls_log_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("log_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                                ls_case_code = ls_log_type;
                                if ((bool)(ls_case_code == new PBString("A") | ls_case_code == new PBString("H") | ls_case_code == new PBString("K") | ls_case_code == new PBString("S") | ls_case_code == new PBString("W") | ls_case_code == new PBString("V") | ls_case_code == new PBString("5") | ls_case_code == new PBString("7") | ls_case_code == new PBString("8") | ls_case_code == new PBString("9") | ls_case_code == new PBString("0"))) {
                                    c_email_attach = new DBCursor("__DBVARPrefix_c13",
                                        new string[] { "select doc_name from sr_new_attach    where request_id = ", "    and action_id = ", "    and convert (char (16),note_time,120)= ", "    and upper (note_code)= 'EMAILNOT' " },
                                        new IPBValue[] { request_id, action_id, ls_note_time },
                                        notes_db);
                                    PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_email_attach);
                                    do {
                                        IPBValue[] email_doc_values = new IPBValue[1];
                                        email_doc_values[0] = ls_email_doc;
                                        DBOutputVarInfo[] email_doc_outputs = new DBOutputVarInfo[1];
                                        email_doc_outputs[0] = new DBOutputVarInfo(false);
                                        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                                 c_email_attach,
                                                 new DBStatement(email_doc_outputs,
                                                                DBFetchDirection.Next),
                                                 new PBDataType[] { PBDataType.String },
                                                 email_doc_values);
                                        ls_email_doc = (PBString)email_doc_values[0];
                                        // This cursor is on notes_db, so both the row test and the
                                        // loop exit read notes_db.SQLCode.
                                        if ((bool)(notes_db.SQLCode == (PBLong)new PBInt(0))) {
                                            counter_ctl++;
                                            ((c__attach_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets.Extend((int)counter_ctl)]).document_path = ls_email_doc;
                                            ((c__attach_details)((PBArray)((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets)[((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).attach_dets.Extend((int)counter_ctl)]).attachment_description = new PBString("Attach from Email");
                                        }
                                    } while ((bool)!(notes_db.SQLCode != (PBLong)new PBInt(0)));
                                    PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_email_attach);
                                }
                            }
                        }
                    }
                    // log_type is read for every row. Rows that never got a log type, which are
                    // notes and messages, do not match "J".
                    ls_log_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("log_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { counter }), Sybase.PowerBuilder.PBBoolean.True];
                    // Log type J entries are joined with a REASSIGN comment keyed by ls_suffix,
                    // whose key_time must match the row's minute. When one is found, the output
                    // text becomes the original note text, ". ", and the comment. It is re-encoded
                    // in Base64 and replaces the notes value set earlier: "Moved" and "to B" give
                    // "Moved. to B".
                    if ((bool)(ls_log_type == new PBString("J"))) {
                        if ((bool)(action_id > (PBLong)new PBInt(0))) {
                            // ls_suffix has the key_code form used by sr_comments: the action id
                            // as text for task entries, the request id as text otherwise.
                            ls_suffix = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)action_id);
                        } else {
                            ls_suffix = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)request_id);
                        }
                        ls_remaining = new PBString("");
                        IPBValue[] reassign_values = new IPBValue[1];
                        reassign_values[0] = ls_remaining;
                        DBOutputVarInfo[] reassign_outputs = new DBOutputVarInfo[1];
                        reassign_outputs[0] = new DBOutputVarInfo(false);
                        // top 1 takes a single comment when several REASSIGN rows share the key
                        // and the minute. This SELECT runs on notes_db, which every cursor has
                        // finished with by this point.
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[] { "select top 1 comment_txt     from sr_comments    where key_code = ", "    and upper (key_type)= 'REASSIGN'    and convert (char (16),key_time,120)= ", " " },
                                                            new IPBValue[] { ls_suffix, ls_note_time }),
                                            reassign_outputs),
                            new IPBValue[] { ls_suffix, ls_note_time },
                            reassign_values,
                            new PBDataType[] { PBDataType.String },
                            notes_db);
                        ls_remaining = (PBString)reassign_values[0];
                        // A null or empty reassign comment leaves the encoded notes value
                        // unchanged.
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_remaining) | ls_remaining == new PBString(""))) {
                            ls_remaining = ls_note_text + new PBString(". ") + ls_remaining;
                            ((c__notes_details)((PBArray)notes_details.notes_dets)[notes_details.notes_dets.Extend((int)counter)]).notes = c__f_encode_base64_string.f_encode_base64_string(ls_remaining);
                        }
                    }
                }
            }
            // SQLCA is stopped only when the login message does not contain "database", found with
            // a case-sensitive Pos. notes_db, which was started at the top of this branch, is
            // stopped regardless.
            PBLong database_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new PBString("database"));
            if ((bool)(database_pos == (PBLong)new PBInt(0))) {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, notes_db);
        }
        // The same notes_details instance is returned on every path. After a failed login it
        // carries only the status and message.
        return notes_details;
    }
}
