/*
 * Holds the instance state of a PowerBuilder non-visual object, part of a partial class, along
 * with two structure types and their interop mirrors. The object's life runs create, then the
 * constructor event, and later the destructor event, then destroy. A PBAny can be cast back to the
 * object either by rebuilding it from an array of values or by a plain cast of the held value.
 * Each structure writes its fields into an any-array in declaration order and reads them back from
 * positions 1 upward. Its ANSI and Unicode structs copy field by field both ways, so data can
 * cross native calls.
 */
using System;
using Sybase.PowerBuilder;
public partial class c__u_rs_nvo_req_process: Sybase.PowerBuilder.PBNonVisualObject {
/// <summary>
/// Starts as null, and nothing in this file assigns it, so any code that uses it must first assign
/// an instance.
/// </summary>
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="iu_act_process", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public c__u_rs_nvo_act_process iu_act_process = null;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_act_id", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBLong il_act_id = PBLong.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_req_id", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBLong il_req_id = PBLong.DefaultValue;
/// <summary>
/// Bounded to indices 1 through 7. The other fixed arrays below use the same bounds, so an index
/// that is valid for one of them is valid for all of them.
/// </summary>
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_dwork_secs", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBArrayBoundsList=new int[]{1,7}, PBElementType = typeof(PBLong))]
public PBBoundedLongArray il_dwork_secs = new PBBoundedLongArray(new PBArray.ArrayBounds(new int[]{1,7}));
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_day_tot", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBArrayBoundsList=new int[]{1,7}, PBElementType = typeof(PBLong))]
public PBBoundedLongArray il_day_tot = new PBBoundedLongArray(new PBArray.ArrayBounds(new int[]{1,7}));
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_day_cnt", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBArrayBoundsList=new int[]{1,7}, PBElementType = typeof(PBLong))]
public PBBoundedLongArray il_day_cnt = new PBBoundedLongArray(new PBArray.ArrayBounds(new int[]{1,7}));
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="ii_pos_no", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBInt ii_pos_no = PBInt.DefaultValue;
/// <summary>
/// Unbounded arrays start empty and grow as elements are written. Unlike the 1-to-7 arrays, they
/// have no fixed upper index.
/// </summary>
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="ii_hrs_a_day", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBElementType = typeof(PBInt))]
public PBUnboundedIntArray ii_hrs_a_day = new PBUnboundedIntArray();
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="ii_adhoc_pos", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBElementType = typeof(PBInt))]
public PBUnboundedIntArray ii_adhoc_pos = new PBUnboundedIntArray();
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_day_desc", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBArrayBoundsList=new int[]{1,7}, PBElementType = typeof(PBString))]
public PBBoundedStringArray istr_day_desc = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1,7}));
/// <summary>
/// These PBString fields start at PBString.DefaultValue, and this file sets none of them.
/// </summary>
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_service", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_service = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_request", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_request = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_function", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_function = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_cal_code", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_cal_code = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_inc_sat", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_inc_sat = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_inc_sun", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_inc_sun = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_inc_hol", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_inc_hol = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_inc_shol", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_inc_shol = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_prompt_for_time", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_prompt_for_time = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_adhoc_officer", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBElementType = typeof(PBString))]
public PBUnboundedStringArray istr_adhoc_officer = new PBUnboundedStringArray();
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="istr_udf_act", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString istr_udf_act = PBString.DefaultValue;
/// <summary>
/// Same 1-to-7 bounds as il_dwork_secs, holding PBTime values rather than longs.
/// </summary>
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="it_ftime", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBArrayBoundsList=new int[]{1,7}, PBElementType = typeof(PBTime))]
public PBBoundedTimeArray it_ftime = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[]{1,7}));
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="it_ttime", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
[PBArrayAttribute(PBArrayBoundsList=new int[]{1,7}, PBElementType = typeof(PBTime))]
public PBBoundedTimeArray it_ttime = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[]{1,7}));
/// <summary>
/// Three PBDateTime fields, each starting at PBDateTime.DefaultValue until assigned elsewhere.
/// </summary>
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="idt_assign", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBDateTime idt_assign = PBDateTime.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="idt_due", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBDateTime idt_due = PBDateTime.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="idt_ocome", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBDateTime idt_ocome = PBDateTime.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_days_per_week", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBLong il_days_per_week = PBLong.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_wk_mins", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBLong il_wk_mins = PBLong.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="il_wk_hrs", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBLong il_wk_hrs = PBLong.DefaultValue;
/// <summary>
/// Despite the g prefix, these are instance fields declared with VariableTypeKind.Instance, so each
/// object holds its own copy.
/// </summary>
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="gstr_dbms", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString gstr_dbms = PBString.DefaultValue;
[PBVariableAttribute(PBVariableType=VariableTypeKind.Instance, PBName="gstr_t_actn", PBScript=null, PBComponent="u_rs_nvo_req_process", PBValueType=null, PBOrigValueType=null, PBModifer=PBModifier.None, PBComment="")]
public PBString gstr_t_actn = PBString.DefaultValue;
#pragma warning disable 0109 
	/// <summary>
	/// Runs base.create first, so the base object is set up before the constructor event's script
	/// executes.
	/// </summary>
	[PBEventAttribute("create")]
	public override void create()
	{
        base.create();
        TriggerEvent(new PBString("constructor"));
	}

	/// <summary>
	/// Fires the destructor event before base.destroy, so the script still works on an object the
	/// base has not yet torn down.
	/// </summary>
	[PBEventAttribute("destroy")]
	public override void destroy()
	{
        TriggerEvent(new PBString("destructor"));
        base.destroy();
	}

