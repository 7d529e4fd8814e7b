/*
 * Does the reverse of the case-type lookup: it selects the case_type code whose case_type_name
 * equals the given name in sr_crr_case_types, using the shared sqlca. On success it returns that
 * code trimmed; otherwise it returns the name it was given.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_case_type_name", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_case_type_name : PBFunction_Object
{
    [PBFunction("f_rs_get_case_type_name", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_get_case_type_name(PBString a_code)
    {
        PBLong SQLCODE;
        PBString l_code;
        PBString ls_ret;
        PBString lsCaseType;
        ls_ret = (PBString)"";
        l_code = a_code;
        // Null input is turned into an empty string before binding, so a null name comes back as
        // "" when no row is found.
        if ((bool)PBSystemFunctions.IsNull(l_code))
        {
            l_code = (PBString)"";
        }
        lsCaseType = PBString.DefaultValue;
        IPBValue[] lvOut = new IPBValue[] { lsCaseType };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select case_type     from sr_crr_case_types    WHERE case_type_name = ", " " },
            new IPBValue[] { l_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { l_code }, lvOut, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        lsCaseType = (PBString)lvOut[0];
        SQLCODE = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // The match is exact on the stored name. Any nonzero SQLCode hands the caller its own
        // input back, so a name such as "Unknown" with no row returns "Unknown".
        if ((bool)(SQLCODE == 0))
            ls_ret = PBSystemFunctions.Trim(lsCaseType);
        else
            ls_ret = l_code;
        return ls_ret;
    }

    public c__f_rs_get_case_type_name()
    {
    }

}
