/*
 * Works out the final completion and response-time status of one service request and returns it in
 * a c__st_rs_req_final structure. It reads the request's codes and booked time from sr_requests,
 * then takes calendar settings either from the function-level row in sr_request_fncts or, when the
 * override indicator is "N", from the type-level row in sr_request_types. A cursor then walks the
 * request's assignment rows joined to their profile positions. It folds the finalised rows into
 * totals of taken, over and under hours, an escalation flag, the latest outcome time and extra
 * response minutes. Those totals are split into working days and hours and passed with the
 * calendar flags to c__f_rs_calc_resp_day.f_rs_calc_resp_day, and the dates it returns decide the
 * in-time indicator. The call first runs uf_load_day_work, writes the instance fields il_wk_hrs
 * and il_wk_mins, and reads il_days_per_week and ii_hrs_a_day.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject {
    /// <summary>
    /// a_req_id selects the request, and a_wk_hrs is the length of a working week in hours, used to
    /// split hour totals into whole weeks. a_oride_ind is only a starting value: whenever the
    /// request has a function code, it is replaced by the oride_ind column read from
    /// sr_request_fncts.
    /// </summary>
    [PBFunction("uf_calc_final_time_sla", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__st_rs_req_final uf_calc_final_time_sla(PBLong a_req_id, PBInt a_wk_hrs, PBInt a_wk_mins, PBString a_oride_ind) {
        PBLong ll_req_id = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_weeks = PBLong.DefaultValue;
        PBLong ll_week_hrs = PBLong.DefaultValue;
        PBLong ll_rem_hrs = PBLong.DefaultValue;
        PBLong ll_days = PBLong.DefaultValue;
        PBInt li_taken_hours = PBInt.DefaultValue;
        PBInt li_taken_total = PBInt.DefaultValue;
        PBInt li_normal_response = PBInt.DefaultValue;
        PBInt li_normal_hours = PBInt.DefaultValue;
        PBInt li_normal_mins = PBInt.DefaultValue;
        PBInt li_tot_taken = PBInt.DefaultValue;
        PBInt li_tot_over = PBInt.DefaultValue;
        PBInt li_tot_under = PBInt.DefaultValue;
        PBInt li_response_days = PBInt.DefaultValue;
        PBInt li_response_hrs = PBInt.DefaultValue;
        PBInt li_response_mins = PBInt.DefaultValue;
        PBInt li_resp_mins = PBInt.DefaultValue;
        PBInt li_resp_hrs = PBInt.DefaultValue;
        PBInt li_taken_hrs = PBInt.DefaultValue;
        PBInt li_over_hrs = PBInt.DefaultValue;
        PBInt li_under_hrs = PBInt.DefaultValue;
        PBInt li_resp_days = PBInt.DefaultValue;
        PBInt li_day_no = PBInt.DefaultValue;
        PBInt li_day_hrs = PBInt.DefaultValue;
        PBString ls_skip_time_taken = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_include_sat = PBString.DefaultValue;
        PBString ls_include_sun = PBString.DefaultValue;
        PBString ls_include_hols = PBString.DefaultValue;
        PBString ls_include_shols = PBString.DefaultValue;
        PBString ls_cal_code = PBString.DefaultValue;
        PBString ls_weekend_ind = PBString.DefaultValue;
        PBString ls_yes = PBString.DefaultValue;
        PBString ls_no = PBString.DefaultValue;
        PBString ls_final_ind = PBString.DefaultValue;
        PBString ls_in_time_ind = PBString.DefaultValue;
        PBString ls_escalate_ind = PBString.DefaultValue;
        PBString ls_escalated_ind = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_row_in_time_ind = PBString.DefaultValue;
        PBDateTime ldt_done = PBDateTime.DefaultValue;
        PBDateTime ldt_time_resp = PBDateTime.DefaultValue;
        PBDateTime ldt_request_time = PBDateTime.DefaultValue;
        PBDateTime ldt_date_start = PBDateTime.DefaultValue;
        PBDateTime ldt_final_first = PBDateTime.DefaultValue;
        PBDateTime ldt_final_last = PBDateTime.DefaultValue;
        PBDateTime ldt_date_resp = PBDateTime.DefaultValue;
        PBDateTime ldt_outcome_time = PBDateTime.DefaultValue;
        PBDateTime ldt_outcome_date = PBDateTime.DefaultValue;
        PBDate ld_today = PBDate.DefaultValue;
        // The result structure is created up front through the current session; its fields are
        // assigned only at the end, after every query and the cursor have run.
        c__st_rs_req_final lst_return = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
        DBCursor u_cr = null;
        IPBValue[] lv_out;
        DBOutputVarInfo[] lv_info;

        ll_req_id = a_req_id;
        ldt_date_start = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        ld_today = PBSystemFunctions.Today();
        // Both start null so the first counted cursor row seeds them through the IsNull checks in
        // the loop.
        ldt_final_first.SetNull();
        ldt_final_last.SetNull();
        // These hold the Y and N values that are compared against the indicator columns and
        // returned in the result.
        ls_yes = new PBString("Y");
        ls_no = new PBString("N");
        // Called before the loop, which reads ii_hrs_a_day, and before the week-to-day
        // conversions, which read il_days_per_week.
        uf_load_day_work();
        ls_oride_ind = a_oride_ind;
        // The week length lives in instance fields, so each call overwrites whatever the previous
        // call left there.
        il_wk_hrs = (PBLong)a_wk_hrs;
        il_wk_mins = (PBLong)a_wk_mins;

        // Each embedded SELECT builds an output array from the current variables and one
        // DBOutputVarInfo per column; the values are copied back in column order, so the column
        // list, the array, the info count and the type list must stay in step.
        lv_out = new IPBValue[] {
            (IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code,
            (IPBValue)(object)ldt_date_resp, (IPBValue)(object)ldt_request_time };
        lv_info = new DBOutputVarInfo[5];
        for (int li_idx = 0; li_idx < lv_info.Length; li_idx++) {
            lv_info[li_idx] = new DBOutputVarInfo(false);
        }
        // The statement text is split around the bound value: the string pieces go between the
        // parameters in order, so the request id follows "request_id = ". booked_time is read into
        // ldt_date_resp, which is the starting response deadline.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] {
                "select service_code,request_code,function_code,booked_time,request_time     from sr_requests    where request_id = ",
                " " }, new IPBValue[] { (IPBValue)(object)ll_req_id }), lv_info),
            new IPBValue[] { (IPBValue)(object)ll_req_id },
            lv_out,
            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime },
            c__traveller.GetCurrentApplication().sqlca);
        ls_service_code = (PBString)(object)lv_out[0];
        ls_request_code = (PBString)(object)lv_out[1];
        ls_function_code = (PBString)(object)lv_out[2];
        ldt_date_resp = (PBDateTime)(object)lv_out[3];
        ldt_request_time = (PBDateTime)(object)lv_out[4];

        // A null function code becomes an empty string, so the test below and the cursor filter
        // compare against an empty string instead of null.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code)) {
            ls_function_code = new PBString("");
        }

        // Only a request with a function code reads the function-level row, and that row also
        // supplies the override indicator in place of the caller's a_oride_ind.
        if ((bool)(ls_function_code != new PBString(""))) {
            lv_out = new IPBValue[] {
                (IPBValue)(object)ls_oride_ind, (IPBValue)(object)ls_include_sat, (IPBValue)(object)ls_include_sun,
                (IPBValue)(object)ls_include_hols, (IPBValue)(object)ls_include_shols, (IPBValue)(object)ls_cal_code,
                (IPBValue)(object)ls_weekend_ind, (IPBValue)(object)li_normal_response, (IPBValue)(object)li_normal_hours,
                (IPBValue)(object)li_normal_mins };
            lv_info = new DBOutputVarInfo[10];
            for (int li_idx = 0; li_idx < lv_info.Length; li_idx++) {
                lv_info[li_idx] = new DBOutputVarInfo(false);
            }
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] {
                    "select oride_ind,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,   normal_response,normal_hours,normal_mins     from sr_request_fncts    where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    " " }, new IPBValue[] { (IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code }), lv_info),
                new IPBValue[] { (IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code },
                lv_out,
                new PBDataType[] {
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.Int },
                c__traveller.GetCurrentApplication().sqlca);
            ls_oride_ind = (PBString)(object)lv_out[0];
            ls_include_sat = (PBString)(object)lv_out[1];
            ls_include_sun = (PBString)(object)lv_out[2];
            ls_include_hols = (PBString)(object)lv_out[3];
            ls_include_shols = (PBString)(object)lv_out[4];
            ls_cal_code = (PBString)(object)lv_out[5];
            ls_weekend_ind = (PBString)(object)lv_out[6];
            li_normal_response = (PBInt)(object)lv_out[7];
            li_normal_hours = (PBInt)(object)lv_out[8];
            li_normal_mins = (PBInt)(object)lv_out[9];
        }

        // With "N", the type-level row from sr_request_types supplies the calendar and normal
        // response values, replacing any function-level values read above. If the request had no
        // function code, this choice rests on the caller's a_oride_ind.
        if ((bool)(ls_oride_ind == new PBString("N"))) {
            lv_out = new IPBValue[] {
                (IPBValue)(object)ls_include_sat, (IPBValue)(object)ls_include_sun, (IPBValue)(object)ls_include_hols,
                (IPBValue)(object)ls_include_shols, (IPBValue)(object)ls_cal_code, (IPBValue)(object)ls_weekend_ind,
                (IPBValue)(object)li_normal_response, (IPBValue)(object)li_normal_hours, (IPBValue)(object)li_normal_mins };
            lv_info = new DBOutputVarInfo[9];
            for (int li_idx = 0; li_idx < lv_info.Length; li_idx++) {
                lv_info[li_idx] = new DBOutputVarInfo(false);
            }
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] {
                    "select include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,   normal_response,normal_hours,normal_mins     from sr_request_types    where service_code = ",
                    "    and request_code = ",
                    " " }, new IPBValue[] { (IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code }), lv_info),
                new IPBValue[] { (IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code },
                lv_out,
                new PBDataType[] {
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.Int },
                c__traveller.GetCurrentApplication().sqlca);
            ls_include_sat = (PBString)(object)lv_out[0];
            ls_include_sun = (PBString)(object)lv_out[1];
            ls_include_hols = (PBString)(object)lv_out[2];
            ls_include_shols = (PBString)(object)lv_out[3];
            ls_cal_code = (PBString)(object)lv_out[4];
            ls_weekend_ind = (PBString)(object)lv_out[5];
            li_normal_response = (PBInt)(object)lv_out[6];
            li_normal_hours = (PBInt)(object)lv_out[7];
            li_normal_mins = (PBInt)(object)lv_out[8];
            // Blanking the code makes the profile cursor below match profile rows whose
            // function_code is empty, not rows for the request's own function.
            ls_function_code = new PBString("");
        }

        // Joins the profile positions for these codes to the request's assignments by position_no.
        // The four bound values fill the gaps between the text pieces in order: service, request,
        // function, request id.
        u_cr = new DBCursor("__DBVARPrefix_c7", new string[] {
                "   select outcome_date,outcome_time,a.finalised_ind,a.in_time_ind,   a.escalated_ind,a.taken_hrs,a.over_hrs,a.under_hrs,rp.skip_time_taken,   rp.response_days,rp.response_hrs,rp.response_mins    from sr_req_profile rp,sr_assigned_to a,sr_requests r    where rp.service_code = ",
                "    and rp.request_code = ",
                "    and rp.function_code = ",
                "    and rp.position_no = a.position_no    and a.request_id = r.request_id    and r.request_id = ",
                " " },
            new IPBValue[] { (IPBValue)(object)ls_service_code, (IPBValue)(object)ls_request_code, (IPBValue)(object)ls_function_code, (IPBValue)(object)ll_req_id },
            c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, u_cr);
        // Starting at zero lets the loop run. Any non-zero SQLCode from a fetch ends it, whether
        // 100 at the end of the rows or a negative code on an error.
        ll_sqlcode = (PBLong)new PBInt(0);
        li_tot_taken = new PBInt(0);
        li_tot_over = new PBInt(0);
        li_tot_under = new PBInt(0);
        // The flags start as final, in time and not escalated. A row can clear final and in time,
        // or set escalation, but nothing in the loop sets them back.
        ls_final_ind = ls_yes;
        ls_in_time_ind = ls_yes;
        ls_escalate_ind = ls_no;

        while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
            lv_out = new IPBValue[] {
                (IPBValue)(object)ldt_outcome_date, (IPBValue)(object)ldt_outcome_time, (IPBValue)(object)ls_finalised_ind,
                (IPBValue)(object)ls_row_in_time_ind, (IPBValue)(object)ls_escalated_ind, (IPBValue)(object)li_taken_hrs,
                (IPBValue)(object)li_over_hrs, (IPBValue)(object)li_under_hrs, (IPBValue)(object)ls_skip_time_taken,
                (IPBValue)(object)li_response_days, (IPBValue)(object)li_response_hrs, (IPBValue)(object)li_response_mins };
            lv_info = new DBOutputVarInfo[12];
            for (int li_idx = 0; li_idx < lv_info.Length; li_idx++) {
                lv_info[li_idx] = new DBOutputVarInfo(false);
            }
            // The type list must match the twelve cursor columns in order, as must the lv_out
            // array built above.
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, u_cr,
                new DBStatement(lv_info, DBFetchDirection.Next),
                new PBDataType[] {
                    PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.Int },
                lv_out);
            ldt_outcome_date = (PBDateTime)(object)lv_out[0];
            ldt_outcome_time = (PBDateTime)(object)lv_out[1];
            ls_finalised_ind = (PBString)(object)lv_out[2];
            ls_row_in_time_ind = (PBString)(object)lv_out[3];
            ls_escalated_ind = (PBString)(object)lv_out[4];
            li_taken_hrs = (PBInt)(object)lv_out[5];
            li_over_hrs = (PBInt)(object)lv_out[6];
            li_under_hrs = (PBInt)(object)lv_out[7];
            ls_skip_time_taken = (PBString)(object)lv_out[8];
            li_response_days = (PBInt)(object)lv_out[9];
            li_response_hrs = (PBInt)(object)lv_out[10];
            li_response_mins = (PBInt)(object)lv_out[11];
            // SQLCode is read straight after the fetch, and the loop leaves before a failed
            // fetch's values can reach the totals.
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

            if ((bool)(ll_sqlcode != (PBLong)new PBInt(0))) {
                break;
            }
            if ((bool)(ls_finalised_ind == ls_yes & (ls_skip_time_taken == new PBString("I") | ls_skip_time_taken == new PBString("R")))) {
                if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_final_first)) {
                    ldt_final_first = ldt_outcome_date;
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_final_last)) {
                    ldt_final_last = ldt_outcome_time;
                }
                // Keeps the latest outcome. A later outcome_date replaces both values, while an
                // equal date only moves the time forward. Example: holding day 2 at 09:00, a row
                // for day 2 at 14:00 moves the time to 14:00, and a row for day 3 replaces both.
                if (!(bool)(ldt_final_first > ldt_outcome_date)) {
                    if ((bool)(ldt_final_first < ldt_outcome_date)) {
                        ldt_final_first = ldt_outcome_date;
                        ldt_final_last = ldt_outcome_time;
                    } else if (!(bool)(ldt_final_last > ldt_outcome_time)) {
                        ldt_final_last = ldt_outcome_time;
                    }
                }
                // A single counted row that is not in time turns the running in-time flag to N,
                // and a single escalated row sets escalation.
                if (!(bool)(ls_row_in_time_ind == ls_yes)) {
                    ls_in_time_ind = ls_no;
                }
                if ((bool)(ls_escalated_ind == ls_yes)) {
                    ls_escalate_ind = ls_yes;
                }
                // Null hour columns become zero, so one row with a null value cannot turn the
                // running sums null.
                if ((bool)PBSystemFunctions.IsNull((PBAny)li_taken_hrs)) {
                    li_taken_hrs = new PBInt(0);
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_hrs)) {
                    li_over_hrs = new PBInt(0);
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)li_under_hrs)) {
                    li_under_hrs = new PBInt(0);
                }
                if ((bool)(ls_skip_time_taken == new PBString("I") | ls_skip_time_taken == new PBString("R"))) {
                    li_taken_total += li_taken_hrs;
                    // Only R rows add response time, and it is kept in minutes: the minutes, plus
                    // hours times 60, plus days converted through the working hours of the
                    // outcome's weekday. Example: 30 minutes, 2 hours and 1 day on a weekday with
                    // 8 hours give 30 + 120 + 480 = 630.
                    if ((bool)(ls_skip_time_taken == new PBString("R"))) {
                        if ((bool)(li_response_mins != new PBInt(0))) {
                            li_resp_mins += li_response_mins;
                        }
                        if ((bool)(li_response_hrs != new PBInt(0))) {
                            li_resp_mins += (PBInt)((PBLong)li_response_hrs * (PBLong)new PBInt(60));
                        }
                        if ((bool)(li_response_days != new PBInt(0))) {
                            // DayNumber returns 1 for Sunday through 7 for Saturday, which indexes
                            // ii_hrs_a_day. The weekday is taken from the outcome_time column, not
                            // from outcome_date.
                            li_day_no = PBSystemFunctions.DayNumber(PBSystemFunctions.Date((PBAny)ldt_outcome_time));
                            if ((bool)(li_day_no != new PBInt(0))) {
                                li_day_hrs = (PBInt)((PBArray)ii_hrs_a_day)[(PBLong)li_day_no];
                                li_resp_days = (PBInt)((PBLong)li_response_days * (PBLong)li_day_hrs);
                                li_resp_mins += (PBInt)((PBLong)li_resp_days * (PBLong)new PBInt(60));
                            }
                        }
                    }
                }
                // li_taken_total is the running sum of taken_hrs over the counted rows. Over and
                // under hours are summed separately into their own totals.
                li_tot_taken = li_taken_total;
                li_tot_over = (PBInt)((PBLong)li_tot_over + (PBLong)li_over_hrs);
                li_tot_under = (PBInt)((PBLong)li_tot_under + (PBLong)li_under_hrs);
            } else {
                ls_final_ind = ls_no;
            }
        }
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, u_cr);

        // li_taken_total is divided by 60, so it is handled as minutes. The hours are split into
        // whole weeks of il_wk_hrs and leftover hours, and each week becomes il_days_per_week
        // days. Example: 4800 gives 80 hours; with 40 hours a week that is 2 weeks and 0 hours
        // left, and with 5 days a week it is 10 days. With no taken time, the booked time stands
        // as ldt_done.
        if ((bool)((PBLong)li_taken_total > (PBLong)new PBInt(0))) {
            li_taken_hours = (PBInt)((PBDouble)li_taken_total / (PBDouble)new PBInt(60));
            ll_weeks = (PBLong)((PBDouble)li_taken_hours / (PBDouble)il_wk_hrs);
            ll_week_hrs = ll_weeks * il_wk_hrs;
            ll_rem_hrs = (PBLong)li_taken_hours - ll_week_hrs;
            ll_days = ll_weeks * il_days_per_week;
            ldt_done = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_request_time, (PBInt)ll_days, (PBInt)ll_rem_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
        } else {
            ldt_done = ldt_date_resp;
        }
        // Extra response minutes go through the same week split, and the normal response days and
        // hours are added on top. The deadline is only ever moved later. Example: 600 minutes is
        // 10 hours, which is less than one 40-hour week, so the call gets normal_response days and
        // 10 + normal_hours hours.
        if ((bool)(li_resp_mins != new PBInt(0))) {
            li_resp_hrs = (PBInt)((PBDouble)li_resp_mins / (PBDouble)new PBInt(60));
            ll_weeks = (PBLong)new PBInt(0);
            ll_week_hrs = (PBLong)new PBInt(0);
            ll_rem_hrs = (PBLong)new PBInt(0);
            ll_weeks = (PBLong)((PBDouble)li_resp_hrs / (PBDouble)il_wk_hrs);
            ll_week_hrs = ll_weeks * il_wk_hrs;
            ll_rem_hrs = (PBLong)li_resp_hrs - ll_week_hrs;
            ll_days = ll_weeks * il_days_per_week;
            ll_days += (PBLong)li_normal_response;
            ll_rem_hrs += (PBLong)li_normal_hours;
            ldt_time_resp = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_request_time, (PBInt)ll_days, (PBInt)ll_rem_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
            if ((bool)(ldt_time_resp >= ldt_date_resp)) {
                ldt_date_resp = ldt_time_resp;
            }
        }
        // The returned in-time indicator comes only from these comparisons and replaces the flag
        // built in the loop. It is Y only when the deadline is no earlier than both ldt_done and
        // the latest finalised outcome time. In that case over hours reset to zero and the
        // response minutes are added to the under total.
        if ((bool)(ldt_date_resp >= ldt_done)) {
            if ((bool)(ldt_date_resp >= ldt_final_last)) {
                ls_in_time_ind = new PBString("Y");
                li_tot_over = new PBInt(0);
                li_tot_under += li_resp_mins;
            } else {
                ls_in_time_ind = new PBString("N");
            }
        } else {
            ls_in_time_ind = new PBString("N");
        }
        if ((bool)(ls_final_ind == new PBString("N"))) {
            ldt_final_first = PBSystemFunctions.DateTime(ld_today, PBSystemFunctions.Time(new PBString("00:00:00")));
            ldt_final_last = ldt_date_start;
        }
        // s_fin_date is the deadline's date at midnight, while s_fin_time carries the full
        // deadline including its time.
        lst_return.s_final = ls_final_ind;
        lst_return.s_in_time = ls_in_time_ind;
        lst_return.s_escalate = ls_escalate_ind;
        lst_return.s_taken_hrs = (PBLong)li_tot_taken;
        lst_return.s_over_hrs = (PBLong)li_tot_over;
        lst_return.s_under_hrs = (PBLong)li_tot_under;
        lst_return.s_fin_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)ldt_date_resp), PBSystemFunctions.Time(new PBString("00:00:00")));
        lst_return.s_fin_time = ldt_date_resp;
        return lst_return;
    }
}
