using Sybase.PowerBuilder;

/// <summary>
/// One action-required definition with its overdue, underdue and escalation settings, an entry of
/// c__action_reqd_list.action_reqd_det.
/// </summary>
[PBGroup("action_reqd_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_reqd_details : PBStructure {
	public PBString service_code = PBString.DefaultValue;

	public PBString request_code = PBString.DefaultValue;

	public PBString function_code = PBString.DefaultValue;

	public PBString assign_code = PBString.DefaultValue;

	public PBString assign_name = PBString.DefaultValue;

	public PBString priority_code = PBString.DefaultValue;

	public PBString action_format = PBString.DefaultValue;

	public PBString active_ind = PBString.DefaultValue;

	/// <summary>
	/// The over and under thresholds are the only PBLong fields before the escalation blocks. They
	/// sit at positions 9 to 12 and are read back as PBLong.
	/// </summary>
	public PBLong if_over_days = PBLong.DefaultValue;

	public PBLong if_over_hrs = PBLong.DefaultValue;

	public PBLong if_under_days = PBLong.DefaultValue;

	public PBLong if_under_hrs = PBLong.DefaultValue;

	public PBString over_act_off = PBString.DefaultValue;

	/// <summary>
	/// In the over group sup_off comes before res_off, both here and at positions 14 and 15. The
	/// under, atime and escalation groups put res_off first. Both array conversions follow this
	/// order, so changing it in only one place swaps the two officers.
	/// </summary>
	public PBString over_sup_off = PBString.DefaultValue;

	public PBString over_res_off = PBString.DefaultValue;

	public PBString over_inp_off = PBString.DefaultValue;

	public PBString over_oth_off = PBString.DefaultValue;

	public PBString under_act_off = PBString.DefaultValue;

	public PBString under_res_off = PBString.DefaultValue;

	public PBString under_sup_off = PBString.DefaultValue;

	public PBString under_inp_off = PBString.DefaultValue;

	public PBString under_oth_off = PBString.DefaultValue;

	public PBString atime_act_off = PBString.DefaultValue;

	public PBString atime_res_off = PBString.DefaultValue;

	public PBString atime_sup_off = PBString.DefaultValue;

	public PBString atime_inp_off = PBString.DefaultValue;

	public PBString atime_oth_off = PBString.DefaultValue;

	public PBString over_log = PBString.DefaultValue;

	public PBString under_log = PBString.DefaultValue;

	public PBString atime_log = PBString.DefaultValue;

	/// <summary>
	/// Escalation level 1 has only the two priority fields. Levels 2 to 5 each carry eleven fields:
	/// five officers, log, esc_ind, over days and hours, and the two priority fields.
	/// </summary>
	public PBString esc1_up_priority = PBString.DefaultValue;

	public PBString esc1_priority = PBString.DefaultValue;

	public PBString esc2_act_off = PBString.DefaultValue;

	public PBString esc2_res_off = PBString.DefaultValue;

	public PBString esc2_sup_off = PBString.DefaultValue;

	public PBString esc2_inp_off = PBString.DefaultValue;

	public PBString esc2_oth_off = PBString.DefaultValue;

	public PBString esc2_log = PBString.DefaultValue;

	public PBString esc2_esc_ind = PBString.DefaultValue;

	public PBLong esc2_over_days = PBLong.DefaultValue;

	public PBLong esc2_over_hrs = PBLong.DefaultValue;

	public PBString esc2_up_priority = PBString.DefaultValue;

	public PBString esc2_priority = PBString.DefaultValue;

	public PBString esc3_act_off = PBString.DefaultValue;

	public PBString esc3_res_off = PBString.DefaultValue;

	public PBString esc3_sup_off = PBString.DefaultValue;

	public PBString esc3_inp_off = PBString.DefaultValue;

	public PBString esc3_oth_off = PBString.DefaultValue;

	public PBString esc3_log = PBString.DefaultValue;

	public PBString esc3_esc_ind = PBString.DefaultValue;

	public PBLong esc3_over_days = PBLong.DefaultValue;

	public PBLong esc3_over_hrs = PBLong.DefaultValue;

	public PBString esc3_up_priority = PBString.DefaultValue;

	public PBString esc3_priority = PBString.DefaultValue;

	public PBString esc4_act_off = PBString.DefaultValue;

	public PBString esc4_res_off = PBString.DefaultValue;

	public PBString esc4_sup_off = PBString.DefaultValue;

	public PBString esc4_inp_off = PBString.DefaultValue;

	public PBString esc4_oth_off = PBString.DefaultValue;

	public PBString esc4_log = PBString.DefaultValue;

	public PBString esc4_esc_ind = PBString.DefaultValue;

	public PBLong esc4_over_days = PBLong.DefaultValue;

	public PBLong esc4_over_hrs = PBLong.DefaultValue;

	public PBString esc4_up_priority = PBString.DefaultValue;

	public PBString esc4_priority = PBString.DefaultValue;

	public PBString esc5_act_off = PBString.DefaultValue;

	public PBString esc5_res_off = PBString.DefaultValue;

	public PBString esc5_sup_off = PBString.DefaultValue;

	public PBString esc5_inp_off = PBString.DefaultValue;

	public PBString esc5_oth_off = PBString.DefaultValue;

	public PBString esc5_log = PBString.DefaultValue;

	public PBString esc5_esc_ind = PBString.DefaultValue;

	public PBLong esc5_over_days = PBLong.DefaultValue;

	public PBLong esc5_over_hrs = PBLong.DefaultValue;

	public PBString esc5_up_priority = PBString.DefaultValue;

	public PBString esc5_priority = PBString.DefaultValue;

	public PBString allow_man_ind = PBString.DefaultValue;

	public c__action_reqd_details() {
	}

	/// <summary>
	/// Copies all 77 fields. This method, the explicit operator and ToUnboundedAnyArray each list
	/// every field, and all three must change together when a field is added.
	/// </summary>
	public override object Clone() {
		c__action_reqd_details o = (c__action_reqd_details)base.Clone();
		o.service_code = this.service_code;
		o.request_code = this.request_code;
		o.function_code = this.function_code;
		o.assign_code = this.assign_code;
		o.assign_name = this.assign_name;
		o.priority_code = this.priority_code;
		o.action_format = this.action_format;
		o.active_ind = this.active_ind;
		o.if_over_days = this.if_over_days;
		o.if_over_hrs = this.if_over_hrs;
		o.if_under_days = this.if_under_days;
		o.if_under_hrs = this.if_under_hrs;
		o.over_act_off = this.over_act_off;
		o.over_sup_off = this.over_sup_off;
		o.over_res_off = this.over_res_off;
		o.over_inp_off = this.over_inp_off;
		o.over_oth_off = this.over_oth_off;
		o.under_act_off = this.under_act_off;
		o.under_res_off = this.under_res_off;
		o.under_sup_off = this.under_sup_off;
		o.under_inp_off = this.under_inp_off;
		o.under_oth_off = this.under_oth_off;
		o.atime_act_off = this.atime_act_off;
		o.atime_res_off = this.atime_res_off;
		o.atime_sup_off = this.atime_sup_off;
		o.atime_inp_off = this.atime_inp_off;
		o.atime_oth_off = this.atime_oth_off;
		o.over_log = this.over_log;
		o.under_log = this.under_log;
		o.atime_log = this.atime_log;
		o.esc1_up_priority = this.esc1_up_priority;
		o.esc1_priority = this.esc1_priority;
		o.esc2_act_off = this.esc2_act_off;
		o.esc2_res_off = this.esc2_res_off;
		o.esc2_sup_off = this.esc2_sup_off;
		o.esc2_inp_off = this.esc2_inp_off;
		o.esc2_oth_off = this.esc2_oth_off;
		o.esc2_log = this.esc2_log;
		o.esc2_esc_ind = this.esc2_esc_ind;
		o.esc2_over_days = this.esc2_over_days;
		o.esc2_over_hrs = this.esc2_over_hrs;
		o.esc2_up_priority = this.esc2_up_priority;
		o.esc2_priority = this.esc2_priority;
		o.esc3_act_off = this.esc3_act_off;
		o.esc3_res_off = this.esc3_res_off;
		o.esc3_sup_off = this.esc3_sup_off;
		o.esc3_inp_off = this.esc3_inp_off;
		o.esc3_oth_off = this.esc3_oth_off;
		o.esc3_log = this.esc3_log;
		o.esc3_esc_ind = this.esc3_esc_ind;
		o.esc3_over_days = this.esc3_over_days;
		o.esc3_over_hrs = this.esc3_over_hrs;
		o.esc3_up_priority = this.esc3_up_priority;
		o.esc3_priority = this.esc3_priority;
		o.esc4_act_off = this.esc4_act_off;
		o.esc4_res_off = this.esc4_res_off;
		o.esc4_sup_off = this.esc4_sup_off;
		o.esc4_inp_off = this.esc4_inp_off;
		o.esc4_oth_off = this.esc4_oth_off;
		o.esc4_log = this.esc4_log;
		o.esc4_esc_ind = this.esc4_esc_ind;
		o.esc4_over_days = this.esc4_over_days;
		o.esc4_over_hrs = this.esc4_over_hrs;
		o.esc4_up_priority = this.esc4_up_priority;
		o.esc4_priority = this.esc4_priority;
		o.esc5_act_off = this.esc5_act_off;
		o.esc5_res_off = this.esc5_res_off;
		o.esc5_sup_off = this.esc5_sup_off;
		o.esc5_inp_off = this.esc5_inp_off;
		o.esc5_oth_off = this.esc5_oth_off;
		o.esc5_log = this.esc5_log;
		o.esc5_esc_ind = this.esc5_esc_ind;
		o.esc5_over_days = this.esc5_over_days;
		o.esc5_over_hrs = this.esc5_over_hrs;
		o.esc5_up_priority = this.esc5_up_priority;
		o.esc5_priority = this.esc5_priority;
		o.allow_man_ind = this.allow_man_ind;
		return o;
	}

	/// <summary>
	/// Reads 77 positions. Positions 1 to 8 are codes and indicators. Positions 9 to 12 are
	/// thresholds. Officers follow at 13 to 17 (over), 18 to 22 (under) and 23 to 27 (atime). Logs
	/// are at 28 to 30, escalation level 1 at 31 and 32, levels 2 to 5 from 33 to 76, and
	/// allow_man_ind at 77.
	/// </summary>
	public static explicit operator c__action_reqd_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__action_reqd_details r = new c__action_reqd_details();
			r.service_code = (PBString)(PBAny)o[1];
			r.request_code = (PBString)(PBAny)o[2];
			r.function_code = (PBString)(PBAny)o[3];
			r.assign_code = (PBString)(PBAny)o[4];
			r.assign_name = (PBString)(PBAny)o[5];
			r.priority_code = (PBString)(PBAny)o[6];
			r.action_format = (PBString)(PBAny)o[7];
			r.active_ind = (PBString)(PBAny)o[8];
			r.if_over_days = (PBLong)(PBAny)o[9];
			r.if_over_hrs = (PBLong)(PBAny)o[10];
			r.if_under_days = (PBLong)(PBAny)o[11];
			r.if_under_hrs = (PBLong)(PBAny)o[12];
			// Over group order: sup_off at 14, then res_off at 15, matching ToUnboundedAnyArray.
			r.over_act_off = (PBString)(PBAny)o[13];
			r.over_sup_off = (PBString)(PBAny)o[14];
			r.over_res_off = (PBString)(PBAny)o[15];
			r.over_inp_off = (PBString)(PBAny)o[16];
			r.over_oth_off = (PBString)(PBAny)o[17];
			// The under group returns to res_off before sup_off, at positions 19 and 20.
			r.under_act_off = (PBString)(PBAny)o[18];
			r.under_res_off = (PBString)(PBAny)o[19];
			r.under_sup_off = (PBString)(PBAny)o[20];
			r.under_inp_off = (PBString)(PBAny)o[21];
			r.under_oth_off = (PBString)(PBAny)o[22];
			r.atime_act_off = (PBString)(PBAny)o[23];
			r.atime_res_off = (PBString)(PBAny)o[24];
			r.atime_sup_off = (PBString)(PBAny)o[25];
			r.atime_inp_off = (PBString)(PBAny)o[26];
			r.atime_oth_off = (PBString)(PBAny)o[27];
			r.over_log = (PBString)(PBAny)o[28];
			r.under_log = (PBString)(PBAny)o[29];
			r.atime_log = (PBString)(PBAny)o[30];
			r.esc1_up_priority = (PBString)(PBAny)o[31];
			r.esc1_priority = (PBString)(PBAny)o[32];
			// Each escalation block from level 2 on spans 11 positions. Level n starts at 33 + 11
			// × (n − 2): level 3 starts at 44, level 4 at 55 and level 5 at 66.
			r.esc2_act_off = (PBString)(PBAny)o[33];
			r.esc2_res_off = (PBString)(PBAny)o[34];
			r.esc2_sup_off = (PBString)(PBAny)o[35];
			r.esc2_inp_off = (PBString)(PBAny)o[36];
			r.esc2_oth_off = (PBString)(PBAny)o[37];
			r.esc2_log = (PBString)(PBAny)o[38];
			r.esc2_esc_ind = (PBString)(PBAny)o[39];
			// Within a block, over_days and over_hrs are the 8th and 9th entries and the only
			// PBLong ones. For level 2 that is positions 40 and 41; for level 5 it is 73 and 74.
			r.esc2_over_days = (PBLong)(PBAny)o[40];
			r.esc2_over_hrs = (PBLong)(PBAny)o[41];
			r.esc2_up_priority = (PBString)(PBAny)o[42];
			r.esc2_priority = (PBString)(PBAny)o[43];
			r.esc3_act_off = (PBString)(PBAny)o[44];
			r.esc3_res_off = (PBString)(PBAny)o[45];
			r.esc3_sup_off = (PBString)(PBAny)o[46];
			r.esc3_inp_off = (PBString)(PBAny)o[47];
			r.esc3_oth_off = (PBString)(PBAny)o[48];
			r.esc3_log = (PBString)(PBAny)o[49];
			r.esc3_esc_ind = (PBString)(PBAny)o[50];
			r.esc3_over_days = (PBLong)(PBAny)o[51];
			r.esc3_over_hrs = (PBLong)(PBAny)o[52];
			r.esc3_up_priority = (PBString)(PBAny)o[53];
			r.esc3_priority = (PBString)(PBAny)o[54];
			r.esc4_act_off = (PBString)(PBAny)o[55];
			r.esc4_res_off = (PBString)(PBAny)o[56];
			r.esc4_sup_off = (PBString)(PBAny)o[57];
			r.esc4_inp_off = (PBString)(PBAny)o[58];
			r.esc4_oth_off = (PBString)(PBAny)o[59];
			r.esc4_log = (PBString)(PBAny)o[60];
			r.esc4_esc_ind = (PBString)(PBAny)o[61];
			r.esc4_over_days = (PBLong)(PBAny)o[62];
			r.esc4_over_hrs = (PBLong)(PBAny)o[63];
			r.esc4_up_priority = (PBString)(PBAny)o[64];
			r.esc4_priority = (PBString)(PBAny)o[65];
			r.esc5_act_off = (PBString)(PBAny)o[66];
			r.esc5_res_off = (PBString)(PBAny)o[67];
			r.esc5_sup_off = (PBString)(PBAny)o[68];
			r.esc5_inp_off = (PBString)(PBAny)o[69];
			r.esc5_oth_off = (PBString)(PBAny)o[70];
			r.esc5_log = (PBString)(PBAny)o[71];
			r.esc5_esc_ind = (PBString)(PBAny)o[72];
			r.esc5_over_days = (PBLong)(PBAny)o[73];
			r.esc5_over_hrs = (PBLong)(PBAny)o[74];
			r.esc5_up_priority = (PBString)(PBAny)o[75];
			r.esc5_priority = (PBString)(PBAny)o[76];
			// allow_man_ind is last at 77. A field appended after it leaves all earlier positions
			// unchanged, while one inserted anywhere else shifts every later index here and in
			// ToUnboundedAnyArray.
			r.allow_man_ind = (PBString)(PBAny)o[77];
			return r;
		}
		else
			return (c__action_reqd_details)v.Value;
	}

	/// <summary>
	/// Write order equals the read positions of the explicit operator, including the
	/// sup_off-before-res_off order of the over group.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(service_code));
		arr.Add(new PBAny(request_code));
		arr.Add(new PBAny(function_code));
		arr.Add(new PBAny(assign_code));
		arr.Add(new PBAny(assign_name));
		arr.Add(new PBAny(priority_code));
		arr.Add(new PBAny(action_format));
		arr.Add(new PBAny(active_ind));
		arr.Add(new PBAny(if_over_days));
		arr.Add(new PBAny(if_over_hrs));
		arr.Add(new PBAny(if_under_days));
		arr.Add(new PBAny(if_under_hrs));
		// Over group: sup_off is written before res_off, unlike the later groups.
		arr.Add(new PBAny(over_act_off));
		arr.Add(new PBAny(over_sup_off));
		arr.Add(new PBAny(over_res_off));
		arr.Add(new PBAny(over_inp_off));
		arr.Add(new PBAny(over_oth_off));
		arr.Add(new PBAny(under_act_off));
		arr.Add(new PBAny(under_res_off));
		arr.Add(new PBAny(under_sup_off));
		arr.Add(new PBAny(under_inp_off));
		arr.Add(new PBAny(under_oth_off));
		arr.Add(new PBAny(atime_act_off));
		arr.Add(new PBAny(atime_res_off));
		arr.Add(new PBAny(atime_sup_off));
		arr.Add(new PBAny(atime_inp_off));
		arr.Add(new PBAny(atime_oth_off));
		arr.Add(new PBAny(over_log));
		arr.Add(new PBAny(under_log));
		arr.Add(new PBAny(atime_log));
		arr.Add(new PBAny(esc1_up_priority));
		arr.Add(new PBAny(esc1_priority));
		arr.Add(new PBAny(esc2_act_off));
		arr.Add(new PBAny(esc2_res_off));
		arr.Add(new PBAny(esc2_sup_off));
		arr.Add(new PBAny(esc2_inp_off));
		arr.Add(new PBAny(esc2_oth_off));
		arr.Add(new PBAny(esc2_log));
		arr.Add(new PBAny(esc2_esc_ind));
		arr.Add(new PBAny(esc2_over_days));
		arr.Add(new PBAny(esc2_over_hrs));
		arr.Add(new PBAny(esc2_up_priority));
		arr.Add(new PBAny(esc2_priority));
		arr.Add(new PBAny(esc3_act_off));
		arr.Add(new PBAny(esc3_res_off));
		arr.Add(new PBAny(esc3_sup_off));
		arr.Add(new PBAny(esc3_inp_off));
		arr.Add(new PBAny(esc3_oth_off));
		arr.Add(new PBAny(esc3_log));
		arr.Add(new PBAny(esc3_esc_ind));
		arr.Add(new PBAny(esc3_over_days));
		arr.Add(new PBAny(esc3_over_hrs));
		arr.Add(new PBAny(esc3_up_priority));
		arr.Add(new PBAny(esc3_priority));
		arr.Add(new PBAny(esc4_act_off));
		arr.Add(new PBAny(esc4_res_off));
		arr.Add(new PBAny(esc4_sup_off));
		arr.Add(new PBAny(esc4_inp_off));
		arr.Add(new PBAny(esc4_oth_off));
		arr.Add(new PBAny(esc4_log));
		arr.Add(new PBAny(esc4_esc_ind));
		arr.Add(new PBAny(esc4_over_days));
		arr.Add(new PBAny(esc4_over_hrs));
		arr.Add(new PBAny(esc4_up_priority));
		arr.Add(new PBAny(esc4_priority));
		arr.Add(new PBAny(esc5_act_off));
		arr.Add(new PBAny(esc5_res_off));
		arr.Add(new PBAny(esc5_sup_off));
		arr.Add(new PBAny(esc5_inp_off));
		arr.Add(new PBAny(esc5_oth_off));
		arr.Add(new PBAny(esc5_log));
		arr.Add(new PBAny(esc5_esc_ind));
		arr.Add(new PBAny(esc5_over_days));
		arr.Add(new PBAny(esc5_over_hrs));
		arr.Add(new PBAny(esc5_up_priority));
		arr.Add(new PBAny(esc5_priority));
		// Written last, so it lands at position 77.
		arr.Add(new PBAny(allow_man_ind));
		return arr;
	}
}
