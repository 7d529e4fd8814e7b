/*
 * Web-service methods that let a signed-in user change one default in their sr_user_options row:
 * either the centre code or the how-received code. Both methods follow the same path. They check
 * the credentials with f_check_login, reject a null or empty new value, read the old value, update
 * the row on the application's shared sqlca transaction, then commit or roll back based on
 * SQLCode. When a committed update actually changes the value, the old and new codes are turned
 * into descriptions and written to the audit trail. Each call ends by disconnecting sqlca if the
 * login message contains "database", and returns a c__ws_result holding a status and a message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Returns status 0 with an empty message on success, the login status and message when the
    /// credentials are rejected, or -1 with a reason for a bad centre_code or a failed update.
    /// </summary>
    [PBFunction("ws_set_default_centre", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_set_default_centre(PBString user_id, PBString password, PBString centre_code)
    {
        // Local variable declarations
        PBLong pos_result=PBLong.DefaultValue;
        PBLong actual_size=PBLong.DefaultValue;
        PBString current_centre_code=PBString.DefaultValue;
        PBString l_centre_code=PBString.DefaultValue;
        PBString current_desc=PBString.DefaultValue;
        PBString new_desc=PBString.DefaultValue;
        PBString l_how_received_code=PBString.DefaultValue;
        PBBoolean l_result=PBBoolean.DefaultValue;
        IPBValue[] temp;  // Statement Target Array

        c__login_result login_result=(c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));
        c__ws_result send_result=(c__ws_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        c__st_rs_code_ret lst_code=(c__st_rs_code_ret)PBSession.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret));

        // The login message stays in l_centre_code for the whole call, not only on failure,
        // because the closing "database" check reads it on every path.
        login_result=(c__login_result)c__f_check_login.f_check_login(user_id,password).Clone();
        l_result=login_result.validated;
        pos_result=login_result.ws_status;
        l_centre_code=login_result.ws_message;
        if( (l_result==false) )
        {
            send_result.ws_status=pos_result;
            send_result.ws_message=l_centre_code;
        }
        else
        {
            // Both null and "" are refused before any SQL runs, so this method never writes an
            // empty centre.
            if( (centre_code.IsNull() || centre_code==new PBString("")) )
            {
                send_result.ws_status=-1;
                send_result.ws_message="Invalid centre_code setting, centre_code not changed!";
            }
            else
            {
                // The old value is read before the update so the method can later tell whether
                // anything changed and describe the previous centre in the audit entry.
                temp = new IPBValue[1];
                temp[0]=current_centre_code;
                PBSQL.Select(PBSession.CurrentSession.rtthis,		new DBStatement(new DBStatement(new String[] {
		"select centre_code     from sr_user_options    where user_id = ",
		" ",}, new IPBValue[] {
		user_id}), new DBOutputVarInfo[] {
		new DBOutputVarInfo(false)}),		new IPBValue[] {
		user_id}, temp,		new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                current_centre_code=(PBString)temp[0];
                // A null centre becomes "" so the later inequality test compares two strings. For
                // example, a first setting from null to "C1" compares "" with "C1", finds them
                // different and is audited.
                if( current_centre_code.IsNull() )
                {
                    current_centre_code="";
                }
                PBSQL.Update(PBSession.CurrentSession.rtthis,		new DBStatement(new String[] {
		"update sr_user_options set centre_code = ",
		"    where user_id = ",
		" ",}, new IPBValue[] {
		centre_code,
		user_id}),		new IPBValue[] {
		centre_code,
		user_id}, c__traveller.GetCurrentApplication().sqlca);
                // Only SQLCode 0 counts as success; any other code takes the rollback branch,
                // which puts the driver's error text in the message.
                if( (c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)) )
                {
                    send_result.ws_status=new PBInt(0);
                    send_result.ws_message="";
                    // The commit happens before the audit lookups, so the new centre stays saved
                    // whatever the audit steps that follow do.
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // Sending the centre the user already has still updates and commits, but
                    // writes no audit entry.
                    if( (current_centre_code!=centre_code) )
                    {
                        temp = new IPBValue[1];
                        temp[0]=l_how_received_code;
                        // The user id is matched case-insensitively here, unlike the exact match
                        // on sr_user_options. The responsible_code read is what the audit entry
                        // receives as its code argument.
                        PBSQL.Select(PBSession.CurrentSession.rtthis,		new DBStatement(new DBStatement(new String[] {
		"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
		")",}, new IPBValue[] {
		user_id}), new DBOutputVarInfo[] {
		new DBOutputVarInfo(false)}),		new IPBValue[] {
		user_id}, temp,		new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        l_how_received_code=(PBString)temp[0];
                        // The same code structure is reused for both lookups under code table 41,
                        // with only the key changing, so the old and new centres are described
                        // from the same table.
                        lst_code.s_code_no=41;
                        lst_code.s_key1=current_centre_code;
                        current_desc=c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
                        lst_code.s_code_no=41;
                        lst_code.s_key1=centre_code;
                        new_desc=c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
                        // user_id is passed by reference, so the audit routine can change this
                        // method's copy of the parameter.
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"OFFICER","OFFICER OPTIONS","CENTRE","M",l_how_received_code,current_desc,new_desc);
                    }
                }
                else
                {
                    send_result.ws_status=-1;
                    send_result.ws_message="Update failed, SQL Error: "+c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
        }
        // Pos returns 0 when "database" is absent. So sqlca is stopped only when the login message
        // contains that word, whether the update succeeded, failed or never ran.
        actual_size=PBSystemFunctions.Pos(l_centre_code,new PBString("database"));
        if( (actual_size!=new PBInt(0)) )
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return send_result;
    }

    /// <summary>
    /// Same flow as ws_set_default_centre, but for received_code in sr_user_options, using code
    /// table 40 for descriptions and "HOW RECEIVED" as the audited field.
    /// </summary>
    [PBFunction("ws_set_default_how_received", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_set_default_how_received(PBString user_id, PBString password, PBString how_received_code)
    {
        // Local variable declarations
        PBLong pos_result=PBLong.DefaultValue;
        PBLong actual_size=PBLong.DefaultValue;
        PBString current_how_received_code=PBString.DefaultValue;
        PBString l_how_received_code=PBString.DefaultValue;
        PBString current_desc=PBString.DefaultValue;
        PBString new_desc=PBString.DefaultValue;
        PBString l_centre_code=PBString.DefaultValue;
        PBBoolean l_result=PBBoolean.DefaultValue;
        IPBValue[] temp;  // Statement Target Array

        c__login_result login_result=(c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));
        c__ws_result send_result=(c__ws_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        c__st_rs_code_ret lst_code=(c__st_rs_code_ret)PBSession.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret));

        login_result=(c__login_result)c__f_check_login.f_check_login(user_id,password).Clone();
        l_result=login_result.validated;
        pos_result=login_result.ws_status;
        // As in the centre method, this variable carries the login message until the closing
        // "database" check, even though its name suggests a code.
        l_how_received_code=login_result.ws_message;
        if( (l_result==false) )
        {
            send_result.ws_status=pos_result;
            send_result.ws_message=l_how_received_code;
        }
        else
        {
            // Null and "" are both rejected before any database access, leaving the stored value
            // untouched.
            if( (how_received_code.IsNull() || how_received_code==new PBString("")) )
            {
                send_result.ws_status=-1;
                send_result.ws_message="Invalid how_received_code, how received not changed!";
            }
            else
            {
                temp = new IPBValue[1];
                temp[0]=current_how_received_code;
                PBSQL.Select(PBSession.CurrentSession.rtthis,		new DBStatement(new DBStatement(new String[] {
		"select received_code     from sr_user_options    where user_id = ",
		" ",}, new IPBValue[] {
		user_id}), new DBOutputVarInfo[] {
		new DBOutputVarInfo(false)}),		new IPBValue[] {
		user_id}, temp,		new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                current_how_received_code=(PBString)temp[0];
                // A null stored code is turned into "" so the inequality test below compares two
                // strings and the lookup of the old description gets a non-null key.
                if( current_how_received_code.IsNull() )
                {
                    current_how_received_code="";
                }
                PBSQL.Update(PBSession.CurrentSession.rtthis,		new DBStatement(new String[] {
		"update sr_user_options set received_code = ",
		"    where user_id = ",
		" ",}, new IPBValue[] {
		how_received_code,
		user_id}),		new IPBValue[] {
		how_received_code,
		user_id}, c__traveller.GetCurrentApplication().sqlca);
                // SQLCode 0 leads to commit and status 0; anything else rolls back and reports -1
                // with SQLErrText.
                if( (c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)) )
                {
                    send_result.ws_status=new PBInt(0);
                    send_result.ws_message="";
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // An audit entry is written only when the committed value differs from the one
                    // read before the update.
                    if( (current_how_received_code!=how_received_code) )
                    {
                        temp = new IPBValue[1];
                        temp[0]=l_centre_code;
                        // The responsible_code for the user, matched case-insensitively, lands in
                        // l_centre_code and is passed to the audit entry.
                        PBSQL.Select(PBSession.CurrentSession.rtthis,		new DBStatement(new DBStatement(new String[] {
		"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
		")",}, new IPBValue[] {
		user_id}), new DBOutputVarInfo[] {
		new DBOutputVarInfo(false)}),		new IPBValue[] {
		user_id}, temp,		new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        l_centre_code=(PBString)temp[0];
                        // Both descriptions come from code table 40, looked up first with the old
                        // key and then with the new one.
                        lst_code.s_code_no=40;
                        lst_code.s_key1=current_how_received_code;
                        current_desc=c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
                        lst_code.s_code_no=40;
                        lst_code.s_key1=how_received_code;
                        new_desc=c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"OFFICER","OFFICER OPTIONS","HOW RECEIVED","M",l_centre_code,current_desc,new_desc);
                    }
                }
                else
                {
                    send_result.ws_status=-1;
                    send_result.ws_message="Update failed, SQL Error: "+c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
        }
        // The same closing check runs on every path: if the login message contains "database", the
        // shared transaction is stopped before the result is returned.
        actual_size=PBSystemFunctions.Pos(l_how_received_code,new PBString("database"));
        if( (actual_size!=new PBInt(0)) )
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return send_result;
    }

}