#pragma warning restore 0109
	/// <summary>
	/// Every new instance runs _init during construction, including the one the PBAny cast below
	/// builds.
	/// </summary>
	public c__u_rs_nvo_req_process(): base() {
		this._init();
	}

	/// <summary>
	/// Converts a PBAny to this type in one of two ways. If it holds an unbounded any-array, a
	/// fresh object is filled from that array. Otherwise the held value is cast directly. Under C#
	/// cast rules, that direct cast throws InvalidCastException if the value is of an unrelated
	/// type, and a null value comes through as null.
	/// </summary>
	public static explicit operator c__u_rs_nvo_req_process(Sybase.PowerBuilder.PBAny v)  { if (v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray) {
 // FromUnboundedAnyArray must return a number above zero for the new object to be returned. A
 // result of 0 or less makes the cast yield null rather than a partly filled object.
 PBUnboundedAnyArray a = (PBUnboundedAnyArray) v.Value; c__u_rs_nvo_req_process b = new c__u_rs_nvo_req_process(); if (b.FromUnboundedAnyArray(a) > 0) {
 return b; }
 else {
 return null; }
 }
 else {
 // This is the path for a PBAny that already wraps an instance of this class.
 return (c__u_rs_nvo_req_process) v.Value; }
 }
}
/// <summary>
/// The attribute registers this class as the PowerBuilder structure named version_details. It has
/// eight fields: one message string and seven longs.
/// </summary>
[PBGroupAttribute("version_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__version_details: Sybase.PowerBuilder.PBStructure {
/// <summary>
/// The field order here sets the positions used by ToUnboundedAnyArray and the PBAny cast.
/// ws_message is at position 1 and ws_bld_version is at position 8.
/// </summary>
public PBString ws_message = PBString.DefaultValue;
public PBLong ws_status = PBLong.DefaultValue;
public PBLong client_maj_version = PBLong.DefaultValue;
public PBLong client_min_version = PBLong.DefaultValue;
public PBLong client_bld_version = PBLong.DefaultValue;
public PBLong ws_maj_version = PBLong.DefaultValue;
public PBLong ws_min_version = PBLong.DefaultValue;
public PBLong ws_bld_version = PBLong.DefaultValue;
	public c__version_details(): base() {
	}

#pragma warning disable 0109
	/// <summary>
	/// Calls base.Clone for the copy, then assigns each of the eight fields onto it, so the clone
	/// carries this object's values.
	/// </summary>
	public override object Clone()
	{
		c__version_details that = (c__version_details)base.Clone();
		that.ws_message = ws_message;
		that.ws_status = ws_status;
		that.client_maj_version = client_maj_version;
		that.client_min_version = client_min_version;
		that.client_bld_version = client_bld_version;
		that.ws_maj_version = ws_maj_version;
		that.ws_min_version = ws_min_version;
		that.ws_bld_version = ws_bld_version;
		return that;
	}

	/// <summary>
	/// When the PBAny holds an unbounded array, each field is read from a fixed 1-based position.
	/// For example, a[1] fills ws_message, a[2] fills ws_status, and a[8] fills ws_bld_version. The
	/// array therefore needs at least eight elements in the order ToUnboundedAnyArray writes them.
	/// </summary>
	public static explicit operator c__version_details(Sybase.PowerBuilder.PBAny v)  { if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
 PBUnboundedArray a = (PBUnboundedArray) (PBArray) v; c__version_details ret = new c__version_details();
 // Each element is cast through PBAny to the field's type. An element of the wrong type at a
 // position fails at that cast.
 ret.ws_message = (PBString) (PBAny) a[1];
 ret.ws_status = (PBLong) (PBAny) a[2];
 ret.client_maj_version = (PBLong) (PBAny) a[3];
 ret.client_min_version = (PBLong) (PBAny) a[4];
 ret.client_bld_version = (PBLong) (PBAny) a[5];
 ret.ws_maj_version = (PBLong) (PBAny) a[6];
 ret.ws_min_version = (PBLong) (PBAny) a[7];
 ret.ws_bld_version = (PBLong) (PBAny) a[8];
 return ret; }
 else {
 // A PBAny that already wraps a c__version_details is unwrapped by a direct cast.
 return (c__version_details) v.Value; }
 }

	/// <summary>
	/// Appends the fields in declaration order, so the resulting array has eight elements. The
	/// PBAny cast above reads positions 1 to 8 in this same order. Reordering either method without
	/// the other would shift values into the wrong fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.client_maj_version));
		ret.Add(new PBAny(this.client_min_version));
		ret.Add(new PBAny(this.client_bld_version));
		ret.Add(new PBAny(this.ws_maj_version));
		ret.Add(new PBAny(this.ws_min_version));
		ret.Add(new PBAny(this.ws_bld_version));
		return ret;
	}

