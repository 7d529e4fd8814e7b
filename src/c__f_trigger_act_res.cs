/*
 * Creates action rows in sr_assigned_to for the listed positions of a service request, taking each
 * action's settings from a manual action row, a function profile row or a request-level profile
 * row. The caller's c__st_rs_req_sum supplies two parallel arrays, source codes and position
 * numbers, plus the request, parent action, service, request, function, task, provider and area
 * values that key the lookups. For each position the function reads the template, picks the
 * officer by the assignment type held in weekend_ind, computes the booked date and time through
 * f_rs_calc_resp_day, inserts and commits the row on sqlca, starts its timer and adds a NORESPONSE
 * completion code row when none matches. A second transaction is opened from sqlca's settings at
 * the start and stopped at the end; the result is -1 if any insert fails and otherwise keeps its
 * default value.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using DB = Sybase.PowerBuilder.DB;

[PBGroup("f_trigger_act_res", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_trigger_act_res : PBFunction_Object
{
	// Function f_trigger_act_res
	[PBFunction("f_trigger_act_res", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBInt f_trigger_act_res(c__st_rs_req_sum a_param)
	{
		// Every local starts at its PowerBuilder default. Many are overwritten on each loop pass,
		// and any value the current pass does not set keeps what the previous position left in it.
		PBLong ll_idx = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_new_action_id = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		// Position numbers, one per action, matched by index with ls_sources; both arrays are read
		// from index 1.
		PBUnboundedLongArray ll_positions = new PBUnboundedLongArray();
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_parent_action_id = PBLong.DefaultValue;
		PBInt li_ret = PBInt.DefaultValue;
		PBInt li_position = PBInt.DefaultValue;
		PBInt li_position_no = PBInt.DefaultValue;
		PBInt li_resp_days = PBInt.DefaultValue;
		PBInt li_resp_hrs = PBInt.DefaultValue;
		PBInt li_zero = PBInt.DefaultValue;
		PBInt li_after_pos_no = PBInt.DefaultValue;
		PBInt li_in_id_no = PBInt.DefaultValue;
		PBInt li_norm_days = PBInt.DefaultValue;
		PBInt li_norm_hrs = PBInt.DefaultValue;
		PBString ls_def_responsible = PBString.DefaultValue;
		PBString ls_def_priority = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_source = PBString.DefaultValue;
		PBString ls_action_officer = PBString.DefaultValue;
		PBString ls_responsible = PBString.DefaultValue;
		PBString ls_assign_code = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_inc_sat = PBString.DefaultValue;
		PBString ls_inc_sun = PBString.DefaultValue;
		PBString ls_inc_hols = PBString.DefaultValue;
		PBString ls_inc_shols = PBString.DefaultValue;
		PBString ls_action_format = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_notify_client = PBString.DefaultValue;
		PBString ls_ack_code = PBString.DefaultValue;
		PBString ls_weekend_ind = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_func_empty = PBString.DefaultValue;
		PBString ls_func_space = PBString.DefaultValue;
		PBString ls_chg_booked_date = PBString.DefaultValue;
		PBString ls_chg_officer = PBString.DefaultValue;
		PBString ls_chg_action_reqd = PBString.DefaultValue;
		PBString ls_chg_priority = PBString.DefaultValue;
		PBString ls_prompt_for_time = PBString.DefaultValue;
		PBString ls_skip_time_taken = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_yes = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_outcome = PBString.DefaultValue;
		PBString ls_temp = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_assigned = PBString.DefaultValue;
		PBString ls_reassign = PBString.DefaultValue;
		PBString ls_terminate_ind = PBString.DefaultValue;
		PBString ls_other_officer = PBString.DefaultValue;
		PBString ls_status_ind = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_area_inc_sat = PBString.DefaultValue;
		PBString ls_area_inc_sun = PBString.DefaultValue;
		PBString ls_area_inc_hols = PBString.DefaultValue;
		PBString ls_area_inc_shols = PBString.DefaultValue;
		PBString ls_area_cal_code = PBString.DefaultValue;
		PBString ls_area_weekend_ind = PBString.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_dbms_type = PBString.DefaultValue;
		PBString ls_comp_function = PBString.DefaultValue;
		PBString ls_comp_service = PBString.DefaultValue;
		PBUnboundedStringArray ls_sources = new PBUnboundedStringArray();
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_param_function = PBString.DefaultValue;
		PBString ls_task = PBString.DefaultValue;
		PBString ls_flag = PBString.DefaultValue;
		PBString ls_area = PBString.DefaultValue;
		PBString ls_sarea = PBString.DefaultValue;
		PBTime lt_now = PBTime.DefaultValue;
		PBTime lt_start = PBTime.DefaultValue;
		PBDate ld_booked = PBDate.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
		PBDateTime ldt_today = PBDateTime.DefaultValue;
		PBDateTime ldt_now = PBDateTime.DefaultValue;
		PBDateTime ldt_null = PBDateTime.DefaultValue;
		PBBoolean lb_area_found = PBBoolean.DefaultValue;
		PBBoolean lb_skip = PBBoolean.DefaultValue;
		// Decimal zero with two decimal places, written to the amount held, length and width
		// columns of every inserted row.
		PBDecimal ldc_zero = new PBDecimal(0m, 2);
		// Separate connection used for one fallback lookup in the "O" assignment branch; every
		// other statement runs on sqlca.
		PBTransaction ltr_trans = null;
		// Cursor over sr_assigned_to, built fresh on each pass that takes the "O" branch and
		// closed within that same branch.
		DBCursor lc_responsible = null;
		// The source codes and positions are parallel: entry n of ls_sources says which table
		// holds the template for position n of ll_positions.
		ls_sources.AssignFrom(a_param.s_array);
		ll_positions.AssignFrom(a_param.s_anums);
		ll_request_id = a_param.s_request_id;
		// s_action_id is the parent action; it keys the "A" assignment lookup and is passed to
		// f_chk_reassign for every new action.
		ll_parent_action_id = a_param.s_action_id;
		ls_service = a_param.s_service;
		ls_request = a_param.s_request;
		ls_param_function = a_param.s_function;
		ls_task = a_param.s_task;
		ls_flag = a_param.s_flag;
		// s_flag is matched against provider_no and s_area against area_code in the area lookup
		// below.
		ls_area = a_param.s_area;
		ls_sarea = a_param.s_sarea;
		// The new transaction takes DBMS, database, server and DBParm from sqlca, so it reaches
		// the same database through its own connection.
		ltr_trans = (PBTransaction)PBSession.CurrentSession.CreateInstance(typeof(PBTransaction));
		ltr_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		ltr_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		ltr_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		ltr_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// This starts the second transaction only. It is disconnected before the function
		// returns.
		PBSQL.Start(PBSession.CurrentSession.rtthis, ltr_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
		lb_skip = new PBBoolean(false);
		IPBValue[] lv_dbms = new IPBValue[] {ls_dbms_type};
		{
			IPBValue[] lv_out = lv_dbms;
			// dbms_type decides which blank function code keys the completion lookup for task "N",
			// and it is also passed to the timer function.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
				new DB.DBStatement(new string[] {"select dbms_type     from sr_parameters "}, null),
				new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), null, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			lv_dbms = lv_out;
		}
		ls_dbms_type = (PBString)lv_dbms[0];
		IPBValue[] lv_params = new IPBValue[] {ls_def_responsible, ls_def_priority};
		{
			IPBValue[] lv_out = lv_params;
			// Default responsible and priority codes, used when neither the template nor the area
			// gives an officer, or when the template gives no priority.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
				new DB.DBStatement(new string[] {"select responsible_code,priority_code     from sr_parameters "}, null),
				new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}), null, lv_out, new PBDataType[] {PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			lv_params = lv_out;
		}
		ls_def_responsible = (PBString)lv_params[0];
		ls_def_priority = (PBString)lv_params[1];
		// Task "N" makes the area lookup, the "F" profile lookup and the timer call use the
		// function code "*ALL*" instead of the caller's function.
		if (ls_task == "N")
		{
			ls_function = "*ALL*";
		}
		else
		{
			ls_function = ls_param_function;
		}
		IPBValue[] lv_area = new IPBValue[] {ls_action_officer, li_norm_days, li_norm_hrs, ls_area_inc_sat, ls_area_inc_sun, ls_area_inc_hols, ls_area_inc_shols, ls_area_cal_code, ls_area_weekend_ind};
		{
			IPBValue[] lv_out = lv_area;
			// Area settings for this service, request, function, area and provider; they supply a
			// fallback officer and, for "C" actions, the normal response time and calendar flags.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
				new DB.DBStatement(new string[] {"select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind     from sr_service_area    where service_code = ","    and request_code = ","    and function_code = ","    and area_code = ","    and provider_no = "," "}, new IPBValue[] {ls_service,ls_request,ls_function,ls_area,ls_flag}),
				new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_service,ls_request,ls_function,ls_area,ls_flag}, lv_out, new PBDataType[] {PBDataType.String,PBDataType.Int,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			lv_area = lv_out;
		}
		ls_action_officer = (PBString)lv_area[0];
		li_norm_days = (PBInt)lv_area[1];
		li_norm_hrs = (PBInt)lv_area[2];
		ls_area_inc_sat = (PBString)lv_area[3];
		ls_area_inc_sun = (PBString)lv_area[4];
		ls_area_inc_hols = (PBString)lv_area[5];
		ls_area_inc_shols = (PBString)lv_area[6];
		ls_area_cal_code = (PBString)lv_area[7];
		ls_area_weekend_ind = (PBString)lv_area[8];
		// A non-zero SQL code (including 100 for no row) or a null officer marks the area as not
		// found and blanks the officer, so later tests see an empty string rather than null.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0) | PBSystemFunctions.IsNull(ls_action_officer))
		{
			ls_action_officer = "";
			lb_area_found = new PBBoolean(false);
		}
		else
		{
			lb_area_found = new PBBoolean(true);
		}
		// Nulls and fixed codes written into each new row: client_notified, finalised_ind and
		// posted_ind get "N", in_time_ind gets "Y", status is OPEN and outcome is NORESPONSE.
		ls_null.SetNull();
		ldt_null.SetNull();
		li_zero = new PBInt(0);
		ldc_zero.AssignFrom(new PBDecimal(0));
		ls_no = "N";
		ls_yes = "Y";
		ls_status = "OPEN";
		ls_outcome = "NORESPONSE";
		// With an empty position array the loop is skipped and only the parameter and area lookups
		// run before the second transaction is stopped.
		if (PBSystemFunctions.UpperBound(ll_positions) > new PBInt(0))
		{
			ll_idx = new PBInt(1);
			// Walks indexes 1 to the upper bound inclusive; ll_idx advances at the bottom even
			// when the action creates no row.
			while (!(ll_idx > PBSystemFunctions.UpperBound(ll_positions)))
			{
				// ls_sources is read with the same index, so it needs at least as many entries as
				// ll_positions; the long position is cast to PBInt to key the lookup.
				li_position = (PBInt)ll_positions[ll_idx];
				ls_source = ls_sources[ll_idx];
				// Manual actions: the template is keyed by this request and the position. This
				// select does not fill comments, prompt_for_time or skip_time_taken, so those keep
				// an earlier pass's values or their defaults; a source other than M, F or R reads
				// no row at all.
				if (ls_source == "M")
				{
					IPBValue[] lv_action = new IPBValue[] {li_position_no, ls_assign_code, ls_responsible, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_ack_code, ls_weekend_ind, li_after_pos_no, ls_inc_shols, ls_cal_code, ls_chg_booked_date, ls_chg_officer, ls_chg_action_reqd, ls_chg_priority, li_in_id_no};
					{
						IPBValue[] lv_out = lv_action;
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
							new DB.DBStatement(new string[] {"select position_no,assign_code,responsible_code,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no     from sr_req_manual_act    where request_id = ","    and position_no = "," "}, new IPBValue[] {ll_request_id,li_position}),
							new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}), new IPBValue[] {ll_request_id,li_position}, lv_out, new PBDataType[] {PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
						lv_action = lv_out;
					}
					li_position_no = (PBInt)lv_action[0];
					ls_assign_code = (PBString)lv_action[1];
					ls_responsible = (PBString)lv_action[2];
					ls_mail_notify = (PBString)lv_action[3];
					ls_priority = (PBString)lv_action[4];
					li_resp_days = (PBInt)lv_action[5];
					li_resp_hrs = (PBInt)lv_action[6];
					ls_inc_sat = (PBString)lv_action[7];
					ls_inc_sun = (PBString)lv_action[8];
					ls_inc_hols = (PBString)lv_action[9];
					ls_action_format = (PBString)lv_action[10];
					ls_notify_client = (PBString)lv_action[11];
					ls_ack_code = (PBString)lv_action[12];
					ls_weekend_ind = (PBString)lv_action[13];
					li_after_pos_no = (PBInt)lv_action[14];
					ls_inc_shols = (PBString)lv_action[15];
					ls_cal_code = (PBString)lv_action[16];
					ls_chg_booked_date = (PBString)lv_action[17];
					ls_chg_officer = (PBString)lv_action[18];
					ls_chg_action_reqd = (PBString)lv_action[19];
					ls_chg_priority = (PBString)lv_action[20];
					li_in_id_no = (PBInt)lv_action[21];
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}
				// Function-profile actions: the row is keyed by service, request, the function
				// chosen above ("*ALL*" for task "N") and position.
				if (ls_source == "F")
				{
					IPBValue[] lv_action = new IPBValue[] {li_position_no, ls_assign_code, ls_responsible, ls_comments, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_ack_code, ls_comments, ls_weekend_ind, li_after_pos_no, ls_inc_shols, ls_cal_code, ls_chg_booked_date, ls_chg_officer, ls_chg_action_reqd, ls_chg_priority, li_in_id_no, ls_prompt_for_time, ls_skip_time_taken};
					{
						IPBValue[] lv_out = lv_action;
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
							new DB.DBStatement(new string[] {"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ","    and request_code = ","    and function_code = ","    and position_no = "," "}, new IPBValue[] {ls_service,ls_request,ls_function,li_position}),
							new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_service,ls_request,ls_function,li_position}, lv_out, new PBDataType[] {PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						lv_action = lv_out;
					}
					li_position_no = (PBInt)lv_action[0];
					ls_assign_code = (PBString)lv_action[1];
					ls_responsible = (PBString)lv_action[2];
					ls_comments = (PBString)lv_action[3];
					ls_mail_notify = (PBString)lv_action[4];
					ls_priority = (PBString)lv_action[5];
					li_resp_days = (PBInt)lv_action[6];
					li_resp_hrs = (PBInt)lv_action[7];
					ls_inc_sat = (PBString)lv_action[8];
					ls_inc_sun = (PBString)lv_action[9];
					ls_inc_hols = (PBString)lv_action[10];
					ls_action_format = (PBString)lv_action[11];
					ls_notify_client = (PBString)lv_action[12];
					ls_ack_code = (PBString)lv_action[13];
					// comments is selected twice; this later assignment from index 14 is the value
					// that stays.
					ls_comments = (PBString)lv_action[14];
					ls_weekend_ind = (PBString)lv_action[15];
					li_after_pos_no = (PBInt)lv_action[16];
					ls_inc_shols = (PBString)lv_action[17];
					ls_cal_code = (PBString)lv_action[18];
					ls_chg_booked_date = (PBString)lv_action[19];
					ls_chg_officer = (PBString)lv_action[20];
					ls_chg_action_reqd = (PBString)lv_action[21];
					ls_chg_priority = (PBString)lv_action[22];
					li_in_id_no = (PBInt)lv_action[23];
					ls_prompt_for_time = (PBString)lv_action[24];
					ls_skip_time_taken = (PBString)lv_action[25];
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}
				// Request-level profile actions: the function code must be an empty string or a
				// single space, so either blank form stored in the table matches.
				if (ls_source == "R")
				{
					ls_func_empty = "";
					ls_func_space = " ";
					IPBValue[] lv_action = new IPBValue[] {li_position_no, ls_assign_code, ls_responsible, ls_comments, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_ack_code, ls_comments, ls_weekend_ind, li_after_pos_no, ls_inc_shols, ls_cal_code, ls_chg_booked_date, ls_chg_officer, ls_chg_action_reqd, ls_chg_priority, li_in_id_no, ls_prompt_for_time, ls_skip_time_taken};
					{
						IPBValue[] lv_out = lv_action;
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
							new DB.DBStatement(new string[] {"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ","    and request_code = ","    and (function_code = "," or function_code = ",")   and position_no = "," "}, new IPBValue[] {ls_service,ls_request,ls_func_empty,ls_func_space,li_position}),
							new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_service,ls_request,ls_func_empty,ls_func_space,li_position}, lv_out, new PBDataType[] {PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						lv_action = lv_out;
					}
					li_position_no = (PBInt)lv_action[0];
					ls_assign_code = (PBString)lv_action[1];
					ls_responsible = (PBString)lv_action[2];
					ls_comments = (PBString)lv_action[3];
					ls_mail_notify = (PBString)lv_action[4];
					ls_priority = (PBString)lv_action[5];
					li_resp_days = (PBInt)lv_action[6];
					li_resp_hrs = (PBInt)lv_action[7];
					ls_inc_sat = (PBString)lv_action[8];
					ls_inc_sun = (PBString)lv_action[9];
					ls_inc_hols = (PBString)lv_action[10];
					ls_action_format = (PBString)lv_action[11];
					ls_notify_client = (PBString)lv_action[12];
					ls_ack_code = (PBString)lv_action[13];
					ls_comments = (PBString)lv_action[14];
					ls_weekend_ind = (PBString)lv_action[15];
					li_after_pos_no = (PBInt)lv_action[16];
					ls_inc_shols = (PBString)lv_action[17];
					ls_cal_code = (PBString)lv_action[18];
					ls_chg_booked_date = (PBString)lv_action[19];
					ls_chg_officer = (PBString)lv_action[20];
					ls_chg_action_reqd = (PBString)lv_action[21];
					ls_chg_priority = (PBString)lv_action[22];
					li_in_id_no = (PBInt)lv_action[23];
					ls_prompt_for_time = (PBString)lv_action[24];
					ls_skip_time_taken = (PBString)lv_action[25];
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}
				// A null skip_time_taken becomes "N", and a null in_id_no becomes 0 so the next
				// test compares a number.
				if (PBSystemFunctions.IsNull(ls_skip_time_taken))
				{
					ls_skip_time_taken = ls_no;
				}
				if (PBSystemFunctions.IsNull(li_in_id_no))
				{
					li_in_id_no = new PBInt(0);
				}
				// An "N" type that names another position through in_id_no becomes "O". Example:
				// weekend_ind "N" with in_id_no 3 gives type "O", and the officer then comes from
				// the action at position 3 of this request.
				if (ls_weekend_ind == "N" & li_in_id_no != new PBInt(0))
				{
					ls_weekend_ind = "O";
				}
				// The assignment type is read from weekend_ind, which is also passed on as the
				// calendar mode when the booked time is computed.
				PBString ls_assign_type = ls_weekend_ind;
				// Reset on every pass so a "K" on one position does not skip the later ones.
				lb_skip = new PBBoolean(false);
				if (ls_assign_type == "O")
				{
					// Officer of the earlier action at position in_id_no of this request; only the
					// first fetched row is used.
					lc_responsible = new DBCursor("__DBVARPrefix_c3", new string[] {"   select responsible_code    from sr_assigned_to    where request_id = ","    and position_no = "," "}, new IPBValue[] {ll_request_id,li_in_id_no}, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(PBSession.CurrentSession.rtthis, lc_responsible);
					IPBValue[] lv_fetch = new IPBValue[] {ls_temp};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_responsible, new DB.DBStatement(new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lv_fetch);
					ls_temp = (PBString)lv_fetch[0];
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// Fetch code 0 means a row was read. Otherwise the request's own responsible
					// code is used, read through the second transaction; for example, with no
					// action at position 3 the officer becomes sr_requests.responsible_code.
					if (ll_sqlcode == new PBInt(0))
					{
						ls_officer = ls_temp;
					}
					else
					{
						IPBValue[] lv_request = new IPBValue[] {ls_officer};
						{
							IPBValue[] lv_out = lv_request;
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
								new DB.DBStatement(new string[] {"select responsible_code     from sr_requests    where request_id = "," "}, new IPBValue[] {ll_request_id}),
								new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), new IPBValue[] {ll_request_id}, lv_out, new PBDataType[] {PBDataType.String}, ltr_trans);
							lv_request = lv_out;
						}
						ls_officer = (PBString)lv_request[0];
					}
					// Closed within the branch because the cursor object is created again on the
					// next pass that needs it.
					PBSQL.Close(PBSession.CurrentSession.rtthis, lc_responsible);
				}
				else
				{
					// "A" takes the officer of the parent action given by the caller.
					if (ls_assign_type == "A")
					{
						IPBValue[] lv_assigned = new IPBValue[] {ls_officer};
						{
							IPBValue[] lv_out = lv_assigned;
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
								new DB.DBStatement(new string[] {"select responsible_code     from sr_assigned_to    where action_id = "," "}, new IPBValue[] {ll_parent_action_id}),
								new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), new IPBValue[] {ll_parent_action_id}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							lv_assigned = lv_out;
						}
						ls_officer = (PBString)lv_assigned[0];
					}
					else
					{
						// "R" takes the request's responsible officer.
						if (ls_assign_type == "R")
						{
							IPBValue[] lv_request = new IPBValue[] {ls_officer};
							{
								IPBValue[] lv_out = lv_request;
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
									new DB.DBStatement(new string[] {"select responsible_code     from sr_requests    where request_id = "," "}, new IPBValue[] {ll_request_id}),
									new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), new IPBValue[] {ll_request_id}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lv_request = lv_out;
							}
							ls_officer = (PBString)lv_request[0];
						}
						else
						{
							// "I" takes the officer who received the request.
							if (ls_assign_type == "I")
							{
								IPBValue[] lv_received = new IPBValue[] {ls_officer};
								{
									IPBValue[] lv_out = lv_received;
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
										new DB.DBStatement(new string[] {"select received_by     from sr_requests    where request_id = "," "}, new IPBValue[] {ll_request_id}),
										new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), new IPBValue[] {ll_request_id}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
									lv_received = lv_out;
								}
								ls_officer = (PBString)lv_received[0];
							}
							else
							{
								// "C" prefers the area's action officer; when no area row was
								// found it was set to an empty string, so the template's
								// responsible code is used instead.
								if (ls_assign_type == "C")
								{
									if (ls_action_officer != "")
									{
										ls_officer = ls_action_officer;
									}
									else
									{
										ls_officer = ls_responsible;
									}
								}
								else
								{
									// Type "K" means no assignment is made for this action.
									if (ls_assign_type == "K")
									{
										lb_skip = new PBBoolean(true);
									}
									else
									{
										// Any other type falls back in order: the template's
										// responsible code, then the area action officer, then the
										// default from sr_parameters. Null, empty and a single
										// space all count as blank; for example a blank
										// responsible code and area officer "X" gives "X".
										if (PBSystemFunctions.IsNull(ls_responsible) | ls_responsible == "" | ls_responsible == " ")
										{
											if (PBSystemFunctions.IsNull(ls_action_officer) | ls_action_officer == "" | ls_action_officer == " ")
											{
												ls_officer = ls_def_responsible;
											}
											else
											{
												ls_officer = ls_action_officer;
											}
										}
										else
										{
											ls_officer = ls_responsible;
										}
									}
								}
							}
						}
					}
				}
				// Type "K" actions and actions with notify_client "Y" create no row; every step
				// below runs only for rows that are created.
				if (lb_skip == new PBBoolean(false) & ls_notify_client != "Y")
				{
					// The officer checked by f_rs_chk_officer is replaced by the code from
					// f_chk_reassign whenever that code is non-empty.
					ls_assigned = c__f_rs_chk_officer.f_rs_chk_officer(ls_officer);
					ls_reassign = c__f_chk_reassign.f_chk_reassign(ll_request_id, ll_parent_action_id, ls_assigned);
					if (!(ls_reassign == ""))
					{
						ls_assigned = ls_reassign;
					}
					// A blank or null priority takes the default from sr_parameters, and a blank
					// or null action format becomes "D".
					if (ls_priority == "" | PBSystemFunctions.IsNull(ls_priority))
					{
						ls_priority = ls_def_priority;
					}
					if (ls_action_format == "" | PBSystemFunctions.IsNull(ls_action_format))
					{
						ls_action_format = "D";
					}
					IPBValue[] lv_responsible = new IPBValue[] {ls_terminate_ind, ls_other_officer, ls_status_ind, ls_div_code, ls_dep_code};
					{
						IPBValue[] lv_out = lv_responsible;
						// Division and department of the final assignee are copied into the new
						// row.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
							new DB.DBStatement(new string[] {"select terminate_ind,other_officer,status_ind,div_code,dep_code     from sr_responsible    where responsible_code = "," "}, new IPBValue[] {ls_assigned}),
							new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_assigned}, lv_out, new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						lv_responsible = lv_out;
					}
					ls_terminate_ind = (PBString)lv_responsible[0];
					ls_other_officer = (PBString)lv_responsible[1];
					ls_status_ind = (PBString)lv_responsible[2];
					ls_div_code = (PBString)lv_responsible[3];
					ls_dep_code = (PBString)lv_responsible[4];
					// Only "C" actions can take the area's normal response time. Null norms count
					// as 0, and the area values replace the template's only when an area row was
					// found and at least one norm is non-zero. Example: norm_days 2 and norm_hrs 0
					// replace the days, hours, include flags, calendar and weekend_ind with the
					// area's.
					if (ls_weekend_ind == "C")
					{
						if (PBSystemFunctions.IsNull(li_norm_days))
						{
							li_norm_days = new PBInt(0);
						}
						if (PBSystemFunctions.IsNull(li_norm_hrs))
						{
							li_norm_hrs = new PBInt(0);
						}
						if (lb_area_found == new PBBoolean(true))
						{
							if (li_norm_days != new PBInt(0) | li_norm_hrs != new PBInt(0))
							{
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
					// The assign date and time are today and the current time; the booked moment
					// is the current time moved forward by the response days and hours.
					ld_today = PBSystemFunctions.Today();
					lt_start = PBSystemFunctions.Now();
					ldt_today = PBSystemFunctions.DateTime(ld_today);
					ldt_now = PBSystemFunctions.DateTime(ld_today, lt_start);
					// Receives the response days and hours, the four include flags, the calendar
					// code and weekend_ind as they stand after the "C" override.
					ldt_booked_time = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_now, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ls_cal_code, ls_weekend_ind);
					ld_booked = PBSystemFunctions.Date(ldt_booked_time);
					// ldt_booked_date keeps only the date part of the booked moment, for the
					// booked_date column.
					ldt_booked_date = PBSystemFunctions.DateTime(ld_booked);
					// If the booked moment's time part does not render as a valid time, the booked
					// time becomes the booked date at the current time.
					ls_temp = PBSystemFunctions.String(PBSystemFunctions.Time(ldt_booked_time));
					if (!PBSystemFunctions.IsTime(ls_temp))
					{
						lt_now = PBSystemFunctions.Now();
						ldt_booked_time = PBSystemFunctions.DateTime(ld_booked, lt_now);
					}
					// A new id is taken for each created action, before its insert is attempted.
					ll_new_action_id = c__f_get_action_id.f_get_action_id();
					ll_action_id = ll_new_action_id;
					// With AutoCommit off the insert is committed or rolled back explicitly below.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// The column list, the 40 literal gaps and both 40-entry argument arrays match
					// by position, so a column change must be made in all of them at the same
					// place. Outcome date and time are set to the assign date and time, and
					// reason_assigned gets the assign code.
					PBSQL.Insert(PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[] {"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   assign_time,   reason_assigned,   outcome_code,   outcome_date,   outcome_time,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   booked_date,   booked_time,   officer_notified,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   VALUES (",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",")"}, new IPBValue[] {ll_request_id,ls_assigned,ldt_today,ldt_now,ls_assign_code,ls_outcome,ldt_today,ldt_now,ls_status,ls_comments,ls_no,ls_null,ldt_null,ls_no,ldt_booked_date,ldt_booked_time,ls_mail_notify,ls_priority,ls_action_format,li_zero,ls_null,li_position_no,li_after_pos_no,ldc_zero,ls_yes,ls_no,ldc_zero,ldc_zero,ll_action_id,ls_div_code,ls_dep_code,li_zero,li_zero,li_zero,ls_no,ls_chg_booked_date,ls_chg_action_reqd,ls_chg_officer,ls_chg_priority,ls_skip_time_taken}), new IPBValue[] {ll_request_id,ls_assigned,ldt_today,ldt_now,ls_assign_code,ls_outcome,ldt_today,ldt_now,ls_status,ls_comments,ls_no,ls_null,ldt_null,ls_no,ldt_booked_date,ldt_booked_time,ls_mail_notify,ls_priority,ls_action_format,li_zero,ls_null,li_position_no,li_after_pos_no,ldc_zero,ls_yes,ls_no,ldc_zero,ldc_zero,ll_action_id,ls_div_code,ls_dep_code,li_zero,li_zero,li_zero,ls_no,ls_chg_booked_date,ls_chg_action_reqd,ls_chg_officer,ls_chg_priority,ls_skip_time_taken}, c__traveller.GetCurrentApplication().sqlca);
					// A failed insert sets the result to -1 and is rolled back, but the pass still
					// goes on to the timer and the completion code.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						li_ret = new PBInt(-1);
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					// The timer is created whether or not the insert committed, with the booked
					// date and time and the function code used for the lookups.
					c__f_rs_act_new_timer.f_rs_act_new_timer(ll_action_id, ll_request_id, ldt_booked_date, ldt_booked_time, ls_assign_code, ls_service, ls_request, ls_function, ls_dbms_type);
					// For task "N" the completion code is keyed by a blank function: a single
					// space when dbms_type is "O", otherwise an empty string. Other tasks use the
					// caller's function, never "*ALL*".
					if (ls_task == "N")
					{
						if (ls_dbms_type == "O")
						{
							ls_comp_function = " ";
						}
						else
						{
							ls_comp_function = "";
						}
					}
					else
					{
						ls_comp_function = ls_param_function;
					}
					IPBValue[] lv_comp = new IPBValue[] {ls_comp_service};
					{
						IPBValue[] lv_out = lv_comp;
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(
							new DB.DBStatement(new string[] {"select service_code     from sr_actn_comp_code    where service_code = ","    and request_code = ","    and function_code = ","    and assign_code = ","    and action_code = "," "}, new IPBValue[] {ls_service,ls_request,ls_comp_function,ls_assign_code,ls_outcome}),
							new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_service,ls_request,ls_comp_function,ls_assign_code,ls_outcome}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						lv_comp = lv_out;
					}
					ls_comp_service = (PBString)lv_comp[0];
					// SQL code 100 means no matching completion row; one is then added for outcome
					// NORESPONSE with status OPEN, the name 'Not started yet' and active "Y". An
					// existing row needs nothing further.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(100))
					{
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						PBSQL.Insert(PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[] {"insert into sr_actn_comp_code (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   values (",",   ",",   ",",   ",",   ",",   'Not started yet',   ",",   'Y')"}, new IPBValue[] {ls_service,ls_request,ls_comp_function,ls_assign_code,ls_outcome,ls_status}), new IPBValue[] {ls_service,ls_request,ls_comp_function,ls_assign_code,ls_outcome,ls_status}, c__traveller.GetCurrentApplication().sqlca);
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							// This also sets a failure result. The loop still
							// goes on to the remaining actions.
							li_ret = new PBInt(-1);
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
				ll_idx += new PBInt(1);
			}
		}
		// Stops the second transaction after the loop, whether or not any pass failed.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, ltr_trans);
		// -1 if any insert failed on any pass; otherwise PBInt's default value.
		return li_ret;
	}

}
