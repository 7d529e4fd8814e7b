/*
 * Builds the list of user-defined fields for one service request. It checks the login and the
 * caller's data security, reads the request's service, request and function codes, and then pulls
 * field definitions through cursors in a fixed order. Request-level fields come first, at service,
 * request and function scope, followed by the same three scopes of action-level fields for each
 * action assigned to the request. The lf_fetch_udf closure loads each fetched row into captured
 * locals, which lf_add_udf then appends at index ll_row across a set of parallel 1-based arrays,
 * so the two must run in that order. Saved values are then looked up for rows still empty, and the
 * flat rows are folded into c__udf_details_v5 entries. Request-level rows stand alone, and
 * consecutive rows of one action are nested under a group entry.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Ends with "service_code = " so that the first bound input lands there. Its twelve columns
    /// are fetched, in this order, into the non-action target array in lf_fetch_udf.
    /// </summary>
    private const string UdfSelect = "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text    from sr_serv_udf    where service_code = ";
    /// <summary>
    /// Same as UdfSelect, but act_reqd_code and act_comp_code are inserted before the two show-text
    /// columns, giving fourteen columns. lf_fetch_udf compensates with an offset of 2.
    /// </summary>
    private const string ActUdfSelect = "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code,showtext_inline,show_text    from sr_serv_udf    where service_code = ";

    /// <summary>
    /// Runtime handle of the current web session, passed as the first argument to every PBSQL call
    /// here.
    /// </summary>
    private static IntPtr Runtime
    {
        get { return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis; }
    }

    /// <summary>
    /// Makes one DBOutputVarInfo, constructed with false, for each output column, so the statement
    /// describes exactly as many targets as the caller supplies.
    /// </summary>
    private static DBOutputVarInfo[] NewOutputInfo(int count)
    {
        DBOutputVarInfo[] info = new DBOutputVarInfo[count];
        for (int n = 0; n < count; n++)
        {
            info[n] = new DBOutputVarInfo(false);
        }
        return info;
    }

    /// <summary>
    /// Runs a single-row select on the application's sqlca. Every caller passes one more SQL
    /// fragment than inputs, so each input sits between two fragments. The filled outputs array is
    /// returned, and callers read results back from it by position. Whether a row was found has to
    /// be checked on sqlca.SQLCode afterwards.
    /// </summary>
    private static IPBValue[] SelectInto(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types)
    {
        DBStatement statement = new DBStatement(new DBStatement(sqlParts, inputs), NewOutputInfo(outputs.Length));
        PBSQL.Select(Runtime, statement, inputs, outputs, types, c__traveller.GetCurrentApplication().sqlca);
        return outputs;
    }

    /// <summary>
    /// Builds a named cursor from fragments and inputs in the same interleaved layout as SelectInto
    /// and opens it. The caller must fetch until SQLCode is non-zero and then call CloseCursor.
    /// </summary>
    private static DBCursor OpenCursor(string prefix, string[] sqlParts, IPBValue[] inputs)
    {
        DBCursor cursor = new DBCursor(prefix, sqlParts, inputs, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(Runtime, cursor);
        return cursor;
    }

    /// <summary>
    /// Fetches the next row into targets, whose length and types must match the cursor's column
    /// list. The caller reads SQLCode afterwards to learn whether a row arrived.
    /// </summary>
    private static void FetchNext(DBCursor cursor, IPBValue[] targets, PBDataType[] types)
    {
        DBStatement statement = new DBStatement(NewOutputInfo(targets.Length), DBFetchDirection.Next);
        PBSQL.Fetch(Runtime, cursor, statement, types, targets);
    }

    /// <summary>
    /// Every cursor opened by OpenCursor in this method is closed here before the next one is
    /// opened.
    /// </summary>
    private static void CloseCursor(DBCursor cursor)
    {
        PBSQL.Close(Runtime, cursor);
    }

    /// <summary>
    /// Extend grows the array so that index exists before the assignment, which lets the parallel
    /// arrays be filled at any new row number.
    /// </summary>
    private static void Put(PBUnboundedArray array, PBLong index, object value)
    {
        ((PBArray)array)[array.Extend((int)index)] = value;
    }

    /// <summary>
    /// Reads without extending, so the index is expected to have been written already by Put.
    /// </summary>
    private static object Get(PBUnboundedArray array, PBLong index)
    {
        return ((PBArray)array)[index];
    }

    /// <summary>
    /// Extends and then returns the element itself. For the structure arrays this yields an element
    /// object whose fields the caller fills in place.
    /// </summary>
    private static object GetExtended(PBUnboundedArray array, PBLong index)
    {
        return ((PBArray)array)[array.Extend((int)index)];
    }

    /// <summary>
    /// Null becomes "". For fields of type "Y", "y" or "Y" becomes "Yes" and "n" or "N" becomes
    /// "No", because the comparison is made on the upper-cased value. Any other value, or any other
    /// type, is returned unchanged; for example "maybe" stays "maybe".
    /// </summary>
    private static PBString FormatDataValue(PBString as_value, PBString as_udf_type)
    {
        if ((bool)(PBSystemFunctions.IsNull((PBAny)as_value) == new PBBoolean(true)))
        {
            as_value = new PBString("");
        }
        if ((bool)(as_udf_type == new PBString("Y")))
        {
            if ((bool)(PBSystemFunctions.Upper(as_value) == new PBString("Y")))
            {
                as_value = new PBString("Yes");
            }
            else
            {
                if ((bool)(PBSystemFunctions.Upper(as_value) == new PBString("N")))
                {
                    as_value = new PBString("No");
                }
            }
        }
        return as_value;
    }

    /// <summary>
    /// Returns ws_status and ws_message from the login check on failure. On success it returns the
    /// request id and the field list, or a single placeholder entry with status -1 when no fields
    /// matched.
    /// </summary>
    [PBFunction("ws_get_request_udfs_v5", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_udf_list_v5 ws_get_request_udfs_v5(PBString user_id, PBString password, PBLong request_id)
    {
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_rtn = PBLong.DefaultValue;
        PBLong ll_field_size = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_idx = PBLong.DefaultValue;
        PBLong ll_found = PBLong.DefaultValue;
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_act_udf = PBLong.DefaultValue;
        PBLong ll_break = PBLong.DefaultValue;
        PBLong ll_out = PBLong.DefaultValue;
        // These arrays run in parallel, indexed by ll_row from 1. Each index holds one field row,
        // in the order the cursors produced them.
        PBUnboundedLongArray ll_udf_order = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_number = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_active_ind = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_depends = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_act_id = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_row_act_id = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_fld_size = new PBUnboundedLongArray();
        PBInt li_udf_no = PBInt.DefaultValue;
        PBInt li_order_no = PBInt.DefaultValue;
        PBInt li_depend_on = PBInt.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_dashes = PBString.DefaultValue;
        PBString ls_count_ind = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_udf_name = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBString ls_mandatory_ind = PBString.DefaultValue;
        PBString ls_data_value = PBString.DefaultValue;
        PBString ls_op_code = PBString.DefaultValue;
        PBString ls_udf_value = PBString.DefaultValue;
        PBString ls_look_type = PBString.DefaultValue;
        PBString ls_reason = PBString.DefaultValue;
        PBString ls_outcome = PBString.DefaultValue;
        PBString ls_act_reqd_code = PBString.DefaultValue;
        PBString ls_act_comp_code = PBString.DefaultValue;
        PBUnboundedStringArray ls_action_desc_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_action_reqd_code_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_mandatory_ind_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_type_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_name_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_val_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_level_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_editable = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_act_level_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_op_code_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_value_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_reason_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_look_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_defined = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_action_reqd_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_act_reqd_code_arr = new PBUnboundedStringArray();
        PBString ls_udf_overrideable = PBString.DefaultValue;
        PBUnboundedStringArray ls_act_comp_code_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_outcome_arr = new PBUnboundedStringArray();
        PBString ls_title = PBString.DefaultValue;
        PBString ls_showtext_inline = PBString.DefaultValue;
        PBUnboundedStringArray ls_showtext_inline_arr = new PBUnboundedStringArray();
        PBString ls_show_text = PBString.DefaultValue;
        PBUnboundedStringArray ls_show_text_arr = new PBUnboundedStringArray();
        PBString ls_security_group = PBString.DefaultValue;
        PBBoolean lb_valid = PBBoolean.DefaultValue;
        PBBoolean lb_oride = PBBoolean.DefaultValue;
        PBBoolean lb_defined_actions = PBBoolean.DefaultValue;
        // The three result objects come from the session's CreateInstance. lstr_udf_list collects
        // the output entries and is copied into ds_udf_list at the end.
        c__st_rs_code_ret lrs_common_rs = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__login_result lu_check = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__request_udf_list_v5 ds_udf_list = (c__request_udf_list_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list_v5));
        PBUnboundedArray lstr_udf_list = new PBUnboundedArray(typeof(c__udf_details_v5));
        DBCursor c1 = null;
        DBCursor c2 = null;
        DBCursor c3 = null;
        DBCursor c4 = null;
        DBCursor c7 = null;
        DBCursor c8 = null;
        DBCursor c9 = null;
        IPBValue[] lv_out;

        // Binds one fetched row to the closure's captured locals, which lf_add_udf reads next.
        // ab_act_level picks the column layout that matches UdfSelect or ActUdfSelect.
        Action<DBCursor, bool> lf_fetch_udf = (a_cursor, ab_act_level) =>
        {
            IPBValue[] lv_vals;
            PBDataType[] lt_types;
            int li_offset;
            if (ab_act_level)
            {
                lv_vals = new IPBValue[] { li_udf_no, li_order_no, ls_udf_name, ls_udf_type, ls_mandatory_ind, li_depend_on, ls_op_code, ls_udf_value, ls_look_type, ll_field_size, ls_act_reqd_code, ls_act_comp_code, ls_showtext_inline, ls_show_text };
                lt_types = new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
                // With two extra action columns in positions 10 and 11, the show-text columns move
                // from 10 and 11 up to 12 and 13.
                li_offset = 2;
            }
            else
            {
                lv_vals = new IPBValue[] { li_udf_no, li_order_no, ls_udf_name, ls_udf_type, ls_mandatory_ind, li_depend_on, ls_op_code, ls_udf_value, ls_look_type, ll_field_size, ls_showtext_inline, ls_show_text };
                lt_types = new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String };
                li_offset = 0;
            }
            // The values are read back from lv_vals by position rather than from the locals that
            // were placed in it.
            FetchNext(a_cursor, lv_vals, lt_types);
            li_udf_no = (PBInt)lv_vals[0];
            li_order_no = (PBInt)lv_vals[1];
            ls_udf_name = (PBString)lv_vals[2];
            ls_udf_type = (PBString)lv_vals[3];
            ls_mandatory_ind = (PBString)lv_vals[4];
            li_depend_on = (PBInt)lv_vals[5];
            ls_op_code = (PBString)lv_vals[6];
            ls_udf_value = (PBString)lv_vals[7];
            ls_look_type = (PBString)lv_vals[8];
            ll_field_size = (PBLong)lv_vals[9];
            if (ab_act_level)
            {
                ls_act_reqd_code = (PBString)lv_vals[10];
                ls_act_comp_code = (PBString)lv_vals[11];
            }
            ls_showtext_inline = (PBString)lv_vals[10 + li_offset];
            ls_show_text = (PBString)lv_vals[11 + li_offset];
            // Every cursor loop tests ll_rtn. It continues only while this is 0, so any non-zero
            // code, such as running out of rows, ends the loop.
            ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        };

        // Appends the row currently held in the captured locals as new index ll_row+1. as_level is
        // the scope letter S, R or F. For action-level rows, ll_idx must point at the current
        // action, because its action id, description and reason are copied from it.
        Action<string, bool, bool> lf_add_udf = (as_level, ab_act_level, ab_check_override) =>
        {
            ll_row++;
            Put(ll_udf_number, ll_row, (PBLong)li_udf_no);
            Put(ll_udf_order, ll_row, (PBLong)li_order_no);
            Put(ls_udf_type_arr, ll_row, ls_udf_type);
            Put(ls_udf_look_arr, ll_row, ls_look_type);
            Put(ll_fld_size, ll_row, ll_field_size);
            Put(ls_editable, ll_row, new PBString("N"));
            // The level letter is also used as a key in the later value lookups, as udf_level in
            // sr_req_udf and as act_level_ind in sr_act_udf.
            Put(ls_level_arr, ll_row, new PBString(as_level));
            Put(ll_udf_active_ind, ll_row, (PBLong)new PBInt(0));
            if (ab_act_level)
            {
                Put(ls_act_level_arr, ll_row, new PBString("Y"));
                // Ties the row to the action being processed; request-level rows get 0 instead.
                // The grouping pass later splits rows on this value.
                Put(ll_row_act_id, ll_row, (PBLong)Get(ll_act_id, ll_idx));
            }
            else
            {
                Put(ll_row_act_id, ll_row, (PBLong)new PBInt(0));
                Put(ls_act_level_arr, ll_row, new PBString("N"));
                Put(ls_act_reqd_code_arr, ll_row, new PBString(""));
                Put(ls_act_comp_code_arr, ll_row, new PBString(""));
            }
            // A null depend_on is stored as 0, and 0 is what marks the row as defined "Y" just
            // below.
            if ((bool)PBSystemFunctions.IsNull((PBAny)li_depend_on))
            {
                li_depend_on = new PBInt(0);
            }
            Put(ll_udf_depends, ll_row, (PBLong)li_depend_on);
            if ((bool)(li_depend_on == new PBInt(0)))
            {
                Put(ls_defined, ll_row, new PBString("Y"));
            }
            else
            {
                Put(ls_defined, ll_row, new PBString("N"));
            }
            if (ab_act_level)
            {
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_reqd_code))
                {
                    ls_act_reqd_code = new PBString("");
                }
                Put(ls_act_reqd_code_arr, ll_row, ls_act_reqd_code);
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_act_comp_code))
                {
                    ls_act_comp_code = new PBString("");
                }
                Put(ls_act_comp_code_arr, ll_row, ls_act_comp_code);
            }
            // Type C rows get a value of 150 dashes, three copies of ls_dashes, and type E rows
            // get their name framed in asterisks. Any other type gets an empty value, which is
            // what makes the later lookup loops fetch its saved data.
            if ((bool)(ls_udf_type == new PBString("C")))
            {
                Put(ls_udf_name_arr, ll_row, ls_udf_name);
                // ls_dashes must be set before the first cursor runs, or this value would be built
                // from its default.
                Put(ls_udf_val_arr, ll_row, ls_dashes + ls_dashes + ls_dashes);
                Put(ls_defined, ll_row, new PBString("N"));
            }
            else
            {
                if ((bool)(ls_udf_type == new PBString("E")))
                {
                    Put(ls_udf_name_arr, ll_row, ls_udf_name);
                    Put(ls_udf_val_arr, ll_row, new PBString("    ********") + ls_udf_name + new PBString("********    "));
                    Put(ls_defined, ll_row, new PBString("N"));
                }
                else
                {
                    // Only non-C, non-E rows get the ":      " suffix appended to their name.
                    Put(ls_udf_name_arr, ll_row, ls_udf_name + new PBString(":      "));
                    Put(ls_udf_val_arr, ll_row, new PBString(""));
                }
            }
            // Only the request- and function-scope request-level loops pass true here. The row is
            // marked undefined when ls_udf_overrideable is "E" and the name is exactly "Attendees"
            // or "Transport".
            if (ab_check_override)
            {
                if ((bool)(ls_udf_overrideable == new PBString("E") & ls_udf_name == new PBString("Attendees")))
                {
                    Put(ls_defined, ll_row, new PBString("N"));
                }
                if ((bool)(ls_udf_overrideable == new PBString("E") & ls_udf_name == new PBString("Transport")))
                {
                    Put(ls_defined, ll_row, new PBString("N"));
                }
            }
            // Null or empty mandatory flags are stored as "N", so every row carries a flag.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mandatory_ind) | ls_mandatory_ind == new PBString("")))
            {
                ls_mandatory_ind = new PBString("N");
            }
            Put(ls_mandatory_ind_arr, ll_row, ls_mandatory_ind);
            Put(ls_op_code_arr, ll_row, ls_op_code);
            Put(ls_udf_value_arr, ll_row, ls_udf_value);
            // Sets lb_defined_actions to false on each action-level row, and later code tests it
            // before the saved-value lookup for action rows.
            if (ab_act_level)
            {
                lb_defined_actions = new PBBoolean(false);
                Put(ls_action_reqd_arr, ll_row, (PBString)Get(ls_action_desc_arr, ll_idx));
                // This action-level entry takes the reason code, and request-level rows leave it
                // empty.
                Put(ls_action_reqd_code_arr, ll_row, (PBString)Get(ls_reason_arr, ll_idx));
            }
            else
            {
                Put(ls_action_reqd_arr, ll_row, new PBString(""));
                Put(ls_action_reqd_code_arr, ll_row, new PBString(""));
            }
            Put(ls_showtext_inline_arr, ll_row, ls_showtext_inline);
            Put(ls_show_text_arr, ll_row, ls_show_text);
        };

        // The login result is cloned, and its validated flag, status and message decide which
        // branch runs.
        lu_check = (c__login_result)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        lb_valid = lu_check.validated;
        ll_status = lu_check.ws_status;
        ls_title = lu_check.ws_message;
        // A failed login returns at once with the login status and message and runs no queries.
        if ((bool)(lb_valid == new PBBoolean(false)))
        {
            ds_udf_list.ws_status = ll_status;
            ds_udf_list.ws_message = ls_title;
        }
        else
        {
            // The user id is compared case-insensitively. The security group found here restricts
            // every field cursor to rows with no role, an empty role, or this group as role.
            lv_out = SelectInto(
                new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" },
                new IPBValue[] { user_id },
                new IPBValue[] { ls_security_group },
                new PBDataType[] { PBDataType.String });
            ls_security_group = (PBString)lv_out[0];
            // The request's data is read only when f_chk_data_secgroup returns true for this
            // request and the login's data group.
            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, lu_check.data_group) == new PBBoolean(true)))
            {
                lv_out = SelectInto(
                    new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " },
                    new IPBValue[] { request_id },
                    new IPBValue[] { ls_service_code, ls_request_code, ls_function_code },
                    new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String });
                ls_service_code = (PBString)lv_out[0];
                ls_request_code = (PBString)lv_out[1];
                ls_function_code = (PBString)lv_out[2];
                ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // Null codes become "", so a missing function code sends the flow down the
                // request-type branch below.
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_service_code))
                {
                    ls_service_code = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_request_code))
                {
                    ls_request_code = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code))
                {
                    ls_function_code = new PBString("");
                }
                // With no function code, the count indicator comes from sr_request_types and
                // override stays off.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("")))
                {
                    lb_oride = new PBBoolean(false);
                    lv_out = SelectInto(
                        new string[] { "select count_ind     from sr_request_types    Where service_code = ", "    and request_code = ", " " },
                        new IPBValue[] { ls_service_code, ls_request_code },
                        new IPBValue[] { ls_count_ind },
                        new PBDataType[] { PBDataType.String });
                    ls_count_ind = (PBString)lv_out[0];
                }
                else
                {
                    // With a function code, sr_request_functs supplies the override flag and count
                    // indicator. A null override flag is treated as "N", and only "Y" turns
                    // lb_oride on.
                    lv_out = SelectInto(
                        new string[] { "select oride_ind,count_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                        new IPBValue[] { ls_service_code, ls_request_code, ls_function_code },
                        new IPBValue[] { ls_oride_ind, ls_count_ind },
                        new PBDataType[] { PBDataType.String, PBDataType.String });
                    ls_oride_ind = (PBString)lv_out[0];
                    ls_count_ind = (PBString)lv_out[1];
                    ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_oride_ind))
                    {
                        ls_oride_ind = new PBString("N");
                    }
                    if ((bool)(ls_oride_ind == new PBString("Y")))
                    {
                        lb_oride = new PBBoolean(true);
                    }
                    else
                    {
                        lb_oride = new PBBoolean(false);
                    }
                }
                // A null or empty count indicator is normalised to "N".
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_count_ind) | ls_count_ind == new PBString("")))
                {
                    ls_count_ind = new PBString("N");
                }
                ls_dashes = new PBString("--------------------------------------------------");

                // Service-wide request-level fields, matched by '*ALL*' request and function
                // codes, are added with level S.
                c1 = OpenCursor("__DBVARPrefix_c1",
                    new string[] { UdfSelect, "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " },
                    new IPBValue[] { ls_service_code, ls_security_group });
                // ll_rtn is reset to 0 before each loop, so the previous cursor's end code does
                // not skip this loop.
                ll_rtn = (PBLong)new PBInt(0);
                while ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                {
                    lf_fetch_udf(c1, false);
                    if ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                    {
                        lf_add_udf("S", false, false);
                    }
                }
                CloseCursor(c1);

                // Request-specific fields for any function are added next with level R, after all
                // S rows.
                c2 = OpenCursor("__DBVARPrefix_c2",
                    new string[] { UdfSelect, "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " },
                    new IPBValue[] { ls_service_code, ls_request_code, ls_security_group });
                ll_rtn = (PBLong)new PBInt(0);
                while ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                {
                    lf_fetch_udf(c2, false);
                    if ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                    {
                        lf_add_udf("R", false, true);
                    }
                }
                CloseCursor(c2);

                // Function-specific fields are added last with level F, so request-level rows end
                // up ordered S, then R, then F, each by order_no.
                c3 = OpenCursor("__DBVARPrefix_c3",
                    new string[] { UdfSelect, "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " },
                    new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ls_security_group });
                ll_rtn = (PBLong)new PBInt(0);
                while ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                {
                    lf_fetch_udf(c3, false);
                    if ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                    {
                        lf_add_udf("F", false, true);
                    }
                }
                CloseCursor(c3);

                // Visits every request-level row whose value is still empty and looks up its saved
                // value in sr_req_udf. The key is the request id, order number, field number,
                // level letter and type. Only a lookup with SQLCode 0 replaces the empty value,
                // after FormatDataValue.
                ll_cnt = (PBLong)new PBInt(1);
                while ((bool)(ll_cnt <= ll_row))
                {
                    if ((bool)((PBString)Get(ls_udf_val_arr, ll_cnt) == new PBString("") & (PBString)Get(ls_act_level_arr, ll_cnt) == new PBString("N")))
                    {
                        lv_out = SelectInto(
                            new string[] { "select data_value     from sr_req_udf    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " },
                            new IPBValue[] { request_id, (PBLong)Get(ll_udf_order, ll_cnt), (PBLong)Get(ll_udf_number, ll_cnt), (PBString)Get(ls_level_arr, ll_cnt), (PBString)Get(ls_udf_type_arr, ll_cnt) },
                            new IPBValue[] { ls_data_value },
                            new PBDataType[] { PBDataType.String });
                        ls_data_value = (PBString)lv_out[0];
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            ls_data_value = FormatDataValue(ls_data_value, (PBString)Get(ls_udf_type_arr, ll_cnt));
                            Put(ls_udf_val_arr, ll_cnt, ls_data_value);
                        }
                    }
                    ll_cnt++;
                }

                // ll_cnt is reused from 0 as the count of assigned actions. Each fetched row
                // extends ll_act_id, ls_reason_arr and ls_outcome_arr at the same index.
                ll_cnt = (PBLong)new PBInt(0);
                c4 = OpenCursor("__DBVARPrefix_c4",
                    new string[] { "   select action_id,reason_assigned,outcome_code    from sr_assigned_to    where request_id = ", " " },
                    new IPBValue[] { request_id });
                ll_rtn = (PBLong)new PBInt(0);
                while ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                {
                    IPBValue[] lv_act = new IPBValue[] { ll_action_id, ls_reason, ls_outcome };
                    FetchNext(c4, lv_act, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String });
                    ll_action_id = (PBLong)lv_act[0];
                    ls_reason = (PBString)lv_act[1];
                    ls_outcome = (PBString)lv_act[2];
                    ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                    {
                        ll_cnt++;
                        Put(ll_act_id, ll_cnt, ll_action_id);
                        Put(ls_reason_arr, ll_cnt, ls_reason);
                        Put(ls_outcome_arr, ll_cnt, ls_outcome);
                    }
                }
                CloseCursor(c4);

                // For each action's reason code, fetches a description from code table 32, keyed
                // on service, request, function and reason. The description is stored at the
                // action's index.
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)ls_reason_arr) > (PBLong)new PBInt(0)))
                {
                    ll_idx = (PBLong)new PBInt(1);
                    while ((bool)(ll_idx <= PBSystemFunctions.UpperBound((PBAny)ls_reason_arr)))
                    {
                        lrs_common_rs.s_code_no = new PBInt(32);
                        lrs_common_rs.s_key1 = ls_service_code;
                        lrs_common_rs.s_key2 = ls_request_code;
                        // The function code is part of the key only when the request function has
                        // override enabled; otherwise an empty key3 is used.
                        if ((bool)(lb_oride == new PBBoolean(true)))
                        {
                            lrs_common_rs.s_key3 = ls_function_code;
                        }
                        else
                        {
                            lrs_common_rs.s_key3 = new PBString("");
                        }
                        lrs_common_rs.s_key4 = (PBString)Get(ls_reason_arr, ll_idx);
                        Put(ls_action_desc_arr, ll_idx, c__f_rs_get_code_desc.f_rs_get_code_desc(lrs_common_rs));
                        ll_idx++;
                    }
                }

                // For each assigned action in turn, the action-level fields are gathered at S, R
                // and F scope. Because ll_idx is the action index here, lf_add_udf attaches this
                // action's id, description and reason to every row added.
                ll_idx = (PBLong)new PBInt(1);
                while ((bool)(ll_idx <= PBSystemFunctions.UpperBound((PBAny)ll_act_id)))
                {
                    ls_reason = (PBString)Get(ls_reason_arr, ll_idx);

                    c7 = OpenCursor("__DBVARPrefix_c7",
                        new string[] { ActUdfSelect, "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " },
                        new IPBValue[] { ls_service_code, ls_security_group });
                    ll_rtn = (PBLong)new PBInt(0);
                    while ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                    {
                        lf_fetch_udf(c7, true);
                        if ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                        {
                            // An action-level field is kept when its required-action code is null,
                            // empty, or equal to this action's reason. For example, with reason
                            // "X", a field with code "X" or "" is added, and one with code "Y" is
                            // skipped.
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_act_reqd_code) | ls_act_reqd_code == new PBString("") | ls_act_reqd_code == ls_reason))
                            {
                                lf_add_udf("S", true, false);
                            }
                        }
                    }
                    CloseCursor(c7);

                    // Request-specific action-level fields for this action, added with level R.
                    c8 = OpenCursor("__DBVARPrefix_c8",
                        new string[] { ActUdfSelect, "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " },
                        new IPBValue[] { ls_service_code, ls_request_code, ls_security_group });
                    ll_rtn = (PBLong)new PBInt(0);
                    while ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                    {
                        lf_fetch_udf(c8, true);
                        if ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                        {
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_act_reqd_code) | ls_act_reqd_code == new PBString("") | ls_act_reqd_code == ls_reason))
                            {
                                lf_add_udf("R", true, false);
                            }
                        }
                    }
                    CloseCursor(c8);

                    // Function-specific action-level fields for this action, added with level F.
                    c9 = OpenCursor("__DBVARPrefix_c9",
                        new string[] { ActUdfSelect, "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", ")   order by order_no asc " },
                        new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ls_security_group });
                    ll_rtn = (PBLong)new PBInt(0);
                    while ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                    {
                        lf_fetch_udf(c9, true);
                        if ((bool)(ll_rtn == (PBLong)new PBInt(0)))
                        {
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_act_reqd_code) | ls_act_reqd_code == new PBString("") | ls_act_reqd_code == ls_reason))
                            {
                                lf_add_udf("F", true, false);
                            }
                        }
                    }
                    CloseCursor(c9);

                    ll_idx++;
                }

                // Fills the empty action-level rows from sr_act_udf. The key is the row's own
                // action id, order number, field number, level letter (passed as act_level_ind)
                // and type, and a value is stored only when SQLCode is 0.
                if ((bool)(lb_defined_actions == new PBBoolean(false)))
                {
                    ll_idx = (PBLong)new PBInt(1);
                    while ((bool)(ll_idx <= ll_row))
                    {
                        if ((bool)((PBString)Get(ls_udf_val_arr, ll_idx) == new PBString("") & (PBString)Get(ls_act_level_arr, ll_idx) == new PBString("Y")))
                        {
                            lv_out = SelectInto(
                                new string[] { "select data_value     from sr_act_udf    where action_id = ", " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " },
                                new IPBValue[] { (PBLong)Get(ll_row_act_id, ll_idx), (PBLong)Get(ll_udf_order, ll_idx), (PBLong)Get(ll_udf_number, ll_idx), (PBString)Get(ls_level_arr, ll_idx), (PBString)Get(ls_udf_type_arr, ll_idx) },
                                new IPBValue[] { ls_data_value },
                                new PBDataType[] { PBDataType.String });
                            ls_data_value = (PBString)lv_out[0];
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                            {
                                ls_data_value = FormatDataValue(ls_data_value, (PBString)Get(ls_udf_type_arr, ll_idx));
                                Put(ls_udf_val_arr, ll_idx, ls_data_value);
                            }
                        }
                        ll_idx++;
                    }
                }

                // Folds the flat rows into output entries. ll_out counts top-level entries,
                // ll_act_udf counts nested fields within the current action group, and ll_break
                // holds the previous row's action id.
                ll_act_udf = (PBLong)new PBInt(0);
                ll_idx = (PBLong)new PBInt(1);
                while ((bool)(ll_idx <= ll_row))
                {
                    ll_action_id = (PBLong)Get(ll_row_act_id, ll_idx);
                    // For example, rows with action ids 0, 0, 7, 7, 9 give entries 1 and 2 as
                    // plain fields. Entry 3 becomes a group for action 7 holding two nested
                    // fields, and entry 4 a group for action 9 holding one.
                    if ((bool)(ll_action_id > (PBLong)new PBInt(0)))
                    {
                        // A change of action id opens a new group entry carrying the action's
                        // description and id, and restarts the nested count at 0.
                        if ((bool)(ll_action_id != ll_break))
                        {
                            ll_out++;
                            c__udf_details_v5 lstr_group = (c__udf_details_v5)GetExtended(lstr_udf_list, ll_out);
                            lstr_group.action_required = (PBString)Get(ls_action_reqd_arr, ll_idx);
                            lstr_group.udf_action_id = (PBLong)Get(ll_row_act_id, ll_idx);
                            ll_act_udf = (PBLong)new PBInt(0);
                        }
                        ll_act_udf++;
                        // Entry ll_out was extended already, so GetExtended returns the current
                        // group, and its act_udfs array grows by one field.
                        c__udf_details_v5 lstr_parent = (c__udf_details_v5)GetExtended(lstr_udf_list, ll_out);
                        c__udf_details lstr_act = (c__udf_details)GetExtended(lstr_parent.act_udfs, ll_act_udf);
                        lstr_act.udf_number = (PBLong)Get(ll_udf_number, ll_idx);
                        lstr_act.udf_order = (PBLong)Get(ll_udf_order, ll_idx);
                        lstr_act.udf_name = (PBString)Get(ls_udf_name_arr, ll_idx);
                        lstr_act.udf_type = (PBString)Get(ls_udf_type_arr, ll_idx);
                        lstr_act.udf_depends = (PBLong)Get(ll_udf_depends, ll_idx);
                        lstr_act.udf_op_code = (PBString)Get(ls_op_code_arr, ll_idx);
                        lstr_act.udf_dep_value = (PBString)Get(ls_udf_value_arr, ll_idx);
                        lstr_act.udf_looktype = (PBString)Get(ls_udf_look_arr, ll_idx);
                        lstr_act.udf_fld_size = (PBLong)Get(ll_fld_size, ll_idx);
                        lstr_act.udf_mandatory_ind = (PBString)Get(ls_mandatory_ind_arr, ll_idx);
                        // Every emitted field is reported as active "Y"; only the no-fields
                        // placeholder uses "N".
                        lstr_act.udf_active_ind = new PBString("Y");
                        lstr_act.udf_action_reqd = (PBString)Get(ls_act_reqd_code_arr, ll_idx);
                        lstr_act.udf_action_comp = (PBString)Get(ls_act_comp_code_arr, ll_idx);
                        lstr_act.udf_data = (PBString)Get(ls_udf_val_arr, ll_idx);
                        lstr_act.udf_level = (PBString)Get(ls_level_arr, ll_idx);
                        lstr_act.action_required_code = (PBString)Get(ls_action_reqd_code_arr, ll_idx);
                        lstr_act.showtext_inline = (PBString)Get(ls_showtext_inline_arr, ll_idx);
                        lstr_act.show_text = (PBString)Get(ls_show_text_arr, ll_idx);
                    }
                    else
                    {
                        // A row with action id 0 becomes its own top-level entry carrying the
                        // field details directly.
                        ll_out++;
                        c__udf_details_v5 lstr_det = (c__udf_details_v5)GetExtended(lstr_udf_list, ll_out);
                        lstr_det.udf_number = (PBLong)Get(ll_udf_number, ll_idx);
                        lstr_det.udf_order = (PBLong)Get(ll_udf_order, ll_idx);
                        lstr_det.udf_name = (PBString)Get(ls_udf_name_arr, ll_idx);
                        lstr_det.udf_type = (PBString)Get(ls_udf_type_arr, ll_idx);
                        lstr_det.udf_depends = (PBLong)Get(ll_udf_depends, ll_idx);
                        lstr_det.udf_op_code = (PBString)Get(ls_op_code_arr, ll_idx);
                        lstr_det.udf_dep_value = (PBString)Get(ls_udf_value_arr, ll_idx);
                        lstr_det.udf_looktype = (PBString)Get(ls_udf_look_arr, ll_idx);
                        lstr_det.udf_fld_size = (PBLong)Get(ll_fld_size, ll_idx);
                        lstr_det.udf_mandatory_ind = (PBString)Get(ls_mandatory_ind_arr, ll_idx);
                        lstr_det.udf_active_ind = new PBString("Y");
                        lstr_det.udf_action_reqd = (PBString)Get(ls_act_reqd_code_arr, ll_idx);
                        lstr_det.udf_action_comp = (PBString)Get(ls_act_comp_code_arr, ll_idx);
                        lstr_det.udf_data = (PBString)Get(ls_udf_val_arr, ll_idx);
                        lstr_det.udf_level = (PBString)Get(ls_level_arr, ll_idx);
                        lstr_det.action_required_code = (PBString)Get(ls_action_reqd_code_arr, ll_idx);
                        lstr_det.showtext_inline = (PBString)Get(ls_showtext_inline_arr, ll_idx);
                        lstr_det.show_text = (PBString)Get(ls_show_text_arr, ll_idx);
                    }
                    // Recorded for every row, including request-level ones, so the first action
                    // row after them always differs from ll_break and opens a group.
                    ll_break = ll_action_id;
                    ll_idx++;
                }

                ds_udf_list.request_id = request_id;
                // When no field rows were found, one placeholder entry is returned instead of an
                // empty list, with status -1 and the message "No Defined Fields".
                if ((bool)(ll_row == (PBLong)new PBInt(0)))
                {
                    c__udf_details_v5 lstr_empty = (c__udf_details_v5)GetExtended(lstr_udf_list, (PBLong)new PBInt(1));
                    lstr_empty.udf_number = (PBLong)new PBInt(0);
                    lstr_empty.udf_order = (PBLong)new PBInt(0);
                    lstr_empty.udf_name = new PBString("");
                    lstr_empty.udf_type = new PBString("");
                    lstr_empty.udf_depends = (PBLong)new PBInt(0);
                    lstr_empty.udf_op_code = new PBString("");
                    lstr_empty.udf_dep_value = new PBString("");
                    lstr_empty.udf_fld_size = (PBLong)new PBInt(0);
                    lstr_empty.udf_mandatory_ind = new PBString("");
                    lstr_empty.udf_active_ind = new PBString("N");
                    lstr_empty.udf_action_reqd = new PBString("");
                    lstr_empty.udf_action_comp = new PBString("");
                    lstr_empty.udf_action_id = (PBLong)new PBInt(0);
                    lstr_empty.action_required = new PBString("");
                    lstr_empty.udf_data = new PBString("");
                    lstr_empty.udf_level = new PBString("");
                    ds_udf_list.ws_status = (PBLong)new PBInt(-1);
                    ds_udf_list.ws_message = new PBString("No Defined Fields");
                }
                // The collected entries are copied into the result's udf_dets.
                ds_udf_list.udf_dets.AssignFrom(lstr_udf_list);
            }
            else
            {
                // Failing the data-security check returns this message together with the status
                // from the login result.
                ls_title = new PBString("Inadequate Data Security to view request.");
                ds_udf_list.ws_status = ll_status;
                ds_udf_list.ws_message = ls_title;
            }
            // PBSQL.Stop is called on the application's transaction only when the message does not
            // contain the case-sensitive text "database". Pos returns 0 when the text is absent.
            ll_found = PBSystemFunctions.Pos(ls_title, new PBString("database"));
            if ((bool)(ll_found == (PBLong)new PBInt(0)))
            {
                PBSQL.Stop(Runtime, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return ds_udf_list;
    }
}
