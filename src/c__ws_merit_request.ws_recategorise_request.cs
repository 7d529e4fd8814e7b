/*
 * Recategorises an existing request through a web-service entry point, after checking the caller's
 * credentials with f_check_login. A failed login returns only that check's status and message.
 * Otherwise the caller's responsible code is looked up and passed to
 * c__oblelix.recategorise_request together with the request fields. A clone of that call's result
 * is returned to the caller.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

[PBGroup("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
    [PBFunction("ws_recategorise_request", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_recategorise ws_recategorise_request(PBString user_id, PBString password, PBLong request_id, PBString new_service, PBString new_request, PBString new_function, PBString email_act_officer, PBString email_resp_officer, PBString comment_text)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong charpos = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBBoolean lb_valid = PBBoolean.DefaultValue;
        c__login_result valid_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__request_recategorise return_value = (c__request_recategorise)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_recategorise));
        c__oblelix ln_addrequest = null;
        valid_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_valid = valid_result.validated;
        ws_status = valid_result.ws_status;
        ws_message = valid_result.ws_message;
        // On a failed login, return_value is the freshly created object with only ws_status and
        // ws_message filled in, and no lookup or recategorisation runs.
        if (lb_valid == false)
        {
            return_value.ws_status = ws_status;
            return_value.ws_message = ws_message;
        }
        else
        {
            ln_addrequest = (c__oblelix)CreateInstance(typeof(c__oblelix));
            IPBValue[] output_values = new IPBValue[] { responsible_code };
            // The user_id match is case-insensitive because both sides are upper-cased, so a
            // caller sending "abc" finds a row stored as "ABC".
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select responsible_code " + "    from sr_responsible " + "   WHERE Upper (user_id)= Upper (", ")" }, new IPBValue[] { user_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { user_id },
                output_values,
                new PBDataType[] { PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            responsible_code = (PBString)output_values[0];
            // The clone is returned in place of the object created at the start, which is then no
            // longer used.
            return_value = PBSystemFunctions.PBClone(ln_addrequest.recategorise_request(request_id, new_service, new_request, new_function, comment_text, responsible_code, email_act_officer, email_resp_officer));
            // Pos returns 0 when "database" is absent. The text searched is the login message, not
            // anything from the recategorisation result.
            charpos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
            if (charpos == 0)
            {
                // PBSQL.Stop runs on the application's sqlca transaction, and only on the
                // successful-login path.
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return return_value;
    }
}
