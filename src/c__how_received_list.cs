using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_how_received: status, message and the how-received entries.
/// </summary>
[PBGroup("how_received_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__how_received_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__how_received_details))]
	public PBUnboundedArray how_received_det = new PBUnboundedArray(typeof(c__how_received_details));

	public c__how_received_list() {
	}

	public override object Clone() {
		c__how_received_list o = (c__how_received_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// The entry array is cloned, not assigned, so the copy keeps a list of its own.
		o.how_received_det = (PBUnboundedArray)this.how_received_det.Clone();
		return o;
	}

	public static explicit operator c__how_received_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__how_received_list r = new c__how_received_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			// Slot 3 carries the whole how-received array as one value.
			r.how_received_det = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__how_received_list)v.Value;
	}

	/// <summary>
	/// This writes status, message, then the entries; the explicit operator reads them at 1, 2 and
	/// 3.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(how_received_det));
		return arr;
	}
}
