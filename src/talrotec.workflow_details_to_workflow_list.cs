/*
 * Defines three workflow structures for the PB runtime, each paired with ANSI and Unicode native
 * structs for interop. The first is a flat record of ten strings, the second a richer record with
 * long-valued keys and positions plus a nested array of request action details, and the third a
 * list that carries a status, a message and an array of the first record. Each managed class
 * round-trips through a PBAny: ToUnboundedAnyArray packs its fields in declaration order, and the
 * explicit operator reads them back by the same 1-based positions. The native structs copy only
 * scalar fields, so nested arrays do not survive a trip through them.
 */
using System.Runtime.InteropServices;

using Sybase.PowerBuilder;

/// <summary>
/// Marks the class as the runtime structure workflow_details. Its ten string fields are the whole
/// payload, and their order is the order used by both PBAny conversions below.
/// </summary>
[PBGroup("workflow_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__workflow_details: PBStructure
{
	/// <summary>
	/// Starts from the base copy and then reassigns each field explicitly. A field added to the
	/// class must also be added here, or the clone keeps whatever base.Clone left in it.
	/// </summary>
	public override object Clone()
		{
			c__workflow_details cloned = (c__workflow_details) base.Clone();
			cloned.action_name = action_name;
			cloned.action_type = action_type;
			cloned.position_no = position_no;
			cloned.after_position_no = after_position_no;
			cloned.due_date = due_date;
			cloned.action_notify = action_notify;
			cloned.officer_name = officer_name;
			cloned.action_status = action_status;
			cloned.action_outcome = action_outcome;
			cloned.action_trigger = action_trigger;
			return cloned;
		}

	/// <summary>
	/// Accepts a PBAny in one of two shapes: an unbounded array of field values, as produced by
	/// ToUnboundedAnyArray, or a value that already holds this structure and is cast directly.
	/// </summary>
	public static explicit operator c__workflow_details(PBAny v) 
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray group = ((PBUnboundedArray) v);
				c__workflow_details to = new c__workflow_details();
				// Indexes are 1-based and must match the order of the Add calls in
				// ToUnboundedAnyArray. For example, action_name is added first and read from
				// group[1], and action_trigger is added tenth and read from group[10].
				to.action_name = (PBString) ((PBAny) group[1]);
				to.action_type = (PBString) ((PBAny) group[2]);
				to.position_no = (PBString) ((PBAny) group[3]);
				to.after_position_no = (PBString) ((PBAny) group[4]);
				to.due_date = (PBString) ((PBAny) group[5]);
				to.action_notify = (PBString) ((PBAny) group[6]);
				to.officer_name = (PBString) ((PBAny) group[7]);
				to.action_status = (PBString) ((PBAny) group[8]);
				to.action_outcome = (PBString) ((PBAny) group[9]);
				to.action_trigger = (PBString) ((PBAny) group[10]);
				return to;
			}
			else
				return (c__workflow_details)v.Value;
		}

	/// <summary>
	/// Wraps each field in its own PBAny and adds it in declaration order, giving a ten-element
	/// array that the explicit operator can unpack back into an equal structure.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray array = new PBUnboundedAnyArray();
			array.Add(new PBAny(this.action_name));
			array.Add(new PBAny(this.action_type));
			array.Add(new PBAny(this.position_no));
			array.Add(new PBAny(this.after_position_no));
			array.Add(new PBAny(this.due_date));
			array.Add(new PBAny(this.action_notify));
			array.Add(new PBAny(this.officer_name));
			array.Add(new PBAny(this.action_status));
			array.Add(new PBAny(this.action_outcome));
			array.Add(new PBAny(this.action_trigger));
			return array;
		}

	/// <summary>
	/// Declaration order here matches the packing order in ToUnboundedAnyArray and the native
	/// struct layouts. Keep all three in step when adding or moving a field.
	/// </summary>
	public PBString action_name = PBString.DefaultValue;
	public PBString action_type = PBString.DefaultValue;
	public PBString position_no = PBString.DefaultValue;
	public PBString after_position_no = PBString.DefaultValue;
	public PBString due_date = PBString.DefaultValue;
	public PBString action_notify = PBString.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;
	public PBString action_status = PBString.DefaultValue;
	public PBString action_outcome = PBString.DefaultValue;
	public PBString action_trigger = PBString.DefaultValue;

	public c__workflow_details() 
		{
		}
}

