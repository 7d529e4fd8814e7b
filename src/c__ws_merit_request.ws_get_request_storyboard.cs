/*
 * Builds the story list for one request: it checks the caller's login, then the caller's data
 * security group, and only then reads the request's history from the database. History rows come
 * from three sources in turn: attachments, assigned actions, then comments. Each row is appended
 * as one story detail, and a single running counter numbers the rows across all three sources. A
 * private transaction copies the application's connection settings. It serves the note-text and
 * action cursors, while the attachment and comment cursors run on the application's own
 * transaction. A failed check sets a status and a message on the returned object and adds no rows.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Returns the list object created at the start on every path. A rejected login or security
    /// check fills only ws_status and ws_message. A successful read only appends detail rows and
    /// leaves the status fields as they were when the object was created.
    /// </summary>
    [PBFunction("ws_get_request_storyboard", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_story_list ws_get_request_storyboard(PBString user_id, PBString password, PBLong request_id)
    {
        // Local Variables for ws_get_request_storyboard
        PBLong r_outcome = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        // Running row counter shared by all three fetch loops. Each accepted row increments it
        // before its fields are written, so rows are numbered 1 upward with no gaps. For example,
        // 2 attachments, 3 actions and 1 comment give ids 1–2, 3–5 and 6.
        PBLong llg_len = PBLong.DefaultValue;
        PBLong error_number = PBLong.DefaultValue;
        PBString ls_outcome_notes = PBString.DefaultValue;
        PBString ls_action_notes = PBString.DefaultValue;
        PBString lsg_first_n = PBString.DefaultValue;
        PBString lsg_last_n = PBString.DefaultValue;
        PBString lsg_note_code = PBString.DefaultValue;
        PBString lsg_note_name = PBString.DefaultValue;
        PBString ls_text = PBString.DefaultValue;
        PBString lsg_action_state = PBString.DefaultValue;
        PBString ls_notes = PBString.DefaultValue;
        // Starts as the login message and is replaced when the security check fails; after either
        // branch it is searched for the word "database".
        PBString l_error = PBString.DefaultValue;
        PBDateTime lsg_note_time = PBDateTime.DefaultValue;
        PBDateTime ldt_due_date = PBDateTime.DefaultValue;
        // Reused across loops: it is set null for attachment and comment rows and stored as their
        // due date, while the action fetch overwrites it with the outcome time.
        PBDateTime ldt_outcome_date = PBDateTime.DefaultValue;
        PBBoolean l_valid = PBBoolean.DefaultValue;

        // Created before any check so that every exit path has an object to return and to carry
        // status fields.
        c__request_story_list lo_stories = (c__request_story_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_story_list));
        c__login_result lo_login_rslt = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        // Inline Objects
        PBTransaction l_sqlca = null;
        DB.DBCursor lc_att = null;
        DB.DBCursor lc_text = null;
        DB.DBCursor lc_state = null;
        DB.DBCursor lc_comment = null;

        //******************************************************************
        //  PowerBuilder Function ()
        //                                                                 
        //  Object      :  ws_merit_request                               
        //  Event       :  ws_get_request_storyboard                      
        //  Scope       :  public                                         
        //                                                                 
        //  Return      :  c__request_story_list                          
        //  Arguments   :  user_id  PBString                              
        //  password  PBString                              
        //                request_id PBLong                                
        //                                                                 
        //  Variables   :  r_outcome          PBLong            l_Local   
        //                ll_action_id     PBLong            l_Local   
        //                llg_len          PBLong            l_Local   
        //                error_number    PBLong           l_Local   
        //                ls_outcome_notes PBString          l_Local   
        //                ls_action_notes  PBString          l_Local   
        //                lsg_first_n      PBString          l_Local   
        //                lsg_last_n       PBString          l_Local   
        //                lsg_note_code    PBString          l_Local   
        //                lsg_note_name    PBString          l_Local   
        //                ls_text          PBString          l_Local   
        //                lsg_action_state   PBString          l_Local   
        //                ls_notes         PBString          l_Local   
        //                l_error          PBString          l_Local   
        //                lsg_note_time    PBDateTime        l_Local   
        //                ldt_due_date     PBDateTime        l_Local   
        //                ldt_outcome_date   PBDateTime          l_Local 
        //                l_valid          PBBoolean          l_Local   
        //                lo_stories         c__request_story_list l_Local   
        //                lo_login_rslt      c__login_result    l_Local   
        //                l_sqlca            PBTransaction     l_Local   
        //                lc_att             DBCursor          l_Local   
        //                lc_text            DBCursor          l_Local   
        //                lc_state           DBCursor          l_Local   
        //                lc_comment         DBCursor          l_Local   
        //******************************************************************

        lo_login_rslt = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // Copies the validation flag, status and message out of the cloned login result; the data
        // group is read from that result later.
        l_valid = lo_login_rslt.validated;
        r_outcome = lo_login_rslt.ws_status;
        l_error = lo_login_rslt.ws_message;

        // With a failed login no database work is done, and the login's own status and message are
        // passed straight back.
        if (l_valid == false) {
            lo_stories.ws_status = r_outcome;
            lo_stories.ws_message = l_error;
        } else {
            // Data security check
            if (c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, lo_login_rslt.data_group) == true) {
                // A separate transaction object is used, so the text and action cursors run on
                // their own connection and keep their own SQLCode.
                l_sqlca = (PBTransaction)CreateInstance(typeof(PBTransaction));
                // Only the five connection settings are copied from the application transaction;
                // connection state is not shared.
                l_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
                l_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
                l_sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
                l_sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
                l_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
                // l_sqlca is started here and stopped once the comment cursor is closed.
                DB.PBSQL.Start(PBSession.CurrentSession.rtthis, l_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
                // The attachment cursor takes only rows with action_id 0 for this request and is
                // bound to the application transaction, not the private one. The inner join on
                // note types drops attachments whose note code has no type row. The left outer
                // join on the responsible table keeps rows with no officer, leaving the name
                // columns null.
                lc_att =
                new DB.DBCursor("__DBVARPrefix_c1",
                new string[] { "   SELECT sr_new_attach.note_time,sr_responsible.surname,sr_responsible.given_names,   sr_new_attach.note_code,sr_note_types.note_name    FROM sr_new_attach LEFT OUTER JOIN    sr_responsible ON sr_new_attach.officer_code = sr_responsible.responsible_code INNER JOIN    sr_note_types ON sr_new_attach.note_code = sr_note_types.note_code    WHERE sr_new_attach.request_id = ", " AND sr_new_attach.action_id = 0 " },
                new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
                // Builds the same cursor again when the first construction gave null; both calls
                // use identical SQL and bindings.
                if (lc_att == null) {
                    lc_att =
                    new DB.DBCursor("__DBVARPrefix_c1",
                    new string[] { "   SELECT sr_new_attach.note_time,sr_responsible.surname,sr_responsible.given_names,   sr_new_attach.note_code,sr_note_types.note_name    FROM sr_new_attach LEFT OUTER JOIN    sr_responsible ON sr_new_attach.officer_code = sr_responsible.responsible_code INNER JOIN    sr_note_types ON sr_new_attach.note_code = sr_note_types.note_code    WHERE sr_new_attach.request_id = ", " AND sr_new_attach.action_id = 0 " },
                    new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
                }
                // Opens the cursor on the application transaction; the loop below reads that
                // transaction's SQLCode.
                DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_att);

                // Do-while loop: it fetches at least once and keeps going while the last fetch
                // succeeded. The final fetch past the end of the rows runs the body too, so the
                // SQLCode guard inside is what stops an extra row being added.
                do {
                    // The array is rebuilt from the current locals each time, and the fetched
                    // values are copied back into the locals from it by position.
                    IPBValue[] lv_att_values = new IPBValue[] { lsg_note_time, lsg_first_n, lsg_last_n, lsg_note_code, lsg_note_name };
                    DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_att, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_att_values);
                    lsg_note_time = (PBDateTime)lv_att_values[0];
                    lsg_first_n = (PBString)lv_att_values[1];
                    lsg_last_n = (PBString)lv_att_values[2];
                    lsg_note_code = (PBString)lv_att_values[3];
                    lsg_note_name = (PBString)lv_att_values[4];

                    // Tested against the application transaction because the attachment cursor is
                    // bound to it; zero means a row was returned.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        // The counter is incremented before the index expressions below use it, so
                        // every field write in this pass targets the same new slot.
                        llg_len++;
                        // Reset so that this attachment row gets a null due date and its text
                        // starts empty rather than carrying values from an earlier row.
                        ldt_outcome_date.SetNull();
                        // Accumulator for the note text parts of this attachment only.
                        ls_text = "";

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).id = llg_len;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).storydate = lsg_note_time;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).actionid = new PBInt(0);
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).story_type = "Attachment";
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).firstname = lsg_last_n;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).lastname = lsg_first_n;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).notecode = lsg_note_code;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).notename = lsg_note_name;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).status = "";
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).duedate = ldt_outcome_date;

                        // Note-text cursor for this attachment, keyed by note code, note time and
                        // request. Parts come back in part_no order, so appending them rebuilds
                        // the text in sequence.
                        lc_text =
                        new DB.DBCursor("__DBVARPrefix_c2",
                        new string[] { "   SELECT part_text FROM sr_new_note_text WHERE note_code = ", " AND note_time = ", " AND request_id = ", " ORDER BY part_no ASC " },
                        new IPBValue[] { lsg_note_code, lsg_note_time, request_id }, l_sqlca);
                        // Same fallback construction as the attachment cursor, with identical SQL
                        // and bindings.
                        if (lc_text == null) {
                            lc_text =
                            new DB.DBCursor("__DBVARPrefix_c2",
                            new string[] { "   SELECT part_text FROM sr_new_note_text WHERE note_code = ", " AND note_time = ", " AND request_id = ", " ORDER BY part_no ASC " },
                            new IPBValue[] { lsg_note_code, lsg_note_time, request_id }, l_sqlca);
                        }
                        // Opened on the private transaction, so its SQLCode does not change the
                        // application transaction that the outer loop tests.
                        DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_text);
                        // Inner do-while loop that appends each fetched text part. When no parts
                        // match, ls_text stays empty and the row's comments are stored as an empty
                        // string.
                        do {
                            IPBValue[] lv_text_values = new IPBValue[] { ls_notes };
                            DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_text, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_text_values);
                            ls_notes = (PBString)lv_text_values[0];

                            // Skips the fetch past the last part so that a stale ls_notes value is
                            // not appended twice.
                            if (l_sqlca.SQLCode == new PBInt(0)) {
                                ls_text += ls_notes;
                            }

                        } while (l_sqlca.SQLCode == new PBInt(0));

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).comments = ls_text;
                        // Closed before the next outer fetch, because the cursor is declared again
                        // under the same name for every attachment.
                        DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_text);
                    }

                } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));

                // Attachment loop is done; the action rows that follow continue numbering from the
                // current counter.
                DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_att);
                // Action cursor on the private transaction. The inner join on the requests table
                // limits results to assignments whose request exists. The left outer joins keep an
                // assignment even when its status, reason or responsible person has no match, and
                // the matching columns then come back null.
                lc_state =
                new DB.DBCursor("__DBVARPrefix_c3",
                new string[] { "   SELECT sr_assigned_to.assign_time,sr_assigned_to.action_id,sr_assigned_to.finalised_ind,sr_assigned_to.outcome_time,   sr_responsible.surname,sr_responsible.given_names,sr_status_types.status_name,   sr_assigned_to.booked_time,view_sr_actn_reqd.assign_name    FROM sr_assigned_to INNER JOIN    sr_requests ON sr_assigned_to.request_id = sr_requests.request_id LEFT OUTER JOIN    sr_status_types ON sr_assigned_to.status_code = sr_status_types.status_code LEFT OUTER JOIN    view_sr_actn_reqd ON sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code LEFT OUTER JOIN    sr_responsible ON sr_assigned_to.responsible_code = sr_responsible.responsible_code    WHERE (sr_assigned_to.request_id = ", ")" },
                new IPBValue[] { request_id }, l_sqlca);
                // Fallback construction again, with SQL and bindings identical to the first
                // attempt.
                if (lc_state == null) {
                    lc_state =
                    new DB.DBCursor("__DBVARPrefix_c3",
                    new string[] { "   SELECT sr_assigned_to.assign_time,sr_assigned_to.action_id,sr_assigned_to.finalised_ind,sr_assigned_to.outcome_time,   sr_responsible.surname,sr_responsible.given_names,sr_status_types.status_name,   sr_assigned_to.booked_time,view_sr_actn_reqd.assign_name    FROM sr_assigned_to INNER JOIN    sr_requests ON sr_assigned_to.request_id = sr_requests.request_id LEFT OUTER JOIN    sr_status_types ON sr_assigned_to.status_code = sr_status_types.status_code LEFT OUTER JOIN    view_sr_actn_reqd ON sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code LEFT OUTER JOIN    sr_responsible ON sr_assigned_to.responsible_code = sr_responsible.responsible_code    WHERE (sr_assigned_to.request_id = ", ")" },
                    new IPBValue[] { request_id }, l_sqlca);
                }
                // This loop and its guard test the private transaction's SQLCode, which matches
                // the cursor's binding.
                DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_state);

                do {
                    // Positions map the columns to reused locals: finalised_ind into
                    // ls_outcome_notes, outcome_time into ldt_outcome_date, booked_time into
                    // ldt_due_date and assign_name into lsg_note_name.
                    IPBValue[] lv_state_values = new IPBValue[] { lsg_note_time, ll_action_id, ls_outcome_notes, ldt_outcome_date, lsg_last_n, lsg_first_n, lsg_action_state, ldt_due_date, lsg_note_name };
                    DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_state, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String }, lv_state_values);
                    lsg_note_time = (PBDateTime)lv_state_values[0];
                    ll_action_id = (PBLong)lv_state_values[1];
                    ls_outcome_notes = (PBString)lv_state_values[2];
                    ldt_outcome_date = (PBDateTime)lv_state_values[3];
                    lsg_last_n = (PBString)lv_state_values[4];
                    lsg_first_n = (PBString)lv_state_values[5];
                    lsg_action_state = (PBString)lv_state_values[6];
                    ldt_due_date = (PBDateTime)lv_state_values[7];
                    lsg_note_name = (PBString)lv_state_values[8];

                    // For each fetched action row, the fields are filled from the row and the
                    // comments come from a separate lookup by action id. The notecode field is set
                    // empty for these rows.
                    if (l_sqlca.SQLCode == new PBInt(0)) {
                        // Continues the shared counter, so action rows come after every attachment
                        // row in the list.
                        llg_len++;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).id = llg_len;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).storydate = lsg_note_time;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).actionid = ll_action_id;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).story_type = "Action";
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).firstname = lsg_first_n;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).lastname = lsg_last_n;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).notecode = "";
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).notename = lsg_note_name;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).status = lsg_action_state;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).duedate = ldt_due_date;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).finalised_ind = ls_outcome_notes;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).outcomedate = ldt_outcome_date;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).comments = c__f_get_action_notes.f_get_action_notes(ll_action_id);
                    }

                } while (l_sqlca.SQLCode == new PBInt(0));

                // Closing the action cursor leaves the private transaction connected until the
                // comment loop has finished.
                DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_state);
                // Comment cursor on the application transaction, limited to comments whose
                // key_class is 'R' and whose key_code equals the request id. The key_type column
                // is stored as the row's note name.
                lc_comment =
                new DB.DBCursor("__DBVARPrefix_c4",
                new string[] { "   SELECT c.key_time,c.key_type,r.surname,r.given_names,c.comment_txt    FROM sr_comments c LEFT OUTER JOIN    sr_responsible r ON c.responsible_code = r.responsible_code    where (c.key_code = ", " and key_class = 'R')" },
                new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
                // Fallback construction, identical to the first attempt.
                if (lc_comment == null) {
                    lc_comment =
                    new DB.DBCursor("__DBVARPrefix_c4",
                    new string[] { "   SELECT c.key_time,c.key_type,r.surname,r.given_names,c.comment_txt    FROM sr_comments c LEFT OUTER JOIN    sr_responsible r ON c.responsible_code = r.responsible_code    where (c.key_code = ", " and key_class = 'R')" },
                    new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
                }
                // Opened on the application transaction; the loop and guard below test that
                // transaction's SQLCode.
                DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_comment);

                // Same fetch-then-test pattern as the attachment loop, with the fifth column read
                // into ls_action_notes as the comment text.
                do {
                    IPBValue[] lv_comment_values = new IPBValue[] { lsg_note_time, lsg_note_name, lsg_last_n, lsg_first_n, ls_action_notes };
                    DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_comment, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_comment_values);
                    lsg_note_time = (PBDateTime)lv_comment_values[0];
                    lsg_note_name = (PBString)lv_comment_values[1];
                    lsg_last_n = (PBString)lv_comment_values[2];
                    lsg_first_n = (PBString)lv_comment_values[3];
                    ls_action_notes = (PBString)lv_comment_values[4];

                    // Only a successful fetch appends a comment row, so the fetch past the end
                    // adds nothing.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        llg_len++;
                        // Gives comment rows a null due date; without it they would keep the
                        // outcome time of the last fetched action row.
                        ldt_outcome_date.SetNull();

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).id = llg_len;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).storydate = lsg_note_time;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).actionid = new PBInt(0);

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).story_type = "Comment";
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).firstname = lsg_first_n;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).lastname = lsg_last_n;

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).notecode = "";
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).notename = lsg_note_name;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).status = "";

                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).duedate = ldt_outcome_date;
                        ((c__request_story_details)lo_stories.req_story_dets[lo_stories.req_story_dets.Extend((int)llg_len)]).comments = ls_action_notes;
                    }

                } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));

                // Comment rows are the last source, so the list order is always attachments, then
                // actions, then comments, with no sorting by date.
                DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_comment);
                // Disconnects the private transaction; this only runs on the branch that started
                // it.
                DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, l_sqlca);
            } else {
                // The security failure reuses the login status code in r_outcome and replaces only
                // the message text.
                l_error = "Inadequate Data Security to view request.";

                // No database access is made on this branch, and the request's data is not read.
                lo_stories.ws_status = r_outcome;
                lo_stories.ws_message = l_error;
            }

            // Pos returns 0 when the text does not contain the word, and Pos is case-sensitive.
            // This check runs after both the data branch and the security failure branch, but not
            // after a failed login. On the data branch l_error still holds the login message.
            error_number = PBSystemFunctions.Pos(l_error, "database");
            // Any message containing "database" disconnects the application transaction, not the
            // private one.
            if (error_number != new PBInt(0)) {
                DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }

        // The same object is returned on all three paths; callers tell them apart by the status
        // fields or by whether rows are present.
        return lo_stories;
    }
}
