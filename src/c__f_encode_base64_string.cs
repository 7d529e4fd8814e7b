using System;
using Sybase.PowerBuilder;

/// <summary>
/// Returns the text Base64-encoded, one byte per character for plain text (UTF-8), so 100
/// characters give 136. A null text gives null.
/// </summary>
[PBGroup("f_encode_base64_string", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_encode_base64_string : PBFunction_Object
{
    [PBFunction("f_encode_base64_string", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_encode_base64_string(PBString a_text)
    {
        PBString ls_result = PBString.DefaultValue;
        if ((bool)PBSystemFunctions.IsNull(a_text))
        {
            ls_result.SetNull();
            return ls_result;
        }
        ls_result = new PBString(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(a_text.Value)));
        return ls_result;
    }

    public c__f_encode_base64_string()
    {
    }

}
