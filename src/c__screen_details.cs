/*
 * Describes a screen by name and code. The class holds PowerBuilder strings, and ANSI and Unicode
 * structs with implicit conversions give it flat layouts for marshalling. The class also converts
 * to and from a two-entry positional any-array, with name first and code second.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Pack = 1 sequential layout with ANSI strings; both fields are strings, marshalled in declaration
/// order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet= System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__screen_details_ansi
{
	public string screen_name;
	
	public string screen_code;
	
	
	public static implicit operator c__screen_details_ansi(c__screen_details other)
	{
		c__screen_details_ansi ret = new c__screen_details_ansi();
		ret.screen_name = (string)other.screen_name;
		ret.screen_code = (string)other.screen_code;
		return ret;
	}
	
	public static implicit operator c__screen_details(c__screen_details_ansi other)
	{
		c__screen_details ret = new c__screen_details();
		ret.screen_name = (PBString)other.screen_name;
		ret.screen_code = (PBString)other.screen_code;
		return ret;
	}
}

/// <summary>
/// Unicode twin of the ANSI struct; only the string encoding used in marshalling differs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet= System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__screen_details_unicode
{
	public string screen_name;
	
	public string screen_code;
	
	
	public static implicit operator c__screen_details_unicode(c__screen_details other)
	{
		c__screen_details_unicode ret = new c__screen_details_unicode();
		ret.screen_name = (string)other.screen_name;
		ret.screen_code = (string)other.screen_code;
		return ret;
	}
	
	public static implicit operator c__screen_details(c__screen_details_unicode other)
	{
		c__screen_details ret = new c__screen_details();
		ret.screen_name = (PBString)other.screen_name;
		ret.screen_code = (PBString)other.screen_code;
		return ret;
	}
}

/// <summary>
/// PBGroup binds this class to the PowerBuilder structure named screen_details.
/// </summary>
[PBGroup("screen_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__screen_details : PBStructure
{
	public PBString screen_name = PBString.DefaultValue;
	
	public PBString screen_code = PBString.DefaultValue;
	
	
	public override object Clone()
	{
		var ret = (c__screen_details)base.Clone();
		ret.screen_name = screen_name;
		ret.screen_code = screen_code;
		return ret;
	}
	/// <summary>
	/// A flattened array supplies screen_name at position 1 and screen_code at 2, matching the
	/// order ToUnboundedAnyArray adds them; any other value is cast straight to this class.
	/// </summary>
	public static explicit operator c__screen_details(PBAny v)
	{
		if(v.Value is PBUnboundedArray)
		{
			var arr = (PBUnboundedArray)(PBArray)v;
			var x = new c__screen_details();
			x.screen_name = (PBString)(PBAny)arr[1];
			x.screen_code = (PBString)(PBAny)arr[2];
			
			return x;
		}
		else
			return (c__screen_details)v.Value;
	}

	/// <summary>
	/// The order here must match the indexes read by the explicit PBAny operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(screen_name));
		ret.Add(new PBAny(screen_code));
		return ret;
	}
}
