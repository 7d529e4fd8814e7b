/*
 * Looks up the documents linked to a request through a document-management web service and builds
 * a c__document_list from the reply. of_get_linked_docs first runs of_chk_available, and only when
 * that returns status zero does it send a search call, read the search id and result count, then
 * fetch that many results in a second call. Both replies are read by plain text searching with
 * Pos, Mid and Left, not by an XML parser, and the working string is cut forward as each object,
 * property and accessor is used up. An error marker in either reply sets ws_status to -1 and puts
 * the raw reply in ws_message.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("nvo_ishare", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_ishare : PBNonVisualObject {
    #region Methods

    /// <summary>
    /// Returns a new list in every case. On success only doc_dets is filled and ws_status is left
    /// as the new instance holds it; on an availability failure the status and message from
    /// of_chk_available are copied in.
    /// </summary>
    [PBFunction("of_get_linked_docs", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__document_list of_get_linked_docs(PBString user_id, PBString request_id) {
        PBLong pos_val = default(PBLong);
        PBLong pos_val_start = default(PBLong);
        PBLong pos_val_end = default(PBLong);
        // Holds positions, not a count: it is reused as the result of each Pos call while a
        // document is parsed.
        PBLong doc_count = default(PBLong);
        PBLong meta_count = default(PBLong);
        PBLong pos_temp = default(PBLong);
        PBLong tag_end = default(PBLong);
        PBLong value_end = default(PBLong);
        // The three accessor positions track the opening tag, the first '>' of the current
        // accessor and its closing tag.
        PBLong pos_acc_start = default(PBLong);
        PBLong pos_acc_end = default(PBLong);
        PBLong pos_acc_close = default(PBLong);
        PBLong pos_name = default(PBLong);
        PBString url_request_type = PBString.DefaultValue;
        PBString entity_type = PBString.DefaultValue;
        PBString entity_key = PBString.DefaultValue;
        // Only filled by code outside this method, if at all; the matching loop below compares
        // each document ID against its entries.
        PBUnboundedStringArray iplus_list = new PBUnboundedStringArray();
        PBString request_param = PBString.DefaultValue;
        PBString web_response = PBString.DefaultValue;
        PBString active_directory_base = PBString.DefaultValue;
        PBString ws_request_url = PBString.DefaultValue;
        PBString num_results = PBString.DefaultValue;
        PBString temp_response = PBString.DefaultValue;
        // Receives one iplus_list entry at a time during the ID match.
        PBString doc_md5 = PBString.DefaultValue;
        PBString part_resp = PBString.DefaultValue;
        PBString new_resp = PBString.DefaultValue;
        // Holds the inner text of one property, between its opening tag and "</urn:property>",
        // while its values are read out.
        PBString doc_cont_url = PBString.DefaultValue;
        PBString doc_desc = PBString.DefaultValue;
        PBString doc_id = PBString.DefaultValue;
        PBString tag_name = PBString.DefaultValue;
        PBString dummy_val = PBString.DefaultValue;
        // Holds the reply text from just after "<urn:accessors>", and is cut shorter as each
        // accessor is read.
        PBString accessor_arr = PBString.DefaultValue;
        PBBoolean lb_iplus_doc = PBBoolean.DefaultValue;
        
        // Created here rather than at the end so the error branches can set status and message on
        // it and return it at once.
        c__document_list rcode;
        
        rcode = (c__document_list)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__document_list));
        
        c__ws_result work_ws_resp = (c__ws_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        
        // The availability result is cloned, so changes to work_ws_resp do not reach the object
        // that of_chk_available returned.
        work_ws_resp = PBSystemFunctions.PBClone(this.of_chk_available());
        
        if (work_ws_resp.ws_status == (PBLong)0)
        {
            
            entity_type = "request";
            // entity_key first carries the request id into the search, and is reused below for the
            // searchId from the reply.
            entity_key = request_id;
            
            // Reads the server base from the DocMgmt/WebServer setting; the third argument is the
            // value used when the setting is missing.
            active_directory_base = c__f_rs_get_ini_value.f_rs_get_ini_value((PBString)"DocMgmt", (PBString)"WebServer", (PBString)"docserver.example");
            
            ws_request_url = active_directory_base + "/search?";
            
            request_param = "objecttypes=document&entitytype=" + entity_type + "&entitykey=" + entity_key;
            // Rand(32700) gives a number from 1 to 32700, so each call usually sends a different
            // query string, even for the same request.
            dummy_val = PBSystemFunctions.String(PBSystemFunctions.Rand(32700));
            
            if (!(PBSystemFunctions.IsNull(dummy_val) || dummy_val == ""))
            {
                
                request_param = request_param + "&dummyVal=" + dummy_val;
            }
            
            web_response = c__f_rs_web_service.f_rs_web_service((PBString)"GET", ws_request_url, request_param, (PBString)"", (PBString)"DOCUMENT", (PBString)"");
            
            // The reply is checked for two error markers. A nonzero Pos for either one ends the
            // method with status -1.
            pos_val = PBSystemFunctions.Pos(web_response, "tns:errorResult");
            if (pos_val == 0)
            {
                pos_val = PBSystemFunctions.Pos(web_response, "<urn:failure");
            }
            if (pos_val > 0)
            {
                
                
                rcode.ws_status = -1;
                rcode.ws_message = "Objective Error - " + web_response;
                
                return rcode;
            }
            
            pos_val_start = PBSystemFunctions.Pos(web_response, "<urn:searchId>");
            pos_val_end = PBSystemFunctions.Pos(web_response, "</urn:searchId>");
            // Takes the text between the searchId tags. The start is the opening tag's position
            // plus its length, and the length runs from there to the closing tag. With
            // "<urn:searchId>" at 5 (length 14) and the close at 25, Mid starts at 19 and takes 6
            // characters.
            entity_key = PBSystemFunctions.Mid(web_response, pos_val_start + PBSystemFunctions.Len("<urn:searchId>"), pos_val_end - (pos_val_start + PBSystemFunctions.Len("<urn:searchId>")));
            
            pos_val_start = 0;
            pos_val_end = 0;
            pos_val_start = PBSystemFunctions.Pos(web_response, "<urn:numresults>");
            pos_val_end = PBSystemFunctions.Pos(web_response, "</urn:numresults>");
            // Same extraction as the searchId, applied to the result count. If the tags are
            // missing the result comes back empty and is set to "0" below.
            num_results = PBSystemFunctions.Mid(web_response, pos_val_start + PBSystemFunctions.Len("<urn:numresults>"), pos_val_end - (pos_val_start + PBSystemFunctions.Len("<urn:numresults>")));
            if (PBSystemFunctions.IsNull(num_results) || num_results == "")
            {
                
                num_results = "0";
            }
            
            // With no results the fetch is skipped, and the list returns with no documents and an
            // unchanged status.
            if (num_results != "0")
            {
                
                ws_request_url = active_directory_base + "/fetchsearch?";
                url_request_type = "GET";
                
                request_param = "";
                
                // Asks for results 0 through num_results in one page, with closeresultset=true in
                // the same call. num_results is passed as the text the server sent.
                request_param = "searchId=" + entity_key + "&rangestart=0&rangeend=" + num_results + "&closeresultset=true";
                dummy_val = PBSystemFunctions.String(PBSystemFunctions.Rand(32700));
                
                if (!(PBSystemFunctions.IsNull(dummy_val) || dummy_val == ""))
                {
                    
                    request_param = request_param + "&dummyVal=" + dummy_val;
                }
                
                web_response = c__f_rs_web_service.f_rs_web_service(url_request_type, ws_request_url, request_param, (PBString)"", (PBString)"DOCUMENT", (PBString)"");
                
                // This second check searches for the marker with its leading '<', while the first
                // check searched without it.
                pos_val = PBSystemFunctions.Pos(web_response, "<tns:errorResult");
                if (pos_val == 0)
                {
                    pos_val = PBSystemFunctions.Pos(web_response, "<urn:failure");
                }
                if (pos_val > 0)
                {
                    
                    
                    rcode.ws_status = -1;
                    rcode.ws_message = "Objective Error - " + web_response;
                    
                    return rcode;
                }
                else
                {
                    // Pos never returns a negative number, so this branch covers every reply that
                    // passed the error check.
                    if (pos_val == 0)
                    {
                        // Process Document Object and build Result List
                        
                        temp_response = web_response;
                        
                        // Starting at 1 only forces the first pass; each pass sets pos_val again
                        // from the search for the next object marker.
                        pos_val = 1;
                        doc_count = 1;
                        while (pos_val != 0)
                        {
                            
                            pos_val = PBSystemFunctions.Pos(temp_response, "urn:object idObject=");
                            
                            if (pos_val > 0)
                            {
                                
                                // Drops everything up to and including the marker. Because of
                                // this, the next search finds the following object even when this
                                // one has no properties.
                                temp_response = PBSystemFunctions.Mid(temp_response, pos_val + PBSystemFunctions.Len("urn:object idObject="));
                                
                                pos_val_start = PBSystemFunctions.Pos(temp_response, ">");
                                
                                // The ID sits in quotes before the first '>'. For text '"A1B2">',
                                // '>' is at 7, so Mid(2, 5) gives 'A1B2"', and the next line drops
                                // the closing quote to leave A1B2.
                                doc_id = PBSystemFunctions.Mid(temp_response, 2, pos_val_start - 2);
                                doc_id = PBSystemFunctions.Mid(doc_id, 1, PBSystemFunctions.Len(doc_id) - 1);
                                
                                // Only objects that have a "<urn:properties>" somewhere in the
                                // rest of the reply are turned into documents. Others are skipped,
                                // but the text is already cut past their marker.
                                doc_count = PBSystemFunctions.Pos(temp_response, "<urn:properties>");
                                
                                if (doc_count > 0)
                                {
                                    
                                    part_resp = "";
                                    
                                    doc_count = PBSystemFunctions.Pos(temp_response, "</urn:object>");
                                    // part_resp gets this object up to and including
                                    // "</urn:object>", and temp_response moves past it. Later
                                    // searches inside part_resp therefore cannot run into the next
                                    // object.
                                    part_resp = PBSystemFunctions.Left(temp_response, doc_count + PBSystemFunctions.Len("</urn:object>"));
                                    temp_response = PBSystemFunctions.Mid(temp_response, doc_count + PBSystemFunctions.Len("</urn:object>"));
                                    
                                    doc_count = PBSystemFunctions.Pos(part_resp, "<urn:property name=\"name\">");
                                    // The description is the first value after the property named
                                    // "name". The text before it is cut off, so the loop further
                                    // down only sees the properties that follow it.
                                    part_resp = PBSystemFunctions.Mid(part_resp, doc_count + PBSystemFunctions.Len("<urn:property name=\"name\">"));
                                    
                                    doc_count = PBSystemFunctions.Pos(part_resp, "<urn:value>");
                                    part_resp = PBSystemFunctions.Mid(part_resp, doc_count + PBSystemFunctions.Len("<urn:value>"));
                                    
                                    doc_count = PBSystemFunctions.Pos(part_resp, "</urn:value>");
                                    // doc_count now points at "</urn:value>". That position is
                                    // used again below to skip past the description value.
                                    doc_desc = PBSystemFunctions.Mid(part_resp, 1, doc_count - 1);
                                    
                                    if (PBSystemFunctions.UpperBound(iplus_list) > 0)
                                    {
                                        
                                        // Set true only when the upper-cased document ID equals an
                                        // iplus_list entry exactly. A matched document is not
                                        // added to the result.
                                        lb_iplus_doc = false;
                                        
                                        for (pos_val = 0; pos_val <= PBSystemFunctions.UpperBound(iplus_list); pos_val++)
                                        {
                                            
                                            doc_md5 = (PBString)iplus_list[pos_val];
                                            if (PBSystemFunctions.Upper(doc_id) == doc_md5)
                                            {
                                                
                                                lb_iplus_doc = true;
                                                break;
                                            }
                                        }
                                        
                                    }
                                    // pos_temp counts the documents added, and meta_count restarts
                                    // for each one. Every Extend below uses these as the entry
                                    // positions, so the same document and metadata slot is written
                                    // to until the counters change.
                                    if (lb_iplus_doc == false)
                                    {
                                        
                                        // Set Document ID & Description in Result List
                                        
                                        pos_temp++;
                                        meta_count = 0;
                                        ((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_id = doc_id;
                                        ((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_desc = doc_desc;
                                        
                                        // Loop round all other Document Properties and add to nested Document Metadara List
                                        
                                        part_resp = PBSystemFunctions.Mid(part_resp, doc_count + PBSystemFunctions.Len("</urn:value>"));
                                        
                                        // Seeds the property loop, which then runs until no
                                        // "<urn:property name=" is left in this object's text.
                                        doc_count = 1;
                                        
                                        while (doc_count > 0)
                                        {
                                            
                                            doc_count = PBSystemFunctions.Pos(part_resp, "<urn:property name=");
                                            
                                            if (doc_count > 0)
                                            {
                                                
                                                // Cuts past 'name=' so the next search moves on even
                                                // if this property is skipped or has no closing tag.
                                                part_resp = PBSystemFunctions.Mid(part_resp, doc_count + PBSystemFunctions.Len("<urn:property name="));
                                                
                                                tag_end = PBSystemFunctions.Pos(part_resp, ">");
                                                // Same quote trimming as the ID. '"author">' gives
                                                // 'author"' here, and the trailing quote is dropped
                                                // next.
                                                tag_name = PBSystemFunctions.Mid(part_resp, 2, tag_end - 2);
                                                // A self-closing property such as '"x"/>' leaves
                                                // '"/' in the name. Such properties add no metadata
                                                // and clear the name, so the NAVIGATE test cannot
                                                // match.
                                                if (PBSystemFunctions.Pos(tag_name, "\"/") > 0)
                                                {
                                                    
                                                    tag_name = "";
                                                }
                                                else
                                                {
                                                    
                                                    tag_name = PBSystemFunctions.Mid(tag_name, 1, PBSystemFunctions.Len(tag_name) - 1);
                                                    
                                                    pos_name = PBSystemFunctions.Pos(part_resp, "</urn:property>");
                                                    
                                                    // Cleared here so that a missing value, or a
                                                    // property with no closing tag, leaves an empty
                                                    // string for the NAVIGATE check below.
                                                    new_resp = "";
                                                    
                                                    if (pos_name > 0)
                                                    {
                                                        
                                                        doc_cont_url = PBSystemFunctions.Mid(part_resp, 1, pos_name - 1);
                                                        part_resp = PBSystemFunctions.Mid(part_resp, pos_name + PBSystemFunctions.Len("</urn:property>"));
                                                        
                                                        pos_name = 0;
                                                        
                                                        // "<urn:value/>" marks an empty property. It adds
                                                        // one entry with the tag name and an empty value,
                                                        // handled in the else branch.
                                                        pos_name = PBSystemFunctions.Pos(doc_cont_url, "<urn:value/>");
                                                        if (pos_name == 0)
                                                        {
                                                            
                                                            pos_name = 1;
                                                            // A property with several values adds one metadata
                                                            // entry per value, all under the same tag name.
                                                            // new_resp is left holding the last value.
                                                            while (pos_name != 0)
                                                            {
                                                                
                                                                pos_name = PBSystemFunctions.Pos(doc_cont_url, "<urn:value>");
                                                                
                                                                if (pos_name != 0)
                                                                {
                                                                    
                                                                    value_end = PBSystemFunctions.Pos(doc_cont_url, "</urn:value>");
                                                                    // Takes the text between the first value tags, then
                                                                    // cuts doc_cont_url past the close so the next pass
                                                                    // reads the next value.
                                                                    new_resp = PBSystemFunctions.Mid(doc_cont_url, pos_name + PBSystemFunctions.Len("<urn:value>"), value_end - (pos_name + PBSystemFunctions.Len("<urn:value>")));
                                                                    doc_cont_url = PBSystemFunctions.Mid(doc_cont_url, value_end + PBSystemFunctions.Len("</urn:value>"));
                                                                    meta_count++;
                                                                    ((c__doc_meta_data)((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata[((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata.Extend((int)meta_count)]).meta_tag = tag_name;
                                                                    ((c__doc_meta_data)((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata[((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata.Extend((int)meta_count)]).meta_data = new_resp;
                                                                }
                                                            }
                                                            
                                                        }
                                                        else
                                                        {
                                                            // One entry is recorded for an empty property, so
                                                            // the tag still shows up in the metadata list.
                                                            meta_count++;
                                                            ((c__doc_meta_data)((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata[((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata.Extend((int)meta_count)]).meta_tag = tag_name;
                                                            ((c__doc_meta_data)((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata[((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata.Extend((int)meta_count)]).meta_data = new_resp;
                                                        }
                                                    }
                                                    
                                                    // Matches the property name in any case.
                                                    // document_url becomes the last value read, or empty
                                                    // when the property has no value or no closing tag.
                                                    if (PBSystemFunctions.Upper(tag_name) == "NAVIGATE")
                                                    {
                                                        
                                                        ((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_url = new_resp;
                                                    }
                                                }
                                            }
                                        }
                                        
                                        // Accessors are read after the properties and added to the
                                        // same metadata list, continuing from the current
                                        // meta_count.
                                        pos_acc_start = PBSystemFunctions.Pos(part_resp, "<urn:accessors>");
                                        pos_acc_end = PBSystemFunctions.Pos(part_resp, "</urn:accessors>");
                                        // Everything from just past "<urn:accessors>" to the end
                                        // of this object is scanned for accessors.
                                        accessor_arr = PBSystemFunctions.Mid(part_resp, pos_acc_start + PBSystemFunctions.Len("<urn:accessors>"));
                                        
                                        pos_acc_end = 0;
                                        pos_acc_start = 1;
                                        while (pos_acc_start > 0)
                                        {
                                            
                                            new_resp = "";
                                            tag_name = "";
                                            
                                            // Each accessor's name is read from the first "name="
                                            // up to the first '>'. The loop ends when no "name="
                                            // is left.
                                            pos_acc_start = PBSystemFunctions.Pos(accessor_arr, "name=");
                                            pos_acc_end = PBSystemFunctions.Pos(accessor_arr, ">");
                                            
                                            if (pos_acc_start > 0)
                                            {
                                                
                                                tag_name = PBSystemFunctions.Mid(accessor_arr, pos_acc_start + PBSystemFunctions.Len("name="), pos_acc_end - (pos_acc_start + PBSystemFunctions.Len("name=")));
                                                // The quoted value 'name="Owner"' first gives
                                                // '"Owner"' and then Owner, with both quotes removed
                                                // by starting at 2 and taking the length minus 2.
                                                tag_name = PBSystemFunctions.Mid(tag_name, 2, PBSystemFunctions.Len(tag_name) - 2);
                                                
                                                pos_acc_close = PBSystemFunctions.Pos(accessor_arr, "</urn:accessor>");
                                                
                                                // The accessor's value is the text between the '>'
                                                // that ends its opening tag and "</urn:accessor>".
                                                new_resp = PBSystemFunctions.Mid(accessor_arr, pos_acc_end + 1, pos_acc_close - pos_acc_end - 1);
                                                // Cuts past this accessor, so the next "name=" and
                                                // '>' searches find the next one.
                                                accessor_arr = PBSystemFunctions.Mid(accessor_arr, pos_acc_close + PBSystemFunctions.Len("</urn:accessor>"));
                                                
                                                meta_count++;
                                                
                                                ((c__doc_meta_data)((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata[((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata.Extend((int)meta_count)]).meta_tag = tag_name;
                                                ((c__doc_meta_data)((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata[((c__document_details)rcode.doc_dets[rcode.doc_dets.Extend((int)pos_temp)]).document_metadata.Extend((int)meta_count)]).meta_data = new_resp;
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
        else
        {
            
            // When the service is not available, no request is sent and the caller gets the
            // availability status and message unchanged.
            rcode.ws_status = work_ws_resp.ws_status;
            rcode.ws_message = work_ws_resp.ws_message;
        }
        
        // On success the list holds one entry per document added. Its metadata holds properties in
        // reply order first, followed by accessors.
        return rcode;
    }

    #endregion
}