/// <summary>
/// Pack=1 lays the fields out in declaration order with no padding. Because no CharSet is given,
/// the string fields marshal as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__workflow_details_ansi
{
	/// <summary>
	/// Casts each PBString to string one field at a time. A field missed here stays null in the
	/// native copy, because new struct instances start with null string fields.
	/// </summary>
	public static implicit operator c__workflow_details_ansi(c__workflow_details other)
	{
		c__workflow_details_ansi native = new c__workflow_details_ansi();
		native.action_name = (string) other.action_name;
		native.action_type = (string) other.action_type;
		native.position_no = (string) other.position_no;
		native.after_position_no = (string) other.after_position_no;
		native.due_date = (string) other.due_date;
		native.action_notify = (string) other.action_notify;
		native.officer_name = (string) other.officer_name;
		native.action_status = (string) other.action_status;
		native.action_outcome = (string) other.action_outcome;
		native.action_trigger = (string) other.action_trigger;
		return native;
	}

	/// <summary>
	/// Builds a fresh managed structure, so any field not copied here keeps PBString.DefaultValue
	/// from its initializer.
	/// </summary>
	public static implicit operator c__workflow_details(c__workflow_details_ansi other)
	{
		c__workflow_details managed = new c__workflow_details();
		managed.action_name = (PBString) other.action_name;
		managed.action_type = (PBString) other.action_type;
		managed.position_no = (PBString) other.position_no;
		managed.after_position_no = (PBString) other.after_position_no;
		managed.due_date = (PBString) other.due_date;
		managed.action_notify = (PBString) other.action_notify;
		managed.officer_name = (PBString) other.officer_name;
		managed.action_status = (PBString) other.action_status;
		managed.action_outcome = (PBString) other.action_outcome;
		managed.action_trigger = (PBString) other.action_trigger;
		return managed;
	}
	/// <summary>
	/// The field order is the native memory layout, so reordering these fields changes what the
	/// native side reads.
	/// </summary>
	public string action_name;
	public string action_type;
	public string position_no;
	public string after_position_no;
	public string due_date;
	public string action_notify;
	public string officer_name;
	public string action_status;
	public string action_outcome;
	public string action_trigger;
}

/// <summary>
/// Same layout as the ANSI struct, but CharSet.Unicode marshals the string fields as UTF-16. The
/// conversions below copy the same ten fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__workflow_details_unicode
{
	public static implicit operator c__workflow_details_unicode(c__workflow_details other)
	{
		c__workflow_details_unicode native = new c__workflow_details_unicode();
		native.action_name = (string) other.action_name;
		native.action_type = (string) other.action_type;
		native.position_no = (string) other.position_no;
		native.after_position_no = (string) other.after_position_no;
		native.due_date = (string) other.due_date;
		native.action_notify = (string) other.action_notify;
		native.officer_name = (string) other.officer_name;
		native.action_status = (string) other.action_status;
		native.action_outcome = (string) other.action_outcome;
		native.action_trigger = (string) other.action_trigger;
		return native;
	}

	/// <summary>
	/// Rebuilds the managed structure field for field, mirroring the ANSI conversion.
	/// </summary>
	public static implicit operator c__workflow_details(c__workflow_details_unicode other)
	{
		c__workflow_details managed = new c__workflow_details();
		managed.action_name = (PBString) other.action_name;
		managed.action_type = (PBString) other.action_type;
		managed.position_no = (PBString) other.position_no;
		managed.after_position_no = (PBString) other.after_position_no;
		managed.due_date = (PBString) other.due_date;
		managed.action_notify = (PBString) other.action_notify;
		managed.officer_name = (PBString) other.officer_name;
		managed.action_status = (PBString) other.action_status;
		managed.action_outcome = (PBString) other.action_outcome;
		managed.action_trigger = (PBString) other.action_trigger;
		return managed;
	}
	public string action_name;
	public string action_type;
	public string position_no;
	public string after_position_no;
	public string due_date;
	public string action_notify;
	public string officer_name;
	public string action_status;
	public string action_outcome;
	public string action_trigger;
}

