using System;
using Sybase.PowerBuilder;

/// <summary>
/// The thirteen fields map to array slots 1 to 13 in declaration order. Clone, the explicit
/// operator and ToUnboundedAnyArray each list them, so a new field must be added to all three at
/// the same position.
/// </summary>
[PBGroup("request_remark_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_remark_details : PBStructure {
	public PBLong action_id = PBLong.DefaultValue;

	public PBString note_type = PBString.DefaultValue;

	public PBDateTime note_datetime = PBDateTime.DefaultValue;

	public PBString sub_type = PBString.DefaultValue;

	public PBString officer = PBString.DefaultValue;

	public PBString comment = PBString.DefaultValue;

	public PBString sent_by = PBString.DefaultValue;

	public PBString description = PBString.DefaultValue;

	public PBString attachment = PBString.DefaultValue;

	public PBString file_name = PBString.DefaultValue;

	public PBLong note_id = PBLong.DefaultValue;

	public PBString note_class = PBString.DefaultValue;

	public PBString action_name = PBString.DefaultValue;

	public c__request_remark_details() {
	}

	public override Object Clone() {
		c__request_remark_details o = (c__request_remark_details)base.Clone();
		// Every field is reassigned after base.Clone, so a field added to the class but not to
		// this list relies on base.Clone alone.
		o.action_id = this.action_id;
		o.note_type = this.note_type;
		o.note_datetime = this.note_datetime;
		o.sub_type = this.sub_type;
		o.officer = this.officer;
		o.comment = this.comment;
		o.sent_by = this.sent_by;
		o.description = this.description;
		o.attachment = this.attachment;
		o.file_name = this.file_name;
		o.note_id = this.note_id;
		o.note_class = this.note_class;
		o.action_name = this.action_name;
		return o;
	}

	public static explicit operator c__request_remark_details(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_remark_details r = new c__request_remark_details();
			r.action_id = (PBLong)(PBAny)a[1];
			r.note_type = (PBString)(PBAny)a[2];
			// Slot 3 must hold a datetime, because note_datetime is the only PBDateTime field.
			r.note_datetime = (PBDateTime)(PBAny)a[3];
			r.sub_type = (PBString)(PBAny)a[4];
			r.officer = (PBString)(PBAny)a[5];
			r.comment = (PBString)(PBAny)a[6];
			r.sent_by = (PBString)(PBAny)a[7];
			r.description = (PBString)(PBAny)a[8];
			r.attachment = (PBString)(PBAny)a[9];
			r.file_name = (PBString)(PBAny)a[10];
			// note_id is the second long after action_id and sits in slot 11, while action_name in
			// slot 13 is the last value.
			r.note_id = (PBLong)(PBAny)a[11];
			r.note_class = (PBString)(PBAny)a[12];
			r.action_name = (PBString)(PBAny)a[13];
			return r;
		}
		else
			return (c__request_remark_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(action_id));
		a.Add(new PBAny(note_type));
		a.Add(new PBAny(note_datetime));
		a.Add(new PBAny(sub_type));
		a.Add(new PBAny(officer));
		a.Add(new PBAny(comment));
		a.Add(new PBAny(sent_by));
		a.Add(new PBAny(description));
		a.Add(new PBAny(attachment));
		a.Add(new PBAny(file_name));
		a.Add(new PBAny(note_id));
		a.Add(new PBAny(note_class));
		a.Add(new PBAny(action_name));
		return a;
	}
}
