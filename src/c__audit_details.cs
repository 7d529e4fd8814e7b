using Sybase.PowerBuilder;

/// <summary>
/// One audit record (date, operation, field, data before and after), an entry of
/// c__audit_list.audit_dets.
/// </summary>
[PBGroup("audit_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__audit_details : PBStructure {
	/// <summary>
	/// Only audit_date is a PBDateTime; the other eight fields are strings. The field order here is
	/// the slot order that ToUnboundedAnyArray writes and the explicit operator reads.
	/// </summary>
	public PBDateTime audit_date = PBDateTime.DefaultValue;

	public PBString audit_field = PBString.DefaultValue;

	public PBString audit_officer = PBString.DefaultValue;

	public PBString audit_description = PBString.DefaultValue;

	public PBString audit_type = PBString.DefaultValue;

	public PBString audit_level = PBString.DefaultValue;

	public PBString audit_operation = PBString.DefaultValue;

	public PBString before_data = PBString.DefaultValue;

	public PBString after_data = PBString.DefaultValue;

	public c__audit_details() {
	}

	public override object Clone() {
		c__audit_details o = (c__audit_details)base.Clone();
		o.audit_date = this.audit_date;
		o.audit_field = this.audit_field;
		o.audit_officer = this.audit_officer;
		o.audit_description = this.audit_description;
		o.audit_type = this.audit_type;
		o.audit_level = this.audit_level;
		o.audit_operation = this.audit_operation;
		o.before_data = this.before_data;
		o.after_data = this.after_data;
		return o;
	}

	/// <summary>
	/// PowerBuilder arrays start at 1, so o[1] is audit_date and o[9] after_data. A null value
	/// returns null. A value that is neither an array nor a c__audit_details throws
	/// InvalidCastException.
	/// </summary>
	public static explicit operator c__audit_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__audit_details r = new c__audit_details();
			r.audit_date = (PBDateTime)(PBAny)o[1];
			r.audit_field = (PBString)(PBAny)o[2];
			r.audit_officer = (PBString)(PBAny)o[3];
			r.audit_description = (PBString)(PBAny)o[4];
			r.audit_type = (PBString)(PBAny)o[5];
			r.audit_level = (PBString)(PBAny)o[6];
			r.audit_operation = (PBString)(PBAny)o[7];
			r.before_data = (PBString)(PBAny)o[8];
			r.after_data = (PBString)(PBAny)o[9];
			return r;
		}
		else
			return (c__audit_details)v.Value;
	}

	/// <summary>
	/// This writes nine slots. A new field must take the same position here and in the explicit
	/// operator, or every later slot is read into the wrong field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(audit_date));
		arr.Add(new PBAny(audit_field));
		arr.Add(new PBAny(audit_officer));
		arr.Add(new PBAny(audit_description));
		arr.Add(new PBAny(audit_type));
		arr.Add(new PBAny(audit_level));
		arr.Add(new PBAny(audit_operation));
		arr.Add(new PBAny(before_data));
		arr.Add(new PBAny(after_data));
		return arr;
	}
}
