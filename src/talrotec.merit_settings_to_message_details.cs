#pragma warning disable 108

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Sybase.PowerBuilder;

/// <summary>
/// Native-layout mirror of c__merit_settings. LayoutKind.Sequential keeps the fields in declaration
/// order, Pack = 1 removes padding between them, and CharSet.Ansi makes the string fields marshal
/// as single-byte character strings. Any move, addition or removal of a field changes the layout
/// that native code sees. Such a change must be made in the same order here, in the Unicode struct
/// and in all four conversion operators.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
public struct c__merit_settings_ansi
{

	/// <summary>
	/// Every string field has the same name as the c__merit_settings member it is copied to and
	/// from, and the operators pair them only by that name. The prefixes are kept exactly as they
	/// stand; renaming one side breaks compilation of the operators rather than silently
	/// mismatching.
	/// </summary>
	[StringValue(StringValueType.Normal)]									public string t_request_id;
	[StringValue(StringValueType.Normal)]									public string t_req_id;
	[StringValue(StringValueType.Normal)]									public string t_service;
	[StringValue(StringValueType.Normal)]									public string t_request;
	[StringValue(StringValueType.Normal)]									public string t_function;
	[StringValue(StringValueType.Normal)]									public string t_provider;
	[StringValue(StringValueType.Normal)]									public string t_associate;
	[StringValue(StringValueType.Normal)]									public string t_req_type;
	[StringValue(StringValueType.Normal)]									public string t_location;
	[StringValue(StringValueType.Normal)]									public string t_customer;
	[StringValue(StringValueType.Normal)]									public string t_outcome;
	[StringValue(StringValueType.Normal)]									public string t_processed;
	[StringValue(StringValueType.Normal)]									public string p_provider;
	[StringValue(StringValueType.Normal)]									public string p_associate;
	[StringValue(StringValueType.Normal)]									public string p_processing;
	[StringValue(StringValueType.Normal)]									public string p_outcome;
	[StringValue(StringValueType.Normal)]									public string p_del_action;
	[StringValue(StringValueType.Normal)]									public string p_del_request;
	[StringValue(StringValueType.Normal)]									public string p_edit_act_text;
	[StringValue(StringValueType.Normal)]									public string p_edit_act_other;
	[StringValue(StringValueType.Normal)]									public string p_edit_req_text;
	[StringValue(StringValueType.Normal)]									public string p_edit_req_na;
	[StringValue(StringValueType.Normal)]									public string p_edit_req_other;
	[StringValue(StringValueType.Normal)]									public string p_bookings;
	[StringValue(StringValueType.Normal)]									public string p_affected;
	[StringValue(StringValueType.Normal)]									public string p_service_area;
	[StringValue(StringValueType.Normal)]									public string t_entity;
	[StringValue(StringValueType.Normal)]									public string p_req_type;
	[StringValue(StringValueType.Normal)]									public string p_reopen_act;
	[StringValue(StringValueType.Normal)]									public string p_reopen_req;
	[StringValue(StringValueType.Normal)]									public string p_allow_suspend;
	[StringValue(StringValueType.Normal)]									public string t_actn;
	[StringValue(StringValueType.Normal)]									public string t_action_id;
	[StringValue(StringValueType.Normal)]									public string t_act_id;
	[StringValue(StringValueType.Normal)]									public string t_officer;
	[StringValue(StringValueType.Normal)]									public string t_div;
	[StringValue(StringValueType.Normal)]									public string t_dep;
	[StringValue(StringValueType.Normal)]									public string t_area;
	[StringValue(StringValueType.Normal)]									public string t_sarea;
	[StringValue(StringValueType.Normal)]									public string m_entity;
	[StringValue(StringValueType.Normal)]									public string m_actn;
	[StringValue(StringValueType.Normal)]									public string m_service;
	[StringValue(StringValueType.Normal)]									public string m_request;
	[StringValue(StringValueType.Normal)]									public string m_function;
	[StringValue(StringValueType.Normal)]									public string m_req_type;
	[StringValue(StringValueType.Normal)]									public string m_outcome;
	[StringValue(StringValueType.Normal)]									public string m_processed;
	[StringValue(StringValueType.Normal)]									public string m_officer;
	[StringValue(StringValueType.Normal)]									public string m_customer;
	[StringValue(StringValueType.Normal)]									public string m_provider;
	[StringValue(StringValueType.Normal)]									public string m_associate;
	[StringValue(StringValueType.Normal)]									public string m_location;
	[StringValue(StringValueType.Normal)]									public string m_div;
	[StringValue(StringValueType.Normal)]									public string m_dep;
	[StringValue(StringValueType.Normal)]									public string m_area;
	[StringValue(StringValueType.Normal)]									public string m_sarea;
	[StringValue(StringValueType.Normal)]									public string t_centre;
	[StringValue(StringValueType.Normal)]									public string m_centre;
	[StringValue(StringValueType.Normal)]									public string t_response;
	[StringValue(StringValueType.Normal)]									public string m_response;
	[StringValue(StringValueType.Normal)]									public string system_admin_code;
	[StringValue(StringValueType.Normal)]									public string dbms_type;
	[StringValue(StringValueType.Normal)]									public string wb_ltype;
	[StringValue(StringValueType.Normal)]									public string wb_atype;
	[StringValue(StringValueType.Normal)]									public string wb_ntype;
	[StringValue(StringValueType.Normal)]									public string ws_message;
	/// <summary>
	/// ws_status is the only non-string member, an int stored inline in the packed struct after all
	/// the string fields. The operators convert it to and from PBLong.
	/// </summary>
	public int ws_status;
	

