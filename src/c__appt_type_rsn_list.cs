using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_appt_type_reason: status, message and the appointment type and reason entries.
/// </summary>
[PBGroup("appt_type_rsn_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__appt_type_rsn_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// Types and reasons share one entry structure. They are told apart only by which array holds
	/// them.
	/// </summary>
	[PBArray(typeof(c__appt_type_rsn_details))]
	public PBUnboundedArray appt_type_dets = new PBUnboundedArray(typeof(c__appt_type_rsn_details));

	[PBArray(typeof(c__appt_type_rsn_details))]
	public PBUnboundedArray appt_reason_dets = new PBUnboundedArray(typeof(c__appt_type_rsn_details));

	public c__appt_type_rsn_list() {
	}

	public override object Clone() {
		c__appt_type_rsn_list o = (c__appt_type_rsn_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// Each array is cloned separately, so the copy owns both lists.
		o.appt_type_dets = (PBUnboundedArray)this.appt_type_dets.Clone();
		o.appt_reason_dets = (PBUnboundedArray)this.appt_reason_dets.Clone();
		return o;
	}

	public static explicit operator c__appt_type_rsn_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			// Position 3 is the type array and 4 the reason array. Swapped, both would still cast,
			// since they hold the same entry type, but the lists would be mixed.
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__appt_type_rsn_list r = new c__appt_type_rsn_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.appt_type_dets = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			r.appt_reason_dets = (PBUnboundedArray)(PBArray)(PBAny)o[4];
			return r;
		}
		else
			return (c__appt_type_rsn_list)v.Value;
	}

	/// <summary>
	/// The order here must match the positions the cast operator reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(appt_type_dets));
		arr.Add(new PBAny(appt_reason_dets));
		return arr;
	}
}
