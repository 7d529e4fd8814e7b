/*
 * Totals a numeric user-defined field on service requests and finds the level at which that field
 * is defined. Both overloads search sr_serv_udf from the broadest scope to the narrowest:
 * service-wide (request and function '*ALL*'), then request-wide (function '*ALL*'), then the
 * exact function. They stop at the first lookup that yields a number above zero and record level
 * S, R or F. The first overload fixes the field name to Attendees and then sums the numeric
 * data_value of each matching sr_req_udf row through a cursor. The second takes the field name and
 * only returns the number and level through ref parameters. All SQL runs on the current
 * application's sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Registers the class as the PowerBuilder global function group that holds both overloads.
/// </summary>
[PBGroupAttribute("f_rs_get_event_data", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", default(string))]
public class c__f_rs_get_event_data : PBFunction_Object
{

/// <summary>
/// Returns the summed Attendees value for requests that match the service and request codes, and
/// also the function code at F level. It returns 0 when no level defines the field or when no
/// matching value is numeric.
/// </summary>
[PBFunctionAttribute("f_rs_get_event_data", PBModifier.None, PBFunctionType.Function)]
public static PBInt f_rs_get_event_data(PBString a_service_code, PBString a_request_code, PBString a_function_code)
{
	PBInt li_rtn = PBInt.DefaultValue;
	PBLong udf_number_v = PBLong.DefaultValue;
	PBLong SQLCode = PBLong.DefaultValue;
	PBString level_v = PBString.DefaultValue, attribute_v = PBString.DefaultValue;
	PBString udf_name_v = PBString.DefaultValue;
	PBString service_code_v = PBString.DefaultValue, request_code_v = PBString.DefaultValue, function_code_v = PBString.DefaultValue;
	DBCursor c_udf_values = null;
	DBCursor c1 = null;
	// The field name is fixed here; the other overload takes it as a parameter.
	udf_name_v = (PBString)@"Attendees";
	// SELECT sr_serv_udf.udf_no  
	// INTO :udf_number_v  
	// FROM sr_serv_udf  
	// WHERE sr_serv_udf.service_code = :a_service_code AND  
	//          sr_serv_udf.request_code = '*ALL*' AND  
	//          sr_serv_udf.function_code = '*ALL*' AND  
	//          sr_serv_udf.udf_name = :udf_name_v  
	//  ;
	IPBValue[] arg_udf_number_v1 = new IPBValue[]{udf_number_v};
	// First and broadest lookup: a definition that applies to every request and function of the
	// service.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = " , " and    request_code = '*ALL*' and    function_code = '*ALL*' and    udf_name = " , " "}, new IPBValue[]{a_service_code, udf_name_v}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code, udf_name_v}, arg_udf_number_v1, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
	// The select writes its result into the array slot, so the local must be read back from it
	// before it is tested.
	udf_number_v = (PBLong) arg_udf_number_v1[0];
	// A positive udf_no means a definition was found. At S level the request code is still kept,
	// so the cursor below only reads rows for this request.
	if ((bool)(udf_number_v > 0))
	{
		level_v = (PBString)@"S";
		service_code_v = a_service_code;
		request_code_v = a_request_code;
		// An empty function code sends the code to the first cursor, which accepts an empty or
		// null function_code.
		function_code_v = (PBString)@"";
	}
	else
	{
		// SELECT sr_serv_udf.udf_no  
		// INTO :udf_number_v  
		// FROM sr_serv_udf  
		// WHERE sr_serv_udf.service_code = :a_service_code AND  
		//          sr_serv_udf.request_code = :a_request_code AND  
		//          sr_serv_udf.function_code = '*ALL*' AND  
		//          sr_serv_udf.udf_name = :udf_name_v  
		//  ;
		IPBValue[] arg_udf_number_v2 = new IPBValue[]{udf_number_v};
		// Second lookup, reached only when the service-wide one gave no positive number:
		// definitions for this request across all functions.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = " , " and    request_code = " , " and    function_code = '*ALL*' and    udf_name = " , " "}, new IPBValue[]{a_service_code, a_request_code, udf_name_v}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code, a_request_code, udf_name_v}, arg_udf_number_v2, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		udf_number_v = (PBLong) arg_udf_number_v2[0];
		if ((bool)(udf_number_v > 0))
		{
			level_v = (PBString)@"R";
			service_code_v = a_service_code;
			request_code_v = a_request_code;
			function_code_v = (PBString)@"";
		}
		else
		{
			// SELECT sr_serv_udf.udf_no  
			// INTO :udf_number_v  
			// FROM sr_serv_udf  
			// WHERE sr_serv_udf.service_code = :a_service_code AND  
			//          sr_serv_udf.request_code = :a_request_code AND  
			//          sr_serv_udf.function_code = :a_function_code AND  
			//          sr_serv_udf.udf_name = :udf_name_v  
			//  ;
			IPBValue[] arg_udf_number_v3 = new IPBValue[]{udf_number_v};
			// Narrowest lookup: a definition for this exact function.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = " , " and    request_code = " , " and    function_code = " , " and    udf_name = " , " "}, new IPBValue[]{a_service_code, a_request_code, a_function_code, udf_name_v}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code, a_request_code, a_function_code, udf_name_v}, arg_udf_number_v3, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			udf_number_v = (PBLong) arg_udf_number_v3[0];
			if ((bool)(udf_number_v > 0))
			{
				level_v = (PBString)@"F";
				service_code_v = a_service_code;
				request_code_v = a_request_code;
				function_code_v = a_function_code;
			}
		}
	}
	// Starting the total at 0 means a field with no definition, or with no numeric values, returns
	// 0.
	li_rtn = new PBInt(0);
	if ((bool)(udf_number_v > 0))
	{
		// S and R levels leave function_code_v empty and use this cursor; F level uses the
		// stricter cursor below. Example: with no service-wide row and a request-level row
		// numbered 12, the level is R, and this branch reads rows with udf_level R and udf_no 12.
		if ((bool)(function_code_v == (PBString)@""))
		{
			// DECLARE  
			// c_udf_values CURSOR FOR  
			//  SELECT sr_req_udf.data_value  
			//  FROM sr_requests, sr_req_udf  
			//  WHERE sr_requests.request_id = sr_req_udf.request_id AND  
			//          sr_requests.service_code = :service_code_v AND  
			//          sr_requests.request_code = :request_code_v AND  
			//          ( sr_requests.function_code = :function_code_v or sr_requests.function_code is null) AND  
			//          sr_req_udf.udf_level = :level_v AND  
			//          sr_req_udf.udf_no = :udf_number_v
			// ;
			c_udf_values = new DBCursor("__DBVARPrefix_c1", new string[]{"   select data_value    from sr_requests,sr_req_udf    where sr_requests.request_id = sr_req_udf.request_id and    sr_requests.service_code = " , " and    sr_requests.request_code = " , " and    (sr_requests.function_code = " , " or sr_requests.function_code is null)and    sr_req_udf.udf_level = " , " and    sr_req_udf.udf_no = " , " "}, new IPBValue[]{service_code_v, request_code_v, function_code_v, level_v, udf_number_v}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, c_udf_values);
			// SQLCode is set to 0 so the loop runs at least one fetch.
			SQLCode = 0;
			while((bool)(SQLCode == 0))
			{
				// FETCH c_udf_values INTO :attribute_v;
				// SQLCode = SQLCA.SQLCode;
				IPBValue[] arg_attribute_v = new IPBValue[]{attribute_v};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_udf_values, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, arg_attribute_v);
				attribute_v = (PBString) arg_attribute_v[0];
				// Any non-zero code, whether end of rows or an error, ends the loop after this
				// pass; the fetched value is only used when the code is 0.
				SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(SQLCode == 0))
				{
					// Non-numeric values are skipped rather than converted. Example: the values 3,
					// abc and 5 give 3 + 5 = 8.
					if ((bool)PBSystemFunctions.IsNumber(attribute_v))
					{
						li_rtn = (PBInt)((PBLong)li_rtn + (PBLong)PBSystemFunctions.Integer((PBAny)attribute_v));
					}
				}
			}
			// Closes the cursor once fetching has stopped, whichever code ended the loop.
			PBSQL.Close(PBSession.CurrentSession.rtthis, c_udf_values);
		}
		else
		{
			// DECLARE  
			// c1 CURSOR FOR  
			//  SELECT sr_req_udf.data_value  
			//  FROM sr_requests, sr_req_udf  
			//  WHERE sr_requests.request_id = sr_req_udf.request_id AND  
			//          sr_requests.service_code = :service_code_v AND  
			//          sr_requests.request_code = :request_code_v AND  
			//          sr_requests.function_code = :function_code_v AND  
			//          sr_req_udf.udf_level = :level_v AND  
			//          sr_req_udf.udf_no = :udf_number_v
			// ;
			c1 = new DBCursor("__DBVARPrefix_c2", new string[]{"   select data_value    from sr_requests,sr_req_udf    where sr_requests.request_id = sr_req_udf.request_id and    sr_requests.service_code = " , " and    sr_requests.request_code = " , " and    sr_requests.function_code = " , " and    sr_req_udf.udf_level = " , " and    sr_req_udf.udf_no = " , " "}, new IPBValue[]{service_code_v, request_code_v, function_code_v, level_v, udf_number_v}, c__traveller.GetCurrentApplication().sqlca);
			// Same fetch-and-sum loop as above, except that rows must match the function code
			// exactly, so rows with a null function_code are not read.
			PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
			SQLCode = 0;
			while((bool)(SQLCode == 0))
			{
				// FETCH c1 INTO :attribute_v;
				// SQLCode = SQLCA.SQLCode;
				IPBValue[] arg_attribute_v1 = new IPBValue[]{attribute_v};
				// Each fetch returns the next data_value into the array slot, which is copied back
				// into attribute_v on the following line.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, arg_attribute_v1);
				attribute_v = (PBString) arg_attribute_v1[0];
				SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(SQLCode == 0))
				{
					if ((bool)PBSystemFunctions.IsNumber(attribute_v))
					{
						// Each numeric value is converted with Integer and added to the running
						// total, as in the first cursor.
						li_rtn = (PBInt)((PBLong)li_rtn + (PBLong)PBSystemFunctions.Integer((PBAny)attribute_v));
					}
				}
			}
			// Closes this cursor after the last fetch, mirroring the first branch.
			PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
		}
	}
	// Replaces a null total with 0 so the caller receives a number.
	if ((bool)PBSystemFunctions.IsNull((PBAny)li_rtn))
	{
		li_rtn = 0;
	}
	return li_rtn;

}

/// <summary>
/// Finds the same three-level definition for any named field and reports it through udf_number and
/// level instead of summing values. The return value is 0 in every case, so success shows only in
/// udf_number and level.
/// </summary>
[PBFunctionAttribute("f_rs_get_event_data", PBModifier.None, PBFunctionType.Function)]
public static PBInt f_rs_get_event_data(PBString udf_name, PBString a_service_code, PBString a_request_code, PBString a_function_code, ref PBLong udf_number, ref PBString level)
{
	PBLong udf_number_v = PBLong.DefaultValue;
	PBString level_v = PBString.DefaultValue;
	PBString udf_name_v = PBString.DefaultValue;
	PBString service_code_v = PBString.DefaultValue, request_code_v = PBString.DefaultValue, function_code_v = PBString.DefaultValue;
	// Unlike the first overload, the field name comes from the caller.
	udf_name_v = udf_name;

	// SELECT sr_serv_udf.udf_no  
	// INTO :udf_number_v  
	// FROM sr_serv_udf  
	// WHERE sr_serv_udf.service_code = :a_service_code AND  
	//          sr_serv_udf.request_code = '*ALL*' AND  
	//          sr_serv_udf.function_code = '*ALL*' AND  
	//          sr_serv_udf.udf_name = :udf_name_v  
	//  ;
	IPBValue[] arg_udf_number_v = new IPBValue[]{udf_number_v};
	// The lookup order matches the first overload: service-wide first, then request-wide, then the
	// exact function.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = " , " and    request_code = '*ALL*' and    function_code = '*ALL*' and    udf_name = " , " "}, new IPBValue[]{a_service_code, udf_name_v}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code, udf_name_v}, arg_udf_number_v, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
	udf_number_v = (PBLong) arg_udf_number_v[0];
	// A positive number stops the search at S level; only a non-positive result goes on to the
	// request-level lookup.
	if ((bool)(udf_number_v > 0))
	{
		level_v = (PBString)@"S";
		service_code_v = a_service_code;
		request_code_v = a_request_code;
		function_code_v = (PBString)@"";
	}
	else
	{
		// SELECT sr_serv_udf.udf_no  
		// INTO :udf_number_v  
		// FROM sr_serv_udf  
		// WHERE sr_serv_udf.service_code = :a_service_code AND  
		//          sr_serv_udf.request_code = :a_request_code AND  
		//          sr_serv_udf.function_code = '*ALL*' AND  
		//          sr_serv_udf.udf_name = :udf_name_v  
		//  ;
		IPBValue[] arg_udf_number_v1 = new IPBValue[]{udf_number_v};
		// Request-level lookup, reached only when the service-wide one gave no positive number.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = " , " and    request_code = " , " and    function_code = '*ALL*' and    udf_name = " , " "}, new IPBValue[]{a_service_code, a_request_code, udf_name_v}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code, a_request_code, udf_name_v}, arg_udf_number_v1, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		udf_number_v = (PBLong) arg_udf_number_v1[0];
		if ((bool)(udf_number_v > 0))
		{
			level_v = (PBString)@"R";
			service_code_v = a_service_code;
			request_code_v = a_request_code;
			function_code_v = (PBString)@"";
		}
		else
		{
			// SELECT sr_serv_udf.udf_no  
			// INTO :udf_number_v  
			// FROM sr_serv_udf  
			// WHERE sr_serv_udf.service_code = :a_service_code AND  
			//          sr_serv_udf.request_code = :a_request_code AND  
			//          sr_serv_udf.function_code = :a_function_code AND  
			//          sr_serv_udf.udf_name = :udf_name_v  
			//  ;
			IPBValue[] arg_udf_number_v2 = new IPBValue[]{udf_number_v};
			// Function-level lookup, the last one tried; its result is used whether or not it is
			// positive.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = " , " and    request_code = " , " and    function_code = " , " and    udf_name = " , " "}, new IPBValue[]{a_service_code, a_request_code, a_function_code, udf_name_v}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code, a_request_code, a_function_code, udf_name_v}, arg_udf_number_v2, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			udf_number_v = (PBLong) arg_udf_number_v2[0];
			if ((bool)(udf_number_v > 0))
			{
				level_v = (PBString)@"F";
				service_code_v = a_service_code;
				request_code_v = a_request_code;
				function_code_v = a_function_code;
			}
		}
	}
	// Both ref parameters are written on every path. When no lookup gave a positive number, level
	// keeps its default value and udf_number carries the result of the final lookup.
	udf_number = udf_number_v;
	level = level_v;
	return new PBInt(0);

}
}
