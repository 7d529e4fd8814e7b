/*
 * Recovers the contact details a name record had at the status time of a finalised request. It
 * reads finalised_ind and status_time from sr_requests, and unless the flag is "Y" it returns a
 * result holding only s_return "N". Otherwise it loads the current values from sr_new_name. It
 * then walks the pb_audit rows for that name logged after status_time, newest first, overwriting
 * each field named by change_field with its old_data. The returned structure carries all eight
 * fields, plus s_return "Y" when at least one audited field was rolled back.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_old_name", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_old_name : PBFunction_Object
{
	
	[PBFunction("f_rs_get_old_name", PBModifier.None, PBFunctionType.Function)]
	public static c__st_rs_chk_name f_rs_get_old_name(PBLong a_name_id, PBLong a_req_id)
	{
		PBLong ll_rtn;
		PBLong ll_name_id;
		PBLong ll_req_id;
		PBString ls_return;
		PBString ls_change_field = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_work = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_fax = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_company = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_name;
		PBString ls_detail;
		PBString ls_name_id;
		PBString ls_finalised = PBString.DefaultValue;
		PBDateTime ldt_status_time = PBDateTime.DefaultValue;
		c__st_rs_chk_name lstr_result = (c__st_rs_chk_name) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_chk_name));
		DBCursor lc_audit = null;
		ll_name_id = a_name_id;

		ll_req_id = a_req_id;

		// "N" stays unless the audit loop recognises a change_field, so s_return tells whether any
		// value differs from sr_new_name.
		ls_return = "N";

		IPBValue[] la_request = new IPBValue[2];
		la_request[0] = ls_finalised;
		la_request[1] = ldt_status_time;
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select finalised_ind,status_time     from sr_requests    where request_id = ", " "}, new IPBValue[] {ll_req_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_req_id}, la_request, new PBDataType[] {PBDataType.String, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
		ls_finalised = (PBString) la_request[0];
		ldt_status_time = (PBDateTime) la_request[1];
		ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// Any value other than "Y", including a request that is not found, stops here with only
		// s_return set.
		if (ls_finalised != "Y")
		{
			lstr_result.s_return = ls_return;

			return lstr_result;
		}


		IPBValue[] la_name = new IPBValue[8];
		la_name[0] = ls_phone;
		la_name[1] = ls_work;
		la_name[2] = ls_mobile;
		la_name[3] = ls_fax;
		la_name[4] = ls_company;
		la_name[5] = ls_email;
		la_name[6] = ls_given;
		la_name[7] = ls_surname;
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select telephone,work_phone,mobile_no,fax_no,company_name,email_address,given_names,surname     from sr_new_name    where name_id = ", " "}, new IPBValue[] {ll_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_name_id}, la_name, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_phone = (PBString) la_name[0];
		ls_work = (PBString) la_name[1];
		ls_mobile = (PBString) la_name[2];
		ls_fax = (PBString) la_name[3];
		ls_company = (PBString) la_name[4];
		ls_email = (PBString) la_name[5];
		ls_given = (PBString) la_name[6];
		ls_surname = (PBString) la_name[7];
		// This code also gates the loop below. If the sr_new_name select fails, the cursor is
		// opened and closed without a single fetch, and s_return stays "N".
		ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		ls_name = "NAME";

		ls_detail = "DETAIL";

		// record_key is compared as text, so the id is converted first. NAME and DETAIL choose the
		// audit entity and sub_entity.
		ls_name_id = PBSystemFunctions.String(ll_name_id);

		// Descending date order makes the oldest change after status_time the last one applied, so
		// each field ends with the value it held before the first later change. Example:
		// status_time is 10:00, SURNAME changed from Smith to Jones at 11:00 and from Jones to
		// Brown at 12:00. The 12:00 row sets Jones, then the 11:00 row sets Smith, which is
		// returned.
		lc_audit = new DBCursor("__DBVARPrefix_c9", new string[] {"   select change_field,old_data    from pb_audit    where entity = ", "    and sub_entity = ", "    and record_key = ", "    and date_time_stamp > ", "    order by date_time_stamp desc "}, new IPBValue[] {ls_name, ls_detail, ls_name_id, ldt_status_time}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_audit);
		while (ll_rtn == 0)
		{ 
			IPBValue[] la_fetch = new IPBValue[2];
			la_fetch[0] = ls_change_field;
			la_fetch[1] = ls_old_value;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_audit, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String}, la_fetch);
			ls_change_field = (PBString) la_fetch[0];
			ls_old_value = (PBString) la_fetch[1];
			ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			// A nonzero SQLCode, such as end of rows, ends the loop before the fetched values are
			// applied.
			if (ll_rtn != 0)
			{
				break;
			}


			// A change_field that matches none of these tests is skipped, leaving the value from
			// sr_new_name in place.
			if (ls_change_field == "PHONE NO")
			{
				ls_phone = ls_old_value;

				ls_return = "Y";
			}


			if (ls_change_field == "WORK NO")
			{
				ls_work = ls_old_value;

				ls_return = "Y";
			}


			if (ls_change_field == "MOBILE NO")
			{
				ls_mobile = ls_old_value;

				ls_return = "Y";
			}


			if (ls_change_field == "FAX NO")
			{
				ls_fax = ls_old_value;

				ls_return = "Y";
			}


			if (ls_change_field == "COMPANY NAME")
			{
				ls_company = ls_old_value;

				ls_return = "Y";
			}


			if (ls_change_field == "EMAIL ADDR")
			{
				ls_email = ls_old_value;

				ls_return = "Y";
			}


			if (ls_change_field == "GIVEN NAMES")
			{
				ls_given = ls_old_value;

				ls_return = "Y";
			}


			if (ls_change_field == "SURNAME")
			{
				ls_surname = ls_old_value;

				ls_return = "Y";
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_audit);

		lstr_result.s_phone = ls_phone;
		lstr_result.s_work = ls_work;
		lstr_result.s_mobile = ls_mobile;
		lstr_result.s_fax = ls_fax;
		lstr_result.s_company = ls_company;
		lstr_result.s_email = ls_email;
		lstr_result.s_surname = ls_surname;
		lstr_result.s_given = ls_given;
		lstr_result.s_return = ls_return;

		return lstr_result;

	}
}
