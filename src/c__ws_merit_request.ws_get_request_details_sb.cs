/*
 * Builds the full detail record of one service request for a web-service caller and returns it in
 * a c__request_details_sb object. All reads go through the application's shared sqlca transaction.
 * Control passes through a login check, a data-group check and one read of the request row. Then a
 * chain of code-to-name lookups runs, three text fields are base64-encoded, and three cursor loops
 * attach customer names, request addresses and facilities as arrays of detail objects. Nearly
 * every step decides what to keep by reading sqlca.SQLCode straight after its own statement, so
 * the order of statements matters.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using WebSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Every path returns the c__request_details_sb created below. A failed login fills only
    /// ws_status and ws_message. A failed data-group check sets ws_status to -1 with a fixed
    /// message. On success, the request fields and the name, address and facility arrays are
    /// filled, and ws_status and ws_message are left as the object was created. user_id and
    /// password go to f_check_login, and request_id selects the request in every query.
    /// </summary>
    [PBFunction("ws_get_request_details_sb", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_details_sb ws_get_request_details_sb(PBString user_id, PBString password, PBLong request_id, PBString role, PBString sb_type)
    {
        //************************************************************************
        // ws_get_request_details_sb
        //************************************************************************
        // Params : String - User_Id
        // Params : String - Password
        // Params : Long - Request_Id
        // Params : String - Role
        // Params : String - SB_Type
        //************************************************************************

        PBLong       login_status = PBLong.DefaultValue;
        // rctr is reused three ways. It counts rows fetched from the names cursor, then indexes
        // the loop over name_ids, then restarts at 0 to count address rows and index the loop over
        // addr_ids. Because each use resets it first, moving a section means moving its reset with
        // it.
        PBLong       rctr = PBLong.DefaultValue;
        // det_ctr is the next slot in the output array being filled. It advances only when a row's
        // follow-up select succeeds, so customer_name_det and address_det have no gaps when an id
        // has no matching detail row. It starts at the default for names and is set back to 0
        // before the address section.
        PBLong       det_ctr = PBLong.DefaultValue;
        // name_ids and name_types are parallel 1-based arrays filled from the names cursor. Entry
        // i of each comes from the same sr_req_names row, so they must always be extended together
        // with the same counter.
        PBUnboundedLongArray	name_ids = new PBUnboundedLongArray();
        PBLong       key_id = PBLong.DefaultValue;
        PBLong       name_ctr = PBLong.DefaultValue;
        PBLong       fac_ctr = PBLong.DefaultValue;
        PBLong       facility_id = PBLong.DefaultValue;
        // addr_ids, addr_types, addr_descs and addr_type_codes are parallel 1-based arrays. Each
        // row of the address cursor writes all four at the same index, and the address loop reads
        // them back by that index.
        PBUnboundedLongArray	addr_ids = new PBUnboundedLongArray();
        PBLong       addr_ctr = PBLong.DefaultValue;
        // Holds the position of "database" in the final message. Pos gives 0 when the text is
        // absent, and that zero decides whether PBSQL.Stop runs at the end.
        PBLong       db_pos = PBLong.DefaultValue;
        PBLong       req_name_id = PBLong.DefaultValue;
        PBLong       req_address_id = PBLong.DefaultValue;
        PBLong       location_id = PBLong.DefaultValue;
        PBLong       sqlcode_var = PBLong.DefaultValue;
        PBLong       cust_address_id = PBLong.DefaultValue;
        PBLong       udf_ctr = PBLong.DefaultValue;
        PBLong       udf_no = PBLong.DefaultValue;
        PBLong       udf_order = PBLong.DefaultValue;
        // udf_nos, udf_orders, udf_types and udf_names are parallel arrays of the active
        // user-defined field definitions. They hold the name class 'N' first. They are emptied and
        // refilled with the address class 'A' before addresses are processed.
        PBUnboundedLongArray	udf_nos = new PBUnboundedLongArray();
        PBUnboundedLongArray	udf_orders = new PBUnboundedLongArray();
        // empty_longs and empty_strings are never filled. AssignFrom copies them over the UDF
        // arrays to empty those arrays before the address definitions are loaded.
        PBUnboundedLongArray	empty_longs = new PBUnboundedLongArray();
        PBLong       house_no = PBLong.DefaultValue;
        PBString     service_code = PBString.DefaultValue;
        PBString     request_code = PBString.DefaultValue;
        PBString     function_code = PBString.DefaultValue;
        PBString     service_string = PBString.DefaultValue;
        PBString     request_string = PBString.DefaultValue;
        PBString     function_string = PBString.DefaultValue;
        PBString     request_type_code = PBString.DefaultValue;
        PBString     request_type = PBString.DefaultValue;
        PBString     division_code = PBString.DefaultValue;
        PBString     division_string = PBString.DefaultValue;
        PBString     department_code = PBString.DefaultValue;
        PBString     department_string = PBString.DefaultValue;
        PBString     in_time_ind = PBString.DefaultValue;
        PBString     finalised_ind = PBString.DefaultValue;
        PBString     centre_code = PBString.DefaultValue;
        PBString     centre_string = PBString.DefaultValue;
        PBString     priority_code = PBString.DefaultValue;
        PBString     priority_string = PBString.DefaultValue;
        PBString     status_code = PBString.DefaultValue;
        PBString     status_string = PBString.DefaultValue;
        PBString     refer_no = PBString.DefaultValue;
        PBString     officer_responsible_code = PBString.DefaultValue;
        PBString     officer_responsible_name = PBString.DefaultValue;
        PBString     input_by_code = PBString.DefaultValue;
        PBString     input_by_name = PBString.DefaultValue;
        PBString     how_received_code = PBString.DefaultValue;
        PBString     how_received_string = PBString.DefaultValue;
        PBString     request_desc = PBString.DefaultValue;
        PBString     instruct = PBString.DefaultValue;
        PBString     provider_code = PBString.DefaultValue;
        PBString     provider_string = PBString.DefaultValue;
        PBString     count_only = PBString.DefaultValue;
        PBString     surname = PBString.DefaultValue;
        PBString     given_names = PBString.DefaultValue;
        PBString     initials = PBString.DefaultValue;
        PBString     pref_title = PBString.DefaultValue;
        PBString     telephone = PBString.DefaultValue;
        PBString     work_phone = PBString.DefaultValue;
        PBString     mobile_no = PBString.DefaultValue;
        PBString     fax_no = PBString.DefaultValue;
        PBString     email_address = PBString.DefaultValue;
        PBString     company_name = PBString.DefaultValue;
        PBString     name_type = PBString.DefaultValue;
        PBString     house_number = PBString.DefaultValue;
        PBString     house_suffix = PBString.DefaultValue;
        PBString     street_name = PBString.DefaultValue;
        PBString     street_type = PBString.DefaultValue;
        PBString     locality = PBString.DefaultValue;
        PBString     postcode = PBString.DefaultValue;
        PBString     gis_x_coord = PBString.DefaultValue;
        PBString     gis_y_coord = PBString.DefaultValue;
        PBString     melway_ref = PBString.DefaultValue;
        PBString     melway_map = PBString.DefaultValue;
        // Holds one address type code read from sr_parameters. That code splits the addresses two
        // ways: a customer's address must have a different type, and the request address list
        // takes only addresses of this type.
        PBString     mb_ltype_new_addressing = PBString.DefaultValue;
        PBUnboundedStringArray	addr_types = new PBUnboundedStringArray();
        PBUnboundedStringArray	addr_descs = new PBUnboundedStringArray();
        PBString     address_type = PBString.DefaultValue;
        PBString     property_no = PBString.DefaultValue;
        PBUnboundedStringArray	name_types = new PBUnboundedStringArray();
        PBString     valid_string = PBString.DefaultValue;
        PBString     request_notes = PBString.DefaultValue;
        PBString     address_desc = PBString.DefaultValue;
        PBString     escalated_ind = PBString.DefaultValue;
        PBString     user_resp_code = PBString.DefaultValue;
        PBString     code_desc = PBString.DefaultValue;
        PBString     facility_name = PBString.DefaultValue;
        PBString     facility_no = PBString.DefaultValue;
        PBString     facility_desc = PBString.DefaultValue;
        PBString     facility_type = PBString.DefaultValue;
        PBString     address_type_code = PBString.DefaultValue;
        PBUnboundedStringArray	addr_type_codes = new PBUnboundedStringArray();
        PBString     find_string = PBString.DefaultValue;
        PBString     udf_name = PBString.DefaultValue;
        PBString     udf_type = PBString.DefaultValue;
        PBString     cust_udf_str = PBString.DefaultValue;
        PBUnboundedStringArray	udf_names = new PBUnboundedStringArray();
        PBUnboundedStringArray	udf_types = new PBUnboundedStringArray();
        PBUnboundedStringArray	empty_strings = new PBUnboundedStringArray();
        PBString     street_code = PBString.DefaultValue;
        PBString     type_code = PBString.DefaultValue;
        PBString     locality_code = PBString.DefaultValue;
        PBString     locality_postcode = PBString.DefaultValue;
        PBString     road_type_code = PBString.DefaultValue;
        PBString     road_resp_code = PBString.DefaultValue;
        PBString     group_code = PBString.DefaultValue;
        PBString     road_responsibility = PBString.DefaultValue;
        PBString     road_type = PBString.DefaultValue;
        PBString     area_group = PBString.DefaultValue;
        PBString     responsible_code = PBString.DefaultValue;
        PBString     officer_name = PBString.DefaultValue;
        PBString     full_name = PBString.DefaultValue;
        PBString     address = PBString.DefaultValue;
        PBString     cust_house_number = PBString.DefaultValue;
        PBString     cust_house_suffix = PBString.DefaultValue;
        PBString     cust_street_name = PBString.DefaultValue;
        PBString     cust_street_type = PBString.DefaultValue;
        PBString     cust_locality = PBString.DefaultValue;
        PBString     cust_postcode = PBString.DefaultValue;
        PBString     cust_property_no = PBString.DefaultValue;
        PBString     resp_div_code = PBString.DefaultValue;
        PBString     resp_dep_code = PBString.DefaultValue;
        PBString     resp_div_name = PBString.DefaultValue;
        PBString     resp_dep_name = PBString.DefaultValue;
        PBDateTime   req_dt = PBDateTime.DefaultValue;
        PBDateTime   due_dt = PBDateTime.DefaultValue;
        PBDateTime   status_dt = PBDateTime.DefaultValue;
        PBBoolean    login_ok = PBBoolean.DefaultValue;
        PBTransaction	request_tr = null;
        // The object returned to the caller. It is created once, and every branch writes into it
        // directly.
        c__request_details_sb	request_details_sb = (c__request_details_sb)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details_sb));
        // customer_det, facility_det and address_det are single working instances. Each one is
        // refilled for every row and passed through PBClone before it goes into the output array,
        // so later rows do not overwrite entries already stored.
        c__customer_name_details	customer_det = (c__customer_name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__customer_name_details));
        c__facility_details	facility_det = (c__facility_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_details));
        c__address_details	address_det = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));
        c__login_result	res_validate = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Parameter holder for f_rs_get_code_desc. It is reused for the three code lookups made
        // per address, with s_code_no and s_key1 set before each call.
        c__st_rs_code_ret	s_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor     dbcursor_1 = null;
        DBCursor     dbcursor_2 = null;
        DBCursor     dbcursor_3 = null;
        DBCursor     dbcursor_4 = null;
        DBCursor     dbcursor_5 = null;
        // select_out is rebuilt before every Select or Fetch. It lists the target variables in the
        // same order as the SQL column list and the PBDataType array. After the call, each value
        // is read back by index, so all three lists must stay aligned when a column is added or
        // removed.
        IPBValue[]   select_out = null;
        // Takes the result of f_check_login through PBClone. Only validated, ws_status, ws_message
        // and data_group from it are used afterwards.
        res_validate = (c__login_result)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        login_ok = res_validate.validated;
        login_status = res_validate.ws_status;
        valid_string = res_validate.ws_message;
        // A failed login copies its status and message into the result and skips the data-group
        // check and every query. Control still reaches the message test and PBSQL.Stop at the end.
        if ((bool)(login_ok == new PBBoolean(false)))
        {
            request_details_sb.ws_status = login_status;
            request_details_sb.ws_message = valid_string;
        }
        else
        {
            //Add check for inadequate data security to view this request
            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, res_validate.data_group) == new PBBoolean(true)))
            {
                // Reached only when f_chk_data_secgroup returns true for request_id and the
                // data_group from the login result.
                request_tr = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
                request_tr.Database = c__traveller.GetCurrentApplication().sqlca.Database;
                request_tr.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
                request_tr.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
                request_tr.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
                request_tr.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
                select_out = new IPBValue[] { user_resp_code };
                PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select responsible_code     from sr_responsible    where user_id = ",
                    " ",
                }, new IPBValue[] { user_id }), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                }), new IPBValue[] { user_id }, select_out, new PBDataType[] {
                    PBDataType.String,
                }, c__traveller.GetCurrentApplication().sqlca);
                user_resp_code = (PBString)(object)select_out[0];

                //Get request details
                select_out = new IPBValue[] {
                    service_code, request_code, function_code, req_dt, due_dt, status_dt,
                    division_code, department_code, provider_code, in_time_ind, finalised_ind, count_only,
                    centre_code, priority_code, status_code, refer_no, officer_responsible_code, input_by_code,
                    how_received_code, req_name_id, req_address_id, location_id, escalated_ind,
                };
                // Reads the single sr_requests row for request_id into 23 variables, matched by
                // position. booked_time lands in due_dt, responsible_code in
                // officer_responsible_code, received_by in input_by_code and received_code in
                // how_received_code. name_id, address_id and location_id are read as Long. The
                // other columns are String, except the three time columns, which are DateTime.
                PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select service_code,request_code,function_code,request_time,booked_time,   status_time,div_code,dep_code,provider_no,in_time_ind,finalised_ind,count_only,   centre_code,priority_code,status_code,refer_no,responsible_code,received_by,received_code,   name_id,address_id,location_id,escalated_ind     from sr_requests    where request_id = ",
                    " ",
                }, new IPBValue[] { request_id }), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                }), new IPBValue[] { request_id }, select_out, new PBDataType[] {
                    PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.String,
                    PBDataType.Long, PBDataType.Long, PBDataType.Long,
                    PBDataType.String,
                }, c__traveller.GetCurrentApplication().sqlca);
                // Each select_out index matches the column at the same position in the select
                // above: index 0 is service_code, and index 22 is escalated_ind.
                service_code = (PBString)(object)select_out[0];
                request_code = (PBString)(object)select_out[1];
                function_code = (PBString)(object)select_out[2];
                req_dt = (PBDateTime)(object)select_out[3];
                due_dt = (PBDateTime)(object)select_out[4];
                status_dt = (PBDateTime)(object)select_out[5];
                division_code = (PBString)(object)select_out[6];
                department_code = (PBString)(object)select_out[7];
                provider_code = (PBString)(object)select_out[8];
                in_time_ind = (PBString)(object)select_out[9];
                finalised_ind = (PBString)(object)select_out[10];
                count_only = (PBString)(object)select_out[11];
                centre_code = (PBString)(object)select_out[12];
                priority_code = (PBString)(object)select_out[13];
                status_code = (PBString)(object)select_out[14];
                refer_no = (PBString)(object)select_out[15];
                officer_responsible_code = (PBString)(object)select_out[16];
                input_by_code = (PBString)(object)select_out[17];
                how_received_code = (PBString)(object)select_out[18];
                req_name_id = (PBLong)(object)select_out[19];
                req_address_id = (PBLong)(object)select_out[20];
                location_id = (PBLong)(object)select_out[21];
                escalated_ind = (PBString)(object)select_out[22];
                // Saves the SQLCode of the main select straight away, because later statements
                // overwrite sqlca.SQLCode. Only 0 lets the result be filled below. A nonzero code,
                // as when no row exists for request_id, skips all filling and returns the object
                // with only its initial values.
                sqlcode_var = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
            else
            {
                // The data-group check failed. Setting sqlcode_var to -1 makes the fill block
                // below skip. ws_status becomes -1, and the fixed message also feeds the
                // "database" test at the end.
                sqlcode_var = (PBLong)new PBInt(-1);
                valid_string = new PBString("Inadequate Data Security to view request.");
                request_details_sb.ws_status = (PBLong)new PBInt(-1);
                request_details_sb.ws_message = valid_string;
            }

            // Everything from here to the end of the facilities section runs only when the request
            // row was read with SQLCode 0.
            if ((bool)(sqlcode_var == (PBLong)new PBInt(0)))
            {
                //Count_only
                if ((bool)PBSystemFunctions.IsNull((PBAny)count_only))
                {
                    // A null count_only is turned into an empty string, so the caller receives ""
                    // rather than null for this field.
                    count_only = new PBString("");
                }

                // The raw ids, codes and dates are copied straight from the request row. Their
                // readable names are set further down, and only when each lookup succeeds.
                // status_code is not copied here; it is written only inside the status block, when
                // it is non-empty.
                request_details_sb.request_id = request_id;
                request_details_sb.name_id = req_name_id;
                request_details_sb.address_id = req_address_id;
                request_details_sb.location_id = location_id;
                request_details_sb.service_code = service_code;
                request_details_sb.request_code = request_code;
                request_details_sb.function_code = function_code;
                request_details_sb.request_datetime = req_dt;
                request_details_sb.due_datetime = due_dt;
                request_details_sb.status_datetime = status_dt;
                request_details_sb.division_code = division_code;
                request_details_sb.department_code = department_code;
                request_details_sb.provider_code = provider_code;
                request_details_sb.in_time_ind = in_time_ind;
                request_details_sb.finalised_ind = finalised_ind;
                request_details_sb.escalated_ind = escalated_ind;
                request_details_sb.count_only = count_only;
                request_details_sb.centre_code = centre_code;
                request_details_sb.priority_code = priority_code;
                request_details_sb.refer_no = refer_no;
                request_details_sb.officer_responsible_code = officer_responsible_code;
                request_details_sb.input_by_code = input_by_code;
                request_details_sb.how_received_code = how_received_code;

                // The select has no where clause and reads wb_ltype from sr_parameters. Its
                // SQLCode is not checked. The value goes into the customer-address select and the
                // address cursor below.
                select_out = new IPBValue[] { mb_ltype_new_addressing };
                PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select wb_ltype     from sr_parameters ",
                }, null), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                }), null, select_out, new PBDataType[] {
                    PBDataType.String,
                }, c__traveller.GetCurrentApplication().sqlca);
                mb_ltype_new_addressing = (PBString)(object)select_out[0];

                // The service name is looked up by service_code. Like every name lookup that
                // follows, the name is written only when SQLCode is 0. A code with no matching row
                // leaves the output name at its initial value. Unlike most later lookups, this one
                // runs without first testing service_code for null or empty.
                select_out = new IPBValue[] { service_string };
                PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select service_name     from sr_service_types    where service_code = ",
                    " ",
                }, new IPBValue[] { service_code }), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                }), new IPBValue[] { service_code }, select_out, new PBDataType[] {
                    PBDataType.String,
                }, c__traveller.GetCurrentApplication().sqlca);
                service_string = (PBString)(object)select_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    request_details_sb.service_name = service_string;
                }

                // Request types are keyed on the pair of service_code and request_code, so both
                // values are bound. For example, service "A" with request "B" finds only the
                // sr_request_types row holding both.
                select_out = new IPBValue[] { request_string };
                PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select request_name     from sr_request_types    where service_code = ",
                    "    and request_code = ",
                    " ",
                }, new IPBValue[] { service_code, request_code }), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                }), new IPBValue[] { service_code, request_code }, select_out, new PBDataType[] {
                    PBDataType.String,
                }, c__traveller.GetCurrentApplication().sqlca);
                request_string = (PBString)(object)select_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    request_details_sb.request_name = request_string;
                }

                // The function lookup is skipped when function_code is null or empty, and the
                // function name then stays unset. When it runs, sr_request_fncts is matched on all
                // three codes: service, request and function.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)function_code) | function_code == new PBString("")))
                {
                    select_out = new IPBValue[] { function_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select function_name     from sr_request_fncts    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        " ",
                    }, new IPBValue[] { service_code, request_code, function_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { service_code, request_code, function_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    function_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.function_name = function_string;
                    }
                }

                // The language_code stored for this request in sr_req_ufields becomes
                // request_type_code. Its display name is then read from sr_language. The second
                // select runs only when the first found a row, and each output field is set only
                // by its own successful select.
                select_out = new IPBValue[] { request_type_code };
                PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select language_code     from sr_req_ufields    where request_id = ",
                    " ",
                }, new IPBValue[] { request_id }), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                }), new IPBValue[] { request_id }, select_out, new PBDataType[] {
                    PBDataType.String,
                }, c__traveller.GetCurrentApplication().sqlca);
                request_type_code = (PBString)(object)select_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    request_details_sb.request_type_code = request_type_code;
                    select_out = new IPBValue[] { request_type };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select language_name     from sr_language    where language_code = ",
                        " ",
                    }, new IPBValue[] { request_type_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { request_type_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    request_type = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.request_type = request_type;
                    }
                }

                //Officer_responsible
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)officer_responsible_code) | officer_responsible_code == new PBString("")))
                {
                    // The four resp_* variables are shared by the officer block and the input-by
                    // block. They are cleared at the start of each block so that one person's
                    // division or department cannot carry into the other's.
                    resp_div_code = new PBString("");
                    resp_dep_code = new PBString("");
                    resp_div_name = new PBString("");
                    resp_dep_name = new PBString("");

                    //get officer_responsible Name
                    select_out = new IPBValue[] { surname, given_names, resp_div_code, resp_dep_code };
                    // Reads the responsible officer's surname, given names, division code and
                    // department code from sr_responsible by officer_responsible_code. The name
                    // and the division and department details are used only when this select
                    // returns SQLCode 0.
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select surname,given_names,div_code,dep_code     from sr_responsible    where responsible_code = ",
                        " ",
                    }, new IPBValue[] { officer_responsible_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    }), new IPBValue[] { officer_responsible_code }, select_out, new PBDataType[] {
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    surname = (PBString)(object)select_out[0];
                    given_names = (PBString)(object)select_out[1];
                    resp_div_code = (PBString)(object)select_out[2];
                    resp_dep_code = (PBString)(object)select_out[3];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        //Surname
                        if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                        {
                            // Null name parts are turned into empty strings so the concatenation
                            // below is built from two strings. In PowerBuilder a null operand
                            // makes the whole expression null.
                            surname = new PBString("");
                        }

                        //Given names
                        if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                        {
                            given_names = new PBString("");
                        }

                        // Given names and surname are joined with one space and then trimmed, so a
                        // missing part leaves no stray space. For example, given_names "Ann" and
                        // surname "" give "Ann " and trim to "Ann"; both empty give "".
                        officer_responsible_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                        request_details_sb.officer_responsible_name = officer_responsible_name;
                        //Get orep div name
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)resp_div_code) | resp_div_code == new PBString("")))
                        {
                            // The division name and department name of the officer are looked up
                            // only when the officer has a division code. The department is matched
                            // on both resp_div_code and resp_dep_code because sr_dep_codes is
                            // keyed on the pair. Both names are then written to resp_officer_div
                            // and resp_officer_dep.
                            select_out = new IPBValue[] { resp_div_name };
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select div_name     from sr_div_codes    where div_code = ",
                                " ",
                            }, new IPBValue[] { resp_div_code }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                            }), new IPBValue[] { resp_div_code }, select_out, new PBDataType[] {
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            resp_div_name = (PBString)(object)select_out[0];

                            select_out = new IPBValue[] { resp_dep_name };
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select dep_name     from sr_dep_codes    where div_code = ",
                                "    and dep_code = ",
                                " ",
                            }, new IPBValue[] { resp_div_code, resp_dep_code }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                            }), new IPBValue[] { resp_div_code, resp_dep_code }, select_out, new PBDataType[] {
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            resp_dep_name = (PBString)(object)select_out[0];
                            request_details_sb.resp_officer_div = resp_div_name;
                            request_details_sb.resp_officer_dep = resp_dep_name;
                        }
                    }
                }

                //Input_by
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)input_by_code) | input_by_code == new PBString("")))
                {
                    // Repeats the officer steps for input_by_code, which holds the request's
                    // received_by value. That value is looked up in sr_responsible in the same
                    // way, and the results go to input_by_name, input_officer_div and
                    // input_officer_dep.
                    resp_div_code = new PBString("");
                    resp_dep_code = new PBString("");
                    resp_div_name = new PBString("");
                    resp_dep_name = new PBString("");

                    //get input_by_code Name
                    select_out = new IPBValue[] { surname, given_names, resp_div_code, resp_dep_code };
                    // The same four columns as the officer lookup, bound to input_by_code. surname
                    // and given_names are overwritten here, so anything the officer block left in
                    // them is replaced when this select succeeds.
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select surname,given_names,div_code,dep_code     from sr_responsible    where responsible_code = ",
                        " ",
                    }, new IPBValue[] { input_by_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    }), new IPBValue[] { input_by_code }, select_out, new PBDataType[] {
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    surname = (PBString)(object)select_out[0];
                    given_names = (PBString)(object)select_out[1];
                    resp_div_code = (PBString)(object)select_out[2];
                    resp_dep_code = (PBString)(object)select_out[3];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        //Surname
                        if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                        {
                            surname = new PBString("");
                        }

                        //Given names
                        if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                        {
                            given_names = new PBString("");
                        }

                        // Same join and trim as the officer name. For example, given_names "" and
                        // surname "Lee" give " Lee", which trims to "Lee".
                        input_by_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                        request_details_sb.input_by_name = input_by_name;
                        //Get div name
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)resp_div_code) | resp_div_code == new PBString("")))
                        {
                            select_out = new IPBValue[] { resp_div_name };
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select div_name     from sr_div_codes    where div_code = ",
                                " ",
                            }, new IPBValue[] { resp_div_code }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                            }), new IPBValue[] { resp_div_code }, select_out, new PBDataType[] {
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            resp_div_name = (PBString)(object)select_out[0];

                            select_out = new IPBValue[] { resp_dep_name };
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select dep_name     from sr_dep_codes    where div_code = ",
                                "    and dep_code = ",
                                " ",
                            }, new IPBValue[] { resp_div_code, resp_dep_code }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                            }), new IPBValue[] { resp_div_code, resp_dep_code }, select_out, new PBDataType[] {
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            resp_dep_name = (PBString)(object)select_out[0];
                            request_details_sb.input_officer_div = resp_div_name;
                            request_details_sb.input_officer_dep = resp_dep_name;
                        }
                    }
                }

                //Division
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)division_code) | division_code == new PBString("")))
                {
                    // Resolves the request's own division code to its name in sr_div_codes. The
                    // block is skipped when division_code is null or empty, and division_name is
                    // then left unset.
                    select_out = new IPBValue[] { division_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select div_name     from sr_div_codes    where div_code = ",
                        " ",
                    }, new IPBValue[] { division_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { division_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    division_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.division_name = division_string;
                    }
                }

                //Department
                if ((bool)(!(PBSystemFunctions.IsNull((PBAny)department_code) | department_code == new PBString("")) & !(PBSystemFunctions.IsNull((PBAny)division_code) | division_code == new PBString(""))))
                {
                    // The department name needs both codes, because sr_dep_codes is matched on
                    // div_code and dep_code together. A department code on a request with an empty
                    // division code is skipped, and department_name is then left unset.
                    select_out = new IPBValue[] { department_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select dep_name     from sr_dep_codes    where div_code = ",
                        "    and dep_code = ",
                        " ",
                    }, new IPBValue[] { division_code, department_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { division_code, department_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    department_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.department_name = department_string;
                    }
                }

                //Provider
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)provider_code) | provider_code == new PBString("")))
                {
                    // provider_code holds the request's provider_no column and is matched against
                    // sr_providers.provider_no. provider_name is set only when that row is found.
                    select_out = new IPBValue[] { provider_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select provider_name     from sr_providers    where provider_no = ",
                        " ",
                    }, new IPBValue[] { provider_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { provider_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    provider_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.provider_name = provider_string;
                    }
                }

                //Centre
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)centre_code) | centre_code == new PBString("")))
                {
                    // The centre code is resolved through sr_centre_type. When the code is empty
                    // or null, or no row is found, centre_name keeps its initial value.
                    select_out = new IPBValue[] { centre_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select centre_name     from sr_centre_type    where centre_code = ",
                        " ",
                    }, new IPBValue[] { centre_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { centre_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    centre_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.centre_name = centre_string;
                    }
                }

                //Priority
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)priority_code) | priority_code == new PBString("")))
                {
                    // The priority code is resolved through sr_priority_codes into the priority
                    // field. As with the other lookups, no match leaves the field untouched.
                    select_out = new IPBValue[] { priority_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select priority_name     from sr_priority_codes    where priority_code = ",
                        " ",
                    }, new IPBValue[] { priority_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { priority_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    priority_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.priority = priority_string;
                    }
                }

                //Status
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)status_code) | status_code == new PBString("")))
                {
                    // status_code reaches the result only here, so an empty or null status code
                    // leaves both status_code and status unset. The status name needs a matching
                    // row in sr_status_types.
                    request_details_sb.status_code = status_code;
                    select_out = new IPBValue[] { status_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select status_name     from sr_status_types    where status_code = ",
                        " ",
                    }, new IPBValue[] { status_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { status_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    status_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.status = status_string;
                    }
                }

                //How_received
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)how_received_code) | how_received_code == new PBString("")))
                {
                    // how_received_code comes from the request's received_code column. Its name is
                    // read from sr_how_received only when the code is non-empty.
                    select_out = new IPBValue[] { how_received_string };
                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                        "select received_name     from sr_how_received    where received_code = ",
                        " ",
                    }, new IPBValue[] { how_received_code }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                    }), new IPBValue[] { how_received_code }, select_out, new PBDataType[] {
                        PBDataType.String,
                    }, c__traveller.GetCurrentApplication().sqlca);
                    how_received_string = (PBString)(object)select_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details_sb.how_received_name = how_received_string;
                    }
                }

                //Request description
                request_desc = c__f_get_req_description.f_get_req_description(request_id);
                // The description text comes from f_get_req_description. It is base64-encoded into
                // request_description only when non-empty, so an empty or null description leaves
                // the field unset rather than holding an encoding of nothing.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)request_desc) | request_desc == new PBString("")))
                {
                    request_details_sb.request_description = c__f_encode_base64_string.f_encode_base64_string(request_desc);
                }

                //Instructions
                instruct = c__f_get_req_instruction.f_get_req_instruction(request_id);
                // Same rule as the description: the instruction text is encoded and stored only
                // when f_get_req_description's companion f_get_req_instruction returns something
                // non-empty.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)instruct) | instruct == new PBString("")))
                {
                    request_details_sb.request_instruction = c__f_encode_base64_string.f_encode_base64_string(instruct);
                }

                //Get Request Comments (Notes)
                request_notes = c__f_get_request_notes.f_get_request_notes(request_id);
                // Unlike the description and instruction, the notes are passed to
                // f_encode_base64_string without a null or empty check, so request_comments is
                // always assigned whatever that function returns.
                request_details_sb.request_comments = c__f_encode_base64_string.f_encode_base64_string(request_notes);
                find_string = PBSystemFunctions.String((PBAny)request_id);
                // Restarts the row counter before the names cursor. It becomes the 1-based index
                // of each stored name id.
                rctr = (PBLong)new PBInt(0);

                //Customer Names 1
                dbcursor_1 = new DBCursor("__DBVARPrefix_c1", new string[] {
                    "select name_id,sr_name_type.type_desc    from sr_req_names,sr_name_type    where sr_req_names.name_type = sr_name_type.name_type and request_id = ",
                    " ",
                }, new IPBValue[] {
                    request_id,
                }, c__traveller.GetCurrentApplication().sqlca);
                // The names cursor joins sr_req_names to sr_name_type, giving each name linked to
                // the request together with its type description. Every row is buffered into
                // arrays, and the cursor is closed before any per-name select runs on the same
                // sqlca.
                PBSQL.Open(WebSession.CurrentSession.rtthis, dbcursor_1);
                // Fetch loop: each pass fetches the next row and stores it only when SQLCode is 0.
                // The loop repeats while SQLCode stays 0, so end of data or an error ends it. With
                // two linked names the loop fetches three times, and rctr ends at 2.
                do
                {
                    select_out = new IPBValue[] { key_id, name_type };
                    PBSQL.Fetch(WebSession.CurrentSession.rtthis, dbcursor_1, new DBStatement(new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    }, DBFetchDirection.Next), new PBDataType[] {
                        PBDataType.Long,
                        PBDataType.String,
                    }, select_out);
                    key_id = (PBLong)(object)select_out[0];
                    name_type = (PBString)(object)select_out[1];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // rctr is incremented before use, so the first row goes to index 1,
                        // matching the 1-based arrays. The same index is used for both parallel
                        // arrays.
                        rctr++;
                        ((PBArray)name_ids)[name_ids.Extend((int)rctr)] = key_id;
                        ((PBArray)name_types)[name_types.Extend((int)rctr)] = name_type;
                    }
                } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                PBSQL.Close(WebSession.CurrentSession.rtthis, dbcursor_1);

                // The name UDF definitions are loaded, and names processed, only when at least one
                // name id was fetched. With none, customer_name_det stays empty.
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)name_ids) > (PBLong)new PBInt(0)))
                {
                    surname = new PBString("");
                    given_names = new PBString("");
                    udf_ctr = (PBLong)new PBInt(0);
                    // Loads every active UDF definition of class 'N' once. The same list is
                    // applied to each customer below, and each customer's data values are then
                    // looked up by name id.
                    dbcursor_2 = new DBCursor("__DBVARPrefix_c8", new string[] {
                        "select udf_no,order_no,udf_type,udf_name from sr_gen_udf where class_code = 'N' and active_ind = 'Y' ",
                    }, null, c__traveller.GetCurrentApplication().sqlca);
                    PBSQL.Open(WebSession.CurrentSession.rtthis, dbcursor_2);
                    do
                    {
                        // Same fetch pattern as the names cursor. Each definition goes into the
                        // four parallel UDF arrays at index udf_ctr, starting at 1.
                        select_out = new IPBValue[] { udf_no, udf_order, udf_type, udf_name };
                        PBSQL.Fetch(WebSession.CurrentSession.rtthis, dbcursor_2, new DBStatement(new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        }, DBFetchDirection.Next), new PBDataType[] {
                            PBDataType.Long,
                            PBDataType.Long,
                            PBDataType.String,
                            PBDataType.String,
                        }, select_out);
                        udf_no = (PBLong)(object)select_out[0];
                        udf_order = (PBLong)(object)select_out[1];
                        udf_type = (PBString)(object)select_out[2];
                        udf_name = (PBString)(object)select_out[3];
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            udf_ctr++;
                            ((PBArray)udf_nos)[udf_nos.Extend((int)udf_ctr)] = udf_no;
                            ((PBArray)udf_orders)[udf_orders.Extend((int)udf_ctr)] = udf_order;
                            ((PBArray)udf_types)[udf_types.Extend((int)udf_ctr)] = udf_type;
                            ((PBArray)udf_names)[udf_names.Extend((int)udf_ctr)] = udf_name;
                        }
                    } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                    PBSQL.Close(WebSession.CurrentSession.rtthis, dbcursor_2);

                    //Loop round each request_id name_id record
                    for (rctr = (PBLong)new PBInt(1); (bool)(rctr <= PBSystemFunctions.UpperBound((PBAny)name_ids)); rctr++)
                    {
                        // Takes the i-th buffered name id and its type description. They index the
                        // same row because both arrays were extended with the same counter.
                        key_id = (PBLong)(object)((PBArray)name_ids)[rctr];
                        name_type = (PBString)(object)((PBArray)name_types)[rctr];
                        select_out = new IPBValue[] {
                            surname, given_names, initials, pref_title, telephone, work_phone,
                            mobile_no, fax_no, email_address, company_name, name_ctr,
                        };
                        // Reads one name's contact details from sr_new_name by name id. A name
                        // with no row here is skipped entirely, and det_ctr does not advance, so
                        // no empty entry is added.
                        PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                            "select surname,given_names,initials,pref_title,telephone,work_phone,   mobile_no,fax_no,email_address,company_name,name_ctr     from sr_new_name    where name_id = ",
                            " ",
                        }, new IPBValue[] { key_id }), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        }), new IPBValue[] { key_id }, select_out, new PBDataType[] {
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.Long,
                        }, c__traveller.GetCurrentApplication().sqlca);
                        surname = (PBString)(object)select_out[0];
                        given_names = (PBString)(object)select_out[1];
                        initials = (PBString)(object)select_out[2];
                        pref_title = (PBString)(object)select_out[3];
                        telephone = (PBString)(object)select_out[4];
                        work_phone = (PBString)(object)select_out[5];
                        mobile_no = (PBString)(object)select_out[6];
                        fax_no = (PBString)(object)select_out[7];
                        email_address = (PBString)(object)select_out[8];
                        company_name = (PBString)(object)select_out[9];
                        name_ctr = (PBLong)(object)select_out[10];
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            // The next free slot in customer_name_det. For example, with three
                            // name ids where the second has no sr_new_name row, entries go to
                            // slots 1 and 2, and the clone for the third name lands in slot 2.
                            det_ctr++;
                            udf_ctr = (PBLong)new PBInt(0);
                            // The raw values are copied before null surnames and given names are
                            // replaced below. customer_det.surname and given_names can therefore
                            // still be null, while full_name is always built from strings.
                            customer_det.name_id = key_id;
                            customer_det.surname = surname;
                            customer_det.given_names = given_names;
                            customer_det.initials = initials;
                            customer_det.pref_title = pref_title;
                            customer_det.telephone = telephone;
                            customer_det.work_phone = work_phone;
                            customer_det.mobile_no = mobile_no;
                            customer_det.fax_no = fax_no;
                            customer_det.email_address = email_address;
                            customer_det.company_name = company_name;
                            customer_det.name_ctr = name_ctr;
                            customer_det.name_type = name_type;
                            //Do the full name for surname and given names
                            if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                            {
                                surname = new PBString("");
                            }

                            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                            {
                                given_names = new PBString("");
                            }

                            full_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                            customer_det.full_name = full_name;
                            // customer_det is reused across customers, so the address id and
                            // address text are reset here. A customer with no address gets ""
                            // rather than the previous customer's address.
                            cust_address_id = (PBLong)new PBInt(0);
                            customer_det.address = new PBString("");

                            select_out = new IPBValue[] { cust_address_id };
                            // Finds an address of this request that is also linked to this name in
                            // sr_name_addrs and whose type differs from the sr_parameters type.
                            // request_id is bound twice, once for each of the joined request
                            // tables.
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select a.address_id     from sr_req_names n,sr_req_addrs a,sr_name_addrs na    where n.request_id = a.request_id    and n.name_id = na.name_id    and a.address_id = na.address_id    and n.request_id = ",
                                "    and a.request_id = ",
                                "    and n.name_id = ",
                                "    and a.address_type <> ",
                                " ",
                            }, new IPBValue[] { request_id, request_id, key_id, mb_ltype_new_addressing }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                            }), new IPBValue[] { request_id, request_id, key_id, mb_ltype_new_addressing }, select_out, new PBDataType[] {
                                PBDataType.Long,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            cust_address_id = (PBLong)(object)select_out[0];
                            // A null or zero address_id means no address was found, so
                            // customer_det.address stays empty for this customer.
                            if ((bool)!(PBSystemFunctions.IsNull((PBAny)cust_address_id) | cust_address_id == (PBLong)new PBInt(0)))
                            {
                                // Reads the address parts of the found address id from
                                // sr_new_address, to build one display string for the customer.
                                select_out = new IPBValue[] {
                                    cust_house_number, cust_house_suffix, cust_street_name, cust_street_type,
                                    cust_locality, cust_postcode, cust_property_no,
                                };
                                PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                    "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ",
                                    " ",
                                }, new IPBValue[] { cust_address_id }), new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                }), new IPBValue[] { cust_address_id }, select_out, new PBDataType[] {
                                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                                    PBDataType.String, PBDataType.String, PBDataType.String,
                                }, c__traveller.GetCurrentApplication().sqlca);
                                cust_house_number = (PBString)(object)select_out[0];
                                cust_house_suffix = (PBString)(object)select_out[1];
                                cust_street_name = (PBString)(object)select_out[2];
                                cust_street_type = (PBString)(object)select_out[3];
                                cust_locality = (PBString)(object)select_out[4];
                                cust_postcode = (PBString)(object)select_out[5];
                                cust_property_no = (PBString)(object)select_out[6];
                                // Every address part is turned from null into "" so the string
                                // concatenation below stays non-null and the non-empty checks
                                // work.
                                if ((bool)PBSystemFunctions.IsNull((PBAny)cust_house_number))
                                {
                                    cust_house_number = new PBString("");
                                }

                                if ((bool)PBSystemFunctions.IsNull((PBAny)cust_house_suffix))
                                {
                                    cust_house_suffix = new PBString("");
                                }

                                if ((bool)PBSystemFunctions.IsNull((PBAny)cust_street_name))
                                {
                                    cust_street_name = new PBString("");
                                }

                                if ((bool)PBSystemFunctions.IsNull((PBAny)cust_street_type))
                                {
                                    cust_street_type = new PBString("");
                                }

                                if ((bool)PBSystemFunctions.IsNull((PBAny)cust_locality))
                                {
                                    cust_locality = new PBString("");
                                }

                                if ((bool)PBSystemFunctions.IsNull((PBAny)cust_postcode))
                                {
                                    cust_postcode = new PBString("");
                                }

                                if ((bool)PBSystemFunctions.IsNull((PBAny)cust_property_no))
                                {
                                    cust_property_no = new PBString("");
                                }

                                if ((bool)(cust_house_suffix != new PBString("")))
                                {
                                    cust_house_number = cust_house_suffix;
                                }

                                // Joins the parts with spaces, trims, then adds the postcode and
                                // property number only when present. For example, "10", "Main",
                                // "St", "Eastville", postcode "3000" and property "P7" give "10
                                // Main St Eastville, 3000 (P7)". Without a postcode the result is
                                // "10 Main St Eastville (P7)".
                                address = PBSystemFunctions.Trim(cust_house_number + new PBString(" ") + cust_street_name + new PBString(" ") + cust_street_type + new PBString(" ") + cust_locality);
                                if ((bool)(cust_postcode != new PBString("")))
                                {
                                    address += new PBString(", ") + cust_postcode;
                                }

                                if ((bool)(cust_property_no != new PBString("")))
                                {
                                    address += new PBString(" (") + cust_property_no + new PBString(")");
                                }

                                customer_det.address = address;
                            }

                            // For each loaded name UDF definition at index k,
                            // customer_det.udf_dets entry k receives the definition's number,
                            // order, type and name, and then this name's stored value. No
                            // definitions means this block is skipped.
                            if ((bool)(PBSystemFunctions.UpperBound((PBAny)udf_nos) > (PBLong)new PBInt(0)))
                            {
                                for (udf_ctr = (PBLong)new PBInt(1); (bool)(udf_ctr <= PBSystemFunctions.UpperBound((PBAny)udf_nos)); udf_ctr++)
                                {
                                    udf_no = (PBLong)(object)((PBArray)udf_nos)[udf_ctr];
                                    udf_order = (PBLong)(object)((PBArray)udf_orders)[udf_ctr];
                                    udf_type = (PBString)(object)((PBArray)udf_types)[udf_ctr];
                                    udf_name = (PBString)(object)((PBArray)udf_names)[udf_ctr];
                                    ((c__udf_details)(object)((PBArray)customer_det.udf_dets)[customer_det.udf_dets.Extend((int)udf_ctr)]).udf_number = udf_no;
                                    ((c__udf_details)(object)((PBArray)customer_det.udf_dets)[customer_det.udf_dets.Extend((int)udf_ctr)]).udf_order = udf_order;
                                    ((c__udf_details)(object)((PBArray)customer_det.udf_dets)[customer_det.udf_dets.Extend((int)udf_ctr)]).udf_type = udf_type;
                                    ((c__udf_details)(object)((PBArray)customer_det.udf_dets)[customer_det.udf_dets.Extend((int)udf_ctr)]).udf_name = udf_name;
                                    // The value holder is cleared before each select. The value is
                                    // matched on UDF number, UDF type, class 'N' and the name id
                                    // in key_id. A missing or null value ends up as "".
                                    cust_udf_str = new PBString("");
                                    select_out = new IPBValue[] { cust_udf_str };
                                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                        "select data_value     from sr_data_udf    where udf_no = ",
                                        "    and udf_type = ",
                                        "    and class_code = 'N'    and key_id = ",
                                        " ",
                                    }, new IPBValue[] { udf_no, udf_type, key_id }), new DBOutputVarInfo[] {
                                        new DBOutputVarInfo(false),
                                    }), new IPBValue[] { udf_no, udf_type, key_id }, select_out, new PBDataType[] {
                                        PBDataType.String,
                                    }, c__traveller.GetCurrentApplication().sqlca);
                                    cust_udf_str = (PBString)(object)select_out[0];
                                    if ((bool)PBSystemFunctions.IsNull((PBAny)cust_udf_str))
                                    {
                                        cust_udf_str = new PBString("");
                                    }

                                    ((c__udf_details)(object)((PBArray)customer_det.udf_dets)[customer_det.udf_dets.Extend((int)udf_ctr)]).udf_data = cust_udf_str;
                                }
                            }
                            //Add current customer details as part of the object
                            ((PBArray)request_details_sb.customer_name_det)[request_details_sb.customer_name_det.Extend((int)det_ctr)] = (c__customer_name_details)(object)PBSystemFunctions.PBClone((PBPowerObject)customer_det);
                        }
                    }
                }

                //Addresses
                rctr = (PBLong)new PBInt(0);
                // Both counters restart, so address rows and address_det entries are numbered from
                // 1. The customer entries are already stored in customer_name_det.
                det_ctr = (PBLong)new PBInt(0);
                // The address cursor takes the request's addresses of class 'A' whose type equals
                // the sr_parameters type. A left join to sr_common_codes adds the type
                // description, which is null when no code row matches; such rows are still
                // returned.
                dbcursor_3 = new DBCursor("__DBVARPrefix_c2", new string[] {
                    "select sr_req_addrs.address_id,sr_req_addrs.address_type,sr_common_codes.code_desc,sr_req_addrs.addr_description    from sr_req_addrs left outer join sr_common_codes on sr_req_addrs.address_type = sr_common_codes.code_code    where sr_req_addrs.request_id = ",
                    "    and sr_req_addrs.address_type = ",
                    "    and sr_req_addrs.address_class = 'A' ",
                }, new IPBValue[] {
                    request_id,
                    mb_ltype_new_addressing,
                }, c__traveller.GetCurrentApplication().sqlca);
                // Same buffering pattern as the names cursor. All address rows are read into the
                // parallel arrays, and the cursor is closed before the per-address selects.
                PBSQL.Open(WebSession.CurrentSession.rtthis, dbcursor_3);
                do
                {
                    select_out = new IPBValue[] { key_id, address_type_code, address_type, address_desc };
                    PBSQL.Fetch(WebSession.CurrentSession.rtthis, dbcursor_3, new DBStatement(new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    }, DBFetchDirection.Next), new PBDataType[] {
                        PBDataType.Long,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                    }, select_out);
                    key_id = (PBLong)(object)select_out[0];
                    address_type_code = (PBString)(object)select_out[1];
                    address_type = (PBString)(object)select_out[2];
                    address_desc = (PBString)(object)select_out[3];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        rctr++;
                        ((PBArray)addr_ids)[addr_ids.Extend((int)rctr)] = key_id;
                        // The type description and type code become "" when null. The address
                        // description is stored as fetched, so it can stay null.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)address_type))
                        {
                            address_type = new PBString("");
                        }

                        if ((bool)PBSystemFunctions.IsNull((PBAny)address_type_code))
                        {
                            address_type_code = new PBString("");
                        }

                        ((PBArray)addr_types)[addr_types.Extend((int)rctr)] = address_type;
                        ((PBArray)addr_descs)[addr_descs.Extend((int)rctr)] = address_desc;
                        ((PBArray)addr_type_codes)[addr_type_codes.Extend((int)rctr)] = address_type_code;
                    }
                } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                PBSQL.Close(WebSession.CurrentSession.rtthis, dbcursor_3);

                // The UDF arrays still hold the name-class definitions. They are emptied first so
                // that leftover 'N' entries cannot be applied to addresses. For example, three 'N'
                // definitions and one 'A' definition would otherwise leave entries 2 and 3 in
                // place.
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)addr_ids) > (PBLong)new PBInt(0)))
                {
                    udf_ctr = (PBLong)new PBInt(0);
                    udf_nos.AssignFrom(empty_longs);
                    udf_orders.AssignFrom(empty_longs);
                    udf_types.AssignFrom(empty_strings);
                    udf_names.AssignFrom(empty_strings);
                    // Loads the active UDF definitions of class 'A'. As with names, they are read
                    // once and applied to every address.
                    dbcursor_4 = new DBCursor("__DBVARPrefix_c9", new string[] {
                        "select udf_no,order_no,udf_type,udf_name from sr_gen_udf where class_code = 'A' and active_ind = 'Y' ",
                    }, null, c__traveller.GetCurrentApplication().sqlca);
                    PBSQL.Open(WebSession.CurrentSession.rtthis, dbcursor_4);
                    do
                    {
                        select_out = new IPBValue[] { udf_no, udf_order, udf_type, udf_name };
                        PBSQL.Fetch(WebSession.CurrentSession.rtthis, dbcursor_4, new DBStatement(new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        }, DBFetchDirection.Next), new PBDataType[] {
                            PBDataType.Long,
                            PBDataType.Long,
                            PBDataType.String,
                            PBDataType.String,
                        }, select_out);
                        udf_no = (PBLong)(object)select_out[0];
                        udf_order = (PBLong)(object)select_out[1];
                        udf_type = (PBString)(object)select_out[2];
                        udf_name = (PBString)(object)select_out[3];
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            udf_ctr++;
                            ((PBArray)udf_nos)[udf_nos.Extend((int)udf_ctr)] = udf_no;
                            ((PBArray)udf_orders)[udf_orders.Extend((int)udf_ctr)] = udf_order;
                            ((PBArray)udf_types)[udf_types.Extend((int)udf_ctr)] = udf_type;
                            ((PBArray)udf_names)[udf_names.Extend((int)udf_ctr)] = udf_name;
                        }
                    } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                    PBSQL.Close(WebSession.CurrentSession.rtthis, dbcursor_4);

                    // Walks the buffered address ids, reading each one's type, description and
                    // type code from the arrays at the same index.
                    for (rctr = (PBLong)new PBInt(1); (bool)(rctr <= PBSystemFunctions.UpperBound((PBAny)addr_ids)); rctr++)
                    {
                        key_id = (PBLong)(object)((PBArray)addr_ids)[rctr];
                        address_type = (PBString)(object)((PBArray)addr_types)[rctr];
                        address_desc = (PBString)(object)((PBArray)addr_descs)[rctr];
                        address_type_code = (PBString)(object)((PBArray)addr_type_codes)[rctr];
                        select_out = new IPBValue[] {
                            house_number, house_suffix, street_name, street_type, locality, postcode,
                            melway_ref, melway_map, gis_x_coord, gis_y_coord, property_no, addr_ctr,
                        };
                        // Reads the full address record by address id. Eleven text columns and
                        // address_ctr as a Long are mapped by position. An address with no
                        // sr_new_address row adds no entry.
                        PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                            "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,   melway_ref,melway_map,gis_x_coord,gis_y_coord,property_no,address_ctr     from sr_new_address    where address_id = ",
                            " ",
                        }, new IPBValue[] { key_id }), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        }), new IPBValue[] { key_id }, select_out, new PBDataType[] {
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.Long,
                        }, c__traveller.GetCurrentApplication().sqlca);
                        house_number = (PBString)(object)select_out[0];
                        house_suffix = (PBString)(object)select_out[1];
                        street_name = (PBString)(object)select_out[2];
                        street_type = (PBString)(object)select_out[3];
                        locality = (PBString)(object)select_out[4];
                        postcode = (PBString)(object)select_out[5];
                        melway_ref = (PBString)(object)select_out[6];
                        melway_map = (PBString)(object)select_out[7];
                        gis_x_coord = (PBString)(object)select_out[8];
                        gis_y_coord = (PBString)(object)select_out[9];
                        property_no = (PBString)(object)select_out[10];
                        addr_ctr = (PBLong)(object)select_out[11];
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            // Opens the next address_det slot. The three road fields are cleared
                            // so that an address failing the street, type and locality check below
                            // gets "" rather than the previous address's values.
                            det_ctr++;
                            udf_ctr = (PBLong)new PBInt(0);
                            road_responsibility = new PBString("");
                            road_type = new PBString("");
                            area_group = new PBString("");
                            // address_det is reused for every address and overwritten field by
                            // field. postcode is not set here because it may still be replaced by
                            // the locality's postcode below.
                            address_det.address_id = key_id;
                            address_det.address_type = address_type;
                            address_det.house_number = house_number;
                            address_det.house_suffix = house_suffix;
                            address_det.street_name = street_name;
                            address_det.street_type = street_type;
                            address_det.locality = locality;
                            address_det.melway_ref = melway_ref;
                            address_det.melway_map = melway_map;
                            address_det.property_no = property_no;
                            address_det.gis_x_coord = gis_x_coord;
                            address_det.gis_y_coord = gis_y_coord;
                            address_det.address_ctr = addr_ctr;
                            address_det.address_desc = address_desc;
                            address_det.address_type_code = address_type_code;
                            // The three codes and the locality postcode are cleared for each
                            // address before the lookups. The road-detail check below needs all
                            // three codes non-empty.
                            street_code = new PBString("");
                            type_code = new PBString("");
                            locality_code = new PBString("");
                            locality_postcode = new PBString("");

                            select_out = new IPBValue[] { street_code };
                            // Matches the address's street name to a street code in
                            // sr_unique_street, ignoring case on both sides, so "main" and "MAIN"
                            // find the same row.
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select street_code     from sr_unique_street    where upper (street_name)= upper (",
                                ")",
                            }, new IPBValue[] { street_name }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                            }), new IPBValue[] { street_name }, select_out, new PBDataType[] {
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            street_code = (PBString)(object)select_out[0];

                            select_out = new IPBValue[] { type_code };
                            // Matches the street type name to its code in sr_street_type with the
                            // same case-insensitive comparison.
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select type_code     from sr_street_type    where upper (type_name)= upper (",
                                ")",
                            }, new IPBValue[] { street_type }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false),
                            }), new IPBValue[] { street_type }, select_out, new PBDataType[] {
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            type_code = (PBString)(object)select_out[0];

                            select_out = new IPBValue[] { locality_code, locality_postcode };
                            // The locality lookup returns both a locality code and that locality's
                            // postcode. The postcode is kept as a fallback for addresses stored
                            // without one.
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (",
                                ")",
                            }, new IPBValue[] { locality }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            }), new IPBValue[] { locality }, select_out, new PBDataType[] {
                                PBDataType.String,
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            locality_code = (PBString)(object)select_out[0];
                            locality_postcode = (PBString)(object)select_out[1];
                            // When the address has no postcode, the locality's postcode is used.
                            // For example, an empty postcode with locality "Eastville" takes the
                            // postcode stored for Eastville in sr_locality.
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)postcode) | postcode == new PBString("")))
                            {
                                postcode = locality_postcode;
                            }

                            address_det.postcode = postcode;
                            // Road details are fetched only when street, type and locality all
                            // resolved to non-empty codes. Otherwise the road fields stay "".
                            if ((bool)(street_code != new PBString("") & type_code != new PBString("") & locality_code != new PBString("")))
                            {
                                // The house number text is converted to a Long. It is used both to
                                // choose between the two street-detail queries and as the bound
                                // value in the range test.
                                house_no = PBSystemFunctions.Long((PBAny)house_number);
                                road_type_code = new PBString("");
                                road_resp_code = new PBString("");
                                group_code = new PBString("");
                                //get road_type and road_responsibility from street_no tables
                                if ((bool)(house_no == (PBLong)new PBInt(0)))
                                {
                                    // A house number of 0 selects the street-detail row whose odd
                                    // and even ranges are all zero.
                                    select_out = new IPBValue[] { road_type_code, road_resp_code, group_code };
                                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                        "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                                        "    and type_code = ",
                                        "    and locality_code = ",
                                        "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 ",
                                    }, new IPBValue[] { street_code, type_code, locality_code }), new DBOutputVarInfo[] {
                                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                    }), new IPBValue[] { street_code, type_code, locality_code }, select_out, new PBDataType[] {
                                        PBDataType.String,
                                        PBDataType.String,
                                        PBDataType.String,
                                    }, c__traveller.GetCurrentApplication().sqlca);
                                    road_type_code = (PBString)(object)select_out[0];
                                    road_resp_code = (PBString)(object)select_out[1];
                                    group_code = (PBString)(object)select_out[2];
                                }
                                else
                                {
                                    // A non-zero house number selects the row where the number
                                    // falls inside either the odd range or the even range. For
                                    // example, 15 matches a row with odd range 1 to 99. The SQL
                                    // does not test whether the number is odd or even, so 14 would
                                    // match that row too.
                                    select_out = new IPBValue[] { road_type_code, road_resp_code, group_code };
                                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                        "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                                        "    and type_code = ",
                                        "    and locality_code = ",
                                        "    and ((",
                                        " >= range_odd_low and ",
                                        " <= range_odd_high)   or (",
                                        " >= range_even_low and ",
                                        " <= range_even_high))",
                                    }, new IPBValue[] { street_code, type_code, locality_code, house_no, house_no, house_no, house_no }), new DBOutputVarInfo[] {
                                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                    }), new IPBValue[] { street_code, type_code, locality_code, house_no, house_no, house_no, house_no }, select_out, new PBDataType[] {
                                        PBDataType.String,
                                        PBDataType.String,
                                        PBDataType.String,
                                    }, c__traveller.GetCurrentApplication().sqlca);
                                    road_type_code = (PBString)(object)select_out[0];
                                    road_resp_code = (PBString)(object)select_out[1];
                                    group_code = (PBString)(object)select_out[2];
                                }

                                // f_rs_get_code_desc is called three times with the same holder,
                                // each time with a different code list number in s_code_no and key
                                // in s_key1. List 15 with road_resp_code gives
                                // road_responsibility, 14 with road_type_code gives road_type, and
                                // 13 with group_code gives area_group. code_desc is cleared
                                // between calls.
                                s_rs_code_ret.s_code_no = new PBInt(15);
                                s_rs_code_ret.s_key1 = road_resp_code;
                                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(s_rs_code_ret);
                                road_responsibility = code_desc;
                                code_desc = new PBString("");
                                s_rs_code_ret.s_code_no = new PBInt(14);
                                s_rs_code_ret.s_key1 = road_type_code;
                                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(s_rs_code_ret);
                                road_type = code_desc;
                                code_desc = new PBString("");
                                s_rs_code_ret.s_code_no = new PBInt(13);
                                s_rs_code_ret.s_key1 = group_code;
                                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(s_rs_code_ret);
                                area_group = code_desc;
                            }
                            // These are assigned whether or not the road lookups ran, so each
                            // address gets either its looked-up descriptions or the "" set at the
                            // top of the iteration.
                            address_det.road_type = road_type;
                            address_det.road_responsibility = road_responsibility;
                            address_det.area_group = area_group;

                            //Fetch addr udfs
                            if ((bool)(PBSystemFunctions.UpperBound((PBAny)udf_nos) > (PBLong)new PBInt(0)))
                            {
                                // Fills address_det.udf_dets index by index from the 'A'
                                // definitions. Each value is read from sr_data_udf with class 'A'
                                // and the address id in key_id, so the same UDF number holds
                                // separate values for names and addresses.
                                for (udf_ctr = (PBLong)new PBInt(1); (bool)(udf_ctr <= PBSystemFunctions.UpperBound((PBAny)udf_nos)); udf_ctr++)
                                {
                                    udf_no = (PBLong)(object)((PBArray)udf_nos)[udf_ctr];
                                    udf_order = (PBLong)(object)((PBArray)udf_orders)[udf_ctr];
                                    udf_type = (PBString)(object)((PBArray)udf_types)[udf_ctr];
                                    udf_name = (PBString)(object)((PBArray)udf_names)[udf_ctr];
                                    ((c__udf_details)(object)((PBArray)address_det.udf_dets)[address_det.udf_dets.Extend((int)udf_ctr)]).udf_number = udf_no;
                                    ((c__udf_details)(object)((PBArray)address_det.udf_dets)[address_det.udf_dets.Extend((int)udf_ctr)]).udf_order = udf_order;
                                    ((c__udf_details)(object)((PBArray)address_det.udf_dets)[address_det.udf_dets.Extend((int)udf_ctr)]).udf_type = udf_type;
                                    ((c__udf_details)(object)((PBArray)address_det.udf_dets)[address_det.udf_dets.Extend((int)udf_ctr)]).udf_name = udf_name;
                                    // Cleared before each select, and null becomes "". An address
                                    // with no stored value for a definition gets "" in udf_data.
                                    cust_udf_str = new PBString("");
                                    select_out = new IPBValue[] { cust_udf_str };
                                    PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                        "select data_value     from sr_data_udf    where udf_no = ",
                                        "    and udf_type = ",
                                        "    and class_code = 'A'    and key_id = ",
                                        " ",
                                    }, new IPBValue[] { udf_no, udf_type, key_id }), new DBOutputVarInfo[] {
                                        new DBOutputVarInfo(false),
                                    }), new IPBValue[] { udf_no, udf_type, key_id }, select_out, new PBDataType[] {
                                        PBDataType.String,
                                    }, c__traveller.GetCurrentApplication().sqlca);
                                    cust_udf_str = (PBString)(object)select_out[0];
                                    if ((bool)PBSystemFunctions.IsNull((PBAny)cust_udf_str))
                                    {
                                        cust_udf_str = new PBString("");
                                    }

                                    ((c__udf_details)(object)((PBArray)address_det.udf_dets)[address_det.udf_dets.Extend((int)udf_ctr)]).udf_data = cust_udf_str;
                                }
                            }
                            //Add current address details as part of the object
                            ((PBArray)request_details_sb.address_det)[request_details_sb.address_det.Extend((int)det_ctr)] = (c__address_details)(object)PBSystemFunctions.PBClone((PBPowerObject)address_det);
                        }
                    }
                }

                //Facilities
                dbcursor_5 = new DBCursor("__DBVARPrefix_c5", new string[] {
                    "   select f.facility_id,f.facility_name,f.facility_no,f.facility_desc,f.responsible_code,c.code_desc,a.house_number,a.house_no_suffix,a.street_name,   a.type_name,a.locality_name,a.postcode,a.melway_ref,a.melway_map,a.gis_x_coord,a.gis_y_coord,   a.property_no,a.address_ctr,a.address_id    from sr_req_facilities r    inner join sr_new_facility f on r.facility_id = f.facility_id    left outer join sr_new_address a on f.address_id = a.address_id    left outer join sr_common_codes c on f.facility_type = c.code_code and c.code_type = '37'    where r.request_id = ",
                    " ",
                }, new IPBValue[] {
                    request_id,
                }, c__traveller.GetCurrentApplication().sqlca);
                // The facilities cursor inner-joins sr_req_facilities to sr_new_facility, so only
                // existing facilities come back. The address and the type description are
                // left-joined, so a facility without an address still returns, with null address
                // columns. The type description is limited to code_type '37'.
                PBSQL.Open(WebSession.CurrentSession.rtthis, dbcursor_5);
                // Counts stored facilities. Every fetched row is stored with no follow-up select
                // that could reject it, so the count equals the number of rows fetched.
                fac_ctr = (PBLong)new PBInt(0);
                // Same fetch loop as the other cursors: each row is handled while SQLCode is 0,
                // and the first nonzero code ends the loop.
                do
                {
                    select_out = new IPBValue[] {
                        facility_id, facility_name, facility_no, facility_desc, responsible_code, facility_type,
                        house_number, house_suffix, street_name, street_type, locality, postcode,
                        melway_ref, melway_map, gis_x_coord, gis_y_coord, property_no, addr_ctr, key_id,
                    };
                    PBSQL.Fetch(WebSession.CurrentSession.rtthis, dbcursor_5, new DBStatement(new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    }, DBFetchDirection.Next), new PBDataType[] {
                        PBDataType.Long,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.Long,
                        PBDataType.Long,
                    }, select_out);
                    // Nineteen columns mapped by position. Index 5 is the code description from
                    // sr_common_codes, so facility_type receives a description, not a code. Index
                    // 18 is the joined address id and goes into key_id.
                    facility_id = (PBLong)(object)select_out[0];
                    facility_name = (PBString)(object)select_out[1];
                    facility_no = (PBString)(object)select_out[2];
                    facility_desc = (PBString)(object)select_out[3];
                    responsible_code = (PBString)(object)select_out[4];
                    facility_type = (PBString)(object)select_out[5];
                    house_number = (PBString)(object)select_out[6];
                    house_suffix = (PBString)(object)select_out[7];
                    street_name = (PBString)(object)select_out[8];
                    street_type = (PBString)(object)select_out[9];
                    locality = (PBString)(object)select_out[10];
                    postcode = (PBString)(object)select_out[11];
                    melway_ref = (PBString)(object)select_out[12];
                    melway_map = (PBString)(object)select_out[13];
                    gis_x_coord = (PBString)(object)select_out[14];
                    gis_y_coord = (PBString)(object)select_out[15];
                    property_no = (PBString)(object)select_out[16];
                    addr_ctr = (PBLong)(object)select_out[17];
                    key_id = (PBLong)(object)select_out[18];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // Unlike names and addresses, the slot counter moves for every fetched
                        // facility. facility_det is then filled from the row just fetched.
                        fac_ctr++;
                        facility_det.facility_id = facility_id;
                        facility_det.facility_name = facility_name;
                        facility_det.facility_no = facility_no;
                        facility_det.facility_desc = facility_desc;
                        facility_det.facility_type = facility_type;
                        facility_det.address_id = key_id;
                        facility_det.house_number = house_number;
                        facility_det.house_suffix = house_suffix;
                        facility_det.street_name = street_name;
                        facility_det.street_type = street_type;
                        facility_det.locality = locality;
                        facility_det.postcode = postcode;
                        facility_det.melway_ref = melway_ref;
                        facility_det.melway_map = melway_map;
                        facility_det.property_no = property_no;
                        facility_det.gis_x_coord = gis_x_coord;
                        facility_det.gis_y_coord = gis_y_coord;
                        facility_det.address_ctr = addr_ctr;
                        // The officer name is set only when responsible_code is present and found
                        // in sr_responsible. facility_det is reused, so officer_name is cleared
                        // first for each facility.
                        facility_det.officer_name = new PBString("");
                        // The officer name lookup for a facility reuses the shared surname and
                        // given_names variables. Whatever earlier blocks left in them is replaced
                        // only when this select succeeds.
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)responsible_code) | responsible_code == new PBString("")))
                        {
                            officer_name = new PBString("");
                            select_out = new IPBValue[] { surname, given_names };
                            PBSQL.Select(WebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                "select surname,given_names     from sr_responsible    where responsible_code = ",
                                " ",
                            }, new IPBValue[] { responsible_code }), new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            }), new IPBValue[] { responsible_code }, select_out, new PBDataType[] {
                                PBDataType.String,
                                PBDataType.String,
                            }, c__traveller.GetCurrentApplication().sqlca);
                            surname = (PBString)(object)select_out[0];
                            given_names = (PBString)(object)select_out[1];
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                            {
                                if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                                {
                                    surname = new PBString("");
                                }

                                if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                                {
                                    given_names = new PBString("");
                                }

                                // Same join and trim as the other person names. For example,
                                // given_names "Sam" and surname "Roe" give "Sam Roe".
                                officer_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                                facility_det.officer_name = officer_name;
                            }
                        }
                        ((PBArray)request_details_sb.facility_det)[request_details_sb.facility_det.Extend((int)fac_ctr)] = (c__facility_details)(object)PBSystemFunctions.PBClone((PBPowerObject)facility_det);
                    }
                } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                // The cursor is closed after the fetch loop ends, whether it ended on end of data
                // or on an error code.
                PBSQL.Close(WebSession.CurrentSession.rtthis, dbcursor_5);
            }
        }

        // Runs on every path. Pos gives the position of "database" in the message, or 0 when it is
        // absent. The message is the login message, the fixed data-group message, or the login
        // message left unchanged on success.
        db_pos = PBSystemFunctions.Pos(valid_string, new PBString("database"));
        if ((bool)(db_pos == (PBLong)new PBInt(0)))
        {
            // PBSQL.Stop is called on the shared sqlca only when the message does not contain
            // "database". For example, "Inadequate Data Security to view request." contains no
            // "database", so Stop runs.
            PBSQL.Stop(WebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // The same object created at the start is returned, filled as far as the path taken
        // allowed.
        return request_details_sb;
    }
}
