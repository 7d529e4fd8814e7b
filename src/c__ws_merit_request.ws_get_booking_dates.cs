/*
 * Answers a web-service request for bookable dates by first checking the caller's login, then
 * working out a daily booking limit and response rules for the given service, request, function
 * and area. It then walks up to 30 days from the start date and reports, for each day, how many
 * requests are booked, how many places remain and whether bookings are suspended or stopped. The
 * limit and calendar settings come from a chain of tables tried from most to least specific:
 * service area, request function, request type, then service type. Every query runs on the
 * application's shared sqlca transaction. The result list is built in one pass and returned, with
 * ws_status -1 and the login message when the login is refused.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

[PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// Returns a c__booking_list in every case. On a refused login only ws_status and ws_message
	/// are set; otherwise the per-day entries and the summary fields are filled and ws_status is
	/// left as created.
	/// </summary>
	[PBFunction("ws_get_booking_dates", PBModifier.None, PBFunctionType.Function)]
	public virtual c__booking_list ws_get_booking_dates(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBString area_code, PBDateTime start_datetime)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong max_no = PBLong.DefaultValue;
		PBLong favail = PBLong.DefaultValue;
		PBLong day_no = PBLong.DefaultValue;
		PBLong booked_count = PBLong.DefaultValue;
		PBLong ctr = PBLong.DefaultValue;
		PBLong available_count = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBInt norm_hrs = PBInt.DefaultValue;
		PBInt norm_days = PBInt.DefaultValue;
		PBString msg = PBString.DefaultValue;
		PBString service_desc = PBString.DefaultValue;
		PBString address = PBString.DefaultValue;
		PBString area = PBString.DefaultValue;
		PBString sub_area = PBString.DefaultValue;
		PBString provider_no = PBString.DefaultValue;
		PBString provider_name = PBString.DefaultValue;
		PBString fun_code = PBString.DefaultValue;
		PBString override_ind = PBString.DefaultValue;
		PBString cal_code = PBString.DefaultValue;
		PBString inc_sat = PBString.DefaultValue;
		PBString inc_sun = PBString.DefaultValue;
		PBString inc_hol = PBString.DefaultValue;
		PBString inc_shol = PBString.DefaultValue;
		PBString code_name = PBString.DefaultValue;
		PBString susp_function = PBString.DefaultValue;
		PBString susp_reason = PBString.DefaultValue;
		PBString stopped = PBString.DefaultValue;
		PBString reason = PBString.DefaultValue;
		PBString response = PBString.DefaultValue;
		PBString wee_end = PBString.DefaultValue;
		PBString wee_day = PBString.DefaultValue;
		PBString area_name = PBString.DefaultValue;
		PBString subarea_name = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBBoolean suspend = PBBoolean.DefaultValue;
		PBDateTime date_time = PBDateTime.DefaultValue;
		PBDateTime hold_time = PBDateTime.DefaultValue;
		PBDate date_of_booking = PBDate.DefaultValue;
		c__login_result login_info = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__booking_list booking_list = (c__booking_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__booking_list));
		DBCursor curs_booking_info = null;
		// The login result is cloned before its validated flag, status and message are read; msg
		// is kept for the final decision about stopping the transaction.
		login_info = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		validated = login_info.validated;
		ws_status = login_info.ws_status;
		msg = login_info.ws_message;
		// A refused login skips every database lookup, so the caller gets only the status and
		// message.
		if (validated == new PBBoolean(false))
		{
			booking_list.ws_status = new PBLong(-1);
			booking_list.ws_message = msg;
		}
		else
		{
			date_time = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());
			service_desc = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
			fun_code = function_code;
			// An empty function code becomes null so that the booking count further down matches
			// requests with any function code.
			if (fun_code == new PBString(""))
			{
				fun_code.SetNull();
			}
			// Area-level settings are loaded only when an area is given. An empty area code leaves
			// area null, which widens the count to all areas, and leaves max_no at its default so
			// the fallback chain below takes over.
			if (area_code != new PBString(""))
			{
				area = area_code;
				{
					IPBValue[] __params = new IPBValue[] {max_no, cal_code, inc_sat, inc_sun, inc_hol, inc_shol, norm_days, norm_hrs, provider_no};
					// The service-area row supplies the limit, calendar, weekend and holiday
					// flags, normal response days and hours, and the provider for this exact
					// service, request, function and area.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no,cal_code,inc_sat,inc_sun,inc_hols,inc_shols,norm_days,norm_hrs,provider_no     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", " "}, new IPBValue[]{service_code, request_code, fun_code, area}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, fun_code, area}, __params, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					max_no = (PBLong)__params[0];
					cal_code = (PBString)__params[1];
					inc_sat = (PBString)__params[2];
					inc_sun = (PBString)__params[3];
					inc_hol = (PBString)__params[4];
					inc_shol = (PBString)__params[5];
					norm_days = (PBInt)__params[6];
					norm_hrs = (PBInt)__params[7];
					provider_no = (PBString)__params[8];
				}
				sub_area = new PBString("");
				// Fills the display name of the area. The sub-area name lookup inside runs only
				// when sub_area is non-empty.
				if (!(PBSystemFunctions.IsNull((PBAny)area) || area == new PBString("")))
				{
					{
						IPBValue[] __params = new IPBValue[] {area_name};
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select area_name     from sr_area_types    where area_code = ", " "}, new IPBValue[]{area}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {area}, __params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						area_name = (PBString)__params[0];
					}
					if (!(PBSystemFunctions.IsNull((PBAny)sub_area) || sub_area == new PBString("")))
					{
						{
							IPBValue[] __params = new IPBValue[] {subarea_name};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select subarea_name     from sr_sarea_types    where area_code = ", "    and subarea_code = ", " "}, new IPBValue[]{area, sub_area}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {area, sub_area}, __params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							subarea_name = (PBString)__params[0];
						}
					}
				}
				// A blank provider on the area row, whether null, empty or a single space, is
				// replaced by the default provider from sr_parameters before the provider name is
				// looked up.
				if (PBSystemFunctions.IsNull((PBAny)provider_no) || provider_no == new PBString("") || provider_no == new PBString(" "))
				{
					{
						IPBValue[] __params = new IPBValue[] {provider_no};
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select default_prov     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, __params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						provider_no = (PBString)__params[0];
					}
				}
				{
					IPBValue[] __params = new IPBValue[] {provider_name};
					// provider_name is returned to the caller as the provider field.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select provider_name     from sr_providers    where provider_no = ", " "}, new IPBValue[]{provider_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {provider_no}, __params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					provider_name = (PBString)__params[0];
				}
			}
			else
			{
				// With no area, provider and area names stay unset, so the returned area, sub_area
				// and provider are left at their defaults.
				area.SetNull();
			}
			// override_ind stays "N" unless the request-function row is read and says otherwise.
			override_ind = new PBString("N");
			// First fallback: when no limit has been found yet and a function code was passed, the
			// request-function row is read. Its calendar and response settings replace the cleared
			// ones, but its limit lands in favail and is used only when the override flag is "Y".
			if (max_no == new PBLong(0) && !(PBSystemFunctions.IsNull((PBAny)function_code) || function_code == new PBString("")))
			{
				cal_code = new PBString("");
				inc_sat = new PBString("");
				inc_sun = new PBString("");
				inc_hol = new PBString("");
				inc_shol = new PBString("");
				norm_days = new PBInt(0);
				norm_hrs = new PBInt(0);
				{
					IPBValue[] __params = new IPBValue[] {favail, override_ind, cal_code, inc_sat, inc_sun, inc_hol, inc_shol, norm_days, norm_hrs};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no,oride_ind,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{service_code, request_code, function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code}, __params, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
					favail = (PBLong)__params[0];
					override_ind = (PBString)__params[1];
					cal_code = (PBString)__params[2];
					inc_sat = (PBString)__params[3];
					inc_sun = (PBString)__params[4];
					inc_hol = (PBString)__params[5];
					inc_shol = (PBString)__params[6];
					norm_days = (PBInt)__params[7];
					norm_hrs = (PBInt)__params[8];
				}
				// For example, a function row with max_no 5 and oride_ind "Y" sets the limit to 5.
				// With "N", max_no stays 0 and the request-type lookup below runs and overwrites
				// the function row's calendar settings.
				if (override_ind == new PBString("Y"))
				{
					max_no = favail;
				}
			}
			// Second fallback: the request type supplies the limit and the calendar and response
			// settings whenever the limit is still 0.
			if (max_no == new PBLong(0))
			{
				cal_code = new PBString("");
				inc_sat = new PBString("");
				inc_sun = new PBString("");
				inc_hol = new PBString("");
				inc_shol = new PBString("");
				norm_days = new PBInt(0);
				norm_hrs = new PBInt(0);
				{
					IPBValue[] __params = new IPBValue[] {max_no, cal_code, inc_sat, inc_sun, inc_hol, inc_shol, norm_days, norm_hrs};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[]{service_code, request_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code}, __params, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
					max_no = (PBLong)__params[0];
					cal_code = (PBString)__params[1];
					inc_sat = (PBString)__params[2];
					inc_sun = (PBString)__params[3];
					inc_hol = (PBString)__params[4];
					inc_shol = (PBString)__params[5];
					norm_days = (PBInt)__params[6];
					norm_hrs = (PBInt)__params[7];
				}
			}
			// Last fallback: only the service type's limit is read. cal_code is cleared, so day
			// stepping then runs without a calendar and the early stop in the day loop cannot
			// fire.
			if (max_no == new PBLong(0))
			{
				cal_code = new PBString("");
				{
					IPBValue[] __params = new IPBValue[] {max_no};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max_no     from sr_service_types    where service_code = ", " "}, new IPBValue[]{service_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code}, __params, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					max_no = (PBLong)__params[0];
				}
			}
			// Builds the response text. Hours are used only when there are no normal days, for
			// example norm_hrs 4 gives "In 4hours ". Otherwise norm_days 1 gives "In 1 day " and 3
			// gives "In 3 days ", and with neither the calendar name is shown when a calendar code
			// exists.
			if (norm_days == new PBInt(0) && norm_hrs != new PBInt(0))
			{
				response = new PBString("In ") + PBSystemFunctions.String((PBAny)norm_hrs) + new PBString("hours ");
			}
			else
			{
				// wee_end is not assigned anywhere in this method, so this branch runs only if it
				// holds "Y".
				if (wee_end == new PBString("Y"))
				{
					{
						IPBValue[] __params = new IPBValue[] {wee_day};
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select next_weekend     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, __params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						wee_day = (PBString)__params[0];
					}
					response = new PBString("Week ending ") + wee_day + new PBString(" ");
				}
				else
				{
					if (norm_days != new PBInt(0))
					{
						if (norm_days == new PBInt(1))
						{
							response = new PBString("In ") + PBSystemFunctions.String((PBAny)norm_days) + new PBString(" day ");
						}
						else
						{
							response = new PBString("In ") + PBSystemFunctions.String((PBAny)norm_days) + new PBString(" days ");
						}
					}
					else
					{
						// When there are no days, no hours and no calendar code, response is left
						// at its default.
						if (!(PBSystemFunctions.IsNull((PBAny)cal_code) || cal_code == new PBString("")))
						{
							{
								IPBValue[] __params = new IPBValue[] {code_name};
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select cal_name     from sr_calendars    where cal_code = ", " "}, new IPBValue[]{cal_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {cal_code}, __params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								code_name = (PBString)__params[0];
							}
							response = new PBString("By calendar ") + code_name + new PBString(" ");
						}
					}
				}
			}
			date_of_booking = PBSystemFunctions.Date((PBAny)start_datetime);
			// Starts one day before the start date so that the first step of the loop can land on
			// the start date itself if the calendar allows it.
			date_of_booking = PBSystemFunctions.RelativeDate(PBSystemFunctions.Date((PBAny)start_datetime), new PBInt(-1));
			hold_time = PBSystemFunctions.DateTime((PBAny)date_of_booking);
			// Produces at most 30 entries, one per response day found from the start date onward.
			day_no = new PBLong(1);
			while(day_no <= new PBLong(30))
			{
				stopped = new PBString("");
				reason = new PBString("");
				suspend = new PBBoolean(false);
				// Asks for the next response day after hold_time, stepping one day with zero hours
				// and honouring the weekend, holiday and calendar settings chosen above.
				hold_time = c__f_rs_calc_resp_day.f_rs_calc_resp_day(hold_time, new PBInt(1), new PBInt(0), inc_sat, inc_sun, inc_hol, inc_shol, cal_code, new PBString(""));
				// With a calendar in use, a step that returns the same date as the previous entry
				// means no further day is available, so the list ends early with fewer than 30
				// entries.
				if (cal_code != new PBString("") && date_of_booking == PBSystemFunctions.Date((PBAny)hold_time))
				{
					break;
				}
				date_of_booking = PBSystemFunctions.Date((PBAny)hold_time);
				{
					IPBValue[] __params = new IPBValue[] {booked_count};
					// Counts requests already booked on this day that are not cancelled. A null
					// fun_code or area matches every function or area through the "is null"
					// clauses.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select count (*)    from sr_requests    where booked_date = ", "    and service_code = ", "    and request_code = ", "    and (function_code = ", " or ", " is null)   and (area_code = ", " or ", " is null)      and (status_code <> 'CANCELLED')"}, new IPBValue[]{date_of_booking, service_code, request_code, fun_code, fun_code, area, area}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {date_of_booking, service_code, request_code, fun_code, fun_code, area, area}, __params, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					booked_count = (PBLong)__params[0];
				}
				// Opens the suspensions for this service whose from and to dates cover the day,
				// reading the request code, function code and comment of each.
				curs_booking_info = new DBCursor("__DBVARPrefix_c7", new string[]{"   select request_code,function_code,comments    from sr_service_susp    where service_code = ", "    and from_date <= ", "    and to_date >= ", " "}, new IPBValue[]{service_code, date_of_booking, date_of_booking}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, curs_booking_info);
				ctr = new PBLong(0);
				// Reads rows until the fetch fails or reaches the end, giving a non-zero SQLCode,
				// or until the first matching row sets ctr to 1. A matching row forces the day's
				// availability to 0, and its comment becomes the reason.
				while(ctr == new PBLong(0))
				{
					{
						IPBValue[] __params = new IPBValue[] {code_name, susp_function, susp_reason};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs_booking_info, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, __params);
						code_name = (PBString)__params[0];
						susp_function = (PBString)__params[1];
						susp_reason = (PBString)__params[2];
					}
					ctr = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (ctr != new PBLong(0))
					{
						break;
					}
					// A row suspends the day when its request code is "ALL" or matches, and its
					// function code is "ALL" or matches. A null fun_code matches only through
					// "ALL".
					if ((code_name == new PBString("ALL") || request_code == code_name) && (susp_function == new PBString("ALL") || fun_code == susp_function))
					{
						stopped = new PBString("Suspended");
						reason = susp_reason;
						suspend = new PBBoolean(true);
						ctr = new PBLong(1);
						available_count = new PBLong(0);
					}
				}
				// The cursor is closed on every pass because it is reopened with the next day's
				// date.
				PBSQL.Close(PBSession.CurrentSession.rtthis, curs_booking_info);
				{
					IPBValue[] __params = new IPBValue[] {susp_reason};
					// Only whether a stop-booking row exists for this service, request and date
					// matters. The fetched value goes into susp_reason, which is not read again
					// before the next pass resets it by fetching.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_code     from sr_stop_booking    where service_code = ", "    and request_code = ", "    and book_date = ", " "}, new IPBValue[]{service_code, request_code, date_of_booking}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, date_of_booking}, __params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					susp_reason = (PBString)__params[0];
				}
				// SQLCode 0 means a row was found. "Stopped" overrides "Suspended" and clears the
				// reason, but it does not change available_count.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
				{
					stopped = new PBString("Stopped");
					reason = new PBString("");
				}
				// Availability is computed only for days that are not suspended.
				if (suspend == new PBBoolean(false))
				{
					// A limit below 1 means unlimited, reported as 999999. Otherwise, for example,
					// max_no 10 with 7 booked gives 3, and 12 booked gives 0 rather than a
					// negative number.
					if (max_no < new PBLong(1))
					{
						available_count = new PBLong(999999);
					}
					else
					{
						if (booked_count < max_no)
						{
							available_count = max_no - booked_count;
						}
						else
						{
							available_count = new PBLong(0);
						}
					}
				}
				((c__booking_details)((PBArray)booking_list.booking_dets)[booking_list.booking_dets.Extend((int)day_no)]).booking_date = date_of_booking;
				((c__booking_details)((PBArray)booking_list.booking_dets)[booking_list.booking_dets.Extend((int)day_no)]).available_count = available_count;
				((c__booking_details)((PBArray)booking_list.booking_dets)[booking_list.booking_dets.Extend((int)day_no)]).booked_count = booked_count;
				((c__booking_details)((PBArray)booking_list.booking_dets)[booking_list.booking_dets.Extend((int)day_no)]).service_stopped = stopped;
				((c__booking_details)((PBArray)booking_list.booking_dets)[booking_list.booking_dets.Extend((int)day_no)]).reason = reason;
				// The entry for this day was written at index day_no, so entries stay in the order
				// of the days stepped through.
				day_no += new PBLong(1);
			}
			// Summary fields reflect the settings chosen by the fallback chain. max_count is the
			// limit actually used, and area, sub_area and provider are names rather than codes.
			booking_list.service_request_function = service_desc;
			booking_list.address = address;
			booking_list.max_count = max_no;
			booking_list.response = response;
			booking_list.include_saturday = inc_sat;
			booking_list.include_sunday = inc_sun;
			booking_list.include_holidays = inc_hol;
			booking_list.include_sholidays = inc_shol;
			booking_list.area = area_name;
			booking_list.sub_area = subarea_name;
			booking_list.provider = provider_name;
			// The shared transaction is stopped only when the login message does not contain
			// "database".
			pos = PBSystemFunctions.Pos(msg, new PBString("database"));
			if (pos == new PBLong(0))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return booking_list;
	}
} // class c__ws_merit_request
