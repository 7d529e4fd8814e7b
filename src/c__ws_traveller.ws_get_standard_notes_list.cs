/*
 * Returns a notes list for a caller whose user id and password pass
 * `c__f_check_login.f_check_login`. If the login fails, only that login's status and message are
 * copied into the result. Otherwise four cursors on `sr_serv_resp_hlp` run one after another, from
 * the all-`'ALL'` rows to rows matching the given service, request and area codes. Every fetched
 * row is appended to `standard_notes_dets` through one shared counter. After the fourth cursor
 * closes, the `sqlca` transaction is stopped unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{

		// PowerBuilder function
	[PBFunction("ws_get_standard_notes_list", PBModifier.None, PBFunctionType.Function)]
	public virtual c__standard_notes_list ws_get_standard_notes_list(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code)
	{
		// Program Name  : ws_get_standard_notes_list
		// Purpose       : to provide comprehensive list of notes
		// Type Variable
		PBLong sql__status_code = PBLong.DefaultValue;
		PBString msg__status_code = PBString.DefaultValue;
		// Running index shared by all four cursors. It starts at 0 and is incremented before each
		// store, so the first stored row goes to index 1 and later cursors append after earlier
		// ones instead of overwriting.
		PBLong p_red__ctr = PBLong.DefaultValue;
		// Holds the `Pos` result checked before disconnecting; 0 means "database" was not found in
		// the login message.
		PBLong pos_n__flag = PBLong.DefaultValue;
		// Copies of the service, request and function parameters; these are the values bound into
		// cursors 2 to 4.
		PBString service__code = PBString.DefaultValue;
		PBString request__code = PBString.DefaultValue;
		PBString function__code = PBString.DefaultValue;
		// The six `temp__` variables below are the fetch targets, reused by every cursor; after
		// the loops they keep the last fetched row's values.
		PBString temp__service_code = PBString.DefaultValue;
		PBString temp__request_code = PBString.DefaultValue;
		PBString temp__function_code = PBString.DefaultValue;
		PBString temp__note_name = PBString.DefaultValue;
		PBLong temp__note_no = PBLong.DefaultValue;
		PBString temp__note_text = PBString.DefaultValue;
		PBBoolean session_valid = PBBoolean.DefaultValue;
		// Created before the login check so the same object is returned on both the failure and
		// success paths.
		c__standard_notes_list standard_notes_list = (c__standard_notes_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__standard_notes_list));
		c__login_result user_logon_details = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Cursors start null and are each built once, just before first use, by the null checks
		// further down.
		DBCursor cur_func_notes_4 = null;
		DBCursor cur_func_notes_3 = null;
		DBCursor cur_func_notes_2 = null;
		DBCursor cur_func_notes_1 = null;
		// The login result is cloned, so later reads of `validated`, `ws_status` and `ws_message`
		// come from this copy.
		user_logon_details = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		session_valid = user_logon_details.validated;
		sql__status_code = user_logon_details.ws_status;
		msg__status_code = user_logon_details.ws_message;
		// A failed login skips all queries, so the returned list has no detail rows, only the
		// status and message from the login check.
		if ((bool)(session_valid == new PBBoolean(false)))
		{
			// The login's status code and message are passed through unchanged as the web service
			// result.
			standard_notes_list.ws_status = sql__status_code;
			standard_notes_list.ws_message = msg__status_code;
		}
		else
		{
			// Bind values are copied here, before the cursors that reference them are constructed.
			service__code = service_code;
			request__code = request_code;
			function__code = function_code;
			//retrieve for ALL-ALL-ALL notes
			if (cur_func_notes_1 == null)
				cur_func_notes_1 = new DBCursor("__DBVARPrefix_c1",
new string[] {
					"select service_code,request_code,area_code,part_no,doc_name,part_text from sr_serv_resp_hlp    where service_code = 'ALL'    and request_code = 'ALL'    and area_code = 'ALL' "}, null, c__traveller.GetCurrentApplication().sqlca);
			// The cursor is only opened if construction produced an object.
			if ( cur_func_notes_1 != null)
			{
				PBSQL.Open(PBSession.CurrentSession.rtthis, cur_func_notes_1);
				// The loop fetches first and tests `SQLCode` afterwards. It stops on the first
				// nonzero code: 100 at end of data, or negative on an error. An empty result set
				// therefore runs the body once and stores nothing.
				do
				{
					//fetch into
					IPBValue[] fetch_values_1 = new IPBValue[] {
						temp__service_code,
						temp__request_code,
						temp__function_code,
						temp__note_no,
						temp__note_name,
						temp__note_text};
					// Output types follow the select list order. `area_code` lands in
					// `temp__function_code`, `part_no` (Long) in `temp__note_no`, `doc_name` in
					// `temp__note_name` and `part_text` in `temp__note_text`.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_func_notes_1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, fetch_values_1);
					// Values are read back out of the array because the fetch writes into its
					// slots, not into the `temp__` variables directly.
					temp__service_code = (PBString)fetch_values_1[0];
					temp__request_code = (PBString)fetch_values_1[1];
					temp__function_code = (PBString)fetch_values_1[2];
					temp__note_no = (PBLong)fetch_values_1[3];
					temp__note_name = (PBString)fetch_values_1[4];
					temp__note_text = (PBString)fetch_values_1[5];
					// Storing only on `SQLCode` 0 keeps the final unsuccessful fetch from adding a
					// row made of stale values from the previous fetch.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						// Example: if cursor 1 returns two rows, they are stored at indexes 1 and
						// 2, and cursor 2's first row then goes to index 3.
						p_red__ctr++;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).service_code = temp__service_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).request_code = temp__request_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).function_code = temp__function_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_name = temp__note_name;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_no = temp__note_no;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_text = temp__note_text;
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
				// Closed before the next cursor opens; all four cursors share the same `sqlca`
				// transaction.
				PBSQL.Close(PBSession.CurrentSession.rtthis, cur_func_notes_1);
			}
			// Cursor 2 binds `service__code` between the two SQL fragments, with request and area
			// fixed to `'ALL'`. If the caller passes `'ALL'` as the service code, the same rows as
			// cursor 1 match and are appended again.
			if (cur_func_notes_2 == null)
				cur_func_notes_2 = new DBCursor("__DBVARPrefix_c2",
new string[] {
					"select service_code,request_code,area_code,part_no,doc_name,part_text from sr_serv_resp_hlp    where service_code = ",
					"    and request_code = 'ALL'    and area_code = 'ALL' "}, new IPBValue[] {
					service__code}, c__traveller.GetCurrentApplication().sqlca);
			// Same open, fetch and store pattern as cursor 1, continuing from the current counter
			// value.
			if ( cur_func_notes_2 != null)
			{
				PBSQL.Open(PBSession.CurrentSession.rtthis, cur_func_notes_2);
				do
				{
					//fetch into
					IPBValue[] fetch_values_2 = new IPBValue[] {
						temp__service_code,
						temp__request_code,
						temp__function_code,
						temp__note_no,
						temp__note_name,
						temp__note_text};
					// Same six-column mapping as the first fetch.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_func_notes_2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, fetch_values_2);
					temp__service_code = (PBString)fetch_values_2[0];
					temp__request_code = (PBString)fetch_values_2[1];
					temp__function_code = (PBString)fetch_values_2[2];
					temp__note_no = (PBLong)fetch_values_2[3];
					temp__note_name = (PBString)fetch_values_2[4];
					temp__note_text = (PBString)fetch_values_2[5];
					// Only a successful fetch adds a row; the end-of-data fetch is skipped.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						p_red__ctr++;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).service_code = temp__service_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).request_code = temp__request_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).function_code = temp__function_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_name = temp__note_name;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_no = temp__note_no;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_text = temp__note_text;
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
				// Closing here releases the cursor before cursor 3 is opened.
				PBSQL.Close(PBSession.CurrentSession.rtthis, cur_func_notes_2);
			}
			// Cursor 3 binds service and request codes into the gaps between its three fragments,
			// with area fixed to `'ALL'`. These rows follow the service-only rows in the result.
			if (cur_func_notes_3 == null)
				cur_func_notes_3 = new DBCursor("__DBVARPrefix_c3",
new string[] {
					"select service_code,request_code,area_code,part_no,doc_name,part_text from sr_serv_resp_hlp    where service_code = ",
					"    and request_code = ",
					"    and area_code = 'ALL' "}, new IPBValue[] {
					service__code,
					request__code}, c__traveller.GetCurrentApplication().sqlca);
			// Runs only if the cursor was constructed.
			if ( cur_func_notes_3 != null)
			{
				PBSQL.Open(PBSession.CurrentSession.rtthis, cur_func_notes_3);
				do
				{
					//fetch into
					IPBValue[] fetch_values_3 = new IPBValue[] {
						temp__service_code,
						temp__request_code,
						temp__function_code,
						temp__note_no,
						temp__note_name,
						temp__note_text};
					// Same column-to-variable mapping as the other fetches.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_func_notes_3, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, fetch_values_3);
					temp__service_code = (PBString)fetch_values_3[0];
					temp__request_code = (PBString)fetch_values_3[1];
					temp__function_code = (PBString)fetch_values_3[2];
					temp__note_no = (PBLong)fetch_values_3[3];
					temp__note_name = (PBString)fetch_values_3[4];
					temp__note_text = (PBString)fetch_values_3[5];
					// The counter still holds the total stored by cursors 1 and 2, so these rows
					// append after them.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						p_red__ctr++;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).service_code = temp__service_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).request_code = temp__request_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).function_code = temp__function_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_name = temp__note_name;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_no = temp__note_no;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_text = temp__note_text;
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
				// Closed before the most specific query runs.
				PBSQL.Close(PBSession.CurrentSession.rtthis, cur_func_notes_3);
			}
			// Cursor 4 binds all three caller codes, including `function__code` against
			// `area_code`. The trailing " " fragment completes the statement after the last bind
			// value. Its rows come last in the list.
			if (cur_func_notes_4 == null)
				cur_func_notes_4 = new DBCursor("__DBVARPrefix_c4",
new string[] {
					"select service_code,request_code,area_code,part_no,doc_name,part_text from sr_serv_resp_hlp    where service_code = ",
					"    and request_code = ",
					"    and area_code = ",
					" "}, new IPBValue[] {
					service__code,
					request__code,
					function__code}, c__traveller.GetCurrentApplication().sqlca);
			if ( cur_func_notes_4 != null)
			{
				// Opened with the three bound values in the order service, request, function.
				PBSQL.Open(PBSession.CurrentSession.rtthis, cur_func_notes_4);
				do
				{
					//fetch into
					IPBValue[] fetch_values_4 = new IPBValue[] {
						temp__service_code,
						temp__request_code,
						temp__function_code,
						temp__note_no,
						temp__note_name,
						temp__note_text};
					// Same six-column fetch as the other cursors.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_func_notes_4, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, fetch_values_4);
					temp__service_code = (PBString)fetch_values_4[0];
					temp__request_code = (PBString)fetch_values_4[1];
					temp__function_code = (PBString)fetch_values_4[2];
					temp__note_no = (PBLong)fetch_values_4[3];
					temp__note_name = (PBString)fetch_values_4[4];
					temp__note_text = (PBString)fetch_values_4[5];
					// Rows stored here end up at the highest indexes of `standard_notes_dets`.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						p_red__ctr++;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).service_code = temp__service_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).request_code = temp__request_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).function_code = temp__function_code;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_name = temp__note_name;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_no = temp__note_no;
						((c__standard_notes_details)standard_notes_list.standard_notes_dets[standard_notes_list.standard_notes_dets.Extend((int)p_red__ctr)]).note_text = temp__note_text;
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
				// All four cursors are closed at this point; only the transaction remains active.
				PBSQL.Close(PBSession.CurrentSession.rtthis, cur_func_notes_4);
			}
			// `Pos` looks for "database" in the message from the login check, not in any message
			// from the cursors below.
			pos_n__flag = PBSystemFunctions.Pos(msg__status_code, "database");
			// The transaction is stopped only when "database" does not appear in that message.
			if ((bool)(pos_n__flag == new PBLong(0)))
			{
				//Disconnect;
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// On success the list holds rows from all four queries in query order. Its `ws_status` and
		// `ws_message` are left as created, since only the failure path sets them.
		return standard_notes_list;
	}
}
