/*
 * Resolves a person's name and contact details to a name_id in the sr_new_name table and returns
 * that id. When no id is passed in, it looks for an existing row in up to three ways: the
 * f_rs_chk_name_all lookup, a case-insensitive surname and given-name match on the given counter,
 * and an exact comparison against every row held by the given officer. A found row has its counter
 * and responsible code brought up to date; otherwise a new id is allocated and a row is inserted.
 * When an id is passed in and the surname and given name still match the stored row, blank inputs
 * take the stored values, each changed field gets an audit entry, and the row is rewritten.
 * Updates run with AutoCommit off and are committed or rolled back by SQLCode, while a failed
 * insert or detail update instead clears the instance flag ib_db_save.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;


	#region Class c__oblelix
	public partial class c__oblelix : PBNonVisualObject {

		[PBFunction ("of_new_name", PBModifier.Private, PBFunctionType.Function)]
		private PBLong of_new_name(PBLong a_name_id, PBString a_surname, PBString a_given, PBString a_initials, PBString a_title, PBString a_phone, PBString a_work, PBString a_mobile, PBString a_fax, PBString a_email, PBString a_company, PBLong a_name_ctr, PBString a_officer) {
			#region Arguments
			// Arguments are copied into locals that the method reassigns as it goes, while
			// a_officer is read directly throughout; name_id becomes the return value.
			PBLong name_id = a_name_id;
			PBLong ll_found_name_id = PBLong.DefaultValue;
			// test_ctr carries the caller's name counter; a value above zero enables the counter
			// match and the counter back-fill further down.
			PBLong test_ctr = a_name_ctr;
			PBLong li_id = PBLong.DefaultValue;
			PBLong li_name_ctr = PBLong.DefaultValue;
			PBString ls_surname = a_surname;
			PBString ls_given = a_given;
			PBString ls_initials = a_initials;
			PBString ls_title = a_title;
			PBString ls_phone = a_phone;
			PBString ls_work = a_work;
			PBString ls_mobile = a_mobile;
			PBString ls_fax = a_fax;
			PBString ls_email = a_email;
			PBString ls_company = a_company;
			PBString ls_db_surname = PBString.DefaultValue;
			PBString ls_db_given = PBString.DefaultValue;
			PBString ls_db_initials = PBString.DefaultValue;
			PBString ls_db_title = PBString.DefaultValue;
			PBString ls_db_phone = PBString.DefaultValue;
			PBString ls_db_work = PBString.DefaultValue;
			PBString ls_db_mobile = PBString.DefaultValue;
			PBString ls_db_fax = PBString.DefaultValue;
			PBString ls_db_email = PBString.DefaultValue;
			PBString ls_db_company = PBString.DefaultValue;
			PBString ls_cur_surname = PBString.DefaultValue;
			PBString ls_cur_given = PBString.DefaultValue;
			PBString ls_cur_phone = PBString.DefaultValue;
			PBString ls_cur_work = PBString.DefaultValue;
			PBString ls_cur_mobile = PBString.DefaultValue;
			PBString ls_cur_fax = PBString.DefaultValue;
			PBString ls_cur_email = PBString.DefaultValue;
			PBString ls_cur_company = PBString.DefaultValue;
			PBString ls_db_responsible = PBString.DefaultValue;
			PBString ls_audit_value = PBString.DefaultValue;
			PBString ls_audit_reason = PBString.DefaultValue;
			PBString ls_audit_type = PBString.DefaultValue;
			PBString ls_audit_action = PBString.DefaultValue;
			PBString ls_audit_user = PBString.DefaultValue;
			PBString ls_audit_field = PBString.DefaultValue;
			PBString ls_audit_old = PBString.DefaultValue;
			PBString ls_audit_new = PBString.DefaultValue;
			// Set to true as soon as any detail field differs from the stored row, and read once
			// to decide whether the row is rewritten.
			PBBoolean audit = PBBoolean.DefaultValue;
			DBCursor curs_name = null;
			DBCursor curs_name_input = null;
			#endregion

			// Shared zero used for every comparison below: id checks, counter checks and SQLCode
			// success tests.
			PBLong ll_zero = (PBLong)new PBInt(0);

			// A zero id means the caller has no record yet, so one is searched for or created; any
			// other id is treated as an existing row to check and update.
			if ((bool)(name_id == ll_zero)) {
				// Any nonzero result from this lookup is taken as the matching name_id, and a zero
				// result lets the next two searches run.
				ll_found_name_id = c__f_rs_chk_name_all.f_rs_chk_name_all(ls_surname, ls_given, ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company);

				// The single & evaluates both sides, and the counter search runs only when no id
				// was found and the counter is positive.
				if ((bool)(ll_found_name_id == ll_zero & test_ctr > ll_zero)) {
					// Surname and given name are compared through upper() on both sides, so
					// "Smith" matches "SMITH"; the counter must match exactly.
					curs_name = new DBCursor("__DBVARPrefix_c1", new string[] {
						"select name_id from sr_new_name    where upper (surname)= upper (",
						")and upper (given_names)= upper (",
						")and name_ctr = ",
						"    order by name_id desc " },
						new IPBValue[] { ls_surname, ls_given, test_ctr },
						c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(PBSession.CurrentSession.rtthis, curs_name);
					IPBValue[] lv_fetch = new IPBValue[] { ll_found_name_id };
					// Only one row is fetched, and the descending sort makes that row the highest
					// matching name_id, so with ids 12 and 40 on the same name and counter, 40 is
					// taken.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs_name,
						new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.Long }, lv_fetch);
					ll_found_name_id = (PBLong)lv_fetch[0];
					PBSQL.Close(PBSession.CurrentSession.rtthis, curs_name);
				}

				// The officer search runs only when the id is still zero and a_officer is neither
				// null nor empty.
				if ((bool)(ll_found_name_id == ll_zero & !(PBSystemFunctions.IsNull((PBAny)a_officer) | a_officer == new PBString("")))) {
					// Null inputs become empty strings so they can equal the empty strings the
					// loop below makes from null columns; a null would never compare equal.
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname)) {
						ls_surname = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given)) {
						ls_given = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_phone)) {
						ls_phone = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_work)) {
						ls_work = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_mobile)) {
						ls_mobile = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_fax)) {
						ls_fax = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_email)) {
						ls_email = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_company)) {
						ls_company = new PBString("");
					}

					// Every row whose responsible_code equals the officer is read, and each one is
					// tested against the inputs in the loop.
					curs_name_input = new DBCursor("__DBVARPrefix_c2", new string[] {
						"select name_id,surname,given_names,telephone,work_phone,mobile_no,fax_no,email_address,company_name,responsible_code    from sr_new_name where responsible_code = ",
						" " },
						new IPBValue[] { a_officer },
						c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(PBSession.CurrentSession.rtthis, curs_name_input);
					// The loop ends when a fetch sets a nonzero SQLCode, such as after the last
					// row, or on the first row that matches.
					do {
						// A new bind array is built on each pass, seeded with the previous row's
						// values, and the fetched values are copied back out after the fetch.
						IPBValue[] lv_row = new IPBValue[] { li_id, ls_cur_surname, ls_cur_given, ls_cur_phone, ls_cur_work, ls_cur_mobile, ls_cur_fax, ls_cur_email, ls_cur_company, ls_db_responsible };
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs_name_input,
							new DBStatement(new DBOutputVarInfo[] {
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) },
								DBFetchDirection.Next),
							new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
								PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
							lv_row);
						li_id = (PBLong)lv_row[0];
						ls_cur_surname = (PBString)lv_row[1];
						ls_cur_given = (PBString)lv_row[2];
						ls_cur_phone = (PBString)lv_row[3];
						ls_cur_work = (PBString)lv_row[4];
						ls_cur_mobile = (PBString)lv_row[5];
						ls_cur_fax = (PBString)lv_row[6];
						ls_cur_email = (PBString)lv_row[7];
						ls_cur_company = (PBString)lv_row[8];
						ls_db_responsible = (PBString)lv_row[9];

						// A row is compared only after a successful fetch; after a failed one the
						// loop condition exits without using the stale values.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ll_zero)) {
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_surname)) {
								ls_cur_surname = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_given)) {
								ls_cur_given = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_phone)) {
								ls_cur_phone = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_work)) {
								ls_cur_work = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_mobile)) {
								ls_cur_mobile = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_work)) {
								ls_cur_work = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_fax)) {
								ls_cur_fax = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_email)) {
								ls_cur_email = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_cur_company)) {
								ls_cur_company = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_responsible)) {
								ls_db_responsible = new PBString("");
							}

							// This is a plain = comparison over eight fields, unlike the upper()
							// matching elsewhere; initials and title are not part of it. For
							// example, a stored surname "smith" does not match an input "Smith".
							if ((bool)(ls_cur_surname == ls_surname & ls_cur_given == ls_given & ls_cur_phone == ls_phone & ls_cur_work == ls_work & ls_cur_mobile == ls_mobile & ls_cur_fax == ls_fax & ls_cur_email == ls_email & ls_cur_company == ls_company)) {
								ll_found_name_id = li_id;
								break;
							}
						}
					} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ll_zero));
					PBSQL.Close(PBSession.CurrentSession.rtthis, curs_name_input);
				}

				// An id from any of the three searches means an existing row is reused rather than
				// inserted.
				if ((bool)(ll_found_name_id > ll_zero)) {
					name_id = ll_found_name_id;

					IPBValue[] lv_ctr = new IPBValue[] { li_name_ctr };
					// The stored counter is read so that it can be filled in only when it is still
					// empty.
					PBSQL.Select(PBSession.CurrentSession.rtthis,
						new DBStatement(
							new DBStatement(new string[] { "select name_ctr     from sr_new_name    where name_id = ", " " }, new IPBValue[] { name_id }),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
						new IPBValue[] { name_id }, lv_ctr, new PBDataType[] { PBDataType.Long },
						c__traveller.GetCurrentApplication().sqlca);
					li_name_ctr = (PBLong)lv_ctr[0];
					// A null counter counts as zero, so a row stored without a counter qualifies
					// for the back-fill below.
					if ((bool)PBSystemFunctions.IsNull((PBAny)li_name_ctr)) {
						li_name_ctr = (PBLong)new PBInt(0);
					}

					// Only an empty stored counter is overwritten. A stored 0 with test_ctr 5
					// becomes 5, but a stored 2 stays 2 whatever test_ctr is.
					if ((bool)(li_name_ctr == ll_zero & test_ctr > ll_zero)) {
						// AutoCommit is turned off so the update can be committed or rolled back
						// explicitly by its SQLCode.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						PBSQL.Update(PBSession.CurrentSession.rtthis,
							new DBStatement(new string[] { "update sr_new_name    set name_ctr = ", "    where name_id = ", " " }, new IPBValue[] { test_ctr, name_id }),
							new IPBValue[] { test_ctr, name_id },
							c__traveller.GetCurrentApplication().sqlca);
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ll_zero)) {
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						} else {
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}

					// ls_db_responsible holds the responsible_code of the last row the officer
					// cursor fetched, or its default if that cursor was never opened; when
					// a_officer is non-empty and differs from it, the row is reassigned to
					// a_officer.
					if ((bool)(!(PBSystemFunctions.IsNull((PBAny)a_officer) | a_officer == new PBString("")) & a_officer != ls_db_responsible)) {
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						PBSQL.Update(PBSession.CurrentSession.rtthis,
							new DBStatement(new string[] { "update sr_new_name    set responsible_code = ", "    where name_id = ", " " }, new IPBValue[] { a_officer, name_id }),
							new IPBValue[] { a_officer, name_id },
							c__traveller.GetCurrentApplication().sqlca);
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ll_zero)) {
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						} else {
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				} else {
					// No match was found, so a new id is allocated; a result of zero or less skips
					// the insert and is returned as it is.
					name_id = c__f_rs_set_name_no.f_rs_set_name_no();
					if ((bool)(name_id > ll_zero)) {
						// The null inputs were replaced by empty strings only on the
						// officer-search path, so on other paths nulls can reach this insert.
						PBSQL.Insert(PBSession.CurrentSession.rtthis,
							new DBStatement(new string[] {
								"insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name,name_ctr)   VALUES (",
								",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ")" },
								new IPBValue[] { name_id, ls_surname, ls_given, ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company, test_ctr }),
							new IPBValue[] { name_id, ls_surname, ls_given, ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company, test_ctr },
							c__traveller.GetCurrentApplication().sqlca);
						// A failed insert is recorded by clearing ib_db_save; no rollback is
						// issued here.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
							ib_db_save = new PBBoolean(false);
						}
					}
				}
			} else {
				// The caller supplied an id, so the stored row is read first; each value comes
				// back through the bind array in column order, with the counter last.
				IPBValue[] lv_name = new IPBValue[] { ls_db_surname, ls_db_given, ls_db_initials, ls_db_title, ls_db_phone, ls_db_work, ls_db_mobile, ls_db_fax, ls_db_email, ls_db_company, li_name_ctr };
				PBSQL.Select(PBSession.CurrentSession.rtthis,
					new DBStatement(
						new DBStatement(new string[] {
							"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,   email_address,company_name,name_ctr     from sr_new_name    where name_id = ",
							" " },
							new IPBValue[] { name_id }),
						new DBOutputVarInfo[] {
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					new IPBValue[] { name_id }, lv_name,
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long },
					c__traveller.GetCurrentApplication().sqlca);
				ls_db_surname = (PBString)lv_name[0];
				ls_db_given = (PBString)lv_name[1];
				ls_db_initials = (PBString)lv_name[2];
				ls_db_title = (PBString)lv_name[3];
				ls_db_phone = (PBString)lv_name[4];
				ls_db_work = (PBString)lv_name[5];
				ls_db_mobile = (PBString)lv_name[6];
				ls_db_fax = (PBString)lv_name[7];
				ls_db_email = (PBString)lv_name[8];
				ls_db_company = (PBString)lv_name[9];
				li_name_ctr = (PBLong)lv_name[10];

				// Null stored values become empty strings so the upper() comparisons and the
				// fallback assignments below work on strings rather than nulls.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_surname)) {
					ls_db_surname = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_given)) {
					ls_db_given = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_initials)) {
					ls_db_initials = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_title)) {
					ls_db_title = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_phone)) {
					ls_db_phone = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_work)) {
					ls_db_work = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_mobile)) {
					ls_db_mobile = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_fax)) {
					ls_db_fax = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_email)) {
					ls_db_email = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_company)) {
					ls_db_company = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)li_name_ctr)) {
					li_name_ctr = (PBLong)new PBInt(0);
				}

				// A surname or given name that differs, ignoring case, is treated as a different
				// person: the stored row is left untouched and the input is matched or inserted as
				// a separate record.
				if ((bool)(PBSystemFunctions.Upper(ls_surname) != PBSystemFunctions.Upper(ls_db_surname) | PBSystemFunctions.Upper(ls_given) != PBSystemFunctions.Upper(ls_db_given))) {
					// The same lookup used for new names decides whether the changed name already
					// exists under another id.
					ll_found_name_id = c__f_rs_chk_name_all.f_rs_chk_name_all(ls_surname, ls_given, ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company);
					if ((bool)(ll_found_name_id != ll_zero)) {
						// The returned id replaces the caller's id, so the caller gets the
						// matching record instead of the one it passed in.
						name_id = ll_found_name_id;

						IPBValue[] lv_ctr = new IPBValue[] { li_name_ctr };
						PBSQL.Select(PBSession.CurrentSession.rtthis,
							new DBStatement(
								new DBStatement(new string[] { "select name_ctr     from sr_new_name    where name_id = ", " " }, new IPBValue[] { name_id }),
								new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
							new IPBValue[] { name_id }, lv_ctr, new PBDataType[] { PBDataType.Long },
							c__traveller.GetCurrentApplication().sqlca);
						li_name_ctr = (PBLong)lv_ctr[0];
						if ((bool)PBSystemFunctions.IsNull((PBAny)li_name_ctr)) {
							li_name_ctr = (PBLong)new PBInt(0);
						}

						// This is the same counter back-fill as on the new-name path: only a
						// stored zero or null counter takes a positive test_ctr.
						if ((bool)(li_name_ctr == ll_zero & test_ctr > ll_zero)) {
							c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
							PBSQL.Update(PBSession.CurrentSession.rtthis,
								new DBStatement(new string[] { "update sr_new_name    set name_ctr = ", "    where name_id = ", " " }, new IPBValue[] { test_ctr, name_id }),
								new IPBValue[] { test_ctr, name_id },
								c__traveller.GetCurrentApplication().sqlca);
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ll_zero)) {
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							} else {
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					} else {
						// No row carries the changed name, so a fresh id and row are created and
						// the original row keeps its old name.
						name_id = c__f_rs_set_name_no.f_rs_set_name_no();
						if ((bool)(name_id > ll_zero)) {
							PBSQL.Insert(PBSession.CurrentSession.rtthis,
								new DBStatement(new string[] {
									"insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name,name_ctr)   VALUES (",
									",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ")" },
									new IPBValue[] { name_id, ls_surname, ls_given, ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company, test_ctr }),
								new IPBValue[] { name_id, ls_surname, ls_given, ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company, test_ctr },
								c__traveller.GetCurrentApplication().sqlca);
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
								ib_db_save = new PBBoolean(false);
							}
						}
					}
				} else {
					// These five audit values are shared by every entry written below; only the
					// field name and the old and new values change per field.
					ls_audit_user = istr_inp_officer;
					ls_audit_value = PBSystemFunctions.String((PBAny)name_id);
					ls_audit_action = new PBString("M");
					ls_audit_type = new PBString("NAME");
					ls_audit_reason = new PBString("DETAIL");
					// Starts as false so that an unchanged record causes no UPDATE.
					audit = new PBBoolean(false);

					// A blank input keeps the stored value, so a stored initial "J" with an empty
					// input stays "J" and no audit entry is written.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_initials) | ls_initials == new PBString(""))) {
						// Filling blanks from the stored row lets the single UPDATE below write
						// all eight columns without erasing any.
						ls_initials = ls_db_initials;
					} else if ((bool)(PBSystemFunctions.Upper(ls_initials) != PBSystemFunctions.Upper(ls_db_initials))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("INITIALS");
						ls_audit_old = ls_db_initials;
						ls_audit_new = ls_initials;
						// ls_audit_user is passed by reference, so any change the callee makes to
						// it carries into the later audit calls.
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_title) | ls_title == new PBString(""))) {
						ls_title = ls_db_title;
					} else if ((bool)(PBSystemFunctions.Upper(ls_title) != PBSystemFunctions.Upper(ls_db_title))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("TITLE");
						ls_audit_old = ls_db_title;
						ls_audit_new = ls_title;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					// For example, stored "555 1234" with input "555 9999" writes a TELEPHONE
					// entry with old "555 1234" and new "555 9999", then flags the update.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_phone) | ls_phone == new PBString(""))) {
						ls_phone = ls_db_phone;
					} else if ((bool)(PBSystemFunctions.Upper(ls_phone) != PBSystemFunctions.Upper(ls_db_phone))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("TELEPHONE");
						ls_audit_old = ls_db_phone;
						ls_audit_new = ls_phone;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					// Each remaining field follows the same pattern: keep the stored value when
					// the input is blank, otherwise audit and flag on a case-insensitive
					// difference.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_work) | ls_work == new PBString(""))) {
						ls_work = ls_db_work;
					} else if ((bool)(PBSystemFunctions.Upper(ls_work) != PBSystemFunctions.Upper(ls_db_work))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("WORK PHONE");
						ls_audit_old = ls_db_work;
						ls_audit_new = ls_work;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_mobile) | ls_mobile == new PBString(""))) {
						ls_mobile = ls_db_mobile;
					} else if ((bool)(PBSystemFunctions.Upper(ls_mobile) != PBSystemFunctions.Upper(ls_db_mobile))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("MOBILE NO");
						ls_audit_old = ls_db_mobile;
						ls_audit_new = ls_mobile;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_fax) | ls_fax == new PBString(""))) {
						ls_fax = ls_db_fax;
					} else if ((bool)(PBSystemFunctions.Upper(ls_fax) != PBSystemFunctions.Upper(ls_db_fax))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("FAX NO");
						ls_audit_old = ls_db_fax;
						ls_audit_new = ls_fax;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_email) | ls_email == new PBString(""))) {
						ls_email = ls_db_email;
					} else if ((bool)(PBSystemFunctions.Upper(ls_email) != PBSystemFunctions.Upper(ls_db_email))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("EMAIL ADDR");
						ls_audit_old = ls_db_email;
						ls_audit_new = ls_email;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_company) | ls_company == new PBString(""))) {
						ls_company = ls_db_company;
					} else if ((bool)(PBSystemFunctions.Upper(ls_company) != PBSystemFunctions.Upper(ls_db_company))) {
						audit = new PBBoolean(true);
						ls_audit_field = new PBString("COMPANY NAME");
						ls_audit_old = ls_db_company;
						ls_audit_new = ls_company;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_audit_type, ls_audit_reason, ls_audit_field, ls_audit_action, ls_audit_value, ls_audit_old, ls_audit_new);
					}

					// The row is rewritten only if at least one field produced an audit entry;
					// surname and given name are left out because they already match the stored
					// values, ignoring case.
					if ((bool)(audit == new PBBoolean(true))) {
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						PBSQL.Update(PBSession.CurrentSession.rtthis,
							new DBStatement(new string[] {
								"update sr_new_name    SET initials = ",
								",   pref_title = ",
								",   telephone = ",
								",   work_phone = ",
								",   mobile_no = ",
								",   fax_no = ",
								",   email_address = ",
								",   company_name = ",
								"    WHERE (name_id = ",
								")" },
								new IPBValue[] { ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company, name_id }),
							new IPBValue[] { ls_initials, ls_title, ls_phone, ls_work, ls_mobile, ls_fax, ls_email, ls_company, name_id },
							c__traveller.GetCurrentApplication().sqlca);
						// A failed update clears ib_db_save; no commit or rollback follows in this
						// branch.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
							ib_db_save = new PBBoolean(false);
						}
					}
				}
			}

			// Returns the caller's id, an id found by the searches, or a newly allocated id, which
			// may be zero or less if allocation gave no positive number.
			return name_id;
		}
	}
	#endregion

