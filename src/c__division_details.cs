/*
 * Holds one division's code and name as a PowerBuilder structure, with ANSI and Unicode packed
 * structs for native interop and implicit operators that copy both strings in each direction. The
 * structure also converts to and from a one-based PBAny array in which element 1 is division_code
 * and element 2 is division_name.
 */
using System;

/// <summary>
/// The fields are sequential, packed with no padding and marshaled as ANSI strings by default;
/// their order must match the Unicode struct and the structure class.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__division_details_ansi
{
    public string division_code;
    public string division_name;

    public static implicit operator c__division_details_ansi( c__division_details other )
    {
        c__division_details_ansi __ansi = new c__division_details_ansi();
        __ansi.division_code = ( string )other.division_code;
        __ansi.division_name = ( string )other.division_name;
        return __ansi;
    }

    /// <summary>
    /// Each call returns a newly created structure holding both strings wrapped as PBString.
    /// </summary>
    public static implicit operator c__division_details( c__division_details_ansi other )
    {
        c__division_details __net = new c__division_details();
        __net.division_code = ( Sybase.PowerBuilder.PBString )other.division_code;
        __net.division_name = ( Sybase.PowerBuilder.PBString )other.division_name;
        return __net;
    }

}

/// <summary>
/// Has the same members as the ANSI struct; only CharSet.Unicode differs, which changes how the two
/// strings are marshaled.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack = 1)]
public struct c__division_details_unicode
{
    public string division_code;
    public string division_name;

    public static implicit operator c__division_details_unicode( c__division_details other )
    {
        c__division_details_unicode __unicode = new c__division_details_unicode();
        __unicode.division_code = ( string )other.division_code;
        __unicode.division_name = ( string )other.division_name;
        return __unicode;
    }

    public static implicit operator c__division_details( c__division_details_unicode other )
    {
        c__division_details __net = new c__division_details();
        __net.division_code = ( Sybase.PowerBuilder.PBString )other.division_code;
        __net.division_name = ( Sybase.PowerBuilder.PBString )other.division_name;
        return __net;
    }

}

[Sybase.PowerBuilder.PBGroupAttribute("division_details", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__division_details : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString division_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString division_name = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// Copies both members onto the object that base.Clone returns.
    /// </summary>
    public override object Clone()
    {
		c__division_details __pbnet_clone = (c__division_details)base.Clone();
		__pbnet_clone.division_code = this.division_code;
		__pbnet_clone.division_name = this.division_name;
        return __pbnet_clone;
    }

	public static explicit operator c__division_details(Sybase.PowerBuilder.PBAny v)
	{
		// An unbounded array is read by position, with index 1 giving the code and index 2 the
		// name, as the inverse of ToUnboundedAnyArray; any other held value is cast directly to
		// this class.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray __pbnet_array = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
		c__division_details __pbnet_value = new c__division_details();
		__pbnet_value.division_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[1];
		__pbnet_value.division_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[2];
			return __pbnet_value;
		}
		else
		{
			return (c__division_details)v.Value;
		}
	}

    /// <returns>A one based ( based on PB rules ) Unbounded Any Array containing the structure members.</returns>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Appends the code and then the name, so the order here must stay the same as the indices
		// the explicit operator reads.
		Sybase.PowerBuilder.PBUnboundedAnyArray __pballarr = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.division_code));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.division_name));
		return __pballarr;
	}
}
