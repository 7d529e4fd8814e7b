/*
 * Builds the list of user-defined field descriptions for a service request web call. It checks the
 * caller's login, reads the caller's security group, and pulls field definitions from sr_serv_udf
 * at service, request and function level, with an access type letter choosing which levels are
 * read. Each fetched row is appended at the same index to a set of parallel arrays. Action-level
 * rows can also read a stored value from sr_act_udf. The arrays are then copied into
 * c__udf_details records on the returned c__request_udf_list. The nested SrfUdfDb class wraps the
 * PowerBuilder runtime calls, so every select, cursor and fetch goes through the current
 * application's sqlca and reports through its SQLCode.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__request_udf_list in one of three forms: only status and message when login
    /// fails; a single placeholder entry with status -1 when no field row matches; otherwise one
    /// entry per field. The access type chooses which levels are read. S reads only service level,
    /// R only request level and F only function level. B reads service and request, C reads request
    /// and function, and A reads all three. Null, empty or SEARCH in any case becomes A, and any
    /// other letter reads nothing and gives the placeholder.
    /// </summary>
    [PBFunction("ws_get_srf_udfs", SrfUdfDb.PublicModifier, SrfUdfDb.FunctionKind)]
    public virtual c__request_udf_list ws_get_srf_udfs(PBString user_id, PBString password, PBString s_code, 
        PBString r_code, PBString f_code, PBString access_type)
    {
        // Declare local variables
        PBLong numrows = PBLong.DefaultValue;
        PBLong sql_code = PBLong.DefaultValue;
        PBLong field_size = PBLong.DefaultValue;
        PBLong jj = PBLong.DefaultValue;
        PBLong db_message_pos = PBLong.DefaultValue;
        // org_correlation holds each row's order_no and udf_correlation its udf_no. Both are
        // copied into the details and used as keys in the sr_act_udf lookup.
        PBUnboundedLongArray org_correlation = new PBUnboundedLongArray();
        PBUnboundedLongArray udf_correlation = new PBUnboundedLongArray();
        PBUnboundedLongArray action_correlation = new PBUnboundedLongArray();
        // Dependency number per field. A null depend_on is stored as 0, which counts as no
        // dependency when udf_small is chosen.
        PBUnboundedLongArray udf_depends = new PBUnboundedLongArray();
        // Action ids that drive the action-level loop. Position jj here lines up with position jj
        // of action_details and counted_actions.
        PBUnboundedLongArray action_array = new PBUnboundedLongArray();
        PBUnboundedLongArray udf_action_id = new PBUnboundedLongArray();
        PBLong ws_status = PBLong.DefaultValue;
        PBUnboundedLongArray udf_length = new PBUnboundedLongArray();
        PBInt udf_no = PBInt.DefaultValue;
        PBInt order_no = PBInt.DefaultValue;
        PBInt depend_on = PBInt.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString main_access_level = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString separator_line = PBString.DefaultValue;
        PBString count_ind = PBString.DefaultValue;
        PBString oride_ind = PBString.DefaultValue;
        PBString udf_name = PBString.DefaultValue;
        PBString udftype = PBString.DefaultValue;
        PBString mandatory_ind = PBString.DefaultValue;
        PBString act_descr = PBString.DefaultValue;
        PBString op_code = PBString.DefaultValue;
        PBString udf_value = PBString.DefaultValue;
        PBString look_type = PBString.DefaultValue;
        PBString act_req_code = PBString.DefaultValue;
        PBString act_comp_code = PBString.DefaultValue;
        // One description per action_details entry, produced by f_rs_get_code_desc. Read back by
        // the same index jj as the action id it belongs to.
        PBUnboundedStringArray counted_actions = new PBUnboundedStringArray();
        PBUnboundedStringArray action_req_code = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_mandatory = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_type = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_names = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_data = new PBUnboundedStringArray();
        // Level letter per field: S for service-wide rows, R for request rows, F for function
        // rows. It is also bound as act_level_ind when a stored value is read from sr_act_udf.
        PBUnboundedStringArray udf_countedlevel = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_activereq = new PBUnboundedStringArray();
        // Y for rows from the action-level cursors and N for all others. Only Y rows whose data is
        // still empty get a stored value looked up later.
        PBUnboundedStringArray udf_actlevel = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_opcode = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_depvalue = new PBUnboundedStringArray();
        PBUnboundedStringArray action_details = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_look_type = new PBUnboundedStringArray();
        // Y when the field depends on no other field, else N. C and E types are always overwritten
        // to N after the first write at the same index.
        PBUnboundedStringArray udf_small = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_action_required = new PBUnboundedStringArray();
        PBUnboundedStringArray act_reqcode = new PBUnboundedStringArray();
        PBString st_ind = PBString.DefaultValue;
        PBUnboundedStringArray act_compcode = new PBUnboundedStringArray();
        PBString showtext_inline = PBString.DefaultValue;
        PBUnboundedStringArray udf_showtext_inline = new PBUnboundedStringArray();
        PBString show_text = PBString.DefaultValue;
        PBUnboundedStringArray udf_showtext = new PBUnboundedStringArray();
        PBString security_group = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBBoolean function_override = PBBoolean.DefaultValue;
        // Gate for the sr_act_udf lookup pass. The pass runs only while this is false, and every
        // assignment in this method sets it to false.
        PBBoolean action_reqd_and_level_F = PBBoolean.DefaultValue;
        c__st_rs_code_ret st_args = SrfUdfDb.Create<c__st_rs_code_ret>();
        c__login_result login_result = SrfUdfDb.Create<c__login_result>();
        c__request_udf_list ls_args = SrfUdfDb.Create<c__request_udf_list>();
        // Typed unbounded array of c__udf_details. Extend at an index yields that position, and
        // each record read from it is filled in place.
        PBUnboundedArray udf_detail_array = new PBUnboundedArray(typeof(c__udf_details));
        // Each cursor is declared, opened, fetched until SQLCode is nonzero and closed inside its
        // own block. c7 to c9 are redeclared on every pass of the action loop.
        DBCursor c1 = null;
        DBCursor c2 = null;
        DBCursor c3 = null;
        DBCursor c7 = null;
        DBCursor c8 = null;
        DBCursor c9 = null;
        // Reused row buffer. Before each select or fetch it is rebuilt from the current variables,
        // the call fills it, and At reads it back by column position.
        IPBValue[] row = null;
        c__udf_details detail = null;

        // Only validated, ws_status and ws_message of the login result are used. The status and
        // message are passed on untouched when validation fails.
        login_result = (c__login_result)(object)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = login_result.validated;
        ws_status = login_result.ws_status;
        ws_message = login_result.ws_message;
        // Null codes become empty strings so each one can be bound into the SQL text and compared
        // below without null handling.
        service_code = s_code;
        if ((bool)PBSystemFunctions.IsNull((PBAny)service_code))
        {
            service_code = (new PBString(""));
        }
        request_code = r_code;
        if ((bool)PBSystemFunctions.IsNull((PBAny)request_code))
        {
            request_code = (new PBString(""));
        }
        function_code = f_code;
        if ((bool)PBSystemFunctions.IsNull((PBAny)function_code))
        {
            function_code = (new PBString(""));
        }
        main_access_level = access_type;
        // SEARCH is compared after Upper, so search and Search also map to A, the level that reads
        // service, request and function fields.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)main_access_level) | main_access_level == new PBString("") | PBSystemFunctions.Upper(main_access_level) == new PBString("SEARCH")))
        {
            main_access_level = (new PBString("A"));
        }
        // Returns before any database query, so a failed login never reaches the field tables and
        // the result carries no field entries.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            ls_args.ws_status = ws_status;
            ls_args.ws_message = ws_message;
            return ls_args;
        }
        // The security group is matched by upper-cased user id on both sides. It is the only role
        // value bound into the udf_role filter of every field query, so rows limited to another
        // role are left out.
        row = SrfUdfDb.Values(security_group);
        // SelectStrings interleaves its SQL pieces with the inputs: the text pieces number one
        // more than the bound values, here two pieces around one user id.
        SrfUdfDb.SelectStrings(new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" }, 
            SrfUdfDb.Values(user_id), row);
        security_group = SrfUdfDb.At<PBString>(row, 0);
        // With no function code, override stays off and the count indicator comes from the request
        // type. Otherwise both the override flag and the count indicator come from the request
        // function row.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)function_code) | function_code == new PBString("")))
        {
            function_override = (new PBBoolean(false));
            row = SrfUdfDb.Values(count_ind);
            SrfUdfDb.SelectStrings(new string[] { "select count_ind     from sr_request_types    Where service_code = ", "    and request_code = ", " " }, 
                SrfUdfDb.Values(service_code, request_code), row);
            count_ind = SrfUdfDb.At<PBString>(row, 0);
        }
        else
        {
            row = SrfUdfDb.Values(oride_ind, count_ind);
            SrfUdfDb.SelectStrings(new string[] { "select oride_ind,count_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", 
                "    and function_code = ", " " }, SrfUdfDb.Values(service_code, request_code, function_code), row);
            oride_ind = SrfUdfDb.At<PBString>(row, 0);
            count_ind = SrfUdfDb.At<PBString>(row, 1);
            sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A null override indicator is treated as N. Only an exact Y turns override on; any
            // other value leaves it off.
            if ((bool)PBSystemFunctions.IsNull((PBAny)oride_ind))
            {
                oride_ind = (new PBString("N"));
            }
            // function_override decides later whether the function code is passed as the third key
            // when action descriptions are looked up.
            if ((bool)(oride_ind == new PBString("Y")))
            {
                function_override = (new PBBoolean(true));
            }
            else
            {
                function_override = (new PBBoolean(false));
            }
        }
        // A missing or empty count indicator defaults to N.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)count_ind) | count_ind == new PBString("")))
        {
            count_ind = (new PBString("N"));
        }
        // Fifty dashes. It is tripled for C type fields, so their display data is a 150-dash rule.
        separator_line = (new PBString("--------------------------------------------------"));
        // Service-wide fields are read for access types A, S and B.
        if ((bool)(main_access_level == new PBString("A") | main_access_level == new PBString("S") | 
            main_access_level == new PBString("B")))
        {
            // Selects active, non action-level rows stored under '*ALL*' request and function for
            // this service. Display must be A, C, null or empty, and role must be null, empty or
            // the caller's group. Rows come in ascending order_no, so array order follows display
            // order within this level.
            c1 = SrfUdfDb.Declare(
                "__DBVARPrefix_c1", 
                new string[] {
                    "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text    from sr_serv_udf    where service_code = ", 
                    "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_display = 'A' or udf_display = 'C' or udf_display is null or udf_display = '')   and (udf_role is null or udf_role = '' or udf_role = ", 
                    ")   order by order_no asc " },
                SrfUdfDb.Values(service_code, security_group));
            // sql_code is set to 0 so the loop body runs at least once. Fetch returns the new
            // SQLCode, so end of rows or an error both end the loop.
            PBSQL.Open(SrfUdfDb.Runtime, c1);
            sql_code = new PBLong(0);
            while ((bool)(sql_code == new PBLong(0)))
            {
                // Twelve columns in select order. Fetch types columns 0, 1 and 5 as integers,
                // column 9 as long and the rest as strings, matching the At reads below.
                row = SrfUdfDb.Values(udf_no, order_no, udf_name, udftype, mandatory_ind, depend_on, op_code, udf_value, look_type, field_size, 
                    showtext_inline, show_text);
                sql_code = SrfUdfDb.Fetch(c1, row);
                udf_no = SrfUdfDb.At<PBInt>(row, 0);
                order_no = SrfUdfDb.At<PBInt>(row, 1);
                udf_name = SrfUdfDb.At<PBString>(row, 2);
                udftype = SrfUdfDb.At<PBString>(row, 3);
                mandatory_ind = SrfUdfDb.At<PBString>(row, 4);
                depend_on = SrfUdfDb.At<PBInt>(row, 5);
                op_code = SrfUdfDb.At<PBString>(row, 6);
                udf_value = SrfUdfDb.At<PBString>(row, 7);
                look_type = SrfUdfDb.At<PBString>(row, 8);
                field_size = SrfUdfDb.At<PBLong>(row, 9);
                showtext_inline = SrfUdfDb.At<PBString>(row, 10);
                show_text = SrfUdfDb.At<PBString>(row, 11);
                // The final fetch that ends the loop still runs the At reads above but adds
                // nothing here, so numrows counts only real rows.
                if ((bool)(sql_code == new PBLong(0)))
                {
                    numrows++;
                    // Extend(numrows) yields the slot for this row. For example, the third kept
                    // row is written at position 3 of every parallel array.
                    udf_correlation[udf_correlation.Extend((Int32)(numrows))] = (PBLong)udf_no;
                    org_correlation[org_correlation.Extend((Int32)(numrows))] = (PBLong)order_no;
                    udf_type[udf_type.Extend((Int32)(numrows))] = udftype;
                    udf_look_type[udf_look_type.Extend((Int32)(numrows))] = look_type;
                    udf_length[udf_length.Extend((Int32)(numrows))] = field_size;
                    // Non action-level rows get fixed defaults: not active-required, level S,
                    // action correlation 0, action id 0 and action level N.
                    udf_activereq[udf_activereq.Extend((Int32)(numrows))] = (new PBString("N"));
                    udf_countedlevel[udf_countedlevel.Extend((Int32)(numrows))] = (new PBString("S"));
                    action_correlation[action_correlation.Extend((Int32)(numrows))] = new PBLong(0);
                    udf_action_id[udf_action_id.Extend((Int32)(numrows))] = new PBLong(0);
                    udf_actlevel[udf_actlevel.Extend((Int32)(numrows))] = new PBString("N");
                    // A null dependency is stored as 0, and 0 is what marks the field as small
                    // (Y).
                    if ((bool)PBSystemFunctions.IsNull((PBAny)depend_on))
                    {
                        depend_on = new PBInt(0);
                    }
                    udf_depends[udf_depends.Extend((Int32)(numrows))] = (PBLong)depend_on;
                    if ((bool)(depend_on == new PBInt(0)))
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("Y"));
                    }
                    else
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    // Type C fields keep their bare name and show the 150-dash rule as data. Type
                    // C is never small.
                    if ((bool)(udftype == new PBString("C")))
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                        udf_data[udf_data.Extend((Int32)(numrows))] = separator_line + separator_line + separator_line;
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    else if ((bool)(udftype == new PBString("E")))
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                        udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("    ********") + udf_name + new PBString("********    ");
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    else
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name + new PBString(":      ");
                        udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("");
                    }
                    // A missing or empty mandatory indicator is stored as N.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)mandatory_ind) | mandatory_ind == new PBString("")))
                    {
                        mandatory_ind = (new PBString("N"));
                    }
                    udf_mandatory[udf_mandatory.Extend((Int32)(numrows))] = mandatory_ind;
                    udf_opcode[udf_opcode.Extend((Int32)(numrows))] = op_code;
                    udf_depvalue[udf_depvalue.Extend((Int32)(numrows))] = udf_value;
                    // Action fields are filled with empty strings, so every array still has a
                    // value at this index when the details are built.
                    udf_action_required[udf_action_required.Extend((Int32)(numrows))] = (new PBString(""));
                    act_reqcode[act_reqcode.Extend((Int32)(numrows))] = (new PBString(""));
                    act_compcode[act_compcode.Extend((Int32)(numrows))] = (new PBString(""));
                    action_req_code[action_req_code.Extend((Int32)(numrows))] = (new PBString(""));
                    udf_showtext_inline[udf_showtext_inline.Extend((Int32)(numrows))] = showtext_inline;
                    udf_showtext[udf_showtext.Extend((Int32)(numrows))] = show_text;
                }
            }
            // Closing here lets the next block reuse row and sql_code with a fresh cursor.
            PBSQL.Close(SrfUdfDb.Runtime, c1);
        }
        // Request-level fields are read for access types A, R, B and C.
        if ((bool)(main_access_level == new PBString("A") | main_access_level == new PBString("R") | 
            main_access_level == new PBString("B") | main_access_level == new PBString("C")))
        {
            // Same filters as the service query, but bound to the given request code with function
            // '*ALL*'.
            c2 = SrfUdfDb.Declare(
                "__DBVARPrefix_c2", 
                new string[] {
                    "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text    from sr_serv_udf    where service_code = ", 
                    "    and request_code = ", 
                    "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_display = 'A' or udf_display = 'C' or udf_display is null or udf_display = '')   and (udf_role is null or udf_role = '' or udf_role = ", 
                    ")   order by order_no asc " },
                SrfUdfDb.Values(service_code, request_code, security_group));
            PBSQL.Open(SrfUdfDb.Runtime, c2);
            // As in the first block, the reset lets this loop start even though sql_code ended
            // nonzero after the previous cursor.
            sql_code = new PBLong(0);
            while ((bool)(sql_code == new PBLong(0)))
            {
                row = SrfUdfDb.Values(udf_no, order_no, udf_name, udftype, mandatory_ind, depend_on, op_code, udf_value, look_type, field_size, 
                    showtext_inline, show_text);
                sql_code = SrfUdfDb.Fetch(c2, row);
                udf_no = SrfUdfDb.At<PBInt>(row, 0);
                order_no = SrfUdfDb.At<PBInt>(row, 1);
                udf_name = SrfUdfDb.At<PBString>(row, 2);
                udftype = SrfUdfDb.At<PBString>(row, 3);
                mandatory_ind = SrfUdfDb.At<PBString>(row, 4);
                depend_on = SrfUdfDb.At<PBInt>(row, 5);
                op_code = SrfUdfDb.At<PBString>(row, 6);
                udf_value = SrfUdfDb.At<PBString>(row, 7);
                look_type = SrfUdfDb.At<PBString>(row, 8);
                field_size = SrfUdfDb.At<PBLong>(row, 9);
                showtext_inline = SrfUdfDb.At<PBString>(row, 10);
                show_text = SrfUdfDb.At<PBString>(row, 11);
                if ((bool)(sql_code == new PBLong(0)))
                {
                    numrows++;
                    udf_correlation[udf_correlation.Extend((Int32)(numrows))] = (PBLong)udf_no;
                    org_correlation[org_correlation.Extend((Int32)(numrows))] = (PBLong)order_no;
                    udf_type[udf_type.Extend((Int32)(numrows))] = udftype;
                    udf_look_type[udf_look_type.Extend((Int32)(numrows))] = look_type;
                    udf_length[udf_length.Extend((Int32)(numrows))] = field_size;
                    udf_activereq[udf_activereq.Extend((Int32)(numrows))] = (new PBString("N"));
                    // Rows from this cursor are tagged R, and R is also the act_level_ind value
                    // used if the row is ever looked up in sr_act_udf.
                    udf_countedlevel[udf_countedlevel.Extend((Int32)(numrows))] = (new PBString("R"));
                    action_correlation[action_correlation.Extend((Int32)(numrows))] = new PBLong(0);
                    udf_action_id[udf_action_id.Extend((Int32)(numrows))] = new PBLong(0);
                    udf_actlevel[udf_actlevel.Extend((Int32)(numrows))] = new PBString("N");
                    if ((bool)PBSystemFunctions.IsNull((PBAny)depend_on))
                    {
                        depend_on = new PBInt(0);
                    }
                    udf_depends[udf_depends.Extend((Int32)(numrows))] = (PBLong)depend_on;
                    if ((bool)(depend_on == new PBInt(0)))
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("Y"));
                    }
                    else
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    // The same C, E and plain-type display rules as at service level apply here.
                    if ((bool)(udftype == new PBString("C")))
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                        udf_data[udf_data.Extend((Int32)(numrows))] = separator_line + separator_line + separator_line;
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    else if ((bool)(udftype == new PBString("E")))
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                        udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("    ********") + udf_name + new PBString("********    ");
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    else
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name + new PBString(":      ");
                        udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("");
                    }
                    if ((bool)(st_ind == new PBString("E") & udf_name == new PBString("Attendees")))
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    if ((bool)(st_ind == new PBString("E") & udf_name == new PBString("Transport")))
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    // Same mandatory default as the service-level rows.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)mandatory_ind) | mandatory_ind == new PBString("")))
                    {
                        mandatory_ind = (new PBString("N"));
                    }
                    udf_mandatory[udf_mandatory.Extend((Int32)(numrows))] = mandatory_ind;
                    udf_opcode[udf_opcode.Extend((Int32)(numrows))] = op_code;
                    udf_depvalue[udf_depvalue.Extend((Int32)(numrows))] = udf_value;
                    udf_action_required[udf_action_required.Extend((Int32)(numrows))] = (new PBString(""));
                    act_reqcode[act_reqcode.Extend((Int32)(numrows))] = (new PBString(""));
                    act_compcode[act_compcode.Extend((Int32)(numrows))] = (new PBString(""));
                    action_req_code[action_req_code.Extend((Int32)(numrows))] = (new PBString(""));
                    udf_showtext_inline[udf_showtext_inline.Extend((Int32)(numrows))] = showtext_inline;
                    udf_showtext[udf_showtext.Extend((Int32)(numrows))] = show_text;
                }
            }
            // Request-level rows follow all service-level rows in the arrays, because numrows
            // continues from the first block.
            PBSQL.Close(SrfUdfDb.Runtime, c2);
        }
        // Function-level fields are read for access types A, F and C.
        if ((bool)(main_access_level == new PBString("A") | main_access_level == new PBString("F") | 
            main_access_level == new PBString("C")))
        {
            // Bound to service, request and function code with the same active, display and role
            // filters. Rows are tagged F below.
            c3 = SrfUdfDb.Declare(
                "__DBVARPrefix_c3", 
                new string[] {
                    "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text    from sr_serv_udf    where service_code = ", 
                    "    and request_code = ", 
                    "    and function_code = ", 
                    "    and active_ind = 'Y'    and act_level_ind = 'N'    and (udf_display = 'A' or udf_display = 'C' or udf_display is null or udf_display = '')   and (udf_role is null or udf_role = '' or udf_role = ", 
                    ")   order by order_no asc " },
                SrfUdfDb.Values(service_code, request_code, function_code, security_group));
            PBSQL.Open(SrfUdfDb.Runtime, c3);
            // Reset so this third cursor loop runs after the previous loop left sql_code nonzero.
            sql_code = new PBLong(0);
            while ((bool)(sql_code == new PBLong(0)))
            {
                row = SrfUdfDb.Values(udf_no, order_no, udf_name, udftype, mandatory_ind, depend_on, op_code, udf_value, look_type, field_size, 
                    showtext_inline, show_text);
                sql_code = SrfUdfDb.Fetch(c3, row);
                udf_no = SrfUdfDb.At<PBInt>(row, 0);
                order_no = SrfUdfDb.At<PBInt>(row, 1);
                udf_name = SrfUdfDb.At<PBString>(row, 2);
                udftype = SrfUdfDb.At<PBString>(row, 3);
                mandatory_ind = SrfUdfDb.At<PBString>(row, 4);
                depend_on = SrfUdfDb.At<PBInt>(row, 5);
                op_code = SrfUdfDb.At<PBString>(row, 6);
                udf_value = SrfUdfDb.At<PBString>(row, 7);
                look_type = SrfUdfDb.At<PBString>(row, 8);
                field_size = SrfUdfDb.At<PBLong>(row, 9);
                showtext_inline = SrfUdfDb.At<PBString>(row, 10);
                show_text = SrfUdfDb.At<PBString>(row, 11);
                if ((bool)(sql_code == new PBLong(0)))
                {
                    numrows++;
                    udf_correlation[udf_correlation.Extend((Int32)(numrows))] = (PBLong)udf_no;
                    org_correlation[org_correlation.Extend((Int32)(numrows))] = (PBLong)order_no;
                    udf_type[udf_type.Extend((Int32)(numrows))] = udftype;
                    udf_look_type[udf_look_type.Extend((Int32)(numrows))] = look_type;
                    udf_length[udf_length.Extend((Int32)(numrows))] = field_size;
                    udf_activereq[udf_activereq.Extend((Int32)(numrows))] = (new PBString("N"));
                    // F marks function-level rows. It is also used as the act_level_ind key in the
                    // later lookup.
                    udf_countedlevel[udf_countedlevel.Extend((Int32)(numrows))] = (new PBString("F"));
                    action_correlation[action_correlation.Extend((Int32)(numrows))] = new PBLong(0);
                    udf_action_id[udf_action_id.Extend((Int32)(numrows))] = new PBLong(0);
                    udf_actlevel[udf_actlevel.Extend((Int32)(numrows))] = new PBString("N");
                    if ((bool)PBSystemFunctions.IsNull((PBAny)depend_on))
                    {
                        depend_on = new PBInt(0);
                    }
                    udf_depends[udf_depends.Extend((Int32)(numrows))] = (PBLong)depend_on;
                    if ((bool)(depend_on == new PBInt(0)))
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("Y"));
                    }
                    else
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    // Same display rules as the other two levels: separator for C, framed name for
                    // E, colon label for the rest.
                    if ((bool)(udftype == new PBString("C")))
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                        udf_data[udf_data.Extend((Int32)(numrows))] = separator_line + separator_line + separator_line;
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    else if ((bool)(udftype == new PBString("E")))
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                        udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("    ********") + udf_name + new PBString("********    ");
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    else
                    {
                        udf_names[udf_names.Extend((Int32)(numrows))] = udf_name + new PBString(":      ");
                        udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("");
                    }
                    if ((bool)(st_ind == new PBString("E") & udf_name == new PBString("Attendees")))
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    if ((bool)(st_ind == new PBString("E") & udf_name == new PBString("Transport")))
                    {
                        udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                    }
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)mandatory_ind) | mandatory_ind == new PBString("")))
                    {
                        mandatory_ind = (new PBString("N"));
                    }
                    udf_mandatory[udf_mandatory.Extend((Int32)(numrows))] = mandatory_ind;
                    udf_opcode[udf_opcode.Extend((Int32)(numrows))] = op_code;
                    udf_depvalue[udf_depvalue.Extend((Int32)(numrows))] = udf_value;
                    udf_action_required[udf_action_required.Extend((Int32)(numrows))] = (new PBString(""));
                    act_reqcode[act_reqcode.Extend((Int32)(numrows))] = (new PBString(""));
                    act_compcode[act_compcode.Extend((Int32)(numrows))] = (new PBString(""));
                    action_req_code[action_req_code.Extend((Int32)(numrows))] = (new PBString(""));
                    udf_showtext_inline[udf_showtext_inline.Extend((Int32)(numrows))] = showtext_inline;
                    udf_showtext[udf_showtext.Extend((Int32)(numrows))] = show_text;
                }
            }
            // After this block, the arrays hold service, then request, then function rows, each
            // group in order_no order.
            PBSQL.Close(SrfUdfDb.Runtime, c3);
        }
        // Builds one action description per action_details entry before the action loop, which
        // reads them by the same index.
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)(action_details)) > new PBLong(0)))
        {
            for (jj = new PBLong(1); (bool)(jj <= PBSystemFunctions.UpperBound((PBAny)(action_details))); jj = jj + new PBLong(1))
            {
                // The code number, service and request go in as fixed keys. The action detail at
                // jj becomes the fourth key.
                st_args.s_code_no = new PBInt(32);
                st_args.s_key1 = service_code;
                st_args.s_key2 = request_code;
                st_args.s_key2 = request_code;
                // The function code is a key only when the request function row has override Y;
                // otherwise the third key is empty.
                if ((bool)(function_override == new PBBoolean(true)))
                {
                    st_args.s_key3 = function_code;
                }
                else
                {
                    st_args.s_key3 = (new PBString(""));
                }
                st_args.s_key4 = (PBString)action_details[jj];
                // Extend(jj) keeps counted_actions[jj] paired with action_details[jj].
                counted_actions[counted_actions.Extend((Int32)(jj))] = c__f_rs_get_code_desc.f_rs_get_code_desc(st_args);
            }
        }
        // For each action id, the three action-level cursors are rerun with the same filters. One
        // field definition therefore appears once per action, and udf_action_id tells those copies
        // apart.
        for (jj = new PBLong(1); (bool)(jj <= PBSystemFunctions.UpperBound((PBAny)(action_array))); jj = jj + new PBLong(1))
        {
            // Same access letters as the service-level block: A, S and B.
            if ((bool)(main_access_level == new PBString("A") | main_access_level == new PBString("S") | 
                main_access_level == new PBString("B")))
            {
                // Action-level rows (act_level_ind Y) at service level, with no udf_display
                // filter. Two extra columns carry the action required and completion codes at
                // positions 10 and 11.
                c7 = SrfUdfDb.Declare(
                    "__DBVARPrefix_c7", 
                    new string[] {
                        "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code,showtext_inline,show_text    from sr_serv_udf    where service_code = ", 
                        "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", 
                        ")   order by order_no asc " },
                    SrfUdfDb.Values(service_code, security_group));
                PBSQL.Open(SrfUdfDb.Runtime, c7);
                sql_code = new PBLong(0);
                while ((bool)(sql_code == new PBLong(0)))
                {
                    // Fourteen columns. Fetch types only columns 0, 1, 5 and 9, so the two action
                    // codes and both show-text columns are read as strings.
                    row = SrfUdfDb.Values(udf_no, order_no, udf_name, udftype, mandatory_ind, depend_on, op_code, udf_value, look_type, field_size, 
                        act_req_code, act_comp_code, showtext_inline, show_text);
                    sql_code = SrfUdfDb.Fetch(c7, row);
                    udf_no = SrfUdfDb.At<PBInt>(row, 0);
                    order_no = SrfUdfDb.At<PBInt>(row, 1);
                    udf_name = SrfUdfDb.At<PBString>(row, 2);
                    udftype = SrfUdfDb.At<PBString>(row, 3);
                    mandatory_ind = SrfUdfDb.At<PBString>(row, 4);
                    depend_on = SrfUdfDb.At<PBInt>(row, 5);
                    op_code = SrfUdfDb.At<PBString>(row, 6);
                    udf_value = SrfUdfDb.At<PBString>(row, 7);
                    look_type = SrfUdfDb.At<PBString>(row, 8);
                    field_size = SrfUdfDb.At<PBLong>(row, 9);
                    act_req_code = SrfUdfDb.At<PBString>(row, 10);
                    act_comp_code = SrfUdfDb.At<PBString>(row, 11);
                    showtext_inline = SrfUdfDb.At<PBString>(row, 12);
                    show_text = SrfUdfDb.At<PBString>(row, 13);
                    if ((bool)(sql_code == new PBLong(0)))
                    {
                        numrows++;
                        udf_correlation[udf_correlation.Extend((Int32)(numrows))] = (PBLong)udf_no;
                        org_correlation[org_correlation.Extend((Int32)(numrows))] = (PBLong)order_no;
                        udf_type[udf_type.Extend((Int32)(numrows))] = udftype;
                        udf_look_type[udf_look_type.Extend((Int32)(numrows))] = look_type;
                        udf_length[udf_length.Extend((Int32)(numrows))] = field_size;
                        udf_activereq[udf_activereq.Extend((Int32)(numrows))] = (new PBString("N"));
                        udf_countedlevel[udf_countedlevel.Extend((Int32)(numrows))] = (new PBString("S"));
                        action_correlation[action_correlation.Extend((Int32)(numrows))] = new PBLong(0);
                        // Action-level rows are marked Y and carry the current action id, unlike
                        // the 0 stored for plain rows.
                        udf_actlevel[udf_actlevel.Extend((Int32)(numrows))] = new PBString("Y");
                        udf_action_id[udf_action_id.Extend((Int32)(numrows))] = (PBLong)action_array[jj];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)depend_on))
                        {
                            depend_on = new PBInt(0);
                        }
                        udf_depends[udf_depends.Extend((Int32)(numrows))] = (PBLong)depend_on;
                        if ((bool)(depend_on == new PBInt(0)))
                        {
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("Y"));
                        }
                        else
                        {
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        // Null action codes become empty strings before storing, so the details
                        // never carry null for these two fields.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)act_req_code))
                        {
                            act_req_code = (new PBString(""));
                        }
                        act_reqcode[act_reqcode.Extend((Int32)(numrows))] = act_req_code;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)act_comp_code))
                        {
                            act_comp_code = (new PBString(""));
                        }
                        act_compcode[act_compcode.Extend((Int32)(numrows))] = act_comp_code;
                        if ((bool)(udftype == new PBString("C")))
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                            udf_data[udf_data.Extend((Int32)(numrows))] = separator_line + separator_line + separator_line;
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        else if ((bool)(udftype == new PBString("E")))
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                            udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("    ********") + udf_name + new PBString("********    ");
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        else
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name + new PBString(":      ");
                            udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("");
                        }
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)mandatory_ind) | mandatory_ind == new PBString("")))
                        {
                            mandatory_ind = (new PBString("N"));
                        }
                        udf_mandatory[udf_mandatory.Extend((Int32)(numrows))] = mandatory_ind;
                        udf_opcode[udf_opcode.Extend((Int32)(numrows))] = op_code;
                        udf_depvalue[udf_depvalue.Extend((Int32)(numrows))] = udf_value;
                        // Keeps the sr_act_udf lookup pass enabled.
                        action_reqd_and_level_F = new PBBoolean(false);
                        // The description and detail are read at position jj, the same position as
                        // the action id, so each field copy shows the data of its own action.
                        udf_action_required[udf_action_required.Extend((Int32)(numrows))] = (PBString)counted_actions[jj];
                        action_req_code[action_req_code.Extend((Int32)(numrows))] = (PBString)action_details[jj];
                        udf_showtext_inline[udf_showtext_inline.Extend((Int32)(numrows))] = showtext_inline;
                        udf_showtext[udf_showtext.Extend((Int32)(numrows))] = show_text;
                    }
                }
                PBSQL.Close(SrfUdfDb.Runtime, c7);
            }
            // Request-level action fields use the same access letters as the request block: A, R,
            // B and C.
            if ((bool)(main_access_level == new PBString("A") | main_access_level == new PBString("R") | 
                main_access_level == new PBString("B") | main_access_level == new PBString("C")))
            {
                // Same as the service action query, but bound to the given request code with
                // function '*ALL*'.
                c8 = SrfUdfDb.Declare(
                    "__DBVARPrefix_c8", 
                    new string[] {
                        "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code,showtext_inline,show_text    from sr_serv_udf    where service_code = ", 
                        "    and request_code = ", 
                        "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", 
                        ")   order by order_no asc " },
                    SrfUdfDb.Values(service_code, request_code, security_group));
                PBSQL.Open(SrfUdfDb.Runtime, c8);
                sql_code = new PBLong(0);
                while ((bool)(sql_code == new PBLong(0)))
                {
                    row = SrfUdfDb.Values(udf_no, order_no, udf_name, udftype, mandatory_ind, depend_on, op_code, udf_value, look_type, field_size, 
                        act_req_code, act_comp_code, showtext_inline, show_text);
                    sql_code = SrfUdfDb.Fetch(c8, row);
                    udf_no = SrfUdfDb.At<PBInt>(row, 0);
                    order_no = SrfUdfDb.At<PBInt>(row, 1);
                    udf_name = SrfUdfDb.At<PBString>(row, 2);
                    udftype = SrfUdfDb.At<PBString>(row, 3);
                    mandatory_ind = SrfUdfDb.At<PBString>(row, 4);
                    depend_on = SrfUdfDb.At<PBInt>(row, 5);
                    op_code = SrfUdfDb.At<PBString>(row, 6);
                    udf_value = SrfUdfDb.At<PBString>(row, 7);
                    look_type = SrfUdfDb.At<PBString>(row, 8);
                    field_size = SrfUdfDb.At<PBLong>(row, 9);
                    act_req_code = SrfUdfDb.At<PBString>(row, 10);
                    act_comp_code = SrfUdfDb.At<PBString>(row, 11);
                    showtext_inline = SrfUdfDb.At<PBString>(row, 12);
                    show_text = SrfUdfDb.At<PBString>(row, 13);
                    if ((bool)(sql_code == new PBLong(0)))
                    {
                        numrows++;
                        udf_correlation[udf_correlation.Extend((Int32)(numrows))] = (PBLong)udf_no;
                        org_correlation[org_correlation.Extend((Int32)(numrows))] = (PBLong)order_no;
                        udf_type[udf_type.Extend((Int32)(numrows))] = udftype;
                        udf_look_type[udf_look_type.Extend((Int32)(numrows))] = look_type;
                        udf_length[udf_length.Extend((Int32)(numrows))] = field_size;
                        udf_activereq[udf_activereq.Extend((Int32)(numrows))] = (new PBString("N"));
                        // Tagged R like plain request rows, but with action level Y and the
                        // current action id.
                        udf_countedlevel[udf_countedlevel.Extend((Int32)(numrows))] = (new PBString("R"));
                        action_correlation[action_correlation.Extend((Int32)(numrows))] = new PBLong(0);
                        udf_actlevel[udf_actlevel.Extend((Int32)(numrows))] = new PBString("Y");
                        udf_action_id[udf_action_id.Extend((Int32)(numrows))] = (PBLong)action_array[jj];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)depend_on))
                        {
                            depend_on = new PBInt(0);
                        }
                        udf_depends[udf_depends.Extend((Int32)(numrows))] = (PBLong)depend_on;
                        if ((bool)(depend_on == new PBInt(0)))
                        {
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("Y"));
                        }
                        else
                        {
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        // Same null-to-empty handling for the required and completion codes as at
                        // service level.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)act_req_code))
                        {
                            act_req_code = (new PBString(""));
                        }
                        act_reqcode[act_reqcode.Extend((Int32)(numrows))] = act_req_code;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)act_comp_code))
                        {
                            act_comp_code = (new PBString(""));
                        }
                        act_compcode[act_compcode.Extend((Int32)(numrows))] = act_comp_code;
                        if ((bool)(udftype == new PBString("C")))
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                            udf_data[udf_data.Extend((Int32)(numrows))] = separator_line + separator_line + separator_line;
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        else if ((bool)(udftype == new PBString("E")))
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                            udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("    ********") + udf_name + new PBString("********    ");
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        else
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name + new PBString(":      ");
                            udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("");
                        }
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)mandatory_ind) | mandatory_ind == new PBString("")))
                        {
                            mandatory_ind = (new PBString("N"));
                        }
                        udf_mandatory[udf_mandatory.Extend((Int32)(numrows))] = mandatory_ind;
                        udf_opcode[udf_opcode.Extend((Int32)(numrows))] = op_code;
                        udf_depvalue[udf_depvalue.Extend((Int32)(numrows))] = udf_value;
                        // Same gate value as in the other action-level blocks.
                        action_reqd_and_level_F = new PBBoolean(false);
                        udf_action_required[udf_action_required.Extend((Int32)(numrows))] = (PBString)counted_actions[jj];
                        action_req_code[action_req_code.Extend((Int32)(numrows))] = (PBString)action_details[jj];
                        udf_showtext_inline[udf_showtext_inline.Extend((Int32)(numrows))] = showtext_inline;
                        udf_showtext[udf_showtext.Extend((Int32)(numrows))] = show_text;
                    }
                }
                PBSQL.Close(SrfUdfDb.Runtime, c8);
            }
            // Function-level action fields use the same letters as the function block: A, F and C.
            if ((bool)(main_access_level == new PBString("A") | main_access_level == new PBString("F") | 
                main_access_level == new PBString("C")))
            {
                // Bound to all three codes plus the security group, for action-level rows only.
                c9 = SrfUdfDb.Declare(
                    "__DBVARPrefix_c9", 
                    new string[] {
                        "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code,showtext_inline,show_text    from sr_serv_udf    where service_code = ", 
                        "    and request_code = ", 
                        "    and function_code = ", 
                        "    and active_ind = 'Y'    and act_level_ind = 'Y'    and (udf_role is null or udf_role = '' or udf_role = ", 
                        ")   order by order_no asc " },
                    SrfUdfDb.Values(service_code, request_code, function_code, security_group));
                PBSQL.Open(SrfUdfDb.Runtime, c9);
                sql_code = new PBLong(0);
                while ((bool)(sql_code == new PBLong(0)))
                {
                    row = SrfUdfDb.Values(udf_no, order_no, udf_name, udftype, mandatory_ind, depend_on, op_code, udf_value, look_type, field_size, 
                        act_req_code, act_comp_code, showtext_inline, show_text);
                    sql_code = SrfUdfDb.Fetch(c9, row);
                    udf_no = SrfUdfDb.At<PBInt>(row, 0);
                    order_no = SrfUdfDb.At<PBInt>(row, 1);
                    udf_name = SrfUdfDb.At<PBString>(row, 2);
                    udftype = SrfUdfDb.At<PBString>(row, 3);
                    mandatory_ind = SrfUdfDb.At<PBString>(row, 4);
                    depend_on = SrfUdfDb.At<PBInt>(row, 5);
                    op_code = SrfUdfDb.At<PBString>(row, 6);
                    udf_value = SrfUdfDb.At<PBString>(row, 7);
                    look_type = SrfUdfDb.At<PBString>(row, 8);
                    field_size = SrfUdfDb.At<PBLong>(row, 9);
                    act_req_code = SrfUdfDb.At<PBString>(row, 10);
                    act_comp_code = SrfUdfDb.At<PBString>(row, 11);
                    showtext_inline = SrfUdfDb.At<PBString>(row, 12);
                    show_text = SrfUdfDb.At<PBString>(row, 13);
                    if ((bool)(sql_code == new PBLong(0)))
                    {
                        numrows++;
                        udf_correlation[udf_correlation.Extend((Int32)(numrows))] = (PBLong)udf_no;
                        org_correlation[org_correlation.Extend((Int32)(numrows))] = (PBLong)order_no;
                        udf_type[udf_type.Extend((Int32)(numrows))] = udftype;
                        udf_look_type[udf_look_type.Extend((Int32)(numrows))] = look_type;
                        udf_length[udf_length.Extend((Int32)(numrows))] = field_size;
                        udf_activereq[udf_activereq.Extend((Int32)(numrows))] = (new PBString("N"));
                        // Tagged F. The level letter, action id, order and udf number together
                        // form the sr_act_udf lookup key.
                        udf_countedlevel[udf_countedlevel.Extend((Int32)(numrows))] = (new PBString("F"));
                        action_correlation[action_correlation.Extend((Int32)(numrows))] = new PBLong(0);
                        udf_actlevel[udf_actlevel.Extend((Int32)(numrows))] = new PBString("Y");
                        udf_action_id[udf_action_id.Extend((Int32)(numrows))] = (PBLong)action_array[jj];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)depend_on))
                        {
                            depend_on = new PBInt(0);
                        }
                        udf_depends[udf_depends.Extend((Int32)(numrows))] = (PBLong)depend_on;
                        if ((bool)(depend_on == new PBInt(0)))
                        {
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("Y"));
                        }
                        else
                        {
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)act_req_code))
                        {
                            act_req_code = (new PBString(""));
                        }
                        act_reqcode[act_reqcode.Extend((Int32)(numrows))] = act_req_code;
                        if ((bool)PBSystemFunctions.IsNull((PBAny)act_comp_code))
                        {
                            act_comp_code = (new PBString(""));
                        }
                        act_compcode[act_compcode.Extend((Int32)(numrows))] = act_comp_code;
                        if ((bool)(udftype == new PBString("C")))
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                            udf_data[udf_data.Extend((Int32)(numrows))] = separator_line + separator_line + separator_line;
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        else if ((bool)(udftype == new PBString("E")))
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name;
                            udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("    ********") + udf_name + new PBString("********    ");
                            udf_small[udf_small.Extend((Int32)(numrows))] = (new PBString("N"));
                        }
                        else
                        {
                            udf_names[udf_names.Extend((Int32)(numrows))] = udf_name + new PBString(":      ");
                            udf_data[udf_data.Extend((Int32)(numrows))] = new PBString("");
                        }
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)mandatory_ind) | mandatory_ind == new PBString("")))
                        {
                            mandatory_ind = (new PBString("N"));
                        }
                        udf_mandatory[udf_mandatory.Extend((Int32)(numrows))] = mandatory_ind;
                        udf_opcode[udf_opcode.Extend((Int32)(numrows))] = op_code;
                        udf_depvalue[udf_depvalue.Extend((Int32)(numrows))] = udf_value;
                        // Same gate value as in the other action-level blocks.
                        action_reqd_and_level_F = new PBBoolean(false);
                        udf_action_required[udf_action_required.Extend((Int32)(numrows))] = (PBString)counted_actions[jj];
                        action_req_code[action_req_code.Extend((Int32)(numrows))] = (PBString)action_details[jj];
                        udf_showtext_inline[udf_showtext_inline.Extend((Int32)(numrows))] = showtext_inline;
                        udf_showtext[udf_showtext.Extend((Int32)(numrows))] = show_text;
                    }
                }
                PBSQL.Close(SrfUdfDb.Runtime, c9);
            }
        }
        // Fills stored values for action-level fields. Rows from the plain cursors are skipped
        // because their action level is N.
        if ((bool)(action_reqd_and_level_F == new PBBoolean(false)))
        {
            for (jj = new PBLong(1); (bool)(jj <= numrows); jj = jj + new PBLong(1))
            {
                // Only rows whose data is still empty are looked up, which excludes C and E types
                // because they already carry display text.
                if ((bool)((PBString)udf_data[jj] == new PBString("") & (PBString)udf_actlevel[jj] == new PBString("Y")))
                {
                    row = SrfUdfDb.Values(act_descr);
                    // Looks up one data value by action id, order number, udf number, level letter
                    // and type, all taken from index jj of the parallel arrays.
                    SrfUdfDb.SelectStrings(
                        new string[] { "select data_value     from sr_act_udf    where action_id = ", " and    order_no = ", " and    udf_no = ", 
                            " and    act_level_ind = ", " and    udf_type = ", " " },
                        SrfUdfDb.Values(udf_action_id[udf_action_id.Extend((Int32)(jj))], org_correlation[org_correlation.Extend((Int32)(jj))], 
                            udf_correlation[udf_correlation.Extend((Int32)(jj))], udf_countedlevel[udf_countedlevel.Extend((Int32)(jj))], 
                            udf_type[udf_type.Extend((Int32)(jj))]),
                        row);
                    act_descr = SrfUdfDb.At<PBString>(row, 0);
                    // The data is replaced only when the select succeeds. Otherwise the row keeps
                    // its empty data.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                    {
                        // A null stored value is shown as an empty string.
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)act_descr) == new PBBoolean(true)))
                        {
                            act_descr = (new PBString(""));
                        }
                        // Type Y values are made readable: Y becomes Yes and N becomes No. Any
                        // other stored value is shown as it is.
                        if ((bool)((PBString)udf_type[jj] == new PBString("Y")))
                        {
                            if ((bool)(act_descr == new PBString("Y")))
                            {
                                act_descr = (new PBString("Yes"));
                            }
                            else if ((bool)(act_descr == new PBString("N")))
                            {
                                act_descr = (new PBString("No"));
                            }
                        }
                        udf_data[udf_data.Extend((Int32)(jj))] = act_descr;
                    }
                }
            }
        }
        // Copies index jj of every parallel array into one detail record at the same position, so
        // the returned list follows the array order built above.
        for (jj = new PBLong(1); (bool)(jj <= numrows); jj = jj + new PBLong(1))
        {
            detail = (c__udf_details)udf_detail_array[udf_detail_array.Extend((Int32)(jj))];
            detail.udf_number = (PBLong)udf_correlation[jj];
            detail.udf_order = (PBLong)org_correlation[jj];
            detail.udf_name = (PBString)udf_names[jj];
            detail.udf_type = (PBString)udf_type[jj];
            detail.udf_depends = (PBLong)udf_depends[jj];
            detail.udf_op_code = (PBString)udf_opcode[jj];
            detail.udf_dep_value = (PBString)udf_depvalue[jj];
            detail.udf_looktype = (PBString)udf_look_type[jj];
            detail.udf_fld_size = (PBLong)udf_length[jj];
            detail.udf_mandatory_ind = (PBString)udf_mandatory[jj];
            // Every real field is reported as active, because all the queries read only active_ind
            // Y rows.
            detail.udf_active_ind = new PBString("Y");
            detail.udf_action_reqd = (PBString)act_reqcode[jj];
            detail.udf_action_comp = (PBString)act_compcode[jj];
            detail.udf_action_id = (PBLong)udf_action_id[jj];
            detail.action_required = (PBString)udf_action_required[jj];
            detail.udf_data = (PBString)udf_data[jj];
            detail.udf_level = (PBString)udf_countedlevel[jj];
            detail.action_required_code = (PBString)action_req_code[jj];
            detail.showtext_inline = (PBString)udf_showtext_inline[jj];
            detail.show_text = (PBString)udf_showtext[jj];
        }
        // No request is involved in listing field definitions, so the request id is always 0.
        ls_args.request_id = new PBLong(0);
        // With no rows kept, one placeholder record is added so the list is never empty. Its
        // active indicator N and status -1 with "No Defined Fields" tell the caller there are no
        // fields.
        if ((bool)(numrows == new PBLong(0)))
        {
            detail = (c__udf_details)udf_detail_array[udf_detail_array.Extend(1)];
            detail.udf_number = new PBLong(0);
            detail.udf_order = new PBLong(0);
            detail.udf_name = (new PBString(""));
            detail.udf_type = (new PBString(""));
            detail.udf_depends = new PBLong(0);
            detail.udf_op_code = (new PBString(""));
            detail.udf_dep_value = (new PBString(""));
            detail.udf_fld_size = new PBLong(0);
            detail.udf_mandatory_ind = (new PBString(""));
            detail.udf_active_ind = (new PBString("N"));
            detail.udf_action_reqd = (new PBString(""));
            detail.udf_action_comp = (new PBString(""));
            detail.udf_action_id = new PBLong(0);
            detail.action_required = (new PBString(""));
            detail.udf_data = (new PBString(""));
            detail.udf_level = (new PBString(""));
            ls_args.ws_status = new PBLong(-1);
            ls_args.ws_message = (new PBString("No Defined Fields"));
        }
        // The detail records are assigned to the returned structure only after the placeholder
        // case is handled.
        ls_args.udf_dets.AssignFrom(udf_detail_array);
        // Pos returns 0 when the text is absent. ws_message still holds the login message here, so
        // the test looks at what the login check reported.
        db_message_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
        if ((bool)(db_message_pos == new PBLong(0)))
        {
            // PBSQL.Stop is called on the application's sqlca only when the login message does not
            // mention database.
            PBSQL.Stop(SrfUdfDb.Runtime, c__traveller.GetCurrentApplication().sqlca);
        }
        // On success with rows, ws_status and ws_message are never set on the result, so they keep
        // the values it had when created.
        return ls_args;
    }

    /// <summary>
    /// Thin wrappers over the PowerBuilder runtime used by the method above. Every select, cursor
    /// and fetch goes through the current application's sqlca, so results and errors are read from
    /// its SQLCode.
    /// </summary>
    private static class SrfUdfDb
    {
        /// <summary>
        /// Passed to the PBFunction attribute of the method, together with FunctionKind.
        /// </summary>
        public const PBModifier PublicModifier = PBModifier.None;
        public const PBFunctionType FunctionKind = PBFunctionType.Function;
        /// <summary>
        /// Type given to the integer columns in Fetch; its value is ULONG.
        /// </summary>
        private const PBDataType IntType = PBDataType.ULONG;
        private const PBDataType LongType = PBDataType.Long;
        private const PBDataType StringType = PBDataType.String;
        /// <summary>
        /// Each fetch moves the cursor forward one row, so a loop of fetches walks the result set
        /// once from start to end.
        /// </summary>
        private const DBFetchDirection NextRow = DBFetchDirection.Next;

        /// <summary>
        /// Runtime handle of the current session, passed to every PBSQL call.
        /// </summary>
        public static IntPtr Runtime
        {
            get { return PBSession.CurrentSession.rtthis; }
        }

        /// <summary>
        /// Creates the instance through the current session and casts it to T. It throws if the
        /// created object is not a T.
        /// </summary>
        public static T Create<T>()
        {
            return (T)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(T));
        }

        /// <summary>
        /// Packs PowerBuilder values into an array in the order given. Any argument that is not an
        /// IPBValue makes the cast throw InvalidCastException.
        /// </summary>
        public static IPBValue[] Values(params object[] values)
        {
            IPBValue[] result = new IPBValue[values.Length];
            for (int index = 0; index < values.Length; index++)
            {
                result[index] = (IPBValue)values[index];
            }
            return result;
        }

        /// <summary>
        /// Casts one slot back to the caller's type. The type asked for must match the value the
        /// fetch or select left there, or the cast throws.
        /// </summary>
        public static T At<T>(IPBValue[] values, int index)
        {
            return (T)(object)values[index];
        }

        /// <summary>
        /// Runs a single-row select whose outputs are all typed as string. sqlParts must hold one
        /// more piece than inputs, since each input sits between two pieces.
        /// </summary>
        public static void SelectStrings(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs)
        {
            PBDataType[] types = new PBDataType[outputs.Length];
            for (int index = 0; index < types.Length; index++)
            {
                types[index] = StringType;
            }
            DBStatement statement = new DBStatement(new DBStatement(sqlParts, inputs), OutputInfo(outputs.Length));
            // The inputs array is cloned, which copies only the array of references. The outputs
            // array itself receives the selected values.
            PBSQL.Select(Runtime, statement, (IPBValue[])inputs.Clone(), outputs, types, c__traveller.GetCurrentApplication().sqlca);
        }

        /// <summary>
        /// Creates a named cursor bound to the given inputs on the application's sqlca. The caller
        /// must open it before fetching and close it afterwards.
        /// </summary>
        public static DBCursor Declare(string name, string[] sqlParts, IPBValue[] inputs)
        {
            return new DBCursor(name, sqlParts, inputs, c__traveller.GetCurrentApplication().sqlca);
        }

        // Columns 0, 1 and 5 are integers, column 9 is a long, all others are strings.
        public static PBLong Fetch(DBCursor cursor, IPBValue[] row)
        {
            // The row must hold at least ten entries because column 9 is typed explicitly; callers
            // pass twelve or fourteen.
            PBDataType[] types = new PBDataType[row.Length];
            for (int index = 0; index < types.Length; index++)
            {
                types[index] = StringType;
            }
            types[0] = IntType;
            types[1] = IntType;
            types[5] = IntType;
            types[9] = LongType;
            // Fills row in place with the next row, using one output entry per column.
            PBSQL.Fetch(Runtime, cursor, new DBStatement(OutputInfo(row.Length), NextRow), types, row);
            // The SQLCode after the fetch is returned so that loops can stop on any nonzero code.
            return c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }

        /// <summary>
        /// One output descriptor per result column, each built with false. Both single-row selects
        /// and fetches use this.
        /// </summary>
        private static DBOutputVarInfo[] OutputInfo(int count)
        {
            DBOutputVarInfo[] info = new DBOutputVarInfo[count];
            for (int index = 0; index < count; index++)
            {
                info[index] = new DBOutputVarInfo(false);
            }
            return info;
        }
    }
}
