/*
 * Runs one search request end to end. It normalises the result limit and reads the user's security
 * group, responsible code and data group from the database. It turns the requested search types
 * into instance flags and checks which lookups that group is allowed to run. It then classifies
 * the search text as numeric or not, by its part count after of_split_find, and as an e-mail
 * address or not, and calls each allowed, requested lookup whose text shape fits. Per-system
 * lookups are picked by the code in istr_property_sys, and the cloud branch appends its matches to
 * ist_search_list, which is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Entry point for a search. a_search_string is the raw text and a_user_id selects the
    /// sr_responsible row. a_search_limit becomes il_limit, with 0 meaning the configured default,
    /// and a_search_type lists the kinds to search, where an empty array means a default set.
    /// Nearly all results of this method are written to instance fields, because the lookup methods
    /// called later read that state instead of taking parameters.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_start_search", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__search_list of_start_search(Sybase.PowerBuilder.PBString a_search_string, Sybase.PowerBuilder.PBString a_user_id, Sybase.PowerBuilder.PBInt a_search_limit, [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]Sybase.PowerBuilder.PBUnboundedStringArray a_search_type)
    {
        // ll_part_cnt ends up as 1 to 4, the number of filled parts in the split text. li_cloud
        // first holds an SQLCode and is later reused as the loop index over cloud results.
        Sybase.PowerBuilder.PBLong ll_part_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_default = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong i_x = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_next_idx = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_find_upper = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_group = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_user_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_property_sys = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_authority = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_email_ind = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBLong li_cloud = Sybase.PowerBuilder.PBLong.DefaultValue;
        // lst_cloud is only read in the cloud address branch, where it is replaced by a clone of
        // the service result before any use.
        c__search_list lst_cloud = (c__search_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_list));
        // This instance is overwritten by a clone of of_connect_prop_sys's result before it is
        // read.
        c__db_connection_result db_result = (c__db_connection_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        // The text and limit are stored on the instance because the lookup methods called below
        // take no parameters, with of_get_rap_animals the one exception.
        istr_search_string = a_search_string;
        ls_user_id = a_user_id;
        il_limit = (Sybase.PowerBuilder.PBLong)a_search_limit;
        // The default comes from f_rs_get_ini_value for Application/SearchLimit, with "100" passed
        // as its third argument, and the text is converted with Long.
        ll_default = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("SearchLimit"), new Sybase.PowerBuilder.PBString("100"))));
        // Limit rules: 0 takes the configured default, anything above 1000 is clamped to 1000, and
        // every other value passes unchanged. Examples: 0 with a setting of 250 gives 250, 1500
        // gives 1000, 40 stays 40, and a negative value is kept because neither test matches it.
        if (il_limit == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
        {
            il_limit = ll_default;
        }
        else
        {
            if (il_limit > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1000))
            {
                il_limit = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1000);
            }
        }
        // istr_cloud_enabled is tested right after this call, so the call has to come first.
        of_chk_cloud_settings();
        if (istr_cloud_enabled == new Sybase.PowerBuilder.PBString("Y"))
        {
            // The c__nvo_zenlebex instance is created only under this "Y" test, and the address
            // branch below uses it under the same test.
            invo_zenlebex = (c__nvo_zenlebex)this.CreateInstance(typeof(c__nvo_zenlebex));
        }
        Sybase.PowerBuilder.IPBValue[] lv_resp_out = new Sybase.PowerBuilder.IPBValue[2];
        // The output slots are seeded with the current locals. PBSQL.Select writes the fetched
        // columns into this array, and they are copied back into the locals afterwards.
        lv_resp_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_group;
        lv_resp_out[1] = (Sybase.PowerBuilder.IPBValue)(object)ls_authority;
        // The SQL is split around one bind variable: the first fragment ends with "upper (" and
        // the second closes it. This wraps the bound user id in upper() as well, so it is matched
        // against user_id without regard to case.
        string[] lsa_resp_sql = {"select security_group,responsible_code " + "    from sr_responsible   " + " where upper (user_id)= upper (", ")"};
        Sybase.PowerBuilder.IPBValue[] lv_resp_in = new Sybase.PowerBuilder.IPBValue[1];
        lv_resp_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_user_id;
        DBStatement lstmt_resp = new DBStatement(lsa_resp_sql, lv_resp_in);
        // Re-wrapping the statement declares two output columns, security_group and
        // responsible_code. These match the two output slots and the two String data types passed
        // to Select.
        lstmt_resp = new DBStatement(lstmt_resp, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_resp, new IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)ls_user_id}, lv_resp_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_group = (Sybase.PowerBuilder.PBString)lv_resp_out[0];
        ls_authority = (Sybase.PowerBuilder.PBString)lv_resp_out[1];
        // The responsible code is kept as istr_officer and is also the key for the provider lookup
        // further down.
        istr_officer = ls_authority;
        Sybase.PowerBuilder.IPBValue[] lv_group_out = new Sybase.PowerBuilder.IPBValue[1];
        lv_group_out[0] = (Sybase.PowerBuilder.IPBValue)(object)istr_data_group;
        // Data-group lookup: the query fetches gen_code for the user's security group from the
        // fixed SECURITY/DATAGRP function row.
        string[] lsa_group_sql = {"select gen_code " + "    from sr_sys_funct_data   " + " where security_group = ", "    and sys_code = 'SECURITY' " + "   and function_code = 'DATAGRP' "};
        Sybase.PowerBuilder.IPBValue[] lv_group_in = new Sybase.PowerBuilder.IPBValue[1];
        lv_group_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_group;
        DBStatement lstmt_group = new DBStatement(lsa_group_sql, lv_group_in);
        lstmt_group = new DBStatement(lstmt_group, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_group, new IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)ls_group}, lv_group_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        istr_data_group = (Sybase.PowerBuilder.PBString)lv_group_out[0];
        // A null data group becomes "", and an empty group then sets ib_all_data to true. A
        // non-empty group leaves ib_all_data as it was.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)istr_data_group))
        {
            istr_data_group = new Sybase.PowerBuilder.PBString("");
        }
        if (istr_data_group == new Sybase.PowerBuilder.PBString(""))
        {
            ib_all_data = new Sybase.PowerBuilder.PBBoolean(true);
        }
        // The connection result is cloned, and only its ws_status is kept, in il_prop_connect.
        db_result = (c__db_connection_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(of_connect_prop_sys()));
        il_prop_connect = db_result.ws_status;
        // When types are given, the flags start from false and each array entry switches some on,
        // so only the requested kinds run. With an empty array, the else branch turns on a default
        // set instead.
        if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(a_search_type)) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
        {
            // Eight flags are cleared here. ib_srch_udf and ib_srch_workorder are not in this list
            // and are only ever set to true, by matching entries below.
            ib_srch_req = new Sybase.PowerBuilder.PBBoolean(false);
            ib_srch_name = new Sybase.PowerBuilder.PBBoolean(false);
            ib_srch_addr = new Sybase.PowerBuilder.PBBoolean(false);
            ib_srch_fac = new Sybase.PowerBuilder.PBBoolean(false);
            ib_srch_off = new Sybase.PowerBuilder.PBBoolean(false);
            ib_srch_prop_addr = new Sybase.PowerBuilder.PBBoolean(false);
            ib_srch_prop_name = new Sybase.PowerBuilder.PBBoolean(false);
            ib_srch_prop_animals = new Sybase.PowerBuilder.PBBoolean(false);
            i_x = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
            // PowerBuilder arrays start at 1, so the loop runs from 1 to UpperBound inclusive.
            while (i_x <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(a_search_type)))
            {
                ls_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_search_type)[i_x];
                // Matching is case-insensitive through Upper. An unrecognised entry falls through
                // every branch and changes nothing, and a repeated entry just sets the same flags
                // again.
                ls_find_upper = Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type);
                if (ls_find_upper == new Sybase.PowerBuilder.PBString("REQUEST"))
                {
                    ib_srch_req = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("NAME"))
                {
                    ib_srch_name = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("ADDRESS"))
                {
                    ib_srch_addr = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("OFFICER"))
                {
                    ib_srch_off = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("UDF"))
                {
                    ib_srch_udf = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("FACILITY"))
                {
                    ib_srch_fac = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("WORKORDER"))
                {
                    ib_srch_workorder = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("CRMALL"))
                {
                    // CRMALL turns on the same kinds as ALL except property animals.
                    // ib_srch_prop_animals therefore stays false from the reset above unless
                    // another entry in the array sets it.
                    ib_srch_req = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_name = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_addr = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_fac = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_off = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_prop_addr = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_prop_name = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_udf = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_workorder = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("ALL"))
                {
                    ib_srch_req = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_name = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_addr = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_fac = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_off = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_prop_addr = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_prop_name = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_prop_animals = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_udf = new Sybase.PowerBuilder.PBBoolean(true);
                    ib_srch_workorder = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("PROPERTYRATING NAME"))
                {
                    // The PROPERTYRATING NAME and ADDRESS entries set only the property flags, not
                    // ib_srch_name or ib_srch_addr, so the plain name and address lookups stay off
                    // for them.
                    ib_srch_prop_name = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("PROPERTYRATING ADDRESS"))
                {
                    ib_srch_prop_addr = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("PROPERTYRATING ANIMALS"))
                {
                    ib_srch_prop_animals = new Sybase.PowerBuilder.PBBoolean(true);
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("PROPERTYRATING PROPNO"))
                {
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("PROPERTYRATING INFRINGEMENT"))
                {
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("PROPERTYRATING RECEIPT"))
                {
                }
                else if (ls_find_upper == new Sybase.PowerBuilder.PBString("PROPERTYRATING DEBTOR"))
                {
                }
                i_x++;
            }
        }
        else
        {
            // With no types given, eight kinds default to on. ib_srch_udf and ib_srch_workorder
            // are not assigned in this branch.
            ib_srch_req = new Sybase.PowerBuilder.PBBoolean(true);
            ib_srch_name = new Sybase.PowerBuilder.PBBoolean(true);
            ib_srch_addr = new Sybase.PowerBuilder.PBBoolean(true);
            ib_srch_fac = new Sybase.PowerBuilder.PBBoolean(true);
            ib_srch_off = new Sybase.PowerBuilder.PBBoolean(true);
            ib_srch_prop_addr = new Sybase.PowerBuilder.PBBoolean(true);
            ib_srch_prop_name = new Sybase.PowerBuilder.PBBoolean(true);
            ib_srch_prop_animals = new Sybase.PowerBuilder.PBBoolean(true);
        }
        // Each f_rs_chk_if_able call checks one ENQUIRY permission for ls_group, named by a
        // function code (ICONSRCH, KEYSRCH, KEYSRH2, KEYSRH4 or QUICK) and an item code. The
        // results are combined below with the requested-type flags, so a lookup runs only when the
        // group may use it and the caller asked for that kind.
        ib_req_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("REQUEST"), ls_group);
        ib_act_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("ACTION"), ls_group);
        ib_name_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("CLIENT"), ls_group);
        ib_addr_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("ADDRID"), ls_group);
        ib_fac_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("FACID"), ls_group);
        ib_phone_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRH2"), new Sybase.PowerBuilder.PBString("PHONE"), ls_group);
        ib_ref_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("REF"), ls_group);
        ib_prop_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("PROPERTY"), ls_group);
        ib_fac_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("FACNO"), ls_group);
        ib_bin_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("BINNO"), ls_group);
        ib_cust_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("CUSTNAM"), ls_group);
        ib_user_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("USRNAM"), ls_group);
        ib_prov_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("PROVNAM"), ls_group);
        ib_addr_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("ADRNAM"), ls_group);
        ib_rap_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("QUICK"), new Sybase.PowerBuilder.PBString("RAPNAM"), ls_group);
        ib_rap_addr = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("QUICK"), new Sybase.PowerBuilder.PBString("RAPADR"), ls_group);
        ib_udf = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRH4"), new Sybase.PowerBuilder.PBString("UDF"), ls_group);
        // ib_num_ind marks a search string that IsNumber accepts. Numeric text with a single part
        // goes to the ID and number lookups and is kept away from the name and address lookups
        // further down.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNumber(istr_search_string))
        {
            ib_num_ind = new Sybase.PowerBuilder.PBBoolean(true);
        }
        else
        {
            ib_num_ind = new Sybase.PowerBuilder.PBBoolean(false);
        }
        // of_split_find must run before the part count is taken, because the count reads
        // istr_part2 to istr_part4 right after it.
        this.of_split_find();
        // The part count is the highest non-empty part, tested from 4 down. Example: parts "12",
        // "SMITH", "", "" give 2, and with istr_part2 to istr_part4 all empty the count is 1.
        if (istr_part4 != new Sybase.PowerBuilder.PBString(""))
        {
            ll_part_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(4);
        }
        else if (istr_part3 != new Sybase.PowerBuilder.PBString(""))
        {
            ll_part_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(3);
        }
        else if (istr_part2 != new Sybase.PowerBuilder.PBString(""))
        {
            ll_part_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2);
        }
        else
        {
            ll_part_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
        }
        // ib_provider_ind is reset on every call and becomes true only when the provider check
        // below finds a row.
        ib_provider_ind = new Sybase.PowerBuilder.PBBoolean(false);
        Sybase.PowerBuilder.IPBValue[] lv_provider_out = new Sybase.PowerBuilder.IPBValue[1];
        lv_provider_out[0] = (Sybase.PowerBuilder.IPBValue)(object)istr_provider;
        // Fetches computer_point for the responsible code into istr_provider.
        string[] lsa_provider_sql = {"select computer_point " + "    from sr_responsible   " + " where responsible_code = ", " "};
        Sybase.PowerBuilder.IPBValue[] lv_provider_in = new Sybase.PowerBuilder.IPBValue[1];
        lv_provider_in[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_authority;
        DBStatement lstmt_provider = new DBStatement(lsa_provider_sql, lv_provider_in);
        lstmt_provider = new DBStatement(lstmt_provider, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_provider, new IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)ls_authority}, lv_provider_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        istr_provider = (Sybase.PowerBuilder.PBString)lv_provider_out[0];
        // li_cloud holds the SQLCode from the provider query here.
        li_cloud = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A null or empty provider is normalised to "" and the second query is skipped.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(istr_provider)) | istr_provider == new Sybase.PowerBuilder.PBString("")))
        {
            istr_provider = new Sybase.PowerBuilder.PBString("");
        }
        else
        {
            Sybase.PowerBuilder.IPBValue[] lv_prov_sys_out = new Sybase.PowerBuilder.IPBValue[1];
            lv_prov_sys_out[0] = (Sybase.PowerBuilder.IPBValue)(object)ls_property_sys;
            // Checks that the provider number exists in sr_providers. The fetched value lands in
            // ls_property_sys, which the name branch later overwrites with istr_property_sys
            // before reading it.
            string[] lsa_prov_sys_sql = {"select provider_no " + "    from sr_providers   " + " where provider_no = ", " "};
            Sybase.PowerBuilder.IPBValue[] lv_prov_sys_in = new Sybase.PowerBuilder.IPBValue[1];
            lv_prov_sys_in[0] = (Sybase.PowerBuilder.IPBValue)(object)istr_provider;
            DBStatement lstmt_prov_sys = new DBStatement(lsa_prov_sys_sql, lv_prov_sys_in);
            lstmt_prov_sys = new DBStatement(lstmt_prov_sys, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_prov_sys, new IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)istr_provider}, lv_prov_sys_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_property_sys = (Sybase.PowerBuilder.PBString)lv_prov_sys_out[0];
            li_cloud = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // SQLCode 0 means a row was fetched, so ib_provider_ind becomes true. 100 (no row) or
            // a negative code (error) leaves it false.
            if (li_cloud == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
            {
                ib_provider_ind = new Sybase.PowerBuilder.PBBoolean(true);
            }
        }
        // UDF data is loaded only when the group holds the UDF permission and UDF, CRMALL or ALL
        // was requested. Both the request and the action UDF data are fetched.
        if (ib_udf == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_udf == new Sybase.PowerBuilder.PBBoolean(true))
        {
            this.of_get_req_udf_data();
            this.of_get_act_udf_data();
        }
        // Request IDs need all four conditions: numeric text, the REQUEST permission, the REQUEST
        // type requested, and a single part. Unallocated request IDs are searched under the same
        // test.
        if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ib_req_id == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_req == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
        {
            this.of_get_req_ids();
            this.of_get_unallocated_reqids();
        }
        if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ib_name_id == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
        {
            this.of_get_name_ids();
        }
        if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ib_addr_id == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_addr == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
        {
            this.of_get_addr_ids();
        }
        if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ib_fac_id == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_fac == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
        {
            this.of_get_fac_ids();
        }
        // The phone-number lookup depends on ib_srch_name, so it runs under the NAME type rather
        // than a flag of its own.
        if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ib_phone_no == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
        {
            this.of_get_phone_nos();
        }
        // E-mail detection is attempted only on single-part text. A detected address is searched
        // when either names or officers were requested.
        if (ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
        {
            lb_email_ind = c__f_chk_email_addr.f_chk_email_addr(istr_search_string);
            if (lb_email_ind == new Sybase.PowerBuilder.PBBoolean(true) & (ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true) | ib_srch_off == new Sybase.PowerBuilder.PBBoolean(true)))
            {
                this.of_get_email_addrs();
            }
        }
        // Company names depend on ib_numb1 and ib_date1 to ib_date4 as well as the permission and
        // NAME flags. Those five fields are read as they stand, since this method does not assign
        // them.
        if (ib_numb1 == new Sybase.PowerBuilder.PBBoolean(false) & ib_cust_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_date1 == new Sybase.PowerBuilder.PBBoolean(false) & ib_date2 == new Sybase.PowerBuilder.PBBoolean(false) & ib_date3 == new Sybase.PowerBuilder.PBBoolean(false) & ib_date4 == new Sybase.PowerBuilder.PBBoolean(false))
        {
            this.of_get_company_names();
        }
        // Reference numbers need the REF permission, a single part and the REQUEST type.
        if (ib_ref_no == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) & ib_srch_req == new Sybase.PowerBuilder.PBBoolean(true))
        {
            this.of_get_ref_nos();
        }
        // Property numbers run under either the plain ADDRESS type or PROPERTYRATING ADDRESS.
        if (ib_prop_no == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) & (ib_srch_addr == new Sybase.PowerBuilder.PBBoolean(true) | ib_srch_prop_addr == new Sybase.PowerBuilder.PBBoolean(true)))
        {
            this.of_get_prop_no();
        }
        // Facility numbers need a single part, but facility names run for any part count once
        // FACNO is allowed and FACILITY was requested.
        if (ib_fac_no == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ib_srch_fac == new Sybase.PowerBuilder.PBBoolean(true))
            {
                if (ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
                {
                    this.of_get_fac_nos();
                }
                this.of_get_fac_names();
            }
        }
        if (ib_bin_no == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) & ib_srch_addr == new Sybase.PowerBuilder.PBBoolean(true))
        {
            this.of_get_bin_nos();
        }
        // ib_work_no is read as it stands here; none of the permission checks above assigns it.
        if (ib_work_no == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) & ib_srch_workorder == new Sybase.PowerBuilder.PBBoolean(true))
        {
            this.of_get_work_nos();
        }
        // This block and the name and address blocks after it share one rule: skip when the text
        // is a single numeric part, otherwise run. Example: "12345" skips them, while "12345
        // SMITH" runs them.
        if (ib_cust_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
            }
            else
            {
                this.of_get_cust_names();
            }
        }
        if (ib_user_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_off == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
            }
            else
            {
                this.of_get_user_names();
            }
        }
        if (ib_prov_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
            }
            else
            {
                this.of_get_prov_names();
            }
        }
        // The property-system name lookups also skip text of more than two parts. So "JOHN SMITH"
        // is searched, but "JOHN A SMITH" is not.
        if (ib_rap_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
            }
            else if (ll_part_cnt > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2))
            {
            }
            else
            {
                // Dispatch uses istr_property_sys, not the provider value fetched earlier. V and W
                // both go to of_get_authority_names, and a code not listed here runs nothing.
                ls_property_sys = istr_property_sys;
                if (ls_property_sys == new Sybase.PowerBuilder.PBString("M"))
                {
                    this.of_get_cm_names();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("P"))
                {
                    this.of_get_rap_names();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("F"))
                {
                    this.of_get_fuj_names();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("L"))
                {
                    this.of_get_lynx_names();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("B"))
                {
                    this.of_get_pathway_names();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("D"))
                {
                    this.of_get_pathway_names_talvovex();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("G"))
                {
                    this.of_get_propgov_names();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("V") | ls_property_sys == new Sybase.PowerBuilder.PBString("W"))
                {
                    this.of_get_authority_names();
                }
                else if (ls_property_sys == new Sybase.PowerBuilder.PBString("X"))
                {
                    this.of_get_magiq_names();
                }
            }
        }
        // A second pass adds company names for system P, under the same date-flag condition used
        // for of_get_company_names.
        if (ib_rap_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_date1 == new Sybase.PowerBuilder.PBBoolean(false) & ib_date2 == new Sybase.PowerBuilder.PBBoolean(false) & ib_date3 == new Sybase.PowerBuilder.PBBoolean(false) & ib_date4 == new Sybase.PowerBuilder.PBBoolean(false))
        {
            // The company pass is skipped when ib_numb1 is true and il_part_cnt is 1. Both are
            // instance fields, and neither is assigned in this method.
            if (ib_numb1 == new Sybase.PowerBuilder.PBBoolean(true) & il_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
            }
            else
            {
                ls_type = istr_property_sys;
                if (ls_type == new Sybase.PowerBuilder.PBString("P"))
                {
                    this.of_get_rap_company();
                }
            }
        }
        if (ib_addr_name == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_addr == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
            }
            else
            {
                this.of_get_addr_names();
            }
        }
        // Property addresses follow the same single-numeric-part skip rule as the name lookups.
        if (ib_rap_addr == new Sybase.PowerBuilder.PBBoolean(true) & ib_srch_addr == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true) & ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
            }
            else
            {
                // With cloud enabled, the c__nvo_zenlebex service does the address search instead
                // of the per-system methods. It receives the system code, istr_cloud_url, the
                // ADDRESS kind, the search text and istr_prop_nos.
                if (istr_cloud_enabled == new Sybase.PowerBuilder.PBString("Y"))
                {
                    lst_cloud = (c__search_list)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)invo_zenlebex.uf_search(new Sybase.PowerBuilder.PBString("merit_user"), istr_property_sys, istr_cloud_url, new Sybase.PowerBuilder.PBString("ADDRESS"), istr_search_string, (Sybase.PowerBuilder.PBUnboundedStringArray)(istr_prop_nos).ToUnbounded(typeof(Sybase.PowerBuilder.PBString))));
                    // Cloud results are appended rather than substituted: each entry is cloned
                    // onto the end of ist_search_list. Example: with 3 entries already present and
                    // 2 returned, the new ones land at indexes 4 and 5.
                    if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(lst_cloud.search_dets)) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
                    {
                        li_cloud = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                        while (li_cloud <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(lst_cloud.search_dets)))
                        {
                            // The next index is recomputed on each pass, so every entry is written
                            // one past the list's current upper bound.
                            ll_next_idx = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(ist_search_list.search_dets));
                            ll_next_idx++;
                            ((Sybase.PowerBuilder.PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_next_idx)] = (c__search_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(c__search_details)((Sybase.PowerBuilder.PBArray)lst_cloud.search_dets)[li_cloud]);
                            li_cloud = li_cloud + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                        }
                    }
                }
                else
                {
                    // Address dispatch differs from the name dispatch: B and D share
                    // of_get_pathway_addrs, while V and W go to separate methods. A code not
                    // listed runs nothing.
                    ls_type = istr_property_sys;
                    if (ls_type == new Sybase.PowerBuilder.PBString("M"))
                    {
                        this.of_get_cm_addrs();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("P"))
                    {
                        this.of_get_rap_addrs();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("F"))
                    {
                        this.of_get_fuj_addrs();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("L"))
                    {
                        this.of_get_lynx_addrs();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("B") | ls_type == new Sybase.PowerBuilder.PBString("D"))
                    {
                        this.of_get_pathway_addrs();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("G"))
                    {
                        this.of_get_propgov_addrs();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("V"))
                    {
                        this.of_get_authority_addrs();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("W"))
                    {
                        this.of_get_authority_addrs_ass();
                    }
                    else if (ls_type == new Sybase.PowerBuilder.PBString("X"))
                    {
                        this.of_get_magiq_addrs();
                    }
                }
            }
        }
        // The animal search runs only for system P, only when animals were requested through ALL,
        // PROPERTYRATING ANIMALS or the empty-array default, and only on single-part text. The raw
        // search string is passed in directly.
        if (istr_property_sys == new Sybase.PowerBuilder.PBString("P") & ib_srch_prop_animals == new Sybase.PowerBuilder.PBBoolean(true))
        {
            if (ll_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))
            {
                this.of_get_rap_animals(istr_search_string);
            }
        }
        // Returns the instance list itself, so the caller receives the same object this search
        // object keeps.
        return ist_search_list;
    }
}
