/*
 * Looks up one service request for a portal web-service caller and returns it as a
 * c__portal_activity_details structure, including a history of escalation notifications and
 * comments sorted newest first. The caller's credentials go through c__f_portal_login first, and
 * only a validated login reaches the database reads. Users who are not officers must also be named
 * on the request. The request row is read with embedded selects, and its descriptive text is
 * resolved through lookup tables and the of_get_* helpers. Two cursors feed rows into a scratch
 * datastore, which is sorted and copied into the result's portal_notify_dets array, with each
 * entry marked IN or OUT relative to the caller.
 */
using System;
using System.ComponentModel;
using System.Security;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System.Data;
using System.Web;
using System.Linq;
	public partial class c__ws_portal : PBNonVisualObject
	{
		#region "Functions"

		/// <summary>
		/// Returns the details structure on every path. On a rejected login only ws_message and
		/// ws_status are filled. When the request is not found, or the caller may not see it, the
		/// structure comes back with its fields left at their defaults.
		/// </summary>
		[PBFunction("ws_get_portal_activity_details_bak", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__portal_activity_details ws_get_portal_activity_details_bak(
			PBString user_id
			,PBString password
			,PBLong request_id
		)
		{
			PBLong ws_status = PBLong.DefaultValue;
			// One counter is shared by both cursor loops, so comment rows are appended after the
			// notification rows. The copy loop at the end reuses it as its index.
			PBLong row = PBLong.DefaultValue;
			PBLong location_id = PBLong.DefaultValue;
			PBLong ll_request_id = PBLong.DefaultValue;
			PBLong key_id = PBLong.DefaultValue;
			PBLong pos = PBLong.DefaultValue;
			PBLong ll_count = PBLong.DefaultValue;
			PBString ws_message = PBString.DefaultValue;
			PBString ls_user_type = PBString.DefaultValue;
			PBString ls_token_id = PBString.DefaultValue;
			PBString notify_desc = PBString.DefaultValue;
			PBString service = PBString.DefaultValue;
			PBString request_type = PBString.DefaultValue;
			PBString function = PBString.DefaultValue;
			PBString finalised_ind = PBString.DefaultValue;
			PBString status = PBString.DefaultValue;
			PBString category_desc = PBString.DefaultValue;
			PBString location_txt = PBString.DefaultValue;
			PBString description_txt = PBString.DefaultValue;
			PBString request_txt = PBString.DefaultValue;
			PBString status_name = PBString.DefaultValue;
			PBString comments = PBString.DefaultValue;
			PBString to_userid = PBString.DefaultValue;
			PBString from_userid = PBString.DefaultValue;
			PBString key_code = PBString.DefaultValue;
			PBString key_txt = PBString.DefaultValue;
			PBString key_type = PBString.DefaultValue;
			PBString notify_type = PBString.DefaultValue;
			PBDateTime input_date = PBDateTime.DefaultValue;
			PBDateTime due_date = PBDateTime.DefaultValue;
			PBDateTime completed_date = PBDateTime.DefaultValue;
			PBDateTime escalate_time = PBDateTime.DefaultValue;
			PBDateTime key_time = PBDateTime.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			c__portal_login lstr_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
			c__portal_activity_details lstr_activity_dets = (c__portal_activity_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_activity_details));
			PBDataStore lds_screen = null;
			DBCursor lcur_notify = null;
			DBCursor lcur_comments = null;
			// Serves as the in/out buffer of every embedded select and fetch. Values sit in the
			// order of the select list and are copied back into the named locals right after each
			// call.
			IPBValue[] query_values;

			// The login result replaces the instance created at declaration, and only its
			// validated flag, status, message and user type are used below.
			lstr_login = (c__portal_login)PBSystemFunctions.PBClone((PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));

			lb_validated = lstr_login.s_validated;
			ws_status = lstr_login.ws_status;
			ws_message = lstr_login.ws_message;
			ls_user_type = lstr_login.s_user_type;
			ls_token_id = lstr_login.s_portal_id;

			// A failed login skips every query and passes the login's own message and status
			// straight back to the caller.
			if(lb_validated == new PBBoolean(false)) {
				lstr_activity_dets.ws_message = ws_message;
				lstr_activity_dets.ws_status = ws_status;
			}
			else {
				// The datastore serves only as a scratch table that merges notifications and
				// comments into one list for sorting. SetTransObject binds it to the shared sqlca,
				// but it is never retrieved; it is only filled row by row from the cursors.
				lds_screen = (PBDataStore)CreateInstance(typeof(PBDataStore));
				lds_screen.DataObject = (PBString)"d_portal_issues";
				lds_screen.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

				// A portal customer sees only a request he is named on, as ws_get_portal_issues lists them.
				ll_count = 1;
				// Officers skip this check, so ll_count stays 1. For anyone else, the number of
				// sr_req_names rows linking this request to the caller's name_id decides
				// visibility. A count of 0 suppresses every detail even when the request exists.
				if(ls_user_type != (PBString)"OFFICER") {
					query_values = new IPBValue[] { ll_count };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count (*)    from sr_req_names    where request_id = ", "    and name_id = ", " " }, new IPBValue[] { request_id, (PBLong)lstr_login.s_name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id, (PBLong)lstr_login.s_name_id }, query_values, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
					ll_count = (PBLong)query_values[0];
				}

				query_values = new IPBValue[] { input_date, service, request_type, function, due_date, completed_date, location_id, ll_request_id, finalised_ind, status };
				// Reads the request row. The request id returned here, not the parameter, is what
				// the rest of the method copies into the result and uses for the description and
				// comment lookups.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sr_requests.request_date,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,   sr_requests.booked_time,sr_requests.status_time,sr_requests.location_id,sr_requests.request_id,sr_requests.finalised_ind,   sr_requests.status_code     from sr_requests    where sr_requests.request_id = ", "    order by sr_requests.request_date " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, query_values, new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				input_date = (PBDateTime)query_values[0];
				service = (PBString)query_values[1];
				request_type = (PBString)query_values[2];
				function = (PBString)query_values[3];
				due_date = (PBDateTime)query_values[4];
				completed_date = (PBDateTime)query_values[5];
				location_id = (PBLong)query_values[6];
				ll_request_id = (PBLong)query_values[7];
				finalised_ind = (PBString)query_values[8];
				status = (PBString)query_values[9];

				// SQLCode reflects the request select just above. Details are built only when that
				// row was found and the visibility count passed.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0 && ll_count > (PBLong)0) {
					ws_status = new PBLong(1);
					category_desc = (PBString)"";

					// The caller's user type is used as the portal category group. The function
					// code joins the match only when the request has one, so a blank function
					// matches on service and request codes alone.
					if(PBSystemFunctions.IsNull(function) || function == (PBString)"") {
						query_values = new IPBValue[] { category_desc };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt     from sr_portal_categories,sr_look_category    where sr_portal_categories.category_group = ", "    and sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", "    and sr_look_category.request_code = ", " " }, new IPBValue[] { ls_user_type, service, request_type }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_user_type, service, request_type }, query_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						category_desc = (PBString)query_values[0];
					}
					else {
						query_values = new IPBValue[] { category_desc };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt     from sr_portal_categories,sr_look_category    where sr_portal_categories.category_group = ", "    and sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", "    and sr_look_category.request_code = ", "    and sr_look_category.function_code = ", " " }, new IPBValue[] { ls_user_type, service, request_type, function }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_user_type, service, request_type, function }, query_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						category_desc = (PBString)query_values[0];
					}

					// An empty category text falls back to the description that of_get_srf_desc
					// builds from the same three codes.
					if(category_desc != (PBString)"") {
						lstr_activity_dets.category_desc = category_desc;
					}
					else {
						category_desc = this.of_get_srf_desc(service, request_type, function);
						lstr_activity_dets.category_desc = category_desc;
					}

					// A null or zero location id means there is no address to look up, so an empty
					// string is used instead of calling of_get_address_txt.
					if(PBSystemFunctions.IsNull(location_id) || location_id == (PBLong)0) {
						location_txt = (PBString)"";
					}
					else {
						location_txt = this.of_get_address_txt(location_id);
					}

					lstr_activity_dets.location_txt = location_txt;
					lstr_activity_dets.request_id = ll_request_id;
					// The comments table keys its rows by a character code, so the request id is
					// turned into text here to serve as the comment cursor's parameter.
					request_txt = PBSystemFunctions.String(ll_request_id);

					description_txt = (PBString)"";
					// The free-text description comes from of_get_request_desc using the request
					// id read from the row.
					description_txt = this.of_get_request_desc(ll_request_id);
					lstr_activity_dets.description_txt = description_txt;

					lstr_activity_dets.input_date = input_date;
					lstr_activity_dets.due_date = due_date;
					lstr_activity_dets.completed_date = completed_date;
					lstr_activity_dets.finalised_ind = finalised_ind;

					// The status code is translated only when present. If the lookup yields
					// nothing, the raw code is shown instead, so a code with no sr_status_types
					// row still appears in status_name.
					if(!(PBSystemFunctions.IsNull(status) || status == (PBString)"")) {
						query_values = new IPBValue[] { status_name };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new IPBValue[] { status }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { status }, query_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						status_name = (PBString)query_values[0];
					}

					if(PBSystemFunctions.IsNull(status_name) || status_name == (PBString)"") {
						status_name = status;
					}

					lstr_activity_dets.status_name = status_name;

					// Escalation log entries for this request whose officer type is 'D' become the
					// notification rows of the history.
					lcur_notify = new DBCursor("__DBVARPrefix_c1", new string[] { "select escalate_time,comments,sent_to,sent_from    from sr_escalate_log    where request_id = ", " and officer_type = 'D' " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

					if(object.ReferenceEquals(lcur_notify, null)) {
						lcur_notify = new DBCursor("__DBVARPrefix_c1", new string[] { "select escalate_time,comments,sent_to,sent_from    from sr_escalate_log    where request_id = ", " and officer_type = 'D' " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
					}

					PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_notify);

					// The fetch runs before the test, so the body writes a row only after a
					// successful fetch. The first non-zero SQLCode, whether end of data or an
					// error, ends the loop.
					do {
						query_values = new IPBValue[] { escalate_time, comments, to_userid, from_userid };
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_notify, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String }, query_values);
						escalate_time = (PBDateTime)query_values[0];
						comments = (PBString)query_values[1];
						to_userid = (PBString)query_values[2];
						from_userid = (PBString)query_values[3];

						if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0) {
							// Notification rows store only the date part of escalate_time. Comment
							// rows below keep the full key_time.
							row = row + (PBLong)1;

							((PBExtObject)lds_screen.Object)[new PBString("input_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)PBSystemFunctions.Date((PBAny)escalate_time);

							// Text before the first dash becomes the notification description and
							// the rest becomes its comment. For example, "Escalated-call back"
							// yields "Escalated" and "call back". Text with no dash is stored
							// whole as the comment.
							pos = PBSystemFunctions.Pos(comments, new PBString("-"));
							if(pos > (PBLong)0) {
								notify_desc = PBSystemFunctions.Mid(comments, (PBLong)1, pos - (PBLong)1);
								comments = PBSystemFunctions.Mid(comments, pos + (PBLong)1);
							}

							((PBExtObject)lds_screen.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)notify_desc;
							((PBExtObject)lds_screen.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)to_userid;
							((PBExtObject)lds_screen.Object)[new PBString("sent_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)from_userid;
							((PBExtObject)lds_screen.Object)[new PBString("comments"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)comments;
							((PBExtObject)lds_screen.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)new PBString("notify");
						}

					} while(!(!(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)));

					PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_notify);

					// Selects two kinds of comment: those keyed directly on the request with class
					// 'R', and those keyed on the request's sr_assigned_to actions whose reason is
					// COMMENT, with class 'A' or 'Y'. Both halves exclude REASSIGN entries in any
					// letter case.
					lcur_comments = new DBCursor("__DBVARPrefix_c2", new string[] { "SELECT key_id,key_code,key_time,key_type,comment_txt    FROM sr_comments    where (key_code = ", " and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ", " and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')" }, new IPBValue[] { request_txt, request_txt }, c__traveller.GetCurrentApplication().sqlca);

					if(object.ReferenceEquals(lcur_comments, null)) {
						lcur_comments = new DBCursor("__DBVARPrefix_c2", new string[] { "SELECT key_id,key_code,key_time,key_type,comment_txt    FROM sr_comments    where (key_code = ", " and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ", " and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')" }, new IPBValue[] { request_txt, request_txt }, c__traveller.GetCurrentApplication().sqlca);
					}

					PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_comments);

					do {
						query_values = new IPBValue[] { key_id, key_code, key_time, key_type, key_txt };
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_comments, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String }, query_values);
						key_id = (PBLong)query_values[0];
						key_code = (PBString)query_values[1];
						key_time = (PBDateTime)query_values[2];
						key_type = (PBString)query_values[3];
						key_txt = (PBString)query_values[4];

						// Comment rows carry an empty description and are tagged "comment", so the
						// copy loop below marks them as incoming.
						if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0) {
							row = row + (PBLong)1;

							((PBExtObject)lds_screen.Object)[new PBString("input_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)key_time;
							((PBExtObject)lds_screen.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)new PBString("");
							((PBExtObject)lds_screen.Object)[new PBString("comments"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)key_txt;
							((PBExtObject)lds_screen.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)new PBString("comment");
						}

					} while(!(!(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)));

					PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_comments);

					// Sorting newest first mixes both sources. Because notification dates were cut
					// to the day, a notification has a midnight time and sorts after a comment
					// from the same day.
					lds_screen.SetSort((PBString)"input_date desc");
					lds_screen.Sort();

					if(lds_screen.RowCount() > (PBLong)0) {
						// Each sorted datastore row is copied to the element with the same index
						// in portal_notify_dets. Extend is applied with that index on every field
						// assignment.
						for(row = (PBLong)1; row <= lds_screen.RowCount(); row += (PBLong)1) {
							((c__portal_notify_details)((PBArray)lstr_activity_dets.portal_notify_dets)[lstr_activity_dets.portal_notify_dets.Extend((int)row)]).note_datetime = (PBDateTime)((PBExtObject)lds_screen.Object)[new PBString("input_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];
							((c__portal_notify_details)((PBArray)lstr_activity_dets.portal_notify_dets)[lstr_activity_dets.portal_notify_dets.Extend((int)row)]).description = (PBString)((PBExtObject)lds_screen.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];
							((c__portal_notify_details)((PBArray)lstr_activity_dets.portal_notify_dets)[lstr_activity_dets.portal_notify_dets.Extend((int)row)]).comment_txt = (PBString)((PBExtObject)lds_screen.Object)[new PBString("comments"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];

							// The tag is read from the sorted row, so each row's source travels
							// with it through the sort.
							notify_type = (PBString)((PBExtObject)lds_screen.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];

							// Comments are always shown as IN. Notifications depend on where the
							// caller appears among the sender and the recipients.
							if(notify_type == (PBString)"comment") {
								((c__portal_notify_details)((PBArray)lstr_activity_dets.portal_notify_dets)[lstr_activity_dets.portal_notify_dets.Extend((int)row)]).in_out = (PBString)"IN";
							}
							else {
								if(notify_type == (PBString)"notify") {
									to_userid = (PBString)((PBExtObject)lds_screen.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];
									from_userid = (PBString)((PBExtObject)lds_screen.Object)[new PBString("sent_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];

									// The match is a case-insensitive substring test, so user id
									// "abc" matches a sent_to value such as "ABC;XYZ". A caller
									// found among the recipients gives OUT, one found only as
									// sender gives IN, and one found in neither also gives OUT.
									pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(to_userid), PBSystemFunctions.Upper(user_id));
									if(pos > (PBLong)0) {
										((c__portal_notify_details)((PBArray)lstr_activity_dets.portal_notify_dets)[lstr_activity_dets.portal_notify_dets.Extend((int)row)]).in_out = (PBString)"OUT";
									}
									else {
										pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(from_userid), PBSystemFunctions.Upper(user_id));
										if(pos > (PBLong)0) {
											((c__portal_notify_details)((PBArray)lstr_activity_dets.portal_notify_dets)[lstr_activity_dets.portal_notify_dets.Extend((int)row)]).in_out = (PBString)"IN";
										}
										else {
											((c__portal_notify_details)((PBArray)lstr_activity_dets.portal_notify_dets)[lstr_activity_dets.portal_notify_dets.Extend((int)row)]).in_out = (PBString)"OUT";
										}
									}
								}
							}
						}
					}
				}
			}

			// The stop on the shared sqlca transaction runs only when the login message contains
			// "database". Pos is case-sensitive, so other capitalisations do not trigger it.
			if(PBSystemFunctions.Pos(ws_message, (PBString)"database") != (PBLong)0) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}

			// The same structure object is returned on every path, filled as far as the checks
			// above allowed.
			return lstr_activity_dets;
		}


		#endregion


	}
