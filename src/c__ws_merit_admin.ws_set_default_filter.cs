/*
 * Exposes three public web-service calls that each check the caller's user id and password with
 * f_check_login before touching the database. On a failed check, the login status code and message
 * are copied into the returned result and no SQL runs. On success, each call runs its queries on
 * the application's sqlca transaction object, which all three share. ws_set_default_filter writes
 * one row and commits or rolls back. The two list calls read every row of a lookup table through a
 * cursor into a growing array. Afterwards sqlca is disconnected unless the login message contains
 * "database".
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
/// <summary>
/// Checks that filter_no names an existing filter of the requested kind, then stores it as the
/// user's initial filter for the matching window type. The result's status is 0 on success and -1
/// on any rejection or update failure.
/// </summary>
[ PBFunctionAttribute("ws_set_default_filter", PBModifier.Public, PBFunctionType.Function)]
public virtual c__ws_result ws_set_default_filter(PBString user_id, PBString password, PBString filter_type, PBLong filter_no)
{
	PBLong ll_status_code=new PBLong();
	PBLong ll_ret=new PBLong();
	PBString ls_found_filter_no=new PBString();
	PBString lc_filter_type=new PBString();
	PBString ls_filter_no=new PBString();
	PBString ls_status_message=new PBString();
	PBBoolean lb_validated=new PBBoolean();
	PBBoolean lb_found=new PBBoolean();
	c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

	// The login result is cloned before its fields are read, so the validated flag, status and
	// message below come from this copy.
	lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));

lb_validated=lstr_login_result.validated;
ll_status_code=lstr_login_result.ws_status;
ls_status_message=lstr_login_result.ws_message;

	// A failed login returns the login's own status and message unchanged, and no query is run.
	if(lb_validated==new PBBoolean(false))
	{
		lstr_result.ws_status=ll_status_code;
		lstr_result.ws_message=ls_status_message;
	}
	else
	{
		// A null filter_type becomes an empty string so that Upper has a value to work on. The
		// empty string then matches neither "A" nor "C".
		if(PBSystemFunctions.IsNull(filter_type)==new PBBoolean(true))
		{
			filter_type=new PBString("");
		}

		// Matching ignores case, so "a" and "A" both choose the action branch.
		lc_filter_type=PBSystemFunctions.Upper(filter_type);

		if(lc_filter_type==new PBString("A"))
		{
			ls_filter_no=new PBString("A");

					DBStatement __DBVARSTMT_c1__;
			// The two SQL fragments are joined around the bound filter_no value. The query matches
			// only a row whose filter_type is 'ACTION'.
			__DBVARSTMT_c1__=new DBStatement(new string[] { "select filter_no     from sr_filters    where filter_no = ",
								" and filter_type = 'ACTION' "},new IPBValue[] { filter_no});
					__DBVARSTMT_c1__=new DBStatement(__DBVARSTMT_c1__,new DBOutputVarInfo[] { new DBOutputVarInfo(false)});
					IPBValue[] __DBVARVALUES_c1__=new IPBValue[] { ls_found_filter_no};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,__DBVARSTMT_c1__,new IPBValue[] { filter_no},__DBVARVALUES_c1__,new PBDataType[] { PBDataType.String},		c__traveller.GetCurrentApplication().sqlca);
					ls_found_filter_no=(PBString)__DBVARVALUES_c1__[0];
			// SQLCode 0 means a matching row was fetched. Any other code, such as no row or an
			// error, counts as not found.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0))
			{
				lb_found=new PBBoolean(true);
			}
			else
			{
				lb_found=new PBBoolean(false);
			}
		}
		else
		{
			// Lookup for 'COMPLAINT' filters, with window type "C". It mirrors the "A" branch.
			// lb_found is assigned only in these two branches.
			if(lc_filter_type==new PBString("C"))
			{
				ls_filter_no=new PBString("C");

					DBStatement __DBVARSTMT_c1__;
			__DBVARSTMT_c1__=new DBStatement(new string[] { "select filter_no     from sr_filters    where filter_no = ",
								" and filter_type = 'COMPLAINT' "},new IPBValue[] { filter_no});
					__DBVARSTMT_c1__=new DBStatement(__DBVARSTMT_c1__,new DBOutputVarInfo[] { new DBOutputVarInfo(false)});
					IPBValue[] __DBVARVALUES_c1__=new IPBValue[] { ls_found_filter_no};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,__DBVARSTMT_c1__,new IPBValue[] { filter_no},__DBVARVALUES_c1__,new PBDataType[] { PBDataType.String},		c__traveller.GetCurrentApplication().sqlca);
					ls_found_filter_no=(PBString)__DBVARVALUES_c1__[0];
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0))
				{
					lb_found=new PBBoolean(true);
				}
				else
				{
					lb_found=new PBBoolean(false);
				}
			}
		}

		// Returns at once, before the update, when the lookup found no matching filter.
		if(lb_found==new PBBoolean(false))
		{
			lstr_result.ws_status=new PBInt(-1);
			lstr_result.ws_message=new PBString("Invalid filter_no value,filter doesnt exist filter not changed!");
			return lstr_result;
		}

		if(ls_filter_no!=new PBString("A")&ls_filter_no!=new PBString("C"))
		{
			lstr_result.ws_status=new PBInt(-1);
			lstr_result.ws_message=new PBString("Invalid filter_type setting, filter not changed!");
			return lstr_result;
		}


					DBStatement __DBVARSTMT_c2__;
			// The fragments interleave with filter_no, user_id and ls_filter_no in that order. The
			// "A" or "C" code chosen above selects which window_type row of sr_user_display is
			// changed.
			__DBVARSTMT_c2__=new DBStatement(new string[] { "update sr_user_display set init_filter_no = ","    where user_id = ",
								" and window_type = ",
								" "},new IPBValue[] { filter_no,user_id,ls_filter_no});
					PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,__DBVARSTMT_c2__,new IPBValue[] { filter_no,user_id,ls_filter_no},		c__traveller.GetCurrentApplication().sqlca);
		// On SQLCode 0 the update is committed and the result reports status 0 with an empty
		// message.
		if(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0))
		{
			lstr_result.ws_status=new PBInt(0);
			lstr_result.ws_message=new PBString("");
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			lstr_result.ws_status=new PBInt(-1);
			// The database error text is appended to the message, and the transaction is rolled
			// back so the failed update leaves nothing pending.
			lstr_result.ws_message=new PBString("Update failed, SQL Error: ")+c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
	}

	// Pos returns 0 when "database" does not occur in the login message. In that case sqlca is
	// disconnected with Stop. For example, an empty login message gives 0 and leads to Stop.
	ll_ret=PBSystemFunctions.Pos(ls_status_message,new PBString("database"));
	if(ll_ret==new PBInt(0))
	{
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
	}

	return lstr_result;			

}
/// <summary>
/// Returns all rows of sr_language, ordered by language_name, as request-type code and name pairs.
/// If the login fails, it returns only the login status and message.
/// </summary>
[ PBFunctionAttribute("ws_get_req_types", PBModifier.Public, PBFunctionType.Function)]
public virtual c__req_type_list ws_get_req_types(PBString user_id, PBString password)
{
	PBLong ll_status_code=new PBLong();
	PBLong ll_rows=new PBLong();
	PBLong ll_ret=new PBLong();
	PBString lc_req_type_code=new PBString();
	PBString lc_req_type_name=new PBString();
	PBString ls_status_message=new PBString();
	PBBoolean lb_validated=new PBBoolean();
	c__req_type_list lstr_result = (c__req_type_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__req_type_list));
	c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	DBCursor c1=null;

	// As in the other calls, the login check must pass before the cursor is opened.
	lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));

lb_validated=lstr_login_result.validated;
ll_status_code=lstr_login_result.ws_status;
ls_status_message=lstr_login_result.ws_message;
	if(lb_validated==new PBBoolean(false))
	{
		lstr_result.ws_status=ll_status_code;
		lstr_result.ws_message=ls_status_message;
	}
	else
	{
		if(c1==null)
		{
			// c1 is always null at this point, so a new cursor is built on the shared sqlca on
			// every call.
			c1=new DBCursor("__DBVARPrefix_c1",new string[] { 
						"select language_code,language_name from sr_language order by language_name "
						},null,c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c1);

		// Each pass fetches the next row. SQLCode 0 appends it, and any other code, either end of
		// data or an error, ends the loop. The last fetch adds nothing.
		do
		{
					DBStatement __DBVARSTMT_c1__;
			__DBVARSTMT_c1__=new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next);
					IPBValue[] __DBVARVALUES_c1__=new IPBValue[] { lc_req_type_code,lc_req_type_name};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c1,__DBVARSTMT_c1__,new PBDataType[] { PBDataType.String,PBDataType.String},__DBVARVALUES_c1__);
					lc_req_type_code=(PBString)__DBVARVALUES_c1__[0];
					lc_req_type_name=(PBString)__DBVARVALUES_c1__[1];
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0))
			{
				// ll_rows counts appended rows from 1, and Extend grows the array to that index.
				// With three rows, entries 1, 2 and 3 are filled, each in two assignments to the
				// same index.
				ll_rows=ll_rows+new PBInt(1);
				((c__req_type_details)lstr_result.req_type_dets[lstr_result.req_type_dets.Extend((int)ll_rows)]).req_type_code=lc_req_type_code;
				((c__req_type_details)lstr_result.req_type_dets[lstr_result.req_type_dets.Extend((int)ll_rows)]).req_type_name=lc_req_type_name;
			}

		}while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode!=new PBInt(0)));

		// The cursor is closed only after the loop has finished on a non-zero SQLCode.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c1);

	}

	ll_ret=PBSystemFunctions.Pos(ls_status_message,new PBString("database"));
	if(ll_ret==new PBInt(0))
	{
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
	}

	return lstr_result;			

}
/// <summary>
/// Returns every sr_window_type row as window type and description pairs, read through a cursor in
/// the same way as ws_get_req_types.
/// </summary>
[ PBFunctionAttribute("ws_get_window_types", PBModifier.Public, PBFunctionType.Function)]
public virtual c__window_types_list ws_get_window_types(PBString user_id, PBString password)
{
	PBLong ll_status_code=new PBLong();
	PBLong ll_rows=new PBLong();
	PBLong ll_ret=new PBLong();
	PBString lc_window_type=new PBString();
	PBString lc_description=new PBString();
	PBString ls_status_message=new PBString();
	PBBoolean lb_validated=new PBBoolean();
	c__window_types_list lstr_result = (c__window_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__window_types_list));
	c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	DBCursor c1=null;

	lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));

lb_validated=lstr_login_result.validated;
ll_status_code=lstr_login_result.ws_status;
ls_status_message=lstr_login_result.ws_message;
	if(lb_validated==new PBBoolean(false))
	{
		lstr_result.ws_status=ll_status_code;
		lstr_result.ws_message=ls_status_message;
	}
	else
	{
		if(c1==null)
		{
			// No ORDER BY is given, so the rows come back in whatever order the database returns
			// them.
			c1=new DBCursor("__DBVARPrefix_c1",new string[] { 
						"select window_type,description from sr_window_type "
						},null,c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c1);

		do
		{
					DBStatement __DBVARSTMT_c1__;
			__DBVARSTMT_c1__=new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next);
					IPBValue[] __DBVARVALUES_c1__=new IPBValue[] { lc_window_type,lc_description};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c1,__DBVARSTMT_c1__,new PBDataType[] { PBDataType.String,PBDataType.String},__DBVARVALUES_c1__);
					lc_window_type=(PBString)__DBVARVALUES_c1__[0];
					lc_description=(PBString)__DBVARVALUES_c1__[1];
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0))
			{
				ll_rows=ll_rows+new PBInt(1);
				((c__window_types_details)lstr_result.window_types_dets[lstr_result.window_types_dets.Extend((int)ll_rows)]).window_type=lc_window_type;
				((c__window_types_details)lstr_result.window_types_dets[lstr_result.window_types_dets.Extend((int)ll_rows)]).description=lc_description;
			}

		}while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode!=new PBInt(0)));

		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c1);

		// Unlike the other two calls, this disconnect check sits inside the validated branch. A
		// failed login therefore skips it here.
		ll_ret=PBSystemFunctions.Pos(ls_status_message,new PBString("database"));
		if(ll_ret==new PBInt(0))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}

	}
	return lstr_result;			

}
}
