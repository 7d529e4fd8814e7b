using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Called when a completed action has no dependant actions. If the request has no other open
/// (unfinalised) action, that action was the final one: the customer is told of the completion
/// through f_rs_gen_notify (event "C"), and its SMS and e-mail results are passed back. Returns 1
/// when it was the final action and 0 when other actions are still open.
/// </summary>
[PBGroup("f_chk_final_act", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_chk_final_act : PBFunction_Object
{
    [PBFunction("f_chk_final_act", PBModifier.Public, PBFunctionType.Function)]
    public static PBLong f_chk_final_act(PBLong a_req_id, PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_oride, PBString a_act_reqd, PBString a_user_id,
        ref PBBoolean a_sms_sent, ref PBBoolean a_email_sent, ref PBString a_sms_msg, ref PBString a_email_msg)
    {
        PBLong ll_open = PBLong.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        c__st_rs_gen_notify_ret lstr_notify = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
        IPBValue[] lv_args = new IPBValue[] { a_req_id, a_act_id };
        IPBValue[] lv_into = new IPBValue[] { ll_open };

        // Other actions whose finalised_ind is not "Y" keep the request open.
        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count (*)    from sr_assigned_to    where request_id = ", "    and action_id <> ",
            "    and isnull (finalised_ind,'N')<> 'Y' " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
        ll_open = (PBLong)lv_into[0];
        if ((bool)(ll_open > new PBLong(0)))
        {
            return new PBLong(0);
        }

        // The event is recorded under the calling user's officer code.
        lv_args = new IPBValue[] { a_user_id };
        lv_into = new IPBValue[] { ls_officer };
        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, lv_args),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_officer = (PBString)lv_into[0];

        lstr_notify.s_req_id = a_req_id;
        lstr_notify.s_act_id = a_act_id;
        lstr_notify.s_name_id = new PBLong(0);
        lstr_notify.s_event = new PBString("C");
        lstr_notify.s_service = a_service;
        lstr_notify.s_request = a_request;
        // The function code counts only when it overrides the request type.
        lstr_notify.s_function = (bool)(a_oride == new PBString("Y")) ? a_function : new PBString("");
        lstr_notify.s_assign_code = a_act_reqd;
        lstr_notify.s_event_officer = ls_officer;
        lstr_notify = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lstr_notify));
        a_sms_sent = lstr_notify.s_sms_sent;
        a_email_sent = lstr_notify.s_email_sent;
        a_sms_msg = lstr_notify.s_sms_msg;
        a_email_msg = lstr_notify.s_email_msg;
        return new PBLong(1);
    }

    public c__f_chk_final_act()
    {
    }

}
