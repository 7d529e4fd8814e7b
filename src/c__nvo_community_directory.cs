/*
 * Creates a portal service request for the community directory and reports the outcome in a
 * c__ws_result. The service, request and function codes come from the sr_portal_srf row with
 * trigger type COMMUNITY. When a name id is given, the customer's details are loaded from
 * sr_new_name and attached to the request. The filled c__request_input is passed to createrequest
 * on a c__oblelix instance. When that returns a positive request id, the stored request is read
 * back, and its notify indicator may be set to "E" in its own committed or rolled-back update.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("nvo_community_directory", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_community_directory : PBNonVisualObject {
    [PBFunctionAttribute("uo_create_com_request", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result uo_create_com_request(PBLong name_id, PBString req_desc) {
        // l receives the request id from createrequest and is then the key for the follow-up reads
        // and the update.
        PBLong l;
        PBString st, in_type, req_type, func_type, oi, sixt, sp, sn, ste, st_type, oi_api, mobile_no;
        st = new PBString();
        in_type = new PBString();
        req_type = new PBString();
        func_type = new PBString();
        oi = new PBString();
        sixt = new PBString();
        sp = new PBString();
        sn = new PBString();
        ste = new PBString();
        st_type = new PBString();
        oi_api = new PBString();
        mobile_no = new PBString();
        c__ws_result ret = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__request_creation uo_req_input = (c__request_creation)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
        c__request_input str_input = (c__request_input)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_input));
        c__oblelix lnv_create = null;
        // All four outputs come from this one COMMUNITY row, and only sixt and req_type decide
        // below whether a request can be built.
        DBStatement __Stat1 = new DBStatement(new string[] {@"select entry_type,service_code,request_code,function_code     from sr_portal_srf    where trigger_type = 'COMMUNITY' "}, null);
		__Stat1 = new DBStatement(__Stat1, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        IPBValue[] __Out1 = new IPBValue[] {in_type, sixt, req_type, func_type};
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            __Stat1, 
            null,
            __Out1, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, 
            c__traveller.GetCurrentApplication().sqlca);
        // Each local is reassigned from the output array after the select, so later code uses the
        // fetched values.
        in_type = (PBString)__Out1[0];
        sixt = (PBString)__Out1[1];
        req_type = (PBString)__Out1[2];
        func_type = (PBString)__Out1[3];
        // Both sixt and req_type must be non-null and non-empty; for example, sixt "X" with
        // req_type "" goes to the -1 branch. func_type is not checked and is passed on as fetched.
        if (!(PBSystemFunctions.IsNull(sixt) | sixt == new PBString("")) & !(PBSystemFunctions.IsNull(req_type) | req_type == new PBString(""))) {
            lnv_create = (c__oblelix)base.CreateInstance(typeof(c__oblelix));
            str_input.service_type = sixt;
            str_input.request_type = req_type;
            str_input.function_type = func_type;
            // Fixed values that mark the request as received and entered through the portal.
            str_input.issue_type = new PBString("GENERAL");
            str_input.how_received = new PBString("PORTAL");
            str_input.input_by = new PBString("PORTAL");
            str_input.centre = new PBString("PORTAL");
            // A null or empty description is replaced by the default text, so the request always
            // carries some description.
            if (PBSystemFunctions.IsNull(req_desc) | req_desc == new PBString("")) {
                str_input.request_description = new PBString("Please verify Community Directory");
            }
            else {
                str_input.request_description = req_desc;
            }
            // A null or zero name_id skips the customer block, so no name details are attached and
            // notify_customer is not set here.
            if (!(PBSystemFunctions.IsNull(name_id) | name_id == new PBInt(0))) {
                // wb_ntype from sr_parameters becomes the attached name type, and a null value is
                // turned into an empty string.
                DBStatement __Stat2 = new DBStatement(new string[] {@"select wb_ntype     from sr_parameters "}, null);
		__Stat2 = new DBStatement(__Stat2, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                IPBValue[] __Out2 = new IPBValue[] {sn};
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    __Stat2, 
                    null,
                    __Out2, new PBDataType[] {PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
                sn = (PBString)__Out2[0];
                if (PBSystemFunctions.IsNull(sn)) {
                    sn = new PBString("");
                }
                // name_id is bound as a host variable. The outputs land in sp (surname), st_type
                // (given names), ste (email), oi (telephone) and mobile_no, and the lines below
                // copy them into the details entry.
                DBStatement __Stat3 = new DBStatement(new string[] {@"select surname,given_names,email_address,telephone,mobile_no     from sr_new_name    where name_id = ", @" "}, new IPBValue[] {name_id});
		__Stat3 = new DBStatement(__Stat3, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                IPBValue[] __Out3 = new IPBValue[] {sp, st_type, ste, oi, mobile_no};
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    __Stat3, 
                    new IPBValue[] {name_id}, 
                    __Out3, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
                sp = (PBString)__Out3[0];
                st_type = (PBString)__Out3[1];
                ste = (PBString)__Out3[2];
                oi = (PBString)__Out3[3];
                mobile_no = (PBString)__Out3[4];
                ((c__customer_name_details)(((PBArray)str_input.customer_name_det)[str_input.customer_name_det.Extend(1)])).name_id = name_id;
                ((c__customer_name_details)(((PBArray)str_input.customer_name_det)[str_input.customer_name_det.Extend(1)])).surname = sp;
                ((c__customer_name_details)(((PBArray)str_input.customer_name_det)[str_input.customer_name_det.Extend(1)])).given_names = st_type;
                ((c__customer_name_details)(((PBArray)str_input.customer_name_det)[str_input.customer_name_det.Extend(1)])).telephone = oi;
                ((c__customer_name_details)(((PBArray)str_input.customer_name_det)[str_input.customer_name_det.Extend(1)])).mobile_no = mobile_no;
                ((c__customer_name_details)(((PBArray)str_input.customer_name_det)[str_input.customer_name_det.Extend(1)])).email_address = ste;
                ((c__customer_name_details)(((PBArray)str_input.customer_name_det)[str_input.customer_name_det.Extend(1)])).name_type = sn;
                // Customer notification is requested only when a name has been attached.
                str_input.notify_customer = new PBString("Y");
            }
            // The method keeps a clone of the object that createrequest returns and takes only its
            // request_id.
            uo_req_input = PBSystemFunctions.PBClone(lnv_create.createrequest(str_input));
            l = uo_req_input.request_id;
            // A zero or negative id skips the rest, and ret is returned without a status or
            // message being set here.
            if (l > 0) {
                // The request is read back as stored, which overwrites sixt, req_type and
                // func_type with the codes saved on the request.
                DBStatement __Stat4 = new DBStatement(new string[] {@"select notify_cust_ind,service_code,request_code,function_code     from sr_requests    where request_id = ", @" "}, new IPBValue[] {l});
		__Stat4 = new DBStatement(__Stat4, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                IPBValue[] __Out4 = new IPBValue[] {st, sixt, req_type, func_type};
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    __Stat4, 
                    new IPBValue[] {l}, 
                    __Out4, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
                st = (PBString)__Out4[0];
                sixt = (PBString)__Out4[1];
                req_type = (PBString)__Out4[2];
                func_type = (PBString)__Out4[3];
                // The notification path continues only when the stored indicator is non-null,
                // non-empty and not "N"; "Y", for example, continues.
                if (!(PBSystemFunctions.IsNull(st) | st == new PBString("") | st == new PBString("N"))) {
                    // The notify type is looked up for position 0 of the request's service,
                    // request and function codes, bound as host variables.
                    DBStatement __Stat5 = new DBStatement(new string[] {@"select oi_notify_type     from sr_cust_notify    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and position_no = 0    and (assign_code <> '' or assign_code is not null)   and (action_code <> '' or action_code is not null)"}, new IPBValue[] {sixt, req_type, func_type});
		__Stat5 = new DBStatement(__Stat5, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                    IPBValue[] __Out5 = new IPBValue[] {oi_api};
                    PBSQL.Select(PBSession.CurrentSession.rtthis,
                        __Stat5, 
                        new IPBValue[] {sixt, req_type, func_type}, 
                        __Out5, new PBDataType[] {PBDataType.String}, 
                        c__traveller.GetCurrentApplication().sqlca);
                    oi_api = (PBString)__Out5[0];
                    // Only the type "E" leads to a write, which replaces the stored indicator (for
                    // example "Y") with "E". Any other value leaves the request unchanged.
                    if (oi_api == new PBString("E")) {
                        // With auto-commit off, the commit or rollback below decides whether the
                        // update is kept.
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        DBStatement __Stat8 = new DBStatement(new string[] {@"update sr_requests    set notify_cust_ind = ", @"    where request_id = ", @" "}, new IPBValue[] {oi_api, l});
            PBSQL.Update(PBSession.CurrentSession.rtthis,
                __Stat8, 
                new IPBValue[] {oi_api, l}, 
                c__traveller.GetCurrentApplication().sqlca);
                        // SQLCode 0 means the update succeeded and is committed; any other code
                        // rolls it back.
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else {
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
                // Success is reported whether or not the notify update ran or was kept. The
                // message is the id as text, so request 1234 gives "1234".
                ret.ws_status = new PBInt(0);
                ret.ws_message = PBSystemFunctions.String(l);
            }
        }
        else {
            // Reached when the COMMUNITY row lacks a service code or request code, so no request
            // is created and nothing is written.
            ret.ws_status = new PBInt(-1);
            ret.ws_message = new PBString("Error - No SRF details setup to create the request. Please see your System Administrator");
        }
        return ret;
    }
}
