/*
 * Holds one business-category record of five text fields and moves it between three forms: a
 * PowerBuilder structure, a positional any-array reached through PBAny, and two flat sequential
 * structs that pass it to native code with ANSI or UTF-16 strings. ToUnboundedAnyArray and the
 * explicit PBAny cast use the same field order, so a record flattened by one is rebuilt by the
 * other. The implicit operator pairs copy field by field between the class and each flat struct.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

#pragma warning disable 109
/// <summary>
/// The attribute records this class as a structure group named bus_category_det.
/// </summary>
[PBGroup("bus_category_det", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__bus_category_det : PBStructure
{
	public PBString bus_cat_code = PBString.DefaultValue;
	public PBString bus_cat_level1 = PBString.DefaultValue;
	public PBString bus_cat_level2 = PBString.DefaultValue;
	public PBString bus_cat_level3 = PBString.DefaultValue;
	public PBString active_ind = PBString.DefaultValue;
	
	/// <summary>
	/// Starts from base.Clone() and then assigns each of the five fields again, so the returned
	/// object carries this record's current values; a field added to the class must be added here
	/// too, or the clone keeps whatever base.Clone gave it.
	/// </summary>
	public override object Clone()
	{
		c__bus_category_det other = (c__bus_category_det)base.Clone();
		other.bus_cat_code = this.bus_cat_code;
		other.bus_cat_level1 = this.bus_cat_level1;
		other.bus_cat_level2 = this.bus_cat_level2;
		other.bus_cat_level3 = this.bus_cat_level3;
		other.active_ind = this.active_ind;
		return other;
	}
	
	public static explicit operator c__bus_category_det(PBAny v)
	{
		// A positional array is read by 1-based slot, with slot 1 as bus_cat_code through slot 5
		// as active_ind. This is the same order ToUnboundedAnyArray adds them, so swapping two
		// lines in either method puts values into the wrong fields on a round trip.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__bus_category_det str = new c__bus_category_det();
			str.bus_cat_code = (PBString) a[1];
			str.bus_cat_level1 = (PBString) a[2];
			str.bus_cat_level2 = (PBString) a[3];
			str.bus_cat_level3 = (PBString) a[4];
			str.active_ind = (PBString) a[5];
			return str;
		}
		else
		{
			// Any other payload is cast straight to the structure type; a value of another type
			// throws InvalidCastException, and a null payload comes back as null.
			return (c__bus_category_det)v.Value;
		}
	}
	
	/// <summary>
	/// Appends the fields in declaration order, so the first Add lands in the slot the PBAny cast
	/// reads as slot 1.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.bus_cat_code));
		a.Add(new PBAny(this.bus_cat_level1));
		a.Add(new PBAny(this.bus_cat_level2));
		a.Add(new PBAny(this.bus_cat_level3));
		a.Add(new PBAny(this.active_ind));
		return a;
	}
}


/// <summary>
/// With no CharSet given, the strings marshal as ANSI pointers. Pack=1 leaves no padding, so five
/// pointer fields make the native struct 40 bytes in a 64-bit process and 20 in a 32-bit one, and
/// field order fixes each offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__bus_category_det_ansi
{
	public string bus_cat_code;
	public string bus_cat_level1;
	public string bus_cat_level2;
	public string bus_cat_level3;
	public string active_ind;
	
	/// <summary>
	/// Copies all five fields in each direction; the reverse operator builds a new class instance
	/// on every call.
	/// </summary>
	public static implicit operator c__bus_category_det_ansi(c__bus_category_det other)
	{
		c__bus_category_det_ansi ret = new c__bus_category_det_ansi();
		ret.bus_cat_code = (string)other.bus_cat_code;
		ret.bus_cat_level1 = (string)other.bus_cat_level1;
		ret.bus_cat_level2 = (string)other.bus_cat_level2;
		ret.bus_cat_level3 = (string)other.bus_cat_level3;
		ret.active_ind = (string)other.active_ind;
		return ret;
	}
	
	public static implicit operator c__bus_category_det(c__bus_category_det_ansi other)
	{
		c__bus_category_det ret = new c__bus_category_det();
		ret.bus_cat_code = (PBString)other.bus_cat_code;
		ret.bus_cat_level1 = (PBString)other.bus_cat_level1;
		ret.bus_cat_level2 = (PBString)other.bus_cat_level2;
		ret.bus_cat_level3 = (PBString)other.bus_cat_level3;
		ret.active_ind = (PBString)other.active_ind;
		return ret;
	}
}


/// <summary>
/// Same five fields and layout as the ANSI struct, but CharSet.Unicode marshals the strings as
/// UTF-16, so this is the one to use when the native side expects wide characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__bus_category_det_unicode
{
	public string bus_cat_code;
	public string bus_cat_level1;
	public string bus_cat_level2;
	public string bus_cat_level3;
	public string active_ind;
	
	public static implicit operator c__bus_category_det_unicode(c__bus_category_det other)
	{
		c__bus_category_det_unicode ret = new c__bus_category_det_unicode();
		ret.bus_cat_code = (string)other.bus_cat_code;
		ret.bus_cat_level1 = (string)other.bus_cat_level1;
		ret.bus_cat_level2 = (string)other.bus_cat_level2;
		ret.bus_cat_level3 = (string)other.bus_cat_level3;
		ret.active_ind = (string)other.active_ind;
		return ret;
	}
	
	public static implicit operator c__bus_category_det(c__bus_category_det_unicode other)
	{
		c__bus_category_det ret = new c__bus_category_det();
		ret.bus_cat_code = (PBString)other.bus_cat_code;
		ret.bus_cat_level1 = (PBString)other.bus_cat_level1;
		ret.bus_cat_level2 = (PBString)other.bus_cat_level2;
		ret.bus_cat_level3 = (PBString)other.bus_cat_level3;
		ret.active_ind = (PBString)other.active_ind;
		return ret;
	}
}

#pragma warning restore 109
