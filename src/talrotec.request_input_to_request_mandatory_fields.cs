/*
 * Defines PowerBuilder structure classes for request input, request links and a request's
 * mandatory fields, together with flat value-type mirrors for native marshaling. Each PBStructure
 * class stores PowerBuilder values and copies itself in Clone. It also round-trips through a
 * positional PBUnboundedAnyArray: ToUnboundedAnyArray writes the fields in declaration order, and
 * the explicit PBAny operator reads them back from index 1 upward in that same order. The _ansi
 * and _unicode structs use sequential, one-byte-packed layout and convert implicitly to and from
 * their class. These conversions narrow PBLong to int, PBString to string and PBDateTime to
 * DateTime.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using System;

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding when
/// marshaled, and CharSet.Unicode marshals every string field as UTF-16. Both implicit operators
/// copy field by field. A field added here or to c__request_input must therefore be added to both
/// operators, or it is silently dropped in that direction.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__request_input_unicode
{
	 public int request_id;
	 public string service_type;
	 public string request_type;
	 public string function_type;
	 public string issue_type;
	 public DateTime request_datetime;
	 public DateTime due_datetime;
	 public string count_only;
	 public string centre;
	 public string priority;
	 public string refer_no;
	 public string input_by;
	 public string how_received;
	 public string request_description;
	 public string request_instruction;
	 public int ws_status;
	 public string ws_message;
	 public string notify_insurance_officer;
	 public string notify_customer;
	 public string customer_notify_msg;
	 public string customer_sms_msg;
	 public string cancel_oninput_notify;
	 /// <summary>
	 /// Narrows each PowerBuilder value to its plain .NET type by explicit cast into a new struct.
	 /// Reassigning fields on other afterwards does not reach the returned value.
	 /// </summary>
	 public static implicit operator c__request_input_unicode(c__request_input other) 
	{
		 c__request_input_unicode retval = new c__request_input_unicode();
		 retval.request_id = (int) other.request_id;
		 retval.service_type = (string) other.service_type;
		 retval.request_type = (string) other.request_type;
		 retval.function_type = (string) other.function_type;
		 retval.issue_type = (string) other.issue_type;
		 retval.request_datetime = (DateTime) other.request_datetime;
		 retval.due_datetime = (DateTime) other.due_datetime;
		 retval.count_only = (string) other.count_only;
		 retval.centre = (string) other.centre;
		 retval.priority = (string) other.priority;
		 retval.refer_no = (string) other.refer_no;
		 retval.input_by = (string) other.input_by;
		 retval.how_received = (string) other.how_received;
		 retval.request_description = (string) other.request_description;
		 retval.request_instruction = (string) other.request_instruction;
		 retval.ws_status = (int) other.ws_status;
		 retval.ws_message = (string) other.ws_message;
		 retval.notify_insurance_officer = (string) other.notify_insurance_officer;
		 retval.notify_customer = (string) other.notify_customer;
		 retval.customer_notify_msg = (string) other.customer_notify_msg;
		 retval.customer_sms_msg = (string) other.customer_sms_msg;
		 retval.cancel_oninput_notify = (string) other.cancel_oninput_notify;
		 return retval;
	}
	 /// <summary>
	 /// Rebuilds a c__request_input by wrapping each .NET value back in PBLong, PBString or
	 /// PBDateTime. The field list mirrors the operator above, so a round trip carries all 22
	 /// fields.
	 /// </summary>
	 public static implicit operator c__request_input(c__request_input_unicode other) 
	{
		 c__request_input retval = new c__request_input();
		 retval.request_id = (PBLong) other.request_id;
		 retval.service_type = (PBString) other.service_type;
		 retval.request_type = (PBString) other.request_type;
		 retval.function_type = (PBString) other.function_type;
		 retval.issue_type = (PBString) other.issue_type;
		 retval.request_datetime = (PBDateTime) other.request_datetime;
		 retval.due_datetime = (PBDateTime) other.due_datetime;
		 retval.count_only = (PBString) other.count_only;
		 retval.centre = (PBString) other.centre;
		 retval.priority = (PBString) other.priority;
		 retval.refer_no = (PBString) other.refer_no;
		 retval.input_by = (PBString) other.input_by;
		 retval.how_received = (PBString) other.how_received;
		 retval.request_description = (PBString) other.request_description;
		 retval.request_instruction = (PBString) other.request_instruction;
		 retval.ws_status = (PBLong) other.ws_status;
		 retval.ws_message = (PBString) other.ws_message;
		 retval.notify_insurance_officer = (PBString) other.notify_insurance_officer;
		 retval.notify_customer = (PBString) other.notify_customer;
		 retval.customer_notify_msg = (PBString) other.customer_notify_msg;
		 retval.customer_sms_msg = (PBString) other.customer_sms_msg;
		 retval.cancel_oninput_notify = (PBString) other.cancel_oninput_notify;
		 return retval;
	}
};

/// <summary>
/// A two-field structure pairing request_id with srf_name. Its positional form puts request_id
/// first and srf_name second, the reverse of c__request_link_details.
/// </summary>
[PBGroup("request_links_details",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__request_links_details : PBStructure
{
	 /// <summary>
	 /// The cast assumes base.Clone() returns an instance of this class. Both fields are then set
	 /// from this instance, so the copy starts with the same values.
	 /// </summary>
	 public override object Clone()
	{
	  c__request_links_details cloned = (c__request_links_details)base.Clone();
	cloned.request_id = request_id;
	cloned.srf_name = srf_name;
	 return cloned;
	}
	 public  c__request_links_details() : base()
	 {}
	 public PBLong request_id = PBLong.DefaultValue;
	 public PBString srf_name = PBString.DefaultValue;

	 /// <summary>
	 /// Accepts either a structure held directly in the PBAny or its flattened array form. In the
	 /// array form, indexes are 1-based and positional, matching what ToUnboundedAnyArray writes.
	 /// Any Value that is neither fails the cast in the else branch.
	 /// </summary>
	 public static explicit operator c__request_links_details(PBAny v)
	{
		 if (v.Value is PBUnboundedArray)
		{
			 // Casts v itself rather than v.Value, relying on the PBAny-to-PBArray conversion to
			 // reach the unbounded array.
			 PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
			 c__request_links_details retval = new c__request_links_details();
			 // Each element goes through object and then PBAny, so the PBAny conversion operators
			 // do the unwrapping into PBLong or PBString.
			 retval.request_id = (PBLong) (PBAny) (object) arr[1];
			 retval.srf_name = (PBString) (PBAny) (object) arr[2];
			 return retval;
		}
		else
		{
			 // An existing structure is returned as is, not cloned, so changes made through the
			 // result also reach the structure held in the PBAny.
			 return (c__request_links_details) v.Value;
		}
	}
	 /// <summary>
	 /// Flattens in declaration order. For request_id 42 and srf_name "X", the array is [42, "X"],
	 /// and reading it back puts 42 at arr[1] into request_id.
	 /// </summary>
	 public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		 PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		 retval.Add(new PBAny(request_id));
		 retval.Add(new PBAny(srf_name));
		 return retval;
	}
};


/// <summary>
/// No CharSet is given, so strings marshal with the StructLayout default, Ansi. Apart from that, it
/// matches the _unicode struct field for field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__request_links_details_ansi
{
	 public int request_id;
	 public string srf_name;
	 /// <summary>
	 /// Copies both fields out of the PowerBuilder structure, narrowing PBLong to int and PBString
	 /// to string. The reverse operator below wraps them back into a new structure.
	 /// </summary>
	 public static implicit operator c__request_links_details_ansi(c__request_links_details other) 
	{
		 c__request_links_details_ansi retval = new c__request_links_details_ansi();
		 retval.request_id = (int) other.request_id;
		 retval.srf_name = (string) other.srf_name;
		 return retval;
	}
	 public static implicit operator c__request_links_details(c__request_links_details_ansi other) 
	{
		 c__request_links_details retval = new c__request_links_details();
		 retval.request_id = (PBLong) other.request_id;
		 retval.srf_name = (PBString) other.srf_name;
		 return retval;
	}
};

/// <summary>
/// Same two fields as the _ansi form, but CharSet.Unicode marshals srf_name as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__request_links_details_unicode
{
	 public int request_id;
	 public string srf_name;
	 public static implicit operator c__request_links_details_unicode(c__request_links_details other) 
	{
		 c__request_links_details_unicode retval = new c__request_links_details_unicode();
		 retval.request_id = (int) other.request_id;
		 retval.srf_name = (string) other.srf_name;
		 return retval;
	}
	 public static implicit operator c__request_links_details(c__request_links_details_unicode other) 
	{
		 c__request_links_details retval = new c__request_links_details();
		 retval.request_id = (PBLong) other.request_id;
		 retval.srf_name = (PBString) other.srf_name;
		 return retval;
	}
};

/// <summary>
/// Wraps ws_message and ws_status together with a nested unbounded array of
/// c__request_links_details records.
/// </summary>
[PBGroup("request_links_list",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__request_links_list : PBStructure
{
	 public override object Clone()
	{
	  c__request_links_list cloned = (c__request_links_list)base.Clone();
	cloned.ws_message = ws_message;
	cloned.ws_status = ws_status;
	// The array is the only field passed through Clone(). Assigning it directly would leave the
	// copy and the original holding the same array object.
	cloned.request_links_dets = (PBUnboundedArray)request_links_dets.Clone();
	 return cloned;
	}
	 public  c__request_links_list() : base()
	 {}
	 public PBString ws_message = PBString.DefaultValue;
	 public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// The PBArray attribute records the element type, matching the type given to the array's
	/// constructor.
	/// </summary>
	[PBArray(typeof(c__request_links_details))]
	 public PBUnboundedArray request_links_dets = new PBUnboundedArray(typeof(c__request_links_details));

	 /// <summary>
	 /// Positions are ws_message at 1, ws_status at 2 and the nested array at 3. Only arr[3] itself
	 /// is unwrapped; its elements are left as stored.
	 /// </summary>
	 public static explicit operator c__request_links_list(PBAny v)
	{
		 if (v.Value is PBUnboundedArray)
		{
			 PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
			 c__request_links_list retval = new c__request_links_list();
			 retval.ws_message = (PBString) (PBAny) (object) arr[1];
			 retval.ws_status = (PBLong) (PBAny) (object) arr[2];
			 retval.request_links_dets = (PBUnboundedArray) (PBArray) (PBAny) (object) arr[3];
			 return retval;
		}
		else
		{
			 return (c__request_links_list) v.Value;
		}
	}
	 /// <summary>
	 /// The nested array is added as a single entry, so a list holding five link records still
	 /// flattens to three entries.
	 /// </summary>
	 public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		 PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		 retval.Add(new PBAny(ws_message));
		 retval.Add(new PBAny(ws_status));
		 retval.Add(new PBAny(request_links_dets));
		 return retval;
	}
};

/// <summary>
/// Carries only ws_message and ws_status, because request_links_dets has no counterpart here.
/// Converting back therefore yields a list whose array is the fresh one from its field initializer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__request_links_list_ansi
{
	 public string ws_message;
	 public int ws_status;
	 public static implicit operator c__request_links_list_ansi(c__request_links_list other) 
	{
		 c__request_links_list_ansi retval = new c__request_links_list_ansi();
		 retval.ws_message = (string) other.ws_message;
		 retval.ws_status = (int) other.ws_status;
		 return retval;
	}
	 public static implicit operator c__request_links_list(c__request_links_list_ansi other) 
	{
		 c__request_links_list retval = new c__request_links_list();
		 retval.ws_message = (PBString) other.ws_message;
		 retval.ws_status = (PBLong) other.ws_status;
		 return retval;
	}
};

/// <summary>
/// Same shape as the _ansi form but with UTF-16 strings. The nested array is likewise not carried
/// across.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__request_links_list_unicode
{
	 public string ws_message;
	 public int ws_status;
	 public static implicit operator c__request_links_list_unicode(c__request_links_list other) 
	{
		 c__request_links_list_unicode retval = new c__request_links_list_unicode();
		 retval.ws_message = (string) other.ws_message;
		 retval.ws_status = (int) other.ws_status;
		 return retval;
	}
	 public static implicit operator c__request_links_list(c__request_links_list_unicode other) 
	{
		 c__request_links_list retval = new c__request_links_list();
		 retval.ws_message = (PBString) other.ws_message;
		 retval.ws_status = (PBLong) other.ws_status;
		 return retval;
	}
};

/// <summary>
/// Holds the same two values as c__request_links_details, but srf_name is declared first. Its
/// positional array is therefore [srf_name, request_id], and the two types' flattened forms are not
/// interchangeable.
/// </summary>
[PBGroup("request_link_details",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__request_link_details : PBStructure
{
	 public override object Clone()
	{
	  c__request_link_details cloned = (c__request_link_details)base.Clone();
	cloned.srf_name = srf_name;
	cloned.request_id = request_id;
	 return cloned;
	}
	 public  c__request_link_details() : base()
	 {}
	 public PBString srf_name = PBString.DefaultValue;
	 public PBLong request_id = PBLong.DefaultValue;

	 /// <summary>
	 /// Here arr[1] is srf_name and arr[2] is request_id, the reverse of c__request_links_details.
	 /// </summary>
	 public static explicit operator c__request_link_details(PBAny v)
	{
		 if (v.Value is PBUnboundedArray)
		{
			 PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
			 c__request_link_details retval = new c__request_link_details();
			 retval.srf_name = (PBString) (PBAny) (object) arr[1];
			 retval.request_id = (PBLong) (PBAny) (object) arr[2];
			 return retval;
		}
		else
		{
			 return (c__request_link_details) v.Value;
		}
	}
	 /// <summary>
	 /// Writes srf_name before request_id to match the indexes the PBAny operator reads.
	 /// </summary>
	 public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		 PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		 retval.Add(new PBAny(srf_name));
		 retval.Add(new PBAny(request_id));
		 return retval;
	}
};

/// <summary>
/// Ansi-marshaled mirror with srf_name first, following the same field order as the class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__request_link_details_ansi
{
	 public string srf_name;
	 public int request_id;
	 public static implicit operator c__request_link_details_ansi(c__request_link_details other) 
	{
		 c__request_link_details_ansi retval = new c__request_link_details_ansi();
		 retval.srf_name = (string) other.srf_name;
		 retval.request_id = (int) other.request_id;
		 return retval;
	}
	 public static implicit operator c__request_link_details(c__request_link_details_ansi other) 
	{
		 c__request_link_details retval = new c__request_link_details();
		 retval.srf_name = (PBString) other.srf_name;
		 retval.request_id = (PBLong) other.request_id;
		 return retval;
	}
};

/// <summary>
/// UTF-16 mirror of the same two fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__request_link_details_unicode
{
	 public string srf_name;
	 public int request_id;
	 public static implicit operator c__request_link_details_unicode(c__request_link_details other) 
	{
		 c__request_link_details_unicode retval = new c__request_link_details_unicode();
		 retval.srf_name = (string) other.srf_name;
		 retval.request_id = (int) other.request_id;
		 return retval;
	}
	 public static implicit operator c__request_link_details(c__request_link_details_unicode other) 
	{
		 c__request_link_details retval = new c__request_link_details();
		 retval.srf_name = (PBString) other.srf_name;
		 retval.request_id = (PBLong) other.request_id;
		 return retval;
	}
};

/// <summary>
/// Groups a request's contact, address and description text with ws_message and ws_status. It also
/// holds a count_only flag and a separate count_only_flag_value string, plus a nested array of
/// c__adhoc_officer_input records alongside adhoc_count. Its flattened form has 30 positions.
/// </summary>
[PBGroup("request_mandatory_fields",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__request_mandatory_fields : PBStructure
{
	 public override object Clone()
	{
	  c__request_mandatory_fields cloned = (c__request_mandatory_fields)base.Clone();
	cloned.surname = surname;
	cloned.given_name = given_name;
	cloned.initials = initials;
	cloned.pref_title = pref_title;
	cloned.telephone = telephone;
	cloned.work_phone = work_phone;
	cloned.mobile_no = mobile_no;
	cloned.fax = fax;
	cloned.email_address = email_address;
	cloned.name_type = name_type;
	cloned.company_name = company_name;
	cloned.refer_no = refer_no;
	cloned.house_no = house_no;
	cloned.house_suffix = house_suffix;
	cloned.street_name = street_name;
	cloned.street_type = street_type;
	cloned.locality = locality;
	cloned.request_type = request_type;
	cloned.request_description = request_description;
	cloned.address_description = address_description;
	cloned.ws_message = ws_message;
	cloned.ws_status = ws_status;
	cloned.location_address = location_address;
	cloned.customer_address = customer_address;
	cloned.facility = facility;
	cloned.need_function = need_function;
	cloned.count_only = count_only;
	// officer_det is the only field passed through Clone(). Every other field is assigned from
	// this instance.
	cloned.officer_det = (PBUnboundedArray)officer_det.Clone();
	cloned.adhoc_count = adhoc_count;
	cloned.count_only_flag_value = count_only_flag_value;
	 return cloned;
	}
	 public  c__request_mandatory_fields() : base()
	 {}
	 public PBString surname = PBString.DefaultValue;
	 public PBString given_name = PBString.DefaultValue;
	 public PBString initials = PBString.DefaultValue;
	 public PBString pref_title = PBString.DefaultValue;
	 public PBString telephone = PBString.DefaultValue;
	 public PBString work_phone = PBString.DefaultValue;
	 public PBString mobile_no = PBString.DefaultValue;
	 public PBString fax = PBString.DefaultValue;
	 public PBString email_address = PBString.DefaultValue;
	 public PBString name_type = PBString.DefaultValue;
	 public PBString company_name = PBString.DefaultValue;
	 public PBString refer_no = PBString.DefaultValue;
	 public PBString house_no = PBString.DefaultValue;
	 public PBString house_suffix = PBString.DefaultValue;
	 public PBString street_name = PBString.DefaultValue;
	 public PBString street_type = PBString.DefaultValue;
	 public PBString locality = PBString.DefaultValue;
	 public PBString request_type = PBString.DefaultValue;
	 public PBString request_description = PBString.DefaultValue;
	 public PBString address_description = PBString.DefaultValue;
	 public PBString ws_message = PBString.DefaultValue;
	 public PBLong ws_status = PBLong.DefaultValue;
	 public PBString location_address = PBString.DefaultValue;
	 public PBString customer_address = PBString.DefaultValue;
	 public PBString facility = PBString.DefaultValue;
	 public PBString need_function = PBString.DefaultValue;
	 /// <summary>
	 /// count_only is a PBBoolean, while count_only_flag_value is a separate PBString. Clone and
	 /// both conversions treat them as independent fields, and neither is derived from the other
	 /// here.
	 /// </summary>
	 public PBBoolean count_only = PBBoolean.DefaultValue;
	[PBArray(typeof(c__adhoc_officer_input))]
	 public PBUnboundedArray officer_det = new PBUnboundedArray(typeof(c__adhoc_officer_input));
	 /// <summary>
	 /// Stored as its own value. Nothing in this class derives it from officer_det's length or
	 /// checks it against that length.
	 /// </summary>
	 public PBLong adhoc_count = PBLong.DefaultValue;
	 public PBString count_only_flag_value = PBString.DefaultValue;

	 /// <summary>
	 /// Reads the 30 positions in declaration order: for example, arr[22] is ws_status, arr[27] is
	 /// count_only and arr[28] is the officer_det array. Inserting a field mid-list shifts every
	 /// later index, so this method and ToUnboundedAnyArray have to change together.
	 /// </summary>
	 public static explicit operator c__request_mandatory_fields(PBAny v)
	{
		 if (v.Value is PBUnboundedArray)
		{
			 PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
			 c__request_mandatory_fields retval = new c__request_mandatory_fields();
			 retval.surname = (PBString) (PBAny) (object) arr[1];
			 retval.given_name = (PBString) (PBAny) (object) arr[2];
			 retval.initials = (PBString) (PBAny) (object) arr[3];
			 retval.pref_title = (PBString) (PBAny) (object) arr[4];
			 retval.telephone = (PBString) (PBAny) (object) arr[5];
			 retval.work_phone = (PBString) (PBAny) (object) arr[6];
			 retval.mobile_no = (PBString) (PBAny) (object) arr[7];
			 retval.fax = (PBString) (PBAny) (object) arr[8];
			 retval.email_address = (PBString) (PBAny) (object) arr[9];
			 retval.name_type = (PBString) (PBAny) (object) arr[10];
			 retval.company_name = (PBString) (PBAny) (object) arr[11];
			 retval.refer_no = (PBString) (PBAny) (object) arr[12];
			 retval.house_no = (PBString) (PBAny) (object) arr[13];
			 retval.house_suffix = (PBString) (PBAny) (object) arr[14];
			 retval.street_name = (PBString) (PBAny) (object) arr[15];
			 retval.street_type = (PBString) (PBAny) (object) arr[16];
			 retval.locality = (PBString) (PBAny) (object) arr[17];
			 retval.request_type = (PBString) (PBAny) (object) arr[18];
			 retval.request_description = (PBString) (PBAny) (object) arr[19];
			 retval.address_description = (PBString) (PBAny) (object) arr[20];
			 retval.ws_message = (PBString) (PBAny) (object) arr[21];
			 retval.ws_status = (PBLong) (PBAny) (object) arr[22];
			 retval.location_address = (PBString) (PBAny) (object) arr[23];
			 retval.customer_address = (PBString) (PBAny) (object) arr[24];
			 retval.facility = (PBString) (PBAny) (object) arr[25];
			 retval.need_function = (PBString) (PBAny) (object) arr[26];
			 retval.count_only = (PBBoolean) (PBAny) (object) arr[27];
			 // Only the outer array is unwrapped. Its c__adhoc_officer_input elements are used as
			 // they are stored.
			 retval.officer_det = (PBUnboundedArray) (PBArray) (PBAny) (object) arr[28];
			 retval.adhoc_count = (PBLong) (PBAny) (object) arr[29];
			 retval.count_only_flag_value = (PBString) (PBAny) (object) arr[30];
			 return retval;
		}
		else
		{
			 return (c__request_mandatory_fields) v.Value;
		}
	}
	 /// <summary>
	 /// Emits 30 entries in the order the PBAny operator reads them. officer_det goes in as a
	 /// single entry however many officer records it holds, so the count stays 30.
	 /// </summary>
	 public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		 PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		 retval.Add(new PBAny(surname));
		 retval.Add(new PBAny(given_name));
		 retval.Add(new PBAny(initials));
		 retval.Add(new PBAny(pref_title));
		 retval.Add(new PBAny(telephone));
		 retval.Add(new PBAny(work_phone));
		 retval.Add(new PBAny(mobile_no));
		 retval.Add(new PBAny(fax));
		 retval.Add(new PBAny(email_address));
		 retval.Add(new PBAny(name_type));
		 retval.Add(new PBAny(company_name));
		 retval.Add(new PBAny(refer_no));
		 retval.Add(new PBAny(house_no));
		 retval.Add(new PBAny(house_suffix));
		 retval.Add(new PBAny(street_name));
		 retval.Add(new PBAny(street_type));
		 retval.Add(new PBAny(locality));
		 retval.Add(new PBAny(request_type));
		 retval.Add(new PBAny(request_description));
		 retval.Add(new PBAny(address_description));
		 retval.Add(new PBAny(ws_message));
		 retval.Add(new PBAny(ws_status));
		 retval.Add(new PBAny(location_address));
		 retval.Add(new PBAny(customer_address));
		 retval.Add(new PBAny(facility));
		 retval.Add(new PBAny(need_function));
		 retval.Add(new PBAny(count_only));
		 retval.Add(new PBAny(officer_det));
		 retval.Add(new PBAny(adhoc_count));
		 retval.Add(new PBAny(count_only_flag_value));
		 return retval;
	}
};
