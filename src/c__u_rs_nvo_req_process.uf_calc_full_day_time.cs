/*
 * Fills the instance array il_day_cnt with a count for each weekday number over the span between
 * idt_assign and idt_ocome. Weekday numbers run from 1 for Sunday to 7 for Saturday, as DayNumber
 * returns them. With an empty calendar code, uf_calc_full_day_time asks uf_calc_day_count for the
 * count of each weekday. It then walks sr_special_dates and lowers a weekday's count for each
 * holiday ('H') or special ('S') date whose include flag is "N". With a calendar code, it instead
 * counts the sr_cal_dates rows for that code, weekday by weekday, and Sundays and Saturdays are
 * left out when istr_inc_sun or istr_inc_sat is "N".
 */
using System;
using System.Data;
using Sybase.PowerBuilder;

	public partial class c__u_rs_nvo_req_process : PBNonVisualObject
	{
		/// <summary>
		/// Reads istr_cal_code, the flags istr_inc_sun, istr_inc_sat, istr_inc_hol and
		/// istr_inc_shol, and the datetimes idt_assign and idt_ocome. It writes il_day_cnt through
		/// the application's sqlca transaction and returns nothing. Which entries get written
		/// depends on the flags, so the entry for a left-out weekday keeps whatever it held before
		/// the call.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uf_calc_full_day_time", PBModifier.Public, PBFunctionType.Function)]
		public virtual void uf_calc_full_day_time()
		{
			Sybase.PowerBuilder.PBLong ll_dec = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_start = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_tot = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBInt li_day = PBInt.DefaultValue;
			Sybase.PowerBuilder.PBInt li_day_no = PBInt.DefaultValue;
			Sybase.PowerBuilder.PBString ls_date_type = PBString.DefaultValue;
			Sybase.PowerBuilder.PBDate ld_tempdate = PBDate.DefaultValue;
			Sybase.PowerBuilder.PBDate ld_to = PBDate.DefaultValue;
			Sybase.PowerBuilder.PBDate ld_from = PBDate.DefaultValue;
			Sybase.PowerBuilder.PBTime ld_time = PBTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime ldt_date = PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime ldt_tofrom = PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime ldt_to = PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime ldt_from_time = PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime ldt_to_time = PBDateTime.DefaultValue;
			// Both cursors are locals, so they are null on entry and are built fresh in each call
			// before being opened.
			Sybase.PowerBuilder.DB.DBCursor ldc_cur = null;
			Sybase.PowerBuilder.DB.DBCursor ldc_cur_sdate = null;
			IPBValue[] __ptr_objs_;
			IPBValue[] __ptr_objs_1;
			IPBValue[] __ptr_objs_2;

			#region Sequence Line  : 5
			// An empty calendar code selects weekday arithmetic; any other code selects counting
			// the dates stored for that code.
			if ((bool)(istr_cal_code == new PBString("")))
			#endregion
			{
				#region Sequence Line  : 8
				ld_tempdate = PBSystemFunctions.Date((PBAny)idt_assign);
				#endregion

				#region Sequence Line  : 9
				// The span leaves out both end days. For an assign date on a Monday and an outcome
				// date on the Friday of the next week, ld_from is that Tuesday and ld_to is the
				// following Thursday.
				ld_from = PBSystemFunctions.RelativeDate(ld_tempdate, new Sybase.PowerBuilder.PBInt(1));
				#endregion

				#region Sequence Line  : 11
				ld_tempdate = PBSystemFunctions.Date((PBAny)idt_ocome);
				#endregion

				#region Sequence Line  : 12
				ld_to = PBSystemFunctions.RelativeDate(ld_tempdate, new Sybase.PowerBuilder.PBInt(-1));
				#endregion

				#region Sequence Line  : 14
				li_day = new Sybase.PowerBuilder.PBInt(0);
				#endregion

				#region Sequence Line  : 16
				// Walks li_day from 1 to 7. A continue in a do-while jumps to the loop test, so
				// skipping Sunday (1) goes on with 2, while skipping Saturday (7) ends the loop.
				do
				{
					#region Sequence Line  : 18
					li_day = (PBInt)((PBLong)li_day + (PBLong)new Sybase.PowerBuilder.PBInt(1));
					#endregion

					#region Sequence Line  : 20
					if ((bool)(li_day == new Sybase.PowerBuilder.PBInt(1) & istr_inc_sun == new Sybase.PowerBuilder.PBString("N")))
					#endregion
					{
						#region Sequence Line  : 22
						continue;
						#endregion
					}

					#region Sequence Line  : 24
					if ((bool)(li_day == new Sybase.PowerBuilder.PBInt(7) & istr_inc_sat == new Sybase.PowerBuilder.PBString("N")))
					#endregion
					{
						#region Sequence Line  : 26
						continue;
						#endregion
					}

					#region Sequence Line  : 28
					// ll_dec is reused in this method: here it holds one weekday's count, and
					// later a SQLCode.
					ll_dec = uf_calc_day_count(li_day, ld_from, ld_to);
					#endregion

					#region Sequence Line  : 30
					((PBArray)il_day_cnt)[(Sybase.PowerBuilder.PBLong)li_day] = ll_dec;
					#endregion
				} while ((bool)((PBLong)li_day < (PBLong)new Sybase.PowerBuilder.PBInt(7)));
				#endregion
			}
			else
			{
				#region Sequence Line  : 38
				ld_tempdate = PBSystemFunctions.Date((PBAny)idt_assign);
				#endregion

				#region Sequence Line  : 39
				// Only the date part of each bound is kept, so the time of day in idt_assign and
				// idt_ocome plays no part in the range below.
				ldt_from_time = PBSystemFunctions.DateTime((PBAny)ld_tempdate);
				#endregion

				#region Sequence Line  : 41
				ld_tempdate = PBSystemFunctions.Date((PBAny)idt_ocome);
				#endregion

				#region Sequence Line  : 42
				ldt_to_time = PBSystemFunctions.DateTime((PBAny)ld_tempdate);
				#endregion

				#region Sequence Line  : 44
				// ll_tot caps the fetch loop below; it is the row count for the same filter the
				// cursor uses.
				ll_tot = (PBLong)new Sybase.PowerBuilder.PBInt(0);
				#endregion

				#region Sequence Line  : 6
				__ptr_objs_ = new IPBValue[1];
				__ptr_objs_[0] = ll_tot;
				nint __db_0 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				string[] __sql_0 = new string[4];
				__sql_0[0] = "select Count (*)    from sr_cal_dates    where cal_code = ";
				__sql_0[1] = "    and cal_date >= ";
				__sql_0[2] = "    and cal_date <= ";
				__sql_0[3] = " ";
				__ptr_objs_1 = new IPBValue[3];
				__ptr_objs_1[0] = istr_cal_code;
				__ptr_objs_1[1] = ldt_from_time;
				__ptr_objs_1[2] = ldt_to_time;
				Sybase.PowerBuilder.DB.DBStatement __stmt_0 = new Sybase.PowerBuilder.DB.DBStatement(__sql_0, __ptr_objs_1);
				Sybase.PowerBuilder.DB.DBOutputVarInfo[] __dboutpvars0 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
				__dboutpvars0[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
				// The three values fill the gaps between the four SQL fragments in order. The
				// count comes back in __ptr_objs_ and is copied into ll_tot on the next line.
				Sybase.PowerBuilder.DB.PBSQL.Select(__db_0, new Sybase.PowerBuilder.DB.DBStatement(__stmt_0, __dboutpvars0), new IPBValue[] {
						istr_cal_code, ldt_from_time, ldt_to_time} , __ptr_objs_, new PBDataType[] {
						PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
				ll_tot = (PBLong)__ptr_objs_[0];
				#endregion

				#region Sequence Line  : 48
				if ((ldc_cur == null))
				{
					__ptr_objs_2 = new IPBValue[3];
					__ptr_objs_2[0] = istr_cal_code;
					__ptr_objs_2[1] = ldt_from_time;
					__ptr_objs_2[2] = ldt_to_time;
					// Uses the same filter as the count, ordered by date, so ll_tot is the number
					// of rows this cursor is expected to yield.
					ldc_cur = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[] {
							"   select cal_date    from sr_cal_dates    where cal_code = ", "    and cal_date >= ", "    and cal_date <= ", "    order by cal_date asc "
							}, __ptr_objs_2, c__traveller.GetCurrentApplication().sqlca);
				}
				#endregion

				#region Sequence Line  : 54
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_cur);
				#endregion

				#region Sequence Line  : 56
				ll_start = (PBLong)new Sybase.PowerBuilder.PBInt(0);
				#endregion

				#region Sequence Line  : 58
				// Stops after ll_tot rows have advanced ll_start, or as soon as a fetch fails,
				// whichever comes first.
				while ((bool)(ll_start < ll_tot))
				{
					#region Sequence Line  : 6
					__ptr_objs_ = new IPBValue[1];
					__ptr_objs_[0] = ldt_date;
					nint __db_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.DBCursor __dc_0 = ldc_cur;
					PBDataType[] __dbcoltypes1 = new PBDataType[1];
					__dbcoltypes1[0] = PBDataType.Date;
					Sybase.PowerBuilder.DB.PBSQL.Fetch(__db_1, __dc_0, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
							}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), __dbcoltypes1, __ptr_objs_);
					ldt_date = (PBDateTime)__ptr_objs_[0];
					// SQLCode is 0 when a row was fetched and non-zero at the end of the rows or
					// on an error.
					ll_dec = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					#endregion

					#region Sequence Line  : 70
					if ((bool)(ll_dec != (PBLong)new Sybase.PowerBuilder.PBInt(0)))
					#endregion
					{
						// Setting ll_start to ll_tot ends the loop without a break.
						ll_start = ll_tot;
					}
					else
					{
						#region Sequence Line  : 72
						ld_tempdate = PBSystemFunctions.Date((PBAny)ldt_date);
						#endregion

						#region Sequence Line  : 73
						ld_time = PBSystemFunctions.Time((PBAny)ldt_date);
						#endregion

						#region Sequence Line  : 75
						li_day_no = PBSystemFunctions.DayNumber(ld_tempdate);
						#endregion

						#region Sequence Line  : 78
						// A null day number leaves il_day_cnt unchanged but still advances
						// ll_start.
						if (!(bool)PBSystemFunctions.IsNull((PBAny)li_day_no))
						#endregion
						{
							#region Sequence Line  : 84
							// A row skipped here does not advance ll_start, because continue jumps
							// straight to the loop test. Once any row is skipped, the loop can
							// only end when a later fetch returns a non-zero SQLCode.
							if ((bool)(li_day_no == new Sybase.PowerBuilder.PBInt(1) & istr_inc_sun == new Sybase.PowerBuilder.PBString("N")))
							#endregion
							{
								#region Sequence Line  : 86
								continue;
								#endregion
							}

							#region Sequence Line  : 88
							// Saturday is day 7 and follows the same rule as Sunday, using
							// istr_inc_sat.
							if ((bool)(li_day_no == new Sybase.PowerBuilder.PBInt(7) & istr_inc_sat == new Sybase.PowerBuilder.PBString("N")))
							#endregion
							{
								#region Sequence Line  : 90
								continue;
								#endregion
							}

							#region Sequence Line  : 92
							((PBArray)il_day_cnt)[(Sybase.PowerBuilder.PBLong)li_day_no] = ((PBLong)(object)((PBArray)il_day_cnt)[(Sybase.PowerBuilder.PBLong)li_day_no] + (PBLong)new Sybase.PowerBuilder.PBInt(1));
							#endregion
						}

						#region Sequence Line  : 95
						// Only counted rows and null-day rows reach this step. The increment above
						// adds to the value il_day_cnt already held for that weekday rather than
						// setting it.
						ll_start += (PBLong)new Sybase.PowerBuilder.PBInt(1);
						#endregion
					}
				}
				#endregion

				#region Sequence Line  : 98
				// The cursor is closed before the special-date pass, and that pass runs only for
				// an empty calendar code.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_cur);
				#endregion
			}

			#region Sequence Line  : 100
			// The holiday adjustment applies only to the weekday-arithmetic branch; a count taken
			// from a calendar code is left as fetched.
			if ((bool)(istr_cal_code == new PBString("")))
			#endregion
			{
				#region Sequence Line  : 101
				// Reuses the shifted span ld_from to ld_to, so special dates on the assign or
				// outcome day itself fall outside the query.
				ldt_tofrom = PBSystemFunctions.DateTime((PBAny)ld_from);
				#endregion

				#region Sequence Line  : 102
				ldt_to = PBSystemFunctions.DateTime((PBAny)ld_to);
				#endregion

				#region Sequence Line  : 104
				if ((ldc_cur_sdate == null))
				{
					__ptr_objs_2 = new IPBValue[2];
					__ptr_objs_2[0] = ldt_tofrom;
					__ptr_objs_2[1] = ldt_to;
					// Selects only holiday ('H') and special ('S') rows within the span.
					ldc_cur_sdate = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[] {
							"   select special_date,date_type,from_time,to_time    from sr_special_dates    where special_date >= ", "    and special_date <= ", "    and (date_type = 'H' or date_type = 'S')"
							}, __ptr_objs_2, c__traveller.GetCurrentApplication().sqlca);
				}
				#endregion

				#region Sequence Line  : 110
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_cur_sdate);
				#endregion

				#region Sequence Line  : 112
				ll_dec = (PBLong)new Sybase.PowerBuilder.PBInt(0);
				#endregion

				#region Sequence Line  : 114
				// Loops until a fetch sets ll_dec to a non-zero SQLCode; a continue inside the
				// loop simply moves on to fetch the next row.
				while ((bool)(ll_dec == (PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					#region Sequence Line  : 6
					__ptr_objs_ = new IPBValue[4];
					__ptr_objs_[0] = ldt_date;
					__ptr_objs_[1] = ls_date_type;
					__ptr_objs_[2] = ldt_from_time;
					__ptr_objs_[3] = ldt_to_time;
					nint __db_3 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.PBSQL.Fetch(__db_3, ldc_cur_sdate, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[4] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
							}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {
							PBDataType.Date, PBDataType.String, PBDataType.Date, PBDataType.Date}, __ptr_objs_);
					ldt_date = (PBDateTime)__ptr_objs_[0];
					ls_date_type = (PBString)__ptr_objs_[1];
					ldt_from_time = (PBDateTime)__ptr_objs_[2];
					ldt_to_time = (PBDateTime)__ptr_objs_[3];
					ll_dec = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					#endregion

					#region Sequence Line  : 119
					if ((bool)(ll_dec == (PBLong)new Sybase.PowerBuilder.PBInt(0)))
					#endregion
					{
						#region Sequence Line  : 121
						ld_tempdate = PBSystemFunctions.Date((PBAny)ldt_date);
						#endregion

						#region Sequence Line  : 123
						li_day_no = PBSystemFunctions.DayNumber(ld_tempdate);
						#endregion

						#region Sequence Line  : 126
						if ((bool)PBSystemFunctions.IsNull((PBAny)li_day))
						#endregion
						{
							#region Sequence Line  : 128
							continue;
							#endregion
						}

						#region Sequence Line  : 132
						// & binds tighter than |, so this reads as (type H and istr_inc_hol "N")
						// or (type S and istr_inc_shol "N"). For example, a holiday on a Wednesday
						// with istr_inc_hol "N" lowers il_day_cnt[4] by one, while with "Y" the
						// entry is untouched.
						if ((bool)(ls_date_type == new Sybase.PowerBuilder.PBString("H") & istr_inc_hol == new Sybase.PowerBuilder.PBString("N") | ls_date_type == new Sybase.PowerBuilder.PBString("S") & istr_inc_shol == new Sybase.PowerBuilder.PBString("N")))
						#endregion
						{
							#region Sequence Line  : 134
							((PBArray)il_day_cnt)[(Sybase.PowerBuilder.PBLong)li_day_no] = ((PBLong)(object)((PBArray)il_day_cnt)[(Sybase.PowerBuilder.PBLong)li_day_no] - (PBLong)new Sybase.PowerBuilder.PBInt(1));
							#endregion
						}
					}
				}
				#endregion

				#region Sequence Line  : 138
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_cur_sdate);
				#endregion
			}
			#region Sequence Line  : 143
			return;
			#endregion
		}

		/// <summary>
		/// Counts how often weekday a_day_no (1 to 7, as DayNumber numbers them) falls between
		/// a_from and a_to, with both end days included. It first finds ll_mod, the offset in days
		/// from a_from to the first such weekday. It then counts that first occurrence plus one per
		/// full week after it, and for spans of 8 days or more it may add one after comparing day
		/// numbers near the end.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uf_calc_day_count", PBModifier.Public, PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBLong uf_calc_day_count(Sybase.PowerBuilder.PBInt a_day_no, Sybase.PowerBuilder.PBDate a_from, Sybase.PowerBuilder.PBDate a_to)
		{
			Sybase.PowerBuilder.PBLong ll_return = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_days = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_start = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_cnt_wts = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_mod = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_end = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_mdln = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_cmp = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_add = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_remainder = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBInt li_day = PBInt.DefaultValue;
			Sybase.PowerBuilder.PBDate ld_from = PBDate.DefaultValue;
			Sybase.PowerBuilder.PBDate ld_to = PBDate.DefaultValue;

			#region Sequence Line  : 157
			li_day = a_day_no;
			#endregion

			#region Sequence Line  : 158
			ld_from = a_from;
			#endregion

			#region Sequence Line  : 159
			ld_to = a_to;
			#endregion

			#region Sequence Line  : 160
			ll_cmp = (PBLong)li_day;
			#endregion

			#region Sequence Line  : 161
			// DaysAfter gives a_to minus a_from in days, so equal dates give 0. A reversed span
			// gives a negative number, which reaches the short-span branch and returns 0.
			ll_days = PBSystemFunctions.DaysAfter(ld_from, ld_to);
			#endregion

			#region Sequence Line  : 162
			ll_start = (PBLong)PBSystemFunctions.DayNumber(ld_from);
			#endregion

			#region Sequence Line  : 163
			ll_end = (PBLong)PBSystemFunctions.DayNumber(ld_to);
			#endregion

			#region Sequence Line  : 164
			// ll_mod ends up between 0 and 6. For a Monday start (2) and Wednesday (4), 7 + 4 - 2
			// = 9, less 7 gives 2; for a Thursday start (5) and Monday (2), 7 + 2 - 5 = 4.
			if ((bool)(ll_cmp == ll_start))
			#endregion
			{
				#region Sequence Line  : 164
				ll_mod = (PBLong)new Sybase.PowerBuilder.PBInt(0);
				#endregion
			}
			else
			{
				#region Sequence Line  : 166
				ll_mod = (PBLong)new Sybase.PowerBuilder.PBInt(7) + ll_cmp - ll_start;
				#endregion
			}

			#region Sequence Line  : 168
			if ((bool)(ll_mod > (PBLong)new Sybase.PowerBuilder.PBInt(7)))
			#endregion
			{
				#region Sequence Line  : 168
				ll_mod -= (PBLong)new Sybase.PowerBuilder.PBInt(7);
				#endregion
			}

			#region Sequence Line  : 170
			// A span under 8 days holds the weekday at most once, or twice when it spans exactly
			// 7 days from that weekday. For example, Monday to Thursday (3 days) holds Wednesday
			// (offset 2) once.
			if ((bool)(ll_days < (PBLong)new Sybase.PowerBuilder.PBInt(8)))
			#endregion
			{
				#region Sequence Line  : 170
				if ((bool)(ll_mod <= ll_days))
				#endregion
				{
					#region Sequence Line  : 170
					ll_return = (PBLong)new Sybase.PowerBuilder.PBInt(1);
					if ((bool)(ll_days - ll_mod >= (PBLong)new Sybase.PowerBuilder.PBInt(7)))
					{
						ll_return += (PBLong)new Sybase.PowerBuilder.PBInt(1);
					}
					#endregion
				}
				else
				{
					#region Sequence Line  : 172
					ll_return = (PBLong)new Sybase.PowerBuilder.PBInt(0);
					#endregion
				}
				#region Sequence Line  : 170
				return ll_return;
				#endregion
			}

			#region Sequence Line  : 176
			// Counts the first occurrence plus the whole weeks after it. For example, days 20 and
			// offset 2 give 1 + 18/7, truncated to 3.
			ll_cnt_wts = (PBLong)(PBSystemFunctions.Truncate((PBDouble)new Sybase.PowerBuilder.PBInt(1) + ((PBDouble)ll_days - (PBDouble)ll_mod) / (PBDouble)new Sybase.PowerBuilder.PBInt(7), 0));
			#endregion

			#region Sequence Line  : 178
			ll_add = (PBLong)new Sybase.PowerBuilder.PBInt(0);
			#endregion

			#region Sequence Line  : 180
			// ll_remainder is one less than the number of days after the last counted occurrence,
			// so it lies between -1 and 5. With days 20, offset 2 and three occurrences, it is 20
			// - 2 - 14 - 1 = 3.
			ll_remainder = ll_days - ll_mod - (ll_cnt_wts - (PBLong)new Sybase.PowerBuilder.PBInt(1)) * (PBLong)new Sybase.PowerBuilder.PBInt(7) - (PBLong)new Sybase.PowerBuilder.PBInt(1);
			#endregion

			#region Sequence Line  : 182
			if ((bool)(ll_remainder > (PBLong)new Sybase.PowerBuilder.PBInt(0)))
			#endregion
			{
				#region Sequence Line  : 184
				// ll_mdln is the weekday of the day ll_remainder days before a_to. In the example
				// above, from a Monday start a_to is a Sunday (end 1), and three days before it is
				// a Thursday (5). For Wednesday (4) none of the three tests below holds, so ll_add
				// stays 0 and the result is 3.
				ll_mdln = (PBLong)PBSystemFunctions.DayNumber(PBSystemFunctions.RelativeDate(ld_to, (PBInt)(-ll_remainder)));
				#endregion

				#region Sequence Line  : 185
				// Each of the three tests sets ll_add to 1 for one ordering of ll_cmp, ll_mdln and
				// ll_end. When none of them holds, or when ll_remainder is 0 or less, nothing is
				// added.
				if ((bool)(ll_cmp >= ll_mdln & ll_mdln >= ll_end & ll_cmp >= ll_end))
				#endregion
				{
					#region Sequence Line  : 187
					ll_add = (PBLong)new Sybase.PowerBuilder.PBInt(1);
					#endregion
				}
				else
				{
					#region Sequence Line  : 189
					if ((bool)(ll_cmp >= ll_mdln & ll_mdln <= ll_end & ll_cmp <= ll_end))
					#endregion
					{
						#region Sequence Line  : 191
						ll_add = (PBLong)new Sybase.PowerBuilder.PBInt(1);
						#endregion
					}
					else
					{
						#region Sequence Line  : 193
						if ((bool)(ll_cmp <= ll_mdln & ll_mdln >= ll_end & ll_cmp <= ll_end))
						#endregion
						{
							#region Sequence Line  : 195
							ll_add = (PBLong)new Sybase.PowerBuilder.PBInt(1);
							#endregion
						}
					}
				}
			}

			#region Sequence Line  : 199
			ll_return = ll_cnt_wts + ll_add;
			#endregion

			#region Sequence Line  : 203
			return ll_return;
			#endregion
		}
	}
