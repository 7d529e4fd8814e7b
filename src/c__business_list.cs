/*
 * Wraps a reply holding a numeric status, a message and a growable array of c__bus_list_dets
 * entries. It converts that reply between a PowerBuilder structure, a positional any-array and two
 * flat ANSI or UTF-16 structs, which carry only ws_status and ws_message.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

#pragma warning disable 109
[PBGroup("business_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__business_list : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// business_det starts as a new empty array typed for c__bus_list_dets elements, so a fresh
	/// instance never holds a null array here.
	/// </summary>
	[PBArray(typeof(c__bus_list_dets))]
	public PBUnboundedArray business_det = new PBUnboundedArray(typeof(c__bus_list_dets));
	
	public override object Clone()
	{
		c__business_list other = (c__business_list)base.Clone();
		other.ws_status = this.ws_status;
		other.ws_message = this.ws_message;
		// The entries array is replaced by its own Clone rather than shared by reference, while
		// the scalar fields are reassigned.
		other.business_det = (PBUnboundedArray)this.business_det.Clone();
		return other;
	}
	
	public static explicit operator c__business_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Slots 1 to 3 map to status, message and the entries array, the order
			// ToUnboundedAnyArray uses. Any payload that is not an array is cast directly and
			// throws InvalidCastException if it is of another type.
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__business_list str = new c__business_list();
			str.ws_status = (PBLong) a[1];
			str.ws_message = (PBString) a[2];
			str.business_det = (PBUnboundedArray) a[3];
			return str;
		}
		else
		{
			return (c__business_list)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.business_det));
		return a;
	}
}


/// <summary>
/// Only the int status at bytes 0 to 3 and the message pointer from byte 4 are marshalled, so
/// turning the struct back into the class gives an empty business_det.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__business_list_ansi
{
	public int ws_status;
	public string ws_message;
	
	public static implicit operator c__business_list_ansi(c__business_list other)
	{
		c__business_list_ansi ret = new c__business_list_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}
	
	public static implicit operator c__business_list(c__business_list_ansi other)
	{
		c__business_list ret = new c__business_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}


/// <summary>
/// Identical to the ANSI struct except that CharSet.Unicode sends the message as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__business_list_unicode
{
	public int ws_status;
	public string ws_message;
	
	public static implicit operator c__business_list_unicode(c__business_list other)
	{
		c__business_list_unicode ret = new c__business_list_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}
	
	public static implicit operator c__business_list(c__business_list_unicode other)
	{
		c__business_list ret = new c__business_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

#pragma warning restore 109
