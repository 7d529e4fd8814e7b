/*
 * Computes working-time bounds for an interval that runs from idt_assign to idt_ocome, using
 * per-weekday from/to times in it_ftime and it_ttime. uf_find_start_date moves the assign date
 * forward to the first allowed day, and uf_find_end_date moves the outcome date backward to the
 * last allowed day. Each then places the time within that day's window. A day is allowed either by
 * uf_chk_date_ok with the Saturday, Sunday and holiday flags, when istr_cal_code is empty, or by a
 * matching sr_cal_dates row, when it is set. uf_calc_first_day_time and uf_calc_last_day_time
 * write the seconds worked on the first and last day into il_day_tot, indexed by weekday.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	[PBFunction("uf_find_start_date", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBDateTime uf_find_start_date()
	{
		PBLong ll_rc = PBLong.DefaultValue;
		PBInt li_day = PBInt.DefaultValue;
		PBString ls_cal = PBString.DefaultValue;
		PBString ls_cont = PBString.DefaultValue;
		PBDate ld_find = PBDate.DefaultValue;
		PBDate ld_start_date = PBDate.DefaultValue;
		PBDate ld_nd = PBDate.DefaultValue;
		PBTime lt_assign = PBTime.DefaultValue;
		PBTime lt_start = PBTime.DefaultValue;
		PBDateTime ldt_ssb = PBDateTime.DefaultValue;
		PBDateTime ldt_find = PBDateTime.DefaultValue;
		PBBoolean lb_over28 = PBBoolean.DefaultValue;

		// ld_nd keeps the original date, so later checks can tell whether the search has left the
		// first day.
		ld_nd = PBSystemFunctions.Date((PBAny)(idt_assign));
		lt_start = PBSystemFunctions.Time((PBAny)(idt_assign));
		ld_start_date = ld_nd;
		lt_assign = lt_start;
		ls_cont = "Y";
		while ((bool)(ls_cont==("Y")))
		{
			// An empty calendar code means the weekday and holiday flags decide whether a day is
			// allowed; otherwise the sr_cal_dates rows for that code decide.
			if ((bool)(istr_cal_code==("")))
			{
				lb_over28 = uf_chk_date_ok((ld_start_date), (istr_inc_sat), (istr_inc_sun), (istr_inc_hol), (istr_inc_shol));
				if ((bool)(lb_over28==(true)))
				{
					// DayNumber gives 1 for Sunday through 7 for Saturday, which is the index into
					// the per-weekday time arrays.
					li_day = PBSystemFunctions.DayNumber((ld_start_date));
					if ((bool)(ld_nd==(ld_start_date)))
					{
						if ((bool)(lt_start>=((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day])) & lt_start<=((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]))))
						{
							lt_assign = lt_start;
							ls_cont = "N";
						}
						else if ((bool)(lt_start<((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]))))
						{
							lt_assign = ((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]));
							ls_cont = "N";
						}
						else
							ld_start_date = PBSystemFunctions.RelativeDate((ld_start_date), 1);
					}
					else
					{
						lt_assign = ((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]));
						ls_cont = "N";
					}
				}
				else
					ld_start_date = PBSystemFunctions.RelativeDate((ld_start_date), 1);
			}
			else
			{
				// The date is widened to a datetime at midnight for the cal_date comparison; an
				// SQLCode of 0 means a row exists for this code and date.
				ldt_ssb = PBSystemFunctions.DateTime((PBAny)(ld_start_date));
				IPBValue[] lv_out = new IPBValue[]{ls_cal};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select cal_code     from sr_cal_dates    where cal_code = ",
"    and cal_date = ",
" " },new IPBValue[]{istr_cal_code, ldt_ssb}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{istr_cal_code, ldt_ssb}, lv_out, new PBDataType[]{PBString.ptype}, c__traveller.GetCurrentApplication().sqlca);
				ls_cal = (PBString)(lv_out[0]);
				ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_rc == 0))
				{
					ls_cont = "N";
					// On the original date the original time is kept without clamping to the
					// window; a later date starts at its from time.
					if ((bool)(ld_nd==(ld_start_date)))
					{
						lt_assign = lt_start;
					}
					else
					{
						li_day = PBSystemFunctions.DayNumber((ld_start_date));
						lt_assign = ((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]));
					}
				}
				else
				{
					// A null result means there is no later calendar date, so the search ends at
					// the original assign date and time.
					ld_find = uf_get_next_cal_date((istr_cal_code), (ld_start_date));
					if ((bool)(PBSystemFunctions.IsNull((PBAny)(ld_find))))
					{
						ls_cont = "N";
						ld_start_date = ld_nd;
						lt_assign = lt_start;
					}
					else
						ld_start_date = ld_find;
				}
			}
		}
		ldt_find = PBSystemFunctions.DateTime(ld_start_date, lt_assign);
		return ldt_find;
	}

	[PBFunction("uf_find_end_date", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBDateTime uf_find_end_date()
	{
		PBLong ll_rc = PBLong.DefaultValue;
		PBInt li_day = PBInt.DefaultValue;
		PBString ls_cal = PBString.DefaultValue;
		PBString ls_cont = PBString.DefaultValue;
		PBDate ld_find = PBDate.DefaultValue;
		PBDate ld_end_date = PBDate.DefaultValue;
		PBDate ld_nd = PBDate.DefaultValue;
		PBDate ld_od = PBDate.DefaultValue;
		PBTime lt_assign = PBTime.DefaultValue;
		PBTime lt_end = PBTime.DefaultValue;
		PBTime lt_end_od = PBTime.DefaultValue;
		PBDateTime ldt_esb = PBDateTime.DefaultValue;
		PBDateTime ldt_find = PBDateTime.DefaultValue;
		PBBoolean lb_over28 = PBBoolean.DefaultValue;

		// The assign date and time are used only as the fallback when the calendar search finds
		// nothing; the search itself starts at the outcome date and steps backward.
		ld_nd = PBSystemFunctions.Date((PBAny)(idt_assign));
		lt_end = PBSystemFunctions.Time((PBAny)(idt_assign));
		ld_od = PBSystemFunctions.Date((PBAny)(idt_ocome));
		lt_end_od = PBSystemFunctions.Time((PBAny)(idt_ocome));
		ld_end_date = ld_od;
		lt_assign = lt_end_od;
		ls_cont = "Y";
		while ((bool)(ls_cont==("Y")))
		{
			if ((bool)(istr_cal_code==("")))
			{
				lb_over28 = uf_chk_date_ok((ld_end_date), (istr_inc_sat), (istr_inc_sun), (istr_inc_hol), (istr_inc_shol));
				if ((bool)(lb_over28==(true)))
				{
					li_day = PBSystemFunctions.DayNumber((ld_end_date));
					if ((bool)(ld_od==(ld_end_date)))
					{
						if ((bool)(lt_end_od>=((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day])) & lt_end_od<=((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]))))
						{
							lt_assign = lt_end_od;
							ls_cont = "N";
						}
						else if ((bool)(lt_end_od>((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]))))
						{
							lt_assign = ((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]));
							ls_cont = "N";
						}
						else
							ld_end_date = PBSystemFunctions.RelativeDate((ld_end_date), -1);
					}
					else
					{
						lt_assign = ((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]));
						ls_cont = "N";
					}
				}
				else
					ld_end_date = PBSystemFunctions.RelativeDate((ld_end_date), -1);
			}
			else
			{
				ldt_esb = PBSystemFunctions.DateTime((PBAny)(ld_end_date));
				IPBValue[] lv_out = new IPBValue[]{ls_cal};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select cal_code     from sr_cal_dates    where cal_code = ",
"    and cal_date = ",
" " },new IPBValue[]{istr_cal_code, ldt_esb}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{istr_cal_code, ldt_esb}, lv_out, new PBDataType[]{PBString.ptype}, c__traveller.GetCurrentApplication().sqlca);
				ls_cal = (PBString)(lv_out[0]);
				ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_rc == 0))
				{
					ls_cont = "N";
					// On the outcome date the outcome time is kept unclamped; an earlier date ends
					// at its to time.
					if ((bool)(ld_od==(ld_end_date)))
					{
						lt_assign = lt_end_od;
					}
					else
					{
						li_day = PBSystemFunctions.DayNumber((ld_end_date));
						lt_assign = ((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]));
					}
				}
				else
				{
					// With no earlier calendar date, the end falls back to the assign date and
					// time, not the outcome, so the result equals idt_assign.
					ld_find = uf_get_prev_cal_date((istr_cal_code), (ld_end_date));
					if ((bool)(PBSystemFunctions.IsNull((PBAny)(ld_find))))
					{
						ls_cont = "N";
						ld_end_date = ld_nd;
						lt_assign = lt_end;
					}
					else
						ld_end_date = ld_find;
				}
			}
		}
		ldt_find = PBSystemFunctions.DateTime(ld_end_date, lt_assign);
		return ldt_find;
	}

	[PBFunction("uf_get_prev_cal_date", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBDate uf_get_prev_cal_date(PBString a_code, PBDate a_date)
	{
		PBLong ll_rc = PBLong.DefaultValue;
		PBString ls_cal_cd = PBString.DefaultValue;
		PBDate ld_prev_date = PBDate.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_prev_date = PBDateTime.DefaultValue;
		DBCursor c1 = null;

		ls_cal_cd = a_code;
		ld_prev_date = a_date;
		ldt_date = PBSystemFunctions.DateTime((PBAny)(ld_prev_date));
		// The rows are ordered descending and only the first is fetched, so the result is the
		// latest cal_date strictly before a_date.
		c1 = new DBCursor("__DBVARPrefix_c1",new string[]{"   select cal_date    from sr_cal_dates    where cal_code = ",
"    and cal_date < ",
"    order by cal_date desc " },new IPBValue[]{ls_cal_cd, ld_prev_date}, c__traveller.GetCurrentApplication().sqlca);
		if (c1 == null)
		{
			c1 = new DBCursor("__DBVARPrefix_c1",new string[]{"   select cal_date    from sr_cal_dates    where cal_code = ",
"    and cal_date < ",
"    order by cal_date desc " },new IPBValue[]{ls_cal_cd, ld_prev_date}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
		IPBValue[] lv_out = new IPBValue[]{ldt_prev_date};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDateTime.ptype}, lv_out);
		ldt_prev_date = (PBDateTime)(lv_out[0]);
		// SQLCode is read before Close, so the fetch status, not the close status, decides the
		// result.
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
		// Any nonzero code, such as no row found or an error, returns a null date.
		if ((bool)(ll_rc == 0))
		{
			ld_prev_date = PBSystemFunctions.Date((PBAny)(ldt_prev_date));
		}
		else
		{
			ld_prev_date.SetNull();
		}
		return ld_prev_date;
	}

	[PBFunction("uf_calc_first_day_time", PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_calc_first_day_time()
	{
		PBLong ll_secs = PBLong.DefaultValue;
		PBInt li_day = PBInt.DefaultValue;
		PBDate ld_assign_date = PBDate.DefaultValue;
		PBDate ld_od = PBDate.DefaultValue;
		PBTime lt_assign = PBTime.DefaultValue;
		PBTime lt_od = PBTime.DefaultValue;
		PBTime lt_start = PBTime.DefaultValue;
		PBTime lt_end = PBTime.DefaultValue;

		ld_assign_date = PBSystemFunctions.Date((PBAny)(idt_assign));
		lt_assign = PBSystemFunctions.Time((PBAny)(idt_assign));
		ld_od = PBSystemFunctions.Date((PBAny)(idt_ocome));
		lt_od = PBSystemFunctions.Time((PBAny)(idt_ocome));
		// A null assign date gives a null day number, and the method returns without writing to
		// il_day_tot.
		li_day = PBSystemFunctions.DayNumber((ld_assign_date));
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(li_day))))
			return;
		lt_start = lt_assign;
		// An interval that starts and ends on the same day ends at the outcome time; otherwise it
		// ends at the day's to time.
		if ((bool)(ld_assign_date==(ld_od)))
		{
			lt_end = lt_od;
		}
		else
		{
			lt_end = ((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]));
		}
		// Clamping into the window, example: assign 07:30 and outcome 18:00 on the same day, with
		// a window of 08:00–17:00, give 08:00–17:00, so 32400 seconds are stored.
		if ((bool)(lt_start<((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]))))
		{
			lt_start = ((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]));
		}
		if ((bool)(lt_end>((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]))))
		{
			lt_end = ((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]));
		}
		ll_secs = PBSystemFunctions.SecondsAfter((lt_start), (lt_end));
		// A start later than the end gives a negative difference, for example an assign time of
		// 18:00 after a 17:00 window end; it is stored as 0.
		if ((bool)(ll_secs < 0))
		{
			ll_secs = 0;
		}
		((PBArray)(il_day_tot))[(PBLong)li_day] = ll_secs;
	}

	[PBFunction("uf_calc_last_day_time", PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_calc_last_day_time()
	{
		PBLong ll_secs = PBLong.DefaultValue;
		PBInt li_day = PBInt.DefaultValue;
		PBDate ld_assign_date = PBDate.DefaultValue;
		PBDate ld_od = PBDate.DefaultValue;
		PBTime lt_assign = PBTime.DefaultValue;
		PBTime lt_od = PBTime.DefaultValue;
		PBTime lt_start = PBTime.DefaultValue;
		PBTime lt_end = PBTime.DefaultValue;

		ld_assign_date = PBSystemFunctions.Date((PBAny)(idt_assign));
		lt_assign = PBSystemFunctions.Time((PBAny)(idt_assign));
		ld_od = PBSystemFunctions.Date((PBAny)(idt_ocome));
		lt_od = PBSystemFunctions.Time((PBAny)(idt_ocome));
		// The entry is indexed by the outcome date's weekday, not the assign date's.
		li_day = PBSystemFunctions.DayNumber((ld_od));
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(li_day))))
			return;
		// The last day is counted from the window's opening time up to the outcome time.
		lt_start = ((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]));
		lt_end = lt_od;
		// A same-day interval is fully covered by uf_calc_first_day_time, so nothing is written
		// here.
		if ((bool)(ld_assign_date==(ld_od)))
		{
			return;
		}
		if ((bool)(lt_start < ((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]))))
		{
			lt_start = ((PBTime)(((PBArray)(it_ftime))[(PBLong)li_day]));
		}
		if ((bool)(lt_end > ((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]))))
		{
			lt_end = ((PBTime)(((PBArray)(it_ttime))[(PBLong)li_day]));
		}
		// Example with a window of 08:00–17:00: an outcome of 11:15 gives 11700 seconds, and an
		// outcome of 07:00 gives a negative value that is stored as 0.
		ll_secs = PBSystemFunctions.SecondsAfter((lt_start), (lt_end));
		if ((bool)(ll_secs < 0))
		{
			ll_secs = 0;
		}
		((PBArray)(il_day_tot))[(PBLong)li_day] = ll_secs;
	}
}
