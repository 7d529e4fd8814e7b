/*
 * Records a comment against an action on behalf of a logged-in user, and can send mail and write
 * notification entries to the officers involved. The caller's credentials are checked first, and
 * nothing else runs if they fail. The commenter's officer code is looked up and used to save the
 * note. Only when the note save reports success does the method write an event entry and run the
 * up to three mail branches chosen by the "Y" flags. All branches reuse the same mail, notify and
 * code structures, and each branch reassigns the fields it sets before sending. The string
 * returned is either the login failure message or the result of the note save.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_action : PBNonVisualObject {

#region Function ws_add_action_comment
[PBFunction("ws_add_action_comment",PBModifier.None,PBFunctionType.Function)]
public virtual PBString ws_add_action_comment(  PBString user_id,   PBString password,   PBString comment_text,   PBLong action_id,   PBLong request_id,   PBString email_act_officer,   PBString email_resp_officer,   PBString email_all_officer,   PBString action_required,   PBString t_action) {
// Status from the login result; it is only read here, and the method returns l_message instead.
PBLong ws_status=PBLong.DefaultValue;
PBLong l_counter=PBLong.DefaultValue;
PBLong l_pos=PBLong.DefaultValue;
PBLong l_act_id=PBLong.DefaultValue;
// Action ids and officer codes fetched for the all-officers mail, kept in step by index.
PBUnboundedLongArray l_act_list=new PBUnboundedLongArray();
PBString l_officer=PBString.DefaultValue;
PBString l_message=PBString.DefaultValue;
PBString l_desc=PBString.DefaultValue;
PBString l_event=PBString.DefaultValue;
PBString l_val=PBString.DefaultValue;
PBString l_act_off=PBString.DefaultValue;
PBString l_resp_off=PBString.DefaultValue;
PBUnboundedStringArray l_act_off_list=new PBUnboundedStringArray();
PBString ws_message=PBString.DefaultValue;
PBBoolean validated=PBBoolean.DefaultValue;
c__login_result lst_validated=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
c__st_event_ret st_event=(c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
c__st_rs_req_mail st_mail=(c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
c__st_rs_notify_ret st_set_notify=(c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
c__st_rs_code_ret st_code=(c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
DBCursor curs_act_list=null;
DBCursor curs_act_off_list=null;

// The login result is cloned, so later changes to lst_validated leave the value returned by
// f_check_login untouched.
lst_validated=PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
validated=lst_validated.validated;

 /*validate user*/
