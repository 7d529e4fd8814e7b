/*
 * Measures elapsed working time for a service request, or for one action assigned under it, in
 * days, hours and minutes. The result goes into the instance fields il_taken_days, il_taken_hrs
 * and il_taken_mins. of_set_time_taken reads the record's time stamps and flags through the
 * application's sqlca and picks a start and end time from the type argument. Where no time
 * applies, it zeroes all three fields and returns early. Otherwise it counts working days by
 * querying sr_special_dates for each date and reading per-weekday end times from it_ttime. It then
 * derives hours and minutes from it_ftime, it_ttime and ii_hrs_a_day, all indexed by DayNumber, so
 * those arrays must hold an entry for each day number reached.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_merit_view : PBNonVisualObject {
    [PBFunctionAttribute("of_set_time_taken", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_set_time_taken(PBLong a_req_id, PBLong a_act_id, PBString a_type) {
        PBLong ll_secs = PBLong.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBDateTime ldt_start = PBDateTime.DefaultValue;
        PBDateTime ldt_booked = PBDateTime.DefaultValue;
        PBDateTime ldt_status = PBDateTime.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_in_time = PBString.DefaultValue;
        PBLong ll_taken_hrs = PBLong.DefaultValue;
        PBLong ll_day = PBLong.DefaultValue;
        PBLong ll_special_count = PBLong.DefaultValue;
        PBLong ll_days = PBLong.DefaultValue;
        PBLong ll_total_secs = PBLong.DefaultValue;
        PBLong ll_rem_secs = PBLong.DefaultValue;
        PBLong ll_hours = PBLong.DefaultValue;
        PBLong ll_end_secs = PBLong.DefaultValue;
        PBLong ll_mins = PBLong.DefaultValue;
        PBInt li_days = PBInt.DefaultValue;
        PBInt li_day_no = PBInt.DefaultValue;
        PBInt li_work_days = PBInt.DefaultValue;
        PBInt li_hrs_a_day = PBInt.DefaultValue;
        PBInt li_hrs = PBInt.DefaultValue;
        PBInt li_hours = PBInt.DefaultValue;
        PBInt li_mins = PBInt.DefaultValue;
        PBDateTime ldt_from = PBDateTime.DefaultValue;
        PBDateTime ldt_to = PBDateTime.DefaultValue;
        PBDateTime ldt_current = PBDateTime.DefaultValue;
        PBDateTime ldt_check = PBDateTime.DefaultValue;
        PBDate ld_current = PBDate.DefaultValue;
        PBTime lt_from = PBTime.DefaultValue;
        PBTime lt_day_start = PBTime.DefaultValue;
        PBTime lt_day_end = PBTime.DefaultValue;
        PBTime lt_to = PBTime.DefaultValue;
        string[] ls_sql;
        IPBValue lv_key;
        IPBValue[] lv_outputs;
        DBOutputVarInfo[] lv_info;
        PBDataType[] lv_types;
        IntPtr lp_rt;

        // An action id of 0 reads the request row itself. Any other value reads the action's row
        // in sr_assigned_to joined to its request. Both queries return the same nine columns in
        // the same order and feed the same output array.
        if ((bool)(a_act_id == (PBLong)new PBInt(0))) {
            ls_sql = new string[] {
                "select request_time,booked_time,status_time,service_code,request_code,function_code,finalised_ind,taken_hrs,in_time_ind     from sr_requests    where request_id = ",
                " "
            };
            lv_key = (IPBValue)(object)a_req_id;
        } else {
            ls_sql = new string[] {
                "select assign_time,sr_assigned_to.booked_time,outcome_time,service_code,request_code,function_code,sr_assigned_to.finalised_ind,sr_assigned_to.taken_hrs,sr_assigned_to.in_time_ind     from sr_assigned_to,sr_requests    where sr_assigned_to.request_id = sr_requests.request_id    and action_id = ",
                " "
            };
            lv_key = (IPBValue)(object)a_act_id;
        }

        // The positions here must match the select list and lv_types below: 0 to 2 are the three
        // time stamps, 6 the finalised flag and 8 the in-time flag.
        lv_outputs = new IPBValue[] {
            (IPBValue)(object)ldt_start,
            (IPBValue)(object)ldt_booked,
            (IPBValue)(object)ldt_status,
            (IPBValue)(object)ls_service_code,
            (IPBValue)(object)ls_request_code,
            (IPBValue)(object)ls_function_code,
            (IPBValue)(object)ls_finalised,
            (IPBValue)(object)ll_taken_hrs,
            (IPBValue)(object)ls_in_time
        };
        lv_info = new DBOutputVarInfo[lv_outputs.Length];
        for (int li_col = 0; li_col < lv_info.Length; li_col++) {
            lv_info[li_col] = new DBOutputVarInfo(false);
        }
        lv_types = new PBDataType[] {
            PBDataType.DateTime,
            PBDataType.DateTime,
            PBDataType.DateTime,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.Long,
            PBDataType.String
        };
        lp_rt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The key is bound after the first SQL fragment, so the where clause compares request_id
        // with a_req_id, or action_id with a_act_id.
        DBStatement lst_select = new DBStatement(new DBStatement(ls_sql, new IPBValue[] { lv_key }), lv_info);
        PBSQL.Select(lp_rt, lst_select, new IPBValue[] { lv_key }, lv_outputs, lv_types, c__traveller.GetCurrentApplication().sqlca);
        // Results are taken back out of lv_outputs by position, in the order of the select list.
        ldt_start = (PBDateTime)(object)lv_outputs[0];
        ldt_booked = (PBDateTime)(object)lv_outputs[1];
        ldt_status = (PBDateTime)(object)lv_outputs[2];
        ls_service_code = (PBString)(object)lv_outputs[3];
        ls_request_code = (PBString)(object)lv_outputs[4];
        ls_function_code = (PBString)(object)lv_outputs[5];
        ls_finalised = (PBString)(object)lv_outputs[6];
        ll_taken_hrs = (PBLong)(object)lv_outputs[7];
        ls_in_time = (PBString)(object)lv_outputs[8];

        // Drop the seconds from each time stamp
        ldt_start = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ldt_start, new PBString("dd-mm-yyyy"))), PBSystemFunctions.Time(PBSystemFunctions.String((PBAny)ldt_start, new PBString("hh:mm"))));
        ldt_booked = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ldt_booked, new PBString("dd-mm-yyyy"))), PBSystemFunctions.Time(PBSystemFunctions.String((PBAny)ldt_booked, new PBString("hh:mm"))));
        ldt_status = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ldt_status, new PBString("dd-mm-yyyy"))), PBSystemFunctions.Time(PBSystemFunctions.String((PBAny)ldt_status, new PBString("hh:mm"))));

        // "over" measures from the booked time, "under" from the status time, and any other value
        // from the request or assignment time.
        if ((bool)(a_type == new PBString("over"))) {
            ldt_from = ldt_booked;
        } else if ((bool)(a_type == new PBString("under"))) {
            ldt_from = ldt_status;
        } else {
            ldt_from = ldt_start;
        }

        // A finalised record ends at its status time. Under with in_time N, or over with in_time
        // Y, leaves nothing to measure, so all three fields are zeroed before returning. Under
        // with in_time Y runs from the status time to the booked time instead.
        if ((bool)(ls_finalised == new PBString("Y"))) {
            ldt_to = ldt_status;
            if ((bool)(a_type == new PBString("under") & ls_in_time == new PBString("N"))) {
                il_taken_days = (PBLong)new PBInt(0);
                il_taken_hrs = (PBLong)new PBInt(0);
                il_taken_mins = (PBLong)new PBInt(0);
                return;
            }
            if ((bool)(a_type == new PBString("under") & ls_in_time == new PBString("Y"))) {
                ldt_to = ldt_booked;
            }
            if ((bool)(a_type == new PBString("over") & ls_in_time == new PBString("Y"))) {
                il_taken_days = (PBLong)new PBInt(0);
                il_taken_hrs = (PBLong)new PBInt(0);
                il_taken_mins = (PBLong)new PBInt(0);
                return;
            }
        } else {
            // An open record is measured up to the current date and time. Over returns zeros while
            // the booked time is still ahead of now, and under returns zeros once now has passed
            // the booked time.
            ldt_to = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
            if ((bool)(a_type == new PBString("over"))) {
                if ((bool)(ldt_from > ldt_to)) {
                    il_taken_days = (PBLong)new PBInt(0);
                    il_taken_hrs = (PBLong)new PBInt(0);
                    il_taken_mins = (PBLong)new PBInt(0);
                    return;
                }
            } else if ((bool)(a_type == new PBString("under"))) {
                if ((bool)(ldt_to > ldt_booked)) {
                    il_taken_days = (PBLong)new PBInt(0);
                    il_taken_hrs = (PBLong)new PBInt(0);
                    il_taken_mins = (PBLong)new PBInt(0);
                    return;
                }
            }
        }

        // Count the working days between the two dates, skipping holidays and special dates
        li_days = (PBInt)PBSystemFunctions.DaysAfter(PBSystemFunctions.Date((PBAny)ldt_from), PBSystemFunctions.Date((PBAny)ldt_to));
        ldt_current = ldt_from;
        lt_to = PBSystemFunctions.Time((PBAny)ldt_to);
        ld_current = PBSystemFunctions.Date((PBAny)ldt_current);
        lt_from = PBSystemFunctions.Time((PBAny)ldt_from);
        // Runs DaysAfter times, checking one date per pass from the start date onward, so the end
        // date itself is never visited. When the end date is not after the start date, the loop
        // does not run.
        for (ll_day = (PBLong)new PBInt(1); (bool)(ll_day <= (PBLong)li_days); ll_day += (PBLong)1) {
            ldt_current = PBSystemFunctions.DateTime(ld_current, lt_from);
            li_day_no = PBSystemFunctions.DayNumber(ld_current);
            lt_day_end = (PBTime)(object)((PBArray)it_ttime)[(PBLong)li_day_no];
            // The lookup matches only rows whose special_date equals midnight of the current date.
            ldt_check = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)ldt_current), PBSystemFunctions.Time(new PBString("00:00:00")));

            lv_outputs = new IPBValue[] { (IPBValue)(object)ll_special_count };
            lv_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
            lv_types = new PBDataType[] { PBDataType.Long };
            ls_sql = new string[] {
                "select count (*)    from sr_special_dates    where special_date = ",
                "    and date_type in ('H','S')"
            };
            lp_rt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            lst_select = new DBStatement(new DBStatement(ls_sql, new IPBValue[] { (IPBValue)(object)ldt_check }), lv_info);
            PBSQL.Select(lp_rt, lst_select, new IPBValue[] { (IPBValue)(object)ldt_check }, lv_outputs, lv_types, c__traveller.GetCurrentApplication().sqlca);
            ll_special_count = (PBLong)(object)lv_outputs[0];

            // A date counts when it has no H or S special date and either the start time is no
            // later than that weekday's end time or that end time is not 00:00:00. So a weekday
            // whose end time is midnight counts only when the start time is itself 00:00.
            if ((bool)(lt_from <= lt_day_end & ll_special_count == (PBLong)new PBInt(0))) {
                li_work_days++;
            } else if ((bool)(lt_from > lt_day_end & lt_day_end != PBSystemFunctions.Time(new PBString("00:00:00")) & ll_special_count == (PBLong)new PBInt(0))) {
                li_work_days++;
            }
            ld_current = PBSystemFunctions.RelativeDate(PBSystemFunctions.Date((PBAny)ldt_current), new PBInt(1));
        }
        // An end time of day earlier than the start time of day means the last span is short of a
        // full day, so one is taken off. Example: Monday 10:00 to Wednesday 09:00, with Monday and
        // Tuesday counted, gives 2, then 1.
        if ((bool)(lt_to < lt_from)) {
            li_work_days--;
        }
        ll_days = (PBLong)li_work_days;

        // Work out the remaining hours and minutes from the working hours of the start day
        li_day_no = PBSystemFunctions.DayNumber(PBSystemFunctions.Date((PBAny)ldt_from));
        // Hours and minutes use the weekday tables of the start date only, even for the end time.
        // A null or zero day number gives 0 hours and 0 minutes.
        if (!(bool)(PBSystemFunctions.IsNull((PBAny)li_day_no) | li_day_no == new PBInt(0))) {
            lt_day_start = (PBTime)(object)((PBArray)it_ftime)[(PBLong)li_day_no];
            lt_day_end = (PBTime)(object)((PBArray)it_ttime)[(PBLong)li_day_no];
            li_hrs_a_day = (PBInt)(object)((PBArray)ii_hrs_a_day)[(PBLong)li_day_no];
            // Adds the seconds from the start time (or the day start, if that is later) to the day
            // end, to the seconds from the day start to the end time, when the end time is not
            // before the day start. Example: a 09:00 to 17:00 day, start 10:00, end 11:15 gives
            // 25200 + 8100 = 33300.
            if ((bool)(PBSystemFunctions.Time((PBAny)ldt_from) < lt_day_start)) {
                ll_secs = PBSystemFunctions.SecondsAfter(lt_day_start, lt_day_end);
            } else {
                ll_secs = PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time((PBAny)ldt_from), lt_day_end);
            }
            if ((bool)(PBSystemFunctions.Time((PBAny)ldt_to) >= lt_day_start)) {
                ll_end_secs = PBSystemFunctions.SecondsAfter(lt_day_start, PBSystemFunctions.Time((PBAny)ldt_to));
            }
            ll_secs += ll_end_secs;
            ll_total_secs = ll_secs;
            // When the span is zero or negative, li_hours and li_mins keep their initial values.
            if ((bool)(ll_secs > (PBLong)new PBInt(0))) {
                // Whole hours come from the seconds; if they reach the weekday's hours per day,
                // one day's worth is taken off. With 33300 seconds the hours are 9, and with 8
                // hours a day 1 hour remains.
                li_hrs = (PBInt)((PBDouble)ll_secs / (PBDouble)new PBInt(3600));
                if ((bool)((PBLong)li_hrs >= (PBLong)li_hrs_a_day)) {
                    li_hours = (PBInt)((PBLong)li_hrs - (PBLong)li_hrs_a_day);
                } else {
                    li_hours = li_hrs;
                }
                // The seconds left after the whole hours give the minutes: 33300 - 32400 = 900, so
                // 15 minutes and nothing over.
                ll_secs = ll_total_secs - (PBLong)li_hrs * (PBLong)new PBInt(3600);
                li_mins = (PBInt)((PBDouble)ll_secs / (PBDouble)new PBInt(60));
                ll_rem_secs = ll_secs - (PBLong)li_mins * (PBLong)new PBInt(60);
                // Leftover seconds round up differently: under adds a minute only for 60 or more
                // leftover seconds, any other type for any leftover above zero.
                if ((bool)(a_type == new PBString("under"))) {
                    if ((bool)(ll_rem_secs >= (PBLong)new PBInt(60))) {
                        li_mins++;
                    }
                } else {
                    if ((bool)(ll_rem_secs > (PBLong)new PBInt(0))) {
                        li_mins++;
                    }
                }
            }
        } else {
            li_hours = new PBInt(0);
            li_mins = new PBInt(0);
        }
        ll_hours = (PBLong)li_hours;
        ll_mins = (PBLong)li_mins;
        // The results reach callers only through these instance fields, since the method returns
        // nothing.
        il_taken_days = ll_days;
        il_taken_hrs = ll_hours;
        il_taken_mins = ll_mins;
    }
}
