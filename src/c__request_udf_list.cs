/*
 * Holds a request_id together with an unbounded array of c__udf_details and a status number and
 * message, as a PowerBuilder structure. It converts to and from PBAny through a flattened array.
 * ToUnboundedAnyArray fixes the member order, and the PBAny conversion reads positions 1 to 4 in
 * that same order. The ANSI and Unicode structs marshal only the three scalar members.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("request_udf_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_udf_list : PBStructure
{
	public override object Clone()
	{
		c__request_udf_list ret = (c__request_udf_list)base.Clone();
		// Status, message and request_id are assigned directly, while udf_dets is cloned so the
		// copy holds its own array object.
		ret.ws_status = ws_status;
		ret.ws_message = ws_message;
		ret.request_id = request_id;
		ret.udf_dets = (PBUnboundedArray)(udf_dets).Clone();
		return ret;
	}

	public static explicit operator c__request_udf_list(PBAny v)
	{
		// Flattened layout: position 1 is ws_status, 2 ws_message, 3 request_id and 4 udf_dets,
		// matching the Add order in ToUnboundedAnyArray. Any value that is not an unbounded array
		// is cast straight to this class.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__request_udf_list ret = new c__request_udf_list();
			ret.ws_status = (PBLong)(PBAny)((PBArray)arr)[1];
			ret.ws_message = (PBString)(PBAny)((PBArray)arr)[2];
			ret.request_id = (PBLong)(PBAny)((PBArray)arr)[3];
			ret.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)arr)[4];
			return ret;
		} else
		{
			return (c__request_udf_list)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// Reordering these Add calls changes the positions the PBAny conversion expects.
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(request_id));
		arr.Add(new PBAny(udf_dets));
		return arr;
	}

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong request_id = PBLong.DefaultValue;
	[PBArray(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_udf_list_ansi
{
	public Int32 ws_status;
	public string ws_message;
	public Int32 request_id;

	/// <summary>
	/// Copies the three scalar members into the ANSI struct; udf_dets has no counterpart there.
	/// </summary>
	public static implicit operator c__request_udf_list_ansi(c__request_udf_list other)
	{
		c__request_udf_list_ansi ret = new c__request_udf_list_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.request_id = (int)other.request_id;
		return ret;
	}

	/// <summary>
	/// The returned structure gets the new udf_dets array from the field initializer, so UDF
	/// details are not carried through this struct.
	/// </summary>
	public static implicit operator c__request_udf_list(c__request_udf_list_ansi other)
	{
		c__request_udf_list ret = new c__request_udf_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.request_id = (PBLong)other.request_id;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_udf_list_unicode
{
	public Int32 ws_status;
	public string ws_message;
	public Int32 request_id;

	public static implicit operator c__request_udf_list_unicode(c__request_udf_list other)
	{
		c__request_udf_list_unicode ret = new c__request_udf_list_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.request_id = (int)other.request_id;
		return ret;
	}

	/// <summary>
	/// Same as the ANSI reverse conversion: only status, message and request_id come back, and
	/// udf_dets starts as a fresh array.
	/// </summary>
	public static implicit operator c__request_udf_list(c__request_udf_list_unicode other)
	{
		c__request_udf_list ret = new c__request_udf_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.request_id = (PBLong)other.request_id;
		return ret;
	}
}

