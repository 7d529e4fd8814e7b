/*
 * Checks the caller's login, then saves a caller-supplied list of user-defined field values for
 * one request. Each entry goes to request-level rows when its action id is 0, and to action-level
 * rows otherwise. For each entry the stored value is read first: a found row is updated only when
 * the value differs, and a missing row is inserted. Each write is committed or rolled back on its
 * own. Successful updates write an audit entry and raise an event, and a pipe-separated progress
 * log is returned as the message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Always returns a newly created result object. On a failed login only ws_status and
    /// ws_message from the login check are set. Otherwise it carries status 0, the progress log,
    /// request_id and one placeholder detail entry, not the saved values.
    /// </summary>
    [PBFunction("ws_update_req_udfs", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_udf_list ws_update_req_udfs(PBString user_id, PBString password, PBLong request_id, c__request_udf_list a_data)
    {
        PBLong li_idx = new PBLong();
        PBLong li_num_dets = new PBLong();
        PBLong li_code = new PBLong();
        PBLong ll_request_id = new PBLong();
        // The lla_ and lsa_ arrays declared here are parallel: index i in each holds one field of
        // the i-th entry of a_data. The first loop fills them and the second loop reads them.
        PBUnboundedLongArray lla_udf_nos = new PBUnboundedLongArray();
        PBUnboundedLongArray lla_order_nos = new PBUnboundedLongArray();
        PBUnboundedLongArray lla_action_ids = new PBUnboundedLongArray();
        PBUnboundedLongArray lla_depends = new PBUnboundedLongArray();
        PBLong ll_status = new PBLong();
        PBUnboundedLongArray lla_fld_size = new PBUnboundedLongArray();
        PBLong ll_pos = new PBLong();
        PBString ls_msg = new PBString();
        PBString ls_data = new PBString();
        PBUnboundedStringArray lsa_data = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_action_required = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_action_reqd = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_action_comp = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_op_codes = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_names = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_types = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_dep_values = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_looktypes = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_act_levels = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_mand_ind = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_active_ind = new PBUnboundedStringArray();
        PBString ls_login_msg = new PBString();
        PBUnboundedStringArray lsa_action_req_code = new PBUnboundedStringArray();
        PBString ls_officer = new PBString();
        PBBoolean lb_valid = PBBoolean.DefaultValue;
        // Starts false and flips to true after the first successful request-level update, so the
        // "Modify UDF" event is raised at most once per call even when several request fields
        // change.
        PBBoolean lb_has_changed = new PBBoolean(false);

        c__login_result lnv_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__request_udf_list lnv_res = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
        c__request_udf_list lnv_ret_data = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
        c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        c__udf_details lstr_udf_det = (c__udf_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__udf_details));
        PBUnboundedArray lna_udf_dets = new PBUnboundedArray(typeof(c__udf_details));

        // The login check result is cloned, and its validated, ws_status and ws_message fields
        // decide between the early-out branch and the save path.
        lnv_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_valid = lnv_result.validated;
        ll_status = lnv_result.ws_status;
        ll_request_id = request_id;

        // The loops work on a clone of a_data, so the caller's object is only read.
        lnv_res = PBSystemFunctions.PBClone(a_data);
        ls_login_msg = lnv_result.ws_message;


        if ((bool)(lb_valid == new PBBoolean(false)))
        {
            // On a failed login nothing is read from or written to the database; the login status
            // and message are passed straight back.
            lnv_ret_data.ws_status = ll_status;
            lnv_ret_data.ws_message = ls_login_msg;
        }
        else
        {
            // Looks up the officer code by case-insensitive match on user_id. The same code is
            // stamped on every event raised below, whether request-level or action-level.
            IPBValue[] lva_officer = new IPBValue[] { ls_officer };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) })
			, new IPBValue[] { user_id }
			, lva_officer, new PBDataType[] { PBDataType.String  }, c__traveller.GetCurrentApplication().sqlca
			);
            ls_officer = (PBString)lva_officer[0];

            // The upper bound of the detail array sets the count for both loops. With zero entries
            // both loops are skipped and only the summary line is logged, e.g. 3 entries log
            // "Found  3entries|" and 0 entries log "Found  0entries|".
            li_num_dets = PBSystemFunctions.UpperBound(lnv_res.udf_dets);
            ls_msg = ls_msg + new PBString("Found  ") + PBSystemFunctions.String(li_num_dets) + new PBString("entries|");

            for (li_idx = (PBLong)new PBInt(1); (bool)(li_idx <= li_num_dets); li_idx += (PBLong)new PBInt(1))
            {
                // Each entry is cloned, and its fields are copied into the parallel arrays at the
                // same index. Extend(li_idx) grows each array so that index li_idx exists before
                // it is assigned.
                lstr_udf_det = PBSystemFunctions.PBClone((c__udf_details)((PBArray)lnv_res.udf_dets)[li_idx]);

                ((PBArray)lla_udf_nos)[lla_udf_nos.Extend((int)li_idx)] = lstr_udf_det.udf_number;
                ((PBArray)lla_order_nos)[lla_order_nos.Extend((int)li_idx)] = lstr_udf_det.udf_order;

                ((PBArray)lsa_names)[lsa_names.Extend((int)li_idx)] = lstr_udf_det.udf_name;
                ((PBArray)lsa_types)[lsa_types.Extend((int)li_idx)] = lstr_udf_det.udf_type;
                ((PBArray)lsa_looktypes)[lsa_looktypes.Extend((int)li_idx)] = lstr_udf_det.udf_looktype;
                ((PBArray)lla_depends)[lla_depends.Extend((int)li_idx)] = lstr_udf_det.udf_depends;
                ((PBArray)lsa_op_codes)[lsa_op_codes.Extend((int)li_idx)] = lstr_udf_det.udf_op_code;
                ((PBArray)lsa_dep_values)[lsa_dep_values.Extend((int)li_idx)] = lstr_udf_det.udf_dep_value;
                ((PBArray)lla_fld_size)[lla_fld_size.Extend((int)li_idx)] = lstr_udf_det.udf_fld_size;
                ((PBArray)lsa_mand_ind)[lsa_mand_ind.Extend((int)li_idx)] = lstr_udf_det.udf_mandatory_ind;
                ((PBArray)lsa_active_ind)[lsa_active_ind.Extend((int)li_idx)] = lstr_udf_det.udf_active_ind;
                ((PBArray)lsa_action_reqd)[lsa_action_reqd.Extend((int)li_idx)] = lstr_udf_det.udf_action_reqd;
                ((PBArray)lsa_action_comp)[lsa_action_comp.Extend((int)li_idx)] = lstr_udf_det.udf_action_comp;
                ((PBArray)lla_action_ids)[lla_action_ids.Extend((int)li_idx)] = lstr_udf_det.udf_action_id;
                ((PBArray)lsa_data)[lsa_data.Extend((int)li_idx)] = lstr_udf_det.udf_data;
                ((PBArray)lsa_act_levels)[lsa_act_levels.Extend((int)li_idx)] = lstr_udf_det.udf_level;
                ((PBArray)lsa_action_required)[lsa_action_required.Extend((int)li_idx)] = lstr_udf_det.action_required;
                ((PBArray)lsa_action_req_code)[lsa_action_req_code.Extend((int)li_idx)] = lstr_udf_det.action_required_code;
            }

            // An action id of 0 routes the entry to sr_req_udf, keyed by request_id. Any other
            // value routes it to sr_act_udf, keyed by that action id. Both tables also key on
            // order number, field number, level and type.
            for (li_idx = (PBLong)new PBInt(1); (bool)(li_idx <= li_num_dets); li_idx += (PBLong)new PBInt(1))
            {
                if ((bool)((PBLong)((PBArray)lla_action_ids)[li_idx] == (PBLong)new PBInt(0)))
                {
                    IPBValue[] lva_data = new IPBValue[] { ls_data };
                    // Singleton select of the stored value for this entry's key, returned into
                    // ls_data.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select data_value     from sr_req_udf    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, new IPBValue[] { ll_request_id
			, (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) })
			, new IPBValue[] { ll_request_id
			, (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] }
			, lva_data, new PBDataType[] { PBDataType.String  }, c__traveller.GetCurrentApplication().sqlca
			);
                    ls_data = (PBString)lva_data[0];

                    // SQLCode 0 means a row was read. Any other code, whether no row or an error,
                    // sends the entry to the insert branch.
                    li_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(li_code == (PBLong)new PBInt(0)))
                    {
                        // A null stored value becomes an empty string, so an empty incoming value
                        // compares equal and is logged "Unchanged" instead of being rewritten.
                        if ((bool)PBSystemFunctions.IsNull(ls_data))
                        {
                            ls_data = new PBString("");
                        }
                        // Only differing values are written. For example, stored "A" and incoming
                        // "B" log "Updating <name>|", update the row to "B" and audit old "A"
                        // against new "B".
                        if ((bool)(ls_data != (PBString)((PBArray)lsa_data)[li_idx]))
                        {
                            ls_msg = ls_msg + new PBString("Updating ") + (PBString)((PBArray)lsa_names)[li_idx] + new PBString("|");



                            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_req_udf    SET data_value = ", "    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, new IPBValue[] { (IPBValue)((PBArray)lsa_data)[li_idx]
				, ll_request_id, (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] })
				, new IPBValue[] { (IPBValue)((PBArray)lsa_data)[li_idx]
				, ll_request_id, (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] }
				, c__traveller.GetCurrentApplication().sqlca
				);

                            // The SQLCode of the update decides between commit plus audit and
                            // event, or rollback plus an error line.
                            li_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                            if ((bool)(li_code == (PBLong)new PBInt(0)))
                            {
                                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                // The audit is written only after the commit succeeds. It passes
                                // the request id as text, the old value read above and the new
                                // incoming value.
                                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("UDF DATA"), (PBString)((PBArray)lsa_names)[li_idx], new PBString("M"), PBSystemFunctions.String(request_id), ls_data, (PBString)((PBArray)lsa_data)[li_idx]);

                                // Only the first successful request-level update in this call
                                // fills and raises the event, keyed by the request id with class
                                // "R".
                                if ((bool)(lb_has_changed == new PBBoolean(false)))
                                {
                                    lstr_event.s_key_id.AssignFrom((PBDecimal)request_id);
                                    lstr_event.s_class = new PBString("R");
                                    lstr_event.s_type = new PBString("Modify UDF");
                                    lstr_event.s_desc = new PBString("Modified user defined fields");
                                    lstr_event.s_officer = ls_officer;
                                    c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
                                    lb_has_changed = new PBBoolean(true);
                                }
                            }
                            else
                            {
                                // The SQL error text is appended to the log and this update is
                                // rolled back. Commits already made for earlier entries stay, and
                                // the loop continues with the next entry.
                                ls_msg = ls_msg + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
                                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                        else
                        {
                            ls_msg = ls_msg + new PBString("Unchanged ") + (PBString)((PBArray)lsa_names)[li_idx] + new PBString("|");
                        }
                    }
                    else
                    {
                        // AutoCommit is switched off around the insert so that the explicit commit
                        // or rollback below decides the outcome. It is set back to true afterwards
                        // whichever way the insert went.
                        ls_msg = ls_msg + new PBString("Inserting ") + (PBString)((PBArray)lsa_names)[li_idx] + new PBString("|");

                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_udf    (request_id,   order_no,   udf_no,   udf_level,   udf_type,   data_value)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { ll_request_id
                , (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx], (IPBValue)((PBArray)lsa_data)[li_idx] })
                , new IPBValue[] { ll_request_id
                , (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx], (IPBValue)((PBArray)lsa_data)[li_idx] }
                , c__traveller.GetCurrentApplication().sqlca
                );
                        // A successful insert is committed, but inserts write no audit entry and
                        // raise no event.
                        li_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                        if ((bool)(li_code == (PBLong)new PBInt(0)))
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            ls_msg = ls_msg + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
                    }
                }
                else
                {
                    // The action-level path mirrors the request-level one but keys on the entry's
                    // action id, and the level is matched against the act_level_ind column.
                    IPBValue[] lva_data = new IPBValue[] { ls_data };
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select data_value     from sr_act_udf    where action_id = ", " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " }, new IPBValue[] { (IPBValue)((PBArray)lla_action_ids)[li_idx], (IPBValue)((PBArray)lla_order_nos)[li_idx]
					, (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) })
					, new IPBValue[] { (IPBValue)((PBArray)lla_action_ids)[li_idx], (IPBValue)((PBArray)lla_order_nos)[li_idx]
					, (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] }
					, lva_data, new PBDataType[] { PBDataType.String  }, c__traveller.GetCurrentApplication().sqlca
					);
                    ls_data = (PBString)lva_data[0];

                    li_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    // As above, any non-zero SQLCode from the read is treated as a missing row and
                    // leads to an insert.
                    if ((bool)(li_code == (PBLong)new PBInt(0)))
                    {
                        if ((bool)PBSystemFunctions.IsNull(ls_data))
                        {
                            ls_data = new PBString("");
                        }

                        if ((bool)(ls_data != (PBString)((PBArray)lsa_data)[li_idx]))
                        {
                            ls_msg = ls_msg + new PBString("Updating ") + (PBString)((PBArray)lsa_names)[li_idx] + new PBString("|");

                            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_act_udf    SET data_value = ", "    where action_id = ", " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " }, new IPBValue[] { (IPBValue)((PBArray)lsa_data)[li_idx]
				, (IPBValue)((PBArray)lla_action_ids)[li_idx], (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] })
				, new IPBValue[] { (IPBValue)((PBArray)lsa_data)[li_idx]
				, (IPBValue)((PBArray)lla_action_ids)[li_idx], (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx] }
				, c__traveller.GetCurrentApplication().sqlca
				);


                            li_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                            if ((bool)(li_code == (PBLong)new PBInt(0)))
                            {
                                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                // The audit uses class "ACTION" and the action id, not the request
                                // id, as its key text.
                                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("UDF DATA"), (PBString)((PBArray)lsa_names)[li_idx], new PBString("M"), PBSystemFunctions.String((PBLong)((PBArray)lla_action_ids)[li_idx]), ls_data, (PBString)((PBArray)lsa_data)[li_idx]);


                                // Unlike the request-level path, an event is raised on every
                                // successful action-level update with no once-only flag. The same
                                // lstr_event instance is reused, so all five fields are
                                // overwritten each time.
                                lstr_event.s_key_id.AssignFrom((PBDecimal)(PBLong)((PBArray)lla_action_ids)[li_idx]);
                                lstr_event.s_class = new PBString("A");
                                lstr_event.s_type = new PBString("Change Other");
                                lstr_event.s_desc = new PBString("Change additional data");
                                lstr_event.s_officer = ls_officer;
                                c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
                            }
                            else
                            {
                                // A failed action-level update is logged with the SQL error text
                                // and rolled back, then the loop moves on.
                                ls_msg = ls_msg + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
                                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                        else
                        {
                            ls_msg = ls_msg + new PBString("Unchanged ") + (PBString)((PBArray)lsa_names)[li_idx] + new PBString("|");
                        }
                    }
                    else
                    {
                        ls_msg = ls_msg + new PBString("Inserting ") + (PBString)((PBArray)lsa_names)[li_idx] + new PBString("|");
                        // Same AutoCommit bracket as the request-level insert: off for the insert,
                        // back on after commit or rollback.
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_act_udf    (action_id,   order_no,   udf_no,   act_level_ind,   udf_type,   data_value)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { (IPBValue)((PBArray)lla_action_ids)[li_idx]
                        , (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx], (IPBValue)((PBArray)lsa_data)[li_idx] })
                        , new IPBValue[] { (IPBValue)((PBArray)lla_action_ids)[li_idx]
                        , (IPBValue)((PBArray)lla_order_nos)[li_idx], (IPBValue)((PBArray)lla_udf_nos)[li_idx], (IPBValue)((PBArray)lsa_act_levels)[li_idx], (IPBValue)((PBArray)lsa_types)[li_idx], (IPBValue)((PBArray)lsa_data)[li_idx] }
                        , c__traveller.GetCurrentApplication().sqlca
                        );
                        // Commit on success, rollback with the error logged on failure; no audit
                        // or event follows either way.
                        li_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                        if ((bool)(li_code == (PBLong)new PBInt(0)))
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            ls_msg = ls_msg + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
                    }
                }
            }

            // The result echoes the request id and gets a one-element detail array. That element
            // is filled with zeros, empty strings and active indicator "N" rather than the saved
            // data.
            lnv_ret_data.request_id = request_id;
            lstr_udf_det = (c__udf_details)((PBArray)lna_udf_dets)[lna_udf_dets.Extend(1)];
            lstr_udf_det.udf_number = (PBLong)new PBInt(0);
            lstr_udf_det.udf_order = (PBLong)new PBInt(0);
            lstr_udf_det.udf_name = new PBString("");
            lstr_udf_det.udf_type = new PBString("");
            lstr_udf_det.udf_depends = (PBLong)new PBInt(0);
            lstr_udf_det.udf_op_code = new PBString("");
            lstr_udf_det.udf_dep_value = new PBString("");
            lstr_udf_det.udf_fld_size = (PBLong)new PBInt(0);
            lstr_udf_det.udf_mandatory_ind = new PBString("");
            lstr_udf_det.udf_active_ind = new PBString("N");
            lstr_udf_det.udf_action_reqd = new PBString("");
            lstr_udf_det.udf_action_comp = new PBString("");
            lstr_udf_det.udf_action_id = (PBLong)new PBInt(0);
            lstr_udf_det.action_required = new PBString("");
            lstr_udf_det.udf_data = new PBString("");
            lstr_udf_det.udf_level = new PBString("");

            // Status is 0 whenever login succeeded, even if some statements failed; failures show
            // only as "failed error" lines in the message.
            lnv_ret_data.ws_status = (PBLong)new PBInt(0);
            lnv_ret_data.ws_message = ls_msg;
            // The one-element placeholder array is copied into the result's detail list.
            lnv_ret_data.udf_dets.AssignFrom(lna_udf_dets);


            // Pos returns 0 when "database" does not occur in the login message, and only then is
            // Stop called on the shared transaction object. Otherwise the connection is left as it
            // is.
            ll_pos = PBSystemFunctions.Pos(ls_login_msg, new PBString("database"));
            if ((bool)(ll_pos == (PBLong)new PBInt(0)))
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // Both the failed-login path and the save path return the same result object.
        return lnv_ret_data;
    }
}
