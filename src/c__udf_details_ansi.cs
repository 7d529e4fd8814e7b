/*
 * Gives c__udf_details a fixed-layout value type for interop marshaling, in which its PBLong
 * fields become int and its PBString fields become string. Strings are marshaled under the default
 * ANSI character set. The two implicit conversions copy all twenty fields in each direction, so
 * code can assign a c__udf_details where this struct is expected, and the reverse, without a cast.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	/// <summary>
	/// Pack=1 removes alignment padding between fields in the marshaled layout. In a 64-bit process
	/// each string pointer takes 8 bytes, so udf_number sits at offset 0, udf_order at 4, udf_name
	/// at 8 and udf_depends at 32, and udf_op_code follows directly at 36 instead of being padded
	/// to 40. Reordering or retyping a field shifts every later offset.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct c__udf_details_ansi
	{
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
		public string show_text;

		/// <summary>
		/// The (int) casts take the number out of each PBLong, and the string fields rely on
		/// PBString converting implicitly to string. Every field is set, so none keeps the struct's
		/// zero or null default.
		/// </summary>
		public static implicit operator c__udf_details_ansi ( c__udf_details other )
		{
			c__udf_details_ansi ret = new c__udf_details_ansi ();
			ret.udf_number = (int)other.udf_number;
			ret.udf_order = (int)other.udf_order;
			ret.udf_name = other.udf_name;
			ret.udf_type = other.udf_type;
			ret.udf_looktype = other.udf_looktype;
			ret.udf_depends = (int)other.udf_depends;
			ret.udf_op_code = other.udf_op_code;
			ret.udf_dep_value = other.udf_dep_value;
			ret.udf_fld_size = (int)other.udf_fld_size;
			ret.udf_mandatory_ind = other.udf_mandatory_ind;
			ret.udf_active_ind = other.udf_active_ind;
			ret.udf_action_reqd = other.udf_action_reqd;
			ret.udf_action_comp = other.udf_action_comp;
			ret.udf_action_id = (int)other.udf_action_id;
			ret.udf_data = other.udf_data;
			ret.udf_level = other.udf_level;
			ret.action_required = other.action_required;
			ret.action_required_code = other.action_required_code;
			ret.showtext_inline = other.showtext_inline;
			ret.show_text = other.show_text;
			return ret;
		}

		/// <summary>
		/// Starts from a new c__udf_details whose fields hold their DefaultValue, then overwrites
		/// all twenty from the struct through implicit int-to-PBLong and string-to-PBString
		/// conversions.
		/// </summary>
		public static implicit operator c__udf_details ( c__udf_details_ansi other )
		{
			c__udf_details ret = new c__udf_details();
			ret.udf_number = other.udf_number;
			ret.udf_order = other.udf_order;
			ret.udf_name = other.udf_name;
			ret.udf_type = other.udf_type;
			ret.udf_looktype = other.udf_looktype;
			ret.udf_depends = other.udf_depends;
			ret.udf_op_code = other.udf_op_code;
			ret.udf_dep_value = other.udf_dep_value;
			ret.udf_fld_size = other.udf_fld_size;
			ret.udf_mandatory_ind = other.udf_mandatory_ind;
			ret.udf_active_ind = other.udf_active_ind;
			ret.udf_action_reqd = other.udf_action_reqd;
			ret.udf_action_comp = other.udf_action_comp;
			ret.udf_action_id = other.udf_action_id;
			ret.udf_data = other.udf_data;
			ret.udf_level = other.udf_level;
			ret.action_required = other.action_required;
			ret.action_required_code = other.action_required_code;
			ret.showtext_inline = other.showtext_inline;
			ret.show_text = other.show_text;
			return ret;
		}

	}
