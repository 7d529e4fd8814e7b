/*
 * Fetches a Trim record by document id, has Trim write its file under a generated name into a
 * folder below the configured viewer path, and returns that name with a Base64 string of a file
 * read from the C: root. An availability check runs first, and a nonzero status from it is passed
 * straight back. The shared OLE object gobj_trim supplies the record, and the record's getdocument
 * call writes the file. OLE errors become a -1 status with a combined message, while .NET null,
 * divide and bounds exceptions are raised again as PowerBuilder runtime errors.
 */
using Sybase.PowerBuilder;
using System;

public partial class c__nvo_trim : PBNonVisualObject
{
    [PBFunction("of_view_document", PBModifier.None, PBFunctionType.Function)]
    public virtual c__trim_view of_view_document(PBString user_id, PBString doc_id, PBLong request_id)
    {
        // Declaration(s)
        PBInt li_ret = PBInt.DefaultValue;
        PBInt li_file_read = PBInt.DefaultValue;
        PBLong ll_doc_id = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBLong ll_rand = PBLong.DefaultValue;
        PBString ls_extension = PBString.DefaultValue;
        PBString ls_file_name = PBString.DefaultValue;
        PBString ls_file_path = PBString.DefaultValue;
        PBString ls_base64_string = PBString.DefaultValue;
        PBString ls_upload_status = PBString.DefaultValue;
        PBString ls_doc_sections = PBString.DefaultValue;
        PBString ls_err_msg = PBString.DefaultValue;
        PBBoolean lb_file_exists = PBBoolean.DefaultValue;
        PBBlob lbc_base64_blob = PBBlob.DefaultValue;
        PBOleObject lobj_document = null;
        // Both structures come from the current session; lstr_return is what every path of the
        // method returns.
        c__ws_result lstr_base64 = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__trim_view lstr_return = (c__trim_view)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__trim_view));
        PBOLERuntimeError l_oleerr = null;
        
        ls_doc_sections = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("AttributeLink"), new PBString("None"));
        
        lobj_document = (PBOleObject)CreateInstance(typeof(PBOleObject));

        lstr_base64 = PBSystemFunctions.PBClone(of_chk_available());

        // Zero from of_chk_available means Trim can be used; any other value goes to the else
        // branch below.
        if ((lstr_base64.ws_status == 0))
        {

            ll_doc_id = PBSystemFunctions.Long(doc_id);

            try
            {

                // Get record details for doc_id
                lobj_document = (PBOleObject)(PBPowerObject)gobj_trim.__invoke_method(new PBString("getrecord"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {
                    (PBAny)ll_doc_id
                }), PBBoolean.True);

                // If the record is invalid or null, nothing is set and the result comes back
                // without a file name, Base64 text or error status.
                if (PBSystemFunctions.IsValid(lobj_document) & !PBSystemFunctions.IsNull(lobj_document))
                {

                    ls_file_name = (PBString)lobj_document[new PBString("number"), PBBoolean.True];
                    ls_extension = (PBString)lobj_document[new PBString("extension"), PBBoolean.True];

                    // Seeding with 0 uses the system clock, so ll_rand, from 1 to 10000, differs
                    // between calls and keeps generated file names apart.
                    PBSystemFunctions.Randomize(0);

                    ll_rand = PBSystemFunctions.Rand(10000);
                    ls_file_path = new PBString("c:\\request_temp.jpeg");

                    // Write access in Replace mode creates this file or empties it; the handle is
                    // closed at once without writing.
                    li_ret = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_file_path, new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Replace));
                    Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_ret);

                    ls_file_path = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TRAVELLERTRIMVIEWPATH"), new PBString(""));

                    // An unset viewer path ends the method with a -1 status before any download.
                    if (ls_file_path == new PBString(""))
                    {

                        lstr_return.ws_status = -1;
                        lstr_return.ws_message = new PBString("Error -  Traveller Trim viewer path is not set");

                        return lstr_return;

                    }

                    // The search begins at the last character, so it is nonzero only when the path
                    // ends in a backslash: "D:\viewer" gives 0 and "D:\viewer\" gives 10, and the
                    // two branches below avoid a missing or doubled separator.
                    li_pos = PBSystemFunctions.Pos(ls_file_path, new PBString("\\"), PBSystemFunctions.Len(ls_file_path));

                    if (li_pos == 0)
                    {

                        ls_file_path = ls_file_path + new PBString("\\ralririx_root\\file\\session\\__webservice__\\c\\");

                    }
                    else
                    {

                        ls_file_path = ls_file_path + new PBString("ralririx_root\\file\\session\\__webservice__\\c\\");
                    } 

                    // For request_id 42, ll_rand 731 and extension "pdf" this gives
                    // "merit_42_731.pdf".
                    ls_file_name = new PBString("merit_") + PBSystemFunctions.String(request_id) + new PBString("_") + PBSystemFunctions.String(ll_rand) + new PBString(".") + ls_extension;
                    ls_file_path = ls_file_path + ls_file_name;
                    // The four arguments are the full target path, false, a checkout comment and a
                    // single space.
                    ls_upload_status = (PBString)lobj_document.__invoke_method(new PBString("getdocument"), new PBUInt(4), new PBUnboundedAnyArray(new PBAny[] {
                        (PBAny)ls_file_path,
                        (PBAny)new PBBoolean(false),
                        (PBAny)new PBString("Checked out via SDK"),
                        (PBAny)new PBString(" ")
                    }), PBBoolean.True);

                    // Only the bare generated name is returned, with no folder.
                    lstr_return.file_name = ls_file_name;
                    ls_file_name = new PBString("c:\\") + ls_file_name;

                    //  get base64
                    lb_file_exists = Sybase.PowerBuilder.Web.PBSystemFunctions.FileExists(ls_file_name);
                    // When the file is absent, base64_string stays unset and no error status is
                    // raised.
                    if ((lb_file_exists == true))
                    {

                        li_ret = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_file_name, new PBFileModeValue(PBFileMode.StreamMode));
                        // In stream mode FileReadEx reads the whole file into the blob.
                        li_file_read = (PBInt)Sybase.PowerBuilder.Web.PBSystemFunctions.FileReadEx(li_ret, ref lbc_base64_blob);

                        Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_ret);

                        // Mode "E" asks the converter to encode the blob into ls_base64_string.
                        li_file_read = (PBInt)c__f_rs_base64_converter.f_rs_base64_converter(new PBString("E"), ref ls_base64_string, ref lbc_base64_blob, ref ls_err_msg);

                        lstr_return.base64_string = ls_base64_string;

                    }

                }

            }
            catch (System.DivideByZeroException e1)
            {

                // PBRuntimeError.Throw turns the .NET exception into the matching PowerBuilder
                // runtime error.
                PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
                throw new Exception();

            }
            catch (System.NullReferenceException e2)
            {

                PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
                throw new Exception();

            }
            catch (System.IndexOutOfRangeException e3)
            {

                PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
                throw new Exception();

            }
            catch (PBOLERuntimeErrorE e4)
            {

                l_oleerr = e4.E;
                // The message joins Trim's own description with PowerBuilder's text, for example
                // "Trim Integration Error. Trim Error: <desc> /Powerbuilder Error: <msg>".
                ls_err_msg = new PBString("Trim Integration Error. Trim Error: ") + l_oleerr.Description + new PBString(" /Powerbuilder Error: ") + l_oleerr.GetMessage();
                lstr_return.ws_status = -1;
                lstr_return.ws_message = ls_err_msg;
            }

        } else
        {

            // The availability check's message is handed on unchanged with status -1.
            lstr_return.ws_status = -1;
            lstr_return.ws_message = lstr_base64.ws_message;
        }

        return lstr_return;

    }

}
