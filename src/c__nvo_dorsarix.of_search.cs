public partial class c__nvo_dorsarix : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Runs a document search for a user and returns the matches as a c__document_list. It logs in
    /// to get a ticket, builds an XML criteria string for search_type, and starts the search with
    /// one call. It then pulls result pages from GetNextSearchPage until the last page or a failed
    /// call. Each page's document elements are parsed by string scanning into tag/value pairs.
    /// Those pairs collect in the instance arrays istr_mt and istr_md and are then copied into one
    /// c__document_details per document.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_search", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Other)]
    public virtual c__document_list of_search(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString search_param, Sybase.PowerBuilder.PBString search_type)
    {
        // Running index into istr_mt/istr_md for the current document; it is incremented before
        // each write, so starting from its default of 0 the first pair lands at index 1, and it is
        // set back to 0 after every document.
        Sybase.PowerBuilder.PBLong ll_metaidx = Sybase.PowerBuilder.PBLong.DefaultValue;

        // Index of the current document in lt_doc_dets; it only grows across all pages, so
        // documents from later pages are appended after earlier ones.
        Sybase.PowerBuilder.PBLong ll_docidx = Sybase.PowerBuilder.PBLong.DefaultValue;

        Sybase.PowerBuilder.PBLong ll_doclen = Sybase.PowerBuilder.PBLong.DefaultValue;

        Sybase.PowerBuilder.PBLong ll_nextdocpos = Sybase.PowerBuilder.PBLong.DefaultValue;

        Sybase.PowerBuilder.PBLong ll_docpos = Sybase.PowerBuilder.PBLong.DefaultValue;

        Sybase.PowerBuilder.PBLong ll_mdpos = Sybase.PowerBuilder.PBLong.DefaultValue;

        Sybase.PowerBuilder.PBLong ll_tgpos = Sybase.PowerBuilder.PBLong.DefaultValue;

        Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;

        Sybase.PowerBuilder.PBString idwo_response = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_file = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_doc = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_doc_md = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_doc_tag = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_getsearchpage = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_getnextsearchpage = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_dsn = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_viewpath = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_webservice_url = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_header = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_value = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_element = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_method = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_field = Sybase.PowerBuilder.PBString.DefaultValue;

        // Never filled; assigning it to istr_mt and istr_md is how those instance arrays are
        // emptied between documents.
        Sybase.PowerBuilder.PBUnboundedStringArray ls_dummy = new Sybase.PowerBuilder.PBUnboundedStringArray();

        Sybase.PowerBuilder.PBString ls_token = Sybase.PowerBuilder.PBString.DefaultValue;

        // False means another page should be fetched; it turns true when a page reports
        // LastPage="true" or a page request does not return success="true".
        Sybase.PowerBuilder.PBBoolean lb_next = Sybase.PowerBuilder.PBBoolean.DefaultValue;

        Sybase.PowerBuilder.PBBoolean lb_loop = Sybase.PowerBuilder.PBBoolean.DefaultValue;

        // Controls the two attribute-splitting loops; it is set back to true before the
        // property-set loop because the opening-tag loop leaves it false.
        Sybase.PowerBuilder.PBBoolean lb_split = Sybase.PowerBuilder.PBBoolean.DefaultValue;

        Sybase.PowerBuilder.PBBoolean lb_islast = Sybase.PowerBuilder.PBBoolean.DefaultValue;

        c__document_list lst_doc_list = (c__document_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));

        // Collects the parsed documents and is copied into lst_doc_list.doc_dets once every page
        // has been read.
        Sybase.PowerBuilder.PBUnboundedArray lt_doc_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__document_details));

        c__ws_result lst_ws_res = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

        // The login result supplies both the ticket used on every request and the ws_message
        // reported if login fails.
        lst_ws_res = (c__ws_result)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));

        ls_token = lst_ws_res.dorsarix_ticket;

        // An empty ticket is treated as a failed login and skips straight to the error branch at
        // the end.
        if ((bool)(ls_token != new Sybase.PowerBuilder.PBString("")))
        {
            // These two settings are read here, but the PROPERTYID branch below overwrites both
            // with fixed values before they are used in the criteria.
            ls_dsn = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixPS"), new Sybase.PowerBuilder.PBString("XI_INTEGRATION"));

            ls_field = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixPSFld"), new Sybase.PowerBuilder.PBString("CRM_ID"));

            ls_webservice_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixWSURL"), new Sybase.PowerBuilder.PBString(""));

            // The application URL and view path read here and below are only used to build each
            // document's document_url, not to call the service.
            ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixAppURL"), new Sybase.PowerBuilder.PBString(""));

            ls_viewpath = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixViewPath"), new Sybase.PowerBuilder.PBString("inforouter/docs/"));

            // The search type is compared in upper case, so "docname" and "DocName" select the
            // same branch; a type matching no branch leaves ls_temp without criteria from this
            // chain.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(search_type) == new Sybase.PowerBuilder.PBString("CORRESPONDENT")))
            {
                // search_param is passed by ref, so these two calls take the first two
                // comma-separated tokens in turn: the first becomes the SURNAME value (exact
                // match), the second the GIVEN_NAME value (LIKE match).
                ls_element = c__f_get_token.f_get_token(ref search_param, new Sybase.PowerBuilder.PBString(","));

                ls_method = c__f_get_token.f_get_token(ref search_param, new Sybase.PowerBuilder.PBString(","));

                // Every user value goes through of_xml_value so quotes, ampersands and angle
                // brackets cannot end the double-quoted VALUE attribute early.
                ls_temp = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"IX_CORRESPONDENT\"><ATTR NAME=\"SURNAME\" OPERATOR=\"EQ\" VALUE=\"") + of_xml_value(ls_element) + new Sybase.PowerBuilder.PBString("\"/><ATTR NAME=\"GIVEN_NAME\" OPERATOR=\"LIKE\" VALUE=\"") + of_xml_value(ls_method) + new Sybase.PowerBuilder.PBString("\"/></ITEM></SEARCH>");
            }
            else
            {
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(search_type) == new Sybase.PowerBuilder.PBString("DOCNAME")))
                {
                    // The value is wrapped in asterisks, so a name search for "report" sends
                    // VALUE="*report*" to match the text anywhere in the document name.
                    ls_temp = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"DOCUMENTNAME\" VALUE=\"*") + of_xml_value(search_param) + new Sybase.PowerBuilder.PBString("*\"></ITEM></SEARCH>");
                }
                else
                {
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(search_type) == new Sybase.PowerBuilder.PBString("DOCID")))
                    {
                        ls_temp = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"DOCUMENTID\" VALUE=\"") + of_xml_value(search_param) + new Sybase.PowerBuilder.PBString("\"></ITEM></SEARCH>");
                    }
                    else
                    {
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(search_type) == new Sybase.PowerBuilder.PBString("COMPANY")))
                        {
                            // Company search uses the same IX_CORRESPONDENT property set as
                            // CORRESPONDENT but matches the whole search_param against
                            // ORGANISATION with LIKE.
                            ls_temp = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"IX_CORRESPONDENT\"><ATTR NAME=\"ORGANISATION\" OPERATOR=\"LIKE\" VALUE=\"") + of_xml_value(search_param) + new Sybase.PowerBuilder.PBString("\"/></ITEM></SEARCH>");
                        }
                        else
                        {
                            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(search_type) == new Sybase.PowerBuilder.PBString("KEYWORD")))
                            {
                                ls_temp = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"KEYWORDS\" VALUE=\"") + of_xml_value(search_param) + new Sybase.PowerBuilder.PBString("\"></ITEM></SEARCH>");
                            }
                            else
                            {
                                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(search_type) == new Sybase.PowerBuilder.PBString("PROPERTYID")))
                                {
                                    // Fixed property set and field for property-id searches; these
                                    // replace the values read from the settings above.
                                    ls_dsn = new Sybase.PowerBuilder.PBString("IX_INTEGRATION");

                                    ls_field = new Sybase.PowerBuilder.PBString("PROPERTY_ID");

                                    ls_temp = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"") + ls_dsn + new Sybase.PowerBuilder.PBString("\"><ATTR NAME=\"") + ls_field + new Sybase.PowerBuilder.PBString("\" OPERATOR=\"EQ\" VALUE=\"") + of_xml_value(search_param) + new Sybase.PowerBuilder.PBString("\"/></ITEM></SEARCH>");
                                }
                            }
                        }
                    }
                }
            }

            // The initial Search call only starts the search; the documents themselves are read
            // from GetNextSearchPage below.
            ls_getsearchpage = ls_webservice_url + new Sybase.PowerBuilder.PBString("/Search");

            // The whole XML criteria is URL-encoded with of_url_value so its quotes, angle
            // brackets and equals signs survive as one query-string value; results are requested
            // sorted by document name, ascending.
            ls_file = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_token + new Sybase.PowerBuilder.PBString("&xmlcriteria=") + of_url_value(ls_temp) + new Sybase.PowerBuilder.PBString("&SortBy=DOCUMENTNAME&AscendingOrder=true");

            // The query string built above is passed separately from the endpoint URL for this GET
            // request.
            idwo_response = c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_getsearchpage, ls_file, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT"), new Sybase.PowerBuilder.PBString(""));

            // Success is detected only by finding the literal text success="true" anywhere in the
            // response; no XML parser is used.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(idwo_response, new Sybase.PowerBuilder.PBString("success=\"true\"")) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                lb_next = new Sybase.PowerBuilder.PBBoolean(false);

                ll_nextdocpos = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

                // Each pass fetches and parses one page; the page that carries LastPage="true" is
                // still parsed before the loop ends.
                while ((bool)(lb_next == new Sybase.PowerBuilder.PBBoolean(false)))
                {
                    ls_getnextsearchpage = ls_webservice_url + new Sybase.PowerBuilder.PBString("/GetNextSearchPage");

                    // Asks for property sets but not rules, security, owner or versions, so each
                    // document element carries its attributes plus a Propertysets block that the
                    // parsing below relies on.
                    ls_file = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_token + new Sybase.PowerBuilder.PBString("&withrules=false&withPropertySets=true&withSecurity=false&withOwner=false&withVersions=false");

                    idwo_response = c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_getnextsearchpage, ls_file, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT"), new Sybase.PowerBuilder.PBString(""));

                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(idwo_response, new Sybase.PowerBuilder.PBString("success=\"true\"")) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                    {
                        // Setting lb_next here only stops further fetches; the current page is
                        // still processed below.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(idwo_response, new Sybase.PowerBuilder.PBString("LastPage=\"true\"")) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                        {
                            lb_next = new Sybase.PowerBuilder.PBBoolean(true);
                        }

                        lb_loop = new Sybase.PowerBuilder.PBBoolean(true);

                        ll_nextdocpos = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

                        while ((bool)(lb_loop == new Sybase.PowerBuilder.PBBoolean(true)))
                        {
                            ll_docpos = Sybase.PowerBuilder.PBSystemFunctions.Pos(idwo_response, new Sybase.PowerBuilder.PBString("<document "), ll_nextdocpos);

                            if ((bool)(ll_docpos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                            {
                                // "document>" also matches the end of the closing tag, so this
                                // finds where the current document element ends; the next scan
                                // starts from here.
                                ll_nextdocpos = Sybase.PowerBuilder.PBSystemFunctions.Pos(idwo_response, new Sybase.PowerBuilder.PBString("document>"), ll_docpos);

                                // The 9 is the length of "document>", so the slice includes that
                                // text: with the start at 10 and "document>" at 50, the length is
                                // 50 + 9 - 10 = 49, covering positions 10 to 58.
                                ll_doclen = ll_nextdocpos + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9) - ll_docpos;

                                ls_doc = Sybase.PowerBuilder.PBSystemFunctions.Mid(idwo_response, ll_docpos, ll_doclen);

                                // Keeps only the opening tag, from the first character through the
                                // first ">", so the attribute loop below sees no child elements.
                                ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_doc, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_doc, new Sybase.PowerBuilder.PBString(">")));

                                lb_split = new Sybase.PowerBuilder.PBBoolean(true);

                                ll_pos = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

                                while ((bool)(lb_split == new Sybase.PowerBuilder.PBBoolean(true)))
                                {
                                    // Each attribute is taken to start at a space; when no space
                                    // remains after ll_pos the opening tag is done.
                                    ll_mdpos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp, new Sybase.PowerBuilder.PBString(" "), ll_pos);

                                    if ((bool)(ll_mdpos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                                    {
                                        ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp, new Sybase.PowerBuilder.PBString("\" "), ll_mdpos);

                                        if ((bool)(ll_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                                        {
                                            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp, new Sybase.PowerBuilder.PBString("\">"), ll_mdpos);
                                        }

                                        // The slice runs from the leading space up to, but not
                                        // including, the closing quote, so the value part has no
                                        // trailing quote.
                                        ll_doclen = ll_pos - ll_mdpos;

                                        ls_doc_md = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_temp, ll_mdpos, ll_doclen);

                                        // Blank slices are skipped so they do not create empty
                                        // metadata entries.
                                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_doc_md) != new Sybase.PowerBuilder.PBString("")))
                                        {
                                            // f_get_token on `="` leaves the attribute name as the
                                            // token and the value in ls_doc_md, so `
                                            // DocumentID="12` yields tag "DocumentID" and value
                                            // "12".
                                            ll_metaidx++;

                                            ((Sybase.PowerBuilder.PBArray)this.istr_mt)[this.istr_mt.Extend((int)ll_metaidx)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(c__f_get_token.f_get_token(ref ls_doc_md, new Sybase.PowerBuilder.PBString("=\"")));

                                            ((Sybase.PowerBuilder.PBArray)this.istr_md)[this.istr_md.Extend((int)ll_metaidx)] = ls_doc_md;
                                        }
                                    }
                                    else
                                    {
                                        lb_split = new Sybase.PowerBuilder.PBBoolean(false);
                                    }
                                }

                                lb_split = new Sybase.PowerBuilder.PBBoolean(true);

                                ll_pos = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

                                // Documents without a Propertysets block keep only the opening-tag
                                // attributes gathered above.
                                ll_mdpos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_doc, new Sybase.PowerBuilder.PBString("<Propertysets>"), ll_pos);

                                if ((bool)(ll_mdpos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                                {
                                    ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_doc, new Sybase.PowerBuilder.PBString("</Propertysets>"), ll_mdpos);

                                    // The 14 is added to the position of "</Propertysets>", so the
                                    // slice runs from "<Propertysets>" to the character just
                                    // before the closing tag's final ">".
                                    ll_doclen = ll_pos + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(14) - ll_mdpos;

                                    ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_doc, ll_mdpos, ll_doclen);

                                    // Tabs and line breaks are removed first, so indented,
                                    // multi-line XML becomes one line before the space-based scan.
                                    ls_temp = c__f_global_replace.f_global_replace(ls_temp, new Sybase.PowerBuilder.PBString("\t"), new Sybase.PowerBuilder.PBString(""));

                                    ls_temp = c__f_global_replace.f_global_replace(ls_temp, new Sybase.PowerBuilder.PBString("\r"), new Sybase.PowerBuilder.PBString(""));

                                    ls_temp = c__f_global_replace.f_global_replace(ls_temp, new Sybase.PowerBuilder.PBString("\n"), new Sybase.PowerBuilder.PBString(""));

                                    // Runs of two spaces are removed, and the next two
                                    // replacements drop spaces next to tag brackets, so the spaces
                                    // left between tags are mainly the single ones that separate
                                    // attributes.
                                    ls_temp = c__f_global_replace.f_global_replace(ls_temp, new Sybase.PowerBuilder.PBString("  "), new Sybase.PowerBuilder.PBString(""));

                                    ls_temp = c__f_global_replace.f_global_replace(ls_temp, new Sybase.PowerBuilder.PBString(" <"), new Sybase.PowerBuilder.PBString("<"));

                                    ls_temp = c__f_global_replace.f_global_replace(ls_temp, new Sybase.PowerBuilder.PBString("> "), new Sybase.PowerBuilder.PBString(">"));

                                    ll_pos = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

                                    // Same scanning idea as the opening-tag loop, but elements
                                    // here can also end with "/>", so three possible end markers
                                    // are checked.
                                    while ((bool)(lb_split == new Sybase.PowerBuilder.PBBoolean(true)))
                                    {
                                        ll_mdpos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp, new Sybase.PowerBuilder.PBString(" "), ll_pos);

                                        if ((bool)(ll_mdpos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                                        {
                                            // ll_pos ends up as the smallest of the three
                                            // positions found for a closing quote with a space, a
                                            // quote with ">", and "/>".
                                            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp, new Sybase.PowerBuilder.PBString("\" "), ll_mdpos);

                                            ll_tgpos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp, new Sybase.PowerBuilder.PBString("\">"), ll_mdpos);

                                            if ((bool)(ll_tgpos < ll_pos))
                                            {
                                                ll_pos = ll_tgpos;
                                            }

                                            ll_tgpos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp, new Sybase.PowerBuilder.PBString("/>"), ll_mdpos);

                                            if ((bool)(ll_tgpos < ll_pos))
                                            {
                                                ll_pos = ll_tgpos;
                                            }

                                            // As above, the slice starts at the attribute's
                                            // leading space and stops at the chosen end position.
                                            ll_doclen = ll_pos - ll_mdpos;

                                            ls_doc_md = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_temp, ll_mdpos, ll_doclen);

                                            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_doc_md) != new Sybase.PowerBuilder.PBString("")))
                                            {
                                                // Splits the attribute into its name and value on
                                                // `="`, exactly as in the opening-tag loop.
                                                ls_doc_tag = Sybase.PowerBuilder.PBSystemFunctions.Trim(c__f_get_token.f_get_token(ref ls_doc_md, new Sybase.PowerBuilder.PBString("=\"")));

                                                ls_value = ls_doc_md;

                                                // A Name attribute names the property set that
                                                // follows and is not stored itself. Later attributes
                                                // are stored as "header:tag", so Name="IX" followed
                                                // by A="1" gives tag "IX:A" with value "1".
                                                if ((bool)(ls_doc_tag == new Sybase.PowerBuilder.PBString("Name")))
                                                {
                                                    ls_header = ls_value;
                                                }
                                                else
                                                {
                                                    // ls_header is a local that is not cleared between
                                                    // documents, so it holds the last Name seen until
                                                    // another Name appears.
                                                    ll_metaidx++;

                                                    ((Sybase.PowerBuilder.PBArray)this.istr_mt)[this.istr_mt.Extend((int)ll_metaidx)] = (ls_header + new Sybase.PowerBuilder.PBString(":") + ls_doc_tag);

                                                    ((Sybase.PowerBuilder.PBArray)this.istr_md)[this.istr_md.Extend((int)ll_metaidx)] = ls_value;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            lb_split = new Sybase.PowerBuilder.PBBoolean(false);
                                        }
                                    }
                                }

                                // The document is only counted after both parsing loops, and this
                                // runs even when no attributes were found.
                                ll_docidx++;

                                // Walks every pair gathered for this document, starting at 1 to
                                // match the 1-based writes above.
                                ll_metaidx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

                                // UpperBound of istr_md gives the number of pairs because istr_mt
                                // and istr_md are always written together at the same index.
                                while ((bool)(ll_metaidx <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)this.istr_md)))
                                {
                                    ((c__doc_meta_data)(object)((Sybase.PowerBuilder.PBArray)((c__document_details)(object)((Sybase.PowerBuilder.PBArray)lt_doc_dets)[lt_doc_dets.Extend((int)ll_docidx)]).document_metadata)[((c__document_details)(object)((Sybase.PowerBuilder.PBArray)lt_doc_dets)[lt_doc_dets.Extend((int)ll_docidx)]).document_metadata.Extend((int)ll_metaidx)]).meta_tag = (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)this.istr_mt)[ll_metaidx];

                                    ((c__doc_meta_data)(object)((Sybase.PowerBuilder.PBArray)((c__document_details)(object)((Sybase.PowerBuilder.PBArray)lt_doc_dets)[lt_doc_dets.Extend((int)ll_docidx)]).document_metadata)[((c__document_details)(object)((Sybase.PowerBuilder.PBArray)lt_doc_dets)[lt_doc_dets.Extend((int)ll_docidx)]).document_metadata.Extend((int)ll_metaidx)]).meta_data = (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)this.istr_md)[ll_metaidx];

                                    // Only the plain DocumentID attribute from the opening tag
                                    // matches here; property-set entries carry a "header:" prefix
                                    // and never equal it.
                                    if ((bool)((Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)this.istr_mt)[ll_metaidx] == new Sybase.PowerBuilder.PBString("DocumentID")))
                                    {
                                        ((c__document_details)(object)((Sybase.PowerBuilder.PBArray)lt_doc_dets)[lt_doc_dets.Extend((int)ll_docidx)]).document_id = (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)this.istr_md)[ll_metaidx];

                                        ((c__document_details)(object)((Sybase.PowerBuilder.PBArray)lt_doc_dets)[lt_doc_dets.Extend((int)ll_docidx)]).document_url = ls_url + ls_viewpath + new Sybase.PowerBuilder.PBString("~D") + (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)this.istr_md)[ll_metaidx];
                                    }

                                    // Description is copied the same way into document_desc; all
                                    // pairs, including these two, also stay in document_metadata.
                                    if ((bool)((Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)this.istr_mt)[ll_metaidx] == new Sybase.PowerBuilder.PBString("Description")))
                                    {
                                        ((c__document_details)(object)((Sybase.PowerBuilder.PBArray)lt_doc_dets)[lt_doc_dets.Extend((int)ll_docidx)]).document_desc = (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)this.istr_md)[ll_metaidx];
                                    }

                                    ll_metaidx++;
                                }

                                // These resets must run after each document because istr_mt and
                                // istr_md are instance fields. Without them, the next document
                                // would add its pairs after this one's and copy both sets.
                                this.istr_header = new Sybase.PowerBuilder.PBString("");

                                ll_metaidx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);

                                this.istr_mt.AssignFrom(ls_dummy);

                                this.istr_md.AssignFrom(ls_dummy);
                            }
                            else
                            {
                                lb_loop = new Sybase.PowerBuilder.PBBoolean(false);
                            }
                        }
                    }
                    else
                    {
                        // A failed page call ends paging; documents parsed from earlier pages are
                        // still returned.
                        lb_next = new Sybase.PowerBuilder.PBBoolean(true);
                    }
                }

                // Reached on every successful initial search, even if the paging loop found no
                // documents, in which case doc_dets receives the empty array.
                lst_doc_list.doc_dets.AssignFrom(lt_doc_dets);
            }
            else
            {
                // A null response is replaced by an empty string, because concatenating null in
                // PowerBuilder yields null and would lose the message text.
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)idwo_response))
                {
                    idwo_response = new Sybase.PowerBuilder.PBString("");
                }

                // Status -1 marks a failed initial search; the raw response is appended to help
                // diagnose it.
                lst_doc_list.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);

                lst_doc_list.ws_message = new Sybase.PowerBuilder.PBString("Failed to retrieve Dorsarix Documents. Webservice Response: ") + idwo_response;
            }
        }
        else
        {
            // The login's own message is passed on, with null replaced by an empty string for the
            // same concatenation reason.
            ls_temp = lst_ws_res.ws_message;

            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_temp))
            {
                ls_temp = new Sybase.PowerBuilder.PBString("");
            }

            lst_doc_list.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);

            lst_doc_list.ws_message = new Sybase.PowerBuilder.PBString("Dorsarix Login message: ") + ls_temp;

            lb_islast = new Sybase.PowerBuilder.PBBoolean(false);
        }

        return lst_doc_list;
    }

    /// <summary>
    /// Links a document to a request by adding a property set row that holds the request id in the
    /// configured field. If login fails, status -1 is returned with the login's message.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_link_document", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Other)]
    public virtual c__ws_result of_link_document(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString request_id, Sybase.PowerBuilder.PBString doc_id)
    {
        Sybase.PowerBuilder.PBString idwo_response = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_file = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_xml = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_webservice_url = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_field = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_dsn = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_token = Sybase.PowerBuilder.PBString.DefaultValue;

        c__ws_result lst_ws_res = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

        // Only the ticket and ws_message of the login result are used; the same object is returned
        // with its status and message overwritten.
        lst_ws_res = (c__ws_result)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));

        ls_token = lst_ws_res.dorsarix_ticket;

        if ((bool)(ls_token != new Sybase.PowerBuilder.PBString("")))
        {
            // The configured property set name and field name go into the XML unescaped; only the
            // request id is passed through of_xml_value.
            ls_dsn = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixPS"), new Sybase.PowerBuilder.PBString("XI_INTEGRATION"));

            ls_field = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixPSFld"), new Sybase.PowerBuilder.PBString("CRM_ID"));

            ls_webservice_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixWSURL"), new Sybase.PowerBuilder.PBString(""));

            ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DorsaRixAppURL"), new Sybase.PowerBuilder.PBString(""));

            // For request "R1" with defaults this builds `<Propertysets><propertyset
            // NAME="XI_INTEGRATION"><propertyrow CRM_ID="R1" /></propertyset></Propertysets>`.
            ls_xml = new Sybase.PowerBuilder.PBString("<Propertysets><propertyset NAME=\"") + ls_dsn + new Sybase.PowerBuilder.PBString("\"><propertyrow ") + ls_field + new Sybase.PowerBuilder.PBString("=\"") + of_xml_value(request_id) + new Sybase.PowerBuilder.PBString("\" /></propertyset></Propertysets>");

            ls_webservice_url = ls_webservice_url + new Sybase.PowerBuilder.PBString("/AddPropertySetRow");

            // The document path uses the same "~D" prefix before the id as document_url in
            // of_search; both the id and the XML are URL-encoded as separate query values.
            ls_file = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_token + new Sybase.PowerBuilder.PBString("&Path=~D") + of_url_value(doc_id) + new Sybase.PowerBuilder.PBString("&xmlpset=") + of_url_value(ls_xml);

            idwo_response = c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_webservice_url, ls_file, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT"), new Sybase.PowerBuilder.PBString(""));

            // Any response without the literal success="true" counts as a failed link.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(idwo_response, new Sybase.PowerBuilder.PBString("success=\"true\"")) == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                ls_temp = lst_ws_res.ws_message;

                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_temp))
                {
                    ls_temp = new Sybase.PowerBuilder.PBString("");
                }

                // The failure message joins a fixed text, the raw response and the login message
                // on separate lines.
                lst_ws_res.ws_message = new Sybase.PowerBuilder.PBString("Error linking document to request!") + new Sybase.PowerBuilder.PBString("\r\nWeb Service Response: ") + idwo_response + new Sybase.PowerBuilder.PBString("\r\nLogin: Message ") + ls_temp;

                lst_ws_res.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
            }
            else
            {
                lst_ws_res.ws_message = new Sybase.PowerBuilder.PBString("Document linked to request");

                lst_ws_res.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            }
        }
        else
        {
            // Login failed: the message returned by the login is appended to the
            // connection-failure text.
            lst_ws_res.ws_message = new Sybase.PowerBuilder.PBString("DorsaRix not available for user - connection failed! Web Service Response: ") + lst_ws_res.ws_message;

            lst_ws_res.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
        }

        return lst_ws_res;
    }

    /// <summary>
    /// Checks availability for a user by logging in. A non-empty ticket gives status 0 and
    /// "Dorsarix available". An empty ticket gives status -1 with the login's message appended.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_chk_available", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Other)]
    public virtual c__ws_result of_chk_available(Sybase.PowerBuilder.PBString user_id)
    {
        Sybase.PowerBuilder.PBString ls_token = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;

        c__ws_result lst_ws_res = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

        lst_ws_res = (c__ws_result)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));

        ls_token = lst_ws_res.dorsarix_ticket;

        if ((bool)(ls_token != new Sybase.PowerBuilder.PBString("")))
        {
            lst_ws_res.ws_message = new Sybase.PowerBuilder.PBString("Dorsarix available");

            lst_ws_res.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        }
        else
        {
            ls_temp = lst_ws_res.ws_message;

            // ls_temp holds the login's message before ws_message is overwritten, so it can be
            // appended to the new text.
            lst_ws_res.ws_message = new Sybase.PowerBuilder.PBString("DorsaRix not available for user - connection failed!") + new Sybase.PowerBuilder.PBString(" Web Service Response: ") + ls_temp;

            lst_ws_res.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
        }

        return lst_ws_res;
    }

    /// <summary>
    /// Prepares a value for use inside an XML attribute in the criteria and property-set strings.
    /// </summary>
    private static Sybase.PowerBuilder.PBString of_xml_value(Sybase.PowerBuilder.PBString as_value)
    {
        // Null is returned unchanged, so PowerBuilder's rule that null in a concatenation gives
        // null still applies to the caller's string.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_value))
        {
            return as_value;
        }

        // SecurityElement.Escape replaces <, >, &, " and ' with XML entities, so O'Brien & Co
        // becomes O&apos;Brien &amp; Co.
        return new Sybase.PowerBuilder.PBString(System.Security.SecurityElement.Escape(as_value.ToString()));
    }

    /// <summary>
    /// Encodes a value for one query-string parameter of the web service calls.
    /// </summary>
    internal static Sybase.PowerBuilder.PBString of_url_value(Sybase.PowerBuilder.PBString as_value)
    {
        // Null passes through unchanged, for the same reason as in of_xml_value.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_value))
        {
            return as_value;
        }

        // EscapeDataString percent-encodes every character outside the RFC 3986 unreserved set, so
        // & becomes %26 and a space %20, and a value cannot split into extra parameters.
        return new Sybase.PowerBuilder.PBString(System.Uri.EscapeDataString(as_value.ToString()));
    }
}
