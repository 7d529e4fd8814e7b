/*
 * Works out the time an activity has taken and provides the lookups that calculation relies on.
 * uf_calc_time_taken resets the per-weekday arrays and loads working-day and activity details. It
 * then finds the start and end, calls first-day, last-day and full-day helpers, and sums the seven
 * weekday totals into a rounded-up figure. Those helpers share object fields (il_act_id,
 * idt_assign, idt_ocome, il_day_tot, il_day_cnt, il_dwork_secs), so the load and find calls come
 * before the day calculations. The other methods count a weekday's occurrences in a date span,
 * read four Y/N inclusion flags with fallbacks, and fetch the next calendar date.
 */
using System;
using System.Data;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

    public partial class c__u_rs_nvo_act_process : PBNonVisualObject
    {
        #region  User-Defined Functions
        [PBFunctionAttribute("uf_calc_time_taken", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__st_rs_taken uf_calc_time_taken(PBLong a_act_id)
        {
            PBLong ll_act_id = PBLong.DefaultValue;
            PBUnboundedLongArray ll_day_secs = new PBUnboundedLongArray();
            PBLong ll_ack_cnt = PBLong.DefaultValue;
            PBLong ll_secs = PBLong.DefaultValue;
            PBLong ll_taken = PBLong.DefaultValue;
            PBLong ll_rems = PBLong.DefaultValue;
            PBInt li_cnt = PBInt.DefaultValue;
            PBDate ld_today = PBDate.DefaultValue;
            PBDate ld_from = PBDate.DefaultValue;
            PBDate ld_to = PBDate.DefaultValue;
            PBDate ld_occ_date = PBDate.DefaultValue;
            PBDate ld_now = PBDate.DefaultValue;
            PBDateTime ldt_now = PBDateTime.DefaultValue;
            c__st_rs_taken lst_taken = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
            
            // The activity id is kept on the object rather than passed on, and both per-weekday
            // arrays are replaced by an empty array so totals from an earlier call do not carry
            // into this one.
            this.il_act_id = a_act_id;
            this.il_day_tot.AssignFrom(ll_day_secs);
            this.il_day_cnt.AssignFrom(ll_day_secs);
            ld_now = PBSystemFunctions.Today();
            // The current date and time are captured once here, so a still-open activity is
            // measured up to this moment.
            ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
            this.uf_load_day_work();
            this.uf_get_act_dets();
            this.idt_assign = this.uf_find_start_date();
            ld_from = PBSystemFunctions.Date((this.idt_assign));
            // An istr_final of "N" means the end is the present moment; any other value takes the
            // end from uf_find_end_date.
            if (this.istr_final == "N")
            {
                this.idt_ocome = ldt_now;
                ld_to = ld_now;
            }
            else
            {
                this.idt_ocome = this.uf_find_end_date();
                ld_to = PBSystemFunctions.Date((this.idt_ocome));
            }
            this.uf_calc_first_day_time();
            // The dates are taken again from idt_assign and idt_ocome after the first-day
            // calculation, so the last-day and span checks below use whatever those fields hold at
            // this point.
            ld_from = PBSystemFunctions.Date((this.idt_assign));
            ld_to = PBSystemFunctions.Date((this.idt_ocome));
            // A start and end on the same date need no last-day part; the first-day calculation
            // covers that case alone.
            if (ld_from != ld_to)
            {
                this.uf_calc_last_day_time();
            }
            ll_rems = PBSystemFunctions.DaysAfter(ld_from, ld_to);
            // The full-day pass is skipped only when there is no calendar code and the span is
            // under one whole day. With a calendar code it always runs, even for a same-day
            // activity.
            if (!(this.istr_cal_code == "" & ll_rems < 1))
            {
                this.uf_calc_full_day_time();
                // Each weekday slot 1 to 7 gains its day count times that weekday's working
                // seconds; for example 3 counted Mondays at 28800 seconds each add 86400 to the
                // Monday total.
                for (li_cnt = 1; li_cnt <= 7; li_cnt++)
                {
                    ll_ack_cnt = (PBLong)(this.il_day_cnt[(PBLong)li_cnt]);
                    ll_secs = (PBLong)(this.il_dwork_secs[(PBLong)li_cnt]);
                    ll_taken = ll_ack_cnt * ll_secs;
                    this.il_day_tot[(PBLong)li_cnt] = (PBLong)(this.il_day_tot[(PBLong)li_cnt]) + ll_taken;
                }
            }
            
            ll_secs = 0;
            for (li_cnt = 1; li_cnt <= 7; li_cnt++)
            {
                ll_secs += (PBLong)(this.il_day_tot[(PBLong)li_cnt]);
            }
            // A zero total skips the division and reports 0.
            if (ll_secs == 0)
            {
                ll_taken = 0;
            }
            else
            {
                // The seconds are divided by 60 and rounded up. For 125 seconds: 125/60 gives 2,
                // the remainder is 5, so the result is 3. If the long conversion rounds 2.5 up to
                // 3 for 150 seconds, the remainder is -30 and no step is added, so the result is
                // still the ceiling.
                ll_taken = (PBLong)((PBDouble)ll_secs / (PBDouble)60);
                ll_rems = ll_secs - ll_taken * 60;
                if (ll_rems > 0)
                {
                    ll_taken++;
                }
            }
            lst_taken.s_taken_hrs = ll_taken;
            // The under and over figures are not calculated here and are always returned as 0.
            lst_taken.s_under_hrs = 0;
            lst_taken.s_over_hrs = 0;
            return lst_taken;
        }

        /// <summary>
        /// Counts how many times weekday a_day_no (the DayNumber scale, 1 to 7) occurs from a_from
        /// to a_to. It finds the offset to the first occurrence, then whole weeks, then a possible
        /// extra day.
        /// </summary>
        [PBFunctionAttribute("uf_calc_day_count", PBModifier.Public, PBFunctionType.Function)]
        public virtual PBLong uf_calc_day_count(PBInt a_day_no, PBDate a_from, PBDate a_to)
        {
            PBLong ll_day_count = PBLong.DefaultValue;
            PBLong ll_days = PBLong.DefaultValue;
            PBLong ll_act_strt = PBLong.DefaultValue;
            PBLong ll_act_end = PBLong.DefaultValue;
            PBLong ll_pos_date = PBLong.DefaultValue;
            PBLong ll_wks = PBLong.DefaultValue;
            PBLong ll_rems = PBLong.DefaultValue;
            PBLong ll_back_up = PBLong.DefaultValue;
            PBLong ll_back_day = PBLong.DefaultValue;
            PBLong ll_day_up = PBLong.DefaultValue;
            PBInt li_day_no = PBInt.DefaultValue;
            PBDate ld_from = PBDate.DefaultValue;
            PBDate ld_to = PBDate.DefaultValue;
            
            li_day_no = a_day_no;
            ld_from = a_from;
            ld_to = a_to;
            ll_pos_date = (PBLong)(li_day_no);
            ll_days = PBSystemFunctions.DaysAfter(ld_from, ld_to);
            ll_act_strt = (PBLong)(PBSystemFunctions.DayNumber(ld_from));
            ll_act_end = (PBLong)(PBSystemFunctions.DayNumber(ld_to));
            // ll_day_up is the number of days from the start to the first occurrence of the target
            // weekday, kept within 0 to 7. For a Tuesday start (3) and Friday target (6):
            // 7+6-3=10, less 7 gives 3. For a Monday target (2): 7+2-3=6.
            if (ll_pos_date == ll_act_strt)
            {
                ll_day_up = 0;
            }
            else
            {
                ll_day_up = 7 + ll_pos_date - ll_act_strt;
            }
            if (ll_day_up > 7)
            {
                ll_day_up -= 7;
            }
            // For spans under a week the weekday occurs at most once. It counts if its first
            // occurrence lies within the span. Tuesday to Friday (3 days) with offset 3 gives 1. A
            // negative span, with the end before the start, gives 0.
            if (ll_days < 7)
            {
                if (ll_day_up <= ll_days)
                {
                    ll_day_count = 1;
                }
                else
                {
                    ll_day_count = 0;
                }
                return ll_day_count;
            }
            // Whole weeks counted from the first occurrence. For a 10-day span with offset 3:
            // truncate(1+7/7)=2. ll_rems is then 10-3-7-1=-1, so no extra day is checked, which
            // matches Fridays on day 3 and day 10.
            ll_wks = (PBLong)(PBSystemFunctions.Truncate((PBDouble)1 + ((PBDouble)ll_days - (PBDouble)ll_day_up) / (PBDouble)7, 0));
            ll_back_up = 0;
            ll_rems = ll_days - ll_day_up - ((ll_wks - 1) * 7) - 1;
            if (ll_rems > 0)
            {
                // When days are left after the last counted week, the weekday ll_rems days before
                // the end is compared with the target and end weekdays to decide on one more
                // occurrence. For a 12-day span from a Tuesday with a Friday target: ll_rems is 1
                // and ll_back_day is Saturday (7). The end is Sunday (1), none of the three tests
                // pass, and the count stays 2.
                ll_back_day = (PBLong)(PBSystemFunctions.DayNumber(PBSystemFunctions.RelativeDate((ld_to), (PBInt)(-ll_rems))));
                if (ll_pos_date >= ll_back_day & ll_back_day >= ll_act_end & ll_pos_date >= ll_act_end)
                {
                    ll_back_up = 1;
                }
                else
                {
                    if (ll_pos_date >= ll_back_day & ll_back_day <= ll_act_end & ll_pos_date <= ll_act_end)
                    {
                        ll_back_up = 1;
                    }
                    else
                    {
                        if (ll_pos_date <= ll_back_day & ll_back_day >= ll_act_end & ll_pos_date <= ll_act_end)
                        {
                            ll_back_up = 1;
                        }
                    }
                }
            }
            ll_day_count = ll_wks + ll_back_up;
            return ll_day_count;
        }

        /// <summary>
        /// Returns the include-Saturday, include-Sunday, include_hols and include_shols flags in
        /// s_key1 to s_key4, in that order. Each returned flag is "Y" or "N".
        /// </summary>
        [PBFunctionAttribute("uf_get_inc_inds", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__st_rs_code_ret uf_get_inc_inds(PBLong a_act_id, PBLong a_req_id, PBInt a_pos_no, PBString a_service, PBString a_request, PBString a_function)
        {
            PBLong ll_act_id = PBLong.DefaultValue;
            PBLong ll_req_id = PBLong.DefaultValue;
            PBLong ll_reccnt = PBLong.DefaultValue;
            PBInt li_pos_no = PBInt.DefaultValue;
            PBString ls_blank_func = PBString.DefaultValue;
            PBString ls_service = PBString.DefaultValue;
            PBString ls_request = PBString.DefaultValue;
            PBString ls_function = PBString.DefaultValue;
            PBString ls_sat = PBString.DefaultValue;
            PBString ls_sun = PBString.DefaultValue;
            PBString ls_hol = PBString.DefaultValue;
            PBString ls_shol = PBString.DefaultValue;
            c__st_rs_code_ret lst_codes = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
            
            ll_act_id = a_act_id;
            ll_req_id = a_req_id;
            li_pos_no = a_pos_no;
            ls_service = a_service;
            ls_request = a_request;
            ls_function = a_function;
            ll_reccnt = this.uf_select_inc_inds(new string[] {
                        "select include_sat,include_sun,include_hols,include_shols     from sr_req_manual_act    where request_id = ",
                        "    and position_no = ",
                        " " },
                    new IPBValue[] { ll_req_id, li_pos_no },
                    ref ls_sat, ref ls_sun, ref ls_hol, ref ls_shol);
            // A nonzero SQLCode from the manual-activity row, meaning no row or an error, falls
            // back to the profile for this service, request, function and position.
            if (ll_reccnt != 0)
            {
                ll_reccnt = this.uf_select_inc_inds(new string[] {
                            "select include_sat,include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ",
                            "    and request_code = ",
                            "    and function_code = ",
                            "    and position_no = ",
                            " " },
                        new IPBValue[] { ls_service, ls_request, ls_function, li_pos_no },
                        ref ls_sat, ref ls_sun, ref ls_hol, ref ls_shol);
                // If that profile row is also not found, the profile is tried once more with an
                // empty function code.
                if (ll_reccnt != 0)
                {
                    ls_blank_func = "";
                    ll_reccnt = this.uf_select_inc_inds(new string[] {
                                "select include_sat,include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ",
                                "    and request_code = ",
                                "    and function_code = ",
                                "    and position_no = ",
                                " " },
                            new IPBValue[] { ls_service, ls_request, ls_blank_func, li_pos_no },
                            ref ls_sat, ref ls_sun, ref ls_hol, ref ls_shol);
                }
            }
            // Any value other than "Y", including null or an unfilled flag, is turned into "N".
            if (!(ls_sat == "Y"))
            {
                ls_sat = "N";
            }
            if (!(ls_sun == "Y"))
            {
                ls_sun = "N";
            }
            if (!(ls_hol == "Y"))
            {
                ls_hol = "N";
            }
            if (!(ls_shol == "Y"))
            {
                ls_shol = "N";
            }
            lst_codes.s_key1 = ls_sat;
            lst_codes.s_key2 = ls_sun;
            lst_codes.s_key3 = ls_hol;
            lst_codes.s_key4 = ls_shol;
            return lst_codes;
        }

        /// <summary>
        /// Runs a singleton select whose SQL fragments are joined around a_args, one more fragment
        /// than arguments. It reads four string columns into the ref parameters and returns
        /// sqlca.SQLCode, which is 0 on success and nonzero when no row is found or on error.
        /// </summary>
        private PBLong uf_select_inc_inds(string[] a_sql, IPBValue[] a_args, ref PBString a_sat, ref PBString a_sun, ref PBString a_hol, ref PBString a_shol)
        {
            IPBValue[] lv_out = new IPBValue[] { a_sat, a_sun, a_hol, a_shol };
            DBOutputVarInfo[] lo_info = new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false) };
            DBStatement lo_stmt = new DBStatement(new DBStatement(a_sql, a_args), lo_info);
            PBDataType[] lt_types = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
            
            // Out values are read back from lv_out after the select, since the select writes into
            // that array rather than into the ref parameters directly.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_stmt, a_args, lv_out, lt_types, c__traveller.GetCurrentApplication().sqlca);
            a_sat = (PBString)lv_out[0];
            a_sun = (PBString)lv_out[1];
            a_hol = (PBString)lv_out[2];
            a_shol = (PBString)lv_out[3];
            return c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }

        /// <summary>
        /// Returns the earliest date in sr_cal_dates for calendar a_code that is strictly later
        /// than a_date, or a null date when there is none.
        /// </summary>
        [PBFunctionAttribute("uf_get_next_cal_date", PBModifier.Public, PBFunctionType.Function)]
        public virtual PBDate uf_get_next_cal_date(PBString a_code, PBDate a_date)
        {
            PBLong ll_reccnt = PBLong.DefaultValue;
            PBString ls_code = PBString.DefaultValue;
            PBDate ld_date = PBDate.DefaultValue;
            PBDateTime ldt_now = PBDateTime.DefaultValue;
            PBDateTime ldt_next = PBDateTime.DefaultValue;
            DBCursor lc_cal = null;
            
            ls_code = a_code;
            ld_date = a_date;
            ldt_now = PBSystemFunctions.DateTime((ld_date));
            lc_cal = new DBCursor("__DBVARPrefix_c1", new string[] {
                        "   select cal_date    from sr_cal_dates    where cal_code = ",
                        "    and cal_date > ",
                        "    order by cal_date asc " },
                    new IPBValue[] { ls_code, ld_date },
                    c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_cal);
            IPBValue[] lv_out = new IPBValue[] { ldt_next };
            // Only the first row is fetched; the ascending order makes it the next calendar date.
            DBStatement lo_fetch = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next);
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_cal, lo_fetch, new PBDataType[] { PBDataType.DateTime }, lv_out);
            ldt_next = (PBDateTime)lv_out[0];
            // SQLCode is captured before Close, because closing the cursor is itself an SQL
            // statement that resets sqlca.SQLCode.
            ll_reccnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_cal);
            // A zero SQLCode means a row was fetched and its date is returned. Otherwise, with no
            // later date or an error, the returned date is set to null, so callers must check for
            // null.
            if (ll_reccnt == 0)
            {
                ld_date = PBSystemFunctions.Date((ldt_next));
            }
            else
            {
                ld_date.SetNull();
            }
            return ld_date;
        }
        #endregion
    }
