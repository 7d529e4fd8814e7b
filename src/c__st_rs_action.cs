using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_action", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_action : PBStructure {
	public PBLong s_request_id = PBLong.DefaultValue;

	public PBDateTime s_assign_date = PBDateTime.DefaultValue;

	public PBDateTime s_assign_time = PBDateTime.DefaultValue;

	public PBString s_service_code = PBString.DefaultValue;

	public PBString s_request_code = PBString.DefaultValue;

	public PBString s_area = PBString.DefaultValue;

	public PBString s_subarea = PBString.DefaultValue;

	public PBString s_provider = PBString.DefaultValue;

	public PBString s_officer = PBString.DefaultValue;

	public PBString s_alt_officer = PBString.DefaultValue;

	public PBString s_function = PBString.DefaultValue;

	public PBDecimal s_length = PBDecimal.DefaultValue;

	public PBDecimal s_width = PBDecimal.DefaultValue;

	public PBBoolean s_workorder = PBBoolean.DefaultValue;

	public PBString s_priority = PBString.DefaultValue;

	public PBString s_notify_from = PBString.DefaultValue;

	public PBDateTime s_due_date = PBDateTime.DefaultValue;

	public PBDateTime s_due_time = PBDateTime.DefaultValue;

	/// <summary>
	/// These are typed arrays rather than PBUnboundedArray. The PBAny operator casts slots 19 and
	/// 20 to these exact types.
	/// </summary>
	[PBArray(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray s_prompt_time = new PBUnboundedDateTimeArray();

	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray s_prompt_time_pos = new PBUnboundedLongArray();

	public c__st_rs_action() {
	}

	public override Object Clone() {
		c__st_rs_action o = (c__st_rs_action)base.Clone();
		o.s_request_id = this.s_request_id;
		o.s_assign_date = this.s_assign_date;
		o.s_assign_time = this.s_assign_time;
		o.s_service_code = this.s_service_code;
		o.s_request_code = this.s_request_code;
		o.s_area = this.s_area;
		o.s_subarea = this.s_subarea;
		o.s_provider = this.s_provider;
		o.s_officer = this.s_officer;
		o.s_alt_officer = this.s_alt_officer;
		o.s_function = this.s_function;
		o.s_length = this.s_length;
		o.s_width = this.s_width;
		o.s_workorder = this.s_workorder;
		o.s_priority = this.s_priority;
		o.s_notify_from = this.s_notify_from;
		o.s_due_date = this.s_due_date;
		o.s_due_time = this.s_due_time;
		// Both arrays are duplicated through their own Clone, each cast back to its typed array
		// class. Everything else is assigned directly.
		o.s_prompt_time = (PBUnboundedDateTimeArray)this.s_prompt_time.Clone();
		o.s_prompt_time_pos = (PBUnboundedLongArray)this.s_prompt_time_pos.Clone();
		return o;
	}

	/// <summary>
	/// Expects 20 slots. s_length and s_width come back as PBDecimal at slots 12 and 13, and
	/// s_workorder as a PBBoolean at slot 14. A null Value passes through as null.
	/// </summary>
	public static explicit operator c__st_rs_action(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_action r = new c__st_rs_action();
			r.s_request_id = (PBLong)(PBAny)a[1];
			r.s_assign_date = (PBDateTime)(PBAny)a[2];
			r.s_assign_time = (PBDateTime)(PBAny)a[3];
			r.s_service_code = (PBString)(PBAny)a[4];
			r.s_request_code = (PBString)(PBAny)a[5];
			r.s_area = (PBString)(PBAny)a[6];
			r.s_subarea = (PBString)(PBAny)a[7];
			r.s_provider = (PBString)(PBAny)a[8];
			r.s_officer = (PBString)(PBAny)a[9];
			r.s_alt_officer = (PBString)(PBAny)a[10];
			r.s_function = (PBString)(PBAny)a[11];
			r.s_length = (PBDecimal)(PBAny)a[12];
			r.s_width = (PBDecimal)(PBAny)a[13];
			r.s_workorder = (PBBoolean)(PBAny)a[14];
			r.s_priority = (PBString)(PBAny)a[15];
			r.s_notify_from = (PBString)(PBAny)a[16];
			r.s_due_date = (PBDateTime)(PBAny)a[17];
			r.s_due_time = (PBDateTime)(PBAny)a[18];
			r.s_prompt_time = (PBUnboundedDateTimeArray)(PBArray)(PBAny)a[19];
			r.s_prompt_time_pos = (PBUnboundedLongArray)(PBArray)(PBAny)a[20];
			return r;
		}
		else
			return (c__st_rs_action)v.Value;
	}

	/// <summary>
	/// Declaration order gives 20 entries. The two arrays are added last, one slot each, however
	/// many values they hold.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_request_id));
		a.Add(new PBAny(s_assign_date));
		a.Add(new PBAny(s_assign_time));
		a.Add(new PBAny(s_service_code));
		a.Add(new PBAny(s_request_code));
		a.Add(new PBAny(s_area));
		a.Add(new PBAny(s_subarea));
		a.Add(new PBAny(s_provider));
		a.Add(new PBAny(s_officer));
		a.Add(new PBAny(s_alt_officer));
		a.Add(new PBAny(s_function));
		a.Add(new PBAny(s_length));
		a.Add(new PBAny(s_width));
		a.Add(new PBAny(s_workorder));
		a.Add(new PBAny(s_priority));
		a.Add(new PBAny(s_notify_from));
		a.Add(new PBAny(s_due_date));
		a.Add(new PBAny(s_due_time));
		a.Add(new PBAny(s_prompt_time));
		a.Add(new PBAny(s_prompt_time_pos));
		return a;
	}
}
