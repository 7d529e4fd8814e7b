using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_property and the property searches: status, message and the properties found.
/// </summary>
[PBGroup("property_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__property_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	// Typed, so that callers can reach an element's fields straight through the indexer.
	[PBArray(typeof(c__property_details))]
	public PBUnboundedArray<c__property_details> property_dets = new PBUnboundedArray<c__property_details>();

	public c__property_list() {
	}

	public override object Clone() {
		c__property_list o = (c__property_list)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.property_dets = (PBUnboundedArray<c__property_details>)this.property_dets.Clone();
		return o;
	}

	public static explicit operator c__property_list(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__property_list r = new c__property_list();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.property_dets = (PBUnboundedArray<c__property_details>)(PBArray)(PBAny)o[3];
			return r;
		}
		else
			return (c__property_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(property_dets));
		return arr;
	}
}
