/*
 * Turns a request's configured workflow profile into open actions. It reads the request and its
 * service, request and function settings, decides whether a function-specific or default profile
 * applies, and loads the ordered profile positions through a cursor. For each top-level position
 * whose trigger priority matches and whose optional user-defined-field condition holds, it picks a
 * responsible officer, works out due dates, takes an action id from sr_parameters, inserts the
 * action and sends the configured mails, log entries, customer notifications and work orders. A
 * second pass over the collected action ids starts a timer and statistics for each through an
 * act-process object kept on the instance. The local helpers of_select and of_fetch run statements
 * on the application's sqlca and hand results back in the output array, so every caller reads its
 * values back and then tests SQLCode.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.Data;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject { 
	/// <summary>
	/// Creates one action row for each qualifying profile position of the request in a_params. The
	/// result is "Y" only when the request setup is marked count-only, with no actions made. Every
	/// other path that returns a value gives "N", including a full run that created actions. Side
	/// effects are inserts into sr_assigned_to, status and completion-code rows, the update of the
	/// next action id, mails, notify log entries, work orders, and the instance fields il_act_id
	/// and istr_udf_act.
	/// </summary>
	[PBFunctionAttribute("uf_req_profile", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString uf_req_profile(c__st_rs_action a_params) {
		// Holds the SQLCode of the last fetch or select that a loop tests; any nonzero value ends
		// the cursor loops and the position loop.
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_assigned_action_no = PBLong.DefaultValue;
		PBLong ll_next_action_id = PBLong.DefaultValue;
		// array
		PBUnboundedLongArray lla_action_ids = new PBUnboundedLongArray();
		PBLong ll_name_count = PBLong.DefaultValue;
		// array
		PBUnboundedLongArray lla_prompt_time_pos = new PBUnboundedLongArray();
		PBLong ll_original_pos = PBLong.DefaultValue;
		// Number of actions created so far; it is also the highest filled index of lla_action_ids,
		// which the final timer pass walks from 1 up to this count.
		PBLong ll_action_count = PBLong.DefaultValue;
		PBLong ll_action_index = PBLong.DefaultValue;
		PBLong ll_num_rows = PBLong.DefaultValue;
		PBLong ll_fnct_rows = PBLong.DefaultValue;
		PBLong ll_facility_id = PBLong.DefaultValue;
		PBLong ll_resp_days = PBLong.DefaultValue;
		PBLong ll_screen_pos = PBLong.DefaultValue;
		PBInt li_resp_days = PBInt.DefaultValue;
		PBInt li_resp_hrs = PBInt.DefaultValue;
		PBInt li_after_pos = PBInt.DefaultValue;
		PBInt li_zero = PBInt.DefaultValue;
		PBInt li_pos = PBInt.DefaultValue;
		PBInt li_i = PBInt.DefaultValue;
		// array
		PBUnboundedIntArray lia_positions = new PBUnboundedIntArray();
		// Number of positions the cursor loaded into lia_positions; the position loop stops once
		// li_i goes past it.
		PBInt li_count = PBInt.DefaultValue;
		// array
		PBUnboundedIntArray lia_empty = new PBUnboundedIntArray();
		PBInt li_loop_index = PBInt.DefaultValue;
		PBInt li_norm_days = PBInt.DefaultValue;
		PBInt li_norm_hrs = PBInt.DefaultValue;
		PBInt li_udf_no = PBInt.DefaultValue;
		PBString ls_status_name = PBString.DefaultValue;
		PBString ls_serv = PBString.DefaultValue;
		PBString ls_default_req = PBString.DefaultValue;
		PBString ls_return = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_profile_ind = PBString.DefaultValue;
		PBString ls_assign = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString ls_yes = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_inc_sat = PBString.DefaultValue;
		PBString ls_inc_sun = PBString.DefaultValue;
		PBString ls_inc_hols = PBString.DefaultValue;
		PBString ls_action_format = PBString.DefaultValue;
		PBString ls_notify_client = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_acknow_code = PBString.DefaultValue;
		PBString ls_open_status = PBString.DefaultValue;
		PBString ls_weekend_ind = PBString.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_inc_shols = PBString.DefaultValue;
		PBString ls_comp_serv = PBString.DefaultValue;
		PBString ls_action_desc = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_area = PBString.DefaultValue;
		PBString ls_default_subarea = PBString.DefaultValue;
		PBString ls_select_action = PBString.DefaultValue;
		PBString ls_text_string = PBString.DefaultValue;
		PBString ls_default_officer = PBString.DefaultValue;
		PBString ls_resp = PBString.DefaultValue;
		PBString ls_resp2 = PBString.DefaultValue;
		PBString ls_resp_code = PBString.DefaultValue;
		PBString ls_other_officer = PBString.DefaultValue;
		PBString ls_comp_funct = PBString.DefaultValue;
		PBString ls_provider = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_terminate_ind = PBString.DefaultValue;
		PBString ls_selected_officer = PBString.DefaultValue;
		PBString ls_funct = PBString.DefaultValue;
		PBString ls_default_priority = PBString.DefaultValue;
		PBString ls_alt_officer = PBString.DefaultValue;
		PBString ls_status_ind = PBString.DefaultValue;
		PBString ls_continue = PBString.DefaultValue;
		PBString ls_default_resp = PBString.DefaultValue;
		PBString ls_queried_action = PBString.DefaultValue;
		PBString ls_prioritycode = PBString.DefaultValue;
		PBString ls_noresponse = PBString.DefaultValue;
		PBString ls_serv_ind = PBString.DefaultValue;
		PBString ls_req_resp = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_chg_booked_date = PBString.DefaultValue;
		PBString ls_chg_action_reqd = PBString.DefaultValue;
		PBString ls_chg_action_officer = PBString.DefaultValue;
		PBString ls_chg_priority = PBString.DefaultValue;
		PBString ls_skip_time = PBString.DefaultValue;
		PBString ls_fnct_found = PBString.DefaultValue;
		PBString ls_fnct_oride = PBString.DefaultValue;
		PBString ls_completed_status = PBString.DefaultValue;
		PBString ls_done = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_text_link = PBString.DefaultValue;
		PBString ls_trigger_priority = PBString.DefaultValue;
		PBString ls_action_officer = PBString.DefaultValue;
		PBString ls_fnct_mail_notify = PBString.DefaultValue;
		PBString ls_count_ind = PBString.DefaultValue;
		PBString ls_area_req = PBString.DefaultValue;
		PBString ls_area_funct = PBString.DefaultValue;
		PBString ls_req_mail_notify = PBString.DefaultValue;
		PBString ls_notify_other_officer = PBString.DefaultValue;
		PBString ls_notify_other_sys = PBString.DefaultValue;
		PBString ls_other_notify_officer = PBString.DefaultValue;
		PBString ls_manual_body = PBString.DefaultValue;
		PBString ls_toption = PBString.DefaultValue;
		PBString ls_tsubject = PBString.DefaultValue;
		PBString ls_tmessage = PBString.DefaultValue;
		PBString ls_tdocname = PBString.DefaultValue;
		PBString ls_tsms = PBString.DefaultValue;
		PBString ls_username = PBString.DefaultValue;
		PBString ls_cust_resp = PBString.DefaultValue;
		PBString ls_oi_type = PBString.DefaultValue;
		PBString ls_area_inc_sat = PBString.DefaultValue;
		PBString ls_area_inc_sun = PBString.DefaultValue;
		PBString ls_area_inc_hols = PBString.DefaultValue;
		PBString ls_area_inc_shols = PBString.DefaultValue;
		PBString ls_area_cal_code = PBString.DefaultValue;
		PBString ls_area_weekend_ind = PBString.DefaultValue;
		PBString ls_mail = PBString.DefaultValue;
		PBString ls_notify_cust = PBString.DefaultValue;
		PBString ls_udf_level = PBString.DefaultValue;
		PBString ls_udf_srf_level = PBString.DefaultValue;
		PBString ls_udf_operator = PBString.DefaultValue;
		PBString ls_udf_value = PBString.DefaultValue;
		PBString ls_udf_data = PBString.DefaultValue;
		PBString ls_operator = PBString.DefaultValue;
		PBString ls_toption_upper = PBString.DefaultValue;
		// decimal {2}
		PBDecimal ldc_act_length = new PBDecimal(new decimal(0), 2);
		// decimal {2}
		PBDecimal ldc_act_width = new PBDecimal(new decimal(0), 2);
		// decimal {2}
		PBDecimal ldc_length = new PBDecimal(new decimal(0), 2);
		// decimal {2}
		PBDecimal ldc_width = new PBDecimal(new decimal(0), 2);
		// decimal {2}
		PBDecimal ldc_org_response = new PBDecimal(new decimal(0), 2);
		PBDateTime ldt_start_time = PBDateTime.DefaultValue;
		PBDateTime ldt_entry_date = PBDateTime.DefaultValue;
		PBDateTime ldt_null = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
		PBDateTime ldt_work_date = PBDateTime.DefaultValue;
		PBDateTime ldt_start_date = PBDateTime.DefaultValue;
		PBDateTime ldt_req_booked_date = PBDateTime.DefaultValue;
		PBDateTime ldt_req_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_manual_date = PBDateTime.DefaultValue;
		// array
		PBUnboundedDateTimeArray ldta_prompt_time = new PBUnboundedDateTimeArray();
		PBDate ld_work_date = PBDate.DefaultValue;
		// Request's work-order flag, taken from a_params; format "B" steps create a work order
		// only when it is true.
		PBBoolean lb_reqcf = PBBoolean.DefaultValue;
		// True when the function row's oride_ind is anything but "N". It then picks the function's
		// mail setting, the area lookup key and the completion-code function.
		PBBoolean lb_fnct_oride = PBBoolean.DefaultValue;
		// Result of the user-defined-field test for the current position; an action is created
		// only when it ends up true.
		PBBoolean lb_udf = PBBoolean.DefaultValue;
		// struct st_rs_req_mail
		c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		// struct st_rs_code_ret
		c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// struct st_rs_notify_ret
		c__st_rs_notify_ret lstr_notify = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		// struct st_rs_gen_notify_ret
		c__st_rs_gen_notify_ret lstr_gen_notify = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
		// ws_result
		c__ws_result lws_return = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		// u_rs_nvo_act_process
		c__u_rs_nvo_act_process lnvo_act_process = null;
		// declaration of cursor for later prepare and open
		DBCursor __dbcur_cv = null;
		// declaration of cursor for later prepare and open
		DBCursor __dbcur_cx = null;
		// declaration of cursor for later prepare and open
		DBCursor __dbcur_c2 = null;
		// declaration of cursor for later prepare and open
		DBCursor __dbcur_c3 = null;

		// Runtime handle of the current session that every PBSQL call below needs.
		nint of_rtthis() {
			return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
		}

		// singleton select: binds the input values and reads the row into the output values
		void of_select(string[] as_sql_parts, IPBValue[] aa_inputs, IPBValue[] aa_outputs, PBDataType[] aa_types) {
			// Runs a singleton select. as_sql_parts holds the SQL text split around each bind
			// value, so n inputs need n+1 parts; for example, 2 parts and 1 input give "...where
			// request_id = ?". One output descriptor is built per output value.
			DBOutputVarInfo[] la_out_info = new DBOutputVarInfo[aa_outputs.Length];
			for (int li_out_idx = 0; li_out_idx < la_out_info.Length; li_out_idx++) {
				la_out_info[li_out_idx] = new DBOutputVarInfo(false);
			}
			// The inner statement pairs the SQL fragments with the inputs, and the outer one adds
			// the output descriptors for the fetched columns.
			DBStatement l_select_stmt = new DBStatement(new DBStatement(as_sql_parts, aa_inputs), la_out_info);
			// The input array is passed as a shallow copy, and results are written into
			// aa_outputs. That is why each caller reads its variables back out of ipb_args after
			// the call. A null input array, as used by the parameter-table queries, passes
			// straight through.
			PBSQL.Select(of_rtthis(), l_select_stmt, aa_inputs == null ? null : (IPBValue[])aa_inputs.Clone(), aa_outputs, aa_types, c__traveller.GetCurrentApplication().sqlca);
		}

		// fetches the next row of an open cursor into the output values
		void of_fetch(DBCursor a_cursor, IPBValue[] aa_fetch_outputs, PBDataType[] aa_fetch_types) {
			// Fetches the next row of an already open cursor into aa_fetch_outputs. The caller
			// must open the cursor first and check SQLCode afterwards, since end of data shows up
			// only there.
			DBOutputVarInfo[] la_fetch_info = new DBOutputVarInfo[aa_fetch_outputs.Length];
			for (int li_fetch_idx = 0; li_fetch_idx < la_fetch_info.Length; li_fetch_idx++) {
				la_fetch_info[li_fetch_idx] = new DBOutputVarInfo(false);
			}
			PBSQL.Fetch(of_rtthis(), a_cursor, new DBStatement(la_fetch_info, DBFetchDirection.Next), aa_fetch_types, aa_fetch_outputs);
		}

		// Copies the action parameters into locals. The start time comes from s_assign_date, while
		// the entry and start dates both come from s_assign_time. ls_officer and
		// ls_default_officer start equal, but ls_officer is overwritten for each action.
		ll_request_id = a_params.s_request_id;
		ldt_start_time = a_params.s_assign_date;
		ldt_entry_date = a_params.s_assign_time;
		ldt_start_date = a_params.s_assign_time;
		ls_serv = a_params.s_service_code;
		ls_default_req = a_params.s_request_code;
		ls_area = a_params.s_area;
		ls_default_subarea = a_params.s_subarea;
		ls_provider = a_params.s_provider;
		ls_officer = a_params.s_officer;
		ls_default_officer = a_params.s_officer;
		ls_other_officer = a_params.s_alt_officer;
		ls_funct = a_params.s_function;
		// AssignFrom copies the values into the two-decimal locals; these feed the action's length
		// and width only for service-indicator steps of format "F".
		ldc_length.AssignFrom(a_params.s_length);
		ldc_width.AssignFrom(a_params.s_width);
		lb_reqcf = a_params.s_workorder;
		ls_prioritycode = a_params.s_priority;
		ls_mail = a_params.s_notify_from;
		// Two parallel arrays: entry k of the position array names a profile position, and entry k
		// of the time array is the time prompted for it.
		lla_prompt_time_pos.AssignFrom(a_params.s_prompt_time_pos);
		ldta_prompt_time.AssignFrom(a_params.s_prompt_time);

		// Null string and datetime values, passed where the action insert needs unset fields.
		ls_null.SetNull();
		ldt_null.SetNull();
		li_zero = new PBInt(0);
		ldc_org_response.AssignFrom(new PBDecimal(0));
		ls_no = new PBString("N");
		ls_yes = new PBString("Y");
		ls_open_status = new PBString("OPEN");
		ls_noresponse = new PBString("NORESPONSE");
		ls_completed_status = new PBString("COMPLETED");
		ls_done = new PBString("Done");
		// This act-process instance is used only for the customer-notification reason check and
		// the manual task; the timer pass uses iu_act_process instead.
		lnvo_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));

		{ IPBValue[] ipb_args = new IPBValue[] { ls_req_resp, ls_received_by, ldt_req_booked_date, ldt_req_booked_time, ls_notify_cust };
		// Reads the request's responsible officer, receiver, booked date and time, and
		// customer-notify flag. These later serve as officer sources "R" and "I" and as the
		// count-ind work date.
		of_select(new string[] { "select responsible_code,received_by,booked_date,booked_time,notify_cust_ind     from sr_requests    where request_id = ", " " }, new IPBValue[] { ll_request_id }, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String });
		ls_req_resp = (PBString)ipb_args[0]; ls_received_by = (PBString)ipb_args[1]; ldt_req_booked_date = (PBDateTime)ipb_args[2]; ldt_req_booked_time = (PBDateTime)ipb_args[3]; ls_notify_cust = (PBString)ipb_args[4]; }

		// insert the action status codes if they do not exist
		{ IPBValue[] ipb_args = new IPBValue[] { ls_status_name };
		// Checks whether the OPEN status code exists; a nonzero SQLCode, including not found,
		// triggers the insert below.
		of_select(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new IPBValue[] { ls_open_status }, ipb_args, new PBDataType[] { PBDataType.String });
		ls_status_name = (PBString)ipb_args[0]; }
		// Creates the OPEN status with its name and a final flag of "N", so the inserted actions
		// can refer to it.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)) {
			uf_ins_sr_status_types(ls_open_status, new PBString("Open"), new PBString("N"));
		} 
		{ IPBValue[] ipb_args = new IPBValue[] { ls_status_name };
		// Same existence check for COMPLETED, which is inserted with the flag "Y".
		of_select(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new IPBValue[] { ls_completed_status }, ipb_args, new PBDataType[] { PBDataType.String });
		ls_status_name = (PBString)ipb_args[0]; }
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)) {
			uf_ins_sr_status_types(ls_completed_status, new PBString("Completed"), new PBString("Y"));
		} 
		// With no function (null, empty or a single space) the mail setting comes from the request
		// type, and the override indicator is "N".
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_funct) | ls_funct == new PBString("") | ls_funct == new PBString(" ")) {
			ls_oride_ind = new PBString("N");
			{ IPBValue[] ipb_args = new IPBValue[] { ls_req_mail_notify };
			of_select(new string[] { "select mail_notify     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { ls_serv, ls_default_req }, ipb_args, new PBDataType[] { PBDataType.String });
			ls_req_mail_notify = (PBString)ipb_args[0]; }
		} 
		else {
			ls_oride_ind = new PBString("");
			{ IPBValue[] ipb_args = new IPBValue[] { ls_oride_ind, ls_fnct_mail_notify };
			// With a function, its row supplies both the override indicator and the mail setting;
			// if no row is found the indicator stays empty and becomes "N" below.
			of_select(new string[] { "select oride_ind,mail_notify     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_serv, ls_default_req, ls_funct }, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.String });
			ls_oride_ind = (PBString)ipb_args[0]; ls_fnct_mail_notify = (PBString)ipb_args[1]; }
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_oride_ind) | ls_oride_ind == new PBString("")) {
				ls_oride_ind = new PBString("N");
			} 
		} 
		// Any indicator other than "N" counts as an override and replaces the request-type mail
		// setting with the function's.
		if (ls_oride_ind == new PBString("N")) {
			lb_fnct_oride = new PBBoolean(false);
		} 
		else {
			lb_fnct_oride = new PBBoolean(true);
			ls_req_mail_notify = ls_fnct_mail_notify;
		} 
		{ IPBValue[] ipb_args = new IPBValue[] { ls_default_resp, ls_default_priority };
		// Reads the system-wide default responsible officer and priority from sr_parameters; this
		// query takes no bind values.
		of_select(new string[] { "select responsible_code,priority_code     from sr_parameters " }, null, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.String });
		ls_default_resp = (PBString)ipb_args[0]; ls_default_priority = (PBString)ipb_args[1]; }
		// An empty request code matches the area table's wildcard row "*ALL*".
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_default_req) | ls_default_req == new PBString("")) {
			ls_area_req = new PBString("*ALL*");
		} 
		else {
			ls_area_req = ls_default_req;
		} 
		// The function is used as the area key only when the function override is on; otherwise
		// the wildcard row is read.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_funct) | ls_funct == new PBString("") | lb_fnct_oride == new PBBoolean(false)) {
			ls_area_funct = new PBString("*ALL*");
		} 
		else {
			ls_area_funct = ls_funct;
		} 
		{ IPBValue[] ipb_args = new IPBValue[] { ls_action_officer };
		// Reads the action officer configured for this service, request, function, area and
		// provider combination.
		of_select(new string[] { "select action_officer     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " }, new IPBValue[] { ls_serv, ls_area_req, ls_area_funct, ls_area, ls_provider }, ipb_args, new PBDataType[] { PBDataType.String });
		ls_action_officer = (PBString)ipb_args[0]; }
		// A missing row or a null officer both give "", which later checks treat as no area
		// officer.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0) | Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_action_officer)) {
			ls_action_officer = new PBString("");
		} 
		// ls_fnct_found decides below whether the function row or the request type supplies the
		// step settings.
		ls_resp2 = new PBString("");
		ls_fnct_found = new PBString("N");
		// With no function there is no function row to use, so the request-type settings are
		// loaded next.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_funct) | ls_funct == new PBString("") | ls_funct == new PBString(" ")) {
			ls_fnct_oride = new PBString("N");
		} 
		else {
			{ IPBValue[] ipb_args = new IPBValue[] { ls_count_only, ls_profile_ind, ls_resp_code, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_acknow_code, ls_weekend_ind, ls_inc_shols, ls_serv_ind, ls_cal_code, ls_fnct_oride, ls_count_ind };
			// Loads the function-level settings, including its own override flag, into the same
			// variables that the request-type query fills.
			of_select(new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code,oride_ind,count_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_serv, ls_default_req, ls_funct }, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
			ls_count_only = (PBString)ipb_args[0]; ls_profile_ind = (PBString)ipb_args[1]; ls_resp_code = (PBString)ipb_args[2]; ls_mail_notify = (PBString)ipb_args[3]; ls_priority = (PBString)ipb_args[4]; li_resp_days = (PBInt)ipb_args[5]; li_resp_hrs = (PBInt)ipb_args[6]; ls_inc_sat = (PBString)ipb_args[7]; ls_inc_sun = (PBString)ipb_args[8]; ls_inc_hols = (PBString)ipb_args[9]; ls_action_format = (PBString)ipb_args[10]; ls_notify_client = (PBString)ipb_args[11]; ls_acknow_code = (PBString)ipb_args[12]; ls_weekend_ind = (PBString)ipb_args[13]; ls_inc_shols = (PBString)ipb_args[14]; ls_serv_ind = (PBString)ipb_args[15]; ls_cal_code = (PBString)ipb_args[16]; ls_fnct_oride = (PBString)ipb_args[17]; ls_count_ind = (PBString)ipb_args[18]; }
			// Only a found row with oride_ind "Y" marks the function as found; a null or empty
			// flag counts as "N".
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)) {
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_fnct_oride) | ls_fnct_oride == new PBString("")) {
					ls_fnct_oride = new PBString("N");
				} 
				if (ls_fnct_oride == new PBString("Y")) {
					ls_fnct_found = new PBString("Y");
				} 
			} 
		} 
		// When the function did not override, the request-type row replaces every setting loaded
		// above, including count_only and profile_ind. ls_fnct_oride is not in this column list
		// and keeps its value.
		if (ls_fnct_found == new PBString("N")) {
			{ IPBValue[] ipb_args = new IPBValue[] { ls_count_only, ls_profile_ind, ls_resp_code, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_acknow_code, ls_weekend_ind, ls_inc_shols, ls_serv_ind, ls_cal_code, ls_count_ind };
			of_select(new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code,count_ind     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { ls_serv, ls_default_req }, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
			ls_count_only = (PBString)ipb_args[0]; ls_profile_ind = (PBString)ipb_args[1]; ls_resp_code = (PBString)ipb_args[2]; ls_mail_notify = (PBString)ipb_args[3]; ls_priority = (PBString)ipb_args[4]; li_resp_days = (PBInt)ipb_args[5]; li_resp_hrs = (PBInt)ipb_args[6]; ls_inc_sat = (PBString)ipb_args[7]; ls_inc_sun = (PBString)ipb_args[8]; ls_inc_hols = (PBString)ipb_args[9]; ls_action_format = (PBString)ipb_args[10]; ls_notify_client = (PBString)ipb_args[11]; ls_acknow_code = (PBString)ipb_args[12]; ls_weekend_ind = (PBString)ipb_args[13]; ls_inc_shols = (PBString)ipb_args[14]; ls_serv_ind = (PBString)ipb_args[15]; ls_cal_code = (PBString)ipb_args[16]; ls_count_ind = (PBString)ipb_args[17]; }
		} 
		// A count-only setup creates no actions and returns "Y" at once.
		if (ls_count_only == new PBString("Y")) {
			ls_return = new PBString("Y");
			return ls_return;
		} 
		// A profile indicator of "N" means no workflow is run for this request, so it returns "N".
		if (ls_profile_ind == new PBString("N")) {
			ls_return = new PBString("N");
			return ls_return;
		} 
		ll_action_count = new PBLong(0);
		// Clears the positions list before the cursor refills it.
		lia_positions.AssignFrom(lia_empty);

		// Folds a null or single-space function into "" so that one test below covers all three.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_funct) | ls_funct == new PBString(" ")) {
			ls_funct = new PBString("");
		} 
		// Test for functions
		if (ls_funct == new PBString("")) {
			ls_queried_action = ls_funct;
		} 
		else {
			ll_fnct_rows = new PBLong(0);
			{ IPBValue[] ipb_args = new IPBValue[] { ll_fnct_rows };
			// Counts non-fasttrack profile rows that exist for this specific function. A fasttrack
			// value that is null, empty or a space counts as not fasttrack.
			of_select(new string[] { "select count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" }, new IPBValue[] { ls_serv, ls_default_req, ls_funct }, ipb_args, new PBDataType[] { PBDataType.Long });
			ll_fnct_rows = (PBLong)ipb_args[0]; }
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Without a function override the function-specific profile is ignored, even when it
			// has rows.
			if (ls_fnct_oride == new PBString("N")) {
				ll_fnct_rows = new PBLong(0);
			} 
			// Zero rows falls back to the default profile, marked by an empty queried action;
			// otherwise the function's own profile is used.
			if (ll_fnct_rows == new PBLong(0)) {
				ls_queried_action = new PBString("");
			} 
			else {
				ls_queried_action = ls_funct;
			} 
		} 
		// The count is of top-level steps (after_pos_no = 0) whose trigger priority equals the
		// request priority.
		ll_num_rows = new PBLong(0);
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_queried_action) | ls_queried_action == new PBString("") | ls_queried_action == new PBString(" ")) {
			ls_select_action = new PBString("");
			ls_text_string = new PBString(" ");
			{ IPBValue[] ipb_args = new IPBValue[] { ll_num_rows };
			// The default profile is stored with a function code of "", " " or null, so all three
			// are matched through the two bind values.
			of_select(new string[] { "select Count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and after_pos_no = 0    and trigger_priority = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" }, new IPBValue[] { ls_serv, ls_default_req, ls_select_action, ls_text_string, ls_prioritycode }, ipb_args, new PBDataType[] { PBDataType.Long });
			ll_num_rows = (PBLong)ipb_args[0]; }
		} 
		else {
			{ IPBValue[] ipb_args = new IPBValue[] { ll_num_rows };
			of_select(new string[] { "select Count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and after_pos_no = 0    and trigger_priority = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" }, new IPBValue[] { ls_serv, ls_default_req, ls_queried_action, ls_prioritycode }, ipb_args, new PBDataType[] { PBDataType.Long });
			ll_num_rows = (PBLong)ipb_args[0]; }
		} 
		// When no top-level step is tied to the request's priority, the priority is cleared. Steps
		// with an empty trigger priority then match the test in the position loop, since a null
		// trigger priority is also turned into "".
		if (ll_num_rows == new PBLong(0)) {
			ls_prioritycode = new PBString("");
		} 
		// Loads every non-fasttrack position of the chosen profile in ascending order, dependent
		// steps included; the loop below decides which ones create actions.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_queried_action) | ls_queried_action == new PBString("") | ls_queried_action == new PBString(" ")) {
			// default workflow is where function_code is not set
			ls_select_action = new PBString("");
			ls_text_string = new PBString(" ");
			__dbcur_cv = new DBCursor("__DBVARPrefix_cv", new string[] { 
   "   select position_no    from sr_req_profile    where service_code = ", 
   "    and request_code = ", 
   "    and (function_code = ", 
   " or function_code = ", 
   " or function_code is null)   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   order by service_code,request_code,function_code,position_no asc " }, new IPBValue[] { 
ls_serv, ls_default_req, ls_select_action, ls_text_string}, c__traveller.GetCurrentApplication().sqlca);
			// The cursor stays open only for the fetch loop and is closed right after it.
			PBSQL.Open(of_rtthis(), __dbcur_cv);
			if (ls_profile_ind == new PBString("N")) {
				ll_sqlcode = new PBLong(1);
			} 
			else {
				ll_sqlcode = new PBLong(0);
			} 
			// li_count doubles as the array index, so positions are stored at 1..li_count in
			// cursor order; for example, positions 10, 20 and 30 give lia_positions [10, 20, 30]
			// and li_count 3.
			li_count = new PBInt(0);
			while (ll_sqlcode == new PBLong(0)) {
				{ IPBValue[] ipb_args = new IPBValue[] { li_pos };
				of_fetch(__dbcur_cv, ipb_args, new PBDataType[] { PBDataType.Int });
				li_pos = (PBInt)ipb_args[0]; }
				// The fetch status is copied before it is tested; the first nonzero status,
				// normally end of data, leaves the loop without storing a value.
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sqlcode != new PBLong(0)) {
					break;
				} 
				li_count = li_count + new PBInt(1);
				// A null position number is stored as 0.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_pos)) {
					li_pos = new PBInt(0);
				} 
				((PBArray)lia_positions)[lia_positions.Extend((int)li_count)] = li_pos;
			} 
			// Closes the default-profile cursor before the positions are used.
			PBSQL.Close(of_rtthis(), __dbcur_cv);
		} 
		else {
			// Same loading loop for a function-specific profile, matching function_code exactly.
			__dbcur_cx = new DBCursor("__DBVARPrefix_cx", new string[] { 
   "   select position_no    from sr_req_profile    where service_code = ", 
   "    and request_code = ", 
   "    and function_code = ", 
   "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   order by service_code,request_code,function_code,position_no asc " }, new IPBValue[] { 
ls_serv, ls_default_req, ls_queried_action}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(of_rtthis(), __dbcur_cx);
			if (ls_profile_ind == new PBString("N")) {
				ll_sqlcode = new PBLong(1);
			} 
			else {
				ll_sqlcode = new PBLong(0);
			} 
			li_count = new PBInt(0);
			while (ll_sqlcode == new PBLong(0)) {
				{ IPBValue[] ipb_args = new IPBValue[] { li_pos };
				of_fetch(__dbcur_cx, ipb_args, new PBDataType[] { PBDataType.Int });
				li_pos = (PBInt)ipb_args[0]; }
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sqlcode != new PBLong(0)) {
					break;
				} 
				li_count = li_count + new PBInt(1);
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_pos)) {
					li_pos = new PBInt(0);
				} 
				((PBArray)lia_positions)[lia_positions.Extend((int)li_count)] = li_pos;
			} 
			// Closes the function-profile cursor; lia_positions and li_count are now complete for
			// either branch.
			PBSQL.Close(of_rtthis(), __dbcur_cx);
		} 

		// Go through all runs in the profile
		li_i = new PBInt(0);
		// Walks lia_positions by index; with li_count 3 the index runs 1, 2, 3 and the loop ends
		// when it reaches 4.
		ls_continue = new PBString("Y");
		while (ls_continue == new PBString("Y")) {
			li_i = li_i + new PBInt(1);
			// An empty profile (li_count 0) ends the loop on its first pass.
			if (li_i > li_count) {
				ls_continue = new PBString("N");
				break;
			} 
			// The position read here is the key for the full row select and is later stored on the
			// action.
			li_pos = (PBInt)((PBArray)lia_positions)[(PBLong)li_i];
			{ string[] la_sql_parts;
			IPBValue[] ipb_in;
			// Chooses the same profile that was loaded: the default one with its three-way
			// function match, or the exact function.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_queried_action) | ls_queried_action == new PBString("") | ls_queried_action == new PBString(" ")) {
				ls_select_action = new PBString("");
				ls_text_string = new PBString(" ");
				// The column list reads comments twice, into positions 3 and 14 of the output
				// array, and both land in ls_comments.
				la_sql_parts = new string[] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,   change_booked_date,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,trigger_priority,prompt_for_time,notify_oth_officer,notify_oth_sys,   udf_no,udf_level,udf_srf_level,op_code,udf_value     from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and position_no = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" };
				ipb_in = new IPBValue[] { ls_serv, ls_default_req, ls_select_action, ls_text_string, li_pos };
			} 
			else {
				la_sql_parts = new string[] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,   change_booked_date,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,trigger_priority,prompt_for_time,notify_oth_officer,notify_oth_sys,   udf_no,udf_level,udf_srf_level,op_code,udf_value     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" };
				ipb_in = new IPBValue[] { ls_serv, ls_default_req, ls_queried_action, li_pos };
			} 
			// istr_prompt_for_time is an instance field, so the prompt setting of the last
			// position read stays on the object after the call.
			IPBValue[] ipb_args = new IPBValue[] { li_pos, ls_assign, ls_resp_code, ls_comments, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_acknow_code, ls_comments, ls_weekend_ind, li_after_pos, ls_inc_shols, ls_cal_code, ls_chg_booked_date, ls_chg_action_reqd, ls_chg_action_officer, ls_chg_priority, ls_skip_time, ls_trigger_priority, istr_prompt_for_time, ls_notify_other_officer, ls_notify_other_sys, li_udf_no, ls_udf_level, ls_udf_srf_level, ls_udf_operator, ls_udf_value };
			of_select(la_sql_parts, ipb_in, ipb_args, new PBDataType[] { PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
			li_pos = (PBInt)ipb_args[0]; ls_assign = (PBString)ipb_args[1]; ls_resp_code = (PBString)ipb_args[2]; ls_comments = (PBString)ipb_args[3]; ls_mail_notify = (PBString)ipb_args[4]; ls_priority = (PBString)ipb_args[5]; li_resp_days = (PBInt)ipb_args[6]; li_resp_hrs = (PBInt)ipb_args[7]; ls_inc_sat = (PBString)ipb_args[8]; ls_inc_sun = (PBString)ipb_args[9]; ls_inc_hols = (PBString)ipb_args[10]; ls_action_format = (PBString)ipb_args[11]; ls_notify_client = (PBString)ipb_args[12]; ls_acknow_code = (PBString)ipb_args[13]; ls_comments = (PBString)ipb_args[14]; ls_weekend_ind = (PBString)ipb_args[15]; li_after_pos = (PBInt)ipb_args[16]; ls_inc_shols = (PBString)ipb_args[17]; ls_cal_code = (PBString)ipb_args[18]; ls_chg_booked_date = (PBString)ipb_args[19]; ls_chg_action_reqd = (PBString)ipb_args[20]; ls_chg_action_officer = (PBString)ipb_args[21]; ls_chg_priority = (PBString)ipb_args[22]; ls_skip_time = (PBString)ipb_args[23]; ls_trigger_priority = (PBString)ipb_args[24]; istr_prompt_for_time = (PBString)ipb_args[25]; ls_notify_other_officer = (PBString)ipb_args[26]; ls_notify_other_sys = (PBString)ipb_args[27]; li_udf_no = (PBInt)ipb_args[28]; ls_udf_level = (PBString)ipb_args[29]; ls_udf_srf_level = (PBString)ipb_args[30]; ls_udf_operator = (PBString)ipb_args[31]; ls_udf_value = (PBString)ipb_args[32]; }

			// A failed row select ends the whole position loop, not just this position, so later
			// positions get no actions in this pass.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (ll_sqlcode != new PBLong(0)) {
				break;
			} 
			// A null trigger priority becomes "" so it can equal a cleared request priority.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_trigger_priority)) {
				ls_trigger_priority = new PBString("");
			} 
			// A missing action format defaults to "D".
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_action_format) | ls_action_format == new PBString("")) {
				ls_action_format = new PBString("D");
			} 
			// Builds the code lookup for this step's description from service, request, queried
			// function and assign code; the text feeds the mail and notify entries.
			lstr_code.s_code_no = new PBInt(32);
			lstr_code.s_key1 = ls_serv;
			lstr_code.s_key2 = ls_default_req;
			lstr_code.s_key3 = ls_queried_action;
			lstr_code.s_key4 = ls_assign;
			ls_action_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			// Only top-level steps (after position null or 0) whose trigger priority equals the
			// request priority are created here. Steps that follow another position are skipped in
			// this pass.
			if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_after_pos) | li_after_pos == new PBInt(0)) & ls_trigger_priority == ls_prioritycode) {
				// A step with a nonzero UDF number at level "R" is created only when the request's
				// stored UDF value passes the configured comparison. Any other step counts as a
				// pass, as set in the else branch.
				if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_udf_no) | li_udf_no == new PBInt(0)) & ls_udf_level == new PBString("R")) {
					// select the request's value of the user defined field
					ls_udf_data = new PBString("");
					lb_udf = new PBBoolean(false);
					{ IPBValue[] ipb_args = new IPBValue[] { ls_udf_data };
					// The UDF level compare is case-insensitive; when no row is found ls_udf_data
					// keeps the "" set just above, and the step fails the test.
					of_select(new string[] { "select data_value     from sr_req_udf    where udf_no = ", "    and upper (udf_level)= upper (", ")   and request_id = ", " " }, new IPBValue[] { li_udf_no, ls_udf_srf_level, ll_request_id }, ipb_args, new PBDataType[] { PBDataType.String });
					ls_udf_data = (PBString)ipb_args[0]; }
					// A configured value that parses as a date is reformatted to dd-mmm-yyyy so it
					// compares against stored text in that form.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsDate(ls_udf_value)) {
						ls_udf_value = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Date(ls_udf_value), new PBString("dd-mmm-yyyy"));
					} 
					// An empty request value never matches, whatever the operator.
					if (ls_udf_data != new PBString("")) {
						ls_operator = ls_udf_operator;
						// Test the operators (=, <>, >, <, >=, <=)
						if (ls_operator == new PBString("=")) {
							if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_data) == Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_value)) {
								lb_udf = new PBBoolean(true);
								istr_udf_act = new PBString("Y");
							} 
						} 
						else if (ls_operator == new PBString("<>")) {
							if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_data) != Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_value)) {
								lb_udf = new PBBoolean(true);
								istr_udf_act = new PBString("Y");
							} 
						} 
						else if (ls_operator == new PBString(">")) {
							// Same string comparison for greater-than, on the upper-cased texts.
							if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_data) > Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_value)) {
								lb_udf = new PBBoolean(true);
								istr_udf_act = new PBString("Y");
							} 
						} 
						else if (ls_operator == new PBString("<")) {
							if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_data) < Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_value)) {
								lb_udf = new PBBoolean(true);
								istr_udf_act = new PBString("Y");
							} 
						} 
						else if (ls_operator == new PBString(">=")) {
							if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_data) >= Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_value)) {
								lb_udf = new PBBoolean(true);
								istr_udf_act = new PBString("Y");
							} 
						} 
						else if (ls_operator == new PBString("<=")) {
							if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_data) <= Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_udf_value)) {
								lb_udf = new PBBoolean(true);
								istr_udf_act = new PBString("Y");
							} 
						} 
					} 
				} 
				else {
					// Steps without a request-level UDF condition always pass.
					lb_udf = new PBBoolean(true);
				} 
				// The action is created only for steps that passed the UDF test.
				if (lb_udf == new PBBoolean(true)) {
					// Allocate a responsible officer for this task
					if (ls_weekend_ind == new PBString("I")) {
						// The officer source comes from ls_weekend_ind: "I" uses the receiver, "R"
						// the request's responsible officer, "C" the area action officer when one
						// is set, "F" the facility owner, and "K" the ad hoc list. Otherwise the
						// profile row's responsible code stays.
						ls_resp_code = ls_received_by;
					} 
					if (ls_weekend_ind == new PBString("R")) {
						ls_resp_code = ls_req_resp;
					} 
					// For "C" with no area officer, the profile's responsible code is kept.
					if (ls_weekend_ind == new PBString("C") & ls_action_officer != new PBString("")) {
						ls_resp_code = ls_action_officer;
					} 
					// For "F" only the first facility row of the request is fetched, and its owner
					// becomes the responsible officer.
					if (ls_weekend_ind == new PBString("F")) {
						// Get the new facility owner
						__dbcur_c2 = new DBCursor("__DBVARPrefix_c2", new string[] { 
   "select facility_id from sr_req_facilities where request_id = ", 
   " " }, new IPBValue[] { 
ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
						// The cursor is opened, read once and closed, so any further facility rows
						// are not looked at.
						PBSQL.Open(of_rtthis(), __dbcur_c2);
						{ IPBValue[] ipb_args = new IPBValue[] { ll_facility_id };
						of_fetch(__dbcur_c2, ipb_args, new PBDataType[] { PBDataType.Long });
						ll_facility_id = (PBLong)ipb_args[0]; }
						PBSQL.Close(of_rtthis(), __dbcur_c2);
						// Owner lookup keyed by the fetched facility id; a null or empty owner
						// falls back to the default responsible code in sr_parameters.
						if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_facility_id) | ll_facility_id > new PBLong(0)) {
							{ IPBValue[] ipb_args = new IPBValue[] { ls_resp_code };
							of_select(new string[] { "select responsible_code     from sr_new_facility    where facility_id = ", " " }, new IPBValue[] { ll_facility_id }, ipb_args, new PBDataType[] { PBDataType.String });
							ls_resp_code = (PBString)ipb_args[0]; }
							if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_resp_code) | ls_resp_code == new PBString("")) {
								{ IPBValue[] ipb_args = new IPBValue[] { ls_resp_code };
								// Falls back to the system default responsible officer when the
								// facility has no owner.
								of_select(new string[] { "select responsible_code     from sr_parameters " }, null, ipb_args, new PBDataType[] { PBDataType.String });
								ls_resp_code = (PBString)ipb_args[0]; }
							} 
						} 
						else {
							{ IPBValue[] ipb_args = new IPBValue[] { ls_resp_code };
							// Without a usable facility id, the system default responsible officer
							// is used.
							of_select(new string[] { "select responsible_code     from sr_parameters " }, null, ipb_args, new PBDataType[] { PBDataType.String });
							ls_resp_code = (PBString)ipb_args[0]; }
						} 
					} 
					// The alternate officer from a_params replaces the chosen officer only for the
					// entry at index 1 of the positions list. If that position creates no action,
					// no later action gets the alternate officer.
					if (li_i == new PBInt(1) & ls_other_officer != new PBString("")) {
						ls_resp_code = ls_other_officer;
					} 
					else if (ls_weekend_ind == new PBString("K")) {
						// For "K", the instance arrays ii_adhoc_pos and istr_adhoc_officer are
						// read in parallel; the first entry whose position equals this step's
						// position supplies the officer.
						for (li_loop_index = new PBInt(1); li_loop_index <= (PBInt)Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ii_adhoc_pos); li_loop_index = li_loop_index + new PBInt(1)) {
							if ((PBInt)((PBArray)ii_adhoc_pos)[(PBLong)li_loop_index] == li_pos) {
								ls_resp_code = (PBString)((PBArray)istr_adhoc_officer)[(PBLong)li_loop_index];
								break;
							} 
						} 
					} 
					// An empty officer code falls back to ls_resp2, then to the area action
					// officer or the caller's officer. A set code is used as it stands.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_resp_code) | ls_resp_code == new PBString("") | ls_resp_code == new PBString(" ")) {
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_resp2) | ls_resp2 == new PBString("") | ls_resp2 == new PBString(" ")) {
							if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_resp) | ls_resp == new PBString("") | ls_resp == new PBString(" ")) {
								ls_selected_officer = ls_default_officer;
							} 
							else {
								ls_selected_officer = ls_action_officer;
							} 
						} 
						else {
							ls_selected_officer = ls_resp2;
						} 
					} 
					else {
						ls_selected_officer = ls_resp_code;
					} 
					// The chosen code goes through f_rs_chk_officer, and its result is the officer
					// the action is assigned to and mailed.
					ls_officer = c__f_rs_chk_officer.f_rs_chk_officer(ls_selected_officer);
					{ IPBValue[] ipb_args = new IPBValue[] { ls_terminate_ind, ls_alt_officer, ls_status_ind, ls_div_code, ls_dep_code };
					// Reads the officer's status, alternate, division and department; division and
					// department are stored on the action.
					of_select(new string[] { "select terminate_ind,other_officer,status_ind,div_code,dep_code     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { ls_officer }, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
					ls_terminate_ind = (PBString)ipb_args[0]; ls_alt_officer = (PBString)ipb_args[1]; ls_status_ind = (PBString)ipb_args[2]; ls_div_code = (PBString)ipb_args[3]; ls_dep_code = (PBString)ipb_args[4]; }
					ll_num_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// An officer with status "N" who has an alternate is replaced by that
					// alternate. The alternate is not checked again.
					if (ls_status_ind == new PBString("N") & !(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_alt_officer) | ls_alt_officer == new PBString(""))) {
						ls_officer = ls_alt_officer;
					} 
					// For area-based steps, the area row can replace the response time and the
					// calendar settings.
					if (ls_weekend_ind == new PBString("C")) {
						{ IPBValue[] ipb_args = new IPBValue[] { li_norm_days, li_norm_hrs, ls_area_inc_sat, ls_area_inc_sun, ls_area_inc_hols, ls_area_inc_shols, ls_area_cal_code, ls_area_weekend_ind };
						// Same area key as the action-officer lookup earlier: wildcard request and
						// function codes unless set.
						of_select(new string[] { "select norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_ind     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " }, new IPBValue[] { ls_serv, ls_area_req, ls_area_funct, ls_area, ls_provider }, ipb_args, new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
						li_norm_days = (PBInt)ipb_args[0]; li_norm_hrs = (PBInt)ipb_args[1]; ls_area_inc_sat = (PBString)ipb_args[2]; ls_area_inc_sun = (PBString)ipb_args[3]; ls_area_inc_hols = (PBString)ipb_args[4]; ls_area_inc_shols = (PBString)ipb_args[5]; ls_area_cal_code = (PBString)ipb_args[6]; ls_area_weekend_ind = (PBString)ipb_args[7]; }
						// Null area days or hours count as 0, so the override test below needs at
						// least one nonzero value.
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_norm_days)) {
							li_norm_days = new PBInt(0);
						} 
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_norm_hrs)) {
							li_norm_hrs = new PBInt(0);
						} 
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)) {
							// Area settings replace the step's only when days or hours is nonzero.
							// Then the calendar flags, calendar code and weekend indicator all
							// change together, so the due date uses the area's rules.
							if (li_norm_days != new PBInt(0) | li_norm_hrs != new PBInt(0)) {
								li_resp_days = li_norm_days;
								li_resp_hrs = li_norm_hrs;
								ls_inc_sat = ls_area_inc_sat;
								ls_inc_sun = ls_area_inc_sun;
								ls_inc_hols = ls_area_inc_hols;
								ls_inc_shols = ls_area_inc_shols;
								ls_cal_code = ls_area_cal_code;
								ls_weekend_ind = ls_area_weekend_ind;
							} 
						} 
					} 
					// With count_ind "Y" the due time is the request's booked time; otherwise it
					// is calculated from the start date using the step's days, hours and calendar
					// flags.
					if (ls_count_ind == new PBString("Y")) {
						ldt_work_date = ldt_req_booked_time;
					} 
					else {
						ldt_work_date = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_start_date, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ls_cal_code, ls_weekend_ind);
					} 
					// prompted times passed through for this step
					if (istr_prompt_for_time == new PBString("D") | istr_prompt_for_time == new PBString("A") | istr_prompt_for_time == new PBString("C")) {
						// Steps with a prompt mode of "D", "A" or "C" can take their due time from
						// the times the caller passed in.
						if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lla_prompt_time_pos) > new PBLong(0)) {
							for (ll_screen_pos = new PBLong(1); ll_screen_pos <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lla_prompt_time_pos); ll_screen_pos = ll_screen_pos + new PBLong(1)) {
								ll_original_pos = (PBLong)((PBArray)lla_prompt_time_pos)[ll_screen_pos];
								// Every screen entry is checked with no break, so the last one for
								// this position wins; for example, positions [20, 40] with li_pos
								// 40 use the second prompted time.
								if (ll_original_pos == (PBLong)li_pos) {
									ldt_work_date = (PBDateTime)((PBArray)ldta_prompt_time)[ll_screen_pos];
								} 
							} 
						} 
					} 
					// The booked date keeps only the date part of the work date, at midnight,
					// while the work date keeps its time of day.
					ld_work_date = Sybase.PowerBuilder.PBSystemFunctions.Date(ldt_work_date);
					ldt_booked_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_work_date);
					// Length and width from the request are copied only for service-indicator
					// steps of format "F"; every other step stores 0 for both.
					if (ls_serv_ind == new PBString("Y") & ls_action_format == new PBString("F")) {
						ldc_act_length.AssignFrom(ldc_length);
						ldc_act_width.AssignFrom(ldc_width);
					} 
					else {
						ldc_act_length.AssignFrom(new PBDecimal(0));
						ldc_act_width.AssignFrom(new PBDecimal(0));
					} 
					// An empty or null step priority falls back to the system default priority.
					if (ls_priority == new PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_priority)) {
						ls_priority = ls_default_priority;
					} 
					{ IPBValue[] ipb_args = new IPBValue[] { ll_next_action_id };
					// Takes the next action id from sr_parameters; a null or non-positive value
					// restarts numbering at 1.
					of_select(new string[] { "select next_action_id     from sr_parameters " }, null, ipb_args, new PBDataType[] { PBDataType.Long });
					ll_next_action_id = (PBLong)ipb_args[0]; }
					ll_num_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_next_action_id) | ll_next_action_id < new PBLong(1)) {
						ll_next_action_id = new PBLong(1);
					} 
					// For example, a stored value of 5 makes this action 5 and writes back 6
					// before the insert.
					ll_assigned_action_no = ll_next_action_id;
					// il_act_id holds the id of the most recently created action when the method
					// returns.
					il_act_id = ll_assigned_action_no;
					ll_next_action_id = ll_next_action_id + new PBLong(1);
					uf_upd_sr_parameters_2(ll_next_action_id);
					// Inserts the action as open with a NORESPONSE result, the chosen officer,
					// booked and work dates, position and after-position, dimensions, division and
					// department, and the four change flags and skip-time flag from the profile
					// row.
					uf_ins_sr_assigned_to(ll_request_id, ls_officer, ldt_start_time, ldt_entry_date, ls_assign, ls_noresponse, ldt_null, ldt_null, ls_open_status, ls_comments, ls_no, ls_null, ldt_null, ls_no, ldt_booked_date, ldt_work_date, ls_mail_notify, ls_priority, ls_action_format, li_zero, ls_null, li_pos, li_after_pos, ldc_org_response, ls_yes, ls_no, ldc_act_length, ldc_act_width, ll_assigned_action_no, ls_div_code, ls_dep_code, li_zero, li_zero, li_zero, ls_no, ls_chg_booked_date, ls_chg_action_reqd, ls_chg_action_officer, ls_chg_priority, ls_skip_time);
					ll_action_count = ll_action_count + new PBLong(1);
					((PBArray)lla_action_ids)[lla_action_ids.Extend((int)ll_action_count)] = ll_assigned_action_no;
					// The completion-code function is the request's function only under an
					// override. Otherwise it is an empty value, stored as a single space when
					// gstr_dbms is "O" and as "" otherwise.
					if (lb_fnct_oride == new PBBoolean(true)) {
						ls_comp_funct = ls_funct;
					} 
					else {
						if (gstr_dbms == new PBString("O")) {
							ls_comp_funct = new PBString(" ");
						} 
						else {
							ls_comp_funct = new PBString("");
						} 
					} 
					{ IPBValue[] ipb_args = new IPBValue[] { ls_comp_serv };
					// Makes sure a NORESPONSE completion code exists for this service, request,
					// function and assign code.
					of_select(new string[] { "select service_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " }, new IPBValue[] { ls_serv, ls_default_req, ls_comp_funct, ls_assign, ls_noresponse }, ipb_args, new PBDataType[] { PBDataType.String });
					ls_comp_serv = (PBString)ipb_args[0]; }
					ll_num_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// Any nonzero status, including not found, inserts the completion code "Not
					// started yet" linked to the OPEN status.
					if (ll_num_rows != new PBLong(0)) {
						uf_ins_sr_actn_comp_code(ls_serv, ls_default_req, ls_comp_funct, ls_assign, ls_noresponse, new PBString("Not started yet"), ls_open_status, new PBString("Y"));
					} 
					// Mail settings "Y", "F", "M" and "D" notify the assigned officer; the setting
					// itself is passed on to the mail-body builder.
					if (ls_mail_notify == new PBString("Y") | ls_mail_notify == new PBString("F") | ls_mail_notify == new PBString("M") | ls_mail_notify == new PBString("D")) {
						// Null description and comments are turned into "", so the concatenated
						// texts below are not made null.
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_action_desc)) {
							ls_action_desc = new PBString("");
						} 
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_comments)) {
							ls_comments = new PBString("");
						} 
						ls_message = new PBString("\r\nAction required ") + ls_action_desc + new PBString(".\r\nComments: ") + ls_comments;
						lstr_mail.s_officer_id = ls_officer;
						lstr_mail.s_req_id = ll_request_id;
						lstr_mail.s_act_id = ll_assigned_action_no;
						// The body line gives the description, the due date as dd-mm-yyyy and the
						// time from the work date, followed by the responsibility note.
						lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_request_id, ll_assigned_action_no, ls_action_desc + new PBString(" - Due ") + Sybase.PowerBuilder.PBSystemFunctions.String(ldt_booked_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Time(ldt_work_date), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("You are responsible for this Task"), new PBString(""), ls_mail_notify);
						lstr_mail.s_reason = ls_action_desc + new PBString(" - ") + new PBString("You are responsible for this Task");
						lstr_mail.s_officer_type = new PBString("A");
						c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
						lstr_notify.s_request_id = ll_request_id;
						// This log entry carries action id 0, while the information entries below
						// carry the new action's id.
						lstr_notify.s_action_id = new PBLong(0);
						lstr_notify.s_officer_code = ls_officer;
						lstr_notify.s_officer_type = new PBString("A");
						lstr_notify.s_log_type = new PBString("G");
						lstr_notify.s_class = new PBString("A");
						lstr_code.s_code_no = new PBInt(6);
						lstr_code.s_key1 = ls_officer;
						// Code lookup number 6, keyed by officer code, supplies the name shown in
						// the log text.
						ls_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
						ls_text_link = new PBString("Email generated for Task: ") + ls_action_desc + new PBString(" for ") + ls_officer_name + new PBString(" \r\n ") + ls_comments;
						lstr_notify.s_comments = ls_text_link;
						lstr_notify.s_auto_ind = new PBString("Y");
						lstr_notify.s_class = new PBString("R");
						// The sender is set only when the caller gave one; otherwise lstr_notify
						// keeps whatever sender it held before.
						if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_mail) | ls_mail == new PBString(""))) {
							lstr_notify.s_sender_code = ls_mail;
						} 
						// lstr_notify is passed by reference and reused for the later entries, so
						// any field not set again carries over.
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
					} 
					// A configured other officer gets an information-only mail and a log entry
					// tied to the new action.
					if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_notify_other_officer) | ls_notify_other_officer == new PBString(""))) {
						ls_message = new PBString("\r\nAction required ") + ls_action_desc + new PBString(".\r\nComments: ") + ls_comments;
						lstr_mail.s_officer_id = ls_notify_other_officer;
						lstr_mail.s_req_id = ll_request_id;
						lstr_mail.s_act_id = ll_assigned_action_no;
						// Information mails always pass "Y" as the notify setting, whatever the
						// step's mail setting is.
						lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_request_id, ll_assigned_action_no, ls_action_desc + new PBString(" - Due ") + Sybase.PowerBuilder.PBSystemFunctions.String(ldt_booked_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Time(ldt_work_date), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("For your information"), new PBString(""), new PBString("Y"));
						lstr_mail.s_reason = ls_action_desc + new PBString(" - ") + new PBString("For Your Information");
						c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
						lstr_notify.s_request_id = ll_request_id;
						lstr_notify.s_action_id = ll_assigned_action_no;
						lstr_notify.s_officer_code = ls_notify_other_officer;
						lstr_notify.s_officer_type = new PBString("A");
						lstr_notify.s_log_type = new PBString("G");
						lstr_notify.s_class = new PBString("A");
						lstr_code.s_code_no = new PBInt(6);
						lstr_code.s_key1 = ls_notify_other_officer;
						ls_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
						ls_text_link = new PBString("Email generated for Task: ") + ls_action_desc + new PBString(" for ") + ls_officer_name + new PBString(" \r\n ") + ls_comments + new PBString("\r\nFor your information.");
						lstr_notify.s_comments = ls_text_link;
						lstr_notify.s_auto_ind = new PBString("Y");
						lstr_notify.s_class = new PBString("R");
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
					} 
					// A null or empty system-notify setting means no extra recipient is notified.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_notify_other_sys) | ls_notify_other_sys == new PBString("")) {
						ls_notify_other_sys = new PBString("N");
					} 
					// The extra recipient is picked with the same codes as the officer source:
					// "I", "R", "C", "F".
					if (ls_notify_other_sys != new PBString("N")) {
						if (ls_notify_other_sys == new PBString("I")) {
							ls_other_notify_officer = ls_received_by;
						} 
						else if (ls_notify_other_sys == new PBString("R")) {
							ls_other_notify_officer = ls_req_resp;
						} 
						else if (ls_notify_other_sys == new PBString("C") & ls_action_officer != new PBString("")) {
							ls_other_notify_officer = ls_action_officer;
						} 
						else if (ls_notify_other_sys == new PBString("F")) {
							// Get the new facility owner
							__dbcur_c3 = new DBCursor("__DBVARPrefix_c3", new string[] { 
   "select facility_id from sr_req_facilities where request_id = ", 
   " " }, new IPBValue[] { 
ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
							// As before, only the first facility of the request is read, and the
							// cursor is closed at once.
							PBSQL.Open(of_rtthis(), __dbcur_c3);
							{ IPBValue[] ipb_args = new IPBValue[] { ll_facility_id };
							of_fetch(__dbcur_c3, ipb_args, new PBDataType[] { PBDataType.Long });
							ll_facility_id = (PBLong)ipb_args[0]; }
							PBSQL.Close(of_rtthis(), __dbcur_c3);
							// Owner lookup keyed by the fetched facility id, falling back to the
							// system default responsible officer when the owner is empty.
							if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_facility_id) | ll_facility_id > new PBLong(0)) {
								{ IPBValue[] ipb_args = new IPBValue[] { ls_other_notify_officer };
								of_select(new string[] { "select responsible_code     from sr_new_facility    where facility_id = ", " " }, new IPBValue[] { ll_facility_id }, ipb_args, new PBDataType[] { PBDataType.String });
								ls_other_notify_officer = (PBString)ipb_args[0]; }
								if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_other_notify_officer) | ls_other_notify_officer == new PBString("")) {
									{ IPBValue[] ipb_args = new IPBValue[] { ls_other_notify_officer };
									of_select(new string[] { "select responsible_code     from sr_parameters " }, null, ipb_args, new PBDataType[] { PBDataType.String });
									ls_other_notify_officer = (PBString)ipb_args[0]; }
								} 
							} 
							else {
								{ IPBValue[] ipb_args = new IPBValue[] { ls_other_notify_officer };
								// Without a usable facility id, the system default responsible
								// officer is the extra recipient.
								of_select(new string[] { "select responsible_code     from sr_parameters " }, null, ipb_args, new PBDataType[] { PBDataType.String });
								ls_other_notify_officer = (PBString)ipb_args[0]; }
							} 
						} 
						ls_message = new PBString("\r\nAction required ") + ls_action_desc + new PBString(".\r\nComments: ") + ls_comments;
						// lstr_mail is shared with the earlier sends, so fields such as
						// s_officer_type are not set again here and keep earlier values.
						lstr_mail.s_officer_id = ls_other_notify_officer;
						lstr_mail.s_req_id = ll_request_id;
						lstr_mail.s_act_id = ll_assigned_action_no;
						lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_request_id, ll_assigned_action_no, ls_action_desc + new PBString(" - Due ") + Sybase.PowerBuilder.PBSystemFunctions.String(ldt_booked_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Time(ldt_work_date), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("For your information"), new PBString(""), new PBString("Y"));
						lstr_mail.s_reason = ls_action_desc + new PBString(" - ") + new PBString("For Your Information");
						c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
						lstr_notify.s_request_id = ll_request_id;
						lstr_notify.s_action_id = ll_assigned_action_no;
						lstr_notify.s_officer_code = ls_other_notify_officer;
						lstr_notify.s_officer_type = new PBString("A");
						lstr_notify.s_log_type = new PBString("G");
						lstr_notify.s_class = new PBString("A");
						lstr_code.s_code_no = new PBInt(6);
						lstr_code.s_key1 = ls_other_notify_officer;
						ls_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
						ls_text_link = new PBString("Email generated for Task: ") + ls_action_desc + new PBString(" for ") + ls_officer_name + new PBString(" \r\n ") + ls_comments + new PBString("\r\nFor your information.");
						lstr_notify.s_comments = ls_text_link;
						lstr_notify.s_auto_ind = new PBString("Y");
						lstr_notify.s_class = new PBString("R");
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
					} 
					// Customer notification applies only when the request's notify-customer flag
					// is "Y" and the request has at least one linked name.
					if (ls_notify_cust == new PBString("Y")) {
						{ IPBValue[] ipb_args = new IPBValue[] { ll_name_count };
						// A count of 0 names skips the customer step entirely.
						of_select(new string[] { "select count (name_id)    from sr_req_names    where request_id = ", " " }, new IPBValue[] { ll_request_id }, ipb_args, new PBDataType[] { PBDataType.Long });
						ll_name_count = (PBLong)ipb_args[0]; }
						if (ll_name_count > new PBLong(0)) {
							{ IPBValue[] ipb_args = new IPBValue[] { ls_toption, ls_tsubject, ls_tmessage, ls_tdocname, ls_tsms };
							// Looks up the customer notify setup for this exact function and
							// position, using the request's function and not the queried one.
							of_select(new string[] { "select oi_notify_type,oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg     from sr_cust_notify    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { ls_serv, ls_default_req, ls_funct, li_pos }, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
							ls_toption = (PBString)ipb_args[0]; ls_tsubject = (PBString)ipb_args[1]; ls_tmessage = (PBString)ipb_args[2]; ls_tdocname = (PBString)ipb_args[3]; ls_tsms = (PBString)ipb_args[4]; }
							// A missing or empty option becomes "N", which matches no branch
							// below.
							if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_toption) | ls_toption == new PBString("")) {
								ls_toption = new PBString("N");
							} 
							// Options "E", "S" and "B" are compared case-sensitively and handed to
							// f_rs_gen_notify with event "O", the receiver as event officer, and
							// this position. Its result replaces lstr_gen_notify.
							if (ls_toption == new PBString("E") | ls_toption == new PBString("S") | ls_toption == new PBString("B")) {
								lstr_gen_notify.s_req_id = ll_request_id;
								lstr_gen_notify.s_act_id = ll_assigned_action_no;
								lstr_gen_notify.s_name_id = new PBLong(0);
								lstr_gen_notify.s_event = new PBString("O");
								lstr_gen_notify.s_event_officer = ls_received_by;
								lstr_gen_notify.s_position_no = (PBLong)li_pos;
								lstr_gen_notify.s_assign_code = new PBString("");
								lstr_gen_notify.s_action_code = new PBString("");
								lstr_gen_notify = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lstr_gen_notify));
							} 
							else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_toption) == new PBString("T") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_toption) == new PBString("L") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_toption) == new PBString("P")) {
								{ IPBValue[] ipb_args = new IPBValue[] { ls_username };
								// Options "T", "L" and "P" in any case need the receiver's user id
								// for the notification-reason check.
								of_select(new string[] { "select user_id     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { ls_received_by }, ipb_args, new PBDataType[] { PBDataType.String });
								ls_username = (PBString)ipb_args[0]; }
								// The upper-cased option selects the label used in the manual
								// task's note.
								ls_toption_upper = Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_toption);
								if (ls_toption_upper == new PBString("T")) {
									ls_oi_type = new PBString("Telephone");
								} 
								else if (ls_toption_upper == new PBString("L")) {
									ls_oi_type = new PBString("Letter");
								} 
								else if (ls_toption_upper == new PBString("P")) {
									ls_oi_type = new PBString("In Person");
								} 
								// determine if a manual customer notification task is needed
								lws_return = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_act_process.uf_chk_notification_reason(ls_serv, ls_default_req, ls_funct, ls_oride_ind, ls_toption, ls_username));
								// A non-empty ws_message from the reason check is the assign code
								// for a manual follow-up task.
								ls_cust_resp = lws_return.ws_message;
								if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_cust_resp) | ls_cust_resp == new PBString(""))) {
									// The due offset comes from the APPLICATION setting
									// NotifyCustomerDefaultResponseDays, with "2" as the default;
									// for example, 2 gives a date 2 days past the start date, with
									// 0 hours and every calendar flag "N".
									ll_resp_days = Sybase.PowerBuilder.PBSystemFunctions.Long(c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyCustomerDefaultResponseDays"), new PBString("2")));
									ldt_manual_date = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_start_date, (PBInt)ll_resp_days, new PBInt(0), new PBString("N"), new PBString("N"), new PBString("N"), new PBString("N"), new PBString(""), new PBString("N"));
									ls_manual_body = new PBString("Manual task created for ") + ls_oi_type + new PBString(" customer notification");
									// The manual task goes to the action's officer on the
									// calculated date, with the receiver as creator.
									lws_return = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_act_process.uf_create_manual_action(ll_request_id, ls_cust_resp, ls_officer, Sybase.PowerBuilder.PBSystemFunctions.Date(ldt_manual_date), new PBString("N"), new PBString(""), new PBBoolean(false), new PBString("N"), ls_received_by));
									// A positive ws_status is taken as the new action's id: it is
									// turned into a string and a note naming the contact type is
									// attached.
									if (lws_return.ws_status > new PBLong(0)) {
										c__f_rs_set_comment.f_rs_set_comment(Sybase.PowerBuilder.PBSystemFunctions.String(lws_return.ws_status), new PBString("A"), new PBString("Notes"), ls_manual_body, ls_received_by);
									} 
								} 
							} 
						} 
					} 
					// Format "W" always creates a work order for the action, while format "B" does
					// so only when the request has the work-order flag set.
					if (ls_action_format == new PBString("W")) {
						c__f_rs_create_workorder.f_rs_create_workorder(ll_request_id, ll_assigned_action_no, ls_officer, ls_action_format);
					} 
					else if (ls_action_format == new PBString("B") & lb_reqcf == new PBBoolean(true)) {
						c__f_rs_create_workorder.f_rs_create_workorder(ll_request_id, ll_assigned_action_no, ls_officer, ls_action_format);
					} 
				} 
			} 
		} 

		// start the timers and statistics for the new actions
		ls_return = new PBString("N");
		// Second pass: every action created above gets its timer and statistics only after all
		// inserts are done.
		ll_action_index = new PBLong(0);
		// The loop runs one step past the count; the inner test stops the extra step from indexing
		// past lla_actions. With 2 actions, indexes 1 and 2 are handled, 3 does nothing, and the
		// loop then ends. With 0 actions nothing is processed.
		while (ll_action_count >= ll_action_index) {
			ll_action_index = ll_action_index + new PBLong(1);
			if (ll_action_index <= ll_action_count) {
				ll_assigned_action_no = (PBLong)((PBArray)lla_action_ids)[ll_action_index];
				{ IPBValue[] ipb_args = new IPBValue[] { ls_assign, ldt_booked_date, ldt_work_date };
				// Reads the stored assign code and dates back from sr_assigned_to instead of using
				// the loop variables, which hold only the last position's values.
				of_select(new string[] { "select reason_assigned,booked_date,booked_time     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { ll_assigned_action_no }, ipb_args, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime });
				ls_assign = (PBString)ipb_args[0]; ldt_booked_date = (PBDateTime)ipb_args[1]; ldt_work_date = (PBDateTime)ipb_args[2]; }
				// iu_act_process is created on first use and kept on the instance for later calls.
				if (!Sybase.PowerBuilder.PBSystemFunctions.IsValid(iu_act_process)) {
					iu_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
				} 
				// The timer gets the queried function, which is "" for the default profile, while
				// the statistics call below gets the request's own function and the count-only
				// flag.
				iu_act_process.uf_act_new_timer(ll_assigned_action_no, ll_request_id, ldt_booked_date, ldt_work_date, ls_assign, ls_serv, ls_default_req, ls_queried_action);
				iu_act_process.uf_stats_act_new(ll_assigned_action_no, ls_serv, ls_default_req, ls_funct, ls_count_only);
			} 
		} 
		// Reaching here always gives "N", whether or not any action was created.
		return ls_return;
	} 
} 
