/*
 * Three web-service methods that each check the caller's credentials with f_check_login, then read
 * the database through the application's sqlca transaction. On a failed login each returns a fresh
 * result structure holding only the login status and message. ws_get_help_notes looks up help text
 * or a document name for a service/request/function and reports whether the user's responsible
 * code has a read record. ws_get_facility_types collects code/description pairs through a cursor.
 * ws_chk_if_workflow counts sr_req_profile rows to set a workflow flag. Each method ends by
 * calling PBSQL.Stop on sqlca when the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// On a valid login, a blank request or func becomes "ALL". Both "ALL" routes to
    /// f_rs_get_prov_help, any other mix to f_rs_get_help_text. Found text is base64-encoded into
    /// help_text, a document name goes to help_url, ws_status becomes 0, and read_ind is set from
    /// sr_read_help. When neither text nor document name is found, ws_status is -1 with "No Help
    /// text found".
    /// </summary>
    [PBFunction("ws_get_help_notes", PBModifier.None, PBFunctionType.Other)]
    public virtual c__help_notes ws_get_help_notes(PBString user_id, PBString password, PBString service, PBString request, PBString func)
    {
        PBLong ll_user_count = PBLong.DefaultValue;
        PBLong ll_sql_len = PBLong.DefaultValue;
        PBLong ll_help_count = PBLong.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_errtext = PBString.DefaultValue;
        PBBoolean ib_validate = PBBoolean.DefaultValue;
        c__help_notes lst_help_notes = (c__help_notes)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__help_notes));
        c__login_result lst_login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_help_ret lst_get_help = (c__st_rs_help_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
        lst_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        ib_validate = lst_login.validated;
        ll_user_count = lst_login.ws_status;
        ls_errtext = lst_login.ws_message;
        // On this branch ws_status carries the code from f_check_login, so callers see the same
        // failure status and message that login check produced.
        if ((ib_validate == new PBBoolean(false)))
        {
            lst_help_notes.ws_status = ll_user_count;
            lst_help_notes.ws_message = ls_errtext;
        }
        else
        {
            // INSQLArray0 receives the selected column. user_id fills the single placeholder
            // between the two SQL fragments, and upper on both sides makes the user match
            // case-insensitive.
            Sybase.PowerBuilder.IPBValue[] INSQLArray0 = new Sybase.PowerBuilder.IPBValue[1];
            INSQLArray0[0] = ls_responsible_code;
            DBStatement sql_reference0 = new DBStatement(new string[] {
            "select responsible_code  " +
            "   from sr_responsible " +
            "   where upper (user_id)= upper (",
            ")"}, new Sybase.PowerBuilder.IPBValue[] {
            user_id});
            DBOutputVarInfo[] outvType0 = new DBOutputVarInfo[1];
            outvType0[0] = new DBOutputVarInfo(false);
            DBStatement sql_reference1 = new DBStatement(sql_reference0, outvType0);
            Sybase.PowerBuilder.IPBValue[] INSQLArray1 = new Sybase.PowerBuilder.IPBValue[1];
            INSQLArray1[0] = user_id;
            PBDataType[] INDAType0 = new PBDataType[1];
            INDAType0[0] = PBDataType.String;
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_reference1, INSQLArray1, INSQLArray0, INDAType0, c__traveller.GetCurrentApplication().sqlca);
            // This responsible code is the first key used later when counting read records in
            // sr_read_help.
            ls_responsible_code = (PBString)INSQLArray0[0];
            ls_service = service;
            // An empty request stands for all requests. For example, request "" and func "" become
            // "ALL" and "ALL", which selects the provider-level lookup below.
            if ((request == new PBString("")))
            {
                ls_request = new PBString("ALL");
            }
            else
            {
                ls_request = request;
            }
            if ((func == new PBString("")))
            {
                ls_function = new PBString("ALL");
            }
            else
            {
                ls_function = func;
            }
            // Both values must be "ALL". For example, request "ALL" with func "F1" goes to
            // f_rs_get_help_text instead.
            if (((ls_request == new PBString("ALL")) & (ls_function == new PBString("ALL"))))
            {
                lst_get_help = PBSystemFunctions.PBClone(c__f_rs_get_prov_help.f_rs_get_prov_help(ls_service, ls_request, ls_function));
            }
            else
            {
                lst_get_help = PBSystemFunctions.PBClone(c__f_rs_get_help_text.f_rs_get_help_text(ls_service, ls_request, ls_function));
            }
            // Null fields are turned into empty strings, so the presence tests below only compare
            // against "".
            if ((PBSystemFunctions.IsNull(lst_get_help.s_help_text)))
            {
                lst_get_help.s_help_text = new PBString("");
            }
            if ((PBSystemFunctions.IsNull(lst_get_help.s_doc_name)))
            {
                lst_get_help.s_doc_name = new PBString("");
            }
            // Either piece is enough for success. For example, a document name with no text sets
            // help_url and ws_status 0, while help_text keeps its default value.
            if (((lst_get_help.s_help_text != new PBString("")) | (lst_get_help.s_doc_name != new PBString(""))))
            {
                if ((lst_get_help.s_help_text != new PBString("")))
                {
                    // Only the text is base64-encoded; the document name is passed back unchanged
                    // as help_url.
                    lst_help_notes.help_text = c__f_encode_base64_string.f_encode_base64_string(lst_get_help.s_help_text);
                }
                if ((lst_get_help.s_doc_name != new PBString("")))
                {
                    lst_help_notes.help_url = lst_get_help.s_doc_name;
                }
                lst_help_notes.ws_status = (PBLong)(new PBInt(0));
                lst_help_notes.ws_message = new PBString("");
                Sybase.PowerBuilder.IPBValue[] INSQLArray3 = new Sybase.PowerBuilder.IPBValue[1];
                INSQLArray3[0] = ll_help_count;
                // Counts read records for the same four keys. The request and function used here
                // are the normalised values, so a blank input is matched as "ALL". Placeholders
                // are filled in order from INSQLArray4.
                DBStatement sql_reference2 = new DBStatement(new string[] {
                "select count (responsible_code) " +
                "   from sr_read_help " +
                "   where responsible_code = ",
                "    and service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                " "}, new Sybase.PowerBuilder.IPBValue[] {
                ls_responsible_code,
                ls_service,
                ls_request,
                ls_function});
                DBOutputVarInfo[] outvType1 = new DBOutputVarInfo[1];
                outvType1[0] = new DBOutputVarInfo(false);
                DBStatement sql_reference3 = new DBStatement(sql_reference2, outvType1);
                Sybase.PowerBuilder.IPBValue[] INSQLArray4 = new Sybase.PowerBuilder.IPBValue[4];
                INSQLArray4[0] = ls_responsible_code;
                INSQLArray4[1] = ls_service;
                INSQLArray4[2] = ls_request;
                INSQLArray4[3] = ls_function;
                PBDataType[] INDAType1 = new PBDataType[1];
                INDAType1[0] = PBDataType.Long;
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_reference3, INSQLArray4, INSQLArray3, INDAType1, c__traveller.GetCurrentApplication().sqlca);
                ll_help_count = (PBLong)INSQLArray3[0];
                // A count of zero gives "N" and any other count gives "Y". read_ind is only set
                // when help was found.
                if ((ll_help_count == (PBLong)(new PBInt(0))))
                {
                    lst_help_notes.read_ind = new PBString("N");
                }
                else
                {
                    lst_help_notes.read_ind = new PBString("Y");
                }
            }
            else
            {
                // Both output strings are blanked explicitly before reporting -1, so the caller
                // gets empty values rather than defaults.
                lst_help_notes.help_text = new PBString("");
                lst_help_notes.help_url = new PBString("");
                lst_help_notes.ws_status = (PBLong)(new PBInt(- 1));
                lst_help_notes.ws_message = new PBString("No Help text found");
            }
        }
        // ls_errtext holds only the login message here, in both branches. Pos returns 0 when
        // "database" is absent, so PBSQL.Stop runs only when that message mentions "database".
        ll_sql_len = PBSystemFunctions.Pos(ls_errtext, new PBString("database"));
        if ((ll_sql_len != (PBLong)(new PBInt(0))))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return lst_help_notes;
    }

    /// <summary>
    /// On a valid login, opens a cursor over the sr_common_codes rows of code_type '37', ordered by
    /// description. Each fetched code/description pair is appended to facility_type_det. The list's
    /// ws_status and ws_message are set only on a failed login.
    /// </summary>
    [PBFunction("ws_get_facility_types", PBModifier.None, PBFunctionType.Other)]
    public virtual c__facility_type_list ws_get_facility_types(PBString user_id, PBString password)
    {
        PBLong ll_user_count = PBLong.DefaultValue;
        PBLong ll_foo = PBLong.DefaultValue;
        PBLong ll_sql_len = PBLong.DefaultValue;
        PBString ls_facility_type_code = PBString.DefaultValue;
        PBString ls_facility_type_name = PBString.DefaultValue;
        PBString ls_errtext = PBString.DefaultValue;
        PBBoolean ib_validate = PBBoolean.DefaultValue;
        c__facility_type_list lst_facility_type_list = (c__facility_type_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_type_list));
        c__facility_type_details lst_facility_type_details = (c__facility_type_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_type_details));
        c__login_result lst_login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor c1 = null;
        lst_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        ib_validate = lst_login.validated;
        ll_user_count = lst_login.ws_status;
        ls_errtext = lst_login.ws_message;
        if ((ib_validate == new PBBoolean(false)))
        {
            lst_facility_type_list.ws_status = ll_user_count;
            lst_facility_type_list.ws_message = ls_errtext;
        }
        else
        {
            // The cursor text is fixed and has no bound input values.
            c1 = new DBCursor("__DBVARPrefix_c1", new string[] {
            "select code_code,code_desc" + 
            " from sr_common_codes  " + 
            "  where code_type = '37' " + 
            "order by code_desc "}, null, c__traveller.GetCurrentApplication().sqlca);
            if ((c1 == null))
            {
                c1 = new DBCursor("__DBVARPrefix_c1", new string[] {
                "select code_code,code_desc" + 
                " from sr_common_codes  " + 
                "  where code_type = '37' " + 
                "order by code_desc "}, null, c__traveller.GetCurrentApplication().sqlca);
            }
            // The cursor must be opened before the fetch loop and is closed once the loop ends.
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (c1));
            // Each pass fetches one row. SQLCode 0 means a row was read and gets appended; 100 at
            // end of data, or a negative value on error, skips the append and ends the loop.
            do
            {
                Sybase.PowerBuilder.IPBValue[] INSQLArray6 = new Sybase.PowerBuilder.IPBValue[2];
                INSQLArray6[0] = ls_facility_type_code;
                INSQLArray6[1] = ls_facility_type_name;
                DBOutputVarInfo[] outvType2 = new DBOutputVarInfo[2];
                outvType2[0] = new DBOutputVarInfo(false);
                outvType2[1] = new DBOutputVarInfo(false);
                DBStatement stmt_def0= new DBStatement(outvType2, DBFetchDirection.Next);
                PBDataType[] INDAType2 = new PBDataType[2];
                INDAType2[0] = PBDataType.String;
                INDAType2[1] = PBDataType.String;
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, stmt_def0, INDAType2, INSQLArray6);
                ls_facility_type_code = (PBString)INSQLArray6[0];
                ls_facility_type_name = (PBString)INSQLArray6[1];
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
                {
                    // ll_foo counts the rows appended so far and is passed to Extend, whose result
                    // indexes the slot that receives the cloned details.
                    ll_foo ++;
                    lst_facility_type_details.facility_type_code = ls_facility_type_code;
                    lst_facility_type_details.facility_type_name = ls_facility_type_name;
                    ((PBArray)lst_facility_type_list.facility_type_det)[lst_facility_type_list.facility_type_det.Extend((int)ll_foo)] = PBSystemFunctions.PBClone(lst_facility_type_details);
                }
            }
            while ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))));
            // Close runs however the loop ended, whether at end of data or on a fetch error.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (c1));
        }
        // As in the other methods, PBSQL.Stop depends only on the login message containing
        // "database", not on the cursor's outcome.
        ll_sql_len = PBSystemFunctions.Pos(ls_errtext, new PBString("database"));
        if ((ll_sql_len != (PBLong)(new PBInt(0))))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return lst_facility_type_list;
    }

    /// <summary>
    /// On a valid login, sets workflow_ind to "Y" when sr_req_profile has at least one matching row
    /// for the service and request, otherwise "N". after_pos_no is compared with li_after_pos_no,
    /// which is never assigned here and so keeps its default value. Which count query runs depends
    /// on the function's oride_ind in sr_request_fncts.
    /// </summary>
    [PBFunction("ws_chk_if_workflow", PBModifier.None, PBFunctionType.Other)]
    public virtual c__srf_workflow ws_chk_if_workflow(PBString user_id, PBString password, PBString service, PBString request, PBString func)
    {
        PBLong ll_user_count = PBLong.DefaultValue;
        PBLong ll_sql_len = PBLong.DefaultValue;
        PBLong ll_aft_count = PBLong.DefaultValue;
        PBInt li_after_pos_no = PBInt.DefaultValue;
        PBString lfunc_code = PBString.DefaultValue;
        PBString aft_func_code = PBString.DefaultValue;
        PBString chk_oride = PBString.DefaultValue;
        PBString ls_errtext = PBString.DefaultValue;
        PBBoolean ib_validate = PBBoolean.DefaultValue;
        c__srf_workflow lst_srf_workflow = (c__srf_workflow)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__srf_workflow));
        c__login_result lst_login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        lst_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        ib_validate = lst_login.validated;
        ll_user_count = lst_login.ws_status;
        ls_errtext = lst_login.ws_message;
        if ((ib_validate == new PBBoolean(false)))
        {
            lst_srf_workflow.ws_status = ll_user_count;
            lst_srf_workflow.ws_message = ls_errtext;
        }
        else
        {
            // The override lookup runs only when a function code is given. With func "" chk_oride
            // keeps its default, and the test below chooses the generic count through the func ==
            // "" condition.
            if ((func != new PBString("")))
            {
                Sybase.PowerBuilder.IPBValue[] INSQLArray7 = new Sybase.PowerBuilder.IPBValue[1];
                INSQLArray7[0] = chk_oride;
                DBStatement sql_reference4 = new DBStatement(new string[] {
                "select oride_ind  " + 
                "   from sr_request_fncts " + 
                "   where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                " "}, new Sybase.PowerBuilder.IPBValue[] {
                service,
                request,
                func});
                DBOutputVarInfo[] outvType3 = new DBOutputVarInfo[1];
                outvType3[0] = new DBOutputVarInfo(false);
                DBStatement sql_reference5 = new DBStatement(sql_reference4, outvType3);
                Sybase.PowerBuilder.IPBValue[] INSQLArray8 = new Sybase.PowerBuilder.IPBValue[3];
                INSQLArray8[0] = service;
                INSQLArray8[1] = request;
                INSQLArray8[2] = func;
                PBDataType[] INDAType3 = new PBDataType[1];
                INDAType3[0] = PBDataType.String;
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_reference5, INSQLArray8, INSQLArray7, INDAType3, c__traveller.GetCurrentApplication().sqlca);
                chk_oride = (PBString)INSQLArray7[0];
                // A null or empty oride_ind is treated as "N", so that function uses the generic
                // profile count.
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
                {
                    if (((PBSystemFunctions.IsNull(chk_oride)) | (chk_oride == new PBString(""))))
                    {
                        chk_oride = new PBString("N");
                    }
                }
                else
                {
                    // A failed select records -1 and the database error text, but execution
                    // continues. chk_oride is left unchanged, and workflow_ind is still set by the
                    // count below.
                    lst_srf_workflow.ws_status = (PBLong)(new PBInt(- 1));
                    lst_srf_workflow.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                }
            }
            // The generic path runs when the override is "N" or no function is given. For example,
            // func "F1" with oride_ind "Y" goes instead to the count for that exact function code.
            if (((chk_oride == new PBString("N")) | (func == new PBString(""))))
            {
                // Together with the IS NULL test, these two values let the count match rows whose
                // function_code is empty, a single space, or null.
                lfunc_code = new PBString("");
                aft_func_code = new PBString(" ");
                Sybase.PowerBuilder.IPBValue[] INSQLArray10 = new Sybase.PowerBuilder.IPBValue[1];
                INSQLArray10[0] = ll_aft_count;
                DBStatement sql_reference6 = new DBStatement(new string[] {
                "select count (*) " +
                "   from sr_req_profile " +
                "   where service_code = ",
                "    and request_code = ",
                "    and after_pos_no = ",
                "    and (function_code = ",
                " or function_code = ",
                " or function_code is null)"}, new Sybase.PowerBuilder.IPBValue[] {
                service,
                request,
                li_after_pos_no,
                lfunc_code,
                aft_func_code});
                DBOutputVarInfo[] outvType4 = new DBOutputVarInfo[1];
                outvType4[0] = new DBOutputVarInfo(false);
                DBStatement sql_reference7 = new DBStatement(sql_reference6, outvType4);
                Sybase.PowerBuilder.IPBValue[] INSQLArray11 = new Sybase.PowerBuilder.IPBValue[5];
                INSQLArray11[0] = service;
                INSQLArray11[1] = request;
                INSQLArray11[2] = li_after_pos_no;
                INSQLArray11[3] = lfunc_code;
                INSQLArray11[4] = aft_func_code;
                PBDataType[] INDAType4 = new PBDataType[1];
                INDAType4[0] = PBDataType.Long;
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_reference7, INSQLArray11, INSQLArray10, INDAType4, c__traveller.GetCurrentApplication().sqlca);
                ll_aft_count = (PBLong)INSQLArray10[0];
            }
            else
            {
                // Only rows for exactly this function code are counted, at the same after_pos_no.
                Sybase.PowerBuilder.IPBValue[] INSQLArray13 = new Sybase.PowerBuilder.IPBValue[1];
                INSQLArray13[0] = ll_aft_count;
                DBStatement sql_reference8 = new DBStatement(new string[] {
                "select count (*) " +
                "   from sr_req_profile " +
                "   where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and after_pos_no = ",
                " "}, new Sybase.PowerBuilder.IPBValue[] {
                service,
                request,
                func,
                li_after_pos_no});
                DBOutputVarInfo[] outvType5 = new DBOutputVarInfo[1];
                outvType5[0] = new DBOutputVarInfo(false);
                DBStatement sql_reference9 = new DBStatement(sql_reference8, outvType5);
                Sybase.PowerBuilder.IPBValue[] INSQLArray14 = new Sybase.PowerBuilder.IPBValue[4];
                INSQLArray14[0] = service;
                INSQLArray14[1] = request;
                INSQLArray14[2] = func;
                INSQLArray14[3] = li_after_pos_no;
                PBDataType[] INDAType5 = new PBDataType[1];
                INDAType5[0] = PBDataType.Long;
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_reference9, INSQLArray14, INSQLArray13, INDAType5, c__traveller.GetCurrentApplication().sqlca);
                ll_aft_count = (PBLong)INSQLArray13[0];
            }
            // Any positive count gives "Y" and zero gives "N". Both count paths reach this point,
            // including after an override lookup error.
            if ((ll_aft_count > (PBLong)(new PBInt(0))))
            {
                lst_srf_workflow.workflow_ind = new PBString("Y");
            }
            else
            {
                lst_srf_workflow.workflow_ind = new PBString("N");
            }
        }
        // ls_errtext still holds only the login message; a database error from the override lookup
        // does not affect this test.
        ll_sql_len = PBSystemFunctions.Pos(ls_errtext, new PBString("database"));
        if ((ll_sql_len != (PBLong)(new PBInt(0))))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return lst_srf_workflow;
    }
}
