/*
 * Holds one directory record as a structure of 58 values: mostly strings, one decimal amount, one
 * long status, four string arrays and two arrays of nested structures. The record changes form in
 * three ways. Clone copies it, the explicit conversion from PBAny rebuilds it from a positional
 * array or unwraps an already typed value, and ToUnboundedAnyArray flattens it back into a
 * positional array. Those three members and the field list share one fixed order, from
 * organisation_name at position 1 to cat_key_dets at position 58, so a field that is added,
 * removed or moved must change in all four places together.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers the class under its structure name with the runtime, which is how the
/// runtime can link the structure name to this class.
/// </summary>
[PBGroup("com_directory_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__com_directory_details : PBStructure
{
    /// <summary>
    /// Does nothing, because every field gets its default from its own initializer.
    /// </summary>
    public c__com_directory_details()
    {
    }
    /// <summary>
    /// Returns a new record whose scalar fields are assigned from this one and whose array fields
    /// hold their own cloned array objects. Changing the contents of the clone's category, then,
    /// does not change this record's category.
    /// </summary>
    public override Object Clone()
    {
        // Starts from the base structure's clone so that state held by the base class carries over
        // before each field is assigned.
        var __clone = (c__com_directory_details)base.Clone();
        __clone.organisation_name = this.organisation_name;
        __clone.service_name = this.service_name;
        __clone.organise_type = this.organise_type;
        __clone.audience_type = this.audience_type;
        __clone.list_desc = this.list_desc;
        __clone.hrs_of_op = this.hrs_of_op;
        __clone.loc_addr_txt = this.loc_addr_txt;
        __clone.locality_code = this.locality_code;
        __clone.po_addr_ind = this.po_addr_ind;
        __clone.po_addr_txt = this.po_addr_txt;
        __clone.cd_status = this.cd_status;
        __clone.finalised_ind = this.finalised_ind;
        __clone.facebook_txt = this.facebook_txt;
        __clone.twitter_txt = this.twitter_txt;
        __clone.contact_name = this.contact_name;
        __clone.position_txt = this.position_txt;
        __clone.email_addr = this.email_addr;
        __clone.phone_no = this.phone_no;
        __clone.mobile_no = this.mobile_no;
        __clone.fax_no = this.fax_no;
        __clone.service_area = this.service_area;
        __clone.free_ind = this.free_ind;
        __clone.service_amt = this.service_amt;
        __clone.service_cost = this.service_cost;
        __clone.referral_desc = this.referral_desc;
        __clone.eligibility_desc = this.eligibility_desc;
        __clone.waiting_list_ind = this.waiting_list_ind;
        __clone.volunteer_op_ind = this.volunteer_op_ind;
        __clone.wchair_acc_ind = this.wchair_acc_ind;
        __clone.pub_trans_acc_ind = this.pub_trans_acc_ind;
        __clone.affiliate_txt = this.affiliate_txt;
        __clone.agm_desc = this.agm_desc;
        __clone.more_info_desc = this.more_info_desc;
        __clone.comment_txt = this.comment_txt;
        __clone.mode = this.mode;
        // Calls Clone on the array instead of sharing the reference. This needs the field to be
        // non-null, which holds from the initializer unless a caller stores null later.
        __clone.category = (PBUnboundedStringArray)(this.category).Clone();
        __clone.language = (PBUnboundedStringArray)(this.language).Clone();
        // Clones the container of nested contact structures. Whether the contained structures are
        // copied as well depends on the array's own Clone.
        __clone.additional_contacts = (PBUnboundedArray)(this.additional_contacts).Clone();
        __clone.com_dir_guid = this.com_dir_guid;
        __clone.keywords = (PBUnboundedStringArray)(this.keywords).Clone();
        __clone.meet_addr_ind = this.meet_addr_ind;
        __clone.meet_addr_txt = this.meet_addr_txt;
        __clone.website_txt = this.website_txt;
        __clone.ws_message = this.ws_message;
        __clone.ws_status = this.ws_status;
        __clone.involvement = this.involvement;
        __clone.org_type_name = this.org_type_name;
        __clone.audience_name = this.audience_name;
        __clone.locality_name = this.locality_name;
        __clone.serv_area_name = this.serv_area_name;
        __clone.waiting_list_txt = this.waiting_list_txt;
        __clone.wchair_txt = this.wchair_txt;
        __clone.pub_trans_txt = this.pub_trans_txt;
        __clone.volunteer_txt = this.volunteer_txt;
        __clone.category_code = (PBUnboundedStringArray)(this.category_code).Clone();
        __clone.keywords_code = (PBUnboundedStringArray)(this.keywords_code).Clone();
        __clone.language_code = (PBUnboundedStringArray)(this.language_code).Clone();
        __clone.cat_key_dets = (PBUnboundedArray)(this.cat_key_dets).Clone();
        // The clone carries all 58 fields, the same set that the conversion reads and
        // ToUnboundedAnyArray writes.
        return __clone;
    }
    /// <summary>
    /// Converts an untyped value in one of two ways. A positional array is rebuilt into a new
    /// record, and any other value is cast straight to this type.
    /// </summary>
    public static explicit operator c__com_directory_details(PBAny v)
    {
        // A value that holds null fails this test, so it goes to the else branch, where casting
        // null gives a null result.
        if (v.Value is PBUnboundedArray)
        {
            // The indices below start at 1 and follow the field order. For example, data[1] fills
            // organisation_name and data[58] fills cat_key_dets.
            var data = (PBUnboundedArray)(PBArray)v;
            var __v = new c__com_directory_details();
    		__v.organisation_name = (PBString)(PBAny)data[1];
    		__v.service_name = (PBString)(PBAny)data[2];
    		__v.organise_type = (PBString)(PBAny)data[3];
    		__v.audience_type = (PBString)(PBAny)data[4];
    		__v.list_desc = (PBString)(PBAny)data[5];
    		__v.hrs_of_op = (PBString)(PBAny)data[6];
    		__v.loc_addr_txt = (PBString)(PBAny)data[7];
    		__v.locality_code = (PBString)(PBAny)data[8];
    		__v.po_addr_ind = (PBString)(PBAny)data[9];
    		__v.po_addr_txt = (PBString)(PBAny)data[10];
    		__v.cd_status = (PBString)(PBAny)data[11];
    		__v.finalised_ind = (PBString)(PBAny)data[12];
    		__v.facebook_txt = (PBString)(PBAny)data[13];
    		__v.twitter_txt = (PBString)(PBAny)data[14];
    		__v.contact_name = (PBString)(PBAny)data[15];
    		__v.position_txt = (PBString)(PBAny)data[16];
    		__v.email_addr = (PBString)(PBAny)data[17];
    		__v.phone_no = (PBString)(PBAny)data[18];
    		__v.mobile_no = (PBString)(PBAny)data[19];
    		__v.fax_no = (PBString)(PBAny)data[20];
    		__v.service_area = (PBString)(PBAny)data[21];
    		__v.free_ind = (PBString)(PBAny)data[22];
    		// Position 23 is the only decimal slot. All the scalar slots around it are read as
    		// strings, so the array must hold a decimal here.
    		__v.service_amt = (PBDecimal)(PBAny)data[23];
    		__v.service_cost = (PBString)(PBAny)data[24];
    		__v.referral_desc = (PBString)(PBAny)data[25];
    		__v.eligibility_desc = (PBString)(PBAny)data[26];
    		__v.waiting_list_ind = (PBString)(PBAny)data[27];
    		__v.volunteer_op_ind = (PBString)(PBAny)data[28];
    		__v.wchair_acc_ind = (PBString)(PBAny)data[29];
    		__v.pub_trans_acc_ind = (PBString)(PBAny)data[30];
    		__v.affiliate_txt = (PBString)(PBAny)data[31];
    		__v.agm_desc = (PBString)(PBAny)data[32];
    		__v.more_info_desc = (PBString)(PBAny)data[33];
    		__v.comment_txt = (PBString)(PBAny)data[34];
    		__v.mode = (PBString)(PBAny)data[35];
    		// Array slots are cast through PBArray before the specific array type. Positions 36,
    		// 37, 40, 55, 56 and 57 are string arrays, and positions 38 and 58 are untyped arrays.
    		__v.category = (PBUnboundedStringArray)(PBArray)(PBAny)data[36];
    		__v.language = (PBUnboundedStringArray)(PBArray)(PBAny)data[37];
    		__v.additional_contacts = (PBUnboundedArray)(PBArray)(PBAny)data[38];
    		__v.com_dir_guid = (PBString)(PBAny)data[39];
    		__v.keywords = (PBUnboundedStringArray)(PBArray)(PBAny)data[40];
    		__v.meet_addr_ind = (PBString)(PBAny)data[41];
    		__v.meet_addr_txt = (PBString)(PBAny)data[42];
    		__v.website_txt = (PBString)(PBAny)data[43];
    		__v.ws_message = (PBString)(PBAny)data[44];
    		// Position 45 is the only slot read as a long, since ws_status is numeric while
    		// ws_message beside it is text.
    		__v.ws_status = (PBLong)(PBAny)data[45];
    		__v.involvement = (PBString)(PBAny)data[46];
    		__v.org_type_name = (PBString)(PBAny)data[47];
    		__v.audience_name = (PBString)(PBAny)data[48];
    		__v.locality_name = (PBString)(PBAny)data[49];
    		__v.serv_area_name = (PBString)(PBAny)data[50];
    		__v.waiting_list_txt = (PBString)(PBAny)data[51];
    		__v.wchair_txt = (PBString)(PBAny)data[52];
    		__v.pub_trans_txt = (PBString)(PBAny)data[53];
    		__v.volunteer_txt = (PBString)(PBAny)data[54];
    		__v.category_code = (PBUnboundedStringArray)(PBArray)(PBAny)data[55];
    		__v.keywords_code = (PBUnboundedStringArray)(PBArray)(PBAny)data[56];
    		__v.language_code = (PBUnboundedStringArray)(PBArray)(PBAny)data[57];
    		__v.cat_key_dets = (PBUnboundedArray)(PBArray)(PBAny)data[58];
            return __v;
        }
        else
        {
            // Handles a value that already wraps this structure. The C# cast throws if Value holds
            // some other type.
            return (c__com_directory_details)v.Value;
        }
    }
    /// <summary>
    /// Flattens the record into a new untyped array, one element per field, in the same order the
    /// conversion operator reads.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {

        // The Add calls must keep the field order. Adding, removing or moving a field here breaks
        // the conversion operator unless it is changed in the same way.
        var a = new PBUnboundedAnyArray();
        a.Add(new PBAny(this.organisation_name));
        a.Add(new PBAny(this.service_name));
        a.Add(new PBAny(this.organise_type));
        a.Add(new PBAny(this.audience_type));
        a.Add(new PBAny(this.list_desc));
        a.Add(new PBAny(this.hrs_of_op));
        a.Add(new PBAny(this.loc_addr_txt));
        a.Add(new PBAny(this.locality_code));
        a.Add(new PBAny(this.po_addr_ind));
        a.Add(new PBAny(this.po_addr_txt));
        a.Add(new PBAny(this.cd_status));
        a.Add(new PBAny(this.finalised_ind));
        a.Add(new PBAny(this.facebook_txt));
        a.Add(new PBAny(this.twitter_txt));
        a.Add(new PBAny(this.contact_name));
        a.Add(new PBAny(this.position_txt));
        a.Add(new PBAny(this.email_addr));
        a.Add(new PBAny(this.phone_no));
        a.Add(new PBAny(this.mobile_no));
        a.Add(new PBAny(this.fax_no));
        a.Add(new PBAny(this.service_area));
        a.Add(new PBAny(this.free_ind));
        // The decimal amount is wrapped as it is, matching the PBDecimal cast at position 23 of
        // the conversion operator.
        a.Add(new PBAny(this.service_amt));
        a.Add(new PBAny(this.service_cost));
        a.Add(new PBAny(this.referral_desc));
        a.Add(new PBAny(this.eligibility_desc));
        a.Add(new PBAny(this.waiting_list_ind));
        a.Add(new PBAny(this.volunteer_op_ind));
        a.Add(new PBAny(this.wchair_acc_ind));
        a.Add(new PBAny(this.pub_trans_acc_ind));
        a.Add(new PBAny(this.affiliate_txt));
        a.Add(new PBAny(this.agm_desc));
        a.Add(new PBAny(this.more_info_desc));
        a.Add(new PBAny(this.comment_txt));
        a.Add(new PBAny(this.mode));
        a.Add(new PBAny(this.category));
        a.Add(new PBAny(this.language));
        a.Add(new PBAny(this.additional_contacts));
        a.Add(new PBAny(this.com_dir_guid));
        a.Add(new PBAny(this.keywords));
        a.Add(new PBAny(this.meet_addr_ind));
        a.Add(new PBAny(this.meet_addr_txt));
        a.Add(new PBAny(this.website_txt));
        a.Add(new PBAny(this.ws_message));
        // The long status goes into slot 45, matching the PBLong cast that reads it back.
        a.Add(new PBAny(this.ws_status));
        a.Add(new PBAny(this.involvement));
        a.Add(new PBAny(this.org_type_name));
        a.Add(new PBAny(this.audience_name));
        a.Add(new PBAny(this.locality_name));
        a.Add(new PBAny(this.serv_area_name));
        a.Add(new PBAny(this.waiting_list_txt));
        a.Add(new PBAny(this.wchair_txt));
        a.Add(new PBAny(this.pub_trans_txt));
        a.Add(new PBAny(this.volunteer_txt));
        a.Add(new PBAny(this.category_code));
        a.Add(new PBAny(this.keywords_code));
        a.Add(new PBAny(this.language_code));
        a.Add(new PBAny(this.cat_key_dets));
        // The array holds exactly 58 elements, one for each field.
        return a;
    }
    /// <summary>
    /// Every string field starts at the string default, so a new record has no unset string field.
    /// </summary>
    public PBString organisation_name = PBString.DefaultValue;
    public PBString service_name = PBString.DefaultValue;
    public PBString organise_type = PBString.DefaultValue;
    public PBString audience_type = PBString.DefaultValue;
    public PBString list_desc = PBString.DefaultValue;
    public PBString hrs_of_op = PBString.DefaultValue;
    public PBString loc_addr_txt = PBString.DefaultValue;
    public PBString locality_code = PBString.DefaultValue;
    public PBString po_addr_ind = PBString.DefaultValue;
    public PBString po_addr_txt = PBString.DefaultValue;
    public PBString cd_status = PBString.DefaultValue;
    public PBString finalised_ind = PBString.DefaultValue;
    public PBString facebook_txt = PBString.DefaultValue;
    public PBString twitter_txt = PBString.DefaultValue;
    public PBString contact_name = PBString.DefaultValue;
    public PBString position_txt = PBString.DefaultValue;
    public PBString email_addr = PBString.DefaultValue;
    public PBString phone_no = PBString.DefaultValue;
    public PBString mobile_no = PBString.DefaultValue;
    public PBString fax_no = PBString.DefaultValue;
    public PBString service_area = PBString.DefaultValue;
    public PBString free_ind = PBString.DefaultValue;
    /// <summary>
    /// The only decimal field starts from a zero value rather than a shared default.
    /// </summary>
    public PBDecimal service_amt = new PBDecimal(0.0m, 2);
    public PBString service_cost = PBString.DefaultValue;
    public PBString referral_desc = PBString.DefaultValue;
    public PBString eligibility_desc = PBString.DefaultValue;
    public PBString waiting_list_ind = PBString.DefaultValue;
    public PBString volunteer_op_ind = PBString.DefaultValue;
    public PBString wchair_acc_ind = PBString.DefaultValue;
    public PBString pub_trans_acc_ind = PBString.DefaultValue;
    public PBString affiliate_txt = PBString.DefaultValue;
    public PBString agm_desc = PBString.DefaultValue;
    public PBString more_info_desc = PBString.DefaultValue;
    public PBString comment_txt = PBString.DefaultValue;
    public PBString mode = PBString.DefaultValue;
    /// <summary>
    /// The attribute records the element type of the array, and each array field starts empty
    /// rather than null.
    /// </summary>
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray category = new PBUnboundedStringArray();
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray language = new PBUnboundedStringArray();
    /// <summary>
    /// Holds nested contact structures. The attribute and the constructor both name
    /// c__com_directory_contacts as the element type.
    /// </summary>
    [PBArray(typeof(c__com_directory_contacts))]
    public PBUnboundedArray additional_contacts = new PBUnboundedArray(typeof(c__com_directory_contacts));
    public PBString com_dir_guid = PBString.DefaultValue;
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray keywords = new PBUnboundedStringArray();
    public PBString meet_addr_ind = PBString.DefaultValue;
    public PBString meet_addr_txt = PBString.DefaultValue;
    public PBString website_txt = PBString.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    /// <summary>
    /// The only long field, starting at the long default. It is read and written at position 45.
    /// </summary>
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString involvement = PBString.DefaultValue;
    public PBString org_type_name = PBString.DefaultValue;
    public PBString audience_name = PBString.DefaultValue;
    public PBString locality_name = PBString.DefaultValue;
    public PBString serv_area_name = PBString.DefaultValue;
    public PBString waiting_list_txt = PBString.DefaultValue;
    public PBString wchair_txt = PBString.DefaultValue;
    public PBString pub_trans_txt = PBString.DefaultValue;
    public PBString volunteer_txt = PBString.DefaultValue;
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray category_code = new PBUnboundedStringArray();
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray keywords_code = new PBUnboundedStringArray();
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray language_code = new PBUnboundedStringArray();
    /// <summary>
    /// The last field, at position 58. It holds nested c__com_directory_catkey_dets structures, and
    /// its element type is named in both the attribute and the constructor.
    /// </summary>
    [PBArray(typeof(c__com_directory_catkey_dets))]
    public PBUnboundedArray cat_key_dets = new PBUnboundedArray(typeof(c__com_directory_catkey_dets));
}
