/*
 * Holds the instance state of the nvo_search nonvisual user object: long, string, string-array and
 * boolean members, plus three object references, each tagged with PBVariableAttribute so the
 * PowerBuilder runtime can match it to its script-level name. Almost every member starts at its
 * PowerBuilder type's DefaultValue. The exception is the search list, which is created through the
 * current session as each instance is built, while the transaction and c__nvo_zenlebex references
 * stay null until something assigns them. The constructor body runs only after all these
 * initializers, and then calls _init. The explicit conversion from PBAny either rebuilds an
 * instance from an unbounded any array or casts the held object directly.
 */
using Sybase.PowerBuilder;


[PBGroupAttribute("nvo_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject {

#region "Variable Declarations"
/// <summary>
/// Each attribute names the script variable as an instance member owned by nvo_search with default
/// modifiers, so renaming the C# field alone leaves the runtime name unchanged; change both
/// together.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "il_limit", null, "nvo_search", null, null, default(PBModifier), "")]
public PBLong il_limit = PBLong.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "il_prop_connect", null, "nvo_search", null, null, default(PBModifier), "")]
public PBLong il_prop_connect = PBLong.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "il_part_cnt", null, "nvo_search", null, null, default(PBModifier), "")]
public PBLong il_part_cnt = PBLong.DefaultValue;
/// <summary>
/// The string members below all start at PBString.DefaultValue, so code reading them before
/// assignment sees the PowerBuilder default string rather than a C# null.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "istr_property_sys", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_property_sys = PBString.DefaultValue;
/// <summary>
/// istr_part1 to istr_part4 form a parallel group of four strings with identical declarations;
/// adding a fifth needs its own field and attribute, since nothing here indexes them.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "istr_part1", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_part1 = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_part2", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_part2 = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_part3", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_part3 = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_part4", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_part4 = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_search_string", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_search_string = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_data_group", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_data_group = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_provider", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_provider = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_officer", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_officer = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_cloud_enabled", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_cloud_enabled = PBString.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "istr_cloud_url", null, "nvo_search", null, null, default(PBModifier), "")]
public PBString istr_cloud_url = PBString.DefaultValue;
/// <summary>
/// PBArrayAttribute records PBString as the element type of this unbounded array. The array object
/// is created per instance, so instances never share their contents.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "istr_prop_nos", null, "nvo_search", null, null, default(PBModifier), "")]
[PBArrayAttribute(typeof(PBString))]
public PBUnboundedStringArray istr_prop_nos = new PBUnboundedStringArray();
/// <summary>
/// Every boolean member from here down is a separate PBBoolean starting at PBBoolean.DefaultValue;
/// none is derived from another, so each must be set on its own.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "ib_req_id", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_req_id = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_act_id", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_act_id = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_name_id", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_name_id = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_addr_id", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_addr_id = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_fac_id", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_fac_id = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_phone_no", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_phone_no = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_ref_no", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_ref_no = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_prop_no", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_prop_no = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_fac_no", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_fac_no = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_bin_no", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_bin_no = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_work_no", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_work_no = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_udf", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_udf = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_cust_name", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_cust_name = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_user_name", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_user_name = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_prov_name", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_prov_name = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_addr_name", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_addr_name = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_rap_name", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_rap_name = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_rap_addr", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_rap_addr = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_num_ind", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_num_ind = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_all_data", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_all_data = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_provider_ind", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_provider_ind = PBBoolean.DefaultValue;
/// <summary>
/// The like, date and numb families each come as four numbered flags (1 to 4), matching the count
/// of istr_part1 to istr_part4; keep the counts in step if one family grows.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "ib_like1", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_like1 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_like2", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_like2 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_like3", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_like3 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_like4", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_like4 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_date1", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_date1 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_date2", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_date2 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_date3", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_date3 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_date4", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_date4 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_numb1", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_numb1 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_numb2", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_numb2 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_numb3", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_numb3 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_numb4", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_numb4 = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_match", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_match = PBBoolean.DefaultValue;
/// <summary>
/// The ib_srch_ flags are a distinct group from the ib_ flags above with similar stems, such as
/// ib_srch_udf beside ib_udf; they are independent fields and setting one does not touch the other.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_req", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_req = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_name", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_name = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_addr", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_addr = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_fac", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_fac = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_off", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_off = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_prop_addr", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_prop_addr = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_prop_name", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_prop_name = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_prop_animals", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_prop_animals = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_udf", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_udf = PBBoolean.DefaultValue;
[PBVariableAttribute(VariableTypeKind.Instance, "ib_srch_workorder", null, "nvo_search", null, null, default(PBModifier), "")]
public PBBoolean ib_srch_workorder = PBBoolean.DefaultValue;
/// <summary>
/// Created through the current PowerBuilder session's CreateInstance rather than with new, and cast
/// to c__search_list. Because this is a field initializer, it runs for every construction,
/// including the throwaway instance built inside the PBAny conversion, and it runs before _init.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "ist_search_list", null, "nvo_search", null, null, default(PBModifier), "")]
public c__search_list ist_search_list = (c__search_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_list));
/// <summary>
/// Starts null; any member access through it before assignment throws a NullReferenceException
/// rather than falling back to a default transaction.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "proptransobj", null, "nvo_search", null, null, default(PBModifier), "")]
public PBTransaction proptransobj = null;
/// <summary>
/// Also starts null. Unlike ist_search_list, no instance is created for it during construction.
/// </summary>
[PBVariableAttribute(VariableTypeKind.Instance, "invo_zenlebex", null, "nvo_search", null, null, default(PBModifier), "")]
public c__nvo_zenlebex invo_zenlebex = null;
#endregion

#region "Constructors"
/// <summary>
/// C# runs every field initializer above, including the session call for ist_search_list, before
/// this body, so _init already sees populated default state.
/// </summary>
public c__nvo_search() {
    // Called after field initialization, so anything _init assigns overrides the defaults declared
    // above.
    _init();
    return;
}
#endregion

#region "User Event Support"
#endregion

#region "Functions"
#endregion

#region "Explicit Cast Operators"
/// <summary>
/// Converts a PBAny to this type in one of two ways, depending on what the any holds. An unbounded
/// any array is copied member-wise into a fresh instance. Any other payload is cast directly.
/// </summary>
public static explicit operator c__nvo_search(PBAny v) {
    if (v.Value is PBUnboundedAnyArray) {
        PBUnboundedAnyArray array = (PBUnboundedAnyArray)v.Value;
        // Constructing here runs the full constructor, so a session-created search list and _init
        // happen before the array data is applied.
        c__nvo_search value = new c__nvo_search();
        // The result of FromUnboundedAnyArray is treated as success only when greater than zero. A
        // zero or negative result discards the partly filled instance.
        if (value.FromUnboundedAnyArray(array) > 0) {
            return value;
        }
        else {
            // A failed array conversion yields null instead of an exception, so callers converting
            // from an array must check for null.
            return null;
        }
    }
    else {
        // A plain C# reference cast: a null payload comes back as null, while a payload of any
        // other type throws InvalidCastException instead of returning null as the array branch
        // does.
        return (c__nvo_search)(v.Value);
    }
}
#endregion
}
