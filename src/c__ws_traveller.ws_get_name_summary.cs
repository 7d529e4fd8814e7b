/*
 * Three web service functions check the caller's credentials with f_check_login and return a
 * result object built for the request. If the login fails, the login's status and message are
 * copied onto the result and no lookup is made. If it succeeds, a name summary, an address summary
 * or the customer notifications are fetched and copied onto the result. Afterwards, whenever the
 * login message does not contain "database", each function calls PBSQL.Stop on the application's
 * sqlca transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
[PBGroup("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Returns a name summary for name_id, with max_req passed through to the lookup. A failed
	/// login yields the login status and message. An unknown name yields status -1 and an error
	/// message. Otherwise the record's fields are copied across.
	/// </summary>
	[PBFunction("ws_get_name_summary", PBModifier.Public, PBFunctionType.WebServiceFunction)]
	public virtual c__name_summary ws_get_name_summary(PBString user_id, PBString password, PBLong name_id, PBLong max_req)
	{
		// Holds the login's ws_status code, not a yes or no flag; lb_validated carries the flag.
		PBLong ll_validated = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// The result is created before any checks, so every path returns a non-null object even
		// when nothing else is filled in.
		c__name_summary lo_name_summary = (c__name_summary)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_summary));
		c__st_rs_name_out lst_rs_name_out = (c__st_rs_name_out)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_name_out));
		c__login_result lst_login_return = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The login structure returned by f_check_login is cloned into lst_login_return, replacing
		// the instance created above.
		lst_login_return = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		lb_validated = lst_login_return.validated;
		ll_validated = lst_login_return.ws_status;
		ls_message = lst_login_return.ws_message;
		// On a rejected login the lookup and the PBSQL.Stop step in the else branch are both
		// skipped.
		if ((bool)(lb_validated == false))
		{
			lo_name_summary.ws_status = ll_validated;
			lo_name_summary.ws_message = ls_message;
		}
		else
		{
			// The lookup result is cloned over lst_rs_name_out, replacing the empty instance
			// created earlier.
			lst_rs_name_out = PBSystemFunctions.PBClone(c__f_rs_show_name_sum.f_rs_show_name_sum(name_id,max_req));
			// A returned name_id of 0 is the only signal used for a missing name; for example,
			// passing name_id 42 and getting back 0 gives ws_status -1.
			if ((bool)(lst_rs_name_out.name_id == 0))
			{
				lo_name_summary.ws_status = -1;
				lo_name_summary.ws_message = "Error - Name not found in Merit";
			}
			else
			{
				// Scalars are copied field by field, and some are renamed on the way: initial_txt
				// becomes initials, address_txt becomes address and company_txt becomes
				// company_name.
				lo_name_summary.name_id = (PBLong)lst_rs_name_out.name_id;
				lo_name_summary.name_txt = lst_rs_name_out.name_txt;
				lo_name_summary.initials = lst_rs_name_out.initial_txt;
				lo_name_summary.address = lst_rs_name_out.address_txt;
				lo_name_summary.address_id = (PBLong)lst_rs_name_out.address_id;
				lo_name_summary.email_addr = lst_rs_name_out.email_addr;
				lo_name_summary.company_name = lst_rs_name_out.company_txt;
				lo_name_summary.phone_no = lst_rs_name_out.phone_no;
				lo_name_summary.mobile_no = lst_rs_name_out.mobile_no;
				lo_name_summary.work_no = lst_rs_name_out.work_no;
				lo_name_summary.fax_no = lst_rs_name_out.fax_no;
				lo_name_summary.nar_id = (PBLong)lst_rs_name_out.nar_id;
				// The detail arrays are filled with AssignFrom, not reference assignment.
				lo_name_summary.request_dets.AssignFrom(lst_rs_name_out.request_dets);
				lo_name_summary.udf_dets.AssignFrom(lst_rs_name_out.udf_dets);
				lo_name_summary.notes_dets.AssignFrom(lst_rs_name_out.notes_dets);
				lo_name_summary.address_dets.AssignFrom(lst_rs_name_out.address_dets);
				lo_name_summary.surname = lst_rs_name_out.surname;
				lo_name_summary.given_name = lst_rs_name_out.given_name;
				lo_name_summary.pref_title = lst_rs_name_out.pref_title;
				lo_name_summary.notify_dets.AssignFrom(lst_rs_name_out.notify_dets);
				lo_name_summary.audit_dets.AssignFrom(lst_rs_name_out.audit_dets);
				lo_name_summary.audit_cnt = lst_rs_name_out.audit_cnt;
				lo_name_summary.cust_notify_cnt = lst_rs_name_out.cust_notify_cnt;
				lo_name_summary.request_cnt = lst_rs_name_out.request_cnt;
			}
			// ls_message still holds the login message here, not anything from the lookup. Pos
			// returns 0 when "database" does not occur in it.
			ll_pos = PBSystemFunctions.Pos(ls_message,"database");
			if ((bool)(ll_pos == 0))
			{
				// This runs only after a successful login whose message lacks "database", whether
				// or not the name was found.
				Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return lo_name_summary;
	}

	/// <summary>
	/// Returns the customer notifications for name_id after the same credential check, using the
	/// notes object to do the lookup.
	/// </summary>
	[PBFunction("ws_get_customer_notifications", PBModifier.Public, PBFunctionType.WebServiceFunction)]
	public virtual c__customer_notifications ws_get_customer_notifications(
		PBString user_id,
		PBString password,
		PBLong name_id)
	{
		PBLong ll_validated = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		c__customer_notifications lo_notify = (c__customer_notifications)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__customer_notifications));
		c__login_result lst_login_return = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Declared without an instance; it is created only when the login succeeds.
		c__nvo_notes lo_notes;
		c__notes_list lst_notes_list = (c__notes_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list));
		lst_login_return = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		lb_validated = lst_login_return.validated;
		ll_validated = lst_login_return.ws_status;
		ls_message = lst_login_return.ws_message;
		if ((bool)(lb_validated == false))
		{
			lo_notify.ws_status = ll_validated;
			lo_notify.ws_message = ls_message;
		}
		else
		{
			// This instance is created through this object's CreateInstance, unlike the locals
			// above, which use the session.
			lo_notes = (c__nvo_notes)this.CreateInstance(typeof(c__nvo_notes));
			lst_notes_list = PBSystemFunctions.PBClone(lo_notes.uo_get_customer_notifications(name_id));

			// On success only notify_dets is set; ws_status and ws_message keep whatever values
			// the new result object started with.
			lo_notify.notify_dets.AssignFrom(lst_notes_list.notes_dets);
		}
		// Unlike the other two functions, this check sits outside the else branch, so it also runs
		// after a failed login.
		ll_pos = PBSystemFunctions.Pos(ls_message,"database");
		if ((bool)(ll_pos == 0))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lo_notify;
	}

	/// <summary>
	/// Returns an address summary for address_id, with max_req passed to the lookup. The pattern
	/// matches ws_get_name_summary: login failure, not found (status -1) or a full copy.
	/// </summary>
	[PBFunction("ws_get_address_summary", PBModifier.Public, PBFunctionType.WebServiceFunction)]
	public virtual c__address_summary ws_get_address_summary(PBString user_id, PBString password, PBLong address_id, PBLong max_req)
	{
		PBLong ll_validated = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		c__address_summary lo_addr_summary = (c__address_summary)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_summary));
		c__st_rs_addr_out lst_rs_addr_out = (c__st_rs_addr_out)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_out));
		c__login_result lst_login_return = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		lst_login_return = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		lb_validated = lst_login_return.validated;
		ll_validated = lst_login_return.ws_status;
		ls_message = lst_login_return.ws_message;
		if ((bool)(lb_validated == false))
		{
			lo_addr_summary.ws_status = ll_validated;
			lo_addr_summary.ws_message = ls_message;
		}
		else
		{
			// The lookup result replaces the empty lst_rs_addr_out created earlier.
			lst_rs_addr_out = PBSystemFunctions.PBClone(c__f_rs_show_addr_sum.f_rs_show_addr_sum(address_id,max_req));
			// A returned address_id of 0 means the address was not found.
			if ((bool)(lst_rs_addr_out.address_id == 0))
			{
				lo_addr_summary.ws_status = -1;
				// This message keeps its trailing space, unlike the name-not-found message.
				lo_addr_summary.ws_message = (PBString)"Error - Address not found in Merit ";
			}
			else
			{
				lo_addr_summary.address_id = (PBLong)lst_rs_addr_out.address_id;
				lo_addr_summary.addr_line_1 = lst_rs_addr_out.addr_line_1;
				lo_addr_summary.addr_line_2 = lst_rs_addr_out.addr_line_2;
				lo_addr_summary.property_no = lst_rs_addr_out.property_no;
				lo_addr_summary.assessment_no = lst_rs_addr_out.assess_no;
				lo_addr_summary.municipality = lst_rs_addr_out.municip_txt;
				lo_addr_summary.confidential = lst_rs_addr_out.confide_ind;
				lo_addr_summary.area_group = lst_rs_addr_out.area_grp_txt;
				lo_addr_summary.road_type = lst_rs_addr_out.road_type_txt;
				lo_addr_summary.customer_name = lst_rs_addr_out.name_txt;
				lo_addr_summary.name_id = lst_rs_addr_out.name_id;
				lo_addr_summary.road_responsibility = lst_rs_addr_out.road_resp_txt;
				// Each request attribute comes from its own array in the lookup result and is
				// copied into a matching array on the summary.
				lo_addr_summary.request_ids.AssignFrom(lst_rs_addr_out.req_id);
				lo_addr_summary.req_completed.AssignFrom(lst_rs_addr_out.req_comp_ind);
				lo_addr_summary.req_recvd_date.AssignFrom(lst_rs_addr_out.req_recv_dt);
				lo_addr_summary.req_due_date.AssignFrom(lst_rs_addr_out.req_due_dt);
				lo_addr_summary.req_srf.AssignFrom(lst_rs_addr_out.req_srf_txt);
				lo_addr_summary.req_names.AssignFrom(lst_rs_addr_out.req_name_txt);
				lo_addr_summary.req_officer_name.AssignFrom(lst_rs_addr_out.req_offr_txt);
				lo_addr_summary.req_officer_code.AssignFrom(lst_rs_addr_out.req_offr_id);
				lo_addr_summary.req_intime.AssignFrom(lst_rs_addr_out.req_intime_txt);
				lo_addr_summary.req_addr_type.AssignFrom(lst_rs_addr_out.req_addr_type);
				lo_addr_summary.gis_x_coord = lst_rs_addr_out.gis_x_coord;
				lo_addr_summary.gis_y_coord = lst_rs_addr_out.gis_y_coord;
				lo_addr_summary.udf_dets.AssignFrom(lst_rs_addr_out.udf_dets);
				lo_addr_summary.udf_cnt = lst_rs_addr_out.udf_cnt;
				lo_addr_summary.notes_dets.AssignFrom(lst_rs_addr_out.note_dets);
				lo_addr_summary.notes_cnt = lst_rs_addr_out.notes_cnt;
				lo_addr_summary.name_dets.AssignFrom(lst_rs_addr_out.name_dets);
				lo_addr_summary.alias_dets.AssignFrom(lst_rs_addr_out.alias_dets);
				lo_addr_summary.notice_dets.AssignFrom(lst_rs_addr_out.notice_dets);
				// property_dets is cloned and assigned whole rather than filled with AssignFrom.
				lo_addr_summary.property_dets = PBSystemFunctions.PBClone(lst_rs_addr_out.property_dets);
				lo_addr_summary.audit_dets.AssignFrom(lst_rs_addr_out.audit_dets);
				lo_addr_summary.audit_cnt = lst_rs_addr_out.audit_cnt;
				lo_addr_summary.request_cnt = lst_rs_addr_out.request_cnt;
			}

			// As in the name summary, this check runs only on the successful-login path.
			ll_pos = PBSystemFunctions.Pos(ls_message,"database");
			if ((bool)(ll_pos == 0))
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The result is returned in every case, filled according to whichever branch ran.
		return lo_addr_summary;
	}
}
