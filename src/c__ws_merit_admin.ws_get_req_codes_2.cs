/*
 * Builds a request-codes result for a web service caller. It checks the login first; only when
 * that passes does it read the user's security group and that group's data group. It then fills
 * the result's keyword, facility type, service type and street arrays, one database cursor each.
 * The data group picked early drives the keyword and service-type queries, and a non-empty role
 * argument triggers a second data-group lookup before the service types are read. The street list
 * is a prefix match on the caller's partial street name.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBWebSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// Returns the populated c__request_codes_2 in every case. On a failed login only ws_status and
	/// ws_message are set on it, and no arrays are filled.
	/// </summary>
	[PBFunctionAttribute("ws_get_req_codes_2", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_codes_2 ws_get_req_codes_2(PBString user_id, PBString password, PBString role, PBString partial_street)
	{
		// Declare local variables
		PBLong	ll_pos = PBLong.DefaultValue;
		PBLong	ll_error = PBLong.DefaultValue;
		PBLong	ll_count = PBLong.DefaultValue;
		PBString	ws_message = PBString.DefaultValue;
		PBString	default_data_group = PBString.DefaultValue;
		PBString	search_data_group = PBString.DefaultValue;
		PBString	security_group = PBString.DefaultValue;
		PBString	keyword_detail = PBString.DefaultValue;
		PBString	service_code = PBString.DefaultValue;
		PBString	service_name = PBString.DefaultValue;
		PBString	service_note = PBString.DefaultValue;
		PBString	active_ind = PBString.DefaultValue;
		PBString	service_regular = PBString.DefaultValue;
		PBString	facility_type_code = PBString.DefaultValue;
		PBString	facility_type_name = PBString.DefaultValue;
		PBString	street_code = PBString.DefaultValue;
		PBString	street_name = PBString.DefaultValue;
		PBString	partial_string = PBString.DefaultValue;
		PBBoolean	ok_to_add = PBBoolean.DefaultValue;
		PBBoolean	validated = PBBoolean.DefaultValue;
		c__request_codes_2	rji_data;
		c__login_result	login_val;
		PBTransaction	x_merit_type_sel = null;
		DBCursor	key_word_cursor = null;
		DBCursor	fac_type_cursor = null;
		DBCursor	serv_type_cursor = null;
		DBCursor	street_cursor = null;
		//////////////////////////////////////////////////////////////////////
		// Retrieve the necessary request types and service types based
		// on the security group and any others.
		//////////////////////////////////////////////////////////////////////

		rji_data = (c__request_codes_2)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_codes_2));

		login_val = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The login result is cloned, so the validated flag, status and message read below come
		// from this copy.
		login_val = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_val.validated;
		ll_error = login_val.ws_status;
		ws_message = login_val.ws_message;

		// A rejected login copies the status and message into the result and skips every query,
		// going straight to the final check on the message text.
		if ((bool)(validated == new PBBoolean(false)))
		{
			rji_data.ws_status = ll_error;
			rji_data.ws_message = ws_message;
		}
		else
		{
			// The new transaction copies DBMS, Database, ServerName and DBParm from the
			// application's sqlca. It is started here and stopped after the street cursor, but
			// every SELECT and cursor below passes sqlca itself.
			x_merit_type_sel = (PBTransaction)CreateInstance(typeof(PBTransaction));
			x_merit_type_sel.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			x_merit_type_sel.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			x_merit_type_sel.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			x_merit_type_sel.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

			PBSQL.Start(PBWebSession.CurrentSession.rtthis, x_merit_type_sel, c__traveller.GetCurrentApplication().FreeDBLibraries);

			IPBValue[] select_stmt_0 = new IPBValue[] { security_group };
			DBStatement rpt_stmt_0 = new DBStatement(
				new DBStatement(
					new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" },
					new IPBValue[] { user_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });

			// The user id is compared with upper() on both sides, so a login of "jsmith" matches a
			// stored "JSMITH".
			PBSQL.Select(PBWebSession.CurrentSession.rtthis, rpt_stmt_0,
				new IPBValue[] { user_id },
				select_stmt_0,
				new PBDataType[] { PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			security_group = (PBString)select_stmt_0[0];

			// The data group is only looked up when a security group came back. If the group is
			// null or empty, default_data_group stays at its default, and the keyword cursor below
			// then filters on that value.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)security_group) | security_group == new PBString("")))
			{
				// Obtained the Security Group for the User Id
				IPBValue[] select_stmt_1 = new IPBValue[] { default_data_group };
				DBStatement rpt_stmt_1 = new DBStatement(
					new DBStatement(
						new string[] { "select wb_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " },
						new IPBValue[] { security_group }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) });

				PBSQL.Select(PBWebSession.CurrentSession.rtthis, rpt_stmt_1,
					new IPBValue[] { security_group },
					select_stmt_1,
					new PBDataType[] { PBDataType.String },
					c__traveller.GetCurrentApplication().sqlca);
				default_data_group = (PBString)select_stmt_1[0];
			}							// Security group is not null and not a empty string

			// The answer from f_rs_chk_if_able for this security group is turned into the flag "Y"
			// or "N".
			ok_to_add = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), security_group);
			if ((bool)(ok_to_add == new PBBoolean(true)))
			{
				search_data_group = new PBString("Y");
			}
			else
			{
				search_data_group = new PBString("N");
			}

			// Keywords are limited to rows whose sr_data_service data group equals
			// default_data_group. DISTINCT plus the ORDER BY returns each keyword once, in
			// alphabetical order.
			key_word_cursor = new DBCursor("__DBVARPrefix_c1",
				new string[] { "SELECT DISTINCT k.key_word    FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code    left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code    left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code    left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code    where d.data_group = ", "    order by key_word " },
				new IPBValue[] { default_data_group },
				c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBWebSession.CurrentSession.rtthis, key_word_cursor);

			// All four fetch loops share one pattern. A fetch with SQLCode 0 adds a row; any other
			// code ends the loop, covering both 100 (no more rows) and a negative error code. A
			// failing fetch therefore just leaves the array as filled so far.
			while (true)
			{
				IPBValue[] fetch_stmt_0 = new IPBValue[] { keyword_detail };
				PBSQL.Fetch(PBWebSession.CurrentSession.rtthis, key_word_cursor,
					new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.String },
					fetch_stmt_0);
				keyword_detail = (PBString)fetch_stmt_0[0];
				// ll_count runs 1, 2, 3 … across successful fetches. Each keyword is written into
				// the element that Extend returns for that count, so the array follows the
				// cursor's order.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					ll_count++;
					((c__keyword_details)(object)((PBArray)rji_data.keyword_dets)[rji_data.keyword_dets.Extend((int)ll_count)]).keyword = keyword_detail;
				}
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
				{
					break;
				}
			}

			PBSQL.Close(PBWebSession.CurrentSession.rtthis, key_word_cursor);

			// ll_count is reset before each new cursor, so every array starts counting from 1
			// again.
			ll_count = new PBLong(0);

			// Facility types are the sr_common_codes rows with code_type '37', sorted by
			// description. This query takes no parameters, so the list does not depend on the
			// user.
			fac_type_cursor = new DBCursor("__DBVARPrefix_c5",
				new string[] { "select code_code,code_desc from sr_common_codes    where code_type = '37' order by code_desc " },
				null,
				c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBWebSession.CurrentSession.rtthis, fac_type_cursor);

			while (true)
			{
				IPBValue[] fetch_stmt_1 = new IPBValue[] { facility_type_code, facility_type_name };
				PBSQL.Fetch(PBWebSession.CurrentSession.rtthis, fac_type_cursor,
					new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.String, PBDataType.String },
					fetch_stmt_1);
				facility_type_code = (PBString)fetch_stmt_1[0];
				facility_type_name = (PBString)fetch_stmt_1[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					ll_count++;
					((c__facility_type_details)(object)((PBArray)rji_data.facility_type_det)[rji_data.facility_type_det.Extend((int)ll_count)]).facility_type_code = facility_type_code;
					((c__facility_type_details)(object)((PBArray)rji_data.facility_type_det)[rji_data.facility_type_det.Extend((int)ll_count)]).facility_type_name = facility_type_name;
				}
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
				{
					break;
				}
			}

			PBSQL.Close(PBWebSession.CurrentSession.rtthis, fac_type_cursor);

			ll_count = new PBLong(0);
			// When a role is given, the user's own security group is read again.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
			{
				IPBValue[] select_stmt_3 = new IPBValue[] { security_group };
				DBStatement rpt_stmt_4 = new DBStatement(
					new DBStatement(
						new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" },
						new IPBValue[] { user_id }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) });

				PBSQL.Select(PBWebSession.CurrentSession.rtthis, rpt_stmt_4,
					new IPBValue[] { user_id },
					select_stmt_3,
					new PBDataType[] { PBDataType.String },
					c__traveller.GetCurrentApplication().sqlca);
				security_group = (PBString)select_stmt_3[0];
				// Only when that read succeeds (SQLCode 0) is the role replaced by the user's
				// group. For example, a caller passing role "X" whose user row holds "G" ends up
				// with role "G". If the read fails, the passed role is kept.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					role = security_group;
				}
			}

			// With a non-empty role, default_data_group is overwritten by the data group
			// configured for the role. With an empty role, the value found from the security group
			// earlier stays in place.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
			{
				/* The user is in supervisor mode so look for the default data group */
				IPBValue[] select_stmt_4 = new IPBValue[] { default_data_group };
				DBStatement rpt_stmt_5 = new DBStatement(
					new DBStatement(
						new string[] { "select wb_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " },
						new IPBValue[] { role }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) });

				PBSQL.Select(PBWebSession.CurrentSession.rtthis, rpt_stmt_5,
					new IPBValue[] { role },
					select_stmt_4,
					new PBDataType[] { PBDataType.String },
					c__traveller.GetCurrentApplication().sqlca);
				default_data_group = (PBString)select_stmt_4[0];
			}

			// The service-type cursor runs only when a data group is known. Otherwise
			// service_types_det is left exactly as the result object was created.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)default_data_group) | default_data_group == new PBString("")))
			{
				// Services are joined to sr_data_service on service_code and filtered by the data
				// group. The rows come back sorted by service name, with DISTINCT applied to the
				// whole selected row.
				serv_type_cursor = new DBCursor("__DBVARPrefix_c6",
					new string[] { "select distinct (a.service_code),a.service_name,a.service_note,a.active_ind,a.service_regular    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = ", " order by a.service_name " },
					new IPBValue[] { default_data_group },
					c__traveller.GetCurrentApplication().sqlca);

				PBSQL.Open(PBWebSession.CurrentSession.rtthis, serv_type_cursor);

				while (true)
				{
					IPBValue[] fetch_stmt_2 = new IPBValue[] { service_code, service_name, service_note, active_ind, service_regular };
					PBSQL.Fetch(PBWebSession.CurrentSession.rtthis, serv_type_cursor,
						new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
						fetch_stmt_2);
					service_code = (PBString)fetch_stmt_2[0];
					service_name = (PBString)fetch_stmt_2[1];
					service_note = (PBString)fetch_stmt_2[2];
					active_ind = (PBString)fetch_stmt_2[3];
					service_regular = (PBString)fetch_stmt_2[4];
					// The fetched service_regular column is stored in the result's
					// service_auto_help_notes field.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						ll_count++;
						((c__service_types_details)(object)((PBArray)rji_data.service_types_det)[rji_data.service_types_det.Extend((int)ll_count)]).service_code = service_code;
						((c__service_types_details)(object)((PBArray)rji_data.service_types_det)[rji_data.service_types_det.Extend((int)ll_count)]).service_name = service_name;
						((c__service_types_details)(object)((PBArray)rji_data.service_types_det)[rji_data.service_types_det.Extend((int)ll_count)]).service_note = service_note;
						((c__service_types_details)(object)((PBArray)rji_data.service_types_det)[rji_data.service_types_det.Extend((int)ll_count)]).active_ind = active_ind;
						((c__service_types_details)(object)((PBArray)rji_data.service_types_det)[rji_data.service_types_det.Extend((int)ll_count)]).service_auto_help_notes = service_regular;
					}
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
					{
						break;
					}
				}

				PBSQL.Close(PBWebSession.CurrentSession.rtthis, serv_type_cursor);
			}
			ll_count = new PBLong(0);

			// Appending "%" turns the LIKE into a prefix match. A partial street of "MAIN" becomes
			// "MAIN%", which matches "MAIN ST" and "MAINLAND AVE". An empty partial street becomes
			// "%" and matches every street.
			partial_string = partial_street + new PBString("%");

			// The street search is not filtered by security or data group, so any logged-in user
			// gets the same street list for the same prefix.
			street_cursor = new DBCursor("__DBVARPrefix_c7",
				new string[] { "select street_code,street_name    from sr_unique_street    where street_name like ", "    order by street_name " },
				new IPBValue[] { partial_string },
				c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBWebSession.CurrentSession.rtthis, street_cursor);

			while (true)
			{
				IPBValue[] fetch_stmt_3 = new IPBValue[] { street_code, street_name };
				PBSQL.Fetch(PBWebSession.CurrentSession.rtthis, street_cursor,
					new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.String, PBDataType.String },
					fetch_stmt_3);
				street_code = (PBString)fetch_stmt_3[0];
				street_name = (PBString)fetch_stmt_3[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					ll_count++;
					((c__street_details)(object)((PBArray)rji_data.street_det)[rji_data.street_det.Extend((int)ll_count)]).street_code = street_code;
					((c__street_details)(object)((PBArray)rji_data.street_det)[rji_data.street_det.Extend((int)ll_count)]).street_name = street_name;
				}
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
				{
					break;
				}
			}

			PBSQL.Close(PBWebSession.CurrentSession.rtthis, street_cursor);

			// The separate transaction started before the queries is stopped here, after the last
			// cursor closes. This happens only on the successful-login path.
			PBSQL.Stop(PBWebSession.CurrentSession.rtthis, x_merit_type_sel);
		}
		// Pos returns 0 when the message does not contain "database". On the successful path
		// ws_message still holds the login function's message, so this test applies on both
		// branches.
		ll_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(ll_pos == new PBLong(0)))
		{
			// The application's sqlca is stopped only when the message does not mention
			// "database". When it does, this call is skipped.
			PBSQL.Stop(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The same instance created at the start is returned, with whatever arrays the branches
		// above managed to fill.
		return rji_data;
	}
}
