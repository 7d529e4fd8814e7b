/// <summary>
/// Holds a centre's code and name as a PowerBuilder structure. It converts to and from the
/// positional any-array form and to ANSI and Unicode flat structs that carry both fields. The
/// any-array form puts centre_code at position 1 and centre_name at position 2, so
/// ToUnboundedAnyArray and the explicit operator must keep that order in step.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("centre_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__centre_details : Sybase.PowerBuilder.PBStructure
{	
	public Sybase.PowerBuilder.PBString centre_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString centre_name = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__centre_details() 
	{
	}
	
	/// <summary>
	/// Both fields are copied by plain assignment; there is no nested array that needs its own
	/// Clone.
	/// </summary>
	public override object Clone()
	{
		c__centre_details clone = (c__centre_details) base.Clone() ;
		
		clone.centre_code = this.centre_code ;
		clone.centre_name = this.centre_name ;
		return clone;
	}
	/// <summary>
	/// Unpacks a positional any-array with 1-based indexes, so arr[1] is centre_code. Otherwise it
	/// treats the boxed value as a c__centre_details, returning null when Value is null.
	/// </summary>
	public static explicit operator c__centre_details(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) 
		{
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray) v;
			c__centre_details converted = new c__centre_details();
            converted.centre_code = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[1];
            converted.centre_name = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[2];
            return converted ;
		} 
		else 
		{
			return (c__centre_details) v.Value;
		}
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray arr = new Sybase.PowerBuilder.PBUnboundedAnyArray() ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.centre_code)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.centre_name)) ;
		return arr;
	}
}
/// <summary>
/// With no CharSet given, the layout attribute defaults to ANSI, so both strings are marshalled
/// using the ANSI code page. The Unicode twin below differs only in that respect.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__centre_details_ansi
{	
	public string centre_code ;
	public string centre_name ;
	
	public static implicit operator c__centre_details_ansi(c__centre_details other)
	{
        return new c__centre_details_ansi {
            centre_code = (string) other.centre_code
			,centre_name = (string) other.centre_name
        };
     }

	public static implicit operator c__centre_details (c__centre_details_ansi other)
	{
		c__centre_details converted = new c__centre_details() ;
		converted.centre_code = (Sybase.PowerBuilder.PBString) other.centre_code ;
		converted.centre_name = (Sybase.PowerBuilder.PBString) other.centre_name ;
		return converted ;
	}
}
/// <summary>
/// Same two fields in the same order, marshalled as UTF-16 strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__centre_details_unicode
{	
	public string centre_code ;
	public string centre_name ;
	
	public static implicit operator c__centre_details_unicode(c__centre_details other)
	{
        return new c__centre_details_unicode {
            centre_code = (string) other.centre_code
			,centre_name = (string) other.centre_name
        };
     }

	public static implicit operator c__centre_details (c__centre_details_unicode other)
	{
		c__centre_details converted = new c__centre_details() ;
		converted.centre_code = (Sybase.PowerBuilder.PBString) other.centre_code ;
		converted.centre_name = (Sybase.PowerBuilder.PBString) other.centre_name ;
		return converted ;
	}
}
