/*
 * Works out the date and time by which a response to a request is due, starting from the
 * assignment time and counting only working days and working hours. It first loads one working
 * window (start time, end time, length in seconds) for each weekday from sr_special_dates. It then
 * reads the due-time settings for this request and position: first from sr_req_manual_act, then
 * from sr_req_profile, and last from the profile row with an empty function code. A stored manual
 * response date is returned as it is. Otherwise a first loop moves the start onto an allowed day,
 * and a second loop counts off whole days and then working seconds. Allowed days come either from
 * a named calendar or from the include flags checked by uf_chk_date_ok.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
	/// <summary>
	/// a_req_id and a_pos_no are the lookup keys for every settings query below. a_assign_dt is
	/// both the starting point and the value returned when there is nothing to add or when the
	/// calendar runs out of dates.
	/// </summary>
	[PBFunction("uf_calc_resp_datetime_old", PBModifier.Local, PBFunctionType.Event)]
	public virtual PBDateTime uf_calc_resp_datetime_old(PBLong a_act_id, PBLong a_req_id, PBDateTime a_assign_dt, PBInt a_pos_no) {
		PBLong ll_ret_val = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong ll_req_id = PBLong.DefaultValue;
		PBLong ll_day_num = PBLong.DefaultValue;
		PBLong ll_duration = PBLong.DefaultValue;
		PBLong ll_sec_begin = PBLong.DefaultValue;
		PBLong ll_sec_end = PBLong.DefaultValue;
		PBLong ll_hour = PBLong.DefaultValue;
		PBLong ll_minute = PBLong.DefaultValue;
		PBLong ll_second = PBLong.DefaultValue;
		// Length of each weekday's working window in seconds, indexed like DayNumber (1 = Sunday …
		// 7 = Saturday); it stays 0 for a weekday with no sr_special_dates row.
		PBBoundedLongArray lla_duration = new PBBoundedLongArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
		PBLong ll_resp_days = PBLong.DefaultValue;
		PBLong ll_resp_hrs = PBLong.DefaultValue;
		PBLong ll_resp_mins = PBLong.DefaultValue;
		PBLong ll_resp_secs = PBLong.DefaultValue;
		PBInt li_i = PBInt.DefaultValue;
		PBInt li_pos = PBInt.DefaultValue;
		PBString ls_day = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_include_sat = PBString.DefaultValue;
		PBString ls_include_sun = PBString.DefaultValue;
		PBString ls_include_hols = PBString.DefaultValue;
		PBString ls_include_shols = PBString.DefaultValue;
		// Weekday names in DayNumber order, used as the special_name key when loading each day's
		// window.
		PBBoundedStringArray lsa_day = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_process_day = PBString.DefaultValue;
		PBDate ld_process_dt = PBDate.DefaultValue;
		PBDate ld_buffer = PBDate.DefaultValue;
		PBDate ld_current_date = PBDate.DefaultValue;
		PBTime lt_time_from = PBTime.DefaultValue;
		// Start and end time of each weekday's window, filled only for weekdays whose lookup
		// succeeds.
		PBBoundedTimeArray lta_time_from = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
		PBBoundedTimeArray lta_time_to = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
		PBTime lt_current_time = PBTime.DefaultValue;
		PBTime lt_process_time = PBTime.DefaultValue;
		PBDateTime ldt_assign_dt = PBDateTime.DefaultValue;
		PBDateTime ldt_time_from = PBDateTime.DefaultValue;
		PBDateTime ldt_time_to = PBDateTime.DefaultValue;
		PBDateTime ldt_process_dt = PBDateTime.DefaultValue;
		PBDateTime ldt_process_dttm = PBDateTime.DefaultValue;
		PBDateTime ldt_return_val = PBDateTime.DefaultValue;
		// lb_past is true only until the first pass of the counting loop, which treats the start
		// date differently from later dates; lb_no_duration marks a due time given in days only.
		PBBoolean lb_past = PBBoolean.DefaultValue;
		PBBoolean lb_no_duration = PBBoolean.DefaultValue;
		PBBoolean lb_verify = PBBoolean.DefaultValue;

		ll_act_id = a_act_id;
		ll_req_id = a_req_id;
		ldt_assign_dt = a_assign_dt;
		li_pos = a_pos_no;
		// The loops compare against today's date so that only a date equal to today keeps the
		// assignment's clock time instead of jumping to the window start.
		ld_current_date = PBSystemFunctions.Today();
		((PBArray) lsa_day)[(PBLong) new PBInt(1)] = new PBString("Sunday");
		((PBArray) lsa_day)[(PBLong) new PBInt(2)] = new PBString("Monday");
		((PBArray) lsa_day)[(PBLong) new PBInt(3)] = new PBString("Tuesday");
		((PBArray) lsa_day)[(PBLong) new PBInt(4)] = new PBString("Wednesday");
		((PBArray) lsa_day)[(PBLong) new PBInt(5)] = new PBString("Thursday");
		((PBArray) lsa_day)[(PBLong) new PBInt(6)] = new PBString("Friday");
		((PBArray) lsa_day)[(PBLong) new PBInt(7)] = new PBString("Saturday");
		// The counter is raised before it is used, so the loop visits indexes 1 through 7 and then
		// stops.
		li_i = new PBInt(0);

		do {
			li_i = (PBInt) ((PBLong) li_i + (PBLong) new PBInt(1));
			ls_day = (PBString) ((PBArray) lsa_day)[(PBLong) li_i];
			{
				IPBValue[] tempAddressedValues = new IPBValue[] { ldt_time_from, ldt_time_to };
				// Loads the working window for the weekday named in ls_day.
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[] { "select from_time,to_time     from sr_special_dates    where special_name = ", " " }, new IPBValue[] { ls_day }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_day }, tempAddressedValues, new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
				ldt_time_from = (PBDateTime) tempAddressedValues[0];
				ldt_time_to = (PBDateTime) tempAddressedValues[1];
			}

			// ll_sec_begin holds the SQLCode here and after each query below; any nonzero code,
			// whether not found or an error, is treated as no row.
			ll_sec_begin = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ((bool) (ll_sec_begin == (PBLong) new PBInt(0))) {
				lt_time_from = PBSystemFunctions.Time((PBAny) ldt_time_from);
				((PBArray) lta_time_from)[(PBLong) li_i] = lt_time_from;
				ll_hour = (PBLong) PBSystemFunctions.Hour(lt_time_from);
				ll_minute = (PBLong) PBSystemFunctions.Minute(lt_time_from);
				ll_second = (PBLong) PBSystemFunctions.Second(lt_time_from);
				// Converts the window start to seconds since midnight, e.g. 08:30:00 gives 8*3600
				// + 30*60 + 0 = 30600.
				ll_sec_begin = ll_hour * (PBLong) new PBInt(3600) + ll_minute * (PBLong) new PBInt(60) + ll_second;
				lt_time_from = PBSystemFunctions.Time((PBAny) ldt_time_to);
				((PBArray) lta_time_to)[(PBLong) li_i] = lt_time_from;
				ll_hour = (PBLong) PBSystemFunctions.Hour(lt_time_from);
				ll_minute = (PBLong) PBSystemFunctions.Minute(lt_time_from);
				ll_second = (PBLong) PBSystemFunctions.Second(lt_time_from);
				ll_sec_end = ll_hour * (PBLong) new PBInt(3600) + ll_minute * (PBLong) new PBInt(60) + ll_second;
				// For a window from 08:00 to 17:00 this gives 61200 − 28800 = 32400 seconds of
				// working time that day.
				ll_duration = ll_sec_end - ll_sec_begin;
				((PBArray) lla_duration)[(PBLong) li_i] = ll_duration;
			} else {
				((PBArray) lla_duration)[(PBLong) li_i] = (PBLong) new PBInt(0);
			}
		} while ((bool) ((PBLong) li_i < (PBLong) new PBInt(7)));

		{
			IPBValue[] tempAddressedValues = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
			// These codes are used only as keys for the sr_req_profile fallbacks; the SQLCode
			// saved next is overwritten by the following query before anything reads it.
			Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { ll_req_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ll_req_id }, tempAddressedValues, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_service_code = (PBString) tempAddressedValues[0];
			ls_request_code = (PBString) tempAddressedValues[1];
			ls_function_code = (PBString) tempAddressedValues[2];
		}

		ll_sec_begin = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		{
			IPBValue[] tempAddressedValues = new IPBValue[] { ls_cal_code, ll_resp_days, ll_resp_hrs, ll_resp_mins, ldt_process_dt, ldt_process_dttm, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols };
			// A row for this request and position in sr_req_manual_act takes priority over the
			// profile settings.
			Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[] { "select cal_code,response_days,response_hrs,response_mins,response_date,   response_time,include_sat,include_sun,include_hols,include_shols     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " }, new IPBValue[] { ll_req_id, li_pos }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ll_req_id, li_pos }, tempAddressedValues, new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_cal_code = (PBString) tempAddressedValues[0];
			ll_resp_days = (PBLong) tempAddressedValues[1];
			ll_resp_hrs = (PBLong) tempAddressedValues[2];
			ll_resp_mins = (PBLong) tempAddressedValues[3];
			ldt_process_dt = (PBDateTime) tempAddressedValues[4];
			ldt_process_dttm = (PBDateTime) tempAddressedValues[5];
			ls_include_sat = (PBString) tempAddressedValues[6];
			ls_include_sun = (PBString) tempAddressedValues[7];
			ls_include_hols = (PBString) tempAddressedValues[8];
			ls_include_shols = (PBString) tempAddressedValues[9];
		}

		ll_sec_begin = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// A found manual row with a non-null response_date returns its response_time directly, and
		// no calculation is done.
		if ((bool) (ll_sec_begin == (PBLong) new PBInt(0))) {
			if (!(bool) PBSystemFunctions.IsNull((PBAny) ldt_process_dt)) {
				return ldt_process_dttm;
			}
		}

		// The profile is read only when no manual row was found. A manual row with a null
		// response_date keeps its own days, hours, minutes, calendar and flags.
		if ((bool) (ll_sec_begin != (PBLong) new PBInt(0))) {
			{
				IPBValue[] tempAddressedValues2 = new IPBValue[] { ls_cal_code, ll_resp_days, ll_resp_hrs, ll_resp_mins, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols };
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, li_pos }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, li_pos }, tempAddressedValues2, new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_cal_code = (PBString) tempAddressedValues2[0];
				ll_resp_days = (PBLong) tempAddressedValues2[1];
				ll_resp_hrs = (PBLong) tempAddressedValues2[2];
				ll_resp_mins = (PBLong) tempAddressedValues2[3];
				ls_include_sat = (PBString) tempAddressedValues2[4];
				ls_include_sun = (PBString) tempAddressedValues2[5];
				ls_include_hols = (PBString) tempAddressedValues2[6];
				ls_include_shols = (PBString) tempAddressedValues2[7];
			}

			ll_sec_begin = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ((bool) (ll_sec_begin != (PBLong) new PBInt(0))) {
				// ls_day is reused as an empty function code, so the second profile query matches
				// a general row for the same service, request and position.
				ls_day = new PBString("");

				{
					IPBValue[] tempAddressedValues = new IPBValue[] { ls_cal_code, ll_resp_days, ll_resp_hrs, ll_resp_mins, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols };
					Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_day, li_pos }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_service_code, ls_request_code, ls_day, li_pos }, tempAddressedValues, new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_cal_code = (PBString) tempAddressedValues[0];
					ll_resp_days = (PBLong) tempAddressedValues[1];
					ll_resp_hrs = (PBLong) tempAddressedValues[2];
					ll_resp_mins = (PBLong) tempAddressedValues[3];
					ls_include_sat = (PBString) tempAddressedValues[4];
					ls_include_sun = (PBString) tempAddressedValues[5];
					ls_include_hols = (PBString) tempAddressedValues[6];
					ls_include_shols = (PBString) tempAddressedValues[7];
				}

				ll_sec_begin = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
		}

		// An empty calendar code sends both loops down the include-flag path instead of the
		// named-calendar path.
		if ((bool) PBSystemFunctions.IsNull((PBAny) ls_cal_code)) {
			ls_cal_code = new PBString("");
		}

		// A null day count becomes 0, so with no hours or minutes the method returns the
		// assignment time.
		if ((bool) PBSystemFunctions.IsNull((PBAny) ll_resp_days)) {
			ll_resp_days = (PBLong) new PBInt(0);
		}

		// Hours and minutes become one seconds budget, e.g. 2 hours 30 minutes gives 7200 + 1800 =
		// 9000.
		ll_resp_secs = ll_resp_hrs * (PBLong) new PBInt(3600) + ll_resp_mins * (PBLong) new PBInt(60);

		if ((bool) (ll_resp_days == (PBLong) new PBInt(0) & ll_resp_secs == (PBLong) new PBInt(0))) {
			return ldt_assign_dt;
		} else {
			// A days-only setting is counted in whole days and keeps the clock time reached by the
			// first loop.
			if ((bool) (ll_resp_days != (PBLong) new PBInt(0) & ll_resp_secs == (PBLong) new PBInt(0))) {
				lb_no_duration = new PBBoolean(true);
			} else {
				lb_no_duration = new PBBoolean(false);
			}

			// The date and the clock time are moved separately from here on and are joined again
			// only at the return.
			ld_process_dt = PBSystemFunctions.Date((PBAny) ldt_assign_dt);
			lt_current_time = PBSystemFunctions.Time((PBAny) ldt_assign_dt);
			ls_process_day = new PBString("Y");

			// The first loop moves the starting point onto a usable day before any time is
			// counted.
			while ((bool) (ls_process_day == new PBString("Y"))) {
				if ((bool) (ls_cal_code == new PBString(""))) {
					lb_verify = uf_chk_date_ok(ld_process_dt, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols);

					if ((bool) (lb_verify == new PBBoolean(true))) {
						ls_process_day = new PBString("N");
						li_i = PBSystemFunctions.DayNumber(ld_process_dt);

						// On today's date the assignment time is kept unless it is at or before
						// that weekday's window start, in which case the clock moves to the window
						// start.
						if ((bool) (ld_process_dt == ld_current_date)) {
							lt_time_from = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];

							if ((bool) (lt_current_time <= lt_time_from)) {
								lt_current_time = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];
							}
						} else {
							// On any other date the clock starts at that weekday's window start.
							lt_current_time = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];
						}
					} else {
						// A rejected day is skipped, and the clock is set to the next day's window
						// start in case that day is accepted.
						ld_process_dt = PBSystemFunctions.RelativeDate(ld_process_dt, new PBInt(1));
						li_i = PBSystemFunctions.DayNumber(ld_process_dt);
						lt_current_time = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];
					}
				} else {
					// In calendar mode the start date counts if it has a row in sr_cal_dates;
					// ls_day is reused only to receive the matched code.
					ldt_process_dt = PBSystemFunctions.DateTime((PBAny) ld_process_dt);

					{
						IPBValue[] tempAddressedValues = new IPBValue[] { ls_day };
						Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[] { "select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " " }, new IPBValue[] { ls_cal_code, ldt_process_dt }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_cal_code, ldt_process_dt }, tempAddressedValues, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ls_day = (PBString) tempAddressedValues[0];
					}

					ll_sec_begin = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// The calendar branch always ends this loop after one pass; the next calendar
					// date is taken on trust without another check.
					ls_process_day = new PBString("N");

					if ((bool) (ll_sec_begin != (PBLong) new PBInt(0))) {
						ld_buffer = uf_get_next_cal_date(ls_cal_code, ld_process_dt);

						if ((bool) PBSystemFunctions.IsNull((PBAny) ld_buffer)) {
							// When the calendar has no later date, the due time falls back to the
							// unchanged assignment time.
							return ldt_assign_dt;
						} else {
							ld_process_dt = ld_buffer;
							li_i = PBSystemFunctions.DayNumber(ld_process_dt);
							lt_current_time = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];
						}
					}
				}
			}

			ls_process_day = new PBString("Y");
			// lb_past makes the first pass of the counting loop handle the start date in its own
			// way.
			lb_past = new PBBoolean(true);

			while ((bool) (ls_process_day == new PBString("Y"))) {
				if ((bool) (lb_no_duration == new PBBoolean(true))) {
					if ((bool) (ll_resp_days > (PBLong) new PBInt(0))) {
						if ((bool) (ls_cal_code == new PBString(""))) {
							if ((bool) (lb_past == new PBBoolean(true))) {
								// In days-only mode the start day itself does not count: if it is
								// accepted, the date first moves one day forward, so 2 days from
								// an accepted Monday count the next two accepted days.
								lb_past = new PBBoolean(false);

								if ((bool) (uf_chk_date_ok(ld_process_dt, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols) == new PBBoolean(true))) {
									ld_buffer = PBSystemFunctions.RelativeDate(ld_process_dt, new PBInt(1));
									ld_process_dt = ld_buffer;
								}
							} else {
								ld_buffer = PBSystemFunctions.RelativeDate(ld_process_dt, new PBInt(1));
								ld_process_dt = ld_buffer;
							}

							if ((bool) (uf_chk_date_ok(ld_process_dt, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols) == new PBBoolean(true))) {
								ll_resp_days -= (PBLong) new PBInt(1);
							}
						} else {
							// Each next calendar date uses up one day; if the calendar runs out,
							// counting stops early at the last date found.
							ld_buffer = uf_get_next_cal_date(ls_cal_code, ld_process_dt);

							if ((bool) PBSystemFunctions.IsNull((PBAny) ld_buffer)) {
								ls_process_day = new PBString("N");
							} else {
								ll_resp_days -= (PBLong) new PBInt(1);
								ld_process_dt = ld_buffer;
							}
						}
					} else {
						ls_process_day = new PBString("N");
					}
				} else {
					if ((bool) (ll_resp_days > (PBLong) new PBInt(0))) {
						if ((bool) (ls_cal_code == new PBString(""))) {
							// When both days and time are set, the first pass counts the start
							// date itself as one of the days, provided uf_chk_date_ok accepts it.
							if ((bool) (lb_past == new PBBoolean(true))) {
								lb_past = new PBBoolean(false);
								ld_buffer = ld_process_dt;
							} else {
								ld_buffer = PBSystemFunctions.RelativeDate(ld_process_dt, new PBInt(1));
							}

							// The date advances on every pass, and only a day that passes the
							// check uses up a response day.
							if ((bool) (uf_chk_date_ok(ld_buffer, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols) == new PBBoolean(true))) {
								ll_resp_days -= (PBLong) new PBInt(1);
							}
							ld_process_dt = ld_buffer;
						} else {
							// In calendar mode the start date likewise counts as the first day,
							// and each later date comes from uf_get_next_cal_date.
							if ((bool) (lb_past == new PBBoolean(true))) {
								lb_past = new PBBoolean(false);
								ld_buffer = ld_process_dt;
							} else {
								ld_buffer = uf_get_next_cal_date(ls_cal_code, ld_process_dt);
							}

							if ((bool) PBSystemFunctions.IsNull((PBAny) ld_buffer)) {
								ls_process_day = new PBString("N");
							} else {
								ll_resp_days -= (PBLong) new PBInt(1);
								ld_process_dt = ld_buffer;
							}
						}
					} else {
						// The seconds budget is spent only after all days are used up. If days
						// were given, lb_past is already false here, so time counting starts on
						// the day returned by uf_get_next_day.
						if ((bool) (ll_resp_secs > (PBLong) new PBInt(0))) {
							if ((bool) (lb_past == new PBBoolean(true))) {
								lb_past = new PBBoolean(false);
								ld_buffer = ld_process_dt;
							} else {
								ld_buffer = uf_get_next_day(ld_process_dt, ls_cal_code, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols);
							}

							if ((bool) PBSystemFunctions.IsNull((PBAny) ld_buffer)) {
								ls_process_day = new PBString("N");
							} else {
								{
									li_i = PBSystemFunctions.DayNumber(ld_buffer);
									// By default the whole window of that weekday is available.
									ll_duration = (PBLong) ((PBArray) lla_duration)[(PBLong) li_i];

									// Time is spent only while the clock is before that weekday's
									// window end.
									if ((bool) (lt_current_time < (PBTime) ((PBArray) lta_time_to)[(PBLong) li_i])) {
										// Any date other than today starts at the window start, so
										// leftover seconds carry over into the next day's working
										// hours.
										if ((bool) (ld_buffer != ld_current_date)) {
											lt_current_time = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];
										}

										if ((bool) (lt_current_time < (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i])) {
											lt_current_time = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];
										}

										// Starting partway through the window leaves only the rest
										// of it, e.g. 15:00 in a 08:00–17:00 window gives 7200
										// seconds.
										if ((bool) (lt_current_time > (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i])) {
											ll_duration = PBSystemFunctions.SecondsAfter(lt_current_time, (PBTime) ((PBArray) lta_time_to)[(PBLong) li_i]);
										}

										// If the budget fits, the due time is the clock plus the
										// remaining seconds, e.g. 15:00 plus 3600 gives 16:00.
										if ((bool) (ll_resp_secs <= ll_duration)) {
											ld_process_dt = ld_buffer;
											lt_current_time = PBSystemFunctions.RelativeTime(lt_current_time, ll_resp_secs);
											ls_process_day = new PBString("N");
										} else {
											// Otherwise the whole available window is used up,
											// e.g. 10800 − 7200 leaves 3600, and the next pass
											// moves to another day.
											ll_resp_secs -= ll_duration;
											ld_process_dt = ld_buffer;
										}
									} else {
										// At or after the window end no seconds are used up; the
										// clock moves to the window start and the loop moves on to
										// the next day.
										lt_current_time = (PBTime) ((PBArray) lta_time_from)[(PBLong) li_i];
										ld_process_dt = ld_buffer;
									}
								}
							}
						} else {
							// With the days used up and no seconds left, the date and clock time
							// reached so far are final.
							ls_process_day = new PBString("N");
						}
					}
				}
			}

			// Joins the final date and clock time into the returned due date-time.
			ldt_return_val = PBSystemFunctions.DateTime(ld_process_dt, lt_current_time);
			return ldt_return_val;
		}
	}
}