	/// <summary>
	/// Builds the ANSI struct from a c__merit_settings by unwrapping each PBString member with an
	/// explicit string cast, and ws_status with an int cast. Because the operator is implicit, a
	/// c__merit_settings can be used wherever this struct type is expected, with no cast written by
	/// the caller.
	/// </summary>
	public static implicit operator c__merit_settings_ansi(c__merit_settings other)
	{			
		// The object initializer sets every field in one expression. A field left out of it would
		// keep its default, null for a string or 0 for ws_status, and would reach native code
		// empty.
		return new c__merit_settings_ansi()
		{
		
			t_request_id = (string)other.t_request_id,		
			t_req_id = (string)other.t_req_id,		
			t_service = (string)other.t_service,		
			t_request = (string)other.t_request,		
			t_function = (string)other.t_function,		
			t_provider = (string)other.t_provider,		
			t_associate = (string)other.t_associate,		
			t_req_type = (string)other.t_req_type,		
			t_location = (string)other.t_location,		
			t_customer = (string)other.t_customer,		
			t_outcome = (string)other.t_outcome,		
			t_processed = (string)other.t_processed,		
			p_provider = (string)other.p_provider,		
			p_associate = (string)other.p_associate,		
			p_processing = (string)other.p_processing,		
			p_outcome = (string)other.p_outcome,		
			p_del_action = (string)other.p_del_action,		
			p_del_request = (string)other.p_del_request,		
			p_edit_act_text = (string)other.p_edit_act_text,		
			p_edit_act_other = (string)other.p_edit_act_other,		
			p_edit_req_text = (string)other.p_edit_req_text,		
			p_edit_req_na = (string)other.p_edit_req_na,		
			p_edit_req_other = (string)other.p_edit_req_other,		
			p_bookings = (string)other.p_bookings,		
			p_affected = (string)other.p_affected,		
			p_service_area = (string)other.p_service_area,		
			t_entity = (string)other.t_entity,		
			p_req_type = (string)other.p_req_type,		
			p_reopen_act = (string)other.p_reopen_act,		
			p_reopen_req = (string)other.p_reopen_req,		
			p_allow_suspend = (string)other.p_allow_suspend,		
			t_actn = (string)other.t_actn,		
			t_action_id = (string)other.t_action_id,		
			t_act_id = (string)other.t_act_id,		
			t_officer = (string)other.t_officer,		
			t_div = (string)other.t_div,		
			t_dep = (string)other.t_dep,		
			t_area = (string)other.t_area,		
			t_sarea = (string)other.t_sarea,		
			m_entity = (string)other.m_entity,		
			m_actn = (string)other.m_actn,		
			m_service = (string)other.m_service,		
			m_request = (string)other.m_request,		
			m_function = (string)other.m_function,		
			m_req_type = (string)other.m_req_type,		
			m_outcome = (string)other.m_outcome,		
			m_processed = (string)other.m_processed,		
			m_officer = (string)other.m_officer,		
			m_customer = (string)other.m_customer,		
			m_provider = (string)other.m_provider,		
			m_associate = (string)other.m_associate,		
			m_location = (string)other.m_location,		
			m_div = (string)other.m_div,		
			m_dep = (string)other.m_dep,		
			m_area = (string)other.m_area,		
			m_sarea = (string)other.m_sarea,		
			t_centre = (string)other.t_centre,		
			m_centre = (string)other.m_centre,		
			t_response = (string)other.t_response,		
			m_response = (string)other.m_response,		
			system_admin_code = (string)other.system_admin_code,		
			dbms_type = (string)other.dbms_type,		
			wb_ltype = (string)other.wb_ltype,		
			wb_atype = (string)other.wb_atype,		
			wb_ntype = (string)other.wb_ntype,		
			ws_message = (string)other.ws_message,		
			ws_status = (int)other.ws_status};
	}

