/// <summary>
/// Produces a GUID string by starting a PowerBuilder.Application automation object through OLE and
/// asking it to generate one. The string is then passed through f_remove_string, once for '{' and
/// once for '}'. The helper generateguid_1_r_string makes the late-bound call and copies the
/// by-reference output back into the caller's string.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_get_guid", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_guid : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_get_guid", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static Sybase.PowerBuilder.PBString f_get_guid() {
        Sybase.PowerBuilder.PBLong ll_ret = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_guid = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_ret = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBOleObject lole_temp = null;
        lole_temp = (Sybase.PowerBuilder.PBOleObject)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject));
        ll_ret = lole_temp.connectToNewObject(new Sybase.PowerBuilder.PBString("PowerBuilder.Application"));
        // A negative connect result means the automation object could not be created, and the
        // fixed text 'UNKNOWN' is used instead of a GUID.
        if ((ll_ret < new Sybase.PowerBuilder.PBInt(0))) {
            ls_guid = new Sybase.PowerBuilder.PBString("UNKNOWN");
        } else {
            ll_ret = (Sybase.PowerBuilder.PBLong)generateguid_1_r_string(lole_temp, ref ls_guid);
        }
        // These two calls run on either outcome, so the 'UNKNOWN' fallback is also passed to
        // f_remove_string.
        lb_ret = c__f_remove_string.f_remove_string(ref ls_guid, new Sybase.PowerBuilder.PBString("{"));
        lb_ret = c__f_remove_string.f_remove_string(ref ls_guid, new Sybase.PowerBuilder.PBString("}"));
        return ls_guid;
    }

    /// <summary>
    /// Calls generateguid by name with one argument flagged as by-reference. It then reads the
    /// value back from slot 1 of the argument array, because PowerBuilder arrays index from 1, so
    /// the text the automation object wrote reaches the caller's string.
    /// </summary>
    public static Sybase.PowerBuilder.PBAny generateguid_1_r_string(Sybase.PowerBuilder.PBOleObject this__object, ref Sybase.PowerBuilder.PBString temp_var_1) {
        Sybase.PowerBuilder.PBAny _ret;
        Sybase.PowerBuilder.PBUnboundedAnyArray pb_array_1 = new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] {
                (Sybase.PowerBuilder.PBAny)temp_var_1});
        _ret = this__object.__invoke_method(new Sybase.PowerBuilder.PBString("generateguid"), new Sybase.PowerBuilder.PBUInt(1), pb_array_1, Sybase.PowerBuilder.PBBoolean.True, new Sybase.PowerBuilder.PBBoolean[] {
                Sybase.PowerBuilder.PBBoolean.True});
        temp_var_1 = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)pb_array_1[1]).Value;
        return _ret;
    }
}
