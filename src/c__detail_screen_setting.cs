/*
 * Carries one screen-settings record between PowerBuilder code and native interop in three shapes:
 * the PowerBuilder structure c__detail_screen_setting with PBLong and PBString fields, and two
 * sequential packed structs that hold the same twenty-four members as int and string under ANSI
 * and Unicode character sets. Implicit operators copy every member one at a time between each
 * interop struct and the structure, so either can be used where the other is expected. The
 * structure also converts to and from a one-based PBAny array, where a value's position decides
 * which field it fills, so the field order must stay identical across all three types and both
 * array methods.
 */
using System;

/// <summary>
/// Sequential layout with Pack = 1 places the fields in declaration order with no padding between
/// them when marshaled, and because no CharSet is given, the string fields marshal as ANSI text;
/// reordering, adding or retyping a field changes the native layout the other side reads.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__detail_screen_setting_ansi
{
    /// <summary>
    /// Order and expand members alternate section by section, followed by ws_status, ws_message,
    /// show_next_acts and five further request_order_ integers; this sequence must match the
    /// structure class and the Unicode struct field for field.
    /// </summary>
    public int request_order;
    public string request_expand;
    public int notes_order;
    public string notes_expand;
    public int notify_order;
    public string notify_expand;
    public int attach_order;
    public string attach_expand;
    public int docs_order;
    public string docs_expand;
    public int prev_act_order;
    public string prev_act_expand;
    public int audit_order;
    public string audit_expand;
    public int output_order;
    public string output_expand;
    public int ws_status;
    public string ws_message;
    public string show_next_acts;
    /// <summary>
    /// The five request_order_ integers after show_next_acts are members separate from
    /// request_order at the top; each is copied and positioned on its own, as elements 20 to 24 of
    /// the PBAny array form.
    /// </summary>
    public int request_order_issue;
    public int request_order_desc;
    public int request_order_name_addr;
    public int request_order_location;
    public int request_order_notification;

    /// <summary>
    /// Builds the interop struct from the structure by converting each PBLong to int and each
    /// PBString to string; a member left out here would reach native code as that field's struct
    /// default, 0 for an int or null for a string.
    /// </summary>
    public static implicit operator c__detail_screen_setting_ansi( c__detail_screen_setting other )
    {
        // Starting from a default struct means the ints begin at 0 and the strings at null until
        // each assignment below fills them.
        c__detail_screen_setting_ansi __ansi = new c__detail_screen_setting_ansi();
        __ansi.request_order = ( int )other.request_order;
        __ansi.request_expand = ( string )other.request_expand;
        __ansi.notes_order = ( int )other.notes_order;
        __ansi.notes_expand = ( string )other.notes_expand;
        __ansi.notify_order = ( int )other.notify_order;
        __ansi.notify_expand = ( string )other.notify_expand;
        __ansi.attach_order = ( int )other.attach_order;
        __ansi.attach_expand = ( string )other.attach_expand;
        __ansi.docs_order = ( int )other.docs_order;
        __ansi.docs_expand = ( string )other.docs_expand;
        __ansi.prev_act_order = ( int )other.prev_act_order;
        __ansi.prev_act_expand = ( string )other.prev_act_expand;
        __ansi.audit_order = ( int )other.audit_order;
        __ansi.audit_expand = ( string )other.audit_expand;
        __ansi.output_order = ( int )other.output_order;
        __ansi.output_expand = ( string )other.output_expand;
        __ansi.ws_status = ( int )other.ws_status;
        __ansi.ws_message = ( string )other.ws_message;
        __ansi.show_next_acts = ( string )other.show_next_acts;
        __ansi.request_order_issue = ( int )other.request_order_issue;
        __ansi.request_order_desc = ( int )other.request_order_desc;
        __ansi.request_order_name_addr = ( int )other.request_order_name_addr;
        __ansi.request_order_location = ( int )other.request_order_location;
        __ansi.request_order_notification = ( int )other.request_order_notification;
        return __ansi;
    }

    /// <summary>
    /// Works in the reverse direction: each int is wrapped as PBLong and each string as PBString in
    /// a newly created structure, so every call returns a new object.
    /// </summary>
    public static implicit operator c__detail_screen_setting( c__detail_screen_setting_ansi other )
    {
        // A new structure starts with every field at its PB default value, and all twenty-four
        // fields are overwritten below.
        c__detail_screen_setting __net = new c__detail_screen_setting();
        __net.request_order = ( Sybase.PowerBuilder.PBLong )other.request_order;
        __net.request_expand = ( Sybase.PowerBuilder.PBString )other.request_expand;
        __net.notes_order = ( Sybase.PowerBuilder.PBLong )other.notes_order;
        __net.notes_expand = ( Sybase.PowerBuilder.PBString )other.notes_expand;
        __net.notify_order = ( Sybase.PowerBuilder.PBLong )other.notify_order;
        __net.notify_expand = ( Sybase.PowerBuilder.PBString )other.notify_expand;
        __net.attach_order = ( Sybase.PowerBuilder.PBLong )other.attach_order;
        __net.attach_expand = ( Sybase.PowerBuilder.PBString )other.attach_expand;
        __net.docs_order = ( Sybase.PowerBuilder.PBLong )other.docs_order;
        __net.docs_expand = ( Sybase.PowerBuilder.PBString )other.docs_expand;
        __net.prev_act_order = ( Sybase.PowerBuilder.PBLong )other.prev_act_order;
        __net.prev_act_expand = ( Sybase.PowerBuilder.PBString )other.prev_act_expand;
        __net.audit_order = ( Sybase.PowerBuilder.PBLong )other.audit_order;
        __net.audit_expand = ( Sybase.PowerBuilder.PBString )other.audit_expand;
        __net.output_order = ( Sybase.PowerBuilder.PBLong )other.output_order;
        __net.output_expand = ( Sybase.PowerBuilder.PBString )other.output_expand;
        __net.ws_status = ( Sybase.PowerBuilder.PBLong )other.ws_status;
        __net.ws_message = ( Sybase.PowerBuilder.PBString )other.ws_message;
        __net.show_next_acts = ( Sybase.PowerBuilder.PBString )other.show_next_acts;
        __net.request_order_issue = ( Sybase.PowerBuilder.PBLong )other.request_order_issue;
        __net.request_order_desc = ( Sybase.PowerBuilder.PBLong )other.request_order_desc;
        __net.request_order_name_addr = ( Sybase.PowerBuilder.PBLong )other.request_order_name_addr;
        __net.request_order_location = ( Sybase.PowerBuilder.PBLong )other.request_order_location;
        __net.request_order_notification = ( Sybase.PowerBuilder.PBLong )other.request_order_notification;
        return __net;
    }

}

