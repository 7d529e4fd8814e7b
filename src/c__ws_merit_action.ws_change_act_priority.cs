/*
 * Changes the priority code of one action on a request for a web-service caller, after checking
 * the caller's login. A failed login returns the login's status and message untouched. Otherwise
 * the caller's responsible code and the action's current priority are read, the new priority is
 * written if it differs, and an event, an optional comment and an audit entry with old and new
 * priority descriptions are recorded. A failed update is rolled back and its database error text
 * is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action: PBNonVisualObject
{

    [PBFunction("ws_change_act_priority", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_change_act_priority(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString new_priority_code, PBString comments)
 {
	PBLong ll_status=PBLong.DefaultValue;
PBLong li_pos=PBLong.DefaultValue;
PBString ls_msg=PBString.DefaultValue;
PBString ls_err=PBString.DefaultValue;
PBString ls_who=PBString.DefaultValue;
PBString ls_priority=PBString.DefaultValue;
PBString ls_old_priority=PBString.DefaultValue;
PBString ls_desc=PBString.DefaultValue;
PBString ls_new_desc=PBString.DefaultValue;
PBBoolean lb_rc=PBBoolean.DefaultValue;
// One output buffer reused by both SELECTs; its single slot is read back right after each call.
IPBValue[] lo_out;


c__ws_result lwsr_return;
// Only error paths set ws_status and ws_message, so a successful or unchanged update returns this
// object as created.
lwsr_return=(c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
c__login_result lwsr_login;
lwsr_login=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
c__st_rs_event_ret lstr_ev;
lstr_ev=(c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
c__st_rs_code_ret lstr_cd;
lstr_cd=(c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));



// The clone keeps lwsr_login independent of the object that f_check_login returned.
lwsr_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));



lb_rc = lwsr_login.validated;
ll_status = lwsr_login.ws_status;
ls_msg = lwsr_login.ws_message;
if (lb_rc == new PBBoolean(false))
{
lwsr_return.ws_status = ll_status;
lwsr_return.ws_message = ls_msg;

}
else
{
// select to get responsible  code 
lo_out = new IPBValue[] { ls_who };
// Both sides are upper-cased, so a user_id of "abc" matches a stored "ABC"; the result is used as
// the officer on the event and the comment.
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
    new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
    new IPBValue[] { user_id }, lo_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
ls_who = (PBString)lo_out[0];
// select to get responsible  code 
// select to get current priority code 
lo_out = new IPBValue[] { ls_priority };
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
    new DBStatement(new DBStatement(new string[] { "select priority_code     from sr_assigned_to    where request_id = ", "    and action_id = ", " " }, new IPBValue[] { request_id, action_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
    new IPBValue[] { request_id, action_id }, lo_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
ls_priority = (PBString)lo_out[0];
// select to get current priority code 
if (PBSystemFunctions.IsNull(ls_priority) == true)
{
ls_priority = new PBString("");
}
if (PBSystemFunctions.IsNull(new_priority_code) == true)
{
new_priority_code = new PBString("");
}
// An empty or null new priority is rejected with status -1 before any update.
if (new_priority_code == new PBString(""))
{
lwsr_return.ws_status = new PBInt(-1);
lwsr_return.ws_message = new PBString("Error -  Please provide a new priority");
}
else
{
// The comparison ignores case: old "h" and new "H" count as equal, so nothing is written or
// logged.
if (PBSystemFunctions.Upper(ls_priority) != PBSystemFunctions.Upper(new_priority_code))
{
// With AutoCommit off, the update is kept only by the explicit Commit or Rollback below.
c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
    new DBStatement(new string[] { "update sr_assigned_to    set priority_code = ", "    where request_id = ", "    and action_id = ", " " }, new IPBValue[] { new_priority_code, request_id, action_id }),
    new IPBValue[] { new_priority_code, request_id, action_id }, c__traveller.GetCurrentApplication().sqlca);
if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
{
PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
// The event and the comment are keyed by the action id, not the request id.
lstr_ev.s_key_id.AssignFrom(action_id);
lstr_ev.s_class = new PBString("A");
lstr_ev.s_type = new PBString("Detail");
lstr_ev.s_desc = new PBString("Details Changed");
lstr_ev.s_officer = ls_who;
c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_ev);
// A comment is written only when comments is neither null nor empty.
if (!(PBSystemFunctions.IsNull(comments) | comments == new PBString("")))
{
ls_new_desc = PBSystemFunctions.String(action_id);
c__f_rs_set_comment.f_rs_set_comment(ls_new_desc, new PBString("A"), new PBString("Change"), comments, ls_who);
}
// Code table 23 is looked up twice with s_key1 switched, so the audit records descriptions rather
// than raw codes.
lstr_cd.s_code_no = new PBInt(23);
lstr_cd.s_key1 = ls_priority;
ls_old_priority = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_cd);
lstr_cd.s_key1 = new_priority_code;
ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_cd);
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("DETAIL"), new PBString("Priority"), new PBString("M"), PBSystemFunctions.String(action_id), ls_old_priority, ls_desc);
}
else
{
// The error text is read before Rollback, which sets SQLCA's fields again.
ls_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
lwsr_return.ws_status = new PBInt(-1);
lwsr_return.ws_message = ls_err;
}
}
}
// Pos returns 0 when "database" is absent from the login message; the Stop call runs only when it
// is present.
li_pos = PBSystemFunctions.Pos(ls_msg,new PBString("database"));
if (li_pos != new PBInt(0))
{
PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}
}
return lwsr_return;
}

}
