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

		[PBFunction("ws_get_portal_activity_details_bak", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__portal_activity_details ws_get_portal_activity_details_bak(
			PBString user_id
			,PBString password
			,PBLong request_id
		)
		{
			PBLong ws_status_2343 = PBLong.DefaultValue;
			PBLong row_2343 = PBLong.DefaultValue;
			PBLong location_id_2343 = PBLong.DefaultValue;
			PBLong request_042343 = PBLong.DefaultValue;
			PBLong key_id_2343 = PBLong.DefaultValue;
			PBLong pos_2343 = PBLong.DefaultValue;
			PBString ws_message_2342 = PBString.DefaultValue;
			PBString ls_user_type_2342 = PBString.DefaultValue;
			PBString ls_token_id_2342 = PBString.DefaultValue;
			PBString notify_desc_2343 = PBString.DefaultValue;
			PBString service_2343 = PBString.DefaultValue;
			PBString request_type_2343 = PBString.DefaultValue;
			PBString function_2343 = PBString.DefaultValue;
			PBString finalised_ind_2343 = PBString.DefaultValue;
			PBString status_2343 = PBString.DefaultValue;
			PBString category_desc_2343 = PBString.DefaultValue;
			PBString location_txt_2343 = PBString.DefaultValue;
			PBString description_txt_2343 = PBString.DefaultValue;
			PBString request_txt_2343 = PBString.DefaultValue;
			PBString status_name_2343 = PBString.DefaultValue;
			PBString comments_2343 = PBString.DefaultValue;
			PBString to_userid_2343 = PBString.DefaultValue;
			PBString from_userid_2343 = PBString.DefaultValue;
			PBString key_code_2343 = PBString.DefaultValue;
			PBString key_txt_2343 = PBString.DefaultValue;
			PBString key_type_2343 = PBString.DefaultValue;
			PBString notify_type_2343 = PBString.DefaultValue;
			PBDateTime input_date_2342 = PBDateTime.DefaultValue;
			PBDateTime due_date_2342 = PBDateTime.DefaultValue;
			PBDateTime completed_date_2342 = PBDateTime.DefaultValue;
			PBDateTime escalate_time_2343 = PBDateTime.DefaultValue;
			PBDateTime key_time_2343 = PBDateTime.DefaultValue;
			PBBoolean ls_validated_2342 = PBBoolean.DefaultValue;
			c__portal_login lstr_login_2342 = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
			c__portal_activity_details lstr_activity_dets_2342 = (c__portal_activity_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_activity_details));
			PBDataStore lds_screen_2343 = null;
			DBCursor lcur_notify_2343 = null;
			DBCursor lcur_comments_2343 = null;
			IPBValue[] query_values;

			lstr_login_2342 = (c__portal_login)PBSystemFunctions.PBClone((PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));

			ls_validated_2342 = lstr_login_2342.s_validated;
			ws_status_2343 = lstr_login_2342.ws_status;
			ws_message_2342 = lstr_login_2342.ws_message;
			ls_user_type_2342 = lstr_login_2342.s_user_type;
			ls_token_id_2342 = lstr_login_2342.s_portal_id;

			if(ls_validated_2342 == new PBBoolean(false)) {
				lstr_activity_dets_2342.ws_message = ws_message_2342;
				lstr_activity_dets_2342.ws_status = ws_status_2343;
			}
			else {
				lds_screen_2343 = (PBDataStore)CreateInstance(typeof(PBDataStore));
				lds_screen_2343.DataObject = (PBString)"d_portal_issues";
				lds_screen_2343.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

				query_values = new IPBValue[] { input_date_2342, service_2343, request_type_2343, function_2343, due_date_2342, completed_date_2342, location_id_2343, request_042343, finalised_ind_2343, status_2343 };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sr_requests.request_date,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,   sr_requests.booked_time,sr_requests.status_time,sr_requests.location_id,sr_requests.request_id,sr_requests.finalised_ind,   sr_requests.status_code     from sr_requests    where sr_requests.request_id = ", "    order by sr_requests.request_date " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, query_values, new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				input_date_2342 = (PBDateTime)query_values[0];
				service_2343 = (PBString)query_values[1];
				request_type_2343 = (PBString)query_values[2];
				function_2343 = (PBString)query_values[3];
				due_date_2342 = (PBDateTime)query_values[4];
				completed_date_2342 = (PBDateTime)query_values[5];
				location_id_2343 = (PBLong)query_values[6];
				request_042343 = (PBLong)query_values[7];
				finalised_ind_2343 = (PBString)query_values[8];
				status_2343 = (PBString)query_values[9];

				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0) {
					ws_status_2343 = new PBLong(1);
					category_desc_2343 = (PBString)"";

					if(PBSystemFunctions.IsNull(function_2343) || function_2343 == (PBString)"") {
						query_values = new IPBValue[] { category_desc_2343 };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt     from sr_portal_categories,sr_look_category    where sr_portal_categories.category_group = ", "    and sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", "    and sr_look_category.request_code = ", " " }, new IPBValue[] { ls_user_type_2342, service_2343, request_type_2343 }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_user_type_2342, service_2343, request_type_2343 }, query_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						category_desc_2343 = (PBString)query_values[0];
					}
					else {
						query_values = new IPBValue[] { category_desc_2343 };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sr_look_category.category_txt     from sr_portal_categories,sr_look_category    where sr_portal_categories.category_group = ", "    and sr_portal_categories.category_id = sr_look_category.category_id    and sr_look_category.service_code = ", "    and sr_look_category.request_code = ", "    and sr_look_category.function_code = ", " " }, new IPBValue[] { ls_user_type_2342, service_2343, request_type_2343, function_2343 }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_user_type_2342, service_2343, request_type_2343, function_2343 }, query_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						category_desc_2343 = (PBString)query_values[0];
					}

					if(category_desc_2343 != (PBString)"") {
						lstr_activity_dets_2342.category_desc = category_desc_2343;
					}
					else {
						category_desc_2343 = this.of_get_srf_desc(service_2343, request_type_2343, function_2343);
						lstr_activity_dets_2342.category_desc = category_desc_2343;
					}

					if(PBSystemFunctions.IsNull(location_id_2343) || location_id_2343 == (PBLong)0) {
						location_txt_2343 = (PBString)"";
					}
					else {
						location_txt_2343 = this.of_get_address_txt(location_id_2343);
					}

					lstr_activity_dets_2342.location_txt = location_txt_2343;
					lstr_activity_dets_2342.request_id = request_042343;
					request_txt_2343 = PBSystemFunctions.String(request_042343);

					description_txt_2343 = (PBString)"";
					description_txt_2343 = this.of_get_request_desc(request_042343);
					lstr_activity_dets_2342.description_txt = description_txt_2343;

					lstr_activity_dets_2342.input_date = input_date_2342;
					lstr_activity_dets_2342.due_date = due_date_2342;
					lstr_activity_dets_2342.completed_date = completed_date_2342;
					lstr_activity_dets_2342.finalised_ind = finalised_ind_2343;

					if(!(PBSystemFunctions.IsNull(status_2343) || status_2343 == (PBString)"")) {
						query_values = new IPBValue[] { status_name_2343 };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new IPBValue[] { status_2343 }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { status_2343 }, query_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						status_name_2343 = (PBString)query_values[0];
					}

					if(PBSystemFunctions.IsNull(status_name_2343) || status_name_2343 == (PBString)"") {
						status_name_2343 = status_2343;
					}

					lstr_activity_dets_2342.status_name = status_name_2343;

					lcur_notify_2343 = new DBCursor("__DBVARPrefix_c1", new string[] { "select escalate_time,comments,sent_to,sent_from    from sr_escalate_log    where request_id = ", " and officer_type = 'D' " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

					if(object.ReferenceEquals(lcur_notify_2343, null)) {
						lcur_notify_2343 = new DBCursor("__DBVARPrefix_c1", new string[] { "select escalate_time,comments,sent_to,sent_from    from sr_escalate_log    where request_id = ", " and officer_type = 'D' " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
					}

					PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_notify_2343);

					do {
						query_values = new IPBValue[] { escalate_time_2343, comments_2343, to_userid_2343, from_userid_2343 };
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_notify_2343, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String }, query_values);
						escalate_time_2343 = (PBDateTime)query_values[0];
						comments_2343 = (PBString)query_values[1];
						to_userid_2343 = (PBString)query_values[2];
						from_userid_2343 = (PBString)query_values[3];

						if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0) {
							row_2343 = row_2343 + (PBLong)1;

							((PBExtObject)lds_screen_2343.Object)[new PBString("input_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)PBSystemFunctions.Date((PBAny)escalate_time_2343);

							pos_2343 = PBSystemFunctions.Pos(comments_2343, new PBString("-"));
							if(pos_2343 > (PBLong)0) {
								notify_desc_2343 = PBSystemFunctions.Mid(comments_2343, (PBLong)1, pos_2343 - (PBLong)1);
								comments_2343 = PBSystemFunctions.Mid(comments_2343, pos_2343 + (PBLong)1);
							}

							((PBExtObject)lds_screen_2343.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)notify_desc_2343;
							((PBExtObject)lds_screen_2343.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)to_userid_2343;
							((PBExtObject)lds_screen_2343.Object)[new PBString("sent_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)from_userid_2343;
							((PBExtObject)lds_screen_2343.Object)[new PBString("comments"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)comments_2343;
							((PBExtObject)lds_screen_2343.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)new PBString("notify");
						}

					} while(!(!(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)));

					PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_notify_2343);

					lcur_comments_2343 = new DBCursor("__DBVARPrefix_c2", new string[] { "SELECT key_id,key_code,key_time,key_type,comment_txt    FROM sr_comments    where (key_code = ", " and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ", " and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')" }, new IPBValue[] { request_txt_2343, request_txt_2343 }, c__traveller.GetCurrentApplication().sqlca);

					if(object.ReferenceEquals(lcur_comments_2343, null)) {
						lcur_comments_2343 = new DBCursor("__DBVARPrefix_c2", new string[] { "SELECT key_id,key_code,key_time,key_type,comment_txt    FROM sr_comments    where (key_code = ", " and key_class = 'R')   and (upper (key_type)<> 'REASSIGN')   or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ", " and reason_assigned = 'COMMENT')and key_class in ('A','Y')and upper (key_type)<> 'REASSIGN')" }, new IPBValue[] { request_txt_2343, request_txt_2343 }, c__traveller.GetCurrentApplication().sqlca);
					}

					PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_comments_2343);

					do {
						query_values = new IPBValue[] { key_id_2343, key_code_2343, key_time_2343, key_type_2343, key_txt_2343 };
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_comments_2343, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String }, query_values);
						key_id_2343 = (PBLong)query_values[0];
						key_code_2343 = (PBString)query_values[1];
						key_time_2343 = (PBDateTime)query_values[2];
						key_type_2343 = (PBString)query_values[3];
						key_txt_2343 = (PBString)query_values[4];

						if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0) {
							row_2343 = row_2343 + (PBLong)1;

							((PBExtObject)lds_screen_2343.Object)[new PBString("input_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)key_time_2343;
							((PBExtObject)lds_screen_2343.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)new PBString("");
							((PBExtObject)lds_screen_2343.Object)[new PBString("comments"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)key_txt_2343;
							((PBExtObject)lds_screen_2343.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 })] = (PBAny)new PBString("comment");
						}

					} while(!(!(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)));

					PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_comments_2343);

					lds_screen_2343.SetSort((PBString)"input_date desc");
					lds_screen_2343.Sort();

					if(lds_screen_2343.RowCount() > (PBLong)0) {
						for(row_2343 = (PBLong)1; row_2343 <= lds_screen_2343.RowCount(); row_2343 += (PBLong)1) {
							((c__portal_notify_details)((PBArray)lstr_activity_dets_2342.portal_notify_dets)[lstr_activity_dets_2342.portal_notify_dets.Extend((int)row_2343)]).note_datetime = (PBDateTime)((PBExtObject)lds_screen_2343.Object)[new PBString("input_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 }), PBBoolean.True];
							((c__portal_notify_details)((PBArray)lstr_activity_dets_2342.portal_notify_dets)[lstr_activity_dets_2342.portal_notify_dets.Extend((int)row_2343)]).description = (PBString)((PBExtObject)lds_screen_2343.Object)[new PBString("description"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 }), PBBoolean.True];
							((c__portal_notify_details)((PBArray)lstr_activity_dets_2342.portal_notify_dets)[lstr_activity_dets_2342.portal_notify_dets.Extend((int)row_2343)]).comment_txt = (PBString)((PBExtObject)lds_screen_2343.Object)[new PBString("comments"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 }), PBBoolean.True];

							notify_type_2343 = (PBString)((PBExtObject)lds_screen_2343.Object)[new PBString("notify_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 }), PBBoolean.True];

							if(notify_type_2343 == (PBString)"comment") {
								((c__portal_notify_details)((PBArray)lstr_activity_dets_2342.portal_notify_dets)[lstr_activity_dets_2342.portal_notify_dets.Extend((int)row_2343)]).in_out = (PBString)"IN";
							}
							else {
								if(notify_type_2343 == (PBString)"notify") {
									to_userid_2343 = (PBString)((PBExtObject)lds_screen_2343.Object)[new PBString("sent_to"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 }), PBBoolean.True];
									from_userid_2343 = (PBString)((PBExtObject)lds_screen_2343.Object)[new PBString("sent_from"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row_2343 }), PBBoolean.True];

									pos_2343 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(to_userid_2343), PBSystemFunctions.Upper(user_id));
									if(pos_2343 > (PBLong)0) {
										((c__portal_notify_details)((PBArray)lstr_activity_dets_2342.portal_notify_dets)[lstr_activity_dets_2342.portal_notify_dets.Extend((int)row_2343)]).in_out = (PBString)"OUT";
									}
									else {
										pos_2343 = PBSystemFunctions.Pos(PBSystemFunctions.Upper(from_userid_2343), PBSystemFunctions.Upper(user_id));
										if(pos_2343 > (PBLong)0) {
											((c__portal_notify_details)((PBArray)lstr_activity_dets_2342.portal_notify_dets)[lstr_activity_dets_2342.portal_notify_dets.Extend((int)row_2343)]).in_out = (PBString)"IN";
										}
										else {
											((c__portal_notify_details)((PBArray)lstr_activity_dets_2342.portal_notify_dets)[lstr_activity_dets_2342.portal_notify_dets.Extend((int)row_2343)]).in_out = (PBString)"OUT";
										}
									}
								}
							}
						}
					}
				}
			}

			if(PBSystemFunctions.Pos(ws_message_2342, (PBString)"database") != (PBLong)0) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}

			return lstr_activity_dets_2342;
		}


		#endregion


	}
