/*
 * Builds one display string that lists the user-defined fields set up for a request, each paired
 * with the value stored against that request. It first looks up the request's service, request and
 * function codes. It then reads active field definitions from sr_serv_udf at three levels:
 * service-wide, service plus request, and service plus request plus function. Every row from these
 * reads is appended to a set of parallel arrays under one running row counter. A second pass
 * fetches the stored value from sr_req_udf for each plain field, and a last pass joins the
 * name=value pairs with commas.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Ties this class to the function f_rs_get_req_udf in its PowerBuilder library group; the class
/// holds nothing but that static function.
/// </summary>
[PBGroup("f_rs_get_req_udf", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_req_udf : PBFunction_Object
{
	//User-Defined functions
	#region f_rs_get_req_udf

	[PBFunction("f_rs_get_req_udf", PBModifier.None, PBFunctionType.Function)]
	public static PBString f_rs_get_req_udf(PBLong request_id)
	{
		PBBoolean validrequest = PBBoolean.DefaultValue;
		PBLong i = PBLong.DefaultValue;
		// Running count of field rows. It is never reset between the three cursors, so service,
		// request and function rows are numbered one after another in the same arrays.
		PBLong rowcount = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong fieldsize = PBLong.DefaultValue;
		PBLong x = PBLong.DefaultValue;
		PBInt udfno = PBInt.DefaultValue;
		PBInt orderno = PBInt.DefaultValue;
		PBInt dependon = PBInt.DefaultValue;
		PBString ls_servcode = PBString.DefaultValue;
		PBString ls_reqcode = PBString.DefaultValue;
		PBString ls_fncode = PBString.DefaultValue;
		PBString ls_heading = PBString.DefaultValue;
		PBString ls_countind = PBString.DefaultValue;
		PBString ls_orideind = PBString.DefaultValue;
		PBString udfname = PBString.DefaultValue;
		PBString udftype = PBString.DefaultValue;
		PBString mandind = PBString.DefaultValue;
		PBString ls_datavalue = PBString.DefaultValue;
		PBString udf_string = PBString.DefaultValue;
		PBString ls_opcode = PBString.DefaultValue;
		PBString ls_udfvalue = PBString.DefaultValue;
		PBString ls_lktype = PBString.DefaultValue;
		// Parallel arrays: position n in each array describes the n-th field row read. Every write
		// for a row must use the same rowcount index, or the later lookup and join passes will
		// pair values with the wrong field.
		PBUnboundedLongArray xorder = new PBUnboundedLongArray();
		PBUnboundedLongArray udfnoarr = new PBUnboundedLongArray();
		PBUnboundedLongArray download = new PBUnboundedLongArray();
		PBUnboundedLongArray depend = new PBUnboundedLongArray();
		PBUnboundedLongArray data_value = new PBUnboundedLongArray();
		PBUnboundedLongArray fieldsizearr = new PBUnboundedLongArray();
		PBUnboundedStringArray req = new PBUnboundedStringArray();
		PBUnboundedStringArray type = new PBUnboundedStringArray();
		PBUnboundedStringArray data = new PBUnboundedStringArray();
		PBUnboundedStringArray datastr = new PBUnboundedStringArray();
		PBUnboundedStringArray level = new PBUnboundedStringArray();
		PBUnboundedStringArray count = new PBUnboundedStringArray();
		PBUnboundedStringArray display = new PBUnboundedStringArray();
		PBUnboundedStringArray opcode = new PBUnboundedStringArray();
		PBUnboundedStringArray shortname = new PBUnboundedStringArray();
		PBUnboundedStringArray lookit = new PBUnboundedStringArray();
		PBUnboundedStringArray mand = new PBUnboundedStringArray();
		PBUnboundedStringArray qual = new PBUnboundedStringArray();
		PBString v_service = PBString.DefaultValue;
		// The three cursors are opened and closed one after another, never overlapping.
		DBCursor serv_udf = null;
		DBCursor serv_udf1 = null;
		DBCursor serv_udf2 = null;
		
		// Get list of udfs - used to display required UDFs for a service/request/function in Enquiry
		
		IPBValue[] pblvsa_3 = new IPBValue[]{ls_servcode, ls_reqcode, ls_fncode};
		// Reads the three codes for request_id. The values come back through the pblvsa_3 slots,
		// not the locals, which is why they are copied out right after the call.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "},
			new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, pblvsa_3, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}
		, c__traveller.GetCurrentApplication().sqlca);
		ls_servcode = (PBString)pblvsa_3[0];
		ls_reqcode = (PBString)pblvsa_3[1];
		ls_fncode = (PBString)pblvsa_3[2];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Null codes become empty strings, so the comparisons and cursor parameters below always
		// receive a string.
		if((bool)PBSystemFunctions.IsNull(ls_servcode))
		{
			ls_servcode = new PBString("");
		}
		if((bool)PBSystemFunctions.IsNull(ls_reqcode))
		{
			ls_reqcode = new PBString("");
		}
		if((bool)PBSystemFunctions.IsNull(ls_fncode))
		{
			ls_fncode = new PBString("");
		}
		// An empty function code means the request has no function. In that case the count
		// indicator comes from the request type, and validrequest is false.
		if((bool)(PBSystemFunctions.IsNull(ls_fncode) | ls_fncode == new PBString("")))
		{
			validrequest = new PBBoolean(false);
			IPBValue[] pblvsa_4 = new IPBValue[]{ls_countind};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count_ind     from sr_request_types    Where service_code = ",
				"    and request_code = ",
				" "}, new IPBValue[]{ls_servcode, ls_reqcode}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_servcode, ls_reqcode}, pblvsa_4, new PBDataType[]{PBDataType.String}
			, c__traveller.GetCurrentApplication().sqlca);
			ls_countind = (PBString)pblvsa_4[0];
		}
		else
		{
			// When there is a function code, the override and count indicators come from the
			// request-function row instead.
			IPBValue[] pblvsa_5 = new IPBValue[]{ls_orideind, ls_countind};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind,count_ind     from sr_request_fncts    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				" "}, new IPBValue[]{ls_servcode, ls_reqcode, ls_fncode}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_servcode, ls_reqcode, ls_fncode}, pblvsa_5, new PBDataType[]{PBDataType.String, PBDataType.String}
			, c__traveller.GetCurrentApplication().sqlca);
			ls_orideind = (PBString)pblvsa_5[0];
			ls_countind = (PBString)pblvsa_5[1];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A null override is read as "N", so validrequest is true only when oride_ind is
			// exactly "Y".
			if((bool)PBSystemFunctions.IsNull(ls_orideind))
			{
				ls_orideind = new PBString("N");
			}
			if((bool)(ls_orideind == new PBString("Y")))
			{
				validrequest = new PBBoolean(true);
			}
			else
			{
				validrequest = new PBBoolean(false);
			}
		}
		// A missing or empty count indicator defaults to "N", whichever branch set it.
		if((bool)(PBSystemFunctions.IsNull(ls_countind) | ls_countind == new PBString("")))
		{
			ls_countind = new PBString("N");
		}
		// Get all udfs
		ls_heading = new PBString("--------------------------------------------------");
		//Decalare UDF Cursor
		serv_udf = new DBCursor("__DBVARPrefix_c1", new string[]{"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code, " +
			"  udf_value,look_type,field_size " +
			"   from sr_serv_udf " +
			"   where service_code = ",
			"    and request_code = '*ALL*'" +
			"    and function_code = '*ALL*'" +
			"    and active_ind = 'Y'" +
			"    and act_level_ind = 'N'" +
			"    order by order_no asc ",
		},
		new IPBValue[]{ls_servcode}, c__traveller.GetCurrentApplication().sqlca);
		// Service-wide fields: request and function codes are both '*ALL*', and rows come back
		// sorted by order_no.
		PBSQL.Open(PBSession.CurrentSession.rtthis, serv_udf);
		// Seeded to 0 so the fetch loop runs at least once. From then on, only the fetch result
		// controls the loop.
		ll_sqlcode = (PBLong)new PBInt(0);
		
		while((bool)(ll_sqlcode == (PBLong)new PBInt(0))){
		IPBValue[] pblvsa_6 = new IPBValue[]{udfno, orderno, udfname, udftype, mandind, dependon, ls_opcode, ls_udfvalue, ls_lktype, fieldsize};
		// Fetches the ten selected columns into pblvsa_6, in select order, using the Long/String
		// types listed.
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, serv_udf, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, pblvsa_6)
		;
		// Copies the fetched slots back into the locals, since the fetch fills the array and not
		// the variables.
		udfno = (PBInt)pblvsa_6[0];
		orderno = (PBInt)pblvsa_6[1];
		udfname = (PBString)pblvsa_6[2];
		udftype = (PBString)pblvsa_6[3];
		mandind = (PBString)pblvsa_6[4];
		dependon = (PBInt)pblvsa_6[5];
		ls_opcode = (PBString)pblvsa_6[6];
		ls_udfvalue = (PBString)pblvsa_6[7];
		ls_lktype = (PBString)pblvsa_6[8];
		fieldsize = (PBLong)pblvsa_6[9];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Leaves before rowcount grows, so a fetch that returns no row or fails adds no entry to
		// the arrays.
		if(!(bool)(ll_sqlcode == (PBLong)new PBInt(0)))
		{
				break;
		}
		rowcount++;
		// Each array is indexed through its own Extend call with the new rowcount, which keeps
		// every array aligned at the same position.
		udfnoarr[udfnoarr.Extend((int)rowcount)] = (PBLong)udfno;
		xorder[xorder.Extend((int)rowcount)] = (PBLong)orderno;
		type[type.Extend((int)rowcount)] = udftype;
		lookit[lookit.Extend((int)rowcount)] = ls_lktype;
		fieldsizearr[fieldsizearr.Extend((int)rowcount)] = fieldsize;
		count[count.Extend((int)rowcount)] = new PBString("N");
		// Level "S" marks a service-wide row. The later cursors use "R" and "F", and the level is
		// part of the key used to find the stored value.
		level[level.Extend((int)rowcount)] = new PBString("S");
		download[download.Extend((int)rowcount)] = (PBLong)new PBInt(0);
		data_value[data_value.Extend((int)rowcount)] = (PBLong)new PBInt(0);
		display[display.Extend((int)rowcount)] = new PBString("N");
		// A null depend_on is treated as 0, meaning no dependency.
		if((bool)PBSystemFunctions.IsNull(dependon))
		{
			dependon = new PBInt(0);
		}
		depend[depend.Extend((int)rowcount)] = (PBLong)dependon;
		// The mand flag is "Y" only for fields with no dependency. Heading rows below overwrite it
		// with "N".
		if((bool)(dependon == new PBInt(0)))
		{
			mand[mand.Extend((int)rowcount)] = new PBString("Y");
		}
		else
		{
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		// Type C is a section heading. Its value is three 50-dash headings joined into a 150-dash
		// line, and its name is kept untrimmed as the label.
		if((bool)(udftype == new PBString("C")))
		{
			data[data.Extend((int)rowcount)] = udfname;
			datastr[datastr.Extend((int)rowcount)] = ls_heading + ls_heading + ls_heading;
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		else
		{
			// Type E shows its name wrapped in asterisks; for example, "Meals" becomes "
			// ********Meals********    ".
			if((bool)(udftype == new PBString("E")))
			{
				data[data.Extend((int)rowcount)] = udfname;
				datastr[datastr.Extend((int)rowcount)] = new PBString("    ********") + udfname + new PBString("********    ");
				mand[mand.Extend((int)rowcount)] = new PBString("N");
			}
			else
			{
				// Any other type is a plain field. The label gets a colon and trailing spaces, and
				// the empty value marks the row for the value lookup pass.
				data[data.Extend((int)rowcount)] = udfname + new PBString(":      ");
				datastr[datastr.Extend((int)rowcount)] = new PBString("");
			}
		}
		// Check for nulls
		if((bool)(PBSystemFunctions.IsNull(mandind) | mandind == new PBString("")))
		{
			mandind = new PBString("N");
		}
		req[req.Extend((int)rowcount)] = mandind;
		opcode[opcode.Extend((int)rowcount)] = ls_opcode;
		shortname[shortname.Extend((int)rowcount)] = ls_udfvalue;
		// qual starts empty for every row.
		qual[qual.Extend((int)rowcount)] = new PBString("");
		}
		// Closed here before the next cursor opens, so only one cursor is in use at a time.
		PBSQL.Close(PBSession.CurrentSession.rtthis, serv_udf);
		// Get UDFS for this service/request combination
		//Decalare UDF Cursor
		serv_udf1 = new DBCursor("__DBVARPrefix_c2", new string[]{"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code, " +
			"  udf_value,look_type,field_size " +
			"   from sr_serv_udf " +
			"   where service_code = ",
			"    and request_code = ",
			"    and function_code = '*ALL*'" +
			"    and active_ind = 'Y'" +
			"    and act_level_ind = 'N'" +
			"    order by order_no asc ",
		},
		new IPBValue[]{ls_servcode, ls_reqcode}, c__traveller.GetCurrentApplication().sqlca);
		// Request-level fields match this request code while the function code stays '*ALL*'.
		PBSQL.Open(PBSession.CurrentSession.rtthis, serv_udf1);
		// Reset needed because the previous loop ended with a non-zero code and would otherwise
		// skip this loop entirely.
		ll_sqlcode = (PBLong)new PBInt(0);
		
		while((bool)(ll_sqlcode == (PBLong)new PBInt(0))){
		IPBValue[] pblvsa_7 = new IPBValue[]{udfno, orderno, udfname, udftype, mandind, dependon, ls_opcode, ls_udfvalue, ls_lktype, fieldsize};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, serv_udf1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, pblvsa_7)
		;
		udfno = (PBInt)pblvsa_7[0];
		orderno = (PBInt)pblvsa_7[1];
		udfname = (PBString)pblvsa_7[2];
		udftype = (PBString)pblvsa_7[3];
		mandind = (PBString)pblvsa_7[4];
		dependon = (PBInt)pblvsa_7[5];
		ls_opcode = (PBString)pblvsa_7[6];
		ls_udfvalue = (PBString)pblvsa_7[7];
		ls_lktype = (PBString)pblvsa_7[8];
		fieldsize = (PBLong)pblvsa_7[9];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if(!(bool)(ll_sqlcode == (PBLong)new PBInt(0)))
		{
				break;
		}
		rowcount++;
		udfnoarr[udfnoarr.Extend((int)rowcount)] = (PBLong)udfno;
		xorder[xorder.Extend((int)rowcount)] = (PBLong)orderno;
		type[type.Extend((int)rowcount)] = udftype;
		lookit[lookit.Extend((int)rowcount)] = ls_lktype;
		fieldsizearr[fieldsizearr.Extend((int)rowcount)] = fieldsize;
		count[count.Extend((int)rowcount)] = new PBString("N");
		// Level "R" marks rows read at request level.
		level[level.Extend((int)rowcount)] = new PBString("R");
		download[download.Extend((int)rowcount)] = (PBLong)new PBInt(0);
		data_value[data_value.Extend((int)rowcount)] = (PBLong)new PBInt(0);
		display[display.Extend((int)rowcount)] = new PBString("N");
		if((bool)PBSystemFunctions.IsNull(dependon))
		{
			dependon = new PBInt(0);
		}
		depend[depend.Extend((int)rowcount)] = (PBLong)dependon;
		if((bool)(dependon == new PBInt(0)))
		{
			mand[mand.Extend((int)rowcount)] = new PBString("Y");
		}
		else
		{
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		if((bool)(udftype == new PBString("C")))
		{
			data[data.Extend((int)rowcount)] = udfname;
			datastr[datastr.Extend((int)rowcount)] = ls_heading + ls_heading + ls_heading;
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		else
		{
			if((bool)(udftype == new PBString("E")))
			{
				data[data.Extend((int)rowcount)] = udfname;
				datastr[datastr.Extend((int)rowcount)] = new PBString("    ********") + udfname + new PBString("********    ");
				mand[mand.Extend((int)rowcount)] = new PBString("N");
			}
			else
			{
				data[data.Extend((int)rowcount)] = udfname + new PBString(":      ");
				datastr[datastr.Extend((int)rowcount)] = new PBString("");
			}
		}
		// Force modifications for enquiry attendees and transport
		if((bool)(v_service == new PBString("E") & udfname == new PBString("Attendees")))
		{
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		if((bool)(v_service == new PBString("E") & udfname == new PBString("Transport")))
		{
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		// Check for nulls
		if((bool)(PBSystemFunctions.IsNull(mandind) | mandind == new PBString("")))
		{
			mandind = new PBString("N");
		}
		req[req.Extend((int)rowcount)] = mandind;
		opcode[opcode.Extend((int)rowcount)] = ls_opcode;
		shortname[shortname.Extend((int)rowcount)] = ls_udfvalue;
		qual[qual.Extend((int)rowcount)] = new PBString("");
		}
		// Request-level cursor closed before the function-level one opens.
		PBSQL.Close(PBSession.CurrentSession.rtthis, serv_udf1);
		// Now get all udfs for function code
		//Declare UDF Cursor
		serv_udf2 = new DBCursor("__DBVARPrefix_c3", new string[]{"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code, " +
			"  udf_value,look_type,field_size " +
			"   from sr_serv_udf " +
			"   where service_code = ",
			"    and request_code = ",
			"    and function_code = ",
			"    and active_ind = 'Y'" +
			"    and act_level_ind = 'N'" +
			"    order by order_no asc ",
		},
		new IPBValue[]{ls_servcode, ls_reqcode, ls_fncode}, c__traveller.GetCurrentApplication().sqlca);
		// Function-level fields need all three codes to match. When the function code is empty,
		// this cursor only returns rows stored with an empty function code.
		PBSQL.Open(PBSession.CurrentSession.rtthis, serv_udf2);
		// Reset again so the third loop is entered.
		ll_sqlcode = (PBLong)new PBInt(0);
		
		while((bool)(ll_sqlcode == (PBLong)new PBInt(0))){
		IPBValue[] pblvsa_8 = new IPBValue[]{udfno, orderno, udfname, udftype, mandind, dependon, ls_opcode, ls_udfvalue, ls_lktype, fieldsize};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, serv_udf2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, pblvsa_8)
		;
		udfno = (PBInt)pblvsa_8[0];
		orderno = (PBInt)pblvsa_8[1];
		udfname = (PBString)pblvsa_8[2];
		udftype = (PBString)pblvsa_8[3];
		mandind = (PBString)pblvsa_8[4];
		dependon = (PBInt)pblvsa_8[5];
		ls_opcode = (PBString)pblvsa_8[6];
		ls_udfvalue = (PBString)pblvsa_8[7];
		ls_lktype = (PBString)pblvsa_8[8];
		fieldsize = (PBLong)pblvsa_8[9];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if(!(bool)(ll_sqlcode == (PBLong)new PBInt(0)))
		{
				break;
		}
		rowcount++;
		udfnoarr[udfnoarr.Extend((int)rowcount)] = (PBLong)udfno;
		xorder[xorder.Extend((int)rowcount)] = (PBLong)orderno;
		type[type.Extend((int)rowcount)] = udftype;
		lookit[lookit.Extend((int)rowcount)] = ls_lktype;
		fieldsizearr[fieldsizearr.Extend((int)rowcount)] = fieldsize;
		count[count.Extend((int)rowcount)] = new PBString("N");
		// Level "F" marks rows read at function level.
		level[level.Extend((int)rowcount)] = new PBString("F");
		download[download.Extend((int)rowcount)] = (PBLong)new PBInt(0);
		data_value[data_value.Extend((int)rowcount)] = (PBLong)new PBInt(0);
		display[display.Extend((int)rowcount)] = new PBString("N");
		if((bool)PBSystemFunctions.IsNull(dependon))
		{
			dependon = new PBInt(0);
		}
		depend[depend.Extend((int)rowcount)] = (PBLong)dependon;
		if((bool)(dependon == new PBInt(0)))
		{
			mand[mand.Extend((int)rowcount)] = new PBString("Y");
		}
		else
		{
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		if((bool)(udftype == new PBString("C")))
		{
			data[data.Extend((int)rowcount)] = udfname;
			datastr[datastr.Extend((int)rowcount)] = ls_heading + ls_heading + ls_heading;
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		else
		{
			if((bool)(udftype == new PBString("E")))
			{
				data[data.Extend((int)rowcount)] = udfname;
				datastr[datastr.Extend((int)rowcount)] = new PBString("    ********") + udfname + new PBString("********    ");
				mand[mand.Extend((int)rowcount)] = new PBString("N");
			}
			else
			{
				data[data.Extend((int)rowcount)] = udfname + new PBString(":      ");
				datastr[datastr.Extend((int)rowcount)] = new PBString("");
			}
		}
		// Force modifications for enquiry attendees and transport
		if((bool)(v_service == new PBString("E") & udfname == new PBString("Attendees")))
		{
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		if((bool)(v_service == new PBString("E") & udfname == new PBString("Transport")))
		{
			mand[mand.Extend((int)rowcount)] = new PBString("N");
		}
		// Check for nulls
		if((bool)(PBSystemFunctions.IsNull(mandind) | mandind == new PBString("")))
		{
			mandind = new PBString("N");
		}
		req[req.Extend((int)rowcount)] = mandind;
		opcode[opcode.Extend((int)rowcount)] = ls_opcode;
		shortname[shortname.Extend((int)rowcount)] = ls_udfvalue;
		qual[qual.Extend((int)rowcount)] = new PBString("");
		}
		// All three levels are now in the arrays, so rowcount is the total number of rows to look
		// up and join.
		PBSQL.Close(PBSession.CurrentSession.rtthis, serv_udf2);
		// Finished getting all udfs.
		// Now get data for each udf which has been set.
		i = (PBLong)new PBInt(1);
		// Walks rows 1 to rowcount. When no fields were found, rowcount is 0 and this loop does
		// nothing.
		while((bool)(i <= rowcount))
		{
			// Only plain fields are looked up, because headings already hold fixed text. Every row
			// was given display "N" above, so only the datastr test decides which rows are looked
			// up.
			if((bool)((PBString)datastr[i] == new PBString("") & (PBString)display[i] == new PBString("N")))
			{
				IPBValue[] pblvsa_9 = new IPBValue[]{ls_datavalue};
				// Finds the stored value by request, order number, field number, level and type,
				// so the same field number at different levels is kept apart.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select data_value     from sr_req_udf    where request_id = ",
					" and    order_no = ",
					" and    udf_no = ",
					" and    udf_level = ",
					" and    udf_type = ",
					" ",
				}, new IPBValue[]{request_id, (PBLong)xorder[xorder.Extend((int)i)], (PBLong)udfnoarr[udfnoarr.Extend((int)i)], (PBString)level[level.Extend((int)i)], (PBString)type[type.Extend((int)i)]}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{request_id, (PBLong)xorder[xorder.Extend((int)i)], (PBLong)udfnoarr[udfnoarr.Extend((int)i)], (PBString)level[level.Extend((int)i)], (PBString)type[type.Extend((int)i)]}, pblvsa_9, new PBDataType[]{PBDataType.String}
				, c__traveller.GetCurrentApplication().sqlca);
				ls_datavalue = (PBString)pblvsa_9[0];
				// The value is taken only when the select succeeds. When there is no match, the
				// row keeps its empty value and still appears in the output as "name=".
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					// A null stored value shows as an empty string.
					if((bool)PBSystemFunctions.IsNull(ls_datavalue))
					{
						ls_datavalue = new PBString("");
					}
					datastr[datastr.Extend((int)i)] = ls_datavalue;
				}
			}
			// Moves to the next row until all rowcount rows are done.
			i += (PBLong)1;
		}
		// Join pass in row order: service rows first, then request rows, then function rows. Trim
		// removes the padding from labels.
		x = (PBLong)new PBInt(1);
		while((bool)(x <= rowcount))
		{
			// The first pair is written without a separator and later pairs are prefixed with ",
			// ". For example, a plain field "Room:      " with value 12 followed by a heading
			// "Extras" gives "Room:=12, Extras=" followed by 150 dashes.
			if((bool)(udf_string == new PBString("")))
			{
				udf_string += PBSystemFunctions.Trim((PBString)data[x]) + new PBString("=") + (PBString)datastr[x];
			}
			else
			{
				udf_string += new PBString(", ") + PBSystemFunctions.Trim((PBString)data[x]) + new PBString("=") + (PBString)datastr[x];
			}
			x += (PBLong)1;
		}
		// When no rows were found, the string is returned exactly as it was declared, with nothing
		// appended.
		return udf_string;
	}
	#endregion
	
	public c__f_rs_get_req_udf() { }
}
