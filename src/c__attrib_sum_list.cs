using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_addr_attributes: status, message, the address id and its attribute summary
/// entries.
/// </summary>
[PBGroup("attrib_sum_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__attrib_sum_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong address_id = PBLong.DefaultValue;

	[PBArray(typeof(c__attrib_sum_details))]
	public PBUnboundedArray attrib_sum_det = new PBUnboundedArray(typeof(c__attrib_sum_details));

	public c__attrib_sum_list() {
	}

	public override object Clone() {
		c__attrib_sum_list o = (c__attrib_sum_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.address_id = this.address_id;
		// The array is cloned so the copy owns its attribute summary entries.
		o.attrib_sum_det = (PBUnboundedArray)this.attrib_sum_det.Clone();
		return o;
	}

	public static explicit operator c__attrib_sum_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			// Positions are 1-based. address_id is o[3] and the summary array is o[4].
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__attrib_sum_list r = new c__attrib_sum_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.address_id = (PBLong)(PBAny)o[3];
			r.attrib_sum_det = (PBUnboundedArray)(PBArray)(PBAny)o[4];
			return r;
		}
		else
			return (c__attrib_sum_list)v.Value;
	}

	/// <summary>
	/// The order must match the cast operator's positions, so a new field takes the same place in
	/// both.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(address_id));
		arr.Add(new PBAny(attrib_sum_det));
		return arr;
	}
}
