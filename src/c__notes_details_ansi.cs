/*
 * Converts note-detail records between the PowerBuilder structure c__notes_details and a flat
 * value struct whose layout is fixed for marshalling with ANSI strings. Each implicit operator
 * creates a new instance of the target type and copies the 26 fields one at a time, by matching
 * name. PowerBuilder long, string and datetime wrappers become Int32, string and DateTime on the
 * way in and are wrapped again on the way out. The struct holds no logic beyond these two
 * conversions, so a field added to it must also be added to both operators.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack=1 puts the fields in declaration order with no padding between them,
/// so the order of the declarations below is the binary layout and must not be rearranged. No
/// CharSet is given, so the string fields take the attribute's default, ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__notes_details_ansi
{
	public Int32 request_id;
	public Int32 action_id;
	public string note_type;
	public DateTime note_datetime;
	public string officer;
	public string sent_to;
	public string notes;
	public Int32 note_id;
	public string action_name;
	public string reason;
	public string document_path;
	public string note_code;
	public string description;
	public Int32 address_id;
	public DateTime from_date;
	public DateTime to_date;
	public DateTime set_date;
	public string set_by;
	public string active_ind;
	public string notified;
	public string created_from;
	public string notify_type;
	public string officer_type;
	public string generic_from_email;
	public string category_txt;
	public string in_out;
	/// <summary>
	/// Unwraps each field of the PowerBuilder structure with an explicit cast into its plain .NET
	/// type. The struct starts from its default value, so any field left out of this list arrives
	/// as 0, null or DateTime.MinValue rather than as the source's value.
	/// </summary>
	public static implicit operator c__notes_details_ansi(c__notes_details other)
	{
		c__notes_details_ansi renamed = new c__notes_details_ansi();
		renamed.request_id = (int)other.request_id;
		renamed.action_id = (int)other.action_id;
		renamed.note_type = (string)other.note_type;
		renamed.note_datetime = (DateTime)other.note_datetime;
		renamed.officer = (string)other.officer;
		renamed.sent_to = (string)other.sent_to;
		renamed.notes = (string)other.notes;
		renamed.note_id = (int)other.note_id;
		renamed.action_name = (string)other.action_name;
		renamed.reason = (string)other.reason;
		renamed.document_path = (string)other.document_path;
		renamed.note_code = (string)other.note_code;
		renamed.description = (string)other.description;
		renamed.address_id = (int)other.address_id;
		renamed.from_date = (DateTime)other.from_date;
		renamed.to_date = (DateTime)other.to_date;
		renamed.set_date = (DateTime)other.set_date;
		renamed.set_by = (string)other.set_by;
		renamed.active_ind = (string)other.active_ind;
		renamed.notified = (string)other.notified;
		renamed.created_from = (string)other.created_from;
		renamed.notify_type = (string)other.notify_type;
		renamed.officer_type = (string)other.officer_type;
		renamed.generic_from_email = (string)other.generic_from_email;
		renamed.category_txt = (string)other.category_txt;
		renamed.in_out = (string)other.in_out;
		return renamed;
	}

	/// <summary>
	/// Works the other way, wrapping each plain field back into PBLong, PBString or PBDateTime on a
	/// newly constructed c__notes_details. Assignments are by name, so this list must stay
	/// field-for-field in step with the conversion above.
	/// </summary>
	public static implicit operator c__notes_details(c__notes_details_ansi other)
	{
		c__notes_details value = new c__notes_details();
		value.request_id = (PBLong)other.request_id;
		value.action_id = (PBLong)other.action_id;
		value.note_type = (PBString)other.note_type;
		value.note_datetime = (PBDateTime)other.note_datetime;
		value.officer = (PBString)other.officer;
		value.sent_to = (PBString)other.sent_to;
		value.notes = (PBString)other.notes;
		value.note_id = (PBLong)other.note_id;
		value.action_name = (PBString)other.action_name;
		value.reason = (PBString)other.reason;
		value.document_path = (PBString)other.document_path;
		value.note_code = (PBString)other.note_code;
		value.description = (PBString)other.description;
		value.address_id = (PBLong)other.address_id;
		value.from_date = (PBDateTime)other.from_date;
		value.to_date = (PBDateTime)other.to_date;
		value.set_date = (PBDateTime)other.set_date;
		value.set_by = (PBString)other.set_by;
		value.active_ind = (PBString)other.active_ind;
		value.notified = (PBString)other.notified;
		value.created_from = (PBString)other.created_from;
		value.notify_type = (PBString)other.notify_type;
		value.officer_type = (PBString)other.officer_type;
		value.generic_from_email = (PBString)other.generic_from_email;
		value.category_txt = (PBString)other.category_txt;
		value.in_out = (PBString)other.in_out;
		return value;
	}
	}
