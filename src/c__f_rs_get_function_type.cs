/*
 * Looks up the function name configured for a service, request and function code triple in
 * sr_request_fncts. A null or empty function code returns an empty string without touching the
 * database. Otherwise a select runs on the application's transaction object, and its SQLCode
 * decides between the fetched value and null.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_function_type", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_function_type : 
					Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_function_type", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBString f_rs_get_function_type(Sybase.PowerBuilder.PBString a_service, 
		Sybase.PowerBuilder.PBString a_request, 
		Sybase.PowerBuilder.PBString a_function)
	{
		Sybase.PowerBuilder.PBLong l_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_return = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_query_function = Sybase.PowerBuilder.PBString.DefaultValue;
		
		
		
		
		
		// Null and empty are treated the same, so no query is issued with a missing function code.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(a_function)) | a_function == new Sybase.PowerBuilder.PBString("")))
		{
			l_return = new Sybase.PowerBuilder.PBString("");
		}
		else
		{
			//The function to return
			
			Sybase.PowerBuilder.IPBValue[] l_into0 = new Sybase.PowerBuilder.IPBValue[]{
				l_query_function};
			
			System.IntPtr l_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			
			Sybase.PowerBuilder.DB.DBStatement
				l_statement0 = new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select function_name " +
				"    from sr_request_fncts" +
				"    WHERE service_code = ",
				"    AND request_code = ",
				"    AND function_code = ",
				" "},
				new Sybase.PowerBuilder.IPBValue[]{
					a_service,
					a_request,
					a_function}),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
			
			// The three codes are bound in the same order as the three gaps in the where-clause
			// text.
			Sybase.PowerBuilder.DB.PBSQL.Select(l_rtthis, l_statement0, 
				new Sybase.PowerBuilder.IPBValue[]{
					a_service,
					a_request,
					a_function}, 
				l_into0, 
				new Sybase.PowerBuilder.PBDataType[]{
					Sybase.PowerBuilder.PBDataType.String}, 
				c__traveller.GetCurrentApplication().sqlca);
			
			l_query_function = (Sybase.PowerBuilder.PBString)l_into0[0];
			
			//These row should be unique
			
			l_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// l_row holds SQLCode, not a row count, and 0 means a row was fetched. Any other code,
			// such as 100 for no row or -1 for an error, returns null. Callers must therefore
			// handle "", null and a real name.
			if ((bool)(l_row == new Sybase.PowerBuilder.PBInt(0)))
			{
				l_return = l_query_function;
			}
			else
			{
				l_return.SetNull();
			}
		}
		
		return l_return;
	}
	
	public c__f_rs_get_function_type()
	{
	}
}
