/*
 * Builds a combined description from service, request and optional function codes. It calls
 * f_rs_get_service_type, f_rs_get_request_type and, only when a function code is given,
 * f_rs_get_function_type. Each lookup result is turned into '' if null, and the parts are joined
 * with ' - '.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_srf_desc", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_get_srf_desc : PBFunction_Object
{

	[PBFunctionAttribute("f_rs_get_srf_desc", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_srf_desc( PBString  a_service, PBString  a_request, PBString  a_function )
	{
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request_desc = PBString.DefaultValue;
		PBString ls_function_desc = PBString.DefaultValue;
		PBString ls_return = PBString.DefaultValue;
		ls_service = a_service;
		ls_request = a_request;
		ls_function = a_function;

		// A null function code is turned into an empty string, so the branch below takes the
		// two-part form.
		if (((bool)(PBSystemFunctions.IsNull(ls_function)))) 
		{

			ls_function = new PBString("");
		}

		ls_desc = c__f_rs_get_service_type.f_rs_get_service_type(ls_service);
		if (((bool)(PBSystemFunctions.IsNull(ls_desc)))) 
		{

			ls_desc = new PBString("");
		}
		// The request lookup is keyed on both the service code and the request code.
		ls_request_desc = c__f_rs_get_request_type.f_rs_get_request_type(ls_service, ls_request);
		if (((bool)(PBSystemFunctions.IsNull(ls_request_desc)))) 
		{

			ls_request_desc = new PBString("");
		}

		// With no function code the result has two parts, for example 'Water - Leak'.
		if (((bool)(PBSystemFunctions.IsNull(ls_function) || ls_function == new PBString("")))) 
		{

			ls_return = ls_desc + new PBString(" - ") + ls_request_desc;
		}
		else
		{

			// The function lookup needs all three codes.
			ls_function_desc = c__f_rs_get_function_type.f_rs_get_function_type(ls_service, ls_request, ls_function);
			if (((bool)(PBSystemFunctions.IsNull(ls_function_desc)))) 
			{

				ls_function_desc = new PBString("");
			}
			// Example of the three-part result: 'Water - Leak - Inspect'. An empty lookup still
			// keeps its separators, so a blank request gives 'Water -  - Inspect'.
			ls_return = ls_desc + new PBString(" - ") + ls_request_desc + new PBString(" - ") + ls_function_desc;
		}
		return ls_return;
	}

}
