/*
 * Holds one record of 51 typed fields for a PowerBuilder structure and moves it between the
 * structure form and a positional PBAny array form. Clone makes a field-by-field copy. The
 * explicit cast from PBAny either rebuilds a record from a 1-based array of PBAny elements or
 * unwraps a record already stored in the PBAny. ToUnboundedAnyArray goes the other way and
 * flattens the fields into an array. The field declarations, the indices read by the cast and the
 * Add order in ToUnboundedAnyArray all follow the same order, so a field added, removed or moved
 * in one place must change in all three.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;

#pragma warning disable 0219, 0414, 0618

/// <summary>
/// The attribute marks the class as a Structure-type group named function_types_details and ties it
/// to the library path given.
/// </summary>
[PBGroup("function_types_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__function_types_details : PBStructure {
	#region Instance Variables

	/// <summary>
	/// Every field starts from its PB type's DefaultValue instead of null. So a new instance, or a
	/// freshly cast one before its fields are set, still holds a value of the right PB type in each
	/// slot.
	/// </summary>
	public PBString service_code = PBString.DefaultValue;

	public PBString request_code = PBString.DefaultValue;

	public PBString function_code = PBString.DefaultValue;

	public PBString function_name = PBString.DefaultValue;

	public PBString count_only = PBString.DefaultValue;

	public PBString priority = PBString.DefaultValue;

	/// <summary>
	/// Of the 51 fields, response_days, response_hrs and response_mins are three of the PBLong
	/// ones. They sit at positions 7, 8 and 9 of the positional array.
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

	public PBString function_note = PBString.DefaultValue;

	public PBString responsible_code = PBString.DefaultValue;

	public PBString mail_notify = PBString.DefaultValue;

	public PBString assign_to_input_officer = PBString.DefaultValue;

	/// <summary>
	/// on_date is the only PBDateTime field, at position 20. An array being cast in must hold a
	/// value at that slot that casts to PBDateTime.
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

	public PBString oride_ind = PBString.DefaultValue;

	public PBString cal_code = PBString.DefaultValue;

	public PBString weekend_ind = PBString.DefaultValue;

	public PBLong allowance_no = PBLong.DefaultValue;

	public PBLong allowance_day = PBLong.DefaultValue;

	public PBLong allowance_month = PBLong.DefaultValue;

	public PBString function_auto_help_notes = PBString.DefaultValue;

	public PBString customer_notify = PBString.DefaultValue;

	public PBString edms_autosave_attach = PBString.DefaultValue;

	/// <summary>
	/// The PBArray attribute declares c__adhoc_officer_det as the element type. adhoc_officers is
	/// the only array-valued field and travels as a single element at position 41, not spread
	/// across several slots.
	/// </summary>
	[PBArray(typeof(c__adhoc_officer_det))]
	public PBUnboundedArray adhoc_officers = new PBUnboundedArray(typeof(c__adhoc_officer_det));

	public PBString edms_link = PBString.DefaultValue;

	public PBString email_notify_message = PBString.DefaultValue;

	public PBString email_notify_subject = PBString.DefaultValue;

	public PBString email_notify_doc = PBString.DefaultValue;

	public PBString sms_notify_message = PBString.DefaultValue;

	public PBString edit_cust_notify = PBString.DefaultValue;

	public PBString edit_sms_notify = PBString.DefaultValue;

	public PBString name_type_desc = PBString.DefaultValue;

	/// <summary>
	/// notify_cnt is the last PBLong field, at position 50, just before request_completion.
	/// </summary>
	public PBLong notify_cnt = PBLong.DefaultValue;

	public PBString request_completion = PBString.DefaultValue;

	#endregion

	#region Constructors

	/// <summary>
	/// The cast from an array needs this parameterless constructor, because it creates an empty
	/// record before assigning each field from its position.
	/// </summary>
	public c__function_types_details() {}

	#endregion

	#region Methods

	#pragma warning disable 436

	/// <summary>
	/// Clone lets the base class make the copy, then reassigns every field explicitly from this
	/// instance. Each of the 50 non-array fields is assigned directly.
	/// </summary>
	public override object Clone() {
		c__function_types_details clone = (c__function_types_details)base.Clone();
		clone.service_code = this.service_code;
		clone.request_code = this.request_code;
		clone.function_code = this.function_code;
		clone.function_name = this.function_name;
		clone.count_only = this.count_only;
		clone.priority = this.priority;
		clone.response_days = this.response_days;
		clone.response_hrs = this.response_hrs;
		clone.response_mins = this.response_mins;
		clone.include_sat = this.include_sat;
		clone.include_sun = this.include_sun;
		clone.include_holiday = this.include_holiday;
		clone.include_sholiday = this.include_sholiday;
		clone.notify_client = this.notify_client;
		clone.provider = this.provider;
		clone.function_note = this.function_note;
		clone.responsible_code = this.responsible_code;
		clone.mail_notify = this.mail_notify;
		clone.assign_to_input_officer = this.assign_to_input_officer;
		clone.on_date = this.on_date;
		clone.max_no = this.max_no;
		clone.name_type = this.name_type;
		clone.count_ind = this.count_ind;
		clone.need_provider = this.need_provider;
		clone.need_function = this.need_function;
		clone.esc_notify = this.esc_notify;
		clone.esc_officer = this.esc_officer;
		clone.active_ind = this.active_ind;
		clone.resp_from_actns = this.resp_from_actns;
		clone.set_in_out_ind = this.set_in_out_ind;
		clone.set_esc_ind = this.set_esc_ind;
		clone.oride_ind = this.oride_ind;
		clone.cal_code = this.cal_code;
		clone.weekend_ind = this.weekend_ind;
		clone.allowance_no = this.allowance_no;
		clone.allowance_day = this.allowance_day;
		clone.allowance_month = this.allowance_month;
		clone.function_auto_help_notes = this.function_auto_help_notes;
		clone.customer_notify = this.customer_notify;
		clone.edms_autosave_attach = this.edms_autosave_attach;
		// Unlike the other fields, the officer array goes through its own Clone before it is
		// stored on the copy, not by plain assignment.
		clone.adhoc_officers = (PBUnboundedArray)(this.adhoc_officers).Clone();
		clone.edms_link = this.edms_link;
		clone.email_notify_message = this.email_notify_message;
		clone.email_notify_subject = this.email_notify_subject;
		clone.email_notify_doc = this.email_notify_doc;
		clone.sms_notify_message = this.sms_notify_message;
		clone.edit_cust_notify = this.edit_cust_notify;
		clone.edit_sms_notify = this.edit_sms_notify;
		clone.name_type_desc = this.name_type_desc;
		clone.notify_cnt = this.notify_cnt;
		clone.request_completion = this.request_completion;
		return clone;
	}

	/// <summary>
	/// When the PBAny wraps a PBUnboundedArray, the array is read as a positional record. Element n
	/// feeds the n-th declared field, counting from 1: for example, element 1 goes to service_code,
	/// element 7 to response_days and element 51 to request_completion. Any other wrapped value
	/// takes the else branch.
	/// </summary>
	public static explicit operator c__function_types_details(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			// The double cast goes through PBArray to reach the unbounded array type, and the
			// later indexing uses that PBArray view.
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__function_types_details ret = new c__function_types_details();
			// Indexing starts at 1, not 0, so each field's index equals its place in declaration
			// order.
			ret.service_code = (PBString)(PBAny)((PBArray)a)[1];
			ret.request_code = (PBString)(PBAny)((PBArray)a)[2];
			ret.function_code = (PBString)(PBAny)((PBArray)a)[3];
			ret.function_name = (PBString)(PBAny)((PBArray)a)[4];
			ret.count_only = (PBString)(PBAny)((PBArray)a)[5];
			ret.priority = (PBString)(PBAny)((PBArray)a)[6];
			ret.response_days = (PBLong)(PBAny)((PBArray)a)[7];
			ret.response_hrs = (PBLong)(PBAny)((PBArray)a)[8];
			ret.response_mins = (PBLong)(PBAny)((PBArray)a)[9];
			ret.include_sat = (PBString)(PBAny)((PBArray)a)[10];
			ret.include_sun = (PBString)(PBAny)((PBArray)a)[11];
			ret.include_holiday = (PBString)(PBAny)((PBArray)a)[12];
			ret.include_sholiday = (PBString)(PBAny)((PBArray)a)[13];
			ret.notify_client = (PBString)(PBAny)((PBArray)a)[14];
			ret.provider = (PBString)(PBAny)((PBArray)a)[15];
			ret.function_note = (PBString)(PBAny)((PBArray)a)[16];
			ret.responsible_code = (PBString)(PBAny)((PBArray)a)[17];
			ret.mail_notify = (PBString)(PBAny)((PBArray)a)[18];
			ret.assign_to_input_officer = (PBString)(PBAny)((PBArray)a)[19];
			// Each element is cast to the field's own PB type. So the array must carry a
			// PBDateTime-compatible value here and a PBLong-compatible value at 7, 8, 9, 21, 35,
			// 36, 37 and 50.
			ret.on_date = (PBDateTime)(PBAny)((PBArray)a)[20];
			ret.max_no = (PBLong)(PBAny)((PBArray)a)[21];
			ret.name_type = (PBString)(PBAny)((PBArray)a)[22];
			ret.count_ind = (PBString)(PBAny)((PBArray)a)[23];
			ret.need_provider = (PBString)(PBAny)((PBArray)a)[24];
			ret.need_function = (PBString)(PBAny)((PBArray)a)[25];
			ret.esc_notify = (PBString)(PBAny)((PBArray)a)[26];
			ret.esc_officer = (PBString)(PBAny)((PBArray)a)[27];
			ret.active_ind = (PBString)(PBAny)((PBArray)a)[28];
			ret.resp_from_actns = (PBString)(PBAny)((PBArray)a)[29];
			ret.set_in_out_ind = (PBString)(PBAny)((PBArray)a)[30];
			ret.set_esc_ind = (PBString)(PBAny)((PBArray)a)[31];
			ret.oride_ind = (PBString)(PBAny)((PBArray)a)[32];
			ret.cal_code = (PBString)(PBAny)((PBArray)a)[33];
			ret.weekend_ind = (PBString)(PBAny)((PBArray)a)[34];
			ret.allowance_no = (PBLong)(PBAny)((PBArray)a)[35];
			ret.allowance_day = (PBLong)(PBAny)((PBArray)a)[36];
			ret.allowance_month = (PBLong)(PBAny)((PBArray)a)[37];
			ret.function_auto_help_notes = (PBString)(PBAny)((PBArray)a)[38];
			ret.customer_notify = (PBString)(PBAny)((PBArray)a)[39];
			ret.edms_autosave_attach = (PBString)(PBAny)((PBArray)a)[40];
			// Element 41 is cast through PBArray to PBUnboundedArray, so that slot must itself
			// hold an array value, not a scalar.
			ret.adhoc_officers = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)a)[41];
			ret.edms_link = (PBString)(PBAny)((PBArray)a)[42];
			ret.email_notify_message = (PBString)(PBAny)((PBArray)a)[43];
			ret.email_notify_subject = (PBString)(PBAny)((PBArray)a)[44];
			ret.email_notify_doc = (PBString)(PBAny)((PBArray)a)[45];
			ret.sms_notify_message = (PBString)(PBAny)((PBArray)a)[46];
			ret.edit_cust_notify = (PBString)(PBAny)((PBArray)a)[47];
			ret.edit_sms_notify = (PBString)(PBAny)((PBArray)a)[48];
			ret.name_type_desc = (PBString)(PBAny)((PBArray)a)[49];
			// Element 50 goes to notify_cnt as a PBLong. The final element, 51, supplies
			// request_completion.
			ret.notify_cnt = (PBLong)(PBAny)((PBArray)a)[50];
			ret.request_completion = (PBString)(PBAny)((PBArray)a)[51];
			return ret;
		} else {
			// Here the wrapped value is cast straight to this class. In standard C#, a null Value
			// gives null, and a value of an unrelated type throws InvalidCastException.
			return (c__function_types_details)v.Value;
		}
	}

	/// <summary>
	/// ToUnboundedAnyArray wraps each field in a new PBAny and adds the fields in declaration
	/// order. Reading the result back with the 1-based indices the cast uses puts service_code at 1
	/// and request_completion at 51. That makes this method and the cast at 183 a matching pair.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		// This Add order is the positional contract the cast depends on, so it must follow the
		// field order exactly.
		ret.Add(new PBAny(this.service_code));
		ret.Add(new PBAny(this.request_code));
		ret.Add(new PBAny(this.function_code));
		ret.Add(new PBAny(this.function_name));
		ret.Add(new PBAny(this.count_only));
		ret.Add(new PBAny(this.priority));
		ret.Add(new PBAny(this.response_days));
		ret.Add(new PBAny(this.response_hrs));
		ret.Add(new PBAny(this.response_mins));
		ret.Add(new PBAny(this.include_sat));
		ret.Add(new PBAny(this.include_sun));
		ret.Add(new PBAny(this.include_holiday));
		ret.Add(new PBAny(this.include_sholiday));
		ret.Add(new PBAny(this.notify_client));
		ret.Add(new PBAny(this.provider));
		ret.Add(new PBAny(this.function_note));
		ret.Add(new PBAny(this.responsible_code));
		ret.Add(new PBAny(this.mail_notify));
		ret.Add(new PBAny(this.assign_to_input_officer));
		// on_date is added as the 20th element, which matches the PBDateTime cast the array path
		// applies at index 20.
		ret.Add(new PBAny(this.on_date));
		ret.Add(new PBAny(this.max_no));
		ret.Add(new PBAny(this.name_type));
		ret.Add(new PBAny(this.count_ind));
		ret.Add(new PBAny(this.need_provider));
		ret.Add(new PBAny(this.need_function));
		ret.Add(new PBAny(this.esc_notify));
		ret.Add(new PBAny(this.esc_officer));
		ret.Add(new PBAny(this.active_ind));
		ret.Add(new PBAny(this.resp_from_actns));
		ret.Add(new PBAny(this.set_in_out_ind));
		ret.Add(new PBAny(this.set_esc_ind));
		ret.Add(new PBAny(this.oride_ind));
		ret.Add(new PBAny(this.cal_code));
		ret.Add(new PBAny(this.weekend_ind));
		ret.Add(new PBAny(this.allowance_no));
		ret.Add(new PBAny(this.allowance_day));
		ret.Add(new PBAny(this.allowance_month));
		ret.Add(new PBAny(this.function_auto_help_notes));
		ret.Add(new PBAny(this.customer_notify));
		ret.Add(new PBAny(this.edms_autosave_attach));
		// The officer array is wrapped as one PBAny element at position 41. That matches the cast
		// reading index 41 back as a whole PBUnboundedArray.
		ret.Add(new PBAny(this.adhoc_officers));
		ret.Add(new PBAny(this.edms_link));
		ret.Add(new PBAny(this.email_notify_message));
		ret.Add(new PBAny(this.email_notify_subject));
		ret.Add(new PBAny(this.email_notify_doc));
		ret.Add(new PBAny(this.sms_notify_message));
		ret.Add(new PBAny(this.edit_cust_notify));
		ret.Add(new PBAny(this.edit_sms_notify));
		ret.Add(new PBAny(this.name_type_desc));
		ret.Add(new PBAny(this.notify_cnt));
		// request_completion is added last, making it the 51st element, to match the highest index
		// the cast reads.
		ret.Add(new PBAny(this.request_completion));
		return ret;
	}

	#endregion
}
