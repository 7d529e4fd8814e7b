/*
 * Collects one service request's details through the application's default transaction, turns
 * codes and ids into display strings, and inserts one row into create_wo over a separate asset
 * database transaction. Control runs top to bottom: parameters, the request row, code-to-name
 * lookups, contact, customer address, facility and its address, the other location address, then
 * the insert. Reads go through SelectInto and FetchFirst, which both use the application's sqlca,
 * while the insert, commit and stop use the transaction returned by the connect helper. A nonzero
 * SQLCode from connect, insert or commit leads to a timer entry; otherwise two event entries are
 * written. The function returns 0 on both paths.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// 創建T1工作單的函數類
/// </summary>
public class c__f_rs_create_t1_workorder : PBFunction_Object
{
    /// <summary>
    /// Short aliases for the type tags passed to SelectInto and FetchFirst, one tag per output
    /// column, in select-list order.
    /// </summary>
    private const PBDataType DateTimeType = PBDataType.DateTime;
    private const PBDataType LongType = PBDataType.Long;
    private const PBDataType StringType = PBDataType.String;
    private const DBFetchDirection FetchNext = DBFetchDirection.Next;

    /// <summary>
    /// Leading SQL fragment for SelectAddress; the address id is bound after it, and the five
    /// selected columns map in order onto SelectAddress's five ref parameters.
    /// </summary>
    private const string AddressSelect = "select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ";

    /// <summary>
    /// 創建T1工作單
    /// </summary>
    /// <param name="request_id">請求ID</param>
    /// <param name="action_id">動作ID</param>
    /// <returns>執行結果</returns>
    public static PBInt f_rs_create_t1_workorder(PBLong request_id, PBLong action_id)
    {
        PBLong li_request_id = request_id;
        PBLong li_action_id = action_id;
        PBLong li_sqlcode;
        IPBValue[] values;

        // 獲取系統參數
        PBString ls_wb_ntype = PBString.DefaultValue;
        PBString ls_wb_atype = PBString.DefaultValue;
        PBString ls_wb_ltype = PBString.DefaultValue;
        // The outputs array is filled in place by the select, so each result must be read back
        // from values, not from the locals used to seed it. The query has no where clause and no
        // input array, so null is passed for inputs.
        values = new IPBValue[] { ls_wb_ntype, ls_wb_atype, ls_wb_ltype };
        SelectInto(new string[] { "select wb_ntype,wb_atype,wb_ltype     from sr_parameters " }, null, values,
            StringType, StringType, StringType);
        // Empty strings replace nulls here; wb_ltype later becomes the address_type filter of the
        // other-location cursor.
        ls_wb_ntype = NullToEmpty((PBString)values[0]);
        ls_wb_atype = NullToEmpty((PBString)values[1]);
        ls_wb_ltype = NullToEmpty((PBString)values[2]);

        // 獲取請求詳細信息
        PBDateTime ldt_req_date = PBDateTime.DefaultValue;
        PBDateTime ldt_req_time = PBDateTime.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_received_code = PBString.DefaultValue;
        PBLong li_location_id = PBLong.DefaultValue;
        PBLong li_name_id = PBLong.DefaultValue;
        PBLong li_address_id = PBLong.DefaultValue;
        values = new IPBValue[] { ldt_req_date, ldt_req_time, ls_service_code, ls_request_code, ls_function_code,
            ls_priority_code, ls_received_code, li_location_id, li_name_id, li_address_id };
        // SQL is given as fragments with one input bound between each adjacent pair; here the
        // request id sits between the select text and the trailing space, and ten outputs come
        // back in column order.
        SelectInto(new string[] { "select request_date,request_time,service_code,request_code,function_code,priority_code,received_code,location_id,name_id,address_id     from sr_requests    where request_id = ", " " },
            new IPBValue[] { li_request_id }, values,
            DateTimeType, DateTimeType, StringType, StringType, StringType, StringType, StringType, LongType, LongType, LongType);
        ldt_req_date = (PBDateTime)values[0];
        ldt_req_time = (PBDateTime)values[1];
        ls_service_code = (PBString)values[2];
        ls_request_code = (PBString)values[3];
        ls_function_code = (PBString)values[4];
        ls_priority_code = (PBString)values[5];
        ls_received_code = (PBString)values[6];
        // Null ids become 0, so every later "== Zero()" test treats a null id and a missing one
        // the same way.
        li_location_id = NullToZero((PBLong)values[7]);
        li_name_id = NullToZero((PBLong)values[8]);
        li_address_id = NullToZero((PBLong)values[9]);

        // The request and action ids go into create_wo as their string forms.
        PBString ls_request_id = PBSystemFunctions.String((PBAny)li_request_id);
        PBString ls_action_id = PBSystemFunctions.String((PBAny)li_action_id);
        PBDate ld_request_date = PBSystemFunctions.Date((PBAny)ldt_req_date);
        PBTime lt_request_time = PBSystemFunctions.Time((PBAny)ldt_req_time);
        // Only the date part of request_date and the time part of request_time are kept and joined
        // into one datetime.
        PBDateTime ldt_request = PBSystemFunctions.DateTime(ld_request_date, lt_request_time);
        // The helper's detail text is cut to its first 255 characters by Truncate.
        PBString ls_request_desc = Truncate(c__f_rs_get_detail_text.f_rs_get_detail_text(li_request_id), 255);

        // 處理服務類型描述
        values = new IPBValue[] { PBString.DefaultValue, PBString.DefaultValue };
        // The name and other_code are kept as the select returns them; unlike most other fields
        // they are not passed through NullToEmpty.
        SelectInto(new string[] { "select service_name,other_code     from sr_service_types    where service_code = ", " " },
            new IPBValue[] { ls_service_code }, values, StringType, StringType);
        PBString ls_service_other_code = (PBString)values[1];
        PBString ls_service_name = (PBString)values[0];

        // 處理請求類型描述
        values = new IPBValue[] { PBString.DefaultValue, PBString.DefaultValue };
        SelectInto(new string[] { "select request_name,other_code     from sr_request_types    where service_code = ", "    and request_code = ", " " },
            new IPBValue[] { ls_service_code, ls_request_code }, values, StringType, StringType);
        PBString ls_request_other_code = (PBString)values[1];
        PBString ls_request_name = (PBString)values[0];

        // 處理功能類型描述
        PBString ls_function_other_code;
        PBString ls_function_name;
        // A function code is optional: null or empty skips the sr_request_fncts lookup and writes
        // empty name and other_code.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("")))
        {
            ls_function_name = new PBString("");
            ls_function_other_code = new PBString("");
        }
        else
        {
            values = new IPBValue[] { PBString.DefaultValue, PBString.DefaultValue };
            SelectInto(new string[] { "select function_name,other_code     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }, values, StringType, StringType);
            ls_function_name = (PBString)values[0];
            ls_function_other_code = (PBString)values[1];
        }

        // 處理優先級描述
        values = new IPBValue[] { PBString.DefaultValue };
        SelectInto(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " },
            new IPBValue[] { ls_priority_code }, values, StringType);
        PBString ls_priority_name = (PBString)values[0];

        // 處理收到方式描述
        values = new IPBValue[] { PBString.DefaultValue };
        SelectInto(new string[] { "select received_name     from sr_how_received    where received_code = ", " " },
            new IPBValue[] { ls_received_code }, values, StringType);
        PBString ls_how_received = (PBString)values[0];

        // 處理客戶類型
        values = new IPBValue[] { PBString.DefaultValue };
        // Only the SQLCode is used; 0 means a case row exists and gives crr_flag "Y", and any
        // nonzero code, such as row not found, gives "N".
        li_sqlcode = SelectInto(new string[] { "select case_type     from sr_crr_case_dets    where request_id = ", " " },
            new IPBValue[] { li_request_id }, values, StringType);
        PBString ls_crr_flag = new PBString((bool)(li_sqlcode == Zero()) ? "Y" : "N");

        // 處理聯繫人信息
        PBString ls_name_type = PBString.DefaultValue;
        // With no name id on the request, the first sr_req_names row for the request supplies both
        // the id and its type; the id is seeded with the current 0.
        if ((bool)(li_name_id == Zero()))
        {
            values = new IPBValue[] { li_name_id, ls_name_type };
            FetchFirst("__DBVARPrefix_c1", new string[] { "   select name_id,name_type    from sr_req_names    where request_id = ", " " },
                new IPBValue[] { li_request_id }, values, LongType, StringType);
            li_name_id = NullToZero((PBLong)values[0]);
            ls_name_type = (PBString)values[1];
        }
        else
        {
            values = new IPBValue[] { ls_name_type };
            // With a known name id, only its type is read from sr_req_names.
            SelectInto(new string[] { "select name_type     from sr_req_names    where request_id = ", "    and name_id = ", " " },
                new IPBValue[] { li_request_id, li_name_id }, values, StringType);
            ls_name_type = (PBString)values[0];
        }

        PBString ls_cust_name;
        PBString ls_cust_type;
        PBString ls_cust_mobile = PBString.DefaultValue;
        PBString ls_cust_telephone = PBString.DefaultValue;
        PBString ls_cust_email = PBString.DefaultValue;
        // An id still 0 after the fallback means no contact: name and type are blank, and mobile,
        // telephone and email keep their default values.
        if ((bool)(li_name_id == Zero()))
        {
            ls_cust_name = new PBString("");
            ls_cust_type = new PBString("");
        }
        else
        {
            // 獲取個人聯繫人信息
            values = new IPBValue[] { PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue,
                PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue };
            li_sqlcode = SelectInto(new string[] { "select surname,given_names,pref_title,telephone,work_phone,mobile_no,email_address     from sr_new_name    WHERE name_id = ", " " },
                new IPBValue[] { li_name_id }, values,
                StringType, StringType, StringType, StringType, StringType, StringType, StringType);
            PBString ls_surname = (PBString)values[0];
            PBString ls_given_names = (PBString)values[1];
            PBString ls_pref_title = (PBString)values[2];
            PBString ls_telephone = (PBString)values[3];
            PBString ls_work_phone = (PBString)values[4];
            PBString ls_mobile_no = (PBString)values[5];
            PBString ls_email_address = (PBString)values[6];
            // Any nonzero SQLCode blanks all seven contact fields so nothing from a failed or
            // empty select is used.
            if ((bool)(li_sqlcode != Zero()))
            {
                ls_surname = new PBString("");
                ls_given_names = new PBString("");
                ls_telephone = new PBString("");
                ls_work_phone = new PBString("");
                ls_mobile_no = new PBString("");
                ls_pref_title = new PBString("");
                ls_email_address = new PBString("");
            }

            ls_surname = NullToEmpty(ls_surname);
            ls_given_names = NullToEmpty(ls_given_names);
            ls_pref_title = NullToEmpty(ls_pref_title);
            // Title, given names and surname are joined with single spaces, trimmed at both ends
            // only, then cut to 100 characters. For example "" + " " + "X" + " " + "Y" gives " X
            // Y", trimmed to "X Y", while title "Dr" with empty given names gives "Dr  Y" with an
            // inner double space.
            ls_cust_name = Truncate(PBSystemFunctions.Trim(ls_pref_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname), 100);
            // The stored name type code is turned into a display value by the helper.
            ls_cust_type = c__f_rs_get_name_type.f_rs_get_name_type(ls_name_type);

            ls_mobile_no = NullToEmpty(ls_mobile_no);
            ls_cust_mobile = ls_mobile_no;
            ls_telephone = NullToEmpty(ls_telephone);
            ls_work_phone = NullToEmpty(ls_work_phone);
            // Telephone preference is home telephone, then work phone, then mobile. For example
            // telephone "" and work phone "123" give "123"; all three empty give "".
            if ((bool)(ls_telephone != new PBString("")))
            {
                ls_cust_telephone = ls_telephone;
            }
            else if ((bool)(ls_work_phone != new PBString("")))
            {
                ls_cust_telephone = ls_work_phone;
            }
            else
            {
                ls_cust_telephone = ls_mobile_no;
            }
            ls_cust_email = NullToEmpty(ls_email_address);
        }

        // 處理地址信息
        if ((bool)(li_address_id == Zero()))
        {
            // With no address id on the request, the first sr_req_addrs row for the request
            // supplies it; the address_type column is fetched but only the id is kept.
            values = new IPBValue[] { li_address_id, PBString.DefaultValue };
            FetchFirst("__DBVARPrefix_c2", new string[] { "   select address_id,address_type    from sr_req_addrs    where request_id = ", " " },
                new IPBValue[] { li_request_id }, values, LongType, StringType);
            li_address_id = NullToZero((PBLong)values[0]);
        }

        // The five parts start empty, so FormatAddress yields "" when no address lookup runs.
        PBString ls_house_number = new PBString("");
        PBString ls_house_suffix = new PBString("");
        PBString ls_street_name = new PBString("");
        PBString ls_street_type = new PBString("");
        PBString ls_locality = new PBString("");
        if ((bool)(li_name_id != Zero()))
        {
            SelectAddress(li_address_id, ref ls_house_number, ref ls_house_suffix, ref ls_street_name, ref ls_street_type, ref ls_locality);
        }
        PBString ls_cust_addr = FormatAddress(ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality);
        // The customer address id is kept because li_address_id plays no further part, and this
        // copy is excluded from the other-location cursor.
        PBLong li_cust_address_id = li_address_id;

        // 獲取設施信息
        PBLong li_facility_id = PBLong.DefaultValue;
        PBLong li_facility_address_id = PBLong.DefaultValue;
        values = new IPBValue[] { li_facility_id, li_facility_address_id };
        // Only the first facility linked to the request is used; its linked address id can be
        // replaced by the facility record's own address_id below.
        FetchFirst("__DBVARPrefix_c3", new string[] { "   select facility_id,address_id    from sr_req_facilities    where request_id = ", " " },
            new IPBValue[] { li_request_id }, values, LongType, LongType);
        li_facility_id = NullToZero((PBLong)values[0]);
        li_facility_address_id = NullToZero((PBLong)values[1]);

        PBString ls_fac_type_code = PBString.DefaultValue;
        PBString ls_fac_name = PBString.DefaultValue;
        PBString ls_fac_no = PBString.DefaultValue;
        // With no facility, number and name become empty while the type code keeps its default
        // value.
        if ((bool)(li_facility_id == Zero()))
        {
            ls_fac_no = new PBString("");
            ls_fac_name = new PBString("");
        }
        else
        {
            values = new IPBValue[] { ls_fac_type_code, ls_fac_name, ls_fac_no, li_facility_address_id };
            SelectInto(new string[] { "select facility_type,facility_name,facility_no,address_id     from sr_new_facility    where facility_id = ", " " },
                new IPBValue[] { li_facility_id }, values, StringType, StringType, StringType, LongType);
            ls_fac_type_code = (PBString)values[0];
            ls_fac_name = (PBString)values[1];
            ls_fac_no = (PBString)values[2];
            // The facility record's address_id replaces the one from sr_req_facilities, with null
            // turned into 0.
            li_facility_address_id = NullToZero((PBLong)values[3]);
        }

        PBString ls_facility_no = NullToEmpty(ls_fac_no);
        PBString ls_facility_name = ls_fac_name;
        PBString ls_facility_type;
        // An empty or null type code gives an empty type; otherwise the common description helper
        // turns the code into text.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_fac_type_code) | ls_fac_type_code == new PBString("")))
        {
            ls_facility_type = new PBString("");
        }
        else
        {
            ls_facility_type = c__f_rs_get_common_desc.f_rs_get_common_desc(ls_fac_type_code);
        }
        // This id is compared with the location id and excluded from the other-location cursor
        // below.
        PBLong li_saved_facility_id = li_facility_id;

        // 獲取設施地址
        if ((bool)(PBSystemFunctions.IsNull((PBAny)li_facility_address_id) | li_facility_address_id == Zero()))
        {
            ls_house_number = new PBString("");
            ls_house_suffix = new PBString("");
            ls_street_name = new PBString("");
            ls_street_type = new PBString("");
            ls_locality = new PBString("");
        }
        else
        {
            SelectAddress(li_facility_address_id, ref ls_house_number, ref ls_house_suffix, ref ls_street_name, ref ls_street_type, ref ls_locality);
        }
        PBString ls_facility_addr = FormatAddress(ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality);

        // 獲取其他地址信息
        PBString ls_proceed = new PBString("Y");
        // The parts are cleared again so the other address stays empty unless a location lookup
        // fills them.
        ls_house_number = new PBString("");
        ls_house_suffix = new PBString("");
        ls_street_name = new PBString("");
        ls_street_type = new PBString("");
        ls_locality = new PBString("");
        if (!(bool)(li_location_id == Zero()))
        {
            if (!(bool)(li_location_id == li_cust_address_id | li_location_id == li_saved_facility_id))
            {
                ls_proceed = new PBString("N");
            }
        }

        // The proceed flag is only "N" when a nonzero location differs from both those ids. Otherwise
        // this takes the first request address of type wb_ltype that is neither the customer
        // address nor the saved facility id.
        if (!(bool)(ls_proceed == new PBString("N")))
        {
            // The cursor result replaces li_location_id; the array is seeded with the current
            // location id.
            values = new IPBValue[] { li_location_id };
            FetchFirst("__DBVARPrefix_c4",
                new string[] { "   select address_id    from sr_req_addrs    where request_id = ", "    and address_type = ", "    and address_id <> ", "    and address_id <> ", " " },
                new IPBValue[] { li_request_id, ls_wb_ltype, li_cust_address_id, li_saved_facility_id }, values, LongType);
            li_location_id = (PBLong)values[0];
        }

        // A location id of 0 skips the lookup, leaving the other address as "".
        if ((bool)(li_location_id != Zero()))
        {
            SelectAddress(li_location_id, ref ls_house_number, ref ls_house_suffix, ref ls_street_name, ref ls_street_type, ref ls_locality);
        }
        PBString ls_other_addr = FormatAddress(ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality);

        // 寫入資產系統
        PBDateTime ldt_created = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        PBString ls_proc_flag = PBString.DefaultValue;
        PBString ls_work_sys_name = PBString.DefaultValue;
        PBString ls_task_nbri = PBString.DefaultValue;
        // These three columns are inserted as SQL nulls.
        ls_proc_flag.SetNull();
        ls_work_sys_name.SetNull();
        ls_task_nbri.SetNull();

        bool lb_failed = false;
        // The insert goes to a separate transaction from the connect helper; a nonzero SQLCode
        // after Start is treated as failure and no insert is tried.
        PBTransaction ltx_assetdb = c__f_rs_connect_assetdb.f_rs_connect_assetdb();
        PBSQL.Start(RuntimeHandle(), ltx_assetdb, c__traveller.GetCurrentApplication().FreeDBLibraries);
        if ((bool)(ltx_assetdb.SQLCode != Zero()))
        {
            lb_failed = true;
        }
        else
        {
            // AutoCommit is switched off so the insert only becomes permanent on the explicit
            // Commit; it is set back to true only after a successful commit.
            ltx_assetdb.AutoCommit = new PBBoolean(false);

            // 29 fragments surround 28 bound values: the column list with "VALUES (", 27 comma
            // separators, and ")". Adding a column means changing the array size, loop bound, last
            // index, column list and insertValues together, keeping the same order.
            string[] insertSql = new string[29];
            insertSql[0] = "insert INTO create_wo    (request_id,   action_id,   date_created,   request_desc,   service_other_code,   service_name,   request_other_code,   request_name,   function_other_code,   function_name,   priority_name,   how_received,   crr_flag,   cust_name,   cust_type,   cust_mobile_no,   cust_telephone,   cust_email_address,   cust_addr,   facility_no,   facility_name,   facility_type,   facility_addr,   other_addr,   created,   proc_flag,   work_sys_name,   task_nbri)   VALUES (";
            for (int index = 1; index < 28; index++)
            {
                insertSql[index] = ",   ";
            }
            insertSql[28] = ")";

            IPBValue[] insertValues = new IPBValue[]
            {
                ls_request_id, ls_action_id, ldt_request, ls_request_desc,
                ls_service_other_code, ls_service_name, ls_request_other_code, ls_request_name,
                ls_function_other_code, ls_function_name, ls_priority_name, ls_how_received,
                ls_crr_flag, ls_cust_name, ls_cust_type, ls_cust_mobile,
                ls_cust_telephone, ls_cust_email, ls_cust_addr, ls_facility_no,
                ls_facility_name, ls_facility_type, ls_facility_addr, ls_other_addr,
                ldt_created, ls_proc_flag, ls_work_sys_name, ls_task_nbri
            };
            // The statement holds a clone of the values while Insert receives the original array.
            DBStatement insertStatement = new DBStatement(insertSql, (IPBValue[])insertValues.Clone());
            PBSQL.Insert(RuntimeHandle(), insertStatement, insertValues, ltx_assetdb);
            if ((bool)(ltx_assetdb.SQLCode != Zero()))
            {
                lb_failed = true;
            }
            else
            {
                // 提交事務
                PBSQL.Commit(RuntimeHandle(), ltx_assetdb);
                if ((bool)(ltx_assetdb.SQLCode != Zero()))
                {
                    lb_failed = true;
                }
                else
                {
                    ltx_assetdb.AutoCommit = new PBBoolean(true);
                }
            }
        }
        // Stop runs on every path, including a failed connect.
        PBSQL.Stop(RuntimeHandle(), ltx_assetdb);

        // 處理結果
        if (lb_failed)
        {
            // 寫入定時器項
            PBDateTime ldt_timer = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());
            PBDateTime ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
            c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_timer, ldt_now, li_request_id, li_action_id, new PBString("9"), new PBString(""));
        }
        else
        {
            // One event structure is reused: it is filled and written for the request with class
            // "R", then overwritten and written again for the action with class "A".
            c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));

            lstr_event.s_key_id.AssignFrom((PBDecimal)li_request_id);
            lstr_event.s_class = new PBString("R");
            lstr_event.s_type = new PBString("Trigger New Workorder");
            lstr_event.s_desc = new PBString("Trigger new T1 Workorder");
            c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);

            lstr_event.s_key_id.AssignFrom((PBDecimal)li_action_id);
            lstr_event.s_class = new PBString("A");
            lstr_event.s_type = new PBString("Trigger New Workorder");
            lstr_event.s_desc = new PBString("Trigger new T1 Workorder");
            c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
        }

        // Callers always get 0; success and failure differ only in whether event entries or a
        // timer entry were written.
        return new PBInt(0);
    }

    public c__f_rs_create_t1_workorder()
    {
    }

    /// <summary>
    /// Each PBSQL call needs this runtime handle from the current web session.
    /// </summary>
    private static System.IntPtr RuntimeHandle()
    {
        return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
    }

    /// <summary>
    /// All reads in this class run on the application's sqlca, not on the asset transaction.
    /// </summary>
    private static PBTransaction Sqlca()
    {
        return c__traveller.GetCurrentApplication().sqlca;
    }

    /// <summary>
    /// Returns a fresh PBLong 0, used in comparisons with SQLCode values and ids.
    /// </summary>
    private static PBLong Zero()
    {
        return (PBLong)new PBInt(0);
    }

    /// <summary>
    /// Builds one output descriptor per output column, each constructed with false.
    /// </summary>
    private static DBOutputVarInfo[] NewOutputInfo(int count)
    {
        DBOutputVarInfo[] info = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++)
        {
            info[index] = new DBOutputVarInfo(false);
        }
        return info;
    }

    /// <summary>
    /// 執行單行查詢，結果寫回 outputs，返回 SQLCode
    /// </summary>
    private static PBLong SelectInto(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, params PBDataType[] types)
    {
        // The statement combines the fragments, the inputs and one output descriptor per output
        // slot. Inputs are cloned for the argument array, null inputs stay null, and the outputs
        // array is filled in place. The returned SQLCode lets callers test 0 for a row found.
        DBStatement statement = new DBStatement(new DBStatement(sqlParts, inputs), NewOutputInfo(outputs.Length));
        IPBValue[] arguments = inputs == null ? null : (IPBValue[])inputs.Clone();
        PBSQL.Select(RuntimeHandle(), statement, arguments, outputs, types, Sqlca());
        return Sqlca().SQLCode;
    }

    /// <summary>
    /// 打開游標並讀取第一行
    /// </summary>
    private static void FetchFirst(string cursorName, string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, params PBDataType[] types)
    {
        // Opens the named cursor on sqlca, fetches one row into outputs and closes it, so only the
        // first row counts. No SQLCode is returned, so callers go only by what ends up in outputs.
        // Each call site uses its own cursor name.
        DBCursor cursor = new DBCursor(cursorName, sqlParts, inputs, Sqlca());
        PBSQL.Open(RuntimeHandle(), cursor);
        DBStatement fetch = new DBStatement(NewOutputInfo(outputs.Length), FetchNext);
        PBSQL.Fetch(RuntimeHandle(), cursor, fetch, types, outputs);
        PBSQL.Close(RuntimeHandle(), cursor);
    }

    /// <summary>
    /// The ref values seed the output array and are replaced with the five address columns of the
    /// given id; the select's SQLCode is not checked.
    /// </summary>
    private static void SelectAddress(PBLong addressId, ref PBString houseNumber, ref PBString houseSuffix, ref PBString streetName, ref PBString streetType, ref PBString locality)
    {
        IPBValue[] values = new IPBValue[] { houseNumber, houseSuffix, streetName, streetType, locality };
        SelectInto(new string[] { AddressSelect, " " }, new IPBValue[] { addressId }, values,
            StringType, StringType, StringType, StringType, StringType);
        houseNumber = (PBString)values[0];
        houseSuffix = (PBString)values[1];
        streetName = (PBString)values[2];
        streetType = (PBString)values[3];
        locality = (PBString)values[4];
    }

    /// <summary>
    /// 組合地址，最長100字符
    /// </summary>
    private static PBString FormatAddress(PBString houseNumber, PBString houseSuffix, PBString streetName, PBString streetType, PBString locality)
    {
        // Nulls become empty so Len, Trim and concatenation below work on strings.
        houseNumber = NullToEmpty(houseNumber);
        houseSuffix = NullToEmpty(houseSuffix);
        streetName = NullToEmpty(streetName);
        streetType = NullToEmpty(streetType);
        locality = NullToEmpty(locality);

        // An empty suffix falls back to the house number, then the longer of the two is used. For
        // example number "12" with suffix "12A" gives "12A", and number "12" with suffix "" gives
        // "12".
        if ((bool)(houseSuffix == new PBString("")))
        {
            houseSuffix = houseNumber;
        }

        PBString housePart;
        if ((bool)(PBSystemFunctions.Len(houseSuffix) > PBSystemFunctions.Len(houseNumber)))
        {
            housePart = houseSuffix;
        }
        else
        {
            housePart = houseNumber;
        }

        // The parts are joined with single spaces and trimmed at the ends, so "12A", "Main", "St",
        // "Town" give "12A Main St Town"; an empty inner part leaves a double space, and the
        // result is cut to 100 characters.
        PBString address = PBSystemFunctions.Trim(PBSystemFunctions.Trim(housePart) + new PBString(" ")
            + PBSystemFunctions.Trim(streetName) + new PBString(" ")
            + PBSystemFunctions.Trim(streetType) + new PBString(" ")
            + PBSystemFunctions.Trim(locality));
        return Truncate(address, 100);
    }

    /// <summary>
    /// Text longer than length is cut to its first length characters with Mid from position 1; text
    /// of that length or shorter is returned unchanged. For example 300 characters with length 255
    /// gives the first 255.
    /// </summary>
    private static PBString Truncate(PBString value, short length)
    {
        if ((bool)(PBSystemFunctions.Len(value) > (PBLong)new PBInt(length)))
        {
            return PBSystemFunctions.Mid(value, (PBLong)new PBInt(1), (PBLong)new PBInt(length));
        }
        return value;
    }

    /// <summary>
    /// Returns a new empty PBString for a null value and the value itself otherwise.
    /// </summary>
    private static PBString NullToEmpty(PBString value)
    {
        if ((bool)PBSystemFunctions.IsNull((PBAny)value))
        {
            return new PBString("");
        }
        return value;
    }

    /// <summary>
    /// Returns 0 for a null id and the value itself otherwise, so "== Zero()" checks also cover
    /// null.
    /// </summary>
    private static PBLong NullToZero(PBLong value)
    {
        if ((bool)PBSystemFunctions.IsNull((PBAny)value))
        {
            return Zero();
        }
        return value;
    }
}