	/// <summary>
	/// Reverse direction: creates a new c__merit_settings and wraps each CLR string back into
	/// PBString, and ws_status into PBLong. The operator returns a fresh object and never touches
	/// an existing structure, so a caller must assign the result to see any change held in the
	/// struct.
	/// </summary>
	public static implicit operator c__merit_settings(c__merit_settings_ansi other)
	{
		// Built with the parameterless constructor; the assignments below then overwrite each
		// member one by one.
		c__merit_settings local = new c__merit_settings();
		local.t_request_id = (PBString) other.t_request_id;
		local.t_req_id = (PBString) other.t_req_id;
		local.t_service = (PBString) other.t_service;
		local.t_request = (PBString) other.t_request;
		local.t_function = (PBString) other.t_function;
		local.t_provider = (PBString) other.t_provider;
		local.t_associate = (PBString) other.t_associate;
		local.t_req_type = (PBString) other.t_req_type;
		local.t_location = (PBString) other.t_location;
		local.t_customer = (PBString) other.t_customer;
		local.t_outcome = (PBString) other.t_outcome;
		local.t_processed = (PBString) other.t_processed;
		local.p_provider = (PBString) other.p_provider;
		local.p_associate = (PBString) other.p_associate;
		local.p_processing = (PBString) other.p_processing;
		local.p_outcome = (PBString) other.p_outcome;
		local.p_del_action = (PBString) other.p_del_action;
		local.p_del_request = (PBString) other.p_del_request;
		local.p_edit_act_text = (PBString) other.p_edit_act_text;
		local.p_edit_act_other = (PBString) other.p_edit_act_other;
		local.p_edit_req_text = (PBString) other.p_edit_req_text;
		local.p_edit_req_na = (PBString) other.p_edit_req_na;
		local.p_edit_req_other = (PBString) other.p_edit_req_other;
		local.p_bookings = (PBString) other.p_bookings;
		local.p_affected = (PBString) other.p_affected;
		local.p_service_area = (PBString) other.p_service_area;
		local.t_entity = (PBString) other.t_entity;
		local.p_req_type = (PBString) other.p_req_type;
		local.p_reopen_act = (PBString) other.p_reopen_act;
		local.p_reopen_req = (PBString) other.p_reopen_req;
		local.p_allow_suspend = (PBString) other.p_allow_suspend;
		local.t_actn = (PBString) other.t_actn;
		local.t_action_id = (PBString) other.t_action_id;
		local.t_act_id = (PBString) other.t_act_id;
		local.t_officer = (PBString) other.t_officer;
		local.t_div = (PBString) other.t_div;
		local.t_dep = (PBString) other.t_dep;
		local.t_area = (PBString) other.t_area;
		local.t_sarea = (PBString) other.t_sarea;
		local.m_entity = (PBString) other.m_entity;
		local.m_actn = (PBString) other.m_actn;
		local.m_service = (PBString) other.m_service;
		local.m_request = (PBString) other.m_request;
		local.m_function = (PBString) other.m_function;
		local.m_req_type = (PBString) other.m_req_type;
		local.m_outcome = (PBString) other.m_outcome;
		local.m_processed = (PBString) other.m_processed;
		local.m_officer = (PBString) other.m_officer;
		local.m_customer = (PBString) other.m_customer;
		local.m_provider = (PBString) other.m_provider;
		local.m_associate = (PBString) other.m_associate;
		local.m_location = (PBString) other.m_location;
		local.m_div = (PBString) other.m_div;
		local.m_dep = (PBString) other.m_dep;
		local.m_area = (PBString) other.m_area;
		local.m_sarea = (PBString) other.m_sarea;
		local.t_centre = (PBString) other.t_centre;
		local.m_centre = (PBString) other.m_centre;
		local.t_response = (PBString) other.t_response;
		local.m_response = (PBString) other.m_response;
		local.system_admin_code = (PBString) other.system_admin_code;
		local.dbms_type = (PBString) other.dbms_type;
		local.wb_ltype = (PBString) other.wb_ltype;
		local.wb_atype = (PBString) other.wb_atype;
		local.wb_ntype = (PBString) other.wb_ntype;
		local.ws_message = (PBString) other.ws_message;
		// This is the last assignment and the only numeric one: the int is wrapped through
		// PBLong's explicit conversion from int.
		local.ws_status = (PBLong) other.ws_status;
		return local;
	}

	
}


/// <summary>
/// Same fields, order and conversions as the ANSI struct. The only difference is CharSet.Unicode,
/// which marshals the string fields as UTF-16 wide-character strings. The two structs must stay
/// field-for-field identical, because both convert from and to the same c__merit_settings members.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
public struct c__merit_settings_unicode
{

