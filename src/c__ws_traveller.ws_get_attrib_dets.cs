/*
 * Returns the attribute detail rows for one address to a web-service caller. It checks the login,
 * looks up the user's security group and checks that group's right to the address attribute
 * function, then reads every attribute row for the address's property from the property system
 * through a cursor. Each fetched row has up to ten date, ten numeric and ten text fields with
 * labels; only fields whose label is set are kept, formatted as strings and packed into up to
 * thirty label/data pairs, dates first, then numbers, then texts. A clone of that details object
 * is appended to the returned list for each row. A failed login or a failed property-system
 * connection is reported through the list's ws_status and ws_message instead of rows.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject {
    /// <summary>
    /// Takes credentials, the address id and a set of attribute-type filter values. type_txt and
    /// status_ind become the attribute-type and status filters of the cursor. Returns a
    /// c__attrib_det_list whose address_id always echoes the argument and whose attrib_det_det
    /// array holds one entry per fetched attribute row. Its ws_status and ws_message are set in
    /// this method only when the login or the property-system connection fails.
    /// </summary>
    [PBFunction("ws_get_attrib_dets", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__attrib_det_list ws_get_attrib_dets(PBString user_id, PBString password, PBLong address_id, PBString type_txt, PBString type_desc, PBLong type_cnt, PBString type_key, PBString status_ind, PBLong type_code) {
        PBLong err = PBLong.DefaultValue;
        PBLong address_ctr = PBLong.DefaultValue;
        PBLong row_cnt = PBLong.DefaultValue;
        PBLong fld_cnt = PBLong.DefaultValue;
        PBLong attrib_cnt = PBLong.DefaultValue;
        PBLong attrib_code = PBLong.DefaultValue;
        PBLong table_no = PBLong.DefaultValue;
        PBLong attrib_ctr = PBLong.DefaultValue;
        PBLong num = PBLong.DefaultValue;
        PBLong max_fld = PBLong.DefaultValue;
        PBLong det_cnt = PBLong.DefaultValue;
        PBLong db_pos = PBLong.DefaultValue;
        PBString attrib_txt = PBString.DefaultValue;
        PBString desc_txt = PBString.DefaultValue;
        PBString status_txt = PBString.DefaultValue;
        PBString security_group = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString address_txt = PBString.DefaultValue;
        PBString property_no = PBString.DefaultValue;
        PBString attrib_type = PBString.DefaultValue;
        PBString attrib_desc = PBString.DefaultValue;
        PBString attrib_key = PBString.DefaultValue;
        PBString attrib_status = PBString.DefaultValue;
        PBString command_txt = PBString.DefaultValue;
        // These ten-slot arrays, indexed 1 to 10, receive the label and value columns for
        // date1..date10, value1..value10 and text1..text10 of each fetched row. A slot number is
        // the same as the field number in the SQL column names.
        PBBoundedStringArray date_label = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 10}));
        PBBoundedStringArray value_label = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 10}));
        PBBoundedStringArray text_label = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 10}));
        PBBoundedStringArray text_value = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 10}));
        PBBoundedStringArray name_desc_type = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 10}));
        PBBoundedStringArray text_desc_value = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 10}));
        // The two 30-slot work arrays hold one row's packed label/data pairs. Thirty is ten date
        // fields plus ten numeric fields plus ten text fields, so even a row with every label set
        // fits.
        PBBoundedStringArray fld_txt_tmp = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 30}));
        PBBoundedStringArray fld_data_tmp = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 30}));
        // Nothing is ever stored in this array; it is the empty source assigned to the work arrays
        // at the start of each row.
        PBUnboundedStringArray nullstringarray = new PBUnboundedStringArray();
        PBString work_date_string = PBString.DefaultValue;
        PBDateTime dt = PBDateTime.DefaultValue;
        PBBoundedDateTimeArray name_value_date = new PBBoundedDateTimeArray(new PBArray.ArrayBounds(new int[] {1, 10}));
        PBDate work_date_date = PBDate.DefaultValue;
        PBBoundedDecimalArray name_value_num = new PBBoundedDecimalArray(new PBArray.ArrayBounds(new int[] {1, 10}), 2);
        PBBoolean result = PBBoolean.DefaultValue;
        PBBoolean got_access = PBBoolean.DefaultValue;
        // This second transaction is created and started only after a successful login. It stays
        // null on the failed-login path, where no Stop is called.
        PBTransaction newsqlca = null;
        // The result list is created first so that every path, including a failed login, returns
        // an object.
        c__attrib_det_list ws_attrib_det_list = (c__attrib_det_list)base.CreateInstance(typeof(c__attrib_det_list));
        // One details object is filled for every row and then cloned into the list, so its fields
        // carry over from row to row unless they are written again.
        c__attrib_det_details ws_attrib_det_details = (c__attrib_det_details)base.CreateInstance(typeof(c__attrib_det_details));
        c__login_result ws_login_result = (c__login_result)base.CreateInstance(typeof(c__login_result));
        c__db_connection_result ws_db_result = (c__db_connection_result)base.CreateInstance(typeof(c__db_connection_result));
        // The cursor and the fetch arrays are set up only inside the property-system branch, and
        // the fetch arrays are rebuilt before every fetch.
        DBCursor cursor = null;
        IPBValue[] responsible_vars;
        IPBValue[] address_vars;
        IPBValue[] fetch_vars;
        DBOutputVarInfo[] fetch_info;
        PBDataType[] fetch_types;
        // The login check's result is cloned, and its validated, ws_status and ws_message fields
        // drive the first branch. ws_message is also kept in command_txt, because it decides the
        // disconnect at the end of the method.
        ws_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        result = ws_login_result.validated;
        err = ws_login_result.ws_status;
        command_txt = ws_login_result.ws_message;
        // address_id is echoed before any check, so even a refused login returns it.
        ws_attrib_det_list.address_id = address_id;
        // A failed login copies the login status and message into the list and skips every
        // database step, so the list comes back with no detail rows.
        if ((bool)(result == new PBBoolean(false))) {
            ws_attrib_det_list.ws_status = err;
            ws_attrib_det_list.ws_message = command_txt;
        }
        else {
            // newsqlca takes its DBMS, Database, ServerName and DBParm values from the
            // application's sqlca before it is started.
            newsqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
            newsqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            newsqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            newsqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            newsqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            // Start connects newsqlca. The selects that follow still name the application's sqlca
            // as their transaction, and newsqlca is stopped at the end of this branch whatever
            // happens in between.
            PBSQL.Start(PBSession.CurrentSession.rtthis, newsqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
            responsible_vars = new IPBValue[] {security_group, responsible_code};
            // Looks up the caller's security group by user id, comparing both sides in upper case
            // so the match ignores letter case. The two output values are read back out of
            // responsible_vars right after the call.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, responsible_vars, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            security_group = (PBString)responsible_vars[0];
            responsible_code = (PBString)responsible_vars[1];
            address_txt = PBSystemFunctions.String((PBAny)address_id);
            // Asks whether the security group may use the ADDRESS / ADDRSUM5 / ATTRIB function.
            // When the answer is not true, nothing else is read, and the list goes back with only
            // address_id set by this method and no status or message.
            got_access = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM5"), new PBString("ATTRIB"), security_group);
            if ((bool)(got_access == new PBBoolean(true))) {
                address_vars = new IPBValue[] {property_no, address_ctr};
                // Resolves the address to its property_no, which becomes the table_no filter of
                // the attribute cursor. Both outputs are read back from address_vars after the
                // call.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select property_no,address_ctr     from sr_new_address    where address_id = ", " "}, new IPBValue[] {address_id}), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {address_id}, address_vars, new PBDataType[] {PBDataType.String, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                property_no = (PBString)address_vars[0];
                address_ctr = (PBLong)address_vars[1];
                // Connects to the property system, and the cursor below runs on proptransobj, not
                // on either sqlca. A non-zero ws_status skips the rows and sends the connection
                // status and message to the list instead.
                ws_db_result = (c__db_connection_result)PBSystemFunctions.PBClone((PBPowerObject)this.ws_connect_prop_sys());
                err = ws_db_result.ws_status;
                if ((bool)(err == (PBLong)new PBInt(0))) {
                    // Rows are read only when istr_property_sys is P; for any other value the list
                    // comes back with no rows and no status.
                    if ((bool)(istr_property_sys == new PBString("P"))) {
                        // The type arguments are copied into local attrib_ variables; attrib_type
                        // and attrib_status are the ones bound into the cursor.
                        attrib_type = type_txt;
                        attrib_desc = type_desc;
                        attrib_cnt = type_cnt;
                        attrib_key = type_key;
                        attrib_status = status_ind;
                        attrib_code = type_code;
                        fld_cnt = (PBLong)new PBInt(0);
                        row_cnt = (PBLong)new PBInt(0);
                        // The query's string pieces alternate with bound values: property_no goes
                        // after the first piece as table_no, attrib_type after the second and
                        // attrib_status after the third. Each attribute is joined to its control
                        // row, which supplies the labels. Each text field gets a left join to its
                        // own descriptor, so a text code with no match still gives a row, with a
                        // null description. The column order here fixes the fetch slot layout used
                        // below.
                        string[] attrib_sql = new string[] {
                            "   select table_no = nucAttribute.table_no,ctr = nucAttribute.attribute_ctr,nucAttribute.attribute_type,attribute_description = c.description" +
                            "   ,attribute_status = nucAttribute.status,attribute_created = nucAttribute.date_created" +
                            "   ,date1_label = c.date1_label,date1_value = nucAttribute.date1" +
                            "   ,date2_label = c.date2_label,date2_value = nucAttribute.date2" +
                            "   ,date3_label = c.date3_label,date3_value = nucAttribute.date3" +
                            "   ,date4_label = c.date4_label,date4_value = nucAttribute.date4" +
                            "   ,date5_label = c.date5_label,date5_value = nucAttribute.date5" +
                            "   ,date6_label = c.date6_label,date6_value = nucAttribute.date6" +
                            "   ,date7_label = c.date7_label,date7_value = nucAttribute.date7" +
                            "   ,date8_label = c.date8_label,date8_value = nucAttribute.date8" +
                            "   ,date9_label = c.date9_label,date9_value = nucAttribute.date9" +
                            "   ,date10_label = c.date10_label,date10_value = nucAttribute.date10" +
                            "   ,value1_label = c.value1_label,value1_value = nucAttribute.value1" +
                            "   ,value2_label = c.value2_label,value2_value = nucAttribute.value2" +
                            "   ,value3_label = c.value3_label,value3_value = nucAttribute.value3" +
                            "   ,value4_label = c.value4_label,value4_value = nucAttribute.value4" +
                            "   ,value5_label = c.value5_label,value5_value = nucAttribute.value5" +
                            "   ,value6_label = c.value6_label,value6_value = nucAttribute.value6" +
                            "   ,value7_label = c.value7_label,value7_value = nucAttribute.value7" +
                            "   ,value8_label = c.value8_label,value8_value = nucAttribute.value8" +
                            "   ,value9_label = c.value9_label,value9_value = nucAttribute.value9" +
                            "   ,value10_label = c.value10_label,value10_value = nucAttribute.value10" +
                            "   ,text1_label = c.text1_label,text1_value = nucAttribute.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description" +
                            "   ,text2_label = c.text2_label,text2_value = nucAttribute.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description" +
                            "   ,text3_label = c.text3_label,text3_value = nucAttribute.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description" +
                            "   ,text4_label = c.text4_label,text4_value = nucAttribute.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description" +
                            "   ,text5_label = c.text5_label,text5_value = nucAttribute.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description" +
                            "   ,text6_label = c.text6_label,text6_value = nucAttribute.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description" +
                            "   ,text7_label = c.text7_label,text7_value = nucAttribute.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description" +
                            "   ,text8_label = c.text8_label,text8_value = nucAttribute.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description" +
                            "   ,text9_label = c.text9_label,text9_value = nucAttribute.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description" +
                            "   ,text10_label = c.text10_label,text10_value = nucAttribute.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description" +
                            "    FROM nucAttribute" +
                            "    JOIN nucAttributeControl c ON nucAttribute.attribute_type = c.attribute_type" +
                            "    LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucAttribute.text1" +
                            "    LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucAttribute.text2" +
                            "    LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucAttribute.text3" +
                            "    LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucAttribute.text4" +
                            "    LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucAttribute.text5" +
                            "    LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucAttribute.text6" +
                            "    LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucAttribute.text7" +
                            "    LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucAttribute.text8" +
                            "    LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucAttribute.text9" +
                            "    LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucAttribute.text10" +
                            "    WHERE nucAttribute.table_no = ",
                            "    and nucAttribute.attribute_type = ",
                            "    and nucAttribute.status = ",
                            "    order by nucAttribute.table_no,nucAttribute.attribute_type    "
                        };
                        // The three bound values are used in order, one for each gap between the
                        // SQL pieces, so reordering either list changes which filter each value
                        // lands on.
                        cursor = new DBCursor("__DBVARPrefix_c1", attrib_sql, new IPBValue[] {property_no, attrib_type, attrib_status}, proptransobj);
                        PBSQL.Open(PBSession.CurrentSession.rtthis, cursor);
                        // err starts at 0 so the loop runs at least one fetch. det_cnt counts the
                        // entries appended to attrib_det_det and is also the size passed to
                        // Extend.
                        err = (PBLong)new PBInt(0);
                        row_cnt = (PBLong)new PBInt(0);
                        det_cnt = (PBLong)new PBInt(0);
                        // The loop runs until SQLCode turns non-zero, so it stops both at end of
                        // data and on a fetch error. Rows already appended stay in the list, and
                        // no status is set in either case.
                        while ((bool)(err == (PBLong)new PBInt(0))) {
                            // The 86 slots match the 86 selected columns: six header columns, ten
                            // date label/value pairs, ten numeric label/value pairs and ten text
                            // groups of four. Every slot starts as String, and only the Long,
                            // DateTime and Decimal slots are changed.
                            fetch_vars = new IPBValue[86];
                            fetch_info = new DBOutputVarInfo[86];
                            fetch_types = new PBDataType[86];
                            for (int slot = 0; slot < 86; slot++) {
                                fetch_info[slot] = new DBOutputVarInfo(false);
                                fetch_types[slot] = PBDataType.String;
                            }
                            // Slots 0 to 5 take table_no, attribute_ctr, attribute_type,
                            // description, status and date_created, in SQL order.
                            fetch_vars[0] = table_no;
                            fetch_vars[1] = attrib_ctr;
                            fetch_vars[2] = attrib_txt;
                            fetch_vars[3] = desc_txt;
                            fetch_vars[4] = status_txt;
                            fetch_vars[5] = dt;
                            // Slots 0 and 1 are the integer table number and counter, and slot 5
                            // is the created datetime. The loop below sets the types of the
                            // per-field date and decimal slots.
                            fetch_types[0] = PBDataType.Long;
                            fetch_types[1] = PBDataType.Long;
                            fetch_types[5] = PBDataType.DateTime;
                            // Maps field number slot to its columns. For slot 3 that gives date
                            // label 10, date value 11, numeric label 30, numeric value 31, text
                            // label 54, text value 55, descriptor type 56 and descriptor
                            // description 57. These are the positions of date3_label, date3_value,
                            // value3_label, value3_value and text3_label..text3_desc_value in the
                            // SELECT.
                            for (int slot = 1; slot <= 10; slot++) {
                                PBLong index = (PBLong)new PBInt(slot);
                                fetch_vars[4 + 2 * slot] = (IPBValue)((PBArray)date_label)[index];
                                fetch_vars[5 + 2 * slot] = (IPBValue)((PBArray)name_value_date)[index];
                                fetch_types[5 + 2 * slot] = PBDataType.DateTime;
                                fetch_vars[24 + 2 * slot] = (IPBValue)((PBArray)value_label)[index];
                                fetch_vars[25 + 2 * slot] = (IPBValue)((PBArray)name_value_num)[index];
                                fetch_types[25 + 2 * slot] = PBDataType.Decimal;
                                fetch_vars[42 + 4 * slot] = (IPBValue)((PBArray)text_label)[index];
                                fetch_vars[43 + 4 * slot] = (IPBValue)((PBArray)text_value)[index];
                                fetch_vars[44 + 4 * slot] = (IPBValue)((PBArray)name_desc_type)[index];
                                fetch_vars[45 + 4 * slot] = (IPBValue)((PBArray)text_desc_value)[index];
                            }
                            // Fetch writes into fetch_vars, so right after it the values are
                            // copied back out of the same slots into the locals and arrays. The
                            // copy-back uses the same index formulas, so a change to one formula
                            // has to be made in both loops.
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor, new DBStatement(fetch_info, DBFetchDirection.Next), fetch_types, fetch_vars);
                            table_no = (PBLong)fetch_vars[0];
                            attrib_ctr = (PBLong)fetch_vars[1];
                            attrib_txt = (PBString)fetch_vars[2];
                            desc_txt = (PBString)fetch_vars[3];
                            status_txt = (PBString)fetch_vars[4];
                            dt = (PBDateTime)fetch_vars[5];
                            for (int slot = 1; slot <= 10; slot++) {
                                PBLong index = (PBLong)new PBInt(slot);
                                ((PBArray)date_label)[index] = (PBString)fetch_vars[4 + 2 * slot];
                                ((PBArray)name_value_date)[index] = (PBDateTime)fetch_vars[5 + 2 * slot];
                                ((PBArray)value_label)[index] = (PBString)fetch_vars[24 + 2 * slot];
                                ((PBArray)name_value_num)[index] = (PBDecimal)fetch_vars[25 + 2 * slot];
                                ((PBArray)text_label)[index] = (PBString)fetch_vars[42 + 4 * slot];
                                ((PBArray)text_value)[index] = (PBString)fetch_vars[43 + 4 * slot];
                                ((PBArray)name_desc_type)[index] = (PBString)fetch_vars[44 + 4 * slot];
                                ((PBArray)text_desc_value)[index] = (PBString)fetch_vars[45 + 4 * slot];
                            }
                            // SQLCode is read from proptransobj, the cursor's transaction; 0 means
                            // a row was returned.
                            err = proptransobj.SQLCode;
                            if ((bool)(err == (PBLong)new PBInt(0))) {
                                // Both work arrays are assigned from the empty array and fld_cnt
                                // restarts at 0, so each row's fields are numbered from 1 again.
                                fld_txt_tmp.AssignFrom(nullstringarray);
                                fld_data_tmp.AssignFrom(nullstringarray);
                                fld_cnt = (PBLong)new PBInt(0);
                                num = (PBLong)new PBInt(0);
                                row_cnt += (PBLong)new PBInt(1);
                                // Three passes run in order (date, numeric, text), each over slots
                                // 1 to 10, and a pair is added only when the label is neither null
                                // nor empty. For example, if date labels 1 and 3, value label 2
                                // and text label 1 are set, the pairs are 1 = date1, 2 = date3, 3
                                // = value2, 4 = text1. A field with a label but a null value still
                                // gets a pair, with empty data.
                                while ((bool)(num < (PBLong)new PBInt(10))) {
                                    num += (PBLong)new PBInt(1);
                                    if ((bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)date_label)[num]) | (PBString)((PBArray)date_label)[num] == new PBString(""))) {
                                    }
                                    else {
                                        // fld_cnt is shared by all three passes, so numeric and
                                        // text pairs continue the numbering after the dates.
                                        fld_cnt += (PBLong)new PBInt(1);
                                        ((PBArray)fld_txt_tmp)[fld_cnt] = (PBString)((PBArray)date_label)[num];
                                        // A null date gives empty data. Otherwise Date drops the
                                        // time part and the day is formatted as a two-digit day, a
                                        // three-letter month and a four-digit year, joined by
                                        // hyphens.
                                        if ((bool)PBSystemFunctions.IsNull((PBAny)(PBDateTime)((PBArray)name_value_date)[num])) {
                                            work_date_string = new PBString("");
                                        }
                                        else {
                                            work_date_date = PBSystemFunctions.Date((PBAny)(PBDateTime)((PBArray)name_value_date)[num]);
                                            work_date_string = PBSystemFunctions.String((PBAny)work_date_date, new PBString("dd-mmm-yyyy"));
                                        }
                                        ((PBArray)fld_data_tmp)[fld_cnt] = work_date_string;
                                    }
                                }
                                num = (PBLong)new PBInt(0);
                                while ((bool)(num < (PBLong)new PBInt(10))) {
                                    num += (PBLong)new PBInt(1);
                                    if ((bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)value_label)[num]) | (PBString)((PBArray)value_label)[num] == new PBString(""))) {
                                    }
                                    else {
                                        fld_cnt += (PBLong)new PBInt(1);
                                        ((PBArray)fld_txt_tmp)[fld_cnt] = (PBString)((PBArray)value_label)[num];
                                        // Numbers are formatted with the mask 0.00, so 12.5
                                        // becomes 12.50 and 3 becomes 3.00; a null number gives
                                        // empty data.
                                        if ((bool)PBSystemFunctions.IsNull((PBAny)(PBDecimal)((PBArray)name_value_num)[num])) {
                                            work_date_string = new PBString("");
                                        }
                                        else {
                                            work_date_string = PBSystemFunctions.String((PBAny)(PBDecimal)((PBArray)name_value_num)[num], new PBString("0.00"));
                                        }
                                        ((PBArray)fld_data_tmp)[fld_cnt] = work_date_string;
                                    }
                                }
                                num = (PBLong)new PBInt(0);
                                while ((bool)(num < (PBLong)new PBInt(10))) {
                                    num += (PBLong)new PBInt(1);
                                    if ((bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)text_label)[num]) | (PBString)((PBArray)text_label)[num] == new PBString(""))) {
                                    }
                                    else {
                                        fld_cnt += (PBLong)new PBInt(1);
                                        ((PBArray)fld_txt_tmp)[fld_cnt] = (PBString)((PBArray)text_label)[num];
                                        work_date_string = new PBString("");
                                        // Text data uses the descriptor description from
                                        // nucdescriptor when there is one. When that description
                                        // is null or empty, the raw text value is used instead,
                                        // even if it is null.
                                        if ((bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)text_desc_value)[num]) | (PBString)((PBArray)text_desc_value)[num] == new PBString(""))) {
                                            work_date_string = (PBString)((PBArray)text_value)[num];
                                        }
                                        else {
                                            work_date_string = (PBString)((PBArray)text_desc_value)[num];
                                        }
                                        ((PBArray)fld_data_tmp)[fld_cnt] = work_date_string;
                                    }
                                }
                                // From the row's header columns, only attrib_ctr and desc_txt go
                                // onto the details object.
                                ws_attrib_det_details.attrib_ctr = attrib_ctr;
                                ws_attrib_det_details.desc_txt = desc_txt;
                                // UpperBound of the bounded work array is 30, so the copy loop
                                // walks all 30 slots, not only fld_cnt of them. It therefore
                                // writes every fld_NN pair on the reused details object from
                                // whatever the work arrays hold after the reset.
                                max_fld = PBSystemFunctions.UpperBound((PBAny)fld_txt_tmp);
                                fld_cnt = (PBLong)new PBInt(0);
                                while ((bool)(fld_cnt < max_fld)) {
                                    fld_cnt += (PBLong)new PBInt(1);
                                    // Each slot number matches exactly one fld_NN_txt/fld_NN_data
                                    // pair, and the thirty tests cover slots 1 to 30. A further
                                    // field would need both a larger work array and another test.
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(1))) {
                                        ws_attrib_det_details.fld_01_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_01_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(2))) {
                                        ws_attrib_det_details.fld_02_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_02_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(3))) {
                                        ws_attrib_det_details.fld_03_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_03_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(4))) {
                                        ws_attrib_det_details.fld_04_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_04_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(5))) {
                                        ws_attrib_det_details.fld_05_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_05_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(6))) {
                                        ws_attrib_det_details.fld_06_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_06_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(7))) {
                                        ws_attrib_det_details.fld_07_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_07_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(8))) {
                                        ws_attrib_det_details.fld_08_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_08_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(9))) {
                                        ws_attrib_det_details.fld_09_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_09_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(10))) {
                                        ws_attrib_det_details.fld_10_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_10_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(11))) {
                                        ws_attrib_det_details.fld_11_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_11_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(12))) {
                                        ws_attrib_det_details.fld_12_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_12_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(13))) {
                                        ws_attrib_det_details.fld_13_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_13_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(14))) {
                                        ws_attrib_det_details.fld_14_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_14_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(15))) {
                                        ws_attrib_det_details.fld_15_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_15_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(16))) {
                                        ws_attrib_det_details.fld_16_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_16_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(17))) {
                                        ws_attrib_det_details.fld_17_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_17_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(18))) {
                                        ws_attrib_det_details.fld_18_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_18_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(19))) {
                                        ws_attrib_det_details.fld_19_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_19_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(20))) {
                                        ws_attrib_det_details.fld_20_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_20_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(21))) {
                                        ws_attrib_det_details.fld_21_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_21_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(22))) {
                                        ws_attrib_det_details.fld_22_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_22_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(23))) {
                                        ws_attrib_det_details.fld_23_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_23_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(24))) {
                                        ws_attrib_det_details.fld_24_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_24_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(25))) {
                                        ws_attrib_det_details.fld_25_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_25_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(26))) {
                                        ws_attrib_det_details.fld_26_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_26_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(27))) {
                                        ws_attrib_det_details.fld_27_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_27_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(28))) {
                                        ws_attrib_det_details.fld_28_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_28_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(29))) {
                                        ws_attrib_det_details.fld_29_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_29_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                    if ((bool)(fld_cnt == (PBLong)new PBInt(30))) {
                                        ws_attrib_det_details.fld_30_txt = (PBString)((PBArray)fld_txt_tmp)[fld_cnt];
                                        ws_attrib_det_details.fld_30_data = (PBString)((PBArray)fld_data_tmp)[fld_cnt];
                                    }
                                }
                                // Each fetched row is appended to attrib_det_det as a clone of the
                                // details object.
                                det_cnt += (PBLong)new PBInt(1);
                                ((PBArray)ws_attrib_det_list.attrib_det_det)[ws_attrib_det_list.attrib_det_det.Extend((int)det_cnt)] = (c__attrib_det_details)PBSystemFunctions.PBClone((PBPowerObject)ws_attrib_det_details);
                            }
                        }
                        // Close runs once the fetch loop ends, whether it ended at end of data or
                        // on an error. It sits inside the P branch because the cursor is opened
                        // only there.
                        PBSQL.Close(PBSession.CurrentSession.rtthis, cursor);
                    }
                }
                else {
                    // A failed property-system connection reports its own status and message, and
                    // the list carries no rows.
                    ws_attrib_det_list.ws_status = ws_db_result.ws_status;
                    ws_attrib_det_list.ws_message = ws_db_result.ws_message;
                }
            }
            // Pos returns 0 when the login message does not contain the word database, and only
            // then is the application's sqlca disconnected. This check runs on every path after a
            // successful login, including refused access and the non-P case.
            db_pos = PBSystemFunctions.Pos(command_txt, new PBString("database"));
            if ((bool)(db_pos == (PBLong)new PBInt(0))) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // newsqlca is stopped on every path after a successful login, matching the Start
            // above.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, newsqlca);
        }
        // Every path ends here, and the list is returned even when it has no rows and no status.
        return ws_attrib_det_list;
    }
}