ws_status=lst_validated.ws_status;
ws_message=lst_validated.ws_message;
// On a failed login the login message is the return value and no database work is done.
if (validated==false) {
l_message=ws_message;

} else {
// A null or empty action label falls back to "Action", so text built from it reads for example
// "Action Comment made by ...".
if (PBSystemFunctions.IsNull(t_action)||t_action== new PBString("")) {
t_action= new PBString("Action");

} 
// get parameters for log 
IPBValue[] outputs = new IPBValue[] { l_officer };
// Finds the commenter's officer code by matching user_id with case ignored on both sides. It
// becomes the note author, the event officer and the sender in every mail and notify entry.
DBStatement statement = new DBStatement(
new string[] {
"select responsible_code " +
"    from sr_responsible " +
"   where upper (user_id)= upper (", ")" }, new IPBValue [] { user_id });
DBStatement pBStatement__1 = new DBStatement(statement, 
new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pBStatement__1, new IPBValue [] { user_id }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
l_officer=(PBString)outputs[0];
// The note save's result string decides everything after it. It is compared in upper case, so
// "success" in any letter case passes.
l_message=c__f_rs_set_actn_notes.f_rs_set_actn_notes( action_id,comment_text,l_officer);
if (PBSystemFunctions.Upper(l_message)==new PBString("SUCCESS")) {
// The action id is converted into the event's decimal key.
st_event.s_key_id.AssignFrom((PBDecimal)action_id);
st_event.s_class= new PBString("A");
st_event.s_type= new PBString("Comment");
st_event.s_desc=comment_text;
st_event.s_officer=l_officer;
c__f_set_event_entry.f_set_event_entry( st_event);
// Mails the officer recorded in sr_assigned_to for this action.
if (email_act_officer== new PBString("Y")) {
 // find out who is assigned to the action 
outputs = new IPBValue[] { l_act_off };
statement = new DBStatement(
new string[] {
"select responsible_code " +
"    from sr_assigned_to " +
"   where action_id = ", " " }, new IPBValue [] { action_id });
pBStatement__1 = new DBStatement(statement, 
new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pBStatement__1, new IPBValue [] { action_id }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
l_act_off=(PBString)outputs[0];
st_mail.s_officer_id=l_act_off;
st_mail.s_req_id=request_id;
st_mail.s_act_id=action_id;
// For label "Task", action 42 and action_required "Review", the summary line is "Comment added to
// this  Task 42 (Review) ", with two spaces after "this".
st_mail.s_message=c__f_rs_build_email_body.f_rs_build_email_body( request_id,action_id,new PBString("Comment added to this  ")+t_action+new PBString(" ")+PBSystemFunctions.String(action_id)+new PBString( " (")+action_required+new PBString(") "),comment_text,new PBString( "Y"));
// Same example gives the reason "Comment added to Task 42 (Review)".
st_mail.s_reason=new PBString("Comment added to ")+t_action+new PBString(" ")+PBSystemFunctions.String(action_id)+new PBString(" (")+action_required+new PBString(")");
st_mail.s_sender_code=l_officer;
// "A" marks the recipient as the action officer.
st_mail.s_officer_type= new PBString("A");  /* officer type */
c__f_rs_send_mail.f_rs_send_mail( st_mail);
st_set_notify.s_request_id=request_id;
st_set_notify.s_action_id=action_id;
st_set_notify.s_officer_code=l_act_off;
st_set_notify.s_officer_type= new PBString("A");  /* Action Officer*/
st_set_notify.s_log_type= new PBString("H");
st_set_notify.s_class= new PBString("A");
// The description looked up from code 6 for the commenter's officer code is the name shown after
// "made by".
st_code.s_code_no= new PBInt(6);
st_code.s_key1=l_officer;
l_desc=c__f_rs_get_code_desc.f_rs_get_code_desc( st_code);

// With label "Task", the entry reads "Task Comment made by <description>", then a line break, then
// the comment text.
l_event=t_action+new PBString(" Comment made by ")+l_desc+new PBString( " \r\n ")+comment_text;
st_set_notify.s_comments=l_event;
st_set_notify.s_auto_ind= new PBString("N");
st_set_notify.s_sender_code=l_officer;
// The notify structure is passed by ref, so the callee may change it, and the branches below reuse
// it.
c__f_rs_write_notify_entry.f_rs_write_notify_entry( ref st_set_notify);
} 
// Mails the officer responsible for the whole request, read from sr_requests.
if (email_resp_officer== new PBString("Y")) {
 // find out who is responsible for the request 
outputs = new IPBValue[] { l_resp_off };
statement = new DBStatement(
new string[] {
"select responsible_code " +
"    from sr_requests " +
"   where request_id = ", " " }, new IPBValue [] { request_id });
pBStatement__1 = new DBStatement(statement, 
new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pBStatement__1, new IPBValue [] { request_id }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
l_resp_off=(PBString)outputs[0];
st_mail.s_officer_id=l_resp_off;
st_mail.s_req_id=request_id;
st_mail.s_act_id=action_id;
// Unlike the action-officer text, no space is added between the label and the action id here.
st_mail.s_message=c__f_rs_build_email_body.f_rs_build_email_body( request_id,action_id,new PBString("Comment added to this ")+t_action+PBSystemFunctions.String(action_id)+new PBString(" (")+action_required+new PBString(")"),comment_text,new PBString( "Y"));
st_mail.s_reason=new PBString("Comment Added to ")+t_action+new PBString(" ")+PBSystemFunctions.String(action_id)+new PBString(" (")+action_required+new PBString(")");
st_mail.s_sender_code=l_officer;
// "R" marks the recipient as the request's responsible officer.
st_mail.s_officer_type= new PBString("R");  /* officer type */
c__f_rs_send_mail.f_rs_send_mail( st_mail);
st_set_notify.s_request_id=request_id;
st_set_notify.s_action_id=action_id;
st_set_notify.s_officer_code=l_resp_off;
st_set_notify.s_officer_type= new PBString("R");
st_set_notify.s_log_type= new PBString("H");
st_set_notify.s_class= new PBString("A");
st_code.s_code_no= new PBInt(6);
st_code.s_key1=l_officer;
l_desc=c__f_rs_get_code_desc.f_rs_get_code_desc( st_code);

l_event=t_action+new PBString(" Comment made by ")+l_desc+new PBString( " \r\n ")+comment_text;
st_set_notify.s_comments=l_event;
st_set_notify.s_auto_ind= new PBString("N");
st_set_notify.s_sender_code=l_officer;
c__f_rs_write_notify_entry.f_rs_write_notify_entry( ref st_set_notify);
} 
// Mails the officers of the request's assignments whose finalised_ind is 'N'. The results are
// first gathered into two parallel lists, and mail is sent afterwards.
if (email_all_officer== new PBString("Y")) {
IPBValue[] fetched;
// When the action officer was already mailed, rows for the commented action are left out of the
// query. Each of the two branches uses its own cursor.
if (email_act_officer== new PBString("Y")) {
curs_act_list=new DBCursor("__DBVARPrefix_c1",new string[] {
"select responsible_code,action_id" +
"    from sr_assigned_to " +
"   where request_id = ",
"    and action_id <> ",
"    and finalised_ind = 'N' " }, new IPBValue [] { request_id,  action_id }, c__traveller.GetCurrentApplication().sqlca);
if (curs_act_list==null) {
curs_act_list =new DBCursor("__DBVARPrefix_c1",new string[] {
"select responsible_code,action_id" +
"    from sr_assigned_to " +
"   where request_id = ",
"    and action_id <> ",
"    and finalised_ind = 'N' " }, new IPBValue [] { request_id,  action_id }, c__traveller.GetCurrentApplication().sqlca);}PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_act_list);
// The counter gives the 1-based slot for each fetched row, so the two lists stay aligned.
l_counter= new PBInt(0);
do {
fetched = new IPBValue [] {  l_val , l_act_id  };
// Each fetch reads one officer code and action id. SQLCode 0 means a row was returned, and any
// other code ends the loop, including the end of rows.
PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_act_list, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String,PBDataType.Long },fetched);
l_val=(PBString)fetched[0];
l_act_id=(PBLong)fetched[1];
// A row is stored only on a successful fetch, so the final failed fetch adds nothing.
if (c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)) {
l_counter++;
l_act_list[l_act_list.Extend((int)l_counter)]=l_act_id;
l_act_off_list[l_act_off_list.Extend((int)l_counter)]=l_val;
} 
  } while (c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0));

// The cursor is closed after the loop on every path through it.
PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_act_list);

} else {
// Same query without the action filter, so the commented action's own officers are included.
curs_act_off_list=new DBCursor("__DBVARPrefix_c2",new string[] {
"select responsible_code,action_id" +
"    from sr_assigned_to " +
"   where request_id = ",
"    and finalised_ind = 'N' " }, new IPBValue [] { request_id }, c__traveller.GetCurrentApplication().sqlca);
if (curs_act_off_list==null) {
curs_act_off_list =new DBCursor("__DBVARPrefix_c2",new string[] {
"select responsible_code,action_id" +
"    from sr_assigned_to " +
"   where request_id = ",
"    and finalised_ind = 'N' " }, new IPBValue [] { request_id }, c__traveller.GetCurrentApplication().sqlca);}PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_act_off_list);
l_counter= new PBInt(0);
do {
fetched = new IPBValue [] {  l_val , l_act_id  };
PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_act_off_list, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String,PBDataType.Long },fetched);
l_val=(PBString)fetched[0];
l_act_id=(PBLong)fetched[1];
if (c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)) {
l_counter++;
l_act_list[l_act_list.Extend((int)l_counter)]=l_act_id;
l_act_off_list[l_act_off_list.Extend((int)l_counter)]=l_val;
} 
  } while (c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0));

PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_act_off_list);

} 
// With no matching rows the upper bound is 0 and no mail is sent. For request 10 with rows (A1,5),
// (B2,7) and (A1,9), commenting on action 5 with the action-officer flag set gives lists [7,9] and
// [B2,A1], so two mails are sent. An officer assigned to several actions gets one mail for each
// action.
if (PBSystemFunctions.UpperBound(l_act_list)>new PBInt(0)) {
 /* loop to send multiple emails based on number of action officers (could be more than one officer per action */
for( l_counter=new PBInt(1); l_counter<=PBSystemFunctions.UpperBound(l_act_list); l_counter++) {  
// The loop reads entry i of both lists together; the lists are filled in the same order.
l_act_id=(PBLong)l_act_list[l_counter];
l_val=(PBString)l_act_off_list[l_counter];
 // find out who is responsible for the request 
outputs = new IPBValue[] { l_resp_off };
statement = new DBStatement(
new string[] {
"select responsible_code " +
"    from sr_requests " +
"   where request_id = ", " " }, new IPBValue [] { request_id });
pBStatement__1 = new DBStatement(statement, 
new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pBStatement__1, new IPBValue [] { request_id }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
l_resp_off=(PBString)outputs[0];
// The recipient and the mail's action id come from the fetched row. The summary text still names
// the commented action_id.
st_mail.s_officer_id=l_val;
st_mail.s_req_id=request_id;
st_mail.s_act_id=l_act_id;
st_mail.s_message=c__f_rs_build_email_body.f_rs_build_email_body( request_id,action_id,new PBString("Comment added to this ")+t_action+PBSystemFunctions.String(action_id)+new PBString(" (")+action_required+new PBString(")"),comment_text,new PBString( "Y"));
st_mail.s_reason=new PBString("Comment Added to ")+t_action+new PBString(" ")+PBSystemFunctions.String(action_id)+new PBString(" (")+action_required+new PBString(")");
st_mail.s_sender_code=l_officer;
st_mail.s_officer_type= new PBString("A");  /* officer type */
c__f_rs_send_mail.f_rs_send_mail( st_mail);
st_set_notify.s_request_id=request_id;
// The notify entry is logged against the fetched row's action, not the commented one.
st_set_notify.s_action_id=l_act_id;
st_set_notify.s_officer_code=l_val;
st_set_notify.s_officer_type= new PBString("R");
st_set_notify.s_log_type= new PBString("H");
st_set_notify.s_class= new PBString("A");
st_code.s_code_no= new PBInt(6);
st_code.s_key1=l_officer;
l_desc=c__f_rs_get_code_desc.f_rs_get_code_desc( st_code);

l_event=t_action+new PBString(" Comment made by ")+l_desc+new PBString( " \r\n ")+comment_text;
st_set_notify.s_comments=l_event;
st_set_notify.s_auto_ind= new PBString("N");
st_set_notify.s_sender_code=l_officer;
c__f_rs_write_notify_entry.f_rs_write_notify_entry( ref st_set_notify);
} 

} 

} 
// Pos returns 0 when "database" does not occur in the login message. This check is only reached
// after a successful note save.
l_pos=PBSystemFunctions.Pos(ws_message,new PBString("database"));
if (l_pos!=new PBInt(0)) {
// Calls PBSQL.Stop on the application's shared transaction object when the login message mentions
// the database.
PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

} 
} 
} 

// Returns the login failure message, or the note save's result, whatever the mail branches did.
return l_message;

} 

#endregion
} /*c__ws_merit_action*/