	[StringValue(StringValueType.Normal)]									public string t_request_id;
	[StringValue(StringValueType.Normal)]									public string t_req_id;
	[StringValue(StringValueType.Normal)]									public string t_service;
	[StringValue(StringValueType.Normal)]									public string t_request;
	[StringValue(StringValueType.Normal)]									public string t_function;
	[StringValue(StringValueType.Normal)]									public string t_provider;
	[StringValue(StringValueType.Normal)]									public string t_associate;
	[StringValue(StringValueType.Normal)]									public string t_req_type;
	[StringValue(StringValueType.Normal)]									public string t_location;
	[StringValue(StringValueType.Normal)]									public string t_customer;
	[StringValue(StringValueType.Normal)]									public string t_outcome;
	[StringValue(StringValueType.Normal)]									public string t_processed;
	[StringValue(StringValueType.Normal)]									public string p_provider;
	[StringValue(StringValueType.Normal)]									public string p_associate;
	[StringValue(StringValueType.Normal)]									public string p_processing;
	[StringValue(StringValueType.Normal)]									public string p_outcome;
	[StringValue(StringValueType.Normal)]									public string p_del_action;
	[StringValue(StringValueType.Normal)]									public string p_del_request;
	[StringValue(StringValueType.Normal)]									public string p_edit_act_text;
	[StringValue(StringValueType.Normal)]									public string p_edit_act_other;
	[StringValue(StringValueType.Normal)]									public string p_edit_req_text;
	[StringValue(StringValueType.Normal)]									public string p_edit_req_na;
	[StringValue(StringValueType.Normal)]									public string p_edit_req_other;
	[StringValue(StringValueType.Normal)]									public string p_bookings;
	[StringValue(StringValueType.Normal)]									public string p_affected;
	[StringValue(StringValueType.Normal)]									public string p_service_area;
	[StringValue(StringValueType.Normal)]									public string t_entity;
	[StringValue(StringValueType.Normal)]									public string p_req_type;
	[StringValue(StringValueType.Normal)]									public string p_reopen_act;
	[StringValue(StringValueType.Normal)]									public string p_reopen_req;
	[StringValue(StringValueType.Normal)]									public string p_allow_suspend;
	[StringValue(StringValueType.Normal)]									public string t_actn;
	[StringValue(StringValueType.Normal)]									public string t_action_id;
	[StringValue(StringValueType.Normal)]									public string t_act_id;
	[StringValue(StringValueType.Normal)]									public string t_officer;
	[StringValue(StringValueType.Normal)]									public string t_div;
	[StringValue(StringValueType.Normal)]									public string t_dep;
	[StringValue(StringValueType.Normal)]									public string t_area;
	[StringValue(StringValueType.Normal)]									public string t_sarea;
	[StringValue(StringValueType.Normal)]									public string m_entity;
	[StringValue(StringValueType.Normal)]									public string m_actn;
	[StringValue(StringValueType.Normal)]									public string m_service;
	[StringValue(StringValueType.Normal)]									public string m_request;
	[StringValue(StringValueType.Normal)]									public string m_function;
	[StringValue(StringValueType.Normal)]									public string m_req_type;
	[StringValue(StringValueType.Normal)]									public string m_outcome;
	[StringValue(StringValueType.Normal)]									public string m_processed;
	[StringValue(StringValueType.Normal)]									public string m_officer;
	[StringValue(StringValueType.Normal)]									public string m_customer;
	[StringValue(StringValueType.Normal)]									public string m_provider;
	[StringValue(StringValueType.Normal)]									public string m_associate;
	[StringValue(StringValueType.Normal)]									public string m_location;
	[StringValue(StringValueType.Normal)]									public string m_div;
	[StringValue(StringValueType.Normal)]									public string m_dep;
	[StringValue(StringValueType.Normal)]									public string m_area;
	[StringValue(StringValueType.Normal)]									public string m_sarea;
	[StringValue(StringValueType.Normal)]									public string t_centre;
	[StringValue(StringValueType.Normal)]									public string m_centre;
	[StringValue(StringValueType.Normal)]									public string t_response;
	[StringValue(StringValueType.Normal)]									public string m_response;
	[StringValue(StringValueType.Normal)]									public string system_admin_code;
	[StringValue(StringValueType.Normal)]									public string dbms_type;
	[StringValue(StringValueType.Normal)]									public string wb_ltype;
	[StringValue(StringValueType.Normal)]									public string wb_atype;
	[StringValue(StringValueType.Normal)]									public string wb_ntype;
	[StringValue(StringValueType.Normal)]									public string ws_message;
	/// <summary>
	/// As in the ANSI struct, ws_status is kept last, so in the packed layout the int follows every
	/// string field.
	/// </summary>
	public int ws_status;
	

