/*
 * Looks up the documents linked to a request on a document-management web server and returns them
 * as a c__document_list. of_get_linked_docs first runs of_chk_available, then sends a search GET
 * and reads searchId and numresults from the XML reply. When there are results, it fetches them
 * all with a second GET. It parses the fetched text by hand with Pos and Mid, one urn:object at a
 * time, into document entries holding an id, a description, a URL and metadata pairs drawn from
 * properties and accessors. The two private helpers return the document or metadata entry at a
 * counter the parser increments before each use, so every field write for one item lands in the
 * same entry.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("nvo_objective", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_objective : PBNonVisualObject {

/// <summary>
/// Looks up the doc_dets entry through Extend at al_index and casts it to c__document_details. The
/// parser calls this again for every field it sets on one document.
/// </summary>
private c__document_details of_get_doc_details(c__document_list astr_doc_list, PBLong al_index) {
	return (c__document_details)((PBArray)astr_doc_list.doc_dets)[astr_doc_list.doc_dets.Extend((int)al_index)];
}

/// <summary>
/// Does the same for a document's document_metadata array, keyed by the per-document meta_counter.
/// </summary>
private c__doc_meta_data of_get_doc_meta(c__document_details astr_doc, PBLong al_index) {
	return (c__doc_meta_data)((PBArray)astr_doc.document_metadata)[astr_doc.document_metadata.Extend((int)al_index)];
}

[PBFunction("of_get_linked_docs", PBModifier.Public, PBFunctionType.Function)]
public virtual c__document_list of_get_linked_docs(PBString user_id, PBString request_id) {
#region Standard Initialization
PBLong pivot = new PBLong();
PBLong nFind = 0;
PBLong nTextStart = new PBLong();
PBLong nTextEnd = new PBLong();
PBLong result_count = new PBLong();
PBLong doc_counter = new PBLong();
PBLong nValueEnd = new PBLong();
PBLong meta_counter = new PBLong();
PBLong nMeta = new PBLong();
PBLong nMeta1 = new PBLong();
PBLong nMeta2 = new PBLong();
PBString entity_type = new PBString();
PBString entity_key = new PBString();
PBString properties = new PBString();
PBString lv_property_values = new PBString();
PBString lv_ws_soap = new PBString();
PBString lv_ws_target = new PBString();
PBString lv_linked_docs = new PBString();
PBString lv_search_id = new PBString();
PBString lv_web_server = new PBString();
PBString lv_get_url = new PBString();
PBString lv_doc_desc = new PBString();
PBString lv_meta_tag = new PBString();
PBString lv_meta_data = new PBString();
PBString lv_meta_entries = new PBString();
PBString page_counter = new PBString();
PBUnboundedStringArray object_id_array = new PBUnboundedStringArray();
PBBoolean object_found = false;
PBString lv_object_id = new PBString();
PBString lv_dummy_val = new PBString();

c__document_list lstr_doc_list = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));

c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

#endregion
// Only a ws_status of 0 from the availability check leads to any server call. Any other value goes
// straight to the else branch at the end.
lstr_result = PBSystemFunctions.PBClone(this.of_chk_available());
if (lstr_result.ws_status == 0) {
	entity_type = "request";
	entity_key = request_id;
	pivot = 100;
	// The search and fetch URLs are both built from the DocMgmt/WebServer ini value, which falls
	// back to the literal default.
	lv_web_server = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "WebServer", "docserver.example");
	lv_get_url = lv_web_server + "/search?";
	lv_ws_target = "objecttypes=document&entitytype=" + entity_type + "&entitykey=" + entity_key;
	// A random number from Rand(32700) is appended as dummyVal, so successive requests differ in
	// their query string.
	lv_dummy_val = PBSystemFunctions.String(PBSystemFunctions.Rand(32700));
	if (!PBSystemFunctions.IsNull(lv_dummy_val) & lv_dummy_val != "") {
		lv_ws_target= lv_ws_target + "&dummyVal=" + lv_dummy_val;
	} // and;

	lv_linked_docs = c__f_rs_web_service.f_rs_web_service("GET", lv_get_url, lv_ws_target, lv_ws_soap, "DOCUMENT", "");
	// If either error marker appears anywhere in the reply, the method stops with ws_status -1 and
	// puts the whole reply in ws_message; no partial list is returned.
	nFind = PBSystemFunctions.Pos(lv_linked_docs, "tns:errorResult");
	if (nFind == 0) {
		nFind = PBSystemFunctions.Pos(lv_linked_docs, "<urn:failure");
	} // and;

	if (nFind > 0) {
		lstr_doc_list.ws_status = -1;
		lstr_doc_list.ws_message = "Objective Error - " + lv_linked_docs;
		return lstr_doc_list;
	} // and;

	nFind = PBSystemFunctions.Pos(lv_linked_docs, "<urn:searchId>");
	nTextStart = PBSystemFunctions.Pos(lv_linked_docs, "</urn:searchId>");
	// Mid starts just past the open tag and stops before the close tag. For example, with the open
	// tag at 17 (14 characters long) and the close tag at 36, the id is characters 31 to 35.
	lv_search_id = PBSystemFunctions.Mid(lv_linked_docs, nFind + PBSystemFunctions.Len("<urn:searchId>"), nTextStart - (nFind + PBSystemFunctions.Len("<urn:searchId>")));
	nFind = 0;
	nTextStart = 0;
	nFind = PBSystemFunctions.Pos(lv_linked_docs, "<urn:numresults>");
	nTextStart = PBSystemFunctions.Pos(lv_linked_docs, "</urn:numresults>");
	page_counter = PBSystemFunctions.Mid(lv_linked_docs, nFind + PBSystemFunctions.Len("<urn:numresults>"), nTextStart - (nFind + PBSystemFunctions.Len("<urn:numresults>")));
	// A missing or empty count becomes "0", which skips the fetch and returns a list with no
	// documents.
	if (PBSystemFunctions.IsNull(page_counter) | page_counter == "") {
		page_counter = "0";
	} // and;

	if (page_counter != "0") {
		lv_linked_docs = lv_web_server + "/fetchsearch?";
		lv_ws_target = "";
		// The fetch asks for the whole range in one call: numresults 25 gives
		// rangestart=0&rangeend=25. lv_linked_docs holds the fetch URL first and then the reply.
		lv_ws_target = "searchId=" + lv_search_id + "&rangestart=0" + "&rangeend=" + page_counter + "&closeresultset=true";
		lv_dummy_val = PBSystemFunctions.String(PBSystemFunctions.Rand(32700));
		if (!PBSystemFunctions.IsNull(lv_dummy_val) & lv_dummy_val != "") {
			lv_ws_target= lv_ws_target + "&dummyVal=" + lv_dummy_val;
		} // and;

		// The first argument here is "GET", as in the search call.
		lv_linked_docs = c__f_rs_web_service.f_rs_web_service("GET", lv_linked_docs, lv_ws_target, lv_ws_soap, "DOCUMENT", "");
		nFind = PBSystemFunctions.Pos(lv_linked_docs, "<tns:errorResult");
		if (nFind == 0) {
			nFind = PBSystemFunctions.Pos(lv_linked_docs, "<urn:failure");
		} // and;

		if (nFind > 0) {
			lstr_doc_list.ws_status = -1;
			lstr_doc_list.ws_message = "Objective Error - " + lv_linked_docs;
			return lstr_doc_list;
		} // and;

		if (nFind == 0) {
			properties = lv_linked_docs;
			// Both counters are set to 1 so the loop is entered. properties is the unread rest of
			// the reply and shrinks on every pass.
			nFind = 1;
			result_count = 1;
			while (nFind != 0) {
				nFind = PBSystemFunctions.Pos(properties, "urn:object idObject=");
				if (nFind > 0) {
					// Cutting properties just past the marker makes the next Pos find the
					// following object.
					properties = PBSystemFunctions.Mid(properties, nFind + PBSystemFunctions.Len("urn:object idObject="));
						nTextStart = PBSystemFunctions.Pos(properties, ">");
						// The key sits between quotes before the first >. For "ABC12">, > is at 8,
						// so Mid(2, 6) gives ABC12" and the next line drops the trailing quote.
						entity_key = PBSystemFunctions.Mid(properties, 2, nTextStart - 2);
						entity_key = PBSystemFunctions.Mid(entity_key, 1, PBSystemFunctions.Len(entity_key) - 1);
						// The object's span runs to the next object marker, or to the end of the
						// text for the last object. Only an object with <urn:properties> inside
						// that span becomes a document; any other object is passed over.
						nTextEnd = PBSystemFunctions.Pos(properties, "urn:object idObject=");
						if (nTextEnd == 0) {
							nTextEnd = PBSystemFunctions.Len(properties);
						} // and;
						result_count = PBSystemFunctions.Pos(PBSystemFunctions.Left(properties, nTextEnd), "<urn:properties>");
					if (result_count > 0) {
						entity_type = "";
						nTextEnd = PBSystemFunctions.Pos(properties, "</urn:object>");
						// entity_type now holds this object up to and including </urn:object>, and
						// properties resumes after it.
						entity_type = PBSystemFunctions.Left(properties, nTextEnd + PBSystemFunctions.Len("</urn:object>"));
						properties = PBSystemFunctions.Mid(properties, nTextEnd + PBSystemFunctions.Len("</urn:object>"));
						// The description is the text of the first <urn:value> after the property
						// named name.
						result_count = PBSystemFunctions.Pos(entity_type, "<urn:property name=\"name\">");
						entity_type = PBSystemFunctions.Mid(entity_type, result_count + PBSystemFunctions.Len("<urn:property name=\"name\">"));
						result_count = PBSystemFunctions.Pos(entity_type, "<urn:value>");
						entity_type = PBSystemFunctions.Mid(entity_type, result_count + PBSystemFunctions.Len("<urn:value>"));
						nTextEnd = PBSystemFunctions.Pos(entity_type, "</urn:value>");
						lv_doc_desc = PBSystemFunctions.Mid(entity_type, 1, nTextEnd - 1);
						if (PBSystemFunctions.UpperBound(object_id_array) > 0) {
							object_found = false;
								for (nFind = 0; nFind <= PBSystemFunctions.UpperBound(object_id_array); nFind ++) {
									lv_object_id = object_id_array[nFind];
									if (PBSystemFunctions.Upper(entity_key) == lv_object_id) {
										object_found = true;
										break;
									} // and;

								} // for;

						} // and;
						if (object_found == false) {
							// Because doc_counter is incremented before use, each new document
							// gets the next index. meta_counter restarts so this document's
							// metadata is numbered from its own first entry.
							doc_counter++;
							meta_counter = 0;
							of_get_doc_details(lstr_doc_list, doc_counter).document_id = entity_key;
							of_get_doc_details(lstr_doc_list, doc_counter).document_desc = lv_doc_desc;
							// Moving past the name value means the loop below reads only the
							// remaining properties.
							entity_type = PBSystemFunctions.Mid(entity_type, nTextEnd + PBSystemFunctions.Len("</urn:value>"));
							nTextEnd = 1;
							while (nTextEnd != 0) {
								nTextEnd = PBSystemFunctions.Pos(entity_type, "<urn:property name=");
									if (nTextEnd > 0) {
											entity_type = PBSystemFunctions.Mid(entity_type, nTextEnd + PBSystemFunctions.Len("<urn:property name="));
											nTextStart = PBSystemFunctions.Pos(entity_type, ">");
											// The tag is the text between the opening quote and >.
											// For "size">, Mid gives size" and the else branch
											// drops the quote.
											lv_meta_tag = PBSystemFunctions.Mid(entity_type, 2, nTextStart - 2);
										// A self-closing property such as name="x"/> has no body,
										// so its tag is cleared and no entry is stored.
										if (PBSystemFunctions.Pos(lv_meta_tag, @"""/") > 0) {
											lv_meta_tag = "";
										} else {
											lv_meta_tag = PBSystemFunctions.Mid(lv_meta_tag, 1, PBSystemFunctions.Len(lv_meta_tag) - 1);
											result_count = PBSystemFunctions.Pos(entity_type, "</urn:property>");
											lv_meta_data = "";
											if (result_count > 0) {
												lv_property_values = PBSystemFunctions.Mid(entity_type, 1, result_count - 1);
												entity_type = PBSystemFunctions.Mid(entity_type, result_count + PBSystemFunctions.Len("</urn:property>"));
												result_count = 0;
												// A property containing <urn:value/> gets one entry
												// with empty data. Otherwise each <urn:value> pair
												// becomes its own entry under the same tag, so three
												// values add three entries.
												result_count = PBSystemFunctions.Pos(lv_property_values, "<urn:value/>");
												if (result_count == 0) {
													result_count = 1;
													while (result_count != 0) {
														lv_meta_data = "";
														result_count = PBSystemFunctions.Pos(lv_property_values, "<urn:value>");
														if (result_count != 0) {
															nValueEnd = PBSystemFunctions.Pos(lv_property_values, "</urn:value>");
															lv_meta_data = PBSystemFunctions.Mid(lv_property_values, result_count + PBSystemFunctions.Len("<urn:value>"), nValueEnd - (result_count + PBSystemFunctions.Len("<urn:value>")));
															lv_property_values = PBSystemFunctions.Mid(lv_property_values, nValueEnd + PBSystemFunctions.Len("</urn:value>"));
															meta_counter++;
															of_get_doc_meta(of_get_doc_details(lstr_doc_list, doc_counter), meta_counter).meta_tag = lv_meta_tag;
															of_get_doc_meta(of_get_doc_details(lstr_doc_list, doc_counter), meta_counter).meta_data = lv_meta_data;
														} // and;

													} // while;

												} else {
													meta_counter++;
													of_get_doc_meta(of_get_doc_details(lstr_doc_list, doc_counter), meta_counter).meta_tag = lv_meta_tag;
													of_get_doc_meta(of_get_doc_details(lstr_doc_list, doc_counter), meta_counter).meta_data = lv_meta_data;
												} // and;

											} // and;

										} // and;
									} // and;

											if (PBSystemFunctions.Upper(lv_meta_tag) == "NAVIGATE") {
												of_get_doc_details(lstr_doc_list, doc_counter).document_url = lv_meta_data;
											} // and;
								} // while;

								// Accessor entries are appended after the property entries, with
								// meta_counter carrying on from them.
								nMeta = PBSystemFunctions.Pos(entity_type, "<urn:accessors>");
								nMeta1 = PBSystemFunctions.Pos(entity_type, "</urn:accessors>");
								lv_meta_entries = PBSystemFunctions.Mid(entity_type, nMeta + PBSystemFunctions.Len("<urn:accessors>"));
								nMeta1 = 0;
								nMeta = 1;
								while (nMeta != 0) {
									lv_meta_data = "";
									lv_meta_tag = "";
									// The loop stops once no name= remains in this object's
									// remaining text. The > found is the first one, which ends the
									// current accessor's opening tag.
									nMeta = PBSystemFunctions.Pos(lv_meta_entries, "name=");
									nMeta1 = PBSystemFunctions.Pos(lv_meta_entries, ">");
									if (nMeta > 0) {
										// For name="R">X</urn:accessor>, the raw tag is "R",
										// stripped of its quotes to R, and the data is X, the text
										// between > and </urn:accessor>.
										lv_meta_tag = PBSystemFunctions.Mid(lv_meta_entries, nMeta + PBSystemFunctions.Len("name="), nMeta1 - (nMeta + PBSystemFunctions.Len("name=")));
										lv_meta_tag = PBSystemFunctions.Mid(lv_meta_tag, 2, PBSystemFunctions.Len(lv_meta_tag) - 2);
										nMeta2 = PBSystemFunctions.Pos(lv_meta_entries, "</urn:accessor>");
										lv_meta_data = PBSystemFunctions.Mid(lv_meta_entries, nMeta1 + 1, nMeta2 - nMeta1 - 1);
										lv_meta_entries = PBSystemFunctions.Mid(lv_meta_entries, nMeta2 + PBSystemFunctions.Len("</urn:accessor>"));
										meta_counter++;
										of_get_doc_meta(of_get_doc_details(lstr_doc_list, doc_counter), meta_counter).meta_tag = lv_meta_tag;
										of_get_doc_meta(of_get_doc_details(lstr_doc_list, doc_counter), meta_counter).meta_data = lv_meta_data;
									} // and;
								} // while;
						} // and;
					} // and;
				} // and;
			} // while;
		} // and;
	} // and;
} else {
	// When the availability check fails, its status and message are passed through and no server
	// call is made.
	lstr_doc_list.ws_status = lstr_result.ws_status;
	lstr_doc_list.ws_message = lstr_result.ws_message;
} // and;

// The success path and the availability-failure branch both return here; error replies have
// already returned earlier.
return lstr_doc_list;
}

}
