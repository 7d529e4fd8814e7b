using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_action_required and ws_get_action_required_all: status, message and the
/// action-required entries.
/// </summary>
[PBGroup("action_reqd_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_reqd_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__action_reqd_details))]
	public PBUnboundedArray action_reqd_det = new PBUnboundedArray(typeof(c__action_reqd_details));

	public c__action_reqd_list() {
	}

	public override object Clone() {
		c__action_reqd_list o = (c__action_reqd_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The entry array is cloned rather than assigned, so the copy does not hold the same array
		// instance as the original.
		o.action_reqd_det = (PBUnboundedArray)this.action_reqd_det.Clone();
		return o;
	}

	public static explicit operator c__action_reqd_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__action_reqd_list r = new c__action_reqd_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			// Entry 3 is the whole list of c__action_reqd_details held as one element. Its items
			// are not converted here.
			r.action_reqd_det = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__action_reqd_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		// The order ws_status, ws_message, action_reqd_det must match positions 1 to 3 in the
		// explicit operator.
		arr.Add(new PBAny(action_reqd_det));
		return arr;
	}
}