	/// <summary>
	/// Mirrors the ANSI operator: each PBString is unwrapped to string and ws_status to int. Only
	/// the marshaling character set of the resulting struct differs.
	/// </summary>
	public static implicit operator c__merit_settings_unicode(c__merit_settings other)
	{			
		return new c__merit_settings_unicode()
		{
		
			t_request_id = (string)other.t_request_id,		
			t_req_id = (string)other.t_req_id,		
			t_service = (string)other.t_service,		
			t_request = (string)other.t_request,		
			t_function = (string)other.t_function,		
			t_provider = (string)other.t_provider,		
			t_associate = (string)other.t_associate,		
			t_req_type = (string)other.t_req_type,		
			t_location = (string)other.t_location,		
			t_customer = (string)other.t_customer,		
			t_outcome = (string)other.t_outcome,		
			t_processed = (string)other.t_processed,		
			p_provider = (string)other.p_provider,		
			p_associate = (string)other.p_associate,		
			p_processing = (string)other.p_processing,		
			p_outcome = (string)other.p_outcome,		
			p_del_action = (string)other.p_del_action,		
			p_del_request = (string)other.p_del_request,		
			p_edit_act_text = (string)other.p_edit_act_text,		
			p_edit_act_other = (string)other.p_edit_act_other,		
			p_edit_req_text = (string)other.p_edit_req_text,		
			p_edit_req_na = (string)other.p_edit_req_na,		
			p_edit_req_other = (string)other.p_edit_req_other,		
			p_bookings = (string)other.p_bookings,		
			p_affected = (string)other.p_affected,		
			p_service_area = (string)other.p_service_area,		
			t_entity = (string)other.t_entity,		
			p_req_type = (string)other.p_req_type,		
			p_reopen_act = (string)other.p_reopen_act,		
			p_reopen_req = (string)other.p_reopen_req,		
			p_allow_suspend = (string)other.p_allow_suspend,		
			t_actn = (string)other.t_actn,		
			t_action_id = (string)other.t_action_id,		
			t_act_id = (string)other.t_act_id,		
			t_officer = (string)other.t_officer,		
			t_div = (string)other.t_div,		
			t_dep = (string)other.t_dep,		
			t_area = (string)other.t_area,		
			t_sarea = (string)other.t_sarea,		
			m_entity = (string)other.m_entity,		
			m_actn = (string)other.m_actn,		
			m_service = (string)other.m_service,		
			m_request = (string)other.m_request,		
			m_function = (string)other.m_function,		
			m_req_type = (string)other.m_req_type,		
			m_outcome = (string)other.m_outcome,		
			m_processed = (string)other.m_processed,		
			m_officer = (string)other.m_officer,		
			m_customer = (string)other.m_customer,		
			m_provider = (string)other.m_provider,		
			m_associate = (string)other.m_associate,		
			m_location = (string)other.m_location,		
			m_div = (string)other.m_div,		
			m_dep = (string)other.m_dep,		
			m_area = (string)other.m_area,		
			m_sarea = (string)other.m_sarea,		
			t_centre = (string)other.t_centre,		
			m_centre = (string)other.m_centre,		
			t_response = (string)other.t_response,		
			m_response = (string)other.m_response,		
			system_admin_code = (string)other.system_admin_code,		
			dbms_type = (string)other.dbms_type,		
			wb_ltype = (string)other.wb_ltype,		
			wb_atype = (string)other.wb_atype,		
			wb_ntype = (string)other.wb_ntype,		
			ws_message = (string)other.ws_message,		
			ws_status = (int)other.ws_status};
	}

