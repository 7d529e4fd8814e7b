/*
 * Three web-service methods that each first check the caller's credentials with f_check_login and,
 * when that check fails, return its status and message without touching the database. Past that
 * gate, one method sets the caller's active flag in pb_user, one reads the 'QUICK' rows of
 * sr_closure_codes into a list, and one stores a theme code in sr_user_options. Both update paths
 * commit only when sqlca.SQLCode is 0. After committing, they look up the user's responsible code
 * in sr_responsible and hand old and new values to f_rs_write_audit_entry. All three use the
 * application's shared sqlca transaction and end by searching the login message for "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject
{		
	/// <summary>
	/// Writes pb_user.active_flag for the row whose login_id matches user_id ignoring case, so the
	/// account changed is the one that just logged in. The returned result gets a status and
	/// message only on the failed-login path; otherwise it goes back as created.
	/// </summary>
	[PBFunction("ws_set_officer_status", PBModifier.Public, PBFunctionType.Other)]
	public virtual c__ws_result ws_set_officer_status(PBString user_id, PBString password, PBString active_flag)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong lpos = PBLong.DefaultValue;
		PBString is_active = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_resp = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		c__login_result ds_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result ws_result_instance = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		ds_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id, password));
		validated = ds_login_result.validated;
		ws_status = ds_login_result.ws_status;
		ls_message = ds_login_result.ws_message;
		// On a failed login, the login check's status and message are copied into the result and
		// returned before any SQL runs.
		if(new PBBoolean(false).Equals( validated)) {
			ws_result_instance.ws_status = ws_status;
			ws_result_instance.ws_message = ls_message;
			return ws_result_instance;
		}				

		is_active = active_flag;
		// A null or empty flag becomes "Y". Any other value is used exactly as given, with no case
		// change: "n" stays "n" and is written as such.
		if(PBSystemFunctions.IsNull( active_flag) || new PBString("").Equals( active_flag)) {
			is_active = new PBString("Y");
		}

		/*SELECT	pb_user.active_flag 
		INTO		:ls_status  
		FROM		pb_user
		WHERE 	upper(login_id) = upper( :user_id );*/
		
		DBStatement statement0	= new DBStatement(new string[] { "select active_flag     from pb_user    where upper (login_id)= upper (", ")" }, new IPBValue[] { user_id});

		// One output descriptor for the single selected column; str_0 pairs it with the statement
		// text, whose two fragments surround the bound user_id.
		DBOutputVarInfo[] variable0 = new DBOutputVarInfo[1];
		variable0[0] = new DBOutputVarInfo(false);
		DBStatement str_0	= new DBStatement(statement0,variable0);
		
		IPBValue[] variable1 = new IPBValue[] { user_id};
		
		IPBValue[] variable2 = new IPBValue[1];
		variable2[0] = ls_status;
		PBDataType[] typeVariable0 = new PBDataType[1];
		typeVariable0[0] = PBDataType.String;
		// user_id fills the placeholder, and the fetched active_flag is written into variable2[0],
		// which the next line copies into ls_status as the old value used in the comparison and
		// the audit.
		PBSQL.Select(PBSession.CurrentSession.rtthis,str_0,variable1,variable2,typeVariable0, c__traveller.GetCurrentApplication().sqlca);
		ls_status = (PBString)variable2[0];
		// The update runs only when the stored flag differs from is_active, the given flag ("Y"
		// when active_flag is null or empty), and writes is_active.
		if(!ls_status.Equals( is_active)) {
			// The three fragments interleave with is_active and user_id, in that order, to form
			// the update; the parameter array on the next line must keep the same order.
			DBStatement str_1	= new DBStatement(new string[] { "update pb_user    set active_flag = ", "    where upper (login_id)= upper (", ")" }, new IPBValue[] { is_active, user_id});
			
			PBSQL.Update(PBSession.CurrentSession.rtthis,str_1,new IPBValue[] { is_active, user_id}, c__traveller.GetCurrentApplication().sqlca);
			// Only a zero SQLCode counts as success; any other code goes to the rollback branch
			// and skips the audit.
			if(new PBLong(0).Equals( c__traveller.GetCurrentApplication().sqlca.SQLCode)) {
				// The commit comes before the responsible-code lookup and audit call, so the flag
				// change is already committed when those steps run.
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				/*SELECT responsible_code 
				 INTO		:ls_resp  
				  FROM	sr_responsible
				 WHERE upper(user_id) = upper( :user_id );*/
				
				DBStatement statement2	= new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id});
				
				DBOutputVarInfo[] variable5 = new DBOutputVarInfo[1];
				variable5[0] = new DBOutputVarInfo(false);
				DBStatement str_2	= new DBStatement(statement2,variable5);
				
				IPBValue[] variable6 = new IPBValue[] { user_id};
				
				IPBValue[] variable7 = new IPBValue[1];
				variable7[0] = ls_resp;
				PBDataType[] typeVariable1 = new PBDataType[1];
				typeVariable1[0] = PBDataType.String;
				PBSQL.Select(PBSession.CurrentSession.rtthis,str_2,variable6,variable7,typeVariable1, c__traveller.GetCurrentApplication().sqlca);
				ls_resp = (PBString)variable7[0];

				// Audit arguments in order: user_id (by reference), "OFFICER", "AVAILABILITY",
				// "STATUS_IND", the literal "M", the responsible code, the old flag and the new
				// flag. For example, an old "Y" set to "N" passes ls_status "Y" and is_active "N".
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, 
					new PBString("OFFICER"),
					new PBString("AVAILABILITY"),
					new PBString("STATUS_IND"),
					new PBString("M"),
					ls_resp,
					ls_status,
					is_active);
			}
			else {
				// The update is undone and no audit entry is written.
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Pos returns the 1-based position of "database" in the login message, or 0 if it is
		// absent. The search is case-sensitive, so "Database" gives 0 and Stop is not called on
		// sqlca.
		lpos = PBSystemFunctions.Pos( ls_message, new PBString("database"));
		if(!new PBLong(0).Equals( lpos)) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
			
		return ws_result_instance;
	}

	/// <summary>
	/// Rows come back ordered by order_no and are appended one entry per successful fetch, so the
	/// list follows the table order.
	/// </summary>
	[PBFunction("ws_get_quick_request_list", PBModifier.Public, PBFunctionType.Other)]
	public virtual c__closure_codes_list ws_get_quick_request_list(PBString user_id, PBString password)
	{

/*
 Object Type  		: Web Service
 Application  		: Merit
 Function Name  	: ws_get_quick_request_list
	Parameters	: 	string: user_id - webuser username (login_id)
					string: password - webuser password
 Returns:		closure_codes_list type containing a list of service
					requests with the 'QUICK' system type
					and login result details - status and 
					error messages if failure
*/

PBLong ws_status=PBLong.DefaultValue;
PBString ls_service=PBString.DefaultValue;
PBString ls_request=PBString.DefaultValue;
PBString ls_function=PBString.DefaultValue;
PBString ls_message=PBString.DefaultValue;
PBString ls_description=PBString.DefaultValue;
PBLong order_no=PBLong.DefaultValue;
PBLong closure_cnt=PBLong.DefaultValue;
PBLong lpos=PBLong.DefaultValue;
PBBoolean validated=PBBoolean.DefaultValue;
c__closure_codes_list lstr_quick_code_list = (c__closure_codes_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__closure_codes_list));
c__login_result ds_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
DBCursor c1=null;
ds_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id, password));
validated = ds_login_result.validated;
ws_status = ds_login_result.ws_status;
ls_message = ds_login_result.ws_message;
if(new PBBoolean(false).Equals( validated)) {
lstr_quick_code_list.ws_status = ws_status;
lstr_quick_code_list.ws_message = ls_message;
return lstr_quick_code_list;
}
// The cursor takes no parameters and selects five columns from the rows whose upper-cased
// system_type is 'QUICK'.
c1=new DBCursor("__DBVARPrefix_c1",new string[] { "select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where upper (system_type)= 'QUICK' order by order_no " }, null,c__traveller.GetCurrentApplication().sqlca);
if(c1 == null)     c1=new DBCursor("__DBVARPrefix_c1",new string[] { "select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where upper (system_type)= 'QUICK' order by order_no " }, null,c__traveller.GetCurrentApplication().sqlca);
PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
// The loop fetches before it tests. A fetch with SQLCode 0 adds a row, and the first nonzero code
// ends the loop. For example, with three matching rows closure_cnt reaches 3 and the fourth fetch
// stops the loop.
do {
// The targets, and the type list in the Fetch call, must stay in the select's column order: Long
// for order_no, then four strings.
IPBValue[] variable0 = new IPBValue[5];
variable0[0] = order_no;
variable0[1] = ls_description;
variable0[2] = ls_service;
variable0[3] = ls_request;
variable0[4] = ls_function;
PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, variable0);
order_no = (PBLong)variable0[0];
ls_description = (PBString)variable0[1];
ls_service = (PBString)variable0[2];
ls_request = (PBString)variable0[3];
ls_function = (PBString)variable0[4];
if(new PBLong(0).Equals( c__traveller.GetCurrentApplication().sqlca.SQLCode)) {
// closure_cnt rises once per row, and the five assignments that follow all pass that same count to
// Extend, so they fill one entry per row.
closure_cnt = closure_cnt + 1;
((c__closure_codes_details)lstr_quick_code_list.closure_code_dets[lstr_quick_code_list.closure_code_dets.Extend((int)closure_cnt)]).order_no = order_no;
((c__closure_codes_details)lstr_quick_code_list.closure_code_dets[lstr_quick_code_list.closure_code_dets.Extend((int)closure_cnt)]).quick_description = ls_description;
((c__closure_codes_details)lstr_quick_code_list.closure_code_dets[lstr_quick_code_list.closure_code_dets.Extend((int)closure_cnt)]).service_code = ls_service;
((c__closure_codes_details)lstr_quick_code_list.closure_code_dets[lstr_quick_code_list.closure_code_dets.Extend((int)closure_cnt)]).request_code = ls_request;
((c__closure_codes_details)lstr_quick_code_list.closure_code_dets[lstr_quick_code_list.closure_code_dets.Extend((int)closure_cnt)]).function_code = ls_function;
}
}while(new PBLong(0).Equals( c__traveller.GetCurrentApplication().sqlca.SQLCode));
// The cursor is closed before the message check and return, on the same path whether or not any
// rows were found.
PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
lpos = PBSystemFunctions.Pos( ls_message, new PBString("database"));
if(!new PBLong(0).Equals( lpos)) {
PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}
return lstr_quick_code_list;
	}



	/// <summary>
	/// Maps new_background, ignoring case, to a theme code: BLUE 1, OLIVE 2, SILVER 3, CLASSIC 4,
	/// and any other name 4. On a successful update the message is "Success", and the audit gets
	/// the old theme's name and new_background as passed, so "olive" is stored as code 2 and logged
	/// as "olive".
	/// </summary>
	[PBFunction("ws_change_background", PBModifier.Public, PBFunctionType.Other)]
	public virtual c__ws_result ws_change_background(PBString user_id, PBString password, PBString new_background)
	{
PBString ls_resp = PBString.DefaultValue;
PBString ls_message;
PBLong lpos;
PBLong ll_theme_code;
PBLong ll_old_theme_code = PBLong.DefaultValue;
PBString ls_new_theme;
PBString ls_theme_name;
PBBoolean validated;
PBDateTime ld_today;
c__login_result ds_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
c__ws_result ws_result_instance = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
ds_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id, password));
validated = ds_login_result.validated;
ls_message = ds_login_result.ws_message;
// Only the login message is copied on this path.
if(new PBBoolean(false).Equals( validated)) {
ws_result_instance.ws_message = ls_message;
return ws_result_instance;
}
ld_today = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Now());
ls_new_theme = PBSystemFunctions.Upper( new_background);
if(new PBString("BLUE").Equals( ls_new_theme)) {
ll_theme_code = new PBLong(1);
}
else if(new PBString("OLIVE").Equals( ls_new_theme)) {
ll_theme_code = new PBLong(2);
}
else if(new PBString("SILVER").Equals( ls_new_theme)) {
ll_theme_code = new PBLong(3);
}
else if(new PBString("CLASSIC").Equals( ls_new_theme)) {
ll_theme_code = new PBLong(4);
}
else {
ll_theme_code = new PBLong(4);
}
/*SELECT	merit_theme 
INTO		:ll_old_theme_code 
FROM		sr_user_options 
WHERE	user_id = :user_id ;*/

