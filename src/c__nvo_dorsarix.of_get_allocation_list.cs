using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_dorsarix : PBNonVisualObject {

    /// <summary>
    /// Creates a web input request (sr_web_input, received as DOCMGMT) for every document whose row
    /// in the integration property set holds request "0", that is a document linked to no request
    /// (the value of_unlink_document writes), and then writes the new request id into that row.
    /// Returns the requests created; a failed login or search gives status -1 and the message.
    /// </summary>
    [PBFunction("of_get_allocation_list", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__web_input_list of_get_allocation_list(PBString user_id) {
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBString ls_ticket = PBString.DefaultValue;
        PBString ls_ps = PBString.DefaultValue;
        PBString ls_fld = PBString.DefaultValue;
        PBString ls_urlBase = PBString.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        PBString ls_doc = PBString.DefaultValue;
        PBString ls_doc_id = PBString.DefaultValue;
        PBString ls_desc = PBString.DefaultValue;
        PBString ls_rownbr = PBString.DefaultValue;
        PBString ls_xml = PBString.DefaultValue;
        PBString ls_record = PBString.DefaultValue;
        PBDateTime ldt_inp_date = PBDateTime.DefaultValue;
        PBDateTime ldt_inp_time = PBDateTime.DefaultValue;
        PBBoolean lb_LastPage = PBBoolean.DefaultValue;
        IPBValue[] lv_values;
        c__web_input_list lstr_web_input_list = (c__web_input_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__web_input_list));
        PBUnboundedArray la_details = new PBUnboundedArray(typeof(c__web_input_details));
        c__ws_result lstr_login_response = PBSystemFunctions.PBClone(c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));
        ls_ticket = lstr_login_response.dorsarix_ticket;
        // An empty ticket means the login failed. Its message is passed on and nothing is
        // searched.
        if ((bool)(ls_ticket == "")) {
            lstr_web_input_list.ws_status = -1;
            lstr_web_input_list.ws_message = lstr_login_response.ws_message;
            return lstr_web_input_list;
        }
        // Settings come from the DocMgmt section. The property set and field fall back to
        // XI_INTEGRATION and CRM_ID, and the service URL to "".
        ls_ps = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixPS", "XI_INTEGRATION");
        ls_fld = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixPSFld", "CRM_ID");
        ls_urlBase = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixWSURL", "");
        // Search only opens the search for this ticket; the documents are then read page by page
        // from GetNextSearchPage. The criteria XML is URL-encoded before it is appended.
        ls_result = c__f_rs_web_service.f_rs_web_service("GET", ls_urlBase + "/Search", "?AuthenticationTicket=" + ls_ticket + "&xmlcriteria=" + of_url_value("<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"" + ls_ps + "\"><ATTR NAME=\"" + ls_fld + "\" OPERATOR=\"EQ\" VALUE=\"0\"/></ITEM></SEARCH>") + "&SortBy=DOCUMENTNAME&AscendingOrder=true", "", "DOCUMENT", "");
        // Success is judged by the text success="true" anywhere in the response.
        if ((bool)(PBSystemFunctions.Pos(ls_result, "success=\"true\"") == 0)) {
            lstr_web_input_list.ws_status = -1;
            lstr_web_input_list.ws_message = "Failed to retrieve Dorsarix Documents. Webservice Response: " + ls_result;
            return lstr_web_input_list;
        }
        lb_LastPage = false;
        // Pages are read until one says LastPage="true" or a page request fails.
        while (lb_LastPage == false) {
            ls_result = c__f_rs_web_service.f_rs_web_service("GET", ls_urlBase + "/GetNextSearchPage", "?AuthenticationTicket=" + ls_ticket + "&withrules=false&withPropertySets=true&withSecurity=false&withOwner=false&withVersions=false", "", "DOCUMENT", "");
            ll_pos = 0;
            // A failed page yields no documents, since ll_pos stays 0, and it ends the paging.
            if ((bool)(PBSystemFunctions.Pos(ls_result, "success=\"true\"") > 0)) {
                lb_LastPage = PBSystemFunctions.Pos(ls_result, "LastPage=\"true\"") > 0;
                ll_pos = PBSystemFunctions.Pos(ls_result, "<document ");
            } else {
                lb_LastPage = true;
            }
            while ((bool)(ll_pos > 0)) {
                // The slice runs through the closing "document>", which is 9 characters. A tag at
                // 10 with "document>" at 50 gives length 49, ending at 58.
                ls_doc = PBSystemFunctions.Mid(ls_result, ll_pos, PBSystemFunctions.Pos(ls_result, "document>", ll_pos) + 9 - ll_pos);
                // Searching from ll_pos + 1 skips the tag just taken; a result of 0 ends the loop.
                ll_pos = PBSystemFunctions.Pos(ls_result, "<document ", ll_pos + 1);
                // Id and description come from the document's own tag; the row number from the
                // row of the property set that holds "0".
                ls_xml = PBSystemFunctions.Mid(ls_doc, 1, PBSystemFunctions.Pos(ls_doc, ">"));
                ls_doc_id = of_attr_value(ls_xml, "DocumentID");
                ls_desc = of_attr_value(ls_xml, "Description");
                ls_rownbr = "";
                ls_xml = "";
                ll_row = PBSystemFunctions.Pos(ls_doc, "<propertyset Name=\"" + ls_ps + "\"");
                if ((bool)(ll_row > 0)) {
                    // The set text runs up to, but not including, "</propertyset>". Without the
                    // set, ls_xml stays "" and no rows are scanned.
                    ls_xml = PBSystemFunctions.Mid(ls_doc, ll_row, PBSystemFunctions.Pos(ls_doc, "</propertyset>", ll_row) - ll_row);
                }
                ll_row = PBSystemFunctions.Pos(ls_xml, "<propertyrow ");
                // Only the first row whose field holds "0" is used.
                while ((bool)(ll_row > 0 & ls_rownbr == "")) {
                    ls_record = PBSystemFunctions.Mid(ls_xml, ll_row, PBSystemFunctions.Pos(ls_xml, "/>", ll_row) - ll_row);
                    // The leading space and the quotes make the field match as a whole name and
                    // its value be exactly 0. So "10", or another field ending in the same name,
                    // does not match.
                    if ((bool)(PBSystemFunctions.Pos(ls_record, " " + ls_fld + "=\"0\"") > 0)) {
                        ls_rownbr = of_attr_value(ls_record, "RowNbr");
                    }
                    ll_row = PBSystemFunctions.Pos(ls_xml, "<propertyrow ", ll_row + 1);
                }
                // Skipped documents use up no request number, because the number is taken after
                // this test.
                if ((bool)(ls_doc_id == "" | ls_rownbr == "")) {
                    continue;
                }
                ll_request_id = c__f_rs_set_next_no.f_rs_set_next_no();
                // inp_date holds today at midnight, inp_time today with the current time.
                ldt_inp_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
                ldt_inp_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
                // AutoCommit is off so each insert is committed or rolled back on its own. It is
                // set back on after every document.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                lv_values = new IPBValue[] { ll_request_id, ldt_inp_date, ldt_inp_time, ls_doc_id, ls_desc };
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_web_input    (request_id,   inp_date,   inp_time,   ref_no,   desc_issue,   data_source,   received_code)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   'D',   'DOCMGMT')" }, lv_values), lv_values, c__traveller.GetCurrentApplication().sqlca);
                // Only a committed insert is listed and marks the document. After a rollback the
                // row still holds "0", so a later call picks the document up again.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)) {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // ll_count is the 1-based slot, and Extend grows la_details to it. The listed
                    // inp_date carries the time of day, unlike the inserted inp_date.
                    ll_count++;
                    ((c__web_input_details)((PBArray)la_details)[la_details.Extend((int)ll_count)]).request_id = ll_request_id;
                    ((c__web_input_details)((PBArray)la_details)[la_details.Extend((int)ll_count)]).ref_no = ls_doc_id;
                    ((c__web_input_details)((PBArray)la_details)[la_details.Extend((int)ll_count)]).desc_issue = ls_desc;
                    ((c__web_input_details)((PBArray)la_details)[la_details.Extend((int)ll_count)]).inp_date = ldt_inp_time;
                    ((c__web_input_details)((PBArray)la_details)[la_details.Extend((int)ll_count)]).how_received = "DOCMGMT";
                    // The document's row now holds the request id, so the next search no longer
                    // finds it.
                    c__f_rs_web_service.f_rs_web_service("GET", ls_urlBase + "/UpdatePropertySetRow", "?AuthenticationTicket=" + ls_ticket + "&Path=~D" + of_url_value(ls_doc_id) + "&xmlpset=" + of_url_value("<Propertysets><propertyset NAME=\"" + ls_ps + "\"><propertyrow RowNbr=\"" + ls_rownbr + "\" " + ls_fld + "=\"" + PBSystemFunctions.String(ll_request_id) + "\"/></propertyset></Propertysets>"), "", "DOCUMENT", "");
                } else {
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
            }
        }
        lstr_web_input_list.web_input_det.AssignFrom(la_details);
        return lstr_web_input_list;
    }

    /// <summary>
    /// Value of attribute as_name in the tag text as_xml ("" when absent); a name matches only
    /// whole, after a space.
    /// </summary>
    private static PBString of_attr_value(PBString as_xml, PBString as_name) {
        PBLong ll_pos = PBSystemFunctions.Pos(as_xml, " " + as_name + "=\"");
        if ((bool)(ll_pos == 0)) {
            return "";
        }
        // This skips the space, the name, '=' and the opening quote. Name "RowNbr" (6 characters)
        // found at 5 gives a value start of 5 + 6 + 3 = 14.
        ll_pos = ll_pos + PBSystemFunctions.Len(as_name) + 3;
        // The value ends at the next double quote.
        return PBSystemFunctions.Mid(as_xml, ll_pos, PBSystemFunctions.Pos(as_xml, "\"", ll_pos) - ll_pos);
    }
}