/// <summary>
/// Richer workflow record than workflow_details. key_id, position_no, after_position_no and
/// action_count are PBLong rather than strings, and action_dets holds a nested array of request
/// action details.
/// </summary>
[PBGroup("workflow_details_v5", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__workflow_details_v5: PBStructure
{
	public override object Clone()
		{
			c__workflow_details_v5 cloned = (c__workflow_details_v5) base.Clone();
			cloned.key_id = key_id;
			cloned.action_name = action_name;
			cloned.action_type = action_type;
			cloned.action_format = action_format;
			cloned.position_no = position_no;
			cloned.after_position_no = after_position_no;
			cloned.response_due = response_due;
			cloned.notify_officer = notify_officer;
			cloned.notify_customer = notify_customer;
			cloned.notify_other = notify_other;
			cloned.officer_name = officer_name;
			cloned.how_triggered = how_triggered;
			cloned.priority = priority;
			cloned.fasttrack = fasttrack;
			cloned.time_calc = time_calc;
			// action_dets is the only field passed through its own Clone and cast back to
			// PBUnboundedArray. Every other field is assigned as it stands.
			cloned.action_dets = (PBUnboundedArray) (this.action_dets).Clone();
			cloned.action_count = action_count;
			cloned.current_status = current_status;
			cloned.how_triggered_outcome = how_triggered_outcome;
			return cloned;
		}

	/// <summary>
	/// Uses the same two-shape rule as the workflow_details conversion, with nineteen positions
	/// instead of ten.
	/// </summary>
	public static explicit operator c__workflow_details_v5(PBAny v) 
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray group = ((PBUnboundedArray) v);
				c__workflow_details_v5 to = new c__workflow_details_v5();
				// key_id is position 1, read as PBLong. The remaining indexes follow the Add order
				// in ToUnboundedAnyArray exactly.
				to.key_id = (PBLong) ((PBAny) group[1]);
				to.action_name = (PBString) ((PBAny) group[2]);
				to.action_type = (PBString) ((PBAny) group[3]);
				to.action_format = (PBString) ((PBAny) group[4]);
				// position_no and after_position_no are read as PBLong here, unlike the
				// string-typed fields of the same names in workflow_details.
				to.position_no = (PBLong) ((PBAny) group[5]);
				to.after_position_no = (PBLong) ((PBAny) group[6]);
				to.response_due = (PBString) ((PBAny) group[7]);
				to.notify_officer = (PBString) ((PBAny) group[8]);
				to.notify_customer = (PBString) ((PBAny) group[9]);
				to.notify_other = (PBString) ((PBAny) group[10]);
				to.officer_name = (PBString) ((PBAny) group[11]);
				to.how_triggered = (PBString) ((PBAny) group[12]);
				to.priority = (PBString) ((PBAny) group[13]);
				to.fasttrack = (PBString) ((PBAny) group[14]);
				to.time_calc = (PBString) ((PBAny) group[15]);
				// Element 16 is the whole nested array, unwrapped from PBAny to PBArray and then
				// to PBUnboundedArray. It replaces the empty array created at the field's
				// declaration.
				to.action_dets = (PBUnboundedArray) ((PBArray) (PBAny) group[16]);
				to.action_count = (PBLong) ((PBAny) group[17]);
				to.current_status = (PBString) ((PBAny) group[18]);
				to.how_triggered_outcome = (PBString) ((PBAny) group[19]);
				return to;
			}
			else
				return (c__workflow_details_v5)v.Value;
		}

	/// <summary>
	/// Packs nineteen values in declaration order. The nested action_dets array goes in as one
	/// element at position 16 and is not flattened.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray array = new PBUnboundedAnyArray();
			array.Add(new PBAny(this.key_id));
			array.Add(new PBAny(this.action_name));
			array.Add(new PBAny(this.action_type));
			array.Add(new PBAny(this.action_format));
			array.Add(new PBAny(this.position_no));
			array.Add(new PBAny(this.after_position_no));
			array.Add(new PBAny(this.response_due));
			array.Add(new PBAny(this.notify_officer));
			array.Add(new PBAny(this.notify_customer));
			array.Add(new PBAny(this.notify_other));
			array.Add(new PBAny(this.officer_name));
			array.Add(new PBAny(this.how_triggered));
			array.Add(new PBAny(this.priority));
			array.Add(new PBAny(this.fasttrack));
			array.Add(new PBAny(this.time_calc));
			array.Add(new PBAny(this.action_dets));
			array.Add(new PBAny(this.action_count));
			array.Add(new PBAny(this.current_status));
			array.Add(new PBAny(this.how_triggered_outcome));
			return array;
		}

	public PBLong key_id = PBLong.DefaultValue;
	public PBString action_name = PBString.DefaultValue;
	public PBString action_type = PBString.DefaultValue;
	public PBString action_format = PBString.DefaultValue;
	public PBLong position_no = PBLong.DefaultValue;
	public PBLong after_position_no = PBLong.DefaultValue;
	public PBString response_due = PBString.DefaultValue;
	public PBString notify_officer = PBString.DefaultValue;
	public PBString notify_customer = PBString.DefaultValue;
	public PBString notify_other = PBString.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;
	public PBString how_triggered = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBString fasttrack = PBString.DefaultValue;
	public PBString time_calc = PBString.DefaultValue;
	/// <summary>
	/// Records c__request_actions_details as the element type of the unbounded array. The field
	/// starts as an empty array of that type, so it is never null on a new instance.
	/// </summary>
	[PBArrayAttribute(typeof(c__request_actions_details))]
	public PBUnboundedArray action_dets = new PBUnboundedArray(typeof(c__request_actions_details));
	public PBLong action_count = PBLong.DefaultValue;
	public PBString current_status = PBString.DefaultValue;
	public PBString how_triggered_outcome = PBString.DefaultValue;

	public c__workflow_details_v5() 
		{
		}
}

