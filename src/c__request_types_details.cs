/*
 * Holds one request-type record as a PowerBuilder structure of 49 fields and converts it to and
 * from a positional array of Any values. ToUnboundedAnyArray writes the fields out in declaration
 * order, and the explicit conversion from PBAny reads them back by the same positions, so the two
 * must stay aligned field for field. Clone copies the base structure and then every field onto the
 * copy, giving the officer list the array returned by its own Clone call. Every field starts from
 * its type's default value, except the officer list, which starts as an empty array typed to
 * c__adhoc_officer_det.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("request_types_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_types_details : PBStructure
{
	/// <summary>
	/// Builds the copy in two steps: the base class creates the object, then each of the 49 fields
	/// is written onto it explicitly. A field added to the class but not listed here keeps its
	/// initializer value on the copy instead of the source's value.
	/// </summary>
	public override object Clone()
	{
		// The cast only succeeds if base.Clone returns an instance of this class; every field set
		// below overwrites whatever that base copy holds.
		c__request_types_details dest = (c__request_types_details)base.Clone();
		dest.service_code = this.service_code;
		dest.request_code = this.request_code;
		dest.request_name = this.request_name;
		dest.count_only = this.count_only;
		dest.priority = this.priority;
		dest.response_days = this.response_days;
		dest.response_hrs = this.response_hrs;
		dest.response_mins = this.response_mins;
		dest.include_sat = this.include_sat;
		dest.include_sun = this.include_sun;
		dest.include_holiday = this.include_holiday;
		dest.include_sholiday = this.include_sholiday;
		dest.notify_client = this.notify_client;
		dest.provider = this.provider;
		dest.request_note = this.request_note;
		dest.responsible_code = this.responsible_code;
		dest.mail_notify = this.mail_notify;
		dest.assign_to_input_officer = this.assign_to_input_officer;
		dest.on_date = this.on_date;
		dest.max_no = this.max_no;
		dest.name_type = this.name_type;
		dest.count_ind = this.count_ind;
		dest.need_provider = this.need_provider;
		dest.need_function = this.need_function;
		dest.esc_notify = this.esc_notify;
		dest.esc_officer = this.esc_officer;
		dest.active_ind = this.active_ind;
		dest.resp_from_actns = this.resp_from_actns;
		dest.set_in_out_ind = this.set_in_out_ind;
		dest.set_esc_ind = this.set_esc_ind;
		dest.cal_code = this.cal_code;
		dest.weekend_ind = this.weekend_ind;
		dest.allowance_no = this.allowance_no;
		dest.allowance_day = this.allowance_day;
		dest.allowance_month = this.allowance_month;
		dest.request_auto_help_notes = this.request_auto_help_notes;
		dest.customer_notify = this.customer_notify;
		dest.edms_autosave_attach = this.edms_autosave_attach;
		// The officer list is the only field set from a Clone call instead of by plain assignment,
		// so the copy receives the array returned by Clone rather than the source's own array
		// reference.
		dest.adhoc_officers = (PBUnboundedArray)this.adhoc_officers.Clone();
		dest.edms_link = this.edms_link;
		dest.email_notify_message = this.email_notify_message;
		dest.email_notify_subject = this.email_notify_subject;
		dest.email_notify_doc = this.email_notify_doc;
		dest.sms_notify_message = this.sms_notify_message;
		dest.edit_cust_notify = this.edit_cust_notify;
		dest.edit_sms_notify = this.edit_sms_notify;
		dest.name_type_desc = this.name_type_desc;
		dest.notify_cnt = this.notify_cnt;
		dest.request_completion = this.request_completion;
		return dest;
	}

	/// <summary>
	/// Accepts either a positional array of values or a PBAny that already wraps this structure,
	/// and returns a structure in both cases.
	/// </summary>
	public static explicit operator c__request_types_details(PBAny v)
	{
		// The array form is the layout produced by ToUnboundedAnyArray, so that output converts
		// straight back into a structure.
		if (v.Value is PBUnboundedArray)
		{
			// The value is cast to PBArray first and then to PBUnboundedArray, so the indexer
			// below can be used on it.
			PBUnboundedArray pbarray = (PBUnboundedArray)(PBArray)v;
			c__request_types_details strRet = new c__request_types_details();
			// Positions are read from 1 in declaration order. For example, response_days is the
			// sixth field written by ToUnboundedAnyArray and is read here from pbarray[6]. A slot
			// holding the wrong kind of value fails its cast.
			strRet.service_code = (PBString)(PBAny)pbarray[1];
			strRet.request_code = (PBString)(PBAny)pbarray[2];
			strRet.request_name = (PBString)(PBAny)pbarray[3];
			strRet.count_only = (PBString)(PBAny)pbarray[4];
			strRet.priority = (PBString)(PBAny)pbarray[5];
			strRet.response_days = (PBLong)(PBAny)pbarray[6];
			strRet.response_hrs = (PBLong)(PBAny)pbarray[7];
			strRet.response_mins = (PBLong)(PBAny)pbarray[8];
			strRet.include_sat = (PBString)(PBAny)pbarray[9];
			strRet.include_sun = (PBString)(PBAny)pbarray[10];
			strRet.include_holiday = (PBString)(PBAny)pbarray[11];
			strRet.include_sholiday = (PBString)(PBAny)pbarray[12];
			strRet.notify_client = (PBString)(PBAny)pbarray[13];
			strRet.provider = (PBString)(PBAny)pbarray[14];
			strRet.request_note = (PBString)(PBAny)pbarray[15];
			strRet.responsible_code = (PBString)(PBAny)pbarray[16];
			strRet.mail_notify = (PBString)(PBAny)pbarray[17];
			strRet.assign_to_input_officer = (PBString)(PBAny)pbarray[18];
			strRet.on_date = (PBDateTime)(PBAny)pbarray[19];
			strRet.max_no = (PBLong)(PBAny)pbarray[20];
			strRet.name_type = (PBString)(PBAny)pbarray[21];
			strRet.count_ind = (PBString)(PBAny)pbarray[22];
			strRet.need_provider = (PBString)(PBAny)pbarray[23];
			strRet.need_function = (PBString)(PBAny)pbarray[24];
			strRet.esc_notify = (PBString)(PBAny)pbarray[25];
			strRet.esc_officer = (PBString)(PBAny)pbarray[26];
			strRet.active_ind = (PBString)(PBAny)pbarray[27];
			strRet.resp_from_actns = (PBString)(PBAny)pbarray[28];
			strRet.set_in_out_ind = (PBString)(PBAny)pbarray[29];
			strRet.set_esc_ind = (PBString)(PBAny)pbarray[30];
			strRet.cal_code = (PBString)(PBAny)pbarray[31];
			strRet.weekend_ind = (PBString)(PBAny)pbarray[32];
			strRet.allowance_no = (PBLong)(PBAny)pbarray[33];
			strRet.allowance_day = (PBLong)(PBAny)pbarray[34];
			strRet.allowance_month = (PBLong)(PBAny)pbarray[35];
			strRet.request_auto_help_notes = (PBString)(PBAny)pbarray[36];
			strRet.customer_notify = (PBString)(PBAny)pbarray[37];
			strRet.edms_autosave_attach = (PBString)(PBAny)pbarray[38];
			// Position 39 holds the whole officer list as one element, which is unwrapped back
			// into an unbounded array rather than a single value.
			strRet.adhoc_officers = (PBUnboundedArray)(PBArray)(PBAny)pbarray[39];
			strRet.edms_link = (PBString)(PBAny)pbarray[40];
			strRet.email_notify_message = (PBString)(PBAny)pbarray[41];
			strRet.email_notify_subject = (PBString)(PBAny)pbarray[42];
			strRet.email_notify_doc = (PBString)(PBAny)pbarray[43];
			strRet.sms_notify_message = (PBString)(PBAny)pbarray[44];
			strRet.edit_cust_notify = (PBString)(PBAny)pbarray[45];
			strRet.edit_sms_notify = (PBString)(PBAny)pbarray[46];
			strRet.name_type_desc = (PBString)(PBAny)pbarray[47];
			strRet.notify_cnt = (PBLong)(PBAny)pbarray[48];
			strRet.request_completion = (PBString)(PBAny)pbarray[49];
			// The new structure is built with the default constructor, so any field not set above
			// keeps its default value.
			return strRet;
		}
		else
		{
			// Any value that is not an unbounded array must already be this structure. A value of
			// another type fails this cast, while a null value passes through as null.
			return (c__request_types_details)v.Value;
		}
	}

	/// <summary>
	/// Produces the positional form read by the explicit conversion operator: one PBAny per field,
	/// appended in the same order the operator's indexes expect, 49 entries in all.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ansarray = new PBUnboundedAnyArray();
		// The order of these Add calls is the contract with the operator above. Inserting or
		// reordering a line here without the matching change there shifts every later field by one
		// slot.
		ansarray.Add(new PBAny(this.service_code));
		ansarray.Add(new PBAny(this.request_code));
		ansarray.Add(new PBAny(this.request_name));
		ansarray.Add(new PBAny(this.count_only));
		ansarray.Add(new PBAny(this.priority));
		ansarray.Add(new PBAny(this.response_days));
		ansarray.Add(new PBAny(this.response_hrs));
		ansarray.Add(new PBAny(this.response_mins));
		ansarray.Add(new PBAny(this.include_sat));
		ansarray.Add(new PBAny(this.include_sun));
		ansarray.Add(new PBAny(this.include_holiday));
		ansarray.Add(new PBAny(this.include_sholiday));
		ansarray.Add(new PBAny(this.notify_client));
		ansarray.Add(new PBAny(this.provider));
		ansarray.Add(new PBAny(this.request_note));
		ansarray.Add(new PBAny(this.responsible_code));
		ansarray.Add(new PBAny(this.mail_notify));
		ansarray.Add(new PBAny(this.assign_to_input_officer));
		ansarray.Add(new PBAny(this.on_date));
		ansarray.Add(new PBAny(this.max_no));
		ansarray.Add(new PBAny(this.name_type));
		ansarray.Add(new PBAny(this.count_ind));
		ansarray.Add(new PBAny(this.need_provider));
		ansarray.Add(new PBAny(this.need_function));
		ansarray.Add(new PBAny(this.esc_notify));
		ansarray.Add(new PBAny(this.esc_officer));
		ansarray.Add(new PBAny(this.active_ind));
		ansarray.Add(new PBAny(this.resp_from_actns));
		ansarray.Add(new PBAny(this.set_in_out_ind));
		ansarray.Add(new PBAny(this.set_esc_ind));
		ansarray.Add(new PBAny(this.cal_code));
		ansarray.Add(new PBAny(this.weekend_ind));
		ansarray.Add(new PBAny(this.allowance_no));
		ansarray.Add(new PBAny(this.allowance_day));
		ansarray.Add(new PBAny(this.allowance_month));
		ansarray.Add(new PBAny(this.request_auto_help_notes));
		ansarray.Add(new PBAny(this.customer_notify));
		ansarray.Add(new PBAny(this.edms_autosave_attach));
		// The officer list goes in as one entry wrapping the whole array, not as one entry per
		// officer, so the array always has 49 entries whatever the list's size.
		ansarray.Add(new PBAny(this.adhoc_officers));
		ansarray.Add(new PBAny(this.edms_link));
		ansarray.Add(new PBAny(this.email_notify_message));
		ansarray.Add(new PBAny(this.email_notify_subject));
		ansarray.Add(new PBAny(this.email_notify_doc));
		ansarray.Add(new PBAny(this.sms_notify_message));
		ansarray.Add(new PBAny(this.edit_cust_notify));
		ansarray.Add(new PBAny(this.edit_sms_notify));
		ansarray.Add(new PBAny(this.name_type_desc));
		ansarray.Add(new PBAny(this.notify_cnt));
		ansarray.Add(new PBAny(this.request_completion));
		return ansarray;
	}

	#region Instance Variables
	/// <summary>
	/// Field order below matches the order used by Clone, the conversion operator and
	/// ToUnboundedAnyArray. A new field has to be added to all three to survive copying and array
	/// round trips.
	/// </summary>
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString count_only = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	/// <summary>
	/// The three response fields are separate long values rather than a single duration, and each
	/// is copied and converted on its own.
	/// </summary>
	public PBLong response_days = PBLong.DefaultValue;
	public PBLong response_hrs = PBLong.DefaultValue;
	public PBLong response_mins = PBLong.DefaultValue;
	public PBString include_sat = PBString.DefaultValue;
	public PBString include_sun = PBString.DefaultValue;
	public PBString include_holiday = PBString.DefaultValue;
	public PBString include_sholiday = PBString.DefaultValue;
	public PBString notify_client = PBString.DefaultValue;
	public PBString provider = PBString.DefaultValue;
	public PBString request_note = PBString.DefaultValue;
	public PBString responsible_code = PBString.DefaultValue;
	public PBString mail_notify = PBString.DefaultValue;
	public PBString assign_to_input_officer = PBString.DefaultValue;
	/// <summary>
	/// on_date is the only date-time field and is carried as PBDateTime through both the array form
	/// and Clone.
	/// </summary>
	public PBDateTime on_date = PBDateTime.DefaultValue;
	public PBLong max_no = PBLong.DefaultValue;
	public PBString name_type = PBString.DefaultValue;
	public PBString count_ind = PBString.DefaultValue;
	public PBString need_provider = PBString.DefaultValue;
	public PBString need_function = PBString.DefaultValue;
	public PBString esc_notify = PBString.DefaultValue;
	public PBString esc_officer = PBString.DefaultValue;
	public PBString active_ind = PBString.DefaultValue;
	public PBString resp_from_actns = PBString.DefaultValue;
	public PBString set_in_out_ind = PBString.DefaultValue;
	public PBString set_esc_ind = PBString.DefaultValue;
	public PBString cal_code = PBString.DefaultValue;
	public PBString weekend_ind = PBString.DefaultValue;
	public PBLong allowance_no = PBLong.DefaultValue;
	public PBLong allowance_day = PBLong.DefaultValue;
	public PBLong allowance_month = PBLong.DefaultValue;
	public PBString request_auto_help_notes = PBString.DefaultValue;
	public PBString customer_notify = PBString.DefaultValue;
	public PBString edms_autosave_attach = PBString.DefaultValue;
	/// <summary>
	/// The attribute records the element type of the array for the runtime, matching the element
	/// type passed to the constructor on the next line.
	/// </summary>
	[PBArrayAttribute(typeof(c__adhoc_officer_det))]
	public PBUnboundedArray adhoc_officers = new PBUnboundedArray(typeof(c__adhoc_officer_det));
	public PBString edms_link = PBString.DefaultValue;
	public PBString email_notify_message = PBString.DefaultValue;
	public PBString email_notify_subject = PBString.DefaultValue;
	public PBString email_notify_doc = PBString.DefaultValue;
	public PBString sms_notify_message = PBString.DefaultValue;
	public PBString edit_cust_notify = PBString.DefaultValue;
	public PBString edit_sms_notify = PBString.DefaultValue;
	public PBString name_type_desc = PBString.DefaultValue;
	public PBLong notify_cnt = PBLong.DefaultValue;
	public PBString request_completion = PBString.DefaultValue;
	#endregion

	/// <summary>
	/// Does nothing beyond the base constructor; every field value comes from the initializers
	/// above.
	/// </summary>
	public c__request_types_details() : base()
	{
	}
}
