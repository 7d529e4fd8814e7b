/*
 * Holds one keyword result as 44 fields: 34 PBString values, 8 PBLong values and 2 PBDateTime
 * values. It can be cloned, built from a PBAny and flattened into a PBUnboundedAnyArray.
 * ToUnboundedAnyArray adds the fields in declaration order, and the PBAny cast reads them back by
 * index from 1 to 44 in the same order. That shared order is the contract between the two methods.
 * Adding, removing or moving a field means changing the declaration, Clone, the cast and
 * ToUnboundedAnyArray together.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;

[PBGroup("keyword_result_details",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__keyword_result_details : PBStructure
{
	/// <summary>
	/// The declaration order is also the element order of the array form. The first 19 fields are
	/// strings, so keyword is element 1 and customer_notify is element 19.
	/// </summary>
	public PBString keyword = PBString.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;
	public PBString help_text = PBString.DefaultValue;
	public PBString request_need_func = PBString.DefaultValue;
	public PBString request_priority = PBString.DefaultValue;
	public PBString function_priority = PBString.DefaultValue;
	public PBString service_auto_help = PBString.DefaultValue;
	public PBString request_auto_help = PBString.DefaultValue;
	public PBString function_auto_help = PBString.DefaultValue;
	public PBString request_name_type = PBString.DefaultValue;
	public PBString function_name_type = PBString.DefaultValue;
	public PBString request_count_ind = PBString.DefaultValue;
	public PBString function_count_ind = PBString.DefaultValue;
	public PBString customer_notify = PBString.DefaultValue;
	/// <summary>
	/// These six PBLong fields take positions 20 to 25, and the cast reads each of those positions
	/// with a PBLong conversion.
	/// </summary>
	public PBLong request_annual_allow_no = PBLong.DefaultValue;
	public PBLong request_annual_allow_day = PBLong.DefaultValue;
	public PBLong request_annual_allow_month = PBLong.DefaultValue;
	public PBLong function_annual_allow_no = PBLong.DefaultValue;
	public PBLong function_annual_allow_day = PBLong.DefaultValue;
	public PBLong function_annual_allow_month = PBLong.DefaultValue;
	/// <summary>
	/// The array form returns to strings here: edms_autosave_attach is element 26 and help_read_ind
	/// is element 27.
	/// </summary>
	public PBString edms_autosave_attach = PBString.DefaultValue;
	public PBString help_read_ind = PBString.DefaultValue;
	/// <summary>
	/// The only two date fields in the structure. They take positions 28 and 29, read with
	/// PBDateTime conversions.
	/// </summary>
	public PBDateTime request_on_date = PBDateTime.DefaultValue;
	public PBDateTime function_on_date = PBDateTime.DefaultValue;
	/// <summary>
	/// Elements 30 to 40 are all strings, from edms_link through function_red_text.
	/// </summary>
	public PBString edms_link = PBString.DefaultValue;
	public PBString email_notify_message = PBString.DefaultValue;
	public PBString email_notify_subject = PBString.DefaultValue;
	public PBString email_notify_doc = PBString.DefaultValue;
	public PBString sms_notify_message = PBString.DefaultValue;
	public PBString edit_cust_notify = PBString.DefaultValue;
	public PBString edit_sms_notify = PBString.DefaultValue;
	public PBString request_name_type_desc = PBString.DefaultValue;
	public PBString function_name_type_desc = PBString.DefaultValue;
	public PBString request_red_text = PBString.DefaultValue;
	public PBString function_red_text = PBString.DefaultValue;
	/// <summary>
	/// The two counts take positions 41 and 42 and are the last PBLong values in the array form.
	/// </summary>
	public PBLong req_notifications_cnt = PBLong.DefaultValue;
	public PBLong func_notifications_cnt = PBLong.DefaultValue;
	/// <summary>
	/// The final two strings are elements 43 and 44, which makes 44 the length of the array form.
	/// </summary>
	public PBString req_request_completion = PBString.DefaultValue;
	public PBString func_request_completion = PBString.DefaultValue;

	#region NVOs

	#endregion

	#region Methods

	#region Clone

	/// <summary>
	/// Starts from base.Clone and then assigns each of the 44 fields from this instance. A field
	/// added to the class needs its own line here too, or the copy keeps whatever base.Clone gave
	/// it.
	/// </summary>
	public override Object Clone ()
	{
		c__keyword_result_details retVal = (c__keyword_result_details) base.Clone();
		retVal.keyword = this.keyword;
		retVal.service_code = this.service_code;
		retVal.request_code = this.request_code;
		retVal.function_code = this.function_code;
		retVal.service_name = this.service_name;
		retVal.request_name = this.request_name;
		retVal.function_name = this.function_name;
		retVal.help_text = this.help_text;
		retVal.request_need_func = this.request_need_func;
		retVal.request_priority = this.request_priority;
		retVal.function_priority = this.function_priority;
		retVal.service_auto_help = this.service_auto_help;
		retVal.request_auto_help = this.request_auto_help;
		retVal.function_auto_help = this.function_auto_help;
		retVal.request_name_type = this.request_name_type;
		retVal.function_name_type = this.function_name_type;
		retVal.request_count_ind = this.request_count_ind;
		retVal.function_count_ind = this.function_count_ind;
		retVal.customer_notify = this.customer_notify;
		// The numeric and date fields are assigned the same way as the strings, with no
		// conversion.
		retVal.request_annual_allow_no = this.request_annual_allow_no;
		retVal.request_annual_allow_day = this.request_annual_allow_day;
		retVal.request_annual_allow_month = this.request_annual_allow_month;
		retVal.function_annual_allow_no = this.function_annual_allow_no;
		retVal.function_annual_allow_day = this.function_annual_allow_day;
		retVal.function_annual_allow_month = this.function_annual_allow_month;
		retVal.edms_autosave_attach = this.edms_autosave_attach;
		retVal.help_read_ind = this.help_read_ind;
		retVal.request_on_date = this.request_on_date;
		retVal.function_on_date = this.function_on_date;
		retVal.edms_link = this.edms_link;
		retVal.email_notify_message = this.email_notify_message;
		retVal.email_notify_subject = this.email_notify_subject;
		retVal.email_notify_doc = this.email_notify_doc;
		retVal.sms_notify_message = this.sms_notify_message;
		retVal.edit_cust_notify = this.edit_cust_notify;
		retVal.edit_sms_notify = this.edit_sms_notify;
		retVal.request_name_type_desc = this.request_name_type_desc;
		retVal.function_name_type_desc = this.function_name_type_desc;
		retVal.request_red_text = this.request_red_text;
		retVal.function_red_text = this.function_red_text;
		retVal.req_notifications_cnt = this.req_notifications_cnt;
		retVal.func_notifications_cnt = this.func_notifications_cnt;
		retVal.req_request_completion = this.req_request_completion;
		retVal.func_request_completion = this.func_request_completion;
		return retVal;
	}

	#endregion


	#region Cast operators

	
	/// <summary>
	/// Accepts either an unbounded array laid out the way ToUnboundedAnyArray produces it, or a
	/// PBAny that already holds this class.
	/// </summary>
	static public explicit operator c__keyword_result_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Each element is taken as a PBAny and then converted to the type of the field it
			// fills, so the conversion written at each index must match that field's declared
			// type.
			PBUnboundedArray arrVal = (PBUnboundedArray) (PBArray) v;
			c__keyword_result_details retVal = new c__keyword_result_details ();
			// Indexing starts at 1: element 1 becomes keyword, and element 44 at the end becomes
			// func_request_completion.
			retVal.keyword = (PBString) (PBAny)((PBArray) arrVal)[1] ;
			retVal.service_code = (PBString) (PBAny)((PBArray) arrVal)[2] ;
			retVal.request_code = (PBString) (PBAny)((PBArray) arrVal)[3] ;
			retVal.function_code = (PBString) (PBAny)((PBArray) arrVal)[4] ;
			retVal.service_name = (PBString) (PBAny)((PBArray) arrVal)[5] ;
			retVal.request_name = (PBString) (PBAny)((PBArray) arrVal)[6] ;
			retVal.function_name = (PBString) (PBAny)((PBArray) arrVal)[7] ;
			retVal.help_text = (PBString) (PBAny)((PBArray) arrVal)[8] ;
			retVal.request_need_func = (PBString) (PBAny)((PBArray) arrVal)[9] ;
			retVal.request_priority = (PBString) (PBAny)((PBArray) arrVal)[10] ;
			retVal.function_priority = (PBString) (PBAny)((PBArray) arrVal)[11] ;
			retVal.service_auto_help = (PBString) (PBAny)((PBArray) arrVal)[12] ;
			retVal.request_auto_help = (PBString) (PBAny)((PBArray) arrVal)[13] ;
			retVal.function_auto_help = (PBString) (PBAny)((PBArray) arrVal)[14] ;
			retVal.request_name_type = (PBString) (PBAny)((PBArray) arrVal)[15] ;
			retVal.function_name_type = (PBString) (PBAny)((PBArray) arrVal)[16] ;
			retVal.request_count_ind = (PBString) (PBAny)((PBArray) arrVal)[17] ;
			retVal.function_count_ind = (PBString) (PBAny)((PBArray) arrVal)[18] ;
			retVal.customer_notify = (PBString) (PBAny)((PBArray) arrVal)[19] ;
			// Example: in an array built by ToUnboundedAnyArray, request_annual_allow_no is the
			// 20th value added, so it is read here from index 20 through a PBLong conversion.
			retVal.request_annual_allow_no = (PBLong) (PBAny)((PBArray) arrVal)[20] ;
			retVal.request_annual_allow_day = (PBLong) (PBAny)((PBArray) arrVal)[21] ;
			retVal.request_annual_allow_month = (PBLong) (PBAny)((PBArray) arrVal)[22] ;
			retVal.function_annual_allow_no = (PBLong) (PBAny)((PBArray) arrVal)[23] ;
			retVal.function_annual_allow_day = (PBLong) (PBAny)((PBArray) arrVal)[24] ;
			retVal.function_annual_allow_month = (PBLong) (PBAny)((PBArray) arrVal)[25] ;
			retVal.edms_autosave_attach = (PBString) (PBAny)((PBArray) arrVal)[26] ;
			retVal.help_read_ind = (PBString) (PBAny)((PBArray) arrVal)[27] ;
			// Elements 28 and 29 hold the two dates, the only positions read with PBDateTime.
			retVal.request_on_date = (PBDateTime) (PBAny)((PBArray) arrVal)[28] ;
			retVal.function_on_date = (PBDateTime) (PBAny)((PBArray) arrVal)[29] ;
			retVal.edms_link = (PBString) (PBAny)((PBArray) arrVal)[30] ;
			retVal.email_notify_message = (PBString) (PBAny)((PBArray) arrVal)[31] ;
			retVal.email_notify_subject = (PBString) (PBAny)((PBArray) arrVal)[32] ;
			retVal.email_notify_doc = (PBString) (PBAny)((PBArray) arrVal)[33] ;
			retVal.sms_notify_message = (PBString) (PBAny)((PBArray) arrVal)[34] ;
			retVal.edit_cust_notify = (PBString) (PBAny)((PBArray) arrVal)[35] ;
			retVal.edit_sms_notify = (PBString) (PBAny)((PBArray) arrVal)[36] ;
			retVal.request_name_type_desc = (PBString) (PBAny)((PBArray) arrVal)[37] ;
			retVal.function_name_type_desc = (PBString) (PBAny)((PBArray) arrVal)[38] ;
			retVal.request_red_text = (PBString) (PBAny)((PBArray) arrVal)[39] ;
			retVal.function_red_text = (PBString) (PBAny)((PBArray) arrVal)[40] ;
			// Indices 41 and 42 are the last two numeric positions; everything after them is read
			// as a string.
			retVal.req_notifications_cnt = (PBLong) (PBAny)((PBArray) arrVal)[41] ;
			retVal.func_notifications_cnt = (PBLong) (PBAny)((PBArray) arrVal)[42] ;
			retVal.req_request_completion = (PBString) (PBAny)((PBArray) arrVal)[43] ;
			retVal.func_request_completion = (PBString) (PBAny)((PBArray) arrVal)[44] ;
			return retVal;
		}
		else
		{
			// Any value that is not an unbounded array is cast straight to this class, so a value
			// of another type throws InvalidCastException.
			return (c__keyword_result_details) v.Value;
		}
	}

	#endregion

	#region To*Array Methods
	/// <summary>
	/// Builds the 44-element array form by wrapping each field in a new PBAny and adding it in
	/// declaration order. The cast above expects the first value added at index 1 and the last at
	/// index 44.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray u = new PBUnboundedAnyArray();
		u.Add (new PBAny (this.keyword));
		u.Add (new PBAny (this.service_code));
		u.Add (new PBAny (this.request_code));
		u.Add (new PBAny (this.function_code));
		u.Add (new PBAny (this.service_name));
		u.Add (new PBAny (this.request_name));
		u.Add (new PBAny (this.function_name));
		u.Add (new PBAny (this.help_text));
		u.Add (new PBAny (this.request_need_func));
		u.Add (new PBAny (this.request_priority));
		u.Add (new PBAny (this.function_priority));
		u.Add (new PBAny (this.service_auto_help));
		u.Add (new PBAny (this.request_auto_help));
		u.Add (new PBAny (this.function_auto_help));
		u.Add (new PBAny (this.request_name_type));
		u.Add (new PBAny (this.function_name_type));
		u.Add (new PBAny (this.request_count_ind));
		u.Add (new PBAny (this.function_count_ind));
		u.Add (new PBAny (this.customer_notify));
		// These six adds place the PBLong fields at positions 20 to 25, matching the PBLong reads
		// in the cast.
		u.Add (new PBAny (this.request_annual_allow_no));
		u.Add (new PBAny (this.request_annual_allow_day));
		u.Add (new PBAny (this.request_annual_allow_month));
		u.Add (new PBAny (this.function_annual_allow_no));
		u.Add (new PBAny (this.function_annual_allow_day));
		u.Add (new PBAny (this.function_annual_allow_month));
		u.Add (new PBAny (this.edms_autosave_attach));
		u.Add (new PBAny (this.help_read_ind));
		// The two dates are added as the 28th and 29th values.
		u.Add (new PBAny (this.request_on_date));
		u.Add (new PBAny (this.function_on_date));
		u.Add (new PBAny (this.edms_link));
		u.Add (new PBAny (this.email_notify_message));
		u.Add (new PBAny (this.email_notify_subject));
		u.Add (new PBAny (this.email_notify_doc));
		u.Add (new PBAny (this.sms_notify_message));
		u.Add (new PBAny (this.edit_cust_notify));
		u.Add (new PBAny (this.edit_sms_notify));
		u.Add (new PBAny (this.request_name_type_desc));
		u.Add (new PBAny (this.function_name_type_desc));
		u.Add (new PBAny (this.request_red_text));
		u.Add (new PBAny (this.function_red_text));
		// The counts go in 41st and 42nd, followed by the two closing strings.
		u.Add (new PBAny (this.req_notifications_cnt));
		u.Add (new PBAny (this.func_notifications_cnt));
		u.Add (new PBAny (this.req_request_completion));
		u.Add (new PBAny (this.func_request_completion));
		return u;
	}

	#endregion



	#endregion

	#region Constructors

	/// <summary>
	/// Every field keeps the DefaultValue of its type from its initializer.
	/// </summary>
	public c__keyword_result_details ()
	{}

	#endregion
}
