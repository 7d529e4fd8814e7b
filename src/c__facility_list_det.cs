using Sybase.PowerBuilder;

/// <summary>
/// One facility with its officer and address, an entry of c__facility_list.facility_det.
/// </summary>
[PBGroup("facility_list_det", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__facility_list_det : PBStructure {
	/// <summary>
	/// The two ids lead the slot order at 1 and 2. facility_no comes last at 13, not beside
	/// facility_id.
	/// </summary>
	public PBLong facility_id = PBLong.DefaultValue;

	public PBLong address_id = PBLong.DefaultValue;

	public PBString facility_name = PBString.DefaultValue;

	public PBString facility_type = PBString.DefaultValue;

	public PBString facility_description = PBString.DefaultValue;

	public PBString officer_code = PBString.DefaultValue;

	public PBString officer_name = PBString.DefaultValue;

	/// <summary>
	/// The house number is a single string here, not the number and suffix pair of
	/// c__facility_details.
	/// </summary>
	public PBString full_house_no = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString locality_name = PBString.DefaultValue;

	public PBString postcode = PBString.DefaultValue;

	public PBString facility_no = PBString.DefaultValue;

	public c__facility_list_det() {
	}

	public override object Clone() {
		c__facility_list_det o = (c__facility_list_det)base.Clone();
		o.facility_id = this.facility_id;
		o.address_id = this.address_id;
		o.facility_name = this.facility_name;
		o.facility_type = this.facility_type;
		o.facility_description = this.facility_description;
		o.officer_code = this.officer_code;
		o.officer_name = this.officer_name;
		o.full_house_no = this.full_house_no;
		o.street_name = this.street_name;
		o.street_type = this.street_type;
		o.locality_name = this.locality_name;
		o.postcode = this.postcode;
		o.facility_no = this.facility_no;
		return o;
	}

	/// <summary>
	/// o[1] is facility_id and o[13] is facility_no. A null value returns null. Any other non-array
	/// value that is not this structure throws InvalidCastException.
	/// </summary>
	public static explicit operator c__facility_list_det(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__facility_list_det r = new c__facility_list_det();
			r.facility_id = (PBLong)(PBAny)o[1];
			r.address_id = (PBLong)(PBAny)o[2];
			r.facility_name = (PBString)(PBAny)o[3];
			r.facility_type = (PBString)(PBAny)o[4];
			r.facility_description = (PBString)(PBAny)o[5];
			r.officer_code = (PBString)(PBAny)o[6];
			r.officer_name = (PBString)(PBAny)o[7];
			r.full_house_no = (PBString)(PBAny)o[8];
			r.street_name = (PBString)(PBAny)o[9];
			r.street_type = (PBString)(PBAny)o[10];
			r.locality_name = (PBString)(PBAny)o[11];
			r.postcode = (PBString)(PBAny)o[12];
			r.facility_no = (PBString)(PBAny)o[13];
			return r;
		}
		else
			return (c__facility_list_det)v.Value;
	}

	/// <summary>
	/// The Add order is the slot order the explicit operator reads, so change both together.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(facility_id));
		arr.Add(new PBAny(address_id));
		arr.Add(new PBAny(facility_name));
		arr.Add(new PBAny(facility_type));
		arr.Add(new PBAny(facility_description));
		arr.Add(new PBAny(officer_code));
		arr.Add(new PBAny(officer_name));
		arr.Add(new PBAny(full_house_no));
		arr.Add(new PBAny(street_name));
		arr.Add(new PBAny(street_type));
		arr.Add(new PBAny(locality_name));
		arr.Add(new PBAny(postcode));
		arr.Add(new PBAny(facility_no));
		return arr;
	}
}
