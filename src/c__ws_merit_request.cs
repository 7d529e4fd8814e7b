/*
 * Returns the reassignment history of one request as a c__reassign_list, after checking the
 * caller's login and data-security group. The login result supplies the status and message, and on
 * success the data group. Only a valid login with access to the request reaches the
 * sr_new_reassign cursor. Its rows are copied into reassign_dets, and any message containing
 * "database" then calls Stop on the shared sqlca transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
	[PBFunctionAttribute("ws_get_request_reassigns", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__reassign_list ws_get_request_reassigns ( PBString user_id, PBString password, PBLong request_id )
	{
		// Kept apart from the parameter request_id, which supplies the cursor's WHERE value, so
		// fetched values never replace it.
		PBLong request_id_ = 0;
		PBLong action_id = 0;
		PBLong result = 0;
		PBLong count = 0;

		PBString reassign_type = "";
		PBString reassign_code = "";
		PBString change_officer = "";
		PBString old_responsible = "";
		PBString new_responsible = "";
		PBString reassign_comments = "";
		PBString active_ind = "";
		PBString ws_message = "";

		PBDateTime change_date = PBDateTime.DefaultValue;
		PBDateTime change_time = PBDateTime.DefaultValue;

		PBBoolean validated = false;
			
		c__login_result login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__reassign_list return_obj = (c__reassign_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__reassign_list));
		
		DBCursor	cr_reassigns;
		IPBValue[]	fetched;
		
		login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login.validated;
		result = login.ws_status;
		ws_message = login.ws_message;
		
		// On a failed login the login's status and message are passed through, the database is not
		// touched, and the "database" check below is skipped.
		if (validated == false)
		{
			return_obj.ws_status = result;
			return_obj.ws_message = ws_message;
		}
		else
		{
			// Access is decided from the request id and the data group returned by the login
			// check; a false result sets status -1 instead of reading rows.
			if (c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, login.data_group) == true)
			{
				// The request_id value is bound between the two SQL fragments, and rows come
				// newest first by date, then by time.
				cr_reassigns = new DBCursor("__DBVARPrefix_c1", new string [] {"   SELECT request_id,action_id,change_date,change_time,change_officer,reassign_type,reassign_code,   old_responsible,new_responsible,reassign_comments,active_ind    FROM sr_new_reassign    WHERE request_id = ", "    ORDER BY change_date DESC,change_time DESC "}, new IPBValue [] {request_id},  c__traveller.GetCurrentApplication().sqlca);
				if (cr_reassigns == null)
				{
					cr_reassigns = new DBCursor("__DBVARPrefix_c1", new string [] {"   SELECT request_id,action_id,change_date,change_time,change_officer,reassign_type,reassign_code,   old_responsible,new_responsible,reassign_comments,active_ind    FROM sr_new_reassign    WHERE request_id = ", "    ORDER BY change_date DESC,change_time DESC "}, new IPBValue [] {request_id},  c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, cr_reassigns);
				count = 0;
				// The loop fetches first and repeats only while SQLCode is 0, so any nonzero code
				// ends it. With no matching rows, count stays 0 and reassign_dets and request_id
				// keep their initial values.
				do
				{
					// The eleven slots and the type list passed to Fetch must match the SELECT
					// column order.
					fetched = new IPBValue [] {request_id_, action_id, change_date, change_time, change_officer, reassign_type, reassign_code, old_responsible, new_responsible, reassign_comments, active_ind};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cr_reassigns, new DBStatement(new DBOutputVarInfo [] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType []{PBDataType.Long,PBDataType.Long,PBDataType.DateTime,PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, fetched);
					request_id_ = (PBLong)fetched[0];
					action_id = (PBLong)fetched[1];
					change_date = (PBDateTime)fetched[2];
					change_time = (PBDateTime)fetched[3];
					change_officer = (PBString)fetched[4];
					reassign_type = (PBString)fetched[5];
					reassign_code = (PBString)fetched[6];
					old_responsible = (PBString)fetched[7];
					new_responsible = (PBString)fetched[8];
					reassign_comments = (PBString)fetched[9];
					active_ind = (PBString)fetched[10];
					// On the final, failing fetch the locals are still read back from fetched, but
					// nothing is copied to the result.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						// count is the 1-based target index, and each Extend call with the same
						// count addresses the same element. For example, three rows fill elements
						// 1 to 3, with element 1 the newest.
						count += 1;
						return_obj.request_id = request_id_;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].action_id = action_id;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].change_date = change_date;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].change_time = change_time;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].change_date = change_date;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].change_officer = change_officer;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].reassign_type = reassign_type;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].reassign_code = reassign_code;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].old_responsible = old_responsible;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].new_responsible = new_responsible;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].comments = reassign_comments;
						return_obj.reassign_dets[return_obj.reassign_dets.Extend((int)count)].active_ind = active_ind;
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
				PBSQL.Close(PBSession.CurrentSession.rtthis, cr_reassigns);
			}
			else
			{
				ws_message = "Inadequate Data Security to view request.";
				return_obj.ws_status = -1;
				return_obj.ws_message = ws_message;
			}
			
			// Pos returns 0 when "database" does not appear. Here ws_message holds either the
			// login's message or the access-denied text.
			result = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if (result != 0)
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			}				
		}
		// ws_status is set only on a failed login or denied access; after a successful read it
		// keeps the value it had when the object was created.
		return return_obj;
	}
}
