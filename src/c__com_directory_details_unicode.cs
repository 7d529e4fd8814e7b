/*
 * Mirrors c__com_directory_details as a sequential, one-byte-packed struct of CLR strings, a
 * decimal and an int whose strings marshal as UTF-16. Paired implicit operators copy every field
 * in both directions. Going in, each PowerBuilder value is cast to string, decimal or int. Coming
 * back, a new record is filled by wrapping each value as PBString, PBDecimal or PBLong. It carries
 * the same fields in the same order as the ANSI struct, and the two differ only in character set,
 * so any change to one must be copied to the other.
 */
using Sybase.PowerBuilder;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// CharSet.Unicode makes string fields marshal as two-byte UTF-16 characters, which is the only
/// difference from the ANSI struct. Pack = 1 leaves no padding, so a native side must use this
/// exact order and these sizes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
public struct c__com_directory_details_unicode
{
    /// <summary>
    /// Field order fixes the memory layout. Each addition or reordering must also be made in both
    /// operators below and in the ANSI struct, or the offsets and copies will disagree.
    /// </summary>
    public string organisation_name;

    public string service_name;

    public string organise_type;

    public string audience_type;

    public string list_desc;

    public string hrs_of_op;

    public string loc_addr_txt;

    public string locality_code;

    public string po_addr_ind;

    public string po_addr_txt;

    public string cd_status;

    public string finalised_ind;

    public string facebook_txt;

    public string twitter_txt;

    public string contact_name;

    public string position_txt;

    public string email_addr;

    public string phone_no;

    public string mobile_no;

    public string fax_no;

    public string service_area;

    public string free_ind;

    /// <summary>
    /// This is the single decimal member, converted with a decimal cast going in and PBDecimal
    /// coming back.
    /// </summary>
    public decimal service_amt;

    public string service_cost;

    public string referral_desc;

    public string eligibility_desc;

    public string waiting_list_ind;

    public string volunteer_op_ind;

    public string wchair_acc_ind;

    public string pub_trans_acc_ind;

    public string affiliate_txt;

    public string agm_desc;

    public string more_info_desc;

    public string comment_txt;

    public string mode;

    public string com_dir_guid;

    public string meet_addr_ind;

    public string meet_addr_txt;

    public string website_txt;

    public string ws_message;

    /// <summary>
    /// This is the single integer member, held as int and turned back into PBLong by the reverse
    /// operator.
    /// </summary>
    public int ws_status;

    public string involvement;

    public string org_type_name;

    public string audience_name;

    public string locality_name;

    public string serv_area_name;

    public string waiting_list_txt;

    public string wchair_txt;

    public string pub_trans_txt;

    public string volunteer_txt;

    /// <summary>
    /// Copies a record into this struct by casting each PowerBuilder field to its CLR type. The
    /// result is a standalone value that later reassignments on the record do not touch.
    /// </summary>
    public static implicit operator c__com_directory_details_unicode(c__com_directory_details other)
	{
        // The initializer lists every field in declaration order. Omitting one would leave it null
        // or zero in the struct without any compiler warning.
        return new c__com_directory_details_unicode() { organisation_name = (string)other.organisation_name, service_name = (string)other.service_name, organise_type = (string)other.organise_type, audience_type = (string)other.audience_type, list_desc = (string)other.list_desc, hrs_of_op = (string)other.hrs_of_op, loc_addr_txt = (string)other.loc_addr_txt, locality_code = (string)other.locality_code, po_addr_ind = (string)other.po_addr_ind, po_addr_txt = (string)other.po_addr_txt, cd_status = (string)other.cd_status, finalised_ind = (string)other.finalised_ind, facebook_txt = (string)other.facebook_txt, twitter_txt = (string)other.twitter_txt, contact_name = (string)other.contact_name, position_txt = (string)other.position_txt, email_addr = (string)other.email_addr, phone_no = (string)other.phone_no, mobile_no = (string)other.mobile_no, fax_no = (string)other.fax_no, service_area = (string)other.service_area, free_ind = (string)other.free_ind, service_amt = (decimal)other.service_amt, service_cost = (string)other.service_cost, referral_desc = (string)other.referral_desc, eligibility_desc = (string)other.eligibility_desc, waiting_list_ind = (string)other.waiting_list_ind, volunteer_op_ind = (string)other.volunteer_op_ind, wchair_acc_ind = (string)other.wchair_acc_ind, pub_trans_acc_ind = (string)other.pub_trans_acc_ind, affiliate_txt = (string)other.affiliate_txt, agm_desc = (string)other.agm_desc, more_info_desc = (string)other.more_info_desc, comment_txt = (string)other.comment_txt, mode = (string)other.mode, com_dir_guid = (string)other.com_dir_guid, meet_addr_ind = (string)other.meet_addr_ind, meet_addr_txt = (string)other.meet_addr_txt, website_txt = (string)other.website_txt, ws_message = (string)other.ws_message, ws_status = (int)other.ws_status, involvement = (string)other.involvement, org_type_name = (string)other.org_type_name, audience_name = (string)other.audience_name, locality_name = (string)other.locality_name, serv_area_name = (string)other.serv_area_name, waiting_list_txt = (string)other.waiting_list_txt, wchair_txt = (string)other.wchair_txt, pub_trans_txt = (string)other.pub_trans_txt, volunteer_txt = (string)other.volunteer_txt };
    }

