// Type: c__u_rs_nvo_act_process

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

#pragma warning disable 109

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
  /// <summary>
  /// Reverses one action's contribution to the outcome summary tallies. It reads the action's
  /// assignment row, turns its flags into -1 or 0 adjustments, then fetches or creates the matching
  /// SR_SUM_OUTCOME row and writes back the adjusted totals through uf_upd_sr_sum_outcome.
  /// </summary>
  [PBFunction("uf_stats_act_rres", PBModifier.None, PBFunctionType.Function)]
  public virtual void uf_stats_act_rres(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
  {
    // The adjustment variables pair with the seven summary counters; each ll_*_adj is later added
    // to the matching a_*_no value to give the v_* total that is written back.
    PBLong ll_sqlcode = PBLong.DefaultValue,
           a_request_id = PBLong.DefaultValue,
           a_act_id1 = PBLong.DefaultValue,
           v_call = PBLong.DefaultValue,
           v_refer = PBLong.DefaultValue,
           v_count = PBLong.DefaultValue,
           v_open = PBLong.DefaultValue,
           v_closed = PBLong.DefaultValue,
           v_out_time = PBLong.DefaultValue,
           v_esc = PBLong.DefaultValue,
           a_call_no = PBLong.DefaultValue,
           a_refer_no = PBLong.DefaultValue,
           a_count_no = PBLong.DefaultValue,
           a_open_no = PBLong.DefaultValue,
           a_closed_no = PBLong.DefaultValue,
           a_out_time_no = PBLong.DefaultValue,
           a_esc_no = PBLong.DefaultValue,
           ll_call_adj = PBLong.DefaultValue,
           ll_refer_adj = PBLong.DefaultValue,
           ll_count_adj = PBLong.DefaultValue,
           ll_open_adj = PBLong.DefaultValue,
           ll_closed_adj = PBLong.DefaultValue,
           ll_out_time_adj = PBLong.DefaultValue,
           ll_esc_adj = PBLong.DefaultValue;
    PBString a_service_code = PBString.DefaultValue,
             a_request_code = PBString.DefaultValue,
             a_ResponsibleCode = PBString.DefaultValue,
             a_reason = PBString.DefaultValue,
             a_finalised = PBString.DefaultValue,
             a_function_code = PBString.DefaultValue,
             ls_count = PBString.DefaultValue,
             a_outcome_code = PBString.DefaultValue,
             a_in_time = PBString.DefaultValue,
             a_escalated = PBString.DefaultValue;
    PBDateTime a_sumdate = PBDateTime.DefaultValue;
    a_act_id1 = a_act_id;
    a_service_code = a_service;
    a_request_code = a_request;
    a_function_code = a_function;
    // A null function code is replaced by a single space, so the FUNCTION_CODE equality in the
    // summary select and the insert/update calls get a concrete value; an SQL comparison against
    // null would never match.
    if ((bool) PBSystemFunctions.IsNull((PBAny) a_function_code))
      a_function_code = new PBString(" ");
    ls_count = a_count;

    // The order of this array must match both the eight selected columns and the eight PBDataType
    // entries below. Select fills the slots by position.
    IPBValue[] assignedValues = new IPBValue[8]
    {
      a_request_id,
      a_ResponsibleCode,
      a_sumdate,
      a_reason,
      a_finalised,
      a_in_time,
      a_escalated,
      a_outcome_code
    };
    IntPtr rtThis = PBSession.CurrentSession.rtthis;
    // The SQL text is split into fragments, and the bound action id sits between them.
    DBStatement assignedStatement = new DBStatement(new string[2]
    {
      "select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ",
      " "
    }, new IPBValue[1]
    {
      a_act_id1
    });
    assignedStatement = new DBStatement(assignedStatement, new DBOutputVarInfo[8]
    {
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false)
    });
    // The assignment row supplies the summary date and outcome; if no row exists for the action,
    // or the select fails, no summary is lowered.
    PBSQL.Select(rtThis, assignedStatement, new IPBValue[1]
    {
      a_act_id1
    }, assignedValues, new PBDataType[8]
    {
      PBDataType.Long,
      PBDataType.String,
      PBDataType.DateTime,
      PBDataType.String,
      PBDataType.String,
      PBDataType.String,
      PBDataType.String,
      PBDataType.String
    }, c__traveller.GetCurrentApplication().sqlca);
    // The fetched values are copied out of the array by position because Select writes its results
    // into the array slots.
    a_request_id = (PBLong) assignedValues[0];
    a_ResponsibleCode = (PBString) assignedValues[1];
    a_sumdate = (PBDateTime) assignedValues[2];
    a_reason = (PBString) assignedValues[3];
    a_finalised = (PBString) assignedValues[4];
    a_in_time = (PBString) assignedValues[5];
    a_escalated = (PBString) assignedValues[6];
    a_outcome_code = (PBString) assignedValues[7];
    if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))
      return;
    // A null or empty outcome falls under the key "NORESPONSE". That key is then used for both the
    // summary lookup and the write.
    if ((bool) (PBSystemFunctions.IsNull((PBAny) a_outcome_code) | a_outcome_code == new PBString("")))
      a_outcome_code = new PBString("NORESPONSE");
    // Every reversal takes one from the call tally. The blocks below choose which tally of each
    // pair loses one.
    ll_call_adj = (PBLong) new PBInt(-1);
    // A count flag of exactly "Y" lowers COUNT_NO; any other value lowers REFER_NO instead.
    // Exactly one of the two is reduced. For example, "N" gives refer -1 and count 0.
    if ((bool) (ls_count == new PBString("Y")))
    {
      ll_count_adj = (PBLong) new PBInt(-1);
      ll_refer_adj = (PBLong) new PBInt(0);
    }
    else
    {
      ll_refer_adj = (PBLong) new PBInt(-1);
      ll_count_adj = (PBLong) new PBInt(0);
    }
    // A finalised "Y" lowers CLOSED_NO; any other value lowers OPEN_NO.
    if ((bool) (a_finalised == new PBString("Y")))
    {
      ll_closed_adj = (PBLong) new PBInt(-1);
      ll_open_adj = (PBLong) new PBInt(0);
    }
    else
    {
      ll_open_adj = (PBLong) new PBInt(-1);
      ll_closed_adj = (PBLong) new PBInt(0);
    }
    // Only an in-time flag of "Y" leaves OUT_TIME_NO alone. Any other value takes one from it.
    if ((bool) (a_in_time == new PBString("Y")))
      ll_out_time_adj = (PBLong) new PBInt(0);
    else
      ll_out_time_adj = (PBLong) new PBInt(-1);
    // Only an escalated flag of "Y" lowers ESCALATED_NO.
    if ((bool) (a_escalated == new PBString("Y")))
      ll_esc_adj = (PBLong) new PBInt(-1);
    else
      ll_esc_adj = (PBLong) new PBInt(0);

    // Slots are in the same order as the seven selected columns, all read as Long.
    IPBValue[] summaryValues = new IPBValue[7]
    {
      a_call_no,
      a_refer_no,
      a_count_no,
      a_open_no,
      a_closed_no,
      a_out_time_no,
      a_esc_no
    };
    rtThis = PBSession.CurrentSession.rtthis;
    // The five key values are bound between the fragments in the order outcome, date, service,
    // request, function. The argument array in the Select call must keep this same order.
    DBStatement summaryStatement = new DBStatement(new string[6]
    {
      "select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
      ")AND    (SUM_DATE = ",
      ")AND    (SERVICE_CODE = ",
      ")AND    (REQUEST_CODE = ",
      ")AND    (FUNCTION_CODE = ",
      ")"
    }, new IPBValue[5]
    {
      a_outcome_code,
      a_sumdate,
      a_service_code,
      a_request_code,
      a_function_code
    });
    summaryStatement = new DBStatement(summaryStatement, new DBOutputVarInfo[7]
    {
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false)
    });
    PBSQL.Select(rtThis, summaryStatement, new IPBValue[5]
    {
      a_outcome_code,
      a_sumdate,
      a_service_code,
      a_request_code,
      a_function_code
    }, summaryValues, new PBDataType[7]
    {
      PBDataType.Long,
      PBDataType.Long,
      PBDataType.Long,
      PBDataType.Long,
      PBDataType.Long,
      PBDataType.Long,
      PBDataType.Long
    }, c__traveller.GetCurrentApplication().sqlca);
    a_call_no = (PBLong) summaryValues[0];
    a_refer_no = (PBLong) summaryValues[1];
    a_count_no = (PBLong) summaryValues[2];
    a_open_no = (PBLong) summaryValues[3];
    a_closed_no = (PBLong) summaryValues[4];
    a_out_time_no = (PBLong) summaryValues[5];
    a_esc_no = (PBLong) summaryValues[6];
    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // A failed select ends the method. No summary row matched means the row is created and every
    // tally starts from zero; the reversal then stores -1 values rather than skipping the row.
    if ((bool) (ll_sqlcode != (PBLong) new PBInt(0)) && (bool) (ll_sqlcode != (PBLong) new PBInt(100)))
    {
      return;
    }
    // Only SQLCode 100 can reach this point, because every other non-zero code returned above.
    if ((bool) (ll_sqlcode != (PBLong) new PBInt(0)))
    {
      // The insert runs before the totals are zeroed, so the update below has a row to write to
      // under the same five keys.
      this.uf_ins_sr_sum_outcome(a_outcome_code, a_sumdate, a_service_code, a_request_code, a_function_code);
      a_call_no = (PBLong) new PBInt(0);
      a_refer_no = (PBLong) new PBInt(0);
      a_count_no = (PBLong) new PBInt(0);
      a_open_no = (PBLong) new PBInt(0);
      a_closed_no = (PBLong) new PBInt(0);
      a_out_time_no = (PBLong) new PBInt(0);
      a_esc_no = (PBLong) new PBInt(0);
    }
    // Each new total is the stored tally plus its adjustment. For example, CALL_NO 5 becomes 4,
    // and OPEN_NO 3 with a non-"Y" finalised flag becomes 2 while CLOSED_NO stays unchanged.
    v_call = a_call_no + ll_call_adj;
    v_refer = a_refer_no + ll_refer_adj;
    v_count = a_count_no + ll_count_adj;
    v_open = a_open_no + ll_open_adj;
    v_closed = a_closed_no + ll_closed_adj;
    v_out_time = a_out_time_no + ll_out_time_adj;
    v_esc = a_esc_no + ll_esc_adj;
    // The update is keyed on the same five values used for the select and the insert, so none of
    // them may change between those calls. All seven totals are written, including those whose
    // adjustment was 0.
    this.uf_upd_sr_sum_outcome(a_outcome_code, a_sumdate, a_service_code, a_request_code, a_function_code, v_call, v_refer, v_count, v_open, v_closed, v_out_time, v_esc);
  }
}
