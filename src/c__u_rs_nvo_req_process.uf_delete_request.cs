/*
 * Deletes one service request together with its assigned actions and the dependent rows in the
 * tables named below, sends notification mails and writes an audit entry. A cursor on a second
 * transaction, built from the application's connection settings, walks the request's rows in
 * sr_assigned_to. For each action it builds a mail body, deletes the action's comment, audit,
 * event, text, user-field and lookup rows on the application transaction, and mails the assigned
 * staff member when the action is not finalised. Request-level tables follow, then suspension
 * texts whose ids are gathered from sr_suspend_det before those rows are deleted. Each delete is
 * committed or rolled back on its own, and the codes read at the start end up in an audit entry
 * and a closing mail.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
  [PBFunction("uf_delete_request", PBModifier.Public, PBFunctionType.Function)]
  public virtual PBInt uf_delete_request(PBLong request_id, PBString comment) {
    PBLong l_act_id = PBLong.DefaultValue;
    // Holds the SQLCode of the most recent delete and is overwritten by each one. It decides only
    // that statement's commit or rollback and is never returned.
    PBLong i_error = PBLong.DefaultValue;
    // Used as the last filled index while suspend ids are collected, then reused as the loop index
    // that walks them.
    PBLong l_count = PBLong.DefaultValue;
    PBLong l_sus_id = PBLong.DefaultValue;
    PBLong l_txt_id = PBLong.DefaultValue;
    // Collects both text ids from every sr_suspend_det row, so it has two entries per row, in
    // fetch order.
    PBUnboundedLongArray l_txt_list = new PBUnboundedLongArray();
    PBInt i_ret = PBInt.DefaultValue;
    PBString s_v_service = PBString.DefaultValue;
    PBString s_v_request = PBString.DefaultValue;
    PBString s_v_function = PBString.DefaultValue;
    PBString s_resp_code = PBString.DefaultValue;
    PBString s_body = PBString.DefaultValue;
    PBString s_opstaff_id = PBString.DefaultValue;
    PBString s_accreditation_code = PBString.DefaultValue;
    // Holds the numeric id of the action or request as text. The comment, audit and lookup tables
    // are matched on this text form, while sr_event_det is matched on the number itself.
    PBString s_event_text = PBString.DefaultValue;
    PBString s_entity = PBString.DefaultValue;
    PBString s_notify = PBString.DefaultValue;
    PBString s_description_all = PBString.DefaultValue;
    PBString s_desc = PBString.DefaultValue;
    PBString s_finalised = PBString.DefaultValue;
    PBString s_service_desc = PBString.DefaultValue;
    PBString s_request_desc = PBString.DefaultValue;

    // Mail parameters are filled into this structure and passed to f_rs_send_mail; it is reused
    // for each mail sent.
    c__st_rs_req_mail ls_req_info = (c__st_rs_req_mail) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
    // Reused for every description lookup at the end; only the fields each lookup sets are changed
    // between calls.
    c__st_rs_code_ret sr_code_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
    PBTransaction sqlcax = null;
    DBCursor SQLCursor_got2 = null;
    DBCursor SQLCursor_got25 = null;
    // Runtime handle passed to every PBSQL call below.
    IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

    // A separate transaction for the action cursor. The commits and rollbacks issued on the
    // application's sqlca inside the loop then act on a different transaction from the one that
    // holds the open cursor.
    sqlcax = (PBTransaction) this.CreateInstance(typeof(PBTransaction));

    sqlcax.DBMS       = c__traveller.GetCurrentApplication().sqlca.DBMS;
    sqlcax.Database   = c__traveller.GetCurrentApplication().sqlca.Database;
    sqlcax.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
    sqlcax.DBParm     = c__traveller.GetCurrentApplication().sqlca.DBParm;
    // Connects sqlcax with the copied DBMS, database, server and DBParm values; it is disconnected
    // after the action loop.
    PBSQL.Start(rtthis, sqlcax, c__traveller.GetCurrentApplication().FreeDBLibraries);

    s_accreditation_code = new PBString("PORTAL");
    IPBValue[] ppv0 = new IPBValue[4];
    ppv0[0] = s_v_service;
    ppv0[1] = s_v_request;
    ppv0[2] = s_v_function;
    ppv0[3] = s_resp_code;
    // Reads the request's service, request, function and responsible codes through the application
    // sqlca. Its SQLCode is not tested, and the four codes are used only at the end, for
    // descriptions and the closing mail.
    PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[2]{
"select service_code,request_code,function_code,responsible_code     from sr_requests    where request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new DBOutputVarInfo[4]{
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)
}), new IPBValue[1]{
request_id
}, ppv0, new PBDataType[4]{
PBDataType.String, 
PBDataType.String, 
PBDataType.String, 
PBDataType.String
}, c__traveller.GetCurrentApplication().sqlca);
    s_v_service = (PBString) ppv0[0];
    s_v_request = (PBString) ppv0[1];
    s_v_function = (PBString) ppv0[2];
    s_resp_code = (PBString) ppv0[3];

    SQLCursor_got2 = new DBCursor("__DBVARPrefix_c1", new string[2]{
"select action_id,responsible_code,finalised_ind from sr_assigned_to where request_id = ", 
" "
}, new IPBValue[1]{
request_id
}, sqlcax);
    if( SQLCursor_got2 ==  null )
    {
    SQLCursor_got2 = new DBCursor("__DBVARPrefix_c1", new string[2]{
"select action_id,responsible_code,finalised_ind from sr_assigned_to where request_id = ", 
" "
}, new IPBValue[1]{
request_id
}, sqlcax);
    }
    // The cursor is opened before any action rows are deleted, and its fetches run on sqlcax while
    // every delete runs on sqlca.
    PBSQL.Open(rtthis, SQLCursor_got2);

// Loops until a fetch returns a non-zero SQLCode: 100 at the end of the rows, or an error code,
// which ends the loop the same way.
while(     true)
{
    IPBValue[] ppv1 = new IPBValue[3];
    ppv1[0] = l_act_id;
    ppv1[1] = s_opstaff_id;
    ppv1[2] = s_finalised;
    PBSQL.Fetch(rtthis, SQLCursor_got2, new DBStatement(new DBOutputVarInfo[3]{
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)
}, DBFetchDirection.Next), new PBDataType[3]{
PBDataType.Long, 
PBDataType.String, 
PBDataType.String
}, ppv1);
    l_act_id = (PBLong) ppv1[0];
    s_opstaff_id = (PBString) ppv1[1];
    s_finalised = (PBString) ppv1[2];
// Only a successful fetch is processed. The values copied back above are then the current row's.
if(     ((bool) (sqlcax.SQLCode == new PBInt(0))))
{
    s_body = new PBString("");
    // The mail body for this action is built before any of the action's rows are deleted. The
    // reason text matches the one used for the mail further down.
    s_body = c__f_rs_build_email_body.f_rs_build_email_body(request_id, l_act_id, new PBString("Appointment Deleted by Customer"), new PBString(""), new PBString("Y"));
    // Turns off auto-commit so the delete below is settled by the explicit commit or rollback that
    // follows.
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    s_event_text = PBSystemFunctions.String((PBAny) l_act_id);
    // Removes the action's comments, where key_code holds the action id as text and key_class is
    // the literal 'A'. For action 1234 the key is "1234".
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_comments Where key_code = ", 
"    and key_class = 'A' "
}, new IPBValue[1]{
s_event_text
}), new IPBValue[1]{
s_event_text
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
        // Auto-commit is switched back on only when this first delete succeeds, and the next step
        // turns it off again, so each later delete still ends in an explicit commit or rollback.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    s_entity = new PBString("ACTION");
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    // Deletes audit rows for this action, keyed by the id text and the entity "ACTION".
    PBSQL.Delete(rtthis, new DBStatement(new string[3]{
"delete from pb_audit WHERE record_key = ", 
"    and entity = ", 
" "
}, new IPBValue[2]{
s_event_text, 
s_entity
}), new IPBValue[2]{
s_event_text, 
s_entity
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    s_entity = new PBString("A");
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    // Event detail rows use the numeric action id with key_class "A", unlike the text keys used
    // for comments and audit.
    PBSQL.Delete(rtthis, new DBStatement(new string[3]{
"delete from sr_event_det WHERE key_id = ", 
"    and key_class = ", 
" "
}, new IPBValue[2]{
l_act_id, 
s_entity
}), new IPBValue[2]{
l_act_id, 
s_entity
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    // Deletes this action's own row from sr_assigned_to on sqlca. The cursor on sqlcax keeps
    // fetching the remaining rows.
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_assigned_to WHERE action_id = ", 
" "
}, new IPBValue[1]{
l_act_id
}), new IPBValue[1]{
l_act_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // Auto-commit is still off from above, so this delete and the next two are settled by their
    // own commit or rollback as well.
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_action_text WHERE action_id = ", 
" "
}, new IPBValue[1]{
l_act_id
}), new IPBValue[1]{
l_act_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_act_udf WHERE action_id = ", 
" "
}, new IPBValue[1]{
l_act_id
}), new IPBValue[1]{
l_act_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    s_entity = new PBString("ACTION");
    // Lookup rows for the action are matched on the id text and entity "ACTION", the same key as
    // the audit delete.
    PBSQL.Delete(rtthis, new DBStatement(new string[3]{
"delete from sr_request_look WHERE record_key = ", 
"    and entity = ", 
" "
}, new IPBValue[2]{
s_event_text, 
s_entity
}), new IPBValue[2]{
s_event_text, 
s_entity
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // The staff member on the assignment is mailed only when finalised_ind is not "Y". For
    // example, an action with finalised_ind "N" and responsible code "OPS1" sends the body built
    // above to "OPS1".
    if(     ((bool) (s_finalised != new PBString("Y"))))
    {
        ls_req_info.s_officer_id = s_opstaff_id;
        ls_req_info.s_req_id = request_id;
        ls_req_info.s_message = s_body;
        ls_req_info.s_reason = new PBString("Appointment Deleted by Customer");
        c__f_rs_send_mail.f_rs_send_mail(ls_req_info);
    }
}
// Tested after the body, but the body runs its SQL only on sqlca, so sqlcax.SQLCode still holds
// the fetch result here.
if(     ((bool) (sqlcax.SQLCode != new PBInt(0))))
{ break; }
}    
    // The cursor is closed before sqlcax is disconnected and destroyed; every later statement uses
    // the application sqlca.
    PBSQL.Close(rtthis, SQLCursor_got2);
    PBSQL.Stop(rtthis, sqlcax);
    this.DestroyObject(sqlcax);
    // Request-level deletes start here. They are keyed by the numeric request id and follow the
    // same commit-or-rollback pattern, so one failure does not stop the rest.
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_new_attach WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_new_note_text WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_escalate_log WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_names WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_addrs WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_facilities WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // The id text is switched from the last action to the request, for the audit, lookup and
    // comment deletes that follow.
    s_event_text = PBSystemFunctions.String((PBAny) request_id);
    s_entity = new PBString("REQUEST");
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    // Request audit rows use entity "REQUEST". Action audit rows were removed in the loop under
    // "ACTION".
    PBSQL.Delete(rtthis, new DBStatement(new string[3]{
"delete from pb_audit WHERE record_key = ", 
"    and entity = ", 
" "
}, new IPBValue[2]{
s_event_text, 
s_entity
}), new IPBValue[2]{
s_event_text, 
s_entity
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_wor_batch WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_request_link WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    s_entity = new PBString("REQUEST");
    PBSQL.Delete(rtthis, new DBStatement(new string[3]{
"delete from sr_request_look WHERE record_key = ", 
"    and entity = ", 
" "
}, new IPBValue[2]{
s_event_text, 
s_entity
}), new IPBValue[2]{
s_event_text, 
s_entity
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    s_entity = new PBString("R");
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    // Request event rows use key_class "R", against "A" for actions.
    PBSQL.Delete(rtthis, new DBStatement(new string[3]{
"delete from sr_event_det WHERE key_id = ", 
"    and key_class = ", 
" "
}, new IPBValue[2]{
request_id, 
s_entity
}), new IPBValue[2]{
request_id, 
s_entity
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    s_notify = new PBString("");
    s_entity = new PBString("R");
    // The closing mail body is built with action id 0 before the request's comments are deleted
    // below; s_notify is sent at the end.
    s_notify = c__f_rs_build_email_body.f_rs_build_email_body(request_id, new PBLong(0), new PBString("Appointment Deleted by Customer"), new PBString(""), new PBString("Y"));
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    // Unlike the action comment delete, key_class here is bound from s_entity ("R") and key_code
    // is the numeric request id.
    PBSQL.Delete(rtthis, new DBStatement(new string[3]{
"delete from sr_comments WHERE key_code = ", 
"    and key_class = ", 
" "
}, new IPBValue[2]{
request_id, 
s_entity
}), new IPBValue[2]{
request_id, 
s_entity
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // Reset because it is reused as the index of the last stored text id.
    l_count = new PBLong(0);

    // This cursor runs on the application sqlca. The fetch loop issues no commits or deletes, and
    // the cursor is closed before sr_suspend_det is deleted.
    SQLCursor_got25 = new DBCursor("__DBVARPrefix_c2", new string[2]{
"select sus_txt_id,act_txt_id from sr_suspend_det where request_id = ", 
" "
}, new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    if( SQLCursor_got25 ==  null )
    {
    SQLCursor_got25 = new DBCursor("__DBVARPrefix_c2", new string[2]{
"select sus_txt_id,act_txt_id from sr_suspend_det where request_id = ", 
" "
}, new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Open(rtthis, SQLCursor_got25);

// Each row adds two ids. Rows (10, 11) and (12, 0) give the list 10, 11, 12, 0 with l_count ending
// at 4.
while(     true)
{
    IPBValue[] ppv2 = new IPBValue[2];
    ppv2[0] = l_sus_id;
    ppv2[1] = l_txt_id;
    PBSQL.Fetch(rtthis, SQLCursor_got25, new DBStatement(new DBOutputVarInfo[2]{
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)
}, DBFetchDirection.Next), new PBDataType[2]{
PBDataType.Long, 
PBDataType.Long
}, ppv2);
    l_sus_id = (PBLong) ppv2[0];
    l_txt_id = (PBLong) ppv2[1];
if(     ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))))
{
    l_count ++;
    l_txt_list[l_txt_list.Extend((int)l_count)] = l_sus_id;
    l_count ++;
    l_txt_list[l_txt_list.Extend((int)l_count)] = l_txt_id;
}
// Any non-zero fetch code, either end of rows or an error, ends collection.
if(     ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))))
{ break; }
}    
    PBSQL.Close(rtthis, SQLCursor_got25);
    // The suspend detail rows go only after their text ids are in l_txt_list, since the
    // sr_suspend_txt deletes below depend on those ids.
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_suspend_det WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
// Skips the text deletes when no suspend rows were found and the list is empty.
if(     ((bool) (PBSystemFunctions.UpperBound(l_txt_list) > new PBInt(0))))
{
    l_count = new PBLong(1);
while(     ((bool) (l_count <= PBSystemFunctions.UpperBound(l_txt_list))))
{
    l_txt_id = (PBLong) l_txt_list[l_count];
    // Null and zero ids are skipped. With the list 10, 11, 12, 0, three sr_suspend_txt deletes
    // run. An id listed twice is deleted twice, and the second delete finds nothing left.
    if(     ((bool) !((bool) (PBSystemFunctions.IsNull((PBAny) l_txt_id) | l_txt_id == new PBLong(0)))))
    {
        PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_suspend_txt WHERE txt_id = ", 
" "
}, new IPBValue[1]{
l_txt_id
}), new IPBValue[1]{
l_txt_id
}, c__traveller.GetCurrentApplication().sqlca);
        i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if(     ((bool) (i_error == new PBInt(0))))
        {
            PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        else
        {
            PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
    }
    l_count ++;
}    
}
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_new_reassign WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_manual_act WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // The sr_requests row itself is deleted here, before the instruction, detail text, user-field
    // and timer rows that follow.
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_requests WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_inst_texts WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_det_texts WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }

    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_ufields WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_req_udf WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Delete(rtthis, new DBStatement(new string[2]{
"delete from sr_timer_tasks WHERE request_id = ", 
" "
}, new IPBValue[1]{
request_id
}), new IPBValue[1]{
request_id
}, c__traveller.GetCurrentApplication().sqlca);
    i_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    if(     ((bool) (i_error == new PBInt(0))))
    {
        PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    else
    {
        PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // The codes read at the start are turned into descriptions through lookup levels 3 to 6. The
    // service and request descriptions are held apart until the lookups are done, so the later
    // lookups receive the raw codes as keys.
    sr_code_ret.s_code_no = new PBInt(3);
    sr_code_ret.s_key1 = s_v_service;
    s_service_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(sr_code_ret);
    sr_code_ret.s_code_no = new PBInt(4);
    // At this point s_v_service still holds the service code.
    sr_code_ret.s_key1 = s_v_service;
    sr_code_ret.s_key2 = s_v_request;
    s_request_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(sr_code_ret);
    // A function description is looked up only for a non-null, non-empty function code; otherwise
    // it becomes "". The description below then has two spaces where the function would be.
    if(     ((bool) !((bool) (PBSystemFunctions.IsNull((PBAny) s_v_function) | s_v_function == new PBString("")))))
    {
        sr_code_ret.s_code_no = new PBInt(5);
        sr_code_ret.s_key1 = s_v_service;
        sr_code_ret.s_key2 = s_v_request;
        sr_code_ret.s_key3 = s_v_function;
        s_v_function = c__f_rs_get_code_desc.f_rs_get_code_desc(sr_code_ret);
    }
    else
    {
        s_v_function = new PBString("");
    }
    // The descriptions replace the codes only now, after every lookup that needed the raw codes as
    // keys.
    s_v_service = s_service_desc;
    s_v_request = s_request_desc;
    // Level 6 translates the responsible code by itself, into the text after "for".
    sr_code_ret.s_code_no = new PBInt(6);
    sr_code_ret.s_key1 = s_resp_code;
    s_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(sr_code_ret);
    // With service "Waste", request "Missed bin", no function and responsible "Depot", this gives
    // "Waste Missed bin  for Depot Reason: Appointment Deleted by Customer. " followed by the
    // caller's comment.
    s_description_all = s_v_service + new PBString(" ") + s_v_request + new PBString(" ") + s_v_function + new PBString(" for ") + s_desc + new PBString(" Reason: Appointment Deleted by Customer. ") + comment;
    // Passes the accreditation code "PORTAL" by reference, with entity "REQUEST", action "D" and
    // the request id as text. The value is not read again after this call.
    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref s_accreditation_code, new PBString("SITE"), new PBString("REQUEST"), new PBString("Request Detail"), new PBString("D"), PBSystemFunctions.String((PBAny) request_id), s_description_all, new PBString(""));
    // The closing mail goes to the responsible code read at the start, with the body built before
    // the comment delete and the shorter reason "Appointment Deleted". It is sent whatever the
    // deletes returned.
    ls_req_info.s_officer_id = s_resp_code;
    ls_req_info.s_req_id = request_id;
    ls_req_info.s_message = s_notify;
    ls_req_info.s_reason = new PBString("Appointment Deleted");
    c__f_rs_send_mail.f_rs_send_mail(ls_req_info);

    return i_ret;
  }

}
