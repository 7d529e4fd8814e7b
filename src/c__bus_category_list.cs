/*
 * Wraps a reply made of a numeric status, a message and a growable array of bus_category_det
 * records. It converts that reply between a PowerBuilder structure, a positional any-array and two
 * flat ANSI or UTF-16 structs for native calls. The flat structs hold only the status and message,
 * so the category array travels only through the class, its clone and its any-array form.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

#pragma warning disable 109
[PBGroup("bus_category_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__bus_category_list : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Each element is typed as c__bus_category_det, and the field starts as a new empty array, so
	/// it is not null on a fresh instance.
	/// </summary>
	[PBArray(typeof(c__bus_category_det))]
	public PBUnboundedArray bus_categories = new PBUnboundedArray(typeof(c__bus_category_det));
	
	public override object Clone()
	{
		c__bus_category_list other = (c__bus_category_list)base.Clone();
		other.ws_status = this.ws_status;
		other.ws_message = this.ws_message;
		// The array is replaced by the result of its own Clone rather than by the same reference,
		// unlike the two scalar fields.
		other.bus_categories = (PBUnboundedArray)this.bus_categories.Clone();
		return other;
	}
	
	public static explicit operator c__bus_category_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Slot 3 must hold the category array itself, and slots 1 and 2 hold status and
			// message, matching the Add order in ToUnboundedAnyArray.
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__bus_category_list str = new c__bus_category_list();
			str.ws_status = (PBLong) a[1];
			str.ws_message = (PBString) a[2];
			str.bus_categories = (PBUnboundedArray) a[3];
			return str;
		}
		else
		{
			return (c__bus_category_list)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.bus_categories));
		return a;
	}
}


/// <summary>
/// Only ws_status and ws_message are laid out: the int takes bytes 0 to 3 and the string pointer
/// starts at byte 4 because of Pack=1. Converting back to the class therefore gives a new empty
/// bus_categories, not the categories of the instance first converted.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__bus_category_list_ansi
{
	public int ws_status;
	public string ws_message;
	
	public static implicit operator c__bus_category_list_ansi(c__bus_category_list other)
	{
		c__bus_category_list_ansi ret = new c__bus_category_list_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}
	
	public static implicit operator c__bus_category_list(c__bus_category_list_ansi other)
	{
		c__bus_category_list ret = new c__bus_category_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}


/// <summary>
/// Identical to the ANSI struct except that CharSet.Unicode marshals ws_message as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__bus_category_list_unicode
{
	public int ws_status;
	public string ws_message;
	
	public static implicit operator c__bus_category_list_unicode(c__bus_category_list other)
	{
		c__bus_category_list_unicode ret = new c__bus_category_list_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}
	
	public static implicit operator c__bus_category_list(c__bus_category_list_unicode other)
	{
		c__bus_category_list ret = new c__bus_category_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

#pragma warning restore 109
