/*
 * Maps a service code to its service name in sr_service_types. It returns the trimmed name when
 * the select succeeds and the code itself when it does not.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_service_type", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_service_type : PBFunction_Object
{

	[PBFunctionAttribute("f_rs_get_service_type", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_service_type( PBString  a_service )
	{
		PBLong il_rc = PBLong.DefaultValue;
		PBString ls_service_type = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		ls_service_type = new PBString("");
		ls_service_code = a_service;

		// A null code is replaced with an empty string before binding, so a null input comes back
		// as '' on the fallback path.
		if (((bool)(PBSystemFunctions.IsNull(ls_service_code)))) 
		{

			ls_service_code = new PBString("");
		}


		#region 'SELECT service_name .INTO :ls_name FROM sr_service_types WHERE service_code = :ls_service_code  ';
		IPBValue[] lpbvReturns_2;

		// This is a single-row select with one bind value for service_code and one string output
		// for service_name, read back from lpbvReturns_2.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			"select service_name" + "     from sr_service_types" + "    WHERE service_code = ", 
			" "}
			, new IPBValue[] {ls_service_code}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code}, lpbvReturns_2 = new IPBValue[] {ls_name}, new PBDataType[] {
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);


		ls_name = (PBString)lpbvReturns_2[0];
		#endregion

		il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;


		// Only SQLCode 0 uses the looked-up name. Any other code, such as no matching row, returns
		// the input unchanged, so 'ABC' with no row yields 'ABC'.
		if (((bool)(il_rc == new PBInt(0)))) 
		{

			ls_service_type = PBSystemFunctions.Trim(ls_name);
		}
		else
		{

			ls_service_type = ls_service_code;
		}
		return ls_service_type;
	}

}
