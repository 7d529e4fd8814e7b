/*
 * Works out a count indicator for a service request, returning a string that is never null or
 * empty. When a function code is given and its row in sr_request_fncts has oride_ind "Y", that
 * row's count_ind wins. Otherwise the function falls back to count_ind in sr_request_types for the
 * service and request.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_chk_book_ind", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_book_ind : PBFunction_Object
{

[PBFunctionAttribute("f_rs_chk_book_ind", 0, PBFunctionType.GlobalFunction)]
public static PBString  f_rs_chk_book_ind(PBString a_service, PBString a_request, PBString a_function)
{
	PBString lstr_oride_ind=PBString.DefaultValue;
	PBString lstr_count_ind=PBString.DefaultValue;
	PBString lstr_ret_count_ind=PBString.DefaultValue;
	IPBValue[] l_outputs;
	// A null or empty function code skips the function-level lookup and forces the fallback path
	// by treating the override flag as "N".
	if ((bool)(PBSystemFunctions.IsNull((PBAny)a_function) | a_function == new PBString("")))
	{
		lstr_oride_ind = new PBString("N");
	}
	else
	{
		l_outputs = new IPBValue[2]{ lstr_oride_ind,lstr_count_ind};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[4]{
		    "select oride_ind,count_ind" + 
		    "     from sr_request_fncts" + 
		    "    where service_code = ",
		    "    and request_code = ",
		    "    and function_code = ",
		    " "}, new IPBValue[3]{ a_service,a_request,a_function}), new DBOutputVarInfo[2]{ new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),
		    new IPBValue[3]{ a_service,a_request,a_function}, l_outputs, new PBDataType[2]{ PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		lstr_oride_ind = (PBString)l_outputs[0];
		lstr_count_ind = (PBString)l_outputs[1];
		// A null override flag is treated as "N", so the request-type value is used.
		if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_oride_ind))
		{
			lstr_oride_ind = new PBString("N");
		}
	}
	// Only the exact string "Y" selects the function-level value; "N", "y" or any other text falls
	// through to the request-type query.
	if ((bool)(lstr_oride_ind == new PBString("Y")))
	{
		lstr_ret_count_ind = lstr_count_ind;
	}
	else
	{
		l_outputs = new IPBValue[1]{ lstr_ret_count_ind};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[3]{
		    "select count_ind" + 
		    "     from sr_request_types" + 
		    "    where service_code = ",
		    "    and request_code = ",
		    " "}, new IPBValue[2]{ a_service,a_request}), new DBOutputVarInfo[1]{ new DBOutputVarInfo(false)}),
		    new IPBValue[2]{ a_service,a_request}, l_outputs, new PBDataType[1]{ PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		lstr_ret_count_ind = (PBString)l_outputs[0];
	}
	// This also covers an override row whose count_ind is empty. With oride_ind "Y" and count_ind
	// "", the function returns "N" rather than trying the request-type value.
	if ((bool)(PBSystemFunctions.IsNull((PBAny)lstr_ret_count_ind) | lstr_ret_count_ind == new PBString("")))
	{
		lstr_ret_count_ind = new PBString("N");
	}
	return lstr_ret_count_ind;
}

public c__f_rs_chk_book_ind()
{
}
}
