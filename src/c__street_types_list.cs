using System;
using Sybase.PowerBuilder;

[PBGroup("street_types_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__street_types_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__street_types_details))]
	public PBUnboundedArray street_type_det = new PBUnboundedArray(typeof(c__street_types_details));

	public c__street_types_list() {
	}

	public override Object Clone() {
		c__street_types_list o = (c__street_types_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The detail array goes through its own Clone call, while ws_status and ws_message are
		// assigned directly.
		o.street_type_det = (PBUnboundedArray)this.street_type_det.Clone();
		return o;
	}

	public static explicit operator c__street_types_list(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__street_types_list r = new c__street_types_list();
			// Slots are read from index 1. Status, message and the nested detail array must stay
			// in the same order as the three Add calls in ToUnboundedAnyArray.
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.street_type_det = (PBUnboundedArray)(PBArray)(PBAny)a[3];
			return r;
		}
		else
			return (c__street_types_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(street_type_det));
		return a;
	}
}
