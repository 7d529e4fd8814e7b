/*
 * Three web-service functions each check a user's login and then read a code table into a list
 * object that goes back to the caller: one reads sr_merit_ini, one reads all of sr_actn_comp_code,
 * and one reads only the sr_actn_comp_code rows that match a given service, request and function.
 * All three take the same path. f_check_login decides validity, and an invalid login copies the
 * login status and message into the list and never touches the database. A valid login opens a
 * cursor on the application's sqlca, fetches row by row into one reused details object, and
 * appends a clone of that object for each row. Afterwards each function calls PBSQL.Stop on that
 * shared sqlca unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// Returns every sr_merit_ini row as group, name and data entries in merit_ini_det when the
	/// credentials pass f_check_login. Otherwise it returns an empty list carrying the login status
	/// and message. Here idx holds the login status and count numbers the fetched rows; the two
	/// action-completed methods below swap those roles.
	/// </summary>
	[PBFunctionAttribute("ws_get_merit_ini", PBModifier.None, PBFunctionType.WebServiceFunction)]
	public virtual c__merit_ini_list ws_get_merit_ini(PBString user_id, PBString password)
	{
		PBLong idx = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong pos_val = PBLong.DefaultValue;
		PBString ini_group = PBString.DefaultValue;
		PBString ini_name = PBString.DefaultValue;
		PBString ini_data = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		
		c__merit_ini_list ls_merit_ini_list = (c__merit_ini_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__merit_ini_list));
		c__merit_ini_details ls_merit_ini_details = (c__merit_ini_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__merit_ini_details));
		c__login_result ls_ws_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor lds_merit_ini = null;
		IPBValue[] fetch_values;
		
		// Only validated, ws_status and ws_message are read from the cloned login result.
		ls_ws_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = ls_ws_login_result.validated;
		idx = ls_ws_login_result.ws_status;
		ws_message = ls_ws_login_result.ws_message;
		
		// On an invalid login no cursor is opened. On a valid login the list's ws_status and
		// ws_message are never assigned here, so the caller gets only rows.
		if ((bool)(validated == new PBBoolean(false))){
			ls_merit_ini_list.ws_status = idx;
			ls_merit_ini_list.ws_message = ws_message; // user is invalid
		}
		else
		{
		// There is no where clause, so every row of the table becomes one entry, in whatever order
		// the database returns them.
		lds_merit_ini = new DBCursor("__DBVARPrefix_c1", new String[]{	"select ini_group,ini_name,ini_data from sr_merit_ini "
		}, null, c__traveller.GetCurrentApplication().sqlca);
if (lds_merit_ini == null)	{
lds_merit_ini = new DBCursor("__DBVARPrefix_c1", new String[]{	"select ini_group,ini_name,ini_data from sr_merit_ini "
}, null, c__traveller.GetCurrentApplication().sqlca);}
// Open must come before the first Fetch. The cursor is opened and closed only inside this
// valid-login branch.
Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lds_merit_ini);
// fetch_values is rebuilt from the current variables on each pass and Fetch writes the next row
// into it by position, which is why the three casts below copy the values back out.
do {		fetch_values = new IPBValue[]{ini_group, ini_name, ini_data};
		Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_merit_ini, new Sybase.PowerBuilder.DB.DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
		ini_group = (PBString)fetch_values[0];
		ini_name = (PBString)fetch_values[1];
		ini_data = (PBString)fetch_values[2];
			// SQLCode is tested right after the fetch and before anything is stored, so the fetch
			// that runs past the last row, or fails, adds nothing. With an empty table the first
			// fetch breaks at once and merit_ini_det stays empty. Any nonzero code ends the loop
			// the same way, so an error partway through returns the rows read so far.
			if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
		{
			break;
		}
		{
			// count starts at 0, so the first row is stored with count 1, the second with 2, and
			// so on. Extend is called with that running count, and its result gives the slot that
			// receives the entry.
			count++;
			 ls_merit_ini_details.ini_group = ini_group;
			 ls_merit_ini_details.ini_name = ini_name;
			 ls_merit_ini_details.ini_data = ini_data;
			// ls_merit_ini_details is one object refilled on every row. The array stores a PBClone
			// of it rather than the object itself.
			ls_merit_ini_list.merit_ini_det[ls_merit_ini_list.merit_ini_det.Extend((int) count)] = PBSystemFunctions.PBClone(ls_merit_ini_details);
		}
} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
// Reached after the break, so the cursor is closed whatever nonzero SQLCode ended the fetching.
Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lds_merit_ini);
		}
		// Runs on both branches. Pos returns 0 when the login message does not contain "database",
		// and only then is PBSQL.Stop called on sqlca. A message that mentions "database" skips
		// the call.
		pos_val = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(pos_val == new PBLong(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ls_merit_ini_list;
	}

	/// <summary>
	/// Same flow as ws_get_merit_ini, but over all of sr_actn_comp_code, with eleven string columns
	/// per entry in action_completed_det. Here count carries the login status into the list on
	/// failure and idx numbers the rows.
	/// </summary>
	[PBFunctionAttribute("ws_get_action_completed_all", PBModifier.None, PBFunctionType.WebServiceFunction)]
	public virtual c__action_completed_list ws_get_action_completed_all(PBString user_id, PBString password)
	{
		PBLong idx = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong pos_val = PBLong.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString assign_code = PBString.DefaultValue;
		PBString action_code = PBString.DefaultValue;
		PBString action_name = PBString.DefaultValue;
		PBString status_code = PBString.DefaultValue;
		PBString active_ind = PBString.DefaultValue;
		PBString allow_man_ind = PBString.DefaultValue;
		PBString true_false_ind = PBString.DefaultValue;
		PBString note_ind = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		
		c__action_completed_list ls_action_completed_list = (c__action_completed_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_completed_list));
		c__action_completed_details ls_action_completed_details = (c__action_completed_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_completed_details));
		c__login_result ls_ws_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor lds_actn_comp = null;
		IPBValue[] fetch_values;
		
		ls_ws_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = ls_ws_login_result.validated;
		// count is used for the login status here, not as the row counter.
		count = ls_ws_login_result.ws_status;
		ws_message = ls_ws_login_result.ws_message;
		
		if ((bool)(validated == new PBBoolean(false))){
			ls_action_completed_list.ws_status = count;
			ls_action_completed_list.ws_message = ws_message; // user is invalid
		}
		else
		{
		// Returns every action-completed code row regardless of service, request or function;
		// ws_get_action_completed is the filtered form.
		lds_actn_comp = new DBCursor("__DBVARPrefix_c1", new String[]{	"select service_code,request_code,function_code,assign_code,action_code,action_name,"+
		"   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code "
		}, null, c__traveller.GetCurrentApplication().sqlca);
if (lds_actn_comp == null)	{
lds_actn_comp = new DBCursor("__DBVARPrefix_c1", new String[]{	"select service_code,request_code,function_code,assign_code,action_code,action_name,"+
"   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code "
}, null, c__traveller.GetCurrentApplication().sqlca);}
Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lds_actn_comp);
// The order of these eleven variables must match the select list and the eleven DBOutputVarInfo
// and PBDataType entries in the fetch, since values are read back by position 0 to 10.
do {		fetch_values = new IPBValue[]{service_code, request_code, function_code, assign_code, action_code, action_name, status_code, active_ind, allow_man_ind, true_false_ind, note_ind};
		Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_actn_comp, new Sybase.PowerBuilder.DB.DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
		service_code = (PBString)fetch_values[0];
		request_code = (PBString)fetch_values[1];
		function_code = (PBString)fetch_values[2];
		assign_code = (PBString)fetch_values[3];
		action_code = (PBString)fetch_values[4];
		action_name = (PBString)fetch_values[5];
		status_code = (PBString)fetch_values[6];
		active_ind = (PBString)fetch_values[7];
		allow_man_ind = (PBString)fetch_values[8];
		true_false_ind = (PBString)fetch_values[9];
		note_ind = (PBString)fetch_values[10];
			// A nonzero SQLCode ends the loop before idx moves, so idx always equals the number of
			// entries stored.
			if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
		{
			break;
		}
		{
			idx++;
			 ls_action_completed_details.service_code = service_code;
			 ls_action_completed_details.request_code = request_code;
			 ls_action_completed_details.function_code = function_code;
			 ls_action_completed_details.assign_code = assign_code;
			 ls_action_completed_details.action_code = action_code;
			 ls_action_completed_details.action_name = action_name;
			 ls_action_completed_details.status_code = status_code;
			 ls_action_completed_details.active_ind = active_ind;
			 ls_action_completed_details.allow_man_ind = allow_man_ind;
			 ls_action_completed_details.true_false_ind = true_false_ind;
			 ls_action_completed_details.note_ind = note_ind;
			// The details object is reused across rows, so a clone is stored at the slot Extend
			// returns for the running idx.
			ls_action_completed_list.action_completed_det[ls_action_completed_list.action_completed_det.Extend((int) idx)] = PBSystemFunctions.PBClone(ls_action_completed_details);
		}
} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
// Closes the cursor once, after the break.
Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lds_actn_comp);
		}
		// The same stop rule as ws_get_merit_ini, based on the login message and applied whether
		// or not the login was valid.
		pos_val = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(pos_val == new PBLong(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ls_action_completed_list;
	}

	/// <summary>
	/// Filtered form of ws_get_action_completed_all. It returns only sr_actn_comp_code rows whose
	/// service_code, request_code and function_code all equal the service, request and func
	/// arguments. Invalid logins get the login status and message and no rows.
	/// </summary>
	[PBFunctionAttribute("ws_get_action_completed", PBModifier.None, PBFunctionType.WebServiceFunction)]
	public virtual c__action_completed_list ws_get_action_completed(PBString user_id, PBString password, PBString service, PBString request, PBString func)
	{
		PBLong idx = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong pos_val = PBLong.DefaultValue;
		PBString as_service = PBString.DefaultValue;
		PBString as_request = PBString.DefaultValue;
		PBString as_function = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString assign_code = PBString.DefaultValue;
		PBString action_code = PBString.DefaultValue;
		PBString action_name = PBString.DefaultValue;
		PBString status_code = PBString.DefaultValue;
		PBString active_ind = PBString.DefaultValue;
		PBString allow_man_ind = PBString.DefaultValue;
		PBString true_false_ind = PBString.DefaultValue;
		PBString note_ind = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		
		c__action_completed_list ls_action_completed_list = (c__action_completed_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_completed_list));
		c__action_completed_details ls_action_completed_details = (c__action_completed_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_completed_details));
		c__login_result ls_ws_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor lds_actn_comp = null;
		IPBValue[] fetch_values;
		
		ls_ws_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = ls_ws_login_result.validated;
		count = ls_ws_login_result.ws_status;
		ws_message = ls_ws_login_result.ws_message;
		
		if ((bool)(validated == new PBBoolean(false))){
			ls_action_completed_list.ws_status = count;
			ls_action_completed_list.ws_message = ws_message; // user is invalid
		}
		else
		{
		// The arguments are copied into these locals, and the locals, not the parameters, are
		// bound into the cursor below.
		as_service = service;
		as_request = request;
		as_function = func;
		
		// The SQL is given as fragments, and the IPBValue array holds the values placed between
		// them in order: as_service follows service_code =, as_request follows request_code =, and
		// as_function follows function_code =. Reordering the array would compare the wrong
		// columns. Arguments matching no row give an empty list, with no status or message set.
		lds_actn_comp = new DBCursor("__DBVARPrefix_c1", new String[]{	"select service_code,request_code,function_code,assign_code,action_code,action_name,"+
		"   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code "+
		"   where service_code = ",
		" and    request_code = ",
		" and    function_code = ",
		" "}, new IPBValue[]{as_service, as_request, as_function}, c__traveller.GetCurrentApplication().sqlca);
if (lds_actn_comp == null)	{
lds_actn_comp = new DBCursor("__DBVARPrefix_c1", new String[]{	"select service_code,request_code,function_code,assign_code,action_code,action_name,"+
"   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code "+
"   where service_code = ",
" and    request_code = ",
" and    function_code = ",
" "}, new IPBValue[]{as_service, as_request, as_function}, c__traveller.GetCurrentApplication().sqlca);}
// The bound values are those held when the cursor was built.
Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lds_actn_comp);
do {		fetch_values = new IPBValue[]{service_code, request_code, function_code, assign_code, action_code, action_name, status_code, active_ind, allow_man_ind, true_false_ind, note_ind};
		// Fetches the next row into the eleven positions of fetch_values, all as strings, in
		// select-list order.
		Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_actn_comp, new Sybase.PowerBuilder.DB.DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
		service_code = (PBString)fetch_values[0];
		request_code = (PBString)fetch_values[1];
		function_code = (PBString)fetch_values[2];
		assign_code = (PBString)fetch_values[3];
		action_code = (PBString)fetch_values[4];
		action_name = (PBString)fetch_values[5];
		status_code = (PBString)fetch_values[6];
		active_ind = (PBString)fetch_values[7];
		allow_man_ind = (PBString)fetch_values[8];
		true_false_ind = (PBString)fetch_values[9];
		note_ind = (PBString)fetch_values[10];
			// Ends the loop on the first nonzero SQLCode, before the failed fetch's values reach
			// the list.
			if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
		{
			break;
		}
		{
			// idx starts at 0, so the first matching row is stored with idx 1.
			idx++;
			 ls_action_completed_details.service_code = service_code;
			 ls_action_completed_details.request_code = request_code;
			 ls_action_completed_details.function_code = function_code;
			 ls_action_completed_details.assign_code = assign_code;
			 ls_action_completed_details.action_code = action_code;
			 ls_action_completed_details.action_name = action_name;
			 ls_action_completed_details.status_code = status_code;
			 ls_action_completed_details.active_ind = active_ind;
			 ls_action_completed_details.allow_man_ind = allow_man_ind;
			 ls_action_completed_details.true_false_ind = true_false_ind;
			 ls_action_completed_details.note_ind = note_ind;
			// Stores a clone of the shared details object so each entry is kept apart from the
			// next row's assignments.
			ls_action_completed_list.action_completed_det[ls_action_completed_list.action_completed_det.Extend((int) idx)] = PBSystemFunctions.PBClone(ls_action_completed_details);
		}
} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lds_actn_comp);
		}
		// Uses the login message, not any database result, to decide whether PBSQL.Stop runs.
		pos_val = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(pos_val == new PBLong(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// On a valid login the list holds only the matching rows, with ws_status and ws_message
		// left unassigned.
		return ls_action_completed_list;
	}
}
