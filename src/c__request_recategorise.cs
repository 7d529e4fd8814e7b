using System;
using Sybase.PowerBuilder;

/// <summary>
/// This structure carries only a status and a message, so its array form has two slots: ws_status
/// first, ws_message second.
/// </summary>
[PBGroup("request_recategorise", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_recategorise : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public c__request_recategorise() {
	}

	public override Object Clone() {
		c__request_recategorise o = (c__request_recategorise)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		return o;
	}

	public static explicit operator c__request_recategorise(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_recategorise r = new c__request_recategorise();
			// Slot 1 is ws_status and slot 2 is ws_message; swapping the Add calls below would
			// require swapping these reads too.
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			return r;
		}
		else
			return (c__request_recategorise)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		return a;
	}
}
