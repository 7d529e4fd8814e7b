using Sybase.PowerBuilder;

[PBGroup("ws_traveller", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl")]
public partial class c__ws_traveller : PBNonVisualObject {
    [PBFunction("ws_get_working_days", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_get_working_days(PBString user_id, PBString password, PBDate date_from, PBDate date_to) {
        PBLong ll_status = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // Created up front so that every path returns a result object.
        c__ws_result lnv_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__login_result lnv_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The login result is cloned before its fields are read, so the values copied below stay
        // as they were even if something else later changes the object f_check_login returned.
        lnv_login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login.validated;
        ll_status = lnv_login.ws_status;
        ls_message = lnv_login.ws_message;
        // On a valid login the result goes back with the fields CreateInstance gave it, and the
        // date range is never read.
        if (lb_validated == (new PBBoolean(false))) {
            lnv_result.ws_status = ll_status;
            lnv_result.ws_message = ls_message;
        }
        return lnv_result;
    }
}
