/*
 * Exposes a web service call that checks the caller's login, then reads the given action's
 * assignment and the request's service, request and function codes, and hands a request summary to
 * an action-processing object once for each entry in position_no_arr. Each database read is a
 * single-row select on the application's shared transaction object. Output values go in and come
 * back through an IPBValue array. The summary is filled in stages: request-level fields first,
 * then the responsible officer, then per-position fields overwritten on each loop pass before the
 * trigger call. A final recount of the request's assignments decides whether ls_result reports
 * success.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject
{
    #region Methods

    /// <summary>
    /// Returns the login check's status and message when validation fails, or status 0 and SUCCESS
    /// when the recount finds assignments; otherwise ls_result keeps the values it was created
    /// with.
    /// </summary>
    [PBFunction("ws_trigger_dependant_action_v5", PBModifier.None, PBFunctionType.WebServiceFunction)]
    public virtual c__completed_action ws_trigger_dependant_action_v5(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString resp_officer, PBString bypass, [PBArray(typeof(PBLong))] PBUnboundedLongArray position_no_arr, [PBArray(typeof(PBString))] PBUnboundedStringArray action_type_arr, PBString act_type, [PBReadOnly] PBLong position_no, PBString officer_type, PBDateTime due_datetime, [PBArray(typeof(PBString))] PBUnboundedStringArray act_officer_arr, [PBArray(typeof(PBString))] PBUnboundedStringArray act_udf_arr, [PBArray(typeof(PBDateTime))] PBUnboundedDateTimeArray prompt_time_date)
    {
        #region Local Variables

        PBLong count = PBLong.DefaultValue;

        PBLong apos_no = PBLong.DefaultValue;
        PBLong status;
        PBLong j;
        // Compared against the recount below; nothing here assigns it, so it stays at its default
        // of zero.
        PBLong num = PBLong.DefaultValue;
        PBLong pos;

        PBString sqlerrtext;
        PBString resp_code = PBString.DefaultValue;
        PBString service = PBString.DefaultValue;
        PBString request = PBString.DefaultValue;
        PBString function = PBString.DefaultValue;
        PBString task = PBString.DefaultValue;
        PBString act_reqd = PBString.DefaultValue;
        PBString oride;

        PBString act_officer_str;
        PBString act_udf;

        PBBoolean validated;

        PBDateTime prompt_time;

        c__st_rs_req_sum st_rs_req_sum;
        st_rs_req_sum = (c__st_rs_req_sum)CreateInstance(typeof(c__st_rs_req_sum));

        c__login_result login;
        login = (c__login_result)CreateInstance(typeof(c__login_result));

        c__completed_action ls_result;
        ls_result = (c__completed_action)CreateInstance(typeof(c__completed_action));

        #endregion

        #region Execution

        // The login result is cloned, so the local copy is read without touching the object
        // f_check_login returned.
        login = (c__login_result)c__f_check_login.f_check_login(user_id, password).Clone();
        validated = login.validated;
        status = login.ws_status;
        sqlerrtext = login.ws_message;

        // A failed login returns at once with the login's own status and message, and no database
        // work is done.
        if ((bool)!validated)
        {
            ls_result.ws_status = status;
            ls_result.ws_message = sqlerrtext;

        }
        else
        {
            // One processing object serves every trigger call in the loop below.
            c__u_rs_nvo_act_process nvo_process = null;
            nvo_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
            IPBValue[] lv_assigned;
            lv_assigned = new IPBValue[3];
            lv_assigned[0] = apos_no;
            lv_assigned[1] = task;
            lv_assigned[2] = act_reqd;
            // The select fills the array slots in column order, so position_no lands in apos_no,
            // outcome_code in task and reason_assigned in act_reqd; the values are copied back out
            // afterwards.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select position_no,outcome_code,reason_assigned     from sr_assigned_to    where action_id = ", @" " }, new IPBValue[] { action_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { action_id }, lv_assigned, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            apos_no = (PBLong)lv_assigned[0];
            task = (PBString)lv_assigned[1];
            act_reqd = (PBString)lv_assigned[2];

            IPBValue[] lv_count;
            lv_count = new IPBValue[1];
            lv_count[0] = count;
            // This count of the request's assignments is taken again after the triggers, and only
            // the later value is compared.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select count (action_id)    from sr_assigned_to    where request_id = ", @" " }, new IPBValue[] { request_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { request_id }, lv_count, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
            count = (PBLong)lv_count[0];

            IPBValue[] lv_codes;
            lv_codes = new IPBValue[3];
            lv_codes[0] = service;
            lv_codes[1] = request;
            lv_codes[2] = function;
            PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select service_code,request_code,function_code     from sr_requests    where request_id = ", @" " }, new IPBValue[] { request_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { request_id }, lv_codes, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            service = (PBString)lv_codes[0];
            request = (PBString)lv_codes[1];
            function = (PBString)lv_codes[2];

            // Null codes become empty strings so the function test and the summary fields below
            // never carry null.
            if ((bool)PBSystemFunctions.IsNull((PBAny)service))
            {
                service = new PBString(@"");
            }

            if ((bool)PBSystemFunctions.IsNull((PBAny)request))
            {
                request = new PBString(@"");
            }

            if ((bool)PBSystemFunctions.IsNull((PBAny)function))
            {
                function = new PBString(@"");
            }

            // The override indicator defaults to N and is looked up only when a function code
            // exists; a null or empty result also falls back to N.
            oride = new PBString(@"N");

            if ((bool)(function != new PBString(@"")))
            {
                IPBValue[] lv_override;
                lv_override = new IPBValue[1];
                lv_override[0] = oride;
                PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select oride_ind     from sr_request_fncts    where service_code = ", @"    and request_code = ", @"    and function_code = ", @" " }, new IPBValue[] { service, request, function }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { service, request, function }, lv_override, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                oride = (PBString)lv_override[0];

                if ((bool)(PBSystemFunctions.IsNull((PBAny)oride) | oride == new PBString(@"")))
                {
                    oride = new PBString(@"N");
                }
            }

            st_rs_req_sum.s_request_id = request_id;
            st_rs_req_sum.s_service = service;
            st_rs_req_sum.s_request = request;
            st_rs_req_sum.s_function = function;
            // position_no and apos_no are narrowed to PBInt to fit the summary fields.
            st_rs_req_sum.s_position = (PBInt)position_no;
            st_rs_req_sum.s_apos_no = (PBInt)apos_no;
            st_rs_req_sum.s_task = task;
            st_rs_req_sum.s_action_id = action_id;
            st_rs_req_sum.s_return = act_type;
            st_rs_req_sum.s_anums.AssignFrom(position_no_arr);
            st_rs_req_sum.s_array.AssignFrom(action_type_arr);
            st_rs_req_sum.s_act_reqd = act_reqd;
            st_rs_req_sum.s_user_id = user_id;
            st_rs_req_sum.s_datetime = due_datetime;
            // officer_type is stored in the s_weekend field as it stands.
            st_rs_req_sum.s_weekend = officer_type;
            st_rs_req_sum.s_oride = oride;
            st_rs_req_sum.s_user_id = user_id;

            // A non-empty resp_officer is used directly; otherwise responsible_code is read from
            // sr_parameters, a select with no filter that expects a single row.
            if ((bool)(resp_officer != new PBString(@"")))
            {
                st_rs_req_sum.s_officer_code = resp_officer;
            }
            else
            {
                IPBValue[] lv_resp_code;
                lv_resp_code = new IPBValue[1];
                lv_resp_code[0] = resp_code;
                PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select responsible_code     from sr_parameters " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_resp_code, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                resp_code = (PBString)lv_resp_code[0];

                st_rs_req_sum.s_officer_code = resp_code;
            }

            bypass = new PBString(@"N");

            if ((bool)(bypass == new PBString(@"N")))
            {
                if ((bool)(PBSystemFunctions.UpperBound(position_no_arr) > new PBInt(0)))
                {
                    // PowerBuilder arrays start at 1, and act_officer_arr, act_udf_arr and
                    // prompt_time_date are read with the same index j, so each needs at least as
                    // many elements as position_no_arr.
                    for (j = (PBLong)new PBInt(1); j <= PBSystemFunctions.UpperBound(position_no_arr); j = (j + (PBLong)new PBInt(1)))
                    {
                        pos = (PBLong)((PBArray)position_no_arr)[j];
                        act_officer_str = (PBString)((PBArray)act_officer_arr)[j];
                        act_udf = (PBString)((PBArray)act_udf_arr)[j];
                        prompt_time = (PBDateTime)((PBArray)prompt_time_date)[j];

                        // A prompt time in year 1900 or year 1, or a null one, is passed on as
                        // null. For example, a value dated in year 1900 reaches s_prompt_date as
                        // null.
                        if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)prompt_time)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)prompt_time)) == new PBInt(1) | PBSystemFunctions.IsNull((PBAny)prompt_time)))
                        {
                            prompt_time.SetNull();
                        }

                        // These four fields are overwritten on every pass. The officer set before
                        // the loop is therefore replaced by each element's act_officer_arr entry.
                        // The request-level fields stay as set above.
                        st_rs_req_sum.s_position = (PBInt)pos;
                        st_rs_req_sum.s_officer_code = act_officer_str;
                        st_rs_req_sum.s_act_udf = act_udf;
                        st_rs_req_sum.s_prompt_date = prompt_time;

                        // The same summary instance is passed on each call, carrying the current
                        // element's position, officer, user-defined value and prompt date.
                        nvo_process.uf_trigger_action(st_rs_req_sum);
                    }
                }

                IPBValue[] lv_recount;
                lv_recount = new IPBValue[1];
                lv_recount[0] = count;
                // The request's assignments are counted again after all triggers have run.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select count (action_id)    from sr_assigned_to    where request_id = ", @" " }, new IPBValue[] { request_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { request_id }, lv_recount, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                count = (PBLong)lv_recount[0];

                // With num at zero, success is set whenever at least one sr_assigned_to row exists
                // for the request. For example, a recount of 3 gives status 0 and SUCCESS.
                if ((bool)(count > num))
                {
                    ls_result.ws_status = (PBLong)new PBInt(0);
                    ls_result.ws_message = new PBString(@"SUCCESS");
                }
            }

            // Pos returns 0 when "database" does not occur in the login message. In that case
            // PBSQL.Stop is called on the application's transaction object.
            pos = PBSystemFunctions.Pos(sqlerrtext, new PBString(@"database"));
            if ((bool)(pos == new PBInt(0)))
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }

        #endregion

        return ls_result;
    }

    #endregion
}
