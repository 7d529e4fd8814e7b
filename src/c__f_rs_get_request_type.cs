/*
 * Looks up the descriptive name of a request type in sr_request_types by service code and request
 * code. Null arguments are replaced with empty strings before they are bound into the select. When
 * SQLCode is zero, the trimmed request_name is returned; otherwise the request code itself is
 * returned as the label.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_request_type", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_request_type: PBFunction_Object
{
	#region Function f_rs_get_request_type

	[PBFunction("f_rs_get_request_type", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_get_request_type(PBString a_service, PBString a_request)
	{
		#region Locals

		PBLong ll_sqlcode = new PBLong();
		PBString ls_request_name = new PBString();
		PBString requesttype = new PBString();
		
		#endregion

		PBString r_a_service = new PBString();
		PBString r_a_request = new PBString();

		#region var_inits

		requesttype = new PBString("");
		#endregion

		r_a_service = a_service;
		// A null code becomes an empty string, so the query compares against '' instead of binding
		// a null value.
		if (PBSystemFunctions.IsNull(r_a_service))
		{
			r_a_service = new PBString("");
		}
		r_a_request = a_request;
		if (PBSystemFunctions.IsNull(r_a_request))
		{
			r_a_request = new PBString("");
		}
				{

				Sybase.PowerBuilder.IPBValue[] values = new Sybase.PowerBuilder.IPBValue[] 
				{ 
					ls_request_name
				};
				nint thisPtr_sqlc_af_rs_get_request_type_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sqlc_af_rs_get_request_type_1_Statement
					= new Sybase.PowerBuilder.DB.DBStatement(new string[] {
"select request_name     from sr_request_types    WHERE service_code = ", "    AND request_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
						r_a_service, r_a_request}
				);
				sqlc_af_rs_get_request_type_1_Statement = new Sybase.PowerBuilder.DB.DBStatement(sqlc_af_rs_get_request_type_1_Statement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				});
				Sybase.PowerBuilder.IPBValue[] variables = new Sybase.PowerBuilder.IPBValue[] 
				{ 
					r_a_service, r_a_request
				};
				Sybase.PowerBuilder.PBDataType[] outputTypes = new Sybase.PowerBuilder.PBDataType[] { 
					Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(thisPtr_sqlc_af_rs_get_request_type_1, sqlc_af_rs_get_request_type_1_Statement, variables, values, outputTypes, c__traveller.GetCurrentApplication().sqlca);

				ls_request_name = (PBString)values[0];

				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			// On any nonzero SQLCode, such as no matching row, the caller gets the request code
			// back. For example, code "RX" with no row returns "RX", and a null request code
			// yields "".
			if ((bool) (ll_sqlcode == new PBLong(0)))
		{
			requesttype = PBSystemFunctions.Trim(ls_request_name);
		}
		else
		{
			requesttype = r_a_request;
		}
		return requesttype;
	}

	# endregion
}
