/*
 * Builds a ten-day booking availability list for a service request at an address. Bookings proceed
 * only after f_check_login accepts the user and password. The address comes from sr_new_address
 * when an address id is given, or else from the caller's fields. It is turned into street, type
 * and locality codes, and f_rs_serv_area maps those codes to an area, subarea and provider. A
 * chain of table lookups then finds the daily maximum, calendar flags and response text. Each day
 * gets a booked count, a suspension or stop status and an available count, all written into one
 * c__booking_list that every path returns.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

#pragma warning disable

[PBGroup("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject {
	
	/// <summary>
	/// Returns a c__booking_list whose ws_status is -1 with a message when login fails or no
	/// address is given. Otherwise it returns ten booking_dets entries plus summary fields. Every
	/// query runs on the application's shared sqlca transaction, so each SQLCode check reads the
	/// status of the statement just before it.
	/// </summary>
	[PBFunction("ws_get_booking_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__booking_list ws_get_booking_details(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBLong address_id, PBString house_number, PBString house_suffix, PBString street_name, PBString street_type, PBString locality_name, PBDateTime start_datetime) {
		PBLong ll_status=PBLong.DefaultValue;
		PBLong ll_max=PBLong.DefaultValue;
		PBLong ll_max2=PBLong.DefaultValue;
		PBLong ll_nbr_days=PBLong.DefaultValue;
		PBLong ll_booked_count=PBLong.DefaultValue;
		PBLong ll_code=PBLong.DefaultValue;
		PBLong ll_available_count=PBLong.DefaultValue;
		PBLong ll_pos=PBLong.DefaultValue;
		PBInt ll_house_no=PBInt.DefaultValue;
		PBInt ll_norm_hrs=PBInt.DefaultValue;
		PBInt ll_norm_days=PBInt.DefaultValue;
		PBString ls_message=PBString.DefaultValue;
		PBString ls_request_fnct=PBString.DefaultValue;
		PBString ls_address=PBString.DefaultValue;
		PBString lc_house_number=PBString.DefaultValue;
		PBString lc_house_number_suffix=PBString.DefaultValue;
		PBString ls_street_name=PBString.DefaultValue;
		PBString ls_street_type=PBString.DefaultValue;
		PBString ls_locality=PBString.DefaultValue;
		PBString ls_street_no=PBString.DefaultValue;
		PBString ls_street_type_code=PBString.DefaultValue;
		PBString ls_locality_code=PBString.DefaultValue;
		PBString ls_area=PBString.DefaultValue;
		PBString ls_subarea=PBString.DefaultValue;
		PBString ls_prov=PBString.DefaultValue;
		PBString ls_provider=PBString.DefaultValue;
		PBString ls_request=PBString.DefaultValue;
		PBString ls_oride_ind=PBString.DefaultValue;
		PBString ls_cal_code=PBString.DefaultValue;
		PBString ls_inc_sat=PBString.DefaultValue;
		PBString ls_inc_sun=PBString.DefaultValue;
		PBString ls_inc_hols=PBString.DefaultValue;
		PBString ls_inc_shols=PBString.DefaultValue;
		PBString ls_cal_name=PBString.DefaultValue;
		PBString ls_func=PBString.DefaultValue;
		PBString ls_comments=PBString.DefaultValue;
		PBString ls_service_stopped=PBString.DefaultValue;
		PBString ls_reason=PBString.DefaultValue;
		PBString ls_response=PBString.DefaultValue;
		PBString ls_inc_hol_ovride=PBString.DefaultValue;
		PBString ls_next_weekend=PBString.DefaultValue;
		PBString ls_area_name=PBString.DefaultValue;
		PBString ls_subarea_name=PBString.DefaultValue;
		PBBoolean lbool_validated=PBBoolean.DefaultValue;
		PBBoolean lc_stopped=PBBoolean.DefaultValue;
		PBDateTime ldt_start=PBDateTime.DefaultValue;
		PBDateTime ldt_datetime=PBDateTime.DefaultValue;
		PBDate ld_date=PBDate.DefaultValue;
		// These three structures are created up front so the method always has an object to fill
		// and return. The login result and area structures are replaced below by clones of the
		// helper functions' results.
		c__login_result lst_login=(c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__booking_list lst_booking=(c__booking_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__booking_list));
		c__st_rs_area_prov lst_area_prov=(c__st_rs_area_prov) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov));
		DBCursor lds_fncts = null;
		IPBValue[] ls_values_;
	
		// The login result is cloned, so fields read from it below do not share the object the
		// login function returned.
		lst_login = (c__login_result) PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	
		lbool_validated = lst_login.validated;
		ll_status = lst_login.ws_status;
		ls_message = lst_login.ws_message;
	
		// A failed login skips every lookup and returns only status -1 plus the login function's
		// own message.
		if(lbool_validated == new PBBoolean(false)) {
				lst_booking.ws_status = new PBInt(-1);
				lst_booking.ws_message = ls_message;
		} else {
			// Today's date as a datetime at midnight. It is the earliest booking start the loop
			// will accept.
			ldt_start = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
			// Fetches the descriptive text for the service, request and function codes. It is
			// stored unchanged in service_request_function at the end.
			ls_request_fnct = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
			// A positive address id reads the five address parts from sr_new_address and ignores
			// the caller's house, street and locality parameters. Zero or negative ids use the
			// parameters instead.
			if(address_id > new PBInt(0)) {
				ls_values_ = new IPBValue[5] {lc_house_number, lc_house_number_suffix, ls_street_name, ls_street_type, ls_locality};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ", " ", }, new IPBValue[1] {address_id}), new DBOutputVarInfo[5] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[1] {address_id}, ls_values_, new PBDataType[5] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				lc_house_number = (PBString) ls_values_[0];
				lc_house_number_suffix = (PBString) ls_values_[1];
				ls_street_name = (PBString) ls_values_[2];
				ls_street_type = (PBString) ls_values_[3];
				ls_locality = (PBString) ls_values_[4];
			} else {
				// Caller-supplied parts are used as given. Null values are blanked just below,
				// together with nulls read from the table.
				lc_house_number = house_number;
				lc_house_number_suffix = house_suffix;
				ls_street_name = street_name;
				ls_street_type = street_type;
				ls_locality = locality_name;
			}
			// The null parts become empty strings so the emptiness test and the string
			// concatenation below behave predictably.
			if(PBSystemFunctions.IsNull(lc_house_number)) {
				lc_house_number = new PBString("");
			}
			if(PBSystemFunctions.IsNull(lc_house_number_suffix)) {
				lc_house_number_suffix = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_street_name)) {
				ls_street_name = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_street_type)) {
				ls_street_type = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_locality)) {
				ls_locality = new PBString("");
			}
			// The numeric house number is taken before the suffix can overwrite lc_house_number,
			// so f_rs_serv_area still receives the parsed number.
			ll_house_no = PBSystemFunctions.Integer(lc_house_number);
			// A non-empty suffix replaces the house number text in the address string. For
			// example, number "12" with suffix "A" keeps 12 as ll_house_no, and the text becomes
			// "A Main Road Town".
			if(lc_house_number_suffix != new PBString("")) {
				lc_house_number = lc_house_number_suffix;
			}
			// The early return happens only when address_id is exactly 0 and all five parts are
			// empty after blanking. In that case no lookups run.
			if(address_id == new PBInt(0) & lc_house_number == new PBString("") & ls_street_name == new PBString("") & ls_street_type == new PBString("") & ls_locality == new PBString("")) {
				lst_booking.ws_status = new PBInt(-1);
				lst_booking.ws_message = new PBString("Error - Booking can only be made if an address is provided");
				return lst_booking;
			}
			// Trim removes only leading and trailing spaces, so empty middle parts leave double
			// spaces. For example, "" + " Main" + " " + "" + " Town" becomes "Main  Town".
			ls_address = PBSystemFunctions.Trim(lc_house_number + new PBString(" ") + ls_street_name + new PBString(" ") + ls_street_type + new PBString(" ") + ls_locality);
			ls_values_ = new IPBValue[1] {ls_street_no};
			// The street name, street type and locality are each matched case-insensitively
			// against their lookup tables to get codes. A part that matches nothing leaves its
			// code at its default value.
			PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select street_code     from sr_unique_street    where upper (street_name)= upper (", ")", }, new IPBValue[1] {ls_street_name}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[1] {ls_street_name}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_street_no = (PBString) ls_values_[0];
			ls_values_ = new IPBValue[1] {ls_street_type_code};
			PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select type_code     from sr_street_type    where upper (type_name)= upper (", ")", }, new IPBValue[1] {ls_street_type}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[1] {ls_street_type}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_street_type_code = (PBString) ls_values_[0];
			ls_values_ = new IPBValue[1] {ls_locality_code};
			PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select locality_code     from sr_locality    where upper (locality_name)= upper (", ")", }, new IPBValue[1] {ls_locality}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[1] {ls_locality}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_locality_code = (PBString) ls_values_[0];
			// f_rs_serv_area resolves the house number and codes, for this service, request and
			// function, into area, subarea and provider codes. Its result is cloned before the
			// fields are read.
			lst_area_prov = (c__st_rs_area_prov) PBSystemFunctions.PBClone(c__f_rs_serv_area.f_rs_serv_area(ll_house_no, ls_street_no, ls_street_type_code, ls_locality_code, service_code, request_code, function_code));
	
			ls_area = lst_area_prov.s_area;
			ls_subarea = lst_area_prov.s_subarea;
			ls_prov = lst_area_prov.s_provider;
			// The area name is looked up only when an area code exists. The subarea name is looked
			// up only when both the area and subarea codes exist, because sr_sarea_types is keyed
			// on both.
			if(!(PBSystemFunctions.IsNull(ls_area) | ls_area == new PBString(""))) {
				ls_values_ = new IPBValue[1] {ls_area_name};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select area_name     from sr_area_types    where area_code = ", " ", }, new IPBValue[1] {ls_area}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[1] {ls_area}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_area_name = (PBString) ls_values_[0];
				if(!(PBSystemFunctions.IsNull(ls_subarea) | ls_subarea == new PBString(""))) {
					ls_values_ = new IPBValue[1] {ls_subarea_name};
					PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select subarea_name     from sr_sarea_types    where area_code = ", "    and subarea_code = ", " ", }, new IPBValue[2] {ls_area, ls_subarea}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[2] {ls_area, ls_subarea}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_subarea_name = (PBString) ls_values_[0];
				}
			}
			// A provider that is null, empty or a single space falls back to default_prov from
			// sr_parameters. The fallback value is then used both for the provider name and for
			// the daily booked counts.
			if((PBSystemFunctions.IsNull(ls_prov) | ls_prov == new PBString("") | ls_prov == new PBString(" "))) {
				ls_values_ = new IPBValue[1] {ls_prov};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select default_prov     from sr_parameters "}, (IPBValue[]) null), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), null, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_prov = (PBString) ls_values_[0];
			}
			// The provider number, whether mapped or defaulted, is turned into the display name
			// returned in provider.
			ls_values_ = new IPBValue[1] {ls_provider};
			PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select provider_name     from sr_providers    where provider_no = ", " ", }, new IPBValue[1] {ls_prov}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[1] {ls_prov}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_provider = (PBString) ls_values_[0];
			// With no function code, the area-level lookup and the suspension matching use the
			// literal "*ALL*" as the function.
			if(PBSystemFunctions.IsNull(function_code) | function_code == new PBString("")) {
				ls_request = new PBString("*ALL*");
			} else {
				ls_request = function_code;
			}
			// First source of the daily maximum and calendar settings: sr_service_area keyed by
			// service, request, effective function and area.
			ls_values_ = new IPBValue[8] {ll_max, ls_cal_code, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ll_norm_days, ll_norm_hrs};
			PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select max_no,cal_code,inc_sat,inc_sun,inc_hols,inc_shols,norm_days,norm_hrs     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", " ", }, new IPBValue[4] {service_code, request_code, ls_request, ls_area}), new DBOutputVarInfo[8] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[4] {service_code, request_code, ls_request, ls_area}, ls_values_, new PBDataType[8] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.ULONG, PBDataType.ULONG}, c__traveller.GetCurrentApplication().sqlca);
			ll_max = (PBLong) ls_values_[0];
			ls_cal_code = (PBString) ls_values_[1];
			ls_inc_sat = (PBString) ls_values_[2];
			ls_inc_sun = (PBString) ls_values_[3];
			ls_inc_hols = (PBString) ls_values_[4];
			ls_inc_shols = (PBString) ls_values_[5];
			ll_norm_days = (PBInt) ls_values_[6];
			ll_norm_hrs = (PBInt) ls_values_[7];
			// The override flag defaults to "N", so the function-level maximum is adopted only
			// when sr_request_fncts explicitly says "Y".
			ls_oride_ind = new PBString("N");
			// When the area gives no maximum and a real function code was passed, the calendar
			// fields are cleared and reloaded from sr_request_fncts. Those calendar settings are
			// kept whatever the override flag says.
			if(ll_max == new PBInt(0) & !(PBSystemFunctions.IsNull(function_code) | function_code == new PBString(""))) {
				ls_cal_code = new PBString("");
				ls_inc_sat = new PBString("");
				ls_inc_sun = new PBString("");
				ls_inc_hols = new PBString("");
				ls_inc_shols = new PBString("");
				ll_norm_days = new PBInt(0);
				ll_norm_hrs = new PBInt(0);
				ls_values_ = new IPBValue[9] {ll_max2, ls_oride_ind, ls_cal_code, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ll_norm_days, ll_norm_hrs};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select max_no,oride_ind,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " ", }, new IPBValue[3] {service_code, request_code, function_code}), new DBOutputVarInfo[9] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[3] {service_code, request_code, function_code}, ls_values_, new PBDataType[9] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.ULONG, PBDataType.ULONG}, c__traveller.GetCurrentApplication().sqlca);
				ll_max2 = (PBLong) ls_values_[0];
				ls_oride_ind = (PBString) ls_values_[1];
				ls_cal_code = (PBString) ls_values_[2];
				ls_inc_sat = (PBString) ls_values_[3];
				ls_inc_sun = (PBString) ls_values_[4];
				ls_inc_hols = (PBString) ls_values_[5];
				ls_inc_shols = (PBString) ls_values_[6];
				ll_norm_days = (PBInt) ls_values_[7];
				ll_norm_hrs = (PBInt) ls_values_[8];
				// The function's maximum replaces ll_max only with override "Y". With any other
				// flag, ll_max stays 0, and the next block reloads everything from
				// sr_request_types.
				if(ls_oride_ind == new PBString("Y")) {
					ll_max = ll_max2;
				}
			}
			// Third fallback. If the maximum is still 0, all calendar settings are cleared and
			// taken from sr_request_types by service and request alone.
			if(ll_max == new PBInt(0)) {
				ls_cal_code = new PBString("");
				ls_inc_sat = new PBString("");
				ls_inc_sun = new PBString("");
				ls_inc_hols = new PBString("");
				ls_inc_shols = new PBString("");
				ll_norm_days = new PBInt(0);
				ll_norm_hrs = new PBInt(0);
				ls_values_ = new IPBValue[8] {ll_max, ls_cal_code, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ll_norm_days, ll_norm_hrs};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select max_no,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_types    where service_code = ", "    and request_code = ", " ", }, new IPBValue[2] {service_code, request_code}), new DBOutputVarInfo[8] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[2] {service_code, request_code}, ls_values_, new PBDataType[8] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.ULONG, PBDataType.ULONG}, c__traveller.GetCurrentApplication().sqlca);
				ll_max = (PBLong) ls_values_[0];
				ls_cal_code = (PBString) ls_values_[1];
				ls_inc_sat = (PBString) ls_values_[2];
				ls_inc_sun = (PBString) ls_values_[3];
				ls_inc_hols = (PBString) ls_values_[4];
				ls_inc_shols = (PBString) ls_values_[5];
				ll_norm_days = (PBInt) ls_values_[6];
				ll_norm_hrs = (PBInt) ls_values_[7];
			}
			// Last fallback. The maximum comes from sr_service_types by service code, and the
			// calendar code is cleared. The include flags and normal days and hours from earlier
			// steps are kept.
			if(ll_max == new PBInt(0)) {
				ls_cal_code = new PBString("");
				ls_values_ = new IPBValue[1] {ll_max};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select max_no     from sr_service_types    where service_code = ", " "}, new IPBValue[1] {service_code}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[1] {service_code}, ls_values_, new PBDataType[1] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ll_max = (PBLong) ls_values_[0];
			}
			// An hours-only response reads like "In 4hours " for 4, with no space before "hours".
			if(ll_norm_days == new PBInt(0) & ll_norm_hrs != new PBInt(0)) {
				ls_response = new PBString("In ") + PBSystemFunctions.String(ll_norm_hrs) + new PBString("hours ");
			} else {
				if(ls_inc_hol_ovride == new PBString("Y")) {
					ls_values_ = new IPBValue[1] {ls_next_weekend};
					PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select next_weekend     from sr_parameters "}, (IPBValue[]) null), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), null, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_next_weekend = (PBString) ls_values_[0];
					ls_response = new PBString("Week ending ") + ls_next_weekend + new PBString(" ");
				} else {
					// Normal days give "In 1 day " for one day or "In 3 days " for three. Without
					// days or hours, the calendar name is used.
					if(ll_norm_days != new PBInt(0)) {
						if(ll_norm_days == new PBInt(1)) {
							ls_response = new PBString("In ") + PBSystemFunctions.String(ll_norm_days) + new PBString(" day ");
						} else {
							ls_response = new PBString("In ") + PBSystemFunctions.String(ll_norm_days) + new PBString(" days ");
						}
					} else {
						// With no calendar code, no response text is built, and response is
						// returned as its default value.
						if(PBSystemFunctions.IsNull(ls_cal_code) | ls_cal_code == new PBString("")) {
						} else {
							ls_values_ = new IPBValue[1] {ls_cal_name};
							PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select cal_name     from sr_calendars    where cal_code = ", " "}, new IPBValue[1] {ls_cal_code}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[1] {ls_cal_code}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							ls_cal_name = (PBString) ls_values_[0];
							ls_response = new PBString("By calendar ") + ls_cal_name + new PBString(" ");
						}
					}
				}
			}
			// A requested start earlier than today is moved to today. Both sides are compared as
			// dates, so the time of day does not matter here.
			if(PBSystemFunctions.Date(start_datetime) < PBSystemFunctions.Date(ldt_start)) {
				start_datetime = ldt_start;
			}
			// Converting to a date and back drops the time of day, so the loop's date arithmetic
			// starts at midnight.
			ld_date = PBSystemFunctions.Date(start_datetime);
			ldt_datetime = PBSystemFunctions.DateTime(ld_date);
			// One pass per day produces the ten entries in booking_dets. The status, reason and
			// suspended flag are reset at the start of each pass so one day's result does not
			// carry into the next.
			for(ll_nbr_days = new PBLong(1); ll_nbr_days <= new PBLong(10); ll_nbr_days += new PBLong(1)) {
				ls_service_stopped = new PBString("");
				ls_reason = new PBString("");
				lc_stopped = new PBBoolean(false);
				// The first day passes an offset of 0 from the start date. Later days pass 1 from
				// the previous day's result, so each date follows on from the one before under the
				// same weekend and holiday flags.
				if(ll_nbr_days == new PBLong(1)) {
					ldt_datetime = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_datetime, new PBInt(0), new PBInt(0), ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, new PBString(""), new PBString(""));
				} else {
					ldt_datetime = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_datetime, new PBInt(1), new PBInt(0), ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, new PBString(""), new PBString(""));
				}
				ld_date = PBSystemFunctions.Date(ldt_datetime);
				// The count skips cancelled requests. A null area or provider makes its "or ... is
				// null" clause true, so that filter then matches every row.
				ls_values_ = new IPBValue[1] {ll_booked_count};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where booked_date = ", "    and service_code = ", "    and request_code = ", "    and (area_code = ", " or ", " is null)   and (provider_no = ", " or ", " is null)   and (status_code <> 'CANCELLED')"}, new IPBValue[7] {ld_date, service_code, request_code, ls_area, ls_area, ls_prov, ls_prov}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[7] {ld_date, service_code, request_code, ls_area, ls_area, ls_prov, ls_prov}, ls_values_, new PBDataType[1] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ll_booked_count = (PBLong) ls_values_[0];
				// Opens a cursor over sr_service_susp rows for this service whose from_date to
				// to_date range covers the day. The cursor is closed after the fetch loop on every
				// pass.
				lds_fncts = new DBCursor("__DBVARPrefix_c7", new string[] {"   select request_code,function_code,comments    from sr_service_susp    where service_code = ", "    and from_date <= ", "    and to_date >= ", " "}, new IPBValue[3] {service_code, ld_date, ld_date}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(((PBSessionBase) PBSession.CurrentSession).rtthis, lds_fncts);
				// ll_code starts at 0 so the loop runs at least one fetch. Any non-zero SQLCode,
				// such as the end of the rows, exits the loop.
				ll_code = new PBLong(0);
				while(ll_code == new PBLong(0)) {
					ls_values_ = new IPBValue[3] {ls_cal_name, ls_func, ls_comments};
					PBSQL.Fetch(((PBSessionBase) PBSession.CurrentSession).rtthis, lds_fncts, new DBStatement(new DBOutputVarInfo[3] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[3] {PBDataType.String, PBDataType.String, PBDataType.String}, ls_values_);
					ls_cal_name = (PBString) ls_values_[0];
					ls_func = (PBString) ls_values_[1];
					ls_comments = (PBString) ls_values_[2];
					ll_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if(ll_code != new PBLong(0)) {
						break;
					}
					// A suspension row applies when its request code is "ALL" or equals the
					// caller's request code, and its function code is "ALL" or equals the
					// effective function. The effective function is "*ALL*" when no function code
					// was given. The first row that matches ends the fetch loop, and its comments
					// become the reason.
					if((ls_cal_name == new PBString("ALL") | request_code == ls_cal_name) & (ls_func == new PBString("ALL") | ls_request == ls_func)) {
						ls_service_stopped = new PBString("Suspended");
						ls_reason = ls_comments;
						lc_stopped = new PBBoolean(true);
						ll_code = new PBLong(1);
						ll_available_count = new PBLong(0);
					}
				}
				// Closing here, inside the loop, lets the same cursor variable be reopened for the
				// next day's date.
				PBSQL.Close(((PBSessionBase) PBSession.CurrentSession).rtthis, lds_fncts);
	
				// A row in sr_stop_booking for this service, request and date marks the day
				// "Stopped". The fetched value itself is not used afterwards; only the SQLCode is
				// checked.
				ls_values_ = new IPBValue[1] {ls_comments};
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select service_code     from sr_stop_booking    where service_code = ", "    and request_code = ", "    and book_date = ", " "}, new IPBValue[3] {service_code, request_code, ld_date}), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}), new IPBValue[3] {service_code, request_code, ld_date}, ls_values_, new PBDataType[1] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_comments = (PBString) ls_values_[0];
				// SQLCode 0 means a stop row was found. That overwrites a "Suspended" status and
				// clears its reason, but it does not set lc_stopped.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					ls_service_stopped = new PBString("Stopped");
					ls_reason = new PBString("");
				}
				// Suspended days already have 0 available from the fetch loop. Every other day
				// recomputes the count here, so a value from an earlier day is never reused.
				if(lc_stopped == new PBBoolean(false)) {
					// A maximum below 1 counts as unlimited and reports 999999. Otherwise, a
					// maximum of 20 with 7 booked gives 13, and 25 booked gives 0, never a
					// negative number.
					if(ll_max < new PBInt(1)) {
						ll_available_count = new PBLong(999999);
					} else {
						if(ll_booked_count < ll_max) {
							ll_available_count = ll_max - ll_booked_count;
						} else {
							ll_available_count = new PBLong(0);
						}
					}
				}
				((c__booking_details) lst_booking.booking_dets[lst_booking.booking_dets.Extend((int) ll_nbr_days)]).booking_date = ld_date;
				((c__booking_details) lst_booking.booking_dets[lst_booking.booking_dets.Extend((int) ll_nbr_days)]).available_count = ll_available_count;
				((c__booking_details) lst_booking.booking_dets[lst_booking.booking_dets.Extend((int) ll_nbr_days)]).booked_count = ll_booked_count;
				((c__booking_details) lst_booking.booking_dets[lst_booking.booking_dets.Extend((int) ll_nbr_days)]).service_stopped = ls_service_stopped;
				((c__booking_details) lst_booking.booking_dets[lst_booking.booking_dets.Extend((int) ll_nbr_days)]).reason = ls_reason;
			}
			// Summary fields are filled once after the loop from the values resolved above. Area
			// and sub_area carry the looked-up names, not the codes.
			lst_booking.service_request_function = ls_request_fnct;
			lst_booking.address = ls_address;
			lst_booking.max_count = ll_max;
			lst_booking.response = ls_response;
			lst_booking.include_saturday = ls_inc_sat;
			lst_booking.include_sunday = ls_inc_sun;
			lst_booking.include_holidays = ls_inc_hols;
			lst_booking.include_sholidays = ls_inc_shols;
			lst_booking.area = ls_area_name;
			lst_booking.sub_area = ls_subarea_name;
			lst_booking.provider = ls_provider;
			// PBSQL.Stop runs on the shared transaction only when the login message does not
			// contain "database". Pos returns 0 when the text is absent.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if(ll_pos == new PBInt(0)) {
				PBSQL.Stop(((PBSessionBase) PBSession.CurrentSession).rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Reached after a failed login or after the full ten-day build. Only the missing-address
		// case returns earlier.
		return lst_booking;
	}
}
