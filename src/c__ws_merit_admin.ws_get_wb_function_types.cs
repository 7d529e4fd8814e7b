/*
 * Builds the list of request function types a web caller may use, after checking the caller's
 * login. A failed login returns only the login status and message. Otherwise the caller's role
 * (passed in or read from sr_responsible) leads to a data group, and a cursor over
 * sr_request_fncts for that group yields one details object per kept row. Each row gets defaults
 * filled in, a name-type description, customer-notification templates (Base64-encoded) and its
 * first-position profile entries from a second cursor. The lookups run on the application's sqlca
 * and on a second transaction, sqlado, which is started after login and stopped before return.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// Returns a c__function_types_list; on a failed login only ws_status and ws_message are set,
	/// and on success only function_types_det is filled here.
	/// </summary>
	[PBFunctionAttribute( "ws_get_wb_function_types", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__function_types_list ws_get_wb_function_types(PBString user_id, PBString password, PBString role)
	{
		// Receives the ws_status from the login check and is copied to the result only when login
		// fails.
		PBLong i_validated = PBLong.DefaultValue;
		PBLong li_responsible = PBLong.DefaultValue;
		PBLong li_rows = PBLong.DefaultValue;
		PBLong pos_no = PBLong.DefaultValue;
		PBLong ll_max_no = PBLong.DefaultValue;
		PBLong ll_response_days = PBLong.DefaultValue;
		PBLong ll_response_hrs = PBLong.DefaultValue;
		PBLong ll_response_mins = PBLong.DefaultValue;
		// The three allowance values come from allow_no, allow_day and allow_mth in the function
		// cursor.
		PBLong ll_allowance_no = PBLong.DefaultValue;
		PBLong ll_allowance_day = PBLong.DefaultValue;
		PBLong ll_allowance_month = PBLong.DefaultValue;
		PBInt li_position_no = PBInt.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_counts_only = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString ls_include_sat = PBString.DefaultValue;
		PBString ls_include_sun = PBString.DefaultValue;
		PBString ls_include_holiday = PBString.DefaultValue;
		PBString ls_include_sholiday = PBString.DefaultValue;
		PBString ls_notify_client = PBString.DefaultValue;
		PBString ls_acknowledge = PBString.DefaultValue;
		PBString ls_info = PBString.DefaultValue;
		// Starts as the caller's security group but is overwritten by each fetched row's
		// responsible_code, so it only means the role before the function loop starts.
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_name_type_desc = PBString.DefaultValue;
		PBString ls_count_ind = PBString.DefaultValue;
		PBString ls_need_provider = PBString.DefaultValue;
		PBString ls_need_function = PBString.DefaultValue;
		PBString ls_esc_notify = PBString.DefaultValue;
		PBString ls_esc_officer = PBString.DefaultValue;
		PBString ls_active_ind = PBString.DefaultValue;
		PBString ls_resp_from_actns = PBString.DefaultValue;
		PBString ls_set_in_out_ind = PBString.DefaultValue;
		PBString ls_set_esc_ind = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_weekend_ind = PBString.DefaultValue;
		PBString ls_auto_help = PBString.DefaultValue;
		PBString ls_agent = PBString.DefaultValue;
		PBString ls_webserver = PBString.DefaultValue;
		PBString ls_wb_ntype = PBString.DefaultValue;
		PBString ls_agency = PBString.DefaultValue;
		PBString ls_customer_notify = PBString.DefaultValue;
		// Holds "Y" or "N" from the TRAVELLER/MAINT/EXCLUDE check; a "Y" drops count-only
		// functions from the list.
		PBString ls_allow = PBString.DefaultValue;
		PBString ls_wb_edit_cust_notify = PBString.DefaultValue;
		PBString ls_wb_edit_sms_notify = PBString.DefaultValue;
		PBString ls_email_message = PBString.DefaultValue;
		PBString ls_email_subject = PBString.DefaultValue;
		PBString ls_email_doc = PBString.DefaultValue;
		PBString ls_sms_message = PBString.DefaultValue;
		PBString ls_orig_email_message = PBString.DefaultValue;
		PBString ls_orig_email_subject = PBString.DefaultValue;
		PBString ls_orig_email_doc = PBString.DefaultValue;
		PBString ls_orig_sms_message = PBString.DefaultValue;
		PBString ls_action_reqd = PBString.DefaultValue;
		PBString ls_assign_code = PBString.DefaultValue;
		PBString ls_edms_autosave = PBString.DefaultValue;
		PBString ls_edms_link = PBString.DefaultValue;
		// Holds the login message; besides being returned on failure, it is searched for
		// "database" at the end to decide whether to stop sqlca.
		PBString ls_rtnmsgsql = PBString.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		// Despite its name, this holds the login's validated flag, so false means the login was
		// rejected.
		PBBoolean openingErrorOccured = PBBoolean.DefaultValue;
		PBBoolean lb_allow = PBBoolean.DefaultValue;
		// Second transaction used for the name-type, notification-template and profile queries, so
		// the profile cursor can run while the function cursor is still open on sqlca.
		PBTransaction sqlado = null;
		// Replaced by a fresh instance for every kept row, so this first instance is never added
		// to the list.
		c__function_types_details ltd_data = (c__function_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_details));
		c__function_types_list ltd_data_list = (c__function_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_list));
		c__login_result lsr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor lc_functions = null;
		DBCursor lc_profile = null;
		// Works on a clone of the login result so later reads do not depend on the object the
		// check function returned.
		lsr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		openingErrorOccured = lsr_login_result.validated;
		i_validated = lsr_login_result.ws_status;
		ls_rtnmsgsql = lsr_login_result.ws_message;
		// Rejected login: copy status and message into the result and skip every database step.
		if (openingErrorOccured == new PBBoolean(false)) {
			ltd_data_list.ws_status = i_validated;
			ltd_data_list.ws_message = ls_rtnmsgsql;
		}
		else {
			sqlado = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
			sqlado.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			sqlado.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			sqlado.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			sqlado.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, sqlado, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// When no role is passed, the caller's security_group is looked up by a
			// case-insensitive user_id match; the role is replaced only if that select succeeds
			// (SQLCode 0), otherwise it stays null or empty.
			if ((bool) (PBSystemFunctions.IsNull(role) | role == new PBString(""))) {
				IPBValue[] refargs_1 = new IPBValue[] {ls_responsible_code};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select security_group     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, refargs_1, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_responsible_code = (PBString) refargs_1[0];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					role = ls_responsible_code;
				}
			}
			else {
				// A passed role is used as is, without checking it against sr_responsible.
				ls_responsible_code = role;
			}
			// Still-empty role means no data group lookup, so ls_agency stays unset and the
			// function list below is skipped, returning a list with no rows.
			if ((bool) !(PBSystemFunctions.IsNull(role) | role == new PBString(""))) {
				IPBValue[] refargs_2 = new IPBValue[] {ls_agency};
				// The data group is the wb_code of the SECURITY/DATAGRP entry in sr_sys_funct_data
				// for this security group.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select wb_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new IPBValue[] {role}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {role}, refargs_2, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_agency = (PBString) refargs_2[0];
			}
			// Must run before the function loop, because the loop overwrites ls_responsible_code
			// with each row's responsible_code.
			lb_allow = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), ls_responsible_code);
			if (lb_allow == new PBBoolean(true)) {
				ls_allow = new PBString("Y");
			}
			else {
				ls_allow = new PBString("N");
			}
			IPBValue[] refargs_3 = new IPBValue[] {ls_wb_ntype};
			// The single value read from sr_parameters is the fallback name type for rows whose
			// own name_type is null or empty.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select wb_ntype     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, refargs_3, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_wb_ntype = (PBString) refargs_3[0];
			if ((bool) !(PBSystemFunctions.IsNull(ls_agency) | ls_agency == new PBString(""))) {
				// In the where clause AND binds tighter than OR, so a row passes when count_ind is
				// Y, N or null, or when count_ind is E or D and on_date is now or later; for
				// example an 'E' row with on_date in the past is left out. Rows come ordered by
				// service code, request code and function name.
				lc_functions = new DBCursor("__DBVARPrefix_c1", new string[] {"select a.service_code,a.request_code,a.function_code,function_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,function_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   a.active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,   cal_code,weekend_ind,auto_help_ind,allow_no,allow_day,allow_mth,   oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit,   rwb_attach_save,edms_srf_link    from sr_request_fncts a    join sr_data_service b on a.service_code = b.service_code and a.request_code = b.request_code    left outer join sr_request_doc_save on a.service_code = sr_request_doc_save.service_code    and a.request_code = sr_request_doc_save.request_code    and a.function_code = sr_request_doc_save.function_code    left outer join sr_notify_cust on a.service_code = sr_notify_cust.service_code    and a.request_code = sr_notify_cust.request_code    and a.function_code = sr_notify_cust.function_code    where data_group = ", "    and ((count_ind in ('Y','N')OR count_ind is null)OR count_ind in ('E','D')AND on_date >= GETDATE ())   order by a.service_code,a.request_code,a.function_name "}, new IPBValue[] {ls_agency}, c__traveller.GetCurrentApplication().sqlca);
				if (lc_functions == null){
					lc_functions = new DBCursor("__DBVARPrefix_c1", new string[] {"select a.service_code,a.request_code,a.function_code,function_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,function_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   a.active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,   cal_code,weekend_ind,auto_help_ind,allow_no,allow_day,allow_mth,   oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit,   rwb_attach_save,edms_srf_link    from sr_request_fncts a    join sr_data_service b on a.service_code = b.service_code and a.request_code = b.request_code    left outer join sr_request_doc_save on a.service_code = sr_request_doc_save.service_code    and a.request_code = sr_request_doc_save.request_code    and a.function_code = sr_request_doc_save.function_code    left outer join sr_notify_cust on a.service_code = sr_notify_cust.service_code    and a.request_code = sr_notify_cust.request_code    and a.function_code = sr_notify_cust.function_code    where data_group = ", "    and ((count_ind in ('Y','N')OR count_ind is null)OR count_ind in ('E','D')AND on_date >= GETDATE ())   order by a.service_code,a.request_code,a.function_name "}, new IPBValue[] {ls_agency}, c__traveller.GetCurrentApplication().sqlca);
				}
				// Fetch loop: the fetch runs before the SQLCode check, so the last pass (no more
				// rows or an error) adds nothing and then ends the loop.
				PBSQL.Open(PBSession.CurrentSession.rtthis, lc_functions);
				do{
					// These three are set before each fetch; ls_agent and ls_webserver are then
					// filled from oi_email_ind and oi_sms_ind, and ls_customer_notify is
					// recomputed for every kept row.
					ls_agent = new PBString("");
					ls_webserver = new PBString("");
					ls_customer_notify = new PBString("N");
					// The 48 targets follow the select list order exactly; note acknowledge_code
					// lands in ls_acknowledge, internal_ind in ls_assign_code, and
					// oi_email_edit/oi_sms_edit in the two edit flags, so adding or moving a
					// column means changing this array, the output info list and the type list
					// together.
					IPBValue[] refargs_4 = new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ls_description, ls_counts_only, ls_priority, ll_response_days, ll_response_hrs, ll_response_mins, ls_include_sat, ls_include_sun, ls_include_holiday, ls_include_sholiday, ls_notify_client, ls_acknowledge, ls_info, ls_responsible_code, ls_mail_notify, ls_assign_code, ldt_date, ll_max_no, ls_name_type, ls_count_ind, ls_need_provider, ls_need_function, ls_esc_notify, ls_esc_officer, ls_active_ind, ls_resp_from_actns, ls_set_in_out_ind, ls_set_esc_ind, ls_oride_ind, ls_cal_code, ls_weekend_ind, ls_auto_help, ll_allowance_no, ll_allowance_day, ll_allowance_month, ls_agent, ls_webserver, ls_email_message, ls_email_subject, ls_email_doc, ls_sms_message, ls_wb_edit_cust_notify, ls_wb_edit_sms_notify, ls_edms_autosave, ls_edms_link};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_functions, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, refargs_4);
					ls_service_code = (PBString) refargs_4[0];
					ls_request_code = (PBString) refargs_4[1];
					ls_function_code = (PBString) refargs_4[2];
					ls_description = (PBString) refargs_4[3];
					ls_counts_only = (PBString) refargs_4[4];
					ls_priority = (PBString) refargs_4[5];
					ll_response_days = (PBLong) refargs_4[6];
					ll_response_hrs = (PBLong) refargs_4[7];
					ll_response_mins = (PBLong) refargs_4[8];
					ls_include_sat = (PBString) refargs_4[9];
					ls_include_sun = (PBString) refargs_4[10];
					ls_include_holiday = (PBString) refargs_4[11];
					ls_include_sholiday = (PBString) refargs_4[12];
					ls_notify_client = (PBString) refargs_4[13];
					ls_acknowledge = (PBString) refargs_4[14];
					ls_info = (PBString) refargs_4[15];
					ls_responsible_code = (PBString) refargs_4[16];
					ls_mail_notify = (PBString) refargs_4[17];
					ls_assign_code = (PBString) refargs_4[18];
					ldt_date = (PBDateTime) refargs_4[19];
					ll_max_no = (PBLong) refargs_4[20];
					ls_name_type = (PBString) refargs_4[21];
					ls_count_ind = (PBString) refargs_4[22];
					ls_need_provider = (PBString) refargs_4[23];
					ls_need_function = (PBString) refargs_4[24];
					ls_esc_notify = (PBString) refargs_4[25];
					ls_esc_officer = (PBString) refargs_4[26];
					ls_active_ind = (PBString) refargs_4[27];
					ls_resp_from_actns = (PBString) refargs_4[28];
					ls_set_in_out_ind = (PBString) refargs_4[29];
					ls_set_esc_ind = (PBString) refargs_4[30];
					ls_oride_ind = (PBString) refargs_4[31];
					ls_cal_code = (PBString) refargs_4[32];
					ls_weekend_ind = (PBString) refargs_4[33];
					ls_auto_help = (PBString) refargs_4[34];
					ll_allowance_no = (PBLong) refargs_4[35];
					ll_allowance_day = (PBLong) refargs_4[36];
					ll_allowance_month = (PBLong) refargs_4[37];
					ls_agent = (PBString) refargs_4[38];
					ls_webserver = (PBString) refargs_4[39];
					ls_email_message = (PBString) refargs_4[40];
					ls_email_subject = (PBString) refargs_4[41];
					ls_email_doc = (PBString) refargs_4[42];
					ls_sms_message = (PBString) refargs_4[43];
					ls_wb_edit_cust_notify = (PBString) refargs_4[44];
					ls_wb_edit_sms_notify = (PBString) refargs_4[45];
					ls_edms_autosave = (PBString) refargs_4[46];
					ls_edms_link = (PBString) refargs_4[47];
					// Only a successful fetch (SQLCode 0) is turned into a list entry.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
						// A null count_only becomes "" so the exclusion test below compares a real
						// value.
						if ((bool) PBSystemFunctions.IsNull(ls_counts_only)) {
							ls_counts_only = new PBString("");
						}
						// A row is dropped only when both the allow flag and count_only are "Y";
						// with allow "N" every fetched row is kept, and with allow "Y" a row whose
						// count_only is "" or "N" is kept.
						if ((bool) !(ls_allow == new PBString("Y") & ls_counts_only == new PBString("Y"))) {
							li_rows++;
							// Reset per function because it indexes that function's adhoc_officers
							// array in the profile loop.
							li_responsible = new PBLong(0);
							// A new instance per row keeps the previous row's adhoc_officers and
							// name_type_desc from carrying over into this one.
							ltd_data = (c__function_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_details));
							ltd_data.service_code = ls_service_code;
							ltd_data.request_code = ls_request_code;
							ltd_data.function_code = ls_function_code;
							ltd_data.function_name = ls_description;
							ltd_data.count_only = ls_counts_only;
							ltd_data.priority = ls_priority;
							ltd_data.response_days = ll_response_days;
							ltd_data.response_hrs = ll_response_hrs;
							ltd_data.response_mins = ll_response_mins;
							ltd_data.include_sat = ls_include_sat;
							ltd_data.include_sun = ls_include_sun;
							ltd_data.include_holiday = ls_include_holiday;
							ltd_data.include_sholiday = ls_include_sholiday;
							ltd_data.notify_client = ls_notify_client;
							ltd_data.provider = ls_acknowledge;
							ltd_data.function_note = ls_info;
							ltd_data.responsible_code = ls_responsible_code;
							ltd_data.mail_notify = ls_mail_notify;
							ltd_data.assign_to_input_officer = ls_assign_code;
							ltd_data.on_date = ldt_date;
							ltd_data.max_no = ll_max_no;
							ltd_data.count_ind = ls_count_ind;
							ltd_data.need_provider = ls_need_provider;
							ltd_data.need_function = ls_need_function;
							ltd_data.esc_notify = ls_esc_notify;
							ltd_data.esc_officer = ls_esc_officer;
							ltd_data.active_ind = ls_active_ind;
							ltd_data.resp_from_actns = ls_resp_from_actns;
							ltd_data.set_in_out_ind = ls_set_in_out_ind;
							ltd_data.set_esc_ind = ls_set_esc_ind;
							ltd_data.oride_ind = ls_oride_ind;
							ltd_data.cal_code = ls_cal_code;
							ltd_data.weekend_ind = ls_weekend_ind;
							ltd_data.function_auto_help_notes = ls_auto_help;
							ltd_data.allowance_no = ll_allowance_no;
							ltd_data.allowance_day = ll_allowance_day;
							ltd_data.allowance_month = ll_allowance_month;
							// Name type fallback: a null name_type becomes "", and "" then takes
							// the sr_parameters value, so a row without its own type reports the
							// system-wide one.
							if ((bool) PBSystemFunctions.IsNull(ls_name_type)) {
								ls_name_type = new PBString("");
							}
							if (ls_name_type == new PBString("")) {
								ls_name_type = ls_wb_ntype;
							}
							ltd_data.name_type = ls_name_type;
							// If the fallback is also empty, no description lookup runs and
							// name_type_desc stays unset on the fresh instance.
							if ((bool) !(PBSystemFunctions.IsNull(ls_name_type) | ls_name_type == new PBString(""))) {
								IPBValue[] refargs_5 = new IPBValue[] {ls_name_type_desc};
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select type_desc     from sr_name_type    where name_type = ", " "}, new IPBValue[] {ls_name_type}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_name_type}, refargs_5, new PBDataType[] {PBDataType.String}, sqlado);
								ls_name_type_desc = (PBString) refargs_5[0];
								// An empty or null description falls back to the code itself, so
								// name_type_desc is never set to an empty value here.
								if ((bool) !(PBSystemFunctions.IsNull(ls_name_type_desc) | ls_name_type_desc == new PBString(""))) {
									ltd_data.name_type_desc = ls_name_type_desc;
								}
								else {
									ltd_data.name_type_desc = ls_name_type;
								}
							}
							if ((bool) PBSystemFunctions.IsNull(ls_email_message)) {
								ls_email_message = new PBString("");
							}
							if ((bool) PBSystemFunctions.IsNull(ls_email_subject)) {
								ls_email_subject = new PBString("");
							}
							if ((bool) PBSystemFunctions.IsNull(ls_sms_message)) {
								ls_sms_message = new PBString("");
							}
							// Missing email and SMS indicators default to "N"; customer_notify is
							// "Y" when either one is "Y", e.g. email "Y" with SMS null gives "Y",
							// while both "N" gives "N".
							if ((bool) (PBSystemFunctions.IsNull(ls_agent) | ls_agent == new PBString(""))) {
								ls_agent = new PBString("N");
							}
							if ((bool) (PBSystemFunctions.IsNull(ls_webserver) | ls_webserver == new PBString(""))) {
								ls_webserver = new PBString("N");
							}
							if ((bool) (ls_agent == new PBString("Y") | ls_webserver == new PBString("Y"))) {
								ls_customer_notify = new PBString("Y");
							}
							else {
								ls_customer_notify = new PBString("N");
							}
							// Null edit flags become "N"; empty strings are passed through as they
							// are.
							if ((bool) PBSystemFunctions.IsNull(ls_wb_edit_cust_notify)) {
								ls_wb_edit_cust_notify = new PBString("N");
							}
							if ((bool) PBSystemFunctions.IsNull(ls_wb_edit_sms_notify)) {
								ls_wb_edit_sms_notify = new PBString("N");
							}
							// Templates are looked up only when customer notification is on and at
							// least one of the two messages is empty; they are read from the
							// sr_notify_cust row whose service, request and function codes are
							// empty strings.
							if ((bool) (ls_customer_notify == new PBString("Y") & (ls_email_message == new PBString("") | ls_sms_message == new PBString("")))) {
								IPBValue[] refargs_6 = new IPBValue[] {ls_orig_email_subject, ls_orig_email_message, ls_orig_email_doc, ls_orig_sms_message};
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ''    and request_code = ''    and function_code = '' "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, refargs_6, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sqlado);
								ls_orig_email_subject = (PBString) refargs_6[0];
								ls_orig_email_message = (PBString) refargs_6[1];
								ls_orig_email_doc = (PBString) refargs_6[2];
								ls_orig_sms_message = (PBString) refargs_6[3];
								// An empty email message takes the template's subject, message and
								// document together, replacing any row-specific subject or
								// document; for example a row with SMS text but no email text
								// keeps its SMS and gets all three email fields from the template.
								if (ls_email_message == new PBString("")) {
									ls_email_message = ls_orig_email_message;
									ls_email_subject = ls_orig_email_subject;
									ls_email_doc = ls_orig_email_doc;
								}
								// The SMS text is filled independently of the email fields.
								if (ls_sms_message == new PBString("")) {
									ls_sms_message = ls_orig_sms_message;
								}
							}
							ltd_data.customer_notify = ls_customer_notify;
							ltd_data.edit_cust_notify = ls_wb_edit_cust_notify;
							ltd_data.edit_sms_notify = ls_wb_edit_sms_notify;
							// All four notification texts are Base64-encoded through the shared
							// helper before being returned.
							ltd_data.email_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_email_message);
							ltd_data.email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(ls_email_subject);
							ltd_data.email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(ls_email_doc);
							ltd_data.sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_sms_message);
							// A null or empty attachment autosave flag becomes "N"; any other
							// value is returned unchanged.
							if ((bool) (PBSystemFunctions.IsNull(ls_edms_autosave) | ls_edms_autosave == new PBString(""))) {
								ls_edms_autosave = new PBString("N");
							}
							ltd_data.edms_autosave_attach = ls_edms_autosave;
							// Only whether a link is present is returned, as "Y" or "N"; the link
							// value itself is not.
							if ((bool) !(PBSystemFunctions.IsNull(ls_edms_link) | ls_edms_link == new PBString(""))) {
								ls_edms_link = new PBString("Y");
							}
							else {
								ls_edms_link = new PBString("N");
							}
							ltd_data.edms_link = ls_edms_link;
							// Reads this function's profile entries with after_pos_no 0 and
							// weekend_ind 'K', through sqlado, while the function cursor on sqlca
							// stays open.
							lc_profile = new DBCursor("__DBVARPrefix_c2", new string[] {"select position_no,assign_code from sr_req_profile    where after_pos_no = 0    and weekend_ind = 'K'    and service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}, sqlado);
							if (lc_profile == null){
								lc_profile = new DBCursor("__DBVARPrefix_c2", new string[] {"select position_no,assign_code from sr_req_profile    where after_pos_no = 0    and weekend_ind = 'K'    and service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}, sqlado);
							}
							PBSQL.Open(PBSession.CurrentSession.rtthis, lc_profile);
							// Same fetch-then-test pattern as the outer loop: each successful
							// fetch appends one officer entry at position li_responsible, and the
							// first non-zero SQLCode ends the loop.
							do{
								IPBValue[] refargs_7 = new IPBValue[] {li_position_no, ls_action_reqd};
								PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_profile, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Int, PBDataType.String}, refargs_7);
								li_position_no = (PBInt) refargs_7[0];
								ls_action_reqd = (PBString) refargs_7[1];
								if (sqlado.SQLCode == new PBInt(0)) {
									li_responsible++;
									((c__adhoc_officer_det)ltd_data.adhoc_officers[ltd_data.adhoc_officers.Extend((int)li_responsible)]).position_no = li_position_no;
									((c__adhoc_officer_det)ltd_data.adhoc_officers[ltd_data.adhoc_officers.Extend((int)li_responsible)]).action_reqd = ls_action_reqd;
								}
							}
							while (!(sqlado.SQLCode != new PBInt(0)));
							// The profile cursor is closed per function before it is declared
							// again for the next row.
							PBSQL.Close(PBSession.CurrentSession.rtthis, lc_profile);
							// A clone is stored, so the entry in the list is separate from the
							// ltd_data variable.
							ltd_data_list.function_types_det[ltd_data_list.function_types_det.Extend((int)li_rows)] = PBSystemFunctions.PBClone(ltd_data);
						}
					}
				}
				while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
				// Closed only after the outer loop has hit a non-zero SQLCode on sqlca.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_functions);
			}
			// Stopped only in the validated branch, after both cursors are closed; a rejected
			// login never starts sqlado.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlado);
		}
		// Pos returns 0 when the text is absent, so the application's sqlca is stopped only when
		// the login message mentions "database".
		pos_no = PBSystemFunctions.Pos(ls_rtnmsgsql, new PBString("database"));
		if ((bool) (pos_no != new PBInt(0))) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// After a successful login ws_status and ws_message are not set here, so callers tell
		// success apart by the rows in function_types_det.
		return ltd_data_list;
	}
}
