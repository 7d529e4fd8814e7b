/*
 * Creates a manual action on a service request and returns a result whose status is -1 with a
 * reason, or the new action id. It reads the request's service, request and function codes and
 * decides whether the function code is kept. It then checks that the action code exists, that the
 * officer is available and that the request is not finalised. Next it works out a position, clears
 * any manual action already at that position and inserts the new row. On a good insert it commits,
 * writes two event entries and hands off to uf_create_action.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
    /// <summary>
    /// The result's ws_status is -1 for a rejected input or a failed insert, and the new action id
    /// on success. In that case ws_message holds the text returned by uf_create_action.
    /// email_officer and comment_text are only passed on to uf_create_action, while due_date
    /// supplies the response date and time columns of the inserted row.
    /// </summary>
    [PBFunction("uf_create_manual_action")]
    public virtual c__ws_result uf_create_manual_action(PBLong request_id, PBString action_required, PBString officer_assigned, PBDate due_date, PBString email_officer, PBString comment_text, PBBoolean reopen, PBString time_calc, PBString created_by)
    {

        // Holds the count of matching action-required codes, not a string, despite its prefix.
        PBLong ls_act_found = 0;
        PBLong ll_position = 0;
        PBLong ll_action_id = 0;
        PBLong ll_count = 0;
        PBLong ll_manual_max = 0;
        PBString ls_service = "";
        PBString ls_request = "";
        PBString ls_function = "";
        PBString ls_oride_ind = "";
        PBString ls_finalise_ind = "";
        PBString ls_finalised = "";
        PBString ls_status = "";
        PBString ls_terminate = "";
        PBString ls_user_id = "";
        PBString ls_ret_text = "";
        PBDateTime ldt_today = PBDateTime.DefaultValue;
        PBDateTime ldt_trigger_date = PBDateTime.DefaultValue;
        PBDateTime ldt_sql_time = PBDateTime.DefaultValue;
        // Output buffer for each single-row select: it is rebuilt before every query and read back
        // by index in the order of that query's select list.
        IPBValue[] lv_out;

        c__st_rs_event_ret lst_eve = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        c__ws_result lst_ret = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // This user id is written as created_by, set as the officer on both event entries and
        // passed on to uf_create_action.
        ls_user_id = created_by;
        lv_out = new IPBValue[] { ls_service, ls_request, ls_function };
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
            "select service_code,request_code,function_code " +
            "    from sr_requests " +
            "    where request_id = ",
            " "
        }, new IPBValue[] {
            request_id
        }), new DBOutputVarInfo[] {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        }), new IPBValue[] {
            request_id
        }, lv_out, new PBDataType[] {
            PBDataType.String,
            PBDataType.String,
            PBDataType.String
        }, c__traveller.GetCurrentApplication().sqlca);
        // These three codes identify the request type; every later lookup that takes service,
        // request and function uses them.
        ls_service = (PBString)lv_out[0];
        ls_request = (PBString)lv_out[1];
        ls_function = (PBString)lv_out[2];
        // The override indicator is looked up only when the request carries a non-empty function
        // code; otherwise the finalise indicator falls straight to "N".
        if (!(PBSystemFunctions.IsNull(ls_function) | ls_function == ""))
        {
            lv_out = new IPBValue[] { ls_oride_ind };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                "select oride_ind " +
                "    from sr_request_fncts " +
                "    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                " "
            }, new IPBValue[] {
                ls_service,
                ls_request,
                ls_function
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                ls_service,
                ls_request,
                ls_function
            }, lv_out, new PBDataType[] {
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_oride_ind = (PBString)lv_out[0];
            // A null or empty override indicator is treated as "N".
            if (PBSystemFunctions.IsNull(ls_oride_ind) | ls_oride_ind == "")
            {
                ls_finalise_ind = "N";
            }
            else
            {
                ls_finalise_ind = ls_oride_ind;
            }
        }
        else
        {
            ls_finalise_ind = "N";
        }
        // With indicator "N" the function code is blanked. The action-code count and the profile
        // position lookup then match rows whose function_code is empty. For example, a request
        // with function F and no override indicator is matched under service and request with
        // function ''.
        if (ls_finalise_ind == "N")
        {
            ls_function = "";
        }
        lv_out = new IPBValue[] { ls_act_found };
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
            "select count (assign_code) " +
            "    from sr_actn_reqd_code " +
            "    where service_code = ",
            "    and request_code = ",
            "    and function_code = ",
            " "
        }, new IPBValue[] {
            ls_service,
            ls_request,
            ls_function
        }), new DBOutputVarInfo[] {
            new DBOutputVarInfo(false)
        }), new IPBValue[] {
            ls_service,
            ls_request,
            ls_function
        }, lv_out, new PBDataType[] {
            PBDataType.Long
        }, c__traveller.GetCurrentApplication().sqlca);
        ls_act_found = (PBLong)lv_out[0];
        // No matching action code stops the method here, before any row is changed.
        if (ls_act_found == 0)
        {
            lst_ret.ws_status = -1;
            lst_ret.ws_message = "Action Required not found";
            return lst_ret;
        }
        lv_out = new IPBValue[] { ls_status, ls_terminate };
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
            "select status_ind,terminate_ind " +
            "    from sr_responsible " +
            "    where responsible_code = ",
            " "
        }, new IPBValue[] {
            officer_assigned
        }), new DBOutputVarInfo[] {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        }), new IPBValue[] {
            officer_assigned
        }, lv_out, new PBDataType[] {
            PBDataType.String,
            PBDataType.String
        }, c__traveller.GetCurrentApplication().sqlca);
        ls_status = (PBString)lv_out[0];
        ls_terminate = (PBString)lv_out[1];
        // An officer marked inactive (status "N") or terminated (terminate "Y") is refused, again
        // before any write.
        if (ls_status == "N" | ls_terminate == "Y")
        {
            lst_ret.ws_status = -1;
            lst_ret.ws_message = "Officer not available";
            return lst_ret;
        }
        // The finalised check applies only when not reopening, so a reopen can add an action to a
        // finalised request.
        if (reopen == false)
        {
            lv_out = new IPBValue[] { ls_finalised };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                "select finalised_ind " +
                "    from sr_requests " +
                "    where request_id = ",
                " "
            }, new IPBValue[] {
                request_id
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                request_id
            }, lv_out, new PBDataType[] {
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_finalised = (PBString)lv_out[0];
            if (ls_finalised == "Y")
            {
                lst_ret.ws_status = -1;
                lst_ret.ws_message = "Cannot add manual action to finalised requests";
                return lst_ret;
            }
        }
        // Without reopen, the position follows the highest position in the request-type profile
        // and in the manual actions already added to this request. With reopen, it follows the
        // highest position already assigned on this request. Either way the step is 10, so a
        // maximum of 40 gives position 50.
        if (reopen == false)
        {
            lv_out = new IPBValue[] { ll_position };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                "select max (position_no) " +
                "    from sr_req_profile " +
                "    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                " "
            }, new IPBValue[] {
                ls_service,
                ls_request,
                ls_function
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                ls_service,
                ls_request,
                ls_function
            }, lv_out, new PBDataType[] {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            ll_position = (PBLong)lv_out[0];
            // Manual actions already added to this request sit after the profile, so the new one
            // goes after the highest of them.
            lv_out = new IPBValue[] { ll_manual_max };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                "select max (position_no) " +
                "    from sr_req_manual_act " +
                "    where request_id = ",
                " "
            }, new IPBValue[] {
                request_id
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                request_id
            }, lv_out, new PBDataType[] {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            ll_manual_max = (PBLong)lv_out[0];
            // The larger of the two maxima wins. For example, a profile maximum of 30 and a manual
            // maximum of 50 give position 50 + 10 = 60.
            if (ll_manual_max > ll_position)
            {
                ll_position = ll_manual_max;
            }
            ll_position = ll_position + 10;
        }
        else
        {
            // For a reopen, the base is the highest position already assigned on this request,
            // ignoring the profile and the manual-action table.
            lv_out = new IPBValue[] { ll_position };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                "select max (position_no) " +
                "    from sr_assigned_to " +
                "    where request_id = ",
                " "
            }, new IPBValue[] {
                request_id
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                request_id
            }, lv_out, new PBDataType[] {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            ll_position = (PBLong)lv_out[0];
            ll_position = ll_position + 10;
        }
        // Counts manual actions already stored at the computed position for this request.
        lv_out = new IPBValue[] { ll_count };
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
            "select count (request_id) " +
            "    from sr_req_manual_act " +
            "    where request_id = ",
            "    and position_no = ",
            " "
        }, new IPBValue[] {
            request_id,
            ll_position
        }), new DBOutputVarInfo[] {
            new DBOutputVarInfo(false)
        }), new IPBValue[] {
            request_id,
            ll_position
        }, lv_out, new PBDataType[] {
            PBDataType.Long
        }, c__traveller.GetCurrentApplication().sqlca);
        ll_count = (PBLong)lv_out[0];
        // An existing row at that position is deleted and committed on its own, so the slot is
        // clear for the insert. This commit is separate, so the delete stays even if the later
        // insert is rolled back.
        if (ll_count > 0)
        {
            PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
                "delete from sr_req_manual_act where request_id = ",
                "    and position_no = ",
                " "
            }, new IPBValue[] {
                request_id,
                ll_position
            }), new IPBValue[] {
                request_id,
                ll_position
            }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // A null or empty time_calc becomes "N". It is stored in skip_time_taken and passed on to
        // uf_create_action.
        if (PBSystemFunctions.IsNull(time_calc) | time_calc == "")
        {
            time_calc = "N";
        }
        // ldt_today is the creation stamp for created_on. The due date is stored twice: at
        // midnight as response_date, and joined with the current clock time as response_time.
        ldt_today = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        ldt_trigger_date = PBSystemFunctions.DateTime(due_date, PBSystemFunctions.Time("00:00:00"));
        ldt_sql_time = PBSystemFunctions.DateTime(due_date, PBSystemFunctions.Now());
        // The action id is taken before the insert. It is the row key, the key of the second event
        // entry and, on success, the returned status.
        ll_action_id = c__f_get_action_id.f_get_action_id();
        // With autocommit off, the insert stays pending until the explicit commit on success or
        // the rollback on failure below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
        // Ten values are bound in order: request, action id, position, action code, officer,
        // response date, response time, skip_time_taken, created_by and created_on. Every other
        // column is a literal, such as 'N' flags, zero counts, empty codes, action_format 'D' and
        // create_now 'Y'.
        PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
            "insert into sr_req_manual_act (request_id,action_id,position_no,assign_code,responsible_code,mail_notify,priority_code,response_days,response_hrs,response_mins, " +
            "  response_date,response_time,include_sat,include_sun,include_hols,include_shols,action_format,notify_client,acknowledge_code, " +
            "  weekend_ind,after_pos_no,cal_code,after_pos_no_outcome,change_action_reqd,change_action_officer,change_priority, " +
            "  skip_time_taken,fasttrack,allow_reject,on_reject_ind,in_id_no,after_action_id,created_by,created_on,trigger_date,trigger_time,create_now) " +
            "  values (",
            ",",
            ",",
            ",",
            ",",
            ",'N','',0,0,0,",
            ",",
            ",'N','N','N','N','D','N','', " +
            "  'N',0,'','','N','N','N',",
            ",'N','N','N',0,0,",
            ",",
            ",'','','Y')"
        }, new IPBValue[] {
            request_id,
            ll_action_id,
            ll_position,
            action_required,
            officer_assigned,
            ldt_trigger_date,
            ldt_sql_time,
            time_calc,
            ls_user_id,
            ldt_today
        }), new IPBValue[] {
            request_id,
            ll_action_id,
            ll_position,
            action_required,
            officer_assigned,
            ldt_trigger_date,
            ldt_sql_time,
            time_calc,
            ls_user_id,
            ldt_today
        }, c__traveller.GetCurrentApplication().sqlca);
        // SQLCode 0 from the insert means success; any other code takes the rollback branch.
        if (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0))
        {
            // The insert is committed before the event entries are written and before
            // uf_create_action runs.
            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            // One event structure is reused for two entries. The first is keyed by request id with
            // class "R".
            lst_eve.s_key_id.AssignFrom(request_id);
            lst_eve.s_class = "R";
            lst_eve.s_type = "New Manual Action";
            lst_eve.s_officer = ls_user_id;
            // Both entries carry the same description, for example "Created Action ID 1234" when
            // the new id is 1234.
            ls_ret_text = "Created Action ID " + PBSystemFunctions.String(ll_action_id);
            lst_eve.s_desc = ls_ret_text;
            lst_eve.s_officer = ls_user_id;
            c__f_rs_set_event_entry.f_rs_set_event_entry(lst_eve);
            // The second entry is keyed by the new action id with class "A". It keeps the type
            // "New Manual Action" set for the first entry.
            lst_eve.s_key_id.AssignFrom(ll_action_id);
            lst_eve.s_class = "A";
            lst_eve.s_desc = ls_ret_text;
            lst_eve.s_officer = ls_user_id;
            c__f_rs_set_event_entry.f_rs_set_event_entry(lst_eve);
            // The follow-on work receives the finalise indicator, the possibly blanked function
            // code and the computed position. Its returned text becomes the message, but the
            // status is set to the action id whatever that text says.
            ls_ret_text = this.uf_create_action(ll_action_id, request_id, ls_service, ls_request, ls_function, action_required, ls_finalise_ind, officer_assigned, ls_user_id, email_officer, comment_text, ll_position, reopen, time_calc);
            lst_ret.ws_message = ls_ret_text;
            lst_ret.ws_status = ll_action_id;
        }
        else
        {
            // The error text is read before the rollback and appended to the message. The rollback
            // undoes only the pending insert.
            ls_ret_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            lst_ret.ws_status = -1;
            lst_ret.ws_message = "Error creating notification action. SQL Error: " + ls_ret_text;
            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // Success and insert failure both end here; the earlier checks return on their own.
        return lst_ret;
    }
}
