/*
 * Creates a work order for one service request action. It reads the request row from sr_requests
 * and reserves the next batch number as max(rel_no)+1. It builds truncated address, location,
 * customer and description texts and inserts one row into sr_wor_batch inside an explicit
 * transaction on the application's sqlca. After that commit, a one-letter asset code taken from an
 * INI setting picks the follow-up: a command row on a separate connection, a procedure call whose
 * returned work order id is stored back, an sr_wor_t1_batch row plus a hand-off to another
 * creation function, or nothing more. It then writes request and action event entries and returns
 * 0, or -1 where a step below returns early.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the holder of the global function
/// f_rs_create_workorder.
/// </summary>
[PBGroupAttribute("f_rs_create_workorder", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_create_workorder : PBFunction_Object
{
/// <summary>
/// request_id and action_id identify the request and its action; officer goes to the officer-name
/// lookup; action_format is only compared with "B". Returns 0 once the batch row is committed and
/// no follow-up branch returned early, otherwise -1.
/// </summary>
[PBFunctionAttribute("f_rs_create_workorder", PBModifier.Public, PBFunctionType.Function)]
public static PBInt f_rs_create_workorder (PBLong request_id, PBLong action_id, PBString officer, PBString action_format)
{
// Every local starts at its PowerBuilder default; the select output arrays below are seeded from
// these variables so the runtime knows each column's type.
PBLong ll_request_id = PBLong.DefaultValue;
PBLong ll_action_id = PBLong.DefaultValue;
PBLong ll_batchno = PBLong.DefaultValue;
PBLong ll_relno = PBLong.DefaultValue;
PBLong ll_appno = PBLong.DefaultValue;
PBLong ll_location_id = PBLong.DefaultValue;
PBLong ll_name_id = PBLong.DefaultValue;
PBLong ll_asgn_sec_id = PBLong.DefaultValue;
PBLong ll_result = PBLong.DefaultValue;
PBLong ll_ckreq = PBLong.DefaultValue;
PBLong ll_wkoid = PBLong.DefaultValue;
PBLong ll_address = PBLong.DefaultValue;
PBLong ll_count = PBLong.DefaultValue;
PBLong ll_requestorsec = PBLong.DefaultValue;
PBLong ll_requestor_cat = PBLong.DefaultValue;
PBLong ll_requestor_type = PBLong.DefaultValue;
PBLong ll_requesttype = PBLong.DefaultValue;
PBLong ll_requestor_pri = PBLong.DefaultValue;
PBLong ll_requestcat = PBLong.DefaultValue;
PBString lstr_text = PBString.DefaultValue;
PBString lstr_service = PBString.DefaultValue;
PBString lstr_request_code = PBString.DefaultValue;
PBString lstr_requestids = PBString.DefaultValue;
PBString lstr_action_ids = PBString.DefaultValue;
PBString lstr_address_text = PBString.DefaultValue;
PBString lstr_description = PBString.DefaultValue;
PBString lstr_doc_links = PBString.DefaultValue;
PBString lstr_officer_name = PBString.DefaultValue;
PBString lstr_command = PBString.DefaultValue;
PBString lstr_hanaction = PBString.DefaultValue;
PBString lstr_officer = PBString.DefaultValue;
PBString lstr_location_text = PBString.DefaultValue;
PBString lstr_cust_name = PBString.DefaultValue;
PBString lstr_address_full = PBString.DefaultValue;
PBString lstr_location_full = PBString.DefaultValue;
PBString lstr_action_desc = PBString.DefaultValue;
PBString lstr_assetdesc = PBString.DefaultValue;
PBString lstr_flag = PBString.DefaultValue;
PBString lstr_received_by = PBString.DefaultValue;
PBString lstr_req_name = PBString.DefaultValue;
PBString lstr_surname = PBString.DefaultValue;
PBString lstr_given_names = PBString.DefaultValue;
PBString lstr_email_addr = PBString.DefaultValue;
PBString lstr_phone = PBString.DefaultValue;
PBString lstr_work_phone = PBString.DefaultValue;
PBString lstr_mobile = PBString.DefaultValue;
PBString lstr_fax = PBString.DefaultValue;
PBString lstr_street = PBString.DefaultValue;
PBString lstr_locality = PBString.DefaultValue;
PBString lstr_postcode = PBString.DefaultValue;
PBString lstr_street_no = PBString.DefaultValue;
PBString lstr_street_sfx = PBString.DefaultValue;
PBString lstr_house = PBString.DefaultValue;
PBString lstr_street_name = PBString.DefaultValue;
PBString lstr_type = PBString.DefaultValue;
PBString lstr_pref_title = PBString.DefaultValue;
PBString lstr_Ignore = PBString.DefaultValue;
PBString lstr_batchstring = PBString.DefaultValue;
PBString lstr_wko_ref = PBString.DefaultValue;
PBString lstr_prop_num = PBString.DefaultValue;
PBString lstr_priority = PBString.DefaultValue;
PBString lstr_status = PBString.DefaultValue;
PBString lstr_received_code = PBString.DefaultValue;
PBDateTime ldt_tdate = PBDateTime.DefaultValue;
PBDateTime ldt_now = PBDateTime.DefaultValue;
PBDateTime ldt_bookdate = PBDateTime.DefaultValue;
PBDateTime ldt_created = PBDateTime.DefaultValue;
PBDateTime ldt_reqdate = PBDateTime.DefaultValue;
PBDateTime ldt_actdate = PBDateTime.DefaultValue;
PBDate ld_today = PBDate.DefaultValue;
PBTime lt_now = PBTime.DefaultValue;
// Both stay null unless the code selects the branch that connects them.
PBTransaction myassets = null;
c__u_nvo_asset_trans_object myassettrans = null;
// A single event structure is reused for every event entry, so the key, class, type and
// description are all reassigned before each call.
c__st_rs_event_ret lstr_event_ret = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
// ldt_actdate stays null and is passed as is to the procedure call in the code "Q" branch.
lstr_Ignore.SetNull();
ldt_actdate.SetNull();
// ll_ckreq (0) is passed twice to the procedure, once as an int and once as a byte;
// lstr_batchstring is passed as an empty string.
ll_ckreq = (PBLong)new PBInt(0);
lstr_batchstring = new PBString("");
ll_request_id = request_id;
ll_action_id = action_id;
lstr_officer = officer;
lstr_action_desc = action_format;
// The INI default "N" matches none of the names below, so a missing setting leaves the code empty
// and only the batch row and event entries are written.
lstr_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("AssetType"), new PBString("N"));
if (lstr_flag == new PBString("Hansen"))
{
	lstr_assetdesc = new PBString("H");
}
else if (lstr_flag == new PBString("Asset"))
{
	lstr_assetdesc = new PBString("A");
}
else if (lstr_flag == new PBString("HansenIT"))
{
	lstr_assetdesc = new PBString("I");
}
else if (lstr_flag == new PBString("Confirm"))
{
	lstr_assetdesc = new PBString("C");
}
else if (lstr_flag == new PBString("Conquest"))
{
	lstr_assetdesc = new PBString("Q");
}
else if (lstr_flag == new PBString("T1 Assets"))
{
	lstr_assetdesc = new PBString("T");
}
else if (lstr_flag == new PBString("T1 Assets - Web Service"))
{
	lstr_assetdesc = new PBString("S");
}
else if (lstr_flag == new PBString("Assetic"))
{
	lstr_assetdesc = new PBString("E");
}
else if (lstr_flag == new PBString("Reflect"))
{
	lstr_assetdesc = new PBString("R");
}
else if (lstr_flag == new PBString("FieldTec - WMS"))
{
	lstr_assetdesc = new PBString("W");
}
else if (lstr_flag == new PBString("T1 Work Request"))
{
	lstr_assetdesc = new PBString("U");
}
else
{
	lstr_assetdesc = new PBString("");
}
// Section 4 goes into status_id only for action_format "B" with code "A"; every other combination
// writes a null status_id.
if (lstr_action_desc == new PBString("B") & lstr_assetdesc == new PBString("A"))
{
ll_asgn_sec_id = (PBLong)new PBInt(4);
}
else
{
ll_asgn_sec_id.SetNull();
}
// The twelve slots match the select's columns by position and are read back into the locals right
// after the call.
IPBValue[] _pbarr1 = new IPBValue[12];
_pbarr1[0] = lstr_service;
_pbarr1[1] = lstr_request_code;
_pbarr1[2] = lstr_hanaction;
_pbarr1[3] = ll_location_id;
_pbarr1[4] = ll_name_id;
_pbarr1[5] = lstr_received_by;
_pbarr1[6] = ll_address;
_pbarr1[7] = ldt_reqdate;
_pbarr1[8] = ldt_bookdate;
_pbarr1[9] = lstr_priority;
_pbarr1[10] = lstr_received_code;
_pbarr1[11] = lstr_status;
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select service_code,request_code,function_code,location_id,name_id,received_by,address_id,request_time,booked_time,   priority_code,received_code,status_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {ll_request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_request_id}, _pbarr1, new[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
lstr_service = (PBString)_pbarr1[0];
lstr_request_code = (PBString)_pbarr1[1];
lstr_hanaction = (PBString)_pbarr1[2];
ll_location_id = (PBLong)_pbarr1[3];
ll_name_id = (PBLong)_pbarr1[4];
lstr_received_by = (PBString)_pbarr1[5];
ll_address = (PBLong)_pbarr1[6];
ldt_reqdate = (PBDateTime)_pbarr1[7];
ldt_bookdate = (PBDateTime)_pbarr1[8];
lstr_priority = (PBString)_pbarr1[9];
lstr_received_code = (PBString)_pbarr1[10];
lstr_status = (PBString)_pbarr1[11];
// The location id, not address_id, feeds the address text below; the request's address_id
// (ll_address) is only used in the code "Q" branch.
ll_appno = ll_location_id;
// The next rel_no is the current maximum plus one; an empty table gives a null maximum, which
// becomes 0, so the first batch gets 1. With a maximum of 41 the new batch is 42.
ll_batchno = (PBLong)new PBInt(0);
IPBValue[] _pbarr3 = new IPBValue[1];
_pbarr3[0] = ll_batchno;
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select max (rel_no)    from sr_wor_batch "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, _pbarr3, new[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
ll_batchno = (PBLong)_pbarr3[0];
if(PBSystemFunctions.IsNull((PBAny)ll_batchno))
{
	ll_batchno = (PBLong)new PBInt(0);
}
ll_batchno = ll_batchno + (PBLong)new PBInt(1);
ll_relno = ll_batchno;
// Ids are kept as text because they are inserted into text columns and reused in messages and the
// command string.
lstr_text = PBSystemFunctions.String((PBAny)ll_request_id);
lstr_requestids = lstr_text;
lstr_text = PBSystemFunctions.String((PBAny)ll_action_id);
lstr_action_ids = lstr_text;
// The creation timestamp is built from today's date and the current time.
ld_today = PBSystemFunctions.Today();
lt_now = PBSystemFunctions.Now();
ldt_tdate = PBSystemFunctions.DateTime(ld_today, lt_now);
ldt_created = ldt_tdate;
lstr_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(lstr_officer);
lstr_text = c__f_rs_get_addr_det.f_rs_get_addr_det(ll_appno);
// Mid(text, 1, 100) keeps the first 100 characters, so a 130-character address becomes 100
// characters long.
if(PBSystemFunctions.Len(lstr_text) > (PBLong)new PBInt(100))
{
lstr_text = PBSystemFunctions.Mid(lstr_text, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
}
lstr_address_text = lstr_text;
lstr_text = c__f_rs_get_addr_desc.f_rs_get_addr_desc(ll_request_id, ll_appno);
// The address description is appended after a space only when it is neither null nor empty;
// otherwise the full address equals the truncated text.
if(!(PBSystemFunctions.IsNull((PBAny)lstr_text) | lstr_text == new PBString("")))
{
lstr_address_full = lstr_address_text + new PBString(" ") + lstr_text;
}
else
{
lstr_address_full = lstr_address_text;
}
// With no location id (null or 0) the location text copies the address text and lstr_prop_num
// keeps its default.
if(PBSystemFunctions.IsNull((PBAny)ll_location_id) | ll_location_id == (PBLong)new PBInt(0))
{
	lstr_location_text = lstr_address_text;
}
else
{
	lstr_text = c__f_rs_get_addr_det.f_rs_get_addr_det(ll_location_id);
	if(PBSystemFunctions.Len(lstr_text) > (PBLong)new PBInt(100))
	{
	lstr_text = PBSystemFunctions.Mid(lstr_text, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
	}
	lstr_location_text = lstr_text;
	IPBValue[] _pbarr4 = new IPBValue[1];
	_pbarr4[0] = lstr_prop_num;
	// The property number is later converted to a number for the code "U" hand-off.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select property_no     from sr_new_address    where address_id = ", " "}, new IPBValue[] {ll_location_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_location_id}, _pbarr4, new[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	lstr_prop_num = (PBString)_pbarr4[0];
}
// This lookup runs even when the location id is null or 0.
lstr_text = c__f_rs_get_addr_desc.f_rs_get_addr_desc(ll_request_id, ll_location_id);
if(!(PBSystemFunctions.IsNull((PBAny)lstr_text) | lstr_text == new PBString("")))
{
lstr_location_full = lstr_location_text + new PBString(" ") + lstr_text;
}
else
{
lstr_location_full = lstr_location_text;
}
// Customer name is capped at 100 characters and the description at 255, using the same Mid(…, 1,
// n) truncation.
lstr_text = c__f_rs_get_norm_name.f_rs_get_norm_name(ll_name_id);
if(PBSystemFunctions.Len(lstr_text) > (PBLong)new PBInt(100))
{
	lstr_text = PBSystemFunctions.Mid(lstr_text, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
}
lstr_cust_name = lstr_text;
lstr_text = c__f_rs_get_detail_text.f_rs_get_detail_text(ll_request_id);
if(PBSystemFunctions.Len(lstr_text) > (PBLong)new PBInt(255))
{
	lstr_text = PBSystemFunctions.Mid(lstr_text, (PBLong)new PBInt(1), (PBLong)new PBInt(255));
}
lstr_description = lstr_text;
lstr_doc_links = new PBString("");
// With AutoCommit off the insert runs in an explicit transaction; both outcomes below turn
// AutoCommit back on.
c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
// The eleven values follow the column list in order; status_id receives ll_asgn_sec_id (4 or
// null).
DBStatement _pbstmt1 = new DBStatement(new[] {"insert INTO sr_wor_batch    (rel_no,   request_id,   action_id,   date_created,   merit_officer,   address_text,   location_text,   cust_name_text,   request_desc,   request_doc_links,   status_id)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[] {ll_relno, lstr_requestids, lstr_action_ids, ldt_created, lstr_officer_name, lstr_address_text, lstr_location_text, lstr_cust_name, lstr_description, lstr_doc_links, ll_asgn_sec_id});
PBSQL.Insert(PBSession.CurrentSession.rtthis, _pbstmt1, new IPBValue[] {ll_relno, lstr_requestids, lstr_action_ids, ldt_created, lstr_officer_name, lstr_address_text, lstr_location_text, lstr_cust_name, lstr_description, lstr_doc_links, ll_asgn_sec_id}, c__traveller.GetCurrentApplication().sqlca);
// On failure the log entry reads "Asset Work Order creation failure: <SQL error>
// Request/Relno=<request id>/<rel_no>", for example ending "Request/Relno=1234/42". The
// transaction is rolled back and -1 is returned before any event entry is written.
if(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
{
	c__f_rs_write_error_log.f_rs_write_error_log(new PBString("Asset Work Order creation failure: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString(" Request/Relno=") + lstr_requestids + new PBString("/") + PBSystemFunctions.String((PBAny)ll_relno));
	PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
	return new PBInt(-1);
}
else
{
// The batch row is committed before any follow-up work, so it remains even if a later branch
// returns -1.
PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
// Code "A" needs no follow-up beyond the committed batch row.
if(lstr_assetdesc == new PBString("A"))
{
}
else if(lstr_assetdesc == new PBString("H"))
{
	// A separate transaction is obtained and connected; a non-zero SQLCode after the connect ends
	// the function with -1.
	myassets = c__f_rs_connect_assetdb.f_rs_connect_assetdb();
	PBSQL.Start(PBSession.CurrentSession.rtthis, myassets, c__traveller.GetCurrentApplication().FreeDBLibraries);
	if(myassets.SQLCode != (PBLong)new PBInt(0))
	{
		return new PBInt(-1);
	}
	// Null or blank values are forced to "" because concatenating a null string in PowerBuilder
	// yields null, which would null the whole command.
	if(PBSystemFunctions.IsNull((PBAny)lstr_hanaction) | PBSystemFunctions.Trim(lstr_hanaction) == new PBString(""))
	{
		lstr_hanaction = new PBString("");
	}
	if(PBSystemFunctions.IsNull((PBAny)lstr_description))
	{
		lstr_description = new PBString("");
	}
	if(PBSystemFunctions.IsNull((PBAny)lstr_address_text))
	{
		lstr_address_text = new PBString("");
	}
	// The creation time is formatted as day, abbreviated month, four-digit year and 24-hour time
	// for DATE_TIME_REPORTED.
	lstr_text = PBSystemFunctions.String((PBAny)ldt_created, new PBString("dd mmm yyyy hh:mm:ss"));
	// "&" separates the key=value pairs of the command, so it is replaced by a space in every
	// free-text part, customer name included.
	lstr_description = c__f_global_replace.f_global_replace(lstr_description, new PBString("&"), new PBString(" "));
	lstr_address_full = c__f_global_replace.f_global_replace(lstr_address_full, new PBString("&"), new PBString(" "));
	lstr_location_full = c__f_global_replace.f_global_replace(lstr_location_full, new PBString("&"), new PBString(" "));
	// ACTION_CODE joins service, request code and function code with hyphens: "S1", "R2" and a
	// blank function code give "S1-R2-". CUST_DETAILS is the customer name, a space, then the full
	// address.
	lstr_command = new PBString("COMMAND=MAKEWO&ACTION_CODE=") + lstr_service + new PBString("-") + lstr_request_code + new PBString("-") + lstr_hanaction + new PBString("&DESCRIPTION=") + lstr_description + new PBString("&CUST_DETAILS=") + c__f_global_replace.f_global_replace(c__f_rs_get_name.f_rs_get_name(ll_name_id), new PBString("&"), new PBString(" ")) + new PBString(" ") + lstr_address_full + new PBString("&LOCATION=") + lstr_location_full + new PBString("&CUST_REQ_ID=") + lstr_requestids + new PBString("&DATE_TIME_REPORTED=") + lstr_text;
	// The action id becomes input_id, the row is tagged with a fixed system name, and priority is
	// always 1.
	PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"insert INTO batch_input (input_id,system,command,priority)   VALUES (", ",'MERIT',", ",1)"}, new IPBValue[] {ll_action_id, lstr_command}), new IPBValue[] {ll_action_id, lstr_command}, myassets);
	// On a failed insert the asset connection is stopped and -1 returned; the earlier committed
	// batch row stays.
	if(myassets.SQLCode != (PBLong)new PBInt(0))
	{
		PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Stop(PBSession.CurrentSession.rtthis, myassets);
		return new PBInt(-1);
	}
	PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	PBSQL.Stop(PBSession.CurrentSession.rtthis, myassets);
}
else if(lstr_assetdesc == new PBString("Q"))
{
	// The transaction object exposes the stored procedure used below and is connected before use.
	myassettrans = c__f_rs_connect_asset_transobj.f_rs_connect_asset_transobj();
	PBSQL.Start(PBSession.CurrentSession.rtthis, myassettrans, c__traveller.GetCurrentApplication().FreeDBLibraries);
	if(myassettrans.SQLCode != (PBLong)new PBInt(0))
	{
		return new PBInt(-1);
	}
	lstr_requestids = PBSystemFunctions.String((PBAny)ll_request_id);
	// Three INI values from the CONQUEST section are converted to numbers and passed to the
	// procedure as assignment, requestor type and request category.
	ll_requestorsec = PBSystemFunctions.Long((PBAny)c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("CONQUEST"), new PBString("ASSIGNMENTS"), new PBString("")));
	ll_requestor_type = PBSystemFunctions.Long((PBAny)c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("CONQUEST"), new PBString("REQUESTORTYPE"), new PBString("")));
	ll_requestor_cat = PBSystemFunctions.Long((PBAny)c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("CONQUEST"), new PBString("REQUESTCATEGORY"), new PBString("")));
	// The requestor name comes from the officer who received the request. The description is
	// re-read in full here, unlike the 255-character text stored in the batch row.
	lstr_req_name = c__f_rs_get_officer_name.f_rs_get_officer_name(lstr_received_by);
	lstr_description = c__f_rs_get_detail_text.f_rs_get_detail_text(ll_request_id);
	IPBValue[] _pbarr5 = new IPBValue[8];
	_pbarr5[0] = lstr_surname;
	_pbarr5[1] = lstr_given_names;
	_pbarr5[2] = lstr_pref_title;
	_pbarr5[3] = lstr_email_addr;
	_pbarr5[4] = lstr_phone;
	_pbarr5[5] = lstr_work_phone;
	_pbarr5[6] = lstr_mobile;
	_pbarr5[7] = lstr_fax;
	// The eight contact columns come from sr_new_name for the request's name id and fill the slots
	// by position.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select surname,given_names,pref_title,email_address,telephone,work_phone,mobile_no,fax_no     from sr_new_name    where name_id = ", " "}, new IPBValue[] {ll_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_name_id}, _pbarr5, new[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	lstr_surname = (PBString)_pbarr5[0];
	lstr_given_names = (PBString)_pbarr5[1];
	lstr_pref_title = (PBString)_pbarr5[2];
	lstr_email_addr = (PBString)_pbarr5[3];
	lstr_phone = (PBString)_pbarr5[4];
	lstr_work_phone = (PBString)_pbarr5[5];
	lstr_mobile = (PBString)_pbarr5[6];
	lstr_fax = (PBString)_pbarr5[7];
	IPBValue[] _pbarr7 = new IPBValue[6];
	_pbarr7[0] = lstr_street_no;
	_pbarr7[1] = lstr_street_sfx;
	_pbarr7[2] = lstr_street_name;
	_pbarr7[3] = lstr_type;
	_pbarr7[4] = lstr_locality;
	_pbarr7[5] = lstr_postcode;
	// Address parts come from the request's own address_id, not the location id used for the texts
	// above.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode     from sr_new_address    where address_id = ", " "}, new IPBValue[] {ll_address}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_address}, _pbarr7, new[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	lstr_street_no = (PBString)_pbarr7[0];
	lstr_street_sfx = (PBString)_pbarr7[1];
	lstr_street_name = (PBString)_pbarr7[2];
	lstr_type = (PBString)_pbarr7[3];
	lstr_locality = (PBString)_pbarr7[4];
	lstr_postcode = (PBString)_pbarr7[5];
	// Only the four street parts are normalized from null to ""; locality and postcode are passed
	// as read.
	if(PBSystemFunctions.IsNull((PBAny)lstr_street_no))
	{
		lstr_street_no = new PBString("");
	}
	if(PBSystemFunctions.IsNull((PBAny)lstr_street_sfx))
	{
		lstr_street_sfx = new PBString("");
	}
	if(PBSystemFunctions.IsNull((PBAny)lstr_street_name))
	{
		lstr_street_name = new PBString("");
	}
	if(PBSystemFunctions.IsNull((PBAny)lstr_type))
	{
		lstr_type = new PBString("");
	}
	// The house value follows these cases: equal number and suffix gives the number; only a suffix
	// gives the suffix; both present and different gives the suffix; only a number gives the
	// number. For number "12" and suffix "12A" the house is "12A"; both empty give "".
	if(lstr_street_no == lstr_street_sfx)
	{
		lstr_house = lstr_street_no;
	}
	else if(lstr_street_no == new PBString("") & lstr_street_sfx != new PBString(""))
	{
		lstr_house = lstr_street_sfx;
	}
	else if(lstr_street_no != new PBString("") & lstr_street_sfx != new PBString("") & lstr_street_no != lstr_street_sfx)
	{
		lstr_house = lstr_street_sfx;
	}
	else if(lstr_street_no != new PBString("") & lstr_street_sfx == new PBString(""))
	{
		lstr_house = lstr_street_no;
	}
	// The house, "12A", "Main" and "St" give "12A Main St"; with an empty house the leading space
	// is trimmed to "Main St".
	lstr_street = PBSystemFunctions.Trim(lstr_house + new PBString(" ") + lstr_street_name + new PBString(" ") + lstr_type);
	IPBValue[] _pbarr9 = new IPBValue[1];
	_pbarr9[0] = ll_requestor_pri;
	// sr_conq_look_xref translates codes: type 1 maps priority, type 2 maps received code to
	// request type, type 3 maps status to request category. A missing match yields null, which
	// becomes 0.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select conquest_code     from sr_conq_look_xref    where type_code = 1    and merit_code = ", " "}, new IPBValue[] {lstr_priority}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lstr_priority}, _pbarr9, new[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
	ll_requestor_pri = (PBLong)_pbarr9[0];
	if(PBSystemFunctions.IsNull((PBAny)ll_requestor_pri))
	{
		ll_requestor_pri = (PBLong)new PBInt(0);
	}
	IPBValue[] _pbarr10 = new IPBValue[1];
	_pbarr10[0] = ll_requesttype;
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select conquest_code     from sr_conq_look_xref    where type_code = 2    and merit_code = ", " "}, new IPBValue[] {lstr_received_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lstr_received_code}, _pbarr10, new[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
	ll_requesttype = (PBLong)_pbarr10[0];
	if(PBSystemFunctions.IsNull((PBAny)ll_requesttype))
	{
		ll_requesttype = (PBLong)new PBInt(0);
	}
	IPBValue[] _pbarr11 = new IPBValue[1];
	_pbarr11[0] = ll_requestcat;
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select conquest_code     from sr_conq_look_xref    where type_code = 3    and merit_code = ", " "}, new IPBValue[] {lstr_status}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lstr_status}, _pbarr11, new[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
	ll_requestcat = (PBLong)_pbarr11[0];
	if(PBSystemFunctions.IsNull((PBAny)ll_requestcat))
	{
		ll_requestcat = (PBLong)new PBInt(0);
	}
	// The reference is pre-sized to 11 spaces because it is filled through the ref argument of the
	// procedure.
	lstr_wko_ref = PBSystemFunctions.Space((PBLong)new PBInt(11));
	ll_result = myassettrans.p_insertrequest(lstr_surname, lstr_description, lstr_req_name, lstr_email_addr, (PBInt)ll_ckreq, ldt_reqdate, (PBInt)ll_requesttype, lstr_requestids, lstr_given_names, lstr_street, lstr_locality, lstr_postcode, lstr_phone, lstr_work_phone, lstr_mobile, lstr_fax, lstr_batchstring, (PBInt)ll_requestor_type, (PBInt)ll_requestor_cat, lstr_location_text, ldt_bookdate, (PBInt)ll_requestorsec, (PBInt)ll_requestor_pri, (PBInt)ll_requestcat, (PBByte)ll_ckreq, lstr_pref_title, ldt_actdate, ref lstr_wko_ref);
	// A non-zero SQLCode disconnects and returns -1 without touching the batch row.
	if(myassettrans.SQLCode != (PBLong)new PBInt(0))
	{
		PBSQL.Stop(PBSession.CurrentSession.rtthis, myassettrans);
		return new PBInt(-1);
	}
	else
	{
	PBSQL.Stop(PBSession.CurrentSession.rtthis, myassettrans);
	// The returned reference is trimmed and converted, so "   4711    " becomes 4711.
	ll_wkoid = PBSystemFunctions.Long((PBAny)PBSystemFunctions.Trim(lstr_wko_ref));
	ll_count = (PBLong)new PBInt(0);
	IPBValue[] _pbarr12 = new IPBValue[1];
	_pbarr12[0] = ll_count;
	// The work order id is written back only if the batch row for this rel_no, request and action
	// is found; a count of 0 skips the update.
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select count (*)    from sr_wor_batch    where rel_no = ", "    and request_id = ", "    and action_id = ", " "}, new IPBValue[] {ll_relno, ll_request_id, ll_action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_relno, ll_request_id, ll_action_id}, _pbarr12, new[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
	ll_count = (PBLong)_pbarr12[0];
	if(ll_count > (PBLong)new PBInt(0))
	{
		// A failed update is rolled back but does not change the return value; AutoCommit is
		// restored either way.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"update sr_wor_batch    Set wko_id = ", "    Where rel_no = ", "    and request_id = ", "    and action_id = ", " "}, new IPBValue[] {ll_wkoid, ll_relno, ll_request_id, ll_action_id}), new IPBValue[] {ll_wkoid, ll_relno, ll_request_id, ll_action_id}, c__traveller.GetCurrentApplication().sqlca);
		if(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
	}
	}
}
else
{
	// Codes "T", "S" and "U" share one path; each later test only runs while no earlier one
	// matched.
	PBBoolean pbvar3 = lstr_assetdesc == new PBString("T");
	if(!(bool)pbvar3) pbvar3 |= lstr_assetdesc == new PBString("S");
	if(!(bool)pbvar3) pbvar3 |= lstr_assetdesc == new PBString("U");
	if(pbvar3)
	{
	// Each hand-off branch records rel_no in sr_wor_t1_batch, commits or rolls back by SQLCode,
	// and calls its creation function even if the insert failed.
	PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"insert into sr_wor_t1_batch (rel_no)VALUES (", ")"}, new IPBValue[] {ll_relno}), new IPBValue[] {ll_relno}, c__traveller.GetCurrentApplication().sqlca);
	if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
	{
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	else
	{
		PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	// Code "S" passes rel_no, "U" also passes the property number converted to a number, and "T"
	// passes only the request and action ids.
	if(lstr_assetdesc == new PBString("S"))
	{
		c__f_rs_create_t1_workorder_web.f_rs_create_t1_workorder_web(ll_request_id, ll_action_id, ll_relno);
	}
	else if(lstr_assetdesc == new PBString("U"))
	{
		c__f_rs_create_t1_work_request.f_rs_create_t1_work_request(ll_request_id, ll_action_id, ll_relno, PBSystemFunctions.Long((PBAny)lstr_prop_num));
	}
	else
	{
		c__f_rs_create_t1_workorder.f_rs_create_t1_workorder(ll_request_id, ll_action_id);
	}
	}
	else if(lstr_assetdesc == new PBString("W"))
	{
	// Code "W" calls its creation function with the mode "CREATE".
	PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"insert into sr_wor_t1_batch (rel_no)VALUES (", ")"}, new IPBValue[] {ll_relno}), new IPBValue[] {ll_relno}, c__traveller.GetCurrentApplication().sqlca);
	if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
	{
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	else
	{
		PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	c__f_rs_create_wms_workorder.f_rs_create_wms_workorder(ll_request_id, ll_action_id, new PBString("CREATE"));
	}
	else if(lstr_assetdesc == new PBString("R"))
	{
	PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"insert into sr_wor_t1_batch (rel_no)VALUES (", ")"}, new IPBValue[] {ll_relno}), new IPBValue[] {ll_relno}, c__traveller.GetCurrentApplication().sqlca);
	if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
	{
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	else
	{
		PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	c__f_rs_create_reflect_workorder.f_rs_create_reflect_workorder(ll_request_id, ll_action_id);
	}
	else if(lstr_assetdesc == new PBString("E"))
	{
	PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"insert into sr_wor_t1_batch (rel_no)VALUES (", ")"}, new IPBValue[] {ll_relno}), new IPBValue[] {ll_relno}, c__traveller.GetCurrentApplication().sqlca);
	if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
	{
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	else
	{
		PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	c__f_rs_create_assetic_workorder.f_rs_create_assetic_workorder(ll_request_id, ll_action_id);
	}
}
// Code "C" has no branch above. It first writes a timer entry of type "E" running from midnight
// today (DateTime of a date alone has time 00:00:00) to now.
if(lstr_assetdesc == new PBString("C"))
{
ldt_tdate = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());
ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_tdate, ldt_now, ll_request_id, ll_action_id, new PBString("E"), new PBString(""));
// Two entries are written: the request id with class "R", then the action id with class "A".
lstr_event_ret.s_key_id.AssignFrom((PBDecimal)ll_request_id);
lstr_event_ret.s_class = new PBString("R");
lstr_event_ret.s_type = new PBString("Trigger New Workorder");
lstr_event_ret.s_desc = new PBString("Trigger new Confirm Workorder");
c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event_ret);
lstr_event_ret.s_key_id.AssignFrom((PBDecimal)ll_action_id);
lstr_event_ret.s_class = new PBString("A");
lstr_event_ret.s_type = new PBString("Trigger New Workorder");
lstr_event_ret.s_desc = new PBString("Trigger new Confirm Workorder");
c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event_ret);
}
else
{
// Every other code, including an empty one, gets the plain "New Workorder" entries for the request
// and then the action.
lstr_event_ret.s_key_id.AssignFrom((PBDecimal)ll_request_id);
lstr_event_ret.s_class = new PBString("R");
lstr_event_ret.s_type = new PBString("New Workorder");
lstr_event_ret.s_desc = new PBString("Workorder created");
c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event_ret);
lstr_event_ret.s_key_id.AssignFrom((PBDecimal)ll_action_id);
lstr_event_ret.s_class = new PBString("A");
lstr_event_ret.s_type = new PBString("New Workorder");
lstr_event_ret.s_desc = new PBString("Workorder created");
c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event_ret);
}
// Reached whenever the batch insert succeeded and no branch returned early. Failed sr_wor_t1_batch
// inserts, failed work order id updates and the hand-off functions' results do not change it.
return new PBInt(0);
}
}

/// <summary>
/// The function is static, so this constructor does no work.
/// </summary>
public c__f_rs_create_workorder()
{
}
}
