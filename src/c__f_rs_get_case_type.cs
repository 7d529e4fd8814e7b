/*
 * Translates a case-type code into its display name by selecting case_type_name from
 * sr_crr_case_types on the application's shared sqlca transaction. When the lookup does not
 * succeed, it returns the code itself.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_case_type", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_case_type : PBFunction_Object
{
    [PBFunction("f_rs_get_case_type", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_get_case_type(PBString a_code)
    {
        PBLong SQLCODE;
        PBString l_code;
        PBString ls_ret;
        PBString lsCaseType;
        ls_ret = (PBString)"";
        l_code = a_code;
        // A null argument becomes an empty string, so the query binds a non-null value and a
        // failed lookup returns "" rather than null.
        if ((bool)PBSystemFunctions.IsNull(l_code))
        {
            l_code = (PBString)"";
        }
        lsCaseType = PBString.DefaultValue;
        IPBValue[] lvOut = new IPBValue[] { lsCaseType };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select case_type_name     from sr_crr_case_types    WHERE case_type = ", " " },
            new IPBValue[] { l_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { l_code }, lvOut, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        lsCaseType = (PBString)lvOut[0];
        SQLCODE = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Any nonzero SQLCode, whether no matching row or a database error, returns the input
        // unchanged. For example, code "ZZ" with no row yields "ZZ"; on success the stored name
        // comes back trimmed.
        if ((bool)(SQLCODE == 0))
            ls_ret = PBSystemFunctions.Trim(lsCaseType);
        else
            ls_ret = l_code;
        return ls_ret;
    }

    public c__f_rs_get_case_type()
    {
    }

}
