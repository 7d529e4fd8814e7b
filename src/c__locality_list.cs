/*
 * Holds an unbounded array of c__locality_details plus a status and a message. It converts the
 * structure to and from a positional PBUnboundedAnyArray, and to and from ANSI or Unicode
 * marshaling structs. Its positional order differs from the other list structures: the array is
 * element 1, status is 2 and message is 3, so any code that builds or reads these arrays must
 * follow this order. The marshaling structs hold only the status and message.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

[PBGroupAttribute("locality_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__locality_list : PBStructure {
	[PBArray(typeof(c__locality_details))]
	public PBUnboundedArray locality_det = new PBUnboundedArray(typeof(c__locality_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	
	/// <summary>
	/// The array field is reassigned from its own Clone, while the status and message are assigned
	/// directly onto the base copy.
	/// </summary>
	public override Object Clone() {
		c__locality_list res = (c__locality_list)base.Clone();
		res.locality_det = (PBUnboundedArray)this.locality_det.Clone();
		res.ws_status = this.ws_status;
		res.ws_message = this.ws_message;
		return res;
	}
	
	public static explicit operator c__locality_list(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__locality_list res = new c__locality_list();
			res.locality_det = (PBUnboundedArray)(PBAny)a[1];
			res.ws_status = (PBLong)(PBAny)a[2];
			res.ws_message = (PBString)(PBAny)a[3];
			return res;
		}
		else {
			return (c__locality_list)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.locality_det));
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.ws_message));
		return a;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__locality_list_ansi {
	/// <summary>
	/// Status comes before message here, matching the class's field order once the array is left
	/// out.
	/// </summary>
	public int ws_status;
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	
	public static implicit operator c__locality_list_ansi(c__locality_list other) {
		return new c__locality_list_ansi { ws_status = (int)other.ws_status, ws_message = (string)other.ws_message };
	}
	
	/// <summary>
	/// Rebuilding from the flat struct leaves locality_det at its initializer, a new array typed
	/// for c__locality_details, since the struct carries no array.
	/// </summary>
	public static implicit operator c__locality_list(c__locality_list_ansi other) {
		c__locality_list res = new c__locality_list();
		res.ws_status = (PBLong)other.ws_status;
		res.ws_message = (PBString)other.ws_message;
		return res;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__locality_list_unicode {
	public int ws_status;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	
	public static implicit operator c__locality_list_unicode(c__locality_list other) {
		return new c__locality_list_unicode { ws_status = (int)other.ws_status, ws_message = (string)other.ws_message };
	}
	
	public static implicit operator c__locality_list(c__locality_list_unicode other) {
		c__locality_list res = new c__locality_list();
		res.ws_status = (PBLong)other.ws_status;
		res.ws_message = (PBString)other.ws_message;
		return res;
	}
}
