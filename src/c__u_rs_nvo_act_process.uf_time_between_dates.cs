	/*
	 * Measures working time between two date-times for an action by driving a shared set of
	 * instance fields through a fixed sequence of helper calls. The three date entry points store
	 * the action id, clear the per-weekday arrays il_day_tot and il_day_cnt, and call
	 * uf_load_day_work and uf_get_act_dets. uf_find_start_date and uf_find_end_date then replace
	 * idt_assign and idt_ocome. The partial-day and full-day helpers fill il_day_tot for seven
	 * weekdays, and that array is summed and divided by 60. The suspend calculation reads
	 * idt_assign and idt_ocome as an earlier call left them and reruns the same sequence once for
	 * each suspension period it keeps.
	 */
	using Sybase.PowerBuilder;
	using Sybase.PowerBuilder.DB;
	using Sybase.PowerBuilder.Web;
	using System;
	
	public partial class c__u_rs_nvo_act_process : PBNonVisualObject
	{
		/// <summary>
		/// Returns the summed weekday totals between the adjusted start and end, divided by 60 and
		/// converted to a whole number; for example, a sum of 7200 gives 120. It leaves idt_assign
		/// and idt_ocome holding the adjusted bounds, which uf_calc_suspend_time later reads.
		/// </summary>
		[PBFunction(PBModifier.Public)]
		public virtual PBLong uf_time_between_dates(PBLong a_act_id, PBDateTime a_from_dt, PBDateTime a_to_dt)
		{
			PBLong ll_days;
			PBUnboundedLongArray lla_zero = new PBUnboundedLongArray();
			PBLong ll_day_cnt;
			PBLong ll_day_work;
			PBLong ll_total_work;
			PBLong ll_total_mins;
			PBInt ll_i;
			PBDate ld_assign_day;
			PBDate ld_return_day;
			PBDate ld_day;
			PBDate ld_end_time;
			PBDateTime ldt_assign_dt;
			PBDateTime ldt_return_dt;
			ll_days = default(PBLong);
			ll_day_cnt = default(PBLong);
			ll_day_work = default(PBLong);
			ll_total_work = default(PBLong);
			ll_total_mins = default(PBLong);
			ll_i = default(PBInt);
			ld_assign_day = default(PBDate);
			ld_return_day = default(PBDate);
			ld_day = default(PBDate);
			ld_end_time = default(PBDate);
			ldt_assign_dt = default(PBDateTime);
			ldt_return_dt = default(PBDateTime);
			this.il_act_id = a_act_id;
			ldt_assign_dt = a_from_dt;
			ldt_return_dt = a_to_dt;
			// Assigning an empty array clears both per-weekday arrays, so totals from an earlier
			// call on this object do not carry over.
			this.il_day_tot.AssignFrom(lla_zero);
			this.il_day_cnt.AssignFrom(lla_zero);
			// These loads run before any date adjustment, in the same order as in
			// uf_get_start_date and uf_get_end_date.
			this.uf_load_day_work();
			this.uf_get_act_dets();
			// The raw bounds are stored first because uf_find_start_date and uf_find_end_date take
			// no arguments, so the inputs reach them only through these fields.
			this.idt_assign = ldt_assign_dt;
			this.idt_ocome = ldt_return_dt;
			this.idt_assign = this.uf_find_start_date();
			ld_assign_day = PBSystemFunctions.Date(this.idt_assign);
			this.idt_ocome = this.uf_find_end_date();
			ld_return_day = PBSystemFunctions.Date(this.idt_ocome);
			this.uf_calc_first_day_time();
			ld_day = PBSystemFunctions.Date(this.idt_assign);
			ld_end_time = PBSystemFunctions.Date(this.idt_ocome);
			// The last-day portion is computed only when start and end fall on different dates; a
			// same-day span is handled by the first-day call alone.
			if (ld_day != ld_end_time)
			{
				this.uf_calc_last_day_time();
			}
			ll_days = PBSystemFunctions.DaysAfter(ld_day, ld_end_time);
			// The full-day pass is skipped only when istr_cal_code is empty and the end date is
			// not after the start date; with a calendar code it runs even for a same-day span.
			if (!(this.istr_cal_code == "" && ll_days < 1))
			{
				this.uf_calc_full_day_time();
				ll_i = 0;
				// For each weekday index from 1 to 7, that weekday's count in il_day_cnt times its
				// il_dwork_secs is added to the partial-day total already in il_day_tot; for
				// example, a count of 2 at 28800 adds 57600.
				while ((ll_i < 7))
				{
					ll_i += 1;
					ll_day_cnt = (PBLong)this.il_day_cnt[(PBLong)ll_i];
					ll_day_work = (PBLong)this.il_dwork_secs[(PBLong)ll_i];
					ll_days = (ll_day_cnt * ll_day_work);
					this.il_day_tot[(PBLong)ll_i] = (PBLong)this.il_day_tot[(PBLong)ll_i] + ll_days;
				}
			}
			ll_day_cnt = 0;
			ll_i = 0;
			while ((ll_i < 7))
			{
				ll_i += 1;
				ll_day_cnt += (PBLong)this.il_day_tot[(PBLong)ll_i];
			}
			// An all-zero total returns 0 without dividing.
			if ((ll_day_cnt == 0))
			{
				ll_total_mins = 0;
			}
			else
			{
				ll_total_mins = (PBLong)((PBDouble)ll_day_cnt / new PBDouble(60));
			}
			return ll_total_mins;
		}
		
		/// <summary>
		/// Resets the per-weekday arrays, loads day work and action details, and returns the start
		/// as adjusted by uf_find_start_date, which also stays in idt_assign.
		/// </summary>
		[PBFunction(PBModifier.Public)]
		public virtual PBDateTime uf_get_start_date(PBLong a_act_id, PBDateTime a_datetime)
		{
			PBUnboundedLongArray lla_zero = new PBUnboundedLongArray();
			PBDateTime ldt_return;
			this.il_act_id = a_act_id;
			ldt_return = a_datetime;
			this.il_day_tot.AssignFrom(lla_zero);
			this.il_day_cnt.AssignFrom(lla_zero);
			this.uf_load_day_work();
			this.uf_get_act_dets();
			this.idt_assign = ldt_return;
			this.idt_assign = this.uf_find_start_date();
			return this.idt_assign;
		}
		
		/// <summary>
		/// Resets the per-weekday arrays, loads day work and action details, and returns the end as
		/// adjusted by uf_find_end_date, which also stays in idt_ocome.
		/// </summary>
		[PBFunction(PBModifier.Public)]
		public virtual PBDateTime uf_get_end_date(PBLong a_act_id, PBDateTime a_datetime)
		{
			PBUnboundedLongArray lla_zero = new PBUnboundedLongArray();
			PBDateTime ldt_return;
			this.il_act_id = a_act_id;
			ldt_return = a_datetime;
			this.il_day_tot.AssignFrom(lla_zero);
			this.il_day_cnt.AssignFrom(lla_zero);
			this.uf_load_day_work();
			this.uf_get_act_dets();
			this.idt_ocome = ldt_return;
			this.idt_ocome = this.uf_find_end_date();
			return this.idt_ocome;
		}
		
		/// <summary>
		/// Sums working time over the action's suspension periods, measured with the same weekday
		/// totals as uf_time_between_dates, and returns it in s_taken_hrs. It relies on idt_assign,
		/// idt_ocome and the day work loaded by an earlier call, and it leaves both date fields
		/// holding the last period's adjusted bounds.
		/// </summary>
		[PBFunction(PBModifier.Public)]
		public virtual c__st_rs_taken uf_calc_suspend_time(PBLong a_act_id)
		{
			// Starts at the default long value and accumulates the per-period results, each
			// already divided by 60 like the single-span result.
			PBLong ll_total_hours = PBLong.DefaultValue;
			PBUnboundedLongArray lla_zero = new PBUnboundedLongArray();
			PBLong ll_days;
			PBLong ll_day_cnt;
			PBLong ll_day_work;
			PBLong ll_suspends;
			PBLong ll_rows;
			PBLong ll_minutes;
			PBInt ll_i;
			PBDate ld_assign_day;
			PBDate ld_return_day;
			PBDate ld_day;
			PBDate ld_end_time;
			PBDate ld_suspend;
			PBDate ld_activate;
			PBDateTime ldt_assign_dt;
			PBDateTime ldt_return_dt;
			PBUnboundedDateTimeArray ldta_suspend = new PBUnboundedDateTimeArray();
			PBUnboundedDateTimeArray ldta_activate = new PBUnboundedDateTimeArray();
			PBDateTime ldt_suspend = PBDateTime.DefaultValue;
			PBDateTime ldt_activate = PBDateTime.DefaultValue;
			c__st_rs_taken lstr_results = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
			DBCursor curs_dt;
			this.il_act_id = a_act_id;
			IPBValue[] args1 = new IPBValue[] { this.il_req_id };
			// The action's request id is fetched first because the suspension rows are selected by
			// both request id and action id.
			DBStatement stmt1 = new DBStatement(new DBStatement(new string[] { "select request_id     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { this.il_act_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(PBSession.CurrentSession.rtthis, stmt1, new IPBValue[] { this.il_act_id }, args1, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			this.il_req_id = (PBLong)args1[0];
			ldt_assign_dt = this.idt_assign;
			ldt_return_dt = this.idt_ocome;
			ld_assign_day = PBSystemFunctions.Date(ldt_assign_dt);
			ld_return_day = PBSystemFunctions.Date(ldt_return_dt);
			curs_dt = new DBCursor(@"__DBVARPrefix_c9", new string[] { "   select suspend_time,activate_time    from sr_suspend_det    where request_id = ", "    and action_id = ", " " }, new IPBValue[] { this.il_req_id, this.il_act_id }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, curs_dt);
			ll_suspends = 0;
			ll_rows = 0;
			// Rows are fetched until SQLCode becomes nonzero, so the loop ends at the end of the
			// cursor or on a fetch error.
			while ((ll_suspends == 0)) {
				IPBValue[] args2 = new IPBValue[] { ldt_suspend, ldt_activate };
				DBStatement stmt2 = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next);
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs_dt, stmt2, new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime }, args2);
				ldt_suspend = (PBDateTime)args2[0];
				ldt_activate = (PBDateTime)args2[1];
				ll_suspends = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((ll_suspends == 0)) {
					ld_suspend = PBSystemFunctions.Date(ldt_suspend);
					ld_activate = PBSystemFunctions.Date(ldt_activate);
					// A suspension that is reactivated on or before the start, or suspended
					// on or after the end, is dropped; the comparison uses the full date and
					// time of day.
					if (ldt_activate <= ldt_assign_dt) {
						continue;
					}
					if (ldt_suspend >= ldt_return_dt) {
						continue;
					}
					// A period that crosses either bound is clipped to it; for example, with
					// bounds of Monday 09:00 to Friday 17:00, a period from Sunday 12:00 to
					// Tuesday 10:00 becomes Monday 09:00 to Tuesday 10:00.
					if (ldt_suspend < ldt_assign_dt || ldt_activate > ldt_return_dt) {
						if (ldt_suspend <= ldt_assign_dt) {
							ldt_suspend = ldt_assign_dt;
						}
						if (ldt_activate >= ldt_return_dt) {
							ldt_activate = ldt_return_dt;
						}
					}
					// Kept periods are appended in fetch order at matching indexes of the two
					// arrays, so each suspend time pairs with its activate time.
					ll_rows += 1;
					ldta_suspend[ldta_suspend.Extend((int)(ll_rows))] = ldt_suspend;
					ldta_activate[ldta_activate.Extend((int)(ll_rows))] = ldt_activate;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, curs_dt);
			// The loop runs once for each kept period; with none kept, the result stays at the
			// default value.
			ll_suspends = PBSystemFunctions.UpperBound(ldta_suspend);
			ll_rows = 0;
			while ((ll_rows < ll_suspends)) {
				ll_rows += 1;
				this.idt_assign = (PBDateTime)ldta_suspend[ll_rows];
				this.idt_ocome = (PBDateTime)ldta_activate[ll_rows];
				// Clearing the arrays for each period keeps the weekday totals of different
				// periods separate; day work and action details are not reloaded here.
				this.il_day_tot.AssignFrom(lla_zero);
				this.il_day_cnt.AssignFrom(lla_zero);
				this.idt_assign = this.uf_find_start_date();
				ld_assign_day = PBSystemFunctions.Date(this.idt_assign);
				this.idt_ocome = this.uf_find_end_date();
				ld_return_day = PBSystemFunctions.Date(this.idt_ocome);
				this.uf_calc_first_day_time();
				ld_day = PBSystemFunctions.Date(this.idt_assign);
				ld_end_time = PBSystemFunctions.Date(this.idt_ocome);
				if (ld_day != ld_end_time)
				{
					this.uf_calc_last_day_time();
				}
				ll_days = PBSystemFunctions.DaysAfter(ld_day, ld_end_time);
				if (!(this.istr_cal_code == "" && ll_days < 1))
				{
					this.uf_calc_full_day_time();
					ll_i = 0;
					while ((ll_i < 7))
					{
						ll_i += 1;
						ll_day_cnt = (PBLong)this.il_day_cnt[(PBLong)ll_i];
						ll_day_work = (PBLong)this.il_dwork_secs[(PBLong)ll_i];
						ll_days = (ll_day_cnt * ll_day_work);
						this.il_day_tot[(PBLong)ll_i] = (PBLong)this.il_day_tot[(PBLong)ll_i] + ll_days;
					}
				}
				ll_day_cnt = 0;
				ll_i = 0;
				while ((ll_i < 7))
				{
					ll_i += 1;
					ll_day_cnt += (PBLong)this.il_day_tot[(PBLong)ll_i];
				}
				if ((ll_day_cnt == 0))
				{
					ll_minutes = 0;
				}
				else
				{
					ll_minutes = (PBLong)((PBDouble)ll_day_cnt / new PBDouble(60));
				}
				ll_total_hours += ll_minutes;
			}
			lstr_results.s_taken_hrs = ll_total_hours;
			return lstr_results;
		}
	}
