/*
 * Builds the list of workflow steps for a service request and returns it to a web-service caller,
 * once the caller's login has been checked. The codes come either from a stored request, when
 * request_id is positive, or from the code parameters. For each step in the request profile, one
 * entry is added to a set of parallel arrays, and any action already recorded against the request
 * replaces the profile values for that step. A second pass turns each cached entry into display
 * text through code-description lookups and writes it to a DataStore. The rows are then sorted by
 * position and copied into the returned workflow_dets array.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// The caller must check ws_status and ws_message only when login fails. On success this method
	/// assigns neither field, and the result is carried in workflow_dets. If no profile rows match,
	/// workflow_dets is left untouched.
	/// </summary>
	[PBFunctionAttribute("ws_get_workflow", PBModifier.None, PBFunctionType.Function)]
	public virtual c__workflow_list ws_get_workflow(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBLong request_id)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_position_no = PBLong.DefaultValue;
		PBLong ll_response_days = PBLong.DefaultValue;
		PBLong ll_response_hrs = PBLong.DefaultValue;
		PBLong ll_after_position = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_count2 = PBLong.DefaultValue;
		PBLong ll_position = PBLong.DefaultValue;
		PBLong ll_inid = PBLong.DefaultValue;
		// The la_ arrays are kept in step with each other. Index n in every one of them describes
		// the nth profile row fetched, so the second pass reads the same index from each array to
		// rebuild one step.
		PBUnboundedLongArray la_inid = new PBUnboundedLongArray();
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_actionid = PBLong.DefaultValue;
		PBUnboundedLongArray la_actionid = new PBUnboundedLongArray();
		PBUnboundedLongArray la_position_no = new PBUnboundedLongArray();
		PBUnboundedLongArray la_response_days = new PBUnboundedLongArray();
		PBUnboundedLongArray la_response_hrs = new PBUnboundedLongArray();
		PBUnboundedLongArray la_after_position = new PBUnboundedLongArray();
		PBString ls_err = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_override = PBString.DefaultValue;
		PBString ls_assign = PBString.DefaultValue;
		PBString ls_resp = PBString.DefaultValue;
		PBString ls_mail = PBString.DefaultValue;
		PBString ls_action = PBString.DefaultValue;
		PBString ls_weekend = PBString.DefaultValue;
		PBString ls_after_outcome = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_sms = PBString.DefaultValue;
		PBString ls_fasttrack = PBString.DefaultValue;
		PBString ls_booking_status = PBString.DefaultValue;
		PBString ls_outcome = PBString.DefaultValue;
		PBUnboundedStringArray la_booking_status = new PBUnboundedStringArray();
		PBUnboundedStringArray la_outcome = new PBUnboundedStringArray();
		PBUnboundedStringArray la_assigned = new PBUnboundedStringArray();
		PBUnboundedStringArray la_resp = new PBUnboundedStringArray();
		PBUnboundedStringArray la_mail = new PBUnboundedStringArray();
		PBUnboundedStringArray la_action = new PBUnboundedStringArray();
		PBUnboundedStringArray la_weekend = new PBUnboundedStringArray();
		PBUnboundedStringArray la_after_outcome = new PBUnboundedStringArray();
		PBUnboundedStringArray la_customer = new PBUnboundedStringArray();
		PBUnboundedStringArray la_fasttrack = new PBUnboundedStringArray();
		PBString ls_rundate = PBString.DefaultValue;
		PBString ls_customer = PBString.DefaultValue;
		PBString ls_prevassign = PBString.DefaultValue;
		PBString ls_prompt = PBString.DefaultValue;
		PBUnboundedStringArray la_prompt = new PBUnboundedStringArray();
		PBString ls_officer = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ldt_rundate = PBDateTime.DefaultValue;
		PBUnboundedDateTimeArray ldta_rundate = new PBUnboundedDateTimeArray();
		PBString ls_notify = PBString.DefaultValue;
		PBString ls_link = PBString.DefaultValue;
		// st_rs_code_ret_rec is one structure reused for every code-description lookup below. Keys
		// set by an earlier lookup stay in place when a later lookup assigns only s_code_no and
		// s_key1.
		c__workflow_list workflowlist_ret = (c__workflow_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__workflow_list));
		c__login_result login_result_rec = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__st_rs_code_ret st_rs_code_ret_rec = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		DBCursor lcur_profile = null;
		
		// The login result is cloned before its fields are read, so the values used here come from
		// that copy.
		login_result_rec = (c__login_result)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		
		lb_validated = login_result_rec.validated;
		ll_status = login_result_rec.ws_status;
		ls_err = login_result_rec.ws_message;
		// On a failed login the method returns right away with the login status and message. No
		// transaction is created or connected on this path.
		if( ((bool)(lb_validated == new PBBoolean(false))) )
		{
			workflowlist_ret.ws_status = ll_status;
			workflowlist_ret.ws_message = ls_err;
			return workflowlist_ret;
		}
		
		// create local transaction object
		PBTransaction sqlca = (PBTransaction)CreateInstance(typeof(PBTransaction));
		
		// The local transaction copies the connection settings of the application-wide sqlca, so
		// it connects to the same database as a separate connection.
		sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		
		// This starts (connects) the local transaction. It is stopped at the end of the method.
		// The lookups on sr_requests, sr_request_fncts and sr_req_profile run on the application
		// transaction, not on this one.
		PBSQL.Start(PBSession.CurrentSession.rtthis, sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
		
		// A positive request_id means the codes are read from the stored request, and the
		// service_code, request_code and function_code parameters are ignored. Zero or a negative
		// value uses the parameters as given.
		if( ((bool)(request_id > (PBLong)new PBInt(0))) )
		{
			IPBValue[] la_codes = new IPBValue[]{(IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code};
			// This reads the three codes of the request through the array of output values and
			// copies them back into the locals below.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[]{(IPBValue)(object)request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(object)request_id}, la_codes, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_service_code = (PBString)(object)la_codes[0];
			ls_request_code = (PBString)(object)la_codes[1];
			ls_function_code = (PBString)(object)la_codes[2];
		}
		else
		{
			ls_service_code = service_code;
			ls_request_code = request_code;
			ls_function_code = function_code;
		}
		
		// A null function code is turned into an empty string, so the comparison below and the
		// profile query work with "" rather than null.
		if( ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code)) )
		{
			ls_function_code = new PBString("");
		}
		
		///Check if Service is FastTrack
		if( ((bool)(ls_function_code != new PBString(""))) )
		{
			// This reads the override indicator for the function. If it is "N", the function code
			// is blanked, so the profile query below matches the rows stored with an empty
			// function code, and the later code-description keys use "" as well.
			IPBValue[] la_override = new IPBValue[]{(IPBValue)(object)ls_override};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{(IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code}, la_override, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_override = (PBString)(object)la_override[0];
			if( ((bool)(ls_override == new PBString("N"))) )
			{
				ls_function_code = new PBString("");
			}
		}
		
		// ll_count is reused here as the number of cached steps. It supplies the index for the
		// Extend calls in the fetch loop.
		ll_count = (PBLong)new PBInt(0);
		
		// The cursor selects 15 columns. The fetch below must list its output values and data
		// types in this same order, because the values are read back by position, from la_fetch[0]
		// to la_fetch[14].
		lcur_profile = new DBCursor("__DBVARPrefix_c2", new string[]{"select position_no,assign_code,responsible_code,mail_notify,response_days,response_hrs,action_format,weekend_ind,after_pos_no_outcome,after_pos_no,   cust_email_ind,cust_sms_ind,fasttrack,prompt_for_time,in_id_no    from sr_req_profile where service_code = ", " and request_code = ", " and function_code = ", " "}, new IPBValue[]{(IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code}, c__traveller.GetCurrentApplication().sqlca);
		
		PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_profile);
		
		// The fetch runs inside a do-while loop. After the last row, SQLCode is no longer 0 (100
		// for no more rows, or negative on error), so the final fetch caches nothing and the loop
		// ends.
		do
		{
			IPBValue[] la_fetch = new IPBValue[]{(IPBValue)(object)ll_position_no, (IPBValue)(object)ls_assign, (IPBValue)(object)ls_resp, (IPBValue)(object)ls_mail, (IPBValue)(object)ll_response_days, (IPBValue)(object)ll_response_hrs, (IPBValue)(object)ls_action, (IPBValue)(object)ls_weekend, (IPBValue)(object)ls_after_outcome, (IPBValue)(object)ll_after_position, (IPBValue)(object)ls_email, (IPBValue)(object)ls_sms, (IPBValue)(object)ls_fasttrack, (IPBValue)(object)ls_prompt, (IPBValue)(object)ll_inid};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_profile, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, la_fetch);
			ll_position_no = (PBLong)(object)la_fetch[0];
			ls_assign = (PBString)(object)la_fetch[1];
			ls_resp = (PBString)(object)la_fetch[2];
			ls_mail = (PBString)(object)la_fetch[3];
			ll_response_days = (PBLong)(object)la_fetch[4];
			ll_response_hrs = (PBLong)(object)la_fetch[5];
			ls_action = (PBString)(object)la_fetch[6];
			ls_weekend = (PBString)(object)la_fetch[7];
			ls_after_outcome = (PBString)(object)la_fetch[8];
			ll_after_position = (PBLong)(object)la_fetch[9];
			ls_email = (PBString)(object)la_fetch[10];
			ls_sms = (PBString)(object)la_fetch[11];
			ls_fasttrack = (PBString)(object)la_fetch[12];
			ls_prompt = (PBString)(object)la_fetch[13];
			ll_inid = (PBLong)(object)la_fetch[14];
			
			// Only a successful fetch is cached. Each loop pass resets the action fields first, so
			// a step with no recorded action keeps action id 0, a null run date and empty status
			// and outcome.
			if( ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) )
			{
				ll_actionid = (PBLong)new PBInt(0);
				ldt_rundate.SetNull();
				ls_booking_status = new PBString("");
				ls_outcome = new PBString("");
				
				// if a  request_id passed in then
				if( ((bool)(request_id > (PBLong)new PBInt(0))) )
				{
					// Select actions already taken for this request_id and position
					IPBValue[] la_taken = new IPBValue[]{(IPBValue)(object)ll_actionid, (IPBValue)(object)ls_assign, (IPBValue)(object)ls_outcome, (IPBValue)(object)ll_position_no, (IPBValue)(object)ldt_rundate, (IPBValue)(object)ls_action, (IPBValue)(object)ls_resp, (IPBValue)(object)ll_after_position, (IPBValue)(object)ls_booking_status, (IPBValue)(object)ls_outcome};
					// This runs on the local transaction. Because of that, the application
					// transaction's SQLCode, which the fetch loop tests, still reflects the last
					// fetch. The selected row overwrites the profile's assign, position, action,
					// responsible and after-position values with those recorded for this request.
					// finalised_ind goes into ls_booking_status.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select action_id,reason_assigned,outcome_code,position_no,booked_time,action_format,responsible_code,after_pos_no,finalised_ind,outcome_code     from sr_assigned_to    where request_id = ", " and position_no = ", " "}, new IPBValue[]{(IPBValue)(object)request_id, (IPBValue)(object)ll_position_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(object)request_id, (IPBValue)(object)ll_position_no}, la_taken, new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String}, sqlca);
					ll_actionid = (PBLong)(object)la_taken[0];
					ls_assign = (PBString)(object)la_taken[1];
					ls_outcome = (PBString)(object)la_taken[2];
					ll_position_no = (PBLong)(object)la_taken[3];
					ldt_rundate = (PBDateTime)(object)la_taken[4];
					ls_action = (PBString)(object)la_taken[5];
					ls_resp = (PBString)(object)la_taken[6];
					ll_after_position = (PBLong)(object)la_taken[7];
					ls_booking_status = (PBString)(object)la_taken[8];
					ls_outcome = (PBString)(object)la_taken[9];
				}
				
				// Each array is extended to ll_count before the assignment. For the third fetched
				// row, every array gets index 3.
				ll_count++;
				((PBArray)la_actionid)[la_actionid.Extend((int)ll_count)] = ll_actionid;
				((PBArray)ldta_rundate)[ldta_rundate.Extend((int)ll_count)] = ldt_rundate;
				((PBArray)la_booking_status)[la_booking_status.Extend((int)ll_count)] = ls_booking_status;
				((PBArray)la_outcome)[la_outcome.Extend((int)ll_count)] = ls_outcome;
				((PBArray)la_position_no)[la_position_no.Extend((int)ll_count)] = ll_position_no;
				((PBArray)la_assigned)[la_assigned.Extend((int)ll_count)] = ls_assign;
				((PBArray)la_resp)[la_resp.Extend((int)ll_count)] = ls_resp;
				((PBArray)la_mail)[la_mail.Extend((int)ll_count)] = ls_mail;
				((PBArray)la_response_days)[la_response_days.Extend((int)ll_count)] = ll_response_days;
				((PBArray)la_response_hrs)[la_response_hrs.Extend((int)ll_count)] = ll_response_hrs;
				((PBArray)la_action)[la_action.Extend((int)ll_count)] = ls_action;
				((PBArray)la_weekend)[la_weekend.Extend((int)ll_count)] = ls_weekend;
				((PBArray)la_after_outcome)[la_after_outcome.Extend((int)ll_count)] = ls_after_outcome;
				((PBArray)la_after_position)[la_after_position.Extend((int)ll_count)] = ll_after_position;
				
				// The customer flag is set when either the email or the SMS indicator is "Y". It
				// is stored as the literal "Customer" so that the notify text can be built from it
				// later.
				if( ((bool)(ls_email == new PBString("Y") | ls_sms == new PBString("Y"))) )
				{
					((PBArray)la_customer)[la_customer.Extend((int)ll_count)] = new PBString("Customer");
				}
				else
				{
					((PBArray)la_customer)[la_customer.Extend((int)ll_count)] = new PBString("");
				}
				
				((PBArray)la_fasttrack)[la_fasttrack.Extend((int)ll_count)] = ls_fasttrack;
				((PBArray)la_prompt)[la_prompt.Extend((int)ll_count)] = ls_prompt;
				((PBArray)la_inid)[la_inid.Extend((int)ll_count)] = ll_inid;
			}
			
		} while( ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) );
		
		// The cursor is closed once all rows are cached. Nothing after this point reads from
		// sr_req_profile.
		PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_profile);
		
		///Load DataStore with Actions
		PBDataStore lds_data = (PBDataStore)CreateInstance(typeof(PBDataStore));
		
		// d_workflow_list serves only as a typed grid of display strings. Rows are inserted and
		// filled by hand, never retrieved.
		lds_data.DataObject = new PBString("d_workflow_list");
		// The DataStore is bound to the application transaction, not the local one.
		lds_data.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		
		// Use cached actions
		if( ((bool)(PBSystemFunctions.UpperBound((PBAny)la_position_no) > (PBLong)new PBInt(0))) )
		{
			// The loop runs over UpperBound of la_position_no, which equals the number of cached
			// steps, since every array was extended together.
			ll_count = (PBLong)new PBInt(1);
			for(; ((bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)la_position_no))); ll_count += (PBLong)1)
			{
				// InsertRow(0) appends a new row at the end. ll_row is that row's number, and
				// every SetItem in this pass writes to it.
				ll_row = lds_data.InsertRow((PBLong)new PBInt(0));
				ll_actionid = (PBLong)((PBArray)la_actionid)[ll_count];
				ls_assign = (PBString)((PBArray)la_assigned)[ll_count];
				// Lookup code 32, keyed by service, request, function and assign code, gives the
				// action name shown in reason_assigned. ls_rundate is reused as a general text
				// buffer throughout this loop, not only for dates.
				st_rs_code_ret_rec.s_code_no = new PBInt(32);
				st_rs_code_ret_rec.s_key1 = ls_service_code;
				st_rs_code_ret_rec.s_key2 = ls_request_code;
				st_rs_code_ret_rec.s_key3 = ls_function_code;
				st_rs_code_ret_rec.s_key4 = ls_assign;
				ls_rundate = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret_rec);
				// A fasttrack value of "Y" appends "(FastTrack)" directly to the name, with no
				// space before it.
				ls_fasttrack = (PBString)((PBArray)la_fasttrack)[ll_count];
				if( ((bool)(ls_fasttrack == new PBString("Y"))) )
				{
					ls_rundate = ls_rundate + new PBString("(FastTrack)");
				}
				
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("reason_assigned"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ls_rundate;
				#endregion
				ls_action = (PBString)((PBArray)la_action)[ll_count];
				// Lookup code 47 changes only s_code_no and s_key1. The keys 2 to 4 set for code
				// 32 above are still present in the structure.
				st_rs_code_ret_rec.s_code_no = new PBInt(47);
				st_rs_code_ret_rec.s_key1 = ls_action;
				ls_rundate = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret_rec);
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("action_format"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ls_rundate;
				#endregion
				// position_no and after_pos_no are written as numbers so that the DataStore can
				// sort by position later.
				ll_position_no = (PBLong)((PBArray)la_position_no)[ll_count];
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("position_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ll_position_no;
				#endregion
				ll_after_position = (PBLong)((PBArray)la_after_position)[ll_count];
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("after_pos_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ll_after_position;
				#endregion
				// action_due is built from an empty string. A prompt indicator of A, D or C gives
				// a fixed prompt label. Otherwise the response time is spelled out.
				ls_rundate = new PBString("");
				ll_response_days = (PBLong)((PBArray)la_response_days)[ll_count];
				ll_response_hrs = (PBLong)((PBArray)la_response_hrs)[ll_count];
				ls_prompt = (PBString)((PBArray)la_prompt)[ll_count];
				if( ((bool)(ls_prompt == new PBString("A") | ls_prompt == new PBString("D") | ls_prompt == new PBString("C"))) )
				{
					if( ((bool)(ls_prompt == new PBString("A"))) )
					{
						ls_rundate = new PBString("Prompt Date");
					}
					else if( ((bool)(ls_prompt == new PBString("D"))) )
					{
						ls_rundate = new PBString("Prompt Duration");
					}
					else if( ((bool)(ls_prompt == new PBString("C"))) )
					{
						ls_rundate = new PBString("Prompt Date + Duration");
					}
				}
				else
				{
					// Days and hours are joined with no separator. For example, 2 days and 4 hours
					// gives "2 Day/s4 Hrs", and 0 days with 0 hours leaves the text empty.
					if( ((bool)(ll_response_days > (PBLong)new PBInt(0))) )
					{
						ls_rundate = ls_rundate + PBSystemFunctions.String((PBAny)ll_response_days) + new PBString(" Day/s");
					}
					
					if( ((bool)(ll_response_hrs > (PBLong)new PBInt(0))) )
					{
						ls_rundate = ls_rundate + PBSystemFunctions.String((PBAny)ll_response_hrs) + new PBString(" Hrs");
					}
				}
				
				// When an action is recorded, the booked time comes first and the response text is
				// placed in parentheses. An empty response text gives "() " after the date, for
				// example "05-Mar-21 09:30 AM ()".
				if( ((bool)(ll_actionid > (PBLong)new PBInt(0))) )
				{
					ls_rundate = PBSystemFunctions.String((PBAny)(PBDateTime)((PBArray)ldta_rundate)[ll_count], new PBString("dd-mmm-yy hh:mm AM/PM")) + new PBString(" (") + ls_rundate + new PBString(")");
				}
				
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("action_due"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ls_rundate;
				#endregion
				// The buffer is cleared so the notify text does not carry over the due text.
				ls_rundate = new PBString("");
				ls_mail = (PBString)((PBArray)la_mail)[ll_count];
				// The mail indicator is compared in upper case, so "f" and "F" both give "Officer
				// (Full)". Any other value adds no officer part.
				ls_notify = PBSystemFunctions.Upper(ls_mail);
				if( ((bool)(ls_notify == new PBString("F"))) )
				{
					ls_rundate = new PBString("Officer (Full)");
				}
				else if( ((bool)(ls_notify == new PBString("M"))) )
				{
					ls_rundate = new PBString("Officer (Minimal)");
				}
				else if( ((bool)(ls_notify == new PBString("Y"))) )
				{
					ls_rundate = new PBString("Officer(Summary)");
				}
				
				// The customer part is appended with " & ". For example, mail "M" with the
				// customer flag set gives "Officer (Minimal) & Customer", and the flag alone gives
				// just "Customer".
				ls_customer = (PBString)((PBArray)la_customer)[ll_count];
				if( ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_customer) | ls_customer == new PBString(""))) )
				{
					if( ((bool)(ls_rundate == new PBString(""))) )
					{
						ls_rundate = ls_customer;
					}
					else
					{
						ls_rundate = ls_rundate + new PBString(" & ") + ls_customer;
					}
				}
				
				// If neither the officer part nor the customer part applies, "None" is written
				// instead of an empty cell.
				if( ((bool)(ls_rundate == new PBString(""))) )
				{
					ls_rundate = new PBString("None");
				}
				
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("action_notify"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ls_rundate;
				#endregion
				// The officer role label comes from the weekend_ind column, compared in upper
				// case. It is used only when no responsible code and no positive in_id_no are
				// present.
				ls_weekend = (PBString)((PBArray)la_weekend)[ll_count];
				ls_officer = new PBString("");
				ls_link = PBSystemFunctions.Upper(ls_weekend);
				if( ((bool)(ls_link == new PBString("A"))) )
				{
					ls_officer = new PBString("Previous Action Officer");
				}
				else if( ((bool)(ls_link == new PBString("I"))) )
				{
					ls_officer = new PBString("Input Officer");
				}
				else if( ((bool)(ls_link == new PBString("K"))) )
				{
					ls_officer = new PBString("Adhoc Officer");
				}
				else if( ((bool)(ls_link == new PBString("R"))) )
				{
					ls_officer = new PBString("Request Officer");
				}
				else if( ((bool)(ls_link == new PBString("C"))) )
				{
					ls_officer = new PBString("Area Officer");
				}
				else if( ((bool)(ls_link == new PBString("F"))) )
				{
					ls_officer = new PBString("Facility Officer");
				}
				
				// A responsible code takes priority. Its description comes from lookup code 6.
				// Without one, a positive in_id_no gives "Officer in ID No: n", and otherwise the
				// role label is used, which may be empty.
				ls_resp = (PBString)((PBArray)la_resp)[ll_count];
				if( ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_resp) | ls_resp == new PBString(""))) )
				{
					st_rs_code_ret_rec.s_code_no = new PBInt(6);
					st_rs_code_ret_rec.s_key1 = ls_resp;
					ls_rundate = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret_rec);
					// This check compares the raw weekend value against upper-case "C", unlike the
					// upper-cased role mapping above. With a responsible code set, it wraps the
					// description as "Area Officer(Default ...)".
					if( ((bool)(ls_weekend == new PBString("C"))) )
					{
						ls_rundate = new PBString("Area Officer(Default ") + ls_rundate + new PBString(")");
					}
				}
				else
				{ 
					ll_inid = (PBLong)((PBArray)la_inid)[ll_count];
					if( ((bool)(ll_inid > (PBLong)new PBInt(0))) )
					{
						ls_rundate = new PBString("Officer in ID No: ") + PBSystemFunctions.String((PBAny)ll_inid);
					}
					else
					{
						ls_rundate = ls_officer;
					}
				}
				
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("action_officer"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ls_rundate;
				#endregion
				// set completed bookings
				if( ((bool)(ll_actionid > (PBLong)new PBInt(0))) )
				{
					// For a recorded action, a finalised indicator of "Y" shows "(Completed)" with
					// the booked time. Any other value shows "Active".
					ls_rundate = (PBString)((PBArray)la_booking_status)[ll_count];
					if( ((bool)(ls_rundate == new PBString("Y"))) )
					{
						// datawindow dw_data dso 7.0.1.0 generated: SetItem
						#region "DataWindow dw_data SetItem call"
						((PBExtObject)lds_data.Object)[new PBString("action_status"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)(new PBString("(Completed) ") + PBSystemFunctions.String((PBAny)(PBDateTime)((PBArray)ldta_rundate)[ll_count], new PBString("dd-mmm-yy hh:mm AM/PM")));
						#endregion
					}
					else
					{
						// datawindow dw_data dso 7.0.1.0 generated: SetItem
						#region "DataWindow dw_data SetItem call"
						((PBExtObject)lds_data.Object)[new PBString("action_status"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)new PBString("Active");
						#endregion
					}
					
					// Lookup code 33 with the assign code as key 4 and the recorded outcome as key
					// 5 gives the outcome description. Steps with no recorded action get no
					// action_outcome value.
					ls_rundate = new PBString("");
					ls_outcome = (PBString)((PBArray)la_outcome)[ll_count];
					// All five keys are set here, so none of the values left over from earlier
					// lookups affect this code-33 lookup.
					st_rs_code_ret_rec.s_code_no = new PBInt(33);
					st_rs_code_ret_rec.s_key1 = ls_service_code;
					st_rs_code_ret_rec.s_key2 = ls_request_code;
					st_rs_code_ret_rec.s_key3 = ls_function_code;
					st_rs_code_ret_rec.s_key4 = ls_assign;
					st_rs_code_ret_rec.s_key5 = ls_outcome;
					ls_rundate = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret_rec);
					// datawindow dw_data dso 7.0.1.0 generated: SetItem
					#region "DataWindow dw_data SetItem call"
					((PBExtObject)lds_data.Object)[new PBString("action_outcome"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ls_rundate;
					#endregion
				}
				else
				{
					// datawindow dw_data dso 7.0.1.0 generated: SetItem
					#region "DataWindow dw_data SetItem call"
					((PBExtObject)lds_data.Object)[new PBString("action_status"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)new PBString("W/Flow");
					#endregion
				}
				
				// The trigger text tells what starts this step: another step's outcome, the input,
				// or the completion of a previous step.
				ls_rundate = new PBString("");
				ls_after_outcome = (PBString)((PBArray)la_after_outcome)[ll_count];
				// When an after-outcome is set, the step is triggered by an outcome of the step at
				// after_position. The loop below finds that step's assign code so the outcome can
				// be described with code 33.
				if( ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_after_outcome) | ls_after_outcome == new PBString(""))) )
				{
					st_rs_code_ret_rec.s_code_no = new PBInt(33);
					st_rs_code_ret_rec.s_key1 = ls_service_code;
					st_rs_code_ret_rec.s_key2 = ls_request_code;
					st_rs_code_ret_rec.s_key3 = ls_function_code;
					// This is a linear search over the cached positions, and the first position
					// equal to ll_after_position wins. ls_prevassign is not cleared before the
					// search.
					if( ((bool)(PBSystemFunctions.UpperBound((PBAny)la_position_no) > (PBLong)new PBInt(0))) )
					{
						ll_count2 = (PBLong)new PBInt(1);
						for(; ((bool)(ll_count2 <= PBSystemFunctions.UpperBound((PBAny)la_position_no))); ll_count2 += (PBLong)1)
						{
							ll_position = (PBLong)((PBArray)la_position_no)[ll_count2];
							if( ((bool)(ll_position == ll_after_position)) )
							{
								ls_prevassign = (PBString)((PBArray)la_assigned)[ll_count2];
								break;
							}
						}
					}
					
					// Keys 1 to 3 were set just above, and here key 4 becomes the earlier step's
					// assign code and key 5 the outcome that triggers this step.
					st_rs_code_ret_rec.s_key4 = ls_prevassign;
					st_rs_code_ret_rec.s_key5 = ls_after_outcome;
					ls_rundate = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret_rec);
				}
				else
				{
					// With no after-outcome, an after-position of 0 means the step starts "On
					// Input", and a positive one means it starts after that position is
					// "Completed". Any other value leaves the trigger empty.
					if( ((bool)(ll_after_position == (PBLong)new PBInt(0))) )
					{
						ls_rundate = new PBString("On Input");
					}
					else if( ((bool)(ll_after_position > (PBLong)new PBInt(0))) )
					{
						ls_rundate = new PBString("Completed");
					}
				}
				
				// datawindow dw_data dso 7.0.1.0 generated: SetItem
				#region "DataWindow dw_data SetItem call"
				((PBExtObject)lds_data.Object)[new PBString("action_trigger"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_row})] = (PBAny)ls_rundate;
				#endregion
			}
		}
		
		// Rows were inserted in fetch order. Sorting by position_no ascending puts the returned
		// steps in workflow order, whatever order the cursor returned them in.
		if( ((bool)(lds_data.RowCount() > (PBLong)new PBInt(0))) )
		{
			lds_data.SetSort(new PBString("position_no asc"));
			lds_data.Sort();
			// Row n of the sorted DataStore becomes element n of workflow_dets. Each assignment
			// extends the array to n and then sets one field of that element, and the position
			// numbers are turned into strings.
			ll_count = (PBLong)new PBInt(1);
			for(; ((bool)(ll_count <= lds_data.RowCount())); ll_count += (PBLong)1)
			{
				// datawindow d__lds_0 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_0 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).action_name = (PBString)((PBExtObject)lds_data.Object)[new PBString("reason_assigned"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
				// datawindow d__lds_1 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_1 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).action_type = (PBString)((PBExtObject)lds_data.Object)[new PBString("action_format"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).position_no = PBSystemFunctions.String(((PBExtObject)lds_data.Object)[new PBString("position_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True]);
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).after_position_no = PBSystemFunctions.String(((PBExtObject)lds_data.Object)[new PBString("after_pos_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True]);
				// datawindow d__lds_3 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_3 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).due_date = (PBString)((PBExtObject)lds_data.Object)[new PBString("action_due"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
				// datawindow d__lds_4 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_4 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).action_notify = (PBString)((PBExtObject)lds_data.Object)[new PBString("action_notify"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
				// datawindow d__lds_5 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_5 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).officer_name = (PBString)((PBExtObject)lds_data.Object)[new PBString("action_officer"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
				// datawindow d__lds_6 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_6 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).action_status = (PBString)((PBExtObject)lds_data.Object)[new PBString("action_status"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
				// datawindow d__lds_7 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_7 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).action_outcome = (PBString)((PBExtObject)lds_data.Object)[new PBString("action_outcome"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
				// datawindow d__lds_8 dso 7.0.1.0 generated: GetItem
				#region "DataWindow d__lds_8 GetItem call"
				((c__workflow_details)((PBArray)workflowlist_ret.workflow_dets)[workflowlist_ret.workflow_dets.Extend((int)ll_count)]).action_trigger = (PBString)((PBExtObject)lds_data.Object)[new PBString("action_trigger"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				#endregion
			}
		}
		
		// ls_err still holds the login message. The application transaction is stopped only when
		// that message does not contain the word "database".
		ll_pos = PBSystemFunctions.Pos(ls_err, new PBString("database"));
		if( ((bool)(ll_pos == (PBLong)new PBInt(0))) )
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The local transaction started earlier is always stopped before the method returns.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlca);
		return workflowlist_ret;
	}
}
