/*
 * Rolls one finalised service-request action into three summary tables. uf_stats_act_fin first
 * reads the action's assignment row and stops unless that row is finalised. It then finds the
 * outcome summary row, keyed by outcome, assignment date, service, request and function, and
 * inserts it if it is missing. It adds one call to that row, plus the count or referral, closed,
 * out-of-time and escalated increments. Next it moves one action from open to closed in the action
 * summary row and in the officer summary row, but only where those rows already exist. Every query
 * runs through uf_select_into against the application's sqlca, and each step reads sqlca.SQLCode
 * right after its own select.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("u_rs_nvo_act_process", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
    [PBFunction("uf_stats_act_fin", PBModifier.Public, PBFunctionType.Function)]
    // uf_stats_act_fin(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
    public virtual void uf_stats_act_fin(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
    {
        PBLong ll_sqlcode;
        PBLong ll_act_id;
        // Rows that are read start at their default values because they also serve as the output
        // slots handed to uf_select_into.
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_call_no = PBLong.DefaultValue;
        PBLong ll_refer_no = PBLong.DefaultValue;
        PBLong ll_count_no = PBLong.DefaultValue;
        PBLong ll_open_no = PBLong.DefaultValue;
        PBLong ll_closed_no = PBLong.DefaultValue;
        PBLong ll_out_time_no = PBLong.DefaultValue;
        PBLong ll_escalated_no = PBLong.DefaultValue;
        PBLong ll_call_inc;
        PBLong ll_refer_inc;
        PBLong ll_count_inc;
        PBLong ll_open_inc;
        PBLong ll_closed_inc;
        PBLong ll_out_time_inc;
        PBLong ll_escalated_inc;
        PBLong ll_open_acum;
        PBLong ll_closed_acum;
        PBString ls_service;
        PBString ls_request;
        PBString ls_function;
        PBString ls_count;
        PBString ls_officer = PBString.DefaultValue;
        PBString ls_officer_type;
        PBString ls_action = PBString.DefaultValue;
        PBString ls_outcome = PBString.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_in_time = PBString.DefaultValue;
        PBString ls_escalated = PBString.DefaultValue;
        PBDateTime ldt_assign = PBDateTime.DefaultValue;
        IPBValue[] lv_into;
        // The three summary selects share this type list. It has seven longs, in CALL, REFER,
        // COUNT, OPEN, CLOSED, OUT_TIME, ESCALATED order, so it must stay aligned with the column
        // lists and with the lv_into indexes read after each select.
        PBDataType[] lt_counts = new PBDataType[]
        {
            PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long,
            PBDataType.Long, PBDataType.Long, PBDataType.Long
        };

        ll_act_id = a_act_id;
        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        // A null function code becomes a single space. Every summary select, insert and update
        // below then matches FUNCTION_CODE against that space instead of null.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function))
        {
            ls_function = new PBString(" ");
        }

        ls_count = a_count;

        // There is one argument, so there are two fragments, and the action id follows the where
        // clause. The eight outputs are read back by position, so their order must match the
        // column list.
        lv_into = this.uf_select_into(
            new string[]
            {
                "select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ",
                " "
            },
            new IPBValue[] { ll_act_id },
            new IPBValue[] { ll_request_id, ls_officer, ldt_assign, ls_action, ls_outcome, ls_finalised, ls_in_time, ls_escalated },
            new PBDataType[]
            {
                PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String,
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
            });
        ll_request_id = (PBLong)lv_into[0];
        ls_officer = (PBString)lv_into[1];
        ldt_assign = (PBDateTime)lv_into[2];
        ls_action = (PBString)lv_into[3];
        ls_outcome = (PBString)lv_into[4];
        ls_finalised = (PBString)lv_into[5];
        ls_in_time = (PBString)lv_into[6];
        ls_escalated = (PBString)lv_into[7];

        // Only finalised actions are counted. Any other indicator value leaves all three summary
        // tables untouched.
        if (!(bool)(ls_finalised == new PBString("Y")))
        {
            return;
        }

        // Each finalised action adds exactly one call. The count flag decides whether it is
        // tallied as a count or as a referral, and never as both.
        ll_call_inc = new PBLong(1);
        if ((bool)(ls_count == new PBString("Y")))
        {
            ll_count_inc = new PBLong(1);
            ll_refer_inc = new PBLong(0);
        }
        else
        {
            ll_refer_inc = new PBLong(1);
            ll_count_inc = new PBLong(0);
        }

        if ((bool)(ls_finalised == new PBString("Y")))
        {
            ll_closed_inc = new PBLong(1);
            ll_open_inc = new PBLong(0);
        }
        else
        {
            ll_open_inc = new PBLong(1);
            ll_closed_inc = new PBLong(0);
        }

        // The out-of-time counter rises whenever the in-time indicator is anything other than "Y".
        if ((bool)(ls_in_time == new PBString("Y")))
        {
            ll_out_time_inc = new PBLong(0);
        }
        else
        {
            ll_out_time_inc = new PBLong(1);
        }

        if ((bool)(ls_escalated == new PBString("Y")))
        {
            ll_escalated_inc = new PBLong(1);
        }
        else
        {
            ll_escalated_inc = new PBLong(0);
        }

        // A missing or empty outcome is summarised under the "NORESPONSE" outcome code.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_outcome) | ls_outcome == new PBString("")))
        {
            ls_outcome = new PBString("NORESPONSE");
        }

        // The summary date is the assignment date read above. For example, with stored values of
        // call 5, refer 2, count 3, closed 5 and out-of-time 1, a count of "Y" and an in-time
        // indicator of "N" give an update of call 6, refer 2, count 4, closed 6 and out-of-time 2.
        lv_into = this.uf_select_into(
            new string[]
            {
                "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
                ")AND    (SUM_DATE = ",
                ")AND    (SERVICE_CODE = ",
                ")AND    (REQUEST_CODE = ",
                ")AND    (FUNCTION_CODE = ",
                ")"
            },
            new IPBValue[] { ls_outcome, ldt_assign, ls_service, ls_request, ls_function },
            new IPBValue[] { ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no },
            lt_counts);
        ll_call_no = (PBLong)lv_into[0];
        ll_refer_no = (PBLong)lv_into[1];
        ll_count_no = (PBLong)lv_into[2];
        ll_open_no = (PBLong)lv_into[3];
        ll_closed_no = (PBLong)lv_into[4];
        ll_out_time_no = (PBLong)lv_into[5];
        ll_escalated_no = (PBLong)lv_into[6];

        // A failed select ends the method. "No row" means the select found no outcome row. One is
        // inserted and the counts start from zero, so the first finalised action for this key
        // stores 1 in call, 1 in count or referral, and 1 in closed.
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Only code 100 is treated as a missing row. Code 0 updates the row in place, and any
        // other code skips all three summaries.
        if ((bool)(ll_sqlcode != new PBLong(0)) && (bool)(ll_sqlcode != new PBLong(100)))
        {
            return;
        }
        if ((bool)(ll_sqlcode != new PBLong(0)))
        {
            this.uf_ins_sr_sum_outcome(ls_outcome, ldt_assign, ls_service, ls_request, ls_function);

            ll_call_no = new PBLong(0);
            ll_refer_no = new PBLong(0);
            ll_count_no = new PBLong(0);
            ll_open_no = new PBLong(0);
            ll_closed_no = new PBLong(0);
            ll_out_time_no = new PBLong(0);
            ll_escalated_no = new PBLong(0);
        }

        // Each counter is written as the stored or zeroed value plus its increment, so the update
        // overwrites the row rather than adding to it in SQL.
        this.uf_upd_sr_sum_outcome(ls_outcome, ldt_assign,
            ls_service, ls_request, ls_function,
            ll_call_no + ll_call_inc, ll_refer_no + ll_refer_inc, ll_count_no + ll_count_inc,
            ll_open_no + ll_open_inc, ll_closed_no + ll_closed_inc,
            ll_out_time_no + ll_out_time_inc, ll_escalated_no + ll_escalated_inc);

        // From here on the action is treated as one moving from open to closed. For example, a row
        // holding open 4 and closed 10 becomes open 3 and closed 11. The other five counters are
        // written back exactly as read.
        ll_closed_inc = new PBLong(1);
        ll_open_inc = new PBLong(-1);

        lv_into = this.uf_select_into(
            new string[]
            {
                "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",
                ")AND    (SUM_DATE = ",
                ")AND    (SERVICE_CODE = ",
                ")AND    (REQUEST_CODE = ",
                ")AND    (FUNCTION_CODE = ",
                ")"
            },
            new IPBValue[] { ls_action, ldt_assign, ls_service, ls_request, ls_function },
            new IPBValue[] { ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no },
            lt_counts);
        ll_call_no = (PBLong)lv_into[0];
        ll_refer_no = (PBLong)lv_into[1];
        ll_count_no = (PBLong)lv_into[2];
        ll_open_no = (PBLong)lv_into[3];
        ll_closed_no = (PBLong)lv_into[4];
        ll_out_time_no = (PBLong)lv_into[5];
        ll_escalated_no = (PBLong)lv_into[6];

        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Unlike the outcome summary, a missing action row (code 100) or a failed select simply
        // skips the update. No row is inserted, and the method goes on to the officer summary.
        if ((bool)(ll_sqlcode == new PBLong(0)))
        {
            ll_open_acum = ll_open_no + ll_open_inc;
            ll_closed_acum = ll_closed_no + ll_closed_inc;

            this.uf_upd_sr_sum_action(ls_action, ldt_assign,
                ls_service, ls_request, ls_function,
                ll_call_no, ll_refer_no, ll_count_no,
                ll_open_acum, ll_closed_acum,
                ll_out_time_no, ll_escalated_no);
        }

        // The officer summary row is keyed with a fixed officer type of "A", together with the
        // assigned officer and the action code.
        ls_officer_type = new PBString("A");

        lv_into = this.uf_select_into(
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
            new IPBValue[] { ls_officer, ls_officer_type, ldt_assign, ls_service, ls_request, ls_function, ls_action },
            new IPBValue[] { ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no },
            lt_counts);
        ll_call_no = (PBLong)lv_into[0];
        ll_refer_no = (PBLong)lv_into[1];
        ll_count_no = (PBLong)lv_into[2];
        ll_open_no = (PBLong)lv_into[3];
        ll_closed_no = (PBLong)lv_into[4];
        ll_out_time_no = (PBLong)lv_into[5];
        ll_escalated_no = (PBLong)lv_into[6];

        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // As with the action summary, this row is updated only when it already exists. Otherwise
        // the method ends without writing anything.
        if ((bool)(ll_sqlcode == new PBLong(0)))
        {
            ll_open_acum = ll_open_no + ll_open_inc;
            ll_closed_acum = ll_closed_no + ll_closed_inc;

            this.uf_upd_sr_sum_officer(ls_officer, ls_officer_type,
                ldt_assign, ls_service, ls_request,
                ls_function, ls_action,
                ll_call_no, ll_refer_no, ll_count_no,
                ll_open_acum, ll_closed_acum,
                ll_out_time_no, ll_escalated_no);
        }
    }

    // Runs an embedded select with bound arguments; the selected values are returned in a_into.
    private IPBValue[] uf_select_into(string[] as_sql, IPBValue[] a_args, IPBValue[] a_into, PBDataType[] a_types)
    {
        // The runtime handle of the current session is passed to PBSQL.Select together with the
        // application's sqlca.
        IntPtr lp_rt = PBSession.CurrentSession.rtthis;
        // One output descriptor is created per output slot, so a_into, a_types and the select's
        // column list must all have the same length.
        DBOutputVarInfo[] lo_outputs = new DBOutputVarInfo[a_into.Length];
        for (int li_i = 0; li_i < lo_outputs.Length; li_i++)
        {
            lo_outputs[li_i] = new DBOutputVarInfo(false);
        }

        // In every call here the fragments outnumber the arguments by one, and the arguments
        // follow the fragment order. The inner statement receives a shallow copy of the argument
        // array, while Select receives the original.
        DBStatement lo_statement = new DBStatement(new DBStatement(as_sql, (IPBValue[])a_args.Clone()), lo_outputs);
        PBSQL.Select(lp_rt, lo_statement, a_args, a_into, a_types, c__traveller.GetCurrentApplication().sqlca);
        // The returned array is a_into itself, and callers read it back by position.
        return a_into;
    }
}
