/*
 * Completes several merit actions in one web-service call after checking the caller's login. The
 * action IDs are validated first: each is looked up in sr_assigned_to, and none may be finalised,
 * and all must share one assigned reason. Only when validation leaves no error message are the
 * request, action, position, officer and time arrays handed to the act-process NVO's bulk-complete
 * method. The error or the completion's result is then mapped to the returned status and message.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_merit_action", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl", null)]
public partial class c__ws_merit_action : PBNonVisualObject
{
    [PBFunctionAttribute("ws_bulk_complete_actions", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result ws_bulk_complete_actions(PBString user_id, PBString password, c__bulk_action_complete action_complete)
    {
PBLong lvli_ws_status = PBLong.DefaultValue;
PBLong ll_pos = PBLong.DefaultValue;
PBUnboundedLongArray request_id = new PBUnboundedLongArray();  // Declared as Long[]
PBUnboundedLongArray lu_action_id = new PBUnboundedLongArray();  // Declared as Long[]
PBUnboundedLongArray lu_pos_no = new PBUnboundedLongArray();  // Declared as Long[]
PBLong ll_act_id = PBLong.DefaultValue;
PBString completed_code = PBString.DefaultValue;
PBString ls_ws_message = PBString.DefaultValue;
PBString lstr_comments = PBString.DefaultValue;
PBString lstr_reason_cur = PBString.DefaultValue;
PBString lstr_reason_prev = PBString.DefaultValue;
PBUnboundedStringArray as_adhoc_officer = new PBUnboundedStringArray();  // Declared as String[]
PBString ls_error = PBString.DefaultValue;
PBString finalised_ind_cur = PBString.DefaultValue;
PBString bypass = PBString.DefaultValue;
PBBoolean lb_validated = PBBoolean.DefaultValue;
PBDateTime lc_completed_date = PBDateTime.DefaultValue;
PBUnboundedDateTimeArray pb_or_pnd_entered = new PBUnboundedDateTimeArray();  // Declared as DateTime[]
c__login_result lstr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
c__ws_result lstr_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
c__completed_action event_result = (c__completed_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__completed_action));
c__u_rs_nvo_act_process rs_nv = null;
// The login result is cloned, and its validated flag, status and message are copied into locals.
// The message is read again at the end of the method.
lstr_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
lb_validated = lstr_result.validated;
lvli_ws_status = lstr_result.ws_status;
ls_ws_message = lstr_result.ws_message;
// A failed login returns the login's own status and message at once. This happens before the NVO
// is created and without the closing PBSQL.Stop call.
if ((bool)(lb_validated == new PBBoolean(false)))
    {
lstr_ws_result.ws_status = lvli_ws_status;
lstr_ws_result.ws_message = ls_ws_message;
            return lstr_ws_result;
}
//	NVOs for SQL transactions
rs_nv = (c__u_rs_nvo_act_process)base.CreateInstance(typeof(c__u_rs_nvo_act_process));
// These arrays are copied into locals and passed to the completion unchanged. Validation reads
// only the action IDs.
request_id.AssignFrom(action_complete.request_id);  // DataType is Long[]
lu_action_id.AssignFrom(action_complete.action_id);  // DataType is Long[]
completed_code = action_complete.completed_code;
lstr_comments = action_complete.comments;
lc_completed_date = action_complete.completed_date;
as_adhoc_officer.AssignFrom(action_complete.adhoc_officer);  // DataType is String[]
lu_pos_no.AssignFrom(action_complete.position_no);  // DataType is Long[]
pb_or_pnd_entered.AssignFrom(action_complete.prompt_for_time);  // DataType is DateTime[]
bypass = action_complete.bypass;
ls_error = new PBString("");
// Validation runs for one or more actions; an empty list goes straight
// to completion without the finalised or reason checks.
if ((bool)(PBSystemFunctions.UpperBound((PBAny)lu_action_id) > (PBLong)new PBInt(0)))
    {
// PowerBuilder arrays are 1-based, so the walk runs from 1 to UpperBound.
lstr_reason_prev = new PBString("");
ll_pos = (PBLong)new PBInt(1);
            while ((bool)(ll_pos <= PBSystemFunctions.UpperBound((PBAny)lu_action_id)))
      {
ll_act_id = (PBLong)(object)((PBArray)lu_action_id)[ll_pos];
// The select fills the values in this array, not the variables themselves, which is why they are
// copied back into the locals right after the query.
IPBValue[] lo_select_into = new IPBValue[] { (IPBValue)(object)lstr_reason_cur, (IPBValue)(object)finalised_ind_cur };
DBStatement lo_statement = new DBStatement(
    new DBStatement(
        new string[] { "select reason_assigned,finalised_ind     from sr_assigned_to    where action_id = ", " " },
        new IPBValue[] { (IPBValue)(object)ll_act_id }),
    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
// Each action ID is queried on its own against the application's sqlca transaction. The first
// column is the reason and the second is the finalised flag.
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_statement, new IPBValue[] { (IPBValue)(object)ll_act_id }, lo_select_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
lstr_reason_cur = (PBString)(object)lo_select_into[0];
finalised_ind_cur = (PBString)(object)lo_select_into[1];
if ((bool)(finalised_ind_cur == new PBString("Y")))
        {
ls_error = new PBString("Error - One or more tasks is finalised. All tasks needs to be open for bulk Complete");
}
// The first action has no predecessor, so reasons are compared from the second action onward.
if ((bool)(ll_pos > (PBLong)new PBInt(1)))
        {
if ((bool)(lstr_reason_cur != lstr_reason_prev))
          {
ls_error = new PBString("Error - All tasks needs to have the same reason assigned for bulk Complete.");
}
}
// The current reason becomes the one the next action is compared against.
lstr_reason_prev = lstr_reason_cur;
// The loop stops only after both checks have run at a position. If action 2 is finalised and also
// has a different reason from action 1, the reason message overwrites the finalised one. For
// reasons A, A, B on three actions, the loop stops at position 3, completion is skipped, and the
// status is -1.
if ((bool)(ls_error != new PBString("")))
          {
break;
}
 ll_pos += (PBLong)1;
}
}
// Completion runs only with no validation error; its result is read below.
if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_error)) || (bool)(ls_error == new PBString("")))
    {
// The result is cloned so that later reads of status and message use this copy.
event_result = PBSystemFunctions.PBClone(rs_nv.uf_bulk_complete_action((PBUnboundedLongArray)(object)request_id.ToUnbounded(typeof(PBLong)), (PBUnboundedLongArray)(object)lu_action_id.ToUnbounded(typeof(PBLong)), (PBUnboundedLongArray)(object)lu_pos_no.ToUnbounded(typeof(PBLong)), (PBUnboundedStringArray)(object)as_adhoc_officer.ToUnbounded(typeof(PBString)), (PBUnboundedDateTimeArray)(object)pb_or_pnd_entered.ToUnbounded(typeof(PBDateTime)), lc_completed_date, lstr_comments, completed_code, user_id, bypass));
}
// Status -1 with the validation message on failure; the completion's own status and message when
// that failed (any status but 0, or 2, which asks for an ad hoc officer after a completion);
// otherwise 0 and "SUCCESS".
if ((!(bool)(PBSystemFunctions.IsNull((PBAny)ls_error)) && (bool)(ls_error != new PBString(""))))
    {
lstr_ws_result.ws_status = (PBLong)new PBInt(-1);
lstr_ws_result.ws_message = ls_error;
} else if ((bool)(event_result.ws_status != (PBLong)new PBInt(0)) && (bool)(event_result.ws_status != (PBLong)new PBInt(2)))
    {
lstr_ws_result.ws_status = event_result.ws_status;
lstr_ws_result.ws_message = event_result.ws_message;
} else
    {
lstr_ws_result.ws_status = (PBLong)new PBInt(0);
lstr_ws_result.ws_message = new PBString("SUCCESS");
}
// ls_ws_message still holds the login's message, not the completion's. Pos returns 0 when
// "database" does not occur in it, and only then is PBSQL.Stop called on the application's sqlca.
ll_pos = PBSystemFunctions.Pos((PBString)(object)ls_ws_message, new PBString("database"));
if ((bool)(ll_pos == (PBLong)new PBInt(0)))
    {
	PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}
        return lstr_ws_result;
    }
}
