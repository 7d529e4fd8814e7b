using System;
using Sybase.PowerBuilder;

[PBGroup("srf_override", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__srf_override : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBString override_ind = PBString.DefaultValue;

	public c__srf_override() {
	}

	public override Object Clone() {
		c__srf_override o = (c__srf_override)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.override_ind = this.override_ind;
		return o;
	}

	/// <summary>
	/// A non-array value is cast directly, and a null Value comes back as null.
	/// </summary>
	public static explicit operator c__srf_override(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__srf_override r = new c__srf_override();
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.override_ind = (PBString)(PBAny)a[3];
			return r;
		}
		else
			return (c__srf_override)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(override_ind));
		return a;
	}
}