/// <summary>
/// Pack=1 with the int fields interleaved among the strings means no alignment padding is inserted
/// around them. Strings marshal as ANSI by default.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__workflow_details_v5_ansi
{
	/// <summary>
	/// Copies the eighteen scalar fields. action_dets has no counterpart in this struct, so the
	/// nested array is not carried to the native side.
	/// </summary>
	public static implicit operator c__workflow_details_v5_ansi(c__workflow_details_v5 other)
	{
		c__workflow_details_v5_ansi native = new c__workflow_details_v5_ansi();
		// Each PBLong becomes an int through the runtime's explicit conversion, so the native
		// struct holds plain 32-bit values.
		native.key_id = (int) other.key_id;
		native.action_name = (string) other.action_name;
		native.action_type = (string) other.action_type;
		native.action_format = (string) other.action_format;
		native.position_no = (int) other.position_no;
		native.after_position_no = (int) other.after_position_no;
		native.response_due = (string) other.response_due;
		native.notify_officer = (string) other.notify_officer;
		native.notify_customer = (string) other.notify_customer;
		native.notify_other = (string) other.notify_other;
		native.officer_name = (string) other.officer_name;
		native.how_triggered = (string) other.how_triggered;
		native.priority = (string) other.priority;
		native.fasttrack = (string) other.fasttrack;
		native.time_calc = (string) other.time_calc;
		native.action_count = (int) other.action_count;
		native.current_status = (string) other.current_status;
		native.how_triggered_outcome = (string) other.how_triggered_outcome;
		return native;
	}

	/// <summary>
	/// The rebuilt structure keeps the empty action_dets from its field initializer. A
	/// managed-to-native-to-managed trip therefore drops any action details the original held.
	/// </summary>
	public static implicit operator c__workflow_details_v5(c__workflow_details_v5_ansi other)
	{
		c__workflow_details_v5 managed = new c__workflow_details_v5();
		managed.key_id = (PBLong) other.key_id;
		managed.action_name = (PBString) other.action_name;
		managed.action_type = (PBString) other.action_type;
		managed.action_format = (PBString) other.action_format;
		managed.position_no = (PBLong) other.position_no;
		managed.after_position_no = (PBLong) other.after_position_no;
		managed.response_due = (PBString) other.response_due;
		managed.notify_officer = (PBString) other.notify_officer;
		managed.notify_customer = (PBString) other.notify_customer;
		managed.notify_other = (PBString) other.notify_other;
		managed.officer_name = (PBString) other.officer_name;
		managed.how_triggered = (PBString) other.how_triggered;
		managed.priority = (PBString) other.priority;
		managed.fasttrack = (PBString) other.fasttrack;
		managed.time_calc = (PBString) other.time_calc;
		managed.action_count = (PBLong) other.action_count;
		managed.current_status = (PBString) other.current_status;
		managed.how_triggered_outcome = (PBString) other.how_triggered_outcome;
		return managed;
	}
	/// <summary>
	/// The position of each int among the strings is part of the native layout and must match the
	/// native side's definition.
	/// </summary>
	public int key_id;
	public string action_name;
	public string action_type;
	public string action_format;
	public int position_no;
	public int after_position_no;
	public string response_due;
	public string notify_officer;
	public string notify_customer;
	public string notify_other;
	public string officer_name;
	public string how_triggered;
	public string priority;
	public string fasttrack;
	public string time_calc;
	public int action_count;
	public string current_status;
	public string how_triggered_outcome;
}

