/// <summary>
/// Reports whether a PowerBuilder string is null or becomes empty once its leading and trailing
/// spaces are trimmed.
/// </summary>
public class c__f_isnullstring : Sybase.PowerBuilder.PBFunction_Object
{
[Sybase.PowerBuilder.PBFunction("f_isnullstring", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Other | Sybase.PowerBuilder.PBFunctionType.Other | Sybase.PowerBuilder.PBFunctionType.Other)]
public static Sybase.PowerBuilder.PBBoolean f_isnullstring(Sybase.PowerBuilder.PBString a_string)
{

    // The | operator evaluates both tests. For example, "  " trims to "" and gives true, while " a
    // " gives false.
    return Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)a_string) | Sybase.PowerBuilder.PBSystemFunctions.Trim(a_string) == new Sybase.PowerBuilder.PBString("");

}


    public c__f_isnullstring()
    {
        }

}
