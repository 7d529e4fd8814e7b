/*
 * Copies the attachments stored for one request in sr_web_attach out to files in a configured
 * folder, and records each one as a row in sr_new_attach. The public method first reads every
 * matching row into parallel arrays and closes the cursor. Only then does it loop over those
 * arrays to fetch each blob, write it to disk and insert the note row. That loop issues its own
 * select-blob and insert statements on the same application transaction. The private helper strips
 * any directory part from the stored file name, so that only the bare name is used in the target
 * path.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using WebSession = Sybase.PowerBuilder.Web.PBSession;
using WebSystemFunctions = Sybase.PowerBuilder.Web.PBSystemFunctions;

public partial class c__nvo_web_input : PBNonVisualObject {
    /// <summary>
    /// Returns 0 whatever happens. Failures while saving a file show a message box. A failed insert
    /// is rolled back without any message. In every case the method moves on to the next
    /// attachment.
    /// </summary>
    [PBFunctionAttribute("of_process_web_attach", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBInt of_process_web_attach(PBLong request_id, PBString user_id) {
        // The row counter starts at the default value, 0. Each successful fetch raises it by 1, so
        // it is also the 1-based index into every parallel array.
        PBLong i_count = PBLong.DefaultValue;
        PBLong i_attach_id = PBLong.DefaultValue;
        // All six arrays share the same index. The entry at index n in each array comes from the
        // nth fetched row.
        PBUnboundedLongArray i_attach_id_array = new PBUnboundedLongArray();
        PBLong i_blob_length = PBLong.DefaultValue;
        PBInt li_File_Handle = PBInt.DefaultValue;
        PBString ls_attach_dir = PBString.DefaultValue;
        PBString ls_descript = PBString.DefaultValue;
        PBString ls_filename = PBString.DefaultValue;
        PBString ls_full_filename = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBUnboundedStringArray ls_filename_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_descript_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_officer_code_array = new PBUnboundedStringArray();
        PBString ls_note_desc = PBString.DefaultValue;
        PBUnboundedStringArray ls_note_desc_array = new PBUnboundedStringArray();
        PBDateTime ldt_attach_date = PBDateTime.DefaultValue;
        PBUnboundedDateTimeArray ldt_attach_date_array = new PBUnboundedDateTimeArray();
        PBDateTime ldt_note_date = PBDateTime.DefaultValue;
        PBBlob bl_docContent = PBBlob.DefaultValue;
        DBCursor get_attach;

        // The request id is bound into the WHERE clause, so only that request's attachment rows
        // are read.
        get_attach = new DBCursor("__DBVARPrefix_c1", new string[] {
            "select file_id,filename,description,officer_code,attach_date,note_desc    from sr_web_attach    where request_id = ", " "}, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
        if (get_attach == null) {
            get_attach = new DBCursor("__DBVARPrefix_c1", new string[] {
            "select file_id,filename,description,officer_code,attach_date,note_desc    from sr_web_attach    where request_id = ", " "}, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(WebSession.CurrentSession.rtthis, get_attach);
        // A fetch that leaves SQLCode at 0 stores its row. The first non-zero code, such as 100 at
        // end of data or a negative code on error, ends the loop without storing anything. With no
        // matching rows the arrays stay empty.
        do {
            IPBValue[] fetch_values = new IPBValue[] { i_attach_id, ls_filename, ls_descript, ls_officer_code, ldt_attach_date, ls_note_desc };
            PBSQL.Fetch(WebSession.CurrentSession.rtthis, get_attach, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String }, fetch_values);
            i_attach_id = (PBLong)fetch_values[0];
            ls_filename = (PBString)fetch_values[1];
            ls_descript = (PBString)fetch_values[2];
            ls_officer_code = (PBString)fetch_values[3];
            ldt_attach_date = (PBDateTime)fetch_values[4];
            ls_note_desc = (PBString)fetch_values[5];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                i_count++;
                // Extend grows the array to i_count elements and returns the index used for the
                // assignment. Row 3, for example, lands at index 3 of each array.
                ls_filename_array[ls_filename_array.Extend((int)i_count)] = ls_filename;
                ls_descript_array[ls_descript_array.Extend((int)i_count)] = ls_descript;
                ls_note_desc_array[ls_note_desc_array.Extend((int)i_count)] = ls_note_desc;
                ls_officer_code_array[ls_officer_code_array.Extend((int)i_count)] = ls_officer_code;
                ldt_attach_date_array[ldt_attach_date_array.Extend((int)i_count)] = ldt_attach_date;
                i_attach_id_array[i_attach_id_array.Extend((int)i_count)] = i_attach_id;
            }
        } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
        PBSQL.Close(WebSession.CurrentSession.rtthis, get_attach);
        // The file name array sets the loop bound. Nothing after this point runs for a request
        // with no attachment rows.
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)ls_filename_array) > (PBLong)new PBInt(0))) {
            for (i_count = (PBLong)new PBInt(1); (bool)(i_count <= PBSystemFunctions.UpperBound((PBAny)ls_filename_array)); i_count++) {
                ls_filename = (PBString)ls_filename_array[i_count];
                ls_descript = (PBString)ls_descript_array[i_count];
                ls_note_desc = (PBString)ls_note_desc_array[i_count];
                ls_officer_code = (PBString)ls_officer_code_array[i_count];
                ldt_attach_date = (PBDateTime)ldt_attach_date_array[i_count];
                // The note date keeps only the calendar date of attach_date, with the time set to
                // midnight. The full timestamp is stored separately as note_time in the insert
                // below.
                ldt_note_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)ldt_attach_date), PBSystemFunctions.Time(new PBString("00:00:00")));
                IPBValue[] blob_values = new IPBValue[] { bl_docContent };
                // The blob is matched on both request_id and file_id. Each loop pass therefore
                // reads the data of exactly the row at the same index.
                PBSQL.SelectBlob(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "selectblob attach_data     from sr_web_attach    WHERE request_id = ",
                        " and file_id = ",
                        " "}, new IPBValue[] { request_id, (PBLong)i_attach_id_array[i_attach_id_array.Extend((int)i_count)] }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id, (PBLong)i_attach_id_array[i_attach_id_array.Extend((int)i_count)] }, blob_values, c__traveller.GetCurrentApplication().sqlca);
                bl_docContent = (PBBlob)blob_values[0];
                // A zero-length blob skips the save step. The insert below still runs, and it
                // keeps the original stored file name.
                i_blob_length = PBSystemFunctions.Len(bl_docContent);
                if ((bool)(i_blob_length > (PBLong)new PBInt(0))) {
                    // The target folder comes from the Application section, key
                    // WebApp_AttachmentPath, with an empty string as the default. An empty value
                    // and a folder that does not exist both take the error branch.
                    ls_attach_dir = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("WebApp_AttachmentPath"), new PBString(""));
                    if ((bool)(ls_attach_dir != new PBString("") & WebSystemFunctions.DirectoryExists(ls_attach_dir))) {
                        // A separator is added only when the folder does not already end in a
                        // backslash. For D:\files\ the last backslash is at position 9, which
                        // equals the length, so no second one is added. The name becomes
                        // request_fileid_basename, for example 42_7_report.pdf.
                        if ((bool)(PBSystemFunctions.LastPos(ls_attach_dir, new PBString(@"\")) == PBSystemFunctions.Len(ls_attach_dir))) {
                            ls_full_filename = ls_attach_dir + PBSystemFunctions.String((PBAny)request_id) + new PBString("_") + PBSystemFunctions.String((PBAny)(PBLong)i_attach_id_array[i_count]) + new PBString("_") + of_base_filename(ls_filename);
                        } else {
                            ls_full_filename = ls_attach_dir + new PBString(@"\") + PBSystemFunctions.String((PBAny)request_id) + new PBString("_") + PBSystemFunctions.String((PBAny)(PBLong)i_attach_id_array[i_count]) + new PBString("_") + of_base_filename(ls_filename);
                        }
                        // From here on, doc_name in the insert holds the full saved path instead
                        // of the name stored in the database.
                        ls_filename = ls_full_filename;
                        // Replace mode overwrites any existing file of the same name, so running
                        // this again for a request rewrites the same files.
                        li_File_Handle = WebSystemFunctions.FileOpen(ls_full_filename, new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Replace));
                        i_blob_length = WebSystemFunctions.FileWriteEx(li_File_Handle, bl_docContent);
                        // A write count below 1, or a null count, is treated as a failed save. The
                        // handle is still closed afterwards.
                        if ((bool)(i_blob_length < (PBLong)new PBInt(1) | PBSystemFunctions.IsNull((PBAny)i_blob_length))) {
                            WebSystemFunctions.MessageBox(new PBString("Attachment Save Error"), new PBString("Unable to save attachment - ") + ls_full_filename + new PBString("\r\n\r\nAn error occured trying to save the file!"), new PBIconValue(PBIcon.Exclamation));
                        }
                        WebSystemFunctions.FileClose(li_File_Handle);
                    } else {
                        WebSystemFunctions.MessageBox(new PBString("Attachment Save Error"), new PBString("Unable to save attachment - ") + ls_filename + new PBString("\r\n\r\nInvalid WebApp_AttachmentPath (") + ls_attach_dir + new PBString(") Please ensure a valid path is entered to save attachments!"), new PBIconValue(PBIcon.Exclamation));
                    }
                }
                // A non-empty note_desc takes priority over description. When note_desc is null or
                // empty, the description column is used.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_note_desc) | ls_note_desc == new PBString(""))) {
                    ls_descript = ls_note_desc;
                }
                // The text is cut to its first 50 characters before insert. A 60-character note
                // keeps characters 1 to 50.
                ls_descript = PBSystemFunctions.Mid(ls_descript, (PBLong)new PBInt(1), (PBLong)new PBInt(50));
                // AutoCommit is turned off so that each insert is ended by the explicit commit or
                // rollback that follows it.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                // action_id is fixed at 0 and note_code at 'WEB' for every row. The insert runs
                // even when the file was not saved.
                PBSQL.Insert(WebSession.CurrentSession.rtthis, new DBStatement(new string[] {
                        "insert into sr_new_attach (request_id,   action_id,   note_code,   note_date,   note_time,   note_desc,   doc_name,   officer_code)   values (",
                        ",   0,   'WEB',   ",
                        ",   ",
                        ",   ",
                        ",   ",
                        ",   ",
                        ")"}, new IPBValue[] { request_id, ldt_note_date, ldt_attach_date, ls_descript, ls_filename, ls_officer_code }), new IPBValue[] { request_id, ldt_note_date, ldt_attach_date, ls_descript, ls_filename, ls_officer_code }, c__traveller.GetCurrentApplication().sqlca);
                // Each attachment's insert is committed or rolled back on its own. An earlier
                // commit is not undone by a later failure.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                    PBSQL.Commit(WebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                } else {
                    PBSQL.Rollback(WebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
        }
        return new PBInt(0);
    }

    /// <summary>
    /// Returns the text after the last backslash or forward slash. A null value, or a name with
    /// neither separator, comes back unchanged.
    /// </summary>
    private PBString of_base_filename(PBString as_filename) {
        if ((bool)PBSystemFunctions.IsNull((PBAny)as_filename)) {
            return as_filename;
        }
        PBLong ll_pos = PBSystemFunctions.LastPos(as_filename, new PBString(@"\"));
        PBLong ll_slash = PBSystemFunctions.LastPos(as_filename, new PBString("/"));
        // Whichever separator appears later wins. For a/b\c.txt, the backslash at position 4 beats
        // the slash at 2, so the result starts at position 5 and gives c.txt.
        if ((bool)(ll_slash > ll_pos)) {
            ll_pos = ll_slash;
        }
        // A name ending in a separator gives an empty result, because Mid starts one place past
        // the end of the string.
        if ((bool)(ll_pos > (PBLong)new PBInt(0))) {
            return PBSystemFunctions.Mid(as_filename, ll_pos + (PBLong)new PBInt(1), PBSystemFunctions.Len(as_filename));
        }
        return as_filename;
    }
}
