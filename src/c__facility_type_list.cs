using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_facility_types: status, message and the facility types.
/// </summary>
[PBGroup("facility_type_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__facility_type_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__facility_type_details))]
	public PBUnboundedArray facility_type_det = new PBUnboundedArray(typeof(c__facility_type_details));

	public c__facility_type_list() {
	}

	public override object Clone() {
		c__facility_type_list o = (c__facility_type_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The type array is cloned, not assigned, so the copy keeps a list of its own.
		o.facility_type_det = (PBUnboundedArray)this.facility_type_det.Clone();
		return o;
	}

	public static explicit operator c__facility_type_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__facility_type_list r = new c__facility_type_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			// Slot 3 carries the whole facility type array as one value.
			r.facility_type_det = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__facility_type_list)v.Value;
	}

	/// <summary>
	/// This writes status, message, then the types; the explicit operator reads them at 1, 2 and 3.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(facility_type_det));
		return arr;
	}
}
