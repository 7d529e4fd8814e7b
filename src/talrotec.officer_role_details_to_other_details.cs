/*
 * Defines PowerBuilder structures for officer role details, officer summaries and other details,
 * each with ANSI and Unicode struct twins laid out for native marshaling. Each PBStructure class
 * keeps its members as PBString, PBLong or nested values. Clone copies the members, and
 * ToUnboundedAnyArray flattens them into an any-array that the class's explicit PBAny conversion
 * reads back by 1-based position in the same order. Each twin struct converts implicitly both ways
 * with its class, casting member by member between PowerBuilder and CLR types. Structures that
 * nest c__officer_details create it through the current PowerBuilder session whenever they are
 * constructed.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Unicode marshaling form of c__officer_roles: Sequential with Pack=1 keeps the declared field
/// order with no padding, and CharSet.Unicode makes the string fields marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_roles_unicode
{
	public System.Int32 ws_status;
	public string ws_message;
	public string security_group;

    /// <summary>
    /// Reads the three PowerBuilder members into CLR types, with ws_status narrowed to a plain
    /// 32-bit int; a new struct is filled each call.
    /// </summary>
    public static implicit operator c__officer_roles_unicode(c__officer_roles other)
    {
        c__officer_roles_unicode result = new c__officer_roles_unicode();
        result.ws_status = (int) other.ws_status;
        result.ws_message = (string) other.ws_message;
        result.security_group = (string) other.security_group;

        return result;
    }

    /// <summary>
    /// Builds a new c__officer_roles and wraps each CLR value back into PBLong or PBString, so a
    /// round trip through this struct carries exactly these three members.
    /// </summary>
    public static implicit operator c__officer_roles(c__officer_roles_unicode other)
    {
        c__officer_roles result = new c__officer_roles();
        result.ws_status = (PBLong) other.ws_status;
        result.ws_message = (PBString) other.ws_message;
        result.security_group = (PBString) other.security_group;

        return result;
    }
}

/// <summary>
/// Sixteen-member PowerBuilder structure registered as officer_role_details. Member order matters
/// because ToUnboundedAnyArray and the PBAny conversion both depend on it.
/// </summary>
[PBGroupAttribute("officer_role_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_role_details : global::Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Every member starts at the PowerBuilder default for its type, so a freshly constructed
	/// instance has a defined value in each slot.
	/// </summary>
	public PBString sys_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	/// <summary>
	/// order_no is the only numeric member: it is a PBLong here, an int in both twin structs, and
	/// sits in slot 3 of the flattened array.
	/// </summary>
	public PBLong order_no = PBLong.DefaultValue;
	public PBString avail_ind = PBString.DefaultValue;
	public PBString add_ind = PBString.DefaultValue;
	public PBString modify_ind = PBString.DefaultValue;
	public PBString delete_ind = PBString.DefaultValue;
	public PBString other1_ind = PBString.DefaultValue;
	public PBString other2_ind = PBString.DefaultValue;
	public PBString other3_ind = PBString.DefaultValue;
	public PBString other4_ind = PBString.DefaultValue;
	public PBString other5_ind = PBString.DefaultValue;
	public PBString gen_code = PBString.DefaultValue;
	public PBString wb_code = PBString.DefaultValue;
	public PBString role_code = PBString.DefaultValue;
	public PBString role_name = PBString.DefaultValue;

	/// <summary>
	/// Starts from the base PBStructure clone so base state comes along, then assigns all sixteen
	/// members from this instance; a member added to the class needs a line here too.
	/// </summary>
	public override System.Object Clone()
	{
		c__officer_role_details var = (c__officer_role_details) base.Clone();
		var.sys_code = this.sys_code;
		var.function_code = this.function_code;
		var.order_no = this.order_no;
		var.avail_ind = this.avail_ind;
		var.add_ind = this.add_ind;
		var.modify_ind = this.modify_ind;
		var.delete_ind = this.delete_ind;
		var.other1_ind = this.other1_ind;
		var.other2_ind = this.other2_ind;
		var.other3_ind = this.other3_ind;
		var.other4_ind = this.other4_ind;
		var.other5_ind = this.other5_ind;
		var.gen_code = this.gen_code;
		var.wb_code = this.wb_code;
		var.role_code = this.role_code;
		var.role_name = this.role_name;
		return var;
	}

	/// <summary>
	/// Accepts either a boxed c__officer_role_details or its flattened form as produced by
	/// ToUnboundedAnyArray.
	/// </summary>
	public static explicit operator c__officer_role_details(PBAny v)
	{
		// The array form is rebuilt slot by slot: index 1 maps to sys_code and index 16 to
		// role_name, matching the order in which ToUnboundedAnyArray adds them.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
			c__officer_role_details structVal = new c__officer_role_details();
			structVal.sys_code = (PBString)((PBAny)arr[1]);
			structVal.function_code = (PBString)((PBAny)arr[2]);
			// Slot 3 is cast to PBLong while its neighbours are cast to PBString, so the array's
			// third element must hold the numeric order_no.
			structVal.order_no = (PBLong)((PBAny)arr[3]);
			structVal.avail_ind = (PBString)((PBAny)arr[4]);
			structVal.add_ind = (PBString)((PBAny)arr[5]);
			structVal.modify_ind = (PBString)((PBAny)arr[6]);
			structVal.delete_ind = (PBString)((PBAny)arr[7]);
			structVal.other1_ind = (PBString)((PBAny)arr[8]);
			structVal.other2_ind = (PBString)((PBAny)arr[9]);
			structVal.other3_ind = (PBString)((PBAny)arr[10]);
			structVal.other4_ind = (PBString)((PBAny)arr[11]);
			structVal.other5_ind = (PBString)((PBAny)arr[12]);
			structVal.gen_code = (PBString)((PBAny)arr[13]);
			structVal.wb_code = (PBString)((PBAny)arr[14]);
			structVal.role_code = (PBString)((PBAny)arr[15]);
			structVal.role_name = (PBString)((PBAny)arr[16]);
			return structVal;
		}
		// Any other value is cast directly, so a null Value yields null and a value of another
		// type throws InvalidCastException.
		return (c__officer_role_details) v.Value;
	}

	/// <summary>
	/// Wraps each member in its own PBAny and appends it. The append order defines the indices the
	/// explicit conversion reads, so both must change together.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(this.sys_code));
		arr.Add(new PBAny(this.function_code));
		arr.Add(new PBAny(this.order_no));
		arr.Add(new PBAny(this.avail_ind));
		arr.Add(new PBAny(this.add_ind));
		arr.Add(new PBAny(this.modify_ind));
		arr.Add(new PBAny(this.delete_ind));
		arr.Add(new PBAny(this.other1_ind));
		arr.Add(new PBAny(this.other2_ind));
		arr.Add(new PBAny(this.other3_ind));
		arr.Add(new PBAny(this.other4_ind));
		arr.Add(new PBAny(this.other5_ind));
		arr.Add(new PBAny(this.gen_code));
		arr.Add(new PBAny(this.wb_code));
		arr.Add(new PBAny(this.role_code));
		arr.Add(new PBAny(this.role_name));
		return arr;
	}
}

/// <summary>
/// ANSI marshaling form of c__officer_role_details. With no CharSet given, strings marshal with the
/// default ANSI setting, and Pack=1 keeps the int order_no unpadded between the string fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_role_details_ansi
{
	public string sys_code;
	public string function_code;
	public int order_no;
	public string avail_ind;
	public string add_ind;
	public string modify_ind;
	public string delete_ind;
	public string other1_ind;
	public string other2_ind;
	public string other3_ind;
	public string other4_ind;
	public string other5_ind;
	public string gen_code;
	public string wb_code;
	public string role_code;
	public string role_name;

    /// <summary>
    /// Casts each PowerBuilder member to string, or to int for order_no, into a new struct; the
    /// source structure is not modified.
    /// </summary>
    public static implicit operator c__officer_role_details_ansi(c__officer_role_details other)
    {
        c__officer_role_details_ansi result = new c__officer_role_details_ansi();
        result.sys_code = (string) other.sys_code;
        result.function_code = (string) other.function_code;
        result.order_no = (int) other.order_no;
        result.avail_ind = (string) other.avail_ind;
        result.add_ind = (string) other.add_ind;
        result.modify_ind = (string) other.modify_ind;
        result.delete_ind = (string) other.delete_ind;
        result.other1_ind = (string) other.other1_ind;
        result.other2_ind = (string) other.other2_ind;
        result.other3_ind = (string) other.other3_ind;
        result.other4_ind = (string) other.other4_ind;
        result.other5_ind = (string) other.other5_ind;
        result.gen_code = (string) other.gen_code;
        result.wb_code = (string) other.wb_code;
        result.role_code = (string) other.role_code;
        result.role_name = (string) other.role_name;

        return result;
    }

    /// <summary>
    /// Creates a new c__officer_role_details and wraps each CLR value, so the PowerBuilder side
    /// always gets its own instance rather than one shared with other callers.
    /// </summary>
    public static implicit operator c__officer_role_details(c__officer_role_details_ansi other)
    {
        c__officer_role_details result = new c__officer_role_details();
        result.sys_code = (PBString) other.sys_code;
        result.function_code = (PBString) other.function_code;
        result.order_no = (PBLong) other.order_no;
        result.avail_ind = (PBString) other.avail_ind;
        result.add_ind = (PBString) other.add_ind;
        result.modify_ind = (PBString) other.modify_ind;
        result.delete_ind = (PBString) other.delete_ind;
        result.other1_ind = (PBString) other.other1_ind;
        result.other2_ind = (PBString) other.other2_ind;
        result.other3_ind = (PBString) other.other3_ind;
        result.other4_ind = (PBString) other.other4_ind;
        result.other5_ind = (PBString) other.other5_ind;
        result.gen_code = (PBString) other.gen_code;
        result.wb_code = (PBString) other.wb_code;
        result.role_code = (PBString) other.role_code;
        result.role_name = (PBString) other.role_name;

        return result;
    }
}

/// <summary>
/// Same members in the same order as the ANSI form; only CharSet.Unicode differs, so the strings
/// marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_role_details_unicode
{
	public string sys_code;
	public string function_code;
	public int order_no;
	public string avail_ind;
	public string add_ind;
	public string modify_ind;
	public string delete_ind;
	public string other1_ind;
	public string other2_ind;
	public string other3_ind;
	public string other4_ind;
	public string other5_ind;
	public string gen_code;
	public string wb_code;
	public string role_code;
	public string role_name;

    /// <summary>
    /// Member-by-member cast from the PowerBuilder structure, with order_no narrowed to int.
    /// </summary>
    public static implicit operator c__officer_role_details_unicode(c__officer_role_details other)
    {
        c__officer_role_details_unicode result = new c__officer_role_details_unicode();
        result.sys_code = (string) other.sys_code;
        result.function_code = (string) other.function_code;
        result.order_no = (int) other.order_no;
        result.avail_ind = (string) other.avail_ind;
        result.add_ind = (string) other.add_ind;
        result.modify_ind = (string) other.modify_ind;
        result.delete_ind = (string) other.delete_ind;
        result.other1_ind = (string) other.other1_ind;
        result.other2_ind = (string) other.other2_ind;
        result.other3_ind = (string) other.other3_ind;
        result.other4_ind = (string) other.other4_ind;
        result.other5_ind = (string) other.other5_ind;
        result.gen_code = (string) other.gen_code;
        result.wb_code = (string) other.wb_code;
        result.role_code = (string) other.role_code;
        result.role_name = (string) other.role_name;

        return result;
    }

    /// <summary>
    /// Wraps each value back into PBString or PBLong on a fresh c__officer_role_details instance.
    /// </summary>
    public static implicit operator c__officer_role_details(c__officer_role_details_unicode other)
    {
        c__officer_role_details result = new c__officer_role_details();
        result.sys_code = (PBString) other.sys_code;
        result.function_code = (PBString) other.function_code;
        result.order_no = (PBLong) other.order_no;
        result.avail_ind = (PBString) other.avail_ind;
        result.add_ind = (PBString) other.add_ind;
        result.modify_ind = (PBString) other.modify_ind;
        result.delete_ind = (PBString) other.delete_ind;
        result.other1_ind = (PBString) other.other1_ind;
        result.other2_ind = (PBString) other.other2_ind;
        result.other3_ind = (PBString) other.other3_ind;
        result.other4_ind = (PBString) other.other4_ind;
        result.other5_ind = (PBString) other.other5_ind;
        result.gen_code = (PBString) other.gen_code;
        result.wb_code = (PBString) other.wb_code;
        result.role_code = (PBString) other.role_code;
        result.role_name = (PBString) other.role_name;

        return result;
    }
}

/// <summary>
/// Pairs a nested officer record with a status code and message, registered as officer_sum; the
/// flattened form has three slots.
/// </summary>
[PBGroupAttribute("officer_sum", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_sum : global::Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The field initializer asks the current PowerBuilder session to create the nested structure,
	/// so every construction, including those inside the conversions below, goes through the
	/// session.
	/// </summary>
	public c__officer_details officer_det = (c__officer_details)((global::Sybase.PowerBuilder.IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

	public override System.Object Clone()
	{
		c__officer_sum var = (c__officer_sum) base.Clone();
		// The nested structure is cloned through its own Clone, while the two scalar members are
		// plainly assigned.
		var.officer_det = (c__officer_details) this.officer_det.Clone();
		var.ws_status = this.ws_status;
		var.ws_message = this.ws_message;
		return var;
	}

	public static explicit operator c__officer_sum(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
			c__officer_sum structVal = new c__officer_sum();
			// Slot 1 converts through c__officer_details' own PBAny conversion and replaces the
			// instance created by the field initializer.
			structVal.officer_det = (c__officer_details)((PBAny)arr[1]);
			structVal.ws_status = (PBLong)((PBAny)arr[2]);
			structVal.ws_message = (PBString)((PBAny)arr[3]);
			return structVal;
		}
		return (c__officer_sum) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// The nested structure is wrapped whole as one element, not flattened, which keeps the
		// array at three slots to match the reader.
		arr.Add(new PBAny(this.officer_det));
		arr.Add(new PBAny(this.ws_status));
		arr.Add(new PBAny(this.ws_message));
		return arr;
	}
}

/// <summary>
/// ANSI marshaling form that holds c__officer_details_ansi as its first member, followed by the
/// status int and the message string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_sum_ansi
{
	public c__officer_details_ansi officer_det;
	public System.Int32 ws_status;
	public string ws_message;

    public static implicit operator c__officer_sum_ansi(c__officer_sum other)
    {
        c__officer_sum_ansi result = new c__officer_sum_ansi();
        // The nested member converts through c__officer_details_ansi's own conversion operator;
        // the scalar members are cast directly.
        result.officer_det = (c__officer_details_ansi) other.officer_det;
        result.ws_status = (int) other.ws_status;
        result.ws_message = (string) other.ws_message;

        return result;
    }

    public static implicit operator c__officer_sum(c__officer_sum_ansi other)
    {
        c__officer_sum result = new c__officer_sum();
        // Construction here runs the session-based field initializer first, then the converted
        // nested record overwrites it.
        result.officer_det = (c__officer_details) other.officer_det;
        result.ws_status = (PBLong) other.ws_status;
        result.ws_message = (PBString) other.ws_message;

        return result;
    }
}

/// <summary>
/// Unicode counterpart of the ANSI form, using the nested structure's Unicode twin so that the
/// whole layout marshals as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_sum_unicode
{
	public c__officer_details_unicode officer_det;
	public System.Int32 ws_status;
	public string ws_message;

    public static implicit operator c__officer_sum_unicode(c__officer_sum other)
    {
        c__officer_sum_unicode result = new c__officer_sum_unicode();
        // Conversion of the nested record is delegated to c__officer_details_unicode.
        result.officer_det = (c__officer_details_unicode) other.officer_det;
        result.ws_status = (int) other.ws_status;
        result.ws_message = (string) other.ws_message;

        return result;
    }

    public static implicit operator c__officer_sum(c__officer_sum_unicode other)
    {
        c__officer_sum result = new c__officer_sum();
        result.officer_det = (c__officer_details) other.officer_det;
        result.ws_status = (PBLong) other.ws_status;
        result.ws_message = (PBString) other.ws_message;

        return result;
    }
}

/// <summary>
/// Six-member structure registered as officer_summary: the officer record, request and action
/// arrays, a status, a message and a request count.
/// </summary>
[PBGroupAttribute("officer_summary", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_summary : global::Sybase.PowerBuilder.PBStructure
{
	public c__officer_details officer_det = (c__officer_details)((global::Sybase.PowerBuilder.IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
	/// <summary>
	/// The attribute records the element type for the runtime, and the array is created typed to
	/// c__request_details.
	/// </summary>
	[global::Sybase.PowerBuilder.PBArrayAttribute(typeof(c__request_details))]
	public PBUnboundedArray request_det = new PBUnboundedArray(typeof(c__request_details));
	/// <summary>
	/// The same pattern applies to the action array, typed to c__action_details.
	/// </summary>
	[global::Sybase.PowerBuilder.PBArrayAttribute(typeof(c__action_details))]
	public PBUnboundedArray action_det = new PBUnboundedArray(typeof(c__action_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// request_cnt is an independent PBLong; nothing in this structure ties it to the length of
	/// request_det.
	/// </summary>
	public PBLong request_cnt = PBLong.DefaultValue;

	public override System.Object Clone()
	{
		c__officer_summary var = (c__officer_summary) base.Clone();
		var.officer_det = (c__officer_details) this.officer_det.Clone();
		// Both arrays are duplicated through their own Clone rather than assigned, as is the
		// nested officer record.
		var.request_det = (PBUnboundedArray) (this.request_det).Clone();
		var.action_det = (PBUnboundedArray) (this.action_det).Clone();
		var.ws_status = this.ws_status;
		var.ws_message = this.ws_message;
		var.request_cnt = this.request_cnt;
		return var;
	}

	public static explicit operator c__officer_summary(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
			c__officer_summary structVal = new c__officer_summary();
			structVal.officer_det = (c__officer_details)((PBAny)arr[1]);
			// Slots 2 and 3 hold arrays, so each is unwrapped through PBArray before being cast to
			// PBUnboundedArray.
			structVal.request_det = (PBUnboundedArray)(PBArray)((PBAny)arr[2]);
			structVal.action_det = (PBUnboundedArray)(PBArray)((PBAny)arr[3]);
			structVal.ws_status = (PBLong)((PBAny)arr[4]);
			structVal.ws_message = (PBString)((PBAny)arr[5]);
			structVal.request_cnt = (PBLong)((PBAny)arr[6]);
			return structVal;
		}
		return (c__officer_summary) v.Value;
	}

	/// <summary>
	/// Produces six slots in declaration order, with both arrays wrapped as single elements to
	/// match indices 2 and 3 in the reader.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(this.officer_det));
		arr.Add(new PBAny(this.request_det));
		arr.Add(new PBAny(this.action_det));
		arr.Add(new PBAny(this.ws_status));
		arr.Add(new PBAny(this.ws_message));
		arr.Add(new PBAny(this.request_cnt));
		return arr;
	}
}

/// <summary>
/// Carries only four of the six members. request_det and action_det have no field here, so
/// converting a summary to this struct and back leaves the arrays created by the field
/// initializers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_summary_ansi
{
	public c__officer_details_ansi officer_det;
	public System.Int32 ws_status;
	public string ws_message;
	public System.Int32 request_cnt;

    /// <summary>
    /// Copies the officer record through its ANSI conversion and casts the status, message and
    /// count; the arrays are not copied.
    /// </summary>
    public static implicit operator c__officer_summary_ansi(c__officer_summary other)
    {
        c__officer_summary_ansi result = new c__officer_summary_ansi();
        result.officer_det = (c__officer_details_ansi) other.officer_det;
        result.ws_status = (int) other.ws_status;
        result.ws_message = (string) other.ws_message;
        result.request_cnt = (int) other.request_cnt;

        return result;
    }

    /// <summary>
    /// Builds a fresh summary whose arrays come only from its field initializers, then fills the
    /// four carried members.
    /// </summary>
    public static implicit operator c__officer_summary(c__officer_summary_ansi other)
    {
        c__officer_summary result = new c__officer_summary();
        result.officer_det = (c__officer_details) other.officer_det;
        result.ws_status = (PBLong) other.ws_status;
        result.ws_message = (PBString) other.ws_message;
        result.request_cnt = (PBLong) other.request_cnt;

        return result;
    }
}

/// <summary>
/// Unicode counterpart of the ANSI form. It likewise has no fields for the request and action
/// arrays.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_summary_unicode
{
	public c__officer_details_unicode officer_det;
	public System.Int32 ws_status;
	public string ws_message;
	public System.Int32 request_cnt;

    /// <summary>
    /// Mirrors the ANSI conversion using the Unicode twin of the officer record.
    /// </summary>
    public static implicit operator c__officer_summary_unicode(c__officer_summary other)
    {
        c__officer_summary_unicode result = new c__officer_summary_unicode();
        result.officer_det = (c__officer_details_unicode) other.officer_det;
        result.ws_status = (int) other.ws_status;
        result.ws_message = (string) other.ws_message;
        result.request_cnt = (int) other.request_cnt;

        return result;
    }

    /// <summary>
    /// Like the ANSI reverse conversion, the returned summary holds only the arrays its
    /// initializers created.
    /// </summary>
    public static implicit operator c__officer_summary(c__officer_summary_unicode other)
    {
        c__officer_summary result = new c__officer_summary();
        result.officer_det = (c__officer_details) other.officer_det;
        result.ws_status = (PBLong) other.ws_status;
        result.ws_message = (PBString) other.ws_message;
        result.request_cnt = (PBLong) other.request_cnt;

        return result;
    }
}

/// <summary>
/// Three-member structure registered as other_details, holding a numeric id, a text and a type.
/// </summary>
[PBGroupAttribute("other_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__other_details : global::Sybase.PowerBuilder.PBStructure
{
	public PBLong other_id = PBLong.DefaultValue;
	public PBString other_text = PBString.DefaultValue;
	public PBString other_type = PBString.DefaultValue;

	public override System.Object Clone()
	{
		// Base clone first, then the three members are assigned from this instance.
		c__other_details var = (c__other_details) base.Clone();
		var.other_id = this.other_id;
		var.other_text = this.other_text;
		var.other_type = this.other_type;
		return var;
	}

	/// <summary>
	/// Example: a flattened array whose slot 1 holds 42 yields other_id 42, with other_text and
	/// other_type read from slots 2 and 3.
	/// </summary>
	public static explicit operator c__other_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
			c__other_details structVal = new c__other_details();
			structVal.other_id = (PBLong)((PBAny)arr[1]);
			structVal.other_text = (PBString)((PBAny)arr[2]);
			structVal.other_type = (PBString)((PBAny)arr[3]);
			return structVal;
		}
		return (c__other_details) v.Value;
	}

	/// <summary>
	/// Appends id, text and type in that order, matching indices 1 to 3 in the explicit conversion.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(this.other_id));
		arr.Add(new PBAny(this.other_text));
		arr.Add(new PBAny(this.other_type));
		return arr;
	}
}

/// <summary>
/// ANSI marshaling form with an int id and two strings, packed with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__other_details_ansi
{
	public System.Int32 other_id;
	public string other_text;
	public string other_type;

    /// <summary>
    /// Casts other_id to int and both text members to string.
    /// </summary>
    public static implicit operator c__other_details_ansi(c__other_details other)
    {
        c__other_details_ansi result = new c__other_details_ansi();
        result.other_id = (int) other.other_id;
        result.other_text = (string) other.other_text;
        result.other_type = (string) other.other_type;

        return result;
    }

    /// <summary>
    /// Creates a new c__other_details and wraps each value back into PowerBuilder types.
    /// </summary>
    public static implicit operator c__other_details(c__other_details_ansi other)
    {
        c__other_details result = new c__other_details();
        result.other_id = (PBLong) other.other_id;
        result.other_text = (PBString) other.other_text;
        result.other_type = (PBString) other.other_type;

        return result;
    }
}

/// <summary>
/// Unicode counterpart with the same three members in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__other_details_unicode
{
	public System.Int32 other_id;
	public string other_text;
	public string other_type;

    /// <summary>
    /// Same casts as the ANSI form; only the string marshaling differs.
    /// </summary>
    public static implicit operator c__other_details_unicode(c__other_details other)
    {
        c__other_details_unicode result = new c__other_details_unicode();
        result.other_id = (int) other.other_id;
        result.other_text = (string) other.other_text;
        result.other_type = (string) other.other_type;

        return result;
    }

    /// <summary>
    /// Returns a fresh PowerBuilder structure holding the wrapped id, text and type.
    /// </summary>
    public static implicit operator c__other_details(c__other_details_unicode other)
    {
        c__other_details result = new c__other_details();
        result.other_id = (PBLong) other.other_id;
        result.other_text = (PBString) other.other_text;
        result.other_type = (PBString) other.other_type;

        return result;
    }
}
