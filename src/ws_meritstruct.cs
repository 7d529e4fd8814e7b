/*
 * Defines PowerBuilder structure types for document details, document lists, document metadata,
 * request lists and event details. Each one is a PBStructure subclass with a matching ANSI struct
 * and a matching Unicode struct. Each class can be flattened into a PBUnboundedAnyArray by
 * ToUnboundedAnyArray and rebuilt from a PBAny holding such an array by its explicit operator, and
 * both sides must keep the same fixed field order starting at index 1. Clone assigns scalar fields
 * directly and runs nested arrays through their own Clone. The sequential-layout structs convert
 * implicitly to and from the classes but hold only non-array fields, so document_metadata,
 * doc_dets and request_dets do not survive a round trip through them.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Holds one document record: three strings, a PBLong, a nested array of c__doc_meta_data entries
/// and a record type string. ToUnboundedAnyArray and the PBAny operator both rely on this
/// positional order.
/// </summary>
[PBGroup("document_details",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__document_details : PBStructure {
	/// <summary>
	/// Starts from base.Clone and then assigns each field. document_metadata is the only field
	/// passed through the array's own Clone; every other field is assigned by reference.
	/// </summary>
	public override object Clone() {
		c__document_details tmp = (c__document_details)base.Clone();
		tmp.document_id = this.document_id;
		tmp.document_desc = this.document_desc;
		tmp.document_url = this.document_url;
		tmp.document_uri = this.document_uri;
		tmp.document_metadata = (PBUnboundedArray)(this.document_metadata).Clone();
		tmp.document_record_type = this.document_record_type;
		return tmp;
	}

	/// <summary>
	/// Accepts either a boxed instance of this class or a positional array. For an array, slot 1
	/// becomes document_id and so on up to slot 6, matching the order ToUnboundedAnyArray writes.
	/// Reordering fields in one of the two methods needs the same change in the other.
	/// </summary>
	public static explicit operator c__document_details(PBAny v) {
		// A value that is not an unbounded array falls through to a plain cast of v.Value, which
		// throws InvalidCastException if the value is an unrelated type.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__document_details tmp = new c__document_details();
			// Indexing starts at 1, so the first element written by ToUnboundedAnyArray is read
			// here. Slot 4 is read as a PBLong, not a string.
			tmp.document_id = (PBString)(PBAny)((PBArray)arr)[1];
			tmp.document_desc = (PBString)(PBAny)((PBArray)arr)[2];
			tmp.document_url = (PBString)(PBAny)((PBArray)arr)[3];
			tmp.document_uri = (PBLong)(PBAny)((PBArray)arr)[4];
			// Slot 5 must hold an array. It is unwrapped through the PBAny and PBArray casts
			// before it is stored as the metadata list.
			tmp.document_metadata = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)arr)[5];
			tmp.document_record_type = (PBString)(PBAny)((PBArray)arr)[6];
			return tmp;
		}
		return (c__document_details)v.Value;
	}

	/// <summary>
	/// Wraps each field in a PBAny and appends it, giving a six-element array with document_id
	/// first. The nested metadata array goes in as one element at index 5 and is not flattened.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		PBUnboundedArray items = result;
		items.Add(new PBAny(this.document_id));
		items.Add(new PBAny(this.document_desc));
		items.Add(new PBAny(this.document_url));
		items.Add(new PBAny(this.document_uri));
		items.Add(new PBAny(this.document_metadata));
		items.Add(new PBAny(this.document_record_type));
		return result;
	}

	public PBString document_id = PBString.DefaultValue;
	public PBString document_desc = PBString.DefaultValue;
	public PBString document_url = PBString.DefaultValue;
	public PBLong document_uri = PBLong.DefaultValue;
	/// <summary>
	/// The PBArray attribute records c__doc_meta_data as the element type. The initializer gives
	/// each new instance an empty array of that type, and the ANSI and Unicode conversions back to
	/// the class leave that empty array in place.
	/// </summary>
	[PBArray(typeof(c__doc_meta_data))]
	public PBUnboundedArray document_metadata = new PBUnboundedArray(typeof(c__doc_meta_data));
	public PBString document_record_type = PBString.DefaultValue;
}

/// <summary>
/// Sequential layout with 1-byte packing and the default ANSI character set, for passing document
/// details to native code. It has no field for document_metadata.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__document_details_ansi {
	public string document_id;
	public string document_desc;
	public string document_url;
	public int document_uri;
	public string document_record_type;

	/// <summary>
	/// Converts each scalar field with an explicit cast. The metadata array is dropped because this
	/// struct has nowhere to hold it.
	/// </summary>
	public static implicit operator c__document_details_ansi(c__document_details other) {
		c__document_details_ansi tmp = new c__document_details_ansi();
		tmp.document_id = (string)other.document_id;
		tmp.document_desc = (string)other.document_desc;
		tmp.document_url = (string)other.document_url;
		tmp.document_uri = (int)other.document_uri;
		tmp.document_record_type = (string)other.document_record_type;
		return tmp;
	}

	/// <summary>
	/// Builds a new class instance, so document_metadata stays as the empty array from its
	/// initializer. Going from class to struct and back therefore loses any metadata entries.
	/// </summary>
	public static implicit operator c__document_details(c__document_details_ansi other) {
		c__document_details tmp = new c__document_details();
		tmp.document_id = (PBString)other.document_id;
		tmp.document_desc = (PBString)other.document_desc;
		tmp.document_url = (PBString)other.document_url;
		tmp.document_uri = (PBLong)other.document_uri;
		tmp.document_record_type = (PBString)other.document_record_type;
		return tmp;
	}
}

/// <summary>
/// Has the same fields and conversions as the ANSI struct. CharSet.Unicode makes the marshaler pass
/// the strings as UTF-16 instead of ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__document_details_unicode {
	public string document_id;
	public string document_desc;
	public string document_url;
	public int document_uri;
	public string document_record_type;

	public static implicit operator c__document_details_unicode(c__document_details other) {
		c__document_details_unicode tmp = new c__document_details_unicode();
		tmp.document_id = (string)other.document_id;
		tmp.document_desc = (string)other.document_desc;
		tmp.document_url = (string)other.document_url;
		tmp.document_uri = (int)other.document_uri;
		tmp.document_record_type = (string)other.document_record_type;
		return tmp;
	}

	public static implicit operator c__document_details(c__document_details_unicode other) {
		c__document_details tmp = new c__document_details();
		tmp.document_id = (PBString)other.document_id;
		tmp.document_desc = (PBString)other.document_desc;
		tmp.document_url = (PBString)other.document_url;
		tmp.document_uri = (PBLong)other.document_uri;
		tmp.document_record_type = (PBString)other.document_record_type;
		return tmp;
	}
}

/// <summary>
/// Wraps a status code and a message with an array of c__document_details entries, stored at
/// positional slots 1, 2 and 3.
/// </summary>
[PBGroup("document_list",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__document_list : PBStructure {
	/// <summary>
	/// doc_dets is passed through its own Clone, while ws_status and ws_message are assigned
	/// directly.
	/// </summary>
	public override object Clone() {
		c__document_list tmp = (c__document_list)base.Clone();
		tmp.ws_status = this.ws_status;
		tmp.ws_message = this.ws_message;
		tmp.doc_dets = (PBUnboundedArray)(this.doc_dets).Clone();
		return tmp;
	}

	/// <summary>
	/// Reads slot 1 as the PBLong status, slot 2 as the message and slot 3 as the details array.
	/// Any other kind of value goes to a direct cast of v.Value.
	/// </summary>
	public static explicit operator c__document_list(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__document_list tmp = new c__document_list();
			tmp.ws_status = (PBLong)(PBAny)((PBArray)arr)[1];
			tmp.ws_message = (PBString)(PBAny)((PBArray)arr)[2];
			tmp.doc_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)arr)[3];
			return tmp;
		}
		return (c__document_list)v.Value;
	}

	/// <summary>
	/// Produces a three-element array in the same order the PBAny operator reads it. The details
	/// array is added as a single element.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		PBUnboundedArray items = result;
		items.Add(new PBAny(this.ws_status));
		items.Add(new PBAny(this.ws_message));
		items.Add(new PBAny(this.doc_dets));
		return result;
	}

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	[PBArray(typeof(c__document_details))]
	public PBUnboundedArray doc_dets = new PBUnboundedArray(typeof(c__document_details));
}

/// <summary>
/// Holds only ws_status and ws_message. doc_dets has no field here, so converting back to the class
/// gives an empty details array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__document_list_ansi {
	public int ws_status;
	public string ws_message;

	public static implicit operator c__document_list_ansi(c__document_list other) {
		c__document_list_ansi tmp = new c__document_list_ansi();
		tmp.ws_status = (int)other.ws_status;
		tmp.ws_message = (string)other.ws_message;
		return tmp;
	}

	public static implicit operator c__document_list(c__document_list_ansi other) {
		c__document_list tmp = new c__document_list();
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		return tmp;
	}
}

/// <summary>
/// Unicode counterpart of the ANSI struct above, with the same two fields. It loses doc_dets in the
/// same way.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__document_list_unicode {
	public int ws_status;
	public string ws_message;

	public static implicit operator c__document_list_unicode(c__document_list other) {
		c__document_list_unicode tmp = new c__document_list_unicode();
		tmp.ws_status = (int)other.ws_status;
		tmp.ws_message = (string)other.ws_message;
		return tmp;
	}

	public static implicit operator c__document_list(c__document_list_unicode other) {
		c__document_list tmp = new c__document_list();
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		return tmp;
	}
}

/// <summary>
/// A tag string paired with a value string. It is the element type of
/// document_details.document_metadata.
/// </summary>
[PBGroup("doc_meta_data",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__doc_meta_data : PBStructure {
	/// <summary>
	/// Both fields are scalars, so Clone only assigns them after base.Clone.
	/// </summary>
	public override object Clone() {
		c__doc_meta_data tmp = (c__doc_meta_data)base.Clone();
		tmp.meta_tag = this.meta_tag;
		tmp.meta_data = this.meta_data;
		return tmp;
	}

	/// <summary>
	/// Slot 1 is meta_tag and slot 2 is meta_data, and both are read as PBString. This matches the
	/// two Add calls in ToUnboundedAnyArray.
	/// </summary>
	public static explicit operator c__doc_meta_data(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__doc_meta_data tmp = new c__doc_meta_data();
			tmp.meta_tag = (PBString)(PBAny)((PBArray)arr)[1];
			tmp.meta_data = (PBString)(PBAny)((PBArray)arr)[2];
			return tmp;
		}
		return (c__doc_meta_data)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		PBUnboundedArray items = result;
		items.Add(new PBAny(this.meta_tag));
		items.Add(new PBAny(this.meta_data));
		return result;
	}

	public PBString meta_tag = PBString.DefaultValue;
	public PBString meta_data = PBString.DefaultValue;
}

/// <summary>
/// Both fields are strings. Unlike the other structs here, this one holds every field of its class,
/// so neither conversion loses data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__doc_meta_data_ansi {
	public string meta_tag;
	public string meta_data;

	public static implicit operator c__doc_meta_data_ansi(c__doc_meta_data other) {
		c__doc_meta_data_ansi tmp = new c__doc_meta_data_ansi();
		tmp.meta_tag = (string)other.meta_tag;
		tmp.meta_data = (string)other.meta_data;
		return tmp;
	}

	public static implicit operator c__doc_meta_data(c__doc_meta_data_ansi other) {
		c__doc_meta_data tmp = new c__doc_meta_data();
		tmp.meta_tag = (PBString)other.meta_tag;
		tmp.meta_data = (PBString)other.meta_data;
		return tmp;
	}
}

/// <summary>
/// Unicode counterpart of the metadata struct. It marshals both strings as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__doc_meta_data_unicode {
	public string meta_tag;
	public string meta_data;

	public static implicit operator c__doc_meta_data_unicode(c__doc_meta_data other) {
		c__doc_meta_data_unicode tmp = new c__doc_meta_data_unicode();
		tmp.meta_tag = (string)other.meta_tag;
		tmp.meta_data = (string)other.meta_data;
		return tmp;
	}

	public static implicit operator c__doc_meta_data(c__doc_meta_data_unicode other) {
		c__doc_meta_data tmp = new c__doc_meta_data();
		tmp.meta_tag = (PBString)other.meta_tag;
		tmp.meta_data = (PBString)other.meta_data;
		return tmp;
	}
}

/// <summary>
/// Holds a status, a message, an array of c__request_header entries and a description string at
/// slots 1 to 4. The array sits at slot 3, between the message and the description.
/// </summary>
[PBGroup("edms_request_list",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__edms_request_list : PBStructure {
	/// <summary>
	/// request_dets goes through its own Clone, and the three scalar fields are assigned directly.
	/// </summary>
	public override object Clone() {
		c__edms_request_list tmp = (c__edms_request_list)base.Clone();
		tmp.ws_status = this.ws_status;
		tmp.ws_message = this.ws_message;
		tmp.request_dets = (PBUnboundedArray)(this.request_dets).Clone();
		tmp.document_description = this.document_description;
		return tmp;
	}

	/// <summary>
	/// This must stay in step with ToUnboundedAnyArray. document_description is read from slot 4,
	/// after the request array, not from slot 3.
	/// </summary>
	public static explicit operator c__edms_request_list(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__edms_request_list tmp = new c__edms_request_list();
			tmp.ws_status = (PBLong)(PBAny)((PBArray)arr)[1];
			tmp.ws_message = (PBString)(PBAny)((PBArray)arr)[2];
			tmp.request_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)arr)[3];
			tmp.document_description = (PBString)(PBAny)((PBArray)arr)[4];
			return tmp;
		}
		return (c__edms_request_list)v.Value;
	}

	/// <summary>
	/// Writes a four-element array with request_dets as a single element at index 3.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		PBUnboundedArray items = result;
		items.Add(new PBAny(this.ws_status));
		items.Add(new PBAny(this.ws_message));
		items.Add(new PBAny(this.request_dets));
		items.Add(new PBAny(this.document_description));
		return result;
	}

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	[PBArray(typeof(c__request_header))]
	public PBUnboundedArray request_dets = new PBUnboundedArray(typeof(c__request_header));
	public PBString document_description = PBString.DefaultValue;
}

/// <summary>
/// Holds ws_status, ws_message and document_description but not request_dets. In this sequential
/// layout document_description comes right after ws_message, while in the positional array it is at
/// slot 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__edms_request_list_ansi {
	public int ws_status;
	public string ws_message;
	public string document_description;

	public static implicit operator c__edms_request_list_ansi(c__edms_request_list other) {
		c__edms_request_list_ansi tmp = new c__edms_request_list_ansi();
		tmp.ws_status = (int)other.ws_status;
		tmp.ws_message = (string)other.ws_message;
		tmp.document_description = (string)other.document_description;
		return tmp;
	}

	/// <summary>
	/// A new instance is built, so request_dets is left as the empty array from the field
	/// initializer.
	/// </summary>
	public static implicit operator c__edms_request_list(c__edms_request_list_ansi other) {
		c__edms_request_list tmp = new c__edms_request_list();
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		tmp.document_description = (PBString)other.document_description;
		return tmp;
	}
}

/// <summary>
/// Unicode counterpart of the request list struct. It also omits request_dets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__edms_request_list_unicode {
	public int ws_status;
	public string ws_message;
	public string document_description;

	public static implicit operator c__edms_request_list_unicode(c__edms_request_list other) {
		c__edms_request_list_unicode tmp = new c__edms_request_list_unicode();
		tmp.ws_status = (int)other.ws_status;
		tmp.ws_message = (string)other.ws_message;
		tmp.document_description = (string)other.document_description;
		return tmp;
	}

	public static implicit operator c__edms_request_list(c__edms_request_list_unicode other) {
		c__edms_request_list tmp = new c__edms_request_list();
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		tmp.document_description = (PBString)other.document_description;
		return tmp;
	}
}

/// <summary>
/// Holds nine scalar fields: two strings, a PBDate, three PBLong counts, a status and message pair,
/// and a second PBDate. Their positional slots 1 to 9 follow declaration order.
/// </summary>
[PBGroup("event_details",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__event_details : PBStructure {
	/// <summary>
	/// No field is an array, so each of the nine fields is assigned directly after base.Clone.
	/// </summary>
	public override object Clone() {
		c__event_details tmp = (c__event_details)base.Clone();
		tmp.event_name = this.event_name;
		tmp.on_behalf_of = this.on_behalf_of;
		tmp.event_date = this.event_date;
		tmp.total_attendees = this.total_attendees;
		tmp.free_slots = this.free_slots;
		tmp.maximum_slot = this.maximum_slot;
		tmp.ws_status = this.ws_status;
		tmp.ws_message = this.ws_message;
		tmp.booking_date = this.booking_date;
		return tmp;
	}

	/// <summary>
	/// Slots 3 and 9 are read as PBDate, slots 4 to 7 as PBLong, and slots 1, 2 and 8 as PBString.
	/// </summary>
	public static explicit operator c__event_details(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__event_details tmp = new c__event_details();
			tmp.event_name = (PBString)(PBAny)((PBArray)arr)[1];
			tmp.on_behalf_of = (PBString)(PBAny)((PBArray)arr)[2];
			tmp.event_date = (PBDate)(PBAny)((PBArray)arr)[3];
			tmp.total_attendees = (PBLong)(PBAny)((PBArray)arr)[4];
			tmp.free_slots = (PBLong)(PBAny)((PBArray)arr)[5];
			tmp.maximum_slot = (PBLong)(PBAny)((PBArray)arr)[6];
			tmp.ws_status = (PBLong)(PBAny)((PBArray)arr)[7];
			tmp.ws_message = (PBString)(PBAny)((PBArray)arr)[8];
			tmp.booking_date = (PBDate)(PBAny)((PBArray)arr)[9];
			return tmp;
		}
		return (c__event_details)v.Value;
	}

	/// <summary>
	/// Writes the nine fields in the order the PBAny operator reads them, with event_name at index
	/// 1 and booking_date at index 9.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		PBUnboundedArray items = result;
		items.Add(new PBAny(this.event_name));
		items.Add(new PBAny(this.on_behalf_of));
		items.Add(new PBAny(this.event_date));
		items.Add(new PBAny(this.total_attendees));
		items.Add(new PBAny(this.free_slots));
		items.Add(new PBAny(this.maximum_slot));
		items.Add(new PBAny(this.ws_status));
		items.Add(new PBAny(this.ws_message));
		items.Add(new PBAny(this.booking_date));
		return result;
	}

	public PBString event_name = PBString.DefaultValue;
	public PBString on_behalf_of = PBString.DefaultValue;
	public PBDate event_date = PBDate.DefaultValue;
	public PBLong total_attendees = PBLong.DefaultValue;
	public PBLong free_slots = PBLong.DefaultValue;
	public PBLong maximum_slot = PBLong.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBDate booking_date = PBDate.DefaultValue;
}

/// <summary>
/// Mirrors all nine fields, with the two dates as DateTime and the counts and status as int. Both
/// conversions therefore carry every value.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__event_details_ansi {
	public string event_name;
	public string on_behalf_of;
	public DateTime event_date;
	public int total_attendees;
	public int free_slots;
	public int maximum_slot;
	public int ws_status;
	public string ws_message;
	public DateTime booking_date;

	public static implicit operator c__event_details_ansi(c__event_details other) {
		c__event_details_ansi tmp = new c__event_details_ansi();
		tmp.event_name = (string)other.event_name;
		tmp.on_behalf_of = (string)other.on_behalf_of;
		tmp.event_date = (DateTime)other.event_date;
		tmp.total_attendees = (int)other.total_attendees;
		tmp.free_slots = (int)other.free_slots;
		tmp.maximum_slot = (int)other.maximum_slot;
		tmp.ws_status = (int)other.ws_status;
		tmp.ws_message = (string)other.ws_message;
		tmp.booking_date = (DateTime)other.booking_date;
		return tmp;
	}

	public static implicit operator c__event_details(c__event_details_ansi other) {
		c__event_details tmp = new c__event_details();
		tmp.event_name = (PBString)other.event_name;
		tmp.on_behalf_of = (PBString)other.on_behalf_of;
		tmp.event_date = (PBDate)other.event_date;
		tmp.total_attendees = (PBLong)other.total_attendees;
		tmp.free_slots = (PBLong)other.free_slots;
		tmp.maximum_slot = (PBLong)other.maximum_slot;
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		tmp.booking_date = (PBDate)other.booking_date;
		return tmp;
	}
}

/// <summary>
/// Unicode counterpart of the event struct, with the same nine fields and conversions. Its strings
/// are marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__event_details_unicode {
	public string event_name;
	public string on_behalf_of;
	public DateTime event_date;
	public int total_attendees;
	public int free_slots;
	public int maximum_slot;
	public int ws_status;
	public string ws_message;
	public DateTime booking_date;

	public static implicit operator c__event_details_unicode(c__event_details other) {
		c__event_details_unicode tmp = new c__event_details_unicode();
		tmp.event_name = (string)other.event_name;
		tmp.on_behalf_of = (string)other.on_behalf_of;
		tmp.event_date = (DateTime)other.event_date;
		tmp.total_attendees = (int)other.total_attendees;
		tmp.free_slots = (int)other.free_slots;
		tmp.maximum_slot = (int)other.maximum_slot;
		tmp.ws_status = (int)other.ws_status;
		tmp.ws_message = (string)other.ws_message;
		tmp.booking_date = (DateTime)other.booking_date;
		return tmp;
	}

	public static implicit operator c__event_details(c__event_details_unicode other) {
		c__event_details tmp = new c__event_details();
		tmp.event_name = (PBString)other.event_name;
		tmp.on_behalf_of = (PBString)other.on_behalf_of;
		tmp.event_date = (PBDate)other.event_date;
		tmp.total_attendees = (PBLong)other.total_attendees;
		tmp.free_slots = (PBLong)other.free_slots;
		tmp.maximum_slot = (PBLong)other.maximum_slot;
		tmp.ws_status = (PBLong)other.ws_status;
		tmp.ws_message = (PBString)other.ws_message;
		tmp.booking_date = (PBDate)other.booking_date;
		return tmp;
	}
}
