/*
 * Adds a manual action to an existing service request through a web service call and reports the
 * outcome in a c__action_manual. The caller's credentials are checked first. Then a chain of
 * selects on the application's sqlca checks the request, its action-required setup, the assigned
 * officer and, unless reopening, the finalised flag, and each failure returns ws_status -1 with a
 * message. Once past these checks it works out a position number and inserts a sr_req_manual_act
 * row. It then writes two event entries and passes the rest of the work to of_create_action, whose
 * reply decides whether action_id or an error message is returned.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_merit_action",PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\merit_action_ws.pbl",null)]
public partial class c__ws_merit_action : PBNonVisualObject {

    /// <summary>
    /// Every path, including the early failures, returns the same manaction instance, so callers
    /// always get an object and must read ws_status and ws_message to tell success from failure.
    /// </summary>
    [ PBFunctionAttribute("ws_create_manual_action",PBModifier.None,PBFunctionType.GlobalFunction) ]

    public virtual c__action_manual ws_create_manual_action(PBString user_id, PBString password, PBLong request_id, PBString action_required, PBString officer_assigned, PBDate due_date, PBString email_officer, PBString comment_text, PBBoolean reopen) {

        PBLong v_status = PBLong.DefaultValue;
        PBLong lslongrows = PBLong.DefaultValue;
        // Holds the new action id from f_get_action_id, which goes into the action_id column, the
        // event keys and the returned action_id, despite the name.
        PBLong v_position_no = PBLong.DefaultValue;
        PBLong v_max_position_no = PBLong.DefaultValue;
        PBLong v_manual_max_no = PBLong.DefaultValue;
        // Holds the new action's position number, which goes into the position_no column, not a
        // responsible code.
        PBLong v_responsible_no = PBLong.DefaultValue;
        PBLong lslongpos = PBLong.DefaultValue;

        PBString message = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString req_service = PBString.DefaultValue;
        PBString req_code = PBString.DefaultValue;
        PBString req_function = PBString.DefaultValue;
        PBString function_reportee_type = PBString.DefaultValue;
        PBString status_ind = PBString.DefaultValue;
        PBString terminate_ind = PBString.DefaultValue;
        PBString create_action_msg = PBString.DefaultValue;
        PBString current_action = PBString.DefaultValue;
        // Reused for two lookups: first the function override indicator, later the finalised flag.
        PBString lsstring = PBString.DefaultValue;
        // The resolved override indicator, "N" unless sr_request_fncts supplies another value; it
        // is also passed on to of_create_action.
        PBString lsstringpos = PBString.DefaultValue;

        PBDateTime lstoday = PBDateTime.DefaultValue;
        PBDateTime due_datetime = PBDateTime.DefaultValue;
        PBDateTime due_date_time = PBDateTime.DefaultValue;
        PBDateTime ldtnull = PBDateTime.DefaultValue;

        PBBoolean lbvalidateduser = PBBoolean.DefaultValue;

        c__login_result result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_event_ret srEvent = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        c__action_manual manaction = (c__action_manual)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_manual));

        IPBValue[] outputs;

        // The login result is cloned, so the fields read below come from this copy of what
        // f_check_login returned.
        result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        lbvalidateduser = result.validated;

        v_status = result.ws_status;

        message = result.ws_message;

        // A failed login returns at once with the login message and ws_status -1, and no SQL is
        // run on sqlca.
        if (lbvalidateduser == false) {
            manaction.ws_status = (PBLong)new PBInt(-1);
            manaction.ws_message = message;
        } else {

            ldtnull.SetNull();

            outputs = new IPBValue[]{responsible_code};
            // The caller's own responsible_code, looked up by user_id; it is later stored as
            // created_by and used as the officer on both event entries.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code " + "    from sr_responsible " + "   where user_id = ", " "}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            responsible_code = (PBString)outputs[0];

            outputs = new IPBValue[]{req_service, req_code, req_function};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_code,request_code,function_code " + "    from sr_requests " + "   where request_id = ", " "}, new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, outputs, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            req_service = (PBString)outputs[0];
            req_code = (PBString)outputs[1];
            req_function = (PBString)outputs[2];

            // Uses non-short-circuit | so both the null test and the empty test are evaluated; a
            // request with no function code skips the override lookup and falls to "N".
            if (!(PBSystemFunctions.IsNull( req_function) | req_function == "")) {
                outputs = new IPBValue[]{lsstring};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind " + "    from sr_request_fncts " + "   where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{req_service, req_code, req_function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{req_service, req_code, req_function}, outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                lsstring = (PBString)outputs[0];
                // A null or empty oride_ind is treated the same as "N".
                if (PBSystemFunctions.IsNull( lsstring) | lsstring == "") {
                    lsstringpos = "N";
                } else {
                    lsstringpos = lsstring;
                }
            } else {
                lsstringpos = "N";
            }

            // Only a non-"N" indicator keeps the request's function code; with "N", the template
            // lookups below match function_code against an empty string. For example, an indicator
            // of "Y" with function "F1" gives function_reportee_type "F1", while "N" gives "".
            if (lsstringpos == "N") {
                function_reportee_type = "";
            } else {
                function_reportee_type = req_function;
            }

            outputs = new IPBValue[]{lslongrows};
            // Counts action-required codes for the service, request and resolved function code as
            // a whole; the action_required argument is not part of this filter.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (assign_code) " + "   from sr_actn_reqd_code " + "   where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{req_service, req_code, function_reportee_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{req_service, req_code, function_reportee_type}, outputs, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            lslongrows = (PBLong)outputs[0];

            if (lslongrows == (PBLong)new PBInt(0)) {
                manaction.ws_status = (PBLong)new PBInt(-1);
                manaction.ws_message = new PBString("Action Required not found");
                // Pos returns 0 when "database" is absent from the login message, so PBSQL.Stop
                // runs only in that case; the same test guards every later Stop in this method.
                if (PBSystemFunctions.Pos(message, new PBString("database")) == (PBLong)new PBInt(0)) {
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                return manaction;
            }

            outputs = new IPBValue[]{status_ind, terminate_ind};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select status_ind,terminate_ind " + "    from sr_responsible " + "   where responsible_code = ", " "}, new IPBValue[]{officer_assigned}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{officer_assigned}, outputs, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            status_ind = (PBString)outputs[0];
            terminate_ind = (PBString)outputs[1];

            // An officer marked not active (status_ind "N") or terminated (terminate_ind "Y") is
            // rejected before anything is written.
            if (status_ind == new PBString("N") | terminate_ind == new PBString("Y")) {
                manaction.ws_status = (PBLong)new PBInt(-1);
                manaction.ws_message = new PBString("Officer not available");
                if (PBSystemFunctions.Pos(message, new PBString("database")) == (PBLong)new PBInt(0)) {
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                return manaction;
            }

            // The finalised check runs only when reopen is false, so a reopen call can add an
            // action to a finalised request.
            if (reopen == false) {
                outputs = new IPBValue[]{lsstring};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select finalised_ind " + "    from sr_requests " + "   where request_id = ", " "}, new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                lsstring = (PBString)outputs[0];

                if (lsstring == new PBString("Y")) {
                    manaction.ws_status = (PBLong)new PBInt(-1);
                    manaction.ws_message = new PBString("Cannot add manual action to finalised requests");
                    if (PBSystemFunctions.Pos(message, new PBString("database")) == (PBLong)new PBInt(0)) {
                        PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    return manaction;
                }
            }

            // The new action's position sits 10 after the current highest position. With reopen
            // false it is measured against the request profile template and the manual actions
            // already added to this request; with reopen true, against positions already assigned
            // to this request. For example, a maximum of 40 gives position 50.
            if (reopen == false) {
                outputs = new IPBValue[]{v_max_position_no};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max (position_no) " + "   from sr_req_profile " + "   where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{req_service, req_code, function_reportee_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{req_service, req_code, function_reportee_type}, outputs, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                v_max_position_no = (PBLong)outputs[0];

                // Manual actions already added to this request sit after the template, so the new
                // one goes after the highest of them.
                outputs = new IPBValue[]{v_manual_max_no};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max (position_no) " + "   from sr_req_manual_act " + "   where request_id = ", " "}, new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, outputs, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                v_manual_max_no = (PBLong)outputs[0];
                if (v_manual_max_no > v_max_position_no) {
                    v_max_position_no = v_manual_max_no;
                }

                // The new position sits 10 above the larger of the two maximums; if template
                // positions reach 30 and manual actions 60, the new position is 70.
                v_responsible_no = v_max_position_no + (PBLong)new PBInt(10);
            } else {
                outputs = new IPBValue[]{v_max_position_no};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max (position_no) " + "   from sr_assigned_to " + "   where request_id = ", " "}, new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, outputs, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                v_max_position_no = (PBLong)outputs[0];

                v_responsible_no = v_max_position_no + (PBLong)new PBInt(10);
            }

            outputs = new IPBValue[]{lslongrows};
            // Checks whether a manual action already occupies the computed position on this
            // request.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (request_id) " + "   from sr_req_manual_act " + "   where request_id = ", "    and position_no = ", " "}, new IPBValue[]{request_id, v_responsible_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{request_id, v_responsible_no}, outputs, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            lslongrows = (PBLong)outputs[0];

            // Any such row is deleted and committed before the insert, so the new action takes
            // that position alone; the deletion is committed separately and stays in place even if
            // later steps fail.
            if (lslongrows > (PBLong)new PBInt(0)) {
                PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_req_manual_act" + " where request_id = ", "    and position_no = ", " "}, new IPBValue[]{request_id, v_responsible_no}), new IPBValue[]{request_id, v_responsible_no}, c__traveller.GetCurrentApplication().sqlca);

                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }

            // The creating officer is the caller, not officer_assigned; officer_assigned goes into
            // responsible_code in the insert.
            current_action = responsible_code;

            lstoday = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());

            // response_date carries the due date at midnight, while response_time below carries
            // the same date at the current clock time. Called at 14:30, these give the due date at
            // 00:00:00 and at 14:30.
            due_datetime = PBSystemFunctions.DateTime(due_date, PBSystemFunctions.Time(new PBString("00:00:00")));

            due_date_time = PBSystemFunctions.DateTime(due_date, PBSystemFunctions.Now());

            // A fresh id is drawn for each call and is used for both the inserted row and the
            // event entries.
            v_position_no = c__f_get_action_id.f_get_action_id();

            // The bound values fill request_id, action_id, position_no, assign_code,
            // responsible_code, response_date, response_time, created_by and created_on in that
            // order. The other columns get fixed literals: no mail notification, zero response
            // days, hours and minutes, no weekend or holiday inclusion, action_format 'D' and
            // create_now 'Y'. No commit is issued for this insert within this method.
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_req_manual_act (request_id,action_id,position_no,assign_code,responsible_code,mail_notify,priority_code,response_days,response_hrs,response_mins," + "   response_date,response_time,include_sat,include_sun,include_hols,include_shols,action_format,notify_client,acknowledge_code," + "   weekend_ind,after_pos_no,cal_code,after_pos_no_outcome,change_action_reqd,change_action_officer,change_priority," + "   skip_time_taken,fasttrack,allow_reject,on_reject_ind,in_id_no,after_action_id,created_by,created_on,trigger_date,trigger_time,create_now)" + "   values (", ",", ",", ",", ",", ",'N','',0,0,0,", ",", ",'N','N','N','N','D','N','',   'N',0,'','','N','N','N','N','N','N','N',0,0,", ",", ",'','','Y')"}, new IPBValue[]{request_id, v_position_no, v_responsible_no, action_required, officer_assigned, due_datetime, due_date_time, current_action, lstoday}), new IPBValue[]{request_id, v_position_no, v_responsible_no, action_required, officer_assigned, due_datetime, due_date_time, current_action, lstoday}, c__traveller.GetCurrentApplication().sqlca);

            // The first event is keyed by the request id with class "R", so it is logged against
            // the request.
            srEvent.s_key_id.AssignFrom((PBDecimal)request_id);
            srEvent.s_class = new PBString("R");
            srEvent.s_type = new PBString("New Manual Action");
            srEvent.s_officer = current_action;
            srEvent.s_desc = new PBString("Created Action ID ") + PBSystemFunctions.String(v_position_no);
            srEvent.s_officer = current_action;
            c__f_rs_set_event_entry.f_rs_set_event_entry(srEvent);

            // The same structure is reused for the action-level event, so s_type keeps "New Manual
            // Action" and only the key, class, description and officer are reset; the key is now
            // the new action id, with class "A".
            srEvent.s_key_id.AssignFrom((PBDecimal)v_position_no);
            srEvent.s_class = new PBString("A");
            srEvent.s_desc = new PBString("Created Action ID ") + PBSystemFunctions.String(v_position_no);
            srEvent.s_officer = current_action;
            c__f_rs_set_event_entry.f_rs_set_event_entry(srEvent);

            // of_create_action receives the resolved function code and override indicator along
            // with the new action id and position, so it sees the same template context used
            // above.
            create_action_msg = of_create_action(v_position_no, request_id, req_service, req_code, function_reportee_type, action_required, lsstringpos, officer_assigned, current_action, email_officer, comment_text, v_responsible_no, reopen);

            // The reply is upper-cased before comparing, so "Success" or "success" also counts;
            // only then is action_id set, and any other text is returned as the error message.
            if (PBSystemFunctions.Upper(create_action_msg) == new PBString("SUCCESS")) {
                manaction.action_id = v_position_no;
            } else {
                manaction.ws_status = (PBLong)new PBInt(-1);
                manaction.ws_message = create_action_msg;
            }

            // The connection is stopped on the success path by the same "database" test used on
            // the early returns.
            lslongpos = PBSystemFunctions.Pos(message, new PBString("database"));

            if (lslongpos == (PBLong)new PBInt(0)) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }

        return manaction;
    }

}
