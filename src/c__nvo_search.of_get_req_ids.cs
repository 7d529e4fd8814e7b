/*
 * Looks up one service request whose id is the numeric value of istr_search_string, turns it into
 * a readable description and appends it as a search result to ist_search_list. One of four SELECTs
 * is chosen by two flags: the data group filter applies only when ib_all_data is false and
 * istr_data_group is non-empty, and ib_provider_ind adds a provider filter. All four run through
 * the application's sqlca. On any non-zero SQLCode the method returns without adding a result;
 * otherwise it builds "service /request[ /function] on date @ time" from code descriptions,
 * Base64-encodes it and adds it to the end of search_dets.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject {
    [PBFunction("of_get_req_ids", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_get_req_ids() {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_loop_cnt = PBLong.DefaultValue;
        PBLong ll_service_cnt = PBLong.DefaultValue;
        PBString ls_desc = PBString.DefaultValue;
        PBString ls_data = PBString.DefaultValue;
        PBString ls_final_ind = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_desc1 = PBString.DefaultValue;
        PBDate ld_date = PBDate.DefaultValue;
        PBTime lt_time = PBTime.DefaultValue;
        PBDateTime ldt_request_time = PBDateTime.DefaultValue;
        // Result record filled in after a successful fetch and then stored in the search list.
        c__search_details lstr_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        // Lookup-key record reused for up to three description lookups; the fields set for one
        // lookup stay set for the next.
        c__st_rs_code_ret lstr_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

        // Value stored as the result type of the entry added at the end.
        ls_data = new PBString("Request");

        // The search text is read as a request id, so "1234" searches for request 1234.
        ll_loop_cnt = PBSystemFunctions.Long(istr_search_string);
        // Receives the five selected columns in this order; the order must match the SELECT column
        // list and the PBDataType array passed with it.
        IPBValue[] lv_into = new IPBValue[] {
            ls_final_ind, 
            ls_service_code, 
            ls_request_code, 
            ls_function_code, 
            ldt_request_time
        };
        // Data group branch: the join to sr_data_service keeps only requests whose service and
        // request code pair is listed for istr_data_group.
        if (ib_all_data == new PBBoolean(false) & istr_data_group != new PBString("")) {
            // Provider filter adds sr_requests.provider_no = istr_provider to the data group
            // condition.
            if (ib_provider_ind == new PBBoolean(true)) {
                // The SQL text is split where values are bound, and both value arrays must list
                // them in the same order as the gaps: data group, provider, request id.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                            "select sr_requests.finalised_ind,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.request_time     from sr_requests,sr_data_service    where ((sr_data_service.service_code = sr_requests.service_code and sr_data_service.request_code = sr_requests.request_code)   and sr_data_service.data_group = ", 
                            "    and sr_requests.provider_no = ", 
                            "    and sr_requests.request_id = ", 
                            ")"
                        }, new IPBValue[] {
                            istr_data_group, 
                            istr_provider, 
                            ll_loop_cnt
                        }), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false)
                        }), new IPBValue[] {
                            istr_data_group, 
                            istr_provider, 
                            ll_loop_cnt
                        }, lv_into, new PBDataType[] {
                            PBDataType.String, 
                            PBDataType.String, 
                            PBDataType.String, 
                            PBDataType.String, 
                            PBDataType.DateTime
                        }, c__traveller.GetCurrentApplication().sqlca);
                // SQLCode is captured right after the select; it is checked only after the fetched
                // values are copied out, and under the usual convention 0 means a row was found
                // and 100 means none.
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            } else {
                // Same join without the provider condition, binding data group and request id.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                            "select sr_requests.finalised_ind,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.request_time     from sr_requests,sr_data_service    where ((sr_data_service.service_code = sr_requests.service_code and sr_data_service.request_code = sr_requests.request_code)   and sr_data_service.data_group = ", 
                            "    and sr_requests.request_id = ", 
                            ")"
                        }, new IPBValue[] {
                            istr_data_group, 
                            ll_loop_cnt
                        }), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false), 
                            new DBOutputVarInfo(false)
                        }), new IPBValue[] {
                            istr_data_group, 
                            ll_loop_cnt
                        }, lv_into, new PBDataType[] {
                            PBDataType.String, 
                            PBDataType.String, 
                            PBDataType.String, 
                            PBDataType.String, 
                            PBDataType.DateTime
                        }, c__traveller.GetCurrentApplication().sqlca);
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
        } else if (ib_provider_ind == new PBBoolean(true)) {
            // Plain lookup by request id, limited to the current provider.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select finalised_ind,service_code,request_code,function_code,request_time     from sr_requests    where request_id = ", 
                        "    and provider_no = ", 
                        " "
                    }, new IPBValue[] {
                        ll_loop_cnt, 
                        istr_provider
                    }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false)
                    }), new IPBValue[] {
                        ll_loop_cnt, 
                        istr_provider
                    }, lv_into, new PBDataType[] {
                        PBDataType.String, 
                        PBDataType.String, 
                        PBDataType.String, 
                        PBDataType.String, 
                        PBDataType.DateTime
                    }, c__traveller.GetCurrentApplication().sqlca);
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        } else {
            // Plain lookup by request id alone.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select finalised_ind,service_code,request_code,function_code,request_time     from sr_requests    where request_id = ", 
                        " "
                    }, new IPBValue[] {
                        ll_loop_cnt
                    }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false), 
                        new DBOutputVarInfo(false)
                    }), new IPBValue[] {
                        ll_loop_cnt
                    }, lv_into, new PBDataType[] {
                        PBDataType.String, 
                        PBDataType.String, 
                        PBDataType.String, 
                        PBDataType.String, 
                        PBDataType.DateTime
                    }, c__traveller.GetCurrentApplication().sqlca);
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        // The fetched values are read back from the slots of lv_into rather than from the locals.
        ls_final_ind = (PBString)lv_into[0];
        ls_service_code = (PBString)lv_into[1];
        ls_request_code = (PBString)lv_into[2];
        ls_function_code = (PBString)lv_into[3];
        ldt_request_time = (PBDateTime)lv_into[4];
        // A missing row or a database error ends the method without adding an entry.
        if (ll_sqlcode != new PBInt(0)) {
            return;
        }
        // The key is the parsed id turned back into text, e.g. 1234 becomes "1234".
        lstr_search_details.key_id = PBSystemFunctions.String(ll_loop_cnt);
        lstr_search_details.result_type = ls_data;
        lstr_search_details.result_code = new PBString("request");
        // Code table 3 keyed by service code gives the service description that starts the text.
        lstr_code_ret.s_code_no = new PBInt(3);
        lstr_code_ret.s_key1 = ls_service_code;
        ls_desc1 = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
        // Code table 4 keyed by service and request code gives the request description.
        lstr_code_ret.s_code_no = new PBInt(4);
        lstr_code_ret.s_key1 = ls_service_code;
        lstr_code_ret.s_key2 = ls_request_code;
        ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
        // A missing request description becomes empty text, so the separator below is still added.
        if (PBSystemFunctions.IsNull(ls_desc)) {
            ls_desc = new PBString("");
        }
        // For example "Pathology" and "Blood test" give "Pathology /Blood test".
        ls_desc1 = ls_desc1 + new PBString(" /") + ls_desc;
        // A function description is added only when the request has a non-null, non-empty function
        // code; code table 5 is keyed by all three codes.
        if (!(PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == new PBString(""))) {
            lstr_code_ret.s_code_no = new PBInt(5);
            lstr_code_ret.s_key1 = ls_service_code;
            lstr_code_ret.s_key2 = ls_request_code;
            lstr_code_ret.s_key3 = ls_function_code;
            ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
            // A missing function description becomes empty text, so the trailing separator is
            // still added.
            if (PBSystemFunctions.IsNull(ls_desc)) {
                ls_desc = new PBString("");
            }
            ls_desc1 = ls_desc1 + new PBString(" /") + ls_desc;
        }
        // The request time is split into date and time so that each part can get its own format.
        ld_date = PBSystemFunctions.Date(ldt_request_time);
        lt_time = PBSystemFunctions.Time(ldt_request_time);
        // Date as two-digit day, short month name and four-digit year, then " @ ", then a 12-hour
        // time with AM/PM.
        ls_desc = PBSystemFunctions.String(ld_date, new PBString("dd-mmm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String(lt_time, new PBString("hh:mm AM/PM"));
        // The date and time text is joined to the descriptions with " on ".
        ls_desc1 = ls_desc1 + new PBString(" on ") + ls_desc;
        // The finished description is stored Base64-encoded, not as plain text.
        lstr_search_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_desc1);
        // The current upper bound is the last used index, so adding one gives the next slot; with
        // 3 entries the new one goes at index 4.
        ll_service_cnt = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
        ll_service_cnt++;
        // The result record is stored in the new last slot of search_dets.
        ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_service_cnt)] = PBSystemFunctions.PBClone(lstr_search_details);
    }
}
