using System;
using Sybase.PowerBuilder;

/// <summary>
/// The twenty-two fields map to slots 1 to 22 in declaration order. Only request_id is a long; the
/// input date, coordinates, indicator flags and count_only are all strings, so no conversion or
/// validation happens in this class.
/// </summary>
[PBGroup("request_search_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_search_details : PBStructure {
	public PBLong request_id = PBLong.DefaultValue;

	public PBString service_name = PBString.DefaultValue;

	public PBString request_name = PBString.DefaultValue;

	public PBString function_name = PBString.DefaultValue;

	public PBString input_date = PBString.DefaultValue;

	public PBString surname = PBString.DefaultValue;

	public PBString given_name = PBString.DefaultValue;

	public PBString company_name = PBString.DefaultValue;

	public PBString house_no = PBString.DefaultValue;

	public PBString house_suffix = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString locality_name = PBString.DefaultValue;

	public PBString gis_x_coord = PBString.DefaultValue;

	public PBString gis_y_coord = PBString.DefaultValue;

	public PBString finalised_ind = PBString.DefaultValue;

	public PBString intime_ind = PBString.DefaultValue;

	public PBString escalated_ind = PBString.DefaultValue;

	/// <summary>
	/// Unlike the boolean count_only in the mandatory-fields structure, this one is a string and is
	/// copied as text with no 1 or 0 mapping.
	/// </summary>
	public PBString count_only = PBString.DefaultValue;

	public PBString facility_name = PBString.DefaultValue;

	public PBString facility_no = PBString.DefaultValue;

	public PBString request_description = PBString.DefaultValue;

	public c__request_search_details() {
	}

	/// <summary>
	/// Each field is assigned individually after base.Clone, so a new field needs its own line here
	/// as well.
	/// </summary>
	public override Object Clone() {
		c__request_search_details o = (c__request_search_details)base.Clone();
		o.request_id = this.request_id;
		o.service_name = this.service_name;
		o.request_name = this.request_name;
		o.function_name = this.function_name;
		o.input_date = this.input_date;
		o.surname = this.surname;
		o.given_name = this.given_name;
		o.company_name = this.company_name;
		o.house_no = this.house_no;
		o.house_suffix = this.house_suffix;
		o.street_name = this.street_name;
		o.street_type = this.street_type;
		o.locality_name = this.locality_name;
		o.gis_x_coord = this.gis_x_coord;
		o.gis_y_coord = this.gis_y_coord;
		o.finalised_ind = this.finalised_ind;
		o.intime_ind = this.intime_ind;
		o.escalated_ind = this.escalated_ind;
		o.count_only = this.count_only;
		o.facility_name = this.facility_name;
		o.facility_no = this.facility_no;
		o.request_description = this.request_description;
		return o;
	}

	public static explicit operator c__request_search_details(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_search_details r = new c__request_search_details();
			// Slot numbers equal declaration order. For example, count_only is the 19th field and
			// request_description the 22nd. Inserting a field at position k moves every later slot
			// up by one, both in this block and in ToUnboundedAnyArray.
			r.request_id = (PBLong)(PBAny)a[1];
			r.service_name = (PBString)(PBAny)a[2];
			r.request_name = (PBString)(PBAny)a[3];
			r.function_name = (PBString)(PBAny)a[4];
			r.input_date = (PBString)(PBAny)a[5];
			r.surname = (PBString)(PBAny)a[6];
			r.given_name = (PBString)(PBAny)a[7];
			r.company_name = (PBString)(PBAny)a[8];
			r.house_no = (PBString)(PBAny)a[9];
			r.house_suffix = (PBString)(PBAny)a[10];
			r.street_name = (PBString)(PBAny)a[11];
			r.street_type = (PBString)(PBAny)a[12];
			r.locality_name = (PBString)(PBAny)a[13];
			r.gis_x_coord = (PBString)(PBAny)a[14];
			r.gis_y_coord = (PBString)(PBAny)a[15];
			r.finalised_ind = (PBString)(PBAny)a[16];
			r.intime_ind = (PBString)(PBAny)a[17];
			r.escalated_ind = (PBString)(PBAny)a[18];
			r.count_only = (PBString)(PBAny)a[19];
			r.facility_name = (PBString)(PBAny)a[20];
			r.facility_no = (PBString)(PBAny)a[21];
			r.request_description = (PBString)(PBAny)a[22];
			return r;
		}
		else
			return (c__request_search_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		// The order of these Add calls defines the slot numbers read by the explicit operator
		// above.
		a.Add(new PBAny(request_id));
		a.Add(new PBAny(service_name));
		a.Add(new PBAny(request_name));
		a.Add(new PBAny(function_name));
		a.Add(new PBAny(input_date));
		a.Add(new PBAny(surname));
		a.Add(new PBAny(given_name));
		a.Add(new PBAny(company_name));
		a.Add(new PBAny(house_no));
		a.Add(new PBAny(house_suffix));
		a.Add(new PBAny(street_name));
		a.Add(new PBAny(street_type));
		a.Add(new PBAny(locality_name));
		a.Add(new PBAny(gis_x_coord));
		a.Add(new PBAny(gis_y_coord));
		a.Add(new PBAny(finalised_ind));
		a.Add(new PBAny(intime_ind));
		a.Add(new PBAny(escalated_ind));
		a.Add(new PBAny(count_only));
		a.Add(new PBAny(facility_name));
		a.Add(new PBAny(facility_no));
		a.Add(new PBAny(request_description));
		return a;
	}
}
