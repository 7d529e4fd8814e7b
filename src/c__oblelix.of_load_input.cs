[Sybase.PowerBuilder.PBGroup("oblelix", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Fills this object's instance fields from one submitted request (web). It reads the system
	/// defaults from sr_parameters and appends the usable map points. It passes each address and
	/// each customer name to addaddressdetails and addnamedetails, and copies the plain request
	/// fields. It then resolves centre, priority, how received, issue type, service, request and
	/// function against their lookup tables. Last, it copies the ad hoc officers and the
	/// notification settings. Every SQL call goes through the application's sqlca, and each lookup
	/// result is judged only by sqlca.SQLCode after the select.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("of_load_input", Sybase.PowerBuilder.PBModifier.Protected, Sybase.PowerBuilder.PBFunctionType.Other)]
	private void of_load_input(c__request_input web)
	{
		// ll_cnt is the shared 1-based index for all five loops below. PowerBuilder arrays start
		// at 1 and UpperBound of an empty array is 0, so an empty input array runs no iterations.
		Sybase.PowerBuilder.PBInt ll_cnt = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt ll_ubound = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_facility_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// ls_temp is the single output buffer for every lookup select. lb_find is reset to false
		// before each lookup and set to true only when the by-name select succeeds.
		Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_find = Sybase.PowerBuilder.PBBoolean.DefaultValue;
			// The current values of the five fields are packed into la_sys_values so the select
			// can write the fetched columns back into that array, in the order sys_property,
			// wb_ntype, wb_atype, wb_ltype, insurance_officer. The casts below read them back by
			// the same position, so adding a column means changing the SQL text, the
			// DBOutputVarInfo list, the type list and the index reads together.
			Sybase.PowerBuilder.IPBValue[] la_sys_values = new Sybase.PowerBuilder.IPBValue[] {istr_prop_sys,istr_def_ntype,istr_def_atype,istr_def_ltype,istr_ins_officer};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select sys_property,wb_ntype,wb_atype,wb_ltype,insurance_officer     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), null, la_sys_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			istr_prop_sys = (Sybase.PowerBuilder.PBString)la_sys_values[0];
			istr_def_ntype = (Sybase.PowerBuilder.PBString)la_sys_values[1];
			istr_def_atype = (Sybase.PowerBuilder.PBString)la_sys_values[2];
			istr_def_ltype = (Sybase.PowerBuilder.PBString)la_sys_values[3];
			istr_ins_officer = (Sybase.PowerBuilder.PBString)la_sys_values[4];
		// Only the three defaults tested here are turned from null into empty strings;
		// istr_prop_sys and istr_def_ntype keep whatever the select returned, null included.
		if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_def_atype)) {
			istr_def_atype = new Sybase.PowerBuilder.PBString("");
		}
		if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_def_ltype)) {
			istr_def_ltype = new Sybase.PowerBuilder.PBString("");
		}
		if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_ins_officer)) {
			istr_ins_officer = new Sybase.PowerBuilder.PBString("");
		}
		// This copies the submitted input officer directly from web.input_by. rec_by is only set
		// from web.input_by further down.
		istr_inp_officer = web.input_by;
		// Points are skipped, not rejected, when either coordinate is "0" or the empty string.
		// Both tests use the non-short-circuit | operator, so both sides are always evaluated.
		for (ll_cnt = new Sybase.PowerBuilder.PBInt(1); ll_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(web.req_points); ll_cnt += (short)1)
		{
			if((bool)(((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).x_coord == new Sybase.PowerBuilder.PBString("0") | ((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).x_coord == new Sybase.PowerBuilder.PBString(""))) {
				continue;
			}
			if((bool)(((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).y_coord == new Sybase.PowerBuilder.PBString("0") | ((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).y_coord == new Sybase.PowerBuilder.PBString(""))) {
				continue;
			}
			// The new slot is one past the current end of istr_point_x, and the same index is used
			// for all four point arrays, so they stay parallel only if they already had equal
			// lengths on entry. Entries are appended after whatever the arrays already hold.
			// Example: with two points already stored and three submitted points whose second has
			// y_coord "0", the first and third submitted points land at slots 3 and 4.
			ll_ubound = (Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound(istr_point_x) + (Sybase.PowerBuilder.PBLong)1);
			((Sybase.PowerBuilder.PBArray)istr_point_x)[istr_point_x.Extend((int)ll_ubound)] = ((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).x_coord;
			((Sybase.PowerBuilder.PBArray)istr_point_y)[istr_point_y.Extend((int)ll_ubound)] = ((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).y_coord;
			((Sybase.PowerBuilder.PBArray)istr_point_addr)[istr_point_addr.Extend((int)ll_ubound)] = ((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).nearest_addr;
			((Sybase.PowerBuilder.PBArray)istr_point_desc)[istr_point_desc.Extend((int)ll_ubound)] = ((c__request_point_details)((Sybase.PowerBuilder.PBArray)web.req_points)[ll_cnt.V]).point_desc;
		}
		// Each address's fields are copied into this object's instance fields before being passed
		// on. After the loop those fields hold the values of the last address only; with no
		// addresses they keep their earlier values.
		for (ll_cnt = new Sybase.PowerBuilder.PBInt(1); ll_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(web.address_det); ll_cnt += (short)1)
		{
			house_no = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).house_number;
			house_suffix = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).house_suffix;
			street_name = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).street_name;
			street_type = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).street_type;
			locality = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).locality;
			postcode = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).postcode;
			address_desc = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).address_desc;
			addr_type = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).address_type_code;
			x_coord = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).gis_x_coord;
			y_coord = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).gis_y_coord;
			// The facility and address ids go into locals rather than instance fields, so only the
			// copies handed to addaddressdetails carry them on.
			ll_facility_id = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).facility_id;
			ll_address_id = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).address_id;
			address_ctr = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).address_ctr;
			property_no = ((c__address_details)((Sybase.PowerBuilder.PBArray)web.address_det)[ll_cnt.V]).property_no;
			addaddressdetails(house_no, house_suffix, street_name, street_type, locality, postcode, address_desc, addr_type, x_coord, y_coord, ll_facility_id, ll_address_id, address_ctr, property_no);
		}
		// As with addresses, the name fields and istr_officer_code are overwritten for each entry
		// and end up holding the last customer name's values. Each entry is passed to
		// addnamedetails in the argument order shown, where office_phone comes before mobile_phone
		// although it is read after it.
		for (ll_cnt = new Sybase.PowerBuilder.PBInt(1); ll_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(web.customer_name_det); ll_cnt += (short)1)
		{
			surname = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).surname;
			given_name = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).given_names;
			initials = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).initials;
			pref_title = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).pref_title;
			phone = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).telephone;
			mobile_phone = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).mobile_no;
			office_phone = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).work_phone;
			company_name = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).company_name;
			email_address = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).email_address;
			nametype = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).name_type;
			fax_no = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).fax_no;
			name_ctr = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).name_ctr;
			name_id = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).name_id;
			istr_officer_code = ((c__customer_name_details)((Sybase.PowerBuilder.PBArray)web.customer_name_det)[ll_cnt.V]).responsible_code;
			addnamedetails(surname, given_name, initials, pref_title, phone, office_phone, mobile_phone, company_name, email_address, nametype, fax_no, name_ctr, name_id, istr_officer_code);
		}
		// These fields are copied straight across. request_id is converted with Long, and the two
		// datetimes are turned into strings with String, so later code sees text rather than
		// datetime values.
		count_only_ind = web.count_only;
		reference = web.refer_no;
		rec_by = web.input_by;
		description = web.request_description;
		instructions = web.request_instruction;
		request_id = Sybase.PowerBuilder.PBSystemFunctions.Long(web.request_id);
		date_time = Sybase.PowerBuilder.PBSystemFunctions.String(web.request_datetime);
		due_date = Sybase.PowerBuilder.PBSystemFunctions.String(web.due_datetime);
		// This is the pattern every lookup below follows. The submitted text is first treated as a
		// name and the matching code is fetched. If SQLCode is not 0, the text is treated as a
		// code and checked by fetching its name. Example: with a row whose centre_name is "North"
		// and centre_code "N", both "North" and "N" yield centrecode "N", and text matching
		// neither yields "". When web.centre is empty, centrecode is left as it was.
		if((bool)(web.centre != new Sybase.PowerBuilder.PBString(""))) {
			lb_find = false;
				Sybase.PowerBuilder.IPBValue[] la_centre_code = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select centre_code     from sr_centre_type    where centre_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.centre}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.centre}, la_centre_code, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_temp = (Sybase.PowerBuilder.PBString)la_centre_code[0];
			// Only SQLCode 0 counts as found. Any other code, whether no row or an error, falls
			// through to the by-code attempt.
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
				centrecode = ls_temp;
				lb_find = true;
			}
			if((bool)(lb_find == false)) {
					Sybase.PowerBuilder.IPBValue[] la_centre_name = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select centre_name     from sr_centre_type    where centre_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.centre}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.centre}, la_centre_name, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					// The name fetched here is not used. The select only confirms that the code
					// exists, after which the submitted text itself is stored as the code.
					ls_temp = (Sybase.PowerBuilder.PBString)la_centre_name[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
					centrecode = web.centre;
				}
				else {
					centrecode = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		// An empty priority leaves the priority field unchanged; otherwise the same name-then-code
		// lookup runs against sr_priority_codes.
		if(!(bool)(web.priority != new Sybase.PowerBuilder.PBString(""))) {
		}
		else {
			lb_find = false;
				Sybase.PowerBuilder.IPBValue[] la_priority_code = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select priority_code     from sr_priority_codes    where priority_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.priority}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.priority}, la_priority_code, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_temp = (Sybase.PowerBuilder.PBString)la_priority_code[0];
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
				priority = ls_temp;
				lb_find = true;
			}
			if((bool)(lb_find == false)) {
					Sybase.PowerBuilder.IPBValue[] la_priority_name = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.priority}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.priority}, la_priority_name, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_temp = (Sybase.PowerBuilder.PBString)la_priority_name[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
					priority = web.priority;
				}
				else {
					priority = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		// Unlike the other lookups, an empty how_received is not left alone: it defaults
		// received_via to "PHONE". A non-empty value that matches neither received_name nor
		// received_code sets received_via to "".
		if(!(bool)(web.how_received != new Sybase.PowerBuilder.PBString(""))) {
			received_via = new Sybase.PowerBuilder.PBString("PHONE");
		}
		else {
			lb_find = false;
				Sybase.PowerBuilder.IPBValue[] la_received_code = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select received_code     from sr_how_received    where received_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.how_received}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.how_received}, la_received_code, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_temp = (Sybase.PowerBuilder.PBString)la_received_code[0];
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
				received_via = ls_temp;
				lb_find = true;
			}
			if((bool)(lb_find == false)) {
					Sybase.PowerBuilder.IPBValue[] la_received_name = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select received_name     from sr_how_received    where received_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.how_received}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.how_received}, la_received_name, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_temp = (Sybase.PowerBuilder.PBString)la_received_name[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
					received_via = web.how_received;
				}
				else {
					received_via = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		// issue_type is resolved against sr_language and the result goes into case_type. An empty
		// issue_type leaves case_type unchanged.
		if(!(bool)(web.issue_type != new Sybase.PowerBuilder.PBString(""))) {
		}
		else {
			lb_find = false;
				Sybase.PowerBuilder.IPBValue[] la_language_code = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
				// This by-name match applies upper to both sides so it ignores case. The by-code
				// fallback below and every other lookup in this method compare exactly.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select language_code     from sr_language    where upper (language_name)= upper (", ")"}, new Sybase.PowerBuilder.IPBValue[] {web.issue_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.issue_type}, la_language_code, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_temp = (Sybase.PowerBuilder.PBString)la_language_code[0];
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
				case_type = ls_temp;
				lb_find = true;
			}
			if((bool)(lb_find == false)) {
					Sybase.PowerBuilder.IPBValue[] la_language_name = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select language_name     from sr_language    where language_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.issue_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.issue_type}, la_language_name, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_temp = (Sybase.PowerBuilder.PBString)la_language_name[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
					case_type = web.issue_type;
				}
				else {
					case_type = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		// The service lookup must run before the request and function lookups, because both of
		// those filter on the resolved servicecode rather than on web.service_type.
		if(!(bool)(web.service_type != new Sybase.PowerBuilder.PBString(""))) {
		}
		else {
			lb_find = false;
				Sybase.PowerBuilder.IPBValue[] la_service_code = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select service_code     from sr_service_types    where service_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.service_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.service_type}, la_service_code, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_temp = (Sybase.PowerBuilder.PBString)la_service_code[0];
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
				servicecode = ls_temp;
				lb_find = true;
			}
			if((bool)(lb_find == false)) {
					Sybase.PowerBuilder.IPBValue[] la_service_name = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select service_name     from sr_service_types    where service_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {web.service_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {web.service_type}, la_service_name, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_temp = (Sybase.PowerBuilder.PBString)la_service_name[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
					servicecode = web.service_type;
				}
				else {
					servicecode = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		// The request lookup runs only when both service_type and request_type are non-empty, and
		// it filters on servicecode from the block above. If that block set servicecode to "", the
		// request is searched under an empty service code and, finding nothing, requestcode
		// becomes "".
		if(!(bool)(web.service_type != new Sybase.PowerBuilder.PBString("") & web.request_type != new Sybase.PowerBuilder.PBString(""))) {
		}
		else {
			lb_find = false;
				Sybase.PowerBuilder.IPBValue[] la_request_code = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select request_code     from sr_request_types    where service_code = ", " and    request_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {servicecode,web.request_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {servicecode,web.request_type}, la_request_code, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_temp = (Sybase.PowerBuilder.PBString)la_request_code[0];
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
				requestcode = ls_temp;
				lb_find = true;
			}
			if((bool)(lb_find == false)) {
					Sybase.PowerBuilder.IPBValue[] la_request_name = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
					// The code check is also scoped to servicecode, so a request code that exists
					// only under another service is not accepted and requestcode becomes "".
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select request_name     from sr_request_types    where service_code = ", " and    request_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {servicecode,web.request_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {servicecode,web.request_type}, la_request_name, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_temp = (Sybase.PowerBuilder.PBString)la_request_name[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
					requestcode = web.request_type;
				}
				else {
					requestcode = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		// The function lookup is gated by the same service and request test as above, not by
		// web.function_type. It filters on both resolved codes, so the two preceding blocks must
		// run first. Example: if service "Roads" resolved to "RD" and request "Pothole" to "PH",
		// function_type is matched only among rows with service_code "RD" and request_code "PH".
		if(!(bool)(web.service_type != new Sybase.PowerBuilder.PBString("") & web.request_type != new Sybase.PowerBuilder.PBString(""))) {
		}
		else {
			lb_find = false;
				Sybase.PowerBuilder.IPBValue[] la_function_code = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select function_code     from sr_request_fncts    where service_code = ", " and    request_code = ", " and    function_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {servicecode,requestcode,web.function_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {servicecode,requestcode,web.function_type}, la_function_code, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_temp = (Sybase.PowerBuilder.PBString)la_function_code[0];
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
				functioncode = ls_temp;
				lb_find = true;
			}
			if((bool)(lb_find == false)) {
					Sybase.PowerBuilder.IPBValue[] la_function_name = new Sybase.PowerBuilder.IPBValue[] {ls_temp};
					// As with requests, a function code is accepted only under the resolved
					// service and request codes; otherwise functioncode becomes "".
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select function_name     from sr_request_fncts    where service_code = ", " and    request_code = ", " and    function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {servicecode,requestcode,web.function_type}, new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)), new Sybase.PowerBuilder.IPBValue[] {servicecode,requestcode,web.function_type}, la_function_name, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_temp = (Sybase.PowerBuilder.PBString)la_function_name[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)) {
					functioncode = web.function_type;
				}
				else {
					functioncode = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		// Each ad hoc officer n is written field by field into position n of ist_officer_det.
		// Unlike the points, these entries overwrite from slot 1 instead of being appended, and
		// existing entries beyond the submitted count are not touched.
		for (ll_cnt = new Sybase.PowerBuilder.PBInt(1); ll_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(web.adhoc_officer); ll_cnt += (short)1)
		{
			((c__adhoc_officer_det)((Sybase.PowerBuilder.PBArray)ist_officer_det)[ist_officer_det.Extend(ll_cnt.V)]).position_no = ((c__adhoc_officer_det)((Sybase.PowerBuilder.PBArray)web.adhoc_officer)[ll_cnt.V]).position_no;
			((c__adhoc_officer_det)((Sybase.PowerBuilder.PBArray)ist_officer_det)[ist_officer_det.Extend(ll_cnt.V)]).action_reqd = ((c__adhoc_officer_det)((Sybase.PowerBuilder.PBArray)web.adhoc_officer)[ll_cnt.V]).action_reqd;
			((c__adhoc_officer_det)((Sybase.PowerBuilder.PBArray)ist_officer_det)[ist_officer_det.Extend(ll_cnt.V)]).officer = ((c__adhoc_officer_det)((Sybase.PowerBuilder.PBArray)web.adhoc_officer)[ll_cnt.V]).officer;
		}
		// The notification settings and prompt time values are taken over as submitted, with no
		// lookup or check. The attachment and the two prompt time fields are set through
		// AssignFrom rather than by plain assignment.
		istr_notify_ins_officer = web.notify_insurance_officer;
		istr_notify_cust = web.notify_customer;
		istr_notify_msg = web.customer_notify_msg;
		istr_notify_attach.AssignFrom(web.customer_notify_attach);
		istr_notify_sms_msg = web.customer_sms_msg;
		istr_cancel_oi_notify = web.cancel_oninput_notify;
		idt_prompttime_date.AssignFrom(web.prompt_time_date);
		il_prompttime_pos.AssignFrom(web.prompt_time_pos_no);
	}
}
