/*
 * Totals the numbers stored in the "Attendees" user-defined field across service requests. It
 * first finds which udf_no defines that field, trying three levels in turn: the whole service
 * (request and function '*ALL*'), the request code, then the function code. The level found sets
 * the udf_level letter ('S', 'R' or 'F') and the keys used. A cursor then reads every matching
 * data_value, and the numeric ones are summed. If no level yields a positive udf_no, the result is
 * 0.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_event_places",PBGroupType.Function,@"c:\devt\merit\belnenor\velsavik.pbl",null)]
public class c__f_rs_get_event_places : PBFunction_Object
{
	[PBFunction("f_rs_get_event_places",PBModifier.None,PBFunctionType.GlobalFunction)]
	public static PBInt f_rs_get_event_places(PBString a_service_code,PBString a_request_code,PBString a_function_code){
	DBCursor lc_retrieve=null,lc_retrieve2=null;

	PBInt li_count=PBInt.DefaultValue;
	PBLong ll_udf_no=PBLong.DefaultValue;
	PBLong ll_num_vals=PBLong.DefaultValue;
	PBString ls_req=PBString.DefaultValue,ls_data_value=PBString.DefaultValue,ls_serv_code=PBString.DefaultValue,ls_rc=PBString.DefaultValue,ls_fc=PBString.DefaultValue,
	ls_udf_name=PBString.DefaultValue;

	ls_udf_name = new PBString("Attendees");

	// ll_num_vals receives a udf_no, not a count. A value above 0 means the field is defined at
	// that level.
	IPBValue[] pri_11={ll_num_vals};

;;PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = "," and    request_code = '*ALL*' and    function_code = '*ALL*' and    udf_name = "," "},new IPBValue[]{a_service_code,ls_udf_name}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code,ls_udf_name}, pri_11, new PBDataType[]{PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
	ll_num_vals = (PBLong)pri_11[0];
	// The service level takes precedence. The request and function levels are queried only when a
	// broader level found nothing.
	if (ll_num_vals > new PBInt(0))
	{
		ls_req = new PBString("S");
		ls_serv_code = a_service_code;
		ls_rc = a_request_code;
		ls_fc = new PBString("");
	}
	else
	{
	IPBValue[] pri_12={ll_num_vals};

	;;PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = "," and    request_code = "," and    function_code = '*ALL*' and    udf_name = "," "},new IPBValue[]{a_service_code,a_request_code,ls_udf_name}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code,a_request_code,ls_udf_name}, pri_12, new PBDataType[]{PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
		ll_num_vals = (PBLong)pri_12[0];
		if (ll_num_vals > new PBInt(0))
		{
			ls_req = new PBString("R");
			ls_serv_code = a_service_code;
			ls_rc = a_request_code;
			ls_fc = new PBString("");
		}
		else
		{
		IPBValue[] pri_13={ll_num_vals};

		;;PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_no     from sr_serv_udf    where service_code = "," and    request_code = "," and    function_code = "," and    udf_name = "," "},new IPBValue[]{a_service_code,a_request_code,a_function_code,ls_udf_name}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{a_service_code,a_request_code,a_function_code,ls_udf_name}, pri_13, new PBDataType[]{PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
			ll_num_vals = (PBLong)pri_13[0];
			// At the function level the function code is kept so the exact-match cursor below is
			// used.
			if (ll_num_vals > new PBInt(0))
			{
				ls_req = new PBString("F");
				ls_serv_code = a_service_code;
				ls_rc = a_request_code;
				ls_fc = a_function_code;
			}
		}
	}

	li_count = new PBInt(0);

	if(ll_num_vals > new PBInt(0))
	{
		// An empty function code marks the 'S' or 'R' levels. Cursor c1 accepts requests whose
		// function_code equals '' or is null, while still filtering on service and request code.
		if(ls_fc == new PBString(""))
		{
		lc_retrieve = new DBCursor("__DBVARPrefix_c1",new string[]{"   select data_value    from sr_requests,sr_req_udf    where sr_requests.request_id = sr_req_udf.request_id and    sr_requests.service_code = "," and    sr_requests.request_code = "," and    (sr_requests.function_code = "," or sr_requests.function_code is null)and    sr_req_udf.udf_level = "," and    sr_req_udf.udf_no = "," "},new IPBValue[]{ls_serv_code,ls_rc,ls_fc,ls_req,ll_num_vals},c__traveller.GetCurrentApplication().sqlca);
		if(lc_retrieve == null)
		{
			lc_retrieve = new DBCursor("__DBVARPrefix_c1",new string[]{"   select data_value    from sr_requests,sr_req_udf    where sr_requests.request_id = sr_req_udf.request_id and    sr_requests.service_code = "," and    sr_requests.request_code = "," and    (sr_requests.function_code = "," or sr_requests.function_code is null)and    sr_req_udf.udf_level = "," and    sr_req_udf.udf_no = "," "},new IPBValue[]{ls_serv_code,ls_rc,ls_fc,ls_req,ll_num_vals},c__traveller.GetCurrentApplication().sqlca);
		}
	PBSQL.Open(PBSession.CurrentSession.rtthis, lc_retrieve);
	ll_udf_no = new PBInt(0);

	// ll_udf_no is reused to hold SQLCode. The loop runs while fetches return 0, and ends on 100
	// (no more rows) or on an error.
	while(ll_udf_no == new PBInt(0))
	{
	IPBValue[] pri_14={ls_data_value};

	;;PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_retrieve, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)},DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, pri_14);
	ls_data_value = (PBString)pri_14[0];
	ll_udf_no = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	if(ll_udf_no == new PBInt(0))
	{
	// Values that are not numeric are skipped rather than failing the total. Example: values "3",
	// "x" and "4" give 7.
	if(PBSystemFunctions.IsNumber(ls_data_value) == true)
	{
	li_count = (PBInt)((PBLong) li_count + (PBLong) PBSystemFunctions.Integer(ls_data_value));
	}
	}
	}
	PBSQL.Close(PBSession.CurrentSession.rtthis, lc_retrieve);
	}
	else
	{
	// The 'F' level matches function_code exactly, so requests with a null function code are not
	// counted.
	lc_retrieve2 = new DBCursor("__DBVARPrefix_c2",new string[]{"   select data_value    from sr_requests,sr_req_udf    where sr_requests.request_id = sr_req_udf.request_id and    sr_requests.service_code = "," and    sr_requests.request_code = "," and    sr_requests.function_code = "," and    sr_req_udf.udf_level = "," and    sr_req_udf.udf_no = "," "},new IPBValue[]{ls_serv_code,ls_rc,ls_fc,ls_req,ll_num_vals},c__traveller.GetCurrentApplication().sqlca);
	if(lc_retrieve2 == null)
	{
		lc_retrieve2 = new DBCursor("__DBVARPrefix_c2",new string[]{"   select data_value    from sr_requests,sr_req_udf    where sr_requests.request_id = sr_req_udf.request_id and    sr_requests.service_code = "," and    sr_requests.request_code = "," and    sr_requests.function_code = "," and    sr_req_udf.udf_level = "," and    sr_req_udf.udf_no = "," "},new IPBValue[]{ls_serv_code,ls_rc,ls_fc,ls_req,ll_num_vals},c__traveller.GetCurrentApplication().sqlca);
	}
PBSQL.Open(PBSession.CurrentSession.rtthis, lc_retrieve2);
	ll_udf_no = new PBInt(0);
	while(ll_udf_no == new PBInt(0))
	{
	IPBValue[] pri_15={ls_data_value};

	;;PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_retrieve2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)},DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, pri_15);
	ls_data_value = (PBString)pri_15[0];
	ll_udf_no = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	if(ll_udf_no == new PBInt(0))
	{
	if(PBSystemFunctions.IsNumber(ls_data_value) == true)
	{
	li_count = (PBInt)((PBLong) li_count + (PBLong) PBSystemFunctions.Integer(ls_data_value));
	}
	}
	}
	PBSQL.Close(PBSession.CurrentSession.rtthis, lc_retrieve2);
	}
	}

	// The count is never returned as null: a null total is replaced with 0.
	if(PBSystemFunctions.IsNull(li_count))
	{
	li_count = new PBInt(0);
	}

	return li_count;
}






	public c__f_rs_get_event_places(){}


}
