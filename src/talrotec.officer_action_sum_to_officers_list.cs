/*
 * Defines three PowerBuilder structure types: a list of officer detail records, a summary of
 * officer actions, and the officer detail record itself, plus sequential-layout interop structs
 * with implicit conversions. Each structure class converts to and from an unbounded any-array.
 * ToUnboundedAnyArray packs the fields in declaration order, and the explicit PBAny cast unpacks
 * them by position, so the two must stay in step. The list and summary pair an array of child
 * records with a status number and a message, but their interop structs carry only the status and
 * message. Clone sets the fields of the base clone from the source.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Sybase.PowerBuilder;

/// <summary>
/// Structure group holding an array of c__officer_details records alongside a status code and
/// message. The attribute registers it under the PowerBuilder structure name officers_list.
/// </summary>
[PBGroup("officers_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officers_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Starts from the base clone, replaces the detail array with the result of that array's own
	/// Clone, and assigns status and message directly.
	/// </summary>
	public override object Clone()
	{
		c__officers_list result = (c__officers_list)base.Clone();
		result.merit_officer_details = (PBUnboundedArray)(merit_officer_details).Clone();
		result.ws_status = ws_status;
		result.ws_message = ws_message;
		return result;
	}

	// Cast operators
	public static explicit operator c__officers_list(Sybase.PowerBuilder.PBAny v)
	{
		// When the any wraps an unbounded array, the structure is rebuilt field by field from
		// positions 1 to 3. These follow the order in which ToUnboundedAnyArray adds the fields,
		// so a change to either ordering must be mirrored in the other.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__officers_list result = new c__officers_list();
			// Position 1 holds the nested detail array, so it is unwrapped as an any and cast back
			// to an unbounded array before assignment.
			result.merit_officer_details = (PBUnboundedArray)(PBArray)(PBAny)array[1];
			result.ws_status = (PBLong)(PBAny)array[2];
			result.ws_message = (PBString)(PBAny)array[3];
			return result;
		}
		// Any other payload is cast straight to c__officers_list. A null payload yields null, and
		// an object of another type throws InvalidCastException.
		return (c__officers_list)v.Value;
	}

	// DataMember: typedef
	[PBArray(typeof(c__officer_details))]
	public PBUnboundedArray merit_officer_details = new PBUnboundedArray(typeof(c__officer_details));
	/// <summary>
	/// Status and message start at the PowerBuilder default values until a caller or one of the
	/// conversions assigns them.
	/// </summary>
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	// Method: typedef

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Packs the fields as anys in a fixed order (detail array, status, message), so the
		// explicit PBAny cast can read them back at positions 1, 2 and 3.
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(merit_officer_details));
		array.Add(new PBAny(ws_status));
		array.Add(new PBAny(ws_message));
		return array;
	}

}

/// <summary>
/// Sequential layout with Pack=1 and the default ANSI character set, for handing status and message
/// to native code. It has no member for the detail array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officers_list_ansi
{
	// DataMember: typedef
	public Int32 ws_status;
	public string ws_message;
	// Method: typedef

	// Cast operators
	public static implicit operator c__officers_list_ansi(c__officers_list other)
	{
		// Converting from the structure takes only status and message, so the detail array is
		// dropped. The PBLong status goes through an int cast to fit the Int32 field.
		return new c__officers_list_ansi()
		{
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
			};
	}

	/// <summary>
	/// Converting back builds a new structure, so its detail array is the one created by the field
	/// initializer, not anything the struct came from.
	/// </summary>
	public static implicit operator c__officers_list(c__officers_list_ansi other)
	{
		c__officers_list impl = new c__officers_list();
		impl.ws_status = (PBLong)other.ws_status;
		impl.ws_message = (PBString)other.ws_message;
		return impl;
	}

}

/// <summary>
/// Same two fields as the ANSI struct, but CharSet.Unicode makes the string marshal as wide
/// characters. The conversions work the same way.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officers_list_unicode
{
	// DataMember: typedef
	public Int32 ws_status;
	public string ws_message;
	// Method: typedef

	// Cast operators
	public static implicit operator c__officers_list_unicode(c__officers_list other)
	{
		// Copies status and message only; as with the ANSI form, the detail array has no
		// counterpart here.
		return new c__officers_list_unicode()
		{
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
			};
	}

	/// <summary>
	/// Returns a new structure whose detail array is the one made by its field initializer.
	/// </summary>
	public static implicit operator c__officers_list(c__officers_list_unicode other)
	{
		c__officers_list impl = new c__officers_list();
		impl.ws_status = (PBLong)other.ws_status;
		impl.ws_message = (PBString)other.ws_message;
		return impl;
	}

}

/// <summary>
/// Same shape as c__officers_list, but the array holds c__action_details records. Packing, cloning
/// and the interop conversions follow the same field order: array, status, message.
/// </summary>
[PBGroup("officer_action_sum", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_action_sum : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Clones the action array through its own Clone and assigns status and message directly onto
	/// the base clone.
	/// </summary>
	public override object Clone()
	{
		c__officer_action_sum result = (c__officer_action_sum)base.Clone();
		result.action_det = (PBUnboundedArray)(action_det).Clone();
		result.ws_status = ws_status;
		result.ws_message = ws_message;
		return result;
	}

	// Cast operators
	public static explicit operator c__officer_action_sum(Sybase.PowerBuilder.PBAny v)
	{
		// Unpacks an unbounded array by position, matching ToUnboundedAnyArray: 1 is the action
		// array, 2 the status and 3 the message.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__officer_action_sum result = new c__officer_action_sum();
			result.action_det = (PBUnboundedArray)(PBArray)(PBAny)array[1];
			result.ws_status = (PBLong)(PBAny)array[2];
			result.ws_message = (PBString)(PBAny)array[3];
			return result;
		}
		// Otherwise the payload is cast straight to this type; null gives null and any other type
		// throws.
		return (c__officer_action_sum)v.Value;
	}

	// DataMember: typedef
	[PBArray(typeof(c__action_details))]
	public PBUnboundedArray action_det = new PBUnboundedArray(typeof(c__action_details));
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	// Method: typedef

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// The positional unpacking in the explicit cast relies on this packing order.
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(action_det));
		array.Add(new PBAny(ws_status));
		array.Add(new PBAny(ws_message));
		return array;
	}

}

/// <summary>
/// ANSI, byte-packed interop form carrying only status and message; the action array is not
/// represented.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officer_action_sum_ansi
{
	// DataMember: typedef
	public Int32 ws_status;
	public string ws_message;
	// Method: typedef

	// Cast operators
	public static implicit operator c__officer_action_sum_ansi(c__officer_action_sum other)
	{
		// Narrows the PBLong status to int and takes the message as a plain string.
		return new c__officer_action_sum_ansi()
		{
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
			};
	}

	/// <summary>
	/// The rebuilt structure keeps the action array made by its own field initializer.
	/// </summary>
	public static implicit operator c__officer_action_sum(c__officer_action_sum_ansi other)
	{
		c__officer_action_sum impl = new c__officer_action_sum();
		impl.ws_status = (PBLong)other.ws_status;
		impl.ws_message = (PBString)other.ws_message;
		return impl;
	}

}

/// <summary>
/// Unicode form of the ANSI struct, with the same two fields and conversions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_action_sum_unicode
{
	// DataMember: typedef
	public Int32 ws_status;
	public string ws_message;
	// Method: typedef

	// Cast operators
	public static implicit operator c__officer_action_sum_unicode(c__officer_action_sum other)
	{
		// Drops the action array and keeps only status and message.
		return new c__officer_action_sum_unicode()
		{
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
			};
	}

	/// <summary>
	/// The result's action array comes from its field initializer, not from the struct.
	/// </summary>
	public static implicit operator c__officer_action_sum(c__officer_action_sum_unicode other)
	{
		c__officer_action_sum impl = new c__officer_action_sum();
		impl.ws_status = (PBLong)other.ws_status;
		impl.ws_message = (PBString)other.ws_message;
		return impl;
	}

}

/// <summary>
/// Flat record of 32 string fields followed by two long counters, request_count and action_count.
/// It is the element type of the detail array in c__officers_list.
/// </summary>
[PBGroup("officer_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// With no array fields, cloning is the base clone plus a direct assignment of each of the 34
	/// fields.
	/// </summary>
	public override object Clone()
	{
		c__officer_details result = (c__officer_details)base.Clone();
		result.responsible_code = responsible_code;
		result.surname = surname;
		result.given_names = given_names;
		result.telephone = telephone;
		result.supervisor_code = supervisor_code;
		result.user_id = user_id;
		result.mail_id = mail_id;
		result.group_code = group_code;
		result.status_ind = status_ind;
		result.other_officer = other_officer;
		result.terminate_ind = terminate_ind;
		result.fax_no = fax_no;
		result.level_no = level_no;
		result.div_code = div_code;
		result.dep_code = dep_code;
		result.default_printer = default_printer;
		result.mobile_no = mobile_no;
		result.location = location;
		result.officer_type = officer_type;
		result.provider_no = provider_no;
		result.comments = comments;
		result.profile_name = profile_name;
		result.profile_password = profile_password;
		result.mail_client_type = mail_client_type;
		result.calendar_code = calendar_code;
		result.user_profile = user_profile;
		result.security_group = security_group;
		result.case_mgr = case_mgr;
		result.class_name = class_name;
		result.centre_name = centre_name;
		result.div_name = div_name;
		result.dep_name = dep_name;
		result.request_count = request_count;
		result.action_count = action_count;
		return result;
	}

	// Cast operators
	public static explicit operator c__officer_details(Sybase.PowerBuilder.PBAny v)
	{
		// Reads the unbounded array by position: 1 to 32 are the strings in declaration order, and
		// 33 and 34 are the two counters. For example, position 6 is user_id. These positions must
		// match the Add order in ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__officer_details result = new c__officer_details();
			result.responsible_code = (PBString)(PBAny)array[1];
			result.surname = (PBString)(PBAny)array[2];
			result.given_names = (PBString)(PBAny)array[3];
			result.telephone = (PBString)(PBAny)array[4];
			result.supervisor_code = (PBString)(PBAny)array[5];
			result.user_id = (PBString)(PBAny)array[6];
			result.mail_id = (PBString)(PBAny)array[7];
			result.group_code = (PBString)(PBAny)array[8];
			result.status_ind = (PBString)(PBAny)array[9];
			result.other_officer = (PBString)(PBAny)array[10];
			result.terminate_ind = (PBString)(PBAny)array[11];
			result.fax_no = (PBString)(PBAny)array[12];
			result.level_no = (PBString)(PBAny)array[13];
			result.div_code = (PBString)(PBAny)array[14];
			result.dep_code = (PBString)(PBAny)array[15];
			result.default_printer = (PBString)(PBAny)array[16];
			result.mobile_no = (PBString)(PBAny)array[17];
			result.location = (PBString)(PBAny)array[18];
			result.officer_type = (PBString)(PBAny)array[19];
			result.provider_no = (PBString)(PBAny)array[20];
			result.comments = (PBString)(PBAny)array[21];
			result.profile_name = (PBString)(PBAny)array[22];
			result.profile_password = (PBString)(PBAny)array[23];
			result.mail_client_type = (PBString)(PBAny)array[24];
			result.calendar_code = (PBString)(PBAny)array[25];
			result.user_profile = (PBString)(PBAny)array[26];
			result.security_group = (PBString)(PBAny)array[27];
			result.case_mgr = (PBString)(PBAny)array[28];
			result.class_name = (PBString)(PBAny)array[29];
			result.centre_name = (PBString)(PBAny)array[30];
			result.div_name = (PBString)(PBAny)array[31];
			result.dep_name = (PBString)(PBAny)array[32];
			// Only positions 33 and 34 are read as PBLong; every earlier slot is read as PBString.
			result.request_count = (PBLong)(PBAny)array[33];
			result.action_count = (PBLong)(PBAny)array[34];
			return result;
		}
		// Payloads that are not arrays are cast directly to this type, so null yields null and any
		// other type throws.
		return (c__officer_details)v.Value;
	}

	// DataMember: typedef
	public Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString given_names = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString telephone = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString supervisor_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString user_id = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString mail_id = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString group_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString status_ind = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString other_officer = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString terminate_ind = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString level_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString div_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString default_printer = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString location = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString comments = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString profile_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString profile_password = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString mail_client_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString calendar_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString user_profile = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString security_group = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString case_mgr = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString class_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString centre_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString div_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString dep_name = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The two numeric fields come last in the declarations, the cast, the packing and the ANSI
	/// struct, which is why they sit at positions 33 and 34.
	/// </summary>
	public Sybase.PowerBuilder.PBLong request_count = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong action_count = Sybase.PowerBuilder.PBLong.DefaultValue;
	// Method: typedef

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Adds all 34 fields as anys in declaration order, the same order the explicit cast reads
		// back from positions 1 to 34.
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(responsible_code));
		array.Add(new PBAny(surname));
		array.Add(new PBAny(given_names));
		array.Add(new PBAny(telephone));
		array.Add(new PBAny(supervisor_code));
		array.Add(new PBAny(user_id));
		array.Add(new PBAny(mail_id));
		array.Add(new PBAny(group_code));
		array.Add(new PBAny(status_ind));
		array.Add(new PBAny(other_officer));
		array.Add(new PBAny(terminate_ind));
		array.Add(new PBAny(fax_no));
		array.Add(new PBAny(level_no));
		array.Add(new PBAny(div_code));
		array.Add(new PBAny(dep_code));
		array.Add(new PBAny(default_printer));
		array.Add(new PBAny(mobile_no));
		array.Add(new PBAny(location));
		array.Add(new PBAny(officer_type));
		array.Add(new PBAny(provider_no));
		array.Add(new PBAny(comments));
		array.Add(new PBAny(profile_name));
		array.Add(new PBAny(profile_password));
		array.Add(new PBAny(mail_client_type));
		array.Add(new PBAny(calendar_code));
		array.Add(new PBAny(user_profile));
		array.Add(new PBAny(security_group));
		array.Add(new PBAny(case_mgr));
		array.Add(new PBAny(class_name));
		array.Add(new PBAny(centre_name));
		array.Add(new PBAny(div_name));
		array.Add(new PBAny(dep_name));
		array.Add(new PBAny(request_count));
		array.Add(new PBAny(action_count));
		return array;
	}

}

/// <summary>
/// ANSI, byte-packed interop struct with the same 34 fields in the same order. The strings are
/// plain strings and the two counters are Int32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officer_details_ansi
{
	// DataMember: typedef
	public string responsible_code;
	public string surname;
	public string given_names;
	public string telephone;
	public string supervisor_code;
	public string user_id;
	public string mail_id;
	public string group_code;
	public string status_ind;
	public string other_officer;
	public string terminate_ind;
	public string fax_no;
	public string level_no;
	public string div_code;
	public string dep_code;
	public string default_printer;
	public string mobile_no;
	public string location;
	public string officer_type;
	public string provider_no;
	public string comments;
	public string profile_name;
	public string profile_password;
	public string mail_client_type;
	public string calendar_code;
	public string user_profile;
	public string security_group;
	public string case_mgr;
	public string class_name;
	public string centre_name;
	public string div_name;
	public string dep_name;
	public Int32 request_count;
	public Int32 action_count;
	// Method: typedef

	// Cast operators
	public static implicit operator c__officer_details_ansi(c__officer_details other)
	{
		// Each PBString field goes through an explicit string cast, and each PBLong counter goes
		// through an int cast.
		return new c__officer_details_ansi()
		{
			responsible_code = (string)other.responsible_code,
			surname = (string)other.surname,
			given_names = (string)other.given_names,
			telephone = (string)other.telephone,
			supervisor_code = (string)other.supervisor_code,
			user_id = (string)other.user_id,
			mail_id = (string)other.mail_id,
			group_code = (string)other.group_code,
			status_ind = (string)other.status_ind,
			other_officer = (string)other.other_officer,
			terminate_ind = (string)other.terminate_ind,
			fax_no = (string)other.fax_no,
			level_no = (string)other.level_no,
			div_code = (string)other.div_code,
			dep_code = (string)other.dep_code,
			default_printer = (string)other.default_printer,
			mobile_no = (string)other.mobile_no,
			location = (string)other.location,
			officer_type = (string)other.officer_type,
			provider_no = (string)other.provider_no,
			comments = (string)other.comments,
			profile_name = (string)other.profile_name,
			profile_password = (string)other.profile_password,
			mail_client_type = (string)other.mail_client_type,
			calendar_code = (string)other.calendar_code,
			user_profile = (string)other.user_profile,
			security_group = (string)other.security_group,
			case_mgr = (string)other.case_mgr,
			class_name = (string)other.class_name,
			centre_name = (string)other.centre_name,
			div_name = (string)other.div_name,
			dep_name = (string)other.dep_name,
			request_count = (int)other.request_count,
			action_count = (int)other.action_count
			};
	}

	/// <summary>
	/// Rebuilds the structure field for field, wrapping each string back into PBString and each
	/// Int32 into PBLong.
	/// </summary>
	public static implicit operator c__officer_details(c__officer_details_ansi other)
	{
		c__officer_details impl = new c__officer_details();
		impl.responsible_code = (PBString)other.responsible_code;
		impl.surname = (PBString)other.surname;
		impl.given_names = (PBString)other.given_names;
		impl.telephone = (PBString)other.telephone;
		impl.supervisor_code = (PBString)other.supervisor_code;
		impl.user_id = (PBString)other.user_id;
		impl.mail_id = (PBString)other.mail_id;
		impl.group_code = (PBString)other.group_code;
		impl.status_ind = (PBString)other.status_ind;
		impl.other_officer = (PBString)other.other_officer;
		impl.terminate_ind = (PBString)other.terminate_ind;
		impl.fax_no = (PBString)other.fax_no;
		impl.level_no = (PBString)other.level_no;
		impl.div_code = (PBString)other.div_code;
		impl.dep_code = (PBString)other.dep_code;
		impl.default_printer = (PBString)other.default_printer;
		impl.mobile_no = (PBString)other.mobile_no;
		impl.location = (PBString)other.location;
		impl.officer_type = (PBString)other.officer_type;
		impl.provider_no = (PBString)other.provider_no;
		impl.comments = (PBString)other.comments;
		impl.profile_name = (PBString)other.profile_name;
		impl.profile_password = (PBString)other.profile_password;
		impl.mail_client_type = (PBString)other.mail_client_type;
		impl.calendar_code = (PBString)other.calendar_code;
		impl.user_profile = (PBString)other.user_profile;
		impl.security_group = (PBString)other.security_group;
		impl.case_mgr = (PBString)other.case_mgr;
		impl.class_name = (PBString)other.class_name;
		impl.centre_name = (PBString)other.centre_name;
		impl.div_name = (PBString)other.div_name;
		impl.dep_name = (PBString)other.dep_name;
		impl.request_count = (PBLong)other.request_count;
		impl.action_count = (PBLong)other.action_count;
		return impl;
	}

}

