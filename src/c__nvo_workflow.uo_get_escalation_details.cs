/*
 * Works out who should be notified about a service request's escalation, and when. It reads the
 * escalation stages configured for the request's assignment reason and codes, the calendar rules,
 * and the action officer's supervisor. It then computes each enabled stage's deadline from the
 * booked time, using running totals of the stage offsets. It picks the first stage whose window
 * still contains the current time and looks up display names for the officers that stage flags. It
 * drops duplicate names and joins the rest with "; ". The returned structure holds that officer
 * list and the chosen deadline, or an empty list with a 1900-01-01 time. Every query runs in order
 * on the application's sqlca, and later steps rely on values read by earlier ones.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_workflow: PBNonVisualObject {
    /// <summary>
    /// Returns a new c__st_rs_req_sum whose s_officer and s_datetime are filled in here.
    /// service_code, request_code, function_code and reason_assigned select the escalation and
    /// calendar rows. input_officer, request_officer and action_officer are the responsible codes
    /// whose names may be listed. booked_time is the start point for every deadline and the lower
    /// bound of the later stages' windows.
    /// </summary>
    [PBFunction("uo_get_escalation_details", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__st_rs_req_sum uo_get_escalation_details(PBString service_code, PBString request_code, PBString function_code, PBString reason_assigned, PBString request_officer, PBString input_officer, PBString action_officer, PBDateTime booked_time) {
        // i_om and i_oh receive the first stage's if_over_days and if_over_hrs columns. The
        // i_escN_om and i_escN_oh pairs below receive the matching escN_over_days and
        // escN_over_hrs columns.
        PBInt  i_om = PBInt.DefaultValue;
        PBInt  i_oh = PBInt.DefaultValue;
        PBInt  i_esc2_om = PBInt.DefaultValue;
        PBInt  i_esc2_oh = PBInt.DefaultValue;
        PBInt  i_esc3_om = PBInt.DefaultValue;
        PBInt  i_esc3_oh = PBInt.DefaultValue;
        PBInt  i_esc4_om = PBInt.DefaultValue;
        PBInt  i_esc4_oh = PBInt.DefaultValue;
        // l_om and l_oh are running totals. Each enabled stage adds its own offsets, so a later
        // stage's deadline counts from the booked time past all earlier enabled stages.
        PBLong  l_om = PBLong.DefaultValue;
        PBLong  l_oh = PBLong.DefaultValue;
        PBLong  l_count = PBLong.DefaultValue;
        PBLong  l_count2 = PBLong.DefaultValue;
        // The escN_log flags are one of the tests that decide whether stages 2 to 4 can be chosen.
        // The first stage is not gated on s_over_log.
        PBString  s_esc2_log = PBString.DefaultValue;
        PBString  s_esc3_log = PBString.DefaultValue;
        PBString  s_esc4_log = PBString.DefaultValue;
        PBString  s_act_off = PBString.DefaultValue;
        PBString  s_over_log = PBString.DefaultValue;
        PBString  s_res_off = PBString.DefaultValue;
        PBString  s_sup_off = PBString.DefaultValue;
        PBString  s_inp_off = PBString.DefaultValue;
        PBString  s_oth_off = PBString.DefaultValue;
        PBString  s_escalation_ind = PBString.DefaultValue;
        PBString  s_esc2_act_off = PBString.DefaultValue;
        PBString  s_esc2_res_off = PBString.DefaultValue;
        PBString  s_esc2_sup_off = PBString.DefaultValue;
        PBString  s_esc2_inp_off = PBString.DefaultValue;
        PBString  s_esc2_oth_off = PBString.DefaultValue;
        PBString  s_esc2_ind = PBString.DefaultValue;
        PBString  s_esc3_act_off = PBString.DefaultValue;
        PBString  s_esc3_res_off = PBString.DefaultValue;
        PBString  s_esc3_sup_off = PBString.DefaultValue;
        PBString  s_esc3_inp_off = PBString.DefaultValue;
        PBString  s_esc3_oth_off = PBString.DefaultValue;
        PBString  s_esc3_ind = PBString.DefaultValue;
        PBString  s_esc4_act_off = PBString.DefaultValue;
        PBString  s_esc4_res_off = PBString.DefaultValue;
        PBString  s_esc4_sup_off = PBString.DefaultValue;
        PBString  s_esc4_inp_off = PBString.DefaultValue;
        PBString  s_esc4_oth_off = PBString.DefaultValue;
        PBString  s_esc4_ind = PBString.DefaultValue;
        PBString  s_supervisor = PBString.DefaultValue;
        PBString  incl_shols = PBString.DefaultValue;
        PBString  cal_code = PBString.DefaultValue;
        PBString  weekend_ind = PBString.DefaultValue;
        PBString  incl_sat = PBString.DefaultValue;
        PBString  incl_sun = PBString.DefaultValue;
        PBString  incl_hols = PBString.DefaultValue;
        // These hold the chosen stage's per-role values. "N" means that role gets no name lookup.
        // The "other" value is also used as the responsible code to look up.
        PBString  s_notify_inp = PBString.DefaultValue;
        PBString  s_notify_res = PBString.DefaultValue;
        PBString  s_notify_act = PBString.DefaultValue;
        PBString  s_notify_oth = PBString.DefaultValue;
        PBString  s_notify_sup = PBString.DefaultValue;
        PBString  surname = PBString.DefaultValue;
        PBString  given_names = PBString.DefaultValue;
        PBString  s_names = PBString.DefaultValue;
        // One slot per role, indexed 1 to 6: input 1, request 2, action 3, other 5, supervisor 6.
        // No code writes slot 4.
        PBBoundedStringArray  str_names = new PBBoundedStringArray(new PBArray.ArrayBounds(1, 6));
        PBString  s_name1 = PBString.DefaultValue;
        PBString  s_name2 = PBString.DefaultValue;
        // Receives the non-blank, de-duplicated names packed from position 1 upward, so the join
        // loop can treat position 1 as the first name.
        PBBoundedStringArray  str_officer = new PBBoundedStringArray(new PBArray.ArrayBounds(1, 6));
        PBString  s_officers = PBString.DefaultValue;
        PBDateTime  dt_over = PBDateTime.DefaultValue;
        PBDateTime  dt_base = PBDateTime.DefaultValue;
        PBDateTime  dt_esc2 = PBDateTime.DefaultValue;
        PBDateTime  dt_esc3 = PBDateTime.DefaultValue;
        PBDateTime  dt_esc4 = PBDateTime.DefaultValue;
        PBDateTime  dt_check = PBDateTime.DefaultValue;
        PBDateTime  dt_from = PBDateTime.DefaultValue;
        PBDate  d_date = PBDate.DefaultValue;
        PBTime  t_time = PBTime.DefaultValue;
        // Set once a stage is chosen, so that later stages cannot overwrite its officers and
        // deadline.
        PBBoolean  bo_esc_found = PBBoolean.DefaultValue;
        // The result structure is created through the current session rather than with new, and is
        // returned at the end whatever the query outcomes were.
        c__st_rs_req_sum  str_req_sum = (c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
        IntPtr rt_this;
        string[] sql_parts;
        IPBValue[] sql_args;
        DBStatement sql_stmt;
        DBOutputVarInfo[] out_info;
        DBStatement sql_select;
        PBDataType[] out_types;
        // The order here must match the select column order exactly. PBSQL.Select fills this array
        // by position, and the values are read back by index below.
        IPBValue[] esc_values = new IPBValue[] {
            s_over_log, s_esc2_log, s_esc3_log, s_esc4_log, i_om, i_oh,
            s_act_off, s_res_off, s_sup_off, s_inp_off, s_oth_off, s_escalation_ind,
            s_esc2_act_off, s_esc2_res_off, s_esc2_sup_off, s_esc2_inp_off, s_esc2_oth_off, s_esc2_ind,
            i_esc2_om, i_esc2_oh,
            s_esc3_act_off, s_esc3_res_off, s_esc3_sup_off, s_esc3_inp_off, s_esc3_oth_off, s_esc3_ind,
            i_esc3_om, i_esc3_oh,
            s_esc4_act_off, s_esc4_res_off, s_esc4_sup_off, s_esc4_inp_off, s_esc4_oth_off, s_esc4_ind,
            i_esc4_om, i_esc4_oh };
        rt_this = PBSession.CurrentSession.rtthis;
        // Each argument in sql_args is bound between consecutive parts. The four arguments fill
        // the gaps after assign_code, service_code, request_code and function_code.
        sql_parts = new string[] {
            "select over_log,esc2_log,esc3_log,esc4_log,if_over_days,if_over_hrs,over_act_off,over_res_off,over_sup_off,over_inp_off,over_oth_off,escalation_ind,   esc2_act_off,esc2_res_off,esc2_sup_off,esc2_inp_off,esc2_oth_off,esc2_esc_ind,esc2_over_days,esc2_over_hrs,   esc3_act_off,esc3_res_off,esc3_sup_off,esc3_inp_off,esc3_oth_off,esc3_esc_ind,esc3_over_days,esc3_over_hrs,   esc4_act_off,esc4_res_off,esc4_sup_off,esc4_inp_off,esc4_oth_off,esc4_esc_ind,esc4_over_days,esc4_over_hrs     from sr_actn_reqd_code    where assign_code = ",
            "    and service_code = ",
            "    and request_code = ",
            "    and function_code = ",
            " " };
        sql_args = new IPBValue[] { reason_assigned, service_code, request_code, function_code };
        sql_stmt = new DBStatement(sql_parts, sql_args);
        // One output descriptor per selected column, 36 in all. The count must match both
        // esc_values and out_types.
        out_info = new DBOutputVarInfo[] {
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
        // Wraps the statement with its output descriptors so that PBSQL.Select can return the
        // row's columns into esc_values.
        sql_select = new DBStatement(sql_stmt, out_info);
        sql_args = new IPBValue[] { reason_assigned, service_code, request_code, function_code };
        // The day and hour columns are fetched as Long, at positions 4, 5, 18, 19, 26, 27, 34 and
        // 35. They are cast to PBInt when read back.
        out_types = new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long};
        // Fills esc_values from the matched row. The read-back below depends on this call having
        // replaced the array entries.
        PBSQL.Select(rt_this, sql_select, sql_args, esc_values, out_types, c__traveller.GetCurrentApplication().sqlca);
        // Copies each column back by its index. An index shifted here would put a value into the
        // wrong stage or role.
        s_over_log = (PBString)esc_values[0];
        s_esc2_log = (PBString)esc_values[1];
        s_esc3_log = (PBString)esc_values[2];
        s_esc4_log = (PBString)esc_values[3];
        // The Long day and hour values are narrowed to PBInt here, and widened again when added to
        // the running totals.
        i_om = (PBInt)esc_values[4];
        i_oh = (PBInt)esc_values[5];
        s_act_off = (PBString)esc_values[6];
        s_res_off = (PBString)esc_values[7];
        s_sup_off = (PBString)esc_values[8];
        s_inp_off = (PBString)esc_values[9];
        s_oth_off = (PBString)esc_values[10];
        s_escalation_ind = (PBString)esc_values[11];
        s_esc2_act_off = (PBString)esc_values[12];
        s_esc2_res_off = (PBString)esc_values[13];
        s_esc2_sup_off = (PBString)esc_values[14];
        s_esc2_inp_off = (PBString)esc_values[15];
        s_esc2_oth_off = (PBString)esc_values[16];
        s_esc2_ind = (PBString)esc_values[17];
        i_esc2_om = (PBInt)esc_values[18];
        i_esc2_oh = (PBInt)esc_values[19];
        s_esc3_act_off = (PBString)esc_values[20];
        s_esc3_res_off = (PBString)esc_values[21];
        s_esc3_sup_off = (PBString)esc_values[22];
        s_esc3_inp_off = (PBString)esc_values[23];
        s_esc3_oth_off = (PBString)esc_values[24];
        s_esc3_ind = (PBString)esc_values[25];
        i_esc3_om = (PBInt)esc_values[26];
        i_esc3_oh = (PBInt)esc_values[27];
        s_esc4_act_off = (PBString)esc_values[28];
        s_esc4_res_off = (PBString)esc_values[29];
        s_esc4_sup_off = (PBString)esc_values[30];
        s_esc4_inp_off = (PBString)esc_values[31];
        s_esc4_oth_off = (PBString)esc_values[32];
        s_esc4_ind = (PBString)esc_values[33];
        i_esc4_om = (PBInt)esc_values[34];
        i_esc4_oh = (PBInt)esc_values[35];
        // A null or empty function_code reads the calendar settings at request-type level from
        // sr_request_types. Otherwise it reads the function-level row in sr_request_fncts, keyed
        // also by function_code.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)function_code) | function_code == new PBString(""))) {
            IPBValue[] cal_values = new IPBValue[] { incl_sat, incl_sun, incl_hols, weekend_ind, incl_shols, cal_code };
            rt_this = PBSession.CurrentSession.rtthis;
            sql_parts = new string[] {
                "select include_sat,include_sun,include_hols,weekend_ind,include_shols,cal_code     from sr_request_types    where service_code = ",
                "    and request_code = ",
                " " };
            sql_args = new IPBValue[] { service_code, request_code };
            sql_stmt = new DBStatement(sql_parts, sql_args);
            out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            sql_select = new DBStatement(sql_stmt, out_info);
            sql_args = new IPBValue[] { service_code, request_code };
            out_types = new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String};
            // Both branches fill the same six calendar values. Every deadline calculation below
            // uses them.
            PBSQL.Select(rt_this, sql_select, sql_args, cal_values, out_types, c__traveller.GetCurrentApplication().sqlca);
            incl_sat = (PBString)cal_values[0];
            incl_sun = (PBString)cal_values[1];
            incl_hols = (PBString)cal_values[2];
            weekend_ind = (PBString)cal_values[3];
            incl_shols = (PBString)cal_values[4];
            cal_code = (PBString)cal_values[5];
        } else {
            // Same six columns and output order as the request-type branch, so the read-back
            // indices stay the same.
            IPBValue[] cal_values = new IPBValue[] { incl_sat, incl_sun, incl_hols, weekend_ind, incl_shols, cal_code };
            rt_this = PBSession.CurrentSession.rtthis;
            sql_parts = new string[] {
                "select include_sat,include_sun,include_hols,weekend_ind,include_shols,cal_code     from sr_request_fncts    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                " " };
            sql_args = new IPBValue[] { service_code, request_code, function_code };
            sql_stmt = new DBStatement(sql_parts, sql_args);
            out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            sql_select = new DBStatement(sql_stmt, out_info);
            sql_args = new IPBValue[] { service_code, request_code, function_code };
            out_types = new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String};
            // Reads the function-level calendar row into the same six calendar values.
            PBSQL.Select(rt_this, sql_select, sql_args, cal_values, out_types, c__traveller.GetCurrentApplication().sqlca);
            incl_sat = (PBString)cal_values[0];
            incl_sun = (PBString)cal_values[1];
            incl_hols = (PBString)cal_values[2];
            weekend_ind = (PBString)cal_values[3];
            incl_shols = (PBString)cal_values[4];
            cal_code = (PBString)cal_values[5];
        }
        // The action officer's supervisor_code is read here, before any stage is chosen. It is
        // used only when the chosen stage asks to notify the supervisor.
        IPBValue[] sup_values = new IPBValue[] { s_supervisor };
        rt_this = PBSession.CurrentSession.rtthis;
        sql_parts = new string[] { "select supervisor_code     from sr_responsible    where responsible_code = ", " " };
        sql_args = new IPBValue[] { action_officer };
        sql_stmt = new DBStatement(sql_parts, sql_args);
        out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
        sql_select = new DBStatement(sql_stmt, out_info);
        sql_args = new IPBValue[] { action_officer };
        out_types = new PBDataType[] {PBDataType.String};
        // Fills sup_values. The supervisor code is used as the responsible code in the supervisor
        // name lookup.
        PBSQL.Select(rt_this, sql_select, sql_args, sup_values, out_types, c__traveller.GetCurrentApplication().sqlca);
        s_supervisor = (PBString)sup_values[0];
        // Null offsets become 0 so the running totals stay non-null. A stage with unset days or
        // hours then adds nothing for that part.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_om) == new PBBoolean(true))) {
            i_om = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_oh) == new PBBoolean(true))) {
            i_oh = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_esc2_om) == new PBBoolean(true))) {
            i_esc2_om = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_esc2_oh) == new PBBoolean(true))) {
            i_esc2_oh = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_esc3_om) == new PBBoolean(true))) {
            i_esc3_om = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_esc3_oh) == new PBBoolean(true))) {
            i_esc3_oh = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_esc4_om) == new PBBoolean(true))) {
            i_esc4_om = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)i_esc4_oh) == new PBBoolean(true))) {
            i_esc4_oh = new PBInt(0);
        }
        // dt_base and dt_from both start at the booked time. dt_check is the current date and
        // time, built from Today() and Now().
        dt_base = booked_time;
        dt_check = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        dt_from = booked_time;
        // Example: first stage 2 days, 0 hours; stage 2 1 day, 4 hours. dt_over is computed with
        // totals (2, 0) and dt_esc2 with (3, 4), both counted from booked_time through
        // f_rs_calc_resp_day with the calendar settings.
        if ((bool)(s_escalation_ind == new PBString("Y"))) {
            l_om += (PBLong)i_om;
            l_oh += (PBLong)i_oh;
            dt_over = c__f_rs_calc_resp_day.f_rs_calc_resp_day(dt_base, (PBInt)l_om, (PBInt)l_oh, incl_sat, incl_sun, incl_hols, incl_shols, cal_code, weekend_ind);
        }
        // If the first stage is off, the totals hold only stage 2's own offsets. Skipping a stage
        // therefore shortens every later deadline.
        if ((bool)(s_esc2_ind == new PBString("Y"))) {
            l_om += (PBLong)i_esc2_om;
            l_oh += (PBLong)i_esc2_oh;
            dt_esc2 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(dt_base, (PBInt)l_om, (PBInt)l_oh, incl_sat, incl_sun, incl_hols, incl_shols, cal_code, weekend_ind);
        }
        // Stage 3 continues the same running totals.
        if ((bool)(s_esc3_ind == new PBString("Y"))) {
            l_om += (PBLong)i_esc3_om;
            l_oh += (PBLong)i_esc3_oh;
            dt_esc3 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(dt_base, (PBInt)l_om, (PBInt)l_oh, incl_sat, incl_sun, incl_hols, incl_shols, cal_code, weekend_ind);
        }
        // Stage 4 adds its offsets last. Its deadline is the furthest when all stages are enabled.
        if ((bool)(s_esc4_ind == new PBString("Y"))) {
            l_om += (PBLong)i_esc4_om;
            l_oh += (PBLong)i_esc4_oh;
            dt_esc4 = c__f_rs_calc_resp_day.f_rs_calc_resp_day(dt_base, (PBInt)l_om, (PBInt)l_oh, incl_sat, incl_sun, incl_hols, incl_shols, cal_code, weekend_ind);
        }
        // The first stage is chosen whenever it is enabled and the current time is not past
        // dt_over. This test has no lower bound and no log flag.
        if ((bool)(dt_check <= dt_over & s_escalation_ind == new PBString("Y"))) {
            s_notify_inp = s_inp_off;
            s_notify_res = s_res_off;
            s_notify_act = s_act_off;
            s_notify_oth = s_oth_off;
            s_notify_sup = s_sup_off;
            bo_esc_found = new PBBoolean(true);
            // The chosen deadline is kept as a separate date and time, which are recombined into
            // s_datetime at the end.
            d_date = PBSystemFunctions.Date((PBAny)dt_over);
            t_time = PBSystemFunctions.Time((PBAny)dt_over);
        }
        // Stages 2 to 4 need four things: their log flag "Y", the current time within the booked
        // time and their deadline, their own indicator "Y", and no earlier stage chosen. Example:
        // if the first stage's deadline has passed but stage 2's has not, stage 2 is chosen.
        if ((bool)(s_esc2_log == new PBString("Y") & (dt_check >= dt_from & dt_check <= dt_esc2) & s_esc2_ind == new PBString("Y") & bo_esc_found == new PBBoolean(false))) {
            s_notify_inp = s_esc2_inp_off;
            s_notify_res = s_esc2_res_off;
            s_notify_act = s_esc2_act_off;
            s_notify_oth = s_esc2_oth_off;
            s_notify_sup = s_esc2_sup_off;
            bo_esc_found = new PBBoolean(true);
            d_date = PBSystemFunctions.Date((PBAny)dt_esc2);
            t_time = PBSystemFunctions.Time((PBAny)dt_esc2);
        }
        // Stage 3 is considered only when neither the first stage nor stage 2 matched.
        if ((bool)(s_esc3_log == new PBString("Y") & (dt_check >= dt_from & dt_check <= dt_esc3) & s_esc3_ind == new PBString("Y") & bo_esc_found == new PBBoolean(false))) {
            s_notify_inp = s_esc3_inp_off;
            s_notify_res = s_esc3_res_off;
            s_notify_act = s_esc3_act_off;
            s_notify_oth = s_esc3_oth_off;
            s_notify_sup = s_esc3_sup_off;
            bo_esc_found = new PBBoolean(true);
            d_date = PBSystemFunctions.Date((PBAny)dt_esc3);
            t_time = PBSystemFunctions.Time((PBAny)dt_esc3);
        }
        // Stage 4 is the last candidate, so bo_esc_found is not set here; nothing after reads it.
        if ((bool)(s_esc4_log == new PBString("Y") & (dt_check >= dt_from & dt_check <= dt_esc4) & s_esc4_ind == new PBString("Y") & bo_esc_found == new PBBoolean(false))) {
            s_notify_inp = s_esc4_inp_off;
            s_notify_res = s_esc4_res_off;
            s_notify_act = s_esc4_act_off;
            s_notify_oth = s_esc4_oth_off;
            s_notify_sup = s_esc4_sup_off;
            d_date = PBSystemFunctions.Date((PBAny)dt_esc4);
            t_time = PBSystemFunctions.Time((PBAny)dt_esc4);
        }
        // Empty role values become "N" so the lookups below skip them. When no stage matched,
        // these still hold their declared defaults.
        if ((bool)(s_notify_inp == new PBString(""))) {
            s_notify_inp = new PBString("N");
        }
        if ((bool)(s_notify_res == new PBString(""))) {
            s_notify_res = new PBString("N");
        }
        if ((bool)(s_notify_act == new PBString(""))) {
            s_notify_act = new PBString("N");
        }
        if ((bool)(s_notify_oth == new PBString(""))) {
            s_notify_oth = new PBString("N");
        }
        if ((bool)(s_notify_sup == new PBString(""))) {
            s_notify_sup = new PBString("N");
        }
        IPBValue[] name_values;
        // The input role takes the input_officer parameter's name and stores it in slot 1.
        if ((bool)(s_notify_inp != new PBString("N"))) {
            name_values = new IPBValue[] { surname, given_names };
            rt_this = PBSession.CurrentSession.rtthis;
            sql_parts = new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " };
            sql_args = new IPBValue[] { input_officer };
            sql_stmt = new DBStatement(sql_parts, sql_args);
            out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            sql_select = new DBStatement(sql_stmt, out_info);
            sql_args = new IPBValue[] { input_officer };
            out_types = new PBDataType[] {PBDataType.String, PBDataType.String};
            // Each lookup reuses surname and given_names as both the input array and the result.
            PBSQL.Select(rt_this, sql_select, sql_args, name_values, out_types, c__traveller.GetCurrentApplication().sqlca);
            surname = (PBString)name_values[0];
            given_names = (PBString)name_values[1];
            // Nulls become empty strings. In PowerBuilder a null operand makes the whole
            // concatenation null.
            if ((bool)PBSystemFunctions.IsNull((PBAny)surname)) {
                surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names)) {
                given_names = new PBString("");
            }
            // Example: given " Ann " and surname "Lee " give "Ann Lee". Both empty give " ", which
            // trims to zero length and is dropped later.
            s_names = PBSystemFunctions.Trim(given_names) + new PBString(" ") + PBSystemFunctions.Trim(surname);
            ((PBArray)str_names)[str_names.Extend(1)] = s_names;
        }
        // The request role takes request_officer's name, stored in slot 2.
        if ((bool)(s_notify_res != new PBString("N"))) {
            name_values = new IPBValue[] { surname, given_names };
            rt_this = PBSession.CurrentSession.rtthis;
            sql_parts = new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " };
            sql_args = new IPBValue[] { request_officer };
            sql_stmt = new DBStatement(sql_parts, sql_args);
            out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            sql_select = new DBStatement(sql_stmt, out_info);
            sql_args = new IPBValue[] { request_officer };
            out_types = new PBDataType[] {PBDataType.String, PBDataType.String};
            PBSQL.Select(rt_this, sql_select, sql_args, name_values, out_types, c__traveller.GetCurrentApplication().sqlca);
            surname = (PBString)name_values[0];
            given_names = (PBString)name_values[1];
            if ((bool)PBSystemFunctions.IsNull((PBAny)surname)) {
                surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names)) {
                given_names = new PBString("");
            }
            s_names = PBSystemFunctions.Trim(given_names) + new PBString(" ") + PBSystemFunctions.Trim(surname);
            ((PBArray)str_names)[str_names.Extend(2)] = s_names;
        }
        // The action role takes action_officer's name, stored in slot 3.
        if ((bool)(s_notify_act != new PBString("N"))) {
            name_values = new IPBValue[] { surname, given_names };
            rt_this = PBSession.CurrentSession.rtthis;
            sql_parts = new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " };
            sql_args = new IPBValue[] { action_officer };
            sql_stmt = new DBStatement(sql_parts, sql_args);
            out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            sql_select = new DBStatement(sql_stmt, out_info);
            sql_args = new IPBValue[] { action_officer };
            out_types = new PBDataType[] {PBDataType.String, PBDataType.String};
            PBSQL.Select(rt_this, sql_select, sql_args, name_values, out_types, c__traveller.GetCurrentApplication().sqlca);
            surname = (PBString)name_values[0];
            given_names = (PBString)name_values[1];
            if ((bool)PBSystemFunctions.IsNull((PBAny)surname)) {
                surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names)) {
                given_names = new PBString("");
            }
            s_names = PBSystemFunctions.Trim(given_names) + new PBString(" ") + PBSystemFunctions.Trim(surname);
            ((PBArray)str_names)[str_names.Extend(3)] = s_names;
        }
        // The other role has no parameter. Its notify value itself is used as the responsible
        // code, and the name goes to slot 5.
        if ((bool)(s_notify_oth != new PBString("N"))) {
            name_values = new IPBValue[] { surname, given_names };
            rt_this = PBSession.CurrentSession.rtthis;
            sql_parts = new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " };
            sql_args = new IPBValue[] { s_notify_oth };
            sql_stmt = new DBStatement(sql_parts, sql_args);
            out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            sql_select = new DBStatement(sql_stmt, out_info);
            sql_args = new IPBValue[] { s_notify_oth };
            out_types = new PBDataType[] {PBDataType.String, PBDataType.String};
            PBSQL.Select(rt_this, sql_select, sql_args, name_values, out_types, c__traveller.GetCurrentApplication().sqlca);
            surname = (PBString)name_values[0];
            given_names = (PBString)name_values[1];
            if ((bool)PBSystemFunctions.IsNull((PBAny)surname)) {
                surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names)) {
                given_names = new PBString("");
            }
            s_names = PBSystemFunctions.Trim(given_names) + new PBString(" ") + PBSystemFunctions.Trim(surname);
            ((PBArray)str_names)[str_names.Extend(5)] = s_names;
        }
        // The supervisor role looks up the supervisor code read earlier for the action officer,
        // stored in slot 6.
        if ((bool)(s_notify_sup != new PBString("N"))) {
            name_values = new IPBValue[] { surname, given_names };
            rt_this = PBSession.CurrentSession.rtthis;
            sql_parts = new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " };
            sql_args = new IPBValue[] { s_supervisor };
            sql_stmt = new DBStatement(sql_parts, sql_args);
            out_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            sql_select = new DBStatement(sql_stmt, out_info);
            sql_args = new IPBValue[] { s_supervisor };
            out_types = new PBDataType[] {PBDataType.String, PBDataType.String};
            PBSQL.Select(rt_this, sql_select, sql_args, name_values, out_types, c__traveller.GetCurrentApplication().sqlca);
            surname = (PBString)name_values[0];
            given_names = (PBString)name_values[1];
            if ((bool)PBSystemFunctions.IsNull((PBAny)surname)) {
                surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names)) {
                given_names = new PBString("");
            }
            s_names = PBSystemFunctions.Trim(given_names) + new PBString(" ") + PBSystemFunctions.Trim(surname);
            ((PBArray)str_names)[str_names.Extend(6)] = s_names;
        }
        // Sets s_datetime only from a real deadline. A null date, or year 1900 or 1, means none
        // was chosen. The final block below sets s_datetime again in every case.
        if ((!((bool)(PBSystemFunctions.Year(d_date) == new PBInt(1900) | PBSystemFunctions.Year(d_date) == new PBInt(1) | PBSystemFunctions.IsNull((PBAny)d_date))))) {
            str_req_sum.s_datetime = PBSystemFunctions.DateTime(d_date, t_time);
        }
        // Removes repeated names. For each slot, any other slot holding the same non-blank name is
        // set to null. Because slots are scanned in ascending order, the lowest slot keeps the
        // name: if action (3) and supervisor (6) are both "Ann Lee", slot 6 is nulled.
        l_count = (PBLong)new PBInt(0);
        while ((bool)(l_count < (PBLong)new PBInt(6))) {
            l_count += (PBLong)new PBInt(1);
            s_name1 = (PBString)((PBArray)str_names)[l_count];
            l_count2 = (PBLong)new PBInt(0);
            while ((bool)(l_count2 < (PBLong)new PBInt(6))) {
                l_count2 += (PBLong)new PBInt(1);
                s_name2 = (PBString)((PBArray)str_names)[l_count2];
                if (!(bool)(l_count == l_count2)) {
                    if ((bool)(s_name1 == s_name2 & PBSystemFunctions.Len(PBSystemFunctions.Trim(s_name1)) != (PBLong)new PBInt(0))) {
                        str_names.SetNull(new PBLong[] { l_count2 });
                    }
                }
            }
        }
        // Packs the names into str_officer. Each slot whose trimmed length is not zero is copied
        // to the next position, in role order, so gaps such as slot 4 disappear.
        l_count = (PBLong)new PBInt(0);
        l_count2 = (PBLong)new PBInt(0);
        while ((bool)(l_count < (PBLong)new PBInt(6))) {
            l_count += (PBLong)new PBInt(1);
            if ((bool)(PBSystemFunctions.Len(PBSystemFunctions.Trim((PBString)((PBArray)str_names)[l_count])) != (PBLong)new PBInt(0))) {
                l_count2 += (PBLong)new PBInt(1);
                ((PBArray)str_officer)[str_officer.Extend((int)l_count2)] = (PBString)((PBArray)str_names)[l_count];
            }
        }
        // Builds the list starting from position 1, then appends each further non-blank position
        // after "; ". Example: "Ann Lee; Bob Ray".
        l_count = (PBLong)new PBInt(1);
        s_officers = (PBString)((PBArray)str_officer)[l_count];
        while ((bool)(l_count < (PBLong)new PBInt(6))) {
            l_count += (PBLong)new PBInt(1);
            if ((bool)(PBSystemFunctions.Len(PBSystemFunctions.Trim((PBString)((PBArray)str_officer)[l_count])) != (PBLong)new PBInt(0))) {
                s_officers = s_officers + new PBString("; ") + (PBString)((PBArray)str_officer)[l_count];
            }
        }
        // No names means an empty officer string and a 1900-01-01 datetime. Otherwise the joined
        // names are returned with the chosen stage's deadline.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)s_officers) | s_officers == new PBString(""))) {
            str_req_sum.s_officer = new PBString("");
            str_req_sum.s_datetime = PBSystemFunctions.DateTime((PBAny)new PBString("1900-01-01"));
        } else {
            str_req_sum.s_officer = s_officers;
            str_req_sum.s_datetime = PBSystemFunctions.DateTime(d_date, t_time);
        }
        return str_req_sum;
    }
}
