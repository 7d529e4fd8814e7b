/*
 * Translates an address type code into its description from sr_common_codes, choosing the code
 * group from the class. Class "F" looks in code type "37", and any other class looks in "36". For
 * class "F" a missing or empty description falls back to the word "Facility"; other classes return
 * whatever the select produced.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_addr_type", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_addr_type : PBFunction_Object
{
	
	[PBFunctionAttribute("f_rs_get_addr_type",PBModifier.Public,PBFunctionType.Function)]
	public static PBString f_rs_get_addr_type(PBString a_class, PBString a_type)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBString ls_class = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_code = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;

		ls_class = a_class;
		ls_type = a_type;
		if ((bool)(ls_class == new PBString("F")))
		{
			ls_code = new PBString("37");
		}
		else
		{
			ls_code = new PBString("36");
		}
		// a_type is matched against code_code and the chosen group against code_type. For example,
		// class "F" with type "X" selects the row with code_code "X" and code_type "37".
		ls_status = ls_type;
		ls_desc = new PBString("");
		IPBValue[] la_out = new IPBValue[]{ ls_desc };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{ "select code_desc " + "    from sr_common_codes " + "   where code_code = ", "    and code_type = ", " " }, new IPBValue[]{ ls_status, ls_code }), new DBOutputVarInfo[]{ new DBOutputVarInfo(false) }), new IPBValue[]{ ls_status, ls_code }, la_out, new PBDataType[]{ PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_desc = (PBString)la_out[0];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// The test looks only at the description, so for class "F" a failed select and a row with
		// a null or empty description both give "Facility".
		if ((bool)(ls_class == new PBString("F") & (PBSystemFunctions.IsNull(ls_desc) | ls_desc == new PBString(""))))
		{
			ls_desc = new PBString("Facility");
		}

		return ls_desc;
	}
	
	
	public c__f_rs_get_addr_type()
	{
	}
}
