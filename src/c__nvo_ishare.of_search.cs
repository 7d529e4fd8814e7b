/*
 * Searches a remote document service for documents linked to a numeric entity key and builds a
 * c__document_list from the XML text that comes back. After an availability check through
 * of_chk_available, it maps the search type to an entity type and sends a search request. It reads
 * the search id and result count from that response, then sends a fetch request for the whole
 * result range. The fetched response is scanned with string position and substring calls rather
 * than an XML parser: each object yields a document id and description, then one metadata entry
 * per property value and per accessor. Failures found in either response, or a failed availability
 * check, set ws_status to -1 with a message; the other early exits return the list with no
 * entries.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

    public partial class c__nvo_ishare : PBNonVisualObject
    {
        /// <summary>
        /// of_search hands back the c__document_list created below on every path; callers tell
        /// outcomes apart by ws_status, which this method sets to -1 only on failure, and by how
        /// many entries doc_dets holds.
        /// </summary>
        [PBFunction("of_search", PBModifier.Public)]
        public virtual c__document_list of_search(PBString user_id, PBString search_param, PBString search_type)
        {
            PBLong error_pos = PBLong.DefaultValue;
            PBLong start_pos = PBLong.DefaultValue;
            PBLong end_pos = PBLong.DefaultValue;
            PBLong props_pos = PBLong.DefaultValue;
            PBLong object_end_pos = PBLong.DefaultValue;
            // doc_count and meta_count are the indexes of the current document in doc_dets and of
            // its current metadata entry; both are incremented before use, so the first document
            // and each document's first metadata entry land at index 1.
            PBLong doc_count = PBLong.DefaultValue;
            PBLong prop_pos = PBLong.DefaultValue;
            PBLong tag_end_pos = PBLong.DefaultValue;
            PBLong value_pos = PBLong.DefaultValue;
            PBLong value_end_pos = PBLong.DefaultValue;
            PBLong meta_count = PBLong.DefaultValue;
            PBLong accessor_pos = PBLong.DefaultValue;
            PBLong accessor_tag_end = PBLong.DefaultValue;
            PBLong accessor_end_pos = PBLong.DefaultValue;
            PBString web_server = PBString.DefaultValue;
            PBString login_message = PBString.DefaultValue;
            PBString entity_key = PBString.DefaultValue;
            PBString entity_type = PBString.DefaultValue;
            PBString dummy_val = PBString.DefaultValue;
            PBString query = PBString.DefaultValue;
            PBString response = PBString.DefaultValue;
            PBString request_body = PBString.DefaultValue;
            PBString search_id = PBString.DefaultValue;
            PBString num_results = PBString.DefaultValue;
            PBString remaining = PBString.DefaultValue;
            PBString document_id = PBString.DefaultValue;
            PBString object_xml = PBString.DefaultValue;
            PBString document_desc = PBString.DefaultValue;
            PBString meta_value = PBString.DefaultValue;
            PBString meta_tag = PBString.DefaultValue;
            PBString property_xml = PBString.DefaultValue;
            PBString accessors_xml = PBString.DefaultValue;
            PBBoolean success = PBBoolean.DefaultValue;
            // Created before any check so that every return, including the error returns deep
            // inside the nested blocks, hands back this same object.
            c__document_list doc_list = (c__document_list)PBSession.CurrentSession.CreateInstance(typeof(c__document_list));
            c__ws_result ws_result = (c__ws_result)PBSession.CurrentSession.CreateInstance(typeof(c__ws_result));
            // A ws_status of 0 from of_chk_available lets the search proceed; any other value goes
            // to the login-message branch at the end.
            ws_result = PBSystemFunctions.PBClone(this.of_chk_available());
            if (!((ws_result.ws_status == new PBInt(0)) == false))
            {
                entity_key = search_param;
                entity_type = new PBString("");
                // Only a numeric search_param is searched for; anything else skips all requests
                // and returns the list with no entries and no status set here.
                if (!(PBSystemFunctions.IsNumber(entity_key) == false))
                {
                    // The value read here is the base that "/search?" and later "/fetchsearch?"
                    // are appended to.
                    web_server = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebServer"), new PBString("docserver.example"));
                    dummy_val = PBSystemFunctions.String(PBSystemFunctions.Rand(new PBInt(32700)));
                    // The search type is upper-cased before comparing, so "address" and "Address"
                    // both give entity type address; any type other than the three listed leaves
                    // entity_type empty.
                    if (PBSystemFunctions.Upper(search_type) == new PBString("CORRESPONDENT"))
                    {
                        entity_type = new PBString("customer");
                    }
                    else
                    {
                        if (PBSystemFunctions.Upper(search_type) == new PBString("ADDRESS"))
                        {
                            entity_type = new PBString("address");
                        }
                        else
                        {
                            if (PBSystemFunctions.Upper(search_type) == new PBString("REQUEST"))
                            {
                                entity_type = new PBString("request");
                            }
                        }
                    }
                    // An empty entity_type skips both requests and returns the list with no
                    // entries.
                    if (!(entity_type == (PBString)""))
                    {
                        // web_server keeps this search path until the fetch step replaces it with
                        // the fetch path.
                        web_server = web_server + (PBString)"/search?";
                        // For search_type "request" and search_param "42", the query becomes
                        // objecttypes=document&entitytype=request&entitykey=42.
                        query = (PBString)"objecttypes=document&entitytype=" + entity_type + (PBString)"&entitykey=" + entity_key;
                        // A fresh random number is appended as dummyVal to vary the query string
                        // from one call to the next; the same value is reused for the fetch
                        // request.
                        dummy_val = PBSystemFunctions.String(PBSystemFunctions.Rand(new PBInt(32700)));
                        if (!(PBSystemFunctions.IsNull(dummy_val) | dummy_val == (PBString)""))
                        {
                            query = query + (PBString)"&dummyVal=" + dummy_val;
                        }
                        // request_body is never assigned in this method, so both GET calls pass
                        // its default value; the response is handled purely as text.
                        response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), web_server, query, request_body, new PBString("DOCUMENT"), new PBString(""));
                        // Either failure marker counts as an error; the second is only looked for
                        // when the first is absent, and a hit returns at once with status -1 and
                        // the raw response in the message.
                        error_pos = PBSystemFunctions.Pos(response, new PBString("<urn:failure"));
                        if (error_pos == new PBInt(0))
                        {
                            error_pos = PBSystemFunctions.Pos(response, new PBString("<tns:errorResult"));
                        }
                        if (error_pos > new PBInt(0))
                        {
                            doc_list.ws_status = new PBInt(-1);
                            doc_list.ws_message = new PBString("Error searching for document in Objective: ") + response;
                            return doc_list;
                        }
                        // The search id is the text between the opening and closing searchId tags:
                        // it starts at the opening tag's position plus its 14 characters, and its
                        // length is the closing tag's position minus that start, so an opening tag
                        // at 10 and a closing tag at 30 give 6 characters from 24.
                        start_pos = PBSystemFunctions.Pos(response, new PBString("<urn:searchId>"));
                        end_pos = PBSystemFunctions.Pos(response, new PBString("</urn:searchId>"));
                        search_id = PBSystemFunctions.Mid(response, start_pos + PBSystemFunctions.Len(new PBString("<urn:searchId>")), end_pos - (start_pos + PBSystemFunctions.Len(new PBString("<urn:searchId>"))));
                        start_pos = new PBInt(0);
                        end_pos = new PBInt(0);
                        // The result count is cut out the same way and kept as a string.
                        start_pos = PBSystemFunctions.Pos(response, new PBString("<urn:numresults>"));
                        end_pos = PBSystemFunctions.Pos(response, new PBString("</urn:numresults>"));
                        num_results = PBSystemFunctions.Mid(response, start_pos + PBSystemFunctions.Len(new PBString("<urn:numresults>")), end_pos - (start_pos + PBSystemFunctions.Len(new PBString("<urn:numresults>"))));
                        // The comparison is textual, so only the exact text "0" skips the fetch;
                        // zero results return the empty list without a status being set.
                        if (num_results != new PBString("0"))
                        {
                            // The last eight characters, "/search?", are cut off and
                            // "/fetchsearch?" appended, so a base ending X/search? becomes
                            // X/fetchsearch?.
                            web_server = PBSystemFunctions.Left(web_server, PBSystemFunctions.Len(web_server) - PBSystemFunctions.Len(new PBString("/search?"))) + (PBString)"/fetchsearch?";
                            query = new PBString("");
                            // Asks for the whole result set in one call, for example
                            // searchId=abc&rangestart=0&rangeend=5&closeresultset=true when five
                            // results were reported.
                            query = new PBString("searchId=") + search_id + new PBString("&rangestart=0&rangeend=") + num_results + new PBString("&closeresultset=true");
                            if (!(PBSystemFunctions.IsNull(dummy_val) | dummy_val == (PBString)""))
                            {
                                query = query + (PBString)"&dummyVal=" + dummy_val;
                            }
                            response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), web_server, query, request_body, new PBString("DOCUMENT"), new PBString(""));
                            // Same two failure markers as the search step, checked in the opposite
                            // order; a hit returns with status -1.
                            error_pos = PBSystemFunctions.Pos(response, new PBString("<tns:errorResult"));
                            if (error_pos == new PBInt(0))
                            {
                                error_pos = PBSystemFunctions.Pos(response, new PBString("<urn:failure"));
                            }
                            if (error_pos > new PBInt(0))
                            {
                                doc_list.ws_status = new PBInt(-1);
                                doc_list.ws_message = new PBString("Error searching for document in Objective: ") + response;
                                return doc_list;
                            }
                            if (error_pos == new PBInt(0))
                            {
                                // remaining is consumed from the front as each object is read;
                                // start_pos begins at 1 only to enter the loop, which ends once no
                                // further object marker is found.
                                remaining = response;
                                start_pos = new PBInt(1);
                                props_pos = new PBInt(1);
                                while (!(start_pos == new PBInt(0)))
                                {
                                    start_pos = PBSystemFunctions.Pos(remaining, new PBString("urn:object idObject="));
                                    if (start_pos > new PBInt(0))
                                    {
                                        remaining = PBSystemFunctions.Mid(remaining, start_pos + PBSystemFunctions.Len(new PBString("urn:object idObject=")));
                                        end_pos = PBSystemFunctions.Pos(remaining, new PBString(">"));
                                        // remaining now starts at the quoted id: for "D7"> the
                                        // first ">" is at 5, so Mid from 2 for 3 characters gives
                                        // D7" and the next line drops the trailing quote, leaving
                                        // D7.
                                        document_id = PBSystemFunctions.Mid(remaining, new PBInt(2), end_pos - new PBInt(2));
                                        document_id = PBSystemFunctions.Mid(document_id, new PBInt(1), PBSystemFunctions.Len(document_id) - new PBInt(1));
                                        // An object is read further only when a properties tag
                                        // appears somewhere after its id; otherwise the next pass
                                        // searches on from just past the id.
                                        props_pos = PBSystemFunctions.Pos(remaining, new PBString("<urn:properties>"));
                                        if (props_pos > new PBInt(0))
                                        {
                                            object_xml = new PBString("");
                                            // object_xml holds the current object up to and
                                            // including its closing tag, and remaining moves past
                                            // that tag so the next pass begins at the following
                                            // object.
                                            object_end_pos = PBSystemFunctions.Pos(remaining, new PBString("</urn:object>"));
                                            object_xml = PBSystemFunctions.Left(remaining, object_end_pos + PBSystemFunctions.Len(new PBString("</urn:object>")));
                                            remaining = PBSystemFunctions.Mid(remaining, object_end_pos + PBSystemFunctions.Len(new PBString("</urn:object>")));
                                            // The description is the first value after the
                                            // property named "name": for <urn:property
                                            // name="name"><urn:value>Letter</urn:value>,
                                            // document_desc becomes Letter, with object_end_pos
                                            // reused as the closing value tag's position inside
                                            // object_xml.
                                            props_pos = PBSystemFunctions.Pos(object_xml, new PBString("<urn:property name=\"name\">"));
                                            object_xml = PBSystemFunctions.Mid(object_xml, props_pos + PBSystemFunctions.Len(new PBString("<urn:property name=\"name\">")));
                                            props_pos = PBSystemFunctions.Pos(object_xml, new PBString("<urn:value>"));
                                            object_xml = PBSystemFunctions.Mid(object_xml, props_pos + PBSystemFunctions.Len(new PBString("<urn:value>")));
                                            object_end_pos = PBSystemFunctions.Pos(object_xml, new PBString("</urn:value>"));
                                            document_desc = PBSystemFunctions.Mid(object_xml, new PBInt(1), object_end_pos - new PBInt(1));
                                            // An entry is added only for a non-empty id;
                                            // meta_count restarts at 0 so each document's metadata
                                            // is numbered from 1.
                                            if (document_id != new PBString(""))
                                            {
                                                doc_count++;
                                                meta_count = new PBInt(0);
                                                doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_id = document_id;
                                                doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_desc = document_desc;
                                            }
                                            // Moving past the description's value makes the
                                            // property loop below start after it.
                                            object_xml = PBSystemFunctions.Mid(object_xml, object_end_pos + PBSystemFunctions.Len(new PBString("</urn:value>")));
                                            prop_pos = new PBInt(1);
                                            // Each remaining property becomes metadata; prop_pos
                                            // starts at 1 only to enter the loop, and object_xml
                                            // is cut past every property marker found, so the loop
                                            // ends when none is left.
                                            while (!(prop_pos == new PBInt(0)))
                                            {
                                                prop_pos = PBSystemFunctions.Pos(object_xml, new PBString("<urn:property name="));
                                                if (prop_pos > new PBInt(0))
                                                {
                                                    object_xml = PBSystemFunctions.Mid(object_xml, prop_pos + PBSystemFunctions.Len(new PBString("<urn:property name=")));
                                                    tag_end_pos = PBSystemFunctions.Pos(object_xml, new PBString(">"));
                                                    // For "author"> the first ">" is at 9, so this takes
                                                    // author" and the else branch drops the trailing
                                                    // quote.
                                                    meta_tag = PBSystemFunctions.Mid(object_xml, new PBInt(2), tag_end_pos - new PBInt(2));
                                                    // A self-closing property such as name="x"/> yields
                                                    // x"/, which contains the quote-slash pair; its tag
                                                    // is blanked and nothing is recorded for it.
                                                    if (PBSystemFunctions.Pos(meta_tag, new PBString("\"/")) > new PBInt(0))
                                                    {
                                                        meta_tag = new PBString("");
                                                    }
                                                    else
                                                    {
                                                        meta_tag = PBSystemFunctions.Mid(meta_tag, new PBInt(1), PBSystemFunctions.Len(meta_tag) - new PBInt(1));
                                                        // property_xml becomes the property body up to its
                                                        // closing tag and object_xml moves past that tag; a
                                                        // property with no closing tag records nothing.
                                                        value_pos = PBSystemFunctions.Pos(object_xml, new PBString("</urn:property>"));
                                                        meta_value = new PBString("");
                                                        if (value_pos > new PBInt(0))
                                                        {
                                                            property_xml = PBSystemFunctions.Mid(object_xml, new PBInt(1), value_pos - new PBInt(1));
                                                            object_xml = PBSystemFunctions.Mid(object_xml, value_pos + PBSystemFunctions.Len(new PBString("</urn:property>")));
                                                            value_pos = new PBInt(0);
                                                            // An empty-value tag records one entry for the
                                                            // property with an empty value; otherwise every
                                                            // value element is recorded as its own entry under
                                                            // the same tag.
                                                            value_pos = PBSystemFunctions.Pos(property_xml, new PBString("<urn:value/>"));
                                                            if (value_pos == new PBInt(0))
                                                            {
                                                                value_pos = new PBInt(1);
                                                                // For a body holding
                                                                // <urn:value>A</urn:value><urn:value>B</urn:value>,
                                                                // two entries follow, the tag with A and the tag
                                                                // with B; a body with no value element of either
                                                                // form records nothing.
                                                                while (!(value_pos == new PBInt(0)))
                                                                {
                                                                    meta_value = new PBString("");
                                                                    value_pos = PBSystemFunctions.Pos(property_xml, new PBString("<urn:value>"));
                                                                    if (value_pos != new PBInt(0))
                                                                    {
                                                                        value_end_pos = PBSystemFunctions.Pos(property_xml, new PBString("</urn:value>"));
                                                                        meta_value = PBSystemFunctions.Mid(property_xml, value_pos + PBSystemFunctions.Len(new PBString("<urn:value>")), value_end_pos - (value_pos + PBSystemFunctions.Len(new PBString("<urn:value>"))));
                                                                        property_xml = PBSystemFunctions.Mid(property_xml, value_end_pos + PBSystemFunctions.Len(new PBString("</urn:value>")));
                                                                        meta_count++;
                                                                        doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata[doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata.Extend((int)meta_count)].meta_tag = meta_tag;
                                                                        doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata[doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata.Extend((int)meta_count)].meta_data = meta_value;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                meta_count++;
                                                                doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata[doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata.Extend((int)meta_count)].meta_tag = meta_tag;
                                                                doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata[doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata.Extend((int)meta_count)].meta_data = meta_value;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Accessors are read from everything after the opening
                                            // accessors tag to the end of object_xml.
                                            accessor_pos = PBSystemFunctions.Pos(object_xml, new PBString("<urn:accessors>"));
                                            accessor_tag_end = PBSystemFunctions.Pos(object_xml, new PBString("</urn:accessors>"));
                                            accessors_xml = PBSystemFunctions.Mid(object_xml, accessor_pos + PBSystemFunctions.Len(new PBString("<urn:accessors>")));
                                            accessor_tag_end = new PBInt(0);
                                            accessor_pos = new PBInt(1);
                                            // Each accessor adds a metadata entry after the
                                            // property entries, continuing the same meta_count;
                                            // the loop stops when no further name= is found.
                                            while (!(accessor_pos == new PBInt(0)))
                                            {
                                                meta_value = new PBString("");
                                                meta_tag = new PBString("");
                                                accessor_pos = PBSystemFunctions.Pos(accessors_xml, new PBString("name="));
                                                accessor_tag_end = PBSystemFunctions.Pos(accessors_xml, new PBString(">"));
                                                if (accessor_pos > new PBInt(0))
                                                {
                                                    // The tag is the text between name= and the first
                                                    // ">", with the next line stripping both quotes, and
                                                    // the value is the text between that ">" and the
                                                    // closing accessor tag, so <urn:accessor
                                                    // name="Staff">Read</urn:accessor> records Staff
                                                    // with Read.
                                                    meta_tag = PBSystemFunctions.Mid(accessors_xml, accessor_pos + PBSystemFunctions.Len(new PBString("name=")), accessor_tag_end - (accessor_pos + PBSystemFunctions.Len(new PBString("name="))));
                                                    meta_tag = PBSystemFunctions.Mid(meta_tag, new PBInt(2), PBSystemFunctions.Len(meta_tag) - new PBInt(2));
                                                    accessor_end_pos = PBSystemFunctions.Pos(accessors_xml, new PBString("</urn:accessor>"));
                                                    meta_value = PBSystemFunctions.Mid(accessors_xml, accessor_tag_end + new PBInt(1), accessor_end_pos - accessor_tag_end - new PBInt(1));
                                                    // Cutting past the closing accessor tag makes the
                                                    // next search start at the following accessor.
                                                    accessors_xml = PBSystemFunctions.Mid(accessors_xml, accessor_end_pos + PBSystemFunctions.Len(new PBString("</urn:accessor>")));
                                                    meta_count++;
                                                    doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata[doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata.Extend((int)meta_count)].meta_tag = meta_tag;
                                                    doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata[doc_list.doc_dets[doc_list.doc_dets.Extend((int)doc_count)].document_metadata.Extend((int)meta_count)].meta_data = meta_value;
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
                // A failed availability check is reported with ws_status -1; a null message is
                // replaced by an empty string because concatenating a null in PowerBuilder yields
                // null and would lose the prefix.
                login_message = ws_result.ws_message;
                if (!(PBSystemFunctions.IsNull(login_message) == false))
                {
                    login_message = new PBString("");
                }
                doc_list.ws_status = new PBInt(-1);
                doc_list.ws_message = new PBString("Objective Login message: ") + login_message;
                success = new PBBoolean(false);
            }
            // Reached after a completed fetch or any of the silent skips; on these paths ws_status
            // is left as the list was created.
            return doc_list;
        }
    }
