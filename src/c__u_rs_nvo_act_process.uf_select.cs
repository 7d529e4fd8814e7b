/*
 * Works out which follow-on actions of a service request come after the current one, and either
 * fires each one at once or hands it back for user input. uf_process_dependant_actions reads
 * system parameters and service-area defaults first. It then walks the position list in the
 * incoming structure, loading each position's settings from the manual-action or profile table
 * that matches its action type. It computes a due date for each position. A position with nothing
 * to ask goes straight to uf_trigger_action. Any other position is added to row arrays in the
 * returned structure, and when there are no positions the final-action notification results are
 * returned instead.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	/// <summary>
	/// Runs a single-row embedded select against the application's sqlca. The SQL arrives as
	/// fragments around the bind values: each call here passes one more fragment than arguments, or
	/// one fragment and null arguments. The result is read back by position from the returned
	/// array, which is the same array object passed as aval_into, so callers must list into-values
	/// in the select-list order.
	/// </summary>
	private IPBValue[] uf_select(string[] as_sql, IPBValue[] aval_args, IPBValue[] aval_into)
	{
		IntPtr ll_rt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DBStatement lstmt_sql = new DBStatement(as_sql, aval_args);
		// One output descriptor and one data type are built per into-value, so the count of
		// into-values must match the number of selected columns.
		DBOutputVarInfo[] linfo = new DBOutputVarInfo[aval_into.Length];
		PBDataType[] ltypes = new PBDataType[aval_into.Length];
		for (int li = 0; li < aval_into.Length; li++)
		{
			linfo[li] = new DBOutputVarInfo(false);
			// Only two fetch types are produced: PBInt maps to Int and every other value is
			// fetched as String. All into-values passed by uf_process_dependant_actions are PBInt
			// or PBString.
			ltypes[li] = aval_into[li] is PBInt ? PBDataType.Int : PBDataType.String;
		}
		// The second statement wraps the SQL-and-argument statement together with the output
		// descriptors.
		DBStatement lstmt = new DBStatement(lstmt_sql, linfo);
		// The outcome is not returned here; callers check sqlca.SQLCode after the call when they
		// need to know whether a row was found.
		PBSQL.Select(ll_rt, lstmt, aval_args, aval_into, ltypes, c__traveller.GetCurrentApplication().sqlca);
		return aval_into;
	}

	/// <summary>
	/// Returns the declared upper bound of a PowerBuilder array. The loops below treat it as the
	/// element count, using 1-based indexes, and treat zero as empty.
	/// </summary>
	private PBLong uf_upper(PBArray aarr)
	{
		return PBSystemFunctions.UpperBound((PBAny)aarr);
	}

	/// <summary>
	/// The incoming structure supplies parallel arrays: s_anums holds position numbers, s_array
	/// holds the action type for each position, and s_array3 holds an optional value per position.
	/// It also supplies the request context. Fields on a_param itself are written during the loop,
	/// such as officer code, prompt date and the trigger fields, and those values carry into later
	/// iterations.
	/// </summary>
	[PBFunction("uf_process_dependant_actions", PBModifier.None, PBFunctionType.Function)]
	public virtual c__st_rs_req_sum uf_process_dependant_actions(c__st_rs_req_sum a_param)
	{
		// define variables
		PBLong i = PBLong.DefaultValue;
		PBLong chk = PBLong.DefaultValue;
		PBUnboundedLongArray lpos_num = new PBUnboundedLongArray();
		PBLong ll_position_no = PBLong.DefaultValue;
		PBUnboundedLongArray larr_pos = new PBUnboundedLongArray();
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong action_id = PBLong.DefaultValue;
		PBLong final_action = PBLong.DefaultValue;
		PBLong ll_num = PBLong.DefaultValue;
		PBLong ll_adhoc = PBLong.DefaultValue;
		PBInt pos_no = PBInt.DefaultValue;
		PBInt lr_tmp_num = PBInt.DefaultValue;
		PBInt resp_days = PBInt.DefaultValue;
		PBInt resp_hrs = PBInt.DefaultValue;
		PBInt lr_after_pos_no = PBInt.DefaultValue;
		PBInt ll_in_id_no = PBInt.DefaultValue;
		PBInt norm_days = PBInt.DefaultValue;
		PBInt norm_hrs = PBInt.DefaultValue;
		PBString ls_resp_code = PBString.DefaultValue;
		PBString default_priority = PBString.DefaultValue;
		PBString ls_dbms_type = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_act = PBString.DefaultValue;
		PBString area_officer = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString assign_code = PBString.DefaultValue;
		PBString priority_code = PBString.DefaultValue;
		PBString mail_notify = PBString.DefaultValue;
		PBString include_sat = PBString.DefaultValue;
		PBString include_sun = PBString.DefaultValue;
		PBString include_hols = PBString.DefaultValue;
		PBString include_shols = PBString.DefaultValue;
		PBString action_format = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString notify_client = PBString.DefaultValue;
		PBString acknowledge_code = PBString.DefaultValue;
		PBString weekend_ind = PBString.DefaultValue;
		PBString cal_code = PBString.DefaultValue;
		PBString change_booked_date = PBString.DefaultValue;
		PBString change_action_officer = PBString.DefaultValue;
		PBString change_action_reqd = PBString.DefaultValue;
		PBString change_priority = PBString.DefaultValue;
		PBString prompt_for_time = PBString.DefaultValue;
		PBString skip_time_taken = PBString.DefaultValue;
		PBString ls_time = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString lr_inc_sat = PBString.DefaultValue;
		PBString lr_inc_sun = PBString.DefaultValue;
		PBString lr_inc_hols = PBString.DefaultValue;
		PBString lr_include_shols = PBString.DefaultValue;
		PBString lr_cal_code = PBString.DefaultValue;
		PBString lr_weekend_Ind = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString is_service = PBString.DefaultValue;
		PBString is_request = PBString.DefaultValue;
		PBString is_function = PBString.DefaultValue;
		PBString is_oride = PBString.DefaultValue;
		PBString is_prov = PBString.DefaultValue;
		PBString is_area = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_task = PBString.DefaultValue;
		PBString ls_bypass = PBString.DefaultValue;
		PBString lr_act_reqd = PBString.DefaultValue;
		PBString is_user_id = PBString.DefaultValue;
		PBString ls_sms_msg = PBString.DefaultValue;
		PBString ls_email_msg = PBString.DefaultValue;
		PBString ls_act_udf3 = PBString.DefaultValue;
		PBString ls_notify_prompt_flag = PBString.DefaultValue;
		PBString ls_adhoc_officer = PBString.DefaultValue;
		PBUnboundedStringArray lastr_mand = new PBUnboundedStringArray();
		PBUnboundedStringArray lastr_act = new PBUnboundedStringArray();
		PBUnboundedStringArray action_udf3_ins = new PBUnboundedStringArray();
		PBUnboundedStringArray lastr_close_action_udf3 = new PBUnboundedStringArray();
		PBUnboundedStringArray lastr_notify_prompt = new PBUnboundedStringArray();
		PBTime TimePart = PBTime.DefaultValue;
		PBTime chk_time = PBTime.DefaultValue;
		PBDate date_var = PBDate.DefaultValue;
		PBDate date3 = PBDate.DefaultValue;
		PBDateTime rem_date_act_time = PBDateTime.DefaultValue;
		PBDateTime action_date_time = PBDateTime.DefaultValue;
		PBDateTime prompt_date = PBDateTime.DefaultValue;
		PBBoolean ib_area_found = PBBoolean.DefaultValue;
		PBBoolean is_mand = PBBoolean.DefaultValue;
		PBBoolean sms_sent = PBBoolean.DefaultValue;
		PBBoolean email_sent = PBBoolean.DefaultValue;
		PBBoolean notify_prompt = PBBoolean.DefaultValue;
		// The result structure is created empty. It gets fields only for deferred positions, or on
		// the final-action path; if every position fires at once, it comes back with no fields set
		// by this method.
		c__st_rs_req_sum lstr_hold = (c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
		IPBValue[] lval;
		string[] ls_sql;
		IPBValue[] lval_args;

		lastr_mand.AssignFrom(a_param.s_array);
		larr_pos.AssignFrom(a_param.s_anums);
		ll_request_id = a_param.s_request_id;
		action_id = a_param.s_action_id;
		is_service = a_param.s_service;
		is_request = a_param.s_request;
		is_function = a_param.s_function;
		is_oride = a_param.s_oride;
		is_prov = a_param.s_prov;
		is_area = a_param.s_area;
		is_user_id = a_param.s_user_id;
		lr_act_reqd = a_param.s_act_reqd;
		action_udf3_ins.AssignFrom(a_param.s_array3);
		ls_bypass = a_param.s_bypass;
		// Flags and message buffers start cleared, and ll_num counts deferred rows from zero.
		is_mand = new PBBoolean(false);
		sms_sent = new PBBoolean(false);
		email_sent = new PBBoolean(false);
		ls_sms_msg = new PBString("");
		ls_email_msg = new PBString("");
		ll_num = new PBLong(0);

		// Global defaults: default_priority is used later when a position has no priority of its
		// own.
		lval = uf_select(
			new string[] { "select responsible_code,priority_code,dbms_type     from sr_parameters " },
			null,
			new IPBValue[] { ls_resp_code, default_priority, ls_dbms_type });
		ls_resp_code = (PBString)lval[0];
		default_priority = (PBString)lval[1];
		ls_dbms_type = (PBString)lval[2];

		// The function code is blanked unless override is on and a function is given. The blank
		// value then drives both the service-area lookup and the "F" profile lookup.
		if ((bool)(is_oride == new PBString("N") | PBSystemFunctions.IsNull((PBAny)is_function) | is_function == new PBString("")))
		{
			ls_function = new PBString("");
		}
		else
		{
			ls_function = is_function;
		}

		lval = uf_select(
			new string[] {
				"select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind     from sr_service_area    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				"    and area_code = ",
				"    and provider_no = ",
				" " },
			new IPBValue[] { is_service, is_request, ls_function, is_area, is_prov },
			new IPBValue[] { area_officer, norm_days, norm_hrs, lr_inc_sat, lr_inc_sun, lr_inc_hols, lr_include_shols, lr_cal_code, lr_weekend_Ind });
		area_officer = (PBString)lval[0];
		norm_days = (PBInt)lval[1];
		norm_hrs = (PBInt)lval[2];
		lr_inc_sat = (PBString)lval[3];
		lr_inc_sun = (PBString)lval[4];
		lr_inc_hols = (PBString)lval[5];
		lr_include_shols = (PBString)lval[6];
		lr_cal_code = (PBString)lval[7];
		lr_weekend_Ind = (PBString)lval[8];

		// Area defaults count as found only if the select succeeded and returned a non-null
		// officer; this gates the "C" override further down.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0) | PBSystemFunctions.IsNull((PBAny)area_officer)))
		{
			ib_area_found = new PBBoolean(false);
		}
		else
		{
			ib_area_found = new PBBoolean(true);
		}

		// Determine which actions occur after this one
		if ((bool)(uf_upper(larr_pos) > new PBLong(0)))
		{
			// Positions are processed in array order. s_array must have at least as many entries
			// as s_anums, because both are indexed by i.
			for (i = new PBLong(1); (bool)(i <= uf_upper(larr_pos)); i++)
			{
				pos_no = (PBInt)(PBLong)((PBArray)larr_pos)[i];
				ls_act = (PBString)((PBArray)lastr_mand)[i];
				// s_array3 may be shorter than the position list; missing entries become an empty
				// string. For example, with three positions and two values, position 3 gets "".
				if ((bool)(uf_upper(action_udf3_ins) >= i))
				{
					ls_act_udf3 = (PBString)((PBArray)action_udf3_ins)[i];
				}
				else
				{
					ls_act_udf3 = new PBString("");
				}

				// Action type selects the source table: "M" reads the request's manual-action row,
				// "F" and "R" read the service profile, and any other code runs no select.
				if ((bool)(ls_act == new PBString("M")))
				{
					// prompt_for_time is not in this select, so an "M" action starts with no prompt
					// mode. skip_time_taken keeps whatever value the previous iteration left.
					prompt_for_time = new PBString("");
					lval = uf_select(
						new string[] {
							"select position_no,assign_code,responsible_code,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no     from sr_req_manual_act    where request_id = ",
							"    and position_no = ",
							" " },
						new IPBValue[] { ll_request_id, pos_no },
						new IPBValue[] { lr_tmp_num, assign_code, responsible_code, mail_notify, priority_code,
							resp_days, resp_hrs, include_sat, include_sun, include_hols,
							action_format, notify_client, acknowledge_code, weekend_ind,
							lr_after_pos_no, include_shols, cal_code, change_booked_date, change_action_officer, change_action_reqd, change_priority, ll_in_id_no });
					lr_tmp_num = (PBInt)lval[0];
					assign_code = (PBString)lval[1];
					responsible_code = (PBString)lval[2];
					mail_notify = (PBString)lval[3];
					priority_code = (PBString)lval[4];
					resp_days = (PBInt)lval[5];
					resp_hrs = (PBInt)lval[6];
					include_sat = (PBString)lval[7];
					include_sun = (PBString)lval[8];
					include_hols = (PBString)lval[9];
					action_format = (PBString)lval[10];
					notify_client = (PBString)lval[11];
					acknowledge_code = (PBString)lval[12];
					weekend_ind = (PBString)lval[13];
					lr_after_pos_no = (PBInt)lval[14];
					include_shols = (PBString)lval[15];
					cal_code = (PBString)lval[16];
					change_booked_date = (PBString)lval[17];
					change_action_officer = (PBString)lval[18];
					change_action_reqd = (PBString)lval[19];
					change_priority = (PBString)lval[20];
					ll_in_id_no = (PBInt)lval[21];
					chk = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}

				// ls_sql is reset each pass so an "M" or unknown action never reuses the previous
				// position's profile query.
				ls_sql = null;
				lval_args = null;
				if ((bool)(ls_act == new PBString("F")))
				{
					ls_sql = new string[] {
						"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ",
						"    and request_code = ",
						"    and function_code = ",
						"    and position_no = ",
						" " };
					lval_args = new IPBValue[] { is_service, is_request, ls_function, pos_no };
				}
				// "R" matches profile rows whose function code is either empty or a single space,
				// whatever function was resolved above.
				if ((bool)(ls_act == new PBString("R")))
				{
					ls_sql = new string[] {
						"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ",
						"    and request_code = ",
						"    and (function_code = ",
						" or function_code = ",
						")   and position_no = ",
						" " };
					lval_args = new IPBValue[] { is_service, is_request, new PBString(""), new PBString(" "), pos_no };
				}
				// If the select finds no row, or no select runs, the settings variables keep the
				// values from the previous position.
				if (ls_sql != null)
				{
					lval = uf_select(ls_sql, lval_args,
						new IPBValue[] { lr_tmp_num, assign_code, responsible_code, ls_comments, mail_notify, priority_code,
							resp_days, resp_hrs, include_sat, include_sun, include_hols,
							action_format, notify_client, acknowledge_code, ls_comments, weekend_ind,
							lr_after_pos_no, include_shols, cal_code, change_booked_date, change_action_officer, change_action_reqd, change_priority, ll_in_id_no,
							prompt_for_time, skip_time_taken });
					lr_tmp_num = (PBInt)lval[0];
					assign_code = (PBString)lval[1];
					responsible_code = (PBString)lval[2];
					ls_comments = (PBString)lval[3];
					mail_notify = (PBString)lval[4];
					priority_code = (PBString)lval[5];
					resp_days = (PBInt)lval[6];
					resp_hrs = (PBInt)lval[7];
					include_sat = (PBString)lval[8];
					include_sun = (PBString)lval[9];
					include_hols = (PBString)lval[10];
					action_format = (PBString)lval[11];
					notify_client = (PBString)lval[12];
					acknowledge_code = (PBString)lval[13];
					// The second comments column also lands in ls_comments, so the value at index
					// 14 replaces the one read at index 3.
					ls_comments = (PBString)lval[14];
					weekend_ind = (PBString)lval[15];
					lr_after_pos_no = (PBInt)lval[16];
					include_shols = (PBString)lval[17];
					cal_code = (PBString)lval[18];
					change_booked_date = (PBString)lval[19];
					change_action_officer = (PBString)lval[20];
					change_action_reqd = (PBString)lval[21];
					change_priority = (PBString)lval[22];
					ll_in_id_no = (PBInt)lval[23];
					prompt_for_time = (PBString)lval[24];
					skip_time_taken = (PBString)lval[25];
					chk = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}

				// A null in_id_no is treated as 0, so the "N" to "O" switch below applies only to
				// a real nonzero id.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_in_id_no))
				{
					ll_in_id_no = new PBInt(0);
				}
				if ((bool)(weekend_ind == new PBString("N") & ll_in_id_no != new PBInt(0)))
				{
					weekend_ind = new PBString("O");
				}

				// A "K" position is mandatory and needs user input unless an ad hoc entry for the
				// same position carries a non-blank officer. s_adhoc_posno and s_adhoc_officer are
				// parallel arrays. If several entries match, the last non-blank officer is the one
				// left in a_param.s_officer_code.
				if ((bool)(weekend_ind == new PBString("K")))
				{
					is_mand = new PBBoolean(true);
					if ((bool)(uf_upper(a_param.s_adhoc_posno) > new PBLong(0)))
					{
						for (ll_adhoc = new PBLong(1); (bool)(ll_adhoc <= uf_upper(a_param.s_adhoc_posno)); ll_adhoc++)
						{
							ll_position_no = (PBLong)((PBArray)a_param.s_adhoc_posno)[ll_adhoc];
							if ((bool)(ll_position_no == (PBLong)pos_no))
							{
								ls_adhoc_officer = (PBString)((PBArray)a_param.s_adhoc_officer)[ll_adhoc];
								if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_adhoc_officer) | ls_adhoc_officer == new PBString("")))
								{
									is_mand = new PBBoolean(false);
									a_param.s_officer_code = ls_adhoc_officer;
								}
							}
						}
					}
				}
				else
				{
					is_mand = new PBBoolean(false);
				}

				// A non-blank bypass value replaces every position's notify_client; otherwise a
				// blank notify_client defaults to "N".
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_bypass) | ls_bypass == new PBString("")))
				{
					if ((bool)(PBSystemFunctions.IsNull((PBAny)notify_client) | notify_client == new PBString("")))
					{
						notify_client = new PBString("N");
					}
				}
				else
				{
					notify_client = ls_bypass;
				}

				// A blank or null priority falls back to the system default read from
				// sr_parameters at the start.
				if ((bool)(priority_code == new PBString("") | PBSystemFunctions.IsNull((PBAny)priority_code)))
				{
					priority_code = default_priority;
				}
				if ((bool)(action_format == new PBString("") | PBSystemFunctions.IsNull((PBAny)action_format)))
				{
					action_format = new PBString("D");
				}

				// For "C" positions the service-area response time and calendar flags replace the
				// position's own, but only when the area row was found and its days or hours are
				// nonzero. For example, norm_days 2 and norm_hrs 0 give resp_days 2 and resp_hrs
				// 0, while 0 and 0 keep the position's values.
				if ((bool)(weekend_ind == new PBString("C")))
				{
					if ((bool)PBSystemFunctions.IsNull((PBAny)norm_days))
					{
						norm_days = new PBInt(0);
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)norm_hrs))
					{
						norm_hrs = new PBInt(0);
					}
					if ((bool)(ib_area_found == new PBBoolean(true)))
					{
						if ((bool)(norm_days != new PBInt(0) | norm_hrs != new PBInt(0)))
						{
							resp_days = norm_days;
							resp_hrs = norm_hrs;
							include_sat = lr_inc_sat;
							include_sun = lr_inc_sun;
							include_hols = lr_inc_hols;
							include_shols = lr_include_shols;
							cal_code = lr_cal_code;
						}
					}
				}

				// The due date is counted from the current date and time, using the response days,
				// hours and calendar settings resolved above.
				date3 = PBSystemFunctions.Today();
				chk_time = PBSystemFunctions.Now();
				action_date_time = PBSystemFunctions.DateTime(date3, chk_time);
				rem_date_act_time = c__f_rs_calc_resp_day.f_rs_calc_resp_day(action_date_time, resp_days, resp_hrs, include_sat, include_sun, include_hols, include_shols, cal_code, weekend_ind);
				date_var = PBSystemFunctions.Date((PBAny)rem_date_act_time);
				ls_time = PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)rem_date_act_time));
				// If the computed time part does not format back into a valid time, the due date
				// keeps its date and takes the current time of day.
				if (!(bool)PBSystemFunctions.IsTime(ls_time))
				{
					TimePart = PBSystemFunctions.Now();
					rem_date_act_time = PBSystemFunctions.DateTime(date_var, TimePart);
				}

				// Prompt modes A, D and C send the action back for a date. A date other than year 1900
				// or year 1 already supplied for the position sets the flag to "N" and stores that
				// date in s_prompt_date. notify_prompt itself stays true.
				if ((bool)(prompt_for_time == new PBString("A") || prompt_for_time == new PBString("D") || prompt_for_time == new PBString("C")))
				{
					notify_prompt = new PBBoolean(true);
					ls_notify_prompt_flag = new PBString("Y");
					// s_date_array is read with the same index as s_adhoc_posno, so it must be at
					// least as long as that array.
					if ((bool)(uf_upper(a_param.s_adhoc_posno) > new PBLong(0)))
					{
						for (ll_adhoc = new PBLong(1); (bool)(ll_adhoc <= uf_upper(a_param.s_adhoc_posno)); ll_adhoc++)
						{
							ll_position_no = (PBLong)((PBArray)a_param.s_adhoc_posno)[ll_adhoc];
							if ((bool)(ll_position_no == (PBLong)pos_no))
							{
								prompt_date = (PBDateTime)((PBArray)a_param.s_date_array)[ll_adhoc];
								if ((bool)!(PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)prompt_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)prompt_date)) == new PBInt(1)))
								{
									ls_notify_prompt_flag = new PBString("N");
									a_param.s_prompt_date = prompt_date;
								}
							}
						}
					}
				}
				else
				{
					notify_prompt = new PBBoolean(false);
					ls_notify_prompt_flag = new PBString("N");
				}

				// A position fires immediately only when it is not mandatory, has no prompt mode,
				// and notify_client is not "Y". A position with a prompt date already supplied
				// still has notify_prompt true, so it is deferred, with its prompt flag set to
				// "N".
				if ((bool)(is_mand == new PBBoolean(false) & notify_prompt == new PBBoolean(false) & notify_client != new PBString("Y")))
				{
					// These a_param fields are overwritten for each triggered position before the
					// structure is handed to uf_trigger_action.
					a_param.s_position = pos_no;
					a_param.s_return = ls_act;
					a_param.s_weekend = weekend_ind;
					a_param.s_datetime = rem_date_act_time;
					a_param.s_act_udf = ls_act_udf3;
					uf_trigger_action(a_param);
				}
				else
				{
					// Deferred rows carry a blank officer name and code.
					ls_officer = new PBString("");
					ls_officer_code = new PBString("");

					// The task and priority display names are looked up by code; when no row is
					// found, the names keep their previous values.
					lval = uf_select(
						new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " },
						new IPBValue[] { assign_code },
						new IPBValue[] { ls_task });
					ls_task = (PBString)lval[0];

					lval = uf_select(
						new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " },
						new IPBValue[] { priority_code },
						new IPBValue[] { ls_priority });
					ls_priority = (PBString)lval[0];

					// Set data required for new row
					ll_num++;
					((PBArray)lpos_num)[lpos_num.Extend((int)ll_num)] = (PBLong)lr_tmp_num;
					((PBArray)lastr_act)[lastr_act.Extend((int)ll_num)] = ls_act;
					((PBArray)lastr_close_action_udf3)[lastr_close_action_udf3.Extend((int)ll_num)] = ls_act_udf3;
					((PBArray)lastr_notify_prompt)[lastr_notify_prompt.Extend((int)ll_num)] = ls_notify_prompt_flag;

					// Return the structure with the row to add
					// it back to the process clicked
					lstr_hold.s_request_id = ll_request_id;
					// ll_num is the shared 1-based slot, so the four row arrays grow together and
					// stay the same length. The position array stores lr_tmp_num, the position_no
					// returned by the last select, rather than pos_no.
					lstr_hold.s_action_id = action_id;
					// The arrays in lstr_hold are recopied in full on every deferred position. The
					// scalar fields, such as task, due date and priority, describe only the last
					// deferred position.
					lstr_hold.s_anums.AssignFrom(lpos_num);
					lstr_hold.s_array.AssignFrom(lastr_act);
					lstr_hold.s_officer = ls_officer;
					lstr_hold.s_officer_code = ls_officer_code;
					lstr_hold.s_task = ls_task;
					lstr_hold.s_datetime = rem_date_act_time;
					lstr_hold.s_position = pos_no;
					lstr_hold.s_flag = notify_client;
					lstr_hold.s_priority = ls_priority;
					// The return code "adhoc" tells the caller that lstr_hold holds rows to add,
					// not a triggered action.
					lstr_hold.s_return = new PBString("adhoc");
					lstr_hold.s_weekend = weekend_ind;
					lstr_hold.s_array3.AssignFrom(lastr_close_action_udf3);
					lstr_hold.s_array2.AssignFrom(lastr_notify_prompt);
				}
			}
		}
		else
		{
			// Final action - SMS or e-mail
			final_action = c__f_chk_final_act.f_chk_final_act(ll_request_id, action_id, is_service, is_request, is_function, is_oride, lr_act_reqd, is_user_id, ref sms_sent, ref email_sent, ref ls_sms_msg, ref ls_email_msg);
			lstr_hold.s_sms_sent = sms_sent;
			lstr_hold.s_email_sent = email_sent;
			lstr_hold.s_sms_msg = ls_sms_msg;
			lstr_hold.s_email_msg = ls_email_msg;
		}

		// The structure returned is one of three cases: empty, filled with deferred rows, or
		// filled with final-action notification results.
		return lstr_hold;
	}
}
