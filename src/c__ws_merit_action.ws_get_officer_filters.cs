/*
 * Returns officer filters for a caller after checking their login: a failed login yields an empty
 * filter list carrying the login status and message. A valid login leads to a lookup of the user's
 * responsible code, which is passed with the user id and filter type to f_get_officer_filters.
 */
using System;
using System.Data;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject
{
    #region Public Methods

    [PBFunction("ws_get_officer_filters", Modifier = PBModifier.Public)]
    public virtual c__filter_list ws_get_officer_filters (PBString user_id, PBString password, PBString filter_type)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBBoolean lb_valid = PBBoolean.DefaultValue;
        c__filter_list lds_filter_list = (c__filter_list)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__filter_list));
        c__login_result results = (c__login_result)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The login outcome is cloned, and its validated flag, status and message drive the rest
        // of the method.
        results = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_valid = results.validated;
        ll_status = results.ws_status;
        ls_message = results.ws_message;
        // On a failed login, only ws_status and ws_message are set on the fresh filter list.
        if (lb_valid == new PBBoolean(false))
        {
            lds_filter_list.ws_status = ll_status;
            lds_filter_list.ws_message = ls_message;
        }
        else
        {
            IPBValue[] lv_outputs = new IPBValue[] {ls_responsible_code};
            // Both sides are upper-cased, so the user id matches regardless of case; user_id is
            // bound as a parameter rather than spliced into the text.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code " +
                "    from sr_responsible" +
                "    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_responsible_code = (PBString) lv_outputs[0];
            // The whole filter list is replaced by a clone of the helper's result, so the login
            // status and message are not copied onto it.
            lds_filter_list = PBSystemFunctions.PBClone(c__f_get_officer_filters.f_get_officer_filters(ls_responsible_code, user_id, filter_type));
        }

        // ls_message comes only from the login check; Pos returns 0 when "database" is absent, so
        // "database error" gives 1 and triggers the stop.
        ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        if (ll_pos != new PBInt(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        return lds_filter_list;
    }
    #endregion
}
