/*
 * Fetches the documents linked to a request from the DorsaRix web service and returns them as a
 * document list. of_get_linked_docs logs in for a ticket, runs a search whose XML criteria match a
 * configured property-set field against the request id, then pages through GetNextSearchPage
 * responses and cuts each document element out of the text with string searches. Attributes from
 * each document tag and its Propertysets section collect in the shared arrays istr_mt and istr_md,
 * are copied into one document_details entry, and are cleared before the next document.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_dorsarix", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_dorsarix : PBNonVisualObject {

    /// <summary>
    /// On login failure the returned list has ws_status -1 and a message built from the login
    /// response. If the search does not report success, the list comes back without documents.
    /// </summary>
    [PBFunction("of_get_linked_docs", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__document_list of_get_linked_docs(PBString user_id, PBString request_id) {

PBLong ll_idx = default(PBLong),
ll_z = default(PBLong),
ll_pos = default(PBLong),
ll_len = default(PBLong),
ll_attr = default(PBLong),
ll_docs = default(PBLong),
ll_i = default(PBLong),
ll_pos_2 = default(PBLong);

PBString ls_xmlData = default(PBString),
ls_temp = default(PBString),
ls_xmlStub = default(PBString),
ls_ticket = default(PBString),
ls_result = default(PBString),
ls_element = default(PBString),
ls_search = default(PBString),
ls_tempElement = default(PBString),
ls_eVar = default(PBString),
ls_urlBase = default(PBString),
ls_virtCHGHST = default(PBString),
ls_vOWNER = default(PBString),
ls_kw = default(PBString),
ls_preURL = default(PBString),
ls_comURL = default(PBString),
ls_param = default(PBString),
ls_INFXLIBPROPSET = default(PBString),
ls_INFXREQIDATTRIB = default(PBString),
ls_login_message = default(PBString);
PBBoolean lb_KeepTrying = default(PBBoolean),
lb_LastPage = default(PBBoolean),
lb_NextPage = default(PBBoolean),
lb_RepeatSection = default(PBBoolean);
PBUnboundedStringArray lsa_empty = new PBUnboundedStringArray();

c__document_list lstr_document_list = (c__document_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__document_list));
PBUnboundedArray lda_docs = new PBUnboundedArray( typeof(c__document_details));
c__ws_result lstr_login_response = (c__ws_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__ws_result));
lstr_login_response = PBSystemFunctions.PBClone(c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));
ls_ticket = lstr_login_response.dorsarix_ticket;
// An empty ticket is treated as a failed login.
if ((bool)(ls_ticket != ""))
{
	ls_INFXLIBPROPSET = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixPS", "XI_INTEGRATION");
	ls_INFXREQIDATTRIB = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixPSFld", "CRM_ID");
	ls_urlBase = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixWSURL", "");
	ls_preURL = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixAppURL", "");
	ls_virtCHGHST = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "DorsaRixViewPath", "inforouter/docs/");
	// The request id is escaped by of_encode_criteria_value before going into VALUE, so a request
	// id of "A+1" is sent as VALUE="A%2B1".
	ls_search = "<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"" + ls_INFXLIBPROPSET + "\"><ATTR NAME=\"" + ls_INFXREQIDATTRIB + "\" OPERATOR=\"EQ\" VALUE=\"" + of_encode_criteria_value(PBSystemFunctions.String(request_id)) + "\"/></ITEM></SEARCH>";
	ls_comURL = ls_urlBase + "/Search";
	ls_param = "?AuthenticationTicket=" + ls_ticket + "&xmlcriteria=" + ls_search + "&SortBy=DOCUMENTNAME&AscendingOrder=true";
	ls_result = c__f_rs_web_service.f_rs_web_service("GET", ls_comURL, ls_param, "", "DOCUMENT", "");

	// Success is found by substring match, not XML parsing. The Search response is only checked.
	// Document data comes from the GetNextSearchPage calls that follow, which pass only the
	// ticket.
	if ((bool)(PBSystemFunctions.Pos(ls_result, "success=\"true\"") > (PBLong)0))
	{
		lb_LastPage = (PBBoolean)(false);

		ll_docs = (PBLong)1;

		while (lb_LastPage == false)
		{
			ls_comURL = ls_urlBase + "/GetNextSearchPage";
			ls_param = "?AuthenticationTicket=" + ls_ticket + "&withrules=false&withPropertySets=true&withSecurity=false&withOwner=false&withVersions=false";

			ls_result = c__f_rs_web_service.f_rs_web_service("GET", ls_comURL, ls_param, "", "DOCUMENT", "");

			if ((bool)(PBSystemFunctions.Pos(ls_result, "success=\"true\"") > (PBLong)0))
			{
				// A page marked LastPage="true" is still parsed. The flag only stops the outer
				// loop afterwards.
				if ((bool)(PBSystemFunctions.Pos(ls_result, "LastPage=\"true\"") > (PBLong)0))
				{
					lb_LastPage = true;
				}
				lb_NextPage = true;

				while (lb_NextPage == true)
				{
					//first extract the document bracket - <document except the end bracket
					ll_pos = PBSystemFunctions.Pos(ls_result, "<document ", ll_docs);
					if (ll_pos > (PBLong)0)
					{
						ll_docs = PBSystemFunctions.Pos(ls_result, "document>", ll_pos);

						// "document>" is 9 characters, so the slice includes the closing tag:
						// ll_pos 100 and ll_docs 400 give length 309, covering positions 100 to
						// 408.
						ll_len = ll_docs + (PBLong)9 - ll_pos;
						ls_xmlData = PBSystemFunctions.Mid(ls_result, ll_pos, ll_len);
						// Only the opening tag, up to its first ">", is scanned here for the
						// document's own attributes.
						ls_temp = PBSystemFunctions.Mid(ls_xmlData, (PBLong)1, PBSystemFunctions.Pos(ls_xmlData, ">"));
						lb_RepeatSection = true;
						ll_z = (PBLong)1;

						while (lb_RepeatSection == true)
						{
							ll_idx = PBSystemFunctions.Pos(ls_temp, " ", ll_z);
							if (ll_idx > (PBLong)0)
							{
								ll_z = PBSystemFunctions.Pos(ls_temp, "\" ", ll_idx);
								if (ll_z == (PBLong)0)
								{
									// The last attribute ends with `">` instead of `" `.
									ll_z = PBSystemFunctions.Pos(ls_temp, "\">", ll_idx);
								}
								ll_len = ll_z - ll_idx;
								ls_eVar = PBSystemFunctions.Mid(ls_temp, ll_idx, ll_len);
								if ((bool)(PBSystemFunctions.Trim(ls_eVar) != ""))
								{
									ll_i++;
									istr_mt[istr_mt.Extend(ll_i)] = PBSystemFunctions.Trim(c__f_get_token.f_get_token(ref ls_eVar, "=\""));
									istr_md[istr_md.Extend(ll_i)] = ls_eVar;
								}
							}
							else
							{
								lb_RepeatSection = false;
							}
						}
						//Second we need to extract the propertysets section and get the name of the property set and the attributes <Propertyset Name=ABC> - <attribute Name=abc Value=def>'s
						lb_RepeatSection = true;
						ll_z = (PBLong)1;

						ll_idx = PBSystemFunctions.Pos(ls_xmlData, "<Propertysets>", ll_z);
						if (ll_idx > (PBLong)0)
						{
							ll_z = PBSystemFunctions.Pos(ls_xmlData, "</Propertysets>", ll_idx);
							//now we have an XML string with all the propertysets for this document
							ll_len = ll_z + (PBLong)14 - ll_idx;
							ls_xmlStub = PBSystemFunctions.Mid(ls_xmlData, ll_idx, ll_len);

							//Now remove indents 
							ls_xmlStub = c__f_global_replace.f_global_replace(ls_xmlStub, "\t", "");
							ls_xmlStub = c__f_global_replace.f_global_replace(ls_xmlStub, "\r", "");
							ls_xmlStub = c__f_global_replace.f_global_replace(ls_xmlStub, "\n", "");
							// After these replacements a single space remains only between
							// attributes inside a tag, which the space search below needs.
							ls_xmlStub = c__f_global_replace.f_global_replace(ls_xmlStub, "  ", "");
							ls_xmlStub = c__f_global_replace.f_global_replace(ls_xmlStub, " <", "<");
							ls_xmlStub = c__f_global_replace.f_global_replace(ls_xmlStub, "> ", ">");
							ll_z = (PBLong)1;

							while (lb_RepeatSection == true)
							{
								ll_idx = PBSystemFunctions.Pos(ls_xmlStub, " ", ll_z);

								if (ll_idx > (PBLong)0)
								{
									ll_z = PBSystemFunctions.Pos(ls_xmlStub, "\" ", ll_idx);
									ll_pos_2 = PBSystemFunctions.Pos(ls_xmlStub, "\">", ll_idx);
									// An attribute may end a tag or a self-closing element, so the
									// smaller of the `" `, `">` and `/>` positions is kept as the
									// end.
									if (ll_pos_2 < ll_z)
									{
										ll_z = ll_pos_2;
									}
									ll_pos_2 = PBSystemFunctions.Pos(ls_xmlStub, "/>", ll_idx);
									if (ll_pos_2 < ll_z)
									{
										ll_z = ll_pos_2;
									}
									ll_len = ll_z - ll_idx;
									//this long string separated by spaces contains all the elements of the element that we are looking for
									ls_element = PBSystemFunctions.Mid(ls_xmlStub, ll_idx, ll_len);
									if ((bool)(PBSystemFunctions.Trim(ls_element) != ""))
									{
										ls_tempElement = PBSystemFunctions.Trim(c__f_get_token.f_get_token(ref ls_element, "=\""));
										ls_kw = ls_element;
										// A Name value is not stored. It prefixes the attributes
										// that follow, so Name="A" followed by Value="v" is stored
										// as tag "A:Value".
										if ((bool)(ls_tempElement == "Name"))
										{
											ls_vOWNER = ls_kw;
										}
										else
										{
											ll_i++;
											istr_mt[istr_mt.Extend(ll_i)] = ls_vOWNER + ":" + ls_tempElement;
											istr_md[istr_md.Extend(ll_i)] = ls_kw;
										}
									}
								}
								else
								{
									lb_RepeatSection = false;
								}
							}
						}
						// ll_attr is this document's 1-based index in lda_docs, and Extend grows
						// the array to reach it.
						ll_attr++;
						ll_i = (PBLong)1;
						while (ll_i <= PBSystemFunctions.UpperBound(istr_md))
						{
							((c__doc_meta_data)((c__document_details)lda_docs[lda_docs.Extend(ll_attr)]).document_metadata[((c__document_details)lda_docs[lda_docs.Extend(ll_attr)]).document_metadata.Extend(ll_i)]).meta_tag = (PBString)istr_mt[ll_i];
							((c__doc_meta_data)((c__document_details)lda_docs[lda_docs.Extend(ll_attr)]).document_metadata[((c__document_details)lda_docs[lda_docs.Extend(ll_attr)]).document_metadata.Extend(ll_i)]).meta_data = (PBString)istr_md[ll_i];

							if ((PBString)istr_mt[ll_i] == "DocumentID")
							{
								((c__document_details)lda_docs[lda_docs.Extend(ll_attr)]).document_id = (PBString)istr_md[ll_i];
								((c__document_details)lda_docs[lda_docs.Extend(ll_attr)]).document_url = ls_preURL + ls_virtCHGHST + "~D" + (PBString)istr_md[ll_i];
							}
							if ((PBString)istr_mt[ll_i] == "Description")
							{
								((c__document_details)lda_docs[lda_docs.Extend(ll_attr)]).document_desc = (PBString)istr_md[ll_i];
							}

							ll_i = ll_i + (PBLong)1;
						}
						istr_header = "";
						// Clearing the arrays and resetting ll_i starts the next document's pairs
						// at index 1 with nothing left over.
						ll_i = (PBLong)0;
						istr_mt.AssignFrom(lsa_empty);
						istr_md.AssignFrom(lsa_empty);
					}
					else
					{
						lb_NextPage = false;
					}
				}
			}
			else
			{
				// A failed page ends paging, but documents from earlier pages are still returned.
				lb_LastPage = true;
			}
		}
		lstr_document_list.doc_dets.AssignFrom(lda_docs);
	}
}
else
{
	ls_login_message = lstr_login_response.ws_message;
	if (PBSystemFunctions.IsNull(ls_login_message))
	{
		ls_login_message = "";
	}

	lstr_document_list.ws_status = (PBLong)(-1);
	lstr_document_list.ws_message = "Unable to obtain ticket for DorsaRix authentication using userid " + user_id + "\r\n" + "Dorsarix Login response: " + ls_login_message + "\r\n" + ":Dorsarix webservice response: " + ls_result;
	lb_KeepTrying = false;
}
return lstr_document_list;
    }

    /// <summary>
    /// Escapes the request id for the search criteria. XML special characters become entities, then
    /// "&amp;", "#" and "+" are percent-encoded so the value survives the query string. A null
    /// value is returned unchanged.
    /// </summary>
    private PBString of_encode_criteria_value(PBString as_value) {
        PBString ls_value = as_value;
        if (PBSystemFunctions.IsNull(ls_value))
        {
            return ls_value;
        }
        // "%" goes first so the "%" added by later replacements is not encoded again, and "50%"
        // becomes "50%25".
        ls_value = c__f_global_replace.f_global_replace(ls_value, "%", "%25");
        ls_value = c__f_global_replace.f_global_replace(ls_value, "&", "&amp;");
        ls_value = c__f_global_replace.f_global_replace(ls_value, "<", "&lt;");
        ls_value = c__f_global_replace.f_global_replace(ls_value, ">", "&gt;");
        ls_value = c__f_global_replace.f_global_replace(ls_value, "\"", "&quot;");
        ls_value = c__f_global_replace.f_global_replace(ls_value, "'", "&apos;");
        // This runs after the XML escaping, so each entity's "&" becomes %26 as well. For example,
        // "A&B" becomes "A&amp;B" and then "A%26amp;B", which keeps the entity intact inside the
        // query string.
        ls_value = c__f_global_replace.f_global_replace(ls_value, "&", "%26");
        ls_value = c__f_global_replace.f_global_replace(ls_value, "#", "%23");
        // "A+1" becomes "A%2B1", so the plus is not read as a space in the query string.
        ls_value = c__f_global_replace.f_global_replace(ls_value, "+", "%2B");
        return ls_value;
    }
}
