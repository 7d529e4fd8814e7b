/*
 * Builds a SOAP request describing one service request, posts it to the web server named in the
 * settings file, and stores the reply's task id, status, assignment and times against the
 * request's action. Control runs through a single public function: it reads the request row, looks
 * up descriptions, addresses and the customer name, escapes and joins them into XML, sends it, and
 * parses the reply with plain substring searches. Every database call goes through the two private
 * helpers, and all of them share the application's one sqlca transaction. That transaction's
 * SQLCode is read right after the calls that need it, so no other statement may be placed between
 * a call and its check. The function returns nothing: failures show up only as message boxes, as
 * rollbacks, or as silently doing nothing.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_create_wms_workorder", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_create_wms_workorder : PBFunction_Object
{
	/// <summary>
	/// Uses a_req_id to pick the request and a_act_id only to pick the sr_wor_batch row that is
	/// updated at the end. a_mode chooses which SOAP operation is sent. The result is entirely in
	/// side effects: a web service call, two committed or rolled-back updates, and message boxes.
	/// </summary>
	[PBFunctionAttribute("f_rs_create_wms_workorder", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static void f_rs_create_wms_workorder (PBLong a_req_id, PBLong a_act_id, PBString a_mode)
	{
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong ll_req_id = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_location_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_pos2 = PBLong.DefaultValue;
		PBLong ll_task_id = PBLong.DefaultValue;
		PBLong ll_status_id = PBLong.DefaultValue;
		PBLong ll_rel_no = PBLong.DefaultValue;
		PBLong ll_length = PBLong.DefaultValue;
		PBLong ll_start_pos = PBLong.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_query_receipt = PBString.DefaultValue;
		PBString ls_url = PBString.DefaultValue;
		PBString ls_lastname = PBString.DefaultValue;
		PBString ls_firstname = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_work = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_priority_desc = PBString.DefaultValue;
		PBString ls_service_desc = PBString.DefaultValue;
		PBString ls_request_desc = PBString.DefaultValue;
		PBString ls_function_desc = PBString.DefaultValue;
		PBString ls_status_desc = PBString.DefaultValue;
		PBString ls_address = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_company = PBString.DefaultValue;
		PBString ls_udf_desc = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_rtn = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_task_id = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_assignment = PBString.DefaultValue;
		PBString ls_response = PBString.DefaultValue;
		PBString ls_req_id = PBString.DefaultValue;
		PBString ls_act_id = PBString.DefaultValue;
		PBString ls_task_date = PBString.DefaultValue;
		PBString ls_task_time = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_centre_code = PBString.DefaultValue;
		PBString ls_received_code = PBString.DefaultValue;
		PBString ls_inst = PBString.DefaultValue;
		PBString ls_state2 = PBString.DefaultValue;
		PBString ls_state1 = PBString.DefaultValue;
		PBString ls_postcode_digit = PBString.DefaultValue;
		PBString ls_gen_udf = PBString.DefaultValue;
		PBString ls_req_udf = PBString.DefaultValue;
		PBString ls_method = PBString.DefaultValue;
		PBDateTime ldt_request_date = PBDateTime.DefaultValue;
		PBDateTime ldt_request_time = PBDateTime.DefaultValue;
		PBDateTime ldt_inspectionStarted = PBDateTime.DefaultValue;
		PBDateTime ldt_expectedResponse = PBDateTime.DefaultValue;
		PBDateTime ldt_status_time = PBDateTime.DefaultValue;
		// ls_address_struct describes the job location and ls_address_struct1 describes the
		// customer's own address. Each has s_address_id set just before f_rs_get_addr_info is
		// passed the structure by reference, and its fields are read from that same structure
		// afterwards.
		c__st_rs_other_addr ls_address_struct1 = (c__st_rs_other_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_other_addr));
		c__st_rs_other_addr ls_address_struct = (c__st_rs_other_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_other_addr));
		// Carries the settings for the HTTP call; it is filled in only once a web server URL is
		// known.
		c__st_rs_web_service lstr_ws = (c__st_rs_web_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));

		ll_req_id = a_req_id;
		ll_act_id = a_act_id;
		// The string forms are what the final select and both updates on sr_wor_batch bind, and
		// ls_req_id also appears in the error messages.
		ls_req_id = PBSystemFunctions.String(ll_req_id);
		ls_act_id = PBSystemFunctions.String(ll_act_id);
		// Only the exact value "CREATE" selects createRequest; any other mode value takes the
		// update branch. The chosen name becomes both the opening and the closing element of the
		// SOAP body.
		if (a_mode == new PBString("CREATE"))
		{
			ls_method = new PBString("createRequest");
		}
		else
		{
			ls_method = new PBString("updateRequest");
		}
		// Slot order must match the selected column order and the type list passed with it. Slot
		// 12 receives the converted time that is later sent as requestDate.
		IPBValue[] lv_request = new IPBValue[]{ldt_request_date,ldt_request_time,ls_service_code,ls_request_code,ls_function_code,ls_status_code,ll_address_id,ll_location_id,ll_name_id,ls_centre_code,ls_received_code,ls_priority_code,ldt_status_time};
		// The last column moves request_time from the database server's local clock to UTC by
		// adding the gap in seconds between GETDATE and GETUTCDATE. For a server ten hours ahead
		// of UTC the gap is -36000, so 09:30 local becomes 23:30 on the previous day. This matches
		// the Z suffix written into requestDate.
		of_select(new string[]{"select request_date,request_time,service_code,request_code,function_code, " +
			"status_code,address_id,location_id,name_id,centre_code,received_code,priority_code," +
			"DATEADD (second,DATEDIFF (second,GETDATE (),GETUTCDATE ())," +
			"request_time)  " +
			"from sr_requests  " +
			"where request_id = ",
			" "},new IPBValue[]{ll_req_id},lv_request,new PBDataType[]{PBDataType.DateTime,PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.DateTime});
		// The selected values are taken from the array by position, so each index here must match
		// the column order of the select above.
		ldt_request_date = (PBDateTime)lv_request[0];
		ldt_request_time = (PBDateTime)lv_request[1];
		ls_service_code = (PBString)lv_request[2];
		ls_request_code = (PBString)lv_request[3];
		ls_function_code = (PBString)lv_request[4];
		ls_status_code = (PBString)lv_request[5];
		ll_address_id = (PBLong)lv_request[6];
		ll_location_id = (PBLong)lv_request[7];
		ll_name_id = (PBLong)lv_request[8];
		ls_centre_code = (PBString)lv_request[9];
		ls_received_code = (PBString)lv_request[10];
		ls_priority_code = (PBString)lv_request[11];
		ldt_status_time = (PBDateTime)lv_request[12];
		// Any non-zero code stops all further work with no message. In PowerBuilder this covers
		// both 100 (no row for this request id) and -1 (a database error), so nothing is sent and
		// nothing is updated.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
		{
		}
		else
		{
			// Turning null into an empty string makes the test before the function lookup a plain
			// string comparison. It also keeps a null out of later string work.
			if (PBSystemFunctions.IsNull(ls_function_code))
			{
				ls_function_code = new PBString("");
			}
			// "&" must be escaped first; escaping it later would turn the "&" of "&lt;" and the
			// other entities into "&amp;lt;". The same order applies to every escaped field below.
			ls_query_receipt = c__f_global_replace.f_global_replace(c__f_rs_get_detail_text.f_rs_get_detail_text(ll_req_id),new PBString("&"),new PBString("&amp;"));
			ls_query_receipt = c__f_global_replace.f_global_replace(ls_query_receipt,new PBString("<"),new PBString("&lt;"));
			ls_query_receipt = c__f_global_replace.f_global_replace(ls_query_receipt,new PBString(">"),new PBString("&gt;"));
			ls_query_receipt = c__f_global_replace.f_global_replace(ls_query_receipt,new PBString("'"),new PBString("&apos;"));
			ls_query_receipt = c__f_global_replace.f_global_replace(ls_query_receipt,new PBString("\""),new PBString("&quot;"));
			// The instruction text goes through the same five-step escape chain as the
			// description, so the result can be placed inside an XML element as it is.
			ls_inst = c__f_global_replace.f_global_replace(c__f_rs_get_inst_text.f_rs_get_inst_text(ll_req_id),new PBString("&"),new PBString("&amp;"));
			ls_inst = c__f_global_replace.f_global_replace(ls_inst,new PBString("<"),new PBString("&lt;"));
			ls_inst = c__f_global_replace.f_global_replace(ls_inst,new PBString(">"),new PBString("&gt;"));
			ls_inst = c__f_global_replace.f_global_replace(ls_inst,new PBString("'"),new PBString("&apos;"));
			ls_inst = c__f_global_replace.f_global_replace(ls_inst,new PBString("\""),new PBString("&quot;"));
			// Each description lookup below replaces a null result with an empty string. In
			// PowerBuilder, joining any null string yields null, so a single missing description
			// would otherwise turn the whole XML body null.
			IPBValue[] lv_service = new IPBValue[]{ls_service_desc};
			of_select(new string[]{"select service_name " +
				"from sr_service_types " +
				"where service_code = ",
				" "},new IPBValue[]{ls_service_code},lv_service,new PBDataType[]{PBDataType.String});
			ls_service_desc = (PBString)lv_service[0];
			if (PBSystemFunctions.IsNull(ls_service_desc))
			{
				ls_service_desc = new PBString("");
			}
			IPBValue[] lv_request_type = new IPBValue[]{ls_request_desc};
			// Request names are keyed by the pair of service code and request code, not by request
			// code alone.
			of_select(new string[]{"select request_name " +
				"from sr_request_types " +
				"where service_code = ",
				" and " +
				"request_code = ",
				" "},new IPBValue[]{ls_service_code,ls_request_code},lv_request_type,new PBDataType[]{PBDataType.String});
			ls_request_desc = (PBString)lv_request_type[0];
			if (PBSystemFunctions.IsNull(ls_request_desc))
			{
				ls_request_desc = new PBString("");
			}
			// The function description is looked up only when a function code exists; otherwise
			// ls_function_desc keeps its initial value. ls_oride_ind is read here but is not used
			// later in this function.
			if (ls_function_code != new PBString(""))
			{
				IPBValue[] lv_function = new IPBValue[]{ls_function_desc,ls_oride_ind};
				of_select(new string[]{"select function_name,oride_ind " +
					"from sr_request_fncts " +
					"where service_code = ",
					" and " +
					"request_code = ",
					" and " +
					"function_code = ",
					" "},new IPBValue[]{ls_service_code,ls_request_code,ls_function_code},lv_function,new PBDataType[]{PBDataType.String,PBDataType.String});
				ls_function_desc = (PBString)lv_function[0];
				ls_oride_ind = (PBString)lv_function[1];
				if (PBSystemFunctions.IsNull(ls_function_desc))
				{
					ls_function_desc = new PBString("");
				}
			}
			IPBValue[] lv_status = new IPBValue[]{ls_status_desc};
			of_select(new string[]{"select status_name " +
				"from sr_status_types " +
				"where status_code = ",
				" "},new IPBValue[]{ls_status_code},lv_status,new PBDataType[]{PBDataType.String});
			ls_status_desc = (PBString)lv_status[0];
			if (PBSystemFunctions.IsNull(ls_status_desc))
			{
				ls_status_desc = new PBString("");
			}
			IPBValue[] lv_priority = new IPBValue[]{ls_priority_desc};
			of_select(new string[]{"select priority_name " +
				"from sr_priority_codes " +
				"where priority_code = ",
				" "},new IPBValue[]{ls_priority_code},lv_priority,new PBDataType[]{PBDataType.String});
			ls_priority_desc = (PBString)lv_priority[0];
			if (PBSystemFunctions.IsNull(ls_priority_desc))
			{
				ls_priority_desc = new PBString("");
			}
			// The returned text is placed into additionalDetails without going through the escape
			// chain used for the other free-text fields.
			ls_req_udf = c__f_rs_get_req_udf.f_rs_get_req_udf(ll_req_id);
			// The | operator evaluates both tests. When the location id is null or 0, the
			// request's address id is used instead, so the location and customer blocks of the XML
			// then describe the same address.
			if (PBSystemFunctions.IsNull(ll_location_id)|ll_location_id == new PBInt(0))
			{
				ll_location_id = ll_address_id;
			}
			ls_address_struct.s_address_id = ll_location_id;
			c__f_rs_get_addr_info.f_rs_get_addr_info(ref ls_address_struct);
			// This formatted address text becomes EnquiryLocation and is built from the location
			// id, which may have fallen back to the address id.
			ls_address = c__f_global_replace.f_global_replace(c__f_rs_get_address.f_rs_get_address(ll_location_id),new PBString("&"),new PBString("&amp;"));
			ls_address = c__f_global_replace.f_global_replace(ls_address,new PBString("<"),new PBString("&lt;"));
			ls_address = c__f_global_replace.f_global_replace(ls_address,new PBString(">"),new PBString("&gt;"));
			ls_address = c__f_global_replace.f_global_replace(ls_address,new PBString("'"),new PBString("&apos;"));
			ls_address = c__f_global_replace.f_global_replace(ls_address,new PBString("\""),new PBString("&quot;"));
			// The state is derived from the first postcode character, and then the three range
			// checks below override it. For example, "4000" starts with 4 and gives QLD, while
			// "2905" first gives NSW and is then changed to ACT by the 2900 to 2919 range check.
			if (ls_address_struct.s_postcode != new PBString(""))
			{
				ls_postcode_digit = new PBString("");
				ls_postcode_digit = PBSystemFunctions.Mid(ls_address_struct.s_postcode,new PBInt(1),new PBInt(1));
				PBBoolean boolOr8 = ls_postcode_digit == new PBString("1");
				if (!(bool)boolOr8) boolOr8 = ls_postcode_digit == new PBString("2");
				if (boolOr8)
				{
					ls_state1 = new PBString("NSW");
				}
				else
				{
					PBBoolean boolOr10 = ls_postcode_digit == new PBString("3");
					if (!(bool)boolOr10) boolOr10 = ls_postcode_digit == new PBString("8");
					if (boolOr10)
					{
						ls_state1 = new PBString("VIC");
					}
					else
					{
						PBBoolean boolOr12 = ls_postcode_digit == new PBString("4");
						if (!(bool)boolOr12) boolOr12 = ls_postcode_digit == new PBString("9");
						if (boolOr12)
						{
							ls_state1 = new PBString("QLD");
						}
						else
						{
							if (ls_postcode_digit == new PBString("5"))
							{
								ls_state1 = new PBString("SA");
							}
							else
							{
								if (ls_postcode_digit == new PBString("6"))
								{
									ls_state1 = new PBString("WA");
								}
								else
								{
									if (ls_postcode_digit == new PBString("7"))
									{
										ls_state1 = new PBString("TAS");
									}
								}
							}
						}
					}
				}
				// Postcodes beginning with 0 get no state from the first-digit mapping, and only
				// these ranges assign one. "0820" converts to 820 and gives NT, and "0200"
				// converts to 200 and gives ACT. Any other leading-0 postcode leaves ls_state1
				// unchanged.
				if (ls_postcode_digit == new PBString("0") & PBSystemFunctions.Long(ls_address_struct.s_postcode) >= new PBInt(200) & PBSystemFunctions.Long(ls_address_struct.s_postcode) <= new PBInt(299))
				{
					ls_state1 = new PBString("ACT");
				}
				else
				{
					if (ls_postcode_digit == new PBString("0") & PBSystemFunctions.Long(ls_address_struct.s_postcode) >= new PBInt(800) & PBSystemFunctions.Long(ls_address_struct.s_postcode) <= new PBInt(999))
					{
						ls_state1 = new PBString("NT");
					}
					else
					{
						// This check overrides the NSW result for the two digit-2 ranges. "2612"
						// gives ACT, while "2620" stays NSW.
						if (ls_postcode_digit == new PBString("2") & ( PBSystemFunctions.Long(ls_address_struct.s_postcode) >= new PBInt(2600) & PBSystemFunctions.Long(ls_address_struct.s_postcode) <= new PBInt(2619) | PBSystemFunctions.Long(ls_address_struct.s_postcode) >= new PBInt(2900) & PBSystemFunctions.Long(ls_address_struct.s_postcode) <= new PBInt(2919) ))
						{
							ls_state1 = new PBString("ACT");
						}
					}
				}
			}
			// The customer block always uses the request's own address id, whatever the location
			// fallback above chose.
			ls_address_struct1.s_address_id = ll_address_id;
			c__f_rs_get_addr_info.f_rs_get_addr_info(ref ls_address_struct1);
			// These guards replace null customer-address fields with empty strings before the
			// fields are joined into the XML, where a null would null the whole string.
			if (PBSystemFunctions.IsNull(ls_address_struct1.s_house_no_suffix))
			{
				ls_address_struct1.s_house_no_suffix = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_address_struct1.s_street_code))
			{
				ls_address_struct1.s_street_code = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_address_struct1.s_type_code))
			{
				ls_address_struct1.s_type_code = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_address_struct1.s_locality_code))
			{
				ls_address_struct1.s_locality_code = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_address_struct1.s_property_no))
			{
				ls_address_struct1.s_property_no = new PBString("");
			}
			// The "N" argument together with the name id selects the extra user-defined detail for
			// the customer. The text is escaped with the same chain as the other free-text fields
			// before it becomes customerAdditionalDetails.
			ls_gen_udf = c__f_global_replace.f_global_replace(c__f_rs_get_gen_udf.f_rs_get_gen_udf(new PBString("N"),ll_name_id),new PBString("&"),new PBString("&amp;"));
			ls_gen_udf = c__f_global_replace.f_global_replace(ls_gen_udf,new PBString("<"),new PBString("&lt;"));
			ls_gen_udf = c__f_global_replace.f_global_replace(ls_gen_udf,new PBString(">"),new PBString("&gt;"));
			ls_gen_udf = c__f_global_replace.f_global_replace(ls_gen_udf,new PBString("'"),new PBString("&apos;"));
			ls_gen_udf = c__f_global_replace.f_global_replace(ls_gen_udf,new PBString("\""),new PBString("&quot;"));
			// Same postcode-to-state derivation as for the location, but the result goes to
			// ls_state2. ls_postcode_digit is reset first because it still holds the location's
			// digit.
			if (ls_address_struct1.s_postcode != new PBString(""))
			{
				ls_postcode_digit = new PBString("");
				ls_postcode_digit = PBSystemFunctions.Mid(ls_address_struct1.s_postcode,new PBInt(1),new PBInt(1));
				PBBoolean boolOr21 = ls_postcode_digit == new PBString("1");
				if (!(bool)boolOr21) boolOr21 = ls_postcode_digit == new PBString("2");
				if (boolOr21)
				{
					ls_state2 = new PBString("NSW");
				}
				else
				{
					PBBoolean boolOr23 = ls_postcode_digit == new PBString("3");
					if (!(bool)boolOr23) boolOr23 = ls_postcode_digit == new PBString("8");
					if (boolOr23)
					{
						ls_state2 = new PBString("VIC");
					}
					else
					{
						PBBoolean boolOr25 = ls_postcode_digit == new PBString("4");
						if (!(bool)boolOr25) boolOr25 = ls_postcode_digit == new PBString("9");
						if (boolOr25)
						{
							ls_state2 = new PBString("QLD");
						}
						else
						{
							if (ls_postcode_digit == new PBString("5"))
							{
								ls_state2 = new PBString("SA");
							}
							else
							{
								if (ls_postcode_digit == new PBString("6"))
								{
									ls_state2 = new PBString("WA");
								}
								else
								{
									if (ls_postcode_digit == new PBString("7"))
									{
										ls_state2 = new PBString("TAS");
									}
								}
							}
						}
					}
				}
				if (ls_postcode_digit == new PBString("0") & PBSystemFunctions.Long(ls_address_struct1.s_postcode) >= new PBInt(200) & PBSystemFunctions.Long(ls_address_struct1.s_postcode) <= new PBInt(299))
				{
					ls_state2 = new PBString("ACT");
				}
				else
				{
					if (ls_postcode_digit == new PBString("0") & PBSystemFunctions.Long(ls_address_struct1.s_postcode) >= new PBInt(800) & PBSystemFunctions.Long(ls_address_struct1.s_postcode) <= new PBInt(999))
					{
						ls_state2 = new PBString("NT");
					}
					else
					{
						if (ls_postcode_digit == new PBString("2") & ( PBSystemFunctions.Long(ls_address_struct1.s_postcode) >= new PBInt(2600) & PBSystemFunctions.Long(ls_address_struct1.s_postcode) <= new PBInt(2619) | PBSystemFunctions.Long(ls_address_struct1.s_postcode) >= new PBInt(2900) & PBSystemFunctions.Long(ls_address_struct1.s_postcode) <= new PBInt(2919) ))
						{
							ls_state2 = new PBString("ACT");
						}
					}
				}
			}
			// The join returns a row only when this name is linked to this request in
			// sr_req_names. The fax_no column fills ls_work, which is then sent as
			// customerPhoneWork.
			IPBValue[] lv_name = new IPBValue[]{ls_lastname,ls_firstname,ls_title,ls_phone,ls_mobile,ls_work,ls_email,ls_name_type,ls_company};
			of_select(new string[]{"select n.surname,n.given_names,n.pref_title,n.telephone,n.mobile_no,n.fax_no,n.email_address,rn.name_type,n.company_name " +
				"from sr_new_name n,sr_req_names rn " +
				"WHERE n.name_id = ",
				" and " +
				"n.name_id = rn.name_id and " +
				"rn.request_id = ",
				" "},new IPBValue[]{ll_name_id,ll_req_id},lv_name,new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String});
			ls_lastname = (PBString)lv_name[0];
			ls_firstname = (PBString)lv_name[1];
			ls_title = (PBString)lv_name[2];
			ls_phone = (PBString)lv_name[3];
			ls_mobile = (PBString)lv_name[4];
			ls_work = (PBString)lv_name[5];
			ls_email = (PBString)lv_name[6];
			ls_name_type = (PBString)lv_name[7];
			ls_company = (PBString)lv_name[8];
			// Each field is defaulted to an empty string, so a missing name row or a null column
			// produces an empty element instead of a null XML string.
			if (PBSystemFunctions.IsNull(ls_lastname))
			{
				ls_lastname = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_firstname))
			{
				ls_firstname = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_title))
			{
				ls_title = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_phone))
			{
				ls_phone = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_mobile))
			{
				ls_mobile = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_work))
			{
				ls_work = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_email))
			{
				ls_email = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_name_type))
			{
				ls_name_type = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_company))
			{
				ls_company = new PBString("");
			}
			// The surname and given names go through the replace chain, with & escaped first.
			// Email, customer type and company name are escaped instead by of_xml_escape_text
			// where they are written.
			ls_lastname = c__f_global_replace.f_global_replace(ls_lastname,new PBString("&"),new PBString("&amp;"));
			ls_lastname = c__f_global_replace.f_global_replace(ls_lastname,new PBString("<"),new PBString("&lt;"));
			ls_lastname = c__f_global_replace.f_global_replace(ls_lastname,new PBString(">"),new PBString("&gt;"));
			ls_lastname = c__f_global_replace.f_global_replace(ls_lastname,new PBString("'"),new PBString("&apos;"));
			ls_lastname = c__f_global_replace.f_global_replace(ls_lastname,new PBString("\""),new PBString("&quot;"));
			ls_firstname = c__f_global_replace.f_global_replace(ls_firstname,new PBString("&"),new PBString("&amp;"));
			ls_firstname = c__f_global_replace.f_global_replace(ls_firstname,new PBString("<"),new PBString("&lt;"));
			ls_firstname = c__f_global_replace.f_global_replace(ls_firstname,new PBString(">"),new PBString("&gt;"));
			ls_firstname = c__f_global_replace.f_global_replace(ls_firstname,new PBString("'"),new PBString("&apos;"));
			ls_firstname = c__f_global_replace.f_global_replace(ls_firstname,new PBString("\""),new PBString("&quot;"));
			ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " + "xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>");
			// The operation element's name comes from ls_method and is closed with the same
			// variable, so the opening and closing tags always match.
			ls_xml = ls_xml + new PBString("<") + ls_method + new PBString(" xmlns=\"http://services.fieldtec.com/\">");
			ls_xml += ls_udf_desc;
			// xmlns="" takes RequestBean and all of its children out of the operation's default
			// namespace, so they are sent in no namespace.
			ls_xml += new PBString("<RequestBean xmlns=\"\">");
			ls_xml = ls_xml + new PBString("<meritRequestID>") + PBSystemFunctions.String(ll_req_id) + new PBString("</meritRequestID>");
			// In this PowerBuilder format, mm after hh means minutes and "T" is written as a
			// literal, so 23:30:05 comes out as "…T23:30:05" followed by the fixed ".000Z".
			ls_xml = ls_xml + new PBString("<requestDate>") + PBSystemFunctions.String(ldt_status_time,new PBString("yyyy-mm-dd\"T\"hh:mm:ss")) + new PBString(".000Z</requestDate>");
			ls_xml = ls_xml + new PBString("<service>") + c__nvo_ishare.of_xml_escape_text(ls_service_desc) + new PBString("</service>");
			ls_xml = ls_xml + new PBString("<request>") + c__nvo_ishare.of_xml_escape_text(ls_request_desc) + new PBString("</request>");
			ls_xml = ls_xml + new PBString("<function>") + c__nvo_ishare.of_xml_escape_text(ls_function_desc) + new PBString("</function>");
			ls_xml = ls_xml + new PBString("<description>") + ls_query_receipt + new PBString("</description>");
			ls_xml = ls_xml + new PBString("<additionalDetails>") + ls_req_udf + new PBString("</additionalDetails>");
			ls_xml = ls_xml + new PBString("<instructions>") + ls_inst + new PBString("</instructions>");
			ls_xml = ls_xml + new PBString("<priority>") + ls_priority_desc + new PBString("</priority>");
			ls_xml = ls_xml + new PBString("<status>") + ls_status_desc + new PBString("</status>");
			ls_xml = ls_xml + new PBString("<EnquiryLocation>") + ls_address + new PBString("</EnquiryLocation>");
			ls_xml = ls_xml + new PBString("<locationAddressUnitNo>") + ls_address_struct.s_house_no_suffix + new PBString("</locationAddressUnitNo>");
			ls_xml = ls_xml + new PBString("<locationAddressStreetNo>") + ls_address_struct.s_house_number + new PBString("</locationAddressStreetNo>");
			// The street is the street code plus a space plus the type code, then trimmed. An
			// empty type code therefore gives "MAIN" rather than "MAIN " for a street code of
			// "MAIN".
			ls_xml = ls_xml + new PBString("<locationAddressStreet>") + c__nvo_ishare.of_xml_escape_text(PBSystemFunctions.Trim(ls_address_struct.s_street_code + new PBString(" ") + ls_address_struct.s_type_code)) + new PBString("</locationAddressStreet>");
			ls_xml = ls_xml + new PBString("<locationAddressSuburb>") + c__nvo_ishare.of_xml_escape_text(ls_address_struct.s_locality_code) + new PBString("</locationAddressSuburb>");
			ls_xml = ls_xml + new PBString("<locationAddressState>") + ls_state1 + new PBString("</locationAddressState>");
			ls_xml = ls_xml + new PBString("<locationAddressPostcode>") + ls_address_struct.s_postcode + new PBString("</locationAddressPostcode>");
			ls_xml = ls_xml + new PBString("<locationAddressLocationDescription>") + c__nvo_ishare.of_xml_escape_text(ls_address_struct.s_addr_description) + new PBString("</locationAddressLocationDescription>");
			ls_xml = ls_xml + new PBString("<customerAddressUnitNo>") + ls_address_struct1.s_house_no_suffix + new PBString("</customerAddressUnitNo>");
			ls_xml = ls_xml + new PBString("<customerAddressStreetNo>") + ls_address_struct1.s_house_number + new PBString("</customerAddressStreetNo>");
			ls_xml = ls_xml + new PBString("<customerAddressStreet>") + c__nvo_ishare.of_xml_escape_text(PBSystemFunctions.Trim(ls_address_struct1.s_street_code + new PBString(" ") + ls_address_struct1.s_type_code)) + new PBString("</customerAddressStreet>");
			ls_xml = ls_xml + new PBString("<customerAddressSuburb>") + c__nvo_ishare.of_xml_escape_text(ls_address_struct1.s_locality_code) + new PBString("</customerAddressSuburb>");
			ls_xml = ls_xml + new PBString("<customerAddressState>") + ls_state2 + new PBString("</customerAddressState>");
			ls_xml = ls_xml + new PBString("<customerAddressPostcode>") + ls_address_struct1.s_postcode + new PBString("</customerAddressPostcode>");
			ls_xml = ls_xml + new PBString("<customerAddressLocationDescription>") + c__nvo_ishare.of_xml_escape_text(ls_address_struct1.s_addr_description) + new PBString("</customerAddressLocationDescription>");
			ls_xml = ls_xml + new PBString("<customerTitle>") + ls_title + new PBString("</customerTitle>");
			ls_xml = ls_xml + new PBString("<customerSurname>") + ls_lastname + new PBString("</customerSurname>");
			ls_xml = ls_xml + new PBString("<customerFirstName>") + ls_firstname + new PBString("</customerFirstName>");
			ls_xml = ls_xml + new PBString("<customerPhone>") + ls_phone + new PBString("</customerPhone>");
			ls_xml = ls_xml + new PBString("<customerPhoneMobile>") + ls_mobile + new PBString("</customerPhoneMobile>");
			ls_xml = ls_xml + new PBString("<customerPhoneWork>") + ls_work + new PBString("</customerPhoneWork>");
			ls_xml = ls_xml + new PBString("<customerEmail>") + c__nvo_ishare.of_xml_escape_text(ls_email) + new PBString("</customerEmail>");
			ls_xml = ls_xml + new PBString("<customerType>") + c__nvo_ishare.of_xml_escape_text(ls_name_type) + new PBString("</customerType>");
			ls_xml = ls_xml + new PBString("<customerCompanyName>") + c__nvo_ishare.of_xml_escape_text(ls_company) + new PBString("</customerCompanyName>");
			ls_xml = ls_xml + new PBString("<customerAdditionalDetails>") + ls_gen_udf + new PBString("</customerAdditionalDetails>");
			ls_xml += new PBString("</RequestBean>");
			ls_xml = ls_xml + new PBString("</") + ls_method + new PBString(">");
			ls_xml += new PBString("</soap:Body>  </soap:Envelope> ");
			// Reads the WebServer key from the Asset section, with an empty default. An empty
			// result means no URL is configured, so nothing is sent and no update happens.
			ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Asset"),new PBString("WebServer"),new PBString(""));
			if (ls_url == new PBString(""))
			{
				Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Web Server not set. Please contact your System Admininstrator"),new PBIconValue(PBIcon.Exclamation));
			}
			else
			{
				// Posts the complete SOAP XML to the configured URL with no extra arguments, using
				// the ASSET call type.
				lstr_ws.a_mode = new PBString("POST");
				lstr_ws.a_url = ls_url;
				lstr_ws.a_arguments = new PBString("");
				lstr_ws.a_xml = ls_xml;
				lstr_ws.a_type = new PBString("ASSET");
				lstr_ws.a_web_service = new PBString("");
				ls_rtn = c__f_rs_web_service_call.f_rs_web_service_call(lstr_ws);
				// Any occurrence of "errorResult" anywhere in the reply is treated as failure. The
				// whole reply is then shown and nothing is written to the database.
				if (PBSystemFunctions.Pos(ls_rtn,new PBString("errorResult"),new PBInt(1)) > new PBInt(0))
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("A problem was encountered calling the WMS web service <") + ls_method + new PBString(">:\r\n\r\n") + ls_rtn,new PBIconValue(PBIcon.Exclamation));
				}
				else
				{
					// The 11 added to the position skips the eleven characters of "<requestID>".
					// If the tag starts at 40, the value starts at 51, and a closing tag at 56
					// gives a length of 5.
					ll_pos = PBSystemFunctions.Pos(ls_rtn,new PBString("<requestID>"),new PBInt(1));
					if (ll_pos > new PBInt(0))
					{
						ll_pos2 = PBSystemFunctions.Pos(ls_rtn,new PBString("</requestID>"),new PBInt(1));
						ll_start_pos = ll_pos + new PBInt(11);
						ll_length = ll_pos2 - ll_start_pos;
						ls_task_id = PBSystemFunctions.Mid(ls_rtn,ll_start_pos,ll_length);
						// A non-numeric id is stored as 0 in wko_id, but the raw text is still
						// what gates the updates and what is written to wko_tid.
						if (PBSystemFunctions.IsNumber(ls_task_id))
						{
							ll_task_id = PBSystemFunctions.Long(ls_task_id);
						}
						else
						{
							ll_task_id = new PBInt(0);
						}
					}
					// 8 is the length of "<status>". The search for the closing tag starts at the
					// opening tag, so an earlier "</status>" cannot be picked up.
					ll_pos = PBSystemFunctions.Pos(ls_rtn,new PBString("<status>"),new PBInt(1));
					// The finalised flag stays N unless the reply's status maps to one of the
					// finalised codes below.
					ls_finalised_ind = new PBString("N");
					if (ll_pos > new PBInt(0))
					{
						ll_pos2 = PBSystemFunctions.Pos(ls_rtn,new PBString("</status>"),ll_pos);
						ll_start_pos = ll_pos + new PBInt(8);
						ll_length = ll_pos2 - ll_start_pos;
						ls_status_desc = PBSystemFunctions.Mid(ls_rtn,ll_start_pos,ll_length);
						// Maps the reply's status text to a local status code through the confirm
						// lookup, where code_type is 1. If no row is found, or the query fails,
						// the code falls back to "2001".
						IPBValue[] lv_confirm = new IPBValue[]{ls_status_code};
						of_select(new string[]{"select merit_code " +
							"from merit_confirm_lookup " +
							"where code_type = 1 and confirm_code = ",
							" "},new IPBValue[]{ls_status_desc},lv_confirm,new PBDataType[]{PBDataType.String});
						ls_status_code = (PBString)lv_confirm[0];
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
						{
							ls_status_code = new PBString("2001");
						}
						// A non-numeric code leaves ll_status_id at its earlier value, which is
						// then written to status_id.
						if (PBSystemFunctions.IsNumber(ls_status_code))
						{
							ll_status_id = PBSystemFunctions.Long(ls_status_code);
						}
						// Codes 2001, 2002, 2003, 2005 and 2006 give N, and codes 2004 and 2007 to
						// 2010 give Y. Any other code keeps the N set before the lookup. The
						// SetNull here is overridden, because ldt_expectedResponse is cleared
						// again and possibly filled from the reply further down.
						PBBoolean boolOr37 = ll_status_id == new PBInt(2001);
						if (!(bool)boolOr37) boolOr37 = ll_status_id == new PBInt(2002);
						if (!(bool)boolOr37) boolOr37 = ll_status_id == new PBInt(2003);
						if (!(bool)boolOr37) boolOr37 = ll_status_id == new PBInt(2005);
						if (!(bool)boolOr37) boolOr37 = ll_status_id == new PBInt(2006);
						if (boolOr37)
						{
							ls_finalised_ind = new PBString("N");
							ldt_expectedResponse.SetNull();
						}
						else
						{
							PBBoolean boolOr39 = ll_status_id == new PBInt(2004);
							if (!(bool)boolOr39) boolOr39 = ll_status_id == new PBInt(2007);
							if (!(bool)boolOr39) boolOr39 = ll_status_id == new PBInt(2008);
							if (!(bool)boolOr39) boolOr39 = ll_status_id == new PBInt(2009);
							if (!(bool)boolOr39) boolOr39 = ll_status_id == new PBInt(2010);
							if (boolOr39)
							{
								ls_finalised_ind = new PBString("Y");
							}
						}
					}
					// 12 is the length of "<assignment>". With no such tag, ls_assignment keeps
					// its initial value, and that value is what goes into wko_user_tid.
					ll_pos = PBSystemFunctions.Pos(ls_rtn,new PBString("<assignment>"),new PBInt(1));
					if (ll_pos > new PBInt(0))
					{
						ll_pos2 = PBSystemFunctions.Pos(ls_rtn,new PBString("</assignment>"),new PBInt(1));
						ll_start_pos = ll_pos + new PBInt(12);
						ll_length = ll_pos2 - ll_start_pos;
						ls_assignment = PBSystemFunctions.Mid(ls_rtn,ll_start_pos,ll_length);
					}
					// The value is cleared before the search so that a missing tag or an empty
					// value stores null in act_start_date.
					ll_pos = PBSystemFunctions.Pos(ls_rtn,new PBString("<inspectionStarted>"),new PBInt(1));
					ldt_inspectionStarted.SetNull();
					if (ll_pos > new PBInt(0))
					{
						ll_pos2 = PBSystemFunctions.Pos(ls_rtn,new PBString("</inspectionStarted>"),new PBInt(1));
						ll_start_pos = ll_pos + new PBInt(19);
						ll_length = ll_pos2 - ll_start_pos;
						ls_response = PBSystemFunctions.Mid(ls_rtn,ll_start_pos,ll_length);
						if (ls_response != new PBString(""))
						{
							// The reply text is split by fixed positions. Characters 1 to 10 are
							// read as the date, character 11 (the "T") is skipped, and characters
							// 12 to 19 are read as the time. Anything after that, such as
							// fractional seconds or a zone suffix, is ignored.
							ls_task_date = PBSystemFunctions.Mid(ls_response,new PBInt(1),new PBInt(10));
							ls_task_time = PBSystemFunctions.Mid(ls_response,new PBInt(12),new PBInt(8));
							ldt_inspectionStarted = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ls_task_date),PBSystemFunctions.Time(ls_task_time));
						}
					}
					// 18 is the length of "<expectedResponse>". The value is parsed the same way
					// as inspectionStarted and ends up in act_finish_date.
					ll_pos = PBSystemFunctions.Pos(ls_rtn,new PBString("<expectedResponse>"),new PBInt(1));
					ldt_expectedResponse.SetNull();
					if (ll_pos > new PBInt(0))
					{
						ll_pos2 = PBSystemFunctions.Pos(ls_rtn,new PBString("</expectedResponse>"),new PBInt(1));
						ll_start_pos = ll_pos + new PBInt(18);
						ll_length = ll_pos2 - ll_start_pos;
						ls_response = PBSystemFunctions.Mid(ls_rtn,ll_start_pos,ll_length);
						if (ls_response != new PBString(""))
						{
							ls_task_date = PBSystemFunctions.Mid(ls_response,new PBInt(1),new PBInt(10));
							ls_task_time = PBSystemFunctions.Mid(ls_response,new PBInt(12),new PBInt(8));
							ldt_expectedResponse = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ls_task_date),PBSystemFunctions.Time(ls_task_time));
						}
					}
					// Only a reply that produced non-empty task-id text leads to the two updates;
					// otherwise the database is left as it was.
					if (ls_task_id != new PBString(""))
					{
						// The eight fragments take the seven arguments in order, so adding a
						// column means adding one fragment and one argument at the same position.
						// If the reply had no status tag, ls_status_desc still holds the local
						// status name looked up earlier.
						of_update(new string[]{"update sr_wor_batch " +
							"SET wko_id = ",
							",act_start_date = ",
							",act_finish_date = ",
							", " +
							"status_id = ",
							",finalised_ind = ",
							"  " +
							"WHERE request_id = ",
							" and " +
							"action_id = ",
							" "},new IPBValue[]{ll_task_id,ldt_inspectionStarted,ldt_expectedResponse,ll_status_id,ls_finalised_ind,ls_req_id,ls_act_id});
						// Each update is committed or rolled back on its own. A failure shows the
						// database error text and rolls back only the work not yet committed.
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
						{
							PBSQL.Commit(of_runtime(),c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Unable to update Merit workorder record for request ") + ls_req_id + new PBString(" Reason:") + c__traveller.GetCurrentApplication().sqlca.SQLErrText,new PBIconValue(PBIcon.Exclamation));
							PBSQL.Rollback(of_runtime(),c__traveller.GetCurrentApplication().sqlca);
						}
						// rel_no is read whether or not the first update succeeded, and it links
						// this batch row to its sr_wor_t1_batch row.
						IPBValue[] lv_rel = new IPBValue[]{ll_rel_no};
						of_select(new string[]{"select rel_no " +
							"from sr_wor_batch " +
							"WHERE request_id = ",
							" and " +
							"action_id = ",
							" "},new IPBValue[]{ls_req_id,ls_act_id},lv_rel,new PBDataType[]{PBDataType.Long});
						ll_rel_no = (PBLong)lv_rel[0];
						// Stores the raw task id text, the assignment and the status text against
						// the linked row found by rel_no.
						of_update(new string[]{"update sr_wor_t1_batch " +
							"set wko_tid = ",
							",wko_user_tid = ",
							",wko_status_txt = ",
							"  " +
							"where rel_no = ",
							" "},new IPBValue[]{ls_task_id,ls_assignment,ls_status_desc,ll_rel_no});
						// Same commit-or-rollback handling as the first update, keyed to this
						// statement's SQLCode.
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
						{
							PBSQL.Commit(of_runtime(),c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Unable to update Merit workorder record for request ") + ls_req_id + new PBString(" Reason:") + c__traveller.GetCurrentApplication().sqlca.SQLErrText,new PBIconValue(PBIcon.Exclamation));
							PBSQL.Rollback(of_runtime(),c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the current session's runtime handle, which every PBSQL call in this class takes as
	/// its first argument.
	/// </summary>
	private static System.IntPtr of_runtime ()
	{
		return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
	}

	/// <summary>
	/// The SQL is passed as fragments with one argument bound between each neighbouring pair, so n
	/// arguments need n + 1 fragments. a_into supplies one slot per selected column and receives
	/// the results, which callers read back by index. One output info entry is created for each
	/// slot.
	/// </summary>
	private static void of_select (string[] as_sql, IPBValue[] a_args, IPBValue[] a_into, PBDataType[] a_types)
	{
		DBOutputVarInfo[] lv_info = new DBOutputVarInfo[a_into.Length];
		for (int li_index = 0; li_index < lv_info.Length; li_index++)
		{
			lv_info[li_index] = new DBOutputVarInfo(false);
		}
		// The inner statement joins the fragments with the arguments, and the outer one adds the
		// output descriptions. A shallow copy of the argument array is passed beside it.
		DBStatement lv_statement = new DBStatement(new DBStatement(as_sql, a_args), lv_info);
		PBSQL.Select(of_runtime(), lv_statement, (IPBValue[])a_args.Clone(), a_into, a_types, c__traveller.GetCurrentApplication().sqlca);
	}

	/// <summary>
	/// Uses the same fragment-and-argument layout as of_select but returns no rows. Callers check
	/// sqlca.SQLCode right afterwards and then commit or roll back.
	/// </summary>
	private static void of_update (string[] as_sql, IPBValue[] a_args)
	{
		PBSQL.Update(of_runtime(), new DBStatement(as_sql, a_args), (IPBValue[])a_args.Clone(), c__traveller.GetCurrentApplication().sqlca);
	}
}
