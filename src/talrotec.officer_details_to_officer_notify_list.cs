/*
 * Holds officer detail records and officer notification lists as PowerBuilder structure classes,
 * plus flat sequential structs that copy the same fields one by one for native interop, with
 * strings marshalled as ANSI or UTF-16 pointers. Each structure class converts to and from a
 * positional PBUnboundedAnyArray whose 1-based slots follow the field declaration order, so
 * ToUnboundedAnyArray and the explicit PBAny operator must be changed together.
 * c__officer_notify_list nests an unbounded array of c__officer_notify_details, which its Clone
 * copies but its flat interop structs do not carry.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Sequential layout with Pack=1 fixes the field order and removes padding, so native code that
/// reads this struct depends on the exact declaration order below; each string is marshalled as a
/// pointer to a UTF-16 string.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__officer_details_unicode
{
	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string responsible_code;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string surname;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string given_names;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string telephone;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string supervisor_code;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string user_id;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string mail_id;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string group_code;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string status_ind;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string other_officer;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string terminate_ind;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string fax_no;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string level_no;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string div_code;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string dep_code;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string default_printer;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string mobile_no;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string location;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_type;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string provider_no;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string comments;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string profile_name;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string profile_password;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string mail_client_type;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string calendar_code;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string user_profile;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string security_group;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string case_mgr;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string class_name;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string centre_name;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string div_name;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string dep_name;

	/// <summary>
	/// The two counts are plain 32-bit ints stored inline after the string pointers, not pointers
	/// themselves.
	/// </summary>
	public int request_count;

	public int action_count;

	/// <summary>
	/// Each assignment converts one member with the same name from c__officer_details; a field
	/// added to one type but not listed here is left at its struct default in the result, null for
	/// strings and 0 for the counts.
	/// </summary>
	public static implicit operator c__officer_details_unicode(c__officer_details other)
	{
		c__officer_details_unicode ls_ret = new c__officer_details_unicode();

		ls_ret.responsible_code = other.responsible_code;
		ls_ret.surname = other.surname;
		ls_ret.given_names = other.given_names;
		ls_ret.telephone = other.telephone;
		ls_ret.supervisor_code = other.supervisor_code;
		ls_ret.user_id = other.user_id;
		ls_ret.mail_id = other.mail_id;
		ls_ret.group_code = other.group_code;
		ls_ret.status_ind = other.status_ind;
		ls_ret.other_officer = other.other_officer;
		ls_ret.terminate_ind = other.terminate_ind;
		ls_ret.fax_no = other.fax_no;
		ls_ret.level_no = other.level_no;
		ls_ret.div_code = other.div_code;
		ls_ret.dep_code = other.dep_code;
		ls_ret.default_printer = other.default_printer;
		ls_ret.mobile_no = other.mobile_no;
		ls_ret.location = other.location;
		ls_ret.officer_type = other.officer_type;
		ls_ret.provider_no = other.provider_no;
		ls_ret.comments = other.comments;
		ls_ret.profile_name = other.profile_name;
		ls_ret.profile_password = other.profile_password;
		ls_ret.mail_client_type = other.mail_client_type;
		ls_ret.calendar_code = other.calendar_code;
		ls_ret.user_profile = other.user_profile;
		ls_ret.security_group = other.security_group;
		ls_ret.case_mgr = other.case_mgr;
		ls_ret.class_name = other.class_name;
		ls_ret.centre_name = other.centre_name;
		ls_ret.div_name = other.div_name;
		ls_ret.dep_name = other.dep_name;
		ls_ret.request_count = other.request_count;
		ls_ret.action_count = other.action_count;

		return ls_ret;
	}

	/// <summary>
	/// Builds a fresh c__officer_details from the struct, the reverse of the operator above; both
	/// assignment lists need the same fields for a round trip to keep every value.
	/// </summary>
	public static implicit operator c__officer_details(c__officer_details_unicode other)
	{
		c__officer_details ls_ret = new c__officer_details();

		ls_ret.responsible_code = other.responsible_code;
		ls_ret.surname = other.surname;
		ls_ret.given_names = other.given_names;
		ls_ret.telephone = other.telephone;
		ls_ret.supervisor_code = other.supervisor_code;
		ls_ret.user_id = other.user_id;
		ls_ret.mail_id = other.mail_id;
		ls_ret.group_code = other.group_code;
		ls_ret.status_ind = other.status_ind;
		ls_ret.other_officer = other.other_officer;
		ls_ret.terminate_ind = other.terminate_ind;
		ls_ret.fax_no = other.fax_no;
		ls_ret.level_no = other.level_no;
		ls_ret.div_code = other.div_code;
		ls_ret.dep_code = other.dep_code;
		ls_ret.default_printer = other.default_printer;
		ls_ret.mobile_no = other.mobile_no;
		ls_ret.location = other.location;
		ls_ret.officer_type = other.officer_type;
		ls_ret.provider_no = other.provider_no;
		ls_ret.comments = other.comments;
		ls_ret.profile_name = other.profile_name;
		ls_ret.profile_password = other.profile_password;
		ls_ret.mail_client_type = other.mail_client_type;
		ls_ret.calendar_code = other.calendar_code;
		ls_ret.user_profile = other.user_profile;
		ls_ret.security_group = other.security_group;
		ls_ret.case_mgr = other.case_mgr;
		ls_ret.class_name = other.class_name;
		ls_ret.centre_name = other.centre_name;
		ls_ret.div_name = other.div_name;
		ls_ret.dep_name = other.dep_name;
		ls_ret.request_count = other.request_count;
		ls_ret.action_count = other.action_count;

		return ls_ret;
	}
}

/// <summary>
/// Binds this class to the PowerBuilder structure named officer_notify_details so the runtime can
/// map values of that structure type onto it.
/// </summary>
[Sybase.PowerBuilder.PBGroup("officer_notify_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__officer_notify_details : PBStructure
{
	/// <summary>
	/// base.Clone supplies the new instance of this runtime type, and each of the seven PBString
	/// fields is then assigned across so the clone holds the same values as the source.
	/// </summary>
	public override object Clone()
	{
		c__officer_notify_details ls_ret = (c__officer_notify_details) base.Clone();

		ls_ret.officer_code = officer_code;
		ls_ret.officer_name = officer_name;
		ls_ret.officer_email = officer_email;
		ls_ret.officer_mobile = officer_mobile;
		ls_ret.officer_type = officer_type;
		ls_ret.officer_type_name = officer_type_name;
		ls_ret.officer_role = officer_role;

		return ls_ret;
	}

	/// <summary>
	/// Accepts either a flattened structure or a wrapped instance of this class.
	/// </summary>
	public static explicit operator c__officer_notify_details(PBAny v)
	{
		// A flattened structure, such as the array ToUnboundedAnyArray produces, is read by
		// position from slot 1 because PowerBuilder arrays start at 1: slot 1 is officer_code and
		// slot 7 is officer_role.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray ls_val = (PBUnboundedArray)(PBArray)v;
			c__officer_notify_details ls_ret = new c__officer_notify_details();
			ls_ret.officer_code = (PBString)(PBAny)((PBArray)ls_val)[1];
			ls_ret.officer_name = (PBString)(PBAny)((PBArray)ls_val)[2];
			ls_ret.officer_email = (PBString)(PBAny)((PBArray)ls_val)[3];
			ls_ret.officer_mobile = (PBString)(PBAny)((PBArray)ls_val)[4];
			ls_ret.officer_type = (PBString)(PBAny)((PBArray)ls_val)[5];
			ls_ret.officer_type_name = (PBString)(PBAny)((PBArray)ls_val)[6];
			ls_ret.officer_role = (PBString)(PBAny)((PBArray)ls_val)[7];
			return ls_ret;
		}
		else
		{
			// Otherwise the wrapped value is cast directly; a value of another type throws
			// InvalidCastException, and a null value yields null.
			return (c__officer_notify_details)(v.Value);
		}
	}

	/// <summary>
	/// The order of these Add calls defines the slot numbers read by the PBAny operator above;
	/// reordering either side swaps field values on a round trip.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ls_ret = new PBUnboundedAnyArray();
		ls_ret.Add(new PBAny(this.officer_code));
		ls_ret.Add(new PBAny(this.officer_name));
		ls_ret.Add(new PBAny(this.officer_email));
		ls_ret.Add(new PBAny(this.officer_mobile));
		ls_ret.Add(new PBAny(this.officer_type));
		ls_ret.Add(new PBAny(this.officer_type_name));
		ls_ret.Add(new PBAny(this.officer_role));
		return ls_ret;
	}

	/// <summary>
	/// Each field starts at PBString.DefaultValue, so any slot the conversions or Clone do not
	/// assign still has a defined value.
	/// </summary>
	public PBString officer_code = PBString.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;
	public PBString officer_email = PBString.DefaultValue;
	public PBString officer_mobile = PBString.DefaultValue;
	public PBString officer_type = PBString.DefaultValue;
	public PBString officer_type_name = PBString.DefaultValue;
	public PBString officer_role = PBString.DefaultValue;

	public c__officer_notify_details()
	{
	}
}

/// <summary>
/// Holds the same seven strings in the same order as c__officer_notify_details, but LPStr marshals
/// each one as a pointer to a single-byte ANSI string, so characters outside the system code page
/// may not survive the conversion.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officer_notify_details_ansi
{
	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string officer_code;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string officer_name;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string officer_email;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string officer_mobile;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string officer_type;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string officer_type_name;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string officer_role;

	/// <summary>
	/// Copies the seven fields by name; each PBString member becomes a plain string through the
	/// PowerBuilder type's implicit conversion.
	/// </summary>
	public static implicit operator c__officer_notify_details_ansi(c__officer_notify_details other)
	{
		c__officer_notify_details_ansi ls_ret = new c__officer_notify_details_ansi();

		ls_ret.officer_code = other.officer_code;
		ls_ret.officer_name = other.officer_name;
		ls_ret.officer_email = other.officer_email;
		ls_ret.officer_mobile = other.officer_mobile;
		ls_ret.officer_type = other.officer_type;
		ls_ret.officer_type_name = other.officer_type_name;
		ls_ret.officer_role = other.officer_role;

		return ls_ret;
	}

	/// <summary>
	/// Builds a new structure instance; a field not listed here keeps PBString.DefaultValue from
	/// the field initializer.
	/// </summary>
	public static implicit operator c__officer_notify_details(c__officer_notify_details_ansi other)
	{
		c__officer_notify_details ls_ret = new c__officer_notify_details();

		ls_ret.officer_code = other.officer_code;
		ls_ret.officer_name = other.officer_name;
		ls_ret.officer_email = other.officer_email;
		ls_ret.officer_mobile = other.officer_mobile;
		ls_ret.officer_type = other.officer_type;
		ls_ret.officer_type_name = other.officer_type_name;
		ls_ret.officer_role = other.officer_role;

		return ls_ret;
	}
}

/// <summary>
/// UTF-16 variant of the struct above; the field order and the conversions are the same, but the
/// strings keep their full character range.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__officer_notify_details_unicode
{
	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_code;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_name;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_email;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_mobile;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_type;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_type_name;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string officer_role;

	public static implicit operator c__officer_notify_details_unicode(c__officer_notify_details other)
	{
		c__officer_notify_details_unicode ls_ret = new c__officer_notify_details_unicode();

		ls_ret.officer_code = other.officer_code;
		ls_ret.officer_name = other.officer_name;
		ls_ret.officer_email = other.officer_email;
		ls_ret.officer_mobile = other.officer_mobile;
		ls_ret.officer_type = other.officer_type;
		ls_ret.officer_type_name = other.officer_type_name;
		ls_ret.officer_role = other.officer_role;

		return ls_ret;
	}

	public static implicit operator c__officer_notify_details(c__officer_notify_details_unicode other)
	{
		c__officer_notify_details ls_ret = new c__officer_notify_details();

		ls_ret.officer_code = other.officer_code;
		ls_ret.officer_name = other.officer_name;
		ls_ret.officer_email = other.officer_email;
		ls_ret.officer_mobile = other.officer_mobile;
		ls_ret.officer_type = other.officer_type;
		ls_ret.officer_type_name = other.officer_type_name;
		ls_ret.officer_role = other.officer_role;

		return ls_ret;
	}
}

/// <summary>
/// Binds this class to the PowerBuilder structure named officer_notify_list, which bundles a
/// status, a message, sender fields and a nested list of notify details.
/// </summary>
[Sybase.PowerBuilder.PBGroup("officer_notify_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__officer_notify_list : PBStructure
{
	/// <summary>
	/// The scalar fields are assigned across, while officer_notify_dets is cloned, so the copy gets
	/// its own array and adding or removing entries in one list does not change the other.
	/// </summary>
	public override object Clone()
	{
		c__officer_notify_list ls_ret = (c__officer_notify_list) base.Clone();

		ls_ret.ws_status = ws_status;
		ls_ret.ws_message = ws_message;
		ls_ret.officer_notify_dets = (PBUnboundedArray)(PBArray)(this.officer_notify_dets).Clone();
		ls_ret.from_email = from_email;
		ls_ret.from_email_type = from_email_type;

		return ls_ret;
	}

	/// <summary>
	/// Reads a flattened list by position: slot 1 is ws_status as a PBLong, slot 2 ws_message, slot
	/// 3 the whole nested detail array, slot 4 from_email and slot 5 from_email_type.
	/// </summary>
	public static explicit operator c__officer_notify_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray ls_val = (PBUnboundedArray)(PBArray)v;
			c__officer_notify_list ls_ret = new c__officer_notify_list();
			ls_ret.ws_status = (PBLong)(PBAny)((PBArray)ls_val)[1];
			ls_ret.ws_message = (PBString)(PBAny)((PBArray)ls_val)[2];
			// The nested array travels as one slot, so it is unwrapped from PBAny and cast back to
			// PBUnboundedArray instead of being rebuilt element by element.
			ls_ret.officer_notify_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)ls_val)[3];
			ls_ret.from_email = (PBString)(PBAny)((PBArray)ls_val)[4];
			ls_ret.from_email_type = (PBString)(PBAny)((PBArray)ls_val)[5];
			return ls_ret;
		}
		else
		{
			return (c__officer_notify_list)(v.Value);
		}
	}

	/// <summary>
	/// officer_notify_dets is wrapped whole in one PBAny at slot 3 rather than flattened, which
	/// keeps the slot count at five whatever the number of details.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ls_ret = new PBUnboundedAnyArray();
		ls_ret.Add(new PBAny(this.ws_status));
		ls_ret.Add(new PBAny(this.ws_message));
		ls_ret.Add(new PBAny(this.officer_notify_dets));
		ls_ret.Add(new PBAny(this.from_email));
		ls_ret.Add(new PBAny(this.from_email_type));
		return ls_ret;
	}

	/// <summary>
	/// ws_status is a PowerBuilder long and becomes a plain int in the flat structs below.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// The attribute gives the runtime the element type, and the initializer creates an empty typed
	/// array, so every new list, including those built by the flat-struct conversions, starts with
	/// zero details rather than null.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(c__officer_notify_details))]
	public PBUnboundedArray officer_notify_dets = new PBUnboundedArray(typeof(c__officer_notify_details));
	public PBString from_email = PBString.DefaultValue;
	public PBString from_email_type = PBString.DefaultValue;

	public c__officer_notify_list()
	{
	}
}

/// <summary>
/// Carries only the four scalar fields of c__officer_notify_list, with ws_status as an inline int
/// and the strings as ANSI pointers; the detail array has no counterpart here, so a list converted
/// to this struct and back comes out with an empty officer_notify_dets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officer_notify_list_ansi
{
	public int ws_status;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string ws_message;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string from_email;

	[MarshalAsAttribute (UnmanagedType.LPStr)]
	public string from_email_type;

	/// <summary>
	/// Only the scalar fields are copied; officer_notify_dets is not read at all.
	/// </summary>
	public static implicit operator c__officer_notify_list_ansi(c__officer_notify_list other)
	{
		c__officer_notify_list_ansi ls_ret = new c__officer_notify_list_ansi();

		ls_ret.ws_status = other.ws_status;
		ls_ret.ws_message = other.ws_message;
		ls_ret.from_email = other.from_email;
		ls_ret.from_email_type = other.from_email_type;

		return ls_ret;
	}

	/// <summary>
	/// The new list starts with the empty detail array from its field initializer, and only the
	/// four scalar fields are filled in.
	/// </summary>
	public static implicit operator c__officer_notify_list(c__officer_notify_list_ansi other)
	{
		c__officer_notify_list ls_ret = new c__officer_notify_list();

		ls_ret.ws_status = other.ws_status;
		ls_ret.ws_message = other.ws_message;
		ls_ret.from_email = other.from_email;
		ls_ret.from_email_type = other.from_email_type;

		return ls_ret;
	}
}

/// <summary>
/// UTF-16 variant of the ANSI list struct: same four scalar fields in the same order, with no field
/// for the detail array.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__officer_notify_list_unicode
{
	public int ws_status;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string ws_message;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string from_email;

	[MarshalAsAttribute (UnmanagedType.LPWStr)]
	public string from_email_type;

	/// <summary>
	/// Copies ws_status and the three strings; the detail array is left out, as in the ANSI
	/// conversion.
	/// </summary>
	public static implicit operator c__officer_notify_list_unicode(c__officer_notify_list other)
	{
		c__officer_notify_list_unicode ls_ret = new c__officer_notify_list_unicode();

		ls_ret.ws_status = other.ws_status;
		ls_ret.ws_message = other.ws_message;
		ls_ret.from_email = other.from_email;
		ls_ret.from_email_type = other.from_email_type;

		return ls_ret;
	}

	/// <summary>
	/// As in the ANSI conversion, the result's officer_notify_dets stays the empty array created by
	/// the constructor.
	/// </summary>
	public static implicit operator c__officer_notify_list(c__officer_notify_list_unicode other)
	{
		c__officer_notify_list ls_ret = new c__officer_notify_list();

		ls_ret.ws_status = other.ws_status;
		ls_ret.ws_message = other.ws_message;
		ls_ret.from_email = other.from_email;
		ls_ret.from_email_type = other.from_email_type;

		return ls_ret;
	}
}

