/*
 * Holds a message, a status number and an unbounded array of c__knowledge_details entries as a
 * PowerBuilder structure. It converts that structure into three other shapes: a positional
 * PBUnboundedAnyArray, and two flat marshaling structs that use ANSI or Unicode strings. The
 * explicit PBAny conversion and ToUnboundedAnyArray both use positions 1 to 3 for message, status
 * and details, so reordering one requires reordering the other. The marshaling structs carry only
 * the message and status, so the details array does not survive a round trip through them.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

[PBGroupAttribute("knowledge_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__knowledge_list : PBStructure {
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	[PBArray(typeof(c__knowledge_details))]
	public PBUnboundedArray knowledge_dets = new PBUnboundedArray(typeof(c__knowledge_details));
	
	/// <summary>
	/// Starts from the base copy and then reassigns each field, taking the details array from its
	/// own Clone call while the message and status are assigned directly.
	/// </summary>
	public override Object Clone() {
		c__knowledge_list res = (c__knowledge_list)base.Clone();
		res.ws_message = this.ws_message;
		res.ws_status = this.ws_status;
		res.knowledge_dets = (PBUnboundedArray)this.knowledge_dets.Clone();
		return res;
	}
	
	public static explicit operator c__knowledge_list(PBAny v) {
		// An array value is read by 1-based position, so a[3], for example, becomes
		// knowledge_dets. Any other value is cast directly, which yields null for a null value and
		// throws InvalidCastException for an unrelated type.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__knowledge_list res = new c__knowledge_list();
			res.ws_message = (PBString)(PBAny)a[1];
			res.ws_status = (PBLong)(PBAny)a[2];
			res.knowledge_dets = (PBUnboundedArray)(PBAny)a[3];
			return res;
		}
		else {
			return (c__knowledge_list)v.Value;
		}
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.knowledge_dets));
		return a;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__knowledge_list_ansi {
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	public int ws_status;
	
	public static implicit operator c__knowledge_list_ansi(c__knowledge_list other) {
		return new c__knowledge_list_ansi { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	public static implicit operator c__knowledge_list(c__knowledge_list_ansi other) {
		c__knowledge_list res = new c__knowledge_list();
		res.ws_message = (PBString)other.ws_message;
		res.ws_status = (PBLong)other.ws_status;
		return res;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__knowledge_list_unicode {
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	public int ws_status;
	
	public static implicit operator c__knowledge_list_unicode(c__knowledge_list other) {
		return new c__knowledge_list_unicode { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	public static implicit operator c__knowledge_list(c__knowledge_list_unicode other) {
		c__knowledge_list res = new c__knowledge_list();
		res.ws_message = (PBString)other.ws_message;
		res.ws_status = (PBLong)other.ws_status;
		return res;
	}
}
