using Sybase.PowerBuilder;

/// <summary>
/// One alias of an address, an entry of c__alias_det_list.alias_det_det.
/// </summary>
[PBGroup("alias_det_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__alias_det_details : PBStructure {
	public PBLong alias_ctr = PBLong.DefaultValue;

	public PBString alias_type = PBString.DefaultValue;

	public PBString alias_desc = PBString.DefaultValue;

	public PBString alias_txt = PBString.DefaultValue;

	public c__alias_det_details() {
	}

	/// <summary>
	/// Copies the four fields onto the object from base.Clone. A new field needs a line here as
	/// well.
	/// </summary>
	public override object Clone() {
		c__alias_det_details o = (c__alias_det_details)base.Clone();
		o.alias_ctr = this.alias_ctr;
		o.alias_type = this.alias_type;
		o.alias_desc = this.alias_desc;
		o.alias_txt = this.alias_txt;
		return o;
	}

	/// <summary>
	/// Reads four positions from 1. Only alias_ctr, at position 1, is PBLong; the other three are
	/// PBString.
	/// </summary>
	public static explicit operator c__alias_det_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__alias_det_details r = new c__alias_det_details();
			r.alias_ctr = (PBLong)(PBAny)o[1];
			r.alias_type = (PBString)(PBAny)o[2];
			r.alias_desc = (PBString)(PBAny)o[3];
			r.alias_txt = (PBString)(PBAny)o[4];
			return r;
		}
		else
			return (c__alias_det_details)v.Value;
	}

	/// <summary>
	/// The order alias_ctr, alias_type, alias_desc, alias_txt is the contract the explicit operator
	/// reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(alias_ctr));
		arr.Add(new PBAny(alias_type));
		arr.Add(new PBAny(alias_desc));
		arr.Add(new PBAny(alias_txt));
		return arr;
	}
}
