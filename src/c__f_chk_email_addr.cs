/*
 * Checks an email string against a few simple rules and returns false at the first rule it breaks:
 * null, empty, shorter than nine characters, no "@", "@" first or within the last four characters,
 * or no "." anywhere; otherwise it returns true.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
[Sybase.PowerBuilder.PBGroupAttribute("f_chk_email_addr", (Sybase.PowerBuilder.PBGroupType.Function), "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_chk_email_addr : PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunctionAttribute("f_chk_email_addr", (Sybase.PowerBuilder.PBModifier.None), (Sybase.PowerBuilder.PBFunctionType.Function))]
    public static PBBoolean f_chk_email_addr(PBString email)
    {
        Sybase.PowerBuilder.PBString ls_email = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBInt li_atpos = Sybase.PowerBuilder.PBInt.DefaultValue;
        ls_email = email;
        if ((bool)(PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_email))))
        {
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        if ((bool)(ls_email == new Sybase.PowerBuilder.PBString(""))) { return new Sybase.PowerBuilder.PBBoolean(false); }
        if ((bool)(PBSystemFunctions.Len(ls_email) < (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))) { return new Sybase.PowerBuilder.PBBoolean(false); }
        li_atpos = (Sybase.PowerBuilder.PBInt)(PBSystemFunctions.Pos(ls_email, new Sybase.PowerBuilder.PBString("@")));
        if ((bool)(li_atpos == new Sybase.PowerBuilder.PBInt(0))) { return new Sybase.PowerBuilder.PBBoolean(false); }
        if ((bool)((Sybase.PowerBuilder.PBLong)li_atpos < (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)) | (Sybase.PowerBuilder.PBLong)li_atpos > PBSystemFunctions.Len(ls_email) - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))) { return new Sybase.PowerBuilder.PBBoolean(false); }
        // The variable is reused, and the dot search covers the whole string, so a dot before the
        // "@" also passes.
        li_atpos = (Sybase.PowerBuilder.PBInt)(PBSystemFunctions.Pos(ls_email, new Sybase.PowerBuilder.PBString(".")));
        if ((bool)(li_atpos == new Sybase.PowerBuilder.PBInt(0))) { return new Sybase.PowerBuilder.PBBoolean(false); }
        return new Sybase.PowerBuilder.PBBoolean(true);
    }
}
