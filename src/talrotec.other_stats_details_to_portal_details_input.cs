/*
 * Defines record types that move grouped values between the PowerBuilder runtime and .NET code:
 * status lists, action lists, activity details and user details for a portal. Each PBStructure
 * class can turn itself into an untyped array of PBAny values with ToUnboundedAnyArray and be
 * rebuilt from one through its explicit PBAny conversion, and both rely on the same field order.
 * Each class also has two sequential-layout struct twins, one ANSI and one Unicode, with implicit
 * conversions both ways. The twins carry only scalar and date fields, so any nested array is
 * dropped on the way out and comes back empty.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Record holding a description, a code and a nested list of closure code records, registered with
/// the runtime under the group name "other_stats_details" as a structure.
/// </summary>
[PBGroup("other_stats_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__other_stats_details: Sybase.PowerBuilder.PBStructure
{
	public PBString other_stats_desc = PBString.DefaultValue;
	public PBString other_stats_code = PBString.DefaultValue;
	/// <summary>
	/// The PBArray attribute gives the element type of the unbounded array, and the initializer
	/// starts each instance with an empty array of that type rather than null.
	/// </summary>
	[PBArray(typeof(c__closure_codes_details))]
	public PBUnboundedArray closure_code_dets = new PBUnboundedArray(typeof(c__closure_codes_details));

	/// <summary>
	/// Builds the copy from base.Clone, then assigns each field. The string fields are assigned
	/// directly, but the array goes through its own Clone, so the copy and the original do not hold
	/// the same array object.
	/// </summary>
	public override System.Object Clone()
	{
		c__other_stats_details cloned = (c__other_stats_details)base.Clone();
		cloned.other_stats_desc = this.other_stats_desc;
		cloned.other_stats_code = this.other_stats_code;
		cloned.closure_code_dets = (Sybase.PowerBuilder.PBUnboundedArray)(this.closure_code_dets).Clone();
		return cloned;
	}
	/// <summary>
	/// Accepts either form a value of this record may take inside a PBAny: the positional array
	/// written by ToUnboundedAnyArray, or an instance of the class itself.
	/// </summary>
	public static explicit operator c__other_stats_details(PBAny v)
	{
		// In the array form, the positions 1, 2 and 3 hold description, code and closure list,
		// which is the same order ToUnboundedAnyArray adds them in. Changing the order in one
		// method without the other would put each value into the wrong field or fail its cast.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray elements = (PBUnboundedArray)(PBArray)v;
			c__other_stats_details ret = new c__other_stats_details();			
			ret.other_stats_desc = (PBString)(PBAny)elements[1];
			ret.other_stats_code = (PBString)(PBAny)elements[2];
			ret.closure_code_dets = (PBUnboundedArray)(PBArray)(PBAny)elements[3];
			return ret;
		} else {
			// If v.Value is null, the is test above fails and this cast returns null. A value of
			// any other type makes the cast throw InvalidCastException.
			return (c__other_stats_details)v.Value;
		}
	}
	/// <summary>
	/// Flattens the record into PBAny entries in declaration order; the nested array is wrapped as
	/// one entry and is not flattened.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.other_stats_desc));
		ret.Add(new PBAny(this.other_stats_code));
		ret.Add(new PBAny(this.closure_code_dets));
		return ret;
	}
}

/// <summary>
/// Pack = 1 lays the fields out with no padding, and with no CharSet given the strings are
/// marshalled as ANSI. Only the two strings are here, so the closure list has no place in this
/// form.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__other_stats_details_ansi
{	
	public string other_stats_desc;
	public string other_stats_code;

	/// <summary>
	/// Copies only the two strings; closure_code_dets is not read, so any closure codes are lost in
	/// this direction.
	/// </summary>
	public static implicit operator c__other_stats_details_ansi(c__other_stats_details other)
	{
		return new c__other_stats_details_ansi() {
			other_stats_desc = (string)other.other_stats_desc,
			other_stats_code = (string)other.other_stats_code
		};
	}

	/// <summary>
	/// The new instance keeps the empty closure list from its field initializer, so a round trip
	/// through this struct returns the strings but no closure codes.
	/// </summary>
	public static implicit operator c__other_stats_details(c__other_stats_details_ansi other) {
		c__other_stats_details ret = new c__other_stats_details();
		ret.other_stats_desc = (Sybase.PowerBuilder.PBString)other.other_stats_desc;
		ret.other_stats_code = (Sybase.PowerBuilder.PBString)other.other_stats_code;
		return ret;
	}
}

/// <summary>
/// Same fields and packing as the ANSI twin, but CharSet.Unicode makes the strings marshal as
/// UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__other_stats_details_unicode
{	
	public string other_stats_desc;
	public string other_stats_code;

	public static implicit operator c__other_stats_details_unicode(c__other_stats_details other)
	{
		return new c__other_stats_details_unicode() {
			other_stats_desc = (string)other.other_stats_desc,
			other_stats_code = (string)other.other_stats_code
		};
	}

	public static implicit operator c__other_stats_details(c__other_stats_details_unicode other) {
		c__other_stats_details ret = new c__other_stats_details();
		ret.other_stats_desc = (Sybase.PowerBuilder.PBString)other.other_stats_desc;
		ret.other_stats_code = (Sybase.PowerBuilder.PBString)other.other_stats_code;
		return ret;
	}
}

/// <summary>
/// Result envelope holding a message, a numeric status and a list of other_stats_details records.
/// This list is the type whose elements fill other_stats_dets.
/// </summary>
[PBGroup("other_stats_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__other_stats_list: Sybase.PowerBuilder.PBStructure
{
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// Each element is a c__other_stats_details, so one level down every element carries its own
	/// closure code list.
	/// </summary>
	[PBArray(typeof(c__other_stats_details))]
	public PBUnboundedArray other_stats_dets = new PBUnboundedArray(typeof(c__other_stats_details));

	public override System.Object Clone()
	{
		c__other_stats_list cloned = (c__other_stats_list)base.Clone();
		cloned.ws_message = this.ws_message;
		cloned.ws_status = this.ws_status;
		// The inner records are not visited here; only the outer array's Clone is called.
		cloned.other_stats_dets = (Sybase.PowerBuilder.PBUnboundedArray)(this.other_stats_dets).Clone();
		return cloned;
	}
	/// <summary>
	/// In the array form, position 1 is the message, 2 the status and 3 the record list, mirroring
	/// ToUnboundedAnyArray below. A null v.Value returns null, and any other type throws in the
	/// cast.
	/// </summary>
	public static explicit operator c__other_stats_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray elements = (PBUnboundedArray)(PBArray)v;
			c__other_stats_list ret = new c__other_stats_list();			
			ret.ws_message = (PBString)(PBAny)elements[1];
			ret.ws_status = (PBLong)(PBAny)elements[2];
			// The entry must already hold an array; it is cast through PBArray to
			// PBUnboundedArray, and its elements are not converted one by one here.
			ret.other_stats_dets = (PBUnboundedArray)(PBArray)(PBAny)elements[3];
			return ret;
		} else {
			return (c__other_stats_list)v.Value;
		}
	}
	/// <summary>
	/// Three entries, in the order message, status, list. The explicit conversion above reads them
	/// back by these positions.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.other_stats_dets));
		return ret;
	}
}

/// <summary>
/// ANSI, unpadded form of the list envelope. The PBLong status maps to a 32-bit int, and the record
/// list is not included.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__other_stats_list_ansi
{	
	public string ws_message;
	public int ws_status;

	public static implicit operator c__other_stats_list_ansi(c__other_stats_list other)
	{
		return new c__other_stats_list_ansi() {
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status
		};
	}

	/// <summary>
	/// Rebuilding from the struct gives an empty other_stats_dets, so a record list that goes out
	/// through this struct does not come back.
	/// </summary>
	public static implicit operator c__other_stats_list(c__other_stats_list_ansi other) {
		c__other_stats_list ret = new c__other_stats_list();
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return ret;
	}
}

/// <summary>
/// Unicode twin of the list envelope, with the strings marshalled as UTF-16 and the same loss of
/// the record list on conversion.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__other_stats_list_unicode
{	
	public string ws_message;
	public int ws_status;

	public static implicit operator c__other_stats_list_unicode(c__other_stats_list other)
	{
		return new c__other_stats_list_unicode() {
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status
		};
	}

	public static implicit operator c__other_stats_list(c__other_stats_list_unicode other) {
		c__other_stats_list ret = new c__other_stats_list();
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return ret;
	}
}

/// <summary>
/// Result envelope with a message, a status and a list of c__request_header records. The layout and
/// conversions follow the same pattern as c__other_stats_list.
/// </summary>
[PBGroup("outlook_actions", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__outlook_actions: Sybase.PowerBuilder.PBStructure
{
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// The element type is c__request_header, which is defined outside this file; this class only
	/// holds the array and clones it.
	/// </summary>
	[PBArray(typeof(c__request_header))]
	public PBUnboundedArray action_list_dets = new PBUnboundedArray(typeof(c__request_header));

	public override System.Object Clone()
	{
		c__outlook_actions cloned = (c__outlook_actions)base.Clone();
		cloned.ws_message = this.ws_message;
		cloned.ws_status = this.ws_status;
		cloned.action_list_dets = (Sybase.PowerBuilder.PBUnboundedArray)(this.action_list_dets).Clone();
		return cloned;
	}
	/// <summary>
	/// In the array form, positions 1 to 3 are message, status and the request header list. Any
	/// other value must already be this class, and a null value returns null.
	/// </summary>
	public static explicit operator c__outlook_actions(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray elements = (PBUnboundedArray)(PBArray)v;
			c__outlook_actions ret = new c__outlook_actions();			
			ret.ws_message = (PBString)(PBAny)elements[1];
			ret.ws_status = (PBLong)(PBAny)elements[2];
			ret.action_list_dets = (PBUnboundedArray)(PBArray)(PBAny)elements[3];
			return ret;
		} else {
			return (c__outlook_actions)v.Value;
		}
	}
	/// <summary>
	/// Entry order here must stay in step with the positions read by the explicit conversion above.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.action_list_dets));
		return ret;
	}
}

/// <summary>
/// ANSI twin holding only message and status. The request header list cannot be marshalled through
/// this form.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__outlook_actions_ansi
{	
	public string ws_message;
	public int ws_status;

	public static implicit operator c__outlook_actions_ansi(c__outlook_actions other)
	{
		return new c__outlook_actions_ansi() {
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status
		};
	}

	/// <summary>
	/// The returned instance has an empty action_list_dets from its initializer, whatever the list
	/// held before conversion.
	/// </summary>
	public static implicit operator c__outlook_actions(c__outlook_actions_ansi other) {
		c__outlook_actions ret = new c__outlook_actions();
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return ret;
	}
}

/// <summary>
/// Unicode twin of the action envelope, with the same two fields and the same dropped list.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__outlook_actions_unicode
{	
	public string ws_message;
	public int ws_status;

	public static implicit operator c__outlook_actions_unicode(c__outlook_actions other)
	{
		return new c__outlook_actions_unicode() {
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status
		};
	}

	public static implicit operator c__outlook_actions(c__outlook_actions_unicode other) {
		c__outlook_actions ret = new c__outlook_actions();
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return ret;
	}
}

/// <summary>
/// Activity record with a message and status, a list of notify records, three dates and several
/// text fields plus a numeric request id. It has twelve fields in all, and the position of each is
/// fixed by ToUnboundedAnyArray.
/// </summary>
[PBGroup("portal_activity_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__portal_activity_details: Sybase.PowerBuilder.PBStructure
{
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	[PBArray(typeof(c__portal_notify_details))]
	public PBUnboundedArray portal_notify_dets = new PBUnboundedArray(typeof(c__portal_notify_details));
	/// <summary>
	/// The three date fields start at PBDateTime.DefaultValue and are carried as DateTime in both
	/// struct twins.
	/// </summary>
	public PBDateTime input_date = PBDateTime.DefaultValue;
	public PBDateTime due_date = PBDateTime.DefaultValue;
	public PBDateTime completed_date = PBDateTime.DefaultValue;
	public PBString category_desc = PBString.DefaultValue;
	public PBString description_txt = PBString.DefaultValue;
	public PBString location_txt = PBString.DefaultValue;
	public PBLong request_id = PBLong.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	public PBString status_name = PBString.DefaultValue;

	public override System.Object Clone()
	{
		c__portal_activity_details cloned = (c__portal_activity_details)base.Clone();
		cloned.ws_message = this.ws_message;
		cloned.ws_status = this.ws_status;
		// Only portal_notify_dets is cloned through its own Clone; the other eleven fields are
		// assigned directly.
		cloned.portal_notify_dets = (Sybase.PowerBuilder.PBUnboundedArray)(this.portal_notify_dets).Clone();
		cloned.input_date = this.input_date;
		cloned.due_date = this.due_date;
		cloned.completed_date = this.completed_date;
		cloned.category_desc = this.category_desc;
		cloned.description_txt = this.description_txt;
		cloned.location_txt = this.location_txt;
		cloned.request_id = this.request_id;
		cloned.finalised_ind = this.finalised_ind;
		cloned.status_name = this.status_name;
		return cloned;
	}
	/// <summary>
	/// In the array form each field is read from a fixed position. For example, ToUnboundedAnyArray
	/// puts the notify list third and input_date fourth, so elements[3] and elements[4] read them
	/// back. Inserting a field means shifting every later index here and every later Add below
	/// together.
	/// </summary>
	public static explicit operator c__portal_activity_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray elements = (PBUnboundedArray)(PBArray)v;
			c__portal_activity_details ret = new c__portal_activity_details();			
			ret.ws_message = (PBString)(PBAny)elements[1];
			ret.ws_status = (PBLong)(PBAny)elements[2];
			ret.portal_notify_dets = (PBUnboundedArray)(PBArray)(PBAny)elements[3];
			ret.input_date = (PBDateTime)(PBAny)elements[4];
			ret.due_date = (PBDateTime)(PBAny)elements[5];
			ret.completed_date = (PBDateTime)(PBAny)elements[6];
			ret.category_desc = (PBString)(PBAny)elements[7];
			ret.description_txt = (PBString)(PBAny)elements[8];
			ret.location_txt = (PBString)(PBAny)elements[9];
			// request_id is position 10 and must hold a PBLong; position 11 is finalised_ind, a
			// string.
			ret.request_id = (PBLong)(PBAny)elements[10];
			ret.finalised_ind = (PBString)(PBAny)elements[11];
			ret.status_name = (PBString)(PBAny)elements[12];
			return ret;
		} else {
			return (c__portal_activity_details)v.Value;
		}
	}
	/// <summary>
	/// Twelve entries, ending with status_name at position 12. The explicit conversion above reads
	/// exactly these twelve positions.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.portal_notify_dets));
		ret.Add(new PBAny(this.input_date));
		ret.Add(new PBAny(this.due_date));
		ret.Add(new PBAny(this.completed_date));
		ret.Add(new PBAny(this.category_desc));
		ret.Add(new PBAny(this.description_txt));
		ret.Add(new PBAny(this.location_txt));
		ret.Add(new PBAny(this.request_id));
		ret.Add(new PBAny(this.finalised_ind));
		ret.Add(new PBAny(this.status_name));
		return ret;
	}
}

/// <summary>
/// ANSI twin with eleven fields, the same as the class minus portal_notify_dets. The fields are
/// laid out unpadded in declaration order, so the order here is the marshalled layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__portal_activity_details_ansi
{	
	public string ws_message;
	public int ws_status;
	public DateTime input_date;
	public DateTime due_date;
	public DateTime completed_date;
	public string category_desc;
	public string description_txt;
	public string location_txt;
	public int request_id;
	public string finalised_ind;
	public string status_name;

	/// <summary>
	/// Each PBDateTime is cast to DateTime and each PBLong to int; the notify list is not copied.
	/// </summary>
	public static implicit operator c__portal_activity_details_ansi(c__portal_activity_details other)
	{
		return new c__portal_activity_details_ansi() {
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status,
			input_date = (DateTime)other.input_date,
			due_date = (DateTime)other.due_date,
			completed_date = (DateTime)other.completed_date,
			category_desc = (string)other.category_desc,
			description_txt = (string)other.description_txt,
			location_txt = (string)other.location_txt,
			request_id = (int)other.request_id,
			finalised_ind = (string)other.finalised_ind,
			status_name = (string)other.status_name
		};
	}

	/// <summary>
	/// The notify list is left at its empty initializer, so only the eleven scalar and date fields
	/// survive a round trip.
	/// </summary>
	public static implicit operator c__portal_activity_details(c__portal_activity_details_ansi other) {
		c__portal_activity_details ret = new c__portal_activity_details();
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		ret.input_date = (Sybase.PowerBuilder.PBDateTime)other.input_date;
		ret.due_date = (Sybase.PowerBuilder.PBDateTime)other.due_date;
		ret.completed_date = (Sybase.PowerBuilder.PBDateTime)other.completed_date;
		ret.category_desc = (Sybase.PowerBuilder.PBString)other.category_desc;
		ret.description_txt = (Sybase.PowerBuilder.PBString)other.description_txt;
		ret.location_txt = (Sybase.PowerBuilder.PBString)other.location_txt;
		ret.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
		ret.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
		ret.status_name = (Sybase.PowerBuilder.PBString)other.status_name;
		return ret;
	}
}

/// <summary>
/// Unicode twin of the activity record, with the same eleven fields in the same order and strings
/// marshalled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__portal_activity_details_unicode
{	
	public string ws_message;
	public int ws_status;
	public DateTime input_date;
	public DateTime due_date;
	public DateTime completed_date;
	public string category_desc;
	public string description_txt;
	public string location_txt;
	public int request_id;
	public string finalised_ind;
	public string status_name;

	public static implicit operator c__portal_activity_details_unicode(c__portal_activity_details other)
	{
		return new c__portal_activity_details_unicode() {
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status,
			input_date = (DateTime)other.input_date,
			due_date = (DateTime)other.due_date,
			completed_date = (DateTime)other.completed_date,
			category_desc = (string)other.category_desc,
			description_txt = (string)other.description_txt,
			location_txt = (string)other.location_txt,
			request_id = (int)other.request_id,
			finalised_ind = (string)other.finalised_ind,
			status_name = (string)other.status_name
		};
	}

	/// <summary>
	/// Same rebuild as the ANSI form; portal_notify_dets comes back empty.
	/// </summary>
	public static implicit operator c__portal_activity_details(c__portal_activity_details_unicode other) {
		c__portal_activity_details ret = new c__portal_activity_details();
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		ret.input_date = (Sybase.PowerBuilder.PBDateTime)other.input_date;
		ret.due_date = (Sybase.PowerBuilder.PBDateTime)other.due_date;
		ret.completed_date = (Sybase.PowerBuilder.PBDateTime)other.completed_date;
		ret.category_desc = (Sybase.PowerBuilder.PBString)other.category_desc;
		ret.description_txt = (Sybase.PowerBuilder.PBString)other.description_txt;
		ret.location_txt = (Sybase.PowerBuilder.PBString)other.location_txt;
		ret.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
		ret.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
		ret.status_name = (Sybase.PowerBuilder.PBString)other.status_name;
		return ret;
	}
}

/// <summary>
/// User details record with ten fields. It has no nested array, so unlike the other classes in this
/// file it has no field that the struct conversions would drop, and it has no struct twins here.
/// </summary>
[PBGroup("portal_details_input", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__portal_details_input: Sybase.PowerBuilder.PBStructure
{
	public PBString title = PBString.DefaultValue;
	public PBString surname = PBString.DefaultValue;
	public PBString given_name = PBString.DefaultValue;
	public PBString telephone = PBString.DefaultValue;
	public PBString mobile_no = PBString.DefaultValue;
	public PBString user_address = PBString.DefaultValue;
	public PBString password = PBString.DefaultValue;
	/// <summary>
	/// The only numeric field in this record; the explicit conversion reads it from position 8 as a
	/// PBLong.
	/// </summary>
	public PBLong security_question = PBLong.DefaultValue;
	public PBString security_quest_answer = PBString.DefaultValue;
	public PBString email_address = PBString.DefaultValue;

	/// <summary>
	/// With no array fields, every field is assigned directly onto the copy made by base.Clone.
	/// </summary>
	public override System.Object Clone()
	{
		c__portal_details_input cloned = (c__portal_details_input)base.Clone();
		cloned.title = this.title;
		cloned.surname = this.surname;
		cloned.given_name = this.given_name;
		cloned.telephone = this.telephone;
		cloned.mobile_no = this.mobile_no;
		cloned.user_address = this.user_address;
		cloned.password = this.password;
		cloned.security_question = this.security_question;
		cloned.security_quest_answer = this.security_quest_answer;
		cloned.email_address = this.email_address;
		return cloned;
	}
	/// <summary>
	/// In the array form, positions 1 to 10 map to title through email_address in declaration
	/// order. For example, elements[7] fills password and elements[8] fills security_question. A
	/// null v.Value returns null.
	/// </summary>
	public static explicit operator c__portal_details_input(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray elements = (PBUnboundedArray)(PBArray)v;
			c__portal_details_input ret = new c__portal_details_input();			
			ret.title = (PBString)(PBAny)elements[1];
			ret.surname = (PBString)(PBAny)elements[2];
			ret.given_name = (PBString)(PBAny)elements[3];
			ret.telephone = (PBString)(PBAny)elements[4];
			ret.mobile_no = (PBString)(PBAny)elements[5];
			ret.user_address = (PBString)(PBAny)elements[6];
			ret.password = (PBString)(PBAny)elements[7];
			ret.security_question = (PBLong)(PBAny)elements[8];
			ret.security_quest_answer = (PBString)(PBAny)elements[9];
			ret.email_address = (PBString)(PBAny)elements[10];
			return ret;
		} else {
			return (c__portal_details_input)v.Value;
		}
	}
	/// <summary>
	/// Adds the ten fields in the same order the explicit conversion reads them, so the two methods
	/// must change together.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.title));
		ret.Add(new PBAny(this.surname));
		ret.Add(new PBAny(this.given_name));
		ret.Add(new PBAny(this.telephone));
		ret.Add(new PBAny(this.mobile_no));
		ret.Add(new PBAny(this.user_address));
		ret.Add(new PBAny(this.password));
		ret.Add(new PBAny(this.security_question));
		ret.Add(new PBAny(this.security_quest_answer));
		ret.Add(new PBAny(this.email_address));
		return ret;
	}
}
