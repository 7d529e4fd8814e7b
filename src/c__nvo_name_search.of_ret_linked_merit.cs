/*
 * Builds a SELECT against sr_new_name from the search criteria in a c__name_search object, runs it
 * through the instance DataWindow dw_list2, and merges each returned row into dw_comp_list with
 * origin "Linked". Each non-empty criterion is normalised (WordCap for the name, initials, title
 * and company fields, then of_fix_quotes for all of them) and adds one LIKE condition, and all
 * conditions are joined with AND. The instance flag ib_oracle switches the surname, given names,
 * company and email conditions to wrap both sides in Upper. If no criterion is given, no query
 * runs and dw_comp_list is left as it was. The merge keys on each retrieved row's
 * responsible_code, matched against name_ctr in dw_comp_list.
 */
using System;
using Sybase.PowerBuilder;

    public partial class c__nvo_name_search : PBNonVisualObject {
        /// <summary>
        /// Returns nothing; its results are left in dw_list2, which holds the retrieved rows, and
        /// in dw_comp_list, which holds the merged list.
        /// </summary>
        [PBFunctionAttribute("of_ret_linked_merit", PBModifier.Public, PBFunctionType.Function)]
        public virtual void of_ret_linked_merit(c__name_search a_params) {
            PBLong load_steps = PBLong.DefaultValue;
            PBLong i = PBLong.DefaultValue;
            PBLong j = PBLong.DefaultValue;
            PBLong ll_row = PBLong.DefaultValue;
            PBLong ll_cnt = PBLong.DefaultValue;
            PBString ls_surname = PBString.DefaultValue;
            PBString ls_email = PBString.DefaultValue;
            PBString ls_given = PBString.DefaultValue;
            PBString ls_co = PBString.DefaultValue;
            PBString ls_phone = PBString.DefaultValue;
            PBString ls_tel = PBString.DefaultValue;
            PBString ls_mobile = PBString.DefaultValue;
            PBString ls_work_phone = PBString.DefaultValue;
            PBString ls_initials = PBString.DefaultValue;
            PBString ls_pref = PBString.DefaultValue;
            PBString ls_empty = PBString.DefaultValue;
            PBString ls_all = PBString.DefaultValue;
            PBString ls_fill = PBString.DefaultValue;
            PBString ls_sql = PBString.DefaultValue;
            c__name_search l_params = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

            // Criteria are read from the PBClone result, and the instance created on the line
            // above is replaced by it.
            l_params = PBSystemFunctions.PBClone(a_params);

            // Null and empty both become "", and every later test treats "" as meaning the
            // criterion was not given.
            if ((bool)(PBSystemFunctions.IsNull(l_params.surname) | l_params.surname == new PBString(""))) {
                ls_surname = new PBString("");
            } else {
                // WordCap capitalises each word before quote handling, so "mc donald" is searched
                // as "Mc Donald".
                ls_surname = PBSystemFunctions.WordCap(l_params.surname);
                ls_surname = of_fix_quotes(ls_surname);
            }

            if ((bool)(PBSystemFunctions.IsNull(l_params.given_names) | l_params.given_names == new PBString(""))) {
                ls_given = new PBString("");
            } else {
                ls_given = PBSystemFunctions.WordCap(l_params.given_names);
                ls_given = of_fix_quotes(ls_given);
            }

            if ((bool)(PBSystemFunctions.IsNull(l_params.initials) | l_params.initials == new PBString(""))) {
                ls_initials = new PBString("");
            } else {
                ls_initials = PBSystemFunctions.WordCap(l_params.initials);
                ls_initials = of_fix_quotes(ls_initials);
            }

            if ((bool)(PBSystemFunctions.IsNull(l_params.pref_title) | l_params.pref_title == new PBString(""))) {
                ls_pref = new PBString("");
            } else {
                ls_pref = PBSystemFunctions.WordCap(l_params.pref_title);
                ls_pref = of_fix_quotes(ls_pref);
            }

            ls_empty = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(l_params.company_name) | l_params.company_name == new PBString(""))) {
                ls_co = new PBString("");
            } else {
                ls_co = PBSystemFunctions.WordCap(l_params.company_name);
                ls_co = of_fix_quotes(ls_co);
            }

            if ((bool)(PBSystemFunctions.IsNull(l_params.email_address) | l_params.email_address == new PBString(""))) {
                ls_email = new PBString("");
            } else {
                // Email and the three phone inputs keep their original case; only of_fix_quotes is
                // applied to them.
                ls_email = l_params.email_address;
                ls_email = of_fix_quotes(ls_email);
            }

            if ((bool)(PBSystemFunctions.IsNull(l_params.telephone) | l_params.telephone == new PBString(""))) {
                ls_tel = new PBString("");
            } else {
                ls_tel = l_params.telephone;
                ls_tel = of_fix_quotes(ls_tel);
            }

            if ((bool)(PBSystemFunctions.IsNull(l_params.mobile_no) | l_params.mobile_no == new PBString(""))) {
                ls_mobile = new PBString("");
            } else {
                ls_mobile = l_params.mobile_no;
                ls_mobile = of_fix_quotes(ls_mobile);
            }

            if ((bool)(PBSystemFunctions.IsNull(l_params.work_phone) | l_params.work_phone == new PBString(""))) {
                ls_work_phone = new PBString("");
            } else {
                ls_work_phone = l_params.work_phone;
                ls_work_phone = of_fix_quotes(ls_work_phone);
            }

            // The fixed column list ends in "WHERE ", so ls_all must add at least one condition.
            // It always does, because the name_ctr guard below is added first.
            ls_fill = new PBString("SELECT  sr_new_name.name_id,sr_new_name.surname,sr_new_name.given_names,") +
                       new PBString("sr_new_name.initials,sr_new_name.pref_title,sr_new_name.telephone,") +
                       new PBString(" sr_new_name.work_phone,sr_new_name.mobile_no,sr_new_name.fax_no, ") +
                       new PBString("sr_new_name.name_ctr,sr_new_name.email_address,sr_new_name.company_name") +
                       new PBString(" FROM sr_new_name WHERE ");

            ls_all = new PBString("");
            ls_sql = new PBString("");

            //avoid name_ctr=0 rows
            ls_all += new PBString("(\"NAME_CTR\" <> 0 and \"NAME_CTR\" is not null ) AND ");
            // Prefix match. With ib_oracle, input "Smi" adds "Upper(SURNAME) like Upper('Smi%')
            // AND ", which matches SMITH or Smithers. The other branch has no Upper, so case
            // handling is left to the database.
            if (ls_surname != new PBString("")) {
                if (ib_oracle == new PBBoolean(true)) {
                    ls_all = ls_all + new PBString("Upper(SURNAME) like ") + new PBString("Upper('") + ls_surname + new PBString("%') AND ");
                } else {
                    ls_all = ls_all + new PBString("SURNAME like ") + new PBString("'") + ls_surname + new PBString("%' AND ");
                }
            }
            if (ls_given != new PBString("")) {
                if (ib_oracle == new PBBoolean(true)) {
                    ls_all = ls_all + new PBString("Upper(GIVEN_NAMES) like ") + new PBString("Upper('") + ls_given + new PBString("%') AND ");
                } else {
                    ls_all = ls_all + new PBString("GIVEN_NAMES like ") + new PBString("'") + ls_given + new PBString("%' AND ");
                }
            }
            // Initials and title have no Upper variant and compare the WordCap-ed text directly on
            // every database.
            if (ls_initials != new PBString("")) {
                ls_all = ls_all + new PBString("INITIALS like ") + new PBString("'") + ls_initials + new PBString("%' AND ");
            }
            if (ls_pref != new PBString("")) {
                ls_all = ls_all + new PBString("PREF_TITLE like ") + new PBString("'") + ls_pref + new PBString("%' AND ");
            }
            if (ls_co != new PBString("")) {
                if (ib_oracle == new PBBoolean(true)) {
                    ls_all = ls_all + new PBString("Upper(COMPANY_NAME) like ") + new PBString("Upper('") + ls_co + new PBString("%') AND ");
                } else {
                    ls_all = ls_all + new PBString("COMPANY_NAME like ") + new PBString("'") + ls_co + new PBString("%' AND ");
                }
            }
            // Contains match rather than prefix: "%" goes on both sides, so "mail" matches any
            // address holding that text anywhere.
            if (ls_email != new PBString("")) {
                if (ib_oracle == new PBBoolean(true)) {
                    ls_all = ls_all + new PBString("Upper(EMAIL_ADDRESS) like ") + new PBString("Upper('%") + ls_email + new PBString("%') AND ");
                } else {
                    ls_all = ls_all + new PBString("EMAIL_ADDRESS like ") + new PBString("'%") + ls_email + new PBString("%' AND ");
                }
            }
            // Spaces are removed from the input here and from each stored column by SQL replace.
            // Input "021 555" becomes "021555" and matches a stored "021 5551234" in any of the
            // four phone columns. The OR group is parenthesised so that it stays a single AND
            // term.
            if (ls_tel != new PBString("")) {	//take out spaces
                ls_tel = c__f_global_replace.f_global_replace(ls_tel, new PBString(" "), new PBString(""));
                ls_all = ls_all + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + ls_tel + new PBString("%' OR ") +
                    new PBString("replace(WORK_PHONE,' ','') like ") + new PBString("'") + ls_tel + new PBString("%' OR ") +
                    new PBString("replace(MOBILE_NO,' ','') like ") + new PBString("'") + ls_tel + new PBString("%' OR ") +
                    new PBString("replace(FAX_NO,' ','') like ") + new PBString("'") + ls_tel + new PBString("%') AND ");
            }
            // Mobile and work phone inputs build the same four-column group. Giving two numbers
            // adds two ANDed groups, so a row must match each number somewhere among its phone
            // columns.
            if (ls_mobile != new PBString("")) {	//take out spaces
                ls_mobile = c__f_global_replace.f_global_replace(ls_mobile, new PBString(" "), new PBString(""));
                ls_all = ls_all + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + ls_mobile + new PBString("%' OR ") +
                    new PBString("replace(WORK_PHONE,' ','') like ") + new PBString("'") + ls_mobile + new PBString("%' OR ") +
                    new PBString("replace(MOBILE_NO,' ','') like ") + new PBString("'") + ls_mobile + new PBString("%' OR ") +
                    new PBString("replace(FAX_NO,' ','') like ") + new PBString("'") + ls_mobile + new PBString("%') AND ");
            }
            if (ls_work_phone != new PBString("")) {//take out spaces
                ls_work_phone = c__f_global_replace.f_global_replace(ls_work_phone, new PBString(" "), new PBString(""));
                ls_all = ls_all + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + ls_work_phone + new PBString("%' OR ") +
                    new PBString("replace(WORK_PHONE,' ','') like ") + new PBString("'") + ls_work_phone + new PBString("%' OR ") +
                    new PBString("replace(MOBILE_NO,' ','') like ") + new PBString("'") + ls_work_phone + new PBString("%' OR ") +
                    new PBString("replace(FAX_NO,' ','') like ") + new PBString("'") + ls_work_phone + new PBString("%') AND ");
            }
            // When every criterion is empty, ls_sql stays "" and nothing further happens: no
            // retrieve, and neither DataWindow changes. Phone values are tested after their spaces
            // are removed, so a phone criterion made only of spaces counts as empty here.
            if ((bool)(ls_surname == new PBString("") & ls_given == new PBString("") & ls_initials == new PBString("") & ls_pref == new PBString("") &
                 ls_empty == new PBString("") & ls_co == new PBString("") & ls_tel == new PBString("") & ls_email == new PBString("") &
                 ls_mobile == new PBString("") & ls_work_phone == new PBString(""))) {
                ls_sql = new PBString("");
            } else {
                // Each appended condition ends with " AND ", so the last one is trimmed. For a
                // 60-character ls_all, Mid(ls_all, 56, 5) is the final five characters, and
                // Mid(ls_all, 1, 55) keeps everything before them.
                if ((bool)(PBSystemFunctions.Mid(ls_all, PBSystemFunctions.Len(ls_all) - new PBInt(4), (PBLong)new PBInt(5)) == new PBString(" AND "))) {
                    ls_all = PBSystemFunctions.Mid(ls_all, (PBLong)new PBInt(1), PBSystemFunctions.Len(ls_all) - new PBInt(5));
                }
                // Rows come back sorted by surname, then given names, then name_id.
                ls_sql = ls_fill + ls_all + new PBString("ORDER BY sr_new_name.surname ASC,sr_new_name.given_names ASC,sr_new_name.name_id ASC");
                // The application's sqlca transaction is attached before the SELECT is replaced
                // and the rows are retrieved.
                dw_list2.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
                dw_list2.SetSQLSelect(ls_sql);
                load_steps = dw_list2.Retrieve();

                if ((bool)(dw_list2.RowCount() > new PBInt(0))) {
                    // RowCount is read on each pass of the loop; rows inserted into or deleted
                    // from dw_comp_list do not affect dw_list2's row numbers.
                    for (i = new PBInt(1); (bool)(i <= dw_list2.RowCount()); i += 1) {
                        // responsible_code is read as text and converted with Long; j becomes the
                        // key used to look up dw_comp_list and the name_ctr written back.
                        j = PBSystemFunctions.Long(dw_list2.GetItemString(i, new PBString("responsible_code")));
                        // Find searches all current rows of dw_comp_list, including rows appended
                        // earlier in this loop, because RowCount is taken at each call. It returns
                        // the first matching row, or 0 when there is none.
                        ll_row = dw_comp_list.Find(new PBString("name_ctr=") + PBSystemFunctions.String(j), new PBInt(1), dw_comp_list.RowCount());
                        if ((bool)(ll_row > new PBInt(0))) {
                            // On a match, the existing entry keeps its surname, given names and
                            // title, while the contact details come from the retrieved row.
                            ls_surname = dw_comp_list.GetItemString(ll_row, new PBString("surname")); //this is surname
                            ls_given = dw_comp_list.GetItemString(ll_row, new PBString("given_names")); //this is given names
                            ls_pref = dw_comp_list.GetItemString(ll_row, new PBString("title")); //this is title
                            ls_tel = dw_list2.GetItemString(i, new PBString("telephone")); //this is telephone
                            ls_work_phone = dw_list2.GetItemString(i, new PBString("work_phone")); //this is work_phone
                            ls_mobile = dw_list2.GetItemString(i, new PBString("mobile_no")); //this is mobile phone
                            ls_phone = dw_list2.GetItemString(i, new PBString("fax_no")); //this is fax
                            ls_email = dw_list2.GetItemString(i, new PBString("email_address")); //this is email
                            ls_co = dw_list2.GetItemString(i, new PBString("company_name")); //this is company
                            // The matched row is deleted and InsertRow(0) appends a new one at the
                            // end, so the entry moves to the bottom instead of being updated in
                            // place. ll_cnt is the new row number.
                            dw_comp_list.DeleteRow(ll_row);
                            ll_cnt = dw_comp_list.InsertRow(new PBInt(0));
                            dw_comp_list.SetItem(ll_cnt, new PBString("surname"), ls_surname);
                            dw_comp_list.SetItem(ll_cnt, new PBString("given_names"), ls_given);
                            dw_comp_list.SetItem(ll_cnt, new PBString("title"), ls_pref);
                            dw_comp_list.SetItem(ll_cnt, new PBString("telephone"), ls_tel);
                            dw_comp_list.SetItem(ll_cnt, new PBString("work_phone"), ls_work_phone);
                            // Column names differ between the two DataWindows: mobile_no becomes
                            // mobile_phone, email_address becomes email, pref_title becomes title,
                            // and the fax value travels in ls_phone.
                            dw_comp_list.SetItem(ll_cnt, new PBString("mobile_phone"), ls_mobile);
                            dw_comp_list.SetItem(ll_cnt, new PBString("fax_no"), ls_phone);
                            dw_comp_list.SetItem(ll_cnt, new PBString("email"), ls_email);
                            dw_comp_list.SetItem(ll_cnt, new PBString("company_name"), ls_co);
                            // Both branches mark the row the same way: "Linked", code "*" and
                            // order_no 1.
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_origin"), new PBString("Linked"));
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_origin_code"), new PBString("*"));
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_id"), dw_list2.GetItemNumber(i, new PBString("name_id"))); //This is the name id
                            // name_ctr receives j, the converted responsible_code, not the
                            // name_ctr column of the retrieved row.
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_ctr"), j); //This is the linked Merit no
                            dw_comp_list.SetItem(ll_cnt, new PBString("order_no"), new PBInt(1));
                        } else {
                            // With no match, a new row is appended and every field is copied
                            // straight from the retrieved row.
                            ll_cnt = dw_comp_list.InsertRow(new PBInt(0));
                            dw_comp_list.SetItem(ll_cnt, new PBString("surname"), dw_list2.GetItemString(i, new PBString("surname")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("given_names"), dw_list2.GetItemString(i, new PBString("given_names")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("title"), dw_list2.GetItemString(i, new PBString("pref_title")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("telephone"), dw_list2.GetItemString(i, new PBString("telephone")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("work_phone"), dw_list2.GetItemString(i, new PBString("work_phone")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("mobile_phone"), dw_list2.GetItemString(i, new PBString("mobile_no")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("fax_no"), dw_list2.GetItemString(i, new PBString("fax_no")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("email"), dw_list2.GetItemString(i, new PBString("email_address")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("company_name"), dw_list2.GetItemString(i, new PBString("company_name")));
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_origin"), new PBString("Linked"));
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_origin_code"), new PBString("*"));
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_id"), dw_list2.GetItemNumber(i, new PBString("name_id"))); //This is the name id
                            // As in the matched branch, name_ctr is the converted
                            // responsible_code.
                            dw_comp_list.SetItem(ll_cnt, new PBString("name_ctr"), j); //This is the resp code
                            dw_comp_list.SetItem(ll_cnt, new PBString("order_no"), new PBInt(1));
                        }
                    }
                }
            }
        }
    }
