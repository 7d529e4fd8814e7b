/*
 * Builds the list of service requests ("issues") shown to a portal user after checking that user's
 * login. The login check runs first; a failed check returns only a status and a message, while a
 * passed check connects a second transaction and fills the in-memory datastore d_portal_issues row
 * by row. Officers get requests by the responsible code tied to their user id; every other user
 * type gets requests linked to the login's name id, followed by that name's web-input lodgements.
 * The rows are then sorted by input date, newest first, and each is cloned into the returned issue
 * array. The shared application transaction is disconnected at the end unless the login message
 * mentions "database".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject {

	/// <summary>
	/// Returns a c__portal_issue_list in every path. On a failed login only ws_status and
	/// ws_message are set on it; on success its issues array holds one cloned c__portal_issue_det
	/// per datastore row. The name_id argument is never read; the name id comes from the login
	/// object's s_name_id instead.
	/// </summary>
	[PBFunctionAttribute("ws_get_portal_issues", PBModifier.Public, PBFunctionType.Function)]
	//#
	//# Arguments
	//# -------------------------------
	//#   user_id          : PBString
	//#   password         : PBString
	//#   finalised_ind    : PBString
	//#   name_id          : PBLong
	//#
	public virtual c__portal_issue_list ws_get_portal_issues(PBString user_id, PBString password, PBString finalised_ind, PBLong name_id) {
		PBLong ll_row = PBLong.DefaultValue;
		PBLong li_counter = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_days = PBLong.DefaultValue;
		PBLong li_dir_cnt = PBLong.DefaultValue;
		PBLong li_com_cnt = PBLong.DefaultValue;
		PBLong li_tot_cnt = PBLong.DefaultValue;
		PBLong li_pos = PBLong.DefaultValue;
		PBLong li_loc_id = PBLong.DefaultValue;
		PBLong li_request_id = PBLong.DefaultValue;
		PBLong li_name_id = PBLong.DefaultValue;
		PBString ls_request_id = PBString.DefaultValue;
		PBString ls_address_txt = PBString.DefaultValue;
		PBString ls_category_txt = PBString.DefaultValue;
		PBString ls_categ_desc = PBString.DefaultValue;
		PBString ls_finalise_ind = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_status_txt = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_issue_txt = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBString ls_house_no = PBString.DefaultValue;
		PBString ls_suff_no = PBString.DefaultValue;
		PBString ls_stp_name = PBString.DefaultValue;
		PBString ls_loc_type = PBString.DefaultValue;
		PBString ls_suburb = PBString.DefaultValue;
		PBString ls_portal = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBDateTime ldt_issue_date = PBDateTime.DefaultValue;
		PBDateTime ldt_due_date = PBDateTime.DefaultValue;
		PBDateTime ldt_complete_date = PBDateTime.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDataStore lds_issues = null;
		c__portal_login lvo_validate = 
			(c__portal_login)CreateInstance(typeof(c__portal_login));
		// Result object; it is created up front so that the failed-login path can still return it.
		c__portal_issue_list lvo_return = 
			(c__portal_issue_list)CreateInstance(typeof(c__portal_issue_list));
		// Scratch detail object that the final copy loop refills for each row; each row is stored
		// as a clone, so reusing it does not change earlier array entries.
		c__portal_issue_det str_issue = 
			(c__portal_issue_det)CreateInstance(typeof(c__portal_issue_det));
		// Separate transaction used by the non-officer cursors; the officer cursor and the
		// single-row lookups run on the application's sqlca instead.
		PBTransaction SQLCH = null;
		DBCursor dbcCursor1 = null;
		DBCursor dbcCursor2 = null;
		DBCursor dbcCursor3 = null;

		//########################################################
		//# get_portal_issues
		//#
		//########################################################
		//#
		//# This function will retrieve all Service Requests and
		//#   associated data for SRsManager Customer Portal.
		//#
		//########################################################
		//#
		//# Arguments
		//# ---------
		//#  user_id      = User's ID for logging on
		//#  password     = User's password for logging on
		//#  finalised_ind= Only return Issues with this setting
		//#  name_id      = not used: a portal customer's Issues are those of his own login's name
		//#
		//########################################################

		//#####################################
		//# Validate User
		//#
		lvo_validate = (c__portal_login)PBSystemFunctions.PBClone((PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));

		// The whole retrieval hangs on this flag. When it is false, nothing below the validation
		// check touches the database.
		lb_validated = lvo_validate.s_validated;

		// li_counter holds the login status code here. It is copied to the result only on failure
		// and is reset to 0 before being used as the datastore row counter.
		li_counter = lvo_validate.ws_status;
		ls_message = lvo_validate.ws_message;

		// User type picks the query path: exactly "OFFICER" takes the responsible-code path, and
		// any other value, including null, takes the name-id path.
		ls_user_type = lvo_validate.s_user_type;
		ls_portal_id = lvo_validate.s_portal_id;

		//#####################################
		//# Check for Validated Portal User
		//#
		if ((bool)(lb_validated == new PBBoolean(false))) {

			//#####################################
			//# Set Status in Return Object
			//#
			lvo_return.ws_message = ls_message;
			// The failure path copies the login's status and message unchanged and leaves the
			// issues array empty.
			lvo_return.ws_status = li_counter;

		}
		else {

			//#####################################
			//# Create and Connect Datastore
			SQLCH = (PBTransaction)base.CreateInstance(typeof(PBTransaction));

			// SQLCH copies the DBMS, database, server and DBParm settings of the application's
			// sqlca, so it connects to the same database through its own connection.
			SQLCH.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			SQLCH.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			SQLCH.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			SQLCH.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

			// Connects SQLCH. It stays open until the Stop call near the end of the validated
			// branch, and the SQLCH cursors below need this connection.
			PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, SQLCH, c__traveller.GetCurrentApplication().FreeDBLibraries);

			// The datastore is never retrieved. Rows are added with InsertRow and filled column by
			// column, and the DataObject supplies only the column layout.
			lds_issues = (PBDataStore)base.CreateInstance(typeof(PBDataStore));

			lds_issues.DataObject = new PBString("d_portal_issues");
			// The transaction is bound to sqlca, but because no Retrieve or Update is called, the
			// rows come only from the code below.
			lds_issues.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

			//#####################################
			//# Retrieve Issues and map to Object
			//#  - Officers by responsible code
			//#  - Other users by their own NameId (from the login)
			//#  - Finalised indicator defaults to 'N'
			//#
			li_name_id = (PBLong)lvo_validate.s_name_id;

			// A null or empty finalised_ind becomes "N". For example, a caller passing "" gets the
			// same rows as one passing "N". This value filters only the officer query; the
			// non-officer fetch overwrites it on every row.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)finalised_ind) | finalised_ind == (PBString)"")) {
				ls_finalise_ind = (PBString)"N";
			}
			else {
				ls_finalise_ind = finalised_ind;

			}

			// The comparison is case sensitive, so a user type of "officer" falls into the name-id
			// path.
			if ((bool)(ls_user_type == (PBString)"OFFICER")) {
				// An officer's issues are found by the officer's responsible code.
				IPBValue[] __output_off = new IPBValue[] { ls_portal };
				// Finds the officer's responsible code by matching user_id without regard to case.
				// If no row matches, ls_portal keeps its earlier value, and the cursor then
				// filters on that value.
				DBStatement __statement_off = new DBStatement(new DBStatement(new string[] { "select responsible_code from sr_responsible where upper (user_id)= upper (", ")" },
						new IPBValue[] {user_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement_off, new IPBValue[] { user_id }, __output_off, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				// ls_portal is the responsible code that binds into the cursor's first
				// placeholder.
				ls_portal = (PBString)__output_off[0];
				string __DBVARPrefix_c2 = "__DBVARPrefix_c2";
				// The cursor text is split around its two bind placeholders: the responsible code,
				// then the finalised indicator. The rows come newest request date first.
				string[] tmp_c2_sql_string = new string[] { "   select sr_requests.request_date,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,   sr_requests.booked_date,sr_requests.status_date,sr_requests.location_id,sr_requests.request_id " +
						"   from sr_requests    where (sr_requests.responsible_code = ", // __DBVAR_1 : PBString
						" and    sr_requests.finalised_ind = ", // __DBVAR_2 : PBString
						") " +
						"  order by sr_requests.request_date desc " };
				IPBValue[] tmp_c2_sql_args = new IPBValue[] { 
						(IPBValue)(object)ls_portal, // __DBVAR_1 
						(IPBValue)(object)ls_finalise_ind}; // __DBVAR_2 

				// This officer cursor runs on sqlca, not SQLCH, so its fetch status must be read
				// from sqlca.SQLCode, as the loop below does.
				dbcCursor1 = new DBCursor(__DBVARPrefix_c2, tmp_c2_sql_string, tmp_c2_sql_args, 
	c__traveller.GetCurrentApplication().sqlca);
				//###################################
				//# Initialise Dynamic SQL
				//#
				if(dbcCursor1 == null) {
					string __DBVARPrefix_c2_1 = "__DBVARPrefix_c2";
					string[] tmp_c2_sql_string_1 = new string[] { "   select sr_requests.request_date,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,   sr_requests.booked_date,sr_requests.status_date,sr_requests.location_id,sr_requests.request_id " +
						"   from sr_requests    where (sr_requests.responsible_code = ", // __DBVAR_1 : PBString
						" and    sr_requests.finalised_ind = ", // __DBVAR_2 : PBString
						") " +
						"  order by sr_requests.request_date desc " };
					IPBValue[] tmp_c2_sql_args_1 = new IPBValue[] { 
						(IPBValue)(object)ls_portal, // __DBVAR_1 
						(IPBValue)(object)ls_finalise_ind}; // __DBVAR_2 
		
					dbcCursor1 = new DBCursor(__DBVARPrefix_c2_1, tmp_c2_sql_string_1, tmp_c2_sql_args_1, 
					c__traveller.GetCurrentApplication().sqlca);

				}
				DBCursor ___tmp_dc1_1 = dbcCursor1;
				// Opening the cursor binds ls_portal and ls_finalise_ind at this point, so both
				// must be set before this call.
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ___tmp_dc1_1);
				// li_counter is reset for use as the row number of the next inserted datastore
				// row; ll_sqlcode starts at 0 so the loop makes its first fetch.
				li_counter = (PBLong)new PBInt(0);
				ll_sqlcode = (PBLong)new PBInt(0);

				//##############################################
				//# Loop through Rows from SQL Cursor
				//#
				while (true) {
					// Stops after the first fetch whose SQLCode is not 0, which covers both "no
					// more rows" (100) and an error (-1).
					if (!((bool)(ll_sqlcode == (PBLong)new PBInt(0)))) { break; }
					// Fetches the eight columns in select-list order into the bound variables,
					// mapping request_date to the issue date, booked_date to the due date and
					// status_date to the completed date.
					IPBValue[] __output1_1 = new IPBValue[] { ldt_issue_date, ls_service_code, ls_request_code, ls_function_code, ldt_due_date, ldt_complete_date, li_loc_id, li_request_id }; PBDataType[] __outputType1_1 = new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Long, PBDataType.Long }; DBOutputVarInfo[] __outputVars1_1 = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }; DBStatement __statement1_1 = new DBStatement(__outputVars1_1, DBFetchDirection.Next);PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ___tmp_dc1_1, __statement1_1, __outputType1_1,__output1_1 );
					ldt_issue_date = (PBDateTime)__output1_1[0];
					ls_service_code = (PBString)__output1_1[1];
					ls_request_code = (PBString)__output1_1[2];
					ls_function_code = (PBString)__output1_1[3];
					ldt_due_date = (PBDateTime)__output1_1[4];
					ldt_complete_date = (PBDateTime)__output1_1[5];
					li_loc_id = (PBLong)__output1_1[6];
					li_request_id = (PBLong)__output1_1[7];

					// Status is read from sqlca because that is the transaction this cursor was
					// opened on.
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

					if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
						// InsertRow(0) appends at the end, so after the increment li_counter
						// equals the new row's number. For example, the third fetched row goes
						// into row 3, and every later column assignment in this block addresses
						// that row.
						li_counter = li_counter + (PBLong)new PBInt(1);
						lds_issues.InsertRow((PBLong)new PBInt(0));

						//################################
						//# Set make-shift description
						//#
						ls_categ_desc = of_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
						((PBExtObject)lds_issues.Object)[(PBString)"category_desc", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_categ_desc;

						//##########################################
						//# Derive issue Location - Address Text
						//#
						ls_address_txt = (PBString)"";

						// A null or zero location id gives an empty location text. Otherwise
						// of_get_address_txt builds it from the id.
						if ((bool)(PBSystemFunctions.IsNull((PBAny)li_loc_id) | li_loc_id == (PBLong)new PBInt(0))) {
							ls_address_txt = (PBString)"";
						}
						else {
							ls_address_txt = of_get_address_txt(li_loc_id);
						}

						((PBExtObject)lds_issues.Object)[(PBString)"location_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_address_txt;

						//##########################################
						//# Update Datastore with Issue data
						//#
						((PBExtObject)lds_issues.Object)[(PBString)"request_id", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)li_request_id;

						//##########################################
						//# Derive Description
						//#
						ls_address_txt = (PBString)"";
						// ls_address_txt is reused here to hold the request description from
						// of_get_request_desc, not an address.
						ls_address_txt = of_get_request_desc(li_request_id);

						((PBExtObject)lds_issues.Object)[(PBString)"description_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_address_txt;

						((PBExtObject)lds_issues.Object)[(PBString)"input_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ldt_issue_date;
						((PBExtObject)lds_issues.Object)[(PBString)"due_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)PBSystemFunctions.Date((PBAny)ldt_due_date);
						((PBExtObject)lds_issues.Object)[(PBString)"completed_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)PBSystemFunctions.Date((PBAny)ldt_complete_date);

						// Because the cursor already filters on ls_finalise_ind, every officer row
						// gets the same reopen value: "N" for open requests and "Y" otherwise.
						// This branch does not set finalised_ind, status_name, can_comment or
						// total_comments.
						if ((bool)(ls_finalise_ind == (PBString)"N")) {
							((PBExtObject)lds_issues.Object)[(PBString)"reopen", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"N";
						}
						else {
							((PBExtObject)lds_issues.Object)[(PBString)"reopen", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"Y";
						}
					}
				}
				// Closes the officer cursor. The officers path has no web-input step, so control
				// goes straight to the sort and copy.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbcCursor1);
			}
			else {
				//###################################
				//# Initialise Dynamic SQL
				//#
				string __DBVARPrefix_c1 = "__DBVARPrefix_c1";
				// Joins sr_req_names to sr_requests on request_id for the login's name id. It
				// returns two more columns than the officer query, finalised_ind and status_code,
				// and has no finalised filter.
				string[] tmp_c1_sql_string = new string[] { "   select sr_requests.request_date,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,   sr_requests.booked_date,sr_requests.status_date,sr_requests.location_id,sr_requests.request_id," +
						"sr_requests.finalised_ind,   sr_requests.status_code " +
						"   from sr_req_names,sr_requests    where (sr_req_names.name_id = ", // __DBVAR_1 : PBString
						" and    sr_req_names.request_id = sr_requests.request_id) " +
						"  order by sr_requests.request_date desc " };
				IPBValue[] tmp_c1_sql_args = new IPBValue[] { 
						(IPBValue)(object)li_name_id}; // __DBVAR_1 

				// Opened on SQLCH, so this loop reads its fetch status from SQLCH.SQLCode.
				dbcCursor3 = new DBCursor(__DBVARPrefix_c1, tmp_c1_sql_string, tmp_c1_sql_args, 
		SQLCH);
				if(dbcCursor3 == null) {
					string __DBVARPrefix_c1_1 = "__DBVARPrefix_c1";
					string[] tmp_c1_sql_string_1 = new string[] { "   select sr_requests.request_date,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,   sr_requests.booked_date,sr_requests.status_date,sr_requests.location_id,sr_requests.request_id," +
						"sr_requests.finalised_ind,   sr_requests.status_code " +
						"   from sr_req_names,sr_requests    where (sr_req_names.name_id = ", // __DBVAR_1 : PBString
						" and    sr_req_names.request_id = sr_requests.request_id) " +
						"  order by sr_requests.request_date desc " };
					IPBValue[] tmp_c1_sql_args_1 = new IPBValue[] { 
						(IPBValue)(object)li_name_id}; // __DBVAR_1 
		
					dbcCursor3 = new DBCursor(__DBVARPrefix_c1_1, tmp_c1_sql_string_1, tmp_c1_sql_args_1, 
					SQLCH);

				}
				DBCursor ___tmp_dc3_2 = dbcCursor3;
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ___tmp_dc3_2);
				// Row numbering starts at 0 here; the web-input loop later continues from wherever
				// this loop leaves li_counter.
				li_counter = (PBLong)new PBInt(0);
				ll_sqlcode = (PBLong)new PBInt(0);

				//##############################################
				//# Loop through Rows from SQL Cursor
				//#
				while (true) {
					if (!((bool)(ll_sqlcode == (PBLong)new PBInt(0)))) { break; }
					IPBValue[] __output2_4 = new IPBValue[] { ldt_issue_date, ls_service_code, ls_request_code, ls_function_code, ldt_due_date, ldt_complete_date, li_loc_id, li_request_id, ls_finalise_ind, ls_status_code }; PBDataType[] __outputType2_4 = new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String }; DBOutputVarInfo[] __outputVars2_4 = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }; DBStatement __statement2_4 = new DBStatement(__outputVars2_4, DBFetchDirection.Next);PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ___tmp_dc3_2, __statement2_4, __outputType2_4,__output2_4 );
					ldt_issue_date = (PBDateTime)__output2_4[0];
					ls_service_code = (PBString)__output2_4[1];
					ls_request_code = (PBString)__output2_4[2];
					ls_function_code = (PBString)__output2_4[3];
					ldt_due_date = (PBDateTime)__output2_4[4];
					ldt_complete_date = (PBDateTime)__output2_4[5];
					li_loc_id = (PBLong)__output2_4[6];
					li_request_id = (PBLong)__output2_4[7];
					// Each row replaces ls_finalise_ind with its own value. The reopen and comment
					// rules below then act per row, not on the caller's argument.
					ls_finalise_ind = (PBString)__output2_4[8];
					ls_status_code = (PBString)__output2_4[9];

					// A value of 0 means a row was fetched. Any other value ends the loop at its
					// next top check, without inserting a row.
					ll_sqlcode = SQLCH.SQLCode;

					if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {

						//##########################################
						//# Initiate row in datstore
						//#
						li_counter = li_counter + (PBLong)new PBInt(1);
						// Appends the row that li_counter now points to. ls_categ_desc is cleared
						// so that the category lookup starts from empty.
						lds_issues.InsertRow((PBLong)new PBInt(0));
						ls_categ_desc = (PBString)"";

						//##########################################
						//# Derive Category Description
						//#
						if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == (PBString)"")) {
							// With no function code, the category is looked up by service and
							// request code only. Otherwise all three codes must match a category
							// row, joined through sr_portal_categories.
							IPBValue[] __output2_5 = new IPBValue[] { ls_categ_desc }; DBStatement __statement2_5 = new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt " +
						"    from sr_portal_categories,sr_look_category    where sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", // __DBVAR_1 : PBString
						"    and sr_look_category.request_code = ", // __DBVAR_2 : PBString
						" " },
						new IPBValue[] {ls_service_code, ls_request_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
							PBDataType[] outputTypes_7 = new PBDataType[] { PBDataType.String };

							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement2_5,  new IPBValue[] { ls_service_code, ls_request_code},__output2_5, 
								outputTypes_7, c__traveller.GetCurrentApplication().sqlca);ls_categ_desc = (PBString)__output2_5[0];
						}
						else {
							IPBValue[] __output2_6 = new IPBValue[] { ls_categ_desc }; DBStatement __statement2_6 = new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt " +
						"    from sr_portal_categories,sr_look_category    where sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", // __DBVAR_1 : PBString
						"    and sr_look_category.request_code = ", // __DBVAR_2 : PBString
						"    and sr_look_category.function_code = ", // __DBVAR_3 : PBString
						" " },
						new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
							PBDataType[] outputTypes_8 = new PBDataType[] { PBDataType.String };

							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement2_6,  new IPBValue[] { ls_service_code, ls_request_code, ls_function_code},__output2_6, 
								outputTypes_8, c__traveller.GetCurrentApplication().sqlca);ls_categ_desc = (PBString)__output2_6[0];
						}
						// A non-empty category text is used as is. An empty one falls back to the
						// text built by of_get_srf_desc from the three codes.
						if ((bool)(ls_categ_desc != (PBString)"")) {

							((PBExtObject)lds_issues.Object)[(PBString)"category_desc", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_categ_desc;
						}
						else {

							//################################
							//# Set make-shift description
							//#
							ls_categ_desc = of_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
							((PBExtObject)lds_issues.Object)[(PBString)"category_desc", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_categ_desc;
						}

						//##########################################
						//# Derive issue Location - Address Text
						//#
						ls_address_txt = (PBString)"";

						// Uses the same location rule as the officer path: a null or zero id gives
						// an empty text, and anything else goes to of_get_address_txt.
						if ((bool)(PBSystemFunctions.IsNull((PBAny)li_loc_id) | li_loc_id == (PBLong)new PBInt(0))) {
							ls_address_txt = (PBString)"";
						}
						else {
							ls_address_txt = of_get_address_txt(li_loc_id);
						}

						((PBExtObject)lds_issues.Object)[(PBString)"location_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_address_txt;

						//##########################################
						//# Update Datastore with Issue data
						//#
						((PBExtObject)lds_issues.Object)[(PBString)"request_id", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)li_request_id;
						// The string form of the request id must be set here, because the
						// comment-count query below binds request ids as strings.
						ls_request_id = PBSystemFunctions.String((PBAny)li_request_id);

						//##########################################
						//# Derive Description
						//#
						ls_address_txt = (PBString)"";
						ls_address_txt = of_get_request_desc(li_request_id);

						((PBExtObject)lds_issues.Object)[(PBString)"description_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_address_txt;

						((PBExtObject)lds_issues.Object)[(PBString)"input_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ldt_issue_date;
						((PBExtObject)lds_issues.Object)[(PBString)"due_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)PBSystemFunctions.Date((PBAny)ldt_due_date);
						((PBExtObject)lds_issues.Object)[(PBString)"completed_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)PBSystemFunctions.Date((PBAny)ldt_complete_date);

						((PBExtObject)lds_issues.Object)[(PBString)"finalised_ind", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_finalise_ind;

						// The status name is looked up only when a status code is present. When
						// the name comes back null or empty, the check below shows the raw status
						// code instead.
						if ((bool)!(bool)(PBSystemFunctions.IsNull((PBAny)ls_status_code) | ls_status_code == (PBString)"")) {

							IPBValue[] __output2_7 = new IPBValue[] { ls_status_txt }; DBStatement __statement2_7 = new DBStatement(new DBStatement(new string[] { "select status_name " +
						"    from sr_status_types    where status_code = ", // __DBVAR_1 : PBString
						" " },
						new IPBValue[] {ls_status_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
							PBDataType[] outputTypes_9 = new PBDataType[] { PBDataType.String };

							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement2_7,  new IPBValue[] { ls_status_code},__output2_7, 
								outputTypes_9, c__traveller.GetCurrentApplication().sqlca);ls_status_txt = (PBString)__output2_7[0];
						}

						//##########################################
						//# Check if description returned
						//#
						if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_status_txt) | ls_status_txt == (PBString)"")) {

							//#################################################
							//# No Description for Status - use Status code
							//#
							ls_status_txt = ls_status_code;
						}

						//##########################################
						//# Update datastore
						//#
						((PBExtObject)lds_issues.Object)[(PBString)"status_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_status_txt;

						// An open row ("N") can always be commented on and is never offered for
						// reopening. For any other value, the number of days from the completed
						// date to today sets both flags. For example, 60 days gives reopen "Y" and
						// can_comment "Y"; 200 days gives reopen "N" and can_comment "Y"; 400 days
						// gives both "N". Exactly 90 days still allows reopening, and exactly 365
						// still allows comments.
						if ((bool)(ls_finalise_ind == (PBString)"N")) {

							//###############################################
							//# Open Issues are not reopened and take comments
							//#
							((PBExtObject)lds_issues.Object)[(PBString)"reopen", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"N";
							((PBExtObject)lds_issues.Object)[(PBString)"can_comment", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"Y";

						}
						else {

							//#####################################################
							//# For Reopen process, check if 90 dys since completed
							//#

							ll_days = PBSystemFunctions.DaysAfter(PBSystemFunctions.Date((PBAny)ldt_complete_date), PBSystemFunctions.Today());

							//#####################################################
							//# Check for 3 month reopen process
							//#
							if ((bool)!(bool)(ll_days > (PBLong)new PBInt(90))) {
								((PBExtObject)lds_issues.Object)[(PBString)"reopen", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"Y";

							}
							else {
								((PBExtObject)lds_issues.Object)[(PBString)"reopen", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"N";

							}

							//#####################################################
							//# Check for 1 year Comment Eligibility
							//#
							if ((bool)!((bool)!(bool)(ll_days > (PBLong)new PBInt(365)))) {
								((PBExtObject)lds_issues.Object)[(PBString)"can_comment", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"N";

							}
							else {
								((PBExtObject)lds_issues.Object)[(PBString)"can_comment", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"Y";

							}
						}

						// All three counts are zeroed before the lookups, so every row starts its
						// totals from 0.
						li_dir_cnt = (PBLong)new PBInt(0);
						li_com_cnt = (PBLong)new PBInt(0);
						li_tot_cnt = (PBLong)new PBInt(0);

						//#####################################################
						//# Retrieve Direction Count
						//#
						IPBValue[] __output2_8 = new IPBValue[] { li_dir_cnt }; DBStatement __statement2_8 = new DBStatement(new DBStatement(new string[] { "select count (*) " +
						"   from sr_escalate_log " +
						"   where request_id = ", // __DBVAR_1 : PBLong
						" and officer_type = 'D' " },
						new IPBValue[] {li_request_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
						// The first count is the number of sr_escalate_log rows for this request
						// with officer_type 'D'.
						PBDataType[] outputTypes_10 = new PBDataType[] { PBDataType.Long };

						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement2_8,  new IPBValue[] { li_request_id},__output2_8, 
							outputTypes_10, c__traveller.GetCurrentApplication().sqlca);li_dir_cnt = (PBLong)__output2_8[0];

						//#####################################################
						//# Retrieve Comments Count
						//#
						IPBValue[] __output2_9 = new IPBValue[] { li_com_cnt }; DBStatement __statement2_9 = new DBStatement(new DBStatement(new string[] { "select count (*) " +
						"   from sr_comments    where (key_code = ", // __DBVAR_1 : PBString
						" and key_class = 'R') " +
						"  and (upper (key_type)<> 'REASSIGN') " +
						"  or (key_code in (Select convert (char,action_id)" +
						"from sr_assigned_to" +
						" where request_id = ", // __DBVAR_2 : PBString
						" and reason_assigned = 'COMMENT')" +
						"and key_class in ('A','Y')" +
						"and upper (key_type)<> 'REASSIGN')" },
						new IPBValue[] {ls_request_id, ls_request_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
						// The second count covers two sets of sr_comments rows. The first set is
						// rows whose key_code is this request id with key_class 'R'. The second
						// set is rows whose key_code is an action_id from sr_assigned_to for this
						// request with reason 'COMMENT', and whose key_class is 'A' or 'Y'. In
						// both sets, rows with key_type REASSIGN (any case) are left out.
						PBDataType[] outputTypes_11 = new PBDataType[] { PBDataType.Long };

						// Both placeholders bind the same string request id, once for the direct
						// match and once for the sr_assigned_to subquery.
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement2_9,  new IPBValue[] { ls_request_id, ls_request_id},__output2_9, 
							outputTypes_11, c__traveller.GetCurrentApplication().sqlca);li_com_cnt = (PBLong)__output2_9[0];

						// total_comments is the sum of the two counts. For example, 2 escalations
						// and 3 comments give 5.
						li_tot_cnt = li_dir_cnt + li_com_cnt;

						//#####################################################
						//# Update dataStore
						//#

						((PBExtObject)lds_issues.Object)[(PBString)"total_comments", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)li_tot_cnt;
					}
				}

				// Closes the linked-requests cursor before the web-input cursor opens on the same
				// SQLCH connection.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbcCursor3);

				//##################################
				//# Issues lodged through Web Input
				//#
				string __DBVARPrefix_c3 = "__DBVARPrefix_c3";
				// Reads the lodgements stored in sr_web_input for the same name id. These rows
				// carry free-text address parts and a description rather than ids to look up.
				string[] tmp_c3_sql_string = new string[] { "select request_id,service_code,request_code,function_code,desc_issue,house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb,inp_time,category_txt" +
						"    from sr_web_input    where name_id = ", // __DBVAR_1 : PBLong
						" " };
				IPBValue[] tmp_c3_sql_args = new IPBValue[] { 
						(IPBValue)(object)li_name_id}; // __DBVAR_1 

				// Also opened on SQLCH; the do-while below tests SQLCH.SQLCode.
				dbcCursor2 = new DBCursor(__DBVARPrefix_c3, tmp_c3_sql_string, tmp_c3_sql_args, 
	SQLCH);
				//###################################
				//# Initialise Dynamic SQL
				//#
				if(dbcCursor2 == null) {
					string __DBVARPrefix_c3_1 = "__DBVARPrefix_c3";
					string[] tmp_c3_sql_string_1 = new string[] { "select request_id,service_code,request_code,function_code,desc_issue,house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb,inp_time,category_txt" +
						"    from sr_web_input    where name_id = ", // __DBVAR_1 : PBLong
						" " };
					IPBValue[] tmp_c3_sql_args_1 = new IPBValue[] { 
						(IPBValue)(object)li_name_id}; // __DBVAR_1 
		
					dbcCursor2 = new DBCursor(__DBVARPrefix_c3_1, tmp_c3_sql_string_1, tmp_c3_sql_args_1, 
					SQLCH);

				}
				DBCursor ___tmp_dc3_1 = dbcCursor2;
				// Opening binds li_name_id, which was taken from the login object earlier.
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ___tmp_dc3_1);
				//##############################################
				//# Loop through Rows from SQL Cursor
				//#
				do {
					// The do-while always makes one fetch first. When the cursor has no rows, that
					// fetch sets SQLCode to 100, no row is inserted, and the loop ends.
					IPBValue[] __output1_8 = new IPBValue[] { li_request_id, ls_service_code, ls_request_code, ls_function_code, ls_issue_txt, ls_house_no, ls_suff_no, ls_stp_name, ls_loc_type, ls_suburb, ldt_issue_date, ls_category_txt }; PBDataType[] __outputType1_8 = new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String }; DBOutputVarInfo[] __outputVars1_8 = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }; DBStatement __statement1_8 = new DBStatement(__outputVars1_8, DBFetchDirection.Next);PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ___tmp_dc3_1, __statement1_8, __outputType1_8,__output1_8 );
					li_request_id = (PBLong)__output1_8[0];
					ls_service_code = (PBString)__output1_8[1];
					ls_request_code = (PBString)__output1_8[2];
					ls_function_code = (PBString)__output1_8[3];
					ls_issue_txt = (PBString)__output1_8[4];
					ls_house_no = (PBString)__output1_8[5];
					ls_suff_no = (PBString)__output1_8[6];
					ls_stp_name = (PBString)__output1_8[7];
					ls_loc_type = (PBString)__output1_8[8];
					ls_suburb = (PBString)__output1_8[9];
					ldt_issue_date = (PBDateTime)__output1_8[10];
					ls_category_txt = (PBString)__output1_8[11];

					// Rows are added only on a successful fetch. li_counter carries on from the
					// previous loop, so web-input rows are appended after the linked requests.
					if ((bool)(SQLCH.SQLCode == (PBLong)new PBInt(0))) {

						//##########################################
						//# Initiate row in datstore
						//#
						li_counter = li_counter + (PBLong)new PBInt(1);
						// Appends the row that li_counter now points to and clears the category
						// text before the lookup.
						lds_issues.InsertRow((PBLong)new PBInt(0));
						ls_categ_desc = (PBString)"";

						//##########################################
						//# Derive Category Description
						//#
						if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == (PBString)"")) {
							IPBValue[] __output2_2 = new IPBValue[] { ls_categ_desc }; DBStatement __statement2_2 = new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt " +
						"    from sr_portal_categories,sr_look_category    where sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", // __DBVAR_1 : PBString
						"    and sr_look_category.request_code = ", // __DBVAR_2 : PBString
						" " },
						new IPBValue[] {ls_service_code, ls_request_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
							PBDataType[] outputTypes_5 = new PBDataType[] { PBDataType.String };

							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement2_2,  new IPBValue[] { ls_service_code, ls_request_code},__output2_2, 
								outputTypes_5, c__traveller.GetCurrentApplication().sqlca);ls_categ_desc = (PBString)__output2_2[0];
						}
						else {
							IPBValue[] __output2_3 = new IPBValue[] { ls_categ_desc }; DBStatement __statement2_3 = new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt " +
						"    from sr_portal_categories,sr_look_category    where sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", // __DBVAR_1 : PBString
						"    and sr_look_category.request_code = ", // __DBVAR_2 : PBString
						"    and sr_look_category.function_code = ", // __DBVAR_3 : PBString
						" " },
						new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
							PBDataType[] outputTypes_6 = new PBDataType[] { PBDataType.String };

							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __statement2_3,  new IPBValue[] { ls_service_code, ls_request_code, ls_function_code},__output2_3, 
								outputTypes_6, c__traveller.GetCurrentApplication().sqlca);ls_categ_desc = (PBString)__output2_3[0];
						}
						if ((bool)(ls_categ_desc != (PBString)"")) {

							((PBExtObject)lds_issues.Object)[(PBString)"category_desc", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_categ_desc;
						}
						else {

							//################################
							//# Set make-shift description
							//#
							ls_categ_desc = of_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
							((PBExtObject)lds_issues.Object)[(PBString)"category_desc", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_categ_desc;
						}

						//###################################################
						//# Default values to NULL strings
						//#
						ls_address_txt = (PBString)"";

						// Null address parts become empty strings before they are joined, so one
						// null part cannot make the whole text null.
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no)) {
							ls_house_no = (PBString)"";
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_suff_no)) {
							ls_suff_no = (PBString)"";
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_stp_name)) {
							ls_stp_name = (PBString)"";
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_type)) {
							ls_loc_type = (PBString)"";
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_suburb)) {
							ls_suburb = (PBString)"";
						}

						//#################################################
						//# Create Location String - use the suffix in
						//#    place of the house number when supplied
						//#
						if ((bool)(ls_suff_no != (PBString)"")) {
							// A non-empty suffix replaces the house number. The parts are then
							// joined with single spaces. For example, house "12", suffix "", name
							// "MAIN", type "RD" and suburb "X" give "12 MAIN RD X". When all parts
							// are empty, the result is three spaces.
							ls_house_no = ls_suff_no;
						}

						//##########################################
						//# Derive issue Location - Address Text
						//#
						ls_address_txt = (ls_house_no + (PBString)" " + ls_stp_name + (PBString)" " + ls_loc_type + (PBString)" " + ls_suburb);

						((PBExtObject)lds_issues.Object)[(PBString)"location_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_address_txt;

						//##########################################
						//# Update Datastore with Issue data
						//#
						((PBExtObject)lds_issues.Object)[(PBString)"request_id", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)li_request_id;

						((PBExtObject)lds_issues.Object)[(PBString)"description_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ls_issue_txt;

						((PBExtObject)lds_issues.Object)[(PBString)"input_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)ldt_issue_date;
						((PBExtObject)lds_issues.Object)[(PBString)"reopen", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"N";
						((PBExtObject)lds_issues.Object)[(PBString)"finalised_ind", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"N";
						((PBExtObject)lds_issues.Object)[(PBString)"can_comment", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"N";
						((PBExtObject)lds_issues.Object)[(PBString)"status_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_counter })] = (PBAny)(PBString)"OPEN";
					}
				} while ((bool)(SQLCH.SQLCode == (PBLong)new PBInt(0)));
				// Closes the web-input cursor once SQLCode is no longer 0. Web-input rows get
				// fixed values and have no due date, completed date or total_comments.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbcCursor2);
			}

			// The sort and copy run only when at least one row was inserted. With no rows, the
			// result keeps an empty issues array and a default status.
			if ((bool)!(bool)(lds_issues.RowCount() <= (PBLong)new PBInt(0))) {

				// Sorting newest input date first mixes rows from both cursors into one order.
				lds_issues.SetSort(new PBString("input_date desc"));
				lds_issues.Sort();

				//###################################################
				//# Next move Data to Object
				//#
				for (ll_row = (PBLong)1; !((bool)(ll_row > lds_issues.RowCount())); ll_row += (PBLong)1) {
					// Each column is read from the row's current buffer by position after the
					// sort, so output order follows input_date.
					str_issue.input_date = (PBDateTime)((PBExtObject)lds_issues.Object)[(PBString)"input_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.due_date = (PBDate)((PBExtObject)lds_issues.Object)[(PBString)"due_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.completed_date = (PBDate)((PBExtObject)lds_issues.Object)[(PBString)"completed_date", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.category_desc = (PBString)((PBExtObject)lds_issues.Object)[(PBString)"category_desc", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.description_txt = (PBString)((PBExtObject)lds_issues.Object)[(PBString)"description_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.location_txt = (PBString)((PBExtObject)lds_issues.Object)[(PBString)"location_txt", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					// request_id is read as a decimal and copied into the detail object's own
					// field with AssignFrom.
					str_issue.request_id.AssignFrom((PBDecimal)((PBExtObject)lds_issues.Object)[(PBString)"request_id", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True]);
					str_issue.reopen = (PBString)((PBExtObject)lds_issues.Object)[(PBString)"reopen", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.finalised_ind = (PBString)((PBExtObject)lds_issues.Object)[(PBString)"finalised_ind", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.can_comment = (PBString)((PBExtObject)lds_issues.Object)[(PBString)"can_comment", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.status_txt = (PBString)((PBExtObject)lds_issues.Object)[(PBString)"status_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					str_issue.total_comments = (PBLong)((PBExtObject)lds_issues.Object)[(PBString)"total_comments", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];

					((PBArray)lvo_return.issues)[lvo_return.issues.Extend((int)ll_row)] = (c__portal_issue_det)PBSystemFunctions.PBClone((PBPowerObject)str_issue);
				}
			}
			// Disconnects SQLCH. This is reached only on the validated path, which is the only
			// path that connects it.
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, SQLCH);
		}

		//#######################################
		//# Disconnect unless the login message
		//#   reports a database problem
		//#
		li_pos = PBSystemFunctions.Pos(ls_message, (PBString)"database");

		// Pos returns 0 when "database" does not occur, and the search is case sensitive. For
		// example, a message of "Invalid password" disconnects sqlca, while one containing
		// "database" leaves it connected.
		if ((bool)(li_pos == (PBLong)new PBInt(0))) {
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

		}

	// The same result object is returned on both paths, filled as described for the method above.
	return lvo_return;
	}

}

