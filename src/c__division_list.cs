/*
 * Wraps a list of division details together with ws_status and ws_message as a PowerBuilder
 * structure. Only the status and message have ANSI and Unicode interop counterparts; the
 * division_det array exists only on the structure and in its PBAny array form, where it is element
 * 1, ahead of the status and the message.
 */
using System;

/// <summary>
/// Holds only ws_status and ws_message, so a list converted to this struct and back returns with
/// division_det set to the new array from its field initializer, not to the original entries.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__division_list_ansi
{
    public int ws_status;
    public string ws_message;

    public static implicit operator c__division_list_ansi( c__division_list other )
    {
        c__division_list_ansi __ansi = new c__division_list_ansi();
        __ansi.ws_status = ( int )other.ws_status;
        __ansi.ws_message = ( string )other.ws_message;
        return __ansi;
    }

    public static implicit operator c__division_list( c__division_list_ansi other )
    {
        c__division_list __net = new c__division_list();
        __net.ws_status = ( Sybase.PowerBuilder.PBLong )other.ws_status;
        __net.ws_message = ( Sybase.PowerBuilder.PBString )other.ws_message;
        return __net;
    }

}

/// <summary>
/// Has the same two members as the ANSI struct with Unicode string marshaling, and leaves out
/// division_det in the same way.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack = 1)]
public struct c__division_list_unicode
{
    public int ws_status;
    public string ws_message;

    public static implicit operator c__division_list_unicode( c__division_list other )
    {
        c__division_list_unicode __unicode = new c__division_list_unicode();
        __unicode.ws_status = ( int )other.ws_status;
        __unicode.ws_message = ( string )other.ws_message;
        return __unicode;
    }

    public static implicit operator c__division_list( c__division_list_unicode other )
    {
        c__division_list __net = new c__division_list();
        __net.ws_status = ( Sybase.PowerBuilder.PBLong )other.ws_status;
        __net.ws_message = ( Sybase.PowerBuilder.PBString )other.ws_message;
        return __net;
    }

}

[Sybase.PowerBuilder.PBGroupAttribute("division_list", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__division_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The attribute and the constructor argument both name c__division_details as the element type
	/// of this array.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__division_details))]
	public Sybase.PowerBuilder.PBUnboundedArray division_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__division_details));
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

    public override object Clone()
    {
		c__division_list __pbnet_clone = (c__division_list)base.Clone();
		// The array is replaced by the result of its own Clone call, rather than assigned by
		// reference the way the scalar members are.
		__pbnet_clone.division_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)this.division_det.Clone();
		__pbnet_clone.ws_status = this.ws_status;
		__pbnet_clone.ws_message = this.ws_message;
        return __pbnet_clone;
    }

	/// <summary>
	/// Reads an unbounded array by position, so element 1 becomes division_det, element 2 ws_status
	/// and element 3 ws_message; any other held value is cast directly to this class.
	/// </summary>
	public static explicit operator c__division_list(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray __pbnet_array = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
		c__division_list __pbnet_value = new c__division_list();
		// Element 1 is itself an array, so it is unwrapped from PBAny and narrowed through
		// PBArray; its entries are taken as they are, not converted one by one.
		__pbnet_value.division_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)__pbnet_array[1];
		__pbnet_value.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)__pbnet_array[2];
		__pbnet_value.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)__pbnet_array[3];
			return __pbnet_value;
		}
		else
		{
			return (c__division_list)v.Value;
		}
	}

    /// <returns>A one based ( based on PB rules ) Unbounded Any Array containing the structure members.</returns>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray __pballarr = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		// The array is appended first so that its position, 1, matches the index the explicit
		// operator reads it from.
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.division_det));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		__pballarr.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		return __pballarr;
	}
}
