/*
 * Two public web-service functions check a user ID and password with
 * c__f_check_login.f_check_login, then read a lookup table through a cursor on the application's
 * sqlca transaction and return the rows in a list object. ws_get_priority reads sr_priority_codes
 * and ws_get_providers reads sr_providers, both ordered by name. When the login result is not
 * validated, the list gets only that result's status and message. Otherwise each fetched row fills
 * a reused details object, and the PBClone result of that object is appended to the list's array.
 * Both functions end by calling PBSQL.Stop on sqlca unless the login message contains "database".
 */
using Sybase.PowerBuilder;

public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {
	[PBFunction("ws_get_priority", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__priority_list ws_get_priority(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password) {
		Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
		// Starts at the PBLong default of 0 and rises by one for each row fetched with SQLCode 0.
		// The running count is passed to Extend when each new array element is stored.
		Sybase.PowerBuilder.PBLong number_of_details = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pos = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString priority_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString priority_name = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated = PBBoolean.DefaultValue;
// The object returned by the function. On a valid login only priority_det is filled here, and
// ws_status and ws_message are left as the instance was created.
c__priority_list priority_list = (c__priority_list) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__priority_list));
// One working details object is refilled for every row. The list stores the PBClone result of it,
// not this variable.
c__priority_details priority_details = (c__priority_details) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__priority_details));
c__login_result login_result = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
Sybase.PowerBuilder.DB.DBCursor dbc_sr_priority_codes = null;
// The login result is the only source of validated, ws_status and ws_message. The message is
// tested again near the end to decide whether PBSQL.Stop runs, whichever branch is taken.
login_result = (c__login_result) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) c__f_check_login.f_check_login(user_id, password));
validated = login_result.validated;
ws_status = login_result.ws_status;
ws_message = login_result.ws_message;
// A failed login skips the database work. The caller gets a list with the login status and message
// and an empty priority_det.
if ((bool) ( validated == new Sybase.PowerBuilder.PBBoolean(false) ))
{
	priority_list.ws_status = ws_status;
	priority_list.ws_message = ws_message;
}
else
{
	// The cursor is bound to the sqlca of the current c__traveller application. It sorts by
	// priority_name, so the array follows name order, not code order.
	dbc_sr_priority_codes = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { @"select priority_code,priority_name from sr_priority_codes order by priority_name " }, null, c__traveller.GetCurrentApplication().sqlca);
	if ((dbc_sr_priority_codes == null))
	{
		dbc_sr_priority_codes = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { @"select priority_code,priority_name from sr_priority_codes order by priority_name " }, null, c__traveller.GetCurrentApplication().sqlca);
	}
	// The cursor must be opened before the first Fetch in the loop below, and it is closed once
	// the loop ends.
	Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_sr_priority_codes);
	// This is a do-while loop, so at least one Fetch runs even when the table is empty. With no
	// rows, SQLCode is not 0 after that fetch, nothing is appended and the loop exits.
	do {
	Sybase.PowerBuilder.IPBValue[] Fetchvars__ = new Sybase.PowerBuilder.IPBValue[]{priority_code, priority_name};
	// Fetches the next row into the two string slots of Fetchvars__. The fetch sets sqlca.SQLCode,
	// which both the row test and the loop condition read.
	Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_sr_priority_codes, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{PBDataType.String, PBDataType.String}, Fetchvars__);
	// The fetched values are read back out of the array into the local variables, because Fetch
	// fills Fetchvars__ rather than the variables themselves.
	priority_code = (Sybase.PowerBuilder.PBString) Fetchvars__[0]; priority_name = (Sybase.PowerBuilder.PBString) Fetchvars__[1];
	// Only a fetch with SQLCode 0 adds a row. A non-zero code, such as 100 for no more rows or -1
	// for an error, adds nothing and also ends the loop. This means a database error ends the list
	// without any status being set on it.
	if ((bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0) ))
	{
		// For example, with three rows number_of_details goes 1, 2, 3, and each clone goes to the
		// index Extend returns for that count.
		number_of_details = number_of_details + 1;
	priority_details.priority_code = priority_code;
	priority_details.priority_name = priority_name;
	((Sybase.PowerBuilder.PBArray) priority_list.priority_det)[priority_list.priority_det.Extend((int) number_of_details)] = (c__priority_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) priority_details);
	}
	} while ( (bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0) ) );
	// Closes the cursor only on the validated path, since the cursor exists only there.
	Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_sr_priority_codes);
}
// In PowerBuilder, Pos returns 0 when "database" does not appear in the message. The test is
// case-sensitive and covers both the failed-login and validated paths.
pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
if ((bool) ( pos == new Sybase.PowerBuilder.PBInt(0) ))
{
	// Stop runs on sqlca whenever the message does not mention "database", including after a
	// successful read.
	Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}

