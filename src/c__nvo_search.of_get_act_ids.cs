/*
 * Turns the action id held in istr_search_string into one entry appended to
 * ist_search_list.search_dets. It reads the action's assignment row from sr_assigned_to, narrowing
 * the lookup by data group, provider, both or neither according to ib_all_data, istr_data_group
 * and ib_provider_ind. It then reads the owning request's codes from sr_requests. Those codes go
 * through f_rs_get_code_desc to build a line naming the task, who it is for and when it was
 * assigned. That line is trimmed, Base64-encoded and appended, and a SQLCode other than 0 from
 * either main lookup ends the method with nothing appended.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[Sybase.PowerBuilder.PBGroup("nvo_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public partial class c__nvo_search : PBNonVisualObject
{
	[PBFunction("of_get_act_ids", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_act_ids()
	{
		// Despite its name, this holds sqlca.SQLCode after each main select, not the finalised
		// indicator, which is read into ls_finalised.
		PBLong ll_finalised = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_level = PBLong.DefaultValue;
		PBString ls_reason_assigned = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_find = PBString.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		PBString ls_responsible_desc = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_finalised = PBString.DefaultValue;
		PBDate ldt_assign_date = PBDate.DefaultValue;
		PBTime lt_assign_time = PBTime.DefaultValue;
		PBDateTime ldt_assign_time = PBDateTime.DefaultValue;
		c__st_rs_code_ret lstr_decode;
		c__search_details lstr_search;

		ls_find = new PBString("Task");
		// The search text is read as the numeric action id; the same variable is reused as the
		// array index in the append step at the end.
		ll_action_id = PBSystemFunctions.Long(istr_search_string);
		// The data-group filter applies only when all-data mode is off and a data group is set;
		// otherwise control falls to the provider-only or unfiltered forms below. The
		// non-short-circuit & evaluates both operands.
		if ((bool)(ib_all_data == new PBBoolean(false) & istr_data_group != 
			new PBString("")))
		{
			// This is the narrowest form: the row must belong to a request of the given provider
			// and to a service/request pair listed for the data group in sr_data_service.
			if ((bool)(ib_provider_ind == new PBBoolean(true)))
			{
				{
					IPBValue[] pBSQLResult = { ls_finalised, ls_reason_assigned
						, ls_responsible_code, ll_request_id, ldt_assign_time};
					IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					DBOutputVarInfo[] lOutputInfo = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
					IPBValue[] pBSQLVariables = { istr_data_group, istr_provider, ll_action_id};
					PBDataType[] pBSQLNull = { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime};
					// The string pieces are joined around the bound variables in order, so
					// istr_data_group, istr_provider and ll_action_id must keep the same order in
					// both variable arrays; results come back in pBSQLResult and are copied out
					// below.
					PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { "select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.resp" +
							"onsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time" +
							"     from sr_assigned_to,sr_requests,sr_data_service" +
							"    where ((sr_assigned_to.request_id = sr_requests.request_id and" +
							" sr_requests.service_code = sr_data_service.service_code and sr" +
							"_requests.request_code = sr_data_service.request_code)" +
							"   and sr_data_service.data_group = ", "    and sr_requests.provider_no = ", "    and sr_assigned_to.action_id = ", ")" }, pBSQLVariables), lOutputInfo), new IPBValue[] { istr_data_group, istr_provider, ll_action_id}, pBSQLResult, pBSQLNull, c__traveller.GetCurrentApplication()
							.sqlca);
					ls_finalised = (PBString)pBSQLResult[0];
					ls_reason_assigned = (PBString)pBSQLResult[1];
					ls_responsible_code = (PBString)pBSQLResult[2];
					ll_request_id = (PBLong)pBSQLResult[3];
					ldt_assign_time = (PBDateTime)pBSQLResult[4];
				}
				// The code is captured straight after this select so that the shared check after
				// the branches tests this statement's outcome.
				ll_finalised = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			else
			{
				{
					// With a data group but no provider, the same three-table join is used without
					// the provider_no condition.
					IPBValue[] pBSQLResult = { ls_finalised, ls_reason_assigned
						, ls_responsible_code, ll_request_id, ldt_assign_time};
					IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					DBOutputVarInfo[] lOutputInfo = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
					IPBValue[] pBSQLVariables = { istr_data_group, ll_action_id};
					PBDataType[] pBSQLNull = { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime};
					PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { "select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.resp" +
							"onsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time" +
							"     from sr_assigned_to,sr_requests,sr_data_service" +
							"    where ((sr_assigned_to.request_id = sr_requests.request_id and" +
							" sr_requests.service_code = sr_data_service.service_code and sr" +
							"_requests.request_code = sr_data_service.request_code)" +
							"   and sr_data_service.data_group = ", "    and sr_assigned_to.action_id = ", ")" }, pBSQLVariables), lOutputInfo), new IPBValue[] { istr_data_group, ll_action_id}, pBSQLResult, pBSQLNull, c__traveller.GetCurrentApplication()
							.sqlca);
					ls_finalised = (PBString)pBSQLResult[0];
					ls_reason_assigned = (PBString)pBSQLResult[1];
					ls_responsible_code = (PBString)pBSQLResult[2];
					ll_request_id = (PBLong)pBSQLResult[3];
					ldt_assign_time = (PBDateTime)pBSQLResult[4];
				}
				ll_finalised = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
		}
		else if ((bool)(ib_provider_ind == new PBBoolean(true)))
		{
			{
				// With a provider but no data-group filter, only sr_requests is joined, and only
				// to test its provider_no.
				IPBValue[] pBSQLResult = { ls_finalised, ls_reason_assigned, ls_responsible_code, ll_request_id, ldt_assign_time};
				IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				DBOutputVarInfo[] lOutputInfo = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
				IPBValue[] pBSQLVariables = { istr_provider, ll_action_id};
				PBDataType[] pBSQLNull = { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime};
				PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { "select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.resp" +
						"onsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time" +
						"     from sr_assigned_to,sr_requests" +
						"    where (sr_assigned_to.request_id = sr_requests.request_id" +
						"    and sr_requests.provider_no = ", "    and sr_assigned_to.action_id = ", ")" }, pBSQLVariables), lOutputInfo), new IPBValue[] { istr_provider, ll_action_id}, pBSQLResult, pBSQLNull, c__traveller.GetCurrentApplication().sqlca);
				ls_finalised = (PBString)pBSQLResult[0];
				ls_reason_assigned = (PBString)pBSQLResult[1];
				ls_responsible_code = (PBString)pBSQLResult[2];
				ll_request_id = (PBLong)pBSQLResult[3];
				ldt_assign_time = (PBDateTime)pBSQLResult[4];
			}
			ll_finalised = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		else
		{
			{
				// With no filter at all, the assignment row is read directly by action_id.
				IPBValue[] pBSQLResult = { ls_finalised, ls_reason_assigned, ls_responsible_code, ll_request_id, ldt_assign_time};
				IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				DBOutputVarInfo[] lOutputInfo = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
				IPBValue[] pBSQLVariables = { ll_action_id};
				PBDataType[] pBSQLNull = { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime};
				PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { "select finalised_ind,reason_assigned,responsible_code,request_id,a" +
						"ssign_time" +
						"     from sr_assigned_to" +
						"    where action_id = ", " " }, pBSQLVariables), lOutputInfo), new IPBValue[] { ll_action_id}, pBSQLResult, pBSQLNull, c__traveller.GetCurrentApplication().sqlca);
				ls_finalised = (PBString)pBSQLResult[0];
				ls_reason_assigned = (PBString)pBSQLResult[1];
				ls_responsible_code = (PBString)pBSQLResult[2];
				ll_request_id = (PBLong)pBSQLResult[3];
				ldt_assign_time = (PBDateTime)pBSQLResult[4];
			}
			ll_finalised = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		// A nonzero code, such as no matching row or a database error, abandons the entry and
		// leaves the list as it was.
		if (ll_finalised != new PBInt(0))
		{
			return;
		}
		{
			// The request id taken from the assignment row locates the service, request and
			// function codes that key the description lookup.
			IPBValue[] pBSQLResult = { ls_service_code, ls_request_code, ls_function_code};
			IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			DBOutputVarInfo[] lOutputInfo = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
			IPBValue[] pBSQLVariables = { ll_request_id};
			PBDataType[] pBSQLNull = { PBDataType.String, PBDataType.String, PBDataType.String};
			PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code" +
					"     from sr_requests" +
					"    where request_id = ", " " }, pBSQLVariables), lOutputInfo), new IPBValue[] { ll_request_id}, pBSQLResult, pBSQLNull, c__traveller.GetCurrentApplication()
					.sqlca);
			ls_service_code = (PBString)pBSQLResult[0];
			ls_request_code = (PBString)pBSQLResult[1];
			ls_function_code = (PBString)pBSQLResult[2];
		}
		ll_finalised = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// As above, a failed request lookup adds nothing.
		if (ll_finalised != new PBInt(0))
		{
			return;
		}
		// key_id is the action id as text, and request_id ties the entry back to its request.
		lstr_search = new c__search_details();
		lstr_search.key_id = PBSystemFunctions.String(ll_action_id);
		lstr_search.result_type = ls_find;
		lstr_search.result_code = new PBString("action");
		lstr_search.request_id = ll_request_id;
		lstr_decode = new c__st_rs_code_ret();
		// Code table 6 decodes the responsible code into the name that follows " for " in the
		// description.
		lstr_decode.s_code_no = new PBInt(6);
		lstr_decode.s_key1 = ls_responsible_code;
		ls_responsible_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_decode);
		// A function code is kept only when it is present and sr_request_fncts marks it for
		// override; otherwise it is passed to the code-32 lookup as an empty key.
		if (PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == 
			new PBString(""))
		{
			ls_function_code = new PBString("");
		}
		else
		{
			// ls_provider_no is reused here to hold oride_ind, preset to "N" before the select.
			ls_provider_no = new PBString("N");
			{
				IPBValue[] pBSQLResult = { ls_provider_no};
				IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				DBOutputVarInfo[] lOutputInfo = new DBOutputVarInfo[] {new DBOutputVarInfo(false)};
				IPBValue[] pBSQLVariables = { ls_service_code, ls_request_code, ls_function_code};
				PBDataType[] pBSQLNull = { PBDataType.String};
				PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] { "select oride_ind" +
						"     from sr_request_fncts" +
						"    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, pBSQLVariables), lOutputInfo), new IPBValue[] {
					ls_service_code, ls_request_code, ls_function_code}, pBSQLResult, pBSQLNull, c__traveller.GetCurrentApplication().sqlca);
				ls_provider_no = (PBString)pBSQLResult[0];
			}
			// A null, empty or "N" override flag all count as no override, so the function code is
			// blanked.
			if (PBSystemFunctions.IsNull(ls_provider_no) | ls_provider_no == new 
				PBString("") | ls_provider_no == new PBString("N"))
			{
				ls_function_code = new PBString("");
			}
		}
		// The same decode structure is reused for code table 32: s_key1 is overwritten with the
		// service code, keys 2 to 4 are set from the request, function and reason, and the result
		// starts the description.
		lstr_decode.s_code_no = new PBInt(32);
		lstr_decode.s_key1 = ls_service_code;
		lstr_decode.s_key2 = ls_request_code;
		lstr_decode.s_key3 = ls_function_code;
		lstr_decode.s_key4 = ls_reason_assigned;
		ls_result = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_decode);
		// For example, decoded text T and responsible name R give "T for R".
		ls_desc = ls_result + new PBString(" for ") + ls_responsible_desc;
		// The assign datetime is split so the date and time can be formatted separately; an assign
		// time of 14:05 gives "02:05 PM" after the date and " @ ".
		ldt_assign_date = PBSystemFunctions.Date(ldt_assign_time);
		lt_assign_time = PBSystemFunctions.Time(ldt_assign_time);
		ls_result = PBSystemFunctions.String(ldt_assign_date, new PBString("dd-mm" +
			"m-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String(lt_assign_time, new PBString(
			"hh:mm AM/PM"));
		ls_desc = ls_desc + new PBString(" on ") + ls_result;
		// ll_level is reused for the description length; text over 100 characters is cut to its
		// first 100, so a 130-character line keeps characters 1 to 100.
		ll_level = PBSystemFunctions.Len(ls_desc);
		if ((bool)(ll_level > (PBLong)new PBInt(100)))
		{
			ls_desc = PBSystemFunctions.Mid(ls_desc, new PBInt(1), new PBInt(100));
		}
		// Encoding comes after the cut, so the 100-character limit applies to the plain text, not
		// to the encoded form.
		lstr_search.description = c__f_encode_base64_string.f_encode_base64_string(
			ls_desc);
		// The new slot is one past the current upper bound, so an empty list gets index 1 and a
		// list of 3 gets index 4.
		ll_action_id = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
		ll_action_id++;
		// Extend grows the array to that index, and a clone of lstr_search is stored there.
		ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_action_id)] = PBSystemFunctions.PBClone(lstr_search);
	}

}
