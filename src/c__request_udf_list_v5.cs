/*
 * Holds a request_id together with an unbounded array of c__udf_details_v5 and a status number and
 * message, as a PowerBuilder structure. It has the same shape as c__request_udf_list except for
 * the element type of udf_dets. ToUnboundedAnyArray fixes the member order, and the PBAny
 * conversion reads positions 1 to 4 in that order. The ANSI and Unicode structs marshal only the
 * three scalar members.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("request_udf_list_v5", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_udf_list_v5 : PBStructure
{
	public override object Clone()
	{
		// Scalars are assigned directly and udf_dets is cloned, giving the copy its own array of
		// c__udf_details_v5 elements.
		c__request_udf_list_v5 ret = (c__request_udf_list_v5)base.Clone();
		ret.ws_status = ws_status;
		ret.ws_message = ws_message;
		ret.request_id = request_id;
		ret.udf_dets = (PBUnboundedArray)(udf_dets).Clone();
		return ret;
	}

	public static explicit operator c__request_udf_list_v5(PBAny v)
	{
		// Position 1 is ws_status, 2 ws_message, 3 request_id and 4 udf_dets, as written by
		// ToUnboundedAnyArray. Any other value is cast straight to this class.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__request_udf_list_v5 ret = new c__request_udf_list_v5();
			ret.ws_status = (PBLong)(PBAny)((PBArray)arr)[1];
			ret.ws_message = (PBString)(PBAny)((PBArray)arr)[2];
			ret.request_id = (PBLong)(PBAny)((PBArray)arr)[3];
			ret.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)arr)[4];
			return ret;
		} else
		{
			return (c__request_udf_list_v5)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// This Add order defines the positions read by the PBAny conversion, so both must change
		// together.
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(request_id));
		arr.Add(new PBAny(udf_dets));
		return arr;
	}

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong request_id = PBLong.DefaultValue;
	/// <summary>
	/// The PBArray attribute and the constructor argument both name c__udf_details_v5; keep them
	/// the same if the element type changes.
	/// </summary>
	[PBArray(typeof(c__udf_details_v5))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details_v5));
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_udf_list_v5_ansi
{
	public Int32 ws_status;
	public string ws_message;
	public Int32 request_id;

	public static implicit operator c__request_udf_list_v5_ansi(c__request_udf_list_v5 other)
	{
		c__request_udf_list_v5_ansi ret = new c__request_udf_list_v5_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.request_id = (int)other.request_id;
		return ret;
	}

	/// <summary>
	/// Only the three scalars are restored. udf_dets is the new array from the field initializer,
	/// so UDF details are lost through this struct.
	/// </summary>
	public static implicit operator c__request_udf_list_v5(c__request_udf_list_v5_ansi other)
	{
		c__request_udf_list_v5 ret = new c__request_udf_list_v5();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.request_id = (PBLong)other.request_id;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_udf_list_v5_unicode
{
	public Int32 ws_status;
	public string ws_message;
	public Int32 request_id;

	public static implicit operator c__request_udf_list_v5_unicode(c__request_udf_list_v5 other)
	{
		c__request_udf_list_v5_unicode ret = new c__request_udf_list_v5_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.request_id = (int)other.request_id;
		return ret;
	}

	/// <summary>
	/// Mirrors the ANSI reverse conversion; udf_dets again starts as a fresh array.
	/// </summary>
	public static implicit operator c__request_udf_list_v5(c__request_udf_list_v5_unicode other)
	{
		c__request_udf_list_v5 ret = new c__request_udf_list_v5();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.request_id = (PBLong)other.request_id;
		return ret;
	}
}

