/*
 * Copies one service request and its child rows into a new request under a fresh id, with the new
 * service, request and function codes and the receiving officer passed in. The source header row
 * is read into locals and then reset: open status from sr_status_types, current date and time, a
 * booking date from f_rs_book_date, cleared notification flags and hours, and a count-only check
 * that can mark the copy completed. The header is inserted first, then the language code, UDF
 * values, addresses, facilities, instruction texts, names, map points and links, each read fully
 * through a cursor into arrays before being inserted row by row. In "Q" or "O" mode addresses,
 * instruction texts and names are left out, and the header's address, name and location ids are
 * set to 0. Every insert is committed on its own through the application's sqlca.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the global function f_rs_clone_request, so
/// callers reach it as a function rather than through an instance.
/// </summary>
[PBGroup("f_rs_clone_request", Sybase.PowerBuilder.PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_clone_request : PBFunction_Object
{
    /// <summary>
    /// Runs every section in a fixed order and returns s_req_id at the end; sqlcode is recorded
    /// after each statement, but apart from the fetch loops the flow does not branch on it.
    /// </summary>
    [PBFunction("f_rs_clone_request", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static PBLong f_rs_clone_request(PBLong a_req_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count_only_clone, PBString input_officer)
    {
        // Holds sqlca.SQLCode after each statement; in the fetch loops 0 means a row was read, and
        // any other value (100 when the cursor has no more rows) ends the loop.
        PBLong sqlcode = PBLong.DefaultValue;
        // Id of the source request; the header select, the language select and every cursor filter
        // on it.
        PBLong req_id = PBLong.DefaultValue;
        // Id of the new request; the child-row inserts bind this variable.
        PBLong s_req_id = PBLong.DefaultValue;
        // Same value as s_req_id; the header and language inserts bind this one.
        PBLong new_req_id = PBLong.DefaultValue;
        // Row counter and array index; it is raised before each store, so arrays are filled from
        // index 1.
        PBLong i = PBLong.DefaultValue;
        // Number of rows collected for the current child table, taken from UpperBound of its first
        // array.
        PBLong ll_upper = PBLong.DefaultValue;
        // Never filled; assigning it to part_nos leaves that array empty.
        PBUnboundedLongArray empty_ids = new PBUnboundedLongArray();
        PBUnboundedLongArray link_ids = new PBUnboundedLongArray();
        PBLong link_id = PBLong.DefaultValue;
        // Holds the source header's address id for the inserted request row, and is reused later
        // as the fetch buffer for address and facility rows.
        PBLong address_id = PBLong.DefaultValue;
        PBLong name_id = PBLong.DefaultValue;
        PBLong collect_extras = PBLong.DefaultValue;
        PBLong weeks_to_collect = PBLong.DefaultValue;
        PBLong location_id = PBLong.DefaultValue;
        PBLong taken_hrs = PBLong.DefaultValue;
        PBLong over_hrs = PBLong.DefaultValue;
        PBLong under_hrs = PBLong.DefaultValue;
        PBLong order_no = PBLong.DefaultValue;
        PBLong udf_no = PBLong.DefaultValue;
        // Each group of parallel arrays holds one child table's rows, so the same index addresses
        // the columns of one source row.
        PBUnboundedLongArray order_nos = new PBUnboundedLongArray();
        PBUnboundedLongArray udf_nos = new PBUnboundedLongArray();
        PBUnboundedLongArray address_ids = new PBUnboundedLongArray();
        PBLong part_no = PBLong.DefaultValue;
        PBUnboundedLongArray part_nos = new PBUnboundedLongArray();
        PBLong facility_id = PBLong.DefaultValue;
        PBUnboundedLongArray facility_ids = new PBUnboundedLongArray();
        PBLong rel_no = PBLong.DefaultValue;
        PBUnboundedLongArray rel_nos = new PBUnboundedLongArray();
        PBUnboundedLongArray name_ids = new PBUnboundedLongArray();
        // Starts as the search name "OPEN" and then receives the status code found for it in
        // sr_status_types.
        PBString default_status_code = PBString.DefaultValue;
        PBString new_service = PBString.DefaultValue;
        PBString new_request = PBString.DefaultValue;
        PBString new_function = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString provider_no = PBString.DefaultValue;
        PBString status_code = PBString.DefaultValue;
        PBString comments = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString priority_code = PBString.DefaultValue;
        PBString received_code = PBString.DefaultValue;
        PBString acknowledge_code = PBString.DefaultValue;
        PBString received_by = PBString.DefaultValue;
        PBString from_code = PBString.DefaultValue;
        PBString member_code = PBString.DefaultValue;
        PBString member_notified = PBString.DefaultValue;
        PBString finalised_ind = PBString.DefaultValue;
        PBString serial_no = PBString.DefaultValue;
        PBString provider_notified = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString centre_code = PBString.DefaultValue;
        PBString area_code = PBString.DefaultValue;
        PBString subarea_code = PBString.DefaultValue;
        // Read from the source header, then replaced by the count-only setting of the new request
        // type, and possibly by the function's setting when that function allows an override.
        PBString count_only = PBString.DefaultValue;
        PBString in_time_ind = PBString.DefaultValue;
        PBString escalated_ind = PBString.DefaultValue;
        PBString officer_notified = PBString.DefaultValue;
        PBString refer_no = PBString.DefaultValue;
        PBString booked_ind = PBString.DefaultValue;
        PBString div_code = PBString.DefaultValue;
        PBString dep_code = PBString.DefaultValue;
        PBString sec_cont_ind = PBString.DefaultValue;
        PBString notify_officer = PBString.DefaultValue;
        PBString notify_off_ind = PBString.DefaultValue;
        PBString language_code = PBString.DefaultValue;
        PBString udf_level = PBString.DefaultValue;
        PBUnboundedStringArray udf_levels = new PBUnboundedStringArray();
        PBString udf_type = PBString.DefaultValue;
        PBString data_value = PBString.DefaultValue;
        PBUnboundedStringArray udf_types = new PBUnboundedStringArray();
        PBUnboundedStringArray data_values = new PBUnboundedStringArray();
        PBUnboundedStringArray address_classes = new PBUnboundedStringArray();
        PBString address_type = PBString.DefaultValue;
        PBString address_class = PBString.DefaultValue;
        PBString addr_description = PBString.DefaultValue;
        PBUnboundedStringArray address_types = new PBUnboundedStringArray();
        PBUnboundedStringArray addr_descriptions = new PBUnboundedStringArray();
        PBString part_text = PBString.DefaultValue;
        PBUnboundedStringArray part_texts = new PBUnboundedStringArray();
        PBString name_type = PBString.DefaultValue;
        PBUnboundedStringArray name_types = new PBUnboundedStringArray();
        PBString x_coord_txt = PBString.DefaultValue;
        PBString y_coord_txt = PBString.DefaultValue;
        PBString nearest_addr = PBString.DefaultValue;
        PBString point_desc = PBString.DefaultValue;
        PBUnboundedStringArray x_coord_txts = new PBUnboundedStringArray();
        PBUnboundedStringArray y_coord_txts = new PBUnboundedStringArray();
        PBUnboundedStringArray nearest_addrs = new PBUnboundedStringArray();
        PBUnboundedStringArray point_descs = new PBUnboundedStringArray();
        PBString notify_cust_ind = PBString.DefaultValue;
        // Function-level count-only value and its override flag; fnct_count_only is used only when
        // oride_ind is "Y".
        PBString fnct_count_only = PBString.DefaultValue;
        PBString oride_ind = PBString.DefaultValue;
        // Date part of the computed booking and clock part of the current time; they are combined
        // into booked_date and booked_time.
        PBDate book_date = PBDate.DefaultValue;
        PBTime book_time = PBTime.DefaultValue;
        PBDateTime request_date = PBDateTime.DefaultValue;
        PBDateTime request_time = PBDateTime.DefaultValue;
        PBDateTime booked_date = PBDateTime.DefaultValue;
        PBDateTime booked_time = PBDateTime.DefaultValue;
        PBDateTime date_notified = PBDateTime.DefaultValue;
        PBDateTime status_date = PBDateTime.DefaultValue;
        PBDateTime week_ending = PBDateTime.DefaultValue;
        PBDateTime status_time = PBDateTime.DefaultValue;
        PBDecimal est_length = new PBDecimal(0M, 2);
        PBDecimal est_width = new PBDecimal(0M, 2);
        PBString count_only_clone = PBString.DefaultValue;
        // Replaced at the booking step by a copy of the structure that f_rs_book_date returns.
        c__st_rs_book_dt book_dt = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));

        // Each cursor is created and opened only when its section runs; the address, instruction
        // and name cursors stay null in "Q" or "O" mode.
        DBCursor c_sr_req_udf = null;
        DBCursor c_sr_req_addrs = null;
        DBCursor c_sr_req_facilities = null;
        DBCursor c_sr_req_inst_texts = null;
        DBCursor c_sr_req_names = null;
        DBCursor c_sr_req_points = null;
        DBCursor c_select_sr_request_link = null;
        //********************************************************************
        //
        //  PURPOSE         : Clone a service request.
        //
        //  Arguments :		a_req_id:			request id to clone
        // 					a_service:			service code
        // 					a_request:			request code
        // 					a_function:			function code
        // 					a_count_only_clone:	"Q" or "O" skips addresses, instructions and names
        // 					input_officer:		officer receiving the new request
        //
        //  Returns :  			         	    The request id created.
        //
        //********************************************************************

        req_id = a_req_id;
        // The new codes are held aside because the header select overwrites service_code,
        // request_code and function_code; they are put back after the new id is taken.
        new_service = a_service;
        new_request = a_request;
        new_function = a_function;
        count_only_clone = a_count_only_clone;

        // Select service request details.

        IPBValue[] request_values = new IPBValue[] {
            request_date, request_time, service_code, request_code, provider_no, booked_date, booked_time, status_code, status_date, address_id,
            name_id, collect_extras, week_ending, comments, weeks_to_collect, responsible_code, priority_code, received_code, acknowledge_code, received_by,
            from_code, member_code, member_notified, finalised_ind, serial_no, provider_notified, date_notified, function_code, centre_code, area_code,
            subarea_code, location_id, count_only, in_time_ind, escalated_ind, status_time, officer_notified, refer_no, booked_ind, div_code,
            dep_code, taken_hrs, over_hrs, under_hrs, est_length, est_width, sec_cont_ind, notify_officer, notify_off_ind, notify_cust_ind };
        // One output descriptor per selected column, so the 50 columns of the select line up with
        // the 50 entries of request_values.
        DBOutputVarInfo[] request_outputs = new DBOutputVarInfo[request_values.Length];
        for (int col = 0; col < request_outputs.Length; col++)
        {
            request_outputs[col] = new DBOutputVarInfo(false);
        }
        // request_values, the column list and the PBDataType array must stay in the same order;
        // for example entry 9 is address_id, selected tenth and typed Long, and entries 44 and 45
        // are the two Decimal columns.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] {
                "select request_date,request_time,service_code,request_code,provider_no,   booked_date,booked_time,status_code,status_date,address_id,name_id,   collect_extras,week_ending,comments,weeks_to_collect,responsible_code,   priority_code,received_code,acknowledge_code,received_by,from_code,   member_code,member_notified,finalised_ind,serial_no,provider_notified,   date_notified,function_code,centre_code,area_code,subarea_code,   location_id,count_only,in_time_ind,escalated_ind,status_time,officer_notified,   refer_no,booked_ind,div_code,dep_code,taken_hrs,over_hrs,under_hrs,   est_length,est_width,sec_cont_ind,notify_officer,notify_off_ind,notify_cust_ind     from sr_requests    where request_id = ",
                " " }, new IPBValue[] { req_id }), request_outputs),
            new IPBValue[] { req_id }, request_values,
            new PBDataType[] {
                PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.Long,
                PBDataType.Long, PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Decimal, PBDataType.Decimal, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
            c__traveller.GetCurrentApplication().sqlca);
        // The select returns its results in request_values, so each local is copied back from its
        // position; changing the column order needs the same change here.
        request_date = (PBDateTime)request_values[0];
        request_time = (PBDateTime)request_values[1];
        service_code = (PBString)request_values[2];
        request_code = (PBString)request_values[3];
        provider_no = (PBString)request_values[4];
        booked_date = (PBDateTime)request_values[5];
        booked_time = (PBDateTime)request_values[6];
        status_code = (PBString)request_values[7];
        status_date = (PBDateTime)request_values[8];
        address_id = (PBLong)request_values[9];
        name_id = (PBLong)request_values[10];
        collect_extras = (PBLong)request_values[11];
        week_ending = (PBDateTime)request_values[12];
        comments = (PBString)request_values[13];
        weeks_to_collect = (PBLong)request_values[14];
        responsible_code = (PBString)request_values[15];
        priority_code = (PBString)request_values[16];
        received_code = (PBString)request_values[17];
        acknowledge_code = (PBString)request_values[18];
        received_by = (PBString)request_values[19];
        from_code = (PBString)request_values[20];
        member_code = (PBString)request_values[21];
        member_notified = (PBString)request_values[22];
        finalised_ind = (PBString)request_values[23];
        serial_no = (PBString)request_values[24];
        provider_notified = (PBString)request_values[25];
        date_notified = (PBDateTime)request_values[26];
        function_code = (PBString)request_values[27];
        centre_code = (PBString)request_values[28];
        area_code = (PBString)request_values[29];
        subarea_code = (PBString)request_values[30];
        location_id = (PBLong)request_values[31];
        count_only = (PBString)request_values[32];
        in_time_ind = (PBString)request_values[33];
        escalated_ind = (PBString)request_values[34];
        status_time = (PBDateTime)request_values[35];
        officer_notified = (PBString)request_values[36];
        refer_no = (PBString)request_values[37];
        booked_ind = (PBString)request_values[38];
        div_code = (PBString)request_values[39];
        dep_code = (PBString)request_values[40];
        taken_hrs = (PBLong)request_values[41];
        over_hrs = (PBLong)request_values[42];
        under_hrs = (PBLong)request_values[43];
        est_length = (PBDecimal)request_values[44];
        est_width = (PBDecimal)request_values[45];
        sec_cont_ind = (PBString)request_values[46];
        notify_officer = (PBString)request_values[47];
        notify_off_ind = (PBString)request_values[48];
        notify_cust_ind = (PBString)request_values[49];
        // Records the header select's result; it is overwritten by the next statement that sets
        // sqlcode.
        sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // New request id.

        s_req_id = c__f_rs_set_next_no.f_rs_set_next_no();
        new_req_id = s_req_id;

        // Restores the codes passed in; the status, booking and count-only lookups below and the
        // inserted row all use the new codes, not the source's.
        service_code = new_service;
        request_code = new_request;
        function_code = new_function;

        // Set default status code to "open".

        default_status_code = new PBString("OPEN");

        // Select default open status code from sr_status_types.

        IPBValue[] status_values = new IPBValue[] { default_status_code };
        // Matches on the upper-cased status_name, so a status named "Open" or "open" is found by
        // the search value "OPEN".
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] { "select status_code     from sr_status_types    WHERE Upper (status_name)= ", " " }, new IPBValue[] { default_status_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { default_status_code }, status_values,
            new PBDataType[] { PBDataType.String },
            c__traveller.GetCurrentApplication().sqlca);
        default_status_code = (PBString)status_values[0];
        sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // The copy starts with the open status whatever status the source request had.
        status_code = default_status_code;

        // Reset notification and progress flags.

        member_notified = new PBString("N");
        finalised_ind = new PBString("N");
        in_time_ind = new PBString("Y");
        escalated_ind = new PBString("N");

        // Set current date and time for request date + time.

        status_date = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());
        status_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        request_date = status_date;
        request_time = status_time;

        // Work out the booking date.

        book_dt = (c__st_rs_book_dt)PBSystemFunctions.PBClone((PBPowerObject)c__f_rs_book_date.f_rs_book_date(service_code, request_code, function_code, area_code, status_date));
        // Only the date part of s_book_dt is kept; booked_date becomes that day at midnight and
        // booked_time that day at the current clock time taken from status_time.
        book_date = PBSystemFunctions.Date((PBAny)book_dt.s_book_dt);
        book_time = PBSystemFunctions.Time((PBAny)status_time);
        booked_date = PBSystemFunctions.DateTime((PBAny)book_date);
        booked_time = PBSystemFunctions.DateTime(book_date, book_time);

        // Hours already taken, over or under on the source are not carried into the copy.
        officer_notified = new PBString("N");
        taken_hrs = new PBLong(0);
        over_hrs = new PBLong(0);
        under_hrs = new PBLong(0);

        received_by = input_officer;

        // In "Q" or "O" mode the copy gets no address, name or location; the matching child tables
        // are also skipped further down.
        if ((bool)(count_only_clone == new PBString("Q") | count_only_clone == new PBString("O"))) // Queue or Order mode.
        {
            address_id = new PBLong(0);
            name_id = new PBLong(0);
            location_id = new PBLong(0);
        }
        // Null ids from the source are replaced by 0, so the inserted header row carries 0 rather
        // than null for address, name and location.
        if ((bool)PBSystemFunctions.IsNull((PBAny)address_id))
        {
            address_id = new PBLong(0);
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)name_id))
        {
            name_id = new PBLong(0);
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)location_id))
        {
            location_id = new PBLong(0);
        }

        // Count-only setting of the request type.

        IPBValue[] type_values = new IPBValue[] { count_only };
        // The count-only value comes from the request type of the new service and request codes.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] { "select count_only     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { service_code, request_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { service_code, request_code }, type_values,
            new PBDataType[] { PBDataType.String },
            c__traveller.GetCurrentApplication().sqlca);
        count_only = (PBString)type_values[0];

        // Count-only override of the request function.

        if (!(bool)(PBSystemFunctions.IsNull((PBAny)function_code) | function_code == new PBString("")))
        {
            IPBValue[] fnct_values = new IPBValue[] { fnct_count_only, oride_ind };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] { "select count_only,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { service_code, request_code, function_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { service_code, request_code, function_code }, fnct_values,
                new PBDataType[] { PBDataType.String, PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            fnct_count_only = (PBString)fnct_values[0];
            oride_ind = (PBString)fnct_values[1];
            // Example: request type count_only "N", function count_only "Y"; with oride_ind "Y"
            // the copy becomes count-only, and with any other oride_ind it stays "N".
            if ((bool)(oride_ind == new PBString("Y")))
            {
                count_only = fnct_count_only;
            }
        }

        // Only the exact value "Y" triggers this, replacing the open status looked up above and
        // the "N" finalised flag set earlier.
        if ((bool)(count_only == new PBString("Y")))
        {
            // Set status to completed for count_only requests.

            status_code = new PBString("COMPLETED");
            finalised_ind = new PBString("Y");
            booked_date = request_date;
            // For count-only requests the booked date and time are set from the request date and
            // time, so the booking computed from the request type is replaced and the booked time
            // carries the request time.
            booked_time = request_time;
        }

        // Insert service request details.

        string[] request_parts = new string[52];
        // The statement is built from 52 text fragments placed around 51 bound values: the column
        // list and "VALUES (" first, a separator between each pair of values, and ")" last.
        request_parts[0] = "insert INTO sr_requests    (request_id,   request_date,   request_time,   service_code,   request_code,   provider_no,   booked_date,   booked_time,   status_code,   status_date,   address_id,   name_id,   collect_extras,   week_ending,   comments,   weeks_to_collect,   responsible_code,   priority_code,   received_code,   acknowledge_code,   received_by,   from_code,   member_code,   member_notified,   finalised_ind,   serial_no,   provider_notified,   date_notified,   function_code,   centre_code,   area_code,   subarea_code,   location_id,   count_only,   in_time_ind,   escalated_ind,   status_time,   officer_notified,   refer_no,   booked_ind,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   est_length,   est_width,   sec_cont_ind,   notify_officer,   notify_off_ind,   notify_cust_ind)   VALUES (";
        // Indices 1 to 50 are the 50 separators needed between 51 values.
        for (int col = 1; col < 51; col++)
        {
            request_parts[col] = ",   ";
        }
        request_parts[51] = ")";
        // Values must follow the insert's column list exactly; new_req_id fills request_id, and
        // the remaining 50 values follow the same order as the select.
        IPBValue[] request_row = new IPBValue[] {
            new_req_id, request_date, request_time, service_code, request_code, provider_no, booked_date, booked_time, status_code, status_date,
            address_id, name_id, collect_extras, week_ending, comments, weeks_to_collect, responsible_code, priority_code, received_code, acknowledge_code,
            received_by, from_code, member_code, member_notified, finalised_ind, serial_no, provider_notified, date_notified, function_code, centre_code,
            area_code, subarea_code, location_id, count_only, in_time_ind, escalated_ind, status_time, officer_notified, refer_no, booked_ind,
            div_code, dep_code, taken_hrs, over_hrs, under_hrs, est_length, est_width, sec_cont_ind, notify_officer, notify_off_ind,
            notify_cust_ind };

        // AutoCommit is switched off, the insert runs, it is committed, and AutoCommit is switched
        // back on; every later insert repeats this, so each row is committed separately and rows
        // already inserted stay if a later step fails.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(request_parts, request_row), request_row, c__traveller.GetCurrentApplication().sqlca);
        sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

        // Clone request language code.

        IPBValue[] language_values = new IPBValue[] { language_code };
        // Reads the source request's language code so the copy gets the same one.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] { "select language_code     from sr_req_ufields    where request_id = ", " " }, new IPBValue[] { req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { req_id }, language_values,
            new PBDataType[] { PBDataType.String },
            c__traveller.GetCurrentApplication().sqlca);
        language_code = (PBString)language_values[0];

        // The language row is keyed by new_req_id, which holds the same value as s_req_id.
        IPBValue[] language_row = new IPBValue[] { new_req_id, language_code };
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_ufields    (request_id,language_code)   VALUES (", ",", ")" }, language_row), language_row, c__traveller.GetCurrentApplication().sqlca);
        sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

        // Clone service request udf data.

        c_sr_req_udf = new DBCursor("__DBVARPrefix_c3", new string[] { "   select order_no,udf_level,udf_no,udf_type,data_value    from sr_req_udf    where request_id = ", " " }, new IPBValue[] { req_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_sr_req_udf);

        // i restarts at 0 for this table, and sqlcode is set to 0 so the fetch loop body runs at
        // least once.
        i = new PBLong(0);
        sqlcode = new PBLong(0);
        while ((bool)(sqlcode == new PBLong(0)))
        {
            // The current locals are passed as fetch buffers, and the fetched values are read back
            // from the array by position.
            IPBValue[] udf_values = new IPBValue[] { order_no, udf_level, udf_no, udf_type, data_value };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_sr_req_udf,
                new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String },
                udf_values);
            order_no = (PBLong)udf_values[0];
            udf_level = (PBString)udf_values[1];
            udf_no = (PBLong)udf_values[2];
            udf_type = (PBString)udf_values[3];
            data_value = (PBString)udf_values[4];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A row is stored only when the fetch succeeded; with three source rows, i reaches 1,
            // 2 and 3, then the fourth fetch returns a nonzero code and the loop ends.
            if ((bool)(sqlcode == new PBLong(0)))
            {
                i += new PBLong(1);
                order_nos[order_nos.Extend((int)i)] = order_no;
                udf_levels[udf_levels.Extend((int)i)] = udf_level;
                udf_nos[udf_nos.Extend((int)i)] = udf_no;
                udf_types[udf_types.Extend((int)i)] = udf_type;
                data_values[data_values.Extend((int)i)] = data_value;
            }
        }
        // The cursor is closed before the inserts start, so no insert or commit runs on sqlca
        // while it is open.
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_sr_req_udf);

        // Three collected rows give ll_upper 3, and the loop below inserts indices 1, 2 and 3;
        // with no rows ll_upper is 0 and nothing is inserted.
        ll_upper = PBSystemFunctions.UpperBound((PBAny)order_nos);
        i = new PBLong(0);
        while ((bool)(i < ll_upper))
        {
            i += new PBLong(1);
            order_no = (PBLong)order_nos[(int)i];
            udf_level = (PBString)udf_levels[(int)i];
            udf_no = (PBLong)udf_nos[(int)i];
            udf_type = (PBString)udf_types[(int)i];
            data_value = (PBString)data_values[(int)i];

            // Each copied row keeps every source column except request_id, which becomes the new
            // id.
            IPBValue[] udf_row = new IPBValue[] { s_req_id, order_no, udf_level, udf_no, udf_type, data_value };
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_udf    (request_id,   order_no,   udf_level,   udf_no,   udf_type,   data_value)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, udf_row), udf_row, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }

        // Addresses are copied only outside "Q" and "O" mode, matching the zeroed address id in
        // the header.
        if (!(bool)(count_only_clone == new PBString("Q") | count_only_clone == new PBString("O"))) // Not Queue or Order mode.
        {
            // Clone service request addresses.

            c_sr_req_addrs = new DBCursor("__DBVARPrefix_c4", new string[] { "   select address_id,address_type,address_class,addr_description    from sr_req_addrs    where request_id = ", " " }, new IPBValue[] { req_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, c_sr_req_addrs);

            // The same collect-then-insert pattern as the UDF section, reset for this table.
            i = new PBLong(0);
            sqlcode = new PBLong(0);
            while ((bool)(sqlcode == new PBLong(0)))
            {
                IPBValue[] addr_values = new IPBValue[] { address_id, address_type, address_class, addr_description };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_sr_req_addrs,
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                    new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String },
                    addr_values);
                address_id = (PBLong)addr_values[0];
                address_type = (PBString)addr_values[1];
                address_class = (PBString)addr_values[2];
                addr_description = (PBString)addr_values[3];
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(sqlcode == new PBLong(0)))
                {
                    i += new PBLong(1);
                    address_ids[address_ids.Extend((int)i)] = address_id;
                    address_types[address_types.Extend((int)i)] = address_type;
                    address_classes[address_classes.Extend((int)i)] = address_class;
                    addr_descriptions[addr_descriptions.Extend((int)i)] = addr_description;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, c_sr_req_addrs);

            ll_upper = PBSystemFunctions.UpperBound((PBAny)address_ids);
            i = new PBLong(0);
            while ((bool)(i < ll_upper))
            {
                i += new PBLong(1);
                address_id = (PBLong)address_ids[(int)i];
                address_type = (PBString)address_types[(int)i];
                address_class = (PBString)address_classes[(int)i];
                addr_description = (PBString)addr_descriptions[(int)i];

                // Each address row is keyed by the new id; the address id itself is kept as in the
                // source.
                IPBValue[] addr_row = new IPBValue[] { s_req_id, address_id, address_type, address_class, addr_description };
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_addrs    (request_id,   address_id,   address_type,   address_class,   addr_description)   VALUES (", ",   ", ",   ", ",   ", ",   ", ")" }, addr_row), addr_row, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
            }
        }

        // Clone service request facilities.

        c_sr_req_facilities = new DBCursor("__DBVARPrefix_c6", new string[] { "   select facility_id,rel_no,address_id    from sr_req_facilities    where request_id = ", " " }, new IPBValue[] { req_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_sr_req_facilities);

        i = new PBLong(0);
        sqlcode = new PBLong(0);
        while ((bool)(sqlcode == new PBLong(0)))
        {
            IPBValue[] facility_values = new IPBValue[] { facility_id, rel_no, address_id };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_sr_req_facilities,
                new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long },
                facility_values);
            facility_id = (PBLong)facility_values[0];
            rel_no = (PBLong)facility_values[1];
            address_id = (PBLong)facility_values[2];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(sqlcode == new PBLong(0)))
            {
                i += new PBLong(1);
                facility_ids[facility_ids.Extend((int)i)] = facility_id;
                rel_nos[rel_nos.Extend((int)i)] = rel_no;
                address_ids[address_ids.Extend((int)i)] = address_id;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_sr_req_facilities);

        // The row count is taken from facility_ids, so the loop runs once per fetched facility
        // row.
        ll_upper = PBSystemFunctions.UpperBound((PBAny)facility_ids);
        i = new PBLong(0);
        while ((bool)(i < ll_upper))
        {
            i += new PBLong(1);
            facility_id = (PBLong)facility_ids[(int)i];
            rel_no = (PBLong)rel_nos[(int)i];
            address_id = (PBLong)address_ids[(int)i];

            IPBValue[] facility_row = new IPBValue[] { s_req_id, facility_id, rel_no, address_id };
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_facilities    (request_id,   facility_id,   rel_no,   address_id)   VALUES (", ",   ", ",   ", ",   ", ")" }, facility_row), facility_row, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }

        // Instruction texts and names are copied only outside "Q" and "O" mode, matching the
        // zeroed name id in the header.
        if (!(bool)(count_only_clone == new PBString("Q") | count_only_clone == new PBString("O"))) // Not Queue or Order mode.
        {
            // Clone service request instructions/text.

            c_sr_req_inst_texts = new DBCursor("__DBVARPrefix_c7", new string[] { "   select part_no,part_text    from sr_req_inst_texts    where request_id = ", " " }, new IPBValue[] { req_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, c_sr_req_inst_texts);

            i = new PBLong(0);
            sqlcode = new PBLong(0);
            // part_nos is emptied before it is filled from the cursor.
            part_nos.AssignFrom(empty_ids);
            while ((bool)(sqlcode == new PBLong(0)))
            {
                IPBValue[] text_values = new IPBValue[] { part_no, part_text };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_sr_req_inst_texts,
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                    new PBDataType[] { PBDataType.Long, PBDataType.String },
                    text_values);
                part_no = (PBLong)text_values[0];
                part_text = (PBString)text_values[1];
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(sqlcode == new PBLong(0)))
                {
                    i += new PBLong(1);
                    part_nos[part_nos.Extend((int)i)] = part_no;
                    part_texts[part_texts.Extend((int)i)] = part_text;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, c_sr_req_inst_texts);

            // Each text part is inserted under the new id with its source part number, so the part
            // order is kept.
            ll_upper = PBSystemFunctions.UpperBound((PBAny)part_nos);
            i = new PBLong(0);
            while ((bool)(i < ll_upper))
            {
                i += new PBLong(1);
                part_no = (PBLong)part_nos[(int)i];
                part_text = (PBString)part_texts[(int)i];

                IPBValue[] text_row = new IPBValue[] { s_req_id, part_no, part_text };
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_inst_texts    (request_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")" }, text_row), text_row, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
            }

            // Clone service request names.

            c_sr_req_names = new DBCursor("__DBVARPrefix_c8", new string[] { "   select name_id,name_type    from sr_req_names    where request_id = ", " " }, new IPBValue[] { req_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, c_sr_req_names);

            i = new PBLong(0);
            sqlcode = new PBLong(0);
            while ((bool)(sqlcode == new PBLong(0)))
            {
                IPBValue[] name_values = new IPBValue[] { name_id, name_type };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_sr_req_names,
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                    new PBDataType[] { PBDataType.Long, PBDataType.String },
                    name_values);
                name_id = (PBLong)name_values[0];
                name_type = (PBString)name_values[1];
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(sqlcode == new PBLong(0)))
                {
                    i += new PBLong(1);
                    name_ids[name_ids.Extend((int)i)] = name_id;
                    name_types[name_types.Extend((int)i)] = name_type;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, c_sr_req_names);

            // No names on the source gives ll_upper 0, so no name rows are inserted.
            ll_upper = PBSystemFunctions.UpperBound((PBAny)name_ids);
            i = new PBLong(0);
            while ((bool)(i < ll_upper))
            {
                i += new PBLong(1);
                name_id = (PBLong)name_ids[(int)i];
                name_type = (PBString)name_types[(int)i];

                IPBValue[] name_row = new IPBValue[] { s_req_id, name_id, name_type };
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_names    (request_id,   name_id,   name_type)   VALUES (", ",   ", ",   ", ")" }, name_row), name_row, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
            }
        }

        // Clone service request points.

        c_sr_req_points = new DBCursor("__DBVARPrefix_c9", new string[] { "   select x_coord_txt,y_coord_txt,nearest_addr,point_desc    from sr_req_points    where request_id = ", " " }, new IPBValue[] { req_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_sr_req_points);

        i = new PBLong(0);
        sqlcode = new PBLong(0);
        while ((bool)(sqlcode == new PBLong(0)))
        {
            IPBValue[] point_values = new IPBValue[] { x_coord_txt, y_coord_txt, nearest_addr, point_desc };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_sr_req_points,
                new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                point_values);
            x_coord_txt = (PBString)point_values[0];
            y_coord_txt = (PBString)point_values[1];
            nearest_addr = (PBString)point_values[2];
            point_desc = (PBString)point_values[3];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(sqlcode == new PBLong(0)))
            {
                i += new PBLong(1);
                x_coord_txts[x_coord_txts.Extend((int)i)] = x_coord_txt;
                y_coord_txts[y_coord_txts.Extend((int)i)] = y_coord_txt;
                nearest_addrs[nearest_addrs.Extend((int)i)] = nearest_addr;
                point_descs[point_descs.Extend((int)i)] = point_desc;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_sr_req_points);

        // The row count comes from x_coord_txts, which gets one entry per fetched point.
        ll_upper = PBSystemFunctions.UpperBound((PBAny)x_coord_txts);
        i = new PBLong(0);
        while ((bool)(i < ll_upper))
        {
            i += new PBLong(1);
            x_coord_txt = (PBString)x_coord_txts[(int)i];
            y_coord_txt = (PBString)y_coord_txts[(int)i];
            nearest_addr = (PBString)nearest_addrs[(int)i];
            point_desc = (PBString)point_descs[(int)i];

            IPBValue[] point_row = new IPBValue[] { s_req_id, x_coord_txt, y_coord_txt, nearest_addr, point_desc };
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_points    (request_id,   x_coord_txt,   y_coord_txt,   nearest_addr,   point_desc)   VALUES (", ",   ", ",   ", ",   ", ",   ", ")" }, point_row), point_row, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }

        // Clone service request linked requests.

        c_select_sr_request_link = new DBCursor("__DBVARPrefix_c10", new string[] { "   select link_id    from sr_request_link    where request_id = ", " " }, new IPBValue[] { req_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_select_sr_request_link);

        i = new PBLong(0);
        sqlcode = new PBLong(0);
        part_nos.AssignFrom(empty_ids);
        while ((bool)(sqlcode == new PBLong(0)))
        {
            IPBValue[] link_values = new IPBValue[] { link_id };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_select_sr_request_link,
                new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                new PBDataType[] { PBDataType.Long },
                link_values);
            link_id = (PBLong)link_values[0];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(sqlcode == new PBLong(0)))
            {
                i += new PBLong(1);
                link_ids[link_ids.Extend((int)i)] = link_id;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_select_sr_request_link);

        // One insert per collected link; with no links nothing is inserted.
        ll_upper = PBSystemFunctions.UpperBound((PBAny)link_ids);
        i = new PBLong(0);
        while ((bool)(i < ll_upper))
        {
            i += new PBLong(1);
            link_id = (PBLong)link_ids[(int)i];

            IPBValue[] link_row = new IPBValue[] { s_req_id, link_id };
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_request_link    (request_id,   link_id)   VALUES (", ",   ", ")" }, link_row), link_row, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }

        // The new request id is the function's result.
        return s_req_id;
    }

    public c__f_rs_clone_request()
    {
    }
}
