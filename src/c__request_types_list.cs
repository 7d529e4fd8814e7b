/*
 * Holds an unbounded array of c__request_types_details together with a status number and a
 * message, as a PowerBuilder structure. It converts to and from PBAny. ToUnboundedAnyArray writes
 * the three members in a fixed order, and the PBAny conversion reads them back by 1-based position
 * in that same order. The ANSI and Unicode structs carry only the status and message.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("request_types_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_types_list : PBStructure
{
	public override object Clone()
	{
		// base.Clone copies the object, and the details array is then cloned again so the copy
		// gets its own array object. Status and message are assigned directly.
		c__request_types_list ret = (c__request_types_list)base.Clone();
		ret.request_types_det = (PBUnboundedArray)(request_types_det).Clone();
		ret.ws_status = ws_status;
		ret.ws_message = ws_message;
		return ret;
	}

	public static explicit operator c__request_types_list(PBAny v)
	{
		// A PBUnboundedArray is read as the flattened form of this structure: position 1 holds the
		// details array, 2 the status and 3 the message. That is the order ToUnboundedAnyArray
		// produces. Any other value is cast straight to this class.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__request_types_list ret = new c__request_types_list();
			ret.request_types_det = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)arr)[1];
			ret.ws_status = (PBLong)(PBAny)((PBArray)arr)[2];
			ret.ws_message = (PBString)(PBAny)((PBArray)arr)[3];
			return ret;
		} else
		{
			return (c__request_types_list)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// The order of these Add calls fixes the positions read back by the PBAny conversion, so
		// change both together.
		arr.Add(new PBAny(request_types_det));
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		return arr;
	}

	[PBArray(typeof(c__request_types_details))]
	public PBUnboundedArray request_types_det = new PBUnboundedArray(typeof(c__request_types_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_types_list_ansi
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__request_types_list_ansi(c__request_types_list other)
	{
		c__request_types_list_ansi ret = new c__request_types_list_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	/// <summary>
	/// Only status and message are copied back. request_types_det keeps the new array from its
	/// field initializer, so the details list does not survive a round trip through this struct.
	/// </summary>
	public static implicit operator c__request_types_list(c__request_types_list_ansi other)
	{
		c__request_types_list ret = new c__request_types_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_types_list_unicode
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__request_types_list_unicode(c__request_types_list other)
	{
		c__request_types_list_unicode ret = new c__request_types_list_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	public static implicit operator c__request_types_list(c__request_types_list_unicode other)
	{
		c__request_types_list ret = new c__request_types_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

