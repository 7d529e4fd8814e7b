using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_merit_settings: the terms (t_), permissions (p_) and menu texts (m_) of the
/// system. The field order is that of the native companions in talrotec.8.cs.
/// </summary>
[PBGroup("merit_settings", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__merit_settings : PBStructure {
	/// <summary>
	/// The prefixes do not stay together in slot order. Terms come first in slots 1 to 12, then the
	/// permissions p_provider to p_service_area in slots 13 to 26.
	/// </summary>
	public PBString t_request_id = PBString.DefaultValue;

	public PBString t_req_id = PBString.DefaultValue;

	public PBString t_service = PBString.DefaultValue;

	public PBString t_request = PBString.DefaultValue;

	public PBString t_function = PBString.DefaultValue;

	public PBString t_provider = PBString.DefaultValue;

	public PBString t_associate = PBString.DefaultValue;

	public PBString t_req_type = PBString.DefaultValue;

	public PBString t_location = PBString.DefaultValue;

	public PBString t_customer = PBString.DefaultValue;

	public PBString t_outcome = PBString.DefaultValue;

	public PBString t_processed = PBString.DefaultValue;

	public PBString p_provider = PBString.DefaultValue;

	public PBString p_associate = PBString.DefaultValue;

	public PBString p_processing = PBString.DefaultValue;

	public PBString p_outcome = PBString.DefaultValue;

	public PBString p_del_action = PBString.DefaultValue;

	public PBString p_del_request = PBString.DefaultValue;

	public PBString p_edit_act_text = PBString.DefaultValue;

	public PBString p_edit_act_other = PBString.DefaultValue;

	public PBString p_edit_req_text = PBString.DefaultValue;

	public PBString p_edit_req_na = PBString.DefaultValue;

	public PBString p_edit_req_other = PBString.DefaultValue;

	public PBString p_bookings = PBString.DefaultValue;

	public PBString p_affected = PBString.DefaultValue;

	public PBString p_service_area = PBString.DefaultValue;

	/// <summary>
	/// t_entity sits in slot 27 between permissions. Moving it beside the other t_ fields would
	/// shift every slot from 27 to 67.
	/// </summary>
	public PBString t_entity = PBString.DefaultValue;

	public PBString p_req_type = PBString.DefaultValue;

	public PBString p_reopen_act = PBString.DefaultValue;

	public PBString p_reopen_req = PBString.DefaultValue;

	public PBString p_allow_suspend = PBString.DefaultValue;

	/// <summary>
	/// A second run of terms, slots 32 to 39, follows the last permission in slot 31.
	/// </summary>
	public PBString t_actn = PBString.DefaultValue;

	public PBString t_action_id = PBString.DefaultValue;

	public PBString t_act_id = PBString.DefaultValue;

	public PBString t_officer = PBString.DefaultValue;

	public PBString t_div = PBString.DefaultValue;

	public PBString t_dep = PBString.DefaultValue;

	public PBString t_area = PBString.DefaultValue;

	public PBString t_sarea = PBString.DefaultValue;

	/// <summary>
	/// Menu texts take slots 40 to 56, in an order different from the terms above: m_entity and
	/// m_actn come first.
	/// </summary>
	public PBString m_entity = PBString.DefaultValue;

	public PBString m_actn = PBString.DefaultValue;

	public PBString m_service = PBString.DefaultValue;

	public PBString m_request = PBString.DefaultValue;

	public PBString m_function = PBString.DefaultValue;

	public PBString m_req_type = PBString.DefaultValue;

	public PBString m_outcome = PBString.DefaultValue;

	public PBString m_processed = PBString.DefaultValue;

	public PBString m_officer = PBString.DefaultValue;

	public PBString m_customer = PBString.DefaultValue;

	public PBString m_provider = PBString.DefaultValue;

	public PBString m_associate = PBString.DefaultValue;

	public PBString m_location = PBString.DefaultValue;

	public PBString m_div = PBString.DefaultValue;

	public PBString m_dep = PBString.DefaultValue;

	public PBString m_area = PBString.DefaultValue;

	public PBString m_sarea = PBString.DefaultValue;

	/// <summary>
	/// Centre and response each add a term followed by its menu text, in slots 57 to 60.
	/// </summary>
	public PBString t_centre = PBString.DefaultValue;

	public PBString m_centre = PBString.DefaultValue;

	public PBString t_response = PBString.DefaultValue;

	public PBString m_response = PBString.DefaultValue;

	/// <summary>
	/// system_admin_code, dbms_type and the three wb_ fields fill slots 61 to 65.
	/// </summary>
	public PBString system_admin_code = PBString.DefaultValue;

	public PBString dbms_type = PBString.DefaultValue;

	public PBString wb_ltype = PBString.DefaultValue;

	public PBString wb_atype = PBString.DefaultValue;

	public PBString wb_ntype = PBString.DefaultValue;

	/// <summary>
	/// Unlike the other ws_ results, the message (slot 66) and the status (slot 67) come last, with
	/// message before status. Reading o[1] as a status would give t_request_id.
	/// </summary>
	public PBString ws_message = PBString.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	public c__merit_settings() {
	}

	/// <summary>
	/// All 67 fields are assigned here, so a new field must be added to this list as well.
	/// </summary>
	public override object Clone() {
		c__merit_settings o = (c__merit_settings)base.Clone();
		o.t_request_id = this.t_request_id;
		o.t_req_id = this.t_req_id;
		o.t_service = this.t_service;
		o.t_request = this.t_request;
		o.t_function = this.t_function;
		o.t_provider = this.t_provider;
		o.t_associate = this.t_associate;
		o.t_req_type = this.t_req_type;
		o.t_location = this.t_location;
		o.t_customer = this.t_customer;
		o.t_outcome = this.t_outcome;
		o.t_processed = this.t_processed;
		o.p_provider = this.p_provider;
		o.p_associate = this.p_associate;
		o.p_processing = this.p_processing;
		o.p_outcome = this.p_outcome;
		o.p_del_action = this.p_del_action;
		o.p_del_request = this.p_del_request;
		o.p_edit_act_text = this.p_edit_act_text;
		o.p_edit_act_other = this.p_edit_act_other;
		o.p_edit_req_text = this.p_edit_req_text;
		o.p_edit_req_na = this.p_edit_req_na;
		o.p_edit_req_other = this.p_edit_req_other;
		o.p_bookings = this.p_bookings;
		o.p_affected = this.p_affected;
		o.p_service_area = this.p_service_area;
		o.t_entity = this.t_entity;
		o.p_req_type = this.p_req_type;
		o.p_reopen_act = this.p_reopen_act;
		o.p_reopen_req = this.p_reopen_req;
		o.p_allow_suspend = this.p_allow_suspend;
		o.t_actn = this.t_actn;
		o.t_action_id = this.t_action_id;
		o.t_act_id = this.t_act_id;
		o.t_officer = this.t_officer;
		o.t_div = this.t_div;
		o.t_dep = this.t_dep;
		o.t_area = this.t_area;
		o.t_sarea = this.t_sarea;
		o.m_entity = this.m_entity;
		o.m_actn = this.m_actn;
		o.m_service = this.m_service;
		o.m_request = this.m_request;
		o.m_function = this.m_function;
		o.m_req_type = this.m_req_type;
		o.m_outcome = this.m_outcome;
		o.m_processed = this.m_processed;
		o.m_officer = this.m_officer;
		o.m_customer = this.m_customer;
		o.m_provider = this.m_provider;
		o.m_associate = this.m_associate;
		o.m_location = this.m_location;
		o.m_div = this.m_div;
		o.m_dep = this.m_dep;
		o.m_area = this.m_area;
		o.m_sarea = this.m_sarea;
		o.t_centre = this.t_centre;
		o.m_centre = this.m_centre;
		o.t_response = this.t_response;
		o.m_response = this.m_response;
		o.system_admin_code = this.system_admin_code;
		o.dbms_type = this.dbms_type;
		o.wb_ltype = this.wb_ltype;
		o.wb_atype = this.wb_atype;
		o.wb_ntype = this.wb_ntype;
		o.ws_message = this.ws_message;
		o.ws_status = this.ws_status;
		return o;
	}

	/// <summary>
	/// o[1] is t_request_id and o[67] is ws_status, the only non-string slot. A null value returns
	/// null. A value that is neither an array nor a c__merit_settings throws InvalidCastException.
	/// </summary>
	public static explicit operator c__merit_settings(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__merit_settings r = new c__merit_settings();
			r.t_request_id = (PBString)(PBAny)o[1];
			r.t_req_id = (PBString)(PBAny)o[2];
			r.t_service = (PBString)(PBAny)o[3];
			r.t_request = (PBString)(PBAny)o[4];
			r.t_function = (PBString)(PBAny)o[5];
			r.t_provider = (PBString)(PBAny)o[6];
			r.t_associate = (PBString)(PBAny)o[7];
			r.t_req_type = (PBString)(PBAny)o[8];
			r.t_location = (PBString)(PBAny)o[9];
			r.t_customer = (PBString)(PBAny)o[10];
			r.t_outcome = (PBString)(PBAny)o[11];
			r.t_processed = (PBString)(PBAny)o[12];
			r.p_provider = (PBString)(PBAny)o[13];
			r.p_associate = (PBString)(PBAny)o[14];
			r.p_processing = (PBString)(PBAny)o[15];
			r.p_outcome = (PBString)(PBAny)o[16];
			r.p_del_action = (PBString)(PBAny)o[17];
			r.p_del_request = (PBString)(PBAny)o[18];
			r.p_edit_act_text = (PBString)(PBAny)o[19];
			r.p_edit_act_other = (PBString)(PBAny)o[20];
			r.p_edit_req_text = (PBString)(PBAny)o[21];
			r.p_edit_req_na = (PBString)(PBAny)o[22];
			r.p_edit_req_other = (PBString)(PBAny)o[23];
			r.p_bookings = (PBString)(PBAny)o[24];
			r.p_affected = (PBString)(PBAny)o[25];
			r.p_service_area = (PBString)(PBAny)o[26];
			r.t_entity = (PBString)(PBAny)o[27];
			r.p_req_type = (PBString)(PBAny)o[28];
			r.p_reopen_act = (PBString)(PBAny)o[29];
			r.p_reopen_req = (PBString)(PBAny)o[30];
			r.p_allow_suspend = (PBString)(PBAny)o[31];
			r.t_actn = (PBString)(PBAny)o[32];
			r.t_action_id = (PBString)(PBAny)o[33];
			r.t_act_id = (PBString)(PBAny)o[34];
			r.t_officer = (PBString)(PBAny)o[35];
			r.t_div = (PBString)(PBAny)o[36];
			r.t_dep = (PBString)(PBAny)o[37];
			r.t_area = (PBString)(PBAny)o[38];
			r.t_sarea = (PBString)(PBAny)o[39];
			r.m_entity = (PBString)(PBAny)o[40];
			r.m_actn = (PBString)(PBAny)o[41];
			r.m_service = (PBString)(PBAny)o[42];
			r.m_request = (PBString)(PBAny)o[43];
			r.m_function = (PBString)(PBAny)o[44];
			r.m_req_type = (PBString)(PBAny)o[45];
			r.m_outcome = (PBString)(PBAny)o[46];
			r.m_processed = (PBString)(PBAny)o[47];
			r.m_officer = (PBString)(PBAny)o[48];
			r.m_customer = (PBString)(PBAny)o[49];
			r.m_provider = (PBString)(PBAny)o[50];
			r.m_associate = (PBString)(PBAny)o[51];
			r.m_location = (PBString)(PBAny)o[52];
			r.m_div = (PBString)(PBAny)o[53];
			r.m_dep = (PBString)(PBAny)o[54];
			r.m_area = (PBString)(PBAny)o[55];
			r.m_sarea = (PBString)(PBAny)o[56];
			r.t_centre = (PBString)(PBAny)o[57];
			r.m_centre = (PBString)(PBAny)o[58];
			r.t_response = (PBString)(PBAny)o[59];
			r.m_response = (PBString)(PBAny)o[60];
			r.system_admin_code = (PBString)(PBAny)o[61];
			r.dbms_type = (PBString)(PBAny)o[62];
			r.wb_ltype = (PBString)(PBAny)o[63];
			r.wb_atype = (PBString)(PBAny)o[64];
			r.wb_ntype = (PBString)(PBAny)o[65];
			r.ws_message = (PBString)(PBAny)o[66];
			r.ws_status = (PBLong)(PBAny)o[67];
			return r;
		}
		else
			return (c__merit_settings)v.Value;
	}

	/// <summary>
	/// The 67 slots match the explicit operator one for one. A field added in the middle shifts
	/// every later slot for both.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(t_request_id));
		arr.Add(new PBAny(t_req_id));
		arr.Add(new PBAny(t_service));
		arr.Add(new PBAny(t_request));
		arr.Add(new PBAny(t_function));
		arr.Add(new PBAny(t_provider));
		arr.Add(new PBAny(t_associate));
		arr.Add(new PBAny(t_req_type));
		arr.Add(new PBAny(t_location));
		arr.Add(new PBAny(t_customer));
		arr.Add(new PBAny(t_outcome));
		arr.Add(new PBAny(t_processed));
		arr.Add(new PBAny(p_provider));
		arr.Add(new PBAny(p_associate));
		arr.Add(new PBAny(p_processing));
		arr.Add(new PBAny(p_outcome));
		arr.Add(new PBAny(p_del_action));
		arr.Add(new PBAny(p_del_request));
		arr.Add(new PBAny(p_edit_act_text));
		arr.Add(new PBAny(p_edit_act_other));
		arr.Add(new PBAny(p_edit_req_text));
		arr.Add(new PBAny(p_edit_req_na));
		arr.Add(new PBAny(p_edit_req_other));
		arr.Add(new PBAny(p_bookings));
		arr.Add(new PBAny(p_affected));
		arr.Add(new PBAny(p_service_area));
		arr.Add(new PBAny(t_entity));
		arr.Add(new PBAny(p_req_type));
		arr.Add(new PBAny(p_reopen_act));
		arr.Add(new PBAny(p_reopen_req));
		arr.Add(new PBAny(p_allow_suspend));
		arr.Add(new PBAny(t_actn));
		arr.Add(new PBAny(t_action_id));
		arr.Add(new PBAny(t_act_id));
		arr.Add(new PBAny(t_officer));
		arr.Add(new PBAny(t_div));
		arr.Add(new PBAny(t_dep));
		arr.Add(new PBAny(t_area));
		arr.Add(new PBAny(t_sarea));
		arr.Add(new PBAny(m_entity));
		arr.Add(new PBAny(m_actn));
		arr.Add(new PBAny(m_service));
		arr.Add(new PBAny(m_request));
		arr.Add(new PBAny(m_function));
		arr.Add(new PBAny(m_req_type));
		arr.Add(new PBAny(m_outcome));
		arr.Add(new PBAny(m_processed));
		arr.Add(new PBAny(m_officer));
		arr.Add(new PBAny(m_customer));
		arr.Add(new PBAny(m_provider));
		arr.Add(new PBAny(m_associate));
		arr.Add(new PBAny(m_location));
		arr.Add(new PBAny(m_div));
		arr.Add(new PBAny(m_dep));
		arr.Add(new PBAny(m_area));
		arr.Add(new PBAny(m_sarea));
		arr.Add(new PBAny(t_centre));
		arr.Add(new PBAny(m_centre));
		arr.Add(new PBAny(t_response));
		arr.Add(new PBAny(m_response));
		arr.Add(new PBAny(system_admin_code));
		arr.Add(new PBAny(dbms_type));
		arr.Add(new PBAny(wb_ltype));
		arr.Add(new PBAny(wb_atype));
		arr.Add(new PBAny(wb_ntype));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		return arr;
	}
}
