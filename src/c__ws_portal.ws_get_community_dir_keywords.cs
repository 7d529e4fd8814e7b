/*
 * Two externally exposed functions on the portal class log the caller in through f_portal_login
 * and then build a result object. If login fails, they copy its status and message into the
 * result. If it succeeds, they read database cursors into the result's arrays.
 * ws_get_community_dir_keywords reads the keywords for one category. ws_get_community_dir_codes
 * reads four code types into four lists, then active facilities and localities. Both run on the
 * application's shared sqlca transaction, whose SQLCode after each fetch drives every loop, and
 * both finish by disconnecting that transaction when the login message contains "database".
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_portal : PBNonVisualObject
{
/// <summary>
/// Returns the keywords of one category. On a failed login, only ws_message and ws_status are set
/// and com_dir_keyword_dets stays empty. Otherwise each fetched row becomes one entry, numbered
/// from 1, in descending keyword order.
/// </summary>
[PBFunction("ws_get_community_dir_keywords",PBFunctionType.External)]
public virtual c__com_directory_keyword_list ws_get_community_dir_keywords (PBString user_id , PBString password , PBString category_code )
{
	// i_row carries the login status; it reaches the result only on the failure branch.
	PBLong i_row = PBLong.DefaultValue;
	PBLong l_count = PBLong.DefaultValue;
	PBLong l_pos = PBLong.DefaultValue;
	PBString l_keyword_id = PBString.DefaultValue;
	PBString l_keyword_cat = PBString.DefaultValue;
	PBString l_keyword = PBString.DefaultValue;
	PBString l_message = PBString.DefaultValue;
	PBString l_user_type = PBString.DefaultValue;
	PBString l_portal_id = PBString.DefaultValue;
	PBBoolean l_validated = PBBoolean.DefaultValue;
	// This freshly created instance is replaced by the login result a few lines below, so its
	// initial field values are never read.
	c__portal_login l_portal_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
	c__com_directory_keyword_list lst_directory_keywords = (c__com_directory_keyword_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__com_directory_keyword_list));
	Sybase.PowerBuilder.DB.DBCursor keyword_cur = null;

	// The login result is the single source for the validation flag, status and message used in
	// the rest of the function.
	l_portal_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id,password));
	l_validated = l_portal_login.s_validated;
	i_row = l_portal_login.ws_status;
	l_message = l_portal_login.ws_message;
	l_user_type = l_portal_login.s_user_type;
	l_portal_id = l_portal_login.s_portal_id;

	// On failure no query runs, so the caller gets only the login status and message.
	if (l_validated == new PBBoolean(false)) {
		lst_directory_keywords.ws_message = l_message;
		lst_directory_keywords.ws_status = i_row;
	} else {
		// category_code is bound as the one parameter between the two SQL fragments, giving "where
		// category_code = <value> order by keyword desc".
		keyword_cur = new DBCursor("__DBVARPrefix_c1", new string[]{"select cdkword_guid,category_code,keyword from sr_cd_keywords where category_code = ", " order by keyword desc "}, new IPBValue[]{category_code}, c__traveller.GetCurrentApplication().sqlca);
		if (keyword_cur == null) {
				keyword_cur = new DBCursor("__DBVARPrefix_c1", new string[]{"select cdkword_guid,category_code,keyword from sr_cd_keywords where category_code = ", " order by keyword desc "}, new IPBValue[]{category_code}, c__traveller.GetCurrentApplication().sqlca);
		}
		// The cursor must be opened before the first fetch; results and errors are reported
		// through sqlca.SQLCode.
		PBSQL.Open(PBSession.CurrentSession.rtthis, keyword_cur);
		// As a do-while, the fetch runs at least once. The loop ends on the first non-zero
		// SQLCode: end of rows or an error. On an error, the rows already stored are returned as a
		// partial list.
		do {
			// Fetch writes into this array, not into the locals, so the locals are reassigned from
			// it right after the call.
			IPBValue[] l_values = new IPBValue[]{l_keyword_id,l_keyword_cat,l_keyword};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, keyword_cur, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}, l_values);
			l_keyword_id = (PBString)l_values[0];
			l_keyword_cat = (PBString)l_values[1];
			l_keyword = (PBString)l_values[2];
				// Only a successful fetch adds an entry, so the final fetch past the last row
				// stores nothing.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					// l_count starts at 0 and is incremented first, matching PowerBuilder's
					// 1-based arrays; Extend grows the array to l_count before the element's
					// fields are set. Example: on the third row l_count becomes 3 and entry 3
					// receives the keyword.
					l_count++;
					((c__com_directory_keyword_details)lst_directory_keywords.com_dir_keyword_dets[lst_directory_keywords.com_dir_keyword_dets.Extend((int)l_count)]).com_keyword_id = l_keyword_id;
					((c__com_directory_keyword_details)lst_directory_keywords.com_dir_keyword_dets[lst_directory_keywords.com_dir_keyword_dets.Extend((int)l_count)]).com_keyword_cat_code = l_keyword_cat;
					((c__com_directory_keyword_details)lst_directory_keywords.com_dir_keyword_dets[lst_directory_keywords.com_dir_keyword_dets.Extend((int)l_count)]).com_keyword = l_keyword;
				}
		}while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		// Closing releases the cursor before the shared transaction is used again.
		PBSQL.Close(PBSession.CurrentSession.rtthis, keyword_cur);
	}
			// This runs on both branches. Pos returns 0 when "database" is absent, so sqlca is
			// disconnected only when the login message contains that word.
			l_pos = PBSystemFunctions.Pos(l_message,new PBString("database"));
			if (l_pos != new PBInt(0)) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
	return lst_directory_keywords;
}


/// <summary>
/// Returns lookup lists for the community directory: four code lists, the active facilities and the
/// localities. On a failed login, only ws_message and ws_status are set.
/// </summary>
[PBFunction("ws_get_community_dir_codes",PBFunctionType.External)]
public virtual c__com_directory_list ws_get_community_dir_codes (PBString user_id , PBString password )
{
	PBLong i_row = PBLong.DefaultValue;
	// Each code list keeps its own counter, so an entry's index depends only on the rows of its
	// own code type.
	PBLong l_org_count = PBLong.DefaultValue;
	PBLong l_aud_count = PBLong.DefaultValue;
	PBLong l_cat_count = PBLong.DefaultValue;
	PBLong l_lang_count = PBLong.DefaultValue;
	// l_count indexes the facility list and is then reset for the locality list.
	PBLong l_count = PBLong.DefaultValue;
	PBLong l_facility_id = PBLong.DefaultValue;
	PBLong l_address_id = PBLong.DefaultValue;
	PBLong l_pos = PBLong.DefaultValue;
	PBString l_code_code = PBString.DefaultValue;
	PBString l_code_desc = PBString.DefaultValue;
	PBString l_code_type = PBString.DefaultValue;
	PBString l_message = PBString.DefaultValue;
	PBString l_user_type = PBString.DefaultValue;
	PBString l_portal_id = PBString.DefaultValue;
	PBString l_facility_name = PBString.DefaultValue;
	PBString l_facility_no = PBString.DefaultValue;
	PBString l_facility_type = PBString.DefaultValue;
	PBString l_locality_id = PBString.DefaultValue;
	PBString l_locality = PBString.DefaultValue;
	PBString l_postcode = PBString.DefaultValue;
	PBBoolean l_validated = PBBoolean.DefaultValue;
	c__portal_login l_portal_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
	c__com_directory_list lst_directory_codes = (c__com_directory_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__com_directory_list));
	Sybase.PowerBuilder.DB.DBCursor code_cur = null;
	Sybase.PowerBuilder.DB.DBCursor fac_cur = null;
	Sybase.PowerBuilder.DB.DBCursor loc_cur = null;

	// As in the keyword function, the login result alone decides whether any query runs.
	l_portal_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id,password));
	l_validated = l_portal_login.s_validated;
	i_row = l_portal_login.ws_status;
	l_message = l_portal_login.ws_message;
	l_user_type = l_portal_login.s_user_type;
	l_portal_id = l_portal_login.s_portal_id;

	// On failure all six lists stay empty.
	if (l_validated == new PBBoolean(false)) {
		lst_directory_codes.ws_message = l_message;
		lst_directory_codes.ws_status = i_row;
	} else {
		// There are no bind parameters. Ordering by code_type then code_desc puts each list in
		// description order.
		code_cur = new DBCursor("__DBVARPrefix_c1", new string[]{"select code_code,code_desc,code_type from sr_common_codes where code_type in ('55','56','57','58')order by code_type,code_desc asc "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (code_cur == null) {
				code_cur = new DBCursor("__DBVARPrefix_c1", new string[]{"select code_code,code_desc,code_type from sr_common_codes where code_type in ('55','56','57','58')order by code_type,code_desc asc "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, code_cur);
		do {
			IPBValue[] l_code_values = new IPBValue[]{l_code_code,l_code_desc,l_code_type};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, code_cur, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}, l_code_values);
			l_code_code = (PBString)l_code_values[0];
			l_code_desc = (PBString)l_code_values[1];
			l_code_type = (PBString)l_code_values[2];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					// Rows are routed by code_type: 55 to category_list, 56 to audience_list, 57
					// to organisation_list and 58 to languages_list. Example: rows of type 55, 55,
					// 56 leave l_cat_count at 2 and l_aud_count at 1. A row of any other type
					// matches no branch and is dropped.
					if (l_code_type ==new PBString("55")) {
						l_cat_count++;
						((c__com_directory_codes_details)lst_directory_codes.category_list[lst_directory_codes.category_list.Extend((int)l_cat_count)]).code_code = l_code_code;
						((c__com_directory_codes_details)lst_directory_codes.category_list[lst_directory_codes.category_list.Extend((int)l_cat_count)]).code_desc = l_code_desc;
					} else if (l_code_type ==new PBString("56")) {
						l_aud_count++;
						((c__com_directory_codes_details)lst_directory_codes.audience_list[lst_directory_codes.audience_list.Extend((int)l_aud_count)]).code_code = l_code_code;
						((c__com_directory_codes_details)lst_directory_codes.audience_list[lst_directory_codes.audience_list.Extend((int)l_aud_count)]).code_desc = l_code_desc;
					} else if (l_code_type ==new PBString("57")) {
						l_org_count++;
						((c__com_directory_codes_details)lst_directory_codes.organisation_list[lst_directory_codes.organisation_list.Extend((int)l_org_count)]).code_code = l_code_code;
						((c__com_directory_codes_details)lst_directory_codes.organisation_list[lst_directory_codes.organisation_list.Extend((int)l_org_count)]).code_desc = l_code_desc;
					} else if (l_code_type ==new PBString("58")) {
						l_lang_count++;
						((c__com_directory_codes_details)lst_directory_codes.languages_list[lst_directory_codes.languages_list.Extend((int)l_lang_count)]).code_code = l_code_code;
						((c__com_directory_codes_details)lst_directory_codes.languages_list[lst_directory_codes.languages_list.Extend((int)l_lang_count)]).code_desc = l_code_desc;
					}
				}
		}while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		PBSQL.Close(PBSession.CurrentSession.rtthis, code_cur);
		// The inner join keeps only facilities whose facility_type has a matching code of type
		// '37' and whose active_ind is 'Y'. The fifth column is that code's description, not the
		// raw facility_type.
		fac_cur = new DBCursor("__DBVARPrefix_c2", new string[]{"select f.facility_id,f.address_id,f.facility_name,f.facility_no,c.code_desc    from sr_new_facility f,sr_common_codes c    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'    order by facility_name "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (fac_cur == null) {
				fac_cur = new DBCursor("__DBVARPrefix_c2", new string[]{"select f.facility_id,f.address_id,f.facility_name,f.facility_no,c.code_desc    from sr_new_facility f,sr_common_codes c    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'    order by facility_name "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		// The code cursor is already closed, so this second cursor runs on its own in the shared
		// transaction.
		PBSQL.Open(PBSession.CurrentSession.rtthis, fac_cur);
		do {
			IPBValue[] l_fac_values = new IPBValue[]{l_facility_id,l_address_id,l_facility_name,l_facility_no,l_facility_type};
			// The first two columns are fetched as Long to match the PBLong locals they are cast
			// back into.
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, fac_cur, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String}, l_fac_values);
			l_facility_id = (PBLong)l_fac_values[0];
			l_address_id = (PBLong)l_fac_values[1];
			l_facility_name = (PBString)l_fac_values[2];
			l_facility_no = (PBString)l_fac_values[3];
			l_facility_type = (PBString)l_fac_values[4];
				// As in the other loops, only a zero SQLCode adds an entry, so the last fetch past
				// the end stores nothing.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					// Each facility uses the next 1-based index, and all five fields are written
					// to the same element.
					l_count++;
					((c__facility_details)lst_directory_codes.facility_list[lst_directory_codes.facility_list.Extend((int)l_count)]).facility_id = l_facility_id;
					((c__facility_details)lst_directory_codes.facility_list[lst_directory_codes.facility_list.Extend((int)l_count)]).address_id = l_address_id;
					((c__facility_details)lst_directory_codes.facility_list[lst_directory_codes.facility_list.Extend((int)l_count)]).facility_name = l_facility_name;
					((c__facility_details)lst_directory_codes.facility_list[lst_directory_codes.facility_list.Extend((int)l_count)]).facility_type = l_facility_type;
					((c__facility_details)lst_directory_codes.facility_list[lst_directory_codes.facility_list.Extend((int)l_count)]).facility_no = l_facility_no;
				}
		}while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		PBSQL.Close(PBSession.CurrentSession.rtthis, fac_cur);
		// This reset is required. Without it, l_count would still hold the facility count, and
		// locality entries would start after that index, leaving blank entries at the front of
		// locality_list.
		l_count = new PBInt(0);
		// Localities are ordered by name and each row's postcode is kept alongside its code and
		// name.
		loc_cur = new DBCursor("__DBVARPrefix_c3", new string[]{"select locality_code,locality_name,postcode from sr_locality order by locality_name "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (loc_cur == null) {
				loc_cur = new DBCursor("__DBVARPrefix_c3", new string[]{"select locality_code,locality_name,postcode from sr_locality order by locality_name "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, loc_cur);
		do {
			IPBValue[] l_loc_values = new IPBValue[]{l_locality_id,l_locality,l_postcode};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, loc_cur, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}, l_loc_values);
			l_locality_id = (PBString)l_loc_values[0];
			l_locality = (PBString)l_loc_values[1];
			l_postcode = (PBString)l_loc_values[2];
				// A locality is stored only after a successful fetch.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					l_count++;
					((c__locality_details)lst_directory_codes.locality_list[lst_directory_codes.locality_list.Extend((int)l_count)]).locality_code = l_locality_id;
					((c__locality_details)lst_directory_codes.locality_list[lst_directory_codes.locality_list.Extend((int)l_count)]).locality_name = l_locality;
					((c__locality_details)lst_directory_codes.locality_list[lst_directory_codes.locality_list.Extend((int)l_count)]).postcode = l_postcode;
				}
		}while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		// All three cursors are closed before the final check on the login message.
		PBSQL.Close(PBSession.CurrentSession.rtthis, loc_cur);
	}
			// This is the same check as in the keyword function: the shared sqlca transaction is
			// disconnected when the login message contains "database".
			l_pos = PBSystemFunctions.Pos(l_message,new PBString("database"));
			if (l_pos != new PBInt(0)) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
	return lst_directory_codes;
}


}