DBStatement statement0	= new DBStatement(new string[] { "select merit_theme     from sr_user_options    where user_id = ", " " }, new IPBValue[] { user_id});

DBOutputVarInfo[] variable0 = new DBOutputVarInfo[1];
variable0[0] = new DBOutputVarInfo(false);
DBStatement str_0	= new DBStatement(statement0,variable0);

IPBValue[] variable1 = new IPBValue[] { user_id};

IPBValue[] variable2 = new IPBValue[1];
variable2[0] = ll_old_theme_code;
PBDataType[] typeVariable0 = new PBDataType[1];
typeVariable0[0] = PBDataType.Long;
PBSQL.Select(PBSession.CurrentSession.rtthis,str_0,variable1,variable2,typeVariable0, c__traveller.GetCurrentApplication().sqlca);
ll_old_theme_code = (PBLong)variable2[0];
// Turns the stored code back into a name for the audit's old value; a code outside 1–4 gives the
// empty string.
if(new PBLong(1).Equals( ll_old_theme_code)) {
ls_theme_name = new PBString("BLUE");
}
else if(new PBLong(2).Equals( ll_old_theme_code)) {
ls_theme_name = new PBString("OLIVE");
}
else if(new PBLong(3).Equals( ll_old_theme_code)) {
ls_theme_name = new PBString("SILVER");
}
else if(new PBLong(4).Equals( ll_old_theme_code)) {
ls_theme_name = new PBString("CLASSIC");
}
else {
ls_theme_name = new PBString("");
}
// With AutoCommit off, the update is held in a transaction until the explicit Commit below.
c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
/*UPDATE 	sr_user_options
SET		merit_theme = :ll_theme_code
WHERE	user_id = :user_id ;*/

