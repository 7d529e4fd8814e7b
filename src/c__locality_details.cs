/*
 * Holds a locality code, a locality name and a postcode, all strings, as a PowerBuilder structure
 * that serves as the element type of the locality_det array in c__locality_list. It converts to
 * and from a positional PBUnboundedAnyArray, with code, name and postcode at positions 1, 2 and 3.
 * It also converts to and from ANSI and Unicode marshaling structs, which carry all three strings.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

[PBGroupAttribute("locality_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__locality_details : PBStructure {
	public PBString locality_code = PBString.DefaultValue;
	public PBString locality_name = PBString.DefaultValue;
	public PBString postcode = PBString.DefaultValue;
	
	/// <summary>
	/// Reassigns the three strings onto the base copy; there is no nested array to clone in this
	/// structure.
	/// </summary>
	public override Object Clone() {
		c__locality_details res = (c__locality_details)base.Clone();
		res.locality_code = this.locality_code;
		res.locality_name = this.locality_name;
		res.postcode = this.postcode;
		return res;
	}
	
	/// <summary>
	/// An array payload is read by 1-based position, so a[3], for example, goes to postcode. A
	/// value that is not an array is cast directly, so null yields null and a mismatched type
	/// throws.
	/// </summary>
	public static explicit operator c__locality_details(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__locality_details res = new c__locality_details();
			res.locality_code = (PBString)(PBAny)a[1];
			res.locality_name = (PBString)(PBAny)a[2];
			res.postcode = (PBString)(PBAny)a[3];
			return res;
		}
		else {
			return (c__locality_details)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.locality_code));
		a.Add(new PBAny(this.locality_name));
		a.Add(new PBAny(this.postcode));
		return a;
	}
}

/// <summary>
/// Three LPStr fields in a sequential, byte-packed layout form the native view, so the order
/// locality_code, locality_name, postcode is the order native code reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__locality_details_ansi {
	[MarshalAs(UnmanagedType.LPStr)]
	public string locality_code;
	[MarshalAs(UnmanagedType.LPStr)]
	public string locality_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string postcode;
	
	public static implicit operator c__locality_details_ansi(c__locality_details other) {
		return new c__locality_details_ansi { locality_code = (string)other.locality_code, locality_name = (string)other.locality_name, postcode = (string)other.postcode };
	}
	
	public static implicit operator c__locality_details(c__locality_details_ansi other) {
		c__locality_details res = new c__locality_details();
		res.locality_code = (PBString)other.locality_code;
		res.locality_name = (PBString)other.locality_name;
		res.postcode = (PBString)other.postcode;
		return res;
	}
}

/// <summary>
/// Uses the same layout as the ANSI struct, but the fields are marshaled as wide strings through
/// LPWStr.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__locality_details_unicode {
	[MarshalAs(UnmanagedType.LPWStr)]
	public string locality_code;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string locality_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string postcode;
	
	public static implicit operator c__locality_details_unicode(c__locality_details other) {
		return new c__locality_details_unicode { locality_code = (string)other.locality_code, locality_name = (string)other.locality_name, postcode = (string)other.postcode };
	}
	
	public static implicit operator c__locality_details(c__locality_details_unicode other) {
		c__locality_details res = new c__locality_details();
		res.locality_code = (PBString)other.locality_code;
		res.locality_name = (PBString)other.locality_name;
		res.postcode = (PBString)other.postcode;
		return res;
	}
}
