/*
 * Builds the list of web-input service requests returned to a web client, after checking the
 * supplied user id and password. A failed login returns a one-entry list carrying only the login
 * status and message. On success, a second connection (sqldorsarix) is opened with the same
 * settings as sqlca. A dynamic cursor on that connection reads sr_web_input rows into the
 * d_rs_alloc_list datastore, which serves as an in-memory buffer. When retrieve_type is empty or
 * null, rows from a document-management helper chosen by the DocMgmt setting are appended to the
 * datastore, the rows are sorted by input date, and each row is turned into a c__web_input_details
 * entry with looked-up names, descriptions and composed name and address strings.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

    public partial class c__ws_merit_request : PBNonVisualObject
    {
        [PBFunction(@"ws_get_web_input_list", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__web_input_list ws_get_web_input_list(PBString user_id, PBString password, PBString retrieve_type)
        {
            // Status code from the login check. It is returned to the caller only when the login
            // fails.
            PBLong status_rc = PBLong.DefaultValue;
            PBLong facility_id = PBLong.DefaultValue;
            PBLong name_id = PBLong.DefaultValue;
            PBLong address_id = PBLong.DefaultValue;
            PBLong location_id = PBLong.DefaultValue;
            // Holds the number of the row just inserted while the cursor is read, then serves as
            // the 1-based row counter of the output loop.
            PBLong count = PBLong.DefaultValue;
            PBLong request_id = PBLong.DefaultValue;
            PBLong ix = PBLong.DefaultValue;
            // Row number returned by InsertRow for each entry appended from the
            // document-management list.
            PBLong row = PBLong.DefaultValue;
            // Position of "database" in the login message, read at the end to decide whether sqlca
            // is stopped.
            PBLong db_pos = PBLong.DefaultValue;
            // Login message. On failure it goes to the caller; on success it is only searched for
            // "database" before the connections are stopped.
            PBString message = PBString.DefaultValue;
            PBString ref_no = PBString.DefaultValue;
            PBString req_instr = PBString.DefaultValue;
            PBString desc_issue = PBString.DefaultValue;
            PBString request_type = PBString.DefaultValue;
            PBString data_source = PBString.DefaultValue;
            PBString received_code = PBString.DefaultValue;
            PBString received_by = PBString.DefaultValue;
            PBString centre = PBString.DefaultValue;
            PBString responsible_code = PBString.DefaultValue;
            PBString status_txt = PBString.DefaultValue;
            PBString category = PBString.DefaultValue;
            PBString service = PBString.DefaultValue;
            PBString request_code = PBString.DefaultValue;
            PBString function_code = PBString.DefaultValue;
            PBString priority_code = PBString.DefaultValue;
            PBString email_resp_ind = PBString.DefaultValue;
            PBString email_actn_ind = PBString.DefaultValue;
            PBString waiting_cust = PBString.DefaultValue;
            PBString notify_cust_ind = PBString.DefaultValue;
            PBString pref_title = PBString.DefaultValue;
            PBString given_names = PBString.DefaultValue;
            PBString surname = PBString.DefaultValue;
            PBString daytime_phone = PBString.DefaultValue;
            PBString mobile = PBString.DefaultValue;
            PBString e_mail = PBString.DefaultValue;
            PBString initals = PBString.DefaultValue;
            PBString company = PBString.DefaultValue;
            PBString house_no = PBString.DefaultValue;
            PBString house_no_suffix = PBString.DefaultValue;
            PBString street_name = PBString.DefaultValue;
            PBString type_name = PBString.DefaultValue;
            PBString locality_name = PBString.DefaultValue;
            PBString postcode = PBString.DefaultValue;
            PBString addr_desc = PBString.DefaultValue;
            PBString loc_house_no = PBString.DefaultValue;
            PBString loc_suffix = PBString.DefaultValue;
            PBString loc_street = PBString.DefaultValue;
            PBString loc_str_type = PBString.DefaultValue;
            PBString loc_locality = PBString.DefaultValue;
            PBString loc_desc = PBString.DefaultValue;
            PBString cust_x_coord = PBString.DefaultValue;
            PBString cust_y_coord = PBString.DefaultValue;
            PBString locn_x_coord = PBString.DefaultValue;
            PBString locn_y_coord = PBString.DefaultValue;
            PBString phone = PBString.DefaultValue;
            PBString function_label = PBString.DefaultValue;
            PBString responsible_officer = PBString.DefaultValue;
            PBString priority_name = PBString.DefaultValue;
            PBString how_received = PBString.DefaultValue;
            // Receives the description text for the how-received code during the output loop.
            PBString rc = PBString.DefaultValue;
            PBString customer_name = PBString.DefaultValue;
            PBString customer_address = PBString.DefaultValue;
            PBString location_address = PBString.DefaultValue;
            // DocMgmt setting, upper-cased before it is compared with the known values, so the
            // match does not depend on case.
            PBString ls_doc_mgmt = PBString.DefaultValue;
            PBString ls_sys_option = PBString.DefaultValue;
            // Full SQL text given to the dynamic cursor. It is built in one of two forms,
            // depending on retrieve_type.
            PBString massaged_msg = PBString.DefaultValue;
            PBBoolean validated = PBBoolean.DefaultValue;
            PBDateTime inp_date = PBDateTime.DefaultValue;
            // Datastore that collects rows from both sources so they can be sorted together. It is
            // filled only by InsertRow, never by a retrieve.
            PBDataStore ds = null;
            c__login_result check_login_result = (c__login_result)CreateInstance(typeof(c__login_result));
            // The list returned on every path. Its web_input_det array is filled either with the
            // login error or with one entry per datastore row.
            c__web_input_list web_input_out = (c__web_input_list)CreateInstance(typeof(c__web_input_list));
            // Allocation list from the document-management helper. It stays as created, with an
            // empty detail array, when DocMgmt is NONE or an unrecognised value, and the merge
            // step below is then skipped.
            c__web_input_list web_input_srv_req = (c__web_input_list)CreateInstance(typeof(c__web_input_list));
            // Argument structure for f_rs_get_code_desc. It is reused for two lookups per row, and
            // both fields are set before each call.
            c__st_rs_code_ret st_rs_code_ret = (c__st_rs_code_ret)CreateInstance(typeof(c__st_rs_code_ret));
            c__nvo_dorsarix nvo_dorsarix = null;
            c__nvo_trim nvo_trim = null;
            c__nvo_dataworks nvo_dataworks = null;
            // Second transaction object, used only by the cursor. It is stopped at the end of the
            // success path.
            PBTransaction sqldorsarix = null;
            // Dynamic cursor declared against sqlsa, the dynamic staging area, and read until
            // SQLCode is non-zero.
            DBCursor c1 = null;
            // Stays null in the unfiltered branch, so the cursor is then opened with no bound
            // parameters.
            IPBValue[] sql_params = null;
            // 
            //  Call function to check that the user_id and password
            // 
            check_login_result = (c__login_result)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
            // validated alone chooses between the error return and the data path. The status and
            // message are kept for the error entry and for the later connection check.
            validated = check_login_result.validated;
            status_rc = check_login_result.ws_status;
            message = check_login_result.ws_message;
            // 
            //  If login failed, return with error codes
            // 
            if ((bool)(validated == new PBBoolean(false)))
            {
                ((c__web_input_details)(object)((PBArray)web_input_out.web_input_det)[web_input_out.web_input_det.Extend(1)]).ws_status = status_rc;
                ((c__web_input_details)(object)((PBArray)web_input_out.web_input_det)[web_input_out.web_input_det.Extend(1)]).ws_message = message;
            }
            else
            {
                // 
                //  Active new connection
                // 
                sqldorsarix = (PBTransaction)CreateInstance(typeof(PBTransaction));
                // The cursor runs on its own transaction object, built from the same DBMS,
                // database, server and DBParm as sqlca. Cursor success and end of data must
                // therefore be read from sqldorsarix.SQLCode, not from sqlca.
                sqldorsarix.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
                // The copied settings must match sqlca because the cursor reads tables that sqlca
                // also queries. A mismatch would point the second connection at a different
                // database.
                sqldorsarix.Database = c__traveller.GetCurrentApplication().sqlca.Database;
                sqldorsarix.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
                sqldorsarix.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
                // Connects sqldorsarix. The lookups for responsible code and priority name still
                // go through sqlca, so both connections are in use for the rest of the method.
                PBSQL.Start(PBSession.CurrentSession.rtthis, sqldorsarix, c__traveller.GetCurrentApplication().FreeDBLibraries);
                // 
                //  Get the responsible code of the user
                // 
                IPBValue[] user_values = new IPBValue[] { responsible_officer };
                // Both sides are upper-cased, so a user id passed as "jsmith" matches one stored
                // as "JSMITH". The single output value goes into user_values[0], not into
                // responsible_officer.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[] {
                        "select responsible_code     from sr_responsible    where upper (user_id)= upper (",
                        ")"
                    }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { user_id }, user_values, new PBDataType[] {
                        PBDataType.String
                    }, c__traveller.GetCurrentApplication().sqlca);
                // Select writes into the array, so the result must be copied back before
                // responsible_officer can be bound as the filter parameter further down.
                responsible_officer = (PBString)user_values[0];
                // 
                //  Active new datastore
                // 
                ds = (PBDataStore)CreateInstance(typeof(PBDataStore));
                // Naming the DataObject gives the datastore its column set. Every column name used
                // in the InsertRow and read loops below must exist in d_rs_alloc_list.
                ds.DataObject = new PBString(@"d_rs_alloc_list");
                // The datastore is bound to sqlca, but rows are only inserted here and nothing is
                // written back. ResetUpdate is called before the sort.
                ds.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
                // 
                //  Assume they want all requests if they pass an empty string
                // 
                if ((bool)PBSystemFunctions.IsNull((PBAny)retrieve_type))
                {
                    // A null retrieve_type is turned into "" so that it takes the same path as an
                    // empty string, including the document-management merge that follows the
                    // cursor.
                    retrieve_type = new PBString(@"");
                }
                // "" and any case of "all" (for example "All") give the unfiltered select. Any
                // other value, such as "mine", filters on the user's responsible code. Only ""
                // also adds the document-management rows, so "ALL" returns database rows alone.
                if ((bool)(retrieve_type == new PBString(@"") | PBSystemFunctions.Upper(retrieve_type) == new PBString(@"ALL")))
                {
                    // The 51 selected columns must stay in the same order as fetch_values and the
                    // type list passed to Fetch. Adding or moving a column here without matching
                    // changes there shifts every later value into the wrong variable.
                    massaged_msg = new PBString(@"select request_id, inp_time, ref_no, req_instr, desc_issue, req_type, data_source, received_code, received_by, centre_code, ") + new PBString(@"responsible_code, status_txt, category_txt, service_code, request_code, function_code,priority_code, ") + new PBString(@"email_resp_ind, email_actn_ind, waiting_cust, facility_id, notify_cust_ind, ") + new PBString(@"pref_title,given_names, surname, telephone, work_phone, mobile_no,  e_mail, initals, company, ") + new PBString(@"house_no, house_no_suffix, street_name, type_name,locality_name, postcode, addr_desc, ") + new PBString(@"house_no1, house_no_suffix1, loc_name, loc_type, loc_suburb, loc_no_desc, ") + new PBString(@"cust_x_coord, cust_y_coord, locn_x_coord, locn_y_coord, name_id, address_id,location_id ") + new PBString(@"from sr_web_input order by inp_time desc ");
                }
                else
                {
                    // Same column list as the unfiltered form, plus a ? placeholder for the
                    // responsible code that is bound when the cursor is opened.
                    massaged_msg = new PBString(@"select request_id, inp_time, ref_no, req_instr, desc_issue, req_type, data_source, received_code, received_by, centre_code, ") + new PBString(@"responsible_code, status_txt, category_txt, service_code, request_code, function_code,priority_code, ") + new PBString(@"email_resp_ind, email_actn_ind, waiting_cust, facility_id, notify_cust_ind, ") + new PBString(@"pref_title,given_names, surname, telephone, work_phone, mobile_no,  e_mail, initals, company, ") + new PBString(@"house_no, house_no_suffix, street_name, type_name,locality_name, postcode, addr_desc, ") + new PBString(@"house_no1, house_no_suffix1, loc_name, loc_type, loc_suburb, loc_no_desc, ") + new PBString(@"cust_x_coord, cust_y_coord, locn_x_coord, locn_y_coord, name_id, address_id,location_id ") + new PBString(@"from sr_web_input where responsible_code = ? order by inp_time desc ");
                    // Carries the responsible code looked up for this user. If no sr_responsible
                    // row matched, the filter uses whatever value the lookup left behind.
                    sql_params = new IPBValue[] { responsible_officer };
                }
                // 
                //  Open cursor for select
                // 
                c1 = new DBCursor(@"__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
                // Prepare must run before OpenDynamically3, because the open takes its SQL from
                // sqlsa.
                PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, massaged_msg.Value, sqldorsarix);
                // The statement is prepared on sqldorsarix, so the cursor reads through the
                // second connection.
                PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, c1, new DBStatement(@"__DBVARPrefix_c1"), sql_params);
                // 
                //  Start reading the cursor
                // 
                do
                {
                    // The array is rebuilt on each pass from the current variables. Fetch fills
                    // the array, and the values are then copied back by position: index 25 is
                    // telephone into phone, and index 26 is work_phone into daytime_phone.
                    IPBValue[] fetch_values = new IPBValue[] {
                        request_id,
                        inp_date,
                        ref_no,
                        req_instr,
                        desc_issue,
                        request_type,
                        data_source,
                        received_code,
                        received_by,
                        centre,
                        responsible_code,
                        status_txt,
                        category,
                        service,
                        request_code,
                        function_code,
                        priority_code,
                        email_resp_ind,
                        email_actn_ind,
                        waiting_cust,
                        facility_id,
                        notify_cust_ind,
                        pref_title,
                        given_names,
                        surname,
                        phone,
                        daytime_phone,
                        mobile,
                        e_mail,
                        initals,
                        company,
                        house_no,
                        house_no_suffix,
                        street_name,
                        type_name,
                        locality_name,
                        postcode,
                        addr_desc,
                        loc_house_no,
                        loc_suffix,
                        loc_street,
                        loc_str_type,
                        loc_locality,
                        loc_desc,
                        cust_x_coord,
                        cust_y_coord,
                        locn_x_coord,
                        locn_y_coord,
                        name_id,
                        address_id,
                        location_id
                    };
                    // One output-variable descriptor per fetched value, so the descriptor count
                    // always equals the number of selected columns, 51 here.
                    DBOutputVarInfo[] fetch_info = new DBOutputVarInfo[fetch_values.Length];
                    for (int info_ix = 0; info_ix < fetch_info.Length; info_ix++)
                    {
                        // Each descriptor is created with false, the same setting used for the
                        // single-value selects in this method.
                        fetch_info[info_ix] = new DBOutputVarInfo(false);
                    }
                    // The type list is read by position and must match the select: a Long for
                    // request_id, a DateTime for inp_time, a Long at index 20 for facility_id, and
                    // Longs for the final three ids. All other entries are strings.
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(fetch_info, DBFetchDirection.Next), new PBDataType[] {
                        PBDataType.Long,
                        PBDataType.DateTime,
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
                        PBDataType.Long,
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
                        PBDataType.Long,
                        PBDataType.Long,
                        PBDataType.Long
                    }, fetch_values);
                    // The fetched values live only in fetch_values until they are cast back here.
                    // Without this copy, the variables would keep the values from the previous
                    // pass.
                    request_id = (PBLong)fetch_values[0];
                    inp_date = (PBDateTime)fetch_values[1];
                    ref_no = (PBString)fetch_values[2];
                    req_instr = (PBString)fetch_values[3];
                    desc_issue = (PBString)fetch_values[4];
                    request_type = (PBString)fetch_values[5];
                    data_source = (PBString)fetch_values[6];
                    received_code = (PBString)fetch_values[7];
                    received_by = (PBString)fetch_values[8];
                    centre = (PBString)fetch_values[9];
                    responsible_code = (PBString)fetch_values[10];
                    status_txt = (PBString)fetch_values[11];
                    category = (PBString)fetch_values[12];
                    service = (PBString)fetch_values[13];
                    request_code = (PBString)fetch_values[14];
                    function_code = (PBString)fetch_values[15];
                    priority_code = (PBString)fetch_values[16];
                    email_resp_ind = (PBString)fetch_values[17];
                    email_actn_ind = (PBString)fetch_values[18];
                    waiting_cust = (PBString)fetch_values[19];
                    facility_id = (PBLong)fetch_values[20];
                    notify_cust_ind = (PBString)fetch_values[21];
                    pref_title = (PBString)fetch_values[22];
                    given_names = (PBString)fetch_values[23];
                    surname = (PBString)fetch_values[24];
                    phone = (PBString)fetch_values[25];
                    daytime_phone = (PBString)fetch_values[26];
                    mobile = (PBString)fetch_values[27];
                    e_mail = (PBString)fetch_values[28];
                    initals = (PBString)fetch_values[29];
                    company = (PBString)fetch_values[30];
                    house_no = (PBString)fetch_values[31];
                    house_no_suffix = (PBString)fetch_values[32];
                    street_name = (PBString)fetch_values[33];
                    type_name = (PBString)fetch_values[34];
                    locality_name = (PBString)fetch_values[35];
                    postcode = (PBString)fetch_values[36];
                    addr_desc = (PBString)fetch_values[37];
                    loc_house_no = (PBString)fetch_values[38];
                    loc_suffix = (PBString)fetch_values[39];
                    loc_street = (PBString)fetch_values[40];
                    loc_str_type = (PBString)fetch_values[41];
                    loc_locality = (PBString)fetch_values[42];
                    loc_desc = (PBString)fetch_values[43];
                    cust_x_coord = (PBString)fetch_values[44];
                    cust_y_coord = (PBString)fetch_values[45];
                    locn_x_coord = (PBString)fetch_values[46];
                    locn_y_coord = (PBString)fetch_values[47];
                    name_id = (PBLong)fetch_values[48];
                    address_id = (PBLong)fetch_values[49];
                    location_id = (PBLong)fetch_values[50];
                    // Only a successful fetch (SQLCode 0) adds a row. The final fetch that reaches
                    // end of data, or any failing fetch, leaves a non-zero code, so its leftover
                    // values are not inserted. The do-while then ends on the same check.
                    if ((bool)(sqldorsarix.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // InsertRow(0) appends an empty row at the end and returns its number.
                        // count is then used as the row index for each column write below.
                        count = ds.InsertRow((PBLong)new PBInt(0));
                        ((PBExtObject)ds.Object)[new PBString(@"request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)request_id;
                        ((PBExtObject)ds.Object)[new PBString(@"ref_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)ref_no;
                        ((PBExtObject)ds.Object)[new PBString(@"inp_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)inp_date;
                        ((PBExtObject)ds.Object)[new PBString(@"priority_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)priority_code;
                        ((PBExtObject)ds.Object)[new PBString(@"desc_issue"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)desc_issue;
                        ((PBExtObject)ds.Object)[new PBString(@"req_instr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)req_instr;
                        ((PBExtObject)ds.Object)[new PBString(@"category_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)category;
                        ((PBExtObject)ds.Object)[new PBString(@"service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)service;
                        ((PBExtObject)ds.Object)[new PBString(@"request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)request_code;
                        ((PBExtObject)ds.Object)[new PBString(@"function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)function_code;
                        ((PBExtObject)ds.Object)[new PBString(@"waiting_cust"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)waiting_cust;
                        ((PBExtObject)ds.Object)[new PBString(@"responsible_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)responsible_code;
                        ((PBExtObject)ds.Object)[new PBString(@"received_by"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)received_by;
                        ((PBExtObject)ds.Object)[new PBString(@"received_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)received_code;
                        ((PBExtObject)ds.Object)[new PBString(@"centre_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)centre;
                        ((PBExtObject)ds.Object)[new PBString(@"pref_title"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)pref_title;
                        ((PBExtObject)ds.Object)[new PBString(@"surname"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)surname;
                        ((PBExtObject)ds.Object)[new PBString(@"given_names"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)given_names;
                        ((PBExtObject)ds.Object)[new PBString(@"telephone"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)phone;
                        ((PBExtObject)ds.Object)[new PBString(@"mobile_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)mobile;
                        ((PBExtObject)ds.Object)[new PBString(@"work_phone"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)daytime_phone;
                        ((PBExtObject)ds.Object)[new PBString(@"e_mail"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)e_mail;
                        ((PBExtObject)ds.Object)[new PBString(@"company"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)company;
                        ((PBExtObject)ds.Object)[new PBString(@"status_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)status_txt;
                        ((PBExtObject)ds.Object)[new PBString(@"house_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)house_no;
                        ((PBExtObject)ds.Object)[new PBString(@"house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)house_no_suffix;
                        ((PBExtObject)ds.Object)[new PBString(@"street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)street_name;
                        ((PBExtObject)ds.Object)[new PBString(@"type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)type_name;
                        ((PBExtObject)(object)(PBPowerObject)((PBExtObject)ds.Object)[new PBString(@"locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.False])[new PBString(@"locality_name")] = (PBAny)locality_name;
                        ((PBExtObject)(object)(PBPowerObject)((PBExtObject)ds.Object)[new PBString(@"postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.False])[new PBString(@"postcode")] = (PBAny)postcode;
                        ((PBExtObject)ds.Object)[new PBString(@"addr_desc"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)addr_desc;
                        ((PBExtObject)ds.Object)[new PBString(@"house_no1"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)loc_house_no;
                        ((PBExtObject)ds.Object)[new PBString(@"house_no_suffix1"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)loc_suffix;
                        ((PBExtObject)ds.Object)[new PBString(@"loc_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)loc_street;
                        ((PBExtObject)ds.Object)[new PBString(@"loc_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)loc_str_type;
                        ((PBExtObject)ds.Object)[new PBString(@"loc_suburb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)loc_locality;
                        ((PBExtObject)ds.Object)[new PBString(@"loc_no_desc"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)loc_desc;
                        ((PBExtObject)ds.Object)[new PBString(@"locn_x_coord"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)locn_x_coord;
                        ((PBExtObject)ds.Object)[new PBString(@"locn_y_coord"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count })] = (PBAny)locn_y_coord;
                    }
                } while ((bool)(sqldorsarix.SQLCode == (PBLong)new PBInt(0)));
                // The cursor is closed after the loop ends, whether the loop stopped at end of
                // data or on an error code.
                PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
                // 
                //  Allocate requests held in document management
                // 
                if ((bool)(retrieve_type == new PBString(@"")))
                {
                    // Get INI file options
                    ls_doc_mgmt = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"DocMgmt"), new PBString(@"System"), new PBString(@"None"));
                    // NONE, in any case, skips the helper objects entirely, and web_input_srv_req
                    // keeps its empty detail array.
                    if ((bool)(PBSystemFunctions.Upper(ls_doc_mgmt) != new PBString(@"NONE")))
                    {
                        // Upper-casing once here lets the comparisons below use upper-case
                        // literals. For example, "TrimContext6" still matches its branch.
                        ls_doc_mgmt = PBSystemFunctions.Upper(ls_doc_mgmt);
                        // Each recognised DocMgmt value creates its own helper object, and every
                        // helper is called with the user id to return a c__web_input_list of
                        // allocation entries.
                        if ((bool)(ls_doc_mgmt == new PBString(@"DORSARIX")))
                        {
                            // 
                            //  Create an instance of Dorsarix
                            // 
                            nvo_dorsarix = (c__nvo_dorsarix)CreateInstance(typeof(c__nvo_dorsarix));
                            //  call the function to get the data
                            web_input_srv_req = (c__web_input_list)(object)PBSystemFunctions.PBClone((PBPowerObject)nvo_dorsarix.of_get_allocation_list(user_id));
                        }
                        else
                        {
                            // Two spellings of the setting lead to the same helper object and
                            // call.
                            if ((bool)(ls_doc_mgmt == new PBString(@"TRIMCONTEXT")) || (bool)(ls_doc_mgmt == new PBString(@"TRIMCONTEXT6")))
                            {
                                // 
                                //  Create an instance of Trim
                                // 
                                nvo_trim = (c__nvo_trim)CreateInstance(typeof(c__nvo_trim));
                                //  call the function to get the data
                                web_input_srv_req = (c__web_input_list)(object)PBSystemFunctions.PBClone((PBPowerObject)nvo_trim.of_get_allocation_list(user_id));
                            }
                            else
                            {
                                // A DocMgmt value that matches none of the known strings falls
                                // through every branch, and no helper is called.
                                if ((bool)(ls_doc_mgmt == new PBString(@"DATAWORKS")))
                                {
                                    // 
                                    //  Create an instance of Dataworks
                                    // 
                                    ls_sys_option = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"DocMgmt"), new PBString(@"DataworksAllocateQuery"), new PBString(@"Talvovex"));
                                    // ls_sys_option chooses between the helper's two list
                                    // functions. Its comparison is also case-insensitive.
                                    nvo_dataworks = (c__nvo_dataworks)CreateInstance(typeof(c__nvo_dataworks));
                                    //  call the function to get the data
                                    if ((bool)(PBSystemFunctions.Upper(ls_sys_option) == new PBString(@"TALVOVEX")))
                                    {
                                        // Used when the DataworksAllocateQuery option upper-cases
                                        // to TALVOVEX.
                                        web_input_srv_req = (c__web_input_list)(object)PBSystemFunctions.PBClone((PBPowerObject)nvo_dataworks.of_get_allocation_list(user_id));
                                    }
                                    else
                                    {
                                        // Any other option value, including an empty one, selects
                                        // the valsadex list function.
                                        web_input_srv_req = (c__web_input_list)(object)PBSystemFunctions.PBClone((PBPowerObject)nvo_dataworks.of_get_allocation_list_valsadex(user_id));
                                    }
                                }
                            }
                        }
                    }
                    // The merge runs only when the helper returned at least one entry. UpperBound
                    // is 0 for an empty detail array.
                    if ((bool)(PBSystemFunctions.UpperBound((PBAny)web_input_srv_req.web_input_det) > (PBLong)new PBInt(0)))
                    {
                        // 
                        //  Allocate requests stored in database
                        // 
                        for (ix = (PBLong)new PBInt(1); (bool)(ix <= PBSystemFunctions.UpperBound((PBAny)web_input_srv_req.web_input_det)); ix += (PBLong)1)
                        {
                            // Each helper entry is copied into a new datastore row, so that it is
                            // sorted together with the database rows.
                            c__web_input_details srv_det = (c__web_input_details)(object)((PBArray)web_input_srv_req.web_input_det)[ix];
                            // Helper fields are renamed to datastore columns. req_inst goes to
                            // req_instr, email_address to e_mail, cust_house to house_no, and
                            // how_received to received_code. inp_date passes through DateTime() to
                            // match the datastore column type.
                            row = ds.InsertRow((PBLong)new PBInt(0));
                            ((PBExtObject)ds.Object)[new PBString(@"request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.request_id;
                            ((PBExtObject)ds.Object)[new PBString(@"ref_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.ref_no;
                            ((PBExtObject)ds.Object)[new PBString(@"desc_issue"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.desc_issue;
                            ((PBExtObject)ds.Object)[new PBString(@"inp_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)PBSystemFunctions.DateTime((PBAny)srv_det.inp_date);
                            ((PBExtObject)ds.Object)[new PBString(@"priority_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.priority_code;
                            ((PBExtObject)ds.Object)[new PBString(@"req_instr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.req_inst;
                            ((PBExtObject)ds.Object)[new PBString(@"company"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.company;
                            ((PBExtObject)ds.Object)[new PBString(@"surname"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.surname;
                            ((PBExtObject)ds.Object)[new PBString(@"given_names"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.given_names;
                            ((PBExtObject)ds.Object)[new PBString(@"pref_title"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.pref_title;
                            ((PBExtObject)ds.Object)[new PBString(@"e_mail"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.email_address;
                            ((PBExtObject)ds.Object)[new PBString(@"telephone"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.telephone;
                            ((PBExtObject)ds.Object)[new PBString(@"mobile_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.mobile_no;
                            ((PBExtObject)ds.Object)[new PBString(@"addr_desc"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.address_desc;
                            ((PBExtObject)ds.Object)[new PBString(@"house_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.cust_house;
                            ((PBExtObject)ds.Object)[new PBString(@"house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.cust_suffix;
                            ((PBExtObject)ds.Object)[new PBString(@"street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.street_name;
                            ((PBExtObject)ds.Object)[new PBString(@"type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.type_name;
                            ((PBExtObject)ds.Object)[new PBString(@"locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.locality_name;
                            ((PBExtObject)ds.Object)[new PBString(@"postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.postcode;
                            ((PBExtObject)ds.Object)[new PBString(@"house_no1"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.loc_house_no;
                            ((PBExtObject)ds.Object)[new PBString(@"house_no_suffix1"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.loc_suffix;
                            ((PBExtObject)ds.Object)[new PBString(@"loc_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.loc_street;
                            ((PBExtObject)ds.Object)[new PBString(@"loc_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.loc_str_type;
                            ((PBExtObject)ds.Object)[new PBString(@"loc_suburb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.loc_locality;
                            ((PBExtObject)ds.Object)[new PBString(@"received_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)srv_det.how_received;
                        }
                    }
                }
                // 
                //  Sort by date ascending, so oldest requests are allocated first
                // 
                ds.ResetUpdate();
                // The cursor read rows newest first. Sorting the merged datastore ascending
                // interleaves the helper entries by date: database rows dated the 3rd and 1st,
                // plus a helper row dated the 2nd, come out as 1st, 2nd, 3rd.
                ds.SetSort(new PBString(@"inp_date asc"));
                ds.Sort();
                // 
                //  Update the web_input_det array to be returned
                // 
                if ((bool)(ds.RowCount() > (PBLong)new PBInt(0)))
                {
                    // Row numbers start at 1 and RowCount is checked on each pass. With zero rows
                    // the enclosing test skips the loop, and the returned list is empty.
                    for (count = (PBLong)new PBInt(1); (bool)(count <= ds.RowCount()); count += (PBLong)1)
                    {
                        // The detail array is extended to count entries, and out_det refers to the
                        // entry being filled for this row.
                        c__web_input_details out_det = (c__web_input_details)(object)((PBArray)web_input_out.web_input_det)[web_input_out.web_input_det.Extend((int)count)];
                        out_det.request_id = (PBLong)((PBExtObject)ds.Object)[new PBString(@"request_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.ref_no = (PBString)((PBExtObject)ds.Object)[new PBString(@"ref_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.inp_date = (PBDateTime)((PBExtObject)ds.Object)[new PBString(@"inp_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.priority_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"priority_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.desc_issue = (PBString)((PBExtObject)ds.Object)[new PBString(@"desc_issue"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.req_inst = (PBString)((PBExtObject)ds.Object)[new PBString(@"req_instr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.category = (PBString)((PBExtObject)ds.Object)[new PBString(@"category_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.service_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.request_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.function_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.waiting_cust = (PBString)((PBExtObject)ds.Object)[new PBString(@"waiting_cust"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // The three codes are read again into locals so they can be passed to the
                        // SRF description lookup below.
                        service = (PBString)((PBExtObject)ds.Object)[new PBString(@"service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        request_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        function_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // f_rs_get_srf_desc turns the service, request and function codes into a
                        // single label for srf_name.
                        function_label = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service, request_code, function_code);
                        out_det.srf_name = function_label;
                        responsible_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"responsible_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // responsible_officer is reused here. It held the user's own code for the
                        // filter and now receives the officer name for this row's
                        // responsible_code. The cursor parameter was already bound at open, so
                        // reusing it does not change the filter.
                        responsible_officer = c__f_rs_get_officer_name.f_rs_get_officer_name(responsible_code);
                        out_det.responsible_officer = responsible_officer;
                        // The received_by column holds a code, which is read into received_code
                        // and then converted to an officer name.
                        received_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"received_by"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        received_by = c__f_rs_get_officer_name.f_rs_get_officer_name(received_code);
                        out_det.received_by = received_by;
                        priority_code = (PBString)((PBExtObject)ds.Object)[new PBString(@"priority_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // The select writes into priority_values, so the result is copied back
                        // below. An unmatched code gives an empty priority_name.
                        IPBValue[] priority_values = new IPBValue[] { new PBString(@"") };
                        // The row's priority code is bound into the where clause, and the single
                        // column comes back through priority_values on sqlca.
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[] {
                                "select priority_name     from sr_priority_codes    where priority_code = ",
                                " "
                            }, new IPBValue[] { priority_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                            new IPBValue[] { priority_code }, priority_values, new PBDataType[] {
                                PBDataType.String
                            }, c__traveller.GetCurrentApplication().sqlca);
                        priority_name = (PBString)priority_values[0];
                        out_det.priority_name = priority_name;
                        // The how-received code is read from the how_received column and used as
                        // the key for code table 40.
                        how_received = (PBString)((PBExtObject)ds.Object)[new PBString(@"how_received"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // s_code_no picks the code table and s_key1 the key within it. The
                        // description returned for table 40 becomes out_det.how_received.
                        st_rs_code_ret.s_code_no = new PBInt(40);
                        st_rs_code_ret.s_key1 = how_received;
                        rc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
                        out_det.how_received = rc;
                        centre = (PBString)((PBExtObject)ds.Object)[new PBString(@"centre_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // The same structure is reused for table 41 keyed by centre. Both fields
                        // are overwritten, so no value from the previous lookup carries over.
                        st_rs_code_ret.s_code_no = new PBInt(41);
                        st_rs_code_ret.s_key1 = centre;
                        // The centre description is held in received_by only briefly. The officer
                        // name stored there earlier has already been copied into out_det.
                        received_by = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
                        out_det.centre = received_by;
                        // The stored status text is passed through unchanged. The derived status
                        // below is a separate field.
                        out_det.status_txt = (PBString)((PBExtObject)ds.Object)[new PBString(@"status_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // waiting_cust decides the derived status. A null is first turned into "",
                        // so null, "" and "N" all count as not waiting.
                        waiting_cust = (PBString)((PBExtObject)ds.Object)[new PBString(@"waiting_cust"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)waiting_cust))
                        {
                            waiting_cust = new PBString(@"");
                        }
                        // Example: waiting_cust "N" with service "WAT" gives Open, and with a null
                        // service it gives Uncategorised. Any other value, such as "Y", gives
                        // Waiting Customer whatever the service is.
                        if ((bool)(waiting_cust == new PBString(@"") | waiting_cust == new PBString(@"N")))
                        {
                            // Both a null and an empty service code count as uncategorised.
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)service) | service == new PBString(@"")))
                            {
                                out_det.status = new PBString(@"Uncategorised");
                            }
                            else
                            {
                                out_det.status = new PBString(@"Open");
                            }
                        }
                        else
                        {
                            out_det.status = new PBString(@"Waiting Customer");
                        }
                        // The name parts are read into locals and cleared of nulls before they are
                        // joined. A null in a PowerBuilder concatenation makes the whole result
                        // null.
                        pref_title = (PBString)((PBExtObject)ds.Object)[new PBString(@"pref_title"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        surname = (PBString)((PBExtObject)ds.Object)[new PBString(@"surname"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        given_names = (PBString)((PBExtObject)ds.Object)[new PBString(@"given_names"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)pref_title))
                        {
                            pref_title = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                        {
                            surname = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                        {
                            given_names = new PBString(@"");
                        }
                        // Trim removes only outer spaces. Title "", given "Ann", surname "Lee"
                        // gives "Ann Lee", but title "Mr" with no given names gives "Mr  Lee",
                        // with two spaces inside.
                        customer_name = PBSystemFunctions.Trim(pref_title + new PBString(@" ") + given_names + new PBString(@" ") + surname);
                        // The name fields are copied from the datastore again, not from the
                        // locals, so nulls stay null in these output fields and only customer_name
                        // uses the "" replacements.
                        out_det.pref_title = (PBString)((PBExtObject)ds.Object)[new PBString(@"pref_title"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.surname = (PBString)((PBExtObject)ds.Object)[new PBString(@"surname"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.given_names = (PBString)((PBExtObject)ds.Object)[new PBString(@"given_names"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.telephone = (PBString)((PBExtObject)ds.Object)[new PBString(@"telephone"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.mobile_no = (PBString)((PBExtObject)ds.Object)[new PBString(@"mobile_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.work_phone = (PBString)((PBExtObject)ds.Object)[new PBString(@"work_phone"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.email_address = (PBString)((PBExtObject)ds.Object)[new PBString(@"e_mail"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.company = (PBString)((PBExtObject)ds.Object)[new PBString(@"company"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.customer_name = customer_name;
                        // The customer address parts are read into locals and copied to the output
                        // before the null replacement below, so out_det keeps any nulls exactly as
                        // stored.
                        house_no = (PBString)((PBExtObject)ds.Object)[new PBString(@"house_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        house_no_suffix = (PBString)((PBExtObject)ds.Object)[new PBString(@"house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        street_name = (PBString)((PBExtObject)ds.Object)[new PBString(@"street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        type_name = (PBString)((PBExtObject)ds.Object)[new PBString(@"type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        locality_name = (PBString)((PBExtObject)(object)(PBPowerObject)((PBExtObject)ds.Object)[new PBString(@"locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.False])[new PBString(@"locality_name"), PBBoolean.True];
                        postcode = (PBString)((PBExtObject)(object)(PBPowerObject)((PBExtObject)ds.Object)[new PBString(@"postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.False])[new PBString(@"postcode"), PBBoolean.True];
                        addr_desc = (PBString)((PBExtObject)ds.Object)[new PBString(@"addr_desc"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // These output fields receive the raw column values, which may be null.
                        // The composed customer_address below is built from the cleaned locals.
                        out_det.cust_house = house_no;
                        out_det.cust_suffix = house_no_suffix;
                        out_det.street_name = street_name;
                        out_det.type_name = type_name;
                        out_det.locality_name = locality_name;
                        out_det.postcode = postcode;
                        out_det.address_desc = addr_desc;
                        // Each address part is turned from null into "" so that the concatenation
                        // below still yields a string when some parts are missing.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)house_no))
                        {
                            house_no = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)house_no_suffix))
                        {
                            house_no_suffix = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)street_name))
                        {
                            street_name = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)type_name))
                        {
                            type_name = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)locality_name))
                        {
                            locality_name = new PBString(@"");
                        }
                        if (!(bool)(PBSystemFunctions.IsNull((PBAny)house_no_suffix) | house_no_suffix == new PBString(@"")))
                        {
                            house_no = house_no_suffix;
                        }
                        // House "5", street "Main", type "St" and locality "" give "5 Main St "
                        // before Trim and "5 Main St" after it. A missing middle part leaves a
                        // double space inside the string.
                        customer_address = PBSystemFunctions.Trim(house_no + new PBString(@" ") + street_name + new PBString(@" ") + type_name + new PBString(@" ") + locality_name);
                        out_det.customer_address = customer_address;
                        // The location parts are taken from the datastore row.
                        loc_house_no = (PBString)((PBExtObject)ds.Object)[new PBString(@"house_no1"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        loc_suffix = (PBString)((PBExtObject)ds.Object)[new PBString(@"house_no_suffix1"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        loc_street = (PBString)((PBExtObject)ds.Object)[new PBString(@"loc_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        loc_str_type = (PBString)((PBExtObject)ds.Object)[new PBString(@"loc_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        loc_locality = (PBString)((PBExtObject)ds.Object)[new PBString(@"loc_suburb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        loc_desc = (PBString)((PBExtObject)ds.Object)[new PBString(@"loc_no_desc"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        // The location parts get the same null-to-"" treatment as the customer
                        // address before they are joined.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)loc_house_no))
                        {
                            loc_house_no = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)loc_suffix))
                        {
                            loc_suffix = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)loc_street))
                        {
                            loc_street = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)loc_str_type))
                        {
                            loc_str_type = new PBString(@"");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)loc_locality))
                        {
                            loc_locality = new PBString(@"");
                        }
                        if ((bool)(loc_suffix != new PBString(@"")))
                        {
                            loc_house_no = loc_suffix;
                        }
                        // Built in the same way as customer_address. House "7", street "High",
                        // type "Rd" and locality "Town" give "7 High Rd Town".
                        location_address = PBSystemFunctions.Trim(loc_house_no + new PBString(@" ") + loc_street + new PBString(@" ") + loc_str_type + new PBString(@" ") + loc_locality);
                        out_det.location_address = location_address;
                        // The location coordinates are passed through from the datastore as
                        // strings. Database rows carry them from the cursor, and helper rows leave
                        // them unset.
                        out_det.locn_x_coord = (PBString)((PBExtObject)ds.Object)[new PBString(@"locn_x_coord"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                        out_det.locn_y_coord = (PBString)((PBExtObject)ds.Object)[new PBString(@"locn_y_coord"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { count }), PBBoolean.True];
                    }
                }
                // The sqlca connection is stopped only when the login message does not contain
                // "database". Pos is case-sensitive, so "Database" does not count as a match.
                // sqldorsarix is stopped after this check.
                db_pos = PBSystemFunctions.Pos(message, new PBString(@"database"));
                if ((bool)(db_pos == (PBLong)new PBInt(0)))
                {
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                // The cursor connection is stopped on every successful path, after the conditional
                // stop of sqlca, whatever the login message says.
                PBSQL.Stop(PBSession.CurrentSession.rtthis, sqldorsarix);
            }
            // On a failed login the list holds only the status and message entry. Otherwise it
            // holds one entry per sorted datastore row, and is empty when no rows were found.
            return web_input_out;
        }
    }
