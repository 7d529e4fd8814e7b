/*
 * Builds plain-text e-mail sections that describe a service request from its database rows. One
 * function lists the user-defined field (UDF) values recorded for the request and for its assigned
 * actions. Another lists the events retrieved for the request and its related action, name and
 * address ids. The third lists the customer names with their linked addresses, then location
 * addresses, other addresses and facilities. All three read through the current application's
 * transaction object, using small helpers that declare cursors, fetch rows until the SQL code
 * turns nonzero, run single-row selects, and grow 1-based unbounded arrays kept in step by index.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// The class is registered as a PowerBuilder function group, and every member is static, so calls
/// share nothing but the current session and its transaction object.
/// </summary>
[PBGroup("f_rs_build_email_name_addr", c__f_rs_build_email_name_addr.FunctionGroup, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_build_email_name_addr : PBFunction_Object
{
    internal const PBGroupType FunctionGroup = PBGroupType.Function;
    internal const PBModifier PublicAccess = PBModifier.None;
    internal const PBFunctionType GlobalFunction = PBFunctionType.Function;

    /// <summary>
    /// Column type descriptors are passed with fetches and selects, one per output column in column
    /// order; PBIntType is the descriptor given for the udf_no and order_no columns.
    /// </summary>
    private const PBDataType PBIntType = PBDataType.ULONG;
    private const PBDataType PBLongType = PBDataType.Long;
    private const PBDataType PBStringType = PBDataType.String;
    /// <summary>
    /// Every cursor fetch here reads only the next row.
    /// </summary>
    private const DBFetchDirection FetchNext = DBFetchDirection.Next;

    /// <summary>
    /// Builds the "UDF Details" section in two passes. The first pass gathers the active UDF
    /// definitions at service, request and function level and looks up each one's value for the
    /// request. The second pass gathers the UDF values stored against every action assigned to the
    /// request and looks up their names. A line is written only when both the name and the value
    /// are non-empty.
    /// </summary>
    [PBFunction("f_rs_build_email_event", PublicAccess, GlobalFunction)]
    public static PBString f_rs_build_email_event(PBLong a_request_id, PBString a_service, PBString a_request, PBString a_function)
    {
        PBString ls_msg = PBString.DefaultValue;

        PBLong ll_request_id, ll_cnt, ll_udf_cnt, ll_action_id;
        // These parallel arrays are indexed 1..ll_udf_cnt, with one slot per UDF across all levels
        // holding its number, order, name, type, level code and value.
        PBUnboundedIntArray lia_udf_no = new PBUnboundedIntArray();
        PBUnboundedIntArray lia_order_no = new PBUnboundedIntArray();
        PBUnboundedStringArray lsa_udf_name = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_udf_type = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_udf_value = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_act_level_ind = new PBUnboundedStringArray();
        // These empty arrays exist only to clear the working arrays before the action pass.
        PBUnboundedStringArray lsa_empty = new PBUnboundedStringArray();
        PBInt li_udf_no = PBInt.DefaultValue, li_order_no = PBInt.DefaultValue;
        PBString ls_service, ls_request, ls_function;
        PBString ls_udf_name = PBString.DefaultValue, ls_value = PBString.DefaultValue, ls_udf_type = PBString.DefaultValue;
        PBString ls_act_level_ind = PBString.DefaultValue;

        PBString ls_cr = new PBString("\r\n");
        PBString ls_bar = new PBString("=================================================================") ;

        DBCursor lcur_sro_udf_det_action;

        // lua_action_id holds the actions assigned to the request. lua_udf_action_id records, for
        // each action UDF row, which action it came from, in step with the other arrays.
        PBUnboundedLongArray lua_action_id = new PBUnboundedLongArray();
        PBUnboundedLongArray lua_udf_action_id = new PBUnboundedLongArray();
        PBUnboundedLongArray lua_empty = new PBUnboundedLongArray();
        PBLong ll_sqlcode;
        IPBValue[] lva_row;

        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        ll_request_id = a_request_id;
        // The count starts at zero, the PowerBuilder long default, and is passed by reference to
        // each of the three definition loads that follow, so service (S), request (R) and function
        // (F) rows land one after another. For example, two service UDFs, one request UDF and none
        // at function level give ll_udf_cnt = 3 with levels S, S, R.
        ll_udf_cnt = PBLong.DefaultValue;

        // Service level UDFs
        AppendUdfDefinitions(DeclareCursor("__DBVARPrefix_c7", new[] {
                "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
                "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc " },
                ls_service),
            "S", ref ll_udf_cnt, lia_udf_no, lia_order_no, lsa_udf_type, lsa_act_level_ind, lsa_udf_name, lsa_udf_value);

        // Request level UDFs
        AppendUdfDefinitions(DeclareCursor("__DBVARPrefix_c8", new[] {
                "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
                "    and request_code = ",
                "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc " },
                ls_service, ls_request),
            "R", ref ll_udf_cnt, lia_udf_no, lia_order_no, lsa_udf_type, lsa_act_level_ind, lsa_udf_name, lsa_udf_value);

        // Function level UDFs
        AppendUdfDefinitions(DeclareCursor("__DBVARPrefix_c9", new[] {
                "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc " },
                ls_service, ls_request, ls_function),
            "F", ref ll_udf_cnt, lia_udf_no, lia_order_no, lsa_udf_type, lsa_act_level_ind, lsa_udf_name, lsa_udf_value);

        // Every definition was stored with an empty value, so this lookup runs for each one. It
        // reads the request's stored value that matches the UDF's order, number, level code and
        // type.
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_udf_cnt); ll_cnt++)
        {
            if ((bool)(ItemAt<PBString>(lsa_udf_value, ll_cnt) == new PBString("")))
            {
                lva_row = ToValues(new object[] { ls_value });
                SelectInto(new[] {
                        "select data_value     from sr_req_udf    where request_id = ",
                        " and    order_no = ",
                        " and    udf_no = ",
                        " and    udf_level = ",
                        " and    udf_type = ",
                        " " },
                    new object[] {
                        ll_request_id,
                        ItemAt<PBInt>(lia_order_no, ll_cnt),
                        ItemAt<PBInt>(lia_udf_no, ll_cnt),
                        ItemAt<PBString>(lsa_act_level_ind, ll_cnt),
                        ItemAt<PBString>(lsa_udf_type, ll_cnt) },
                    new[] { PBStringType }, lva_row);
                ls_value = Read<PBString>(lva_row[0]);
                // Only a successful select (SQLCode 0) replaces the empty placeholder. When no row
                // matches, the value stays empty and the UDF is left out of the text below; null
                // data becomes an empty string.
                if ((bool)(SqlCode() == (PBLong)0))
                {
                    if (IsNull(ls_value))
                        ls_value = new PBString("");
                    SetItem(lsa_udf_value, ll_cnt, ls_value);
                }
            }
        }

        // This heading has no leading line break, so the section opens the returned text.
        ls_msg += ls_bar + ls_cr + new PBString("UDF Details") + ls_cr + ls_bar;

        // Names already end in a colon from AppendUdfDefinitions, so a UDF "Colour" with the value
        // "Red" adds the line "Colour:Red".
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= UpperBound(lsa_udf_value)); ll_cnt++)
        {
            ls_value = ItemAt<PBString>(lsa_udf_value, ll_cnt);
            ls_udf_name = ItemAt<PBString>(lsa_udf_name, ll_cnt);
            if (IsNull(ls_value))
                ls_value = new PBString("");
            if (IsNull(ls_udf_name))
                ls_udf_name = new PBString("");
            if ((bool)(ls_udf_name != new PBString("") & ls_value != new PBString("")))
                ls_msg += ls_cr + ls_udf_name + ls_value;
        }

        // Action details
        ll_cnt = (PBLong)0;
        // ll_cnt was reset to zero just before, so AppendIds fills lua_action_id from index 1 in
        // cursor order.
        AppendIds(DeclareCursor("__DBVARPrefix_c10", new[] { "   select action_id from sr_assigned_to where request_id = ", " " }, ll_request_id),
            lua_action_id, ref ll_cnt);

        // The working arrays are emptied and the count reset so the action pass reuses them from
        // index 1. The output loop below relies on UpperBound(lsa_udf_value) counting only action
        // rows; names there come from fresh lookups, not lsa_udf_name.
        ll_udf_cnt = (PBLong)0;
        AssignArray(lsa_udf_value, lsa_empty);
        AssignArray(lsa_udf_type, lsa_empty);
        AssignArray(lsa_act_level_ind, lsa_empty);
        AssignArray(lia_udf_no, lua_empty);
        AssignArray(lia_order_no, lua_empty);

        // For each assigned action, every UDF row stored against it is appended together with the
        // action id, so one action can supply several entries. For example, action 7 with two rows
        // and action 9 with one row give three entries whose action ids are 7, 7, 9.
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= UpperBound(lua_action_id)); ll_cnt++)
        {
            ll_action_id = ItemAt<PBLong>(lua_action_id, ll_cnt);
            lcur_sro_udf_det_action = DeclareCursor("__DBVARPrefix_c11", new[] {
                    "   select data_value,udf_type,udf_no,order_no,act_level_ind    from sr_act_udf where action_id = ",
                    " " },
                ll_action_id);
            // The cursor is declared with the current action id and then opened and closed once
            // per action.
            PBSQL.Open(RtThis, lcur_sro_udf_det_action);
            ll_sqlcode = (PBLong)0;
            // The loop ends on the first nonzero SQL code (end of rows or an error), and the
            // values read by that failing fetch are discarded.
            while ((bool)(ll_sqlcode == (PBLong)0))
            {
                lva_row = ToValues(new object[] { ls_value, ls_udf_type, li_udf_no, li_order_no, ls_act_level_ind });
                ll_sqlcode = FetchInto(lcur_sro_udf_det_action, new[] { PBStringType, PBStringType, PBIntType, PBIntType, PBStringType }, lva_row);
                ls_value = Read<PBString>(lva_row[0]);
                ls_udf_type = Read<PBString>(lva_row[1]);
                li_udf_no = Read<PBInt>(lva_row[2]);
                li_order_no = Read<PBInt>(lva_row[3]);
                ls_act_level_ind = Read<PBString>(lva_row[4]);
                if ((bool)(ll_sqlcode == (PBLong)0))
                {
                    ll_udf_cnt++;
                    SetItem(lsa_udf_value, ll_udf_cnt, ls_value);
                    SetItem(lsa_udf_type, ll_udf_cnt, ls_udf_type);
                    SetItem(lsa_act_level_ind, ll_udf_cnt, ls_act_level_ind);
                    SetItem(lia_udf_no, ll_udf_cnt, li_udf_no);
                    SetItem(lia_order_no, ll_udf_cnt, li_order_no);
                    SetItem(lua_udf_action_id, ll_udf_cnt, ll_action_id);
                }
            }
            PBSQL.Close(RtThis, lcur_sro_udf_det_action);
        }

        // Each action row's level code chooses which sr_serv_udf definition supplies its name. S
        // matches the service with request and function both '*ALL*', R matches the service and
        // request with function '*ALL*', and F matches all three.
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= UpperBound(lsa_udf_value)); ll_cnt++)
        {
            ls_value = ItemAt<PBString>(lsa_udf_value, ll_cnt);
            ls_act_level_ind = ItemAt<PBString>(lsa_act_level_ind, ll_cnt);
            li_udf_no = ItemAt<PBInt>(lia_udf_no, ll_cnt);
            li_order_no = ItemAt<PBInt>(lia_order_no, ll_cnt);
            ls_udf_type = ItemAt<PBString>(lsa_udf_type, ll_cnt);
            ll_action_id = ItemAt<PBLong>(lua_udf_action_id, ll_cnt);

            if ((bool)(ls_act_level_ind == new PBString("S")))
            {
                lva_row = ToValues(new object[] { ls_udf_name });
                SelectInto(new[] {
                        "select udf_name     from sr_serv_udf    where service_code = ",
                        "    and request_code = '*ALL*'    and function_code = '*ALL*'    and udf_no = ",
                        "    and order_no = ",
                        "    and udf_type = ",
                        " " },
                    new object[] { ls_service, li_udf_no, li_order_no, ls_udf_type },
                    new[] { PBStringType }, lva_row);
                ls_udf_name = Read<PBString>(lva_row[0]);
            }
            else if ((bool)(ls_act_level_ind == new PBString("R")))
            {
                lva_row = ToValues(new object[] { ls_udf_name });
                SelectInto(new[] {
                        "select udf_name     from sr_serv_udf    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = '*ALL*'    and udf_no = ",
                        "    and order_no = ",
                        "    and udf_type = ",
                        " " },
                    new object[] { ls_service, ls_request, li_udf_no, li_order_no, ls_udf_type },
                    new[] { PBStringType }, lva_row);
                ls_udf_name = Read<PBString>(lva_row[0]);
            }
            else if ((bool)(ls_act_level_ind == new PBString("F")))
            {
                lva_row = ToValues(new object[] { ls_udf_name });
                SelectInto(new[] {
                        "select udf_name     from sr_serv_udf    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        "    and udf_no = ",
                        "    and order_no = ",
                        "    and udf_type = ",
                        " " },
                    new object[] { ls_service, ls_request, ls_function, li_udf_no, li_order_no, ls_udf_type },
                    new[] { PBStringType }, lva_row);
                ls_udf_name = Read<PBString>(lva_row[0]);
            }

            // A name lookup that fails or finds no row blanks the name, which keeps that row out
            // of the text.
            if ((bool)(SqlCode() != (PBLong)0))
                ls_udf_name = new PBString("");
            if (IsNull(ls_value))
                ls_value = new PBString("");
            if (IsNull(ls_udf_name))
                ls_udf_name = new PBString("");
            // Unlike the first pass, the raw name is followed by ": " here, giving for example
            // "Colour: Red (Action: 7)".
            if ((bool)(ls_udf_name != new PBString("") & ls_value != new PBString("")))
                ls_msg += ls_cr + ls_udf_name + new PBString(": ") + ls_value + new PBString(" (Action: ") + PBSystemFunctions.String((PBAny)ll_action_id) + new PBString(")");
        }

        return ls_msg;
    }

    /// <summary>
    /// Builds the "Events" section. The request id and the ids of its assigned actions, names and
    /// addresses are gathered into one list, and that list is the retrieval argument of the
    /// d_rs_email_events data object. Each retrieved row becomes two lines of text.
    /// </summary>
    [PBFunction("f_rs_build_email_name_addr", PublicAccess, GlobalFunction)]
    public static PBString f_rs_build_email_name_addr(PBLong a_request_id, PBString a_email_type, PBLong a_id, PBString a_id_type)
    {
        PBString ls_msg = PBString.DefaultValue;
        PBString ls_cr = new PBString("\r\n");
        PBString ls_bar = new PBString("=================================================================") ;

        PBLong ll_row_cnt, ll_rows, ll_cnt;
        PBLong ll_request_id;
        PBDataStore lds_events; 
        PBUnboundedLongArray lual_request_ids = new PBUnboundedLongArray();
        PBString ls_email_type, ls_act, ls_off, ls_desc, ls_officer;
        PBDateTime ldt_event_datetime;

        // Slot 1 holds the request id itself, and ll_row_cnt = 1 makes the three AppendIds calls
        // start at slot 2. For example, two actions, one name and one address give [request,
        // action1, action2, name, address] with ll_row_cnt = 5.
        ll_row_cnt = (PBLong)1;
        ls_email_type = a_email_type;
        ll_request_id = a_request_id;
        SetItem(lual_request_ids, ll_row_cnt, ll_request_id);
        
        // Action details
        AppendIds(DeclareCursor("__DBVARPrefix_c1", new[] { "   select action_id    from sr_assigned_to where request_id = ", " " }, ll_request_id),
            lual_request_ids, ref ll_row_cnt);

        // Name details
        AppendIds(DeclareCursor("__DBVARPrefix_c2", new[] { "   select name_id    from sr_req_names where request_id = ", " " }, ll_request_id),
            lual_request_ids, ref ll_row_cnt);

        // Address details
        AppendIds(DeclareCursor("__DBVARPrefix_c3", new[] { "   select address_id    from sr_req_addrs where request_id = ", " " }, ll_request_id),
            lual_request_ids, ref ll_row_cnt);

        // The data store is created in the current session, bound to the application transaction,
        // and then retrieved with the whole id list as its single argument.
        lds_events = (PBDataStore)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBDataStore));
        lds_events.DataObject = new PBString("d_rs_email_events"); 
        lds_events.SetTransObject(c__traveller.GetCurrentApplication().sqlca); 
        lds_events.Retrieve((PBAny)lual_request_ids, new PBAny[0]);
        // This heading starts with a line break and a bar so it can follow other text.
        ls_msg += ls_cr + ls_bar + ls_cr + new PBString("Events") + ls_cr + ls_bar;

        ll_rows = lds_events.RowCount();
        // E-mail type "Y" limits the listing to the first three retrieved rows; any other type
        // lists them all.
        if ((bool)(ls_email_type == new PBString("Y") & ll_rows > (PBLong)3))
            ll_rows = (PBLong)3;

        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_rows); ll_cnt++)
        {
            // Each column is read through the data store's Object indexer for row ll_cnt, with the
            // row number wrapped by RowArgument.
            ldt_event_datetime = (PBDateTime)((PBExtObject)lds_events.Object)[new PBString("event_datetime"), new PBUInt((ushort)1), RowArgument(ll_cnt), PBBoolean.True];
            ls_act = (PBString)((PBExtObject)lds_events.Object)[new PBString("event_type"), new PBUInt((ushort)1), RowArgument(ll_cnt), PBBoolean.True];
            ls_off = (PBString)((PBExtObject)lds_events.Object)[new PBString("responsible_code"), new PBUInt((ushort)1), RowArgument(ll_cnt), PBBoolean.True];
            ls_desc = (PBString)((PBExtObject)lds_events.Object)[new PBString("event_desc"), new PBUInt((ushort)1), RowArgument(ll_cnt), PBBoolean.True];
            // The responsible code is turned into an officer name through f_rs_get_officer_name.
            ls_officer = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_off);
            // Each event adds a line with its date, type and officer, then a description line
            // ending in a line break. Because the next event starts with another break, events are
            // separated by a blank line.
            ls_msg += ls_cr + new PBString("Event Date: ") + PBSystemFunctions.String((PBAny)ldt_event_datetime, new PBString("dd/mm/yyyy  hh:mm AM/PM"));
            ls_msg += new PBString(" ") + new PBString("Event Type: ") + ls_act;
            ls_msg += new PBString(" ") + new PBString("Event Officer: ") + ls_officer;
            ls_msg += ls_cr + new PBString("Event Description: ") + ls_desc + ls_cr;
        }

        return ls_msg;
    }

    /// <summary>
    /// Builds the customer section: each request name with its linked addresses, then unprinted
    /// location and other addresses, then each facility. An address prints under a name only when
    /// sr_name_addrs links the two and its type is neither the location type nor "FACILITY".
    /// lsa_misc marks printed addresses with "Y".
    /// </summary>
    [PBFunction("f_rs_build_email_name_addr", PublicAccess, GlobalFunction)]
    public static PBString f_rs_build_email_name_addr(PBLong a_request_id)
    {
        // ll_row_cnt counts rows added to lsa_call_id, lsa_value, lsa_type and lsa_rel_code in the
        // facility loop, starting from zero.
        PBLong ll_cnt, ll_cnt2, ll_sqlcode, ll_upper, ll_count;
        PBLong ll_row_cnt = PBLong.DefaultValue;
        PBLong ll_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBLong ll_return = PBLong.DefaultValue;
        PBString ls_msg = PBString.DefaultValue;
        PBString ls_cr = new PBString("\r\n");
        PBString ls_bar = new PBString("------------------------------------------------");

        PBLong ll_request_id;
        // Three groups of parallel arrays are kept. lua_name_id, lsa_name_type and lsa_name share
        // the name index; lua_address_id, lsa_address_type, lsa_address and lsa_misc share the
        // address index; lua_facility_id, lsa_rel_no and lsa_facility share the facility index.
        PBUnboundedLongArray lua_name_id = new PBUnboundedLongArray();
        PBUnboundedLongArray lua_address_id = new PBUnboundedLongArray();
        PBUnboundedLongArray lua_facility_id = new PBUnboundedLongArray();
        PBUnboundedStringArray lsa_name_type = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_address_type = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_rel_no = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_name = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_facility = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_address = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_misc = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_call_id = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_value = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_type = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_rel_code = new PBUnboundedStringArray();
        PBString ls_rel_code = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_property = PBString.DefaultValue;
        PBString ls_rel_name = PBString.DefaultValue;
        PBString ls_area_name = PBString.DefaultValue;
        PBString ls_ntype = PBString.DefaultValue;
        PBString ls_atype = PBString.DefaultValue;
        PBString ls_ltype = PBString.DefaultValue;
        // One code-lookup structure serves every description lookup, and its code number and key
        // are overwritten before each call.
        c__st_rs_code_ret lstr_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor lcur_facilities_select;
        IPBValue[] lva_row;

        // The three type parameters are read from sr_parameters; ls_ltype is the address type
        // treated as a location below.
        lva_row = ToValues(new object[] { ls_ntype, ls_atype, ls_ltype });
        SelectInto(new[] { "select wb_ntype,wb_atype,wb_ltype     from sr_parameters " }, null,
            new[] { PBStringType, PBStringType, PBStringType }, lva_row);
        ls_ntype = Read<PBString>(lva_row[0]);
        ls_atype = Read<PBString>(lva_row[1]);
        ls_ltype = Read<PBString>(lva_row[2]);

        ll_request_id = a_request_id;

        // NAMES & ADDRESSES
        AppendIdCodes(DeclareCursor("__DBVARPrefix_c8", new[] { "   select name_id,name_type    from sr_req_names    where request_id = ", " " }, ll_request_id),
            lua_name_id, lsa_name_type);
        // Each name's text is the request name from f_rs_get_req_name, a space, and "Company X"
        // when sr_new_name holds a company name. Without a company name, the text ends in that
        // space.
        ll_upper = UpperBound(lua_name_id);
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_upper); ll_cnt++)
        {
            ll_id = ItemAt<PBLong>(lua_name_id, ll_cnt);
            ls_rel_code = ItemAt<PBString>(lsa_name_type, ll_cnt);
            lstr_code_ret.s_code_no = new PBInt(18);
            lstr_code_ret.s_key1 = ls_rel_code;
            ls_type = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
            lva_row = ToValues(new object[] { ls_rel_name });
            SelectInto(new[] { "select company_name     from sr_new_name    Where name_id = ", " " },
                new object[] { ll_id }, new[] { PBStringType }, lva_row);
            ls_rel_name = Read<PBString>(lva_row[0]);
            if (IsNull(ls_rel_name))
                ls_rel_name = new PBString("");
            if ((bool)(ls_rel_name != new PBString("")))
                ls_rel_name = new PBString("Company ") + ls_rel_name;
            SetItem(lsa_name, ll_cnt, c__f_rs_get_req_name.f_rs_get_req_name(ll_id, ll_request_id) + new PBString(" ") + ls_rel_name);
        }

        AppendIdCodes(DeclareCursor("__DBVARPrefix_c9", new[] { "   select address_id,address_type    from sr_req_addrs    where request_id = ", " " }, ll_request_id),
            lua_address_id, lsa_address_type);
        // Each address's text is its detail from f_rs_get_addr_det plus " (Prop. No: 12)"-style
        // text when sr_new_address has a property number. lsa_misc starts at "N", meaning the
        // address is not yet printed.
        ll_upper = UpperBound(lua_address_id);
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_upper); ll_cnt++)
        {
            ll_id = ItemAt<PBLong>(lua_address_id, ll_cnt);
            ls_rel_code = ItemAt<PBString>(lsa_address_type, ll_cnt);
            lstr_code_ret.s_code_no = new PBInt(36);
            lstr_code_ret.s_key1 = ls_rel_code;
            ls_type = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
            lva_row = ToValues(new object[] { ls_property });
            SelectInto(new[] { "select property_no     from sr_new_address    where address_id = ", " " },
                new object[] { ll_id }, new[] { PBStringType }, lva_row);
            ls_property = Read<PBString>(lva_row[0]);
            if (IsNull(ls_property))
                ls_property = new PBString("");
            if ((bool)(ls_property != new PBString("")))
                ls_property = new PBString(" (Prop. No: ") + ls_property + new PBString(")");
            SetItem(lsa_address, ll_cnt, c__f_rs_get_addr_det.f_rs_get_addr_det(ll_id) + ls_property);
            SetItem(lsa_misc, ll_cnt, new PBString("N"));
        }

        // FACILITIES
        lcur_facilities_select = DeclareCursor("__DBVARPrefix_c10", new[] { "   select facility_id,rel_no    from sr_req_facilities    where request_id = ", " " }, ll_request_id);
        // Facility ids and their rel_no values are read in cursor order, with rel_no kept as text
        // in lsa_rel_no.
        PBSQL.Open(RtThis, lcur_facilities_select);
        ll_sqlcode = (PBLong)0;
        ll_cnt = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            lva_row = ToValues(new object[] { ll_id, ll_return });
            ll_sqlcode = FetchInto(lcur_facilities_select, new[] { PBLongType, PBLongType }, lva_row);
            ll_id = Read<PBLong>(lva_row[0]);
            ll_return = Read<PBLong>(lva_row[1]);
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                ll_cnt += (PBLong)1;
                SetItem(lua_facility_id, ll_cnt, ll_id);
                SetItem(lsa_rel_no, ll_cnt, PBSystemFunctions.String((PBAny)ll_return));
            }
        }
        PBSQL.Close(RtThis, lcur_facilities_select);
        ll_upper = UpperBound(lua_facility_id);
        // Each facility's text is its name, two spaces, and the description of its facility type
        // under code 37 in parentheses.
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_upper); ll_cnt++)
        {
            ll_id = ItemAt<PBLong>(lua_facility_id, ll_cnt);
            ls_type = ItemAt<PBString>(lsa_rel_no, ll_cnt);
            ll_return = PBSystemFunctions.Long((PBAny)ls_type);
            lva_row = ToValues(new object[] { ls_rel_code, ls_area_name });
            SelectInto(new[] { "select facility_type,facility_name     from sr_new_facility    where facility_id = ", " " },
                new object[] { ll_id }, new[] { PBStringType, PBStringType }, lva_row);
            ls_rel_code = Read<PBString>(lva_row[0]);
            ls_area_name = Read<PBString>(lva_row[1]);
            lstr_code_ret.s_code_no = new PBInt(37);
            lstr_code_ret.s_key1 = ls_rel_code;
            ls_type = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
            SetItem(lsa_facility, ll_cnt, ls_area_name + new PBString("  (") + ls_type + new PBString(")"));
        }

        // START - E-MAIL HEADINGS & ADDRESSES
        ls_msg += new PBString("Customer Details") + ls_cr + ls_bar;
        // Every request address is tested against every name through sr_name_addrs, so an address
        // linked to two names is printed under each of them. Location-type and "FACILITY"
        // addresses are never printed here.
        ll_upper = UpperBound(lua_name_id);
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_upper); ll_cnt++)
        {
            ls_msg += ls_cr + ItemAt<PBString>(lsa_name, ll_cnt);
            for (ll_cnt2 = (PBLong)1; (bool)(ll_cnt2 <= UpperBound(lua_address_id)); ll_cnt2++)
            {
                ll_address_id = ItemAt<PBLong>(lua_address_id, ll_cnt2);
                ll_count = PBLong.DefaultValue;
                lva_row = ToValues(new object[] { ll_count });
                SelectInto(new[] { "select count (address_id)    from sr_name_addrs    where name_id = ", " and    address_id = ", " " },
                    new object[] { ItemAt<PBLong>(lua_name_id, ll_cnt), ItemAt<PBLong>(lua_address_id, ll_cnt2) },
                    new[] { PBLongType }, lva_row);
                ll_count = Read<PBLong>(lva_row[0]);
                if ((bool)(ll_count > (PBLong)0 & ItemAt<PBString>(lsa_address_type, ll_cnt2) != ls_ltype & ItemAt<PBString>(lsa_address_type, ll_cnt2) != new PBString("FACILITY")))
                {
                    SetItem(lsa_misc, ll_cnt2, new PBString("Y"));
                    ls_msg += ls_cr + ItemAt<PBString>(lsa_address, ll_cnt2) + ls_cr;
                }
            }
        }

        // Every unprinted location address gets its own "Location Details" heading, so two such
        // addresses repeat the heading.
        ll_upper = UpperBound(lua_address_id);
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_upper); ll_cnt++)
        {
            if ((bool)(ItemAt<PBString>(lsa_misc, ll_cnt) != new PBString("Y") & ItemAt<PBString>(lsa_address_type, ll_cnt) == ls_ltype))
            { 
                ls_msg += ls_cr + ls_bar + ls_cr + new PBString("Location Details") + ls_cr + ls_bar;
                ls_msg += ls_cr + ItemAt<PBString>(lsa_address, ll_cnt);
            }
        }

        // Unprinted addresses of any non-location type, including every "FACILITY" address, go
        // under "Other Address/es". Here the heading follows the bar with no line break.
        ll_upper = UpperBound(lua_address_id);
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_upper); ll_cnt++)
        {
            if ((bool)(ItemAt<PBString>(lsa_misc, ll_cnt) != new PBString("Y") & ItemAt<PBString>(lsa_address_type, ll_cnt) != ls_ltype))
            { 
                ls_msg += ls_cr + ls_bar + new PBString("Other Address/es") + ls_cr + ls_bar;
                ls_msg += ls_cr + ItemAt<PBString>(lsa_address, ll_cnt);
            }
        }

        // Each facility gets its own heading and text, plus a type F row holding its id, text and
        // rel_no. The facility's address id is then read from sr_new_facility and matched against
        // the request addresses.
        ll_upper = UpperBound(lua_facility_id);
        for (ll_cnt = (PBLong)1; (bool)(ll_cnt <= ll_upper); ll_cnt++)
        {
            ll_row_cnt++;
            SetItem(lsa_call_id, ll_row_cnt, PBSystemFunctions.String((PBAny)ItemAt<PBLong>(lua_facility_id, ll_cnt)));
            SetItem(lsa_value, ll_row_cnt, ItemAt<PBString>(lsa_facility, ll_cnt));
            SetItem(lsa_type, ll_row_cnt, new PBString("F"));
            SetItem(lsa_rel_code, ll_row_cnt, ItemAt<PBString>(lsa_rel_no, ll_cnt));
            ls_msg += ls_cr + ls_bar + ls_cr + new PBString("Facility") + ls_cr + ls_bar + ls_cr;
            ls_msg += ItemAt<PBString>(lsa_facility, ll_cnt) + ls_cr;
            // For each facility we may have a name associated
            lva_row = ToValues(new object[] { ll_address_id });
            SelectInto(new[] { "select address_id     from sr_new_facility    where facility_id = ", " " },
                new object[] { ItemAt<PBLong>(lua_facility_id, ll_cnt) }, new[] { PBLongType }, lva_row);
            ll_address_id = Read<PBLong>(lva_row[0]);
            // A matching non-location address is marked "Y" and adds a type A row holding its id,
            // text and address type; it is not appended to the message.
            for (ll_cnt2 = (PBLong)1; (bool)(ll_cnt2 <= UpperBound(lua_address_id)); ll_cnt2++)
            {
                if ((bool)(ItemAt<PBLong>(lua_address_id, ll_cnt2) == ll_address_id & ItemAt<PBString>(lsa_address_type, ll_cnt2) != ls_ltype))
                {
                    SetItem(lsa_misc, ll_cnt2, new PBString("Y"));
                    ll_row_cnt++;
                    SetItem(lsa_call_id, ll_row_cnt, PBSystemFunctions.String((PBAny)ItemAt<PBLong>(lua_address_id, ll_cnt2)));
                    SetItem(lsa_value, ll_row_cnt, ItemAt<PBString>(lsa_address, ll_cnt2));
                    SetItem(lsa_type, ll_row_cnt, new PBString("A"));
                    SetItem(lsa_rel_code, ll_row_cnt, ItemAt<PBString>(lsa_address_type, ll_cnt2));
                }
            }
        }

        return ls_msg;
    }

    /// <summary>
    /// This is the runtime handle of the current session, passed to every PBSQL call.
    /// </summary>
    private static IntPtr RtThis
    {
        get { return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis; }
    }

    /// <summary>
    /// An SQLCode of 0 means success, 100 means no row was found, and a negative value means an
    /// error.
    /// </summary>
    private static PBLong SqlCode()
    {
        return c__traveller.GetCurrentApplication().sqlca.SQLCode;
    }

    /// <summary>
    /// Each argument must already be an IPBValue, or the cast throws InvalidCastException. A null
    /// array stays null, which is what SelectInto passes for the argument-free sr_parameters query.
    /// </summary>
    private static IPBValue[] ToValues(object[] args)
    {
        if (args == null)
            return null;
        IPBValue[] values = new IPBValue[args.Length];
        for (int index = 0; index < args.Length; index++)
            values[index] = (IPBValue)args[index];
        return values;
    }

    /// <summary>
    /// This is a plain cast, so asking for the wrong T throws InvalidCastException.
    /// </summary>
    private static T Read<T>(IPBValue value)
    {
        return (T)(object)value;
    }

    /// <summary>
    /// One output descriptor is built per output column, each constructed with false.
    /// </summary>
    private static DBOutputVarInfo[] NewOutputs(int count)
    {
        DBOutputVarInfo[] outputs = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++)
            outputs[index] = new DBOutputVarInfo(false);
        return outputs;
    }

    /// <summary>
    /// The SQL text is split where bound values go, so there is always one more fragment than
    /// argument, for example two fragments around the request id. The cursor runs on the
    /// application's transaction object.
    /// </summary>
    private static DBCursor DeclareCursor(string name, string[] sql, params object[] args)
    {
        return new DBCursor(name, sql, ToValues(args), c__traveller.GetCurrentApplication().sqlca);
    }

    /// <summary>
    /// Fetches the next row into values and returns the resulting SQL code. Callers use that code
    /// both to end their loop and to decide whether the row counts.
    /// </summary>
    private static PBLong FetchInto(DBCursor cursor, PBDataType[] types, IPBValue[] values)
    {
        PBSQL.Fetch(RtThis, cursor, new DBStatement(NewOutputs(types.Length), FetchNext), types, values);
        return SqlCode();
    }

    /// <summary>
    /// Runs a single-row select with the bound args, split into fragments the same way as in
    /// DeclareCursor. Nothing is returned, so callers read results back from values and check
    /// SqlCode() for success.
    /// </summary>
    private static void SelectInto(string[] sql, object[] args, PBDataType[] types, IPBValue[] values)
    {
        IPBValue[] inputs = ToValues(args);
        DBStatement statement = new DBStatement(new DBStatement(sql, inputs), NewOutputs(types.Length));
        PBSQL.Select(RtThis, statement, inputs, values, types, c__traveller.GetCurrentApplication().sqlca);
    }

    /// <summary>
    /// Appends each fetched id after position count and advances count by reference, so successive
    /// calls on one array continue where the last call stopped. The cursor is closed after the
    /// final fetch.
    /// </summary>
    private static void AppendIds(DBCursor cursor, PBUnboundedLongArray ids, ref PBLong count)
    {
        PBLong ll_id = PBLong.DefaultValue;
        PBLong ll_sqlcode;
        IPBValue[] lva_row;

        PBSQL.Open(RtThis, cursor);
        ll_sqlcode = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            lva_row = ToValues(new object[] { ll_id });
            ll_sqlcode = FetchInto(cursor, new[] { PBLongType }, lva_row);
            ll_id = Read<PBLong>(lva_row[0]);
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                count++;
                SetItem(ids, count, ll_id);
            }
        }
        PBSQL.Close(RtThis, cursor);
    }

    /// <summary>
    /// Unlike AppendIds, the count starts at zero on every call, so ids and codes are filled in
    /// step from index 1.
    /// </summary>
    private static void AppendIdCodes(DBCursor cursor, PBUnboundedLongArray ids, PBUnboundedStringArray codes)
    {
        PBLong ll_id = PBLong.DefaultValue;
        PBString ls_code = PBString.DefaultValue;
        PBLong ll_cnt = (PBLong)0;
        PBLong ll_sqlcode;
        IPBValue[] lva_row;

        PBSQL.Open(RtThis, cursor);
        ll_sqlcode = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            lva_row = ToValues(new object[] { ll_id, ls_code });
            ll_sqlcode = FetchInto(cursor, new[] { PBLongType, PBStringType }, lva_row);
            ll_id = Read<PBLong>(lva_row[0]);
            ls_code = Read<PBString>(lva_row[1]);
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                ll_cnt += (PBLong)1;
                SetItem(ids, ll_cnt, ll_id);
                SetItem(codes, ll_cnt, ls_code);
            }
        }
        PBSQL.Close(RtThis, cursor);
    }

    /// <summary>
    /// Appends each definition row at count+1 across six parallel arrays. It records the level code
    /// passed in, the name with ":" added, and an empty value that the caller's later lookup fills.
    /// </summary>
    private static void AppendUdfDefinitions(DBCursor cursor, string level, ref PBLong count,
        PBUnboundedIntArray udfNos, PBUnboundedIntArray orderNos, PBUnboundedStringArray udfTypes,
        PBUnboundedStringArray levels, PBUnboundedStringArray names, PBUnboundedStringArray values)
    {
        PBInt li_udf_no = PBInt.DefaultValue;
        PBInt li_order_no = PBInt.DefaultValue;
        PBString ls_udf_name = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBLong ll_sqlcode;
        IPBValue[] lva_row;

        PBSQL.Open(RtThis, cursor);
        ll_sqlcode = (PBLong)0;
        while ((bool)(ll_sqlcode == (PBLong)0))
        {
            lva_row = ToValues(new object[] { li_udf_no, li_order_no, ls_udf_name, ls_udf_type });
            ll_sqlcode = FetchInto(cursor, new[] { PBIntType, PBIntType, PBStringType, PBStringType }, lva_row);
            li_udf_no = Read<PBInt>(lva_row[0]);
            li_order_no = Read<PBInt>(lva_row[1]);
            ls_udf_name = Read<PBString>(lva_row[2]);
            ls_udf_type = Read<PBString>(lva_row[3]);
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                count++;
                SetItem(udfNos, count, li_udf_no);
                SetItem(orderNos, count, li_order_no);
                SetItem(udfTypes, count, ls_udf_type);
                SetItem(levels, count, new PBString(level));
                SetItem(names, count, ls_udf_name + new PBString(":"));
                SetItem(values, count, new PBString(""));
            }
        }
        PBSQL.Close(RtThis, cursor);
    }

    /// <summary>
    /// Reads the 1-based PowerBuilder array at index and casts the element to T.
    /// </summary>
    private static T ItemAt<T>(PBArray array, PBLong index)
    {
        return (T)(object)array[index];
    }

    /// <summary>
    /// The unbounded array is extended to reach index before the store, so callers can write one
    /// past the current end.
    /// </summary>
    private static void SetItem(PBUnboundedArray array, PBLong index, object value)
    {
        ((PBArray)array)[array.Extend((int)index)] = value;
    }

    /// <summary>
    /// Replaces target's contents with source's; the event builder passes empty sources to clear
    /// its arrays.
    /// </summary>
    private static void AssignArray(PBArray target, PBArray source)
    {
        target.AssignFrom(source);
    }

    /// <summary>
    /// PowerBuilder returns 0 for an empty unbounded array, so loops from 1 to UpperBound skip
    /// empty lists.
    /// </summary>
    private static PBLong UpperBound(PBArray array)
    {
        return PBSystemFunctions.UpperBound((PBAny)array);
    }

    /// <summary>
    /// This tests for PowerBuilder null, which is distinct from the empty string; callers turn null
    /// into "" before comparing.
    /// </summary>
    private static bool IsNull(PBString value)
    {
        return (bool)PBSystemFunctions.IsNull((PBAny)value);
    }

    /// <summary>
    /// Wraps a row number in a one-element array, the row form the data store Object indexer is
    /// given here.
    /// </summary>
    private static PBUnboundedLongArray RowArgument(PBLong row)
    {
        return new PBUnboundedLongArray(new PBLong[] { row });
    }
}
