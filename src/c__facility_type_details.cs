using Sybase.PowerBuilder;

/// <summary>
/// One facility type, an entry of c__facility_type_list.facility_type_det.
/// </summary>
[PBGroup("facility_type_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__facility_type_details : PBStructure {
	public PBString facility_type_code = PBString.DefaultValue;

	public PBString facility_type_name = PBString.DefaultValue;

	public c__facility_type_details() {
	}

	public override object Clone() {
		c__facility_type_details o = (c__facility_type_details)base.Clone();
		o.facility_type_code = this.facility_type_code;
		o.facility_type_name = this.facility_type_name;
		return o;
	}

	/// <summary>
	/// o[1] is the code and o[2] the name, in the order ToUnboundedAnyArray adds them. A null value
	/// returns null; another type throws InvalidCastException.
	/// </summary>
	public static explicit operator c__facility_type_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__facility_type_details r = new c__facility_type_details();
			r.facility_type_code = (PBString)(PBAny)o[1];
			r.facility_type_name = (PBString)(PBAny)o[2];
			return r;
		}
		else
			return (c__facility_type_details)v.Value;
	}

	/// <summary>
	/// There are two slots, code then name.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(facility_type_code));
		arr.Add(new PBAny(facility_type_name));
		return arr;
	}
}
