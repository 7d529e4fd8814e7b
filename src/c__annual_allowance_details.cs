using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_annual_allowance and its _avail and _v5 forms: status, message, the service
/// description and counts, and the allowance history and availability entries.
/// </summary>
[PBGroup("annual_allowance_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__annual_allowance_details : PBStructure {
	/// <summary>
	/// Unlike the other result structures, this status is a PBInt, so position 1 is read back as
	/// PBInt.
	/// </summary>
	public PBInt ws_status = PBInt.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__annual_allowance_history))]
	public PBUnboundedArray allowance_history = new PBUnboundedArray(typeof(c__annual_allowance_history));

	public PBString srf_description = PBString.DefaultValue;

	public PBString available_text = PBString.DefaultValue;

	public PBString address_details = PBString.DefaultValue;

	public PBLong annual_allowance_count = PBLong.DefaultValue;

	public PBLong available_count = PBLong.DefaultValue;

	[PBArray(typeof(c__annual_allowance_history))]
	public PBUnboundedArray available_allowance = new PBUnboundedArray(typeof(c__annual_allowance_history));

	public c__annual_allowance_details() {
	}

	public override object Clone() {
		c__annual_allowance_details o = (c__annual_allowance_details)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		// Both arrays are cloned so the copy owns its own history and availability lists.
		o.allowance_history = (PBUnboundedArray)this.allowance_history.Clone();
		o.srf_description = this.srf_description;
		o.available_text = this.available_text;
		o.address_details = this.address_details;
		o.annual_allowance_count = this.annual_allowance_count;
		o.available_count = this.available_count;
		o.available_allowance = (PBUnboundedArray)this.available_allowance.Clone();
		return o;
	}

	public static explicit operator c__annual_allowance_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			// The two arrays sit at positions 3 and 9, with five scalars between them. Moving
			// either shifts every field after it.
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__annual_allowance_details r = new c__annual_allowance_details();
			r.ws_status = (PBInt)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.allowance_history = (PBUnboundedArray)(PBArray)(PBAny)o[3];
			r.srf_description = (PBString)(PBAny)o[4];
			r.available_text = (PBString)(PBAny)o[5];
			r.address_details = (PBString)(PBAny)o[6];
			r.annual_allowance_count = (PBLong)(PBAny)o[7];
			r.available_count = (PBLong)(PBAny)o[8];
			r.available_allowance = (PBUnboundedArray)(PBArray)(PBAny)o[9];
			return r;
		}
		else
			return (c__annual_allowance_details)v.Value;
	}

	/// <summary>
	/// Writes nine entries in field order. The cast operator depends on this exact order, so a new
	/// field needs the same position there.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(allowance_history));
		arr.Add(new PBAny(srf_description));
		arr.Add(new PBAny(available_text));
		arr.Add(new PBAny(address_details));
		arr.Add(new PBAny(annual_allowance_count));
		arr.Add(new PBAny(available_count));
		arr.Add(new PBAny(available_allowance));
		return arr;
	}
}
