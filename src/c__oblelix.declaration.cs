/*
 * Builds a PowerBuilder non-visual object by giving each of its many instance fields a starting
 * value and then calling _init. Scalar string, integer, long, boolean and datetime fields take
 * their PowerBuilder type defaults. Each array field gets its own new unbounded array instance.
 * Two object fields break the pattern: one is created through the current PowerBuilder session and
 * one is set to null. The order matters because _init runs only after every field holds a value.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject
{
/// <summary>
/// Every assignment here runs before _init, so _init and any code it calls see values that are set
/// rather than unassigned references.
/// </summary>
public c__oblelix()
{
    this.house_no = PBString.DefaultValue;
    this.house_suffix = PBString.DefaultValue;
    this.street_name = PBString.DefaultValue;
    this.street_type = PBString.DefaultValue;
    this.locality = PBString.DefaultValue;
    this.postcode = PBString.DefaultValue;
    this.address_desc = PBString.DefaultValue;
    this.addr_type = PBString.DefaultValue;
    this.x_coord = PBString.DefaultValue;
    this.y_coord = PBString.DefaultValue;
    // The fields ending in 2 repeat the address and coordinate fields above one for one. Each
    // starts from the same string default, and the two groups are separate fields that hold
    // independent values.
    this.house_no2 = PBString.DefaultValue;
    this.house_suffix2 = PBString.DefaultValue;
    this.street_name2 = PBString.DefaultValue;
    this.street_type2 = PBString.DefaultValue;
    this.locality2 = PBString.DefaultValue;
    this.postcode2 = PBString.DefaultValue;
    this.address_desc2 = PBString.DefaultValue;
    this.addr_type2 = PBString.DefaultValue;
    this.x_coord2 = PBString.DefaultValue;
    this.y_coord2 = PBString.DefaultValue;
    this.reference = PBString.DefaultValue;
    this.servicecode = PBString.DefaultValue;
    this.requestcode = PBString.DefaultValue;
    this.functioncode = PBString.DefaultValue;
    this.property_id = PBString.DefaultValue;
    this.nametype = PBString.DefaultValue;
    this.centrecode = PBString.DefaultValue;
    this.description = PBString.DefaultValue;
    this.status = PBInt.DefaultValue; // Integer
    this.debugmode = PBInt.DefaultValue; // Integer
    this.rec_by = PBString.DefaultValue;
    this.date_time = PBString.DefaultValue;
    this.surname = PBString.DefaultValue;
    this.given_name = PBString.DefaultValue;
    this.initials = PBString.DefaultValue;
    this.pref_title = PBString.DefaultValue;
    this.phone = PBString.DefaultValue;
    this.mobile_phone = PBString.DefaultValue;
    this.office_phone = PBString.DefaultValue;
    this.fax_no = PBString.DefaultValue;
    this.company_name = PBString.DefaultValue;
    this.email_address = PBString.DefaultValue;
    this.received_via = PBString.DefaultValue;
    this.instructions = PBString.DefaultValue;
    this.priority = PBString.DefaultValue;
    // These three are scalar longs. The arrays il_name_ctr and il_address_ctr created further down
    // are distinct fields with similar names, so setting one does not change the other.
    this.request_id = PBLong.DefaultValue; // Long
    this.name_ctr = PBLong.DefaultValue; // Long
    this.address_ctr = PBLong.DefaultValue; // Long
    this.errormessage = PBString.DefaultValue;
    this.error_status = PBInt.DefaultValue; // Integer
    this.due_date = PBString.DefaultValue;
    // These four get explicit literal values, false and an empty string, instead of the type
    // default used for the other fields. Their starting state therefore does not depend on what
    // PBBoolean.DefaultValue or PBString.DefaultValue holds.
    this.ib_sms_sent = new PBBoolean(false); // boolean
    this.ib_email_sent = new PBBoolean(false); // boolean
    this.istr_sms_msg = new PBString(""); // String
    this.istr_email_msg = new PBString(""); // String
    this.count_only_ind = PBString.DefaultValue;
    this.case_type = PBString.DefaultValue;
    this.property_no = PBString.DefaultValue;
    this.ib_db_connection = PBBoolean.DefaultValue; // Boolean
    this.ib_db_save = PBBoolean.DefaultValue; // Boolean
    this.il_req_name_id = PBLong.DefaultValue; // Long
    this.il_req_address_id = PBLong.DefaultValue; // Long
    this.il_req_location_id = PBLong.DefaultValue; // Long
    this.name_id = PBLong.DefaultValue; // Long
    // Each unbounded array field is given its own new instance rather than a shared one, so
    // writing to one array never changes another.
    this.il_prompttime_pos = new PBUnboundedLongArray();
    this.il_req_id = PBLong.DefaultValue; // Long
    this.il_address_id = new PBUnboundedLongArray();
    this.il_street_id = new PBUnboundedLongArray();
    this.il_name_id = new PBUnboundedLongArray();
    this.il_facility_id = new PBUnboundedLongArray();
    this.il_name_ctr = new PBUnboundedLongArray();
    this.il_address_ctr = new PBUnboundedLongArray();
    this.istr_service = PBString.DefaultValue;
    this.istr_request = PBString.DefaultValue;
    this.istr_function = PBString.DefaultValue;
    this.istr_received_via = PBString.DefaultValue;
    this.istr_priority = PBString.DefaultValue;
    this.istr_centre = PBString.DefaultValue;
    this.istr_house_no = new PBUnboundedStringArray();
    this.istr_house_suff = new PBUnboundedStringArray();
    this.istr_street = new PBUnboundedStringArray();
    this.istr_street_type = new PBUnboundedStringArray();
    this.istr_locality = new PBUnboundedStringArray();
    this.istr_pcode = new PBUnboundedStringArray();
    this.istr_addr_desc = new PBUnboundedStringArray();
    this.istr_addr_type = new PBUnboundedStringArray();
    this.istr_surname = new PBUnboundedStringArray();
    this.istr_given = new PBUnboundedStringArray();
    this.istr_init = new PBUnboundedStringArray();
    this.istr_title = new PBUnboundedStringArray();
    this.istr_phone = new PBUnboundedStringArray();
    this.istr_work = new PBUnboundedStringArray();
    this.istr_mobile = new PBUnboundedStringArray();
    this.istr_fax = new PBUnboundedStringArray();
    this.istr_company = new PBUnboundedStringArray();
    this.istr_email = new PBUnboundedStringArray();
    this.istr_name_type = new PBUnboundedStringArray();
    this.istr_x = new PBUnboundedStringArray();
    this.istr_y = new PBUnboundedStringArray();
    this.istr_point_x = new PBUnboundedStringArray();
    this.istr_point_y = new PBUnboundedStringArray();
    this.istr_point_addr = new PBUnboundedStringArray();
    this.istr_point_desc = new PBUnboundedStringArray();
    this.istr_prop_no = new PBUnboundedStringArray();
    this.istr_def_ntype = PBString.DefaultValue;
    this.istr_def_atype = PBString.DefaultValue;
    this.istr_def_ltype = PBString.DefaultValue;
    this.istr_inp_officer = PBString.DefaultValue;
    this.istr_resp_officer = PBString.DefaultValue;
    this.istr_prop_sys = PBString.DefaultValue;
    this.istr_count_only = PBString.DefaultValue;
    this.istr_finalised = PBString.DefaultValue;
    this.istr_email_type = PBString.DefaultValue;
    this.istr_ins_officer = PBString.DefaultValue;
    this.istr_notify_ins_officer = PBString.DefaultValue;
    this.istr_off_code = new PBUnboundedStringArray();
    this.istr_officer_code = PBString.DefaultValue;
    this.istr_def_priority = PBString.DefaultValue;
    this.istr_notify_cust = PBString.DefaultValue;
    this.istr_notify_msg = PBString.DefaultValue;
    this.istr_notify_attach = new PBUnboundedStringArray();
    this.istr_notify_sms_msg = PBString.DefaultValue;
    this.istr_cancel_oi_notify = PBString.DefaultValue;
    this.istr_cloud_enabled = PBString.DefaultValue;
    this.istr_cloud_url = PBString.DefaultValue;
    this.istr_cnt_only = PBString.DefaultValue;
    this.idt_assign_time = PBDateTime.DefaultValue; // DateTime
    this.idt_prompttime_date = new PBUnboundedDateTimeArray();
    // Each element of this array is typed as c__adhoc_officer_det, the type passed to the
    // PBUnboundedArray constructor.
    this.ist_officer_det = new PBUnboundedArray(typeof(c__adhoc_officer_det));
    // This field is created at construction through the current session's CreateInstance, so it
    // already refers to an object when _init runs. This line needs a current PowerBuilder session
    // to be available when the object is built.
    this.ist_sr_close_opts = (c__st_sr_close_opts)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_sr_close_opts));
    // proptransobj is still null after construction, so code that uses it must assign it first or
    // check for null.
    this.proptransobj = null;
    // This call comes last so that _init can rely on every field above already being set.
    this._init();
}
}
