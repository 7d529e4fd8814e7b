/*
 * Handles one web-service call that records a chat message sent by a portal officer. It first
 * checks the user's credentials through the shared portal login routine. For officer accounts with
 * non-empty chat text, it then looks up the officer's responsible code and inserts a chat log row
 * under a manual transaction. The outcome goes back as a result object holding a status and a
 * message, and afterwards the shared application transaction may be disconnected.
 */
using System;
using Sybase.PowerBuilder;
using System.Data;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using static Sybase.PowerBuilder.PBSystemFunctions;
using static c__traveller;

[PBGroup("ws_portal", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl")]
public partial class c__ws_portal : PBNonVisualObject
{
    /// <summary>
    /// A failed login returns the login routine's status and message unchanged. A non-officer user,
    /// or empty chat text, returns the result object with its default fields untouched.
    /// </summary>
    [PBFunction("ws_add_chat_log", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_add_chat_log(PBString user_id, PBString password, c__chat_input chat_input_dets)
    {
        PBLong ll_portal_login_result=PBLong.DefaultValue;
        PBLong ll_pos=PBLong.DefaultValue;
        PBString ls_password_status=PBString.DefaultValue;
        PBString ls_user_type=PBString.DefaultValue;
        PBString ls_portal_id=PBString.DefaultValue;
        PBString ls_officer_code=PBString.DefaultValue;
        PBString ls_to_officer=PBString.DefaultValue;
        PBString ls_chat_txt=PBString.DefaultValue;
        PBString ls_chat_guid=PBString.DefaultValue;
        PBString ls_err_text=PBString.DefaultValue;
        PBBoolean lb_validated=PBBoolean.DefaultValue;
        PBDateTime ldt_message_sent=PBDateTime.DefaultValue;
        c__portal_login lstr_portal_login=(c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        c__ws_result my_result=(c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

        // Every later decision reads from this one copy of the login outcome: validation flag,
        // status, message, user type and portal id.
        lstr_portal_login=PBClone(c__f_portal_login.f_portal_login(user_id, password));
        lb_validated=lstr_portal_login.s_validated;
        ll_portal_login_result=lstr_portal_login.ws_status;
        ls_password_status=lstr_portal_login.ws_message;
        ls_user_type=lstr_portal_login.s_user_type;
        ls_portal_id=lstr_portal_login.s_portal_id;
        if (lb_validated == new PBBoolean(false)) {
            my_result.ws_message=ls_password_status;
            my_result.ws_status=ll_portal_login_result;
        }
        else {
            // Upper makes the match case-insensitive, so a user type of "officer" or "Officer"
            // also takes this path.
            if (Upper(ls_user_type) == new PBString("OFFICER")) {
                IPBValue[] lo_outputs=new IPBValue[] {ls_officer_code};
                // Matches sr_responsible.user_id against the caller's user id case-insensitively,
                // and binds the selected code into lo_outputs.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement( new string[] {
                        "select responsible_code     from sr_responsible    where upper (user_id)= upper (",
                        ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)})
                        , new IPBValue[] {user_id}
                        , lo_outputs
                        , new PBDataType[] {PBDataType.String}
                        , GetCurrentApplication().sqlca);
                // The selected value only reaches the local variable through the output array, so
                // this read-back must follow the select.
                ls_officer_code=(PBString)lo_outputs[0];

                // With AutoCommit off, the insert below stays pending until the explicit Commit or
                // Rollback.
                GetCurrentApplication().sqlca.AutoCommit=new PBBoolean(false);
                ls_to_officer=chat_input_dets.to_officer;
                ls_chat_txt=chat_input_dets.chat_txt;
                // Null or empty text skips the insert entirely, so no row is written and no commit
                // or rollback happens.
                if (!(IsNull(ls_chat_txt) | ls_chat_txt == new PBString(""))) {
                    ls_chat_guid=c__f_get_guid.f_get_guid();
                    // Joins today's date with the current time into one timestamp, which is stored
                    // as chat_date.
                    ldt_message_sent=PBSystemFunctions.DateTime(Today(), Now());
                    // Each row is keyed by a fresh GUID and is written with received_ind fixed at
                    // 'N'.
                    PBSQL.Insert(PBSession.CurrentSession.rtthis,
                        new DBStatement( new string[] {
                            "insert into sr_portal_chat_log (chat_guid,from_officer,to_officer,chat_date,chat_txt,received_ind)   values (",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",'N')"}, new IPBValue[] {ls_chat_guid,ls_officer_code,ls_to_officer,ldt_message_sent,ls_chat_txt}),
                        new IPBValue[] {ls_chat_guid,ls_officer_code,ls_to_officer,ldt_message_sent,ls_chat_txt}, GetCurrentApplication().sqlca);

                    if (GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, GetCurrentApplication().sqlca);
                        my_result.ws_message=new PBString("SUCCESS");
                        my_result.ws_status=new PBInt(0);
                    }
                    else {
                        // SQLErrText is read before Rollback, because the rollback updates the
                        // transaction object's status fields.
                        ls_err_text=GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, GetCurrentApplication().sqlca);
                        my_result.ws_message=new PBString("Error setting login flag SQL Error: ") + ls_err_text;
                        my_result.ws_status=new PBInt(-1);
                    };
                }
            };
        };
        // Pos returns 0 when "database" does not occur in the login message. For example, a
        // message of "Invalid password" gives 0, so Stop disconnects the application transaction.
        ll_pos=Pos(ls_password_status, new PBString("database"));
        if (ll_pos == new PBInt(0)) {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, GetCurrentApplication().sqlca);
        };
        return(my_result);
    }
}
