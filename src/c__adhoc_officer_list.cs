using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_chk_adhoc_officer: status, message, the number of ad hoc officers and their entries.
/// </summary>
[PBGroup("adhoc_officer_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__adhoc_officer_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// adhoc_count is a separate field. Nothing in this structure keeps it equal to the number of
	/// entries in officer_det.
	/// </summary>
	public PBLong adhoc_count = PBLong.DefaultValue;

	[PBArray(typeof(c__adhoc_officer_det))]
	public PBUnboundedArray officer_det = new PBUnboundedArray(typeof(c__adhoc_officer_det));

	public c__adhoc_officer_list() {
	}

	public override object Clone() {
		c__adhoc_officer_list o = (c__adhoc_officer_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.adhoc_count = this.adhoc_count;
		// The officer array is cloned rather than assigned, so the copy does not share that array
		// instance with the original.
		o.officer_det = (PBUnboundedArray)this.officer_det.Clone();
		return o;
	}

	public static explicit operator c__adhoc_officer_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__adhoc_officer_list r = new c__adhoc_officer_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.adhoc_count = (PBLong)(PBAny)o[3];
			// Entry 4 is the whole officer array held as one element. Its entries are not
			// converted here.
			r.officer_det = (PBUnboundedArray)(PBArray)(PBAny)o[4];
			return r;
		}
		else
			return (c__adhoc_officer_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(adhoc_count));
		// The order ws_status, ws_message, adhoc_count, officer_det must match positions 1 to 4 in
		// the explicit operator.
		arr.Add(new PBAny(officer_det));
		return arr;
	}
}
