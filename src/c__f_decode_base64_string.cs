using System;
using Sybase.PowerBuilder;

/// <summary>
/// Turns Base64 text made by f_encode_base64_string back into plain text. A null text, or text
/// that is not valid Base64, gives null.
/// </summary>
[PBGroup("f_decode_base64_string", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_decode_base64_string : PBFunction_Object
{
    [PBFunction("f_decode_base64_string", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_decode_base64_string(PBString a_text)
    {
        PBString ls_result = PBString.DefaultValue;
        ls_result.SetNull();
        if ((bool)PBSystemFunctions.IsNull(a_text))
        {
            return ls_result;
        }
        try
        {
            ls_result = new PBString(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(a_text.Value)));
        }
        catch (FormatException)
        {
        }
        return ls_result;
    }

    public c__f_decode_base64_string()
    {
    }

}
