using System;
using Sybase.PowerBuilder;

/// <summary>
///Attribute information for type c_st_rs_req_sum
/// </summary>
[PBGroupAttribute("st_rs_req_sum",PBGroupType.Structure,@"c:\devt\merit\belnenor\velsavik.pbl",null)]
public class c__st_rs_req_sum : PBStructure
{
    /// <summary>
    ///Creates a copy of this structure by performing a deep copy of all properties.
    /// </summary>
	public override object Clone()
	{
		// The base clone runs first and produces the new instance. Every field is then reassigned
		// below, so each field of this structure must also appear in this list.
		c__st_rs_req_sum cLoned = (c__st_rs_req_sum)base.Clone();
		cLoned.s_request_id = this.s_request_id;
		cLoned.s_officer = this.s_officer;
		cLoned.s_date = this.s_date;
		cLoned.s_service = this.s_service;
		cLoned.s_request = this.s_request;
		cLoned.s_format = this.s_format;
		cLoned.s_function = this.s_function;
		cLoned.s_position = this.s_position;
		cLoned.s_apos_no = this.s_apos_no;
		cLoned.s_task = this.s_task;
		cLoned.s_limit = this.s_limit;
		cLoned.s_actual = this.s_actual;
		cLoned.s_area = this.s_area;
		cLoned.s_datetime = this.s_datetime;
		cLoned.s_flag = this.s_flag;
		cLoned.s_action_id = this.s_action_id;
		cLoned.s_sarea = this.s_sarea;
		cLoned.s_prov = this.s_prov;
		cLoned.s_name_id = this.s_name_id;
		// The unbounded arrays are cloned so that the copy does not share array objects with the
		// original. The scalar wrapper fields above and below are assigned directly. If a field is
		// added as an array type, it needs a Clone call like these.
		cLoned.s_array = (PBUnboundedStringArray)this.s_array.Clone();
		cLoned.s_anums = (PBUnboundedLongArray)this.s_anums.Clone();
		cLoned.s_reg_no = this.s_reg_no;
		cLoned.s_teamware_window = this.s_teamware_window;
		cLoned.s_manual_act = this.s_manual_act;
		cLoned.s_add_id = this.s_add_id;
		cLoned.s_prop_no = this.s_prop_no;
		cLoned.s_address_id = this.s_address_id;
		cLoned.s_return = this.s_return;
		cLoned.s_oride = this.s_oride;
		cLoned.s_priority = this.s_priority;
		cLoned.s_user_id = this.s_user_id;
		cLoned.s_act_reqd = this.s_act_reqd;
		cLoned.s_officer_code = this.s_officer_code;
		cLoned.s_weekend = this.s_weekend;
		cLoned.s_sms_sent = this.s_sms_sent;
		cLoned.s_email_sent = this.s_email_sent;
		cLoned.s_sms_msg = this.s_sms_msg;
		cLoned.s_email_msg = this.s_email_msg;
		// Fields are copied in declaration order, and s_array3 comes before s_array2. That order
		// is kept unchanged in the value-list conversions too.
		cLoned.s_array3 = (PBUnboundedStringArray)this.s_array3.Clone();
		cLoned.s_act_udf = this.s_act_udf;
		cLoned.s_array2 = (PBUnboundedStringArray)this.s_array2.Clone();
		cLoned.s_prompt_date = this.s_prompt_date;
		cLoned.s_date_array = (PBUnboundedDateTimeArray)this.s_date_array.Clone();
		cLoned.s_adhoc_officer = (PBUnboundedStringArray)this.s_adhoc_officer.Clone();
		cLoned.s_adhoc_posno = (PBUnboundedLongArray)this.s_adhoc_posno.Clone();
		cLoned.s_bypass = this.s_bypass;
		return cLoned;
	}

