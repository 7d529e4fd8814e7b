/*
 * Turns one service request and one of its actions into a SOAP CreateCustomerRequest for an
 * external asset web service, then records what the service returns. The function first reads the
 * request header from sr_requests and then looks up display names for the source, service, type,
 * sub-type, status and priority codes. It also gathers the location and the original address, the
 * related contact, and any facility number. These values are XML-escaped and concatenated into one
 * envelope string, which is posted to the server named in the ini settings. The CustomerRequestID
 * and InternalContactName are cut out of the reply by text search and written to sr_wor_batch and
 * sr_wor_t1_batch. Each statement runs on the application's shared sqlca, and each update is
 * committed or rolled back on its own.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_create_assetic_workorder", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_create_assetic_workorder : PBFunction_Object
{

    #region Functions
	/// <summary>
	/// Subroutine with no return value; a_req_id selects the sr_requests row and a_act_id the
	/// action whose work-order rows are updated. Failures show a message box or end the function
	/// early, so the caller has no status to check.
	/// </summary>
	[PBFunction("f_rs_create_assetic_workorder", PBModifier.Public, PBFunctionType.Subroutine)]
    public static void f_rs_create_assetic_workorder(PBLong a_req_id, PBLong a_act_id)
	{
		// All locals start at their PowerBuilder defaults. Several of them are set only when a
		// lookup or a tag search succeeds, so later tests may see the default value.
		PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBLong ll_location_id = PBLong.DefaultValue;
        PBLong ll_name_id = PBLong.DefaultValue;
        PBLong ll_pos1 = PBLong.DefaultValue;
        PBLong ll_pos2 = PBLong.DefaultValue;
        PBLong ll_len1 = PBLong.DefaultValue;
        PBLong ll_len2 = PBLong.DefaultValue;
        PBLong ll_assetic = PBLong.DefaultValue;
        PBLong ll_status_id = PBLong.DefaultValue;
        PBLong ll_work_order = PBLong.DefaultValue;

        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBString ls_centre_code = PBString.DefaultValue;
        PBString ls_request_detail = PBString.DefaultValue;
        PBString ls_inst_detail = PBString.DefaultValue;
        PBString ls_req_src_code = PBString.DefaultValue;
        PBString ls_request_text = PBString.DefaultValue;
        PBString ls_status_text = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_priority_text = PBString.DefaultValue;
        PBString ls_new_facility = PBString.DefaultValue;
        PBString ls_addr = PBString.DefaultValue;
        PBString ls_addr_desc = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_nm = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_home_ph = PBString.DefaultValue;
        PBString ls_mob_ph = PBString.DefaultValue;
        PBString ls_biz_ph = PBString.DefaultValue;
        PBString ls_email = PBString.DefaultValue;
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_company = PBString.DefaultValue;
        PBString ls_req_id = PBString.DefaultValue;
        PBString ls_action_id = PBString.DefaultValue;
        PBString ls_interface = PBString.DefaultValue;
        PBString ls_nt = PBString.DefaultValue;
        PBString ls_contact_name = PBString.DefaultValue;
        PBString ls_web_server = PBString.DefaultValue;
        PBString ls_state = PBString.DefaultValue;
        PBString ls_request_type = PBString.DefaultValue;
        PBString ls_request_subtype = PBString.DefaultValue;
        PBString ls_back = PBString.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        PBString ls_idnt = PBString.DefaultValue;
        PBString ls_orig_state = PBString.DefaultValue;
        PBString ls_state1 = PBString.DefaultValue;
        PBString ls_ident = PBString.DefaultValue;

        PBDateTime ldtm_req_dt = PBDateTime.DefaultValue;
        PBDateTime ldtm_req_tm = PBDateTime.DefaultValue;

        // lst_new_addr describes the location where the work is done, and lst_orig_addr describes
        // the request's own address. Both are filled by f_rs_get_addr_info from their
        // s_address_id.
        c__st_rs_other_addr lst_new_addr = (c__st_rs_other_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_other_addr));
		c__st_rs_other_addr lst_orig_addr = (c__st_rs_other_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_other_addr));
        // lst_web carries the mode, URL, body and service name to f_rs_web_service_call.
        c__st_rs_web_service lst_web = (c__st_rs_web_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));

        // Runtime handle that every PBSQL call below receives together with sqlca.
        IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        IPBValue[] lv_out;

        ll_request_id = a_req_id;
        ll_action_id = a_act_id;

        // String forms of both ids are bound into the sr_wor_batch WHERE clauses and the error
        // message further down.
        ls_req_id = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_request_id);
		ls_action_id = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_action_id);
        /* create assetic process order*/

        DBStatement lstmt_sql_evt_hdr = new DBStatement(new string[]{"select request_date,request_time,service_code,request_code,function_code,   status_code,address_id,location_id,name_id,centre_code,received_code,priority_code     from sr_requests    where request_id = ",
		" "}, new IPBValue[]{ll_request_id});
        // The twelve output descriptors correspond one-to-one with the twelve selected columns.
        // The lv_out slots and the PBDataType array must list them in this same order.
        DBStatement lstmt_sql_evt_hdr2 = new DBStatement(lstmt_sql_evt_hdr, new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ldtm_req_dt, ldtm_req_tm, ls_service_code, ls_request_code, ls_function_code, ls_status_code, ll_address_id, ll_location_id, ll_name_id, ls_centre_code, ls_req_src_code, ls_priority_code};
		// The select writes the fetched values into the lv_out slots, not into the locals. The
		// following lines copy each slot back by index, so adding a column means updating the SQL,
		// the descriptors, lv_out, the type array and these indexes together.
		PBSQL.Select(rtthis, lstmt_sql_evt_hdr2, new IPBValue[]{ll_request_id}, lv_out, new PBDataType[]{ PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ldtm_req_dt = (PBDateTime)lv_out[0];
        ldtm_req_tm = (PBDateTime)lv_out[1];
        ls_service_code = (PBString)lv_out[2];
        ls_request_code = (PBString)lv_out[3];
        ls_function_code = (PBString)lv_out[4];
        ls_status_code = (PBString)lv_out[5];
        ll_address_id = (PBLong)lv_out[6];
        ll_location_id = (PBLong)lv_out[7];
        ll_name_id = (PBLong)lv_out[8];
        ls_centre_code = (PBString)lv_out[9];
        ls_req_src_code = (PBString)lv_out[10];
        ls_priority_code = (PBString)lv_out[11];

        // Any non-zero SQLCode ends the function silently, before any text is built or any service
        // call is made. This includes the not-found case for an unknown request id.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
        {
            return;
        }
        // A null function code becomes empty so the sub-type lookup guard below can test it with a
        // plain string comparison.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_function_code))
        {
            ls_function_code = new PBString("");
        }
        // section 1 - request description
        ls_request_detail = c__f_rs_get_detail_text.f_rs_get_detail_text(ll_request_id);
        // "&" has to be escaped first. If it were done later, the "&" inside an already inserted
        // "&lt;" would be turned into "&amp;lt;". The same order is kept for every text placed in
        // the envelope.
        ls_request_detail = c__f_global_replace.f_global_replace(ls_request_detail, new PBString("&"), new PBString("&amp;"));
        ls_request_detail = c__f_global_replace.f_global_replace(ls_request_detail, new PBString("<"), new PBString("&lt;"));
        ls_request_detail = c__f_global_replace.f_global_replace(ls_request_detail, new PBString(">"), new PBString("&gt;"));
        ls_request_detail = c__f_global_replace.f_global_replace(ls_request_detail, new PBString("'"), new PBString("&apos;"));
        ls_request_detail = c__f_global_replace.f_global_replace(ls_request_detail, new PBString("\""), new PBString("&quot;"));
        // section 2 - request inst
        ls_inst_detail = c__f_rs_get_inst_text.f_rs_get_inst_text(ll_request_id);
        // The instruction text gets the same five replacements, with "&" first, as the request
        // description.
        ls_inst_detail = c__f_global_replace.f_global_replace(ls_inst_detail, new PBString("&"), new PBString("&amp;"));
        ls_inst_detail = c__f_global_replace.f_global_replace(ls_inst_detail, new PBString("<"), new PBString("&lt;"));
        ls_inst_detail = c__f_global_replace.f_global_replace(ls_inst_detail, new PBString(">"), new PBString("&gt;"));
        ls_inst_detail = c__f_global_replace.f_global_replace(ls_inst_detail, new PBString("'"), new PBString("&apos;"));
        ls_inst_detail = c__f_global_replace.f_global_replace(ls_inst_detail, new PBString("\""), new PBString("&quot;"));
        
        // The received_code value is bound as the key and the fetched received_name overwrites the
        // same variable. From here on ls_req_src_code holds the source name that goes into
        // RequestSource.
        DBStatement lstmt_sql_evt_code = new DBStatement(new DBStatement(new string[]{"select received_name     from sr_how_received    where received_code = ",
		" "}, new IPBValue[]{ls_req_src_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ls_req_src_code};
        PBSQL.Select(rtthis, lstmt_sql_evt_code, new IPBValue[]{ls_req_src_code}, lv_out, new PBDataType[]{ PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_req_src_code = (PBString)lv_out[0];

        //service name

        DBStatement lstmt_sql_req_src = new DBStatement(new DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = ",
		" "}, new IPBValue[]{ls_service_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ls_request_text};
        // Unlike the first select, these lookups do not check SQLCode. When a row is missing, the
        // variable keeps its previous value and the IsNull test that follows turns a null into an
        // empty string.
        PBSQL.Select(rtthis, lstmt_sql_req_src, new IPBValue[]{ls_service_code}, lv_out, new PBDataType[]{ PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_request_text = (PBString)lv_out[0];

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_request_text))
        {
            ls_request_text = new PBString("");
        }
        //request type and sub type

        DBStatement lstmt_sql_req_desc = new DBStatement(new DBStatement(new string[]{"select request_name     from sr_request_types    where service_code = ",
		" and    request_code = ", " "}, new IPBValue[]{ls_service_code, ls_request_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ls_request_type};
        PBSQL.Select(rtthis, lstmt_sql_req_desc, new IPBValue[]{ls_service_code, ls_request_code}, lv_out, new PBDataType[]{ PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_request_type = (PBString)lv_out[0];

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_request_type))
        {
            ls_request_type = new PBString("");
        }

        // The sub-type is looked up only for a non-empty function code. Otherwise
        // ls_request_subtype keeps its default, and RequestSubType is written as nil when that
        // value is empty.
        if (ls_function_code != new PBString(""))
        {
            // The same select also returns oride_ind into ls_interface.
            DBStatement lstmt_sql_req_sub = new DBStatement(new DBStatement(new string[]{"select function_name,oride_ind     from sr_request_fncts    where service_code = ",
		" and    request_code = ", " and    function_code = ", " "}, new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
            lv_out = new IPBValue[]{ls_request_subtype, ls_interface};
            PBSQL.Select(rtthis, lstmt_sql_req_sub, new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lv_out, new PBDataType[]{ PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_request_subtype = (PBString)lv_out[0];
            ls_interface = (PBString)lv_out[1];

            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_request_subtype))
            {
                ls_request_subtype = new PBString("");
            }
        }

        // request status
        
        DBStatement lstmt_sql_req_stat = new DBStatement(new DBStatement(new string[]{"select status_name     from sr_status_types    where status_code = ",
		" "}, new IPBValue[]{ls_status_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ls_status_text};
        PBSQL.Select(rtthis, lstmt_sql_req_stat, new IPBValue[]{ls_status_code}, lv_out, new PBDataType[]{ PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_status_text = (PBString)lv_out[0];

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_status_text))
        {
            ls_status_text = new PBString("");
        }

        //priority
        DBStatement lstmt_sql_pri = new DBStatement(new DBStatement(new string[]{"select priority_name     from sr_priority_codes    where priority_code = ",
		" "}, new IPBValue[]{ls_priority_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ls_priority_text};
        PBSQL.Select(rtthis, lstmt_sql_pri, new IPBValue[]{ls_priority_code}, lv_out, new PBDataType[]{ PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_priority_text = (PBString)lv_out[0];

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_priority_text))
        {
            ls_priority_text = new PBString("");
        }
        // The non-short-circuit "|" evaluates both tests. A null or zero location id falls back to
        // the request's address id, so the defect address always comes from one of the two.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ll_location_id) | ll_location_id == new PBLong(0))
        {
            ll_location_id = ll_address_id;
        }
        lst_new_addr.s_address_id = ll_location_id;
        // Passed by reference so the called function fills the postcode, description and other
        // fields of lst_new_addr.
        c__f_rs_get_addr_info.f_rs_get_addr_info(ref lst_new_addr);
        // The description text comes from the request and the location together. It is escaped
        // later with of_xml_escape_text rather than with the replace chain used here for ls_addr.
        ls_addr_desc = c__f_rs_get_addr_desc.f_rs_get_addr_desc(ll_request_id, ll_location_id);
        // filter for < > & chars here
        ls_addr = c__f_rs_get_address.f_rs_get_address(ll_location_id);
        ls_addr = c__f_global_replace.f_global_replace(ls_addr, new PBString("&"), new PBString("&amp;"));
        ls_addr = c__f_global_replace.f_global_replace(ls_addr, new PBString("<"), new PBString("&lt;"));
        ls_addr = c__f_global_replace.f_global_replace(ls_addr, new PBString(">"), new PBString("&gt;"));
        ls_addr = c__f_global_replace.f_global_replace(ls_addr, new PBString("'"), new PBString("&apos;"));
        ls_addr = c__f_global_replace.f_global_replace(ls_addr, new PBString("\""), new PBString("&quot;"));
        // The state code is derived from the first character of the postcode. First 1 or 2 gives
        // NSW, 3 or 8 gives VIC, 4 or 9 gives QLD, 5 gives SA, 6 gives WA and 7 gives TAS. The
        // numeric range checks after this chain can then override the result.
        if (lst_new_addr.s_postcode != new PBString(""))
        {
            ls_state = new PBString("");
            ls_state = Sybase.PowerBuilder.PBSystemFunctions.Mid(lst_new_addr.s_postcode, new PBLong(1), new PBLong(1));
            ls_state1 = ls_state;
            if (ls_state1 == new PBString("1") || ls_state1 == new PBString("2"))
            {
                ls_idnt = new PBString("NSW");
            }
            else if (ls_state1 == new PBString("3") || ls_state1 == new PBString("8"))
            {
                ls_idnt = new PBString("VIC");
            }
            else if (ls_state1 == new PBString("4") || ls_state1 == new PBString("9"))
            {
                ls_idnt = new PBString("QLD");
            }
            else if (ls_state1 == new PBString("5"))
            {
                ls_idnt = new PBString("SA");
            }
            else if (ls_state1 == new PBString("6"))
            {
                ls_idnt = new PBString("WA");
            }
            else if (ls_state1 == new PBString("7"))
            {
                ls_idnt = new PBString("TAS");
            }
            // The range checks run after the first-digit chain. For "0810", first character "0"
            // matches nothing above, and Long gives 810, which falls in 800–999, so the result is
            // NT. For "2605", the chain gives NSW, and then 2605 is in 2600–2619, so the result is
            // replaced with ACT.
            if (ls_state == new PBString("0") && (Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) >= new PBLong(200) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) <= new PBLong(299)))
            {
                ls_idnt = new PBString("ACT");
            }
            else if (ls_state == new PBString("0") && (Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) >= new PBLong(800) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) <= new PBLong(999)))
            {
                ls_idnt = new PBString("NT");
            }
            else if (ls_state == new PBString("2") && ((Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) >= new PBLong(2600) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) <= new PBLong(2619)) || (Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) >= new PBLong(2900) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_new_addr.s_postcode) <= new PBLong(2919))))
            {
                ls_idnt = new PBString("ACT");
            }
        }

        // "top 1" takes a single facility number for the location even when several rows match.
        // When one is found, the envelope sends AssetCategory "Building" and that AssetId.
        DBStatement lstmt_sql_fac = new DBStatement(new DBStatement(new string[]{"select top 1 facility_no     from sr_new_facility    where address_id = ",
		" "}, new IPBValue[]{ll_location_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ls_new_facility};
        PBSQL.Select(rtthis, lstmt_sql_fac, new IPBValue[]{ll_location_id}, lv_out, new PBDataType[]{ PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_new_facility = (PBString)lv_out[0];

        // The request's own address is handled separately from the location, even when the two ids
        // are the same after the fallback above.
        lst_orig_addr.s_address_id = ll_address_id;
        c__f_rs_get_addr_info.f_rs_get_addr_info(ref lst_orig_addr);
        ls_nt = c__f_rs_get_address.f_rs_get_address(ll_address_id);
        // filter for < > & chars here
        ls_nt = c__f_global_replace.f_global_replace(ls_nt, new PBString("&"), new PBString("&amp;"));
        ls_nt = c__f_global_replace.f_global_replace(ls_nt, new PBString("<"), new PBString("&lt;"));
        ls_nt = c__f_global_replace.f_global_replace(ls_nt, new PBString(">"), new PBString("&gt;"));
        ls_nt = c__f_global_replace.f_global_replace(ls_nt, new PBString("'"), new PBString("&apos;"));
        ls_nt = c__f_global_replace.f_global_replace(ls_nt, new PBString("\""), new PBString("&quot;"));
        // Null parts of the original address are replaced with empty strings.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_orig_addr.s_house_no_suffix))
        {
            lst_orig_addr.s_house_no_suffix = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_orig_addr.s_street_code))
        {
            lst_orig_addr.s_street_code = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_orig_addr.s_type_code))
        {
            lst_orig_addr.s_type_code = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_orig_addr.s_locality_code))
        {
            lst_orig_addr.s_locality_code = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_orig_addr.s_property_no))
        {
            lst_orig_addr.s_property_no = new PBString("");
        }
        // The same postcode-to-state rules as for the location are applied here, but the result
        // goes into ls_orig_state.
        if (lst_orig_addr.s_postcode != new PBString(""))
        {
            ls_state = new PBString("");
            ls_state = Sybase.PowerBuilder.PBSystemFunctions.Mid(lst_orig_addr.s_postcode, new PBLong(1), new PBLong(1));
            ls_state1 = ls_state;
            if (ls_state1 == new PBString("1") || ls_state1 == new PBString("2"))
            {
                ls_orig_state = new PBString("NSW");
            }
            else if (ls_state1 == new PBString("3") || ls_state1 == new PBString("8"))
            {
                ls_orig_state = new PBString("VIC");
            }
            else if (ls_state1 == new PBString("4") || ls_state1 == new PBString("9"))
            {
                ls_orig_state = new PBString("QLD");
            }
            else if (ls_state1 == new PBString("5"))
            {
                ls_orig_state = new PBString("SA");
            }
            else if (ls_state1 == new PBString("6"))
            {
                ls_orig_state = new PBString("WA");
            }
            else if (ls_state1 == new PBString("7"))
            {
                ls_orig_state = new PBString("TAS");
            }
            if (ls_state == new PBString("0") && (Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) >= new PBLong(200) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) <= new PBLong(299)))
            {
                ls_orig_state = new PBString("ACT");
            }
            else if (ls_state == new PBString("0") && (Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) >= new PBLong(800) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) <= new PBLong(999)))
            {
                ls_orig_state = new PBString("NT");
            }
            else if (ls_state == new PBString("2") && ((Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) >= new PBLong(2600) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) <= new PBLong(2619)) || (Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) >= new PBLong(2900) && Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)lst_orig_addr.s_postcode) <= new PBLong(2919))))
            {
                ls_orig_state = new PBString("ACT");
            }
        }

        // The join through sr_req_names limits the contact to a name that is linked to this
        // request. If there is no link, no row is found and the fields keep their defaults.
        DBStatement lstmt_sql_rel_nme = new DBStatement(new DBStatement(new string[]{"select n.surname,n.given_names,n.pref_title,n.telephone,n.mobile_no,n.work_phone,n.email_address,rn.name_type,n.company_name     from sr_new_name n,sr_req_names rn    WHERE n.name_id = ",
		" and    n.name_id = rn.name_id and    rn.request_id = ", " "}, new IPBValue[]{ll_name_id, ll_request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
        lv_out = new IPBValue[]{ls_surname, ls_given_nm, ls_title, ls_home_ph, ls_mob_ph, ls_biz_ph, ls_email, ls_name_type, ls_company};
        PBSQL.Select(rtthis, lstmt_sql_rel_nme, new IPBValue[]{ll_name_id, ll_request_id}, lv_out, new PBDataType[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_surname = (PBString)lv_out[0];
        ls_given_nm = (PBString)lv_out[1];
        ls_title = (PBString)lv_out[2];
        ls_home_ph = (PBString)lv_out[3];
        ls_mob_ph = (PBString)lv_out[4];
        ls_biz_ph = (PBString)lv_out[5];
        ls_email = (PBString)lv_out[6];
        ls_name_type = (PBString)lv_out[7];
        ls_company = (PBString)lv_out[8];

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_surname))
        {
            ls_surname = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_given_nm))
        {
            ls_given_nm = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_title))
        {
            ls_title = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_home_ph))
        {
            ls_home_ph = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_mob_ph))
        {
            ls_mob_ph = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_biz_ph))
        {
            ls_biz_ph = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_email))
        {
            ls_email = new PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_company))
        {
            ls_company = new PBString("");
        }
        // The company name stands in for an empty surname. This happens before escaping, so the
        // company text is escaped as well.
        if (ls_surname == new PBString("") && ls_company != new PBString(""))
        {
            ls_surname = ls_company;
        }
        // Only the surname and given names are escaped here. Phones and email are placed in the
        // envelope as they are.
        ls_surname = c__f_global_replace.f_global_replace(ls_surname, new PBString("&"), new PBString("&amp;"));
        ls_surname = c__f_global_replace.f_global_replace(ls_surname, new PBString("<"), new PBString("&lt;"));
        ls_surname = c__f_global_replace.f_global_replace(ls_surname, new PBString(">"), new PBString("&gt;"));
        ls_surname = c__f_global_replace.f_global_replace(ls_surname, new PBString("'"), new PBString("&apos;"));
        ls_surname = c__f_global_replace.f_global_replace(ls_surname, new PBString("\""), new PBString("&quot;"));
        ls_given_nm = c__f_global_replace.f_global_replace(ls_given_nm, new PBString("&"), new PBString("&amp;"));
        ls_given_nm = c__f_global_replace.f_global_replace(ls_given_nm, new PBString("<"), new PBString("&lt;"));
        ls_given_nm = c__f_global_replace.f_global_replace(ls_given_nm, new PBString(">"), new PBString("&gt;"));
        ls_given_nm = c__f_global_replace.f_global_replace(ls_given_nm, new PBString("'"), new PBString("&apos;"));
        ls_given_nm = c__f_global_replace.f_global_replace(ls_given_nm, new PBString("\""), new PBString("&quot;"));

        // The envelope is built by plain string concatenation. Elements are appended in
        // alphabetical order by name, both at this level and inside Customer, and an empty value
        // is written as a self-closing element with xsi:nil="true".
        ls_back = new PBString("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>");
        ls_back = ls_back + new PBString(" <CreateCustomerRequest xmlns=\"urn://webservices.assetic.com\">");
        ls_back = ls_back + new PBString("<customerRequestItem>");
        // Without a facility number, both asset elements are sent as nil.
        if (ls_new_facility == new PBString(""))
        {
            ls_back = ls_back + new PBString("<AssetCategory xsi:nil=\"true\"  xmlns=\"urn://webservices.assetic.com/Data\"/>");
            ls_back = ls_back + new PBString("<AssetId  xsi:nil=\"true\"  xmlns=\"urn://webservices.assetic.com/Data\"/>");
        }
        else
        {
            ls_back = ls_back + new PBString("<AssetCategory xmlns=\"urn://webservices.assetic.com/Data\">Building</AssetCategory>");
            ls_back = ls_back + new PBString("<AssetId xmlns=\"urn://webservices.assetic.com/Data\">") + ls_new_facility + new PBString("</AssetId>");
        }
        // CRMNumber carries the request id, and ExternalID further down carries the action id.
        ls_back = ls_back + new PBString("<CRMNumber xmlns=\"urn://webservices.assetic.com/Data\">") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_request_id) + new PBString("</CRMNumber>");
        // The Customer block is added when any name or phone field is non-empty. An email address
        // alone does not add it.
        if (ls_surname != new PBString("") | ls_given_nm != new PBString("") | ls_home_ph != new PBString("") | ls_mob_ph != new PBString("") | ls_biz_ph != new PBString(""))
        {
            ls_back = ls_back + new PBString("<Customer xmlns=\"urn://webservices.assetic.com/Data\">");
            if (ls_biz_ph == new PBString(""))
            {
                ls_back = ls_back + new PBString("<BusinessNumber  xsi:nil=\"true\"/>");
            }
            else
            {
                ls_back = ls_back + new PBString("<BusinessNumber>") + ls_biz_ph + new PBString("</BusinessNumber>");
            }
            if (ls_email == new PBString(""))
            {
                ls_back = ls_back + new PBString("<Email  xsi:nil=\"true\"/>");
            }
            else
            {
                ls_back = ls_back + new PBString("<Email>") + ls_email + new PBString("</Email>");
            }
            if (ls_given_nm == new PBString(""))
            {
                ls_back = ls_back + new PBString("<FirstName  xsi:nil=\"true\"/>");
            }
            else
            {
                ls_back = ls_back + new PBString("<FirstName>") + ls_given_nm + new PBString("</FirstName>");
            }
            if (ls_home_ph == new PBString(""))
            {
                ls_back = ls_back + new PBString("<HomeNumber  xsi:nil=\"true\"/>");
            }
            else
            {
                ls_back = ls_back + new PBString("<HomeNumber>") + ls_home_ph + new PBString("</HomeNumber>");
            }
            if (ls_surname == new PBString(""))
            {
                ls_back = ls_back + new PBString("<LastName  xsi:nil=\"true\"/>");
            }
            else
            {
                ls_back = ls_back + new PBString("<LastName>") + ls_surname + new PBString("</LastName>");
            }
            if (ls_mob_ph == new PBString(""))
            {
                ls_back = ls_back + new PBString("<MobileNumber  xsi:nil=\"true\"/>");
            }
            else
            {
                ls_back = ls_back + new PBString("<MobileNumber>") + ls_mob_ph + new PBString("</MobileNumber>");
            }
            ls_back = ls_back + new PBString("</Customer>");
        }
        if (ls_addr == new PBString(""))
        {
            ls_back = ls_back + new PBString("<DefectAddress  xsi:nil=\"true\"  xmlns=\"urn://webservices.assetic.com/Data\"/>");
        }
        else
        {
            ls_back = ls_back + new PBString("<DefectAddress xmlns=\"urn://webservices.assetic.com/Data\">") + ls_addr + new PBString("</DefectAddress>");
        }
        // The nil test looks at s_addr_description from f_rs_get_addr_info, while the text written
        // comes from f_rs_get_addr_desc through of_xml_escape_text.
        if (lst_new_addr.s_addr_description == new PBString(""))
        {
            ls_back = ls_back + new PBString("<DefectLocation  xsi:nil=\"true\"  xmlns=\"urn://webservices.assetic.com/Data\"/>");
        }
        else
        {
            ls_back = ls_back + new PBString("<DefectLocation xmlns=\"urn://webservices.assetic.com/Data\">") + c__nvo_ishare.of_xml_escape_text(ls_addr_desc) + new PBString("</DefectLocation>");
        }
        ls_back = ls_back + new PBString("<ExternalID xmlns=\"urn://webservices.assetic.com/Data\">") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_action_id) + new PBString("</ExternalID>");
        ls_back = ls_back + new PBString("<ExternalType xmlns=\"urn://webservices.assetic.com/Data\">Merit</ExternalType>");
        ls_back = ls_back + new PBString("<FileName xsi:nil=\"true\" xmlns=\"urn://webservices.assetic.com/Data\" />");
        ls_back = ls_back + new PBString("<InternalContactName xsi:nil=\"true\" xmlns=\"urn://webservices.assetic.com/Data\" />");
        if (ls_request_detail == new PBString(""))
        {
            ls_back = ls_back + new PBString("<RequestDescription  xsi:nil=\"true\"  xmlns=\"urn://webservices.assetic.com/Data\"/>");
        }
        else
        {
            ls_back = ls_back + new PBString("<RequestDescription xmlns=\"urn://webservices.assetic.com/Data\">") + ls_request_detail + new PBString("</RequestDescription>");
        }
        // The source, sub-type and type names from the lookup tables are escaped with
        // of_xml_escape_text instead of the f_global_replace chain.
        ls_back = ls_back + new PBString("<RequestSource xmlns=\"urn://webservices.assetic.com/Data\">") + c__nvo_ishare.of_xml_escape_text(ls_req_src_code) + new PBString("</RequestSource>");
        if (ls_request_subtype == new PBString(""))
        {
            ls_back = ls_back + new PBString("<RequestSubType  xsi:nil=\"true\"  xmlns=\"urn://webservices.assetic.com/Data\"/>");
        }
        else
        {
            ls_back = ls_back + new PBString("<RequestSubType xmlns=\"urn://webservices.assetic.com/Data\">") + c__nvo_ishare.of_xml_escape_text(ls_request_subtype) + new PBString("</RequestSubType>");
        }
        ls_back = ls_back + new PBString("<RequestType xmlns=\"urn://webservices.assetic.com/Data\">") + c__nvo_ishare.of_xml_escape_text(ls_request_type) + new PBString("</RequestType>");
        // The request time is written as date, a literal T and the time, followed by a fixed
        // ".000Z" suffix. The date column ldtm_req_dt is not used here.
        ls_back = ls_back + new PBString("<TimeOfReceived xmlns=\"urn://webservices.assetic.com/Data\">") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ldtm_req_tm, new PBString("yyyy-mm-dd\"T\"hh:mm:ss")) + new PBString(".000Z</TimeOfReceived>");
        ls_back = ls_back + new PBString("</customerRequestItem>");
        ls_back = ls_back + new PBString("<geoPoint xsi:nil=\"true\" />");
        ls_back = ls_back + new PBString("</CreateCustomerRequest>");
        ls_back = ls_back + new PBString("</soap:Body>  </soap:Envelope> ");

        // call web service - pass in the string for web service
        ls_web_server = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Asset"), new PBString("WebServer"), new PBString(""));

        if (ls_web_server == new PBString(""))
        {
            Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Web Server not set for Assetic web service. Please contact your System Admininstrator"), new PBIconValue(PBIcon.Exclamation));
        }
        else
        {
            lst_web.a_mode = new PBString("POST"); // either POST or GET
            lst_web.a_url = ls_web_server;
            lst_web.a_arguments = new PBString("");
            lst_web.a_xml = ls_back;
            lst_web.a_type = new PBString("ASSET");
            lst_web.a_web_service = new PBString("CreateCustomerRequest");
            ls_result = c__f_rs_web_service_call.f_rs_web_service_call(lst_web); // function returns string

            // Faults are detected by a substring search for "<s:Fault>" in the raw reply, not by
            // parsing it. On a match, the whole reply is shown and the function returns without
            // updating anything.
            if (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_result, new PBString("<s:Fault>"), new PBLong(1)) > new PBLong(0))
            {
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("A problem was encountered calling the MyData Assetic web service CreateCustomerRequest:\r\n\r\n") + ls_result, new PBIconValue(PBIcon.Exclamation));
                return;
            }
            else
            {
                ll_pos1 = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_result, new PBString("<a:CustomerRequestID>"), new PBLong(1));
                if (ll_pos1 > new PBLong(0))
                {
                    ll_pos2 = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_result, new PBString("</a:CustomerRequestID>"), new PBLong(1));
                    // 21 is the length of the "<a:CustomerRequestID>" opening tag, so ll_len1 is
                    // the first character of its content. For example, with the tag at position 10
                    // and the closing tag at 36, the content starts at 31 and has length 36 − 31 =
                    // 5.
                    ll_len1 = ll_pos1 + new PBLong(21);
                    ll_len2 = ll_pos2 - ll_len1;
                    ls_ident = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_result, ll_len1, ll_len2);
                    // A non-numeric id is stored as 0 in the numeric wko_id column, while the text
                    // form in ls_ident still goes to wko_tid.
                    if (Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_ident))
                    {
                        ll_assetic = Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)ls_ident);
                    }
                    else
                    {
                        ll_assetic = new PBLong(0);
                    }
                }
                // The status written to both tables is set here, not taken from the reply.
                ll_status_id = new PBLong(1); // use open status for job
                ls_status_text = new PBString("Open");
                ll_pos1 = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_result, new PBString("<a:InternalContactName>"), new PBLong(1));
                if (ll_pos1 > new PBLong(0))
                {
                    ll_pos2 = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_result, new PBString("</a:InternalContactName>"), new PBLong(1));
                    // 23 is the length of "<a:InternalContactName>". If that tag is absent,
                    // ls_contact_name keeps its default and is still written to wko_user_tid.
                    ll_len1 = ll_pos1 + new PBLong(23);
                    ll_len2 = ll_pos2 - ll_len1;
                    ls_contact_name = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_result, ll_len1, ll_len2);
                }
                // The updates run only when an id was extracted. A reply without a
                // CustomerRequestID leaves ls_ident at its initial value.
                if (ls_ident != new PBString("")) // update work order record
                {

                    // The request and action ids are bound as their string forms. finalised_ind is
                    // reset to 'N' on the matched row.
                    DBStatement lstmt_sql_wko1 = new DBStatement(new string[]{"update sr_wor_batch    SET wko_id = ",
	 	",status_id = ", ",finalised_ind = 'N'    WHERE request_id = ", " and    action_id = ", " "}, new IPBValue[]{ll_assetic, ll_status_id, ls_req_id, ls_action_id});
                    PBSQL.Update(rtthis, lstmt_sql_wko1, new IPBValue[]{ll_assetic, ll_status_id, ls_req_id, ls_action_id}, c__traveller.GetCurrentApplication().sqlca);

                    // Each update is committed or rolled back on its own. If the second update
                    // fails, it does not undo the first one, which has already been committed.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                    {
                        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Unable to update Merit workorder record for request ") + ls_req_id + new PBString(" Reason:") + c__traveller.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    // rel_no links the sr_wor_batch row to the sr_wor_t1_batch row. This select
                    // runs even when the update above failed.
                    DBStatement lstmt_sql_wko1_rel = new DBStatement(new DBStatement(new string[]{"select rel_no     from sr_wor_batch    WHERE request_id = ",
		" and    action_id = ", " "}, new IPBValue[]{ls_req_id, ls_action_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                    lv_out = new IPBValue[]{ll_work_order};
                    PBSQL.Select(rtthis, lstmt_sql_wko1_rel, new IPBValue[]{ls_req_id, ls_action_id}, lv_out, new PBDataType[]{ PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                    ll_work_order = (PBLong)lv_out[0];

                    // The text form of the id, the contact name and the fixed "Open" text are
                    // stored on the row found through rel_no.
                    DBStatement lstmt_sql_wor_bat = new DBStatement(new string[]{"update sr_wor_t1_batch    set wko_tid = ",
		",wko_user_tid = ", ",wko_status_txt = ", "    where rel_no = ", " "}, new IPBValue[]{ls_ident, ls_contact_name, ls_status_text, ll_work_order});
                    PBSQL.Update(rtthis, lstmt_sql_wor_bat, new IPBValue[]{ls_ident, ls_contact_name, ls_status_text, ll_work_order}, c__traveller.GetCurrentApplication().sqlca);

                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                    {
                        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Unable to update Merit workorder record for request ") + ls_req_id + new PBString(" Reason:") + c__traveller.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
        }
    }
    #endregion
}