	/// <summary>
	/// Wraps every field back into PB types in a new c__merit_settings. Like its ANSI counterpart,
	/// it pairs members by name, so the two reverse operators must list the same members to give
	/// the same result.
	/// </summary>
	public static implicit operator c__merit_settings(c__merit_settings_unicode other)
	{
		c__merit_settings local = new c__merit_settings();
		local.t_request_id = (PBString) other.t_request_id;
		local.t_req_id = (PBString) other.t_req_id;
		local.t_service = (PBString) other.t_service;
		local.t_request = (PBString) other.t_request;
		local.t_function = (PBString) other.t_function;
		local.t_provider = (PBString) other.t_provider;
		local.t_associate = (PBString) other.t_associate;
		local.t_req_type = (PBString) other.t_req_type;
		local.t_location = (PBString) other.t_location;
		local.t_customer = (PBString) other.t_customer;
		local.t_outcome = (PBString) other.t_outcome;
		local.t_processed = (PBString) other.t_processed;
		local.p_provider = (PBString) other.p_provider;
		local.p_associate = (PBString) other.p_associate;
		local.p_processing = (PBString) other.p_processing;
		local.p_outcome = (PBString) other.p_outcome;
		local.p_del_action = (PBString) other.p_del_action;
		local.p_del_request = (PBString) other.p_del_request;
		local.p_edit_act_text = (PBString) other.p_edit_act_text;
		local.p_edit_act_other = (PBString) other.p_edit_act_other;
		local.p_edit_req_text = (PBString) other.p_edit_req_text;
		local.p_edit_req_na = (PBString) other.p_edit_req_na;
		local.p_edit_req_other = (PBString) other.p_edit_req_other;
		local.p_bookings = (PBString) other.p_bookings;
		local.p_affected = (PBString) other.p_affected;
		local.p_service_area = (PBString) other.p_service_area;
		local.t_entity = (PBString) other.t_entity;
		local.p_req_type = (PBString) other.p_req_type;
		local.p_reopen_act = (PBString) other.p_reopen_act;
		local.p_reopen_req = (PBString) other.p_reopen_req;
		local.p_allow_suspend = (PBString) other.p_allow_suspend;
		local.t_actn = (PBString) other.t_actn;
		local.t_action_id = (PBString) other.t_action_id;
		local.t_act_id = (PBString) other.t_act_id;
		local.t_officer = (PBString) other.t_officer;
		local.t_div = (PBString) other.t_div;
		local.t_dep = (PBString) other.t_dep;
		local.t_area = (PBString) other.t_area;
		local.t_sarea = (PBString) other.t_sarea;
		local.m_entity = (PBString) other.m_entity;
		local.m_actn = (PBString) other.m_actn;
		local.m_service = (PBString) other.m_service;
		local.m_request = (PBString) other.m_request;
		local.m_function = (PBString) other.m_function;
		local.m_req_type = (PBString) other.m_req_type;
		local.m_outcome = (PBString) other.m_outcome;
		local.m_processed = (PBString) other.m_processed;
		local.m_officer = (PBString) other.m_officer;
		local.m_customer = (PBString) other.m_customer;
		local.m_provider = (PBString) other.m_provider;
		local.m_associate = (PBString) other.m_associate;
		local.m_location = (PBString) other.m_location;
		local.m_div = (PBString) other.m_div;
		local.m_dep = (PBString) other.m_dep;
		local.m_area = (PBString) other.m_area;
		local.m_sarea = (PBString) other.m_sarea;
		local.t_centre = (PBString) other.t_centre;
		local.m_centre = (PBString) other.m_centre;
		local.t_response = (PBString) other.t_response;
		local.m_response = (PBString) other.m_response;
		local.system_admin_code = (PBString) other.system_admin_code;
		local.dbms_type = (PBString) other.dbms_type;
		local.wb_ltype = (PBString) other.wb_ltype;
		local.wb_atype = (PBString) other.wb_atype;
		local.wb_ntype = (PBString) other.wb_ntype;
		local.ws_message = (PBString) other.ws_message;
		local.ws_status = (PBLong) other.ws_status;
		return local;
	}
}
/// <summary>
/// PowerBuilder structure with eleven typed fields: two PBLong, one PBDateTime and eight PBString.
/// PBGroupAttribute registers it with the runtime as a Structure group named message_details. The
/// class can be cloned, rebuilt from a PBAny and flattened into an array of PBAny. It also converts
/// to and from the two native-layout structs that follow it.
/// </summary>
[PBGroupAttribute("message_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__message_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Each field starts at its PB type's DefaultValue. A field that is never set later therefore
	/// keeps that runtime default, both in a fresh instance and after a conversion.
	/// </summary>
	public Sybase.PowerBuilder.PBLong						message_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime						message_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						message_subject = Sybase.PowerBuilder.PBString.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						message_txt = Sybase.PowerBuilder.PBString.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						sent_by = Sybase.PowerBuilder.PBString.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						send_to = Sybase.PowerBuilder.PBString.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						read_ind = Sybase.PowerBuilder.PBString.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						message_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong						request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						sent_by_code = Sybase.PowerBuilder.PBString.DefaultValue;
	[StringValue(StringValueType.Normal)]									public Sybase.PowerBuilder.PBString						sent_to_code = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// Starts from base.Clone(). The cast to c__message_details requires that call to return an
	/// object of this type, and throws InvalidCastException otherwise.
	/// </summary>
	public override object Clone()
	{
		// Each of the eleven fields is then reassigned from this instance. The clone therefore
		// carries the same values only for the fields listed here; a field missing from this list
		// is not set by this method.
		c__message_details result = (c__message_details) base.Clone();
		result.message_id = this.message_id;
		result.message_date = this.message_date;
		result.message_subject = this.message_subject;
		result.message_txt = this.message_txt;
		result.sent_by = this.sent_by;
		result.send_to = this.send_to;
		result.read_ind = this.read_ind;
		result.message_type = this.message_type;
		result.request_id = this.request_id;
		result.sent_by_code = this.sent_by_code;
		result.sent_to_code = this.sent_to_code;
		return result;
	}
	/// <summary>
	/// Parameterless constructor used by the PBAny conversion and by both struct-to-class
	/// operators. It only runs the base constructor, so field values come from their initializers.
	/// </summary>
	public c__message_details() : base()
	{
	}
	/// <summary>
	/// Converts a PBAny to this structure along one of two paths, chosen by the runtime type of
	/// v.Value. An unbounded array is read as the flattened form written by ToUnboundedAnyArray;
	/// any other value is taken to be the structure itself.
	/// </summary>
	public static explicit operator c__message_details(Sybase.PowerBuilder.PBAny v) 
	{
		// Array path: values are read by position. The array must therefore hold the fields in
		// exactly the order ToUnboundedAnyArray adds them.
		if (v.Value is PBUnboundedArray) 
		{
			// The PBAny is converted to PBArray and then downcast to PBUnboundedArray. This gives
			// indexed access to the elements that the is check above found.
			PBUnboundedArray result = (PBUnboundedArray) (PBArray) v;
			c__message_details structValue = new c__message_details();
			// Indices run from 1 to 11 because PowerBuilder arrays are 1-based. For an array built
			// by ToUnboundedAnyArray, element 1 is message_id, element 9 is request_id and element
			// 11 is sent_to_code. Each element is wrapped in PBAny before the typed cast into its
			// field.
			structValue.message_id = (PBLong) (PBAny) result[1];
			structValue.message_date = (PBDateTime) (PBAny) result[2];
			structValue.message_subject = (PBString) (PBAny) result[3];
			structValue.message_txt = (PBString) (PBAny) result[4];
			structValue.sent_by = (PBString) (PBAny) result[5];
			structValue.send_to = (PBString) (PBAny) result[6];
			structValue.read_ind = (PBString) (PBAny) result[7];
			structValue.message_type = (PBString) (PBAny) result[8];
			structValue.request_id = (PBLong) (PBAny) result[9];
			structValue.sent_by_code = (PBString) (PBAny) result[10];
			structValue.sent_to_code = (PBString) (PBAny) result[11];
			// A new structure is returned and the array itself is only read, never changed.
			return structValue; }
		else 
		{
			// Non-array path: a plain cast of the held value. A null Value yields null, and a
			// Value of an unrelated class throws InvalidCastException.
			return (c__message_details) v.Value;
		}
	}
	/// <summary>
	/// Flattens the structure into a PBUnboundedAnyArray with one PBAny per field, in declaration
	/// order. This order is the contract the PBAny conversion above depends on. Reordering either
	/// method alone breaks a round trip: a value would land in the wrong field or fail its typed
	/// cast.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Starts empty, and each Add appends the next field. The first Add becomes element 1 when
		// read back through the 1-based indexer.
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new Sybase.PowerBuilder.PBAny(this.message_id));
		result.Add(new Sybase.PowerBuilder.PBAny(this.message_date));
		result.Add(new Sybase.PowerBuilder.PBAny(this.message_subject));
		result.Add(new Sybase.PowerBuilder.PBAny(this.message_txt));
		result.Add(new Sybase.PowerBuilder.PBAny(this.sent_by));
		result.Add(new Sybase.PowerBuilder.PBAny(this.send_to));
		result.Add(new Sybase.PowerBuilder.PBAny(this.read_ind));
		result.Add(new Sybase.PowerBuilder.PBAny(this.message_type));
		result.Add(new Sybase.PowerBuilder.PBAny(this.request_id));
		result.Add(new Sybase.PowerBuilder.PBAny(this.sent_by_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.sent_to_code));
		return result;
	}
}

