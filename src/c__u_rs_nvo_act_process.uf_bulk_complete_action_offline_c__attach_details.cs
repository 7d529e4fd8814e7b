/*
 * Completes a batch of assigned actions in one call, taking them as parallel arrays that share one
 * index, and returns a single c__completed_action. For each action it reads the sr_assigned_to row
 * and saves any non-empty comment as notes with an audit entry. If the new code differs from the
 * stored outcome, it works out the new status and timing, updates the row in its own transaction
 * and records an event. It then sends customer notifications, runs dependent actions through a
 * second instance of this class, and stores an optional base64 attachment. The caller reads the
 * batch status from ws_status and ws_message, and the notification, adhoc and clone fields are
 * overwritten by each completed action.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
    /// <summary>
    /// Entries of request_id, comments, completed_code and attach_det are read at the same index as
    /// action_id, so they must line up with it. pos_no, adhoc_officer and prompt_for_time are
    /// passed whole to the dependant-action step on every pass. bypass is not read. completed_date
    /// supplies both the outcome day and the outcome time.
    /// </summary>
    [PBFunction("uf_bulk_complete_action_offline", PBModifier.None, PBFunctionType.Function)]
    public virtual c__completed_action uf_bulk_complete_action_offline_c__attach_details([PBArray(typeof(PBLong))] PBUnboundedLongArray request_id, [PBArray(typeof(PBLong))] PBUnboundedLongArray action_id, [PBArray(typeof(PBLong))] PBUnboundedLongArray pos_no, [PBArray(typeof(PBString))] PBUnboundedStringArray adhoc_officer, [PBArray(typeof(PBDateTime))] PBUnboundedDateTimeArray prompt_for_time, PBDateTime completed_date, [PBArray(typeof(PBString))] PBUnboundedStringArray comments, [PBArray(typeof(PBString))] PBUnboundedStringArray completed_code, PBString user_id, PBString bypass, [PBArray(typeof(c__attach_details))] PBUnboundedArray attach_det)
    {
        PBLong sqlCode = PBLong.DefaultValue;
        PBLong takenHrs = PBLong.DefaultValue;
        PBLong overHrs = PBLong.DefaultValue;
        PBLong underHrs = PBLong.DefaultValue;
        PBLong actionId = PBLong.DefaultValue;
        PBLong requestId = PBLong.DefaultValue;
        PBUnboundedLongArray dependNumIds = new PBUnboundedLongArray();
        PBLong wsStatus = PBLong.DefaultValue;
        PBLong addressId = PBLong.DefaultValue;
        PBLong locationId = PBLong.DefaultValue;
        PBLong idx = PBLong.DefaultValue;
        PBLong convertResult = PBLong.DefaultValue;
        PBInt positionNo = PBInt.DefaultValue;
        PBString dependReturn = PBString.DefaultValue;
        PBString actionFormat = PBString.DefaultValue;
        PBString responsibleCode = PBString.DefaultValue;
        PBString reasonAssigned = PBString.DefaultValue;
        PBString outcomeCode = PBString.DefaultValue;
        PBString officerCode = PBString.DefaultValue;
        PBString auditKey = PBString.DefaultValue;
        PBString auditMode = PBString.DefaultValue;
        PBString auditTable = PBString.DefaultValue;
        PBString auditColumn = PBString.DefaultValue;
        PBString auditField = PBString.DefaultValue;
        PBString auditOldValue = PBString.DefaultValue;
        PBString auditNewValue = PBString.DefaultValue;
        PBString serviceCode = PBString.DefaultValue;
        PBString requestCode = PBString.DefaultValue;
        PBString functionCode = PBString.DefaultValue;
        PBString overrideInd = PBString.DefaultValue;
        PBString statusCode = PBString.DefaultValue;
        PBString finalisedInd = PBString.DefaultValue;
        PBString statsFlag = PBString.DefaultValue;
        PBString inTimeInd = PBString.DefaultValue;
        PBUnboundedStringArray dependTypes = new PBUnboundedStringArray();
        PBString providerNo = PBString.DefaultValue;
        PBString areaCode = PBString.DefaultValue;
        PBString subareaCode = PBString.DefaultValue;
        PBString dependFunctionCode = PBString.DefaultValue;
        PBString dbmsType = PBString.DefaultValue;
        PBString sqlErrText = PBString.DefaultValue;
        PBString wsMessage = PBString.DefaultValue;
        PBUnboundedStringArray dependUdfActs = new PBUnboundedStringArray();
        PBString emailInd = PBString.DefaultValue;
        PBString smsInd = PBString.DefaultValue;
        PBString notifyCustInd = PBString.DefaultValue;
        PBString notifyType = PBString.DefaultValue;
        PBString eventOfficer = PBString.DefaultValue;
        PBString newServiceCode = PBString.DefaultValue;
        PBString newRequestCode = PBString.DefaultValue;
        PBString newFunctionCode = PBString.DefaultValue;
        PBString newRequestInd = PBString.DefaultValue;
        PBString smsMsg = PBString.DefaultValue;
        PBString emailMsg = PBString.DefaultValue;
        PBString smsMsgOnComp = PBString.DefaultValue;
        PBString emailMsgOnComp = PBString.DefaultValue;
        PBString comment = PBString.DefaultValue;
        PBString completedCode = PBString.DefaultValue;
        PBString attachContent = PBString.DefaultValue;
        PBString fileName = PBString.DefaultValue;
        PBString convertMessage = PBString.DefaultValue;
        PBBoolean isOver = PBBoolean.DefaultValue;
        PBBoolean alreadyCompleted = PBBoolean.DefaultValue;
        PBBoolean dependFlag = PBBoolean.DefaultValue;
        PBBoolean smsSent = PBBoolean.DefaultValue;
        PBBoolean emailSent = PBBoolean.DefaultValue;
        PBBoolean smsSentOnComp = PBBoolean.DefaultValue;
        PBBoolean emailSentOnComp = PBBoolean.DefaultValue;
        PBDateTime bookedDate = PBDateTime.DefaultValue;
        PBDateTime bookedTime = PBDateTime.DefaultValue;
        PBDateTime assignDate = PBDateTime.DefaultValue;
        PBDateTime assignTime = PBDateTime.DefaultValue;
        PBDateTime outcomeDate = PBDateTime.DefaultValue;
        PBDateTime outcomeTime = PBDateTime.DefaultValue;
        PBDateTime requestDate = PBDateTime.DefaultValue;
        PBDateTime attachDate = PBDateTime.DefaultValue;
        PBDateTime timerDate = PBDateTime.DefaultValue;
        PBDate today = PBDate.DefaultValue;
        PBTime attachTime = PBTime.DefaultValue;
        PBBlob attachBlob = PBBlob.DefaultValue;
        // These structures are created once and reused by every pass of the loop, so a field that
        // a pass does not set keeps its value from an earlier pass.
        c__st_rs_taken taken = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
        c__st_event_ret eventRet = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
        c__st_rs_num_array numArray = (c__st_rs_num_array)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_num_array));
        c__st_rs_req_sum reqSum = (c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
        c__st_rs_gen_notify_ret notifyRet = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
        // The single result object for the whole batch; later actions overwrite the fields set by
        // earlier ones.
        c__completed_action result = (c__completed_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__completed_action));
        c__u_rs_nvo_act_process actProcess = null;

        // A separate instance of this same class that performs the helper steps: statistics,
        // overdue check, final time, allowance cancellation, dependency lookup and dependant
        // processing.
        actProcess = (c__u_rs_nvo_act_process)base.CreateInstance("c__u_rs_nvo_act_process");
        // Status starts at 0 with "Success" and changes only when an action fails (-1, or the
        // select's SQLCode) or when dependants return "adhoc" (2).
        wsStatus = (PBLong)new PBInt(0);
        wsMessage = new PBString("Success");

        // Maps the calling user_id to a responsible code, ignoring case. It becomes both the notes
        // officer and eventOfficer, which later tags notifications and attachment rows.
        IPBValue[] officerOut = new IPBValue[] { officerCode };
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { user_id }, officerOut, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        officerCode = (PBString)officerOut[0];
        eventOfficer = officerCode;

        // dbms_type later decides whether a blank function code is written as a single space or as
        // an empty string when looking up dependent actions.
        IPBValue[] dbmsOut = new IPBValue[] { dbmsType };
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] { "select dbms_type     from sr_parameters " }, null),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            null, dbmsOut, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        dbmsType = (PBString)dbmsOut[0];

        // An empty action_id array skips the loop, and the result carries only the initial success
        // status.
        if ((bool)(PBSystemFunctions.UpperBound(action_id) > (PBLong)new PBInt(0)))
        {
            // The loop index starts at 1 because PowerBuilder arrays are 1-based; idx is also used
            // for the attachment time offset below.
            for (idx = (PBLong)new PBInt(1); (bool)(idx <= PBSystemFunctions.UpperBound(action_id)); idx += (PBLong)1)
            {
                actionId = (PBLong)((PBArray)action_id)[idx];
                requestId = (PBLong)((PBArray)request_id)[idx];
                comment = (PBString)((PBArray)comments)[idx];
                completedCode = (PBString)((PBArray)completed_code)[idx];

                // Loads the current assignment of the action. positionNo, reasonAssigned and
                // outcomeCode feed the lookups that follow.
                IPBValue[] assignedOut = new IPBValue[] { actionFormat, responsibleCode, positionNo, bookedDate, bookedTime, assignDate, assignTime, reasonAssigned, outcomeCode };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[] { "select action_format,responsible_code,position_no,booked_date,booked_time,   assign_date,assign_time,reason_assigned,outcome_code     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { actionId }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    new IPBValue[] { actionId }, assignedOut,
                    new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                actionFormat = (PBString)assignedOut[0];
                responsibleCode = (PBString)assignedOut[1];
                positionNo = (PBInt)assignedOut[2];
                bookedDate = (PBDateTime)assignedOut[3];
                bookedTime = (PBDateTime)assignedOut[4];
                assignDate = (PBDateTime)assignedOut[5];
                assignTime = (PBDateTime)assignedOut[6];
                reasonAssigned = (PBString)assignedOut[7];
                outcomeCode = (PBString)assignedOut[8];
                // SQLCode is captured here because later statements overwrite sqlca.SQLCode.
                sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                // Only a successful read of the action continues. Otherwise the error branch at
                // the end records the code and the loop moves to the next index.
                if ((bool)(sqlCode == (PBLong)new PBInt(0)))
                {
                    // Both flags are reset on every pass. dependFlag is always false when it
                    // reaches uf_chk_depend_acts.
                    alreadyCompleted = new PBBoolean(false);
                    dependFlag = new PBBoolean(false);

                    // Notes and their audit entry are written before the already-completed check,
                    // so a comment is saved even when the action is later skipped.
                    if (!(bool)(PBSystemFunctions.IsNull(comment) | comment == new PBString("")))
                    {
                        // The notes use the officer code found for user_id (or its current value
                        // on later passes, see below).
                        c__f_rs_set_actn_notes.f_rs_set_actn_notes(actionId, comment, officerCode);
                        // From here officerCode holds user_id, or whatever the audit call writes
                        // back through ref. This value is used for the event entry and for notes
                        // on later passes. eventOfficer keeps the looked-up responsible code.
                        officerCode = user_id;
                        auditKey = PBSystemFunctions.String(actionId);
                        auditMode = new PBString("M");
                        auditTable = new PBString("ACTION");
                        auditColumn = new PBString("NOTES");
                        auditField = new PBString("NOTES");
                        auditOldValue = new PBString("");
                        auditNewValue = comment;
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref officerCode, auditTable, auditColumn, auditField, auditMode, auditKey, auditOldValue, auditNewValue);
                    }

                    // The comparison ignores case, so a stored outcome "done" with a new code
                    // "DONE" counts as already completed. That action is then left unchanged: no
                    // update, notifications, dependants or attachment.
                    if ((bool)(PBSystemFunctions.Upper(completedCode) == PBSystemFunctions.Upper(outcomeCode)))
                        alreadyCompleted = new PBBoolean(true);
                    else
                        alreadyCompleted = new PBBoolean(false);

                    if ((bool)(alreadyCompleted == new PBBoolean(false)))
                    {
                        // Reads the request that owns the action. Its service, request and
                        // function codes key every configuration lookup below.
                        IPBValue[] requestOut = new IPBValue[] { serviceCode, requestCode, functionCode, providerNo, areaCode, subareaCode, notifyCustInd, addressId, requestDate, locationId };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code,provider_no,area_code,subarea_code,notify_cust_ind,address_id,request_date,location_id     from sr_requests    where request_id = ", " " }, new IPBValue[] { requestId }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                            new IPBValue[] { requestId }, requestOut,
                            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.Long },
                            c__traveller.GetCurrentApplication().sqlca);
                        serviceCode = (PBString)requestOut[0];
                        requestCode = (PBString)requestOut[1];
                        functionCode = (PBString)requestOut[2];
                        providerNo = (PBString)requestOut[3];
                        areaCode = (PBString)requestOut[4];
                        subareaCode = (PBString)requestOut[5];
                        notifyCustInd = (PBString)requestOut[6];
                        addressId = (PBLong)requestOut[7];
                        requestDate = (PBDateTime)requestOut[8];
                        locationId = (PBLong)requestOut[9];
                        // Defaults to "N", so a request with no function code always takes the
                        // generic completion-code lookup.
                        overrideInd = new PBString("N");

                        if (!(bool)(PBSystemFunctions.IsNull(functionCode) | functionCode == new PBString("")))
                        {
                            IPBValue[] orideOut = new IPBValue[] { overrideInd };
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { serviceCode, requestCode, functionCode }),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                new IPBValue[] { serviceCode, requestCode, functionCode }, orideOut, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            overrideInd = (PBString)orideOut[0];
                        }

                        // Reset before each lookup so that a missing configuration row does not
                        // reuse the status or clone codes from the previous action.
                        statusCode = PBString.DefaultValue;
                        newServiceCode = PBString.DefaultValue;
                        newRequestCode = PBString.DefaultValue;
                        newFunctionCode = PBString.DefaultValue;
                        newRequestInd = PBString.DefaultValue;

                        // With no override, the completion row is matched on a blank function
                        // code, stored either as '' or as ' '. With an override, the request's own
                        // function code must match.
                        if ((bool)(overrideInd == new PBString("N")))
                        {
                            IPBValue[] compOut = new IPBValue[] { statusCode, newServiceCode, newRequestCode, newFunctionCode, newRequestInd };
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select status_code,new_service_code,new_request_code,new_function_code,new_request_ind     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and (function_code = '' or function_code = ' ')   and assign_code = ", "    and action_code = ", " " }, new IPBValue[] { serviceCode, requestCode, reasonAssigned, completedCode }),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                                new IPBValue[] { serviceCode, requestCode, reasonAssigned, completedCode }, compOut,
                                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                                c__traveller.GetCurrentApplication().sqlca);
                            statusCode = (PBString)compOut[0];
                            newServiceCode = (PBString)compOut[1];
                            newRequestCode = (PBString)compOut[2];
                            newFunctionCode = (PBString)compOut[3];
                            newRequestInd = (PBString)compOut[4];
                        }
                        else
                        {
                            IPBValue[] compOut = new IPBValue[] { statusCode, newServiceCode, newRequestCode, newFunctionCode, newRequestInd };
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select status_code,new_service_code,new_request_code,new_function_code,new_request_ind     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " }, new IPBValue[] { serviceCode, requestCode, functionCode, reasonAssigned, completedCode }),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                                new IPBValue[] { serviceCode, requestCode, functionCode, reasonAssigned, completedCode }, compOut,
                                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                                c__traveller.GetCurrentApplication().sqlca);
                            statusCode = (PBString)compOut[0];
                            newServiceCode = (PBString)compOut[1];
                            newRequestCode = (PBString)compOut[2];
                            newFunctionCode = (PBString)compOut[3];
                            newRequestInd = (PBString)compOut[4];
                        }

                        // Finalised indicator of the new status; it decides whether the final
                        // hours are calculated.
                        finalisedInd = PBString.DefaultValue;
                        IPBValue[] finalisedOut = new IPBValue[] { finalisedInd };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[] { "select finalised_ind     from sr_status_types    where status_code = ", " " }, new IPBValue[] { statusCode }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                            new IPBValue[] { statusCode }, finalisedOut, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                        finalisedInd = (PBString)finalisedOut[0];

                        // Anything other than "N" or "Y", including null from a missing status
                        // row, is treated as "N".
                        if (!(bool)(finalisedInd == new PBString("N") | finalisedInd == new PBString("Y")))
                            finalisedInd = new PBString("N");

                        // The outcome is split in two: outcome_date keeps only the day at
                        // 00:00:00, while outcome_time keeps the full completed_date, for example
                        // 14:30 on that day.
                        outcomeDate = PBSystemFunctions.DateTime(PBSystemFunctions.Date(completed_date), PBSystemFunctions.Time(new PBString("00:00:00")));
                        outcomeTime = completed_date;
                        statsFlag = new PBString("N");
                        // Statistics for the action are removed before the row changes;
                        // uf_stats_act_new adds them back after the commit.
                        actProcess.uf_stats_act_rem(actionId, serviceCode, requestCode, functionCode, statsFlag);
                        // The overdue check compares the booked date and time with the new
                        // outcome; inTimeInd is its inverse ("Y" when not over).
                        isOver = actProcess.uf_chk_if_over(bookedDate, bookedTime, outcomeDate, outcomeTime);

                        if ((bool)(isOver == new PBBoolean(false)))
                            inTimeInd = new PBString("Y");
                        else
                            inTimeInd = new PBString("N");

                        // Hours are calculated only for a finalised status; otherwise taken, over
                        // and under hours are written as 0.
                        if ((bool)(finalisedInd == new PBString("Y")))
                        {
                            taken = PBSystemFunctions.PBClone(actProcess.uf_calc_final_time(actionId));
                            takenHrs = taken.s_taken_hrs;
                            overHrs = taken.s_over_hrs;
                            underHrs = taken.s_under_hrs;
                        }
                        else
                        {
                            takenHrs = (PBLong)new PBInt(0);
                            overHrs = (PBLong)new PBInt(0);
                            underHrs = (PBLong)new PBInt(0);
                        }

                        // Auto-commit is turned off so that the update, and later the attachment
                        // insert and blob write, are committed or rolled back explicitly.
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        DBStatement updateStatement = new DBStatement(new string[] { "update sr_assigned_to    set outcome_code = ", ",   outcome_date = ", ",   outcome_time = ", ",   finalised_ind = ", ",   status_code = ", ",   in_time_ind = ", ",   taken_hrs = ", ",   over_hrs = ", ",   under_hrs = ", "    where action_id = ", " " },
                            new IPBValue[] { completedCode, outcomeDate, outcomeTime, finalisedInd, statusCode, inTimeInd, takenHrs, overHrs, underHrs, actionId });
                        // Carries the same ten values, in the same order, as the statement's
                        // placeholders.
                        IPBValue[] updateValues = new IPBValue[] { completedCode, outcomeDate, outcomeTime, finalisedInd, statusCode, inTimeInd, takenHrs, overHrs, underHrs, actionId };
                        PBSQL.Update(PBSession.CurrentSession.rtthis, updateStatement, updateValues, c__traveller.GetCurrentApplication().sqlca);

                        // Events, allowance cancellation, notifications and dependants run only
                        // after the update commits. A failed update goes to the rollback branch.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            // The event entry is keyed by the action id and stamped with
                            // officerCode, which may be user_id by now (see the notes step).
                            eventRet.s_key_id.AssignFrom((PBDecimal)actionId);
                            eventRet.s_class = new PBString("A");
                            eventRet.s_type = new PBString("Detail");
                            eventRet.s_desc = new PBString("Details Completed");
                            eventRet.s_officer = officerCode;
                            c__f_set_event_entry.f_set_event_entry(eventRet);

                            // A "CANALLOW" status, compared without case, cancels the allowance.
                            // It is keyed by locationId when the request has addressId 0, and by
                            // addressId otherwise.
                            if ((bool)(PBSystemFunctions.Upper(statusCode) == new PBString("CANALLOW")))
                            {
                                if ((bool)(addressId == (PBLong)new PBInt(0)))
                                    actProcess.uf_cancel_annual_allowance(locationId, requestId, serviceCode, requestCode, functionCode, requestDate, user_id);
                                else
                                    actProcess.uf_cancel_annual_allowance(addressId, requestId, serviceCode, requestCode, functionCode, requestDate, user_id);
                            }

                            // Customer notification is first looked up for this exact completion
                            // at position 0. When no type is found, the position-based request
                            // profile is used instead.
                            notifyType = new PBString("N");
                            IPBValue[] notifyOut = new IPBValue[] { notifyType };
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select oi_notify_type     from sr_cust_notify    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = 0    and assign_code = ", "    and action_code = ", " " }, new IPBValue[] { serviceCode, requestCode, functionCode, reasonAssigned, completedCode }),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                new IPBValue[] { serviceCode, requestCode, functionCode, reasonAssigned, completedCode }, notifyOut, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            notifyType = (PBString)notifyOut[0];

                            // A null or empty type is normalised to "N", which selects the profile
                            // path.
                            if ((bool)(PBSystemFunctions.IsNull(notifyType) | notifyType == new PBString("")))
                                notifyType = new PBString("N");

                            // S means SMS only, E email only and B both; the event code "H" marks
                            // notifications driven by the completion code.
                            if ((bool)(notifyType == new PBString("S") | notifyType == new PBString("E") | notifyType == new PBString("B")))
                            {
                                emailInd = new PBString("N");
                                smsInd = new PBString("N");

                                if ((bool)(notifyType == new PBString("S")))
                                {
                                    smsInd = new PBString("Y");
                                }
                                else if ((bool)(notifyType == new PBString("E")))
                                {
                                    emailInd = new PBString("Y");
                                }
                                else if ((bool)(notifyType == new PBString("B")))
                                {
                                    emailInd = new PBString("Y");
                                    smsInd = new PBString("Y");
                                }

                                notifyRet.s_event = new PBString("H");
                                notifyRet.s_assign_code = reasonAssigned;
                                notifyRet.s_action_code = completedCode;
                            }
                            else
                            {
                                // Fallback path: email and SMS flags come from the request profile
                                // for the action's position and reason, with event code "W".
                                emailInd = new PBString("N");
                                smsInd = new PBString("N");
                                IPBValue[] profileOut = new IPBValue[] { emailInd, smsInd };
                                PBSQL.Select(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[] { "select cust_email_ind,cust_sms_ind     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", "    and assign_code = ", " " }, new IPBValue[] { serviceCode, requestCode, functionCode, positionNo, reasonAssigned }),
                                        new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                                    new IPBValue[] { serviceCode, requestCode, functionCode, positionNo, reasonAssigned }, profileOut,
                                    new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                                emailInd = (PBString)profileOut[0];
                                smsInd = (PBString)profileOut[1];
                                notifyRet.s_event = new PBString("W");
                            }

                            // Nothing is sent unless at least one channel is "Y".
                            if ((bool)(emailInd == new PBString("Y") | smsInd == new PBString("Y")))
                            {
                                // The request's notify_cust_ind can block notification; any value
                                // other than "N" lets it proceed.
                                if (!(bool)(notifyCustInd == new PBString("N")))
                                {
                                    notifyRet.s_req_id = requestId;
                                    notifyRet.s_act_id = actionId;
                                    notifyRet.s_name_id = (PBLong)new PBInt(0);
                                    notifyRet.s_service = serviceCode;
                                    notifyRet.s_request = requestCode;
                                    notifyRet.s_function = functionCode;
                                    notifyRet.s_event_officer = eventOfficer;
                                    notifyRet.s_sms = smsInd;
                                    notifyRet.s_email = emailInd;
                                    // Sent and message results go into the shared result, so only
                                    // the last notified action's values reach the caller.
                                    notifyRet = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(notifyRet));
                                    smsSent = notifyRet.s_sms_sent;
                                    smsMsg = notifyRet.s_sms_msg;
                                    emailSent = notifyRet.s_email_sent;
                                    emailMsg = notifyRet.s_email_msg;
                                    result.sms_sent = smsSent;
                                    result.email_sent = emailSent;
                                    result.sms_msg = smsMsg;
                                    result.email_msg = emailMsg;
                                }
                            }

                            // Re-adds statistics for the action after the completion, matching the
                            // removal made before the update.
                            actProcess.uf_stats_act_new(actionId, serviceCode, requestCode, functionCode, new PBString("N"));

                            // Dependencies use a blank function code when there is no override or
                            // no function code: a single space when dbms_type is "O" and an empty
                            // string otherwise, matching the '' or ' ' forms accepted by the
                            // completion lookup.
                            if ((bool)(overrideInd == new PBString("N") | PBSystemFunctions.IsNull(functionCode)))
                            {
                                if ((bool)(dbmsType == new PBString("O")))
                                    dependFunctionCode = new PBString(" ");
                                else
                                    dependFunctionCode = new PBString("");
                            }
                            else
                            {
                                dependFunctionCode = functionCode;
                            }

                            // Returns parallel arrays of dependent ids, types and user-defined
                            // actions, which are copied into reqSum for processing.
                            numArray = PBSystemFunctions.PBClone(actProcess.uf_chk_depend_acts(positionNo, serviceCode, requestCode, dependFunctionCode, completedCode, actionId, requestId, reasonAssigned, dependFlag));
                            dependNumIds.AssignFrom(numArray.s_num_id);
                            dependTypes.AssignFrom(numArray.s_type);
                            dependUdfActs.AssignFrom(numArray.s_udf_act);
                            reqSum.s_array.AssignFrom(dependTypes);
                            reqSum.s_anums.AssignFrom(dependNumIds);
                            reqSum.s_request_id = requestId;
                            reqSum.s_action_id = actionId;
                            reqSum.s_service = serviceCode;
                            reqSum.s_request = requestCode;
                            reqSum.s_function = functionCode;
                            reqSum.s_oride = overrideInd;
                            reqSum.s_prov = providerNo;
                            reqSum.s_area = areaCode;
                            reqSum.s_sarea = subareaCode;
                            reqSum.s_act_reqd = reasonAssigned;
                            reqSum.s_user_id = user_id;
                            reqSum.s_array3.AssignFrom(dependUdfActs);
                            // The adhoc position, officer and prompt-time arrays are passed in
                            // full for every action, not sliced by idx.
                            reqSum.s_adhoc_posno.AssignFrom(pos_no);
                            reqSum.s_adhoc_officer.AssignFrom(adhoc_officer);
                            reqSum.s_date_array.AssignFrom(prompt_for_time);
                            // s_flag goes in as "N"; when dependants return "adhoc", its output
                            // value is sent back as result.bypass.
                            reqSum.s_flag = new PBString("N");
                            // Creates or handles follow-on actions and reports what was sent on
                            // completion. Those four values overwrite the result on every pass.
                            reqSum = PBSystemFunctions.PBClone(actProcess.uf_process_dependant_actions(reqSum));
                            dependReturn = reqSum.s_return;
                            smsSentOnComp = reqSum.s_sms_sent;
                            emailSentOnComp = reqSum.s_email_sent;
                            smsMsgOnComp = reqSum.s_sms_msg;
                            emailMsgOnComp = reqSum.s_email_msg;
                            result.sms_sent_on_comp = smsSentOnComp;
                            result.email_sent_on_comp = emailSentOnComp;
                            result.sms_msg_on_comp = smsMsgOnComp;
                            result.email_msg_on_comp = emailMsgOnComp;

                            // An "adhoc" return means a follow-on assignment needs input from the
                            // caller, so its position, task, due date, priority, officer and
                            // prompt times are copied into the result.
                            if ((bool)(dependReturn == new PBString("adhoc")))
                            {
                                result.request_id = requestId;
                                result.action_id = actionId;
                                result.position_no_arr.AssignFrom(reqSum.s_anums);
                                result.position_no = (PBLong)reqSum.s_position;
                                result.act_level_arr.AssignFrom(reqSum.s_array);
                                result.reason_assigned = reqSum.s_task;
                                result.bypass = reqSum.s_flag;
                                result.due_date = reqSum.s_datetime;
                                result.priority = reqSum.s_priority;
                                result.officer_name = reqSum.s_officer;
                                result.officer_code = reqSum.s_officer_code;
                                result.officer_type = reqSum.s_weekend;
                                result.prompt_for_time.AssignFrom(reqSum.s_array2);
                                // Status 2 stays for the rest of the batch unless a later failure
                                // sets it to -1 or to a select error code.
                                wsStatus = (PBLong)new PBInt(2);
                                wsMessage = new PBString("adhoc");
                            }

                            // Clone codes come from the completion-code row and are empty when no
                            // row was found, because they were reset before the lookup.
                            result.clone_service_code = newServiceCode;
                            result.clone_request_code = newRequestCode;
                            result.clone_function_code = newFunctionCode;
                            result.clone_request_ind = newRequestInd;

                            // An attachment is handled only when attach_det reaches this index.
                            // For example, with 3 actions and 1 attachment, only the first action
                            // gets one.
                            if ((bool)(PBSystemFunctions.UpperBound(attach_det) >= idx))
                            {
                                attachContent = ((c__attach_details)((PBArray)attach_det)[idx]).attach_content;
                                fileName = ((c__attach_details)((PBArray)attach_det)[idx]).file_name;

                                // An empty or null file name means no attachment for this action.
                                if (!(bool)(PBSystemFunctions.IsNull(fileName) | fileName == new PBString("")))
                                {
                                    // Mode "D" decodes the base64 text into attachBlob, and only a
                                    // result of 1 lets the attachment be stored.
                                    convertResult = c__f_rs_base64_converter.f_rs_base64_converter(new PBString("D"), ref attachContent, ref attachBlob, ref convertMessage);

                                    if ((bool)(convertResult == (PBLong)new PBInt(1)))
                                    {
                                        // Worked example: at idx 3 the attachment time is Now()
                                        // plus 4 seconds, so attachments from one call get
                                        // distinct times as long as the calls finish within those
                                        // seconds.
                                        today = PBSystemFunctions.Today();
                                        // attach_date is the current time plus one second more
                                        // than the action's position, so each attachment of a
                                        // request gets its own time. Together with request_id it
                                        // identifies the row that the blob update targets.
                                        attachTime = PBSystemFunctions.RelativeTime(PBSystemFunctions.Now(), (PBLong)new PBInt(1) + idx);
                                        attachDate = PBSystemFunctions.DateTime(today, attachTime);
                                        // Midnight of today; it is passed by ref to the timer
                                        // entry together with the attachment time.
                                        timerDate = PBSystemFunctions.DateTime(today, PBSystemFunctions.Time(new PBString("00:00:00")));
                                        // The description is cut to its first 50 characters and
                                        // reuses the comment variable, whose earlier value has
                                        // already been written as notes.
                                        comment = PBSystemFunctions.Mid(((c__attach_details)((PBArray)attach_det)[idx]).attachment_description, (PBLong)new PBInt(1), (PBLong)new PBInt(50));

                                        // The row is inserted without its data first because the
                                        // blob can only be written afterwards with updateblob,
                                        // keyed on request_id and attach_date.
                                        DBStatement insertStatement = new DBStatement(new string[] { "insert into sr_web_attach (request_id,filename,note_desc,attach_date,officer_code)   values (", ",", ",", ",", ",", ")" },
                                            new IPBValue[] { requestId, fileName, comment, attachDate, eventOfficer });
                                        IPBValue[] insertValues = new IPBValue[] { requestId, fileName, comment, attachDate, eventOfficer };
                                        PBSQL.Insert(PBSession.CurrentSession.rtthis, insertStatement, insertValues, c__traveller.GetCurrentApplication().sqlca);

                                        // The insert is committed before the blob write, so a
                                        // failed blob update rolls back only the blob and leaves a
                                        // row with no data.
                                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                                        {
                                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                                            // The blob is written only when the base64 text is
                                            // non-empty.
                                            if ((bool)(attachContent != new PBString("")))
                                            {
                                                DBStatement blobStatement = new DBStatement(new string[] { "updateblob sr_web_attach SET attach_data = ", "    WHERE request_id = ", " and attach_date = ", " " },
                                                    new IPBValue[] { attachBlob, requestId, attachDate });
                                                IPBValue[] blobValues = new IPBValue[] { attachBlob, requestId, attachDate };
                                                PBSQL.UpdateBlob(PBSession.CurrentSession.rtthis, blobStatement, blobValues, attachBlob, c__traveller.GetCurrentApplication().sqlca);

                                                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                                                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                                else
                                                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                            }
                                        }
                                        else
                                        {
                                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                        }

                                        // The timer entry is written whenever decoding succeeded,
                                        // even if the insert or blob write failed.
                                        c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref timerDate, attachDate, requestId, actionId, new PBString("&"), new PBString(""));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The database error text becomes ws_message and the status becomes
                            // -1. The loop continues with the next action, whose success does not
                            // reset this status.
                            sqlErrText = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            wsStatus = (PBLong)new PBInt(-1);
                            wsMessage = sqlErrText;
                        }
                    }
                }
                else
                {
                    // The select's SQLCode becomes the status, for example 100 when no
                    // sr_assigned_to row matches, and the remaining actions are still processed.
                    wsStatus = sqlCode;
                    wsMessage = new PBString("Error - retrieving action");
                }
            }
        }

        // Status and message reflect the last failure or adhoc result in the batch, or 0 with
        // "Success" if none occurred.
        result.ws_status = wsStatus;
        result.ws_message = wsMessage;

        return result;
    }
}
