/*
 * Computes a request's end date and time by walking backwards from the cycle end instant idt_ocome
 * to the latest acceptable working moment, using the per-weekday hour tables it_ftime and
 * it_ttime. When istr_cal_code is empty, uf_chk_date_ok screens each candidate day against the
 * weekend flags and the sr_special_dates table. Otherwise a day is acceptable only if it is listed
 * for that code in sr_cal_dates, and uf_get_prev_cal_date supplies the next earlier listed date.
 * The cursor helpers fetch one row and return a null date when none is found. Every query shares
 * the application's sqlca, so each caller reads SQLCode straight after its own statement.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


	public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// Returns the end instant as a datetime and never moves later than idt_ocome. The
		/// candidate date only steps backwards until a branch sets ls_complete to "N".
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uf_find_end_date",Sybase.PowerBuilder.PBModifier.None,Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBDateTime uf_find_end_date()
		{
			PBLong ll_SQLCode = PBLong.DefaultValue;
			PBInt ll_dayno = PBInt.DefaultValue;
			PBString ls_cal_code = PBString.DefaultValue;
			PBString ls_complete = PBString.DefaultValue;
			PBDate lda_assign_date = PBDate.DefaultValue;
			PBDate lda_end_date = PBDate.DefaultValue;
			PBDate ld_start_date = PBDate.DefaultValue;
			PBDate ld_cycle_start = PBDate.DefaultValue;
			PBTime ltm_assign_time = PBTime.DefaultValue;
			PBTime ltm_end_time = PBTime.DefaultValue;
			PBTime ltm_cycle_end_time = PBTime.DefaultValue;
			PBDateTime ldtm_time = PBDateTime.DefaultValue;
			PBDateTime ldtm_end_date_time = PBDateTime.DefaultValue;
			PBBoolean lb_date_ok = PBBoolean.DefaultValue;

			// The assignment's date and time are used only in the calendar branch, as the result
			// when no earlier calendar date exists.
			ld_start_date = PBSystemFunctions.Date(idt_assign);
			ltm_assign_time = PBSystemFunctions.Time(idt_assign);
			ld_cycle_start = PBSystemFunctions.Date(idt_ocome);
			ltm_cycle_end_time = PBSystemFunctions.Time(idt_ocome);
			lda_end_date = ld_cycle_start;
			ltm_end_time = ltm_cycle_end_time;
			// The loop runs while ls_complete is "Y". Each branch that settles the answer sets it
			// to "N", and every other branch moves lda_end_date earlier.
			ls_complete = "Y";

			while (ls_complete == "Y")
			{
				// An empty calendar code selects the weekend and holiday rules. Any other code
				// makes sr_cal_dates the only source of acceptable days.
				if (istr_cal_code == "")
				{
					lb_date_ok = uf_chk_date_ok(lda_end_date,istr_inc_sat,istr_inc_sun,istr_inc_hol,istr_inc_shol);
					if (lb_date_ok == true)
					{
						// DayNumber gives 1 for Sunday through 7 for Saturday, and that value is
						// the 1-based index into it_ftime and it_ttime.
						ll_dayno = PBSystemFunctions.DayNumber(lda_end_date);
						if (ld_cycle_start == lda_end_date)
						{
							// On the cycle's own day, a cycle end inside that day's window is kept
							// as it is. For example, with a window of 08:00–17:00, a cycle end of
							// 10:00 gives 10:00.
							if (ltm_cycle_end_time >= (PBTime)((PBArray)it_ftime)[(PBLong)ll_dayno] && ltm_cycle_end_time <= (PBTime)((PBArray)it_ttime)[(PBLong)ll_dayno])
							{
								ltm_end_time = ltm_cycle_end_time;
								ls_complete = "N";
							}
							else if (ltm_cycle_end_time > (PBTime)((PBArray)it_ftime)[(PBLong)ll_dayno])
							{
								// The cycle end is outside the window but after its start, so it
								// must be past the close. For example, with a window of
								// 08:00–17:00, a cycle end of 18:00 is clipped to 17:00.
								ltm_end_time = (PBTime)((PBArray)it_ttime)[(PBLong)ll_dayno];
								ls_complete = "N";
							}
							else
							{
								// The cycle end falls before that day's opening, for example
								// 07:00. The search moves to the previous day, and the next pass
								// ends at that day's closing time.
								lda_end_date = PBSystemFunctions.RelativeDate(lda_end_date,new PBInt(-1));
							}
						}
						else
						{
							// A day earlier than the cycle's own day is fully worked, so its
							// closing time is the latest usable moment.
							ltm_end_time = (PBTime)((PBArray)it_ttime)[(PBLong)ll_dayno];
							ls_complete = "N";
						}
					}
					else
					{
						// Excluded days are skipped with continue, so the loop tries the previous
						// day with no end time set.
						lda_end_date = PBSystemFunctions.RelativeDate(lda_end_date,new PBInt(-1));
						continue;
					}
				}
				else
				{
					ldtm_time = PBSystemFunctions.DateTime(lda_end_date);
					IPBValue[] lv_params = new IPBValue[] {istr_cal_code,ldtm_time};
					IPBValue[] lv_into = new IPBValue[] {ls_cal_code};
					// The statement text is split where the parameters go: cal_code binds to the
					// first value and cal_date to the second. Only the SQLCode is used, not the
					// fetched code.
					DBStatement lstm_select = new DBStatement(new DBStatement(new string[] {
						"select cal_code     from sr_cal_dates    where cal_code = ",
						"    and cal_date = ",
						" "},lv_params),new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,lstm_select,lv_params,lv_into,new PBDataType[] {PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
					ls_cal_code = (PBString)lv_into[0];
					ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// SQLCode 0 means the date is listed for the calendar. Any other result,
					// including a failure, goes to the search for an earlier listed date.
					if (ll_SQLCode == 0)
					{

						ls_complete = "N";
						// Calendar days are not checked against the hour window. On the cycle's
						// day the cycle end time is kept unchanged.
						if (ld_cycle_start == lda_end_date)
						{
							ltm_end_time = ltm_cycle_end_time;
						}
						else
						{
							ll_dayno = PBSystemFunctions.DayNumber(lda_end_date);
							ltm_end_time = (PBTime)((PBArray)it_ttime)[(PBLong)ll_dayno];
						}
					}
					else
					{
						// The returned date is strictly earlier, so the next pass queries it
						// again, normally finds it, and uses its closing time.
						lda_assign_date = uf_get_prev_cal_date(istr_cal_code,lda_end_date);
						if (PBSystemFunctions.IsNull(lda_assign_date))
						{
							// When no earlier listed date exists, the result falls back to the
							// assignment's own date and time.
							ls_complete = "N";
							lda_end_date = ld_start_date;
							ltm_end_time = ltm_assign_time;
						}
						else
						{
							lda_end_date = lda_assign_date;
						}
					}
				}
			}
			// The date and time are combined only once the loop has settled both parts.
			ldtm_end_date_time = PBSystemFunctions.DateTime(lda_end_date,ltm_end_time);
			return ldtm_end_date_time;
		}
		/// <summary>
		/// Returns false if the date is a Saturday or Sunday whose flag is "N", or a special date
		/// of type "H" or "S" whose flag is "N". Any flag value other than "N" lets that kind of
		/// day through.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uf_chk_date_ok",Sybase.PowerBuilder.PBModifier.None,Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBBoolean uf_chk_date_ok(Sybase.PowerBuilder.PBDate a_date,Sybase.PowerBuilder.PBString a_inc_sat,Sybase.PowerBuilder.PBString a_inc_sun,Sybase.PowerBuilder.PBString a_inc_hol,Sybase.PowerBuilder.PBString a_inc_shol)
		{
			PBLong ll_SQLCode = PBLong.DefaultValue;
			PBInt ll_dayno = PBInt.DefaultValue;
			PBString ls_cal_code = PBString.DefaultValue;
			PBString ls_sat = PBString.DefaultValue;
			PBString ls_sun = PBString.DefaultValue;
			PBString ls_hol = PBString.DefaultValue;
			PBString ls_shol = PBString.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBDate ld_date = PBDate.DefaultValue;
			PBDateTime ldt_date = PBDateTime.DefaultValue;
			PBBoolean lb_result = PBBoolean.DefaultValue;

			ld_date = a_date;
			ls_sat = a_inc_sat;
			ls_sun = a_inc_sun;
			ls_hol = a_inc_hol;
			ls_shol = a_inc_shol;
			lb_result = new PBBoolean(false);
			ll_dayno = PBSystemFunctions.DayNumber(ld_date);
			// Day number 7 is Saturday and day number 1 is Sunday, as returned by DayNumber.
			if (ll_dayno == 7 && ls_sat == "N")
			{
				return lb_result;
			}
			if (ll_dayno == 1 && ls_sun == "N")
			{
				return lb_result;
			}

			// The date becomes a datetime at midnight so it can be compared with special_date.
			ldt_date = PBSystemFunctions.DateTime(ld_date);
			ls_type = "H";
			IPBValue[] lv_params = new IPBValue[] {ldt_date,ls_type};
			IPBValue[] lv_into = new IPBValue[] {ls_cal_code};
			DBStatement lstm_select = new DBStatement(new DBStatement(new string[] {
				"select date_type     from sr_special_dates    where special_date = ",
				"    and date_type = ",
				" "},lv_params),new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,lstm_select,lv_params,lv_into,new PBDataType[] {PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
			ls_cal_code = (PBString)lv_into[0];
			ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A holiday row only excludes the date when holidays are not included. A nonzero
			// SQLCode, including an error, lets the check carry on.
			if (ll_SQLCode == 0 && ls_hol == "N")
			{
				return lb_result;
			}
			// The same query runs again with type "S", checked against a_inc_shol.
			ls_type = "S";
			IPBValue[] lv_params1 = new IPBValue[] {ldt_date,ls_type};
			IPBValue[] lv_into1 = new IPBValue[] {ls_cal_code};
			DBStatement lstm_select1 = new DBStatement(new DBStatement(new string[] {
				"select date_type     from sr_special_dates    where special_date = ",
				"    and date_type = ",
				" "},lv_params1),new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,lstm_select1,lv_params1,lv_into1,new PBDataType[] {PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
			ls_cal_code = (PBString)lv_into1[0];
			ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (ll_SQLCode == 0 && ls_shol == "N")
			{
				return lb_result;
			}

			lb_result = new PBBoolean(true);
			return lb_result;
		}

		/// <summary>
		/// Returns the first sr_cal_dates entry for the code that is strictly after a_date, or a
		/// null date if there is none.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uf_get_next_cal_date",Sybase.PowerBuilder.PBModifier.None,Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBDate uf_get_next_cal_date(Sybase.PowerBuilder.PBString a_code,Sybase.PowerBuilder.PBDate a_date)
		{
			PBLong ll_SQLCode = PBLong.DefaultValue;
			PBString ls_code = PBString.DefaultValue;
			PBDate ld_date = PBDate.DefaultValue;
			PBDateTime ldt_fetch = PBDateTime.DefaultValue;
			PBDateTime ldt_next_cal_date = PBDateTime.DefaultValue;

			ls_code = a_code;
			ld_date = a_date;
			ldt_fetch = PBSystemFunctions.DateTime(ld_date);
			DBCursor sqlfunc = null;
			// The ascending order makes the single fetch return the nearest later date.
			sqlfunc = new DBCursor("__DBVARPrefix_c1",new string[] {
				"   select cal_date    from sr_cal_dates    where cal_code = ",
				"    and cal_date > ",
				"    order by cal_date asc "},new IPBValue[] {ls_code,ld_date},c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,sqlfunc);
			IPBValue[] lv_into = new IPBValue[] {ldt_next_cal_date};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,sqlfunc,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.DateTime},lv_into);
			ldt_next_cal_date = (PBDateTime)lv_into[0];
			// SQLCode is read before Close because Close also sets sqlca.SQLCode. A value of 100
			// (no row) or an error both lead to a null result.
			ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,sqlfunc);
			if (ll_SQLCode == 0)
			{
				ld_date = PBSystemFunctions.Date(ldt_next_cal_date);
			}
			else
			{
				ld_date.SetNull();
			}
			return ld_date;
		}

		/// <summary>
		/// Mirrors uf_get_next_cal_date, but looks for the nearest listed date strictly before
		/// a_date, which is why it sorts descending. It returns a null date when there is no
		/// earlier entry.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uf_get_prev_cal_date",Sybase.PowerBuilder.PBModifier.None,Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBDate uf_get_prev_cal_date(Sybase.PowerBuilder.PBString a_code,Sybase.PowerBuilder.PBDate a_date)
		{
			PBLong ll_SQLCode = PBLong.DefaultValue;
			PBString ls_code = PBString.DefaultValue;
			PBDate ld_date = PBDate.DefaultValue;
			PBDateTime ldt_fetch = PBDateTime.DefaultValue;
			PBDateTime ldt_prev_cal_date = PBDateTime.DefaultValue;

			ls_code = a_code;
			ld_date = a_date;
			ldt_fetch = PBSystemFunctions.DateTime(ld_date);
			DBCursor sqlfunc = null;
			sqlfunc = new DBCursor("__DBVARPrefix_c1",new string[] {
				"   select cal_date    from sr_cal_dates    where cal_code = ",
				"    and cal_date < ",
				"    order by cal_date desc "},new IPBValue[] {ls_code,ld_date},c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,sqlfunc);
			IPBValue[] lv_into = new IPBValue[] {ldt_prev_cal_date};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,sqlfunc,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.DateTime},lv_into);
			ldt_prev_cal_date = (PBDateTime)lv_into[0];
			// The fetch result is captured before Close for the same reason, because Close would
			// overwrite the shared SQLCode.
			ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,sqlfunc);
			if (ll_SQLCode == 0)
			{
				ld_date = PBSystemFunctions.Date(ldt_prev_cal_date);
			}
			else
			{
				ld_date.SetNull();
			}
			return ld_date;
		}
	}
