/*
 * Finds or creates a person row in sr_new_name and returns its name_id, or edits the contact
 * details of an existing row. The caller's id picks the path: zero means look up a matching row
 * and create one only if none is found, and non-zero means compare the input with the stored row.
 * Lookups run in order: the shared name check, then the highest-numbered row with the same names
 * and counter, then the rows held by the given officer. A found row may get its counter and
 * responsible code filled in. Edits write one audit entry per changed field before a single
 * update. All SQL goes through the application's shared sqlca transaction, and each update is
 * committed or rolled back on its own.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("nvo_web_input", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_web_input : PBNonVisualObject
{
	#region User-Defined Functions
	
	/// <summary>
	/// Returns a_name_id when editing a row that keeps its names. Otherwise it returns the id found
	/// by lookup or the new id from f_rs_set_name_no; that new id is returned even when it is not
	/// positive and nothing was inserted. user_id is used only as the audit id in the edit path.
	/// a_officer is used only on the lookup path.
	/// </summary>
	[PBFunctionAttribute("of_new_name", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong of_new_name(PBLong a_name_id, PBString a_surname, PBString a_given, PBString a_initials, PBString a_title, PBString a_phone, PBString a_work, PBString a_mobile, PBString a_fax, PBString a_email, PBString a_company, PBLong a_name_ctr, PBString a_officer, PBString user_id)
	{
		// Locals ending in 2 or 3 are working copies of the arguments and may be rewritten. The
		// ls_curr_ locals hold the stored row being edited. The ls_found_ locals hold the row last
		// fetched from the officer cursor.
		var name_id = PBLong.DefaultValue;
		var ll_name_id2 = PBLong.DefaultValue;
		var li_name_ctr3 = PBLong.DefaultValue;
		var li_name_ctr2 = PBLong.DefaultValue;
		var ll_found_id = PBLong.DefaultValue;
		var ls_surname2 = PBString.DefaultValue;
		var ls_given_names2 = PBString.DefaultValue;
		var ls_initials2 = PBString.DefaultValue;
		var ls_title2 = PBString.DefaultValue;
		var ls_phone2 = PBString.DefaultValue;
		var ls_work2 = PBString.DefaultValue;
		var ls_mobile2 = PBString.DefaultValue;
		var ls_fax2 = PBString.DefaultValue;
		var ls_email2 = PBString.DefaultValue;
		var ls_company2 = PBString.DefaultValue;
		var ls_curr_surname = PBString.DefaultValue;
		var ls_curr_given_names = PBString.DefaultValue;
		var ls_curr_initials = PBString.DefaultValue;
		var ls_curr_title = PBString.DefaultValue;
		var ls_curr_phone = PBString.DefaultValue;
		var ls_curr_work = PBString.DefaultValue;
		var ls_curr_mobile = PBString.DefaultValue;
		var ls_curr_fax = PBString.DefaultValue;
		var ls_curr_email = PBString.DefaultValue;
		var ls_curr_company = PBString.DefaultValue;
		var ls_audit_id = PBString.DefaultValue;
		var ls_name_key = PBString.DefaultValue;
		var ls_audit_type = PBString.DefaultValue;
		var ls_table_name = PBString.DefaultValue;
		var ls_audit_section = PBString.DefaultValue;
		var ls_colname = PBString.DefaultValue;
		var ls_oldvalue = PBString.DefaultValue;
		var ls_newvalue = PBString.DefaultValue;
		var ls_found_surname = PBString.DefaultValue;
		var ls_found_given_names = PBString.DefaultValue;
		var ls_found_phone = PBString.DefaultValue;
		var ls_found_work = PBString.DefaultValue;
		var ls_found_mobile = PBString.DefaultValue;
		var ls_found_fax = PBString.DefaultValue;
		var ls_found_email = PBString.DefaultValue;
		var ls_found_company = PBString.DefaultValue;
		var ls_found_responsible_code = PBString.DefaultValue;
		var lb_modified = PBBoolean.DefaultValue;
		DBCursor lds_name = null;
		DBCursor lds_name2 = null;
		// The inputs are copied so the null-to-empty and blank-keeps-current rewrites below never
		// touch the caller's arguments.
		name_id = a_name_id;
		ls_surname2 = a_surname;
		ls_given_names2 = a_given;
		ls_initials2 = a_initials;
		ls_title2 = a_title;
		ls_phone2 = a_phone;
		ls_work2 = a_work;
		ls_mobile2 = a_mobile;
		ls_fax2 = a_fax;
		ls_email2 = a_email;
		ls_company2 = a_company;
		li_name_ctr3 = a_name_ctr;
		// A zero id is the find-or-create path. Any other id, including a negative one, is treated
		// as an existing row to edit.
		if ((bool) (name_id == (PBLong)(0)))
		{
			// The first lookup passes all ten contact fields to the shared name check. A result of
			// zero means no match and lets the next lookup run.
			ll_name_id2 = c__f_rs_chk_name_all.f_rs_chk_name_all(ls_surname2, ls_given_names2, ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2);
			// The second lookup runs only when the shared check found nothing and a positive
			// counter was given. Names are matched case-insensitively and together with that exact
			// counter.
			if ((bool) (ll_name_id2 == (PBLong)(0) & li_name_ctr3 > (PBLong)(0)))
			{
				// The SQL text is split around the bind points: fragment 0, then surname, fragment
				// 1, then given names, fragment 2, then counter, then fragment 3. Fragments and
				// la_params must stay in this order and count.
				string[] ls_sql = new string[4];
				ls_sql[0] = "select name_id from sr_new_name    where upper (surname)= upper (";
				ls_sql[1] = ")and upper (given_names)= upper (";
				ls_sql[2] = ")and name_ctr = ";
				ls_sql[3] = "    order by name_id desc ";
				IPBValue[] la_params = new IPBValue[3];
				la_params[0] = ls_surname2;
				la_params[1] = ls_given_names2;
				la_params[2] = li_name_ctr3;
				lds_name = new DBCursor("__DBVARPrefix_c1", ls_sql, la_params, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lds_name);
				IPBValue[] la_into = new IPBValue[1];
				la_into[0] = ll_name_id2;
				// Only the first row is fetched, and the descending order makes it the highest
				// name_id. For example, rows 12 and 40 with the same names and counter 5 give 40.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_name, new DBStatement( new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, la_into);
				// The fetched value is read back from the array slot into ll_name_id2.
				ll_name_id2 = (PBLong)la_into[0];
				PBSQL.Close(PBSession.CurrentSession.rtthis, lds_name);
			}
			// The officer lookup runs only if both earlier lookups gave zero and a_officer is
			// neither null nor empty.
			if ((bool) (ll_name_id2 == (PBLong)(0) & !(PBSystemFunctions.IsNull(a_officer) | a_officer == new PBString(""))))
			{
				// Nulls in the working copies become empty strings, and nulls in the fetched rows
				// do the same below. A field missing on both sides then compares equal in the
				// exact match. Initials and title are not normalised because the officer match
				// does not use them.
				if ((bool)(PBSystemFunctions.IsNull(ls_surname2)))
				{
					ls_surname2 = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_given_names2)))
				{
					ls_given_names2 = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_phone2)))
				{
					ls_phone2 = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_work2)))
				{
					ls_work2 = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_mobile2)))
				{
					ls_mobile2 = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_fax2)))
				{
					ls_fax2 = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_email2)))
				{
					ls_email2 = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_company2)))
				{
					ls_company2 = new PBString("");
				}
				string[] ls_officer_sql = new string[2];
				// The cursor selects every row whose responsible_code equals a_officer. Its ten
				// output columns must match, in order, the ten slots and types in the fetch below.
				ls_officer_sql[0] = "select name_id,surname,given_names,telephone,work_phone,mobile_no,fax_no,email_address,company_name,responsible_code    from sr_new_name where responsible_code = ";
				ls_officer_sql[1] = " ";
				IPBValue[] la_officer_params = new IPBValue[1];
				la_officer_params[0] = a_officer;
				lds_name2 = new DBCursor("__DBVARPrefix_c2", ls_officer_sql, la_officer_params, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lds_name2);
				// Rows are fetched one at a time while SQLCode stays 0, which covers both end of
				// data and an error. The loop exits early with the first row whose eight contact
				// fields all match.
				do
				{
					IPBValue[] la_row = new IPBValue[10];
					la_row[0] = ll_found_id;
					la_row[1] = ls_found_surname;
					la_row[2] = ls_found_given_names;
					la_row[3] = ls_found_phone;
					la_row[4] = ls_found_work;
					la_row[5] = ls_found_mobile;
					la_row[6] = ls_found_fax;
					la_row[7] = ls_found_email;
					la_row[8] = ls_found_company;
					la_row[9] = ls_found_responsible_code;
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_name2, new DBStatement( new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, la_row);
					ll_found_id = (PBLong)la_row[0];
					ls_found_surname = (PBString)la_row[1];
					ls_found_given_names = (PBString)la_row[2];
					ls_found_phone = (PBString)la_row[3];
					ls_found_work = (PBString)la_row[4];
					ls_found_mobile = (PBString)la_row[5];
					ls_found_fax = (PBString)la_row[6];
					ls_found_email = (PBString)la_row[7];
					ls_found_company = (PBString)la_row[8];
					ls_found_responsible_code = (PBString)la_row[9];
					// Row values are used only on a successful fetch. After the last row SQLCode
					// is non-zero, so the stale values are skipped and the loop ends.
					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(0)))
					{
						if ((bool)(PBSystemFunctions.IsNull(ls_found_surname)))
						{
							ls_found_surname = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_given_names)))
						{
							ls_found_given_names = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_phone)))
						{
							ls_found_phone = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_work)))
						{
							ls_found_work = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_mobile)))
						{
							ls_found_mobile = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_fax)))
						{
							ls_found_fax = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_email)))
						{
							ls_found_email = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_company)))
						{
							ls_found_company = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_found_responsible_code)))
						{
							ls_found_responsible_code = new PBString("");
						}
						// The comparison is exact, with no Upper call, so "Smith" and "SMITH" do
						// not match here. Initials and title are ignored.
						if ((bool) (ls_found_surname == ls_surname2 & ls_found_given_names == ls_given_names2 & ls_found_phone == ls_phone2 & ls_found_work == ls_work2 & ls_found_mobile == ls_mobile2 & ls_found_fax == ls_fax2 & ls_found_email == ls_email2 & ls_found_company == ls_company2))
						{
							ll_name_id2 = ll_found_id;
							break;
						}
					}
				} while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(0)));
				// The cursor is closed on both ways out of the loop, the break and end of data.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lds_name2);
			}
			// A positive id from any lookup reuses that row. Otherwise control goes to the branch
			// that creates a new row.
			if ((bool) (ll_name_id2 > (PBLong)(0)))
			{
				name_id = ll_name_id2;
				IPBValue[] la_ctr = new IPBValue[1];
				la_ctr[0] = li_name_ctr2;
				// The counter of the reused row is read by its id. A null counter is then treated
				// as 0.
				DBStatement lst_ctr = new DBStatement(new DBStatement(new string[]{"select name_ctr     from sr_new_name    where name_id = ", " "}, new IPBValue[]{name_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lst_ctr, new IPBValue[]{name_id}, la_ctr, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				li_name_ctr2 = (PBLong)la_ctr[0];
				if ((bool)(PBSystemFunctions.IsNull(li_name_ctr2)))
				{
					li_name_ctr2 = (PBLong)(0);
				}
				// The counter is filled in only when the stored one is 0 or null and the caller
				// gave a positive one. For example, stored 0 and given 3 writes 3, but stored 2 is
				// never overwritten.
				if ((bool) (li_name_ctr2 == (PBLong)(0) & li_name_ctr3 > (PBLong)(0)))
				{
					// AutoCommit is switched off so the update becomes a unit that the following
					// commit or rollback decides, based on SQLCode.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement( new string[]{"update sr_new_name    set name_ctr = ", "    where name_id = ", " "}, new IPBValue[]{li_name_ctr3, name_id}), new IPBValue[]{li_name_ctr3, name_id}, c__traveller.GetCurrentApplication().sqlca);
					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(0)))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
				// The officer is written when it is given and differs from
				// ls_found_responsible_code. That value comes from the last row the officer cursor
				// fetched. If the cursor never ran, it keeps its initial value, so a row found by
				// the earlier lookups also gets its responsible code set.
				if ((bool) (!(PBSystemFunctions.IsNull(a_officer) | a_officer == new PBString("")) & a_officer != ls_found_responsible_code))
				{
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement( new string[]{"update sr_new_name    set responsible_code = ", "    where name_id = ", " "}, new IPBValue[]{a_officer, name_id}), new IPBValue[]{a_officer, name_id}, c__traveller.GetCurrentApplication().sqlca);
					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(0)))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
			else
			{
				// A new id comes from f_rs_set_name_no. The row is inserted only if that id is
				// positive.
				name_id = c__f_rs_set_name_no.f_rs_set_name_no();
				if ((bool) (name_id > (PBLong)(0)))
				{
					// The insert stores every working field plus the caller's counter, including
					// any empty strings that replaced nulls. It does not store responsible_code.
					PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement( new string[]{"insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name,name_ctr)   VALUES (", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ")"}, new IPBValue[]{name_id, ls_surname2, ls_given_names2, ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2, li_name_ctr3}), new IPBValue[]{name_id, ls_surname2, ls_given_names2, ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2, li_name_ctr3}, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}
		else
		{
			// The edit path first reads the stored row for name_id. Its eleven output slots and
			// types must line up with the columns in the select.
			IPBValue[] la_current = new IPBValue[11];
			la_current[0] = ls_curr_surname;
			la_current[1] = ls_curr_given_names;
			la_current[2] = ls_curr_initials;
			la_current[3] = ls_curr_title;
			la_current[4] = ls_curr_phone;
			la_current[5] = ls_curr_work;
			la_current[6] = ls_curr_mobile;
			la_current[7] = ls_curr_fax;
			la_current[8] = ls_curr_email;
			la_current[9] = ls_curr_company;
			la_current[10] = li_name_ctr2;
			DBStatement lst_current = new DBStatement(new DBStatement(new string[]{"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,   email_address,company_name,name_ctr     from sr_new_name    where name_id = ", " "}, new IPBValue[]{name_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
			PBSQL.Select(PBSession.CurrentSession.rtthis, lst_current, new IPBValue[]{name_id}, la_current, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ls_curr_surname = (PBString)la_current[0];
			ls_curr_given_names = (PBString)la_current[1];
			ls_curr_initials = (PBString)la_current[2];
			ls_curr_title = (PBString)la_current[3];
			ls_curr_phone = (PBString)la_current[4];
			ls_curr_work = (PBString)la_current[5];
			ls_curr_mobile = (PBString)la_current[6];
			ls_curr_fax = (PBString)la_current[7];
			ls_curr_email = (PBString)la_current[8];
			ls_curr_company = (PBString)la_current[9];
			li_name_ctr2 = (PBLong)la_current[10];
			// Stored nulls become empty strings and a null counter becomes 0. This makes the
			// comparisons below treat a null and an empty value alike.
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_surname)))
			{
				ls_curr_surname = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_given_names)))
			{
				ls_curr_given_names = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_initials)))
			{
				ls_curr_initials = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_title)))
			{
				ls_curr_title = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_phone)))
			{
				ls_curr_phone = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_work)))
			{
				ls_curr_work = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_mobile)))
			{
				ls_curr_mobile = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_fax)))
			{
				ls_curr_fax = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_email)))
			{
				ls_curr_email = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_curr_company)))
			{
				ls_curr_company = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(li_name_ctr2)))
			{
				li_name_ctr2 = (PBLong)(0);
			}
			// A change to surname or given names, ignoring case, is treated as a different person.
			// The id is then looked up or created exactly as in the zero-id path, minus the
			// counter and officer lookups, and the stored row is left untouched.
			if ((bool)(PBSystemFunctions.Upper(ls_surname2) != PBSystemFunctions.Upper(ls_curr_surname) | PBSystemFunctions.Upper(ls_given_names2) != PBSystemFunctions.Upper(ls_curr_given_names)))
			{
				ll_name_id2 = c__f_rs_chk_name_all.f_rs_chk_name_all(ls_surname2, ls_given_names2, ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2);
				// This branch takes any non-zero result from the shared check. The zero-id path
				// takes only a positive one.
				if ((bool)(ll_name_id2 != (PBLong)(0)))
				{
					name_id = ll_name_id2;
					IPBValue[] la_ctr = new IPBValue[1];
					la_ctr[0] = li_name_ctr2;
					DBStatement lst_ctr = new DBStatement(new DBStatement(new string[]{"select name_ctr     from sr_new_name    where name_id = ", " "}, new IPBValue[]{name_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
					PBSQL.Select(PBSession.CurrentSession.rtthis, lst_ctr, new IPBValue[]{name_id}, la_ctr, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					li_name_ctr2 = (PBLong)la_ctr[0];
					if ((bool)(PBSystemFunctions.IsNull(li_name_ctr2)))
					{
						li_name_ctr2 = (PBLong)(0);
					}
					// As in the zero-id path, the counter is filled in only if the stored one is 0
					// or null and the given one is positive.
					if ((bool) (li_name_ctr2 == (PBLong)(0) & li_name_ctr3 > (PBLong)(0)))
					{
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement( new string[]{"update sr_new_name    set name_ctr = ", "    where name_id = ", " "}, new IPBValue[]{li_name_ctr3, name_id}), new IPBValue[]{li_name_ctr3, name_id}, c__traveller.GetCurrentApplication().sqlca);
						if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(0)))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
				else
				{
					// No matching person exists, so a new id is allocated and the row is inserted
					// only if the id is positive. The caller then receives the new id, not
					// a_name_id.
					name_id = c__f_rs_set_name_no.f_rs_set_name_no();
					if ((bool) (name_id > (PBLong)(0)))
					{
						PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement( new string[]{"insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name,name_ctr)   VALUES (", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ")"}, new IPBValue[]{name_id, ls_surname2, ls_given_names2, ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2, li_name_ctr3}), new IPBValue[]{name_id, ls_surname2, ls_given_names2, ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2, li_name_ctr3}, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
			else
			{
				// The names match, so the remaining fields are merged. Each audit entry uses the
				// same audit id, type, table, section and key, and the key is name_id as a string.
				// Only the column and the old and new values differ per field.
				ls_audit_id = user_id;
				ls_name_key = PBSystemFunctions.String(name_id);
				ls_audit_type = new PBString("M");
				ls_table_name = new PBString("NAME");
				ls_audit_section = new PBString("DETAIL");
				lb_modified = new PBBoolean(false);
				// Each field follows the same rule. A null or empty input keeps the stored value.
				// An input that differs ignoring case writes an audit entry and marks the row
				// modified. An input that differs only in case is kept as given but neither
				// audited nor, alone, written.
				if ((bool)(PBSystemFunctions.IsNull(ls_initials2) | ls_initials2 == new PBString("")))
				{
					ls_initials2 = ls_curr_initials;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_initials2) != PBSystemFunctions.Upper(ls_curr_initials)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("INITIALS");
						ls_oldvalue = ls_curr_initials;
						ls_newvalue = ls_initials2;
						// ls_audit_id is passed by reference, so any value the audit function
						// leaves in it is what the later audit calls receive.
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_title2) | ls_title2 == new PBString("")))
				{
					ls_title2 = ls_curr_title;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_title2) != PBSystemFunctions.Upper(ls_curr_title)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("TITLE");
						ls_oldvalue = ls_curr_title;
						ls_newvalue = ls_title2;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				// For example, stored "555-1000" with input "" keeps "555-1000" and writes no
				// audit. Input "555-2000" writes a TELEPHONE entry with old "555-1000" and new
				// "555-2000".
				if ((bool)(PBSystemFunctions.IsNull(ls_phone2) | ls_phone2 == new PBString("")))
				{
					ls_phone2 = ls_curr_phone;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_phone2) != PBSystemFunctions.Upper(ls_curr_phone)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("TELEPHONE");
						ls_oldvalue = ls_curr_phone;
						ls_newvalue = ls_phone2;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_work2) | ls_work2 == new PBString("")))
				{
					ls_work2 = ls_curr_work;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_work2) != PBSystemFunctions.Upper(ls_curr_work)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("WORK PHONE");
						ls_oldvalue = ls_curr_work;
						ls_newvalue = ls_work2;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_mobile2) | ls_mobile2 == new PBString("")))
				{
					ls_mobile2 = ls_curr_mobile;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_mobile2) != PBSystemFunctions.Upper(ls_curr_mobile)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("MOBILE NO");
						ls_oldvalue = ls_curr_mobile;
						ls_newvalue = ls_mobile2;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_fax2) | ls_fax2 == new PBString("")))
				{
					ls_fax2 = ls_curr_fax;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_fax2) != PBSystemFunctions.Upper(ls_curr_fax)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("FAX NO");
						ls_oldvalue = ls_curr_fax;
						ls_newvalue = ls_fax2;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_email2) | ls_email2 == new PBString("")))
				{
					ls_email2 = ls_curr_email;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_email2) != PBSystemFunctions.Upper(ls_curr_email)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("EMAIL ADDR");
						ls_oldvalue = ls_curr_email;
						ls_newvalue = ls_email2;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_company2) | ls_company2 == new PBString("")))
				{
					ls_company2 = ls_curr_company;
				}
				else
				{
					if ((bool)(PBSystemFunctions.Upper(ls_company2) != PBSystemFunctions.Upper(ls_curr_company)))
					{
						lb_modified = new PBBoolean(true);
						ls_colname = new PBString("COMPANY NAME");
						ls_oldvalue = ls_curr_company;
						ls_newvalue = ls_company2;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_id, ls_table_name, ls_audit_section, ls_colname, ls_audit_type, ls_name_key, ls_oldvalue, ls_newvalue);
					}
				}
				// One update writes all eight merged fields together, and only if at least one
				// field was audited. Surname and given names are not in the update because this
				// branch is reached only when they match ignoring case.
				if ((bool) (lb_modified == new PBBoolean(true)))
				{
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// Unchanged fields are written back with their stored values, because blank
					// inputs were replaced by the current values above.
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement( new string[]{"update sr_new_name    SET initials = ", ",   pref_title = ", ",   telephone = ", ",   work_phone = ", ",   mobile_no = ", ",   fax_no = ", ",   email_address = ", ",   company_name = ", "    WHERE (name_id = ", ")"}, new IPBValue[]{ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2, name_id}), new IPBValue[]{ls_initials2, ls_title2, ls_phone2, ls_work2, ls_mobile2, ls_fax2, ls_email2, ls_company2, name_id}, c__traveller.GetCurrentApplication().sqlca);
					// The commit or rollback depends only on this update's SQLCode. The audit
					// entries are written before it, by the separate audit function.
					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(0)))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
		}
		// name_id is the caller's id, the id of a reused row, or the newly allocated id, depending
		// on the branch taken above.
		return name_id;
	}
	#endregion
}