  	/// <summary>
  	/// Converts a generic value to this structure in one of two forms. If the value holds an
  	/// unbounded array, it is read as a positional list of fields. Any other value is cast
  	/// directly, so passing a value of some other type fails at the cast.
  	/// </summary>
  	public static explicit operator c__st_rs_req_sum(PBAny v)
  	{
  	 	if (v.Value is PBUnboundedArray)
  	 	{
  	 	 	// The array is read by position with index 1 for the first field. Entry 1 is
  	 	 	// s_request_id and entry 46 is s_bypass. These positions must stay in step with the
  	 	 	// order in ToUnboundedAnyArray, or a round trip will put values into the wrong fields.
  	 	 	PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
  	 	 	c__st_rs_req_sum o = new c__st_rs_req_sum();
  	 	 	// Each entry is cast to the exact type of its field. Short arrays, or entries of the
  	 	 	// wrong type in any position, cause the conversion to fail instead of being skipped or
  	 	 	// defaulted.
  	 	 	o.s_request_id = (PBLong)(PBAny)a[1];
  	 	 	o.s_officer = (PBString)(PBAny)a[2];
  	 	 	o.s_date = (PBDate)(PBAny)a[3];
  	 	 	o.s_service = (PBString)(PBAny)a[4];
  	 	 	o.s_request = (PBString)(PBAny)a[5];
  	 	 	o.s_format = (PBString)(PBAny)a[6];
  	 	 	o.s_function = (PBString)(PBAny)a[7];
  	 	 	o.s_position = (PBInt)(PBAny)a[8];
  	 	 	o.s_apos_no = (PBInt)(PBAny)a[9];
  	 	 	o.s_task = (PBString)(PBAny)a[10];
  	 	 	o.s_limit = (PBLong)(PBAny)a[11];
  	 	 	o.s_actual = (PBLong)(PBAny)a[12];
  	 	 	o.s_area = (PBString)(PBAny)a[13];
  	 	 	o.s_datetime = (PBDateTime)(PBAny)a[14];
  	 	 	o.s_flag = (PBString)(PBAny)a[15];
  	 	 	o.s_action_id = (PBLong)(PBAny)a[16];
  	 	 	o.s_sarea = (PBString)(PBAny)a[17];
  	 	 	o.s_prov = (PBString)(PBAny)a[18];
  	 	 	o.s_name_id = (PBLong)(PBAny)a[19];
  	 	 	// Array fields are taken by reference from the incoming list and are not cloned here.
  	 	 	// After this conversion, the new structure and the source list share those array
  	 	 	// objects.
  	 	 	o.s_array = (PBUnboundedStringArray)(PBArray)(PBAny)a[20];
  	 	 	o.s_anums = (PBUnboundedLongArray)(PBArray)(PBAny)a[21];
  	 	 	o.s_reg_no = (PBString)(PBAny)a[22];
  	 	 	o.s_teamware_window = (PBString)(PBAny)a[23];
  	 	 	o.s_manual_act = (PBString)(PBAny)a[24];
  	 	 	o.s_add_id = (PBLong)(PBAny)a[25];
  	 	 	o.s_prop_no = (PBString)(PBAny)a[26];
  	 	 	o.s_address_id = (PBLong)(PBAny)a[27];
  	 	 	o.s_return = (PBString)(PBAny)a[28];
  	 	 	o.s_oride = (PBString)(PBAny)a[29];
  	 	 	o.s_priority = (PBString)(PBAny)a[30];
  	 	 	o.s_user_id = (PBString)(PBAny)a[31];
  	 	 	o.s_act_reqd = (PBString)(PBAny)a[32];
  	 	 	o.s_officer_code = (PBString)(PBAny)a[33];
  	 	 	o.s_weekend = (PBString)(PBAny)a[34];
  	 	 	o.s_sms_sent = (PBBoolean)(PBAny)a[35];
  	 	 	o.s_email_sent = (PBBoolean)(PBAny)a[36];
  	 	 	o.s_sms_msg = (PBString)(PBAny)a[37];
  	 	 	o.s_email_msg = (PBString)(PBAny)a[38];
  	 	 	o.s_array3 = (PBUnboundedStringArray)(PBArray)(PBAny)a[39];
  	 	 	o.s_act_udf = (PBString)(PBAny)a[40];
  	 	 	o.s_array2 = (PBUnboundedStringArray)(PBArray)(PBAny)a[41];
  	 	 	o.s_prompt_date = (PBDateTime)(PBAny)a[42];
  	 	 	o.s_date_array = (PBUnboundedDateTimeArray)(PBArray)(PBAny)a[43];
  	 	 	o.s_adhoc_officer = (PBUnboundedStringArray)(PBArray)(PBAny)a[44];
  	 	 	o.s_adhoc_posno = (PBUnboundedLongArray)(PBArray)(PBAny)a[45];
  	 	 	o.s_bypass = (PBString)(PBAny)a[46];
  	 	 	return o;
  	 	}
  	 	else
  	 	{
        	// This branch covers a value that already wraps an instance of this structure. That
        	// instance is returned as it is, with no copy made.
        	return (c__st_rs_req_sum)v.Value;
      	}
	}

