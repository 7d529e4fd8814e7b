using System;
using Sybase.PowerBuilder;

/// <summary>
/// Shares its first 49 fields, in the same order and with the same types, with c__request_details.
/// Then come four officer division and department strings at 50 to 53, and three arrays of customer
/// names, addresses and facilities at 54 to 56.
/// </summary>
[PBGroup("request_details_sb", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_details_sb : PBStructure {
	public PBLong request_id = PBLong.DefaultValue;

	public PBString service_code = PBString.DefaultValue;

	public PBString request_code = PBString.DefaultValue;

	public PBString function_code = PBString.DefaultValue;

	public PBString service_name = PBString.DefaultValue;

	public PBString request_name = PBString.DefaultValue;

	public PBString function_name = PBString.DefaultValue;

	public PBString request_type_code = PBString.DefaultValue;

	public PBString request_type = PBString.DefaultValue;

	public PBDateTime request_datetime = PBDateTime.DefaultValue;

	public PBDateTime due_datetime = PBDateTime.DefaultValue;

	public PBDateTime status_datetime = PBDateTime.DefaultValue;

	public PBString division_code = PBString.DefaultValue;

	public PBString division_name = PBString.DefaultValue;

	public PBString department_code = PBString.DefaultValue;

	public PBString department_name = PBString.DefaultValue;

	public PBString provider_code = PBString.DefaultValue;

	public PBString provider_name = PBString.DefaultValue;

	public PBString outcome_code = PBString.DefaultValue;

	public PBString outcome = PBString.DefaultValue;

	public PBString in_time_ind = PBString.DefaultValue;

	public PBString finalised_ind = PBString.DefaultValue;

	public PBString count_only = PBString.DefaultValue;

	public PBString centre_code = PBString.DefaultValue;

	public PBString centre_name = PBString.DefaultValue;

	public PBString priority_code = PBString.DefaultValue;

	public PBString priority = PBString.DefaultValue;

	public PBString status = PBString.DefaultValue;

	public PBString refer_no = PBString.DefaultValue;

	public PBString officer_responsible_code = PBString.DefaultValue;

	public PBString officer_responsible_name = PBString.DefaultValue;

	public PBString input_by_code = PBString.DefaultValue;

	public PBString input_by_name = PBString.DefaultValue;

	public PBString how_received_code = PBString.DefaultValue;

	public PBString how_received_name = PBString.DefaultValue;

	public PBString request_description = PBString.DefaultValue;

	public PBString request_instruction = PBString.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBString request_comments = PBString.DefaultValue;

	public PBLong name_id = PBLong.DefaultValue;

	public PBLong address_id = PBLong.DefaultValue;

	public PBLong location_id = PBLong.DefaultValue;

	public PBString escalated_ind = PBString.DefaultValue;

	public PBString with_action = PBString.DefaultValue;

	public PBString address_type = PBString.DefaultValue;

	public PBString address_desc = PBString.DefaultValue;

	public PBLong audit_count = PBLong.DefaultValue;

	public PBString status_code = PBString.DefaultValue;

	/// <summary>
	/// Positions 50 to 53 are resp_officer_div, resp_officer_dep, input_officer_div and
	/// input_officer_dep. In c__request_details, position 50 is notify_customer_ind instead.
	/// </summary>
	public PBString resp_officer_div = PBString.DefaultValue;

	public PBString resp_officer_dep = PBString.DefaultValue;

	public PBString input_officer_div = PBString.DefaultValue;

	public PBString input_officer_dep = PBString.DefaultValue;

	/// <summary>
	/// Each of the three arrays is typed by its PBArray attribute, and Clone copies each one
	/// separately.
	/// </summary>
	[PBArray(typeof(c__customer_name_details))]
	public PBUnboundedArray customer_name_det = new PBUnboundedArray(typeof(c__customer_name_details));

	[PBArray(typeof(c__address_details))]
	public PBUnboundedArray address_det = new PBUnboundedArray(typeof(c__address_details));

	[PBArray(typeof(c__facility_details))]
	public PBUnboundedArray facility_det = new PBUnboundedArray(typeof(c__facility_details));

	public c__request_details_sb() {
	}

	/// <summary>
	/// Scalars are assigned, and the three arrays are cloned so the copy does not share them with
	/// this record.
	/// </summary>
	public override Object Clone() {
		c__request_details_sb o = (c__request_details_sb)base.Clone();
		o.request_id = this.request_id;
		o.service_code = this.service_code;
		o.request_code = this.request_code;
		o.function_code = this.function_code;
		o.service_name = this.service_name;
		o.request_name = this.request_name;
		o.function_name = this.function_name;
		o.request_type_code = this.request_type_code;
		o.request_type = this.request_type;
		o.request_datetime = this.request_datetime;
		o.due_datetime = this.due_datetime;
		o.status_datetime = this.status_datetime;
		o.division_code = this.division_code;
		o.division_name = this.division_name;
		o.department_code = this.department_code;
		o.department_name = this.department_name;
		o.provider_code = this.provider_code;
		o.provider_name = this.provider_name;
		o.outcome_code = this.outcome_code;
		o.outcome = this.outcome;
		o.in_time_ind = this.in_time_ind;
		o.finalised_ind = this.finalised_ind;
		o.count_only = this.count_only;
		o.centre_code = this.centre_code;
		o.centre_name = this.centre_name;
		o.priority_code = this.priority_code;
		o.priority = this.priority;
		o.status = this.status;
		o.refer_no = this.refer_no;
		o.officer_responsible_code = this.officer_responsible_code;
		o.officer_responsible_name = this.officer_responsible_name;
		o.input_by_code = this.input_by_code;
		o.input_by_name = this.input_by_name;
		o.how_received_code = this.how_received_code;
		o.how_received_name = this.how_received_name;
		o.request_description = this.request_description;
		o.request_instruction = this.request_instruction;
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.request_comments = this.request_comments;
		o.name_id = this.name_id;
		o.address_id = this.address_id;
		o.location_id = this.location_id;
		o.escalated_ind = this.escalated_ind;
		o.with_action = this.with_action;
		o.address_type = this.address_type;
		o.address_desc = this.address_desc;
		o.audit_count = this.audit_count;
		o.status_code = this.status_code;
		o.resp_officer_div = this.resp_officer_div;
		o.resp_officer_dep = this.resp_officer_dep;
		o.input_officer_div = this.input_officer_div;
		o.input_officer_dep = this.input_officer_dep;
		// Assigning these arrays instead of cloning them would make the copy and this record share
		// them.
		o.customer_name_det = (PBUnboundedArray)this.customer_name_det.Clone();
		o.address_det = (PBUnboundedArray)this.address_det.Clone();
		o.facility_det = (PBUnboundedArray)this.facility_det.Clone();
		return o;
	}

	public static explicit operator c__request_details_sb(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_details_sb r = new c__request_details_sb();
			// Position 1 is request_id and 56 is facility_det; every index must match the Add
			// order in ToUnboundedAnyArray.
			r.request_id = (PBLong)(PBAny)a[1];
			r.service_code = (PBString)(PBAny)a[2];
			r.request_code = (PBString)(PBAny)a[3];
			r.function_code = (PBString)(PBAny)a[4];
			r.service_name = (PBString)(PBAny)a[5];
			r.request_name = (PBString)(PBAny)a[6];
			r.function_name = (PBString)(PBAny)a[7];
			r.request_type_code = (PBString)(PBAny)a[8];
			r.request_type = (PBString)(PBAny)a[9];
			// Positions 10 to 12 hold the three date-times.
			r.request_datetime = (PBDateTime)(PBAny)a[10];
			r.due_datetime = (PBDateTime)(PBAny)a[11];
			r.status_datetime = (PBDateTime)(PBAny)a[12];
			r.division_code = (PBString)(PBAny)a[13];
			r.division_name = (PBString)(PBAny)a[14];
			r.department_code = (PBString)(PBAny)a[15];
			r.department_name = (PBString)(PBAny)a[16];
			r.provider_code = (PBString)(PBAny)a[17];
			r.provider_name = (PBString)(PBAny)a[18];
			r.outcome_code = (PBString)(PBAny)a[19];
			r.outcome = (PBString)(PBAny)a[20];
			r.in_time_ind = (PBString)(PBAny)a[21];
			r.finalised_ind = (PBString)(PBAny)a[22];
			r.count_only = (PBString)(PBAny)a[23];
			r.centre_code = (PBString)(PBAny)a[24];
			r.centre_name = (PBString)(PBAny)a[25];
			r.priority_code = (PBString)(PBAny)a[26];
			r.priority = (PBString)(PBAny)a[27];
			r.status = (PBString)(PBAny)a[28];
			r.refer_no = (PBString)(PBAny)a[29];
			r.officer_responsible_code = (PBString)(PBAny)a[30];
			r.officer_responsible_name = (PBString)(PBAny)a[31];
			r.input_by_code = (PBString)(PBAny)a[32];
			r.input_by_name = (PBString)(PBAny)a[33];
			r.how_received_code = (PBString)(PBAny)a[34];
			r.how_received_name = (PBString)(PBAny)a[35];
			r.request_description = (PBString)(PBAny)a[36];
			r.request_instruction = (PBString)(PBAny)a[37];
			// ws_status and ws_message are at 38 and 39 here too, not first.
			r.ws_status = (PBLong)(PBAny)a[38];
			r.ws_message = (PBString)(PBAny)a[39];
			r.request_comments = (PBString)(PBAny)a[40];
			r.name_id = (PBLong)(PBAny)a[41];
			r.address_id = (PBLong)(PBAny)a[42];
			r.location_id = (PBLong)(PBAny)a[43];
			r.escalated_ind = (PBString)(PBAny)a[44];
			r.with_action = (PBString)(PBAny)a[45];
			r.address_type = (PBString)(PBAny)a[46];
			r.address_desc = (PBString)(PBAny)a[47];
			r.audit_count = (PBLong)(PBAny)a[48];
			// Position 49 is the last one shared with c__request_details.
			r.status_code = (PBString)(PBAny)a[49];
			// From 50 on, an array written by c__request_details holds different values, so it
			// must not be unpacked here.
			r.resp_officer_div = (PBString)(PBAny)a[50];
			r.resp_officer_dep = (PBString)(PBAny)a[51];
			r.input_officer_div = (PBString)(PBAny)a[52];
			r.input_officer_dep = (PBString)(PBAny)a[53];
			// Positions 54 to 56 each hold a whole array wrapped in a PBAny, and the cast goes
			// through PBArray to reach PBUnboundedArray.
			r.customer_name_det = (PBUnboundedArray)(PBArray)(PBAny)a[54];
			r.address_det = (PBUnboundedArray)(PBArray)(PBAny)a[55];
			r.facility_det = (PBUnboundedArray)(PBArray)(PBAny)a[56];
			return r;
		}
		else
			return (c__request_details_sb)v.Value;
	}

	/// <summary>
	/// Writes 56 values in declaration order. The unpacking operator reads them back by position,
	/// so a new field must go at the same index in both.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(request_id));
		a.Add(new PBAny(service_code));
		a.Add(new PBAny(request_code));
		a.Add(new PBAny(function_code));
		a.Add(new PBAny(service_name));
		a.Add(new PBAny(request_name));
		a.Add(new PBAny(function_name));
		a.Add(new PBAny(request_type_code));
		a.Add(new PBAny(request_type));
		a.Add(new PBAny(request_datetime));
		a.Add(new PBAny(due_datetime));
		a.Add(new PBAny(status_datetime));
		a.Add(new PBAny(division_code));
		a.Add(new PBAny(division_name));
		a.Add(new PBAny(department_code));
		a.Add(new PBAny(department_name));
		a.Add(new PBAny(provider_code));
		a.Add(new PBAny(provider_name));
		a.Add(new PBAny(outcome_code));
		a.Add(new PBAny(outcome));
		a.Add(new PBAny(in_time_ind));
		a.Add(new PBAny(finalised_ind));
		a.Add(new PBAny(count_only));
		a.Add(new PBAny(centre_code));
		a.Add(new PBAny(centre_name));
		a.Add(new PBAny(priority_code));
		a.Add(new PBAny(priority));
		a.Add(new PBAny(status));
		a.Add(new PBAny(refer_no));
		a.Add(new PBAny(officer_responsible_code));
		a.Add(new PBAny(officer_responsible_name));
		a.Add(new PBAny(input_by_code));
		a.Add(new PBAny(input_by_name));
		a.Add(new PBAny(how_received_code));
		a.Add(new PBAny(how_received_name));
		a.Add(new PBAny(request_description));
		a.Add(new PBAny(request_instruction));
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(request_comments));
		a.Add(new PBAny(name_id));
		a.Add(new PBAny(address_id));
		a.Add(new PBAny(location_id));
		a.Add(new PBAny(escalated_ind));
		a.Add(new PBAny(with_action));
		a.Add(new PBAny(address_type));
		a.Add(new PBAny(address_desc));
		a.Add(new PBAny(audit_count));
		// Position 49, status_code, ends the part shared with c__request_details.
		a.Add(new PBAny(status_code));
		a.Add(new PBAny(resp_officer_div));
		a.Add(new PBAny(resp_officer_dep));
		a.Add(new PBAny(input_officer_div));
		a.Add(new PBAny(input_officer_dep));
		// Each array goes in as a single value at one position, not spread over several.
		a.Add(new PBAny(customer_name_det));
		a.Add(new PBAny(address_det));
		a.Add(new PBAny(facility_det));
		return a;
	}
}
