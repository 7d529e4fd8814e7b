using System;
using Sybase.PowerBuilder;

/// <summary>
/// The array form has four slots: ws_status, ws_message, request_id, then req_remark_dets.
/// request_id sits between the message and the list, so it is read from slot 3.
/// </summary>
[PBGroup("request_remarks", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_remarks : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong request_id = PBLong.DefaultValue;

	/// <summary>
	/// Each element of the list is a c__request_remark_details row.
	/// </summary>
	[PBArray(typeof(c__request_remark_details))]
	public PBUnboundedArray req_remark_dets = new PBUnboundedArray(typeof(c__request_remark_details));

	public c__request_remarks() {
	}

	public override Object Clone() {
		c__request_remarks o = (c__request_remarks)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.request_id = this.request_id;
		o.req_remark_dets = (PBUnboundedArray)this.req_remark_dets.Clone();
		return o;
	}

	public static explicit operator c__request_remarks(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_remarks r = new c__request_remarks();
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.request_id = (PBLong)(PBAny)a[3];
			// The list is taken from the last slot, so any new scalar field must go before it or
			// the indexes change.
			r.req_remark_dets = (PBUnboundedArray)(PBArray)(PBAny)a[4];
			return r;
		}
		else
			return (c__request_remarks)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(request_id));
		a.Add(new PBAny(req_remark_dets));
		return a;
	}
}
