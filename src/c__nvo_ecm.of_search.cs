/*
 * Searches an ECM repository over CMIS for documents matching a customer name, an address, a
 * property number or a document id. It first checks that the repository is reachable and stops
 * with status -1 if not. Otherwise it reads the search's index and property names from the DOCMGMT
 * ini section, builds a CMIS SQL statement from the escaped search text, and posts it in an XML
 * query body. Names and object ids are cut out of each returned object with plain string searches
 * and collected into two parallel arrays for of_get_doc_sets. DOCID searches skip the query and go
 * to of_search_doc_id.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_ecm : PBNonVisualObject {
	[PBFunction("of_search", PBModifier.Public)]
	public virtual c__document_list of_search(PBString user_id, PBString search_param, PBString search_type) {
		PBLong li_pos = PBLong.DefaultValue, li_pos2 = PBLong.DefaultValue, li_i = PBLong.DefaultValue, li_len = PBLong.DefaultValue, li_end_pos = PBLong.DefaultValue;
		PBString ls_index = PBString.DefaultValue, ls_given_name_index = PBString.DefaultValue, ls_surname_index = PBString.DefaultValue, ls_fullname = PBString.DefaultValue;
		PBUnboundedStringArray lsa_fullname = new PBUnboundedStringArray(), lsa_docids = new PBUnboundedStringArray();
		PBString ls_propno_index_no = PBString.DefaultValue, ls_propno = PBString.DefaultValue, ls_propno_param = PBString.DefaultValue, ls_cust_given_name = PBString.DefaultValue, ls_cust_surname = PBString.DefaultValue, ls_cust_hdr = PBString.DefaultValue, ls_name = PBString.DefaultValue, ls_given_name = PBString.DefaultValue, ls_query = PBString.DefaultValue, ls_url = PBString.DefaultValue, ls_xml = PBString.DefaultValue, ls_results = PBString.DefaultValue, ls_errmsg = PBString.DefaultValue, ls_person_type = PBString.DefaultValue, ls_addr_index_no = PBString.DefaultValue, ls_street_name = PBString.DefaultValue, ls_locality_name = PBString.DefaultValue, ls_postcode_name = PBString.DefaultValue, ls_postcode = PBString.DefaultValue, ls_parm_addr = PBString.DefaultValue, ls_addr = PBString.DefaultValue, ls_object_id = PBString.DefaultValue;
		PBUnboundedStringArray lsa_addr = new PBUnboundedStringArray();
		PBString ls_addr_housenumber = PBString.DefaultValue, ls_addr_streetname = PBString.DefaultValue, ls_addr_localityname = PBString.DefaultValue, ls_doc_id = PBString.DefaultValue, ls_temp = PBString.DefaultValue, ls_object = PBString.DefaultValue, ls_object_props = PBString.DefaultValue, ls_shortname = PBString.DefaultValue;
		PBBoolean lb_set_availability = PBBoolean.DefaultValue;
		c__st_rs_web_service lst_web_service = (c__st_rs_web_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));
		c__document_list lst_document_list = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		c__ws_result lst_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		lst_result = PBSystemFunctions.PBClone(of_chk_available());
		// Any non-zero status from the availability check ends the search at once; a null message
		// becomes empty so the concatenated error text is never null.
		if (lst_result.ws_status != new PBInt(0)) {
			ls_errmsg = lst_result.ws_message;
			if (PBSystemFunctions.IsNull(ls_errmsg)) {
				ls_errmsg = new PBString("");
			}
			lst_document_list.ws_status = new PBInt(-1);
			lst_document_list.ws_message = new PBString("ECM connect failed: ") + ls_errmsg;
			lb_set_availability = new PBBoolean(false);
			return lst_document_list;
		} else {
			//search
			if (search_type == new PBString("CUSTOMER")) {
				ls_person_type = new PBString("CUSTOMER");
				ls_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustIndex"), new PBString(""));
				ls_given_name_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustGiven"), new PBString(""));
				ls_surname_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustSurname"), new PBString(""));
				ls_fullname = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISCustSurnameGiven"), new PBString(""));
				//parse the cust parameter
				ls_parm_addr = of_escape_cmis(search_param);
				ls_given_name = c__f_get_token.f_get_token(ref ls_parm_addr, new PBString(" "));
				// The code treats the returned token as the first word and the text left in
				// ls_parm_addr as the rest. With one word, e.g. "Smith", it becomes the surname
				// and the given name is empty; "John Smith" gives given "John", surname "Smith";
				// "Mary Ann Smith" gives given "Mary", surname "Ann Smith".
				if (PBSystemFunctions.Trim(ls_parm_addr) == new PBString("")) {
					ls_cust_surname = ls_given_name;
					ls_cust_given_name = new PBString("");
				} else {
					ls_cust_surname = ls_parm_addr;
					ls_cust_given_name = ls_given_name;
				}
			} else {
				if (search_type == new PBString("ADDRESS")) {
					ls_person_type = new PBString("ADDRESS");
					ls_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISPropIndex"), new PBString(""));
					ls_addr_index_no = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISHouseNo"), new PBString(""));
					ls_street_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISStreet"), new PBString(""));
					ls_locality_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISLocality"), new PBString(""));
					ls_postcode_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISPostcode"), new PBString(""));
				} else {
					if (search_type == new PBString("PROPNO")) {
						ls_person_type = new PBString("PROPNO");
						ls_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISPropIndex"), new PBString(""));
						ls_propno_index_no = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISPropNumber"), new PBString(""));
						ls_propno_param = of_escape_cmis(search_param);
					} else { // ecm doc unique id
						if (search_type == new PBString("DOCID")) {
							ls_person_type = new PBString("DOCID");
							ls_index = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISSUBJECTINDEX"), new PBString(""));
						}
					}
				}
			}
			// Escaped once for all types; only the ADDRESS branch reads ls_propno, while PROPNO
			// uses its own escaped copy.
			ls_propno = of_escape_cmis(search_param);
			// With an empty index setting ls_query stays empty, and for non-DOCID types that empty
			// statement is what gets posted.
			if (ls_index != new PBString("")) {
				//perform search
				if (search_type == new PBString("CUSTOMER")) {
					// Both orders of the full name are tried, e.g. "Smith John" and "John Smith";
					// with only one part both patterns are the whole escaped parameter.
					if (ls_cust_surname != new PBString("") & ls_cust_given_name != new PBString("")) {
						ls_name = ls_cust_surname + new PBString(" ") + ls_cust_given_name;
						ls_given_name = ls_cust_given_name + new PBString(" ") + ls_cust_surname;
					} else {
						ls_name = of_escape_cmis(search_param);
						ls_given_name = of_escape_cmis(search_param);
					}
					// Spaces become % wildcards, so "Smith John" matches as '%Smith%John%' and
					// tolerates extra text between the words.
					ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString(" "), new PBString("%"));
					ls_given_name = c__f_global_replace.f_global_replace(ls_given_name, new PBString(" "), new PBString("%"));
					ls_query = new PBString("SELECT * FROM T1IndexEntryType  where cmis:indexnumber = ") + ls_index + new PBString(" and ((cmis:") + ls_fullname + new PBString(" like '%") + ls_name + new PBString("%' or cmis:") + ls_fullname + new PBString(" like '%") + ls_given_name + new PBString("%') ");
					if (ls_cust_surname != new PBString("")) {
						// The surname and given-name clauses match by prefix only (no leading %),
						// unlike the full-name clause, and are joined with "and" when both exist.
						ls_cust_hdr += new PBString(" cmis:") + ls_surname_index + new PBString(" like '") + ls_cust_surname + new PBString("%' ");
					}
					if (ls_cust_given_name != new PBString("")) {
						if (ls_cust_hdr != new PBString("")) {
							ls_cust_hdr += new PBString("and cmis:") + ls_given_name_index + new PBString(" like '") + ls_cust_given_name + new PBString("%' ");
						} else {
							ls_cust_hdr += new PBString("cmis:") + ls_given_name_index + new PBString(" like '") + ls_cust_given_name + new PBString("%' ");
						}
					}
					if (ls_cust_hdr != new PBString("")) {
						ls_query += new PBString("or (") + ls_cust_hdr + new PBString(")");
					}
					ls_query += new PBString(")");
				} else {
					if (PBSystemFunctions.Upper(ls_person_type) == new PBString("ADDRESS")) {
						// A purely numeric parameter skips splitting, leaving the address parts
						// unset, so the query only restricts the index number.
						if (!PBSystemFunctions.IsNumber(ls_propno)) {
							ls_addr = ls_propno;
							// The text is cut into four words: house number, two street words and
							// a locality. For "5 High Street HighTown" this gives "5", "High
							// Street" and "HighTown"; any words after the fourth are ignored.
							lsa_addr[lsa_addr.Extend((int)new PBInt(1))] = c__f_get_token.f_get_token(ref ls_addr, new PBString(" "));
							ls_addr = PBSystemFunctions.LeftTrim(ls_addr);
							lsa_addr[lsa_addr.Extend((int)new PBInt(2))] = c__f_get_token.f_get_token(ref ls_addr, new PBString(" "));
							ls_addr = PBSystemFunctions.LeftTrim(ls_addr);
							lsa_addr[lsa_addr.Extend((int)new PBInt(3))] = c__f_get_token.f_get_token(ref ls_addr, new PBString(" "));
							ls_addr = PBSystemFunctions.LeftTrim(ls_addr);
							lsa_addr[lsa_addr.Extend((int)new PBInt(4))] = c__f_get_token.f_get_token(ref ls_addr, new PBString(" "));
							// Without at least a house number and one street word the search
							// returns status -1 before any query is sent.
							if (((PBString)lsa_addr[new PBInt(1)]) == new PBString("") | ((PBString)lsa_addr[new PBInt(2)]) == new PBString("")) {
								lst_document_list.ws_status = new PBInt(-1);
								lst_document_list.ws_message = new PBString("Insufficient information to perform an address search - need full address ie '5 High Street HighTown'.");
								return lst_document_list;
							}
							ls_addr_housenumber = (PBString)lsa_addr[new PBInt(1)];
							ls_addr_streetname = ((PBString)lsa_addr[new PBInt(2)]) + new PBString(" ") + ((PBString)lsa_addr[new PBInt(3)]);
							ls_addr_localityname = (PBString)lsa_addr[new PBInt(4)];
						}
						ls_query = new PBString("SELECT * FROM T1IndexEntryType  where cmis:indexnumber = ") + ls_index + new PBString(" ");
						// Each address clause is added only when its value is neither null nor
						// empty, and all of them are ANDed onto the index-number clause.
						if (!(PBSystemFunctions.IsNull(ls_addr_housenumber) | ls_addr_housenumber == new PBString(""))) {
							ls_query += new PBString("and (cmis:") + ls_addr_index_no + new PBString(" like '%") + ls_addr_housenumber + new PBString("%') ");
						}
						if (!(PBSystemFunctions.IsNull(ls_addr_streetname) | ls_addr_streetname == new PBString(""))) {
							ls_query += new PBString("and (cmis:") + ls_street_name + new PBString(" like '%") + ls_addr_streetname + new PBString("%') ");
						}
						if (!(PBSystemFunctions.IsNull(ls_addr_localityname) | ls_addr_localityname == new PBString(""))) {
							ls_query += new PBString("and (cmis:") + ls_locality_name + new PBString(" like '%") + ls_addr_localityname + new PBString("%') ");
						}
						if (!(PBSystemFunctions.IsNull(ls_postcode) | ls_postcode == new PBString(""))) {
							ls_query += new PBString("and (cmis:") + ls_postcode_name + new PBString(" like '%") + ls_postcode + new PBString("%') ");
						}
					} else {
						if (PBSystemFunctions.Upper(ls_person_type) == new PBString("PROPNO")) {
							ls_query = new PBString("SELECT * FROM T1IndexEntryType  where cmis:indexnumber = ") + ls_index + new PBString(" and (cmis:") + ls_propno_index_no + new PBString(" like '%") + ls_propno_param + new PBString("%')");
						}
					}
				}
			}
			if (PBSystemFunctions.Upper(ls_person_type) == new PBString("DOCID")) {
				// An empty document id leaves the list as freshly created and returns it without
				// any call.
				if (search_param != new PBString("")) {
					lst_document_list = PBSystemFunctions.PBClone(of_search_doc_id(search_param));
				}
			} else {
				//make a soap call
				ls_url = istr_url + istr_repository + new PBString("/query/");
				// The body asks for at most 100 items from the start of the result set (skipCount
				// 0), without older versions, allowable actions, relationships or renditions.
				ls_xml = new PBString("<?xml version='1.0' encoding='UTF-8'?> ") + new PBString("<cmis:query xmlns:cmis=\"http://docs.oasis-open.org/ns/cmis/core/200908/\"> ") + new PBString("<cmis:statement> ") + ls_query + new PBString("</cmis:statement> ") + new PBString("<cmis:searchAllVersions>false</cmis:searchAllVersions> ") + new PBString("<cmis:includeAllowableActions>false</cmis:includeAllowableActions> ") + new PBString("<cmis:includeRelationships>none</cmis:includeRelationships> ") + new PBString("<cmis:renditionFilter>cmis:none</cmis:renditionFilter> ") + new PBString("<cmis:maxItems>100</cmis:maxItems> ") + new PBString("<cmis:skipCount>0</cmis:skipCount> ") + new PBString("</cmis:query> ");
				lst_web_service.a_mode = new PBString("POST");
				lst_web_service.a_url = ls_url;
				lst_web_service.a_arguments = new PBString("");
				lst_web_service.a_xml = ls_xml;
				lst_web_service.a_type = new PBString("DOCUMENT");
				lst_web_service.a_web_service = new PBString("");
				ls_results = c__f_rs_web_service_call.f_rs_web_service_call(lst_web_service);
				// Either error marker anywhere in the response sends the raw response back as the
				// error message; only a response with neither marker is parsed.
				li_pos = PBSystemFunctions.Pos(ls_results, new PBString("<tns:errorResult"));
				if (li_pos == new PBInt(0)) {
					li_pos = PBSystemFunctions.Pos(ls_results, new PBString("<urn:failure"));
				}
				if (li_pos == new PBInt(0)) {
					ls_temp = ls_results;
					li_pos = new PBInt(1);
					li_pos2 = new PBInt(1);
					while (li_pos != new PBInt(0)) {
						li_pos = PBSystemFunctions.Pos(ls_temp, new PBString("<cmisra:object>"));
						li_end_pos = PBSystemFunctions.Pos(ls_temp, new PBString("</cmisra:object>"));
						if (li_pos > new PBInt(0)) {
							ls_object = ls_temp;
							li_pos2 = PBSystemFunctions.Pos(ls_object, new PBString("<cmis:properties>"));
							if (li_pos2 > new PBInt(0)) {
								ls_shortname = new PBString("");
								ls_object_id = new PBString("");
								li_len = PBSystemFunctions.Pos(ls_object, new PBString("</cmis:properties>"));
								// ls_object_props holds everything up to the end of the first
								// properties block, so each field search below stays within this
								// object's properties.
								ls_object_props = PBSystemFunctions.Left(ls_object, li_len + PBSystemFunctions.Len(new PBString("</cmis:properties>")));
								ls_object = PBSystemFunctions.Mid(ls_object, li_len + PBSystemFunctions.Len(new PBString("<cmis:properties>")));
								// ADDRESS and PROPNO results are labelled with their address;
								// other types use the cmis:name value.
								if (PBSystemFunctions.Upper(ls_person_type) == new PBString("ADDRESS") | PBSystemFunctions.Upper(ls_person_type) == new PBString("PROPNO")) {
									ls_addr_housenumber = new PBString("");
									ls_addr_streetname = new PBString("");
									ls_addr_localityname = new PBString("");
									ls_shortname = new PBString("");
									ls_object_id = new PBString("");
									// Each field is found by locating its marker, moving past it,
									// then taking the text between the next <cmis:value> and
									// </cmis:value>. Each search starts after the previous one, so
									// the response must list objectId, House No, Street Name and
									// Locality Name in that order.
									li_pos2 = PBSystemFunctions.Pos(ls_object_props, new PBString("<cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\">"));
									ls_doc_id = PBSystemFunctions.Mid(ls_object_props, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\">")));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("<cmis:value>"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:value>")));
									li_len = PBSystemFunctions.Pos(ls_doc_id, new PBString("</cmis:value>"));
									// Mid from 1 with length li_len - 1 takes exactly the
									// characters before </cmis:value>.
									ls_object_id = PBSystemFunctions.Mid(ls_doc_id, new PBInt(1), li_len - new PBInt(1));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("House No"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("house no")));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("<cmis:value>"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:value>")));
									li_len = PBSystemFunctions.Pos(ls_doc_id, new PBString("</cmis:value>"));
									ls_addr_housenumber = PBSystemFunctions.Mid(ls_doc_id, new PBInt(1), li_len - new PBInt(1));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("Street Name"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("Street Name")));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("<cmis:value>"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:value>")));
									li_len = PBSystemFunctions.Pos(ls_doc_id, new PBString("</cmis:value>"));
									ls_addr_streetname = PBSystemFunctions.Mid(ls_doc_id, new PBInt(1), li_len - new PBInt(1));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("Locality Name"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("locality name")));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("<cmis:value>"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:value>")));
									li_len = PBSystemFunctions.Pos(ls_doc_id, new PBString("</cmis:value>"));
									ls_addr_localityname = PBSystemFunctions.Mid(ls_doc_id, new PBInt(1), li_len - new PBInt(1));
									// Parts are joined with single spaces, e.g. "5 High Street
									// HighTown"; even with all three parts empty the result is two
									// spaces, which is not "" and is still added.
									ls_shortname = PBSystemFunctions.String(ls_addr_housenumber + new PBString(" ") + ls_addr_streetname + new PBString(" ") + ls_addr_localityname);
									if (ls_shortname != new PBString("")) {
										// li_i is raised once per match and both arrays are
										// extended to that same index, so a name and its object id
										// always share a position.
										li_i++;
										((PBArray)lsa_fullname)[lsa_fullname.Extend((int)li_i)] = ls_shortname;
										((PBArray)lsa_docids)[lsa_docids.Extend((int)li_i)] = ls_object_id;
									}
								} else {
									li_pos2 = PBSystemFunctions.Pos(ls_object_props, new PBString("<cmis:propertyString propertyDefinitionId=\"cmis:name\" localName=\"Name\" displayName=\"Name\" queryName=\"cmis:name\">"));
									ls_doc_id = PBSystemFunctions.Mid(ls_object_props, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:propertyString propertyDefinitionId=\"cmis:name\" localName=\"Name\" displayName=\"Name\" queryName=\"cmis:name\">")));
									li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("<cmis:value>"));
									ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:value>")));
									li_len = PBSystemFunctions.Pos(ls_doc_id, new PBString("</cmis:value>"));
									ls_shortname = PBSystemFunctions.Mid(ls_doc_id, new PBInt(1), li_len - new PBInt(1));
									// An object whose name value is empty is skipped entirely, and
									// its object id is not read.
									if (ls_shortname != new PBString("")) {
										// The object id is searched for after the name value, so
										// this path expects objectId to follow cmis:name in the
										// properties.
										li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("<cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\">"));
										ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\">")));
										li_pos2 = PBSystemFunctions.Pos(ls_doc_id, new PBString("<cmis:value>"));
										ls_doc_id = PBSystemFunctions.Mid(ls_doc_id, li_pos2 + PBSystemFunctions.Len(new PBString("<cmis:value>")));
										li_len = PBSystemFunctions.Pos(ls_doc_id, new PBString("</cmis:value>"));
										ls_object_id = PBSystemFunctions.Mid(ls_doc_id, new PBInt(1), li_len - new PBInt(1));

										li_i++;
										((PBArray)lsa_fullname)[lsa_fullname.Extend((int)li_i)] = ls_shortname;
										((PBArray)lsa_docids)[lsa_docids.Extend((int)li_i)] = ls_object_id;
									}
								}
							}
						}
						// Adding the tag's length to its 1-based position gives the first
						// character after </cmisra:object>.
						ls_temp = PBSystemFunctions.Mid(ls_temp, li_end_pos + PBSystemFunctions.Len(new PBString("</cmisra:object>")));
					}
					// The two parallel arrays are turned into the returned document list; with no
					// matches both arrays are empty.
					lst_document_list = PBSystemFunctions.PBClone(of_get_doc_sets((PBUnboundedStringArray)(lsa_fullname).ToUnbounded(typeof(PBString)), (PBUnboundedStringArray)(lsa_docids).ToUnbounded(typeof(PBString))));
				} else {
					lst_document_list.ws_status = new PBInt(-1);
					if (PBSystemFunctions.IsNull(ls_results)) {
						ls_results = new PBString("");
					}
					lst_document_list.ws_message = new PBString("ECM error message: ") + ls_results;
				}
			}
			return lst_document_list;
		}
	}

	//escape a search value for use inside a quoted CMIS query literal sent in an XML body
	private PBString of_escape_cmis(PBString as_value) {
		// Null is returned unchanged so callers' null checks still see it.
		if (PBSystemFunctions.IsNull(as_value)) {
			return as_value;
		}
		string ls_text = as_value.ToString();
		// Backslashes are doubled before quotes are escaped, so the backslash added in front of a
		// quote is not doubled again; "O'Brien" becomes "O\'Brien".
		ls_text = ls_text.Replace("\\", "\\\\").Replace("'", "\\'");
		// The ampersand is replaced first so the entities produced for < and > are not escaped a
		// second time; "A&B<C" becomes "A&amp;B&lt;C".
		ls_text = ls_text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		return new PBString(ls_text);
	}
}
