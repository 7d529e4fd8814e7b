/*
 * Holds 14 address values as a PowerBuilder structure: address_id and address_ctr as longs, and
 * house and street parts, locality, postcode, property number, a confidential value, origin code
 * and name, and unit number as strings. Clone, the explicit PBAny conversion and
 * ToUnboundedAnyArray carry these values between copies and a positional array. The conversion
 * reads slot n into the field that ToUnboundedAnyArray adds nth.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("address_lookup_det", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__address_lookup_det : PBStructure
{
	/// <summary>
	/// Reassigns all 14 fields onto the object base.Clone returns, so this list must stay in step
	/// with the field declarations.
	/// </summary>
	public override object Clone()
	{
		c__address_lookup_det retVal = (c__address_lookup_det) base.Clone();
		retVal.address_id = address_id;
		retVal.house_number = house_number;
		retVal.house_suffix = house_suffix;
		retVal.street_name = street_name;
		retVal.street_type = street_type;
		retVal.locality = locality;
		retVal.postcode = postcode;
		retVal.property_no = property_no;
		retVal.address_ctr = address_ctr;
		retVal.confidential = confidential;
		retVal.origin_code = origin_code;
		retVal.origin_name = origin_name;
		retVal.unit_no = unit_no;
		retVal.street_suffix = street_suffix;
		return retVal;
	}
	
	/// <summary>
	/// Rebuilds the structure from an array when the PBAny holds one. Otherwise it casts the
	/// PBAny's Value directly to this type.
	/// </summary>
	public static explicit operator c__address_lookup_det(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pb = (PBUnboundedArray) v;
			c__address_lookup_det newStruct = new c__address_lookup_det();
			// Positions follow declaration order. Slots 1 and 9 hold the two PBLong values,
			// address_id and address_ctr. street_suffix is read from slot 14, not next to
			// house_suffix at slot 3.
			newStruct.address_id = (PBLong) (PBAny) pb[1];
            newStruct.house_number = (PBString) (PBAny) pb[2];
            newStruct.house_suffix = (PBString) (PBAny) pb[3];
            newStruct.street_name = (PBString) (PBAny) pb[4];
            newStruct.street_type = (PBString) (PBAny) pb[5];
            newStruct.locality = (PBString) (PBAny) pb[6];
            newStruct.postcode = (PBString) (PBAny) pb[7];
            newStruct.property_no = (PBString) (PBAny) pb[8];
            newStruct.address_ctr = (PBLong) (PBAny) pb[9];
            newStruct.confidential = (PBString) (PBAny) pb[10];
            newStruct.origin_code = (PBString) (PBAny) pb[11];
            newStruct.origin_name = (PBString) (PBAny) pb[12];
            newStruct.unit_no = (PBString) (PBAny) pb[13];
            newStruct.street_suffix = (PBString) (PBAny) pb[14];
            return newStruct;
		}
		else
		{
			return (c__address_lookup_det) v.Value;
		}
	}
	
	/// <summary>
	/// Emits the fields in the same 14-slot order the conversion reads. Changing one list without
	/// the other puts every later value into the wrong field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray pb = new PBUnboundedAnyArray();
		pb.Add(new PBAny(address_id));
		pb.Add(new PBAny(house_number));
		pb.Add(new PBAny(house_suffix));
		pb.Add(new PBAny(street_name));
		pb.Add(new PBAny(street_type));
		pb.Add(new PBAny(locality));
		pb.Add(new PBAny(postcode));
		pb.Add(new PBAny(property_no));
		pb.Add(new PBAny(address_ctr));
		pb.Add(new PBAny(confidential));
		pb.Add(new PBAny(origin_code));
		pb.Add(new PBAny(origin_name));
		pb.Add(new PBAny(unit_no));
		pb.Add(new PBAny(street_suffix));
		return pb;
	}
	
	/// <summary>
	/// Fields start at their DefaultValue, which is what a new instance holds until a conversion
	/// overwrites it.
	/// </summary>
	public PBLong address_id = PBLong.DefaultValue;
	public PBString house_number = PBString.DefaultValue;
	public PBString house_suffix = PBString.DefaultValue;
	public PBString street_name = PBString.DefaultValue;
	public PBString street_type = PBString.DefaultValue;
	public PBString locality = PBString.DefaultValue;
	public PBString postcode = PBString.DefaultValue;
	public PBString property_no = PBString.DefaultValue;
	public PBLong address_ctr = PBLong.DefaultValue;
	public PBString confidential = PBString.DefaultValue;
	public PBString origin_code = PBString.DefaultValue;
	public PBString origin_name = PBString.DefaultValue;
	public PBString unit_no = PBString.DefaultValue;
	public PBString street_suffix = PBString.DefaultValue;
}
