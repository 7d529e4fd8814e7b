/*
 * Holds one directory record as a PowerBuilder structure: 40 scalar values (39 strings and one
 * decimal) plus five unbounded arrays, three of strings and two of nested structures. The class
 * has three ways to move its data. Clone copies a record. ToUnboundedAnyArray flattens the fields
 * into a positional array of PBAny values, and the explicit PBAny operator rebuilds a record
 * either from such an array or from a wrapped instance. A companion sequential-layout struct
 * carries only the 40 scalars, so converting to it and back drops every array field.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// PBGroupAttribute marks the class as a structure type of the group named in its first argument,
/// which is how the runtime ties it to that structure definition.
/// </summary>
[PBGroupAttribute("com_directory_input",PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__com_directory_input : PBStructure
{
	public PBString	organisation_name = PBString.DefaultValue;
	public PBString	service_name = PBString.DefaultValue;
	public PBString	organise_type = PBString.DefaultValue;
	public PBString	audience_type = PBString.DefaultValue;
	public PBString	list_desc = PBString.DefaultValue;
	public PBString	hrs_of_op = PBString.DefaultValue;
	public PBString	loc_addr_txt = PBString.DefaultValue;
	public PBString	locality_code = PBString.DefaultValue;
	public PBString	po_addr_ind = PBString.DefaultValue;
	public PBString	po_addr_txt = PBString.DefaultValue;
	public PBString	cd_status = PBString.DefaultValue;
	public PBString	finalised_ind = PBString.DefaultValue;
	public PBString	facebook_txt = PBString.DefaultValue;
	public PBString	twitter_txt = PBString.DefaultValue;
	public PBString	contact_name = PBString.DefaultValue;
	public PBString	position_txt = PBString.DefaultValue;
	public PBString	email_addr = PBString.DefaultValue;
	public PBString	phone_no = PBString.DefaultValue;
	public PBString	mobile_no = PBString.DefaultValue;
	public PBString	fax_no = PBString.DefaultValue;
	public PBString	service_area = PBString.DefaultValue;
	public PBString	free_ind = PBString.DefaultValue;
	/// <summary>
	/// This is the only numeric field and the only one not started from a shared default value; it
	/// becomes a CLR decimal in the ANSI struct.
	/// </summary>
	public PBDecimal	service_amt = new PBDecimal(0, 2);
	public PBString	service_cost = PBString.DefaultValue;
	public PBString	referral_desc = PBString.DefaultValue;
	public PBString	eligibility_desc = PBString.DefaultValue;
	public PBString	waiting_list_ind = PBString.DefaultValue;
	public PBString	volunteer_op_ind = PBString.DefaultValue;
	public PBString	wchair_acc_ind = PBString.DefaultValue;
	public PBString	pub_trans_acc_ind = PBString.DefaultValue;
	public PBString	affiliate_txt = PBString.DefaultValue;
	public PBString	agm_desc = PBString.DefaultValue;
	public PBString	more_info_desc = PBString.DefaultValue;
	public PBString	comment_txt = PBString.DefaultValue;
	public PBString	mode = PBString.DefaultValue;
	/// <summary>
	/// Each array field carries a PBArrayAttribute naming its element type, so the runtime knows
	/// what each element holds; these three string arrays hold strings.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray	category = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray	language = new PBUnboundedStringArray();
	/// <summary>
	/// The elements here are c__com_directory_contacts structures rather than strings, so the PBAny
	/// conversion treats this slot as an array.
	/// </summary>
	[PBArrayAttribute(typeof(c__com_directory_contacts))]
	public PBUnboundedArray	additional_contacts = new PBUnboundedArray(typeof(c__com_directory_contacts));
	public PBString	com_dir_guid = PBString.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray	keywords = new PBUnboundedStringArray();
	public PBString	meet_addr_ind = PBString.DefaultValue;
	public PBString	meet_addr_txt = PBString.DefaultValue;
	public PBString	website_txt = PBString.DefaultValue;
	public PBString	involvement = PBString.DefaultValue;
	/// <summary>
	/// This is the last field, matching slot 45, the final slot in the positional array that
	/// ToUnboundedAnyArray builds and the PBAny operator reads.
	/// </summary>
	[PBArrayAttribute(typeof(c__com_directory_catkey_dets))]
	public PBUnboundedArray	cat_key_dets = new PBUnboundedArray(typeof(c__com_directory_catkey_dets));

	/// <summary>
	/// Any field added to the class must also be added here, in both positional methods, and, if
	/// scalar, in the ANSI struct and both of its operators; otherwise that field is silently left
	/// at its default.
	/// </summary>
	public override object Clone()
	{
		// The cast only succeeds if base.Clone produces a c__com_directory_input; if it does not,
		// the cast throws InvalidCastException before any field is copied.
		c__com_directory_input clonedValue = (c__com_directory_input) base.Clone();
		// The scalar PB values are assigned as they are, with no call made on them.
		clonedValue.organisation_name = this.organisation_name;
		clonedValue.service_name = this.service_name;
		clonedValue.organise_type = this.organise_type;
		clonedValue.audience_type = this.audience_type;
		clonedValue.list_desc = this.list_desc;
		clonedValue.hrs_of_op = this.hrs_of_op;
		clonedValue.loc_addr_txt = this.loc_addr_txt;
		clonedValue.locality_code = this.locality_code;
		clonedValue.po_addr_ind = this.po_addr_ind;
		clonedValue.po_addr_txt = this.po_addr_txt;
		clonedValue.cd_status = this.cd_status;
		clonedValue.finalised_ind = this.finalised_ind;
		clonedValue.facebook_txt = this.facebook_txt;
		clonedValue.twitter_txt = this.twitter_txt;
		clonedValue.contact_name = this.contact_name;
		clonedValue.position_txt = this.position_txt;
		clonedValue.email_addr = this.email_addr;
		clonedValue.phone_no = this.phone_no;
		clonedValue.mobile_no = this.mobile_no;
		clonedValue.fax_no = this.fax_no;
		clonedValue.service_area = this.service_area;
		clonedValue.free_ind = this.free_ind;
		clonedValue.service_amt = this.service_amt;
		clonedValue.service_cost = this.service_cost;
		clonedValue.referral_desc = this.referral_desc;
		clonedValue.eligibility_desc = this.eligibility_desc;
		clonedValue.waiting_list_ind = this.waiting_list_ind;
		clonedValue.volunteer_op_ind = this.volunteer_op_ind;
		clonedValue.wchair_acc_ind = this.wchair_acc_ind;
		clonedValue.pub_trans_acc_ind = this.pub_trans_acc_ind;
		clonedValue.affiliate_txt = this.affiliate_txt;
		clonedValue.agm_desc = this.agm_desc;
		clonedValue.more_info_desc = this.more_info_desc;
		clonedValue.comment_txt = this.comment_txt;
		clonedValue.mode = this.mode;
		// Each of the five array fields is instead replaced with the result of that array's own
		// Clone call, rather than the copy keeping the original's array reference.
		clonedValue.category = (PBUnboundedStringArray) (this.category).Clone();
		clonedValue.language = (PBUnboundedStringArray) (this.language).Clone();
		clonedValue.additional_contacts = (PBUnboundedArray) (this.additional_contacts).Clone();
		clonedValue.com_dir_guid = this.com_dir_guid;
		clonedValue.keywords = (PBUnboundedStringArray) (this.keywords).Clone();
		clonedValue.meet_addr_ind = this.meet_addr_ind;
		clonedValue.meet_addr_txt = this.meet_addr_txt;
		clonedValue.website_txt = this.website_txt;
		clonedValue.involvement = this.involvement;
		clonedValue.cat_key_dets = (PBUnboundedArray) (this.cat_key_dets).Clone();
		return clonedValue;
	}

	/// <summary>
	/// Accepts two shapes: a PBAny holding a PBUnboundedArray, read by position, or a PBAny holding
	/// an existing instance, which is returned as it is.
	/// </summary>
	public static explicit operator c__com_directory_input(PBAny v)
	{
		if (v.Value is PBUnboundedArray) 
		{
			// The double cast goes through PBArray first, since the conversion is defined from
			// PBAny to PBArray and then narrowed to the unbounded type.
			PBUnboundedArray sourceArray = (PBUnboundedArray) (PBArray) v;
			c__com_directory_input arg = new c__com_directory_input();
			// The slots follow declaration order starting at index 1. For example, slot 1 is
			// organisation_name, slot 35 is mode and slot 45 is cat_key_dets, which is the same
			// order in which ToUnboundedAnyArray appends them.
			arg.organisation_name = (PBString)((PBAny)sourceArray[1]);
			arg.service_name = (PBString)((PBAny)sourceArray[2]);
			arg.organise_type = (PBString)((PBAny)sourceArray[3]);
			arg.audience_type = (PBString)((PBAny)sourceArray[4]);
			arg.list_desc = (PBString)((PBAny)sourceArray[5]);
			arg.hrs_of_op = (PBString)((PBAny)sourceArray[6]);
			arg.loc_addr_txt = (PBString)((PBAny)sourceArray[7]);
			arg.locality_code = (PBString)((PBAny)sourceArray[8]);
			arg.po_addr_ind = (PBString)((PBAny)sourceArray[9]);
			arg.po_addr_txt = (PBString)((PBAny)sourceArray[10]);
			arg.cd_status = (PBString)((PBAny)sourceArray[11]);
			arg.finalised_ind = (PBString)((PBAny)sourceArray[12]);
			arg.facebook_txt = (PBString)((PBAny)sourceArray[13]);
			arg.twitter_txt = (PBString)((PBAny)sourceArray[14]);
			arg.contact_name = (PBString)((PBAny)sourceArray[15]);
			arg.position_txt = (PBString)((PBAny)sourceArray[16]);
			arg.email_addr = (PBString)((PBAny)sourceArray[17]);
			arg.phone_no = (PBString)((PBAny)sourceArray[18]);
			arg.mobile_no = (PBString)((PBAny)sourceArray[19]);
			arg.fax_no = (PBString)((PBAny)sourceArray[20]);
			arg.service_area = (PBString)((PBAny)sourceArray[21]);
			arg.free_ind = (PBString)((PBAny)sourceArray[22]);
			// Slot 23 is read as PBDecimal, the only non-string scalar, so whatever produced the
			// array must put a decimal-compatible value at that position.
			arg.service_amt = (PBDecimal)((PBAny)sourceArray[23]);
			arg.service_cost = (PBString)((PBAny)sourceArray[24]);
			arg.referral_desc = (PBString)((PBAny)sourceArray[25]);
			arg.eligibility_desc = (PBString)((PBAny)sourceArray[26]);
			arg.waiting_list_ind = (PBString)((PBAny)sourceArray[27]);
			arg.volunteer_op_ind = (PBString)((PBAny)sourceArray[28]);
			arg.wchair_acc_ind = (PBString)((PBAny)sourceArray[29]);
			arg.pub_trans_acc_ind = (PBString)((PBAny)sourceArray[30]);
			arg.affiliate_txt = (PBString)((PBAny)sourceArray[31]);
			arg.agm_desc = (PBString)((PBAny)sourceArray[32]);
			arg.more_info_desc = (PBString)((PBAny)sourceArray[33]);
			arg.comment_txt = (PBString)((PBAny)sourceArray[34]);
			arg.mode = (PBString)((PBAny)sourceArray[35]);
			// Slots 36, 37, 38, 40 and 45 hold whole nested arrays and are unwrapped through
			// PBArray; the string slots 39 and 41 to 44 sit between them, so the order cannot be
			// regrouped by type.
			arg.category = (PBUnboundedStringArray) ((PBArray)((PBAny)sourceArray[36]));
			arg.language = (PBUnboundedStringArray) ((PBArray)((PBAny)sourceArray[37]));
			arg.additional_contacts = (PBUnboundedArray) ((PBArray)((PBAny)sourceArray[38]));
			arg.com_dir_guid = (PBString)((PBAny)sourceArray[39]);
			arg.keywords = (PBUnboundedStringArray) ((PBArray)((PBAny)sourceArray[40]));
			arg.meet_addr_ind = (PBString)((PBAny)sourceArray[41]);
			arg.meet_addr_txt = (PBString)((PBAny)sourceArray[42]);
			arg.website_txt = (PBString)((PBAny)sourceArray[43]);
			arg.involvement = (PBString)((PBAny)sourceArray[44]);
			arg.cat_key_dets = (PBUnboundedArray) ((PBArray)((PBAny)sourceArray[45]));
			return arg;
		} 
		else 
		{
			// A plain reference cast: if Value is null the result is null, and if it holds any
			// other type the cast throws InvalidCastException. No copy is made, so the caller
			// shares the instance.
			return (c__com_directory_input) v.Value;
		}
	}

	/// <summary>
	/// This is the inverse of the array branch of the PBAny operator. It appends one PBAny per
	/// field in declaration order, giving 45 entries, so that slot N of the result feeds field N on
	/// the way back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arg = new PBUnboundedAnyArray();
		arg.Add(new PBAny(this.organisation_name));
		arg.Add(new PBAny(this.service_name));
		arg.Add(new PBAny(this.organise_type));
		arg.Add(new PBAny(this.audience_type));
		arg.Add(new PBAny(this.list_desc));
		arg.Add(new PBAny(this.hrs_of_op));
		arg.Add(new PBAny(this.loc_addr_txt));
		arg.Add(new PBAny(this.locality_code));
		arg.Add(new PBAny(this.po_addr_ind));
		arg.Add(new PBAny(this.po_addr_txt));
		arg.Add(new PBAny(this.cd_status));
		arg.Add(new PBAny(this.finalised_ind));
		arg.Add(new PBAny(this.facebook_txt));
		arg.Add(new PBAny(this.twitter_txt));
		arg.Add(new PBAny(this.contact_name));
		arg.Add(new PBAny(this.position_txt));
		arg.Add(new PBAny(this.email_addr));
		arg.Add(new PBAny(this.phone_no));
		arg.Add(new PBAny(this.mobile_no));
		arg.Add(new PBAny(this.fax_no));
		arg.Add(new PBAny(this.service_area));
		arg.Add(new PBAny(this.free_ind));
		// Entry 23 wraps the PBDecimal, matching the PBDecimal cast the PBAny operator applies to
		// slot 23.
		arg.Add(new PBAny(this.service_amt));
		arg.Add(new PBAny(this.service_cost));
		arg.Add(new PBAny(this.referral_desc));
		arg.Add(new PBAny(this.eligibility_desc));
		arg.Add(new PBAny(this.waiting_list_ind));
		arg.Add(new PBAny(this.volunteer_op_ind));
		arg.Add(new PBAny(this.wchair_acc_ind));
		arg.Add(new PBAny(this.pub_trans_acc_ind));
		arg.Add(new PBAny(this.affiliate_txt));
		arg.Add(new PBAny(this.agm_desc));
		arg.Add(new PBAny(this.more_info_desc));
		arg.Add(new PBAny(this.comment_txt));
		arg.Add(new PBAny(this.mode));
		// Each array goes in as a single entry holding the whole array, so the result nests the
		// arrays instead of flattening their elements; this is why the reader casts those slots
		// back to PBArray.
		arg.Add(new PBAny(this.category));
		arg.Add(new PBAny(this.language));
		arg.Add(new PBAny(this.additional_contacts));
		arg.Add(new PBAny(this.com_dir_guid));
		arg.Add(new PBAny(this.keywords));
		arg.Add(new PBAny(this.meet_addr_ind));
		arg.Add(new PBAny(this.meet_addr_txt));
		arg.Add(new PBAny(this.website_txt));
		arg.Add(new PBAny(this.involvement));
		arg.Add(new PBAny(this.cat_key_dets));
		return arg;
	}
}

/// <summary>
/// Sequential layout with Pack=1 places the fields in declaration order with no padding between
/// them, and CharSet.Ansi makes the string fields marshal as ANSI strings. Native code reading this
/// struct depends on both the field order and that packing. The five array fields have no
/// counterpart here, and com_dir_guid follows mode directly, unlike in the PowerBuilder class.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__com_directory_input_ansi
{
	public string	organisation_name;
	public string	service_name;
	public string	organise_type;
	public string	audience_type;
	public string	list_desc;
	public string	hrs_of_op;
	public string	loc_addr_txt;
	public string	locality_code;
	public string	po_addr_ind;
	public string	po_addr_txt;
	public string	cd_status;
	public string	finalised_ind;
	public string	facebook_txt;
	public string	twitter_txt;
	public string	contact_name;
	public string	position_txt;
	public string	email_addr;
	public string	phone_no;
	public string	mobile_no;
	public string	fax_no;
	public string	service_area;
	public string	free_ind;
	/// <summary>
	/// This is the only non-string member; it receives service_amt through a decimal conversion.
	/// </summary>
	public decimal	service_amt;
	public string	service_cost;
	public string	referral_desc;
	public string	eligibility_desc;
	public string	waiting_list_ind;
	public string	volunteer_op_ind;
	public string	wchair_acc_ind;
	public string	pub_trans_acc_ind;
	public string	affiliate_txt;
	public string	agm_desc;
	public string	more_info_desc;
	public string	comment_txt;
	public string	mode;
	public string	com_dir_guid;
	public string	meet_addr_ind;
	public string	meet_addr_txt;
	public string	website_txt;
	public string	involvement;
	
	/// <summary>
	/// Copies the 40 scalar fields by converting each PB value to its CLR type. The five array
	/// fields are not copied, so anything held in category, language, keywords, additional_contacts
	/// or cat_key_dets is not passed across.
	/// </summary>
	public static implicit operator c__com_directory_input_ansi(c__com_directory_input other)
	{
		c__com_directory_input_ansi ext = new c__com_directory_input_ansi();
		ext.organisation_name = (string)other.organisation_name;
		ext.service_name = (string)other.service_name;
		ext.organise_type = (string)other.organise_type;
		ext.audience_type = (string)other.audience_type;
		ext.list_desc = (string)other.list_desc;
		ext.hrs_of_op = (string)other.hrs_of_op;
		ext.loc_addr_txt = (string)other.loc_addr_txt;
		ext.locality_code = (string)other.locality_code;
		ext.po_addr_ind = (string)other.po_addr_ind;
		ext.po_addr_txt = (string)other.po_addr_txt;
		ext.cd_status = (string)other.cd_status;
		ext.finalised_ind = (string)other.finalised_ind;
		ext.facebook_txt = (string)other.facebook_txt;
		ext.twitter_txt = (string)other.twitter_txt;
		ext.contact_name = (string)other.contact_name;
		ext.position_txt = (string)other.position_txt;
		ext.email_addr = (string)other.email_addr;
		ext.phone_no = (string)other.phone_no;
		ext.mobile_no = (string)other.mobile_no;
		ext.fax_no = (string)other.fax_no;
		ext.service_area = (string)other.service_area;
		ext.free_ind = (string)other.free_ind;
		// service_amt is converted with an explicit cast to decimal, while every other field is
		// cast to string.
		ext.service_amt = (decimal)other.service_amt;
		ext.service_cost = (string)other.service_cost;
		ext.referral_desc = (string)other.referral_desc;
		ext.eligibility_desc = (string)other.eligibility_desc;
		ext.waiting_list_ind = (string)other.waiting_list_ind;
		ext.volunteer_op_ind = (string)other.volunteer_op_ind;
		ext.wchair_acc_ind = (string)other.wchair_acc_ind;
		ext.pub_trans_acc_ind = (string)other.pub_trans_acc_ind;
		ext.affiliate_txt = (string)other.affiliate_txt;
		ext.agm_desc = (string)other.agm_desc;
		ext.more_info_desc = (string)other.more_info_desc;
		ext.comment_txt = (string)other.comment_txt;
		ext.mode = (string)other.mode;
		ext.com_dir_guid = (string)other.com_dir_guid;
		ext.meet_addr_ind = (string)other.meet_addr_ind;
		ext.meet_addr_txt = (string)other.meet_addr_txt;
		ext.website_txt = (string)other.website_txt;
		ext.involvement = (string)other.involvement;
		return ext;
	}
	/// <summary>
	/// Builds a fresh record, so the five array fields keep the empty arrays from their
	/// initializers. A round trip through the ANSI struct therefore returns a record whose arrays
	/// are all empty, whatever the original held.
	/// </summary>
	public static implicit operator c__com_directory_input(c__com_directory_input_ansi other)
	{
		c__com_directory_input arg = new c__com_directory_input();
		arg.organisation_name = (PBString)other.organisation_name;
		arg.service_name = (PBString)other.service_name;
		arg.organise_type = (PBString)other.organise_type;
		arg.audience_type = (PBString)other.audience_type;
		arg.list_desc = (PBString)other.list_desc;
		arg.hrs_of_op = (PBString)other.hrs_of_op;
		arg.loc_addr_txt = (PBString)other.loc_addr_txt;
		arg.locality_code = (PBString)other.locality_code;
		arg.po_addr_ind = (PBString)other.po_addr_ind;
		arg.po_addr_txt = (PBString)other.po_addr_txt;
		arg.cd_status = (PBString)other.cd_status;
		arg.finalised_ind = (PBString)other.finalised_ind;
		arg.facebook_txt = (PBString)other.facebook_txt;
		arg.twitter_txt = (PBString)other.twitter_txt;
		arg.contact_name = (PBString)other.contact_name;
		arg.position_txt = (PBString)other.position_txt;
		arg.email_addr = (PBString)other.email_addr;
		arg.phone_no = (PBString)other.phone_no;
		arg.mobile_no = (PBString)other.mobile_no;
		arg.fax_no = (PBString)other.fax_no;
		arg.service_area = (PBString)other.service_area;
		arg.free_ind = (PBString)other.free_ind;
		// This reverses the decimal conversion above, wrapping the CLR decimal back into a
		// PBDecimal for service_amt.
		arg.service_amt = (PBDecimal)other.service_amt;
		arg.service_cost = (PBString)other.service_cost;
		arg.referral_desc = (PBString)other.referral_desc;
		arg.eligibility_desc = (PBString)other.eligibility_desc;
		arg.waiting_list_ind = (PBString)other.waiting_list_ind;
		arg.volunteer_op_ind = (PBString)other.volunteer_op_ind;
		arg.wchair_acc_ind = (PBString)other.wchair_acc_ind;
		arg.pub_trans_acc_ind = (PBString)other.pub_trans_acc_ind;
		arg.affiliate_txt = (PBString)other.affiliate_txt;
		arg.agm_desc = (PBString)other.agm_desc;
		arg.more_info_desc = (PBString)other.more_info_desc;
		arg.comment_txt = (PBString)other.comment_txt;
		arg.mode = (PBString)other.mode;
		arg.com_dir_guid = (PBString)other.com_dir_guid;
		arg.meet_addr_ind = (PBString)other.meet_addr_ind;
		arg.meet_addr_txt = (PBString)other.meet_addr_txt;
		arg.website_txt = (PBString)other.website_txt;
		arg.involvement = (PBString)other.involvement;
		return arg;
	}
}
