/*
 * Reads and writes web attachments for one request. of_get_attachments opens a cursor over
 * sr_web_attach for a request_id and buffers every fetched row into parallel 1-based arrays. After
 * closing the cursor, it fills one c__attach_details entry per buffered row and runs a separate
 * selectblob to load that row's bytes, which are base64-encoded into the entry. Because the rows
 * are buffered first, the per-row blob queries run only after the cursor is closed.
 * of_update_attachments goes the other way: for each supplied detail it creates a comment record,
 * inserts a linked sr_new_attach row and commits or rolls back that row on its own.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_web_input : PBNonVisualObject {
    /// <summary>
    /// The list is created before any query and is always returned; when the request has no rows it
    /// holds no details and file_path is not assigned.
    /// </summary>
    [PBFunction("of_get_attachments", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__attach_list of_get_attachments(PBLong request_id) {
        /* Start of Invocation List Definition */
        PBLong lli_file_id = default,
               lli_size = default,
               lli_rtn = default;

        // File ids are kept per row so the later selectblob can target each attachment by
        // request_id and file_id.
        PBUnboundedLongArray ll_file_id = new PBUnboundedLongArray();

        PBLong ll_convert_rc = default;

        PBString ls_filename = default,
                 ls_filepath = default,
                 ls_filedescription = default,
                 ls_file_path = default;

        // These arrays share one 1-based index, lli_rtn, so element n of each holds the same
        // fetched row.
        PBUnboundedStringArray ls_filenames = new PBUnboundedStringArray(),
                               ls_filepaths = new PBUnboundedStringArray(),
                               ls_officers = new PBUnboundedStringArray(),
                               ls_descriptions = new PBUnboundedStringArray();

        PBString ls_filepath_base = default,
                 ls_encod_msg = default,
                 ls_errors = default,
                 ls_officer = default;

        PBUnboundedDateTimeArray ld_datetimes = new PBUnboundedDateTimeArray();

        PBDateTime ld_datetime = default,
                   ld_date = default;

        PBBlob blob_file = default;
        /* End of Invocation List Definition */

        c__attach_list attachments_list_ret = (c__attach_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__attach_list));

        DBCursor this_cursor = null;
        // The six selected columns must match, in order, the six output slots and PBDataType
        // entries given to Fetch; request_id is bound between the two SQL fragments.
        this_cursor = new DBCursor("__DBVARPrefix_c1",
            new string[] {"select file_id,filename,description,officer_code,attach_date,note_desc    from sr_web_attach    where request_id = ", " "},
            new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
        if (this_cursor == null) {
            this_cursor = new DBCursor("__DBVARPrefix_c1",
                new string[] {"select file_id,filename,description,officer_code,attach_date,note_desc    from sr_web_attach    where request_id = ", " "},
                new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, this_cursor);
        // The loop runs at least once; a fetch that returns no row sets SQLCode non-zero, which
        // both skips buffering and ends the loop.
        do {
            IPBValue[] getsql = new IPBValue[6];
            getsql[0] = lli_file_id;
            getsql[1] = ls_filename;
            getsql[2] = ls_filepath;
            getsql[3] = ls_officer;
            getsql[4] = ld_datetime;
            getsql[5] = ls_filedescription;
            // Values are bound by position: column three (description) goes into ls_filepath and
            // column six (note_desc) into ls_filedescription.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, this_cursor,
                new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    , new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
                 new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String}, getsql);
            lli_file_id = (PBLong)getsql[0];
            ls_filename = (PBString)getsql[1];
            ls_filepath = (PBString)getsql[2];
            ls_officer = (PBString)getsql[3];
            ld_datetime = (PBDateTime)getsql[4];
            ls_filedescription = (PBString)getsql[5];
            // Only successful fetches grow the arrays, so lli_rtn ends as the row count; a
            // database error also stops the loop and keeps the rows read so far.
            if ((int)c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
                lli_rtn++;
                ls_filepaths[ls_filepaths.Extend((int)lli_rtn)] = ls_filepath;
                ls_filenames[ls_filenames.Extend((int)lli_rtn)] = ls_filename;
                ls_descriptions[ls_descriptions.Extend((int)lli_rtn)] = ls_filedescription;
                ls_officers[ls_officers.Extend((int)lli_rtn)] = ls_officer;
                ld_datetimes[ld_datetimes.Extend((int)lli_rtn)] = ld_datetime;
                ll_file_id[ll_file_id.Extend((int)lli_rtn)] = lli_file_id;
            }
        } while ((int)c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
        PBSQL.Close(PBSession.CurrentSession.rtthis, this_cursor);

        // The UpperBound of ls_filepaths equals the number of rows buffered, so zero rows skips
        // the ini lookup and every blob read.
        if ((int)PBSystemFunctions.UpperBound((PBAny)ls_filepaths) > 0) {
            // The base path is read from the Application section, key WebApp_AttachmentPath, with
            // an empty string passed as the default.
            ls_file_path = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"),
                new PBString("WebApp_AttachmentPath"), (PBString)"");
            attachments_list_ret.file_path = ls_file_path;

            for (lli_rtn = 1; (int)lli_rtn <= (int)PBSystemFunctions.UpperBound((PBAny)ls_filepaths); lli_rtn++) {
                ls_filepath = (PBString)ls_filepaths[lli_rtn];
                ls_filename = (PBString)ls_filenames[lli_rtn];
                ls_filedescription = (PBString)ls_descriptions[lli_rtn];
                ls_officer = (PBString)ls_officers[lli_rtn];
                ld_datetime = (PBDateTime)ld_datetimes[lli_rtn];
                // The value is reset per row so a previous attachment's encoded text is not
                // written into this entry's attach_content. Extend is called with the row number
                // and its result used as the index, so every assignment in one pass targets the
                // same entry.
                ls_encod_msg = default;
                ld_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)ld_datetime), PBSystemFunctions.Time((PBString)"00:00:00"));

                ((c__attach_details)attachments_list_ret.attach_dets[attachments_list_ret.attach_dets.Extend((int)lli_rtn)])
                    .attachment_description = ls_filedescription;
                ((c__attach_details)attachments_list_ret.attach_dets[attachments_list_ret.attach_dets.Extend((int)lli_rtn)])
                    .attach_content = ls_encod_msg;
                ((c__attach_details)attachments_list_ret.attach_dets[attachments_list_ret.attach_dets.Extend((int)lli_rtn)])
                    .note_datetime = ld_datetime;
                ((c__attach_details)attachments_list_ret.attach_dets[attachments_list_ret.attach_dets.Extend((int)lli_rtn)])
                    .officer_code = ls_officer;

                // Each attachment's bytes come from a separate selectblob keyed on request_id and
                // this row's file_id, and the result is returned through selectblob_out[0].
                IPBValue[] selectblob_out = new IPBValue[] {blob_file};
                PBSQL.SelectBlob(
                    PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[] {
                        "selectblob attach_data     from sr_web_attach    WHERE request_id = ",
                        " and file_id = ", " "},
                        new IPBValue[] {request_id, (PBLong)ll_file_id[lli_rtn]}),
                        new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
                    new IPBValue[] {request_id, (PBLong)ll_file_id[lli_rtn]},
                    selectblob_out, c__traveller.GetCurrentApplication().sqlca);
                blob_file = (PBBlob)selectblob_out[0];
                // A zero-length blob leaves the entry with only description, date, officer and the
                // reset content; no file_name or error_msg is set.
                lli_size = PBSystemFunctions.Len(blob_file);
                if ((int)lli_size > 0) {
                    // For example, request 42, file id 3 and filename scan.pdf give 42_3_scan.pdf.
                    ls_filepath_base = PBSystemFunctions.String((PBAny)request_id) + (PBString)"_"
                        + PBSystemFunctions.String((PBAny)(PBLong)ll_file_id[lli_rtn]) + (PBString)"_"
                        + ls_filename;
                    // The argument E asks the converter to encode; the output string, blob and
                    // error text are passed by reference, and a negative return marks failure.
                    ll_convert_rc = c__f_rs_base64_converter.f_rs_base64_converter((PBString)"E",
                        ref ls_encod_msg, ref blob_file, ref ls_errors);
                    // On failure only error_msg is set, so attach_content stays as reset earlier
                    // and file_name is left unfilled.
                    if ((int)ll_convert_rc < 0) {
                        ((c__attach_details)attachments_list_ret.attach_dets[attachments_list_ret.attach_dets.Extend((int)lli_rtn)])
                            .error_msg = (PBString)"Error converting file to base64";
                    } else {
                        ((c__attach_details)attachments_list_ret.attach_dets[attachments_list_ret.attach_dets.Extend((int)lli_rtn)])
                            .file_name = ls_filepath_base;
                        ((c__attach_details)attachments_list_ret.attach_dets[attachments_list_ret.attach_dets.Extend((int)lli_rtn)])
                            .attach_content = ls_encod_msg;
                    }
                }
            }
        }
        return attachments_list_ret;
    }

    /// <summary>
    /// All SQL error texts are appended with no separator; for example, two failed rows with texts
    /// A and B return AB. An empty array, or every insert succeeding, returns an empty string.
    /// </summary>
    [PBFunction("of_update_attachments", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_update_attachments_c__attach_details([PBArray(typeof(c__attach_details))] PBUnboundedArray attachments, PBLong request_id) {
        /* Start of Invocation List Definition */
        PBLong lli_rtn = default,
               ll_comment_id = default;

        PBString ls_file_path = default,
                 ls_filedescription = default,
                 ls_officer = default,
                 ls_comment = default,
                 ls_request_id = default,
                 ls_error = default;

        PBDateTime ld_datetime = default,
                   ld_date = default;
        /* End of Invocation List Definition */

        ls_error = (PBString)"";

        if ((int)PBSystemFunctions.UpperBound((PBAny)attachments) > 0) {
            for (lli_rtn = 1; (int)lli_rtn <= (int)PBSystemFunctions.UpperBound((PBAny)attachments); lli_rtn++) {
                ls_file_path = ((c__attach_details)attachments[lli_rtn]).document_path;
                ls_filedescription = ((c__attach_details)attachments[lli_rtn]).attachment_description;
                ld_datetime = ((c__attach_details)attachments[lli_rtn]).note_datetime;
                ls_officer = ((c__attach_details)attachments[lli_rtn]).officer_code;
                // ld_date keeps only the day, at midnight, for note_date, while the full datetime
                // goes to note_time.
                ld_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)ld_datetime), PBSystemFunctions.Time((PBString)"00:00:00"));
                ls_request_id = PBSystemFunctions.String((PBAny)request_id);

                // The comment record is created first so its id can be stored in the inserted
                // row's comment_id.
                ll_comment_id = c__f_rs_set_comment.f_rs_set_comment(ls_request_id, (PBString)"R", (PBString)"Attachment",
                    (PBString)"Web Attachments", ls_officer);
                // The description is cut to its first 50 characters before the insert.
                ls_filedescription = PBSystemFunctions.Mid(ls_filedescription, (PBLong)1, (PBLong)50);
                // AutoCommit is turned off so each insert is committed or rolled back explicitly
                // below, one row at a time.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

                // Bound values fill the gaps between fragments in this order: request_id, ld_date,
                // ld_datetime, description, file path, officer and comment id. action_id 0 and
                // note_code WEB are fixed in the SQL text.
                PBSQL.Insert(
                    PBSession.CurrentSession.rtthis,
                    new DBStatement(new string[] { "insert into sr_new_attach (request_id,   action_id,   note_code,   note_date,   note_time,   note_desc,   doc_name,   officer_code,   comment_id)   values (",
                    ",   0,   'WEB',   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"},
                    new IPBValue[] {request_id, ld_date, ld_datetime, ls_filedescription, ls_file_path,
                     ls_officer, ll_comment_id}),
                    new IPBValue[]{request_id, ld_date, ld_datetime, ls_filedescription, ls_file_path,
                     ls_officer, ll_comment_id},
                    c__traveller.GetCurrentApplication().sqlca);

                if ((int)c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis,
                        c__traveller.GetCurrentApplication().sqlca);
                } else {
                    ls_comment = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    // The null check matters because appending a null string in PowerBuilder makes
                    // the whole result null, which would lose earlier error text.
                    if (PBSystemFunctions.IsNull((PBAny)ls_comment)) {
                        ls_comment = (PBString)"";
                    }
                    ls_error += ls_comment;
                    // The rollback covers only this row's insert, since earlier rows were already
                    // committed, and the loop then continues with the next attachment.
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis,
                        c__traveller.GetCurrentApplication().sqlca);
                }
            }
        }
        return ls_error;
    }
}
