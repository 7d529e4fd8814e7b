/*
 * Holds help text, a help URL, a read indicator and a status/message pair. It moves them between
 * the runtime's positional any-array form and two sequential-layout structs used for marshaling.
 * ToUnboundedAnyArray and the explicit PBAny conversion share one order of five slots. The ANSI
 * and Unicode structs repeat all five fields in that same order.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;


[Sybase.PowerBuilder.PBGroup("help_notes",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__help_notes : PBStructure
{
	/// <summary>
	/// Starts from the base class clone, then assigns each of the five fields from this instance.
	/// </summary>
	public override Object Clone()
	{
		c__help_notes retval = (c__help_notes)base.Clone();
		retval.help_text = this.help_text;
		retval.help_url = this.help_url;
		retval.ws_message = this.ws_message;
		retval.ws_status = this.ws_status;
		retval.read_ind = this.read_ind;
		return retval;
	}
	public static explicit operator c__help_notes(PBAny v)
	{
		// An unbounded array is unpacked by 1-based slot: help_text 1, help_url 2, ws_message 3,
		// ws_status 4, read_ind 5. Reordering these reads without changing ToUnboundedAnyArray
		// would swap values between fields.
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)((PBArray)v);
			c__help_notes retval = new c__help_notes();
			retval.help_text = (PBString)((PBAny)((PBArray)array)[1]);
			retval.help_url = (PBString)((PBAny)((PBArray)array)[2]);
			retval.ws_message = (PBString)((PBAny)((PBArray)array)[3]);
			retval.ws_status = (PBLong)((PBAny)((PBArray)array)[4]);
			retval.read_ind = (PBString)((PBAny)((PBArray)array)[5]);
			return retval;
		}
		// Any other payload must already be a c__help_notes, or the cast throws.
		return (c__help_notes)v.Value;
	}

	/// <summary>
	/// Emits the same five-slot order, so this output converts back through the explicit operator
	/// into the same field values.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray retval = new PBUnboundedAnyArray();
		retval.Add(new PBAny(this.help_text));
		retval.Add(new PBAny(this.help_url));
		retval.Add(new PBAny(this.ws_message));
		retval.Add(new PBAny(this.ws_status));
		retval.Add(new PBAny(this.read_ind));
		return retval;
	}

	public PBString help_text = PBString.DefaultValue;

	public PBString help_url = PBString.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString read_ind = PBString.DefaultValue;
	public c__help_notes()
	{
	}
}

/// <summary>
/// Sequential layout with Pack = 1 and default ANSI string marshaling; the int status sits between
/// the string fields exactly as declared.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__help_notes_ansi
{
	public string help_text;
	public string help_url;
	public string ws_message;
	public int ws_status;
	public string read_ind;
	/// <summary>
	/// Narrows the runtime wrapper types to a plain string or int for each field.
	/// </summary>
	public static implicit operator c__help_notes_ansi(c__help_notes other)
	{
		c__help_notes_ansi external = new c__help_notes_ansi();
		external.help_text = (string)other.help_text;
		external.help_url = (string)other.help_url;
		external.ws_message = (string)other.ws_message;
		external.ws_status = (int)other.ws_status;
		external.read_ind = (string)other.read_ind;
		return external;
	}
	public static implicit operator c__help_notes(c__help_notes_ansi other)
	{
		c__help_notes ext = new c__help_notes();
		ext.help_text = (PBString)other.help_text;
		ext.help_url = (PBString)other.help_url;
		ext.ws_message = (PBString)other.ws_message;
		ext.ws_status = (PBLong)other.ws_status;
		ext.read_ind = (PBString)other.read_ind;
		return ext;
	}
}

/// <summary>
/// Same members and order as the ANSI struct, with strings marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__help_notes_unicode
{
	public string help_text;
	public string help_url;
	public string ws_message;
	public int ws_status;
	public string read_ind;
	public static implicit operator c__help_notes_unicode(c__help_notes other)
	{
		c__help_notes_unicode external = new c__help_notes_unicode();
		external.help_text = (string)other.help_text;
		external.help_url = (string)other.help_url;
		external.ws_message = (string)other.ws_message;
		external.ws_status = (int)other.ws_status;
		external.read_ind = (string)other.read_ind;
		return external;
	}
	public static implicit operator c__help_notes(c__help_notes_unicode other)
	{
		c__help_notes ext = new c__help_notes();
		ext.help_text = (PBString)other.help_text;
		ext.help_url = (PBString)other.help_url;
		ext.ws_message = (PBString)other.ws_message;
		ext.ws_status = (PBLong)other.ws_status;
		ext.read_ind = (PBString)other.read_ind;
		return ext;
	}
}
