/*
 * A flat struct that mirrors the PowerBuilder directory input structure using plain strings and
 * one decimal, so the record can be marshalled as a block of native fields. One implicit operator
 * fills it from the PowerBuilder structure by casting each member to string or decimal. The other
 * builds a new structure and wraps each value back in PBString or PBDecimal. Both operators copy
 * fields by matching names, so a field added here must also be added to both operators.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout places fields in declaration order, CharSet.Unicode marshals each string as a
/// wide-character string, and Pack=1 removes alignment padding, so reordering, inserting or
/// retyping a field changes the native layout that the other side expects.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__com_directory_input_unicode
{
	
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
	/// service_amt is the only field that is not a string; it is kept as a decimal so that both
	/// operators can move it through PBDecimal rather than PBString.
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
	
	public string involvement;
	
	// operator
	public static implicit operator c__com_directory_input_unicode(c__com_directory_input other)
	{
		// Every member of the source structure is explicitly cast to a CLR string, or to decimal
		// for service_amt, and the result is returned as one object initializer; a source member
		// without a matching assignment here would be left null in the struct.
		return new c__com_directory_input_unicode() { organisation_name = (string)other.organisation_name, service_name = (string)other.service_name, organise_type = (string)other.organise_type, audience_type = (string)other.audience_type, list_desc = (string)other.list_desc, hrs_of_op = (string)other.hrs_of_op, loc_addr_txt = (string)other.loc_addr_txt, locality_code = (string)other.locality_code, po_addr_ind = (string)other.po_addr_ind, po_addr_txt = (string)other.po_addr_txt, cd_status = (string)other.cd_status, finalised_ind = (string)other.finalised_ind, facebook_txt = (string)other.facebook_txt, twitter_txt = (string)other.twitter_txt, contact_name = (string)other.contact_name, position_txt = (string)other.position_txt, email_addr = (string)other.email_addr, phone_no = (string)other.phone_no, mobile_no = (string)other.mobile_no, fax_no = (string)other.fax_no, service_area = (string)other.service_area, free_ind = (string)other.free_ind, service_amt = (decimal)other.service_amt, service_cost = (string)other.service_cost, referral_desc = (string)other.referral_desc, eligibility_desc = (string)other.eligibility_desc, waiting_list_ind = (string)other.waiting_list_ind, volunteer_op_ind = (string)other.volunteer_op_ind, wchair_acc_ind = (string)other.wchair_acc_ind, pub_trans_acc_ind = (string)other.pub_trans_acc_ind, affiliate_txt = (string)other.affiliate_txt, agm_desc = (string)other.agm_desc, more_info_desc = (string)other.more_info_desc, comment_txt = (string)other.comment_txt, mode = (string)other.mode, com_dir_guid = (string)other.com_dir_guid, meet_addr_ind = (string)other.meet_addr_ind, meet_addr_txt = (string)other.meet_addr_txt, website_txt = (string)other.website_txt, involvement = (string)other.involvement };
	}
	
	// operator
	public static implicit operator c__com_directory_input(c__com_directory_input_unicode other)
	{
		// The reverse direction starts from a freshly constructed structure and overwrites its
		// members one at a time; any member not assigned below keeps the default from that
		// constructor.
		var ret = new c__com_directory_input();
		ret.organisation_name = (PBString)other.organisation_name;
		ret.service_name = (PBString)other.service_name;
		ret.organise_type = (PBString)other.organise_type;
		ret.audience_type = (PBString)other.audience_type;
		ret.list_desc = (PBString)other.list_desc;
		ret.hrs_of_op = (PBString)other.hrs_of_op;
		ret.loc_addr_txt = (PBString)other.loc_addr_txt;
		ret.locality_code = (PBString)other.locality_code;
		ret.po_addr_ind = (PBString)other.po_addr_ind;
		ret.po_addr_txt = (PBString)other.po_addr_txt;
		ret.cd_status = (PBString)other.cd_status;
		ret.finalised_ind = (PBString)other.finalised_ind;
		ret.facebook_txt = (PBString)other.facebook_txt;
		ret.twitter_txt = (PBString)other.twitter_txt;
		ret.contact_name = (PBString)other.contact_name;
		ret.position_txt = (PBString)other.position_txt;
		ret.email_addr = (PBString)other.email_addr;
		ret.phone_no = (PBString)other.phone_no;
		ret.mobile_no = (PBString)other.mobile_no;
		ret.fax_no = (PBString)other.fax_no;
		ret.service_area = (PBString)other.service_area;
		ret.free_ind = (PBString)other.free_ind;
		// service_amt goes through PBDecimal to match its decimal type; the other assignments wrap
		// strings in PBString.
		ret.service_amt = (PBDecimal)other.service_amt;
		ret.service_cost = (PBString)other.service_cost;
		ret.referral_desc = (PBString)other.referral_desc;
		ret.eligibility_desc = (PBString)other.eligibility_desc;
		ret.waiting_list_ind = (PBString)other.waiting_list_ind;
		ret.volunteer_op_ind = (PBString)other.volunteer_op_ind;
		ret.wchair_acc_ind = (PBString)other.wchair_acc_ind;
		ret.pub_trans_acc_ind = (PBString)other.pub_trans_acc_ind;
		ret.affiliate_txt = (PBString)other.affiliate_txt;
		ret.agm_desc = (PBString)other.agm_desc;
		ret.more_info_desc = (PBString)other.more_info_desc;
		ret.comment_txt = (PBString)other.comment_txt;
		ret.mode = (PBString)other.mode;
		ret.com_dir_guid = (PBString)other.com_dir_guid;
		ret.meet_addr_ind = (PBString)other.meet_addr_ind;
		ret.meet_addr_txt = (PBString)other.meet_addr_txt;
		ret.website_txt = (PBString)other.website_txt;
		ret.involvement = (PBString)other.involvement;
		return ret;
	}
}
