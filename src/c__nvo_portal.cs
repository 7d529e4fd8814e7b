/*
 * Builds the list of UDFs attached to a service, request and function code, along with any values
 * already stored against actions, and returns it as a c__request_udf_list. uo_get_srf_udf cleans
 * up its inputs and looks up the caller's security group and the function's override flag. It then
 * reads sr_serv_udf through up to three cursors (service, request and function level), chosen by
 * access_type, and appends each row to a set of parallel arrays at one shared running index. A
 * second pass repeats action-level cursors once per entry of ll_rc, and a third pass fills empty
 * action values from sr_act_udf. Finally the arrays are copied into c__udf_details elements, or
 * into one placeholder element with status -1 when nothing was found; the private helpers wrap
 * PBSQL select and fetch calls on the application's sqlca.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("nvo_portal", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_portal : PBNonVisualObject {
    /// <summary>
    /// Returns the fields for s_code, r_code and f_code as one c__request_udf_list. access_type
    /// picks the levels read: A reads service, request and function; S reads service only; R
    /// request only; F function only; B service and request; C request and function. Any other
    /// value reads nothing and yields the placeholder result. Rows are numbered 1..ll_count in the
    /// order service, request, function, then action rows, and within each cursor by order_no.
    /// user_id is used only to find the security group that udf_role must match.
    /// </summary>
    [PBFunctionAttribute("uo_get_srf_udf", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_udf_list uo_get_srf_udf(PBString s_code, PBString r_code, PBString f_code, PBString access_type, PBString user_id) {
        // Running total of rows appended by every cursor. Each append first increments it, so it
        // is both the row count and the index of the newest entry in all the per-field arrays
        // below.
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_size = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        // The per-field arrays are parallel: index i in each of them describes the same field row.
        // Every cursor loop writes all twenty of them at the same ll_count to keep them aligned.
        PBUnboundedLongArray ll_order = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_num = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_depends = new PBUnboundedLongArray();
        // ll_rc holds action ids. Each entry drives one pass of the action-level cursors, and its
        // value is stored as the action id of every row fetched in that pass.
        PBUnboundedLongArray ll_rc = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_action_id = new PBUnboundedLongArray();
        // Receives field_size for each row; it is later copied into udf_fld_size.
        PBUnboundedLongArray ll_used_per_type = new PBUnboundedLongArray();
        PBInt li_udf_num = PBInt.DefaultValue;
        PBInt li_order = PBInt.DefaultValue;
        PBInt li_status = PBInt.DefaultValue;
        PBString ls_separator = PBString.DefaultValue;
        PBString ls_count_ind = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_mandatory = PBString.DefaultValue;
        PBString ls_data_value = PBString.DefaultValue;
        PBString ls_op_code = PBString.DefaultValue;
        PBString ls_value = PBString.DefaultValue;
        PBString ls_look_type = PBString.DefaultValue;
        PBString ls_act_reqd_code = PBString.DefaultValue;
        PBString ls_act_comp_code = PBString.DefaultValue;
        // ls_data_values, like ls_code_desc, is indexed by action position rather than by field
        // row: entry k holds the description fetched for ls_code_desc[k].
        PBUnboundedStringArray ls_data_values = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_act_reqd_codes = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_mandatory_ind = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_type = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_name = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_data = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_level = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_active_ind = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_op_codes = new PBUnboundedStringArray();
        // Holds the udf_value column, read alongside depend_on and op_code, and ends up in
        // udf_dep_value.
        PBUnboundedStringArray ls_dependancies = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_code_desc = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_looktype = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_action_required = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_action_reqds = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_action_comps = new PBUnboundedStringArray();
        PBString ls_showtext_inline_value = PBString.DefaultValue;
        PBUnboundedStringArray ls_showtext_inline = new PBUnboundedStringArray();
        PBString ls_show_text_value = PBString.DefaultValue;
        PBUnboundedStringArray ls_show_text = new PBUnboundedStringArray();
        // Receives the security_group of user_id rather than a user id; every cursor compares
        // udf_role against it.
        PBString ls_user_id = PBString.DefaultValue;
        PBBoolean lb_udf_found = PBBoolean.DefaultValue;
        // Gates the sr_act_udf pass. Each action-level row that is appended sets it to false.
        PBBoolean lb_info = PBBoolean.DefaultValue;
        // Single argument structure for f_rs_get_code_desc; its keys are overwritten on each pass
        // of the description loop.
        c__st_rs_code_ret lst_rs_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__request_udf_list lstr_return = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
        // Typed array of c__udf_details filled from the parallel arrays at the end, then assigned
        // into the returned structure.
        PBUnboundedArray lstr_udf_details = new PBUnboundedArray(typeof(c__udf_details));
        // Each cursor is created, opened, fetched to the end and closed within its own block. The
        // three action-level cursors are recreated once per ll_rc entry.
        DBCursor cu_udf_serv = null;
        DBCursor cu_udf_req = null;
        DBCursor cu_udf_fnct = null;
        DBCursor cu_udf_serv_act = null;
        DBCursor cu_udf_req_act = null;
        DBCursor cu_udf_fnct_act = null;
        // Shared buffer of value slots for SelectInto and FetchInto. It is rebuilt before each
        // call from the current variables and read back by position afterwards, so slot order must
        // match the SELECT column order.
        IPBValue[] lv_values;
// Gets all UDFs attached to passed in (ServiceCode, RequestCode
// and FunctionCode)
// NOTE : that we only send back those which are active (active_ind = 'Y')
        if ((bool)PBSystemFunctions.IsNull((PBAny)s_code)) {
            // Null codes become empty strings, so the later f_code checks and the SQL bindings
            // work on a value rather than on null.
            s_code = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)r_code)) {
            r_code = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)f_code)) {
            f_code = new PBString("");
        }
        // A null, empty or SEARCH access_type is treated as A, so all three levels are read. Upper
        // makes the SEARCH check case-blind; for example "search" becomes "A".
        if ((bool)(PBSystemFunctions.IsNull((PBAny)access_type) | access_type == new PBString("") | PBSystemFunctions.Upper(access_type) == new PBString("SEARCH"))) {
            access_type = new PBString("A");
        }
        lv_values = new IPBValue[] { AsValue(ls_user_id) };
        // Case-insensitive lookup of the caller's security group. Fields with a null or empty
        // udf_role pass every cursor, while a field with a role passes only when the role equals
        // this group.
        SelectInto(new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { AsValue(user_id) }, lv_values, new PBDataType[] { PBDataType.String });
        ls_user_id = (PBString)(object)lv_values[0];
        // With no function code there is no override flag to read, so lb_udf_found is false and
        // only count_ind of the request type is fetched.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)f_code) | f_code == new PBString(""))) {
            lb_udf_found = new PBBoolean(false);
            lv_values = new IPBValue[] { AsValue(ls_count_ind) };
            SelectInto(new string[] { "select count_ind     from sr_request_types    Where service_code = ", "    and request_code = ", " " }, new IPBValue[] { AsValue(s_code), AsValue(r_code) }, lv_values, new PBDataType[] { PBDataType.String });
            ls_count_ind = (PBString)(object)lv_values[0];
        } else {
            lv_values = new IPBValue[] { AsValue(ls_oride_ind), AsValue(ls_count_ind) };
            // With a function code, oride_ind from sr_request_fncts decides lb_udf_found. A null
            // counts as N, and only Y sets the flag. The flag later decides whether f_code becomes
            // the third key of the description lookup.
            SelectInto(new string[] { "select oride_ind,count_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { AsValue(s_code), AsValue(r_code), AsValue(f_code) }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String });
            ls_oride_ind = (PBString)(object)lv_values[0];
            ls_count_ind = (PBString)(object)lv_values[1];
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_oride_ind)) {
                ls_oride_ind = new PBString("N");
            }
            if ((bool)(ls_oride_ind == new PBString("Y"))) {
                lb_udf_found = new PBBoolean(true);
            } else {
                lb_udf_found = new PBBoolean(false);
            }
        }
        // Three copies of this dash run joined together form the data shown for type C rows.
        ls_separator = new PBString("--------------------------------------------------");
        // Service-level fields, stored with request and function '*ALL*', are read for access
        // types A, S and B.
        if ((bool)(access_type == new PBString("A") | access_type == new PBString("S") | access_type == new PBString("B"))) {
            // Returns only active, non-action fields (act_level_ind N) whose udf_display is A, C,
            // null or empty, and whose udf_role is unset or equals the security group, ordered by
            // order_no.
            cu_udf_serv = new DBCursor("__DBVARPrefix_c1", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_display = 'A' or udf_display = 'C' or udf_display is null or udf_display = '')   and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " }, new IPBValue[] { AsValue(s_code), AsValue(ls_user_id) }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(CurrentRuntime(), cu_udf_serv);
            // Setting the code to 0 lets the while loop make its first fetch.
            ll_sqlcode = (PBLong)new PBInt(0);
            // The loop stops at the first fetch whose SQLCode is not 0, which happens when rows
            // run out or the fetch fails. The values from that last fetch are not appended.
            while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                // The twelve slots follow the cursor's column order and line up with the twelve
                // types from UdfColumnTypes; the lines below copy them back into the variables.
                lv_values = new IPBValue[] { AsValue(li_udf_num), AsValue(li_order), AsValue(ls_name), AsValue(ls_type), AsValue(ls_mandatory), AsValue(li_status), AsValue(ls_op_code), AsValue(ls_value), AsValue(ls_look_type), AsValue(ll_size), AsValue(ls_showtext_inline_value), AsValue(ls_show_text_value) };
                FetchInto(cu_udf_serv, lv_values, UdfColumnTypes());
                li_udf_num = (PBInt)(object)lv_values[0];
                li_order = (PBInt)(object)lv_values[1];
                ls_name = (PBString)(object)lv_values[2];
                ls_type = (PBString)(object)lv_values[3];
                ls_mandatory = (PBString)(object)lv_values[4];
                li_status = (PBInt)(object)lv_values[5];
                ls_op_code = (PBString)(object)lv_values[6];
                ls_value = (PBString)(object)lv_values[7];
                ls_look_type = (PBString)(object)lv_values[8];
                ll_size = (PBLong)(object)lv_values[9];
                ls_showtext_inline_value = (PBString)(object)lv_values[10];
                ls_show_text_value = (PBString)(object)lv_values[11];
                // SQLCode is read straight after the fetch, before anything else can change sqlca.
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                    ll_count++;
                    // Every array is written at the same ll_count. For example, two service rows
                    // and then one request row give indexes 1 and 2 with level S and index 3 with
                    // level R.
                    ll_udf_num[ll_udf_num.Extend((int)ll_count)] = (PBLong)li_udf_num;
                    ll_order[ll_order.Extend((int)ll_count)] = (PBLong)li_order;
                    ls_udf_type[ls_udf_type.Extend((int)ll_count)] = ls_type;
                    ls_looktype[ls_looktype.Extend((int)ll_count)] = ls_look_type;
                    ll_used_per_type[ll_used_per_type.Extend((int)ll_count)] = ll_size;
                    // Level letter S goes into udf_level of the result. For action rows it is also
                    // the act_level_ind key of the sr_act_udf lookup.
                    ls_level[ls_level.Extend((int)ll_count)] = new PBString("S");
                    // Action id 0 and active flag N mark a non-action row, which the sr_act_udf
                    // pass skips.
                    ll_action_id[ll_action_id.Extend((int)ll_count)] = (PBLong)new PBInt(0);
                    ls_active_ind[ls_active_ind.Extend((int)ll_count)] = new PBString("N");
                    // A null depend_on is stored as 0, so udf_depends is never null.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)li_status)) {
                        li_status = new PBInt(0);
                    }
                    ll_depends[ll_depends.Extend((int)ll_count)] = (PBLong)li_status;
                    // Type C rows get the separator line as their data. Type E rows get a header
                    // built from the name, so Notes becomes "    ********Notes********    ". All
                    // other types start with empty data.
                    if ((bool)(ls_type == new PBString("C"))) {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = (ls_separator + ls_separator + ls_separator);
                    } else if ((bool)(ls_type == new PBString("E"))) {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = (new PBString("    ********") + ls_name + new PBString("********    "));
                    } else {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = new PBString("");
                    }
                    // A null or empty mandatory_ind is stored as N.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mandatory) | ls_mandatory == new PBString(""))) {
                        ls_mandatory = new PBString("N");
                    }
                    ls_mandatory_ind[ls_mandatory_ind.Extend((int)ll_count)] = ls_mandatory;
                    // op_code and udf_value are stored unchanged, nulls included.
                    ls_op_codes[ls_op_codes.Extend((int)ll_count)] = ls_op_code;
                    ls_dependancies[ls_dependancies.Extend((int)ll_count)] = ls_value;
                    // Non-action rows get empty action fields, so these four arrays stay aligned
                    // with the rest.
                    ls_action_required[ls_action_required.Extend((int)ll_count)] = new PBString("");
                    ls_action_reqds[ls_action_reqds.Extend((int)ll_count)] = new PBString("");
                    ls_action_comps[ls_action_comps.Extend((int)ll_count)] = new PBString("");
                    ls_act_reqd_codes[ls_act_reqd_codes.Extend((int)ll_count)] = new PBString("");
                    // showtext_inline and show_text are stored unchanged.
                    ls_showtext_inline[ls_showtext_inline.Extend((int)ll_count)] = ls_showtext_inline_value;
                    ls_show_text[ls_show_text.Extend((int)ll_count)] = ls_show_text_value;
                }
            }
            // Each cursor is closed before the next level's cursor is opened.
            PBSQL.Close(CurrentRuntime(), cu_udf_serv);
        }
        // Request-level fields, stored with function '*ALL*', are read for access types A, R, B
        // and C.
        if ((bool)(access_type == new PBString("A") | access_type == new PBString("R") | access_type == new PBString("B") | access_type == new PBString("C"))) {
            // Uses the same filters as the service cursor, but request_code must equal r_code.
            cu_udf_req = new DBCursor("__DBVARPrefix_c2", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_display = 'A' or udf_display = 'C' or udf_display is null or udf_display = '')   and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " }, new IPBValue[] { AsValue(s_code), AsValue(r_code), AsValue(ls_user_id) }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(CurrentRuntime(), cu_udf_req);
            ll_sqlcode = (PBLong)new PBInt(0);
            while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                lv_values = new IPBValue[] { AsValue(li_udf_num), AsValue(li_order), AsValue(ls_name), AsValue(ls_type), AsValue(ls_mandatory), AsValue(li_status), AsValue(ls_op_code), AsValue(ls_value), AsValue(ls_look_type), AsValue(ll_size), AsValue(ls_showtext_inline_value), AsValue(ls_show_text_value) };
                FetchInto(cu_udf_req, lv_values, UdfColumnTypes());
                li_udf_num = (PBInt)(object)lv_values[0];
                li_order = (PBInt)(object)lv_values[1];
                ls_name = (PBString)(object)lv_values[2];
                ls_type = (PBString)(object)lv_values[3];
                ls_mandatory = (PBString)(object)lv_values[4];
                li_status = (PBInt)(object)lv_values[5];
                ls_op_code = (PBString)(object)lv_values[6];
                ls_value = (PBString)(object)lv_values[7];
                ls_look_type = (PBString)(object)lv_values[8];
                ll_size = (PBLong)(object)lv_values[9];
                ls_showtext_inline_value = (PBString)(object)lv_values[10];
                ls_show_text_value = (PBString)(object)lv_values[11];
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                    ll_count++;
                    ll_udf_num[ll_udf_num.Extend((int)ll_count)] = (PBLong)li_udf_num;
                    ll_order[ll_order.Extend((int)ll_count)] = (PBLong)li_order;
                    ls_udf_type[ls_udf_type.Extend((int)ll_count)] = ls_type;
                    ls_looktype[ls_looktype.Extend((int)ll_count)] = ls_look_type;
                    ll_used_per_type[ll_used_per_type.Extend((int)ll_count)] = ll_size;
                    // Level R marks rows read at request level.
                    ls_level[ls_level.Extend((int)ll_count)] = new PBString("R");
                    ll_action_id[ll_action_id.Extend((int)ll_count)] = (PBLong)new PBInt(0);
                    ls_active_ind[ls_active_ind.Extend((int)ll_count)] = new PBString("N");
                    if ((bool)PBSystemFunctions.IsNull((PBAny)li_status)) {
                        li_status = new PBInt(0);
                    }
                    ll_depends[ll_depends.Extend((int)ll_count)] = (PBLong)li_status;
                    if ((bool)(ls_type == new PBString("C"))) {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = (ls_separator + ls_separator + ls_separator);
                    } else if ((bool)(ls_type == new PBString("E"))) {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = (new PBString("    ********") + ls_name + new PBString("********    "));
                    } else {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = new PBString("");
                    }
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mandatory) | ls_mandatory == new PBString(""))) {
                        ls_mandatory = new PBString("N");
                    }
                    ls_mandatory_ind[ls_mandatory_ind.Extend((int)ll_count)] = ls_mandatory;
                    ls_op_codes[ls_op_codes.Extend((int)ll_count)] = ls_op_code;
                    ls_dependancies[ls_dependancies.Extend((int)ll_count)] = ls_value;
                    ls_action_required[ls_action_required.Extend((int)ll_count)] = new PBString("");
                    ls_action_reqds[ls_action_reqds.Extend((int)ll_count)] = new PBString("");
                    ls_action_comps[ls_action_comps.Extend((int)ll_count)] = new PBString("");
                    ls_act_reqd_codes[ls_act_reqd_codes.Extend((int)ll_count)] = new PBString("");
                    ls_showtext_inline[ls_showtext_inline.Extend((int)ll_count)] = ls_showtext_inline_value;
                    ls_show_text[ls_show_text.Extend((int)ll_count)] = ls_show_text_value;
                }
            }
            PBSQL.Close(CurrentRuntime(), cu_udf_req);
        }
        // Function-level fields are read only for A, F and C, so B stops at request level.
        if ((bool)(access_type == new PBString("A") | access_type == new PBString("F") | access_type == new PBString("C"))) {
            // f_code is bound directly here, so rows must carry the caller's function code rather
            // than '*ALL*'.
            cu_udf_fnct = new DBCursor("__DBVARPrefix_c3", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_display = 'A' or udf_display = 'C' or udf_display is null or udf_display = '')   and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " }, new IPBValue[] { AsValue(s_code), AsValue(r_code), AsValue(f_code), AsValue(ls_user_id) }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(CurrentRuntime(), cu_udf_fnct);
            ll_sqlcode = (PBLong)new PBInt(0);
            while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                lv_values = new IPBValue[] { AsValue(li_udf_num), AsValue(li_order), AsValue(ls_name), AsValue(ls_type), AsValue(ls_mandatory), AsValue(li_status), AsValue(ls_op_code), AsValue(ls_value), AsValue(ls_look_type), AsValue(ll_size), AsValue(ls_showtext_inline_value), AsValue(ls_show_text_value) };
                FetchInto(cu_udf_fnct, lv_values, UdfColumnTypes());
                li_udf_num = (PBInt)(object)lv_values[0];
                li_order = (PBInt)(object)lv_values[1];
                ls_name = (PBString)(object)lv_values[2];
                ls_type = (PBString)(object)lv_values[3];
                ls_mandatory = (PBString)(object)lv_values[4];
                li_status = (PBInt)(object)lv_values[5];
                ls_op_code = (PBString)(object)lv_values[6];
                ls_value = (PBString)(object)lv_values[7];
                ls_look_type = (PBString)(object)lv_values[8];
                ll_size = (PBLong)(object)lv_values[9];
                ls_showtext_inline_value = (PBString)(object)lv_values[10];
                ls_show_text_value = (PBString)(object)lv_values[11];
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                    ll_count++;
                    ll_udf_num[ll_udf_num.Extend((int)ll_count)] = (PBLong)li_udf_num;
                    ll_order[ll_order.Extend((int)ll_count)] = (PBLong)li_order;
                    ls_udf_type[ls_udf_type.Extend((int)ll_count)] = ls_type;
                    ls_looktype[ls_looktype.Extend((int)ll_count)] = ls_look_type;
                    ll_used_per_type[ll_used_per_type.Extend((int)ll_count)] = ll_size;
                    // Level F marks rows read at function level.
                    ls_level[ls_level.Extend((int)ll_count)] = new PBString("F");
                    ll_action_id[ll_action_id.Extend((int)ll_count)] = (PBLong)new PBInt(0);
                    ls_active_ind[ls_active_ind.Extend((int)ll_count)] = new PBString("N");
                    if ((bool)PBSystemFunctions.IsNull((PBAny)li_status)) {
                        li_status = new PBInt(0);
                    }
                    ll_depends[ll_depends.Extend((int)ll_count)] = (PBLong)li_status;
                    if ((bool)(ls_type == new PBString("C"))) {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = (ls_separator + ls_separator + ls_separator);
                    } else if ((bool)(ls_type == new PBString("E"))) {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = (new PBString("    ********") + ls_name + new PBString("********    "));
                    } else {
                        ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                        ls_data[ls_data.Extend((int)ll_count)] = new PBString("");
                    }
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mandatory) | ls_mandatory == new PBString(""))) {
                        ls_mandatory = new PBString("N");
                    }
                    ls_mandatory_ind[ls_mandatory_ind.Extend((int)ll_count)] = ls_mandatory;
                    ls_op_codes[ls_op_codes.Extend((int)ll_count)] = ls_op_code;
                    ls_dependancies[ls_dependancies.Extend((int)ll_count)] = ls_value;
                    ls_action_required[ls_action_required.Extend((int)ll_count)] = new PBString("");
                    ls_action_reqds[ls_action_reqds.Extend((int)ll_count)] = new PBString("");
                    ls_action_comps[ls_action_comps.Extend((int)ll_count)] = new PBString("");
                    ls_act_reqd_codes[ls_act_reqd_codes.Extend((int)ll_count)] = new PBString("");
                    ls_showtext_inline[ls_showtext_inline.Extend((int)ll_count)] = ls_showtext_inline_value;
                    ls_show_text[ls_show_text.Extend((int)ll_count)] = ls_show_text_value;
                }
            }
            PBSQL.Close(CurrentRuntime(), cu_udf_fnct);
        }
        // For each entry of ls_code_desc, fetches its description and stores it at the same index
        // in ls_data_values. The action pass later reads both arrays by action position.
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)ls_code_desc) > (PBLong)new PBInt(0))) {
            ll_row = (PBLong)new PBInt(1);
            while ((bool)(ll_row <= PBSystemFunctions.UpperBound((PBAny)ls_code_desc))) {
                // A fixed code number 32 is passed, with the service and request codes as the
                // first two keys.
                lst_rs_code.s_code_no = new PBInt(32);
                lst_rs_code.s_key1 = s_code;
                lst_rs_code.s_key2 = r_code;
                // The function code is part of the key only when the function's oride_ind was Y;
                // otherwise the third key is an empty string.
                if ((bool)(lb_udf_found == new PBBoolean(true))) {
                    lst_rs_code.s_key3 = f_code;
                } else {
                    lst_rs_code.s_key3 = new PBString("");
                }
                // The fourth key is the code taken from ls_code_desc at this position.
                lst_rs_code.s_key4 = (PBString)ls_code_desc[ll_row];
                // Writing at ll_row keeps ls_data_values indexed the same way as ls_code_desc.
                ls_data_values[ls_data_values.Extend((int)ll_row)] = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code);
                ll_row += (PBLong)1;
            }
        }
        // Action pass: for each ll_rc entry the action-level cursors are opened again, so every
        // matching action-level definition is repeated once per action id. For example, two action
        // ids and three matching definitions append six rows, three with each id.
        ll_row = (PBLong)new PBInt(1);
        while ((bool)(ll_row <= PBSystemFunctions.UpperBound((PBAny)ll_rc))) {
            // Service-level action fields follow the same access_type rule as the non-action
            // service cursor: A, S or B.
            if ((bool)(access_type == new PBString("A") | access_type == new PBString("S") | access_type == new PBString("B"))) {
                // Action-level fields (act_level_ind Y) fetch two extra columns, act_reqd_code and
                // act_comp_code. These cursors apply no udf_display filter, unlike the non-action
                // cursors.
                cu_udf_serv_act = new DBCursor("__DBVARPrefix_c7", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code,showtext_inline,show_text    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " }, new IPBValue[] { AsValue(s_code), AsValue(ls_user_id) }, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(CurrentRuntime(), cu_udf_serv_act);
                ll_sqlcode = (PBLong)new PBInt(0);
                while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                    // Fourteen slots lined up with ActionUdfColumnTypes; the two action codes sit
                    // at slots 10 and 11, ahead of the show text columns.
                    lv_values = new IPBValue[] { AsValue(li_udf_num), AsValue(li_order), AsValue(ls_name), AsValue(ls_type), AsValue(ls_mandatory), AsValue(li_status), AsValue(ls_op_code), AsValue(ls_value), AsValue(ls_look_type), AsValue(ll_size), AsValue(ls_act_reqd_code), AsValue(ls_act_comp_code), AsValue(ls_showtext_inline_value), AsValue(ls_show_text_value) };
                    FetchInto(cu_udf_serv_act, lv_values, ActionUdfColumnTypes());
                    li_udf_num = (PBInt)(object)lv_values[0];
                    li_order = (PBInt)(object)lv_values[1];
                    ls_name = (PBString)(object)lv_values[2];
                    ls_type = (PBString)(object)lv_values[3];
                    ls_mandatory = (PBString)(object)lv_values[4];
                    li_status = (PBInt)(object)lv_values[5];
                    ls_op_code = (PBString)(object)lv_values[6];
                    ls_value = (PBString)(object)lv_values[7];
                    ls_look_type = (PBString)(object)lv_values[8];
                    ll_size = (PBLong)(object)lv_values[9];
                    ls_act_reqd_code = (PBString)(object)lv_values[10];
                    ls_act_comp_code = (PBString)(object)lv_values[11];
                    ls_showtext_inline_value = (PBString)(object)lv_values[12];
                    ls_show_text_value = (PBString)(object)lv_values[13];
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                        ll_count++;
                        ll_udf_num[ll_udf_num.Extend((int)ll_count)] = (PBLong)li_udf_num;
                        ll_order[ll_order.Extend((int)ll_count)] = (PBLong)li_order;
                        ls_udf_type[ls_udf_type.Extend((int)ll_count)] = ls_type;
                        ls_looktype[ls_looktype.Extend((int)ll_count)] = ls_look_type;
                        ll_used_per_type[ll_used_per_type.Extend((int)ll_count)] = ll_size;
                        ls_level[ls_level.Extend((int)ll_count)] = new PBString("S");
                        // Active flag Y and the current action id mark the row for the later
                        // sr_act_udf lookup.
                        ls_active_ind[ls_active_ind.Extend((int)ll_count)] = new PBString("Y");
                        ll_action_id[ll_action_id.Extend((int)ll_count)] = (PBLong)ll_rc[ll_row];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)li_status)) {
                            li_status = new PBInt(0);
                        }
                        ll_depends[ll_depends.Extend((int)ll_count)] = (PBLong)li_status;
                        // Null action codes are stored as empty strings, so udf_action_reqd and
                        // udf_action_comp are never null.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_reqd_code)) {
                            ls_act_reqd_code = new PBString("");
                        }
                        ls_action_reqds[ls_action_reqds.Extend((int)ll_count)] = ls_act_reqd_code;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_comp_code)) {
                            ls_act_comp_code = new PBString("");
                        }
                        ls_action_comps[ls_action_comps.Extend((int)ll_count)] = ls_act_comp_code;
                        if ((bool)(ls_type == new PBString("C"))) {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = (ls_separator + ls_separator + ls_separator);
                        } else if ((bool)(ls_type == new PBString("E"))) {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = (new PBString("    ********") + ls_name + new PBString("********    "));
                        } else {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = new PBString("");
                        }
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mandatory) | ls_mandatory == new PBString(""))) {
                            ls_mandatory = new PBString("N");
                        }
                        ls_mandatory_ind[ls_mandatory_ind.Extend((int)ll_count)] = ls_mandatory;
                        ls_op_codes[ls_op_codes.Extend((int)ll_count)] = ls_op_code;
                        ls_dependancies[ls_dependancies.Extend((int)ll_count)] = ls_value;
                        // Set on every action row that is appended.
                        lb_info = new PBBoolean(false);
                        // The description and the code are read at ll_row, the action position.
                        // ls_data_values and ls_code_desc therefore need at least as many entries
                        // as ll_rc.
                        ls_action_required[ls_action_required.Extend((int)ll_count)] = (PBString)ls_data_values[ll_row];
                        ls_act_reqd_codes[ls_act_reqd_codes.Extend((int)ll_count)] = (PBString)ls_code_desc[ll_row];
                        ls_showtext_inline[ls_showtext_inline.Extend((int)ll_count)] = ls_showtext_inline_value;
                        ls_show_text[ls_show_text.Extend((int)ll_count)] = ls_show_text_value;
                    }
                }
                PBSQL.Close(CurrentRuntime(), cu_udf_serv_act);
            }
            // Request-level action fields are read for A, R, B and C, matching the non-action
            // request cursor.
            if ((bool)(access_type == new PBString("A") | access_type == new PBString("R") | access_type == new PBString("B") | access_type == new PBString("C"))) {
                cu_udf_req_act = new DBCursor("__DBVARPrefix_c8", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code,showtext_inline,show_text    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " }, new IPBValue[] { AsValue(s_code), AsValue(r_code), AsValue(ls_user_id) }, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(CurrentRuntime(), cu_udf_req_act);
                ll_sqlcode = (PBLong)new PBInt(0);
                while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                    lv_values = new IPBValue[] { AsValue(li_udf_num), AsValue(li_order), AsValue(ls_name), AsValue(ls_type), AsValue(ls_mandatory), AsValue(li_status), AsValue(ls_op_code), AsValue(ls_value), AsValue(ls_look_type), AsValue(ll_size), AsValue(ls_act_reqd_code), AsValue(ls_act_comp_code), AsValue(ls_showtext_inline_value), AsValue(ls_show_text_value) };
                    FetchInto(cu_udf_req_act, lv_values, ActionUdfColumnTypes());
                    li_udf_num = (PBInt)(object)lv_values[0];
                    li_order = (PBInt)(object)lv_values[1];
                    ls_name = (PBString)(object)lv_values[2];
                    ls_type = (PBString)(object)lv_values[3];
                    ls_mandatory = (PBString)(object)lv_values[4];
                    li_status = (PBInt)(object)lv_values[5];
                    ls_op_code = (PBString)(object)lv_values[6];
                    ls_value = (PBString)(object)lv_values[7];
                    ls_look_type = (PBString)(object)lv_values[8];
                    ll_size = (PBLong)(object)lv_values[9];
                    ls_act_reqd_code = (PBString)(object)lv_values[10];
                    ls_act_comp_code = (PBString)(object)lv_values[11];
                    ls_showtext_inline_value = (PBString)(object)lv_values[12];
                    ls_show_text_value = (PBString)(object)lv_values[13];
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                        ll_count++;
                        ll_udf_num[ll_udf_num.Extend((int)ll_count)] = (PBLong)li_udf_num;
                        ll_order[ll_order.Extend((int)ll_count)] = (PBLong)li_order;
                        ls_udf_type[ls_udf_type.Extend((int)ll_count)] = ls_type;
                        ls_looktype[ls_looktype.Extend((int)ll_count)] = ls_look_type;
                        ll_used_per_type[ll_used_per_type.Extend((int)ll_count)] = ll_size;
                        // Level R stored for request-level action rows; it becomes part of the
                        // sr_act_udf key.
                        ls_level[ls_level.Extend((int)ll_count)] = new PBString("R");
                        ls_active_ind[ls_active_ind.Extend((int)ll_count)] = new PBString("Y");
                        ll_action_id[ll_action_id.Extend((int)ll_count)] = (PBLong)ll_rc[ll_row];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)li_status)) {
                            li_status = new PBInt(0);
                        }
                        ll_depends[ll_depends.Extend((int)ll_count)] = (PBLong)li_status;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_reqd_code)) {
                            ls_act_reqd_code = new PBString("");
                        }
                        ls_action_reqds[ls_action_reqds.Extend((int)ll_count)] = ls_act_reqd_code;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_comp_code)) {
                            ls_act_comp_code = new PBString("");
                        }
                        ls_action_comps[ls_action_comps.Extend((int)ll_count)] = ls_act_comp_code;
                        if ((bool)(ls_type == new PBString("C"))) {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = (ls_separator + ls_separator + ls_separator);
                        } else if ((bool)(ls_type == new PBString("E"))) {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = (new PBString("    ********") + ls_name + new PBString("********    "));
                        } else {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = new PBString("");
                        }
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mandatory) | ls_mandatory == new PBString(""))) {
                            ls_mandatory = new PBString("N");
                        }
                        ls_mandatory_ind[ls_mandatory_ind.Extend((int)ll_count)] = ls_mandatory;
                        ls_op_codes[ls_op_codes.Extend((int)ll_count)] = ls_op_code;
                        ls_dependancies[ls_dependancies.Extend((int)ll_count)] = ls_value;
                        lb_info = new PBBoolean(false);
                        ls_action_required[ls_action_required.Extend((int)ll_count)] = (PBString)ls_data_values[ll_row];
                        ls_act_reqd_codes[ls_act_reqd_codes.Extend((int)ll_count)] = (PBString)ls_code_desc[ll_row];
                        ls_showtext_inline[ls_showtext_inline.Extend((int)ll_count)] = ls_showtext_inline_value;
                        ls_show_text[ls_show_text.Extend((int)ll_count)] = ls_show_text_value;
                    }
                }
                PBSQL.Close(CurrentRuntime(), cu_udf_req_act);
            }
            // Function-level action fields are read only for A, F and C.
            if ((bool)(access_type == new PBString("A") | access_type == new PBString("F") | access_type == new PBString("C"))) {
                // Binds all three codes, with f_code matched exactly as in the non-action function
                // cursor.
                cu_udf_fnct_act = new DBCursor("__DBVARPrefix_c9", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code,showtext_inline,show_text    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " }, new IPBValue[] { AsValue(s_code), AsValue(r_code), AsValue(f_code), AsValue(ls_user_id) }, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(CurrentRuntime(), cu_udf_fnct_act);
                ll_sqlcode = (PBLong)new PBInt(0);
                while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                    lv_values = new IPBValue[] { AsValue(li_udf_num), AsValue(li_order), AsValue(ls_name), AsValue(ls_type), AsValue(ls_mandatory), AsValue(li_status), AsValue(ls_op_code), AsValue(ls_value), AsValue(ls_look_type), AsValue(ll_size), AsValue(ls_act_reqd_code), AsValue(ls_act_comp_code), AsValue(ls_showtext_inline_value), AsValue(ls_show_text_value) };
                    FetchInto(cu_udf_fnct_act, lv_values, ActionUdfColumnTypes());
                    li_udf_num = (PBInt)(object)lv_values[0];
                    li_order = (PBInt)(object)lv_values[1];
                    ls_name = (PBString)(object)lv_values[2];
                    ls_type = (PBString)(object)lv_values[3];
                    ls_mandatory = (PBString)(object)lv_values[4];
                    li_status = (PBInt)(object)lv_values[5];
                    ls_op_code = (PBString)(object)lv_values[6];
                    ls_value = (PBString)(object)lv_values[7];
                    ls_look_type = (PBString)(object)lv_values[8];
                    ll_size = (PBLong)(object)lv_values[9];
                    ls_act_reqd_code = (PBString)(object)lv_values[10];
                    ls_act_comp_code = (PBString)(object)lv_values[11];
                    ls_showtext_inline_value = (PBString)(object)lv_values[12];
                    ls_show_text_value = (PBString)(object)lv_values[13];
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                        ll_count++;
                        ll_udf_num[ll_udf_num.Extend((int)ll_count)] = (PBLong)li_udf_num;
                        ll_order[ll_order.Extend((int)ll_count)] = (PBLong)li_order;
                        ls_udf_type[ls_udf_type.Extend((int)ll_count)] = ls_type;
                        ls_looktype[ls_looktype.Extend((int)ll_count)] = ls_look_type;
                        ll_used_per_type[ll_used_per_type.Extend((int)ll_count)] = ll_size;
                        ls_level[ls_level.Extend((int)ll_count)] = new PBString("F");
                        ls_active_ind[ls_active_ind.Extend((int)ll_count)] = new PBString("Y");
                        ll_action_id[ll_action_id.Extend((int)ll_count)] = (PBLong)ll_rc[ll_row];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)li_status)) {
                            li_status = new PBInt(0);
                        }
                        ll_depends[ll_depends.Extend((int)ll_count)] = (PBLong)li_status;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_reqd_code)) {
                            ls_act_reqd_code = new PBString("");
                        }
                        ls_action_reqds[ls_action_reqds.Extend((int)ll_count)] = ls_act_reqd_code;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_comp_code)) {
                            ls_act_comp_code = new PBString("");
                        }
                        ls_action_comps[ls_action_comps.Extend((int)ll_count)] = ls_act_comp_code;
                        if ((bool)(ls_type == new PBString("C"))) {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = (ls_separator + ls_separator + ls_separator);
                        } else if ((bool)(ls_type == new PBString("E"))) {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = (new PBString("    ********") + ls_name + new PBString("********    "));
                        } else {
                            ls_udf_name[ls_udf_name.Extend((int)ll_count)] = ls_name;
                            ls_data[ls_data.Extend((int)ll_count)] = new PBString("");
                        }
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mandatory) | ls_mandatory == new PBString(""))) {
                            ls_mandatory = new PBString("N");
                        }
                        ls_mandatory_ind[ls_mandatory_ind.Extend((int)ll_count)] = ls_mandatory;
                        ls_op_codes[ls_op_codes.Extend((int)ll_count)] = ls_op_code;
                        ls_dependancies[ls_dependancies.Extend((int)ll_count)] = ls_value;
                        lb_info = new PBBoolean(false);
                        ls_action_required[ls_action_required.Extend((int)ll_count)] = (PBString)ls_data_values[ll_row];
                        ls_act_reqd_codes[ls_act_reqd_codes.Extend((int)ll_count)] = (PBString)ls_code_desc[ll_row];
                        ls_showtext_inline[ls_showtext_inline.Extend((int)ll_count)] = ls_showtext_inline_value;
                        ls_show_text[ls_show_text.Extend((int)ll_count)] = ls_show_text_value;
                    }
                }
                PBSQL.Close(CurrentRuntime(), cu_udf_fnct_act);
            }
            // Moves to the next action id; on the next pass the three action cursors reopen with
            // it.
            ll_row += (PBLong)1;
        }
        // Fills the data of action rows from sr_act_udf. This pass runs when lb_info is false.
        if ((bool)(lb_info == new PBBoolean(false))) {
            ll_row = (PBLong)new PBInt(1);
            while ((bool)(ll_row <= ll_count)) {
                // Only rows with empty data and active flag Y are looked up. Type C and E rows
                // already carry display text, and non-action rows have flag N, so neither kind is
                // queried.
                if ((bool)((PBString)ls_data[ll_row] == new PBString("") & (PBString)ls_active_ind[ll_row] == new PBString("Y"))) {
                    lv_values = new IPBValue[] { AsValue(ls_data_value) };
                    // The lookup key is the row's action id, order number, field number, level
                    // letter (as act_level_ind) and udf_type.
                    SelectInto(new string[] { "select data_value     from sr_act_udf    where action_id = ", " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " }, new IPBValue[] { AsValue((PBLong)ll_action_id[ll_action_id.Extend((int)ll_row)]), AsValue((PBLong)ll_order[ll_order.Extend((int)ll_row)]), AsValue((PBLong)ll_udf_num[ll_udf_num.Extend((int)ll_row)]), AsValue((PBString)ls_level[ls_level.Extend((int)ll_row)]), AsValue((PBString)ls_udf_type[ls_udf_type.Extend((int)ll_row)]) }, lv_values, new PBDataType[] { PBDataType.String });
                    ls_data_value = (PBString)(object)lv_values[0];
                    // When no row is found or the select fails, SQLCode is not 0 and the row keeps
                    // its empty data.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                        // A stored null becomes empty text.
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_data_value) == new PBBoolean(true))) {
                            ls_data_value = new PBString("");
                        }
                        // For type Y fields, a stored Y is shown as Yes and N as No. Any other
                        // value, including empty, is kept as it is.
                        if ((bool)((PBString)ls_udf_type[ll_row] == new PBString("Y"))) {
                            if ((bool)(ls_data_value == new PBString("Y"))) {
                                ls_data_value = new PBString("Yes");
                            } else if ((bool)(ls_data_value == new PBString("N"))) {
                                ls_data_value = new PBString("No");
                            }
                        }
                        // The value is written back at the same row index, so it stays aligned
                        // with the other arrays.
                        ls_data[ls_data.Extend((int)ll_row)] = ls_data_value;
                    }
                }
                ll_row += (PBLong)1;
            }
        }
        // Copies row i of every parallel array into element i of lstr_udf_details. udf_active_ind
        // is Y on every copied row; action rows are told apart by the udf_action_id taken from
        // ll_rc, while non-action rows hold 0.
        ll_row = (PBLong)new PBInt(1);
        while ((bool)(ll_row <= ll_count)) {
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_number = (PBLong)ll_udf_num[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_order = (PBLong)ll_order[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_name = (PBString)ls_udf_name[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_type = (PBString)ls_udf_type[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_depends = (PBLong)ll_depends[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_op_code = (PBString)ls_op_codes[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_dep_value = (PBString)ls_dependancies[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_looktype = (PBString)ls_looktype[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_fld_size = (PBLong)ll_used_per_type[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_mandatory_ind = (PBString)ls_mandatory_ind[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_active_ind = new PBString("Y");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_action_reqd = (PBString)ls_action_reqds[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_action_comp = (PBString)ls_action_comps[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_action_id = (PBLong)ll_action_id[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).action_required = (PBString)ls_action_required[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_data = (PBString)ls_data[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).udf_level = (PBString)ls_level[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).action_required_code = (PBString)ls_act_reqd_codes[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).showtext_inline = (PBString)ls_showtext_inline[ll_row];
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend((int)ll_row)]).show_text = (PBString)ls_show_text[ll_row];
            // Advances to the next row until all ll_count rows are copied.
            ll_row += (PBLong)1;
        }
        // request_id is always 0 in the returned structure.
        lstr_return.request_id = (PBLong)new PBInt(0);
        // With no rows at all, one placeholder element at index 1 is filled with zeros, empty
        // strings and active flag N, so callers still receive a one-element array.
        if ((bool)(ll_count == (PBLong)new PBInt(0))) {
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_number = (PBLong)new PBInt(0);
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_order = (PBLong)new PBInt(0);
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_name = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_type = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_depends = (PBLong)new PBInt(0);
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_op_code = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_dep_value = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_fld_size = (PBLong)new PBInt(0);
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_mandatory_ind = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_active_ind = new PBString("N");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_action_reqd = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_action_comp = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_action_id = (PBLong)new PBInt(0);
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).action_required = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_data = new PBString("");
            ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_level = new PBString("");
            // Status -1 with this message marks the empty result. When rows exist, ws_status and
            // ws_message are left as the structure was created.
            lstr_return.ws_status = (PBLong)new PBInt(-1);
            lstr_return.ws_message = new PBString("No Defined Fields");
        }
        // The built array is assigned into udf_dets of the returned structure.
        lstr_return.udf_dets.AssignFrom(lstr_udf_details);
        return lstr_return;
    }

    /// <summary>
    /// Returns the runtime handle of the current PowerBuilder web session, which every PBSQL call
    /// here needs.
    /// </summary>
    private static IntPtr CurrentRuntime() {
        return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
    }

    /// <summary>
    /// A plain cast to IPBValue: an object that does not implement it throws InvalidCastException,
    /// and a null passes through as null.
    /// </summary>
    private static IPBValue AsValue(object value) {
        return (IPBValue)value;
    }

    /// <summary>
    /// Builds one output descriptor per output slot, each constructed with false, for use by select
    /// and fetch statements.
    /// </summary>
    private static DBOutputVarInfo[] OutputInfo(int count) {
        DBOutputVarInfo[] info = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++) {
            info[index] = new DBOutputVarInfo(false);
        }
        return info;
    }

    /// <summary>
    /// The text parts alternate with the inputs, so n inputs need n+1 parts; for example, the
    /// security group query has two parts around one user_id. The statement gets a clone of the
    /// inputs, and the results are read back from outputs by the caller, with status left in the
    /// application's sqlca.
    /// </summary>
    private static void SelectInto(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types) {
        DBStatement statement = new DBStatement(new DBStatement(sqlParts, (IPBValue[])inputs.Clone()), OutputInfo(outputs.Length));
        PBSQL.Select(CurrentRuntime(), statement, inputs, outputs, types, c__traveller.GetCurrentApplication().sqlca);
    }

    /// <summary>
    /// Fetches the next row of an already opened cursor into outputs. types needs one entry per
    /// slot, in column order, and the caller reads SQLCode from sqlca afterwards to tell a row from
    /// the end of the data.
    /// </summary>
    private static void FetchInto(DBCursor cursor, IPBValue[] outputs, PBDataType[] types) {
        DBStatement statement = new DBStatement(OutputInfo(outputs.Length), DBFetchDirection.Next);
        PBSQL.Fetch(CurrentRuntime(), cursor, statement, types, outputs);
    }

    /// <summary>
    /// Twelve types for the non-action cursors: Int for udf_no, order_no and depend_on; Long for
    /// field_size; String for the other eight columns. A new array is returned on each call.
    /// </summary>
    private static PBDataType[] UdfColumnTypes() {
        return new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String };
    }

    /// <summary>
    /// Fourteen types for the action cursors: the same as the non-action list, with two String
    /// entries for act_reqd_code and act_comp_code placed before the two show text columns.
    /// </summary>
    private static PBDataType[] ActionUdfColumnTypes() {
        return new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
    }
}
