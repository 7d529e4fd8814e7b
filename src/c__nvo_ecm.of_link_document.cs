/*
 * Links a document held in the ECM store to a request record. The method first calls
 * of_chk_available, then finds the document with of_search_doc_id and takes the Description,
 * Created Date, Author and Class metadata from the first document returned. It adds a row to
 * sr_document_link only when that request and document pair is not already linked, and commits it.
 * It then adds one sr_document_info row holding the metadata, unless that document already has
 * one. The outcome text is written to ws_message on the result that of_chk_available returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_ecm : Sybase.PowerBuilder.PBNonVisualObject {
    [PBFunction("of_link_document", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result of_link_document(PBString user_id, PBString request_id, PBString doc_id) {
        PBLong ll_document_id = PBLong.DefaultValue;
        // Used as the metadata loop index, then reused to receive the count of existing link rows.
        PBLong ll_count = PBLong.DefaultValue;
        PBString return_mess = PBString.DefaultValue;
        PBString ls_doc_id = PBString.DefaultValue;
        // These four values feed sr_document_info; a tag that is never found leaves its value at
        // the PBString default.
        PBString doc_desc_out = PBString.DefaultValue;
        PBString doc_date_out = PBString.DefaultValue;
        PBString doc_auth_out = PBString.DefaultValue;
        PBString doc_class_out = PBString.DefaultValue;
        PBLong ll_info_count = PBLong.DefaultValue;
        c__document_list document_list = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
        c__ws_result return_data = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        
        // A ws_status of zero means ECM can be reached; any other value skips the search and every
        // database step.
        return_data = PBSystemFunctions.PBClone(of_chk_available());
        
        if ((bool)(return_data.ws_status == (PBLong)0)) {
            // A ws_status of zero on the search result means the document was found.
            document_list = PBSystemFunctions.PBClone(of_search_doc_id(doc_id));
            
            if ((bool)(document_list.ws_status == (PBLong)0)) {
                // Scans the metadata entries of the first document; if a tag appears more than
                // once, its last value wins.
                for (ll_count = (PBLong)1; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)((c__document_details)((PBArray)document_list.doc_dets)[document_list.doc_dets.Extend(1)]).document_metadata)); ll_count += (PBLong)1) {
                    if ((bool)(((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_tag == new PBString("Description"))) {
                        doc_desc_out = ((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_data;
                    }
                    if ((bool)(((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_tag == new PBString("Created Date"))) {
                        doc_date_out = ((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_data;
                    }
                    if ((bool)(((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_tag == new PBString("Author"))) {
                        doc_auth_out = ((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_data;
                    }
                    if ((bool)(((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_tag == new PBString("Class"))) {
                        doc_class_out = ((c__doc_meta_data)((PBArray)((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_metadata)[ll_count]).meta_data;
                    }
                }
                // Both tables store the first document's document_id rather than the doc_id
                // argument itself.
                ls_doc_id = ((c__document_details)((PBArray)document_list.doc_dets)[(PBLong)1]).document_id;
                
                {
                    IPBValue[] count_out = new IPBValue[] {ll_count};
                    // The SQL is split into fragments, and the bound values go between them in
                    // order, so there is always one more fragment than values: here three
                    // fragments around request_id and ls_doc_id.
                    string[] sqlsrc__0 = new string[3];
                    sqlsrc__0[0] = "select count (*)    from sr_document_link    WHERE request_id = ";
                    sqlsrc__0[1] = " and doc_link_id = ";
                    sqlsrc__0[2] = " ";
                    DBStatement stmt__0 = new DBStatement(sqlsrc__0, new IPBValue[] {request_id, ls_doc_id});
                    DBOutputVarInfo[] outvars = new DBOutputVarInfo[1];
                    outvars[0] = new DBOutputVarInfo(false);
                    stmt__0 = new DBStatement(stmt__0, outvars);
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt__0, new IPBValue[] {request_id, ls_doc_id}, count_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                    // ll_count now holds the number of existing links, for example 0 for a new
                    // pair or 1 if the pair is already linked.
                    ll_count = (PBLong)count_out[0];
                }
                // Only an unlinked pair goes on; any count above zero takes the already-linked
                // branch with no database change.
                if ((bool)(ll_count == (PBLong)0)) {
                    string[] sqlsrc__1 = new string[3];
                    sqlsrc__1[0] = "insert INTO sr_document_link (request_id,doc_link_id)   VALUES (";
                    sqlsrc__1[1] = ",";
                    sqlsrc__1[2] = ")";
                    PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(sqlsrc__1, new IPBValue[] {request_id, ls_doc_id}), new IPBValue[] {request_id, ls_doc_id}, c__traveller.GetCurrentApplication().sqlca);
                    
                    // A nonzero SQLCode after the insert rolls the work back and puts the database
                    // error text into the message.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)) {
                        return_mess = new PBString("ECM link failed on sr_document_link:") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else {
                        // The link row is committed before the info row is attempted, so a later
                        // rollback on sr_document_info leaves this link in place.
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        return_mess = new PBString("ECM document linked") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        
                        {
                            IPBValue[] info_count_out = new IPBValue[] {ll_info_count};
                            string[] sqlsrc__2 = new string[2];
                            // Counts info rows by document id alone, so a document already
                            // described for another request gets no second info row.
                            sqlsrc__2[0] = "select COUNT (doc_link_id)    from sr_document_info    WHERE doc_link_id = ";
                            sqlsrc__2[1] = " ";
                            DBStatement stmt__2 = new DBStatement(sqlsrc__2, new IPBValue[] {ls_doc_id});
                            DBOutputVarInfo[] outvars = new DBOutputVarInfo[1];
                            outvars[0] = new DBOutputVarInfo(false);
                            stmt__2 = new DBStatement(stmt__2, outvars);
                            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt__2, new IPBValue[] {ls_doc_id}, info_count_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                            ll_info_count = (PBLong)info_count_out[0];
                        }
                        if ((bool)(ll_info_count == (PBLong)0)) {
                            string[] sqlsrc__3 = new string[6];
                            // The metadata map in a fixed order: description to doc_title, created
                            // date to doc_info_1, author to doc_info_2, class to doc_info_3.
                            sqlsrc__3[0] = "insert INTO sr_document_info (doc_link_id,doc_title,doc_info_1,doc_info_2,doc_info_3)   VALUES (";
                            sqlsrc__3[1] = ",";
                            sqlsrc__3[2] = ",";
                            sqlsrc__3[3] = ",";
                            sqlsrc__3[4] = ",";
                            sqlsrc__3[5] = ")";
                            PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(sqlsrc__3, new IPBValue[] {ls_doc_id, doc_desc_out, doc_date_out, doc_auth_out, doc_class_out}), new IPBValue[] {ls_doc_id, doc_desc_out, doc_date_out, doc_auth_out, doc_class_out}, c__traveller.GetCurrentApplication().sqlca);
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)) {
                                // This replaces the earlier linked message, so the caller sees the
                                // info failure even though the link row stays committed.
                                return_mess = new PBString("ECM link failed on sr_document_info:") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                                PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                            else {
                                PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                    }
                }
                else {
                    // Reached when ll_count is nonzero.
                    return_mess = new PBString("ECM link failed - document already linked to request");
                }
            }
            else {
                // The search returned a nonzero ws_status, so neither table is touched.
                return_mess = new PBString("ECM link failed - unable to find document");
            }
        }
        else {
            return_mess = new PBString("ECM link failed - unable to connect to ECM");
        }
        // Every branch sets return_mess before this point. After a successful link it stays as the
        // linked message whether the info row was inserted or already existed.
        return_data.ws_message = return_mess;
        
        return return_data;
    }
    
}