/// <summary>
/// Has the same members in the same order as the ANSI struct, but CharSet.Unicode makes the string
/// fields marshal as UTF-16 text; Pack = 1 again removes padding, so both structs must be kept in
/// step with the structure class.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack = 1)]
public struct c__detail_screen_setting_unicode
{
    public int request_order;
    public string request_expand;
    public int notes_order;
    public string notes_expand;
    public int notify_order;
    public string notify_expand;
    public int attach_order;
    public string attach_expand;
    public int docs_order;
    public string docs_expand;
    public int prev_act_order;
    public string prev_act_expand;
    public int audit_order;
    public string audit_expand;
    public int output_order;
    public string output_expand;
    public int ws_status;
    public string ws_message;
    public string show_next_acts;
    public int request_order_issue;
    public int request_order_desc;
    public int request_order_name_addr;
    public int request_order_location;
    public int request_order_notification;

    /// <summary>
    /// Mirrors the ANSI conversion member for member; the two paths differ only in how the
    /// resulting strings are marshaled, not in how values are copied.
    /// </summary>
    public static implicit operator c__detail_screen_setting_unicode( c__detail_screen_setting other )
    {
        c__detail_screen_setting_unicode __unicode = new c__detail_screen_setting_unicode();
        __unicode.request_order = ( int )other.request_order;
        __unicode.request_expand = ( string )other.request_expand;
        __unicode.notes_order = ( int )other.notes_order;
        __unicode.notes_expand = ( string )other.notes_expand;
        __unicode.notify_order = ( int )other.notify_order;
        __unicode.notify_expand = ( string )other.notify_expand;
        __unicode.attach_order = ( int )other.attach_order;
        __unicode.attach_expand = ( string )other.attach_expand;
        __unicode.docs_order = ( int )other.docs_order;
        __unicode.docs_expand = ( string )other.docs_expand;
        __unicode.prev_act_order = ( int )other.prev_act_order;
        __unicode.prev_act_expand = ( string )other.prev_act_expand;
        __unicode.audit_order = ( int )other.audit_order;
        __unicode.audit_expand = ( string )other.audit_expand;
        __unicode.output_order = ( int )other.output_order;
        __unicode.output_expand = ( string )other.output_expand;
        __unicode.ws_status = ( int )other.ws_status;
        __unicode.ws_message = ( string )other.ws_message;
        __unicode.show_next_acts = ( string )other.show_next_acts;
        __unicode.request_order_issue = ( int )other.request_order_issue;
        __unicode.request_order_desc = ( int )other.request_order_desc;
        __unicode.request_order_name_addr = ( int )other.request_order_name_addr;
        __unicode.request_order_location = ( int )other.request_order_location;
        __unicode.request_order_notification = ( int )other.request_order_notification;
        return __unicode;
    }

