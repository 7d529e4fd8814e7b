/*
 * Builds the activity history for one request and returns it as a c__notes_list. Comments on the
 * request and its comment tasks are collected into a d_notes_list datastore, along with
 * notifications sent for it. The rows are sorted newest first and copied into nested note,
 * attachment and notification arrays. uo_get_portal_activities does all the work, and the private
 * helpers wrap PBSQL select, cursor and fetch calls and datastore item access so each query takes
 * a few lines. Two transactions are used: sqlca for single-row lookups and some attachment
 * cursors, and ltr_portal, copied from sqlca's connection settings, for the main cursors. Each
 * fetch loop reads the SQLCode of the transaction its cursor was opened on, so that pairing must
 * be kept when a query moves.
 */
#pragma warning disable 109
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[Sybase.PowerBuilder.PBGroup("nvo_notes", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_notes : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Short aliases for the type arrays passed to SelectInto and FetchInto. Each array must list
    /// one type per output value, in the order of the selected columns.
    /// </summary>
    private const PBDataType DataTypeDateTime = PBDataType.DateTime;
    private const PBDataType DataTypeLong = PBDataType.Long;
    private const PBDataType DataTypeString = PBDataType.String;
    private const DBFetchDirection FetchNext = DBFetchDirection.Next;

    #region Function Members
    /// <summary>
    /// Works in three phases. First, comment rows from sr_comments and notification rows from
    /// sr_escalate_log are appended to lds_notes. Then those rows are sorted by note_datetime,
    /// newest first. Finally, each sorted row is copied into notes_dets, adding attachments,
    /// grouped recipients and reassign text. Result order is therefore sort order, not fetch order.
    /// When neither cursor yields a row, the list is returned with no notes and total_notes never
    /// assigned.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uo_get_portal_activities", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual new global::c__notes_list uo_get_portal_activities(Sybase.PowerBuilder.PBLong request_id) {
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_note_id = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_comment_id = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_message_comment_id = PBLong.DefaultValue;
        PBLong ll_message_count = PBLong.DefaultValue;
        PBLong ll_attach_count = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_officer_name = PBString.DefaultValue;
        PBString ls_system_type = PBString.DefaultValue;
        PBString ls_entity = PBString.DefaultValue;
        PBString ls_action_label = PBString.DefaultValue;
        PBString ls_officer_label = PBString.DefaultValue;
        PBString ls_comment_txt = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBString ls_note_text = PBString.DefaultValue;
        PBString ls_key_code = PBString.DefaultValue;
        PBString ls_key_type = PBString.DefaultValue;
        PBString ls_key_class = PBString.DefaultValue;
        PBString ls_reason_assigned = PBString.DefaultValue;
        PBString ls_assign_name = PBString.DefaultValue;
        PBString ls_officer_type = PBString.DefaultValue;
        PBString ls_log_type = PBString.DefaultValue;
        PBString ls_auto_ind = PBString.DefaultValue;
        PBString ls_sender_code = PBString.DefaultValue;
        PBString ls_sent_from = PBString.DefaultValue;
        PBString ls_sent_to = PBString.DefaultValue;
        PBString ls_note_type = PBString.DefaultValue;
        PBString ls_notify_code = PBString.DefaultValue;
        PBString ls_received_by = PBString.DefaultValue;
        PBString ls_notify_attach = PBString.DefaultValue;
        PBString ls_note_name = PBString.DefaultValue;
        PBString ls_note_time = PBString.DefaultValue;
        PBString ls_prev_notify_code = PBString.DefaultValue;
        PBString ls_notify_type = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_mail_id = PBString.DefaultValue;
        PBString ls_doc_path = PBString.DefaultValue;
        PBString ls_customer_from_email = PBString.DefaultValue;
        PBString ls_officer_from_email = PBString.DefaultValue;
        PBDateTime ldt_key_time = PBDateTime.DefaultValue;
        PBDateTime ldt_escalate_time = PBDateTime.DefaultValue;
        PBDateTime ldt_escalate_date = PBDateTime.DefaultValue;
        PBDateTime ldt_request_time = PBDateTime.DefaultValue;
        // The result object. Nothing is written to it until the copy phase after sorting.
        c__notes_list lstr_notes = (c__notes_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list));
        PBTransaction sqlca = c__traveller.GetCurrentApplication().sqlca;

        // The text form of request_id is what sr_comments.key_code is compared with, both in the
        // comment cursor and when deciding whether a comment belongs to the request or to one of
        // its tasks.
        ls_request_id = PBSystemFunctions.String((PBAny)request_id);
        // lds_notes is only a staging table. Rows are inserted and set here but never retrieved,
        // so the d_notes_list column names are the only names SetItem and GetItem may use.
        PBDataStore lds_notes = (PBDataStore)base.CreateInstance(typeof(PBDataStore));
        lds_notes.DataObject = new PBString("d_notes_list");
        lds_notes.SetTransObject(sqlca);
        // The main cursors run on this second transaction, while the single-row lookups inside
        // their loops pass sqlca. A lookup therefore cannot overwrite the ltr_portal.SQLCode that
        // each loop condition reads after its fetch.
        PBTransaction ltr_portal = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
        ltr_portal.DBMS = sqlca.DBMS;
        ltr_portal.Database = sqlca.Database;
        ltr_portal.ServerName = sqlca.ServerName;
        ltr_portal.DBParm = sqlca.DBParm;
        // The portal transaction is started here and stopped by PBSQL.Stop just before the return,
        // so every cursor on ltr_portal must be opened and closed between these two calls.
        PBSQL.Start(SessionHandle(), ltr_portal, c__traveller.GetCurrentApplication().FreeDBLibraries);

        // SYSTEMTYPE defaults to "S" and picks the sr_site_setup row read below. The two
        // from-email settings default to empty and feed GenericFromFlag, which marks notifications
        // sent from a configured system address.
        ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
        ls_customer_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
        ls_officer_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyOfficerSystemFromEmail"), new PBString(""));

        // Site labels are read once per call. Entity and action labels are set to empty when null
        // because they are concatenated into reason text later, where a null would spoil the whole
        // string.
        IPBValue[] site = Values(ls_entity, ls_action_label, ls_officer_label);
        SelectInto(new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, new object[] { ls_system_type }, site, new PBDataType[] { DataTypeString, DataTypeString, DataTypeString }, sqlca);
        ls_entity = Value<PBString>(site[0]);
        ls_action_label = Value<PBString>(site[1]);
        ls_officer_label = Value<PBString>(site[2]);
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_entity)) {
            ls_entity = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_action_label)) {
            ls_action_label = new PBString("");
        }

        IPBValue[] requestInfo = Values(ldt_request_time, ls_received_by);
        SelectInto(new string[] { "select request_time,received_by     from sr_requests    where request_id = ", " " }, new object[] { request_id }, requestInfo, new PBDataType[] { DataTypeDateTime, DataTypeString }, sqlca);
        ldt_request_time = Value<PBDateTime>(requestInfo[0]);
        ls_received_by = Value<PBString>(requestInfo[1]);

        // Comments on the request and its comment tasks
        DBCursor comments = OpenCursor("__DBVARPrefix_c1", new string[] {
            "   SELECT key_id,key_code,key_time,key_type,responsible_code,comment_txt,key_class    FROM sr_comments    where (key_code = ",
            " and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ",
            " and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')" },
            new object[] { ls_request_id, request_id }, ltr_portal);
        // The cursor returns two kinds of comment. Request comments have key_code equal to the
        // request id and class R. Task comments have key_code equal to an action id assigned to
        // this request for reason COMMENT, with class A or Y. REASSIGN entries are excluded from
        // both kinds and are only pulled in later for log type J notifications. The loop fetches
        // first and acts only on SQLCode 0. It then stops on any non-zero code, so end of data and
        // a failed fetch both end it without adding a row.
        do {
            // Values wraps the current variables into the output array. Fetched values are read
            // back from that array on the following lines, so the variables change only through
            // those assignments.
            IPBValue[] comment = Values(ll_note_id, ls_key_code, ldt_key_time, ls_key_type, ls_responsible_code, ls_comment_txt, ls_key_class);
            FetchInto(comments, comment, new PBDataType[] { DataTypeLong, DataTypeString, DataTypeDateTime, DataTypeString, DataTypeString, DataTypeString, DataTypeString });
            ll_note_id = Value<PBLong>(comment[0]);
            ls_key_code = Value<PBString>(comment[1]);
            ldt_key_time = Value<PBDateTime>(comment[2]);
            ls_key_type = Value<PBString>(comment[3]);
            ls_responsible_code = Value<PBString>(comment[4]);
            ls_comment_txt = Value<PBString>(comment[5]);
            ls_key_class = Value<PBString>(comment[6]);
            if ((bool)(ltr_portal.SQLCode == (PBLong)0)) {
                // InsertRow(0) appends after the last row. Comment rows therefore come first and
                // notification rows after them until the sort.
                ll_row = lds_notes.InsertRow((PBLong)0);
                SetItem(lds_notes, ll_row, "request_id", (PBAny)request_id);
                // A key_code equal to the request id, compared in upper case, marks a request
                // comment and gets action_id 0. Any other key_code is treated as an action id. For
                // example, with request 1234, key_code "1234" gives 0 and key_code "5678" gives
                // 5678.
                if ((bool)(PBSystemFunctions.Upper(ls_key_code) != PBSystemFunctions.Upper(ls_request_id))) {
                    SetItem(lds_notes, ll_row, "action_id", (PBAny)PBSystemFunctions.Long((PBAny)ls_key_code));
                    ll_action_id = PBSystemFunctions.Long((PBAny)ls_key_code);
                } else {
                    SetItem(lds_notes, ll_row, "action_id", (PBAny)new PBInt(0));
                    ll_action_id = (PBLong)0;
                }
                SetItem(lds_notes, ll_row, "note_id", (PBAny)ll_note_id);
                SetText(lds_notes, ll_row, "note_type", "Notes");
                SetItem(lds_notes, ll_row, "note_datetime", (PBAny)ldt_key_time);
                SetItem(lds_notes, ll_row, "notes", (PBAny)ls_comment_txt);
                SetText(lds_notes, ll_row, "note_code", "comment");
                // created_from checks the class first and the key type second. A class R entry of
                // type RECEIVED or SENT is shown as "Outlook", while a class A entry of the same
                // type is shown as "Task".
                if ((bool)(ls_key_class == new PBString("Y"))) {
                    SetText(lds_notes, ll_row, "created_from", "Task Completed");
                } else if ((bool)(ls_key_class == new PBString("A"))) {
                    SetText(lds_notes, ll_row, "created_from", "Task");
                } else if (IsMailEntry(ls_key_type)) {
                    SetText(lds_notes, ll_row, "created_from", "Outlook");
                } else {
                    SetText(lds_notes, ll_row, "created_from", "Request");
                }

                // The reason column is derived from key_type, keeping its original case. REOPEN on
                // a request gets the entity label appended, so "Reopen" with entity label E
                // becomes "Reopen E". A completed task gets "Task Completed", and any other class
                // gets " Task" appended.
                if ((bool)(PBSystemFunctions.Upper(ls_key_type) == new PBString("REOPEN"))) {
                    if ((bool)(ls_key_class == new PBString("R"))) {
                        ls_key_type += new PBString(" ") + ls_entity;
                    } else if ((bool)(ls_key_class == new PBString("Y"))) {
                        ls_key_type = new PBString("Task Completed");
                    } else {
                        ls_key_type += new PBString(" Task");
                    }
                } else if ((bool)(PBSystemFunctions.Upper(ls_key_type) == new PBString("SUSPEND") | PBSystemFunctions.Upper(ls_key_type) == new PBString("ACTIVATE"))) {
                    // For SUSPEND or ACTIVATE, a request entry gets " Request" appended and a task
                    // entry gets " Task". For example, "suspend" on class A becomes "suspend
                    // Task".
                    if ((bool)(ls_key_class == new PBString("R"))) {
                        ls_key_type += new PBString(" Request");
                    } else {
                        ls_key_type += new PBString(" Task");
                    }
                } else if (!IsMailEntry(ls_key_type)) {
                    // Other non-mail key types are codes looked up in sr_note_types. A blank name
                    // keeps the raw code as the reason. Mail entries skip this lookup and keep
                    // their type text.
                    ls_note_name = new PBString("");
                    IPBValue[] noteName = Values(ls_note_name);
                    SelectInto(new string[] { "select note_name     from sr_note_types    where note_code = ", " " }, new object[] { ls_key_type }, noteName, new PBDataType[] { DataTypeString }, sqlca);
                    ls_note_name = Value<PBString>(noteName[0]);
                    if (!IsBlank(ls_note_name)) {
                        ls_key_type = ls_note_name;
                    }
                }
                SetItem(lds_notes, ll_row, "reason", (PBAny)ls_key_type);
                // The officer shown for a comment is whoever is recorded as responsible_code on
                // it.
                ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_responsible_code);
                SetItem(lds_notes, ll_row, "officer_name", (PBAny)ls_officer_name);
                // Only task comments get an action name. SetActionName leaves action_name unset
                // when the task has no reason_assigned.
                if ((bool)(ll_action_id > (PBLong)0)) {
                    SetActionName(lds_notes, ll_row, ll_action_id, sqlca, ref ls_reason_assigned, ref ls_assign_name);
                }
            }
        } while ((bool)(ltr_portal.SQLCode == (PBLong)0));
        // Each cursor is closed before the next is opened, which keeps at most one ltr_portal
        // cursor open at a time in this phase.
        CloseCursor(comments);

        // Notifications sent for the request
        DBCursor escalations = OpenCursor("__DBVARPrefix_c2", new string[] {
            "select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from,notify_attach,sent_to    from sr_escalate_log where request_id = ",
            "    and log_type not in ('H')   and officer_type = 'D'    and (comment_id is null or comment_id = 0)" },
            new object[] { request_id }, ltr_portal);
        // Selects direct notifications for the request: officer_type D, log type other than H, and
        // no comment_id. Notifications tied to a comment are read later, per comment, as that
        // note's recipients.
        do {
            IPBValue[] escalation = Values(ll_action_id, ldt_escalate_date, ldt_escalate_time, ls_responsible_code, ls_officer_type, ls_log_type, ls_comment_txt, ls_auto_ind, ls_sender_code, ls_sent_from, ls_notify_attach, ls_sent_to);
            FetchInto(escalations, escalation, new PBDataType[] { DataTypeLong, DataTypeDateTime, DataTypeDateTime, DataTypeString, DataTypeString, DataTypeString, DataTypeString, DataTypeString, DataTypeString, DataTypeString, DataTypeString, DataTypeString });
            ll_action_id = Value<PBLong>(escalation[0]);
            ldt_escalate_date = Value<PBDateTime>(escalation[1]);
            ldt_escalate_time = Value<PBDateTime>(escalation[2]);
            ls_responsible_code = Value<PBString>(escalation[3]);
            ls_officer_type = Value<PBString>(escalation[4]);
            ls_log_type = Value<PBString>(escalation[5]);
            ls_comment_txt = Value<PBString>(escalation[6]);
            ls_auto_ind = Value<PBString>(escalation[7]);
            ls_sender_code = Value<PBString>(escalation[8]);
            ls_sent_from = Value<PBString>(escalation[9]);
            ls_notify_attach = Value<PBString>(escalation[10]);
            ls_sent_to = Value<PBString>(escalation[11]);
            if ((bool)(ltr_portal.SQLCode == (PBLong)0)) {
                ll_row = lds_notes.InsertRow((PBLong)0);
                // "ACTION NOW" is searched for first, then "ACTION COMING DUE", both in the
                // upper-cased text.
                ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_comment_txt), new PBString("ACTION NOW"));
                if ((bool)(ll_pos == (PBLong)0)) {
                    ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_comment_txt), new PBString("ACTION COMING DUE"));
                }
                // The match position only decides whether to replace. The first six characters
                // become "Task", so "Action now due" becomes "Task now due".
                if ((bool)(ll_pos > (PBLong)0)) {
                    ls_comment_txt = PBSystemFunctions.Replace(ls_comment_txt, (PBLong)1, (PBLong)6, new PBString("Task"));
                }
                // "ACTION:" is tried only when neither phrase above was found. The replaced span
                // is then fixed at characters 21 to 26, not taken from ll_pos.
                if ((bool)(ll_pos == (PBLong)0)) {
                    ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_comment_txt), new PBString("ACTION:"));
                    if ((bool)(ll_pos > (PBLong)0)) {
                        ls_comment_txt = PBSystemFunctions.Replace(ls_comment_txt, (PBLong)21, (PBLong)6, new PBString("Task"));
                    }
                }
                SetItem(lds_notes, ll_row, "request_id", (PBAny)request_id);
                SetItem(lds_notes, ll_row, "action_id", (PBAny)ll_action_id);
                // note_datetime takes escalate_time rather than escalate_date. The sort and the
                // minute-level matching in the copy phase both use this value.
                SetItem(lds_notes, ll_row, "note_datetime", (PBAny)ldt_escalate_time);
                SetItem(lds_notes, ll_row, "log_type", (PBAny)ls_log_type);
                SetItem(lds_notes, ll_row, "notes", (PBAny)ls_comment_txt);
                SetText(lds_notes, ll_row, "note_code", "notification");
                SetItem(lds_notes, ll_row, "notify_attach", (PBAny)ls_notify_attach);
                // The code is upper-cased and mapped to a name. An unknown code gives an empty
                // name because the fallback passed is "".
                PBString ls_officer_type_name = OfficerTypeName(PBSystemFunctions.Upper(ls_officer_type), new PBString(""));
                SetItem(lds_notes, ll_row, "officer_type", (PBAny)ls_officer_type_name);
                // The fetched sent_to is replaced by f_rs_get_sent_to's result for this request,
                // action, date and time. That result is what the row shows and what DeliveryType
                // inspects.
                ls_sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((PBDecimal)request_id, (PBDecimal)ll_action_id, ldt_escalate_date, ldt_escalate_time);
                // DeliveryType gives "SMS" when the recipient text contains "mobile no" in any
                // case, and "EMAIL" otherwise.
                ls_notify_type = DeliveryType(ls_sent_to);
                SetItem(lds_notes, ll_row, "notify_type", (PBAny)ls_notify_type);

                // The base reason comes from f_rs_get_notify_type. Log type M then gets the action
                // label appended for a task notification or the entity label for a request one.
                // Log type G gets "Officer " put in front.
                PBString ls_reason = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_log_type, ls_entity, ls_action_label);
                if ((bool)(ls_log_type == new PBString("M"))) {
                    if ((bool)(ll_action_id > (PBLong)0)) {
                        ls_reason += new PBString(" ") + ls_action_label;
                    } else {
                        ls_reason += new PBString(" ") + ls_entity;
                    }
                } else if ((bool)(ls_log_type == new PBString("G"))) {
                    ls_reason = new PBString("Officer ") + ls_reason;
                }
                SetItem(lds_notes, ll_row, "reason", (PBAny)ls_reason);

                PBString ls_sender_name;
                // Engine-sent messages, and any whose sent_from holds an "@", show sent_from as
                // the sender, or sender_code when sent_from is blank. Their generic flag is "Y"
                // when that text contains either configured from-address.
                if ((bool)(PBSystemFunctions.Upper(ls_sender_code) == new PBString("ENGINE") | PBSystemFunctions.Pos(ls_sent_from, new PBString("@")) > (PBLong)0)) {
                    ls_sender_name = ls_sent_from;
                    if (IsBlank(ls_sender_name)) {
                        ls_sender_name = ls_sender_code;
                    }
                    SetItem(lds_notes, ll_row, "generic_email", (PBAny)GenericFromFlag(ls_sender_name, ls_customer_from_email, ls_officer_from_email));
                } else {
                    // Cleared before the responsible lookup so each notification's sender name is
                    // built from this lookup only.
                    ls_surname = new PBString("");
                    ls_given_names = new PBString("");
                    ls_mail_id = new PBString("");
                    IPBValue[] sender = Values(ls_surname, ls_given_names, ls_mail_id);
                    SelectInto(new string[] { "select surname,given_names,mail_id     from sr_responsible    where responsible_code = ", " " }, new object[] { ls_sender_code }, sender, new PBDataType[] { DataTypeString, DataTypeString, DataTypeString }, sqlca);
                    ls_surname = Value<PBString>(sender[0]);
                    ls_given_names = Value<PBString>(sender[1]);
                    ls_mail_id = Value<PBString>(sender[2]);
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname)) {
                        ls_surname = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names)) {
                        ls_given_names = new PBString("");
                    }
                    // The display name is given names, a space, then surname, with the mail id in
                    // brackets when present. For example, given names G, surname S and mail id m
                    // give "G S(m)". Named senders always get generic flag "N".
                    ls_sender_name = ls_given_names + new PBString(" ") + ls_surname;
                    if (!IsBlank(ls_mail_id)) {
                        ls_sender_name += new PBString("(") + ls_mail_id + new PBString(")");
                    }
                    SetText(lds_notes, ll_row, "generic_email", "N");
                }
                SetItem(lds_notes, ll_row, "sent_to", (PBAny)ls_sent_to);
                SetItem(lds_notes, ll_row, "officer_name", (PBAny)ls_sender_name);
                SetText(lds_notes, ll_row, "note_type", "Notification");
                // Notifications on a task get the task's action name and "Task" as created_from.
                // Request-level ones get "Request".
                if ((bool)(ll_action_id > (PBLong)0)) {
                    SetActionName(lds_notes, ll_row, ll_action_id, sqlca, ref ls_reason_assigned, ref ls_assign_name);
                    SetText(lds_notes, ll_row, "created_from", "Task");
                } else {
                    SetText(lds_notes, ll_row, "created_from", "Request");
                }
            }
        } while ((bool)(ltr_portal.SQLCode == (PBLong)0));
        CloseCursor(escalations);

        // total_notes equals the number of staged rows, and notes_dets is grown to the same length
        // by the loop below.
        if ((bool)(lds_notes.RowCount() > (PBLong)0)) {
            lstr_notes.total_notes = lds_notes.RowCount();
            // The newest note comes first. Slot ll_row in notes_dets matches sorted row ll_row,
            // because NoteAt is called with the row number.
            lds_notes.SetSort(new PBString("note_datetime desc"));
            lds_notes.Sort();
            // Each sorted row is copied column by column and then takes one of three branches.
            // Comment notes with an id get attachments by comment_id and grouped recipients.
            // Comment notes without an id get attachments matched by note time. Notifications get
            // their notify_attach files and a single notification entry. Log type J rows also gain
            // reassign text at the end.
            for (ll_row = (PBLong)1; (bool)(ll_row <= lds_notes.RowCount()); ll_row += (PBLong)1) {
                c__notes_details note = NoteAt(lstr_notes, ll_row);
                note.request_id = (PBLong)GetItem(lds_notes, ll_row, "request_id");
                note.action_id = (PBLong)GetItem(lds_notes, ll_row, "action_id");
                note.note_type = (PBString)GetItem(lds_notes, ll_row, "note_type");
                note.note_datetime = (PBDateTime)GetItem(lds_notes, ll_row, "note_datetime");
                note.officer = (PBString)GetItem(lds_notes, ll_row, "officer_name");
                // Notes leave the datastore base64 encoded. The raw text is kept in ls_note_text
                // so the reassign step can extend it and encode it again.
                note.notes = c__f_encode_base64_string.f_encode_base64_string((PBString)GetItem(lds_notes, ll_row, "notes"));
                note.reason = (PBString)GetItem(lds_notes, ll_row, "reason");
                note.sent_to = (PBString)GetItem(lds_notes, ll_row, "sent_to");
                note.document_path = (PBString)GetItem(lds_notes, ll_row, "document_path");
                note.description = (PBString)GetItem(lds_notes, ll_row, "description");
                note.action_name = (PBString)GetItem(lds_notes, ll_row, "action_name");
                note.notified = (PBString)GetItem(lds_notes, ll_row, "notified");
                note.note_code = (PBString)GetItem(lds_notes, ll_row, "note_code");
                note.created_from = (PBString)GetItem(lds_notes, ll_row, "created_from");
                note.notify_type = (PBString)GetItem(lds_notes, ll_row, "notify_type");
                note.officer_type = (PBString)GetItem(lds_notes, ll_row, "officer_type");
                // action_id and note_id are read into locals because the attachment and recipient
                // queries below key on them.
                ls_note_text = (PBString)GetItem(lds_notes, ll_row, "notes");
                ll_action_id = (PBLong)GetItem(lds_notes, ll_row, "action_id");
                note.note_id = (PBLong)GetItem(lds_notes, ll_row, "note_id");
                ll_comment_id = (PBLong)GetItem(lds_notes, ll_row, "note_id");
                ls_note_type = (PBString)GetItem(lds_notes, ll_row, "note_type");

                // Comment rows carry note_type "Notes", which matches "NOTES" after upper-casing.
                // A positive note_id is the sr_comments key_id, used here as the comment id.
                if ((bool)(PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTES") & ll_comment_id > (PBLong)0)) {
                    // Attachments linked by comment id. The cursor is on sqlca, and
                    // ReadAttachments is given sqlca because its loop reads that transaction's
                    // SQLCode.
                    DBCursor commentAttachments = OpenCursor("__DBVARPrefix_c11", new string[] {
                        "select note_desc,doc_name from sr_new_attach    where request_id = ",
                        "    and action_id = ",
                        "    and comment_id = ",
                        " " },
                        new object[] { request_id, ll_action_id, ll_comment_id }, sqlca);
                    ReadAttachments(commentAttachments, note, sqlca);
                    CloseCursor(commentAttachments);

                    // State for grouping recipients: ll_count numbers notification slots from 1,
                    // and ls_prev_notify_code is the last recipient seen. ls_officer_name starts
                    // from the row's officer so the sender's mail id can be appended once.
                    ll_count = (PBLong)0;
                    ls_prev_notify_code = new PBString("");
                    ls_notify_type = new PBString("");
                    ls_officer_name = (PBString)GetItem(lds_notes, ll_row, "officer_name");
                    ls_mail_id = new PBString("");
                    // Ordering by responsible_code keeps entries for the same recipient next to
                    // each other. Grouping below only merges consecutive rows.
                    DBCursor recipients = OpenCursor("__DBVARPrefix_c12", new string[] {
                        "select responsible_code,officer_type,sent_to,notify_attach,sender_code,sent_from from sr_escalate_log    where request_id = ",
                        "    and action_id = ",
                        "    and comment_id = ",
                        "    order by responsible_code " },
                        new object[] { request_id, ll_action_id, ll_comment_id }, ltr_portal);
                    // Same fetch pattern as above: act on SQLCode 0 and stop on anything else.
                    // Lookups inside this loop pass sqlca, leaving ltr_portal's code as the fetch
                    // set it.
                    do {
                        IPBValue[] recipient = Values(ls_notify_code, ls_officer_type, ls_sent_to, ls_notify_attach, ls_sender_code, ls_sent_from);
                        FetchInto(recipients, recipient, new PBDataType[] { DataTypeString, DataTypeString, DataTypeString, DataTypeString, DataTypeString, DataTypeString });
                        ls_notify_code = Value<PBString>(recipient[0]);
                        ls_officer_type = Value<PBString>(recipient[1]);
                        ls_sent_to = Value<PBString>(recipient[2]);
                        ls_notify_attach = Value<PBString>(recipient[3]);
                        ls_sender_code = Value<PBString>(recipient[4]);
                        ls_sent_from = Value<PBString>(recipient[5]);
                        if ((bool)(ltr_portal.SQLCode == (PBLong)0)) {
                            // For officer types D and X, the recipient is identified by the
                            // address in sent_to rather than by a responsible code.
                            if ((bool)(ls_officer_type == new PBString("D") | ls_officer_type == new PBString("X"))) {
                                ls_notify_code = ls_sent_to;
                            }
                            // A new recipient opens a new notification slot. For example, officer
                            // O1 notified by email and then by SMS shares slot 1 with reason_sent
                            // "EMAIL/SMS". If sr_message holds a message for the first entry, the
                            // result is "EMAIL/ Message/SMS".
                            if ((bool)(ls_prev_notify_code != ls_notify_code)) {
                                ll_count++;
                                ll_message_count = (PBLong)0;
                                // Only on the first recipient is the sender's mail id looked up
                                // and appended to the note's officer name, so it is added once per
                                // note.
                                if ((bool)(ll_count == (PBLong)1)) {
                                    IPBValue[] mail = Values(ls_mail_id);
                                    SelectInto(new string[] { "select mail_id     from sr_responsible    where responsible_code = ", " " }, new object[] { ls_sender_code }, mail, new PBDataType[] { DataTypeString }, sqlca);
                                    ls_mail_id = Value<PBString>(mail[0]);
                                    if (!IsBlank(ls_mail_id)) {
                                        ls_officer_name += new PBString("(") + ls_mail_id + new PBString(")");
                                        note.officer = ls_officer_name;
                                    }
                                }
                                PBString ls_recipient_name;
                                // The display name is the address for D and X recipients and the
                                // officer name for the others.
                                if ((bool)(ls_officer_type == new PBString("D") | ls_officer_type == new PBString("X"))) {
                                    ls_recipient_name = ls_sent_to;
                                } else {
                                    ls_recipient_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_notify_code);
                                }
                                c__notification_details notification = NotificationAt(note, ll_count);
                                notification.sent_to = ls_recipient_name;
                                // A blank sent_from means no generic sender, so the flag is "N".
                                // Otherwise the flag is "Y" when sent_from contains either
                                // configured from-address.
                                if (!IsBlank(ls_sent_from)) {
                                    notification.generic_from_email = GenericFromFlag(ls_sent_from, ls_customer_from_email, ls_officer_from_email);
                                } else {
                                    notification.generic_from_email = new PBString("N");
                                }
                                // The raw code is passed as the fallback, so unknown codes are
                                // shown as themselves. Mapping happens after the D/X tests above,
                                // which need the raw code.
                                ls_officer_type = OfficerTypeName(ls_officer_type, ls_officer_type);
                                notification.officer_type = ls_officer_type;
                                ls_notify_type = DeliveryType(ls_sent_to);
                                IPBValue[] messages = Values(ll_message_count);
                                // Counts messages for this request and comment whose
                                // responsible_code equals sent_to. Any count above zero adds "/
                                // Message" to the delivery text.
                                SelectInto(new string[] {
                                    "select count (message_id)    from sr_message    where request_id = ",
                                    "    and responsible_code = ",
                                    "    and comment_id = ",
                                    " " },
                                    new object[] { request_id, ls_sent_to, ll_comment_id }, messages, new PBDataType[] { DataTypeLong }, sqlca);
                                ll_message_count = Value<PBLong>(messages[0]);
                                if ((bool)(ll_message_count > (PBLong)0)) {
                                    ls_notify_type += new PBString("/ Message");
                                }
                            } else {
                                // A repeated recipient adds its delivery type to the slot's text
                                // instead of opening a new slot.
                                ls_notify_type += new PBString("/") + DeliveryType(ls_sent_to);
                            }
                            // Written after either branch, so reason_sent holds every delivery
                            // type seen so far for the current recipient.
                            NotificationAt(note, ll_count).reason_sent = ls_notify_type;
                            ls_prev_notify_code = ls_notify_code;
                            // Attachments arrive as one "|"-separated string. Empty tokens, such
                            // as the gap in "a||b", are skipped. Numbering restarts at 1 for every
                            // fetched row. The while loop relies on f_get_token shortening
                            // ls_attach_list until it is empty.
                            if (!IsBlank(ls_notify_attach)) {
                                c__notification_details current = NotificationAt(note, ll_count);
                                PBString ls_attach_list = ls_notify_attach;
                                ll_attach_count = (PBLong)0;
                                while ((bool)(ls_attach_list != new PBString(""))) {
                                    PBString ls_token = c__f_get_token.f_get_token(ref ls_attach_list, new PBString("|"));
                                    if ((bool)(ls_token != new PBString(""))) {
                                        ll_attach_count++;
                                        SetNotificationAttachment(current, ll_attach_count, ls_token);
                                    }
                                }
                            }
                        }
                    } while ((bool)(ltr_portal.SQLCode == (PBLong)0));
                    CloseCursor(recipients);
                } else if ((bool)(PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTES") & (PBSystemFunctions.IsNull((PBAny)ll_comment_id) | ll_comment_id == (PBLong)0))) {
                    // Notes without a comment id have no comment to link attachments by, so
                    // attachments are matched on an exact note_time equal to the note's datetime.
                    PBDateTime ldt_note_time = note.note_datetime;
                    DBCursor noteAttachments = OpenCursor("__DBVARPrefix_c14", new string[] {
                        "select note_desc,doc_name from sr_new_attach    where request_id = ",
                        "    and action_id = ",
                        "    and note_time = ",
                        " " },
                        new object[] { request_id, ll_action_id, ldt_note_time }, sqlca);
                    ReadAttachments(noteAttachments, note, sqlca);
                    CloseCursor(noteAttachments);
                } else if ((bool)(PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTIFICATION") & (PBSystemFunctions.IsNull((PBAny)ll_comment_id) | ll_comment_id == (PBLong)0))) {
                    // Notification rows get no note_id from this method, so every staged
                    // notification takes this branch.
                    note.generic_from_email = (PBString)GetItem(lds_notes, ll_row, "generic_email");
                    // The 16-character "yyyy-mm-dd hh:mm" text has the same shape as
                    // convert(char(16), …, 120) in the SQL Server queries below, so those queries
                    // match the note to the minute.
                    ls_note_time = PBSystemFunctions.String(GetItem(lds_notes, ll_row, "note_datetime"), new PBString("yyyy-mm-dd hh:mm"));
                    // Tokens become note attachments first. For example, "a.pdf|b.doc" gives note
                    // attachments 1 and 2, and the later loop gives notification attachments 1 and
                    // 2. ll_attach_count ends at 2 either way, so email attachments added below
                    // start at 3.
                    ll_attach_count = (PBLong)0;
                    ls_notify_attach = (PBString)GetItem(lds_notes, ll_row, "notify_attach");
                    if (!IsBlank(ls_notify_attach)) {
                        PBString ls_attach_list = ls_notify_attach;
                        while ((bool)(ls_attach_list != new PBString(""))) {
                            PBString ls_token = c__f_get_token.f_get_token(ref ls_attach_list, new PBString("|"));
                            if ((bool)(ls_token != new PBString(""))) {
                                ll_attach_count++;
                                AttachmentAt(note, ll_attach_count).document_path = ls_token;
                            }
                        }
                    }
                    ls_sent_to = (PBString)GetItem(lds_notes, ll_row, "sent_to");
                    ls_notify_type = DeliveryType(ls_sent_to);
                    // A notification note carries exactly one notification entry in slot 1, built
                    // from its own row. Its comments are base64 encoded like note.notes.
                    c__notification_details notification = NotificationAt(note, (PBLong)1);
                    notification.escalate_time = (PBDateTime)GetItem(lds_notes, ll_row, "note_datetime");
                    notification.reason_sent = ls_notify_type;
                    notification.sent_to = (PBString)GetItem(lds_notes, ll_row, "sent_to");
                    notification.sent_by = (PBString)GetItem(lds_notes, ll_row, "officer_name");
                    notification.comments = c__f_encode_base64_string.f_encode_base64_string((PBString)GetItem(lds_notes, ll_row, "notes"));
                    notification.officer_type = (PBString)GetItem(lds_notes, ll_row, "officer_type");
                    // The same token list is repeated on the notification. The counter is reset
                    // here, and because the same tokens are counted, it ends at the value the note
                    // loop reached.
                    if (!IsBlank(ls_notify_attach)) {
                        PBString ls_attach_list = ls_notify_attach;
                        ll_attach_count = (PBLong)0;
                        while ((bool)(ls_attach_list != new PBString(""))) {
                            PBString ls_token = c__f_get_token.f_get_token(ref ls_attach_list, new PBString("|"));
                            if ((bool)(ls_token != new PBString(""))) {
                                ll_attach_count++;
                                SetNotificationAttachment(notification, ll_attach_count, ls_token);
                            }
                        }
                    }
                }
                // For the listed log types, files attached to the email are stored in
                // sr_new_attach with note_code EMAILNOT at the same minute. They are appended
                // after the notify_attach entries.
                if ((bool)(PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTIFICATION") & (PBSystemFunctions.IsNull((PBAny)ll_comment_id) | ll_comment_id == (PBLong)0))) {
                    // ls_note_time is set in the notification branch above for this row.
                    ls_log_type = (PBString)GetItem(lds_notes, ll_row, "log_type");
                    // IsOneOf compares exactly, so a lower-case log type would not match.
                    if (IsOneOf(ls_log_type, "A", "H", "K", "S", "W", "V", "5", "7", "8", "9", "0")) {
                        DBCursor mailAttachments = OpenCursor("__DBVARPrefix_c13", new string[] {
                            "select doc_name from sr_new_attach    where request_id = ",
                            "    and action_id = ",
                            "    and convert (char (16),note_time,120)= ",
                            "    and upper (note_code)= 'EMAILNOT' " },
                            new object[] { request_id, ll_action_id, ls_note_time }, ltr_portal);
                        // Fetched on ltr_portal, with the loop reading ltr_portal.SQLCode. Each
                        // file gets the fixed description "Attach from Email".
                        do {
                            IPBValue[] document = Values(ls_doc_path);
                            FetchInto(mailAttachments, document, new PBDataType[] { DataTypeString });
                            ls_doc_path = Value<PBString>(document[0]);
                            if ((bool)(ltr_portal.SQLCode == (PBLong)0)) {
                                ll_attach_count++;
                                c__attach_details attachment = AttachmentAt(note, ll_attach_count);
                                attachment.document_path = ls_doc_path;
                                attachment.attachment_description = new PBString("Attach from Email");
                            }
                        } while ((bool)(ltr_portal.SQLCode == (PBLong)0));
                        CloseCursor(mailAttachments);
                    }
                }

                ls_log_type = (PBString)GetItem(lds_notes, ll_row, "log_type");
                // Log type J marks a reassignment notice. Only escalation rows set log_type, and
                // they pass through the notification branch, so ls_note_time here belongs to this
                // row.
                if ((bool)(ls_log_type == new PBString("J"))) {
                    PBString ls_lookup_code;
                    if ((bool)(ll_action_id > (PBLong)0)) {
                        ls_lookup_code = PBSystemFunctions.String((PBAny)ll_action_id);
                    } else {
                        ls_lookup_code = PBSystemFunctions.String((PBAny)request_id);
                    }
                    // The matching REASSIGN comment is keyed by the action id as text for a task
                    // note, or by the request id otherwise. It is matched to the minute through
                    // ls_note_time, and top 1 keeps a single row when several share that minute.
                    PBString ls_reassign_comment = new PBString("");
                    IPBValue[] reassign = Values(ls_reassign_comment);
                    SelectInto(new string[] {
                        "select top 1 comment_txt     from sr_comments    where key_code = ",
                        "    and upper (key_type)= 'REASSIGN'    and convert (char (16),key_time,120)= ",
                        " " },
                        new object[] { ls_lookup_code, ls_note_time }, reassign, new PBDataType[] { DataTypeString }, ltr_portal);
                    ls_reassign_comment = Value<PBString>(reassign[0]);
                    // When a reassign comment is found, it follows the raw notes after ". ". The
                    // joined text is encoded again and replaces note.notes.
                    if (!IsBlank(ls_reassign_comment)) {
                        ls_reassign_comment = ls_note_text + new PBString(". ") + ls_reassign_comment;
                        note.notes = c__f_encode_base64_string.f_encode_base64_string(ls_reassign_comment);
                    }
                }
            }
        }
        // Ends the portal transaction started before the first cursor. No ltr_portal cursor is
        // open at this point.
        PBSQL.Stop(SessionHandle(), ltr_portal);
        return lstr_notes;
    }
    #endregion

    #region Helpers
    /// <summary>
    /// Every PBSQL call here passes this handle from the current web session.
    /// </summary>
    private static IntPtr SessionHandle() {
        return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
    }

    /// <summary>
    /// Casts each argument to IPBValue, one slot per argument in the same order. A value that is
    /// not an IPBValue throws InvalidCastException.
    /// </summary>
    private static IPBValue[] Values(params object[] values) {
        IPBValue[] result = new IPBValue[values.Length];
        for (int index = 0; index < values.Length; index++) {
            result[index] = (IPBValue)values[index];
        }
        return result;
    }

    /// <summary>
    /// Casts a slot back to the PB type the caller expects. A wrong T throws InvalidCastException.
    /// </summary>
    private static T Value<T>(IPBValue value) {
        return (T)(object)value;
    }

    /// <summary>
    /// One DBOutputVarInfo per output value, all built with false.
    /// </summary>
    private static DBOutputVarInfo[] OutputInfo(int count) {
        DBOutputVarInfo[] info = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++) {
            info[index] = new DBOutputVarInfo(false);
        }
        return info;
    }

    /// <summary>
    /// The SQL fragments and inputs interleave, so every call here passes one more fragment than
    /// inputs. The statement is wrapped with output info sized to the outputs, and results land in
    /// the outputs array, from which callers read them back.
    /// </summary>
    private static void SelectInto(string[] sql, object[] inputs, IPBValue[] outputs, PBDataType[] types, PBTransaction transaction) {
        DBStatement statement = new DBStatement(sql, Values(inputs));
        DBStatement select = new DBStatement(statement, OutputInfo(outputs.Length));
        PBSQL.Select(SessionHandle(), select, Values(inputs), outputs, types, transaction);
    }

    /// <summary>
    /// Builds a named cursor from the fragments and inputs on the given transaction and opens it.
    /// Fetch status afterwards appears in that transaction's SQLCode.
    /// </summary>
    private static DBCursor OpenCursor(string name, string[] sql, object[] inputs, PBTransaction transaction) {
        DBCursor cursor = new DBCursor(name, sql, Values(inputs), transaction);
        PBSQL.Open(SessionHandle(), cursor);
        return cursor;
    }

    /// <summary>
    /// Fetches the next row into outputs, one type per output. The caller checks SQLCode on the
    /// cursor's transaction to learn whether a row arrived.
    /// </summary>
    private static void FetchInto(DBCursor cursor, IPBValue[] outputs, PBDataType[] types) {
        DBStatement fetch = new DBStatement(OutputInfo(outputs.Length), FetchNext);
        PBSQL.Fetch(SessionHandle(), cursor, fetch, types, outputs);
    }

    /// <summary>
    /// Closes a cursor opened by OpenCursor. Every cursor opened in this method is closed before
    /// the next query that opens a cursor.
    /// </summary>
    private static void CloseCursor(DBCursor cursor) {
        PBSQL.Close(SessionHandle(), cursor);
    }

    /// <summary>
    /// Reads description and document name rows into the note's attachments, numbered from 1 in
    /// fetch order. transaction must be the one the cursor was opened on, since the loop ends on
    /// its SQLCode.
    /// </summary>
    private static void ReadAttachments(DBCursor cursor, c__notes_details note, PBTransaction transaction) {
        PBLong ll_count = (PBLong)0;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_doc_name = PBString.DefaultValue;
        do {
            IPBValue[] attach = Values(ls_description, ls_doc_name);
            FetchInto(cursor, attach, new PBDataType[] { DataTypeString, DataTypeString });
            ls_description = Value<PBString>(attach[0]);
            ls_doc_name = Value<PBString>(attach[1]);
            if ((bool)(transaction.SQLCode == (PBLong)0)) {
                ll_count++;
                c__attach_details attachment = AttachmentAt(note, ll_count);
                attachment.document_path = ls_doc_name;
                attachment.attachment_description = ls_description;
            }
        } while ((bool)(transaction.SQLCode == (PBLong)0));
    }

    /// <summary>
    /// Looks up the task's reason_assigned and, when it is not empty, the assign_name for that code
    /// in view_sr_actn_reqd, which is then written to action_name. The ref arguments return both
    /// values, with empty text replacing null.
    /// </summary>
    private static void SetActionName(PBDataStore store, PBLong row, PBLong actionId, PBTransaction transaction, ref PBString reasonAssigned, ref PBString assignName) {
        IPBValue[] reason = Values(reasonAssigned);
        SelectInto(new string[] { "select reason_assigned     from sr_assigned_to    where action_id = ", " " }, new object[] { actionId }, reason, new PBDataType[] { DataTypeString }, transaction);
        reasonAssigned = Value<PBString>(reason[0]);
        if ((bool)PBSystemFunctions.IsNull((PBAny)reasonAssigned)) {
            reasonAssigned = new PBString("");
        }
        if ((bool)(reasonAssigned != new PBString(""))) {
            IPBValue[] name = Values(assignName);
            SelectInto(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " }, new object[] { reasonAssigned }, name, new PBDataType[] { DataTypeString }, transaction);
            assignName = Value<PBString>(name[0]);
            if ((bool)PBSystemFunctions.IsNull((PBAny)assignName)) {
                assignName = new PBString("");
            }
            SetItem(store, row, "action_name", (PBAny)assignName);
        }
    }

    /// <summary>
    /// Writes one column of one row through the datastore's object indexer, addressed by column
    /// name, the constant 1 and the row number.
    /// </summary>
    private static void SetItem(PBDataStore store, PBLong row, string column, PBAny value) {
        ((PBExtObject)store.Object)[new PBString(column), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = value;
    }

    /// <summary>
    /// Wraps plain text as PBString for SetItem.
    /// </summary>
    private static void SetText(PBDataStore store, PBLong row, string column, string text) {
        SetItem(store, row, column, (PBAny)new PBString(text));
    }

    /// <summary>
    /// Reads one column of one row through the same indexer as SetItem, with an extra true
    /// argument.
    /// </summary>
    private static PBAny GetItem(PBDataStore store, PBLong row, string column) {
        return ((PBExtObject)store.Object)[new PBString(column), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];
    }

    /// <summary>
    /// Calls Extend with index so the slot exists, then indexes notes_dets with the value Extend
    /// returns. Callers number slots from 1.
    /// </summary>
    private static c__notes_details NoteAt(c__notes_list notes, PBLong index) {
        return (c__notes_details)(object)((PBArray)notes.notes_dets)[notes.notes_dets.Extend((int)index)];
    }

    /// <summary>
    /// Same slot access as NoteAt, applied to a note's attach_dets.
    /// </summary>
    private static c__attach_details AttachmentAt(c__notes_details note, PBLong index) {
        return (c__attach_details)(object)((PBArray)note.attach_dets)[note.attach_dets.Extend((int)index)];
    }

    /// <summary>
    /// Same slot access as NoteAt, applied to a note's notification_dets.
    /// </summary>
    private static c__notification_details NotificationAt(c__notes_details note, PBLong index) {
        return (c__notification_details)(object)((PBArray)note.notification_dets)[note.notification_dets.Extend((int)index)];
    }

    /// <summary>
    /// Stores a file name in a notification's attachments, growing that array through Extend first.
    /// </summary>
    private static void SetNotificationAttachment(c__notification_details notification, PBLong index, PBString name) {
        ((PBArray)notification.attachments)[notification.attachments.Extend((int)index)] = name;
    }

    /// <summary>
    /// True for null as well as for empty text.
    /// </summary>
    private static bool IsBlank(PBString value) {
        return (bool)(PBSystemFunctions.IsNull((PBAny)value) | value == new PBString(""));
    }

    /// <summary>
    /// RECEIVED and SENT key types, in any case, are mail entries. They are shown as "Outlook" and
    /// skip the note-type lookup.
    /// </summary>
    private static bool IsMailEntry(PBString keyType) {
        return (bool)(PBSystemFunctions.Upper(keyType) == new PBString("RECEIVED") | PBSystemFunctions.Upper(keyType) == new PBString("SENT"));
    }

    /// <summary>
    /// Exact, case-sensitive match against each code in turn. An empty code list gives false.
    /// </summary>
    private static bool IsOneOf(PBString value, params string[] codes) {
        foreach (string code in codes) {
            if ((bool)(value == new PBString(code))) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Any recipient text containing "mobile no", in any case, counts as SMS. Everything else,
    /// including empty text, counts as EMAIL.
    /// </summary>
    private static PBString DeliveryType(PBString sentTo) {
        if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(sentTo), new PBString("MOBILE NO")) > (PBLong)0)) {
            return new PBString("SMS");
        }
        return new PBString("EMAIL");
    }

    /// <summary>
    /// Searches the upper-cased sender for the upper-cased customer from-address first and the
    /// officer from-address second. "Y" means one was found and "N" means neither was.
    /// </summary>
    private static PBString GenericFromFlag(PBString sender, PBString customerFromEmail, PBString officerFromEmail) {
        PBLong ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(sender), PBSystemFunctions.Upper(customerFromEmail));
        if ((bool)(ll_pos == (PBLong)0)) {
            ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(sender), PBSystemFunctions.Upper(officerFromEmail));
        }
        if ((bool)(ll_pos == (PBLong)0)) {
            return new PBString("N");
        }
        return new PBString("Y");
    }

    /// <summary>
    /// codes and names are parallel arrays of 14 entries each, matched by position, so "D" gives
    /// "Customer" and "F" gives "Officer". The match is case-sensitive, and fallback is returned
    /// when no code matches.
    /// </summary>
    private static PBString OfficerTypeName(PBString code, PBString fallback) {
        string[] codes = { "A", "R", "S", "I", "O", "E", "M", "X", "P", "N", "B", "C", "D", "F" };
        string[] names = { "Action", "Responsible", "Supervisor", "Input", "Other", "Escalation", "Sender", "External", "Adhoc", "Notify", "Insurance", "Provider", "Customer", "Officer" };
        for (int index = 0; index < codes.Length; index++) {
            if ((bool)(code == new PBString(codes[index]))) {
                return new PBString(names[index]);
            }
        }
        return fallback;
    }
    #endregion
}
