/*
 * Works out the final SLA state of one service request and returns it in a c__st_rs_req_final. It
 * reads the request's codes and booked and request times, then takes calendar and normal-response
 * settings from the function row or, when the override indicator is "N", from the request type
 * row. A cursor walks every assignment joined to the request profile by position, taking the
 * latest outcome time, the escalation flag and totals of taken, over and under values. The taken
 * total becomes a calculated due date. "R" profile rows also build a skip due date, which can move
 * the stored booked date later under its own commit. uf_load_day_work runs before ii_hrs_a_day,
 * il_wk_hrs and il_days_per_week are read.
 */
using System;
using Sybase.PowerBuilder;
using PBDB = Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	public virtual c__st_rs_req_final uf_req_final_sla (PBLong a_req_id)
	{
		PBLong ll_req_id = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_weeks = PBLong.DefaultValue;
		PBLong ll_cal_hrs = PBLong.DefaultValue;
		PBLong ll_r_hrs = PBLong.DefaultValue;
		PBLong ll_rr_hrs = PBLong.DefaultValue;
		PBLong ll_wk_hrs = PBLong.DefaultValue;
		PBLong ll_taken_tot = PBLong.DefaultValue;
		PBLong ll_normal_response = PBLong.DefaultValue;
		PBLong ll_normal_hours = PBLong.DefaultValue;
		PBLong ll_normal_mins = PBLong.DefaultValue;
		PBLong ll_day_no = PBLong.DefaultValue;
		PBLong ll_hrs = PBLong.DefaultValue;
		PBLong ll_taken_hrs = PBLong.DefaultValue;
		PBLong ll_over_hrs = PBLong.DefaultValue;
		PBLong ll_under_hrs = PBLong.DefaultValue;
		PBLong ll_response_days = PBLong.DefaultValue;
		PBLong ll_response_hours = PBLong.DefaultValue;
		PBLong ll_response_mins = PBLong.DefaultValue;
		PBLong ll_rwk = PBLong.DefaultValue;
		PBLong ll_skip_taken_tot = PBLong.DefaultValue;
		PBLong ll_skip_hrs = PBLong.DefaultValue;
		PBLong ll_taken = PBLong.DefaultValue;
		PBLong ll_over = PBLong.DefaultValue;
		PBLong ll_under = PBLong.DefaultValue;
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
		PBString ls_final = PBString.DefaultValue;
		PBString ls_in_time = PBString.DefaultValue;
		PBString ls_escalate = PBString.DefaultValue;
		PBString ls_escalated_ind = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_in_time_ind = PBString.DefaultValue;
		PBDateTime ldt_calc_due = PBDateTime.DefaultValue;
		PBDateTime ldt_skip_due = PBDateTime.DefaultValue;
		PBDateTime ldt_request = PBDateTime.DefaultValue;
		PBDateTime ldt_now = PBDateTime.DefaultValue;
		PBDateTime ldt_fin_date = PBDateTime.DefaultValue;
		PBDateTime ldt_fin_time = PBDateTime.DefaultValue;
		PBDateTime ldt_booked = PBDateTime.DefaultValue;
		PBDateTime ldt_outcome_time = PBDateTime.DefaultValue;
		PBDateTime ldt_outcome_date = PBDateTime.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBDate ld_booked = PBDate.DefaultValue;
		c__st_rs_req_final lstr_sla_return = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
		PBDB.DBCursor lcur_req = null;
		IntPtr lp_rt;
		IPBValue[] lv_out;
		PBDB.DBOutputVarInfo[] lvi_out;
		PBDataType[] lt_out;
		PBDB.DBStatement lst_sql;

		ll_req_id = a_req_id ;
		ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now()) ;
		ld_today = PBSystemFunctions.Today() ;
		// Both start null so that the first qualifying assignment row seeds them. Later rows can
		// then only move them forward.
		ldt_fin_date.SetNull();
		ldt_fin_time.SetNull();
		uf_load_day_work() ;

		ls_yes = new PBString("Y") ;
		ls_no = new PBString("N") ;
		// Defaults to "N" so that, when the function lookup is skipped, the request type settings
		// are loaded instead.
		ls_oride_ind = new PBString("N") ;

		lp_rt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		lv_out = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ldt_booked, ldt_request };
		lvi_out = new PBDB.DBOutputVarInfo[5];
		for (int li_col = 0; li_col < lvi_out.Length; li_col++) {
			lvi_out[li_col] = new PBDB.DBOutputVarInfo(false);
		}
		lst_sql = new PBDB.DBStatement(new PBDB.DBStatement(new string[] { "select service_code,request_code,function_code,booked_time,request_time     from sr_requests    where request_id = ", " " }, new IPBValue[] { ll_req_id }), lvi_out);
		lt_out = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime };
		// Reads the request's service, request and function codes plus its booked and request
		// times. These key every later query and the due-date arithmetic.
		PBDB.PBSQL.Select(lp_rt, lst_sql, new IPBValue[] { ll_req_id }, lv_out, lt_out, c__traveller.GetCurrentApplication().sqlca) ;
		ls_service_code = (PBString)lv_out[0];
		ls_request_code = (PBString)lv_out[1];
		ls_function_code = (PBString)lv_out[2];
		ldt_booked = (PBDateTime)lv_out[3];
		ldt_request = (PBDateTime)lv_out[4];

		// A null function code becomes "" so the inequality test below gives a plain true or
		// false. An empty code skips the function-level lookup.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code)) {
			ls_function_code = new PBString("") ;
		}
		if ((bool)(ls_function_code != new PBString(""))) {
			// The function row's oride_ind decides whether its own settings stand. Any value other
			// than "N" keeps them and bypasses the request type query.
			lv_out = new IPBValue[] { ls_oride_ind, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind, ll_normal_response, ll_normal_hours, ll_normal_mins };
			lvi_out = new PBDB.DBOutputVarInfo[10];
			for (int li_col = 0; li_col < lvi_out.Length; li_col++) {
				lvi_out[li_col] = new PBDB.DBOutputVarInfo(false);
			}
			lst_sql = new PBDB.DBStatement(new PBDB.DBStatement(new string[] { "select oride_ind,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,   normal_response,normal_hours,normal_mins     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }), lvi_out);
			lt_out = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long };
			PBDB.PBSQL.Select(lp_rt, lst_sql, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }, lv_out, lt_out, c__traveller.GetCurrentApplication().sqlca) ;
			ls_oride_ind = (PBString)lv_out[0];
			ls_include_sat = (PBString)lv_out[1];
			ls_include_sun = (PBString)lv_out[2];
			ls_include_hols = (PBString)lv_out[3];
			ls_include_shols = (PBString)lv_out[4];
			ls_cal_code = (PBString)lv_out[5];
			ls_weekend_ind = (PBString)lv_out[6];
			ll_normal_response = (PBLong)lv_out[7];
			ll_normal_hours = (PBLong)lv_out[8];
			ll_normal_mins = (PBLong)lv_out[9];
		}
		// When the override is "N", every setting from the function row is overwritten by the
		// request type row for the same service and request codes.
		if ((bool)(ls_oride_ind == new PBString("N"))) {
			lv_out = new IPBValue[] { ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind, ll_normal_response, ll_normal_hours, ll_normal_mins };
			lvi_out = new PBDB.DBOutputVarInfo[9];
			for (int li_col = 0; li_col < lvi_out.Length; li_col++) {
				lvi_out[li_col] = new PBDB.DBOutputVarInfo(false);
			}
			lst_sql = new PBDB.DBStatement(new PBDB.DBStatement(new string[] { "select include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,   normal_response,normal_hours,normal_mins     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code }), lvi_out);
			lt_out = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long };
			PBDB.PBSQL.Select(lp_rt, lst_sql, new IPBValue[] { ls_service_code, ls_request_code }, lv_out, lt_out, c__traveller.GetCurrentApplication().sqlca) ;
			ls_include_sat = (PBString)lv_out[0];
			ls_include_sun = (PBString)lv_out[1];
			ls_include_hols = (PBString)lv_out[2];
			ls_include_shols = (PBString)lv_out[3];
			ls_cal_code = (PBString)lv_out[4];
			ls_weekend_ind = (PBString)lv_out[5];
			ll_normal_response = (PBLong)lv_out[6];
			ll_normal_hours = (PBLong)lv_out[7];
			ll_normal_mins = (PBLong)lv_out[8];
		}
		// Joins profile rows to assignments through position_no for this one request. The profile
		// is matched on the same three codes, so an empty function code matches only profile rows
		// stored with that value.
		lcur_req = new PBDB.DBCursor("__DBVARPrefix_c7", new string[] { "   select a.outcome_date,a.outcome_time,a.finalised_ind,a.in_time_ind,   a.escalated_ind,a.taken_hrs,a.over_hrs,a.under_hrs,   rp.response_days,rp.response_hrs,rp.response_mins,rp.skip_time_taken    from sr_req_profile rp,sr_assigned_to a,sr_requests r    where rp.service_code = ", "    and rp.request_code = ", "    and rp.function_code = ", "    and rp.position_no = a.position_no    and a.request_id = r.request_id    and r.request_id = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ll_req_id }, c__traveller.GetCurrentApplication().sqlca);
		PBDB.PBSQL.Open(lp_rt, lcur_req);
		// The loop runs while SQLCode is 0. Counters start at zero so the sums below begin clean
		// for each call.
		ll_sqlcode = (PBLong)new PBInt(0);
		ll_taken_hrs = (PBLong)new PBInt(0);
		ll_over_hrs = (PBLong)new PBInt(0);
		ll_under_hrs = (PBLong)new PBInt(0);
		// The result starts as finalised, in time and not escalated. Rows in the loop can only
		// flip these to the opposite value.
		ls_final = ls_yes ;
		ls_in_time = ls_yes ;
		ls_escalate = ls_no ;
		while ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
			lv_out = new IPBValue[] { ldt_outcome_date, ldt_outcome_time, ls_finalised_ind, ls_in_time_ind, ls_escalated_ind, ll_taken, ll_over, ll_under, ll_response_days, ll_response_hours, ll_response_mins, ls_skip_time_taken };
			lvi_out = new PBDB.DBOutputVarInfo[12];
			for (int li_col = 0; li_col < lvi_out.Length; li_col++) {
				lvi_out[li_col] = new PBDB.DBOutputVarInfo(false);
			}
			lst_sql = new PBDB.DBStatement(lvi_out, PBDB.DBFetchDirection.Next);
			lt_out = new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String };
			PBDB.PBSQL.Fetch(lp_rt, lcur_req, lst_sql, lt_out, lv_out) ;
			ldt_outcome_date = (PBDateTime)lv_out[0];
			ldt_outcome_time = (PBDateTime)lv_out[1];
			ls_finalised_ind = (PBString)lv_out[2];
			ls_in_time_ind = (PBString)lv_out[3];
			ls_escalated_ind = (PBString)lv_out[4];
			ll_taken = (PBLong)lv_out[5];
			ll_over = (PBLong)lv_out[6];
			ll_under = (PBLong)lv_out[7];
			ll_response_days = (PBLong)lv_out[8];
			ll_response_hours = (PBLong)lv_out[9];
			ll_response_mins = (PBLong)lv_out[10];
			ls_skip_time_taken = (PBString)lv_out[11];
			// A nonzero SQLCode after a fetch (100 when rows run out, negative on error) ends the
			// loop. This happens before the last buffer is used.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_sqlcode != (PBLong)new PBInt(0))) {
				break;
			}
			// A row counts only if it is finalised with skip_time_taken "I" or "R". Any other row
			// marks the whole request as not final.
			if ((bool)(ls_finalised_ind == ls_yes & (ls_skip_time_taken == new PBString("I") | ls_skip_time_taken == new PBString("R")))) {
				if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_fin_date)) {
					ldt_fin_date = ldt_outcome_date;
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_fin_time)) {
					ldt_fin_time = ldt_outcome_time;
				}
				// Keeps the latest outcome: a later date replaces both values, and an equal date
				// keeps the later time. For example, held 3rd 10:00 against a row of 3rd 14:00
				// moves the time to 14:00, while a row of 2nd 18:00 changes nothing.
				if ((bool)(ldt_fin_date > ldt_outcome_date)) {
				} else {
					if ((bool)(ldt_fin_date < ldt_outcome_date)) {
						ldt_fin_date = ldt_outcome_date;
						ldt_fin_time = ldt_outcome_time;
					} else {
						if ((bool)(ldt_fin_time > ldt_outcome_time)) {
						} else {
							ldt_fin_time = ldt_outcome_time;
						}
					}
				}
				if ((bool)(ls_in_time_ind == ls_yes)) {
				} else {
					ls_in_time = ls_no ;
				}
				// One escalated row is enough to mark the whole request as escalated.
				if ((bool)(ls_escalated_ind == ls_yes)) {
					ls_escalate = ls_yes ;
				}
				// Null taken, over or under values become 0, so a missing value cannot make the
				// running sums null.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_taken)) {
					ll_taken = (PBLong)new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_over)) {
					ll_over = (PBLong)new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_under)) {
					ll_under = (PBLong)new PBInt(0);
				}
				if ((bool)(ls_skip_time_taken == new PBString("I") | ls_skip_time_taken == new PBString("R"))) {
					// ll_taken_tot is treated as minutes when it is divided by 60 after the loop.
					ll_taken_tot = ll_taken_tot + ll_taken;
					// For "R" rows the profile's response allowance is added in minutes: minutes,
					// plus hours × 60, plus days × that weekday's working hours × 60. For example,
					// 30 minutes, 1 hour and 2 days at 8 hours gives 30 + 60 + 960 = 1050.
					if ((bool)(ls_skip_time_taken == new PBString("R"))) {
						if ((bool)(ll_response_mins != (PBLong)new PBInt(0))) {
							ll_skip_taken_tot = ll_skip_taken_tot + ll_response_mins;
						}
						if ((bool)(ll_response_hours != (PBLong)new PBInt(0))) {
							ll_skip_taken_tot = ll_skip_taken_tot + (ll_response_hours * (PBLong)new PBInt(60));
						}
						if ((bool)(ll_response_days != (PBLong)new PBInt(0))) {
							// DayNumber returns 1 for Sunday through 7 for Saturday, taken from
							// the date part of the outcome time. That number indexes the
							// per-weekday hours array.
							ll_day_no = (PBLong)PBSystemFunctions.DayNumber(PBSystemFunctions.Date((PBAny)ldt_outcome_time)) ;
							if ((bool)(ll_day_no != (PBLong)new PBInt(0))) {
								ll_hrs = (PBLong)(PBInt)((PBArray)this.ii_hrs_a_day)[ll_day_no];
								ll_rwk = ll_response_days * ll_hrs;
								ll_skip_taken_tot = ll_skip_taken_tot + (ll_rwk * (PBLong)new PBInt(60));
							}
						}
					}
				}
				// Set to the running total, not added to, so after the loop it holds the sum over
				// all counted rows.
				ll_taken_hrs = ll_taken_tot;
				ll_over_hrs = ll_over_hrs + ll_over;
				ll_under_hrs = ll_under_hrs + ll_under;
			} else {
				ls_final = ls_no ;
			}
		}
		PBDB.PBSQL.Close(lp_rt, lcur_req);
		if ((bool)(ll_taken_tot > (PBLong)new PBInt(0))) {
			// Splits the taken minutes into whole working weeks and leftover hours for
			// f_rs_calc_resp_day. For example, 5400 minutes is 90 hours. With il_wk_hrs 40 that is
			// 2 weeks and 10 leftover hours, and with 5 days per week 2 weeks become 10 days, all
			// counted from the request time.
			ll_wk_hrs = (PBLong)((PBDouble)ll_taken_tot / (PBDouble)new PBInt(60));
			ll_weeks = (PBLong)((PBDouble)ll_wk_hrs / (PBDouble)this.il_wk_hrs);
			ll_cal_hrs = ll_weeks * this.il_wk_hrs;
			ll_r_hrs = ll_wk_hrs - ll_cal_hrs;
			ll_rr_hrs = ll_weeks * this.il_days_per_week;
			ldt_calc_due = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_request,(PBInt)ll_rr_hrs,(PBInt)ll_r_hrs,ls_include_sat,ls_include_sun,ls_include_hols,ls_include_shols,ls_cal_code,ls_weekend_ind);
		} else {
			// With nothing taken, the calculated due date equals the booked time, so the first
			// in-time test below passes.
			ldt_calc_due = ldt_booked;
		}
		// Same week split as above on the skip minutes. The normal response days and hours are
		// then added on top before the skip due date is computed.
		if ((bool)(ll_skip_taken_tot != (PBLong)new PBInt(0))) {
			ll_skip_hrs = (PBLong)((PBDouble)ll_skip_taken_tot / (PBDouble)new PBInt(60));
			ll_weeks = (PBLong)new PBInt(0);
			ll_cal_hrs = (PBLong)new PBInt(0);
			ll_r_hrs = (PBLong)new PBInt(0);
			ll_weeks = (PBLong)((PBDouble)ll_skip_hrs / (PBDouble)this.il_wk_hrs);
			ll_cal_hrs = ll_weeks * this.il_wk_hrs;
			ll_r_hrs = ll_skip_hrs - ll_cal_hrs;
			ll_rr_hrs = ll_weeks * this.il_days_per_week;
			ll_rr_hrs = ll_rr_hrs + ll_normal_response;
			ll_r_hrs = ll_r_hrs + ll_normal_hours;
			ldt_skip_due = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_request,(PBInt)ll_rr_hrs,(PBInt)ll_r_hrs,ls_include_sat,ls_include_sun,ls_include_hols,ls_include_shols,ls_cal_code,ls_weekend_ind);
			// The booked date only ever moves later. ldt_booked takes the new value before the
			// update runs, so the checks below use it even if the update is rolled back.
			if ((bool)(ldt_skip_due >= ldt_booked)) {
				ldt_booked = ldt_skip_due;
				ld_booked = PBSystemFunctions.Date((PBAny)ldt_skip_due) ;
				// AutoCommit is switched off so that this single update is committed or rolled
				// back explicitly, depending on its SQLCode.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				lst_sql = new PBDB.DBStatement(new string[] { "update sr_requests    set booked_date = ", ",   booked_time = ", "    where request_id = ", " " }, new IPBValue[] { ld_booked, ldt_skip_due, ll_req_id });
				PBDB.PBSQL.Update(lp_rt, lst_sql, new IPBValue[] { ld_booked, ldt_skip_due, ll_req_id }, c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					PBDB.PBSQL.Commit(lp_rt, c__traveller.GetCurrentApplication().sqlca);
				} else {
					PBDB.PBSQL.Rollback(lp_rt, c__traveller.GetCurrentApplication().sqlca);
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Error updating request due date"), new PBIconValue(PBIcon.StopSign));
				}
			}
		}
		// In time needs the booked time to be at or after both the calculated due date and the
		// latest outcome time. When in time, the over total is cleared.
		if ((bool)(ldt_booked >= ldt_calc_due)) {
			if ((bool)(ldt_booked >= ldt_fin_time)) {
				ls_in_time = new PBString("Y") ;
				ll_over_hrs = (PBLong)new PBInt(0);
			} else {
				ls_in_time = new PBString("N") ;
			}
		} else {
			ls_in_time = new PBString("N") ;
		}
		// An unfinished request reports today at midnight as its finish date and the current
		// moment as its finish time, replacing any outcome found.
		if ((bool)(ls_final == new PBString("N"))) {
			ldt_fin_date = PBSystemFunctions.DateTime(ld_today, PBSystemFunctions.Time(new PBString("00:00:00"))) ;
			ldt_fin_time = ldt_now;
		}
		// The taken total is returned as s_taken_hrs in the same units the assignment rows
		// supplied, without the division by 60 used for the due date.
		lstr_sla_return.s_final = ls_final;
		lstr_sla_return.s_in_time = ls_in_time;
		lstr_sla_return.s_escalate = ls_escalate;
		lstr_sla_return.s_taken_hrs = ll_taken_hrs;
		lstr_sla_return.s_over_hrs = ll_over_hrs;
		lstr_sla_return.s_under_hrs = ll_under_hrs;
		lstr_sla_return.s_fin_date = ldt_fin_date;
		lstr_sla_return.s_fin_time = ldt_fin_time;
		return lstr_sla_return;
	}
}