#pragma warning restore 0109
}
	/// <summary>
	/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding bytes
	/// between them. Because no CharSet is set, the .NET default of ANSI applies to ws_message when
	/// this struct is marshalled.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1 )]
	public struct c__version_details_ansi
	{
		public String ws_message;
		public int ws_status;
		public int client_maj_version;
		public int client_min_version;
		public int client_bld_version;
		public int ws_maj_version;
		public int ws_min_version;
		public int ws_bld_version;
		/// <summary>
		/// Builds the struct from a structure by casting each PB field to its .NET type: PBString
		/// to String and PBLong to int.
		/// </summary>
		public static implicit operator c__version_details_ansi(c__version_details other)
		{
			c__version_details_ansi ret = new c__version_details_ansi();
			ret.ws_message = (String)other.ws_message;
			ret.ws_status = (int)other.ws_status;
			ret.client_maj_version = (int)other.client_maj_version;
			ret.client_min_version = (int)other.client_min_version;
			ret.client_bld_version = (int)other.client_bld_version;
			ret.ws_maj_version = (int)other.ws_maj_version;
			ret.ws_min_version = (int)other.ws_min_version;
			ret.ws_bld_version = (int)other.ws_bld_version;
			return ret;
		}
		/// <summary>
		/// Goes the other way, assigning each .NET value onto a new c__version_details. This relies
		/// on the PB types accepting String and int by implicit conversion.
		/// </summary>
		public static implicit operator c__version_details(c__version_details_ansi other)
		{
			c__version_details ret = new c__version_details();
			ret.ws_message = other.ws_message;
			ret.ws_status = other.ws_status;
			ret.client_maj_version = other.client_maj_version;
			ret.client_min_version = other.client_min_version;
			ret.client_bld_version = other.client_bld_version;
			ret.ws_maj_version = other.ws_maj_version;
			ret.ws_min_version = other.ws_min_version;
			ret.ws_bld_version = other.ws_bld_version;
			return ret;
		}
	}
	/// <summary>
	/// Same layout and fields as the ANSI struct. CharSet.Unicode makes ws_message marshal as
	/// UTF-16 instead.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1 , CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__version_details_unicode
	{
		public String ws_message;
		public int ws_status;
		public int client_maj_version;
		public int client_min_version;
		public int client_bld_version;
		public int ws_maj_version;
		public int ws_min_version;
		public int ws_bld_version;
		/// <summary>
		/// Field-by-field copy that matches the ANSI struct's conversion from c__version_details.
		/// </summary>
		public static implicit operator c__version_details_unicode(c__version_details other)
		{
			c__version_details_unicode ret = new c__version_details_unicode();
			ret.ws_message = (String)other.ws_message;
			ret.ws_status = (int)other.ws_status;
			ret.client_maj_version = (int)other.client_maj_version;
			ret.client_min_version = (int)other.client_min_version;
			ret.client_bld_version = (int)other.client_bld_version;
			ret.ws_maj_version = (int)other.ws_maj_version;
			ret.ws_min_version = (int)other.ws_min_version;
			ret.ws_bld_version = (int)other.ws_bld_version;
			return ret;
		}
		/// <summary>
		/// Rebuilds a c__version_details from the Unicode struct, the same way the ANSI struct's
		/// reverse conversion does.
		/// </summary>
		public static implicit operator c__version_details(c__version_details_unicode other)
		{
			c__version_details ret = new c__version_details();
			ret.ws_message = other.ws_message;
			ret.ws_status = other.ws_status;
			ret.client_maj_version = other.client_maj_version;
			ret.client_min_version = other.client_min_version;
			ret.client_bld_version = other.client_bld_version;
			ret.ws_maj_version = other.ws_maj_version;
			ret.ws_min_version = other.ws_min_version;
			ret.ws_bld_version = other.ws_bld_version;
			return ret;
		}
	}
