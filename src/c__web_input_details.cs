/// <summary>
/// Holds one record of 105 public fields and converts it to and from the platform's generic value
/// forms; the group attribute registers the class as a structure. The fields are strings, longs and
/// date-times, plus two nested structures and four typed unbounded arrays. Clone copies every field
/// onto the object that base.Clone returns. The explicit operator rebuilds an instance from a
/// PBAny, either field by field from an unbounded array read at positions 1 to 105, or by casting
/// the value it holds. ToUnboundedAnyArray writes the fields out in that same order, so adding,
/// removing or moving a field means changing Clone, the operator's positions, ToUnboundedAnyArray
/// and the declarations together.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute(@"web_input_details",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__web_input_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Builds the copy by letting the base class create the object, then setting all 105 fields
	/// from this instance in declaration order. The scalar PBString, PBLong and PBDateTime fields
	/// are assigned as they stand. The two nested structures and the four unbounded arrays each go
	/// through their own Clone call, so the copy stores what those calls return instead of this
	/// instance's objects. A field with no line here keeps whatever base.Clone left in it.
	/// </summary>
	public override object Clone()
	{
		// The cast needs base.Clone to return an object whose runtime type is
		// c__web_input_details; any other type throws InvalidCastException before a single field
		// is copied. Each later line then overwrites one field of that object.
		c__web_input_details clone_c__web_input_details = (c__web_input_details)base.Clone();
		// From here each line copies one field, in the same order as the field declarations and as
		// ToUnboundedAnyArray, which makes it easy to check that none of the 105 fields is missed.
		clone_c__web_input_details.request_id = this.request_id;
		clone_c__web_input_details.ref_no = this.ref_no;
		clone_c__web_input_details.inp_date = this.inp_date;
		clone_c__web_input_details.desc_issue = this.desc_issue;
		clone_c__web_input_details.priority_code = this.priority_code;
		clone_c__web_input_details.priority_name = this.priority_name;
		clone_c__web_input_details.pref_title = this.pref_title;
		clone_c__web_input_details.given_names = this.given_names;
		clone_c__web_input_details.surname = this.surname;
		clone_c__web_input_details.cust_house = this.cust_house;
		clone_c__web_input_details.cust_suffix = this.cust_suffix;
		clone_c__web_input_details.street_name = this.street_name;
		clone_c__web_input_details.type_name = this.type_name;
		clone_c__web_input_details.locality_name = this.locality_name;
		clone_c__web_input_details.postcode = this.postcode;
		clone_c__web_input_details.telephone = this.telephone;
		clone_c__web_input_details.work_phone = this.work_phone;
		clone_c__web_input_details.email_address = this.email_address;
		clone_c__web_input_details.loc_house_no = this.loc_house_no;
		clone_c__web_input_details.loc_suffix = this.loc_suffix;
		clone_c__web_input_details.loc_desc = this.loc_desc;
		clone_c__web_input_details.loc_street = this.loc_street;
		clone_c__web_input_details.loc_str_type = this.loc_str_type;
		clone_c__web_input_details.loc_locality = this.loc_locality;
		clone_c__web_input_details.company = this.company;
		clone_c__web_input_details.mobile_no = this.mobile_no;
		clone_c__web_input_details.address_desc = this.address_desc;
		clone_c__web_input_details.req_inst = this.req_inst;
		clone_c__web_input_details.provider_no = this.provider_no;
		clone_c__web_input_details.data_source = this.data_source;
		clone_c__web_input_details.how_received = this.how_received;
		clone_c__web_input_details.received_by = this.received_by;
		clone_c__web_input_details.centre = this.centre;
		clone_c__web_input_details.responsible_officer = this.responsible_officer;
		clone_c__web_input_details.status = this.status;
		clone_c__web_input_details.category = this.category;
		// udf_dets is the first of six members copied through Clone rather than assigned. The
		// result is cast back to c__request_udf_list, so that type's Clone must return one.
		// Because the call goes through this.udf_dets, the field must hold an object here or the
		// call throws NullReferenceException. The field initializer gives it an instance, but the
		// explicit operator replaces it with whatever position 37 holds.
		clone_c__web_input_details.udf_dets = (c__request_udf_list)(this.udf_dets).Clone();
		clone_c__web_input_details.ws_status = this.ws_status;
		clone_c__web_input_details.ws_message = this.ws_message;
		clone_c__web_input_details.service_code = this.service_code;
		clone_c__web_input_details.request_code = this.request_code;
		clone_c__web_input_details.function_code = this.function_code;
		clone_c__web_input_details.srf_name = this.srf_name;
		clone_c__web_input_details.how_received_code = this.how_received_code;
		clone_c__web_input_details.received_by_code = this.received_by_code;
		clone_c__web_input_details.waiting_cust = this.waiting_cust;
		clone_c__web_input_details.resp_officer_code = this.resp_officer_code;
		clone_c__web_input_details.customer_name = this.customer_name;
		clone_c__web_input_details.customer_address = this.customer_address;
		clone_c__web_input_details.location_address = this.location_address;
		clone_c__web_input_details.req_type_code = this.req_type_code;
		clone_c__web_input_details.req_type_name = this.req_type_name;
		clone_c__web_input_details.notify_cust = this.notify_cust;
		clone_c__web_input_details.service_name = this.service_name;
		clone_c__web_input_details.request_name = this.request_name;
		clone_c__web_input_details.function_name = this.function_name;
		clone_c__web_input_details.name_id = this.name_id;
		clone_c__web_input_details.address_id = this.address_id;
		clone_c__web_input_details.location_id = this.location_id;
		// merit_cust_addr_det, merit_loc_addr_det and merit_name_det are each cloned and cast back
		// to PBUnboundedArray. As with udf_dets, each field must hold an array at this point, and
		// the copy receives the clone rather than the array this instance holds.
		clone_c__web_input_details.merit_cust_addr_det = (Sybase.PowerBuilder.PBUnboundedArray)(this.merit_cust_addr_det).Clone();
		clone_c__web_input_details.merit_loc_addr_det = (Sybase.PowerBuilder.PBUnboundedArray)(this.merit_loc_addr_det).Clone();
		clone_c__web_input_details.merit_name_det = (Sybase.PowerBuilder.PBUnboundedArray)(this.merit_name_det).Clone();
		// This is plain assignment again: merit_cust_addr and mert_loc_addr are PBString fields,
		// not arrays, even though they sit next to the array fields.
		clone_c__web_input_details.merit_cust_addr = this.merit_cust_addr;
		clone_c__web_input_details.mert_loc_addr = this.mert_loc_addr;
		clone_c__web_input_details.facility_id = this.facility_id;
		// facility_det is the fourth array copied through Clone; its declaration gives
		// c__facility_list_det as the element type.
		clone_c__web_input_details.facility_det = (Sybase.PowerBuilder.PBUnboundedArray)(this.facility_det).Clone();
		clone_c__web_input_details.facility_address = this.facility_address;
		clone_c__web_input_details.req_need_function = this.req_need_function;
		clone_c__web_input_details.req_priority = this.req_priority;
		clone_c__web_input_details.req_count_only = this.req_count_only;
		clone_c__web_input_details.req_note = this.req_note;
		clone_c__web_input_details.req_auto_help_notes = this.req_auto_help_notes;
		clone_c__web_input_details.req_name_type = this.req_name_type;
		clone_c__web_input_details.req_count_ind = this.req_count_ind;
		clone_c__web_input_details.req_allowance_no = this.req_allowance_no;
		clone_c__web_input_details.req_on_date = this.req_on_date;
		clone_c__web_input_details.req_auto_save_attach = this.req_auto_save_attach;
		clone_c__web_input_details.req_edms_link = this.req_edms_link;
		clone_c__web_input_details.req_email_notify_message = this.req_email_notify_message;
		clone_c__web_input_details.req_email_notify_subject = this.req_email_notify_subject;
		clone_c__web_input_details.req_email_notify_doc = this.req_email_notify_doc;
		clone_c__web_input_details.req_sms_notify_message = this.req_sms_notify_message;
		clone_c__web_input_details.func_count_only = this.func_count_only;
		clone_c__web_input_details.func_priority = this.func_priority;
		clone_c__web_input_details.func_note = this.func_note;
		clone_c__web_input_details.func_auto_help_notes = this.func_auto_help_notes;
		clone_c__web_input_details.func_name_type = this.func_name_type;
		clone_c__web_input_details.func_count_ind = this.func_count_ind;
		clone_c__web_input_details.func_allowance_no = this.func_allowance_no;
		clone_c__web_input_details.func_on_date = this.func_on_date;
		clone_c__web_input_details.func_auto_save_attach = this.func_auto_save_attach;
		clone_c__web_input_details.func_edms_link = this.func_edms_link;
		clone_c__web_input_details.func_email_notify_message = this.func_email_notify_message;
		clone_c__web_input_details.func_email_notify_subject = this.func_email_notify_subject;
		clone_c__web_input_details.func_email_notify_doc = this.func_email_notify_doc;
		clone_c__web_input_details.func_sms_notify_message = this.func_sms_notify_message;
		clone_c__web_input_details.serv_note = this.serv_note;
		clone_c__web_input_details.serv_auto_help_notes = this.serv_auto_help_notes;
		clone_c__web_input_details.name_type = this.name_type;
		// web_attach is the second nested structure copied through Clone and cast back to
		// c__attach_list. It must hold an object here, just as udf_dets must. The fields after it
		// are strings again.
		clone_c__web_input_details.web_attach = (c__attach_list)(this.web_attach).Clone();
		clone_c__web_input_details.show_cust_notify = this.show_cust_notify;
		clone_c__web_input_details.notify_cust_allocation = this.notify_cust_allocation;
		clone_c__web_input_details.locn_x_coord = this.locn_x_coord;
		clone_c__web_input_details.locn_y_coord = this.locn_y_coord;
		clone_c__web_input_details.status_txt = this.status_txt;
		// Returns the object that base.Clone produced, now with all 105 fields set from this
		// instance.
		return clone_c__web_input_details;
	}
	/// <summary>
	/// Converts a PBAny into this structure by one of two paths, chosen by the runtime type of
	/// v.Value. An unbounded array is read as a positional record, where element k goes to the k-th
	/// declared field. Any other value is taken to be a c__web_input_details already. The
	/// positional path reads the order that ToUnboundedAnyArray writes, so the two must change
	/// together.
	/// </summary>
	public static explicit operator c__web_input_details(Sybase.PowerBuilder.PBAny v)
	{
		// The type test picks the path. A PBUnboundedArray, or any subclass of it, takes the
		// field-by-field branch. Everything else falls through to the direct cast at the end,
		// including a null Value, for which the is test is false.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			// This two-step cast first converts the PBAny to a PBArray and then narrows it to
			// PBUnboundedArray, the type the test above has just confirmed for v.Value.
			Sybase.PowerBuilder.PBUnboundedArray pbunboundedarray = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			// Creating the instance runs every field initializer, including the two session
			// CreateInstance calls. All 105 fields are then overwritten below, so after this block
			// no field still holds its initializer value.
			c__web_input_details cast_c__web_input_details = new c__web_input_details();
			// Positions start at 1: element 1 is request_id and element 105 is status_txt,
			// following the declaration order. Each element is turned back into a PBAny and then
			// cast explicitly to the field's type, so the element at each position must hold a
			// value of the type that field expects.
			cast_c__web_input_details.request_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[1];
			cast_c__web_input_details.ref_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[2];
			// Position 3 is read as PBDateTime. The other date-time positions are 76 and 90, and
			// the PBLong positions are 1, 38, 57, 58, 59, 65, 75 and 89. Apart from the nested
			// structures and the arrays, every other position is a PBString.
			cast_c__web_input_details.inp_date = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)pbunboundedarray[3];
			cast_c__web_input_details.desc_issue = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[4];
			cast_c__web_input_details.priority_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[5];
			cast_c__web_input_details.priority_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[6];
			cast_c__web_input_details.pref_title = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[7];
			cast_c__web_input_details.given_names = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[8];
			cast_c__web_input_details.surname = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[9];
			cast_c__web_input_details.cust_house = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[10];
			cast_c__web_input_details.cust_suffix = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[11];
			cast_c__web_input_details.street_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[12];
			cast_c__web_input_details.type_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[13];
			cast_c__web_input_details.locality_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[14];
			cast_c__web_input_details.postcode = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[15];
			cast_c__web_input_details.telephone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[16];
			cast_c__web_input_details.work_phone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[17];
			cast_c__web_input_details.email_address = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[18];
			cast_c__web_input_details.loc_house_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[19];
			cast_c__web_input_details.loc_suffix = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[20];
			cast_c__web_input_details.loc_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[21];
			cast_c__web_input_details.loc_street = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[22];
			cast_c__web_input_details.loc_str_type = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[23];
			cast_c__web_input_details.loc_locality = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[24];
			cast_c__web_input_details.company = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[25];
			cast_c__web_input_details.mobile_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[26];
			cast_c__web_input_details.address_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[27];
			cast_c__web_input_details.req_inst = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[28];
			cast_c__web_input_details.provider_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[29];
			cast_c__web_input_details.data_source = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[30];
			cast_c__web_input_details.how_received = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[31];
			cast_c__web_input_details.received_by = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[32];
			cast_c__web_input_details.centre = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[33];
			cast_c__web_input_details.responsible_officer = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[34];
			cast_c__web_input_details.status = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[35];
			cast_c__web_input_details.category = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[36];
			// Position 37 is cast to the nested structure type through PBAny, and the result is
			// stored as it comes. Unlike Clone, this path makes no Clone call, so the new instance
			// holds whatever object that cast produces.
			cast_c__web_input_details.udf_dets = (c__request_udf_list)(Sybase.PowerBuilder.PBAny)pbunboundedarray[37];
			// ws_status at 38 is read as a PBLong, while its neighbour ws_message at 39 is a
			// string. Swapping the two in one list but not the other would pair each position with
			// the wrong type.
			cast_c__web_input_details.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[38];
			cast_c__web_input_details.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[39];
			cast_c__web_input_details.service_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[40];
			cast_c__web_input_details.request_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[41];
			cast_c__web_input_details.function_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[42];
			cast_c__web_input_details.srf_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[43];
			cast_c__web_input_details.how_received_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[44];
			cast_c__web_input_details.received_by_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[45];
			cast_c__web_input_details.waiting_cust = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[46];
			cast_c__web_input_details.resp_officer_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[47];
			cast_c__web_input_details.customer_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[48];
			cast_c__web_input_details.customer_address = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[49];
			cast_c__web_input_details.location_address = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[50];
			cast_c__web_input_details.req_type_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[51];
			cast_c__web_input_details.req_type_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[52];
			cast_c__web_input_details.notify_cust = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[53];
			cast_c__web_input_details.service_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[54];
			cast_c__web_input_details.request_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[55];
			cast_c__web_input_details.function_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[56];
			// Positions 57 to 59 are the three PBLong identifiers name_id, address_id and
			// location_id.
			cast_c__web_input_details.name_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[57];
			cast_c__web_input_details.address_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[58];
			cast_c__web_input_details.location_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[59];
			// Positions 60 to 62 hold whole arrays. Each element goes from PBAny to PBArray to
			// PBUnboundedArray, the same narrowing used on v itself, and the field takes that
			// array without a Clone call.
			cast_c__web_input_details.merit_cust_addr_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)pbunboundedarray[60];
			cast_c__web_input_details.merit_loc_addr_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)pbunboundedarray[61];
			cast_c__web_input_details.merit_name_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)pbunboundedarray[62];
			// Positions 63 and 64 are strings again. These names must match exactly in all four
			// places that list the fields.
			cast_c__web_input_details.merit_cust_addr = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[63];
			cast_c__web_input_details.mert_loc_addr = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[64];
			// facility_id at 65 is a PBLong, and facility_det at 66 is the fourth and last array
			// position.
			cast_c__web_input_details.facility_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[65];
			cast_c__web_input_details.facility_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)pbunboundedarray[66];
			cast_c__web_input_details.facility_address = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[67];
			cast_c__web_input_details.req_need_function = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[68];
			cast_c__web_input_details.req_priority = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[69];
			cast_c__web_input_details.req_count_only = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[70];
			cast_c__web_input_details.req_note = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[71];
			cast_c__web_input_details.req_auto_help_notes = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[72];
			cast_c__web_input_details.req_name_type = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[73];
			cast_c__web_input_details.req_count_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[74];
			// req_allowance_no at 75 and req_on_date at 76 are the only members of the req_ group,
			// positions 68 to 82, that are not strings.
			cast_c__web_input_details.req_allowance_no = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[75];
			cast_c__web_input_details.req_on_date = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)pbunboundedarray[76];
			cast_c__web_input_details.req_auto_save_attach = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[77];
			cast_c__web_input_details.req_edms_link = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[78];
			cast_c__web_input_details.req_email_notify_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[79];
			cast_c__web_input_details.req_email_notify_subject = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[80];
			cast_c__web_input_details.req_email_notify_doc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[81];
			cast_c__web_input_details.req_sms_notify_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[82];
			cast_c__web_input_details.func_count_only = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[83];
			cast_c__web_input_details.func_priority = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[84];
			cast_c__web_input_details.func_note = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[85];
			cast_c__web_input_details.func_auto_help_notes = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[86];
			cast_c__web_input_details.func_name_type = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[87];
			cast_c__web_input_details.func_count_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[88];
			// The func_ group at positions 83 to 96 uses the same suffixes as the req_ group
			// except need_function, with count_only and priority in swapped order. Like the req_
			// group, it has a PBLong at 89 and a PBDateTime at 90.
			cast_c__web_input_details.func_allowance_no = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)pbunboundedarray[89];
			cast_c__web_input_details.func_on_date = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)pbunboundedarray[90];
			cast_c__web_input_details.func_auto_save_attach = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[91];
			cast_c__web_input_details.func_edms_link = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[92];
			cast_c__web_input_details.func_email_notify_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[93];
			cast_c__web_input_details.func_email_notify_subject = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[94];
			cast_c__web_input_details.func_email_notify_doc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[95];
			cast_c__web_input_details.func_sms_notify_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[96];
			cast_c__web_input_details.serv_note = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[97];
			cast_c__web_input_details.serv_auto_help_notes = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[98];
			cast_c__web_input_details.name_type = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[99];
			// Position 100 is the second nested structure, web_attach. It is stored without a
			// Clone call, as udf_dets is at 37.
			cast_c__web_input_details.web_attach = (c__attach_list)(Sybase.PowerBuilder.PBAny)pbunboundedarray[100];
			cast_c__web_input_details.show_cust_notify = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[101];
			cast_c__web_input_details.notify_cust_allocation = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[102];
			cast_c__web_input_details.locn_x_coord = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[103];
			cast_c__web_input_details.locn_y_coord = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[104];
			// status_txt at 105 is the last position read; any elements after 105 are never read
			// by this branch.
			cast_c__web_input_details.status_txt = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)pbunboundedarray[105];
			// Returns the newly built instance. Its nested structures and arrays are the objects
			// taken from the source array, not clones of them.
			return cast_c__web_input_details;
		}
		// Values that are not arrays are cast straight to this type. A c__web_input_details comes
		// back as the same object, not a copy. A null Value gives null, and any other type throws
		// InvalidCastException.
		return (c__web_input_details)v.Value;
	}
	/// <summary>
	/// Flattens the structure into a new PBUnboundedAnyArray of 105 elements, one PBAny per field
	/// in declaration order. That is the layout the explicit operator reads back from an unbounded
	/// array. Each field is wrapped as it stands, with no Clone call, including the nested
	/// structures and the arrays.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// The array starts empty, so each Add below appends one element, and a field's position is
		// its place in this list of Adds.
		Sybase.PowerBuilder.PBUnboundedAnyArray result = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		// request_id is the first Add, which is the element the operator reads as position 1. For
		// example, ws_status is the 38th Add, and the operator reads index 38 as a PBLong.
		result.Add(new Sybase.PowerBuilder.PBAny(this.request_id));
		result.Add(new Sybase.PowerBuilder.PBAny(this.ref_no));
		result.Add(new Sybase.PowerBuilder.PBAny(this.inp_date));
		result.Add(new Sybase.PowerBuilder.PBAny(this.desc_issue));
		result.Add(new Sybase.PowerBuilder.PBAny(this.priority_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.priority_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.pref_title));
		result.Add(new Sybase.PowerBuilder.PBAny(this.given_names));
		result.Add(new Sybase.PowerBuilder.PBAny(this.surname));
		result.Add(new Sybase.PowerBuilder.PBAny(this.cust_house));
		result.Add(new Sybase.PowerBuilder.PBAny(this.cust_suffix));
		result.Add(new Sybase.PowerBuilder.PBAny(this.street_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.type_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.locality_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.postcode));
		result.Add(new Sybase.PowerBuilder.PBAny(this.telephone));
		result.Add(new Sybase.PowerBuilder.PBAny(this.work_phone));
		result.Add(new Sybase.PowerBuilder.PBAny(this.email_address));
		result.Add(new Sybase.PowerBuilder.PBAny(this.loc_house_no));
		result.Add(new Sybase.PowerBuilder.PBAny(this.loc_suffix));
		result.Add(new Sybase.PowerBuilder.PBAny(this.loc_desc));
		result.Add(new Sybase.PowerBuilder.PBAny(this.loc_street));
		result.Add(new Sybase.PowerBuilder.PBAny(this.loc_str_type));
		result.Add(new Sybase.PowerBuilder.PBAny(this.loc_locality));
		result.Add(new Sybase.PowerBuilder.PBAny(this.company));
		result.Add(new Sybase.PowerBuilder.PBAny(this.mobile_no));
		result.Add(new Sybase.PowerBuilder.PBAny(this.address_desc));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_inst));
		result.Add(new Sybase.PowerBuilder.PBAny(this.provider_no));
		result.Add(new Sybase.PowerBuilder.PBAny(this.data_source));
		result.Add(new Sybase.PowerBuilder.PBAny(this.how_received));
		result.Add(new Sybase.PowerBuilder.PBAny(this.received_by));
		result.Add(new Sybase.PowerBuilder.PBAny(this.centre));
		result.Add(new Sybase.PowerBuilder.PBAny(this.responsible_officer));
		result.Add(new Sybase.PowerBuilder.PBAny(this.status));
		result.Add(new Sybase.PowerBuilder.PBAny(this.category));
		// The 37th element wraps the udf_dets field as it stands; unlike the Clone method, no
		// Clone call is made for it here.
		result.Add(new Sybase.PowerBuilder.PBAny(this.udf_dets));
		result.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		result.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		result.Add(new Sybase.PowerBuilder.PBAny(this.service_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.request_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.function_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.srf_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.how_received_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.received_by_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.waiting_cust));
		result.Add(new Sybase.PowerBuilder.PBAny(this.resp_officer_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.customer_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.customer_address));
		result.Add(new Sybase.PowerBuilder.PBAny(this.location_address));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_type_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_type_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.notify_cust));
		result.Add(new Sybase.PowerBuilder.PBAny(this.service_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.request_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.function_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.name_id));
		result.Add(new Sybase.PowerBuilder.PBAny(this.address_id));
		result.Add(new Sybase.PowerBuilder.PBAny(this.location_id));
		// Elements 60 to 62 each wrap a whole array in one element, so the flat list keeps exactly
		// one entry per field however many rows those arrays hold.
		result.Add(new Sybase.PowerBuilder.PBAny(this.merit_cust_addr_det));
		result.Add(new Sybase.PowerBuilder.PBAny(this.merit_loc_addr_det));
		result.Add(new Sybase.PowerBuilder.PBAny(this.merit_name_det));
		result.Add(new Sybase.PowerBuilder.PBAny(this.merit_cust_addr));
		result.Add(new Sybase.PowerBuilder.PBAny(this.mert_loc_addr));
		result.Add(new Sybase.PowerBuilder.PBAny(this.facility_id));
		// facility_det becomes the single 66th element, just as the other three arrays each take
		// one element.
		result.Add(new Sybase.PowerBuilder.PBAny(this.facility_det));
		result.Add(new Sybase.PowerBuilder.PBAny(this.facility_address));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_need_function));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_priority));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_count_only));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_note));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_auto_help_notes));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_name_type));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_count_ind));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_allowance_no));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_on_date));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_auto_save_attach));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_edms_link));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_email_notify_message));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_email_notify_subject));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_email_notify_doc));
		result.Add(new Sybase.PowerBuilder.PBAny(this.req_sms_notify_message));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_count_only));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_priority));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_note));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_auto_help_notes));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_name_type));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_count_ind));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_allowance_no));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_on_date));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_auto_save_attach));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_edms_link));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_email_notify_message));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_email_notify_subject));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_email_notify_doc));
		result.Add(new Sybase.PowerBuilder.PBAny(this.func_sms_notify_message));
		result.Add(new Sybase.PowerBuilder.PBAny(this.serv_note));
		result.Add(new Sybase.PowerBuilder.PBAny(this.serv_auto_help_notes));
		result.Add(new Sybase.PowerBuilder.PBAny(this.name_type));
		// web_attach is the 100th element and is wrapped as it stands, like udf_dets at 37.
		result.Add(new Sybase.PowerBuilder.PBAny(this.web_attach));
		result.Add(new Sybase.PowerBuilder.PBAny(this.show_cust_notify));
		result.Add(new Sybase.PowerBuilder.PBAny(this.notify_cust_allocation));
		result.Add(new Sybase.PowerBuilder.PBAny(this.locn_x_coord));
		result.Add(new Sybase.PowerBuilder.PBAny(this.locn_y_coord));
		// status_txt is the 105th and last Add. A new field has to be added at the matching place
		// here, in Clone, in the operator's positions and in the declarations.
		result.Add(new Sybase.PowerBuilder.PBAny(this.status_txt));
		// Returns the flat array. Its length is always 105, because every path through this method
		// makes exactly 105 Adds.
		return result;
	}
	/// <summary>
	/// Scalar fields start at the library's DefaultValue for their type. These declarations follow
	/// the same order as Clone, the operator and ToUnboundedAnyArray, which helps in checking the
	/// lists against one another. The positions themselves come from those member lists, not from
	/// this order.
	/// </summary>
	public Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ref_no = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// inp_date is one of three PBDateTime fields; the others are req_on_date and func_on_date.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime inp_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString desc_issue = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString priority_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString pref_title = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString given_names = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString cust_house = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString cust_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString street_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString type_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString postcode = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString telephone = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString email_address = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString loc_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString loc_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString loc_desc = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString loc_street = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString loc_str_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString loc_locality = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString company = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString address_desc = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_inst = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString data_source = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString how_received = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString received_by = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString centre = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString responsible_officer = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString status = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString category = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// udf_dets starts as a c__request_udf_list made by the current session's CreateInstance rather
	/// than by new. Every construction of this structure therefore depends on
	/// PBSessionBase.GetCurrentSession returning a session, including the construction inside the
	/// explicit operator.
	/// </summary>
	public c__request_udf_list udf_dets = (c__request_udf_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString request_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString function_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString srf_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString how_received_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString received_by_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString waiting_cust = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString resp_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString customer_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString customer_address = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString location_address = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString notify_cust = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString service_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString request_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString function_name = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// name_id, address_id and location_id are PBLong, unlike the name and address text fields
	/// above them, which are all PBString.
	/// </summary>
	public Sybase.PowerBuilder.PBLong name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// The attribute records c__address_details as the element type, the same type that is passed
	/// to the array constructor below. Each of the four array fields is declared with its attribute
	/// and constructor argument in agreement like this.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__address_details))]
	public Sybase.PowerBuilder.PBUnboundedArray merit_cust_addr_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__address_details));
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__address_details))]
	public Sybase.PowerBuilder.PBUnboundedArray merit_loc_addr_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__address_details));
	/// <summary>
	/// merit_name_det names c__name_details as its element type in both the attribute and the
	/// constructor.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__name_details))]
	public Sybase.PowerBuilder.PBUnboundedArray merit_name_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__name_details));
	public Sybase.PowerBuilder.PBString merit_cust_addr = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// mert_loc_addr is a single PBString, separate from the merit_loc_addr_det array declared
	/// above.
	/// </summary>
	public Sybase.PowerBuilder.PBString mert_loc_addr = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong facility_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// facility_det names c__facility_list_det in both the attribute and the constructor; the
	/// operator reads it at position 66.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__facility_list_det))]
	public Sybase.PowerBuilder.PBUnboundedArray facility_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__facility_list_det));
	public Sybase.PowerBuilder.PBString facility_address = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_need_function = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_priority = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_note = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_auto_help_notes = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_count_ind = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// req_allowance_no and req_on_date are the only fields in the req_ block that are not strings;
	/// the operator reads them at 75 and 76.
	/// </summary>
	public Sybase.PowerBuilder.PBLong req_allowance_no = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime req_on_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString req_auto_save_attach = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_edms_link = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_email_notify_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_email_notify_subject = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_email_notify_doc = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_sms_notify_message = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The func_ fields carry the same suffixes as the req_ block apart from need_function, with
	/// count_only placed before priority rather than after it.
	/// </summary>
	public Sybase.PowerBuilder.PBString func_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_priority = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_note = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_auto_help_notes = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_count_ind = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong func_allowance_no = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime func_on_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString func_auto_save_attach = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_edms_link = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_email_notify_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_email_notify_subject = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_email_notify_doc = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString func_sms_notify_message = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// serv_note and serv_auto_help_notes are plain strings and have no long or date-time fields
	/// with them.
	/// </summary>
	public Sybase.PowerBuilder.PBString serv_note = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString serv_auto_help_notes = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString name_type = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// web_attach is created through the session's CreateInstance in the same way as udf_dets, so
	/// constructing one instance makes two such calls.
	/// </summary>
	public c__attach_list web_attach = (c__attach_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__attach_list));
	public Sybase.PowerBuilder.PBString show_cust_notify = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString notify_cust_allocation = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// locn_x_coord and locn_y_coord are held as PBString, not as numbers, and are copied and
	/// converted as strings in every member of this class.
	/// </summary>
	public Sybase.PowerBuilder.PBString locn_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString locn_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString status_txt = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The constructor body is empty because every field gets its value from its initializer, which
	/// runs before this body. The explicit operator relies on this when it calls new and then
	/// overwrites each field.
	/// </summary>
	public c__web_input_details()
	{
	}
}
