/*
 * Holds one summary entry as a PowerBuilder structure and moves it between two shapes: the typed
 * object and a positional array of fourteen PBAny values. ToUnboundedAnyArray writes the fields in
 * declaration order, and the explicit conversion from PBAny reads them back at indexes 1 to 14, so
 * the two must change together.
 */
using Sybase.PowerBuilder;

/// <summary>
/// One type of associated data of an address or name with its count, an entry of
/// c__assoc_sum_list.assoc_sum_det. The field order is that of the native companions in
/// c__assoc_sum_details.cs.
/// </summary>
[PBGroup("assoc_sum_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__assoc_sum_details : PBStructure {
	public PBString type_txt = PBString.DefaultValue;

	public PBString type_desc = PBString.DefaultValue;

	public PBLong type_cnt = PBLong.DefaultValue;

	public PBString type_key = PBString.DefaultValue;

	public PBString status_ind = PBString.DefaultValue;

	public PBLong type_code = PBLong.DefaultValue;

	public PBString form_name = PBString.DefaultValue;

	public PBString key_name = PBString.DefaultValue;

	public PBString type_text = PBString.DefaultValue;

	public PBString assoc_type = PBString.DefaultValue;

	public PBString property_no = PBString.DefaultValue;

	public PBString sys_name = PBString.DefaultValue;

	public PBLong address_ctr = PBLong.DefaultValue;

	public PBLong name_ctr = PBLong.DefaultValue;

	public c__assoc_sum_details() {
	}

	/// <summary>
	/// Starts from base.Clone so the base state is carried over, then assigns each of the fourteen
	/// fields from this instance onto the clone; none of them is an array, so no nested Clone call
	/// is needed.
	/// </summary>
	public override object Clone() {
		c__assoc_sum_details o = (c__assoc_sum_details)base.Clone();
		o.type_txt = this.type_txt;
		o.type_desc = this.type_desc;
		o.type_cnt = this.type_cnt;
		o.type_key = this.type_key;
		o.status_ind = this.status_ind;
		o.type_code = this.type_code;
		o.form_name = this.form_name;
		o.key_name = this.key_name;
		o.type_text = this.type_text;
		o.assoc_type = this.assoc_type;
		o.property_no = this.property_no;
		o.sys_name = this.sys_name;
		o.address_ctr = this.address_ctr;
		o.name_ctr = this.name_ctr;
		return o;
	}

	/// <summary>
	/// Accepts a PBAny that wraps either a positional array or the structure itself. In the second
	/// branch the plain C# cast yields null for a null value and throws InvalidCastException for a
	/// value of any other type.
	/// </summary>
	public static explicit operator c__assoc_sum_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__assoc_sum_details r = new c__assoc_sum_details();
			r.type_txt = (PBString)(PBAny)o[1];
			r.type_desc = (PBString)(PBAny)o[2];
			// Example: ToUnboundedAnyArray stores type_cnt third, so it is read back from o[3]; a
			// slot out of position would land in the wrong field or fail its cast, as at o[3]
			// versus the string at o[2].
			r.type_cnt = (PBLong)(PBAny)o[3];
			r.type_key = (PBString)(PBAny)o[4];
			r.status_ind = (PBString)(PBAny)o[5];
			r.type_code = (PBLong)(PBAny)o[6];
			r.form_name = (PBString)(PBAny)o[7];
			r.key_name = (PBString)(PBAny)o[8];
			r.type_text = (PBString)(PBAny)o[9];
			r.assoc_type = (PBString)(PBAny)o[10];
			r.property_no = (PBString)(PBAny)o[11];
			r.sys_name = (PBString)(PBAny)o[12];
			r.address_ctr = (PBLong)(PBAny)o[13];
			r.name_ctr = (PBLong)(PBAny)o[14];
			return r;
		}
		else
			return (c__assoc_sum_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(type_txt));
		arr.Add(new PBAny(type_desc));
		arr.Add(new PBAny(type_cnt));
		arr.Add(new PBAny(type_key));
		arr.Add(new PBAny(status_ind));
		arr.Add(new PBAny(type_code));
		arr.Add(new PBAny(form_name));
		arr.Add(new PBAny(key_name));
		arr.Add(new PBAny(type_text));
		arr.Add(new PBAny(assoc_type));
		arr.Add(new PBAny(property_no));
		arr.Add(new PBAny(sys_name));
		arr.Add(new PBAny(address_ctr));
		arr.Add(new PBAny(name_ctr));
		return arr;
	}
}
