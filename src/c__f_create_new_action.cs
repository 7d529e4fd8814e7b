using Sybase.PowerBuilder;

/// <summary>
/// Creates the open assignment (sr_assigned_to row, timer, statistics, event and, when a_send_email
/// is "Y", the officer's mail and notify entry) for a manual action that ws_add_new_action has just
/// stored in sr_req_manual_act. Returns "SUCCESS" or "Error - " plus the database message. The work
/// is the same as ws_merit_action.of_create_action, which ws_create_manual_action uses after its
/// own manual-action insert, so it is handed to that function.
/// </summary>
[PBGroup("f_create_new_action", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_create_new_action : PBFunction_Object
{
    [PBFunction("f_create_new_action", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_create_new_action(PBString a_officer, PBString a_oride, PBString a_service, PBString a_request, PBString a_function, PBString a_act_reqd, PBLong a_action_id, PBLong a_request_id, PBLong a_position, PBString a_send_email, PBString a_creator)
    {
        PBString ls_result = PBString.DefaultValue;
        c__ws_merit_action lnv_action = (c__ws_merit_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_merit_action));
        // a_officer is the officer the action goes to; a_creator, the caller's own code, is the
        // officer named in the event and notify entries. The note is written by the caller, so no
        // comment text is mailed here.
        ls_result = lnv_action.of_create_action(a_action_id, a_request_id, a_service, a_request, a_function, a_act_reqd, a_oride, a_officer, a_creator, a_send_email, new PBString(""), a_position, new PBBoolean(false));
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(lnv_action);
        return ls_result;
    }

    public c__f_create_new_action()
    {
    }

}
