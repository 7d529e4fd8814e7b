/*
 * Looks up a user's stored centre and received codes after a login check and, for a MODIFY
 * request, writes new codes taken from the passed settings. A failed login returns at once with
 * the login's status and message. Otherwise the codes are read by user id, matched
 * case-insensitively, through the application's transaction object. The update runs with
 * autocommit off and is committed on success, or rolled back on failure, after which the stored
 * codes are re-read and status -1 is returned. Past the login check, the returned settings carry
 * the current codes and a timestamp.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject {
    /// <summary>
    /// Both selected columns are read as strings, in both selects.
    /// </summary>
    private static readonly PBDataType SelectColumnType = PBDataType.String;

[PBFunction("ws_get_modify_session_settings", PBModifier.None, PBFunctionType.Function)]
public virtual c__session_settings ws_get_modify_session_settings(PBString user_id, PBString password, PBString a_type, c__session_settings a_settings) {
        PBLong l_ws_status = PBLong.DefaultValue;
        PBLong l_pos = PBLong.DefaultValue;
        PBString l_message = PBString.DefaultValue;
        PBString l_centre = PBString.DefaultValue;
        PBString l_received = PBString.DefaultValue;
        PBString l_new_centre = PBString.DefaultValue;
        PBString l_new_received = PBString.DefaultValue;
        PBString l_error = PBString.DefaultValue;
        PBBoolean l_valid_password = PBBoolean.DefaultValue;
        PBDateTime l_output = PBDateTime.DefaultValue;
        PBDateTime l_datetime_in = PBDateTime.DefaultValue;
        PBTime l_time = PBTime.DefaultValue;
        c__session_settings l_return_settings = (c__session_settings)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__session_settings));
        c__login_result l_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The login message is kept beyond the failure return, because the check at the end of the
        // method searches it.
        l_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        l_valid_password = l_result.validated;
        l_ws_status = l_result.ws_status;
        l_message = l_result.ws_message;
        // Only an explicit false rejects the caller, and this early return carries no codes or
        // timestamp.
        if ((bool)(l_valid_password==new PBBoolean(false))) {
            l_return_settings.ws_status = l_ws_status;
            l_return_settings.ws_message = l_message;
            return l_return_settings;
        }
        IntPtr l_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The select writes into this array, so the values are read back from its slots afterwards
        // rather than from the original variables.
        IPBValue[] l_into = new IPBValue[] { l_centre, l_received };
        DBStatement l_statement = new DBStatement(new string[] { "select centre_code,received_code     from sr_user_options    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id });
        l_statement = new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        PBSQL.Select(l_session, l_statement, new IPBValue[] { user_id }, l_into, new PBDataType[] { SelectColumnType, SelectColumnType }, c__traveller.GetCurrentApplication().sqlca);
        l_centre = (PBString)l_into[0];
        l_received = (PBString)l_into[1];
        // The timestamp defaults to now, and only a successful MODIFY replaces it.
        l_output = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        if ((bool)(a_type==new PBString("MODIFY"))) {
            l_new_centre = a_settings.centre;
            l_new_received = a_settings.how_received;
            l_datetime_in = a_settings.input_datetime;
            // Autocommit is turned off so the update below can be committed or rolled back
            // explicitly.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            DBStatement l_update = new DBStatement(new string[] { "update sr_user_options    set centre_code = ", ",   received_code = ", "    where upper (user_id)= upper (", ")" }, new IPBValue[] { l_new_centre, l_new_received, user_id });
            PBSQL.Update(l_session, l_update, new IPBValue[] { l_new_centre, l_new_received, user_id }, c__traveller.GetCurrentApplication().sqlca);
            // An SQLCode of 0 means the update succeeded, and any other value takes the rollback
            // path.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(PBLong)new PBInt(0))) {
                PBSQL.Commit(l_session, c__traveller.GetCurrentApplication().sqlca);
                l_centre = l_new_centre;
                l_received = l_new_received;
                l_time = PBSystemFunctions.Time(l_datetime_in);
                // A time that formats as 12:00AM, such as 00:00 on the input date, is replaced by
                // the current time of day on that date. An input of 00:30 formats as 12:30AM and
                // is kept.
                if ((bool)(PBSystemFunctions.String(l_time, new PBString("hh:mmAM/PM"))==new PBString("12:00AM"))) {
                    l_datetime_in = PBSystemFunctions.DateTime(PBSystemFunctions.Date(l_datetime_in), PBSystemFunctions.Time(PBSystemFunctions.Now()));
                }
                l_output = l_datetime_in;
            } else {
                // The error text is captured before the rollback so the message describes the
                // failed update.
                l_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(l_session, c__traveller.GetCurrentApplication().sqlca);
                // The stored codes are re-read so the response shows what is still in the table
                // rather than the rejected values.
                l_into = new IPBValue[] { l_centre, l_received };
                l_statement = new DBStatement(new string[] { "select centre_code,received_code     from sr_user_options    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id });
                l_statement = new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                PBSQL.Select(l_session, l_statement, new IPBValue[] { user_id }, l_into, new PBDataType[] { SelectColumnType, SelectColumnType }, c__traveller.GetCurrentApplication().sqlca);
                l_centre = (PBString)l_into[0];
                l_received = (PBString)l_into[1];
                l_return_settings.ws_status = (PBLong)new PBInt(-1);
                l_return_settings.ws_message = l_error;
            }
        }
        l_return_settings.input_datetime = l_output;
        l_return_settings.centre = l_centre;
        l_return_settings.how_received = l_received;
        // Pos returns 0 when the login message does not contain "database", and only in that case
        // is the transaction stopped.
        l_pos = PBSystemFunctions.Pos(l_message, new PBString("database"));
        if ((bool)(l_pos==(PBLong)new PBInt(0))) {
            PBSQL.Stop(l_session, c__traveller.GetCurrentApplication().sqlca);
        }
        return l_return_settings;
}
}
