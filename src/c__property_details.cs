using Sybase.PowerBuilder;

/// <summary>
/// One property with its address, an entry of c__property_list.property_dets.
/// </summary>
[PBGroup("property_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__property_details : PBStructure {
	public PBString house_number = PBString.DefaultValue;

	public PBString house_suffix = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString locality = PBString.DefaultValue;

	public PBString legal_description = PBString.DefaultValue;

	public PBString assessment_no = PBString.DefaultValue;

	public PBString property_no = PBString.DefaultValue;

	public PBString address_description = PBString.DefaultValue;

	/// <summary>
	/// address_id and address_ctr are the only PBLong fields. If their types change, the unpacking
	/// casts at positions 10 and 14 must change too.
	/// </summary>
	public PBLong address_id = PBLong.DefaultValue;

	public PBString rate_analysis = PBString.DefaultValue;

	public PBString prop_type = PBString.DefaultValue;

	public PBString postcode = PBString.DefaultValue;

	public PBLong address_ctr = PBLong.DefaultValue;

	public PBString status = PBString.DefaultValue;

	public c__property_details() {
	}

	/// <summary>
	/// There are no array members, so every field is copied by plain assignment.
	/// </summary>
	public override object Clone() {
		c__property_details o = (c__property_details)base.Clone();
		o.house_number = this.house_number;
		o.house_suffix = this.house_suffix;
		o.street_type = this.street_type;
		o.street_name = this.street_name;
		o.locality = this.locality;
		o.legal_description = this.legal_description;
		o.assessment_no = this.assessment_no;
		o.property_no = this.property_no;
		o.address_description = this.address_description;
		o.address_id = this.address_id;
		o.rate_analysis = this.rate_analysis;
		o.prop_type = this.prop_type;
		o.postcode = this.postcode;
		o.address_ctr = this.address_ctr;
		o.status = this.status;
		return o;
	}

	public static explicit operator c__property_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__property_details r = new c__property_details();
			// A bare array must carry all 15 values in this order, 1 to 15, with longs at 10 and
			// 14.
			r.house_number = (PBString)(PBAny)o[1];
			r.house_suffix = (PBString)(PBAny)o[2];
			r.street_type = (PBString)(PBAny)o[3];
			r.street_name = (PBString)(PBAny)o[4];
			r.locality = (PBString)(PBAny)o[5];
			r.legal_description = (PBString)(PBAny)o[6];
			r.assessment_no = (PBString)(PBAny)o[7];
			r.property_no = (PBString)(PBAny)o[8];
			r.address_description = (PBString)(PBAny)o[9];
			r.address_id = (PBLong)(PBAny)o[10];
			r.rate_analysis = (PBString)(PBAny)o[11];
			r.prop_type = (PBString)(PBAny)o[12];
			r.postcode = (PBString)(PBAny)o[13];
			r.address_ctr = (PBLong)(PBAny)o[14];
			r.status = (PBString)(PBAny)o[15];
			return r;
		}
		else
			return (c__property_details)v.Value;
	}

	/// <summary>
	/// The unpacking operator reads this Add order as its layout, so inserting a field shifts every
	/// later position in both.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(house_number));
		arr.Add(new PBAny(house_suffix));
		arr.Add(new PBAny(street_type));
		arr.Add(new PBAny(street_name));
		arr.Add(new PBAny(locality));
		arr.Add(new PBAny(legal_description));
		arr.Add(new PBAny(assessment_no));
		arr.Add(new PBAny(property_no));
		arr.Add(new PBAny(address_description));
		arr.Add(new PBAny(address_id));
		arr.Add(new PBAny(rate_analysis));
		arr.Add(new PBAny(prop_type));
		arr.Add(new PBAny(postcode));
		arr.Add(new PBAny(address_ctr));
		arr.Add(new PBAny(status));
		return arr;
	}
}
