using System;
using Sybase.PowerBuilder;

[PBGroup("request_story_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_story_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__request_story_details))]
	public PBUnboundedArray req_story_dets = new PBUnboundedArray(typeof(c__request_story_details));

	public c__request_story_list() {
	}

	public override Object Clone() {
		c__request_story_list o = (c__request_story_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The array goes through its own Clone rather than plain assignment, unlike the two scalar
		// fields.
		o.req_story_dets = (PBUnboundedArray)this.req_story_dets.Clone();
		return o;
	}

	public static explicit operator c__request_story_list(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_story_list r = new c__request_story_list();
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.req_story_dets = (PBUnboundedArray)(PBArray)(PBAny)a[3];
			return r;
		}
		else
			return (c__request_story_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(req_story_dets));
		return a;
	}
}
