using Sybase.PowerBuilder;

/// <summary>
/// One remark (comment, notification or event) of an action, an entry of
/// c__action_remarks.act_remark_dets.
/// </summary>
[PBGroup("action_remark_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_remark_details : PBStructure {
	public PBString note_type = PBString.DefaultValue;

	public PBDateTime note_datetime = PBDateTime.DefaultValue;

	public PBString sub_type = PBString.DefaultValue;

	public PBString officer = PBString.DefaultValue;

	public PBString comment = PBString.DefaultValue;

	public PBString sent_by = PBString.DefaultValue;

	public c__action_remark_details() {
	}

	/// <summary>
	/// Each field is assigned onto the object from base.Clone. A new field needs a line here too,
	/// or the clone depends on base.Clone alone for it.
	/// </summary>
	public override object Clone() {
		c__action_remark_details o = (c__action_remark_details)base.Clone();
		o.note_type = this.note_type;
		o.note_datetime = this.note_datetime;
		o.sub_type = this.sub_type;
		o.officer = this.officer;
		o.comment = this.comment;
		o.sent_by = this.sent_by;
		return o;
	}

	/// <summary>
	/// Takes either this structure boxed in a PBAny or a six-entry array read by position starting
	/// at 1. Any other value must already be this structure for the cast to succeed.
	/// </summary>
	public static explicit operator c__action_remark_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__action_remark_details r = new c__action_remark_details();
			r.note_type = (PBString)(PBAny)o[1];
			// Position 2 is the only non-string entry and is read back as PBDateTime.
			r.note_datetime = (PBDateTime)(PBAny)o[2];
			r.sub_type = (PBString)(PBAny)o[3];
			r.officer = (PBString)(PBAny)o[4];
			r.comment = (PBString)(PBAny)o[5];
			r.sent_by = (PBString)(PBAny)o[6];
			return r;
		}
		else
			return (c__action_remark_details)v.Value;
	}

	/// <summary>
	/// This order is the contract the explicit operator reads: note_type is entry 1 and sent_by is
	/// entry 6.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(note_type));
		arr.Add(new PBAny(note_datetime));
		arr.Add(new PBAny(sub_type));
		arr.Add(new PBAny(officer));
		arr.Add(new PBAny(comment));
		arr.Add(new PBAny(sent_by));
		return arr;
	}
}
