/*
 * Builds the full detail reply for one service request in a web-service call. The caller's
 * credentials are checked with f_check_login first. On success the request row is read from
 * sr_requests, and its codes are turned into display text by single-row lookups: priority,
 * service, request and function, centre, customer, channel received, facility, address and
 * responsible officer. The request's actions are fetched through a cursor into parallel arrays and
 * then enriched one by one with officer names, outcome text, in-time flags and escalation data
 * from c__u_rs_nvo_act_process. Last, a status band is chosen and its RGB colour is read from
 * sr_merit_ini, and a default row is inserted there when none exists.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System.Runtime.InteropServices;
public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// Returns a c__request_process for request_id. When login fails, only ws_status and ws_message
	/// are copied from the login result, and every other reply field keeps its default. On success,
	/// a failed lookup does not end the method. SQLCode is stored in li_sqlcode_ after most
	/// statements, but only a few branches act on it.
	/// </summary>
	[PBFunction("ws_get_request_process",PBModifier.Public,PBFunctionType.Function)]
	public virtual c__request_process ws_get_request_process(PBString user_id,PBString password,PBLong request_id)
	{
		// Holds SQLCode after each embedded statement. Zero means a row came back, and both cursor
		// loops stop on the first nonzero value.
		PBLong li_sqlcode_ = new PBLong();
		PBLong ll_request_id = new PBLong();
		PBLong ll_address_id = new PBLong();
		PBLong ll_name_id = new PBLong();
		PBLong ll_location_id = new PBLong();
		PBLong ll_count = new PBLong();
		PBLong ll_index = new PBLong();
		// The lla_, lsa_ and ldta_ arrays are parallel. Each one grows by assigning at UpperBound
		// + 1, so position i in every array describes the same fetched row.
		PBUnboundedLongArray lla_action_id = new PBUnboundedLongArray();
		PBLong ll_facility_id = new PBLong();
		PBUnboundedLongArray lla_facility_id = new PBUnboundedLongArray();
		PBLong ll_action_id = new PBLong();
		PBLong ll_r_value = new PBLong();
		PBLong ll_g_value = new PBLong();
		PBLong ll_b_value = new PBLong();
		PBLong ll_facility_address_id = new PBLong();
		PBUnboundedLongArray lla_facility_address_id = new PBUnboundedLongArray();
		PBLong li_pos = new PBLong();
		PBString ls_priority_code = new PBString();
		PBString ls_status_code = new PBString();
		PBString ls_responsible_code = new PBString();
		PBString ls_service_code = new PBString();
		PBString ls_request_code = new PBString();
		PBString ls_function_code = new PBString();
		PBString ls_received_code = new PBString();
		PBString ls_received_by = new PBString();
		PBString ls_finalised = new PBString();
		PBString ls_centre_code = new PBString();
		PBString ls_in_time = new PBString();
		PBString ls_escalate = new PBString();
		PBString ls_count_only = new PBString();
		PBString ls_notify_customer = new PBString();
		PBString ls_priority_txt = new PBString();
		PBString ls_service_name = new PBString();
		PBString ls_request_name = new PBString();
		PBString ls_function_name = new PBString();
		PBString ls_oride_ind = new PBString();
		PBString ls_srf_txt = new PBString();
		PBString ls_call_function = new PBString();
		PBString ls_centre_name = new PBString();
		PBString ls_customer_code = new PBString();
		PBString ls_customer_type = new PBString();
		PBString ls_customer_txt = new PBString();
		PBString ls_responsible_txt = new PBString();
		PBString ls_via_txt = new PBString();
		PBString ls_location_name = new PBString();
		PBString ls_facility_name = new PBString();
		PBString ls_surname = new PBString();
		PBString ls_given_names = new PBString();
		PBString ls_telephone = new PBString();
		PBString ls_work_phone = new PBString();
		PBString ls_mobile_no = new PBString();
		PBString ls_surname_add = new PBString();
		PBString ls_given_names_add = new PBString();
		PBString ls_pref_title_add = new PBString();
		PBString ls_initials_add = new PBString();
		PBString ls_linked_officer = new PBString();
		PBString ls_phone = new PBString();
		PBString ls_house_no_prefix = new PBString();
		PBString ls_house_no_suffix = new PBString();
		PBString ls_street_name = new PBString();
		PBString ls_street_type = new PBString();
		PBString ls_locality_name = new PBString();
		PBString ls_postcode = new PBString();
		PBString ls_two_space = new PBString();
		PBString ls_one_space = new PBString();
		PBString ls_melway_map = new PBString();
		PBString ls_melway_ref = new PBString();
		PBString ls_act_officer_code = new PBString();
		PBString ls_outcome_code = new PBString();
		PBString ls_act_finalised = new PBString();
		PBString ls_assign_code = new PBString();
		PBString ls_act_in_time = new PBString();
		PBString ls_act_escalated = new PBString();
		PBString ls_act_status = new PBString();
		PBString ls_action_name = new PBString();
		PBString ls_action_completion = new PBString();
		PBString ls_in_time_msg = new PBString();
		PBString ls_assign_surname = new PBString();
		PBString ls_assign_given_names = new PBString();
		PBString ls_escalation_officer = new PBString();
		PBString ls_site_colour = new PBString();
		PBString ls_site_colour_cnfrmd = new PBString();
		PBString ls_short_code = new PBString();
		PBString ls_colour_value = new PBString();
		PBString ls_bg_light_color = new PBString();
		PBString ls_icon_type = new PBString();
		PBString ls_bgl_icon_color = new PBString();
		PBString ls_xxx = new PBString();
		PBString ls_yyy = new PBString();
		PBString ls_zzz = new PBString();
		PBString ls_spaces = new PBString();
		PBString ls_ws_message = new PBString();
		PBUnboundedStringArray lsa_facility_name = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_act_officer_code = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_outcome_code = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_act_finalised = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_assign_code = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_act_in_time = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_act_escalated = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_act_status = new PBUnboundedStringArray();
		PBDate ids_today = PBDate.DefaultValue;
		PBTime its_now = PBTime.DefaultValue;
		PBDateTime idt_now = new PBDateTime(null);
		PBDateTime idt_dt = new PBDateTime(null);
		PBDateTime idt_acc = new PBDateTime(null);
		PBDateTime idt_occ = new PBDateTime(null);
		PBDateTime idt_out = new PBDateTime(null);
		PBDateTime idt_otc = new PBDateTime(null);
		PBDateTime idt_assign_date = new PBDateTime(null);
		PBDateTime idt_assign_time = new PBDateTime(null);
		PBDateTime idt_act_booked_date = new PBDateTime(null);
		PBDateTime idt_act_booked_time = new PBDateTime(null);
		PBDateTime idt_outcome_date = new PBDateTime(null);
		PBDateTime idt_outcome_time = new PBDateTime(null);
		PBDateTime ldt_escalation_date = new PBDateTime(null);
		PBUnboundedDateTimeArray ldta_assign_date = new PBUnboundedDateTimeArray();
		PBUnboundedDateTimeArray ldta_assign_time = new PBUnboundedDateTimeArray();
		PBUnboundedDateTimeArray ldta_booked_date = new PBUnboundedDateTimeArray();
		PBUnboundedDateTimeArray ldta_booked_time = new PBUnboundedDateTimeArray();
		PBUnboundedDateTimeArray ldta_outcome_date = new PBUnboundedDateTimeArray();
		PBUnboundedDateTimeArray ldta_outcome_time = new PBUnboundedDateTimeArray();
		PBBoolean lb_true = PBBoolean.DefaultValue;
		// The reply structure is filled field by field below and is the method's only result.
		c__request_process lstr_reply = (c__request_process)(this.CreateInstance(typeof(c__request_process)));
		c__login_result lstr_ret = (c__login_result)(this.CreateInstance(typeof(c__login_result)));
		c__st_rs_taken lstr_rs = (c__st_rs_taken)(this.CreateInstance(typeof(c__st_rs_taken)));
		c__u_rs_nvo_act_process lnv_act_process = null;
		DBCursor cur_reqact = null;
		DBCursor cur_reqfac = null;
		ll_request_id = request_id;
		// Login is checked before any data is read. validated selects the branch, ws_status seeds
		// li_sqlcode_, and ws_message is kept for the failure reply.
		lstr_ret = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		lb_true = lstr_ret.validated;
		li_sqlcode_ = lstr_ret.ws_status;
		ls_ws_message = lstr_ret.ws_message;
		if(!lb_true)
		{
			// On failure the reply carries only the login status and message. request_id and all
			// other fields stay at their defaults.
			lstr_reply.ws_status = li_sqlcode_;
			lstr_reply.ws_message = ls_ws_message;
		}
		else
		{
			// Get the Request Information **************
			lnv_act_process = (c__u_rs_nvo_act_process)(this.CreateInstance(typeof(c__u_rs_nvo_act_process)));
			// The request row supplies every code and id that the later lookups key on. Date and
			// time are held in separate columns: request_date and request_time go into idt_acc and
			// idt_occ, and booked_date and booked_time go into idt_out and idt_otc. Each pair is
			// recombined later.
			SQL(this,"select request_date,request_time,service_code,request_code,function_code,booked_date,booked_time,   status_code,address_id,name_id,responsible_code,received_code,received_by,priority_code,   finalised_ind,centre_code,location_id,in_time_ind,escalated_ind,count_only,notify_cust_ind     from sr_requests    where request_id = ? ",new object[] {ll_request_id},ref idt_acc,ref idt_occ,ref ls_service_code,ref ls_request_code,ref ls_function_code,ref idt_out,ref idt_otc,ref ls_status_code,ref ll_address_id,ref ll_name_id,ref ls_responsible_code,ref ls_received_code,ref ls_received_by,ref ls_priority_code,ref ls_finalised,ref ls_centre_code,ref ll_location_id,ref ls_in_time,ref ls_escalate,ref ls_count_only,ref ls_notify_customer);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// request_id is echoed into the reply whether or not the row was found.
			lstr_reply.request_id = ll_request_id;
			// Priority code/text
			ls_priority_txt = new PBString("");
			// priority_txt is reset to empty before this lookup. priority_code and status_code are
			// passed through unchanged.
			SQL(this,"select priority_name     from sr_priority_codes    where priority_code = ? ",new object[] {ls_priority_code},ref ls_priority_txt);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			lstr_reply.priority_txt = ls_priority_txt;
			lstr_reply.priority_code = ls_priority_code;
			lstr_reply.status_code = ls_status_code;
			// SRF code/text
			if(PBSystemFunctions.IsNull(ls_function_code))
			{
				// A null function code becomes empty text. The SRF text test and every per-action
				// lookup then see "" rather than null.
				ls_function_code = new PBString("");
			}
			SQL(this,"select service_name     from sr_service_types    WHERE service_code = ? ",new object[] {ls_service_code},ref ls_service_name);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A null service or request name is blanked so the " - " concatenation below never
			// yields null.
			if(PBSystemFunctions.IsNull(ls_service_name))
			{
				ls_service_name = new PBString("");
			}
			SQL(this,"select request_name     from sr_request_types    WHERE service_code = ?    AND request_code = ? ",new object[] {ls_service_code,ls_request_code},ref ls_request_name);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if(PBSystemFunctions.IsNull(ls_request_name))
			{
				ls_request_name = new PBString("");
			}
			// With no function code the text is "service - request", for example "Roads -
			// Potholes". Otherwise the function name from sr_request_fncts is appended as a third
			// " - " part.
			if((PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == ""))
			{
				ls_srf_txt = ls_service_name + " - " + ls_request_name;
			}
			else
			{
				SQL(this,"select function_name,oride_ind     from sr_request_fncts    WHERE service_code = ?    AND request_code = ?    AND function_code = ? ",new object[] {ls_service_code,ls_request_code,ls_function_code},ref ls_function_name,ref ls_oride_ind);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if(PBSystemFunctions.IsNull(ls_function_name))
				{
					ls_function_name = new PBString("");
				}
				ls_srf_txt = ls_service_name + " - " + ls_request_name + " - " + ls_function_name;
			}
			if((!(PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == "") & ls_oride_ind == "Y"))
			{
				ls_call_function = ls_function_code;
			}
			else
			{
				ls_call_function = ls_function_code;
			}
			// The SRF text is base64-encoded before it goes into the reply. The codes and
			// indicators below are passed through raw.
			lstr_reply.srf_txt = c__f_encode_base64_string.f_encode_base64_string(ls_srf_txt);
			lstr_reply.service_code = ls_service_code;
			lstr_reply.request_code = ls_request_code;
			lstr_reply.function_code = ls_function_code;
			lstr_reply.count_only_ind = ls_count_only;
			lstr_reply.notify_customer_ind = ls_notify_customer;
			// service centre details
			if(!(PBSystemFunctions.IsNull(ls_centre_code) | ls_centre_code == ""))
			{
				SQL(this,"select centre_name     from sr_centre_type    where centre_code = ? ",new object[] {ls_centre_code},ref ls_centre_name);
				if((c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
				{
					lstr_reply.centre_name = ls_centre_name;
				}
			}
			// The description comes from f_get_req_description using the caller's request_id, and
			// it is base64-encoded like the other free text.
			lstr_reply.request_description = c__f_encode_base64_string.f_encode_base64_string(c__f_get_req_description.f_get_req_description(request_id));
			//Customer and responsible address information
			SQL(this,"select surname,given_names,pref_title,initials,telephone,work_phone,mobile_no,responsible_code     from sr_new_name    WHERE name_id = ? ",new object[] {ll_name_id},ref ls_surname_add,ref ls_given_names_add,ref ls_pref_title_add,ref ls_initials_add,ref ls_telephone,ref ls_work_phone,ref ls_mobile_no,ref ls_linked_officer);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((li_sqlcode_ != 0))
			{
				ls_customer_txt = new PBString("");
				ls_surname_add = new PBString("");
				ls_given_names_add = new PBString("");
				ls_telephone = new PBString("");
				ls_work_phone = new PBString("");
				ls_mobile_no = new PBString("");
				ls_pref_title_add = new PBString("");
				ls_initials_add = new PBString("");
				ls_linked_officer = new PBString("");
			}
			// A row can be found but still hold null columns. Each one is blanked separately so
			// the string building below never works on null.
			if(PBSystemFunctions.IsNull(ls_surname_add))
			{
				ls_surname_add = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_given_names_add))
			{
				ls_given_names_add = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_pref_title_add))
			{
				ls_pref_title_add = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_initials_add))
			{
				ls_initials_add = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_telephone))
			{
				ls_telephone = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_work_phone))
			{
				ls_work_phone = new PBString("");
			}
			if(PBSystemFunctions.IsNull(ls_mobile_no))
			{
				ls_mobile_no = new PBString("");
			}
			// Get the best phone number
			ls_phone = new PBString("");
			if(!(ls_telephone == ""))
			{
				ls_phone = ls_telephone;
			}
			else
			{
				if(!(ls_work_phone == ""))
				{
					ls_phone = ls_work_phone;
				}
				else
				{
					ls_phone = ls_mobile_no;
				}
			}
			// Both branches build the name the same way. The form is "surname, given names title",
			// or "surname, initials title" when there are no given names, or "surname title" when
			// there are neither. Trim after each step removes leading and trailing blanks left by
			// empty parts.
			if(ls_phone == "")
			{
				ls_customer_txt = PBSystemFunctions.Trim(ls_surname_add);
				if(!(ls_given_names_add == ""))
				{
					ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + ", " + PBString.GetString(ls_given_names_add));
					ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + " " + PBString.GetString(ls_pref_title_add));
				}
				else
				{
					if(!(ls_initials_add == ""))
					{
						ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + ", " + PBString.GetString(ls_initials_add));
						ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + " " + PBString.GetString(ls_pref_title_add));
					}
					else
					{
						ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + " " + PBString.GetString(ls_pref_title_add));
					}
				}
			}
			else
			{
				ls_customer_txt = PBSystemFunctions.Trim(ls_surname_add);
				if(!(ls_given_names_add == ""))
				{
					ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + ", " + PBString.GetString(ls_given_names_add));
					ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + " " + PBString.GetString(ls_pref_title_add));
				}
				else
				{
					if(!(ls_initials_add == ""))
					{
						ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + ", " + PBString.GetString(ls_initials_add));
						ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + " " + PBString.GetString(ls_pref_title_add));
					}
					else
					{
						ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + " " + PBString.GetString(ls_pref_title_add));
					}
				}
				// The phone is appended only in this branch. For example, surname "Ng", given
				// names "Al", title "Mr" and phone "123" give "Ng, Al Mr  Phone 123". Trim touches
				// only the ends, so the two inner spaces stay.
				ls_customer_txt = PBSystemFunctions.Trim(ls_customer_txt + new PBString("  Phone ") + ls_phone);
			}
			// The customer text is base64-encoded. customer_id is the raw name_id.
			lstr_reply.customer_txt = c__f_encode_base64_string.f_encode_base64_string(ls_customer_txt);
			lstr_reply.customer_id = ll_name_id;
			// Customer type and linked officer are set only for a positive name_id. The type is
			// the sr_name_type description when it is non-blank, and otherwise the raw name_type
			// code from sr_req_names.
			if(ll_name_id > 0)
			{
				ls_customer_code = new PBString("");
				SQL(this,"select name_type     from sr_req_names    where name_id = ?    and request_id = ? ",new object[] {ll_name_id,ll_request_id},ref ls_customer_code);
				if(!(PBSystemFunctions.IsNull(ls_customer_code) | ls_customer_code == ""))
				{
					SQL(this,"select type_desc     from sr_name_type    where name_type = ? ",new object[] {ls_customer_code},ref ls_customer_type);
					// Check for null or blank customer_type
					if((PBSystemFunctions.IsNull(ls_customer_type) | ls_customer_type == ""))
					{
						ls_customer_type = ls_customer_code;
					}
				}
				lstr_reply.customer_type = ls_customer_type;
				// Check for null or blank linked officer code
				if(!(PBSystemFunctions.IsNull(ls_linked_officer) | ls_linked_officer == ""))
				{
					// A null or blank linked officer code is sent as empty text.
					lstr_reply.linked_officer_code = ls_linked_officer;
				}
				else
				{
					lstr_reply.linked_officer_code = new PBString("");
				}
			}
			// Get communication via text
			ls_via_txt = new PBString("");
			// The "received via" text is reset before the lookup and passed into the reply without
			// encoding.
			SQL(this,"select received_name     from sr_how_received    where received_code = ? ",new object[] {ls_received_code},ref ls_via_txt);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			lstr_reply.via_txt = ls_via_txt;
			// Get Customer Facilities
			// Service/facility_name/location
			ll_index = new PBLong(0);
			// Lists every facility linked to the request, with the facility's own address id, by
			// joining sr_req_facilities to sr_new_facility.
			cur_reqfac = new DBCursor("__DBVARPrefix_c1","select facility_name,sr_new_facility.address_id,sr_req_facilities.facility_id    from sr_new_facility,sr_req_facilities    where sr_new_facility.facility_id = sr_req_facilities.facility_id    and sr_req_facilities.request_id = ? ",ll_request_id);
			cur_reqfac.Open(this);
			// A do-while loop, so the first fetch always runs. A row is appended only when SQLCode
			// is 0, and the loop ends on the first nonzero code.
			do
			{
				cur_reqfac.Fetch(out ls_facility_name,out ll_facility_address_id,out ll_facility_id);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if((li_sqlcode_ == 0))
				{
					ll_index++;
					lsa_facility_name[PBSystemFunctions.UpperBound(lsa_facility_name) + 1] = ls_facility_name;
					lla_facility_address_id[PBSystemFunctions.UpperBound(lla_facility_address_id) + 1] = ll_facility_address_id;
					lla_facility_id[PBSystemFunctions.UpperBound(lla_facility_id) + 1] = ll_facility_id;
				}
			} while ((li_sqlcode_ == 0) ? true : false);
			cur_reqfac.Close(this);
			// A facility is reported only when at least one was fetched.
			if(PBSystemFunctions.UpperBound(lla_facility_id) > 0)
			{
				// When the request has no location, the first facility with a positive address id
				// is chosen, and its address becomes the request location. For example, address
				// ids 0 and 42 select the second facility and set ll_location_id to 42. When the
				// request already has a location, the first fetched facility is used.
				if((ll_location_id == 0))
				{
					ll_index = new PBLong(1);
					while ((ll_index <= PBSystemFunctions.UpperBound(lla_facility_address_id)))
					{
						ll_facility_address_id = lla_facility_address_id[ll_index];
						if(ll_facility_address_id > 0)
						{
							ls_facility_name = lsa_facility_name[ll_index];
							ll_facility_id = lla_facility_id[ll_index];
							ll_location_id = ll_facility_address_id;
							break;
						}
						ll_index++;
					}
				}
				else
				{
					ls_facility_name = lsa_facility_name[new PBLong(1)];
					ll_facility_id = lla_facility_id[new PBLong(1)];
				}
				lstr_reply.facility_name = ls_facility_name;
				lstr_reply.facility_id = ll_facility_id;
			}
			// Get Location Information
			ls_house_no_prefix = new PBString("");
			ls_house_no_suffix = new PBString("");
			ls_street_name = new PBString("");
			ls_street_type = new PBString("");
			ls_locality_name = new PBString("");
			ls_postcode = new PBString("");
			ls_melway_map = new PBString("");
			ls_melway_ref = new PBString("");
			ls_location_name = new PBString("");
			// A location id of zero or null skips the address lookup.
			if((ll_location_id == 0 | PBSystemFunctions.IsNull(ll_location_id)))
			{
				ls_location_name = new PBString("");
			}
			else
			{
				SQL(this,"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,   melway_map,melway_ref     from sr_new_address    WHERE address_id = ? ",new object[] {ll_location_id},ref ls_house_no_prefix,ref ls_house_no_suffix,ref ls_street_name,ref ls_street_type,ref ls_locality_name,ref ls_postcode,ref ls_melway_map,ref ls_melway_ref);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Each null address column is blanked so the Trim and concatenation below always
				// work on text.
				if(PBSystemFunctions.IsNull(ls_house_no_prefix))
				{
					ls_house_no_prefix = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_house_no_suffix))
				{
					ls_house_no_suffix = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_melway_map))
				{
					ls_melway_map = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_melway_ref))
				{
					ls_melway_ref = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_street_name))
				{
					ls_street_name = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_street_type))
				{
					ls_street_type = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_locality_name))
				{
					ls_locality_name = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_postcode))
				{
					ls_postcode = new PBString("");
				}
				// When house_no_suffix is empty, the house number is used in its place. Only the
				// suffix variable goes into the location text.
				if(ls_house_no_suffix == "")
				{
					ls_house_no_suffix = ls_house_no_prefix;
				}
				if((ls_melway_map == "" & ls_melway_ref == ""))
				{
					ls_two_space = new PBString("");
					ls_one_space = new PBString("");
				}
				else
				{
					ls_two_space = new PBString(" (");
					ls_one_space = new PBString(")");
				}
				// The form is "house street type locality postcode", with one space between
				// trimmed parts. For example, house 5 and an empty suffix give "5 Main Rd Town
				// 1234". Empty parts still leave their separating spaces.
				ls_location_name = PBSystemFunctions.Trim(ls_house_no_suffix) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_type) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_postcode);
			}
			// location_id reports the request location, or the facility address chosen above.
			lstr_reply.location_txt = ls_location_name;
			lstr_reply.location_id = ll_location_id;
			// date and time received
			ids_today = PBSystemFunctions.Date(idt_acc);
			its_now = PBSystemFunctions.Time(idt_occ);
			idt_now = PBSystemFunctions.DateTime(ids_today,its_now);
			lstr_reply.req_received_dt = idt_now;
			// Get Assigned officer
			SQL(this,"select surname,given_names     from sr_responsible    where responsible_code = ? ",new object[] {ls_responsible_code},ref ls_surname,ref ls_given_names);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((li_sqlcode_ == 0))
			{
				if(PBSystemFunctions.IsNull(ls_surname))
				{
					ls_surname = new PBString("");
				}
				if(PBSystemFunctions.IsNull(ls_given_names))
				{
					ls_given_names = new PBString("");
				}
			}
			else
			{
				ls_surname = new PBString("");
				ls_given_names = new PBString("");
			}
			ls_responsible_txt = PBSystemFunctions.Trim(ls_given_names) + new PBString(" ") + PBSystemFunctions.Trim(ls_surname);
			lstr_reply.responsible_txt = ls_responsible_txt;
			lstr_reply.responsible_code = ls_responsible_code;
			// due date  time
			ids_today = PBSystemFunctions.Date(idt_out);
			its_now = PBSystemFunctions.Time(idt_otc);
			idt_now = PBSystemFunctions.DateTime(ids_today,its_now);
			lstr_reply.req_due_dt = idt_now;
			lstr_reply.req_final_ind = ls_finalised;
			// check for actions
			ll_count = new PBLong(0);
			// The actions are ordered by assignment date and then time, so array position 1 and
			// reply index 1 are the earliest assignment.
			cur_reqact = new DBCursor("__DBVARPrefix_c8","   select action_id,responsible_code,assign_date,assign_time,outcome_code,finalised_ind,reason_assigned,in_time_ind,escalated_ind,   booked_date,booked_time,outcome_date,outcome_time,status_code    from sr_assigned_to    where request_id = ?    order by assign_date,assign_time ",ll_request_id);
			cur_reqact.Open(this);
			// SQLCode is preset to 0 so the while loop makes its first fetch. Each fetched row is
			// appended to all fourteen parallel arrays at the same index.
			li_sqlcode_ = new PBLong(0);
			ll_index = new PBLong(0);
			while ((li_sqlcode_ == 0))
			{
				cur_reqact.Fetch(out ll_action_id,out ls_act_officer_code,out idt_assign_date,out idt_assign_time,out ls_outcome_code,out ls_act_finalised,out ls_assign_code,out ls_act_in_time,out ls_act_escalated,out idt_act_booked_date,out idt_act_booked_time,out idt_outcome_date,out idt_outcome_time,out ls_act_status);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if((li_sqlcode_ == 0))
				{
					ll_index++;
					lla_action_id[PBSystemFunctions.UpperBound(lla_action_id) + 1] = ll_action_id;
					lsa_act_officer_code[PBSystemFunctions.UpperBound(lsa_act_officer_code) + 1] = ls_act_officer_code;
					ldta_assign_date[PBSystemFunctions.UpperBound(ldta_assign_date) + 1] = idt_assign_date;
					ldta_assign_time[PBSystemFunctions.UpperBound(ldta_assign_time) + 1] = idt_assign_time;
					lsa_outcome_code[PBSystemFunctions.UpperBound(lsa_outcome_code) + 1] = ls_outcome_code;
					lsa_act_finalised[PBSystemFunctions.UpperBound(lsa_act_finalised) + 1] = ls_act_finalised;
					lsa_assign_code[PBSystemFunctions.UpperBound(lsa_assign_code) + 1] = ls_assign_code;
					lsa_act_in_time[PBSystemFunctions.UpperBound(lsa_act_in_time) + 1] = ls_act_in_time;
					lsa_act_escalated[PBSystemFunctions.UpperBound(lsa_act_escalated) + 1] = ls_act_escalated;
					ldta_booked_date[PBSystemFunctions.UpperBound(ldta_booked_date) + 1] = idt_act_booked_date;
					ldta_booked_time[PBSystemFunctions.UpperBound(ldta_booked_time) + 1] = idt_act_booked_time;
					ldta_outcome_date[PBSystemFunctions.UpperBound(ldta_outcome_date) + 1] = idt_outcome_date;
					ldta_outcome_time[PBSystemFunctions.UpperBound(ldta_outcome_time) + 1] = idt_outcome_time;
					lsa_act_status[PBSystemFunctions.UpperBound(lsa_act_status) + 1] = ls_act_status;
				}
			}
			cur_reqact.Close(this);
			// The second pass runs after the cursor is closed, so the per-action lookups below run
			// with no open cursor. The reply's act_ arrays are filled at the same 1-based index as
			// the fetched rows.
			ll_count = PBSystemFunctions.UpperBound(lla_action_id);
			ll_index = new PBLong(0);
			while ((ll_index < ll_count))
			{
				ll_index++;
				ll_action_id = lla_action_id[ll_index];
				ls_act_officer_code = lsa_act_officer_code[ll_index];
				idt_assign_date = ldta_assign_date[ll_index];
				idt_assign_time = ldta_assign_time[ll_index];
				ls_outcome_code = lsa_outcome_code[ll_index];
				ls_act_finalised = lsa_act_finalised[ll_index];
				ls_assign_code = lsa_assign_code[ll_index];
				ls_act_in_time = lsa_act_in_time[ll_index];
				ls_act_escalated = lsa_act_escalated[ll_index];
				idt_act_booked_date = ldta_booked_date[ll_index];
				idt_act_booked_time = ldta_booked_time[ll_index];
				idt_outcome_date = ldta_outcome_date[ll_index];
				idt_outcome_time = ldta_outcome_time[ll_index];
				ls_act_status = lsa_act_status[ll_index];
				// An action with a null or empty finalised flag is treated as not finalised.
				if((PBSystemFunctions.IsNull(ls_act_finalised) | ls_act_finalised == ""))
				{
					ls_act_finalised = new PBString("N");
				}
				lstr_reply.act_final_ind[ll_index] = ls_act_finalised;
				ids_today = PBSystemFunctions.Date(idt_assign_date);
				its_now = PBSystemFunctions.Time(idt_assign_time);
				idt_now = PBSystemFunctions.DateTime(ids_today,its_now);
				lstr_reply.act_assigned_dt[ll_index] = idt_now;
				// For a finalised action the due date shown is its outcome date and time.
				// Otherwise it is its booked date and time.
				if(ls_act_finalised == "Y")
				{
					ids_today = PBSystemFunctions.Date(idt_outcome_date);
					its_now = PBSystemFunctions.Time(idt_outcome_time);
					idt_now = PBSystemFunctions.DateTime(ids_today,its_now);
				}
				else
				{
					ids_today = PBSystemFunctions.Date(idt_act_booked_date);
					its_now = PBSystemFunctions.Time(idt_act_booked_time);
					idt_now = PBSystemFunctions.DateTime(ids_today,its_now);
				}
				lstr_reply.act_due_dt[ll_index] = idt_now;
				ls_action_name = new PBString("");
				// The action name is keyed on the request's service, request and function codes
				// plus the action's reason_assigned code. It is reset first, so the reply can
				// carry "".
				SQL(this,"select assign_name     from sr_actn_reqd_code    where service_code = ?    and request_code = ?    and function_code = ?    and assign_code = ? ",new object[] {ls_service_code,ls_request_code,ls_function_code,ls_assign_code},ref ls_action_name);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				lstr_reply.act_txt[ll_index] = ls_action_name;
				lstr_reply.act_id[ll_index] = ll_action_id;
				// Get the officer name
				ls_responsible_txt = new PBString("");
				// This is the same officer-name build as for the request. When the code is not
				// found, the text is a single space.
				SQL(this,"select surname,given_names     from sr_responsible    where responsible_code = ? ",new object[] {ls_act_officer_code},ref ls_assign_surname,ref ls_assign_given_names);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if((li_sqlcode_ == 0))
				{
					if(PBSystemFunctions.IsNull(ls_assign_surname))
					{
						ls_assign_surname = new PBString("");
					}
					if(PBSystemFunctions.IsNull(ls_assign_given_names))
					{
						ls_assign_given_names = new PBString("");
					}
				}
				else
				{
					ls_assign_surname = new PBString("");
					ls_assign_given_names = new PBString("");
				}
				ls_responsible_txt = PBSystemFunctions.Trim(ls_assign_given_names) + new PBString(" ") + PBSystemFunctions.Trim(ls_assign_surname);
				lstr_reply.act_officer_txt[ll_index] = ls_responsible_txt;
				lstr_reply.act_officer_code[ll_index] = ls_act_officer_code;
				// get the outcome text
				ls_action_completion = new PBString("");
				// Outcome text adds the outcome code to the same key as the action name. It is
				// reset to empty before the lookup, and its SQLCode is not read.
				SQL(this,"select action_name     from sr_actn_comp_code    where service_code = ?    and request_code = ?    and function_code = ?    and assign_code = ?    and action_code = ? ",new object[] {ls_service_code,ls_request_code,ls_function_code,ls_assign_code,ls_outcome_code},ref ls_action_completion);
				lstr_reply.act_outcome[ll_index] = ls_action_completion;
				// create out_intime
				ls_in_time_msg = new PBString("");
				// In-time message mapping: a blank flag counts as "Y", which gives "Yes", and "N"
				// gives "No". Any other value leaves "". An escalated flag of "Y" then overrides
				// the result with "Esc".
				if((PBSystemFunctions.IsNull(ls_act_in_time) | ls_act_in_time == ""))
				{
					ls_act_in_time = new PBString("Y");
				}
				if((ls_act_in_time == "N"))
				{
					ls_in_time_msg = new PBString("No");
				}
				if((ls_act_in_time == "Y"))
				{
					ls_in_time_msg = new PBString("Yes");
				}
				if((PBSystemFunctions.IsNull(ls_act_escalated) | ls_act_escalated == ""))
				{
					ls_act_escalated = new PBString("N");
				}
				if((ls_act_escalated == "Y"))
				{
					ls_in_time_msg = new PBString("Esc");
				}
				lstr_reply.act_intime[ll_index] = ls_in_time_msg;
				//get status text
				lstr_reply.act_status[ll_index] = ls_act_status;
				// check for an escalation for this action
				lstr_rs = PBSystemFunctions.PBClone(lnv_act_process.uf_get_escalation(request_id,ll_action_id,ls_service_code,ls_request_code,ls_call_function,ls_assign_code,ls_responsible_code,ls_act_officer_code,ls_received_by,idt_act_booked_time));
				ls_escalation_officer = lstr_rs.s_escalate;
				ldt_escalation_date = PBSystemFunctions.DateTime(lstr_rs.s_in_time);
				// One entry is appended per action, in action order. When s_escalate is empty, the
				// officer is "" and the date is 1900-01-01.
				if(ls_escalation_officer != "")
				{
					lstr_reply.escalation_officer[PBSystemFunctions.UpperBound(lstr_reply.escalation_officer) + 1] = ls_escalation_officer;
					lstr_reply.escalation_date[PBSystemFunctions.UpperBound(lstr_reply.escalation_date) + 1] = ldt_escalation_date;
				}
				else
				{
					lstr_reply.escalation_officer[PBSystemFunctions.UpperBound(lstr_reply.escalation_officer) + 1] = new PBString("");
					lstr_reply.escalation_date[PBSystemFunctions.UpperBound(lstr_reply.escalation_date) + 1] = PBSystemFunctions.DateTime(new PBString("1900-01-01"));
				}
			}
			// calculate the site colour
			ls_site_colour = new PBString("Site Colour");
			ls_colour_value = new PBString("  0,  0,  0");
			// The current date and time are compared with the request's due timestamp for open
			// requests.
			ids_today = PBSystemFunctions.Today();
			its_now = PBSystemFunctions.Now();
			idt_dt = PBSystemFunctions.DateTime(ids_today);
			idt_now = PBSystemFunctions.DateTime(ids_today,its_now);
			// Band choice for a finalised request: escalated wins, then an in-time flag of "N"
			// gives the over-time band, and otherwise the request is closed. Only this closed case
			// checks count_only.
			if((ls_finalised == "Y"))
			{
				if((ls_escalate == "Y"))
				{
					ls_short_code = new PBString("ReqSumBandEsc");
					ls_bg_light_color = new PBString("ReqSumBandBEsc");
					ls_icon_type = new PBString("ReqSumIconTypeEsc");
					ls_bgl_icon_color = new PBString("ReqSumIconColourEsc");
					ls_site_colour_cnfrmd = new PBString("Finalised and Escalated");
				}
				else
				{
					if((ls_in_time == "N"))
					{
						ls_short_code = new PBString("ReqSumBandODue");
						ls_bg_light_color = new PBString("ReqSumBandBODue");
						ls_icon_type = new PBString("ReqSumIconTypeODue");
						ls_bgl_icon_color = new PBString("ReqSumIconColourODue");
						ls_site_colour_cnfrmd = new PBString("Finalised - Over time");
					}
					else
					{
						ls_short_code = new PBString("ReqSumBandClose");
						ls_bg_light_color = new PBString("ReqSumBandBClose");
						ls_icon_type = new PBString("ReqSumIconTypeClose");
						ls_bgl_icon_color = new PBString("ReqSumIconColourClose");
						if((ls_count_only == "Y"))
						{
							ls_site_colour_cnfrmd = new PBString("Count Only");
						}
						else
						{
							ls_site_colour_cnfrmd = new PBString("Finalised - In time");
						}
					}
				}
			}
			else
			{
				// Band choice for an open request, in order: suspended, escalated, now at or past
				// due, in-time flag "N", and otherwise open. For example, a request not escalated,
				// not yet due and with in_time "Y" gets ReqSumBandBOpen and "Open - In time".
				if((ls_status_code == "SUSPENDED"))
				{
					ls_short_code = new PBString("ReqSumBandSusp");
					ls_bg_light_color = new PBString("ReqSumBandBSusp");
					ls_icon_type = new PBString("ReqSumIconTypeSusp");
					ls_bgl_icon_color = new PBString("ReqSumIconColourSusp");
					ls_site_colour_cnfrmd = new PBString("Open but Suspended");
				}
				else
				{
					if((ls_escalate == "Y"))
					{
						ls_short_code = new PBString("ReqSumBandEsc");
						ls_bg_light_color = new PBString("ReqSumBandBEsc");
						ls_icon_type = new PBString("ReqSumIconTypeEsc");
						ls_bgl_icon_color = new PBString("ReqSumIconColourEsc");
						ls_site_colour_cnfrmd = new PBString("Open and Escalated");
					}
					else
					{
						if((idt_now >= PBSystemFunctions.DateTime(PBSystemFunctions.Date(idt_out),PBSystemFunctions.Time(idt_otc))))
						{
							ls_short_code = new PBString("ReqSumBandODue");
							ls_bg_light_color = new PBString("ReqSumBandBODue");
							ls_icon_type = new PBString("ReqSumIconTypeODue");
							ls_bgl_icon_color = new PBString("ReqSumIconColourODue");
							ls_site_colour_cnfrmd = new PBString("Open - Over time");
						}
						else
						{
							if((ls_in_time == "N"))
							{
								ls_short_code = new PBString("ReqSumBandODue");
								ls_bg_light_color = new PBString("ReqSumBandBODue");
								ls_icon_type = new PBString("ReqSumIconTypeODue");
								ls_bgl_icon_color = new PBString("ReqSumIconColourODue");
								ls_site_colour_cnfrmd = new PBString("Open - Over time");
							}
							else
							{
								ls_short_code = new PBString("ReqSumBandOpen");
								ls_bg_light_color = new PBString("ReqSumBandBOpen");
								ls_icon_type = new PBString("ReqSumIconTypeOpen");
								ls_bgl_icon_color = new PBString("ReqSumIconColourOpen");
								ls_site_colour_cnfrmd = new PBString("Open - In time");
							}
						}
					}
				}
			}
			// Both keys are upper-cased, and the query compares them with Upper() of the columns,
			// so the match ignores case. The group is "SITE COLOUR" and the name is the
			// upper-cased band, for example "REQSUMBANDBOPEN".
			ls_xxx = PBSystemFunctions.Upper(ls_site_colour);
			ls_yyy = PBSystemFunctions.Upper(ls_bg_light_color);
			ls_zzz = ls_colour_value;
			SQL(this,"select ini_data     from sr_merit_ini    WHERE Upper (ini_group)= ?    and Upper (ini_name)= ? ",new object[] {ls_xxx,ls_yyy},ref ls_colour_value);
			li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// When no row matches, the default colour is inserted for this group and name.
			// AutoCommit is turned off for the insert, and the explicit Commit follows. AutoCommit
			// is set back to true afterwards.
			if((li_sqlcode_ != 0))
			{
				// Write the data if it does not exist
				ls_colour_value = ls_zzz;
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				Insert(this,"insert INTO sr_merit_ini    (ini_group,   ini_name,   ini_data)   VALUES (?,   ?,   ?)",ls_xxx,ls_yyy,ls_colour_value);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				Commit(this);
				li_sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				// We are done
			}
			// A null stored colour is blanked so the Mid calls below work on text.
			if(PBSystemFunctions.IsNull(ls_colour_value))
			{
				ls_colour_value = new PBString("");
			}
			// The colour is read as three 3-character fields at positions 1, 5 and 9, with
			// separators at 4 and 8. For example, "255,128,  0" gives red 255, green 128 and blue
			// 0.
			ls_spaces = PBSystemFunctions.Mid(ls_colour_value,new PBLong(1),new PBLong(3));
			ll_r_value = PBSystemFunctions.Long(ls_spaces);
			ls_spaces = PBSystemFunctions.Mid(ls_colour_value,new PBLong(5),new PBLong(3));
			ll_g_value = PBSystemFunctions.Long(ls_spaces);
			ls_spaces = PBSystemFunctions.Mid(ls_colour_value,new PBLong(9),new PBLong(3));
			ll_b_value = PBSystemFunctions.Long(ls_spaces);
			// Each channel is narrowed from long to the reply's int fields.
			lstr_reply.req_colour_r = (PBInt)ll_r_value;
			lstr_reply.req_colour_g = (PBInt)ll_g_value;
			lstr_reply.req_colour_b = (PBInt)ll_b_value;
			// The status text is the readable band label picked in the decision tree above.
			lstr_reply.status_txt = ls_site_colour_cnfrmd;
			li_pos = PBSystemFunctions.Pos(ls_ws_message,new PBString("database"));
			if((li_pos == 0))
			{
				Stop(this);
			}
		}
		// The same structure is returned on both paths. Only the success path fills the request
		// details.
		return lstr_reply;
	}
}
