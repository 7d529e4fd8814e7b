using Sybase.PowerBuilder;

/// <summary>
/// Removes every occurrence of a_remove from a_text in place. Returns true when at least one was
/// removed. For example, "{12-AB}" with "{" becomes "12-AB}".
/// </summary>
[PBGroup("f_remove_string", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_remove_string : PBFunction_Object
{
    [PBFunction("f_remove_string", PBModifier.Public, PBFunctionType.Function)]
    public static PBBoolean f_remove_string(ref PBString a_text, PBString a_remove)
    {
        PBBoolean lb_removed = new PBBoolean(false);
        PBLong ll_pos = PBLong.DefaultValue;
        // Null text or an empty search string leaves a_text as it is.
        if ((bool)(PBSystemFunctions.IsNull(a_text) | PBSystemFunctions.IsNull(a_remove) | a_remove == new PBString("")))
        {
            return lb_removed;
        }
        ll_pos = PBSystemFunctions.Pos(a_text, a_remove);
        while ((bool)(ll_pos > new PBLong(0)))
        {
            a_text = PBSystemFunctions.Replace(a_text, ll_pos, PBSystemFunctions.Len(a_remove), new PBString(""));
            lb_removed = new PBBoolean(true);
            ll_pos = PBSystemFunctions.Pos(a_text, a_remove, ll_pos);
        }
        return lb_removed;
    }

    public c__f_remove_string()
    {
    }

}