/// <summary>
/// The attribute registers this class as the PowerBuilder structure viewedby_details. It has four
/// fields: a PBDateTime followed by three PBStrings.
/// </summary>
[PBGroupAttribute("viewedby_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__viewedby_details: Sybase.PowerBuilder.PBStructure {
/// <summary>
/// Declaration order fixes the positions: viewed_date 1, mode 2, officer_name 3, screen 4.
/// </summary>
public PBDateTime viewed_date = PBDateTime.DefaultValue;
public PBString mode = PBString.DefaultValue;
public PBString officer_name = PBString.DefaultValue;
public PBString screen = PBString.DefaultValue;
	public c__viewedby_details(): base() {
	}

#pragma warning disable 0109
	/// <summary>
	/// Calls base.Clone, then assigns all four fields onto the copy so it matches this instance.
	/// </summary>
	public override object Clone()
	{
		c__viewedby_details that = (c__viewedby_details)base.Clone();
		that.viewed_date = viewed_date;
		that.mode = mode;
		that.officer_name = officer_name;
		that.screen = screen;
		return that;
	}

	/// <summary>
	/// For an unbounded array, a[1] must hold the date and a[2] to a[4] the three strings, in the
	/// order ToUnboundedAnyArray writes them. An element of the wrong type fails at its cast.
	/// </summary>
	public static explicit operator c__viewedby_details(Sybase.PowerBuilder.PBAny v)  { if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
 PBUnboundedArray a = (PBUnboundedArray) (PBArray) v; c__viewedby_details ret = new c__viewedby_details();
 ret.viewed_date = (PBDateTime) (PBAny) a[1];
 ret.mode = (PBString) (PBAny) a[2];
 ret.officer_name = (PBString) (PBAny) a[3];
 ret.screen = (PBString) (PBAny) a[4];
 return ret; }
 else {
 // A PBAny already wrapping a c__viewedby_details is returned by a direct cast.
 return (c__viewedby_details) v.Value; }
 }

	/// <summary>
	/// Writes four elements in declaration order. The PBAny cast reads them back from positions 1
	/// to 4, so the two methods must change together.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.viewed_date));
		ret.Add(new PBAny(this.mode));
		ret.Add(new PBAny(this.officer_name));
		ret.Add(new PBAny(this.screen));
		return ret;
	}

#pragma warning restore 0109
}
	/// <summary>
	/// Sequential layout with Pack=1 and the default ANSI CharSet for the three strings.
	/// viewed_date is held as a System.DateTime for marshalling.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1 )]
	public struct c__viewedby_details_ansi
	{
		public System.DateTime viewed_date;
		public String mode;
		public String officer_name;
		public String screen;
		/// <summary>
		/// Casts viewed_date from PBDateTime to System.DateTime and each PBString to String.
		/// </summary>
		public static implicit operator c__viewedby_details_ansi(c__viewedby_details other)
		{
			c__viewedby_details_ansi ret = new c__viewedby_details_ansi();
			ret.viewed_date = (System.DateTime)other.viewed_date;
			ret.mode = (String)other.mode;
			ret.officer_name = (String)other.officer_name;
			ret.screen = (String)other.screen;
			return ret;
		}
		/// <summary>
		/// Assigns the .NET values back onto a new c__viewedby_details, relying on the PB types'
		/// implicit conversions from DateTime and String.
		/// </summary>
		public static implicit operator c__viewedby_details(c__viewedby_details_ansi other)
		{
			c__viewedby_details ret = new c__viewedby_details();
			ret.viewed_date = other.viewed_date;
			ret.mode = other.mode;
			ret.officer_name = other.officer_name;
			ret.screen = other.screen;
			return ret;
		}
	}
	/// <summary>
	/// Identical fields to the ANSI struct. CharSet.Unicode makes mode, officer_name and screen
	/// marshal as UTF-16.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1 , CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__viewedby_details_unicode
	{
		public System.DateTime viewed_date;
		public String mode;
		public String officer_name;
		public String screen;
		/// <summary>
		/// Same field-by-field conversion as the ANSI struct, with the date cast to
		/// System.DateTime.
		/// </summary>
		public static implicit operator c__viewedby_details_unicode(c__viewedby_details other)
		{
			c__viewedby_details_unicode ret = new c__viewedby_details_unicode();
			ret.viewed_date = (System.DateTime)other.viewed_date;
			ret.mode = (String)other.mode;
			ret.officer_name = (String)other.officer_name;
			ret.screen = (String)other.screen;
			return ret;
		}
		/// <summary>
		/// Rebuilds a c__viewedby_details from the Unicode struct, one field at a time.
		/// </summary>
		public static implicit operator c__viewedby_details(c__viewedby_details_unicode other)
		{
			c__viewedby_details ret = new c__viewedby_details();
			ret.viewed_date = other.viewed_date;
			ret.mode = other.mode;
			ret.officer_name = other.officer_name;
			ret.screen = other.screen;
			return ret;
		}
	}
