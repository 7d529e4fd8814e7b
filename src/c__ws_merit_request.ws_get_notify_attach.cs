/*
 * Collects, for a web-service caller, the people to notify, the attachment remarks, the linked
 * documents and the standard letters of a service request, and returns them in one
 * c__notify_attach result. The caller's credentials are checked first, and a failed check returns
 * only that check's status and message. A request id of zero, or one with no row in sr_requests,
 * gets officers derived from the service, request and function codes and nothing else. An existing
 * request gets officers and customers from the list_type codes, then a sender email, remarks,
 * documents and letters. Lookups nested in cursor loops use a second transaction opened with the
 * application's connection settings.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// Builds its result in stages that share one result object and one running officer index, so
	/// the order of the stages fixes the order of entries in officer_notify_dets. request_id picks
	/// the path. list_type drives the existing-request path. service_code, request_code and
	/// function_code are read only on the zero or unknown request path. list_type is walked from
	/// index 1 to its upper bound, and its codes are matched without regard to case, except for the
	/// extra customer step of the X code.
	/// </summary>
	[PBFunctionAttribute("ws_get_notify_attach", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__notify_attach ws_get_notify_attach(PBString user_id, PBString password, PBLong request_id, PBLong action_id, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray list_type, PBString notify_type, PBString service_code, PBString request_code, PBString function_code)
	{
		// Receives name_id values from sr_req_names in the customer branches. The value is a key
		// into sr_new_name, and its string form becomes officer_code.
		PBLong li_count = new PBLong();
		// Running 1-based position in officer_notify_dets, shared by every branch. It is
		// incremented before each new entry, and that position is then used for all fields of the
		// entry, so entries are appended in the order produced and never overwrite one another.
		// Example: list_type {"R", "T"} with two assigned officers puts the request officer at
		// position 1 and the assigned officers at 2 and 3.
		PBLong cnt = new PBLong();
		// Receives the action_id column of each sr_new_attach row, which is copied into the
		// remark's action_id.
		PBLong ll_pos = new PBLong();
		// Position of the first backslash in the reversed document path, which is the last
		// backslash of the original path. A value of 0 means the path has no backslash.
		PBLong ll_file_length = new PBLong();
		// Reused in turn as the remark index, the letter index and the position of "database" in
		// the login message. Each use sets it before reading it.
		PBLong ll_idx = new PBLong();
		PBLong li_check_value = new PBLong();
		PBLong ll_cntr = new PBLong();
		// Receives request_id back from sr_requests in the existence check. When no row matches it
		// keeps its initial zero, which sends an unknown id down the same path as a zero id.
		PBLong ll_request_id = new PBLong();
		PBString lvc_request_id = new PBString();
		PBString lvc_login_result = new PBString();
		PBString lvc_type = new PBString();
		PBString lvc_received_by = new PBString();
		PBString lvc_responsible_code = new PBString();
		PBString lvc_fnct_responsible_code = new PBString();
		PBString lvc_oride_ind = new PBString();
		PBString lvc_surname = new PBString();
		PBString lvc_given_names = new PBString();
		PBString lvc_mail_id = new PBString();
		PBString lvc_mobile_no = new PBString();
		PBString lvc_full_name = new PBString();
		PBString lvc_officer_role = new PBString();
		PBString lvc_security_group = new PBString();
		PBString ls_from_email = new PBString();
		PBString ls_from_email_type = new PBString();
		PBString ls_t_entity = new PBString();
		PBString ls_t_actn = new PBString();
		PBString ls_t_officer = new PBString();
		PBString ls_sys_type = new PBString();
		PBString ls_note_code = new PBString();
		PBString ls_note_desc = new PBString();
		PBString ls_doc_name = new PBString();
		PBString ls_officer_code = new PBString();
		PBString ls_file_name = new PBString();
		PBString ls_note_name = new PBString();
		PBString ls_temp = new PBString();
		PBString ls_docmgmt_inuse = new PBString();
		PBString ls_docmgmt_system = new PBString();
		// Upper-case copy of the current list_type code, so "r" and "R" choose the same branch.
		PBString ls_upper_type;
		PBBoolean lvc_validated = new PBBoolean();
		PBDateTime ldt_note_time = new PBDateTime();
		// Local transaction that hides the application's sqlca name inside this method. Queries
		// written against c__traveller.GetCurrentApplication().sqlca still reach the application
		// transaction, while calls that pass plain sqlca use this one.
		PBTransaction sqlca;
		// Created before the login check so that every path, including a failed login, has an
		// object to fill and return.
		c__notify_attach lstr_notify_attach_result = (c__notify_attach)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notify_attach));
		c__login_result lvc_login_result_return = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__nvo_dorsarix ldorsarix;
		c__nvo_trim ltrim;
		c__nvo_dataworks ldataworks;
		c__nvo_objective lobjective;
		// One cursor per query, so each branch opens and closes its own cursor and no branch
		// reuses another's open cursor.
		DBCursor Notifications;
		DBCursor Notifications21;
		DBCursor Notifications31;
		DBCursor Notifications41;
		DBCursor Notifications51;
		DBCursor Notifications61;
		DBCursor Notifications7;
		// Scratch array for each embedded SQL call. The current values go in, the call writes the
		// fetched columns into it, and the code casts them back by position. The order of the
		// variables must therefore match the select list, and the array is rebuilt before every
		// call.
		IPBValue[] lvals;
		
		// Leaves credential checking to f_check_login and keeps its validated flag, status code
		// and message. The message is tested again at the end to decide whether the application
		// transaction is stopped.
		lvc_login_result_return = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lvc_validated = lvc_login_result_return.validated;
		li_check_value = lvc_login_result_return.ws_status;
		lvc_request_id = PBSystemFunctions.String(request_id);
		lvc_login_result = lvc_login_result_return.ws_message;
		
		// On a failed check, only the check's status and message are copied into the result. The
		// caller then gets empty lists, and this method opens no transaction.
		if ((bool)(lvc_validated == new PBBoolean(false))) {
			lstr_notify_attach_result.ws_status = li_check_value;
			lstr_notify_attach_result.ws_message = lvc_login_result;
		} else {
			// Builds a second transaction from the application's DBMS, Database, LogID, LogPass
			// and DBParm, so it reaches the same database with the same account. Lookups inside
			// cursor loops go through it and leave the application transaction's SQLCode as the
			// loop's fetch set it. Each loop condition reads that SQLCode.
			sqlca = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
			sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects the local transaction. It is stopped at the end of the validated path,
			// after every cursor opened below has been closed.
			PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
			lvals = new IPBValue[] {ll_request_id};
			// Existence check against sr_requests. With a matching row ll_request_id equals
			// request_id; otherwise it keeps its initial zero.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select request_id     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, lvals, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ll_request_id = (PBLong)lvals[0];
			
			// A zero id, or an id missing from sr_requests, takes this branch. Only this branch
			// uses the service, request and function codes, and it fills nothing but
			// officer_notify_dets: no sender, remarks, documents or letters.
			if ((bool)(request_id == new PBLong(0) | ll_request_id == new PBLong(0))) {
				// Null codes become empty strings so that the != "" tests below compare real
				// values. A missing service or request code then skips the whole lookup and leaves
				// the officer list empty.
				if ((bool)PBSystemFunctions.IsNull(service_code)) {
					service_code = new PBString("");
				}

				if ((bool)PBSystemFunctions.IsNull(request_code)) {
					request_code = new PBString("");
				}

				if ((bool)PBSystemFunctions.IsNull(function_code)) {
					function_code = new PBString("");
				}

				// Both codes are needed to find a request type. A service code alone, or a request
				// code alone, adds no officers.
				if ((bool)(service_code != new PBString("") & request_code != new PBString(""))) {
					lvals = new IPBValue[] {lvc_responsible_code};
					// Starts from the responsible officer of the request type. The function's
					// officer may replace it below.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[] {service_code, request_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					lvc_responsible_code = (PBString)lvals[0];
					
					// Only a non-empty function code adds the function-level lookup. Without one,
					// lvc_oride_ind stays empty, so neither the override nor the clearing of
					// function_code further down applies.
					if ((bool)(function_code != new PBString(""))) {
						lvals = new IPBValue[] {lvc_fnct_responsible_code, lvc_oride_ind};
						// Reads the function's officer and its override flag from sr_request_fncts
						// in one query.
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {service_code, request_code, function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						lvc_fnct_responsible_code = (PBString)lvals[0];
						lvc_oride_ind = (PBString)lvals[1];
						
						// Only a flag of exactly "Y" lets the function's officer replace the
						// request type's officer. Example: type officer "OFF1", function officer
						// "OFF2" and flag "Y" give "OFF2"; flag "N" keeps "OFF1".
						if ((bool)(lvc_oride_ind == new PBString("Y"))) {
							lvc_responsible_code = lvc_fnct_responsible_code;
						}
					}

					// The first entry on this path is the chosen responsible officer, marked "R"
					// with type name "Request".
					cnt++;
					((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_responsible_code;
					((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("R");
					((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Request");
					// Pulls the officer's name, email, mobile and security group from
					// sr_responsible by responsible code. These five variables are reused for
					// every officer the method adds, so each entry's fields must be stored before
					// the next lookup.
					lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_responsible_code}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					lvc_surname = (PBString)lvals[0];
					lvc_given_names = (PBString)lvals[1];
					lvc_mail_id = (PBString)lvals[2];
					lvc_mobile_no = (PBString)lvals[3];
					lvc_security_group = (PBString)lvals[4];
					
					// Null name parts become empty strings so the concatenation below yields text;
					// in PowerBuilder, concatenating a null gives null.
					if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
						lvc_surname = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
						lvc_given_names = new PBString("");
					}

					// Joins given names and surname with a space and trims, so a missing part
					// leaves no stray space. Example: given names "" and surname "Smith" give "
					// Smith", which trims to "Smith".
					lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
					
					// The role is looked up only for a non-null, non-empty security group.
					// Otherwise the entry's officer_role is not set.
					if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
						lvals = new IPBValue[] {lvc_officer_role};
						// Maps the security group to its description in sr_common_codes under code
						// type '07', and stores that description as the entry's officer_role.
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						lvc_officer_role = (PBString)lvals[0];
						((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
					}

					((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
					((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
					((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
					
					// A flag of "N" clears function_code, so the profile query below matches rows
					// stored with an empty function code rather than the function's own rows. With
					// any other flag value, the function code passed in is used.
					if ((bool)(lvc_oride_ind == new PBString("N"))) {
						function_code = new PBString("");
					}

					// Lists the officers in sr_req_profile for the service, request and function
					// combination, skipping rows whose responsible code is null or empty.
					Notifications = new DBCursor("__DBVARPrefix_c6", new string[] {"select responsible_code from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and (responsible_code is not null and responsible_code <> '')"}, new IPBValue[] {service_code, request_code, function_code}, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications);
					
					// Each pass fetches one row. The loop continues while the application
					// transaction's SQLCode is 0, so end of data or an error ends it right after
					// the fetch that failed.
					do {
						lvals = new IPBValue[] {lvc_responsible_code};
						PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lvals);
						lvc_responsible_code = (PBString)lvals[0];
						
						// The body runs only for a fetched row; the fetch that reaches end of data
						// lands here too and is skipped. Each profile officer is added as "A" with
						// type name "Task".
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
							cnt++;
							((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_responsible_code;
							((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("A");
							((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Task");
							lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
							// This detail query and the role query go through the local
							// transaction, so the loop test still sees the SQLCode of the fetch.
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_responsible_code}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sqlca);
							lvc_surname = (PBString)lvals[0];
							lvc_given_names = (PBString)lvals[1];
							lvc_mail_id = (PBString)lvals[2];
							lvc_mobile_no = (PBString)lvals[3];
							lvc_security_group = (PBString)lvals[4];
							
							if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
								lvc_surname = new PBString("");
							}

							if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
								lvc_given_names = new PBString("");
							}

							lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
							
							if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
								// The role is cleared before the query, so a group with no '07'
								// description yields an empty role rather than the previous
								// officer's role.
								lvc_officer_role = new PBString("");
								lvals = new IPBValue[] {lvc_officer_role};
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, sqlca);
								lvc_officer_role = (PBString)lvals[0];
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
							}

							((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
							((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
							((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
						}

					}
					while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
					// Closes the profile cursor. The zero-id path then goes straight to the
					// transaction shutdown at the end.
					PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications);
				}

			} else {
				// A negative id that exists in sr_requests reaches this branch but fails this
				// test, so it adds no officers. The sender, remarks, documents and letters below
				// are still filled.
				if ((bool)(ll_request_id > new PBLong(0))) {
					// An empty list_type adds no officers; the sections after the loop still run.
					if ((bool)(PBSystemFunctions.UpperBound(list_type) > new PBLong(0))) {
						// The upper bound is read again on each pass, and codes are handled in
						// array order, each adding its entries after those of the previous codes.
						// Codes other than R, T, I, C, A and X add nothing, and a repeated code
						// adds its entries a second time.
						for (ll_cntr = new PBLong(1); (bool)(ll_cntr <= PBSystemFunctions.UpperBound(list_type)); ll_cntr += new PBLong(1)) {
							lvc_type = (PBString)((PBArray)list_type)[ll_cntr];
							ls_upper_type = PBSystemFunctions.Upper(lvc_type);
							
							// R adds the request's own responsible officer, read from sr_requests,
							// as "R" with type name "Request".
							if ((bool)(ls_upper_type == new PBString("R"))) {
								lvals = new IPBValue[] {lvc_responsible_code};
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lvc_responsible_code = (PBString)lvals[0];
								cnt++;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_responsible_code;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("R");
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Request");
								lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
								// Same sr_responsible lookup as on the other path. It runs on the
								// application transaction here because no cursor is open at this
								// point.
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_responsible_code}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lvc_surname = (PBString)lvals[0];
								lvc_given_names = (PBString)lvals[1];
								lvc_mail_id = (PBString)lvals[2];
								lvc_mobile_no = (PBString)lvals[3];
								lvc_security_group = (PBString)lvals[4];
								
								if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
									lvc_surname = new PBString("");
								}

								if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
									lvc_given_names = new PBString("");
								}

								lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
								
								// Same role rule as before: no role query for a null or empty
								// group, and the role is cleared first so a missing description
								// stores an empty string.
								if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
									lvc_officer_role = new PBString("");
									lvals = new IPBValue[] {lvc_officer_role};
									PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
									lvc_officer_role = (PBString)lvals[0];
									((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
								}

								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
							} else if ((bool)(ls_upper_type == new PBString("T"))) {
								// T adds each officer assigned to the request in sr_assigned_to as
								// "A" with type name "Task". The distinct keeps an officer
								// assigned more than once from appearing twice within this code.
								Notifications21 = new DBCursor("__DBVARPrefix_c1", new string[] {"select distinct (responsible_code)from sr_assigned_to where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
								PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications21);
								
								do {
									lvals = new IPBValue[] {lvc_responsible_code};
									PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications21, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lvals);
									lvc_responsible_code = (PBString)lvals[0];
									
									// Only a fetched row creates an entry, so a request with no
									// assignments adds nothing for T.
									if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
										cnt++;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_responsible_code;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("A");
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Task");
										lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
										// Runs on the local transaction because the assignment
										// cursor is open on the application one.
										PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_responsible_code}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sqlca);
										lvc_surname = (PBString)lvals[0];
										lvc_given_names = (PBString)lvals[1];
										lvc_mail_id = (PBString)lvals[2];
										lvc_mobile_no = (PBString)lvals[3];
										lvc_security_group = (PBString)lvals[4];
										
										if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
											lvc_surname = new PBString("");
										}

										if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
											lvc_given_names = new PBString("");
										}

										lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
										
										if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
											lvc_officer_role = new PBString("");
											lvals = new IPBValue[] {lvc_officer_role};
											PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, sqlca);
											lvc_officer_role = (PBString)lvals[0];
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
										}

										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
									}

								}
								while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
								PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications21);
							} else if ((bool)(ls_upper_type == new PBString("I"))) {
								lvals = new IPBValue[] {lvc_received_by};
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select received_by     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lvc_received_by = (PBString)lvals[0];
								cnt++;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_received_by;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("I");
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Input");
								lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_received_by}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_received_by}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lvc_surname = (PBString)lvals[0];
								lvc_given_names = (PBString)lvals[1];
								lvc_mail_id = (PBString)lvals[2];
								lvc_mobile_no = (PBString)lvals[3];
								lvc_security_group = (PBString)lvals[4];
								
								if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
									lvc_surname = new PBString("");
								}

								if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
									lvc_given_names = new PBString("");
								}

								lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
								
								if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
									lvc_officer_role = new PBString("");
									lvals = new IPBValue[] {lvc_officer_role};
									PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
									lvc_officer_role = (PBString)lvals[0];
									((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
								}

								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
							} else if ((bool)(ls_upper_type == new PBString("C"))) {
								// C adds each name linked to the request in sr_req_names as a
								// customer, with officer type "D" and type name "Customer".
								Notifications31 = new DBCursor("__DBVARPrefix_c2", new string[] {"select name_id from sr_req_names where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
								PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications31);
								
								do {
									lvals = new IPBValue[] {li_count};
									// name_id is fetched as a Long, and its string form becomes
									// officer_code. Example: name_id 42 is stored as "42".
									PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications31, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lvals);
									li_count = (PBLong)lvals[0];
									
									if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
										cnt++;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = PBSystemFunctions.String(li_count);
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("D");
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Customer");
										// Customer details come from sr_new_name, whose email
										// column is email_address. There is no security group, so
										// customer entries never get a role. The query runs on the
										// local transaction so the loop test is unaffected.
										lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no};
										PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,email_address,mobile_no     from sr_new_name    where name_id = ", " "}, new IPBValue[] {li_count}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {li_count}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sqlca);
										lvc_surname = (PBString)lvals[0];
										lvc_given_names = (PBString)lvals[1];
										lvc_mail_id = (PBString)lvals[2];
										lvc_mobile_no = (PBString)lvals[3];
										
										if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
											lvc_surname = new PBString("");
										}

										if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
											lvc_given_names = new PBString("");
										}

										lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
									}

								}
								while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
								PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications31);
							} else if ((bool)(ls_upper_type == new PBString("A")) || (bool)(ls_upper_type == new PBString("X"))) {
								// A and X first add each distinct assigned officer with officer
								// type "A", labelled "Action" rather than the "Task" label that T
								// gives.
								Notifications41 = new DBCursor("__DBVARPrefix_c3", new string[] {"select distinct (responsible_code)from sr_assigned_to where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
								PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications41);
								
								do {
									lvals = new IPBValue[] {lvc_responsible_code};
									PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications41, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lvals);
									lvc_responsible_code = (PBString)lvals[0];
									
									// An entry is created per fetched row; with no assignments the
									// branch still goes on to add the Input and Request entries
									// below.
									if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
										cnt++;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_responsible_code;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("A");
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Action");
										lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
										// Local transaction again, because the assignment cursor
										// is still open.
										PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_responsible_code}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sqlca);
										lvc_surname = (PBString)lvals[0];
										lvc_given_names = (PBString)lvals[1];
										lvc_mail_id = (PBString)lvals[2];
										lvc_mobile_no = (PBString)lvals[3];
										lvc_security_group = (PBString)lvals[4];
										
										if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
											lvc_surname = new PBString("");
										}

										if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
											lvc_given_names = new PBString("");
										}

										lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
										
										if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
											lvc_officer_role = new PBString("");
											lvals = new IPBValue[] {lvc_officer_role};
											PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, sqlca);
											lvc_officer_role = (PBString)lvals[0];
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
										}

										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
										((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
									}

								}
								while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
								PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications41);
								// After the cursor closes, reads the request's responsible and
								// received_by codes in one query. The Input entry is added first
								// and the Request entry second, so A yields assigned officers,
								// then Input, then Request.
								lvals = new IPBValue[] {lvc_responsible_code, lvc_received_by};
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,received_by     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lvc_responsible_code = (PBString)lvals[0];
								lvc_received_by = (PBString)lvals[1];
								cnt++;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_received_by;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("I");
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Input");
								lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
								// The shared name variables are overwritten by this query and
								// again by the next one, so the Input officer's fields must be
								// stored before the Request lookup.
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_received_by}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_received_by}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lvc_surname = (PBString)lvals[0];
								lvc_given_names = (PBString)lvals[1];
								lvc_mail_id = (PBString)lvals[2];
								lvc_mobile_no = (PBString)lvals[3];
								lvc_security_group = (PBString)lvals[4];
								
								if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
									lvc_surname = new PBString("");
								}

								if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
									lvc_given_names = new PBString("");
								}

								lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
								
								if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
									lvc_officer_role = new PBString("");
									lvals = new IPBValue[] {lvc_officer_role};
									PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
									lvc_officer_role = (PBString)lvals[0];
									((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
								}

								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
								// The Request entry takes the next position. Example: with A as
								// the first code and two assigned officers, those officers sit at
								// 1 and 2, Input at 3 and Request at 4.
								cnt++;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = lvc_responsible_code;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("R");
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Request");
								lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no, lvc_security_group};
								// Details of the request's responsible officer, read from
								// sr_responsible like the other officer lookups.
								PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lvc_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lvc_responsible_code}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								lvc_surname = (PBString)lvals[0];
								lvc_given_names = (PBString)lvals[1];
								lvc_mail_id = (PBString)lvals[2];
								lvc_mobile_no = (PBString)lvals[3];
								lvc_security_group = (PBString)lvals[4];
								
								if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
									lvc_surname = new PBString("");
								}

								if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
									lvc_given_names = new PBString("");
								}

								lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
								
								if ((bool)!(PBSystemFunctions.IsNull(lvc_security_group) | lvc_security_group == new PBString(""))) {
									lvc_officer_role = new PBString("");
									lvals = new IPBValue[] {lvc_officer_role};
									PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {lvc_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {lvc_security_group}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
									lvc_officer_role = (PBString)lvals[0];
									((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_role = lvc_officer_role;
								}

								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
								((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;

								// X also appends customers after the Request entry. This test
								// reads lvc_type as passed, not its upper-case copy, so only an
								// upper-case "X" adds customers, while a lower-case "x" behaves
								// like A.
								if ((bool)(lvc_type == new PBString("X"))) {
									// Same customer listing as the C branch, appended after the
									// assigned, Input and Request entries.
									Notifications51 = new DBCursor("__DBVARPrefix_c5", new string[] {"select name_id from sr_req_names where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
									PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications51);
									
									do {
										lvals = new IPBValue[] {li_count};
										PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications51, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lvals);
										li_count = (PBLong)lvals[0];
										
										if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
											cnt++;
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_code = PBSystemFunctions.String(li_count);
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type = new PBString("D");
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_type_name = new PBString("Customer");
											lvals = new IPBValue[] {lvc_surname, lvc_given_names, lvc_mail_id, lvc_mobile_no};
											// Runs on the local transaction while the customer
											// cursor is open on the application one.
											PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,email_address,mobile_no     from sr_new_name    where name_id = ", " "}, new IPBValue[] {li_count}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {li_count}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sqlca);
											lvc_surname = (PBString)lvals[0];
											lvc_given_names = (PBString)lvals[1];
											lvc_mail_id = (PBString)lvals[2];
											lvc_mobile_no = (PBString)lvals[3];
											
											if ((bool)PBSystemFunctions.IsNull(lvc_surname)) {
												lvc_surname = new PBString("");
											}

											if ((bool)PBSystemFunctions.IsNull(lvc_given_names)) {
												lvc_given_names = new PBString("");
											}

											lvc_full_name = PBSystemFunctions.Trim(lvc_given_names + new PBString(" ") + lvc_surname);
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_name = lvc_full_name;
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_email = lvc_mail_id;
											((c__officer_notify_details)((PBArray)lstr_notify_attach_result.officer_notify_dets)[lstr_notify_attach_result.officer_notify_dets.Extend((int)cnt)]).officer_mobile = lvc_mobile_no;
										}

									}
									while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
									PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications51);
								}
							}
						}
					}
				}

				// The sender address comes first from the NotifyCustomerFromEmail setting in the
				// Application section, which defaults to empty. An address found there is reported
				// as GENERIC.
				ls_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
				ls_from_email_type = new PBString("GENERIC");
				
				// With no configured address, the caller's own mail_id is used, matched on user_id
				// without regard to case, and reported as PERSONAL.
				if ((bool)(PBSystemFunctions.IsNull(ls_from_email) | ls_from_email == new PBString(""))) {
					lvals = new IPBValue[] {ls_from_email};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select mail_id     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_from_email = (PBString)lvals[0];
					ls_from_email_type = new PBString("PERSONAL");
				}

				// Both values are stored whichever way they were found; the personal lookup can
				// still give null if the caller has no sr_responsible row.
				lstr_notify_attach_result.from_email = ls_from_email;
				lstr_notify_attach_result.from_email_type = ls_from_email_type;
				// The SYSTEMTYPE setting, defaulting to "S", selects the sr_site_setup row whose
				// three values are read next.
				ls_sys_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
				lvals = new IPBValue[] {ls_t_entity, ls_t_actn, ls_t_officer};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " "}, new IPBValue[] {ls_sys_type}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_sys_type}, lvals, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_t_entity = (PBString)lvals[0];
				ls_t_actn = (PBString)lvals[1];
				ls_t_officer = (PBString)lvals[2];
				
				// Null site values become empty strings; t_officer is read but left as fetched.
				if ((bool)PBSystemFunctions.IsNull(ls_t_entity)) {
					ls_t_entity = new PBString("");
				}

				if ((bool)PBSystemFunctions.IsNull(ls_t_actn)) {
					ls_t_actn = new PBString("");
				}

				// ll_idx is the 1-based index into the remark array here. It is reset later for
				// the letter list.
				ll_idx = new PBLong(0);
				// Lists the request's attachments newest first, ordered by note_time and then
				// note_date, both descending.
				Notifications61 = new DBCursor("__DBVARPrefix_c4", new string[] {"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_new_attach    WHERE (sr_new_attach.request_id = ", ")   ORDER BY note_time DESC,note_date DESC "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications61);
				
				do {
					// The six variables follow the select list: action_id lands in ll_pos and
					// officer_code in ls_officer_code.
					lvals = new IPBValue[] {ll_pos, ls_note_code, ldt_note_time, ls_note_desc, ls_doc_name, ls_officer_code};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications61, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String}, lvals);
					ll_pos = (PBLong)lvals[0];
					ls_note_code = (PBString)lvals[1];
					ldt_note_time = (PBDateTime)lvals[2];
					ls_note_desc = (PBString)lvals[3];
					ls_doc_name = (PBString)lvals[4];
					ls_officer_code = (PBString)lvals[5];
					
					// Only a fetched row adds a remark. Each remark has note type "Attachment" and
					// takes its action id and time from the row.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
						// Advances the remark index; it counts from 1 because it was set to 0
						// before the cursor opened.
						ll_idx++;
						((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).action_id = ll_pos;
						((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).note_type = new PBString("Attachment");
						((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).note_datetime = ldt_note_time;
						lvals = new IPBValue[] {ls_note_name};
						// The note type's name is read on the local transaction so the fetch
						// loop's SQLCode is untouched.
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select note_name     from sr_note_types    where note_code = ", " "}, new IPBValue[] {ls_note_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_note_code}, lvals, new PBDataType[] {PBDataType.String}, sqlca);
						ls_note_name = (PBString)lvals[0];
						
						// A non-empty note name replaces the code in sub_type; otherwise the raw
						// note code is shown.
						if ((bool)!(PBSystemFunctions.IsNull(ls_note_name) | ls_note_name == new PBString(""))) {
							ls_note_code = ls_note_name;
						}

						((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).sub_type = ls_note_code;
						((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).officer = ls_officer_code;
						((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).attachment = ls_doc_name;
						
						// Extracts the file name from a backslash path by reversing it. Example:
						// "C:\docs\plan.pdf" reversed is "fdp.nalp\scod\:C". The first backslash
						// is at position 9, so Mid takes 8 characters, "fdp.nalp", which reverse
						// back to "plan.pdf".
						if ((bool)(ls_doc_name != new PBString(""))) {
							ls_temp = PBSystemFunctions.Reverse(ls_doc_name);
							ll_file_length = PBSystemFunctions.Pos(ls_temp, new PBString("\\"));
							
							// With no backslash, ls_temp stays the reversed path, and reversing it
							// back yields the whole name.
							if ((bool)(ll_file_length > new PBLong(0))) {
								ls_temp = PBSystemFunctions.Mid(ls_temp, new PBLong(1), ll_file_length - new PBLong(1));
							}

							ls_temp = PBSystemFunctions.Reverse(ls_temp);
						}

						// A description containing "@" is replaced with the file name from the
						// step above. The description, replaced or not, is then Base64-encoded
						// with f_encode_base64_string before it is stored.
						if ((bool)(PBSystemFunctions.Pos(ls_note_desc, new PBString("@")) > new PBLong(0))) {
							ls_note_desc = ls_temp;
						}

						((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).description = c__f_encode_base64_string.f_encode_base64_string(ls_note_desc);
					}

				}
				while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
				// The cursor is closed before the officer-name pass, so no query runs while it is
				// open.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications61);
				
				// Replaces each remark's officer code with the name that f_rs_get_officer_name
				// returns. This runs after the cursor is closed, so those calls cannot change the
				// SQLCode the fetch loop tested. With no remarks, the upper bound is 0 and no call
				// is made.
				for (ll_idx = new PBLong(1); (bool)(ll_idx <= PBSystemFunctions.UpperBound(lstr_notify_attach_result.req_remark_dets)); ll_idx += new PBLong(1)) {
					((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[lstr_notify_attach_result.req_remark_dets.Extend((int)ll_idx)]).officer = c__f_rs_get_officer_name.f_rs_get_officer_name(((c__request_remark_details)((PBArray)lstr_notify_attach_result.req_remark_dets)[ll_idx]).officer);
				}

				// Reads the document-management settings: InUse defaults to "N" and System
				// defaults to "None".
				ls_docmgmt_inuse = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
				ls_docmgmt_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
				
				// The System value must match a name exactly, including case. The matching
				// integration object is created, and its linked-document list for the caller and
				// request is stored as doc_list.
				if ((bool)(ls_docmgmt_system == new PBString("DorsaRix"))) {
					ldorsarix = (c__nvo_dorsarix)this.CreateInstance(typeof(c__nvo_dorsarix));
					lstr_notify_attach_result.doc_list = PBSystemFunctions.PBClone(ldorsarix.of_get_linked_docs(user_id, PBSystemFunctions.String(request_id)));
				} else {
					if ((bool)(ls_docmgmt_system == new PBString("TrimContext6"))) {
						ltrim = (c__nvo_trim)this.CreateInstance(typeof(c__nvo_trim));
						lstr_notify_attach_result.doc_list = PBSystemFunctions.PBClone(ltrim.of_get_linked_docs(user_id, PBSystemFunctions.String(request_id)));
					} else {
						if ((bool)(ls_docmgmt_system == new PBString("Dataworks"))) {
							ldataworks = (c__nvo_dataworks)this.CreateInstance(typeof(c__nvo_dataworks));
							lstr_notify_attach_result.doc_list = PBSystemFunctions.PBClone(ldataworks.of_get_linked_docs(user_id, PBSystemFunctions.String(request_id)));
						} else {
							if ((bool)(ls_docmgmt_system == new PBString("Objective"))) {
								lobjective = (c__nvo_objective)this.CreateInstance(typeof(c__nvo_objective));
								lstr_notify_attach_result.doc_list = PBSystemFunctions.PBClone(lobjective.of_get_linked_docs(user_id, PBSystemFunctions.String(request_id)));
							} else {
								// Any other System value leaves the integrations alone and marks
								// doc_list with status 0 and the message "Integration not
								// enabled".
								lstr_notify_attach_result.doc_list.ws_message = new PBString("Integration not enabled");
								lstr_notify_attach_result.doc_list.ws_status = new PBLong(0);
							}
						}
					}
				}

				// lvc_full_name and ll_idx are reused here for the letter titles and the letter
				// index.
				ll_idx = new PBLong(0);
				// lvc_full_name now receives letter titles; it is cleared so a null-free value is
				// passed into the first fetch.
				lvc_full_name = new PBString("");
				// This cursor is bound to the dynamic staging area sqlsa, so it must be prepared
				// there before it is opened.
				Notifications7 = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				// Prepares the letter query on the application transaction. It excludes the letter
				// code CASERPT and sorts by letter name.
				PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, "select letter_name, doc_name from sr_std_letters where letter_code not in ('CASERPT') order by letter_name", c__traveller.GetCurrentApplication().sqlca);
				// Opened with no parameter list because the prepared statement has no
				// placeholders.
				PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications7, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
				
				do {
					// The title goes into lvc_full_name and the path into ls_file_name, matching
					// the prepared select list.
					lvals = new IPBValue[] {lvc_full_name, ls_file_name};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications7, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String}, lvals);
					lvc_full_name = (PBString)lvals[0];
					ls_file_name = (PBString)lvals[1];
					
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
						
						// A null title becomes empty; the path is stored as fetched.
						if ((bool)PBSystemFunctions.IsNull(lvc_full_name)) {
							lvc_full_name = new PBString("");
						}

						// Each fetched letter takes the next position in the result's list,
						// starting at 1.
						ll_idx += new PBLong(1);
						((c__std_letters)((PBArray)lstr_notify_attach_result.list)[lstr_notify_attach_result.list.Extend((int)ll_idx)]).document_title = lvc_full_name;
						((c__std_letters)((PBArray)lstr_notify_attach_result.list)[lstr_notify_attach_result.list.Extend((int)ll_idx)]).document_path = ls_file_name;
					}

				}
				while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
				// Closes the letter cursor; the remaining steps only stop the transactions.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Notifications7);
			}

			// The login message decides whether the application transaction is stopped. Pos is
			// case-sensitive, so only the lower-case word "database" in the message skips the
			// stop.
			ll_idx = PBSystemFunctions.Pos(lvc_login_result, new PBString("database"));
			
			if ((bool)(ll_idx == new PBLong(0))) {
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The local transaction is stopped on every validated path, after all of its lookups
			// are done.
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
		}

		// Returns the one result object on every path. A failed login carries only status and
		// message; a zero or unknown request carries only officers.
		return lstr_notify_attach_result;
	}
}
