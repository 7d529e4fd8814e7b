/*
 * Three web-service entry points that first validate the caller's user id and password through
 * f_check_login and only do their work when the result is validated. ws_change_password updates
 * the user's row in pb_user under a manually committed transaction, then looks up the user's
 * responsible code and writes an audit entry. ws_get_version and ws_set_version read or write the
 * web client's major, minor and build numbers in the "Application" section of an ini store, and
 * report them alongside a fixed service version. All database work goes through the application's
 * shared sqlca transaction object, which each method may disconnect with Stop before returning.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__ws_merit_admin : PBNonVisualObject
{

/// <summary>
/// Returns "Success", "Failed - " plus a reason, or the login message unchanged when the
/// credentials are not validated.
/// </summary>
[PBFunctionAttribute("ws_change_password", PBModifier.None, PBFunctionType.Function)]
public virtual PBString ws_change_password (PBString user_id, PBString password, PBString new_password)
{
	PBLong li_count=PBLong.DefaultValue, li_pos=PBLong.DefaultValue;
	PBString ls_return_value=PBString.DefaultValue, ls_message=PBString.DefaultValue, ls_sqlerrtext=PBString.DefaultValue, ls_responsible_code=PBString.DefaultValue;
	PBBoolean lb_val=PBBoolean.DefaultValue;
	PBDateTime ldt_date_now=PBDateTime.DefaultValue;
	c__login_result lstr_login_result=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((typeof(c__login_result)));
	
	// Only the validated flag and the message are used from the login result; the message is also
	// checked again at the end.
	lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	lb_val = lstr_login_result.validated;
	ls_message = lstr_login_result.ws_message;
	if( (bool)(lb_val == (PBBoolean)false) )
	{
		ls_return_value = ls_message;
	}
	else
	{
		// Combines today's date with the current time into one timestamp, which is stored as
		// date_last_changed.
		ldt_date_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		IPBValue[] refArray_3_all = { li_count };
		// Counts pb_user rows for this login id, with user_id bound as a host variable, and reads
		// the count into li_count through the one-element ref array.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count (*)    from pb_user    where login_id = ", 
				" "}, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, refArray_3_all, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		li_count = (PBLong)(refArray_3_all[0]);
		// Only a count above one is rejected, so a count of zero or one goes on to the update.
		if( (bool)(li_count > (PBLong)1) )
		{
			ls_return_value = new PBString("Failed - more than one user for this login id");
		}
		else
		{
			// With AutoCommit off, the update stays pending until the Commit or Rollback below
			// ends it.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean)(false);
			PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"update pb_user    set password = ", 
					",date_last_changed = ", 
					"    where login_id = ", 
					" "}, new IPBValue[] { new_password, ldt_date_now, user_id }), new IPBValue[] {
					new_password, 
					ldt_date_now, 
					user_id}, c__traveller.GetCurrentApplication().sqlca);
			// SQLCode 0 means the update ran without error, so it is committed before the audit
			// lookup.
			if( (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0) )
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				ls_return_value = new PBString("Success");
				IPBValue[] lv_into = { ls_responsible_code };
				// Compares both sides in upper case, so a user_id that differs from the stored one
				// only in letter case still matches.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", 
					")"}, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, lv_into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_responsible_code = (PBString)(lv_into[0]);
				// Records a password modification ("M") under the OFFICER category; user_id is
				// passed by reference.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref  user_id, new PBString("OFFICER"), new PBString("OFFICER OPTIONS"), new PBString("PASSWORD"), new PBString("M"), ls_responsible_code, new PBString(""), new PBString(""));
			}
			else
			{
				// The error text is read first because the Rollback is itself a SQL statement and
				// sets sqlca's status again.
				ls_sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				ls_return_value = new PBString("Failed - ") + ls_sqlerrtext;
			}
		}
	}
	// Pos returns 0 when "database" is absent; for example, a message of "Login OK" gives 0, so
	// sqlca is stopped. This check runs on both the failed-login and validated paths.
	li_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
	if( (bool)(li_pos == (PBLong)0) )
	{
		PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	return ls_return_value;
}



/// <summary>
/// Reports the service and web-client versions for a validated caller; otherwise it returns only
/// the login status and message.
/// </summary>
[PBFunctionAttribute("ws_get_version", PBModifier.None, PBFunctionType.Function)]
public virtual c__version_details ws_get_version (PBString user_id, PBString password)
{
	PBLong li_major=PBLong.DefaultValue, li_pos=PBLong.DefaultValue;
	PBString ls_message=PBString.DefaultValue, ls_value=PBString.DefaultValue;
	PBBoolean lb_val=PBBoolean.DefaultValue;
	c__version_details lstr_version=(c__version_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((typeof(c__version_details)));
	c__login_result lstr_login_result=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((typeof(c__login_result)));
	
	lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	lb_val = lstr_login_result.validated;
	li_major = lstr_login_result.ws_status;
	ls_message = lstr_login_result.ws_message;
	// On a failed login, only ws_status and ws_message are filled, and every version field keeps
	// its default.
	if( (bool)(lb_val == (PBBoolean)false) )
	{
		lstr_version.ws_status = li_major;
		lstr_version.ws_message = ls_message;
	}
	else
	{
		// The service's own version is fixed at 1.0.1 and is not read from the ini store.
		lstr_version.ws_maj_version = (PBLong)1;
		lstr_version.ws_min_version = (PBLong)0;
		lstr_version.ws_bld_version = (PBLong)1;
		// Each missing key falls back to its default string, so an absent WebClientMajorVersion
		// yields "1", which Long converts to 1.
		ls_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("WebClientMajorVersion"), new PBString("1"));
		lstr_version.client_maj_version = PBSystemFunctions.Long((PBAny)(ls_value));
		ls_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("WebClientMinorVersion"), new PBString("0"));
		lstr_version.client_min_version = PBSystemFunctions.Long((PBAny)(ls_value));
		ls_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("WebClientBuildVersion"), new PBString("0"));
		lstr_version.client_bld_version = PBSystemFunctions.Long((PBAny)(ls_value));
		// Unlike ws_change_password, this disconnect check happens only on the validated path.
		li_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		if( (bool)(li_pos == (PBLong)0) )
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
	}
	return lstr_version;
}



/// <summary>
/// Stores new web-client version numbers for a validated caller and returns them together with the
/// fixed service version.
/// </summary>
[PBFunctionAttribute("ws_set_version", PBModifier.None, PBFunctionType.Function)]
public virtual c__version_details ws_set_version (PBString user_id, PBString password, PBLong major_version, PBLong minor_version, PBLong build_version)
{
	PBLong li_major=PBLong.DefaultValue, li_pos=PBLong.DefaultValue;
	PBString ls_message=PBString.DefaultValue;
	PBBoolean lb_val=PBBoolean.DefaultValue;
	c__version_details lstr_version=(c__version_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((typeof(c__version_details)));
	c__login_result lstr_login_result=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((typeof(c__login_result)));
	
	lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	lb_val = lstr_login_result.validated;
	li_major = lstr_login_result.ws_status;
	ls_message = lstr_login_result.ws_message;
	if( (bool)(lb_val == (PBBoolean)false) )
	{
		lstr_version.ws_status = li_major;
		lstr_version.ws_message = ls_message;
	}
	else
	{
		lstr_version.ws_maj_version = (PBLong)1;
		lstr_version.ws_min_version = (PBLong)0;
		lstr_version.ws_bld_version = (PBLong)1;
		// Each number is written as a string and then echoed into the result from the argument
		// itself, so the result is not read back from the ini store.
		c__f_rs_set_ini_value.f_rs_set_ini_value(new PBString("Application"), new PBString("WebClientMajorVersion"), PBSystemFunctions.String((PBAny)(major_version)));
		lstr_version.client_maj_version = major_version;
		c__f_rs_set_ini_value.f_rs_set_ini_value(new PBString("Application"), new PBString("WebClientMinorVersion"), PBSystemFunctions.String((PBAny)(minor_version)));
		lstr_version.client_min_version = minor_version;
		c__f_rs_set_ini_value.f_rs_set_ini_value(new PBString("Application"), new PBString("WebClientBuildVersion"), PBSystemFunctions.String((PBAny)(build_version)));
		lstr_version.client_bld_version = build_version;
		// The disconnect rule matches ws_get_version: sqlca is stopped only after a validated
		// login whose message lacks "database".
		li_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		if( (bool)(li_pos == (PBLong)0) )
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
	}
	return lstr_version;
}
}
