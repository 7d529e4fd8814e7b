/*
 * Registers one service request's document with a document management web service and returns a
 * c__ws_result whose ws_status is -1 with a message on every failure branch. of_link_new_document
 * first calls of_chk_available. It then reads site settings through f_rs_get_ini_value and request
 * details from the sr_ tables, and appends metadata properties (service, request, function,
 * customer, application, address, property and land numbers) to one XML fragment held in
 * ls_soap_envelope. A document whose base64 text fits the configured limit is posted inline in one
 * content request. A larger one is registered without content, and its text is then written in
 * 70000-character chunks to a stream endpoint, using the stream id taken from the first reply.
 * of_get_name_text formats names for the title and customer properties, and of_xml_escape_text
 * escapes text placed into the XML.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_ishare : PBNonVisualObject
{
    /// <summary>
    /// Builds and posts the registration request for request_id. base64_document is the file
    /// content already in base64 text, and file_name gives both the title text and the
    /// fileextension attribute. The steps must run in this order: ls_soap_envelope is only ever
    /// appended to, so the order of properties in the request follows the order of the code, and
    /// each multi-value property must be closed before the next one is opened.
    /// </summary>
    [PBFunctionAttribute("of_link_new_document", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result of_link_new_document(PBString user_id, PBLong request_id, PBString base64_document, PBString file_name)
    {
        // Upper limit on the character length of base64_document, not on the decoded file size. It
        // is read from the MaxDocSizeinBytes setting with "10000" passed as the fallback, and it
        // decides between the inline path and the chunked path.
        PBLong ll_iShare_max_doc_size = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_rand_no = PBLong.DefaultValue;
        PBLong ll_location_id = PBLong.DefaultValue;
        PBLong ll_name_id = PBLong.DefaultValue;
        // Unbounded arrays here are 1-based and grow by one slot through Extend inside the fetch
        // loops, so UpperBound equals the number of rows stored, and 0 means none.
        PBUnboundedLongArray ul_name_id = new PBUnboundedLongArray();
        PBLong ll_address_id = PBLong.DefaultValue;
        PBUnboundedLongArray ul_address_id = new PBUnboundedLongArray();
        PBLong ll_property_no = PBLong.DefaultValue;
        PBLong ll_land_no = PBLong.DefaultValue;
        PBUnboundedLongArray ul_land_no = new PBUnboundedLongArray();
        PBLong ll_doc_size = PBLong.DefaultValue;
        PBLong ll_utom_pos = PBLong.DefaultValue;
        PBLong ll_stream_pos = PBLong.DefaultValue;
        PBLong ll_quote_pos = PBLong.DefaultValue;
        PBLong ll_i = PBLong.DefaultValue;
        PBLong ll_j = PBLong.DefaultValue;
        PBLong ll_length = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBInt li_status_code = PBInt.DefaultValue;
        PBInt li_fileno = PBInt.DefaultValue;
        PBInt li_id_count = PBInt.DefaultValue;
        PBInt li_i = PBInt.DefaultValue;
        PBInt li_id_count2 = PBInt.DefaultValue;
        PBInt li_id_count3 = PBInt.DefaultValue;
        PBString ls_iShare_include_name_address_ind = PBString.DefaultValue;
        PBString ls_iShare_include_app_no_ind = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_drivale_edms_id = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBString ls_iShare_include_land_no_ind = PBString.DefaultValue;
        // Reused twice: first it holds the reversed file name for finding the extension, and later
        // the unescaped base64 text still waiting to be sent during the chunked upload.
        PBString ls_raw_document = PBString.DefaultValue;
        PBString ls_doc_name = PBString.DefaultValue;
        PBString ls_file_extension = PBString.DefaultValue;
        PBString ls_title_include_ext_ind = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_name_id2 = PBString.DefaultValue;
        PBString ls_save_function_code = PBString.DefaultValue;
        PBString ls_rqst_func_link_status = PBString.DefaultValue;
        PBString ls_rwb_attach_save = PBString.DefaultValue;
        PBString ls_user_def_dtype = PBString.DefaultValue;
        PBString ls_edms_srf_link = PBString.DefaultValue;
        PBString ls_edms_new_doc_title = PBString.DefaultValue;
        PBString ls_service_code_desc = PBString.DefaultValue;
        PBString ls_request_code_desc = PBString.DefaultValue;
        PBString ls_function_code_desc = PBString.DefaultValue;
        // Collects the metadata property elements in the order they are built. The finished
        // fragment is inserted between the CreationDate and RequestNo properties of the content
        // request.
        PBString ls_soap_envelope = PBString.DefaultValue;
        PBString ls_customer_no = PBString.DefaultValue;
        PBString ls_customer_name = PBString.DefaultValue;
        PBString ls_udf_name = PBString.DefaultValue;
        PBString ls_udf_request_code = PBString.DefaultValue;
        PBString ls_udf_function_code = PBString.DefaultValue;
        // Application numbers from the request's UDF values, in fetch order.
        PBUnboundedStringArray ls_app_nos = new PBUnboundedStringArray();
        PBString ls_property_no = PBString.DefaultValue;
        // Property numbers for the request's addresses, holding only non-null, non-empty values.
        PBUnboundedStringArray ls_property_nos = new PBUnboundedStringArray();
        PBString ls_name_address = PBString.DefaultValue;
        PBString ls_iShare_num_of_shares = PBString.DefaultValue;
        PBString ls_iShare_content_type = PBString.DefaultValue;
        PBString ls_sender_rc = PBString.DefaultValue;
        PBString ls_iShare_server = PBString.DefaultValue;
        PBString ls_iShare_url = PBString.DefaultValue;
        PBString ls_rand = PBString.DefaultValue;
        PBString ls_soap_no_escaped = PBString.DefaultValue;
        PBString ls_idStream = PBString.DefaultValue;
        PBString ls_stream_url = PBString.DefaultValue;
        PBString ls_lastChunk = PBString.DefaultValue;
        PBDate ldt_current_date = PBDate.DefaultValue;
        PBTime ltm_current_time = PBTime.DefaultValue;
        // Parameters for f_rs_get_formatted_doc_title, filled from the request row further down.
        c__st_rs_set_ret lstr_parms = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
        // Result of of_connect_prop_sys. Only its ws_status is used, and it gates the land-number
        // queries.
        c__db_connection_result lstr_db_connection = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        c__ws_result lstr_service_check = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // The structure this method returns. Its fields are assigned only on the branches below
        // that set them explicitly.
        c__ws_result lstr_return = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // Each cursor is opened, fetched until the rows run out and closed within its own block,
        // so no cursor stays open across the queries that follow.
        DBCursor lds_name_id = null;
        DBCursor lds_app_no = null;
        DBCursor lds_customer_address_id = null;
        DBCursor lds_customer_property = null;
        // Output buffer for every Select and Fetch. It is rebuilt before each call, and the values
        // are read back from it by position, so its order must match both the column list and the
        // PBDataType array passed alongside.
        IPBValue[] lv_into;
        // Runtime handle of the current session, passed to every PBSQL call in this method.
        IntPtr lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Transaction for all sr_ table queries. Its SQLCode ends the cursor loops, while the
        // land-number query runs on proptransobj instead.
        var lnv_sqlca = c__traveller.GetCurrentApplication().sqlca;

        /* -----------------get all the variable values---------- */
        ls_request_id = PBSystemFunctions.String((PBAny)request_id);
        li_status_code = new PBInt(0);

        /* -----------------check if services for share point and currently active------------ */
        lstr_service_check = PBSystemFunctions.PBClone(of_chk_available());

        /* -----------------if services for share point are all available-------------------- */
        if (lstr_service_check.ws_status == new PBLong(0))
        {
            // Each include flag is compared with exactly "Y". Any other value, including the "N"
            // fallback, leaves the matching properties out of the request.
            ls_iShare_include_land_no_ind = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveIncludeLandNo"), new PBString("N"));

            ls_iShare_include_name_address_ind = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveIncludeNameAddress"), new PBString("N"));

            ls_iShare_include_app_no_ind = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveIncludeAppNo"), new PBString("N"));

            lv_into = new IPBValue[] { ls_iShare_num_of_shares };
            PBSQL.Select(lp_rtthis,
                new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                null, lv_into, new PBDataType[] { PBDataType.String }, lnv_sqlca);
            ls_iShare_num_of_shares = (PBString)lv_into[0];

            // Long() turns the setting text into the numeric limit used in the size test further
            // down.
            ll_iShare_max_doc_size = PBSystemFunctions.Long((PBAny)c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("MaxDocSizeinBytes"), new PBString("10000")));

            // Configured success text. It is used only when a chunked upload finishes, where it
            // gets a "Success - " prefix; the fallback text holds two CRLF pairs between its
            // sentences.
            ls_message = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("SuccessMsgt"), new PBString("Registration of Document Successful.") + new PBString("\r\n\r\n") + new PBString("Objective may still be indexing the document. It may take a few minutes to show."));

            ldt_current_date = PBSystemFunctions.Today();
            ltm_current_time = PBSystemFunctions.Now();

            // CreationDate value: the current date in yyyy-mm-dd form, a literal T, then the
            // current time as String() formats it.
            ls_drivale_edms_id = PBSystemFunctions.String((PBAny)ldt_current_date, new PBString("yyyy-mm-dd")) + new PBString("T") + PBSystemFunctions.String((PBAny)ltm_current_time);

            // Reversing the name lets Pos find the last dot instead of the first, so dots inside
            // the base name stay part of the name.
            ls_raw_document = PBSystemFunctions.Reverse(file_name);

            ll_pos = PBSystemFunctions.Pos(ls_raw_document, new PBString("."));

            // Example: "report.v2.pdf" reverses to "fdp.2v.troper" and Pos gives 4. The name is
            // the reverse of the text from position 5, "report.v2", and the extension is the
            // reverse of the first 3 characters, "pdf". With no dot, both keep their initial
            // values.
            if (ll_pos > new PBLong(0))
            {
                ls_doc_name = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_raw_document, ll_pos + new PBLong(1)));

                ls_file_extension = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_raw_document, new PBLong(1), ll_pos - new PBLong(1)));

                // The extension is escaped because it is written into the fileextension attribute
                // of the content element.
                ls_file_extension = of_xml_escape_text(ls_file_extension);
            }

            //make a random number
            PBSystemFunctions.Randomize(new PBLong(0));
            ll_rand_no = PBSystemFunctions.Rand(new PBLong(10000));

            // Fixed requestType attribute of the objects element in both forms of the content
            // request.
            ls_iShare_content_type = new PBString("CRMDOCUMENT");

            // With "Y" the title is built from the full file name; any other value uses the name
            // without its extension.
            ls_title_include_ext_ind = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("EDMSDocTitleIncludeFileExtension"), new PBString("Y"));

            // Reads the request's service, request and function codes, its location id (passed on
            // as the title's address id) and its primary name id.
            lv_into = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ll_location_id, ll_name_id };
            PBSQL.Select(lp_rtthis,
                new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code,location_id,name_id     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { request_id }, lv_into,
                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long }, lnv_sqlca);
            ls_service_code = (PBString)lv_into[0];
            ls_request_code = (PBString)lv_into[1];
            ls_function_code = (PBString)lv_into[2];
            ll_location_id = (PBLong)lv_into[3];
            ll_name_id = (PBLong)lv_into[4];

            // Only a positive name id is formatted. Otherwise ls_name_id2 keeps its initial value
            // when it is handed to the title formatter.
            if (ll_name_id > new PBLong(0))
            {
                ls_name_id2 = of_get_name_text(ll_name_id);
            }

            // The save function code picks the sr_request_doc_save row. A null or empty function
            // code, or one whose oride_ind in sr_request_fncts is not exactly "Y", maps to "", so
            // such requests read the settings row keyed by an empty function code.
            if ((PBSystemFunctions.IsNull((PBAny)ls_function_code) || ls_function_code == new PBString("")))
            {
                ls_save_function_code = new PBString("");
            }
            else
            {
                lv_into = new IPBValue[] { ls_rqst_func_link_status };
                PBSQL.Select(lp_rtthis,
                    new DBStatement(new DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }, lv_into,
                    new PBDataType[] { PBDataType.String }, lnv_sqlca);
                ls_rqst_func_link_status = (PBString)lv_into[0];

                // Only the exact value "Y" keeps the request's own function code for the
                // document-save lookup.
                if (ls_rqst_func_link_status == new PBString("Y"))
                {
                    ls_save_function_code = ls_function_code;
                }
                else
                {
                    ls_save_function_code = new PBString("");
                }
            }

            // Reads the document-save settings for the service, request and resolved save function
            // code combination.
            lv_into = new IPBValue[] { ls_rwb_attach_save, ls_user_def_dtype, ls_edms_srf_link };
            PBSQL.Select(lp_rtthis,
                new DBStatement(new DBStatement(new string[] { "select rwb_attach_save,user_def_dtype,edms_srf_link     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_save_function_code }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { ls_service_code, ls_request_code, ls_save_function_code }, lv_into,
                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, lnv_sqlca);
            ls_rwb_attach_save = (PBString)lv_into[0];
            ls_user_def_dtype = (PBString)lv_into[1];
            ls_edms_srf_link = (PBString)lv_into[2];

            // The request and location ids are cast to decimal for AssignFrom. s_other2_ind
            // carries the formatted primary name, and s_other1_ind carries the file name with or
            // without extension, depending on the title flag.
            lstr_parms.s_request_id.AssignFrom((PBDecimal)(request_id));

            lstr_parms.s_address_id.AssignFrom((PBDecimal)(ll_location_id));

            lstr_parms.s_other2_ind = ls_name_id2;

            lstr_parms.s_service = ls_service_code;

            lstr_parms.s_request = ls_request_code;

            lstr_parms.s_function = ls_function_code;

            if (ls_title_include_ext_ind == new PBString("Y"))
            {
                lstr_parms.s_other1_ind = file_name;
            }
            else
            {
                lstr_parms.s_other1_ind = ls_doc_name;
            }

            // The formatter's result is kept unless it is exactly empty. An empty result triggers
            // the built-in title below.
            ls_edms_new_doc_title = c__f_rs_get_formatted_doc_title.f_rs_get_formatted_doc_title(lstr_parms);

            // Example of the built-in title: file "plan.pdf" on request 123 with the flag "Y"
            // gives "plan.pdf" followed by the fixed label text and "123". With any other flag the
            // title starts with "plan" instead.
            if (ls_edms_new_doc_title == new PBString(""))
            {
                if (ls_title_include_ext_ind == new PBString("Y"))
                {
                    ls_edms_new_doc_title = file_name + new PBString(" for Merit CRM Request: ") + PBSystemFunctions.String((PBAny)request_id);
                }
                else
                {
                    ls_edms_new_doc_title = ls_doc_name + new PBString(" for Merit CRM Request: ") + PBSystemFunctions.String((PBAny)request_id);
                }
            }

            // Escaped once, after any fallback text has been added, because the title goes into
            // the Name property value.
            ls_edms_new_doc_title = of_xml_escape_text(ls_edms_new_doc_title);

            // Looks up the service's display name. It is escaped below before being placed into
            // the Service property.
            lv_into = new IPBValue[] { ls_service_code_desc };
            PBSQL.Select(lp_rtthis,
                new DBStatement(new DBStatement(new string[] { "select service_name     from sr_service_types    where service_code = ", " " }, new IPBValue[] { ls_service_code }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { ls_service_code }, lv_into,
                new PBDataType[] { PBDataType.String }, lnv_sqlca);
            ls_service_code_desc = (PBString)lv_into[0];

            // A null name is turned into "" so that the empty-value branch further down writes the
            // Service property without text.
            if (PBSystemFunctions.IsNull((PBAny)ls_service_code_desc))
            {
                ls_service_code_desc = new PBString("");
            }

            // "&" is replaced first so that the entities added for the other characters are not
            // escaped a second time. For example, "<" becomes "&lt;", not "&amp;lt;".
            if (ls_service_code_desc != new PBString(""))
            {
                // These five replacements match of_xml_escape_text, in the same order.
                ls_service_code_desc = c__f_global_replace.f_global_replace(ls_service_code_desc, new PBString("&"), new PBString("&amp;"));

                ls_service_code_desc = c__f_global_replace.f_global_replace(ls_service_code_desc, new PBString("<"), new PBString("&lt;"));

                ls_service_code_desc = c__f_global_replace.f_global_replace(ls_service_code_desc, new PBString(">"), new PBString("&gt;"));

                ls_service_code_desc = c__f_global_replace.f_global_replace(ls_service_code_desc, new PBString("\'"), new PBString("&apos;"));

                ls_service_code_desc = c__f_global_replace.f_global_replace(ls_service_code_desc, new PBString("\""), new PBString("&quot;"));
            }

            // Request display name, keyed by both the service and request codes, then made
            // null-free and escaped like the service name.
            lv_into = new IPBValue[] { ls_request_code_desc };
            PBSQL.Select(lp_rtthis,
                new DBStatement(new DBStatement(new string[] { "select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { ls_service_code, ls_request_code }, lv_into,
                new PBDataType[] { PBDataType.String }, lnv_sqlca);
            ls_request_code_desc = (PBString)lv_into[0];

            if (PBSystemFunctions.IsNull((PBAny)ls_request_code_desc))
            {
                ls_request_code_desc = new PBString("");
            }

            if (ls_request_code_desc != new PBString(""))
            {
                ls_request_code_desc = c__f_global_replace.f_global_replace(ls_request_code_desc, new PBString("&"), new PBString("&amp;"));

                ls_request_code_desc = c__f_global_replace.f_global_replace(ls_request_code_desc, new PBString("<"), new PBString("&lt;"));

                ls_request_code_desc = c__f_global_replace.f_global_replace(ls_request_code_desc, new PBString(">"), new PBString("&gt;"));

                ls_request_code_desc = c__f_global_replace.f_global_replace(ls_request_code_desc, new PBString("\'"), new PBString("&apos;"));

                ls_request_code_desc = c__f_global_replace.f_global_replace(ls_request_code_desc, new PBString("\""), new PBString("&quot;"));
            }

            // The function name is looked up only for a non-empty function code. Otherwise
            // ls_function_code_desc keeps its initial value for the Function property below.
            if (ls_function_code != new PBString(""))
            {
                lv_into = new IPBValue[] { ls_function_code_desc };
                PBSQL.Select(lp_rtthis,
                    new DBStatement(new DBStatement(new string[] { "select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }, lv_into,
                    new PBDataType[] { PBDataType.String }, lnv_sqlca);
                ls_function_code_desc = (PBString)lv_into[0];

                if (PBSystemFunctions.IsNull((PBAny)ls_function_code_desc))
                {
                    ls_function_code_desc = new PBString("");
                }

                if (ls_function_code_desc != new PBString(""))
                {
                    ls_function_code_desc = c__f_global_replace.f_global_replace(ls_function_code_desc, new PBString("&"), new PBString("&amp;"));

                    ls_function_code_desc = c__f_global_replace.f_global_replace(ls_function_code_desc, new PBString("<"), new PBString("&lt;"));

                    ls_function_code_desc = c__f_global_replace.f_global_replace(ls_function_code_desc, new PBString(">"), new PBString("&gt;"));

                    ls_function_code_desc = c__f_global_replace.f_global_replace(ls_function_code_desc, new PBString("\'"), new PBString("&apos;"));

                    ls_function_code_desc = c__f_global_replace.f_global_replace(ls_function_code_desc, new PBString("\""), new PBString("&quot;"));
                }
            }

            // Service, Request and Function are always written. A blank description gives an empty
            // <urn:value/> element followed by a space, instead of leaving the property out.
            if (ls_service_code_desc != new PBString(""))
            {
                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"Service\">") + new PBString("<urn:value>") + ls_service_code_desc + new PBString("</urn:value>") + new PBString("</urn:property>");
            }
            else
            {
                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"Service\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
            }

            if (ls_request_code_desc != new PBString(""))
            {
                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"Request\">") + new PBString("<urn:value>") + ls_request_code_desc + new PBString("</urn:value>") + new PBString("</urn:property>");
            }
            else
            {
                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"Request\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
            }

            if (ls_function_code_desc != new PBString(""))
            {
                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"Function\">") + new PBString("<urn:value>") + ls_function_code_desc + new PBString("</urn:value>") + new PBString("</urn:property>");
            }
            else
            {
                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"Function\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
            }

            //Customer no
            li_id_count = new PBInt(0);

            // Collects every distinct name id linked to the request in sr_req_names. ll_name_id is
            // reused as the fetch target, so the primary name id read earlier is overwritten here.
            lds_name_id = new DBCursor("__DBVARPrefix_c1", new string[] { "select distinct (name_id)from sr_req_names where request_id = ", " " }, new IPBValue[] { request_id }, lnv_sqlca);

            PBSQL.Open(lp_rtthis, lds_name_id);
            // Fetches run while SQLCode stays 0. Only a successful fetch is stored, so the fetch
            // that reports no more rows, or an error, adds nothing and ends the loop.
            do
            {
                lv_into = new IPBValue[] { ll_name_id };
                PBSQL.Fetch(lp_rtthis, lds_name_id, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_into);
                ll_name_id = (PBLong)lv_into[0];
                if (lnv_sqlca.SQLCode == new PBLong(0))
                {
                    li_id_count++;
                    ((PBArray)ul_name_id)[ul_name_id.Extend((int)(PBLong)li_id_count)] = ll_name_id;
                }
            } while (lnv_sqlca.SQLCode == new PBLong(0));
            PBSQL.Close(lp_rtthis, lds_name_id);

            // CustomerNo becomes one property with one value element per name id: the first pass
            // opens the property, and the closing tag is appended once after the loop. Example:
            // ids 5 and 9 give <urn:property
            // name="CustomerNo"><urn:value>5</urn:value><urn:value>9</urn:value></urn:property>.
            if (PBSystemFunctions.UpperBound((PBAny)ul_name_id) > new PBLong(0))
            {
                for (li_i = new PBInt(1); li_i <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ul_name_id); li_i++)
                {
                    ll_name_id = (PBLong)((PBArray)ul_name_id)[(PBLong)li_i];

                    if (li_i == new PBInt(1))
                    {
                        ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"CustomerNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_name_id) + new PBString("</urn:value>");
                    }
                    else
                    {
                        ls_soap_envelope = ls_soap_envelope + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_name_id) + new PBString("</urn:value>");
                    }

                    ls_customer_no = PBSystemFunctions.String((PBAny)ll_name_id);

                    if (PBSystemFunctions.IsNull((PBAny)ls_customer_no))
                    {
                        ls_customer_no = new PBString("");
                    }
                }
                ls_soap_envelope = ls_soap_envelope + new PBString("</urn:property>");

                //Customer Name
                if (ls_iShare_include_name_address_ind == new PBString("Y"))
                {
                    // CustomerFull sits inside the name-id check, so it appears only when the
                    // request has at least one linked name and the name/address flag is "Y". Each
                    // name comes from of_get_name_text and is escaped before it is inserted.
                    for (li_i = new PBInt(1); li_i <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ul_name_id); li_i++)
                    {
                        ll_name_id = (PBLong)((PBArray)ul_name_id)[(PBLong)li_i];

                        ls_customer_name = of_get_name_text(ll_name_id);

                        ls_customer_name = c__f_global_replace.f_global_replace(ls_customer_name, new PBString("&"), new PBString("&amp;"));

                        ls_customer_name = c__f_global_replace.f_global_replace(ls_customer_name, new PBString("<"), new PBString("&lt;"));

                        ls_customer_name = c__f_global_replace.f_global_replace(ls_customer_name, new PBString(">"), new PBString("&gt;"));

                        ls_customer_name = c__f_global_replace.f_global_replace(ls_customer_name, new PBString("\'"), new PBString("&apos;"));

                        ls_customer_name = c__f_global_replace.f_global_replace(ls_customer_name, new PBString("\""), new PBString("&quot;"));

                        if (li_i == new PBInt(1))
                        {
                            ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"CustomerFull\">") + new PBString("<urn:value>") + ls_customer_name + new PBString("</urn:value>");
                        }
                        else
                        {
                            ls_soap_envelope = ls_soap_envelope + new PBString("<urn:value>") + ls_customer_name + new PBString("</urn:value>");
                        }

                        ls_customer_no = ls_customer_name;

                        if (PBSystemFunctions.IsNull((PBAny)ls_customer_no))
                        {
                            ls_customer_no = new PBString("");
                        }
                    }
                    ls_soap_envelope = ls_soap_envelope + new PBString("</urn:property>");
                }
            }

            //Application No
            if (ls_iShare_include_app_no_ind == new PBString("Y"))
            {
                // Application numbers need the UDF name setting. When the flag is "Y" but this
                // setting is empty, the method returns -1 before any web call is made.
                ls_udf_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveAppNoUdfName"), new PBString(""));

                if (ls_udf_name != new PBString(""))
                {
                    li_id_count = new PBInt(0);

                    // A null or empty request or function code is replaced by "*ALL*", so the
                    // query matches UDF definitions stored under that code instead of an empty
                    // one.
                    if (PBSystemFunctions.IsNull((PBAny)ls_request_code) || ls_request_code == new PBString(""))
                    {
                        ls_udf_request_code = new PBString("*ALL*");
                    }
                    else
                    {
                        ls_udf_request_code = ls_request_code;
                    }

                    if (PBSystemFunctions.IsNull((PBAny)ls_function_code) || ls_function_code == new PBString(""))
                    {
                        ls_udf_function_code = new PBString("*ALL*");
                    }
                    else
                    {
                        ls_udf_function_code = ls_function_code;
                    }

                    // Joins the request's UDF values to their definitions on number, type and
                    // order number. It filters by request id, UDF name compared
                    // case-insensitively, service code, and the resolved request and function
                    // codes.
                    lds_app_no = new DBCursor("__DBVARPrefix_c4",
                        new string[] {
                            "select data_value from sr_req_udf,sr_serv_udf    where sr_req_udf.udf_no = sr_serv_udf.udf_no    and sr_req_udf.udf_type = sr_serv_udf.udf_type    and sr_req_udf.order_no = sr_serv_udf.order_no    and sr_req_udf.request_id = ",
                            "    and upper (sr_serv_udf.udf_name)= upper (",
                            ")   and sr_serv_udf.service_code = ",
                            "    and sr_serv_udf.request_code = ",
                            "    and sr_serv_udf.function_code = ",
                            " " },
                        new IPBValue[] { request_id, ls_udf_name, ls_service_code, ls_udf_request_code, ls_udf_function_code }, lnv_sqlca);

                    PBSQL.Open(lp_rtthis, lds_app_no);
                    do
                    {
                        // ls_customer_no is reused as the fetch target, and each fetched data
                        // value is copied into ls_app_nos.
                        lv_into = new IPBValue[] { ls_customer_no };
                        PBSQL.Fetch(lp_rtthis, lds_app_no, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_into);
                        ls_customer_no = (PBString)lv_into[0];
                        if (lnv_sqlca.SQLCode == new PBLong(0))
                        {
                            li_id_count++;
                            ((PBArray)ls_app_nos)[ls_app_nos.Extend((int)(PBLong)li_id_count)] = ls_customer_no;
                        }
                    } while (lnv_sqlca.SQLCode == new PBLong(0));
                    PBSQL.Close(lp_rtthis, lds_app_no);

                    if (PBSystemFunctions.UpperBound((PBAny)ls_app_nos) > new PBLong(0))
                    {
                        // li_id_count is reused as the loop index. ApplicationNo follows the same
                        // pattern as CustomerNo, with each value passed through
                        // of_xml_escape_text.
                        for (li_id_count = new PBInt(1); li_id_count <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ls_app_nos); li_id_count++)
                        {
                            ls_customer_no = (PBString)((PBArray)ls_app_nos)[(PBLong)li_id_count];

                            ls_customer_no = of_xml_escape_text(ls_customer_no);

                            if (li_id_count == new PBInt(1))
                            {
                                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"ApplicationNo\">") + new PBString("<urn:value>") + ls_customer_no + new PBString("</urn:value>");
                            }
                            else
                            {
                                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:value>") + ls_customer_no + new PBString("</urn:value>");
                            }
                        }
                        ls_soap_envelope = ls_soap_envelope + new PBString("</urn:property>");
                    }
                }
                else
                {
                    // Stops the whole registration: nothing is sent, and the caller receives this
                    // message with status -1.
                    lstr_return.ws_status = new PBLong(-1);

                    lstr_return.ws_message = new PBString("Error - Site parameter ObjectiveAppNoUdfName is not set. Please contact your System Administrator");

                    return lstr_return;
                }
            }

            //Address No
            li_id_count = new PBInt(0);
            // Counters reset for the address section. li_id_count counts addresses, li_id_count2
            // counts property numbers, and li_id_count3 counts land numbers across all properties
            // together.
            li_i = new PBInt(0);
            li_id_count2 = new PBInt(0);
            li_id_count3 = new PBInt(0);

            // Distinct address ids linked to the request in sr_req_addrs, collected with the same
            // fetch pattern as the name ids.
            lds_customer_address_id = new DBCursor("__DBVARPrefix_c2", new string[] { "select distinct (address_id)from sr_req_addrs where request_id = ", " " }, new IPBValue[] { request_id }, lnv_sqlca);

            PBSQL.Open(lp_rtthis, lds_customer_address_id);
            do
            {
                lv_into = new IPBValue[] { ll_address_id };
                PBSQL.Fetch(lp_rtthis, lds_customer_address_id, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_into);
                ll_address_id = (PBLong)lv_into[0];
                if (lnv_sqlca.SQLCode == new PBLong(0))
                {
                    li_id_count++;
                    ((PBArray)ul_address_id)[ul_address_id.Extend((int)(PBLong)li_id_count)] = ll_address_id;
                }
            } while (lnv_sqlca.SQLCode == new PBLong(0));
            PBSQL.Close(lp_rtthis, lds_customer_address_id);

            // Everything down to the LandNo property sits inside this check. Property,
            // full-address and land properties are therefore written only when the request has at
            // least one address.
            if (PBSystemFunctions.UpperBound((PBAny)ul_address_id) > new PBLong(0))
            {
                // Writes AddressNo with one value per address, and in the same pass looks up each
                // address's property number.
                for (li_i = new PBInt(1); li_i <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ul_address_id); li_i++)
                {
                    ll_address_id = (PBLong)((PBArray)ul_address_id)[(PBLong)li_i];

                    if (li_i == new PBInt(1))
                    {
                        ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"AddressNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_address_id) + new PBString("</urn:value>");
                    }
                    else
                    {
                        ls_soap_envelope = ls_soap_envelope + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_address_id) + new PBString("</urn:value>");
                    }

                    ls_customer_no = PBSystemFunctions.String((PBAny)ll_address_id);

                    if (PBSystemFunctions.IsNull((PBAny)ls_customer_no))
                    {
                        ls_customer_no = new PBString("");
                    }

                    // Property number for this address from sr_new_address, read as text.
                    lv_into = new IPBValue[] { ls_property_no };
                    PBSQL.Select(lp_rtthis,
                        new DBStatement(new DBStatement(new string[] { "select property_no     from sr_new_address    where address_id = ", " " }, new IPBValue[] { ll_address_id }),
                            new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                        new IPBValue[] { ll_address_id }, lv_into,
                        new PBDataType[] { PBDataType.String }, lnv_sqlca);
                    ls_property_no = (PBString)lv_into[0];

                    // A property number is kept only when the select succeeds and returns a
                    // non-null, non-empty value. li_id_count2 can therefore be smaller than the
                    // number of addresses.
                    if (lnv_sqlca.SQLCode == new PBLong(0))
                    {
                        if (!(PBSystemFunctions.IsNull((PBAny)ls_property_no) || ls_property_no == new PBString("")))
                        {
                            li_id_count2++;

                            ((PBArray)ls_property_nos)[ls_property_nos.Extend((int)(PBLong)li_id_count2)] = ls_property_no;
                        }
                    }
                }
                // Closes the AddressNo property once, after all of its values have been written.
                ls_soap_envelope = ls_soap_envelope + new PBString("</urn:property>");

                // PropertyNo is written only when at least one property number was kept, with one
                // value element per kept number.
                if (PBSystemFunctions.UpperBound((PBAny)ls_property_nos) > new PBLong(0))
                {
                    for (li_i = new PBInt(1); li_i <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ls_property_nos); li_i++)
                    {
                        ls_property_no = (PBString)((PBArray)ls_property_nos)[(PBLong)li_i];

                        if (li_i == new PBInt(1))
                        {
                            ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"PropertyNo\">") + new PBString("<urn:value>") + ls_property_no + new PBString("</urn:value>");
                        }
                        else
                        {
                            ls_soap_envelope = ls_soap_envelope + new PBString("<urn:value>") + ls_property_no + new PBString("</urn:value>");
                        }

                        ls_customer_no = ls_property_no;

                        if (PBSystemFunctions.IsNull((PBAny)ls_customer_no))
                        {
                            ls_customer_no = new PBString("");
                        }
                    }
                    ls_soap_envelope = ls_soap_envelope + new PBString("</urn:property>");

                    //Address
                    if (ls_iShare_include_name_address_ind == new PBString("Y"))
                    {
                        // AddressFull sits inside the property-number check, so it is written only
                        // when at least one address has a property number. It then covers every
                        // address, including those without one.
                        for (li_i = new PBInt(1); li_i <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ul_address_id); li_i++)
                        {
                            ll_address_id = (PBLong)((PBArray)ul_address_id)[(PBLong)li_i];

                            // Gets the formatted address text for this address id from
                            // f_rs_get_formatted_name_address, passing "address".
                            ls_name_address = c__f_rs_get_formatted_name_address.f_rs_get_formatted_name_address(ll_address_id, new PBString("address"));

                            if (li_i == new PBInt(1))
                            {
                                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"AddressFull\">") + new PBString("<urn:value>") + ls_name_address + new PBString("</urn:value>");
                            }
                            else
                            {
                                ls_soap_envelope = ls_soap_envelope + new PBString("<urn:value>") + ls_name_address + new PBString("</urn:value>");
                            }

                            ls_customer_no = ls_name_address;

                            if (PBSystemFunctions.IsNull((PBAny)ls_customer_no))
                            {
                                ls_customer_no = new PBString("");
                            }
                        }

                        ls_soap_envelope = ls_soap_envelope + new PBString("</urn:property>");
                    }
                }

                //Land No
                if (ls_iShare_include_land_no_ind == new PBString("Y"))
                {
                    // The property system connection is made only when the land flag is "Y". Its
                    // ws_status is copied into ll_sqlcode for the test below.
                    lstr_db_connection = PBSystemFunctions.PBClone(of_connect_prop_sys());

                    ll_sqlcode = lstr_db_connection.ws_status;
                }

                // Both conditions must hold, so ll_sqlcode is read only after of_connect_prop_sys
                // has set it.
                if (ls_iShare_include_land_no_ind == new PBString("Y") && ll_sqlcode == new PBLong(0))
                {
                    li_i = new PBInt(0);

                    if (PBSystemFunctions.UpperBound((PBAny)ls_property_nos) > new PBLong(0))
                    {
                        for (li_i = new PBInt(1); li_i <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ls_property_nos); li_i++)
                        {
                            // Each stored property number text is converted with Long() to key the
                            // association query.
                            ll_property_no = PBSystemFunctions.Long((PBAny)(PBString)((PBArray)ls_property_nos)[(PBLong)li_i]);

                            // Runs on proptransobj, not on the application transaction. It takes
                            // land numbers associated with the property through 'PropLand' whose
                            // land row has status 'c'. DISTINCT applies per property, so a land
                            // number linked to two of the request's properties is stored twice.
                            lds_customer_property = new DBCursor("__DBVARPrefix_c3",
                                new string[] {
                                    "select distinct a.key2 as land_no    from nucAssociation a,nucLand l    where a.key1 = ",
                                    "    and a.association_type = 'PropLand'    and a.key2 = l.land_no    and l.status = 'c' " },
                                new IPBValue[] { ll_property_no }, proptransobj);

                            PBSQL.Open(lp_rtthis, lds_customer_property);
                            do
                            {
                                lv_into = new IPBValue[] { ll_land_no };
                                PBSQL.Fetch(lp_rtthis, lds_customer_property, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_into);
                                ll_land_no = (PBLong)lv_into[0];
                                // This loop is ended by proptransobj's SQLCode, because the cursor
                                // belongs to that transaction.
                                if (proptransobj.SQLCode == new PBLong(0))
                                {
                                    li_id_count3++;
                                    ((PBArray)ul_land_no)[ul_land_no.Extend((int)(PBLong)li_id_count3)] = ll_land_no;
                                }
                            } while (proptransobj.SQLCode == new PBLong(0));
                            PBSQL.Close(lp_rtthis, lds_customer_property);
                        }
                    }
                }

                //Land No
                if (PBSystemFunctions.UpperBound((PBAny)ul_land_no) > new PBLong(0))
                {
                    // LandNo is written whenever any land numbers were collected, using the same
                    // open-on-first, close-after-loop pattern as the other multi-value properties.
                    for (li_id_count3 = new PBInt(1); li_id_count3 <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ul_land_no); li_id_count3++)
                    {
                        ll_land_no = (PBLong)((PBArray)ul_land_no)[(PBLong)li_id_count3];

                        if (li_id_count3 == new PBInt(1))
                        {
                            ls_soap_envelope = ls_soap_envelope + new PBString("<urn:property name=\"LandNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_land_no) + new PBString("</urn:value>");
                        }
                        else
                        {
                            ls_soap_envelope = ls_soap_envelope + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_land_no) + new PBString("</urn:value>");
                        }

                        ls_customer_no = PBSystemFunctions.String((PBAny)ll_land_no);

                        if (PBSystemFunctions.IsNull((PBAny)ls_customer_no))
                        {
                            ls_customer_no = new PBString("");
                        }
                    }

                    ls_soap_envelope = ls_soap_envelope + new PBString("</urn:property>");
                }
            }

            // Base address of the service. Content requests go to <server>/content and chunks go
            // to <server>/writestream.
            ls_iShare_server = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebServer"), new PBString("twdemo"));

            ls_iShare_url = ls_iShare_server + new PBString("/content");

            // Rand(32700) returns a number from 1 to 32700, which is appended as dummyVal so that
            // the query string varies between calls.
            ls_rand = PBSystemFunctions.String((PBAny)PBSystemFunctions.Rand(new PBLong(32700)));

            if (!(PBSystemFunctions.IsNull((PBAny)ls_rand) || ls_rand == new PBString("")))
            {
                ls_iShare_url = ls_iShare_url + new PBString("?dummyVal=") + ls_rand;
            }

            // Len counts characters of the base64 text. Example: with the 10000 fallback limit, a
            // 9000-character text is sent inline, and a 10001-character text takes the chunked
            // path.
            ll_doc_size = PBSystemFunctions.Len(base64_document);

            //create message to send to Objective
            if (ll_doc_size <= ll_iShare_max_doc_size)
            {
                // Escaped as a whole only on the inline path. The chunked path escapes each chunk
                // after cutting it, so a chunk boundary never splits an entity such as &amp;.
                base64_document = of_xml_escape_text(base64_document);
                // Request layout: contentRequest, then objects with requestType, then object keyed
                // by the request id, then properties (Name, CreationDate, the collected fragment,
                // RequestNo), then content carrying fileextension and the escaped base64 text.
                ls_soap_no_escaped = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:contentRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"") + ls_iShare_content_type + new PBString("\">") + new PBString("<urn:object key=\"") + PBSystemFunctions.String((PBAny)request_id) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"Name\">") + new PBString("<urn:value>") + ls_edms_new_doc_title + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("<urn:property name=\"CreationDate\">") + new PBString("<urn:value>") + ls_drivale_edms_id + new PBString("</urn:value>") + new PBString("</urn:property>") + ls_soap_envelope + new PBString("<urn:property name=\"RequestNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)request_id) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("<urn:content fileextension=\"") + ls_file_extension + new PBString("\">") + base64_document + new PBString("</urn:content>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:contentRequest>");

                // Posts the request to the content URL with "DOCUMENT" as the fifth argument. The
                // reply text is searched for error markers and is not parsed as XML.
                ls_sender_rc = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_iShare_url, new PBString(""), ls_soap_no_escaped, new PBString("DOCUMENT"), new PBString(""));

                // Pos returns 0 when the text is absent, so "<urn:failure" is searched only when
                // "tns:errorResult" is not found.
                ll_utom_pos = PBSystemFunctions.Pos(ls_sender_rc, new PBString("tns:errorResult"));

                if (ll_utom_pos == new PBLong(0))
                {
                    ll_utom_pos = PBSystemFunctions.Pos(ls_sender_rc, new PBString("<urn:failure"));
                }

                // Either marker fails the call with the whole reply in the message. Without one,
                // this branch ends and control reaches the final return.
                if (ll_utom_pos > new PBLong(0))
                {
                    lstr_return.ws_status = new PBLong(-1);

                    lstr_return.ws_message = new PBString("Error - linking new document to Objective: ") + ls_sender_rc;

                    return lstr_return;
                }
            }
            else
            {
                // Same request as the inline one, except that the content element closes itself
                // and holds no document text. The reply is then searched for the stream id needed
                // for the chunk uploads.
                ls_soap_no_escaped = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:contentRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"") + ls_iShare_content_type + new PBString("\">") + new PBString("<urn:object key=\"") + PBSystemFunctions.String((PBAny)request_id) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"Name\">") + new PBString("<urn:value>") + ls_edms_new_doc_title + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("<urn:property name=\"CreationDate\">") + new PBString("<urn:value>") + ls_drivale_edms_id + new PBString("</urn:value>") + new PBString("</urn:property>") + ls_soap_envelope + new PBString("<urn:property name=\"RequestNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)request_id) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("<urn:content fileextension=\"") + ls_file_extension + new PBString("\"/>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:contentRequest>");

                ls_sender_rc = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_iShare_url, new PBString(""), ls_soap_no_escaped, new PBString("DOCUMENT"), new PBString(""));

                // Same two-marker error test as on the inline path, applied to the registration
                // reply before any chunk is sent.
                ll_utom_pos = PBSystemFunctions.Pos(ls_sender_rc, new PBString("tns:errorResult"));

                if (ll_utom_pos == new PBLong(0))
                {
                    ll_utom_pos = PBSystemFunctions.Pos(ls_sender_rc, new PBString("<urn:failure"));
                }

                if (ll_utom_pos > new PBLong(0))
                {
                    lstr_return.ws_status = new PBLong(-1);

                    lstr_return.ws_message = new PBString("Error - linking new document to Objective: ") + ls_sender_rc;

                    return lstr_return;
                }

                //get the iStream id
                ll_stream_pos = PBSystemFunctions.Pos(ls_sender_rc, new PBString("idStream"));

                // Example: if the reply holds idStream="abc12" with "idStream" at position 40, Mid
                // starts at 40 + 8 + 2 = 50, the first letter of abc12. The next quote is then at
                // position 6, so Mid(1, 5) yields "abc12".
                if (ll_stream_pos > new PBLong(0))
                {
                    // Skips the 8 letters of "idStream" plus two characters, the equals sign and
                    // the opening quote, so the text starts at the id itself.
                    ls_idStream = PBSystemFunctions.Mid(ls_sender_rc, ll_stream_pos + PBSystemFunctions.Len(new PBString("idStream")) + new PBLong(2));

                    ll_quote_pos = PBSystemFunctions.Pos(ls_idStream, new PBString("\""), new PBLong(1));

                    ls_idStream = PBSystemFunctions.Mid(ls_idStream, new PBLong(1), ll_quote_pos - new PBLong(1));

                    //send the cut file contents
                    ls_stream_url = ls_iShare_server + new PBString("/writestream");

                    // One random value is drawn for the stream URL and reused for every chunk of
                    // this document.
                    ls_rand = PBSystemFunctions.String((PBAny)PBSystemFunctions.Rand(new PBLong(32700)));

                    if (!(PBSystemFunctions.IsNull((PBAny)ls_rand) || ls_rand == new PBString("")))
                    {
                        ls_stream_url = ls_stream_url + new PBString("?dummyVal=") + ls_rand;
                    }

                    // lastChunk starts as "false" and becomes "true" once the text still to send
                    // is shorter than 70000 characters.
                    ls_lastChunk = new PBString("false");

                    // ls_raw_document now holds the unescaped base64 text still to send, and it
                    // shrinks by 70000 characters after each chunk.
                    ls_raw_document = base64_document;

                    ll_i = new PBLong(0);

                    ll_j = new PBLong(0);

                    // Example: 150000 characters go out as chunks of 70000, 70000 and 10000, and
                    // only the third is marked "true", because ll_length is 150000, 80000, then
                    // 10000 before each cut. A text of exactly 70000 characters sends one full
                    // chunk marked "false", then an empty chunk marked "true".
                    do
                    {
                        // Mid returns the first 70000 characters, or all of them when fewer
                        // remain.
                        base64_document = PBSystemFunctions.Mid(ls_raw_document, new PBLong(1), new PBLong(70000));

                        base64_document = of_xml_escape_text(base64_document);

                        ll_j = new PBLong(70000);

                        // ll_length is the length before this chunk is removed, and the loop
                        // condition tests the same value, so a remainder shorter than 70000 ends
                        // the loop once it has been sent.
                        ll_length = PBSystemFunctions.Len(ls_raw_document);

                        if (ll_length < new PBLong(70000))
                        {
                            ls_lastChunk = new PBString("true");
                        }

                        // Each writestreamRequest carries the request id as key, the stream id,
                        // the lastChunk flag, and the escaped chunk as the text of the stream
                        // element.
                        ls_soap_no_escaped = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:writestreamRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:stream requestType=\"RequestNo\"") + new PBString(" key=\"") + PBSystemFunctions.String((PBAny)request_id) + new PBString("\"") + new PBString(" idStream=\"") + ls_idStream + new PBString("\"") + new PBString(" lastChunk=\"") + ls_lastChunk + new PBString("\">") + base64_document + new PBString("</urn:stream>") + new PBString("</urn:writestreamRequest>");

                        ls_sender_rc = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_stream_url, new PBString(""), ls_soap_no_escaped, new PBString("DOCUMENT"), new PBString(""));

                        ll_utom_pos = PBSystemFunctions.Pos(ls_sender_rc, new PBString("tns:errorResult"));

                        if (ll_utom_pos == new PBLong(0))
                        {
                            ll_utom_pos = PBSystemFunctions.Pos(ls_sender_rc, new PBString("<urn:failure"));
                        }

                        // An error on any chunk stops the upload at once. Chunks already written
                        // are not undone by this method.
                        if (ll_utom_pos > new PBLong(0))
                        {
                            lstr_return.ws_status = new PBLong(-1);

                            lstr_return.ws_message = new PBString("Error - linking new document to Objective: ") + ls_sender_rc;

                            return lstr_return;
                        }

                        ll_i += new PBLong(70000);

                        // Drops the characters just sent. Mid from position 70001 keeps the rest,
                        // or gives an empty string when nothing remains.
                        ls_raw_document = PBSystemFunctions.Mid(ls_raw_document, ll_j + new PBLong(1));
                    } while (ll_length >= new PBLong(70000));

                    Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_fileno);

                    // The one place that sets ws_status to 0, paired with the configured success
                    // message.
                    lstr_return.ws_status = new PBLong(0);

                    lstr_return.ws_message = new PBString("Success - ") + ls_message;
                }
                else
                {
                    // A reply with no idStream means the chunk upload cannot start, so the call
                    // fails with the reply text.
                    lstr_return.ws_status = new PBLong(-1);

                    lstr_return.ws_message = new PBString("Error - linking new document to Objective: ") + ls_sender_rc;
                }
            }
        }
        else
        {
            // Availability failure: the check's own message is passed through with status -1, and
            // no settings or request rows are read.
            lstr_return.ws_status = new PBLong(-1);

            lstr_return.ws_message = lstr_service_check.ws_message;
        }

        return lstr_return;
    }

    /// <summary>
    /// This gives the name held under a name id as "title given-names surname", trimmed; a null
    /// part counts as empty, and an id with no row gives an empty string.
    /// </summary>
    private static PBString of_get_name_text(PBLong al_name_id)
    {
        // Placeholders give Select typed slots to fill. Their order (surname, given names, title)
        // matches the column list and the three string types.
        IPBValue[] lv_into = new IPBValue[] { PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue };
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] { "select surname,given_names,pref_title     from sr_new_name    where name_id = ", " " }, new IPBValue[] { al_name_id }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
            new IPBValue[] { al_name_id }, lv_into,
            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        PBString ls_surname = (PBString)lv_into[0];
        PBString ls_given_names = (PBString)lv_into[1];
        PBString ls_pref_title = (PBString)lv_into[2];

        // Each null part becomes "" before concatenation, so the joined text is never null.
        if (PBSystemFunctions.IsNull((PBAny)ls_surname))
        {
            ls_surname = new PBString("");
        }

        if (PBSystemFunctions.IsNull((PBAny)ls_given_names))
        {
            ls_given_names = new PBString("");
        }

        if (PBSystemFunctions.IsNull((PBAny)ls_pref_title))
        {
            ls_pref_title = new PBString("");
        }

        // Example: title "Mr", given names null and surname "B" give "Mr" + " " + "" + " " + "B" =
        // "Mr  B". Trim removes only outer spaces, so the doubled inner space stays.
        return PBSystemFunctions.Trim(ls_pref_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
    }

    /// <summary>
    /// This escapes the five XML special characters, with "&amp;" first so that no entity is
    /// escaped twice. A null input is returned unchanged rather than turned into an empty string.
    /// The Assetic and WMS work orders use it too.
    /// </summary>
    internal static PBString of_xml_escape_text(PBString as_text)
    {
        if (PBSystemFunctions.IsNull((PBAny)as_text))
        {
            return as_text;
        }

        // Example: a<b & "c" becomes a<b &amp; "c" after the first step, a&lt;b &amp; "c" after
        // the second, and a&lt;b &amp; &quot;c&quot; at the end.
        as_text = c__f_global_replace.f_global_replace(as_text, new PBString("&"), new PBString("&amp;"));
        as_text = c__f_global_replace.f_global_replace(as_text, new PBString("<"), new PBString("&lt;"));
        as_text = c__f_global_replace.f_global_replace(as_text, new PBString(">"), new PBString("&gt;"));
        as_text = c__f_global_replace.f_global_replace(as_text, new PBString("\'"), new PBString("&apos;"));
        as_text = c__f_global_replace.f_global_replace(as_text, new PBString("\""), new PBString("&quot;"));

        // Returns the escaped copy, which callers assign back to their own variable.
        return as_text;
    }
}
