/*
 * Lists documents from a content repository in two rounds of GET calls, finding each value by
 * searching the XML reply as text with Pos and Mid. The first round asks each given object for its
 * children filtered by t1foldertype and collects each child's objectId. The second round asks each
 * collected id for its children and, for each child that has a documentId, queues seven tag/value
 * pairs in the shared instance arrays istr_mt and istr_md. After each folder the queued pairs are
 * copied into one new document_details entry and the arrays are cleared. The second round can only
 * start once the first has filled the folder id list.
 */
#pragma warning disable 109

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_ecm : PBNonVisualObject
{
    #region instance functions

    /// <summary>
    /// Returns a new document list whose doc_dets has one entry per folder that answered without
    /// errorResult, or no entries when obj_id is empty or nothing matched.
    /// </summary>
    [PBFunction(Name = "of_get_doc_sets", Modifier = PBModifier.Public, FunctionType = PBFunctionType.Function)]
    public virtual c__document_list of_get_doc_sets([PBArray(typeof(PBString))] PBUnboundedStringArray name, [PBArray(typeof(PBString))] PBUnboundedStringArray obj_id)
    {
        // Declarations

        PBLong ll_pos = default(PBLong);
        PBLong ll_pos2 = default(PBLong);
        PBLong ll_pos3 = default(PBLong);
        PBLong ll_pos4 = default(PBLong);
        // Counts folder entries in ldsa_doc_dets; it is only ever incremented, so it doubles as
        // the index of the entry being filled.
        PBLong ll_doc_count = default(PBLong);
        PBLong ll_pos6 = default(PBLong);
        PBLong ll_row = default(PBLong);
        // Number of folder ids gathered so far in lstra_folder_id during the first round.
        PBLong ll_count3 = default(PBLong);
        // Number of tag/value pairs queued in istr_mt and istr_md for the current folder; it grows
        // by seven for each document and is reset after the folder is packed.
        PBLong ll_count4 = default(PBLong);
        PBString ls_url = default(PBString);
        PBString ls_output = default(PBString);
        PBString ls_temp = default(PBString);
        PBString ls_temp2 = default(PBString);
        PBString ls_document_desc = default(PBString);
        PBString ls_document_user = default(PBString);
        PBString ls_document_date = default(PBString);
        PBString ls_folder_type = default(PBString);
        PBString ls_folder_path = default(PBString);
        PBString ls_registered = default(PBString);
        PBString ls_folder_id = default(PBString);
        PBString ls_obj = default(PBString);
        PBString ls_obj2 = default(PBString);
        // Filled by the first round and read by the second; the second loop's bound comes from
        // this array's upper bound.
        PBUnboundedStringArray lstra_folder_id = new PBUnboundedStringArray();
        // Never filled, so assigning it empties the shared metadata arrays between folders.
        PBUnboundedStringArray lstra_null = new PBUnboundedStringArray();
        c__st_rs_web_service lst_rs_web_service;
        // One request structure serves every call; the loop sets all six fields before each call,
        // so no value from an earlier request leaks into the next.
        lst_rs_web_service = (c__st_rs_web_service)GetSession().CreateInstance(typeof(c__st_rs_web_service));
        c__document_list lst_doc_list;
        lst_doc_list = (c__document_list)GetSession().CreateInstance(typeof(c__document_list));
        // Collects one document_details per folder until it is copied into the returned list at
        // the end.
        PBUnboundedArray ldsa_doc_dets = new PBUnboundedArray(typeof(c__document_details));
        ll_row = (PBLong)((PBInt)1);
        // PowerBuilder arrays start at 1 and UpperBound is 0 for an empty array, so an empty
        // obj_id skips this round and leaves no folder ids.
        for (; ll_row <= PBSystemFunctions.UpperBound((PBAny)(obj_id)); ll_row += 1)
        {
            // URL is base plus repository plus the children query for this object; the filter
            // limits the reply to children of the t1foldertype kind.
            ls_url = istr_url + istr_repository + (PBString)"/children/?id=" + (PBString)(((PBArray)obj_id)[ll_row]) + (PBString)"&filter=t1foldertype";
            lst_rs_web_service.a_mode = (PBString)"GET";
            lst_rs_web_service.a_url = ls_url;
            lst_rs_web_service.a_arguments = (PBString)"";
            lst_rs_web_service.a_xml = (PBString)"";
            lst_rs_web_service.a_type = (PBString)"DOCUMENT";
            lst_rs_web_service.a_web_service = (PBString)"";
            ls_temp = c__f_rs_web_service_call.f_rs_web_service_call(lst_rs_web_service);
            // Any response containing "ERROR" skips the object. This check is case-sensitive,
            // unlike the one in the second pass, which looks for the "errorResult" mark of a
            // failed call.
            ll_pos = PBSystemFunctions.Pos(ls_temp, (PBString)"ERROR");
            if (ll_pos == (PBLong)((PBInt)0))
            {
                ls_output = ls_temp;
                // Starting at 1 makes the scan loop run at least once; it stops when no further
                // object start tag is found.
                ll_pos2 = (PBLong)((PBInt)1);
                ll_pos4 = (PBLong)((PBInt)1);
                for (; ll_pos2 != (PBLong)((PBInt)0); )
                {
                    // Both tag positions are taken from the same remaining text, so ll_pos3 marks
                    // where the current object ends and the step at the loop's end can drop it.
                    ll_pos2 = PBSystemFunctions.Pos(ls_output, (PBString)"<cmisra:object>");
                    ll_pos3 = PBSystemFunctions.Pos(ls_output, (PBString)"</cmisra:object>");
                    if (ll_pos2 > (PBLong)((PBInt)0))
                    {
                        ls_temp2 = ls_output;
                        ll_pos4 = PBSystemFunctions.Pos(ls_temp2, (PBString)"<cmis:properties>");
                        if (ll_pos4 > (PBLong)((PBInt)0))
                        {
                            ls_document_desc = (PBString)"";
                            ls_obj = (PBString)"";
                            ls_document_user = (PBString)"";
                            ls_document_date = (PBString)"";
                            ll_pos = PBSystemFunctions.Pos(ls_temp2, (PBString)"</cmis:properties>");
                            // Cuts the text off at the closing properties tag, so the property
                            // searches below stay inside this object's properties and cannot match
                            // a later object.
                            ls_obj = PBSystemFunctions.Left(ls_temp2, ll_pos + PBSystemFunctions.Len((PBString)"<cmis:properties>"));
                            ls_temp2 = PBSystemFunctions.Mid(ls_temp2, ll_pos + PBSystemFunctions.Len((PBString)"<cmis:properties>"));
                            ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\">");
                            // Skips past the objectId property's opening tag, so the next value
                            // tag found belongs to that property.
                            ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\">"));
                            ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                            ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                            ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                            // Takes the text up to the closing value tag; for example
                            // "F12</cmis:value>" gives a closing position of 4 and a value of
                            // Mid(...,1,3) = "F12".
                            ls_document_desc = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                            ll_count3 += 1;
                            // Indexing with Extend grows the array to the new count before the
                            // slot is written, so ids are appended in reply order.
                            lstra_folder_id[lstra_folder_id.Extend((Int32)(ll_count3))] = ls_document_desc;
                        }
                    }
                    // Drops everything through the current object's closing tag so the next pass
                    // finds the following object; once no start tag remains, ll_pos2 is 0 and the
                    // loop ends.
                    ls_output = PBSystemFunctions.Mid(ls_output, ll_pos3 + PBSystemFunctions.Len((PBString)"</cmisra:object>"));
                }
            }
        }
        ll_row = (PBLong)((PBInt)1);
        // Second round: it walks every folder id from the first round, in the order they were
        // collected.
        for (; ll_row <= PBSystemFunctions.UpperBound((PBAny)(lstra_folder_id)); ll_row += 1)
        {
            ls_folder_id = (PBString)(((PBArray)lstra_folder_id)[ll_row]);
            // Unlike the first round, no filter is added, so every child of the folder comes back.
            ls_url = istr_url + istr_repository + (PBString)"/children/?id=" + ls_folder_id;
            lst_rs_web_service.a_mode = (PBString)"GET";
            lst_rs_web_service.a_url = ls_url;
            lst_rs_web_service.a_arguments = (PBString)"";
            lst_rs_web_service.a_xml = (PBString)"";
            lst_rs_web_service.a_type = (PBString)"DOCUMENT";
            lst_rs_web_service.a_web_service = (PBString)"";
            ls_temp = c__f_rs_web_service_call.f_rs_web_service_call(lst_rs_web_service);
            // f_rs_web_service_call marks a failed call with "errorResult"; only that skips the
            // folder, not a document whose metadata merely contains the word error.
            ll_pos = PBSystemFunctions.Pos(ls_temp, (PBString)"errorResult");
            if (ll_pos == (PBLong)((PBInt)0))
            {
                ls_output = ls_temp;
                // Set to 1 for the same reason as in the first round, so the scan runs until no
                // object start tag is left.
                ll_pos2 = (PBLong)((PBInt)1);
                ll_pos4 = (PBLong)((PBInt)1);
                for (; ll_pos2 != (PBLong)((PBInt)0); )
                {
                    ll_pos2 = PBSystemFunctions.Pos(ls_output, (PBString)"<cmisra:object>");
                    ll_pos3 = PBSystemFunctions.Pos(ls_output, (PBString)"</cmisra:object>");
                    if (ll_pos2 > (PBLong)((PBInt)0))
                    {
                        ls_temp2 = ls_output;
                        ll_pos4 = PBSystemFunctions.Pos(ls_temp2, (PBString)"<cmis:properties>");
                        if (ll_pos4 > (PBLong)((PBInt)0))
                        {
                            ls_document_desc = (PBString)"";
                            ls_document_user = (PBString)"";
                            ls_document_date = (PBString)"";
                            ll_pos = PBSystemFunctions.Pos(ls_temp2, (PBString)"</cmis:properties>");
                            // As in the first round, the properties block is isolated so each
                            // property lookup only sees this object's values.
                            ls_obj = PBSystemFunctions.Left(ls_temp2, ll_pos + PBSystemFunctions.Len((PBString)"<cmis:properties>"));
                            ls_temp2 = PBSystemFunctions.Mid(ls_temp2, ll_pos + PBSystemFunctions.Len((PBString)"<cmis:properties>"));
                            // Keeps an untouched copy of the properties block; every later lookup
                            // restarts from ls_obj2 because ls_obj is consumed while reading the
                            // documentId.
                            ls_obj2 = ls_obj;
                            ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\">");
                            ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\">"));
                            ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                            ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                            ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                            // ls_document_user holds the documentId value here; it is reused for
                            // the author further down.
                            ls_document_user = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                            // Only objects whose extracted documentId is non-empty queue metadata;
                            // other children of the folder add nothing.
                            if (ls_document_user != (PBString)(""))
                            {
                                ll_count4 += 1;
                                // istr_mt and istr_md grow in step at the same index, so a tag and
                                // its value always share a position.
                                istr_mt[istr_mt.Extend((Int32)(ll_count4))] = (PBString)"DocumentID";
                                istr_md[istr_md.Extend((Int32)(ll_count4))] = ls_document_user;
                                ls_document_desc = (PBString)"";
                                // Each optional property is reset to an empty string first, so a
                                // document without it still queues the tag with an empty value,
                                // and every document adds all seven pairs in the same order.
                                ll_pos4 = PBSystemFunctions.Pos(ls_obj2, (PBString)"<cmis:propertyString propertyDefinitionId=\"cmis:precis\" localName=\"Precis\" displayName=\"cmis:precis\" queryName=\"cmis:precis\">");
                                if (ll_pos4 > (PBLong)((PBInt)0))
                                {
                                    ls_obj = PBSystemFunctions.Mid(ls_obj2, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyString propertyDefinitionId=\"cmis:precis\" localName=\"Precis\" displayName=\"cmis:precis\" queryName=\"cmis:precis\">"));
                                    ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                                    ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                                    ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                                    ls_document_desc = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                                }
                                // The Description pair takes the precis value, or an empty string
                                // when the precis property is absent.
                                ll_count4 += 1;
                                istr_mt[istr_mt.Extend((Int32)(ll_count4))] = (PBString)"Description";
                                istr_md[istr_md.Extend((Int32)(ll_count4))] = ls_document_desc;
                                ls_document_user = (PBString)"";
                                ll_pos4 = PBSystemFunctions.Pos(ls_obj2, (PBString)"<cmis:propertyString propertyDefinitionId=\"cmis:author\" localName=\"Author\" displayName=\"cmis:author\" queryName=\"cmis:author\">");
                                if (ll_pos4 > (PBLong)((PBInt)0))
                                {
                                    ls_obj = PBSystemFunctions.Mid(ls_obj2, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyString propertyDefinitionId=\"cmis:author\" localName=\"Author\" displayName=\"cmis:author\" queryName=\"cmis:author\">"));
                                    ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                                    ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                                    ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                                    ls_document_user = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                                }
                                // The Author pair takes the author property's value.
                                ll_count4 += 1;
                                istr_mt[istr_mt.Extend((Int32)(ll_count4))] = (PBString)"Author";
                                istr_md[istr_md.Extend((Int32)(ll_count4))] = ls_document_user;
                                ls_document_date = (PBString)"";
                                // The Created Date pair takes the documentDate value exactly as it
                                // appears in the reply, with no date conversion.
                                ll_pos4 = PBSystemFunctions.Pos(ls_obj2, (PBString)"<cmis:propertyDateTime propertyDefinitionId=\"cmis:documentDate\" localName=\"DocDate\" displayName=\"cmis:documentDate\" queryName=\"cmis:documentDate\">");
                                if (ll_pos4 > (PBLong)((PBInt)0))
                                {
                                    ls_obj = PBSystemFunctions.Mid(ls_obj2, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyDateTime propertyDefinitionId=\"cmis:documentDate\" localName=\"DocDate\" displayName=\"cmis:documentDate\" queryName=\"cmis:documentDate\">"));
                                    ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                                    ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                                    ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                                    ls_document_date = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                                }
                                ll_count4 += 1;
                                istr_mt[istr_mt.Extend((Int32)(ll_count4))] = (PBString)"Created Date";
                                istr_md[istr_md.Extend((Int32)(ll_count4))] = ls_document_date;
                                ls_folder_type = (PBString)"";
                                ls_obj = ls_obj2;
                                // The Class pair takes the classId value, kept as text.
                                ll_pos4 = PBSystemFunctions.Pos(ls_obj2, (PBString)"<cmis:propertyInteger propertyDefinitionId=\"cmis:classId\" localName=\"cmis:classId\" displayName=\"cmis:classId\" queryName=\"cmis:classId\">");
                                if (ll_pos4 > (PBLong)((PBInt)0))
                                {
                                    ls_obj = PBSystemFunctions.Mid(ls_obj2, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyInteger propertyDefinitionId=\"cmis:classId\" localName=\"cmis:classId\" displayName=\"cmis:classId\" queryName=\"cmis:classId\">"));
                                    ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                                    ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                                    ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                                    ls_folder_type = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                                }
                                ll_count4 += 1;
                                istr_mt[istr_mt.Extend((Int32)(ll_count4))] = (PBString)"Class";
                                istr_md[istr_md.Extend((Int32)(ll_count4))] = ls_folder_type;
                                ls_folder_path = (PBString)"";
                                ls_obj = ls_obj2;
                                ll_pos4 = PBSystemFunctions.Pos(ls_obj2, (PBString)"<cmis:propertyString propertyDefinitionId=\"cmis:path\" localName=\"Path\" displayName=\"Path\" queryName=\"cmis:path\">");
                                if (ll_pos4 > (PBLong)((PBInt)0))
                                {
                                    ls_obj = PBSystemFunctions.Mid(ls_obj2, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyString propertyDefinitionId=\"cmis:path\" localName=\"Path\" displayName=\"Path\" queryName=\"cmis:path\">"));
                                    ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                                    ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                                    ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                                    ls_folder_path = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                                }
                                // Record Num is the first segment of the path: "/R42/file.pdf"
                                // becomes "R42/file.pdf" after the first character is dropped, the
                                // slash is found at 4, and Mid(...,1,3) yields "R42".
                                ls_folder_path = PBSystemFunctions.Mid(ls_folder_path, (PBLong)((PBInt)2));
                                ll_pos4 = PBSystemFunctions.Pos(ls_folder_path, (PBString)"/");
                                ls_folder_path = PBSystemFunctions.Mid(ls_folder_path, (PBLong)((PBInt)1), ll_pos4 - (PBLong)((PBInt)1));
                                ll_count4 += 1;
                                istr_mt[istr_mt.Extend((Int32)(ll_count4))] = (PBString)"Record Num";
                                istr_md[istr_md.Extend((Int32)(ll_count4))] = ls_folder_path;
                                ls_registered = (PBString)"";
                                ls_obj = ls_obj2;
                                // The Registered pair takes the boolean's text exactly as given in
                                // the reply.
                                ll_pos4 = PBSystemFunctions.Pos(ls_obj2, (PBString)"<cmis:propertyBoolean propertyDefinitionId=\"cmis:registered\" localName=\"Registered\" displayName=\"cmis:registered\" queryName=\"cmis:registered\">");
                                if (ll_pos4 > (PBLong)((PBInt)0))
                                {
                                    ls_obj = PBSystemFunctions.Mid(ls_obj2, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:propertyBoolean propertyDefinitionId=\"cmis:registered\" localName=\"Registered\" displayName=\"cmis:registered\" queryName=\"cmis:registered\">"));
                                    ll_pos4 = PBSystemFunctions.Pos(ls_obj, (PBString)"<cmis:value>");
                                    ls_obj = PBSystemFunctions.Mid(ls_obj, ll_pos4 + PBSystemFunctions.Len((PBString)"<cmis:value>"));
                                    ll_pos = PBSystemFunctions.Pos(ls_obj, (PBString)"</cmis:value>");
                                    ls_registered = PBSystemFunctions.Mid(ls_obj, (PBLong)((PBInt)1), ll_pos - (PBLong)((PBInt)1));
                                }
                                ll_count4 += 1;
                                istr_mt[istr_mt.Extend((Int32)(ll_count4))] = (PBString)"Registered";
                                istr_md[istr_md.Extend((Int32)(ll_count4))] = ls_registered;
                            }
                        }
                    }
                    // Advances past this object whether or not it had properties or a documentId.
                    ls_output = PBSystemFunctions.Mid(ls_output, ll_pos3 + PBSystemFunctions.Len((PBString)"</cmisra:object>"));
                }
                // One entry is added per folder, even when no child queued metadata; in that case
                // the entry stays empty.
                ll_doc_count += 1;
                // Copies every queued pair into the entry's metadata, so all documents found in
                // this folder end up in this single entry.
                for (ll_pos6 = (PBLong)((PBInt)1); ll_pos6 <= PBSystemFunctions.UpperBound((PBAny)(istr_md)); ll_pos6 += 1)
                {
                    ((c__doc_meta_data)(((PBArray)((c__document_details)(((PBArray)ldsa_doc_dets)[ldsa_doc_dets.Extend((Int32)(ll_doc_count))])).document_metadata)[((c__document_details)(((PBArray)ldsa_doc_dets)[ldsa_doc_dets.Extend((Int32)(ll_doc_count))])).document_metadata.Extend((Int32)(ll_pos6))])).meta_tag = (PBString)(istr_mt[ll_pos6]);
                    ((c__doc_meta_data)(((PBArray)((c__document_details)(((PBArray)ldsa_doc_dets)[ldsa_doc_dets.Extend((Int32)(ll_doc_count))])).document_metadata)[((c__document_details)(((PBArray)ldsa_doc_dets)[ldsa_doc_dets.Extend((Int32)(ll_doc_count))])).document_metadata.Extend((Int32)(ll_pos6))])).meta_data = (PBString)(istr_md[ll_pos6]);
                    // When the folder has several documents, each later DocumentID overwrites
                    // document_id, so the entry keeps the last document's id, and document_url is
                    // set to an empty string.
                    if ((PBString)(istr_mt[ll_pos6]) == (PBString)"DocumentID")
                    {
                        ((c__document_details)(((PBArray)ldsa_doc_dets)[ldsa_doc_dets.Extend((Int32)(ll_doc_count))])).document_id = (PBString)(istr_md[ll_pos6]);
                        ((c__document_details)(((PBArray)ldsa_doc_dets)[ldsa_doc_dets.Extend((Int32)(ll_doc_count))])).document_url = (PBString)("");
                    }
                    // The same last-one-wins rule applies to document_desc, which ends up holding
                    // the last document's precis.
                    if ((PBString)(istr_mt[ll_pos6]) == (PBString)"Description")
                    {
                        ((c__document_details)(((PBArray)ldsa_doc_dets)[ldsa_doc_dets.Extend((Int32)(ll_doc_count))])).document_desc = (PBString)(istr_md[ll_pos6]);
                    }
                }
                // Clearing the shared arrays and the pair counter here keeps one folder's metadata
                // out of the next folder's entry, since the copy loop reads up to the arrays' full
                // upper bound.
                istr_header = (PBString)"";
                ll_pos6 = (PBLong)((PBInt)0);
                istr_mt.AssignFrom(lstra_null);
                istr_md.AssignFrom(lstra_null);
                ll_count4 = (PBLong)((PBInt)0);
            }
        }
        // Copies the collected entries into the list object that the caller receives.
        lst_doc_list.doc_dets.AssignFrom(ldsa_doc_dets);
        return lst_doc_list;
    }
    #endregion instance functions
}
