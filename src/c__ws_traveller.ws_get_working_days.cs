using Sybase.PowerBuilder;

[PBGroup("ws_traveller", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl")]
public partial class c__ws_traveller : PBNonVisualObject {
    [PBFunction("ws_get_working_days", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_get_working_days(PBString user_id, PBString password, PBDate date_from, PBDate date_to) {
        PBLong ll_status = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBLong ll_days = new PBLong(0);
        PBDateTime ldt_day = PBDateTime.DefaultValue;
        c__nvo_interval lnv_interval = null;
        // Created up front so that every path returns a result object.
        c__ws_result lnv_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__login_result lnv_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The login result is cloned before its fields are read, so the values copied below stay
        // as they were even if something else later changes the object f_check_login returned.
        lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login.validated;
        ll_status = lnv_login.ws_status;
        ls_message = lnv_login.ws_message;
        // On a valid login ws_status keeps the 0 CreateInstance gave it and ws_message holds the
        // number of working days as text. Days are counted as of_getduedate counts them, with the
        // rules it is given by default (daily; no Saturdays, Sundays, holidays or special holidays
        // of sr_special_dates): date_from itself is not counted, each later working day up to and
        // including date_to is. Tuesday 2 June to Saturday 13 June 2026 gives "8".
        if (lb_validated == (new PBBoolean(false))) {
            lnv_result.ws_status = ll_status;
            lnv_result.ws_message = ls_message;
        } else {
            lnv_interval = (c__nvo_interval)this.CreateInstance(typeof(c__nvo_interval));
            ldt_day = PBSystemFunctions.DateTime(date_from);
            while (lnv_interval.of_getduedate(ldt_day, new PBInt(1), new PBInt(0), new PBString("N"), new PBString("N"), new PBString("N"), new PBString("N"), c__nvo_interval.daily, new PBString(""), ref ldt_day) == new PBInt(1) && PBSystemFunctions.Date(ldt_day) <= date_to) {
                ll_days = ll_days + new PBLong(1);
            }
            lnv_result.ws_message = PBSystemFunctions.String(ll_days);
        }
        return lnv_result;
    }
}
