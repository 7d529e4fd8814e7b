/*
 * Checks a caller's user id and password and, if they pass, builds a profile of "Y"/"N" permission
 * flags for the caller's security group. The credentials go to f_check_login, and its result
 * supplies validated, ws_status and ws_message. A failed login returns a c__traveller_security
 * holding only that status and message. On success, one embedded select through the application's
 * sqlca finds the security group for the user id. That group is then passed with a fixed triple of
 * codes to f_rs_chk_if_able once per permission, each answer going into its own field of the
 * result, and finally the login message decides whether PBSQL.Stop is called on sqlca before the
 * object is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// Public function taking the user id and password and returning one c__traveller_security. On
	/// a failed login this method sets only ws_status and ws_message. On a successful login it sets
	/// only the permission fields and does not copy the status or message into the result. A caller
	/// therefore has to read the fields that belong to the outcome it got.
	/// </summary>
	[PBFunction("ws_get_role_security", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__traveller_security ws_get_role_security(PBString user_id, PBString password)
	{
		// ws_status and ws_message are copied out of the login result. Both fill the failed-login
		// result, and ws_message also decides the PBSQL.Stop call at the end of the success
		// branch.
		PBLong ws_status = PBLong.DefaultValue;
		// Holds the 1-based position that Pos returns near the end. A value of 0 means the text
		// "database" does not appear in ws_message.
		PBLong pos = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		// Receives the security group found by the select. It is the fourth argument to every
		// f_rs_chk_if_able call in the success branch, so every flag depends on it.
		PBString sec_group = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		// Reused for every permission check. Each call overwrites it and the if straight after
		// reads it, so an earlier answer can't reach a later field as long as each block keeps
		// that call-then-test order.
		PBBoolean rs_able = PBBoolean.DefaultValue;
		// Both objects are created through the current session's CreateInstance rather than with
		// new, as the runtime does for PowerBuilder non-visual objects.
		c__login_result luo_r = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// luo_r_sec is the only value the method returns, and both branches write into this same
		// instance.
		c__traveller_security luo_r_sec = (c__traveller_security)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__traveller_security));
		// The login check runs here, before any database query, and its result goes through
		// PBClone before validated, ws_status and ws_message are read from it.
		luo_r = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = luo_r.validated;
		ws_status = luo_r.ws_status;
		ws_message = luo_r.ws_message;
		// validated alone chooses the branch. When it is false, no query runs, no permission field
		// is assigned by this method, and the PBSQL.Stop step at the end is never reached.
		if (validated == false) {
			luo_r_sec.ws_status = ws_status;
			luo_r_sec.ws_message = ws_message;
		} else {
			IPBValue[] select_into = new IPBValue[] { sec_group };
			// The statement text comes in two fragments with user_id supplied as the single input
			// value between them, so the condition becomes Upper(user_id) = Upper(<given id>) and
			// the match ignores case. The left outer join keeps a matching sr_responsible row even
			// when no sr_sys_funct_data row meets the ON conditions (sys_code SECURITY,
			// function_code DATAGRP). In that case the selected security_group column is null.
			DBStatement sql_statement = new DBStatement(new string[] { "select sr_sys_funct_data.security_group" + "     from sr_responsible left Outer Join sr_sys_funct_data on sr_responsible.security_group = sr_sys_funct_data.security_group" + " and sys_code = 'SECURITY' and function_code = 'DATAGRP'" + "    WHERE Upper (user_id)= Upper (", ")" }, new IPBValue[] { user_id });
			// Wraps the statement with one output-variable description, matching the single
			// selected column and the single slot in select_into.
			DBStatement select_statement = new DBStatement(sql_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			// Runs the select against the application's sqlca transaction object, passing user_id
			// as input. The one String entry in the type array states how the fetched column is
			// typed for slot 0.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, select_statement, new IPBValue[] { user_id }, select_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			// The fetched value is taken from slot 0 of the output array into sec_group before any
			// permission check reads it.
			sec_group = (PBString)select_into[0];
			// Each check passes a module code, a category code, an item code and sec_group. The
			// first five use TRAVELLER with ALLOW. For example, if ("TRAVELLER", "ALLOW", "ACT",
			// group) returns true, allow_action becomes "Y".
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("ACT"), sec_group);
			// Only a result equal to true gives "Y". False, or any other value, gives "N". Every
			// field assigned in this branch therefore ends as exactly "Y" or "N", never empty.
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.allow_action = new PBString("Y");
			} else {
				luo_r_sec.allow_action = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("REQ"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.allow_request = new PBString("Y");
			} else {
				luo_r_sec.allow_request = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("SEARCH"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.allow_search = new PBString("Y");
			} else {
				luo_r_sec.allow_search = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("CPWD"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.allow_cpwd = new PBString("Y");
			} else {
				luo_r_sec.allow_cpwd = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("SETTINGS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.allow_settings = new PBString("Y");
			} else {
				luo_r_sec.allow_settings = new PBString("N");
			}
			// The VIEW category starts here. Item codes ACT, REQ, NAME, ADDR and PROP fill
			// view_action, view_request, view_name, view_address and view_property in that order.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("ACT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_action = new PBString("Y");
			} else {
				luo_r_sec.view_action = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("REQ"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_request = new PBString("Y");
			} else {
				luo_r_sec.view_request = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("NAME"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_name = new PBString("Y");
			} else {
				luo_r_sec.view_name = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("ADDR"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_address = new PBString("Y");
			} else {
				luo_r_sec.view_address = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("PROP"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_property = new PBString("Y");
			} else {
				luo_r_sec.view_property = new PBString("N");
			}
			// Field names do not always follow the category code. view_attachment and view_comment
			// come from MAINT/ATT and MAINT/COMM, not from VIEW. When adding or moving a flag,
			// copy the exact code triple written here rather than inferring it from the field's
			// prefix.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("ATT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_attachment = new PBString("Y");
			} else {
				luo_r_sec.view_attachment = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("COMM"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_comment = new PBString("Y");
			} else {
				luo_r_sec.view_comment = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("NREQ"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_new_request = new PBString("Y");
			} else {
				luo_r_sec.maint_new_request = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("CACT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_comp_action = new PBString("Y");
			} else {
				luo_r_sec.maint_comp_action = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("NACT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_new_action = new PBString("Y");
			} else {
				luo_r_sec.maint_new_action = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("RACT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_reassign_action = new PBString("Y");
			} else {
				luo_r_sec.maint_reassign_action = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("UDF"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_udf = new PBString("Y");
			} else {
				luo_r_sec.maint_udf = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("PRIORITY"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_priority = new PBString("Y");
			} else {
				luo_r_sec.maint_priority = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_exclude = new PBString("Y");
			} else {
				luo_r_sec.maint_exclude = new PBString("N");
			}
			// The MAINT2 category covers description, recategorise, request reopen and delete,
			// action reopen and delete, and name match. Seven checks run here, and one more MAINT2
			// check (REQACT) follows later, after the MAINT3 block.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("DESC"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_desc = new PBString("Y");
			} else {
				luo_r_sec.maint_desc = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("RECAT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_recat = new PBString("Y");
			} else {
				luo_r_sec.maint_recat = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("REQOPEN"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_req_reopen = new PBString("Y");
			} else {
				luo_r_sec.maint_req_reopen = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("REQDEL"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_req_del = new PBString("Y");
			} else {
				luo_r_sec.maint_req_del = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("ACTOPEN"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_act_reopen = new PBString("Y");
			} else {
				luo_r_sec.maint_act_reopen = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("ACTDEL"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_act_del = new PBString("Y");
			} else {
				luo_r_sec.maint_act_del = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("NMATCH"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_name_match = new PBString("Y");
			} else {
				luo_r_sec.maint_name_match = new PBString("N");
			}
			// view_audit is filled from MAINT3/AUDIT even though its name starts with view_, and
			// the MAINT3 block continues with MATT, MCOMM, DATT, DCOMM, MUDF and REFNO.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("AUDIT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_audit = new PBString("Y");
			} else {
				luo_r_sec.view_audit = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("MATT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_attachment = new PBString("Y");
			} else {
				luo_r_sec.maint_attachment = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("MCOMM"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.maint_comment = new PBString("Y");
			} else {
				luo_r_sec.maint_comment = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("DATT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.delete_attachment = new PBString("Y");
			} else {
				luo_r_sec.delete_attachment = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("DCOMM"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.delete_comment = new PBString("Y");
			} else {
				luo_r_sec.delete_comment = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("MUDF"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.mod_udf = new PBString("Y");
			} else {
				luo_r_sec.mod_udf = new PBString("N");
			}
			// show_reference_no comes from TRAVELLER/MAINT3/REFNO. The workbench field show_ref_no
			// below uses the same item code under a different module and category, so the two can
			// differ for one group.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("REFNO"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_reference_no = new PBString("Y");
			} else {
				luo_r_sec.show_reference_no = new PBString("N");
			}
			// This MAINT2 check sits after the MAINT3 block. The order of checks does not change
			// any result, because each depends only on its own codes and sec_group.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("REQACT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_request_show_actions = new PBString("Y");
			} else {
				luo_r_sec.view_request_show_actions = new PBString("N");
			}
			// The MAINT4 category holds ten checks, from NOTIFICATION through VIEWOFFDETS, each
			// filling the field named in its own if block.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("NOTIFICATION"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_notifications = new PBString("Y");
			} else {
				luo_r_sec.view_notifications = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("DOCUMENTS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_documents = new PBString("Y");
			} else {
				luo_r_sec.view_documents = new PBString("N");
			}
			// The answer is stored unchanged, so "Y" in hide_customer_details means the CUSTDETS
			// check returned true for the group. disable_edms_link further down works the same
			// way.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("CUSTDETS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.hide_customer_details = new PBString("Y");
			} else {
				luo_r_sec.hide_customer_details = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("PREFCENTRE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.my_pref_centre = new PBString("Y");
			} else {
				luo_r_sec.my_pref_centre = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("PREFHOW"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.my_pref_how_received = new PBString("Y");
			} else {
				luo_r_sec.my_pref_how_received = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("PREFAVAIL"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.my_pref_availability = new PBString("Y");
			} else {
				luo_r_sec.my_pref_availability = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("SHOWCOUNT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_count_only = new PBString("Y");
			} else {
				luo_r_sec.show_count_only = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("SHOWREQTYPE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_request_type = new PBString("Y");
			} else {
				luo_r_sec.show_request_type = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("VIEWOFFDETS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.view_officer_details = new PBString("Y");
			} else {
				luo_r_sec.view_officer_details = new PBString("N");
			}
			// MAINT5 is the last TRAVELLER category. Its five checks fill add_attach, add_comment,
			// add_notification, modify_name and suspend_activate.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ADDATTACH"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.add_attach = new PBString("Y");
			} else {
				luo_r_sec.add_attach = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ADDCOMMENT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.add_comment = new PBString("Y");
			} else {
				luo_r_sec.add_comment = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ADDNOTIFY"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.add_notification = new PBString("Y");
			} else {
				luo_r_sec.add_notification = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("MODNAME"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.modify_name = new PBString("Y");
			} else {
				luo_r_sec.modify_name = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ACTSUSPEND"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.suspend_activate = new PBString("Y");
			} else {
				luo_r_sec.suspend_activate = new PBString("N");
			}
			// The module code changes here. WORKBENCH/WORK3/LINKED fills launch_prop_sys, and the
			// next block uses REQDET/LINK/ADD for request_link, before the OLOOK checks begin.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("LINKED"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.launch_prop_sys = new PBString("Y");
			} else {
				luo_r_sec.launch_prop_sys = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("REQDET"), new PBString("LINK"), new PBString("ADD"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.request_link = new PBString("Y");
			} else {
				luo_r_sec.request_link = new PBString("N");
			}
			// OLOOK with MTAB runs nine checks (VIEW, HOME, NREQ, REF, RPTS, CTASK, CREQS, WDONE,
			// SRCH), each filling one outlook_ field in that order.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("VIEW"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_merit_tab = new PBString("Y");
			} else {
				luo_r_sec.outlook_merit_tab = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("HOME"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_home = new PBString("Y");
			} else {
				luo_r_sec.outlook_home = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("NREQ"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_new_request = new PBString("Y");
			} else {
				luo_r_sec.outlook_new_request = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("REF"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_refresh = new PBString("Y");
			} else {
				luo_r_sec.outlook_refresh = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("RPTS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_reports = new PBString("Y");
			} else {
				luo_r_sec.outlook_reports = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("CTASK"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_current_tasks = new PBString("Y");
			} else {
				luo_r_sec.outlook_current_tasks = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("CREQS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_current_requests = new PBString("Y");
			} else {
				luo_r_sec.outlook_current_requests = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("WDONE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_workdone_today = new PBString("Y");
			} else {
				luo_r_sec.outlook_workdone_today = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("SRCH"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_search = new PBString("Y");
			} else {
				luo_r_sec.outlook_search = new PBString("N");
			}
			// OLOOK with OTHER2 runs seven checks (BSRCH, ASRCH, APOLL, RECV, SENT, CAL, CMAP) for
			// the search, auto-poll, email and calendar fields.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("BSRCH"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_basic_search = new PBString("Y");
			} else {
				luo_r_sec.outlook_basic_search = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("ASRCH"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_advanced_search = new PBString("Y");
			} else {
				luo_r_sec.outlook_advanced_search = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("APOLL"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_auto_poll = new PBString("Y");
			} else {
				luo_r_sec.outlook_auto_poll = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("RECV"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_emails_received = new PBString("Y");
			} else {
				luo_r_sec.outlook_emails_received = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("SENT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_emails_sent = new PBString("Y");
			} else {
				luo_r_sec.outlook_emails_sent = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("CAL"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_calendar = new PBString("Y");
			} else {
				luo_r_sec.outlook_calendar = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("CMAP"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.outlook_calendar_map = new PBString("Y");
			} else {
				luo_r_sec.outlook_calendar_map = new PBString("N");
			}
			// In the WORKBENCH block the categories WORK1 to WORK7 are interleaved rather than
			// grouped. Each flag's category has to be read from its own call; for example,
			// count_only uses WORK1/COUNT and count_more uses WORK7/COUNTMORE.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("ICON"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.create_request = new PBString("Y");
			} else {
				luo_r_sec.create_request = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK2"), new PBString("AFAC"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.add_facility = new PBString("Y");
			} else {
				luo_r_sec.add_facility = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("COUNT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.count_only = new PBString("Y");
			} else {
				luo_r_sec.count_only = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("COUNTMORE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.count_more = new PBString("Y");
			} else {
				luo_r_sec.count_more = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK6"), new PBString("LINK"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.link_names = new PBString("Y");
			} else {
				luo_r_sec.link_names = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("STATS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.other_stats = new PBString("Y");
			} else {
				luo_r_sec.other_stats = new PBString("N");
			}
			// priority uses WORKBENCH/WORK4/PRIORITY. It is a separate check from maint_priority
			// above, which uses TRAVELLER/MAINT/PRIORITY, even though the item code is the same.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("PRIORITY"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.priority = new PBString("Y");
			} else {
				luo_r_sec.priority = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("PROVIDER"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.provider = new PBString("Y");
			} else {
				luo_r_sec.provider = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK2"), new PBString("QUICK"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.quick_request = new PBString("Y");
			} else {
				luo_r_sec.quick_request = new PBString("N");
			}
			// show_ref_no is the WORKBENCH/WORK6 counterpart of show_reference_no. The two fields
			// are set independently and are not cross-checked.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK6"), new PBString("REFNO"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_ref_no = new PBString("Y");
			} else {
				luo_r_sec.show_ref_no = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("REQTYPE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_req_type = new PBString("Y");
			} else {
				luo_r_sec.show_req_type = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("SAVE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.save_more = new PBString("Y");
			} else {
				luo_r_sec.save_more = new PBString("N");
			}
			// use_jaws and show_address_dets both fall under WORK5. Only these two checks use that
			// category code.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK5"), new PBString("JAWS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.use_jaws = new PBString("Y");
			} else {
				luo_r_sec.use_jaws = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("NATY"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_name_type = new PBString("Y");
			} else {
				luo_r_sec.show_name_type = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("PROPNO"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_property_no = new PBString("Y");
			} else {
				luo_r_sec.show_property_no = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("WORK"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_workflow = new PBString("Y");
			} else {
				luo_r_sec.show_workflow = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK5"), new PBString("ASUM"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_address_dets = new PBString("Y");
			} else {
				luo_r_sec.show_address_dets = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK6"), new PBString("NSUM"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_name_dets = new PBString("Y");
			} else {
				luo_r_sec.show_name_dets = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("HIST"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.history = new PBString("Y");
			} else {
				luo_r_sec.history = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("SGIS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_gis = new PBString("Y");
			} else {
				luo_r_sec.show_gis = new PBString("N");
			}
			// EDMS under WORK7 fills disable_edms_link. As with every flag, "Y" only records that
			// the check returned true.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("EDMS"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.disable_edms_link = new PBString("Y");
			} else {
				luo_r_sec.disable_edms_link = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("SETTING"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_settings = new PBString("Y");
			} else {
				luo_r_sec.show_settings = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK2"), new PBString("SCENTRE"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_centre = new PBString("Y");
			} else {
				luo_r_sec.show_centre = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("SHOW"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_how_received = new PBString("Y");
			} else {
				luo_r_sec.show_how_received = new PBString("N");
			}
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("SINPUT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.show_input_date = new PBString("Y");
			} else {
				luo_r_sec.show_input_date = new PBString("N");
			}
			// This is the only check under the ACTWORK module, with category GEN. It is the last
			// permission set before the message test below.
			rs_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ACTWORK"), new PBString("GEN"), new PBString("MSUBMIT"), sec_group);
			if (rs_able == new PBBoolean(true)) {
				luo_r_sec.allow_resubmit = new PBString("Y");
			} else {
				luo_r_sec.allow_resubmit = new PBString("N");
			}
			// The search looks at the login message from f_check_login, not at any result of the
			// select. PowerBuilder's Pos is case-sensitive and returns the 1-based start of the
			// first match, or 0 if there is none. For example, "database error" gives 1, while
			// "Login OK" gives 0.
			pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			// Only a message with no "database" text at all leads to the Stop call. A message
			// containing it at any position skips the call and leaves sqlca as it is.
			if (pos == new PBLong(0)) {
				// Called on the same sqlca the select used, and only after the select and every
				// permission check have run. Moving it earlier would put the Stop before the query
				// that still needs that transaction object.
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The same object is returned on both paths. On success it carries only the flags assigned
		// above; on failure it carries only the copied status and message.
		return luo_r_sec;
	}}
