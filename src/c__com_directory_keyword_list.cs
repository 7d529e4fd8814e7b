/*
 * Holds a status message, a status code and an unbounded array of keyword detail records as one
 * PowerBuilder structure. Clone copies the two scalars and clones the array. The PBAny cast and
 * ToUnboundedAnyArray use the same order for the three members, at positions 1 to 3. The Unicode
 * and ANSI structs carry only the message and status, so converting through them drops the keyword
 * array, and converting back gives a structure whose array is empty.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("com_directory_keyword_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__com_directory_keyword_list : PBStructure
{
	
	public PBString ws_message = PBString.DefaultValue;
	
	public PBLong ws_status = PBLong.DefaultValue;
	
	/// <summary>
	/// The array is typed to keyword detail records and starts empty rather than null, so callers
	/// can add to it or count it without a null check.
	/// </summary>
	[PBArrayAttribute(typeof(c__com_directory_keyword_details))]
	public PBUnboundedArray com_dir_keyword_dets = new PBUnboundedArray(typeof(c__com_directory_keyword_details));
	
	// constructor
	public c__com_directory_keyword_list()
	{
	}
	
	// Clone
	public override object Clone() 
	{
		var clone = (c__com_directory_keyword_list)base.Clone();
		clone.ws_message = this.ws_message;
		clone.ws_status = this.ws_status;
		// The array is cloned instead of assigned, so the copy does not reuse this instance's
		// array object.
		clone.com_dir_keyword_dets = (PBUnboundedArray)(this.com_dir_keyword_dets).Clone();
		return clone;
	}
	
	// cast from PBAny
	public static explicit operator c__com_directory_keyword_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			var arrval = (PBUnboundedArray)(PBArray)v;
			var ret = new c__com_directory_keyword_list();
			ret.ws_message = (PBString)(PBAny)arrval[1];
			ret.ws_status = (PBLong)(PBAny)arrval[2];
			// Position 3 must hold an array; it is cast through PBArray to the unbounded array
			// type.
			ret.com_dir_keyword_dets = (PBUnboundedArray)(PBArray)(PBAny)arrval[3];
			return ret;
		}
		else
			return (c__com_directory_keyword_list)v.Value;
	}
	
	// ToUnboundedAnyArray
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(com_dir_keyword_dets));
		return arr;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__com_directory_keyword_list_unicode
{
	
	public string ws_message;
	
	/// <summary>
	/// ws_status is an int because PBLong is a 32-bit signed value, and that keeps the native size
	/// fixed.
	/// </summary>
	public int ws_status;
	
	// operator
	public static implicit operator c__com_directory_keyword_list_unicode(c__com_directory_keyword_list other)
	{
		return new c__com_directory_keyword_list_unicode() { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	// operator
	public static implicit operator c__com_directory_keyword_list(c__com_directory_keyword_list_unicode other)
	{
		// Only the message and status are set, so com_dir_keyword_dets keeps the empty array from
		// its field initializer.
		var ret = new c__com_directory_keyword_list();
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__com_directory_keyword_list_ansi
{
	
	public string ws_message;
	
	public int ws_status;
	
	// operator
	public static implicit operator c__com_directory_keyword_list_ansi(c__com_directory_keyword_list other)
	{
		return new c__com_directory_keyword_list_ansi() { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	// operator
	public static implicit operator c__com_directory_keyword_list(c__com_directory_keyword_list_ansi other)
	{
		var ret = new c__com_directory_keyword_list();
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}
