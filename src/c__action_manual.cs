using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_create_manual_action and ws_create_manual_action_v5: status, message and the id of
/// the action created.
/// </summary>
[PBGroup("action_manual", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_manual : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong action_id = PBLong.DefaultValue;

	public c__action_manual() {
	}

	public override object Clone() {
		c__action_manual o = (c__action_manual)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.action_id = this.action_id;
		return o;
	}

	public static explicit operator c__action_manual(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__action_manual r = new c__action_manual();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.action_id = (PBLong)(PBAny)o[3];
			return r;
		}
		else
			return (c__action_manual)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(action_id));
		return arr;
	}
}
