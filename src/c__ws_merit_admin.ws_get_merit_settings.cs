/*
 * Checks a caller's user ID and password and, if the login is valid, builds a c__merit_settings
 * object from database tables. The login result decides the path: a failed login copies only its
 * status and message into the returned object. A valid login runs up to three embedded selects in
 * order on the application's shared sqlca: system parameters, the system type from sr_merit_ini,
 * and then the sr_site_setup row for that type. If the site setup select returns a nonzero
 * SQLCode, default labels for system types C, A, S and H fill the t_ fields. At the end the shared
 * transaction is stopped unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject
{
/// <summary>
/// Web-service entry point on c__ws_merit_admin. It always returns a settings object, even when the
/// login fails; callers must read ws_status and ws_message on that object to tell success from
/// failure.
/// </summary>
[PBFunction("ws_get_merit_settings", PBModifier.None, PBFunctionType.Function)]
public virtual c__merit_settings ws_get_merit_settings(PBString user_id, PBString password)
{
	// Every column in each select below is fetched with this single type, so all settings arrive
	// as strings, flags included.
	const PBDataType        lt_string_type = PBDataType.String;
	PBLong                  il_status = PBLong.DefaultValue;
	PBLong                  il_tasks = PBLong.DefaultValue;
	PBString                ls_message = PBString.DefaultValue;
	PBString                ls_sac = PBString.DefaultValue;
	PBString                ls_system_type = PBString.DefaultValue;
	PBString                ls_dbms_type = PBString.DefaultValue;
	PBString                ls_wb_ntype = PBString.DefaultValue;
	PBString                ls_wb_atype = PBString.DefaultValue;
	PBString                ls_wb_ltype = PBString.DefaultValue;
	PBString                ls_m_actn = PBString.DefaultValue;
	PBString                ls_m_area = PBString.DefaultValue;
	PBString                ls_m_associate = PBString.DefaultValue;
	PBString                ls_m_centre = PBString.DefaultValue;
	PBString                ls_m_customer = PBString.DefaultValue;
	PBString                ls_m_dep = PBString.DefaultValue;
	PBString                ls_m_div = PBString.DefaultValue;
	PBString                ls_m_entity = PBString.DefaultValue;
	PBString                ls_m_function = PBString.DefaultValue;
	PBString                ls_m_location = PBString.DefaultValue;
	PBString                ls_m_officer = PBString.DefaultValue;
	PBString                ls_m_outcome = PBString.DefaultValue;
	PBString                ls_m_processed = PBString.DefaultValue;
	PBString                ls_m_provider = PBString.DefaultValue;
	PBString                ls_m_req_type = PBString.DefaultValue;
	PBString                ls_m_request = PBString.DefaultValue;
	PBString                ls_m_response = PBString.DefaultValue;
	PBString                ls_m_sarea = PBString.DefaultValue;
	PBString                ls_m_service = PBString.DefaultValue;
	PBString                ls_p_affected = PBString.DefaultValue;
	PBString                ls_p_allow_suspend = PBString.DefaultValue;
	PBString                ls_p_associate = PBString.DefaultValue;
	PBString                ls_p_bookings = PBString.DefaultValue;
	PBString                ls_p_del_action = PBString.DefaultValue;
	PBString                ls_p_del_request = PBString.DefaultValue;
	PBString                ls_p_edit_act_other = PBString.DefaultValue;
	PBString                ls_p_edit_act_text = PBString.DefaultValue;
	PBString                ls_p_edit_req_na = PBString.DefaultValue;
	PBString                ls_p_edit_req_other = PBString.DefaultValue;
	PBString                ls_p_edit_req_text = PBString.DefaultValue;
	PBString                ls_p_outcome = PBString.DefaultValue;
	PBString                ls_p_processing = PBString.DefaultValue;
	PBString                ls_p_provider = PBString.DefaultValue;
	PBString                ls_p_reopen_act = PBString.DefaultValue;
	PBString                ls_p_reopen_req = PBString.DefaultValue;
	PBString                ls_p_req_type = PBString.DefaultValue;
	PBString                ls_p_service_area = PBString.DefaultValue;
	PBString                ls_t_action_id = PBString.DefaultValue;
	PBString                ls_t_act_id = PBString.DefaultValue;
	PBString                ls_t_actn = PBString.DefaultValue;
	PBString                ls_t_area = PBString.DefaultValue;
	PBString                ls_t_associate = PBString.DefaultValue;
	PBString                ls_t_centre = PBString.DefaultValue;
	PBString                ls_t_customer = PBString.DefaultValue;
	PBString                ls_t_dep = PBString.DefaultValue;
	PBString                ls_t_div = PBString.DefaultValue;
	PBString                ls_t_entity = PBString.DefaultValue;
	PBString                ls_t_function = PBString.DefaultValue;
	PBString                ls_t_location = PBString.DefaultValue;
	PBString                ls_t_officer = PBString.DefaultValue;
	PBString                ls_t_outcome = PBString.DefaultValue;
	PBString                ls_t_processed = PBString.DefaultValue;
	PBString                ls_t_provider = PBString.DefaultValue;
	PBString                ls_t_req_id = PBString.DefaultValue;
	PBString                ls_t_req_type = PBString.DefaultValue;
	PBString                ls_t_request = PBString.DefaultValue;
	PBString                ls_t_request_id = PBString.DefaultValue;
	PBString                ls_t_response = PBString.DefaultValue;
	PBString                ls_t_sarea = PBString.DefaultValue;
	PBString                ls_t_service = PBString.DefaultValue;
	PBBoolean               lb_valid = PBBoolean.DefaultValue;
	IPBValue[]              lv_values;
	DBOutputVarInfo[]       lv_outinfo;
	PBDataType[]            lv_types;
	// lo_set is the only object returned. Fields that no branch assigns keep the values they had
	// when the instance was created.
	c__merit_settings       lo_set = (c__merit_settings)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__merit_settings));
	c__login_result         lo_status = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

	// The login result is cloned, so later reads use this method's own copy of the object
	// f_check_login returned.
	lo_status = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	lb_valid = lo_status.validated;
	il_status = lo_status.ws_status;
	// ls_message is assigned only here. A valid login therefore carries the login check's message
	// into the "database" test at the end of the method.
	ls_message = lo_status.ws_message;
	// On a failed login only status and message reach lo_set, and no settings query runs. The
	// final stop on sqlca still executes unless that message contains "database".
	if ((bool)(lb_valid == new PBBoolean(false))) {
		lo_set.ws_status = il_status;
		lo_set.ws_message = ls_message;
	} else {

		#region embedded SQL
		lv_values = new IPBValue[] { ls_sac, ls_dbms_type, ls_wb_ntype, ls_wb_atype, ls_wb_ltype };
		lv_outinfo = new DBOutputVarInfo[lv_values.Length];
		lv_types = new PBDataType[lv_values.Length];
		for (int li_col = 0; li_col < lv_values.Length; li_col++) {
			lv_outinfo[li_col] = new DBOutputVarInfo(false);
			lv_types[li_col] = lt_string_type;
		}
		// The query has no where clause, so it expects sr_parameters to hold a single row. SQLCode
		// is not checked after this select.
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select responsible_code,dbms_type,wb_ntype,wb_atype,wb_ltype     from sr_parameters " }, null), lv_outinfo),
			null, lv_values, lv_types, c__traveller.GetCurrentApplication().sqlca);
		ls_sac = (PBString)lv_values[0];
		ls_dbms_type = (PBString)lv_values[1];
		ls_wb_ntype = (PBString)lv_values[2];
		ls_wb_atype = (PBString)lv_values[3];
		ls_wb_ltype = (PBString)lv_values[4];
		#endregion
		// A null responsible_code becomes an empty string, so system_admin_code is never null.
		// dbms_type gets no such treatment and is copied as returned.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_sac)) {
			ls_sac = new PBString("");
		}

		lo_set.system_admin_code = ls_sac;
		lo_set.dbms_type = ls_dbms_type;

		#region embedded SQL
		// Rebuilds the arrays for a one-column fetch. The same three array variables are reused
		// for each select, so each one needs fresh arrays sized to its own column count.
		lv_values = new IPBValue[] { ls_system_type };
		lv_outinfo = new DBOutputVarInfo[lv_values.Length];
		lv_types = new PBDataType[lv_values.Length];
		for (int li_col = 0; li_col < lv_values.Length; li_col++) {
			lv_outinfo[li_col] = new DBOutputVarInfo(false);
			lv_types[li_col] = lt_string_type;
		}
		// upper() on both key columns makes the lookup case-insensitive to how the group and name
		// are stored. The returned ini_data value is compared case-sensitively later.
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' " }, null), lv_outinfo),
			null, lv_values, lv_types, c__traveller.GetCurrentApplication().sqlca);
		ls_system_type = (PBString)lv_values[0];
		#endregion
		if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_system_type) | ls_system_type == new PBString(""))) {

			#region embedded SQL
			lv_values = new IPBValue[] { ls_t_request_id, ls_t_req_id, ls_t_service, ls_t_request, ls_t_function, ls_t_provider, ls_t_associate, ls_t_req_type, ls_t_location, ls_t_customer, ls_t_outcome, ls_t_processed, ls_p_provider, ls_p_associate, ls_p_processing, ls_p_outcome, ls_p_del_action, ls_p_del_request, ls_p_edit_act_text, ls_p_edit_act_other, ls_p_edit_req_text, ls_p_edit_req_na, ls_p_edit_req_other, ls_p_bookings, ls_p_affected, ls_p_service_area, ls_t_entity, ls_p_req_type, ls_p_reopen_act, ls_p_reopen_req, ls_p_allow_suspend, ls_t_actn, ls_t_action_id, ls_t_act_id, ls_t_officer, ls_t_div, ls_t_dep, ls_t_area, ls_t_sarea, ls_m_entity, ls_m_actn, ls_m_service, ls_m_request, ls_m_function, ls_m_req_type, ls_m_outcome, ls_m_processed, ls_m_officer, ls_m_customer, ls_m_provider, ls_m_associate, ls_m_location, ls_m_div, ls_m_dep, ls_m_area, ls_m_sarea, ls_t_centre, ls_m_centre, ls_t_response, ls_m_response };
			lv_outinfo = new DBOutputVarInfo[lv_values.Length];
			lv_types = new PBDataType[lv_values.Length];
			for (int li_col = 0; li_col < lv_values.Length; li_col++) {
				lv_outinfo[li_col] = new DBOutputVarInfo(false);
				lv_types[li_col] = lt_string_type;
			}
			// The SQL text is split around the bind point. ls_system_type is passed as the
			// parameter that follows "system_code = ", so the type value is bound rather than
			// pasted into the string.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] { "select t_request_id,t_req_id,t_service,t_request,t_function,t_provider,t_associate,   t_req_type,t_location,t_customer,t_outcome,t_processed,p_provider,   p_associate,p_processing,p_outcome,p_del_action,p_del_request,   p_edit_act_text,p_edit_act_other,p_edit_req_text,p_edit_req_na,   p_edit_req_other,p_bookings,p_affected,p_service_area,t_entity,p_req_type,   p_reopen_act,p_reopen_req,p_allow_suspend,t_actn,t_action_id,t_act_id,   t_officer,t_div,t_dep,t_area,t_sarea,m_entity,m_actn,m_service,m_request,   m_function,m_req_type,m_outcome,m_processed,m_officer,m_customer,m_provider,   m_associate,m_location,m_div,m_dep,m_area,m_sarea,t_centre,m_centre,   t_response,m_response     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { ls_system_type }), lv_outinfo),
				new IPBValue[] { ls_system_type }, lv_values, lv_types, c__traveller.GetCurrentApplication().sqlca);
			// Unpacking is positional. For example, index 26 is t_entity and index 27 is
			// p_req_type, matching their places in the select list, not their grouping by prefix.
			ls_t_request_id = (PBString)lv_values[0];
			ls_t_req_id = (PBString)lv_values[1];
			ls_t_service = (PBString)lv_values[2];
			ls_t_request = (PBString)lv_values[3];
			ls_t_function = (PBString)lv_values[4];
			ls_t_provider = (PBString)lv_values[5];
			ls_t_associate = (PBString)lv_values[6];
			ls_t_req_type = (PBString)lv_values[7];
			ls_t_location = (PBString)lv_values[8];
			ls_t_customer = (PBString)lv_values[9];
			ls_t_outcome = (PBString)lv_values[10];
			ls_t_processed = (PBString)lv_values[11];
			ls_p_provider = (PBString)lv_values[12];
			ls_p_associate = (PBString)lv_values[13];
			ls_p_processing = (PBString)lv_values[14];
			ls_p_outcome = (PBString)lv_values[15];
			ls_p_del_action = (PBString)lv_values[16];
			ls_p_del_request = (PBString)lv_values[17];
			ls_p_edit_act_text = (PBString)lv_values[18];
			ls_p_edit_act_other = (PBString)lv_values[19];
			ls_p_edit_req_text = (PBString)lv_values[20];
			ls_p_edit_req_na = (PBString)lv_values[21];
			ls_p_edit_req_other = (PBString)lv_values[22];
			ls_p_bookings = (PBString)lv_values[23];
			ls_p_affected = (PBString)lv_values[24];
			ls_p_service_area = (PBString)lv_values[25];
			ls_t_entity = (PBString)lv_values[26];
			ls_p_req_type = (PBString)lv_values[27];
			ls_p_reopen_act = (PBString)lv_values[28];
			ls_p_reopen_req = (PBString)lv_values[29];
			ls_p_allow_suspend = (PBString)lv_values[30];
			ls_t_actn = (PBString)lv_values[31];
			ls_t_action_id = (PBString)lv_values[32];
			ls_t_act_id = (PBString)lv_values[33];
			ls_t_officer = (PBString)lv_values[34];
			ls_t_div = (PBString)lv_values[35];
			ls_t_dep = (PBString)lv_values[36];
			ls_t_area = (PBString)lv_values[37];
			ls_t_sarea = (PBString)lv_values[38];
			ls_m_entity = (PBString)lv_values[39];
			ls_m_actn = (PBString)lv_values[40];
			ls_m_service = (PBString)lv_values[41];
			ls_m_request = (PBString)lv_values[42];
			ls_m_function = (PBString)lv_values[43];
			ls_m_req_type = (PBString)lv_values[44];
			ls_m_outcome = (PBString)lv_values[45];
			ls_m_processed = (PBString)lv_values[46];
			ls_m_officer = (PBString)lv_values[47];
			ls_m_customer = (PBString)lv_values[48];
			ls_m_provider = (PBString)lv_values[49];
			ls_m_associate = (PBString)lv_values[50];
			ls_m_location = (PBString)lv_values[51];
			ls_m_div = (PBString)lv_values[52];
			ls_m_dep = (PBString)lv_values[53];
			ls_m_area = (PBString)lv_values[54];
			ls_m_sarea = (PBString)lv_values[55];
			ls_t_centre = (PBString)lv_values[56];
			ls_m_centre = (PBString)lv_values[57];
			ls_t_response = (PBString)lv_values[58];
			ls_m_response = (PBString)lv_values[59];
			#endregion
			// Any nonzero SQLCode from the site-setup select, whether no row or an error, triggers
			// the defaults below. Only t_ label fields get defaults; p_ and m_ values stay
			// whatever the failed fetch left in the locals. The comparisons below are exact, so a
			// type such as "c" or any letter other than C, A, S or H gets no defaults.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
				// Type C sets thirteen labels, for example t_entity "Case" and t_req_type "Case
				// Type". It leaves t_request_id untouched and, unlike the other three types, gives
				// outcome and processed non-empty labels.
				if ((bool)(ls_system_type == new PBString("C"))) {
					ls_t_entity = new PBString("Case");
					ls_t_req_id = new PBString("Case ID");
					ls_t_service = new PBString("Service");
					ls_t_request = new PBString("Request");
					ls_t_function = new PBString("Function");
					ls_t_provider = new PBString("Member");
					ls_t_associate = new PBString("Associate");
					ls_t_req_type = new PBString("Case Type");
					ls_t_location = new PBString("Postal");
					ls_t_customer = new PBString("Customer");
					ls_t_outcome = new PBString("Outcome");
					ls_t_processed = new PBString("Processed");
					ls_t_response = new PBString("Response");
				}

				// Type A uses "Meet ID" for both request ID labels. It blanks outcome and
				// processed to empty strings.
				if ((bool)(ls_system_type == new PBString("A"))) {
					ls_t_entity = new PBString("Meeting");
					ls_t_request_id = new PBString("Meet ID");
					ls_t_req_id = new PBString("Meet ID");
					ls_t_service = new PBString("Service");
					ls_t_request = new PBString("Request");
					ls_t_function = new PBString("Function");
					ls_t_provider = new PBString("Provider");
					ls_t_associate = new PBString("Associate");
					ls_t_req_type = new PBString("Meet Type");
					ls_t_location = new PBString("Location");
					ls_t_customer = new PBString("Customer");
					ls_t_response = new PBString("Response");
					ls_t_outcome = new PBString("");
					ls_t_processed = new PBString("");
				}

				// Types S and H assign identical defaults. For example, t_request_id becomes
				// "Request ID" while t_req_id becomes the shorter "Req ID".
				if ((bool)(ls_system_type == new PBString("S"))) {
					ls_t_entity = new PBString("Request");
					ls_t_request_id = new PBString("Request ID");
					ls_t_req_id = new PBString("Req ID");
					ls_t_service = new PBString("Service");
					ls_t_request = new PBString("Request");
					ls_t_function = new PBString("Function");
					ls_t_provider = new PBString("Provider");
					ls_t_associate = new PBString("Associate");
					ls_t_req_type = new PBString("Req Type");
					ls_t_location = new PBString("Location");
					ls_t_customer = new PBString("Customer");
					ls_t_response = new PBString("Response");
					ls_t_outcome = new PBString("");
					ls_t_processed = new PBString("");
				}

				if ((bool)(ls_system_type == new PBString("H"))) {
					ls_t_entity = new PBString("Request");
					ls_t_request_id = new PBString("Request ID");
					ls_t_req_id = new PBString("Req ID");
					ls_t_service = new PBString("Service");
					ls_t_request = new PBString("Request");
					ls_t_function = new PBString("Function");
					ls_t_provider = new PBString("Provider");
					ls_t_associate = new PBString("Associate");
					ls_t_req_type = new PBString("Req Type");
					ls_t_location = new PBString("Location");
					ls_t_customer = new PBString("Customer");
					ls_t_response = new PBString("Response");
					ls_t_outcome = new PBString("");
					ls_t_processed = new PBString("");
				}
			}

			// Copying from locals to lo_set runs whether the values came from sr_site_setup or
			// from the defaults above. t_action_id, t_act_id, t_officer and the other t_ fields
			// without defaults are copied as fetched.
			lo_set.t_request_id = ls_t_request_id;
			lo_set.t_req_id = ls_t_req_id;
			lo_set.t_service = ls_t_service;
			lo_set.t_request = ls_t_request;
			lo_set.t_function = ls_t_function;
			lo_set.t_provider = ls_t_provider;
			lo_set.t_associate = ls_t_associate;
			lo_set.t_req_type = ls_t_req_type;
			lo_set.t_location = ls_t_location;
			lo_set.t_customer = ls_t_customer;
			lo_set.t_response = ls_t_response;
			lo_set.t_outcome = ls_t_outcome;
			lo_set.t_processed = ls_t_processed;
			lo_set.p_provider = ls_p_provider;
			lo_set.p_associate = ls_p_associate;
			lo_set.p_processing = ls_p_processing;
			lo_set.p_outcome = ls_p_outcome;
			lo_set.p_del_action = ls_p_del_action;
			lo_set.p_del_request = ls_p_del_request;
			lo_set.p_edit_act_text = ls_p_edit_act_text;
			lo_set.p_edit_act_other = ls_p_edit_act_other;
			lo_set.p_edit_req_text = ls_p_edit_req_text;
			lo_set.p_edit_req_na = ls_p_edit_req_na;
			lo_set.p_edit_req_other = ls_p_edit_req_other;
			lo_set.p_bookings = ls_p_bookings;
			lo_set.p_affected = ls_p_affected;
			lo_set.p_service_area = ls_p_service_area;
			lo_set.t_entity = ls_t_entity;
			lo_set.p_req_type = ls_p_req_type;
			lo_set.p_reopen_act = ls_p_reopen_act;
			lo_set.p_reopen_req = ls_p_reopen_req;
			lo_set.p_allow_suspend = ls_p_allow_suspend;
			lo_set.t_actn = ls_t_actn;
			lo_set.t_action_id = ls_t_action_id;
			lo_set.t_act_id = ls_t_act_id;
			lo_set.t_officer = ls_t_officer;
			lo_set.t_div = ls_t_div;
			lo_set.t_dep = ls_t_dep;
			lo_set.t_area = ls_t_area;
			lo_set.t_sarea = ls_t_sarea;
			lo_set.m_entity = ls_m_entity;
			lo_set.m_actn = ls_m_actn;
			lo_set.m_service = ls_m_service;
			lo_set.m_request = ls_m_request;
			lo_set.m_function = ls_m_function;
			lo_set.m_req_type = ls_m_req_type;
			lo_set.m_outcome = ls_m_outcome;
			lo_set.m_processed = ls_m_processed;
			lo_set.m_officer = ls_m_officer;
			lo_set.m_customer = ls_m_customer;
			lo_set.m_provider = ls_m_provider;
			lo_set.m_associate = ls_m_associate;
			lo_set.m_location = ls_m_location;
			lo_set.m_div = ls_m_div;
			lo_set.m_dep = ls_m_dep;
			lo_set.m_area = ls_m_area;
			lo_set.m_sarea = ls_m_sarea;
			lo_set.t_centre = ls_t_centre;
			lo_set.m_centre = ls_m_centre;
			lo_set.t_response = ls_t_response;
			lo_set.m_response = ls_m_response;
			// The wb_ type values from the first select are copied only on this path. A null or
			// empty system type leaves these three fields unset on lo_set.
			lo_set.wb_ntype = ls_wb_ntype;
			lo_set.wb_atype = ls_wb_atype;
			lo_set.wb_ltype = ls_wb_ltype;
		}
	}

	// Pos returns the 1-based position of the first match, or 0 when there is none, and it is
	// case-sensitive. For example, "database error" gives 1, which skips the stop, while "Database
	// error" or an empty message gives 0.
	il_tasks = PBSystemFunctions.Pos(ls_message, new PBString("database"));
	if ((bool)(il_tasks == (PBLong)new PBInt(0))) {
		// Stops the application-wide sqlca transaction that every select above used. Because it
		// runs after all queries on every path, moving it earlier would break the selects that
		// follow it.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}

	// On a failed login the returned object holds only status and message; on success it holds the
	// fetched settings and labels.
	return lo_set;
}
}
