using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_alias_dets: status, message, the address id and its alias entries.
/// </summary>
[PBGroup("alias_det_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__alias_det_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong address_id = PBLong.DefaultValue;

	[PBArray(typeof(c__alias_det_details))]
	public PBUnboundedArray alias_det_det = new PBUnboundedArray(typeof(c__alias_det_details));

	public c__alias_det_list() {
	}

	public override object Clone() {
		c__alias_det_list o = (c__alias_det_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.address_id = this.address_id;
		// The alias entry array is cloned rather than assigned, so the copy does not share that
		// array instance with the original.
		o.alias_det_det = (PBUnboundedArray)this.alias_det_det.Clone();
		return o;
	}

	public static explicit operator c__alias_det_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__alias_det_list r = new c__alias_det_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.address_id = (PBLong)(PBAny)o[3];
			// Entry 4 is the whole alias array held as one element. Its entries are not converted
			// here.
			r.alias_det_det = (PBUnboundedArray)(PBArray)(PBAny)o[4];
			return r;
		}
		else
			return (c__alias_det_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(address_id));
		// The order ws_status, ws_message, address_id, alias_det_det must match positions 1 to 4
		// in the explicit operator.
		arr.Add(new PBAny(alias_det_det));
		return arr;
	}
}
