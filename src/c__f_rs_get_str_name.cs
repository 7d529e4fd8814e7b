/*
 * Resolves a street code to its street name from sr_unique_street. It trims the name found, or
 * echoes the code back when the select does not end with SQLCode 0.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_str_name", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_str_name : PBFunction_Object
{

	[PBFunctionAttribute("f_rs_get_str_name", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_str_name( PBString  a_street )
	{
		PBLong il_rc = PBLong.DefaultValue;
		PBString ls_street = PBString.DefaultValue;
		PBString ls_street_code = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		ls_street = new PBString("");
		ls_street_code = a_street;

		// A null street code is normalised to '' so that the bind and the fallback both use an
		// empty string.
		if (((bool)(PBSystemFunctions.IsNull(ls_street_code)))) 
		{

			ls_street_code = new PBString("");
		}


		#region 'SELECT street_name .INTO :ls_name FROM sr_unique_street WHERE street_code = :ls_street_code  ';
		IPBValue[] lpbvReturns_5;

		// One bind value for street_code and one string output for street_name, read back from
		// lpbvReturns_5.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			"select street_name" + "     from sr_unique_street" + "    WHERE street_code = ", 
			" "}
			, new IPBValue[] {ls_street_code}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false)}), new IPBValue[] {ls_street_code}, lpbvReturns_5 = new IPBValue[] {ls_name}, new PBDataType[] {
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);


		ls_name = (PBString)lpbvReturns_5[0];
		#endregion

		il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;


		// On success the trimmed name is returned. On any nonzero SQLCode the caller gets the code
		// itself, for example 'S12' when no row matches.
		if (((bool)(il_rc == new PBInt(0)))) 
		{

			ls_street = PBSystemFunctions.Trim(ls_name);
		}
		else
		{

			ls_street = ls_street_code;
		}
		return ls_street;
	}

}
