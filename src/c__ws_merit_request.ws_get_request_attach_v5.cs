/*
 * Returns the attachment list for one request as a web-service result: it checks the caller's
 * login, then checks the request against the caller's data group, then fills one result array from
 * two cursors. Attachment rows from sr_new_attach come first, newest first. Assigned-action rows
 * that carry a 'G' user-defined field value follow. A final pass turns each officer code into an
 * officer name. A second transaction, lt_trans, copies sqlca's connection settings and serves only
 * the note-type lookups made while the attachment cursor is open on sqlca.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// Status and message are copied onto the result only when the login fails or the data-security
	/// check fails. Otherwise only request_id and the detail array are filled.
	/// </summary>
	[PBFunction("ws_get_request_attach_v5", PBModifier.None, PBFunctionType.Function)]
	virtual public c__request_remarks ws_get_request_attach_v5(PBString user_id, PBString password, PBLong request_id)
	{
		c__request_remarks lnv_remarks = default(c__request_remarks);
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_note_name = PBString.DefaultValue;
		PBString ls_t_entity = PBString.DefaultValue;
		PBString ls_t_actn = PBString.DefaultValue;
		PBString ls_t_officer = PBString.DefaultValue;
		PBString ls_file_name = PBString.DefaultValue;
		PBString ls_note_code = PBString.DefaultValue;
		PBString ls_note_desc = PBString.DefaultValue;
		PBString ls_request_id = PBString.DefaultValue;
		PBString ls_doc_name = PBString.DefaultValue;
		PBString ls_system_type = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ldt_note_time = PBDateTime.DefaultValue;
		PBTransaction lt_trans = null;
		// The result object is created before any check, so every path returns a non-null object,
		// even when only status and message are set.
		lnv_remarks = (c__request_remarks)CreateInstance(typeof(c__request_remarks));
		c__login_result lnv_login = (c__login_result)CreateInstance(typeof(c__login_result));
		DBCursor lc_attach = null;
		DBCursor lc_udf = null;
		// The login result is cloned, and its validated flag, status and message are read into
		// locals for the branches below.
		lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lnv_login.validated;
		ll_status = lnv_login.ws_status;
		ls_request_id = PBSystemFunctions.String(request_id);
		ls_message = lnv_login.ws_message;
		// On a failed login no database work is done and request_id on the result keeps its
		// default.
		if ((bool)(lb_validated == new PBBoolean(false)))
		{
			lnv_remarks.ws_status = ll_status;
			lnv_remarks.ws_message = ls_message;
		}
		else
		{
			// The request is checked against the data group returned by the login. A false result
			// leads to the fixed security message below.
			if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, lnv_login.data_group) == new PBBoolean(true)))
			{
				// lt_trans takes DBMS, Database, ServerName and DBParm from sqlca, and the Start
				// call connects it.
				lt_trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
				lt_trans.DBMS = (c__traveller.GetCurrentApplication().sqlca).DBMS;
				lt_trans.Database = (c__traveller.GetCurrentApplication().sqlca).Database;
				lt_trans.ServerName = (c__traveller.GetCurrentApplication().sqlca).ServerName;
				lt_trans.DBParm = (c__traveller.GetCurrentApplication().sqlca).DBParm;
				PBSQL.Start(PBSession.CurrentSession.rtthis, lt_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
				lnv_remarks.request_id = request_id;
				// The system type comes from the APPLICATION section, key SYSTEMTYPE, and falls
				// back to "S" when no value is found.
				ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
				IPBValue[] lv_site_out = new IPBValue[3] { ls_t_entity, ls_t_actn, ls_t_officer };
				// Reads the site setup row for that system code through sqlca. A null entity or
				// action value is then turned into an empty string.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, new IPBValue[1] { ls_system_type }), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[1] { ls_system_type }, lv_site_out, new PBDataType[3]
				{
					PBDataType.String,
					PBDataType.String,
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_t_entity = (PBString)lv_site_out[0];
				ls_t_actn = (PBString)lv_site_out[1];
				ls_t_officer = (PBString)lv_site_out[2];
				if ((bool)PBSystemFunctions.IsNull(ls_t_entity))
				{
					ls_t_entity = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_t_actn))
				{
					ls_t_actn = new PBString("");
				}
				// The cursor reads every attachment of the request, ordered by note_time and then
				// note_date, both descending, so the newest entry becomes element 1.
				lc_attach = new DBCursor("__DBVARPrefix_c4", new string[2] { "   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_new_attach    WHERE (sr_new_attach.request_id = ", ")   ORDER BY note_time DESC,note_date DESC " }, new IPBValue[1] { request_id }, c__traveller.GetCurrentApplication().sqlca);
				if (lc_attach == null)
				{
					lc_attach = new DBCursor("__DBVARPrefix_c4", new string[2] { "   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_new_attach    WHERE (sr_new_attach.request_id = ", ")   ORDER BY note_time DESC,note_date DESC " }, new IPBValue[1] { request_id }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, lc_attach);
				// Each pass fetches first and tests SQLCode afterwards. A fetch that finds no row
				// or fails adds nothing and ends the loop, so an empty result set adds zero
				// elements.
				do
				{
					// The output array is seeded with the current locals, so values from the
					// previous row stay in place until the fetch overwrites them.
					IPBValue[] lv_attach_out = new IPBValue[6] { ll_action_id, ls_note_code, ldt_note_time, ls_note_desc, ls_doc_name, ls_officer };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_attach, new DBStatement(new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), DBFetchDirection.Next), new PBDataType[6]
					{
						PBDataType.Long,
						PBDataType.String,
						PBDataType.DateTime,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String
					}, lv_attach_out);
					ll_action_id = (PBLong)lv_attach_out[0];
					ls_note_code = (PBString)lv_attach_out[1];
					ldt_note_time = (PBDateTime)lv_attach_out[2];
					ls_note_desc = (PBString)lv_attach_out[3];
					ls_doc_name = (PBString)lv_attach_out[4];
					ls_officer = (PBString)lv_attach_out[5];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						// ll_row keeps counting across both cursors. Every field write for this
						// row targets element ll_row, which is extended to exist before use.
						ll_row += new PBLong(1);
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).action_id = ll_action_id;
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).note_type = new PBString("Attachment");
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).note_datetime = ldt_note_time;
						IPBValue[] lv_note_out = new IPBValue[1] { ls_note_name };
						// The note-type name is looked up on lt_trans rather than on sqlca, which
						// is busy with the open attachment cursor.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select note_name     from sr_note_types    where note_code = ", " " }, new IPBValue[1] { ls_note_code }), new DBOutputVarInfo(false)), new IPBValue[1] { ls_note_code }, lv_note_out, new PBDataType[1] { PBDataType.String }, lt_trans);
						ls_note_name = (PBString)lv_note_out[0];
						// A non-null, non-empty note name replaces the raw note code as sub_type.
						// Otherwise the code itself is stored. The description is stored
						// base64-encoded.
						if (!(bool)(PBSystemFunctions.IsNull(ls_note_name) | ls_note_name == new PBString("")))
						{
							ls_note_code = ls_note_name;
						}
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).sub_type = ls_note_code;
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).officer = ls_officer;
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).description = c__f_encode_base64_string.f_encode_base64_string(ls_note_desc);
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).attachment = ls_doc_name;
						// The file name is the part after the last backslash, found by reversing
						// the path and searching for its first backslash. For example,
						// "C:\docs\a.pdf" reversed is "fdp.a\scod\:C", the backslash sits at
						// position 6, Mid(1,5) gives "fdp.a", and reversing that gives "a.pdf".
						if ((bool)(ls_doc_name != new PBString("")))
						{
							ls_file_name = PBSystemFunctions.Reverse(ls_doc_name);
							ll_pos = PBSystemFunctions.Pos(ls_file_name, new PBString("\\"));
							// With no backslash, the whole doc_name becomes the file name. An
							// empty doc_name leaves file_name unset.
							if ((bool)(ll_pos > new PBInt(0)))
							{
								ls_file_name = PBSystemFunctions.Mid(ls_file_name, new PBInt(1), ll_pos - new PBInt(1));
								ls_file_name = PBSystemFunctions.Reverse(ls_file_name);
							}
							((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).file_name = ls_file_name;
						}
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_attach);
				// The second cursor pairs each action assigned to the request with its 'G'-type
				// field value. The filter on u.udf_type keeps only actions that have such a value.
				lc_udf = new DBCursor("__DBVARPrefix_c5", new string[2] { "   select a.action_id,a.assign_time,u.data_value,a.responsible_code    from sr_assigned_to a left outer join sr_requests r on r.request_id = a.request_id    left outer join sr_act_udf u on a.action_id = u.action_id    where u.udf_type = 'G' and r.request_id = ", " " }, new IPBValue[1] { request_id }, c__traveller.GetCurrentApplication().sqlca);
				if (lc_udf == null)
				{
					lc_udf = new DBCursor("__DBVARPrefix_c5", new string[2] { "   select a.action_id,a.assign_time,u.data_value,a.responsible_code    from sr_assigned_to a left outer join sr_requests r on r.request_id = a.request_id    left outer join sr_act_udf u on a.action_id = u.action_id    where u.udf_type = 'G' and r.request_id = ", " " }, new IPBValue[1] { request_id }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, lc_udf);
				do
				{
					// The fetch reuses the attachment locals: assign_time lands in the note time,
					// data_value in the document name and responsible_code in the officer.
					IPBValue[] lv_udf_out = new IPBValue[4] { ll_action_id, ldt_note_time, ls_doc_name, ls_officer };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_udf, new DBStatement(new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), DBFetchDirection.Next), new PBDataType[4]
					{
						PBDataType.Long,
						PBDataType.DateTime,
						PBDataType.String,
						PBDataType.String
					}, lv_udf_out);
					ll_action_id = (PBLong)lv_udf_out[0];
					ldt_note_time = (PBDateTime)lv_udf_out[1];
					ls_doc_name = (PBString)lv_udf_out[2];
					ls_officer = (PBString)lv_udf_out[3];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						// These rows are appended after the attachment rows. They are marked with
						// sub_type "UDF", and their description is left unset.
						ll_row += new PBLong(1);
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).action_id = ll_action_id;
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).note_type = new PBString("Attachment");
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).note_datetime = ldt_note_time;
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).attachment = ls_doc_name;
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).officer = ls_officer;
						((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).sub_type = new PBString("UDF");
						// Same backslash trimming as for attachments, applied to the field value.
						if ((bool)(ls_doc_name != new PBString("")))
						{
							ls_file_name = PBSystemFunctions.Reverse(ls_doc_name);
							ll_pos = PBSystemFunctions.Pos(ls_file_name, new PBString("\\"));
							if ((bool)(ll_pos > new PBInt(0)))
							{
								ls_file_name = PBSystemFunctions.Mid(ls_file_name, new PBInt(1), ll_pos - new PBInt(1));
								ls_file_name = PBSystemFunctions.Reverse(ls_file_name);
							}
							((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).file_name = ls_file_name;
						}
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_udf);
				// ll_row is reset to walk elements 1 to UpperBound. Each officer code is replaced
				// by the name that f_rs_get_officer_name returns. With no rows, UpperBound is 0
				// and the loop is skipped.
				ll_row = new PBLong(1);
				while ((bool)(ll_row <= PBSystemFunctions.UpperBound(lnv_remarks.req_remark_dets)))
				{
					((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)]).officer = c__f_rs_get_officer_name.f_rs_get_officer_name(((c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[ll_row]).officer);
					ll_row += new PBLong(1);
				}
				// lt_trans is disconnected only on this branch, because only this branch connects
				// it.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, lt_trans);
			}
			else
			{
				// The login's status is kept, and only the message is replaced.
				ls_message = new PBString("Inadequate Data Security to view request.");
				lnv_remarks.ws_status = ll_status;
				lnv_remarks.ws_message = ls_message;
			}
			// ll_row is reused here as a substring position. sqlca is stopped unless the message
			// contains "database". The search is case-sensitive, so "Inadequate Data Security to
			// view request." does not match and Stop runs.
			ll_row = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool)(ll_row == new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The caller always receives the result object, whichever branch filled it.
		return lnv_remarks;
	}
}
