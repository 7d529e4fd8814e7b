/*
 * Defines two PowerBuilder structures: a filter record with seven fields, and a list holding an
 * array of those records plus a status number and message. Each structure can be copied with
 * Clone, flattened into an untyped PBAny array with ToUnboundedAnyArray, and rebuilt from a PBAny
 * that holds either such an array or the structure itself. Each structure also has Ansi and
 * Unicode struct mirrors with implicit conversions both ways, for passing the data through
 * platform interop marshaling.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("filter_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__filter_details : PBStructure
{
	/// <summary>
	/// Keep these fields in the same order as ToUnboundedAnyArray writes them, as the PBAny
	/// conversion reads them, and as the interop structs declare them, because every one of those
	/// depends on position.
	/// </summary>
	public PBLong filter_no = PBLong.DefaultValue;
	public PBString filter_type = PBString.DefaultValue;
	public PBString filter_name = PBString.DefaultValue;
	public PBString filter_share = PBString.DefaultValue;
	public PBString filter_data = PBString.DefaultValue;
	public PBString group_code = PBString.DefaultValue;
	public PBString at_runtime = PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone() and then assigns each field from this instance, so the copy ends up
	/// with the same seven values.
	/// </summary>
	public override object Clone () {
		c__filter_details other = (c__filter_details)base.Clone();
		other.filter_no = this.filter_no;
		other.filter_type = this.filter_type;
		other.filter_name = this.filter_name;
		other.filter_share = this.filter_share;
		other.filter_data = this.filter_data;
		other.group_code = this.group_code;
		other.at_runtime = this.at_runtime;
		return other;
	}

	public static explicit operator c__filter_details(PBAny v) {
		// A flattened form is read by position, from index 1 through 7. This is the same order in
		// which ToUnboundedAnyArray adds the fields, so a flatten and rebuild round trip keeps
		// each value in its own field.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray pbunbounded = (PBUnboundedArray)(PBArray)v;
			return new c__filter_details() {
				filter_no = (PBLong)(PBAny)pbunbounded[1],
				filter_type = (PBString)(PBAny)pbunbounded[2],
				filter_name = (PBString)(PBAny)pbunbounded[3],
				filter_share = (PBString)(PBAny)pbunbounded[4],
				filter_data = (PBString)(PBAny)pbunbounded[5],
				group_code = (PBString)(PBAny)pbunbounded[6],
				at_runtime = (PBString)(PBAny)pbunbounded[7]
			};
		}
		// Any other value is cast directly, so a PBAny that holds neither a flattened array nor a
		// c__filter_details makes this cast throw.
		return (c__filter_details)v.Value;
	}

	/// <summary>
	/// Wraps each field in its own PBAny, in declaration order, so that the explicit PBAny
	/// conversion can read the fields back by index.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray () {
		PBUnboundedAnyArray pbunbounded = new PBUnboundedAnyArray();
		pbunbounded.Add(new PBAny(this.filter_no));
		pbunbounded.Add(new PBAny(this.filter_type));
		pbunbounded.Add(new PBAny(this.filter_name));
		pbunbounded.Add(new PBAny(this.filter_share));
		pbunbounded.Add(new PBAny(this.filter_data));
		pbunbounded.Add(new PBAny(this.group_code));
		pbunbounded.Add(new PBAny(this.at_runtime));
		return pbunbounded;
	}
}

/// <summary>
/// Pack = 1 lays the fields out with no padding, and CharSet.Ansi marshals each string as
/// single-byte characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__filter_details_ansi
{
	public int filter_no;
	public string filter_type;
	public string filter_name;
	public string filter_share;
	public string filter_data;
	public string group_code;
	public string at_runtime;

	/// <summary>
	/// filter_no is narrowed from PBLong to a plain int. The strings are converted field by field,
	/// in the same order the struct declares them.
	/// </summary>
	public static implicit operator c__filter_details_ansi (c__filter_details other) {
		return new c__filter_details_ansi() {
			filter_no = (int)other.filter_no,
			filter_type = (string)other.filter_type,
			filter_name = (string)other.filter_name,
			filter_share = (string)other.filter_share,
			filter_data = (string)other.filter_data,
			group_code = (string)other.group_code,
			at_runtime = (string)other.at_runtime
		};
	}

	/// <summary>
	/// Builds a fresh c__filter_details from the struct, wrapping each member back into PBLong or
	/// PBString.
	/// </summary>
	public static implicit operator c__filter_details (c__filter_details_ansi other) {
		c__filter_details composite = new c__filter_details();
		composite.filter_no = (PBLong)other.filter_no;
		composite.filter_type = (PBString)other.filter_type;
		composite.filter_name = (PBString)other.filter_name;
		composite.filter_share = (PBString)other.filter_share;
		composite.filter_data = (PBString)other.filter_data;
		composite.group_code = (PBString)other.group_code;
		composite.at_runtime = (PBString)other.at_runtime;
		return composite;
	}
}

/// <summary>
/// Same layout as the Ansi mirror, but CharSet.Unicode marshals the strings as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__filter_details_unicode
{
	public int filter_no;
	public string filter_type;
	public string filter_name;
	public string filter_share;
	public string filter_data;
	public string group_code;
	public string at_runtime;

	public static implicit operator c__filter_details_unicode (c__filter_details other) {
		return new c__filter_details_unicode() {
			filter_no = (int)other.filter_no,
			filter_type = (string)other.filter_type,
			filter_name = (string)other.filter_name,
			filter_share = (string)other.filter_share,
			filter_data = (string)other.filter_data,
			group_code = (string)other.group_code,
			at_runtime = (string)other.at_runtime
		};
	}

	public static implicit operator c__filter_details (c__filter_details_unicode other) {
		c__filter_details composite = new c__filter_details();
		composite.filter_no = (PBLong)other.filter_no;
		composite.filter_type = (PBString)other.filter_type;
		composite.filter_name = (PBString)other.filter_name;
		composite.filter_share = (PBString)other.filter_share;
		composite.filter_data = (PBString)other.filter_data;
		composite.group_code = (PBString)other.group_code;
		composite.at_runtime = (PBString)other.at_runtime;
		return composite;
	}
}

[PBGroup("filter_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__filter_list : PBStructure
{
	/// <summary>
	/// The attribute and the constructor both give the element type as c__filter_details, and the
	/// array starts out empty.
	/// </summary>
	[PBArray(typeof(c__filter_details))]
	public PBUnboundedArray filter_det = new PBUnboundedArray(typeof(c__filter_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

	public override object Clone () {
		c__filter_list other = (c__filter_list)base.Clone();
		// The array is cloned rather than assigned, so the copy gets its own array object instead
		// of sharing this one.
		other.filter_det = (PBUnboundedArray)(this.filter_det).Clone();
		other.ws_status = this.ws_status;
		other.ws_message = this.ws_message;
		return other;
	}

	public static explicit operator c__filter_list(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray pbunbounded = (PBUnboundedArray)(PBArray)v;
			// Position 1 holds the nested detail array, taken as-is from the PBAny. Positions 2
			// and 3 hold the status and the message.
			return new c__filter_list() {
				filter_det = (PBUnboundedArray)(PBArray)(PBAny)pbunbounded[1],
				ws_status = (PBLong)(PBAny)pbunbounded[2],
				ws_message = (PBString)(PBAny)pbunbounded[3]
			};
		}
		// Same direct-cast fallback as for the detail record: a value of the wrong type throws
		// here.
		return (c__filter_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray () {
		PBUnboundedAnyArray pbunbounded = new PBUnboundedAnyArray();
		// The whole detail array goes into a single PBAny slot, which is why the reader expects it
		// at position 1.
		pbunbounded.Add(new PBAny(this.filter_det));
		pbunbounded.Add(new PBAny(this.ws_status));
		pbunbounded.Add(new PBAny(this.ws_message));
		return pbunbounded;
	}
}

/// <summary>
/// These interop mirrors carry only ws_status and ws_message; the filter_det array has no field
/// here.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__filter_list_ansi
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__filter_list_ansi (c__filter_list other) {
		return new c__filter_list_ansi() {
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
		};
	}

	public static implicit operator c__filter_list (c__filter_list_ansi other) {
		// A newly created c__filter_list keeps its field initializer for filter_det, so a list
		// rebuilt from this struct has an empty detail array.
		c__filter_list composite = new c__filter_list();
		composite.ws_status = (PBLong)other.ws_status;
		composite.ws_message = (PBString)other.ws_message;
		return composite;
	}
}

/// <summary>
/// Unicode counterpart of the list mirror, with the same two fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__filter_list_unicode
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__filter_list_unicode (c__filter_list other) {
		return new c__filter_list_unicode() {
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
		};
	}

	/// <summary>
	/// As with the Ansi form, only the status and message are copied back; filter_det stays at its
	/// empty initial array.
	/// </summary>
	public static implicit operator c__filter_list (c__filter_list_unicode other) {
		c__filter_list composite = new c__filter_list();
		composite.ws_status = (PBLong)other.ws_status;
		composite.ws_message = (PBString)other.ws_message;
		return composite;
	}
}
