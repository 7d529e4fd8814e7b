/*
 * Records one more escalation for an assigned action in the service-request statistics. It reads
 * the action's row from sr_assigned_to. Then, for each summary table it can match, it reads the
 * seven counters, adds one to ESCALATED_NO and passes the whole set to the matching
 * uf_upd_sr_sum_* method to write back. The tables are SR_SUM_OUTCOME (only when an outcome is
 * set), SR_SUM_ACTION and SR_SUM_OFFICER. A summary row is changed only when its select sets
 * SQLCode to 0. Every statement runs on the application's sqlca transaction, and
 * uf_upd_sr_assigned_to_5 is called last.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("u_rs_nvo_act_process", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
    /// <summary>
    /// The service, request and function codes given here, with the assignment's date, form the
    /// shared key of every summary row this method updates.
    /// </summary>
    [PBFunction("uf_stats_act_esc", PBModifier.None, PBFunctionType.GlobalFunction)]
    public virtual void uf_stats_act_esc(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
    {
        // The seven PBLong counters are reused for all three summary tables, so each select
        // overwrites whatever the previous table left in them.
        PBLong call_no = PBLong.DefaultValue;
        PBLong refer_no = PBLong.DefaultValue;
        PBLong act_id = PBLong.DefaultValue;
        PBLong request_id = PBLong.DefaultValue;
        PBLong total_no = PBLong.DefaultValue;
        PBLong open_no = PBLong.DefaultValue;
        PBLong closed_no = PBLong.DefaultValue;
        PBLong out_time_no = PBLong.DefaultValue;
        PBLong escalated_no = PBLong.DefaultValue;
        PBLong new_escalated_no = PBLong.DefaultValue;
        PBLong sql_code = PBLong.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString reason_assigned = PBString.DefaultValue;
        PBString outcome_code = PBString.DefaultValue;
        PBString finalised_ind = PBString.DefaultValue;
        PBString in_time_ind = PBString.DefaultValue;
        PBString escalated_ind = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString count_no = PBString.DefaultValue;
        PBString update_ind = PBString.DefaultValue;
        PBString action_code = PBString.DefaultValue;
        PBDateTime sum_date = PBDateTime.DefaultValue;
        IPBValue[] outputs;
        act_id = a_act_id;
        service_code = a_service;
        request_code = a_request;
        function_code = a_function;
        // A null function code is turned into a single space before any query, because the
        // FUNCTION_CODE equality test is in all three summary selects and a comparison with null
        // never matches.
        if ((bool)PBSystemFunctions.IsNull(function_code))
        {
            function_code = new PBString(" ");
        }
        count_no = a_count;
        // The flag is fixed to "Y" and is handed, with the action id, to uf_upd_sr_assigned_to_5
        // at the very end.
        update_ind = new PBString("Y");
        // SELECT sr_assigned_to.request_id , sr_assigned_to.responsible_code , sr_assigned_to.assign_date , sr_assigned_to.reason_assigned , sr_assigned_to.outcome_code , sr_assigned_to.finalised_ind , sr_assigned_to.in_time_ind , sr_assigned_to.escalated_ind FROM sr_assigned_to WHERE sr_assigned_to.action_id = :act_id
        outputs = new IPBValue[] { request_id, responsible_code, sum_date, reason_assigned, outcome_code, finalised_ind, in_time_ind, escalated_ind };
        // Embedded select of the action's assignment row. The eight columns are copied into the
        // outputs array in column order, and assign_date goes into sum_date, so the day the action
        // was assigned chooses which summary rows are bumped.
        PBSQL.Select(
            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(
                    new string[] { "select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ", " " },
                    new IPBValue[] { act_id }),
                new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                }),
            new IPBValue[] { act_id },
            outputs,
            new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
            c__traveller.GetCurrentApplication().sqlca);
        // Results are read back by position. Adding or moving a column in the select means
        // changing this list, the outputs array and the PBDataType array together.
        request_id = (PBLong)outputs[0];
        responsible_code = (PBString)outputs[1];
        sum_date = (PBDateTime)outputs[2];
        reason_assigned = (PBString)outputs[3];
        outcome_code = (PBString)outputs[4];
        finalised_ind = (PBString)outputs[5];
        in_time_ind = (PBString)outputs[6];
        escalated_ind = (PBString)outputs[7];
        // Every summary row that is found gets exactly one extra escalation: for example,
        // ESCALATED_NO 3 is written back as 4, while the other six counters go back unchanged.
        new_escalated_no = new PBLong(1);
        // The outcome summary is skipped when the assignment has a null or empty outcome code. The
        // action and officer summaries below are still processed in that case.
        if (!(bool)(PBSystemFunctions.IsNull(outcome_code) | outcome_code == new PBString("")))
        {
            // SELECT SR_SUM_OUTCOME.CALL_NO , SR_SUM_OUTCOME.REFER_NO , SR_SUM_OUTCOME.COUNT_NO , SR_SUM_OUTCOME.OPEN_NO , SR_SUM_OUTCOME.CLOSED_NO , SR_SUM_OUTCOME.OUT_TIME_NO , SR_SUM_OUTCOME.ESCALATED_NO FROM SR_SUM_OUTCOME WHERE ( SR_SUM_OUTCOME.OUTCOME_CODE = :outcome_code ) AND ( SR_SUM_OUTCOME.SUM_DATE = :sum_date ) AND ( SR_SUM_OUTCOME.SERVICE_CODE = :service_code ) AND ( SR_SUM_OUTCOME.REQUEST_CODE = :request_code ) AND ( SR_SUM_OUTCOME.FUNCTION_CODE = :function_code )
            outputs = new IPBValue[] { call_no, refer_no, total_no, open_no, closed_no, out_time_no, escalated_no };
            // Fetches the outcome summary row for this outcome, date, service, request and
            // function. The COUNT_NO column lands in total_no.
            PBSQL.Select(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(
                        new string[]
                        {
                            "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
                            ")AND    (SUM_DATE = ",
                            ")AND    (SERVICE_CODE = ",
                            ")AND    (REQUEST_CODE = ",
                            ")AND    (FUNCTION_CODE = ",
                            ")"
                        },
                        new IPBValue[] { outcome_code, sum_date, service_code, request_code, function_code }),
                    new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    }),
                new IPBValue[] { outcome_code, sum_date, service_code, request_code, function_code },
                outputs,
                new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long },
                c__traveller.GetCurrentApplication().sqlca);
            call_no = (PBLong)outputs[0];
            refer_no = (PBLong)outputs[1];
            total_no = (PBLong)outputs[2];
            open_no = (PBLong)outputs[3];
            closed_no = (PBLong)outputs[4];
            out_time_no = (PBLong)outputs[5];
            escalated_no = (PBLong)outputs[6];
            // In PowerBuilder, SQLCode 0 means a row was returned, 100 means none was found, and a
            // negative value means an error. Anything but 0 leaves this table's counters
            // unwritten, and no new row is created.
            sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(sql_code == new PBLong(0)))
            {
                escalated_no = escalated_no + new_escalated_no;
                // All seven counters are passed along with the five key values, so the update
                // routine receives the complete row to write.
                uf_upd_sr_sum_outcome(outcome_code, sum_date, service_code, request_code, function_code, call_no, refer_no, total_no, open_no, closed_no, out_time_no, escalated_no);
            }
        }
        // SELECT SR_SUM_ACTION.CALL_NO , SR_SUM_ACTION.REFER_NO , SR_SUM_ACTION.COUNT_NO , SR_SUM_ACTION.OPEN_NO , SR_SUM_ACTION.CLOSED_NO , SR_SUM_ACTION.OUT_TIME_NO , SR_SUM_ACTION.ESCALATED_NO FROM SR_SUM_ACTION WHERE ( SR_SUM_ACTION.ACTION_CODE = :reason_assigned ) AND ( SR_SUM_ACTION.SUM_DATE = :sum_date ) AND ( SR_SUM_ACTION.SERVICE_CODE = :service_code ) AND ( SR_SUM_ACTION.REQUEST_CODE = :request_code ) AND ( SR_SUM_ACTION.FUNCTION_CODE = :function_code )
        outputs = new IPBValue[] { call_no, refer_no, total_no, open_no, closed_no, out_time_no, escalated_no };
        // The same counter lookup runs against SR_SUM_ACTION, with reason_assigned used as the
        // action code. It runs whether or not the outcome block above did.
        PBSQL.Select(
            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(
                    new string[]
                    {
                        "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",
                        ")AND    (SUM_DATE = ",
                        ")AND    (SERVICE_CODE = ",
                        ")AND    (REQUEST_CODE = ",
                        ")AND    (FUNCTION_CODE = ",
                        ")"
                    },
                    new IPBValue[] { reason_assigned, sum_date, service_code, request_code, function_code }),
                new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                }),
            new IPBValue[] { reason_assigned, sum_date, service_code, request_code, function_code },
            outputs,
            new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long },
            c__traveller.GetCurrentApplication().sqlca);
        call_no = (PBLong)outputs[0];
        refer_no = (PBLong)outputs[1];
        total_no = (PBLong)outputs[2];
        open_no = (PBLong)outputs[3];
        closed_no = (PBLong)outputs[4];
        out_time_no = (PBLong)outputs[5];
        escalated_no = (PBLong)outputs[6];
        // SQLCode is read again straight after this select, so the result of the outcome lookup
        // cannot decide whether the action row is updated.
        sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(sql_code == new PBLong(0)))
        {
            // The increment is applied to the value just read from SR_SUM_ACTION, not to any value
            // left over from the outcome block.
            escalated_no = escalated_no + new_escalated_no;
            uf_upd_sr_sum_action(reason_assigned, sum_date, service_code, request_code, function_code, call_no, refer_no, total_no, open_no, closed_no, out_time_no, escalated_no);
        }
        // The literal "A" is the OFFICER_TYPE key value for the officer summary row and is also
        // passed to uf_upd_sr_sum_officer as its second argument.
        action_code = new PBString("A");
        // SELECT SR_SUM_OFFICER.CALL_NO , SR_SUM_OFFICER.REFER_NO , SR_SUM_OFFICER.COUNT_NO , SR_SUM_OFFICER.OPEN_NO , SR_SUM_OFFICER.CLOSED_NO , SR_SUM_OFFICER.OUT_TIME_NO , SR_SUM_OFFICER.ESCALATED_NO FROM SR_SUM_OFFICER WHERE ( SR_SUM_OFFICER.OFFICER_CODE = :responsible_code ) AND ( SR_SUM_OFFICER.OFFICER_TYPE = :action_code ) AND ( SR_SUM_OFFICER.SUM_DATE = :sum_date ) AND ( SR_SUM_OFFICER.SERVICE_CODE = :service_code ) AND ( SR_SUM_OFFICER.REQUEST_CODE = :request_code ) AND ( SR_SUM_OFFICER.FUNCTION_CODE = :function_code ) AND ( SR_SUM_OFFICER.ACTION_CODE = :reason_assigned )
        outputs = new IPBValue[] { call_no, refer_no, total_no, open_no, closed_no, out_time_no, escalated_no };
        // The officer summary is keyed by responsible_code as officer code, the "A" type, and
        // reason_assigned as action code. So the same officer holds a separate counter row for
        // each action code on each date, service, request and function.
        PBSQL.Select(
            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(
                    new string[]
                    {
                        "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OFFICER    WHERE (OFFICER_CODE = ",
                        ")AND    (OFFICER_TYPE = ",
                        ")AND    (SUM_DATE = ",
                        ")AND    (SERVICE_CODE = ",
                        ")AND    (REQUEST_CODE = ",
                        ")AND    (FUNCTION_CODE = ",
                        ")AND    (ACTION_CODE = ",
                        ")"
                    },
                    new IPBValue[] { responsible_code, action_code, sum_date, service_code, request_code, function_code, reason_assigned }),
                new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                }),
            new IPBValue[] { responsible_code, action_code, sum_date, service_code, request_code, function_code, reason_assigned },
            outputs,
            new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long },
            c__traveller.GetCurrentApplication().sqlca);
        call_no = (PBLong)outputs[0];
        refer_no = (PBLong)outputs[1];
        total_no = (PBLong)outputs[2];
        open_no = (PBLong)outputs[3];
        closed_no = (PBLong)outputs[4];
        out_time_no = (PBLong)outputs[5];
        escalated_no = (PBLong)outputs[6];
        // As with the other two tables, only a found row, SQLCode 0, is incremented and written
        // back.
        sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(sql_code == new PBLong(0)))
        {
            escalated_no = escalated_no + new_escalated_no;
            // The seven key values are passed in the same order as the select's where clause,
            // followed by the seven counters.
            uf_upd_sr_sum_officer(responsible_code, action_code, sum_date, service_code, request_code, function_code, reason_assigned, call_no, refer_no, total_no, open_no, closed_no, out_time_no, escalated_no);
        }
        // Runs unconditionally after all three summary steps, even if none of the summary rows was
        // found. It receives the original action id and the "Y" flag set at the start.
        uf_upd_sr_assigned_to_5(act_id, update_ind);
    }
}
