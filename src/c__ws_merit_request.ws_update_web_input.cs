/*
 * Updates a request's stored web-input row through a web service. It first checks the caller's
 * login. It then reads the current row from sr_web_input by request_id and normalises both the
 * incoming and the stored values. It writes the allocation fields back only when at least one of
 * them differs. Name, address and location ids of zero can be replaced with ids returned by a
 * c__nvo_web_input helper, built from the first customer and address detail entries. That one
 * helper instance is shared by all later steps: of_setup_prop_trans runs before its of_new_name
 * and of_new_address calls, its audit methods run after a committed update, and its UDF method
 * runs whenever the row was found.
 */
using System;
using System.Data;
using System.ComponentModel;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", default(string))]
public partial class c__ws_merit_request : PBNonVisualObject {
#region Functions
    /// <summary>
    /// Returns a c__ws_result on every call. A failed login gives the login status and message. A
    /// row that cannot be read gives -1 and a not-found message. A failed update gives -1 and the
    /// SQL error text. The returned name_id holds the final name id, which may be one returned by
    /// of_new_name.
    /// </summary>
    [PBFunctionAttribute("ws_update_web_input", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_update_web_input (PBString user_id, PBString password, PBLong request_id, c__allocation_input a_param) {
#region Local Variable Declarations.
        // Each field has a working copy taken from a_param and an _orig copy read from
        // sr_web_input. The method compares these pairs to decide whether the sr_web_input update
        // runs at all.
        PBLong l_result = PBLong.DefaultValue;PBLong l_name_id_orig = PBLong.DefaultValue;
        PBLong l_address_id_orig = PBLong.DefaultValue;PBLong l_location_id_orig = PBLong.DefaultValue;
        PBLong l_name_id = PBLong.DefaultValue;PBLong l_address_id = PBLong.DefaultValue;
        PBLong l_location_id = PBLong.DefaultValue;PBLong l_facility_id = PBLong.DefaultValue;
        PBLong l_facility_id_orig = PBLong.DefaultValue;PBLong l_name_ctr = PBLong.DefaultValue;
        PBLong l_address_ctr = PBLong.DefaultValue;PBLong l_location_ctr = PBLong.DefaultValue;
		PBLong l_pos_end = PBLong.DefaultValue;PBInt l_count = PBInt.DefaultValue;
		PBString l_error_text = PBString.DefaultValue;PBString l_service_code_orig = PBString.DefaultValue;
		PBString l_request_code_orig = PBString.DefaultValue;PBString l_function_code_orig = PBString.DefaultValue;
		PBString l_provider_no_orig = PBString.DefaultValue;PBString l_req_type_orig = PBString.DefaultValue;
		PBString l_ref_no_orig = PBString.DefaultValue;PBString l_priority_code_orig = PBString.DefaultValue;
        PBString l_recv_code_orig = PBString.DefaultValue;PBString l_issue_desc_orig = PBString.DefaultValue;
        PBString l_awaiting_cust_orig = PBString.DefaultValue;PBString l_notify_cust_orig = PBString.DefaultValue;
        PBString l_service_code = PBString.DefaultValue;PBString l_request_code = PBString.DefaultValue;
        PBString l_function_code = PBString.DefaultValue;PBString l_provider_no = PBString.DefaultValue;
        PBString l_req_type = PBString.DefaultValue;PBString l_sql_error = PBString.DefaultValue;
        PBString l_ref_no = PBString.DefaultValue;PBString l_priority_code = PBString.DefaultValue;
		PBString l_recv_code = PBString.DefaultValue;PBString l_issue_desc = PBString.DefaultValue;
        PBString l_awaiting_cust = PBString.DefaultValue;PBString l_notify_cust = PBString.DefaultValue;
        PBString l_name_type = PBString.DefaultValue;PBString l_loc_type = PBString.DefaultValue;
		PBString l_address_type = PBString.DefaultValue;PBString l_given_names = PBString.DefaultValue;
		PBString l_initials = PBString.DefaultValue;PBString l_pref_title = PBString.DefaultValue;
        PBString l_telephone = PBString.DefaultValue;PBString l_workphone = PBString.DefaultValue;
		PBString l_email = PBString.DefaultValue;PBString l_surname = PBString.DefaultValue;
		PBString l_company_name = PBString.DefaultValue;PBString l_mobile_no = PBString.DefaultValue;
		PBString l_house_number = PBString.DefaultValue;PBString l_house_suffix = PBString.DefaultValue;
		PBString l_street_type = PBString.DefaultValue;PBString l_locality = PBString.DefaultValue;
		PBString l_postcode = PBString.DefaultValue;PBString l_street_name = PBString.DefaultValue;
		PBString l_property_no = PBString.DefaultValue;PBString l_loc_house_number = PBString.DefaultValue;
		PBString l_loc_house_suffix = PBString.DefaultValue;PBString l_loc_street_name = PBString.DefaultValue;
		PBString l_loc_street_type = PBString.DefaultValue;PBString l_loc_locality = PBString.DefaultValue;
		PBString l_loc_postcode = PBString.DefaultValue;PBString l_loc_property_no = PBString.DefaultValue;
		PBString l_pref_title_orig = PBString.DefaultValue;PBString l_given_names_orig = PBString.DefaultValue;
        PBString l_surname_orig = PBString.DefaultValue;PBString l_telephone_orig = PBString.DefaultValue;
        PBString l_workphone_orig = PBString.DefaultValue;PBString l_email_orig = PBString.DefaultValue;
		PBString l_company_name_orig = PBString.DefaultValue;PBString l_initials_orig = PBString.DefaultValue;
		PBString l_mobile_no_orig = PBString.DefaultValue;PBString l_house_number_orig = PBString.DefaultValue;
		PBString l_house_suffix_orig = PBString.DefaultValue;PBString l_street_name_orig = PBString.DefaultValue;
		PBString l_street_type_orig = PBString.DefaultValue;PBString l_locality_orig = PBString.DefaultValue;
		PBString l_loc_house_number_orig = PBString.DefaultValue;PBString l_loc_house_suffix_orig = PBString.DefaultValue;
		PBString l_loc_street_name_orig = PBString.DefaultValue;PBString l_loc_street_type_orig = PBString.DefaultValue;
		PBString l_loc_locality_orig = PBString.DefaultValue;PBString l_req_id = PBString.DefaultValue;
		PBString l_audit_text = PBString.DefaultValue;
		// l_catchall_update becomes true as soon as any compared field differs, and it is the
		// single switch for the sr_web_input update.
		PBBoolean l_validated = PBBoolean.DefaultValue;PBBoolean l_catchall_update = PBBoolean.DefaultValue;
#endregion Local Variable Declarations.
        // These instances are created up front. l_login_result and l_db_result are later replaced
        // by clones of returned objects, while l_result_obj is the object finally returned.
        c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof (c__login_result));
        c__ws_result l_result_obj = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof (c__ws_result));
        c__db_connection_result l_db_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof (c__db_connection_result));
        c__nvo_web_input l_web_input = default(c__nvo_web_input);
		// The login result is cloned, and its status and message are copied out so they can be
		// returned unchanged if validation fails.
		l_login_result = PBSystemFunctions.PBClone (c__f_check_login.f_check_login (user_id, password));
		l_validated = l_login_result.validated;
		l_result = l_login_result.ws_status;
		l_error_text = l_login_result.ws_message;
		// On a failed login nothing else runs: no helper is created, no database statement is
		// issued, and name_id on the result is never assigned.
		if ((bool) (l_validated == false)) {
		    l_result_obj.ws_status = l_result;
		    l_result_obj.ws_message = l_error_text;
		} else {
		    // The helper is created only after validation. Every later call that builds names or
		    // addresses, writes audits or updates UDFs goes through this one instance.
		    l_web_input = (c__nvo_web_input)base.CreateInstance (typeof (c__nvo_web_input));
			//
			// Read the current values of the various fields that are being
			// updated
			//
			l_service_code = a_param.service_code;
			l_request_code = a_param.request_code;
			l_function_code = a_param.function_code;
			l_provider_no = a_param.provider_no;
			l_req_type = a_param.req_type;
			l_ref_no = a_param.ref_no;
			l_priority_code = a_param.priority_code;
			// The incoming how_received_code is compared with, and written to, the received_code
			// column.
			l_recv_code = a_param.how_received_code;
			l_issue_desc = a_param.issue_desc;
			l_awaiting_cust = a_param.awaiting_customer;
            l_notify_cust = a_param.notify_customer_on_allocation;
            // These ids take part in the numeric change test further down, and a value of zero can
            // be replaced by a helper-built id.
            l_name_id = a_param.name_id;
			l_address_id = a_param.address_id;
            l_location_id = a_param.location_id;
            l_facility_id = a_param.facility_id;
			// Null incoming text becomes an empty string, and stored values get the same treatment
			// later. A missing value and an empty value therefore compare as equal in the change
			// checks.
			if ((bool) (PBSystemFunctions.IsNull (l_service_code))) {
				l_service_code = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_request_code))) {
				l_request_code = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_function_code))) {
				l_function_code = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_provider_no))) {
				l_provider_no = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_req_type))) {
				l_req_type = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_ref_no))) {
				l_ref_no = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_priority_code))) {
				l_priority_code = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_recv_code))) {
				l_recv_code = "";
            }
			if ((bool) (PBSystemFunctions.IsNull (l_issue_desc))) {
				l_issue_desc = "";
            }
			// Both indicator fields default to "N" for null and for empty input, the same as their
			// stored counterparts. An absent flag therefore compares equal to a stored "N".
			if ((bool) (PBSystemFunctions.IsNull (l_awaiting_cust) | l_awaiting_cust == "")) {
				l_awaiting_cust = "N";
            }
            // Zero stands for no linked record. Ids of zero are what trigger building a new name,
            // address or location from the detail arrays further down.
            if ((bool) (PBSystemFunctions.IsNull (l_name_id))) {
				l_name_id = 0;
            }
			if ((bool) (PBSystemFunctions.IsNull (l_address_id))) {
				l_address_id = 0;
            }
			if ((bool) (PBSystemFunctions.IsNull (l_location_id))) {
				l_location_id = 0;
            }
			if ((bool) (PBSystemFunctions.IsNull (l_facility_id))) {
				l_facility_id = 0;
            }
			if ((bool) (PBSystemFunctions.IsNull (l_notify_cust) | l_notify_cust == "")) {
				l_notify_cust = "N";
            }
			// The output array is seeded with the _orig locals and passed to Select, which fills
			// it in column order. Its 34 entries must line up one-to-one with the 34 selected
			// columns and with the type list, where entries 10 to 13 are Long and all the others
			// String.
			IPBValue[] l_select_values = new IPBValue[] {
                    l_service_code_orig,
                    l_request_code_orig,
					l_function_code_orig,
                    l_provider_no_orig,
                    l_req_type_orig,
                    l_ref_no_orig,
                    l_priority_code_orig,
                    l_recv_code_orig,
					l_issue_desc_orig,
                    l_awaiting_cust_orig,
                    l_name_id_orig,
                    l_address_id_orig,
                    l_location_id_orig,
                    l_facility_id_orig,
                    l_notify_cust_orig,
					l_pref_title_orig,
                    l_given_names_orig,
                    l_surname_orig,
                    l_telephone_orig,
                    l_workphone_orig,
					l_email_orig,
                    l_company_name_orig,
                    l_initials_orig,
                    l_mobile_no_orig,
					l_house_number_orig,
                    l_house_suffix_orig,
                    l_street_name_orig,
                    l_street_type_orig,
                    l_locality_orig,
					l_loc_house_number_orig,
                    l_loc_house_suffix_orig,
                    l_loc_street_name_orig,
                    l_loc_street_type_orig,
                    l_loc_locality_orig};
			// The request_id value is spliced between the two statement fragments, giving a lookup
			// of sr_web_input for this one request. The fetched values come back through
			// l_select_values.
			PBSQL.Select (
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement (
                    new DBStatement (
                        new string[] {
                            "select service_code,request_code,function_code,provider_no,req_type,ref_no,priority_code,received_code,   desc_issue,waiting_cust,name_id,address_id,location_id,facility_id,notify_cust_ind,   pref_title,given_names,surname,telephone,work_phone,e_mail,company,initals,mobile_no,   house_no,house_no_suffix,street_name,type_name,locality_name,   house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb     from sr_web_input    where request_id = ",
                            " "}, 
                        new IPBValue[] {
                            request_id}), 
                    new DBOutputVarInfo [] {new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false)}), 
                new IPBValue[] {
                    request_id}, 
                l_select_values, 
                new PBDataType[] {
                    PBDataType.String,
                    PBDataType.String,
					PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
					PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.Long,
					PBDataType.Long,
                    PBDataType.Long,
                    PBDataType.Long,
                    PBDataType.String,
                    PBDataType.String,
					PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
					PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
					PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
					PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String}, 
                c__traveller.GetCurrentApplication().sqlca);
			// Each slot is cast back to its typed local by position. Adding or reordering a column
			// means changing the statement, the type list, the seed array and these assignments
			// together.
			l_service_code_orig = (PBString)l_select_values[0];
			l_request_code_orig = (PBString)l_select_values[1];
			l_function_code_orig = (PBString)l_select_values[2];
			l_provider_no_orig = (PBString)l_select_values[3];
			l_req_type_orig = (PBString)l_select_values[4];
			l_ref_no_orig = (PBString)l_select_values[5];
			l_priority_code_orig = (PBString)l_select_values[6];
			l_recv_code_orig = (PBString)l_select_values[7];
			l_issue_desc_orig = (PBString)l_select_values[8];
			l_awaiting_cust_orig = (PBString)l_select_values[9];
            l_name_id_orig = (PBLong)l_select_values[10];
			l_address_id_orig = (PBLong)l_select_values[11];
            l_location_id_orig = (PBLong)l_select_values[12];
            l_facility_id_orig = (PBLong)l_select_values[13];
            l_notify_cust_orig = (PBString)l_select_values[14];
			l_pref_title_orig = (PBString)l_select_values[15];
			l_given_names_orig = (PBString)l_select_values[16];
			l_surname_orig = (PBString)l_select_values[17];
			l_telephone_orig = (PBString)l_select_values[18];
			l_workphone_orig = (PBString)l_select_values[19];
			l_email_orig = (PBString)l_select_values[20];
			l_company_name_orig = (PBString)l_select_values[21];
			l_initials_orig = (PBString)l_select_values[22];
			l_mobile_no_orig = (PBString)l_select_values[23];
			l_house_number_orig = (PBString)l_select_values[24];
			l_house_suffix_orig = (PBString)l_select_values[25];
			l_street_name_orig = (PBString)l_select_values[26];
			l_street_type_orig = (PBString)l_select_values[27];
			l_locality_orig = (PBString)l_select_values[28];
			l_loc_house_number_orig = (PBString)l_select_values[29];
			l_loc_house_suffix_orig = (PBString)l_select_values[30];
			l_loc_street_name_orig = (PBString)l_select_values[31];
			l_loc_street_type_orig = (PBString)l_select_values[32];
			l_loc_locality_orig = (PBString)l_select_values[33];
			// SQLCode 0 means a row was fetched. Any other code, whether not found or an error,
			// goes to the else branch, which returns -1 with a not-found message.
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)) {
				IPBValue[] l_param_values = new IPBValue[] {
                        l_name_type,
                        l_address_type,
                        l_loc_type};
				PBSQL.Select (
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    new DBStatement (
                        new DBStatement (
                            new string[] {
                                "select wb_ntype,wb_atype,wb_ltype     from sr_parameters "}, 
                            null), 
                        new DBOutputVarInfo [] {new DBOutputVarInfo(false),
                         new DBOutputVarInfo(false),
                         new DBOutputVarInfo(false)}), 
                    null, 
                    l_param_values, 
                    new PBDataType[] {
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
				l_name_type = (PBString)l_param_values[0];
				l_address_type = (PBString)l_param_values[1];
				l_loc_type = (PBString)l_param_values[2];
				// The helper's setup runs before any of its of_new_name or of_new_address calls
				// below. Its returned object is cloned into l_db_result.
				l_db_result = PBSystemFunctions.PBClone (l_web_input.of_setup_prop_trans ());
				// Stored values get the same null defaults as the incoming ones, so a stored null
				// and an incoming empty string compare equal.
				if ((bool) (PBSystemFunctions.IsNull (l_service_code_orig))) {
					l_service_code_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_request_code_orig))) {
					l_request_code_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_function_code_orig))) {
					l_function_code_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_provider_no_orig))) {
					l_provider_no_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_req_type_orig))) {
					l_req_type_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_priority_code_orig))) {
					l_priority_code_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_recv_code_orig))) {
					l_recv_code_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_issue_desc_orig))) {
					l_issue_desc_orig = "";
                }
				if ((bool) (PBSystemFunctions.IsNull (l_ref_no_orig))) {
					l_ref_no_orig = "";
                }
				// Example: a stored waiting_cust of null and an incoming "" both become "N", so
				// this field raises no change.
				if ((bool) (PBSystemFunctions.IsNull (l_awaiting_cust_orig) | l_awaiting_cust_orig == "")) {
					l_awaiting_cust_orig = "N";
                }
                // A stored null id becomes 0. A stored null and an incoming 0 therefore match and
                // do not force an update.
                if ((bool) (PBSystemFunctions.IsNull (l_name_id_orig))) {
					l_name_id_orig = 0;
                }
				if ((bool) (PBSystemFunctions.IsNull (l_address_id_orig))) {
					l_address_id_orig = 0;
                }
				if ((bool) (PBSystemFunctions.IsNull (l_location_id_orig))) {
					l_location_id_orig = 0;
                }
				if ((bool) (PBSystemFunctions.IsNull (l_facility_id_orig))) {
					l_facility_id_orig = 0;
                }
				if ((bool) (PBSystemFunctions.IsNull (l_notify_cust_orig) | l_notify_cust_orig == "")) {
					l_notify_cust_orig = "N";
                }
				// A new name is considered only when no name id was supplied. PowerBuilder arrays
				// are 1-based, so an UpperBound above zero means at least one entry, and only the
				// first entry is read.
				if ((bool) (l_name_id == 0)) {
					if ((bool) (PBSystemFunctions.UpperBound (a_param.customer_det) > 0)) {
						l_surname = ((c__customer_name_details)(a_param.customer_det[1])).surname;
						l_given_names = ((c__customer_name_details)(a_param.customer_det[1])).given_names;
						l_initials = ((c__customer_name_details)(a_param.customer_det[1])).initials;
						l_pref_title = ((c__customer_name_details)(a_param.customer_det[1])).pref_title;
						l_telephone = ((c__customer_name_details)(a_param.customer_det[1])).telephone;
						l_workphone = ((c__customer_name_details)(a_param.customer_det[1])).work_phone;
						l_mobile_no = ((c__customer_name_details)(a_param.customer_det[1])).mobile_no;
						l_email = ((c__customer_name_details)(a_param.customer_det[1])).email_address;
						l_company_name = ((c__customer_name_details)(a_param.customer_det[1])).company_name;
						l_name_ctr = ((c__customer_name_details)(a_param.customer_det[1])).name_ctr;
						// Null name fields become empty strings before the emptiness test and
						// before they are passed to the helper, and name_ctr defaults to 0.
						if ((bool) (PBSystemFunctions.IsNull (l_surname))) {
							l_surname = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_given_names))) {
							l_given_names = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_initials))) {
							l_initials = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_pref_title))) {
							l_pref_title = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_telephone))) {
							l_telephone = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_mobile_no))) {
							l_mobile_no = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_workphone))) {
							l_workphone = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_email))) {
							l_email = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_company_name))) {
							l_company_name = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_name_ctr))) {
							l_name_ctr = 0;
                        }
                        // of_new_name is called only if at least one of surname, given names,
                        // telephone, work phone, email or company is non-empty. Initials, title
                        // and mobile alone do not count. Example: with only a mobile number
                        // supplied there is no call, and l_name_id stays 0 for the id comparison.
                        if ((bool) (!(l_surname == "" & l_given_names == "" & l_telephone == "" & l_workphone == "" & l_email == "" & l_company_name == ""))) {
							// The returned value replaces l_name_id. It then takes part in the id
							// comparison and is returned as name_id on the result.
							l_name_id = l_web_input.of_new_name (l_name_id, l_surname, l_given_names, l_initials, l_pref_title, l_telephone, l_workphone, l_mobile_no, new PBString (""), l_email, l_company_name, l_name_ctr, new PBString (""), user_id);
                        }
					}
				}
				// The address follows the same pattern. It is built only when no address id was
				// supplied and at least one address entry exists, and only the first entry is
				// used.
				if ((bool) (l_address_id == 0)) {
					if ((bool) (PBSystemFunctions.UpperBound (a_param.address_det) > 0)) {
						l_house_number = ((c__address_details)(a_param.address_det[1])).house_number;
						l_house_suffix = ((c__address_details)(a_param.address_det[1])).house_suffix;
						l_street_name = ((c__address_details)(a_param.address_det[1])).street_name;
						l_street_type = ((c__address_details)(a_param.address_det[1])).street_type;
						l_locality = ((c__address_details)(a_param.address_det[1])).locality;
						l_postcode = ((c__address_details)(a_param.address_det[1])).postcode;
						l_property_no = ((c__address_details)(a_param.address_det[1])).property_no;
						l_address_ctr = ((c__address_details)(a_param.address_det[1])).address_ctr;
						// Null address parts become empty strings and address_ctr defaults to 0
						// before the emptiness test.
						if ((bool) (PBSystemFunctions.IsNull (l_house_number))) {
							l_house_number = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_house_suffix))) {
							l_house_suffix = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_street_name))) {
							l_street_name = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_street_type))) {
							l_street_type = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_locality))) {
							l_locality = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_postcode))) {
							l_postcode = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_address_ctr))) {
							l_address_ctr = 0;
                        }
                        // The emptiness test covers house number, suffix, street name, street type
                        // and locality. Postcode and property number are passed on, but they
                        // cannot trigger a call on their own.
                        if ((bool) (!(l_house_number == "" & l_house_suffix == "" & l_street_name == "" & l_street_type == "" & l_locality == ""))) {
							// The returned id replaces l_address_id and is then compared with the
							// stored address id.
							l_address_id = l_web_input.of_new_address (l_address_id, 0, l_house_number, l_house_suffix, l_street_name, l_street_type, l_locality, l_postcode, l_property_no, new PBString (""), new PBString (""), new PBString (""), l_address_ctr, user_id);
                        }
					}
				}
				// The location is built from the same first address_det entry as the address. When
				// both ids are zero, both of_new_address calls receive identical values, and each
				// returned id is stored separately.
				if ((bool) (l_location_id == 0)) {
					if ((bool) (PBSystemFunctions.UpperBound (a_param.address_det) > 0)) {
						l_loc_house_number = ((c__address_details)(a_param.address_det[1])).house_number;
						l_loc_house_suffix = ((c__address_details)(a_param.address_det[1])).house_suffix;
						l_loc_street_name = ((c__address_details)(a_param.address_det[1])).street_name;
						l_loc_street_type = ((c__address_details)(a_param.address_det[1])).street_type;
						l_loc_locality = ((c__address_details)(a_param.address_det[1])).locality;
						l_loc_postcode = ((c__address_details)(a_param.address_det[1])).postcode;
						l_loc_property_no = ((c__address_details)(a_param.address_det[1])).property_no;
						l_location_ctr = ((c__address_details)(a_param.address_det[1])).address_ctr;
						// The location copies get their own null defaults, matching the address
						// block above.
						if ((bool) (PBSystemFunctions.IsNull (l_loc_house_number))) {
							l_loc_house_number = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_loc_house_suffix))) {
							l_loc_house_suffix = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_loc_street_name))) {
							l_loc_street_name = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_loc_street_type))) {
							l_loc_street_type = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_loc_locality))) {
							l_loc_locality = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_loc_postcode))) {
							l_loc_postcode = "";
                        }
						if ((bool) (PBSystemFunctions.IsNull (l_location_ctr))) {
							l_location_ctr = 0;
                        }
						if ((bool) (!(l_loc_house_number == "" & l_loc_house_suffix == "" & l_loc_street_name == "" & l_loc_street_type == "" & l_loc_locality == ""))) {
							l_location_id = l_web_input.of_new_address (l_location_id, 0, l_loc_house_number, l_loc_house_suffix, l_loc_street_name, l_loc_street_type, l_loc_locality, l_loc_postcode, l_loc_property_no, new PBString (""), new PBString (""), new PBString (""), l_location_ctr, user_id);
                        }
					}
				}
				// Each text pair is compared ignoring case. A difference sets the flag, while a
				// match copies the stored value over the incoming one, so stored casing is kept.
				// Example: stored "ABC" and incoming "abc" match, so l_service_code becomes "ABC"
				// and this field flags nothing.
				l_catchall_update = new PBBoolean (false);
				if ((bool) (PBSystemFunctions.Upper (l_service_code_orig) != PBSystemFunctions.Upper (l_service_code))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_service_code = l_service_code_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_request_code_orig) != PBSystemFunctions.Upper (l_request_code))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_request_code = l_request_code_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_function_code_orig) != PBSystemFunctions.Upper (l_function_code))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_function_code = l_function_code_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_provider_no_orig) != PBSystemFunctions.Upper (l_provider_no))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_provider_no = l_provider_no_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_req_type_orig) != PBSystemFunctions.Upper (l_req_type))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_req_type = l_req_type_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_priority_code_orig) != PBSystemFunctions.Upper (l_priority_code))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_priority_code = l_priority_code_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_recv_code_orig) != PBSystemFunctions.Upper (l_recv_code))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_recv_code = l_recv_code_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_issue_desc_orig) != PBSystemFunctions.Upper (l_issue_desc))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_issue_desc = l_issue_desc_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_awaiting_cust_orig) != PBSystemFunctions.Upper (l_awaiting_cust))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_awaiting_cust = l_awaiting_cust_orig;
                }
                if ((bool) (PBSystemFunctions.Upper (l_notify_cust_orig) != PBSystemFunctions.Upper (l_notify_cust))) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_notify_cust = l_notify_cust_orig;
                }
                // The four ids are compared numerically. Example: a stored name_id of 5 with an
                // incoming 0 and no usable name details leaves l_name_id at 0; 5 != 0 flags the
                // update, and name_id 0 is written.
                if ((bool) (l_name_id_orig != l_name_id)) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_name_id = l_name_id_orig;
                }
                if ((bool) (l_address_id_orig != l_address_id)) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_address_id = l_address_id_orig;
                }
                if ((bool) (l_location_id_orig != l_location_id)) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_location_id = l_location_id_orig;
                }
                // The facility id has no detail lookup, so it counts as changed only when the
                // incoming facility_id differs from the stored one.
                if ((bool) (l_facility_id_orig != l_facility_id)) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_facility_id = l_facility_id_orig;
                }
                // ref_no is compared without Upper, so a change of letter case alone counts as a
                // difference here, unlike the other text fields.
                if ((bool) (l_ref_no_orig != l_ref_no)) {
					l_catchall_update = new PBBoolean (true);
				} else {
					l_ref_no = l_ref_no_orig;
                }
                // The string form of request_id is the record_key for pb_audit lookups and
                // entries; for request_id 42 it is "42".
                l_req_id = PBSystemFunctions.String (request_id);
				if ((bool) (l_catchall_update == true)) {
					// AutoCommit is turned off so the update is held in a transaction, which is
					// committed or rolled back explicitly below depending on SQLCode.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean (false);
					// All fifteen allocation fields are written in one statement, unchanged ones
					// included. The name and address text columns read earlier are not written by
					// this statement.
					PBSQL.Update (
                        Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                        new DBStatement (
                            new string[] {
                                "update sr_web_input    set service_code = ",
                                ",   request_code = ",
								",   function_code = ",
                                ",   provider_no = ",
                                ",   req_type = ",
								",   priority_code = ",
                                ",   received_code = ",
								",   desc_issue = ",
                                ",   waiting_cust = ",
								",   notify_cust_ind = ",
                                ",   name_id = ",
								",   address_id = ",
                                ",   location_id = ",
								",   facility_id = ",
                                ",   ref_no = ",
								"    where request_id = ",
                                " "}, 
                            new IPBValue[] {
                                l_service_code,
                                l_request_code,
								l_function_code,
                                l_provider_no,
                                l_req_type,
								l_priority_code,
                                l_recv_code,
								l_issue_desc,
                                l_awaiting_cust,
								l_notify_cust,
                                l_name_id,
								l_address_id,
                                l_location_id,
								l_facility_id,
                                l_ref_no,
								request_id}), 
                        new IPBValue[] {
                            l_service_code,
                            l_request_code,
							l_function_code,
                            l_provider_no,
                            l_req_type,
							l_priority_code,
                            l_recv_code,
							l_issue_desc,
                            l_awaiting_cust,
							l_notify_cust,
                            l_name_id,
							l_address_id,
                            l_location_id,
							l_facility_id,
                            l_ref_no,
							request_id}, 
                        c__traveller.GetCurrentApplication().sqlca);
					// Follow-up auditing happens only after a successful commit. When the update
					// fails, none of the audit calls run.
					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)) {
						PBSQL.Commit (
                            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                            c__traveller.GetCurrentApplication().sqlca);
						// Matching values were replaced by stored ones above, so this test is true
						// only when the description really differed, ignoring case.
						if ((bool) (PBSystemFunctions.Upper (l_issue_desc_orig) != PBSystemFunctions.Upper (l_issue_desc))) {
							IPBValue[] l_count_values = new IPBValue[] {
                                l_count};
							// Counts the existing modification audit rows for this request's
							// description, matched by the string form of request_id.
							PBSQL.Select (
                                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                new DBStatement (
                                    new DBStatement (
                                        new string[] {
                                            "select count (*)    from pb_audit    where upper (entity)= 'REQUEST'    and upper (sub_entity)= 'ALLOCATION'    and upper (change_field)= 'REQ. DESC'    and operation = 'M'    and record_key = ",
                                            " "}, 
                                        new IPBValue[] {
                                            l_req_id}), 
                                    new DBOutputVarInfo [] {new DBOutputVarInfo(false)}), 
                                new IPBValue[] {
                                    l_req_id}, 
                                l_count_values, 
                                new PBDataType[] {
                                    PBDataType.Int}, 
                                c__traveller.GetCurrentApplication().sqlca);
							l_count = (PBInt)l_count_values[0];
							// l_issue_desc_orig was already defaulted to "" above, so an empty
							// stored description takes the "No description supplied" branch.
							if ((bool) (!(PBSystemFunctions.IsNull (l_issue_desc_orig) | l_issue_desc_orig == ""))) {
								l_audit_text = "Original Req. Desc: " + l_issue_desc_orig;
							} else {
								l_audit_text = "Original Req. Desc: No description supplied";
                            }
							// With no existing audit row, a new entry records the original
							// description text and the new description. With exactly one row, that
							// row's new_data is overwritten with the latest description. With two
							// or more rows, nothing is written.
							if ((bool) (l_count == 0)) {
								c__f_rs_write_audit_entry.f_rs_write_audit_entry (ref user_id, new PBString ("REQUEST"), new PBString ("ALLOCATION"), new PBString ("REQ. DESC"), new PBString ("M"), l_req_id, l_audit_text, l_issue_desc);
							} else {
								if ((bool) (l_count == 1)) {
									// The audit row update gets its own commit or rollback,
									// separate from the sr_web_input update that was already
									// committed.
									c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean (false);
									PBSQL.Update (
                                        Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                        new DBStatement (
                                            new string[] {
                                                "update pb_audit    set new_data = ",
                                                "    where upper (entity)= 'REQUEST'    and upper (sub_entity)= 'ALLOCATION'    and upper (change_field)= 'REQ. DESC'    and operation = 'M'    and record_key = ",
                                                " "}, 
                                            new IPBValue[] {
                                                l_issue_desc,
                                                l_req_id}), 
                                        new IPBValue[] {
                                            l_issue_desc,
                                            l_req_id}, 
                                        c__traveller.GetCurrentApplication().sqlca);
									if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)) {
										PBSQL.Commit (
                                            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                            c__traveller.GetCurrentApplication().sqlca);
									} else {
										PBSQL.Rollback (
                                            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                                            c__traveller.GetCurrentApplication().sqlca);
									}
								}
							}
						}
						// Name, address and location audits run only when the matching id changed,
						// and they receive the values read from sr_web_input before the update.
						if ((bool) (l_name_id_orig != l_name_id)) {
							l_web_input.of_audit_name_changes (request_id, l_surname_orig, l_given_names_orig, l_pref_title_orig, l_telephone_orig, l_workphone_orig, l_mobile_no_orig, l_email_orig, l_company_name_orig, user_id);
						}
						if ((bool) (l_address_id_orig != l_address_id)) {
							// The same helper method handles both address and location, told apart
							// by the "ADDRESS" or "LOCATION" label.
							l_web_input.of_audit_address_changes (request_id, new PBString ("ADDRESS"), l_house_number_orig, l_house_suffix_orig, l_street_name_orig, l_street_type_orig, l_locality_orig, new PBString (""), user_id);
						}
						if ((bool) (l_location_id_orig != l_location_id)) {
							l_web_input.of_audit_address_changes (request_id, new PBString ("LOCATION"), l_loc_house_number_orig, l_loc_house_suffix_orig, l_loc_street_name_orig, l_loc_street_type_orig, l_loc_locality_orig, new PBString (""), user_id);
						}
					} else {
						// The error text is captured before the rollback. The rollback itself
						// updates sqlca and would replace the message from the failed update.
						l_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback (
                            Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                            c__traveller.GetCurrentApplication().sqlca);
						// The -1 status and the message go to the caller, but execution continues
						// to the UDF step and the name_id assignment below.
						l_result_obj.ws_status = -1;
						l_result_obj.ws_message = "Error - Updating allocation details. SQL Error: " + l_sql_error;
					}
				}
				// UDF details go to the helper whenever the row was found, whether the main update
				// ran, was skipped or failed. The bounded array is first converted to an unbounded
				// array of c__udf_details.
				l_web_input.of_update_udfs_c__udf_details (request_id, a_param.udf_dets.ToUnbounded (typeof (c__udf_details)), user_id);
			} else {
				l_result_obj.ws_status = -1;
				l_result_obj.ws_message = "Error - Request allocation cannot be found";
			}
			// name_id is set on both the found and the not-found path. On the not-found path it is
			// the incoming id after null defaulting.
			l_result_obj.name_id = l_name_id;
			// Pos returns 0 when the text is absent, so PBSQL.Stop is called on sqlca only when
			// the login message contains "database". No later step changes l_error_text.
			l_pos_end = PBSystemFunctions.Pos (l_error_text, "database");
			if ((bool) (l_pos_end != 0)) {
				PBSQL.Stop (
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The same object is returned on every path. On the validated path its status and message
		// are assigned only where an error occurs.
		return l_result_obj;
	}
#endregion Functions
}
