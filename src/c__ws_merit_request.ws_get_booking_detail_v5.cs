public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{

    /// <summary>
    /// Answers a booking-availability request. After the login check it takes the address from
    /// sr_new_address or from the parts passed in. It then resolves area, sub-area and provider,
    /// and picks a daily booking cap and calendar rules through a chain of fallback tables. From
    /// there it walks forward day by day from the start date to build up to 30 booking entries with
    /// booked and available counts and any suspension or stop. The returned c__booking_list carries
    /// those entries plus header fields. Every query goes through the application's shared sqlca.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_booking_detail_v5", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__booking_list ws_get_booking_detail_v5(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBLong address_id, Sybase.PowerBuilder.PBString house_number, Sybase.PowerBuilder.PBString house_suffix, Sybase.PowerBuilder.PBString street_name, Sybase.PowerBuilder.PBString street_type, Sybase.PowerBuilder.PBString locality_name, Sybase.PowerBuilder.PBDateTime start_datetime) {
        #region "Locals"

        Sybase.PowerBuilder.PBLong ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Daily booking cap. It stays 0 until a lookup in sr_service_area, sr_request_fncts,
        // sr_request_types or sr_service_types yields a nonzero value, and the later lookups run
        // only while it is still 0. A value below 1 at the end gives 999999 places per day.
        Sybase.PowerBuilder.PBLong li_max_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Cap read from sr_request_fncts. It replaces li_max_no only when that row's oride_ind is
        // "Y".
        Sybase.PowerBuilder.PBLong li_max_no1 = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_Row = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Number of non-cancelled requests already booked on the day being checked.
        Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Drives the suspension fetch loop. A value of 0 keeps fetching. The nonzero SQLCode of an
        // exhausted or failed fetch, or the value 1 set after a match, ends it.
        Sybase.PowerBuilder.PBLong li_num = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Places left on the current day. It is forced to 0 on a suspended day and set to 999999
        // when there is no cap. Otherwise it is the cap minus the booked count, never below 0.
        Sybase.PowerBuilder.PBLong li_sr_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Numeric form of the house number, passed to f_rs_serv_area. It is taken before
        // ls_addr_house_no may be overwritten by the suffix.
        Sybase.PowerBuilder.PBInt li_addr_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt li_norm_hrs = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt li_norm_days = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString ls_ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_srf_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_full_addd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_addr_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_area = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sub_area = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_provider = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_provider_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fnct_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fnct_oride_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_include_sat = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_include_sun = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_include_hols = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_include_shols = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_cal_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_susp_function = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_comments = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_service_stopped = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_day_reason = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_reason = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_response = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_next_weekend = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_area_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sub_area_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_fnct_flag = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // Set per day when a matching suspension row is found. It alone decides whether
        // li_sr_count is recomputed for that day or left at 0.
        Sybase.PowerBuilder.PBBoolean lb_suspended = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ld_str_date_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // Seed for each call to f_rs_calc_resp_day; the result of one pass becomes the seed of the
        // next.
        Sybase.PowerBuilder.PBDateTime ld_next_day = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // Date currently being checked. It is updated only after the loop's break test, so during
        // that test it still holds the previous day.
        Sybase.PowerBuilder.PBDate ld_check_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        c__login_result lst_login_result;
        lst_login_result = ((c__login_result)(((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result))));
        c__booking_list lst_booking_list;
        // The list instance returned on both paths. After a failed login only its status and
        // message are set.
        lst_booking_list = ((c__booking_list)(((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__booking_list))));
        c__st_rs_area_prov lst_area_prov;
        lst_area_prov = ((c__st_rs_area_prov)(((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov))));
        Sybase.PowerBuilder.DB.DBCursor lc_check;
        // Cursor over suspension rows, rebuilt for each day of the walk.
        lc_check = null;
        #endregion
        // The login result is cloned from f_check_login. Its validated flag picks the branch, and
        // ws_message feeds both the failure reply and the final "database" test.
        lst_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_fnct_flag = lst_login_result.validated;
        ll_status = lst_login_result.ws_status;
        ls_ws_message = lst_login_result.ws_message;
        // On a failed login the reply gets status -1 and the login's message. No query runs here,
        // booking_dets gets no entries and PBSQL.Stop is not called.
        if ((bool)(lb_fnct_flag == new Sybase.PowerBuilder.PBBoolean(false))) {
            lst_booking_list.ws_status = new Sybase.PowerBuilder.PBLong(-1);
            lst_booking_list.ws_message = ls_ws_message;
        }
        else {
            ld_str_date_time = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Today());
            // Description text for the service, request and function codes; it is written to
            // service_request_function at the end.
            ls_srf_desc = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
            // A positive address_id selects the stored address. An id of 0 or a negative id falls
            // through to the parts passed in.
            if ((bool)(address_id > new Sybase.PowerBuilder.PBLong(0))) {
                // Output slots in the same order as the select columns. house_number lands in
                // ls_addr_house_no and house_no_suffix in ls_house_no, so ls_house_no holds the
                // suffix, not the number.
                Sybase.PowerBuilder.IPBValue[] lv_address = new Sybase.PowerBuilder.IPBValue[] {
                    ls_addr_house_no, 
                    ls_house_no, 
                    ls_street_name, 
                    ls_street_type, 
                    ls_locality_name};
                // Reads the five parts of the stored address by its id, all as text.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    address_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    address_id}, lv_address, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                // The results arrive in the lv_address slots, and each local is read back from its
                // slot. The same read-back pattern follows every select below.
                ls_addr_house_no = (Sybase.PowerBuilder.PBString)lv_address[0];
                ls_house_no = (Sybase.PowerBuilder.PBString)lv_address[1];
                ls_street_name = (Sybase.PowerBuilder.PBString)lv_address[2];
                ls_street_type = (Sybase.PowerBuilder.PBString)lv_address[3];
                ls_locality_name = (Sybase.PowerBuilder.PBString)lv_address[4];
            }
            else {
                // The typed parts use the same mapping as the stored ones: house_suffix goes to
                // ls_house_no.
                ls_addr_house_no = house_number;
                ls_house_no = house_suffix;
                ls_street_name = street_name;
                ls_street_type = street_type;
                ls_locality_name = locality_name;
            }
            // Null parts become empty text. In PowerBuilder a null operand makes a whole
            // concatenation null, and a null never compares equal to "" in the empty-address test.
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_addr_house_no)) {
                ls_addr_house_no = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_house_no)) {
                ls_house_no = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_street_name)) {
                ls_street_name = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_street_type)) {
                ls_street_type = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_locality_name)) {
                ls_locality_name = new Sybase.PowerBuilder.PBString("");
            }
            // Converted before the suffix overwrite below, so li_addr_no keeps the number (for
            // example "12" gives 12) while ls_addr_house_no may end up holding the suffix.
            li_addr_no = Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)ls_addr_house_no);
            // A non-empty suffix replaces the house-number text in the display address. With
            // number "12" and suffix "B", the address starts "B " while li_addr_no stays 12.
            if ((bool)(ls_house_no != new Sybase.PowerBuilder.PBString(""))) {
                ls_addr_house_no = ls_house_no;
            }
            // Only a zero id with every part empty skips area resolution. Area and provider are
            // then null, the address text and the area and provider names are not built, and the
            // sr_service_area step is skipped, so the cap comes from the later fallbacks. A
            // negative id with empty parts still takes the other branch.
            if ((bool)(address_id == new Sybase.PowerBuilder.PBLong(0) & ls_addr_house_no == new Sybase.PowerBuilder.PBString("") & ls_street_name == new Sybase.PowerBuilder.PBString("") & ls_street_type == new Sybase.PowerBuilder.PBString("") & ls_locality_name == new Sybase.PowerBuilder.PBString(""))) {
                ls_provider.SetNull();
                ls_area.SetNull();
            }
            else {
                // Trim strips only the ends, so an empty middle part leaves a double space. The
                // parts "12", "High", "" and "Town" give "12 High  Town".
                ls_full_addd = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_addr_house_no + new Sybase.PowerBuilder.PBString(" ") + ls_street_name + new Sybase.PowerBuilder.PBString(" ") + ls_street_type + new Sybase.PowerBuilder.PBString(" ") + ls_locality_name);
                Sybase.PowerBuilder.IPBValue[] lv_street_code = new Sybase.PowerBuilder.IPBValue[] {
                    ls_street_code};
                // Street, street type and locality names are matched case-insensitively, with
                // upper() on both sides, to get their codes.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select street_code     from sr_unique_street    where upper (street_name)= upper (", 
                    ")"}, new Sybase.PowerBuilder.IPBValue[] {
                    ls_street_name}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    ls_street_name}, lv_street_code, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_street_code = (Sybase.PowerBuilder.PBString)lv_street_code[0];
                Sybase.PowerBuilder.IPBValue[] lv_type_code = new Sybase.PowerBuilder.IPBValue[] {
                    ls_type_code};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select type_code     from sr_street_type    where upper (type_name)= upper (", 
                    ")"}, new Sybase.PowerBuilder.IPBValue[] {
                    ls_street_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    ls_street_type}, lv_type_code, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_type_code = (Sybase.PowerBuilder.PBString)lv_type_code[0];
                Sybase.PowerBuilder.IPBValue[] lv_locality_code = new Sybase.PowerBuilder.IPBValue[] {
                    ls_locality_code};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select locality_code     from sr_locality    where upper (locality_name)= upper (", 
                    ")"}, new Sybase.PowerBuilder.IPBValue[] {
                    ls_locality_name}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    ls_locality_name}, lv_locality_code, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_locality_code = (Sybase.PowerBuilder.PBString)lv_locality_code[0];
                // f_rs_serv_area gets the numeric house number, the three codes, and the service,
                // request and function codes. Its result is cloned, and only area, sub-area and
                // provider are read from it.
                lst_area_prov = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_serv_area.f_rs_serv_area(li_addr_no, ls_street_code, ls_type_code, ls_locality_code, service_code, request_code, function_code));
                ls_area = lst_area_prov.s_area;
                ls_sub_area = lst_area_prov.s_subarea;
                ls_provider = lst_area_prov.s_provider;
                // The area name is read only for a non-null, non-empty area code. The sub-area
                // name is read only inside that branch, so a sub-area without an area gets no
                // name.
                if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_area) | ls_area == new Sybase.PowerBuilder.PBString(""))) {
                    Sybase.PowerBuilder.IPBValue[] lv_area_name = new Sybase.PowerBuilder.IPBValue[] {
                        ls_area_name};
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "select area_name     from sr_area_types    where area_code = ", 
                        " "}, new Sybase.PowerBuilder.IPBValue[] {
                        ls_area}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                        ls_area}, lv_area_name, new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_area_name = (Sybase.PowerBuilder.PBString)lv_area_name[0];
                    if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_sub_area) | ls_sub_area == new Sybase.PowerBuilder.PBString(""))) {
                        Sybase.PowerBuilder.IPBValue[] lv_sub_area_name = new Sybase.PowerBuilder.IPBValue[] {
                            ls_sub_area_name};
                        // Sub-area names are keyed by both the area code and the sub-area code.
                        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                            "select subarea_name     from sr_sarea_types    where area_code = ", 
                            "    and subarea_code = ", 
                            " "}, new Sybase.PowerBuilder.IPBValue[] {
                            ls_area, 
                            ls_sub_area}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                            ls_area, 
                            ls_sub_area}, lv_sub_area_name, new Sybase.PowerBuilder.PBDataType[] {
                            Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_sub_area_name = (Sybase.PowerBuilder.PBString)lv_sub_area_name[0];
                    }
                }
                // A null, empty or single-space provider falls back to default_prov from
                // sr_parameters, which is read without a where clause.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_provider) | ls_provider == new Sybase.PowerBuilder.PBString("") | ls_provider == new Sybase.PowerBuilder.PBString(" "))) {
                    Sybase.PowerBuilder.IPBValue[] lv_default_prov = new Sybase.PowerBuilder.IPBValue[] {
                        ls_provider};
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "select default_prov     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, lv_default_prov, new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_provider = (Sybase.PowerBuilder.PBString)lv_default_prov[0];
                }
                Sybase.PowerBuilder.IPBValue[] lv_provider_name = new Sybase.PowerBuilder.IPBValue[] {
                    ls_provider_name};
                // Provider name for the header, looked up after any default has been applied.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select provider_name     from sr_providers    where provider_no = ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    ls_provider}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    ls_provider}, lv_provider_name, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_provider_name = (Sybase.PowerBuilder.PBString)lv_provider_name[0];
                // A null or empty function code becomes "*ALL*" for the sr_service_area lookup.
                // ls_fnct_code is set only in this branch, and the suspension match later compares
                // rows against it.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)function_code) | function_code == new Sybase.PowerBuilder.PBString(""))) {
                    ls_fnct_code = new Sybase.PowerBuilder.PBString("*ALL*");
                }
                else {
                    ls_fnct_code = function_code;
                }
                Sybase.PowerBuilder.IPBValue[] lv_service_area = new Sybase.PowerBuilder.IPBValue[] {
                    li_max_no, 
                    ls_cal_code, 
                    ls_include_sat, 
                    ls_include_sun, 
                    ls_include_hols, 
                    ls_include_shols, 
                    li_norm_days, 
                    li_norm_hrs};
                // First source for the cap and calendar rules: the row for this service, request,
                // effective function code and area. The columns fill lv_service_area in select
                // order, with norm_days and norm_hrs read as integers.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select max_no,cal_code,inc_sat,inc_sun,inc_hols,inc_shols,norm_days,norm_hrs     from sr_service_area    where service_code = ", 
                    "    and request_code = ", 
                    "    and function_code = ", 
                    "    and area_code = ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code, 
                    ls_fnct_code, 
                    ls_area}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code, 
                    ls_fnct_code, 
                    ls_area}, lv_service_area, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.Long, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.Int, 
                    Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
                li_max_no = (Sybase.PowerBuilder.PBLong)lv_service_area[0];
                ls_cal_code = (Sybase.PowerBuilder.PBString)lv_service_area[1];
                ls_include_sat = (Sybase.PowerBuilder.PBString)lv_service_area[2];
                ls_include_sun = (Sybase.PowerBuilder.PBString)lv_service_area[3];
                ls_include_hols = (Sybase.PowerBuilder.PBString)lv_service_area[4];
                ls_include_shols = (Sybase.PowerBuilder.PBString)lv_service_area[5];
                li_norm_days = (Sybase.PowerBuilder.PBInt)lv_service_area[6];
                li_norm_hrs = (Sybase.PowerBuilder.PBInt)lv_service_area[7];
            }
            // Starts as "N", so the function-level cap is adopted only when its row sets the
            // indicator to "Y".
            ls_fnct_oride_ind = new Sybase.PowerBuilder.PBString("N");
            // Second source, tried only when no cap has been found and a real function code was
            // passed; the raw parameter is used here, not "*ALL*". Calendar, flags and normal days
            // and hours are cleared and then loaded from the sr_request_fncts row. Only the cap
            // itself depends on oride_ind.
            if ((bool)(li_max_no == new Sybase.PowerBuilder.PBLong(0) & !(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)function_code) | function_code == new Sybase.PowerBuilder.PBString("")))) {
                ls_cal_code = new Sybase.PowerBuilder.PBString("");
                ls_include_sat = new Sybase.PowerBuilder.PBString("");
                ls_include_sun = new Sybase.PowerBuilder.PBString("");
                ls_include_hols = new Sybase.PowerBuilder.PBString("");
                ls_include_shols = new Sybase.PowerBuilder.PBString("");
                li_norm_days = new Sybase.PowerBuilder.PBInt(0);
                li_norm_hrs = new Sybase.PowerBuilder.PBInt(0);
                Sybase.PowerBuilder.IPBValue[] lv_request_fncts = new Sybase.PowerBuilder.IPBValue[] {
                    li_max_no1, 
                    ls_fnct_oride_ind, 
                    ls_cal_code, 
                    ls_include_sat, 
                    ls_include_sun, 
                    ls_include_hols, 
                    ls_include_shols, 
                    li_norm_days, 
                    li_norm_hrs};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select max_no,oride_ind,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_fncts    where service_code = ", 
                    "    and request_code = ", 
                    "    and function_code = ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code, 
                    function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code, 
                    function_code}, lv_request_fncts, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.Long, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.Int, 
                    Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
                li_max_no1 = (Sybase.PowerBuilder.PBLong)lv_request_fncts[0];
                ls_fnct_oride_ind = (Sybase.PowerBuilder.PBString)lv_request_fncts[1];
                ls_cal_code = (Sybase.PowerBuilder.PBString)lv_request_fncts[2];
                ls_include_sat = (Sybase.PowerBuilder.PBString)lv_request_fncts[3];
                ls_include_sun = (Sybase.PowerBuilder.PBString)lv_request_fncts[4];
                ls_include_hols = (Sybase.PowerBuilder.PBString)lv_request_fncts[5];
                ls_include_shols = (Sybase.PowerBuilder.PBString)lv_request_fncts[6];
                li_norm_days = (Sybase.PowerBuilder.PBInt)lv_request_fncts[7];
                li_norm_hrs = (Sybase.PowerBuilder.PBInt)lv_request_fncts[8];
                // For example, an area cap of 0 and a function row with max_no 5 and oride_ind "N"
                // leave li_max_no at 0. The request-type step below then runs and replaces the
                // calendar values just read.
                if ((bool)(ls_fnct_oride_ind == new Sybase.PowerBuilder.PBString("Y"))) {
                    li_max_no = li_max_no1;
                }
            }
            // Third source. With no cap yet, the calendar code, flags and normal days and hours
            // are cleared and reloaded from sr_request_types for the service and request. This
            // replaces anything the function step set.
            if ((bool)(li_max_no == new Sybase.PowerBuilder.PBLong(0))) {
                ls_cal_code = new Sybase.PowerBuilder.PBString("");
                ls_include_sat = new Sybase.PowerBuilder.PBString("");
                ls_include_sun = new Sybase.PowerBuilder.PBString("");
                ls_include_hols = new Sybase.PowerBuilder.PBString("");
                ls_include_shols = new Sybase.PowerBuilder.PBString("");
                li_norm_days = new Sybase.PowerBuilder.PBInt(0);
                li_norm_hrs = new Sybase.PowerBuilder.PBInt(0);
                Sybase.PowerBuilder.IPBValue[] lv_request_types = new Sybase.PowerBuilder.IPBValue[] {
                    li_max_no, 
                    ls_cal_code, 
                    ls_include_sat, 
                    ls_include_sun, 
                    ls_include_hols, 
                    ls_include_shols, 
                    li_norm_days, 
                    li_norm_hrs};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select max_no,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_types    where service_code = ", 
                    "    and request_code = ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code}, lv_request_types, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.Long, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.String, 
                    Sybase.PowerBuilder.PBDataType.Int, 
                    Sybase.PowerBuilder.PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
                li_max_no = (Sybase.PowerBuilder.PBLong)lv_request_types[0];
                ls_cal_code = (Sybase.PowerBuilder.PBString)lv_request_types[1];
                ls_include_sat = (Sybase.PowerBuilder.PBString)lv_request_types[2];
                ls_include_sun = (Sybase.PowerBuilder.PBString)lv_request_types[3];
                ls_include_hols = (Sybase.PowerBuilder.PBString)lv_request_types[4];
                ls_include_shols = (Sybase.PowerBuilder.PBString)lv_request_types[5];
                li_norm_days = (Sybase.PowerBuilder.PBInt)lv_request_types[6];
                li_norm_hrs = (Sybase.PowerBuilder.PBInt)lv_request_types[7];
            }
            // Last source: only the cap comes from sr_service_types. The calendar code is cleared,
            // so the day walk passes an empty calendar and its break test is off. The flags and
            // normal days and hours from the earlier step remain.
            if ((bool)(li_max_no == new Sybase.PowerBuilder.PBLong(0))) {
                ls_cal_code = new Sybase.PowerBuilder.PBString("");
                Sybase.PowerBuilder.IPBValue[] lv_service_types = new Sybase.PowerBuilder.IPBValue[] {
                    li_max_no};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select max_no     from sr_service_types    where service_code = ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    service_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    service_code}, lv_service_types, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                li_max_no = (Sybase.PowerBuilder.PBLong)lv_service_types[0];
            }
            // Hours-only response text. Four hours give "In 4hours ", with no space before
            // "hours".
            if ((bool)(li_norm_days == new Sybase.PowerBuilder.PBInt(0) & li_norm_hrs != new Sybase.PowerBuilder.PBInt(0))) {
                ls_reason = new Sybase.PowerBuilder.PBString("In ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)li_norm_hrs) + new Sybase.PowerBuilder.PBString("hours ");
            }
            else {
                // When ls_response is "Y", the text is "Week ending " followed by next_weekend
                // from sr_parameters.
                if ((bool)(ls_response == new Sybase.PowerBuilder.PBString("Y"))) {
                    Sybase.PowerBuilder.IPBValue[] lv_next_weekend = new Sybase.PowerBuilder.IPBValue[] {
                        ls_next_weekend};
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "select next_weekend     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, lv_next_weekend, new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_next_weekend = (Sybase.PowerBuilder.PBString)lv_next_weekend[0];
                    ls_reason = new Sybase.PowerBuilder.PBString("Week ending ") + ls_next_weekend + new Sybase.PowerBuilder.PBString(" ");
                }
                else {
                    // Day counts give "In 1 day " for 1 and "In 3 days " for 3.
                    if ((bool)(li_norm_days != new Sybase.PowerBuilder.PBInt(0))) {
                        if ((bool)(li_norm_days == new Sybase.PowerBuilder.PBInt(1))) {
                            ls_reason = new Sybase.PowerBuilder.PBString("In ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)li_norm_days) + new Sybase.PowerBuilder.PBString(" day ");
                        }
                        else {
                            ls_reason = new Sybase.PowerBuilder.PBString("In ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)li_norm_days) + new Sybase.PowerBuilder.PBString(" days ");
                        }
                    }
                    else {
                        // With no normal days or hours, a set calendar code gives "By calendar "
                        // plus its name from sr_calendars. Otherwise ls_reason keeps its default
                        // and the header response gets that.
                        if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_cal_code) | ls_cal_code == new Sybase.PowerBuilder.PBString(""))) {
                            Sybase.PowerBuilder.IPBValue[] lv_cal_name = new Sybase.PowerBuilder.IPBValue[] {
                                ls_cal_name};
                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                                "select cal_name     from sr_calendars    where cal_code = ", 
                                " "}, new Sybase.PowerBuilder.IPBValue[] {
                                ls_cal_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                                ls_cal_code}, lv_cal_name, new Sybase.PowerBuilder.PBDataType[] {
                                Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                            ls_cal_name = (Sybase.PowerBuilder.PBString)lv_cal_name[0];
                            ls_reason = new Sybase.PowerBuilder.PBString("By calendar ") + ls_cal_name + new Sybase.PowerBuilder.PBString(" ");
                        }
                    }
                }
            }
            ld_check_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)start_datetime);
            // The walk starts one day before the requested start, and this value replaces the one
            // assigned just above. A start on day D gives a check date of D minus one.
            ld_check_date = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)start_datetime), new Sybase.PowerBuilder.PBInt(-1));
            // Midnight of that day is the seed passed to f_rs_calc_resp_day on the first pass.
            ld_next_day = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)ld_check_date);
            ll_Row = new Sybase.PowerBuilder.PBLong(1);
            // Builds at most 30 entries. Each pass calls f_rs_calc_resp_day on ld_next_day with 1
            // and 0, the weekend and holiday flags, the calendar code and an empty string, and the
            // returned value seeds the next pass.
            while ((bool)(ll_Row <= new Sybase.PowerBuilder.PBLong(30))) {
                // Status, reason and suspension flag are reset on each pass so one day's state
                // does not carry into the next.
                ls_service_stopped = new Sybase.PowerBuilder.PBString("");
                ls_day_reason = new Sybase.PowerBuilder.PBString("");
                lb_suspended = new Sybase.PowerBuilder.PBBoolean(false);
                ld_next_day = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ld_next_day, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(0), ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, new Sybase.PowerBuilder.PBString(""));
                // With a calendar in use, a returned date equal to the previous check date ends
                // the walk early, so the list can hold fewer than 30 entries. Without a calendar
                // code this test never stops the loop.
                if ((bool)(ls_cal_code != new Sybase.PowerBuilder.PBString("") & ld_check_date == Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ld_next_day))) {
                    break;
                }
                // From here on the day is identified by its date only, which every query below
                // binds.
                ld_check_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ld_next_day);
                Sybase.PowerBuilder.IPBValue[] lv_count = new Sybase.PowerBuilder.IPBValue[] {
                    ll_count};
                // Counts bookings for this service and request on the checked date, excluding
                // CANCELLED. Area and provider each appear twice: a null value makes the "or ...
                // is null" arm true. So in the empty-address case, with area and provider null,
                // the count spans every area and provider.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select count (*)    from sr_requests    where booked_date = ", 
                    "    and service_code = ", 
                    "    and request_code = ", 
                    "    and (area_code = ", 
                    " or ", 
                    " is null)   and (provider_no = ", 
                    " or ", 
                    " is null)   and (status_code <> 'CANCELLED')"}, new Sybase.PowerBuilder.IPBValue[] {
                    ld_check_date, 
                    service_code, 
                    request_code, 
                    ls_area, 
                    ls_area, 
                    ls_provider, 
                    ls_provider}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    ld_check_date, 
                    service_code, 
                    request_code, 
                    ls_area, 
                    ls_area, 
                    ls_provider, 
                    ls_provider}, lv_count, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                ll_count = (Sybase.PowerBuilder.PBLong)lv_count[0];
                // Selects the suspension rows for this service whose from_date to to_date range
                // covers the checked date. The cursor is built anew on each pass so it binds that
                // day's date; it is opened, read up to the first match and closed before the
                // stop-booking check.
                lc_check = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[] {
                    "   select request_code,function_code,comments    from sr_service_susp    where service_code = ", 
                    "    and from_date <= ", 
                    "    and to_date >= ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    ld_check_date, 
                    ld_check_date}, c__traveller.GetCurrentApplication().sqlca);
                if (object.ReferenceEquals(lc_check, null)) {
                    lc_check = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[] {
                        "   select request_code,function_code,comments    from sr_service_susp    where service_code = ", 
                        "    and from_date <= ", 
                        "    and to_date >= ", 
                        " "}, new Sybase.PowerBuilder.IPBValue[] {
                        service_code, 
                        ld_check_date, 
                        ld_check_date}, c__traveller.GetCurrentApplication().sqlca);
                }
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_check);
                // Resetting to 0 starts the fetch loop for this day.
                li_num = new Sybase.PowerBuilder.PBLong(0);
                while ((bool)(li_num == new Sybase.PowerBuilder.PBLong(0))) {
                    Sybase.PowerBuilder.IPBValue[] lv_susp = new Sybase.PowerBuilder.IPBValue[] {
                        ls_cal_name, 
                        ls_susp_function, 
                        ls_comments};
                    // Each fetch reads one row in select order: request code, function code, then
                    // comments.
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_check, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.String, 
                        Sybase.PowerBuilder.PBDataType.String, 
                        Sybase.PowerBuilder.PBDataType.String}, lv_susp);
                    ls_cal_name = (Sybase.PowerBuilder.PBString)lv_susp[0];
                    ls_susp_function = (Sybase.PowerBuilder.PBString)lv_susp[1];
                    ls_comments = (Sybase.PowerBuilder.PBString)lv_susp[2];
                    // SQLCode 0 means a row was fetched. A nonzero code (100 when rows run out,
                    // negative on error) ends the loop before the row is tested.
                    li_num = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(li_num != new Sybase.PowerBuilder.PBLong(0))) {
                        break;
                    }
                    // A suspension row applies when its request code is "ALL" or matches this
                    // request, and its function code is "ALL" or matches the effective
                    // function code. An empty function code is matched as "*ALL*". The request
                    // code is fetched into ls_cal_name, so ls_cal_name holds a request code here
                    // and not a calendar name.
                    if ((bool)((ls_cal_name == new Sybase.PowerBuilder.PBString("ALL") | request_code == ls_cal_name) & (ls_susp_function == new Sybase.PowerBuilder.PBString("ALL") | ls_fnct_code == ls_susp_function))) {
                        // The first matching row marks the day "Suspended" and copies its comments
                        // as the reason. It sets li_num to 1 to stop fetching, and li_sr_count to
                        // 0 so the day shows no places.
                        ls_service_stopped = new Sybase.PowerBuilder.PBString("Suspended");
                        ls_day_reason = ls_comments;
                        lb_suspended = new Sybase.PowerBuilder.PBBoolean(true);
                        li_num = new Sybase.PowerBuilder.PBLong(1);
                        li_sr_count = new Sybase.PowerBuilder.PBLong(0);
                    }
                }
                // The cursor is closed on every pass so it can be opened again for the next day.
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_check);
                Sybase.PowerBuilder.IPBValue[] lv_stop_booking = new Sybase.PowerBuilder.IPBValue[] {
                    ls_comments};
                // Any sr_stop_booking row for the service, request and date leaves SQLCode at 0.
                // The fetched value lands in ls_comments, which the suspension reason no longer
                // needs because it was already copied.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select service_code     from sr_stop_booking    where service_code = ", 
                    "    and request_code = ", 
                    "    and book_date = ", 
                    " "}, new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code, 
                    ld_check_date}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {
                    service_code, 
                    request_code, 
                    ld_check_date}, lv_stop_booking, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_comments = (Sybase.PowerBuilder.PBString)lv_stop_booking[0];
                // A stop overrides the "Suspended" label and clears the reason. The available
                // count is still computed below unless the day was also suspended.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
                    ls_service_stopped = new Sybase.PowerBuilder.PBString("Stopped");
                    ls_day_reason = new Sybase.PowerBuilder.PBString("");
                }
                // For example, a cap of 10 with 7 booked gives 3, and 12 booked gives 0. A cap of
                // 0 or less gives 999999.
                if ((bool)(lb_suspended == new Sybase.PowerBuilder.PBBoolean(false))) {
                    if ((bool)(li_max_no < new Sybase.PowerBuilder.PBLong(1))) {
                        li_sr_count = new Sybase.PowerBuilder.PBLong(999999);
                    }
                    else {
                        if ((bool)(ll_count < li_max_no)) {
                            li_sr_count = li_max_no - ll_count;
                        }
                        else {
                            li_sr_count = new Sybase.PowerBuilder.PBLong(0);
                        }
                    }
                }
                // One entry is written per pass, through the element at the index that
                // booking_dets.Extend(ll_Row) returns, so entries follow the day order of the
                // walk.
                c__booking_details lst_booking_detail = (c__booking_details)((Sybase.PowerBuilder.PBArray)lst_booking_list.booking_dets)[lst_booking_list.booking_dets.Extend((int)ll_Row)];
                lst_booking_detail.booking_date = ld_check_date;
                lst_booking_detail.available_count = li_sr_count;
                lst_booking_detail.booked_count = ll_count;
                lst_booking_detail.service_stopped = ls_service_stopped;
                lst_booking_detail.reason = ls_day_reason;
                ll_Row += new Sybase.PowerBuilder.PBLong(1);
            }
            // Header values come from the lookups above. Area, sub-area and provider names keep
            // their defaults when their lookups were skipped, and max_count can be 0 or less even
            // though the daily rows then show 999999.
            lst_booking_list.service_request_function = ls_srf_desc;
            lst_booking_list.address = ls_full_addd;
            lst_booking_list.max_count = li_max_no;
            lst_booking_list.response = ls_reason;
            lst_booking_list.include_saturday = ls_include_sat;
            lst_booking_list.include_sunday = ls_include_sun;
            lst_booking_list.include_holidays = ls_include_hols;
            lst_booking_list.include_sholidays = ls_include_shols;
            lst_booking_list.area = ls_area_name;
            lst_booking_list.sub_area = ls_sub_area_name;
            lst_booking_list.provider = ls_provider_name;
            // Pos is case-sensitive, so only a login message containing lower-case "database"
            // skips the PBSQL.Stop call on the shared sqlca. A message without that word gives 0,
            // and Stop runs.
            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_message, new Sybase.PowerBuilder.PBString("database"));
            if ((bool)(ll_pos == new Sybase.PowerBuilder.PBLong(0))) {
                Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // Returned on both paths, whether or not the login succeeded.
        return lst_booking_list;
    }
}
