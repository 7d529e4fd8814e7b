/*
 * Builds one name record for a web-service caller after checking the caller's user id and
 * password, and returns it as a c__name_details whose arrays hold audit entries, addresses,
 * requests and, where the property-system checks pass, owned animals. If the login check fails,
 * only the status and message from that check are copied into the result. Otherwise the method
 * opens a second transaction from sqlca's connection settings, reads the caller's security group
 * and data group, then reads the name row, and every later section runs only when that row was
 * found. Each section walks a cursor with a fetch-until-failure loop, and per-request lookups go
 * through the second transaction so that sqlca's code keeps steering the outer request loop. At
 * the end the second transaction is always disconnected, and sqlca only when the login message
 * lacks the word "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller: PBNonVisualObject {

	/// <summary>
	/// Every path returns lstr_name_details. In this method its ws_status and ws_message are
	/// written only on the failed-login branch, while a validated call fills the name fields and
	/// the arrays.
	/// </summary>
	[PBFunctionAttribute("ws_get_name_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__name_details ws_get_name_details(PBString user_id, PBString password, PBLong name_id) {
		PBLong ws_status = PBLong.DefaultValue;
		PBLong ll_name_ctr = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		// ll_request_ids holds each fetched request id at the same index that request gets in
		// req_dets.
		PBUnboundedLongArray ll_request_ids = new PBUnboundedLongArray();
		PBLong ll_prop_status = PBLong.DefaultValue;
		// ll_animal_keys buffers every animal key before any animal detail select runs; the reason
		// is given at the key loop below.
		PBUnboundedLongArray ll_animal_keys = new PBUnboundedLongArray();
		PBLong ll_animal_key = PBLong.DefaultValue;
		PBLong ll_age = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		PBString ls_pref_title = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_fax_no = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_gis_x_coord = PBString.DefaultValue;
		PBString ls_gis_y_coord = PBString.DefaultValue;
		PBString ls_melway_map = PBString.DefaultValue;
		PBString ls_melway_ref = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_lookup_text = PBString.DefaultValue;
		// ls_text_buffer is reused twice per request, first for the joined description parts and
		// then for the formatted comments, and is cleared after each is encoded.
		PBString ls_text_buffer = PBString.DefaultValue;
		PBString ls_request_key = PBString.DefaultValue;
		PBString ls_comment_officer = PBString.DefaultValue;
		PBString ls_comment_txt = PBString.DefaultValue;
		PBString ls_comment_surname = PBString.DefaultValue;
		PBString ls_comment_given_names = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_user_responsible_code = PBString.DefaultValue;
		PBString ls_data_group = PBString.DefaultValue;
		PBString ls_animal_type = PBString.DefaultValue;
		PBString ls_licence_no = PBString.DefaultValue;
		PBString ls_animal_status = PBString.DefaultValue;
		PBString ls_animal_name = PBString.DefaultValue;
		PBString ls_desexed = PBString.DefaultValue;
		PBString ls_breed = PBString.DefaultValue;
		PBString ls_colour = PBString.DefaultValue;
		PBString ls_class = PBString.DefaultValue;
		PBString ls_gender = PBString.DefaultValue;
		PBString ls_chip_no = PBString.DefaultValue;
		PBString ls_name_key = PBString.DefaultValue;
		PBString ls_audit_field = PBString.DefaultValue;
		PBString ls_audit_operation = PBString.DefaultValue;
		PBString ls_before_data = PBString.DefaultValue;
		PBString ls_after_data = PBString.DefaultValue;
		PBDateTime ldt_request_time = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_status_time = PBDateTime.DefaultValue;
		PBDateTime ldt_key_date = PBDateTime.DefaultValue;
		PBDateTime ldt_key_time = PBDateTime.DefaultValue;
		PBDateTime ldt_date_of_birth = PBDateTime.DefaultValue;
		PBDateTime ldt_audit_date = PBDateTime.DefaultValue;
		// ld_key_date and lt_key_time hold the date part and time part taken from each comment's
		// timestamps before they are formatted as text.
		PBDate ld_key_date = PBDate.DefaultValue;
		PBTime lt_key_time = PBTime.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// ltr_lookup stays null on a failed login; it is created, connected and later stopped only
		// inside the validated branch.
		PBTransaction ltr_lookup = null;
		// lstr_name_details is the result. lstr_address, lstr_request, lstr_audit and lstr_animal
		// are scratch structures that are refilled for each row and stored into the result's
		// arrays through PBClone.
		c__name_details lstr_name_details = (c__name_details)CreateInstance(typeof(c__name_details));
		c__address_details lstr_address = (c__address_details)CreateInstance(typeof(c__address_details));
		c__request_details lstr_request = (c__request_details)CreateInstance(typeof(c__request_details));
		c__audit_details lstr_audit = (c__audit_details)CreateInstance(typeof(c__audit_details));
		c__login_result lstr_login_result = (c__login_result)CreateInstance(typeof(c__login_result));
		c__db_connection_result lstr_prop_connection = (c__db_connection_result)CreateInstance(typeof(c__db_connection_result));
		c__animal_details lstr_animal = (c__animal_details)CreateInstance(typeof(c__animal_details));
		// Each cursor is created, opened, fetched to the end and closed before the next section
		// starts.
		DBCursor lc_audit = null;
		DBCursor lc_address = null;
		DBCursor lc_request = null;
		DBCursor lc_req_text = null;
		DBCursor lc_comments = null;
		DBCursor lc_animal_keys = null;
		IPBValue[] outputs;
		// Every database step depends on this check. Its ws_message is also kept and searched at
		// the end to decide whether sqlca is disconnected.
		lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lstr_login_result.validated;
		ws_status = lstr_login_result.ws_status;
		ws_message = lstr_login_result.ws_message;
		// Failed login: no database work happens, so the result carries only the check's status
		// and message, and none of its arrays is extended.
		if ((bool)(lb_validated == new PBBoolean(false))) {
			lstr_name_details.ws_status = ws_status;
			lstr_name_details.ws_message = ws_message;
		} else {
			// ltr_lookup copies DBMS, Database, ServerName and DBParm from sqlca, so it reaches
			// the same database while keeping its own SQLCode, separate from the one the request
			// cursor loop reads.
			ltr_lookup = (PBTransaction)CreateInstance(typeof(PBTransaction));
			ltr_lookup.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr_lookup.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			ltr_lookup.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr_lookup.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, ltr_lookup, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// The audit cursor matches record_key against this text form of name_id. For example,
			// name_id 42 becomes "42".
			ls_name_key = PBSystemFunctions.String(name_id);
			outputs = new IPBValue[] {ls_security_group, ls_user_responsible_code};
			// The caller's row is matched with upper() on both sides, so a stored "abc" and a
			// supplied "ABC" find the same sr_responsible row.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_security_group = (PBString)outputs[0];
			ls_user_responsible_code = (PBString)outputs[1];
			// The data group is looked up only for a non-empty security group. Otherwise ls_data_group keeps
			// its default and is passed as such to the request query.
			if ((bool)!(PBSystemFunctions.IsNull(ls_security_group) | ls_security_group == new PBString(""))) {
				outputs = new IPBValue[] {ls_data_group};
				// The data group is the gen_code of the SECURITY/DATAGRP row for this security
				// group. It limits the request cursor to services in that group.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_data_group = (PBString)outputs[0];
			}
			outputs = new IPBValue[] {ls_surname, ls_given_names, ls_initials, ls_pref_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_fax_no, ls_email_address, ls_company_name, ll_name_ctr};
			// The name row is read through sqlca. Its eleven outputs follow the select order, and
			// only name_ctr, the last one, is typed Long.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,   company_name,name_ctr     from sr_new_name    where name_id = ", " "}, new IPBValue[] {name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {name_id}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ls_surname = (PBString)outputs[0];
			ls_given_names = (PBString)outputs[1];
			ls_initials = (PBString)outputs[2];
			ls_pref_title = (PBString)outputs[3];
			ls_telephone = (PBString)outputs[4];
			ls_work_phone = (PBString)outputs[5];
			ls_mobile_no = (PBString)outputs[6];
			ls_fax_no = (PBString)outputs[7];
			ls_email_address = (PBString)outputs[8];
			ls_company_name = (PBString)outputs[9];
			ll_name_ctr = (PBLong)outputs[10];
			// SQLCode 0 means the name row was found. Any other code, for example 100 when no row
			// matches, skips the audit, address, request and animal sections, so the result keeps
			// its created defaults and name_id is not set on it.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
				// Null columns become empty strings, so the returned name fields hold "" rather
				// than null.
				if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
					ls_surname = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
					ls_given_names = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_initials)) {
					ls_initials = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_pref_title)) {
					ls_pref_title = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_telephone)) {
					ls_telephone = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_work_phone)) {
					ls_work_phone = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_mobile_no)) {
					ls_mobile_no = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_fax_no)) {
					ls_fax_no = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_email_address)) {
					ls_email_address = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_company_name)) {
					ls_company_name = new PBString("");
				}
				// A null name_ctr becomes 0, and 0 later turns off the animal lookup, which needs
				// name_ctr greater than 0.
				if ((bool)PBSystemFunctions.IsNull(ll_name_ctr)) {
					ll_name_ctr = (PBLong)new PBInt(0);
				}
				// These values are stored before the request loop reuses ls_surname and
				// ls_given_names as scratch for officer names, so those later overwrites do not
				// reach the name fields.
				lstr_name_details.name_id = name_id;
				lstr_name_details.surname = ls_surname;
				lstr_name_details.given_names = ls_given_names;
				lstr_name_details.initials = ls_initials;
				lstr_name_details.pref_title = ls_pref_title;
				lstr_name_details.telephone = ls_telephone;
				lstr_name_details.work_phone = ls_work_phone;
				lstr_name_details.mobile_no = ls_mobile_no;
				lstr_name_details.fax_no = ls_fax_no;
				lstr_name_details.email_address = ls_email_address;
				lstr_name_details.company_name = ls_company_name;
				// The result's name_ctr field is filled from the Long through AssignFrom with a
				// PBDecimal cast.
				lstr_name_details.name_ctr.AssignFrom((PBDecimal)ll_name_ctr);
				// ll_ctr is reset to 0 before each section, so every array starts filling at index
				// 1.
				ll_ctr = (PBLong)new PBInt(0);
				// Selects audit rows for this name (entity NAME, sub_entity DETAIL or OTHER DATA),
				// oldest first by date_time_stamp.
				lc_audit = new DBCursor("__DBVARPrefix_c7", new string[] {"select date_time_stamp,change_field,operation,old_data,new_data    from pb_audit    where entity = 'NAME'    and (sub_entity = 'DETAIL' or sub_entity = 'OTHER DATA')   and record_key = ", "    order by date_time_stamp "}, new IPBValue[] {ls_name_key}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lc_audit);
				// Each loop pass fetches first and keeps the row only when SQLCode is 0. The loop
				// ends on the first non-zero code. Example: two audit rows give fetch codes 0, 0
				// and then 100, so ll_ctr ends at 2 and audit_dets holds two entries.
				do {
					outputs = new IPBValue[] {ldt_audit_date, ls_audit_field, ls_audit_operation, ls_before_data, ls_after_data};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_audit, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, outputs);
					ldt_audit_date = (PBDateTime)outputs[0];
					ls_audit_field = (PBString)outputs[1];
					ls_audit_operation = (PBString)outputs[2];
					ls_before_data = (PBString)outputs[3];
					ls_after_data = (PBString)outputs[4];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						ll_ctr++;
						// Audit values are stored as fetched, nulls included; only the name row's
						// columns get the empty-string treatment.
						lstr_audit.audit_date = ldt_audit_date;
						lstr_audit.audit_operation = ls_audit_operation;
						lstr_audit.audit_field = ls_audit_field;
						lstr_audit.before_data = ls_before_data;
						lstr_audit.after_data = ls_after_data;
						// ll_ctr counts only successful fetches, so the array grows one slot at a time
						// from 1 to ll_ctr with no gaps.
						lstr_name_details.audit_dets[lstr_name_details.audit_dets.Extend((int)ll_ctr)] = PBSystemFunctions.PBClone(lstr_audit);
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				// The audit cursor is closed before the address cursor is opened on the same
				// sqlca.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_audit);
				ll_ctr = (PBLong)new PBInt(0);
				// Selects addresses linked to the name through sr_name_addrs and joined to
				// sr_new_address by address_id. There is no ORDER BY, so the array order follows
				// whatever order the database returns.
				lc_address = new DBCursor("__DBVARPrefix_c1", new string[] {"   select addr.address_id,addr.house_number,addr.house_no_suffix,addr.street_name,addr.type_name,   addr.locality_name,addr.postcode,addr.property_no,addr.gis_x_coord,addr.gis_y_coord,   addr.address_ctr,addr.melway_map,addr.melway_ref    from sr_name_addrs,sr_new_address addr    where sr_name_addrs.name_id = ", "    and sr_name_addrs.address_id = addr.address_id "}, new IPBValue[] {name_id}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lc_address);
				do {
					outputs = new IPBValue[] {ll_address_id, ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode, ls_property_no, ls_gis_x_coord, ls_gis_y_coord, ll_address_ctr, ls_melway_map, ls_melway_ref};
					// address_id and address_ctr are fetched as Long and the other eleven columns
					// as String, matching the select order.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_address, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String}, outputs);
					ll_address_id = (PBLong)outputs[0];
					ls_house_number = (PBString)outputs[1];
					ls_house_suffix = (PBString)outputs[2];
					ls_street_name = (PBString)outputs[3];
					ls_street_type = (PBString)outputs[4];
					ls_locality = (PBString)outputs[5];
					ls_postcode = (PBString)outputs[6];
					ls_property_no = (PBString)outputs[7];
					ls_gis_x_coord = (PBString)outputs[8];
					ls_gis_y_coord = (PBString)outputs[9];
					ll_address_ctr = (PBLong)outputs[10];
					ls_melway_map = (PBString)outputs[11];
					ls_melway_ref = (PBString)outputs[12];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						ll_ctr++;
						lstr_address.address_id = ll_address_id;
						lstr_address.house_number = ls_house_number;
						lstr_address.house_suffix = ls_house_suffix;
						lstr_address.street_name = ls_street_name;
						lstr_address.street_type = ls_street_type;
						lstr_address.locality = ls_locality;
						lstr_address.postcode = ls_postcode;
						lstr_address.property_no = ls_property_no;
						lstr_address.gis_x_coord = ls_gis_x_coord;
						lstr_address.gis_y_coord = ls_gis_y_coord;
						lstr_address.address_ctr = ll_address_ctr;
						lstr_address.melway_map = ls_melway_map;
						lstr_address.melway_ref = ls_melway_ref;
						// Each address lands at index ll_ctr, so N fetched rows fill slots 1 to N
						// in fetch order.
						lstr_name_details.address_det[lstr_name_details.address_det.Extend((int)ll_ctr)] = PBSystemFunctions.PBClone(lstr_address);
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_address);
				ll_ctr = (PBLong)new PBInt(0);
				// Selects requests linked to this name whose service and request codes have an
				// sr_data_service row for the caller's data group, newest request_date first.
				lc_request = new DBCursor("__DBVARPrefix_c2", new string[] {"   select sr_req_names.request_id,r.service_code,r.request_code,r.function_code,request_time,booked_time,status_time,finalised_ind,responsible_code,   sr_req_names.name_type,status_code    from sr_req_names,sr_requests r,sr_data_service d    where sr_req_names.request_id = r.request_id and    r.service_code = d.service_code and    r.request_code = d.request_code and    d.data_group = ", " and    sr_req_names.name_id = ", "    order by r.request_date desc "}, new IPBValue[] {ls_data_group, name_id}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lc_request);
				do {
					outputs = new IPBValue[] {ll_request_id, ls_service_code, ls_request_code, ls_function_code, ldt_request_time, ldt_booked_time, ldt_status_time, ls_finalised_ind, ls_responsible_code, ls_name_type, ls_status_code};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_request, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, outputs);
					ll_request_id = (PBLong)outputs[0];
					ls_service_code = (PBString)outputs[1];
					ls_request_code = (PBString)outputs[2];
					ls_function_code = (PBString)outputs[3];
					ldt_request_time = (PBDateTime)outputs[4];
					ldt_booked_time = (PBDateTime)outputs[5];
					ldt_status_time = (PBDateTime)outputs[6];
					ls_finalised_ind = (PBString)outputs[7];
					ls_responsible_code = (PBString)outputs[8];
					ls_name_type = (PBString)outputs[9];
					ls_status_code = (PBString)outputs[10];
					// Outer loop control reads sqlca.SQLCode, while every per-request lookup and
					// inner cursor below runs on the separate transaction ltr_lookup. This keeps those
					// lookups from overwriting the code that decides whether the request cursor
					// continues.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
						ll_ctr++;
						// The id is recorded before the lookups run, so it sits at the index the
						// finished lstr_request will get below.
						ll_request_ids[ll_request_ids.Extend((int)ll_ctr)] = ll_request_id;
						lstr_request.request_id = ll_request_id;
						lstr_request.request_datetime = ldt_request_time;
						lstr_request.due_datetime = ldt_booked_time;
						lstr_request.status_datetime = ldt_status_time;
						lstr_request.finalised_ind = ls_finalised_ind;
						// status_code and status are written only for a non-empty code, and status
						// only when the sr_status_types lookup on ltr_lookup succeeds.
						if (!(bool)(PBSystemFunctions.IsNull(ls_status_code) | ls_status_code == new PBString(""))) {
							lstr_request.status_code = ls_status_code;
							outputs = new IPBValue[] {ls_lookup_text};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select status_name     from sr_status_types    where status_code = ", " "}, new IPBValue[] {ls_status_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_status_code}, outputs, new PBDataType[] {PBDataType.String}, ltr_lookup);
							ls_lookup_text = (PBString)outputs[0];
							if ((bool)(ltr_lookup.SQLCode == (PBLong)new PBInt(0))) {
								lstr_request.status = ls_lookup_text;
							}
						}
						// ls_lookup_text is cleared before each lookup, so each request field starts empty
						// rather than holding text from the previous lookup.
						ls_lookup_text = new PBString("");
						outputs = new IPBValue[] {ls_lookup_text};
						// The service name is keyed by service_code alone. A null result is stored
						// as "".
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[] {ls_service_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code}, outputs, new PBDataType[] {PBDataType.String}, ltr_lookup);
						ls_lookup_text = (PBString)outputs[0];
						if ((bool)PBSystemFunctions.IsNull(ls_lookup_text)) {
							ls_lookup_text = new PBString("");
						}
						lstr_request.service_name = ls_lookup_text;
						ls_lookup_text = new PBString("");
						outputs = new IPBValue[] {ls_lookup_text};
						// The request name is keyed by both service_code and request_code. A null
						// result is stored as "".
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code}, outputs, new PBDataType[] {PBDataType.String}, ltr_lookup);
						ls_lookup_text = (PBString)outputs[0];
						if ((bool)PBSystemFunctions.IsNull(ls_lookup_text)) {
							ls_lookup_text = new PBString("");
						}
						lstr_request.request_name = ls_lookup_text;
						ls_lookup_text = new PBString("");
						// The function name is looked up only when the request has a function
						// code; otherwise the "" set just before is stored.
						if ((bool)!(PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == new PBString(""))) {
							outputs = new IPBValue[] {ls_lookup_text};
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}, outputs, new PBDataType[] {PBDataType.String}, ltr_lookup);
							ls_lookup_text = (PBString)outputs[0];
							if ((bool)PBSystemFunctions.IsNull(ls_lookup_text)) {
								ls_lookup_text = new PBString("");
							}
						}
						lstr_request.function_name = ls_lookup_text;
						ls_lookup_text = new PBString("");
						outputs = new IPBValue[] {ls_surname, ls_given_names};
						// Looks up the responsible officer's name by the request's
						// responsible_code, with ls_surname and ls_given_names serving as scratch.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_responsible_code}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, ltr_lookup);
						ls_surname = (PBString)outputs[0];
						ls_given_names = (PBString)outputs[1];
						if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
							ls_surname = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
							ls_given_names = new PBString("");
						}
						// Trim drops the joining space when one part is empty. For example, given
						// names "" and surname "X" give " X", which is stored as "X".
						ls_lookup_text = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
						lstr_request.officer_responsible_name = ls_lookup_text;
						ls_lookup_text = new PBString("");
						// Reads the request's text parts in part_no order on ltr_lookup, so
						// ltr_lookup's SQLCode, not sqlca's, ends this inner loop.
						lc_req_text = new DBCursor("__DBVARPrefix_c3", new string[] {"select part_text from sr_req_det_texts    where request_id = ", " order by request_id,part_no asc "}, new IPBValue[] {ll_request_id}, ltr_lookup);
						PBSQL.Open(PBSession.CurrentSession.rtthis, lc_req_text);
						do {
							outputs = new IPBValue[] {ls_lookup_text};
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_req_text, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, outputs);
							ls_lookup_text = (PBString)outputs[0];
							if ((bool)(ltr_lookup.SQLCode == (PBLong)new PBInt(0))) {
								if ((bool)PBSystemFunctions.IsNull(ls_lookup_text)) {
									ls_lookup_text = new PBString("");
								}
								// ls_text_buffer accumulates the full description across all parts of this
								// request.
								ls_text_buffer += ls_lookup_text;
							}
						} while ((bool)(ltr_lookup.SQLCode == (PBLong)new PBInt(0)));
						// The text cursor is closed before the comments cursor is opened on the
						// same ltr_lookup.
						PBSQL.Close(PBSession.CurrentSession.rtthis, lc_req_text);
						// ls_text_buffer is base64-encoded as a whole, then cleared so the comment text below
						// starts empty.
						lstr_request.request_description = c__f_encode_base64_string.f_encode_base64_string(ls_text_buffer);
						ls_text_buffer = new PBString("");
						ls_lookup_text = new PBString("");
						// Comments are keyed by the request id as text together with key_class
						// 'R'.
						ls_request_key = PBSystemFunctions.String(ll_request_id);
						// Comments are inner-joined to sr_responsible, so a comment whose
						// responsible_code has no sr_responsible row is not returned. Results are
						// ordered newest key_time first.
						lc_comments = new DBCursor("__DBVARPrefix_c4", new string[] {"declare C1 cursor for    select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new IPBValue[] {ls_request_key}, ltr_lookup);
						PBSQL.Open(PBSession.CurrentSession.rtthis, lc_comments);
						do {
							outputs = new IPBValue[] {ldt_key_date, ldt_key_time, ls_comment_officer, ls_comment_txt, ls_comment_surname, ls_comment_given_names};
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_comments, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, outputs);
							ldt_key_date = (PBDateTime)outputs[0];
							ldt_key_time = (PBDateTime)outputs[1];
							ls_comment_officer = (PBString)outputs[2];
							ls_comment_txt = (PBString)outputs[3];
							ls_comment_surname = (PBString)outputs[4];
							ls_comment_given_names = (PBString)outputs[5];
							if ((bool)(ltr_lookup.SQLCode == (PBLong)new PBInt(0))) {
								// Each comment is written as a header in the form dd-mmm-yy @
								// hh:mm AM/PM by given-names surname, then CRLF, the comment text
								// and CRLF. Entries are appended in fetch order.
								ld_key_date = PBSystemFunctions.Date(ldt_key_date);
								ls_lookup_text = PBSystemFunctions.String(ld_key_date, new PBString("dd-mmm-yy"));
								ls_text_buffer += ls_lookup_text;
								lt_key_time = PBSystemFunctions.Time(ldt_key_time);
								ls_lookup_text = PBSystemFunctions.String(lt_key_time, new PBString("hh:mm AM/PM"));
								ls_text_buffer = ls_text_buffer + new PBString(" @ ") + ls_lookup_text;
								// Null name parts and text become "" before concatenation, because
								// a null in a PowerBuilder string concatenation makes the whole
								// buffer null.
								if ((bool)PBSystemFunctions.IsNull(ls_comment_surname)) {
									ls_comment_surname = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(ls_comment_given_names)) {
									ls_comment_given_names = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(ls_comment_txt)) {
									ls_comment_txt = new PBString("");
								}
								ls_text_buffer = ls_text_buffer + new PBString(" by ") + ls_comment_given_names + new PBString(" ") + ls_comment_surname + new PBString("\r\n") + ls_comment_txt + new PBString("\r\n");
							}
						} while ((bool)(ltr_lookup.SQLCode == (PBLong)new PBInt(0)));
						PBSQL.Close(PBSession.CurrentSession.rtthis, lc_comments);
						// All formatted comments for this request are base64-encoded as one
						// string, and the buffer is then cleared for the next request.
						lstr_request.request_comments = c__f_encode_base64_string.f_encode_base64_string(ls_text_buffer);
						ls_text_buffer = new PBString("");
						// ll_ctr here has been incremented once per fetched request, so req_dets stays
						// aligned with the request ids collected in ll_request_ids.
						lstr_name_details.req_dets[lstr_name_details.req_dets.Extend((int)ll_ctr)] = PBSystemFunctions.PBClone(lstr_request);
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				// Closing the request cursor ends the sqlca work on name data; the animal section
				// uses proptransobj instead.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_request);
				// ws_connect_prop_sys is called once per validated, found name. Animal data is
				// added only when it reports ws_status 0.
				lstr_prop_connection = PBSystemFunctions.PBClone(ws_connect_prop_sys());
				ll_prop_status = lstr_prop_connection.ws_status;
				if ((bool)(ll_prop_status == (PBLong)new PBInt(0))) {
					// Both conditions must hold: istr_property_sys must equal "P", and name_ctr
					// must be positive, because it is the key2 matched in nucassociation.
					if ((bool)(istr_property_sys == new PBString("P") & ll_name_ctr > (PBLong)new PBInt(0))) {
						ll_ctr = (PBLong)new PBInt(0);
						// Reads on proptransobj the key1 of each 'AniOwner' association whose key2
						// is this name's name_ctr.
						lc_animal_keys = new DBCursor("__DBVARPrefix_c5", new string[] {"select key1 from nucassociation where association_type = 'AniOwner' and key2 = ", " "}, new IPBValue[] {ll_name_ctr}, proptransobj);
						PBSQL.Open(PBSession.CurrentSession.rtthis, lc_animal_keys);
						// The keys are buffered first because the per-animal selects also run on
						// proptransobj. Running those selects inside this loop would replace the
						// SQLCode that ends the fetch loop.
						do {
							outputs = new IPBValue[] {ll_animal_key};
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_animal_keys, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, outputs);
							ll_animal_key = (PBLong)outputs[0];
							if ((bool)(proptransobj.SQLCode == (PBLong)new PBInt(0))) {
								ll_ctr++;
								ll_animal_keys[ll_animal_keys.Extend((int)ll_ctr)] = ll_animal_key;
							}
						} while ((bool)(proptransobj.SQLCode == (PBLong)new PBInt(0)));
						// With no matching associations, ll_ctr stays 0 and ll_animal_keys stays
						// empty.
						PBSQL.Close(PBSession.CurrentSession.rtthis, lc_animal_keys);
						// An empty key array has UpperBound 0, so the detail loop is skipped.
						if ((bool)(PBSystemFunctions.UpperBound(ll_animal_keys) > (PBLong)new PBInt(0))) {
							// ll_ctr now walks the buffered keys from 1 to UpperBound, one select
							// per key.
							for (ll_ctr = (PBLong)new PBInt(1); (bool)(ll_ctr <= PBSystemFunctions.UpperBound(ll_animal_keys)); ll_ctr += (PBLong)1) {
								ll_animal_key = (PBLong)ll_animal_keys[ll_ctr];
								outputs = new IPBValue[] {ls_animal_type, ls_licence_no, ldt_date_of_birth, ll_age, ls_animal_status, ls_animal_name, ls_desexed, ls_breed, ls_colour, ls_class, ls_gender, ls_chip_no};
								// Selects one animaster row with descriptor joins for colour,
								// breed and class. ISNULL gives '' for licence and chip numbers
								// and 0 for date of birth and age. Gender 'M' or 'F' becomes Male
								// or Female, and any other value becomes null. Age is whole years
								// from datediff(Year, date_of_birth, getdate()).
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select 'Animal Type' = animal_type,'Licence No' = ISNULL (licence_no,''),'DOB' = ISNULL (ani.date_of_birth,0),'Age' = ISNULL (datediff (Year,ani.date_of_birth,getdate ()),0)  ,'Status' = disposal_desc,'Animal Name' = animal_name,'DeSexed' = desexed,'Breed' = brd.description,'Colour' = clr.description,'Class' = cla.description   ,'Gender' = (case ani.gender when 'M' then 'Male' when 'F' then 'Female' else Null end)  ,'Chip No' = ISNULL (chip_no,'')    from animaster ani with (nolock)   left outer join nucdescriptor clr with (nolock)on clr.descriptor_type = '#aniclr' and clr.descriptor_value = colour_desc    left outer join nucdescriptor brd with (nolock)ON brd.descriptor_type = '#anibrd' AND brd.descriptor_value = breed_desc    left outer join nucdescriptor cla with (nolock)ON cla.descriptor_type = '#anicls' AND cla.descriptor_value = animal_class    where ani.animal_ctr = ", " "}, new IPBValue[] {ll_animal_key}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_animal_key}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
								ls_animal_type = (PBString)outputs[0];
								ls_licence_no = (PBString)outputs[1];
								ldt_date_of_birth = (PBDateTime)outputs[2];
								ll_age = (PBLong)outputs[3];
								ls_animal_status = (PBString)outputs[4];
								ls_animal_name = (PBString)outputs[5];
								ls_desexed = (PBString)outputs[6];
								ls_breed = (PBString)outputs[7];
								ls_colour = (PBString)outputs[8];
								ls_class = (PBString)outputs[9];
								ls_gender = (PBString)outputs[10];
								ls_chip_no = (PBString)outputs[11];
								// Only a found animal row is stored. animal_no is the key as text,
								// dob keeps only the date part, and age is converted to a string.
								if ((bool)(proptransobj.SQLCode == (PBLong)new PBInt(0))) {
									lstr_animal.animal_no = PBSystemFunctions.String(ll_animal_key);
									lstr_animal.animal_type = ls_animal_type;
									lstr_animal.licence_no = ls_licence_no;
									lstr_animal.dob = PBSystemFunctions.Date(ldt_date_of_birth);
									lstr_animal.age = PBSystemFunctions.String(ll_age);
									lstr_animal.status = ls_animal_status;
									lstr_animal.animal_name = ls_animal_name;
									lstr_animal.desexed = ls_desexed;
									lstr_animal.breed = ls_breed;
									lstr_animal.colour = ls_colour;
									lstr_animal.@class = ls_class;
									lstr_animal.gender = ls_gender;
									lstr_animal.chip_no = ls_chip_no;
									// The slot index is the key's position in ll_animal_keys, so an animal's
									// entry sits at the same index as its key.
									lstr_name_details.animal_dets[lstr_name_details.animal_dets.Extend((int)ll_ctr)] = PBSystemFunctions.PBClone(lstr_animal);
								}
							}
						}
					}
				}
			}
			// Pos returns 0 when "database" does not appear in the login message, and only then is
			// sqlca disconnected. For example, a message containing "database" leaves sqlca
			// connected.
			ll_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if ((bool)(ll_pos == (PBLong)new PBInt(0))) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// ltr_lookup is disconnected on every validated path, whether or not the name row was
			// found.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, ltr_lookup);
		}
		// Both branches reach this return with the same object, whether it carries the failed
		// check's status or the gathered name details.
		return lstr_name_details;
	}
}