    /// <summary>
    ///Converts structure to unbounded array.
    /// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Builds a positional list of 46 entries in the order read by the explicit conversion.
		// This structure's first field lands at index 1, matching a[1] there. When a field is
		// added, removed, or moved, this method, the conversion, and Clone must all change
		// together.
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.s_request_id));
		result.Add(new PBAny(this.s_officer));
		result.Add(new PBAny(this.s_date));
		result.Add(new PBAny(this.s_service));
		result.Add(new PBAny(this.s_request));
		result.Add(new PBAny(this.s_format));
		result.Add(new PBAny(this.s_function));
		result.Add(new PBAny(this.s_position));
		result.Add(new PBAny(this.s_apos_no));
		result.Add(new PBAny(this.s_task));
		result.Add(new PBAny(this.s_limit));
		result.Add(new PBAny(this.s_actual));
		result.Add(new PBAny(this.s_area));
		result.Add(new PBAny(this.s_datetime));
		result.Add(new PBAny(this.s_flag));
		result.Add(new PBAny(this.s_action_id));
		result.Add(new PBAny(this.s_sarea));
		result.Add(new PBAny(this.s_prov));
		result.Add(new PBAny(this.s_name_id));
		// Array fields are wrapped as single entries and not flattened. One entry therefore holds
		// the whole array, and the list stays at a fixed 46 entries whatever the array lengths
		// are.
		result.Add(new PBAny(this.s_array));
		result.Add(new PBAny(this.s_anums));
		result.Add(new PBAny(this.s_reg_no));
		result.Add(new PBAny(this.s_teamware_window));
		result.Add(new PBAny(this.s_manual_act));
		result.Add(new PBAny(this.s_add_id));
		result.Add(new PBAny(this.s_prop_no));
		result.Add(new PBAny(this.s_address_id));
		result.Add(new PBAny(this.s_return));
		result.Add(new PBAny(this.s_oride));
		result.Add(new PBAny(this.s_priority));
		result.Add(new PBAny(this.s_user_id));
		result.Add(new PBAny(this.s_act_reqd));
		result.Add(new PBAny(this.s_officer_code));
		result.Add(new PBAny(this.s_weekend));
		result.Add(new PBAny(this.s_sms_sent));
		result.Add(new PBAny(this.s_email_sent));
		result.Add(new PBAny(this.s_sms_msg));
		result.Add(new PBAny(this.s_email_msg));
		result.Add(new PBAny(this.s_array3));
		result.Add(new PBAny(this.s_act_udf));
		result.Add(new PBAny(this.s_array2));
		result.Add(new PBAny(this.s_prompt_date));
		// s_date_array, s_adhoc_officer and s_adhoc_posno sit at positions 43 to 45. s_bypass
		// follows at 46 as the last entry.
		result.Add(new PBAny(this.s_date_array));
		result.Add(new PBAny(this.s_adhoc_officer));
		result.Add(new PBAny(this.s_adhoc_posno));
		result.Add(new PBAny(this.s_bypass));
		return result;
	}

    /// <summary>
    ///Data stored in s_request_id property.
    /// </summary>
	public PBLong s_request_id = PBLong.DefaultValue;

    /// <summary>
    ///Data stored in s_officer property.
    /// </summary>
	public PBString s_officer = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_date property.
    /// </summary>
	public PBDate s_date = PBDate.DefaultValue;

    /// <summary>
    ///Data stored in s_service property.
    /// </summary>
	public PBString s_service = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_request property.
    /// </summary>
	public PBString s_request = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_format property.
    /// </summary>
	public PBString s_format = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_function property.
    /// </summary>
	public PBString s_function = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_position property.
    /// </summary>
	public PBInt s_position = PBInt.DefaultValue;

    /// <summary>
    ///Data stored in s_apos_no property.
    /// </summary>
	public PBInt s_apos_no = PBInt.DefaultValue;

    /// <summary>
    ///Data stored in s_task property.
    /// </summary>
	public PBString s_task = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_limit property.
    /// </summary>
	public PBLong s_limit = PBLong.DefaultValue;

    /// <summary>
    ///Data stored in s_actual property.
    /// </summary>
	public PBLong s_actual = PBLong.DefaultValue;

    /// <summary>
    ///Data stored in s_area property.
    /// </summary>
	public PBString s_area = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_datetime property.
    /// </summary>
	public PBDateTime s_datetime = PBDateTime.DefaultValue;

    /// <summary>
    ///Data stored in s_flag property.
    /// </summary>
	public PBString s_flag = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_action_id property.
    /// </summary>
	public PBLong s_action_id = PBLong.DefaultValue;

    /// <summary>
    ///Data stored in s_sarea property.
    /// </summary>
	public PBString s_sarea = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_prov property.
    /// </summary>
	public PBString s_prov = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_name_id property.
    /// </summary>
	public PBLong s_name_id = PBLong.DefaultValue;

    /// <summary>
    ///Data stored in s_array property.
    /// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_array = new PBUnboundedStringArray();

    /// <summary>
    ///Data stored in s_anums property.
    /// </summary>
	[PBArrayAttribute(typeof(PBLong))]
	public PBUnboundedLongArray s_anums = new PBUnboundedLongArray();

    /// <summary>
    ///Data stored in s_reg_no property.
    /// </summary>
	public PBString s_reg_no = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_teamware_window property.
    /// </summary>
	public PBString s_teamware_window = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_manual_act property.
    /// </summary>
	public PBString s_manual_act = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_add_id property.
    /// </summary>
	public PBLong s_add_id = PBLong.DefaultValue;

    /// <summary>
    ///Data stored in s_prop_no property.
    /// </summary>
	public PBString s_prop_no = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_address_id property.
    /// </summary>
	public PBLong s_address_id = PBLong.DefaultValue;

    /// <summary>
    ///Data stored in s_return property.
    /// </summary>
	public PBString s_return = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_oride property.
    /// </summary>
	public PBString s_oride = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_priority property.
    /// </summary>
	public PBString s_priority = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_user_id property.
    /// </summary>
	public PBString s_user_id = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_act_reqd property.
    /// </summary>
	public PBString s_act_reqd = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_officer_code property.
    /// </summary>
	public PBString s_officer_code = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_weekend property.
    /// </summary>
	public PBString s_weekend = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_sms_sent property.
    /// </summary>
	public PBBoolean s_sms_sent = PBBoolean.DefaultValue;

    /// <summary>
    ///Data stored in s_email_sent property.
    /// </summary>
	public PBBoolean s_email_sent = PBBoolean.DefaultValue;

    /// <summary>
    ///Data stored in s_sms_msg property.
    /// </summary>
	public PBString s_sms_msg = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_email_msg property.
    /// </summary>
	public PBString s_email_msg = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_array3 property.
    /// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_array3 = new PBUnboundedStringArray();

    /// <summary>
    ///Data stored in s_act_udf property.
    /// </summary>
	public PBString s_act_udf = PBString.DefaultValue;

    /// <summary>
    ///Data stored in s_array2 property.
    /// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_array2 = new PBUnboundedStringArray();

    /// <summary>
    ///Data stored in s_prompt_date property.
    /// </summary>
	public PBDateTime s_prompt_date = PBDateTime.DefaultValue;

    /// <summary>
    ///Data stored in s_date_array property.
    /// </summary>
	[PBArrayAttribute(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray s_date_array = new PBUnboundedDateTimeArray();

    /// <summary>
    ///Data stored in s_adhoc_officer property.
    /// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_adhoc_officer = new PBUnboundedStringArray();

    /// <summary>
    ///Data stored in s_adhoc_posno property.
    /// </summary>
	[PBArrayAttribute(typeof(PBLong))]
	public PBUnboundedLongArray s_adhoc_posno = new PBUnboundedLongArray();

    /// <summary>
    ///Data stored in s_bypass property.
    /// </summary>
	public PBString s_bypass = PBString.DefaultValue;
}