/// <summary>
/// ANSI native-layout mirror of c__message_details. It is sequential and packed to one byte with no
/// padding, so its field order must match the class, the Unicode struct and the operators.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
public struct c__message_details_ansi
{
	/// <summary>
	/// message_id and request_id are plain ints here. They are unwrapped from PBLong and wrapped
	/// back into PBLong by the operators below.
	/// </summary>
	public int message_id;
	/// <summary>
	/// The timestamp is a System.DateTime, obtained from the PBDateTime field through that type's
	/// explicit conversion and embedded in the struct by value.
	/// </summary>
	public System.DateTime message_date;
	[StringValue(StringValueType.Normal)]									public string message_subject;
	[StringValue(StringValueType.Normal)]									public string message_txt;
	[StringValue(StringValueType.Normal)]									public string sent_by;
	[StringValue(StringValueType.Normal)]									public string send_to;
	[StringValue(StringValueType.Normal)]									public string read_ind;
	[StringValue(StringValueType.Normal)]									public string message_type;
	public int request_id;
	[StringValue(StringValueType.Normal)]									public string sent_by_code;
	[StringValue(StringValueType.Normal)]									public string sent_to_code;
	

	/// <summary>
	/// Unwraps each class field into its CLR type through the PB types' explicit conversions:
	/// PBLong to int, PBDateTime to System.DateTime and PBString to string. Being implicit, it lets
	/// a c__message_details be used directly where the ANSI struct is expected.
	/// </summary>
	public static implicit operator c__message_details_ansi(c__message_details other)
	{			
		return new c__message_details_ansi()
		{
		
			message_id = (int)other.message_id,		
			message_date = (System.DateTime)other.message_date,		
			message_subject = (string)other.message_subject,		
			message_txt = (string)other.message_txt,		
			sent_by = (string)other.sent_by,		
			send_to = (string)other.send_to,		
			read_ind = (string)other.read_ind,		
			message_type = (string)other.message_type,		
			request_id = (int)other.request_id,		
			sent_by_code = (string)other.sent_by_code,		
			sent_to_code = (string)other.sent_to_code};
	}

