using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_facility_summary: status, message, the facility with its address, and its
/// requests, notes and user-defined fields.
/// </summary>
[PBGroup("facility_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__facility_details : PBStructure {
	/// <summary>
	/// ws_status and ws_message take slots 1 and 2. The facility and address fields follow in slots
	/// 3 to 17.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBLong facility_id = PBLong.DefaultValue;

	public PBString facility_name = PBString.DefaultValue;

	public PBString facility_no = PBString.DefaultValue;

	public PBString facility_type = PBString.DefaultValue;

	public PBLong address_id = PBLong.DefaultValue;

	public PBString active_ind = PBString.DefaultValue;

	public PBString officer_name = PBString.DefaultValue;

	public PBString house_number = PBString.DefaultValue;

	public PBString house_suffix = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString locality = PBString.DefaultValue;

	public PBString postcode = PBString.DefaultValue;

	public PBString property_no = PBString.DefaultValue;

	public PBString facility_desc = PBString.DefaultValue;

	public PBLong request_cnt = PBLong.DefaultValue;

	/// <summary>
	/// The three lists take slots 19 to 21, each stored as one whole array. request_cnt, in slot
	/// 18, is a separate field that nothing here ties to the length of request_dets.
	/// </summary>
	[PBArray(typeof(c__request_details))]
	public PBUnboundedArray request_dets = new PBUnboundedArray(typeof(c__request_details));

	[PBArray(typeof(c__notes_details))]
	public PBUnboundedArray note_dets = new PBUnboundedArray(typeof(c__notes_details));

	[PBArray(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));

	/// <summary>
	/// The map reference, the GIS coordinates and address_ctr come after the lists, in slots 22 to
	/// 26. A field inserted before them shifts all five.
	/// </summary>
	public PBString melway_ref = PBString.DefaultValue;

	public PBString melway_map = PBString.DefaultValue;

	public PBString gis_x_coord = PBString.DefaultValue;

	public PBString gis_y_coord = PBString.DefaultValue;

	public PBLong address_ctr = PBLong.DefaultValue;

	public c__facility_details() {
	}

	public override object Clone() {
		c__facility_details o = (c__facility_details)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.facility_id = this.facility_id;
		o.facility_name = this.facility_name;
		o.facility_no = this.facility_no;
		o.facility_type = this.facility_type;
		o.address_id = this.address_id;
		o.active_ind = this.active_ind;
		o.officer_name = this.officer_name;
		o.house_number = this.house_number;
		o.house_suffix = this.house_suffix;
		o.street_name = this.street_name;
		o.street_type = this.street_type;
		o.locality = this.locality;
		o.postcode = this.postcode;
		o.property_no = this.property_no;
		o.facility_desc = this.facility_desc;
		o.request_cnt = this.request_cnt;
		// The lists are cloned, not assigned, so the copy does not share its request, note or UDF
		// arrays with the original.
		o.request_dets = (PBUnboundedArray)this.request_dets.Clone();
		o.note_dets = (PBUnboundedArray)this.note_dets.Clone();
		o.udf_dets = (PBUnboundedArray)this.udf_dets.Clone();
		o.melway_ref = this.melway_ref;
		o.melway_map = this.melway_map;
		o.gis_x_coord = this.gis_x_coord;
		o.gis_y_coord = this.gis_y_coord;
		o.address_ctr = this.address_ctr;
		return o;
	}

	/// <summary>
	/// Slots start at 1: o[1] is ws_status and o[26] is address_ctr. A null value returns null. A
	/// value that is neither an array nor a c__facility_details throws InvalidCastException.
	/// </summary>
	public static explicit operator c__facility_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__facility_details r = new c__facility_details();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.facility_id = (PBLong)(PBAny)o[3];
			r.facility_name = (PBString)(PBAny)o[4];
			r.facility_no = (PBString)(PBAny)o[5];
			r.facility_type = (PBString)(PBAny)o[6];
			r.address_id = (PBLong)(PBAny)o[7];
			r.active_ind = (PBString)(PBAny)o[8];
			r.officer_name = (PBString)(PBAny)o[9];
			r.house_number = (PBString)(PBAny)o[10];
			r.house_suffix = (PBString)(PBAny)o[11];
			r.street_name = (PBString)(PBAny)o[12];
			r.street_type = (PBString)(PBAny)o[13];
			r.locality = (PBString)(PBAny)o[14];
			r.postcode = (PBString)(PBAny)o[15];
			r.property_no = (PBString)(PBAny)o[16];
			r.facility_desc = (PBString)(PBAny)o[17];
			r.request_cnt = (PBLong)(PBAny)o[18];
			r.request_dets = (PBUnboundedArray)(PBArray)(PBAny)o[19];
			r.note_dets = (PBUnboundedArray)(PBArray)(PBAny)o[20];
			r.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)o[21];
			r.melway_ref = (PBString)(PBAny)o[22];
			r.melway_map = (PBString)(PBAny)o[23];
			r.gis_x_coord = (PBString)(PBAny)o[24];
			r.gis_y_coord = (PBString)(PBAny)o[25];
			r.address_ctr = (PBLong)(PBAny)o[26];
			return r;
		}
		else
			return (c__facility_details)v.Value;
	}

	/// <summary>
	/// This writes 26 slots, and their order must match the explicit operator field for field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(facility_id));
		arr.Add(new PBAny(facility_name));
		arr.Add(new PBAny(facility_no));
		arr.Add(new PBAny(facility_type));
		arr.Add(new PBAny(address_id));
		arr.Add(new PBAny(active_ind));
		arr.Add(new PBAny(officer_name));
		arr.Add(new PBAny(house_number));
		arr.Add(new PBAny(house_suffix));
		arr.Add(new PBAny(street_name));
		arr.Add(new PBAny(street_type));
		arr.Add(new PBAny(locality));
		arr.Add(new PBAny(postcode));
		arr.Add(new PBAny(property_no));
		arr.Add(new PBAny(facility_desc));
		arr.Add(new PBAny(request_cnt));
		arr.Add(new PBAny(request_dets));
		arr.Add(new PBAny(note_dets));
		arr.Add(new PBAny(udf_dets));
		arr.Add(new PBAny(melway_ref));
		arr.Add(new PBAny(melway_map));
		arr.Add(new PBAny(gis_x_coord));
		arr.Add(new PBAny(gis_y_coord));
		arr.Add(new PBAny(address_ctr));
		return arr;
	}
}
