/*
 * Links an existing document record, identified by doc_id, to a container record for a request,
 * using the OLE object model behind gobj_trim. The method first makes sure a connection exists,
 * then reads its settings from the DocMgmt ini section and two database tables. It finds the
 * request's container by matching a user field against request_id. A new container is built when
 * none is found or when the one found holds no records. The document is then attached or moved
 * into that container, and the link is written to the event log. The outcome comes back as a
 * c__ws_result holding ws_status 0 or -1 and a message, and the OLE references are disconnected in
 * a finally block.
 */
using global::System;
using global::System.ComponentModel;
using global::Sybase.PowerBuilder;

using global::System.Data;
using global::System.Drawing;
using global::System.Diagnostics;
using global::System.Windows.Forms;
using global::System.Collections;
using global::Sybase.PowerBuilder.DB;

public partial class c__nvo_trim : PBNonVisualObject {
    /// <summary>
    /// Returns a result whose ws_status is 0 on success and -1 on any failure, with ws_message
    /// explaining either case; callers read the struct rather than catching exceptions, because OLE
    /// runtime errors are caught here.
    /// </summary>
    [PBFunction("of_link_document", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result of_link_document(PBString user_id, PBString request_id, PBString doc_id) {
        PBInt li_rc = PBInt.DefaultValue;
        PBInt li_file = PBInt.DefaultValue;
        PBLong ll_doc_id = PBLong.DefaultValue;
        PBLong ll_field_format = PBLong.DefaultValue;
        PBLong ll_uri = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_counter = PBLong.DefaultValue;
        PBLong ll_item_uri = PBLong.DefaultValue;
        // Despite its name, a true value here means the document is attached by relationship to
        // the container, and false means it is moved with setcontainer; see the title check
        // further down.
        PBBoolean lb_doclink_deleted = PBBoolean.DefaultValue;
        PBString ls_userfield = PBString.DefaultValue;
        PBString ls_attributeinstance = PBString.DefaultValue;
        PBString ls_attributename = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_errormsg = PBString.DefaultValue;
        PBString ls_set_alt_container = PBString.DefaultValue;
        PBString ls_requestid = PBString.DefaultValue;
        PBString ls_container_location = PBString.DefaultValue;
        PBString ls_default_container = PBString.DefaultValue;
        PBString ls_attribute = PBString.DefaultValue;
        PBString ls_system = PBString.DefaultValue;
        PBString ls_container_classification = PBString.DefaultValue;
        PBString ls_container_no = PBString.DefaultValue;
        // Relative log path that is appended to only when container validation fails and
        // lb_request_link_there is true.
        PBString ls_log_file = "./docmgmt_auto_save.log";
        PBString ls_log_msg = PBString.DefaultValue;
        PBString ls_log_reqid = PBString.DefaultValue;
        // Starts empty so that, when the site setup lookup returns nothing, the "Request" fallback
        // below applies.
        PBString ls_foldertypename = "";
        PBString ls_trim_merit = PBString.DefaultValue;
        PBString ls_responsible = PBString.DefaultValue;
        PBString ls_trim_ver = PBString.DefaultValue;
        PBString ls_default_container_search = PBString.DefaultValue;
        // True means a new container has to be built and saved for this request; false means an
        // existing non-empty container was found and is reused.
        PBBoolean lb_doc_link_exists = PBBoolean.DefaultValue;
        // Set to true only when the document is already one of the records inside the found
        // container, and then no new link or event entry is made.
        PBBoolean lb_return = PBBoolean.DefaultValue;
        PBBoolean lb_request_link_there = PBBoolean.DefaultValue;
        PBOleObject lole_document = null;
        PBOleObject lole_doc_attr = null;
        PBOleObject lole_trimcontainer = null;
        PBOleObject lole_systemtype = null;
        PBOleObject lole_trimSearch = null;
        PBOleObject lole_trimsys = null;
        PBOleObject lole_location = null;
        PBOleObject lole_folder = null;
        PBOleObject lole_item = null;
        PBOleObject lole_contained = null;
        // Event record filled in and passed to f_rs_set_event_entry after a successful new link.
        c__st_rs_event_ret lstr_sys = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        c__ws_result lstr_result_rqst_id = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        PBOLERuntimeError lole_error = null;
        // doc_id arrives as a string and is converted once here; the number is compared against
        // item uri values and passed to getrecord to fetch the document.
        ll_doc_id = PBSystemFunctions.Long(doc_id);
        ls_requestid = request_id;
        // li_rc stays 0 through this method, so the success message and the event log depend on
        // the other flags.
        li_rc = new PBInt(0);
        ///* connect to TRIM if the connection does not already exist */
        if (ib_connected == new PBBoolean(false)) {
            lstr_result_rqst_id = PBSystemFunctions.PBClone(of_chk_available());
        } else {
            lstr_result_rqst_id.ws_status = new PBLong(0);
        }
        // Everything below needs a status of 0; any other status skips to the final else branch,
        // which passes on the availability check's message.
        if (lstr_result_rqst_id.ws_status == new PBLong(0)) {
            // AttributeLink names the user field definition that holds the request id on
            // containers; TrimDefaultContainer names the record type used for new containers.
            ls_attribute = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("AttributeLink"), new PBString("None"));
            ls_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
            ls_default_container = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimDefaultContainer"), new PBString("File Folder"));
            ls_container_location = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimDefaultContainerLocation"), new PBString(""));
            ls_container_classification = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimDefaultContainerClassification"), new PBString(""));
            // TrimSetAsAlternateContainer and TrimV8InUse are compared with exactly "N" and "Y"
            // further down, so other spellings take the other branch.
            ls_set_alt_container = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimSetAsAlternateContainer"), new PBString("Y"));
            ls_trim_ver = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimV8InUse"), new PBString("N"));
            IPBValue[] lv_trim_merit = new IPBValue[] { ls_trim_merit };
            // Single-row embedded select: the value lands in element 0 of lv_trim_merit and is
            // copied back to ls_trim_merit on the next line.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null
            , lv_trim_merit
            , new PBDataType[] { PBDataType.String }
            , c__traveller.GetCurrentApplication().sqlca
            );
            ls_trim_merit = (PBString)lv_trim_merit[0];
            // Only a non-null, non-empty system type is used as a key into sr_site_setup to find
            // the folder type word used in titles and messages.
            if (!(PBSystemFunctions.IsNull(ls_trim_merit) | ls_trim_merit == new PBString(""))) {
                IPBValue[] lv_foldertypename = new IPBValue[] { ls_foldertypename };
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select t_entity     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { ls_trim_merit }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_trim_merit }
                , lv_foldertypename
                , new PBDataType[] { PBDataType.String }
                , c__traveller.GetCurrentApplication().sqlca
                );
                ls_foldertypename = (PBString)lv_foldertypename[0];
            }
            // Fallback for a missing or empty lookup; with request_id "42" and no site row, the
            // new container title ends in "Request: 42".
            if (PBSystemFunctions.IsNull(ls_foldertypename) | ls_foldertypename == new PBString("")) {
                ls_foldertypename = "Request";
            }
            try {
                //* Setup container for the document link */
                ls_title = "Merit " + ls_foldertypename + ": " + PBSystemFunctions.String(request_id);
                // Searches for containers whose user field named by ls_attribute equals request_id
                // as text; getrecords returns a collection whose count property decides the branch
                // below.
                lole_doc_attr = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("getfielddefinition"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ls_attribute }), PBBoolean.True);
                lole_trimSearch = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("newrecordsearch"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                lole_trimSearch.__invoke_method(new PBString("adduserfieldclause"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_doc_attr, (PBAny)PBSystemFunctions.String(request_id) }), PBBoolean.True);
                lb_doc_link_exists = new PBBoolean(false);
                lole_folder = (PBOleObject)(PBPowerObject)(lole_trimSearch).__invoke_method(new PBString("getrecords"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                ll_count = (PBLong)((PBExtObject)lole_folder)[new PBString("count"), PBBoolean.True];
                // Only the first match, item 0, is used; start is called before indexing the
                // collection.
                if (ll_count > new PBInt(0)) {
                    lole_folder.__invoke_method(new PBString("start"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                    lole_trimcontainer = (PBOleObject)(PBPowerObject)((PBExtObject)lole_folder)[new PBString("item"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(0) }), PBBoolean.True];
                    if (PBSystemFunctions.IsValid(lole_trimcontainer) | !PBSystemFunctions.IsNull(lole_trimcontainer)) {
                        lole_trimSearch = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("newrecordsearch"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                        // Two ways to list what the found container holds: with TrimV8InUse "Y" a
                        // query string is built, for example container number "A/7" gives
                        // "containerEx:[default:A/7]"; otherwise a contained-within clause is
                        // added with the container object and true.
                        if (ls_trim_ver == new PBString("Y")) {
                            ls_default_container_search = (PBString)((PBAny)new PBString("containerEx:[default:") + ((PBExtObject)lole_trimcontainer)[new PBString("number"), PBBoolean.True] + (PBAny)new PBString("]"));
                            lole_trimSearch.__invoke_method(new PBString("querystring"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ls_default_container_search }), PBBoolean.True);
                        } else {
                            lole_trimSearch.__invoke_method(new PBString("addcontainedwithinaltclause"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_trimcontainer, (PBAny)new PBBoolean(true) }), PBBoolean.True);
                        }
                        lole_contained = (PBOleObject)(PBPowerObject)(lole_trimSearch).__invoke_method(new PBString("getrecords"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                        ll_count = (PBLong)((PBExtObject)lole_contained)[new PBString("count"), PBBoolean.True];
                        // A container that already holds records is reused as it stands, while an
                        // empty one leads to building a new container, as does finding no
                        // container at all.
                        if (ll_count > new PBInt(0)) {
                            lb_doc_link_exists = new PBBoolean(false);
                        } else {
                            lb_doc_link_exists = new PBBoolean(true);
                        }
                    }
                } else {
                    lb_doc_link_exists = new PBBoolean(true);
                }
                // Builds a new, still unsaved container of the default record type, titled with
                // ls_title; it is verified and saved further down, after its user field is set.
                if (lb_doc_link_exists == new PBBoolean(true)) {
                    lole_systemtype = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("getrecordtype"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ls_default_container }), PBBoolean.True);
                    if (!PBSystemFunctions.IsNull(lole_systemtype)) {
                        lole_trimcontainer = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("newrecord"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_systemtype }), PBBoolean.True);
                        ((PBExtObject)lole_trimcontainer)[new PBString("title")] = (PBAny)ls_title;
                        // Classification and location are applied only when their ini values are
                        // non-empty; the location record is set as the container's container, with
                        // true passed as the second argument.
                        if (ls_container_classification != new PBString("")) {
                            ((PBExtObject)lole_trimcontainer)[new PBString("classification")] = gobj_trim.__invoke_method(new PBString("getclassification"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ls_container_classification }), PBBoolean.True);
                        }
                        if (ls_container_location != new PBString("")) {
                            lole_location = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("getrecord"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ls_container_location }), PBBoolean.True);
                            lole_trimcontainer.__invoke_method(new PBString("setcontainer"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_location, (PBAny)new PBBoolean(true) }), PBBoolean.True);
                        }
                        // A new container cannot already hold the document, so the link step must
                        // run.
                        lb_return = new PBBoolean(false);
                    } else {
                        // When the default record type cannot be fetched, the OLE objects are
                        // disconnected and the method returns -1 without linking; the finally
                        // block still runs on this return.
                        lstr_result.ws_status = new PBInt(-1);
                        lstr_result.ws_message = "Error - Trim Document Link Error. Unable to locate the default container - '" + ls_default_container + "'.\r\n\r\n" + "Either the TrimDefaultContainer merit setting is incorrect or the security settings on the record type\r\n" + "associated with the TrimDefaultContainer prevent you from creating a new container for this request id.\r\n" + "This document link will be aborted as the container for the request cannot be created!";
                        if (PBSystemFunctions.IsValid(lole_trimSearch) & !PBSystemFunctions.IsNull(lole_trimSearch)) {
                            lole_trimSearch.disconnectObject();
                        }
                        if (PBSystemFunctions.IsValid(lole_trimcontainer) & !PBSystemFunctions.IsNull(lole_trimcontainer)) {
                            lole_trimcontainer.disconnectObject();
                        }
                        if (PBSystemFunctions.IsValid(lole_doc_attr) & !PBSystemFunctions.IsNull(lole_doc_attr)) {
                            lole_doc_attr.disconnectObject();
                        }
                        if (PBSystemFunctions.IsValid(lole_document) & !PBSystemFunctions.IsNull(lole_document)) {
                            lole_document.disconnectObject();
                        }
                        return lstr_result;
                    }
                } else {
                    // Reuse path: lb_doc_link_exists is false here, so lole_folder holds the
                    // container found by the user field search, and its contents are searched
                    // again.
                    ll_count = new PBInt(0);
                    lb_return = new PBBoolean(false);
                    lole_folder.__invoke_method(new PBString("start"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                    lole_trimcontainer = (PBOleObject)(PBPowerObject)((PBExtObject)lole_folder)[new PBString("item"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(0) }), PBBoolean.True];
                    if (PBSystemFunctions.IsValid(lole_trimcontainer) | !PBSystemFunctions.IsNull(lole_trimcontainer)) {
                        lole_trimSearch = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("newrecordsearch"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                        if (ls_trim_ver == new PBString("Y")) {
                            ls_default_container_search = (PBString)((PBAny)new PBString("containerEx:[default:") + ((PBExtObject)lole_trimcontainer)[new PBString("number"), PBBoolean.True] + (PBAny)new PBString("]"));
                            lole_trimSearch.__invoke_method(new PBString("querystring"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ls_default_container_search }), PBBoolean.True);
                        } else {
                            lole_trimSearch.__invoke_method(new PBString("addcontainedwithinaltclause"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_trimcontainer, (PBAny)new PBBoolean(true) }), PBBoolean.True);
                        }
                        lole_contained = (PBOleObject)(PBPowerObject)(lole_trimSearch).__invoke_method(new PBString("getrecords"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                        ll_count = (PBLong)((PBExtObject)lole_contained)[new PBString("count"), PBBoolean.True];
                        if (ll_count > new PBInt(0)) {
                            lole_contained.__invoke_method(new PBString("start"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                            ll_counter = new PBInt(0);
                            // Zero-based walk over the contained records; a count of 3 visits
                            // items 0, 1 and 2, and each item whose uri equals ll_doc_id sets
                            // lb_return.
                            while (ll_counter <= ll_count - new PBInt(1)) {
                                lole_item = (PBOleObject)(PBPowerObject)((PBExtObject)lole_contained)[new PBString("item"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_counter }), PBBoolean.True];
                                if (PBSystemFunctions.IsValid(lole_item) & !PBSystemFunctions.IsNull(lole_item)) {
                                    ll_item_uri = (PBLong)((PBExtObject)lole_item)[new PBString("uri"), PBBoolean.True];
                                    if (ll_doc_id == ll_item_uri) {
                                        //* Merit "Doc Register" container already exists for this document */
                                        lb_return = new PBBoolean(true);
                                    }
                                }
                                ll_counter += new PBInt(1);
                            }
                        }
                    }
                }
                // Only when the document is not yet inside the container are the document fetched,
                // the user field set and the link saved.
                if (lb_return == new PBBoolean(false)) {
                    //* if the document has already been previously linked to this request
                    //* do not create a Merit "Doc Regsiter" container for this document
                    //* The user will probably moving the document Attribute/User Field
                    //* to a different request. The document link was already created in Merit.
                    ll_uri = (PBLong)((PBExtObject)lole_trimcontainer)[new PBString("uri"), PBBoolean.True];
                    // getrecord is given the numeric doc id, and the document's title decides
                    // between attaching and moving it.
                    lole_document = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("getrecord"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ll_doc_id }), PBBoolean.True);
                    ls_title = (PBString)((PBExtObject)lole_document)[new PBString("title"), PBBoolean.True];
                    //      special case, if ls_title = "Merit CRM" AND i have setup an
                    //      alternate container via earlier setup, then allow subsequent
                    //      links to the Merit CRM container
                    lb_doclink_deleted = new PBBoolean(true);
                    // Pos above 0 means the marker text appears somewhere in the title; only then,
                    // and only with TrimSetAsAlternateContainer "N", is the document moved with
                    // setcontainer instead of attached by relationship.
                    if (PBSystemFunctions.Pos(ls_title, "Merit CRM") > new PBInt(0) & ls_set_alt_container == new PBString("N")) {
                        lb_doclink_deleted = new PBBoolean(false);
                    }
                    //      Get Trim attributename and instance
                    lole_doc_attr = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("getfielddefinition"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ls_attribute }), PBBoolean.True);
                    if (!PBSystemFunctions.IsNull(lole_doc_attr)) {
                        ls_attributename = (PBString)((PBExtObject)lole_doc_attr)[new PBString("name"), PBBoolean.True];
                        ll_field_format = (PBLong)((PBExtObject)lole_doc_attr)[new PBString("format"), PBBoolean.True];
                        // ls_container_no is read from the document, not the container, and is the
                        // number quoted in the success message and the event description.
                        ls_container_no = (PBString)((PBExtObject)lole_document)[new PBString("number"), PBBoolean.True];
                        // Only field format 0 is accepted; any other format releases the OLE
                        // objects and returns -1 with the string-field message.
                        if (ll_field_format == new PBInt(0)) {
                            ls_attributeinstance = (PBString)(lole_trimcontainer).__invoke_method(new PBString("getuserfield"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_doc_attr }), PBBoolean.True);
                        } else {
                            lstr_result.ws_status = new PBInt(-1);
                            lstr_result.ws_message = "Erro - Trim Document Link. The request id can only be placed in a string field.\r\n" + "Please check your Trim user defined field definitions.";
                            if (PBSystemFunctions.IsValid(lole_trimSearch) & !PBSystemFunctions.IsNull(lole_trimSearch)) {
                                lole_trimSearch.disconnectObject();
                            }
                            if (PBSystemFunctions.IsValid(lole_trimcontainer) & !PBSystemFunctions.IsNull(lole_trimcontainer)) {
                                lole_trimcontainer.disconnectObject();
                            }
                            if (PBSystemFunctions.IsValid(lole_doc_attr) & !PBSystemFunctions.IsNull(lole_doc_attr)) {
                                lole_doc_attr.disconnectObject();
                            }
                            if (PBSystemFunctions.IsValid(lole_document) & !PBSystemFunctions.IsNull(lole_document)) {
                                lole_document.disconnectObject();
                            }
                            return lstr_result;
                        }
                        // The request id is written only when the container's user field is empty,
                        // so an existing value on a reused container is left as it is.
                        if (ls_attributeinstance == new PBString("")) {
                            ls_userfield = ls_requestid;
                            lole_trimcontainer.__invoke_method(new PBString("setuserfield"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_doc_attr, (PBAny)ls_userfield }), PBBoolean.True);
                        }
                        // Only a newly built container is verified and saved; if verify is not
                        // true, the container is not saved, and the validation error is logged or
                        // shown while the method carries on.
                        if (lb_doc_link_exists == new PBBoolean(true)) {
                            if ((PBBoolean)(lole_trimcontainer).__invoke_method(new PBString("verify"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True) == new PBBoolean(true)) {
                                lole_trimcontainer.__invoke_method(new PBString("save"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                                // Re-read after save so that ll_uri refers to the stored
                                // container, which the setcontainer path fetches with getrecord.
                                ll_uri = (PBLong)((PBExtObject)lole_trimcontainer)[new PBString("uri"), PBBoolean.True];
                            } else {
                                // lb_request_link_there picks where the validation error goes:
                                // appended as one line to the log file with the date, time and
                                // ls_log_reqid, or shown in a message box.
                                if (lb_request_link_there == new PBBoolean(true)) {
                                    li_file = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_log_file, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.Shared), new PBWriteModeValue(PBWriteMode.Append));
                                    ls_log_msg = (PBString)((PBAny)PBSystemFunctions.String(PBSystemFunctions.Today()) + (PBAny)new PBString(" ") + (PBAny)PBSystemFunctions.String(PBSystemFunctions.Now()) + (PBAny)new PBString("ReqID: [") + (PBAny)ls_log_reqid + (PBAny)new PBString("] Validation Error: ") + ((PBExtObject)lole_trimcontainer)[new PBString("errormessage"), PBBoolean.True] + (PBAny)new PBString("\r\n"));
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(li_file, ls_log_msg);
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_file);
                                } else {
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Trim Document Link"), (PBBoolean)((PBAny)new PBString("Validation Error: ") + ((PBExtObject)lole_trimcontainer)[new PBString("errormessage"), PBBoolean.True]), new PBIconValue(PBIcon.Exclamation));
                                }
                            }
                        }
                        //      Attach System document to request container */
                        if (lb_doclink_deleted == new PBBoolean(true)) {
                            // Attaches the document to the container through a relationship, with
                            // 8 as the second argument, and the document is saved afterwards in
                            // either case.
                            lole_document.__invoke_method(new PBString("attachrelationship"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_trimcontainer, (PBAny)new PBInt(8) }), PBBoolean.True);
                        } else {
                            // The container is fetched again by ll_uri, and the document is placed
                            // in it with setcontainer, with true as the second argument.
                            lole_trimcontainer = (PBOleObject)(PBPowerObject)(gobj_trim).__invoke_method(new PBString("getrecord"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)ll_uri }), PBBoolean.True);
                            lole_document.__invoke_method(new PBString("setcontainer"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)lole_trimcontainer, (PBAny)new PBBoolean(true) }), PBBoolean.True);
                        }
                        // A single save on the document stores whichever change was made above.
                        lole_document.__invoke_method(new PBString("save"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                    } else {
                        // The user field definition named by AttributeLink could not be found;
                        // this early return leaves disconnecting to the finally block.
                        lstr_result.ws_status = new PBInt(-1);
                        lstr_result.ws_message = "Error -Trim Document Link. Unable to locate specified user defined field.\r\n" + "Please check your Trim user defined field definitions";
                        return lstr_result;
                    }
                }
                // Disconnects the OLE references on the normal path; the finally block below
                // performs the same checks again on every exit from the try.
                if (PBSystemFunctions.IsValid(lole_trimSearch) & !PBSystemFunctions.IsNull(lole_trimSearch)) {
                    lole_trimSearch.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_trimcontainer) & !PBSystemFunctions.IsNull(lole_trimcontainer)) {
                    lole_trimcontainer.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_doc_attr) & !PBSystemFunctions.IsNull(lole_doc_attr)) {
                    lole_doc_attr.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_document) & !PBSystemFunctions.IsNull(lole_document)) {
                    lole_document.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_trimsys) & !PBSystemFunctions.IsNull(lole_trimsys)) {
                    lole_trimsys.disconnectObject();
                }
                // The success message is set even when lb_return is true, that is, when the
                // document was already inside the container.
                if (li_rc == new PBInt(0)) {
                    lstr_result.ws_status = new PBInt(0);
                    lstr_result.ws_message = "Success - Trim Document Registration. Linked Document " + ls_container_no + " to " + ls_foldertypename + " " + request_id;
                }
                //* Log Event */
                if (li_rc == new PBInt(0) & lb_return == new PBBoolean(false)) {
                    IPBValue[] lv_responsible = new IPBValue[] { ls_responsible };
                    // Looks up the caller's responsible code with a case-insensitive match on
                    // user_id, and stores it as the event officer.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }
                    , lv_responsible
                    , new PBDataType[] { PBDataType.String }
                    , c__traveller.GetCurrentApplication().sqlca
                    );
                    ls_responsible = (PBString)lv_responsible[0];
                    // The event key is request_id converted to a long, with class "R" and type
                    // "Document"; the description repeats the success message text without its
                    // prefix.
                    lstr_sys.s_key_id.AssignFrom((PBDecimal)PBSystemFunctions.Long(request_id));
                    lstr_sys.s_class = "R";
                    lstr_sys.s_type = "Document";
                    lstr_sys.s_desc = "Linked Document " + ls_container_no + " to " + ls_foldertypename + " " + request_id;
                    lstr_sys.s_officer = ls_responsible;
                    c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_sys);
                }
            } catch (PBOLERuntimeErrorE ploleexception) {
                lole_error = ploleexception.E;
                if (PBSystemFunctions.IsValid(lole_trimcontainer) == new PBBoolean(true)) {
                    ls_errormsg = (PBString)((PBAny)new PBString("Trim Container Error:") + ((PBExtObject)lole_trimcontainer)[new PBString("errormessage"), PBBoolean.True]);
                }
                if (PBSystemFunctions.IsValid(lole_document) == new PBBoolean(true)) {
                    ls_errormsg = (PBString)((PBAny)ls_errormsg + (PBAny)new PBString("\r\nTrim Document Error:") + ((PBExtObject)lole_document)[new PBString("errormessage"), PBBoolean.True]);
                }
                ls_errormsg += "\r\nOLE-Error:" + lole_error.Description + "\r\nPowerbuilder error:" + lole_error.GetMessage();
                lstr_result.ws_status = new PBInt(-1);
                // Returns -1 with the combined text; the finally block still disconnects the OLE
                // references after this return.
                lstr_result.ws_message = "Error - Trim Document Link Error " + ls_errormsg + "\r\nUnable to create link between request and Trim document specified! Contact your system administrator.";
                return lstr_result;
            } finally {
                if (PBSystemFunctions.IsValid(lole_trimSearch) & !PBSystemFunctions.IsNull(lole_trimSearch)) {
                    lole_trimSearch.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_trimcontainer) & !PBSystemFunctions.IsNull(lole_trimcontainer)) {
                    lole_trimcontainer.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_doc_attr) & !PBSystemFunctions.IsNull(lole_doc_attr)) {
                    lole_doc_attr.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_document) & !PBSystemFunctions.IsNull(lole_document)) {
                    lole_document.disconnectObject();
                }
                if (PBSystemFunctions.IsValid(lole_trimsys) & !PBSystemFunctions.IsNull(lole_trimsys)) {
                    lole_trimsys.disconnectObject();
                }
            }
        } else {
            // The connection check failed, so its message is passed back with status -1, and no
            // settings or records are touched.
            lstr_result.ws_status = new PBInt(-1);
            lstr_result.ws_message = lstr_result_rqst_id.ws_message;
        }
        return lstr_result;
    }
}
