/*
 * Carries the same field set as the ANSI variant, byte-packed for native calls, but marshals its
 * strings as UTF-16 wide-character pointers. Implicit conversions to and from c__udf_details_v5
 * copy all twenty fields. Code can therefore choose the ANSI or Unicode struct for a native entry
 * point while still working with one common type.
 */
using System.Runtime.InteropServices;

/// <summary>
/// CharSet.Unicode makes every string field marshal as a pointer to a null-terminated UTF-16
/// string. Because the struct stores only pointers and ints, Pack=1 gives the same offsets as the
/// ANSI struct, for example udf_depends at byte 32 in a 64-bit process.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__udf_details_v5_unicode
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
	/// Field order and names match the declarations above one to one. A field added to
	/// c__udf_details_v5 but not copied here is dropped during conversion.
	/// </summary>
	public static implicit operator c__udf_details_v5_unicode(c__udf_details_v5 other)
	{
		return new c__udf_details_v5_unicode()
		{
			udf_number = other.udf_number,
			udf_order = other.udf_order,
			udf_name = other.udf_name,
			udf_type = other.udf_type,
			udf_looktype = other.udf_looktype,
			udf_depends = other.udf_depends,
			udf_op_code = other.udf_op_code,
			udf_dep_value = other.udf_dep_value,
			udf_fld_size = other.udf_fld_size,
			udf_mandatory_ind = other.udf_mandatory_ind,
			udf_active_ind = other.udf_active_ind,
			udf_action_reqd = other.udf_action_reqd,
			udf_action_comp = other.udf_action_comp,
			udf_action_id = other.udf_action_id,
			udf_data = other.udf_data,
			udf_level = other.udf_level,
			action_required = other.action_required,
			action_required_code = other.action_required_code,
			showtext_inline = other.showtext_inline,
			show_text = other.show_text,
		};
	}
	/// <summary>
	/// Copies back field by field onto a newly constructed c__udf_details_v5. Strings are assigned
	/// by reference, which is harmless because .NET strings are immutable.
	/// </summary>
	public static implicit operator c__udf_details_v5(c__udf_details_v5_unicode other)
	{
		c__udf_details_v5 local = new c__udf_details_v5();
		local.udf_number = other.udf_number;
		local.udf_order = other.udf_order;
		local.udf_name = other.udf_name;
		local.udf_type = other.udf_type;
		local.udf_looktype = other.udf_looktype;
		local.udf_depends = other.udf_depends;
		local.udf_op_code = other.udf_op_code;
		local.udf_dep_value = other.udf_dep_value;
		local.udf_fld_size = other.udf_fld_size;
		local.udf_mandatory_ind = other.udf_mandatory_ind;
		local.udf_active_ind = other.udf_active_ind;
		local.udf_action_reqd = other.udf_action_reqd;
		local.udf_action_comp = other.udf_action_comp;
		local.udf_action_id = other.udf_action_id;
		local.udf_data = other.udf_data;
		local.udf_level = other.udf_level;
		local.action_required = other.action_required;
		local.action_required_code = other.action_required_code;
		local.showtext_inline = other.showtext_inline;
		local.show_text = other.show_text;
		return local;
	}
}
