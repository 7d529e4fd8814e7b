using Sybase.PowerBuilder;

/// <summary>
/// One alias type of an address with its count, an entry of c__alias_sum_list.alias_sum_det.
/// </summary>
[PBGroup("alias_sum_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__alias_sum_details : PBStructure {
	public PBString type_txt = PBString.DefaultValue;

	public PBString type_desc = PBString.DefaultValue;

	/// <summary>
	/// type_cnt and type_code are the only PBLong fields. They sit at positions 3 and 6, between
	/// and after string fields.
	/// </summary>
	public PBLong type_cnt = PBLong.DefaultValue;

	public PBString type_key = PBString.DefaultValue;

	public PBString status_ind = PBString.DefaultValue;

	public PBLong type_code = PBLong.DefaultValue;

	public c__alias_sum_details() {
	}

	/// <summary>
	/// Copies the six fields onto the object from base.Clone. A new field needs a line here as
	/// well.
	/// </summary>
	public override object Clone() {
		c__alias_sum_details o = (c__alias_sum_details)base.Clone();
		o.type_txt = this.type_txt;
		o.type_desc = this.type_desc;
		o.type_cnt = this.type_cnt;
		o.type_key = this.type_key;
		o.status_ind = this.status_ind;
		o.type_code = this.type_code;
		return o;
	}

	/// <summary>
	/// Reads six positions from 1. Positions 3 and 6 are cast to PBLong and the rest to PBString,
	/// mirroring ToUnboundedAnyArray.
	/// </summary>
	public static explicit operator c__alias_sum_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__alias_sum_details r = new c__alias_sum_details();
			r.type_txt = (PBString)(PBAny)o[1];
			r.type_desc = (PBString)(PBAny)o[2];
			r.type_cnt = (PBLong)(PBAny)o[3];
			r.type_key = (PBString)(PBAny)o[4];
			r.status_ind = (PBString)(PBAny)o[5];
			r.type_code = (PBLong)(PBAny)o[6];
			return r;
		}
		else
			return (c__alias_sum_details)v.Value;
	}

	/// <summary>
	/// The order type_txt, type_desc, type_cnt, type_key, status_ind, type_code is the contract the
	/// explicit operator reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(type_txt));
		arr.Add(new PBAny(type_desc));
		arr.Add(new PBAny(type_cnt));
		arr.Add(new PBAny(type_key));
		arr.Add(new PBAny(status_ind));
		arr.Add(new PBAny(type_code));
		return arr;
	}
}
