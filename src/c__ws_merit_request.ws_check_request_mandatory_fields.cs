/*
 * Reports which input fields a merit request must carry, as "Y"/"N" flags on a
 * c__request_mandatory_fields result. The caller's credentials are checked first through
 * f_check_login; if they fail, only that check's status and message are returned. Otherwise the
 * method looks up the request type and, when a function code is given, the request function, to
 * choose a provider code; that code sets three of the flags. Then it reads one row of per-field
 * settings from sr_req_fields and resolves each field against an ini "highlights" string. Every
 * query runs on the application's shared sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Exposed as a web service function. The result always comes back: on a failed login only
    /// ws_status and ws_message are filled; on success those two are not set here, and the flag
    /// fields are filled instead. need_function is set only in one case, so otherwise it keeps
    /// whatever value the new instance starts with.
    /// </summary>
    [PBFunction("ws_check_request_mandatory_fields", PBModifier.None, PBFunctionType.Function)]
    public virtual c__request_mandatory_fields ws_check_request_mandatory_fields(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code)
    {
        // Holds the ws_status from the login check, not an array bound; it is copied into the
        // result only when login fails.
        PBLong li_upper_bound = PBLong.DefaultValue;
        PBLong li_idx = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_option = PBString.DefaultValue;
        // One slot per character position of the highlights string, indexed 1 to 30; each slot is
        // the fallback setting for the field of the same number.
        PBBoundedStringArray options = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 30 }));
        PBString ls_hilights = PBString.DefaultValue;
        PBString ls_need_provider = PBString.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        PBString ls_need_function = PBString.DefaultValue;
        PBString ls_need_facility = PBString.DefaultValue;
        PBString ls_need_request_type = PBString.DefaultValue;
        PBString ls_need_refer_no = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        // Receives the 29 field_NN columns of sr_req_fields, so that entry n holds field_n.
        PBUnboundedStringArray ls_field_value = new PBUnboundedStringArray();
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBBoolean lb_ok = PBBoolean.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_function_place = PBString.DefaultValue;
        PBString ls_need_customer_name = PBString.DefaultValue;
        PBString ls_need_customer_address = PBString.DefaultValue;
        PBString ls_need_request_description = PBString.DefaultValue;
        PBString ls_function_desc = PBString.DefaultValue;
        c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__request_mandatory_fields lstr_request_mandatory_fields = (c__request_mandatory_fields)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_mandatory_fields));

        // The login result is cloned from f_check_login, replacing the instance created above; its
        // message is also consulted at the end to decide whether PBSQL.Stop is called.
        lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lstr_login_result.validated;
        li_upper_bound = lstr_login_result.ws_status;
        ls_message = lstr_login_result.ws_message;
        ls_result = "SUCCESS";
        // A failed login skips every database lookup and returns just the status and message from
        // the check.
        if ((lb_validated == false))
        {
            lstr_request_mandatory_fields.ws_status = li_upper_bound;
            lstr_request_mandatory_fields.ws_message = ls_message;
        }
        else
        {
            lb_ok = false;
            // The select writes into the slots of this array rather than into the locals, so the
            // locals are read back from it once the select returns.
            IPBValue[] lpb_parameters = new IPBValue[] {
                ls_need_refer_no,
                ls_need_request_type,
                ls_need_facility};
            // sr_parameters is read with no where clause, so the values come from whichever row
            // the database returns.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] {
                        "select wb_ntype,wb_atype,wb_ltype " +
                        "    from sr_parameters "},
                        null),
                    new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}),
                null,
                lpb_parameters,
                new PBDataType[] {
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String},
                c__traveller.GetCurrentApplication().sqlca);
            ls_need_refer_no = (PBString) lpb_parameters[0];
            ls_need_request_type = (PBString) lpb_parameters[1];
            ls_need_facility = (PBString) lpb_parameters[2];
            // Null request-type and facility parameters are turned into empty strings so that
            // later string comparisons see a value.
            if ((bool) (PBSystemFunctions.IsNull(ls_need_request_type)))
            {
                ls_need_request_type = "";
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_need_facility)))
            {
                ls_need_facility = "";
            }
            ls_service_code = service_code;
            ls_request_code = request_code;
            ls_function_code = function_code;
            ls_function_desc = "";
            // Output holders for the request type lookup: the first column, request_code, lands in
            // ls_need_provider, which every later path overwrites; only the second, need_function,
            // is used from this row.
            IPBValue[] lpb_request_type = new IPBValue[] {
                ls_need_provider,
                ls_need_function};
            // The where clause is split into pieces, and ls_service_code and ls_request_code are
            // bound between them in order, so the key is service plus request code.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] {
                        "select request_code,need_function " +
                        "    from sr_request_types" +
                        "    where service_code = ",
                        "    and request_code = ",
                        " "},
                        new IPBValue[] {
                            ls_service_code,
                            ls_request_code}),
                    new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}),
                new IPBValue[] {
                    ls_service_code,
                    ls_request_code},
                lpb_request_type,
                new PBDataType[] {
                    PBDataType.String,
                    PBDataType.String},
                c__traveller.GetCurrentApplication().sqlca);
            ls_need_provider = (PBString) lpb_request_type[0];
            ls_need_function = (PBString) lpb_request_type[1];
            // need_function is flagged "Y" only when no function code was supplied (null or empty)
            // and the request type says a function is needed. A single space does not count as
            // missing here, although the next test treats it as blank.
            if ((bool) (PBSystemFunctions.IsNull(function_code) | function_code == ""))
            {
                if ((bool) (ls_need_function == "Y"))
                {
                    lstr_request_mandatory_fields.need_function = "Y";
                }
            }
            // A null, empty or single-space function code means no function row is consulted:
            // override is "N" and placement is "N", so the provider code comes from the request
            // type.
            if ((bool) (PBSystemFunctions.IsNull(function_code) | function_code == "" | function_code == " "))
            {
                ls_oride_ind = "N";
                ls_function_place = "N";
            }
            else
            {
                // Looks up the function-level row for service, request and function code;
                // need_provider and oride_ind from it can take precedence over the request type.
                IPBValue[] lpb_request_fnct = new IPBValue[] {
                    ls_need_provider,
                    ls_oride_ind};
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(new string[] {
                            "select need_provider,oride_ind " +
                            "    from sr_request_fncts" +
                            "    where service_code = ",
                            "    and request_code = ",
                            "    and function_code = ",
                            " "},
                            new IPBValue[] {
                                ls_service_code,
                                ls_request_code,
                                function_code}),
                        new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)}),
                    new IPBValue[] {
                        ls_service_code,
                        ls_request_code,
                        function_code},
                    lpb_request_fnct,
                    new PBDataType[] {
                        PBDataType.String,
                        PBDataType.String},
                    c__traveller.GetCurrentApplication().sqlca);
                ls_need_provider = (PBString) lpb_request_fnct[0];
                ls_oride_ind = (PBString) lpb_request_fnct[1];
                ls_function_place = "N";
                // Placement is decided only when the select succeeds. If no row is found or an
                // error occurs, ls_function_place stays "N", so need_provider is re-read from
                // the request type row below.
                if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) 0))
                {
                    // A missing override indicator counts as "N", so a function row without one
                    // does not take precedence.
                    if ((bool) (PBSystemFunctions.IsNull(ls_oride_ind) | ls_oride_ind == ""))
                    {
                        ls_oride_ind = "N";
                    }
                    // Only an override of "Y" keeps the function row's need_provider; any other
                    // value sends control to the request type lookup below.
                    if ((bool) (ls_oride_ind == "Y"))
                    {
                        ls_function_place = "Y";
                    }
                    else
                    {
                        ls_function_place = "N";
                    }
                }
            }
            // Reached when no function code was given, the function lookup found nothing or
            // failed, or the override was not "Y". The provider code is then re-read from
            // sr_request_types for the same service and request.
            if ((bool) (ls_function_place == "N"))
            {
                IPBValue[] lpb_provider = new IPBValue[] {
                    ls_need_provider};
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(new string[] {
                            "select need_provider " +
                            "    from sr_request_types" +
                            "    where service_code = ",
                            "    and request_code = ",
                            " "},
                            new IPBValue[] {
                                ls_service_code,
                                ls_request_code}),
                        new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false)}),
                    new IPBValue[] {
                        ls_service_code,
                        ls_request_code},
                    lpb_provider,
                    new PBDataType[] {
                        PBDataType.String},
                    c__traveller.GetCurrentApplication().sqlca);
                ls_need_provider = (PBString) lpb_provider[0];
            }
            // Each provider code sets three flags: customer address, customer name and request
            // description. D sets all three; Y sets address only; C name only; E description only;
            // B address and name; F address and description; G name and description. Any other
            // code, including null, leaves all three at their initial default.
            if ((bool) (ls_need_provider == "D"))
            {
                ls_need_customer_address = "Y";
                ls_need_customer_name = "Y";
                ls_need_request_description = "Y";
            }
            else if ((bool) (ls_need_provider == "Y"))
            {
                ls_need_customer_address = "Y";
                ls_need_customer_name = "N";
                ls_need_request_description = "N";
            }
            else if ((bool) (ls_need_provider == "C"))
            {
                ls_need_customer_address = "N";
                ls_need_customer_name = "Y";
                ls_need_request_description = "N";
            }
            else if ((bool) (ls_need_provider == "E"))
            {
                ls_need_customer_address = "N";
                ls_need_customer_name = "N";
                ls_need_request_description = "Y";
            }
            else if ((bool) (ls_need_provider == "B"))
            {
                ls_need_customer_address = "Y";
                ls_need_customer_name = "Y";
                ls_need_request_description = "N";
            }
            else if ((bool) (ls_need_provider == "F"))
            {
                ls_need_customer_address = "Y";
                ls_need_customer_name = "N";
                ls_need_request_description = "Y";
            }
            else if ((bool) (ls_need_provider == "G"))
            {
                ls_need_customer_address = "N";
                ls_need_customer_name = "Y";
                ls_need_request_description = "Y";
            }
            // The flags go into differently named result fields: the address flag into
            // location_address, the name flag into customer_address, the description flag into
            // facility. For example, provider "F" gives location_address "Y", customer_address
            // "N", facility "Y".
            lstr_request_mandatory_fields.location_address = ls_need_customer_address;
            lstr_request_mandatory_fields.customer_address = ls_need_customer_name;
            lstr_request_mandatory_fields.facility = ls_need_request_description;
            // The sr_req_fields key uses the caller's function code only when the function row
            // overrides. Otherwise the row keyed by an empty function code is read, which holds
            // the request-level settings.
            if ((bool) (ls_oride_ind == "Y"))
            {
                ls_function_code = function_code;
            }
            else
            {
                ls_function_code = "";
            }
            // The highlights value from the ini file supplies one setting character per field
            // position, used when sr_req_fields gives neither "M" nor "N" for a field.
            ls_hilights = c__f_rs_get_ini_value.f_rs_get_ini_value("application", "highlights", "");
            li_pos = 0;
            // With no highlights configured, all 30 slots are "N", so a field that sr_req_fields
            // leaves undecided resolves to not mandatory.
            if ((bool) (ls_hilights == ""))
            {
                // A do-while from position 1 to 30 fills every slot of the bounded array exactly
                // once.
                do
                {
                    li_pos = li_pos + 1;
                    ls_option = "N";
                    options[li_pos] = ls_option;
                }
                while ((bool) (li_pos < 30));
            }
            else
            {
                do
                {
                    li_pos = li_pos + 1;
                    // Position n takes the nth character of the highlights string. For "NNNNM",
                    // slot 5 is "M" and slots 1 to 4 are "N". Positions past the end of a shorter
                    // string get the empty string from Mid, which never matches "M".
                    ls_option = PBSystemFunctions.Mid(ls_hilights, li_pos, 1);
                    options[li_pos] = ls_option;
                }
                while ((bool) (li_pos < 30));
            }
            // Supplies 29 output holders, one per field_NN column, taken from entries 1 to 29 of
            // ls_field_value in column order.
            IPBValue[] lpb_fields = new IPBValue[] {
                ls_field_value[ls_field_value.Extend(1)],
                ls_field_value[ls_field_value.Extend(2)],
                ls_field_value[ls_field_value.Extend(3)],
                ls_field_value[ls_field_value.Extend(4)],
                ls_field_value[ls_field_value.Extend(5)],
                ls_field_value[ls_field_value.Extend(6)],
                ls_field_value[ls_field_value.Extend(7)],
                ls_field_value[ls_field_value.Extend(8)],
                ls_field_value[ls_field_value.Extend(9)],
                ls_field_value[ls_field_value.Extend(10)],
                ls_field_value[ls_field_value.Extend(11)],
                ls_field_value[ls_field_value.Extend(12)],
                ls_field_value[ls_field_value.Extend(13)],
                ls_field_value[ls_field_value.Extend(14)],
                ls_field_value[ls_field_value.Extend(15)],
                ls_field_value[ls_field_value.Extend(16)],
                ls_field_value[ls_field_value.Extend(17)],
                ls_field_value[ls_field_value.Extend(18)],
                ls_field_value[ls_field_value.Extend(19)],
                ls_field_value[ls_field_value.Extend(20)],
                ls_field_value[ls_field_value.Extend(21)],
                ls_field_value[ls_field_value.Extend(22)],
                ls_field_value[ls_field_value.Extend(23)],
                ls_field_value[ls_field_value.Extend(24)],
                ls_field_value[ls_field_value.Extend(25)],
                ls_field_value[ls_field_value.Extend(26)],
                ls_field_value[ls_field_value.Extend(27)],
                ls_field_value[ls_field_value.Extend(28)],
                ls_field_value[ls_field_value.Extend(29)]};
            // Reads the field settings row for service, request and the function code chosen
            // above. If no row exists the holders keep what they held before the select, and each
            // field then falls back to its highlights slot.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] {
                        "select field_01,field_02,field_03,field_04,field_05,field_06,field_07, " +
                        "  field_08,field_09,field_10,field_11,field_12,field_13,field_14, " +
                        "  field_15,field_16,field_17,field_18,field_19,field_20,field_21, " +
                        "  field_22,field_23,field_24,field_25,field_26,field_27, " +
                        "  field_28,field_29 " +
                        "    from sr_req_fields" +
                        "    WHERE service_code = ",
                        "    AND request_code = ",
                        "    AND function_code = ",
                        " "},
                        new IPBValue[] {
                            ls_service_code,
                            ls_request_code,
                            ls_function_code}),
                    new DBOutputVarInfo[] {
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
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}),
                new IPBValue[] {
                    ls_service_code,
                    ls_request_code,
                    ls_function_code},
                lpb_fields,
                new PBDataType[] {
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String},
                c__traveller.GetCurrentApplication().sqlca);
            // Copies the select results back by position: lpb_fields[n - 1] holds field_n, so
            // field_21 lands in ls_field_value[21].
            for (int li_field = 1; li_field <= 29; li_field++)
            {
                ls_field_value[ls_field_value.Extend(li_field)] = (PBString) lpb_fields[li_field - 1];
            }
            // Each block below applies the same rule to one column: "M" gives "Y", "N" gives "N",
            // and anything else, including null, defers to the highlights slot of the same number,
            // where "M" gives "Y" and all else gives "N". For example, field_05 null with
            // highlights slot 5 "M" makes telephone "Y".
            if ((bool) (PBSystemFunctions.UpperBound(ls_field_value) > 0))
            {
                // ls_need_provider is reused here only as a scratch holder for the column being
                // tested; the provider flags were already stored above.
                ls_need_provider = (PBString) ls_field_value[21];
                if ((bool) (ls_need_provider == "M"))
                {
                    lstr_request_mandatory_fields.refer_no = "Y";
                }
                else if ((bool) (ls_need_provider == "N"))
                {
                    lstr_request_mandatory_fields.refer_no = "N";
                }
                else if ((bool) ((PBString) options[21] == "M"))
                {
                    lstr_request_mandatory_fields.refer_no = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.refer_no = "N";
                }
                // Column 28 drives the request_type flag.
                ls_need_provider = (PBString) ls_field_value[28];
                if ((bool) (ls_need_provider == "M"))
                {
                    lstr_request_mandatory_fields.request_type = "Y";
                }
                else if ((bool) (ls_need_provider == "N"))
                {
                    lstr_request_mandatory_fields.request_type = "N";
                }
                else if ((bool) ((PBString) options[28] == "M"))
                {
                    lstr_request_mandatory_fields.request_type = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.request_type = "N";
                }
                // Column 13 drives the request_description flag, separate from the facility flag
                // set from the provider code.
                ls_need_provider = (PBString) ls_field_value[13];
                if ((bool) (ls_need_provider == "M"))
                {
                    lstr_request_mandatory_fields.request_description = "Y";
                }
                else if ((bool) (ls_need_provider == "N"))
                {
                    lstr_request_mandatory_fields.request_description = "N";
                }
                else if ((bool) ((PBString) options[13] == "M"))
                {
                    lstr_request_mandatory_fields.request_description = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.request_description = "N";
                }
                // Columns 1, 2, 4, 5 and 6 map to surname, given name, preferred title, telephone
                // and name type; column 3 is not consulted.
                if ((bool) ((PBString) ls_field_value[1] == "M"))
                {
                    lstr_request_mandatory_fields.surname = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[1] == "N"))
                {
                    lstr_request_mandatory_fields.surname = "N";
                }
                else if ((bool) ((PBString) options[1] == "M"))
                {
                    lstr_request_mandatory_fields.surname = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.surname = "N";
                }
                if ((bool) ((PBString) ls_field_value[2] == "M"))
                {
                    lstr_request_mandatory_fields.given_name = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[2] == "N"))
                {
                    lstr_request_mandatory_fields.given_name = "N";
                }
                else if ((bool) ((PBString) options[2] == "M"))
                {
                    lstr_request_mandatory_fields.given_name = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.given_name = "N";
                }
                if ((bool) ((PBString) ls_field_value[4] == "M"))
                {
                    lstr_request_mandatory_fields.pref_title = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[4] == "N"))
                {
                    lstr_request_mandatory_fields.pref_title = "N";
                }
                else if ((bool) ((PBString) options[4] == "M"))
                {
                    lstr_request_mandatory_fields.pref_title = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.pref_title = "N";
                }
                if ((bool) ((PBString) ls_field_value[5] == "M"))
                {
                    lstr_request_mandatory_fields.telephone = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[5] == "N"))
                {
                    lstr_request_mandatory_fields.telephone = "N";
                }
                else if ((bool) ((PBString) options[5] == "M"))
                {
                    lstr_request_mandatory_fields.telephone = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.telephone = "N";
                }
                if ((bool) ((PBString) ls_field_value[6] == "M"))
                {
                    lstr_request_mandatory_fields.name_type = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[6] == "N"))
                {
                    lstr_request_mandatory_fields.name_type = "N";
                }
                else if ((bool) ((PBString) options[6] == "M"))
                {
                    lstr_request_mandatory_fields.name_type = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.name_type = "N";
                }
                // Columns 22 to 26 map to work phone, mobile, fax, email and company name; columns
                // 27 and 29 are not consulted here.
                if ((bool) ((PBString) ls_field_value[22] == "M"))
                {
                    lstr_request_mandatory_fields.work_phone = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[22] == "N"))
                {
                    lstr_request_mandatory_fields.work_phone = "N";
                }
                else if ((bool) ((PBString) options[22] == "M"))
                {
                    lstr_request_mandatory_fields.work_phone = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.work_phone = "N";
                }
                if ((bool) ((PBString) ls_field_value[23] == "M"))
                {
                    lstr_request_mandatory_fields.mobile_no = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[23] == "N"))
                {
                    lstr_request_mandatory_fields.mobile_no = "N";
                }
                else if ((bool) ((PBString) options[23] == "M"))
                {
                    lstr_request_mandatory_fields.mobile_no = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.mobile_no = "N";
                }
                if ((bool) ((PBString) ls_field_value[24] == "M"))
                {
                    lstr_request_mandatory_fields.fax = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[24] == "N"))
                {
                    lstr_request_mandatory_fields.fax = "N";
                }
                else if ((bool) ((PBString) options[24] == "M"))
                {
                    lstr_request_mandatory_fields.fax = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.fax = "N";
                }
                if ((bool) ((PBString) ls_field_value[25] == "M"))
                {
                    lstr_request_mandatory_fields.email_address = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[25] == "N"))
                {
                    lstr_request_mandatory_fields.email_address = "N";
                }
                else if ((bool) ((PBString) options[25] == "M"))
                {
                    lstr_request_mandatory_fields.email_address = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.email_address = "N";
                }
                if ((bool) ((PBString) ls_field_value[26] == "M"))
                {
                    lstr_request_mandatory_fields.company_name = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[26] == "N"))
                {
                    lstr_request_mandatory_fields.company_name = "N";
                }
                else if ((bool) ((PBString) options[26] == "M"))
                {
                    lstr_request_mandatory_fields.company_name = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.company_name = "N";
                }
                // Columns 7 to 12 map to the address parts: house number, suffix, street name,
                // street type, locality and address description. Columns 14 to 20 are not
                // consulted.
                if ((bool) ((PBString) ls_field_value[7] == "M"))
                {
                    lstr_request_mandatory_fields.house_no = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[7] == "N"))
                {
                    lstr_request_mandatory_fields.house_no = "N";
                }
                else if ((bool) ((PBString) options[7] == "M"))
                {
                    lstr_request_mandatory_fields.house_no = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.house_no = "N";
                }
                if ((bool) ((PBString) ls_field_value[8] == "M"))
                {
                    lstr_request_mandatory_fields.house_suffix = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[8] == "N"))
                {
                    lstr_request_mandatory_fields.house_suffix = "N";
                }
                else if ((bool) ((PBString) options[8] == "M"))
                {
                    lstr_request_mandatory_fields.house_suffix = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.house_suffix = "N";
                }
                if ((bool) ((PBString) ls_field_value[9] == "M"))
                {
                    lstr_request_mandatory_fields.street_name = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[9] == "N"))
                {
                    lstr_request_mandatory_fields.street_name = "N";
                }
                else if ((bool) ((PBString) options[9] == "M"))
                {
                    lstr_request_mandatory_fields.street_name = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.street_name = "N";
                }
                if ((bool) ((PBString) ls_field_value[10] == "M"))
                {
                    lstr_request_mandatory_fields.street_type = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[10] == "N"))
                {
                    lstr_request_mandatory_fields.street_type = "N";
                }
                else if ((bool) ((PBString) options[10] == "M"))
                {
                    lstr_request_mandatory_fields.street_type = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.street_type = "N";
                }
                if ((bool) ((PBString) ls_field_value[11] == "M"))
                {
                    lstr_request_mandatory_fields.locality = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[11] == "N"))
                {
                    lstr_request_mandatory_fields.locality = "N";
                }
                else if ((bool) ((PBString) options[11] == "M"))
                {
                    lstr_request_mandatory_fields.locality = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.locality = "N";
                }
                if ((bool) ((PBString) ls_field_value[12] == "M"))
                {
                    lstr_request_mandatory_fields.address_description = "Y";
                }
                else if ((bool) ((PBString) ls_field_value[12] == "N"))
                {
                    lstr_request_mandatory_fields.address_description = "N";
                }
                else if ((bool) ((PBString) options[12] == "M"))
                {
                    lstr_request_mandatory_fields.address_description = "Y";
                }
                else
                {
                    lstr_request_mandatory_fields.address_description = "N";
                }
            }
            // Pos returns 0 when "database" is absent from the login message. Only then is
            // PBSQL.Stop issued on the shared sqlca; when the message mentions the database, the
            // transaction is left untouched.
            li_pos = PBSystemFunctions.Pos(ls_message, "database");
            if ((bool) (li_pos == 0))
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis,
                    c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // The same instance is returned on both paths; which fields it carries depends on whether
        // the login check passed.
        return lstr_request_mandatory_fields;
    }
}
