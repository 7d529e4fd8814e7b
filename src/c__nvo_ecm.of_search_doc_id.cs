/*
 * Fetches one document from a CMIS-tagged repository with a web-service GET and turns the XML
 * reply into a c__document_list. The request goes out as a c__st_rs_web_service through
 * c__f_rs_web_service_call.f_rs_web_service_call. The reply is scanned with plain Pos/Mid
 * substring searches, not an XML parser. For each object block with a non-empty document id, seven
 * named properties are appended as tag/value pairs to the parallel instance arrays istr_mt and
 * istr_md. Those arrays act as scratch state between the parse and a copy loop, which moves every
 * pair into one c__document_details that is attached to the returned list.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_ecm : PBNonVisualObject {
	#pragma warning disable 109
	/// <summary>
	/// Fetches one document by ID and fills the instance lists istr_mt (tags) and istr_md (values)
	/// from the reply. Those lists are cleared again before returning, but only when the call did
	/// not fail; a failed call gives status -1 with the reply as the message.
	/// </summary>
	[PBFunctionAttribute(Name = "of_search_doc_id", FunctionType = PBFunctionType.Function)]
	public new virtual c__document_list of_search_doc_id(PBString doc_id) {
		PBLong ldw_pos = PBLong.DefaultValue, ldw_tag = PBLong.DefaultValue, ldw_tag2 = PBLong.DefaultValue, ldw_temp = PBLong.DefaultValue, ldw_temp2 = PBLong.DefaultValue, ldw_properties = PBLong.DefaultValue;
		PBLong i = PBLong.DefaultValue, li_meta_count = PBLong.DefaultValue;
		PBString ls_url = PBString.DefaultValue, ls_response = PBString.DefaultValue, ls_response2 = PBString.DefaultValue, ls_meta_data = PBString.DefaultValue, ls_temp = PBString.DefaultValue, ls_temp2 = PBString.DefaultValue, ls_meta_data1 = PBString.DefaultValue, ls_meta_data2 = PBString.DefaultValue, l_precis = PBString.DefaultValue, l_author = PBString.DefaultValue, l_docd = PBString.DefaultValue;
		// Stays empty and is used only to reset istr_mt and istr_md once the copy is done.
		PBUnboundedStringArray t = new PBUnboundedStringArray();
		PBString ls_stmp = PBString.DefaultValue;
		// Describes the request handed to f_rs_web_service_call; every field is set below before
		// the call.
		c__st_rs_web_service lt_web_serv = (c__st_rs_web_service) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_web_service));
		c__document_list lq_docs = (c__document_list) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__document_list));
		// Built up during parsing and copied into the result's doc_dets at the end; it stays empty
		// when the call fails.
		PBUnboundedArray lq1_doc = new PBUnboundedArray(typeof(c__document_details));
		
		lt_web_serv.a_mode     = "GET";
		// The id is appended after a fixed "document-" prefix, so doc_id "42" requests istr_url +
		// istr_repository + "/object/?id=document-42".
		lt_web_serv.a_url      = istr_url + istr_repository + "/object/?id=document-" + doc_id;
		lt_web_serv.a_arguments    = "";
		lt_web_serv.a_xml      = "";
		lt_web_serv.a_type     = "DOCUMENT";
		lt_web_serv.a_web_service = "";
		
		// ls_url receives the reply text returned by the call, not a URL; the rest of the method
		// works on that text.
		ls_url = c__f_rs_web_service_call.f_rs_web_service_call(lt_web_serv);
		
		// f_rs_web_service_call marks a failed call (such as an id the repository does not have)
		// with "errorResult"; such a reply skips all parsing and leaves istr_mt and istr_md
		// untouched.
		ldw_pos = PBSystemFunctions.Pos(ls_url, (PBString) "errorResult");
		// The test is a plain substring search, so the text errorResult anywhere in the reply,
		// even inside a metadata value, sends control to the failure branch.
		if ((bool) (ldw_pos == new PBInt(0))) {
			ls_response = ls_url;
			// Both positions are seeded with 1 only so the while test passes on entry; they are
			// recomputed at the top of each pass.
			ldw_temp = (PBLong) new PBInt(1);
			ldw_temp2 = (PBLong) new PBInt(1);
			// Each pass handles the first object block left in ls_response; the loop ends after
			// the pass in which no opening object tag remains.
			while ((bool) (ldw_temp != new PBInt(0))) {
				ldw_temp = PBSystemFunctions.Pos(ls_response, (PBString) "<cmisra:object>");
				ldw_temp2 = PBSystemFunctions.Pos(ls_response, (PBString) "</cmisra:object>");
				
				// When no object tag is found, only the trim at the end of the pass runs and the
				// loop then stops.
				if ((bool) (ldw_temp > new PBInt(0))) {
					ls_response2 = ls_response;
					ldw_properties = PBSystemFunctions.Pos(ls_response2, (PBString) "<cmis:properties>");
					if ((bool) (ldw_properties > new PBInt(0))) {
						ls_meta_data = "";
						ls_temp = "";
						ls_temp2 = "";
						
						ldw_pos = PBSystemFunctions.Pos(ls_response2, (PBString) "</cmis:properties>");
						// Keeps the text from the start of the remaining reply up to the closing
						// properties tag, so the property searches below cannot run into a later
						// object's properties.
						ls_meta_data1 = PBSystemFunctions.Left(ls_response2, ldw_pos + PBSystemFunctions.Len((PBString) "<cmis:properties>"));
						ls_response2 = PBSystemFunctions.Mid(ls_response2, ldw_pos + PBSystemFunctions.Len((PBString) "<cmis:properties>"));
						
						// Retrieve document id.
						ls_meta_data2 = ls_meta_data1;
						// Pos is an exact substring match, so the property tag must appear with
						// exactly these attributes in this order and spacing, or it is treated as
						// missing.
						ldw_tag = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\">");
						// If the id tag is missing, ldw_tag is 0 and the search for the value
						// restarts at the tag-length offset, so the first value element after that
						// point is taken.
						ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\">"));
						ldw_tag = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:value>");
			
						ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:value>"));
						ldw_pos = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "</cmis:value>");
						// With ls_meta_data1 = "123</cmis:value>...", ldw_pos is 4 and Mid(…, 1,
						// 3) yields "123".
						ls_meta_data = PBSystemFunctions.Mid(ls_meta_data1, new PBInt(1), ldw_pos - new PBInt(1));
						// An empty id skips this object entirely: none of its seven pairs are
						// added.
						if ((bool) (ls_meta_data != new PBString(""))) {
							li_meta_count = li_meta_count + 1;
							((PBArray) istr_mt)[istr_mt.Extend((int) (li_meta_count))] = new PBString("DocumentID");
							((PBArray) istr_md)[istr_md.Extend((int) (li_meta_count))] = ls_meta_data;
						
						
							// Retrieve title/description.
							ldw_tag = PBSystemFunctions.Pos(ls_meta_data2, (PBString) "<cmis:propertyString propertyDefinitionId=\"cmis:precis\" localName=\"Precis\" displayName=\"cmis:precis\" queryName=\"cmis:precis\">");
							// A missing property is replaced by an empty value element, so the
							// same extraction still runs, yields "", and the Description pair is
							// still added.
							if ((bool) (ldw_tag == new PBInt(0))) {
								ls_meta_data1 = "<cmis:value></cmis:value>";
							} else {
								// Every property after the id is searched in ls_meta_data2, the
								// saved copy of the whole properties block, so the order of
								// properties in the reply does not matter.
								ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data2, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:propertyString propertyDefinitionId=\"cmis:precis\" localName=\"Precis\" displayName=\"cmis:precis\" queryName=\"cmis:precis\">"));
							}
							ldw_tag = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:value>");
							ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:value>"));
							ldw_pos = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "</cmis:value>");
							l_precis = PBSystemFunctions.Mid(ls_meta_data1, new PBInt(1), ldw_pos - new PBInt(1));
							li_meta_count = li_meta_count + 1;
							((PBArray) istr_mt)[istr_mt.Extend((int) (li_meta_count))] = new PBString("Description");
							((PBArray) istr_md)[istr_md.Extend((int) (li_meta_count))] = l_precis;
						
						
							// Retrieve the author.
							ldw_tag = PBSystemFunctions.Pos(ls_meta_data2, (PBString) "<cmis:propertyString propertyDefinitionId=\"cmis:author\" localName=\"Author\" displayName=\"cmis:author\" queryName=\"cmis:author\">");
							// As with Description, a missing author tag still adds an Author pair
							// with an empty value.
							if ((bool) (ldw_tag == new PBInt(0))) {
								ls_meta_data1 = "<cmis:value></cmis:value>";
							} else {
								ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data2, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:propertyString propertyDefinitionId=\"cmis:author\" localName=\"Author\" displayName=\"cmis:author\" queryName=\"cmis:author\">"));
							}
							ldw_tag = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:value>");
							ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:value>"));
							ldw_pos = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "</cmis:value>");
							l_author = PBSystemFunctions.Mid(ls_meta_data1, new PBInt(1), ldw_pos - new PBInt(1));
							li_meta_count = li_meta_count + 1;
							((PBArray) istr_mt)[istr_mt.Extend((int) (li_meta_count))] = new PBString("Author");
							((PBArray) istr_md)[istr_md.Extend((int) (li_meta_count))] = l_author;
							
							
							// Retrieve the date.
							ldw_tag = PBSystemFunctions.Pos(ls_meta_data2, (PBString) "<cmis:propertyDateTime propertyDefinitionId=\"cmis:documentDate\" localName=\"DocDate\" displayName=\"cmis:documentDate\" queryName=\"cmis:documentDate\">");
							// A missing date tag still adds a Created Date pair with an empty
							// value; the value is kept as the raw text of the reply.
							if ((bool) (ldw_tag == new PBInt(0))) {
								ls_meta_data1 = "<cmis:value></cmis:value>";
							} else {
								ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data2, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:propertyDateTime propertyDefinitionId=\"cmis:documentDate\" localName=\"DocDate\" displayName=\"cmis:documentDate\" queryName=\"cmis:documentDate\">"));
							}
							ldw_tag = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:value>");
							ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag + PBSystemFunctions.Len((PBString) "<cmis:value>"));
							ldw_pos = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "</cmis:value>");
							l_docd = PBSystemFunctions.Mid(ls_meta_data1, new PBInt(1), ldw_pos - new PBInt(1));
							li_meta_count = li_meta_count + 1;
							((PBArray) istr_mt)[istr_mt.Extend((int) (li_meta_count))] = new PBString("Created Date");
							((PBArray) istr_md)[istr_md.Extend((int) (li_meta_count))] = l_docd;
						
						
							// Retrieve the class.
							ls_stmp = "";
							ls_meta_data1 = ls_meta_data2;
							ldw_tag2 = PBSystemFunctions.Pos(ls_meta_data2, (PBString) "<cmis:propertyInteger propertyDefinitionId=\"cmis:classId\" localName=\"cmis:classId\" displayName=\"cmis:classId\" queryName=\"cmis:classId\">");
							// A missing class tag still adds a Class pair with an empty value.
							if ((bool) (ldw_tag2 == new PBInt(0))) {
								ls_meta_data1 = "<cmis:value></cmis:value>";
							} else {
								ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data2, ldw_tag2 + PBSystemFunctions.Len((PBString) "<cmis:propertyInteger propertyDefinitionId=\"cmis:classId\" localName=\"cmis:classId\" displayName=\"cmis:classId\" queryName=\"cmis:classId\">"));
							}
							ldw_tag2 = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:value>");
							ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag2 + PBSystemFunctions.Len((PBString) "<cmis:value>"));
							ldw_pos = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "</cmis:value>");
							ls_stmp = PBSystemFunctions.Mid(ls_meta_data1, new PBInt(1), ldw_pos - new PBInt(1));
							li_meta_count = li_meta_count + 1;
							((PBArray) istr_mt)[istr_mt.Extend((int) (li_meta_count))] = new PBString("Class");
							((PBArray) istr_md)[istr_md.Extend((int) (li_meta_count))] = ls_stmp;
						
		
							// Retrieve path (PRecord).
							ls_stmp = "";
							ls_meta_data1 = ls_meta_data2;
							ldw_tag2 = PBSystemFunctions.Pos(ls_meta_data2, (PBString) "<cmis:propertyString propertyDefinitionId=\"cmis:path\" localName=\"Path\" displayName=\"Path\" queryName=\"cmis:path\">");
							if ((bool) (ldw_tag2 == new PBInt(0))) {
								ls_meta_data1 = "<cmis:value></cmis:value>";
							} else {
								ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data2, ldw_tag2 + PBSystemFunctions.Len((PBString) "<cmis:propertyString propertyDefinitionId=\"cmis:path\" localName=\"Path\" displayName=\"Path\" queryName=\"cmis:path\">"));
							}
							ldw_tag2 = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:value>");
							ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag2 + PBSystemFunctions.Len((PBString) "<cmis:value>"));
							ldw_pos = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "</cmis:value>");
							ls_stmp = PBSystemFunctions.Mid(ls_meta_data1, new PBInt(1), ldw_pos - new PBInt(1));
							// The record number is the first path segment: "/12345/file.pdf"
							// becomes "12345/file.pdf", the slash is found at 6, and Mid(…, 1, 5)
							// gives "12345".
							ls_stmp = PBSystemFunctions.Mid(ls_stmp, new PBInt(2));
							ldw_tag2 = PBSystemFunctions.Pos(ls_stmp, (PBString) "/");
							ls_stmp = PBSystemFunctions.Mid(ls_stmp, new PBInt(1), ldw_tag2 - new PBInt(1));
							li_meta_count = li_meta_count + 1;
							((PBArray) istr_mt)[istr_mt.Extend((int) (li_meta_count))] = new PBString("Record Num");
							((PBArray) istr_md)[istr_md.Extend((int) (li_meta_count))] = ls_stmp;
						
						
							// Retrieve the registered status.
							ls_meta_data1 = ls_meta_data2;
							ldw_tag2 = PBSystemFunctions.Pos(ls_meta_data2, (PBString) "<cmis:propertyBoolean propertyDefinitionId=\"cmis:registered\" localName=\"Registered\" displayName=\"cmis:registered\" queryName=\"cmis:registered\">");
							// A missing registered tag still adds a Registered pair with an empty
							// value; true or false is stored as text.
							if ((bool) (ldw_tag2 == new PBInt(0))) {
								ls_meta_data1 = "<cmis:value></cmis:value>";
							} else {
								ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data2, ldw_tag2 + PBSystemFunctions.Len((PBString) "<cmis:propertyBoolean propertyDefinitionId=\"cmis:registered\" localName=\"Registered\" displayName=\"cmis:registered\" queryName=\"cmis:registered\">"));
							}
							ldw_tag2 = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "<cmis:value>");
							ls_meta_data1 = PBSystemFunctions.Mid(ls_meta_data1, ldw_tag2 + PBSystemFunctions.Len((PBString) "<cmis:value>"));
							ldw_pos = PBSystemFunctions.Pos(ls_meta_data1, (PBString) "</cmis:value>");
							ls_stmp = PBSystemFunctions.Mid(ls_meta_data1, new PBInt(1), ldw_pos - new PBInt(1));
							li_meta_count = li_meta_count + 1;
							((PBArray) istr_mt)[istr_mt.Extend((int) (li_meta_count))] = new PBString("Registered");
							((PBArray) istr_md)[istr_md.Extend((int) (li_meta_count))] = ls_stmp;
						}
					}
				}
				
				// Moves past the closing object tag so the next pass starts at the following
				// object; this also runs on the final pass, when its result is no longer read.
				ls_response = PBSystemFunctions.Mid(ls_response, ldw_temp2 + PBSystemFunctions.Len((PBString) "</cmisra:object>"));
			}
			
			// i becomes 1 and never changes, so the pairs from every object block end up in the
			// one details record at index 1.
			i = i + new PBInt(1);
			// The copy runs up to the upper bound of istr_md, not li_meta_count, so any entries
			// istr_md held before this call are copied too.
			for (ldw_tag = (PBLong) new PBInt(1); (bool) (ldw_tag <= PBSystemFunctions.UpperBound((PBAny) istr_md)); ldw_tag++) {
				((c__doc_meta_data) ((PBArray) ((c__document_details) ((PBArray) lq1_doc)[lq1_doc.Extend((int) (i))]).document_metadata)[((c__document_details) ((PBArray) lq1_doc)[lq1_doc.Extend((int) (i))]).document_metadata.Extend((int) (ldw_tag))]).meta_tag = (PBString) ((PBArray) istr_mt)[ldw_tag];
				((c__doc_meta_data) ((PBArray) ((c__document_details) ((PBArray) lq1_doc)[lq1_doc.Extend((int) (i))]).document_metadata)[((c__document_details) ((PBArray) lq1_doc)[lq1_doc.Extend((int) (i))]).document_metadata.Extend((int) (ldw_tag))]).meta_data = (PBString) ((PBArray) istr_md)[ldw_tag];
				
				// When several objects were parsed, document_id and document_desc end up holding
				// the last DocumentID and Description values copied.
				if ((bool) ((PBString) ((PBArray) istr_mt)[ldw_tag] == new PBString("DocumentID"))) {
					((c__document_details) ((PBArray) lq1_doc)[lq1_doc.Extend((int) (i))]).document_id = (PBString) ((PBArray) istr_md)[ldw_tag];
					((c__document_details) ((PBArray) lq1_doc)[lq1_doc.Extend((int) (i))]).document_url = "";
				}
				
				if ((bool) ((PBString) ((PBArray) istr_mt)[ldw_tag] == new PBString("Description"))) {
					((c__document_details) ((PBArray) lq1_doc)[lq1_doc.Extend((int) (i))]).document_desc = (PBString) ((PBArray) istr_md)[ldw_tag];
				}
			}
			
			
			// istr_header is reset here along with the two arrays, but only on the success path.
			istr_header = "";
			ldw_tag = (PBLong) new PBInt(0);
			// Assigning the empty array t clears both lists, so the next call appends its pairs
			// starting again at index 1.
			istr_mt.AssignFrom(t);
			istr_md.AssignFrom(t);
		} else {
			// The failure branch leaves lq1_doc empty, so the returned list has no document
			// details, only this status and message.
			lq_docs.ws_status = new PBInt(-1);
			lq_docs.ws_message = ls_url;
		}
		
		// The result is the instance created at the start of the method, holding the document
		// read above.
		lq_docs.doc_dets.AssignFrom(lq1_doc);
		// ws_status is set only on failure; on success it keeps whatever value the new
		// c__document_list instance starts with.
		return lq_docs;
	}
	#pragma warning restore 109
}
