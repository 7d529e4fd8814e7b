/*
 * Holds four PBStructure record types: a name and code pair, a status-and-message wrapper around
 * an array of those pairs, a status-and-message wrapper around an array of yearly rows, and the
 * yearly row itself, with a year, twelve monthly counts, four name strings and a total. Each class
 * moves between three forms: the object itself, a PBAny holding either the object or a positional
 * PBUnboundedArray, and the PBUnboundedAnyArray that ToUnboundedAnyArray builds. The explicit
 * PBAny operator reads positions 1 through N in the same order ToUnboundedAnyArray adds them, so
 * the two must be changed together. Each class also has _ansi and _unicode structs with
 * byte-packed sequential layout that carry only its scalar fields and convert implicitly in both
 * directions.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;

/// <summary>
/// Two-string record: position 1 is req_type_name and position 2 is req_type_code, both in the
/// PBAny reader and in ToUnboundedAnyArray.
/// </summary>
[PBGroup("req_type_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__req_type_details : PBStructure
{
	/// <summary>
	/// Starts from base.Clone and then assigns both string fields from this instance. A field added
	/// to the class needs its own line here, or the copy keeps whatever base.Clone produced for it.
	/// </summary>
	override public object Clone()
	{
		c__req_type_details lpds_Clone = (c__req_type_details)base.Clone();
		lpds_Clone.req_type_name = this.req_type_name;
		lpds_Clone.req_type_code = this.req_type_code;
		return lpds_Clone;
	}

	/// <summary>
	/// Accepts a PBAny in one of two shapes. When Value is a PBUnboundedArray, a new object is
	/// filled from elements 1 and 2. Otherwise Value is cast straight to this class, so a null
	/// Value yields null and an object of another type throws InvalidCastException.
	/// </summary>
	public static explicit operator c__req_type_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray lpa_Struct = (PBUnboundedArray)(PBArray)v;
			c__req_type_details lpds_buff = new c__req_type_details();
			// Reading starts at index 1, which holds the first value ToUnboundedAnyArray added:
			// name first, then code.
			lpds_buff.req_type_name = (PBString)(PBAny)lpa_Struct[1];
			lpds_buff.req_type_code = (PBString)(PBAny)lpa_Struct[2];
			return lpds_buff;
		}
		else
		{
			return (c__req_type_details)v.Value;
		}
	}

	/// <summary>
	/// Positional inverse of the explicit PBAny operator. For example, name "A" and code "B" become
	/// a two-element array whose first element wraps "A".
	/// </summary>
	override public PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray lpau_Struct = new PBUnboundedAnyArray();
		lpau_Struct.Add(new PBAny(this.req_type_name));
		lpau_Struct.Add(new PBAny(this.req_type_code));
		return lpau_Struct;
	}

	/// <summary>
	/// Both fields start at PBString.DefaultValue, so a new instance already has values before
	/// either conversion path overwrites them.
	/// </summary>
	public PBString req_type_name = PBString.DefaultValue;
	public PBString req_type_code = PBString.DefaultValue;
}

/// <summary>
/// ANSI native mirror. Sequential layout with Pack = 1 places the two string pointers back to back
/// with no padding: offsets 0 and 4 (8 bytes) in a 32-bit process, or 0 and 8 (16 bytes) in a
/// 64-bit one. Each field marshals as a pointer to a null-terminated ANSI string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__req_type_details_ansi
{
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string req_type_name;
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string req_type_code;

	/// <summary>
	/// Copies both fields into a new struct and relies on the library's conversion from PBString to
	/// string.
	/// </summary>
	public static implicit operator c__req_type_details_ansi(c__req_type_details other)
	{
		c__req_type_details_ansi buffOther = new c__req_type_details_ansi();
		buffOther.req_type_name = other.req_type_name;
		buffOther.req_type_code = other.req_type_code;
		return buffOther;
	}

	/// <summary>
	/// Builds a fresh class instance whose fields start at their defaults and are then overwritten
	/// from the struct.
	/// </summary>
	public static implicit operator c__req_type_details(c__req_type_details_ansi other)
	{
		c__req_type_details buffOther = new c__req_type_details();
		buffOther.req_type_name = other.req_type_name;
		buffOther.req_type_code = other.req_type_code;
		return buffOther;
	}
}

/// <summary>
/// Same fields and offsets as the ANSI struct. The strings marshal as pointers to null-terminated
/// UTF-16 text, so only the pointed-to data differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__req_type_details_unicode
{
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string req_type_name;
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string req_type_code;

	public static implicit operator c__req_type_details_unicode(c__req_type_details other)
	{
		c__req_type_details_unicode buffOther = new c__req_type_details_unicode();
		buffOther.req_type_name = other.req_type_name;
		buffOther.req_type_code = other.req_type_code;
		return buffOther;
	}

	public static implicit operator c__req_type_details(c__req_type_details_unicode other)
	{
		c__req_type_details buffOther = new c__req_type_details();
		buffOther.req_type_name = other.req_type_name;
		buffOther.req_type_code = other.req_type_code;
		return buffOther;
	}
}

/// <summary>
/// Result wrapper with message at position 1, status at position 2 and an unbounded array of
/// c__req_type_details at position 3. Message comes before status here, which is the reverse of
/// c__req_vol_mth_year.
/// </summary>
[PBGroup("req_type_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__req_type_list : PBStructure
{
	/// <summary>
	/// The two scalars are assigned directly. The detail array is replaced by the result of its own
	/// Clone call, cast back to PBUnboundedArray.
	/// </summary>
	override public object Clone()
	{
		c__req_type_list lpds_Clone = (c__req_type_list)base.Clone();
		lpds_Clone.ws_message = this.ws_message;
		lpds_Clone.ws_status = this.ws_status;
		lpds_Clone.req_type_dets = (PBUnboundedArray)this.req_type_dets.Clone();
		return lpds_Clone;
	}

	/// <summary>
	/// Uses the same two-shape dispatch as c__req_type_details. In the array shape, element 3 must
	/// itself hold an array that casts through PBArray to PBUnboundedArray.
	/// </summary>
	public static explicit operator c__req_type_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray lpa_Struct = (PBUnboundedArray)(PBArray)v;
			c__req_type_list lpds_buff = new c__req_type_list();
			// Index 1 is read as PBString and index 2 as PBLong, matching the Add order in
			// ToUnboundedAnyArray below.
			lpds_buff.ws_message = (PBString)(PBAny)lpa_Struct[1];
			lpds_buff.ws_status = (PBLong)(PBAny)lpa_Struct[2];
			lpds_buff.req_type_dets = (PBUnboundedArray)(PBArray)(PBAny)lpa_Struct[3];
			return lpds_buff;
		}
		else
		{
			return (c__req_type_list)v.Value;
		}
	}

	/// <summary>
	/// Packs message, status and the whole detail array as three elements. The nested array travels
	/// as a single element and is not flattened into its rows.
	/// </summary>
	override public PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray lpau_Struct = new PBUnboundedAnyArray();
		lpau_Struct.Add(new PBAny(this.ws_message));
		lpau_Struct.Add(new PBAny(this.ws_status));
		lpau_Struct.Add(new PBAny(this.req_type_dets));
		return lpau_Struct;
	}

	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// The PBArray attribute names c__req_type_details as the element type. The field starts as an
	/// empty unbounded array of that type.
	/// </summary>
	[PBArray(typeof(c__req_type_details))]
	public PBUnboundedArray req_type_dets = new PBUnboundedArray(typeof(c__req_type_details));
}

/// <summary>
/// ANSI mirror carrying only message and status, with no field for the detail array. Under Pack = 1
/// the status sits right after the pointer: offset 4 with 8 bytes in all on 32-bit, or offset 8
/// with 12 bytes on 64-bit. I4 makes status a 4-byte integer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__req_type_list_ansi
{
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string ws_message;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int ws_status;

	/// <summary>
	/// Only message and status cross over. Converting back with the operator below gives an
	/// instance whose req_type_dets is the empty array from the field initializer.
	/// </summary>
	public static implicit operator c__req_type_list_ansi(c__req_type_list other)
	{
		c__req_type_list_ansi buffOther = new c__req_type_list_ansi();
		buffOther.ws_message = other.ws_message;
		buffOther.ws_status = other.ws_status;
		return buffOther;
	}

	public static implicit operator c__req_type_list(c__req_type_list_ansi other)
	{
		c__req_type_list buffOther = new c__req_type_list();
		buffOther.ws_message = other.ws_message;
		buffOther.ws_status = other.ws_status;
		return buffOther;
	}
}

/// <summary>
/// Wide-string counterpart of the ANSI struct, with the same fields, order and offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__req_type_list_unicode
{
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string ws_message;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int ws_status;

	public static implicit operator c__req_type_list_unicode(c__req_type_list other)
	{
		c__req_type_list_unicode buffOther = new c__req_type_list_unicode();
		buffOther.ws_message = other.ws_message;
		buffOther.ws_status = other.ws_status;
		return buffOther;
	}

	public static implicit operator c__req_type_list(c__req_type_list_unicode other)
	{
		c__req_type_list buffOther = new c__req_type_list();
		buffOther.ws_message = other.ws_message;
		buffOther.ws_status = other.ws_status;
		return buffOther;
	}
}

/// <summary>
/// Report wrapper with status at position 1, message at position 2 and an array of
/// c__req_vol_mth_year_details at position 3. Code that builds the positional form must follow this
/// order, not the order of c__req_type_list.
/// </summary>
[PBGroup("req_vol_mth_year", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__req_vol_mth_year : PBStructure
{
	/// <summary>
	/// Status and message are assigned directly, while the row array goes through its own Clone
	/// call.
	/// </summary>
	override public object Clone()
	{
		c__req_vol_mth_year lpds_Clone = (c__req_vol_mth_year)base.Clone();
		lpds_Clone.ws_status = this.ws_status;
		lpds_Clone.ws_message = this.ws_message;
		lpds_Clone.req_vol_mth_year_dets = (PBUnboundedArray)this.req_vol_mth_year_dets.Clone();
		return lpds_Clone;
	}

	/// <summary>
	/// Same two-shape dispatch as the other classes. Here index 1 is read as PBLong and index 2 as
	/// PBString.
	/// </summary>
	public static explicit operator c__req_vol_mth_year(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray lpa_Struct = (PBUnboundedArray)(PBArray)v;
			c__req_vol_mth_year lpds_buff = new c__req_vol_mth_year();
			lpds_buff.ws_status = (PBLong)(PBAny)lpa_Struct[1];
			lpds_buff.ws_message = (PBString)(PBAny)lpa_Struct[2];
			lpds_buff.req_vol_mth_year_dets = (PBUnboundedArray)(PBArray)(PBAny)lpa_Struct[3];
			return lpds_buff;
		}
		else
		{
			return (c__req_vol_mth_year)v.Value;
		}
	}

	/// <summary>
	/// Emits status, message and the row array in the order the PBAny reader above expects.
	/// </summary>
	override public PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray lpau_Struct = new PBUnboundedAnyArray();
		lpau_Struct.Add(new PBAny(this.ws_status));
		lpau_Struct.Add(new PBAny(this.ws_message));
		lpau_Struct.Add(new PBAny(this.req_vol_mth_year_dets));
		return lpau_Struct;
	}

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Element type is c__req_vol_mth_year_details, and the array starts empty.
	/// </summary>
	[PBArray(typeof(c__req_vol_mth_year_details))]
	public PBUnboundedArray req_vol_mth_year_dets = new PBUnboundedArray(typeof(c__req_vol_mth_year_details));
}

/// <summary>
/// Status int at offset 0, then the message pointer at offset 4 with no padding, giving 8 bytes on
/// 32-bit or 12 on 64-bit. The row array has no native counterpart.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__req_vol_mth_year_ansi
{
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int ws_status;
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string ws_message;

	/// <summary>
	/// Carries status and message only; req_vol_mth_year_dets is left behind.
	/// </summary>
	public static implicit operator c__req_vol_mth_year_ansi(c__req_vol_mth_year other)
	{
		c__req_vol_mth_year_ansi buffOther = new c__req_vol_mth_year_ansi();
		buffOther.ws_status = other.ws_status;
		buffOther.ws_message = other.ws_message;
		return buffOther;
	}

	/// <summary>
	/// The returned instance keeps the empty row array created by its field initializer.
	/// </summary>
	public static implicit operator c__req_vol_mth_year(c__req_vol_mth_year_ansi other)
	{
		c__req_vol_mth_year buffOther = new c__req_vol_mth_year();
		buffOther.ws_status = other.ws_status;
		buffOther.ws_message = other.ws_message;
		return buffOther;
	}
}

/// <summary>
/// UTF-16 counterpart of the ANSI struct, with the same field order and offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__req_vol_mth_year_unicode
{
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int ws_status;
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string ws_message;

	public static implicit operator c__req_vol_mth_year_unicode(c__req_vol_mth_year other)
	{
		c__req_vol_mth_year_unicode buffOther = new c__req_vol_mth_year_unicode();
		buffOther.ws_status = other.ws_status;
		buffOther.ws_message = other.ws_message;
		return buffOther;
	}

	public static implicit operator c__req_vol_mth_year(c__req_vol_mth_year_unicode other)
	{
		c__req_vol_mth_year buffOther = new c__req_vol_mth_year();
		buffOther.ws_status = other.ws_status;
		buffOther.ws_message = other.ws_message;
		return buffOther;
	}
}

/// <summary>
/// One yearly row. Position 1 is request_year, positions 2 to 13 are the monthly counts from
/// jan_cnt to dec_cnt, positions 14 to 17 are the officer, service, request and function names, and
/// position 18 is total_cnt. Nothing here derives total_cnt from the monthly counts; it is carried
/// like any other field.
/// </summary>
[PBGroup("req_vol_mth_year_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__req_vol_mth_year_details : PBStructure
{
	/// <summary>
	/// Assigns all eighteen fields. None of them is an array, so no nested Clone call is made.
	/// </summary>
	override public object Clone()
	{
		c__req_vol_mth_year_details lpds_Clone = (c__req_vol_mth_year_details)base.Clone();
		lpds_Clone.request_year = this.request_year;
		lpds_Clone.jan_cnt = this.jan_cnt;
		lpds_Clone.feb_cnt = this.feb_cnt;
		lpds_Clone.mar_cnt = this.mar_cnt;
		lpds_Clone.apr_cnt = this.apr_cnt;
		lpds_Clone.may_cnt = this.may_cnt;
		lpds_Clone.june_cnt = this.june_cnt;
		lpds_Clone.july_cnt = this.july_cnt;
		lpds_Clone.aug_cnt = this.aug_cnt;
		lpds_Clone.sep_cnt = this.sep_cnt;
		lpds_Clone.oct_cnt = this.oct_cnt;
		lpds_Clone.nov_cnt = this.nov_cnt;
		lpds_Clone.dec_cnt = this.dec_cnt;
		lpds_Clone.officer_name = this.officer_name;
		lpds_Clone.service_name = this.service_name;
		lpds_Clone.request_name = this.request_name;
		lpds_Clone.function_name = this.function_name;
		lpds_Clone.total_cnt = this.total_cnt;
		return lpds_Clone;
	}

	/// <summary>
	/// The array branch reads eighteen positions, and each element is passed through PBAny before
	/// its typed cast.
	/// </summary>
	public static explicit operator c__req_vol_mth_year_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray lpa_Struct = (PBUnboundedArray)(PBArray)v;
			c__req_vol_mth_year_details lpds_buff = new c__req_vol_mth_year_details();
			lpds_buff.request_year = (PBLong)(PBAny)lpa_Struct[1];
			lpds_buff.jan_cnt = (PBLong)(PBAny)lpa_Struct[2];
			lpds_buff.feb_cnt = (PBLong)(PBAny)lpa_Struct[3];
			lpds_buff.mar_cnt = (PBLong)(PBAny)lpa_Struct[4];
			lpds_buff.apr_cnt = (PBLong)(PBAny)lpa_Struct[5];
			lpds_buff.may_cnt = (PBLong)(PBAny)lpa_Struct[6];
			lpds_buff.june_cnt = (PBLong)(PBAny)lpa_Struct[7];
			lpds_buff.july_cnt = (PBLong)(PBAny)lpa_Struct[8];
			lpds_buff.aug_cnt = (PBLong)(PBAny)lpa_Struct[9];
			lpds_buff.sep_cnt = (PBLong)(PBAny)lpa_Struct[10];
			lpds_buff.oct_cnt = (PBLong)(PBAny)lpa_Struct[11];
			lpds_buff.nov_cnt = (PBLong)(PBAny)lpa_Struct[12];
			lpds_buff.dec_cnt = (PBLong)(PBAny)lpa_Struct[13];
			// The string block starts at index 14. For example, officer_name is element 14, just
			// after dec_cnt at 13.
			lpds_buff.officer_name = (PBString)(PBAny)lpa_Struct[14];
			lpds_buff.service_name = (PBString)(PBAny)lpa_Struct[15];
			lpds_buff.request_name = (PBString)(PBAny)lpa_Struct[16];
			lpds_buff.function_name = (PBString)(PBAny)lpa_Struct[17];
			// total_cnt is numeric but comes last, after the strings. The native structs keep the
			// same order.
			lpds_buff.total_cnt = (PBLong)(PBAny)lpa_Struct[18];
			return lpds_buff;
		}
		else
		{
			return (c__req_vol_mth_year_details)v.Value;
		}
	}

	/// <summary>
	/// The Add order here fixes the indices the PBAny reader uses. Inserting a field in the middle
	/// shifts every later index on both sides.
	/// </summary>
	override public PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray lpau_Struct = new PBUnboundedAnyArray();
		lpau_Struct.Add(new PBAny(this.request_year));
		lpau_Struct.Add(new PBAny(this.jan_cnt));
		lpau_Struct.Add(new PBAny(this.feb_cnt));
		lpau_Struct.Add(new PBAny(this.mar_cnt));
		lpau_Struct.Add(new PBAny(this.apr_cnt));
		lpau_Struct.Add(new PBAny(this.may_cnt));
		lpau_Struct.Add(new PBAny(this.june_cnt));
		lpau_Struct.Add(new PBAny(this.july_cnt));
		lpau_Struct.Add(new PBAny(this.aug_cnt));
		lpau_Struct.Add(new PBAny(this.sep_cnt));
		lpau_Struct.Add(new PBAny(this.oct_cnt));
		lpau_Struct.Add(new PBAny(this.nov_cnt));
		lpau_Struct.Add(new PBAny(this.dec_cnt));
		lpau_Struct.Add(new PBAny(this.officer_name));
		lpau_Struct.Add(new PBAny(this.service_name));
		lpau_Struct.Add(new PBAny(this.request_name));
		lpau_Struct.Add(new PBAny(this.function_name));
		lpau_Struct.Add(new PBAny(this.total_cnt));
		return lpau_Struct;
	}

	/// <summary>
	/// Every field starts at its library default, so a row built by either native conversion has
	/// all eighteen values set.
	/// </summary>
	public PBLong request_year = PBLong.DefaultValue;
	public PBLong jan_cnt = PBLong.DefaultValue;
	public PBLong feb_cnt = PBLong.DefaultValue;
	public PBLong mar_cnt = PBLong.DefaultValue;
	public PBLong apr_cnt = PBLong.DefaultValue;
	public PBLong may_cnt = PBLong.DefaultValue;
	public PBLong june_cnt = PBLong.DefaultValue;
	public PBLong july_cnt = PBLong.DefaultValue;
	public PBLong aug_cnt = PBLong.DefaultValue;
	public PBLong sep_cnt = PBLong.DefaultValue;
	public PBLong oct_cnt = PBLong.DefaultValue;
	public PBLong nov_cnt = PBLong.DefaultValue;
	public PBLong dec_cnt = PBLong.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;
	public PBLong total_cnt = PBLong.DefaultValue;
}

/// <summary>
/// Byte-packed ANSI row. The thirteen ints occupy offsets 0 to 51, and officer_name starts at 52.
/// On 32-bit the four pointers sit at 52, 56, 60 and 64, with total_cnt at 68 and 72 bytes in all.
/// On 64-bit they sit at 52, 60, 68 and 76, with total_cnt at 84 and 88 bytes in all. Native code
/// must use the same one-byte packing to read these offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__req_vol_mth_year_details_ansi
{
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int request_year;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int jan_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int feb_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int mar_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int apr_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int may_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int june_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int july_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int aug_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int sep_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int oct_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int nov_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int dec_cnt;
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string officer_name;
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string service_name;
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string request_name;
	[MarshalAs(UnmanagedType.LPStr, SizeConst = -1)]
		public string function_name;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int total_cnt;

	/// <summary>
	/// Copies all eighteen fields, relying on the library's conversions from PBLong to int and from
	/// PBString to string.
	/// </summary>
	public static implicit operator c__req_vol_mth_year_details_ansi(c__req_vol_mth_year_details other)
	{
		c__req_vol_mth_year_details_ansi buffOther = new c__req_vol_mth_year_details_ansi();
		buffOther.request_year = other.request_year;
		buffOther.jan_cnt = other.jan_cnt;
		buffOther.feb_cnt = other.feb_cnt;
		buffOther.mar_cnt = other.mar_cnt;
		buffOther.apr_cnt = other.apr_cnt;
		buffOther.may_cnt = other.may_cnt;
		buffOther.june_cnt = other.june_cnt;
		buffOther.july_cnt = other.july_cnt;
		buffOther.aug_cnt = other.aug_cnt;
		buffOther.sep_cnt = other.sep_cnt;
		buffOther.oct_cnt = other.oct_cnt;
		buffOther.nov_cnt = other.nov_cnt;
		buffOther.dec_cnt = other.dec_cnt;
		buffOther.officer_name = other.officer_name;
		buffOther.service_name = other.service_name;
		buffOther.request_name = other.request_name;
		buffOther.function_name = other.function_name;
		buffOther.total_cnt = other.total_cnt;
		return buffOther;
	}

	/// <summary>
	/// Reverse direction: a new row is filled field by field from the struct.
	/// </summary>
	public static implicit operator c__req_vol_mth_year_details(c__req_vol_mth_year_details_ansi other)
	{
		c__req_vol_mth_year_details buffOther = new c__req_vol_mth_year_details();
		buffOther.request_year = other.request_year;
		buffOther.jan_cnt = other.jan_cnt;
		buffOther.feb_cnt = other.feb_cnt;
		buffOther.mar_cnt = other.mar_cnt;
		buffOther.apr_cnt = other.apr_cnt;
		buffOther.may_cnt = other.may_cnt;
		buffOther.june_cnt = other.june_cnt;
		buffOther.july_cnt = other.july_cnt;
		buffOther.aug_cnt = other.aug_cnt;
		buffOther.sep_cnt = other.sep_cnt;
		buffOther.oct_cnt = other.oct_cnt;
		buffOther.nov_cnt = other.nov_cnt;
		buffOther.dec_cnt = other.dec_cnt;
		buffOther.officer_name = other.officer_name;
		buffOther.service_name = other.service_name;
		buffOther.request_name = other.request_name;
		buffOther.function_name = other.function_name;
		buffOther.total_cnt = other.total_cnt;
		return buffOther;
	}
}

/// <summary>
/// UTF-16 row with the same field order and offsets as the ANSI row. Only the encoding of the
/// pointed-to strings differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__req_vol_mth_year_details_unicode
{
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int request_year;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int jan_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int feb_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int mar_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int apr_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int may_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int june_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int july_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int aug_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int sep_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int oct_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int nov_cnt;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int dec_cnt;
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string officer_name;
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string service_name;
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string request_name;
	[MarshalAs(UnmanagedType.LPWStr, SizeConst = -1)]
		public string function_name;
	[MarshalAs(UnmanagedType.I4, SizeConst = -1)]
		public int total_cnt;

	/// <summary>
	/// Same eighteen-field copy as the ANSI conversion, producing wide-string pointers when
	/// marshalled.
	/// </summary>
	public static implicit operator c__req_vol_mth_year_details_unicode(c__req_vol_mth_year_details other)
	{
		c__req_vol_mth_year_details_unicode buffOther = new c__req_vol_mth_year_details_unicode();
		buffOther.request_year = other.request_year;
		buffOther.jan_cnt = other.jan_cnt;
		buffOther.feb_cnt = other.feb_cnt;
		buffOther.mar_cnt = other.mar_cnt;
		buffOther.apr_cnt = other.apr_cnt;
		buffOther.may_cnt = other.may_cnt;
		buffOther.june_cnt = other.june_cnt;
		buffOther.july_cnt = other.july_cnt;
		buffOther.aug_cnt = other.aug_cnt;
		buffOther.sep_cnt = other.sep_cnt;
		buffOther.oct_cnt = other.oct_cnt;
		buffOther.nov_cnt = other.nov_cnt;
		buffOther.dec_cnt = other.dec_cnt;
		buffOther.officer_name = other.officer_name;
		buffOther.service_name = other.service_name;
		buffOther.request_name = other.request_name;
		buffOther.function_name = other.function_name;
		buffOther.total_cnt = other.total_cnt;
		return buffOther;
	}

	/// <summary>
	/// Rebuilds a managed row from the struct, overwriting each default field.
	/// </summary>
	public static implicit operator c__req_vol_mth_year_details(c__req_vol_mth_year_details_unicode other)
	{
		c__req_vol_mth_year_details buffOther = new c__req_vol_mth_year_details();
		buffOther.request_year = other.request_year;
		buffOther.jan_cnt = other.jan_cnt;
		buffOther.feb_cnt = other.feb_cnt;
		buffOther.mar_cnt = other.mar_cnt;
		buffOther.apr_cnt = other.apr_cnt;
		buffOther.may_cnt = other.may_cnt;
		buffOther.june_cnt = other.june_cnt;
		buffOther.july_cnt = other.july_cnt;
		buffOther.aug_cnt = other.aug_cnt;
		buffOther.sep_cnt = other.sep_cnt;
		buffOther.oct_cnt = other.oct_cnt;
		buffOther.nov_cnt = other.nov_cnt;
		buffOther.dec_cnt = other.dec_cnt;
		buffOther.officer_name = other.officer_name;
		buffOther.service_name = other.service_name;
		buffOther.request_name = other.request_name;
		buffOther.function_name = other.function_name;
		buffOther.total_cnt = other.total_cnt;
		return buffOther;
	}
}
