using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_audit_details: status, message and the audit entries.
/// </summary>
[PBGroup("audit_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__audit_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__audit_details))]
	public PBUnboundedArray audit_dets = new PBUnboundedArray(typeof(c__audit_details));

	public c__audit_list() {
	}

	public override object Clone() {
		c__audit_list o = (c__audit_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The entry array is cloned, not assigned, so the copy and the original do not share one
		// list of audit_details.
		o.audit_dets = (PBUnboundedArray)this.audit_dets.Clone();
		return o;
	}

	public static explicit operator c__audit_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__audit_list r = new c__audit_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			// Slot 3 holds the whole entry array as one value, not its entries spread out.
			r.audit_dets = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__audit_list)v.Value;
	}

	/// <summary>
	/// There are three slots: status, message, then the entries.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(audit_dets));
		return arr;
	}
}
