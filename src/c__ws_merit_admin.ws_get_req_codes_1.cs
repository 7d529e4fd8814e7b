/*
 * Checks a caller's credentials and, if they pass, builds one c__request_codes_1 catalog of lookup
 * data for that caller. ws_get_req_codes_1 first calls f_check_login; when the login fails, only
 * the status and message go into the catalog. When it passes, the method starts a transaction from
 * the application's connection settings and looks up the caller's security group, responsible code
 * and data group. It then reads seven code tables through cursors on the application's sqlca,
 * adding each fetched row to the matching array in the catalog. Last, it sets the next request
 * number and a Y/N flag for requests already logged today, stops the transaction and returns the
 * catalog.
 */
using System;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder;


public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {
	
	#region Methods

	/// <summary>
	/// Web-service entry point that returns one catalog object in every case, so callers must check
	/// its ws_status and ws_message, which are set here only on the failed-login path. On success
	/// the catalog holds the priority, name-type, provider, locality, language, address-type and
	/// quick-closure arrays, next_request_id and input_log. The early selects must run before the
	/// final count query, because that query uses responsible_code and data_group from them. If the
	/// error text mentions "database", the application connection is stopped before returning.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_req_codes_1", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__request_codes_1 ws_get_req_codes_1(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password) {
		// Holds the status code copied from the login check; the catalog gets it only when
		// validation fails.
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Row counter for the priority array; it becomes the slot number for each fetched priority
		// row.
		Sybase.PowerBuilder.PBLong priority_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Row counter for the name-type array, used the same way as priority_count.
		Sybase.PowerBuilder.PBLong nm_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Counter for the provider array. It is also set back to zero and reused for the locality,
		// language, address-type and closure arrays, so it holds only the last table's row count
		// at any point.
		Sybase.PowerBuilder.PBLong provider_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives the result of Pos on the error text; 0 means "database" was not found, and any
		// other value is the 1-based position where it starts.
		Sybase.PowerBuilder.PBLong s1 = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Security group of the calling user, read from sr_responsible; it decides whether a data
		// group lookup happens at all.
		Sybase.PowerBuilder.PBString security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString data_group = Sybase.PowerBuilder.PBString.DefaultValue;
		// Responsible code of the calling user; the final count query uses it as the received_by
		// value.
		Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString priority_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString name_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString name_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		// Third column of sr_name_type, stored in each name-type entry next to the code and
		// description.
		Sybase.PowerBuilder.PBString input_add = Sybase.PowerBuilder.PBString.DefaultValue;
		// Fields 27 to 39 are scratch holders for one provider row; each fetch overwrites them
		// before they are copied into the catalog.
		Sybase.PowerBuilder.PBString provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString provider_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString address_line_1 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString address_line_2 = Sybase.PowerBuilder.PBString.DefaultValue;
		// postcode is shared by the provider and locality loops. Each fetch overwrites it before
		// use, so no value carries over between the two tables.
		Sybase.PowerBuilder.PBString postcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString bh_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ah_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString contact_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString contact_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString contact_mobile = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString notify_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString email_address = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString locality_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
		// These two holders receive language_code and language_name from sr_language, and the
		// language rows are stored in the catalog's req_type_dets array.
		Sybase.PowerBuilder.PBString req_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString req_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString address_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString address_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString quick_description = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// Message text from the login check. It is never reassigned afterwards, so the "database"
		// test near the end of the method looks at the login message on both paths.
		Sybase.PowerBuilder.PBString err_text = Sybase.PowerBuilder.PBString.DefaultValue;
		// True when f_check_login accepted the credentials; it selects the branch that does all
		// the database work.
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// Numeric sort key for quick-closure rows, fetched as a Long, unlike every other fetched
		// column, which is a String.
		Sybase.PowerBuilder.PBLong order_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Today's date at midnight; the final count query compares request_date against it.
		Sybase.PowerBuilder.PBDateTime ld_today = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// The single result object. It is created up front so that even a failed login returns an
		// instance carrying status and message.
		c__request_codes_1 ls_catalog = (c__request_codes_1)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_codes_1));
		// A placeholder instance; it is replaced by the login-check result before anything reads
		// it.
		c__login_result lstr_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Separate transaction object that gets its connection settings from the application's
		// sqlca; it is started and stopped only on the validated path.
		Sybase.PowerBuilder.PBTransaction sqlta;
		// Cursor handles, one for each lookup table. They are declared here and each is created,
		// opened and closed in turn inside the validated branch.
		Sybase.PowerBuilder.DB.DBCursor lu_priority_codes;
		Sybase.PowerBuilder.DB.DBCursor lu_name_types;
		Sybase.PowerBuilder.DB.DBCursor lu_providers;
		Sybase.PowerBuilder.DB.DBCursor lu_localities;
		Sybase.PowerBuilder.DB.DBCursor lu_languages;
		Sybase.PowerBuilder.DB.DBCursor lu_address_type;
		Sybase.PowerBuilder.DB.DBCursor lu_closure_codes;

		// Runs the credential check once and keeps its result; the three fields read next carry
		// the outcome, the status code and the message.
		lstr_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = lstr_login_result.validated;
		ws_status = lstr_login_result.ws_status;
		err_text = lstr_login_result.ws_message;
		// Failed login: only ws_status and ws_message are copied into the catalog, no database
		// work is done, and every lookup array stays as created.
		if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false))) {
			// With no other fields set, the caller can tell a rejected login only by these two
			// values.
			ls_catalog.ws_status = ws_status;
			ls_catalog.ws_message = err_text;
		}
		else {
			//Get codes data
			sqlta = (Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			// Copies DBMS, Database, ServerName and DBParm from the application's sqlca, so sqlta
			// points at the same database as the rest of the application.
			sqlta.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			sqlta.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			sqlta.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			sqlta.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects sqlta. The application's FreeDBLibraries setting is passed through, and the
			// matching Stop on sqlta comes at the end of this branch.
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlta, c__traveller.GetCurrentApplication().FreeDBLibraries);
			//Get data group
			Sybase.PowerBuilder.IPBValue[] lv_officer = new Sybase.PowerBuilder.IPBValue[] {security_group, responsible_code};
			// Reads the caller's security group and responsible code. Both sides of the comparison
			// are upper-cased, so the user id matches whatever its letter case. The values come
			// back through the lv_officer array, not through the variables themselves.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select security_group,responsible_code " +
				"    from sr_responsible " +
				"   where upper (user_id)= upper (", ")"}, new Sybase.PowerBuilder.IPBValue[] {user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {user_id}, lv_officer, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// Copies the selected values out of the output array. If no row matched, these are
			// whatever the array held, which started as the variables' own values.
			security_group = (Sybase.PowerBuilder.PBString)lv_officer[0];
			responsible_code = (Sybase.PowerBuilder.PBString)lv_officer[1];
			// The data group lookup runs only when security_group is neither null nor an empty
			// string; otherwise data_group keeps its default value for the count query later.
			if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)security_group) | (security_group == new Sybase.PowerBuilder.PBString("")))) {
				Sybase.PowerBuilder.IPBValue[] lv_data_group = new Sybase.PowerBuilder.IPBValue[] {data_group};
				// Reads wb_code for this security group from the SECURITY/DATAGRP entry of
				// sr_sys_funct_data; that code is the data group used to filter the final request
				// count.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select wb_code " +
					"    from sr_sys_funct_data " +
					"   where security_group = ", 
					"    and sys_code = 'SECURITY' " +
					"   and function_code = 'DATAGRP' "}, new Sybase.PowerBuilder.IPBValue[] {security_group}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {security_group}, lv_data_group, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				// As with the earlier select, the result comes back through the output array and
				// must be copied out.
				data_group = (Sybase.PowerBuilder.PBString)lv_data_group[0];
			}
			// Resets the counter before the loop, so the first stored row goes into slot 1.
			priority_count = (Sybase.PowerBuilder.PBLong)0;
			// The cursor is built on the application's sqlca, so every SQLCode test in this loop
			// reads sqlca.
			lu_priority_codes = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] {"select priority_code,priority_name from sr_priority_codes order by priority_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			// A second construction attempt made only if the first gave null; it runs the same
			// statement.
			if (lu_priority_codes == null) {
				lu_priority_codes = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] {"select priority_code,priority_name from sr_priority_codes order by priority_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			// Opens the cursor before the first fetch; every fetch below depends on this.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_priority_codes);
			// Fetch-then-test loop. Each pass fetches one row and keeps it only if SQLCode is 0.
			// The first non-zero code (end of data or an error) ends the loop. For example, three
			// rows take four fetches: the fourth sets a non-zero code, nothing is added, and
			// priority_count ends at 3.
			do {
				// A new holder array is built each pass because Fetch writes the column values
				// into it.
				Sybase.PowerBuilder.IPBValue[] lv_priority = new Sybase.PowerBuilder.IPBValue[] {priority_code, priority_name};
				// Fetches the next row as two strings into lv_priority.
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_priority_codes, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_priority);
				priority_code = (Sybase.PowerBuilder.PBString)lv_priority[0];
				priority_name = (Sybase.PowerBuilder.PBString)lv_priority[1];
				// Only a successful fetch adds a row. This keeps the end-of-data fetch from
				// creating an extra empty entry.
				if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))) {
					// The counter is incremented before use, so rows go into slots 1, 2, 3, and so
					// on, in the order the cursor returns them (sorted by name).
					priority_count = (priority_count + (Sybase.PowerBuilder.PBLong)1);
					((c__priority_details)ls_catalog.priority_det[ls_catalog.priority_det.Extend((int)priority_count)]).priority_code = priority_code;
					((c__priority_details)ls_catalog.priority_det[ls_catalog.priority_det.Extend((int)priority_count)]).priority_name = priority_name;
				}
			} while (((!((c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)))));
			// Closes the cursor once the loop has ended, whether it stopped at end of data or on
			// an error.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_priority_codes);
			//Name type table
			nm_count = (Sybase.PowerBuilder.PBLong)0;
			// Name types are read in description order, three string columns per row, with the
			// same create, open, fetch and close pattern as the priority loop.
			lu_name_types = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c15", new string[] {"select name_type,type_desc,input_add from sr_name_type order by type_desc "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lu_name_types == null) {
				lu_name_types = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c15", new string[] {"select name_type,type_desc,input_add from sr_name_type order by type_desc "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			// Opens the name-type cursor; the loop below relies on it being open.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_name_types);
			// Same loop rule as the priority loop: a row is added only when SQLCode is 0, and the
			// first non-zero code ends the loop.
			do {
				Sybase.PowerBuilder.IPBValue[] lv_name_type = new Sybase.PowerBuilder.IPBValue[] {name_type, name_type_desc, input_add};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_name_types, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_name_type);
				name_type = (Sybase.PowerBuilder.PBString)lv_name_type[0];
				name_type_desc = (Sybase.PowerBuilder.PBString)lv_name_type[1];
				input_add = (Sybase.PowerBuilder.PBString)lv_name_type[2];
				// Successful fetch: nm_count is incremented and selects the slot that gets all
				// three fields.
				if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))) {
					nm_count = (nm_count + (Sybase.PowerBuilder.PBLong)1);
					((c__name_types_details)ls_catalog.name_types_det[ls_catalog.name_types_det.Extend((int)nm_count)]).name_type = name_type;
					((c__name_types_details)ls_catalog.name_types_det[ls_catalog.name_types_det.Extend((int)nm_count)]).name_type_desc = name_type_desc;
					((c__name_types_details)ls_catalog.name_types_det[ls_catalog.name_types_det.Extend((int)nm_count)]).input_add = input_add;
				}
			} while (((!((c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)))));
			// Closes the name-type cursor before the provider cursor is opened.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_name_types);
			//Provider type table
			provider_count = (Sybase.PowerBuilder.PBLong)0;
			// Provider rows have thirteen string columns, sorted by provider name. The
			// output-variable list, the type list and the holder array must all keep the same
			// thirteen entries in this same column order.
			lu_providers = (new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c16", new string[] {"select provider_no,provider_name,address_line_1,address_line_2,postcode, " +
				"  bh_telephone,ah_telephone,fax_no,contact_name,contact_phone, " +
				"  contact_mobile,notify_ind,email_address from sr_providers order by provider_name "}, null, c__traveller.GetCurrentApplication().sqlca));
			if (lu_providers == null) {
				lu_providers = (new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c16", new string[] {"select provider_no,provider_name,address_line_1,address_line_2,postcode, " +
				"  bh_telephone,ah_telephone,fax_no,contact_name,contact_phone, " +
				"  contact_mobile,notify_ind,email_address from sr_providers order by provider_name "}, null, c__traveller.GetCurrentApplication().sqlca));
			}
			// Opens the provider cursor.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_providers);
			// Same loop rule: a row is added on SQLCode 0, and the first non-zero code ends the
			// loop.
			do {
				Sybase.PowerBuilder.IPBValue[] lv_provider = new Sybase.PowerBuilder.IPBValue[] {provider_no, provider_name, address_line_1, address_line_2, postcode, bh_telephone, ah_telephone, fax_no, contact_name, contact_phone, contact_mobile, notify_ind, email_address};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_providers, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_provider);
				// Copies the thirteen columns out of lv_provider by position; index 0 is
				// provider_no and index 12 is email_address, matching the select list.
				provider_no = (Sybase.PowerBuilder.PBString)lv_provider[0];
				provider_name = (Sybase.PowerBuilder.PBString)lv_provider[1];
				address_line_1 = (Sybase.PowerBuilder.PBString)lv_provider[2];
				address_line_2 = (Sybase.PowerBuilder.PBString)lv_provider[3];
				postcode = (Sybase.PowerBuilder.PBString)lv_provider[4];
				bh_telephone = (Sybase.PowerBuilder.PBString)lv_provider[5];
				ah_telephone = (Sybase.PowerBuilder.PBString)lv_provider[6];
				fax_no = (Sybase.PowerBuilder.PBString)lv_provider[7];
				contact_name = (Sybase.PowerBuilder.PBString)lv_provider[8];
				contact_phone = (Sybase.PowerBuilder.PBString)lv_provider[9];
				contact_mobile = (Sybase.PowerBuilder.PBString)lv_provider[10];
				notify_ind = (Sybase.PowerBuilder.PBString)lv_provider[11];
				email_address = (Sybase.PowerBuilder.PBString)lv_provider[12];
				// On a successful fetch, the new provider_count value is the slot that gets all
				// thirteen fields.
				if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))) {
					provider_count = (provider_count + (Sybase.PowerBuilder.PBLong)1);
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).provider_no = provider_no;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).provider_name = provider_name;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).address_line_1 = address_line_1;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).address_line_2 = address_line_2;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).postcode = postcode;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).bh_telephone = bh_telephone;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).ah_telephone = ah_telephone;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).fax_no = fax_no;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).contact_name = contact_name;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).contact_phone = contact_phone;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).contact_mobile = contact_mobile;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).notify_ind = notify_ind;
					((c__provider_details)ls_catalog.provider_det[ls_catalog.provider_det.Extend((int)provider_count)]).email_address = email_address;
				}
			} while (((!((c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)))));
			// Closes the provider cursor. provider_count is set back to zero right after, for
			// reuse by the next table.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_providers);
			//Locality 
			provider_count = (Sybase.PowerBuilder.PBLong)0;
			// Localities are read in name order with their postcode, and the reset provider_count
			// numbers their slots.
			lu_localities = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c17", new string[] {"select locality_code,locality_name,postcode from sr_locality order by locality_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lu_localities == null) {
				lu_localities = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c17", new string[] {"select locality_code,locality_name,postcode from sr_locality order by locality_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			// Opens the locality cursor.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_localities);
			// Same loop rule: rows are kept only on SQLCode 0.
			do {
				Sybase.PowerBuilder.IPBValue[] lv_locality = new Sybase.PowerBuilder.IPBValue[] {locality_code, locality_name, postcode};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_localities, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_locality);
				locality_code = (Sybase.PowerBuilder.PBString)lv_locality[0];
				locality_name = (Sybase.PowerBuilder.PBString)lv_locality[1];
				postcode = (Sybase.PowerBuilder.PBString)lv_locality[2];
				// On a successful fetch, the three locality fields go into the next slot of
				// locality_det.
				if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))) {
					provider_count = (provider_count + (Sybase.PowerBuilder.PBLong)1);
					((c__locality_details)ls_catalog.locality_det[ls_catalog.locality_det.Extend((int)provider_count)]).locality_code = locality_code;
					((c__locality_details)ls_catalog.locality_det[ls_catalog.locality_det.Extend((int)provider_count)]).locality_name = locality_name;
					((c__locality_details)ls_catalog.locality_det[ls_catalog.locality_det.Extend((int)provider_count)]).postcode = postcode;
				}
			} while (((!((c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)))));
			// Closes the locality cursor before provider_count is reset again.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_localities);
			//Language table
			provider_count = (Sybase.PowerBuilder.PBLong)0;
			// Reads language codes and names in name order; each row ends up in req_type_dets.
			lu_languages = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c18", new string[] {"select language_code,language_name from sr_language order by language_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lu_languages == null) {
				lu_languages = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c18", new string[] {"select language_code,language_name from sr_language order by language_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			// Opens the language cursor.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_languages);
			// Same loop rule: rows are kept only on SQLCode 0.
			do {
				Sybase.PowerBuilder.IPBValue[] lv_req_type = new Sybase.PowerBuilder.IPBValue[] {req_type_code, req_type_name};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_languages, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_req_type);
				req_type_code = (Sybase.PowerBuilder.PBString)lv_req_type[0];
				req_type_name = (Sybase.PowerBuilder.PBString)lv_req_type[1];
				// On a successful fetch, the code and name go into the next req_type_dets slot.
				if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))) {
					provider_count = (provider_count + (Sybase.PowerBuilder.PBLong)1);
					((c__req_type_details)ls_catalog.req_type_dets[ls_catalog.req_type_dets.Extend((int)provider_count)]).req_type_code = req_type_code;
					((c__req_type_details)ls_catalog.req_type_dets[ls_catalog.req_type_dets.Extend((int)provider_count)]).req_type_name = req_type_name;
				}
			} while (((!((c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)))));
			// Closes the language cursor.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_languages);
			//Address type table
			provider_count = (Sybase.PowerBuilder.PBLong)0;
			// Address types come from the shared sr_common_codes table, filtered by a fixed
			// code_type. The query has no ORDER BY, so the array order is whatever the database
			// returns.
			lu_address_type = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c19", new string[] {"select code_code,code_desc from sr_common_codes where code_type = '36' "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lu_address_type == null) {
				lu_address_type = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c19", new string[] {"select code_code,code_desc from sr_common_codes where code_type = '36' "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			// Opens the address-type cursor.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_address_type);
			// Same loop rule: rows are kept only on SQLCode 0.
			do {
				Sybase.PowerBuilder.IPBValue[] lv_address_type = new Sybase.PowerBuilder.IPBValue[] {address_type, address_type_desc};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_address_type, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_address_type);
				address_type = (Sybase.PowerBuilder.PBString)lv_address_type[0];
				address_type_desc = (Sybase.PowerBuilder.PBString)lv_address_type[1];
				// On a successful fetch, the code and description go into the next
				// address_types_det slot.
				if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))) {
					provider_count = (provider_count + (Sybase.PowerBuilder.PBLong)1);
					((c__address_types_details)ls_catalog.address_types_det[ls_catalog.address_types_det.Extend((int)provider_count)]).address_type = address_type;
					((c__address_types_details)ls_catalog.address_types_det[ls_catalog.address_types_det.Extend((int)provider_count)]).address_type_desc = address_type_desc;
				}
			} while (((!((c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)))));
			// Closes the address-type cursor.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_address_type);
			//Quick Closure table
			provider_count = (Sybase.PowerBuilder.PBLong)0;
			// Only closure codes whose system_type is QUICK in any letter case are read, sorted by
			// order_no. The first column is numeric, so the type list below starts with Long.
			lu_closure_codes = (new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c22", new string[] {"select order_no,description,service_code,request_code,function_code " +
				"   from sr_closure_codes " +
				"   where upper (system_type)= 'QUICK' order by order_no "}, null, c__traveller.GetCurrentApplication().sqlca));
			if (lu_closure_codes == null) {
				lu_closure_codes = (new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c22", new string[] {"select order_no,description,service_code,request_code,function_code " +
				"   from sr_closure_codes " +
				"   where upper (system_type)= 'QUICK' order by order_no "}, null, c__traveller.GetCurrentApplication().sqlca));
			}
			// Opens the closure-code cursor.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_closure_codes);
			// Same loop rule: rows are kept only on SQLCode 0.
			do {
				Sybase.PowerBuilder.IPBValue[] lv_closure_code = new Sybase.PowerBuilder.IPBValue[] {order_no, quick_description, service_code, request_code, function_code};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_closure_codes, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_closure_code);
				// order_no is cast to PBLong, matching the Long type declared for the first
				// fetched column.
				order_no = (Sybase.PowerBuilder.PBLong)lv_closure_code[0];
				quick_description = (Sybase.PowerBuilder.PBString)lv_closure_code[1];
				service_code = (Sybase.PowerBuilder.PBString)lv_closure_code[2];
				request_code = (Sybase.PowerBuilder.PBString)lv_closure_code[3];
				function_code = (Sybase.PowerBuilder.PBString)lv_closure_code[4];
				// On a successful fetch, all five fields go into the next closure_code_dets slot.
				if (((c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))) {
					provider_count = (provider_count + (Sybase.PowerBuilder.PBLong)1);
					((c__closure_codes_details)ls_catalog.closure_code_dets[ls_catalog.closure_code_dets.Extend((int)provider_count)]).order_no = order_no;
					((c__closure_codes_details)ls_catalog.closure_code_dets[ls_catalog.closure_code_dets.Extend((int)provider_count)]).quick_description = quick_description;
					((c__closure_codes_details)ls_catalog.closure_code_dets[ls_catalog.closure_code_dets.Extend((int)provider_count)]).service_code = service_code;
					((c__closure_codes_details)ls_catalog.closure_code_dets[ls_catalog.closure_code_dets.Extend((int)provider_count)]).request_code = request_code;
					((c__closure_codes_details)ls_catalog.closure_code_dets[ls_catalog.closure_code_dets.Extend((int)provider_count)]).function_code = function_code;
				}
			} while (((!((c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)))));
			// Closes the last cursor. After this point, only single-row selects and function calls
			// remain.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_closure_codes);
			//get starting request_id
			ls_catalog.next_request_id = c__f_rs_set_next_no.f_rs_set_next_no();
			//get log input status
			ld_today = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Time(new Sybase.PowerBuilder.PBString("00:00:00")));
			// By this point next_request_id has been taken from f_rs_set_next_no and ld_today
			// built as today's date at 00:00:00. This local receives the count of the caller's
			// requests for today.
			Sybase.PowerBuilder.PBLong count = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.IPBValue[] lv_count = new Sybase.PowerBuilder.IPBValue[] {count};
			// Counts requests received by this caller's responsible code whose request_date equals
			// today at midnight exactly, joined to sr_data_service on service and request code so
			// that only requests in the caller's data group are counted.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select count (*) " +
				"   from sr_requests " +
				"   inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code " +
				"   and sr_requests.request_code = sr_data_service.request_code " +
				"   where received_by = ", " and request_date = ", " and sr_data_service.data_group = ", " "}, new Sybase.PowerBuilder.IPBValue[] {responsible_code, ld_today, data_group}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {responsible_code, ld_today, data_group}, lv_count, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			// Copies the count out of the output array, as with the earlier selects.
			count = (Sybase.PowerBuilder.PBLong)lv_count[0];
			// Any positive count sets input_log to "Y"; zero, including the case where no rows
			// match, sets it to "N".
			if (((count > (Sybase.PowerBuilder.PBLong)0))) {
				ls_catalog.input_log = new Sybase.PowerBuilder.PBString("Y");
			}
			else {
				ls_catalog.input_log = new Sybase.PowerBuilder.PBString("N");
			}
			// Disconnects sqlta, matching the Start call at the top of this branch.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlta);
		}
		//close database connection
		s1 = Sybase.PowerBuilder.PBSystemFunctions.Pos(err_text, new Sybase.PowerBuilder.PBString("database"));
		// Pos returns 0 when "database" does not appear in the error text. For example, "Cannot
		// connect to database" gives 19, which is non-zero and so stops the application's sqlca
		// connection. The search is case-sensitive, so "Database" with a capital D does not match.
		if (((s1 != (Sybase.PowerBuilder.PBLong)0))) {
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// Returns the catalog on both paths: filled with lookup data after a valid login, or
		// carrying only status and message after a failed one.
		return ls_catalog;
	}
	#endregion Methods
}