/// <summary>
/// UTF-16 counterpart of the ANSI v5 struct, with the same eighteen scalar fields in the same
/// order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__workflow_details_v5_unicode
{
	/// <summary>
	/// Mirrors the ANSI conversion, copying every scalar field and leaving out action_dets.
	/// </summary>
	public static implicit operator c__workflow_details_v5_unicode(c__workflow_details_v5 other)
	{
		c__workflow_details_v5_unicode native = new c__workflow_details_v5_unicode();
		native.key_id = (int) other.key_id;
		native.action_name = (string) other.action_name;
		native.action_type = (string) other.action_type;
		native.action_format = (string) other.action_format;
		native.position_no = (int) other.position_no;
		native.after_position_no = (int) other.after_position_no;
		native.response_due = (string) other.response_due;
		native.notify_officer = (string) other.notify_officer;
		native.notify_customer = (string) other.notify_customer;
		native.notify_other = (string) other.notify_other;
		native.officer_name = (string) other.officer_name;
		native.how_triggered = (string) other.how_triggered;
		native.priority = (string) other.priority;
		native.fasttrack = (string) other.fasttrack;
		native.time_calc = (string) other.time_calc;
		native.action_count = (int) other.action_count;
		native.current_status = (string) other.current_status;
		native.how_triggered_outcome = (string) other.how_triggered_outcome;
		return native;
	}

	/// <summary>
	/// As with the ANSI struct, the returned structure has an empty action_dets array whatever the
	/// native side held.
	/// </summary>
	public static implicit operator c__workflow_details_v5(c__workflow_details_v5_unicode other)
	{
		c__workflow_details_v5 managed = new c__workflow_details_v5();
		managed.key_id = (PBLong) other.key_id;
		managed.action_name = (PBString) other.action_name;
		managed.action_type = (PBString) other.action_type;
		managed.action_format = (PBString) other.action_format;
		managed.position_no = (PBLong) other.position_no;
		managed.after_position_no = (PBLong) other.after_position_no;
		managed.response_due = (PBString) other.response_due;
		managed.notify_officer = (PBString) other.notify_officer;
		managed.notify_customer = (PBString) other.notify_customer;
		managed.notify_other = (PBString) other.notify_other;
		managed.officer_name = (PBString) other.officer_name;
		managed.how_triggered = (PBString) other.how_triggered;
		managed.priority = (PBString) other.priority;
		managed.fasttrack = (PBString) other.fasttrack;
		managed.time_calc = (PBString) other.time_calc;
		managed.action_count = (PBLong) other.action_count;
		managed.current_status = (PBString) other.current_status;
		managed.how_triggered_outcome = (PBString) other.how_triggered_outcome;
		return managed;
	}
	public int key_id;
	public string action_name;
	public string action_type;
	public string action_format;
	public int position_no;
	public int after_position_no;
	public string response_due;
	public string notify_officer;
	public string notify_customer;
	public string notify_other;
	public string officer_name;
	public string how_triggered;
	public string priority;
	public string fasttrack;
	public string time_calc;
	public int action_count;
	public string current_status;
	public string how_triggered_outcome;
}

