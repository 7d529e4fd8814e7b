using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_previous_actions: status, message and the action entries.
/// </summary>
[PBGroup("previous_action_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__previous_action_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__action_details))]
	public PBUnboundedArray action_dets = new PBUnboundedArray(typeof(c__action_details));

	public c__previous_action_list() {
	}

	public override object Clone() {
		c__previous_action_list o = (c__previous_action_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The copy gets its own array instead of sharing this one; the scalar fields are assigned.
		o.action_dets = (PBUnboundedArray)this.action_dets.Clone();
		return o;
	}

	public static explicit operator c__previous_action_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__previous_action_list r = new c__previous_action_list();
			// Positions start at 1 and must match the Add order below: status, message, entries.
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.action_dets = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__previous_action_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// The unpacking operator reads this order back, so change both together.
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(action_dets));
		return arr;
	}
}