	/// <summary>
	/// Converts back by wrapping each CLR field in the matching PowerBuilder type on a new record.
	/// </summary>
	public static implicit operator c__com_directory_details(c__com_directory_details_unicode other)
	{
        // A new record is created for every conversion, so no existing instance is modified.
        var result = new c__com_directory_details();

        // Assignments follow declaration order, one per field. A field dropped from this sequence
        // would keep the value given by the record's constructor.
        result.organisation_name = (PBString)other.organisation_name;
        result.service_name = (PBString)other.service_name;
        result.organise_type = (PBString)other.organise_type;
        result.audience_type = (PBString)other.audience_type;
        result.list_desc = (PBString)other.list_desc;
        result.hrs_of_op = (PBString)other.hrs_of_op;
        result.loc_addr_txt = (PBString)other.loc_addr_txt;
        result.locality_code = (PBString)other.locality_code;
        result.po_addr_ind = (PBString)other.po_addr_ind;
        result.po_addr_txt = (PBString)other.po_addr_txt;
        result.cd_status = (PBString)other.cd_status;
        result.finalised_ind = (PBString)other.finalised_ind;
        result.facebook_txt = (PBString)other.facebook_txt;
        result.twitter_txt = (PBString)other.twitter_txt;
        result.contact_name = (PBString)other.contact_name;
        result.position_txt = (PBString)other.position_txt;
        result.email_addr = (PBString)other.email_addr;
        result.phone_no = (PBString)other.phone_no;
        result.mobile_no = (PBString)other.mobile_no;
        result.fax_no = (PBString)other.fax_no;
        result.service_area = (PBString)other.service_area;
        result.free_ind = (PBString)other.free_ind;
        // The only assignment that wraps a value as PBDecimal, matching the decimal field above.
        result.service_amt = (PBDecimal)other.service_amt;
        result.service_cost = (PBString)other.service_cost;
        result.referral_desc = (PBString)other.referral_desc;
        result.eligibility_desc = (PBString)other.eligibility_desc;
        result.waiting_list_ind = (PBString)other.waiting_list_ind;
        result.volunteer_op_ind = (PBString)other.volunteer_op_ind;
        result.wchair_acc_ind = (PBString)other.wchair_acc_ind;
        result.pub_trans_acc_ind = (PBString)other.pub_trans_acc_ind;
        result.affiliate_txt = (PBString)other.affiliate_txt;
        result.agm_desc = (PBString)other.agm_desc;
        result.more_info_desc = (PBString)other.more_info_desc;
        result.comment_txt = (PBString)other.comment_txt;
        result.mode = (PBString)other.mode;
        result.com_dir_guid = (PBString)other.com_dir_guid;
        result.meet_addr_ind = (PBString)other.meet_addr_ind;
        result.meet_addr_txt = (PBString)other.meet_addr_txt;
        result.website_txt = (PBString)other.website_txt;
        result.ws_message = (PBString)other.ws_message;
        // The only assignment that wraps a value as PBLong, matching the int field above.
        result.ws_status = (PBLong)other.ws_status;
        result.involvement = (PBString)other.involvement;
        result.org_type_name = (PBString)other.org_type_name;
        result.audience_name = (PBString)other.audience_name;
        result.locality_name = (PBString)other.locality_name;
        result.serv_area_name = (PBString)other.serv_area_name;
        result.waiting_list_txt = (PBString)other.waiting_list_txt;
        result.wchair_txt = (PBString)other.wchair_txt;
        result.pub_trans_txt = (PBString)other.pub_trans_txt;
        result.volunteer_txt = (PBString)other.volunteer_txt;

        return result;
	}
}
