/*
 * Builds the customer notification history for one request id as a c__notes_list. It reads
 * matching rows from sr_escalate_log through a cursor on a private transaction and stages each row
 * in a d_notes_list DataStore. While staging, it works out the channel, recipient label, reason,
 * sender and task or request origin, partly through the f_rs_* helpers and single-row selects on
 * the application transaction. It then sorts the staged rows newest first and copies each into
 * notes_dets, splitting the '|'-separated attachment list into attachment entries. The private
 * transaction is started first and stopped and destroyed last, around all cursor work.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_notes : PBNonVisualObject
{
    /// <summary>
    /// Takes the request id as name_id and returns a new c__notes_list. When no log rows match,
    /// total_notes and notes_dets are left as created. The method binds name_id both to the
    /// cursor's request_id placeholder and to its action_id placeholder.
    /// </summary>
    [PBFunction("uo_get_customer_notifications", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__notes_list uo_get_customer_notifications(PBLong name_id)
    {
        PBLong i = PBLong.DefaultValue;
        PBLong l_action_id = PBLong.DefaultValue;
        PBLong li = PBLong.DefaultValue;
        PBLong ll_note_id = PBLong.DefaultValue;
        PBLong ll_str_pos = PBLong.DefaultValue;
        PBString ls_system_type = PBString.DefaultValue;
        PBString ls_adhoc_email = PBString.DefaultValue;
        PBString ls_default_actn_reqd = PBString.DefaultValue;
        PBString ls_default_officer = PBString.DefaultValue;
        PBString ls_sender = PBString.DefaultValue;
        PBString ls_action_by_name = PBString.DefaultValue;
        PBString ls_notes = PBString.DefaultValue;
        PBString ls_log_type = PBString.DefaultValue;
        PBString ls_comments = PBString.DefaultValue;
        PBString ls_entity = PBString.DefaultValue;
        PBString ls_auto_indicator = PBString.DefaultValue;
        PBString ls_att_copy = PBString.DefaultValue;
        PBString ls_file_list = PBString.DefaultValue;
        PBString ls_file_name = PBString.DefaultValue;
        PBString ls_from_email = PBString.DefaultValue;
        PBString ls_generic_email = PBString.DefaultValue;
        PBString ls_notify_type = PBString.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        PBString ls_sent_from = PBString.DefaultValue;
        PBString ls_sent_to = PBString.DefaultValue;
        PBString ls_doc_name = PBString.DefaultValue;
        PBString ls_str_search = PBString.DefaultValue;
        PBString ls_sender_type = PBString.DefaultValue;
        PBString ls_note_code = PBString.DefaultValue;
        PBString ls_note_datetime = PBString.DefaultValue;
        PBString ls_note_type = PBString.DefaultValue;
        PBString ls_due_date = PBString.DefaultValue;
        PBDateTime ldt_escalate_date = PBDateTime.DefaultValue;
        PBDateTime ld_req_date = PBDateTime.DefaultValue;
        // Staging buffer: rows are inserted and filled while fetching, then sorted, then copied
        // into the returned structure, so the output order comes from the DataStore sort.
        PBDataStore ds_notes_list = null;
        // Separate transaction that carries both cursors, so their SQLCode is not disturbed by the
        // single-row selects run on the application sqlca inside the loops.
        PBTransaction lsqlca = null;
        c__notes_list notes_list = (c__notes_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list));
        DBCursor lc_notes_list = null;
        DBCursor lc_doc_list = null;
        // Shared output buffer for every embedded select and fetch; it is rebuilt before each call
        // and read back by position afterwards.
        IPBValue[] lv_into;

        ls_auto_indicator = PBSystemFunctions.String(name_id);
        ds_notes_list = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
        ds_notes_list.DataObject = new PBString("d_notes_list");
        // The DataStore only needs a transaction to resolve d_notes_list; rows are added by
        // InsertRow, not retrieved.
        ds_notes_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

        lsqlca = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
        // Copies the application's connection settings so that lsqlca opens a second connection to
        // the same database before PBSQL.Start connects it.
        lsqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        lsqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        lsqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        lsqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lsqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);

        // Reads the system type (default "S") and the two configured sender addresses that are
        // later used to flag rows sent from a generic mailbox.
        ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
        ls_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
        ls_adhoc_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyOfficerSystemFromEmail"), new PBString(""));

        lv_into = new IPBValue[] {ls_entity, ls_default_actn_reqd, ls_default_officer};
        // Looks up the site-wide entity, default action-required text and default officer for the
        // system type on the application transaction; the three outputs follow the column order of
        // the select.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " "}, new IPBValue[] {ls_system_type}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_system_type}, lv_into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_entity = (PBString)lv_into[0];
        ls_default_actn_reqd = (PBString)lv_into[1];
        ls_default_officer = (PBString)lv_into[2];
        // Null entity and action text are replaced by empty strings so the later concatenations
        // that build the reason do not become null.
        if ((bool)PBSystemFunctions.IsNull(ls_entity))
            ls_entity = new PBString("");
        if ((bool)PBSystemFunctions.IsNull(ls_default_actn_reqd))
            ls_default_actn_reqd = new PBString("");

        // Cursor over escalation log rows whose request_id and action_id both equal name_id and
        // whose officer_type is 'D'; it runs on lsqlca, whose SQLCode drives the fetch loop.
        lc_notes_list = new DBCursor("__DBVARPrefix_c2", new string[] {"select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from,comment_id,notify_attach    from sr_escalate_log where request_id = ", " and action_id = ", " and officer_type = 'D' "}, new IPBValue[] {name_id, name_id}, lsqlca);
        if (lc_notes_list == null)
            lc_notes_list = new DBCursor("__DBVARPrefix_c2", new string[] {"select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from,comment_id,notify_attach    from sr_escalate_log where request_id = ", " and action_id = ", " and officer_type = 'D' "}, new IPBValue[] {name_id, name_id}, lsqlca);

        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_notes_list);
        do
        {
            // The twelve targets must match the twelve select columns and the type array in order:
            // escalate_time lands in ld_req_date, responsible_code in ls_notes and officer_type in
            // ls_officer.
            lv_into = new IPBValue[] {l_action_id, ldt_escalate_date, ld_req_date, ls_notes, ls_officer, ls_log_type, ls_comments, ls_auto_indicator, ls_sender, ls_sent_from, ll_note_id, ls_att_copy};
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_notes_list, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String}, lv_into);
            l_action_id = (PBLong)lv_into[0];
            ldt_escalate_date = (PBDateTime)lv_into[1];
            ld_req_date = (PBDateTime)lv_into[2];
            ls_notes = (PBString)lv_into[3];
            ls_officer = (PBString)lv_into[4];
            ls_log_type = (PBString)lv_into[5];
            ls_comments = (PBString)lv_into[6];
            ls_auto_indicator = (PBString)lv_into[7];
            ls_sender = (PBString)lv_into[8];
            ls_sent_from = (PBString)lv_into[9];
            ll_note_id = (PBLong)lv_into[10];
            ls_att_copy = (PBString)lv_into[11];
            // SQLCode 0 means a row was fetched; 100 (end of rows) or -1 (error) skips the insert
            // and ends the loop at its condition.
            if ((bool)(lsqlca.SQLCode == new PBInt(0)))
            {
                // InsertRow(0) appends an empty row and returns its number, which addresses every
                // column written for this log row.
                i = ds_notes_list.InsertRow(new PBInt(0));
                ds_notes_list.Object[new PBString("note_id"), new PBUInt(1), new PBUnboundedLongArray(i)] = ll_note_id;
                ds_notes_list.Object[new PBString("request_id"), new PBUInt(1), new PBUnboundedLongArray(i)] = name_id;
                ds_notes_list.Object[new PBString("action_id"), new PBUInt(1), new PBUnboundedLongArray(i)] = l_action_id;
                // note_datetime takes the escalate_time column; it is the sort key and the value
                // later matched against sr_new_attach.note_time.
                ds_notes_list.Object[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(i)] = ld_req_date;
                ds_notes_list.Object[new PBString("notes"), new PBUInt(1), new PBUnboundedLongArray(i)] = c__f_encode_base64_string.f_encode_base64_string(ls_comments);
                ds_notes_list.Object[new PBString("note_code"), new PBUInt(1), new PBUnboundedLongArray(i)] = new PBString("notification");
                ds_notes_list.Object[new PBString("notify_attach"), new PBUInt(1), new PBUnboundedLongArray(i)] = ls_att_copy;
                ls_notify_type = new PBString("");
                // Maps the single-letter officer type to a label; an unlisted letter leaves the
                // label empty. Since the cursor filters on officer_type 'D', fetched rows take the
                // "Customer" label.
                switch(PBSystemFunctions.Upper(ls_officer).Value)
                {
                    case "A":
                        ls_notify_type = new PBString("Action");
                        break;
                    case "R":
                        ls_notify_type = new PBString("Responsible");
                        break;
                    case "S":
                        ls_notify_type = new PBString("Supervisor");
                        break;
                    case "I":
                        ls_notify_type = new PBString("Input");
                        break;
                    case "O":
                        ls_notify_type = new PBString("Other");
                        break;
                    case "E":
                        ls_notify_type = new PBString("Escalation");
                        break;
                    case "M":
                        ls_notify_type = new PBString("Sender");
                        break;
                    case "X":
                        ls_notify_type = new PBString("External");
                        break;
                    case "P":
                        ls_notify_type = new PBString("Adhoc");
                        break;
                    case "N":
                        ls_notify_type = new PBString("Notify");
                        break;
                    case "B":
                        ls_notify_type = new PBString("Insurance");
                        break;
                    case "C":
                        ls_notify_type = new PBString("Provider");
                        break;
                    case "D":
                        ls_notify_type = new PBString("Customer");
                        break;
                    case "F":
                        ls_notify_type = new PBString("Officer");
                        break;
                }
                // The recipient text comes from a helper keyed on request, action and the two
                // escalation date values.
                ls_sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to(name_id, l_action_id, ldt_escalate_date, ld_req_date);
                ls_sender_type = new PBString("");
                // Channel is chosen by text: if the upper-cased recipient contains "MOBILE NO" the
                // row is "SMS", otherwise "EMAIL". For example, a recipient of "mobile no …" gives
                // SMS.
                if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > new PBInt(0)))
                    ls_sender_type = new PBString("SMS");
                else
                    ls_sender_type = new PBString("EMAIL");
                ds_notes_list.Object[new PBString("notify_type"), new PBUInt(1), new PBUnboundedLongArray(i)] = ls_sender_type;
                ds_notes_list.Object[new PBString("officer_type"), new PBUInt(1), new PBUnboundedLongArray(i)] = ls_notify_type;
                // Recipient and label are joined as text plus the label in brackets, e.g.
                // recipient "abc" with label Customer gives "abc(Customer)".
                ds_notes_list.Object[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(i)] = ls_sent_to + new PBString("(") + ls_notify_type + new PBString(")");
                ls_notify_type = new PBString("");
                // The reason starts from the helper's text for the log type. For log type "M" it
                // gets the default action text appended when action_id is above 0, or the entity
                // otherwise. For "G" it gets an "Officer " prefix. Other types keep the helper
                // text as is.
                ls_notify_type = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_log_type, ls_entity, ls_default_actn_reqd);
                if ((bool)(ls_log_type == new PBString("M")))
                {
                    if ((bool)(l_action_id > new PBInt(0)))
                        ls_notify_type = ls_notify_type + new PBString(" ") + ls_default_actn_reqd;
                    else
                        ls_notify_type = ls_notify_type + new PBString(" ") + ls_entity;
                }
                else if ((bool)(ls_log_type == new PBString("G")))
                    ls_notify_type = new PBString("Officer ") + ls_notify_type;
                ds_notes_list.Object[new PBString("reason"), new PBUInt(1), new PBUnboundedLongArray(i)] = ls_notify_type;
                ls_notify_type = new PBString("");
                ls_generic_email = new PBString("");
                // Rows sent by the engine, or whose sent_from holds an address, take the sender
                // text as given and get a Y/N generic_email flag. All other rows resolve the
                // sender code to an officer name.
                if ((bool)(PBSystemFunctions.Upper(ls_sender) == new PBString("ENGINE") || PBSystemFunctions.Pos(ls_sent_from, new PBString("@")) > new PBInt(0)))
                {
                    ls_notify_type = ls_sent_from;
                    if ((bool)(PBSystemFunctions.IsNull(ls_notify_type) || ls_notify_type == new PBString("")))
                        ls_notify_type = ls_sender;
                    // Case-insensitive search of the sender text, first for the customer
                    // from-address, then for the officer system address; a hit at any position
                    // sets generic_email to "Y".
                    ll_str_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_notify_type), PBSystemFunctions.Upper(ls_from_email));
                    if ((bool)(ll_str_pos == new PBInt(0)))
                        ll_str_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_notify_type), PBSystemFunctions.Upper(ls_adhoc_email));
                    if ((bool)(ll_str_pos == new PBInt(0)))
                        ds_notes_list.Object[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(i)] = new PBString("N");
                    else
                        ds_notes_list.Object[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(i)] = new PBString("Y");
                }
                else
                {
                    ls_notify_type = new PBString("");
                    // The sender code is turned into a display name by the helper.
                    ls_notify_type = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_sender);
                    if ((bool)(ls_generic_email != new PBString("")))
                        ls_notify_type = ls_notify_type + new PBString("(") + ls_generic_email + new PBString(")");
                }
                // ls_notify_type is reused here as the sender display text; it is written to
                // officer_name before the block below reuses the same variable for the assignment
                // code.
                ds_notes_list.Object[new PBString("officer_name"), new PBUInt(1), new PBUnboundedLongArray(i)] = ls_notify_type;
                ds_notes_list.Object[new PBString("note_type"), new PBUInt(1), new PBUnboundedLongArray(i)] = new PBString("Notification");
                // A positive action id marks a row raised from a task, and the assigned action
                // name is looked up. Otherwise the row is marked as coming from the request.
                if ((bool)(l_action_id > new PBInt(0)))
                {
                    lv_into = new IPBValue[] {ls_notify_type};
                    // Both lookups run on the application sqlca so lsqlca.SQLCode, which controls
                    // the enclosing fetch loop, keeps the fetch result.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select reason_assigned     from sr_assigned_to    where action_id = ", " "}, new IPBValue[] {l_action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {l_action_id}, lv_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_notify_type = (PBString)lv_into[0];
                    if ((bool)PBSystemFunctions.IsNull(ls_notify_type))
                        ls_notify_type = new PBString("");
                    // Only a non-empty reason code is resolved to a name. The result is formatted
                    // as name plus action id in brackets, e.g. "X(42)" for action 42.
                    if ((bool)(ls_notify_type != new PBString("")))
                    {
                        lv_into = new IPBValue[] {ls_action_by_name};
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, new IPBValue[] {ls_notify_type}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_notify_type}, lv_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_action_by_name = (PBString)lv_into[0];
                        if ((bool)PBSystemFunctions.IsNull(ls_action_by_name))
                            ls_action_by_name = new PBString("");
                        ds_notes_list.Object[new PBString("action_name"), new PBUInt(1), new PBUnboundedLongArray(i)] = ls_action_by_name + new PBString("(") + PBSystemFunctions.String(l_action_id) + new PBString(")");
                    }
                    ds_notes_list.Object[new PBString("created_from"), new PBUInt(1), new PBUnboundedLongArray(i)] = new PBString("Task");
                }
                else
                    ds_notes_list.Object[new PBString("created_from"), new PBUInt(1), new PBUnboundedLongArray(i)] = new PBString("Request");
            }
        } while((bool)(lsqlca.SQLCode == new PBInt(0)));

        // Closes the log cursor before the copy phase; the private transaction stays connected for
        // the attachment cursor below.
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_notes_list);

        // With no staged rows the method goes straight to disconnecting and returns the empty
        // list.
        if ((bool)(ds_notes_list.RowCount() > new PBInt(0)))
        {
            notes_list.total_notes = ds_notes_list.RowCount();
            // Sorting newest first before copying makes notes_dets entry i correspond to sorted
            // DataStore row i.
            ds_notes_list.SetSort(new PBString("note_datetime desc"));
            ds_notes_list.Sort();
            i = new PBInt(0);

            // Copies each sorted row into the matching notes_dets entry, then adds a category,
            // attachments and, for notifications, a single notification_dets entry.
            for (i = new PBInt(1); (bool)(i <= ds_notes_list.RowCount()); i += new PBInt(1))
            {
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).request_id = (PBLong)ds_notes_list.Object[new PBString("request_id"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).action_id = (PBLong)ds_notes_list.Object[new PBString("action_id"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).note_type = (PBString)ds_notes_list.Object[new PBString("note_type"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).note_datetime = (PBDateTime)ds_notes_list.Object[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).officer = (PBString)ds_notes_list.Object[new PBString("officer_name"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notes = (PBString)ds_notes_list.Object[new PBString("notes"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).reason = (PBString)ds_notes_list.Object[new PBString("reason"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).sent_to = (PBString)ds_notes_list.Object[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).document_path = (PBString)ds_notes_list.Object[new PBString("document_path"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).description = (PBString)ds_notes_list.Object[new PBString("description"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).action_name = (PBString)ds_notes_list.Object[new PBString("action_name"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notified = (PBString)ds_notes_list.Object[new PBString("notified"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).note_code = (PBString)ds_notes_list.Object[new PBString("note_code"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).created_from = (PBString)ds_notes_list.Object[new PBString("created_from"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notify_type = (PBString)ds_notes_list.Object[new PBString("notify_type"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).officer_type = (PBString)ds_notes_list.Object[new PBString("officer_type"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ls_note_code = (PBString)ds_notes_list.Object[new PBString("note_code"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                l_action_id = (PBLong)ds_notes_list.Object[new PBString("action_id"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                // Category text is derived only from the row's action id.
                ls_log_type = c__f_rs_get_cat_desc.f_rs_get_cat_desc(l_action_id);
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).category_txt = ls_log_type;
                ls_note_datetime = PBSystemFunctions.String((PBDateTime)ds_notes_list.Object[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True], new PBString("yyyy-mm-dd hh:mm"));
                // note_code was set to "notification" for every staged row, so the generic_email
                // flag is copied onto the entry here.
                if ((bool)(ls_note_code == new PBString("notification")))
                    ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).generic_from_email = (PBString)ds_notes_list.Object[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).note_id = (PBLong)ds_notes_list.Object[new PBString("note_id"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ll_note_id = (PBLong)ds_notes_list.Object[new PBString("note_id"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                ls_note_type = (PBString)ds_notes_list.Object[new PBString("note_type"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                // Every staged row has note_type "Notification", which upper-cases to the compared
                // value.
                if ((bool)(PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTIFICATION")))
                {
                    ((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).generic_from_email = (PBString)ds_notes_list.Object[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    ls_due_date = new PBString("");
                    // The "yyyy-mm-dd hh:mm" format is 16 characters, matching convert(char(16),
                    // note_time, 120) in the attachment cursor, so the two times are compared to
                    // the minute.
                    ls_due_date = PBSystemFunctions.String((PBDateTime)ds_notes_list.Object[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True], new PBString("yyyy-mm-dd hh:mm"));
                    // li counts attachment entries for this note; it restarts at 0 before the
                    // split.
                    li = new PBInt(0);
                    ls_sent_to = (PBString)ds_notes_list.Object[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    ls_att_copy = (PBString)ds_notes_list.Object[new PBString("notify_attach"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    // Null or empty attachment text adds no attachment entries.
                    if ((bool)!(PBSystemFunctions.IsNull(ls_att_copy) || ls_att_copy == new PBString("")))
                    {
                        ls_file_list = ls_att_copy;
                        do
                        {
                            // The loop needs f_get_token to shorten ls_file_list through the ref
                            // parameter until it is empty. Empty tokens are skipped without
                            // advancing li, so entries stay numbered from 1 without gaps.
                            ls_file_name = c__f_get_token.f_get_token(ref ls_file_list, new PBString("|"));
                            if ((bool)(ls_file_name != new PBString("")))
                            {
                                li++;
                                ((c__attach_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).attach_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).attach_dets.Extend((int)li)]).document_path = ls_file_name;
                            }
                        } while ((bool)(ls_file_list != new PBString("")));
                    }
                    ls_sender_type = (PBString)ds_notes_list.Object[new PBString("notify_type"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    ((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).escalate_time = (PBDateTime)ds_notes_list.Object[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    // The channel is recomputed from the stored sent_to, which now ends with
                    // "(label)"; the "MOBILE NO" test still works on that longer text.
                    ls_sender_type = new PBString("");
                    // Each notification gets one notification_dets entry, at index 1, that repeats
                    // the time, channel, recipient, sender, comments and label of the note.
                    if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > new PBInt(0)))
                        ls_sender_type = new PBString("SMS");
                    else
                        ls_sender_type = new PBString("EMAIL");
                    ((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).reason_sent = ls_sender_type;
                    ((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).sent_to = (PBString)ds_notes_list.Object[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    ((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).sent_by = (PBString)ds_notes_list.Object[new PBString("officer_name"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    ((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).comments = (PBString)ds_notes_list.Object[new PBString("notes"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    ((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).officer_type = (PBString)ds_notes_list.Object[new PBString("officer_type"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    if ((bool)(!(PBSystemFunctions.IsNull(ls_att_copy) || ls_att_copy == new PBString(""))))
                    {
                        // li is reset because the first split left it at the attachment count, and
                        // this second pass numbers the notification's own attachment list from 1.
                        li = new PBInt(0);
                        ls_file_list = ls_att_copy;
                        do
                        {
                            ls_file_name = c__f_get_token.f_get_token(ref ls_file_list, new PBString("|"));
                            if ((bool)(ls_file_name != new PBString("")))
                            {
                                li++;
                                ((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).attachments[((c__notification_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).notification_dets.Extend((int)new PBInt(1))]).attachments.Extend((int)li)] = ls_file_name;
                            }
                        } while ((bool)(ls_file_list != new PBString("")));
                    }
                }
                else
                {
                    // This branch works from the log type stored in the DataStore row, and only
                    // the listed log type codes look up email attachments.
                    ls_log_type = (PBString)ds_notes_list.Object[new PBString("log_type"), new PBUInt(1), new PBUnboundedLongArray(i), PBBoolean.True];
                    ls_str_search = ls_log_type;
                    if ((bool)(ls_str_search == new PBString("A") || ls_str_search == new PBString("H") || ls_str_search == new PBString("K") || ls_str_search == new PBString("S") || ls_str_search == new PBString("W") || ls_str_search == new PBString("V") || ls_str_search == new PBString("5") || ls_str_search == new PBString("7") || ls_str_search == new PBString("8") || ls_str_search == new PBString("9") || ls_str_search == new PBString("0")))
                    {
                        // Attachment cursor: sr_new_attach rows with note code EMAILNOT whose
                        // note_time, cut to minutes, equals ls_due_date; both id placeholders are
                        // bound to name_id.
                        lc_doc_list = new DBCursor("__DBVARPrefix_c13", new string[] {"select doc_name from sr_new_attach    where request_id = ", "    and action_id = ", "    and convert (char (16),note_time,120)= ", "    and upper (note_code)= 'EMAILNOT' "}, new IPBValue[] {name_id, name_id, ls_due_date}, lsqlca);
                        if (lc_doc_list == null)
                            lc_doc_list = new DBCursor("__DBVARPrefix_c13", new string[] {"select doc_name from sr_new_attach    where request_id = ", "    and action_id = ", "    and convert (char (16),note_time,120)= ", "    and upper (note_code)= 'EMAILNOT' "}, new IPBValue[] {name_id, name_id, ls_due_date}, lsqlca);

                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_doc_list);
                        do
                        {
                            lv_into = new IPBValue[] {ls_doc_name};
                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_doc_list, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lv_into);
                            ls_doc_name = (PBString)lv_into[0];
                            // Each fetched document name is appended as an attachment entry
                            // described as "Attach from Email"; a non-zero SQLCode ends the loop
                            // without adding an entry.
                            if ((bool)(lsqlca.SQLCode == new PBInt(0)))
                            {
                                li++;
                                ((c__attach_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).attach_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).attach_dets.Extend((int)li)]).document_path = ls_doc_name;
                                ((c__attach_details)((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).attach_dets[((c__notes_details)notes_list.notes_dets[notes_list.notes_dets.Extend((int)i)]).attach_dets.Extend((int)li)]).attachment_description = new PBString("Attach from Email");
                            }
                        } while ((bool)(lsqlca.SQLCode == new PBInt(0)));
                        // Closed on lsqlca before the next row, so the same cursor name can be
                        // declared again on the next pass.
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_doc_list);
                    }
                }
            }
        }
        // Disconnects the private transaction and then destroys it, ending all cursor work on it.
        PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lsqlca);
        this.DestroyObject(lsqlca);
        // The list holds one notes_dets entry per staged row in newest-first order, with
        // total_notes set to the staged row count.
        return notes_list;
    }
}
