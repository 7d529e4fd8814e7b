using System;
using Sybase.PowerBuilder;

[PBGroup("request_search_list_v5", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_search_list_v5 : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__action_intray_details))]
	public PBUnboundedArray request_search_dets = new PBUnboundedArray(typeof(c__action_intray_details));

	public c__request_search_list_v5() {
	}

	public override Object Clone() {
		c__request_search_list_v5 o = (c__request_search_list_v5)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.request_search_dets = (PBUnboundedArray)this.request_search_dets.Clone();
		return o;
	}

	/// <summary>
	/// Any value that is not an unbounded array is cast directly. A PBAny whose Value is null
	/// yields null, and any other type throws.
	/// </summary>
	public static explicit operator c__request_search_list_v5(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_search_list_v5 r = new c__request_search_list_v5();
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.request_search_dets = (PBUnboundedArray)(PBArray)(PBAny)a[3];
			return r;
		}
		else
			return (c__request_search_list_v5)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(request_search_dets));
		return a;
	}
}
