/*
 * Validates moving an existing service request to a new service, request and function code
 * combination. It returns a message naming the first problem found, or the message unchanged from
 * its start when all checks pass. It reads the request's current codes from sr_requests, then
 * checks the new codes against sr_service_types, sr_request_types and sr_request_fncts, returning
 * at the first failure. The function's override indicator decides whether the count-only and
 * mail-notify settings come from the function row or the request type row, and those settings
 * decide whether a matching sr_req_profile row is required. Along the way it writes
 * istr_email_type, and only on success it sets istr_count_only and istr_finalised together.
 */
using System.Dynamic;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[Sybase.PowerBuilder.PBGroupAttribute("oblelix", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Every query runs on the application's sqlca transaction, so that connection must be open
	/// before this is called; callers treat any non-empty result as a validation failure to show
	/// the user.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_check_input_v5", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString of_check_input_v5(Sybase.PowerBuilder.PBLong a_request_id, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBString comment_text)
	{
        //--------------------  Source Code Begin  --------------------
		
		
		Sybase.PowerBuilder.PBLong       li_row_count=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong       li_row_count1=Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives the need_function column of the request type, not a mail setting, and decides
		// whether a function code is mandatory.
		Sybase.PowerBuilder.PBString     ls_mail_notify=Sybase.PowerBuilder.PBString.DefaultValue;
		// The mail-notify value that wins in the end, taken from the function row or the request
		// type row; it is the one copied into istr_email_type.
		Sybase.PowerBuilder.PBString     ls_mail_notify1=Sybase.PowerBuilder.PBString.DefaultValue;
		// Override indicator: when it is "N", the request type's settings replace the function's
		// settings and the profile check ignores the function code.
		Sybase.PowerBuilder.PBString     ls_oride_ind=Sybase.PowerBuilder.PBString.DefaultValue;
		// The count-only value that wins in the end; "Y" skips the profile check and marks the
		// request as count-only and finalised.
		Sybase.PowerBuilder.PBString     ls_count_only=Sybase.PowerBuilder.PBString.DefaultValue;
		// Temporary count-only value: it first receives the request_code column, and later the
		// function's or request type's count_only.
		Sybase.PowerBuilder.PBString     ls_count_only1=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString     ls_service=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString     ls_request=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString     ls_return_msg=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString     ls_function=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString     new_function=Sybase.PowerBuilder.PBString.DefaultValue;
		// Set to true only after every check has passed.
		Sybase.PowerBuilder.PBBoolean    lb_action_created=Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.IPBValue[]   lv_into;
		
		
		// Stays unchanged on success, so the caller can tell success from failure by whether text
		// was added.
		ls_return_msg = new Sybase.PowerBuilder.PBString("");
		
		lb_action_created = new Sybase.PowerBuilder.PBBoolean(false);
		
		
		
		// PBSQL.Select writes results into this holder array by position, in select-list order, so
		// each value is read back from lv_into after the call instead of from the local variable.
		lv_into = new Sybase.PowerBuilder.IPBValue[] {
				ls_service,ls_request,ls_function};
		// Loads the request's current service, request and function codes so the caller's codes
		// can be compared with them.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
				"select service_code,request_code,function_code     from sr_requests    where request_id = "," "}, new Sybase.PowerBuilder.IPBValue[] {
				a_request_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
				new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				, new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				, new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
				)
				,
			new Sybase.PowerBuilder.IPBValue[] {
				a_request_id}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
				Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_service = (Sybase.PowerBuilder.PBString)lv_into[0];
		ls_request = (Sybase.PowerBuilder.PBString)lv_into[1];
		ls_function = (Sybase.PowerBuilder.PBString)lv_into[2];
		
		// The caller's function code is copied so it can be normalised for the same-assignment
		// test without changing function_code, which the later checks still test for null.
		new_function = function_code;
		
		/*IF & */
		if (((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)new_function)))
		{
			/*THEN */
			new_function = new Sybase.PowerBuilder.PBString("");
		}
		
		// Nulls are turned into empty strings so that the equality test below compares real
		// values; for example, a stored null function and a caller's null function both become ""
		// and so match.
		if (((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_service)))
		{
			/*THEN */
			ls_service = new Sybase.PowerBuilder.PBString("");
		}
		
		if (((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_request)))
		{
			/*THEN */
			ls_request = new Sybase.PowerBuilder.PBString("");
		}
		
		if (((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function)))
		{
			/*THEN */
			ls_function = new Sybase.PowerBuilder.PBString("");
		}
		
		// Rejects an assignment that would leave all three codes unchanged; only the function code
		// from the caller is normalised here.
		if (((bool)(service_code == ls_service && request_code == ls_request && new_function == ls_function)))
		{
			/*THEN */
			ls_return_msg = new Sybase.PowerBuilder.PBString("Cannot Assign to the same SRF");
			return ls_return_msg;
		}
		
		// Service checks come first; a blank service stops here before the lookup.
		if (((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)service_code) || service_code == new Sybase.PowerBuilder.PBString(""))))
		{
			/*THEN */
			ls_return_msg = new Sybase.PowerBuilder.PBString("Please check service");
			return ls_return_msg;
		}
		
		lv_into = new Sybase.PowerBuilder.IPBValue[] {
				li_row_count};
		// Counts matching service types; a zero count means the service code does not exist.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
				"select count (service_code)    from sr_service_types    where service_code = "," "}, new Sybase.PowerBuilder.IPBValue[] {
				service_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
				new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
				)
				,
			new Sybase.PowerBuilder.IPBValue[] {
				service_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
				Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		li_row_count = (Sybase.PowerBuilder.PBLong)lv_into[0];
		
		/*IF & */
		if (((bool)(li_row_count == new Sybase.PowerBuilder.PBInt(0))))
		{
			/*THEN */
			ls_return_msg = new Sybase.PowerBuilder.PBString("Please select a correct Service");
			return ls_return_msg;
		}
		
		// A request code is required whatever the service, so this check runs before any lookup
		// that depends on the request.
		if (((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)request_code) || request_code == new Sybase.PowerBuilder.PBString(""))))
		{
			/*THEN */
			ls_return_msg = new Sybase.PowerBuilder.PBString("Please select a Request");
			return ls_return_msg;
		}
		
		lv_into = new Sybase.PowerBuilder.IPBValue[] {
				ls_count_only1,ls_mail_notify};
		// Reads the request type row; request_code lands in ls_count_only1 and need_function lands
		// in ls_mail_notify.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
				"select request_code,need_function     from sr_request_types    where service_code = ","    and request_code = "," "}, new Sybase.PowerBuilder.IPBValue[] {
				service_code,request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
				new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				, new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
				)
				,
			new Sybase.PowerBuilder.IPBValue[] {
				service_code,request_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
				Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_count_only1 = (Sybase.PowerBuilder.PBString)lv_into[0];
		ls_mail_notify = (Sybase.PowerBuilder.PBString)lv_into[1];
		
		/*IF & */
		if (((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0))))
		{
			/*THEN */
			ls_return_msg = new Sybase.PowerBuilder.PBString("Please select a correct Request");
			return ls_return_msg;
		}
		
		/*IF & */
		if (((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)function_code) || function_code == new Sybase.PowerBuilder.PBString(""))))
		{
			/*THEN */
			if (((bool)(ls_mail_notify == new Sybase.PowerBuilder.PBString("Y"))))
			{
				/*THEN */
				ls_return_msg = new Sybase.PowerBuilder.PBString("Please select a Function");
				return ls_return_msg;
			}
		}
		
		/*IF & */
		if (((bool)(function_code != new Sybase.PowerBuilder.PBString(""))))
		{
			/*THEN */
			lv_into = new Sybase.PowerBuilder.IPBValue[] {
					li_row_count};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"select count (function_code)    from sr_request_fncts    where service_code = ","    and request_code = ",
					"    and function_code = "," "}, new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code,function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
					)
					,
				new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code,function_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			li_row_count = (Sybase.PowerBuilder.PBLong)lv_into[0];
			
			/*IF & */
			if (((bool)(li_row_count == new Sybase.PowerBuilder.PBInt(0))))
			{
				/*THEN */
				ls_return_msg = new Sybase.PowerBuilder.PBString("Please select a correct Function");
				return ls_return_msg;
			}
		}
		
		/*IF & */
		if (((bool)(function_code != new Sybase.PowerBuilder.PBString(""))))
		{
			/*THEN */
			lv_into = new Sybase.PowerBuilder.IPBValue[] {
					ls_oride_ind,ls_count_only1,ls_mail_notify1};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"select oride_ind,count_only,mail_notify     from sr_request_fncts    Where service_code = ","    and request_code = ",
					"    and function_code = "," "}, new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code,function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					, new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					, new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
					)
					,
				new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code,function_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_oride_ind = (Sybase.PowerBuilder.PBString)lv_into[0];
			ls_count_only1 = (Sybase.PowerBuilder.PBString)lv_into[1];
			ls_mail_notify1 = (Sybase.PowerBuilder.PBString)lv_into[2];
		}
		else
		{
			/*ELSE */
			ls_oride_ind = new Sybase.PowerBuilder.PBString("N");
			// With no function, the settings come straight from the request type.
			lv_into = new Sybase.PowerBuilder.IPBValue[] {
					ls_count_only1,ls_mail_notify1};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"select count_only,mail_notify     from sr_request_types    Where service_code = ","    and request_code = "," "}, new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					, new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
					)
					,
				new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_count_only1 = (Sybase.PowerBuilder.PBString)lv_into[0];
			ls_mail_notify1 = (Sybase.PowerBuilder.PBString)lv_into[1];
		}
		
		/*IF & */
		if (((bool)(ls_oride_ind == new Sybase.PowerBuilder.PBString("N"))))
		{
			/*THEN */
			lv_into = new Sybase.PowerBuilder.IPBValue[] {
					ls_count_only,ls_mail_notify1};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"select count_only,mail_notify     from sr_request_types    where service_code = ","    and request_code = "," "}, new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					, new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
					)
					,
				new Sybase.PowerBuilder.IPBValue[] {
					service_code,request_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_count_only = (Sybase.PowerBuilder.PBString)lv_into[0];
			ls_mail_notify1 = (Sybase.PowerBuilder.PBString)lv_into[1];
		}
		else
		{
			/*ELSE */
			ls_count_only = ls_count_only1;
		}
		
		// This is set before the profile check, so it keeps the new value even when validation
		// fails below.
		istr_email_type = ls_mail_notify1;
		
		// A null count_only is treated as "not count-only", so the profile check below still runs.
		if (((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_count_only)))
		{
			/*THEN */
			ls_count_only = new Sybase.PowerBuilder.PBString("");
		}
		
		
		// A request that is not count-only needs at least one action profile before it can be
		// saved.
		if (((bool)(ls_count_only != new Sybase.PowerBuilder.PBString("Y"))))
		{
			/*THEN */
			if (((bool)(ls_oride_ind == new Sybase.PowerBuilder.PBString("N"))))
			{
				lv_into = new Sybase.PowerBuilder.IPBValue[] {
						li_row_count1};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
						"select count (*)    from sr_req_profile    where service_code = ","    and request_code = ","    and function_code = '' "}, new Sybase.PowerBuilder.IPBValue[] {
						service_code,request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
						new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
						)
						,
					new Sybase.PowerBuilder.IPBValue[] {
						service_code,request_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
						Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				li_row_count1 = (Sybase.PowerBuilder.PBLong)lv_into[0];
			}
			else
			{
				lv_into = new Sybase.PowerBuilder.IPBValue[] {
						li_row_count1};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
						"select count (*)    from sr_req_profile    where service_code = ","    and request_code = ",
						"    and function_code = "," "}, new Sybase.PowerBuilder.IPBValue[] {
						service_code,request_code,function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
						new  Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}
						)
						,
					new Sybase.PowerBuilder.IPBValue[] {
						service_code,request_code,function_code}, lv_into, new Sybase.PowerBuilder.PBDataType[] {
						Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				li_row_count1 = (Sybase.PowerBuilder.PBLong)lv_into[0];
			}
			
			/*IF & */
			if (((bool)(li_row_count1 == new Sybase.PowerBuilder.PBInt(0))))
			{
				/*THEN */
				ls_return_msg = new Sybase.PowerBuilder.PBString("A Request must have at least one action before it can be saved. ") + new Sybase.PowerBuilder.PBString("You must either create a manual action or create a profile");
				return ls_return_msg;
			}
		}
		
		/*IF & */
		if (((bool)(ls_count_only == new Sybase.PowerBuilder.PBString("Y"))))
		{
			/*THEN */
			istr_count_only = new Sybase.PowerBuilder.PBString("Y");
			istr_finalised = new Sybase.PowerBuilder.PBString("Y");
		}
		else
		{
			/*ELSE */
			istr_count_only = new Sybase.PowerBuilder.PBString("N");
			istr_finalised = new Sybase.PowerBuilder.PBString("N");
		}
		
		lb_action_created = new Sybase.PowerBuilder.PBBoolean(true);
		
		// Reached only when every check passed, so the message is still unchanged from its start.
		return ls_return_msg;
        //--------------------   Source Code End   --------------------

	}
}
