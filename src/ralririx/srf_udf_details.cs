/*
 * Defines a nineteen-field PowerBuilder structure with five longs and fourteen strings, together
 * with ANSI and Unicode fixed-layout structs that mirror it for native calls. The class moves
 * through PBAny values either as itself or as a positional array. ToUnboundedAnyArray writes the
 * fields in declaration order and the explicit operator reads them back by position, so the two
 * must list the same order. The two interop structs convert to and from the class field by field,
 * mapping each PBLong to a 32-bit int and each PBString to a .NET string.
 */
namespace ralririx {
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using PB = Sybase.PowerBuilder;

	/// <summary>
	/// The group attribute registers this class under the structure name srf_udf_details; the list
	/// structure in this namespace holds an unbounded array typed to it.
	/// </summary>
	[PB.PBGroup("srf_udf_details", PB.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__srf_udf_details : PB.PBStructure {
		/// <summary>
		/// Every field starts at its type's DefaultValue, so a freshly built instance carries those
		/// defaults until a conversion or caller assigns it.
		/// </summary>
		public PB.PBLong udf_number = PB.PBLong.DefaultValue;
		public PB.PBLong udf_order = PB.PBLong.DefaultValue;
		public PB.PBString udf_name = PB.PBString.DefaultValue;
		public PB.PBString udf_type = PB.PBString.DefaultValue;
		public PB.PBString udf_looktype = PB.PBString.DefaultValue;
		public PB.PBLong udf_depends = PB.PBLong.DefaultValue;
		public PB.PBString udf_op_code = PB.PBString.DefaultValue;
		public PB.PBString udf_dep_value = PB.PBString.DefaultValue;
		public PB.PBLong udf_fld_size = PB.PBLong.DefaultValue;
		public PB.PBString udf_mandatory_ind = PB.PBString.DefaultValue;
		public PB.PBString udf_active_ind = PB.PBString.DefaultValue;
		public PB.PBString udf_action_reqd = PB.PBString.DefaultValue;
		public PB.PBString udf_action_comp = PB.PBString.DefaultValue;
		public PB.PBLong udf_action_id = PB.PBLong.DefaultValue;
		public PB.PBString udf_data = PB.PBString.DefaultValue;
		public PB.PBString udf_level = PB.PBString.DefaultValue;
		public PB.PBString action_required = PB.PBString.DefaultValue;
		public PB.PBString action_required_code = PB.PBString.DefaultValue;
		public PB.PBString showtext_inline = PB.PBString.DefaultValue;

		/// <summary>
		/// After base.Clone the method reassigns all nineteen fields from this instance; any field
		/// added to the class must be added here too, or the clone keeps the default value.
		/// </summary>
		public override object Clone() {
			c__srf_udf_details val = (c__srf_udf_details)base.Clone();
			val.udf_number = this.udf_number;
			val.udf_order = this.udf_order;
			val.udf_name = this.udf_name;
			val.udf_type = this.udf_type;
			val.udf_looktype = this.udf_looktype;
			val.udf_depends = this.udf_depends;
			val.udf_op_code = this.udf_op_code;
			val.udf_dep_value = this.udf_dep_value;
			val.udf_fld_size = this.udf_fld_size;
			val.udf_mandatory_ind = this.udf_mandatory_ind;
			val.udf_active_ind = this.udf_active_ind;
			val.udf_action_reqd = this.udf_action_reqd;
			val.udf_action_comp = this.udf_action_comp;
			val.udf_action_id = this.udf_action_id;
			val.udf_data = this.udf_data;
			val.udf_level = this.udf_level;
			val.action_required = this.action_required;
			val.action_required_code = this.action_required_code;
			val.showtext_inline = this.showtext_inline;
			return val;
		}

		/// <summary>
		/// Unpacks a PBAny that holds either the structure itself or a positional array of its
		/// fields.
		/// </summary>
		public static explicit operator c__srf_udf_details (PB.PBAny v) {
			// The array branch needs nineteen elements in the exact order ToUnboundedAnyArray adds
			// them: udf_depends must be at position 6 as a long and udf_op_code at position 7 as a
			// string, so swapping two adjacent fields in only one method misreads both.
			if (v.Value is PB.PBUnboundedArray) {
				PB.PBUnboundedArray arr = (PB.PBUnboundedArray)v;
				c__srf_udf_details val = new c__srf_udf_details();
				// Positions start at 1, as in PowerBuilder arrays, so the first field added by
				// ToUnboundedAnyArray is read from arr[1].
				val.udf_number = (PB.PBLong)(PB.PBAny)arr[1];
				val.udf_order = (PB.PBLong)(PB.PBAny)arr[2];
				val.udf_name = (PB.PBString)(PB.PBAny)arr[3];
				val.udf_type = (PB.PBString)(PB.PBAny)arr[4];
				val.udf_looktype = (PB.PBString)(PB.PBAny)arr[5];
				val.udf_depends = (PB.PBLong)(PB.PBAny)arr[6];
				val.udf_op_code = (PB.PBString)(PB.PBAny)arr[7];
				val.udf_dep_value = (PB.PBString)(PB.PBAny)arr[8];
				val.udf_fld_size = (PB.PBLong)(PB.PBAny)arr[9];
				val.udf_mandatory_ind = (PB.PBString)(PB.PBAny)arr[10];
				val.udf_active_ind = (PB.PBString)(PB.PBAny)arr[11];
				val.udf_action_reqd = (PB.PBString)(PB.PBAny)arr[12];
				val.udf_action_comp = (PB.PBString)(PB.PBAny)arr[13];
				val.udf_action_id = (PB.PBLong)(PB.PBAny)arr[14];
				val.udf_data = (PB.PBString)(PB.PBAny)arr[15];
				val.udf_level = (PB.PBString)(PB.PBAny)arr[16];
				val.action_required = (PB.PBString)(PB.PBAny)arr[17];
				val.action_required_code = (PB.PBString)(PB.PBAny)arr[18];
				val.showtext_inline = (PB.PBString)(PB.PBAny)arr[19];
				return val;
			} else {
				// Non-array payloads are cast directly to this class, so a wrapped object of
				// another type throws InvalidCastException and a null payload returns null.
				return (c__srf_udf_details)v.Value;
			}
		}

		/// <summary>
		/// Writes the nineteen fields as PBAny elements in declaration order, which is the layout
		/// the explicit operator reads back; the count and the order in the two methods must stay
		/// equal.
		/// </summary>
		public override PB.PBUnboundedAnyArray ToUnboundedAnyArray() {
			PB.PBUnboundedAnyArray arr = new PB.PBUnboundedAnyArray();
			arr.Add(new PB.PBAny(this.udf_number));
			arr.Add(new PB.PBAny(this.udf_order));
			arr.Add(new PB.PBAny(this.udf_name));
			arr.Add(new PB.PBAny(this.udf_type));
			arr.Add(new PB.PBAny(this.udf_looktype));
			arr.Add(new PB.PBAny(this.udf_depends));
			arr.Add(new PB.PBAny(this.udf_op_code));
			arr.Add(new PB.PBAny(this.udf_dep_value));
			arr.Add(new PB.PBAny(this.udf_fld_size));
			arr.Add(new PB.PBAny(this.udf_mandatory_ind));
			arr.Add(new PB.PBAny(this.udf_active_ind));
			arr.Add(new PB.PBAny(this.udf_action_reqd));
			arr.Add(new PB.PBAny(this.udf_action_comp));
			arr.Add(new PB.PBAny(this.udf_action_id));
			arr.Add(new PB.PBAny(this.udf_data));
			arr.Add(new PB.PBAny(this.udf_level));
			arr.Add(new PB.PBAny(this.action_required));
			arr.Add(new PB.PBAny(this.action_required_code));
			arr.Add(new PB.PBAny(this.showtext_inline));
			return arr;
		}
	}

	/// <summary>
	/// Pack=1 with sequential layout puts the fields in declaration order with no padding between
	/// ints and string references, so the native side must declare the same order; the default
	/// character set marshals each string as ANSI.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct c__srf_udf_details_ansi {
		/// <summary>
		/// Each PBLong field of the class maps to a 32-bit int here, in the same position it holds
		/// in the class.
		/// </summary>
		public int udf_number;
		public int udf_order;
		public string udf_name;
		public string udf_type;
		public string udf_looktype;
		public int udf_depends;
		public string udf_op_code;
		public string udf_dep_value;
		public int udf_fld_size;
		public string udf_mandatory_ind;
		public string udf_active_ind;
		public string udf_action_reqd;
		public string udf_action_comp;
		public int udf_action_id;
		public string udf_data;
		public string udf_level;
		public string action_required;
		public string action_required_code;
		public string showtext_inline;

		/// <summary>
		/// Copies each field of the class into a new struct value; the struct holds plain strings
		/// and ints, so later changes to the struct's fields do not reach the class instance.
		/// </summary>
		public static implicit operator c__srf_udf_details_ansi (c__srf_udf_details other) {
			c__srf_udf_details_ansi val = new c__srf_udf_details_ansi();
			val.udf_number = (int)other.udf_number;
			val.udf_order = (int)other.udf_order;
			val.udf_name = (string)other.udf_name;
			val.udf_type = (string)other.udf_type;
			val.udf_looktype = (string)other.udf_looktype;
			val.udf_depends = (int)other.udf_depends;
			val.udf_op_code = (string)other.udf_op_code;
			val.udf_dep_value = (string)other.udf_dep_value;
			val.udf_fld_size = (int)other.udf_fld_size;
			val.udf_mandatory_ind = (string)other.udf_mandatory_ind;
			val.udf_active_ind = (string)other.udf_active_ind;
			val.udf_action_reqd = (string)other.udf_action_reqd;
			val.udf_action_comp = (string)other.udf_action_comp;
			val.udf_action_id = (int)other.udf_action_id;
			val.udf_data = (string)other.udf_data;
			val.udf_level = (string)other.udf_level;
			val.action_required = (string)other.action_required;
			val.action_required_code = (string)other.action_required_code;
			val.showtext_inline = (string)other.showtext_inline;
			return val;
		}

		/// <summary>
		/// Builds a fresh class instance from the struct, so values returned from a native call
		/// come back as a new c__srf_udf_details rather than updating an existing one.
		/// </summary>
		public static implicit operator c__srf_udf_details (c__srf_udf_details_ansi other) {
			c__srf_udf_details val = new c__srf_udf_details();
			val.udf_number = (PB.PBLong)other.udf_number;
			val.udf_order = (PB.PBLong)other.udf_order;
			val.udf_name = (PB.PBString)other.udf_name;
			val.udf_type = (PB.PBString)other.udf_type;
			val.udf_looktype = (PB.PBString)other.udf_looktype;
			val.udf_depends = (PB.PBLong)other.udf_depends;
			val.udf_op_code = (PB.PBString)other.udf_op_code;
			val.udf_dep_value = (PB.PBString)other.udf_dep_value;
			val.udf_fld_size = (PB.PBLong)other.udf_fld_size;
			val.udf_mandatory_ind = (PB.PBString)other.udf_mandatory_ind;
			val.udf_active_ind = (PB.PBString)other.udf_active_ind;
			val.udf_action_reqd = (PB.PBString)other.udf_action_reqd;
			val.udf_action_comp = (PB.PBString)other.udf_action_comp;
			val.udf_action_id = (PB.PBLong)other.udf_action_id;
			val.udf_data = (PB.PBString)other.udf_data;
			val.udf_level = (PB.PBString)other.udf_level;
			val.action_required = (PB.PBString)other.action_required;
			val.action_required_code = (PB.PBString)other.action_required_code;
			val.showtext_inline = (PB.PBString)other.showtext_inline;
			return val;
		}
	}

	/// <summary>
	/// Has the same field list and packing as the ANSI struct, but CharSet.Unicode marshals every
	/// string field as UTF-16; the native signature decides which of the two is passed.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__srf_udf_details_unicode {
		public int udf_number;
		public int udf_order;
		public string udf_name;
		public string udf_type;
		public string udf_looktype;
		public int udf_depends;
		public string udf_op_code;
		public string udf_dep_value;
		public int udf_fld_size;
		public string udf_mandatory_ind;
		public string udf_active_ind;
		public string udf_action_reqd;
		public string udf_action_comp;
		public int udf_action_id;
		public string udf_data;
		public string udf_level;
		public string action_required;
		public string action_required_code;
		public string showtext_inline;

		/// <summary>
		/// Mirrors the ANSI operator field for field; a field change in the class needs the same
		/// edit in both structs and in all four operators.
		/// </summary>
		public static implicit operator c__srf_udf_details_unicode (c__srf_udf_details other) {
			c__srf_udf_details_unicode val = new c__srf_udf_details_unicode();
			val.udf_number = (int)other.udf_number;
			val.udf_order = (int)other.udf_order;
			val.udf_name = (string)other.udf_name;
			val.udf_type = (string)other.udf_type;
			val.udf_looktype = (string)other.udf_looktype;
			val.udf_depends = (int)other.udf_depends;
			val.udf_op_code = (string)other.udf_op_code;
			val.udf_dep_value = (string)other.udf_dep_value;
			val.udf_fld_size = (int)other.udf_fld_size;
			val.udf_mandatory_ind = (string)other.udf_mandatory_ind;
			val.udf_active_ind = (string)other.udf_active_ind;
			val.udf_action_reqd = (string)other.udf_action_reqd;
			val.udf_action_comp = (string)other.udf_action_comp;
			val.udf_action_id = (int)other.udf_action_id;
			val.udf_data = (string)other.udf_data;
			val.udf_level = (string)other.udf_level;
			val.action_required = (string)other.action_required;
			val.action_required_code = (string)other.action_required_code;
			val.showtext_inline = (string)other.showtext_inline;
			return val;
		}

		/// <summary>
		/// Returns a new class instance built from the UTF-16 struct values, with each int wrapped
		/// back into a PBLong.
		/// </summary>
		public static implicit operator c__srf_udf_details (c__srf_udf_details_unicode other) {
			c__srf_udf_details val = new c__srf_udf_details();
			val.udf_number = (PB.PBLong)other.udf_number;
			val.udf_order = (PB.PBLong)other.udf_order;
			val.udf_name = (PB.PBString)other.udf_name;
			val.udf_type = (PB.PBString)other.udf_type;
			val.udf_looktype = (PB.PBString)other.udf_looktype;
			val.udf_depends = (PB.PBLong)other.udf_depends;
			val.udf_op_code = (PB.PBString)other.udf_op_code;
			val.udf_dep_value = (PB.PBString)other.udf_dep_value;
			val.udf_fld_size = (PB.PBLong)other.udf_fld_size;
			val.udf_mandatory_ind = (PB.PBString)other.udf_mandatory_ind;
			val.udf_active_ind = (PB.PBString)other.udf_active_ind;
			val.udf_action_reqd = (PB.PBString)other.udf_action_reqd;
			val.udf_action_comp = (PB.PBString)other.udf_action_comp;
			val.udf_action_id = (PB.PBLong)other.udf_action_id;
			val.udf_data = (PB.PBString)other.udf_data;
			val.udf_level = (PB.PBString)other.udf_level;
			val.action_required = (PB.PBString)other.action_required;
			val.action_required_code = (PB.PBString)other.action_required_code;
			val.showtext_inline = (PB.PBString)other.showtext_inline;
			return val;
		}
	}
}
