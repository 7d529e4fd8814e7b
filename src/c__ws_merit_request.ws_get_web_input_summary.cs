/*
 * Builds a summary of one stored web input for a caller, after first checking the caller's login.
 * ws_get_web_input_summary validates the credentials through f_check_login and reads the
 * sr_web_input row for the request id. It then adds code descriptions, linked name, address,
 * location and facility records, UDFs, and service, request and function rules to a
 * c__web_input_details structure, which it returns. Every database read goes through the private
 * of_select_summary helper. That helper runs a single-row select on the application's shared sqlca
 * and passes the fetched values back through the caller's object array. The caller then unpacks
 * that array and checks sqlca.SQLCode where it needs to know whether a row was found.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.ComponentModel;

public partial class c__ws_merit_request : PBNonVisualObject {
	/// <summary>
	/// When the login is valid and the sr_web_input row exists, the result is filled in layers: the
	/// raw input values, then descriptions from lookups, then optional linked details. On a failed
	/// login only ws_status and ws_message are set, copied from the login result. When the row is
	/// missing, ws_status is -1 and the message names the request id.
	/// </summary>
	[PBFunction("ws_get_web_input_summary", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__web_input_details ws_get_web_input_summary(PBString user_id, PBString password, PBLong request_id) {
		// Local aliases for the three column types used in the type arrays given to
		// of_select_summary; each type entry must match the kind of variable at the same position
		// in the value array it goes with.
		const PBDataType PB_DATETIME = PBDataType.DateTime;
		const PBDataType PB_LONG = PBDataType.Long;
		const PBDataType PB_STRING = PBDataType.String;
		PBLong ll_ws_status = PBLong.DefaultValue;
		PBLong ll_facility_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_location_id = PBLong.DefaultValue;
		PBLong ll_fac_address_id = PBLong.DefaultValue;
		PBLong ll_req_allow_no = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_ref_no = PBString.DefaultValue;
		PBString ls_req_instr = PBString.DefaultValue;
		PBString ls_desc_comp = PBString.DefaultValue;
		PBString ls_req_type = PBString.DefaultValue;
		PBString ls_data_source = PBString.DefaultValue;
		PBString ls_received_code = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_centre_code = PBString.DefaultValue;
		PBString ls_resp_code = PBString.DefaultValue;
		PBString ls_status_txt = PBString.DefaultValue;
		PBString ls_category_txt = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_email_resp_ind = PBString.DefaultValue;
		PBString ls_email_actn_ind = PBString.DefaultValue;
		PBString ls_waiting_cust = PBString.DefaultValue;
		PBString ls_notify_cust_ind = PBString.DefaultValue;
		PBString ls_cust_title = PBString.DefaultValue;
		PBString ls_cust_first = PBString.DefaultValue;
		PBString ls_cust_surname = PBString.DefaultValue;
		PBString ls_cust_phone = PBString.DefaultValue;
		PBString ls_cust_work = PBString.DefaultValue;
		PBString ls_cust_mobile_no = PBString.DefaultValue;
		PBString ls_cust_email_addr = PBString.DefaultValue;
		PBString ls_cust_initals = PBString.DefaultValue;
		PBString ls_cust_company = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_addr_desc = PBString.DefaultValue;
		PBString ls_loc_house_no = PBString.DefaultValue;
		PBString ls_loc_suffix = PBString.DefaultValue;
		PBString ls_loc_str_name = PBString.DefaultValue;
		PBString ls_loc_str_type = PBString.DefaultValue;
		PBString ls_loc_locality = PBString.DefaultValue;
		PBString ls_loc_desc = PBString.DefaultValue;
		PBString ls_cust_x_coord = PBString.DefaultValue;
		PBString ls_cust_y_coord = PBString.DefaultValue;
		PBString ls_loc_x_coord = PBString.DefaultValue;
		PBString ls_loc_y_coord = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_priority_name = PBString.DefaultValue;
		PBString ls_how_received = PBString.DefaultValue;
		PBString ls_centre = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_srf_desc = PBString.DefaultValue;
		PBString ls_received_by_name = PBString.DefaultValue;
		PBString ls_cust_name = PBString.DefaultValue;
		PBString ls_customer_addr = PBString.DefaultValue;
		PBString ls_location_addr = PBString.DefaultValue;
		PBString ls_req_type_desc = PBString.DefaultValue;
		PBString ls_serv_name = PBString.DefaultValue;
		PBString ls_req_name = PBString.DefaultValue;
		PBString ls_func_name = PBString.DefaultValue;
		PBString ls_noun_surname = PBString.DefaultValue;
		PBString ls_noun_given_names = PBString.DefaultValue;
		PBString ls_noun_pref_title = PBString.DefaultValue;
		PBString ls_noun_company_name = PBString.DefaultValue;
		PBString ls_noun_telephone = PBString.DefaultValue;
		PBString ls_noun_work_phone = PBString.DefaultValue;
		PBString ls_noun_mobile_no = PBString.DefaultValue;
		PBString ls_noun_email_address = PBString.DefaultValue;
		PBString ls_house_number1 = PBString.DefaultValue;
		PBString ls_house_suffix1 = PBString.DefaultValue;
		PBString ls_street_name1 = PBString.DefaultValue;
		PBString ls_street_type1 = PBString.DefaultValue;
		PBString ls_locality1 = PBString.DefaultValue;
		PBString ls_postcode1 = PBString.DefaultValue;
		PBString ls_property_no1 = PBString.DefaultValue;
		PBString ls_house_number2 = PBString.DefaultValue;
		PBString ls_house_suffix2 = PBString.DefaultValue;
		PBString ls_street_name2 = PBString.DefaultValue;
		PBString ls_street_type2 = PBString.DefaultValue;
		PBString ls_locality2 = PBString.DefaultValue;
		PBString ls_postcode2 = PBString.DefaultValue;
		PBString ls_property_no2 = PBString.DefaultValue;
		PBString ls_facility_name = PBString.DefaultValue;
		PBString ls_facility_type = PBString.DefaultValue;
		PBString ls_facility_no = PBString.DefaultValue;
		PBString ls_facility_desc = PBString.DefaultValue;
		PBString ls_type_desc = PBString.DefaultValue;
		PBString ls_responsible_name = PBString.DefaultValue;
		PBString ls_req_need_func = PBString.DefaultValue;
		PBString ls_req_priority = PBString.DefaultValue;
		PBString ls_req_count_only = PBString.DefaultValue;
		PBString ls_serv_notes = PBString.DefaultValue;
		PBString ls_serv_auto_help_notes = PBString.DefaultValue;
		PBString ls_req_name_type = PBString.DefaultValue;
		PBString ls_req_count_ind = PBString.DefaultValue;
		PBString ls_req_name_type_desc = PBString.DefaultValue;
		PBString ls_oi_email_ind = PBString.DefaultValue;
		PBString ls_oi_sms_ind = PBString.DefaultValue;
		PBString ls_oi_notify_email_msg = PBString.DefaultValue;
		PBString ls_oi_notify_email_subject = PBString.DefaultValue;
		PBString ls_oi_notify_email_doc = PBString.DefaultValue;
		PBString ls_oi_notify_sms_msg = PBString.DefaultValue;
		PBString ls_save_attachments_to = PBString.DefaultValue;
		PBString ls_edms_link = PBString.DefaultValue;
		PBString ls_noun_name_type = PBString.DefaultValue;
		PBString ls_wb_ntype = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ld_inp_time = PBDateTime.DefaultValue;
		PBDateTime ldt_req_on_date = PBDateTime.DefaultValue;
		// Each structure is created through the current session. s_result is later replaced by a
		// clone of the login result, s_code_input is reused for the two code-description lookups,
		// and s_return is the object finally returned.
		c__login_result s_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__web_input_details s_return = (c__web_input_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_details));
		c__st_rs_code_ret s_code_input = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__request_udf_list s_udf_list = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
		// Stays null unless the sr_web_input row was found; it is created inside that branch and
		// is needed later only for the UDF list.
		c__nvo_web_input lnv_web_input = null;
		object[] lo_values;
		PBDataType[] le_types;
		//  ==========================================================================
		//  Checks the login of the caller, then retrieves the details
		//  of the web input for a given request id
		//  Return Values  :
		//  s_return
		//  ==========================================================================
		s_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// The login result is cloned before its fields are read, so these three values come from
		// that copy.
		lb_validated = s_result.validated;
		ll_ws_status = s_result.ws_status;
		ls_ws_message = s_result.ws_message;
		// Failed login: the login's own status and message are passed through and no database read
		// takes place.
		if ((bool)(lb_validated == new PBBoolean(false))) {
			s_return.ws_status = ll_ws_status;
			s_return.ws_message = ls_ws_message;
		}
		else {
			//  ==========================================================================
			//  f_get_web_input_details
			//  Processes web input for a given request id
			//  ==========================================================================
			lo_values = new object[] {
				ld_inp_time, ls_ref_no, ls_req_instr, ls_desc_comp, ls_req_type, ls_data_source, ls_received_code,
				ls_received_by, ls_centre_code, ls_resp_code, ls_status_txt, ls_category_txt,
				ls_service_code, ls_request_code, ls_function_code, ls_priority_code,
				ls_email_resp_ind, ls_email_actn_ind, ls_waiting_cust, ll_facility_id, ls_notify_cust_ind,
				ls_cust_title, ls_cust_first, ls_cust_surname, ls_cust_phone, ls_cust_work, ls_cust_mobile_no, ls_cust_email_addr, ls_cust_initals, ls_cust_company,
				ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode, ls_addr_desc,
				ls_loc_house_no, ls_loc_suffix, ls_loc_str_name, ls_loc_str_type, ls_loc_locality, ls_loc_desc,
				ls_cust_x_coord, ls_cust_y_coord, ls_loc_x_coord, ls_loc_y_coord, ll_name_id, ll_address_id, ll_location_id };
			// The 50 type slots line up one for one with the 50 variables in lo_values and the 50
			// columns in the select; the loop makes every slot a string before the five non-string
			// slots are patched in.
			le_types = new PBDataType[50];
			for (int li_col = 0; li_col < le_types.Length; li_col++) {
				le_types[li_col] = PB_STRING;
			}
			// Slot 0 is inp_time, 19 is facility_id, and 47 to 49 are name_id, address_id and
			// location_id; adding or reordering a column means changing the select list,
			// lo_values, these indexes and the unpacking below together.
			le_types[0] = PB_DATETIME;
			le_types[19] = PB_LONG;
			le_types[47] = PB_LONG;
			le_types[48] = PB_LONG;
			le_types[49] = PB_LONG;
			// The SQL is passed as fragments with the bound value placed between them, so
			// request_id goes after 'where request_id = ' and the trailing space closes the text;
			// the fetched values come back in lo_values, not in the original locals.
			of_select_summary(new string[] { "select inp_time,ref_no,req_instr,desc_issue,req_type,data_source,received_code,received_by,centre_code,   responsible_code,status_txt,category_txt,service_code,request_code,function_code,priority_code,   email_resp_ind,email_actn_ind,waiting_cust,facility_id,notify_cust_ind,   pref_title,given_names,surname,telephone,work_phone,mobile_no,e_mail,initals,company,   house_no,house_no_suffix,street_name,type_name,locality_name,postcode,addr_desc,   house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb,loc_no_desc,   cust_x_coord,cust_y_coord,locn_x_coord,locn_y_coord,name_id,address_id,location_id     from sr_web_input    where request_id = ", " " }, new object[] { request_id }, lo_values, le_types);
			// This unpacking is needed because of_select_summary writes into the array slots, not
			// into the locals. Each cast must agree with le_types: slot 19 is cast to PBLong
			// because le_types[19] is PB_LONG.
			ld_inp_time = (PBDateTime)lo_values[0];
			ls_ref_no = (PBString)lo_values[1];
			ls_req_instr = (PBString)lo_values[2];
			ls_desc_comp = (PBString)lo_values[3];
			ls_req_type = (PBString)lo_values[4];
			ls_data_source = (PBString)lo_values[5];
			ls_received_code = (PBString)lo_values[6];
			ls_received_by = (PBString)lo_values[7];
			ls_centre_code = (PBString)lo_values[8];
			ls_resp_code = (PBString)lo_values[9];
			ls_status_txt = (PBString)lo_values[10];
			ls_category_txt = (PBString)lo_values[11];
			ls_service_code = (PBString)lo_values[12];
			ls_request_code = (PBString)lo_values[13];
			ls_function_code = (PBString)lo_values[14];
			ls_priority_code = (PBString)lo_values[15];
			ls_email_resp_ind = (PBString)lo_values[16];
			ls_email_actn_ind = (PBString)lo_values[17];
			ls_waiting_cust = (PBString)lo_values[18];
			ll_facility_id = (PBLong)lo_values[19];
			ls_notify_cust_ind = (PBString)lo_values[20];
			ls_cust_title = (PBString)lo_values[21];
			ls_cust_first = (PBString)lo_values[22];
			ls_cust_surname = (PBString)lo_values[23];
			ls_cust_phone = (PBString)lo_values[24];
			ls_cust_work = (PBString)lo_values[25];
			ls_cust_mobile_no = (PBString)lo_values[26];
			ls_cust_email_addr = (PBString)lo_values[27];
			ls_cust_initals = (PBString)lo_values[28];
			ls_cust_company = (PBString)lo_values[29];
			ls_house_number = (PBString)lo_values[30];
			ls_house_suffix = (PBString)lo_values[31];
			ls_street_name = (PBString)lo_values[32];
			ls_street_type = (PBString)lo_values[33];
			ls_locality = (PBString)lo_values[34];
			ls_postcode = (PBString)lo_values[35];
			ls_addr_desc = (PBString)lo_values[36];
			ls_loc_house_no = (PBString)lo_values[37];
			ls_loc_suffix = (PBString)lo_values[38];
			ls_loc_str_name = (PBString)lo_values[39];
			ls_loc_str_type = (PBString)lo_values[40];
			ls_loc_locality = (PBString)lo_values[41];
			ls_loc_desc = (PBString)lo_values[42];
			ls_cust_x_coord = (PBString)lo_values[43];
			ls_cust_y_coord = (PBString)lo_values[44];
			ls_loc_x_coord = (PBString)lo_values[45];
			ls_loc_y_coord = (PBString)lo_values[46];
			ll_name_id = (PBLong)lo_values[47];
			ll_address_id = (PBLong)lo_values[48];
			ll_location_id = (PBLong)lo_values[49];
			// SQLCode still reflects the sr_web_input select, because no other statement runs
			// between it and this test; a non-zero code sends control to the 'Cannot find
			// Unallocated Request' branch.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
				// Created through this object's CreateInstance and used only to fetch the
				// request's UDF list further down.
				lnv_web_input = (c__nvo_web_input)this.CreateInstance(typeof(c__nvo_web_input));
				lo_values = new object[] { ls_wb_ntype };
				// The only select without bound arguments, so ao_args is null and the single
				// fragment is the whole statement; the returned wb_ntype then keys the name type
				// description lookup below.
				of_select_summary(new string[] { "select wb_ntype     from sr_parameters " }, null, lo_values, new PBDataType[] { PB_STRING });
				ls_wb_ntype = (PBString)lo_values[0];
				lo_values = new object[] { ls_noun_name_type };
				// The description found here is returned as name_type, but only when a customer
				// name was captured on the input.
				of_select_summary(new string[] { "select type_desc     from sr_name_type    where name_type = ", " " }, new object[] { ls_wb_ntype }, lo_values, new PBDataType[] { PB_STRING });
				ls_noun_name_type = (PBString)lo_values[0];
				// Null ids become 0, so the returned name_id, address_id and location_id are
				// non-null and the '> 0' tests below treat them as 'no linked record'; facility_id
				// gets no such default.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_name_id)) {
					ll_name_id = (PBLong)new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_address_id)) {
					ll_address_id = (PBLong)new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_location_id)) {
					ll_location_id = (PBLong)new PBInt(0);
				}
				// Plain copies of input columns into the result; a column that came back null from
				// the select is passed on as null.
				s_return.request_id = request_id;
				s_return.ref_no = ls_ref_no;
				s_return.inp_date = ld_inp_time;
				s_return.priority_code = ls_priority_code;
				//  Priority code
				s_return.desc_issue = ls_desc_comp;
				//  Description of issue
				s_return.req_inst = ls_req_instr;
				//  Customer Request Instruction
				s_return.category = ls_category_txt;
				//  Category text
				s_return.service_code = ls_service_code;
				//  service code
				s_return.request_code = ls_request_code;
				//  Request code
				s_return.function_code = ls_function_code;
				//  Function code
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_waiting_cust) | ls_waiting_cust == new PBString(""))) {
					ls_waiting_cust = new PBString("N");
				}
				s_return.waiting_cust = ls_waiting_cust;
				//  Wait for customer notification
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_notify_cust_ind) | ls_notify_cust_ind == new PBString(""))) {
					ls_notify_cust_ind = new PBString("N");
				}
				s_return.notify_cust = ls_notify_cust_ind;
				//  Notify customer on actions
				ls_serv_name = c__f_rs_get_service_type.f_rs_get_service_type(ls_service_code);
				s_return.service_name = ls_serv_name;
				ls_req_name = c__f_rs_get_request_type.f_rs_get_request_type(ls_service_code, ls_request_code);
				s_return.request_name = ls_req_name;
				ls_func_name = c__f_rs_get_function_type.f_rs_get_function_type(ls_service_code, ls_request_code, ls_function_code);
				s_return.function_name = ls_func_name;
				ls_srf_desc = c__f_rs_get_srf_desc.f_rs_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
				s_return.srf_name = ls_srf_desc;
				s_return.resp_officer_code = ls_resp_code;
				// The same officer-name function resolves both the responsible officer code and,
				// two lines later, the received-by code.
				ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_resp_code);
				s_return.responsible_officer = ls_officer_name;
				s_return.received_by_code = ls_received_by;
				ls_received_by_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_received_by);
				s_return.received_by = ls_received_by_name;
				lo_values = new object[] { ls_priority_name };
				// The priority code from the input row is bound into the select, and the fetched
				// name goes straight into priority_name.
				of_select_summary(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " }, new object[] { ls_priority_code }, lo_values, new PBDataType[] { PB_STRING });
				ls_priority_name = (PBString)lo_values[0];
				s_return.priority_name = ls_priority_name;
				s_return.how_received_code = ls_received_code;
				// One structure serves both code lookups: s_code_no picks the code set and s_key1
				// the key. Both fields are set before each call, and the second call overwrites
				// the values of the first.
				s_code_input.s_code_no = new PBInt(40);
				s_code_input.s_key1 = ls_received_code;
				ls_how_received = c__f_rs_get_code_desc.f_rs_get_code_desc(s_code_input);
				s_return.how_received = ls_how_received;
				s_code_input.s_code_no = new PBInt(41);
				s_code_input.s_key1 = ls_centre_code;
				ls_centre = c__f_rs_get_code_desc.f_rs_get_code_desc(s_code_input);
				s_return.centre = ls_centre;
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_waiting_cust)) {
					ls_waiting_cust = new PBString("");
				}
				// The status comes from the waiting flag and the service code. 'N' with a
				// non-empty service code gives 'Open', 'N' with no service code gives
				// 'Uncategorised', and any other flag value, such as 'Y', gives 'Waiting
				// Customer'.
				if ((bool)(ls_waiting_cust == new PBString("") | ls_waiting_cust == new PBString("N"))) {
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_service_code) | ls_service_code == new PBString(""))) {
						s_return.status = new PBString("Uncategorised");
					}
					else {
						s_return.status = new PBString("Open");
					}
				}
				else {
					s_return.status = new PBString("Waiting Customer");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cust_title)) {
					ls_cust_title = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cust_surname)) {
					ls_cust_surname = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cust_first)) {
					ls_cust_first = new PBString("");
				}
				// Nulls are turned into empty strings first because concatenating a null string in
				// PowerBuilder yields null. Trim strips only the ends: title '', first 'Ann',
				// surname 'Lee' gives 'Ann Lee', while title 'Mr', first '' and surname 'Lee'
				// gives 'Mr  Lee' with two inner spaces.
				ls_cust_name = PBSystemFunctions.Trim(ls_cust_title + new PBString(" ") + ls_cust_first + new PBString(" ") + ls_cust_surname);
				// The name parts go into the result after the null-to-empty step, so these three
				// fields are empty rather than null when the input had no value.
				s_return.pref_title = ls_cust_title;
				s_return.surname = ls_cust_surname;
				s_return.given_names = ls_cust_first;
				s_return.telephone = ls_cust_phone;
				s_return.mobile_no = ls_cust_mobile_no;
				s_return.work_phone = ls_cust_work;
				s_return.email_address = ls_cust_email_addr;
				s_return.company = ls_cust_company;
				s_return.customer_name = ls_cust_name;
				// ls_cust_name is the Trim of non-null parts, so the name type is left out only
				// when title, given names and surname were all empty or blank.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_cust_name) | ls_cust_name == new PBString(""))) {
					s_return.name_type = ls_noun_name_type;
				}
				// The raw address parts are copied before they are null-checked, so these fields
				// may be null even though the composed customer_address below is not.
				s_return.cust_house = ls_house_number;
				s_return.cust_suffix = ls_house_suffix;
				s_return.street_name = ls_street_name;
				s_return.type_name = ls_street_type;
				s_return.locality_name = ls_locality;
				s_return.postcode = ls_postcode;
				s_return.address_desc = ls_addr_desc;
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number)) {
					ls_house_number = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_suffix)) {
					ls_house_suffix = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name)) {
					ls_street_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type)) {
					ls_street_type = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality)) {
					ls_locality = new PBString("");
				}
				// A non-empty suffix replaces the house number in the composed line: number '12'
				// with suffix '12A' gives '12A Main St Town', while with an empty suffix the line
				// starts with '12'.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_house_suffix) | ls_house_suffix == new PBString(""))) {
					ls_house_number = ls_house_suffix;
				}
				// The postcode is not part of this line, unlike the composed lines built for the
				// linked address records further down.
				ls_customer_addr = PBSystemFunctions.Trim(ls_house_number + new PBString(" ") + ls_street_name + new PBString(" ") + ls_street_type + new PBString(" ") + ls_locality);
				s_return.customer_address = ls_customer_addr;
				// As with the customer address, the location parts are returned raw and may be
				// null; only the composed location_address uses the null-to-empty values.
				s_return.loc_house_no = ls_loc_house_no;
				s_return.loc_suffix = ls_loc_suffix;
				s_return.loc_street = ls_loc_str_name;
				s_return.loc_str_type = ls_loc_str_type;
				s_return.loc_locality = ls_loc_locality;
				s_return.loc_desc = ls_loc_desc;
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_house_no)) {
					ls_loc_house_no = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_suffix)) {
					ls_loc_suffix = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_str_name)) {
					ls_loc_str_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_str_type)) {
					ls_loc_str_type = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_locality)) {
					ls_loc_locality = new PBString("");
				}
				// Every location part is non-null by now, so a plain inequality is enough to let a
				// non-empty suffix replace the house number.
				if ((bool)(ls_loc_suffix != new PBString(""))) {
					ls_loc_house_no = ls_loc_suffix;
				}
				ls_location_addr = PBSystemFunctions.Trim(ls_loc_house_no + new PBString(" ") + ls_loc_str_name + new PBString(" ") + ls_loc_str_type + new PBString(" ") + ls_loc_locality);
				s_return.location_address = ls_location_addr;
				s_return.req_type_code = ls_req_type;
				lo_values = new object[] { ls_req_type_desc };
				// The request type code is resolved against sr_language, and the fetched name
				// becomes req_type_name.
				of_select_summary(new string[] { "select language_name     from sr_language    where language_code = ", " " }, new object[] { ls_req_type }, lo_values, new PBDataType[] { PB_STRING });
				ls_req_type_desc = (PBString)lo_values[0];
				s_return.req_type_name = ls_req_type_desc;
				// The name, address and location ids are the 0-defaulted values, so a caller sees
				// 0 when there is no linked record; facility_id is passed through as read and may
				// be null.
				s_return.name_id = ll_name_id;
				s_return.address_id = ll_address_id;
				s_return.location_id = ll_location_id;
				s_return.facility_id = ll_facility_id;
				// Linked name details are read only for a positive id. The name and address blocks
				// each add at most one element to their detail array, and only when their select
				// succeeds.
				if ((bool)(ll_name_id > (PBLong)new PBInt(0))) {
					lo_values = new object[] { ls_noun_surname, ls_noun_given_names, ls_noun_pref_title, ls_noun_company_name, ls_noun_telephone, ls_noun_work_phone, ls_noun_mobile_no, ls_noun_email_address };
					// Eight string columns fill the eight slots in order, so the unpacking indexes
					// 0 to 7 must follow the select list.
					of_select_summary(new string[] { "select surname,given_names,pref_title,company_name,telephone,work_phone,mobile_no,email_address     from sr_new_name    where name_id = ", " " }, new object[] { ll_name_id }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING });
					ls_noun_surname = (PBString)lo_values[0];
					ls_noun_given_names = (PBString)lo_values[1];
					ls_noun_pref_title = (PBString)lo_values[2];
					ls_noun_company_name = (PBString)lo_values[3];
					ls_noun_telephone = (PBString)lo_values[4];
					ls_noun_work_phone = (PBString)lo_values[5];
					ls_noun_mobile_no = (PBString)lo_values[6];
					ls_noun_email_address = (PBString)lo_values[7];
					// When no sr_new_name row matches, SQLCode is not 0 and merit_name_det is left
					// unchanged.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						// The element at the index returned by Extend(1) on merit_name_det is
						// filled field by field with the fetched name details.
						c__name_details lstr_name = (c__name_details)(object)((PBArray)s_return.merit_name_det)[s_return.merit_name_det.Extend(1)];
						lstr_name.given_names = ls_noun_given_names;
						lstr_name.surname = ls_noun_surname;
						lstr_name.pref_title = ls_noun_pref_title;
						lstr_name.company_name = ls_noun_company_name;
						lstr_name.telephone = ls_noun_telephone;
						lstr_name.work_phone = ls_noun_work_phone;
						lstr_name.mobile_no = ls_noun_mobile_no;
						lstr_name.email_address = ls_noun_email_address;
					}
				}
				// The customer's linked sr_new_address record is composed into both the detail
				// element's ws_message and merit_cust_addr; unlike customer_address, this line
				// ends with the postcode.
				if ((bool)(ll_address_id > (PBLong)new PBInt(0))) {
					lo_values = new object[] { ls_house_number1, ls_house_suffix1, ls_street_name1, ls_street_type1, ls_locality1, ls_postcode1, ls_property_no1 };
					of_select_summary(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " " }, new object[] { ll_address_id }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING });
					ls_house_number1 = (PBString)lo_values[0];
					ls_house_suffix1 = (PBString)lo_values[1];
					ls_street_name1 = (PBString)lo_values[2];
					ls_street_type1 = (PBString)lo_values[3];
					ls_locality1 = (PBString)lo_values[4];
					ls_postcode1 = (PBString)lo_values[5];
					ls_property_no1 = (PBString)lo_values[6];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						// The suffix swap happens before the null checks, so a null number with a
						// non-empty suffix still takes the suffix; house_suffix1 itself is not
						// defaulted and may be stored as null.
						if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_house_suffix1) | ls_house_suffix1 == new PBString(""))) {
							ls_house_number1 = ls_house_suffix1;
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number1)) {
							ls_house_number1 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name1)) {
							ls_street_name1 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type1)) {
							ls_street_type1 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality1)) {
							ls_locality1 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode1)) {
							ls_postcode1 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_property_no1)) {
							ls_property_no1 = new PBString("");
						}
						// The fetched parts go into a new element of merit_cust_addr_det, and the
						// composed line is stored twice: once in the element and once in
						// merit_cust_addr.
						c__address_details lstr_cust_addr = (c__address_details)(object)((PBArray)s_return.merit_cust_addr_det)[s_return.merit_cust_addr_det.Extend(1)];
						lstr_cust_addr.house_number = ls_house_number1;
						lstr_cust_addr.house_suffix = ls_house_suffix1;
						lstr_cust_addr.street_name = ls_street_name1;
						lstr_cust_addr.street_type = ls_street_type1;
						lstr_cust_addr.locality = ls_locality1;
						lstr_cust_addr.postcode = ls_postcode1;
						lstr_cust_addr.property_no = ls_property_no1;
						// For number '5', street 'High', type 'Rd', locality 'Town' and postcode
						// '1234', the line is '5 High Rd Town 1234'; empty middle parts leave
						// extra inner spaces because Trim only clears the ends.
						lstr_cust_addr.ws_message = PBSystemFunctions.Trim(ls_house_number1 + new PBString(" ") + ls_street_name1 + new PBString(" ") + ls_street_type1 + new PBString(" ") + ls_locality1 + new PBString(" ") + ls_postcode1);
						s_return.merit_cust_addr = PBSystemFunctions.Trim(ls_house_number1 + new PBString(" ") + ls_street_name1 + new PBString(" ") + ls_street_type1 + new PBString(" ") + ls_locality1 + new PBString(" ") + ls_postcode1);
					}
				}
				// The location id is looked up in the same sr_new_address table as the address id,
				// and the result fills merit_loc_addr_det and mert_loc_addr in the same way.
				if ((bool)(ll_location_id > (PBLong)new PBInt(0))) {
					lo_values = new object[] { ls_house_number2, ls_house_suffix2, ls_street_name2, ls_street_type2, ls_locality2, ls_postcode2, ls_property_no2 };
					of_select_summary(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " " }, new object[] { ll_location_id }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING });
					ls_house_number2 = (PBString)lo_values[0];
					ls_house_suffix2 = (PBString)lo_values[1];
					ls_street_name2 = (PBString)lo_values[2];
					ls_street_type2 = (PBString)lo_values[3];
					ls_locality2 = (PBString)lo_values[4];
					ls_postcode2 = (PBString)lo_values[5];
					ls_property_no2 = (PBString)lo_values[6];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_house_suffix2) | ls_house_suffix2 == new PBString(""))) {
							ls_house_number2 = ls_house_suffix2;
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number2)) {
							ls_house_number2 = new PBString("");
						}
						// If the number is still empty, it falls back to the suffix. A null suffix
						// is skipped, so the number cannot become null again.
						if ((bool)(ls_house_number2 == new PBString("") & !PBSystemFunctions.IsNull((PBAny)ls_house_suffix2))) {
							ls_house_number2 = ls_house_suffix2;
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name2)) {
							ls_street_name2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type2)) {
							ls_street_type2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality2)) {
							ls_locality2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode2)) {
							ls_postcode2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_property_no2)) {
							ls_property_no2 = new PBString("");
						}
						// Same layout as the customer address element, including the composed line
						// in ws_message, but stored in merit_loc_addr_det.
						c__address_details lstr_loc_addr = (c__address_details)(object)((PBArray)s_return.merit_loc_addr_det)[s_return.merit_loc_addr_det.Extend(1)];
						lstr_loc_addr.house_number = ls_house_number2;
						lstr_loc_addr.house_suffix = ls_house_suffix2;
						lstr_loc_addr.street_name = ls_street_name2;
						lstr_loc_addr.street_type = ls_street_type2;
						lstr_loc_addr.locality = ls_locality2;
						lstr_loc_addr.postcode = ls_postcode2;
						lstr_loc_addr.property_no = ls_property_no2;
						lstr_loc_addr.ws_message = PBSystemFunctions.Trim(ls_house_number2 + new PBString(" ") + ls_street_name2 + new PBString(" ") + ls_street_type2 + new PBString(" ") + ls_locality2 + new PBString(" ") + ls_postcode2);
						s_return.mert_loc_addr = PBSystemFunctions.Trim(ls_house_number2 + new PBString(" ") + ls_street_name2 + new PBString(" ") + ls_street_type2 + new PBString(" ") + ls_locality2 + new PBString(" ") + ls_postcode2);
					}
				}
				// For a positive facility id, the facility is resolved to a type description, a
				// responsible officer name and an address. No SQLCode test guards this block, so
				// one element is appended to facility_det and facility_address is set whenever the
				// id is positive.
				if ((bool)(ll_facility_id > (PBLong)new PBInt(0))) {
					// ls_resp_code is reused to receive the facility's responsible_code;
					// resp_officer_code was already copied from the input row, so that returned
					// field does not change.
					lo_values = new object[] { ls_facility_name, ls_facility_type, ls_facility_no, ls_facility_desc, ll_fac_address_id, ls_resp_code };
					of_select_summary(new string[] { "select facility_name,facility_type,facility_no,facility_desc,address_id,responsible_code     from sr_new_facility    where facility_id = ", " " }, new object[] { ll_facility_id }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_LONG, PB_STRING });
					ls_facility_name = (PBString)lo_values[0];
					ls_facility_type = (PBString)lo_values[1];
					ls_facility_no = (PBString)lo_values[2];
					ls_facility_desc = (PBString)lo_values[3];
					ll_fac_address_id = (PBLong)lo_values[4];
					ls_resp_code = (PBString)lo_values[5];
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_name)) {
						ls_facility_name = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_no)) {
						ls_facility_no = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_desc)) {
						ls_facility_desc = new PBString("");
					}
					// Defaults are set before each optional lookup, so the element gets an empty
					// type description or officer name when its code is null or empty.
					ls_type_desc = new PBString("");
					if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_facility_type) | ls_facility_type == new PBString(""))) {
						lo_values = new object[] { ls_type_desc };
						// The facility type code is bound between the two fragments, and the fixed
						// code_type filter follows it in the second fragment.
						of_select_summary(new string[] { "select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '37' " }, new object[] { ls_facility_type }, lo_values, new PBDataType[] { PB_STRING });
						ls_type_desc = (PBString)lo_values[0];
					}
					ls_responsible_name = new PBString("");
					if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_resp_code) | ls_resp_code == new PBString(""))) {
						// The facility officer's surname and given names are read into the
						// customer name variables. This is harmless only because the customer name
						// fields and customer_name were already copied into s_return; moving this
						// block above those assignments would change the returned customer name.
						lo_values = new object[] { ls_cust_surname, ls_cust_first };
						of_select_summary(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, new object[] { ls_resp_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING });
						ls_cust_surname = (PBString)lo_values[0];
						ls_cust_first = (PBString)lo_values[1];
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cust_surname)) {
							ls_cust_surname = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cust_first)) {
							ls_cust_first = new PBString("");
						}
						// Given names come first here: 'Jo' and 'Smith' give 'Jo Smith', and when
						// one part is missing Trim leaves just the other.
						ls_responsible_name = PBSystemFunctions.Trim(ls_cust_first + new PBString(" ") + ls_cust_surname);
					}
					c__facility_list_det lstr_facility = (c__facility_list_det)(object)((PBArray)s_return.facility_det)[s_return.facility_det.Extend(1)];
					lstr_facility.address_id = ll_fac_address_id;
					lstr_facility.facility_name = ls_facility_name;
					lstr_facility.facility_type = ls_type_desc;
					lstr_facility.officer_name = ls_responsible_name;
					lstr_facility.facility_description = ls_facility_desc;
					lstr_facility.facility_no = ls_facility_no;
					// The ...2 variables are cleared first, so without an address id the facility
					// address stays empty.
					ls_house_number2 = new PBString("");
					ls_house_suffix2 = new PBString("");
					ls_street_name2 = new PBString("");
					ls_street_type2 = new PBString("");
					ls_locality2 = new PBString("");
					ls_postcode2 = new PBString("");
					ls_property_no2 = new PBString("");
					// The facility address is read only for a non-null, non-zero address id; both
					// tests are needed because the fetched address_id may be null.
					if ((bool)!(PBSystemFunctions.IsNull((PBAny)ll_fac_address_id) | ll_fac_address_id == (PBLong)new PBInt(0))) {
						lo_values = new object[] { ls_house_number2, ls_house_suffix2, ls_street_name2, ls_street_type2, ls_locality2, ls_postcode2, ls_property_no2 };
						of_select_summary(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " " }, new object[] { ll_fac_address_id }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING });
						ls_house_number2 = (PBString)lo_values[0];
						ls_house_suffix2 = (PBString)lo_values[1];
						ls_street_name2 = (PBString)lo_values[2];
						ls_street_type2 = (PBString)lo_values[3];
						ls_locality2 = (PBString)lo_values[4];
						ls_postcode2 = (PBString)lo_values[5];
						ls_property_no2 = (PBString)lo_values[6];
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number2)) {
							ls_house_number2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name2)) {
							ls_street_name2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type2)) {
							ls_street_type2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality2)) {
							ls_locality2 = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode2)) {
							ls_postcode2 = new PBString("");
						}
					}
					// Here the suffix is kept and the number is the fallback: suffix '' with
					// number '7' gives '7', and suffix '7B' gives '7B'. The chosen value becomes
					// full_house_no and leads the facility_address line.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_house_suffix2) | ls_house_suffix2 == new PBString(""))) {
						ls_house_suffix2 = ls_house_number2;
					}
					lstr_facility.full_house_no = ls_house_suffix2;
					lstr_facility.street_name = ls_street_name2;
					lstr_facility.street_type = ls_street_type2;
					lstr_facility.locality_name = ls_locality2;
					lstr_facility.postcode = ls_postcode2;
					// Composed like the other linked addresses, with the postcode at the end; with
					// no address id every part is empty and Trim leaves ''.
					s_return.facility_address = PBSystemFunctions.Trim(ls_house_suffix2 + new PBString(" ") + ls_street_name2 + new PBString(" ") + ls_street_type2 + new PBString(" ") + ls_locality2 + new PBString(" ") + ls_postcode2);
				}
				// The UDF list comes from the web input helper for the same request id and is
				// cloned twice: once into s_udf_list and again into udf_dets.
				s_udf_list = PBSystemFunctions.PBClone(lnv_web_input.of_get_udfs(request_id));
				s_return.udf_dets = PBSystemFunctions.PBClone(s_udf_list);
				// Service notes are read whenever a service code is present; the request-level
				// block below writes its notes to separate req_ fields and leaves serv_note as set
				// here.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_service_code) | ls_service_code == new PBString(""))) {
					lo_values = new object[] { ls_serv_notes, ls_serv_auto_help_notes };
					of_select_summary(new string[] { "select service_note,service_regular     from sr_service_types    where service_code = ", " " }, new object[] { ls_service_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING });
					ls_serv_notes = (PBString)lo_values[0];
					ls_serv_auto_help_notes = (PBString)lo_values[1];
					s_return.serv_note = ls_serv_notes;
					s_return.serv_auto_help_notes = ls_serv_auto_help_notes;
				}
				// Request-level rules need both a service code and a request code; the select
				// binds the two codes between three fragments.
				if ((bool)(!(PBSystemFunctions.IsNull((PBAny)ls_service_code) | ls_service_code == new PBString("")) & !(PBSystemFunctions.IsNull((PBAny)ls_request_code) | ls_request_code == new PBString("")))) {
					// The note variables are cleared before they serve as the starting slots of
					// this select.
					ls_serv_auto_help_notes = new PBString("");
					ls_serv_notes = new PBString("");
					// Nine slots of mixed type: seven strings, then allow_no as long and on_date
					// as datetime, in the same order as the type array.
					lo_values = new object[] { ls_req_need_func, ls_req_priority, ls_req_count_only, ls_serv_notes, ls_serv_auto_help_notes, ls_req_name_type, ls_req_count_ind, ll_req_allow_no, ldt_req_on_date };
					of_select_summary(new string[] { "select need_function,priority_code,count_only,request_note,auto_help_ind,name_type,count_ind,allow_no,on_date     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new object[] { ls_service_code, ls_request_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_LONG, PB_DATETIME });
					ls_req_need_func = (PBString)lo_values[0];
					ls_req_priority = (PBString)lo_values[1];
					ls_req_count_only = (PBString)lo_values[2];
					ls_serv_notes = (PBString)lo_values[3];
					ls_serv_auto_help_notes = (PBString)lo_values[4];
					ls_req_name_type = (PBString)lo_values[5];
					ls_req_count_ind = (PBString)lo_values[6];
					ll_req_allow_no = (PBLong)lo_values[7];
					ldt_req_on_date = (PBDateTime)lo_values[8];
					s_return.req_need_function = ls_req_need_func;
					s_return.req_priority = ls_req_priority;
					s_return.req_count_only = ls_req_count_only;
					s_return.req_note = ls_serv_notes;
					s_return.req_auto_help_notes = ls_serv_auto_help_notes;
					s_return.req_name_type = ls_req_name_type;
					s_return.req_count_ind = ls_req_count_ind;
					s_return.req_allowance_no = ll_req_allow_no;
					s_return.req_on_date = ldt_req_on_date;
					ls_oi_email_ind = new PBString("");
					ls_oi_sms_ind = new PBString("");
					ls_notify_cust_ind = new PBString("N");
					// Notification settings are read with function_code fixed to '' in the SQL
					// text, so only the service and request codes are bound.
					lo_values = new object[] { ls_oi_email_ind, ls_oi_sms_ind, ls_oi_notify_email_msg, ls_oi_notify_email_subject, ls_oi_notify_email_doc, ls_oi_notify_sms_msg };
					of_select_summary(new string[] { "select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = '' " }, new object[] { ls_service_code, ls_request_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING });
					ls_oi_email_ind = (PBString)lo_values[0];
					ls_oi_sms_ind = (PBString)lo_values[1];
					ls_oi_notify_email_msg = (PBString)lo_values[2];
					ls_oi_notify_email_subject = (PBString)lo_values[3];
					ls_oi_notify_email_doc = (PBString)lo_values[4];
					ls_oi_notify_sms_msg = (PBString)lo_values[5];
					// Missing indicators default to 'N'. ls_notify_cust_ind then becomes 'Y' when
					// either the email or the SMS indicator is 'Y': email 'N' with SMS 'Y' gives
					// 'Y'.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oi_email_ind) | ls_oi_email_ind == new PBString(""))) {
						ls_oi_email_ind = new PBString("N");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oi_sms_ind) | ls_oi_sms_ind == new PBString(""))) {
						ls_oi_sms_ind = new PBString("N");
					}
					if ((bool)(ls_oi_email_ind == new PBString("Y") | ls_oi_sms_ind == new PBString("Y"))) {
						ls_notify_cust_ind = new PBString("Y");
					}
					else {
						ls_notify_cust_ind = new PBString("N");
					}
					// The four notification texts are returned Base64-encoded through
					// f_encode_base64_string rather than as plain text.
					s_return.req_email_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_email_msg);
					s_return.req_email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_email_subject);
					s_return.req_email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_email_doc);
					s_return.req_sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_sms_msg);
					// A blank attachment target defaults to 'N'. Any non-empty EDMS link is
					// reduced to 'Y', with 'N' when it is null or empty, so the link text itself
					// is not returned.
					lo_values = new object[] { ls_save_attachments_to, ls_edms_link };
					of_select_summary(new string[] { "select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = '' " }, new object[] { ls_service_code, ls_request_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING });
					ls_save_attachments_to = (PBString)lo_values[0];
					ls_edms_link = (PBString)lo_values[1];
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_save_attachments_to) | ls_save_attachments_to == new PBString(""))) {
						ls_save_attachments_to = new PBString("N");
					}
					s_return.req_auto_save_attach = ls_save_attachments_to;
					if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_edms_link) | ls_edms_link == new PBString(""))) {
						ls_edms_link = new PBString("Y");
					}
					else {
						ls_edms_link = new PBString("N");
					}
					s_return.req_edms_link = ls_edms_link;
				}
				// Function-level rules need all three codes. After filling the func_ fields, this
				// block runs the notification and document-save selects again, keyed on service
				// and request, and writes their results over the req_ fields set above.
				if ((bool)(!(PBSystemFunctions.IsNull((PBAny)ls_service_code) | ls_service_code == new PBString("")) & !(PBSystemFunctions.IsNull((PBAny)ls_request_code) | ls_request_code == new PBString("")) & !(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("")))) {
					ls_req_priority = new PBString("");
					ls_req_count_only = new PBString("");
					ls_serv_notes = new PBString("");
					ls_serv_auto_help_notes = new PBString("");
					ls_req_name_type = new PBString("");
					ls_req_count_ind = new PBString("");
					ll_req_allow_no = (PBLong)new PBInt(0);
					// The date variable is set to null so that its slot starts null for the
					// select, like the other variables reset just above.
					ldt_req_on_date.SetNull();
					lo_values = new object[] { ls_req_priority, ls_req_count_only, ls_serv_notes, ls_serv_auto_help_notes, ls_req_name_type, ls_req_count_ind, ll_req_allow_no, ldt_req_on_date };
					of_select_summary(new string[] { "select priority_code,count_only,function_note,auto_help_ind,name_type,count_ind,allow_no,on_date     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new object[] { ls_service_code, ls_request_code, ls_function_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_LONG, PB_DATETIME });
					ls_req_priority = (PBString)lo_values[0];
					ls_req_count_only = (PBString)lo_values[1];
					ls_serv_notes = (PBString)lo_values[2];
					ls_serv_auto_help_notes = (PBString)lo_values[3];
					ls_req_name_type = (PBString)lo_values[4];
					ls_req_count_ind = (PBString)lo_values[5];
					ll_req_allow_no = (PBLong)lo_values[6];
					ldt_req_on_date = (PBDateTime)lo_values[7];
					s_return.func_priority = ls_req_priority;
					s_return.func_count_only = ls_req_count_only;
					s_return.func_note = ls_serv_notes;
					s_return.func_auto_help_notes = ls_serv_auto_help_notes;
					s_return.func_name_type = ls_req_name_type;
					s_return.func_count_ind = ls_req_count_ind;
					s_return.func_allowance_no = ll_req_allow_no;
					s_return.func_on_date = ldt_req_on_date;
					ls_oi_email_ind = new PBString("");
					ls_oi_sms_ind = new PBString("");
					ls_notify_cust_ind = new PBString("N");
					ls_oi_notify_email_msg = new PBString("");
					ls_oi_notify_email_subject = new PBString("");
					ls_oi_notify_email_doc = new PBString("");
					ls_oi_notify_sms_msg = new PBString("");
					lo_values = new object[] { ls_oi_email_ind, ls_oi_sms_ind, ls_oi_notify_email_msg, ls_oi_notify_email_subject, ls_oi_notify_email_doc, ls_oi_notify_sms_msg };
					// The SQL and bindings match the request-level notification select, and the
					// message variables are cleared first.
					of_select_summary(new string[] { "select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = '' " }, new object[] { ls_service_code, ls_request_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING, PB_STRING });
					ls_oi_email_ind = (PBString)lo_values[0];
					ls_oi_sms_ind = (PBString)lo_values[1];
					ls_oi_notify_email_msg = (PBString)lo_values[2];
					ls_oi_notify_email_subject = (PBString)lo_values[3];
					ls_oi_notify_email_doc = (PBString)lo_values[4];
					ls_oi_notify_sms_msg = (PBString)lo_values[5];
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oi_email_ind) | ls_oi_email_ind == new PBString(""))) {
						ls_oi_email_ind = new PBString("N");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oi_sms_ind) | ls_oi_sms_ind == new PBString(""))) {
						ls_oi_sms_ind = new PBString("N");
					}
					if ((bool)(ls_oi_email_ind == new PBString("Y") | ls_oi_sms_ind == new PBString("Y"))) {
						ls_notify_cust_ind = new PBString("Y");
					}
					else {
						ls_notify_cust_ind = new PBString("N");
					}
					s_return.req_email_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_email_msg);
					s_return.req_email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_email_subject);
					s_return.req_email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_email_doc);
					s_return.req_sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_oi_notify_sms_msg);
					ls_save_attachments_to = new PBString("");
					ls_edms_link = new PBString("");
					lo_values = new object[] { ls_save_attachments_to, ls_edms_link };
					of_select_summary(new string[] { "select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = '' " }, new object[] { ls_service_code, ls_request_code }, lo_values, new PBDataType[] { PB_STRING, PB_STRING });
					ls_save_attachments_to = (PBString)lo_values[0];
					ls_edms_link = (PBString)lo_values[1];
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_save_attachments_to) | ls_save_attachments_to == new PBString(""))) {
						ls_save_attachments_to = new PBString("N");
					}
					s_return.req_auto_save_attach = ls_save_attachments_to;
					if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_edms_link) | ls_edms_link == new PBString(""))) {
						ls_edms_link = new PBString("Y");
					}
					else {
						ls_edms_link = new PBString("N");
					}
					s_return.req_edms_link = ls_edms_link;
				}
			}
			else {
				// Reached when the sr_web_input select did not return SQLCode 0; the message ends
				// with the request id converted by String.
				s_return.ws_status = (PBLong)new PBInt(-1);
				s_return.ws_message = new PBString("Error: Cannot find Unallocated Request ") + PBSystemFunctions.String((PBAny)request_id);
			}
			// ls_ws_message still holds the login message here. When it does not contain
			// 'database', Pos returns 0 and PBSQL.Stop is called on the shared sqlca. This step
			// follows both the found and the not-found branches, but it does not run after a
			// failed login.
			ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
			if ((bool)(ll_pos == (PBLong)new PBInt(0))) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Single exit point: a failed login returns only a status and message, a missing row
		// returns status -1, and otherwise the filled structure is returned.
		return s_return;
	}

	//  Runs a singleton select with bound arguments and returns the selected values in ao_into
	private void of_select_summary(string[] as_sql, object[] ao_args, object[] ao_into, PBDataType[] ae_types) {
		// Every caller passes one more SQL fragment than bound values, such as two fragments and
		// one request id; when ao_args is null, as for the sr_parameters read, lv_args stays null.
		IPBValue[] lv_args = null;
		if (ao_args != null) {
			lv_args = new IPBValue[ao_args.Length];
			for (int li_i = 0; li_i < ao_args.Length; li_i++) {
				// Each argument is cast to IPBValue, as are the output slots below, so these
				// arrays must hold PowerBuilder value objects such as PBString or PBLong.
				lv_args[li_i] = (IPBValue)ao_args[li_i];
			}
		}
		// One DBOutputVarInfo is built per output slot, so lv_into and lo_info have the same
		// length as ao_into, and callers pass ae_types of that length too.
		IPBValue[] lv_into = new IPBValue[ao_into.Length];
		DBOutputVarInfo[] lo_info = new DBOutputVarInfo[ao_into.Length];
		for (int li_i = 0; li_i < ao_into.Length; li_i++) {
			lv_into[li_i] = (IPBValue)ao_into[li_i];
			lo_info[li_i] = new DBOutputVarInfo(false);
		}
		// The inner statement joins the fragments with their arguments, and the outer one attaches
		// the output variable info.
		DBStatement lo_statement = new DBStatement(new DBStatement(as_sql, lv_args), lo_info);
		// The select runs on the application's sqlca, so callers read SQLCode from that same
		// object afterwards to see whether a row was found.
		PBSQL.Select(PBSession.CurrentSession.rtthis, lo_statement, lv_args, lv_into, ae_types, c__traveller.GetCurrentApplication().sqlca);
		// The fetched values are copied back into the caller's array, which is how
		// ws_get_web_input_summary receives them; each caller then casts every slot to the type it
		// asked for.
		for (int li_i = 0; li_i < ao_into.Length; li_i++) {
			ao_into[li_i] = lv_into[li_i];
		}
	}
}
