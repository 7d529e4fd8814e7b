/*
 * Holds request, next-action and note data in two forms: PowerBuilder-typed structure classes and
 * plain sequential-layout structs that mirror some of their fields for native marshaling. Implicit
 * operators convert between the two forms by copying field by field, casting between
 * `string`/`int` and `PBString`/`PBLong`. A structure class is rebuilt from a `PBAny` through
 * positional, one-based array slots, and `ToUnboundedAnyArray` writes its fields back in the same
 * order. `Clone` gives each copy its own array fields rather than sharing the original's.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

//=========================================================================
// $<structure>c__new_request_unicode</$>
//=========================================================================
[StructLayout(LayoutKind.Sequential,  Pack=1, CharSet=CharSet.Unicode)]
public struct c__new_request_unicode {
	/// <summary>
	/// With sequential layout and Pack=1, fields are marshaled in declaration order with no
	/// padding, so reordering these lines changes the native layout; `CharSet.Unicode` marshals
	/// each string as UTF-16.
	/// </summary>
	public string category;
	public string description;
	public string surname;
	public string given_name;
	public string initials;
	public string title;
	public string telephone;
	public string work_phone;
	public string mobile_no;
	public string email_address;
	public string company_name;
	public string cust_house;
	public string cust_suffix;
	public string cust_street;
	public string cust_street_type;
	public string cust_locality;
	public string cust_pcode;
	public string loc_house;
	public string loc_suffix;
	public string loc_street;
	public string loc_street_type;
	public string loc_locality;
	public string loc_pcode;
	public string loc_x_coord;
	public string loc_y_coord;
	public string nearest_address;
	public string location_description;
	public string officer_code;
	
	/// <summary>
	/// Builds the marshaling struct from a `c__new_request` by casting each field to `string`; all
	/// 28 fields are copied, so a field added to one type and not here is silently left null.
	/// </summary>
	public static implicit operator c__new_request_unicode(c__new_request other)
	{
		c__new_request_unicode o;
		o.category = (string)other.category;
		o.description = (string)other.description;
		o.surname = (string)other.surname;
		o.given_name = (string)other.given_name;
		o.initials = (string)other.initials;
		o.title = (string)other.title;
		o.telephone = (string)other.telephone;
		o.work_phone = (string)other.work_phone;
		o.mobile_no = (string)other.mobile_no;
		o.email_address = (string)other.email_address;
		o.company_name = (string)other.company_name;
		o.cust_house = (string)other.cust_house;
		o.cust_suffix = (string)other.cust_suffix;
		o.cust_street = (string)other.cust_street;
		o.cust_street_type = (string)other.cust_street_type;
		o.cust_locality = (string)other.cust_locality;
		o.cust_pcode = (string)other.cust_pcode;
		o.loc_house = (string)other.loc_house;
		o.loc_suffix = (string)other.loc_suffix;
		o.loc_street = (string)other.loc_street;
		o.loc_street_type = (string)other.loc_street_type;
		o.loc_locality = (string)other.loc_locality;
		o.loc_pcode = (string)other.loc_pcode;
		o.loc_x_coord = (string)other.loc_x_coord;
		o.loc_y_coord = (string)other.loc_y_coord;
		o.nearest_address = (string)other.nearest_address;
		o.location_description = (string)other.location_description;
		o.officer_code = (string)other.officer_code;
		return o;
	}
	/// <summary>
	/// Reverse of the conversion above: a new `c__new_request` is created and every string is
	/// wrapped with a `PBString` cast, so a round trip preserves all 28 fields.
	/// </summary>
	public static implicit operator c__new_request(c__new_request_unicode other)
	{
		c__new_request o = new c__new_request();
		o.category = (PBString)other.category;
		o.description = (PBString)other.description;
		o.surname = (PBString)other.surname;
		o.given_name = (PBString)other.given_name;
		o.initials = (PBString)other.initials;
		o.title = (PBString)other.title;
		o.telephone = (PBString)other.telephone;
		o.work_phone = (PBString)other.work_phone;
		o.mobile_no = (PBString)other.mobile_no;
		o.email_address = (PBString)other.email_address;
		o.company_name = (PBString)other.company_name;
		o.cust_house = (PBString)other.cust_house;
		o.cust_suffix = (PBString)other.cust_suffix;
		o.cust_street = (PBString)other.cust_street;
		o.cust_street_type = (PBString)other.cust_street_type;
		o.cust_locality = (PBString)other.cust_locality;
		o.cust_pcode = (PBString)other.cust_pcode;
		o.loc_house = (PBString)other.loc_house;
		o.loc_suffix = (PBString)other.loc_suffix;
		o.loc_street = (PBString)other.loc_street;
		o.loc_street_type = (PBString)other.loc_street_type;
		o.loc_locality = (PBString)other.loc_locality;
		o.loc_pcode = (PBString)other.loc_pcode;
		o.loc_x_coord = (PBString)other.loc_x_coord;
		o.loc_y_coord = (PBString)other.loc_y_coord;
		o.nearest_address = (PBString)other.nearest_address;
		o.location_description = (PBString)other.location_description;
		o.officer_code = (PBString)other.officer_code;
		return o;
	}
}
//=========================================================================


//=========================================================================
// $<structure>c__next_action_details</$>
//=========================================================================
[PBGroup("next_action_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__next_action_details : PBStructure
{

//
// The properties of the structure.
//
public override Object Clone()
{
	// `base.Clone` supplies the copy; each array field is then replaced by the result of that
	// array's own `Clone`, so growing an array on the copy does not change the original, while the
	// scalar fields are assigned directly.
	c__next_action_details p = (c__next_action_details)base.Clone();
	p.next_action_code = (PBUnboundedStringArray) (this.next_action_code).Clone();
	p.next_action_name = (PBUnboundedStringArray) (this.next_action_name).Clone();
	p.next_action_officer = (PBUnboundedStringArray) (this.next_action_officer).Clone();
	p.request_status = this.request_status;
	p.ws_status = this.ws_status;
	p.ws_message = this.ws_message;
	p.adhoc_position_no = (PBUnboundedLongArray) (this.adhoc_position_no).Clone();
	p.adhoc_next_action = (PBUnboundedStringArray) (this.adhoc_next_action).Clone();
	p.prompt_for_time = (PBUnboundedStringArray) (this.prompt_for_time).Clone();
	p.bypass = (PBUnboundedStringArray) (this.bypass).Clone();
	p.bypass_message = this.bypass_message;
	p.last_action = this.last_action;
	return p;
}
public static explicit operator c__next_action_details (PBAny v)
{
	// A `PBAny` holding an unbounded array is unpacked slot by slot; any other value is cast
	// straight to `c__next_action_details`, which throws `InvalidCastException` when the held
	// object is of another type.
	if (v.Value is PBUnboundedArray)
	{
		PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
		c__next_action_details s = new c__next_action_details();
		// Slots are one-based and fixed by position: slot 1 is `next_action_code`, slot 5 is
		// `ws_status`, slot 12 is `last_action`; a shorter array fails on the first missing slot.
		s.next_action_code = (PBUnboundedStringArray) (PBArray) (PBAny) arr[1];
		s.next_action_name = (PBUnboundedStringArray) (PBArray) (PBAny) arr[2];
		s.next_action_officer = (PBUnboundedStringArray) (PBArray) (PBAny) arr[3];
		s.request_status = (PBString) (PBAny) arr[4];
		s.ws_status = (PBLong) (PBAny) arr[5];
		s.ws_message = (PBString) (PBAny) arr[6];
		s.adhoc_position_no = (PBUnboundedLongArray) (PBArray) (PBAny) arr[7];
		s.adhoc_next_action = (PBUnboundedStringArray) (PBArray) (PBAny) arr[8];
		s.prompt_for_time = (PBUnboundedStringArray) (PBArray) (PBAny) arr[9];
		s.bypass = (PBUnboundedStringArray) (PBArray) (PBAny) arr[10];
		s.bypass_message = (PBString) (PBAny) arr[11];
		s.last_action = (PBString) (PBAny) arr[12];
		return s;
	}
	else
	{
		return (c__next_action_details)v.Value;
	}
}
/// <summary>
/// Wraps each field in a `PBAny` in exactly the order the explicit operator reads them back, so the
/// twelfth `Add` holds `last_action`; moving a field in only one of the two methods shifts every
/// later value into the wrong field on a round trip.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray()
{
	PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
	arr.Add(new PBAny(this.next_action_code));
	arr.Add(new PBAny(this.next_action_name));
	arr.Add(new PBAny(this.next_action_officer));
	arr.Add(new PBAny(this.request_status));
	arr.Add(new PBAny(this.ws_status));
	arr.Add(new PBAny(this.ws_message));
	arr.Add(new PBAny(this.adhoc_position_no));
	arr.Add(new PBAny(this.adhoc_next_action));
	arr.Add(new PBAny(this.prompt_for_time));
	arr.Add(new PBAny(this.bypass));
	arr.Add(new PBAny(this.bypass_message));
	arr.Add(new PBAny(this.last_action));
	return arr;
}

//
// The elements of the structure.
//
[PBArray(typeof(PBString))]
public PBUnboundedStringArray next_action_code = new PBUnboundedStringArray();
/// <summary>
/// The `PBArray` attribute names the element type of the unbounded array beside it; every array
/// field starts empty rather than null, so `Clone` and `ToUnboundedAnyArray` can use them without a
/// null check.
/// </summary>
[PBArray(typeof(PBString))]
public PBUnboundedStringArray next_action_name = new PBUnboundedStringArray();
[PBArray(typeof(PBString))]
public PBUnboundedStringArray next_action_officer = new PBUnboundedStringArray();
/// <summary>
/// Scalar fields start at their type's `DefaultValue`, which is also what the ansi and unicode
/// conversions below leave in any field they do not copy.
/// </summary>
public PBString request_status = PBString.DefaultValue;
public PBLong ws_status = PBLong.DefaultValue;
public PBString ws_message = PBString.DefaultValue;
[PBArray(typeof(PBLong))]
public PBUnboundedLongArray adhoc_position_no = new PBUnboundedLongArray();
[PBArray(typeof(PBString))]
public PBUnboundedStringArray adhoc_next_action = new PBUnboundedStringArray();
[PBArray(typeof(PBString))]
public PBUnboundedStringArray prompt_for_time = new PBUnboundedStringArray();
[PBArray(typeof(PBString))]
public PBUnboundedStringArray bypass = new PBUnboundedStringArray();
public PBString bypass_message = PBString.DefaultValue;
public PBString last_action = PBString.DefaultValue;

}
//=========================================================================


//=========================================================================
// $<structure>c__next_action_details_ansi</$>
//=========================================================================
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__next_action_details_ansi {
	/// <summary>
	/// Mirrors only the five scalar fields of `c__next_action_details`; the seven array fields have
	/// no counterpart, so converting to this struct and back yields a structure whose arrays are
	/// the empty ones created by its constructor.
	/// </summary>
	public string request_status;
	/// <summary>
	/// `ws_status` travels as a 32-bit `int`, matching the `(int)` and `(PBLong)` casts in the
	/// operators below.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public string bypass_message;
	public string last_action;
	
	/// <summary>
	/// Copies the scalar fields with casts to `string` and `int`; the arrays of `other` are read by
	/// neither this nor the reverse operator.
	/// </summary>
	public static implicit operator c__next_action_details_ansi(c__next_action_details other)
	{
		c__next_action_details_ansi o;
		o.request_status = (string)other.request_status;
		o.ws_status = (int)other.ws_status;
		o.ws_message = (string)other.ws_message;
		o.bypass_message = (string)other.bypass_message;
		o.last_action = (string)other.last_action;
		return o;
	}
	/// <summary>
	/// Starts from a fresh `c__next_action_details`, so besides the five copied scalars every array
	/// field is a new empty array, not data carried over from an earlier object.
	/// </summary>
	public static implicit operator c__next_action_details(c__next_action_details_ansi other)
	{
		c__next_action_details o = new c__next_action_details();
		o.request_status = (PBString)other.request_status;
		o.ws_status = (PBLong)other.ws_status;
		o.ws_message = (PBString)other.ws_message;
		o.bypass_message = (PBString)other.bypass_message;
		o.last_action = (PBString)other.last_action;
		return o;
	}
}
//=========================================================================


//=========================================================================
// $<structure>c__next_action_details_unicode</$>
//=========================================================================
[StructLayout(LayoutKind.Sequential,  Pack=1, CharSet=CharSet.Unicode)]
public struct c__next_action_details_unicode {
	/// <summary>
	/// Same fields and order as the ansi struct; only the CharSet differs, so strings marshal as
	/// UTF-16 here and as ANSI there, the default when no CharSet is given.
	/// </summary>
	public string request_status;
	public int ws_status;
	public string ws_message;
	public string bypass_message;
	public string last_action;
	
	/// <summary>
	/// Field-for-field copy identical to the ansi conversion, casting strings and the status to
	/// .NET types.
	/// </summary>
	public static implicit operator c__next_action_details_unicode(c__next_action_details other)
	{
		c__next_action_details_unicode o;
		o.request_status = (string)other.request_status;
		o.ws_status = (int)other.ws_status;
		o.ws_message = (string)other.ws_message;
		o.bypass_message = (string)other.bypass_message;
		o.last_action = (string)other.last_action;
		return o;
	}
	/// <summary>
	/// As with the ansi form, only the scalars come back; array fields stay empty in the result.
	/// </summary>
	public static implicit operator c__next_action_details(c__next_action_details_unicode other)
	{
		c__next_action_details o = new c__next_action_details();
		o.request_status = (PBString)other.request_status;
		o.ws_status = (PBLong)other.ws_status;
		o.ws_message = (PBString)other.ws_message;
		o.bypass_message = (PBString)other.bypass_message;
		o.last_action = (PBString)other.last_action;
		return o;
	}
}
//=========================================================================


//=========================================================================
// $<structure>c__notes_details</$>
//=========================================================================
[PBGroup("notes_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__notes_details : PBStructure
{

//
// The properties of the structure.
//
public override Object Clone()
{
	// Only `attach_dets` and `notification_dets` are replaced by their own clones after
	// `base.Clone`; every other field is assigned directly from this instance.
	c__notes_details p = (c__notes_details)base.Clone();
	p.request_id = this.request_id;
	p.action_id = this.action_id;
	p.note_type = this.note_type;
	p.note_datetime = this.note_datetime;
	p.officer = this.officer;
	p.sent_to = this.sent_to;
	p.notes = this.notes;
	p.note_id = this.note_id;
	p.action_name = this.action_name;
	p.reason = this.reason;
	p.document_path = this.document_path;
	p.note_code = this.note_code;
	p.description = this.description;
	p.address_id = this.address_id;
	p.from_date = this.from_date;
	p.to_date = this.to_date;
	p.set_date = this.set_date;
	p.set_by = this.set_by;
	p.active_ind = this.active_ind;
	p.notified = this.notified;
	p.attach_dets = (PBUnboundedArray) (this.attach_dets).Clone();
	p.created_from = this.created_from;
	p.notification_dets = (PBUnboundedArray) (this.notification_dets).Clone();
	p.notify_type = this.notify_type;
	p.officer_type = this.officer_type;
	p.generic_from_email = this.generic_from_email;
	p.category_txt = this.category_txt;
	p.in_out = this.in_out;
	return p;
}
/// <summary>
/// Reads 28 one-based slots when the `PBAny` holds an unbounded array; otherwise the held value
/// must already be a `c__notes_details`, or the cast throws.
/// </summary>
public static explicit operator c__notes_details (PBAny v)
{
	if (v.Value is PBUnboundedArray)
	{
		PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
		c__notes_details s = new c__notes_details();
		s.request_id = (PBLong) (PBAny) arr[1];
		s.action_id = (PBLong) (PBAny) arr[2];
		s.note_type = (PBString) (PBAny) arr[3];
		// Slot 4 is cast to `PBDateTime`, as are slots 15 to 17; a slot holding another type makes
		// the cast fail for the whole conversion.
		s.note_datetime = (PBDateTime) (PBAny) arr[4];
		s.officer = (PBString) (PBAny) arr[5];
		s.sent_to = (PBString) (PBAny) arr[6];
		s.notes = (PBString) (PBAny) arr[7];
		s.note_id = (PBLong) (PBAny) arr[8];
		s.action_name = (PBString) (PBAny) arr[9];
		s.reason = (PBString) (PBAny) arr[10];
		s.document_path = (PBString) (PBAny) arr[11];
		s.note_code = (PBString) (PBAny) arr[12];
		s.description = (PBString) (PBAny) arr[13];
		s.address_id = (PBLong) (PBAny) arr[14];
		s.from_date = (PBDateTime) (PBAny) arr[15];
		s.to_date = (PBDateTime) (PBAny) arr[16];
		s.set_date = (PBDateTime) (PBAny) arr[17];
		s.set_by = (PBString) (PBAny) arr[18];
		s.active_ind = (PBString) (PBAny) arr[19];
		s.notified = (PBString) (PBAny) arr[20];
		// Slots 21 and 23 hold nested arrays and are cast through `PBArray` to `PBUnboundedArray`,
		// with element types fixed by the field declarations further down.
		s.attach_dets = (PBUnboundedArray) (PBArray) (PBAny) arr[21];
		s.created_from = (PBString) (PBAny) arr[22];
		s.notification_dets = (PBUnboundedArray) (PBArray) (PBAny) arr[23];
		s.notify_type = (PBString) (PBAny) arr[24];
		s.officer_type = (PBString) (PBAny) arr[25];
		s.generic_from_email = (PBString) (PBAny) arr[26];
		s.category_txt = (PBString) (PBAny) arr[27];
		s.in_out = (PBString) (PBAny) arr[28];
		return s;
	}
	else
	{
		return (c__notes_details)v.Value;
	}
}
/// <summary>
/// Appends all 28 fields in the slot order read by the explicit operator, so `attach_dets` is the
/// twenty-first element and `in_out` the last; keep both methods in step when adding a field.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray()
{
	PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
	arr.Add(new PBAny(this.request_id));
	arr.Add(new PBAny(this.action_id));
	arr.Add(new PBAny(this.note_type));
	arr.Add(new PBAny(this.note_datetime));
	arr.Add(new PBAny(this.officer));
	arr.Add(new PBAny(this.sent_to));
	arr.Add(new PBAny(this.notes));
	arr.Add(new PBAny(this.note_id));
	arr.Add(new PBAny(this.action_name));
	arr.Add(new PBAny(this.reason));
	arr.Add(new PBAny(this.document_path));
	arr.Add(new PBAny(this.note_code));
	arr.Add(new PBAny(this.description));
	arr.Add(new PBAny(this.address_id));
	arr.Add(new PBAny(this.from_date));
	arr.Add(new PBAny(this.to_date));
	arr.Add(new PBAny(this.set_date));
	arr.Add(new PBAny(this.set_by));
	arr.Add(new PBAny(this.active_ind));
	arr.Add(new PBAny(this.notified));
	// The nested arrays are wrapped as single `PBAny` elements, so each occupies one slot whatever
	// its length.
	arr.Add(new PBAny(this.attach_dets));
	arr.Add(new PBAny(this.created_from));
	arr.Add(new PBAny(this.notification_dets));
	arr.Add(new PBAny(this.notify_type));
	arr.Add(new PBAny(this.officer_type));
	arr.Add(new PBAny(this.generic_from_email));
	arr.Add(new PBAny(this.category_txt));
	arr.Add(new PBAny(this.in_out));
	return arr;
}

//
// The elements of the structure.
//
public PBLong request_id = PBLong.DefaultValue;
public PBLong action_id = PBLong.DefaultValue;
public PBString note_type = PBString.DefaultValue;
public PBDateTime note_datetime = PBDateTime.DefaultValue;
public PBString officer = PBString.DefaultValue;
public PBString sent_to = PBString.DefaultValue;
public PBString notes = PBString.DefaultValue;
public PBLong note_id = PBLong.DefaultValue;
public PBString action_name = PBString.DefaultValue;
public PBString reason = PBString.DefaultValue;
public PBString document_path = PBString.DefaultValue;
public PBString note_code = PBString.DefaultValue;
public PBString description = PBString.DefaultValue;
public PBLong address_id = PBLong.DefaultValue;
public PBDateTime from_date = PBDateTime.DefaultValue;
public PBDateTime to_date = PBDateTime.DefaultValue;
public PBDateTime set_date = PBDateTime.DefaultValue;
public PBString set_by = PBString.DefaultValue;
public PBString active_ind = PBString.DefaultValue;
public PBString notified = PBString.DefaultValue;
/// <summary>
/// The element type is given both to the attribute and to the array's constructor; change both
/// together so the declared and actual element types agree.
/// </summary>
[PBArray(typeof(c__attach_details))]
public PBUnboundedArray attach_dets = new PBUnboundedArray(typeof(c__attach_details));
public PBString created_from = PBString.DefaultValue;
/// <summary>
/// Same pattern as `attach_dets`: an empty typed array by default, replaced wholesale by the
/// explicit operator and cloned separately in `Clone`.
/// </summary>
[PBArray(typeof(c__notification_details))]
public PBUnboundedArray notification_dets = new PBUnboundedArray(typeof(c__notification_details));
public PBString notify_type = PBString.DefaultValue;
public PBString officer_type = PBString.DefaultValue;
public PBString generic_from_email = PBString.DefaultValue;
public PBString category_txt = PBString.DefaultValue;
public PBString in_out = PBString.DefaultValue;

}
//=========================================================================