DBStatement str_1	= new DBStatement(new string[] { "update sr_user_options    set merit_theme = ", "    where user_id = ", " " }, new IPBValue[] { ll_theme_code, user_id});

PBSQL.Update(PBSession.CurrentSession.rtthis,str_1,new IPBValue[] { ll_theme_code, user_id}, c__traveller.GetCurrentApplication().sqlca);
// A nonzero code leaves the message unset here and skips both the commit and the audit.
if(new PBLong(0).Equals( c__traveller.GetCurrentApplication().sqlca.SQLCode)) {
PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
ws_result_instance.ws_message = new PBString("Success");
/*SELECT responsible_code 
 INTO		:ls_resp  
  FROM	sr_responsible
 WHERE upper(user_id) = upper( :user_id );*/

DBStatement statement3	= new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id});

DBOutputVarInfo[] variable4 = new DBOutputVarInfo[1];
variable4[0] = new DBOutputVarInfo(false);
DBStatement str_2	= new DBStatement(statement3,variable4);

IPBValue[] variable5 = new IPBValue[] { user_id};

IPBValue[] variable6 = new IPBValue[1];
variable6[0] = ls_resp;
PBDataType[] typeVariable1 = new PBDataType[1];
typeVariable1[0] = PBDataType.String;
PBSQL.Select(PBSession.CurrentSession.rtthis,str_2,variable5,variable6,typeVariable1, c__traveller.GetCurrentApplication().sqlca);
ls_resp = (PBString)variable6[0];

// Audit arguments: user_id (by reference), "OFFICER", "OFFICER OPTIONS", "THEME", the literal "M",
// the responsible code, the old theme name and the caller's raw new_background.
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, 
 new PBString("OFFICER"),
 new PBString("OFFICER OPTIONS"),
 new PBString("THEME"),
 new PBString("M"),
 ls_resp,
 ls_theme_name,
 new_background);
}
// The same case-sensitive "database" search on the login message as in the other two methods.
lpos = PBSystemFunctions.Pos( ls_message, new PBString("database"));
if(!new PBLong(0).Equals( lpos)) {
PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}
return ws_result_instance;
	}
}
