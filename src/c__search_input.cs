using System;
using Sybase.PowerBuilder;

[PBGroup("search_input", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__search_input : PBStructure {
	public PBLong request_id = PBLong.DefaultValue;

	public PBString service_code = PBString.DefaultValue;

	public PBString request_code = PBString.DefaultValue;

	public PBString function_code = PBString.DefaultValue;

	public PBString input_officer = PBString.DefaultValue;

	/// <summary>
	/// The date range is carried as strings, so this structure neither checks nor enforces any date
	/// format.
	/// </summary>
	public PBString request_from_date = PBString.DefaultValue;

	public PBString request_to_date = PBString.DefaultValue;

	public PBString finalised_ind = PBString.DefaultValue;

	public PBString count_only = PBString.DefaultValue;

	public PBString in_time_ind = PBString.DefaultValue;

	public PBString escalated_ind = PBString.DefaultValue;

	public PBString received_via = PBString.DefaultValue;

	public PBString request_description = PBString.DefaultValue;

	public PBString customer_surname = PBString.DefaultValue;

	public PBString customer_given_name = PBString.DefaultValue;

	public PBString company_name = PBString.DefaultValue;

	public PBString house_number = PBString.DefaultValue;

	public PBString gis_x_coord = PBString.DefaultValue;

	public PBString gis_y_coord = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString locality_name = PBString.DefaultValue;

	public PBString address_details = PBString.DefaultValue;

	public PBString facility_type = PBString.DefaultValue;

	public PBString facility_name = PBString.DefaultValue;

	public PBString udf_data = PBString.DefaultValue;

	public PBString action_officer = PBString.DefaultValue;

	public PBString responsible_officer = PBString.DefaultValue;

	public PBString name_type = PBString.DefaultValue;

	public PBString email_address = PBString.DefaultValue;

	public PBString telephone = PBString.DefaultValue;

	public PBString mobile_no = PBString.DefaultValue;

	/// <summary>
	/// This nested array is added as a single slot rather than flattened. It stays the last slot
	/// however many rows it holds.
	/// </summary>
	[PBArray(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));

	public c__search_input() {
	}

	public override Object Clone() {
		c__search_input o = (c__search_input)base.Clone();
		o.request_id = this.request_id;
		o.service_code = this.service_code;
		o.request_code = this.request_code;
		o.function_code = this.function_code;
		o.input_officer = this.input_officer;
		o.request_from_date = this.request_from_date;
		o.request_to_date = this.request_to_date;
		o.finalised_ind = this.finalised_ind;
		o.count_only = this.count_only;
		o.in_time_ind = this.in_time_ind;
		o.escalated_ind = this.escalated_ind;
		o.received_via = this.received_via;
		o.request_description = this.request_description;
		o.customer_surname = this.customer_surname;
		o.customer_given_name = this.customer_given_name;
		o.company_name = this.company_name;
		o.house_number = this.house_number;
		o.gis_x_coord = this.gis_x_coord;
		o.gis_y_coord = this.gis_y_coord;
		o.street_name = this.street_name;
		o.street_type = this.street_type;
		o.locality_name = this.locality_name;
		o.address_details = this.address_details;
		o.facility_type = this.facility_type;
		o.facility_name = this.facility_name;
		o.udf_data = this.udf_data;
		o.action_officer = this.action_officer;
		o.responsible_officer = this.responsible_officer;
		o.name_type = this.name_type;
		o.email_address = this.email_address;
		o.telephone = this.telephone;
		o.mobile_no = this.mobile_no;
		// Only the array is duplicated through Clone. Every other field is assigned as it stands.
		o.udf_dets = (PBUnboundedArray)this.udf_dets.Clone();
		return o;
	}

	/// <summary>
	/// Expects at least 33 slots: a PBLong at slot 1, strings at slots 2 to 32, and the udf_dets
	/// array at slot 33. A non-array value is cast directly, and a null Value gives null.
	/// </summary>
	public static explicit operator c__search_input(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__search_input r = new c__search_input();
			r.request_id = (PBLong)(PBAny)a[1];
			r.service_code = (PBString)(PBAny)a[2];
			r.request_code = (PBString)(PBAny)a[3];
			r.function_code = (PBString)(PBAny)a[4];
			r.input_officer = (PBString)(PBAny)a[5];
			r.request_from_date = (PBString)(PBAny)a[6];
			r.request_to_date = (PBString)(PBAny)a[7];
			r.finalised_ind = (PBString)(PBAny)a[8];
			r.count_only = (PBString)(PBAny)a[9];
			r.in_time_ind = (PBString)(PBAny)a[10];
			r.escalated_ind = (PBString)(PBAny)a[11];
			r.received_via = (PBString)(PBAny)a[12];
			r.request_description = (PBString)(PBAny)a[13];
			r.customer_surname = (PBString)(PBAny)a[14];
			r.customer_given_name = (PBString)(PBAny)a[15];
			r.company_name = (PBString)(PBAny)a[16];
			r.house_number = (PBString)(PBAny)a[17];
			r.gis_x_coord = (PBString)(PBAny)a[18];
			r.gis_y_coord = (PBString)(PBAny)a[19];
			r.street_name = (PBString)(PBAny)a[20];
			r.street_type = (PBString)(PBAny)a[21];
			r.locality_name = (PBString)(PBAny)a[22];
			// From here the layout diverges from c__search_input_v5, where slot 23 is
			// facility_type rather than address_details. Both are strings, so unpacking one
			// structure's array as the other raises no error here but shifts the values silently.
			r.address_details = (PBString)(PBAny)a[23];
			r.facility_type = (PBString)(PBAny)a[24];
			r.facility_name = (PBString)(PBAny)a[25];
			r.udf_data = (PBString)(PBAny)a[26];
			r.action_officer = (PBString)(PBAny)a[27];
			r.responsible_officer = (PBString)(PBAny)a[28];
			r.name_type = (PBString)(PBAny)a[29];
			r.email_address = (PBString)(PBAny)a[30];
			r.telephone = (PBString)(PBAny)a[31];
			r.mobile_no = (PBString)(PBAny)a[32];
			r.udf_dets = (PBUnboundedArray)(PBArray)(PBAny)a[33];
			return r;
		}
		else
			return (c__search_input)v.Value;
	}

	/// <summary>
	/// Each field is wrapped in PBAny in declaration order, giving 33 entries. Keep this list, the
	/// operator's indices and Clone in step whenever a field is added or removed.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(request_id));
		a.Add(new PBAny(service_code));
		a.Add(new PBAny(request_code));
		a.Add(new PBAny(function_code));
		a.Add(new PBAny(input_officer));
		a.Add(new PBAny(request_from_date));
		a.Add(new PBAny(request_to_date));
		a.Add(new PBAny(finalised_ind));
		a.Add(new PBAny(count_only));
		a.Add(new PBAny(in_time_ind));
		a.Add(new PBAny(escalated_ind));
		a.Add(new PBAny(received_via));
		a.Add(new PBAny(request_description));
		a.Add(new PBAny(customer_surname));
		a.Add(new PBAny(customer_given_name));
		a.Add(new PBAny(company_name));
		a.Add(new PBAny(house_number));
		a.Add(new PBAny(gis_x_coord));
		a.Add(new PBAny(gis_y_coord));
		a.Add(new PBAny(street_name));
		a.Add(new PBAny(street_type));
		a.Add(new PBAny(locality_name));
		a.Add(new PBAny(address_details));
		a.Add(new PBAny(facility_type));
		a.Add(new PBAny(facility_name));
		a.Add(new PBAny(udf_data));
		a.Add(new PBAny(action_officer));
		a.Add(new PBAny(responsible_officer));
		a.Add(new PBAny(name_type));
		a.Add(new PBAny(email_address));
		a.Add(new PBAny(telephone));
		a.Add(new PBAny(mobile_no));
		a.Add(new PBAny(udf_dets));
		return a;
	}
}
