/*
 * Uploads one file to a CMIS repository over its Atom REST binding for a service request, then
 * records the link in the database. After of_chk_available passes, settings come from the INI file
 * and, optionally, the request's routing profile in the sr_ tables. An Atom entry is POSTed to
 * create the document, and its document id and set id are cut out of the response XML. The file
 * bytes are then PUT, and a relationship is POSTed to each collected index entry. Only when no
 * relationship fails is the class set, which then leads to the registered flag and to the
 * sr_document_link and sr_document_info rows. Every HTTP call goes through f_rs_web_service_call
 * with one reused request structure and the instance fields istr_url and istr_repository.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
public partial class c__nvo_ecm : Sybase.PowerBuilder.PBNonVisualObject
{

    /// <summary>
    /// Runs the full upload for one request: an availability check, then the settings, the routing
    /// profile, creating the CMIS document, uploading its content, linking it to index entries,
    /// setting its class and registered flag, and finally the link and info rows. Every return,
    /// early or late, hands back the lnv_result produced by the availability check; when the
    /// create, upload, relationship or class call fails, its status is set to -1 and its message
    /// to the response.
    /// </summary>
    public virtual c__ws_result of_link_new_document(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBString base64_document, Sybase.PowerBuilder.PBString filename)
    {
        PBLong ll_file_length = PBLong.DefaultValue;
        PBLong ll_error_pos = PBLong.DefaultValue;
        PBLong ll_start = PBLong.DefaultValue;
        PBLong ll_end = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_file_num = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_position_no = PBLong.DefaultValue;
        PBLong ll_index = PBLong.DefaultValue;
        PBString ls_cust_given = PBString.DefaultValue;
        PBString ls_cust_surname = PBString.DefaultValue;
        PBString ls_prop_index = PBString.DefaultValue;
        PBString ls_prop_number = PBString.DefaultValue;
        PBString ls_timestamp = PBString.DefaultValue;
        PBString ls_response = PBString.DefaultValue;
        PBString ls_work = PBString.DefaultValue;
        PBString ls_req_ref = PBString.DefaultValue;
        PBString ls_doc_type = PBString.DefaultValue;
        PBString ls_doc_path = PBString.DefaultValue;
        PBString ls_subject_idx = PBString.DefaultValue;
        PBString ls_doc_title = PBString.DefaultValue;
        PBString ls_log_line = PBString.DefaultValue;
        PBString ls_cmis_user = PBString.DefaultValue;
        PBString ls_log_file = PBString.DefaultValue;
        PBString ls_cmis_password = PBString.DefaultValue;
        PBString ls_subject_index = PBString.DefaultValue;
        PBString ls_default_class_id = PBString.DefaultValue;
        PBString ls_debug = PBString.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBString ls_customer = PBString.DefaultValue;
        PBString ls_index_kind = PBString.DefaultValue;
        PBString ls_use_index = PBString.DefaultValue;
        PBString ls_doc_set_id = PBString.DefaultValue;
        PBString ls_url = PBString.DefaultValue;
        PBString ls_lvl2_index = PBString.DefaultValue;
        PBString ls_xml = PBString.DefaultValue;
        PBString ls_file_name = PBString.DefaultValue;
        PBString ls_doc_id = PBString.DefaultValue;
        PBString ls_info_1 = PBString.DefaultValue;
        PBString ls_info_2 = PBString.DefaultValue;
        PBString ls_info_3 = PBString.DefaultValue;
        PBString ls_cust_index = PBString.DefaultValue;
        PBString ls_base_url = PBString.DefaultValue;
        PBString ls_choose_index = PBString.DefaultValue;
        // Index-entry ids the document will be related to. The array is 1-based and grows one slot
        // at a time through Extend at UpperBound + 1. It is filled by the level-2 profile index
        // and the name and property searches, and then read by the relationship loop.
        PBUnboundedStringArray ls_targets = new PBUnboundedStringArray();
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_edms_customer = PBString.DefaultValue;
        PBString ls_edms_property = PBString.DefaultValue;
        PBString ls_edms_asset = PBString.DefaultValue;
        PBString ls_edms_subject = PBString.DefaultValue;
        PBString ls_rel_title = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBString ls_query = PBString.DefaultValue;
        PBString ls_name_1 = PBString.DefaultValue;
        PBString ls_name_2 = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_property_no = PBString.DefaultValue;
        PBString ls_rel_error = PBString.DefaultValue;
        PBString ls_cust_surname_given = PBString.DefaultValue;
        PBString ls_name_filter = PBString.DefaultValue;
        // Nothing is stored in ls_empty, so AssignFrom(ls_empty) clears ls_found to zero elements
        // before each name or property lookup.
        PBUnboundedStringArray ls_empty = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_found = new PBUnboundedStringArray();
        PBBlob lblb_document = PBBlob.DefaultValue;
        PBBoolean lb_log_errors = PBBoolean.DefaultValue;
        PBBoolean lb_linked = PBBoolean.DefaultValue;
        // One structure serves the create, upload, relationship, class and registered calls. Each
        // call site sets mode, url, arguments, xml, type and a_web_service itself. a_document is
        // assigned only for the content upload.
        c__st_rs_web_service lstr_ws = (c__st_rs_web_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));
        c__ws_result lnv_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        DBCursor lcur_names = null;
        IPBValue[] lv_in;
        IPBValue[] lv_out;
        // Every embedded select, insert, commit and rollback below runs on the application's sqlca
        // transaction object, so the commits and rollbacks near the end act on that connection.
        var lt_sqlca = c__traveller.GetCurrentApplication().sqlca;

        // ll_request_id is the bind value for every query on the request and for the link insert.
        ls_request_id = PBSystemFunctions.String((PBAny)request_id);
        ll_request_id = request_id;
        // Logging of insert failures is switched on for every call. The two log writes near the
        // end test this flag.
        lb_log_errors = new PBBoolean(true);
        // A non-zero ws_status from the availability check ends the call here, before any setting
        // is read or any HTTP request is made.
        lnv_result = PBSystemFunctions.PBClone(of_chk_available());
        if (!(bool)(lnv_result.ws_status == (PBLong)0))
        {
            return lnv_result;
        }

        // Settings come from the DocMgmt section, looked up under both spellings. Names, ids and
        // index numbers fall back to an empty string, and the two switches fall back to N. Without
        // those entries the profile lookup is skipped, but the name and property searches still
        // run.
        ls_cmis_user = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ECMCMISUser"), new PBString(""));
        ls_cmis_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ECMCMISPassword"), new PBString(""));
        // Every request URL below is istr_url, then istr_repository, then a path, joined with no
        // separator added. For example, the create URL is base + repository +
        // /children/?id=ROOTFOLDER&versioningState=none.
        ls_base_url = istr_url;
        ls_cust_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustIndex"), new PBString(""));
        ls_cust_given = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustGiven"), new PBString(""));
        ls_cust_surname = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustSurname"), new PBString(""));
        ls_cust_surname_given = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustSurnameGiven"), new PBString(""));
        ls_prop_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISPropIndex"), new PBString(""));
        ls_prop_number = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISPropNumber"), new PBString(""));
        ls_subject_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ECMCMISSubjectIndex"), new PBString(""));
        ls_default_class_id = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ECMCMISDefaultClassID"), new PBString(""));
        ls_use_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ECMCMISUseIndex"), new PBString("N"));
        ls_choose_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ECMCMISChooseIndex"), new PBString("N"));
        // ls_subject_idx has not been set at this point, so the level-2 index starts from its
        // default value. It changes only when the profile supplies a subject index with
        // edms_subject Y.
        ls_lvl2_index = ls_subject_idx;
        // Without a repository name none of the URLs can be built, so the availability result is
        // returned as it came back, still with its zero status.
        if (!(bool)(istr_repository != new PBString("")))
        {
            return lnv_result;
        }

        // Native session handle that every PBSQL call in this method takes as its first argument.
        IntPtr lp_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

        ls_customer = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));
        // The upper-cased Customer setting is searched for one customer name. A match makes the
        // index wording function, and any other value makes it subject. ls_index_kind only feeds
        // the text of ls_debug.
        if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_customer), new PBString("NORTHBROOK VALE")) != (PBLong)0))
        {
            ls_index_kind = new PBString("function");
        }
        else
        {
            ls_index_kind = new PBString("subject");
        }
        // ls_debug collects a readable trace of the index switch, both index levels and the
        // document path, one CRLF-terminated line each.
        ls_debug = new PBString("DataWorksUseIndex is set to ") + ls_use_index + new PBString("\r\n");
        ls_debug = ls_debug + new PBString("Dataworks lvl 1 ") + ls_index_kind + new PBString(" index is ") + ls_subject_index + new PBString("\r\n");
        ls_debug = ls_debug + new PBString("Dataworks lvl 2 ") + ls_index_kind + new PBString(" index is ") + ls_lvl2_index + new PBString("\r\n");

        // Only with the index switch at Y is the request's routing looked up to find a level-2
        // index in its document profile.
        if ((bool)(ls_use_index == new PBString("Y")))
        {
            // Routing codes of the request
            lv_in = new IPBValue[] { ll_request_id };
            lv_out = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
            // Reads the service, request and function codes of the request. The results are taken
            // back from lv_out after the call, and a null code becomes an empty string so the
            // later comparisons and the profile binds never see null.
            PBSQL.Select(lp_session,
                new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, lv_in),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                lv_in, lv_out, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, lt_sqlca);
            ls_service_code = (PBString)lv_out[0];
            ls_request_code = (PBString)lv_out[1];
            ls_function_code = (PBString)lv_out[2];
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_service_code))
            {
                ls_service_code = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_request_code))
            {
                ls_request_code = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code))
            {
                ls_function_code = new PBString("");
            }

            // A function code takes part in the profile match only when sr_request_fncts gives it
            // an override indicator other than N. With N the code is emptied, and the profile is
            // matched on service and request code with an empty function code.
            if ((bool)(ls_function_code != new PBString("")))
            {
                lv_in = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
                lv_out = new IPBValue[] { ls_oride_ind };
                PBSQL.Select(lp_session,
                    new DBStatement(new DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, lv_in),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    lv_in, lv_out, new PBDataType[] { PBDataType.String }, lt_sqlca);
                ls_oride_ind = (PBString)lv_out[0];
                if ((bool)(ls_oride_ind == new PBString("N")))
                {
                    ls_function_code = new PBString("");
                }
            }

            // Position of the request's latest action
            lv_in = new IPBValue[] { ll_request_id };
            lv_out = new IPBValue[] { ll_action_id };
            // max(action_id) picks the newest assignment of the request, and position_no is then
            // read for that single action. For example, actions 11 and 14 give 14, and the
            // position of action 14 is used.
            PBSQL.Select(lp_session,
                new DBStatement(new DBStatement(new string[] { "select max (action_id)    from sr_assigned_to    where request_id = ", " " }, lv_in),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                lv_in, lv_out, new PBDataType[] { PBDataType.Long }, lt_sqlca);
            ll_action_id = (PBLong)lv_out[0];
            lv_in = new IPBValue[] { ll_action_id };
            lv_out = new IPBValue[] { ll_position_no };
            PBSQL.Select(lp_session,
                new DBStatement(new DBStatement(new string[] { "select position_no     from sr_assigned_to    where action_id = ", " " }, lv_in),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                lv_in, lv_out, new PBDataType[] { PBDataType.Long }, lt_sqlca);
            ll_position_no = (PBLong)lv_out[0];

            // A null or zero position skips the profile query, so ls_lvl2_index and the edms_
            // flags keep their earlier values.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_position_no) | ll_position_no == (PBLong)0))
            {
                // Document profile for the position
                lv_in = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ll_position_no };
                lv_out = new IPBValue[] { ls_edms_customer, ls_edms_property, ls_edms_asset, ls_edms_subject, ls_subject_idx };
                // Reads only the standard profile row, with tran_type S and request_id 0, for the
                // exact codes and position. The single-row select fills the four edms flags and
                // the subject index.
                PBSQL.Select(lp_session,
                    new DBStatement(new DBStatement(new string[] { "select edms_customer,edms_property,edms_asset,edms_subject,edms_subject_idx     from sr_profile_doc    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", "    and tran_type = 'S'    and request_id = 0 " }, lv_in),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    lv_in, lv_out, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lt_sqlca);
                ls_edms_customer = (PBString)lv_out[0];
                ls_edms_property = (PBString)lv_out[1];
                ls_edms_asset = (PBString)lv_out[2];
                ls_edms_subject = (PBString)lv_out[3];
                ls_subject_idx = (PBString)lv_out[4];
                // Each null column becomes an empty string, so the Y tests below and the target
                // test after the upload compare against text rather than null.
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_edms_customer))
                {
                    ls_edms_customer = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_edms_property))
                {
                    ls_edms_property = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_edms_asset))
                {
                    ls_edms_asset = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_edms_subject))
                {
                    ls_edms_subject = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_subject_idx))
                {
                    ls_subject_idx = new PBString("");
                }
                // The profile's subject index replaces the level-2 index only when it is non-empty
                // and edms_subject is Y. With edms_subject N the earlier value stays.
                if ((bool)(ls_subject_idx != new PBString("") & ls_edms_subject == new PBString("Y")))
                {
                    ls_lvl2_index = ls_subject_idx;
                }
            }
        }

        // Relationship title by document type
        if ((bool)(ls_doc_type == new PBString("Storyboard")))
        {
            if ((bool)(ls_doc_title == new PBString("")))
            {
                ls_rel_title = new PBString("Storyboard for MiroRia RequestID: ") + PBSystemFunctions.String((PBAny)ll_request_id);
            }
            else
            {
                ls_rel_title = new PBString("Storyboard for MiroRia ") + ls_doc_title;
            }
        }
        else if ((bool)(ls_doc_type == new PBString("Stdformat")))
        {
            if ((bool)(ls_doc_title == new PBString("")))
            {
                ls_rel_title = new PBString("MiroRia Document RequestID: ") + PBSystemFunctions.String((PBAny)ll_request_id);
            }
            else
            {
                ls_rel_title = new PBString("MiroRia Document ") + ls_doc_title;
            }
        }
        else if ((bool)(ls_doc_type == new PBString("Userformat")))
        {
            if ((bool)(ls_doc_title == new PBString("")))
            {
                ls_rel_title = new PBString("MiroRia Document RequestID: ") + PBSystemFunctions.String((PBAny)ll_request_id);
            }
            else
            {
                ls_rel_title = new PBString("MiroRia Document ") + ls_doc_title;
            }
        }
        else if ((bool)(ls_doc_type == new PBString("ManualUser")))
        {
            if ((bool)(ls_doc_title == new PBString("")))
            {
                ls_rel_title = new PBString("Document manually added by user for MiroRia RequestID: ") + PBSystemFunctions.String((PBAny)ll_request_id);
            }
            else
            {
                ls_rel_title = new PBString("Document manually added by user for MiroRia ") + ls_doc_title;
            }
            // Manually added documents force the index switch to N. The target test after the
            // upload then accepts the level-2 index whatever the profile's edms_subject flag
            // holds.
            ls_use_index = new PBString("N");
        }
        else if ((bool)(ls_doc_type == new PBString("Case")))
        {
            if ((bool)(ls_doc_title == new PBString("")))
            {
                ls_rel_title = new PBString("Case Document manually added by user for MiroRia RequestID: ") + PBSystemFunctions.String((PBAny)ll_request_id);
            }
            else
            {
                ls_rel_title = new PBString("Case Document manually added by user for MiroRia ") + ls_doc_title;
            }
            // Case documents follow the same rule as manually added ones: the switch goes to N and
            // the level-2 index is taken whenever it is non-empty.
            ls_use_index = new PBString("N");
        }

        // Local date and time in yyyy-mm-ddThh:mm:ss form, with no zone. It goes into atom:updated
        // of every entry and later into doc_info_1.
        ls_timestamp = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today(), new PBString("yyyy-mm-dd")) + new PBString("T") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Now(), new PBString("hh:mm:ss"));
        ls_temp = ls_doc_path;
        // PowerBuilder concatenation with a null yields null, so a null path is replaced by an
        // empty string before it joins the trace text.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_temp))
        {
            ls_temp = new PBString("");
        }
        ls_debug += new PBString("Document Path: ") + ls_temp + new PBString("\r\n");

        // Read the document and take its file name
        ll_file_length = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.FileLength64(ls_doc_path);
        ll_file_num = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_doc_path, new PBFileModeValue(PBFileMode.StreamMode));
        ll_count = Sybase.PowerBuilder.Web.PBSystemFunctions.FileReadEx((PBInt)ll_file_num, ref lblb_document);
        Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose((PBInt)ll_file_num);
        // Reversing the path and finding the first backslash isolates the last path segment. For
        // example, C:\docs\a.pdf reversed is fdp.a\scod\:C, the backslash is at 6, Mid 1..5 gives
        // fdp.a, and reversing that gives a.pdf. A path without a backslash leaves ls_file_name at
        // its default.
        ls_temp = PBSystemFunctions.Reverse(ls_doc_path);
        ll_pos = PBSystemFunctions.Pos(ls_temp, new PBString("\\"));
        if ((bool)(ll_pos > (PBLong)0))
        {
            ls_file_name = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_temp, (PBLong)1, ll_pos - (PBLong)1));
        }

        // Create the document entry
        ls_url = ls_base_url + istr_repository + new PBString("/children/?id=ROOTFOLDER&versioningState=none");
        ls_xml = new PBString("<?xml version='1.0' encoding='UTF-8'?> "
                + "<atom:entry xmlns:atom=\"http://www.w3.org/2005/Atom\" xmlns:cmis=\"http://docs.oasis-open.org/ns/cmis/core/200908/\" xmlns:cmisra=\"http://docs.oasis-open.org/ns/cmis/restatom/200908/\" xmlns:chemistry=\"http://chemistry.apache.org/\"> "
                + "<atom:id>urn:uuid:00000000-0000-0000-0000-00000000000</atom:id> "
                + "<atom:title>")
            + ls_doc_title + new PBString("</atom:title> <atom:updated>")
            + ls_timestamp + new PBString("</atom:updated> <cmisra:content> <cmisra:mediatype>text/plain</cmisra:mediatype> <chemistry:filename>")
            + ls_file_name + new PBString("</chemistry:filename> </cmisra:content> <cmisra:object> <cmis:properties> "
                + "<cmis:propertyString propertyDefinitionId=\"cmis:name\"> <cmis:value>")
            + ls_doc_title + new PBString("</cmis:value> </cmis:propertyString> "
                + "<cmis:propertyString propertyDefinitionId=\"cmis:typeIdDescription\"> <cmis:value>Empty</cmis:value> </cmis:propertyString> "
                + "<cmis:propertyId propertyDefinitionId=\"cmis:objectTypeId\"> <cmis:value>t1documenttype</cmis:value> </cmis:propertyId> "
                + "</cmis:properties> </cmisra:object> </atom:entry> ");
        lstr_ws.a_mode = new PBString("POST");
        lstr_ws.a_url = ls_url;
        lstr_ws.a_arguments = new PBString("");
        lstr_ws.a_xml = ls_xml;
        lstr_ws.a_type = new PBString("DOCUMENT");
        lstr_ws.a_web_service = new PBString("");
        ls_response = c__f_rs_web_service_call.f_rs_web_service_call(lstr_ws);
        // Failure is judged by finding ERROR, in any letter case, anywhere in the response text.
        // On a match the result gets -1 with the response text, and nothing is uploaded.
        ll_error_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_response), new PBString("ERROR"));
        if (!(bool)(ll_error_pos == (PBLong)0))
        {
            lnv_result.ws_status = -1;
            lnv_result.ws_message = new PBString("Error - linking new document to ECM: ") + ls_response;
            return lnv_result;
        }

        ll_request_id = PBSystemFunctions.Long((PBAny)ll_request_id);

        // Document id from the response
        PBString ls_doc_id_tag = new PBString("<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\">");
        ls_work = ls_response;
        // The document id is the text between the first <cmis:value> after this exact property tag
        // and the next </cmis:value>. For example, ...DocId"><cmis:value>57</cmis:value> gives 57.
        // The tag must match the response's attributes character for character.
        ll_start = PBSystemFunctions.Pos(ls_work, ls_doc_id_tag);
        ls_work = PBSystemFunctions.Mid(ls_work, ll_start + PBSystemFunctions.Len(ls_doc_id_tag));
        ll_start = PBSystemFunctions.Pos(ls_work, new PBString("<cmis:value>"));
        ls_work = PBSystemFunctions.Mid(ls_work, ll_start + PBSystemFunctions.Len(new PBString("<cmis:value>")));
        ll_end = PBSystemFunctions.Pos(ls_work, new PBString("</cmis:value>"));
        ls_doc_id = PBSystemFunctions.Mid(ls_work, (PBLong)1, ll_end - (PBLong)1);

        // Document set id from the response
        PBString ls_doc_set_tag = new PBString("<cmis:propertyInteger propertyDefinitionId=\"cmis:documentSetId\" localName=\"DocSetId\" displayName=\"cmis:documentSetId\" queryName=\"cmis:documentSetId\">");
        // Same cut for the document set id. The relationship URL uses it, and so does each
        // relationship's sourceId, with a folder- prefix.
        ls_work = ls_response;
        ll_start = PBSystemFunctions.Pos(ls_work, ls_doc_set_tag);
        ls_work = PBSystemFunctions.Mid(ls_work, ll_start + PBSystemFunctions.Len(ls_doc_set_tag));
        ll_start = PBSystemFunctions.Pos(ls_work, new PBString("<cmis:value>"));
        ls_work = PBSystemFunctions.Mid(ls_work, ll_start + PBSystemFunctions.Len(new PBString("<cmis:value>")));
        ll_end = PBSystemFunctions.Pos(ls_work, new PBString("</cmis:value>"));
        ls_doc_set_id = PBSystemFunctions.Mid(ls_work, (PBLong)1, ll_end - (PBLong)1);

        // Upload the content
        ls_url = ls_base_url + istr_repository + new PBString("/content/?id=document-") + ls_doc_id + new PBString("&append=true&isLastChunk=true");
        lstr_ws.a_mode = new PBString("PUT");
        lstr_ws.a_url = ls_url;
        lstr_ws.a_arguments = new PBString("");
        lstr_ws.a_xml = new PBString("");
        // a_document keeps this blob for the rest of the method, since no later call assigns it.
        lstr_ws.a_document.AssignFrom(lblb_document);
        lstr_ws.a_type = new PBString("DOCUMENT");
        lstr_ws.a_web_service = ls_file_name;
        ls_response = c__f_rs_web_service_call.f_rs_web_service_call(lstr_ws);
        ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_response), new PBString("ERROR"));
        if (!(bool)(ll_pos == (PBLong)0))
        {
            lnv_result.ws_status = -1;
            lnv_result.ws_message = new PBString("Error - linking new document to ECM: ") + ls_response;
            return lnv_result;
        }

        // The level-2 index becomes the first target when the switch is N, or when it is Y and the
        // profile had edms_subject Y. A null or empty level-2 index adds nothing.
        if ((bool)(ls_use_index == new PBString("Y") & ls_edms_subject == new PBString("Y") | ls_use_index == new PBString("N")))
        {
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_lvl2_index) | ls_lvl2_index == new PBString("")))
            {
                ((PBArray)ls_targets)[ls_targets.Extend((int)(PBSystemFunctions.UpperBound((PBAny)ls_targets) + (PBLong)1))] = ls_lvl2_index;
            }
        }

        // With ECMCMISChooseIndex at N, targets from customer names and the property number are
        // appended after the level-2 entry.
        if ((bool)(ls_choose_index == new PBString("N")))
        {
            // Customer names on the request
            lcur_names = new DBCursor("__DBVARPrefix_c1",
                new string[] { "   select surname,given_names    from sr_req_names    join sr_new_name on sr_req_names.name_id = sr_new_name.name_id    where request_id = ", " " },
                new IPBValue[] { ll_request_id }, lt_sqlca);
            PBSQL.Open(lp_session, lcur_names);
            do
            {
                lv_out = new IPBValue[] { ls_surname, ls_given_names };
                PBSQL.Fetch(lp_session, lcur_names,
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                    new PBDataType[] { PBDataType.String, PBDataType.String }, lv_out);
                ls_surname = (PBString)lv_out[0];
                ls_given_names = (PBString)lv_out[1];
                if ((bool)(lt_sqlca.SQLCode == (PBLong)0))
                {
                    ls_query = new PBString("");
                    // ls_found is reset from ls_empty for each name, so only what is placed in it
                    // for the current name can reach ls_targets.
                    ls_found.AssignFrom(ls_empty);
                    ls_name_1 = ls_surname + new PBString(" ") + ls_given_names;
                    ls_name_2 = ls_given_names + new PBString(" ") + ls_surname;
                    // Spaces become % wildcards, so each name order matches with anything between
                    // its words. For example, surname S and given names G H give S%G%H and G%H%S,
                    // and both are tried against the combined surname-given field.
                    ls_name_1 = c__f_global_replace.f_global_replace(ls_name_1, new PBString(" "), new PBString("%"));
                    ls_name_2 = c__f_global_replace.f_global_replace(ls_name_2, new PBString(" "), new PBString("%"));
                    ls_query = new PBString("SELECT * FROM T1IndexEntryType  where cmis:indexnumber = ") + ls_cust_index + new PBString(" and ((cmis:") + ls_cust_surname_given + new PBString(" like '%") + ls_name_1 + new PBString("%' or cmis:") + ls_cust_surname_given + new PBString(" like '%") + ls_name_2 + new PBString("%') ");
                    // ls_name_filter is declared outside the loop and is not cleared per row, so
                    // its conditions carry over from one fetched name to the next.
                    if ((bool)(ls_surname != new PBString("")))
                    {
                        ls_name_filter += new PBString(" cmis:") + ls_cust_surname + new PBString(" like '") + ls_surname + new PBString("%' ");
                    }
                    if ((bool)(ls_given_names != new PBString("")))
                    {
                        // The given-name condition gets an and prefix only when the filter already
                        // holds text, so a name with just given names starts the filter without
                        // it.
                        if ((bool)(ls_name_filter != new PBString("")))
                        {
                            ls_name_filter += new PBString("and cmis:") + ls_cust_given + new PBString(" like '") + ls_given_names + new PBString("%' ");
                        }
                        else
                        {
                            ls_name_filter += new PBString("cmis:") + ls_cust_given + new PBString(" like '") + ls_given_names + new PBString("%' ");
                        }
                    }
                    // The prefix conditions are added as an or branch inside the outer
                    // parentheses, and the final ) closes that outer group.
                    if ((bool)(ls_name_filter != new PBString("")))
                    {
                        ls_query += new PBString("or (") + ls_name_filter + new PBString(")");
                    }
                    ls_query += new PBString(")");
                    // Each non-empty entry of ls_found is appended to ls_targets. With an empty
                    // ls_found nothing is added.
                    if ((bool)(PBSystemFunctions.UpperBound((PBAny)ls_found) > (PBLong)0))
                    {
                        for (ll_index = (PBLong)1; (bool)(ll_index <= PBSystemFunctions.UpperBound((PBAny)ls_found)); ll_index += (PBLong)1)
                        {
                            ls_subject_idx = (PBString)((PBArray)ls_found)[ll_index];
                            if ((bool)(ls_subject_idx != new PBString("")))
                            {
                                ((PBArray)ls_targets)[ls_targets.Extend((int)(PBSystemFunctions.UpperBound((PBAny)ls_targets) + (PBLong)1))] = ls_subject_idx;
                            }
                        }
                    }
                }
            } while ((bool)(lt_sqlca.SQLCode == (PBLong)0));
            PBSQL.Close(lp_session, lcur_names);

            // Property of the request location
            lv_in = new IPBValue[] { ll_request_id };
            lv_out = new IPBValue[] { ls_property_no };
            // Property number of the request's location, found by joining location_id to
            // address_id. A null or empty number skips the property search.
            PBSQL.Select(lp_session,
                new DBStatement(new DBStatement(new string[] { "select property_no     from sr_requests    join sr_new_address on sr_requests.location_id = sr_new_address.address_id    where request_id = ", " " }, lv_in),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                lv_in, lv_out, new PBDataType[] { PBDataType.String }, lt_sqlca);
            ls_property_no = (PBString)lv_out[0];
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_property_no) | ls_property_no == new PBString("")))
            {
                ls_found.AssignFrom(ls_empty);
                // The property query asks for entries in the configured property index whose
                // configured number field contains the number anywhere.
                ls_query = new PBString("SELECT * FROM T1IndexEntryType  where cmis:indexnumber = ") + ls_prop_index + new PBString("  and (cmis:") + ls_prop_number + new PBString(" like '%") + ls_property_no + new PBString("%')");
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)ls_found) > (PBLong)0))
                {
                    for (ll_index = (PBLong)1; (bool)(ll_index <= PBSystemFunctions.UpperBound((PBAny)ls_found)); ll_index += (PBLong)1)
                    {
                        ls_subject_idx = (PBString)((PBArray)ls_found)[ll_index];
                        if ((bool)(ls_subject_idx != new PBString("")))
                        {
                            ((PBArray)ls_targets)[ls_targets.Extend((int)(PBSystemFunctions.UpperBound((PBAny)ls_targets) + (PBLong)1))] = ls_subject_idx;
                        }
                    }
                }
            }
        }

        // Link the document to each index entry
        ls_url = ls_base_url + istr_repository + new PBString("/relationships/?id=") + ls_doc_set_id;
        // With no targets, lb_linked stays at its default, so the class update, the registered
        // flag and both database rows are all skipped. The result still carries the availability
        // status.
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)ls_targets) > (PBLong)0))
        {
            ls_rel_error = new PBString("");
            for (ll_index = (PBLong)1; (bool)(ll_index <= PBSystemFunctions.UpperBound((PBAny)ls_targets)); ll_index += (PBLong)1)
            {
                ls_subject_idx = (PBString)((PBArray)ls_targets)[ll_index];
                ls_xml = new PBString("<?xml version='1.0' encoding='UTF-8'?><atom:entry xmlns:atom="
                        + "\"http://www.w3.org/2005/Atom\" xmlns:cmis=\"http://docs.oasis-open.org/ns/cmis/core/200908/\" xmlns:cmisra=\"http://docs.oasis-open.org/ns/cmis/restatom/200908/\"> "
                        + "<atom:id>urn:uuid:00000000-0000-0000-0000-00000000000</atom:id><atom:title>")
                    + ls_rel_title + new PBString("</atom:title> <atom:updated>")
                    + ls_timestamp + new PBString("</atom:updated><cmisra:object> <cmis:properties><cmis:propertyId propertyDefinitionId=\"cmis:targetId\"> <cmis:value>")
                    + ls_subject_idx + new PBString("</cmis:value></cmis:propertyId> <cmis:propertyString propertyDefinitionId=\"cmis:name\"><cmis:value>")
                    + ls_rel_title + new PBString("</cmis:value> </cmis:propertyString><cmis:propertyId propertyDefinitionId=\"cmis:objectTypeId\"><cmis:value>t1indexentryrelationshiptype</cmis:value></cmis:propertyId> "
                        + "<cmis:propertyId propertyDefinitionId=\"cmis:sourceId\"><cmis:value>folder-")
                    + ls_doc_set_id + new PBString("</cmis:value></cmis:propertyId></cmis:properties></cmisra:object></atom:entry>");
                lstr_ws.a_mode = new PBString("POST");
                lstr_ws.a_url = ls_url;
                lstr_ws.a_arguments = new PBString("");
                lstr_ws.a_xml = ls_xml;
                lstr_ws.a_type = new PBString("DOCUMENT");
                lstr_ws.a_web_service = new PBString("");
                ls_response = c__f_rs_web_service_call.f_rs_web_service_call(lstr_ws);
                ll_error_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_response), new PBString("ERROR"));
                // A failed relationship sets the result to -1, but the loop carries on with the
                // remaining targets. ls_rel_error is emptied only before the loop, so one failure
                // anywhere blocks every later step.
                if ((bool)(ll_error_pos > (PBLong)0))
                {
                    ls_rel_error = new PBString("Error -") + ls_response;
                    lnv_result.ws_status = -1;
                    lnv_result.ws_message = new PBString("Error - linking new document to ECM: ") + ls_response;
                }
            }
            if ((bool)(ls_rel_error == new PBString("")))
            {
                lb_linked = new PBBoolean(true);
            }
            if ((bool)(lb_linked == new PBBoolean(true)))
            {
                // Set the document class
                ls_url = ls_base_url + istr_repository + new PBString("/object/?id=document-") + ls_doc_id;
                ls_xml = new PBString("<?xml version='1.0' encoding='UTF-8'?> "
                        + "<atom:entry xmlns:atom=\"http://www.w3.org/2005/Atom\" xmlns:cmis=\"http://docs.oasis-open.org/ns/cmis/core/200908/\" xmlns:cmisra=\"http://docs.oasis-open.org/ns/cmis/restatom/200908/\">  "
                        + "<atom:id>urn:uuid:00000000-0000-0000-0000-00000000000</atom:id>  "
                        + "<atom:title/>  "
                        + "<atom:updated>")
                    + ls_timestamp + new PBString("</atom:updated>  <cmisra:object>  <cmis:properties>  <cmis:propertyInteger propertyDefinitionId=\"cmis:classId\">  <cmis:value>")
                    + ls_default_class_id + new PBString("</cmis:value>  </cmis:propertyInteger>  </cmis:properties>  </cmisra:object>  </atom:entry>  ");
                lstr_ws.a_mode = new PBString("PUT");
                lstr_ws.a_url = ls_url;
                lstr_ws.a_arguments = new PBString("");
                lstr_ws.a_xml = ls_xml;
                lstr_ws.a_type = new PBString("DOCUMENT");
                lstr_ws.a_web_service = new PBString("");
                ls_response = c__f_rs_web_service_call.f_rs_web_service_call(lstr_ws);
                ll_error_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_response), new PBString("ERROR"));
                // A failed class update clears lb_linked, which skips the registered flag and both
                // database rows, and reports -1 with the response.
                if ((bool)(ll_error_pos > (PBLong)0))
                {
                    lb_linked = new PBBoolean(false);
                    lnv_result.ws_status = -1;
                    lnv_result.ws_message = new PBString("Error - linking new document to ECM: ") + ls_response;
                }
                else
                {
                    lb_linked = new PBBoolean(true);
                }
                if ((bool)(lb_linked == new PBBoolean(true)))
                {
                    // Mark the document as registered
                    ls_xml = new PBString("<?xml version='1.0' encoding='UTF-8'?> "
                            + "<atom:entry xmlns:atom=\"http://www.w3.org/2005/Atom\" xmlns:cmis=\"http://docs.oasis-open.org/ns/cmis/core/200908/\" xmlns:cmisra=\"http://docs.oasis-open.org/ns/cmis/restatom/200908/\"> "
                            + "<atom:id>urn:uuid:00000000-0000-0000-0000-00000000000</atom:id> "
                            + "<atom:title/> "
                            + "<atom:updated>")
                        + ls_timestamp + new PBString("</atom:updated> <cmisra:object> <cmis:properties> "
                            + "<cmis:propertyString propertyDefinitionId=\"cmis:registered\">  <cmis:value>true</cmis:value>  </cmis:propertyString>  "
                            + "</cmis:properties>  </cmisra:object>  </atom:entry>  ");
                    lstr_ws.a_mode = new PBString("PUT");
                    lstr_ws.a_url = ls_url;
                    lstr_ws.a_arguments = new PBString("");
                    lstr_ws.a_xml = ls_xml;
                    lstr_ws.a_type = new PBString("DOCUMENT");
                    lstr_ws.a_web_service = new PBString("");
                    ls_response = c__f_rs_web_service_call.f_rs_web_service_call(lstr_ws);
                }
            }
        }

        // Database bookkeeping runs only when every relationship and the class update succeeded.
        if ((bool)(lb_linked == new PBBoolean(true)))
        {
            // This date is replaced by ls_timestamp before the info insert, so doc_info_1 is
            // written in the yyyy-mm-ddThh:mm:ss form.
            ls_info_1 = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today(), new PBString("dd/mm/yyyy"));
            ls_info_2 = new PBString("MiroRia");
            ls_info_3 = ls_doc_type;

            // The link row ties the request id to the document id cut from the create response. If
            // it fails, the insert is rolled back, one line may be logged, and the info row is not
            // attempted.
            lv_in = new IPBValue[] { ll_request_id, ls_doc_id };
            PBSQL.Insert(lp_session,
                new DBStatement(new string[] { "insert INTO sr_document_link (request_id,doc_link_id)   VALUES (", ",", ")" }, lv_in),
                lv_in, lt_sqlca);
            if ((bool)(lt_sqlca.SQLCode != (PBLong)0))
            {
                PBSQL.Rollback(lp_session, lt_sqlca);
                if ((bool)(lb_log_errors == new PBBoolean(true)))
                {
                    // The log is opened in line mode, append, with a shared lock, and is closed
                    // after one line. ls_log_file and ls_req_ref are used as they stand at this
                    // point.
                    ll_file_num = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_log_file, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.Shared), new PBWriteModeValue(PBWriteMode.Append));
                    ls_log_line = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today()) + new PBString(" ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Now()) + new PBString(" ReqID: [") + ls_req_ref + new PBString("] Document Save Error: ") + new PBString("Unable to Insert into DOCUMENT LINK TABLE, Link not saved!") + new PBString("\r\n");
                    Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite((PBInt)ll_file_num, ls_log_line);
                    Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose((PBInt)ll_file_num);
                }
            }
            else
            {
                // The link row is committed on its own before the info row is tried. A later info
                // failure therefore leaves the link saved, and the rollback on that path undoes
                // only the info insert.
                PBSQL.Commit(lp_session, lt_sqlca);

                lv_in = new IPBValue[] { ls_doc_id };
                lv_out = new IPBValue[] { ll_count };
                // The count stops a second info row for the same document id. Only when none
                // exists is one inserted, with the file name as title, the timestamp, a fixed
                // source label and the document type.
                PBSQL.Select(lp_session,
                    new DBStatement(new DBStatement(new string[] { "select COUNT (doc_link_id)    from sr_document_info    WHERE doc_link_id = ", " " }, lv_in),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    lv_in, lv_out, new PBDataType[] { PBDataType.Long }, lt_sqlca);
                ll_count = (PBLong)lv_out[0];
                if ((bool)(ll_count == (PBLong)0))
                {
                    ls_info_1 = ls_timestamp;
                    lv_in = new IPBValue[] { ls_doc_id, ls_file_name, ls_info_1, ls_info_2, ls_info_3 };
                    PBSQL.Insert(lp_session,
                        new DBStatement(new string[] { "insert INTO sr_document_info (doc_link_id,doc_title,doc_info_1,doc_info_2,doc_info_3)   VALUES (", ",", ",", ",", ",", ")" }, lv_in),
                        lv_in, lt_sqlca);
                    if ((bool)(lt_sqlca.SQLCode != (PBLong)0))
                    {
                        if ((bool)(lb_log_errors == new PBBoolean(true)))
                        {
                            ll_file_num = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_log_file, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.Shared), new PBWriteModeValue(PBWriteMode.Append));
                            ls_log_line = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today()) + new PBString(" ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Now()) + new PBString(" ReqID: [") + ls_req_ref + new PBString("] Document Save Error: ") + new PBString("Insert into DOCUMENT INFO TABLE, link not saved!") + new PBString("\r\n");
                            Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite((PBInt)ll_file_num, ls_log_line);
                            Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose((PBInt)ll_file_num);
                        }
                        // On an info insert failure the log line is written first and the rollback
                        // follows. The committed link row stays as it is.
                        PBSQL.Rollback(lp_session, lt_sqlca);
                    }
                    else
                    {
                        PBSQL.Commit(lp_session, lt_sqlca);
                    }
                }
            }
        }
        // On success the availability result is returned unchanged. Failed calls leave -1 and the
        // last failing response in it, and neither outcome carries the document id.
        return lnv_result;
    }
}
