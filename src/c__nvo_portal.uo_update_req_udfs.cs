/*
 * Saves a caller-supplied list of user-defined field values for one request. Each value goes to
 * the request-level table sr_req_udf, or to the action-level table sr_act_udf when its entry
 * carries a nonzero action id. The method first looks up the caller's responsible code and copies
 * every entry's fields into parallel arrays. For each entry it then reads the stored value: a
 * differing row is updated, committed, audited and raised as an event, a matching row is left
 * alone, and a missing row is inserted. Each write is committed or rolled back on its own, and the
 * result carries a pipe-delimited log of what happened.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_portal : PBNonVisualObject
{
    /// <summary>
    /// Result type passed to every single-column select below, since each one reads back a single
    /// string column (responsible_code or data_value).
    /// </summary>
    private const PBDataType StringDataType = PBDataType.String;

    /// <summary>
    /// request_id keys the request-level rows and the request audit and event entries. a_data
    /// supplies the entries to save. user_id is used both to find the officer code and as the audit
    /// author. The returned structure is newly built and does not echo the caller's entries.
    /// </summary>
    [PBFunction("uo_update_req_udfs", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_udf_list uo_update_req_udfs(PBLong request_id, c__request_udf_list a_data, PBString user_id)
    {
        #region Variables

        // Loop counter shared by both passes, always running from 1 up to the entry count, to
        // match PowerBuilder's 1-based arrays.
        PBLong ll_index = PBLong.DefaultValue;
        PBLong ll_number_of_udfs = PBLong.DefaultValue;
        PBLong ll_ret = PBLong.DefaultValue;
        PBLong ll_udf_no = PBLong.DefaultValue;
        // This and the following arrays are parallel: position n in each one holds a field of
        // entry n of a_data.
        PBUnboundedLongArray ll_udf_no_array = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_order = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_depends = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_action_id_array = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_fld_size = new PBUnboundedLongArray();
        PBString ls_current_officer = PBString.DefaultValue;
        // Holds the stored data_value read for the current entry; it is reused across entries and
        // becomes the old value passed to the audit entry.
        PBString ls_curr_value = PBString.DefaultValue;
        PBUnboundedStringArray ls_action_required_code_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_action_required_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_active_ind_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_action_reqd = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_action_comp_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_name = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_level_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_type = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_op_codes = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_dep_value_uo = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_mandatory_inds = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_data_array = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_looktype = new PBUnboundedStringArray();
        // Accumulates the pipe-delimited log returned to the caller as ws_message, e.g. "Found
        // 2entries|Updating Colour|Inserting Size|".
        PBString ls_message = PBString.DefaultValue;
        // Set once the request-level "Modify UDF" event has been raised, so a call that changes
        // several request UDFs raises that event only once.
        PBBoolean str_event = new PBBoolean(false);

        c__request_udf_list lnv_request_udfs = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
        c__request_udf_list lstr_rqdat = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
        c__st_rs_event_ret lstr_rs_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        c__udf_details lstr_udf_det = (c__udf_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__udf_details));
        PBUnboundedArray lstr_udf_details = new PBUnboundedArray(typeof(c__udf_details));

        #endregion

        #region Code

        // Entries are read from this clone rather than from a_data directly.
        lnv_request_udfs = PBSystemFunctions.PBClone(a_data);

        // Key value used in the request_id column of every sr_req_udf select, update and insert.
        ll_udf_no = request_id;

        IPBValue[] lv_user = new IPBValue[] { user_id };
        IPBValue[] lv_officer = new IPBValue[] { ls_current_officer };
        // Compares both sides upper-cased, so "jsmith" and "JSMITH" find the same sr_responsible
        // row; the officer code found is stamped on every event raised later.
        DBStatement lst_officer = new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, lv_user);
        lst_officer = new DBStatement(lst_officer, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_officer, lv_user, lv_officer,
            new PBDataType[] { StringDataType }, c__traveller.GetCurrentApplication().sqlca);
        // SQLCode is not checked after this lookup, so the value read back here is used as the
        // officer on events whatever the select returned.
        ls_current_officer = (PBString)lv_officer[0];

        // Entry count; for an empty udf_dets UpperBound gives 0, both loops are skipped, and only
        // the "Found" line is logged.
        ll_number_of_udfs = PBSystemFunctions.UpperBound((PBAny)lnv_request_udfs.udf_dets);

        ls_message = ls_message + new PBString("Found  ") + PBSystemFunctions.String((PBAny)ll_number_of_udfs) + new PBString("entries|");

        ll_index = (PBLong)new PBInt(0);
        // First pass: copies each entry's fields into the parallel arrays so the second pass can
        // address them by index alone.
        while ((bool)(ll_index < ll_number_of_udfs))
        {
            // Incremented before use, so the pass covers indexes 1 to N inclusive; with N = 3 it
            // reads entries 1, 2 and 3 and stops when the counter reaches 3.
            ll_index += (PBLong)new PBInt(1);

            lstr_udf_det = PBSystemFunctions.PBClone(((c__udf_details)lnv_request_udfs.udf_dets[ll_index]));
            // Each array is grown to the current index before assignment, which keeps position
            // ll_index in every array tied to the same entry.
            ll_udf_no_array[ll_udf_no_array.Extend((int)ll_index)] = lstr_udf_det.udf_number;
            ll_udf_order[ll_udf_order.Extend((int)ll_index)] = lstr_udf_det.udf_order;
            ls_udf_name[ls_udf_name.Extend((int)ll_index)] = lstr_udf_det.udf_name;
            ls_udf_type[ls_udf_type.Extend((int)ll_index)] = lstr_udf_det.udf_type;
            ls_udf_looktype[ls_udf_looktype.Extend((int)ll_index)] = lstr_udf_det.udf_looktype;
            ll_udf_depends[ll_udf_depends.Extend((int)ll_index)] = lstr_udf_det.udf_depends;
            ls_udf_op_codes[ls_udf_op_codes.Extend((int)ll_index)] = lstr_udf_det.udf_op_code;
            ls_udf_dep_value_uo[ls_udf_dep_value_uo.Extend((int)ll_index)] = lstr_udf_det.udf_dep_value;
            ll_udf_fld_size[ll_udf_fld_size.Extend((int)ll_index)] = lstr_udf_det.udf_fld_size;
            ls_udf_mandatory_inds[ls_udf_mandatory_inds.Extend((int)ll_index)] = lstr_udf_det.udf_mandatory_ind;
            ls_udf_active_ind_array[ls_udf_active_ind_array.Extend((int)ll_index)] = lstr_udf_det.udf_active_ind;
            ls_udf_action_reqd[ls_udf_action_reqd.Extend((int)ll_index)] = lstr_udf_det.udf_action_reqd;
            ls_udf_action_comp_array[ls_udf_action_comp_array.Extend((int)ll_index)] = lstr_udf_det.udf_action_comp;
            ll_udf_action_id_array[ll_udf_action_id_array.Extend((int)ll_index)] = lstr_udf_det.udf_action_id;
            ls_udf_data_array[ls_udf_data_array.Extend((int)ll_index)] = lstr_udf_det.udf_data;
            ls_udf_level_array[ls_udf_level_array.Extend((int)ll_index)] = lstr_udf_det.udf_level;
            ls_action_required_array[ls_action_required_array.Extend((int)ll_index)] = lstr_udf_det.action_required;
            ls_action_required_code_array[ls_action_required_code_array.Extend((int)ll_index)] = lstr_udf_det.action_required_code;
        }

        // Second pass: for each entry decides between update, no change and insert by first
        // reading the value already stored.
        ll_index = (PBLong)new PBInt(0);
        while ((bool)(ll_index < ll_number_of_udfs))
        {
            ll_index += (PBLong)new PBInt(1);

            // A zero action id routes the entry to sr_req_udf keyed by the request id; any other
            // value routes it to sr_act_udf keyed by that action id.
            if ((bool)((PBLong)ll_udf_action_id_array[ll_index] == (PBLong)new PBInt(0)))
            {
                // Key order must match the fragments of the statement below: request id, order
                // number, UDF number, level, type.
                IPBValue[] lv_req_keys = new IPBValue[] { ll_udf_no, (IPBValue)ll_udf_order[ll_index], (IPBValue)ll_udf_no_array[ll_index],
                    (IPBValue)ls_udf_level_array[ll_index], (IPBValue)ls_udf_type[ll_index] };
                IPBValue[] lv_req_value = new IPBValue[] { ls_curr_value };
                DBStatement lst_req_select = new DBStatement(new string[] { "select data_value     from sr_req_udf    where request_id = ", " and    order_no = ",
                    " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, lv_req_keys);
                lst_req_select = new DBStatement(lst_req_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_req_select, lv_req_keys, lv_req_value,
                    new PBDataType[] { StringDataType }, c__traveller.GetCurrentApplication().sqlca);
                ls_curr_value = (PBString)lv_req_value[0];

                // SQLCode 0 means a stored row was found; any other code, such as 100 for no row
                // or a negative error code, sends the entry down the insert branch.
                ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                if ((bool)(ll_ret == (PBLong)new PBInt(0)))
                {
                    // Turns a stored null into an empty string, so a null stored value compares
                    // equal to an empty incoming value and the audit gets an empty string as the
                    // old value.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_curr_value))
                    {
                        ls_curr_value = new PBString("");
                    }

                    // Only changed values are written: stored "Red" with incoming "Blue" is
                    // updated, while "Red" against "Red" is logged as unchanged.
                    if ((bool)(ls_curr_value != (PBString)ls_udf_data_array[ll_index]))
                    {
                        ls_message = ls_message + new PBString("Updating ") + (PBString)ls_udf_name[ll_index] + new PBString("|");

                        // Same key order as the select, with the new data value placed first to
                        // fill the SET clause.
                        IPBValue[] lv_req_update = new IPBValue[] { (IPBValue)ls_udf_data_array[ll_index], ll_udf_no, (IPBValue)ll_udf_order[ll_index],
                            (IPBValue)ll_udf_no_array[ll_index], (IPBValue)ls_udf_level_array[ll_index], (IPBValue)ls_udf_type[ll_index] };
                        DBStatement lst_req_update = new DBStatement(new string[] { "update sr_req_udf    SET data_value = ", "    where request_id = ",
                            " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, lv_req_update);
                        PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_req_update, lv_req_update,
                            c__traveller.GetCurrentApplication().sqlca);

                        ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                        if ((bool)(ll_ret == (PBLong)new PBInt(0)))
                        {
                            // Commits this single row straight away, so an update that succeeded
                            // stays saved even if a later entry fails.
                            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                            // Records the change against the request, with the request id as text,
                            // the stored value as the old value and the incoming value as the new
                            // one.
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("UDF DATA"), (PBString)ls_udf_name[ll_index], 
                                new PBString("M"), PBSystemFunctions.String((PBAny)request_id), ls_curr_value, (PBString)ls_udf_data_array[ll_index]);

                            // Only the first successful request-level update in a call raises the
                            // event; later ones are audited but raise no event.
                            if ((bool)(str_event == new PBBoolean(false)))
                            {
                                // Event key is the request id converted to the decimal key field.
                                lstr_rs_event.s_key_id.AssignFrom((PBDecimal)request_id);
                                lstr_rs_event.s_class = new PBString("R");
                                lstr_rs_event.s_type = new PBString("Modify UDF");
                                lstr_rs_event.s_desc = new PBString("Modified user defined fields");

                                // Officer code from the earlier sr_responsible lookup.
                                lstr_rs_event.s_officer = ls_current_officer;

                                c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_rs_event);

                                str_event = new PBBoolean(true);
                            }
                        }
                        else
                        {
                            // The database error text is appended to the log, then this row's
                            // change is rolled back; the loop carries on with the next entry.
                            ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");

                            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                    else
                    {
                        ls_message = ls_message + new PBString("Unchanged ") + (PBString)ls_udf_name[ll_index] + new PBString("|");
                    }
                }
                else
                {
                    // A row is inserted when no stored row was read; inserts write no audit entry
                    // and raise no event.
                    ls_message = ls_message + new PBString("Inserting ") + (PBString)ls_udf_name[ll_index] + new PBString("|");

                    // AutoCommit is turned off only around the insert, so the commit or rollback
                    // below decides its outcome; the update branch leaves the setting untouched.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

                    // Column order is request id, order number, UDF number, level, type, then the
                    // data value, matching the insert's column list.
                    IPBValue[] lv_req_insert = new IPBValue[] { ll_udf_no, (IPBValue)ll_udf_order[ll_index], (IPBValue)ll_udf_no_array[ll_index],
                        (IPBValue)ls_udf_level_array[ll_index], (IPBValue)ls_udf_type[ll_index], (IPBValue)ls_udf_data_array[ll_index] };
                    DBStatement lst_req_insert = new DBStatement(new string[] { "insert INTO sr_req_udf    (request_id,   order_no,   udf_no,   udf_level,   udf_type,   data_value)   VALUES (",
                        ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, lv_req_insert);
                    PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_req_insert, lv_req_insert,
                        c__traveller.GetCurrentApplication().sqlca);

                    ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                    if ((bool)(ll_ret == (PBLong)new PBInt(0)))
                    {
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");

                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }

                    // Restores AutoCommit to true whether the insert succeeded or failed.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
                }
            }
            else
            {
                // Action-level keys put the action id in place of the request id; the entry's
                // level value is matched against the act_level_ind column.
                IPBValue[] lv_act_keys = new IPBValue[] { (IPBValue)ll_udf_action_id_array[ll_index], (IPBValue)ll_udf_order[ll_index], (IPBValue)ll_udf_no_array[ll_index],
                    (IPBValue)ls_udf_level_array[ll_index], (IPBValue)ls_udf_type[ll_index] };
                IPBValue[] lv_act_value = new IPBValue[] { ls_curr_value };
                DBStatement lst_act_select = new DBStatement(new string[] { "select data_value     from sr_act_udf    where action_id = ", " and    order_no = ",
                    " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " }, lv_act_keys);
                lst_act_select = new DBStatement(lst_act_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_act_select, lv_act_keys, lv_act_value,
                    new PBDataType[] { StringDataType }, c__traveller.GetCurrentApplication().sqlca);
                ls_curr_value = (PBString)lv_act_value[0];

                ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                if ((bool)(ll_ret == (PBLong)new PBInt(0)))
                {
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_curr_value))
                    {
                        ls_curr_value = new PBString("");
                    }

                    // Same comparison as the request branch: only a differing value leads to an
                    // update.
                    if ((bool)(ls_curr_value != (PBString)ls_udf_data_array[ll_index]))
                    {
                        ls_message = ls_message + new PBString("Updating ") + (PBString)ls_udf_name[ll_index] + new PBString("|");

                        IPBValue[] lv_act_update = new IPBValue[] { (IPBValue)ls_udf_data_array[ll_index], (IPBValue)ll_udf_action_id_array[ll_index],
                            (IPBValue)ll_udf_order[ll_index], (IPBValue)ll_udf_no_array[ll_index], (IPBValue)ls_udf_level_array[ll_index], (IPBValue)ls_udf_type[ll_index] };
                        DBStatement lst_act_update = new DBStatement(new string[] { "update sr_act_udf    SET data_value = ", "    where action_id = ",
                            " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " }, lv_act_update);
                        PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_act_update, lv_act_update,
                            c__traveller.GetCurrentApplication().sqlca);

                        ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                        if ((bool)(ll_ret == (PBLong)new PBInt(0)))
                        {
                            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                            // Audits against the action rather than the request, using the action
                            // id as text for the key.
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("UDF DATA"), (PBString)ls_udf_name[ll_index], 
                                new PBString("M"), PBSystemFunctions.String((PBAny)(PBLong)ll_udf_action_id_array[ll_index]), ls_curr_value, (PBString)ls_udf_data_array[ll_index]);

                            // Unlike the request branch there is no once-only flag here, so every
                            // successful action-level update raises its own "Change Other" event
                            // keyed by its action id.
                            lstr_rs_event.s_key_id.AssignFrom((PBDecimal)(PBLong)ll_udf_action_id_array[ll_index]);
                            lstr_rs_event.s_class = new PBString("A");
                            lstr_rs_event.s_type = new PBString("Change Other");
                            lstr_rs_event.s_desc = new PBString("Change additional data");

                            lstr_rs_event.s_officer = ls_current_officer;

                            c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_rs_event);
                        }
                        else
                        {
                            // Logs the database error and rolls back only this row's change.
                            ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");

                            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                    else
                    {
                        ls_message = ls_message + new PBString("Unchanged ") + (PBString)ls_udf_name[ll_index] + new PBString("|");
                    }
                }
                else
                {
                    ls_message = ls_message + new PBString("Inserting ") + (PBString)ls_udf_name[ll_index] + new PBString("|");

                    // Same AutoCommit handling as the request-level insert: off for the insert,
                    // restored afterwards.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

                    // The action id takes the first column in place of the request id; the other
                    // values follow the request-level insert order.
                    IPBValue[] lv_act_insert = new IPBValue[] { (IPBValue)ll_udf_action_id_array[ll_index], (IPBValue)ll_udf_order[ll_index], (IPBValue)ll_udf_no_array[ll_index],
                        (IPBValue)ls_udf_level_array[ll_index], (IPBValue)ls_udf_type[ll_index], (IPBValue)ls_udf_data_array[ll_index] };
                    DBStatement lst_act_insert = new DBStatement(new string[] { "insert INTO sr_act_udf    (action_id,   order_no,   udf_no,   act_level_ind,   udf_type,   data_value)   VALUES (",
                        ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, lv_act_insert);
                    PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_act_insert, lv_act_insert,
                        c__traveller.GetCurrentApplication().sqlca);

                    ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                    if ((bool)(ll_ret == (PBLong)new PBInt(0)))
                    {
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        // A failed action-level insert is logged with the database error text and
                        // rolled back; the loop continues with the next entry.
                        ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");

                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }

                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
                }
            }
        }

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_number = (PBLong)new PBInt(0);

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_order = (PBLong)new PBInt(0);

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_name = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_type = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_depends = (PBLong)new PBInt(0);

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_op_code = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_dep_value = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_fld_size = (PBLong)new PBInt(0);

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_mandatory_ind = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_active_ind = new PBString("N");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_action_reqd = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_action_comp = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_action_id = (PBLong)new PBInt(0);

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).action_required = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_data = new PBString("");

        ((c__udf_details)lstr_udf_details[lstr_udf_details.Extend(1)]).udf_level = new PBString("");

        // The result is assembled from the request id, the log and the default-valued detail list
        // filled just above (zeros, empty strings and udf_active_ind "N"), not from the saved
        // entries.
        lstr_rqdat.request_id = request_id;

        // Status is set to 0 however the individual writes went; failures are reported only
        // through the "failed error" entries in the message.
        lstr_rqdat.ws_status = (PBLong)new PBInt(0);

        lstr_rqdat.ws_message = ls_message;

        // Copies the default-valued detail list into the result's udf_dets.
        lstr_rqdat.udf_dets.AssignFrom(lstr_udf_details);

        return lstr_rqdat;

        #endregion
    }
}
