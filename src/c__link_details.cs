/*
 * Holds a name string and a data-type string as a PowerBuilder structure. It converts to and from
 * a positional PBUnboundedAnyArray, and to and from two sequential, byte-packed structs whose
 * strings marshal as ANSI or wide pointers. Position 1 is link_name and position 2 is
 * link_data_type in both the PBAny reading and ToUnboundedAnyArray, so the two must change
 * together.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

[PBGroupAttribute("link_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__link_details : PBStructure {
	public PBString link_name = PBString.DefaultValue;
	public PBString link_data_type = PBString.DefaultValue;
	
	public override Object Clone() {
		c__link_details res = (c__link_details)base.Clone();
		res.link_name = this.link_name;
		res.link_data_type = this.link_data_type;
		return res;
	}
	
	/// <summary>
	/// A PBUnboundedArray payload is unpacked by position into a fresh instance. Anything else is
	/// treated as an existing c__link_details and cast, with a null value giving null and a value
	/// of a different type throwing.
	/// </summary>
	public static explicit operator c__link_details(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__link_details res = new c__link_details();
			res.link_name = (PBString)(PBAny)a[1];
			res.link_data_type = (PBString)(PBAny)a[2];
			return res;
		}
		else {
			return (c__link_details)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.link_name));
		a.Add(new PBAny(this.link_data_type));
		return a;
	}
}

/// <summary>
/// Sequential layout with Pack = 1 keeps the two string pointers adjacent in declaration order, so
/// the field order here is the native layout and cannot be rearranged without changing what native
/// code reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__link_details_ansi {
	[MarshalAs(UnmanagedType.LPStr)]
	public string link_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string link_data_type;
	
	public static implicit operator c__link_details_ansi(c__link_details other) {
		return new c__link_details_ansi { link_name = (string)other.link_name, link_data_type = (string)other.link_data_type };
	}
	
	public static implicit operator c__link_details(c__link_details_ansi other) {
		c__link_details res = new c__link_details();
		res.link_name = (PBString)other.link_name;
		res.link_data_type = (PBString)other.link_data_type;
		return res;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__link_details_unicode {
	[MarshalAs(UnmanagedType.LPWStr)]
	public string link_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string link_data_type;
	
	public static implicit operator c__link_details_unicode(c__link_details other) {
		return new c__link_details_unicode { link_name = (string)other.link_name, link_data_type = (string)other.link_data_type };
	}
	
	public static implicit operator c__link_details(c__link_details_unicode other) {
		c__link_details res = new c__link_details();
		res.link_name = (PBString)other.link_name;
		res.link_data_type = (PBString)other.link_data_type;
		return res;
	}
}
