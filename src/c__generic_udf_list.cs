/*
 * Holds a status, a message, a request id and an array of c__udf_details entries. It converts them
 * between the runtime's positional any-array form and two sequential-layout structs used for
 * marshaling. ToUnboundedAnyArray and the explicit PBAny conversion use the same four positions,
 * so field order in both must stay matched. The ANSI and Unicode structs carry only the three
 * scalar fields.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;


[Sybase.PowerBuilder.PBGroup("generic_udf_list",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__generic_udf_list : PBStructure
{
	/// <summary>
	/// The three scalar fields are assigned directly, while udf_dets goes through its own Clone
	/// rather than being assigned by reference.
	/// </summary>
	public override Object Clone()
	{
		c__generic_udf_list retval = (c__generic_udf_list)base.Clone();
		retval.ws_status = this.ws_status;
		retval.ws_message = this.ws_message;
		retval.request_id = this.request_id;
		retval.udf_dets = (PBUnboundedArray)(this.udf_dets).Clone();
		return retval;
	}
	public static explicit operator c__generic_udf_list(PBAny v)
	{
		// An any holding an unbounded array is unpacked by 1-based position (1 ws_status, 2
		// ws_message, 3 request_id, 4 udf_dets); any other value is cast straight to this type.
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)((PBArray)v);
			c__generic_udf_list retval = new c__generic_udf_list();
			retval.ws_status = (PBLong)((PBAny)((PBArray)array)[1]);
			retval.ws_message = (PBString)((PBAny)((PBArray)array)[2]);
			retval.request_id = (PBLong)((PBAny)((PBArray)array)[3]);
			retval.udf_dets = (PBUnboundedArray)((PBArray)((PBAny)((PBArray)array)[4]));
			return retval;
		}
		return (c__generic_udf_list)v.Value;
	}

	/// <summary>
	/// Packs the fields in the same 1 to 4 order that the PBAny conversion reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		retval.Add(new PBAny(this.ws_status));
		retval.Add(new PBAny(this.ws_message));
		retval.Add(new PBAny(this.request_id));
		retval.Add(new PBAny(this.udf_dets));
		return retval;
	}

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong request_id = PBLong.DefaultValue;

	[PBArray(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));
	public c__generic_udf_list()
	{
	}
}

/// <summary>
/// Default ANSI string marshaling with byte-packed fields in declaration order; udf_dets has no
/// counterpart, so converting back produces a structure with a fresh detail array.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__generic_udf_list_ansi
{
	public int ws_status;
	public string ws_message;
	public int request_id;
	public static implicit operator c__generic_udf_list_ansi(c__generic_udf_list other)
	{
		c__generic_udf_list_ansi external = new c__generic_udf_list_ansi();
		external.ws_status = (int)other.ws_status;
		external.ws_message = (string)other.ws_message;
		external.request_id = (int)other.request_id;
		return external;
	}
	public static implicit operator c__generic_udf_list(c__generic_udf_list_ansi other)
	{
		c__generic_udf_list ext = new c__generic_udf_list();
		ext.ws_status = (PBLong)other.ws_status;
		ext.ws_message = (PBString)other.ws_message;
		ext.request_id = (PBLong)other.request_id;
		return ext;
	}
}

/// <summary>
/// Same three fields as the ANSI struct, but strings marshal as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__generic_udf_list_unicode
{
	public int ws_status;
	public string ws_message;
	public int request_id;
	public static implicit operator c__generic_udf_list_unicode(c__generic_udf_list other)
	{
		c__generic_udf_list_unicode external = new c__generic_udf_list_unicode();
		external.ws_status = (int)other.ws_status;
		external.ws_message = (string)other.ws_message;
		external.request_id = (int)other.request_id;
		return external;
	}
	public static implicit operator c__generic_udf_list(c__generic_udf_list_unicode other)
	{
		c__generic_udf_list ext = new c__generic_udf_list();
		ext.ws_status = (PBLong)other.ws_status;
		ext.ws_message = (PBString)other.ws_message;
		ext.request_id = (PBLong)other.request_id;
		return ext;
	}
}
