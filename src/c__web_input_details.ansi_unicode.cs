/*
 * Defines two marshalling mirrors of the PowerBuilder structure c__web_input_details: one whose
 * strings cross to native code as ANSI, one whose strings cross as Unicode. Each mirror holds the
 * same fields, in the same order, as plain .NET types (int, string and DateTime) plus two nested
 * list mirrors of the matching character set. Each mirror also carries a pair of implicit
 * conversions. Converting from c__web_input_details copies every field out through casts from the
 * PowerBuilder value types. Converting back allocates a fresh c__web_input_details and casts each
 * field into PBLong, PBString, PBDateTime or the nested list type, so any changes made to a mirror
 * reach PowerBuilder code only through that returned object.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with Pack = 1 places each field directly after the previous one with no
/// alignment padding, and CharSet.Ansi makes every string field marshal as a pointer to a narrow,
/// null-terminated string. Example in a 64-bit process: request_id takes bytes 0 to 3, so the
/// ref_no pointer occupies bytes 4 to 11 rather than starting at byte 8, and the native definition
/// must use the same packing to read it.
/// </summary>
[StructLayout( LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi )]
public struct c__web_input_details_ansi
{
	/// <summary>
	/// Field order is the native layout. Moving, adding or removing a field here shifts the offset
	/// of every later field, so this struct, the Unicode struct and the native definition they are
	/// marshalled against must change together.
	/// </summary>
	public int request_id;
	/// <summary>
	/// Each string field is marshalled as its own pointer, so a null string here crosses as a null
	/// pointer rather than as an empty string.
	/// </summary>
	public string ref_no;
	/// <summary>
	/// One of three DateTime fields, with req_on_date and func_on_date. All three are filled from,
	/// and written back through, PBDateTime in the conversions below.
	/// </summary>
	public DateTime inp_date;
	public string desc_issue;
	public string priority_code;
	public string priority_name;
	public string pref_title;
	public string given_names;
	public string surname;
	public string cust_house;
	public string cust_suffix;
	public string street_name;
	public string type_name;
	public string locality_name;
	public string postcode;
	public string telephone;
	public string work_phone;
	public string email_address;
	public string loc_house_no;
	public string loc_suffix;
	public string loc_desc;
	public string loc_street;
	public string loc_str_type;
	public string loc_locality;
	public string company;
	public string mobile_no;
	public string address_desc;
	public string req_inst;
	public string provider_no;
	public string data_source;
	public string how_received;
	public string received_by;
	public string centre;
	public string responsible_officer;
	public string status;
	public string category;
	/// <summary>
	/// The type of this field is the ANSI list mirror, and both operators below cast to and from
	/// it. The ANSI struct must therefore always pair with c__request_udf_list_ansi, never with the
	/// Unicode list type.
	/// </summary>
	public c__request_udf_list_ansi udf_dets;
	/// <summary>
	/// Like every int field here, this one is cast from and to PBLong in the conversions, so its
	/// value is limited to the 32-bit signed range of int.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public string service_code;
	public string request_code;
	public string function_code;
	public string srf_name;
	public string how_received_code;
	public string received_by_code;
	public string waiting_cust;
	public string resp_officer_code;
	public string customer_name;
	public string customer_address;
	public string location_address;
	public string req_type_code;
	public string req_type_name;
	public string notify_cust;
	public string service_name;
	public string request_name;
	public string function_name;
	/// <summary>
	/// The three id fields are ints and pass through PBLong like request_id. A zero here after
	/// conversion means either a zero on the PowerBuilder side or a field that was never filled.
	/// </summary>
	public int name_id;
	public int address_id;
	public int location_id;
	/// <summary>
	/// merit_cust_addr and mert_loc_addr are matched by exact name in all four conversion operators
	/// and in the PowerBuilder structure. Renaming one means renaming it in every one of those
	/// places.
	/// </summary>
	public string merit_cust_addr;
	public string mert_loc_addr;
	public int facility_id;
	public string facility_address;
	public string req_need_function;
	public string req_priority;
	public string req_count_only;
	public string req_note;
	public string req_auto_help_notes;
	public string req_name_type;
	public string req_count_ind;
	/// <summary>
	/// An int between string fields. With Pack = 1 it takes exactly 4 bytes and is not padded, so
	/// the string pointer after it may sit at an offset that is not a multiple of 8.
	/// </summary>
	public int req_allowance_no;
	public DateTime req_on_date;
	public string req_auto_save_attach;
	public string req_edms_link;
	public string req_email_notify_message;
	public string req_email_notify_subject;
	public string req_email_notify_doc;
	public string req_sms_notify_message;
	public string func_count_only;
	public string func_priority;
	public string func_note;
	public string func_auto_help_notes;
	public string func_name_type;
	public string func_count_ind;
	public int func_allowance_no;
	public DateTime func_on_date;
	public string func_auto_save_attach;
	public string func_edms_link;
	public string func_email_notify_message;
	public string func_email_notify_subject;
	public string func_email_notify_doc;
	public string func_sms_notify_message;
	public string serv_note;
	public string serv_auto_help_notes;
	public string name_type;
	/// <summary>
	/// The ANSI attachment list mirror. Like udf_dets, it is converted with the casts defined for
	/// c__attach_list_ansi, so how its elements are copied is decided by that type, not by this
	/// struct.
	/// </summary>
	public c__attach_list_ansi web_attach;
	public string show_cust_notify;
	public string notify_cust_allocation;
	public string locn_x_coord;
	public string locn_y_coord;
	/// <summary>
	/// status_txt is the last field. A new field added after it still changes the total size, and
	/// it must also be added to all four operators: a field missing from an operator stays null or
	/// 0 in the struct, or keeps whatever new c__web_input_details() gives it in the object.
	/// </summary>
	public string status_txt;

	/// <summary>
	/// Builds a new ANSI mirror from a PowerBuilder structure by casting each PowerBuilder-typed
	/// field to its plain .NET type. Because the operator is implicit, it runs wherever a
	/// c__web_input_details is assigned or passed where this struct is expected, with no visible
	/// cast at the call site. The result is a separate struct value, so writes to it do not reach
	/// other until it is converted back.
	/// </summary>
	public static implicit operator c__web_input_details_ansi( c__web_input_details other)
	{
		// The object initializer sets the fields in declaration order, and the list must name
		// every field. A field left out keeps its default value: null for strings, 0 for ints and
		// DateTime.MinValue for dates.
		return new c__web_input_details_ansi()
		{
			request_id	= (int)other.request_id,
			ref_no	= (string)other.ref_no,
			inp_date	= (DateTime)other.inp_date,
			desc_issue	= (string)other.desc_issue,
			priority_code	= (string)other.priority_code,
			priority_name	= (string)other.priority_name,
			pref_title	= (string)other.pref_title,
			given_names	= (string)other.given_names,
			surname	= (string)other.surname,
			cust_house	= (string)other.cust_house,
			cust_suffix	= (string)other.cust_suffix,
			street_name	= (string)other.street_name,
			type_name	= (string)other.type_name,
			locality_name	= (string)other.locality_name,
			postcode	= (string)other.postcode,
			telephone	= (string)other.telephone,
			work_phone	= (string)other.work_phone,
			email_address	= (string)other.email_address,
			loc_house_no	= (string)other.loc_house_no,
			loc_suffix	= (string)other.loc_suffix,
			loc_desc	= (string)other.loc_desc,
			loc_street	= (string)other.loc_street,
			loc_str_type	= (string)other.loc_str_type,
			loc_locality	= (string)other.loc_locality,
			company	= (string)other.company,
			mobile_no	= (string)other.mobile_no,
			address_desc	= (string)other.address_desc,
			req_inst	= (string)other.req_inst,
			provider_no	= (string)other.provider_no,
			data_source	= (string)other.data_source,
			how_received	= (string)other.how_received,
			received_by	= (string)other.received_by,
			centre	= (string)other.centre,
			responsible_officer	= (string)other.responsible_officer,
			status	= (string)other.status,
			category	= (string)other.category,
			udf_dets	= (c__request_udf_list_ansi)other.udf_dets,
			ws_status	= (int)other.ws_status,
			ws_message	= (string)other.ws_message,
			service_code	= (string)other.service_code,
			request_code	= (string)other.request_code,
			function_code	= (string)other.function_code,
			srf_name	= (string)other.srf_name,
			how_received_code	= (string)other.how_received_code,
			received_by_code	= (string)other.received_by_code,
			waiting_cust	= (string)other.waiting_cust,
			resp_officer_code	= (string)other.resp_officer_code,
			customer_name	= (string)other.customer_name,
			customer_address	= (string)other.customer_address,
			location_address	= (string)other.location_address,
			req_type_code	= (string)other.req_type_code,
			req_type_name	= (string)other.req_type_name,
			notify_cust	= (string)other.notify_cust,
			service_name	= (string)other.service_name,
			request_name	= (string)other.request_name,
			function_name	= (string)other.function_name,
			name_id	= (int)other.name_id,
			address_id	= (int)other.address_id,
			location_id	= (int)other.location_id,
			merit_cust_addr	= (string)other.merit_cust_addr,
			mert_loc_addr	= (string)other.mert_loc_addr,
			facility_id	= (int)other.facility_id,
			facility_address	= (string)other.facility_address,
			req_need_function	= (string)other.req_need_function,
			req_priority	= (string)other.req_priority,
			req_count_only	= (string)other.req_count_only,
			req_note	= (string)other.req_note,
			req_auto_help_notes	= (string)other.req_auto_help_notes,
			req_name_type	= (string)other.req_name_type,
			req_count_ind	= (string)other.req_count_ind,
			req_allowance_no	= (int)other.req_allowance_no,
			req_on_date	= (DateTime)other.req_on_date,
			req_auto_save_attach	= (string)other.req_auto_save_attach,
			req_edms_link	= (string)other.req_edms_link,
			req_email_notify_message	= (string)other.req_email_notify_message,
			req_email_notify_subject	= (string)other.req_email_notify_subject,
			req_email_notify_doc	= (string)other.req_email_notify_doc,
			req_sms_notify_message	= (string)other.req_sms_notify_message,
			func_count_only	= (string)other.func_count_only,
			func_priority	= (string)other.func_priority,
			func_note	= (string)other.func_note,
			func_auto_help_notes	= (string)other.func_auto_help_notes,
			func_name_type	= (string)other.func_name_type,
			func_count_ind	= (string)other.func_count_ind,
			func_allowance_no	= (int)other.func_allowance_no,
			func_on_date	= (DateTime)other.func_on_date,
			func_auto_save_attach	= (string)other.func_auto_save_attach,
			func_edms_link	= (string)other.func_edms_link,
			func_email_notify_message	= (string)other.func_email_notify_message,
			func_email_notify_subject	= (string)other.func_email_notify_subject,
			func_email_notify_doc	= (string)other.func_email_notify_doc,
			func_sms_notify_message	= (string)other.func_sms_notify_message,
			serv_note	= (string)other.serv_note,
			serv_auto_help_notes	= (string)other.serv_auto_help_notes,
			name_type	= (string)other.name_type,
			web_attach	= (c__attach_list_ansi)other.web_attach,
			show_cust_notify	= (string)other.show_cust_notify,
			notify_cust_allocation	= (string)other.notify_cust_allocation,
			locn_x_coord	= (string)other.locn_x_coord,
			locn_y_coord	= (string)other.locn_y_coord,
			status_txt	= (string)other.status_txt
		};
	}
	
	/// <summary>
	/// Reverse conversion. It does not update an existing c__web_input_details; it allocates a new
	/// one and fills it field by field. After native code has changed the mirror, the caller must
	/// use the object this operator returns. Each int goes through PBLong, each string through
	/// PBString and each DateTime through PBDateTime, using the conversions those
	/// Sybase.PowerBuilder types provide.
	/// </summary>
	public static implicit operator c__web_input_details( c__web_input_details_ansi other)
	{
		// Fields not assigned below keep whatever the parameterless constructor leaves in them.
		// This is why the assignment list has to cover every field of the struct.
		c__web_input_details result = new c__web_input_details ();
			result.request_id	= (PBLong)other.request_id;
			result.ref_no	= (PBString)other.ref_no;
			// inp_date crosses back as PBDateTime. A DateTime left at its default in the struct
			// arrives as that default value, not as an empty PowerBuilder date.
			result.inp_date	= (PBDateTime)other.inp_date;
			result.desc_issue	= (PBString)other.desc_issue;
			result.priority_code	= (PBString)other.priority_code;
			result.priority_name	= (PBString)other.priority_name;
			result.pref_title	= (PBString)other.pref_title;
			result.given_names	= (PBString)other.given_names;
			result.surname	= (PBString)other.surname;
			result.cust_house	= (PBString)other.cust_house;
			result.cust_suffix	= (PBString)other.cust_suffix;
			result.street_name	= (PBString)other.street_name;
			result.type_name	= (PBString)other.type_name;
			result.locality_name	= (PBString)other.locality_name;
			result.postcode	= (PBString)other.postcode;
			result.telephone	= (PBString)other.telephone;
			result.work_phone	= (PBString)other.work_phone;
			result.email_address	= (PBString)other.email_address;
			result.loc_house_no	= (PBString)other.loc_house_no;
			result.loc_suffix	= (PBString)other.loc_suffix;
			result.loc_desc	= (PBString)other.loc_desc;
			result.loc_street	= (PBString)other.loc_street;
			result.loc_str_type	= (PBString)other.loc_str_type;
			result.loc_locality	= (PBString)other.loc_locality;
			result.company	= (PBString)other.company;
			result.mobile_no	= (PBString)other.mobile_no;
			result.address_desc	= (PBString)other.address_desc;
			result.req_inst	= (PBString)other.req_inst;
			result.provider_no	= (PBString)other.provider_no;
			result.data_source	= (PBString)other.data_source;
			result.how_received	= (PBString)other.how_received;
			result.received_by	= (PBString)other.received_by;
			result.centre	= (PBString)other.centre;
			result.responsible_officer	= (PBString)other.responsible_officer;
			result.status	= (PBString)other.status;
			result.category	= (PBString)other.category;
			// The nested list is converted with the cast from c__request_udf_list_ansi to
			// c__request_udf_list, which is defined by those list types. Its contents end up in
			// the new object only through that cast.
			result.udf_dets	= (c__request_udf_list)other.udf_dets;
			result.ws_status	= (PBLong)other.ws_status;
			result.ws_message	= (PBString)other.ws_message;
			result.service_code	= (PBString)other.service_code;
			result.request_code	= (PBString)other.request_code;
			result.function_code	= (PBString)other.function_code;
			result.srf_name	= (PBString)other.srf_name;
			result.how_received_code	= (PBString)other.how_received_code;
			result.received_by_code	= (PBString)other.received_by_code;
			result.waiting_cust	= (PBString)other.waiting_cust;
			result.resp_officer_code	= (PBString)other.resp_officer_code;
			result.customer_name	= (PBString)other.customer_name;
			result.customer_address	= (PBString)other.customer_address;
			result.location_address	= (PBString)other.location_address;
			result.req_type_code	= (PBString)other.req_type_code;
			result.req_type_name	= (PBString)other.req_type_name;
			result.notify_cust	= (PBString)other.notify_cust;
			result.service_name	= (PBString)other.service_name;
			result.request_name	= (PBString)other.request_name;
			result.function_name	= (PBString)other.function_name;
			result.name_id	= (PBLong)other.name_id;
			result.address_id	= (PBLong)other.address_id;
			result.location_id	= (PBLong)other.location_id;
			result.merit_cust_addr	= (PBString)other.merit_cust_addr;
			result.mert_loc_addr	= (PBString)other.mert_loc_addr;
			result.facility_id	= (PBLong)other.facility_id;
			result.facility_address	= (PBString)other.facility_address;
			result.req_need_function	= (PBString)other.req_need_function;
			result.req_priority	= (PBString)other.req_priority;
			result.req_count_only	= (PBString)other.req_count_only;
			result.req_note	= (PBString)other.req_note;
			result.req_auto_help_notes	= (PBString)other.req_auto_help_notes;
			result.req_name_type	= (PBString)other.req_name_type;
			result.req_count_ind	= (PBString)other.req_count_ind;
			// req_allowance_no and func_allowance_no are the only ints among the req_ and func_
			// fields. Keep them cast to PBLong, not PBString, or the assignment to the
			// PowerBuilder field changes type.
			result.req_allowance_no	= (PBLong)other.req_allowance_no;
			result.req_on_date	= (PBDateTime)other.req_on_date;
			result.req_auto_save_attach	= (PBString)other.req_auto_save_attach;
			result.req_edms_link	= (PBString)other.req_edms_link;
			result.req_email_notify_message	= (PBString)other.req_email_notify_message;
			result.req_email_notify_subject	= (PBString)other.req_email_notify_subject;
			result.req_email_notify_doc	= (PBString)other.req_email_notify_doc;
			result.req_sms_notify_message	= (PBString)other.req_sms_notify_message;
			result.func_count_only	= (PBString)other.func_count_only;
			result.func_priority	= (PBString)other.func_priority;
			result.func_note	= (PBString)other.func_note;
			result.func_auto_help_notes	= (PBString)other.func_auto_help_notes;
			result.func_name_type	= (PBString)other.func_name_type;
			result.func_count_ind	= (PBString)other.func_count_ind;
			result.func_allowance_no	= (PBLong)other.func_allowance_no;
			result.func_on_date	= (PBDateTime)other.func_on_date;
			result.func_auto_save_attach	= (PBString)other.func_auto_save_attach;
			result.func_edms_link	= (PBString)other.func_edms_link;
			result.func_email_notify_message	= (PBString)other.func_email_notify_message;
			result.func_email_notify_subject	= (PBString)other.func_email_notify_subject;
			result.func_email_notify_doc	= (PBString)other.func_email_notify_doc;
			result.func_sms_notify_message	= (PBString)other.func_sms_notify_message;
			result.serv_note	= (PBString)other.serv_note;
			result.serv_auto_help_notes	= (PBString)other.serv_auto_help_notes;
			result.name_type	= (PBString)other.name_type;
			// The attachment list returns through the cast from c__attach_list_ansi to
			// c__attach_list. As with udf_dets, the copy rules belong to those list types.
			result.web_attach	= (c__attach_list)other.web_attach;
			result.show_cust_notify	= (PBString)other.show_cust_notify;
			result.notify_cust_allocation	= (PBString)other.notify_cust_allocation;
			result.locn_x_coord	= (PBString)other.locn_x_coord;
			result.locn_y_coord	= (PBString)other.locn_y_coord;
			// The last assignment mirrors the last struct field. Comparing this list against the
			// field list is the quickest way to check that a new field was not missed.
			result.status_txt	= (PBString)other.status_txt;
		return result;
	}
}

/// <summary>
/// Uses the same packing and field order as the ANSI struct, but CharSet.Unicode makes string
/// fields marshal as pointers to UTF-16 strings of two bytes per character. Example: a ref_no of
/// "AB" crosses as 6 bytes including the terminator here, against 3 bytes in the ANSI struct, so
/// the native side must expect wide strings when given this struct.
/// </summary>
[StructLayout( LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode )]
public struct c__web_input_details_unicode
{
	/// <summary>
	/// The field list must stay identical in name, type and order to c__web_input_details_ansi,
	/// except for the two nested list types, which switch to their Unicode mirrors. The character
	/// set is the only other difference.
	/// </summary>
	public int request_id;
	/// <summary>
	/// With CharSet.Unicode this pointer refers to a wide string. Text outside the ANSI code page
	/// survives here, where the ANSI struct may not carry it unchanged.
	/// </summary>
	public string ref_no;
	public DateTime inp_date;
	public string desc_issue;
	public string priority_code;
	public string priority_name;
	public string pref_title;
	public string given_names;
	public string surname;
	public string cust_house;
	public string cust_suffix;
	public string street_name;
	public string type_name;
	public string locality_name;
	public string postcode;
	public string telephone;
	public string work_phone;
	public string email_address;
	public string loc_house_no;
	public string loc_suffix;
	public string loc_desc;
	public string loc_street;
	public string loc_str_type;
	public string loc_locality;
	public string company;
	public string mobile_no;
	public string address_desc;
	public string req_inst;
	public string provider_no;
	public string data_source;
	public string how_received;
	public string received_by;
	public string centre;
	public string responsible_officer;
	public string status;
	public string category;
	/// <summary>
	/// The Unicode list mirror. Both operators in this struct cast to and from
	/// c__request_udf_list_unicode, so the nested data uses the same character set as the outer
	/// struct.
	/// </summary>
	public c__request_udf_list_unicode udf_dets;
	public int ws_status;
	public string ws_message;
	public string service_code;
	public string request_code;
	public string function_code;
	public string srf_name;
	public string how_received_code;
	public string received_by_code;
	public string waiting_cust;
	public string resp_officer_code;
	public string customer_name;
	public string customer_address;
	public string location_address;
	public string req_type_code;
	public string req_type_name;
	public string notify_cust;
	public string service_name;
	public string request_name;
	public string function_name;
	public int name_id;
	public int address_id;
	public int location_id;
	public string merit_cust_addr;
	public string mert_loc_addr;
	public int facility_id;
	public string facility_address;
	public string req_need_function;
	public string req_priority;
	public string req_count_only;
	public string req_note;
	public string req_auto_help_notes;
	public string req_name_type;
	public string req_count_ind;
	/// <summary>
	/// An int between string fields. As in the ANSI struct, Pack = 1 leaves no padding around it,
	/// so the following pointer's offset depends on everything before it.
	/// </summary>
	public int req_allowance_no;
	public DateTime req_on_date;
	public string req_auto_save_attach;
	public string req_edms_link;
	public string req_email_notify_message;
	public string req_email_notify_subject;
	public string req_email_notify_doc;
	public string req_sms_notify_message;
	public string func_count_only;
	public string func_priority;
	public string func_note;
	public string func_auto_help_notes;
	public string func_name_type;
	public string func_count_ind;
	public int func_allowance_no;
	public DateTime func_on_date;
	public string func_auto_save_attach;
	public string func_edms_link;
	public string func_email_notify_message;
	public string func_email_notify_subject;
	public string func_email_notify_doc;
	public string func_sms_notify_message;
	public string serv_note;
	public string serv_auto_help_notes;
	public string name_type;
	/// <summary>
	/// The Unicode attachment list mirror, converted through the c__attach_list_unicode casts in
	/// both directions.
	/// </summary>
	public c__attach_list_unicode web_attach;
	public string show_cust_notify;
	public string notify_cust_allocation;
	public string locn_x_coord;
	public string locn_y_coord;
	/// <summary>
	/// The final field, matching status_txt at the end of the ANSI struct. Both structs must end
	/// with the same field for their layouts to stay aligned with each other.
	/// </summary>
	public string status_txt;

	/// <summary>
	/// Builds a Unicode mirror from a PowerBuilder structure with the same per-field casts as the
	/// ANSI operator. Only the nested list casts target the Unicode list types. The operator is
	/// implicit, so it runs silently wherever this struct is expected, and the copy is detached
	/// from other.
	/// </summary>
	public static implicit operator c__web_input_details_unicode( c__web_input_details other)
	{
		// Every field is named in the initializer. One left out would be null, 0 or
		// DateTime.MinValue in the struct handed to native code.
		return new c__web_input_details_unicode()
		{
			request_id	= (int)other.request_id,
			ref_no	= (string)other.ref_no,
			inp_date	= (DateTime)other.inp_date,
			desc_issue	= (string)other.desc_issue,
			priority_code	= (string)other.priority_code,
			priority_name	= (string)other.priority_name,
			pref_title	= (string)other.pref_title,
			given_names	= (string)other.given_names,
			surname	= (string)other.surname,
			cust_house	= (string)other.cust_house,
			cust_suffix	= (string)other.cust_suffix,
			street_name	= (string)other.street_name,
			type_name	= (string)other.type_name,
			locality_name	= (string)other.locality_name,
			postcode	= (string)other.postcode,
			telephone	= (string)other.telephone,
			work_phone	= (string)other.work_phone,
			email_address	= (string)other.email_address,
			loc_house_no	= (string)other.loc_house_no,
			loc_suffix	= (string)other.loc_suffix,
			loc_desc	= (string)other.loc_desc,
			loc_street	= (string)other.loc_street,
			loc_str_type	= (string)other.loc_str_type,
			loc_locality	= (string)other.loc_locality,
			company	= (string)other.company,
			mobile_no	= (string)other.mobile_no,
			address_desc	= (string)other.address_desc,
			req_inst	= (string)other.req_inst,
			provider_no	= (string)other.provider_no,
			data_source	= (string)other.data_source,
			how_received	= (string)other.how_received,
			received_by	= (string)other.received_by,
			centre	= (string)other.centre,
			responsible_officer	= (string)other.responsible_officer,
			status	= (string)other.status,
			category	= (string)other.category,
			udf_dets	= (c__request_udf_list_unicode)other.udf_dets,
			ws_status	= (int)other.ws_status,
			ws_message	= (string)other.ws_message,
			service_code	= (string)other.service_code,
			request_code	= (string)other.request_code,
			function_code	= (string)other.function_code,
			srf_name	= (string)other.srf_name,
			how_received_code	= (string)other.how_received_code,
			received_by_code	= (string)other.received_by_code,
			waiting_cust	= (string)other.waiting_cust,
			resp_officer_code	= (string)other.resp_officer_code,
			customer_name	= (string)other.customer_name,
			customer_address	= (string)other.customer_address,
			location_address	= (string)other.location_address,
			req_type_code	= (string)other.req_type_code,
			req_type_name	= (string)other.req_type_name,
			notify_cust	= (string)other.notify_cust,
			service_name	= (string)other.service_name,
			request_name	= (string)other.request_name,
			function_name	= (string)other.function_name,
			name_id	= (int)other.name_id,
			address_id	= (int)other.address_id,
			location_id	= (int)other.location_id,
			merit_cust_addr	= (string)other.merit_cust_addr,
			mert_loc_addr	= (string)other.mert_loc_addr,
			facility_id	= (int)other.facility_id,
			facility_address	= (string)other.facility_address,
			req_need_function	= (string)other.req_need_function,
			req_priority	= (string)other.req_priority,
			req_count_only	= (string)other.req_count_only,
			req_note	= (string)other.req_note,
			req_auto_help_notes	= (string)other.req_auto_help_notes,
			req_name_type	= (string)other.req_name_type,
			req_count_ind	= (string)other.req_count_ind,
			req_allowance_no	= (int)other.req_allowance_no,
			req_on_date	= (DateTime)other.req_on_date,
			req_auto_save_attach	= (string)other.req_auto_save_attach,
			req_edms_link	= (string)other.req_edms_link,
			req_email_notify_message	= (string)other.req_email_notify_message,
			req_email_notify_subject	= (string)other.req_email_notify_subject,
			req_email_notify_doc	= (string)other.req_email_notify_doc,
			req_sms_notify_message	= (string)other.req_sms_notify_message,
			func_count_only	= (string)other.func_count_only,
			func_priority	= (string)other.func_priority,
			func_note	= (string)other.func_note,
			func_auto_help_notes	= (string)other.func_auto_help_notes,
			func_name_type	= (string)other.func_name_type,
			func_count_ind	= (string)other.func_count_ind,
			func_allowance_no	= (int)other.func_allowance_no,
			func_on_date	= (DateTime)other.func_on_date,
			func_auto_save_attach	= (string)other.func_auto_save_attach,
			func_edms_link	= (string)other.func_edms_link,
			func_email_notify_message	= (string)other.func_email_notify_message,
			func_email_notify_subject	= (string)other.func_email_notify_subject,
			func_email_notify_doc	= (string)other.func_email_notify_doc,
			func_sms_notify_message	= (string)other.func_sms_notify_message,
			serv_note	= (string)other.serv_note,
			serv_auto_help_notes	= (string)other.serv_auto_help_notes,
			name_type	= (string)other.name_type,
			web_attach	= (c__attach_list_unicode)other.web_attach,
			show_cust_notify	= (string)other.show_cust_notify,
			notify_cust_allocation	= (string)other.notify_cust_allocation,
			locn_x_coord	= (string)other.locn_x_coord,
			locn_y_coord	= (string)other.locn_y_coord,
			status_txt	= (string)other.status_txt
		};
	}
	
	/// <summary>
	/// Converts a Unicode mirror back into a new c__web_input_details using PBLong, PBString,
	/// PBDateTime and the non-mirror list types. Like the ANSI counterpart, it returns a fresh
	/// object, so results must be read from the return value, not from any object the struct was
	/// first made from.
	/// </summary>
	public static implicit operator c__web_input_details( c__web_input_details_unicode other)
	{
		// Fields not assigned below keep the values set by the parameterless constructor of
		// c__web_input_details.
		c__web_input_details result = new c__web_input_details ();
			result.request_id	= (PBLong)other.request_id;
			result.ref_no	= (PBString)other.ref_no;
			// Dates cross back through PBDateTime. The struct's DateTime value is whatever the
			// marshaller or caller left in it, so a date never set arrives as DateTime.MinValue.
			result.inp_date	= (PBDateTime)other.inp_date;
			result.desc_issue	= (PBString)other.desc_issue;
			result.priority_code	= (PBString)other.priority_code;
			result.priority_name	= (PBString)other.priority_name;
			result.pref_title	= (PBString)other.pref_title;
			result.given_names	= (PBString)other.given_names;
			result.surname	= (PBString)other.surname;
			result.cust_house	= (PBString)other.cust_house;
			result.cust_suffix	= (PBString)other.cust_suffix;
			result.street_name	= (PBString)other.street_name;
			result.type_name	= (PBString)other.type_name;
			result.locality_name	= (PBString)other.locality_name;
			result.postcode	= (PBString)other.postcode;
			result.telephone	= (PBString)other.telephone;
			result.work_phone	= (PBString)other.work_phone;
			result.email_address	= (PBString)other.email_address;
			result.loc_house_no	= (PBString)other.loc_house_no;
			result.loc_suffix	= (PBString)other.loc_suffix;
			result.loc_desc	= (PBString)other.loc_desc;
			result.loc_street	= (PBString)other.loc_street;
			result.loc_str_type	= (PBString)other.loc_str_type;
			result.loc_locality	= (PBString)other.loc_locality;
			result.company	= (PBString)other.company;
			result.mobile_no	= (PBString)other.mobile_no;
			result.address_desc	= (PBString)other.address_desc;
			result.req_inst	= (PBString)other.req_inst;
			result.provider_no	= (PBString)other.provider_no;
			result.data_source	= (PBString)other.data_source;
			result.how_received	= (PBString)other.how_received;
			result.received_by	= (PBString)other.received_by;
			result.centre	= (PBString)other.centre;
			result.responsible_officer	= (PBString)other.responsible_officer;
			result.status	= (PBString)other.status;
			result.category	= (PBString)other.category;
			// The Unicode list mirror returns through its cast to c__request_udf_list. The
			// conversion rules for the list elements are defined by those list types.
			result.udf_dets	= (c__request_udf_list)other.udf_dets;
			result.ws_status	= (PBLong)other.ws_status;
			result.ws_message	= (PBString)other.ws_message;
			result.service_code	= (PBString)other.service_code;
			result.request_code	= (PBString)other.request_code;
			result.function_code	= (PBString)other.function_code;
			result.srf_name	= (PBString)other.srf_name;
			result.how_received_code	= (PBString)other.how_received_code;
			result.received_by_code	= (PBString)other.received_by_code;
			result.waiting_cust	= (PBString)other.waiting_cust;
			result.resp_officer_code	= (PBString)other.resp_officer_code;
			result.customer_name	= (PBString)other.customer_name;
			result.customer_address	= (PBString)other.customer_address;
			result.location_address	= (PBString)other.location_address;
			result.req_type_code	= (PBString)other.req_type_code;
			result.req_type_name	= (PBString)other.req_type_name;
			result.notify_cust	= (PBString)other.notify_cust;
			result.service_name	= (PBString)other.service_name;
			result.request_name	= (PBString)other.request_name;
			result.function_name	= (PBString)other.function_name;
			result.name_id	= (PBLong)other.name_id;
			result.address_id	= (PBLong)other.address_id;
			result.location_id	= (PBLong)other.location_id;
			result.merit_cust_addr	= (PBString)other.merit_cust_addr;
			result.mert_loc_addr	= (PBString)other.mert_loc_addr;
			result.facility_id	= (PBLong)other.facility_id;
			result.facility_address	= (PBString)other.facility_address;
			result.req_need_function	= (PBString)other.req_need_function;
			result.req_priority	= (PBString)other.req_priority;
			result.req_count_only	= (PBString)other.req_count_only;
			result.req_note	= (PBString)other.req_note;
			result.req_auto_help_notes	= (PBString)other.req_auto_help_notes;
			result.req_name_type	= (PBString)other.req_name_type;
			result.req_count_ind	= (PBString)other.req_count_ind;
			// One of the int fields cast into PBLong. Its value range is that of a 32-bit signed
			// int in both directions.
			result.req_allowance_no	= (PBLong)other.req_allowance_no;
			result.req_on_date	= (PBDateTime)other.req_on_date;
			result.req_auto_save_attach	= (PBString)other.req_auto_save_attach;
			result.req_edms_link	= (PBString)other.req_edms_link;
			result.req_email_notify_message	= (PBString)other.req_email_notify_message;
			result.req_email_notify_subject	= (PBString)other.req_email_notify_subject;
			result.req_email_notify_doc	= (PBString)other.req_email_notify_doc;
			result.req_sms_notify_message	= (PBString)other.req_sms_notify_message;
			result.func_count_only	= (PBString)other.func_count_only;
			result.func_priority	= (PBString)other.func_priority;
			result.func_note	= (PBString)other.func_note;
			result.func_auto_help_notes	= (PBString)other.func_auto_help_notes;
			result.func_name_type	= (PBString)other.func_name_type;
			result.func_count_ind	= (PBString)other.func_count_ind;
			result.func_allowance_no	= (PBLong)other.func_allowance_no;
			result.func_on_date	= (PBDateTime)other.func_on_date;
			result.func_auto_save_attach	= (PBString)other.func_auto_save_attach;
			result.func_edms_link	= (PBString)other.func_edms_link;
			result.func_email_notify_message	= (PBString)other.func_email_notify_message;
			result.func_email_notify_subject	= (PBString)other.func_email_notify_subject;
			result.func_email_notify_doc	= (PBString)other.func_email_notify_doc;
			result.func_sms_notify_message	= (PBString)other.func_sms_notify_message;
			result.serv_note	= (PBString)other.serv_note;
			result.serv_auto_help_notes	= (PBString)other.serv_auto_help_notes;
			result.name_type	= (PBString)other.name_type;
			// Attachments return through the cast from c__attach_list_unicode to c__attach_list,
			// matching the cast used when the struct was built.
			result.web_attach	= (c__attach_list)other.web_attach;
			result.show_cust_notify	= (PBString)other.show_cust_notify;
			result.notify_cust_allocation	= (PBString)other.notify_cust_allocation;
			result.locn_x_coord	= (PBString)other.locn_x_coord;
			result.locn_y_coord	= (PBString)other.locn_y_coord;
			// Final assignment, matching the last struct field. A field added to the struct
			// without a line here keeps its constructor value in the returned object.
			result.status_txt	= (PBString)other.status_txt;
		return result;
	}
}
