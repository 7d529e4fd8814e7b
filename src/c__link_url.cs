/*
 * Carries a message, a status and a backend URL string as a PowerBuilder structure. It converts to
 * and from a positional PBUnboundedAnyArray, and to and from ANSI or Unicode marshaling structs.
 * Unlike the list structures, all three fields here are scalar, so each one survives a round trip
 * through either marshaling struct. The element positions are fixed: message is 1, status is 2 and
 * backend_url is 3.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

[PBGroupAttribute("link_url", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__link_url : PBStructure {
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString backend_url = PBString.DefaultValue;
	
	public override Object Clone() {
		c__link_url res = (c__link_url)base.Clone();
		res.ws_message = this.ws_message;
		res.ws_status = this.ws_status;
		res.backend_url = this.backend_url;
		return res;
	}
	
	/// <summary>
	/// Reads positions 1 to 3 of an array payload into a new instance. Values that are not arrays
	/// are cast straight to c__link_url, giving null for null and throwing for any other type.
	/// </summary>
	public static explicit operator c__link_url(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__link_url res = new c__link_url();
			res.ws_message = (PBString)(PBAny)a[1];
			res.ws_status = (PBLong)(PBAny)a[2];
			res.backend_url = (PBString)(PBAny)a[3];
			return res;
		}
		else {
			return (c__link_url)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.backend_url));
		return a;
	}
}

/// <summary>
/// Sequential layout with Pack = 1 places a string pointer, a 4-byte int and another string pointer
/// with no padding, so native code sees exactly this order.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__link_url_ansi {
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	public int ws_status;
	[MarshalAs(UnmanagedType.LPStr)]
	public string backend_url;
	
	public static implicit operator c__link_url_ansi(c__link_url other) {
		return new c__link_url_ansi { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status, backend_url = (string)other.backend_url };
	}
	
	public static implicit operator c__link_url(c__link_url_ansi other) {
		c__link_url res = new c__link_url();
		res.ws_message = (PBString)other.ws_message;
		res.ws_status = (PBLong)other.ws_status;
		res.backend_url = (PBString)other.backend_url;
		return res;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__link_url_unicode {
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	public int ws_status;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string backend_url;
	
	public static implicit operator c__link_url_unicode(c__link_url other) {
		return new c__link_url_unicode { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status, backend_url = (string)other.backend_url };
	}
	
	public static implicit operator c__link_url(c__link_url_unicode other) {
		c__link_url res = new c__link_url();
		res.ws_message = (PBString)other.ws_message;
		res.ws_status = (PBLong)other.ws_status;
		res.backend_url = (PBString)other.backend_url;
		return res;
	}
}
