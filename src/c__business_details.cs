/*
 * Defines a flat structure type of forty-one scalar fields: two long values, ws_status and
 * name_id, and thirty-nine strings covering postal address, web address, descriptions, categories,
 * payment flags, contact and name details, and older copies of the company name, telephone and
 * email address. Its three methods keep a single positional order. ToUnboundedAnyArray appends the
 * fields in declaration order. The explicit PBAny operator reads them back from indexes 1 to 41 in
 * that order. Clone copies each field by direct assignment. Any new field has to be added to all
 * three methods at the same position. Otherwise the two sides of the array conversion stop lining
 * up.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The PBGroup attribute registers this class with the runtime as the structure named in its first
/// argument, declared as a structure type and tied to the library file in the third argument.
/// </summary>
[PBGroup("business_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__business_details : PBStructure
{
	/// <summary>
	/// ws_status is the first positional element, arr[1], and one of only two long fields. The
	/// other is name_id at arr[27].
	/// </summary>
	public Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;

	/// <summary>
	/// ws_message sits at arr[2], straight after ws_status, so the two are the first pair in the
	/// array form.
	/// </summary>
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// The four po_ fields hold positions 3 to 6 in the array form, in the order declared here.
	/// </summary>
	public Sybase.PowerBuilder.PBString po_addr_1 = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString po_addr_2 = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString po_suburb = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString po_pcode = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString web_url = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString service_desc = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString company_desc = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// category_1 to category_4 take positions 10 to 13. They are separate fields from cat_1_string
	/// to cat_4_string, which come much later at positions 31 to 34.
	/// </summary>
	public Sybase.PowerBuilder.PBString category_1 = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString category_2 = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString category_3 = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString category_4 = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// The eight pay_ fields take positions 14 to 21, from pay_cash at arr[14] to pay_ppal at
	/// arr[21]. Each is a string, not a boolean.
	/// </summary>
	public Sybase.PowerBuilder.PBString pay_cash = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString pay_cheque = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString pay_eftpos = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString pay_visa = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString pay_master = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString pay_amex = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString pay_bpay = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString pay_ppal = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// business_logo is a string field at arr[22] like the rest. Nothing in this class reads or
	/// converts its contents.
	/// </summary>
	public Sybase.PowerBuilder.PBString business_logo = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString status_ind = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString user_id = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString ebulletin_ind = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString search_string = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// name_id is a long between string fields, so its cast in the operator is to PBLong, not
	/// PBString. Keep that cast in line if the field type changes.
	/// </summary>
	public Sybase.PowerBuilder.PBLong name_id = PBLong.DefaultValue;

	public Sybase.PowerBuilder.PBString email_address = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString telephone = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString company_name = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// cat_1_string to cat_4_string hold positions 31 to 34, after company_name at arr[30].
	/// </summary>
	public Sybase.PowerBuilder.PBString cat_1_string = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString cat_2_string = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString cat_3_string = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString cat_4_string = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// old_company_name, old_telephone and old_email_address take positions 35 to 37. Each is
	/// stored independently of company_name, telephone and email_address, and no code here compares
	/// or syncs them.
	/// </summary>
	public Sybase.PowerBuilder.PBString old_company_name = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString old_telephone = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString old_email_address = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// password is a plain string at arr[38]. It is copied by Clone and written into the any-array
	/// like every other field.
	/// </summary>
	public Sybase.PowerBuilder.PBString password = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString given_names = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// mobile_no is the last field and the forty-first positional element. A field added after it
	/// would take index 42 in the operator and the forty-second Add in ToUnboundedAnyArray.
	/// </summary>
	public Sybase.PowerBuilder.PBString mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone and then assigns each of the forty-one fields from the source. The
	/// copy gets every value the source holds when Clone runs.
	/// </summary>
	public override object Clone()
	{
		c__business_details retval = (c__business_details)base.Clone();
		// Scalar fields are assigned directly. None of them is an array that would need its own
		// Clone call.
		retval.ws_status = this.ws_status;
		retval.ws_message = this.ws_message;
		retval.po_addr_1 = this.po_addr_1;
		retval.po_addr_2 = this.po_addr_2;
		retval.po_suburb = this.po_suburb;
		retval.po_pcode = this.po_pcode;
		retval.web_url = this.web_url;
		retval.service_desc = this.service_desc;
		retval.company_desc = this.company_desc;
		retval.category_1 = this.category_1;
		retval.category_2 = this.category_2;
		retval.category_3 = this.category_3;
		retval.category_4 = this.category_4;
		retval.pay_cash = this.pay_cash;
		retval.pay_cheque = this.pay_cheque;
		retval.pay_eftpos = this.pay_eftpos;
		retval.pay_visa = this.pay_visa;
		retval.pay_master = this.pay_master;
		retval.pay_amex = this.pay_amex;
		retval.pay_bpay = this.pay_bpay;
		retval.pay_ppal = this.pay_ppal;
		retval.business_logo = this.business_logo;
		retval.status_ind = this.status_ind;
		retval.user_id = this.user_id;
		retval.ebulletin_ind = this.ebulletin_ind;
		retval.search_string = this.search_string;
		retval.name_id = this.name_id;
		retval.email_address = this.email_address;
		retval.telephone = this.telephone;
		retval.company_name = this.company_name;
		retval.cat_1_string = this.cat_1_string;
		retval.cat_2_string = this.cat_2_string;
		retval.cat_3_string = this.cat_3_string;
		retval.cat_4_string = this.cat_4_string;
		retval.old_company_name = this.old_company_name;
		retval.old_telephone = this.old_telephone;
		retval.old_email_address = this.old_email_address;
		retval.password = this.password;
		retval.surname = this.surname;
		retval.given_names = this.given_names;
		retval.mobile_no = this.mobile_no;
		return retval;
	}

	/// <summary>
	/// Turns a PBAny into this structure, either by unpacking the positional array from
	/// ToUnboundedAnyArray or by casting a value that already holds the structure.
	/// </summary>
	public static explicit operator c__business_details(PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			// The PBAny is cast to PBArray and then narrowed to PBUnboundedArray. The is-check
			// above ensures Value has the matching class.
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__business_details retval = new c__business_details();
			// Indexes start at 1 and follow the Add order below. For example, telephone is the
			// twenty-ninth Add and is read from arr[29]. An array with fewer than forty-one
			// elements reaches an index it does not hold.
			retval.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)arr[1];
			retval.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[2];
			retval.po_addr_1 = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[3];
			retval.po_addr_2 = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[4];
			retval.po_suburb = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[5];
			retval.po_pcode = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[6];
			retval.web_url = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[7];
			retval.service_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[8];
			retval.company_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[9];
			retval.category_1 = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[10];
			retval.category_2 = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[11];
			retval.category_3 = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[12];
			retval.category_4 = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[13];
			retval.pay_cash = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[14];
			retval.pay_cheque = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[15];
			retval.pay_eftpos = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[16];
			retval.pay_visa = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[17];
			retval.pay_master = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[18];
			retval.pay_amex = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[19];
			retval.pay_bpay = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[20];
			retval.pay_ppal = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[21];
			retval.business_logo = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[22];
			retval.status_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[23];
			retval.user_id = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[24];
			retval.ebulletin_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[25];
			retval.search_string = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[26];
			// arr[27] is cast through PBAny to PBLong, matching the name_id field, while its
			// neighbours at 26 and 28 are cast to PBString.
			retval.name_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)arr[27];
			retval.email_address = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[28];
			retval.telephone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[29];
			retval.company_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[30];
			retval.cat_1_string = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[31];
			retval.cat_2_string = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[32];
			retval.cat_3_string = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[33];
			retval.cat_4_string = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[34];
			retval.old_company_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[35];
			retval.old_telephone = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[36];
			retval.old_email_address = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[37];
			retval.password = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[38];
			retval.surname = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[39];
			retval.given_names = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[40];
			// mobile_no, at arr[41], is the final element read. A longer array's later elements
			// are never read.
			retval.mobile_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[41];
			return retval;
		}else{
   			// A Value of another class makes this C# cast throw InvalidCastException, and a null
   			// Value gives null.
   			return (c__business_details)v.Value;
		}
	}

	/// <summary>
	/// Wraps each field in a PBAny and appends it in declaration order. The result is a
	/// forty-one-element array whose positions match the indexes the explicit operator reads.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray temp = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		// The first two entries are ws_status and ws_message, and the operator reads them back
		// from arr[1] and arr[2].
		temp.Add(new PBAny(this.ws_status));
		temp.Add(new PBAny(this.ws_message));
		temp.Add(new PBAny(this.po_addr_1));
		temp.Add(new PBAny(this.po_addr_2));
		temp.Add(new PBAny(this.po_suburb));
		temp.Add(new PBAny(this.po_pcode));
		temp.Add(new PBAny(this.web_url));
		temp.Add(new PBAny(this.service_desc));
		temp.Add(new PBAny(this.company_desc));
		temp.Add(new PBAny(this.category_1));
		temp.Add(new PBAny(this.category_2));
		temp.Add(new PBAny(this.category_3));
		temp.Add(new PBAny(this.category_4));
		temp.Add(new PBAny(this.pay_cash));
		temp.Add(new PBAny(this.pay_cheque));
		temp.Add(new PBAny(this.pay_eftpos));
		temp.Add(new PBAny(this.pay_visa));
		temp.Add(new PBAny(this.pay_master));
		temp.Add(new PBAny(this.pay_amex));
		temp.Add(new PBAny(this.pay_bpay));
		temp.Add(new PBAny(this.pay_ppal));
		temp.Add(new PBAny(this.business_logo));
		temp.Add(new PBAny(this.status_ind));
		temp.Add(new PBAny(this.user_id));
		temp.Add(new PBAny(this.ebulletin_ind));
		temp.Add(new PBAny(this.search_string));
		// name_id goes in as the twenty-seventh entry, matching arr[27] in the operator. It is the
		// only long value after the first entry.
		temp.Add(new PBAny(this.name_id));
		temp.Add(new PBAny(this.email_address));
		temp.Add(new PBAny(this.telephone));
		temp.Add(new PBAny(this.company_name));
		temp.Add(new PBAny(this.cat_1_string));
		temp.Add(new PBAny(this.cat_2_string));
		temp.Add(new PBAny(this.cat_3_string));
		temp.Add(new PBAny(this.cat_4_string));
		temp.Add(new PBAny(this.old_company_name));
		temp.Add(new PBAny(this.old_telephone));
		temp.Add(new PBAny(this.old_email_address));
		temp.Add(new PBAny(this.password));
		temp.Add(new PBAny(this.surname));
		temp.Add(new PBAny(this.given_names));
		temp.Add(new PBAny(this.mobile_no));
		// The array holds a PBAny wrapper for each field, in the order the operator needs to
		// rebuild the structure.
		return temp;
	}

}
