/*
 * Holds a service request as a PowerBuilder structure: scalar values, nested detail arrays,
 * notification settings and prompt-time lists. The PBGroup attribute binds the class to the
 * structure named request_input in its library. Clone, the explicit conversion from PBAny, and
 * ToUnboundedAnyArray all walk the same 29 fields in declaration order. ToUnboundedAnyArray
 * flattens the structure into a positional array, and the PBAny conversion reads such an array
 * back by 1-based position. Because of that, any added or reordered field must change in the same
 * position in all three members.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Registers this class as the structure named request_input within the given library, so the
/// PowerBuilder runtime can map it to that structure.
/// </summary>
[PBGroup("request_input", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_input : PBStructure
{
	/// <summary>
	/// Each scalar field starts at its type's DefaultValue rather than null, so a freshly built
	/// instance is fully populated.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	public PBString service_type = PBString.DefaultValue;
	public PBString request_type = PBString.DefaultValue;
	public PBString function_type = PBString.DefaultValue;
	public PBString issue_type = PBString.DefaultValue;
	public PBDateTime request_datetime = PBDateTime.DefaultValue;
	public PBDateTime due_datetime = PBDateTime.DefaultValue;
	public PBString count_only = PBString.DefaultValue;
	public PBString centre = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBString refer_no = PBString.DefaultValue;
	public PBString input_by = PBString.DefaultValue;
	public PBString how_received = PBString.DefaultValue;
	public PBString request_description = PBString.DefaultValue;
	public PBString request_instruction = PBString.DefaultValue;
	/// <summary>
	/// Nested detail lists are unbounded arrays typed by the PBArray attribute; they start empty
	/// and are replaced wholesale by the conversion from PBAny.
	/// </summary>
	[PBArray(typeof(c__customer_name_details))]
	public PBUnboundedArray customer_name_det = new PBUnboundedArray(typeof(c__customer_name_details));
	[PBArray(typeof(c__address_details))]
	public PBUnboundedArray address_det = new PBUnboundedArray(typeof(c__address_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	[PBArray(typeof(c__request_point_details))]
	public PBUnboundedArray req_points = new PBUnboundedArray(typeof(c__request_point_details));
	[PBArray(typeof(c__adhoc_officer_det))]
	public PBUnboundedArray adhoc_officer = new PBUnboundedArray(typeof(c__adhoc_officer_det));
	public PBString notify_insurance_officer = PBString.DefaultValue;
	public PBString notify_customer = PBString.DefaultValue;
	public PBString customer_notify_msg = PBString.DefaultValue;
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray customer_notify_attach = new PBUnboundedStringArray();
	public PBString customer_sms_msg = PBString.DefaultValue;
	public PBString cancel_oninput_notify = PBString.DefaultValue;
	[PBArray(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray prompt_time_date = new PBUnboundedDateTimeArray();
	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray prompt_time_pos_no = new PBUnboundedLongArray();

/// <summary>
/// Starts from base.Clone(), then reassigns each field explicitly. The arrays get their own Clone()
/// call, so the copy holds separate array objects and adding to one array does not affect the
/// other.
/// </summary>
public override object Clone ()
{
	c__request_input cloned = (c__request_input)base.Clone();
	cloned.request_id = this.request_id;
	cloned.service_type = this.service_type;
	cloned.request_type = this.request_type;
	cloned.function_type = this.function_type;
	cloned.issue_type = this.issue_type;
	cloned.request_datetime = this.request_datetime;
	cloned.due_datetime = this.due_datetime;
	cloned.count_only = this.count_only;
	cloned.centre = this.centre;
	cloned.priority = this.priority;
	cloned.refer_no = this.refer_no;
	cloned.input_by = this.input_by;
	cloned.how_received = this.how_received;
	cloned.request_description = this.request_description;
	cloned.request_instruction = this.request_instruction;
	cloned.customer_name_det = (PBUnboundedArray)this.customer_name_det.Clone();
	cloned.address_det = (PBUnboundedArray)this.address_det.Clone();
	cloned.ws_status = this.ws_status;
	cloned.ws_message = this.ws_message;
	cloned.req_points = (PBUnboundedArray)this.req_points.Clone();
	cloned.adhoc_officer = (PBUnboundedArray)this.adhoc_officer.Clone();
	cloned.notify_insurance_officer = this.notify_insurance_officer;
	cloned.notify_customer = this.notify_customer;
	cloned.customer_notify_msg = this.customer_notify_msg;
	cloned.customer_notify_attach = (PBUnboundedStringArray)this.customer_notify_attach.Clone();
	cloned.customer_sms_msg = this.customer_sms_msg;
	cloned.cancel_oninput_notify = this.cancel_oninput_notify;
	cloned.prompt_time_date = (PBUnboundedDateTimeArray)this.prompt_time_date.Clone();
	cloned.prompt_time_pos_no = (PBUnboundedLongArray)this.prompt_time_pos_no.Clone();
	return cloned;
}

/// <summary>
/// Accepts either form of the structure. An unbounded array is read positionally, with element 1 as
/// request_id through element 29 as prompt_time_pos_no, matching the order ToUnboundedAnyArray
/// writes. Any other value is cast directly to c__request_input.
/// </summary>
public static explicit operator c__request_input (PBAny v)
{
	if (v.Value is PBUnboundedArray) {
		// Each element is wrapped back into PBAny and then cast to the field's type, so an element
		// of the wrong type at a position fails at that field's cast.
		PBUnboundedArray pba = (PBUnboundedArray)((PBArray)v);
		c__request_input s = new c__request_input();
		s.request_id = (PBLong)(PBAny)pba[1];
		s.service_type = (PBString)(PBAny)pba[2];
		s.request_type = (PBString)(PBAny)pba[3];
		s.function_type = (PBString)(PBAny)pba[4];
		s.issue_type = (PBString)(PBAny)pba[5];
		s.request_datetime = (PBDateTime)(PBAny)pba[6];
		s.due_datetime = (PBDateTime)(PBAny)pba[7];
		s.count_only = (PBString)(PBAny)pba[8];
		s.centre = (PBString)(PBAny)pba[9];
		s.priority = (PBString)(PBAny)pba[10];
		s.refer_no = (PBString)(PBAny)pba[11];
		s.input_by = (PBString)(PBAny)pba[12];
		s.how_received = (PBString)(PBAny)pba[13];
		s.request_description = (PBString)(PBAny)pba[14];
		s.request_instruction = (PBString)(PBAny)pba[15];
		// Nested arrays occupy a single slot each and are taken over as they are, not rebuilt
		// element by element.
		s.customer_name_det = (PBUnboundedArray)(PBAny)pba[16];
		s.address_det = (PBUnboundedArray)(PBAny)pba[17];
		s.ws_status = (PBLong)(PBAny)pba[18];
		s.ws_message = (PBString)(PBAny)pba[19];
		s.req_points = (PBUnboundedArray)(PBAny)pba[20];
		s.adhoc_officer = (PBUnboundedArray)(PBAny)pba[21];
		s.notify_insurance_officer = (PBString)(PBAny)pba[22];
		s.notify_customer = (PBString)(PBAny)pba[23];
		s.customer_notify_msg = (PBString)(PBAny)pba[24];
		s.customer_notify_attach = (PBUnboundedStringArray)(PBAny)pba[25];
		s.customer_sms_msg = (PBString)(PBAny)pba[26];
		s.cancel_oninput_notify = (PBString)(PBAny)pba[27];
		s.prompt_time_date = (PBUnboundedDateTimeArray)(PBAny)pba[28];
		s.prompt_time_pos_no = (PBUnboundedLongArray)(PBAny)pba[29];
		return s;
	} else {
		// A plain reference cast: a null value returns null, and a value of any other type throws
		// InvalidCastException.
		return (c__request_input)v.Value;
	}
}
/// <summary>
/// Produces 29 elements in declaration order, each wrapped in PBAny. For example, request_id lands
/// at position 1 and prompt_time_pos_no at 29, matching the indices the PBAny conversion reads.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray() {
	PBUnboundedAnyArray pba = new PBUnboundedAnyArray();
	pba.Add(new PBAny(this.request_id));
	pba.Add(new PBAny(this.service_type));
	pba.Add(new PBAny(this.request_type));
	pba.Add(new PBAny(this.function_type));
	pba.Add(new PBAny(this.issue_type));
	pba.Add(new PBAny(this.request_datetime));
	pba.Add(new PBAny(this.due_datetime));
	pba.Add(new PBAny(this.count_only));
	pba.Add(new PBAny(this.centre));
	pba.Add(new PBAny(this.priority));
	pba.Add(new PBAny(this.refer_no));
	pba.Add(new PBAny(this.input_by));
	pba.Add(new PBAny(this.how_received));
	pba.Add(new PBAny(this.request_description));
	pba.Add(new PBAny(this.request_instruction));
	// Array fields are added as one element each, holding the whole array, not flattened into
	// their items.
	pba.Add(new PBAny(this.customer_name_det));
	pba.Add(new PBAny(this.address_det));
	pba.Add(new PBAny(this.ws_status));
	pba.Add(new PBAny(this.ws_message));
	pba.Add(new PBAny(this.req_points));
	pba.Add(new PBAny(this.adhoc_officer));
	pba.Add(new PBAny(this.notify_insurance_officer));
	pba.Add(new PBAny(this.notify_customer));
	pba.Add(new PBAny(this.customer_notify_msg));
	pba.Add(new PBAny(this.customer_notify_attach));
	pba.Add(new PBAny(this.customer_sms_msg));
	pba.Add(new PBAny(this.cancel_oninput_notify));
	pba.Add(new PBAny(this.prompt_time_date));
	pba.Add(new PBAny(this.prompt_time_pos_no));
	return pba;
}
}
