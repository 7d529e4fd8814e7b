/// <summary>
/// Holds one field of a report view: a name and an unbounded array of string values, used as an
/// entry of c__rpt_mview's mview_dets array. The any-array form has two positions, the name at 1
/// and the value array at 2. Clone, the explicit operator and ToUnboundedAnyArray follow that
/// layout, and the flat ansi and unicode structs keep only the name.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("rpt_mview_details", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__rpt_mview_details : Sybase.PowerBuilder.PBStructure
{
	
	public override object Clone()
	{
		c__rpt_mview_details temp = (c__rpt_mview_details)base.Clone();
		temp.field_name = this.field_name;
		// The string array goes through its own Clone rather than having its reference assigned,
		// like the array fields of the other structures here.
		temp.data_value = (Sybase.PowerBuilder.PBUnboundedStringArray)(this.data_value).Clone();
		return temp;
	}
		
	public static explicit operator c__rpt_mview_details (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray pbUnboundedArray = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__rpt_mview_details temp = new c__rpt_mview_details();
			temp.field_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[1];
			// The whole string array is one element at position 2, cast back as a
			// PBUnboundedStringArray.
			temp.data_value = (Sybase.PowerBuilder.PBUnboundedStringArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[2];
			return temp;
		}
		else 
		{
			// Not an array, so the held value must already be this class; by C# cast rules another
			// type throws InvalidCastException.
			return (c__rpt_mview_details)v.Value;
		}
	}
	
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray pbUnboundedArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.field_name));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.data_value));
		return pbUnboundedArray;
	}
	
	public Sybase.PowerBuilder.PBString field_name = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The element type is PBString, named both in the attribute and through the string-array type.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray data_value = new Sybase.PowerBuilder.PBUnboundedStringArray();
	public c__rpt_mview_details ()
	{
	}
}

/// <summary>
/// Only field_name is marshalled, so a round trip through this struct or the unicode one returns an
/// entry with a fresh data_value array.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__rpt_mview_details_ansi
{
	public string field_name;
	public static implicit operator c__rpt_mview_details_ansi(c__rpt_mview_details other)
	{
		c__rpt_mview_details_ansi ret;
		ret.field_name = (string)other.field_name;
		return ret;
	}
	
	public static implicit operator c__rpt_mview_details(c__rpt_mview_details_ansi other)
	{
		c__rpt_mview_details ret = new c__rpt_mview_details();
		ret.field_name = (Sybase.PowerBuilder.PBString)other.field_name;
		return ret;
	}
}

/// <summary>
/// Unicode counterpart with the single field_name, marshalled as a UTF-16 string.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__rpt_mview_details_unicode
{
	public string field_name;
	public static implicit operator c__rpt_mview_details_unicode(c__rpt_mview_details other)
	{
		c__rpt_mview_details_unicode ret;
		ret.field_name = (string)other.field_name;
		return ret;
	}
	
	public static implicit operator c__rpt_mview_details(c__rpt_mview_details_unicode other)
	{
		c__rpt_mview_details ret = new c__rpt_mview_details();
		ret.field_name = (Sybase.PowerBuilder.PBString)other.field_name;
		return ret;
	}
	
}
