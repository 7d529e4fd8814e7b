using System;
using Sybase.PowerBuilder;

/// <summary>
/// Result of a request creation: status and message, the new request_id, and whether an SMS and an
/// email went out, with their texts.
/// </summary>
[PBGroup("request_creation", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_creation : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong request_id = PBLong.DefaultValue;

	public PBString count_only = PBString.DefaultValue;

	/// <summary>
	/// sms_sent and email_sent are the only booleans, read back from positions 5 and 6.
	/// </summary>
	public PBBoolean sms_sent = PBBoolean.DefaultValue;

	public PBBoolean email_sent = PBBoolean.DefaultValue;

	public PBString sms_message = PBString.DefaultValue;

	public PBString email_message = PBString.DefaultValue;

	public c__request_creation() {
	}

	public override Object Clone() {
		// There are no arrays, so Clone assigns every field directly.
		c__request_creation o = (c__request_creation)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.request_id = this.request_id;
		o.count_only = this.count_only;
		o.sms_sent = this.sms_sent;
		o.email_sent = this.email_sent;
		o.sms_message = this.sms_message;
		o.email_message = this.email_message;
		return o;
	}

	public static explicit operator c__request_creation(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_creation r = new c__request_creation();
			// Positions 1 to 8 mirror the Add order in ToUnboundedAnyArray.
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.request_id = (PBLong)(PBAny)a[3];
			r.count_only = (PBString)(PBAny)a[4];
			r.sms_sent = (PBBoolean)(PBAny)a[5];
			r.email_sent = (PBBoolean)(PBAny)a[6];
			r.sms_message = (PBString)(PBAny)a[7];
			r.email_message = (PBString)(PBAny)a[8];
			return r;
		}
		else
			return (c__request_creation)v.Value;
	}

	/// <summary>
	/// Changing this order requires the same change in the unpacking operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(request_id));
		a.Add(new PBAny(count_only));
		a.Add(new PBAny(sms_sent));
		a.Add(new PBAny(email_sent));
		a.Add(new PBAny(sms_message));
		a.Add(new PBAny(email_message));
		return a;
	}
}
