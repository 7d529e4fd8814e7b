/*
 * Builds a portal list of notifications and comments for one customer name id, newest first. It
 * collects every request linked to the name and reads those requests' escalation-log rows whose
 * officer type is 'D' into a scratch datastore. Each of those rows gets recipient, channel,
 * reason, sender and origin text from helper functions and lookup tables. It then adds each
 * request's comment rows to the same datastore, sorts everything by time, and copies row by row
 * into the returned notes list. Attachments are split out of a pipe-delimited column or looked up
 * by request, task and minute. A second transaction, connected at the start and stopped at the
 * end, carries the escalation-log cursor and the email-attachment lookup, while sqlca serves the
 * other queries.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

#region Non-Visual Object
public partial class c__nvo_notes : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// The list holds no notes when the name has no linked request or no rows are read, and
    /// total_notes is then left at its default. Otherwise total_notes equals the datastore row
    /// count and notes_dets holds one entry per row, in descending note_datetime order.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uo_get_portal_cust_notifications", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__notes_list uo_get_portal_cust_notifications(PBLong name_id)
    {
        // Starts at 0 from PBLong.DefaultValue and counts the request ids fetched, so the first id
        // lands in element 1 of ai_request_id. It is later reused as the index of the loop over
        // that array.
        PBLong li_found = PBLong.DefaultValue;
        PBLong li_key_id = PBLong.DefaultValue;
        PBLong li_row = PBLong.DefaultValue;
        PBLong li_org_note_id = PBLong.DefaultValue;
        PBLong li_index = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBLong li_request_id = PBLong.DefaultValue;
        // Every fetched request id, in fetch order and indexed from 1; the comment pass walks it
        // after the escalation-log cursor has closed.
        PBUnboundedLongArray ai_request_id = new PBUnboundedLongArray();
        PBLong li_attach_count = PBLong.DefaultValue;
        PBLong li_action_id = PBLong.DefaultValue;
        PBString ls_system_type = PBString.DefaultValue;
        PBString ls_key_class = PBString.DefaultValue;
        PBString ls_key_type = PBString.DefaultValue;
        PBString ls_key_officer = PBString.DefaultValue;
        PBString ls_comments = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_reason_assigned = PBString.DefaultValue;
        PBString ls_assign_name = PBString.DefaultValue;
        PBString ls_officer_type = PBString.DefaultValue;
        PBString ls_log_type = PBString.DefaultValue;
        PBString ls_auto_ind = PBString.DefaultValue;
        PBString ls_sender_code = PBString.DefaultValue;
        PBString ls_sent_from = PBString.DefaultValue;
        PBString ls_details = PBString.DefaultValue;
        PBString ls_sent_to = PBString.DefaultValue;
        PBString ls_attached_list = PBString.DefaultValue;
        PBString ls_note_type = PBString.DefaultValue;
        PBString ls_note_code = PBString.DefaultValue;
        PBString ls_notes_raw = PBString.DefaultValue;
        PBString ls_notified_type = PBString.DefaultValue;
        PBString ls_partic_role = PBString.DefaultValue;
        PBString ls_notify_option = PBString.DefaultValue;
        PBString ls_attach_list = PBString.DefaultValue;
        PBString ls_doc_name = PBString.DefaultValue;
        // Comma-separated request ids that are spliced straight into the escalation-log IN clause;
        // when it stays empty, every later query is skipped.
        PBString ls_old_partic_list = PBString.DefaultValue;
        PBString ls_partic_list = PBString.DefaultValue;
        PBString ls_created_from = PBString.DefaultValue;
        PBString ls_notes_text = PBString.DefaultValue;
        PBString ls_id = PBString.DefaultValue;
        PBString ls_key_code = PBString.DefaultValue;
        PBString ls_comment_type = PBString.DefaultValue;
        PBString ls_notes = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_category = PBString.DefaultValue;
        PBDateTime ld_note_datetime = PBDateTime.DefaultValue;
        PBDateTime ld_note_time = PBDateTime.DefaultValue;
        PBDateTime ldt_date = PBDateTime.DefaultValue;
        // Scratch store where notification rows and comment rows meet, so both kinds can be sorted
        // together by note_datetime before they are copied out.
        PBDataStore tempds = null;
        PBTransaction esa = null;
        c__notes_list lstr_notes_list;
        // The result object is created before any query runs, so the method has a list to return
        // even when nothing is found.
        lstr_notes_list = (c__notes_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list));
        Sybase.PowerBuilder.DB.DBCursor tempCursor0 = null;
        Sybase.PowerBuilder.DB.DBCursor tempCursor1 = null;
        Sybase.PowerBuilder.DB.DBCursor tempCursor2 = null;
        Sybase.PowerBuilder.DB.DBCursor tempCursor3 = null;
        Sybase.PowerBuilder.IPBValue[] tempValues0;

        tempds = (PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
        // Every column name written or read below must exist in this data object; the method only
        // inserts and reads rows and never retrieves into the store.
        tempds.DataObject = new PBString("d_notes_list");
        tempds.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

        // esa takes the DBMS, Database, ServerName and DBParm values from sqlca, so it points at
        // the same database through a separate transaction object.
        esa = (PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
        esa.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        esa.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        esa.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        esa.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        // Connects esa; this must come before the Prepare of the escalation-log query and the
        // email-attachment cursor, which both run on esa, and it is paired with the Stop just
        // before the return.
        Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, esa, c__traveller.GetCurrentApplication().FreeDBLibraries);

        // The system type, "S" when the INI entry is missing, selects which sr_site_setup row
        // supplies the key class, type and officer values.
        ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));

        // Text that marks a generic sender; a sender address containing it, in any case, gets
        // generic_email "Y". It is empty when the INI entry is missing.
        ls_partic_role = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyCustomerFromEmail"), new PBString(""));

        // Second generic-sender pattern, tried only when the first one is not found in the sender
        // text.
        ls_notify_option = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyOfficerSystemFromEmail"), new PBString(""));

        // The three output slots receive t_entity, t_actn and t_officer in that order, so the slot
        // order must match the select list.
        tempValues0 = new Sybase.PowerBuilder.IPBValue[] { ls_key_class, ls_key_type, ls_key_officer };
        Sybase.PowerBuilder.DB.DBStatement tempStatement0 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { ls_system_type });
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] tempVars0 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[3];

        tempVars0[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        tempVars0[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        tempVars0[2] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        tempStatement0 = new Sybase.PowerBuilder.DB.DBStatement(tempStatement0, tempVars0);
        // A singleton select on sqlca; key_class and key_type go on to f_rs_get_notify_type and
        // are appended to the reason text for log type M.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempStatement0, new Sybase.PowerBuilder.IPBValue[] { ls_system_type }, tempValues0, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_key_class = (PBString)tempValues0[0];
        ls_key_type = (PBString)tempValues0[1];
        ls_key_officer = (PBString)tempValues0[2];
        // In PowerBuilder, concatenating a null string yields null, so a null class or type is
        // replaced with empty text before it is appended to a reason.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_key_class))
        {
            ls_key_class = new PBString("");
        }

        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_key_type))
        {
            ls_key_type = new PBString("");
        }

        ls_old_partic_list = new PBString("");

        // Cursor on sqlca over every request linked to the given name id.
        tempCursor0 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[] { "select request_id from sr_req_names where name_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { name_id }, c__traveller.GetCurrentApplication().sqlca);

        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor0);
        // The body runs at least once; the fetch after the last row sets a non-zero SQLCode, which
        // ends the loop, and only fetches that return 0 are kept.
        do
        {
            tempValues0 = new Sybase.PowerBuilder.IPBValue[] { li_request_id };
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor0, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, tempValues0);
            li_request_id = (PBLong)tempValues0[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
            {
                // Example: fetched ids 101 and 205 give ai_request_id = [101, 205], li_found = 2
                // and the list text "101, 205".
                li_found = li_found + (PBLong)1;

                ((PBArray)ai_request_id)[ai_request_id.Extend((int)li_found)] = li_request_id;

                if ((bool)(li_found == (PBLong)1))
                {
                    ls_old_partic_list = PBSystemFunctions.String((PBAny)li_request_id);
                }
                else
                {
                    // A separator goes before every id except the first, so the IN list never
                    // starts or ends with a comma.
                    ls_old_partic_list += (new PBString(", ")) + PBSystemFunctions.String((PBAny)li_request_id);
                }
            }
        } while (!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)));
        // The cursor is closed before anything else runs on sqlca.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor0);
        // Everything from here to the disconnect depends on at least one request id; otherwise the
        // empty list is returned.
        if ((bool)(ls_old_partic_list != new PBString("")))
        {
            // With ids 101 and 205 the statement ends "where request_id in (101, 205) and
            // officer_type = 'D'". The thirteen selected columns must stay in the same order as
            // the variables filled by the fetch below.
            ls_partic_list = new PBString("select request_id, action_id, escalate_date, escalate_time,responsible_code, officer_type, log_type, comments, auto_ind, sender_code, sent_from, comment_id, notify_attach ") + new PBString("from sr_escalate_log where request_id in (") + ls_old_partic_list + new PBString(") and officer_type = 'D' ");
            tempCursor1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", c__traveller.GetCurrentApplication().sqlsa);
            // The statement is prepared through sqlsa against esa, so the cursor's fetch status is
            // reported on esa and not on sqlca.
            Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_partic_list.Value, esa);

            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor1, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_c2"), null);
            // The exit test reads esa.SQLCode. The singleton selects on sqlca inside the body
            // therefore cannot end this loop, and the loop stops only when the escalation-log
            // cursor runs out or fails.
            do
            {
                // escalate_date lands in ld_note_datetime and escalate_time in ld_note_time, and
                // comment_id becomes the note id; both times are passed to the recipient lookup.
                tempValues0 = new Sybase.PowerBuilder.IPBValue[] { li_request_id, li_action_id, ld_note_datetime, ld_note_time, ls_responsible_code, ls_officer_type, ls_log_type, ls_comments, ls_auto_ind, ls_sender_code, ls_sent_from, li_org_note_id, ls_attach_list };
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String }, tempValues0);
                li_request_id = (PBLong)tempValues0[0];
                li_action_id = (PBLong)tempValues0[1];
                ld_note_datetime = (PBDateTime)tempValues0[2];
                ld_note_time = (PBDateTime)tempValues0[3];
                ls_responsible_code = (PBString)tempValues0[4];
                ls_officer_type = (PBString)tempValues0[5];
                ls_log_type = (PBString)tempValues0[6];
                ls_comments = (PBString)tempValues0[7];
                ls_auto_ind = (PBString)tempValues0[8];
                ls_sender_code = (PBString)tempValues0[9];
                ls_sent_from = (PBString)tempValues0[10];
                li_org_note_id = (PBLong)tempValues0[11];
                ls_attach_list = (PBString)tempValues0[12];
                if ((bool)(esa.SQLCode == (PBLong)0))
                {
                    // InsertRow(0) appends at the end and returns the new row number. The row's
                    // note_datetime takes escalate_time, which is the value that orders the final
                    // list.
                    li_row = tempds.InsertRow((PBLong)0);

                    ((PBExtObject)tempds.Object)[new PBString("note_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)li_org_note_id;

                    ((PBExtObject)tempds.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)li_request_id;

                    ((PBExtObject)tempds.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)li_action_id;

                    ((PBExtObject)tempds.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ld_note_time;

                    // The comment text is split at its first hyphen. Example: "Portal-Request
                    // updated" gives created_from "Portal" and note text "Request updated". Text
                    // with no hyphen becomes the note text whole.
                    li_index = PBSystemFunctions.Pos(ls_comments, new PBString("-"));
                    if ((bool)(li_index > (PBLong)0))
                    {
                        ls_created_from = PBSystemFunctions.Mid(ls_comments, (PBLong)1, li_index - (PBLong)1);
                        ls_notes_text = PBSystemFunctions.Mid(ls_comments, li_index + (PBLong)1);
                    }
                    else
                    {
                        ls_notes_text = ls_comments;
                    }

                    ((PBExtObject)tempds.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)c__f_encode_base64_string.f_encode_base64_string(ls_notes_text);

                    ((PBExtObject)tempds.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("NOTIFICATION");

                    ((PBExtObject)tempds.Object)[new PBString("notify_attach"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ls_attach_list;

                    // ls_details is reused as scratch for three values in turn: the officer-type
                    // label, then the reason, then the sender name. Each value is written to its
                    // column before the next one overwrites it.
                    ls_details = new PBString("");
                    // The code is upper-cased, so a lowercase code matches too. A code outside the
                    // listed letters leaves the label empty, and sent_to then ends in "()".
                    ls_officer_code = PBSystemFunctions.Upper(ls_officer_type);
                    if ((bool)(ls_officer_code == new PBString("A")))
                    {
                        ls_details = new PBString("Action");
                    }
                    else
                    {
                        if ((bool)(ls_officer_code == new PBString("R")))
                        {
                            ls_details = new PBString("Responsible");
                        }
                        else
                        {
                            if ((bool)(ls_officer_code == new PBString("S")))
                            {
                                ls_details = new PBString("Supervisor");
                            }
                            else
                            {
                                if ((bool)(ls_officer_code == new PBString("I")))
                                {
                                    ls_details = new PBString("Input");
                                }
                                else
                                {
                                    if ((bool)(ls_officer_code == new PBString("O")))
                                    {
                                        ls_details = new PBString("Other");
                                    }
                                    else
                                    {
                                        if ((bool)(ls_officer_code == new PBString("E")))
                                        {
                                            ls_details = new PBString("Escalation");
                                        }
                                        else
                                        {
                                            if ((bool)(ls_officer_code == new PBString("M")))
                                            {
                                                ls_details = new PBString("Sender");
                                            }
                                            else
                                            {
                                                if ((bool)(ls_officer_code == new PBString("X")))
                                                {
                                                    ls_details = new PBString("External");
                                                }
                                                else
                                                {
                                                    if ((bool)(ls_officer_code == new PBString("P")))
                                                    {
                                                        ls_details = new PBString("Adhoc");
                                                    }
                                                    else
                                                    {
                                                        if ((bool)(ls_officer_code == new PBString("N")))
                                                        {
                                                            ls_details = new PBString("Notify");
                                                        }
                                                        else
                                                        {
                                                            if ((bool)(ls_officer_code == new PBString("B")))
                                                            {
                                                                ls_details = new PBString("Insurance");
                                                            }
                                                            else
                                                            {
                                                                if ((bool)(ls_officer_code == new PBString("C")))
                                                                {
                                                                    ls_details = new PBString("Provider");
                                                                }
                                                                else
                                                                {
                                                                    if ((bool)(ls_officer_code == new PBString("D")))
                                                                    {
                                                                        // 'D', the only officer type the escalation-log
                                                                        // query selects, maps to "Customer" here.
                                                                        ls_details = new PBString("Customer");
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((bool)(ls_officer_code == new PBString("F")))
                                                                        {
                                                                            ls_details = new PBString("Officer");
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Recipient text is looked up per name, task and time. The channel is chosen
                    // from this row's recipient.
                    ls_sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((PBDecimal)name_id, (PBDecimal)li_action_id, ld_note_datetime, ld_note_time);
                    // Example: recipient text containing "Mobile No" in any case gives SMS; any
                    // other text, including empty, gives EMAIL. The result is stored in
                    // notify_type.
                    if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > (PBLong)0))
                    {
                        ls_notified_type = new PBString("SMS");
                    }
                    else
                    {
                        ls_notified_type = new PBString("EMAIL");
                    }

                    ((PBExtObject)tempds.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ls_notified_type;

                    ((PBExtObject)tempds.Object)[new PBString("officer_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ls_details;

                    // The role label is appended in parentheses, for example "John Smith" plus
                    // Customer gives "John Smith(Customer)".

                    ((PBExtObject)tempds.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)(ls_sent_to + new PBString("(") + ls_details + new PBString(")"));

                    // The reason starts from f_rs_get_notify_type for the row's log type and the
                    // site-setup class and type. Log types M and G then change it; every other log
                    // type keeps the helper's text unchanged.
                    ls_details = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_log_type, ls_key_class, ls_key_type);
                    // For log type M, the site-setup type is appended when the row belongs to a
                    // task (action_id above 0), otherwise the class. Example: helper text
                    // "Escalated" with action_id 57 gives "Escalated " plus the type.
                    if ((bool)(ls_log_type == new PBString("M")))
                    {
                        if ((bool)(li_action_id > (PBLong)0))
                        {
                            ls_details += new PBString(" ") + ls_key_type;
                        }
                        else
                        {
                            ls_details += new PBString(" ") + ls_key_class;
                        }
                    }
                    else
                    {
                        if ((bool)(ls_log_type == new PBString("G")))
                        {
                            ls_details = new PBString("Officer ") + ls_details;
                        }
                    }

                    ((PBExtObject)tempds.Object)[new PBString("reason"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ls_details;

                    // PowerBuilder's | operator is an OR, so either condition selects this branch:
                    // the sender code is ENGINE in any case, or sent_from contains "@".
                    if ((bool)(PBSystemFunctions.Upper(ls_sender_code) == new PBString("ENGINE") | PBSystemFunctions.Pos(ls_sent_from, new PBString("@")) > (PBLong)0))
                    {
                        ls_details = ls_sent_from;
                        // A null or empty sent_from falls back to the raw sender code as the
                        // displayed sender.
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_details) | ls_details == new PBString("")))
                        {
                            ls_details = ls_sender_code;
                        }

                        // Pos returns 0 when the pattern is absent. The customer pattern is tried
                        // first and the officer-system pattern only when that fails, both compared
                        // in upper case.
                        li_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_details), PBSystemFunctions.Upper(ls_partic_role));
                        if ((bool)(li_pos == (PBLong)0))
                        {
                            li_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_details), PBSystemFunctions.Upper(ls_notify_option));
                        }

                        // generic_email is written only on this branch; rows whose sender goes
                        // through the officer-name lookup get no value from this method.
                        if ((bool)(li_pos == (PBLong)0))
                        {
                            ((PBExtObject)tempds.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("N");
                        }
                        else
                        {
                            ((PBExtObject)tempds.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("Y");
                        }
                    }
                    else
                    {
                        // Other senders are treated as officer codes and shown by the name
                        // f_rs_get_officer_name returns.
                        ls_details = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_sender_code);
                    }

                    ((PBExtObject)tempds.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ls_details;

                    ((PBExtObject)tempds.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("NOTIFICATION");

                    // An origin taken from the comment prefix wins. Only when no prefix was found
                    // is the origin derived from the row: Task when action_id is above 0, else
                    // Request.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_created_from) | ls_created_from == new PBString("")))
                    {
                        if ((bool)(li_action_id > (PBLong)0))
                        {
                            tempValues0 = new Sybase.PowerBuilder.IPBValue[] { ls_reason_assigned };
                            Sybase.PowerBuilder.DB.DBStatement tempStatement1 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select reason_assigned     from sr_assigned_to    where action_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { li_action_id });
                            tempStatement1 = new Sybase.PowerBuilder.DB.DBStatement(tempStatement1, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
                            // Looks up the task's assignment reason on sqlca; the reason code is
                            // then used to fetch a display name.
                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempStatement1, new Sybase.PowerBuilder.IPBValue[] { li_action_id }, tempValues0, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            ls_reason_assigned = (PBString)tempValues0[0];
                            // A null reason is turned into empty text, so the following test skips
                            // the name lookup instead of comparing against null.
                            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_reason_assigned))
                            {
                                ls_reason_assigned = new PBString("");
                            }

                            // action_name is written only when a reason code exists. Example:
                            // assign name "Review" for action 57 gives "Review(57)"; a null name
                            // becomes empty and gives "(57)".
                            if ((bool)(ls_reason_assigned != new PBString("")))
                            {
                                tempValues0 = new Sybase.PowerBuilder.IPBValue[] { ls_assign_name };
                                Sybase.PowerBuilder.DB.DBStatement tempStatement2 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { ls_reason_assigned });
                                tempStatement2 = new Sybase.PowerBuilder.DB.DBStatement(tempStatement2, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
                                // A singleton select on sqlca; a null result is replaced with
                                // empty text so the concatenation below does not turn the whole
                                // action_name null.
                                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempStatement2, new Sybase.PowerBuilder.IPBValue[] { ls_reason_assigned }, tempValues0, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                                ls_assign_name = (PBString)tempValues0[0];
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_assign_name))
                                {
                                    ls_assign_name = new PBString("");
                                }

                                ((PBExtObject)tempds.Object)[new PBString("action_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)(ls_assign_name + new PBString("(") + PBSystemFunctions.String((PBAny)li_action_id) + new PBString(")"));
                            }

                            ((PBExtObject)tempds.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("Task");
                        }
                        else
                        {
                            ((PBExtObject)tempds.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("Request");
                        }
                    }
                    else
                    {
                        ((PBExtObject)tempds.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ls_created_from;
                    }
                }
            } while (!((bool)(esa.SQLCode != (PBLong)0)));
            // The dynamic cursor is closed before the comment pass opens its own cursors.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor1);

            // UpperBound equals the number of ids stored, so each linked request gets exactly one
            // comment query, in fetch order.
            for (li_found = (PBLong)1; (bool)(li_found <= PBSystemFunctions.UpperBound((PBAny)ai_request_id)); li_found += (PBLong)1)
            {
                li_request_id = (PBLong)((PBArray)ai_request_id)[li_found];
                // The id text is bound to both placeholders: the request's own comments, and the
                // comments on its tasks.
                ls_id = PBSystemFunctions.String((PBAny)li_request_id);

                // Rows qualify either as request comments (key_code equals the id, key_class 'R')
                // or as task comments (key_code is an action id of this request assigned with
                // reason COMMENT, key_class 'A' or 'Y'). Either way the key type must not be
                // REASSIGN in upper case.
                tempCursor2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] { "SELECT key_id,key_code,key_time,key_type,comment_txt    FROM sr_comments    where (key_code = ", " and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ", " and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')" }, new Sybase.PowerBuilder.IPBValue[] { ls_id, ls_id }, c__traveller.GetCurrentApplication().sqlca);
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor2);
                // This loop tests sqlca.SQLCode, which here is set only by this cursor's fetch,
                // since the body runs no other query.
                do
                {
                    tempValues0 = new Sybase.PowerBuilder.IPBValue[] { li_key_id, ls_key_code, ldt_date, ls_comment_type, ls_notes };
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, tempValues0);
                    li_key_id = (PBLong)tempValues0[0];
                    ls_key_code = (PBString)tempValues0[1];
                    ldt_date = (PBDateTime)tempValues0[2];
                    ls_comment_type = (PBString)tempValues0[3];
                    ls_notes = (PBString)tempValues0[4];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                    {
                        // Comment rows get only time, encoded text, code COMMENT, id, request id
                        // and origin. Their other columns get no value from this method.
                        li_row = tempds.InsertRow((PBLong)0);

                        ((PBExtObject)tempds.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)ldt_date;

                        ((PBExtObject)tempds.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)c__f_encode_base64_string.f_encode_base64_string(ls_notes);

                        ((PBExtObject)tempds.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("COMMENT");

                        ((PBExtObject)tempds.Object)[new PBString("note_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)li_key_id;

                        ((PBExtObject)tempds.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)li_request_id;

                        // key_code is trimmed before comparing because it may hold padded text.
                        // Example: id "101" and key_code "101   " give Request; a task's action id
                        // as key_code gives Task.
                        if ((bool)(PBSystemFunctions.Trim(ls_key_code) == ls_id))
                        {
                            ((PBExtObject)tempds.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("Request");
                        }
                        else
                        {
                            ((PBExtObject)tempds.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row })] = (PBAny)new PBString("Task");
                        }
                    }
                } while (!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)));
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor2);
            }

            // Without rows the list keeps no entries and total_notes stays at its default.
            if ((bool)(tempds.RowCount() > (PBLong)0))
            {
                lstr_notes_list.total_notes = tempds.RowCount();

                // Sorting newest first interleaves notifications and comments by time, so output
                // order does not depend on which pass inserted a row.
                tempds.SetSort(new PBString("note_datetime desc"));
                tempds.Sort();
                for (li_row = (PBLong)1; (bool)(li_row <= tempds.RowCount()); li_row += (PBLong)1)
                {
                    // Extend grows notes_dets to li_row elements and the new element is filled in
                    // place, so output entry n mirrors sorted row n.
                    c__notes_details lstr_note = (c__notes_details)((PBArray)lstr_notes_list.notes_dets)[lstr_notes_list.notes_dets.Extend((int)li_row)];

                    lstr_note.request_id = (PBLong)((PBExtObject)tempds.Object)[new PBString("request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.action_id = (PBLong)((PBExtObject)tempds.Object)[new PBString("action_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.note_type = (PBString)((PBExtObject)tempds.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.note_datetime = (PBDateTime)((PBExtObject)tempds.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.officer = (PBString)((PBExtObject)tempds.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.notes = (PBString)((PBExtObject)tempds.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.reason = (PBString)((PBExtObject)tempds.Object)[new PBString("reason"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.sent_to = (PBString)((PBExtObject)tempds.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.document_path = (PBString)((PBExtObject)tempds.Object)[new PBString("document_path"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.description = (PBString)((PBExtObject)tempds.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.action_name = (PBString)((PBExtObject)tempds.Object)[new PBString("action_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.notified = (PBString)((PBExtObject)tempds.Object)[new PBString("notified"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.note_code = (PBString)((PBExtObject)tempds.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    // in_out receives the same NOTIFICATION or COMMENT code that note_code holds.
                    lstr_note.in_out = (PBString)((PBExtObject)tempds.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.created_from = (PBString)((PBExtObject)tempds.Object)[new PBString("created_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    lstr_note.notify_type = (PBString)((PBExtObject)tempds.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];
                    lstr_note.officer_type = (PBString)((PBExtObject)tempds.Object)[new PBString("officer_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    ls_note_code = (PBString)((PBExtObject)tempds.Object)[new PBString("note_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    // The category is looked up with this row's request id.
                    ls_category = c__f_rs_get_cat_desc.f_rs_get_cat_desc(lstr_note.request_id);

                    // The category text comes from the per-request lookup above, so every note of
                    // the same request gets the same category.
                    lstr_note.category_txt = ls_category;

                    // generic_from_email is copied only for NOTIFICATION rows, the only rows where
                    // generic_email can have been written.
                    if ((bool)(ls_note_code == new PBString("NOTIFICATION")))
                    {
                        lstr_note.generic_from_email = (PBString)((PBExtObject)tempds.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];
                    }

                    lstr_note.note_id = (PBLong)((PBExtObject)tempds.Object)[new PBString("note_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    // The first branch is taken by rows whose note_type reads NOTIFICATION in any
                    // case, a value this method writes on every escalation-log row.
                    ls_note_type = (PBString)((PBExtObject)tempds.Object)[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                    if ((bool)(PBSystemFunctions.Upper(ls_note_type) == new PBString("NOTIFICATION")))
                    {
                        lstr_note.generic_from_email = (PBString)((PBExtObject)tempds.Object)[new PBString("generic_email"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                        ls_notes_raw = PBSystemFunctions.String(((PBExtObject)tempds.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True], new PBString("yyyy-mm-dd hh:mm"));
                        // The count restarts at 0 so that this note's attach_dets fills from
                        // element 1.
                        li_attach_count = (PBLong)0;

                        ls_sent_to = (PBString)((PBExtObject)tempds.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                        ls_attach_list = (PBString)((PBExtObject)tempds.Object)[new PBString("notify_attach"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                        // f_get_token takes the remaining text by reference, and the loop runs
                        // until that text is empty. Empty tokens, such as those from
                        // "a.pdf||b.pdf", are skipped and take no index, so that example yields
                        // two entries.
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_attach_list) | ls_attach_list == new PBString("")))
                        {
                            ls_attached_list = ls_attach_list;
                            while ((bool)(ls_attached_list != new PBString("")))
                            {
                                ls_details = c__f_get_token.f_get_token(ref ls_attached_list, new PBString("|"));
                                if ((bool)(ls_details != new PBString("")))
                                {
                                    li_attach_count = li_attach_count + (PBLong)1;

                                    ((c__attach_details)((PBArray)lstr_note.attach_dets)[lstr_note.attach_dets.Extend((int)li_attach_count)]).document_path = ls_details;
                                }
                            }
                        }

                        // Each notification note gets exactly one notification_dets entry, which
                        // repeats its time, recipient, sender, text and label.
                        c__notification_details lstr_notification = (c__notification_details)((PBArray)lstr_note.notification_dets)[lstr_note.notification_dets.Extend(1)];

                        lstr_notification.escalate_time = (PBDateTime)((PBExtObject)tempds.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];
                        // The channel is worked out again from the stored sent_to. The appended
                        // label is one of the fixed role words and never adds "MOBILE NO", so the
                        // result matches the stored notify_type.
                        if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_sent_to), new PBString("MOBILE NO")) > (PBLong)0))
                        {
                            ls_notified_type = new PBString("SMS");
                        }
                        else
                        {
                            ls_notified_type = new PBString("EMAIL");
                        }

                        lstr_notification.reason_sent = ls_notified_type;

                        lstr_notification.sent_to = (PBString)((PBExtObject)tempds.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                        lstr_notification.sent_by = (PBString)((PBExtObject)tempds.Object)[new PBString("officer_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                        // The notes column is already base64, so the comments field takes it as
                        // it is, like lstr_note.notes.
                        lstr_notification.comments = (PBString)((PBExtObject)tempds.Object)[new PBString("notes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                        // This is the role label such as "Customer", not the one-letter code read
                        // from the log.
                        lstr_notification.officer_type = (PBString)((PBExtObject)tempds.Object)[new PBString("officer_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];

                        // The same pipe list is split a second time into the notification's plain
                        // attachments array, with its own count restarted at 0.
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_attach_list) | ls_attach_list == new PBString("")))
                        {
                            li_attach_count = (PBLong)0;
                            ls_attached_list = ls_attach_list;
                            while ((bool)(ls_attached_list != new PBString("")))
                            {
                                ls_details = c__f_get_token.f_get_token(ref ls_attached_list, new PBString("|"));
                                if ((bool)(ls_details != new PBString("")))
                                {
                                    li_attach_count = li_attach_count + (PBLong)1;

                                    ((PBArray)lstr_notification.attachments)[lstr_notification.attachments.Extend((int)li_attach_count)] = ls_details;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rows in this branch are checked against a fixed set of log-type codes
                        // before attachment names are looked up.
                        ls_log_type = (PBString)((PBExtObject)tempds.Object)[new PBString("log_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True];
                        PBBoolean enumNotEqualVar0 = ls_log_type == new PBString("A");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("H");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("K");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("S");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("W");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("V");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("5");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("7");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("8");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("9");
                        enumNotEqualVar0 = enumNotEqualVar0 || ls_log_type == new PBString("0");
                        // Only the listed codes trigger the attachment query; any other value,
                        // including null, leaves attach_dets untouched.
                        if ((bool)enumNotEqualVar0)
                        {
                            // The request id, the action id and the minute-formatted time bound
                            // to the query all come from this row.
                            ls_notes_raw = PBSystemFunctions.String(((PBExtObject)tempds.Object)[new PBString("note_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_row }), PBBoolean.True], new PBString("yyyy-mm-dd hh:mm"));
                            // This cursor runs on esa. SQL style 120 cut to sixteen characters and
                            // the PowerBuilder mask "yyyy-mm-dd hh:mm", where mm after hh means
                            // minutes, both drop the seconds. Times that differ only in seconds
                            // therefore match.
                            tempCursor3 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c13", new string[] { "select doc_name from sr_new_attach    where request_id = ", "    and action_id = ", "    and convert (char (16),note_time,120)= ", "    and upper (note_code)= 'EMAILNOT' " }, new Sybase.PowerBuilder.IPBValue[] { lstr_note.request_id, lstr_note.action_id, ls_notes_raw }, esa);
                            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor3);
                            // The exit test reads esa.SQLCode because this cursor runs on esa.
                            do
                            {
                                tempValues0 = new Sybase.PowerBuilder.IPBValue[] { ls_doc_name };
                                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor3, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, tempValues0);
                                ls_doc_name = (PBString)tempValues0[0];
                                if ((bool)(esa.SQLCode == (PBLong)0))
                                {
                                    // Both assignments below extend attach_dets to the same count,
                                    // so they address one element and fill its path and its
                                    // "Attach from Email" description together.
                                    li_attach_count = li_attach_count + (PBLong)1;

                                    ((c__attach_details)((PBArray)lstr_note.attach_dets)[lstr_note.attach_dets.Extend((int)li_attach_count)]).document_path = ls_doc_name;

                                    ((c__attach_details)((PBArray)lstr_note.attach_dets)[lstr_note.attach_dets.Extend((int)li_attach_count)]).attachment_description = new PBString("Attach from Email");
                                }
                            } while (!((bool)(esa.SQLCode != (PBLong)0)));
                            // The cursor is closed within each row's iteration, before the next
                            // row may open it again.
                            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tempCursor3);
                        }
                    }
                }
            }
        }

        // Disconnects esa. The method has no early return, so this runs whether or not any request
        // was found.
        Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, esa);
        // The caller receives the list object created at the start, filled or empty.
        return lstr_notes_list;
    }
}
#endregion
