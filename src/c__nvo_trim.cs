/*
 * Builds a list of documents linked to a request by querying an external records store through an
 * OLE automation object. It first checks availability, then reads three DocMgmt ini settings and
 * looks up the entity label from the database. Next it finds the record whose link field matches
 * the request id and searches for the records contained in the first match. It collects each
 * contained record's uri, number, title and type in parallel arrays, then turns each into a
 * metadata entry with of_get_metadata. The outcome is reported through the returned list's
 * ws_status and ws_message rather than by throwing.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("nvo_trim", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_trim : PBNonVisualObject
{
    [PBFunctionAttribute("of_get_linked_docs", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__document_list of_get_linked_docs(PBString user_id, PBString request_id)
    {
        PBUnboundedLongArray ll_uri_list = new PBUnboundedLongArray();
        PBLong ll_i = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_j = PBLong.DefaultValue;
        PBLong ll_retry = PBLong.DefaultValue;
        PBLong ll_uri_i = PBLong.DefaultValue;
        PBLong ll_record_count = PBLong.DefaultValue;
        PBString ls_ini_value = PBString.DefaultValue;
        PBString ls_merit_entity = PBString.DefaultValue;
        PBString ls_merit_linkfield = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBUnboundedStringArray ls_doc_id = new PBUnboundedStringArray();
        PBString ls_doc_id_i = PBString.DefaultValue;
        PBUnboundedStringArray ls_title_list = new PBUnboundedStringArray();
        PBString ls_containeds = PBString.DefaultValue;
        PBString ls_title_i = PBString.DefaultValue;
        PBString ls_trim_exclude_md = PBString.DefaultValue;
        PBString ls_trim_v8inuse = PBString.DefaultValue;
        PBUnboundedStringArray ls_type_list = new PBUnboundedStringArray();
        PBString ls_type_i = PBString.DefaultValue;
        PBBoolean lb_connectionopened = PBBoolean.DefaultValue;
        PBOleObject lole_fld = null;
        PBOleObject lole_clause = null;
        PBOleObject lole_record_list = null;
        PBOleObject lole_item = null;
        c__document_list lnv_doc_list = (c__document_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
        c__ws_result lnv_ws_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        PBRuntimeError l_ex_con = null;
        PBOLERuntimeError lole_ex = null;
        
        // of_chk_available decides whether anything is queried; a status of 0 means available, and
        // any other status and its message are copied unchanged onto the returned list in the else
        // branch.
        lnv_ws_result = PBSystemFunctions.PBClone(of_chk_available());
        
        if ((bool) (lnv_ws_result.ws_status == new PBInt(0)))
        {
            // AttributeLink names the store field that holds the request id; if the key is
            // missing, the default "None" is what gets passed to getfielddefinition.
            ls_merit_linkfield = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("AttributeLink"), new PBString("None"));
            // The exclude setting is not used in this method; it is passed unchanged to
            // of_get_metadata for each document.
            ls_trim_exclude_md = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimExcludeMetadata"), new PBString(""));
            // Only an exact "Y" selects the query-string search at the contained step; the default
            // "N" and any other value use the alternate contained-within clause.
            ls_trim_v8inuse = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimV8InUse"), new PBString("N"));
            
            // get the systemtype - as a key for entity reference
            IPBValue[] lv_ini_out = new IPBValue[] { ls_ini_value };
            // The SYSTEMTYPE application setting is read first because its value is the
            // system_code key into sr_site_setup for the entity lookup.
            DBStatement lst_ini = new DBStatement(
                                    new DBStatement(new string[] {
                                        "select ini_data " + "    from sr_merit_ini" + "    where upper (ini_group)= 'APPLICATION'" + "    and upper (ini_name)= 'SYSTEMTYPE' "},
                                        null),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_ini, null, lv_ini_out,
                                    new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_ini_value = (PBString) lv_ini_out[0];
                                
            // The entity lookup only runs when the system type is non-null and non-empty;
            // otherwise ls_merit_entity keeps its default and the check below supplies the
            // fallback.
            if ((bool) !(PBSystemFunctions.IsNull(ls_ini_value) | ls_ini_value == new PBString("")))
            {
                // get the actual entity name
                IPBValue[] lv_entity_out = new IPBValue[] { ls_merit_entity };
                // The statement text is split around the bound value, so ls_ini_value is passed as
                // a parameter in the where clause.
                DBStatement lst_entity = new DBStatement(
                                    new DBStatement(new string[] {
                                        "select t_entity " + "    from sr_site_setup" + "    where system_code = ", " "},
                                        new IPBValue[] { ls_ini_value }),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_entity,
                                    new IPBValue[] { ls_ini_value }, lv_entity_out,
                                    new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_merit_entity = (PBString) lv_entity_out[0];
            }
            
            // Covers both a skipped lookup and a lookup that found nothing or an empty t_entity,
            // so the label is never blank.
            if ((bool) (PBSystemFunctions.IsNull(ls_merit_entity) | (ls_merit_entity == new PBString(""))))
            {
                ls_merit_entity = "Request";
            }

            // extract the linked records for a request (user id not actually used yet)
            
            lole_record_list = (PBOleObject) CreateInstance(typeof(PBOleObject));
            lole_clause = (PBOleObject) CreateInstance(typeof(PBOleObject));

            try
            {
                ls_message = "Merit " + ls_merit_entity + ": " + PBSystemFunctions.String(request_id);
                
                // Resolves the configured link field into a field definition object, which the
                // user field clause below needs in place of the plain name.
                lole_fld = (PBOleObject) gobj_trim.__invoke_method(new PBString("getfielddefinition"),
                                    new PBUInt(1),
                                    new PBUnboundedAnyArray(new PBAny[] {
                        (PBAny) ls_merit_linkfield}),
                                    PBBoolean.True);
                
                lole_clause = (PBOleObject) gobj_trim.__invoke_method(new PBString("newrecordsearch"),
                                    new PBUInt(0),
                                    new PBUnboundedAnyArray(new PBAny[] {
                }),
                                    PBBoolean.True);
                
                // Restricts the first search to records whose link field equals the request id
                // converted to a string.
                lole_clause.__invoke_method(new PBString("adduserfieldclause"),
                                    new PBUInt(2),
                                    new PBUnboundedAnyArray(new PBAny[] {
                        (PBAny) lole_fld,
                        (PBAny) PBSystemFunctions.String(request_id)}),
                                    PBBoolean.True);
                
                lb_connectionopened = new PBBoolean(false);
                
                lole_record_list = (PBOleObject) lole_clause.__invoke_method(new PBString("getrecords"),
                                    new PBUInt(0),
                                    new PBUnboundedAnyArray(new PBAny[] {
                }),
                                    PBBoolean.True);
                
                // A zero count is the only case that returns early with the "No records found"
                // status; a positive count goes on to the contained search.
                ll_record_count = (PBLong) lole_record_list[new PBString("count"), PBBoolean.True];
                
                if ((bool) (ll_record_count > new PBInt(0)))
                {
                    // find out how the documents are linked
                    
                    lole_record_list.__invoke_method(new PBString("start"),
                                    new PBUInt(0),
                                    new PBUnboundedAnyArray(new PBAny[] {
                }),
                                    PBBoolean.True);
                    
                    // Only the first record, at zero-based index 0, is used as the container whose
                    // contents are listed; any further matches are ignored.
                    lole_item = (PBOleObject) lole_record_list[new PBString("item"),
                                    new PBUInt(1),
                                    new PBUnboundedLongArray(new PBLong[] {
                (PBLong) new PBInt(0)}),
                                    PBBoolean.True];
                    
                    // With &, an item must be both valid and non-null to go on into the
                    // contained search.
                    if ((bool) (PBSystemFunctions.IsValid(lole_item) & !PBSystemFunctions.IsNull(lole_item)))
                    {
                        // A fresh search object is created so the contained clause is not combined
                        // with the earlier link-field clause.
                        lole_clause = (PBOleObject) gobj_trim.__invoke_method(new PBString("newrecordsearch"),
                                    new PBUInt(0),
                                    new PBUnboundedAnyArray(new PBAny[] {
                }),
                                    PBBoolean.True);
                        
                        if ((bool) (ls_trim_v8inuse == new PBString("Y")))
                        {
                            // Builds a query string from the container's number; a number N gives
                            // "containerEx:[default:N]".
                            ls_containeds = (PBString) ((PBAny) new PBString("containerEx:[default:") + lole_item[new PBString("number"), PBBoolean.True] +
                                    (PBAny) new PBString("]"));

                            lole_clause.__invoke_method(new PBString("querystring"),
                                    new PBUInt(1),
                                    new PBUnboundedAnyArray(new PBAny[] {
                        (PBAny) ls_containeds}),
                                    PBBoolean.True);
                        }
                        else
                        {
                            lole_clause.__invoke_method(new PBString("addcontainedwithinaltclause"),
                                    new PBUInt(2),
                                    new PBUnboundedAnyArray(new PBAny[] {
                        (PBAny) lole_item,
                        (PBAny) new PBBoolean(true)}),
                                    PBBoolean.True);

                        }

                        // A second search that returns no records leaves the arrays empty, so the
                        // list is returned with no entries and without the status being set here.
                        lole_record_list = (PBOleObject) lole_clause.__invoke_method(new PBString("getrecords"),
                                    new PBUInt(0),
                                    new PBUnboundedAnyArray(new PBAny[] {
                }),
                                    PBBoolean.True);
                        
                        ll_record_count = (PBLong) lole_record_list[new PBString("count"), PBBoolean.True];
                        
                        if ((bool) (ll_record_count > new PBInt(0)))
                        {
                            lole_record_list.__invoke_method(new PBString("start"),
                                    new PBUInt(0),
                                    new PBUnboundedAnyArray(new PBAny[] {
                            }),
                                    PBBoolean.True);
                                                                
                            // The store's collection is read with zero-based indexes 0 to count-1,
                            // while the local arrays are filled from 1 through ll_count.
                            for (ll_i = new PBInt(0); ll_i <= (ll_record_count - new PBInt(1)); ll_i = (ll_i + new PBInt(1)))
                            {
                                lole_item = (PBOleObject) lole_record_list[new PBString("item"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {
                        ll_i}), PBBoolean.True];
                                
                                try
                                {
                                    // Invalid or null items are skipped without advancing
                                    // ll_count, so with four records of which one is null the
                                    // arrays end with three entries and no gaps.
                                    if ((bool) (PBSystemFunctions.IsValid(lole_item) & !PBSystemFunctions.IsNull(lole_item)))
                                    {
                                        ll_count++;
                                        // All four arrays are grown to the same ll_count index, so
                                        // position k in each describes the same record.
                                        ll_uri_list[ll_uri_list.Extend((int) ll_count)] = (PBLong) lole_item[new PBString("uri"), PBBoolean.True];
                                        ls_doc_id[ls_doc_id.Extend((int) ll_count)] = (PBString) lole_item[new PBString("number"), PBBoolean.True];
                                        ls_title_list[ls_title_list.Extend((int) ll_count)] =
                                            (PBString) lole_item[new PBString("title"), PBBoolean.True];
                                        ls_type_list[ls_type_list.Extend((int) ll_count)] =
                                            (PBString) lole_item[new PBString("recordtype"), PBBoolean.True];
                                    }
                                }
                                catch (PBRuntimeErrorE lot_pbexception)
                                {
                                    l_ex_con = lot_pbexception.E;
                                    // ll_retry is never reset, so it counts failures across the
                                    // whole loop; the 21st runtime error while reading items stops
                                    // the loop and keeps what was collected.
                                    ll_retry++;
                                    if ((bool) (ll_retry > new PBInt(20)))
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    lnv_doc_list.ws_status = new PBInt(-1);
                    lnv_doc_list.ws_message = "Trim Context - No records found!";
                    return lnv_doc_list;
                }
                
                // loop thru the uri list and extract metadata
                if ((bool) (PBSystemFunctions.UpperBound(ll_uri_list) > new PBInt(0)))
                {
                    // Walks the collected entries in order, one metadata call per document, using
                    // the same index for all four arrays and for doc_dets.
                    for (ll_i = new PBInt(1); ll_i <= PBSystemFunctions.UpperBound(ll_uri_list); ll_i = (ll_i + new PBInt(1)))
                    {
                        ll_j = new PBInt(0);
                        ll_uri_i = (PBLong) ll_uri_list[ll_i];
                        ls_doc_id_i = (PBString) ls_doc_id[ll_i];
                        ls_title_i = (PBString) ls_title_list[ll_i];
                        ls_type_i = (PBString) ls_type_list[ll_i];
                        
                        // Each entry of doc_dets is a clone of what of_get_metadata returns for
                        // that document's uri, number, title and type, along with the exclude
                        // setting.
                        lnv_doc_list.doc_dets[lnv_doc_list.doc_dets.Extend((int) ll_i)] = PBSystemFunctions.PBClone(
                                    of_get_metadata(ll_uri_i, ls_trim_exclude_md, ls_doc_id_i,
                                    ls_title_i, ls_type_i));
                    }
                }
            }
            catch (PBOLERuntimeErrorE lot_pbexception)
            {
                lole_ex = lot_pbexception.E;
                
                // Only OLE runtime errors are caught here; the message combines the store's own
                // error description with the PowerBuilder error text, and any documents already
                // added stay in the list.
                ls_message = "Trim Integration Error: Trim Error: " + lole_ex.Description + " /Powerbuider Error: " + lole_ex.GetMessage();

                lnv_doc_list.ws_status = new PBInt(-1);
                lnv_doc_list.ws_message = ls_message;
            }
        }
        else
        {
            // Trim not available
            lnv_doc_list.ws_status = lnv_ws_result.ws_status;
            lnv_doc_list.ws_message = lnv_ws_result.ws_message;
        }

        // Every path except the early "No records found" return and a non-OLE exception reaches
        // this return, with the status set only where the branches above set it.
        return lnv_doc_list;
    }

}
