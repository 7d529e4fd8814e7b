using Sybase.PowerBuilder;

/// <summary>
/// One address: the street address parts, its codes and map references, and a status and message
/// when an operation such as ws_get_external_address returns it on its own.
/// </summary>
[PBGroup("address_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__address_details : PBStructure {
	/// <summary>
	/// Status and message occupy positions 1 and 2 of the array form whether or not an operation
	/// returned this address on its own. Address data starts at position 3.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBString house_number = PBString.DefaultValue;

	public PBString house_suffix = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString locality = PBString.DefaultValue;

	public PBString postcode = PBString.DefaultValue;

	public PBString property_no = PBString.DefaultValue;

	public PBString confidential = PBString.DefaultValue;

	public PBString municipality = PBString.DefaultValue;

	public PBString melway_map = PBString.DefaultValue;

	public PBString melway_ref = PBString.DefaultValue;

	public PBString road_type = PBString.DefaultValue;

	public PBString road_responsibility = PBString.DefaultValue;

	public PBString area_group = PBString.DefaultValue;

	/// <summary>
	/// The map coordinates are strings, not numbers. They are written at positions 17 and 18 and
	/// read back as PBString.
	/// </summary>
	public PBString gis_x_coord = PBString.DefaultValue;

	public PBString gis_y_coord = PBString.DefaultValue;

	/// <summary>
	/// street_id, address_ctr and address_id are PBLong at positions 19 to 21, and facility_id is
	/// PBLong at position 25. Each read cast must keep the type its field is written with.
	/// </summary>
	public PBLong street_id = PBLong.DefaultValue;

	public PBLong address_ctr = PBLong.DefaultValue;

	public PBLong address_id = PBLong.DefaultValue;

	public PBString address_type_code = PBString.DefaultValue;

	public PBString address_desc = PBString.DefaultValue;

	public PBString address_type = PBString.DefaultValue;

	public PBLong facility_id = PBLong.DefaultValue;

	/// <summary>
	/// Starts as an empty typed array, so a new address has no user-defined entries rather than no
	/// array at all.
	/// </summary>
	[PBArray(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));

	public c__address_details() {
	}

	public override object Clone() {
		c__address_details o = (c__address_details)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.house_number = this.house_number;
		o.house_suffix = this.house_suffix;
		o.street_name = this.street_name;
		o.street_type = this.street_type;
		o.locality = this.locality;
		o.postcode = this.postcode;
		o.property_no = this.property_no;
		o.confidential = this.confidential;
		o.municipality = this.municipality;
		o.melway_map = this.melway_map;
		o.melway_ref = this.melway_ref;
		o.road_type = this.road_type;
		o.road_responsibility = this.road_responsibility;
		o.area_group = this.area_group;
		o.gis_x_coord = this.gis_x_coord;
		o.gis_y_coord = this.gis_y_coord;
		o.street_id = this.street_id;
		o.address_ctr = this.address_ctr;
		o.address_id = this.address_id;
		o.address_type_code = this.address_type_code;
		o.address_desc = this.address_desc;
		o.address_type = this.address_type;
		o.facility_id = this.facility_id;
		// The user-defined entries are cloned rather than assigned, so the copy does not share the
		// array instance with the original.
		o.udf_dets = (PBUnboundedArray)this.udf_dets.Clone();
		return o;
	}

	/// <summary>
	/// Reads 26 positions. The user-defined entries come last as a single element at position 26.
	/// </summary>
	public static explicit operator c__address_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__address_details r = new c__address_details();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.house_number = (PBString)(PBAny)o[3];
			r.house_suffix = (PBString)(PBAny)o[4];
			r.street_name = (PBString)(PBAny)o[5];
			r.street_type = (PBString)(PBAny)o[6];
			r.locality = (PBString)(PBAny)o[7];
			r.postcode = (PBString)(PBAny)o[8];
			r.property_no = (PBString)(PBAny)o[9];
			r.confidential = (PBString)(PBAny)o[10];
			r.municipality = (PBString)(PBAny)o[11];
			r.melway_map = (PBString)(PBAny)o[12];
			r.melway_ref = (PBString)(PBAny)o[13];
			r.road_type = (PBString)(PBAny)o[14];
			r.road_responsibility = (PBString)(PBAny)o[15];
			r.area_group = (PBString)(PBAny)o[16];
			r.gis_x_coord = (PBString)(PBAny)o[17];
			r.gis_y_coord = (PBString)(PBAny)o[18];
			r.street_id = (PBLong)(PBAny)o[19];
			r.address_ctr = (PBLong)(PBAny)o[20];
			r.address_id = (PBLong)(PBAny)o[21];
			r.address_type_code = (PBString)(PBAny)o[22];
			r.address_desc = (PBString)(PBAny)o[23];
			r.address_type = (PBString)(PBAny)o[24];
			r.facility_id = (PBLong)(PBAny)o[25];
			// The nested array is taken as one element. Its entries are not converted to
			// c__udf_details here.
			r.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)o[26];
			return r;
		}
		else
			return (c__address_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(house_number));
		arr.Add(new PBAny(house_suffix));
		arr.Add(new PBAny(street_name));
		arr.Add(new PBAny(street_type));
		arr.Add(new PBAny(locality));
		arr.Add(new PBAny(postcode));
		arr.Add(new PBAny(property_no));
		arr.Add(new PBAny(confidential));
		arr.Add(new PBAny(municipality));
		arr.Add(new PBAny(melway_map));
		arr.Add(new PBAny(melway_ref));
		arr.Add(new PBAny(road_type));
		arr.Add(new PBAny(road_responsibility));
		arr.Add(new PBAny(area_group));
		arr.Add(new PBAny(gis_x_coord));
		arr.Add(new PBAny(gis_y_coord));
		arr.Add(new PBAny(street_id));
		arr.Add(new PBAny(address_ctr));
		arr.Add(new PBAny(address_id));
		arr.Add(new PBAny(address_type_code));
		arr.Add(new PBAny(address_desc));
		arr.Add(new PBAny(address_type));
		arr.Add(new PBAny(facility_id));
		// Written last at position 26. A new scalar field belongs before it only if the operator's
		// index for udf_dets moves with it.
		arr.Add(new PBAny(udf_dets));
		return arr;
	}
}
