/*
 * Measures the working time between the dates held on the object. It counts days per weekday,
 * weights each count by a per-weekday figure, and sums the result. uf_calc_final_time nets
 * suspended time out of time taken, then calls uf_calc_under_over. That method orders the due and
 * outcome dates, narrows them with the start, end, first-day and last-day helpers, and calls
 * uf_calc_full_day_time to fill il_day_cnt. All of them share the instance fields idt_assign,
 * idt_ocome, idt_due, il_day_cnt, il_day_tot, il_dwork_secs, istr_cal_code and the include flags,
 * so uf_calc_full_day_time relies on uf_calc_under_over having cleared and set them first.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
#region "Functions"

/// <summary>
/// Fills il_day_cnt, indexed by DayNumber (1 = Sunday through 7 = Saturday), with how many days of
/// each weekday fall between idt_assign and idt_ocome. Without a calendar code it uses a count per
/// weekday and then removes excluded holidays. With one it tallies the dated rows in sr_cal_dates.
/// </summary>
[PBFunction("uf_calc_full_day_time", PBModifier.None, PBFunctionType.Function)]
public virtual void uf_calc_full_day_time ()
{
	PBLong ll_SQLCode = new PBLong();
	PBLong ll_day_cnt = new PBLong();
	PBLong ll_row = new PBLong();
	PBInt li_day_nbr = new PBInt();
	PBString ls_date_type = new PBString();
	PBDate ld_date = new PBDate();
	PBDate ld_start_date = new PBDate();
	PBDate ld_end_date = new PBDate();
	PBTime lt_time = new PBTime();
	PBDateTime ldt_date = new PBDateTime();
	PBDateTime ldt_start_date = new PBDateTime();
	PBDateTime ldt_end_date = new PBDateTime();
	PBDateTime ldt_from_time = new PBDateTime();
	PBDateTime ldt_to_time = new PBDateTime();
	DBCursor lc_sr_cal_dates = null;
	DBCursor lc_sr_spec_dates = null;
	// An empty calendar code means the range is measured by weekday alone. The day after
	// assignment to the day before outcome is used, e.g. assign Monday and outcome Friday gives
	// Tuesday to Thursday.
	if ( ( istr_cal_code == (PBString)("") ) ) {
		ld_start_date = PBSystemFunctions.RelativeDate(PBSystemFunctions.Date(idt_assign), new PBInt(1));
		ld_end_date = PBSystemFunctions.RelativeDate(PBSystemFunctions.Date(idt_ocome), new PBInt(-1));
		for (li_day_nbr = new PBInt(1); (li_day_nbr <= new PBInt(7)); li_day_nbr = (li_day_nbr + new PBInt(1))) {
			// A weekend day whose include flag is "N" is skipped, so its slot keeps whatever value
			// it already held.
			if ( ( ( li_day_nbr == new PBInt(1) ) && ( istr_inc_sun == (PBString)("N") ) ) )
			{
			continue;}
			if ( ( ( li_day_nbr == new PBInt(7) ) && ( istr_inc_sat == (PBString)("N") ) ) )
			{
			continue;}
			ll_day_cnt = uf_calc_day_count(li_day_nbr, ld_start_date, ld_end_date);
			((PBArray)(il_day_cnt))[li_day_nbr] = ll_day_cnt;
		}
	} else {
		ldt_start_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(idt_assign));
		ldt_end_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(idt_ocome));
		// The row count is fetched first and becomes the bound of the fetch loop below.
		ll_day_cnt = (PBLong)(new PBInt(0));
		{
			IPBValue[] __params = new IPBValue[1];
			__params[0] = ll_day_cnt;
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from sr_cal_dates    where cal_code = ","    and cal_date >= ","    and cal_date <= "," "}, new IPBValue[]{istr_cal_code, ldt_start_date, ldt_end_date}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
			new IPBValue[]{istr_cal_code, ldt_start_date, ldt_end_date}, __params, new PBDataType[]{PBDataType.Long}, 
			c__traveller.GetCurrentApplication().sqlca);
			ll_day_cnt = (PBLong)(__params[0]);
		}
		// The calendar path spans the whole assignment date to the whole outcome date, with both
		// passed as midnight datetimes, in ascending order.
		lc_sr_cal_dates = new DBCursor("__DBVARPrefix_c6", new string[]{"   select cal_date    from sr_cal_dates    where cal_code = ","    and cal_date >= ","    and cal_date <= ","    order by cal_date asc "}, new IPBValue[]{istr_cal_code, ldt_start_date, ldt_end_date}, 
		c__traveller.GetCurrentApplication().sqlca);
		if ( ( lc_sr_cal_dates == null ) ) {
			lc_sr_cal_dates = new DBCursor("__DBVARPrefix_c6", new string[]{"   select cal_date    from sr_cal_dates    where cal_code = ","    and cal_date >= ","    and cal_date <= ","    order by cal_date asc "}, new IPBValue[]{istr_cal_code, ldt_start_date, ldt_end_date}, 
			c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_sr_cal_dates);
		// Runs at most ll_day_cnt times and ends early as soon as a fetch leaves a non-zero
		// SQLCode.
		for (ll_row = (PBLong)(new PBInt(0)); (ll_row < ll_day_cnt); ll_row = (ll_row + new PBInt(1))) {
			{
				IPBValue[] __params = new IPBValue[1];
				__params[0] = ldt_date;
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_sr_cal_dates, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
				new PBDataType[]{PBDataType.DateTime}, __params);
				ldt_date = ((PBDateTime)(__params[0]));
			}
			ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ( ( ll_SQLCode != (PBLong)(new PBInt(0)) ) ) {
				break;
			} else {
				ld_date = PBSystemFunctions.Date(ldt_date);
				lt_time = PBSystemFunctions.Time(ldt_date);
				li_day_nbr = PBSystemFunctions.DayNumber(ld_date);
				if ( !PBSystemFunctions.IsNull(li_day_nbr) ) {
					// Each fetched date adds one to its weekday slot unless it is an excluded
					// Saturday or Sunday.
					if ( ( ( li_day_nbr == new PBInt(1) ) && ( istr_inc_sun == (PBString)("N") ) ) )
					{
						continue;}
					if ( ( ( li_day_nbr == new PBInt(7) ) && ( istr_inc_sat == (PBString)("N") ) ) )
					{
						continue;}
					((PBArray)(il_day_cnt))[li_day_nbr] = (((PBLong)(((PBArray)(il_day_cnt))[li_day_nbr])) + new PBInt(1));
				}
			}
		}
		// The cursor is closed only after the loop, whether it ended by count or by a failed
		// fetch.
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_sr_cal_dates);
	}
	// Only the weekday path applies special dates. It reuses ld_start_date and ld_end_date, which
	// that same condition set above.
	if ( ( istr_cal_code == (PBString)("") ) ) {
		ldt_start_date = PBSystemFunctions.DateTime(ld_start_date);
		ldt_end_date = PBSystemFunctions.DateTime(ld_end_date);
		lc_sr_spec_dates = new DBCursor("__DBVARPrefix_c8", new string[]{"   select special_date,date_type,from_time,to_time    from sr_special_dates    where special_date >= ","    and special_date <= ","    and (date_type = 'H' or date_type = 'S')"}, new IPBValue[]{ldt_start_date, ldt_end_date}, c__traveller.GetCurrentApplication().sqlca);
		if ( ( lc_sr_spec_dates == null ) ) {
			lc_sr_spec_dates = new DBCursor("__DBVARPrefix_c8", new string[]{"   select special_date,date_type,from_time,to_time    from sr_special_dates    where special_date >= ","    and special_date <= ","    and (date_type = 'H' or date_type = 'S')"}, new IPBValue[]{ldt_start_date, ldt_end_date}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_sr_spec_dates);
		ll_SQLCode = (PBLong)(new PBInt(0));
		// The loop primes SQLCode to 0, keeps fetching until a fetch reports a non-zero code, and
		// the break exits before that row is used.
		while ( ( ll_SQLCode == (PBLong)(new PBInt(0)) ) ) {
			{
				IPBValue[] __params = new IPBValue[4];
				__params[0] = ldt_date;
				__params[1] = ls_date_type;
				__params[2] = ldt_from_time;
				__params[3] = ldt_to_time;
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_sr_spec_dates, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
				new PBDataType[]{PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime}, __params);
				ldt_date = ((PBDateTime)(__params[0]));
				ls_date_type = ((PBString)(__params[1]));
				ldt_from_time = ((PBDateTime)(__params[2]));
				ldt_to_time = ((PBDateTime)(__params[3]));
			}
			ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ( ( ll_SQLCode != (PBLong)(new PBInt(0)) ) ) {
				break;
			} else {
				ld_date = PBSystemFunctions.Date(ldt_date);
				li_day_nbr = PBSystemFunctions.DayNumber(ld_date);
				if ( !PBSystemFunctions.IsNull(li_day_nbr) ) {
					// A holiday of type "H" is removed when istr_inc_hol is "N", and one of type
					// "S" when istr_inc_shol is "N". For example, three Wednesdays counted with
					// one excluded "H" Wednesday leaves 2.
					if ( ( ( ls_date_type == (PBString)("H") ) && ( istr_inc_hol == (PBString)("N") ) ) || ( ( ls_date_type == (PBString)("S") ) && ( istr_inc_shol == (PBString)("N") ) ) ) {
						((PBArray)(il_day_cnt))[li_day_nbr] = (((PBLong)(((PBArray)(il_day_cnt))[li_day_nbr])) - new PBInt(1));
					}
				}
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_sr_spec_dates);
	}
}
/// <summary>
/// Records a_act_id in il_act_id, then nets the suspended figure out of the time taken. For
/// example, 50 taken minus 8 suspended gives s_taken_hrs 42, while the under and over values come
/// from uf_calc_under_over.
/// </summary>
[PBFunction("uf_calc_final_time", PBModifier.None, PBFunctionType.Function)]
public virtual c__st_rs_taken uf_calc_final_time (PBLong a_act_id)
{
	PBLong ll_taken_hrs = new PBLong(), ll_under_hrs = new PBLong(), ll_over_hrs = new PBLong(), ll_temp = new PBLong();
	c__st_rs_taken lstr_time = (c__st_rs_taken)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken)));

	il_act_id = a_act_id;
	lstr_time = PBSystemFunctions.PBClone(uf_calc_time_taken(il_act_id));
	ll_taken_hrs = lstr_time.s_taken_hrs;
	lstr_time = PBSystemFunctions.PBClone(uf_calc_suspend_time(il_act_id));
	ll_temp = lstr_time.s_taken_hrs;
	ll_taken_hrs = (ll_taken_hrs - ll_temp);
	lstr_time = PBSystemFunctions.PBClone(uf_calc_under_over());
	ll_under_hrs = lstr_time.s_under_hrs;
	ll_over_hrs = lstr_time.s_over_hrs;
	// Only s_taken_hrs changes from the uf_calc_under_over result, because the under and over
	// values are written back unchanged.
	lstr_time.s_taken_hrs = ll_taken_hrs;
	lstr_time.s_under_hrs = ll_under_hrs;
	lstr_time.s_over_hrs = ll_over_hrs;
	return lstr_time;
}
/// <summary>
/// Returns the working time between due and outcome in s_taken_hrs, and also in s_over_hrs or
/// s_under_hrs depending on which date came first.
/// </summary>
[PBFunction("uf_calc_under_over", PBModifier.None, PBFunctionType.Function)]
public virtual c__st_rs_taken uf_calc_under_over ()
{
	PBLong ll_SQLCode = new PBLong();
	PBUnboundedLongArray lla_empty = new PBUnboundedLongArray();
	PBLong ll_time_taken = new PBLong(), ll_total = new PBLong(), ll_day_tot = new PBLong();
	PBInt li_day_cnt = new PBInt(), li_day_nbr = new PBInt();
	PBDate ld_assign_date = new PBDate();
	PBDate ld_ocome_date = new PBDate();
	PBDate ld_start_date = new PBDate(), ld_end_date = new PBDate();
	PBBoolean lb_swap = new PBBoolean(false);
	c__st_rs_taken lstr_loc = (c__st_rs_taken)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken)));
	// Both arrays are emptied first, because il_day_tot is accumulated with += below.
	il_day_tot.AssignFrom(lla_empty);
	il_day_cnt.AssignFrom(lla_empty);
	// When due is on or after outcome, the range runs from outcome to due and the result is
	// counted as under. Otherwise it runs from due to outcome and is counted as over. For example,
	// due Friday and outcome Tuesday gives a Tuesday-to-Friday range and under.
	if ( ( idt_due >= idt_ocome ) ) {
		lb_swap = new PBBoolean(false);
		idt_assign = idt_ocome;
		idt_ocome = idt_due;
	} else {
		lb_swap = new PBBoolean(true);
		idt_assign = idt_due;
	}
	// Both range ends are replaced by what the find helpers return, so the date parts taken here
	// and below come from those results.
	idt_assign = uf_find_start_date();
	ld_assign_date = PBSystemFunctions.Date(idt_assign);
	idt_ocome = uf_find_end_date();
	ld_ocome_date = PBSystemFunctions.Date(idt_ocome);
	uf_calc_first_day_time();
	ld_start_date = PBSystemFunctions.Date(idt_assign);
	ld_end_date = PBSystemFunctions.Date(idt_ocome);
	// The last-day calculation runs only when the narrowed start and end fall on different dates.
	if ( ( ld_start_date != ld_end_date ) ) {
		uf_calc_last_day_time();
	}
	ll_total = PBSystemFunctions.DaysAfter(ld_start_date, ld_end_date);
	// Full days are counted when a calendar is set or the ends are at least one day apart. For
	// example, Monday to Tuesday gives DaysAfter 1, yet the weekday path then has the empty range
	// Tuesday to Monday.
	if ( ( ( istr_cal_code != (PBString)("") ) || ( ll_total >= (PBLong)(new PBInt(1)) ) ) ) {
		uf_calc_full_day_time();
		for (li_day_cnt = new PBInt(1); (li_day_cnt <= new PBInt(7)); li_day_cnt = (li_day_cnt + new PBInt(1))) {
			ll_day_tot = (PBLong)(((PBArray)(il_day_cnt))[li_day_cnt]);
			ll_time_taken = (PBLong)(((PBArray)(il_dwork_secs))[li_day_cnt]);
			// ll_SQLCode is reused as scratch for the weekday product, e.g. 28800 × 3 days =
			// 86400, which is added to that weekday's total.
			ll_SQLCode = (ll_time_taken * ll_day_tot);
			((PBArray)(il_day_tot))[li_day_cnt] = (((PBLong)(((PBArray)(il_day_tot))[li_day_cnt])) + ll_SQLCode);
		}
	}
	// The variable is reset and reused as the sum of all seven weekday totals.
	ll_SQLCode = new PBLong(0);
	for (li_day_nbr = new PBInt(1); (li_day_nbr <= new PBInt(7)); li_day_nbr = (li_day_nbr + new PBInt(1))) {
		ll_SQLCode = (ll_SQLCode + (PBLong)(((PBArray)(il_day_tot))[li_day_nbr]));
	}
	if ( ( ll_SQLCode == (PBLong)(new PBInt(0)) ) ) {
		ll_time_taken = (PBLong)(new PBInt(0));
	} else {
		// The total is divided by 60, e.g. 86400 becomes 1440. The zero branch skips the division
		// when nothing was accumulated.
		ll_time_taken = (PBLong)((PBDouble)(ll_SQLCode) / (PBDouble)(new PBInt(60)));
	}
	lstr_loc.s_taken_hrs = ll_time_taken;
	// The same amount goes to exactly one of over or under, and the other is set to 0.
	if ( ( lb_swap == new PBBoolean(true) ) ) {
		lstr_loc.s_over_hrs = ll_time_taken;
		lstr_loc.s_under_hrs = (PBLong)(new PBInt(0));
	} else {
		lstr_loc.s_over_hrs = (PBLong)(new PBInt(0));
		lstr_loc.s_under_hrs = ll_time_taken;
	}
	return lstr_loc;
}
#endregion
}
