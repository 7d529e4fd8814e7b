/*
 * Two web-service entry points that each check the caller's user id and password with
 * f_check_login first. When that check fails, they copy its status and message into the object
 * they return. ws_rpt_merit_view builds a report through c__nvo_merit_view.of_create_report.
 * ws_clone_request looks up the caller's responsible code, checks the target service, request and
 * function codes against sr_request_types and sr_request_fncts, then clones an existing request
 * through f_rs_clone_all and two follow-up calls. Both end by searching the final message for
 * "database" and calling PBSQL.Stop on the application's sqlca transaction when that text is
 * absent.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject {

	/// <summary>
	/// Returns either the report object from of_create_report or, when login fails, a fresh
	/// c__rpt_mview that carries only the login status and message; report_no is handed on as a
	/// string.
	/// </summary>
	[PBFunctionAttribute("ws_rpt_merit_view")]
	public virtual c__rpt_mview ws_rpt_merit_view(PBString user_id, PBString password, PBLong report_no, PBDate date_from, PBDate date_to)
	{
		PBLong ll_status = new PBLong();
		PBLong vsort = new PBLong();
		PBString vretmessage = new PBString();
		PBBoolean lb_validated = new PBBoolean();
		c__login_result rec_logres = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__rpt_mview ds_rpt_mview = (c__rpt_mview)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__rpt_mview));
		c__nvo_merit_view nvo_merit_view;
		rec_logres = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = rec_logres.validated;
		ll_status = rec_logres.ws_status;
		vretmessage = rec_logres.ws_message;
		// The double negation reduces to this: the failure branch runs exactly when validated is
		// false.
		bool bRtn0 = !(bool)(lb_validated == new PBBoolean(false));
		if (!bRtn0)
		{
			ds_rpt_mview.ws_message = vretmessage;
			ds_rpt_mview.ws_status = ll_status;
		}
		else
		{
			nvo_merit_view = (c__nvo_merit_view)this.CreateInstance(typeof(c__nvo_merit_view));
			ds_rpt_mview = PBSystemFunctions.PBClone(nvo_merit_view.of_create_report(PBSystemFunctions.String(report_no), date_from, date_to));
			// vretmessage still holds the login message here, because the report call does not
			// change it; Stop runs when Pos returns 0, meaning "database" does not occur in that
			// message.
			vsort = PBSystemFunctions.Pos(vretmessage, new PBString("database"));
			bRtn0 = !(bool)(vsort == new PBInt(0));
			if (!bRtn0)
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return ds_rpt_mview;
	}

	/// <summary>
	/// Returns rec_creation with request_id set on success, or with ws_status -1 and a message on a
	/// validation error, in which case request_id is left unset.
	/// </summary>
	[PBFunctionAttribute("ws_clone_request")]
	public virtual c__request_creation ws_clone_request(PBString user_id, PBString password, PBLong request_id, PBString new_service_code, PBString new_request_code, PBString new_function_code, PBString clone_request_ind, PBString request_details)
	{
		PBLong lreq_id = new PBLong();
		PBLong ll_status = new PBLong();
		PBLong vsort = new PBLong();
		PBString reqdet = new PBString();
		PBString OverrideAllow = new PBString();
		PBString reqFnc = new PBString();
		PBString rreqdetails = new PBString();
		PBString passed_reason_code = new PBString();
		PBString vretmessage = new PBString();
		PBBoolean lb_validated = new PBBoolean();
		PBBoolean lb_ISwap = new PBBoolean();
		PBBoolean lb_IRwhi = new PBBoolean();
		PBBoolean lberror = new PBBoolean(false);
		c__login_result rec_logres = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__request_creation rec_creation = (c__request_creation)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
		rec_logres = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = rec_logres.validated;
		ll_status = rec_logres.ws_status;
		vretmessage = rec_logres.ws_message;
		bool bRtn0 = !(bool)(lb_validated == new PBBoolean(false));
		if (!bRtn0)
		{
			rec_creation.ws_status = ll_status;
			rec_creation.ws_message = vretmessage;
			return rec_creation;
		}
		else
		{
			{
				IPBValue[] InOutArray0 = { passed_reason_code };
				// Looks up the caller's responsible code by matching user_id case-insensitively;
				// the result is passed to f_rs_clone_all as the reason code.
				DBStatement stmt0 = new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(PBSession.CurrentSession.rtthis, stmt0, new IPBValue[] {user_id}, InOutArray0, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				passed_reason_code = (PBString)InOutArray0[0];
			}
			bRtn0 = !(bool)(clone_request_ind == new PBString("C") | clone_request_ind == new PBString("O"));
			if (!bRtn0)
			{
				lb_ISwap = new PBBoolean(true);
			}
			else
			{
				lb_ISwap = new PBBoolean(false);
			}
			bRtn0 = !(bool)(clone_request_ind == new PBString("C") | clone_request_ind == new PBString("R") | clone_request_ind == new PBString("O") | clone_request_ind == new PBString("Q"));
			if (!bRtn0)
			{
				lb_IRwhi = new PBBoolean(true);
			}
			else
			{
				lb_IRwhi = new PBBoolean(false);
			}
			// The validation steps run in order and each later one is skipped once lberror is set,
			// so only the first failure's message is returned.
			bRtn0 = !(bool)(PBSystemFunctions.IsNull(new_service_code) | new_service_code == new PBString(""));
			if (!bRtn0)
			{
				ll_status = new PBInt(-1);
				vretmessage = new PBString("Error - Please select a Service");
				lberror = new PBBoolean(true);
			}
			bRtn0 = !(bool)(lberror == new PBBoolean(false));
			if (!bRtn0)
			{
				bRtn0 = !(bool)(PBSystemFunctions.IsNull(new_request_code) | new_request_code == new PBString(""));
				if (!bRtn0)
				{
					ll_status = new PBInt(-1);
					vretmessage = new PBString("Error - Please select a Request");
					lberror = new PBBoolean(true);
				}
			}
			{
				IPBValue[] InOutArray1 = { reqFnc, reqdet };
				// Runs even after a validation error; need_function says whether a function code
				// is required, and count_only is the request-level default for rreqdetails.
				DBStatement stmt1 = new DBStatement(new DBStatement(new string[] { "select need_function,count_only     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { new_service_code, new_request_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				PBSQL.Select(PBSession.CurrentSession.rtthis, stmt1, new IPBValue[] {new_service_code, new_request_code}, InOutArray1, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				reqFnc = (PBString)InOutArray1[0];
				reqdet = (PBString)InOutArray1[1];
			}
			bRtn0 = !(bool)(lberror == new PBBoolean(false));
			if (!bRtn0)
			{
				// An error here needs both an empty function code and need_function equal to "Y";
				// any other value lets an empty function code pass.
				bRtn0 = !(bool)(PBSystemFunctions.IsNull(new_function_code) | new_function_code == new PBString(""));
				if (!bRtn0)
				{
					bRtn0 = !(bool)(reqFnc == new PBString("Y"));
					if (!bRtn0)
					{
						ll_status = new PBInt(-1);
						vretmessage = new PBString("Error - Please select a function");
						lberror = new PBBoolean(true);
					}
				}
			}
			bRtn0 = !(bool)(lberror == new PBBoolean(false));
			if (!bRtn0)
			{
				OverrideAllow = new PBString("N");
				// The function-level lookup only happens when a function code was given; otherwise
				// OverrideAllow stays "N".
				bRtn0 = !(bool)!(PBSystemFunctions.IsNull(new_function_code) | new_function_code == new PBString(""));
				if (!bRtn0)
				{
					{
						IPBValue[] InOutArray2 = { OverrideAllow, rreqdetails };
						DBStatement stmt2 = new DBStatement(new DBStatement(new string[] { "select oride_ind,count_only     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { new_service_code, new_request_code, new_function_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
						PBSQL.Select(PBSession.CurrentSession.rtthis, stmt2, new IPBValue[] {new_service_code, new_request_code, new_function_code}, InOutArray2, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						OverrideAllow = (PBString)InOutArray2[0];
						rreqdetails = (PBString)InOutArray2[1];
					}
				}
				// When oride_ind is "N", or no function was given, the request type's count_only
				// replaces the function's. Example: indicator "R", no function code and a request
				// type count_only of "Y" give rreqdetails "Y", so the indicator becomes "C" below.
				bRtn0 = !(bool)(OverrideAllow == new PBString("N"));
				if (!bRtn0)
				{
					rreqdetails = reqdet;
				}
				bRtn0 = !(bool)(rreqdetails == new PBString("Y"));
				if (!bRtn0)
				{
					// With the count-only flag at "Y", indicator R is turned into C and Q into O
					// before cloning; C and O are left unchanged.
					bRtn0 = !(bool)(clone_request_ind == new PBString("R"));
					if (!bRtn0)
					{
						clone_request_ind = new PBString("C");
					}
					bRtn0 = !(bool)(clone_request_ind == new PBString("Q"));
					if (!bRtn0)
					{
						clone_request_ind = new PBString("O");
					}
				}
				// The new request id from the clone is used by the detail-text and cloned-details
				// steps, so these three calls must stay in this order.
				lreq_id = c__f_rs_clone_all.f_rs_clone_all(request_id, new_service_code, new_request_code, new_function_code, clone_request_ind, passed_reason_code);
				c__f_rs_set_detail_text.f_rs_set_detail_text(lreq_id, request_details);
				c__f_rs_set_new_cloned_details.f_rs_set_new_cloned_details(lreq_id);
				rec_creation.request_id = lreq_id;
			}
			// On success, ws_status and ws_message keep the values rec_creation was created with
			// and are not set from the login result.
			if ((bool)lberror)
			{
				rec_creation.ws_status = ll_status;
				rec_creation.ws_message = vretmessage;
			}
			// The message searched here is either the login message or the first validation error,
			// and Stop runs when it lacks "database".
			vsort = PBSystemFunctions.Pos(vretmessage, new PBString("database"));
			bRtn0 = !(bool)(vsort == new PBInt(0));
			if (!bRtn0)
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return rec_creation;
		}
	}
}
