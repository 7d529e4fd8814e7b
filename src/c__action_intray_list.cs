using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_action_intray, ws_get_request_intray and their _v5 forms: status, message, the
/// in-tray entries and the first and last booked dates of the rows read.
/// </summary>
[PBGroup("action_intray_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_intray_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__action_intray_details))]
	public PBUnboundedArray action_intray_det = new PBUnboundedArray(typeof(c__action_intray_details));

	public PBDate min_intray_date = PBDate.DefaultValue;

	public PBDate max_intray_date = PBDate.DefaultValue;

	public c__action_intray_list() {
	}

	public override object Clone() {
		c__action_intray_list o = (c__action_intray_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.action_intray_det = (PBUnboundedArray)this.action_intray_det.Clone();
		o.min_intray_date = this.min_intray_date;
		o.max_intray_date = this.max_intray_date;
		return o;
	}

	public static explicit operator c__action_intray_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__action_intray_list r = new c__action_intray_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.action_intray_det = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			r.min_intray_date = (PBDate)(PBAny)o[4];
			r.max_intray_date = (PBDate)(PBAny)o[5];
			return r;
		}
		else
			return (c__action_intray_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(action_intray_det));
		arr.Add(new PBAny(min_intray_date));
		arr.Add(new PBAny(max_intray_date));
		return arr;
	}
}
