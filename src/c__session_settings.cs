using System;
using Sybase.PowerBuilder;

[PBGroup("session_settings", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__session_settings : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBDateTime input_datetime = PBDateTime.DefaultValue;

	public PBString centre = PBString.DefaultValue;

	public PBString how_received = PBString.DefaultValue;

	public c__session_settings() {
	}

	public override Object Clone() {
		c__session_settings o = (c__session_settings)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.input_datetime = this.input_datetime;
		o.centre = this.centre;
		o.how_received = this.how_received;
		return o;
	}

	/// <summary>
	/// Slots 4 and 5 are both strings. Changing their order on one side only would not fail; it
	/// would just exchange centre and how_received.
	/// </summary>
	public static explicit operator c__session_settings(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__session_settings r = new c__session_settings();
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.input_datetime = (PBDateTime)(PBAny)a[3];
			r.centre = (PBString)(PBAny)a[4];
			r.how_received = (PBString)(PBAny)a[5];
			return r;
		}
		else
			return (c__session_settings)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(input_datetime));
		a.Add(new PBAny(centre));
		a.Add(new PBAny(how_received));
		return a;
	}
}
