/*
 * Builds a summary record for one name id: the person's contact details, their requests, active
 * user-defined fields, name notes, linked addresses with road and area descriptions, and several
 * related counts. The single static method reads the name row first, and only when that select
 * succeeds does it fill in everything else; otherwise it returns a record whose name_id is 0.
 * Requests are fetched through a dynamic cursor into parallel arrays, and a second pass turns each
 * stored row into a request header using helper lookup functions. The UDF and address loops split
 * their work between the application's sqlca and a private transaction, sqlca1, which keeps the
 * selects inside a loop from overwriting the SQLCode that the loop tests to decide when to stop.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

[PBGroupAttribute("f_rs_show_name_sum", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public  class c__f_rs_show_name_sum: PBFunction_Object {
    [PBFunctionAttribute("f_rs_show_name_sum", PBModifier.None, PBFunctionType.Function)]
    public static c__st_rs_name_out f_rs_show_name_sum(PBLong a_name_id, PBLong a_req_max) {
        PBLong l_cnt = PBLong.DefaultValue;
        PBLong l_cnt_note = PBLong.DefaultValue;
        PBLong l_addr_id = PBLong.DefaultValue;
        // l_req_id and the other *_arr arrays below are parallel: index n in each holds a column
        // from the n-th fetched request row, all filled with the same ll_cnt in the first request
        // loop.
        PBUnboundedLongArray l_req_id = new PBUnboundedLongArray();
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong ll_max = PBLong.DefaultValue;
        PBUnboundedLongArray ll_addr_id = new PBUnboundedLongArray();
        PBLong l_request_id = PBLong.DefaultValue;
        PBLong ll_min = PBLong.DefaultValue;
        PBLong l_first_addr_id = PBLong.DefaultValue;
        PBLong l_name_ctr = PBLong.DefaultValue;
        PBLong ll_cnt_tenant = PBLong.DefaultValue;
        PBLong ll_cnt_rte = PBLong.DefaultValue;
        PBLong l_udf_no = PBLong.DefaultValue;
        PBLong l_udf_order = PBLong.DefaultValue;
        PBLong l_note_id = PBLong.DefaultValue;
        PBLong l_name_addr_id = PBLong.DefaultValue;
        PBLong l_cnt_addr = PBLong.DefaultValue;
        PBLong ll_house_no = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_cust_reforward_cnt = PBLong.DefaultValue;
        PBLong l_cnt_req = PBLong.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_responsible = PBString.DefaultValue;
        PBUnboundedStringArray ls_officer_code = new PBUnboundedStringArray();
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_fax_no = PBString.DefaultValue;
        PBString ls_property_no = PBString.DefaultValue;
        PBString ls_sys_property = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_email_address = PBString.DefaultValue;
        PBString ls_initial = PBString.DefaultValue;
        PBString ls_mobile_no = PBString.DefaultValue;
        PBString ls_pref_title = PBString.DefaultValue;
        PBString ls_work_no = PBString.DefaultValue;
        PBUnboundedStringArray ls_finalised_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_intime_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_escalated_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_name_type_arr = new PBUnboundedStringArray();
        PBString ls_phone_no = PBString.DefaultValue;
        PBString ls_company_name = PBString.DefaultValue;
        PBUnboundedStringArray ls_service_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_request_arr = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_function_arr = new PBUnboundedStringArray();
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBUnboundedStringArray ls_status_arr = new PBUnboundedStringArray();
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_intime_ind = PBString.DefaultValue;
        PBString ls_escalated_ind = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_udf_name = PBString.DefaultValue;
        PBString ls_udf_data = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBString ls_set_by = PBString.DefaultValue;
        PBString ls_active_ind = PBString.DefaultValue;
        PBString ls_status_name = PBString.DefaultValue;
        PBString ls_addr_type_txt = PBString.DefaultValue;
        PBString ls_addr_type = PBString.DefaultValue;
        PBUnboundedStringArray ls_addr_types = new PBUnboundedStringArray();
        PBString ls_house_no = PBString.DefaultValue;
        PBString ls_house_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_type_name = PBString.DefaultValue;
        PBString ls_locality_name = PBString.DefaultValue;
        PBString ls_post_code = PBString.DefaultValue;
        PBString ls_locality_post_code = PBString.DefaultValue;
        PBString ls_street_code = PBString.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        PBString ls_locality_code = PBString.DefaultValue;
        PBString ls_road_type_code = PBString.DefaultValue;
        PBString ls_road_resp_code = PBString.DefaultValue;
        PBString ls_group_code = PBString.DefaultValue;
        PBString ls_road_resp = PBString.DefaultValue;
        PBString ls_road_type = PBString.DefaultValue;
        PBString ls_area_group = PBString.DefaultValue;
        PBString ls_given_name = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_name_id = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBTime lt_req_tm = PBTime.DefaultValue;
        PBDate ld_req_dtm = PBDate.DefaultValue;
        PBUnboundedDateTimeArray ldt_req_date_arr = new PBUnboundedDateTimeArray();
        PBUnboundedDateTimeArray ldt_req_time_arr = new PBUnboundedDateTimeArray();
        PBUnboundedDateTimeArray ldt_booked_date_arr = new PBUnboundedDateTimeArray();
        PBUnboundedDateTimeArray ldt_booked_time_arr = new PBUnboundedDateTimeArray();
        PBUnboundedDateTimeArray ldt_status_date_arr = new PBUnboundedDateTimeArray();
        PBUnboundedDateTimeArray ldt_status_time_arr = new PBUnboundedDateTimeArray();
        PBDateTime ldt_req_dtm = PBDateTime.DefaultValue;
        PBDateTime ldt_req_tm = PBDateTime.DefaultValue;
        PBDateTime ldt_booked_dtm = PBDateTime.DefaultValue;
        PBDateTime ldt_booked_tm = PBDateTime.DefaultValue;
        PBDateTime ldt_status_dtm = PBDateTime.DefaultValue;
        PBDateTime ldt_status_tm = PBDateTime.DefaultValue;
        PBDateTime ldt_req_date_time = PBDateTime.DefaultValue;
        PBDateTime ldt_set_dtm = PBDateTime.DefaultValue;
        PBDateTime ldt_from_date = PBDateTime.DefaultValue;
        PBDateTime ldt_to_date = PBDateTime.DefaultValue;
        // The result record; every field set below goes into this instance, and it is returned
        // whether or not the name was found.
        c__st_rs_name_out lst_rs_name = (c__st_rs_name_out)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_name_out));
        // Reused key holder for f_rs_get_code_desc; its s_code_no and s_key1 are overwritten
        // before each of the three lookups per address.
        c__st_rs_code_ret lst_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        // A second transaction object, separate from the application's sqlca, so that a cursor on
        // one can keep its SQLCode while statements run on the other.
        PBTransaction sqlca1 = null;
        DBCursor sr_c8 = null;
        DBCursor sr_c1 = null;
        DBCursor sr_c3 = null;
        DBCursor sr_c2 = null;
        DBCursor sr_c5 = null;
        IPBValue[] lv_out = null;
        // ll_min carries the requested name id into the name selects and into the text of the
        // dynamic request SQL.
        ll_min = a_name_id;
        // sqlca1 takes DBMS, database, server and DBParm from the application's sqlca, so it
        // points at the same database through its own connection.
        sqlca1 = (PBTransaction)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBTransaction));
        sqlca1.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        sqlca1.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        sqlca1.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        sqlca1.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        // Connects sqlca1. It is disconnected just before the function returns.
        global::Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca1, c__traveller.GetCurrentApplication().FreeDBLibraries);
        lv_out = new IPBValue[] {(IPBValue)(object)ls_sys_property};
        global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select sys_property 
    from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_sys_property = (PBString)(object)lv_out[0];
        l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Reads the contact columns of the name row into locals; the SQLCode of this select
        // decides whether the rest of the summary is built at all.
        lv_out = new IPBValue[] {(IPBValue)(object)ls_surname, (IPBValue)(object)ls_given_names, (IPBValue)(object)ls_initial, (IPBValue)(object)ls_pref_title, (IPBValue)(object)ls_phone_no, (IPBValue)(object)ls_work_no, (IPBValue)(object)ls_mobile_no, (IPBValue)(object)ls_fax_no, (IPBValue)(object)ls_email_address, (IPBValue)(object)ls_company_name, (IPBValue)(object)ls_responsible, (IPBValue)(object)l_name_ctr};
        global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select surname,given_names,initials,pref_title,telephone,work_phone, 
  mobile_no,fax_no,email_address,company_name,responsible_code,name_ctr 
    from sr_new_name 
   where name_id = ", @" "}, new IPBValue[] {(IPBValue)(object)ll_min}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ll_min}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
        ls_surname = (PBString)(object)lv_out[0];
        ls_given_names = (PBString)(object)lv_out[1];
        ls_initial = (PBString)(object)lv_out[2];
        ls_pref_title = (PBString)(object)lv_out[3];
        ls_phone_no = (PBString)(object)lv_out[4];
        ls_work_no = (PBString)(object)lv_out[5];
        ls_mobile_no = (PBString)(object)lv_out[6];
        ls_fax_no = (PBString)(object)lv_out[7];
        ls_email_address = (PBString)(object)lv_out[8];
        ls_company_name = (PBString)(object)lv_out[9];
        ls_responsible = (PBString)(object)lv_out[10];
        l_name_ctr = (PBLong)(object)lv_out[11];
        l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // SQLCode 0 means the name row was found; a not-found or error result jumps to the else
        // branch, which only sets name_id to 0.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
            lst_rs_name.name_id.AssignFrom((PBDecimal)ll_min);
            // Re-reads surname, given names and title into ls_surname, ls_given_name and ls_title
            // for building the display name; ls_given_names from the first select is kept
            // separately and goes to the given_name field.
            lv_out = new IPBValue[] {(IPBValue)(object)ls_surname, (IPBValue)(object)ls_given_name, (IPBValue)(object)ls_title};
            global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select surname,given_names,pref_title 
    from sr_new_name 
   where name_id = ", @" "}, new IPBValue[] {(IPBValue)(object)ll_min}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ll_min}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_surname = (PBString)(object)lv_out[0];
            ls_given_name = (PBString)(object)lv_out[1];
            ls_title = (PBString)(object)lv_out[2];
            // Nulls are turned into empty strings before concatenation, because in PowerBuilder
            // concatenating a null string makes the whole result null.
            if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_surname)) {
                ls_surname = new PBString("");
            }
            if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_given_name)) {
                ls_given_name = new PBString("");
            }
            if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_title)) {
                ls_title = new PBString("");
            }
            // Example: title empty, given name "Ann", surname "Lee" gives " Ann Lee", and Trim
            // removes the leading space to leave "Ann Lee"; if all three are empty the result is
            // "".
            ls_name = global::Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_given_name + new PBString(" ") + ls_surname);
            lst_rs_name.name_txt = ls_name;
            lst_rs_name.initial_txt = ls_initial;
            lst_rs_name.email_addr = ls_email_address;
            lst_rs_name.company_txt = ls_company_name;
            lst_rs_name.phone_no = ls_phone_no;
            lst_rs_name.mobile_no = ls_mobile_no;
            lst_rs_name.work_no = ls_work_no;
            lst_rs_name.fax_no = ls_fax_no;
            // nar_id holds the name_ctr column of the name row.
            lst_rs_name.nar_id.AssignFrom((PBDecimal)l_name_ctr);
            lst_rs_name.surname = ls_surname;
            lst_rs_name.given_name = ls_given_names;
            lst_rs_name.pref_title = ls_pref_title;
            // a_req_max 0 builds the query without a row limit; any other value puts "top
            // a_req_max" after select, so only that many of the newest requests are returned.
            if ((bool)(a_req_max == (PBLong)new PBInt(0))) {
                // Rows are ordered by request date then time, both descending, so the first
                // fetched row is the most recent request; later code relies on this to pick the
                // header address.
                ls_sql = new PBString("select sr_req_names.name_type,sr_requests.request_id,sr_requests.request_date,sr_requests.request_time, ") + new PBString("sr_requests.booked_date,sr_requests.booked_time,sr_requests.status_date,sr_requests.status_time, ") + new PBString("sr_requests.finalised_ind,sr_requests.in_time_ind,sr_requests.escalated_ind,sr_requests.address_id, ") + new PBString("sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.responsible_code, sr_requests.status_code ") + new PBString("from sr_req_names,sr_requests ") + new PBString("where sr_req_names.request_id = sr_requests.request_id ") + new PBString("and sr_req_names.name_id = ") + global::Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_min) + new PBString("order by sr_requests.request_date desc, sr_requests.request_time desc ");
            }
            else {
                // Same columns, joins and order as the unlimited query, with only the top clause
                // added.
                ls_sql = new PBString("select top ") + global::Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)a_req_max) + new PBString(" sr_req_names.name_type,sr_requests.request_id,sr_requests.request_date,sr_requests.request_time, ") + new PBString("sr_requests.booked_date,sr_requests.booked_time,sr_requests.status_date,sr_requests.status_time, ") + new PBString("sr_requests.finalised_ind,sr_requests.in_time_ind,sr_requests.escalated_ind,sr_requests.address_id, ") + new PBString("sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.responsible_code, sr_requests.status_code ") + new PBString("from sr_req_names,sr_requests ") + new PBString("where sr_req_names.request_id = sr_requests.request_id ") + new PBString("and sr_req_names.name_id = ") + global::Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_min) + new PBString("order by sr_requests.request_date desc, sr_requests.request_time desc ");
            }
            // The SQL text is built at run time, so it goes through the dynamic path: prepare into
            // sqlsa, then open the cursor declared on that prepared statement.
            sr_c8 = new DBCursor("__DBVARPrefix_c8", c__traveller.GetCurrentApplication().sqlsa);
            global::Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
            if (sr_c8 == null) {
                sr_c8 = new DBCursor("__DBVARPrefix_c8", c__traveller.GetCurrentApplication().sqlsa);
            }
            // Opens the prepared request query; rows are read one at a time by the fetch loop
            // below.
            global::Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c8, new DBStatement("__DBVARPrefix_c8"), null);
            // l_cnt holds the fetch SQLCode and ll_cnt the number of rows stored; both start at 0
            // so the loop runs at least once.
            l_cnt = (PBLong)new PBInt(0);
            ll_cnt = (PBLong)new PBInt(0);
            // Runs while the last fetch returned SQLCode 0; the first nonzero code (no more rows
            // or an error) ends it.
            while ((bool)(l_cnt == (PBLong)new PBInt(0))) {
                lv_out = new IPBValue[] {(IPBValue)(object)ls_name_type, (IPBValue)(object)l_request_id, (IPBValue)(object)ldt_req_dtm, (IPBValue)(object)ldt_req_tm, (IPBValue)(object)ldt_booked_dtm, (IPBValue)(object)ldt_booked_tm, (IPBValue)(object)ldt_status_dtm, (IPBValue)(object)ldt_status_tm, (IPBValue)(object)ls_finalised_ind, (IPBValue)(object)ls_intime_ind, (IPBValue)(object)ls_escalated_ind, (IPBValue)(object)l_addr_id, (IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code, (IPBValue)(object)ls_responsible, (IPBValue)(object)ls_status_code};
                global::Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c8, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_out);
                ls_name_type = (PBString)(object)lv_out[0];
                l_request_id = (PBLong)(object)lv_out[1];
                ldt_req_dtm = (PBDateTime)(object)lv_out[2];
                ldt_req_tm = (PBDateTime)(object)lv_out[3];
                ldt_booked_dtm = (PBDateTime)(object)lv_out[4];
                ldt_booked_tm = (PBDateTime)(object)lv_out[5];
                ldt_status_dtm = (PBDateTime)(object)lv_out[6];
                ldt_status_tm = (PBDateTime)(object)lv_out[7];
                ls_finalised_ind = (PBString)(object)lv_out[8];
                ls_intime_ind = (PBString)(object)lv_out[9];
                ls_escalated_ind = (PBString)(object)lv_out[10];
                l_addr_id = (PBLong)(object)lv_out[11];
                ls_service_code = (PBString)(object)lv_out[12];
                ls_request_code = (PBString)(object)lv_out[13];
                ls_function_code = (PBString)(object)lv_out[14];
                ls_responsible = (PBString)(object)lv_out[15];
                ls_status_code = (PBString)(object)lv_out[16];
                l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // A nonzero code means no row was fetched, so nothing is stored; continue goes
                // back to the while test, which then exits because l_cnt is no longer 0.
                if ((bool)(l_cnt != (PBLong)new PBInt(0))) {
                    continue;
                }
                // Each good row increases ll_cnt and writes its columns at that index in every
                // parallel array; Extend grows each unbounded array to ll_cnt before the store.
                // After three rows ll_cnt is 3 and every array has upper bound 3.
                ll_cnt += (PBLong)new PBInt(1);
                ((PBArray)ls_name_type_arr)[ls_name_type_arr.Extend((int)ll_cnt)] = ls_name_type;
                ((PBArray)l_req_id)[l_req_id.Extend((int)ll_cnt)] = l_request_id;
                ((PBArray)ldt_req_date_arr)[ldt_req_date_arr.Extend((int)ll_cnt)] = ldt_req_dtm;
                ((PBArray)ldt_req_time_arr)[ldt_req_time_arr.Extend((int)ll_cnt)] = ldt_req_tm;
                ((PBArray)ldt_booked_date_arr)[ldt_booked_date_arr.Extend((int)ll_cnt)] = ldt_booked_dtm;
                ((PBArray)ldt_booked_time_arr)[ldt_booked_time_arr.Extend((int)ll_cnt)] = ldt_booked_tm;
                ((PBArray)ldt_status_date_arr)[ldt_status_date_arr.Extend((int)ll_cnt)] = ldt_status_dtm;
                ((PBArray)ldt_status_time_arr)[ldt_status_time_arr.Extend((int)ll_cnt)] = ldt_status_tm;
                ((PBArray)ls_finalised_arr)[ls_finalised_arr.Extend((int)ll_cnt)] = ls_finalised_ind;
                ((PBArray)ls_intime_arr)[ls_intime_arr.Extend((int)ll_cnt)] = ls_intime_ind;
                ((PBArray)ls_escalated_arr)[ls_escalated_arr.Extend((int)ll_cnt)] = ls_escalated_ind;
                ((PBArray)ll_addr_id)[ll_addr_id.Extend((int)ll_cnt)] = l_addr_id;
                ((PBArray)ls_service_arr)[ls_service_arr.Extend((int)ll_cnt)] = ls_service_code;
                ((PBArray)ls_request_arr)[ls_request_arr.Extend((int)ll_cnt)] = ls_request_code;
                ((PBArray)ls_function_arr)[ls_function_arr.Extend((int)ll_cnt)] = ls_function_code;
                ((PBArray)ls_officer_code)[ls_officer_code.Extend((int)ll_cnt)] = ls_responsible;
                ((PBArray)ls_status_arr)[ls_status_arr.Extend((int)ll_cnt)] = ls_status_code;
            }
            // The request cursor is closed before the second pass, which reads only from the
            // arrays filled above.
            global::Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c8);
            // ll_cnt is reused as the index for the second pass, and ll_max is the number of
            // stored rows, taken from the name-type array since all parallel arrays have the same
            // length.
            ll_cnt = (PBLong)new PBInt(0);
            ll_max = global::Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)ls_name_type_arr);
            // Each pass increments ll_cnt first, so indexes run from 1 to ll_max; with no requests
            // ll_max is 0 and the loop body never runs.
            while ((bool)(ll_cnt < ll_max)) {
                ll_cnt += (PBLong)new PBInt(1);
                ls_name_type = (PBString)(object)((PBArray)ls_name_type_arr)[ll_cnt];
                // Converts the stored name-type code into its text through f_rs_get_name_type and
                // stores it as the header's name_type.
                ls_name = global::c__f_rs_get_name_type.f_rs_get_name_type(ls_name_type);
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).name_type = ls_name;
                l_request_id = (PBLong)(object)((PBArray)l_req_id)[ll_cnt];
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).request_id = l_request_id;
                ls_finalised_ind = (PBString)(object)((PBArray)ls_finalised_arr)[ll_cnt];
                ls_intime_ind = (PBString)(object)((PBArray)ls_intime_arr)[ll_cnt];
                // A null or empty in-time flag is treated as "Y", so a request with no flag shows
                // as in time below.
                if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_intime_ind) | ls_intime_ind == new PBString(""))) {
                    ls_intime_ind = new PBString("Y");
                }
                ls_escalated_ind = (PBString)(object)((PBArray)ls_escalated_arr)[ll_cnt];
                // A null or empty escalated flag is treated as "N", so it never triggers the
                // "Escalated" text below.
                if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_escalated_ind) | ls_escalated_ind == new PBString(""))) {
                    ls_escalated_ind = new PBString("N");
                }
                // Null, empty and "N" all count as not finalised and are normalised to "N" for the
                // due-date choice further down; any other value, such as "Y", gives completed_ind
                // "Yes".
                if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_finalised_ind) | ls_finalised_ind == new PBString("") | ls_finalised_ind == new PBString("N"))) {
                    ls_finalised_ind = new PBString("N");
                    ls_name = new PBString("No");
                }
                else {
                    ls_name = new PBString("Yes");
                }
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).completed_ind = ls_name;
                ldt_req_dtm = (PBDateTime)(object)((PBArray)ldt_req_date_arr)[ll_cnt];
                ldt_req_tm = (PBDateTime)(object)((PBArray)ldt_req_time_arr)[ll_cnt];
                // received_date joins the date part of request_date with the time part of
                // request_time, because the two columns are fetched separately. Example: a date of
                // 5 March with any time and a time column of 09:30 give 5 March 09:30.
                ld_req_dtm = global::Sybase.PowerBuilder.PBSystemFunctions.Date((PBAny)ldt_req_dtm);
                lt_req_tm = global::Sybase.PowerBuilder.PBSystemFunctions.Time((PBAny)ldt_req_tm);
                ldt_req_date_time = global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_req_dtm, lt_req_tm);
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).received_date = ldt_req_date_time;
                ldt_booked_dtm = (PBDateTime)(object)((PBArray)ldt_booked_date_arr)[ll_cnt];
                ldt_booked_tm = (PBDateTime)(object)((PBArray)ldt_booked_time_arr)[ll_cnt];
                ldt_status_dtm = (PBDateTime)(object)((PBArray)ldt_status_date_arr)[ll_cnt];
                ldt_status_tm = (PBDateTime)(object)((PBArray)ldt_status_time_arr)[ll_cnt];
                // Not-finalised requests take their due date from booked date and time; finalised
                // ones use status date and time instead.
                if ((bool)(ls_finalised_ind == new PBString("N"))) {
                    ld_req_dtm = global::Sybase.PowerBuilder.PBSystemFunctions.Date((PBAny)ldt_booked_dtm);
                    lt_req_tm = global::Sybase.PowerBuilder.PBSystemFunctions.Time((PBAny)ldt_booked_tm);
                    ldt_req_date_time = global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_req_dtm, lt_req_tm);
                }
                else {
                    ld_req_dtm = global::Sybase.PowerBuilder.PBSystemFunctions.Date((PBAny)ldt_status_dtm);
                    lt_req_tm = global::Sybase.PowerBuilder.PBSystemFunctions.Time((PBAny)ldt_status_tm);
                    ldt_req_date_time = global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_req_dtm, lt_req_tm);
                }
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).due_date = ldt_req_date_time;
                l_addr_id = (PBLong)(object)((PBArray)ll_addr_id)[ll_cnt];
                // The address of the first row, which is the newest request, becomes the address
                // shown in the summary header after the loop.
                if ((bool)(ll_cnt == (PBLong)new PBInt(1))) {
                    l_first_addr_id = l_addr_id;
                }
                // location_address is the text that f_rs_get_address returns for the request's
                // address id.
                ls_name = global::c__f_rs_get_address.f_rs_get_address(l_addr_id);
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).location_address = ls_name;
                ls_service_code = (PBString)(object)((PBArray)ls_service_arr)[ll_cnt];
                ls_request_code = (PBString)(object)((PBArray)ls_request_arr)[ll_cnt];
                ls_function_code = (PBString)(object)((PBArray)ls_function_arr)[ll_cnt];
                // srf_name is the description built by f_rs_get_srf_desc from the service, request
                // and function codes together.
                ls_name = global::c__f_rs_get_srf_desc.f_rs_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).srf_name = ls_name;
                // The responsible code is stored as officer_code as is and also turned into
                // officer_name through f_rs_get_officer_name.
                ls_responsible = (PBString)(object)((PBArray)ls_officer_code)[ll_cnt];
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).officer_code = (PBString)(object)((PBArray)ls_officer_code)[ll_cnt];
                ls_name = global::c__f_rs_get_officer_name.f_rs_get_officer_name(ls_responsible);
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).officer_name = ls_name;
                // ls_name is reused for the in-time text: "No" only when the flag is exactly "N",
                // otherwise "Yes".
                ls_name = new PBString("");
                if ((bool)(ls_intime_ind == new PBString("N"))) {
                    ls_name = new PBString("No");
                }
                else {
                    ls_name = new PBString("Yes");
                }
                // An escalated flag of "Y" replaces the Yes/No text, so an escalated request shows
                // "Escalated" whatever its in-time flag is.
                if ((bool)(ls_escalated_ind == new PBString("Y"))) {
                    ls_name = new PBString("Escalated");
                }
                ls_status_code = (PBString)(object)((PBArray)ls_status_arr)[ll_cnt];
                // The status name is looked up only for a non-empty status code, and stored only
                // when the select returns SQLCode 0; otherwise request_status stays unset for that
                // header.
                if ((bool)!(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_status_code) | ls_status_code == new PBString(""))) {
                    lv_out = new IPBValue[] {(IPBValue)(object)ls_status_name};
                    global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select status_name 
    from sr_status_types
   where status_code = ", @" "}, new IPBValue[] {(IPBValue)(object)ls_status_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_status_code}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_status_name = (PBString)(object)lv_out[0];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                        ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).request_status = ls_status_name;
                    }
                }
                ((c__request_header)(object)((PBArray)lst_rs_name.request_dets)[lst_rs_name.request_dets.Extend((int)ll_cnt)]).intime_ind = ls_name;
            }
            // With no requests, l_first_addr_id keeps its default value, and that value is what
            // goes into address_txt and address_id.
            ls_name = global::c__f_rs_get_address.f_rs_get_address(l_first_addr_id);
            lst_rs_name.address_txt = ls_name;
            lst_rs_name.address_id.AssignFrom((PBDecimal)l_first_addr_id);
            // l_cnt_note is reused as the entry counter for UDFs, then notes, then addresses, and
            // is reset to 0 before each.
            l_cnt_note = (PBLong)new PBInt(0);
            // Lists the active UDF definitions of class 'N' in order_no order; this cursor runs on
            // the application's sqlca.
            sr_c1 = new DBCursor("__DBVARPrefix_c1", new string[] {@"select udf_no,udf_name,udf_type,order_no from sr_gen_udf where class_code = 'N' and active_ind = 'Y' order by order_no asc "}, null, c__traveller.GetCurrentApplication().sqlca);
            if (sr_c1 == null) {
                sr_c1 = new DBCursor("__DBVARPrefix_c1", new string[] {@"select udf_no,udf_name,udf_type,order_no from sr_gen_udf where class_code = 'N' and active_ind = 'Y' order by order_no asc "}, null, c__traveller.GetCurrentApplication().sqlca);
            }
            global::Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c1);
            // The do-while runs until a fetch returns a nonzero SQLCode; the test runs after the
            // body, so the failing fetch that ends the loop adds no entry.
            do {
                lv_out = new IPBValue[] {(IPBValue)(object)l_udf_no, (IPBValue)(object)ls_udf_name, (IPBValue)(object)ls_udf_type, (IPBValue)(object)l_udf_order};
                global::Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long}, lv_out);
                l_udf_no = (PBLong)(object)lv_out[0];
                ls_udf_name = (PBString)(object)lv_out[1];
                ls_udf_type = (PBString)(object)lv_out[2];
                l_udf_order = (PBLong)(object)lv_out[3];
                // Each UDF fetched gives one udf_dets entry at index l_cnt_note, with number,
                // name, order and type copied from the definition.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                    l_cnt_note++;
                    ((c__udf_details)(object)((PBArray)lst_rs_name.udf_dets)[lst_rs_name.udf_dets.Extend((int)l_cnt_note)]).udf_number = l_udf_no;
                    ((c__udf_details)(object)((PBArray)lst_rs_name.udf_dets)[lst_rs_name.udf_dets.Extend((int)l_cnt_note)]).udf_name = ls_udf_name;
                    ((c__udf_details)(object)((PBArray)lst_rs_name.udf_dets)[lst_rs_name.udf_dets.Extend((int)l_cnt_note)]).udf_order = l_udf_order;
                    ((c__udf_details)(object)((PBArray)lst_rs_name.udf_dets)[lst_rs_name.udf_dets.Extend((int)l_cnt_note)]).udf_type = ls_udf_type;
                    // ls_udf_data is set to empty before the select so a missing value starts from
                    // a known string.
                    ls_udf_data = new PBString("");
                    lv_out = new IPBValue[] {(IPBValue)(object)ls_udf_data};
                    // This select runs on sqlca1, so it leaves sqlca.SQLCode from the UDF fetch
                    // unchanged; running it on sqlca would let a not-found value here end the UDF
                    // loop early.
                    global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select data_value 
    from sr_data_udf
   where key_id = ", @"
    and class_code = 'N'
    and udf_no = ", @"
    and udf_type = ", @"
    and order_no = ", @" "}, new IPBValue[] {(IPBValue)(object)a_name_id, (IPBValue)(object)l_udf_no, (IPBValue)(object)ls_udf_type, (IPBValue)(object)l_udf_order}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_name_id, (IPBValue)(object)l_udf_no, (IPBValue)(object)ls_udf_type, (IPBValue)(object)l_udf_order}, lv_out, new PBDataType[] {PBDataType.String}, sqlca1);
                    ls_udf_data = (PBString)(object)lv_out[0];
                    // A null data value is stored as an empty string.
                    if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_udf_data)) {
                        ls_udf_data = new PBString("");
                    }
                    ((c__udf_details)(object)((PBArray)lst_rs_name.udf_dets)[lst_rs_name.udf_dets.Extend((int)l_cnt_note)]).udf_data = ls_udf_data;
                }
            } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
            global::Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c1);
            // udf_cnt is the number of UDF definitions fetched, whether or not each had stored
            // data for this name.
            lst_rs_name.udf_cnt = l_cnt_note;
            l_cnt_note = (PBLong)new PBInt(0);
            // Reads the name's note links from sr_name_spec; this cursor and its loop test both
            // use sqlca1.
            sr_c3 = new DBCursor("__DBVARPrefix_c3", new string[] {@"select link_id,set_time,responsible_code,active_ind,from_time,to_time 
    from sr_name_spec
   where name_id = ", @" "}, new IPBValue[] {(IPBValue)(object)a_name_id}, sqlca1);
            if (sr_c3 == null) {
                sr_c3 = new DBCursor("__DBVARPrefix_c3", new string[] {@"select link_id,set_time,responsible_code,active_ind,from_time,to_time 
    from sr_name_spec
   where name_id = ", @" "}, new IPBValue[] {(IPBValue)(object)a_name_id}, sqlca1);
            }
            global::Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c3);
            do {
                lv_out = new IPBValue[] {(IPBValue)(object)l_note_id, (IPBValue)(object)ldt_set_dtm, (IPBValue)(object)ls_set_by, (IPBValue)(object)ls_active_ind, (IPBValue)(object)ldt_from_date, (IPBValue)(object)ldt_to_date};
                global::Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c3, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime}, lv_out);
                l_note_id = (PBLong)(object)lv_out[0];
                ldt_set_dtm = (PBDateTime)(object)lv_out[1];
                ls_set_by = (PBString)(object)lv_out[2];
                ls_active_ind = (PBString)(object)lv_out[3];
                ldt_from_date = (PBDateTime)(object)lv_out[4];
                ldt_to_date = (PBDateTime)(object)lv_out[5];
                // Each row fetched with sqlca1 SQLCode 0 adds one notes_dets entry of type "Name"
                // with the set, from and to dates, active flag and note id.
                if ((bool)(sqlca1.SQLCode == (PBLong)new PBInt(0))) {
                    l_cnt_note++;
                    ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).note_type = new PBString("Name");
                    ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).set_date = ldt_set_dtm;
                    ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).from_date = ldt_from_date;
                    ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).to_date = ldt_to_date;
                    ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).active_ind = ls_active_ind;
                    ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).note_id = l_note_id;
                    // set_by is filled with the officer name only when a set_by code is present;
                    // otherwise that field is left unset.
                    if ((bool)!(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_set_by) | ls_set_by == new PBString(""))) {
                        ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).set_by = global::c__f_rs_get_officer_name.f_rs_get_officer_name(ls_set_by);
                    }
                    // The note text is looked up through f_rs_get_addr_text only for a note id
                    // that is neither null nor 0.
                    if ((bool)!(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_note_id) | l_note_id == (PBLong)new PBInt(0))) {
                        ((c__notes_details)(object)((PBArray)lst_rs_name.notes_dets)[lst_rs_name.notes_dets.Extend((int)l_cnt_note)]).notes = global::c__f_rs_get_addr_text.f_rs_get_addr_text(l_note_id);
                    }
                }
            } while ((bool)(sqlca1.SQLCode == (PBLong)new PBInt(0)));
            global::Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c3);
            // notes_cnt is the number of note rows fetched.
            lst_rs_name.notes_cnt = l_cnt_note;
            l_cnt_note = (PBLong)new PBInt(0);
            // Reads the address ids linked to the name; this cursor runs on sqlca1 while the
            // address selects inside the loop run on sqlca, so those selects do not change the
            // SQLCode that ends this loop.
            sr_c2 = new DBCursor("__DBVARPrefix_c2", new string[] {@"select address_id from sr_name_addrs where name_id = ", @" "}, new IPBValue[] {(IPBValue)(object)a_name_id}, sqlca1);
            if (sr_c2 == null) {
                sr_c2 = new DBCursor("__DBVARPrefix_c2", new string[] {@"select address_id from sr_name_addrs where name_id = ", @" "}, new IPBValue[] {(IPBValue)(object)a_name_id}, sqlca1);
            }
            global::Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c2);
            do {
                lv_out = new IPBValue[] {(IPBValue)(object)l_name_addr_id};
                global::Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lv_out);
                l_name_addr_id = (PBLong)(object)lv_out[0];
                if ((bool)(sqlca1.SQLCode == (PBLong)new PBInt(0))) {
                    ls_name = new PBString("");
                    // A null address id is turned into 0, and only ids above 0 produce an
                    // address_dets entry, so l_cnt_note counts positive ids only.
                    if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_name_addr_id)) {
                        l_name_addr_id = (PBLong)new PBInt(0);
                    }
                    if ((bool)(l_name_addr_id > (PBLong)new PBInt(0))) {
                        l_cnt_note++;
                        // Every address field is cleared before each address is processed, so
                        // values from the previous address never carry over when a select finds
                        // nothing.
                        ls_name = new PBString("");
                        ls_house_no = new PBString("");
                        ls_house_suffix = new PBString("");
                        ls_street_name = new PBString("");
                        ls_type_name = new PBString("");
                        ls_locality_name = new PBString("");
                        ls_property_no = new PBString("");
                        ls_area_group = new PBString("");
                        ls_road_type = new PBString("");
                        ls_road_resp = new PBString("");
                        ls_post_code = new PBString("");
                        ls_locality_post_code = new PBString("");
                        ls_street_code = new PBString("");
                        ls_type_code = new PBString("");
                        ls_locality_code = new PBString("");
                        ls_road_type_code = new PBString("");
                        ls_road_resp_code = new PBString("");
                        ls_group_code = new PBString("");
                        lv_out = new IPBValue[] {(IPBValue)(object)ls_house_no, (IPBValue)(object)ls_house_suffix, (IPBValue)(object)ls_street_name, (IPBValue)(object)ls_type_name, (IPBValue)(object)ls_locality_name, (IPBValue)(object)ls_post_code, (IPBValue)(object)ls_property_no};
                        // Reads the stored parts of the address; its postcode may still be empty
                        // here and be filled from the locality further down.
                        global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no 
    from sr_new_address
   where address_id = ", @" "}, new IPBValue[] {(IPBValue)(object)l_name_addr_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)l_name_addr_id}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_house_no = (PBString)(object)lv_out[0];
                        ls_house_suffix = (PBString)(object)lv_out[1];
                        ls_street_name = (PBString)(object)lv_out[2];
                        ls_type_name = (PBString)(object)lv_out[3];
                        ls_locality_name = (PBString)(object)lv_out[4];
                        ls_post_code = (PBString)(object)lv_out[5];
                        ls_property_no = (PBString)(object)lv_out[6];
                        // Null parts become empty strings before they are joined into the
                        // description and used as lookup keys.
                        if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_street_name)) {
                            ls_street_name = new PBString("");
                        }
                        if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_type_name)) {
                            ls_type_name = new PBString("");
                        }
                        if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_locality_name)) {
                            ls_locality_name = new PBString("");
                        }
                        if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_property_no)) {
                            ls_property_no = new PBString("");
                        }
                        if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_post_code)) {
                            ls_post_code = new PBString("");
                        }
                        if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_house_no)) {
                            ls_house_no = new PBString("");
                        }
                        if ((bool)(ls_house_suffix != new PBString(""))) {
                            ls_house_no = ls_house_suffix;
                        }
                        ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).address_id = l_name_addr_id;
                        // Example: house "12", street "High", type "Street", locality "Northside",
                        // postcode empty gives "12 High Street Northside " and Trim drops the
                        // trailing space.
                        ls_name = global::Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_house_no + new PBString(" ") + ls_street_name + new PBString(" ") + ls_type_name + new PBString(" ") + ls_locality_name + new PBString(" ") + ls_post_code);
                        ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).address_desc = ls_name;
                        ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).property_no = ls_property_no;
                        // Maps street name, street type and locality name to their codes,
                        // comparing with upper on both sides so the match ignores case.
                        lv_out = new IPBValue[] {(IPBValue)(object)ls_street_code};
                        global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select street_code 
    from sr_unique_street
   where upper (street_name)= upper (", @")"}, new IPBValue[] {(IPBValue)(object)ls_street_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_street_name}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_street_code = (PBString)(object)lv_out[0];
                        lv_out = new IPBValue[] {(IPBValue)(object)ls_type_code};
                        global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select type_code 
    from sr_street_type
   where upper (type_name)= upper (", @")"}, new IPBValue[] {(IPBValue)(object)ls_type_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_type_name}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_type_code = (PBString)(object)lv_out[0];
                        lv_out = new IPBValue[] {(IPBValue)(object)ls_locality_code, (IPBValue)(object)ls_locality_post_code};
                        global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select locality_code,postcode 
    from sr_locality
   where upper (locality_name)= upper (", @")"}, new IPBValue[] {(IPBValue)(object)ls_locality_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_locality_name}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_locality_code = (PBString)(object)lv_out[0];
                        ls_locality_post_code = (PBString)(object)lv_out[1];
                        // When the address has no postcode, the locality's postcode is used
                        // instead.
                        if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_post_code) | ls_post_code == new PBString(""))) {
                            ls_post_code = ls_locality_post_code;
                        }
                        ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).postcode = ls_post_code;
                        // Road and area details are looked up only when all three codes are
                        // non-empty; otherwise ls_area_group, ls_road_resp and ls_road_type stay
                        // empty from the reset above.
                        if ((bool)(ls_street_code != new PBString("") & ls_type_code != new PBString("") & ls_locality_code != new PBString(""))) {
                            // Long turns the house-number text into a number; text that is not a
                            // number gives 0, which takes the unnumbered branch.
                            ll_house_no = global::Sybase.PowerBuilder.PBSystemFunctions.Long((PBAny)ls_house_no);
                            // House number 0 matches only the street_detail row whose four range
                            // columns are all 0.
                            if ((bool)(ll_house_no == (PBLong)new PBInt(0))) {
                                lv_out = new IPBValue[] {(IPBValue)(object)ls_road_type_code, (IPBValue)(object)ls_road_resp_code, (IPBValue)(object)ls_group_code};
                                global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select road_type_code,road_resp_code,group_code 
    from sr_street_detail
   where street_code = ", @"
    and type_code = ", @"
    and locality_code = ", @"
    and range_odd_low = 0
    and range_odd_high = 0
    and range_even_low = 0
    and range_even_high = 0 "}, new IPBValue[] {(IPBValue)(object)ls_street_code, (IPBValue)(object)ls_type_code, (IPBValue)(object)ls_locality_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_street_code, (IPBValue)(object)ls_type_code, (IPBValue)(object)ls_locality_code}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                                ls_road_type_code = (PBString)(object)lv_out[0];
                                ls_road_resp_code = (PBString)(object)lv_out[1];
                                ls_group_code = (PBString)(object)lv_out[2];
                            }
                            else {
                                lv_out = new IPBValue[] {(IPBValue)(object)ls_road_type_code, (IPBValue)(object)ls_road_resp_code, (IPBValue)(object)ls_group_code};
                                // A non-zero house number matches a row whose odd or even range
                                // contains it. Example: house 15 with odd range 1 to 99 matches;
                                // the query compares only the bounds, not whether the number is
                                // odd or even.
                                global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select road_type_code,road_resp_code,group_code 
    from sr_street_detail
   where street_code = ", @"
    and type_code = ", @"
    and locality_code = ", @"
    and ((", @" >= range_odd_low and ", @" <= range_odd_high)
   or (", @" >= range_even_low and ", @" <= range_even_high))"}, new IPBValue[] {(IPBValue)(object)ls_street_code, (IPBValue)(object)ls_type_code, (IPBValue)(object)ls_locality_code, (IPBValue)(object)ll_house_no, (IPBValue)(object)ll_house_no, (IPBValue)(object)ll_house_no, (IPBValue)(object)ll_house_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_street_code, (IPBValue)(object)ls_type_code, (IPBValue)(object)ls_locality_code, (IPBValue)(object)ll_house_no, (IPBValue)(object)ll_house_no, (IPBValue)(object)ll_house_no, (IPBValue)(object)ll_house_no}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                                ls_road_type_code = (PBString)(object)lv_out[0];
                                ls_road_resp_code = (PBString)(object)lv_out[1];
                                ls_group_code = (PBString)(object)lv_out[2];
                            }
                            // The three codes are converted into descriptions by
                            // f_rs_get_code_desc, each with its own code number in s_code_no and
                            // the code itself in s_key1.
                            lst_ret.s_code_no = new PBInt(15);
                            lst_ret.s_key1 = ls_road_resp_code;
                            ls_name = global::c__f_rs_get_code_desc.f_rs_get_code_desc(lst_ret);
                            ls_road_resp = ls_name;
                            ls_name = new PBString("");
                            lst_ret.s_code_no = new PBInt(14);
                            lst_ret.s_key1 = ls_road_type_code;
                            ls_name = global::c__f_rs_get_code_desc.f_rs_get_code_desc(lst_ret);
                            ls_road_type = ls_name;
                            ls_name = new PBString("");
                            lst_ret.s_code_no = new PBInt(13);
                            lst_ret.s_key1 = ls_group_code;
                            ls_name = global::c__f_rs_get_code_desc.f_rs_get_code_desc(lst_ret);
                            ls_area_group = ls_name;
                        }
                        ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).area_group = ls_area_group;
                        ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).road_responsibility = ls_road_resp;
                        ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).road_type = ls_road_type;
                        // A new empty array for each address, so the types of the previous address
                        // are not carried over.
                        ls_addr_types = new PBUnboundedStringArray();
                        l_cnt_addr = (PBLong)new PBInt(0);
                        // Collects the distinct address types used for this address id in
                        // sr_req_addrs; this cursor and its loop test use sqlca, which the address
                        // cursor does not test.
                        sr_c5 = new DBCursor("__DBVARPrefix_c5", new string[] {@"select distinct (address_type)from sr_req_addrs where address_id = ", @" "}, new IPBValue[] {(IPBValue)(object)l_name_addr_id}, c__traveller.GetCurrentApplication().sqlca);
                        if (sr_c5 == null) {
                            sr_c5 = new DBCursor("__DBVARPrefix_c5", new string[] {@"select distinct (address_type)from sr_req_addrs where address_id = ", @" "}, new IPBValue[] {(IPBValue)(object)l_name_addr_id}, c__traveller.GetCurrentApplication().sqlca);
                        }
                        global::Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c5);
                        do {
                            lv_out = new IPBValue[] {(IPBValue)(object)ls_addr_type};
                            global::Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c5, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lv_out);
                            ls_addr_type = (PBString)(object)lv_out[0];
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                                l_cnt_addr++;
                                ((PBArray)ls_addr_types)[ls_addr_types.Extend((int)l_cnt_addr)] = ls_addr_type;
                            }
                        } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
                        global::Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c5);
                        l_cnt_addr = (PBLong)new PBInt(0);
                        // address_type is set only when at least one type was found; with none,
                        // the field stays unset for that entry.
                        if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)ls_addr_types) > (PBLong)new PBInt(0))) {
                            ls_addr_type_txt = new PBString("");
                            l_cnt_addr = (PBLong)new PBInt(1);
                            while ((bool)(l_cnt_addr <= global::Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)ls_addr_types))) {
                                ls_addr_type = (PBString)(object)((PBArray)ls_addr_types)[l_cnt_addr];
                                // The first type text starts the list and each later one is added
                                // after ", ". Example: two types whose texts are "Location" and
                                // "Billing" give "Location, Billing".
                                if ((bool)(l_cnt_addr == (PBLong)new PBInt(1))) {
                                    ls_addr_type_txt = global::c__f_rs_get_addr_type.f_rs_get_addr_type(new PBString("A"), ls_addr_type);
                                }
                                else {
                                    ls_addr_type_txt += new PBString(", ") + global::c__f_rs_get_addr_type.f_rs_get_addr_type(new PBString("A"), ls_addr_type);
                                }
                                l_cnt_addr += (PBLong)new PBInt(1);
                            }
                            ((c__address_details)(object)((PBArray)lst_rs_name.address_dets)[lst_rs_name.address_dets.Extend((int)l_cnt_note)]).address_type = ls_addr_type_txt;
                        }
                    }
                }
            } while ((bool)(sqlca1.SQLCode == (PBLong)new PBInt(0)));
            // Closed once a fetch on sqlca1 returns a nonzero code.
            global::Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sr_c2);
            // Counts sr_escalate_log rows with officer_type 'D' where both request_id and
            // action_id equal the bound a_name_id, and stores the count as cust_notify_cnt.
            lv_out = new IPBValue[] {(IPBValue)(object)ll_cust_reforward_cnt};
            global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select count (request_id) 
    from sr_escalate_log
   where request_id = ", @"
    and action_id = ", @"
    and officer_type = 'D' "}, new IPBValue[] {(IPBValue)(object)a_name_id, (IPBValue)(object)a_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_name_id, (IPBValue)(object)a_name_id}, lv_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            ll_cust_reforward_cnt = (PBLong)(object)lv_out[0];
            lst_rs_name.cust_notify_cnt = ll_cust_reforward_cnt;
            // record_key in pb_audit is compared with the text form of the name id, so a_name_id
            // is converted with String first.
            ls_name_id = global::Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)a_name_id);
            lv_out = new IPBValue[] {(IPBValue)(object)ll_count};
            global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select count (record_key) 
    from pb_audit
   where upper (entity)= 'NAME'
    and record_key = ", @" "}, new IPBValue[] {(IPBValue)(object)ls_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_name_id}, lv_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            ll_count = (PBLong)(object)lv_out[0];
            lst_rs_name.audit_cnt = ll_count;
            // Counts event rows keyed by this name id with key_class 'N'.
            lv_out = new IPBValue[] {(IPBValue)(object)ll_cnt_tenant};
            global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select count (key_id) 
    from sr_event_det
   where key_id = ", @"
    and key_class = 'N' "}, new IPBValue[] {(IPBValue)(object)a_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_name_id}, lv_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            ll_cnt_tenant = (PBLong)(object)lv_out[0];
            lv_out = new IPBValue[] {(IPBValue)(object)ll_cnt_rte};
            // Counts sr_request_look rows for entity 'NAME' and this name id.
            global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select count (*) 
    from sr_request_look
   where record_key = ", @"
    and entity = 'NAME' "}, new IPBValue[] {(IPBValue)(object)a_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_name_id}, lv_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            ll_cnt_rte = (PBLong)(object)lv_out[0];
            // audit_cnt ends as the sum of the three counts, replacing the pb_audit-only value set
            // just above. Example: 3 audit rows, 1 event row and 2 look rows give 6.
            lst_rs_name.audit_cnt = ll_count + ll_cnt_tenant + ll_cnt_rte;
            lv_out = new IPBValue[] {(IPBValue)(object)l_cnt_req};
            // request_cnt counts every request linked to the name without the top limit, so with
            // a_req_max 5 and 12 linked requests there are 5 request headers but request_cnt is
            // 12.
            global::Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select count (request_id) 
    from sr_req_names
   where name_id = ", @" "}, new IPBValue[] {(IPBValue)(object)a_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_name_id}, lv_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            l_cnt_req = (PBLong)(object)lv_out[0];
            lst_rs_name.request_cnt = l_cnt_req;
        }
        else {
            // Name not found or the select failed: name_id is set to 0 and no other section runs,
            // so the other fields keep their defaults.
            lst_rs_name.name_id.AssignFrom(new PBDecimal(0));
        }
        // Disconnects sqlca1 on both paths, whether or not the name was found.
        global::Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca1);
        return lst_rs_name;
    }
    public c__f_rs_show_name_sum() {
    }
}
