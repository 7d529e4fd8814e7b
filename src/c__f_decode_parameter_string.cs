using Sybase.PowerBuilder;

/// <summary>
/// Splits a stored parameter string (a saved filter, a dashboard report label) at each "|" into
/// its positional entries, from entry 1 of a_params, and returns how many there are. Empty
/// entries are kept, so "A||C|" gives "A", "", "C" and "". An empty or null string gives none.
/// </summary>
[PBGroup("f_decode_parameter_string", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_decode_parameter_string : PBFunction_Object
{
    [PBFunction("f_decode_parameter_string", PBModifier.Public, PBFunctionType.Function)]
    public static PBLong f_decode_parameter_string(ref PBUnboundedStringArray a_params, PBString a_string)
    {
        PBLong ll_count = new PBLong(0);
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_rest = a_string;
        // The array is emptied first, so a caller that reuses it in a loop never sees entries of
        // an earlier, longer string.
        a_params = new PBUnboundedStringArray();
        if ((bool)(PBSystemFunctions.IsNull(ls_rest) | ls_rest == new PBString("")))
        {
            return ll_count;
        }
        ll_pos = PBSystemFunctions.Pos(ls_rest, new PBString("|"));
        while ((bool)(ll_pos > new PBLong(0)))
        {
            ll_count = ll_count + new PBLong(1);
            a_params[a_params.Extend((int)ll_count)] = PBSystemFunctions.Left(ls_rest, ll_pos - new PBLong(1));
            ls_rest = PBSystemFunctions.Mid(ls_rest, ll_pos + new PBLong(1));
            ll_pos = PBSystemFunctions.Pos(ls_rest, new PBString("|"));
        }
        ll_count = ll_count + new PBLong(1);
        a_params[a_params.Extend((int)ll_count)] = ls_rest;
        return ll_count;
    }

    public c__f_decode_parameter_string()
    {
    }

}
