/*
 * Serves an administrator login request: fixed credentials and required connection fields are
 * checked, ODBC settings are written into a local profile file, and the main database connection
 * is tested. f_check_login_v5 then decides the path. A rejected login raises a per-user
 * failed-attempt row in sr_merit_ini and, from the third failure, deactivates the account, marks
 * the officer inactive, audits it and can notify an administrator. An accepted login tests the
 * property-system connection, resets that row and fills officer details, settings, filters, roles,
 * permission flags, document-management status and backend links. Both validation paths end with
 * facility flags and return one c__merit_login.
 */
using System;

public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// The result has three status blocks, each with a ws_status and ws_message pair:
    /// merit_db_connection_result for the main database test, prop_db_connection_result for the
    /// property database, and login_dets for the user check. -1 with a message marks a rejected
    /// step and 0 marks success. An early return leaves every block it did not touch at the values
    /// the instance was created with. ojsyntax may be null or empty and then becomes PB. The four
    /// prop_ parameters are read only after validation succeeds.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_merit_login_v5", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__merit_login ws_merit_login_v5(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString server, Sybase.PowerBuilder.PBString database, Sybase.PowerBuilder.PBString db_user, Sybase.PowerBuilder.PBString db_pwd, Sybase.PowerBuilder.PBString ojsyntax, Sybase.PowerBuilder.PBString prop_server, Sybase.PowerBuilder.PBString prop_database, Sybase.PowerBuilder.PBString prop_db_user, Sybase.PowerBuilder.PBString prop_db_pwd) {
		Sybase.PowerBuilder.PBLong ll_login_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Reused for three separate counts: the failed-attempt counter, the check for an existing
		// attempt row after a good login, and the number of backend links. Each use first loads it
		// from a select, so a value left from an earlier use is never what a later test reads.
		Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Row index for the arrays filled from cursors: merit_ini_det, merit_roles and link_det.
		// It is reset to 0 before each cursor and pre-incremented for each good fetch, so each
		// array is filled from index 1 upward with no gaps.
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_filter_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Default action-window filter number, taken from the sr_user_display row with window_type
		// A. It stays at its declared default when no such row exists, and only a value above zero
		// goes into the filter-name query.
		Sybase.PowerBuilder.PBLong ll_act_filter = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_req_filter = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_edms_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_order_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_udf_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_facility_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Read twice from sr_user_options.merit_theme. The first read picks the RGB background
		// pair for login_dets. The second picks a theme name for officer_option_dets. Null or 0
		// skips the first mapping and gives Blue in the second.
		Sybase.PowerBuilder.PBInt li_theme = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_login_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dbparm = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ini_file = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_db_section = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_encrypted = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_section = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sys_property = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_prop_section = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_check_attempts = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_attempts = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_admin_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_admin_mail = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_class = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_available = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_alternate_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_char = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_password = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_centre_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_received_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_start_window = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_start_screen = Sybase.PowerBuilder.PBString.DefaultValue;
		// Holds the first RGB background string for login_dets.background_colour, and is later
		// reassigned to a theme name such as Blue. That later assignment binds a new string object
		// to the variable, so the background_colour field already filled keeps its RGB text.
		Sybase.PowerBuilder.PBString ls_colour = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_colour_2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_role_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_div_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dept_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_insurance_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_address_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_location_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_property_system = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ini_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ini_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_edms_system = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ticket = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_edms_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ini_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_role_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_alternate_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_window_type = Sybase.PowerBuilder.PBString.DefaultValue;
		// Comma-separated list of positive default filter numbers, request filter first. It is
		// built only from numbers converted with String, so it contains digits, commas and spaces
		// only.
		Sybase.PowerBuilder.PBString ls_filter_list = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_filter_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_req_dets_bef_sum = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_tablet_view = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_session_timeout = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_role_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_req_order = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_edms_in_use = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_link_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_numeric_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_centre_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_received_name = Sybase.PowerBuilder.PBString.DefaultValue;
		// Accumulates two lowercase hex digits per hash byte in the loop below. It is only ever
		// appended to, so the 32 bytes read add 64 characters after its declared default.
		Sybase.PowerBuilder.PBString ls_hash_hex = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_asset_system = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_prop_error = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_flag = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_unavail_from = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_unavail_to = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_check = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBInt li_index = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_low = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_high = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_byte = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBByte lbt_byte = Sybase.PowerBuilder.PBByte.DefaultValue;
		Sybase.PowerBuilder.PBBoundedCharArray lc_hex;
		// Two result holders for document-management calls. lstr_dorsarix_result receives the
		// ticket from the DorsaRix login step. lstr_edms_result receives the availability result
		// of whichever integration the configured system selects.
		c__ws_result lstr_dorsarix_result, lstr_edms_result;
		Sybase.PowerBuilder.PBTransaction ltr_trans = null;
		c__nvo_dorsarix lnv_dorsarix = null;
		c__nvo_trim lnv_trim = null;
		c__nvo_dataworks lnv_dataworks = null;
		c__nvo_objective lnv_objective = null;
		// Receives a clone of the f_hashstring result; its hashblob is read byte by byte to build
		// the hex password hash.
		c__hash_chk lstr_hash;
		c__merit_login lstr_login;
		c__login_result lstr_check;
		c__st_rs_req_mail lstr_mail;
		c__nvo_name_search lnv_name_search = null;
		// Cursors for site colours, APPLICATION ini rows, user display filters, dynamic filter
		// names, officer roles and backend links. Each is opened, read to the end and closed
		// within the success path.
		Sybase.PowerBuilder.DB.DBCursor lcur_colours = null, lcur_ini = null, lcur_display = null, lcur_filters = null, lcur_roles = null, lcur_links = null;
		// Scratch buffer for every embedded select and fetch. It is loaded with the target
		// variables, the PBSQL call writes the row's columns into it by position, and the casts
		// that follow copy each slot back into its variable. It is rebuilt before each statement
		// because its length matches that statement's column list and the type array passed with
		// it.
		Sybase.PowerBuilder.IPBValue[] lv_out;
		// The variables from here to ls_edms_choice each hold a copy of a value that one of the do
		// { } while (false) blocks below compares against fixed strings. A break leaves the block
		// at the first match, and the last statement inside each block is the fallback.
		Sybase.PowerBuilder.PBString ls_prop_code;
		Sybase.PowerBuilder.PBString ls_window_code;
		Sybase.PowerBuilder.PBInt li_theme_code;
		Sybase.PowerBuilder.PBString ls_asset_code;
		Sybase.PowerBuilder.PBString ls_colour_key, ls_edms_upper;
		Sybase.PowerBuilder.PBString ls_screen_code;
		Sybase.PowerBuilder.PBInt li_theme_choice;
		Sybase.PowerBuilder.PBString ls_edms_choice;
		// Builds the hex digit table. Sixteen one-character strings are loaded with bounds 1 to 16
		// and converted to a char array with bounds 0 to 15, so a nibble value indexes its own
		// digit directly: index 0 holds '0' and index 15 holds 'f'.
		lc_hex = (Sybase.PowerBuilder.PBBoundedCharArray)(new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 16 }), new Sybase.PowerBuilder.PBString[] { new Sybase.PowerBuilder.PBString("0"), new Sybase.PowerBuilder.PBString("1"), new Sybase.PowerBuilder.PBString("2"), new Sybase.PowerBuilder.PBString("3"), new Sybase.PowerBuilder.PBString("4"), new Sybase.PowerBuilder.PBString("5"), new Sybase.PowerBuilder.PBString("6"), new Sybase.PowerBuilder.PBString("7"), new Sybase.PowerBuilder.PBString("8"), new Sybase.PowerBuilder.PBString("9"), new Sybase.PowerBuilder.PBString("a"), new Sybase.PowerBuilder.PBString("b"), new Sybase.PowerBuilder.PBString("c"), new Sybase.PowerBuilder.PBString("d"), new Sybase.PowerBuilder.PBString("e"), new Sybase.PowerBuilder.PBString("f") })).ToBounded(typeof(Sybase.PowerBuilder.PBChar), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 0, 15 }));
		// The result structures are created through the current session. lstr_check, lstr_hash and
		// the two ws_result holders are later replaced by PBClone copies of function results, so
		// their first instances matter only on paths that never reach those calls.
		lstr_dorsarix_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		lstr_edms_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		lstr_hash = (c__hash_chk)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk));
		lstr_login = (c__merit_login)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__merit_login));
		lstr_check = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		lstr_mail = (c__st_rs_req_mail)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		// A fresh transaction object is placed in this instance's proptransobj field on every
		// call. When the property connection test fails, its SQLErrText is what the status message
		// and the error log quote.
		this.proptransobj = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
		// Name-search helper; in this method it is used only to set up the property-system
		// connection after the profile entries for that system have been written.
		lnv_name_search = (c__nvo_name_search)base.CreateInstance(typeof(c__nvo_name_search));
		// All profile reads and writes for both connections go to this one local file; its
		// [Databases] db1 entry names the section used for the main database.
		ls_ini_file = new Sybase.PowerBuilder.PBString("c:\\visiondb.ini");
		// user_id must equal the literal administrator; any other value ends the call here. It
		// gets status -1 and the same message as the password check, so the response does not show
		// which of the two was wrong. Because of this check, every later query keyed on user_id
		// runs for that single login name.
		if ((bool)(user_id != new Sybase.PowerBuilder.PBString("administrator"))) {
			lstr_login.merit_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			lstr_login.merit_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Invalid user_id/password combination");
			return lstr_login;
		}
		// Same response as a wrong user_id. Nothing has been written to the profile file or the
		// database yet, so a rejection here leaves no trace.
		if ((bool)(password != new Sybase.PowerBuilder.PBString("<ADMIN_PASSWORD>"))) {
			lstr_login.merit_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			lstr_login.merit_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Invalid user_id/password combination");
			return lstr_login;
		}
		// The connection fields are checked in the order server, database, then user and password,
		// and the first empty one returns. Only merit_db_connection_result is set, so login_dets
		// keeps the values it was created with.
		if ((bool)(server == new Sybase.PowerBuilder.PBString(""))) {
			lstr_login.merit_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			lstr_login.merit_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Server name required");
			return lstr_login;
		}
		if ((bool)(database == new Sybase.PowerBuilder.PBString(""))) {
			lstr_login.merit_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			lstr_login.merit_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Database name required");
			return lstr_login;
		}
		// Both sides of the | are evaluated, and either an empty db_user or an empty db_pwd
		// rejects the request.
		if ((bool)(db_user == new Sybase.PowerBuilder.PBString("") | db_pwd == new Sybase.PowerBuilder.PBString(""))) {
			lstr_login.merit_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			lstr_login.merit_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Database user id/password required");
			return lstr_login;
		}
		// Looks up the section name stored under [Databases] db1 with an empty fallback. That
		// empty-or-not result decides below whether this call creates the db1 entry or writes into
		// an existing section.
		ls_db_section = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini_file, new Sybase.PowerBuilder.PBString("Databases"), new Sybase.PowerBuilder.PBString("db1"), new Sybase.PowerBuilder.PBString(""));
		ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_ini_file, ls_db_section, new Sybase.PowerBuilder.PBString("Encrypted"), new Sybase.PowerBuilder.PBString("N"));
		// A null or empty ojsyntax becomes PB before it is upper-cased into the DBParm, so the
		// OJSyntax option is never empty.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ojsyntax) | ojsyntax == new Sybase.PowerBuilder.PBString(""))) {
			ojsyntax = new Sybase.PowerBuilder.PBString("PB");
		}
		// Builds the ODBC DBParm from the four connection parameters. Each value sits inside
		// braces in the ConnectString, OJSyntax is the upper-cased ojsyntax, and DisableBind=1,
		// Delimitidentifier and the DateTime format are fixed. For example, server SRV1, database
		// MAIN and ojsyntax ansi give a string that begins
		// ConnectString='Server={SRV1};Driver={SQL Server}... Database={MAIN} and contains
		// OJSyntax='ANSI'.
		ls_dbparm = new Sybase.PowerBuilder.PBString("ConnectString='Server={") + server + new Sybase.PowerBuilder.PBString("};Driver={SQL Server};Network=dbmssocn; Database={") + database + new Sybase.PowerBuilder.PBString("};UID={") + db_user + new Sybase.PowerBuilder.PBString("};PWD={") + db_pwd + new Sybase.PowerBuilder.PBString("}; APP={MeritCRM}',OJSyntax='") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ojsyntax) + new Sybase.PowerBuilder.PBString("',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
		// With no db1 entry, the database name itself becomes the section and is recorded as db1,
		// so later calls find it and write to the same section. With an existing entry, that named
		// section is reused even when the database parameter differs from it.
		if ((bool)(ls_db_section == new Sybase.PowerBuilder.PBString(""))) {
			ls_section = database;
			ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, new Sybase.PowerBuilder.PBString("Databases"), new Sybase.PowerBuilder.PBString("db1"), database));
		} else {
			ls_section = ls_db_section;
		}
		// Overwrites the chosen section with the settings just built: DBMS ODBC, empty LogID and
		// LogPass, the new DBParm, and Encrypted N. ll_rc takes each SetProfileString result but
		// is reassigned before it is read, so only the f_setup_transaction result below decides
		// success.
		ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_section, new Sybase.PowerBuilder.PBString("DBMS"), new Sybase.PowerBuilder.PBString("ODBC")));
		ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_section, new Sybase.PowerBuilder.PBString("LogID"), new Sybase.PowerBuilder.PBString("")));
		ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_section, new Sybase.PowerBuilder.PBString("LogPass"), new Sybase.PowerBuilder.PBString("")));
		ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_section, new Sybase.PowerBuilder.PBString("DBParm"), ls_dbparm));
		ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_section, new Sybase.PowerBuilder.PBString("Encrypted"), new Sybase.PowerBuilder.PBString("N")));
		// f_setup_transaction takes no arguments, so on this path the caller's connection values
		// can reach it only through the profile entries written just above. Those writes must
		// therefore stay before this call. Any non-zero result counts as a failed connection.
		ll_rc = new Sybase.PowerBuilder.PBLong(c__f_setup_transaction.f_setup_transaction());
		if ((bool)(ll_rc != new Sybase.PowerBuilder.PBLong(0))) {
			lstr_login.merit_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			lstr_login.merit_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Database connection test failed!");
			// The logged reason is the SQLErrText of the application's sqlca, read right after the
			// failed setup.
			c__f_rs_write_error_log.f_rs_write_error_log(new Sybase.PowerBuilder.PBString("Merit Database connection test failed: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText);
			// login_dets also gets -1 on this path, so a caller that reads only the login block
			// still sees the failure.
			lstr_login.login_dets.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			lstr_login.login_dets.ws_message = new Sybase.PowerBuilder.PBString("Error connecting to the database");
			return lstr_login;
		}
		// From here on the main connection block reports success, whatever happens to the login
		// check.
		lstr_login.merit_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(0);
		lstr_login.merit_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Database connection test successful!");
		// The credential check is delegated to f_check_login_v5 and its result is cloned. Its
		// validated flag chooses the branch, and its status and message are copied unchanged into
		// login_dets when validation fails.
		lstr_check = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login_v5.f_check_login_v5(user_id, password));
		lb_validated = lstr_check.validated;
		ll_login_status = lstr_check.ws_status;
		ls_login_message = lstr_check.ws_message;
		// Rejected login. This branch sets no officer details, permission flags or property
		// status. When it ends, control falls through to the facility counts after the success
		// branch and the result is returned.
		if ((bool)(lb_validated == new Sybase.PowerBuilder.PBBoolean(false))) {
			lstr_login.login_dets.ws_status = ll_login_status;
			lstr_login.login_dets.ws_message = ls_login_message;
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_officer_code };
			// Fetches the officer code with a case-insensitive user_id match, before any attempt
			// counting.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_officer_code = (Sybase.PowerBuilder.PBString)lv_out[0];
			// Attempts are counted only when the APPLICATION setting
			// TravellerLoginCheckLoginAttempts is Y; Y is also passed as the fallback. Any other
			// stored value skips both the counter and the lock.
			ls_check_attempts = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("TravellerLoginCheckLoginAttempts"), new Sybase.PowerBuilder.PBString("Y"));
			if ((bool)(ls_check_attempts == new Sybase.PowerBuilder.PBString("Y"))) {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_count };
				// Counts this user's TRAVELLERLOGINATTEMPTS rows in sr_merit_ini, comparing group
				// and name case-insensitively. Zero means this is the first recorded failure.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select count (*)    from sr_merit_ini    where upper (ini_group)= upper (", ")   and upper (ini_name)= 'TRAVELLERLOGINATTEMPTS' " }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				ll_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
				// First recorded failure: a row with ini_data '1' is inserted. The count is then
				// forced to 1 whatever the insert's outcome, so a failed insert still cannot
				// trigger the lock on this call. AutoCommit is switched off on the shared sqlca
				// beforehand, so the commit or rollback chosen by SQLCode ends the insert's
				// transaction.
				if ((bool)(ll_count == new Sybase.PowerBuilder.PBLong(0))) {
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
					Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "insert into sr_merit_ini (ini_group,ini_name,ini_data)   values (", ",'TRAVELLERLOGINATTEMPTS','1')" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, c__traveller.GetCurrentApplication().sqlca);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
						Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					} else {
						Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					ll_count = new Sybase.PowerBuilder.PBLong(1);
				} else {
					// Later failures read the stored text, parse it with Integer, add one and
					// write it back as text. For example, a stored '2' becomes 3 and is saved as
					// '3', which reaches the lock threshold below.
					lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_attempts };
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select ini_data     from sr_merit_ini    where upper (ini_group)= upper (", ")   and ini_name = 'TRAVELLERLOGINATTEMPTS' " }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_attempts = (Sybase.PowerBuilder.PBString)lv_out[0];
					ll_count = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.PBSystemFunctions.Integer(ls_attempts));
					++ll_count;
					ls_attempts = Sybase.PowerBuilder.PBSystemFunctions.String(ll_count);
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
					Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[3] { "update sr_merit_ini    set ini_data = ", "    where upper (ini_group)= upper (", ")   and ini_name = 'TRAVELLERLOGINATTEMPTS' " }, new Sybase.PowerBuilder.IPBValue[2] { ls_attempts, user_id }), new Sybase.PowerBuilder.IPBValue[2] { ls_attempts, user_id }, c__traveller.GetCurrentApplication().sqlca);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
						Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					} else {
						Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
				// Three or more recorded failures trigger the lock. Trace: the first failure
				// inserts '1', the second turns '1' into 2, and the third turns '2' into 3 and
				// locks. A fourth failure makes 4 and repeats the pb_user update, but the officer
				// steps below run only while status_ind is still Y, so a successful earlier update
				// means no second notice.
				if ((bool)(ll_count >= new Sybase.PowerBuilder.PBLong(3))) {
					// Marks the login inactive in pb_user, matching login_id case-insensitively.
					// It runs in the manual transaction left by AutoCommit false above. The
					// officer lookup, audit and notice follow only when SQLCode is 0 and the
					// change is committed.
					Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "update pb_user    set active_flag = 'I'    where upper (login_id)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, c__traveller.GetCurrentApplication().sqlca);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
						Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_officer_code, ls_status_ind, ls_surname, ls_given_names };
						// Re-reads the officer row for the status flag and the names used in the
						// notice. Null names are replaced with empty strings so that the message
						// concatenated from them is not made null.
						Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select responsible_code,status_ind,surname,given_names     from sr_responsible    where upper (user_id)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[4] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[4] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ls_officer_code = (Sybase.PowerBuilder.PBString)lv_out[0];
						ls_status_ind = (Sybase.PowerBuilder.PBString)lv_out[1];
						ls_surname = (Sybase.PowerBuilder.PBString)lv_out[2];
						ls_given_names = (Sybase.PowerBuilder.PBString)lv_out[3];
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)) {
							ls_surname = new Sybase.PowerBuilder.PBString("");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_given_names)) {
							ls_given_names = new Sybase.PowerBuilder.PBString("");
						}
						// Only an officer whose status_ind is still Y is terminated and set to N.
						// An officer already inactive gets no further update, audit entry or mail.
						if ((bool)(ls_status_ind == new Sybase.PowerBuilder.PBString("Y"))) {
							Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "update sr_responsible    set terminate_ind = 'Y',   status_ind = 'N'    where responsible_code = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { ls_officer_code }), new Sybase.PowerBuilder.IPBValue[1] { ls_officer_code }, c__traveller.GetCurrentApplication().sqlca);
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
								Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								// Audits the change under OFFICER/AVAILABILITY for the officer
								// code, from Status: Active to the inactive text. user_id is
								// passed by reference.
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new Sybase.PowerBuilder.PBString("OFFICER"), new Sybase.PowerBuilder.PBString("AVAILABILITY"), new Sybase.PowerBuilder.PBString("CRMWEB LOGIN ATTEMPT"), new Sybase.PowerBuilder.PBString("M"), ls_officer_code, new Sybase.PowerBuilder.PBString("Status: Active"), new Sybase.PowerBuilder.PBString("Status: Inactive due to 3 consective failed log-in attempts"));
								lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_admin_code };
								// sr_parameters names the administrator officer who receives the
								// notice. The query has no where clause and reads a single value.
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select responsible_code     from sr_parameters " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
								ls_admin_code = (Sybase.PowerBuilder.PBString)lv_out[0];
								// The notice is sent only when an administrator code is set. The
								// mail structure is addressed by officer code through s_officer_id
								// and tagged with provider LOGIN ATTEMPT.
								if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_admin_code) | ls_admin_code == new Sybase.PowerBuilder.PBString(""))) {
									lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_admin_mail };
									Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select mail_id     from sr_responsible    where responsible_code = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { ls_admin_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { ls_admin_code }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
									ls_admin_mail = (Sybase.PowerBuilder.PBString)lv_out[0];
									lstr_mail.s_officer_id = ls_admin_code;
									lstr_mail.s_provider = new Sybase.PowerBuilder.PBString("LOGIN ATTEMPT");
									// The message names the officer from the null-safe names above
									// and lists the screens to use to reactivate them. Its lines
									// are separated with CR LF pairs.
									lstr_mail.s_message = ls_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_surname + new Sybase.PowerBuilder.PBString(" has 3 failed login attempts. Officer is now In-active in Merit.") + new Sybase.PowerBuilder.PBString("\r\n\r\nPlease open the officer summary via Administration>>Officer>>Officer Details.") + new Sybase.PowerBuilder.PBString("\r\nTick 'Include Inactive Officers' to find the officer. ") + new Sybase.PowerBuilder.PBString("\r\nOfficer Summary>>Show>>Availability>>Modify>>Available = Yes, Status = Active.") + new Sybase.PowerBuilder.PBString("\r\n\r\nCRM Web Login attempt will be recorded in Audit.");
									c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
								}
							} else {
								// If terminating the officer fails, that change is rolled back and
								// no audit entry or mail follows. The pb_user change committed
								// earlier stays in place.
								Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					} else {
						// If the pb_user update fails it is rolled back and the officer record is
						// left as it was.
						Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
		} else {
			// Accepted login. The property section is chosen, the property connection is tested,
			// and then every remaining result block is filled. A property failure is reported but
			// does not stop the login.
			ls_ini_file = new Sybase.PowerBuilder.PBString("c:\\visiondb.ini");
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_sys_property };
			// Reads the property-system code from sr_parameters; it is trimmed before the mapping
			// below.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select sys_property     from sr_parameters " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_sys_property = (Sybase.PowerBuilder.PBString)lv_out[0];
			// Maps the trimmed code to the profile section that will hold the property DBParm. F
			// and Z share Fujitsu, V and W share Authority, and any unlisted code, including an
			// empty one, gives None.
			ls_prop_code = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_sys_property);
			do {
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("A"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Aquarate");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("C"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Community");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("P"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Proclaim");
					break;
				}
				// Two codes lead to the same section here; the | evaluates both comparisons.
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("F") | ls_prop_code == new Sybase.PowerBuilder.PBString("Z"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Fujitsu");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("G"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Prop.Gov");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("S"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Generic");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("V") | ls_prop_code == new Sybase.PowerBuilder.PBString("W"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Authority");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("B"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Pathway");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("D"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Pathway_Oracle");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("M"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Council Manager");
					break;
				}
				if ((bool)(ls_prop_code == new Sybase.PowerBuilder.PBString("L"))) {
					ls_prop_section = new Sybase.PowerBuilder.PBString("Lynx");
					break;
				}
				// Fallback for unrecognised codes; the property settings are then written to a
				// section named None.
				ls_prop_section = new Sybase.PowerBuilder.PBString("None");
			} while (false);
			// Unlike the main connection checks, these do not return. Each failing check sets -1
			// and overwrites the message, so the last failing check is the one reported. For
			// example, an empty prop_server together with an empty prop_db_pwd leaves the message
			// Database user id/password required.
			if ((bool)(prop_server == new Sybase.PowerBuilder.PBString(""))) {
				lstr_login.prop_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				lstr_login.prop_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Server name required");
				lb_prop_error = new Sybase.PowerBuilder.PBBoolean(true);
			}
			if ((bool)(prop_database == new Sybase.PowerBuilder.PBString(""))) {
				lstr_login.prop_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				lstr_login.prop_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Database name required");
				lb_prop_error = new Sybase.PowerBuilder.PBBoolean(true);
			}
			// Either an empty property user or an empty property password counts as missing.
			if ((bool)(prop_db_user == new Sybase.PowerBuilder.PBString("") | prop_db_pwd == new Sybase.PowerBuilder.PBString(""))) {
				lstr_login.prop_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				lstr_login.prop_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Database user id/password required");
				lb_prop_error = new Sybase.PowerBuilder.PBBoolean(true);
			}
			// Any failed field check skips the whole property setup and test, but the login
			// continues.
			if ((bool)(lb_prop_error == new Sybase.PowerBuilder.PBBoolean(false))) {
				// Built the same way as the main DBParm, except OJSyntax is always PB regardless
				// of the ojsyntax parameter. The settings are written into the section chosen from
				// sys_property.
				ls_dbparm = new Sybase.PowerBuilder.PBString("ConnectString='Server={") + prop_server + new Sybase.PowerBuilder.PBString("};Driver={SQL Server};Network=dbmssocn; Database={") + prop_database + new Sybase.PowerBuilder.PBString("};UID={") + prop_db_user + new Sybase.PowerBuilder.PBString("};PWD={") + prop_db_pwd + new Sybase.PowerBuilder.PBString("}; APP={MeritCRM}',OJSyntax='PB',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
				ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_prop_section, new Sybase.PowerBuilder.PBString("DBMS"), new Sybase.PowerBuilder.PBString("ODBC")));
				ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_prop_section, new Sybase.PowerBuilder.PBString("LogID"), new Sybase.PowerBuilder.PBString("")));
				ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_prop_section, new Sybase.PowerBuilder.PBString("LogPass"), new Sybase.PowerBuilder.PBString("")));
				ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_prop_section, new Sybase.PowerBuilder.PBString("DBParm"), ls_dbparm));
				ll_rc = new Sybase.PowerBuilder.PBLong(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_ini_file, ls_prop_section, new Sybase.PowerBuilder.PBString("Encrypted"), new Sybase.PowerBuilder.PBString("N")));
				// The property connection is set up only after its profile entries are written. A
				// non-zero result is stored as the status as it is, so the status can be any
				// non-zero value rather than only -1.
				ll_rc = new Sybase.PowerBuilder.PBLong(lnv_name_search.of_setup_propsys_connection());
				if ((bool)(ll_rc != new Sybase.PowerBuilder.PBLong(0))) {
					lstr_login.prop_db_connection_result.ws_status = ll_rc;
					// The failure message quotes SQLErrText from the proptransobj field created at
					// the top of this call, followed by the DBParm built above; the log entry gets
					// only the error text.
					lstr_login.prop_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Property Database connection test failed: ") + this.proptransobj.SQLErrText + new Sybase.PowerBuilder.PBString(" DBParm=") + ls_dbparm;
					c__f_rs_write_error_log.f_rs_write_error_log(new Sybase.PowerBuilder.PBString("Property Database connection failure: ") + this.proptransobj.SQLErrText);
				} else {
					lstr_login.prop_db_connection_result.ws_status = new Sybase.PowerBuilder.PBInt(0);
					lstr_login.prop_db_connection_result.ws_message = new Sybase.PowerBuilder.PBString("Property Database connection test successful!");
				}
			}
			// A separate transaction object copies DBMS, Database, ServerName and DBParm from the
			// application's sqlca.
			ltr_trans = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			ltr_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			ltr_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects the copied transaction. It is stopped and destroyed at the end of this
			// branch, so any return added in between would need the same cleanup.
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltr_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_officer_code, ls_surname, ls_given_names, ls_responsible_code, ls_class, ls_security_group, ls_available, ldt_unavail_from, ldt_unavail_to, ls_alternate_officer };
			// Loads the officer row whose user_id matches case-insensitively. responsible_code is
			// read twice, into ls_officer_code and ls_responsible_code. status_ind is read into
			// ls_available, so availability starts as the officer's status flag.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select responsible_code,surname,given_names,responsible_code,class_code,security_group,status_ind,unavail_from,unavail_to,other_officer     from sr_responsible    WHERE Upper (user_id)= Upper (", ")" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[10] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[10] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_officer_code = (Sybase.PowerBuilder.PBString)lv_out[0];
			ls_surname = (Sybase.PowerBuilder.PBString)lv_out[1];
			ls_given_names = (Sybase.PowerBuilder.PBString)lv_out[2];
			ls_responsible_code = (Sybase.PowerBuilder.PBString)lv_out[3];
			ls_class = (Sybase.PowerBuilder.PBString)lv_out[4];
			ls_security_group = (Sybase.PowerBuilder.PBString)lv_out[5];
			ls_available = (Sybase.PowerBuilder.PBString)lv_out[6];
			ldt_unavail_from = (Sybase.PowerBuilder.PBDateTime)lv_out[7];
			ldt_unavail_to = (Sybase.PowerBuilder.PBDateTime)lv_out[8];
			ls_alternate_officer = (Sybase.PowerBuilder.PBString)lv_out[9];
			// ls_officer keeps the code for the roles cursor; ls_officer_code is later used as the
			// ini group for per-officer settings.
			ls_officer = ls_officer_code;
			// Nulls become empty strings so the matching result fields are never null.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)) {
				ls_surname = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_given_names)) {
				ls_given_names = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_class)) {
				ls_class = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_alternate_officer)) {
				ls_alternate_officer = new Sybase.PowerBuilder.PBString("");
			}
			// Availability defaults to N when the status column is null.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_available)) {
				ls_available = new Sybase.PowerBuilder.PBString("N");
			}
			// Only a class code whose first character is an asterisk is passed on; any other code
			// is blanked. For example, *SUP stays *SUP while SUP becomes empty.
			if ((bool)(ls_class == new Sybase.PowerBuilder.PBString(""))) {
			} else {
				ls_char = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_class, new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBLong(1));
				if ((bool)(ls_char != new Sybase.PowerBuilder.PBString("*"))) {
					ls_class = new Sybase.PowerBuilder.PBString("");
				}
			}
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_password };
			// Reads the stored password with an exact login_id match; the officer lookup above
			// upper-cases both sides. The value is only hashed below, and the plain password field
			// of the result is set to empty.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select password     from pb_user    WHERE login_id = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_password = (Sybase.PowerBuilder.PBString)lv_out[0];
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_data_group };
			// Reads the DATAGRP value for the officer's security group, or empty when it is null.
			// It is stored in login_dets.data_group before the variable is reused for the
			// permission checks.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " }, new Sybase.PowerBuilder.IPBValue[1] { ls_security_group }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { ls_security_group }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_data_group = (Sybase.PowerBuilder.PBString)lv_out[0];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_data_group)) {
				ls_data_group = new Sybase.PowerBuilder.PBString("");
			}
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_centre_code, ls_received_code, ls_start_window, li_theme };
			// Reads the user's preferred centre, how-received code, start window and theme from
			// sr_user_options with an exact user_id match.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select centre_code,received_code,start_window,merit_theme     from sr_user_options    where user_id = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[4] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[4] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Int }, c__traveller.GetCurrentApplication().sqlca);
			ls_centre_code = (Sybase.PowerBuilder.PBString)lv_out[0];
			ls_received_code = (Sybase.PowerBuilder.PBString)lv_out[1];
			ls_start_window = (Sybase.PowerBuilder.PBString)lv_out[2];
			li_theme = (Sybase.PowerBuilder.PBInt)lv_out[3];
			// A null start window becomes empty, so the mapping below falls through to its
			// default.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_start_window) == new Sybase.PowerBuilder.PBBoolean(true))) {
				ls_start_window = new Sybase.PowerBuilder.PBString("");
			}
			ls_window_code = ls_start_window;
			// Maps the stored start window to login_dets.initial_screen without upper-casing. A,
			// C, W and F are recognised, and anything else, including empty, gives Action Intray.
			// The later mapping for officer_option_dets upper-cases the value and also knows H and
			// B.
			do {
				if ((bool)(ls_window_code == new Sybase.PowerBuilder.PBString("A"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Action Intray");
					break;
				}
				if ((bool)(ls_window_code == new Sybase.PowerBuilder.PBString("C"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Request Intray");
					break;
				}
				if ((bool)(ls_window_code == new Sybase.PowerBuilder.PBString("W"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("New Request");
					break;
				}
				if ((bool)(ls_window_code == new Sybase.PowerBuilder.PBString("F"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Field Task List");
					break;
				}
				// Default for unknown, lowercase or empty start-window codes.
				ls_start_screen = new Sybase.PowerBuilder.PBString("Action Intray");
			} while (false);
			// Themes 1 to 3 have their own colour pairs, and 4 or any other non-zero value gives
			// the white and grey pair. Null or 0 skips the block and leaves both colour variables
			// at their declared defaults.
			if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_theme) | li_theme == new Sybase.PowerBuilder.PBInt(0)))) {
				li_theme_code = li_theme;
				do {
					if ((bool)(li_theme_code == new Sybase.PowerBuilder.PBInt(1))) {
						ls_colour = new Sybase.PowerBuilder.PBString("221, 236, 254");
						ls_colour_2 = new Sybase.PowerBuilder.PBString("129, 169, 226");
						break;
					}
					if ((bool)(li_theme_code == new Sybase.PowerBuilder.PBInt(2))) {
						ls_colour = new Sybase.PowerBuilder.PBString("204, 217, 173");
						ls_colour_2 = new Sybase.PowerBuilder.PBString("183, 198, 145");
						break;
					}
					if ((bool)(li_theme_code == new Sybase.PowerBuilder.PBInt(3))) {
						ls_colour = new Sybase.PowerBuilder.PBString("196, 200, 212");
						ls_colour_2 = new Sybase.PowerBuilder.PBString("153, 151, 181");
						break;
					}
					if ((bool)(li_theme_code == new Sybase.PowerBuilder.PBInt(4))) {
						ls_colour = new Sybase.PowerBuilder.PBString("255, 255, 255");
						ls_colour_2 = new Sybase.PowerBuilder.PBString("213, 210, 202");
						break;
					}
					// Values above 4, or negative ones, share the same pair as theme 4.
					ls_colour = new Sybase.PowerBuilder.PBString("255, 255, 255");
					ls_colour_2 = new Sybase.PowerBuilder.PBString("213, 210, 202");
				} while (false);
			}
			// The role name comes from common codes of type 07 and is looked up only for a
			// non-empty security group; otherwise default_role_name keeps its created value.
			if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_security_group) | ls_security_group == new Sybase.PowerBuilder.PBString("")))) {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_role_name };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' " }, new Sybase.PowerBuilder.IPBValue[1] { ls_security_group }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { ls_security_group }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_role_name = (Sybase.PowerBuilder.PBString)lv_out[0];
				lstr_login.login_dets.default_role_name = ls_role_name;
			}
			ldt_check = ldt_unavail_from;
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Year(Sybase.PowerBuilder.PBSystemFunctions.Date(ldt_check)) == new Sybase.PowerBuilder.PBInt(1900) | Sybase.PowerBuilder.PBSystemFunctions.Year(Sybase.PowerBuilder.PBSystemFunctions.Date(ldt_check)) == new Sybase.PowerBuilder.PBInt(1))) {
				ldt_check.SetNull();
			}
			// This check can only lower availability to N. When it returns true, the status-based
			// value read from sr_responsible is kept.
			lb_flag = c__f_rs_chk_officer_availability.f_rs_chk_officer_availability(ls_officer_code);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(false))) {
				ls_available = new Sybase.PowerBuilder.PBString("N");
			}
			// The plain password field is blanked, and only the hex hash of the stored password is
			// returned.
			lstr_login.login_dets.password = new Sybase.PowerBuilder.PBString("");
			// The stored password is hashed by f_hashstring; the loop below reads bytes 1 to 32 of
			// its hashblob.
			lstr_hash = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_hashstring.f_hashstring(ls_password));
			// Blob positions start at 1, so the loop reads positions 1 through 32 inclusive and
			// each byte adds two digits.
			li_index = new Sybase.PowerBuilder.PBInt(1);
			while ((bool)(li_index <= new Sybase.PowerBuilder.PBInt(32))) {
				// GetByte writes the byte at position li_index into lbt_byte by reference; it is
				// widened to an int before the nibble arithmetic.
				Sybase.PowerBuilder.PBSystemFunctions.GetByte(lstr_hash.hashblob, (Sybase.PowerBuilder.PBULong)li_index, ref lbt_byte);
				li_byte = (Sybase.PowerBuilder.PBInt)lbt_byte;
				// Splits the byte into nibbles. For byte 171, low is 171 mod 16 = 11 and high is
				// (171 - 11) / 16 = 10, so 'a' then 'b' are appended. For byte 5 the digits are
				// '0' then '5', so every byte keeps exactly two digits.
				li_low = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Mod((Sybase.PowerBuilder.PBDouble)li_byte, (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(16));
				li_high = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDouble)(li_byte - li_low) / (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(16));
				// High nibble first, then low, each looked up directly in the 0-based digit table.
				ls_hash_hex += (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBChar)((Sybase.PowerBuilder.PBArray)lc_hex)[(Sybase.PowerBuilder.PBLong)li_high] + (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBChar)((Sybase.PowerBuilder.PBArray)lc_hex)[(Sybase.PowerBuilder.PBLong)li_low];
				++li_index;
			}
			// Copies the officer, options and display values gathered above into login_dets. The
			// availability dates are passed on exactly as read.
			lstr_login.login_dets.hash_password = ls_hash_hex;
			lstr_login.login_dets.surname = ls_surname;
			lstr_login.login_dets.given_name = ls_given_names;
			lstr_login.login_dets.@class = ls_class;
			lstr_login.login_dets.data_group = ls_data_group;
			lstr_login.login_dets.security_group = ls_security_group;
			lstr_login.login_dets.responsible_code = ls_responsible_code;
			lstr_login.login_dets.initial_screen = ls_start_screen;
			lstr_login.login_dets.available_ind = ls_available;
			lstr_login.login_dets.avail_from = ldt_unavail_from;
			lstr_login.login_dets.avail_to = ldt_unavail_to;
			lstr_login.login_dets.alternate_officer = ls_alternate_officer;
			// The alternate officer's name is looked up even when the code is empty; the same
			// lookup is repeated for officer_option_dets further down.
			lstr_login.login_dets.alternate_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_alternate_officer);
			lstr_login.login_dets.centre_code = ls_centre_code;
			lstr_login.login_dets.how_received_code = ls_received_code;
			lstr_login.login_dets.background_colour = ls_colour;
			lstr_login.login_dets.background_colour_2 = ls_colour_2;
			// Marks the login as accepted. Later steps add data to the result but never change
			// this status.
			lstr_login.login_dets.ws_message = new Sybase.PowerBuilder.PBString("");
			lstr_login.login_dets.ws_status = new Sybase.PowerBuilder.PBInt(0);
			lstr_login.login_dets.validated = new Sybase.PowerBuilder.PBBoolean(true);
			// The centre name is looked up only for a non-empty centre code; otherwise centre_name
			// keeps its created value.
			if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_centre_code) | ls_centre_code == new Sybase.PowerBuilder.PBString("")))) {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_centre_name };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select centre_name     from sr_centre_type    where centre_code = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { ls_centre_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { ls_centre_code }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_centre_name = (Sybase.PowerBuilder.PBString)lv_out[0];
				lstr_login.login_dets.centre_name = ls_centre_name;
			}
			// The how-received name is looked up only for a non-empty received code.
			if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_received_code) | ls_received_code == new Sybase.PowerBuilder.PBString("")))) {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_received_name };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select received_name     from sr_how_received    where received_code = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { ls_received_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { ls_received_code }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_received_name = (Sybase.PowerBuilder.PBString)lv_out[0];
				lstr_login.login_dets.how_received_name = ls_received_name;
			}
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_div_name, ls_dept_name };
			// Site labels for division and department come from the sr_site_setup row with
			// system_code S.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select t_div,t_dep     from sr_site_setup    where system_code = 'S' " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[2] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[2] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_div_name = (Sybase.PowerBuilder.PBString)lv_out[0];
			ls_dept_name = (Sybase.PowerBuilder.PBString)lv_out[1];
			// A missing or empty label falls back to the generic words Division and Department.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_div_name) | ls_div_name == new Sybase.PowerBuilder.PBString(""))) {
				ls_div_name = new Sybase.PowerBuilder.PBString("Division");
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_dept_name) | ls_dept_name == new Sybase.PowerBuilder.PBString(""))) {
				ls_dept_name = new Sybase.PowerBuilder.PBString("Department");
			}
			lstr_login.login_dets.div_name = ls_div_name;
			lstr_login.login_dets.dept_name = ls_dept_name;
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_insurance_officer, ls_name_type, ls_address_type, ls_location_type, ls_property_system };
			// Reads sr_parameters again for the insurance officer, the default name, address and
			// location types, and the property-system code.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select insurance_officer,wb_ntype,wb_atype,wb_ltype,sys_property     from sr_parameters " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[5] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[5] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_insurance_officer = (Sybase.PowerBuilder.PBString)lv_out[0];
			ls_name_type = (Sybase.PowerBuilder.PBString)lv_out[1];
			ls_address_type = (Sybase.PowerBuilder.PBString)lv_out[2];
			ls_location_type = (Sybase.PowerBuilder.PBString)lv_out[3];
			ls_property_system = (Sybase.PowerBuilder.PBString)lv_out[4];
			// Any non-empty insurance officer turns insurance notification on; the officer code
			// itself is not returned.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_insurance_officer) | ls_insurance_officer == new Sybase.PowerBuilder.PBString(""))) {
				lstr_login.login_dets.notify_insurance = new Sybase.PowerBuilder.PBString("N");
			} else {
				lstr_login.login_dets.notify_insurance = new Sybase.PowerBuilder.PBString("Y");
			}
			// Property-number search is enabled only for codes P and L. This compares the code as
			// read, without the trim used for the section mapping.
			if ((bool)(ls_property_system == new Sybase.PowerBuilder.PBString("P") | ls_property_system == new Sybase.PowerBuilder.PBString("L"))) {
				lstr_login.login_dets.search_prop_no = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.login_dets.search_prop_no = new Sybase.PowerBuilder.PBString("N");
			}
			// The raw property-system code is returned alongside the login, separate from the
			// section name used for the connection.
			lstr_login.property_system = ls_property_system;
			lstr_login.login_dets.def_name_type = ls_name_type;
			lstr_login.login_dets.def_address_type = ls_address_type;
			lstr_login.login_dets.def_location_type = ls_location_type;
			// Maps the APPLICATION ASSETTYPE setting from a product name to a one-letter code. The
			// comparison is exact and case-sensitive.
			ls_asset_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("ASSETTYPE"), new Sybase.PowerBuilder.PBString(""));
			ls_asset_code = ls_asset_system;
			// For example, T1 Assets gives T and T1 Assets - Web Service gives S. A missing
			// setting or an unlisted name gives an empty code.
			do {
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("Hansen"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("H");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("Asset"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("A");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("HansenIT"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("I");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("Confirm"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("C");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("Conquest"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("Q");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("T1 Assets"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("T");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("T1 Assets - Web Service"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("S");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("Assetic"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("E");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("Reflect"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("R");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("FieldTec - WMS"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("W");
					break;
				}
				if ((bool)(ls_asset_code == new Sybase.PowerBuilder.PBString("T1 Work Request"))) {
					ls_asset_system = new Sybase.PowerBuilder.PBString("U");
					break;
				}
				ls_asset_system = new Sybase.PowerBuilder.PBString("");
			} while (false);
			// An empty asset_system means no recognised asset system is configured.
			lstr_login.asset_system = ls_asset_system;
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_count };
			// A successful login resets the attempt counter: an existing row is set to '0',
			// otherwise a row holding '0' is inserted. The next failure then goes through the
			// update path and 0 becomes 1, so three more failures are still needed to lock.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select count (*)    from sr_merit_ini    where upper (ini_group)= upper (", ")   and upper (ini_name)= 'TRAVELLERLOGINATTEMPTS' " }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
			// AutoCommit was switched off just above, so each branch ends its own transaction with
			// a commit or rollback chosen by SQLCode.
			if ((bool)(ll_count == new Sybase.PowerBuilder.PBLong(0))) {
				Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "insert into sr_merit_ini (ini_group,ini_name,ini_data)   values (", ",'TRAVELLERLOGINATTEMPTS','0')" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				} else {
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			} else {
				// Resetting to '0' rather than deleting keeps one row per user, so a later failure
				// updates it instead of inserting.
				Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "update sr_merit_ini    set ini_data = '0'    where upper (ini_group)= upper (", ")   and ini_name = 'TRAVELLERLOGINATTEMPTS' " }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				} else {
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// Records the successful login entry for this user.
			c__f_rs_write_log_entry.f_rs_write_log_entry(user_id);
			// Reads every SITE COLOUR row from sr_merit_ini. The loop fetches until SQLCode is
			// non-zero, which is 100 after the last row or negative on an error, and only rows
			// fetched with SQLCode 0 are applied.
			lcur_colours = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[1] { "select ini_name,ini_data from sr_merit_ini where upper (ini_group)= 'SITE COLOUR' " }, null, c__traveller.GetCurrentApplication().sqlca);
			if (lcur_colours == null) {
				lcur_colours = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[1] { "select ini_name,ini_data from sr_merit_ini where upper (ini_group)= 'SITE COLOUR' " }, null, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_colours);
			do {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_ini_name, ls_ini_data };
				// Each fetch overwrites the name and data variables, so a failed fetch leaves
				// stale values that the SQLCode test then keeps from being applied.
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_colours, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[2] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, lv_out);
				ls_ini_name = (Sybase.PowerBuilder.PBString)lv_out[0];
				ls_ini_data = (Sybase.PowerBuilder.PBString)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
					// Names are trimmed and upper-cased before matching, so ' actSumBandBClose '
					// matches ACTSUMBANDBCLOSE. Thirty names are recognised. An unknown name is
					// ignored, and a repeated name overwrites the earlier value.
					ls_colour_key = Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_ini_name));
					if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("ACTSUMBANDBCLOSE"))) {
						lstr_login.login_dets.actband_close = ls_ini_data;
					} else {
						if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("ACTSUMBANDBESC"))) {
							lstr_login.login_dets.actband_esc = ls_ini_data;
						} else {
							if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("ACTSUMBANDBODUE"))) {
								lstr_login.login_dets.actband_odue = ls_ini_data;
							} else {
								if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("ACTSUMBANDBOPEN"))) {
									lstr_login.login_dets.actband_open = ls_ini_data;
								} else {
									if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("ACTSUMBANDBSUSP"))) {
										lstr_login.login_dets.actband_susp = ls_ini_data;
									} else {
										if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("REQSUMBANDBCLOSE"))) {
											lstr_login.login_dets.reqband_close = ls_ini_data;
										} else {
											if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("REQSUMBANDBESC"))) {
												lstr_login.login_dets.reqband_esc = ls_ini_data;
											} else {
												if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("REQSUMBANDBODUE"))) {
													lstr_login.login_dets.reqband_odue = ls_ini_data;
												} else {
													if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("REQSUMBANDBOPEN"))) {
														lstr_login.login_dets.reqband_open = ls_ini_data;
													} else {
														if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("REQSUMBANDBSUSP"))) {
															lstr_login.login_dets.reqband_susp = ls_ini_data;
														} else {
															// Intray keys with B after ACT or REQ fill the
															// _background fields; the keys without B fill the
															// plain text-colour fields.
															if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTBCLOSE"))) {
																lstr_login.login_dets.actlist_close_background = ls_ini_data;
															} else {
																if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTBESC"))) {
																	lstr_login.login_dets.actlist_esc_background = ls_ini_data;
																} else {
																	if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTBODUE"))) {
																		lstr_login.login_dets.actlist_odue_background = ls_ini_data;
																	} else {
																		if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTBOPEN"))) {
																			lstr_login.login_dets.actlist_open_background = ls_ini_data;
																		} else {
																			if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTBSUSP"))) {
																				lstr_login.login_dets.actlist_susp_background = ls_ini_data;
																			} else {
																				if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTCLOSE"))) {
																					lstr_login.login_dets.actlist_close = ls_ini_data;
																				} else {
																					if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTESC"))) {
																						lstr_login.login_dets.actlist_esc = ls_ini_data;
																					} else {
																						if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTODUE"))) {
																							lstr_login.login_dets.actlist_odue = ls_ini_data;
																						} else {
																							if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTOPEN"))) {
																								lstr_login.login_dets.actlist_open = ls_ini_data;
																							} else {
																								if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYACTSUSP"))) {
																									lstr_login.login_dets.actlist_susp = ls_ini_data;
																								} else {
																									if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQBCLOSE"))) {
																										lstr_login.login_dets.reqlist_close_background = ls_ini_data;
																									} else {
																										if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQBESC"))) {
																											lstr_login.login_dets.reqlist_esc_background = ls_ini_data;
																										} else {
																											if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQBODUE"))) {
																												lstr_login.login_dets.reqlist_odue_background = ls_ini_data;
																											} else {
																												if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQBOPEN"))) {
																													lstr_login.login_dets.reqlist_open_background = ls_ini_data;
																												} else {
																													if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQBSUSP"))) {
																														lstr_login.login_dets.reqlist_susp_background = ls_ini_data;
																													} else {
																														if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQCLOSE"))) {
																															lstr_login.login_dets.reqlist_close = ls_ini_data;
																														} else {
																															if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQESC"))) {
																																lstr_login.login_dets.reqlist_esc = ls_ini_data;
																															} else {
																																if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQODUE"))) {
																																	lstr_login.login_dets.reqlist_odue = ls_ini_data;
																																} else {
																																	if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQOPEN"))) {
																																		lstr_login.login_dets.reqlist_open = ls_ini_data;
																																	} else {
																																		if ((bool)(ls_colour_key == new Sybase.PowerBuilder.PBString("INTRAYREQSUSP"))) {
																																			lstr_login.login_dets.reqlist_susp = ls_ini_data;
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)));
			// Closing after the loop releases the cursor before the next one is opened on the same
			// sqlca.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_colours);
			// A DorsaRix login is attempted only when the DocMgmt System setting, upper-cased, is
			// DORSARIX. For any other system, edms_login is not set here.
			ls_edms_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString("None"));
			ls_edms_upper = Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_edms_system);
			if ((bool)(ls_edms_upper == new Sybase.PowerBuilder.PBString("DORSARIX"))) {
				lstr_dorsarix_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));
				ls_ticket = lstr_dorsarix_result.dorsarix_ticket;
				ls_edms_message = lstr_dorsarix_result.ws_message;
				if ((bool)(ls_ticket != new Sybase.PowerBuilder.PBString(""))) {
					lstr_login.login_dets.edms_login = new Sybase.PowerBuilder.PBInt(0);
				} else {
					// With no ticket, edms_login is -1 only when the upper-cased message contains
					// the phrase about user name and password. Any other failure message gives 0,
					// the same as a successful login.
					ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_edms_message), new Sybase.PowerBuilder.PBString("MAKE SURE YOUR USER NAME AND PASSWORD ARE CORRECT"));
					if ((bool)(ll_pos > new Sybase.PowerBuilder.PBLong(0))) {
						lstr_login.login_dets.edms_login = new Sybase.PowerBuilder.PBInt(-1);
					} else {
						lstr_login.login_dets.edms_login = new Sybase.PowerBuilder.PBInt(0);
					}
				}
			}
			// Copies every APPLICATION row from sr_merit_ini into merit_ini_det, one entry per
			// fetched row, with the same fetch-until-non-zero loop as the colours.
			ll_row = new Sybase.PowerBuilder.PBLong(0);
			lcur_ini = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c5", new string[1] { "select ini_group,ini_name,ini_data from sr_merit_ini where upper (ini_group)= 'APPLICATION' " }, null, c__traveller.GetCurrentApplication().sqlca);
			if (lcur_ini == null) {
				lcur_ini = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c5", new string[1] { "select ini_group,ini_name,ini_data from sr_merit_ini where upper (ini_group)= 'APPLICATION' " }, null, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_ini);
			do {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_ini_group, ls_ini_name, ls_ini_data };
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_ini, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[3] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[3] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, lv_out);
				ls_ini_group = (Sybase.PowerBuilder.PBString)lv_out[0];
				ls_ini_name = (Sybase.PowerBuilder.PBString)lv_out[1];
				ls_ini_data = (Sybase.PowerBuilder.PBString)lv_out[2];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
					// The same Extend((int)ll_row) index is used for all three fields, so group,
					// name and data from one row land in one entry; three rows fill entries 1 to
					// 3.
					++ll_row;
					((c__merit_ini_details)lstr_login.merit_ini_det[lstr_login.merit_ini_det.Extend((int)ll_row)]).ini_group = ls_ini_group;
					((c__merit_ini_details)lstr_login.merit_ini_det[lstr_login.merit_ini_det.Extend((int)ll_row)]).ini_name = ls_ini_name;
					((c__merit_ini_details)lstr_login.merit_ini_det[lstr_login.merit_ini_det.Extend((int)ll_row)]).ini_data = ls_ini_data;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)));
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_ini);
			// Availability was already defaulted to N for a null value above; this keeps
			// officer_option_dets non-null.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_available)) {
				ls_available = new Sybase.PowerBuilder.PBString("N");
			}
			// officer_option_dets repeats availability, dates and alternate officer for the
			// options screen, using the security group as the role code.
			lstr_login.officer_option_dets.available_ind = ls_available;
			lstr_login.officer_option_dets.unavailable_from = ldt_unavail_from;
			lstr_login.officer_option_dets.unavailable_to = ldt_unavail_to;
			lstr_login.officer_option_dets.alternate_officer_code = ls_alternate_officer;
			lstr_login.officer_option_dets.role_code = ls_security_group;
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_role_desc };
			// This description lookup matches code_code alone, unlike the role-name lookup above,
			// which also requires code type 07.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select code_desc     from sr_common_codes    where code_code = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { ls_security_group }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { ls_security_group }, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_role_desc = (Sybase.PowerBuilder.PBString)lv_out[0];
			lstr_login.officer_option_dets.role_name = ls_role_desc;
			ls_alternate_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_alternate_officer);
			lstr_login.officer_option_dets.alternate_officer_name = ls_alternate_name;
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_start_window, li_theme };
			// Start window and theme are read again from sr_user_options for the options block; a
			// null start window again becomes empty.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select start_window,merit_theme     from sr_user_options    where user_id = ", " " }, new Sybase.PowerBuilder.IPBValue[1] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[2] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1] { user_id }, lv_out, new Sybase.PowerBuilder.PBDataType[2] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Int }, c__traveller.GetCurrentApplication().sqlca);
			ls_start_window = (Sybase.PowerBuilder.PBString)lv_out[0];
			li_theme = (Sybase.PowerBuilder.PBInt)lv_out[1];
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_start_window) == new Sybase.PowerBuilder.PBBoolean(true))) {
				ls_start_window = new Sybase.PowerBuilder.PBString("");
			}
			// The name is chosen from the upper-cased copy, but start_screen_code keeps the value
			// as stored. For example, a stored h gives start_screen Home and start_screen_code h.
			// H and B are recognised here though not in the earlier mapping.
			ls_screen_code = Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_start_window);
			do {
				if ((bool)(ls_screen_code == new Sybase.PowerBuilder.PBString("A"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Action Intray");
					break;
				}
				if ((bool)(ls_screen_code == new Sybase.PowerBuilder.PBString("C"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Request Intray");
					break;
				}
				if ((bool)(ls_screen_code == new Sybase.PowerBuilder.PBString("W"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("New Request");
					break;
				}
				if ((bool)(ls_screen_code == new Sybase.PowerBuilder.PBString("H"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Home");
					break;
				}
				if ((bool)(ls_screen_code == new Sybase.PowerBuilder.PBString("B"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Business List");
					break;
				}
				if ((bool)(ls_screen_code == new Sybase.PowerBuilder.PBString("F"))) {
					ls_start_screen = new Sybase.PowerBuilder.PBString("Field Task List");
					break;
				}
				// Unknown or empty codes give Action Intray here too.
				ls_start_screen = new Sybase.PowerBuilder.PBString("Action Intray");
			} while (false);
			lstr_login.officer_option_dets.start_screen = ls_start_screen;
			lstr_login.officer_option_dets.start_screen_code = ls_start_window;
			// Themes 1 to 4 map to Blue, Olive, Silver and Classic, and any other non-zero value
			// gives Blue.
			if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_theme) | li_theme == new Sybase.PowerBuilder.PBInt(0)))) {
				li_theme_choice = li_theme;
				do {
					if ((bool)(li_theme_choice == new Sybase.PowerBuilder.PBInt(1))) {
						ls_colour = new Sybase.PowerBuilder.PBString("Blue");
						break;
					}
					if ((bool)(li_theme_choice == new Sybase.PowerBuilder.PBInt(2))) {
						ls_colour = new Sybase.PowerBuilder.PBString("Olive");
						break;
					}
					if ((bool)(li_theme_choice == new Sybase.PowerBuilder.PBInt(3))) {
						ls_colour = new Sybase.PowerBuilder.PBString("Silver");
						break;
					}
					if ((bool)(li_theme_choice == new Sybase.PowerBuilder.PBInt(4))) {
						ls_colour = new Sybase.PowerBuilder.PBString("Classic");
						break;
					}
					ls_colour = new Sybase.PowerBuilder.PBString("Blue");
				} while (false);
			} else {
				// Null or 0 also gives Blue, so colour_theme is always set.
				ls_colour = new Sybase.PowerBuilder.PBString("Blue");
			}
			lstr_login.officer_option_dets.colour_theme = ls_colour;
			// Reads the user's display rows for window types A and C. A sets the default action
			// filter and C the request filter, and when several rows share a type the last one
			// fetched wins.
			lcur_display = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[2] { "select init_filter_no,window_type from sr_user_display where user_id = ", " and window_type in ('A','C')" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }, c__traveller.GetCurrentApplication().sqlca);
			if (lcur_display == null) {
				lcur_display = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[2] { "select init_filter_no,window_type from sr_user_display where user_id = ", " and window_type in ('A','C')" }, new Sybase.PowerBuilder.IPBValue[1] { user_id }, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_display);
			do {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_filter_no, ls_window_type };
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_display, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[2] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String }, lv_out);
				ll_filter_no = (Sybase.PowerBuilder.PBLong)lv_out[0];
				ls_window_type = (Sybase.PowerBuilder.PBString)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
					// Only types A and C are selected, so the else test covers the only other case
					// the query can return.
					if ((bool)(ls_window_type == new Sybase.PowerBuilder.PBString("A"))) {
						ll_act_filter = ll_filter_no;
					} else {
						if ((bool)(ls_window_type == new Sybase.PowerBuilder.PBString("C"))) {
							ll_req_filter = ll_filter_no;
						}
					}
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)));
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_display);
			lstr_login.officer_option_dets.def_req_filter_code = ll_req_filter;
			lstr_login.officer_option_dets.def_act_filter_code = ll_act_filter;
			// Request filter first, then action filter, separated by a comma. For example, request
			// 12 and action 7 give '12, 7', and only action 7 gives '7'. Zero or negative numbers
			// are left out.
			if ((bool)(ll_req_filter > new Sybase.PowerBuilder.PBLong(0))) {
				ls_filter_list = Sybase.PowerBuilder.PBSystemFunctions.String(ll_req_filter);
			}
			if ((bool)(ll_act_filter > new Sybase.PowerBuilder.PBLong(0))) {
				if ((bool)(ls_filter_list == new Sybase.PowerBuilder.PBString(""))) {
					ls_filter_list = Sybase.PowerBuilder.PBSystemFunctions.String(ll_act_filter);
				} else {
					ls_filter_list += new Sybase.PowerBuilder.PBString(", ") + Sybase.PowerBuilder.PBSystemFunctions.String(ll_act_filter);
				}
			}
			// The number list is placed in the statement text, prepared on the application's sqlsa
			// and opened as a dynamic cursor.
			ls_sql = new Sybase.PowerBuilder.PBString("select filter_name, filter_no from sr_filters where filter_no in (") + ls_filter_list + new Sybase.PowerBuilder.PBString(")");
			lcur_filters = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			// The statement is prepared after the cursor object is created and before it is
			// opened; the open names the prepared statement.
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
			if (lcur_filters == null) {
				lcur_filters = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_filters, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_mycursor"), null);
			do {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_filter_name, ll_filter_no };
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_filters, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[2] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long }, lv_out);
				ls_filter_name = (Sybase.PowerBuilder.PBString)lv_out[0];
				ll_filter_no = (Sybase.PowerBuilder.PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
					// When both defaults are the same number, the action test matches first, so
					// only def_act_filter_name is set and def_req_filter_name keeps its created
					// value.
					if ((bool)(ll_filter_no == ll_act_filter)) {
						lstr_login.officer_option_dets.def_act_filter_name = ls_filter_name;
					} else {
						if ((bool)(ll_filter_no == ll_req_filter)) {
							lstr_login.officer_option_dets.def_req_filter_name = ls_filter_name;
						}
					}
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)));
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_filters);
			// Per-officer settings use the officer code as the ini group. The fallbacks are N for
			// showing request details before the summary, MOBILE for the tablet view and 5 for the
			// session timeout.
			ls_req_dets_bef_sum = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_officer_code, new Sybase.PowerBuilder.PBString("TRAVREQDETBEFSUM"), new Sybase.PowerBuilder.PBString("N"));
			lstr_login.officer_option_dets.req_dets_bef_sum = ls_req_dets_bef_sum;
			ls_tablet_view = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_officer_code, new Sybase.PowerBuilder.PBString("TRAVTABLETVIEW"), new Sybase.PowerBuilder.PBString("MOBILE"));
			lstr_login.officer_option_dets.tablet_view = ls_tablet_view;
			ls_session_timeout = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_officer_code, new Sybase.PowerBuilder.PBString("TRAVELLERSESSIONTIMEOUT"), new Sybase.PowerBuilder.PBString("5"));
			// The five screen entries that follow are fixed: F, H, W, C and A in that order for
			// every user. Their C and A names differ from the names used for the start screens.
			lstr_login.officer_option_dets.session_timeout = ls_session_timeout;
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(1)]).screen_code = new Sybase.PowerBuilder.PBString("F");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(1)]).screen_name = new Sybase.PowerBuilder.PBString("Field Task List");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(2)]).screen_code = new Sybase.PowerBuilder.PBString("H");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(2)]).screen_name = new Sybase.PowerBuilder.PBString("Home");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(3)]).screen_code = new Sybase.PowerBuilder.PBString("W");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(3)]).screen_name = new Sybase.PowerBuilder.PBString("New Request");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(4)]).screen_code = new Sybase.PowerBuilder.PBString("C");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(4)]).screen_name = new Sybase.PowerBuilder.PBString("Request List");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(5)]).screen_code = new Sybase.PowerBuilder.PBString("A");
			((c__screen_details)lstr_login.screen_dets[lstr_login.screen_dets.Extend(5)]).screen_name = new Sybase.PowerBuilder.PBString("Task List");
			// Reset so merit_roles is filled from index 1.
			ll_row = new Sybase.PowerBuilder.PBLong(0);
			// Lists the officer's roles with their descriptions, ordered by description. The left
			// join keeps a role whose code has no common-code row, and its description then comes
			// back null.
			lcur_roles = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[2] { "select sec_grp_code,code_desc    from sr_officer_role    left join sr_common_codes on sr_officer_role.sec_grp_code = sr_common_codes.code_code    where officer_code = ", "    order by code_desc asc " }, new Sybase.PowerBuilder.IPBValue[1] { ls_officer }, c__traveller.GetCurrentApplication().sqlca);
			if (lcur_roles == null) {
				lcur_roles = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[2] { "select sec_grp_code,code_desc    from sr_officer_role    left join sr_common_codes on sr_officer_role.sec_grp_code = sr_common_codes.code_code    where officer_code = ", "    order by code_desc asc " }, new Sybase.PowerBuilder.IPBValue[1] { ls_officer }, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_roles);
			do {
				lv_out = new Sybase.PowerBuilder.IPBValue[] { ls_role_code, ls_role_desc };
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_roles, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[2] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, lv_out);
				ls_role_code = (Sybase.PowerBuilder.PBString)lv_out[0];
				ls_role_desc = (Sybase.PowerBuilder.PBString)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
					++ll_row;
					((c__officer_role_details)lstr_login.merit_roles[lstr_login.merit_roles.Extend((int)ll_row)]).role_code = ls_role_code;
					((c__officer_role_details)lstr_login.merit_roles[lstr_login.merit_roles.Extend((int)ll_row)]).role_name = ls_role_desc;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)));
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_roles);
			// From here ls_data_group holds the security group code, not the DATAGRP value read
			// earlier. login_dets.data_group already holds that earlier value, and every
			// permission check below passes the security group.
			ls_data_group = ls_security_group;
			// Each check passes a system, function and sub-function code with the group to
			// f_rs_chk_if_able and stores Y when it returns true, N otherwise. Every
			// traveller_security_det flag is therefore set on each accepted login. The checks are
			// independent, so their order does not change any result.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW"), new Sybase.PowerBuilder.PBString("ACT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.allow_action = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.allow_action = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW"), new Sybase.PowerBuilder.PBString("REQ"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.allow_request = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.allow_request = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW"), new Sybase.PowerBuilder.PBString("SEARCH"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.allow_search = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.allow_search = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW"), new Sybase.PowerBuilder.PBString("CPWD"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.allow_cpwd = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.allow_cpwd = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW"), new Sybase.PowerBuilder.PBString("SETTINGS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.allow_settings = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.allow_settings = new Sybase.PowerBuilder.PBString("N");
			}
			// TRAVELLER ALLOW1 rights control which optional areas are shown: field tasks, report
			// list, dashboard, videos, bookings and site settings.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW1"), new Sybase.PowerBuilder.PBString("FIELD"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_field_task = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_field_task = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW1"), new Sybase.PowerBuilder.PBString("RPTLIST"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_report_list = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_report_list = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW1"), new Sybase.PowerBuilder.PBString("DASH"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_dash_board = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_dash_board = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW1"), new Sybase.PowerBuilder.PBString("VIDEOS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_videos = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_videos = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW1"), new Sybase.PowerBuilder.PBString("BOOKING"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_bookings = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_bookings = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("ALLOW1"), new Sybase.PowerBuilder.PBString("SITESET"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_site_settings = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_site_settings = new Sybase.PowerBuilder.PBString("N");
			}
			// Messages are checked against the CORRESPOND system rather than TRAVELLER.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("CORRESPOND"), new Sybase.PowerBuilder.PBString("MESSAGE"), new Sybase.PowerBuilder.PBString("ALLOW"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_messages = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_messages = new Sybase.PowerBuilder.PBString("N");
			}
			// TRAVELLER VIEW rights cover viewing actions, requests, names, addresses and
			// properties.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("VIEW"), new Sybase.PowerBuilder.PBString("ACT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_action = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_action = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("VIEW"), new Sybase.PowerBuilder.PBString("REQ"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_request = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_request = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("VIEW"), new Sybase.PowerBuilder.PBString("NAME"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_name = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_name = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("VIEW"), new Sybase.PowerBuilder.PBString("ADDR"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_address = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_address = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("VIEW"), new Sybase.PowerBuilder.PBString("PROP"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_property = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_property = new Sybase.PowerBuilder.PBString("N");
			}
			// TRAVELLER MAINT rights cover attachments, comments, new requests and actions,
			// completing and reassigning actions, user-defined fields, priority and exclusion.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("ATT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_attachment = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_attachment = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("COMM"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_comment = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_comment = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("NREQ"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_new_request = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_new_request = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("CACT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_comp_action = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_comp_action = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("NACT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_new_action = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_new_action = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("RACT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_reassign_action = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_reassign_action = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("UDF"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_udf = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_udf = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("PRIORITY"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_priority = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_priority = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("EXCLUDE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_exclude = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_exclude = new Sybase.PowerBuilder.PBString("N");
			}
			// TRAVELLER MAINT2 rights cover description, recategorising, reopening and deleting
			// requests and actions, and name matching.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("DESC"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_desc = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_desc = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("RECAT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_recat = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_recat = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("REQOPEN"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_req_reopen = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_req_reopen = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("REQDEL"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_req_del = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_req_del = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("ACTOPEN"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_act_reopen = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_act_reopen = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("ACTDEL"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_act_del = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_act_del = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("NMATCH"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_name_match = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_name_match = new Sybase.PowerBuilder.PBString("N");
			}
			// TRAVELLER MAINT3 rights cover audit viewing, maintaining and deleting attachments
			// and comments, modifying user-defined fields and showing the reference number.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT3"), new Sybase.PowerBuilder.PBString("AUDIT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_audit = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_audit = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT3"), new Sybase.PowerBuilder.PBString("MATT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_attachment = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_attachment = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT3"), new Sybase.PowerBuilder.PBString("MCOMM"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.maint_comment = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.maint_comment = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT3"), new Sybase.PowerBuilder.PBString("DATT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.delete_attachment = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.delete_attachment = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT3"), new Sybase.PowerBuilder.PBString("DCOMM"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.delete_comment = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.delete_comment = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT3"), new Sybase.PowerBuilder.PBString("MUDF"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.mod_udf = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.mod_udf = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT3"), new Sybase.PowerBuilder.PBString("REFNO"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_reference_no = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_reference_no = new Sybase.PowerBuilder.PBString("N");
			}
			// This MAINT2 right sits after the MAINT3 block; since each check is independent, its
			// position changes nothing.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT2"), new Sybase.PowerBuilder.PBString("REQACT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_request_show_actions = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_request_show_actions = new Sybase.PowerBuilder.PBString("N");
			}
			// TRAVELLER MAINT4 rights cover notifications, documents, customer details, personal
			// preferences, count-only display, request type and officer details.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("NOTIFICATION"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_notifications = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_notifications = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("DOCUMENTS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_documents = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_documents = new Sybase.PowerBuilder.PBString("N");
			}
			// A granted CUSTDETS right stores Y in hide_customer_details; Y here means the right
			// was granted.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("CUSTDETS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.hide_customer_details = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.hide_customer_details = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("PREFCENTRE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.my_pref_centre = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.my_pref_centre = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("PREFHOW"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.my_pref_how_received = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.my_pref_how_received = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("PREFAVAIL"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.my_pref_availability = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.my_pref_availability = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("SHOWCOUNT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_count_only = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_count_only = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("SHOWREQTYPE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_request_type = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_request_type = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT4"), new Sybase.PowerBuilder.PBString("VIEWOFFDETS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.view_officer_details = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.view_officer_details = new Sybase.PowerBuilder.PBString("N");
			}
			// TRAVELLER MAINT5 rights cover adding attachments, comments and notifications,
			// modifying names, and suspending or activating actions.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT5"), new Sybase.PowerBuilder.PBString("ADDATTACH"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.add_attach = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.add_attach = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT5"), new Sybase.PowerBuilder.PBString("ADDCOMMENT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.add_comment = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.add_comment = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT5"), new Sybase.PowerBuilder.PBString("ADDNOTIFY"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.add_notification = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.add_notification = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT5"), new Sybase.PowerBuilder.PBString("MODNAME"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.modify_name = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.modify_name = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT5"), new Sybase.PowerBuilder.PBString("ACTSUSPEND"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.suspend_activate = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.suspend_activate = new Sybase.PowerBuilder.PBString("N");
			}
			// Launching the property system is decided by a WORKBENCH right, not a TRAVELLER one.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK3"), new Sybase.PowerBuilder.PBString("LINKED"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.launch_prop_sys = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.launch_prop_sys = new Sybase.PowerBuilder.PBString("N");
			}
			// Request linking is checked against the REQDET system.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("REQDET"), new Sybase.PowerBuilder.PBString("LINK"), new Sybase.PowerBuilder.PBString("ADD"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.request_link = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.request_link = new Sybase.PowerBuilder.PBString("N");
			}
			// OLOOK MTAB rights control each item of the add-in tab: the tab itself, home, new
			// request, refresh, reports, current tasks and requests, work done today and search.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("VIEW"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_merit_tab = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_merit_tab = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("HOME"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_home = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_home = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("NREQ"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_new_request = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_new_request = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("REF"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_refresh = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_refresh = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("RPTS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_reports = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_reports = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("CTASK"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_current_tasks = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_current_tasks = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("CREQS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_current_requests = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_current_requests = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("WDONE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_workdone_today = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_workdone_today = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("MTAB"), new Sybase.PowerBuilder.PBString("SRCH"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_search = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_search = new Sybase.PowerBuilder.PBString("N");
			}
			// OLOOK OTHER2 rights cover basic and advanced search, auto polling, received and sent
			// emails, the calendar and the calendar map.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("OTHER2"), new Sybase.PowerBuilder.PBString("BSRCH"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_basic_search = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_basic_search = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("OTHER2"), new Sybase.PowerBuilder.PBString("ASRCH"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_advanced_search = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_advanced_search = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("OTHER2"), new Sybase.PowerBuilder.PBString("APOLL"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_auto_poll = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_auto_poll = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("OTHER2"), new Sybase.PowerBuilder.PBString("RECV"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_emails_received = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_emails_received = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("OTHER2"), new Sybase.PowerBuilder.PBString("SENT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_emails_sent = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_emails_sent = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("OTHER2"), new Sybase.PowerBuilder.PBString("CAL"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_calendar = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_calendar = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("OLOOK"), new Sybase.PowerBuilder.PBString("OTHER2"), new Sybase.PowerBuilder.PBString("CMAP"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.outlook_calendar_map = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.outlook_calendar_map = new Sybase.PowerBuilder.PBString("N");
			}
			// The remaining WORKBENCH rights are spread over function codes WORK1 to WORK7, so the
			// function code must match exactly for each flag.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK1"), new Sybase.PowerBuilder.PBString("ICON"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.create_request = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.create_request = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK2"), new Sybase.PowerBuilder.PBString("AFAC"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.add_facility = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.add_facility = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK1"), new Sybase.PowerBuilder.PBString("COUNT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.count_only = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.count_only = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK7"), new Sybase.PowerBuilder.PBString("COUNTMORE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.count_more = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.count_more = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK6"), new Sybase.PowerBuilder.PBString("LINK"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.link_names = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.link_names = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK1"), new Sybase.PowerBuilder.PBString("STATS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.other_stats = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.other_stats = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK4"), new Sybase.PowerBuilder.PBString("PRIORITY"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.priority = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.priority = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK3"), new Sybase.PowerBuilder.PBString("PROVIDER"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.provider = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.provider = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK2"), new Sybase.PowerBuilder.PBString("QUICK"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.quick_request = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.quick_request = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK6"), new Sybase.PowerBuilder.PBString("REFNO"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_ref_no = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_ref_no = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK3"), new Sybase.PowerBuilder.PBString("REQTYPE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_req_type = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_req_type = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK1"), new Sybase.PowerBuilder.PBString("SAVE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.save_more = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.save_more = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK5"), new Sybase.PowerBuilder.PBString("JAWS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.use_jaws = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.use_jaws = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK7"), new Sybase.PowerBuilder.PBString("NATY"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_name_type = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_name_type = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK7"), new Sybase.PowerBuilder.PBString("PROPNO"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_property_no = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_property_no = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK4"), new Sybase.PowerBuilder.PBString("WORK"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_workflow = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_workflow = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK5"), new Sybase.PowerBuilder.PBString("ASUM"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_address_dets = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_address_dets = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK6"), new Sybase.PowerBuilder.PBString("NSUM"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_name_dets = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_name_dets = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK4"), new Sybase.PowerBuilder.PBString("HIST"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.history = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.history = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK4"), new Sybase.PowerBuilder.PBString("SGIS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_gis = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_gis = new Sybase.PowerBuilder.PBString("N");
			}
			// A granted EDMS right stores Y in disable_edms_link; Y means the right was granted.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK7"), new Sybase.PowerBuilder.PBString("EDMS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.disable_edms_link = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.disable_edms_link = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK3"), new Sybase.PowerBuilder.PBString("SETTING"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_settings = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_settings = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK2"), new Sybase.PowerBuilder.PBString("SCENTRE"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_centre = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_centre = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK3"), new Sybase.PowerBuilder.PBString("SHOW"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_how_received = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_how_received = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK3"), new Sybase.PowerBuilder.PBString("SINPUT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_input_date = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_input_date = new Sybase.PowerBuilder.PBString("N");
			}
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK7"), new Sybase.PowerBuilder.PBString("SKNOW"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_knowledge = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_knowledge = new Sybase.PowerBuilder.PBString("N");
			}
			// Resubmission is checked against the ACTWORK system.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ACTWORK"), new Sybase.PowerBuilder.PBString("GEN"), new Sybase.PowerBuilder.PBString("MSUBMIT"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.allow_resubmit = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.allow_resubmit = new Sybase.PowerBuilder.PBString("N");
			}
			// Business display uses TRAVELLER MAINT6.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT6"), new Sybase.PowerBuilder.PBString("SBUSINESS"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_business = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_business = new Sybase.PowerBuilder.PBString("N");
			}
			// Allocation from the intray is checked against the ACTGEN system.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ACTGEN"), new Sybase.PowerBuilder.PBString("WEB"), new Sybase.PowerBuilder.PBString("ALLOCINTRY"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.allow_allocation = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.allow_allocation = new Sybase.PowerBuilder.PBString("N");
			}
			// This is the last permission check; the flags not set before it have all been set by
			// now.
			lb_flag = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("WORKBENCH"), new Sybase.PowerBuilder.PBString("WORK4"), new Sybase.PowerBuilder.PBString("ADESC"), ls_data_group);
			if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
				lstr_login.traveller_security_det.show_addr_desc = new Sybase.PowerBuilder.PBString("Y");
			} else {
				lstr_login.traveller_security_det.show_addr_desc = new Sybase.PowerBuilder.PBString("N");
			}
			// The new-request field order is a digit string read per user, with 12345 as the
			// fallback. Positions 1 to 5 give the order of issue, description, name and address,
			// location and notification. For example, 21345 puts description first and issue
			// second.
			ls_req_order = c__f_rs_get_ini_value.f_rs_get_ini_value(user_id, new Sybase.PowerBuilder.PBString("TravellerNewReqOrder"), new Sybase.PowerBuilder.PBString("12345"));
			ll_pos = new Sybase.PowerBuilder.PBLong(1);
			while ((bool)(ll_pos <= new Sybase.PowerBuilder.PBLong(5))) {
				// Mid returns one character per position; a string shorter than five characters
				// gives empty characters for the missing positions.
				ls_char = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_req_order, ll_pos, new Sybase.PowerBuilder.PBLong(1));
				if ((bool)(ll_pos == new Sybase.PowerBuilder.PBLong(1))) {
					lstr_login.screen_settings_det.request_order_issue = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_char);
				} else {
					if ((bool)(ll_pos == new Sybase.PowerBuilder.PBLong(2))) {
						lstr_login.screen_settings_det.request_order_desc = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_char);
					} else {
						if ((bool)(ll_pos == new Sybase.PowerBuilder.PBLong(3))) {
							lstr_login.screen_settings_det.request_order_name_addr = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_char);
						} else {
							if ((bool)(ll_pos == new Sybase.PowerBuilder.PBLong(4))) {
								lstr_login.screen_settings_det.request_order_location = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_char);
							} else {
								if ((bool)(ll_pos == new Sybase.PowerBuilder.PBLong(5))) {
									// Only the fifth position has an explicit fallback: an empty
									// character gives notification order 5. For example, a
									// four-digit setting such as 2134 still gives 5 here.
									if ((bool)(ls_char == new Sybase.PowerBuilder.PBString(""))) {
										lstr_login.screen_settings_det.request_order_notification = new Sybase.PowerBuilder.PBLong(5);
									} else {
										lstr_login.screen_settings_det.request_order_notification = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_char);
									}
								}
							}
						}
					}
				}
				++ll_pos;
			}
			ls_edms_in_use = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InUse"), new Sybase.PowerBuilder.PBString("N"));
			// The system name is read again without upper-casing, so the dispatch below matches
			// exact spellings only. A stored DORSARIX passes the upper-cased test above but not
			// the DorsaRix test here, and would fall to the default.
			ls_edms_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString("None"));
			ls_edms_choice = ls_edms_system;
			// Each recognised system creates its own helper and checks whether it is available. On
			// success, ws_edms_system gets the short name. On a negative status, edms_message gets
			// the helper's message and ws_edms_system keeps its created value.
			do {
				if ((bool)(ls_edms_choice == new Sybase.PowerBuilder.PBString("DorsaRix"))) {
					lnv_dorsarix = (c__nvo_dorsarix)base.CreateInstance(typeof(c__nvo_dorsarix));
					lstr_edms_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_dorsarix.of_chk_available(user_id));
					ls_edms_message = lstr_edms_result.ws_message;
					ll_edms_status = lstr_edms_result.ws_status;
					// A negative status stops here, so the system name is not published when the
					// integration reports it is unavailable.
					if ((bool)(ll_edms_status < new Sybase.PowerBuilder.PBLong(0))) {
						lstr_login.edms_message = ls_edms_message;
						break;
					}
					lstr_login.ws_edms_system = new Sybase.PowerBuilder.PBString("DorsaRix");
					break;
				}
				// TrimContext6 is published under the shorter name Trim; the availability check
				// for this helper takes no user.
				if ((bool)(ls_edms_choice == new Sybase.PowerBuilder.PBString("TrimContext6"))) {
					lnv_trim = (c__nvo_trim)base.CreateInstance(typeof(c__nvo_trim));
					lstr_edms_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_trim.of_chk_available());
					ls_edms_message = lstr_edms_result.ws_message;
					ll_edms_status = lstr_edms_result.ws_status;
					if ((bool)(ll_edms_status < new Sybase.PowerBuilder.PBLong(0))) {
						lstr_login.edms_message = ls_edms_message;
						break;
					}
					lstr_login.ws_edms_system = new Sybase.PowerBuilder.PBString("Trim");
					break;
				}
				if ((bool)(ls_edms_choice == new Sybase.PowerBuilder.PBString("Dataworks"))) {
					lnv_dataworks = (c__nvo_dataworks)base.CreateInstance(typeof(c__nvo_dataworks));
					lstr_edms_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_dataworks.of_chk_available());
					ls_edms_message = lstr_edms_result.ws_message;
					ll_edms_status = lstr_edms_result.ws_status;
					if ((bool)(ll_edms_status < new Sybase.PowerBuilder.PBLong(0))) {
						lstr_login.edms_message = ls_edms_message;
						break;
					}
					lstr_login.ws_edms_system = new Sybase.PowerBuilder.PBString("Dataworks");
					break;
				}
				if ((bool)(ls_edms_choice == new Sybase.PowerBuilder.PBString("Objective"))) {
					lnv_objective = (c__nvo_objective)base.CreateInstance(typeof(c__nvo_objective));
					lstr_edms_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_objective.of_chk_available());
					ls_edms_message = lstr_edms_result.ws_message;
					ll_edms_status = lstr_edms_result.ws_status;
					if ((bool)(ll_edms_status < new Sybase.PowerBuilder.PBLong(0))) {
						lstr_login.edms_message = ls_edms_message;
						break;
					}
					lstr_login.ws_edms_system = new Sybase.PowerBuilder.PBString("Objective");
					break;
				}
				// Any other value, including the None fallback, reports Integration not enabled
				// with system None.
				lstr_login.edms_message = new Sybase.PowerBuilder.PBString("Integration not enabled");
				lstr_login.ws_edms_system = new Sybase.PowerBuilder.PBString("None");
			} while (false);
			// Reset so link_det is filled from index 1.
			ll_row = new Sybase.PowerBuilder.PBLong(0);
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_count };
			// Zero backend links gives an error message in backend_link_message, and no link rows
			// are read.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select count (*)    from sr_backend_link " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
			if ((bool)(ll_count == new Sybase.PowerBuilder.PBLong(0))) {
				lstr_login.backend_link_message = new Sybase.PowerBuilder.PBString("Error - No Backend Links have been setup, Please contact your System Administrator.");
			} else {
				// Links arrive ordered by order_no, so link_det index 1 holds the lowest order
				// number and the array keeps that order.
				lcur_links = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c20", new string[1] { "SELECT order_no,link_name,numeric_ind FROM sr_backend_link order by order_no " }, null, c__traveller.GetCurrentApplication().sqlca);
				if (lcur_links == null) {
					lcur_links = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c20", new string[1] { "SELECT order_no,link_name,numeric_ind FROM sr_backend_link order by order_no " }, null, c__traveller.GetCurrentApplication().sqlca);
				}
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_links);
				do {
					lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_order_no, ls_link_name, ls_numeric_ind };
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_links, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[3] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[3] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, lv_out);
					ll_order_no = (Sybase.PowerBuilder.PBLong)lv_out[0];
					ls_link_name = (Sybase.PowerBuilder.PBString)lv_out[1];
					ls_numeric_ind = (Sybase.PowerBuilder.PBString)lv_out[2];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0))) {
						++ll_row;
						((c__link_details)lstr_login.link_det[lstr_login.link_det.Extend((int)ll_row)]).link_name = ls_link_name;
						// A numeric indicator of Y gives NUMERIC; anything else, including null,
						// gives STRING.
						if ((bool)(ls_numeric_ind == new Sybase.PowerBuilder.PBString("Y"))) {
							((c__link_details)lstr_login.link_det[lstr_login.link_det.Extend((int)ll_row)]).link_data_type = new Sybase.PowerBuilder.PBString("NUMERIC");
						} else {
							((c__link_details)lstr_login.link_det[lstr_login.link_det.Extend((int)ll_row)]).link_data_type = new Sybase.PowerBuilder.PBString("STRING");
						}
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)));
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcur_links);
			}
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_udf_count };
			// Name user-defined fields are shown only when at least one sr_gen_udf row has class
			// N.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select count (*)    from sr_gen_udf    where class_code = 'N' " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_udf_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
			if ((bool)(ll_udf_count == new Sybase.PowerBuilder.PBLong(0))) {
				lstr_login.show_name_udf = new Sybase.PowerBuilder.PBString("N");
			} else {
				lstr_login.show_name_udf = new Sybase.PowerBuilder.PBString("Y");
			}
			ll_udf_count = new Sybase.PowerBuilder.PBLong(0);
			lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_udf_count };
			// Reset before the address count; class A rows control the address user-defined fields
			// the same way.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select count (*)    from sr_gen_udf    where class_code = 'A' " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_udf_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
			if ((bool)(ll_udf_count == new Sybase.PowerBuilder.PBLong(0))) {
				lstr_login.show_address_udf = new Sybase.PowerBuilder.PBString("N");
			} else {
				lstr_login.show_address_udf = new Sybase.PowerBuilder.PBString("Y");
			}
			// Disconnects and destroys the transaction started after the property test, ending the
			// accepted path.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltr_trans);
			base.DestroyObject(ltr_trans);
		}
		// Runs after both the rejected and the accepted path, but not after any early return
		// above. Facility user-defined fields, class F, are shown when at least one exists.
		ll_udf_count = new Sybase.PowerBuilder.PBLong(0);
		lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_udf_count };
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select count (*)    from sr_gen_udf    where class_code = 'F' " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		ll_udf_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		if ((bool)(ll_udf_count == new Sybase.PowerBuilder.PBLong(0))) {
			lstr_login.show_facility_udf = new Sybase.PowerBuilder.PBString("N");
		} else {
			lstr_login.show_facility_udf = new Sybase.PowerBuilder.PBString("Y");
		}
		lv_out = new Sybase.PowerBuilder.IPBValue[] { ll_facility_count };
		// The facility option is shown only when at least one facility is active.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1] { "select count (*)    from sr_new_facility    where active_ind = 'Y' " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_out, new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		ll_facility_count = (Sybase.PowerBuilder.PBLong)lv_out[0];
		if ((bool)(ll_facility_count > new Sybase.PowerBuilder.PBLong(0))) {
			lstr_login.show_facility = new Sybase.PowerBuilder.PBString("Y");
		} else {
			lstr_login.show_facility = new Sybase.PowerBuilder.PBString("N");
		}
		// The same instance is returned on every path; callers tell outcomes apart by the status
		// blocks and validated flag in it.
		return lstr_login;
	}
}
