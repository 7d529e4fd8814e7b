/// <summary>
/// Turns a preset date-range code into a from date and a to date. It creates a u_nvo_preset_dates
/// object in the current session, has its uf_calc_dates fill two local dates, and copies those into
/// the caller's by-reference arguments.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_get_dates", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_dates : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_get_dates", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static void f_get_dates(Sybase.PowerBuilder.PBString code, ref Sybase.PowerBuilder.PBDate from_date, ref Sybase.PowerBuilder.PBDate to_date) {
        Sybase.PowerBuilder.PBString ls_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_from_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_to_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        c__u_nvo_preset_dates lnv_dates = null;
        lnv_dates = (c__u_nvo_preset_dates)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__u_nvo_preset_dates));
        ls_code = code;
        // The results go into locals first, so the caller's variables are written only after
        // uf_calc_dates returns.
        lnv_dates.uf_calc_dates(ls_code, ref ld_from_date, ref ld_to_date);
        from_date = ld_from_date;
        to_date = ld_to_date;
    }
}
