[Sybase.PowerBuilder.PBGroupAttribute("ws_traveller", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller
    : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Writes the caller's user defined field values for one record and returns a fresh result
    /// object holding only a status and a message. First the credentials are checked. Then the
    /// class name is mapped to a one-letter code and the record key is chosen: a nonzero a_id is
    /// used as given, while zero means it is looked up from request_id. Each entry in
    /// a_data.udf_dets is then compared with the stored row and updated or inserted, with one
    /// commit or rollback per entry.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_update_gen_udf", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__request_udf_list ws_update_gen_udf(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString udf_class, Sybase.PowerBuilder.PBLong a_id, c__request_udf_list a_data, Sybase.PowerBuilder.PBLong request_id)
    {
        Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;;
        Sybase.PowerBuilder.PBLong i_int_id = Sybase.PowerBuilder.PBLong.DefaultValue;;
        Sybase.PowerBuilder.PBLong cntr_idx = Sybase.PowerBuilder.PBLong.DefaultValue;;
        // Nine parallel arrays are filled from a_data.udf_dets. Entry n of every array belongs to
        // the same detail, so they must always be extended and read with the same index.
        Sybase.PowerBuilder.PBUnboundedLongArray tab_udf_key_idx = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBUnboundedLongArray tab_udf_order = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBUnboundedLongArray tab_udf_depends = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong db_pos = Sybase.PowerBuilder.PBLong.DefaultValue;;
        Sybase.PowerBuilder.PBLong name_id = Sybase.PowerBuilder.PBLong.DefaultValue;;
        Sybase.PowerBuilder.PBLong address_id = Sybase.PowerBuilder.PBLong.DefaultValue;;
        Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;;
        Sybase.PowerBuilder.PBUnboundedStringArray tab_udf_names = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray tab_udf_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray tab_udf_looktype = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray tab_udf_mandatory_ind = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray tab_udf_active_ind = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray tab_udf_data = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBString udf_class_code = Sybase.PowerBuilder.PBString.DefaultValue;;
        Sybase.PowerBuilder.PBString sql_data_value = Sybase.PowerBuilder.PBString.DefaultValue;;
        Sybase.PowerBuilder.PBString udf_message = Sybase.PowerBuilder.PBString.DefaultValue;;
        Sybase.PowerBuilder.PBBoolean user_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;;
        // A new result object is created here, and every exit path returns this one. The returned
        // status and message therefore never come from the caller's a_data.
        c__login_result l_login_ret = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));;
        c__request_udf_list l_udf_data = (c__request_udf_list) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));;
        c__request_udf_list l_ret_udf_data = (c__request_udf_list) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));;
        Sybase.PowerBuilder.DB.DBCursor curs = null;;
        // The login result is cloned, and only its validated flag, status and message are used
        // afterwards.
        l_login_ret = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));;
        user_validated = l_login_ret.validated;;
        ws_status = l_login_ret.ws_status;;
        ws_message = l_login_ret.ws_message;;
        // a_id is the default key. It is replaced below only when a_id is zero and a lookup for
        // the request succeeds.
        i_int_id = a_id;;
        // The loop below reads this clone of a_data instead of the caller's object.
        l_udf_data = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_data);;
        // If login fails, the login's own status and message are passed back unchanged, and no
        // class check or database work is done.
        if ((user_validated == new Sybase.PowerBuilder.PBBoolean(false)))
        {
            l_ret_udf_data.ws_status = ws_status;;
            l_ret_udf_data.ws_message = ws_message;;
        }
        else
        {
            // A null or empty class is rejected before Upper is called. This returns status -1
            // with the same message used for an unknown class.
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(udf_class) | udf_class == new Sybase.PowerBuilder.PBString("")))
            {
                l_ret_udf_data.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);;
                l_ret_udf_data.ws_message = new Sybase.PowerBuilder.PBString("Error- Please provide a udf class (ADDRESS, NAME OR FACILITY)");;
                return l_ret_udf_data;
            }
            Sybase.PowerBuilder.PBString ls_udf_class = Sybase.PowerBuilder.PBString.DefaultValue;;
            // The match is case-insensitive because the class is uppercased first. For example,
            // "address", "Address" and "ADDRESS" all become code "A".
            ls_udf_class = Sybase.PowerBuilder.PBSystemFunctions.Upper(udf_class);;
            if ((ls_udf_class == new Sybase.PowerBuilder.PBString("ADDRESS")))
            {
                udf_class_code = new Sybase.PowerBuilder.PBString("A");;
            }
            else if ((ls_udf_class == new Sybase.PowerBuilder.PBString("NAME")))
            {
                udf_class_code = new Sybase.PowerBuilder.PBString("N");;
            }
            else if ((ls_udf_class == new Sybase.PowerBuilder.PBString("FACILITY")))
            {
                udf_class_code = new Sybase.PowerBuilder.PBString("F");;
            }
            else
            {
                l_ret_udf_data.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);;
                l_ret_udf_data.ws_message = new Sybase.PowerBuilder.PBString("Error- Please provide a udf class (ADDRESS, NAME OR FACILITY)");;
                return l_ret_udf_data;
            }
            // A zero a_id means the caller does not know the record key. For address and name
            // classes the key comes from the request row. For the facility class it comes from the
            // request's facility rows.
            if ((a_id == new Sybase.PowerBuilder.PBInt(0)))
            {
                if ((udf_class_code == new Sybase.PowerBuilder.PBString("A") | udf_class_code == new Sybase.PowerBuilder.PBString("N")))
                {
                    // The row buffer is seeded with the current name_id and address_id. The
                    // selected values are then read back out of it into those variables.
                    Sybase.PowerBuilder.IPBValue[] __DBVARROW___addrname = new Sybase.PowerBuilder.IPBValue[2] {((Sybase.PowerBuilder.PBAny) name_id), ((Sybase.PowerBuilder.PBAny) address_id)};;
                    Sybase.PowerBuilder.DB.DBStatement addrname = new Sybase.PowerBuilder.DB.DBStatement(new string[] {@"select name_id,address_id     from sr_requests    where request_id = ", @" "}, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) request_id)});;
    addrname = new Sybase.PowerBuilder.DB.DBStatement(addrname, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});;
    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, addrname, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) request_id)}, __DBVARROW___addrname, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);;
                    name_id = (Sybase.PowerBuilder.PBLong)__DBVARROW___addrname[0];
                    address_id = (Sybase.PowerBuilder.PBLong)__DBVARROW___addrname[1];
                    // One request row carries both ids, and the class code picks which one becomes
                    // the key. For example, a request with name_id 12 and address_id 40 gives key
                    // 40 for "A" and 12 for "N".
                    if ((udf_class_code == new Sybase.PowerBuilder.PBString("A")))
                    {
                        i_int_id = address_id;;
                    }
                    else if ((udf_class_code == new Sybase.PowerBuilder.PBString("N")))
                    {
                        i_int_id = name_id;;
                    }
                }
                else if ((udf_class_code == new Sybase.PowerBuilder.PBString("F")))
                {
                    // Only the first facility row returned for the request is fetched, and the
                    // cursor is closed right after. Any further facility rows for the same request
                    // are ignored.
                    curs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {@"select facility_id from sr_req_facilities where request_id = ", @" "}, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) request_id)}, c__traveller.GetCurrentApplication().sqlca);;
                    if ((Sybase.PowerBuilder.PBBoolean)(curs == null))
                    {
                        curs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {@"select facility_id from sr_req_facilities where request_id = ", @" "}, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) request_id)}, c__traveller.GetCurrentApplication().sqlca);;
                    }
                    Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs);;
                    // The fetch buffer is seeded with i_int_id, which is zero on this path. The
                    // key is then read back from the buffer after the fetch.
                    Sybase.PowerBuilder.IPBValue[] __DBVARROW___0 = new Sybase.PowerBuilder.IPBValue[1] {((Sybase.PowerBuilder.PBAny) i_int_id)};;
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long}, __DBVARROW___0);;
                    i_int_id = (Sybase.PowerBuilder.PBLong)__DBVARROW___0[0];
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs);
                }
            }
            // Only a positive key goes on to the write loop. A zero or negative key, whether
            // passed in or left over from the lookups, returns status -1 with the "No record
            // found" message.
            if ((i_int_id > new Sybase.PowerBuilder.PBInt(0)))
            {
                // An empty or absent udf_dets array leaves the parallel arrays empty. The write
                // step is then skipped and the call returns status 0 with an empty message.
                if ((Sybase.PowerBuilder.PBSystemFunctions.UpperBound(l_udf_data.udf_dets) > new Sybase.PowerBuilder.PBInt(0)))
                {
                    // PowerBuilder arrays start at 1, so the loop runs from 1 to UpperBound.
                    // Extend grows each target array to the index being written.
                    for (cntr_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (cntr_idx <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(l_udf_data.udf_dets)); cntr_idx += (Sybase.PowerBuilder.PBLong)1)
                    {
                        tab_udf_key_idx[tab_udf_key_idx.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_number;;
                        tab_udf_order[tab_udf_order.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_order;;
                        tab_udf_names[tab_udf_names.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_name;;
                        tab_udf_type[tab_udf_type.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_type;;
                        tab_udf_looktype[tab_udf_looktype.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_looktype;;
                        tab_udf_depends[tab_udf_depends.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_depends;;
                        tab_udf_mandatory_ind[tab_udf_mandatory_ind.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_mandatory_ind;;
                        tab_udf_active_ind[tab_udf_active_ind.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_active_ind;;
                        tab_udf_data[tab_udf_data.Extend((int)cntr_idx)] = ((c__udf_details)l_udf_data.udf_dets[cntr_idx]).udf_data;;
                    }
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.UpperBound(tab_udf_key_idx) > new Sybase.PowerBuilder.PBInt(0)))
                {
                    // Autocommit is turned off on the shared application transaction. This way
                    // each entry's update or insert is committed or rolled back on its own, and a
                    // failure on one entry does not undo entries already committed.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);;
                    for (cntr_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (cntr_idx <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(tab_udf_key_idx)); cntr_idx += (Sybase.PowerBuilder.PBLong)1)
                    {
                        Sybase.PowerBuilder.IPBValue[] __DBVARROW___sql_data_value = new Sybase.PowerBuilder.IPBValue[1] {((Sybase.PowerBuilder.PBAny) sql_data_value)};;
                        // The stored row is identified by five values: the key, the class code,
                        // the order number, the field number and the field type. The insert below
                        // writes the same five columns, so a row it creates matches this select on
                        // a later call.
                        Sybase.PowerBuilder.DB.DBStatement sql_data_value_0 = new Sybase.PowerBuilder.DB.DBStatement(new string[] {@"select data_value     from sr_data_udf    where key_id = ", @"    and class_code = ", @"    and order_no = ", @"    and udf_no = ", @"    and udf_type = ", @" "}, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) i_int_id), ((Sybase.PowerBuilder.PBAny) udf_class_code), ((Sybase.PowerBuilder.PBAny) tab_udf_order[cntr_idx]), ((Sybase.PowerBuilder.PBAny) tab_udf_key_idx[cntr_idx]), ((Sybase.PowerBuilder.PBAny) tab_udf_type[cntr_idx])});;
    sql_data_value_0 = new Sybase.PowerBuilder.DB.DBStatement(sql_data_value_0, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});;
    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_data_value_0, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) i_int_id), ((Sybase.PowerBuilder.PBAny) udf_class_code), ((Sybase.PowerBuilder.PBAny) tab_udf_order[cntr_idx]), ((Sybase.PowerBuilder.PBAny) tab_udf_key_idx[cntr_idx]), ((Sybase.PowerBuilder.PBAny) tab_udf_type[cntr_idx])}, __DBVARROW___sql_data_value, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);;
                        sql_data_value = (Sybase.PowerBuilder.PBString)__DBVARROW___sql_data_value[0];;
                        // A zero SQLCode means a stored row was found. Any other code leads to the
                        // insert branch.
                        if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
                        {
                            // A stored null is treated as an empty string before the comparison.
                            // For example, a stored null and an incoming "" count as equal, so no
                            // update is made and no audit entry is written.
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(sql_data_value))
                            {
                                sql_data_value = new Sybase.PowerBuilder.PBString("");;
                            }
                            // The update is issued only when the stored value differs from the
                            // incoming one. For example, stored "5" and incoming "5" means no
                            // update, no commit and no audit entry.
                            if ((sql_data_value != (Sybase.PowerBuilder.PBString)tab_udf_data[cntr_idx]))
                            {
                                // The update uses the same five-value key as the select. It sets
                                // data_value to the incoming value from the parallel array at this
                                // index.
                                Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {@"update sr_data_udf    set data_value = ", @"    where key_id = ", @"    and class_code = ", @"    and udf_no = ", @"    and order_no = ", @"    and udf_type = ", @" "}, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) tab_udf_data[tab_udf_data.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) i_int_id), ((Sybase.PowerBuilder.PBAny) udf_class_code), ((Sybase.PowerBuilder.PBAny) tab_udf_key_idx[tab_udf_key_idx.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_order[tab_udf_order.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_type[tab_udf_type.Extend((int)cntr_idx)])}), new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) tab_udf_data[tab_udf_data.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) i_int_id), ((Sybase.PowerBuilder.PBAny) udf_class_code), ((Sybase.PowerBuilder.PBAny) tab_udf_key_idx[tab_udf_key_idx.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_order[tab_udf_order.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_type[tab_udf_type.Extend((int)cntr_idx)])}, c__traveller.GetCurrentApplication().sqlca);;
                                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
                                {
                                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);;
                                    // An audit entry is written only after a successful commit of
                                    // an update. It records the uppercased class, the field name,
                                    // the action code "M", the key as text, the old stored value
                                    // and the new value. user_id is passed by reference.
                                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, Sybase.PowerBuilder.PBSystemFunctions.Upper(udf_class), new Sybase.PowerBuilder.PBString("Defined Field"), (Sybase.PowerBuilder.PBString)tab_udf_names[cntr_idx], new Sybase.PowerBuilder.PBString("M"), Sybase.PowerBuilder.PBSystemFunctions.String(i_int_id), sql_data_value, (Sybase.PowerBuilder.PBString)tab_udf_data[cntr_idx]);;
                                }
                                else
                                {
                                    // Failures are added to the message with a "|" after each one,
                                    // and the loop moves on to the next entry. For example, two
                                    // failed entries produce "SQL Error: a|SQL Error: b|".
                                    udf_message = udf_message + new Sybase.PowerBuilder.PBString("SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new Sybase.PowerBuilder.PBString("|");;
                                    Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                            }
                        }
                        else
                        {
                            // The insert writes all five key columns plus the incoming value. It
                            // is followed by its own commit or rollback. No audit entry is written
                            // on this path.
                            Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {@"insert into sr_data_udf (key_id,   class_code,   order_no,   udf_no,   udf_type,   data_value)   values (", @",   ", @",   ", @",   ", @",   ", @",   ", @")"}, new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) i_int_id), ((Sybase.PowerBuilder.PBAny) udf_class_code), ((Sybase.PowerBuilder.PBAny) tab_udf_order[tab_udf_order.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_key_idx[tab_udf_key_idx.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_type[tab_udf_type.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_data[tab_udf_data.Extend((int)cntr_idx)])}), new Sybase.PowerBuilder.IPBValue[] {((Sybase.PowerBuilder.PBAny) i_int_id), ((Sybase.PowerBuilder.PBAny) udf_class_code), ((Sybase.PowerBuilder.PBAny) tab_udf_order[tab_udf_order.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_key_idx[tab_udf_key_idx.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_type[tab_udf_type.Extend((int)cntr_idx)]), ((Sybase.PowerBuilder.PBAny) tab_udf_data[tab_udf_data.Extend((int)cntr_idx)])}, c__traveller.GetCurrentApplication().sqlca);;
                            if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
                            {
                                Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);;
                            }
                            else
                            {
                                // The rollback comes before the error text is read. The message
                                // then gets the same "SQL Error: ...|" form as a failed update.
                                Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                udf_message = udf_message + new Sybase.PowerBuilder.PBString("SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new Sybase.PowerBuilder.PBString("|");;
                            }
                        }
                    }
                }
                // The status is 0 even when some entries failed. Callers must check the message
                // for "SQL Error" parts to see which writes did not succeed.
                l_ret_udf_data.ws_message = udf_message;;
                l_ret_udf_data.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);;
            }
            else
            {
                l_ret_udf_data.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);;
                l_ret_udf_data.ws_message = new Sybase.PowerBuilder.PBString("Error- No record found for the given id");;
            }
            // Pos returns 0 when the text is not found. The search runs on the message kept from
            // the login result, not on the messages built up during the writes.
            db_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));;
            if ((db_pos != new Sybase.PowerBuilder.PBInt(0)))
            {
                // Stop is called on the shared application transaction object. This happens only
                // when the login message contains the word "database".
                Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // Both the login-failure path and the main path return the same result object created at
        // the start.
        return l_ret_udf_data;
    }
}
