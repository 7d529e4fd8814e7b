/*
 * Returns the request function types visible to a caller after checking their login. A failed
 * login copies the status and message from f_check_login into the returned list and stops there.
 * Otherwise the role is confirmed or replaced by the user's own security group. That group is
 * mapped to a data group through sr_sys_funct_data. The rows of sr_request_fncts joined to
 * sr_data_service for that data group are read with a cursor and appended to the list, with
 * count-only rows left out when the redirect check is true.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject {
	/// <summary>
	/// Aliases for enum values used by the function attribute and by the SQL select and fetch calls
	/// below; the type constants describe the column types the fetch expects.
	/// </summary>
	private const PBModifier pb_public_modifier = PBModifier.None;
	private const PBFunctionType pb_ws_function_type = PBFunctionType.Function;
	private const PBDataType pb_string_type = PBDataType.String;
	private const PBDataType pb_long_type = PBDataType.Long;
	private const PBDataType pb_datetime_type = PBDataType.DateTime;
	private const DBFetchDirection pb_fetch_next = DBFetchDirection.Next;

	/// <summary>
	/// Exposes the method under the name ws_get_function_types as a public function.
	/// </summary>
	[PBFunction("ws_get_function_types",pb_public_modifier,pb_ws_function_type)]
	public virtual c__function_types_list ws_get_function_types(PBString user_id,PBString password,PBString role) {
		// One local per fetched column, all starting at the PowerBuilder default value. They are
		// refilled on each fetch, so a column read as null overwrites the value from the previous
		// row.
		PBLong ws_status=PBLong.DefaultValue;
		PBLong li_cnt=PBLong.DefaultValue;
		PBLong lvar_max_no=PBLong.DefaultValue;
		PBLong lvar_normal_response=PBLong.DefaultValue;
		PBLong lvar_normal_hours=PBLong.DefaultValue;
		PBLong lvar_normal_mins=PBLong.DefaultValue;
		PBLong ll_x=PBLong.DefaultValue;
		PBLong lvar_allow_no=PBLong.DefaultValue;
		PBLong lvar_allow_day=PBLong.DefaultValue;
		PBLong lvar_allow_mth=PBLong.DefaultValue;
		PBString lvar_service_code=PBString.DefaultValue;
		PBString lvar_request_code=PBString.DefaultValue;
		PBString lvar_function_code=PBString.DefaultValue;
		PBString lvar_function_name=PBString.DefaultValue;
		PBString lvar_count_only=PBString.DefaultValue;
		PBString lvar_priority=PBString.DefaultValue;
		PBString lvar_include_sat=PBString.DefaultValue;
		PBString lvar_include_sun=PBString.DefaultValue;
		PBString lvar_include_holiday=PBString.DefaultValue;
		PBString lvar_include_sholiday=PBString.DefaultValue;
		PBString lvar_notify_client=PBString.DefaultValue;
		PBString lvar_provider=PBString.DefaultValue;
		PBString lvar_function_note=PBString.DefaultValue;
		PBString lvar_responsible_code=PBString.DefaultValue;
		PBString lvar_mail_notify=PBString.DefaultValue;
		PBString lvar_assign_to_input_officer=PBString.DefaultValue;
		PBString lvar_name_type=PBString.DefaultValue;
		PBString lvar_count_ind=PBString.DefaultValue;
		PBString lvar_need_provider=PBString.DefaultValue;
		PBString lvar_need_function=PBString.DefaultValue;
		PBString lvar_esc_notify=PBString.DefaultValue;
		PBString lvar_esc_officer=PBString.DefaultValue;
		PBString lvar_active_ind=PBString.DefaultValue;
		PBString lvar_resp_from_actns=PBString.DefaultValue;
		PBString lvar_set_in_out_ind=PBString.DefaultValue;
		PBString lvar_set_esc_ind=PBString.DefaultValue;
		PBString lvar_client_name=PBString.DefaultValue;
		PBString lvar_responsible2=PBString.DefaultValue;
		PBString lvar_security=PBString.DefaultValue;
		PBString lvar_oride_ind=PBString.DefaultValue;
		PBString lvar_cal_code=PBString.DefaultValue;
		PBString lvar_weekend_ind=PBString.DefaultValue;
		PBString lvar_redirect_ind=PBString.DefaultValue;
		PBDateTime lvar_on_date=PBDateTime.DefaultValue;
		PBBoolean lv_validated=PBBoolean.DefaultValue;
		PBBoolean lvar_redirect_not_auth=PBBoolean.DefaultValue;
		// Only one details object is created. It is refilled for every accepted row and passed
		// through PBClone as it is stored, so the list elements are not the same reference as this
		// object.
		c__function_types_details function_types_det = (c__function_types_details) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_details));
		c__function_types_list function_types_li = (c__function_types_list) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__function_types_list));
		// The instance created here is replaced at once by the cloned result of f_check_login.
		c__login_result login_result = (c__login_result) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Stays null unless a non-empty data group is found, and only then is it opened and
		// closed.
		DBCursor c_t_codes=null;
		// The login result supplies three values. The validated flag decides the branch, ws_status
		// is used on failure, and ws_message is kept in lvar_client_name for the check at the end
		// of the method.
		login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lv_validated = login_result.validated;
		ws_status = login_result.ws_status;
		lvar_client_name = login_result.ws_message;
		// On a failed login only the status and message are set, so the list is returned with an
		// empty detail array.
		if( (lv_validated == (PBBoolean)false ) ){
			function_types_li.ws_status = ws_status;
			function_types_li.ws_message = lvar_client_name;
		} else {
			// A role that f_chk_officer_role rejects is blanked, so the next branch falls back to
			// the user's own security group.
			if( c__f_chk_officer_role.f_chk_officer_role(user_id, role) == false ){
				role = "";
			}
			// Looks up the user's security group by user_id, comparing both sides in upper case,
			// so "abc" matches "ABC".
			if( ( PBSystemFunctions.IsNull(role) | role == "" ) ){
				IPBValue[] __pbargs__2;
				__pbargs__2 = new IPBValue[]{lvar_responsible2};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select security_group"
+ " from sr_responsible"
+ " where upper (user_id)= upper (",")"
}, new IPBValue[]{user_id}) , new DBOutputVarInfo[] {new DBOutputVarInfo(false) } ), new IPBValue[]{user_id}, __pbargs__2, new PBDataType[]{pb_string_type}, c__traveller.GetCurrentApplication().sqlca);
				// The fetched value is copied into lvar_responsible2 whatever the outcome. The
				// role itself is taken from it only when SQLCode is 0, so a user with no row keeps
				// an empty role.
				lvar_responsible2 = (PBString) __pbargs__2[0];
				if( ( c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 ) ){
					role = lvar_responsible2;
				}
			} else {
				// A role that was supplied and accepted is also the value passed to the redirect
				// check below.
				lvar_responsible2 = role;
			}
			// Maps the security group to its data group, the gen_code of the SECURITY/DATAGRP
			// entry. With no role, lvar_security stays at its default and no rows are read.
			if( !( PBSystemFunctions.IsNull(role) | role == "" ) ){
				IPBValue[] __pbargs__3;
				__pbargs__3 = new IPBValue[]{lvar_security};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select gen_code"
+ " from sr_sys_funct_data"
+ " where security_group = ",
"    and sys_code = 'SECURITY'"
+ "    and function_code = 'DATAGRP' "
}, new IPBValue[]{role}) , new DBOutputVarInfo[] {new DBOutputVarInfo(false) } ), new IPBValue[]{role}, __pbargs__3, new PBDataType[]{pb_string_type}, c__traveller.GetCurrentApplication().sqlca);
				lvar_security = (PBString) __pbargs__3[0];
			}
			// The redirect flag is worked out even when no data group was found. It only matters
			// inside the fetch loop, where "Y" hides count-only rows.
			lvar_redirect_not_auth = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "EXCLUDE", lvar_responsible2);
			if( ( lvar_redirect_not_auth == (PBBoolean)true ) ){
				lvar_redirect_ind = "Y";
			} else {
				lvar_redirect_ind = "N";
			}
			// The cursor reads 37 columns filtered by data_group. Its order by service code,
			// request code and function name decides the order of the returned list.
			if( !( PBSystemFunctions.IsNull(lvar_security) | lvar_security == "" ) ){
				c_t_codes=new DBCursor("__DBVARPrefix_c1",
new String[]{"select a.service_code,a.request_code,function_code,function_name,count_only,priority_code,"
+ "	normal_response,normal_hours,normal_mins,include_sat,include_sun,"
+ "	include_hols,include_shols,notify_client,acknowledge_code,function_note,"
+ "	responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,"
+ "	count_ind,need_provider,need_function,esc_notify,esc_officer,"
+ "	active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,"
+ "	cal_code,weekend_ind,allow_no,allow_day,allow_mth"
+ " from sr_request_fncts a,sr_data_service b"
+ " where data_group = ",
"	and a.service_code = b.service_code"
+ "	and a.request_code = b.request_code order by a.service_code,a.request_code,a.function_name "}
,new IPBValue[] {lvar_security}
,c__traveller.GetCurrentApplication().sqlca);
				if( ( c_t_codes == null ) ){
					c_t_codes=new DBCursor("__DBVARPrefix_c1",
new String[]{"select a.service_code,a.request_code,function_code,function_name,count_only,priority_code,"
+ "	normal_response,normal_hours,normal_mins,include_sat,include_sun,"
+ "	include_hols,include_shols,notify_client,acknowledge_code,function_note,"
+ "	responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,"
+ "	count_ind,need_provider,need_function,esc_notify,esc_officer,"
+ "	active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,"
+ "	cal_code,weekend_ind,allow_no,allow_day,allow_mth"
+ " from sr_request_fncts a,sr_data_service b"
+ " where data_group = ",
"	and a.service_code = b.service_code"
+ "	and a.request_code = b.request_code order by a.service_code,a.request_code,a.function_name "}
,new IPBValue[] {lvar_security}
,c__traveller.GetCurrentApplication().sqlca);
				}
				// Opens with lvar_security bound as the data_group value.
				PBSQL.Open(PBSession.CurrentSession.rtthis,c_t_codes);
				while(true){
					IPBValue[] __pbargs__4;
				// These variables, the 37 output infos and the type array must follow the select
				// list column for column. For example, index 6 to 8 are the longs normal_response,
				// normal_hours and normal_mins, index 19 is the datetime on_date, and index 34 to
				// 36 are allow_no, allow_day and allow_mth.
				__pbargs__4 = new IPBValue[]{lvar_service_code,lvar_request_code,lvar_function_code,lvar_function_name,lvar_count_only,lvar_priority,lvar_normal_response,lvar_normal_hours,lvar_normal_mins,lvar_include_sat,lvar_include_sun,lvar_include_holiday,lvar_include_sholiday,lvar_notify_client,lvar_provider,lvar_function_note,lvar_responsible_code,lvar_mail_notify,lvar_assign_to_input_officer,lvar_on_date,lvar_max_no,lvar_name_type,lvar_count_ind,lvar_need_provider,lvar_need_function,lvar_esc_notify,lvar_esc_officer,lvar_active_ind,lvar_resp_from_actns,lvar_set_in_out_ind,lvar_set_esc_ind,lvar_oride_ind,lvar_cal_code,lvar_weekend_ind,lvar_allow_no,lvar_allow_day,lvar_allow_mth};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis,c_t_codes, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)} , pb_fetch_next)
, new PBDataType[]{pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_long_type,pb_long_type,pb_long_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_datetime_type,pb_long_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_string_type,pb_long_type,pb_long_type,pb_long_type}, __pbargs__4);
				lvar_service_code=(PBString) __pbargs__4[0];
				lvar_request_code=(PBString) __pbargs__4[1];
				lvar_function_code=(PBString) __pbargs__4[2];
				lvar_function_name=(PBString) __pbargs__4[3];
				lvar_count_only=(PBString) __pbargs__4[4];
				lvar_priority=(PBString) __pbargs__4[5];
				lvar_normal_response=(PBLong) __pbargs__4[6];
				lvar_normal_hours=(PBLong) __pbargs__4[7];
				lvar_normal_mins=(PBLong) __pbargs__4[8];
				lvar_include_sat=(PBString) __pbargs__4[9];
				lvar_include_sun=(PBString) __pbargs__4[10];
				lvar_include_holiday=(PBString) __pbargs__4[11];
				lvar_include_sholiday=(PBString) __pbargs__4[12];
				lvar_notify_client=(PBString) __pbargs__4[13];
				lvar_provider=(PBString) __pbargs__4[14];
				lvar_function_note=(PBString) __pbargs__4[15];
				lvar_responsible_code=(PBString) __pbargs__4[16];
				lvar_mail_notify=(PBString) __pbargs__4[17];
				lvar_assign_to_input_officer=(PBString) __pbargs__4[18];
				lvar_on_date=(PBDateTime) __pbargs__4[19];
				lvar_max_no=(PBLong) __pbargs__4[20];
				lvar_name_type=(PBString) __pbargs__4[21];
				lvar_count_ind=(PBString) __pbargs__4[22];
				lvar_need_provider=(PBString) __pbargs__4[23];
				lvar_need_function=(PBString) __pbargs__4[24];
				lvar_esc_notify=(PBString) __pbargs__4[25];
				lvar_esc_officer=(PBString) __pbargs__4[26];
				lvar_active_ind=(PBString) __pbargs__4[27];
				lvar_resp_from_actns=(PBString) __pbargs__4[28];
				lvar_set_in_out_ind=(PBString) __pbargs__4[29];
				lvar_set_esc_ind=(PBString) __pbargs__4[30];
				lvar_oride_ind=(PBString) __pbargs__4[31];
				lvar_cal_code=(PBString) __pbargs__4[32];
				lvar_weekend_ind=(PBString) __pbargs__4[33];
				lvar_allow_no=(PBLong) __pbargs__4[34];
				lvar_allow_day=(PBLong) __pbargs__4[35];
				lvar_allow_mth=(PBLong) __pbargs__4[36];
					// A row is used only when the fetch reports SQLCode 0. The fetch that ends the
					// data therefore adds nothing before the break below.
					if( ( c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 ) ){
						// A null count_only is stored as an empty string, so the details row
						// carries "" and the test below compares a definite value.
						if( (PBSystemFunctions.IsNull(lvar_count_only) ) ){
							lvar_count_only = "";
						}
						// The row is skipped only when both the redirect flag and count_only are
						// "Y". With the flag "N", every fetched row is kept.
						if( (lvar_redirect_ind == "Y" & lvar_count_only == "Y" ) ){
						} else {
							// li_cnt counts only accepted rows and is passed to Extend when the
							// clone is stored. If three rows are fetched and the second is
							// skipped, li_cnt reaches 2.
							li_cnt++;
							function_types_det.service_code = lvar_service_code;
							function_types_det.request_code = lvar_request_code;
							function_types_det.function_code = lvar_function_code;
							function_types_det.function_name = lvar_function_name;
							function_types_det.count_only = lvar_count_only;
							function_types_det.priority = lvar_priority;
							// The three response columns are stored under different names:
							// normal_response becomes response_days, normal_hours becomes
							// response_hrs, and normal_mins becomes response_mins.
							function_types_det.response_days = lvar_normal_response;
							function_types_det.response_hrs = lvar_normal_hours;
							function_types_det.response_mins = lvar_normal_mins;
							function_types_det.include_sat = lvar_include_sat;
							function_types_det.include_sun = lvar_include_sun;
							function_types_det.include_holiday = lvar_include_holiday;
							function_types_det.include_sholiday = lvar_include_sholiday;
							function_types_det.notify_client = lvar_notify_client;
							// The acknowledge_code column lands here through lvar_provider, and
							// internal_ind lands in assign_to_input_officer, following the fetch
							// order.
							function_types_det.provider = lvar_provider;
							function_types_det.function_note = lvar_function_note;
							function_types_det.responsible_code = lvar_responsible_code;
							function_types_det.mail_notify = lvar_mail_notify;
							function_types_det.assign_to_input_officer = lvar_assign_to_input_officer;
							function_types_det.on_date = lvar_on_date;
							function_types_det.max_no = lvar_max_no;
							function_types_det.name_type = lvar_name_type;
							function_types_det.count_ind = lvar_count_ind;
							function_types_det.need_provider = lvar_need_provider;
							function_types_det.need_function = lvar_need_function;
							function_types_det.esc_notify = lvar_esc_notify;
							function_types_det.esc_officer = lvar_esc_officer;
							function_types_det.active_ind = lvar_active_ind;
							function_types_det.resp_from_actns = lvar_resp_from_actns;
							function_types_det.set_in_out_ind = lvar_set_in_out_ind;
							function_types_det.set_esc_ind = lvar_set_esc_ind;
							function_types_det.oride_ind = lvar_oride_ind;
							function_types_det.cal_code = lvar_cal_code;
							function_types_det.weekend_ind = lvar_weekend_ind;
							((PBArray)function_types_li.function_types_det)[function_types_li.function_types_det.Extend((int)li_cnt)] = PBSystemFunctions.PBClone(function_types_det);
						}
					}
				// Any non-zero SQLCode ends the loop, whether it marks the end of the data or a
				// fetch error.
				if( c__traveller.GetCurrentApplication().sqlca.SQLCode != 0){ break; }
				}
				// Closing happens inside the branch that opened the cursor, so the path with no
				// data group never touches it.
				PBSQL.Close(PBSession.CurrentSession.rtthis,c_t_codes);
			}
		}
		// The login message is searched for "database", and Pos returns 0 when the text is absent.
		// This check runs after both the failed-login and the success paths.
		ll_x = PBSystemFunctions.Pos(lvar_client_name, "database");
		if( (ll_x != 0) ){
			PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		// On a successful login, ws_status and ws_message on the list are not assigned in this
		// method. Only the detail array reflects the query.
		return function_types_li;
	}
}
