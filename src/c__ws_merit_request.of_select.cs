/*
 * Answers a web-service call that returns the details of one request as a single
 * c__web_input_details object, built only after the caller's user id and password pass
 * f_check_login. ws_get_webinput_v5 reads the request row from sr_web_input and then, step by
 * step, runs further lookups through of_select to turn codes into names, fetch linked name,
 * address, location and facility rows, and gather request-type and function-level settings.
 * of_select wraps each embedded select: it pairs text pieces with input values, hands typed output
 * slots to PBSQL.Select on the application's sqlca, and returns the slots so results are read back
 * by position. Many steps default null or blank values to "" or "N" before composing display
 * strings or flags, and later lookups reuse locals after their earlier values have already been
 * copied into the result. A failed login or a missing request row is reported through ws_status
 * and ws_message on the returned object.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_request", c__ws_merit_request.group_type_web_service, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// These three values feed the PBGroup and PBFunction attributes, marking the class as a user
    /// object and ws_get_webinput_v5 as a public function.
    /// </summary>
    internal const PBGroupType group_type_web_service = PBGroupType.UserObject;
    internal const PBModifier modifier_public = PBModifier.None;
    internal const PBFunctionType function_type_function = PBFunctionType.Function;
    /// <summary>
    /// Type tags handed to of_select, one per output slot, so each select column is read as a
    /// datetime, long or string; every tag array must line up with its output array position by
    /// position.
    /// </summary>
    private const PBDataType pbtype_datetime = PBDataType.DateTime;
    private const PBDataType pbtype_long = PBDataType.Long;
    private const PBDataType pbtype_string = PBDataType.String;

    /// <summary>
    /// Runs one embedded select and returns its output values. The SQL arrives as text pieces with
    /// the input values between them: every caller here passes one more piece than inputs, such as
    /// two pieces around request_id, or a single piece with null inputs for the sr_parameters read.
    /// One DBOutputVarInfo is made per output slot, the statement is wrapped with them, and
    /// PBSQL.Select runs it on the current application's sqlca. The same outputs array is returned,
    /// so callers cast results back by index and check sqlca.SQLCode afterwards themselves.
    /// </summary>
    private IPBValue[] of_select(string[] sql_parts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types)
    {
        // The info array is sized from outputs, so an empty outputs array gives an empty info
        // array and the loop does nothing.
        DBOutputVarInfo[] output_info = new DBOutputVarInfo[outputs.Length];
        for (int index = 0; index < output_info.Length; index++)
        {
            output_info[index] = new DBOutputVarInfo(false);
        }
        // The inner DBStatement binds the text pieces to the inputs; the outer one adds the output
        // descriptions, and this combined statement is what PBSQL.Select is given.
        DBStatement statement = new DBStatement(new DBStatement(sql_parts, inputs), output_info);
        // Results and status go to the sqlca of c__traveller's current application, the same
        // object every caller reads SQLCode from after the call.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, statement, inputs, outputs, types, c__traveller.GetCurrentApplication().sqlca);
        return outputs;
    }

    /// <summary>
    /// True when the value is null or exactly equal to the empty string. Whitespace is not trimmed,
    /// so " " counts as not blank; callers use this to choose defaults such as "N" and to skip
    /// lookups whose key is missing.
    /// </summary>
    private static bool of_isblank(PBString value)
    {
        // Both sides are joined with a non-short-circuit or, so the empty-string comparison is
        // evaluated even when the null test is already true.
        return (bool)(PBSystemFunctions.IsNull((PBAny)value) | value == new PBString(""));
    }

    /// <summary>
    /// Builds the full details of request_id for a caller who logs in with user_id and password. On
    /// a failed login only ws_status and ws_message are filled. On success the sr_web_input row is
    /// read; if that read returns SQLCode 0, codes are turned into names, linked name, customer
    /// address, location and facility rows are appended to their arrays, request-type and then
    /// function-level settings are copied, and user-defined fields and attachments are added.
    /// Otherwise ws_status becomes -1. The object is returned in every case.
    /// </summary>
    [PBFunction("ws_get_webinput_v5", modifier_public, function_type_function)]
    public virtual c__web_input_details ws_get_webinput_v5(PBString user_id, PBString password, PBLong request_id)
    {
        // Every local starts at its type's default value. Many are passed to of_select only as
        // typed output slots and are then overwritten by the values read back, so their starting
        // value is what remains when a lookup is skipped.
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_facility_id = PBLong.DefaultValue;
        PBLong ll_name_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBLong ll_location_id = PBLong.DefaultValue;
        PBLong ll_fac_address_id = PBLong.DefaultValue;
        PBLong ll_category_id = PBLong.DefaultValue;
        PBLong ll_allow_no = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        // Holds the login message; after a successful login its text is also searched for
        // "database" to decide whether the Stop call at the end runs.
        PBString ls_desc = PBString.DefaultValue;
        PBString ls_ref_no = PBString.DefaultValue;
        PBString ls_req_instr = PBString.DefaultValue;
        PBString ls_desc_issue = PBString.DefaultValue;
        PBString ls_req_type = PBString.DefaultValue;
        PBString ls_data_source = PBString.DefaultValue;
        PBString ls_received_code = PBString.DefaultValue;
        PBString ls_received_by_code = PBString.DefaultValue;
        PBString ls_centre_code = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_status_txt = PBString.DefaultValue;
        PBString ls_category_txt = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_email_resp_ind = PBString.DefaultValue;
        PBString ls_email_actn_ind = PBString.DefaultValue;
        PBString ls_waiting_cust = PBString.DefaultValue;
        PBString ls_notify_cust = PBString.DefaultValue;
        PBString ls_pref_title = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_telephone = PBString.DefaultValue;
        PBString ls_work_phone = PBString.DefaultValue;
        PBString ls_mobile_no = PBString.DefaultValue;
        PBString ls_e_mail = PBString.DefaultValue;
        PBString ls_initals = PBString.DefaultValue;
        PBString ls_company = PBString.DefaultValue;
        PBString ls_house_no = PBString.DefaultValue;
        PBString ls_house_no_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_type_name = PBString.DefaultValue;
        PBString ls_locality_name = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_addr_desc = PBString.DefaultValue;
        PBString ls_house_no1 = PBString.DefaultValue;
        PBString ls_house_no_suffix1 = PBString.DefaultValue;
        PBString ls_loc_name = PBString.DefaultValue;
        PBString ls_loc_type = PBString.DefaultValue;
        PBString ls_loc_suburb = PBString.DefaultValue;
        PBString ls_loc_no_desc = PBString.DefaultValue;
        PBString ls_cust_x_coord = PBString.DefaultValue;
        PBString ls_cust_y_coord = PBString.DefaultValue;
        PBString ls_locn_x_coord = PBString.DefaultValue;
        PBString ls_locn_y_coord = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_priority_name = PBString.DefaultValue;
        PBString ls_how_received = PBString.DefaultValue;
        PBString ls_centre = PBString.DefaultValue;
        PBString ls_responsible_officer = PBString.DefaultValue;
        PBString ls_srf_name = PBString.DefaultValue;
        PBString ls_received_by = PBString.DefaultValue;
        PBString ls_customer_name = PBString.DefaultValue;
        PBString ls_customer_address = PBString.DefaultValue;
        PBString ls_location_address = PBString.DefaultValue;
        PBString ls_req_type_name = PBString.DefaultValue;
        PBString ls_service_name = PBString.DefaultValue;
        PBString ls_request_name = PBString.DefaultValue;
        PBString ls_function_name = PBString.DefaultValue;
        PBString ls_surname1 = PBString.DefaultValue;
        PBString ls_given_names1 = PBString.DefaultValue;
        PBString ls_pref_title1 = PBString.DefaultValue;
        PBString ls_company_name1 = PBString.DefaultValue;
        PBString ls_telephone1 = PBString.DefaultValue;
        PBString ls_work_phone1 = PBString.DefaultValue;
        PBString ls_mobile_no1 = PBString.DefaultValue;
        PBString ls_email_address1 = PBString.DefaultValue;
        PBString ls_house_number1 = PBString.DefaultValue;
        PBString ls_house_suffix1 = PBString.DefaultValue;
        PBString ls_street_name1 = PBString.DefaultValue;
        PBString ls_type_name1 = PBString.DefaultValue;
        PBString ls_locality_name1 = PBString.DefaultValue;
        PBString ls_postcode1 = PBString.DefaultValue;
        PBString ls_property_no1 = PBString.DefaultValue;
        PBString ls_house_number2 = PBString.DefaultValue;
        PBString ls_house_suffix2 = PBString.DefaultValue;
        PBString ls_street_name2 = PBString.DefaultValue;
        PBString ls_type_name2 = PBString.DefaultValue;
        PBString ls_locality_name2 = PBString.DefaultValue;
        PBString ls_postcode2 = PBString.DefaultValue;
        PBString ls_property_no2 = PBString.DefaultValue;
        PBString ls_facility_name = PBString.DefaultValue;
        PBString ls_facility_type = PBString.DefaultValue;
        PBString ls_facility_no = PBString.DefaultValue;
        PBString ls_facility_desc = PBString.DefaultValue;
        PBString ls_facility_type_desc = PBString.DefaultValue;
        PBString ls_officer_name = PBString.DefaultValue;
        PBString ls_need_function = PBString.DefaultValue;
        PBString ls_priority = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_note = PBString.DefaultValue;
        PBString ls_auto_help = PBString.DefaultValue;
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_count_ind = PBString.DefaultValue;
        PBString ls_oi_email_ind = PBString.DefaultValue;
        PBString ls_oi_sms_ind = PBString.DefaultValue;
        PBString ls_oi_email_msg = PBString.DefaultValue;
        PBString ls_notify_function_code = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_email_cust_ind = PBString.DefaultValue;
        PBString ls_oi_email_subject = PBString.DefaultValue;
        PBString ls_oi_email_doc = PBString.DefaultValue;
        PBString ls_oi_sms_msg = PBString.DefaultValue;
        PBString ls_attach_save = PBString.DefaultValue;
        PBString ls_edms_link = PBString.DefaultValue;
        PBString ls_name_desc = PBString.DefaultValue;
        PBString ls_web_name_type = PBString.DefaultValue;
        PBString ls_oc_email_ind = PBString.DefaultValue;
        PBString ls_oc_sms_ind = PBString.DefaultValue;
        PBBoolean lb_flag = PBBoolean.DefaultValue;
        // inp_date comes from slot 0 of the main read; on_date is reused by the request-type read
        // and then by the function-level read.
        PBDateTime ldt_inp_date = PBDateTime.DefaultValue;
        PBDateTime ldt_on_date = PBDateTime.DefaultValue;
        // These instances are created through the current session. lst_login is replaced by a
        // clone of the login result below, and lstr_udfs and lstr_request_attach_list are likewise
        // replaced by clones, so only lst_request_dets and lstr_resp_codes are used as created.
        c__login_result lst_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__web_input_details lst_request_dets = (c__web_input_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_details));
        c__st_rs_code_ret lstr_resp_codes = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__request_udf_list lstr_udfs = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
        c__attach_list lstr_request_attach_list = (c__attach_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__attach_list));
        // Stays null until the request row is found; it is created in that branch before
        // of_get_udfs and of_get_attachments use it.
        c__nvo_web_input lnvo_request = null;
        IPBValue[] lv_values;

        // The login result is cloned, so the validated flag, status and message read next come
        // from this copy.
        lst_login = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        lb_flag = lst_login.validated;
        ll_status = lst_login.ws_status;
        ls_desc = lst_login.ws_message;
        // A failed login skips every query and the Stop call; the caller gets only the status and
        // message from f_check_login, with the remaining fields at their defaults.
        if((bool)(lb_flag == new PBBoolean(false)))
        {
            lst_request_dets.ws_status = ll_status;
            lst_request_dets.ws_message = ls_desc;
        }
        else
        {
            // Reads the request row with request_id bound between the two text pieces. The 50
            // outputs and 50 type tags follow the column order: index 0 is the datetime inp_time,
            // 1 to 18 are strings, 19 is the long facility_id, 20 to 46 are strings, and 47 to 49
            // are the longs name_id, address_id and location_id. Adding or moving a column means
            // changing the column list, both arrays and the casts below together.
            lv_values = of_select(new string[] {"select inp_time,ref_no,req_instr,desc_issue,req_type,data_source,received_code,received_by,centre_code,"
                + "   responsible_code,status_txt,category_txt,service_code,request_code,function_code,priority_code,"
                + "   email_resp_ind,email_actn_ind,waiting_cust,facility_id,notify_cust_ind,"
                + "   pref_title,given_names,surname,telephone,work_phone,mobile_no,e_mail,initals,company,"
                + "   house_no,house_no_suffix,street_name,type_name,locality_name,postcode,addr_desc,"
                + "   house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb,loc_no_desc,"
                + "   cust_x_coord,cust_y_coord,locn_x_coord,locn_y_coord,name_id,address_id,location_id"
                + "     from sr_web_input"
                + "    where request_id = ", " "},
                new IPBValue[] {request_id},
                new IPBValue[] {ldt_inp_date, ls_ref_no, ls_req_instr, ls_desc_issue, ls_req_type, ls_data_source, ls_received_code, ls_received_by_code, ls_centre_code,
                    ls_responsible_code, ls_status_txt, ls_category_txt, ls_service_code, ls_request_code, ls_function_code, ls_priority_code,
                    ls_email_resp_ind, ls_email_actn_ind, ls_waiting_cust, ll_facility_id, ls_notify_cust,
                    ls_pref_title, ls_given_names, ls_surname, ls_telephone, ls_work_phone, ls_mobile_no, ls_e_mail, ls_initals, ls_company,
                    ls_house_no, ls_house_no_suffix, ls_street_name, ls_type_name, ls_locality_name, ls_postcode, ls_addr_desc,
                    ls_house_no1, ls_house_no_suffix1, ls_loc_name, ls_loc_type, ls_loc_suburb, ls_loc_no_desc,
                    ls_cust_x_coord, ls_cust_y_coord, ls_locn_x_coord, ls_locn_y_coord, ll_name_id, ll_address_id, ll_location_id},
                new PBDataType[] {pbtype_datetime,
                    pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string,
                    pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string,
                    pbtype_long,
                    pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string,
                    pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string,
                    pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string,
                    pbtype_long, pbtype_long, pbtype_long});
            // Values are copied back by position before SQLCode is checked; the check below
            // decides whether they are used.
            ldt_inp_date = (PBDateTime)lv_values[0];
            ls_ref_no = (PBString)lv_values[1];
            ls_req_instr = (PBString)lv_values[2];
            ls_desc_issue = (PBString)lv_values[3];
            ls_req_type = (PBString)lv_values[4];
            ls_data_source = (PBString)lv_values[5];
            ls_received_code = (PBString)lv_values[6];
            ls_received_by_code = (PBString)lv_values[7];
            ls_centre_code = (PBString)lv_values[8];
            ls_responsible_code = (PBString)lv_values[9];
            ls_status_txt = (PBString)lv_values[10];
            ls_category_txt = (PBString)lv_values[11];
            ls_service_code = (PBString)lv_values[12];
            ls_request_code = (PBString)lv_values[13];
            ls_function_code = (PBString)lv_values[14];
            ls_priority_code = (PBString)lv_values[15];
            ls_email_resp_ind = (PBString)lv_values[16];
            ls_email_actn_ind = (PBString)lv_values[17];
            ls_waiting_cust = (PBString)lv_values[18];
            ll_facility_id = (PBLong)lv_values[19];
            ls_notify_cust = (PBString)lv_values[20];
            ls_pref_title = (PBString)lv_values[21];
            ls_given_names = (PBString)lv_values[22];
            ls_surname = (PBString)lv_values[23];
            ls_telephone = (PBString)lv_values[24];
            ls_work_phone = (PBString)lv_values[25];
            ls_mobile_no = (PBString)lv_values[26];
            ls_e_mail = (PBString)lv_values[27];
            ls_initals = (PBString)lv_values[28];
            ls_company = (PBString)lv_values[29];
            ls_house_no = (PBString)lv_values[30];
            ls_house_no_suffix = (PBString)lv_values[31];
            ls_street_name = (PBString)lv_values[32];
            ls_type_name = (PBString)lv_values[33];
            ls_locality_name = (PBString)lv_values[34];
            ls_postcode = (PBString)lv_values[35];
            ls_addr_desc = (PBString)lv_values[36];
            ls_house_no1 = (PBString)lv_values[37];
            ls_house_no_suffix1 = (PBString)lv_values[38];
            ls_loc_name = (PBString)lv_values[39];
            ls_loc_type = (PBString)lv_values[40];
            ls_loc_suburb = (PBString)lv_values[41];
            ls_loc_no_desc = (PBString)lv_values[42];
            ls_cust_x_coord = (PBString)lv_values[43];
            ls_cust_y_coord = (PBString)lv_values[44];
            ls_locn_x_coord = (PBString)lv_values[45];
            ls_locn_y_coord = (PBString)lv_values[46];
            ll_name_id = (PBLong)lv_values[47];
            ll_address_id = (PBLong)lv_values[48];
            ll_location_id = (PBLong)lv_values[49];
            // SQLCode 0 means the row was read; any other code, including the not-found code 100,
            // goes to the -1 error branch at the end.
            if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
            {
                // Created here so that of_get_udfs and of_get_attachments can be called at the end
                // of this branch.
                lnvo_request = (c__nvo_web_input)CreateInstance(typeof(c__nvo_web_input));
                // The select has no where clause and no inputs, so of_select gets a single text
                // piece and null inputs. The name type read here keys the next lookup.
                lv_values = of_select(new string[] {"select wb_ntype     from sr_parameters "}, null, new IPBValue[] {ls_web_name_type}, new PBDataType[] {pbtype_string});
                ls_web_name_type = (PBString)lv_values[0];
                // The description of the parameter's name type is written to name_type later, but
                // only when the composed customer name is not blank.
                lv_values = of_select(new string[] {"select type_desc     from sr_name_type    where name_type = ", " "}, new IPBValue[] {ls_web_name_type}, new IPBValue[] {ls_name_desc}, new PBDataType[] {pbtype_string});
                ls_name_desc = (PBString)lv_values[0];
                // Null ids become 0 so the ids copied into the result are never null and the later
                // greater-than-0 tests skip the linked-row lookups. For example a request with no
                // address_id gets address_id 0 and no merit_cust_addr_det entry.
                if((bool)PBSystemFunctions.IsNull((PBAny)ll_name_id))
                {
                    ll_name_id = (PBLong)new PBInt(0);
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ll_address_id))
                {
                    ll_address_id = (PBLong)new PBInt(0);
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ll_location_id))
                {
                    ll_location_id = (PBLong)new PBInt(0);
                }
                // These fields are copied as read, so any of them can still be null in the result.
                lst_request_dets.request_id = request_id;
                lst_request_dets.ref_no = ls_ref_no;
                lst_request_dets.inp_date = ldt_inp_date;
                lst_request_dets.priority_code = ls_priority_code;
                lst_request_dets.desc_issue = ls_desc_issue;
                lst_request_dets.req_inst = ls_req_instr;
                lst_request_dets.category = ls_category_txt;
                lst_request_dets.service_code = ls_service_code;
                lst_request_dets.request_code = ls_request_code;
                lst_request_dets.function_code = ls_function_code;
                // The category is matched case-insensitively by applying upper to both sides. When
                // the category is blank the lookup is skipped and ls_email_cust_ind keeps its
                // default, which the next step turns into "N".
                if(!of_isblank(ls_category_txt))
                {
                    lv_values = of_select(new string[] {"select category_id,email_cust_ind     from sr_look_category    where upper (category_txt)= upper (", ")"}, new IPBValue[] {ls_category_txt}, new IPBValue[] {ll_category_id, ls_email_cust_ind}, new PBDataType[] {pbtype_long, pbtype_string});
                    ll_category_id = (PBLong)lv_values[0];
                    ls_email_cust_ind = (PBString)lv_values[1];
                }
                // Blank or null indicators default to "N" before they are copied, so
                // notify_cust_allocation, waiting_cust and notify_cust always hold a value.
                if(of_isblank(ls_email_cust_ind))
                {
                    ls_email_cust_ind = new PBString("N");
                }
                lst_request_dets.notify_cust_allocation = ls_email_cust_ind;
                if(of_isblank(ls_waiting_cust))
                {
                    ls_waiting_cust = new PBString("N");
                }
                lst_request_dets.waiting_cust = ls_waiting_cust;
                if(of_isblank(ls_notify_cust))
                {
                    ls_notify_cust = new PBString("N");
                }
                lst_request_dets.notify_cust = ls_notify_cust;
                // Each name comes from a helper given the codes as stored on the request; the
                // request, function and SRF names take the service code together with the narrower
                // codes.
                ls_service_name = c__f_rs_get_service_type.f_rs_get_service_type(ls_service_code);
                lst_request_dets.service_name = ls_service_name;
                ls_request_name = c__f_rs_get_request_type.f_rs_get_request_type(ls_service_code, ls_request_code);
                lst_request_dets.request_name = ls_request_name;
                ls_function_name = c__f_rs_get_function_type.f_rs_get_function_type(ls_service_code, ls_request_code, ls_function_code);
                lst_request_dets.function_name = ls_function_name;
                ls_srf_name = c__f_rs_get_srf_desc.f_rs_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
                lst_request_dets.srf_name = ls_srf_name;
                // The responsible and received-by officers are resolved with the same officer-name
                // helper, and the codes themselves are copied too, so the result carries code and
                // name side by side.
                lst_request_dets.resp_officer_code = ls_responsible_code;
                ls_responsible_officer = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_responsible_code);
                lst_request_dets.responsible_officer = ls_responsible_officer;
                lst_request_dets.received_by_code = ls_received_by_code;
                ls_received_by = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_received_by_code);
                lst_request_dets.received_by = ls_received_by;
                // The priority code from the request is bound as the only input and priority_name
                // is read back from slot 0.
                lv_values = of_select(new string[] {"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new IPBValue[] {ls_priority_code}, new IPBValue[] {ls_priority_name}, new PBDataType[] {pbtype_string});
                ls_priority_name = (PBString)lv_values[0];
                lst_request_dets.priority_name = ls_priority_name;
                lst_request_dets.how_received_code = ls_received_code;
                // One lstr_resp_codes struct is reused for two description lookups: code number 40
                // keyed by the received code, then code number 41 keyed by the centre code. Both
                // s_code_no and s_key1 are overwritten before the second call, so neither value
                // carries over.
                lstr_resp_codes.s_code_no = new PBInt(40);
                lstr_resp_codes.s_key1 = ls_received_code;
                ls_how_received = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_resp_codes);
                lst_request_dets.how_received = ls_how_received;
                lstr_resp_codes.s_code_no = new PBInt(41);
                lstr_resp_codes.s_key1 = ls_centre_code;
                ls_centre = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_resp_codes);
                lst_request_dets.centre = ls_centre;
                // Status is chosen from the waiting flag and the service code: "" or "N" gives
                // "Uncategorised" when the service code is blank and "Open" otherwise; any other
                // value gives "Waiting Customer". For example waiting "N" with a blank service
                // code yields "Uncategorised", and waiting "Y" yields "Waiting Customer" whatever
                // the service code.
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_waiting_cust))
                {
                    ls_waiting_cust = new PBString("");
                }
                if((bool)(ls_waiting_cust == new PBString("") | ls_waiting_cust == new PBString("N")))
                {
                    if(of_isblank(ls_service_code))
                    {
                        lst_request_dets.status = new PBString("Uncategorised");
                    }
                    else
                    {
                        lst_request_dets.status = new PBString("Open");
                    }
                }
                else
                {
                    lst_request_dets.status = new PBString("Waiting Customer");
                }
                // Null name parts are replaced with "" before concatenation, because a null
                // operand makes a PowerBuilder string concatenation null.
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_pref_title))
                {
                    ls_pref_title = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                {
                    ls_surname = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                {
                    ls_given_names = new PBString("");
                }
                // Trim removes only the outer spaces: title "", given names "Ann", surname "Lee"
                // gives " Ann Lee" and then "Ann Lee", while a blank middle part leaves a double
                // space, as in "Mr  Lee".
                ls_customer_name = PBSystemFunctions.Trim(ls_pref_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
                // These three are copied after the null replacement, so they hold "" rather than
                // null; the phone, email and company fields below are copied as read.
                lst_request_dets.pref_title = ls_pref_title;
                lst_request_dets.surname = ls_surname;
                lst_request_dets.given_names = ls_given_names;
                lst_request_dets.telephone = ls_telephone;
                lst_request_dets.mobile_no = ls_mobile_no;
                lst_request_dets.work_phone = ls_work_phone;
                lst_request_dets.email_address = ls_e_mail;
                lst_request_dets.company = ls_company;
                lst_request_dets.customer_name = ls_customer_name;
                // name_type is left at its default when title, given names and surname are all
                // empty.
                if(!of_isblank(ls_customer_name))
                {
                    lst_request_dets.name_type = ls_name_desc;
                }
                // The customer address parts are copied before their null replacement below, so
                // these fields can be null even though customer_address is composed from ""
                // values.
                lst_request_dets.cust_house = ls_house_no;
                lst_request_dets.cust_suffix = ls_house_no_suffix;
                lst_request_dets.street_name = ls_street_name;
                lst_request_dets.type_name = ls_type_name;
                lst_request_dets.locality_name = ls_locality_name;
                lst_request_dets.postcode = ls_postcode;
                lst_request_dets.address_desc = ls_addr_desc;
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no))
                {
                    ls_house_no = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix))
                {
                    ls_house_no_suffix = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name))
                {
                    ls_street_name = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_type_name))
                {
                    ls_type_name = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name))
                {
                    ls_locality_name = new PBString("");
                }
                // A non-blank suffix replaces the house number in the composed address only;
                // cust_house above already holds the number as read. For example number "12" and
                // suffix "12A" give "12A" followed by street, type and locality.
                if(!of_isblank(ls_house_no_suffix))
                {
                    ls_house_no = ls_house_no_suffix;
                }
                // Postcode is not part of this string, unlike the composed addresses built later
                // from the linked address rows.
                ls_customer_address = PBSystemFunctions.Trim(ls_house_no + new PBString(" ") + ls_street_name + new PBString(" ") + ls_type_name + new PBString(" ") + ls_locality_name);
                lst_request_dets.customer_address = ls_customer_address;
                // Location fields are copied raw, before the null replacement that follows, which
                // only affects location_address.
                lst_request_dets.loc_house_no = ls_house_no1;
                lst_request_dets.loc_suffix = ls_house_no_suffix1;
                lst_request_dets.loc_street = ls_loc_name;
                lst_request_dets.loc_str_type = ls_loc_type;
                lst_request_dets.loc_locality = ls_loc_suburb;
                lst_request_dets.loc_desc = ls_loc_no_desc;
                lst_request_dets.locn_x_coord = ls_locn_x_coord;
                lst_request_dets.locn_y_coord = ls_locn_y_coord;
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no1))
                {
                    ls_house_no1 = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix1))
                {
                    ls_house_no_suffix1 = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_name))
                {
                    ls_loc_name = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_type))
                {
                    ls_loc_type = new PBString("");
                }
                if((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_suburb))
                {
                    ls_loc_suburb = new PBString("");
                }
                // A suffix other than "" replaces the house number; after the null replacement
                // above this is the same test as of_isblank.
                if((bool)(ls_house_no_suffix1 != new PBString("")))
                {
                    ls_house_no1 = ls_house_no_suffix1;
                }
                // The location address is composed like the customer address: number or suffix,
                // street, type and suburb, with outer spaces trimmed.
                ls_location_address = PBSystemFunctions.Trim(ls_house_no1 + new PBString(" ") + ls_loc_name + new PBString(" ") + ls_loc_type + new PBString(" ") + ls_loc_suburb);
                lst_request_dets.location_address = ls_location_address;
                // The request's req_type code is looked up in sr_language and the language_name
                // read back is stored as req_type_name.
                lst_request_dets.req_type_code = ls_req_type;
                lv_values = of_select(new string[] {"select language_name     from sr_language    where language_code = ", " "}, new IPBValue[] {ls_req_type}, new IPBValue[] {ls_req_type_name}, new PBDataType[] {pbtype_string});
                ls_req_type_name = (PBString)lv_values[0];
                lst_request_dets.req_type_name = ls_req_type_name;
                // The three ids hold 0 where they were null; facility_id is copied as read.
                lst_request_dets.name_id = ll_name_id;
                lst_request_dets.address_id = ll_address_id;
                lst_request_dets.location_id = ll_location_id;
                lst_request_dets.facility_id = ll_facility_id;
                // Only a positive name_id triggers the lookup. An entry is added to merit_name_det
                // only when the select returns SQLCode 0, so a missing sr_new_name row leaves the
                // array unchanged.
                if((bool)(ll_name_id > (PBLong)new PBInt(0)))
                {
                    lv_values = of_select(new string[] {"select surname,given_names,pref_title,company_name,telephone,work_phone,mobile_no,email_address     from sr_new_name    where name_id = ", " "},
                        new IPBValue[] {ll_name_id},
                        new IPBValue[] {ls_surname1, ls_given_names1, ls_pref_title1, ls_company_name1, ls_telephone1, ls_work_phone1, ls_mobile_no1, ls_email_address1},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string});
                    ls_surname1 = (PBString)lv_values[0];
                    ls_given_names1 = (PBString)lv_values[1];
                    ls_pref_title1 = (PBString)lv_values[2];
                    ls_company_name1 = (PBString)lv_values[3];
                    ls_telephone1 = (PBString)lv_values[4];
                    ls_work_phone1 = (PBString)lv_values[5];
                    ls_mobile_no1 = (PBString)lv_values[6];
                    ls_email_address1 = (PBString)lv_values[7];
                    if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // Extend(1) is called on the array and its return value indexes the entry
                        // that is then filled; fields are copied as read, so any of them may be
                        // null.
                        c__name_details lstr_name = (c__name_details)((PBArray)lst_request_dets.merit_name_det)[lst_request_dets.merit_name_det.Extend(1)];
                        lstr_name.given_names = ls_given_names1;
                        lstr_name.surname = ls_surname1;
                        lstr_name.pref_title = ls_pref_title1;
                        lstr_name.company_name = ls_company_name1;
                        lstr_name.telephone = ls_telephone1;
                        lstr_name.work_phone = ls_work_phone1;
                        lstr_name.mobile_no = ls_mobile_no1;
                        lstr_name.email_address = ls_email_address1;
                    }
                }
                // The customer's linked address comes from sr_new_address by address_id; as with
                // names, an entry is appended to merit_cust_addr_det only on SQLCode 0.
                if((bool)(ll_address_id > (PBLong)new PBInt(0)))
                {
                    lv_values = of_select(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " "},
                        new IPBValue[] {ll_address_id},
                        new IPBValue[] {ls_house_number1, ls_house_suffix1, ls_street_name1, ls_type_name1, ls_locality_name1, ls_postcode1, ls_property_no1},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string});
                    ls_house_number1 = (PBString)lv_values[0];
                    ls_house_suffix1 = (PBString)lv_values[1];
                    ls_street_name1 = (PBString)lv_values[2];
                    ls_type_name1 = (PBString)lv_values[3];
                    ls_locality_name1 = (PBString)lv_values[4];
                    ls_postcode1 = (PBString)lv_values[5];
                    ls_property_no1 = (PBString)lv_values[6];
                    if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // The suffix test runs before the null replacement, so a non-blank suffix
                        // always wins as the house number, and a null number with no suffix
                        // becomes "".
                        if(!of_isblank(ls_house_suffix1))
                        {
                            ls_house_number1 = ls_house_suffix1;
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number1))
                        {
                            ls_house_number1 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name1))
                        {
                            ls_street_name1 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_type_name1))
                        {
                            ls_type_name1 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name1))
                        {
                            ls_locality_name1 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode1))
                        {
                            ls_postcode1 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_property_no1))
                        {
                            ls_property_no1 = new PBString("");
                        }
                        // house_suffix keeps the suffix as read and may be null, while the other
                        // parts have already been replaced with "" where null.
                        c__address_details lstr_cust_addr = (c__address_details)((PBArray)lst_request_dets.merit_cust_addr_det)[lst_request_dets.merit_cust_addr_det.Extend(1)];
                        lstr_cust_addr.house_number = ls_house_number1;
                        lstr_cust_addr.house_suffix = ls_house_suffix1;
                        lstr_cust_addr.street_name = ls_street_name1;
                        lstr_cust_addr.street_type = ls_type_name1;
                        lstr_cust_addr.locality = ls_locality_name1;
                        lstr_cust_addr.postcode = ls_postcode1;
                        lstr_cust_addr.property_no = ls_property_no1;
                        // ws_message and merit_cust_addr get the same composed text, which
                        // includes the postcode. For example "12", "Main", "St", "Town", "4000"
                        // gives "12 Main St Town 4000"; with every part empty the result trims to
                        // "".
                        lstr_cust_addr.ws_message = PBSystemFunctions.Trim(ls_house_number1 + new PBString(" ") + ls_street_name1 + new PBString(" ") + ls_type_name1 + new PBString(" ") + ls_locality_name1 + new PBString(" ") + ls_postcode1);
                        lst_request_dets.merit_cust_addr = PBSystemFunctions.Trim(ls_house_number1 + new PBString(" ") + ls_street_name1 + new PBString(" ") + ls_type_name1 + new PBString(" ") + ls_locality_name1 + new PBString(" ") + ls_postcode1);
                    }
                }
                // location_id is also looked up in sr_new_address by address_id, and the same
                // composition is used, writing to merit_loc_addr_det and mert_loc_addr.
                if((bool)(ll_location_id > (PBLong)new PBInt(0)))
                {
                    lv_values = of_select(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " "},
                        new IPBValue[] {ll_location_id},
                        new IPBValue[] {ls_house_number2, ls_house_suffix2, ls_street_name2, ls_type_name2, ls_locality_name2, ls_postcode2, ls_property_no2},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string});
                    ls_house_number2 = (PBString)lv_values[0];
                    ls_house_suffix2 = (PBString)lv_values[1];
                    ls_street_name2 = (PBString)lv_values[2];
                    ls_type_name2 = (PBString)lv_values[3];
                    ls_locality_name2 = (PBString)lv_values[4];
                    ls_postcode2 = (PBString)lv_values[5];
                    ls_property_no2 = (PBString)lv_values[6];
                    if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // A non-blank suffix replaces the house number before the null and empty
                        // handling below.
                        if(!of_isblank(ls_house_suffix2))
                        {
                            ls_house_number2 = ls_house_suffix2;
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number2))
                        {
                            ls_house_number2 = new PBString("");
                        }
                        // When the number is empty this copies the suffix, which by this point is
                        // blank, unless the suffix is null.
                        if((bool)(ls_house_number2 == new PBString("")) && !(bool)PBSystemFunctions.IsNull((PBAny)ls_house_suffix2))
                        {
                            ls_house_number2 = ls_house_suffix2;
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name2))
                        {
                            ls_street_name2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_type_name2))
                        {
                            ls_type_name2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name2))
                        {
                            ls_locality_name2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode2))
                        {
                            ls_postcode2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_property_no2))
                        {
                            ls_property_no2 = new PBString("");
                        }
                        // As with the customer address, only SQLCode 0 appends an entry, and
                        // house_suffix is stored as read.
                        c__address_details lstr_loc_addr = (c__address_details)((PBArray)lst_request_dets.merit_loc_addr_det)[lst_request_dets.merit_loc_addr_det.Extend(1)];
                        lstr_loc_addr.house_number = ls_house_number2;
                        lstr_loc_addr.house_suffix = ls_house_suffix2;
                        lstr_loc_addr.street_name = ls_street_name2;
                        lstr_loc_addr.street_type = ls_type_name2;
                        lstr_loc_addr.locality = ls_locality_name2;
                        lstr_loc_addr.postcode = ls_postcode2;
                        lstr_loc_addr.property_no = ls_property_no2;
                        lstr_loc_addr.ws_message = PBSystemFunctions.Trim(ls_house_number2 + new PBString(" ") + ls_street_name2 + new PBString(" ") + ls_type_name2 + new PBString(" ") + ls_locality_name2 + new PBString(" ") + ls_postcode2);
                        lst_request_dets.mert_loc_addr = PBSystemFunctions.Trim(ls_house_number2 + new PBString(" ") + ls_street_name2 + new PBString(" ") + ls_type_name2 + new PBString(" ") + ls_locality_name2 + new PBString(" ") + ls_postcode2);
                    }
                }
                // A positive facility_id reads the facility row. This select overwrites
                // ls_responsible_code, and the officer lookup below overwrites ls_surname and
                // ls_given_names; those locals were already copied into the result earlier, so
                // responsible_officer, surname and given_names keep the request's values. No
                // SQLCode check is made here, so a facility entry is appended whenever the id is
                // positive.
                if((bool)(ll_facility_id > (PBLong)new PBInt(0)))
                {
                    lv_values = of_select(new string[] {"select facility_name,facility_type,facility_no,facility_desc,address_id,responsible_code     from sr_new_facility    where facility_id = ", " "},
                        new IPBValue[] {ll_facility_id},
                        new IPBValue[] {ls_facility_name, ls_facility_type, ls_facility_no, ls_facility_desc, ll_fac_address_id, ls_responsible_code},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_long, pbtype_string});
                    ls_facility_name = (PBString)lv_values[0];
                    ls_facility_type = (PBString)lv_values[1];
                    ls_facility_no = (PBString)lv_values[2];
                    ls_facility_desc = (PBString)lv_values[3];
                    ll_fac_address_id = (PBLong)lv_values[4];
                    ls_responsible_code = (PBString)lv_values[5];
                    // Name, number and description are made non-null before they are stored;
                    // facility_type is left as read and only decides whether its description is
                    // looked up.
                    if((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_name))
                    {
                        ls_facility_name = new PBString("");
                    }
                    if((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_no))
                    {
                        ls_facility_no = new PBString("");
                    }
                    if((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_desc))
                    {
                        ls_facility_desc = new PBString("");
                    }
                    // facility_type_desc starts as "" so the stored type stays empty when the type
                    // code is blank and no lookup runs.
                    ls_facility_type_desc = new PBString("");
                    if(!of_isblank(ls_facility_type))
                    {
                        // The type code is bound between the two text pieces, and the second piece
                        // adds the fixed code_type filter.
                        lv_values = of_select(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '37' "}, new IPBValue[] {ls_facility_type}, new IPBValue[] {ls_facility_type_desc}, new PBDataType[] {pbtype_string});
                        ls_facility_type_desc = (PBString)lv_values[0];
                    }
                    // officer_name is "" unless a responsible code exists; then it is given names
                    // and surname, trimmed, such as "Ann" and "Lee" giving "Ann Lee".
                    ls_officer_name = new PBString("");
                    if(!of_isblank(ls_responsible_code))
                    {
                        lv_values = of_select(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_responsible_code}, new IPBValue[] {ls_surname, ls_given_names}, new PBDataType[] {pbtype_string, pbtype_string});
                        ls_surname = (PBString)lv_values[0];
                        ls_given_names = (PBString)lv_values[1];
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                        {
                            ls_surname = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                        {
                            ls_given_names = new PBString("");
                        }
                        ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                    }
                    // The facility entry is appended and filled before its address is read; the
                    // address fields are set on the same entry further down.
                    c__facility_list_det lstr_facility = (c__facility_list_det)((PBArray)lst_request_dets.facility_det)[lst_request_dets.facility_det.Extend(1)];
                    lstr_facility.address_id = ll_fac_address_id;
                    lstr_facility.facility_name = ls_facility_name;
                    lstr_facility.facility_type = ls_facility_type_desc;
                    lstr_facility.officer_name = ls_officer_name;
                    lstr_facility.facility_description = ls_facility_desc;
                    lstr_facility.facility_no = ls_facility_no;
                    // These are cleared before reuse because the location lookup above may
                    // have filled them.
                    ls_house_number2 = new PBString("");
                    ls_house_suffix2 = new PBString("");
                    ls_street_name2 = new PBString("");
                    ls_type_name2 = new PBString("");
                    ls_locality_name2 = new PBString("");
                    ls_postcode2 = new PBString("");
                    ls_property_no2 = new PBString("");
                    // The address is read only when the facility's address_id is neither null nor
                    // 0; otherwise every part stays "" from the reset above.
                    if(!(bool)(PBSystemFunctions.IsNull((PBAny)ll_fac_address_id) | ll_fac_address_id == (PBLong)new PBInt(0)))
                    {
                        lv_values = of_select(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " "},
                            new IPBValue[] {ll_fac_address_id},
                            new IPBValue[] {ls_house_number2, ls_house_suffix2, ls_street_name2, ls_type_name2, ls_locality_name2, ls_postcode2, ls_property_no2},
                            new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string});
                        ls_house_number2 = (PBString)lv_values[0];
                        ls_house_suffix2 = (PBString)lv_values[1];
                        ls_street_name2 = (PBString)lv_values[2];
                        ls_type_name2 = (PBString)lv_values[3];
                        ls_locality_name2 = (PBString)lv_values[4];
                        ls_postcode2 = (PBString)lv_values[5];
                        ls_property_no2 = (PBString)lv_values[6];
                        // House suffix and property number are not null-replaced here; the suffix
                        // is checked with of_isblank next, which treats null as blank.
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number2))
                        {
                            ls_house_number2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name2))
                        {
                            ls_street_name2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_type_name2))
                        {
                            ls_type_name2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name2))
                        {
                            ls_locality_name2 = new PBString("");
                        }
                        if((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode2))
                        {
                            ls_postcode2 = new PBString("");
                        }
                    }
                    // full_house_no uses the suffix when it is not blank and the house number
                    // otherwise. For example suffix "" and number "7" give "7"; suffix "7B" gives
                    // "7B".
                    if(of_isblank(ls_house_suffix2))
                    {
                        ls_house_suffix2 = ls_house_number2;
                    }
                    lstr_facility.full_house_no = ls_house_suffix2;
                    lstr_facility.street_name = ls_street_name2;
                    lstr_facility.street_type = ls_type_name2;
                    lstr_facility.locality_name = ls_locality_name2;
                    lstr_facility.postcode = ls_postcode2;
                    // With no facility address every part is "", so facility_address trims down to
                    // "".
                    lst_request_dets.facility_address = PBSystemFunctions.Trim(ls_house_suffix2 + new PBString(" ") + ls_street_name2 + new PBString(" ") + ls_type_name2 + new PBString(" ") + ls_locality_name2 + new PBString(" ") + ls_postcode2);
                }
                // UDFs and attachments are fetched through lnvo_request and cloned before being
                // stored, so the result holds its own copies.
                lstr_udfs = (c__request_udf_list)PBSystemFunctions.PBClone((PBPowerObject)lnvo_request.of_get_udfs(request_id));
                lst_request_dets.udf_dets = (c__request_udf_list)PBSystemFunctions.PBClone((PBPowerObject)lstr_udfs);
                // The service note and service_regular value are read only for a non-blank service
                // code and stored as serv_note and serv_auto_help_notes.
                if(!of_isblank(ls_service_code))
                {
                    lv_values = of_select(new string[] {"select service_note,service_regular     from sr_service_types    where service_code = ", " "}, new IPBValue[] {ls_service_code}, new IPBValue[] {ls_note, ls_auto_help}, new PBDataType[] {pbtype_string, pbtype_string});
                    ls_note = (PBString)lv_values[0];
                    ls_auto_help = (PBString)lv_values[1];
                    lst_request_dets.serv_note = ls_note;
                    lst_request_dets.serv_auto_help_notes = ls_auto_help;
                }
                // Request-type settings need both service and request codes. note and auto_help
                // are cleared first because they still hold the service-level values read just
                // above.
                if(!of_isblank(ls_service_code) & !of_isblank(ls_request_code))
                {
                    ls_auto_help = new PBString("");
                    ls_note = new PBString("");
                    lv_values = of_select(new string[] {"select need_function,priority_code,count_only,request_note,auto_help_ind,name_type,count_ind,allow_no,on_date     from sr_request_types    where service_code = ", "    and request_code = ", " "},
                        new IPBValue[] {ls_service_code, ls_request_code},
                        new IPBValue[] {ls_need_function, ls_priority, ls_count_only, ls_note, ls_auto_help, ls_name_type, ls_count_ind, ll_allow_no, ldt_on_date},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_long, pbtype_datetime});
                    ls_need_function = (PBString)lv_values[0];
                    ls_priority = (PBString)lv_values[1];
                    ls_count_only = (PBString)lv_values[2];
                    ls_note = (PBString)lv_values[3];
                    ls_auto_help = (PBString)lv_values[4];
                    ls_name_type = (PBString)lv_values[5];
                    ls_count_ind = (PBString)lv_values[6];
                    ll_allow_no = (PBLong)lv_values[7];
                    ldt_on_date = (PBDateTime)lv_values[8];
                    lst_request_dets.req_need_function = ls_need_function;
                    lst_request_dets.req_priority = ls_priority;
                    lst_request_dets.req_count_only = ls_count_only;
                    lst_request_dets.req_note = ls_note;
                    lst_request_dets.req_auto_help_notes = ls_auto_help;
                    lst_request_dets.req_name_type = ls_name_type;
                    lst_request_dets.req_count_ind = ls_count_ind;
                    lst_request_dets.req_allowance_no = ll_allow_no;
                    lst_request_dets.req_on_date = ldt_on_date;
                    ls_oi_email_ind = new PBString("");
                    ls_oi_sms_ind = new PBString("");
                    ls_notify_cust = new PBString("N");
                    // The notification row is matched with function_code set to an empty literal,
                    // so this reads the request-level row rather than any function's row.
                    lv_values = of_select(new string[] {"select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = '' "},
                        new IPBValue[] {ls_service_code, ls_request_code},
                        new IPBValue[] {ls_oi_email_ind, ls_oi_sms_ind, ls_oi_email_msg, ls_oi_email_subject, ls_oi_email_doc, ls_oi_sms_msg},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string});
                    ls_oi_email_ind = (PBString)lv_values[0];
                    ls_oi_sms_ind = (PBString)lv_values[1];
                    ls_oi_email_msg = (PBString)lv_values[2];
                    ls_oi_email_subject = (PBString)lv_values[3];
                    ls_oi_email_doc = (PBString)lv_values[4];
                    ls_oi_sms_msg = (PBString)lv_values[5];
                    // Blank indicators become "N"; show_cust_notify is "Y" when either the email
                    // or the SMS indicator is "Y". For example email "N" and SMS "Y" give "Y".
                    if(of_isblank(ls_oi_email_ind))
                    {
                        ls_oi_email_ind = new PBString("N");
                    }
                    if(of_isblank(ls_oi_sms_ind))
                    {
                        ls_oi_sms_ind = new PBString("N");
                    }
                    if((bool)(ls_oi_email_ind == new PBString("Y") | ls_oi_sms_ind == new PBString("Y")))
                    {
                        ls_notify_cust = new PBString("Y");
                    }
                    else
                    {
                        ls_notify_cust = new PBString("N");
                    }
                    lst_request_dets.show_cust_notify = ls_notify_cust;
                    // The four notification texts pass through the base64 helper before they are
                    // stored.
                    lst_request_dets.req_email_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_email_msg);
                    lst_request_dets.req_email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(ls_oi_email_subject);
                    lst_request_dets.req_email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(ls_oi_email_doc);
                    lst_request_dets.req_sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_sms_msg);
                    // The document-save row is also read at request level; a blank rwb_attach_save
                    // defaults to "N", and the EDMS link is stored only as a flag, "Y" when any
                    // link text exists and "N" otherwise.
                    lv_values = of_select(new string[] {"select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = '' "},
                        new IPBValue[] {ls_service_code, ls_request_code},
                        new IPBValue[] {ls_attach_save, ls_edms_link},
                        new PBDataType[] {pbtype_string, pbtype_string});
                    ls_attach_save = (PBString)lv_values[0];
                    ls_edms_link = (PBString)lv_values[1];
                    if(of_isblank(ls_attach_save))
                    {
                        ls_attach_save = new PBString("N");
                    }
                    lst_request_dets.req_auto_save_attach = ls_attach_save;
                    if(!of_isblank(ls_edms_link))
                    {
                        ls_edms_link = new PBString("Y");
                    }
                    else
                    {
                        ls_edms_link = new PBString("N");
                    }
                    lst_request_dets.req_edms_link = ls_edms_link;
                }
                // Function-level settings run only when all three codes are present and come after
                // the request-level block, so show_cust_notify, the four notification texts,
                // req_auto_save_attach and req_edms_link are overwritten by the function-level
                // values.
                if(!of_isblank(ls_service_code) & !of_isblank(ls_request_code) & !of_isblank(ls_function_code))
                {
                    // These slots are cleared and on_date is set to null before the select, so the
                    // request-level values read above are not what they hold going in.
                    ls_priority = new PBString("");
                    ls_count_only = new PBString("");
                    ls_note = new PBString("");
                    ls_auto_help = new PBString("");
                    ls_name_type = new PBString("");
                    ls_count_ind = new PBString("");
                    ll_allow_no = (PBLong)new PBInt(0);
                    ldt_on_date.SetNull();
                    lv_values = of_select(new string[] {"select priority_code,count_only,function_note,auto_help_ind,name_type,count_ind,allow_no,on_date,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "},
                        new IPBValue[] {ls_service_code, ls_request_code, ls_function_code},
                        new IPBValue[] {ls_priority, ls_count_only, ls_note, ls_auto_help, ls_name_type, ls_count_ind, ll_allow_no, ldt_on_date, ls_oride_ind},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_long, pbtype_datetime, pbtype_string});
                    ls_priority = (PBString)lv_values[0];
                    ls_count_only = (PBString)lv_values[1];
                    ls_note = (PBString)lv_values[2];
                    ls_auto_help = (PBString)lv_values[3];
                    ls_name_type = (PBString)lv_values[4];
                    ls_count_ind = (PBString)lv_values[5];
                    ll_allow_no = (PBLong)lv_values[6];
                    ldt_on_date = (PBDateTime)lv_values[7];
                    ls_oride_ind = (PBString)lv_values[8];
                    lst_request_dets.func_priority = ls_priority;
                    lst_request_dets.func_count_only = ls_count_only;
                    lst_request_dets.func_note = ls_note;
                    lst_request_dets.func_auto_help_notes = ls_auto_help;
                    lst_request_dets.func_name_type = ls_name_type;
                    lst_request_dets.func_count_ind = ls_count_ind;
                    lst_request_dets.func_allowance_no = ll_allow_no;
                    lst_request_dets.func_on_date = ldt_on_date;
                    ls_oi_email_ind = new PBString("");
                    ls_oi_sms_ind = new PBString("");
                    ls_notify_cust = new PBString("N");
                    ls_oi_email_msg = new PBString("");
                    ls_oi_email_subject = new PBString("");
                    ls_oi_email_doc = new PBString("");
                    ls_oi_sms_msg = new PBString("");
                    // When oride_ind is "N" the notification and document-save lookups use an
                    // empty function code, matching the request-level rows; any other value uses
                    // the request's own function code.
                    if((bool)(ls_oride_ind == new PBString("N")))
                    {
                        ls_notify_function_code = new PBString("");
                    }
                    else
                    {
                        ls_notify_function_code = ls_function_code;
                    }
                    // This read adds the oc_email_ind and oc_sms_ind indicators to the four read
                    // at request level.
                    lv_values = of_select(new string[] {"select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oc_email_ind,oc_sms_ind     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = ", " "},
                        new IPBValue[] {ls_service_code, ls_request_code, ls_notify_function_code},
                        new IPBValue[] {ls_oi_email_ind, ls_oi_sms_ind, ls_oi_email_msg, ls_oi_email_subject, ls_oi_email_doc, ls_oi_sms_msg, ls_oc_email_ind, ls_oc_sms_ind},
                        new PBDataType[] {pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string, pbtype_string});
                    ls_oi_email_ind = (PBString)lv_values[0];
                    ls_oi_sms_ind = (PBString)lv_values[1];
                    ls_oi_email_msg = (PBString)lv_values[2];
                    ls_oi_email_subject = (PBString)lv_values[3];
                    ls_oi_email_doc = (PBString)lv_values[4];
                    ls_oi_sms_msg = (PBString)lv_values[5];
                    ls_oc_email_ind = (PBString)lv_values[6];
                    ls_oc_sms_ind = (PBString)lv_values[7];
                    // Blank indicators become "N", and any of the four set to "Y" makes
                    // show_cust_notify "Y". For example oi email "N", oi SMS "N", oc email "Y" and
                    // oc SMS blank give "Y".
                    if(of_isblank(ls_oi_email_ind))
                    {
                        ls_oi_email_ind = new PBString("N");
                    }
                    if(of_isblank(ls_oi_sms_ind))
                    {
                        ls_oi_sms_ind = new PBString("N");
                    }
                    if(of_isblank(ls_oc_sms_ind))
                    {
                        ls_oc_sms_ind = new PBString("N");
                    }
                    if(of_isblank(ls_oc_email_ind))
                    {
                        ls_oc_email_ind = new PBString("N");
                    }
                    if((bool)(ls_oi_email_ind == new PBString("Y") | ls_oi_sms_ind == new PBString("Y") | ls_oc_email_ind == new PBString("Y") | ls_oc_sms_ind == new PBString("Y")))
                    {
                        ls_notify_cust = new PBString("Y");
                    }
                    else
                    {
                        ls_notify_cust = new PBString("N");
                    }
                    lst_request_dets.show_cust_notify = ls_notify_cust;
                    lst_request_dets.req_email_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_email_msg);
                    lst_request_dets.req_email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(ls_oi_email_subject);
                    lst_request_dets.req_email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(ls_oi_email_doc);
                    lst_request_dets.req_sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_sms_msg);
                    ls_attach_save = new PBString("");
                    ls_edms_link = new PBString("");
                    // Document-save settings use the function code chosen from oride_ind above;
                    // attach and link are cleared first so request-level values are not carried
                    // in.
                    lv_values = of_select(new string[] {"select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = ", " "},
                        new IPBValue[] {ls_service_code, ls_request_code, ls_notify_function_code},
                        new IPBValue[] {ls_attach_save, ls_edms_link},
                        new PBDataType[] {pbtype_string, pbtype_string});
                    ls_attach_save = (PBString)lv_values[0];
                    ls_edms_link = (PBString)lv_values[1];
                    if(of_isblank(ls_attach_save))
                    {
                        ls_attach_save = new PBString("N");
                    }
                    lst_request_dets.req_auto_save_attach = ls_attach_save;
                    if(!of_isblank(ls_edms_link))
                    {
                        ls_edms_link = new PBString("Y");
                    }
                    else
                    {
                        ls_edms_link = new PBString("N");
                    }
                    lst_request_dets.req_edms_link = ls_edms_link;
                }
                // With no service code neither settings block ran, so show_cust_notify is set to
                // "N" here rather than left at its default.
                if(of_isblank(ls_service_code))
                {
                    lst_request_dets.show_cust_notify = new PBString("N");
                }
                lstr_request_attach_list = (c__attach_list)PBSystemFunctions.PBClone((PBPowerObject)lnvo_request.of_get_attachments(request_id));
                lst_request_dets.web_attach = (c__attach_list)PBSystemFunctions.PBClone((PBPowerObject)lstr_request_attach_list);
            }
            else
            {
                // Reached when the request row read does not return SQLCode 0; the message
                // includes the requested id, for example "Error: Cannot find Unallocated Request
                // 123".
                lst_request_dets.ws_status = (PBLong)new PBInt(-1);
                lst_request_dets.ws_message = new PBString("Error: Cannot find Unallocated Request ") + PBSystemFunctions.String((PBAny)request_id);
            }
            // Pos returns 0 when "database" does not appear in the login message, and only then is
            // PBSQL.Stop called on the application's sqlca. This runs after both the found and
            // not-found branches, but never after a failed login.
            ll_pos = PBSystemFunctions.Pos(ls_desc, new PBString("database"));
            if((bool)(ll_pos == (PBLong)new PBInt(0)))
            {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // The same object is returned on every path; callers tell success from failure by
        // ws_status and ws_message, which this method sets only on a failed login or a missing
        // request row.
        return lst_request_dets;
    }
}
