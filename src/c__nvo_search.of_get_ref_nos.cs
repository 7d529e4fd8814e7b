/*
 * Finds service requests whose reference number starts with the search text and appends one
 * description entry per request to ist_search_list.search_dets. First, one of four cursors
 * collects distinct request ids, stopping at il_limit. The cursor is chosen by whether a
 * data-group filter applies (ib_all_data false and istr_data_group non-empty) and whether
 * ib_provider_ind restricts to istr_provider. Second, each id's row is read back and turned into
 * text: code descriptions, request date and time, and reference number, cut to 100 characters and
 * base64-encoded. The list is only appended to, so entries from earlier calls stay.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
	[PBFunction("of_get_ref_nos", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_ref_nos() {
		var ll_count = PBLong.DefaultValue;
		var ll_request_id = PBLong.DefaultValue;
		var i = PBLong.DefaultValue;
		var ll_ref_count = PBLong.DefaultValue;
		var lla_request_ids = new PBUnboundedLongArray();
		var ll_max = PBLong.DefaultValue;
		var ls_result = PBString.DefaultValue;
		var ls_finalised = PBString.DefaultValue;
		var ls_service = PBString.DefaultValue;
		var ls_request = PBString.DefaultValue;
		var ls_function = PBString.DefaultValue;
		var ls_refer = PBString.DefaultValue;
		var ls_text = PBString.DefaultValue;
		var ls_desc = PBString.DefaultValue;
		var ls_search = PBString.DefaultValue;
		var ldt_date = PBDate.DefaultValue;
		var lt_time = PBTime.DefaultValue;
		var ldtm_req_time = PBDateTime.DefaultValue;
		var lnv_search = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		var lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		DBCursor curs1 = null;
		DBCursor curs2 = null;
		DBCursor curs3 = null;
		DBCursor curs4 = null;
		IPBValue[] lva_fetch;
		IPBValue[] lva_into;
		ls_result = "Request";
		// The trailing "%" makes the LIKE a prefix match: a trimmed search of "AB12" becomes
		// "AB12%", matching any refer_no that begins with AB12.
		ls_search = PBSystemFunctions.Trim(istr_search_string) + (PBString)"%";
		// Both sides of & are always evaluated. An empty istr_data_group falls through to the
		// unfiltered branch even when ib_all_data is false.
		if ((bool)(ib_all_data == new PBBoolean(false) & istr_data_group != new PBString(""))) {
			if ((bool)(ib_provider_ind == new PBBoolean(true))) {
				curs1 = new DBCursor("__DBVARPrefix_c6",new string[] {"   select distinct sr_requests.request_id    from sr_requests,sr_data_service    where ((sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ","    and sr_requests.provider_no = ","    and sr_requests.refer_no like ",")"},new IPBValue[] {istr_data_group,istr_provider,ls_search},c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs1);
				ll_ref_count = new PBLong(0);
				i = new PBLong(0);
				// i is both the last SQLCode and the stop flag. The loop ends on the first
				// non-zero fetch code (end of rows or error) or when the count reaches il_limit.
				while ((bool)(i == new PBLong(0))) {
					lva_fetch = new IPBValue[] {ll_request_id};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs1,new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) },DBFetchDirection.Next),new PBDataType[] {PBDataType.Long},lva_fetch);
					ll_request_id = (PBLong)lva_fetch[0];
					// The fetched value is copied into ll_request_id even when the fetch fails,
					// but it is stored only when SQLCode is 0.
					i = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if ((bool)(i == new PBLong(0))) {
						ll_ref_count += new PBLong(1);
						// With il_limit 3, the third row sets i to 1, is still stored below, and
						// then the loop exits with exactly 3 ids. An il_limit of 0 or less is
						// never equal to a count that starts at 1, so every matching row is read.
						if ((bool)(ll_ref_count == il_limit)) {
							i = new PBLong(1);
						}
						// Stores the id at position ll_ref_count, growing the array as it goes, so
						// positions 1..n hold the ids in fetch order.
						lla_request_ids[lla_request_ids.Extend((int)ll_ref_count)] = ll_request_id;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs1);
			}
			else {
				curs2 = new DBCursor("__DBVARPrefix_c7",new string[] {"   select distinct sr_requests.request_id    from sr_requests,sr_data_service    where ((sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ","    and sr_requests.refer_no like ",")"},new IPBValue[] {istr_data_group,ls_search},c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs2);
				ll_ref_count = new PBLong(0);
				i = new PBLong(0);
				while ((bool)(i == new PBLong(0))) {
					lva_fetch = new IPBValue[] {ll_request_id};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs2,new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) },DBFetchDirection.Next),new PBDataType[] {PBDataType.Long},lva_fetch);
					ll_request_id = (PBLong)lva_fetch[0];
					i = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if ((bool)(i == new PBLong(0))) {
						ll_ref_count += new PBLong(1);
						if ((bool)(ll_ref_count == il_limit)) {
							i = new PBLong(1);
						}
						lla_request_ids[lla_request_ids.Extend((int)ll_ref_count)] = ll_request_id;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs2);
			}
		}
		else {
			if ((bool)(ib_provider_ind == new PBBoolean(true))) {
				curs3 = new DBCursor("__DBVARPrefix_c8",new string[] {"   select distinct request_id    from sr_requests    where provider_no = ","    and refer_no like "," "},new IPBValue[] {istr_provider,ls_search},c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs3);
				ll_ref_count = new PBLong(0);
				i = new PBLong(0);
				while ((bool)(i == new PBLong(0))) {
					lva_fetch = new IPBValue[] {ll_request_id};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs3,new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) },DBFetchDirection.Next),new PBDataType[] {PBDataType.Long},lva_fetch);
					ll_request_id = (PBLong)lva_fetch[0];
					i = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if ((bool)(i == new PBLong(0))) {
						ll_ref_count += new PBLong(1);
						if ((bool)(ll_ref_count == il_limit)) {
							i = new PBLong(1);
						}
						lla_request_ids[lla_request_ids.Extend((int)ll_ref_count)] = ll_request_id;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs3);
			}
			else {
				curs4 = new DBCursor("__DBVARPrefix_c9",new string[] {"   select distinct request_id    from sr_requests    where refer_no like "," "},new IPBValue[] {ls_search},c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs4);
				ll_ref_count = new PBLong(0);
				i = new PBLong(0);
				while ((bool)(i == new PBLong(0))) {
					lva_fetch = new IPBValue[] {ll_request_id};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs4,new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) },DBFetchDirection.Next),new PBDataType[] {PBDataType.Long},lva_fetch);
					ll_request_id = (PBLong)lva_fetch[0];
					i = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if ((bool)(i == new PBLong(0))) {
						ll_ref_count += new PBLong(1);
						if ((bool)(ll_ref_count == il_limit)) {
							i = new PBLong(1);
						}
						lla_request_ids[lla_request_ids.Extend((int)ll_ref_count)] = ll_request_id;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,curs4);
			}
		}
		// Counts the ids gathered by whichever branch ran. With no matching rows this is 0 and the
		// loop below does nothing.
		ll_ref_count = PBSystemFunctions.UpperBound(lla_request_ids);
		ll_count = new PBLong(0);
		while ((bool)(ll_count < ll_ref_count)) {
			ll_count += new PBLong(1);
			ll_request_id = (PBLong)lla_request_ids[ll_count];
			lva_into = new IPBValue[] {ls_finalised,ls_service,ls_request,ls_function,ldtm_req_time,ls_refer};
			// Reads the full row for each id, one at a time.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select finalised_ind,service_code,request_code,function_code,request_time,refer_no     from sr_requests    where request_id = "," "},new IPBValue[] {ll_request_id}),new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),new IPBValue[] {ll_request_id},lva_into,new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.DateTime,PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
			ls_finalised = (PBString)lva_into[0];
			ls_service = (PBString)lva_into[1];
			ls_request = (PBString)lva_into[2];
			ls_function = (PBString)lva_into[3];
			ldtm_req_time = (PBDateTime)lva_into[4];
			ls_refer = (PBString)lva_into[5];
			i = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any non-zero code ends the whole method. The remaining ids are skipped, while
			// entries already appended for earlier ids stay in the list.
			if ((bool)(i != new PBLong(0))) {
				return;
			}
			// lnv_search and lst_rs_code_ret are single instances reused for every id. Their
			// fields are overwritten on each pass.
			lnv_search.key_id = PBSystemFunctions.String(ll_request_id);
			lnv_search.result_type = ls_result;
			lnv_search.result_code = (PBString)"request";
			lst_rs_code_ret.s_code_no = new PBInt(3);
			lst_rs_code_ret.s_key1 = ls_service;
			// The lookups run in order 3, 4 and optionally 5, each adding one more key. The
			// description reads service text, then request text, then function text, separated by
			// spaces.
			ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
			lst_rs_code_ret.s_code_no = new PBInt(4);
			lst_rs_code_ret.s_key1 = ls_service;
			lst_rs_code_ret.s_key2 = ls_request;
			ls_text = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
			ls_desc = (ls_desc + (PBString)" " + ls_text);
			// The function part is added only when function_code is neither null nor empty.
			// Otherwise the description has just the service and request texts before the date.
			if (!(bool)(PBSystemFunctions.IsNull(ls_function) | ls_function == (PBString)"")) {
				lst_rs_code_ret.s_code_no = new PBInt(5);
				lst_rs_code_ret.s_key1 = ls_service;
				lst_rs_code_ret.s_key2 = ls_request;
				lst_rs_code_ret.s_key3 = ls_function;
				ls_text = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
				ls_desc = (ls_desc + (PBString)" " + ls_text);
			}
			ldt_date = PBSystemFunctions.Date(ldtm_req_time);
			lt_time = PBSystemFunctions.Time(ldtm_req_time);
			// The date and time come from the same request_time. They are joined with " @ " in the
			// formats "dd-mmm-yyyy" and "hh:mm AM/PM".
			ls_text = PBSystemFunctions.String(ldt_date,"dd-mmm-yyyy") + (PBString)" @ " + PBSystemFunctions.String(lt_time,"hh:mm AM/PM");
			ls_desc = (ls_desc + (PBString)" on " + ls_text);
			ls_desc = (ls_desc + (PBString)" (Ref No: " + ls_refer + (PBString)")");
			// i is reused here for the text length. Mid is 1-based, so a 130-character description
			// keeps characters 1 to 100. That can cut off part or all of the "(Ref No: ...)"
			// suffix.
			i = PBSystemFunctions.Len(ls_desc);
			if ((bool)(i > new PBLong(100))) {
				ls_desc = PBSystemFunctions.Mid(ls_desc,new PBLong(1),new PBLong(100));
			}
			// Encoding happens after truncation, so the 100-character cap applies to the plain
			// text, and the encoded string is longer.
			lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_desc);
			ll_max = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
			ll_max++;
			// New entries go at UpperBound + 1, so a list with 4 entries gets this one at position
			// 5. A PBClone of lnv_search is stored rather than lnv_search itself, because
			// lnv_search is overwritten on the next pass.
			ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_max)] = PBSystemFunctions.PBClone(lnv_search);
		}
	}
}