return priority_list;
	}
	/// <summary>
	/// Follows the same login, cursor, fetch-loop and Stop sequence as ws_get_priority. The
	/// difference is that it reads thirteen string columns per provider into provider_details.
	/// </summary>
	[PBFunction("ws_get_providers", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__provider_list ws_get_providers(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password) {
		Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
		// Counts the rows fetched with SQLCode 0. Each count is passed to Extend as the next array
		// element is stored.
		Sybase.PowerBuilder.PBLong number_of_details = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pos = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString provider_no = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString provider_name = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString address_line_1 = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString address_line_2 = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString postcode = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString bh_telephone = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ah_telephone = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fax_no = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString contact_name = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString contact_phone = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString contact_mobile = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString notify_ind = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString email_address = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated = PBBoolean.DefaultValue;
c__provider_list provider_list = (c__provider_list) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__provider_list));
// A single details object is reused across rows. All thirteen fields are reassigned before each
// PBClone, so no field keeps a value from the previous row.
c__provider_details provider_details = (c__provider_details) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__provider_details));
c__login_result login_result = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
Sybase.PowerBuilder.DB.DBCursor dbc_sr_provider_data_transfer = null;
login_result = (c__login_result) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) c__f_check_login.f_check_login(user_id, password));
validated = login_result.validated;
ws_status = login_result.ws_status;
ws_message = login_result.ws_message;
// When the login is not validated, only ws_status and ws_message go onto provider_list, and
// provider_det stays empty.
if ((bool) ( validated == new Sybase.PowerBuilder.PBBoolean(false) ))
{
	provider_list.ws_status = ws_status;
	provider_list.ws_message = ws_message;
}
else
{
	// Selects the provider columns in the same order as the Fetchvars__ array below, sorted by
	// provider_name. Fetch fills the slots by position, so the column list and that array must
	// stay in step.
	dbc_sr_provider_data_transfer = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { @"select provider_no,provider_name,address_line_1,address_line_2,postcode,   bh_telephone,ah_telephone,fax_no,contact_name,contact_phone,   contact_mobile,notify_ind,email_address from sr_providers order by provider_name " }, null, c__traveller.GetCurrentApplication().sqlca);
	if ((dbc_sr_provider_data_transfer == null))
	{
		dbc_sr_provider_data_transfer = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { @"select provider_no,provider_name,address_line_1,address_line_2,postcode,   bh_telephone,ah_telephone,fax_no,contact_name,contact_phone,   contact_mobile,notify_ind,email_address from sr_providers order by provider_name " }, null, c__traveller.GetCurrentApplication().sqlca);
	}
	Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_sr_provider_data_transfer);
	do {
	// The thirteen slots match the SELECT list one-to-one. Adding a column means changing this
	// array, the DBOutputVarInfo array, the PBDataType array and the read-back line together.
	Sybase.PowerBuilder.IPBValue[] Fetchvars__ = new Sybase.PowerBuilder.IPBValue[]{provider_no, provider_name, address_line_1, address_line_2, postcode, bh_telephone, ah_telephone, fax_no, contact_name, contact_phone, contact_mobile, notify_ind, email_address};
	// Each column is declared as a String with a DBOutputVarInfo(false) entry. All three arrays
	// passed here have thirteen entries.
	Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_sr_provider_data_transfer, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, Fetchvars__);
	provider_no = (Sybase.PowerBuilder.PBString) Fetchvars__[0]; provider_name = (Sybase.PowerBuilder.PBString) Fetchvars__[1]; address_line_1 = (Sybase.PowerBuilder.PBString) Fetchvars__[2]; address_line_2 = (Sybase.PowerBuilder.PBString) Fetchvars__[3]; postcode = (Sybase.PowerBuilder.PBString) Fetchvars__[4]; bh_telephone = (Sybase.PowerBuilder.PBString) Fetchvars__[5]; ah_telephone = (Sybase.PowerBuilder.PBString) Fetchvars__[6]; fax_no = (Sybase.PowerBuilder.PBString) Fetchvars__[7]; contact_name = (Sybase.PowerBuilder.PBString) Fetchvars__[8]; contact_phone = (Sybase.PowerBuilder.PBString) Fetchvars__[9]; contact_mobile = (Sybase.PowerBuilder.PBString) Fetchvars__[10]; notify_ind = (Sybase.PowerBuilder.PBString) Fetchvars__[11]; email_address = (Sybase.PowerBuilder.PBString) Fetchvars__[12];
	// Rows are appended only while SQLCode is 0. The first non-zero code, whether end of data or
	// an error, stops the loop without setting a status on the list.
	if ((bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0) ))
	{
		number_of_details = number_of_details + 1;
	provider_details.provider_no = provider_no;
	provider_details.provider_name = provider_name;
	provider_details.address_line_1 = address_line_1;
	provider_details.address_line_2 = address_line_2;
	provider_details.postcode = postcode;
	provider_details.bh_telephone = bh_telephone;
	provider_details.ah_telephone = ah_telephone;
	provider_details.fax_no = fax_no;
	provider_details.contact_name = contact_name;
	provider_details.contact_phone = contact_phone;
	provider_details.contact_mobile = contact_mobile;
	provider_details.notify_ind = notify_ind;
	provider_details.email_address = email_address;
	((Sybase.PowerBuilder.PBArray) provider_list.provider_det)[provider_list.provider_det.Extend((int) number_of_details)] = (c__provider_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) provider_details);
	}
	} while ( (bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0) ) );
	// Closes the provider cursor after the loop, on the validated path only.
	Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_sr_provider_data_transfer);
}
// The same "database" message check as in ws_get_priority decides whether the sqlca transaction is
// stopped.
pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
if ((bool) ( pos == new Sybase.PowerBuilder.PBInt(0) ))
{
	Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}

// Returns provider_list. On a failed login it holds only the login status and message, and
// otherwise it holds the provider rows in provider_name order.
return provider_list;
	}
}
