/*
 * Two web-service methods on a PowerBuilder non-visual object. Each first checks the caller's user
 * id and password through f_check_login, then works against the application's sqlca transaction.
 * ws_get_audit_count adds a count of sr_event_det rows for an id and one-letter type to a count of
 * pb_audit rows for the same id, after mapping the type to an entity name.
 * ws_get_request_description returns a request's description Base64-encoded, or an "Error - "
 * message when login fails. Both call PBSQL.Stop on sqlca when the login message contains
 * "database".
 */
using System;
using PBRoot=Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("ws_merit_request", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{

	#region 'C' Code

	/// <summary>
	/// Returns the event count plus the audit count. When login fails, it skips both queries and
	/// returns pbl_tot at its default value.
	/// </summary>
	public virtual Sybase.PowerBuilder.PBLong ws_get_audit_count(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong a_id, Sybase.PowerBuilder.PBString a_type)
	{
		Sybase.PowerBuilder.PBLong pbc_tot = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pbl_event_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pbl_audit_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pbl_tot = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pbl_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString pbstr_req_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pbstr_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pbstr_entity = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean pbb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__audit_list lds_temp = (c__audit_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__audit_list));
		c__login_result mlr_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		// The login result is cloned, so the fields read below come from this copy rather than
		// from the object f_check_login returned.
		mlr_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		pbb_validated = mlr_result.validated;
		
		pbc_tot = mlr_result.ws_status;
		
		// The numeric id is converted to text because the pb_audit query compares record_key
		// against this string, while the event query binds a_id directly.
		pbstr_req_id = Sybase.PowerBuilder.PBSystemFunctions.String(a_id);
		pbstr_result = mlr_result.ws_message;
		if ((pbb_validated == false))
		{
			lds_temp.ws_status = pbc_tot;
			lds_temp.ws_message = pbstr_result;
		}
		else
		{
			// Maps "A" to "ACTION", "R" to "REQUEST" and "N" to "Name". Any other type leaves
			// pbstr_entity at its default value, and the audit query still runs with it.
			if ((a_type == "A"))
			{
				pbstr_entity = "ACTION";
			}
			else
			{
				if ((a_type == "R"))
				{
					pbstr_entity = "REQUEST";
				}
				else
				{
					if ((a_type == "N"))
					{
						pbstr_entity = "Name";
					}
				}
			}
			
			// For type "N" the event query is skipped and pbl_event_cnt keeps its default, so the
			// total comes from pb_audit alone. For example, type "A" with 3 event rows and 2 audit
			// rows returns 5.
			if (((a_type != "N")))
			{
				Sybase.PowerBuilder.IPBValue[] temp2 = new Sybase.PowerBuilder.IPBValue[1] {pbl_event_cnt};
				Sybase.PowerBuilder.IPBValue[] temp1 = new Sybase.PowerBuilder.IPBValue[2] {a_id, a_type};
				
				System.IntPtr event_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				// The SQL text fragments alternate with the bound values: a_id follows the first
				// fragment and a_type follows the second.
				Sybase.PowerBuilder.DB.DBStatement event_stmt = new Sybase.PowerBuilder.DB.DBStatement(new string[3] {"select count (*)    from sr_event_det    where key_id = ", " and key_class = ", " "}, new Sybase.PowerBuilder.IPBValue[2] {a_id, a_type});
				Sybase.PowerBuilder.DB.DBStatement event_select = new Sybase.PowerBuilder.DB.DBStatement(event_stmt, new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
				// temp1 holds the input values and temp2 receives the single Long result. The
				// value is read back from temp2[0] rather than from pbl_event_cnt.
				Sybase.PowerBuilder.DB.PBSQL.Select(event_rtthis, event_select, temp1, temp2, new Sybase.PowerBuilder.PBDataType[1] {Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				
				pbl_event_cnt = ((Sybase.PowerBuilder.PBLong)temp2[0]);
			}
			
			Sybase.PowerBuilder.IPBValue[] temp4 = new Sybase.PowerBuilder.IPBValue[1] {pbl_audit_cnt};
			Sybase.PowerBuilder.IPBValue[] temp3 = new Sybase.PowerBuilder.IPBValue[2] {pbstr_req_id, pbstr_entity};
			
			System.IntPtr audit_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			Sybase.PowerBuilder.DB.DBStatement audit_stmt = new Sybase.PowerBuilder.DB.DBStatement(new string[3] {"select count (*)    from pb_audit    where record_key = ", " and upper (entity)= ", " "}, new Sybase.PowerBuilder.IPBValue[2] {pbstr_req_id, pbstr_entity});
			Sybase.PowerBuilder.DB.DBStatement audit_select = new Sybase.PowerBuilder.DB.DBStatement(audit_stmt, new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
			// Same pattern as the event query: temp3 supplies the record key and entity, and temp4
			// receives the count.
			Sybase.PowerBuilder.DB.PBSQL.Select(audit_rtthis, audit_select, temp3, temp4, new Sybase.PowerBuilder.PBDataType[1] {Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			
			pbl_audit_cnt = ((Sybase.PowerBuilder.PBLong)temp4[0]);
			
			pbl_tot = pbl_event_cnt + pbl_audit_cnt;
			
			// Pos returns 0 when "database" does not occur in the login message. In this method
			// the check runs only on the validated branch.
			pbl_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(pbstr_result, "database");
			if (pbl_pos != (Sybase.PowerBuilder.PBInt)0)
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return pbl_tot;
	}

	/// <summary>
	/// Returns "Error - " followed by the login message when login fails. Otherwise it returns the
	/// Base64 form of the request's description.
	/// </summary>
	public virtual Sybase.PowerBuilder.PBString ws_get_request_description(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id)
	{
		Sybase.PowerBuilder.PBLong pbl_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pbl_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString pbstr_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pbstr_description = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pbstr_msg = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean pbb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__login_result mlr_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		mlr_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		pbb_validated = mlr_result.validated;
		
		pbl_status = mlr_result.ws_status;
		
		pbstr_msg = mlr_result.ws_message;
		if ((pbb_validated == false))
		{
			pbstr_result = "Error - " + pbstr_msg;
		}
		else
		{
			pbstr_description = c__f_get_req_description.f_get_req_description(request_id);
			// A null or empty description skips encoding and leaves pbstr_result at its default
			// value.
			if (((Sybase.PowerBuilder.PBBoolean)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pbstr_description) | pbstr_description == "")))
			{
				pbstr_result = c__f_encode_base64_string.f_encode_base64_string(pbstr_description);
			}
		}
		// Unlike ws_get_audit_count, this check runs whether or not the login was validated.
		pbl_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(pbstr_msg, "database");
		if (pbl_pos != (Sybase.PowerBuilder.PBInt)0)
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return pbstr_result;
	}

	#endregion

}