	/// <summary>
	/// Creates a new c__message_details and wraps each struct field back into PBLong, PBDateTime or
	/// PBString. Every one of the eleven fields is assigned, so none keeps the DefaultValue from
	/// its initializer.
	/// </summary>
	public static implicit operator c__message_details(c__message_details_ansi other)
	{
		c__message_details local = new c__message_details();
		// The two ints use the int-to-PBLong conversion and the DateTime uses the
		// DateTime-to-PBDateTime one; the remaining eight fields become PBString.
		local.message_id = (PBLong) other.message_id;
		local.message_date = (PBDateTime) other.message_date;
		local.message_subject = (PBString) other.message_subject;
		local.message_txt = (PBString) other.message_txt;
		local.sent_by = (PBString) other.sent_by;
		local.send_to = (PBString) other.send_to;
		local.read_ind = (PBString) other.read_ind;
		local.message_type = (PBString) other.message_type;
		local.request_id = (PBLong) other.request_id;
		local.sent_by_code = (PBString) other.sent_by_code;
		local.sent_to_code = (PBString) other.sent_to_code;
		return local;
	}

	
}


/// <summary>
/// Unicode twin of c__message_details_ansi, with identical fields and conversions. CharSet.Unicode
/// marshals the string fields as UTF-16 instead of single-byte characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
public struct c__message_details_unicode
{
	/// <summary>
	/// Field order matches the class and the ANSI struct. The ints and the DateTime sit among the
	/// strings at the same positions, which keeps the packed layout consistent across both forms.
	/// </summary>
	public int message_id;
	public System.DateTime message_date;
	[StringValue(StringValueType.Normal)]									public string message_subject;
	[StringValue(StringValueType.Normal)]									public string message_txt;
	[StringValue(StringValueType.Normal)]									public string sent_by;
	[StringValue(StringValueType.Normal)]									public string send_to;
	[StringValue(StringValueType.Normal)]									public string read_ind;
	[StringValue(StringValueType.Normal)]									public string message_type;
	public int request_id;
	[StringValue(StringValueType.Normal)]									public string sent_by_code;
	[StringValue(StringValueType.Normal)]									public string sent_to_code;
	

	/// <summary>
	/// Same unwrapping as the ANSI operator, field for field; only the character set used to
	/// marshal the resulting struct differs.
	/// </summary>
	public static implicit operator c__message_details_unicode(c__message_details other)
	{			
		return new c__message_details_unicode()
		{
		
			message_id = (int)other.message_id,		
			message_date = (System.DateTime)other.message_date,		
			message_subject = (string)other.message_subject,		
			message_txt = (string)other.message_txt,		
			sent_by = (string)other.sent_by,		
			send_to = (string)other.send_to,		
			read_ind = (string)other.read_ind,		
			message_type = (string)other.message_type,		
			request_id = (int)other.request_id,		
			sent_by_code = (string)other.sent_by_code,		
			sent_to_code = (string)other.sent_to_code};
	}

	/// <summary>
	/// Builds a fresh c__message_details from the Unicode struct, mirroring the ANSI reverse
	/// operator. The returned object is new and shares no structure instance with any existing
	/// c__message_details.
	/// </summary>
	public static implicit operator c__message_details(c__message_details_unicode other)
	{
		// The parameterless constructor first gives every field its DefaultValue, and each of the
		// eleven assignments below then overwrites one of them.
		c__message_details local = new c__message_details();
		local.message_id = (PBLong) other.message_id;
		local.message_date = (PBDateTime) other.message_date;
		local.message_subject = (PBString) other.message_subject;
		local.message_txt = (PBString) other.message_txt;
		local.sent_by = (PBString) other.sent_by;
		local.send_to = (PBString) other.send_to;
		local.read_ind = (PBString) other.read_ind;
		local.message_type = (PBString) other.message_type;
		local.request_id = (PBLong) other.request_id;
		local.sent_by_code = (PBString) other.sent_by_code;
		local.sent_to_code = (PBString) other.sent_to_code;
		return local;
	}
}
