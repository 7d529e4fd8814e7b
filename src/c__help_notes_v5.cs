/*
 * Holds three parallel sets of help text, help URL and read indicator, labeled serv, req and func,
 * plus a message and a status. It moves all eleven values between the runtime's positional
 * any-array form and two sequential-layout structs used for marshaling. ToUnboundedAnyArray and
 * the explicit PBAny conversion share one positional order, which is not neatly grouped.
 * ws_message and ws_status sit at slots 3 and 4, between serv_help_url and serv_read_ind. Both
 * marshaling structs repeat all eleven fields in that same order.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;


[Sybase.PowerBuilder.PBGroup("help_notes_v5",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__help_notes_v5 : PBStructure
{
	/// <summary>
	/// Starts from the base class clone, then assigns each of the eleven fields from this instance.
	/// </summary>
	public override Object Clone()
	{
		c__help_notes_v5 retval = (c__help_notes_v5)base.Clone();
		retval.serv_help_text = this.serv_help_text;
		retval.serv_help_url = this.serv_help_url;
		retval.ws_message = this.ws_message;
		retval.ws_status = this.ws_status;
		retval.serv_read_ind = this.serv_read_ind;
		retval.req_help_text = this.req_help_text;
		retval.req_help_url = this.req_help_url;
		retval.req_read_ind = this.req_read_ind;
		retval.func_help_text = this.func_help_text;
		retval.func_help_url = this.func_help_url;
		retval.func_read_ind = this.func_read_ind;
		return retval;
	}
	public static explicit operator c__help_notes_v5(PBAny v)
	{
		// Only an unbounded array is unpacked by slot. Slots 1 to 11 map to the fields in
		// declaration order, with ws_status at slot 4 cast to PBLong and every other slot cast to
		// PBString.
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)((PBArray)v);
			c__help_notes_v5 retval = new c__help_notes_v5();
			retval.serv_help_text = (PBString)((PBAny)((PBArray)array)[1]);
			retval.serv_help_url = (PBString)((PBAny)((PBArray)array)[2]);
			retval.ws_message = (PBString)((PBAny)((PBArray)array)[3]);
			retval.ws_status = (PBLong)((PBAny)((PBArray)array)[4]);
			retval.serv_read_ind = (PBString)((PBAny)((PBArray)array)[5]);
			retval.req_help_text = (PBString)((PBAny)((PBArray)array)[6]);
			retval.req_help_url = (PBString)((PBAny)((PBArray)array)[7]);
			retval.req_read_ind = (PBString)((PBAny)((PBArray)array)[8]);
			retval.func_help_text = (PBString)((PBAny)((PBArray)array)[9]);
			retval.func_help_url = (PBString)((PBAny)((PBArray)array)[10]);
			retval.func_read_ind = (PBString)((PBAny)((PBArray)array)[11]);
			return retval;
		}
		// Any other payload is cast to this type directly, and a value of a different type makes
		// the cast throw.
		return (c__help_notes_v5)v.Value;
	}

	/// <summary>
	/// Writes the slots in the order the explicit conversion reads them. For example, serv_read_ind
	/// goes to slot 5 and req_help_text to slot 6, so inserting a field shifts every later slot on
	/// both sides.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		retval.Add(new PBAny(this.serv_help_text));
		retval.Add(new PBAny(this.serv_help_url));
		retval.Add(new PBAny(this.ws_message));
		retval.Add(new PBAny(this.ws_status));
		retval.Add(new PBAny(this.serv_read_ind));
		retval.Add(new PBAny(this.req_help_text));
		retval.Add(new PBAny(this.req_help_url));
		retval.Add(new PBAny(this.req_read_ind));
		retval.Add(new PBAny(this.func_help_text));
		retval.Add(new PBAny(this.func_help_url));
		retval.Add(new PBAny(this.func_read_ind));
		return retval;
	}

	/// <summary>
	/// Slots 1 and 2 hold the serv group's text and URL; the status pair pushes its read indicator
	/// out to slot 5.
	/// </summary>
	public PBString serv_help_text = PBString.DefaultValue;

	public PBString serv_help_url = PBString.DefaultValue;

	/// <summary>
	/// Message and status take slots 3 and 4; ws_status is the only numeric field.
	/// </summary>
	public PBString ws_message = PBString.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString serv_read_ind = PBString.DefaultValue;

	/// <summary>
	/// The req group occupies slots 6 to 8 and the func group slots 9 to 11, each ordered as text,
	/// URL, read indicator.
	/// </summary>
	public PBString req_help_text = PBString.DefaultValue;

	public PBString req_help_url = PBString.DefaultValue;

	public PBString req_read_ind = PBString.DefaultValue;

	public PBString func_help_text = PBString.DefaultValue;

	public PBString func_help_url = PBString.DefaultValue;

	public PBString func_read_ind = PBString.DefaultValue;
	public c__help_notes_v5()
	{
	}
}

/// <summary>
/// Sequential, byte-packed layout with default ANSI string marshaling. Fields follow the class's
/// slot order, so native code sees ws_status as the fourth member, after three strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__help_notes_v5_ansi
{
	public string serv_help_text;
	public string serv_help_url;
	public string ws_message;
	public int ws_status;
	public string serv_read_ind;
	public string req_help_text;
	public string req_help_url;
	public string req_read_ind;
	public string func_help_text;
	public string func_help_url;
	public string func_read_ind;
	/// <summary>
	/// Converts each wrapper to its plain string or int form for marshaling.
	/// </summary>
	public static implicit operator c__help_notes_v5_ansi(c__help_notes_v5 other)
	{
		c__help_notes_v5_ansi external = new c__help_notes_v5_ansi();
		external.serv_help_text = (string)other.serv_help_text;
		external.serv_help_url = (string)other.serv_help_url;
		external.ws_message = (string)other.ws_message;
		external.ws_status = (int)other.ws_status;
		external.serv_read_ind = (string)other.serv_read_ind;
		external.req_help_text = (string)other.req_help_text;
		external.req_help_url = (string)other.req_help_url;
		external.req_read_ind = (string)other.req_read_ind;
		external.func_help_text = (string)other.func_help_text;
		external.func_help_url = (string)other.func_help_url;
		external.func_read_ind = (string)other.func_read_ind;
		return external;
	}
	/// <summary>
	/// Builds a new structure and wraps each plain value back into the runtime types.
	/// </summary>
	public static implicit operator c__help_notes_v5(c__help_notes_v5_ansi other)
	{
		c__help_notes_v5 ext = new c__help_notes_v5();
		ext.serv_help_text = (PBString)other.serv_help_text;
		ext.serv_help_url = (PBString)other.serv_help_url;
		ext.ws_message = (PBString)other.ws_message;
		ext.ws_status = (PBLong)other.ws_status;
		ext.serv_read_ind = (PBString)other.serv_read_ind;
		ext.req_help_text = (PBString)other.req_help_text;
		ext.req_help_url = (PBString)other.req_help_url;
		ext.req_read_ind = (PBString)other.req_read_ind;
		ext.func_help_text = (PBString)other.func_help_text;
		ext.func_help_url = (PBString)other.func_help_url;
		ext.func_read_ind = (PBString)other.func_read_ind;
		return ext;
	}
}

/// <summary>
/// Unicode twin of the ANSI struct, with the same eleven fields in the same order and strings
/// marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__help_notes_v5_unicode
{
	public string serv_help_text;
	public string serv_help_url;
	public string ws_message;
	public int ws_status;
	public string serv_read_ind;
	public string req_help_text;
	public string req_help_url;
	public string req_read_ind;
	public string func_help_text;
	public string func_help_url;
	public string func_read_ind;
	public static implicit operator c__help_notes_v5_unicode(c__help_notes_v5 other)
	{
		c__help_notes_v5_unicode external = new c__help_notes_v5_unicode();
		external.serv_help_text = (string)other.serv_help_text;
		external.serv_help_url = (string)other.serv_help_url;
		external.ws_message = (string)other.ws_message;
		external.ws_status = (int)other.ws_status;
		external.serv_read_ind = (string)other.serv_read_ind;
		external.req_help_text = (string)other.req_help_text;
		external.req_help_url = (string)other.req_help_url;
		external.req_read_ind = (string)other.req_read_ind;
		external.func_help_text = (string)other.func_help_text;
		external.func_help_url = (string)other.func_help_url;
		external.func_read_ind = (string)other.func_read_ind;
		return external;
	}
	/// <summary>
	/// Returns a fresh c__help_notes_v5, so converting back never alters the instance that was
	/// marshaled out.
	/// </summary>
	public static implicit operator c__help_notes_v5(c__help_notes_v5_unicode other)
	{
		c__help_notes_v5 ext = new c__help_notes_v5();
		ext.serv_help_text = (PBString)other.serv_help_text;
		ext.serv_help_url = (PBString)other.serv_help_url;
		ext.ws_message = (PBString)other.ws_message;
		ext.ws_status = (PBLong)other.ws_status;
		ext.serv_read_ind = (PBString)other.serv_read_ind;
		ext.req_help_text = (PBString)other.req_help_text;
		ext.req_help_url = (PBString)other.req_help_url;
		ext.req_read_ind = (PBString)other.req_read_ind;
		ext.func_help_text = (PBString)other.func_help_text;
		ext.func_help_url = (PBString)other.func_help_url;
		ext.func_read_ind = (PBString)other.func_read_ind;
		return ext;
	}
}
