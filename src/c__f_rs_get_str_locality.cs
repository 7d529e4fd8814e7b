/*
 * Looks up a locality name in sr_locality by locality code. It returns the trimmed name when a row
 * is read and the code unchanged otherwise.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_str_locality", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_str_locality : PBFunction_Object
{

	[PBFunctionAttribute("f_rs_get_str_locality", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_str_locality( PBString  a_locality )
	{
		PBLong il_rc = PBLong.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_locality_code = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		ls_locality = new PBString("");
		ls_locality_code = a_locality;

		// A null code becomes '', so '' is what gets bound into the query and '' is what the
		// fallback path returns.
		if (((bool)(PBSystemFunctions.IsNull(ls_locality_code)))) 
		{

			ls_locality_code = new PBString("");
		}


		#region 'SELECT locality_name .INTO :ls_name FROM sr_locality WHERE locality_code = :ls_locality_code  ';
		IPBValue[] lpbvReturns_4;

		// Binds the code once for locality_code and reads a single string column back into
		// lpbvReturns_4.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			"select locality_name" + "     from sr_locality" + "    WHERE locality_code = ", 
			" "}
			, new IPBValue[] {ls_locality_code}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false)}), new IPBValue[] {ls_locality_code}, lpbvReturns_4 = new IPBValue[] {ls_name}, new PBDataType[] {
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);


		ls_name = (PBString)lpbvReturns_4[0];
		#endregion

		il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;


		// Only SQLCode 0 takes the name. For example, code 'L7' with no matching row returns 'L7'.
		if (((bool)(il_rc == new PBInt(0)))) 
		{

			// Trim strips surrounding blanks from the stored name.
			ls_locality = PBSystemFunctions.Trim(ls_name);
		}
		else
		{

			ls_locality = ls_locality_code;
		}
		return ls_locality;
	}

}