/// <summary>
/// Envelope structure: ws_status and ws_message travel alongside workflow_dets, an array of
/// workflow_details records.
/// </summary>
[PBGroup("workflow_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__workflow_list: PBStructure
{
	public override object Clone()
		{
			c__workflow_list cloned = (c__workflow_list) base.Clone();
			cloned.ws_status = ws_status;
			cloned.ws_message = ws_message;
			// Only the nested array is re-cloned. ws_status and ws_message are assigned as they
			// stand.
			cloned.workflow_dets = (PBUnboundedArray) (this.workflow_dets).Clone();
			return cloned;
		}

	/// <summary>
	/// Unpacks three positions when given an array; otherwise it casts the wrapped value directly
	/// to this structure.
	/// </summary>
	public static explicit operator c__workflow_list(PBAny v) 
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray group = ((PBUnboundedArray) v);
				c__workflow_list to = new c__workflow_list();
				to.ws_status = (PBLong) ((PBAny) group[1]);
				to.ws_message = (PBString) ((PBAny) group[2]);
				// Element 3 is the whole array of workflow_details taken as one value, replacing
				// the empty array from the field's initializer.
				to.workflow_dets = (PBUnboundedArray) ((PBArray) (PBAny) group[3]);
				return to;
			}
			else
				return (c__workflow_list)v.Value;
		}

	/// <summary>
	/// Produces a three-element array of status, message, then the nested array as a single PBAny.
	/// The explicit operator reads it back at indexes 1 to 3.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray array = new PBUnboundedAnyArray();
			array.Add(new PBAny(this.ws_status));
			array.Add(new PBAny(this.ws_message));
			array.Add(new PBAny(this.workflow_dets));
			return array;
		}

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Declares workflow_details as the element type of the list. The field starts as an empty
	/// array of that type.
	/// </summary>
	[PBArrayAttribute(typeof(c__workflow_details))]
	public PBUnboundedArray workflow_dets = new PBUnboundedArray(typeof(c__workflow_details));

	public c__workflow_list() 
		{
		}
}

/// <summary>
/// Native view of the list with only its two scalar fields. The string marshals as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__workflow_list_ansi
{
	/// <summary>
	/// Only status and message cross into the native struct, and workflow_dets is not copied.
	/// </summary>
	public static implicit operator c__workflow_list_ansi(c__workflow_list other)
	{
		c__workflow_list_ansi native = new c__workflow_list_ansi();
		native.ws_status = (int) other.ws_status;
		native.ws_message = (string) other.ws_message;
		return native;
	}

	/// <summary>
	/// A list rebuilt from the native struct has an empty workflow_dets, whatever the original list
	/// held.
	/// </summary>
	public static implicit operator c__workflow_list(c__workflow_list_ansi other)
	{
		c__workflow_list managed = new c__workflow_list();
		managed.ws_status = (PBLong) other.ws_status;
		managed.ws_message = (PBString) other.ws_message;
		return managed;
	}
	public int ws_status;
	public string ws_message;
}

/// <summary>
/// Unicode counterpart of the list struct, with ws_message marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__workflow_list_unicode
{
	public static implicit operator c__workflow_list_unicode(c__workflow_list other)
	{
		c__workflow_list_unicode native = new c__workflow_list_unicode();
		native.ws_status = (int) other.ws_status;
		native.ws_message = (string) other.ws_message;
		return native;
	}

	/// <summary>
	/// Like the ANSI conversion, this restores only ws_status and ws_message and leaves
	/// workflow_dets empty.
	/// </summary>
	public static implicit operator c__workflow_list(c__workflow_list_unicode other)
	{
		c__workflow_list managed = new c__workflow_list();
		managed.ws_status = (PBLong) other.ws_status;
		managed.ws_message = (PBString) other.ws_message;
		return managed;
	}
	public int ws_status;
	public string ws_message;
}
