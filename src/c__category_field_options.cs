/*
 * Holds 44 string settings as a PowerBuilder structure and converts them to and from the runtime's
 * generic forms. Clone starts from the copy made by the base class and assigns each field onto it.
 * ToUnboundedAnyArray packs the fields into an array in declaration order, and the explicit PBAny
 * conversion reads that array back by position. Clone, the array builder and the array reader
 * therefore depend on one shared field order. When the PBAny holds something other than an
 * unbounded array, the conversion casts its value directly to this class.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The PBGroup attribute gives the class the structure name category_field_options and marks it as
/// a structure type, which matches its PBStructure base and the Clone and ToUnboundedAnyArray
/// overrides below.
/// </summary>
[PBGroup("category_field_options", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__category_field_options : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Every field starts at PBString.DefaultValue, so a new instance holds that default in any
	/// field nobody sets. Position matters: a field's place in this list is its index in the array
	/// conversion, counting from 1, so this field is index 1.
	/// </summary>
	public  PBString mand_description = PBString.DefaultValue;
	public  PBString mand_loc_unit_no = PBString.DefaultValue;
	public  PBString mand_loc_street_no = PBString.DefaultValue;
	public  PBString mand_loc_street_name = PBString.DefaultValue;
	public  PBString mand_loc_type_name = PBString.DefaultValue;
	public  PBString mand_loc_suburb = PBString.DefaultValue;
	public  PBString mand_loc_postcode = PBString.DefaultValue;
	public  PBString mand_loc_additional_desc = PBString.DefaultValue;
	public  PBString mand_cust_unit_no = PBString.DefaultValue;
	public  PBString mand_cust_street_no = PBString.DefaultValue;
	public  PBString mand_cust_street_name = PBString.DefaultValue;
	public  PBString mand_cust_type_name = PBString.DefaultValue;
	public  PBString mand_cust_suburb = PBString.DefaultValue;
	public  PBString mand_cust_postcode = PBString.DefaultValue;
	public  PBString mand_cust_additional_desc = PBString.DefaultValue;
	public  PBString mand_cust_title = PBString.DefaultValue;
	public  PBString mand_cust_givenname = PBString.DefaultValue;
	public  PBString mand_cust_surname = PBString.DefaultValue;
	/// <summary>
	/// These three phone fields are indices 19 to 21 in the array conversion, and
	/// mand_email_address below ends this run of mand_ fields at index 24.
	/// </summary>
	public  PBString mand_phone_no = PBString.DefaultValue;
	public  PBString mand_work_no = PBString.DefaultValue;
	public  PBString mand_mobile_no = PBString.DefaultValue;
	public  PBString mand_company = PBString.DefaultValue;
	public  PBString mand_contact_no = PBString.DefaultValue;
	public  PBString mand_email_address = PBString.DefaultValue;
	/// <summary>
	/// show_description is index 25. The show_ fields are not contiguous, because the three name
	/// fields and mand_attach are declared between them, so the index follows declaration order and
	/// not the prefix.
	/// </summary>
	public  PBString show_description = PBString.DefaultValue;
	public  PBString show_attachment = PBString.DefaultValue;
	public  PBString show_loc_address = PBString.DefaultValue;
	public  PBString show_cust_name = PBString.DefaultValue;
	public  PBString show_cust_address = PBString.DefaultValue;
	/// <summary>
	/// description_fld_name, cust_addr_head_name and loc_addr_head_name sit at indices 30 to 32.
	/// Inserting a field here would shift every later index in both array members.
	/// </summary>
	public  PBString description_fld_name = PBString.DefaultValue;
	public  PBString cust_addr_head_name = PBString.DefaultValue;
	public  PBString loc_addr_head_name = PBString.DefaultValue;
	/// <summary>
	/// mand_attach is index 33 and is kept apart from the other mand_ fields. Moving it would
	/// change where the array conversion reads and writes it.
	/// </summary>
	public  PBString mand_attach = PBString.DefaultValue;
	public  PBString show_cust_addr_desc = PBString.DefaultValue;
	public  PBString show_loc_addr_desc = PBString.DefaultValue;
	public  PBString show_cust_title = PBString.DefaultValue;
	public  PBString show_cust_given = PBString.DefaultValue;
	public  PBString show_cust_surname = PBString.DefaultValue;
	public  PBString show_cust_phone = PBString.DefaultValue;
	public  PBString show_cust_work = PBString.DefaultValue;
	public  PBString show_cust_mobile = PBString.DefaultValue;
	public  PBString show_cust_email = PBString.DefaultValue;
	public  PBString show_cust_company = PBString.DefaultValue;
	/// <summary>
	/// show_cust_notify is the 44th and last field. It is read from a[44] and added last by
	/// ToUnboundedAnyArray. Appending a new field after it leaves existing indices unchanged. Any
	/// new field must still be added to Clone, to both array members and to the struct in the ansi
	/// file.
	/// </summary>
	public  PBString show_cust_notify = PBString.DefaultValue;
	/// <summary>
	/// The constructor adds nothing, because the field initialisers already set all 44 values. The
	/// array branch of the PBAny conversion creates instances through it before overwriting every
	/// field.
	/// </summary>
	public c__category_field_options()
	{
	}
	/// <summary>
	/// The copy comes from base.Clone cast to this class, so that cast needs the base to return an
	/// instance of this type. All 44 fields are then assigned from this instance onto the copy.
	/// </summary>
	public override object Clone()
	{
		c__category_field_options a = (c__category_field_options)base.Clone();
		a.mand_description = this.mand_description;
		a.mand_loc_unit_no = this.mand_loc_unit_no;
		a.mand_loc_street_no = this.mand_loc_street_no;
		a.mand_loc_street_name = this.mand_loc_street_name;
		a.mand_loc_type_name = this.mand_loc_type_name;
		a.mand_loc_suburb = this.mand_loc_suburb;
		a.mand_loc_postcode = this.mand_loc_postcode;
		a.mand_loc_additional_desc = this.mand_loc_additional_desc;
		a.mand_cust_unit_no = this.mand_cust_unit_no;
		a.mand_cust_street_no = this.mand_cust_street_no;
		a.mand_cust_street_name = this.mand_cust_street_name;
		a.mand_cust_type_name = this.mand_cust_type_name;
		a.mand_cust_suburb = this.mand_cust_suburb;
		a.mand_cust_postcode = this.mand_cust_postcode;
		a.mand_cust_additional_desc = this.mand_cust_additional_desc;
		a.mand_cust_title = this.mand_cust_title;
		a.mand_cust_givenname = this.mand_cust_givenname;
		a.mand_cust_surname = this.mand_cust_surname;
		a.mand_phone_no = this.mand_phone_no;
		a.mand_work_no = this.mand_work_no;
		a.mand_mobile_no = this.mand_mobile_no;
		a.mand_company = this.mand_company;
		a.mand_contact_no = this.mand_contact_no;
		a.mand_email_address = this.mand_email_address;
		a.show_description = this.show_description;
		a.show_attachment = this.show_attachment;
		a.show_loc_address = this.show_loc_address;
		a.show_cust_name = this.show_cust_name;
		a.show_cust_address = this.show_cust_address;
		a.description_fld_name = this.description_fld_name;
		a.cust_addr_head_name = this.cust_addr_head_name;
		a.loc_addr_head_name = this.loc_addr_head_name;
		a.mand_attach = this.mand_attach;
		a.show_cust_addr_desc = this.show_cust_addr_desc;
		a.show_loc_addr_desc = this.show_loc_addr_desc;
		a.show_cust_title = this.show_cust_title;
		a.show_cust_given = this.show_cust_given;
		a.show_cust_surname = this.show_cust_surname;
		a.show_cust_phone = this.show_cust_phone;
		a.show_cust_work = this.show_cust_work;
		a.show_cust_mobile = this.show_cust_mobile;
		a.show_cust_email = this.show_cust_email;
		a.show_cust_company = this.show_cust_company;
		a.show_cust_notify = this.show_cust_notify;
		// The copy is returned typed as object, as the override requires, so code that needs its
		// fields must cast the result.
		return a;
	}
	/// <summary>
	/// Trace: a PBAny wrapping the array from ToUnboundedAnyArray takes the first branch, and its
	/// element 1 becomes mand_description. A PBAny wrapping an instance of this class takes the
	/// second branch instead.
	/// </summary>
	public static explicit operator c__category_field_options(PBAny v)
	{
		// The branch is chosen by the runtime type of v.Value. Every value that is not a
		// PBUnboundedArray goes to the direct cast below.
		if (v.Value is PBUnboundedArray)
		{
			// v is narrowed to PBArray and then to PBUnboundedArray, the type just tested on
			// v.Value.
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			// A fresh instance is filled here, so the result never shares identity with v. Every
			// one of its 44 fields is overwritten from the array.
			c__category_field_options b = new c__category_field_options();
			// Each element is unwrapped through PBAny into PBString. Indices run from a[1] for
			// mand_description to a[44] for show_cust_notify, the same order in which
			// ToUnboundedAnyArray adds them.
			b.mand_description = ((PBString)(PBAny)a[1]);
			b.mand_loc_unit_no = ((PBString)(PBAny)a[2]);
			b.mand_loc_street_no = ((PBString)(PBAny)a[3]);
			b.mand_loc_street_name = ((PBString)(PBAny)a[4]);
			b.mand_loc_type_name = ((PBString)(PBAny)a[5]);
			b.mand_loc_suburb = ((PBString)(PBAny)a[6]);
			b.mand_loc_postcode = ((PBString)(PBAny)a[7]);
			b.mand_loc_additional_desc = ((PBString)(PBAny)a[8]);
			b.mand_cust_unit_no = ((PBString)(PBAny)a[9]);
			b.mand_cust_street_no = ((PBString)(PBAny)a[10]);
			b.mand_cust_street_name = ((PBString)(PBAny)a[11]);
			b.mand_cust_type_name = ((PBString)(PBAny)a[12]);
			b.mand_cust_suburb = ((PBString)(PBAny)a[13]);
			b.mand_cust_postcode = ((PBString)(PBAny)a[14]);
			b.mand_cust_additional_desc = ((PBString)(PBAny)a[15]);
			b.mand_cust_title = ((PBString)(PBAny)a[16]);
			b.mand_cust_givenname = ((PBString)(PBAny)a[17]);
			b.mand_cust_surname = ((PBString)(PBAny)a[18]);
			b.mand_phone_no = ((PBString)(PBAny)a[19]);
			b.mand_work_no = ((PBString)(PBAny)a[20]);
			b.mand_mobile_no = ((PBString)(PBAny)a[21]);
			b.mand_company = ((PBString)(PBAny)a[22]);
			b.mand_contact_no = ((PBString)(PBAny)a[23]);
			b.mand_email_address = ((PBString)(PBAny)a[24]);
			b.show_description = ((PBString)(PBAny)a[25]);
			b.show_attachment = ((PBString)(PBAny)a[26]);
			b.show_loc_address = ((PBString)(PBAny)a[27]);
			b.show_cust_name = ((PBString)(PBAny)a[28]);
			b.show_cust_address = ((PBString)(PBAny)a[29]);
			b.description_fld_name = ((PBString)(PBAny)a[30]);
			b.cust_addr_head_name = ((PBString)(PBAny)a[31]);
			b.loc_addr_head_name = ((PBString)(PBAny)a[32]);
			b.mand_attach = ((PBString)(PBAny)a[33]);
			b.show_cust_addr_desc = ((PBString)(PBAny)a[34]);
			b.show_loc_addr_desc = ((PBString)(PBAny)a[35]);
			b.show_cust_title = ((PBString)(PBAny)a[36]);
			b.show_cust_given = ((PBString)(PBAny)a[37]);
			b.show_cust_surname = ((PBString)(PBAny)a[38]);
			b.show_cust_phone = ((PBString)(PBAny)a[39]);
			b.show_cust_work = ((PBString)(PBAny)a[40]);
			b.show_cust_mobile = ((PBString)(PBAny)a[41]);
			b.show_cust_email = ((PBString)(PBAny)a[42]);
			b.show_cust_company = ((PBString)(PBAny)a[43]);
			b.show_cust_notify = ((PBString)(PBAny)a[44]);
			return b;
		}
		else
		{
			// v.Value is typed object, so this is a plain reference cast. A null value yields
			// null, and a value of any other type throws InvalidCastException.
			return (c__category_field_options)v.Value;
		}
	}
	/// <summary>
	/// Each call builds a new array with one PBAny per field, in declaration order. Feeding the
	/// result back through the explicit PBAny conversion puts every value in its original field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.mand_description));
		a.Add(new PBAny(this.mand_loc_unit_no));
		a.Add(new PBAny(this.mand_loc_street_no));
		a.Add(new PBAny(this.mand_loc_street_name));
		a.Add(new PBAny(this.mand_loc_type_name));
		a.Add(new PBAny(this.mand_loc_suburb));
		a.Add(new PBAny(this.mand_loc_postcode));
		a.Add(new PBAny(this.mand_loc_additional_desc));
		a.Add(new PBAny(this.mand_cust_unit_no));
		a.Add(new PBAny(this.mand_cust_street_no));
		a.Add(new PBAny(this.mand_cust_street_name));
		a.Add(new PBAny(this.mand_cust_type_name));
		a.Add(new PBAny(this.mand_cust_suburb));
		a.Add(new PBAny(this.mand_cust_postcode));
		a.Add(new PBAny(this.mand_cust_additional_desc));
		a.Add(new PBAny(this.mand_cust_title));
		a.Add(new PBAny(this.mand_cust_givenname));
		a.Add(new PBAny(this.mand_cust_surname));
		a.Add(new PBAny(this.mand_phone_no));
		a.Add(new PBAny(this.mand_work_no));
		a.Add(new PBAny(this.mand_mobile_no));
		a.Add(new PBAny(this.mand_company));
		a.Add(new PBAny(this.mand_contact_no));
		a.Add(new PBAny(this.mand_email_address));
		a.Add(new PBAny(this.show_description));
		a.Add(new PBAny(this.show_attachment));
		a.Add(new PBAny(this.show_loc_address));
		a.Add(new PBAny(this.show_cust_name));
		a.Add(new PBAny(this.show_cust_address));
		a.Add(new PBAny(this.description_fld_name));
		a.Add(new PBAny(this.cust_addr_head_name));
		a.Add(new PBAny(this.loc_addr_head_name));
		a.Add(new PBAny(this.mand_attach));
		a.Add(new PBAny(this.show_cust_addr_desc));
		a.Add(new PBAny(this.show_loc_addr_desc));
		a.Add(new PBAny(this.show_cust_title));
		a.Add(new PBAny(this.show_cust_given));
		a.Add(new PBAny(this.show_cust_surname));
		a.Add(new PBAny(this.show_cust_phone));
		a.Add(new PBAny(this.show_cust_work));
		a.Add(new PBAny(this.show_cust_mobile));
		a.Add(new PBAny(this.show_cust_email));
		a.Add(new PBAny(this.show_cust_company));
		// show_cust_notify is added last, so the finished array holds 44 elements.
		a.Add(new PBAny(this.show_cust_notify));
		return a;
	}
}
