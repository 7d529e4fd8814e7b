/*
 * Works out whom to notify about an action request's escalation and when, and returns the result
 * in a structure. uf_get_escalation reads the escalation settings for a reason, service, request
 * and function combination, the calendar rules for the request, and the action officer's
 * supervisor. Each read goes through the uf_select helper using the application's transaction
 * object. It then builds up to four cumulative escalation datetimes from the due datetime and
 * picks the first level whose window holds the current time. The chosen level's officer flags are
 * turned into names, duplicates are removed, and the names are joined with "; ". Every query reads
 * its results back by position, so each output array, type array and column list must stay in the
 * same order.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[global::Sybase.PowerBuilder.PBGroup("u_rs_nvo_act_process", global::Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__u_rs_nvo_act_process : global::Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Runs one single-row SELECT through the PowerBuilder runtime. sql_parts holds the statement
	/// text split around the bound inputs, so it has one more element than inputs; the escalation
	/// query, for example, has four inputs and five parts. Results are written into the elements of
	/// the outputs array, and the caller reads them back by index. output_types must line up with
	/// outputs position for position.
	/// </summary>
	private static void uf_select(string[] sql_parts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] output_types) {
		IntPtr handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// One output descriptor is built for each output value, each with false, so the array
		// length equals outputs.Length.
		DBOutputVarInfo[] output_info = new DBOutputVarInfo[outputs.Length];
		for (int index = 0; index < output_info.Length; index++) {
			output_info[index] = new DBOutputVarInfo(false);
		}
		// The inner statement pairs the text with the inputs, and the outer one adds the output
		// descriptors.
		DBStatement statement = new DBStatement(new DBStatement(sql_parts, inputs), output_info);
		// Select gets a shallow copy of the inputs array, not the caller's array itself. The
		// application's sqlca is the connection for every query in this method.
		PBSQL.Select(handle, statement, (IPBValue[])inputs.Clone(), outputs, output_types, c__traveller.GetCurrentApplication().sqlca);
	}

	/// <summary>
	/// Returns a c__st_rs_taken. Its s_escalate holds the "; "-joined names to notify, and
	/// s_in_time holds the escalation time as "dd-mm-yyyy hh:mm am/pm". When no name is found,
	/// s_escalate is "" and s_in_time is left as created. Levels add up: each enabled level adds
	/// its day and hour offsets to running totals. So with level 1 at 2 days and level 2 at 3 days,
	/// level 2 is worked out from the due datetime plus 5 days. input_officer, req_responsible and
	/// act_officer are responsible codes that are looked up to get names.
	/// </summary>
	[global::Sybase.PowerBuilder.PBFunction("uf_get_escalation", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__st_rs_taken uf_get_escalation(PBLong request_id, PBLong action_id, PBString service_code, PBString request_code, PBString function_code, PBString reason_assigned, PBString req_responsible, PBString act_officer, PBString input_officer, PBDateTime due_datetime) {
		PBLong ll_total_days = PBLong.DefaultValue;
		PBLong ll_total_hrs = PBLong.DefaultValue;
		PBLong ll_number = PBLong.DefaultValue;
		PBLong ll_two = PBLong.DefaultValue;
		PBInt li_if_over_days = PBInt.DefaultValue;
		PBInt li_if_over_hrs = PBInt.DefaultValue;
		PBInt li_esc2_if_over_days = PBInt.DefaultValue;
		PBInt li_esc2_if_over_hrs = PBInt.DefaultValue;
		PBInt li_esc3_if_over_days = PBInt.DefaultValue;
		PBInt li_esc3_if_over_hrs = PBInt.DefaultValue;
		PBInt li_esc4_if_over_days = PBInt.DefaultValue;
		PBInt li_esc4_if_over_hrs = PBInt.DefaultValue;
		PBString ls_esc2_log = PBString.DefaultValue;
		PBString ls_esc3_log = PBString.DefaultValue;
		PBString ls_esc4_log = PBString.DefaultValue;
		PBString ls_over_act_off = PBString.DefaultValue;
		PBString ls_over_res_off = PBString.DefaultValue;
		PBString ls_over_sup_off = PBString.DefaultValue;
		PBString ls_over_inp_off = PBString.DefaultValue;
		PBString ls_over_oth_off = PBString.DefaultValue;
		PBString ls_escalation_ind = PBString.DefaultValue;
		PBString ls_esc2_act_off = PBString.DefaultValue;
		PBString ls_esc2_res_off = PBString.DefaultValue;
		PBString ls_esc2_sup_off = PBString.DefaultValue;
		PBString ls_esc2_inp_off = PBString.DefaultValue;
		PBString ls_esc2_oth_off = PBString.DefaultValue;
		PBString ls_esc2_esc_ind = PBString.DefaultValue;
		PBString ls_esc3_act_off = PBString.DefaultValue;
		PBString ls_esc3_res_off = PBString.DefaultValue;
		PBString ls_esc3_sup_off = PBString.DefaultValue;
		PBString ls_esc3_inp_off = PBString.DefaultValue;
		PBString ls_esc3_oth_off = PBString.DefaultValue;
		PBString ls_esc3_esc_ind = PBString.DefaultValue;
		PBString ls_esc4_act_off = PBString.DefaultValue;
		PBString ls_esc4_res_off = PBString.DefaultValue;
		PBString ls_esc4_sup_off = PBString.DefaultValue;
		PBString ls_esc4_inp_off = PBString.DefaultValue;
		PBString ls_esc4_oth_off = PBString.DefaultValue;
		PBString ls_esc4_esc_ind = PBString.DefaultValue;
		PBString ls_over_log = PBString.DefaultValue;
		PBString ls_supervisor_code = PBString.DefaultValue;
		PBString ls_act_off = PBString.DefaultValue;
		PBString ls_include_sat = PBString.DefaultValue;
		PBString ls_include_sun = PBString.DefaultValue;
		PBString ls_include_hols = PBString.DefaultValue;
		PBString ls_include_shols = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_weekend_ind = PBString.DefaultValue;
		PBString ls_inp_off = PBString.DefaultValue;
		PBString ls_res_off = PBString.DefaultValue;
		PBString ls_oth_off = PBString.DefaultValue;
		PBString ls_sup_off = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_esc_name = PBString.DefaultValue;
		// Holds up to six names. Extend is called only with 1, 2, 3, 5 and 6, one value for each
		// kind of officer.
		PBBoundedStringArray lsa_esc_name = new PBBoundedStringArray(new PBArray.ArrayBounds(1, 6));
		PBString ls_name_one = PBString.DefaultValue;
		PBString ls_name_two = PBString.DefaultValue;
		// Holds the same names packed to the front once duplicates and blanks are removed.
		PBBoundedStringArray lsa_esc_full_name = new PBBoundedStringArray(new PBArray.ArrayBounds(1, 6));
		PBString ls_escalate = PBString.DefaultValue;
		PBDateTime ldt_esc1 = PBDateTime.DefaultValue;
		PBDateTime ldt_due = PBDateTime.DefaultValue;
		PBDateTime ldt_esc2 = PBDateTime.DefaultValue;
		PBDateTime ldt_esc3 = PBDateTime.DefaultValue;
		PBDateTime ldt_esc4 = PBDateTime.DefaultValue;
		PBDateTime ldt_now = PBDateTime.DefaultValue;
		PBDate ld_esc_date = PBDate.DefaultValue;
		PBTime lt_esc_time = PBTime.DefaultValue;
		PBBoolean lb_process = PBBoolean.DefaultValue;
		IPBValue[] lv_values;
		// The result structure is created through the current session. It is returned whether or
		// not any escalation is found.
		c__st_rs_taken st_rs_taken = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
		// The current moment, built from today's date and the current clock time, is compared
		// against every escalation window.
		ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		ldt_due = due_datetime;
		// Output buffers for the 36 selected columns. Their order and types must match the column
		// list and the type array below exactly, from index 0 to 35.
		lv_values = new IPBValue[] { ls_over_log, ls_esc2_log, ls_esc3_log, ls_esc4_log, li_if_over_days, li_if_over_hrs,
			ls_over_act_off, ls_over_res_off, ls_over_sup_off, ls_over_inp_off, ls_over_oth_off, ls_escalation_ind,
			ls_esc2_act_off, ls_esc2_res_off, ls_esc2_sup_off, ls_esc2_inp_off, ls_esc2_oth_off, ls_esc2_esc_ind, li_esc2_if_over_days, li_esc2_if_over_hrs,
			ls_esc3_act_off, ls_esc3_res_off, ls_esc3_sup_off, ls_esc3_inp_off, ls_esc3_oth_off, ls_esc3_esc_ind, li_esc3_if_over_days, li_esc3_if_over_hrs,
			ls_esc4_act_off, ls_esc4_res_off, ls_esc4_sup_off, ls_esc4_inp_off, ls_esc4_oth_off, ls_esc4_esc_ind, li_esc4_if_over_days, li_esc4_if_over_hrs };
		// Reads one row from sr_actn_reqd_code, keyed by assign_code (the reason_assigned
		// argument) and the service, request and function codes. Each input sits between two
		// consecutive text parts.
		uf_select(new string[] {
			"select over_log,esc2_log,esc3_log,esc4_log,if_over_days,if_over_hrs,over_act_off,over_res_off,over_sup_off,over_inp_off,over_oth_off,escalation_ind," + 
			"   esc2_act_off,esc2_res_off,esc2_sup_off,esc2_inp_off,esc2_oth_off,esc2_esc_ind,esc2_over_days,esc2_over_hrs," + 
			"   esc3_act_off,esc3_res_off,esc3_sup_off,esc3_inp_off,esc3_oth_off,esc3_esc_ind,esc3_over_days,esc3_over_hrs," + 
			"   esc4_act_off,esc4_res_off,esc4_sup_off,esc4_inp_off,esc4_oth_off,esc4_esc_ind,esc4_over_days,esc4_over_hrs" + 
			"     from sr_actn_reqd_code    where assign_code = ",
			"    and service_code = ",
			"    and request_code = ",
			"    and function_code = ",
			" " },
			new IPBValue[] { reason_assigned, service_code, request_code, function_code },
			lv_values,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int,
				PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
				PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int,
				PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int,
				PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int });
		// The results are in the array elements, not in the locals, so each local is reassigned
		// from its index. Shifting an index would silently swap columns; for example, index 18 is
		// esc2_over_days.
		ls_over_log = (PBString)lv_values[0];
		ls_esc2_log = (PBString)lv_values[1];
		ls_esc3_log = (PBString)lv_values[2];
		ls_esc4_log = (PBString)lv_values[3];
		li_if_over_days = (PBInt)lv_values[4];
		li_if_over_hrs = (PBInt)lv_values[5];
		ls_over_act_off = (PBString)lv_values[6];
		ls_over_res_off = (PBString)lv_values[7];
		ls_over_sup_off = (PBString)lv_values[8];
		ls_over_inp_off = (PBString)lv_values[9];
		ls_over_oth_off = (PBString)lv_values[10];
		ls_escalation_ind = (PBString)lv_values[11];
		ls_esc2_act_off = (PBString)lv_values[12];
		ls_esc2_res_off = (PBString)lv_values[13];
		ls_esc2_sup_off = (PBString)lv_values[14];
		ls_esc2_inp_off = (PBString)lv_values[15];
		ls_esc2_oth_off = (PBString)lv_values[16];
		ls_esc2_esc_ind = (PBString)lv_values[17];
		li_esc2_if_over_days = (PBInt)lv_values[18];
		li_esc2_if_over_hrs = (PBInt)lv_values[19];
		ls_esc3_act_off = (PBString)lv_values[20];
		ls_esc3_res_off = (PBString)lv_values[21];
		ls_esc3_sup_off = (PBString)lv_values[22];
		ls_esc3_inp_off = (PBString)lv_values[23];
		ls_esc3_oth_off = (PBString)lv_values[24];
		ls_esc3_esc_ind = (PBString)lv_values[25];
		li_esc3_if_over_days = (PBInt)lv_values[26];
		li_esc3_if_over_hrs = (PBInt)lv_values[27];
		ls_esc4_act_off = (PBString)lv_values[28];
		ls_esc4_res_off = (PBString)lv_values[29];
		ls_esc4_sup_off = (PBString)lv_values[30];
		ls_esc4_inp_off = (PBString)lv_values[31];
		ls_esc4_oth_off = (PBString)lv_values[32];
		ls_esc4_esc_ind = (PBString)lv_values[33];
		li_esc4_if_over_days = (PBInt)lv_values[34];
		li_esc4_if_over_hrs = (PBInt)lv_values[35];
		// Gets the action officer's supervisor. It is used only when the chosen level's supervisor
		// flag is set.
		lv_values = new IPBValue[] { ls_supervisor_code };
		uf_select(new string[] { "select supervisor_code     from sr_responsible    where responsible_code = ", " " },
			new IPBValue[] { act_officer }, lv_values, new PBDataType[] { PBDataType.String });
		ls_supervisor_code = (PBString)lv_values[0];
		// Missing day or hour offsets become 0 so the running totals below stay numeric. A level
		// with indicator Y but null offsets then gets the same datetime as the level before it.
		if ((bool)(PBSystemFunctions.IsNull(li_if_over_days) == new PBBoolean(true))) {
			li_if_over_days = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull(li_if_over_hrs) == new PBBoolean(true))) {
			li_if_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull(li_esc2_if_over_days) == new PBBoolean(true))) {
			li_esc2_if_over_days = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull(li_esc2_if_over_hrs) == new PBBoolean(true))) {
			li_esc2_if_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull(li_esc3_if_over_days) == new PBBoolean(true))) {
			li_esc3_if_over_days = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull(li_esc3_if_over_hrs) == new PBBoolean(true))) {
			li_esc3_if_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull(li_esc4_if_over_days) == new PBBoolean(true))) {
			li_esc4_if_over_days = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull(li_esc4_if_over_hrs) == new PBBoolean(true))) {
			li_esc4_if_over_hrs = new PBInt(0);
		}
		// Calendar rules come from sr_request_types when the function code is null or empty.
		// Otherwise they come from the function-specific sr_request_fncts row. Both branches fill
		// the same six buffers in the same order.
		if ((bool)(PBSystemFunctions.IsNull(function_code) | function_code == new PBString(""))) {
			lv_values = new IPBValue[] { ls_include_sat, ls_include_sun, ls_include_hols, ls_weekend_ind, ls_include_shols, ls_cal_code };
			uf_select(new string[] {
				"select include_sat,include_sun,include_hols,weekend_ind,include_shols,cal_code" + 
				"     from sr_request_types    where service_code = ",
				"    and request_code = ",
				" " },
				new IPBValue[] { service_code, request_code },
				lv_values,
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
		} else {
			lv_values = new IPBValue[] { ls_include_sat, ls_include_sun, ls_include_hols, ls_weekend_ind, ls_include_shols, ls_cal_code };
			uf_select(new string[] {
				"select include_sat,include_sun,include_hols,weekend_ind,include_shols,cal_code" + 
				"     from sr_request_fncts    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				" " },
				new IPBValue[] { service_code, request_code, function_code },
				lv_values,
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
		}
		// Read back once after either branch, since both queries use the same buffer layout.
		ls_include_sat = (PBString)lv_values[0];
		ls_include_sun = (PBString)lv_values[1];
		ls_include_hols = (PBString)lv_values[2];
		ls_weekend_ind = (PBString)lv_values[3];
		ls_include_shols = (PBString)lv_values[4];
		ls_cal_code = (PBString)lv_values[5];
		// The totals add up across levels, and each level is worked out from the due datetime, not
		// from the previous level. A level whose indicator is not Y adds nothing and leaves its
		// datetime unassigned.
		if ((bool)(ls_escalation_ind == new PBString("Y"))) {
			ll_total_days += (PBLong)li_if_over_days;
			ll_total_hrs += (PBLong)li_if_over_hrs;
			// The totals are narrowed to PBInt for the calendar function. That function also gets
			// the Saturday, Sunday, holiday, special holiday, calendar code and weekend settings
			// read above.
			ldt_esc1 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt)ll_total_days, (PBInt)ll_total_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
		}
		if ((bool)(ls_esc2_esc_ind == new PBString("Y"))) {
			ll_total_days += (PBLong)li_esc2_if_over_days;
			ll_total_hrs += (PBLong)li_esc2_if_over_hrs;
			ldt_esc2 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt)ll_total_days, (PBInt)ll_total_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
		}
		if ((bool)(ls_esc3_esc_ind == new PBString("Y"))) {
			ll_total_days += (PBLong)li_esc3_if_over_days;
			ll_total_hrs += (PBLong)li_esc3_if_over_hrs;
			ldt_esc3 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt)ll_total_days, (PBInt)ll_total_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
		}
		if ((bool)(ls_esc4_esc_ind == new PBString("Y"))) {
			ll_total_days += (PBLong)li_esc4_if_over_days;
			ll_total_hrs += (PBLong)li_esc4_if_over_hrs;
			ldt_esc4 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_due, (PBInt)ll_total_days, (PBInt)ll_total_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
		}
		// Level 1 is chosen whenever now is at or before its datetime, with no due-date or log
		// check. & does not short-circuit, so every operand is evaluated. The indicator test stops
		// an unassigned datetime from deciding the case on its own.
		if ((bool)(ldt_now <= ldt_esc1 & ls_escalation_ind == new PBString("Y"))) {
			ls_inp_off = ls_over_inp_off;
			ls_res_off = ls_over_res_off;
			ls_act_off = ls_over_act_off;
			ls_oth_off = ls_over_oth_off;
			ls_sup_off = ls_over_sup_off;
			lb_process = new PBBoolean(true);
			ld_esc_date = PBSystemFunctions.Date(ldt_esc1);
			lt_esc_time = PBSystemFunctions.Time(ldt_esc1);
		}
		// Levels 2 to 4 each need their log flag set to Y, now between the due datetime and that
		// level's datetime, their indicator set to Y, and no earlier level already chosen. So the
		// lowest level that qualifies wins. Example: level 1 is disabled, due is 9:00 and level 2
		// falls one day after due; at 15:00 on the due day, level 2 is taken and level 3 is
		// skipped.
		if ((bool)(ls_esc2_log == new PBString("Y") & (ldt_now >= ldt_due & ldt_now <= ldt_esc2) & ls_esc2_esc_ind == new PBString("Y") & lb_process == new PBBoolean(false))) {
			ls_inp_off = ls_esc2_inp_off;
			ls_res_off = ls_esc2_res_off;
			ls_act_off = ls_esc2_act_off;
			ls_oth_off = ls_esc2_oth_off;
			ls_sup_off = ls_esc2_sup_off;
			lb_process = new PBBoolean(true);
			ld_esc_date = PBSystemFunctions.Date(ldt_esc2);
			lt_esc_time = PBSystemFunctions.Time(ldt_esc2);
		}
		if ((bool)(ls_esc3_log == new PBString("Y") & (ldt_now >= ldt_due & ldt_now <= ldt_esc3) & ls_esc3_esc_ind == new PBString("Y") & lb_process == new PBBoolean(false))) {
			ls_inp_off = ls_esc3_inp_off;
			ls_res_off = ls_esc3_res_off;
			ls_act_off = ls_esc3_act_off;
			ls_oth_off = ls_esc3_oth_off;
			ls_sup_off = ls_esc3_sup_off;
			lb_process = new PBBoolean(true);
			ld_esc_date = PBSystemFunctions.Date(ldt_esc3);
			lt_esc_time = PBSystemFunctions.Time(ldt_esc3);
		}
		// The last level does not set lb_process because no check follows it.
		if ((bool)(ls_esc4_log == new PBString("Y") & (ldt_now >= ldt_due & ldt_now <= ldt_esc4) & ls_esc4_esc_ind == new PBString("Y") & lb_process == new PBBoolean(false))) {
			ls_inp_off = ls_esc4_inp_off;
			ls_res_off = ls_esc4_res_off;
			ls_act_off = ls_esc4_act_off;
			ls_oth_off = ls_esc4_oth_off;
			ls_sup_off = ls_esc4_sup_off;
			ld_esc_date = PBSystemFunctions.Date(ldt_esc4);
			lt_esc_time = PBSystemFunctions.Time(ldt_esc4);
		}
		// An empty officer flag counts as not selected.
		if ((bool)(ls_inp_off == new PBString(""))) {
			ls_inp_off = new PBString("N");
		}
		if ((bool)(ls_res_off == new PBString(""))) {
			ls_res_off = new PBString("N");
		}
		if ((bool)(ls_act_off == new PBString(""))) {
			ls_act_off = new PBString("N");
		}
		if ((bool)(ls_oth_off == new PBString(""))) {
			ls_oth_off = new PBString("N");
		}
		if ((bool)(ls_sup_off == new PBString(""))) {
			ls_sup_off = new PBString("N");
		}
		// Each flag other than N triggers a name lookup with a different code: the input officer,
		// the responsible officer, the action officer, the other-officer flag's own value, or the
		// supervisor code. A name is the trimmed surname, a space, then the trimmed given names.
		// Nulls become empty first, so a row with both names null gives a single space, which
		// later checks treat as blank.
		if ((bool)(ls_inp_off != new PBString("N"))) {
			lv_values = new IPBValue[] { ls_surname, ls_given_names };
			uf_select(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " },
				new IPBValue[] { input_officer }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String });
			ls_surname = (PBString)lv_values[0];
			ls_given_names = (PBString)lv_values[1];
			if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
				ls_surname = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
				ls_given_names = new PBString("");
			}
			ls_esc_name = PBSystemFunctions.Trim(ls_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_given_names);
			lsa_esc_name[lsa_esc_name.Extend(1)] = ls_esc_name;
		}
		if ((bool)(ls_res_off != new PBString("N"))) {
			lv_values = new IPBValue[] { ls_surname, ls_given_names };
			uf_select(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " },
				new IPBValue[] { req_responsible }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String });
			ls_surname = (PBString)lv_values[0];
			ls_given_names = (PBString)lv_values[1];
			if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
				ls_surname = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
				ls_given_names = new PBString("");
			}
			ls_esc_name = PBSystemFunctions.Trim(ls_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_given_names);
			lsa_esc_name[lsa_esc_name.Extend(2)] = ls_esc_name;
		}
		if ((bool)(ls_act_off != new PBString("N"))) {
			lv_values = new IPBValue[] { ls_surname, ls_given_names };
			uf_select(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " },
				new IPBValue[] { act_officer }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String });
			ls_surname = (PBString)lv_values[0];
			ls_given_names = (PBString)lv_values[1];
			if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
				ls_surname = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
				ls_given_names = new PBString("");
			}
			ls_esc_name = PBSystemFunctions.Trim(ls_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_given_names);
			lsa_esc_name[lsa_esc_name.Extend(3)] = ls_esc_name;
		}
		// Here the flag's own value is passed as the responsible_code, unlike the other lookups,
		// which use arguments or the supervisor code.
		if ((bool)(ls_oth_off != new PBString("N"))) {
			lv_values = new IPBValue[] { ls_surname, ls_given_names };
			uf_select(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " },
				new IPBValue[] { ls_oth_off }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String });
			ls_surname = (PBString)lv_values[0];
			ls_given_names = (PBString)lv_values[1];
			if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
				ls_surname = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
				ls_given_names = new PBString("");
			}
			ls_esc_name = PBSystemFunctions.Trim(ls_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_given_names);
			lsa_esc_name[lsa_esc_name.Extend(5)] = ls_esc_name;
		}
		// Uses the supervisor code read earlier for act_officer.
		if ((bool)(ls_sup_off != new PBString("N"))) {
			lv_values = new IPBValue[] { ls_surname, ls_given_names };
			uf_select(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " },
				new IPBValue[] { ls_supervisor_code }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String });
			ls_surname = (PBString)lv_values[0];
			ls_given_names = (PBString)lv_values[1];
			if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
				ls_surname = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
				ls_given_names = new PBString("");
			}
			ls_esc_name = PBSystemFunctions.Trim(ls_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_given_names);
			lsa_esc_name[lsa_esc_name.Extend(6)] = ls_esc_name;
		}
		// Removes repeated names. For each slot, every other slot that holds the same non-blank
		// name is set to null. Slots are read at the moment of comparison, so the lowest-numbered
		// copy survives. For example, "SMITH ANN" in slots 1 and 3 leaves only slot 1.
		for (ll_number = new PBLong(1); (bool)(ll_number <= new PBLong(6)); ll_number += new PBLong(1)) {
			ls_name_one = (PBString)lsa_esc_name[ll_number];
			for (ll_two = new PBLong(1); (bool)(ll_two <= new PBLong(6)); ll_two += new PBLong(1)) {
				ls_name_two = (PBString)lsa_esc_name[ll_two];
				if ((bool)(ll_number == ll_two)) {
					continue;
				}
				if ((bool)(ls_name_one == ls_name_two & PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_name_one)) != new PBLong(0))) {
					lsa_esc_name.SetNull(new PBLong[] { ll_two });
				}
			}
		}
		// Copies non-blank names into lsa_esc_full_name starting at index 1, using ll_two as the
		// running count. Blanks, nulled duplicates and unfilled slots are dropped.
		ll_two = new PBLong(0);
		for (ll_number = new PBLong(1); (bool)(ll_number <= new PBLong(6)); ll_number += new PBLong(1)) {
			if ((bool)(PBSystemFunctions.Len(PBSystemFunctions.Trim((PBString)lsa_esc_name[ll_number])) != new PBLong(0))) {
				ll_two += new PBLong(1);
				lsa_esc_full_name[lsa_esc_full_name.Extend((int)ll_two)] = (PBString)lsa_esc_name[ll_number];
			}
		}
		// The list starts with entry 1, and entries 2 to 6 are added with "; " when they are
		// non-blank, giving for example "SMITH ANN; LEE TOM".
		ll_number = new PBLong(1);
		ls_escalate = (PBString)lsa_esc_full_name[ll_number];
		for (ll_number = new PBLong(2); (bool)(ll_number <= new PBLong(6)); ll_number += new PBLong(1)) {
			if ((bool)(PBSystemFunctions.Len(PBSystemFunctions.Trim((PBString)lsa_esc_full_name[ll_number])) != new PBLong(0))) {
				ls_escalate = ls_escalate + new PBString("; ") + (PBString)lsa_esc_full_name[ll_number];
			}
		}
		// With no names, entry 1 is never filled. This test chooses between returning the names
		// with a time and returning an empty s_escalate.
		if ((bool)!(PBSystemFunctions.IsNull(ls_escalate) | ls_escalate == new PBString(""))) {
			st_rs_taken.s_escalate = ls_escalate;
			// The chosen level's date and time are joined back into one datetime and formatted as
			// day-month-year with a 12-hour clock.
			st_rs_taken.s_in_time = PBSystemFunctions.String(PBSystemFunctions.DateTime(ld_esc_date, lt_esc_time), new PBString("dd-mm-yyyy hh:mm am/pm"));
		} else {
			st_rs_taken.s_escalate = new PBString("");
		}
		return st_rs_taken;
	}
}
