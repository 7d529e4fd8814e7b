/*
 * Pairs a message and a status with an unbounded array of c__link_details, and converts the set to
 * and from a PBUnboundedAnyArray and to and from ANSI or Unicode marshaling structs. Both
 * positional paths use message, status and details as elements 1, 2 and 3. Only the message and
 * status cross into the marshaling structs.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

[PBGroupAttribute("link_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__link_list : PBStructure {
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	[PBArray(typeof(c__link_details))]
	public PBUnboundedArray link_det = new PBUnboundedArray(typeof(c__link_details));
	
	public override Object Clone() {
		c__link_list res = (c__link_list)base.Clone();
		res.ws_message = this.ws_message;
		res.ws_status = this.ws_status;
		// The nested array goes through its own Clone, while the message and status are assigned
		// directly onto the base copy.
		res.link_det = (PBUnboundedArray)this.link_det.Clone();
		return res;
	}
	
	public static explicit operator c__link_list(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__link_list res = new c__link_list();
			res.ws_message = (PBString)(PBAny)a[1];
			res.ws_status = (PBLong)(PBAny)a[2];
			res.link_det = (PBUnboundedArray)(PBAny)a[3];
			return res;
		}
		else {
			return (c__link_list)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.link_det));
		return a;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__link_list_ansi {
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	public int ws_status;
	
	/// <summary>
	/// ws_message marshals as an ANSI string pointer through LPStr, and ws_status becomes a 32-bit
	/// int.
	/// </summary>
	public static implicit operator c__link_list_ansi(c__link_list other) {
		return new c__link_list_ansi { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	/// <summary>
	/// The result's link_det keeps its field initializer, a new array typed for c__link_details,
	/// because the flat struct has nothing to fill it from.
	/// </summary>
	public static implicit operator c__link_list(c__link_list_ansi other) {
		c__link_list res = new c__link_list();
		res.ws_message = (PBString)other.ws_message;
		res.ws_status = (PBLong)other.ws_status;
		return res;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__link_list_unicode {
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	public int ws_status;
	
	public static implicit operator c__link_list_unicode(c__link_list other) {
		return new c__link_list_unicode { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	/// <summary>
	/// Works like the ANSI path, except that ws_message arrives as a wide string.
	/// </summary>
	public static implicit operator c__link_list(c__link_list_unicode other) {
		c__link_list res = new c__link_list();
		res.ws_message = (PBString)other.ws_message;
		res.ws_status = (PBLong)other.ws_status;
		return res;
	}
}
