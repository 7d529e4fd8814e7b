using System;
using Sybase.PowerBuilder;

[PBGroup("service_types_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__service_types_details : PBStructure {
	public PBString service_code = PBString.DefaultValue;

	public PBString service_name = PBString.DefaultValue;

	public PBString service_note = PBString.DefaultValue;

	public PBString active_ind = PBString.DefaultValue;

	public PBString service_auto_help_notes = PBString.DefaultValue;

	public c__service_types_details() {
	}

	public override Object Clone() {
		c__service_types_details o = (c__service_types_details)base.Clone();
		o.service_code = this.service_code;
		o.service_name = this.service_name;
		o.service_note = this.service_note;
		o.active_ind = this.active_ind;
		o.service_auto_help_notes = this.service_auto_help_notes;
		return o;
	}

	/// <summary>
	/// A non-array value is cast directly: a null Value gives null, and any other type throws.
	/// </summary>
	public static explicit operator c__service_types_details(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__service_types_details r = new c__service_types_details();
			r.service_code = (PBString)(PBAny)a[1];
			r.service_name = (PBString)(PBAny)a[2];
			r.service_note = (PBString)(PBAny)a[3];
			r.active_ind = (PBString)(PBAny)a[4];
			r.service_auto_help_notes = (PBString)(PBAny)a[5];
			return r;
		}
		else
			return (c__service_types_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(service_code));
		a.Add(new PBAny(service_name));
		a.Add(new PBAny(service_note));
		a.Add(new PBAny(active_ind));
		a.Add(new PBAny(service_auto_help_notes));
		return a;
	}
}
