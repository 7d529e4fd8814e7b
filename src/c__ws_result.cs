/*
 * Carries the outcome of a web-service call (status, message and three further values) as a
 * PowerBuilder structure. The same five fields keep one order across cloning, conversion to and
 * from a positional any-array, and two flat interop structs, so adding or moving a field means
 * changing every one of those places together.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_result", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__ws_result : PBStructure
{

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString dorsarix_ticket = PBString.DefaultValue;
	public PBLong name_id = PBLong.DefaultValue;
	public PBString ws_edms_system = PBString.DefaultValue;

	/// <summary>
	/// Clone this <see cref="c__ws_result"/> .
	/// </summary>
	/// <returns>
	/// The cloned <see cref="c__ws_result"/>
	/// </returns>
	public override Object Clone()
	{
		// The base clone is taken first, then each field is copied over by hand, so a new field
		// left out of this list would keep its default in the clone.
		c__ws_result clone = (c__ws_result) base.Clone();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		clone.dorsarix_ticket = this.dorsarix_ticket;
		clone.name_id = this.name_id;
		clone.ws_edms_system = this.ws_edms_system;
		return clone;
	}

	public static explicit operator c__ws_result(PBAny v)
	{
		// An unbounded array is read by position, 1-based, in the same order that
		// ToUnboundedAnyArray writes: for example, element 2 becomes ws_message.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__ws_result obj = new c__ws_result();
			obj.ws_status = (PBLong)(PBAny)arr[1];
			obj.ws_message = (PBString)(PBAny)arr[2];
			obj.dorsarix_ticket = (PBString)(PBAny)arr[3];
			obj.name_id = (PBLong)(PBAny)arr[4];
			obj.ws_edms_system = (PBString)(PBAny)arr[5];
			return obj;
		}
		else
		{
			// Any other payload is cast directly, so it must already hold a c__ws_result or null.
			return (c__ws_result)v.Value;
		}
	}

	/// <summary>
	/// Values are appended in declaration order, giving positions 1 to 5 that the explicit
	/// conversion above reads back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny( ws_status));
		arr.Add(new PBAny( ws_message));
		arr.Add(new PBAny( dorsarix_ticket));
		arr.Add(new PBAny( name_id));
		arr.Add(new PBAny( ws_edms_system));
		return arr;
	}
}

/// <summary>
/// Pack=1 lays the fields out with no padding, and CharSet.Ansi marshals the strings as single-byte
/// ANSI; the Unicode twin below differs only in that setting.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Ansi)]
public struct c__ws_result_ansi
{
	public int ws_status;
	public string ws_message;
	public string dorsarix_ticket;
	public int name_id;
	public string ws_edms_system;

	public static implicit operator c__ws_result_ansi(c__ws_result other)
	{
		// Each PBLong is narrowed to int, and each PBString is turned into a plain string.
		return new c__ws_result_ansi{ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, dorsarix_ticket = (string)other.dorsarix_ticket, name_id = (int)other.name_id, ws_edms_system = (string)other.ws_edms_system};
	}

	public static implicit operator c__ws_result(c__ws_result_ansi other)
	{
		c__ws_result local = new c__ws_result();
		local.ws_status = (PBLong)other.ws_status;
		local.ws_message = (PBString)other.ws_message;
		local.dorsarix_ticket = (PBString)other.dorsarix_ticket;
		local.name_id = (PBLong)other.name_id;
		local.ws_edms_system = (PBString)other.ws_edms_system;
		return local;
	}
}

[StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Unicode)]
public struct c__ws_result_unicode
{
	public int ws_status;
	public string ws_message;
	public string dorsarix_ticket;
	public int name_id;
	public string ws_edms_system;

	public static implicit operator c__ws_result_unicode(c__ws_result other)
	{
		return new c__ws_result_unicode{ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, dorsarix_ticket = (string)other.dorsarix_ticket, name_id = (int)other.name_id, ws_edms_system = (string)other.ws_edms_system};
	}

	public static implicit operator c__ws_result(c__ws_result_unicode other)
	{
		c__ws_result local = new c__ws_result();
		local.ws_status = (PBLong)other.ws_status;
		local.ws_message = (PBString)other.ws_message;
		local.dorsarix_ticket = (PBString)other.dorsarix_ticket;
		local.name_id = (PBLong)other.name_id;
		local.ws_edms_system = (PBString)other.ws_edms_system;
		return local;
	}
}
