/*
 * Adds one assignment of an action to three summary tables of counts. It reads the action's row in
 * sr_assigned_to and turns the count flag and the finalised, in-time and escalated indicators into
 * a set of 0/1 increments. It then applies the same increments to the matching row of
 * SR_SUM_ACTION, SR_SUM_OUTCOME and sr_sum_officer, in that order. For each table it selects the
 * current totals, inserts a row through the class's uf_ins_ method when none exists, adds the
 * increments and writes the totals back through the matching uf_upd_ method. All queries run on
 * the application's sqlca transaction, and a database error on any summary select stops the method
 * before the later tables.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {

[Sybase.PowerBuilder.PBFunctionAttribute("uf_stats_act_new", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
public virtual void uf_stats_act_new(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_count) {
// Reused for the SQLCode of each of the three summary selects in turn.
var l_i_return = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_act_nbr = Sybase.PowerBuilder.PBLong.DefaultValue;
// The *_calc values are the 0/1 increments for this one assignment. They are set once from
// sr_assigned_to and the count flag, then added unchanged to all three summary tables.
var l_call_no_calc = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_refer_no_calc = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_count_no_calc = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_open_no_calc = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_closed_no_calc = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_out_time_no_calc = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_escalated_no_calc = Sybase.PowerBuilder.PBLong.DefaultValue;
// The running totals are shared by all three tables. Each select, or the zeroing after an insert,
// replaces them with that table's row before the increments are added.
var l_call_no = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_refer_no = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_count_no = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_open_no = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_closed_no = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_out_time_no = Sybase.PowerBuilder.PBLong.DefaultValue;
var l_escalated_no = Sybase.PowerBuilder.PBLong.DefaultValue;
var s_service = Sybase.PowerBuilder.PBString.DefaultValue;
var s_request = Sybase.PowerBuilder.PBString.DefaultValue;
var s_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
var s_outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
var s_function = Sybase.PowerBuilder.PBString.DefaultValue;
var s_action_code = Sybase.PowerBuilder.PBString.DefaultValue;
var s_officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
var s_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
var s_in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
var s_escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
var s_count = Sybase.PowerBuilder.PBString.DefaultValue;
var d_assign_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;

// contains all of the logic that specifies when the various counts for the summary tables are updated

// a_act_id is the id of the action currently being collected
// action stats : count totals per action

l_act_nbr = a_act_id;
s_service = a_service;
s_request = a_request;
s_function = a_function;

{ bool lb_has_function = !(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(s_function));
// A null function code becomes a single space, so the summary selects, inserts and updates all get
// the same non-null value for FUNCTION_CODE.
if (!lb_has_function) {
s_function = (Sybase.PowerBuilder.PBString)" ";
 }}

// Only the value Y in a_count marks the assignment as counted. It is tested below to split the
// call between COUNT_NO and REFER_NO.
s_count = a_count;

{ Sybase.PowerBuilder.IPBValue[] tmp_0 = { l_request_id, s_responsible_code, d_assign_date, s_action_code, s_finalised_ind, s_in_time_ind, s_escalated_ind, s_outcome_code };
// Reads the assignment row for the action. reason_assigned lands in s_action_code and is the
// action key below, and assign_date becomes SUM_DATE in all three summary keys, so assignments
// with a different date or reason go to separate summary rows.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { l_act_nbr }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { l_act_nbr }, tmp_0, new Sybase.PowerBuilder.PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
l_request_id = (Sybase.PowerBuilder.PBLong)tmp_0[0];
s_responsible_code = (Sybase.PowerBuilder.PBString)tmp_0[1];
d_assign_date = (Sybase.PowerBuilder.PBDateTime)tmp_0[2];
s_action_code = (Sybase.PowerBuilder.PBString)tmp_0[3];
s_finalised_ind = (Sybase.PowerBuilder.PBString)tmp_0[4];
s_in_time_ind = (Sybase.PowerBuilder.PBString)tmp_0[5];
s_escalated_ind = (Sybase.PowerBuilder.PBString)tmp_0[6];
s_outcome_code = (Sybase.PowerBuilder.PBString)tmp_0[7];
}
// Every assignment adds one call, whatever its flags.
l_call_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
{ bool lb_counted = (bool)(s_count == new Sybase.PowerBuilder.PBString(@"Y"));
// COUNT_NO and REFER_NO are exclusive. a_count of Y adds 1 to COUNT_NO and any other value adds 1
// to REFER_NO, so each call raises CALL_NO and exactly one of the two by 1.
if (!lb_counted) {
l_refer_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
l_count_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
} else {
l_count_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
l_refer_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
}}
{ bool lb_finalised = (bool)(s_finalised_ind == new Sybase.PowerBuilder.PBString(@"Y"));
// OPEN_NO and CLOSED_NO are likewise exclusive. A finalised_ind of Y counts the assignment as
// closed, and anything else counts it as open.
if (!lb_finalised) {
l_open_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
l_closed_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
} else {
l_closed_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
l_open_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
}}
{ bool lb_in_time = (bool)(s_in_time_ind == new Sybase.PowerBuilder.PBString(@"Y"));
// Only the late side of timeliness is counted. An in_time_ind of Y adds nothing, and any other
// value adds 1 to OUT_TIME_NO.
if (!lb_in_time) {
l_out_time_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
} else {
l_out_time_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
}}
{ bool lb_escalated = (bool)(s_escalated_ind == new Sybase.PowerBuilder.PBString(@"Y"));
// Unlike the in-time test, this one counts on Y. An escalated_ind of Y adds 1 to ESCALATED_NO, and
// anything else adds 0.
if (!lb_escalated) {
l_escalated_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
} else {
l_escalated_no_calc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
}}
{ Sybase.PowerBuilder.IPBValue[] tmp_1 = { l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no };
// Reads the current action totals for the key of action code, assignment date, service, request
// and function. The insert and update calls below get the same five values in the same order, so
// all three statements address the same row.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")" }, new Sybase.PowerBuilder.IPBValue[] { s_action_code, d_assign_date, s_service, s_request, s_function }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { s_action_code, d_assign_date, s_service, s_request, s_function }, tmp_1, new Sybase.PowerBuilder.PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
l_call_no = (Sybase.PowerBuilder.PBLong)tmp_1[0];
l_refer_no = (Sybase.PowerBuilder.PBLong)tmp_1[1];
l_count_no = (Sybase.PowerBuilder.PBLong)tmp_1[2];
l_open_no = (Sybase.PowerBuilder.PBLong)tmp_1[3];
l_closed_no = (Sybase.PowerBuilder.PBLong)tmp_1[4];
l_out_time_no = (Sybase.PowerBuilder.PBLong)tmp_1[5];
l_escalated_no = (Sybase.PowerBuilder.PBLong)tmp_1[6];
}
// A failed select ends the method. "No row" takes the insert path and starts the totals at zero.
// Whatever the select left in the variables is then discarded.
l_i_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
if ((bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100))) {
return;
}
if ((bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
// add record -- OK
uf_ins_sr_sum_action(s_action_code, d_assign_date, s_service, s_request, s_function);
// After the insert the new row's totals are taken as zero, so the update below writes exactly the
// increments, for example call 1, count 1, open 1 for a counted, unfinalised assignment.
l_call_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_refer_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_count_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_open_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_closed_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_out_time_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_escalated_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
}
// Example: take an existing row with call 10, refer 3, count 7, open 4, closed 6, out-time 2,
// escalated 1, and an assignment with a_count Y, finalised N, in-time N, escalated N. The result
// is call 11, refer 3, count 8, open 5, closed 6, out-time 3, escalated 1.
l_call_no = l_call_no + l_call_no_calc;
l_refer_no = l_refer_no + l_refer_no_calc;
l_count_no = l_count_no + l_count_no_calc;
l_open_no = l_open_no + l_open_no_calc;
l_closed_no = l_closed_no + l_closed_no_calc;
l_out_time_no = l_out_time_no + l_out_time_no_calc;
l_escalated_no = l_escalated_no + l_escalated_no_calc;
// Writes all seven totals back under the same five-value key used for the select. The update is
// issued whether the row already existed or was just inserted.
uf_upd_sr_sum_action(s_action_code, d_assign_date, s_service, s_request, s_function, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);

// outcome stats : count totals per outcome
{ bool lb_has_outcome = !(bool)(PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(s_outcome_code)) | s_outcome_code == new Sybase.PowerBuilder.PBString(@""));
// A null or empty outcome code is recorded under NORESPONSE, so assignments without an outcome are
// still summed, under that one code.
if (!lb_has_outcome) {
s_outcome_code = (Sybase.PowerBuilder.PBString)"NORESPONSE";
 }}
{ Sybase.PowerBuilder.IPBValue[] tmp_2 = { l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no };
// Same steps as for the action table, keyed on outcome code instead of action code. The increments
// are the ones already added to the action totals.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")" }, new Sybase.PowerBuilder.IPBValue[] { s_outcome_code, d_assign_date, s_service, s_request, s_function }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { s_outcome_code, d_assign_date, s_service, s_request, s_function }, tmp_2, new Sybase.PowerBuilder.PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
l_call_no = (Sybase.PowerBuilder.PBLong)tmp_2[0];
l_refer_no = (Sybase.PowerBuilder.PBLong)tmp_2[1];
l_count_no = (Sybase.PowerBuilder.PBLong)tmp_2[2];
l_open_no = (Sybase.PowerBuilder.PBLong)tmp_2[3];
l_closed_no = (Sybase.PowerBuilder.PBLong)tmp_2[4];
l_out_time_no = (Sybase.PowerBuilder.PBLong)tmp_2[5];
l_escalated_no = (Sybase.PowerBuilder.PBLong)tmp_2[6];
}
// As with the action table, "no row" leads to an insert.
l_i_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
if ((bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100))) {
// Returning here leaves the action totals already updated, because nothing in this method undoes
// them. The officer table is then not touched.
return;
}
if ((bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
// add record -- OK
uf_ins_sr_sum_outcome(s_outcome_code, d_assign_date, s_service, s_request, s_function);
// As with the action table, a new outcome row starts from zero so its first update writes just
// this assignment's increments.
l_call_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_refer_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_count_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_open_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_closed_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_out_time_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_escalated_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
}
// These are the same increments added to the action table, so one assignment moves the action and
// outcome totals by equal amounts.
l_call_no = l_call_no + l_call_no_calc;
l_refer_no = l_refer_no + l_refer_no_calc;
l_count_no = l_count_no + l_count_no_calc;
l_open_no = l_open_no + l_open_no_calc;
l_closed_no = l_closed_no + l_closed_no_calc;
l_out_time_no = l_out_time_no + l_out_time_no_calc;
l_escalated_no = l_escalated_no + l_escalated_no_calc;
uf_upd_sr_sum_outcome(s_outcome_code, d_assign_date, s_service, s_request, s_function, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);

// officer stats : receiving officer (assigned to the action)
s_officer_type = (Sybase.PowerBuilder.PBString)"A";
{ Sybase.PowerBuilder.IPBValue[] tmp_3 = { l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no };
// Officer totals are keyed by seven values: the responsible code from sr_assigned_to as officer
// code, officer type A, date, service, request, function and action code. The insert and update
// below receive the same seven values.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" }, new Sybase.PowerBuilder.IPBValue[] { s_responsible_code, s_officer_type, d_assign_date, s_service, s_request, s_function, s_action_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { s_responsible_code, s_officer_type, d_assign_date, s_service, s_request, s_function, s_action_code }, tmp_3, new Sybase.PowerBuilder.PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
l_call_no = (Sybase.PowerBuilder.PBLong)tmp_3[0];
l_refer_no = (Sybase.PowerBuilder.PBLong)tmp_3[1];
l_count_no = (Sybase.PowerBuilder.PBLong)tmp_3[2];
l_open_no = (Sybase.PowerBuilder.PBLong)tmp_3[3];
l_closed_no = (Sybase.PowerBuilder.PBLong)tmp_3[4];
l_out_time_no = (Sybase.PowerBuilder.PBLong)tmp_3[5];
l_escalated_no = (Sybase.PowerBuilder.PBLong)tmp_3[6];
}
// As with the other two tables, "no row" leads to an insert and a zero start.
l_i_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
if ((bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100))) {
// An error here ends the method after both the action and outcome tables have already been
// written.
return;
}
if ((bool)(l_i_return != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
// add record -- OK
uf_ins_sr_sum_officer(s_responsible_code, s_officer_type, d_assign_date, s_service, s_request, s_function, s_action_code);
l_call_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_refer_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_count_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_open_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_closed_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_out_time_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
l_escalated_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
}
// The officer totals take the same increments as the other two tables, starting from the officer
// row's values or from zero after an insert.
l_call_no = l_call_no + l_call_no_calc;
l_refer_no = l_refer_no + l_refer_no_calc;
l_count_no = l_count_no + l_count_no_calc;
l_open_no = l_open_no + l_open_no_calc;
l_closed_no = l_closed_no + l_closed_no_calc;
l_out_time_no = l_out_time_no + l_out_time_no_calc;
l_escalated_no = l_escalated_no + l_escalated_no_calc;
// This is the last write. Calling the method again for the same action adds the increments again,
// because nothing here checks whether the assignment was already counted.
uf_upd_sr_sum_officer(s_responsible_code, s_officer_type, d_assign_date, s_service, s_request, s_function, s_action_code, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
}


};
