/*
 * Changes a portal password after checking the current credentials again. The login outcome picks
 * the path: a failed login copies its status and message into the returned result. An officer's
 * row in pb_user is matched by user_id, and a customer's row in sr_portal_user is matched by the
 * portal id that the login returns. Each update runs on the application's shared transaction with
 * AutoCommit off, then is committed when SQLCode is 0 or rolled back with the error text put into
 * the result.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__ws_portal : PBNonVisualObject
	{
		/// <summary>
		/// A new c__ws_result is returned. If the update succeeds, new_password is null or empty,
		/// or the user type is neither OFFICER nor CUSTOMER, this method sets none of its fields.
		/// </summary>
		[PBFunctionAttribute("ws_update_password",PBModifier.Public,PBFunctionType.Function)]
		public virtual c__ws_result ws_update_password(PBString user_id,PBString password,PBString new_password)
		{
PBLong ll_status = PBLong.DefaultValue;
PBLong ll_pos = PBLong.DefaultValue;
PBString ls_message = PBString.DefaultValue;
PBString ls_user_type = PBString.DefaultValue;
PBString ls_portal_id = PBString.DefaultValue;
PBString ls_error = PBString.DefaultValue;
PBBoolean lb_validated = PBBoolean.DefaultValue;

c__portal_login lu_login = (c__portal_login) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));

c__ws_result result = (c__ws_result) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

// Use your login u_portal_login account. 
lu_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
lb_validated = lu_login.s_validated;
ll_status = lu_login.ws_status;
ls_message = lu_login.ws_message;
ls_user_type = lu_login.s_user_type;
ls_portal_id = lu_login.s_portal_id;

if ((bool)(lb_validated == false))
// First result is fail, unsuccessful login.
{
	result.ws_message = ls_message;
	result.ws_status = ll_status;
}

else
{
	// With AutoCommit off, the update stays pending until the explicit Commit or Rollback that
	// follows it.
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		

		// Find password and then update password
		if ((bool)(ls_user_type == "OFFICER"))
		{
			// Login is an officer, update pb_user
			if (!((bool)PBSystemFunctions.IsNull( new_password )||(bool)(new_password == "")))
			{

				PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update pb_user " +
				   "   set password = ", 
				   "    where login_id = ", " "}, new IPBValue[]{new_password,user_id}), new IPBValue[]{new_password,user_id}, c__traveller.GetCurrentApplication().sqlca);
				
				// Any nonzero SQLCode counts as failure and triggers the rollback.
				if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
				{
					// Error performing update
					ls_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					result.ws_status = -1;
					result.ws_message = "Error updating password. SQL Error: " + ls_error;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					// Success performing update
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			
		}
		else if ((bool)(ls_user_type == "CUSTOMER"))
		{
			// Login is a Portal User, update sr_portal_user
			if (!((bool)PBSystemFunctions.IsNull( new_password )||(bool)(new_password == "")))
			{
	
				// Customers are matched by the portal id from the login, not by the user_id passed
				// in.
				PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_portal_user " +
				   "   set password = ", 
				   "    where portal_id = ", " "}, new IPBValue[]{new_password,ls_portal_id}), new IPBValue[]{new_password,ls_portal_id}, c__traveller.GetCurrentApplication().sqlca);
				
				if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
				{
					// Error performing update
					ls_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					result.ws_status = -1;
					result.ws_message = "Error updating password. SQL Error: " + ls_error;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					// Success performing update
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			
		}
		


}



// A quick trick to reset the application, so next time PB doesn't use the DB cache
ll_pos = PBSystemFunctions.Pos( ls_message, "database" )
;
// Pos returns 0 when the login message does not contain "database", so Stop runs only in that
// case. The check never looks at the update's own error text.
if ((bool)(ll_pos == (PBLong)0))
{
	PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}

return result;
		}
	}