    /// <summary>
    /// Rebuilds a structure from the Unicode struct exactly as the ANSI path does, with one PB
    /// wrapper per member.
    /// </summary>
    public static implicit operator c__detail_screen_setting( c__detail_screen_setting_unicode other )
    {
        c__detail_screen_setting __net = new c__detail_screen_setting();
        __net.request_order = ( Sybase.PowerBuilder.PBLong )other.request_order;
        __net.request_expand = ( Sybase.PowerBuilder.PBString )other.request_expand;
        __net.notes_order = ( Sybase.PowerBuilder.PBLong )other.notes_order;
        __net.notes_expand = ( Sybase.PowerBuilder.PBString )other.notes_expand;
        __net.notify_order = ( Sybase.PowerBuilder.PBLong )other.notify_order;
        __net.notify_expand = ( Sybase.PowerBuilder.PBString )other.notify_expand;
        __net.attach_order = ( Sybase.PowerBuilder.PBLong )other.attach_order;
        __net.attach_expand = ( Sybase.PowerBuilder.PBString )other.attach_expand;
        __net.docs_order = ( Sybase.PowerBuilder.PBLong )other.docs_order;
        __net.docs_expand = ( Sybase.PowerBuilder.PBString )other.docs_expand;
        __net.prev_act_order = ( Sybase.PowerBuilder.PBLong )other.prev_act_order;
        __net.prev_act_expand = ( Sybase.PowerBuilder.PBString )other.prev_act_expand;
        __net.audit_order = ( Sybase.PowerBuilder.PBLong )other.audit_order;
        __net.audit_expand = ( Sybase.PowerBuilder.PBString )other.audit_expand;
        __net.output_order = ( Sybase.PowerBuilder.PBLong )other.output_order;
        __net.output_expand = ( Sybase.PowerBuilder.PBString )other.output_expand;
        __net.ws_status = ( Sybase.PowerBuilder.PBLong )other.ws_status;
        __net.ws_message = ( Sybase.PowerBuilder.PBString )other.ws_message;
        __net.show_next_acts = ( Sybase.PowerBuilder.PBString )other.show_next_acts;
        __net.request_order_issue = ( Sybase.PowerBuilder.PBLong )other.request_order_issue;
        __net.request_order_desc = ( Sybase.PowerBuilder.PBLong )other.request_order_desc;
        __net.request_order_name_addr = ( Sybase.PowerBuilder.PBLong )other.request_order_name_addr;
        __net.request_order_location = ( Sybase.PowerBuilder.PBLong )other.request_order_location;
        __net.request_order_notification = ( Sybase.PowerBuilder.PBLong )other.request_order_notification;
        return __net;
    }

}

