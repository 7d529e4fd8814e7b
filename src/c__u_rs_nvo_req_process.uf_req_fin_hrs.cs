/*
 * Works out how many hours a request took and how far it finished before or after its booked time,
 * and returns the figures in a c__st_rs_req_final instance. It splits three datetimes into date
 * and time parts, fills any invalid part from the request or booking value, and then reads flags
 * from the database through the application's sqlca. The flags decide whether Saturdays, Sundays,
 * 'H' dates and 'S' dates count as working days. The same day-counting steps then run twice: from
 * request to outcome for taken hours, and between booking and outcome, earliest first, for under
 * or over hours. A last query counts escalated assignments for the escalate flag.
 */
using System;

using Sybase.PowerBuilder;

using System.Runtime.CompilerServices;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;




public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{

	#region Constructors and Destructors


	#endregion
	#region Functions
	/// <summary>
	/// Takes the request, booking and outcome datetimes, the request id used for the escalation
	/// count, and the service, request and function codes used to find the day-inclusion flags.
	/// </summary>
	[PBFunction("uf_req_fin_hrs", PBModifier.None, PBFunctionType.Other)]
	public virtual c__st_rs_req_final uf_req_fin_hrs(PBDateTime a_request_time, PBDateTime a_book_time, PBDateTime a_ocome_time, PBLong a_req_id, PBString a_service, PBString a_request, PBString a_function)
	{
		#region Variables
		PBLong v_tot_days = PBLong.DefaultValue;
		PBLong v_weeks = PBLong.DefaultValue;
		PBLong v_rmdr = PBLong.DefaultValue;
		PBLong v_num_hols = PBLong.DefaultValue;
		PBLong v_num_shols = PBLong.DefaultValue;
		PBLong v_days_off = PBLong.DefaultValue;
		PBLong v_sun_days_off = PBLong.DefaultValue;
		PBLong v_diff = PBLong.DefaultValue;
		PBLong v_time_diff = PBLong.DefaultValue;
		PBLong v_no_done = PBLong.DefaultValue;
		PBLong v_t_ocome_id = PBLong.DefaultValue;
		PBLong v_t_total_hrs = PBLong.DefaultValue;
		PBInt v_number = PBInt.DefaultValue;
		PBString v_t_process = PBString.DefaultValue;
		PBString v_t_request = PBString.DefaultValue;
		PBString v_t_function = PBString.DefaultValue;
		PBString v_oride = PBString.DefaultValue;
		PBString v_inc_sat = PBString.DefaultValue;
		PBString v_inc_sun = PBString.DefaultValue;
		PBString v_inc_hols = PBString.DefaultValue;
		PBString v_inc_shols = PBString.DefaultValue;
		PBString v_on_off = PBString.DefaultValue;
		PBString v_y_string = PBString.DefaultValue;
		PBString v_n_string = PBString.DefaultValue;
		PBDate v_start_date = PBDate.DefaultValue;
		PBDate v_end_date = PBDate.DefaultValue;
		PBDate v_t_book_date = PBDate.DefaultValue;
		PBDate v_t_ocome_date = PBDate.DefaultValue;
		PBDate v_t_request_date = PBDate.DefaultValue;
		PBDateTime v_t_book_time = PBDateTime.DefaultValue;
		PBDateTime v_t_request_time = PBDateTime.DefaultValue;
		PBDateTime v_t_ocome_time = PBDateTime.DefaultValue;
		PBTime v_start_time = PBTime.DefaultValue;
		PBTime v_end_time = PBTime.DefaultValue;
		PBTime v_t_ocome_ptime = PBTime.DefaultValue;
		PBTime v_t_book_time_d = PBTime.DefaultValue;
		PBTime v_t_request_time_d = PBTime.DefaultValue;
		PBBoolean v_reverse = PBBoolean.DefaultValue;
		// The result comes from the current session's CreateInstance, so each call returns its own
		// instance.
		c__st_rs_req_final lfsrs_req_final = (c__st_rs_req_final) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
		#endregion
		#region Statements
		v_t_ocome_time = a_ocome_time;
		
		v_t_process = a_service;
		v_t_request = a_request;
		v_t_function = a_function;
		v_t_ocome_id = a_req_id;
		v_t_request_time = a_request_time;
		v_t_book_time = a_book_time;
		
		// The three hour fields start at zero, and each is later set in every path.
		lfsrs_req_final.s_taken_hrs = new PBLong(0);
		lfsrs_req_final.s_under_hrs = new PBLong(0);
		lfsrs_req_final.s_over_hrs = new PBLong(0);
		v_t_request_date = PBSystemFunctions.Date((PBAny) v_t_request_time);
		v_t_request_time_d = PBSystemFunctions.Time((PBAny) v_t_request_time);
		v_t_book_date = PBSystemFunctions.Date((PBAny) v_t_book_time);
		v_t_book_time_d = PBSystemFunctions.Time((PBAny) v_t_book_time);
		v_t_ocome_date = PBSystemFunctions.Date((PBAny) v_t_ocome_time);
		v_t_ocome_ptime = PBSystemFunctions.Time((PBAny) v_t_ocome_time);
		// Invalid parts fall back in a chain: the booking date uses the request date, and the
		// outcome date uses the booking date after that fallback. A missing booking and outcome
		// therefore both end up on the request date.
		if (!(bool) PBSystemFunctions.IsDate(PBSystemFunctions.String((PBAny) v_t_book_date)))
		{
			v_t_book_date = v_t_request_date;
		}
		if (!(bool) PBSystemFunctions.IsDate(PBSystemFunctions.String((PBAny) v_t_ocome_date)))
		{
			v_t_ocome_date = v_t_book_date;
		}
		if (!(bool) PBSystemFunctions.IsTime(PBSystemFunctions.String((PBAny) v_t_book_time_d)))
		{
			v_t_book_time_d = v_t_request_time_d;
		}
		if (!(bool) PBSystemFunctions.IsTime(PBSystemFunctions.String((PBAny) v_t_ocome_ptime)))
		{
			v_t_ocome_ptime = v_t_book_time_d;
		}
		// start decide whether includes daysoff etc.....................
		v_n_string = new PBString(@"N");
		v_y_string = new PBString(@"Y");
		// The per-function row is read only when a function code is given and is not empty;
		// otherwise v_oride keeps its default and the request-type flags below are used.
		if (!(bool)(PBSystemFunctions.IsNull((PBAny) v_t_function) | v_t_function == new PBString(@"")))
		{
			{
				IPBValue[] lv_into = new IPBValue[]{v_oride, v_inc_sat, v_inc_sun, v_inc_hols, v_inc_shols};
				DBStatement lds_SQLSelect = new DBStatement(new DBStatement(new string[]{"select oride_ind,include_sat,include_sun,include_hols,include_shols     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{v_t_process, v_t_request, v_t_function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lds_SQLSelect, new IPBValue[]{v_t_process, v_t_request, v_t_function}, lv_into, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				v_oride = (PBString) lv_into[0];
				v_inc_sat = (PBString) lv_into[1];
				v_inc_sun = (PBString) lv_into[2];
				v_inc_hols = (PBString) lv_into[3];
				v_inc_shols = (PBString) lv_into[4];
			}
		}
		//get info from req_type..........................
		if (!(bool)(v_oride == new PBString(@"Y")))
		{
			{
				IPBValue[] lv_into = new IPBValue[]{v_inc_sat, v_inc_sun, v_inc_hols, v_inc_shols};
				DBStatement lds_SQLSelect = new DBStatement(new DBStatement(new string[]{"select include_sat,include_sun,include_hols,include_shols     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[]{v_t_process, v_t_request}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lds_SQLSelect, new IPBValue[]{v_t_process, v_t_request}, lv_into, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				v_inc_sat = (PBString) lv_into[0];
				v_inc_sun = (PBString) lv_into[1];
				v_inc_hols = (PBString) lv_into[2];
				v_inc_shols = (PBString) lv_into[3];
			}
		}
		// Any value other than Y, including null or a value never read because no row matched,
		// becomes N. Later checks test for N, so the default is to leave that kind of day out.
		if (!(bool)(v_inc_sat == new PBString(@"Y")))
		{
			v_inc_sat = new PBString(@"N");
		}
		if (!(bool)(v_inc_sun == new PBString(@"Y")))
		{
			v_inc_sun = new PBString(@"N");
		}
		if (!(bool)(v_inc_hols == new PBString(@"Y")))
		{
			v_inc_hols = new PBString(@"N");
		}
		if (!(bool)(v_inc_shols == new PBString(@"Y")))
		{
			v_inc_shols = new PBString(@"N");
		}
		// from request_fnct then type then default
		v_diff = PBSystemFunctions.DaysAfter(v_t_request_date, v_t_ocome_date);
		// Splits the day span into whole weeks and leftover days; for example a span of 10 days
		// gives 1 week and a remainder of 3.
		v_weeks = (PBLong) PBSystemFunctions.Truncate((PBDouble) v_diff / (PBDouble)new PBInt(7), new PBInt(0));
		v_rmdr = v_diff - v_weeks * new PBLong(7);
		// DayNumber gives 1 for Sunday through 7 for Saturday. Adding the remainder shows whether
		// the leftover days reach a Saturday (above 6) or a Sunday (above 7).
		v_number = PBSystemFunctions.DayNumber(v_t_request_date);
		//find public hols
		v_num_hols = new PBLong(0);
		// Public holidays are counted only when they are excluded. The range includes both end
		// dates.
		if ((bool)(v_inc_hols == new PBString(@"N")))
		{
			{
				IPBValue[] lv_into = new IPBValue[]{v_num_hols};
				DBStatement lds_SQLSelect = new DBStatement(new DBStatement(new string[]{"select count (*)    from sr_special_dates    where special_date >= ", "    and special_date <= ", "    and date_type = 'H' "}, new IPBValue[]{v_t_request_date, v_t_ocome_date}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lds_SQLSelect, new IPBValue[]{v_t_request_date, v_t_ocome_date}, lv_into, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				v_num_hols = (PBLong) lv_into[0];
			}
		}
		v_num_shols = new PBLong(0);
		if ((bool)(v_inc_shols == new PBString(@"N")))
		{
			{
				IPBValue[] lv_into = new IPBValue[]{v_num_shols};
				DBStatement lds_SQLSelect = new DBStatement(new DBStatement(new string[]{"select count (*)    from sr_special_dates    where special_date >= ", "    and special_date <= ", "    and date_type = 'S' "}, new IPBValue[]{v_t_request_date, v_t_ocome_date}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lds_SQLSelect, new IPBValue[]{v_t_request_date, v_t_ocome_date}, lv_into, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				v_num_shols = (PBLong) lv_into[0];
			}
		}
		//take off the weekend days
		v_days_off = new PBLong(0);
		if ((bool)(v_inc_sat == new PBString(@"N")))
		{
			// Example: a request on Thursday (5) with an outcome 10 days later gives 1 week and a
			// remainder of 3. 5 + 3 = 8 is above both 6 and 7, so 2 Saturdays and 2 Sundays are
			// taken off.
			if ((bool)(((PBLong) v_number + v_rmdr) > new PBLong(6)))
			{
				v_days_off = v_weeks + new PBLong(1);
			}
			else
			{
				v_days_off = v_weeks;
			}
		}
		v_sun_days_off = new PBLong(0);
		if ((bool)(v_inc_sun == new PBString(@"N")))
		{
			if ((bool)(((PBLong) v_number + v_rmdr) > new PBLong(7)))
			{
				v_sun_days_off = v_weeks + new PBLong(1);
			}
			else
			{
				v_sun_days_off = v_weeks;
			}
		}
		//do public and special taken off....take no public or special dates
		v_tot_days = v_diff - v_num_hols - v_num_shols - v_days_off - v_sun_days_off;
		// If the outcome's time of day is earlier than the request's, one day is borrowed. For
		// example 16:00 to 09:00 gives -25200 seconds, which becomes 61200 (17 hours) with one day
		// fewer.
		v_time_diff = PBSystemFunctions.SecondsAfter(v_t_request_time_d, v_t_ocome_ptime);
		if ((bool)(v_time_diff < new PBLong(0)))
		{
			v_tot_days = v_tot_days - new PBLong(1);
			v_time_diff = v_time_diff + new PBLong(86400);
		}
		//calc time taken
		v_t_total_hrs = (PBLong)(((PBDouble) v_tot_days * (PBDouble)new PBLong(86400) + (PBDouble) v_time_diff) / (PBDouble)new PBInt(3600));
		lfsrs_req_final.s_taken_hrs = v_t_total_hrs;
		// v_reverse is true when the outcome falls after the booking, either on a later date or on
		// the same date at a later time. An outcome exactly at the booking time leaves it false.
		v_reverse = new PBBoolean(false);
		if ((bool)(v_t_ocome_date > v_t_book_date))
		{
			v_reverse = new PBBoolean(true);
		}
		else
		{
			if (!(bool)(v_t_ocome_date < v_t_book_date))
			{
				if ((bool)(v_t_ocome_ptime > v_t_book_time_d))
				{
					v_reverse = new PBBoolean(true);
				}
			}
		}
		// Orders the pair earliest first so the span below counts forward from start to end.
		if ((bool)(v_reverse == new PBBoolean(true)))
		{
			v_start_date = v_t_book_date;
			v_start_time = v_t_book_time_d;
			v_end_date = v_t_ocome_date;
			v_end_time = v_t_ocome_ptime;
		}
		else
		{
			v_start_date = v_t_ocome_date;
			v_start_time = v_t_ocome_ptime;
			v_end_date = v_t_book_date;
			v_end_time = v_t_book_time_d;
		}
		// Repeats the same week, weekend and special-date steps for the booking/outcome span,
		// reusing the flags decided above.
		v_diff = PBSystemFunctions.DaysAfter(v_start_date, v_end_date);
		v_weeks = (PBLong) PBSystemFunctions.Truncate((PBDouble)v_diff / (PBDouble)new PBInt(7), new PBInt(0));
		v_rmdr = v_diff - v_weeks * new PBLong(7);
		v_number = PBSystemFunctions.DayNumber(v_start_date);
		//find public hols
		v_num_hols = new PBLong(0);
		// Holiday counts are fetched again because the date range differs from the
		// request-to-outcome span.
		if ((bool)(v_inc_hols == new PBString(@"N")))
		{
			{
				IPBValue[] lv_into = new IPBValue[]{v_num_hols};
				DBStatement lds_SQLSelect = new DBStatement(new DBStatement(new string[]{"select count (*)    from sr_special_dates    where special_date >= ", "    and special_date <= ", "    and date_type = 'H' "}, new IPBValue[]{v_start_date, v_end_date}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lds_SQLSelect, new IPBValue[]{v_start_date, v_end_date}, lv_into, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				v_num_hols = (PBLong) lv_into[0];
			}
		}
		v_num_shols = new PBLong(0);
		if ((bool)(v_inc_shols == new PBString(@"N")))
		{
			{
				IPBValue[] lv_into = new IPBValue[]{v_num_shols};
				DBStatement lds_SQLSelect = new DBStatement(new DBStatement(new string[]{"select count (*)    from sr_special_dates    where special_date >= ", "    and special_date <= ", "    and date_type = 'S' "}, new IPBValue[]{v_start_date, v_end_date}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lds_SQLSelect, new IPBValue[]{v_start_date, v_end_date}, lv_into, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				v_num_shols = (PBLong) lv_into[0];
			}
		}
		//take off the weekend days
		v_days_off = new PBLong(0);
		// Uses the weekday of the span's start date, which is the booking date when late and the
		// outcome date otherwise.
		if ((bool)(v_inc_sat == new PBString(@"N")))
		{
			if ((bool)(((PBLong) v_number + v_rmdr) > new PBLong(6)))
			{
				v_days_off = v_weeks + new PBLong(1);
			}
			else
			{
				v_days_off = v_weeks;
			}
		}
		v_sun_days_off = new PBLong(0);
		if ((bool)(v_inc_sun == new PBString(@"N")))
		{
			if ((bool)(((PBLong) v_number + v_rmdr) > new PBLong(7)))
			{
				v_sun_days_off = v_weeks + new PBLong(1);
			}
			else
			{
				v_sun_days_off = v_weeks;
			}
		}
		//do public and special taken off....take no public or special dates
		v_tot_days = v_diff - v_num_hols - v_num_shols - v_days_off - v_sun_days_off;
		// Same one-day borrow as before when the end time of day is earlier than the start time of
		// day.
		v_time_diff = PBSystemFunctions.SecondsAfter(v_start_time, v_end_time);
		if ((bool)(v_time_diff < new PBLong(0)))
		{
			v_tot_days = v_tot_days - new PBLong(1);
			v_time_diff = v_time_diff + new PBLong(86400);
		}
		//calc time taken
		v_t_total_hrs = (PBLong)(((PBDouble) v_tot_days * (PBDouble)new PBLong(86400) + (PBDouble) v_time_diff) / (PBDouble)new PBInt(3600));
		// A late outcome records the hours as over time; otherwise they are under time. Only one
		// of the two fields is ever non-zero.
		if ((bool)(v_reverse == new PBBoolean(true)))
		{
			lfsrs_req_final.s_under_hrs = new PBLong(0);
			lfsrs_req_final.s_over_hrs = v_t_total_hrs;
		}
		else
		{
			lfsrs_req_final.s_under_hrs = v_t_total_hrs;
			lfsrs_req_final.s_over_hrs = new PBLong(0);
		}
		{
			IPBValue[] lv_into = new IPBValue[]{v_no_done};
			// Counts assignments of this request that are marked escalated; this count is used
			// only when the outcome is late.
			DBStatement lds_SQLSelect = new DBStatement(new DBStatement(new string[]{"select count (*)    from sr_assigned_to    where request_id = ", "    and escalated_ind = 'Y' "}, new IPBValue[]{v_t_ocome_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
			PBSQL.Select(PBSession.CurrentSession.rtthis, lds_SQLSelect, new IPBValue[]{v_t_ocome_id}, lv_into, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			v_no_done = (PBLong) lv_into[0];
		}
		// Any escalated assignment turns the pending escalate value to Y.
		if (!(bool)(v_no_done > new PBLong(0)))
		{
			v_on_off = v_n_string;
		}
		else
		{
			v_on_off = v_y_string;
		}
		// This test compares the full datetimes passed in, not the fallback-filled parts used for
		// the hours. When the outcome is not later than the booking, the request is in time and
		// escalate is always N.
		if ((bool)(v_t_ocome_time > v_t_book_time))
		{
			lfsrs_req_final.s_in_time = v_n_string;
			lfsrs_req_final.s_escalate = v_on_off;
		}
		else
		{
			lfsrs_req_final.s_in_time = v_y_string;
			lfsrs_req_final.s_escalate = v_n_string;
		}
		// The caller receives s_taken_hrs, s_under_hrs, s_over_hrs, s_in_time and s_escalate
		// filled in this call.
		return  lfsrs_req_final;
		#endregion
	}
	#endregion
	#region Events
	#endregion

}
