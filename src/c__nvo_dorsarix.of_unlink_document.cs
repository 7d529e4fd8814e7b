/*
 * Unlinks a document from a request in DorsaRix by setting the request-id field to "0" on the
 * document's property-set row that holds that request. It logs the user in to get a ticket and
 * reads the property set name, field name and service URL from the DocMgmt INI section. It then
 * fetches the document's property sets with a GET call and scans the returned XML with string
 * searches, not an XML parser. When a row holding request_id is found, its RowNbr is sent back in
 * an UpdatePropertySetRow call. The login result structure is reused as the return value, with
 * ws_status 0 on success and -1 on failure.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_dorsarix : PBNonVisualObject
{

    [PBFunction("of_unlink_document", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result of_unlink_document(PBString user_id, PBString request_id, PBString doc_id)
    {
        PBLong pl_close_pos = PBLong.DefaultValue;
        PBLong pl_last_pos = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBLong pl_rownbr = PBLong.DefaultValue;
        PBLong pl_rownbr_pos = PBLong.DefaultValue;
        PBString ls_infxpert_ticket = PBString.DefaultValue;
        PBString ls_request_id_prop = PBString.DefaultValue;
        PBString ls_payload = PBString.DefaultValue;
        PBString ls_ws_endpoint = PBString.DefaultValue;
        PBString ls_method_name = PBString.DefaultValue;
        PBString ls_parms = PBString.DefaultValue;
        PBString ls_doc_info = PBString.DefaultValue;
        PBString ls_xml = PBString.DefaultValue;
        PBString ls_propset_name = PBString.DefaultValue;
        PBString ls_app_url = PBString.DefaultValue;
        PBString ls_propset_row = PBString.DefaultValue;
        PBString ls_rownbr = PBString.DefaultValue;
        PBString ls_record = PBString.DefaultValue;
        PBBoolean lb_repeat_itr = PBBoolean.DefaultValue;
        c__ws_result lstru_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // The login result becomes the return value, so any path that changes neither field passes
        // the login's ws_status and ws_message through unchanged.
        lstru_ws_result = PBSystemFunctions.PBClone(c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));
		
        ls_infxpert_ticket = lstru_ws_result.dorsarix_ticket;
        // An empty ticket means login failed, and no web-service call is made.
        if (ls_infxpert_ticket != "")
        {
            ls_propset_name = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixPS", "XI_INTEGRATION");
            ls_request_id_prop = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixPSFld", "CRM_ID");
            ls_ws_endpoint = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixWSURL", "");
            ls_app_url = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixAppURL", "");
			
            ls_method_name = ls_ws_endpoint + "/GetPropertySets";
            ls_parms = "?AuthenticationTicket=" + ls_infxpert_ticket + @"&Path=~D" + doc_id;
            ls_doc_info = c__f_rs_web_service.f_rs_web_service("GET", ls_method_name, ls_parms, "", "DOCUMENT", "");
			
            // The success test is a substring match on the raw response text.
            if (PBSystemFunctions.Pos(ls_doc_info, "success=\"true\"") > 0)
            {
                lb_repeat_itr = true;
                pl_last_pos = 1;
                ls_xml = ls_doc_info;
                ls_rownbr = "";
				
                // Only the first property set with the configured name is scanned.
                li_pos = PBSystemFunctions.Pos(ls_xml, "<propertyset Name=\"" + ls_propset_name + "\"", pl_last_pos);
                if (li_pos > 0)
                {
                    pl_close_pos = PBSystemFunctions.Pos(ls_xml, "</propertyset>", li_pos);
                    // Here 14 is the length of "</propertyset>", so the length runs through the
                    // closing tag; with the opening tag at 10 and the close tag at 50, the length
                    // is 50+14-10 = 54.
                    pl_last_pos = pl_close_pos + 14 - li_pos;
					
                    ls_propset_row = PBSystemFunctions.Mid(ls_xml, li_pos, pl_last_pos);
                    // Tabs, line breaks and double spaces are stripped so that the tags sit next
                    // to each other and the fixed-length searches below line up.
                    ls_propset_row = c__f_global_replace.f_global_replace(ls_propset_row, "\t", "");
                    ls_propset_row = c__f_global_replace.f_global_replace(ls_propset_row, "\r", "");
                    ls_propset_row = c__f_global_replace.f_global_replace(ls_propset_row, "\n", "");
                    ls_propset_row = c__f_global_replace.f_global_replace(ls_propset_row, "  ", "");
                    ls_propset_row = c__f_global_replace.f_global_replace(ls_propset_row, " <", "<");
                    ls_propset_row = c__f_global_replace.f_global_replace(ls_propset_row, "> ", ">");
					
                    pl_last_pos = 1;
                    // The loop ends at the first row that matches request_id, or when no further
                    // "<propertyrow " is found.
                    while (lb_repeat_itr == true) 
                    {
                        li_pos = PBSystemFunctions.Pos(ls_propset_row, "<propertyrow ", pl_last_pos);
                        if (li_pos > 0)
                        {
                            // The next search resumes from this "/>", so each row is visited once.
                            pl_last_pos = PBSystemFunctions.Pos(ls_propset_row, "/>", li_pos);
							
                            // Here 13 is the length of "<propertyrow ", so ls_record holds only
                            // the attribute text; with the tag at 1 and "/>" at 40, the record
                            // starts at 14 with length 26.
                            pl_close_pos = pl_last_pos - (li_pos + 13);
                            ls_record = PBSystemFunctions.Mid(ls_propset_row, li_pos + 13, pl_close_pos);
                            if (PBSystemFunctions.Trim(ls_record) != "")
                            {
                                // The match needs the exact text field="value", with the value
                                // quoted, so a request_id that is only a prefix of another ID does
                                // not match.
                                if (PBSystemFunctions.Pos(ls_record, ls_request_id_prop + "=\"" + request_id + "\"") > 0)
                                {
                                    pl_rownbr_pos = PBSystemFunctions.Pos(ls_record, "RowNbr=\"");
                                    // Here 8 is the length of RowNbr=" and this finds the closing
                                    // quote; for RowNbr="3" at position 1 the closing quote is at
                                    // 10, so Mid(9, 1) gives "3".
                                    pl_rownbr = PBSystemFunctions.Pos(ls_record, "\"", pl_rownbr_pos + 8);
                                    pl_close_pos = pl_rownbr - (pl_rownbr_pos + 8);
                                    ls_rownbr = PBSystemFunctions.Mid(ls_record, pl_rownbr_pos + 8, pl_close_pos);
                                    lb_repeat_itr = false;
                                }
                            }
                        }
                        else
                        {
                            lb_repeat_itr = false;
                        }
                    }
                }
            }
            else
            {
                // A failed GetPropertySets call returns the login result without setting an error
                // status or message.
                return lstru_ws_result;
            }

            // If no row matched, no update is sent and the login result is returned as it is.
            if (ls_rownbr != "")
            {
                // The update names only the row number and sets the request-id field to "0", which
                // unlinks the row.
                ls_payload = "<Propertysets><propertyset NAME=\"" + ls_propset_name + "\"><propertyrow RowNbr=\"" + ls_rownbr + "\" " + ls_request_id_prop + "=\"0\"/></propertyset></Propertysets>";
				
                ls_method_name = ls_ws_endpoint + "/UpdatePropertySetRow";
                // The XML payload is passed directly in the query string.
                ls_parms = "?AuthenticationTicket=" + ls_infxpert_ticket + @"&Path=~D" + doc_id + "&xmlpset=" + ls_payload;
                ls_doc_info = c__f_rs_web_service.f_rs_web_service("GET", ls_method_name, ls_parms, "", "DOCUMENT", "");
				
                if (PBSystemFunctions.Pos(ls_doc_info, "success=\"true\"") > 0)
                {
                    lstru_ws_result.ws_message = "Document unlinked from request";
                    lstru_ws_result.ws_status = 0;
                }
                else
                {
                    lstru_ws_result.ws_message = "Error unlinking document from request!" + "\r\nWeb Service Response: " + ls_doc_info;
                    lstru_ws_result.ws_status = -1;
                }
            }
        }
        else
        {
            // The login's own message is kept after this prefix so the caller can see why the
            // connection failed.
            lstru_ws_result.ws_message = "DorsaRix not available for user - connection failed! Web Service Response: " + lstru_ws_result.ws_message;
            lstru_ws_result.ws_status = -1;
        }
        return lstru_ws_result;
    }
}