/// <summary>
/// Registers the class with the PowerBuilder runtime as the user-object group
/// detail_screen_setting, tied to the library that defines it.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("detail_screen_setting", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__detail_screen_setting : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Every member starts at its PB type's default value, so a freshly created structure reads as
	/// those defaults until its members are assigned.
	/// </summary>
	public Sybase.PowerBuilder.PBLong request_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString request_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong notes_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString notes_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong notify_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString notify_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong attach_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString attach_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong docs_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString docs_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong prev_act_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString prev_act_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong audit_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString audit_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong output_order = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString output_expand = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString show_next_acts = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong request_order_issue = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong request_order_desc = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong request_order_name_addr = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong request_order_location = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// This is the last declared member; any member added after it must also be added to both
	/// interop structs, all four implicit operators, Clone, the explicit operator at index 25 and
	/// ToUnboundedAnyArray.
	/// </summary>
	public Sybase.PowerBuilder.PBLong request_order_notification = Sybase.PowerBuilder.PBLong.DefaultValue;

    /// <summary>
    /// Lets base.Clone create the copy and then reassigns all twenty-four members from this
    /// instance, so the copy holds the original's member values as they were at cloning time; a new
    /// member must be added here too, or the clone keeps whatever base.Clone gave it.
    /// </summary>
    public override object Clone()
    {
		// Casting the base result to this class gives the object whose members are then
		// overwritten one by one.
		c__detail_screen_setting __pbnet_clone = (c__detail_screen_setting)base.Clone();
		__pbnet_clone.request_order = this.request_order;
		__pbnet_clone.request_expand = this.request_expand;
		__pbnet_clone.notes_order = this.notes_order;
		__pbnet_clone.notes_expand = this.notes_expand;
		__pbnet_clone.notify_order = this.notify_order;
		__pbnet_clone.notify_expand = this.notify_expand;
		__pbnet_clone.attach_order = this.attach_order;
		__pbnet_clone.attach_expand = this.attach_expand;
		__pbnet_clone.docs_order = this.docs_order;
		__pbnet_clone.docs_expand = this.docs_expand;
		__pbnet_clone.prev_act_order = this.prev_act_order;
		__pbnet_clone.prev_act_expand = this.prev_act_expand;
		__pbnet_clone.audit_order = this.audit_order;
		__pbnet_clone.audit_expand = this.audit_expand;
		__pbnet_clone.output_order = this.output_order;
		__pbnet_clone.output_expand = this.output_expand;
		__pbnet_clone.ws_status = this.ws_status;
		__pbnet_clone.ws_message = this.ws_message;
		__pbnet_clone.show_next_acts = this.show_next_acts;
		__pbnet_clone.request_order_issue = this.request_order_issue;
		__pbnet_clone.request_order_desc = this.request_order_desc;
		__pbnet_clone.request_order_name_addr = this.request_order_name_addr;
		__pbnet_clone.request_order_location = this.request_order_location;
		__pbnet_clone.request_order_notification = this.request_order_notification;
        return __pbnet_clone;
    }

	/// <summary>
	/// Converts a PBAny into the structure along one of two paths: a held unbounded array is read
	/// by position into a new structure, and any other held value is cast straight to this class.
	/// </summary>
	public static explicit operator c__detail_screen_setting(Sybase.PowerBuilder.PBAny v)
	{
		// This branch is the inverse of ToUnboundedAnyArray: element n fills the n-th declared
		// member, so an array built in a different order would put its values into the wrong
		// fields.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			// The PBAny is first converted to PBArray and then narrowed; the reads below use
			// PowerBuilder's one-based indices, so index 1 is the first member.
			Sybase.PowerBuilder.PBUnboundedArray __pbnet_array = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
		c__detail_screen_setting __pbnet_value = new c__detail_screen_setting();
		__pbnet_value.request_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[1];
		__pbnet_value.request_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[2];
		__pbnet_value.notes_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[3];
		__pbnet_value.notes_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[4];
		__pbnet_value.notify_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[5];
		__pbnet_value.notify_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[6];
		__pbnet_value.attach_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[7];
		__pbnet_value.attach_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[8];
		__pbnet_value.docs_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[9];
		__pbnet_value.docs_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[10];
		__pbnet_value.prev_act_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[11];
		__pbnet_value.prev_act_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[12];
		__pbnet_value.audit_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[13];
		__pbnet_value.audit_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[14];
		__pbnet_value.output_order = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[15];
		__pbnet_value.output_expand = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[16];
		// Worked position: ws_status is the 17th member, after eight order/expand pairs that take
		// 16 elements, so it is read from index 17 and ws_message from index 18.
		__pbnet_value.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[17];
		__pbnet_value.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[18];
		__pbnet_value.show_next_acts = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[19];
		__pbnet_value.request_order_issue = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[20];
		__pbnet_value.request_order_desc = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[21];
		__pbnet_value.request_order_name_addr = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[22];
		__pbnet_value.request_order_location = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[23];
		// The last member sits at index 24, matching the 24 elements ToUnboundedAnyArray adds;
		// elements beyond 24 are not read.
		__pbnet_value.request_order_notification = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[24];
			return __pbnet_value;
		}
		else
		{
			// When the PBAny does not hold an unbounded array, its value is taken to already be a
			// c__detail_screen_setting and is returned through a direct cast.
			return (c__detail_screen_setting)v.Value;
		}
	}

    /// <returns>A one based ( based on PB rules ) Unbounded Any Array containing the structure members.</returns>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Builds a fresh array by appending each member wrapped in a PBAny; because the array is
		// one-based, the first Add lands at index 1, which is the index the explicit PBAny
		// operator reads request_order from.
		Sybase.PowerBuilder.PBUnboundedAnyArray __pballarr = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		// The Add order is the contract with the explicit operator: request_order and
		// request_expand take positions 1 and 2, notes_order and notes_expand take 3 and 4, and so
		// on through the pairs.
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.request_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.request_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.notes_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.notes_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.notify_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.notify_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.attach_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.attach_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.docs_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.docs_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.prev_act_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.prev_act_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.audit_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.audit_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.output_order));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.output_expand));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.show_next_acts));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.request_order_issue));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.request_order_desc));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.request_order_name_addr));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.request_order_location));
		// request_order_notification is appended 24th, so the finished array holds one element per
		// member.
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.request_order_notification));
		return __pballarr;
	}
}
