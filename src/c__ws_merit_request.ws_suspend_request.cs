/*
 * Handles a web-service request to suspend a merit request, checking the caller's credentials
 * first and returning the login's status and message unchanged if the login fails. For a valid
 * login it reads the caller's responsible code and the open suspension detail for the request. It
 * then either passes the suspension to a suspension object along with that code, or returns a -1
 * warning when the new start falls before the existing activation time. Finally it calls
 * PBSQL.Stop on the application transaction unless the tracked message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
    [PBFunction("ws_suspend_request", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_suspend_request(PBString user_id, PBString password, PBLong request_id, PBDateTime date_from, PBDateTime date_to, PBString comment, PBString susp_acts_not_started, PBString susp_acts_started)
    {
        PBLong ll_dbpos = PBLong.DefaultValue;
        PBLong ll_ws_status = PBLong.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBString als_pass = PBString.DefaultValue;
        PBDateTime ld_suspend_time = PBDateTime.DefaultValue;
        PBDateTime ld_activate_time = PBDateTime.DefaultValue;

        PBBoolean lb_validated = PBBoolean.DefaultValue;
        c__login_result lnva_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__ws_result lnva_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__nvo_suspend lnvo_suspend_request = null;
        // The login result is cloned, and its validated flag, status and message are copied to
        // locals; ls_ws_message keeps the login message on every path except the overlap warning.
        lnva_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnva_login_result.validated;
        ll_ws_status = lnva_login_result.ws_status;
        ls_ws_message = lnva_login_result.ws_message;
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            lnva_ws_result.ws_status = ll_ws_status;
            lnva_ws_result.ws_message = ls_ws_message;
        }
        else
        {
            // Preset; replaced by the suspension object's result or by the overlap warning.
            lnva_ws_result.ws_message =
                new PBString("SUCCESS");
            // Single-slot output buffer for the responsible_code column; als_pass is reassigned
            // from slot 0 after the select rather than filled in place.
            IPBValue[] lva_responsible_out = new IPBValue[]
            {
                als_pass
            };
            IntPtr lp_responsible_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            // The user id is matched case-insensitively through upper() on both sides, so "abc"
            // and "ABC" find the same sr_responsible row.
            DBStatement ldb_responsible_select = new DBStatement(
                new DBStatement(
                    new string[]
                    {
                        @"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
                        @")"
                    },
                    new IPBValue[]
                    {
                        user_id
                    }),
                new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false)
                });
            PBSQL.Select(lp_responsible_session, ldb_responsible_select
                , new IPBValue[]
                {
                    user_id
                }
                , lva_responsible_out
                , new PBDataType[]
                {
                    PBDataType.String
                }
                , c__traveller.GetCurrentApplication().sqlca);
            als_pass = (PBString)lva_responsible_out[0];
            IPBValue[] lva_suspend_out = new IPBValue[]
            {
                ld_suspend_time,
                ld_activate_time
            };
            IntPtr lp_suspend_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            // Reads the open detail row (open_ind = 'Y') with action_id 0 for this request; its
            // two datetimes land in lva_suspend_out slots 0 and 1 in column order.
            DBStatement ldb_suspend_select = new DBStatement(
                new DBStatement(
                    new string[]
                    {
                        "select suspend_time,activate_time     from sr_suspend_det    Where request_id = ",
                        "    and action_id = 0    and open_ind = 'Y' "
                    },
                    new IPBValue[]
                    {
                        request_id
                    }),
                new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                });
            PBSQL.Select(lp_suspend_session, ldb_suspend_select
                , new IPBValue[]
                {
                    request_id
                }
                , lva_suspend_out
                , new PBDataType[]
                {
                    PBDataType.DateTime, PBDataType.DateTime
                }
                , c__traveller.GetCurrentApplication().sqlca);
            ld_suspend_time = (PBDateTime)lva_suspend_out[0];
            ld_activate_time = (PBDateTime)lva_suspend_out[1];
            // The suspension proceeds only when date_from is at or after the existing
            // activate_time; for example, an activate_time of 10:00 and a date_from of 09:30 on
            // the same day takes the warning branch.
            if (!(bool)(date_from < ld_activate_time))
            {
                lnvo_suspend_request =
                    (c__nvo_suspend)base.CreateInstance(typeof(c__nvo_suspend));
                // The suspension object's result replaces lnva_ws_result entirely, including the
                // preset SUCCESS message; the responsible code from the first select is passed as
                // the last argument.
                lnva_ws_result =
                    PBSystemFunctions.PBClone(lnvo_suspend_request.uo_suspend_request(
                        request_id, date_from, date_to, comment, susp_acts_not_started, susp_acts_started
                        , als_pass));
            }
            else
            {
                // The warning pairs the existing suspension's date, formatted dd-mm-yyyy, with the
                // time of the requested date_from, formatted hh:mmAM/PM.
                ls_ws_message = new PBString(
                    "Warning - The date and time to activate this uspension overlaps an existing Suspension Record ") +
                                new PBString(
                                    "that will be triggered on ") +
                                PBSystemFunctions.String(
                                    PBSystemFunctions.Date(ld_suspend_time)
                                    , new PBString(
                                        "dd-mm-yyyy")) +
                                new PBString(
                                    " ") +
                                PBSystemFunctions.String(
                                    PBSystemFunctions.Time(date_from)
                                    , new PBString(
                                        "hh:mmAM/PM"));
                lnva_ws_result.ws_status = (PBLong)new PBInt(-1);
                lnva_ws_result.ws_message = ls_ws_message;
            }
        }

        // Pos returns 0 when "database" is absent, so Stop runs for any message without that word;
        // on the suspension path the checked text is the login message, not the suspension
        // result's message.
        ll_dbpos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
        if ((bool)(ll_dbpos == (PBLong)new PBInt(0)))
        {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                c__traveller.GetCurrentApplication().sqlca);
        }

        // Callers receive the login failure, the suspension object's result, or the -1 overlap
        // warning.
        return lnva_ws_result;
    }
}
