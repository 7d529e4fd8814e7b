public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Allocates one pending web input row. It reads the sr_web_input row for a_request_id,
    /// validates its codes, fills in defaults, applies the count-only rule and saves the request
    /// through of_save_request. After a save it links the name, address, location and facility
    /// rows, audits a changed request date, renumbers or deletes the web input row and records an
    /// ALLOCATED event. The returned c__request_creation carries ws_status 0 when the save path
    /// succeeds, with any link errors gathered in ws_message. It carries -1 or error_status with a
    /// message when a step stops the allocation.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("allocate_request", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__request_creation allocate_request(Sybase.PowerBuilder.PBLong a_request_id, Sybase.PowerBuilder.PBString allocate_more, Sybase.PowerBuilder.PBString count_only, Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString notify_ins_off, Sybase.PowerBuilder.PBString notify_customer) {
        // Every local starts at the PowerBuilder default value. The ll_ and ls_ locals from
        // ll_request_id through ll_location_id are all filled by the single select on sr_web_input
        // further down.
        Sybase.PowerBuilder.PBLong ll_request_id;
        ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_facility_id;
        ll_facility_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_name_id;
        ll_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_address_id;
        ll_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_location_id;
        ll_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // ll_name_addr_count receives the count of matching sr_name_addrs rows. It decides whether
        // a new name-address pair is inserted. ll_facility_address_id receives the address looked
        // up for the facility.
        Sybase.PowerBuilder.PBLong ll_name_addr_count;
        ll_name_addr_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_facility_address_id;
        ll_facility_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // ll_next_request_id is only filled when allocate_more is "Y". It then becomes the new key
        // of the sr_web_input row.
        Sybase.PowerBuilder.PBLong ll_next_request_id;
        ll_next_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_ref_no;
        ls_ref_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_req_instr;
        ls_req_instr = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_desc_issue;
        ls_desc_issue = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_req_type;
        ls_req_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_data_source;
        ls_data_source = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_received_code;
        ls_received_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_received_by;
        ls_received_by = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_responsible_code;
        ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_status_txt;
        ls_status_txt = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_category_txt;
        ls_category_txt = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_service_code;
        ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request_code;
        ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function_code;
        ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_priority_code;
        ls_priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_centre_code;
        ls_centre_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_notify_cust_ind;
        ls_notify_cust_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pref_title;
        ls_pref_title = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_given_names;
        ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_surname;
        ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_telephone;
        ls_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_work_phone;
        ls_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_mobile_no;
        ls_mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_e_mail;
        ls_e_mail = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_initials;
        ls_initials = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_company;
        ls_company = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_no;
        ls_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_no_suffix;
        ls_house_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_name;
        ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type_name;
        ls_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_name;
        ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_postcode;
        ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_addr_desc;
        ls_addr_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_no1;
        ls_house_no1 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_no_suffix1;
        ls_house_no_suffix1 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_loc_name;
        ls_loc_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_loc_suburb;
        ls_loc_suburb = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_loc_no_desc;
        ls_loc_no_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_cust_x_coord;
        ls_cust_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_cust_y_coord;
        ls_cust_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locn_x_coord;
        ls_locn_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locn_y_coord;
        ls_locn_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_loc_type;
        ls_loc_type = Sybase.PowerBuilder.PBString.DefaultValue;
        // ls_sql_error holds SQLErrText read right after a failed statement. ls_messages collects
        // the link errors that end up in ws_message.
        Sybase.PowerBuilder.PBString ls_sql_error;
        ls_sql_error = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_messages;
        ls_messages = Sybase.PowerBuilder.PBString.DefaultValue;
        // ls_override_ind and ls_count_only carry the function-level and type-level count-only
        // lookups. Those lookups decide whether a count-only allocation is refused.
        Sybase.PowerBuilder.PBString ls_override_ind;
        ls_override_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_count_only;
        ls_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
        // ls_user_centre is fetched from sr_user_options and ls_user_responsible from
        // sr_responsible. Both serve as fallbacks when the web input leaves centre or received_by
        // blank.
        Sybase.PowerBuilder.PBString ls_user_centre;
        ls_user_centre = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_user_responsible;
        ls_user_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
        // ldt_inp_time is later compared with idt_assign_time. A difference writes a REQ.DATE
        // audit entry.
        Sybase.PowerBuilder.PBDateTime ldt_inp_time;
        ldt_inp_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        c__request_creation lstr_result;
        // The result is created through the session so its fields start at their defaults. Every
        // exit path returns this same object, so fields not set on a path keep those defaults.
        lstr_result = (c__request_creation)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
        c__st_rs_event_ret lstr_event;
        // The event structure is only filled and written on the path where the save succeeded.
        lstr_event = (c__st_rs_event_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        c__nvo_web_input lnv_web_input;
        lnv_web_input = null;
        Sybase.PowerBuilder.DB.DBCursor lc_centre;
        lc_centre = null;
        // Sets up the transaction properties before any SQL runs. Every statement below goes
        // through the application's sqlca and reads its SQLCode afterwards.
        this.of_setup_prop_trans();
        // ib_db_save starts true. After of_save_request the method branches on this flag: true
        // leads to the linking steps, anything else to the error result built from error_status
        // and errormessage.
        this.ib_db_save = new Sybase.PowerBuilder.PBBoolean(true);
        // The web input helper is only used near the end to create user-defined fields for the
        // request.
        lnv_web_input = (c__nvo_web_input)this.CreateInstance(typeof(c__nvo_web_input));
        // Each embedded statement in this method has the same shape. The SQL text is split into
        // fragments with one host value between each pair, and those values are repeated as the
        // argument array. There is one DBOutputVarInfo and one PBDataType per selected column, and
        // an output array is seeded with the target variables. PBSQL.Select fills that array, and
        // each value is then read back into its local by a cast.
        Sybase.PowerBuilder.IPBValue[] lv_responsible_out;
        lv_responsible_out = new Sybase.PowerBuilder.IPBValue[1];
        lv_responsible_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_user_responsible;
        System.IntPtr lp_responsible;
        lp_responsible = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        Sybase.PowerBuilder.IPBValue[] lv_centre_out;
        lv_centre_out = null;
        Sybase.PowerBuilder.IPBValue[] lv_function_out;
        lv_function_out = null;
        Sybase.PowerBuilder.IPBValue[] lv_type_out;
        lv_type_out = null;
        Sybase.PowerBuilder.IPBValue[] lv_officer_out;
        lv_officer_out = null;
        Sybase.PowerBuilder.IPBValue[] lv_count_out;
        lv_count_out = null;
        Sybase.PowerBuilder.IPBValue[] lv_facility_out;
        lv_facility_out = null;
        string[] ls_responsible_sql;
        ls_responsible_sql = new string[2];
        // Both sides are upper-cased, so the user_id match ignores case. For example, "abc" finds
        // a row stored as "ABC". The user_id argument is the only host value and goes between the
        // two fragments.
        ls_responsible_sql[0] = "select responsible_code     from sr_responsible    where upper (user_id)= upper (";
        ls_responsible_sql[1] = ")";
        Sybase.PowerBuilder.IPBValue[] lv_responsible_in;
        lv_responsible_in = new Sybase.PowerBuilder.IPBValue[1];
        lv_responsible_in[0] = (Sybase.PowerBuilder.IPBValue)(object)user_id;
        Sybase.PowerBuilder.DB.DBStatement lst_responsible;
        lst_responsible = new Sybase.PowerBuilder.DB.DBStatement(ls_responsible_sql, lv_responsible_in);
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_responsible;
        linfo_responsible = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
        linfo_responsible[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        Sybase.PowerBuilder.DB.DBStatement lst_responsible_select;
        lst_responsible_select = new Sybase.PowerBuilder.DB.DBStatement(lst_responsible, linfo_responsible);
        Sybase.PowerBuilder.IPBValue[] lv_responsible_args;
        lv_responsible_args = new Sybase.PowerBuilder.IPBValue[1];
        lv_responsible_args[0] = (Sybase.PowerBuilder.IPBValue)(object)user_id;
        Sybase.PowerBuilder.PBDataType[] ltype_responsible;
        ltype_responsible = new Sybase.PowerBuilder.PBDataType[1];
        ltype_responsible[0] = Sybase.PowerBuilder.PBDataType.String;
        // SQLCode is not inspected after this lookup. The value read back next is used as the
        // received_by fallback, the creator passed to of_create_udfs and the officer on the event
        // entry.
        Sybase.PowerBuilder.DB.PBSQL.Select(lp_responsible, lst_responsible_select, lv_responsible_args, lv_responsible_out, ltype_responsible, c__traveller.GetCurrentApplication().sqlca);
        ls_user_responsible = (Sybase.PowerBuilder.PBString)(object)lv_responsible_out[0];
        Sybase.PowerBuilder.IPBValue[] lv_web_input_out;
        // There are 48 output slots, and their order must match the column list in the select
        // text. Inserting or removing one entry shifts every later value into the wrong local.
        lv_web_input_out = new Sybase.PowerBuilder.IPBValue[48];
        lv_web_input_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
        lv_web_input_out[1] = (Sybase.PowerBuilder.IPBValue)(object)ldt_inp_time;
        lv_web_input_out[2] = (Sybase.PowerBuilder.IPBValue)(object)ls_ref_no;
        lv_web_input_out[3] = (Sybase.PowerBuilder.IPBValue)(object)ls_req_instr;
        lv_web_input_out[4] = (Sybase.PowerBuilder.IPBValue)(object)ls_desc_issue;
        lv_web_input_out[5] = (Sybase.PowerBuilder.IPBValue)(object)ls_req_type;
        lv_web_input_out[6] = (Sybase.PowerBuilder.IPBValue)(object)ls_data_source;
        lv_web_input_out[7] = (Sybase.PowerBuilder.IPBValue)(object)ls_received_code;
        lv_web_input_out[8] = (Sybase.PowerBuilder.IPBValue)(object)ls_received_by;
        lv_web_input_out[9] = (Sybase.PowerBuilder.IPBValue)(object)ls_centre_code;
        lv_web_input_out[10] = (Sybase.PowerBuilder.IPBValue)(object)ls_responsible_code;
        lv_web_input_out[11] = (Sybase.PowerBuilder.IPBValue)(object)ls_status_txt;
        lv_web_input_out[12] = (Sybase.PowerBuilder.IPBValue)(object)ls_category_txt;
        lv_web_input_out[13] = (Sybase.PowerBuilder.IPBValue)(object)ls_service_code;
        lv_web_input_out[14] = (Sybase.PowerBuilder.IPBValue)(object)ls_request_code;
        lv_web_input_out[15] = (Sybase.PowerBuilder.IPBValue)(object)ls_function_code;
        lv_web_input_out[16] = (Sybase.PowerBuilder.IPBValue)(object)ls_priority_code;
        lv_web_input_out[17] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_id;
        lv_web_input_out[18] = (Sybase.PowerBuilder.IPBValue)(object)ls_notify_cust_ind;
        lv_web_input_out[19] = (Sybase.PowerBuilder.IPBValue)(object)ls_pref_title;
        lv_web_input_out[20] = (Sybase.PowerBuilder.IPBValue)(object)ls_given_names;
        lv_web_input_out[21] = (Sybase.PowerBuilder.IPBValue)(object)ls_surname;
        lv_web_input_out[22] = (Sybase.PowerBuilder.IPBValue)(object)ls_telephone;
        lv_web_input_out[23] = (Sybase.PowerBuilder.IPBValue)(object)ls_work_phone;
        lv_web_input_out[24] = (Sybase.PowerBuilder.IPBValue)(object)ls_mobile_no;
        lv_web_input_out[25] = (Sybase.PowerBuilder.IPBValue)(object)ls_e_mail;
        lv_web_input_out[26] = (Sybase.PowerBuilder.IPBValue)(object)ls_initials;
        lv_web_input_out[27] = (Sybase.PowerBuilder.IPBValue)(object)ls_company;
        lv_web_input_out[28] = (Sybase.PowerBuilder.IPBValue)(object)ls_house_no;
        lv_web_input_out[29] = (Sybase.PowerBuilder.IPBValue)(object)ls_house_no_suffix;
        lv_web_input_out[30] = (Sybase.PowerBuilder.IPBValue)(object)ls_street_name;
        lv_web_input_out[31] = (Sybase.PowerBuilder.IPBValue)(object)ls_type_name;
        lv_web_input_out[32] = (Sybase.PowerBuilder.IPBValue)(object)ls_locality_name;
        lv_web_input_out[33] = (Sybase.PowerBuilder.IPBValue)(object)ls_postcode;
        lv_web_input_out[34] = (Sybase.PowerBuilder.IPBValue)(object)ls_addr_desc;
        lv_web_input_out[35] = (Sybase.PowerBuilder.IPBValue)(object)ls_house_no1;
        lv_web_input_out[36] = (Sybase.PowerBuilder.IPBValue)(object)ls_house_no_suffix1;
        lv_web_input_out[37] = (Sybase.PowerBuilder.IPBValue)(object)ls_loc_name;
        lv_web_input_out[38] = (Sybase.PowerBuilder.IPBValue)(object)ls_loc_type;
        lv_web_input_out[39] = (Sybase.PowerBuilder.IPBValue)(object)ls_loc_suburb;
        lv_web_input_out[40] = (Sybase.PowerBuilder.IPBValue)(object)ls_loc_no_desc;
        lv_web_input_out[41] = (Sybase.PowerBuilder.IPBValue)(object)ls_cust_x_coord;
        lv_web_input_out[42] = (Sybase.PowerBuilder.IPBValue)(object)ls_cust_y_coord;
        lv_web_input_out[43] = (Sybase.PowerBuilder.IPBValue)(object)ls_locn_x_coord;
        lv_web_input_out[44] = (Sybase.PowerBuilder.IPBValue)(object)ls_locn_y_coord;
        lv_web_input_out[45] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_id;
        lv_web_input_out[46] = (Sybase.PowerBuilder.IPBValue)(object)ll_address_id;
        lv_web_input_out[47] = (Sybase.PowerBuilder.IPBValue)(object)ll_location_id;
        System.IntPtr lp_web_input;
        lp_web_input = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] ls_web_input_sql;
        ls_web_input_sql = new string[2];
        // The request id is bound after "request_id =", and the trailing fragment only closes the
        // text. Column initals fills slot 26, which is read into ls_initials.
        ls_web_input_sql[0] = "select request_id,inp_time,ref_no,req_instr,desc_issue,req_type,data_source,received_code,received_by,centre_code,   responsible_code,status_txt,category_txt,service_code,request_code,function_code,priority_code,   facility_id,notify_cust_ind,   pref_title,given_names,surname,telephone,work_phone,mobile_no,e_mail,initals,company,   house_no,house_no_suffix,street_name,type_name,locality_name,postcode,addr_desc,   house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb,loc_no_desc,   cust_x_coord,cust_y_coord,locn_x_coord,locn_y_coord,name_id,address_id,location_id     from sr_web_input    where request_id = ";
        ls_web_input_sql[1] = " ";
        Sybase.PowerBuilder.IPBValue[] lv_web_input_in;
        lv_web_input_in = new Sybase.PowerBuilder.IPBValue[1];
        lv_web_input_in[0] = (Sybase.PowerBuilder.IPBValue)(object)a_request_id;
        Sybase.PowerBuilder.DB.DBStatement lst_web_input;
        lst_web_input = new Sybase.PowerBuilder.DB.DBStatement(ls_web_input_sql, lv_web_input_in);
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_web_input;
        linfo_web_input = new Sybase.PowerBuilder.DB.DBOutputVarInfo[48];
        // One output descriptor per selected column. The count of 48 must stay equal to the
        // columns in the select and the slots in lv_web_input_out.
        for (int li_col = 0; li_col < 48; li_col++) {
            linfo_web_input[li_col] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        }
        Sybase.PowerBuilder.DB.DBStatement lst_web_input_select;
        lst_web_input_select = new Sybase.PowerBuilder.DB.DBStatement(lst_web_input, linfo_web_input);
        Sybase.PowerBuilder.IPBValue[] lv_web_input_args;
        lv_web_input_args = new Sybase.PowerBuilder.IPBValue[1];
        lv_web_input_args[0] = (Sybase.PowerBuilder.IPBValue)(object)a_request_id;
        Sybase.PowerBuilder.PBDataType[] ltype_web_input;
        ltype_web_input = new Sybase.PowerBuilder.PBDataType[48];
        // Every slot defaults to String; the next lines override the slots that hold numbers and a
        // datetime.
        for (int li_col = 0; li_col < 48; li_col++) {
            ltype_web_input[li_col] = Sybase.PowerBuilder.PBDataType.String;
        }
        // Slot 0 request_id, slot 17 facility_id and slots 45 to 47 (name_id, address_id,
        // location_id) are Long, and slot 1 inp_time is DateTime. These indexes must agree with
        // the locals cast back from the same slots below.
        ltype_web_input[0] = Sybase.PowerBuilder.PBDataType.Long;
        ltype_web_input[1] = Sybase.PowerBuilder.PBDataType.DateTime;
        ltype_web_input[17] = Sybase.PowerBuilder.PBDataType.Long;
        ltype_web_input[45] = Sybase.PowerBuilder.PBDataType.Long;
        ltype_web_input[46] = Sybase.PowerBuilder.PBDataType.Long;
        ltype_web_input[47] = Sybase.PowerBuilder.PBDataType.Long;
        // Runs the single-row select against sqlca. Its SQLCode is checked only after all 48
        // values have been copied back.
        Sybase.PowerBuilder.DB.PBSQL.Select(lp_web_input, lst_web_input_select, lv_web_input_args, lv_web_input_out, ltype_web_input, c__traveller.GetCurrentApplication().sqlca);
        // The values are copied back in the same slot order used when seeding the array.
        ll_request_id = (Sybase.PowerBuilder.PBLong)(object)lv_web_input_out[0];
        ldt_inp_time = (Sybase.PowerBuilder.PBDateTime)(object)lv_web_input_out[1];
        ls_ref_no = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[2];
        ls_req_instr = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[3];
        ls_desc_issue = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[4];
        ls_req_type = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[5];
        ls_data_source = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[6];
        ls_received_code = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[7];
        ls_received_by = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[8];
        ls_centre_code = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[9];
        ls_responsible_code = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[10];
        ls_status_txt = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[11];
        ls_category_txt = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[12];
        ls_service_code = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[13];
        ls_request_code = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[14];
        ls_function_code = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[15];
        ls_priority_code = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[16];
        ll_facility_id = (Sybase.PowerBuilder.PBLong)(object)lv_web_input_out[17];
        ls_notify_cust_ind = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[18];
        ls_pref_title = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[19];
        ls_given_names = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[20];
        ls_surname = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[21];
        ls_telephone = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[22];
        ls_work_phone = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[23];
        ls_mobile_no = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[24];
        ls_e_mail = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[25];
        ls_initials = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[26];
        ls_company = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[27];
        ls_house_no = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[28];
        ls_house_no_suffix = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[29];
        ls_street_name = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[30];
        ls_type_name = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[31];
        ls_locality_name = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[32];
        ls_postcode = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[33];
        ls_addr_desc = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[34];
        ls_house_no1 = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[35];
        ls_house_no_suffix1 = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[36];
        ls_loc_name = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[37];
        ls_loc_type = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[38];
        ls_loc_suburb = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[39];
        ls_loc_no_desc = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[40];
        ls_cust_x_coord = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[41];
        ls_cust_y_coord = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[42];
        ls_locn_x_coord = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[43];
        ls_locn_y_coord = (Sybase.PowerBuilder.PBString)(object)lv_web_input_out[44];
        ll_name_id = (Sybase.PowerBuilder.PBLong)(object)lv_web_input_out[45];
        ll_address_id = (Sybase.PowerBuilder.PBLong)(object)lv_web_input_out[46];
        ll_location_id = (Sybase.PowerBuilder.PBLong)(object)lv_web_input_out[47];
        bool bv;
        // In PowerBuilder, SQLCode is 0 on success, 100 when no row was found and -1 on error. Any
        // non-zero value, including a missing sr_web_input row, takes the error branch.
        bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
        if (!bv) {
            // The error text is captured here. This branch does not return early: control falls
            // through to the final return with request_id left at its default value.
            ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            lstr_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
            // The message joins a fixed prefix, the request_id instance field converted by String,
            // and the captured SQL error text.
            lstr_result.ws_message = new Sybase.PowerBuilder.PBString("Error - cannot allocate Request ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_id) + new Sybase.PowerBuilder.PBString(". SQLError: ") + ls_sql_error;
        } else {
            // The service code is passed by reference, so the check can replace it before the
            // count-only lookups and the save use it. A false result ends the allocation at once.
            bv = !(bool)(this.of_check_basics_allocate(ref ls_service_code, ls_request_code, ls_function_code) == new Sybase.PowerBuilder.PBBoolean(false));
            if (!bv) {
                // Validation failure returns request_id 0 and status -1. The message is prefixed
                // to errormessage, which this class keeps for the failed check.
                lstr_result.request_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                lstr_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                lstr_result.ws_message = new Sybase.PowerBuilder.PBString("CRM data validation/check failed - ") + this.errormessage;
                return lstr_result;
            }
            // The request_id instance field takes the web input's id. of_create_udfs later
            // receives this field, while ll_request_id is overwritten with il_req_id after the
            // save.
            request_id = ll_request_id;
            // The cursor reads centre_code from sr_user_options for the web input's responsible
            // code. Only the first fetched row is used.
            string ls_cursor_name = "__DBVARPrefix_c1";
            string[] ls_centre_sql;
            ls_centre_sql = new string[2];
            ls_centre_sql[0] = "select centre_code from sr_user_options where user_id = ";
            ls_centre_sql[1] = " ";
            Sybase.PowerBuilder.IPBValue[] lv_centre_in;
            lv_centre_in = new Sybase.PowerBuilder.IPBValue[1];
            lv_centre_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_responsible_code;
            lc_centre = new Sybase.PowerBuilder.DB.DBCursor(ls_cursor_name, ls_centre_sql, lv_centre_in, c__traveller.GetCurrentApplication().sqlca);
            // Open, one Fetch and Close run back to back, so the cursor is released before the
            // next statement. The fetch status is not checked, and ls_user_centre keeps its
            // default if no row comes back.
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_centre);
            lv_centre_out = new Sybase.PowerBuilder.IPBValue[1];
            lv_centre_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_user_centre;
            System.IntPtr lp_centre;
            lp_centre = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_centre;
            linfo_centre = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            linfo_centre[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            Sybase.PowerBuilder.DB.DBStatement lst_centre_fetch;
            lst_centre_fetch = new Sybase.PowerBuilder.DB.DBStatement(linfo_centre, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
            Sybase.PowerBuilder.PBDataType[] ltype_centre;
            ltype_centre = new Sybase.PowerBuilder.PBDataType[1];
            ltype_centre[0] = Sybase.PowerBuilder.PBDataType.String;
            Sybase.PowerBuilder.DB.PBSQL.Fetch(lp_centre, lc_centre, lst_centre_fetch, ltype_centre, lv_centre_out);
            ls_user_centre = (Sybase.PowerBuilder.PBString)(object)lv_centre_out[0];
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_centre);
            // A null or empty centre code from the web input is replaced by the centre fetched for
            // the responsible code.
            bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_centre_code) | ls_centre_code == new Sybase.PowerBuilder.PBString(""));
            if (!bv) {
                ls_centre_code = ls_user_centre;
            }
            // A null or empty received_by is replaced by the responsible code looked up for the
            // calling user.
            bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_received_by) | ls_received_by == new Sybase.PowerBuilder.PBString(""));
            if (!bv) {
                ls_received_by = ls_user_responsible;
            }
            // A null or empty received code is derived from the data source, compared upper-cased.
            // "d", "D", "doc" or "DOC" give DOCMGMT. Any other value, including null or blank,
            // gives WEB: for example "web" or "X" both end up as WEB.
            bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_received_code) | ls_received_code == new Sybase.PowerBuilder.PBString(""));
            if (!bv) {
                bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_data_source) == new Sybase.PowerBuilder.PBString("D") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_data_source) == new Sybase.PowerBuilder.PBString("DOC"));
                if (!bv) {
                    ls_received_code = new Sybase.PowerBuilder.PBString("DOCMGMT");
                } else {
                    ls_received_code = new Sybase.PowerBuilder.PBString("WEB");
                }
            }
            // Copies the resolved codes, ids and texts into instance fields before of_save_request
            // runs. That call receives only il_req_id as an argument.
            this.istr_service = ls_service_code;
            this.istr_request = ls_request_code;
            this.istr_function = ls_function_code;
            this.istr_priority = ls_priority_code;
            this.il_req_location_id = ll_location_id;
            this.il_req_address_id = ll_address_id;
            this.il_req_name_id = ll_name_id;
            this.rec_by = ls_received_by;
            this.istr_centre = ls_centre_code;
            this.istr_received_via = ls_received_code;
            this.count_only_ind = count_only;
            this.description = ls_desc_issue;
            this.reference = ls_ref_no;
            // The count-only rule is checked only when the caller passes "Y" or "y". Any other
            // value skips the lookups and the possible rejection.
            bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(count_only) == new Sybase.PowerBuilder.PBString("Y"));
            if (!bv) {
                // The override starts as "N". If no function code is given, the function-level
                // lookup is skipped and the type-level lookup below decides.
                ls_override_ind = new Sybase.PowerBuilder.PBString("N");
                // With a function code present, count_only and oride_ind are read for the service,
                // request and function triple.
                bv = !(bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function_code) | ls_function_code == new Sybase.PowerBuilder.PBString(""));
                if (!bv) {
                    lv_function_out = new Sybase.PowerBuilder.IPBValue[2];
                    lv_function_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_count_only;
                    lv_function_out[1] = (Sybase.PowerBuilder.IPBValue)(object)ls_override_ind;
                    System.IntPtr lp_function;
                    lp_function = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_function_sql;
                    ls_function_sql = new string[4];
                    ls_function_sql[0] = "select count_only,oride_ind     from sr_request_fncts    where service_code = ";
                    ls_function_sql[1] = "    and request_code = ";
                    ls_function_sql[2] = "    and function_code = ";
                    ls_function_sql[3] = " ";
                    Sybase.PowerBuilder.IPBValue[] lv_function_in;
                    lv_function_in = new Sybase.PowerBuilder.IPBValue[3];
                    lv_function_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_service_code;
                    lv_function_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ls_request_code;
                    lv_function_in[2] = (Sybase.PowerBuilder.IPBValue)(object)ls_function_code;
                    Sybase.PowerBuilder.DB.DBStatement lst_function;
                    lst_function = new Sybase.PowerBuilder.DB.DBStatement(ls_function_sql, lv_function_in);
                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_function;
                    linfo_function = new Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
                    linfo_function[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                    linfo_function[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                    Sybase.PowerBuilder.DB.DBStatement lst_function_select;
                    lst_function_select = new Sybase.PowerBuilder.DB.DBStatement(lst_function, linfo_function);
                    Sybase.PowerBuilder.IPBValue[] lv_function_args;
                    lv_function_args = new Sybase.PowerBuilder.IPBValue[3];
                    lv_function_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_service_code;
                    lv_function_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ls_request_code;
                    lv_function_args[2] = (Sybase.PowerBuilder.IPBValue)(object)ls_function_code;
                    Sybase.PowerBuilder.PBDataType[] ltype_function;
                    ltype_function = new Sybase.PowerBuilder.PBDataType[2];
                    ltype_function[0] = Sybase.PowerBuilder.PBDataType.String;
                    ltype_function[1] = Sybase.PowerBuilder.PBDataType.String;
                    Sybase.PowerBuilder.DB.PBSQL.Select(lp_function, lst_function_select, lv_function_args, lv_function_out, ltype_function, c__traveller.GetCurrentApplication().sqlca);
                    ls_count_only = (Sybase.PowerBuilder.PBString)(object)lv_function_out[0];
                    ls_override_ind = (Sybase.PowerBuilder.PBString)(object)lv_function_out[1];
                    // A null or empty override from the function row becomes "N". This sends
                    // control to the type-level lookup.
                    bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_override_ind) | ls_override_ind == new Sybase.PowerBuilder.PBString(""));
                    if (!bv) {
                        ls_override_ind = new Sybase.PowerBuilder.PBString("N");
                    }
                }
                // When the override is "N", the type-level count_only for the service and request
                // pair replaces the function-level value. Any other override keeps the function
                // value. For example, a function row ("S","Y") keeps "S" and is refused, while
                // ("S","N") lets the type row decide.
                bv = !(bool)(ls_override_ind == new Sybase.PowerBuilder.PBString("N"));
                if (!bv) {
                    lv_type_out = new Sybase.PowerBuilder.IPBValue[1];
                    lv_type_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_count_only;
                    System.IntPtr lp_type;
                    lp_type = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_type_sql;
                    ls_type_sql = new string[3];
                    ls_type_sql[0] = "select count_only     from sr_request_types    where service_code = ";
                    ls_type_sql[1] = "    and request_code = ";
                    ls_type_sql[2] = " ";
                    Sybase.PowerBuilder.IPBValue[] lv_type_in;
                    lv_type_in = new Sybase.PowerBuilder.IPBValue[2];
                    lv_type_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_service_code;
                    lv_type_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ls_request_code;
                    Sybase.PowerBuilder.DB.DBStatement lst_type;
                    lst_type = new Sybase.PowerBuilder.DB.DBStatement(ls_type_sql, lv_type_in);
                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_type;
                    linfo_type = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                    linfo_type[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                    Sybase.PowerBuilder.DB.DBStatement lst_type_select;
                    lst_type_select = new Sybase.PowerBuilder.DB.DBStatement(lst_type, linfo_type);
                    Sybase.PowerBuilder.IPBValue[] lv_type_args;
                    lv_type_args = new Sybase.PowerBuilder.IPBValue[2];
                    lv_type_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_service_code;
                    lv_type_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ls_request_code;
                    Sybase.PowerBuilder.PBDataType[] ltype_type;
                    ltype_type = new Sybase.PowerBuilder.PBDataType[1];
                    ltype_type[0] = Sybase.PowerBuilder.PBDataType.String;
                    Sybase.PowerBuilder.DB.PBSQL.Select(lp_type, lst_type_select, lv_type_args, lv_type_out, ltype_type, c__traveller.GetCurrentApplication().sqlca);
                    ls_count_only = (Sybase.PowerBuilder.PBString)(object)lv_type_out[0];
                }
                // A count-only value of exactly "S" refuses the allocation with status -1 and
                // returns before of_get_settings and the save run.
                bv = !(bool)(ls_count_only == new Sybase.PowerBuilder.PBString("S"));
                if (!bv) {
                    lstr_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                    lstr_result.ws_message = new Sybase.PowerBuilder.PBString("Error - The request cannot be allocated as Count Only");
                    return lstr_result;
                }
            }
            // Loads the settings before the notification flags are set and the request is saved.
            this.of_get_settings();
            // Only an exact "Y" turns on the insurance officer notice. Unlike count_only, this
            // test is case-sensitive. It then loads insurance_officer from sr_parameters, which is
            // read without a where clause.
            bv = !(bool)(notify_ins_off == new Sybase.PowerBuilder.PBString("Y"));
            if (!bv) {
                this.istr_notify_ins_officer = new Sybase.PowerBuilder.PBString("Y");
                lv_officer_out = new Sybase.PowerBuilder.IPBValue[1];
                lv_officer_out[0] = (Sybase.PowerBuilder.IPBValue)(object)this.istr_ins_officer;
                System.IntPtr lp_officer;
                lp_officer = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                string[] ls_officer_sql;
                ls_officer_sql = new string[1];
                ls_officer_sql[0] = "select insurance_officer     from sr_parameters ";
                Sybase.PowerBuilder.DB.DBStatement lst_officer;
                lst_officer = new Sybase.PowerBuilder.DB.DBStatement(ls_officer_sql, null);
                Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_officer;
                linfo_officer = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                linfo_officer[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                Sybase.PowerBuilder.DB.DBStatement lst_officer_select;
                lst_officer_select = new Sybase.PowerBuilder.DB.DBStatement(lst_officer, linfo_officer);
                Sybase.PowerBuilder.PBDataType[] ltype_officer;
                ltype_officer = new Sybase.PowerBuilder.PBDataType[1];
                ltype_officer[0] = Sybase.PowerBuilder.PBDataType.String;
                // This select has no host values, so null stands in for both the input list and
                // the argument list.
                Sybase.PowerBuilder.DB.PBSQL.Select(lp_officer, lst_officer_select, null, lv_officer_out, ltype_officer, c__traveller.GetCurrentApplication().sqlca);
                this.istr_ins_officer = (Sybase.PowerBuilder.PBString)(object)lv_officer_out[0];
            }
            // A null or empty notify_customer argument is treated as "N" before it is stored in
            // istr_notify_cust.
            bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)notify_customer) | notify_customer == new Sybase.PowerBuilder.PBString(""));
            if (!bv) {
                notify_customer = new Sybase.PowerBuilder.PBString("N");
            }
            this.istr_notify_cust = notify_customer;
            // istr_cancel_oi_notify is set to the opposite of the customer flag: "Y" gives "N",
            // and every other value gives "Y".
            bv = !(bool)(this.istr_notify_cust == new Sybase.PowerBuilder.PBString("Y"));
            if (!bv) {
                this.istr_cancel_oi_notify = new Sybase.PowerBuilder.PBString("N");
            } else {
                this.istr_cancel_oi_notify = new Sybase.PowerBuilder.PBString("Y");
            }
            // Saves the request identified by il_req_id using the instance fields set above. The
            // branch right after reads ib_db_save to decide whether the save path or the error
            // path runs.
            this.of_save_request(this.il_req_id);
            bv = !(bool)(this.ib_db_save == new Sybase.PowerBuilder.PBBoolean(true));
            if (!bv) {
                // ll_zero is the comparison value used to treat a zero id the same as a null id in
                // the link steps below.
                Sybase.PowerBuilder.PBLong ll_zero;
                ll_zero = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                // The customer e-mail uses the notify indicator read from the web input row, not
                // the notify_customer argument. It is sent only when that indicator is "Y" and
                // istr_cnt_only is not "Y".
                bv = !(bool)(ls_notify_cust_ind == new Sybase.PowerBuilder.PBString("Y") & this.istr_cnt_only != new Sybase.PowerBuilder.PBString("Y"));
                if (!bv) {
                    this.of_email_customer(ll_name_id, ll_request_id, this.istr_resp_officer);
                }
                // ls_messages is reset so that each link step below can append its own error line.
                ls_messages = new Sybase.PowerBuilder.PBString("");
                // From here on, ll_request_id holds il_req_id as it stands after the save. The
                // links, the audit entry, the renumber or delete and the event all use this value.
                ll_request_id = this.il_req_id;
                // The success fields are filled before the link steps run. A later link failure
                // therefore only adds text to ws_message and leaves ws_status at 0.
                lstr_result.request_id = ll_request_id;
                lstr_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                lstr_result.ws_message = new Sybase.PowerBuilder.PBString("");
                lstr_result.count_only = this.istr_count_only;
                lstr_result.sms_sent = this.ib_sms_sent;
                lstr_result.email_sent = this.ib_email_sent;
                lstr_result.sms_message = this.istr_sms_msg;
                lstr_result.email_message = this.istr_email_msg;
                // User-defined fields are created for the request_id instance field set from the
                // web input, with the caller's responsible code.
                lnv_web_input.of_create_udfs(request_id, ls_user_responsible);
                // AutoCommit is off, so each insert below is committed or rolled back on its own.
                // A failing link does not undo links already committed.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                // The name link runs only for a non-null, non-zero name_id and uses the default
                // name type in istr_def_ntype.
                bv = !(bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_name_id) | ll_name_id == ll_zero);
                if (!bv) {
                    System.IntPtr lp_req_name;
                    lp_req_name = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_req_name_sql;
                    ls_req_name_sql = new string[4];
                    ls_req_name_sql[0] = "insert into sr_req_names (request_id,name_id,name_type)   values (";
                    ls_req_name_sql[1] = ",";
                    ls_req_name_sql[2] = ",";
                    ls_req_name_sql[3] = ")";
                    Sybase.PowerBuilder.IPBValue[] lv_req_name_in;
                    lv_req_name_in = new Sybase.PowerBuilder.IPBValue[3];
                    lv_req_name_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_name_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_id;
                    lv_req_name_in[2] = (Sybase.PowerBuilder.IPBValue)(object)this.istr_def_ntype;
                    Sybase.PowerBuilder.DB.DBStatement lst_req_name;
                    lst_req_name = new Sybase.PowerBuilder.DB.DBStatement(ls_req_name_sql, lv_req_name_in);
                    Sybase.PowerBuilder.IPBValue[] lv_req_name_args;
                    lv_req_name_args = new Sybase.PowerBuilder.IPBValue[3];
                    lv_req_name_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_name_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_id;
                    lv_req_name_args[2] = (Sybase.PowerBuilder.IPBValue)(object)this.istr_def_ntype;
                    Sybase.PowerBuilder.DB.PBSQL.Insert(lp_req_name, lst_req_name, lv_req_name_args, c__traveller.GetCurrentApplication().sqlca);
                    bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
                    if (!bv) {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    } else {
                        // SQLErrText is read before the rollback, because the rollback itself
                        // updates sqlca. This first message is assigned rather than appended, and
                        // it ends with a CRLF so later errors start on a new line.
                        ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        ls_messages = new Sybase.PowerBuilder.PBString("Error linking name to the request. SQL Error - ") + ls_sql_error + new Sybase.PowerBuilder.PBString("\r\n");
                    }
                }
                // The address link runs for a non-null, non-zero address_id. It stores the default
                // address type, the web input's address description and the fixed class 'A'.
                bv = !(bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_address_id) | ll_address_id == ll_zero);
                if (!bv) {
                    System.IntPtr lp_req_addr;
                    lp_req_addr = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_req_addr_sql;
                    ls_req_addr_sql = new string[5];
                    ls_req_addr_sql[0] = "insert into sr_req_addrs (request_id,address_id,address_type,addr_description,address_class)   values (";
                    ls_req_addr_sql[1] = ",";
                    ls_req_addr_sql[2] = ",";
                    ls_req_addr_sql[3] = ",";
                    ls_req_addr_sql[4] = ",'A')";
                    Sybase.PowerBuilder.IPBValue[] lv_req_addr_in;
                    lv_req_addr_in = new Sybase.PowerBuilder.IPBValue[4];
                    lv_req_addr_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_addr_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_address_id;
                    lv_req_addr_in[2] = (Sybase.PowerBuilder.IPBValue)(object)this.istr_def_atype;
                    lv_req_addr_in[3] = (Sybase.PowerBuilder.IPBValue)(object)ls_addr_desc;
                    Sybase.PowerBuilder.DB.DBStatement lst_req_addr;
                    lst_req_addr = new Sybase.PowerBuilder.DB.DBStatement(ls_req_addr_sql, lv_req_addr_in);
                    Sybase.PowerBuilder.IPBValue[] lv_req_addr_args;
                    lv_req_addr_args = new Sybase.PowerBuilder.IPBValue[4];
                    lv_req_addr_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_addr_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_address_id;
                    lv_req_addr_args[2] = (Sybase.PowerBuilder.IPBValue)(object)this.istr_def_atype;
                    lv_req_addr_args[3] = (Sybase.PowerBuilder.IPBValue)(object)ls_addr_desc;
                    Sybase.PowerBuilder.DB.PBSQL.Insert(lp_req_addr, lst_req_addr, lv_req_addr_args, c__traveller.GetCurrentApplication().sqlca);
                    bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
                    if (!bv) {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    } else {
                        ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        ls_messages += new Sybase.PowerBuilder.PBString("Error linking customer address to the request. SQL Error: ") + ls_sql_error + new Sybase.PowerBuilder.PBString("\r\n");
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    // Only when both a name and an address are given, the method checks whether
                    // that pair is already recorded in sr_name_addrs. The check runs even if the
                    // address link just failed.
                    bv = !(bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_name_id) | ll_name_id == ll_zero);
                    if (!bv) {
                        lv_count_out = new Sybase.PowerBuilder.IPBValue[1];
                        lv_count_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_addr_count;
                        System.IntPtr lp_count;
                        lp_count = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        string[] ls_count_sql;
                        ls_count_sql = new string[3];
                        ls_count_sql[0] = "select count (name_id)    from sr_name_addrs    where name_id = ";
                        ls_count_sql[1] = "    and address_id = ";
                        ls_count_sql[2] = " ";
                        Sybase.PowerBuilder.IPBValue[] lv_count_in;
                        lv_count_in = new Sybase.PowerBuilder.IPBValue[2];
                        lv_count_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_id;
                        lv_count_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_address_id;
                        Sybase.PowerBuilder.DB.DBStatement lst_count;
                        lst_count = new Sybase.PowerBuilder.DB.DBStatement(ls_count_sql, lv_count_in);
                        Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_count;
                        linfo_count = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                        linfo_count[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                        Sybase.PowerBuilder.DB.DBStatement lst_count_select;
                        lst_count_select = new Sybase.PowerBuilder.DB.DBStatement(lst_count, linfo_count);
                        Sybase.PowerBuilder.IPBValue[] lv_count_args;
                        lv_count_args = new Sybase.PowerBuilder.IPBValue[2];
                        lv_count_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_id;
                        lv_count_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_address_id;
                        Sybase.PowerBuilder.PBDataType[] ltype_count;
                        ltype_count = new Sybase.PowerBuilder.PBDataType[1];
                        ltype_count[0] = Sybase.PowerBuilder.PBDataType.Long;
                        // The count query's SQLCode is not checked. A count of 0 inserts the pair;
                        // a count of 1 or more leaves sr_name_addrs unchanged, so repeated
                        // allocations do not add duplicates.
                        Sybase.PowerBuilder.DB.PBSQL.Select(lp_count, lst_count_select, lv_count_args, lv_count_out, ltype_count, c__traveller.GetCurrentApplication().sqlca);
                        ll_name_addr_count = (Sybase.PowerBuilder.PBLong)(object)lv_count_out[0];
                        bv = !(bool)(ll_name_addr_count == ll_zero);
                        if (!bv) {
                            System.IntPtr lp_name_addr;
                            lp_name_addr = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                            string[] ls_name_addr_sql;
                            ls_name_addr_sql = new string[3];
                            ls_name_addr_sql[0] = "insert into sr_name_addrs (name_id,address_id)   values (";
                            ls_name_addr_sql[1] = ",";
                            ls_name_addr_sql[2] = ")";
                            Sybase.PowerBuilder.IPBValue[] lv_name_addr_in;
                            lv_name_addr_in = new Sybase.PowerBuilder.IPBValue[2];
                            lv_name_addr_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_id;
                            lv_name_addr_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_address_id;
                            Sybase.PowerBuilder.DB.DBStatement lst_name_addr;
                            lst_name_addr = new Sybase.PowerBuilder.DB.DBStatement(ls_name_addr_sql, lv_name_addr_in);
                            Sybase.PowerBuilder.IPBValue[] lv_name_addr_args;
                            lv_name_addr_args = new Sybase.PowerBuilder.IPBValue[2];
                            lv_name_addr_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_name_id;
                            lv_name_addr_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_address_id;
                            Sybase.PowerBuilder.DB.PBSQL.Insert(lp_name_addr, lst_name_addr, lv_name_addr_args, c__traveller.GetCurrentApplication().sqlca);
                            bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
                            if (!bv) {
                                Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            } else {
                                ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                                ls_messages += new Sybase.PowerBuilder.PBString("Error linking customer name and adress. SQL Error: ") + ls_sql_error + new Sybase.PowerBuilder.PBString("\r\n");
                                Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                    }
                }
                // The location is stored in the same sr_req_addrs table as the address, with
                // location_id as address_id. It uses the default location type, the location
                // number description and class 'A'.
                bv = !(bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_location_id) | ll_location_id == ll_zero);
                if (!bv) {
                    System.IntPtr lp_req_loc;
                    lp_req_loc = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_req_loc_sql;
                    ls_req_loc_sql = new string[5];
                    ls_req_loc_sql[0] = "insert into sr_req_addrs (request_id,address_id,address_type,addr_description,address_class)   values (";
                    ls_req_loc_sql[1] = ",";
                    ls_req_loc_sql[2] = ",";
                    ls_req_loc_sql[3] = ",";
                    ls_req_loc_sql[4] = ",'A')";
                    Sybase.PowerBuilder.IPBValue[] lv_req_loc_in;
                    lv_req_loc_in = new Sybase.PowerBuilder.IPBValue[4];
                    lv_req_loc_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_loc_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_location_id;
                    lv_req_loc_in[2] = (Sybase.PowerBuilder.IPBValue)(object)this.istr_def_ltype;
                    lv_req_loc_in[3] = (Sybase.PowerBuilder.IPBValue)(object)ls_loc_no_desc;
                    Sybase.PowerBuilder.DB.DBStatement lst_req_loc;
                    lst_req_loc = new Sybase.PowerBuilder.DB.DBStatement(ls_req_loc_sql, lv_req_loc_in);
                    Sybase.PowerBuilder.IPBValue[] lv_req_loc_args;
                    lv_req_loc_args = new Sybase.PowerBuilder.IPBValue[4];
                    lv_req_loc_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_loc_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_location_id;
                    lv_req_loc_args[2] = (Sybase.PowerBuilder.IPBValue)(object)this.istr_def_ltype;
                    lv_req_loc_args[3] = (Sybase.PowerBuilder.IPBValue)(object)ls_loc_no_desc;
                    Sybase.PowerBuilder.DB.PBSQL.Insert(lp_req_loc, lst_req_loc, lv_req_loc_args, c__traveller.GetCurrentApplication().sqlca);
                    bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
                    if (!bv) {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    } else {
                        ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        ls_messages += new Sybase.PowerBuilder.PBString("Error linking location address to the request. SQL Error: ") + ls_sql_error + new Sybase.PowerBuilder.PBString("\r\n");
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                // For a non-null, non-zero facility id, the facility's address is read from
                // sr_new_facility. The request-facility row is then inserted with rel_no fixed at
                // 1.
                bv = !(bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_facility_id) | ll_facility_id == ll_zero);
                if (!bv) {
                    lv_facility_out = new Sybase.PowerBuilder.IPBValue[1];
                    lv_facility_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_address_id;
                    System.IntPtr lp_facility;
                    lp_facility = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_facility_sql;
                    ls_facility_sql = new string[2];
                    ls_facility_sql[0] = "select address_id     from sr_new_facility    where facility_id = ";
                    ls_facility_sql[1] = " ";
                    Sybase.PowerBuilder.IPBValue[] lv_facility_in;
                    lv_facility_in = new Sybase.PowerBuilder.IPBValue[1];
                    lv_facility_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_id;
                    Sybase.PowerBuilder.DB.DBStatement lst_facility;
                    lst_facility = new Sybase.PowerBuilder.DB.DBStatement(ls_facility_sql, lv_facility_in);
                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] linfo_facility;
                    linfo_facility = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                    linfo_facility[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                    Sybase.PowerBuilder.DB.DBStatement lst_facility_select;
                    lst_facility_select = new Sybase.PowerBuilder.DB.DBStatement(lst_facility, linfo_facility);
                    Sybase.PowerBuilder.IPBValue[] lv_facility_args;
                    lv_facility_args = new Sybase.PowerBuilder.IPBValue[1];
                    lv_facility_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_id;
                    Sybase.PowerBuilder.PBDataType[] ltype_facility;
                    ltype_facility = new Sybase.PowerBuilder.PBDataType[1];
                    ltype_facility[0] = Sybase.PowerBuilder.PBDataType.Long;
                    Sybase.PowerBuilder.DB.PBSQL.Select(lp_facility, lst_facility_select, lv_facility_args, lv_facility_out, ltype_facility, c__traveller.GetCurrentApplication().sqlca);
                    ll_facility_address_id = (Sybase.PowerBuilder.PBLong)(object)lv_facility_out[0];
                    // AutoCommit is set to false again; it already holds that value from the
                    // earlier assignment.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                    System.IntPtr lp_req_facility;
                    lp_req_facility = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_req_facility_sql;
                    ls_req_facility_sql = new string[4];
                    ls_req_facility_sql[0] = "insert into sr_req_facilities (request_id,facility_id,rel_no,address_id)   values (";
                    ls_req_facility_sql[1] = ",";
                    ls_req_facility_sql[2] = ",1,";
                    ls_req_facility_sql[3] = ")";
                    Sybase.PowerBuilder.IPBValue[] lv_req_facility_in;
                    lv_req_facility_in = new Sybase.PowerBuilder.IPBValue[3];
                    lv_req_facility_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_facility_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_id;
                    lv_req_facility_in[2] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_address_id;
                    Sybase.PowerBuilder.DB.DBStatement lst_req_facility;
                    lst_req_facility = new Sybase.PowerBuilder.DB.DBStatement(ls_req_facility_sql, lv_req_facility_in);
                    Sybase.PowerBuilder.IPBValue[] lv_req_facility_args;
                    lv_req_facility_args = new Sybase.PowerBuilder.IPBValue[3];
                    lv_req_facility_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    lv_req_facility_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_id;
                    lv_req_facility_args[2] = (Sybase.PowerBuilder.IPBValue)(object)ll_facility_address_id;
                    Sybase.PowerBuilder.DB.PBSQL.Insert(lp_req_facility, lst_req_facility, lv_req_facility_args, c__traveller.GetCurrentApplication().sqlca);
                    bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
                    // A failed facility insert is rolled back without adding a line to
                    // ls_messages, so it does not show in ws_message.
                    if (!bv) {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    } else {
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                // An audit entry is written when idt_assign_time differs from the web input time.
                // Both values are formatted as dd-mmm-yyyy, so times that differ only within the
                // same day still write an entry whose old and new texts read the same.
                bv = !(bool)(this.idt_assign_time != ldt_inp_time);
                if (!bv) {
                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new Sybase.PowerBuilder.PBString("REQUEST"), new Sybase.PowerBuilder.PBString("ALLOCATION"), new Sybase.PowerBuilder.PBString("REQ.DATE"), new Sybase.PowerBuilder.PBString("M"), Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_request_id), Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ldt_inp_time, new Sybase.PowerBuilder.PBString("dd-mmm-yyyy")), Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)this.idt_assign_time, new Sybase.PowerBuilder.PBString("dd-mmm-yyyy")));
                }
                // Only an exact "Y" keeps the web input row for another allocation. Any other
                // value deletes it.
                bv = !(bool)(allocate_more == new Sybase.PowerBuilder.PBString("Y"));
                if (!bv) {
                    // A new number is taken and the sr_web_input row is rekeyed to it. On success
                    // the caller receives that new number as request_id, so it can allocate again;
                    // on failure the allocated id is returned with an error line.
                    ll_next_request_id = c__f_rs_set_next_no.f_rs_set_next_no();
                    System.IntPtr lp_renumber;
                    lp_renumber = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_renumber_sql;
                    ls_renumber_sql = new string[3];
                    ls_renumber_sql[0] = "update sr_web_input    set request_id = ";
                    ls_renumber_sql[1] = "    where request_id = ";
                    ls_renumber_sql[2] = " ";
                    Sybase.PowerBuilder.IPBValue[] lv_renumber_in;
                    lv_renumber_in = new Sybase.PowerBuilder.IPBValue[2];
                    lv_renumber_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_next_request_id;
                    lv_renumber_in[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    Sybase.PowerBuilder.DB.DBStatement lst_renumber;
                    lst_renumber = new Sybase.PowerBuilder.DB.DBStatement(ls_renumber_sql, lv_renumber_in);
                    Sybase.PowerBuilder.IPBValue[] lv_renumber_args;
                    lv_renumber_args = new Sybase.PowerBuilder.IPBValue[2];
                    lv_renumber_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_next_request_id;
                    lv_renumber_args[1] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    Sybase.PowerBuilder.DB.PBSQL.Update(lp_renumber, lst_renumber, lv_renumber_args, c__traveller.GetCurrentApplication().sqlca);
                    bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
                    if (!bv) {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        lstr_result.request_id = ll_next_request_id;
                    } else {
                        ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        ls_messages += new Sybase.PowerBuilder.PBString("Error creating new allocation entry. SQL Error: ") + ls_sql_error;
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        lstr_result.request_id = ll_request_id;
                    }
                } else {
                    // Without allocate_more, the web input row is removed. A failed delete adds a
                    // message, but this branch issues no rollback.
                    System.IntPtr lp_remove;
                    lp_remove = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] ls_remove_sql;
                    ls_remove_sql = new string[2];
                    ls_remove_sql[0] = "delete from sr_web_input where request_id = ";
                    ls_remove_sql[1] = " ";
                    Sybase.PowerBuilder.IPBValue[] lv_remove_in;
                    lv_remove_in = new Sybase.PowerBuilder.IPBValue[1];
                    lv_remove_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    Sybase.PowerBuilder.DB.DBStatement lst_remove;
                    lst_remove = new Sybase.PowerBuilder.DB.DBStatement(ls_remove_sql, lv_remove_in);
                    Sybase.PowerBuilder.IPBValue[] lv_remove_args;
                    lv_remove_args = new Sybase.PowerBuilder.IPBValue[1];
                    lv_remove_args[0] = (Sybase.PowerBuilder.IPBValue)(object)ll_request_id;
                    Sybase.PowerBuilder.DB.PBSQL.Delete(lp_remove, lst_remove, lv_remove_args, c__traveller.GetCurrentApplication().sqlca);
                    bv = !(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
                    if (!bv) {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    } else {
                        ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        ls_messages += new Sybase.PowerBuilder.PBString("Error removing allocation entry. Request has already been allocated. SQL Error: ") + ls_sql_error;
                    }
                }
                // The ALLOCATED event is recorded with the allocated id converted to decimal and
                // the caller's responsible code as officer. It is written whether or not any link
                // step failed.
                lstr_event.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)ll_request_id);
                lstr_event.s_class = new Sybase.PowerBuilder.PBString("R");
                lstr_event.s_type = new Sybase.PowerBuilder.PBString("ALLOCATED");
                lstr_event.s_desc = new Sybase.PowerBuilder.PBString("Request has been allocated");
                lstr_event.s_officer = ls_user_responsible;
                c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
                // ws_message is replaced only when the collected text is non-blank after Trim. For
                // example, a failed address link and a failed location link give two
                // CRLF-terminated lines while ws_status stays 0.
                bv = !(bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_messages) != new Sybase.PowerBuilder.PBString(""));
                if (!bv) {
                    lstr_result.ws_message = ls_messages;
                }
            } else {
                // A failed save reports request_id 0, with the status and message taken from
                // error_status and errormessage.
                ll_request_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                lstr_result.request_id = ll_request_id;
                lstr_result.ws_status = (Sybase.PowerBuilder.PBLong)this.error_status;
                lstr_result.ws_message = this.errormessage;
            }
        }
        // This single return serves the SQL error path from the first select and both outcomes of
        // the save. Only the validation and count-only refusals return earlier.
        return lstr_result;
    }
}
