/*
 * Builds a plain-text block of user-defined field values for one service request, to be placed in
 * an email body. It first gathers active field definitions from sr_serv_udf at three scopes
 * (service-wide, request, function) into parallel arrays. It then fills their values from
 * sr_req_udf and writes one line per filled field under a separator header. It next collects the
 * request's assigned actions from sr_assigned_to, reloads the same arrays with each action's rows
 * from sr_act_udf, and looks up each field's name back in sr_serv_udf by its level. Every query
 * runs on the application's shared sqlca transaction, and SQLCode is read after each call to
 * decide whether to keep the row.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_build_email_udf", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_build_email_udf : PBFunction_Object
{
    /// <summary>
    /// a_request_id keys both the entered values and the assigned actions, while a_service,
    /// a_request and a_function choose which definitions apply. The result always begins with the
    /// header built below, even when no field has a value, so it is never an empty string.
    /// </summary>
    [PBFunction("f_rs_build_email_udf", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_build_email_udf(PBLong a_request_id, PBString a_service, PBString a_request, PBString a_function)
    {
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_idx = PBLong.DefaultValue;
        // ll_count is the shared fill index for all three definition cursors, so one set of arrays
        // holds service rows, then request rows, then function rows, each group ordered by
        // order_no. It is reset before the action pass and reused as that pass's fill index.
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        // Action ids are collected first and walked later, so the action cursor is closed before
        // any per-action cursor is opened.
        PBUnboundedLongArray lla_action_ids = new PBUnboundedLongArray();
        // The empty long and string arrays exist only to clear the parallel arrays before they are
        // refilled from action rows.
        PBUnboundedLongArray lla_empty = new PBUnboundedLongArray();
        // Parallel to the action-pass arrays: slot i holds the action that produced field row i,
        // so each output line can name its action.
        PBUnboundedLongArray lla_udf_action_id = new PBUnboundedLongArray();
        PBInt li_udf_no = PBInt.DefaultValue;
        // Slot i of lia_udf_no, lia_order_no, lsa_udf_type, lsa_udf_level, lsa_udf_name and
        // lsa_data_value together describe one field; every append writes all of them at the same
        // index so they stay aligned.
        PBUnboundedIntArray lia_udf_no = new PBUnboundedIntArray();
        PBUnboundedIntArray lia_order_no = new PBUnboundedIntArray();
        PBInt li_order_no = PBInt.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_udf_name = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBUnboundedStringArray lsa_udf_type = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_udf_level = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_udf_name = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_data_value = new PBUnboundedStringArray();
        PBString ls_udf_level = PBString.DefaultValue;
        PBString ls_data_value = PBString.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        // Each output line is prefixed with CRLF rather than suffixed, so the text never ends with
        // a trailing line break.
        PBString ls_crlf = new PBString("\r\n");
        PBString ls_separator = new PBString("------------------------------------------------");
        DBCursor dbc_service_udf = null;
        DBCursor dbc_request_udf = null;
        DBCursor dbc_function_udf = null;
        PBUnboundedStringArray lsa_empty = new PBUnboundedStringArray();
        DBCursor dbc_action = null;
        DBCursor dbc_action_udf = null;

        // The locals are what the cursors bind; each SQL text array is split exactly where a bound
        // value is inserted.
        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        ll_request_id = a_request_id;

        // Fields defined for the whole service
        dbc_service_udf = new DBCursor("__DBVARPrefix_c7", new string[] { "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc " }, new IPBValue[] { ls_service }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_service_udf);
        // Priming SQLCode to 0 makes the loop fetch at least once; any non-zero code, meaning end
        // of rows or an error, ends it.
        ll_sqlcode = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            // Fetch writes into this array, so the values are copied back out to the locals right
            // after.
            IPBValue[] lva_fetch = new IPBValue[] { li_udf_no, li_order_no, ls_udf_name, ls_udf_type };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_service_udf, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String }, lva_fetch);
            li_udf_no = (PBInt)lva_fetch[0];
            li_order_no = (PBInt)lva_fetch[1];
            ls_udf_name = (PBString)lva_fetch[2];
            ls_udf_type = (PBString)lva_fetch[3];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                // The counter is incremented before the appends, so arrays are 1-based. The level
                // tag "S" records which scope matched, and is later part of the sr_req_udf key.
                // The name gets ":" appended here, so the first output section prints "Name:Value"
                // with no space. An empty string value marks a slot not yet looked up.
                ll_count++;
                ((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_count)] = li_udf_no;
                ((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_count)] = li_order_no;
                ((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_count)] = ls_udf_type;
                ((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_count)] = new PBString("S");
                ((PBArray)lsa_udf_name)[lsa_udf_name.Extend((int)ll_count)] = ls_udf_name + new PBString(":");
                ((PBArray)lsa_data_value)[lsa_data_value.Extend((int)ll_count)] = new PBString("");
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_service_udf);

        // Fields defined for the request type
        dbc_request_udf = new DBCursor("__DBVARPrefix_c8", new string[] { "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc " }, new IPBValue[] { ls_service, ls_request }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_request_udf);
        ll_sqlcode = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            IPBValue[] lva_fetch = new IPBValue[] { li_udf_no, li_order_no, ls_udf_name, ls_udf_type };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_request_udf, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String }, lva_fetch);
            li_udf_no = (PBInt)lva_fetch[0];
            li_order_no = (PBInt)lva_fetch[1];
            ls_udf_name = (PBString)lva_fetch[2];
            ls_udf_type = (PBString)lva_fetch[3];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                // Rows from this cursor are tagged "R" and appended after all service rows.
                ll_count++;
                ((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_count)] = li_udf_no;
                ((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_count)] = li_order_no;
                ((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_count)] = ls_udf_type;
                ((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_count)] = new PBString("R");
                ((PBArray)lsa_udf_name)[lsa_udf_name.Extend((int)ll_count)] = ls_udf_name + new PBString(":");
                ((PBArray)lsa_data_value)[lsa_data_value.Extend((int)ll_count)] = new PBString("");
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_request_udf);

        // Fields defined for the function
        dbc_function_udf = new DBCursor("__DBVARPrefix_c9", new string[] { "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc " }, new IPBValue[] { ls_service, ls_request, ls_function }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_function_udf);
        ll_sqlcode = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            IPBValue[] lva_fetch = new IPBValue[] { li_udf_no, li_order_no, ls_udf_name, ls_udf_type };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_function_udf, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String }, lva_fetch);
            li_udf_no = (PBInt)lva_fetch[0];
            li_order_no = (PBInt)lva_fetch[1];
            ls_udf_name = (PBString)lva_fetch[2];
            ls_udf_type = (PBString)lva_fetch[3];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                // Rows tagged "F" land after the request rows.
                ll_count++;
                ((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_count)] = li_udf_no;
                ((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_count)] = li_order_no;
                ((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_count)] = ls_udf_type;
                ((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_count)] = new PBString("F");
                ((PBArray)lsa_udf_name)[lsa_udf_name.Extend((int)ll_count)] = ls_udf_name + new PBString(":");
                ((PBArray)lsa_data_value)[lsa_data_value.Extend((int)ll_count)] = new PBString("");
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_function_udf);

        // Values entered on the request
        ll_idx = (PBLong)1;
        // Every slot was seeded with "", so each definition gets one lookup in sr_req_udf keyed by
        // request id, order, number, level tag and type.
        while ((bool)(ll_idx <= ll_count))
        {
            if ((bool)((PBString)((PBArray)lsa_data_value)[ll_idx] == new PBString("")))
            {
                IPBValue[] lva_into = new IPBValue[] { ls_data_value };
                IPBValue[] lva_params = new IPBValue[] { ll_request_id, (PBInt)((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_idx)], (PBInt)((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_idx)], (PBString)((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_idx)], (PBString)((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_idx)] };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select data_value     from sr_req_udf    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, lva_params), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lva_params, lva_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_data_value = (PBString)lva_into[0];
                // A value is stored only when the select returns SQLCode 0. If no row is found or
                // the call fails, the slot keeps "" and the field is left out of the output. For
                // example, with three definitions where only the first and third have stored
                // values, two lines are written.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                {
                    // A null data_value becomes "" so the output check below treats it as absent.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_data_value) == new PBBoolean(true)))
                    {
                        ls_data_value = new PBString("");
                    }
                    ((PBArray)lsa_data_value)[lsa_data_value.Extend((int)ll_idx)] = ls_data_value;
                }
            }
            ll_idx += (PBLong)1;
        }

        // The header is separator, CRLF, "UDF Details", CRLF, separator. Field lines follow, each
        // starting on a new line.
        ls_result += ls_separator + ls_crlf + new PBString("UDF Details") + ls_crlf + ls_separator;

        ll_idx = (PBLong)1;
        // The loop runs to the upper bound of lsa_data_value, which equals ll_count here because
        // every append extended all arrays together.
        while ((bool)(ll_idx <= PBSystemFunctions.UpperBound((PBAny)lsa_data_value)))
        {
            ls_data_value = (PBString)((PBArray)lsa_data_value)[ll_idx];
            ls_udf_name = (PBString)((PBArray)lsa_udf_name)[ll_idx];
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data_value))
            {
                ls_data_value = new PBString("");
            }
            // In PowerBuilder, concatenating ":" onto a null udf_name yields null, so the stored
            // name can still be null and is blanked here.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name))
            {
                ls_udf_name = new PBString("");
            }
            // A line is written only when both name and value are non-empty, so unset fields never
            // appear.
            if ((bool)(ls_udf_name != new PBString("") & ls_data_value != new PBString("")))
            {
                ls_result += ls_crlf + ls_udf_name + ls_data_value;
            }
            ll_idx += (PBLong)1;
        }

        // Actions assigned to the request
        ll_idx = (PBLong)0;
        // Every action assigned to the request is gathered, with no filter on its state.
        dbc_action = new DBCursor("__DBVARPrefix_c10", new string[] { "   select action_id from sr_assigned_to where request_id = ", " " }, new IPBValue[] { ll_request_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_action);
        ll_sqlcode = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            IPBValue[] lva_fetch = new IPBValue[] { ll_action_id };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_action, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lva_fetch);
            ll_action_id = (PBLong)lva_fetch[0];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                ll_idx++;
                ((PBArray)lla_action_ids)[lla_action_ids.Extend((int)ll_idx)] = ll_action_id;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_action);

        // Clearing the value, type, level, number and order arrays lets the action rows start
        // again at index 1 with no leftover request-level entries. The name array is not read in
        // the action pass, because names are looked up per row.
        ll_count = (PBLong)0;
        lsa_data_value.AssignFrom(lsa_empty);
        lsa_udf_type.AssignFrom(lsa_empty);
        lsa_udf_level.AssignFrom(lsa_empty);
        lia_udf_no.AssignFrom(lla_empty);
        lia_order_no.AssignFrom(lla_empty);

        // Values entered on the assigned actions
        ll_idx = (PBLong)1;
        // One cursor per action, opened with that action's id bound and closed before moving on.
        // Unlike the definition queries, this one applies no active, type or level filter.
        while ((bool)(ll_idx <= PBSystemFunctions.UpperBound((PBAny)lla_action_ids)))
        {
            ll_action_id = (PBLong)((PBArray)lla_action_ids)[ll_idx];
            dbc_action_udf = new DBCursor("__DBVARPrefix_c11", new string[] { "   select data_value,udf_type,udf_no,order_no,act_level_ind    from sr_act_udf where action_id = ", " " }, new IPBValue[] { ll_action_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_action_udf);
            ll_sqlcode = (PBLong)0;
            while ((bool)(ll_sqlcode == (PBLong)0))
            {
                // act_level_ind is fetched into ls_udf_level, so an action row's scope tag comes
                // from that column and picks the name lookup below.
                IPBValue[] lva_fetch = new IPBValue[] { ls_data_value, ls_udf_type, li_udf_no, li_order_no, ls_udf_level };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_action_udf, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String }, lva_fetch);
                ls_data_value = (PBString)lva_fetch[0];
                ls_udf_type = (PBString)lva_fetch[1];
                li_udf_no = (PBInt)lva_fetch[2];
                li_order_no = (PBInt)lva_fetch[3];
                ls_udf_level = (PBString)lva_fetch[4];
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_sqlcode == (PBLong)0))
                {
                    // ll_count runs across all actions, so rows from several actions are
                    // concatenated in one set of arrays, in the order the action ids were fetched.
                    ll_count++;
                    ((PBArray)lsa_data_value)[lsa_data_value.Extend((int)ll_count)] = ls_data_value;
                    ((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_count)] = ls_udf_type;
                    ((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_count)] = ls_udf_level;
                    ((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_count)] = li_udf_no;
                    ((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_count)] = li_order_no;
                    ((PBArray)lla_udf_action_id)[lla_udf_action_id.Extend((int)ll_count)] = ll_action_id;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_action_udf);
            ll_idx += (PBLong)1;
        }

        ll_idx = (PBLong)1;
        while ((bool)(ll_idx <= PBSystemFunctions.UpperBound((PBAny)lsa_data_value)))
        {
            ls_data_value = (PBString)((PBArray)lsa_data_value)[ll_idx];
            ls_udf_level = (PBString)((PBArray)lsa_udf_level)[ll_idx];
            li_udf_no = (PBInt)((PBArray)lia_udf_no)[ll_idx];
            li_order_no = (PBInt)((PBArray)lia_order_no)[ll_idx];
            ls_udf_type = (PBString)((PBArray)lsa_udf_type)[ll_idx];
            ll_action_id = (PBLong)((PBArray)lla_udf_action_id)[ll_idx];

            // The name is resolved with the same scope rules as the definition queries, adding
            // udf_no, order_no and udf_type to pin down a single definition.
            if ((bool)(ls_udf_level == new PBString("S")))
            {
                IPBValue[] lva_into = new IPBValue[] { ls_udf_name };
                IPBValue[] lva_params = new IPBValue[] { ls_service, li_udf_no, li_order_no, ls_udf_type };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and udf_no = ", "    and order_no = ", "    and udf_type = ", " " }, lva_params), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lva_params, lva_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_udf_name = (PBString)lva_into[0];
            }
            else if ((bool)(ls_udf_level == new PBString("R")))
            {
                // Request-scope lookup: function_code must be '*ALL*'.
                IPBValue[] lva_into = new IPBValue[] { ls_udf_name };
                IPBValue[] lva_params = new IPBValue[] { ls_service, ls_request, li_udf_no, li_order_no, ls_udf_type };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and udf_no = ", "    and order_no = ", "    and udf_type = ", " " }, lva_params), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lva_params, lva_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_udf_name = (PBString)lva_into[0];
            }
            else if ((bool)(ls_udf_level == new PBString("F")))
            {
                // Function-scope lookup matches all three codes.
                IPBValue[] lva_into = new IPBValue[] { ls_udf_name };
                IPBValue[] lva_params = new IPBValue[] { ls_service, ls_request, ls_function, li_udf_no, li_order_no, ls_udf_type };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and udf_no = ", "    and order_no = ", "    and udf_type = ", " " }, lva_params), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lva_params, lva_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_udf_name = (PBString)lva_into[0];
            }

            // If the name lookup found no row or failed, the name is blanked so the line is
            // dropped.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
            {
                ls_udf_name = new PBString("");
            }
            // A null value or a null name from the database is mapped to "" so the output check
            // can compare against "".
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data_value))
            {
                ls_data_value = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name))
            {
                ls_udf_name = new PBString("");
            }
            // Names here carry no ":", so ": " is added between name and value. For example, name
            // "Priority", value "High" and action 42 give "Priority: High (Action: 42)".
            if ((bool)(ls_udf_name != new PBString("") & ls_data_value != new PBString("")))
            {
                ls_result += ls_crlf + ls_udf_name + new PBString(": ") + ls_data_value + new PBString(" (Action: ") + PBSystemFunctions.String((PBAny)ll_action_id) + new PBString(")");
            }
            ll_idx += (PBLong)1;
        }

        // The header and request field lines come first, followed by the action field lines.
        return ls_result;
    }

    public c__f_rs_build_email_udf()
    {
    }
}
