/*
 * Builds the set of Y/N permission flags returned to a web-service caller for one user and role.
 * The user_id and password are first checked by f_check_login. If that check fails, only the login
 * status and message are copied onto the returned c__traveller_security. If it passes, an
 * effective role is settled: the passed role is kept when f_chk_officer_role accepts it and it is
 * non-empty, otherwise the user's security_group is read from sr_responsible. Each flag is then
 * set from its own f_rs_chk_if_able call, and the application's sqlca goes to PBSQL.Stop unless
 * the login message mentions "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// Both paths return the same freshly created c__traveller_security. After a failed login, only
	/// ws_status and ws_message are written and no flag is touched. After a successful login, those
	/// two fields are not written by this method and the flags are filled instead. A caller
	/// therefore has to know which case it is reading.
	/// </summary>
	[PBFunction("ws_get_role_security_v5", PBModifier.None, PBFunctionType.Function)]
	public virtual c__traveller_security ws_get_role_security_v5(PBString user_id, PBString password, PBString role)
	{
		// Holds the status code reported by the login check. It is copied onto the result only
		// when validation fails.
		PBLong l__ws_status=PBLong.DefaultValue;
		// Receives the position of "database" within the login message. It is read only by the
		// final check that decides whether PBSQL.Stop runs.
		PBLong l__pos=PBLong.DefaultValue;
		// The login message is used twice: it is copied onto the result on failure, and it is
		// searched for "database" on success.
		PBString l__ws_message=PBString.DefaultValue;
		// A copy of the effective role, taken after any replacement from sr_responsible. Every
		// permission check below is passed this value, not the role parameter.
		PBString l__s_role=PBString.DefaultValue;
		PBBoolean l_b__validated=PBBoolean.DefaultValue;
		// Reused for the return value of each f_rs_chk_if_able call. Each block reads it
		// immediately after its own call, so no value carries over from one block to the next.
		PBBoolean l_b__ret=PBBoolean.DefaultValue;
		// Left unassigned here. The array is created inside the argument list of the SELECT call
		// and receives that query's single output column.
		IPBValue[] ipbParams;
		c__login_result l_o__login=(c__login_result)(PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result)));
        // The one result object for the whole method. Every branch writes into it, and it is the
        // value returned at the end.
        c__traveller_security l_o__sec = (c__traveller_security)(PBSession.GetCurrentSession().CreateInstance(typeof(c__traveller_security)));
		
		// The raw user_id and password go straight to f_check_login. The cloned result replaces
		// the instance created above, and the three fields read next come from that result.
		l_o__login=PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		// The validated flag, status and message are copied into locals before branching so that
		// both branches, and the final "database" check, read the same values.
		l_b__validated = l_o__login.validated;
		l__ws_status = l_o__login.ws_status;
		l__ws_message = l_o__login.ws_message;
		// The failure branch is taken only when validated compares equal to false. Any other
		// outcome goes on to role resolution and the permission checks.
		if (l_b__validated==new PBBoolean(false))
		{
		// Only the .Value contents are assigned into the result's existing fields. Every
		// permission flag is left as the new c__traveller_security instance had it.
		l_o__sec.ws_status.Value = l__ws_status.Value;
		l_o__sec.ws_message.Value = l__ws_message.Value;
		}
		else
		{
		// The caller's role is checked against the user through f_chk_officer_role. Example: user
		// "abc" with role "MGR". If the check returns false, role is blanked and the lookup below
		// replaces it. If the check returns true, "MGR" is kept and used for every check.
		if (c__f_chk_officer_role.f_chk_officer_role(user_id, role)==new PBBoolean(false))
		{
		// Blanking the role, rather than returning early, makes the empty-role test on the next
		// condition fire, so a rejected role is always swapped for the stored security_group.
		role = new PBString("");
		}
		// == binds tighter than |, so this reads IsNull(role) | (role == ""). The
		// non-short-circuit | evaluates both sides. A null role or an empty one, whether it was
		// passed in or blanked above, leads to the database lookup.
		if (PBSystemFunctions.IsNull(role) | role==new PBString(""))
		{
		// Reads security_group for the user from sr_responsible through the application's sqlca.
		// Both sides are wrapped in upper, so "ABC" and "abc" match the same row. user_id is bound
		// as an input value rather than spliced into the SQL text, and the one String output lands
		// in ipbParams.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select security_group     from sr_responsible    where upper (user_id)= upper (", ")"}
		, new IPBValue[]{user_id})
		, new DBOutputVarInfo[]{new DBOutputVarInfo(false)}
		), new IPBValue[]{user_id}, ipbParams = new IPBValue[]{role}
		, new PBDataType[]{PBDataType.String}
		, c__traveller.GetCurrentApplication().sqlca);
		// The selected security_group is copied back from the output array into role. From here
		// on, that value is what l__s_role picks up.
		role=(PBString)ipbParams[0];
		}
		// The effective role is fixed here. Changing role after this line would have no effect on
		// the flags.
		l__s_role = role;
		// Each f_rs_chk_if_able call takes three code strings plus the role, and this first one
		// feeds allow_action. Every flag below follows the same pattern: "Y" only when the call
		// returns true, "N" when it returns false.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("ACT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.allow_action.Value = "N";
		}
		else
		{
		l_o__sec.allow_action.Value = "Y";
		}
		// Same first two codes as the previous check, but with "REQ" as the third, so
		// allow_request can differ from allow_action for the same role.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("REQ"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.allow_request.Value = "N";
		}
		else
		{
		l_o__sec.allow_request.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("SEARCH"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.allow_search.Value = "N";
		}
		else
		{
		l_o__sec.allow_search.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("CPWD"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.allow_cpwd.Value = "N";
		}
		else
		{
		l_o__sec.allow_cpwd.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW"), new PBString("SETTINGS"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.allow_settings.Value = "N";
		}
		else
		{
		l_o__sec.allow_settings.Value = "Y";
		}
		// The codes switch to "ALLOW1" here. The show_* flags in this run come from the same
		// "TRAVELLER" first code, only under a different second code.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW1"), new PBString("FIELD"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_field_task.Value = "N";
		}
		else
		{
		l_o__sec.show_field_task.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW1"), new PBString("RPTLIST"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_report_list.Value = "N";
		}
		else
		{
		l_o__sec.show_report_list.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW1"), new PBString("DASH"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_dash_board.Value = "N";
		}
		else
		{
		l_o__sec.show_dash_board.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW1"), new PBString("VIDEOS"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_videos.Value = "N";
		}
		else
		{
		l_o__sec.show_videos.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW1"), new PBString("BOOKING"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_bookings.Value = "N";
		}
		else
		{
		l_o__sec.show_bookings.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("ALLOW1"), new PBString("SITESET"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_site_settings.Value = "N";
		}
		else
		{
		l_o__sec.show_site_settings.Value = "Y";
		}
		// show_messages is the one flag read under "CORRESPOND". The same call with the same
		// arguments is repeated near the end of the method, and that later assignment is what the
		// caller receives, so both places must change together.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("CORRESPOND"), new PBString("MESSAGE"), new PBString("ALLOW"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_messages.Value = "N";
		}
		else
		{
		l_o__sec.show_messages.Value = "Y";
		}
		// "VIEW" checks with "ACT" and "REQ" reuse third codes already used under "ALLOW". The
		// pair of the second and third code, not the third alone, selects the permission.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("ACT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_action.Value = "N";
		}
		else
		{
		l_o__sec.view_action.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("REQ"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_request.Value = "N";
		}
		else
		{
		l_o__sec.view_request.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("NAME"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_name.Value = "N";
		}
		else
		{
		l_o__sec.view_name.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("ADDR"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_address.Value = "N";
		}
		else
		{
		l_o__sec.view_address.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("PROP"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_property.Value = "N";
		}
		else
		{
		l_o__sec.view_property.Value = "Y";
		}
		// The second code is "MAINT", while the first two fields filled under it are named
		// view_attachment and view_comment. The field name does not follow the code group, so the
		// mapping must be read from the call.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("ATT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_attachment.Value = "N";
		}
		else
		{
		l_o__sec.view_attachment.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("COMM"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_comment.Value = "N";
		}
		else
		{
		l_o__sec.view_comment.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("NREQ"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_new_request.Value = "N";
		}
		else
		{
		l_o__sec.maint_new_request.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("CACT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_comp_action.Value = "N";
		}
		else
		{
		l_o__sec.maint_comp_action.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("NACT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_new_action.Value = "N";
		}
		else
		{
		l_o__sec.maint_new_action.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("RACT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_reassign_action.Value = "N";
		}
		else
		{
		l_o__sec.maint_reassign_action.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("UDF"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_udf.Value = "N";
		}
		else
		{
		l_o__sec.maint_udf.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("PRIORITY"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_priority.Value = "N";
		}
		else
		{
		l_o__sec.maint_priority.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_exclude.Value = "N";
		}
		else
		{
		l_o__sec.maint_exclude.Value = "Y";
		}
		// Checks under "MAINT2" begin here. One more "MAINT2" check, "REQACT", appears after the
		// "MAINT3" run. Since each block is independent, the order of blocks does not change any
		// flag.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("DESC"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_desc.Value = "N";
		}
		else
		{
		l_o__sec.maint_desc.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("RECAT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_recat.Value = "N";
		}
		else
		{
		l_o__sec.maint_recat.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("REQOPEN"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_req_reopen.Value = "N";
		}
		else
		{
		l_o__sec.maint_req_reopen.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("REQDEL"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_req_del.Value = "N";
		}
		else
		{
		l_o__sec.maint_req_del.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("ACTOPEN"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_act_reopen.Value = "N";
		}
		else
		{
		l_o__sec.maint_act_reopen.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("ACTDEL"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_act_del.Value = "N";
		}
		else
		{
		l_o__sec.maint_act_del.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("NMATCH"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_name_match.Value = "N";
		}
		else
		{
		l_o__sec.maint_name_match.Value = "Y";
		}
		// view_audit sits in the "MAINT3" group next to maint_attachment and delete_comment. Its
		// value comes only from this call.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("AUDIT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_audit.Value = "N";
		}
		else
		{
		l_o__sec.view_audit.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("MATT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_attachment.Value = "N";
		}
		else
		{
		l_o__sec.maint_attachment.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("MCOMM"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.maint_comment.Value = "N";
		}
		else
		{
		l_o__sec.maint_comment.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("DATT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.delete_attachment.Value = "N";
		}
		else
		{
		l_o__sec.delete_attachment.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("DCOMM"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.delete_comment.Value = "N";
		}
		else
		{
		l_o__sec.delete_comment.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("MUDF"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.mod_udf.Value = "N";
		}
		else
		{
		l_o__sec.mod_udf.Value = "Y";
		}
		// show_reference_no comes from "TRAVELLER"/"MAINT3"/"REFNO". It is a separate field from
		// show_ref_no, which is filled much later from "WORKBENCH"/"WORK6"/"REFNO".
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("REFNO"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_reference_no.Value = "N";
		}
		else
		{
		l_o__sec.show_reference_no.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT2"), new PBString("REQACT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_request_show_actions.Value = "N";
		}
		else
		{
		l_o__sec.view_request_show_actions.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("NOTIFICATION"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_notifications.Value = "N";
		}
		else
		{
		l_o__sec.view_notifications.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("DOCUMENTS"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.view_documents.Value = "N";
		}
		else
		{
		l_o__sec.view_documents.Value = "Y";
		}
		// hide_customer_details is set to "Y" when the CUSTDETS check returns true. As with every
		// flag here, "Y" records that the check passed, whatever the field name suggests.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("CUSTDETS"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.hide_customer_details.Value = "N";
		}
		else
		{
		l_o__sec.hide_customer_details.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("PREFCENTRE"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.my_pref_centre.Value = "N";
		}
		else
		{
		l_o__sec.my_pref_centre.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("PREFHOW"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.my_pref_how_received.Value = "N";
		}
		else
		{
		l_o__sec.my_pref_how_received.Value = "Y";
		}
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("PREFAVAIL"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.my_pref_availability.Value = "N";
		}
		else
		{
		l_o__sec.my_pref_availability.Value = "Y";
		}
		// show_count_only is driven by "MAINT4"/"SHOWCOUNT". The similar count_only field below
		// uses "WORKBENCH"/"WORK1"/"COUNT" and is set independently.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("SHOWCOUNT"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_count_only.Value = "N";
		}
		else
		{
		l_o__sec.show_count_only.Value = "Y";
		}
		// show_request_type and the later show_req_type are separate fields fed by different code
		// triples.
		l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("SHOWREQTYPE"), l__s_role);
		if (!(l_b__ret==new PBBoolean(true)))
		{
		l_o__sec.show_request_type.Value = "N";
		}
		else
		{
		l_o__sec.show_request_type.Value = "Y";
		}
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT4"), new PBString("VIEWOFFDETS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.view_officer_details.Value = "N";
        }
        else
        {
            l_o__sec.view_officer_details.Value = "Y";
        }
        // The "MAINT5" checks cover the add, modify and suspend flags. Each still reads the same
        // l__s_role.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ADDATTACH"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.add_attach.Value = "N";
        }
        else
        {
            l_o__sec.add_attach.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ADDCOMMENT"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.add_comment.Value = "N";
        }
        else
        {
            l_o__sec.add_comment.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ADDNOTIFY"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.add_notification.Value = "N";
        }
        else
        {
            l_o__sec.add_notification.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("MODNAME"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.modify_name.Value = "N";
        }
        else
        {
            l_o__sec.modify_name.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT5"), new PBString("ACTSUSPEND"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.suspend_activate.Value = "N";
        }
        else
        {
            l_o__sec.suspend_activate.Value = "Y";
        }
        // The first "WORKBENCH" check fills launch_prop_sys. Further "WORKBENCH" checks appear
        // later, mixed across WORK1 to WORK7 rather than grouped by second code.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("LINKED"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.launch_prop_sys.Value = "N";
        }
        else
        {
            l_o__sec.launch_prop_sys.Value = "Y";
        }
        // request_link is the only flag read under "REQDET"/"LINK".
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("REQDET"), new PBString("LINK"), new PBString("ADD"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.request_link.Value = "N";
        }
        else
        {
            l_o__sec.request_link.Value = "Y";
        }
        // A run of "OLOOK"/"MTAB" checks begins here. Each fills one outlook_* field from a
        // different third code.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("VIEW"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_merit_tab.Value = "N";
        }
        else
        {
            l_o__sec.outlook_merit_tab.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("HOME"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_home.Value = "N";
        }
        else
        {
            l_o__sec.outlook_home.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("NREQ"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_new_request.Value = "N";
        }
        else
        {
            l_o__sec.outlook_new_request.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("REF"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_refresh.Value = "N";
        }
        else
        {
            l_o__sec.outlook_refresh.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("RPTS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_reports.Value = "N";
        }
        else
        {
            l_o__sec.outlook_reports.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("CTASK"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_current_tasks.Value = "N";
        }
        else
        {
            l_o__sec.outlook_current_tasks.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("CREQS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_current_requests.Value = "N";
        }
        else
        {
            l_o__sec.outlook_current_requests.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("WDONE"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_workdone_today.Value = "N";
        }
        else
        {
            l_o__sec.outlook_workdone_today.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("MTAB"), new PBString("SRCH"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_search.Value = "N";
        }
        else
        {
            l_o__sec.outlook_search.Value = "Y";
        }
        // The "OLOOK" checks move to the "OTHER2" second code for the search, polling, email and
        // calendar flags.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("BSRCH"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_basic_search.Value = "N";
        }
        else
        {
            l_o__sec.outlook_basic_search.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("ASRCH"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_advanced_search.Value = "N";
        }
        else
        {
            l_o__sec.outlook_advanced_search.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("APOLL"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_auto_poll.Value = "N";
        }
        else
        {
            l_o__sec.outlook_auto_poll.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("RECV"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_emails_received.Value = "N";
        }
        else
        {
            l_o__sec.outlook_emails_received.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("SENT"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_emails_sent.Value = "N";
        }
        else
        {
            l_o__sec.outlook_emails_sent.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("CAL"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_calendar.Value = "N";
        }
        else
        {
            l_o__sec.outlook_calendar.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("OLOOK"), new PBString("OTHER2"), new PBString("CMAP"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.outlook_calendar_map.Value = "N";
        }
        else
        {
            l_o__sec.outlook_calendar_map.Value = "Y";
        }
        // create_request comes from "WORKBENCH"/"WORK1"/"ICON". Its value depends on that code
        // triple alone.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("ICON"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.create_request.Value = "N";
        }
        else
        {
            l_o__sec.create_request.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK2"), new PBString("AFAC"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.add_facility.Value = "N";
        }
        else
        {
            l_o__sec.add_facility.Value = "Y";
        }
        // count_only and count_more are set from different second codes (WORK1 and WORK7), so a
        // role can have either one without the other.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("COUNT"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.count_only.Value = "N";
        }
        else
        {
            l_o__sec.count_only.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("COUNTMORE"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.count_more.Value = "N";
        }
        else
        {
            l_o__sec.count_more.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK6"), new PBString("LINK"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.link_names.Value = "N";
        }
        else
        {
            l_o__sec.link_names.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("STATS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.other_stats.Value = "N";
        }
        else
        {
            l_o__sec.other_stats.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("PRIORITY"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.priority.Value = "N";
        }
        else
        {
            l_o__sec.priority.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("PROVIDER"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.provider.Value = "N";
        }
        else
        {
            l_o__sec.provider.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK2"), new PBString("QUICK"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.quick_request.Value = "N";
        }
        else
        {
            l_o__sec.quick_request.Value = "Y";
        }
        // show_ref_no is filled here from "WORKBENCH"/"WORK6"/"REFNO". This is separate from
        // show_reference_no set under "MAINT3".
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK6"), new PBString("REFNO"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_ref_no.Value = "N";
        }
        else
        {
            l_o__sec.show_ref_no.Value = "Y";
        }
        // show_req_type uses "WORKBENCH"/"WORK3"/"REQTYPE" and is distinct from show_request_type
        // set earlier.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("REQTYPE"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_req_type.Value = "N";
        }
        else
        {
            l_o__sec.show_req_type.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK1"), new PBString("SAVE"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.save_more.Value = "N";
        }
        else
        {
            l_o__sec.save_more.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK5"), new PBString("JAWS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.use_jaws.Value = "N";
        }
        else
        {
            l_o__sec.use_jaws.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("NATY"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_name_type.Value = "N";
        }
        else
        {
            l_o__sec.show_name_type.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("PROPNO"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_property_no.Value = "N";
        }
        else
        {
            l_o__sec.show_property_no.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("WORK"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_workflow.Value = "N";
        }
        else
        {
            l_o__sec.show_workflow.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK5"), new PBString("ASUM"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_address_dets.Value = "N";
        }
        else
        {
            l_o__sec.show_address_dets.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK6"), new PBString("NSUM"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_name_dets.Value = "N";
        }
        else
        {
            l_o__sec.show_name_dets.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("HIST"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.history.Value = "N";
        }
        else
        {
            l_o__sec.history.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("SGIS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_gis.Value = "N";
        }
        else
        {
            l_o__sec.show_gis.Value = "Y";
        }
        // disable_edms_link becomes "Y" when the "EDMS" check passes. As with
        // hide_customer_details, the stored letter is the check result, not an inverted value.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("EDMS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.disable_edms_link.Value = "N";
        }
        else
        {
            l_o__sec.disable_edms_link.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("SETTING"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_settings.Value = "N";
        }
        else
        {
            l_o__sec.show_settings.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK2"), new PBString("SCENTRE"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_centre.Value = "N";
        }
        else
        {
            l_o__sec.show_centre.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("SHOW"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_how_received.Value = "N";
        }
        else
        {
            l_o__sec.show_how_received.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK3"), new PBString("SINPUT"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_input_date.Value = "N";
        }
        else
        {
            l_o__sec.show_input_date.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK7"), new PBString("SKNOW"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_knowledge.Value = "N";
        }
        else
        {
            l_o__sec.show_knowledge.Value = "Y";
        }
        // allow_resubmit is the only flag read under "ACTWORK".
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ACTWORK"), new PBString("GEN"), new PBString("MSUBMIT"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.allow_resubmit.Value = "N";
        }
        else
        {
            l_o__sec.allow_resubmit.Value = "Y";
        }
        // show_business uses the "MAINT6" second code, which appears nowhere else in this method.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT6"), new PBString("SBUSINESS"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_business.Value = "N";
        }
        else
        {
            l_o__sec.show_business.Value = "Y";
        }
        // allow_allocation is the only flag read under "ACTGEN"/"WEB".
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ACTGEN"), new PBString("WEB"), new PBString("ALLOCINTRY"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.allow_allocation.Value = "N";
        }
        else
        {
            l_o__sec.allow_allocation.Value = "Y";
        }
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("WORKBENCH"), new PBString("WORK4"), new PBString("ADESC"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_addr_desc.Value = "N";
        }
        else
        {
            l_o__sec.show_addr_desc.Value = "Y";
        }
        // This repeats the "CORRESPOND"/"MESSAGE"/"ALLOW" check and overwrites show_messages. With
        // the same role, this value replaces the one set earlier and is the one returned.
        l_b__ret = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("CORRESPOND"), new PBString("MESSAGE"), new PBString("ALLOW"), l__s_role);
        if (!(l_b__ret == new PBBoolean(true)))
        {
            l_o__sec.show_messages.Value = "N";
        }
        else
        {
            l_o__sec.show_messages.Value = "Y";
        }
		// Pos returns 0 when the substring is absent and is case-sensitive, so "Database" would
		// not count as a match. Example: for the message "login ok", the result is 0 and the next
		// branch runs. If "database" starts at character 5, the result is 5 and the branch is
		// skipped.
		l__pos=PBSystemFunctions.Pos(l__ws_message, new PBString("database"));
		if (l__pos==new PBInt(0))
		{
		// PBSQL.Stop runs on the application's sqlca only on the successful-login path, and only
		// when the message lacks "database". A failed login returns without reaching this call.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		}
		// The same object is returned after either branch. On failure it carries only the status
		// and message; on success it carries the flags from the checks above.
		return l_o__sec;
	}

}
