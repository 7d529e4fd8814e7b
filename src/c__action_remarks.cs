using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_action_remarks: status, message, the action id and its remarks.
/// </summary>
[PBGroup("action_remarks", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_remarks : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong action_id = PBLong.DefaultValue;

	[PBArray(typeof(c__action_remark_details))]
	public PBUnboundedArray act_remark_dets = new PBUnboundedArray(typeof(c__action_remark_details));

	public c__action_remarks() {
	}

	public override object Clone() {
		c__action_remarks o = (c__action_remarks)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.action_id = this.action_id;
		// The remarks array is cloned rather than assigned like the scalar fields, so the copy and
		// the original do not share one array instance.
		o.act_remark_dets = (PBUnboundedArray)this.act_remark_dets.Clone();
		return o;
	}

	public static explicit operator c__action_remarks(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__action_remarks r = new c__action_remarks();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.action_id = (PBLong)(PBAny)o[3];
			// Entry 4 is the whole remarks array held as a single element. Its items are not
			// converted one by one here.
			r.act_remark_dets = (PBUnboundedArray)(PBArray)(PBAny)o[4];
			return r;
		}
		else
			return (c__action_remarks)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(action_id));
		// The order ws_status, ws_message, action_id, act_remark_dets must match positions 1 to 4
		// in the explicit operator.
		arr.Add(new PBAny(act_remark_dets));
		return arr;
	}
}
