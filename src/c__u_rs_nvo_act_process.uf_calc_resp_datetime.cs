/*
 * Works out the date and time by which an activity on one position of a request must be answered,
 * starting from the assignment datetime. It first loads each weekday's working window from
 * sr_special_dates. It then takes the response settings from a per-request manual row, or else
 * from a profile matched on the request's codes, or else from a profile with an empty function
 * code. A manual row with a response date returns at once. Otherwise the start is moved onto a
 * working date, whole working days and then hours and minutes are added against each day's window,
 * and the reached date and time are returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{

    /// <summary>
    /// Relies on uf_chk_date_ok, uf_get_next_cal_date and uf_get_next_day of the same class and on
    /// the application's sqlca; every select below reads its status from sqlca.SQLCode, where 0
    /// means a row was returned.
    /// </summary>
    [PBFunction("uf_calc_resp_datetime", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBDateTime uf_calc_resp_datetime(PBLong a_act_id, PBLong a_req_id, PBDateTime a_assign_dt, PBInt a_pos_no)
    {
        #region Local storage declarations
        // Holds sqlca.SQLCode after each embedded select, and the branches below test it against
        // 0.
        PBLong l_ret = PBLong.DefaultValue;
        PBLong l_req_id = PBLong.DefaultValue;
        PBLong l_day_secs = PBLong.DefaultValue;
        PBLong l_total_days_secs = PBLong.DefaultValue;
        PBLong l_from_secs = PBLong.DefaultValue;
        PBLong l_to_secs = PBLong.DefaultValue;
        PBLong l_hr = PBLong.DefaultValue;
        PBLong l_sec = PBLong.DefaultValue;
        PBLong l_min = PBLong.DefaultValue;

        // Length in seconds of each weekday's working window, indexed 1 to 7 with Sunday as 1, the
        // same numbering DayNumber returns.
        PBBoundedLongArray l_day_st_time = new PBBoundedLongArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBLong l_days = PBLong.DefaultValue;
        PBLong l_hours = PBLong.DefaultValue;
        PBLong l_mins = PBLong.DefaultValue;
        // Hours and minutes of the response period in seconds; the time scans reduce it as each
        // day's window is used up.
        PBLong l_specified_secs = PBLong.DefaultValue;

        PBInt l_pos_no = PBInt.DefaultValue;
        PBInt l_counter = PBInt.DefaultValue;
        PBInt l_day_no = PBInt.DefaultValue;
        PBString l_day_name = PBString.DefaultValue;
        PBString l_include_sat = PBString.DefaultValue;
        PBString l_include_sun = PBString.DefaultValue;
        PBString l_include_hols = PBString.DefaultValue;
        PBString l_include_shols = PBString.DefaultValue;
        // Index 1 is Sunday so that a DayNumber result picks the matching name and the matching
        // entries of the three per-day arrays.
        PBBoundedStringArray l_day_names = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBString l_cal_code = PBString.DefaultValue;
        PBString l_service_code = PBString.DefaultValue;
        PBString l_request_code = PBString.DefaultValue;
        PBString l_function_code = PBString.DefaultValue;
        // Loop control shared by every while loop below: "Y" keeps looping, "N" stops.
        PBString l_side = PBString.DefaultValue;

        // Candidate next date returned by the helpers or by RelativeDate; a null from a helper
        // means no further date is available.
        PBDate l_orig_next_date = PBDate.DefaultValue;
        // The date being advanced; it starts at the assignment date and ends as the date part of
        // the result.
        PBDate l_base_date = PBDate.DefaultValue;
        PBDate l_today = PBDate.DefaultValue;
        PBTime l_lbltime = PBTime.DefaultValue;
        // Opening and closing time of each weekday's window; a weekday with no row gets midnight
        // for both.
        PBBoundedTimeArray l_day_from_time = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBBoundedTimeArray l_day_to_time = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));

        // Time of day on l_base_date; it starts at the assignment time and ends as the time part
        // of the result.
        PBTime l_now_time = PBTime.DefaultValue;
        PBTime l_day_start_time = PBTime.DefaultValue;

        PBDateTime l_date_tim = PBDateTime.DefaultValue;
        PBDateTime l_req_status_date = PBDateTime.DefaultValue;
        PBDateTime l_resp_date = PBDateTime.DefaultValue;
        PBDateTime l_resp_time = PBDateTime.DefaultValue;
        PBDateTime l_from_time = PBDateTime.DefaultValue;
        PBDateTime l_to_time = PBDateTime.DefaultValue;
        PBDateTime l_resp_date_tim = PBDateTime.DefaultValue;

        PBBoolean l_date_ok = PBBoolean.DefaultValue;
        // After the mode selection below, exactly one of l_scan_days, l_scan_mins and l_scan_secs
        // is true unless the method has already returned.
        PBBoolean l_scan_days = new PBBoolean(false);
        // True on the first pass of the day and minute scans, so the base date reached by the
        // first loop is handled differently from later dates.
        PBBoolean l_scan_next_day = PBBoolean.DefaultValue;
        PBBoolean l_scan_mins = new PBBoolean(false);
        PBBoolean l_scan_secs = new PBBoolean(false);
        PBBoolean l_scan_next_time = PBBoolean.DefaultValue;


        #endregion

        l_req_id = a_req_id;
        l_req_status_date = a_assign_dt;
        l_pos_no = a_pos_no;
        // Today's date decides later whether the assignment time is kept or replaced by the day's
        // opening time.
        l_today = PBSystemFunctions.Today();
        //
        // Set up list of days names.
        //
        ((PBArray)l_day_names)[new PBLong(1)] = new PBString("Sunday");
        ((PBArray)l_day_names)[new PBLong(2)] = new PBString("Monday");
        ((PBArray)l_day_names)[new PBLong(3)] = new PBString("Tuesday");
        ((PBArray)l_day_names)[new PBLong(4)] = new PBString("Wednesday");
        ((PBArray)l_day_names)[new PBLong(5)] = new PBString("Thursday");
        ((PBArray)l_day_names)[new PBLong(6)] = new PBString("Friday");
        ((PBArray)l_day_names)[new PBLong(7)] = new PBString("Saturday");
        //
        // Get time the activity has to start and end for every day of the week
        //
        for (l_counter = new PBInt(1); l_counter <= new PBInt(7); l_counter += new PBInt(1))
        {
            // The weekday name is the key used in sr_special_dates.special_name.
            l_day_name = (PBString)((PBArray)l_day_names)[(PBLong)l_counter];
            IPBValue[] l_times = new IPBValue[] { l_from_time, l_to_time };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select from_time,to_time     from sr_special_dates    where special_name = ", " " }, new IPBValue[] { l_day_name }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { l_day_name }, l_times, new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
            l_from_time = (PBDateTime)l_times[0];
            l_to_time = (PBDateTime)l_times[1];

            // With no row for a weekday, the else branch gives it a zero-length window at
            // midnight, so that day adds no working seconds in the time scans.
            l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (l_ret == new PBLong(0))
            {
                // Only the time part of the stored datetime is used.
                l_lbltime = PBSystemFunctions.Time(l_from_time);
                ((PBArray)l_day_from_time)[(PBLong)l_counter] = l_lbltime;

                l_hr = PBSystemFunctions.Hour(l_lbltime);
                l_min = PBSystemFunctions.Minute(l_lbltime);
                l_sec = PBSystemFunctions.Second(l_lbltime);
                // Example: an opening time of 08:30:00 gives 8*3600 + 30*60 + 0 = 30600 seconds
                // after midnight.
                l_from_secs = ((l_hr * new PBLong(3600)) + (l_min * new PBLong(60))) + l_sec;
                //
                l_lbltime = PBSystemFunctions.Time(l_to_time);
                ((PBArray)l_day_to_time)[(PBLong)l_counter] = l_lbltime;

                l_hr = PBSystemFunctions.Hour(l_lbltime);
                l_min = PBSystemFunctions.Minute(l_lbltime);
                l_sec = PBSystemFunctions.Second(l_lbltime);
                l_to_secs = ((l_hr * new PBLong(3600)) + (l_min * new PBLong(60))) + l_sec;
                // Example: 08:30 to 17:00 gives 61200 - 30600 = 30600 seconds of working time for
                // that weekday.
                l_day_secs = l_to_secs - l_from_secs;
                ((PBArray)l_day_st_time)[(PBLong)l_counter] = l_day_secs;
            }
            else
            {
                ((PBArray)l_day_st_time)[(PBLong)l_counter] = new PBLong(0);
                ((PBArray)l_day_to_time)[(PBLong)l_counter] = PBSystemFunctions.Time(new PBString("00:00:00"));
                ((PBArray)l_day_from_time)[(PBLong)l_counter] = PBSystemFunctions.Time(new PBString("00:00:00"));
            }
        }	// End Loop
        IPBValue[] l_codes = new IPBValue[] { l_service_code, l_request_code, l_function_code };
        // The service, request and function codes are used only as keys for the profile lookups
        // further down.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { l_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { l_req_id }, l_codes, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        l_service_code = (PBString)l_codes[0];
        l_request_code = (PBString)l_codes[1];
        l_function_code = (PBString)l_codes[2];

        l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Get the response time and the response date for the post
        // from the manual table for this particular script
        IPBValue[] l_manual = new IPBValue[] { l_cal_code, l_days, l_hours, l_mins, l_resp_date, l_resp_time, l_include_sat, l_include_sun, l_include_hols, l_include_shols };
        // A manual row for this request and position takes precedence over any profile.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,response_date,   response_time,include_sat,include_sun,include_hols,include_shols     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " }, new IPBValue[] { l_req_id, l_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { l_req_id, l_pos_no }, l_manual, new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        l_cal_code = (PBString)l_manual[0];
        l_days = (PBLong)l_manual[1];
        l_hours = (PBLong)l_manual[2];
        l_mins = (PBLong)l_manual[3];
        l_resp_date = (PBDateTime)l_manual[4];
        l_resp_time = (PBDateTime)l_manual[5];
        l_include_sat = (PBString)l_manual[6];
        l_include_sun = (PBString)l_manual[7];
        l_include_hols = (PBString)l_manual[8];
        l_include_shols = (PBString)l_manual[9];

        // If the manual row was found, its values stand and no profile is read; if it was not
        // found, the profile lookups below run.
        l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // If not null then must be specific date & time - return back to
        // calling object
        if (l_ret == new PBLong(0))
        {
            // A non-null response_date marks a fixed deadline, and the method then returns the
            // response_time column as it stands, with no calendar arithmetic.
            if (!PBSystemFunctions.IsNull(l_resp_date))
            {
                return l_resp_time;
            }
        }
        // If specific time is not blank then use it else use assignment or other
        // dynamic dates.
        if (l_ret != new PBLong(0))
        {
            // Profile lookup matching all three request codes and the position number.
            IPBValue[] l_profile = new IPBValue[] { l_cal_code, l_days, l_hours, l_mins, l_include_sat, l_include_sun, l_include_hols, l_include_shols };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { l_service_code, l_request_code, l_function_code, l_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { l_service_code, l_request_code, l_function_code, l_pos_no }, l_profile, new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            l_cal_code = (PBString)l_profile[0];
            l_days = (PBLong)l_profile[1];
            l_hours = (PBLong)l_profile[2];
            l_mins = (PBLong)l_profile[3];
            l_include_sat = (PBString)l_profile[4];
            l_include_sun = (PBString)l_profile[5];
            l_include_hols = (PBString)l_profile[6];
            l_include_shols = (PBString)l_profile[7];

            l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // If a profile row was found, its values are used as read.
            if (l_ret == new PBLong(0))
            {
            }
            else
            {
                // The empty string takes the place of the function code, so the fallback row
                // matches the same service and request codes with an empty function code.
                l_day_name = new PBString("");
                IPBValue[] l_default = new IPBValue[] { l_cal_code, l_days, l_hours, l_mins, l_include_sat, l_include_sun, l_include_hols, l_include_shols };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { l_service_code, l_request_code, l_day_name, l_pos_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { l_service_code, l_request_code, l_day_name, l_pos_no }, l_default, new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                l_cal_code = (PBString)l_default[0];
                l_days = (PBLong)l_default[1];
                l_hours = (PBLong)l_default[2];
                l_mins = (PBLong)l_default[3];
                l_include_sat = (PBString)l_default[4];
                l_include_sun = (PBString)l_default[5];
                l_include_hols = (PBString)l_default[6];
                l_include_shols = (PBString)l_default[7];

                l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
        }
        // An empty cal_code means no named calendar: dates are then judged by uf_chk_date_ok using
        // the Saturday, Sunday and holiday flags instead of sr_cal_dates.
        if (PBSystemFunctions.IsNull(l_cal_code))
        {
            l_cal_code = new PBString("");
        }
        if (PBSystemFunctions.IsNull(l_days))
        {
            l_days = new PBLong(0);
        }
        // If days = 0 & hours/mins = 0 then exit the function.
        l_specified_secs = l_hours * new PBLong(3600) + l_mins * new PBLong(60);
        // With no days and no time, the assignment datetime is returned unchanged, without being
        // moved onto a working date.
        if ((l_days == new PBLong(0) & l_specified_secs == new PBLong(0)))
        {
            return l_req_status_date;
        }
        else
        {
            // Days only selects the day scan, time only selects the minutes scan, and both
            // together select the combined scan, which counts days first and then the time.
            if ((l_days != new PBLong(0) & l_specified_secs == new PBLong(0)))
            {
                l_scan_days = new PBBoolean(true);
                l_scan_mins = new PBBoolean(false);
                l_scan_secs = new PBBoolean(false);
            }
            else
            {
                if ((l_days == new PBLong(0) & l_specified_secs != new PBLong(0)))
                {
                    l_scan_mins = new PBBoolean(true);
                    l_scan_days = new PBBoolean(false);
                    l_scan_secs = new PBBoolean(false);
                }
                else
                {
                    l_scan_days = new PBBoolean(false);
                    l_scan_mins = new PBBoolean(false);
                    l_scan_secs = new PBBoolean(true);
                }
            }
            
        }
        //
        // Set up a loop here to get around failure of bank holidays on saturdays
        // and sundays so if today is sunday (actually sunday bank hols but this
        // will solve it) and sr_cal_dates contains a hol for sunday then one
        // would expect sunday to ok because it was listed as a bank hol.
        // This loop will be set up even if they dont want to use sat/sun as it
        // applies to mon,tues etc as well and tuesday could very well be
        // christmas day.
        // The steps from this point are as follows :-
        // If the updated date (which will ony ever be the same as the current
        // date the first time it is checked) is sat or sun and the profile is
        // not working sat or sun or is a bank holiday then check the next date.
        // If this date is ok the loop will have found a "true non working date"
        // for the client.
        //
        l_base_date = PBSystemFunctions.Date(l_req_status_date);
        // The assignment time is the starting time of day; the first loop may replace it with a
        // day's opening time.
        l_now_time = PBSystemFunctions.Time(l_req_status_date);
        l_side = new PBString("Y");
        // First loop: moves the base date forward until it is an acceptable working date, and sets
        // the time of day to match.
        while (l_side == new PBString("Y"))
        {
            if (l_cal_code == new PBString(""))
            {
                // uf_chk_date_ok decides, from the four include flags, whether this date may be
                // used.
                l_date_ok = uf_chk_date_ok(l_base_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                if (l_date_ok == new PBBoolean(true))
                {
                    l_side = new PBString("N");
                    l_day_no = PBSystemFunctions.DayNumber(l_base_date);
                    // On today's date the assignment time is kept unless it is at or before the
                    // opening time, in which case work starts at opening. Example: window from
                    // 08:30, assigned at 07:00 gives 08:30, assigned at 10:00 keeps 10:00. On any
                    // other date the time becomes the opening time.
                    if (l_base_date == l_today)
                    {
                        l_day_start_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                        if (l_now_time <= l_day_start_time)
                        {
                            l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                        }
                    }
                    else
                    {
                        l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                    }
                    
                }
                else
                {
                    // Now scan for the next available date
                    l_base_date = PBSystemFunctions.RelativeDate(l_base_date, new PBInt(1));
                    // After stepping one day, the time becomes that weekday's opening time, and
                    // the loop repeats until uf_chk_date_ok accepts a date.
                    l_day_no = PBSystemFunctions.DayNumber(l_base_date);
                    l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                }
            }
            else
            {
                // Calendar mode: the date is usable when sr_cal_dates holds a row for this
                // calendar code and date.
                l_date_tim = PBSystemFunctions.DateTime(l_base_date);
                IPBValue[] l_found = new IPBValue[] { l_day_name };
                // The selected value lands in l_day_name and is not used afterwards; only the
                // SQLCode matters here.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " " }, new IPBValue[] { l_cal_code, l_date_tim }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { l_cal_code, l_date_tim }, l_found, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                l_day_name = (PBString)l_found[0];
                l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // In calendar mode this loop runs once: either the date is listed, or the next
                // date from uf_get_next_cal_date is adopted without being checked again.
                l_side = new PBString("N");
                if (l_ret != new PBLong(0))
                {
                    // If the calendar has no next date, the assignment datetime is returned
                    // unchanged.
                    l_orig_next_date = uf_get_next_cal_date(l_cal_code, l_base_date);
                    if (PBSystemFunctions.IsNull(l_orig_next_date))
                    {
                        return l_req_status_date;
                    }
                    l_base_date = l_orig_next_date;
                    l_day_no = PBSystemFunctions.DayNumber(l_base_date);
                    // The adopted calendar date starts at its weekday's opening time.
                    l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                }
                
            }
            
        }
        // Resets the loop control and the first-pass flag for whichever scan was selected; the
        // other scans' blocks are skipped because their flags are false.
        l_side = new PBString("Y");
        l_scan_next_day = new PBBoolean(true);
        // Day scan: moves the base date forward by l_days working days and leaves the time of day
        // as the first loop set it.
        if ((l_scan_days) == new PBBoolean(true))
        {
            while ((l_side) == new PBString("Y"))
            {
                if ((l_days) > new PBLong(0))
                {
                    //
                    // Need to get firt date from base date through to allow calendars
                    // to take affect.
                    //
                    if (l_cal_code == new PBString(""))
                    {
                        // On the first pass the base date is stepped only if uf_chk_date_ok
                        // accepts it; on every later pass it is always stepped by one day.
                        if (l_scan_next_day == new PBBoolean(true))
                        {
                            l_scan_next_day = new PBBoolean(false);
                            l_date_ok = uf_chk_date_ok(l_base_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                            if (l_date_ok == new PBBoolean(true))
                            {
                                l_orig_next_date = PBSystemFunctions.RelativeDate(l_base_date, new PBInt(1));
                                l_base_date = l_orig_next_date;
                            }
                        }
                        else
                        {
                            l_orig_next_date = PBSystemFunctions.RelativeDate(l_base_date, new PBInt(1));
                            l_base_date = l_orig_next_date;
                        }
                        
                        // A day is counted only when the new date is acceptable, so rejected dates
                        // are passed without reducing l_days. Example: one day from a Friday where
                        // uf_chk_date_ok rejects Saturday and Sunday goes Friday to Saturday (not
                        // counted), then Sunday (not counted), then Monday (counted), and ends on
                        // Monday.
                        l_date_ok = uf_chk_date_ok(l_base_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                        if (l_date_ok == new PBBoolean(true))
                        {
                            l_days -= new PBLong(1);
                        }
                    }
                    else
                    {
                        // In calendar mode each next calendar date counts as one day; when none is
                        // left, the scan stops on the last date reached even if days remain.
                        l_orig_next_date = uf_get_next_cal_date(l_cal_code, l_base_date);
                        if (PBSystemFunctions.IsNull(l_orig_next_date))
                        {
                            l_side = new PBString("N");
                        }
                        else
                        {
                            l_days -= new PBLong(1);
                            l_base_date = l_orig_next_date;
                        }
                    }
                    
                }
                else
                {
                    l_side = new PBString("N");
                }
                
            }
        }
        // Minutes scan: uses up l_specified_secs against each acceptable day's working window,
        // starting on the base date.
        if ((l_scan_mins) == new PBBoolean(true))
        {
            //
            // Need to get firt date from base date through to allow calendars
            // to take affect.
            //
            while ((l_side) == new PBString("Y"))
            {
                if ((l_specified_secs) > new PBLong(0))
                {
                    // The first pass uses the base date itself; each later pass asks
                    // uf_get_next_day for the following acceptable date, using the calendar or the
                    // include flags.
                    if (l_scan_next_day == new PBBoolean(true))
                    {
                        l_scan_next_day = new PBBoolean(false);
                        l_orig_next_date = l_base_date;
                    }
                    else
                    {
                        l_orig_next_date = uf_get_next_day(l_base_date, l_cal_code, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                    }
                    // With no further date, the scan stops and the result keeps the last base date
                    // and time reached.
                    if (PBSystemFunctions.IsNull(l_orig_next_date))
                    {
                        l_side = new PBString("N");
                    }
                    else
                    {
                        // Need to tie to correct dates day number
                        l_day_no = PBSystemFunctions.DayNumber(l_orig_next_date);
                        // By default the whole window of that weekday is available.
                        l_total_days_secs = (PBLong)((PBArray)l_day_st_time)[(PBLong)l_day_no];
                        // secs in a day
                        if (l_now_time < (PBTime)((PBArray)l_day_to_time)[(PBLong)l_day_no])
                        {
                            // Any date other than today starts at its opening time; on today the
                            // carried time is kept and only raised to the opening time if it is
                            // earlier.
                            if (l_orig_next_date != l_today)
                            {
                                l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                            }
                            if (l_now_time < (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no])
                            {
                                l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                            }
                            // Once the current time is past opening, only the remainder up to
                            // closing counts. Example: window 08:30–17:00 at 15:00 gives
                            // SecondsAfter = 7200.
                            if (l_now_time > (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no])
                            {
                                l_total_days_secs = PBSystemFunctions.SecondsAfter(l_now_time, (PBTime)((PBArray)l_day_to_time)[(PBLong)l_day_no]);
                            }
                            // If the rest fits in this day, the time is moved on by it and the
                            // scan ends. Example: 8100 needed with 7200 available does not fit, so
                            // 900 is carried to the next day, which starts at 08:30 and ends at
                            // 08:45.
                            if (l_specified_secs <= l_total_days_secs)
                            {
                                l_base_date = l_orig_next_date;
                                l_now_time = PBSystemFunctions.RelativeTime(l_now_time, l_specified_secs);
                                l_side = new PBString("N");
                            }
                            else
                            {
                                // The day's available seconds are subtracted and the base date
                                // moves to this day, so the next pass asks for the date after it.
                                l_specified_secs -= l_total_days_secs;
                                l_base_date = l_orig_next_date;
                            }
                            
                        }
                        else
                        {
                            // Midnight is earlier than any later window's opening time, so the
                            // next date is entered from its opening time.
                            l_base_date = l_orig_next_date;
                            l_now_time = PBSystemFunctions.Time(new PBString("00:00:00"));
                        }
                    }
                    
                }
                else
                {
                    l_side = new PBString("N");
                }
                
            }
        }
        // Combined scan: first counts l_days working days as the day scan does, then uses up
        // l_specified_secs as the minutes scan does, on the same loop.
        if ((l_scan_secs) == new PBBoolean(true))
        {
            // Separate first-pass flag for the time phase, so the time phase starts on the date
            // where the day phase ended.
            l_scan_next_time = new PBBoolean(true);
            while ((l_side) == new PBString("Y"))
            {
                // Day phase: the same stepping and counting as the day scan, repeated until l_days
                // reaches zero.
                if ((l_days) > new PBLong(0))
                {
                    if (l_cal_code == new PBString(""))
                    {
                        if (l_scan_next_day == new PBBoolean(true))
                        {
                            l_scan_next_day = new PBBoolean(false);
                            l_date_ok = uf_chk_date_ok(l_base_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                            if (l_date_ok == new PBBoolean(true))
                            {
                                l_orig_next_date = PBSystemFunctions.RelativeDate(l_base_date, new PBInt(1));
                                l_base_date = l_orig_next_date;
                            }
                        }
                        else
                        {
                            l_orig_next_date = PBSystemFunctions.RelativeDate(l_base_date, new PBInt(1));
                            l_base_date = l_orig_next_date;
                        }
                        
                        l_date_ok = uf_chk_date_ok(l_base_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                        if (l_date_ok == new PBBoolean(true))
                        {
                            l_days -= new PBLong(1);
                        }
                    }
                    else
                    {
                        // A calendar with no next date ends the loop before the time phase runs,
                        // leaving the time of day as the first loop set it.
                        l_orig_next_date = uf_get_next_cal_date(l_cal_code, l_base_date);
                        if (PBSystemFunctions.IsNull(l_orig_next_date))
                        {
                            l_side = new PBString("N");
                        }
                        else
                        {
                            l_days -= new PBLong(1);
                            l_base_date = l_orig_next_date;
                        }
                    }
                    
                }
                else
                {
                    // Time phase: runs only after l_days has reached zero.
                    if ((l_specified_secs) > new PBLong(0))
                    {
                        if (l_scan_next_time == new PBBoolean(true))
                        {
                            l_scan_next_time = new PBBoolean(false);
                            l_orig_next_date = l_base_date;
                        }
                        else
                        {
                            l_orig_next_date = uf_get_next_day(l_base_date, l_cal_code, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                        }
                        
                        if (PBSystemFunctions.IsNull(l_orig_next_date))
                        {
                            l_side = new PBString("N");
                        }
                        else
                        {
                            // Need to tie to correct dates day number
                            l_day_no = PBSystemFunctions.DayNumber(l_orig_next_date);
                            l_total_days_secs = (PBLong)((PBArray)l_day_st_time)[(PBLong)l_day_no];
                            // secs in a day
                            if (l_now_time < (PBTime)((PBArray)l_day_to_time)[(PBLong)l_day_no])
                            {
                                // Compared with the base date rather than today: on the first time
                                // pass the carried time is kept (raised to opening if earlier),
                                // and every later date starts at its opening time.
                                if (l_orig_next_date != l_base_date)
                                {
                                    l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                                }
                                if (l_now_time < (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no])
                                {
                                    l_now_time = (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no];
                                }
                                if (l_now_time > (PBTime)((PBArray)l_day_from_time)[(PBLong)l_day_no])
                                {
                                    l_total_days_secs = PBSystemFunctions.SecondsAfter(l_now_time, (PBTime)((PBArray)l_day_to_time)[(PBLong)l_day_no]);
                                }
                                // Example, assuming each day involved is accepted: assigned today,
                                // a Monday, at 15:00 with window 08:30–17:00, one day and 2h15m.
                                // The first loop keeps 15:00, the day phase reaches Tuesday,
                                // Tuesday gives 7200 of 8100 seconds, and Wednesday ends at 08:45.
                                if (l_specified_secs <= l_total_days_secs)
                                {
                                    l_base_date = l_orig_next_date;
                                    l_now_time = PBSystemFunctions.RelativeTime(l_now_time, l_specified_secs);
                                    l_side = new PBString("N");
                                }
                                else
                                {
                                    // Carries the shortfall to the next acceptable date, as in the
                                    // minutes scan.
                                    l_specified_secs -= l_total_days_secs;
                                    l_base_date = l_orig_next_date;
                                }
                                
                            }
                            else
                            {
                                l_base_date = l_orig_next_date;
                                // Past closing time this date adds nothing; the next pass starts
                                // the following date at its opening time.
                                l_now_time = PBSystemFunctions.Time(new PBString("00:00:00"));
                            }
                        }
                        
                    }
                    else
                    {
                        l_side = new PBString("N");
                    }
                }
                
            }
        }
        // Joins the reached date and time of day; if a scan stopped for lack of a further date,
        // this is the last position it reached.
        l_resp_date_tim = PBSystemFunctions.DateTime(l_base_date, l_now_time);
        return l_resp_date_tim;
    }
}
