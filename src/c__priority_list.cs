using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_priority: status, message and the priorities.
/// </summary>
[PBGroup("priority_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__priority_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__priority_details))]
	public PBUnboundedArray priority_det = new PBUnboundedArray(typeof(c__priority_details));

	public c__priority_list() {
	}

	public override object Clone() {
		c__priority_list o = (c__priority_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The copy gets its own priority_det array, so adding or removing entries on it leaves
		// this list unchanged.
		o.priority_det = (PBUnboundedArray)this.priority_det.Clone();
		return o;
	}

	public static explicit operator c__priority_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__priority_list r = new c__priority_list();
			// Positions start at 1 and follow the Add order below; position 3 holds the priority
			// array.
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.priority_det = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__priority_list)v.Value;
	}

	/// <summary>
	/// Must stay in step with the unpacking operator, which reads these three positions back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(priority_det));
		return arr;
	}
}
