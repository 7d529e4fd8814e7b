/*
 * Builds a list of service requests linked to one document record. It asks a document-management
 * OLE object (gobj_trim) for the record, follows its relationships of one type, and reads a
 * configured user field from each related record as a numeric request id. It then loads each id's
 * row from sr_requests and turns it into one c__request_header entry. Each entry gets a customer
 * name, postal and street addresses, an officer name, a service/request/function label, a status
 * phrase and detail text. Failures show up as ws_status -1 and a ws_message on the returned
 * c__edms_request_list, not as exceptions.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_trim : PBNonVisualObject
{
    /// <summary>
    /// Returns a new c__edms_request_list every time. On success, request_dets holds one entry per
    /// request id that had a matching sr_requests row, and document_description names the record
    /// title. doc_id is converted to a long before the record lookup.
    /// </summary>
    [PBFunction("of_get_edms_request_list", PBModifier.None, PBFunctionType.Other)]
    public virtual c__edms_request_list of_get_edms_request_list(PBString user_id, PBString doc_id)
    {
        PBLong i_doc_id = PBLong.DefaultValue;
        PBLong ll_cnt = PBLong.DefaultValue;
        // Collects request ids in discovery order, starting at index 1. ll_cnt holds the number of
        // ids collected, and is later reused as the index over them.
        PBUnboundedLongArray la_req_id = new PBUnboundedLongArray();
        PBLong li_request_id = PBLong.DefaultValue;
        PBLong li_name_id = PBLong.DefaultValue;
        PBLong li_addr_1 = PBLong.DefaultValue;
        PBLong li_addr_2 = PBLong.DefaultValue;
        // Counts only requests whose sr_requests select succeeded. This keeps request_dets dense:
        // an id with no row adds no gap.
        PBLong ll_row = PBLong.DefaultValue;
        // Zero-based index into the record's relationships collection. It is also the argument
        // passed to the collection's item method.
        PBInt ll_user_link = PBInt.DefaultValue;
        PBString ls_user_link = PBString.DefaultValue;
        PBString ls_user_field = PBString.DefaultValue;
        PBString ls_rec_title = PBString.DefaultValue;
        PBString ls_srf_name = PBString.DefaultValue;
        PBString ls_custname = PBString.DefaultValue;
        PBString ls_addr_type = PBString.DefaultValue;
        PBString ls_loc_type = PBString.DefaultValue;
        PBString ls_req_service = PBString.DefaultValue;
        PBString ls_req_request = PBString.DefaultValue;
        PBString ls_req_function = PBString.DefaultValue;
        PBString ls_in_time = PBString.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_escalated = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_street_addr = PBString.DefaultValue;
        PBString ls_post_addr = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_first_name = PBString.DefaultValue;
        PBString ls_officer_name = PBString.DefaultValue;
        PBString ls_request_status = PBString.DefaultValue;
        PBString ls_service_type = PBString.DefaultValue;
        PBString ls_request_type = PBString.DefaultValue;
        PBString ls_function_type = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBString ls_request_details = PBString.DefaultValue;
        PBDateTime ldt_received = PBDateTime.DefaultValue;
        PBDateTime ldt_due = PBDateTime.DefaultValue;
        PBDateTime ldt_now = PBDateTime.DefaultValue;
        PBOleObject lole_item = null;
        PBOleObject lole_title = null;
        PBOleObject lole_linknames = null;
        PBOleObject lole_linkname = null;
        PBOleObject lole_linkrec = null;
        // Both objects come from the current session's CreateInstance, so the return value exists
        // even on the failure paths at the end.
        c__edms_request_list lnv_edms_requests = (c__edms_request_list) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__edms_request_list));
        c__ws_result lstr_result = (c__ws_result) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        PBRuntimeError runtimeError = null;
        DBCursor curs_ws_1 = null;
        DBCursor curs_ws_2 = null;
        // Everything below runs only when the availability check returns status 0. Any other
        // status copies that check's message into the result instead.
        lstr_result = PBSystemFunctions.PBClone(this.of_chk_available());
        if (lstr_result.ws_status == new PBInt(0))
        {
            i_doc_id = PBSystemFunctions.Long(doc_id);
            // Reads the name of the user-defined field, from the DocMgmt/AttributeLink ini setting
            // with "None" as the default. On each related record, this field is expected to hold a
            // request id.
            ls_user_link = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("AttributeLink"), new PBString("None"));
            // Fetches the document record by its numeric id. The record's title is used later in
            // both the description and the "no requests" message.
            lole_item = (PBOleObject) (PBPowerObject) (this.gobj_trim).__invoke_method(new PBString("getrecord"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {
                (PBAny) (i_doc_id)
            }), PBBoolean.True);
            ls_rec_title = (PBString) ((PBExtObject) lole_item)[new PBString("title"), PBBoolean.True];
            // Looks up the definition of the configured field. If the result is null, the
            // relationship walk is skipped, no ids are collected, and the method ends in the "No
            // Requests found" branch.
            lole_title = (PBOleObject) (PBPowerObject) (this.gobj_trim).__invoke_method(new PBString("getfielddefinition"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {
                (PBAny) (ls_user_link)
            }), PBBoolean.True);
            if (!PBSystemFunctions.IsNull((PBAny) (lole_title)))
            {
                lole_linknames = (PBOleObject) (PBPowerObject) ((PBExtObject) lole_item)[new PBString("recrelationships"), PBBoolean.True];
                if (!PBSystemFunctions.IsNull((PBAny) (lole_linknames)))
                {
                    // Guards the loop so a record with zero relationships skips it. Nothing is
                    // collected in that case.
                    if (((PBInt) ((PBExtObject) lole_linknames)[new PBString("count"), PBBoolean.True] > 0))
                    {
                        // Walks indexes 0 to count-1, reading count again on each pass. For
                        // example, a count of 3 visits items 0, 1 and 2.
                        for (ll_user_link = 0; ll_user_link <= (((PBInt) ((PBExtObject) lole_linknames)[new PBString("count"), PBBoolean.True] - 1)); ll_user_link += 1)
                        {
                            lole_linkname = (PBOleObject) (PBPowerObject) (lole_linknames).__invoke_method(new PBString("item"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {
                                (PBAny) (ll_user_link)
                            }), PBBoolean.True);
                            if (!PBSystemFunctions.IsNull((PBAny) (lole_linkname)))
                            {
                                // Only relationships whose relationtype property equals 8 are
                                // followed. All other relationship kinds are ignored.
                                if ((((PBInt) ((PBExtObject) lole_linkname)[new PBString("relationtype"), PBBoolean.True] == 8)))
                                {
                                    // A runtime error while reading one related record is caught
                                    // and stored in runtimeError. The loop then continues, so one
                                    // bad link does not stop the rest from being collected.
                                    try
                                    {
                                        lole_linkrec = (PBOleObject) (PBPowerObject) ((PBExtObject) lole_linkname)[new PBString("relatedrecord"), PBBoolean.True];
                                        // Reads the configured user field from the related record.
                                        // It passes the field definition object fetched earlier,
                                        // not the field name.
                                        ls_user_field = (PBString) (lole_linkrec).__invoke_method(new PBString("getuserfield"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {
                                            (PBAny) (lole_title)
                                        }), PBBoolean.True);
                                        // Keeps only non-empty numeric values. For example, "1234"
                                        // is added as request id 1234, while "", "N/A" or "12a"
                                        // are skipped.
                                        if ((ls_user_field != new PBString("")) & PBSystemFunctions.IsNumber(ls_user_field))
                                        {
                                            // Extend grows la_req_id to ll_cnt and returns that
                                            // index, so the value lands at the new last slot. The
                                            // third accepted value, for instance, goes to
                                            // la_req_id[3].
                                            ll_cnt += 1;
                                            ((PBArray) la_req_id)[la_req_id.Extend((int) ll_cnt)] = PBSystemFunctions.Long(ls_user_field);
                                        }
                                    }
                                    catch (PBRuntimeErrorE runtimeErrorE)
                                    {
                                        runtimeError = runtimeErrorE.E;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // At least one id must have been collected. Otherwise the result is marked failed with
            // the record title in the message.
            if ((PBSystemFunctions.UpperBound((PBAny) la_req_id) > new PBInt(0)))
            {
                //select wb_atype,wb_ltype     from sr_parameters ;
                IPBValue[] la_types = new IPBValue[] {
                    ls_addr_type,
                    ls_loc_type
                };
                // Reads the two address type codes from sr_parameters. The fallback address
                // lookups below use them to find a request's postal address (wb_atype) and
                // location address (wb_ltype).
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select wb_atype,wb_ltype     from sr_parameters "
                }, null), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }), null, la_types, new PBDataType[] {
                    PBDataType.String,
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                // Select writes into the la_types array, not into the locals, so the values are
                // copied back here before use.
                ls_addr_type = (PBString) la_types[0];
                ls_loc_type = (PBString) la_types[1];
                // Captured once, before the loop, so every open request's due date is compared
                // against the same moment.
                ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
                // Only set on this success path. The failure branches leave document_description
                // unset and fill ws_message instead.
                lnv_edms_requests.document_description = new PBString("Requests for Document: ") + ls_rec_title;
                // Array indexes start at 1 here. ll_cnt is reused from collection, and the loop
                // runs to the upper bound of la_req_id.
                for (ll_cnt = 1; ll_cnt <= PBSystemFunctions.UpperBound((PBAny) la_req_id); ll_cnt += 1)
                {
                    li_request_id = (PBLong) ((PBArray) la_req_id)[ll_cnt];
                    //select service_code,request_code,function_code,name_id,address_id,location_id,responsible_code,request_time,in_time_ind,finalised_ind,escalated_ind,status_code,booked_time     from sr_requests    where request_id = :li_request_id ;
                    IPBValue[] la_request = new IPBValue[] {
                        ls_req_service,
                        ls_req_request,
                        ls_req_function,
                        li_name_id,
                        li_addr_1,
                        li_addr_2,
                        ls_officer_code,
                        ldt_received,
                        ls_in_time,
                        ls_finalised,
                        ls_escalated,
                        ls_status_code,
                        ldt_due
                    };
                    // Loads one request row, binding li_request_id as the only parameter. The
                    // thirteen outputs map in order onto la_request and its matching data type
                    // list.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select service_code,request_code,function_code,name_id,address_id,location_id,responsible_code,request_time,in_time_ind,finalised_ind,escalated_ind,status_code,booked_time     from sr_requests    where request_id = ",
                        " "
                    }, new IPBValue[] {
                        li_request_id
                    }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }), new IPBValue[] {
                        li_request_id
                    }, la_request, new PBDataType[] {
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.Long,
                        PBDataType.Long,
                        PBDataType.Long,
                        PBDataType.String,
                        PBDataType.DateTime,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.DateTime
                    }, c__traveller.GetCurrentApplication().sqlca);
                    // Copies the fetched columns out of la_request, in the same order as the
                    // select list.
                    ls_req_service = (PBString) la_request[0];
                    ls_req_request = (PBString) la_request[1];
                    ls_req_function = (PBString) la_request[2];
                    li_name_id = (PBLong) la_request[3];
                    li_addr_1 = (PBLong) la_request[4];
                    li_addr_2 = (PBLong) la_request[5];
                    ls_officer_code = (PBString) la_request[6];
                    ldt_received = (PBDateTime) la_request[7];
                    ls_in_time = (PBString) la_request[8];
                    ls_finalised = (PBString) la_request[9];
                    ls_escalated = (PBString) la_request[10];
                    ls_status_code = (PBString) la_request[11];
                    ldt_due = (PBDateTime) la_request[12];
                    // SQLCode 0 means a row was returned. If the id has no row or the select
                    // fails, the id is silently skipped and ll_row does not advance.
                    if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                    {
                        // ll_row is advanced before any writes, so the fields below all go into
                        // entry ll_row of request_dets.
                        ll_row++;
                        // Null ids become 0 so the later "> 0" tests treat them as absent. A zero
                        // location id is also what ends up in location_id.
                        if (PBSystemFunctions.IsNull((PBAny) (li_name_id)))
                        {
                            li_name_id = new PBInt(0);
                        }
                        if (PBSystemFunctions.IsNull((PBAny) (li_addr_1)))
                        {
                            li_addr_1 = new PBInt(0);
                        }
                        if (PBSystemFunctions.IsNull((PBAny) (li_addr_2)))
                        {
                            li_addr_2 = new PBInt(0);
                        }
                        if (PBSystemFunctions.IsNull((PBAny) (ls_officer_code)))
                        {
                            ls_officer_code = new PBString("");
                        }
                        // Blank or null indicators get defaults: in_time and finalised become "Y",
                        // escalated becomes "N". A request with no finalised flag is therefore
                        // reported as finalised.
                        if ((PBSystemFunctions.IsNull((PBAny) (ls_in_time)) | (ls_in_time == new PBString(""))))
                        {
                            ls_in_time = new PBString("Y");
                        }
                        if ((PBSystemFunctions.IsNull((PBAny) (ls_finalised)) | (ls_finalised == new PBString(""))))
                        {
                            ls_finalised = new PBString("Y");
                        }
                        if ((PBSystemFunctions.IsNull((PBAny) (ls_escalated)) | (ls_escalated == new PBString(""))))
                        {
                            ls_escalated = new PBString("N");
                        }
                        // Converts the raw service and request codes into display names. The
                        // function name is looked up only when a function code is present.
                        ls_service_type = c__f_rs_get_service_type.f_rs_get_service_type(ls_req_service);
                        ls_request_type = c__f_rs_get_request_type.f_rs_get_request_type(ls_req_service, ls_req_request);
                        ls_function_type = new PBString("");
                        if (!(PBSystemFunctions.IsNull((PBAny) (ls_req_function)) | (ls_req_function == new PBString(""))))
                        {
                            ls_function_type = c__f_rs_get_function_type.f_rs_get_function_type(ls_req_service, ls_req_request, ls_req_function);
                        }
                        // Builds the label by joining the non-empty names with "/". For example,
                        // service "Water", request "Leak" and an empty function name produce
                        // "Water/Leak".
                        if (!(PBSystemFunctions.IsNull((PBAny) (ls_service_type)) | (ls_service_type == new PBString(""))))
                        {
                            ls_srf_name = ls_service_type;
                        }
                        if (!(PBSystemFunctions.IsNull((PBAny) (ls_request_type)) | (ls_request_type == new PBString(""))))
                        {
                            ls_srf_name += new PBString("/") + ls_request_type;
                        }
                        if (!(PBSystemFunctions.IsNull((PBAny) (ls_function_type)) | (ls_function_type == new PBString(""))))
                        {
                            ls_srf_name += new PBString("/") + ls_function_type;
                        }
                        // The customer name is looked up only for a positive name_id. This write's
                        // Extend(ll_row) is the first touch of the entry when a name exists.
                        if ((li_name_id > new PBInt(0)))
                        {
                            //select surname,given_names     from sr_new_name    where name_id = :li_name_id ;
                            IPBValue[] la_name = new IPBValue[] {
                                ls_surname,
                                ls_first_name
                            };
                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select surname,given_names     from sr_new_name    where name_id = ",
                                " "
                            }, new IPBValue[] {
                                li_name_id
                            }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false)
                            }), new IPBValue[] {
                                li_name_id
                            }, la_name, new PBDataType[] {
                                PBDataType.String,
                                PBDataType.String
                            }, c__traveller.GetCurrentApplication().sqlca);
                            ls_surname = (PBString) la_name[0];
                            ls_first_name = (PBString) la_name[1];
                            if (PBSystemFunctions.IsNull((PBAny) (ls_surname)))
                            {
                                ls_surname = new PBString("");
                            }
                            if (PBSystemFunctions.IsNull((PBAny) (ls_first_name)))
                            {
                                ls_first_name = new PBString("");
                            }
                            // Trim drops the separating space when one part is empty. For example,
                            // "" + " " + "Smith" gives "Smith".
                            ls_custname = PBSystemFunctions.Trim(ls_first_name + new PBString(" ") + ls_surname);
                            ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).customer_name = ls_custname;
                        }
                        // Reset so an entry never reuses the postal address of an earlier request
                        // when no address is found.
                        ls_post_addr = new PBString("");
                        // A direct address id on the request wins. Otherwise the first
                        // sr_req_addrs row with the postal address type for this request is used.
                        if ((li_addr_1 > new PBInt(0)))
                        {
                            ls_post_addr = c__f_rs_get_address.f_rs_get_address(li_addr_1);
                        }
                        else
                        {
                            //select address_id from sr_req_addrs    where request_id = :li_request_id    and address_type = :ls_addr_type  ;
                            curs_ws_1 = new DBCursor("__DBVARPrefix_c1", new string[] {
                                "select address_id from sr_req_addrs    where request_id = ",
                                "    and address_type = ",
                                " "
                            }, new IPBValue[] {
                                li_request_id,
                                ls_addr_type
                            }, c__traveller.GetCurrentApplication().sqlca);
                            // The cursor is opened, fetched once and closed, so only the first
                            // matching address row is used even if several match.
                            PBSQL.Open(PBSession.CurrentSession.rtthis, curs_ws_1);
                            IPBValue[] la_addr_1 = new IPBValue[] {
                                li_addr_1
                            };
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs_ws_1, new DBStatement(new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false)
                            }, DBFetchDirection.Next), new PBDataType[] {
                                PBDataType.Long
                            }, la_addr_1);
                            // Copies the fetched id out of the fetch array. The following "> 0"
                            // test decides whether an address string is built.
                            li_addr_1 = (PBLong) la_addr_1[0];
                            PBSQL.Close(PBSession.CurrentSession.rtthis, curs_ws_1);
                            if ((li_addr_1 > new PBInt(0)))
                            {
                                ls_post_addr = c__f_rs_get_address.f_rs_get_address(li_addr_1);
                            }
                        }
                        // The street address follows the same rules as the postal one: the direct
                        // location id first, then the first sr_req_addrs row of the location type.
                        ls_street_addr = new PBString("");
                        if ((li_addr_2 > new PBInt(0)))
                        {
                            ls_street_addr = c__f_rs_get_address.f_rs_get_address(li_addr_2);
                        }
                        else
                        {
                            //select address_id from sr_req_addrs    where request_id = :li_request_id    and address_type = :ls_loc_type  ;
                            curs_ws_2 = new DBCursor("__DBVARPrefix_c2", new string[] {
                                "select address_id from sr_req_addrs    where request_id = ",
                                "    and address_type = ",
                                " "
                            }, new IPBValue[] {
                                li_request_id,
                                ls_loc_type
                            }, c__traveller.GetCurrentApplication().sqlca);
                            // Same single-row open/fetch/close pattern as the postal lookup, on a
                            // separate cursor.
                            PBSQL.Open(PBSession.CurrentSession.rtthis, curs_ws_2);
                            IPBValue[] la_addr_2 = new IPBValue[] {
                                li_addr_2
                            };
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs_ws_2, new DBStatement(new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false)
                            }, DBFetchDirection.Next), new PBDataType[] {
                                PBDataType.Long
                            }, la_addr_2);
                            li_addr_2 = (PBLong) la_addr_2[0];
                            PBSQL.Close(PBSession.CurrentSession.rtthis, curs_ws_2);
                            if ((li_addr_2 > new PBInt(0)))
                            {
                                ls_street_addr = c__f_rs_get_address.f_rs_get_address(li_addr_2);
                            }
                        }
                        // The officer name stays empty when the request has no responsible code.
                        ls_officer_name = new PBString("");
                        if (!(PBSystemFunctions.IsNull((PBAny) (ls_officer_code)) | (ls_officer_code == new PBString(""))))
                        {
                            ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_officer_code);
                        }
                        // Finalised requests are classified by escalation first, then by the
                        // in_time flag. For example, finalised Y, escalated N and in_time Y give
                        // "Finalised - In time".
                        if ((ls_finalised == new PBString("Y")))
                        {
                            if ((ls_escalated == new PBString("Y")))
                            {
                                ls_request_status = new PBString("Finalised and Escalated");
                            }
                            else
                            {
                                if ((ls_in_time == new PBString("Y")))
                                {
                                    ls_request_status = new PBString("Finalised - In time");
                                }
                                else
                                {
                                    if ((ls_in_time == new PBString("N")))
                                    {
                                        ls_request_status = new PBString("Finalised - Over Time");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For open requests, a status code of "SUSPENDED" (compared
                            // case-insensitively via Upper) takes precedence over escalation and
                            // due-date checks.
                            if ((PBSystemFunctions.Upper(ls_status_code) == new PBString("SUSPENDED")))
                            {
                                ls_request_status = new PBString("Open but Suspended");
                            }
                            else
                            {
                                if ((ls_escalated == new PBString("Y")))
                                {
                                    ls_request_status = new PBString("Open and Escalated");
                                }
                                else
                                {
                                    // Open, non-escalated requests are compared against ldt_now.
                                    // If now is 10:00 and the due time is 09:00, the result is
                                    // "Open - Over Time"; with a due time of 10:00 or later, it is
                                    // "Open - In Time".
                                    if ((ldt_now > ldt_due))
                                    {
                                        ls_request_status = new PBString("Open - Over Time");
                                    }
                                    else
                                    {
                                        if ((ldt_now <= ldt_due))
                                        {
                                            ls_request_status = new PBString("Open - In Time");
                                        }
                                    }
                                }
                            }
                        }
                        // Each assignment below calls Extend(ll_row), which returns ll_row. Once
                        // the entry exists, repeated calls just address the same header, so all
                        // fields land in one entry.
                        ls_request_details = c__f_rs_get_detail_text.f_rs_get_detail_text(li_request_id);
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).request_id = li_request_id;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).srf_name = ls_srf_name;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).location_address = ls_street_addr;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).customer_address = ls_post_addr;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).officer_name = ls_officer_name;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).received_date = ldt_received;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).request_status = ls_request_status;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).request_details = ls_request_details;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).location_id = li_addr_2;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).name_id = li_name_id;
                        ((c__request_header) ((PBArray) lnv_edms_requests.request_dets)[lnv_edms_requests.request_dets.Extend((int) ll_row)]).due_date = ldt_due;
                    }
                }
            }
            else
            {
                // Reached when no numeric request id was collected, whether because the field
                // definition, relationships or values were missing.
                lnv_edms_requests.ws_status = -1;
                lnv_edms_requests.ws_message = new PBString("No Requests found for Document: ") + ls_rec_title;
            }
        }
        else
        {
            // Passes on the availability check's message unchanged. No record lookup is attempted
            // on this path.
            lnv_edms_requests.ws_status = -1;
            lnv_edms_requests.ws_message = lstr_result.ws_message;
        }
        // The same object is returned on every path. Callers must check ws_status rather than
        // expect an exception.
        return lnv_edms_requests;
    }
}
