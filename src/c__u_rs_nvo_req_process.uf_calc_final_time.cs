/*
 * Computes working-time figures for a service request. uf_load_day_work reads each weekday's
 * working window from sr_special_dates and fills instance arrays of start times, end times,
 * seconds and hours, plus weekly totals. uf_calc_first_day_time and uf_calc_last_day_time take
 * idt_assign and idt_ocome, clip them to the window for their weekday, and write the seconds
 * worked into il_day_tot. Because those two read the arrays filled by uf_load_day_work, it must
 * run first. uf_calc_final_time works on its own: it sums hours and flags across every assignment
 * row of one request and returns them in a c__st_rs_taken structure.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    /// <summary>
    /// Walks every sr_assigned_to row for the request through a cursor and folds them into one
    /// result structure, leaving the id in the instance field il_req_id.
    /// </summary>
    [PBFunction("uf_calc_final_time", PBModifier.None, PBFunctionType.Subroutine)]
    public virtual c__st_rs_taken uf_calc_final_time(PBLong a_req_id)
    {
        PBLong SQLCode = PBLong.DefaultValue;
        PBLong li_taken_hrs = PBLong.DefaultValue;
        PBLong li_over_hrs = PBLong.DefaultValue;
        PBLong li_wk_hrs = PBLong.DefaultValue;
        PBLong total_taken_hrs = PBLong.DefaultValue;
        PBLong total_over_hrs = PBLong.DefaultValue;
        PBLong total_under_hrs = PBLong.DefaultValue;
        PBString s_in_time = PBString.DefaultValue;
        PBString s_escalate = PBString.DefaultValue;
        PBString ls_in_time = PBString.DefaultValue;
        PBString ls_escalate = PBString.DefaultValue;
        PBString ls_skip_time_taken = PBString.DefaultValue;
        c__st_rs_taken lst_hrs;
        lst_hrs = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
        DBCursor c9_cur = null;
        // The cursor below binds il_req_id rather than the argument, so this assignment has to
        // come before the cursor is built.
        il_req_id = a_req_id;
        s_in_time = new PBString("Y");
        s_escalate = new PBString("N");
        {
            string[] temp0 = {"   select in_time_ind,escalated_ind,taken_hrs,over_hrs,under_hrs,skip_time_taken" + 
                                            "   from sr_assigned_to" + 
                                            "   where request_id = ", 
                                            " "};
            // The two text pieces sit around the single bound value, so the statement reads "...
            // where request_id = <id> ".
            c9_cur = new DBCursor("__DBVARPrefix_c9", temp0, new IPBValue[] {il_req_id}, c__traveller.GetCurrentApplication().sqlca);
        }
        {
            PBSQL.Open(PBSession.CurrentSession.rtthis, c9_cur);
        }
        // Starting at zero makes the loop do its first fetch. After that it runs only while sqlca
        // reports success, so both the end of rows and a database error stop it, and the totals
        // gathered so far are returned.
        SQLCode = (PBLong)(new PBInt(0));
        li_taken_hrs = (PBLong)(new PBInt(0));
        li_over_hrs = (PBLong)(new PBInt(0));
        li_wk_hrs = (PBLong)(new PBInt(0));
        while (SQLCode == new PBInt(0))
        {
            {
                IPBValue[] temp1 = new IPBValue[] {ls_in_time, ls_escalate, li_taken_hrs, li_over_hrs, li_wk_hrs, ls_skip_time_taken};
                DBStatement temp2 = new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)
                                            , new DBOutputVarInfo(false)
                                            , new DBOutputVarInfo(false)
                                            , new DBOutputVarInfo(false)
                                            , new DBOutputVarInfo(false)
                                            , new DBOutputVarInfo(false)}, DBFetchDirection.Next);
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c9_cur, temp2, new PBDataType[] {PBDataType.String
                                            , PBDataType.String
                                            , PBDataType.Long
                                            , PBDataType.Long
                                            , PBDataType.Long
                                            , PBDataType.String}, temp1);
                ls_in_time = (PBString)temp1[0];
                ls_escalate = (PBString)temp1[1];
                li_taken_hrs = (PBLong)temp1[2];
                li_over_hrs = (PBLong)temp1[3];
                li_wk_hrs = (PBLong)temp1[4];
                ls_skip_time_taken = (PBString)temp1[5];
            }
            // The status is read straight after the fetch, because the next statement run on sqlca
            // would replace it.
            SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (SQLCode == new PBInt(0))
            {
                // Across all assignments, the last row with a non-empty value wins until a row has
                // "N", which then stays; if no row has one, the default "Y" set above stays.
                if (!PBSystemFunctions.IsNull(ls_in_time) && !(ls_in_time == new PBString("") || s_in_time == new PBString("N"))
                        )
                {
                    s_in_time = ls_in_time;
                }
                // Here rows with "N" are skipped and the default is "N", so any flagged assignment
                // marks the whole request as escalated.
                if (!PBSystemFunctions.IsNull(ls_escalate) && !(ls_escalate == new PBString("") || ls_escalate == new PBString("N"))
                        )
                {
                    s_escalate = ls_escalate;
                }
                // A null or empty skip flag counts as "N", so a row's hours are left out only when
                // it holds some other value. For example, rows (4 taken, skip null) and (3 taken,
                // skip "Y") give 4 taken hours.
                if (PBSystemFunctions.IsNull(ls_skip_time_taken) || ls_skip_time_taken == new PBString("") || ls_skip_time_taken == new PBString("N"))
                {
                    ls_skip_time_taken = new PBString("N");
                }
                if (ls_skip_time_taken == new PBString("N"))
                {
                    total_taken_hrs += li_taken_hrs;
                    total_over_hrs += li_over_hrs;
                    total_under_hrs += li_wk_hrs;
                }
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, c9_cur);
        // The structure receives the taken and under totals and the two flags.
        lst_hrs.s_taken_hrs = total_taken_hrs;
        lst_hrs.s_under_hrs = total_under_hrs;
        lst_hrs.s_in_time = s_in_time;
        lst_hrs.s_escalate = s_escalate;
        return lst_hrs;
    }
    
    /// <summary>
    /// Builds the weekly working calendar from one sr_special_dates row per weekday name, counting
    /// how many weekdays have a row.
    /// </summary>
    [PBFunction("uf_load_day_work", PBModifier.None, PBFunctionType.Subroutine)]
    public virtual void uf_load_day_work()
    {
        PBLong i = PBLong.DefaultValue;
        PBLong SQLCode = PBLong.DefaultValue;
        PBLong ll_hours2 = PBLong.DefaultValue;
        PBLong ll_hours = PBLong.DefaultValue;
        PBLong ll_time_interval = PBLong.DefaultValue;
        PBLong ll_hold_sec = PBLong.DefaultValue;
        PBLong hh = PBLong.DefaultValue;
        PBLong mm = PBLong.DefaultValue;
        PBLong ss = PBLong.DefaultValue;
        PBString ls_dayname = PBString.DefaultValue;
        PBTime lt_time = PBTime.DefaultValue;
        PBDateTime ldt_fromdate = PBDateTime.DefaultValue;
        PBDateTime ldt_todate = PBDateTime.DefaultValue;
        PBLong a_day_tot = PBLong.DefaultValue;
        PBLong a_hrs_a_day = PBLong.DefaultValue;
        PBLong a_tot_a_day = PBLong.DefaultValue;
        // Initialize Group Variable il_days_per_week 
        {
            // Reset so that the count reflects only the days found in this run.
            il_days_per_week = (PBLong)(new PBInt(0));
        }
        // Slots follow DayNumber, where 1 is Sunday, so these arrays are indexed the same way the
        // first-day and last-day methods index them.
        istr_day_desc[new PBInt(1)] = new PBString("Sunday");
        istr_day_desc[new PBInt(2)] = new PBString("Monday");
        istr_day_desc[new PBInt(3)] = new PBString("Tuesday");
        istr_day_desc[new PBInt(4)] = new PBString("Wednesday");
        istr_day_desc[new PBInt(5)] = new PBString("Thursday");
        istr_day_desc[new PBInt(6)] = new PBString("Friday");
        istr_day_desc[new PBInt(7)] = new PBString("Saturday");
        i = (PBLong)(new PBInt(0));
        i = (PBLong)(new PBInt(1));
        while (i <= new PBInt(7))
        {
            ls_dayname = (PBString)(istr_day_desc[i]);
            {
                string[] temp0 = {"select from_time,to_time" + 
                                                    "     from sr_special_dates" + 
                                                    "    where special_name = ", 
                                                    " "};
                IPBValue[] temp1 = new IPBValue[] {ldt_fromdate, ldt_todate};
                DBStatement temp2 = new DBStatement(new DBStatement(temp0, new IPBValue[] {ls_dayname}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)
                                                    , new DBOutputVarInfo(false)});
                // Each weekday name is looked up as a special_name. A missing row leaves SQLCode
                // nonzero, and the day is treated as having no working time.
                PBSQL.Select(PBSession.CurrentSession.rtthis, temp2, new IPBValue[] {ls_dayname}, temp1, new PBDataType[] {PBDataType.DateTime
                                                    , PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
                ldt_fromdate = (PBDateTime)temp1[0];
                ldt_todate = (PBDateTime)temp1[1];
            }
            SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (SQLCode == new PBInt(0))
            {
                lt_time = PBSystemFunctions.Time(ldt_fromdate);
                it_ftime[i] = lt_time;
                hh = (PBLong)(PBSystemFunctions.Hour(lt_time));
                mm = (PBLong)(PBSystemFunctions.Minute(lt_time));
                ss = (PBLong)(PBSystemFunctions.Second(lt_time));
                // Seconds since midnight, e.g. 08:30:15 gives 8*3600 + 30*60 + 15 = 30615.
                ll_hours = (hh * new PBInt(3600) + mm * new PBInt(60) + ss);
                lt_time = PBSystemFunctions.Time(ldt_todate);
                it_ttime[i] = lt_time;
                hh = (PBLong)(PBSystemFunctions.Hour(lt_time));
                mm = (PBLong)(PBSystemFunctions.Minute(lt_time));
                ss = (PBLong)(PBSystemFunctions.Second(lt_time));
                ll_hours2 = (hh * new PBInt(3600) + mm * new PBInt(60) + ss);
                // For 08:00 to 17:00 this is 61200 - 28800 = 32400 seconds. A to-time earlier than
                // the from-time gives a negative value.
                ll_time_interval = (ll_hours2 - ll_hours);
                il_dwork_secs[i] = ll_time_interval;
                ll_hold_sec = PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time(ldt_fromdate), PBSystemFunctions.Time(ldt_todate));
                a_day_tot += ll_hold_sec;
                il_days_per_week++;
                // Seconds are turned into minutes, then hours: 32400 s gives 540 min and then 9 h,
                // stored at the weekday slot of ii_hrs_a_day, which Extend grows to hold index i.
                a_tot_a_day = (PBLong)((PBDouble)(ll_hold_sec)
                                    / (PBDouble)(new PBInt(60)));
                a_hrs_a_day = (PBLong)((PBDouble)(a_tot_a_day)
                                    / (PBDouble)(new PBInt(60)));
                ii_hrs_a_day[ii_hrs_a_day.Extend((int)i)] = (PBInt)a_hrs_a_day;
            }
            else
            {
                // Days with no row get midnight for both bounds and zero seconds and hours, so
                // clipping against them later yields no time.
                it_ttime[i] = PBSystemFunctions.Time(new PBString("00:00:00"));
                it_ftime[i] = PBSystemFunctions.Time(new PBString("00:00:00"));
                il_dwork_secs[i] = (PBLong)(new PBInt(0));
                ii_hrs_a_day[ii_hrs_a_day.Extend((int)i)] = new PBInt(0);
            }
            i += new PBInt(1);
        }
        // Weekly totals are written only when some working time was found; otherwise il_wk_mins
        // and il_wk_hrs keep their earlier values. Five 9-hour days give 162000 s, then 2700 min,
        // then 45 h.
        if (!PBSystemFunctions.IsNull(a_day_tot) && !(a_day_tot == new PBInt(0)))
        {
            a_tot_a_day = (PBLong)((PBDouble)(a_day_tot)
                                / (PBDouble)(new PBInt(60)));
            a_hrs_a_day = (PBLong)((PBDouble)(a_tot_a_day)
                                / (PBDouble)(new PBInt(60)));
            il_wk_mins = a_tot_a_day;
            il_wk_hrs = a_hrs_a_day;
        }
    }
    
    /// <summary>
    /// Computes the seconds worked on the weekday of the assignment date, from the assignment time
    /// to the outcome or to that day's end of work.
    /// </summary>
    [PBFunction("uf_calc_first_day_time", PBModifier.None, PBFunctionType.Subroutine)]
    
    public virtual void uf_calc_first_day_time()
    {
        PBLong li_run_time = PBLong.DefaultValue;
        PBInt li_day_int = PBInt.DefaultValue;
        PBDate ld_a_date = PBDate.DefaultValue;
        PBDate ld_c_date = PBDate.DefaultValue;
        PBTime lt_a_time = PBTime.DefaultValue;
        PBTime lt_c_time = PBTime.DefaultValue;
        PBTime lt_process_frm_time = PBTime.DefaultValue;
        PBTime lt_process_to_time = PBTime.DefaultValue;
        ld_a_date = PBSystemFunctions.Date(idt_assign);
        lt_a_time = PBSystemFunctions.Time(idt_assign);
        ld_c_date = PBSystemFunctions.Date(idt_ocome);
        lt_c_time = PBSystemFunctions.Time(idt_ocome);
        li_day_int = PBSystemFunctions.DayNumber(ld_a_date);
        // DayNumber gives null when the assignment date is null, and in that case nothing is
        // written.
        if (PBSystemFunctions.IsNull(li_day_int))
        {
            return;
        }
        lt_process_frm_time = lt_a_time;
        // When the outcome falls on the same date, the window ends at the outcome time; otherwise
        // it ends at that weekday's end of work.
        if (ld_a_date == ld_c_date)
        {
            lt_process_to_time = lt_c_time;
        }
        else
        {
            lt_process_to_time = (PBTime)(it_ttime[li_day_int]);
        }
        // The window is clipped to that weekday's working hours on both sides.
        if (lt_process_frm_time < (PBTime)(it_ftime[li_day_int]))
        {
            lt_process_frm_time = (PBTime)(it_ftime[li_day_int]);
        }
        if (lt_process_to_time > (PBTime)(it_ttime[li_day_int]))
        {
            lt_process_to_time = (PBTime)(it_ttime[li_day_int]);
        }
        li_run_time = PBSystemFunctions.SecondsAfter(lt_process_frm_time, lt_process_to_time);
        // A start after the end, such as an assignment at 18:00 with work ending at 17:00, gives a
        // negative span, which is stored as zero. With work 08:00–17:00, an assignment at 13:00
        // and an outcome on a later date, the result is 14400 seconds.
        if (li_run_time < (PBLong)(new PBInt(0)))
        {
            li_run_time = (PBLong)(new PBInt(0));
        }
        // The slot is per weekday, so a later call for the same weekday replaces the value.
        il_day_tot[li_day_int] = li_run_time;
        return;
    }
    /// <summary>
    /// Computes the seconds worked on the weekday of the outcome date, from that day's start of
    /// work to the outcome time.
    /// </summary>
    [PBFunction("uf_calc_last_day_time", PBModifier.None, PBFunctionType.Subroutine)]
    
    public virtual void uf_calc_last_day_time()
    {
        PBLong li_run_time = PBLong.DefaultValue;
        PBInt li_day_int = PBInt.DefaultValue;
        PBDate ld_a_date = PBDate.DefaultValue;
        PBDate ld_c_date = PBDate.DefaultValue;
        PBTime lt_a_time = PBTime.DefaultValue;
        PBTime lt_c_time = PBTime.DefaultValue;
        PBTime lt_process_frm_time = PBTime.DefaultValue;
        PBTime lt_process_to_time = PBTime.DefaultValue;
        ld_a_date = PBSystemFunctions.Date(idt_assign);
        lt_a_time = PBSystemFunctions.Time(idt_assign);
        ld_c_date = PBSystemFunctions.Date(idt_ocome);
        lt_c_time = PBSystemFunctions.Time(idt_ocome);
        li_day_int = PBSystemFunctions.DayNumber(ld_c_date);
        if (PBSystemFunctions.IsNull(li_day_int))
        {
            return;
        }
        lt_process_frm_time = (PBTime)(it_ftime[li_day_int]);
        lt_process_to_time = lt_c_time;
        // Same-date cases are left to uf_calc_first_day_time. Nothing is written here for them,
        // and the il_day_tot slot keeps its value.
        if (ld_a_date == ld_c_date)
        {
            return;
        }
        if (lt_process_frm_time < (PBTime)(it_ftime[li_day_int]))
        {
            lt_process_frm_time = (PBTime)(it_ftime[li_day_int]);
        }
        // The outcome time is capped at that weekday's end of work.
        if (lt_process_to_time > (PBTime)(it_ttime[li_day_int]))
        {
            lt_process_to_time = (PBTime)(it_ttime[li_day_int]);
        }
        // With work 08:00–17:00, an outcome at 10:15 gives 8100 seconds, while an outcome at 07:00
        // gives a negative span that is stored as zero.
        li_run_time = PBSystemFunctions.SecondsAfter(lt_process_frm_time, lt_process_to_time);
        if (li_run_time < (PBLong)(new PBInt(0)))
        {
            li_run_time = (PBLong)(new PBInt(0));
        }
        il_day_tot[li_day_int] = li_run_time;
        return;
    }
}
