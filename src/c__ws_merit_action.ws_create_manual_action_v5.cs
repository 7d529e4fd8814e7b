/*
 * Creates a manual action on a request for a web service caller after checking their credentials,
 * and returns the outcome as a c__action_manual. The login result gates everything: when it is not
 * validated, no database work runs and the login message is returned with status -1. Otherwise the
 * caller's responsible code is read from sr_responsible and passed, with every input, to
 * uf_create_manual_action. Its result decides between an error (status -1 plus message) and
 * success (action_id set). PBSQL.Stop is then called on the application's sqlca unless the login
 * message contains "database".
 */
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject
{
    #region Properties

    #endregion

    #region Methods
    [PBFunctionAttribute("ws_create_manual_action_v5", PBModifier.None, PBFunctionType.Function)]
    public virtual c__action_manual ws_create_manual_action_v5(PBString user_id, PBString password, PBLong request_id, PBString action_required, PBString officer_assigned, PBDate due_date, PBString email_officer, PBString comment_text, PBBoolean reopen, PBString time_calc)
    {
        // Locals
        PBLong ll_login_status;
        PBLong ll_action_id;
        PBLong ll_pos;
        PBString ls_login_message;
        PBString ls_result_message;
        PBString ls_responsible_code;
        PBDateTime ldt_null;
        PBBoolean lb_validated;
        c__login_result lnv_login_result;
        c__ws_result lnv_ws_result;
        c__action_manual lnv_action;
        c__u_rs_nvo_act_process lnv_act_process;
        ll_login_status = PBLong.DefaultValue;
        ll_action_id = PBLong.DefaultValue;
        ll_pos = PBLong.DefaultValue;
        ls_login_message = PBString.DefaultValue;
        ls_result_message = PBString.DefaultValue;
        ls_responsible_code = PBString.DefaultValue;
        ldt_null = PBDateTime.DefaultValue;
        lb_validated = PBBoolean.DefaultValue;
        lnv_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        lnv_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        lnv_action = (c__action_manual)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_manual));
        lnv_act_process = null;
        //*************************************************************************
        //* Function	: ws_create_manual_action_v5 
        //*************************************************************************
        lnv_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login_result.validated;
        ll_login_status = lnv_login_result.ws_status;
        ls_login_message = lnv_login_result.ws_message;
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            // On this path action_id keeps its default value, so callers should check ws_status
            // first.
            lnv_action.ws_status = new PBLong(-1);
            lnv_action.ws_message = ls_login_message;
        }
        else
        {
            // The process object is only created once the login has been validated.
            lnv_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
            ldt_null.SetNull();
            {
                //PBSQL	1
                IPBValue[] lv_into = new IPBValue[] { ls_responsible_code };
                // The user_id is bound as a parameter, and the single selected column is copied
                // back out of lv_into afterwards.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]{ "select responsible_code " +
                    "    from sr_responsible " +
                    "   where user_id = ", " " }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { user_id }, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_responsible_code = (PBString)lv_into[0];
            }
            lnv_ws_result = PBSystemFunctions.PBClone(lnv_act_process.uf_create_manual_action(request_id, action_required, officer_assigned, due_date, email_officer, comment_text, reopen, time_calc, ls_responsible_code));
            ls_result_message = lnv_ws_result.ws_message;
            // Upper makes the check case-insensitive: "Success" counts as success, but "SUCCESS."
            // or any other text counts as failure and is returned as the message.
            if (!((bool)(PBSystemFunctions.Upper(ls_result_message) == new PBString("SUCCESS"))))
            {
                lnv_action.ws_status = new PBLong(-1);
                lnv_action.ws_message = ls_result_message;
            }
            else
            {
                // On success the process result's ws_status carries the new action id, not a
                // status code; lnv_action.ws_status is not set on this path.
                ll_action_id = lnv_ws_result.ws_status;
                lnv_action.action_id = ll_action_id;
            }
            // Pos is case-sensitive and returns 0 when "database" is absent, so a login message
            // containing "Database" still leads to the Stop call.
            ll_pos = PBSystemFunctions.Pos(ls_login_message, new PBString("database"));
            if ((bool)(ll_pos == new PBLong(0)))
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        //*************************************************************************
        return lnv_action;
    }
    #endregion

    #region Constructor/Destructor
    #endregion
}
