/*
 * Builds the list of service requests received by the calling officer that have an ALLOCATED event
 * and today's request date, each with a readable location address. The caller's credentials are
 * checked first, and a failed check returns the login status and message at once. Otherwise the
 * officer's responsible_code is looked up on sqlca, and an outer cursor on sqlca lists the
 * matching requests. For each row, an inner cursor on a second transaction, trans (copied from
 * sqlca's settings), fetches the request's facilities to choose a facility name and possibly a
 * location_id. trans is stopped before the list is returned, and sqlca is stopped too unless
 * ws_message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System;
using System.Data;
using System.Security.Permissions;
using System.ComponentModel;

public partial class c__ws_merit_request : PBNonVisualObject
{
	#region Methods ...

	#region PBMethod:ws_get_allocation_created ...

	/// <summary>
	/// Always returns a list object, never null. ws_status and ws_message are set on it only when
	/// login or the officer lookup fails; on success they keep their defaults and
	/// requests_created_dets holds one entry per fetched request.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute(Name="ws_get_allocation_created", FunctionType=PBFunctionType.External, Modifier=PBModifier.Public)]
	public virtual c__requests_created_list ws_get_allocation_created(PBString user_id, PBString password)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBLong request_id = PBLong.DefaultValue;
		PBLong ctr = PBLong.DefaultValue;
		PBUnboundedLongArray x_address_id = new PBUnboundedLongArray();
		PBUnboundedLongArray empty_address_id = new PBUnboundedLongArray();
		PBLong x_id = PBLong.DefaultValue;
		PBLong idx = PBLong.DefaultValue;
		PBLong location_id = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString today_string = PBString.DefaultValue;
		PBString select_string = PBString.DefaultValue;
		PBString where_clause = PBString.DefaultValue;
		PBString service_name = PBString.DefaultValue;
		PBString request_name = PBString.DefaultValue;
		PBString function_name = PBString.DefaultValue;
		PBString customer_name = PBString.DefaultValue;
		PBString count_only = PBString.DefaultValue;
		PBString house_number = PBString.DefaultValue;
		PBString suffix = PBString.DefaultValue;
		PBString street_name = PBString.DefaultValue;
		PBString street_type = PBString.DefaultValue;
		PBString locality = PBString.DefaultValue;
		PBString facility_type = PBString.DefaultValue;
		PBString facility_name = PBString.DefaultValue;
		PBUnboundedStringArray x_facility_name = new PBUnboundedStringArray();
		PBUnboundedStringArray empty_names = new PBUnboundedStringArray();
		PBUnboundedStringArray x_facility_type = new PBUnboundedStringArray();
		PBString location_address = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime today_dt = PBDateTime.DefaultValue;
		PBTransaction trans = null;
		c__requests_created_list requests_created_list = (c__requests_created_list) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__requests_created_list));
		c__login_result login_result = (c__login_result) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor curs1 = null;
		DBCursor curs2 = null;
		// The login result is cloned, so the status and message read below are this call's own
		// copies.
		login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_result.validated;
		ws_status = login_result.ws_status;
		ws_message = login_result.ws_message;
		// An unvalidated login returns before any transaction is started, so nothing needs
		// stopping on this path.
		if ((bool) (validated == new PBBoolean(false)))
		{
			requests_created_list.ws_status = ws_status;
			requests_created_list.ws_message = ws_message;
			return requests_created_list;
		}
		today_dt = PBSystemFunctions.DateTime((PBAny) PBSystemFunctions.Today());
		// trans copies DBMS, database, login and DBParm from sqlca, giving the inner facility
		// cursor its own connection while curs1 stays open on sqlca.
		trans = (PBTransaction) this.CreateInstance(typeof(PBTransaction));
		trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		trans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		trans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(PBSession.CurrentSession.rtthis, trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
		// functionParms is the output buffer: Select writes the fetched column into slot 0, and
		// the value is read back from there below.
		IPBValue[] functionParms = new IPBValue[1];
		functionParms[0] = responsible_code;
		string[] sqlParts = new string[2];
		sqlParts[0] = "select responsible_code     " +
			"from sr_responsible    " +
			"where upper (user_id)= upper (";
		sqlParts[1] = ")";
		// user_id is bound as a parameter between the two SQL parts, and both sides are
		// upper-cased, so the match ignores case.
		DBStatement sqlStatement = new DBStatement(new DBStatement(sqlParts, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
		PBSQL.Select(PBSession.CurrentSession.rtthis, sqlStatement, new IPBValue[] {user_id}, functionParms, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		responsible_code = (PBString) functionParms[0];
		// Any nonzero SQLCode, whether no row or a database error, counts as "officer not found".
		// The list is left empty and control still reaches the connection shutdown at the end.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))
		{
			ws_status = (PBLong) new PBInt(-1);
			ws_message = new PBString("Error - Officer not found");
			requests_created_list.ws_status = ws_status;
			requests_created_list.ws_message = ws_message;
		}
		else
		{
			// This string must match convert(..., 13) cut to 11 characters in the where clause
			// below, which renders request_date as day, abbreviated month and four-digit year.
			today_string = PBSystemFunctions.String((PBAny) PBSystemFunctions.Today(), new PBString("dd mmm yyyy"));
			// The customer name joins title, given names and surname with ISNULL guarding each
			// part, and ltrim drops the leading space left when the title is null. Left outer
			// joins keep requests that have no matching type, function, name or address row.
			select_string = new PBString("select request_id, service_name, request_name, function_name, ") +
				new PBString("'Customer' = ltrim(ISNULL(pref_title, '') + ' ' + ISNULL(given_names, '') + ' ' + isnull(surname, '')), ") +
				new PBString("location_id, sr_requests.count_only, ") +
				new PBString("house_number, house_no_suffix, street_name, type_name, locality_name ") +
				new PBString("from sr_requests ") +
				new PBString("inner join sr_event_det on sr_requests.request_id = sr_event_det.key_id ") +
				new PBString("inner join sr_service_types on sr_requests.service_code = sr_service_types.service_code ") +
				new PBString("left outer join sr_request_types on sr_requests.service_code = sr_request_types.service_code and sr_requests.request_code = sr_request_types.request_code ") +
				new PBString("left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code and sr_requests.request_code = sr_request_fncts.request_code and sr_requests.function_code = sr_request_fncts.function_code ") +
				new PBString("left outer join sr_new_name on sr_requests.name_id = sr_new_name.name_id ") +
				new PBString("left outer join sr_new_address on sr_requests.location_id = sr_new_address.address_id ") +
				new PBString("where sr_event_det.key_class = 'R' ") +
				new PBString("and sr_event_det.event_type = 'ALLOCATED' ");
			// responsible_code is spliced into the SQL text, so each single quote is doubled to
			// keep it inside the string literal, for example AB'C becomes AB''C. A null code is
			// passed through unchanged.
			PBString quoted_code = responsible_code;
			if (!(bool) PBSystemFunctions.IsNull((PBAny) quoted_code))
			{
				quoted_code = new PBString(quoted_code.Value.Replace("'", "''"));
			}
			// Only requests received by this officer on today's date are kept, newest request_id
			// first.
			where_clause = new PBString("and received_by = '") +
				quoted_code +
				new PBString("' and convert(varchar(11), request_date, 13) = '") +
				today_string +
				new PBString("'  order by request_id desc");
			select_string = select_string +
				where_clause;
			// curs1 is a dynamic cursor: sqlsa is prepared with the assembled text against sqlca,
			// then opened.
			curs1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, select_string.Value, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, curs1);
			// The loop fetches until SQLCode is nonzero (end of rows or error). A row is recorded
			// only when the fetch itself returned 0, so the final failed fetch adds nothing.
			do
			{
				// The twelve slots line up in order with the twelve columns of select_string and
				// with the type list passed to Fetch. Adding or reordering a column means changing
				// all three together.
				IPBValue[] functionParms2 = new IPBValue[12];
				functionParms2[0] = request_id;
				functionParms2[1] = service_name;
				functionParms2[2] = request_name;
				functionParms2[3] = function_name;
				functionParms2[4] = customer_name;
				functionParms2[5] = location_id;
				functionParms2[6] = count_only;
				functionParms2[7] = house_number;
				functionParms2[8] = suffix;
				functionParms2[9] = street_name;
				functionParms2[10] = street_type;
				functionParms2[11] = locality;
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, functionParms2);
				request_id = (PBLong) functionParms2[0];
				service_name = (PBString) functionParms2[1];
				request_name = (PBString) functionParms2[2];
				function_name = (PBString) functionParms2[3];
				customer_name = (PBString) functionParms2[4];
				location_id = (PBLong) functionParms2[5];
				count_only = (PBString) functionParms2[6];
				house_number = (PBString) functionParms2[7];
				suffix = (PBString) functionParms2[8];
				street_name = (PBString) functionParms2[9];
				street_type = (PBString) functionParms2[10];
				locality = (PBString) functionParms2[11];
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
				{
					// ctr counts recorded requests. Extend(ctr) grows the details array to ctr and
					// addresses element ctr, so each assignment below writes to the same new
					// entry.
					ctr++;
					((c__requests_created_details) ((PBArray) requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int) ctr)]).request_id = request_id;
					((c__requests_created_details) ((PBArray) requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int) ctr)]).service_name = service_name;
					((c__requests_created_details) ((PBArray) requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int) ctr)]).request_name = request_name;
					((c__requests_created_details) ((PBArray) requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int) ctr)]).function_name = function_name;
					((c__requests_created_details) ((PBArray) requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int) ctr)]).count_only = count_only;
					((c__requests_created_details) ((PBArray) requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int) ctr)]).customer_name = customer_name;
					// The facility name and arrays are cleared for each request so one request's
					// facilities don't carry into the next.
					facility_name = new PBString("");
					x_facility_name.AssignFrom(empty_names);
					x_facility_type.AssignFrom(empty_names);
					x_address_id.AssignFrom(empty_address_id);
					string cursor_name = "__DBVARPrefix_c2";
					string[] sqlParts2 = new string[2];
					sqlParts2[0] = "select facility_name,facility_type,sr_req_facilities.address_id from sr_req_facilities,sr_new_facility    " +
						"where sr_req_facilities.facility_id = sr_new_facility.facility_id    " +
						"and sr_req_facilities.request_id = ";
					sqlParts2[1] = " ";
					// The inner cursor binds request_id as a parameter and runs on trans. Its loop
					// therefore tests trans.SQLCode, not sqlca's.
					curs2 = new DBCursor(cursor_name, sqlParts2, new IPBValue[] {request_id}, trans);
					PBSQL.Open(PBSession.CurrentSession.rtthis, curs2);
					do
					{
						IPBValue[] functionParms3 = new IPBValue[3];
						functionParms3[0] = facility_name;
						functionParms3[1] = facility_type;
						functionParms3[2] = x_id;
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long}, functionParms3);
						facility_name = (PBString) functionParms3[0];
						facility_type = (PBString) functionParms3[1];
						x_id = (PBLong) functionParms3[2];
						// Each successful fetch appends a facility's name, type and address_id at
						// the same index, keeping the three arrays parallel.
						if ((bool) (trans.SQLCode == (PBLong) new PBInt(0)))
						{
							idx++;
							((PBArray) x_facility_name)[x_facility_name.Extend((int) idx)] = facility_name;
							((PBArray) x_facility_type)[x_facility_type.Extend((int) idx)] = facility_type;
							((PBArray) x_address_id)[x_address_id.Extend((int) idx)] = x_id;
						}
					}
					while (!(bool) (trans.SQLCode != (PBLong) new PBInt(0)));
					PBSQL.Close(PBSession.CurrentSession.rtthis, curs2);
					// Facilities are examined only when at least one was fetched.
					if ((bool) (PBSystemFunctions.UpperBound((PBAny) x_address_id) > (PBLong) new PBInt(0)))
					{
						// With no location on the request, the first facility with a positive
						// address_id supplies both the facility name and the location_id.
						if ((bool) (PBSystemFunctions.IsNull((PBAny) location_id) | location_id == (PBLong) new PBInt(0)))
						{
							idx = (PBLong) new PBInt(1);
							while ((bool) (idx <= PBSystemFunctions.UpperBound((PBAny) x_address_id)))
							{
								x_id = (PBLong) ((PBArray) x_address_id)[(int) idx];
								if ((bool) (x_id > (PBLong) new PBInt(0)))
								{
									facility_name = (PBString) ((PBArray) x_facility_name)[(int) idx];
									location_id = x_id;
									break;
								}
								idx += (PBLong) 1;
							}
						}
						else
						{
							// With a location already set, the facility whose address_id equals
							// location_id supplies the facility name.
							idx = (PBLong) new PBInt(1);
							while ((bool) (idx <= PBSystemFunctions.UpperBound((PBAny) x_address_id)))
							{
								x_id = (PBLong) ((PBArray) x_address_id)[(int) idx];
								if ((bool) (x_id == location_id))
								{
									facility_name = (PBString) ((PBArray) x_facility_name)[(int) idx];
									break;
								}
								idx += (PBLong) 1;
							}
						}
					}
					// Null parts become empty strings before concatenation, so the joined address
					// is built only from real text.
					if ((bool) PBSystemFunctions.IsNull((PBAny) facility_name))
					{
						facility_name = new PBString("");
					}
					if ((bool) PBSystemFunctions.IsNull((PBAny) house_number))
					{
						house_number = new PBString("");
					}
					if ((bool) PBSystemFunctions.IsNull((PBAny) suffix))
					{
						suffix = new PBString("");
					}
					if ((bool) PBSystemFunctions.IsNull((PBAny) street_name))
					{
						street_name = new PBString("");
					}
					if ((bool) PBSystemFunctions.IsNull((PBAny) street_type))
					{
						street_type = new PBString("");
					}
					if ((bool) PBSystemFunctions.IsNull((PBAny) locality))
					{
						locality = new PBString("");
					}
					// A non-empty suffix is used in place of house_number in the address.
					if ((bool) (suffix != new PBString("")))
					{
						house_number = suffix;
					}
					// Trim removes only outer spaces. For example, 12, High, St, Town gives "12
					// High St Town", while a blank street type leaves a double space inside.
					location_address = PBSystemFunctions.Trim(house_number + new PBString(" ") +
						street_name + new PBString(" ") +
						street_type + new PBString(" ") +
						locality);
					// A known facility is put in front of the address, giving "Hall, 12 High St
					// Town".
					if ((bool) (facility_name != new PBString("")))
					{
						location_address = facility_name + new PBString(", ") +
							location_address;
					}
					((c__requests_created_details) ((PBArray) requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int) ctr)]).location_address = location_address;
				}
			}
			while (!(bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)));
			// curs1 is closed only on the path where it was opened.
			PBSQL.Close(PBSession.CurrentSession.rtthis, curs1);
		}
		// Pos returns 0 when "database" is absent from ws_message, and only then is sqlca stopped.
		// The success path leaves ws_message empty, so sqlca is stopped there.
		pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool) (pos == (PBLong) new PBInt(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// trans is stopped on both the success path and the officer-not-found path.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, trans);
		return requests_created_list;
	}

	#endregion

	#endregion
}
