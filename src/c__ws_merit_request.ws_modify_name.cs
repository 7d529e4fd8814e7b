/*
 * Handles a web-service request that either creates a new name record or updates an existing one
 * in the sr_new_name table, after checking the caller's credentials. Control passes through a
 * login check, then branches on new_name: "Y" inserts a row under a freshly allocated id, and any
 * other value reads the stored row and compares it case-insensitively with the incoming details.
 * The update and its audit entries happen only when something differs. Every database step uses
 * the application's shared sqlca transaction with AutoCommit turned off, so each write is
 * explicitly committed or rolled back according to SQLCode. The returned result carries a status,
 * a message and the name id that was used.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{

	/// <summary>
	/// The result is built up in lt_result and returned at the end; the only early exit is a failed
	/// insert, which returns straight away with its error.
	/// </summary>
	[PBFunction("ws_modify_name", PBModifier.None, PBFunctionType.Event)]
	public virtual c__ws_result ws_modify_name(PBString user_id, PBString password, PBLong request_id, c__name_details name_dets, PBString new_name)
	{
		c__login_result lt_login = null;
		PBBoolean lb_ok = new PBBoolean();
		PBLong ll_name_id = new PBLong();
		PBLong ll_name_ctr = new PBLong();
		PBLong ll_new_name_ctr = new PBLong();
		PBLong ll_status = new PBLong();
		PBString ls_message = new PBString();
		PBString ls_surname = new PBString();
		PBString ls_given_names = new PBString();
		PBString ls_initials = new PBString();
		PBString ls_title = new PBString();
		PBString ls_phone_no = new PBString();
		PBString ls_work_no = new PBString();
		PBString ls_mobile_no = new PBString();
		PBString ls_fax_no = new PBString();
		PBString ls_company_name = new PBString();
		PBString ls_email_addr = new PBString();
		PBString ls_surname_2 = new PBString();
		PBString ls_given_names_2 = new PBString();
		PBString ls_initials_2 = new PBString();
		PBString ls_title_2 = new PBString();
		PBString ls_phone_no_2 = new PBString();
		PBString ls_work_no_2 = new PBString();
		PBString ls_mobile_no_2 = new PBString();
		PBString ls_fax_no_2 = new PBString();
		PBString ls_email_addr_2 = new PBString();
		PBString ls_company_name_2 = new PBString();
		PBString ls_err = new PBString();
		PBString ls_audit_ref1_type = new PBString();
		PBString ls_category = new PBString();
		PBString ls_address_id_char = new PBString();
		PBBoolean lb_change = new PBBoolean();

		// Get a result object to return
		c__ws_result lt_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

		// The login result is cloned before its fields are read, so the local copy holds
		// validated, ws_status and ws_message; ls_message is kept because the final step tests it.
		lt_login = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		lb_ok = lt_login.validated;
		ll_status = lt_login.ws_status;

		ls_message = lt_login.ws_message;
		// On a failed login the login's own status and message pass straight into the result and
		// no database work runs, though name_id is still set on the result at the end.
		if ((bool)(lb_ok == new PBBoolean(false)))
		{
			ls_err = ls_message;
			lt_result.ws_status = ll_status;
			lt_result.ws_message = ls_message;
		}
		else
		{
			// assign name object to individual fields
			ls_surname = name_dets.surname;
			ls_given_names = name_dets.given_names;
			ls_initials = name_dets.initials;
			ls_title = name_dets.pref_title;
			ls_phone_no = name_dets.telephone;
			ls_work_no = name_dets.work_phone;
			ls_mobile_no = name_dets.mobile_no;
			ls_fax_no = name_dets.fax_no;
			ls_company_name = name_dets.company_name;
			ls_email_addr = name_dets.email_address;
			// The incoming counter is kept apart from the stored one (ll_name_ctr) because a value
			// of zero or less means "not supplied" in the update branch.
			ll_new_name_ctr = (PBLong)name_dets.name_ctr;

			// Only this comparison with "Y" selects the insert path; any other value is treated as
			// an update of the row identified by name_dets.name_id.
			if ((bool)(new_name == new PBString("Y")))
			{
				// create a new name
				ll_name_id = c__f_rs_set_name_no.f_rs_set_name_no();
				// When the id function returns zero or less nothing is inserted, and the result
				// keeps whatever status and message it was created with; that id is still reported
				// in name_id.
				if ((bool)(ll_name_id > (PBLong)new PBInt(0)))
				{
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// The statement is assembled from literal fragments interleaved with values,
					// 13 fragments around 12 values in the same order as the column list, so
					// adding a column means adding both a fragment and a value at matching
					// positions.
					string[] ls_temp_0 = {
						"insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name,name_ctr)   VALUES (",
						",",
						",",
						",",
						",",
						",",
						",",
						",   ",
						",",
						",",
						",",
						",",
						")"
					};
					IPBValue[] ls__vFnTemp0 = {ll_name_id,ls_surname,ls_given_names,ls_initials,ls_title,ls_phone_no,ls_work_no,ls_mobile_no,ls_fax_no,ls_email_addr,ls_company_name,ll_new_name_ctr};
					DBStatement ls__dynDBStatement = new DBStatement( ls_temp_0, ls__vFnTemp0);
					IPBValue[] ls__vFnExecTemp0 = {ll_name_id,ls_surname,ls_given_names,ls_initials,ls_title,ls_phone_no,ls_work_no,ls_mobile_no,ls_fax_no,ls_email_addr,ls_company_name,ll_new_name_ctr};
					PBSQL.Insert(PBSession.CurrentSession.rtthis, ls__dynDBStatement, ls__vFnExecTemp0, c__traveller.GetCurrentApplication().sqlca);

					// SQLCode 0 means the insert succeeded; any other value rolls back and returns
					// at once with status -1 and the SQLErrText prefixed by "Error - ".
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						ls_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						lt_result.ws_status = (PBLong)new PBInt(-1);
						lt_result.ws_message = new PBString("Error - ") + ls_err;
						return lt_result;
					}
				}
			}
			else
			{
				// In this branch the id comes from the caller, whereas the insert path allocates a
				// new one.
				ll_name_id = name_dets.name_id;
				// get existing data
				string[] ls_temp_0 = {
					"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,company_name,name_ctr     from sr_new_name    where name_id = ",
					" "
				};
				IPBValue[] ls__vFnTemp0 = {ll_name_id};
				DBStatement ls__dynDBStatement = new DBStatement( ls_temp_0, ls__vFnTemp0);
				DBOutputVarInfo[] ls__vFnExecTemp0 = {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
				};
				DBStatement ls__dynDBStatement1 = new DBStatement( ls__dynDBStatement ,ls__vFnExecTemp0);
				IPBValue[] ls__vFnExecTemp1 = {ll_name_id};
				// The eleven output slots map in order to the selected columns; the last is typed
				// PBLong for name_ctr and the rest are PBString, and the values are read back from
				// the array after Select fills it.
				IPBValue[] ls__vFnExecTemp2 = {ls_surname_2,ls_given_names_2,ls_initials_2,ls_title_2,ls_phone_no_2,ls_work_no_2,ls_mobile_no_2,ls_fax_no_2,ls_email_addr_2,ls_company_name_2,ll_name_ctr};
				PBDataType[] ls__vFnExecTemp3 = {PBString.type,PBString.type,PBString.type,PBString.type,PBString.type,PBString.type,PBString.type,PBString.type,PBString.type,PBString.type,PBLong.type};
				PBSQL.Select(PBSession.CurrentSession.rtthis, ls__dynDBStatement1, ls__vFnExecTemp1, ls__vFnExecTemp2, ls__vFnExecTemp3, c__traveller.GetCurrentApplication().sqlca);
				ls_surname_2 = (PBString)ls__vFnExecTemp2[0];
				ls_given_names_2 = (PBString)ls__vFnExecTemp2[1];
				ls_initials_2 = (PBString)ls__vFnExecTemp2[2];
				ls_title_2 = (PBString)ls__vFnExecTemp2[3];
				ls_phone_no_2 = (PBString)ls__vFnExecTemp2[4];
				ls_work_no_2 = (PBString)ls__vFnExecTemp2[5];
				ls_mobile_no_2 = (PBString)ls__vFnExecTemp2[6];
				ls_fax_no_2 = (PBString)ls__vFnExecTemp2[7];
				ls_email_addr_2 = (PBString)ls__vFnExecTemp2[8];
				ls_company_name_2 = (PBString)ls__vFnExecTemp2[9];
				ll_name_ctr = (PBLong)ls__vFnExecTemp2[10];

				// A null stored counter becomes 0 so the later comparisons and the audit text have
				// a number to work with; for example, a stored null against an incoming 3 gives 0
				// != 3, which counts as a change.
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_name_ctr)))
				{
					ll_name_ctr = (PBLong)new PBInt(0);
				}

				// Each test below runs only while no difference has been found yet, so the chain
				// stops at the first changed field. The comparisons go through Upper, so a stored
				// "smith" against an incoming "SMITH" counts as unchanged and triggers no update.
				lb_change = new PBBoolean(false);
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_surname) != PBSystemFunctions.Upper(ls_surname_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_given_names) != PBSystemFunctions.Upper(ls_given_names_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_initials) != PBSystemFunctions.Upper(ls_initials_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_title) != PBSystemFunctions.Upper(ls_title_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_phone_no) != PBSystemFunctions.Upper(ls_phone_no_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_work_no) != PBSystemFunctions.Upper(ls_work_no_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_mobile_no) != PBSystemFunctions.Upper(ls_mobile_no_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_fax_no) != PBSystemFunctions.Upper(ls_fax_no_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_company_name) != PBSystemFunctions.Upper(ls_company_name_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(PBSystemFunctions.Upper(ls_email_addr) != PBSystemFunctions.Upper(ls_email_addr_2)))
					{
						lb_change = new PBBoolean(true);
					}
				}
				// The counter counts as changed only when the caller sent a positive value that
				// differs from the stored one; zero or a negative value is ignored.
				if ((bool)(lb_change == new PBBoolean(false)))
				{
					if ((bool)(ll_new_name_ctr > (PBLong)new PBInt(0)))
					{
						if ((bool)(ll_name_ctr != ll_new_name_ctr))
						{
							lb_change = new PBBoolean(true);
						}
					}
				}

				if ((bool)(lb_change == new PBBoolean(true)))
				{
					// When no positive counter was supplied, the stored one is written back, so
					// the update leaves name_ctr as it was; for example, incoming 0 and stored 5
					// writes 5.
					if ((bool)(ll_new_name_ctr <= (PBLong)new PBInt(0)))
					{
						ll_new_name_ctr = ll_name_ctr;
					}
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// There are 13 fragments around 12 values: the eleven new column values
					// followed by name_id for the where clause, and their order must match the
					// fragments.
					string[] ls_temp_1 = {
						"update sr_new_name    set surname = ",
						",   given_names = ",
						",   initials = ",
						",   pref_title = ",
						",   telephone = ",
						",   work_phone = ",
						",   mobile_no = ",
						",   fax_no = ",
						",   email_address = ",
						",   company_name = ",
						",   name_ctr = ",
						"    where name_id = ",
						" "
					};
					IPBValue[] ls__vFnTemp1 = {ls_surname,ls_given_names,ls_initials,ls_title,ls_phone_no,ls_work_no,ls_mobile_no,ls_fax_no,ls_email_addr,ls_company_name,ll_new_name_ctr,ll_name_id};
					DBStatement ls__dynDBStatement2 = new DBStatement( ls_temp_1, ls__vFnTemp1);
					IPBValue[] ls__vFnExecTemp4 = {ls_surname,ls_given_names,ls_initials,ls_title,ls_phone_no,ls_work_no,ls_mobile_no,ls_fax_no,ls_email_addr,ls_company_name,ll_new_name_ctr,ll_name_id};
					PBSQL.Update(PBSession.CurrentSession.rtthis, ls__dynDBStatement2, ls__vFnExecTemp4, c__traveller.GetCurrentApplication().sqlca);
					// Success sets status 0 with a fixed message, while failure sets -1 with the
					// SQLErrText and rolls back. When nothing differed, neither branch runs and
					// the result keeps the status and message it was created with.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						lt_result.ws_status = (PBLong)new PBInt(0);
						lt_result.ws_message = new PBString("Success - Name updated");
					}
					else
					{
						lt_result.ws_status = (PBLong)new PBInt(-1);
						lt_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}

					// Audit changes
					ls_audit_ref1_type = new PBString("NAME");
					ls_category = new PBString("DETAIL");
					ls_address_id_char = PBSystemFunctions.String((PBAny)ll_name_id);
					if ((bool)(PBSystemFunctions.Upper(ls_surname) != PBSystemFunctions.Upper(ls_surname_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("SURNAME"), new PBString("M"), ls_address_id_char, ls_surname_2, ls_surname);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_given_names) != PBSystemFunctions.Upper(ls_given_names_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("GIVEN NAME"), new PBString("M"), ls_address_id_char, ls_given_names_2, ls_given_names);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_initials) != PBSystemFunctions.Upper(ls_initials_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("INITIALS"), new PBString("M"), ls_address_id_char, ls_initials_2, ls_initials);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_title) != PBSystemFunctions.Upper(ls_title_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("TITLE"), new PBString("M"), ls_address_id_char, ls_title_2, ls_title);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_phone_no) != PBSystemFunctions.Upper(ls_phone_no_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("PHONE NO"), new PBString("M"), ls_address_id_char, ls_phone_no_2, ls_phone_no);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_work_no) != PBSystemFunctions.Upper(ls_work_no_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("WORK NO"), new PBString("M"), ls_address_id_char, ls_work_no_2, ls_work_no);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_mobile_no) != PBSystemFunctions.Upper(ls_mobile_no_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("MOBILE NO"), new PBString("M"), ls_address_id_char, ls_mobile_no_2, ls_mobile_no);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_email_addr) != PBSystemFunctions.Upper(ls_email_addr_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("EMAIL ADDR"), new PBString("M"), ls_address_id_char, ls_email_addr_2, ls_email_addr);
					}
					if ((bool)(PBSystemFunctions.Upper(ls_company_name) != PBSystemFunctions.Upper(ls_company_name_2)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("COMPANY NAME"), new PBString("M"), ls_address_id_char, ls_company_name_2, ls_company_name);
					}
					// This compares after the substitution above, so when the caller sent no
					// positive counter both sides are equal and no counter entry is written; for
					// example, stored 0 and incoming 3 logs "0" to "3".
					if ((bool)(ll_name_ctr != ll_new_name_ctr))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_audit_ref1_type, ls_category, new PBString("NAME CTR"), new PBString("M"), ls_address_id_char, PBSystemFunctions.String((PBAny)ll_name_ctr), PBSystemFunctions.String((PBAny)ll_new_name_ctr));
					}
				}
			}
			// ll_status is reused to hold the position of "database" in the login message; Pos
			// returns 0 when the text is absent, and only then is Stop called on the shared
			// transaction. This runs after either branch of a valid login, but not after the early
			// return from a failed insert.
			ll_status = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool)(ll_status == (PBLong)new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// On the failed-login path this is the initial value of ll_name_id, since neither branch
		// assigned it.
		lt_result.name_id = ll_name_id;
		return lt_result;
	}
}
