public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject
{
	// Functions
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_get_req_dets", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_get_req_dets()
	{
		// Loads the request's times and codes into instance fields, then settles which weekend,
		// holiday and calendar settings apply. The request type's settings are used by default;
		// the function-level settings replace them when that function is flagged as an override.
		// Missing flags end up as 'N'.
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString lsi_function = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_override = Sybase.PowerBuilder.PBString.DefaultValue;
		// SELECT request_time,booked_time,status_time,service_code,request_code,function_code INTO :idt_assign,:idt_due,:idt_ocome,:istr_service,:istr_request,:istr_function FROM sr_requests WHERE request_id = :il_req_id ;
		Sybase.PowerBuilder.IPBValue[] pbvalues_into = new Sybase.PowerBuilder.IPBValue[]{idt_assign,idt_due,idt_ocome,istr_service,istr_request,istr_function};
		// Fills idt_assign, idt_due, idt_ocome and the three codes for il_req_id. The values come
		// back through pbvalues_into and are copied into the fields below. The later lookups are
		// keyed by istr_service and istr_request, so this select must run first.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select request_time,booked_time,status_time,service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{il_req_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{il_req_id}, pbvalues_into, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		idt_assign = ((Sybase.PowerBuilder.PBDateTime)(pbvalues_into[0]));
		idt_due = ((Sybase.PowerBuilder.PBDateTime)(pbvalues_into[1]));
		idt_ocome = ((Sybase.PowerBuilder.PBDateTime)(pbvalues_into[2]));
		istr_service = ((Sybase.PowerBuilder.PBString)(pbvalues_into[3]));
		istr_request = ((Sybase.PowerBuilder.PBString)(pbvalues_into[4]));
		istr_function = ((Sybase.PowerBuilder.PBString)(pbvalues_into[5]));
		ll_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// SELECT include_sat,include_sun,include_hols,include_shols,cal_code INTO :istr_inc_sat,:istr_inc_sun,:istr_inc_hol,:istr_inc_shol,:istr_cal_code FROM sr_request_types WHERE service_code = :istr_service and request_code = :istr_request ;
		Sybase.PowerBuilder.IPBValue[] pbvalues_into1 = new Sybase.PowerBuilder.IPBValue[]{istr_inc_sat,istr_inc_sun,istr_inc_hol,istr_inc_shol,istr_cal_code};
		// Reads the request type's four include flags and its calendar code. These are the values
		// that stand when no function override applies.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select include_sat,include_sun,include_hols,include_shols,cal_code     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{istr_service,istr_request}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_service,istr_request}, pbvalues_into1, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		istr_inc_sat = ((Sybase.PowerBuilder.PBString)(pbvalues_into1[0]));
		istr_inc_sun = ((Sybase.PowerBuilder.PBString)(pbvalues_into1[1]));
		istr_inc_hol = ((Sybase.PowerBuilder.PBString)(pbvalues_into1[2]));
		istr_inc_shol = ((Sybase.PowerBuilder.PBString)(pbvalues_into1[3]));
		istr_cal_code = ((Sybase.PowerBuilder.PBString)(pbvalues_into1[4]));
		ll_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A null or empty function code skips the override lookup and forces ls_override to 'N',
		// so the request-type settings are kept.
		if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_function) || istr_function == new Sybase.PowerBuilder.PBString("")))
		{
			// SELECT oride_ind INTO :ls_override FROM sr_request_fncts WHERE service_code = :istr_service and request_code = :istr_request and function_code = :istr_function ;
			Sybase.PowerBuilder.IPBValue[] pbvalues_into2 = new Sybase.PowerBuilder.IPBValue[]{ls_override};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{istr_service,istr_request,istr_function}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_service,istr_request,istr_function}, pbvalues_into2, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_override = ((Sybase.PowerBuilder.PBString)(pbvalues_into2[0]));
			ll_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any non-zero SQLCode, whether no matching row or an error, counts as no override,
			// and so does a null or empty indicator.
			if (ll_error != new Sybase.PowerBuilder.PBInt(0) || Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_override) || ls_override == new Sybase.PowerBuilder.PBString(""))
			{
				ls_override = new Sybase.PowerBuilder.PBString("N");
			}
		}
		else
		{
			ls_override = new Sybase.PowerBuilder.PBString("N");
		}
		// Only an exact 'Y' switches to the function-level settings. That select overwrites all
		// five values read from sr_request_types, including cal_code, and any of them may come
		// back null, which is handled below.
		if (ls_override == new Sybase.PowerBuilder.PBString("Y"))
		{
			lsi_function = istr_function;
			// SELECT include_sat,include_sun,include_hols,include_shols,cal_code INTO :istr_inc_sat,:istr_inc_sun,:istr_inc_hol,:istr_inc_shol,:istr_cal_code FROM sr_request_fncts WHERE service_code = :istr_service and request_code = :istr_request and function_code = :lsi_function ;
			Sybase.PowerBuilder.IPBValue[] pbvalues_into3 = new Sybase.PowerBuilder.IPBValue[]{istr_inc_sat,istr_inc_sun,istr_inc_hol,istr_inc_shol,istr_cal_code};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select include_sat,include_sun,include_hols,include_shols,cal_code     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{istr_service,istr_request,lsi_function}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_service,istr_request,lsi_function}, pbvalues_into3, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			istr_inc_sat = ((Sybase.PowerBuilder.PBString)(pbvalues_into3[0]));
			istr_inc_sun = ((Sybase.PowerBuilder.PBString)(pbvalues_into3[1]));
			istr_inc_hol = ((Sybase.PowerBuilder.PBString)(pbvalues_into3[2]));
			istr_inc_shol = ((Sybase.PowerBuilder.PBString)(pbvalues_into3[3]));
			istr_cal_code = ((Sybase.PowerBuilder.PBString)(pbvalues_into3[4]));
			ll_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		// Each flag left null or empty by either select defaults to 'N', so after this method no
		// include flag is blank.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_inc_sat) || istr_inc_sat == new Sybase.PowerBuilder.PBString(""))
		{
			istr_inc_sat = new Sybase.PowerBuilder.PBString("N");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_inc_sun) || istr_inc_sun == new Sybase.PowerBuilder.PBString(""))
		{
			istr_inc_sun = new Sybase.PowerBuilder.PBString("N");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_inc_hol) || istr_inc_hol == new Sybase.PowerBuilder.PBString(""))
		{
			istr_inc_hol = new Sybase.PowerBuilder.PBString("N");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_inc_shol) || istr_inc_shol == new Sybase.PowerBuilder.PBString(""))
		{
			istr_inc_shol = new Sybase.PowerBuilder.PBString("N");
		}
		// The calendar code is only made non-null, not defaulted. An empty string is what
		// uf_find_start_date and uf_time_between_dates test to choose the weekday-rule path over a
		// named calendar.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_cal_code))
		{
			istr_cal_code = new Sybase.PowerBuilder.PBString("");
		}
	}
	/// <summary>
	/// Returns the working time between a_from_dt and a_to_dt for request a_req_id. It clears the
	/// per-weekday accumulators, reads the request's rules and moves both ends to working moments.
	/// It then runs the part-day and full-day steps, adds each weekday's count times its work
	/// length, sums the seven weekday totals and divides by 60.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_time_between_dates", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBLong uf_time_between_dates(Sybase.PowerBuilder.PBLong a_req_id, Sybase.PowerBuilder.PBDateTime a_from_dt, Sybase.PowerBuilder.PBDateTime a_to_dt)
	{
		Sybase.PowerBuilder.PBUnboundedLongArray lla_zeroes = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_day_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_work_secs = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_leff_mins = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_day = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_assign_dt = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_ocome_dt = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_from_dt = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_to_dt = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_from = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_to = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		this.il_req_id = a_req_id;
		this.il_act_id = new Sybase.PowerBuilder.PBInt(0);
		ldt_from = a_from_dt;
		ldt_to = a_to_dt;
		// Assigning an empty unbounded array clears il_day_tot and il_day_cnt. Without this,
		// totals from an earlier call on the same object would be added in again.
		il_day_tot.AssignFrom(lla_zeroes);
		il_day_cnt.AssignFrom(lla_zeroes);
		uf_load_day_work();
		// uf_get_req_dets overwrites idt_assign and idt_ocome with the stored request times. The
		// caller's dates are therefore put back right after it, and only the include flags and
		// calendar code from the request are kept.
		uf_get_req_dets();
		idt_assign = ldt_from;
		idt_ocome = ldt_to;
		// uf_find_start_date reads idt_assign, so idt_assign must be set first. The result moves
		// the start forward to the first working moment. For example, Monday 18:30 with hours
		// 09:00–17:30 becomes Tuesday 09:00 when Tuesday is a working day.
		idt_assign = uf_find_start_date();
		ld_assign_dt = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
		idt_ocome = uf_find_end_date();
		ld_ocome_dt = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
		uf_calc_first_day_time();
		ld_from_dt = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
		ld_to_dt = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
		// A last-day portion is only calculated when the adjusted start and end fall on different
		// dates.
		if (ld_from_dt != ld_to_dt)
		{
			uf_calc_last_day_time();
		}
		// DaysAfter gives the whole days from the start date to the end date. For example, Monday
		// to Thursday gives 3, and 0 means the same day.
		ll_day_cnt = Sybase.PowerBuilder.PBSystemFunctions.DaysAfter(ld_from_dt, ld_to_dt);
		// The full-day step is skipped only when no calendar code is set and both ends fall on the
		// same date. With a calendar code it runs even for a same-day range.
		if (!(istr_cal_code == new Sybase.PowerBuilder.PBString("") && ll_day_cnt < new Sybase.PowerBuilder.PBInt(1)))
		{
			uf_calc_full_day_time();
			for (li_day = new Sybase.PowerBuilder.PBInt(1); li_day <= new Sybase.PowerBuilder.PBInt(7); li_day +=
 new Sybase.PowerBuilder.PBInt(1))
			{
				// For each weekday slot 1–7, il_day_cnt[li_day] is multiplied by
				// il_dwork_secs[li_day] and the product is added to il_day_tot[li_day]. For
				// example, a count of 2 with 28800 adds 57600 to that slot.
				ll_day_cnt = ((Sybase.PowerBuilder.PBLong)(il_day_cnt[li_day]));
				ll_work_secs = ((Sybase.PowerBuilder.PBLong)(il_dwork_secs[li_day]));
				// Despite its name, ll_leff_mins holds this product here, in the same units as
				// il_day_tot. It only becomes the result after the division by 60 below.
				ll_leff_mins = ll_day_cnt * ll_work_secs;
				il_day_tot[li_day] = ((Sybase.PowerBuilder.PBLong)(il_day_tot[li_day]) + ll_leff_mins);
			}
			;
		}
		// ll_day_cnt is reused as the grand total of all seven il_day_tot slots.
		ll_day_cnt = new Sybase.PowerBuilder.PBInt(0);
		for (li_day = new Sybase.PowerBuilder.PBInt(1); li_day <= new Sybase.PowerBuilder.PBInt(7); li_day +=
 new Sybase.PowerBuilder.PBInt(1))
		{
			ll_day_cnt += ((Sybase.PowerBuilder.PBLong)(il_day_tot[li_day]));
		}
		;
		// A zero total returns 0 directly. Otherwise the total is divided by 60 as a double before
		// conversion to a long; for example, 57600 + 1800 = 59400 gives 990.
		if (ll_day_cnt == new Sybase.PowerBuilder.PBInt(0))
		{
			ll_leff_mins = new Sybase.PowerBuilder.PBInt(0);
		}
		else
		{
			ll_leff_mins = ((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDouble)(ll_day_cnt) / new Sybase.PowerBuilder.PBDouble(60)));
		}
		return ll_leff_mins;
	}
	/// <summary>
	/// Finds the first working moment at or after idt_assign and returns it, leaving idt_assign
	/// itself unchanged. Without a calendar code, each day is tested with uf_chk_date_ok and the
	/// include flags, and the time is fitted to that weekday's it_ftime–it_ttime window. With a
	/// calendar code, a day counts only when sr_cal_dates has a row for it, and
	/// uf_get_next_cal_date supplies the next candidate.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_find_start_date", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBDateTime uf_find_start_date()
	{
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_which_day = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_found = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_work_dt = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_assign_dt = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_cal_dt = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBTime lt_assign_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBTime lt_work_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_assign = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_work = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_ok = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		ld_assign_dt = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
		lt_assign_time = Sybase.PowerBuilder.PBSystemFunctions.Time(idt_assign);
		ld_work_dt = ld_assign_dt;
		lt_work_time = lt_assign_time;
		// ls_found starts as 'Y' and means the search is still going. Each branch either sets it
		// to 'N' once a date is settled or moves ld_work_dt on.
		ls_found = new Sybase.PowerBuilder.PBString("Y");
		while (ls_found == new Sybase.PowerBuilder.PBString("Y"))
		{
			if (istr_cal_code == new Sybase.PowerBuilder.PBString(""))
			{
				lb_ok = uf_chk_date_ok(ld_work_dt, istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol);
				if (lb_ok == new Sybase.PowerBuilder.PBBoolean(true))
				{
					// DayNumber returns 1 for Sunday through 7 for Saturday, and that number is
					// the index into it_ftime and it_ttime.
					li_which_day = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_work_dt);
					if (ld_assign_dt == ld_work_dt)
					{
						// On the original date, a time inside the window, bounds included, is kept
						// as it is; for example, 10:15 within 09:00–17:30 stays 10:15.
						if (lt_assign_time >= ((Sybase.PowerBuilder.PBTime)(it_ftime[li_which_day])) & lt_assign_time <= ((Sybase.PowerBuilder.PBTime)(it_ttime[li_which_day])))
						{
							lt_work_time = lt_assign_time;
							ls_found = new Sybase.PowerBuilder.PBString("N");
						}
						else
						{
							// A time before the window snaps to the window's opening. A time after
							// the window moves the search to the next day, where that day's
							// opening time is used.
							if (lt_assign_time < ((Sybase.PowerBuilder.PBTime)(it_ftime[li_which_day])))
							{
								lt_work_time = ((Sybase.PowerBuilder.PBTime)(it_ftime[li_which_day]));
								ls_found = new Sybase.PowerBuilder.PBString("N");
							}
							else
							{
								ld_work_dt = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_work_dt, new Sybase.PowerBuilder.PBInt(1));
							}
						}
					}
					else
					{
						// Any later date that passes uf_chk_date_ok starts at that weekday's
						// it_ftime.
						lt_work_time = ((Sybase.PowerBuilder.PBTime)(it_ftime[li_which_day]));
						ls_found = new Sybase.PowerBuilder.PBString("N");
					}
				}
				else
				{
					ld_work_dt = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_work_dt, new Sybase.PowerBuilder.PBInt(1));
				}
			}
			else
			{
				// DateTime with only a date gives midnight, which is the value compared with
				// cal_date in sr_cal_dates.
				ldt_assign = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_work_dt);
				// SELECT cal_code INTO :ls_cal_code FROM sr_cal_dates WHERE cal_code = :istr_cal_code and cal_date = :ldt_assign ;
				Sybase.PowerBuilder.IPBValue[] pbvalues_into = new Sybase.PowerBuilder.IPBValue[]{ls_cal_code};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " "}, new Sybase.PowerBuilder.IPBValue[]{istr_cal_code,ldt_assign}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{istr_cal_code,ldt_assign}, pbvalues_into, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_cal_code = ((Sybase.PowerBuilder.PBString)(pbvalues_into[0]));
				ll_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// SQLCode 0 means the date is listed in the calendar. Any other code, including
				// not found, moves to the next calendar date. In this branch the time is not
				// checked against the working window: the original date keeps its time, and later
				// dates take it_ftime.
				if (ll_error == new Sybase.PowerBuilder.PBInt(0))
				{
					ls_found = new Sybase.PowerBuilder.PBString("N");
					if (ld_assign_dt == ld_work_dt)
					{
						lt_work_time = lt_assign_time;
					}
					else
					{
						li_which_day = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_work_dt);
						lt_work_time = ((Sybase.PowerBuilder.PBTime)(it_ftime[li_which_day]));
					}
				}
				else
				{
					ld_cal_dt = uf_get_next_cal_date(istr_cal_code, ld_work_dt);
					// When uf_get_next_cal_date returns null, the search stops and the original
					// assign date and time are returned as they were.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ld_cal_dt))
					{
						ls_found = new Sybase.PowerBuilder.PBString("N");
						ld_work_dt = ld_assign_dt;
						lt_work_time = lt_assign_time;
					}
					else
					{
						ld_work_dt = ld_cal_dt;
					}
				}
			}
		}
		;
		// Builds the returned datetime from the settled date and time.
		ldt_work = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_work_dt, lt_work_time);
		return ldt_work;
	}
}
