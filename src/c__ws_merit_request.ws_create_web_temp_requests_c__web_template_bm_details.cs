/*
 * Checks the caller's login, looks up the given request category, and reads name, description and
 * location text from a list of name/value bookmark entries. It then creates a new request in one
 * of two ways. If the category's bypass flag is "Y", it builds a c__request_input and passes it to
 * c__oblelix.createrequest. Otherwise it inserts a row into sr_web_input itself, and may also add
 * an sr_timer_tasks row. All queries share the application's sqlca transaction, and SQLCode is
 * read right after the statement it belongs to, so statements must keep their order. Error text is
 * collected along the way; any non-empty error text overrides the result with status -1 before the
 * c__ws_result is returned.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{

	[PBFunctionAttribute("ws_create_web_temp_requests", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_create_web_temp_requests_c__web_template_bm_details(PBString user_id, PBString password, PBString category_id, [PBArrayAttribute(typeof(c__web_template_bm_details))] PBUnboundedArray web_temp_bm_inp)
	{
		// These type codes fill the per-column type arrays passed to each PBSQL.Select, one entry
		// per selected column.
		const PBDataType PB_STRING_TYPE = PBDataType.String;
		const PBDataType PB_LONG_TYPE = PBDataType.Long;

		// ldt_time is later set to today at midnight and ldt_today to today at the current time;
		// both are written into sr_web_input and sr_timer_tasks.
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		PBDateTime ldt_today = PBDateTime.DefaultValue;
		PBBoolean lb_validate = PBBoolean.DefaultValue;
		c__login_result lstr_v_r;
		// The result, notification, request-input and response structures are created up front, so
		// every path fills an existing instance rather than a null one.
		lstr_v_r = (c__login_result)this.CreateInstance(typeof(c__login_result));
		c__ws_result lstr_ws_result;
		lstr_ws_result = (c__ws_result)this.CreateInstance(typeof(c__ws_result));
		c__st_rs_gen_notify_ret lstr_message;
		lstr_message = (c__st_rs_gen_notify_ret)this.CreateInstance(typeof(c__st_rs_gen_notify_ret));
		c__request_input lstr_request;
		lstr_request = (c__request_input)this.CreateInstance(typeof(c__request_input));
		c__request_creation lstr_response;
		lstr_response = (c__request_creation)this.CreateInstance(typeof(c__request_creation));
		// Stays null unless the bypass branch runs, which creates it just before createrequest is
		// called.
		c__oblelix lnv_request = null;
		PBLong ll_ws_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_size = PBLong.DefaultValue;
		PBLong ll_new_request_id = PBLong.DefaultValue;
		// Holds the count of matching rows in sr_priority_codes; zero selects the fallback
		// priority "M".
		PBLong ll_priority_count = PBLong.DefaultValue;
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_category = PBString.DefaultValue;
		PBString ls_error_message = PBString.DefaultValue;
		PBString ls_category_id = PBString.DefaultValue;
		PBString ls_category_txt = PBString.DefaultValue;
		PBString ls_service_type = PBString.DefaultValue;
		PBString ls_request_type = PBString.DefaultValue;
		PBString ls_function_type = PBString.DefaultValue;
		PBString ls_active_ind = PBString.DefaultValue;
		PBString ls_category_ack_text = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_field_desc = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;
		PBString ls_loc_desc = PBString.DefaultValue;
		PBString ls_desc_issue = PBString.DefaultValue;
		PBString ls_how_received = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_locn_x_coord = PBString.DefaultValue;
		PBString ls_locn_y_coord = PBString.DefaultValue;
		PBString ls_address_type_code = PBString.DefaultValue;
		PBString ls_notify_off_code = PBString.DefaultValue;
		PBString ls_email_offr_ind = PBString.DefaultValue;
		PBString ls_notify_on_submit_ind = PBString.DefaultValue;
		PBString ls_address_type_code1 = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_house_number3 = PBString.DefaultValue;
		PBString ls_house_suffix3 = PBString.DefaultValue;
		PBString ls_street_name3 = PBString.DefaultValue;
		PBString ls_street_type3 = PBString.DefaultValue;
		PBString ls_locality3 = PBString.DefaultValue;
		PBString ls_postcode3 = PBString.DefaultValue;
		PBString ls_bypass_alloc = PBString.DefaultValue;
		PBString ls_override_ind = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_pref_title = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_company = PBString.DefaultValue;
		PBString ls_address_fncts = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_acknowledge_text = PBString.DefaultValue;
		PBString ls_nearest_addr = PBString.DefaultValue;
		PBString ls_show_due_date = PBString.DefaultValue;
		// Every later step depends on the validated flag, status and message read from this login
		// check.
		lstr_v_r = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validate = lstr_v_r.validated;
		ll_ws_status = lstr_v_r.ws_status;
		ls_ws_message = lstr_v_r.ws_message;
		// On a failed login the login's status and message are returned unchanged, and no category
		// or request work is attempted.
		if ((bool)(lb_validate == new PBBoolean(false)))
		{
			lstr_ws_result.ws_status = ll_ws_status;
			lstr_ws_result.ws_message = ls_ws_message;
		}
		else
		{
			// This is a provisional message; it is replaced by the new request number on success,
			// or by the collected error text.
			lstr_ws_result.ws_message = new PBString("SUCCESS");
			ls_error_message = new PBString("");
			ls_category_id = category_id;
			// PBSQL.Select writes each selected column into the matching slot of this array. The
			// locals are copied back from the slots afterwards, so slot order must match the
			// column order in the select.
			IPBValue[] refArgArray=new IPBValue[11];
			refArgArray[0]=ls_service_type;
			refArgArray[1]=ls_request_type;
			refArgArray[2]=ls_function_type;
			refArgArray[3]=ls_active_ind;
			refArgArray[4]=ls_category_ack_text;
			refArgArray[5]=ls_responsible_code;
			refArgArray[6]=ls_email_offr_ind;
			refArgArray[7]=ls_notify_off_code;
			refArgArray[8]=ls_notify_on_submit_ind;
			refArgArray[9]=ls_category_txt;
			refArgArray[10]=ls_bypass_alloc;
			// The literal pieces surround the single bound value, category_id, which is placed
			// between them as the WHERE value.
			DBStatement stmt0 = new DBStatement(new String[] {
				"select service_code,request_code,function_code,active_ind,acknowledge_text,officer_code,   email_offr_ind,notify_off_code,notify_on_submit_ind,category_txt,bypass_alloc" +
				"     from sr_look_category    where category_id = " ,
				" "
			}, new IPBValue[] { ls_category_id });
			// There is one DBOutputVarInfo per selected column, eleven here, matching the eleven
			// slots and type codes.
			DBStatement pbstmt0 = new DBStatement(stmt0, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt0, new IPBValue[] { ls_category_id }, refArgArray, 
							  		new PBDataType[] {PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
			ls_service_type = (PBString)refArgArray[0];
			ls_request_type = (PBString)refArgArray[1];
			ls_function_type = (PBString)refArgArray[2];
			ls_active_ind = (PBString)refArgArray[3];
			ls_category_ack_text = (PBString)refArgArray[4];
			ls_responsible_code = (PBString)refArgArray[5];
			ls_email_offr_ind = (PBString)refArgArray[6];
			ls_notify_off_code = (PBString)refArgArray[7];
			ls_notify_on_submit_ind = (PBString)refArgArray[8];
			ls_category_txt = (PBString)refArgArray[9];
			ls_bypass_alloc = (PBString)refArgArray[10];
			// Any non-zero SQLCode, including the not-found case where no category row matches,
			// stops processing with an invalid-category message.
			if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
			{
				ls_error_message = new PBString("Create failed: Invalid Category provided");
			}
			else
			{
				// This lookup replaces the officer_code read from the category with the
				// responsible code of the calling user; UPPER on both sides makes the user_id
				// match case-insensitive.
				IPBValue[] refArgArray1=new IPBValue[1];
				refArgArray1[0]=ls_responsible_code;
				DBStatement stmt1 = new DBStatement(new String[] {
					"select responsible_code     from sr_responsible    where upper (user_id)= upper (" ,
					")"
				}, new IPBValue[] { user_id });
				DBStatement pbstmt1 = new DBStatement(stmt1, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt1, new IPBValue[] { user_id }, refArgArray1, 
								  		new PBDataType[] {PB_STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
				ls_responsible_code = (PBString)refArgArray1[0];
				// An empty bookmark array has an upper bound of 0, so it skips request creation
				// and falls through to the "bookmarks hasn't been provided" error.
				if ((bool)((PBSystemFunctions.UpperBound(web_temp_bm_inp) > 0)))
				{
					// PowerBuilder arrays are 1-based, so the loop visits indexes 1 through
					// UpperBound inclusive.
					for (ll_size = (PBLong)1; (bool)(ll_size <= PBSystemFunctions.UpperBound(web_temp_bm_inp)); ll_size += (PBLong)1)
					{
						ls_field_desc = ((c__web_template_bm_details)((PBArray)web_temp_bm_inp)[ll_size]).field_desc;
						// Field names are upper-cased before matching, so "surname" and "SURNAME"
						// both match. Unknown names are ignored, and for a repeated name the last
						// entry wins: entries ("Surname","A") then ("SURNAME","B") leave
						// ls_surname as "B".
						switch (PBSystemFunctions.Upper(ls_field_desc).ToString())
						{
							case "SURNAME":
								ls_surname = ((c__web_template_bm_details)((PBArray)web_temp_bm_inp)[ll_size]).field_data;
								break;
							case "GIVEN_NAME":
								ls_given_names = ((c__web_template_bm_details)((PBArray)web_temp_bm_inp)[ll_size]).field_data;
								break;
							case "LOC_ADDRESS":
								ls_loc_desc = ((c__web_template_bm_details)((PBArray)web_temp_bm_inp)[ll_size]).field_data;
								break;
							case "REQ_DESCRIPTION":
								ls_desc_issue = ((c__web_template_bm_details)((PBArray)web_temp_bm_inp)[ll_size]).field_data;
								break;
						}
					}
					// The request number is taken before either creation path runs, so the number
					// is consumed even when a later insert or createrequest fails.
					ll_new_request_id = c__f_rs_set_next_no.f_rs_set_next_no();
					IPBValue[] refArgArray2=new IPBValue[2];
					refArgArray2[0]=ls_acknowledge_text;
					refArgArray2[1]=ls_show_due_date;
					// The acknowledgement text and due-date flag are looked up by the category's
					// service, request and function codes.
					DBStatement stmt2 = new DBStatement(new String[] {
						"select web_text,show_due_date     from sr_web_details    WHERE service_code = " ,
						"    AND request_code = " ,
						"    AND function_code = " ,
						" "
					}, new IPBValue[] { ls_service_type, ls_request_type, ls_function_type });
					DBStatement pbstmt2 = new DBStatement(stmt2, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt2, new IPBValue[] { ls_service_type, ls_request_type, ls_function_type }, refArgArray2, 
									  		new PBDataType[] {PB_STRING_TYPE, PB_STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
					ls_acknowledge_text = (PBString)refArgArray2[0];
					ls_show_due_date = (PBString)refArgArray2[1];
					// When no web-details row matches, the global sr_parameters row supplies the
					// text and due-date flag. That same row also supplies the name type and both
					// address type codes, which otherwise keep their initial values.
					if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						IPBValue[] refArgArray3=new IPBValue[5];
						refArgArray3[0]=ls_acknowledge_text;
						refArgArray3[1]=ls_show_due_date;
						refArgArray3[2]=ls_name_type;
						refArgArray3[3]=ls_address_type_code;
						refArgArray3[4]=ls_address_type_code1;
						DBStatement stmt3 = new DBStatement(new String[] {
							"select web_text,web_show_due_date,wb_ntype,wb_atype,wb_ltype     from sr_parameters "
						}, null);
						DBStatement pbstmt3 = new DBStatement(stmt3, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt3, null, refArgArray3, 
										  		new PBDataType[] {PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
						ls_acknowledge_text = (PBString)refArgArray3[0];
						ls_show_due_date = (PBString)refArgArray3[1];
						ls_name_type = (PBString)refArgArray3[2];
						ls_address_type_code = (PBString)refArgArray3[3];
						ls_address_type_code1 = (PBString)refArgArray3[4];
					}
					// If no receipt channel is set, "WEB" is used.
					if ((bool)(PBSystemFunctions.IsNull(ls_how_received) | ls_how_received == ""))
					{
						ls_how_received = new PBString("WEB");
					}
					// Each text is cut to a fixed length before use. For example, a 60-character
					// surname keeps its first 50 characters, and a description is capped at 2000.
					ls_surname = PBSystemFunctions.Left(ls_surname, 50);
					ls_given_names = PBSystemFunctions.Left(ls_given_names, 35);
					ls_email_address = PBSystemFunctions.Left(ls_email_address, 100);
					ls_desc_issue = PBSystemFunctions.Left(ls_desc_issue, 2000);
					ls_loc_desc = PBSystemFunctions.Left(ls_loc_desc, 1000);
					// If this runs at 14:30, ldt_time holds today 00:00:00 and ldt_today holds
					// today 14:30, giving separate date and time values for the insert.
					ldt_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Time(new PBString("00:00:00")));
					ldt_today = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
					// Only the exact value "Y" takes the createrequest path; any other value,
					// including null or "N", takes the direct sr_web_input insert below.
					if ((bool)(ls_bypass_alloc == "Y"))
					{
						// Without a function code, the override flag, priority and count-only flag
						// are read at service/request level. The defaults set just before the
						// select are what remain if no row matches.
						if ((bool)(PBSystemFunctions.IsNull(ls_function_type) | ls_function_type == ""))
						{
							ls_override_ind = new PBString("N");
							ls_priority_code = new PBString("");
							IPBValue[] refArgArray4=new IPBValue[3];
							refArgArray4[0]=ls_override_ind;
							refArgArray4[1]=ls_priority_code;
							refArgArray4[2]=ls_count_only;
							DBStatement stmt4 = new DBStatement(new String[] {
								"select oride_ind,priority_code,count_only     from sr_request_fncts    where service_code = " ,
								"    and request_code = " ,
								" "
							}, new IPBValue[] { ls_service_type, ls_request_type });
							DBStatement pbstmt4 = new DBStatement(stmt4, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt4, new IPBValue[] { ls_service_type, ls_request_type }, refArgArray4, 
											  		new PBDataType[] {PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
							ls_override_ind = (PBString)refArgArray4[0];
							ls_priority_code = (PBString)refArgArray4[1];
							ls_count_only = (PBString)refArgArray4[2];
						}
						else
						{
							// With a function code, the exact service/request/function row is read
							// first.
							IPBValue[] refArgArray5=new IPBValue[3];
							refArgArray5[0]=ls_override_ind;
							refArgArray5[1]=ls_priority_code;
							refArgArray5[2]=ls_count_only;
							DBStatement stmt5 = new DBStatement(new String[] {
								"select oride_ind,priority_code,count_only     from sr_request_fncts    where service_code = " ,
								"    and request_code = " ,
								"    and function_code = " ,
								" "
							}, new IPBValue[] { ls_service_type, ls_request_type, ls_function_type });
							DBStatement pbstmt5 = new DBStatement(stmt5, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt5, new IPBValue[] { ls_service_type, ls_request_type, ls_function_type }, refArgArray5, 
											  		new PBDataType[] {PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
							ls_override_ind = (PBString)refArgArray5[0];
							ls_priority_code = (PBString)refArgArray5[1];
							ls_count_only = (PBString)refArgArray5[2];
							// If the function-level row says "N" (no override), the
							// service/request-level row is read again and replaces all three
							// values.
							if ((bool)(ls_override_ind == "N"))
							{
								IPBValue[] refArgArray6=new IPBValue[3];
								refArgArray6[0]=ls_override_ind;
								refArgArray6[1]=ls_priority_code;
								refArgArray6[2]=ls_count_only;
								DBStatement stmt6 = new DBStatement(new String[] {
									"select oride_ind,priority_code,count_only     from sr_request_fncts    where service_code = " ,
									"    and request_code = " ,
									" "
								}, new IPBValue[] { ls_service_type, ls_request_type });
								DBStatement pbstmt6 = new DBStatement(stmt6, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt6, new IPBValue[] { ls_service_type, ls_request_type }, refArgArray6, 
												  		new PBDataType[] {PB_STRING_TYPE, PB_STRING_TYPE, PB_STRING_TYPE}, c__traveller.GetCurrentApplication().sqlca);
								ls_override_ind = (PBString)refArgArray6[0];
								ls_priority_code = (PBString)refArgArray6[1];
								ls_count_only = (PBString)refArgArray6[2];
							}
						}
						// The count-only flag is normalized: null, empty and "S" all become "N",
						// and any other value passes through unchanged.
						if ((bool)(PBSystemFunctions.IsNull(ls_count_only) | ls_count_only == ""))
						{
							ls_count_only = new PBString("N");
						}
						else
						{
							if ((bool)(ls_count_only == "S"))
							{
								ls_count_only = new PBString("N");
							}
						}
						// Counting rows checks that the chosen priority code exists in
						// sr_priority_codes.
						IPBValue[] refArgArray7=new IPBValue[1];
						refArgArray7[0]=ll_priority_count;
						DBStatement stmt7 = new DBStatement(new String[] {
							"select count (priority_code)    from sr_priority_codes    where priority_code = " ,
							" "
						}, new IPBValue[] { ls_priority_code });
						DBStatement pbstmt7 = new DBStatement(stmt7, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbstmt7, new IPBValue[] { ls_priority_code }, refArgArray7, 
										  		new PBDataType[] {PB_LONG_TYPE}, c__traveller.GetCurrentApplication().sqlca);
						ll_priority_count = (PBLong)refArgArray7[0];
						// An unknown or empty priority code gives a count of 0 and is replaced by
						// "M"; for example, priority "" becomes "M".
						if ((bool)(ll_priority_count == 0))
						{
							ls_priority_code = new PBString("M");
						}
						// The request input carries the new number, the category codes and the
						// settings resolved above. The assignments that follow fill the first
						// customer-name entry, two address entries (index 1 and index 2) and one
						// request-point entry by extending each array to those indexes.
						lstr_request.request_id = ll_new_request_id;
						lstr_request.service_type = ls_service_type;
						lstr_request.request_type = ls_request_type;
						lstr_request.function_type = ls_function_type;
						lstr_request.issue_type = new PBString("GENERAL");
						lstr_request.count_only = ls_count_only;
						lstr_request.centre = new PBString("WEB");
						lstr_request.priority = ls_priority_code;
						lstr_request.input_by = ls_responsible_code;
						lstr_request.how_received = ls_how_received;
						lstr_request.request_description = ls_desc_issue;
						lstr_request.notify_customer = new PBString("N");
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).surname = ls_surname;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).given_names = ls_given_names;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).initials = PBSystemFunctions.Left(ls_given_names, 1);
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).pref_title = ls_pref_title;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).telephone = ls_telephone;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).work_phone = ls_work_phone;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).mobile_no = ls_mobile_no;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).email_address = ls_email_address;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).company_name = ls_company;
						((c__customer_name_details)((PBArray)lstr_request.customer_name_det)[lstr_request.customer_name_det.Extend(1)]).name_type = ls_name_type;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).house_number = ls_house_number3;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).house_suffix = ls_house_suffix3;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).street_name = ls_street_name3;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).street_type = ls_street_type3;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).locality = ls_locality3;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).postcode = ls_postcode3;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).address_type_code = ls_address_type_code;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(1)]).address_desc = ls_address_fncts;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).house_number = ls_house_number;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).house_suffix = ls_house_suffix;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).street_name = ls_street_name;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).street_type = ls_street_type;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).locality = ls_locality;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).postcode = ls_postcode;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).address_desc = ls_loc_desc;
						((c__address_details)((PBArray)lstr_request.address_det)[lstr_request.address_det.Extend(2)]).address_type_code = ls_address_type_code1;
						((c__request_point_details)((PBArray)lstr_request.req_points)[lstr_request.req_points.Extend(1)]).nearest_addr = new PBString("");
						// createrequest receives the fully populated input, and its ws_status
						// decides the outcome.
						lnv_request = (c__oblelix)this.CreateInstance(typeof(c__oblelix));
						lstr_response = PBSystemFunctions.PBClone(lnv_request.createrequest(lstr_request));
						ll_ws_status = lstr_response.ws_status;
						// Any negative status from createrequest is reported as -1 with a fixed
						// message text.
						if ((bool)(ll_ws_status < 0))
						{
							lstr_ws_result.ws_status = (PBLong)(-1);
							lstr_ws_result.ws_message = new PBString("Error - lst_web_ret.ws_message");
						}
						else
						{
							// The submit notification is sent only after createrequest has
							// reported a non-negative status.
							if ((bool)(ls_notify_on_submit_ind == "Y"))
							{
								lstr_message.s_req_id = ll_new_request_id;
								lstr_message.s_email_addr = ls_email_address;
								lstr_message.s_category = ls_category;
								lstr_message.s_event_officer = ls_responsible_code;
								lstr_message.s_event = new PBString("I");
								c__f_rs_gen_notify.f_rs_gen_notify(lstr_message);
							}
							// On success the message carries the request number as text; for
							// example, request 1234 returns "1234" with status 0.
							lstr_ws_result.ws_status = (PBLong)0;
							lstr_ws_result.ws_message = PBSystemFunctions.String(ll_new_request_id);
						}
					}
					else
					{
						// Turning AutoCommit off makes the insert part of an explicit transaction,
						// which is then committed or rolled back according to SQLCode.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						// The 34 bound values fill the gaps between the literal pieces in order.
						// The literals supply the fixed columns, such as 'M', 'W', 'WEB',
						// 'Unallocated', zero ids and 'N' flags, so adding a column means changing
						// both the text pieces and the value list in step.
						DBStatement stmt8 = new DBStatement(new String[] {
							"insert INTO sr_web_input (request_id,inp_date,inp_time,pref_title,given_names,surname,   house_no,house_no_suffix,street_name,type_name,locality_name,postcode,   telephone,work_phone,e_mail,location_ind,desc_issue,   house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb,   loc_no_desc,company,initals,mobile_no,addr_desc,priority_code,ref_no,   req_instr,req_type,provider_no,data_source,received_code,received_by,centre_code,fax_no,   responsible_code,status_txt,category_txt,cust_x_coord,cust_y_coord,locn_x_coord,locn_y_coord,name_id,address_id,location_id,   service_code,request_code,function_code,email_resp_ind,email_actn_ind,locn_nearest_addr)   VALUES (" ,
							"," ,
							"," ,
							"," ,
							"," ,
							"," ,
							",   " ,
							"," ,
							"," ,
							"," ,
							"," ,
							"," ,
							",   " ,
							"," ,
							"," ,
							",'',"  ,
							",   " ,
							"," ,
							"," ,
							"," ,
							"," ,
							",   " ,
							"," ,
							"," ,
							"," ,
							",'','M','',   '','','','W'," ,
							",'','WEB','',   " ,
							",'Unallocated'," ,
							",'','',"  ,
							"," ,
							",0,0,0,   " ,
							"," ,
							"," ,
							",'N','N'," ,
							")"
						}, new IPBValue[] { ll_new_request_id, ldt_time, ldt_today, ls_pref_title, ls_given_names, ls_surname, ls_house_number3, ls_house_suffix3, ls_street_name3, ls_street_type3, ls_locality3, ls_postcode3, ls_telephone, ls_work_phone, ls_email_address, ls_desc_issue, ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_loc_desc, ls_company, ls_initials, ls_mobile_no, ls_how_received, ls_responsible_code, ls_category_txt, ls_locn_x_coord, ls_locn_y_coord, ls_service_type, ls_request_type, ls_function_type, ls_nearest_addr });
						// The value array passed here must be identical in order to the one given
						// to the statement above.
						PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt8, new IPBValue[] { ll_new_request_id, ldt_time, ldt_today, ls_pref_title, ls_given_names, ls_surname, ls_house_number3, ls_house_suffix3, ls_street_name3, ls_street_type3, ls_locality3, ls_postcode3, ls_telephone, ls_work_phone, ls_email_address, ls_desc_issue, ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_loc_desc, ls_company, ls_initials, ls_mobile_no, ls_how_received, ls_responsible_code, ls_category_txt, ls_locn_x_coord, ls_locn_y_coord, ls_service_type, ls_request_type, ls_function_type, ls_nearest_addr }, c__traveller.GetCurrentApplication().sqlca);
						// The web-input row is committed before any timer task is written, so a
						// later timer failure cannot undo it.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
						{
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							lstr_ws_result.ws_message = PBSystemFunctions.String(ll_new_request_id);
							// The timer task runs in its own transaction. If that insert fails,
							// only the timer row is rolled back, and the request number is still
							// returned as success.
							if ((bool)(ls_email_offr_ind == "Y"))
							{
								c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
								DBStatement stmt9 = new DBStatement(new String[] {
									"insert into sr_timer_tasks (timer_date,timer_time,request_id,action_id,process_type,course_code)   values (" ,
									"," ,
									"," ,
									",0,'1'," ,
									")"
								}, new IPBValue[] { ldt_time, ldt_today, ll_new_request_id, ls_notify_off_code });
								PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt9, new IPBValue[] { ldt_time, ldt_today, ll_new_request_id, ls_notify_off_code }, c__traveller.GetCurrentApplication().sqlca);
								if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
								{
									PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
								else
								{
									PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
							}
							// This path passes category_txt as the category and sets no event
							// code, unlike the bypass path's notification.
							if ((bool)(ls_notify_on_submit_ind == "Y"))
							{
								lstr_message.s_req_id = ll_new_request_id;
								lstr_message.s_email_addr = ls_email_address;
								lstr_message.s_category = ls_category_txt;
								lstr_message.s_event_officer = ls_responsible_code;
								c__f_rs_gen_notify.f_rs_gen_notify(lstr_message);
							}
						}
						else
						{
							// Because the error text starts empty, the result reads as two blank
							// lines, then "Request Allocation failed, reason: " and the database
							// error text. The rollback discards the failed insert, and the text
							// later forces status -1.
							ls_error_message += new PBString("\r\n\r\nRequest Allocation failed, reason: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
				else
				{
					// This message is reached when the bookmark array has no entries.
					ls_error_message = new PBString("Error: Web template bookmarks hasn't been provided");
				}
			}
			// Any collected error text replaces the "SUCCESS" or request-number message. ws_status
			// is set to -1.
			if ((bool)(ls_error_message != new PBString("")))
			{
				// The error check runs for both creation paths and for the category failure, so
				// error text always wins over an earlier success message.
				lstr_ws_result.ws_status = (PBLong)(-1);
				lstr_ws_result.ws_message = ls_error_message;
			}
		}
		// Pos returns 0 when the text is absent and is case-sensitive. Only the message taken from
		// the login check is examined, and when it contains "database", PBSQL.Stop is called on
		// the shared transaction before returning.
		ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
		if ((bool)(ll_pos != 0))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The caller receives the status and message, where the message holds either the request
		// number or the error text.
		return lstr_ws_result;
	}
}
