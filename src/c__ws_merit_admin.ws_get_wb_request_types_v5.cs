/*
 * Returns the request types of one service that the caller's data group may use, each with its
 * timing, escalation and notification settings and its ad hoc officer positions. The login is
 * checked first; on failure only the login status and message are copied into the result. On
 * success the role is resolved, either the given role if the officer holds it or the user's
 * security group, and the role then yields a data group and a flag that hides count-only request
 * types. A second transaction, built from the application's sqlca settings, carries the main
 * request cursor, while the nested lookups for officers and notification templates run on sqlca.
 * Blank notification settings are given defaults, message texts are Base64-encoded, and a
 * notification count is built per request type before a copy is appended to the returned list.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
    {
		[PBFunction("ws_get_wb_request_types_v5", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__request_types_list ws_get_wb_request_types_v5(PBString user_id, PBString password, PBString role, PBString service_code)
		{
			// ll_request_det_ix counts only the request types actually added to the result, so it
			// is the next index in request_types_det; ll_a_hold is reused as the position counter
			// for each request type and then as the loop index over those positions.
			PBLong ll_status = PBLong.DefaultValue, ll_request_det_ix = PBLong.DefaultValue, max_no = PBLong.DefaultValue;
			PBLong response_days = PBLong.DefaultValue, response_hrs = PBLong.DefaultValue, response_mins = PBLong.DefaultValue;
			PBLong ll_Find = PBLong.DefaultValue, allowance_no = PBLong.DefaultValue, allowance_day = PBLong.DefaultValue, allowance_month = PBLong.DefaultValue, ll_a_hold = PBLong.DefaultValue, ll_ctycode = PBLong.DefaultValue;
			// la_function_ix is never filled in this method, so assigning it to la_position_no
			// empties the position list before each request type is processed.
			PBUnboundedLongArray la_position_no = new PBUnboundedLongArray(), la_function_ix = new PBUnboundedLongArray();
			PBInt position_no = PBInt.DefaultValue;
			PBString ls_service_code = PBString.DefaultValue, ls_request_code = PBString.DefaultValue, request_name = PBString.DefaultValue, count_only = PBString.DefaultValue, priority = PBString.DefaultValue;
			PBString include_sat = PBString.DefaultValue, include_sun = PBString.DefaultValue, include_holiday = PBString.DefaultValue, include_sholiday = PBString.DefaultValue, notify_client = PBString.DefaultValue;
			PBString provider = PBString.DefaultValue, request_note = PBString.DefaultValue, responsible_code = PBString.DefaultValue, mail_notify = PBString.DefaultValue, assign_to_input_officer = PBString.DefaultValue;
			PBString name_type = PBString.DefaultValue, count_ind = PBString.DefaultValue, need_provider = PBString.DefaultValue, need_function = PBString.DefaultValue, esc_notify = PBString.DefaultValue, esc_officer = PBString.DefaultValue;
			PBString active_ind = PBString.DefaultValue, resp_from_actns = PBString.DefaultValue, set_in_out_ind = PBString.DefaultValue, set_esc_ind = PBString.DefaultValue, cal_code = PBString.DefaultValue, weekend_ind = PBString.DefaultValue;
			PBString request_auto_help_notes = PBString.DefaultValue, name_type_desc = PBString.DefaultValue, oi_email_ind_orig = PBString.DefaultValue, oi_sms_ind_orig = PBString.DefaultValue, customer_notify = PBString.DefaultValue;
			PBString msg = PBString.DefaultValue, subject = PBString.DefaultValue, docpath = PBString.DefaultValue, sms_msg = PBString.DefaultValue, edit_email_orig = PBString.DefaultValue, edit_sms_orig = PBString.DefaultValue;
			PBString subject_orig = PBString.DefaultValue, msg_orig = PBString.DefaultValue, docpath_orig = PBString.DefaultValue, sms_msg_orig = PBString.DefaultValue;
			PBString oc_email_ind = PBString.DefaultValue, oc_sms_ind = PBString.DefaultValue, edms_autosave_attach = PBString.DefaultValue, edms_link_orig = PBString.DefaultValue, assign_code = PBString.DefaultValue, oi_notify_type = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue, ls_role = PBString.DefaultValue, ls_data_group = PBString.DefaultValue, ls_wb_ntype = PBString.DefaultValue;
			// These three fixed codes are passed with the resolved role to f_rs_chk_if_able, and
			// its answer decides whether count-only request types are hidden.
			PBString ls_sys_code = new PBString("TRAVELLER");
			PBString ls_function_code_trav = new PBString("MAINT");
			PBString ls_data_code = new PBString("EXCLUDE");
			PBString ls_allow_hold_priority = PBString.DefaultValue;
			PBDateTime ldt_now = PBDateTime.DefaultValue, on_date = PBDateTime.DefaultValue;
			PBBoolean validated = PBBoolean.DefaultValue, lb_pulled_back = PBBoolean.DefaultValue;
			PBTransaction dsempactr = null;
			// This first instance is replaced by a fresh one for every fetched row, so fields
			// never carry over from one request type to the next.
			c__request_types_details struct_request_type_det = (c__request_types_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_details)));
			c__request_types_list nlist_result = (c__request_types_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_list)));
			c__login_result login_result = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
			DBCursor request_cursor_hold = null;
			DBCursor position_cursor = null;
			// The login result is cloned, and its validated flag, status and message drive the
			// rest of the method; ls_message is also tested at the end before sqlca is stopped.
			login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			validated = login_result.validated;
			ll_status = login_result.ws_status;
			ls_message = login_result.ws_message;
			// A failed login returns an empty list that carries only the login status and message,
			// and no database work is done on this path.
			if ((bool)(validated == new PBBoolean(false)))
			{
				nlist_result.ws_status = ll_status;
				nlist_result.ws_message = ls_message;
			}
			else
			{
				// The second transaction copies DBMS, database, server and DBParm from sqlca and
				// is connected separately, so the request cursor stays open on its own connection
				// while the nested selects and the position cursor run on sqlca.
				dsempactr = (PBTransaction)(base.CreateInstance(typeof(PBTransaction)));
				dsempactr.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				dsempactr.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				dsempactr.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
				dsempactr.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				PBSQL.Start(PBSession.CurrentSession.rtthis, dsempactr, c__traveller.GetCurrentApplication().FreeDBLibraries);
				// ldt_now is set but not read again in this method; the cursor compares on_date
				// with the server's GETDATE instead.
				ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
				// If the officer does not hold the requested role, the role is blanked, which
				// forces the lookup of the user's own security group below.
				if ((bool)(c__f_chk_officer_role.f_chk_officer_role(user_id, role) == new PBBoolean(false)))
				{
					role = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(role) | role == new PBString("")))
				{
					IPBValue[] lv_role = new IPBValue[] { ls_role };
					// The user id is matched case-insensitively against sr_responsible, and its
					// security_group becomes the role.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
									@"select security_group
    from sr_responsible
   where upper (user_id) = upper (", @")"
								}, new IPBValue[] {
									user_id
								}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)
							}), new IPBValue[] {
									user_id
								}, lv_role, new PBDataType[] {PBDataType.String
							}, c__traveller.GetCurrentApplication().sqlca);
					ls_role = (PBString)lv_role[0];
					// The looked-up group replaces the role only when the select succeeds; if no
					// row is found the role stays empty, no data group is read, and the method
					// returns an empty list.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
						role = ls_role;
					}
				}
				else
				{
					// A role that was given and verified is copied to ls_role, so the permission
					// check below always sees the role actually in use.
					ls_role = role;
				}
				if (!((bool)(PBSystemFunctions.IsNull(role) | role == new PBString(""))))
				{
					IPBValue[] lv_data_group = new IPBValue[] { ls_data_group };
					// The data group comes from the SECURITY / DATAGRP entry of sr_sys_funct_data
					// for the role; if this finds nothing, ls_data_group stays empty and the
					// cursor below is skipped.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
									@"select wb_code
    from sr_sys_funct_data
   where security_group = ", @"    and upper (sys_code) = 'SECURITY'
   and upper (function_code) = 'DATAGRP'
"
								}, new IPBValue[] {
									role
								}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)
							}), new IPBValue[] {
									role
								}, lv_data_group, new PBDataType[] {PBDataType.String
							}, c__traveller.GetCurrentApplication().sqlca);
					ls_data_group = (PBString)lv_data_group[0];
				}
				// When the role passes this check, the flag becomes "Y", and both the cursor's
				// subquery and the per-row test at the loop then treat count-only request types
				// differently.
				lb_pulled_back = c__f_rs_chk_if_able.f_rs_chk_if_able(ls_sys_code, ls_function_code_trav, ls_data_code, ls_role);
				if ((bool)(lb_pulled_back == new PBBoolean(true)))
				{
					ls_allow_hold_priority = new PBString("Y");
				}
				else
				{
					ls_allow_hold_priority = new PBString("N");
				}
				IPBValue[] lv_wb_ntype = new IPBValue[] { ls_wb_ntype };
				// sr_parameters is read as a single row; its wb_ntype is the name type given to
				// any request type whose own name type is null or empty.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
								@"select wb_ntype
    from sr_parameters
"
							}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)
						}), null, lv_wb_ntype, new PBDataType[] {PBDataType.String
						}, c__traveller.GetCurrentApplication().sqlca);
				ls_wb_ntype = (PBString)lv_wb_ntype[0];
				if (!((bool)(PBSystemFunctions.IsNull(ls_data_group) | ls_data_group == new PBString(""))))
				{
					// The three bound values are the data group, the hold flag and the requested
					// service code. Rows pass the count_ind test when it is Y, N or null, or when
					// it is E or D with on_date not yet past, since AND binds tighter than OR. The
					// NOT clause drops a request type only when the flag is "Y", at least one
					// function row has count_only and oride_ind both "Y", and no function row with
					// count_only N, S, empty or null has oride_ind "Y"; with the flag "N" the
					// first sum is always 0 and nothing is dropped by it.
					request_cursor_hold = new DBCursor(@"__DBVARPrefix_c1", new string[] {
						@"select a.service_code,b.request_code,request_name,count_only,priority_code,
   normal_response,normal_hours,normal_mins,include_sat,include_sun,
   include_hols,include_shols,notify_client,acknowledge_code,request_note,
   responsible_code,mail_notify,internal_ind,on_date,max_no,a.name_type,
   count_ind,need_provider,need_function,esc_notify,esc_officer,
   a.active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,
   cal_code,weekend_ind,auto_help_ind,allow_no,allow_day,allow_mth,type_desc,
   oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit,oc_email_ind,oc_sms_ind,
   rwb_attach_save,edms_srf_link
   from sr_request_types a
   join sr_data_service b on a.service_code = b.service_code and a.request_code = b.request_code
   left join sr_name_type on a.name_type = sr_name_type.name_type
   left join sr_notify_cust on a.service_code = sr_notify_cust.service_code and a.request_code = sr_notify_cust.request_code and sr_notify_cust.function_code = ''
   left join sr_request_doc_save on a.service_code = sr_request_doc_save.service_code and a.request_code = sr_request_doc_save.request_code and sr_request_doc_save.function_code = ''
   where b.data_group = ",
						@"   and ((count_ind in ('Y','N')OR count_ind is null)OR count_ind in ('E','D')AND on_date >= GETDATE ())
  and not ((select IsNull (SUM (CASE WHEN (f.count_only = 'Y' and f.oride_ind = 'Y' and ",
						@" = 'Y')
  THEN 1 ELSE 0 END),0)
  from sr_request_fncts f
   where a.service_code = f.service_code and a.request_code = f.request_code)> 0
   and (select IsNull (SUM (CASE WHEN ((f.count_only = 'N' OR f.count_only = 'S' OR f.count_only = '' or Isnull (f.count_only,'')= '')and f.oride_ind = 'Y')
  THEN 1 ELSE 0 END),0)
  from sr_request_fncts f
   where a.service_code = f.service_code and a.request_code = f.request_code)= 0)
  and a.service_code = ",
						@"   order by a.service_code,a.request_name
"
					}, new IPBValue[] {ls_data_group, ls_allow_hold_priority, service_code}, dsempactr);
					PBSQL.Open(PBSession.CurrentSession.rtthis, request_cursor_hold);
					while (true)
					{
						// The 49 output values are bound by position in the order of the select
						// list, so adding or moving a column means changing this array, the output
						// info, the type list and the index copies below together.
						IPBValue[] lv_request = new IPBValue[] {ls_service_code, ls_request_code, request_name, count_only, priority,
									response_days, response_hrs, response_mins, include_sat, include_sun,
									include_holiday, include_sholiday, notify_client, provider, request_note,
									responsible_code, mail_notify, assign_to_input_officer, on_date, max_no, name_type,
									count_ind, need_provider, need_function, esc_notify, esc_officer,
									active_ind, resp_from_actns, set_in_out_ind, set_esc_ind, cal_code,
									weekend_ind, request_auto_help_notes, allowance_no, allowance_day, allowance_month, name_type_desc, oi_email_ind_orig,
									oi_sms_ind_orig, msg, subject, docpath, sms_msg, edit_email_orig, edit_sms_orig, oc_email_ind, oc_sms_ind,
									edms_autosave_attach, edms_link_orig
								};
						// Columns 6 to 8, 19, 20 and 34 to 36 are fetched as Long and column 19 as
						// DateTime; every other column is fetched as String.
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, request_cursor_hold, new DBStatement(new DBOutputVarInfo[] {
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
									new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
								}, DBFetchDirection.Next), new PBDataType[] {
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
									PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String,
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long,
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long,
									PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
									PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
								}, lv_request);
						// These copies run even after a failed fetch, but the values are only used
						// when the fetch status below is 0.
						ls_service_code = (PBString)lv_request[0];
						ls_request_code = (PBString)lv_request[1];
						request_name = (PBString)lv_request[2];
						count_only = (PBString)lv_request[3];
						priority = (PBString)lv_request[4];
						response_days = (PBLong)lv_request[5];
						response_hrs = (PBLong)lv_request[6];
						response_mins = (PBLong)lv_request[7];
						include_sat = (PBString)lv_request[8];
						include_sun = (PBString)lv_request[9];
						include_holiday = (PBString)lv_request[10];
						include_sholiday = (PBString)lv_request[11];
						notify_client = (PBString)lv_request[12];
						provider = (PBString)lv_request[13];
						request_note = (PBString)lv_request[14];
						responsible_code = (PBString)lv_request[15];
						mail_notify = (PBString)lv_request[16];
						assign_to_input_officer = (PBString)lv_request[17];
						on_date = (PBDateTime)lv_request[18];
						max_no = (PBLong)lv_request[19];
						name_type = (PBString)lv_request[20];
						count_ind = (PBString)lv_request[21];
						need_provider = (PBString)lv_request[22];
						need_function = (PBString)lv_request[23];
						esc_notify = (PBString)lv_request[24];
						esc_officer = (PBString)lv_request[25];
						active_ind = (PBString)lv_request[26];
						resp_from_actns = (PBString)lv_request[27];
						set_in_out_ind = (PBString)lv_request[28];
						set_esc_ind = (PBString)lv_request[29];
						cal_code = (PBString)lv_request[30];
						weekend_ind = (PBString)lv_request[31];
						request_auto_help_notes = (PBString)lv_request[32];
						allowance_no = (PBLong)lv_request[33];
						allowance_day = (PBLong)lv_request[34];
						allowance_month = (PBLong)lv_request[35];
						name_type_desc = (PBString)lv_request[36];
						oi_email_ind_orig = (PBString)lv_request[37];
						oi_sms_ind_orig = (PBString)lv_request[38];
						msg = (PBString)lv_request[39];
						subject = (PBString)lv_request[40];
						docpath = (PBString)lv_request[41];
						sms_msg = (PBString)lv_request[42];
						edit_email_orig = (PBString)lv_request[43];
						edit_sms_orig = (PBString)lv_request[44];
						oc_email_ind = (PBString)lv_request[45];
						oc_sms_ind = (PBString)lv_request[46];
						edms_autosave_attach = (PBString)lv_request[47];
						edms_link_orig = (PBString)lv_request[48];
						// The fetch status of the second transaction decides both whether this row
						// is used and, further down, whether the loop ends.
						if ((bool)(dsempactr.SQLCode == new PBInt(0)))
						{
							// With the hold flag "Y", request types whose count_only is "Y" are
							// skipped here and do not advance ll_request_det_ix, so the result
							// indexes stay dense.
							if (!((bool)(ls_allow_hold_priority == new PBString("Y") & count_only == new PBString("Y"))))
							{
								customer_notify = new PBString("N");
								ll_request_det_ix++;
								// A fresh details instance is created for each request type so its
								// ad hoc officer array starts empty.
								struct_request_type_det = (c__request_types_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_details)));
								struct_request_type_det.service_code = ls_service_code;
								struct_request_type_det.request_code = ls_request_code;
								struct_request_type_det.request_name = request_name;
								struct_request_type_det.count_only = count_only;
								struct_request_type_det.priority = priority;
								struct_request_type_det.response_days = response_days;
								struct_request_type_det.response_hrs = response_hrs;
								struct_request_type_det.response_mins = response_mins;
								struct_request_type_det.include_sat = include_sat;
								struct_request_type_det.include_sun = include_sun;
								struct_request_type_det.include_holiday = include_holiday;
								struct_request_type_det.include_sholiday = include_sholiday;
								struct_request_type_det.notify_client = notify_client;
								struct_request_type_det.provider = provider;
								struct_request_type_det.request_note = request_note;
								struct_request_type_det.responsible_code = responsible_code;
								struct_request_type_det.mail_notify = mail_notify;
								struct_request_type_det.assign_to_input_officer = assign_to_input_officer;
								struct_request_type_det.on_date = on_date;
								struct_request_type_det.max_no = max_no;
								struct_request_type_det.count_ind = count_ind;
								struct_request_type_det.need_provider = need_provider;
								struct_request_type_det.need_function = need_function;
								struct_request_type_det.esc_notify = esc_notify;
								struct_request_type_det.esc_officer = esc_officer;
								struct_request_type_det.active_ind = active_ind;
								struct_request_type_det.resp_from_actns = resp_from_actns;
								struct_request_type_det.set_in_out_ind = set_in_out_ind;
								struct_request_type_det.set_esc_ind = set_esc_ind;
								struct_request_type_det.cal_code = cal_code;
								struct_request_type_det.weekend_ind = weekend_ind;
								struct_request_type_det.request_auto_help_notes = request_auto_help_notes;
								struct_request_type_det.allowance_no = allowance_no;
								struct_request_type_det.allowance_day = allowance_day;
								struct_request_type_det.allowance_month = allowance_month;
								// A null name type is first made empty, so a single check then
								// swaps in the sr_parameters default; for example a null name type
								// with wb_ntype "X" yields "X".
								if ((bool)PBSystemFunctions.IsNull(name_type))
								{
									name_type = new PBString("");
								}
								if ((bool)(name_type == new PBString("")))
								{
									name_type = ls_wb_ntype;
								}
								struct_request_type_det.name_type = name_type;
								// The description from sr_name_type is used when present;
								// otherwise the name type code itself is shown as the description.
								if (!((bool)(PBSystemFunctions.IsNull(name_type_desc) | name_type_desc == new PBString(""))))
								{
									struct_request_type_det.name_type_desc = name_type_desc;
								}
								else
								{
									struct_request_type_det.name_type_desc = name_type;
								}
								// Blank officer email and SMS flags become "N", and
								// customer_notify is "Y" when either flag is "Y".
								if ((bool)(PBSystemFunctions.IsNull(oi_email_ind_orig) | oi_email_ind_orig == new PBString("")))
								{
									oi_email_ind_orig = new PBString("N");
								}
								if ((bool)(PBSystemFunctions.IsNull(oi_sms_ind_orig) | oi_sms_ind_orig == new PBString("")))
								{
									oi_sms_ind_orig = new PBString("N");
								}
								if ((bool)(oi_email_ind_orig == new PBString("Y") | oi_sms_ind_orig == new PBString("Y")))
								{
									customer_notify = new PBString("Y");
								}
								else
								{
									customer_notify = new PBString("N");
								}
								// Null texts become empty strings so the template test below and
								// the Base64 encoding always get a value; null edit flags default
								// to "N".
								if ((bool)PBSystemFunctions.IsNull(msg))
								{
									msg = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(subject))
								{
									subject = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(sms_msg))
								{
									sms_msg = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(edit_email_orig))
								{
									edit_email_orig = new PBString("N");
								}
								if ((bool)PBSystemFunctions.IsNull(edit_sms_orig))
								{
									edit_sms_orig = new PBString("N");
								}
								// The default template is the sr_notify_cust row whose service,
								// request and function codes are all empty, and it is read only
								// when notification is on and the email or SMS text is empty.
								if ((bool)(customer_notify == new PBString("Y") & (msg == new PBString("") | sms_msg == new PBString(""))))
								{
									IPBValue[] lv_notify = new IPBValue[] {
										subject_orig, msg_orig, docpath_orig, sms_msg_orig
									};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
													@"select oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg
    from sr_notify_cust
   where service_code = ''
   and request_code = ''
   and function_code = ''
"
												}, null), new DBOutputVarInfo[] {
													new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
												}), null, lv_notify, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
												}, c__traveller.GetCurrentApplication().sqlca);
									subject_orig = (PBString)lv_notify[0];
									msg_orig = (PBString)lv_notify[1];
									docpath_orig = (PBString)lv_notify[2];
									sms_msg_orig = (PBString)lv_notify[3];
									// An empty email message takes the template's message, subject
									// and document path together, replacing any subject or path
									// the request type already had; an empty SMS text takes only
									// the template's SMS message.
									if ((bool)(msg == new PBString("")))
									{
										msg = msg_orig;
										subject = subject_orig;
										docpath = docpath_orig;
									}
									if ((bool)(sms_msg == new PBString("")))
									{
										sms_msg = sms_msg_orig;
									}
								}
								struct_request_type_det.customer_notify = customer_notify;
								struct_request_type_det.edit_cust_notify = edit_email_orig;
								struct_request_type_det.edit_sms_notify = edit_sms_orig;
								// All four notification texts are sent Base64-encoded by
								// f_encode_base64_string, the empty strings included.
								struct_request_type_det.email_notify_message = c__f_encode_base64_string.f_encode_base64_string(msg);
								struct_request_type_det.email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(subject);
								struct_request_type_det.email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(docpath);
								struct_request_type_det.sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(sms_msg);
								// A blank auto-save attachment flag is sent as "N".
								if ((bool)(PBSystemFunctions.IsNull(edms_autosave_attach) | edms_autosave_attach == new PBString("")))
								{
									edms_autosave_attach = new PBString("N");
								}
								struct_request_type_det.edms_autosave_attach = edms_autosave_attach;
								// The stored link value itself is not returned; any non-empty link
								// is reduced to "Y", and null or empty to "N".
								if (!((bool)(PBSystemFunctions.IsNull(edms_link_orig) | edms_link_orig == new PBString(""))))
								{
									edms_link_orig = new PBString("Y");
								}
								else
								{
									edms_link_orig = new PBString("N");
								}
								struct_request_type_det.edms_link = edms_link_orig;
								la_position_no.AssignFrom(la_function_ix);
								// The position counter restarts at 0 for each request type so that
								// officer entries start at index 1.
								ll_a_hold = (PBLong)new PBInt(0);
								// Only profile rows with after_pos_no 0, weekend_ind "K" and an
								// empty function code are read; each gives a position number and
								// the action code for one ad hoc officer entry.
								position_cursor = new DBCursor(@"__DBVARPrefix_c2", new string[] {
									@"select position_no,assign_code from sr_req_profile
   where after_pos_no = 0
   and weekend_ind = 'K'
   and service_code = ", @"
   and request_code = ", @"
   and function_code = ''
"
								}, new IPBValue[] {ls_service_code, ls_request_code}, c__traveller.GetCurrentApplication().sqlca);
								PBSQL.Open(PBSession.CurrentSession.rtthis, position_cursor);
								while (true)
								{
									// A new binding array is built for each fetch so the output
									// values land in fresh slots.
									IPBValue[] lv_position = new IPBValue[] {position_no, assign_code};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, position_cursor, new DBStatement(new DBOutputVarInfo[] {
													new DBOutputVarInfo(false), new DBOutputVarInfo(false)
												}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Int, PBDataType.String
											}, lv_position);
									position_no = (PBInt)lv_position[0];
									assign_code = (PBString)lv_position[1];
									// On a successful fetch, index ll_a_hold of adhoc_officers
									// receives the position and action code, and the position is
									// also kept in la_position_no for the notification lookups
									// below.
									if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
									{
										ll_a_hold++;
										((c__adhoc_officer_det)(((PBArray)struct_request_type_det.adhoc_officers)[struct_request_type_det.adhoc_officers.Extend((int)ll_a_hold)])).position_no = (PBLong)position_no;
										((c__adhoc_officer_det)(((PBArray)struct_request_type_det.adhoc_officers)[struct_request_type_det.adhoc_officers.Extend((int)ll_a_hold)])).action_reqd = assign_code;
										((PBArray)la_position_no)[la_position_no.Extend((int)ll_a_hold)] = (PBLong)position_no;
									}
									// Any non-zero status, including the end of the rows, stops
									// the loop; the position values copied just before this test
									// are then left unused.
									if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
									{
										break;
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, position_cursor);
								// The notification count restarts at 0 for each request type. It
								// adds one for officer email or SMS, one for the other email or
								// SMS pair, and one per ad hoc position whose notify type is null
								// or "N".
								ll_ctycode = (PBLong)new PBInt(0);
								if ((bool)(oi_email_ind_orig == new PBString("Y") | oi_sms_ind_orig == new PBString("Y")))
								{
									ll_ctycode++;
								}
								if ((bool)(oc_email_ind == new PBString("Y") | oc_sms_ind == new PBString("Y")))
								{
									ll_ctycode++;
								}
								// The positions kept from the cursor are walked from index 1 to
								// the upper bound; each takes a single-row lookup of its notify
								// type in sr_cust_notify.
								if ((bool)(PBSystemFunctions.UpperBound(la_position_no) > (PBLong)new PBInt(0)))
								{
									ll_a_hold = (PBLong)new PBInt(1);
									while ((bool)(ll_a_hold <= PBSystemFunctions.UpperBound(la_position_no)))
									{
										// The stored Long position is narrowed back to Int before
										// it is bound into the lookup.
										position_no = (PBInt)(PBLong)(((PBArray)la_position_no)[ll_a_hold]);
										IPBValue[] lv_notify_type = new IPBValue[] { oi_notify_type };
										PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
														@"select oi_notify_type
    from sr_cust_notify
   where service_code = ", @"
   and request_code = ", @"
   and function_code = ''
   and position_no = ", " "
													}, new IPBValue[] {
														ls_service_code, ls_request_code, position_no
													}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)
												}), new IPBValue[] {
														ls_service_code, ls_request_code, position_no
													}, lv_notify_type, new PBDataType[] {PBDataType.String
												}, c__traveller.GetCurrentApplication().sqlca);
										// A null notify type counts the same as "N". For example
										// officer email "Y", other flags "N", and positions 3 and
										// 7 with types null and "E" give a count of 1 + 0 + 1 = 2.
										oi_notify_type = (PBString)lv_notify_type[0];
										if ((bool)PBSystemFunctions.IsNull(oi_notify_type))
										{
											oi_notify_type = new PBString("N");
										}
										if ((bool)(oi_notify_type == new PBString("N")))
										{
											ll_ctycode++;
										}
										ll_a_hold += (PBLong)1;
									}
								}
								// The finished details are cloned into the list at
								// ll_request_det_ix, so the reused variable and the returned entry
								// are separate.
								struct_request_type_det.notify_cnt = ll_ctycode;
								((PBArray)nlist_result.request_types_det)[nlist_result.request_types_det.Extend((int)ll_request_det_ix)] = PBSystemFunctions.PBClone(struct_request_type_det);
							}
						}
						// The loop ends on the first non-zero fetch status of the second
						// transaction, which covers both running out of rows and a fetch error.
						if ((bool)(dsempactr.SQLCode != new PBInt(0)))
						{
							break;
						}
					}
					// The request cursor is closed only when it was opened, that is, when a data
					// group was found.
					PBSQL.Close(PBSession.CurrentSession.rtthis, request_cursor_hold);
				}
				// The second transaction is disconnected on every path that passed the login,
				// whether or not the cursor ran.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, dsempactr);
			}
			// The application's shared sqlca transaction is disconnected unless the login message
			// contains the word "database"; on a valid login that message is still the one from
			// the login check.
			ll_Find = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool)(ll_Find == (PBLong)new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// On success the list holds only the entries appended above and no status or message
			// is set here; after a failed login it holds the login status and message and no
			// entries.
			return nlist_result;
		}
    }
