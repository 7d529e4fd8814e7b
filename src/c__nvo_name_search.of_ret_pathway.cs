/*
 * Builds a combined list of name matches in dw_comp_list from one of two sources, chosen by
 * istr_cloud_enabled. With the flag set to "Y", invo_zenlebex returns the matches as the
 * prop_rating_dets array and each entry becomes one appended row. Otherwise the criteria are
 * cleaned up, quote-escaped and joined into prefix LIKE conditions on Infodbo.Names. That query is
 * retrieved into dw_list, which serves as a scratch DataWindow, and each retrieved row is copied
 * across. Both paths fill the same dw_comp_list columns and tag each row with istr_prop_type as
 * name_origin_code, so callers read both kinds of row the same way.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
    public partial class c__nvo_name_search : PBNonVisualObject {
        #region methods

        #region of_ret_pathway

        /// <summary>
        /// Fills dw_comp_list with name matches for the criteria in a_params. With
        /// istr_cloud_enabled = "Y" the matches come from invo_zenlebex; otherwise a SELECT on
        /// Infodbo.Names is built from the criteria and run through dw_list. Rows are only
        /// appended, never cleared, and every row gets name_id "0" and order_no 2.
        /// </summary>
        [PBFunction("of_ret_pathway", PBFunctionType.Function)]
        public virtual void of_ret_pathway(c__name_search a_params) {
            PBLong ll_rc = PBLong.DefaultValue;
            PBLong ll_num = PBLong.DefaultValue;
            PBLong ll_row = PBLong.DefaultValue;
            PBLong i = PBLong.DefaultValue;
            PBLong ll_name = PBLong.DefaultValue;
            PBString ls_sname = PBString.DefaultValue;
            PBString ls_cname = PBString.DefaultValue;
            PBString ls_fname = PBString.DefaultValue;
            PBString ls_lname = PBString.DefaultValue;
            PBString ls_entry_sql = PBString.DefaultValue;
            PBString ls_title = PBString.DefaultValue;
            PBString ls_rc_type = PBString.DefaultValue;
            PBString ls_is_company = PBString.DefaultValue;
            PBString ls_ext_name_sql = PBString.DefaultValue;
            PBString ls_phone = PBString.DefaultValue;
            PBString ls_mobile = PBString.DefaultValue;
            PBString ls_email = PBString.DefaultValue;
            PBString ls_right = PBString.DefaultValue;
            PBString ls_wphone = PBString.DefaultValue;
            PBString ls_fax = PBString.DefaultValue;
            c__name_search lstrprm = new c__name_search();
            c__prop_rating_list lstr_prating_list = new c__prop_rating_list();
            // The local SQL path reads its criteria from this clone, while the cloud call below is
            // given a_params itself.
            lstrprm = PBSystemFunctions.PBClone(a_params);
            // Only the exact value "Y" selects the cloud service; any other value builds and runs
            // SQL against proptransobj instead.
            if (this.istr_cloud_enabled == "Y") {
                // The service receives the search limit, the cloud URL, a fixed user name and the
                // ra, pt and site data held on this object, along with the criteria.
                if (PBSystemFunctions.IsValid(this.invo_zenlebex))
                    lstr_prating_list = PBSystemFunctions.PBClone(this.invo_zenlebex.uf_get_prop_rating_names(
                                                                                     a_params,
                                                                                     this.istr_prop_type,
                                                                                     this.il_srch_limit,
                                                                                     this.istr_cloud_url,
                                                                                     "merit_user",
                                                                                     this.istr_ra_data,
                                                                                     this.istr_pt_data,
                                                                                     this.istr_site));
                // An empty result, or no call at all because invo_zenlebex is not valid, leaves
                // lstr_prating_list as created, so no rows are added.
                if (lstr_prating_list.prop_rating_dets.UpperBound() > 0) {
                    ll_row = 1;
                    // PowerBuilder arrays are 1-based, so the loop runs from 1 to UpperBound
                    // inclusive. A result with 3 entries gives ll_row values 1, 2 and 3.
                    while (ll_row <= lstr_prating_list.prop_rating_dets.UpperBound()) {
                        // InsertRow(0) appends after the last row, so rows from earlier calls or
                        // from other sources stay in dw_comp_list.
                        ll_num = this.dw_comp_list.InsertRow(0);
                        this.dw_comp_list.SetItem(ll_num, "surname", lstr_prating_list.prop_rating_dets[ll_row].surname);
                        this.dw_comp_list.SetItem(ll_num, "given_names", lstr_prating_list.prop_rating_dets[ll_row].given_name);
                        this.dw_comp_list.SetItem(ll_num, "title", lstr_prating_list.prop_rating_dets[ll_row].title);
                        // On this path initials are the first character of the surname, while the
                        // local path below takes the first character of given_name.
                        this.dw_comp_list.SetItem(ll_num, "initials", PBSystemFunctions.Mid(lstr_prating_list.prop_rating_dets[ll_row].surname,
                                                                                            1,
                                                                                            1));
                        this.dw_comp_list.SetItem(ll_num, "telephone", lstr_prating_list.prop_rating_dets[ll_row].telephone);
                        this.dw_comp_list.SetItem(ll_num, "work_phone", lstr_prating_list.prop_rating_dets[ll_row].work_phone);
                        this.dw_comp_list.SetItem(ll_num, "mobile_phone", lstr_prating_list.prop_rating_dets[ll_row].mobile_phone);
                        this.dw_comp_list.SetItem(ll_num, "fax_no", lstr_prating_list.prop_rating_dets[ll_row].fax_no);
                        this.dw_comp_list.SetItem(ll_num, "email", lstr_prating_list.prop_rating_dets[ll_row].email);
                        this.dw_comp_list.SetItem(ll_num, "company_name", lstr_prating_list.prop_rating_dets[ll_row].company_name);
                        // Cloud rows take their origin label from istr_prop_sys_name, while local
                        // rows are labelled with the literal "Pathway".
                        this.dw_comp_list.SetItem(ll_num, "name_origin", this.istr_prop_sys_name);
                        this.dw_comp_list.SetItem(ll_num, "name_origin_code", this.istr_prop_type);
                        this.dw_comp_list.SetItem(ll_num, "name_ctr", lstr_prating_list.prop_rating_dets[ll_row].name_ctr);
                        this.dw_comp_list.SetItem(ll_num, "name_id", "0");
                        this.dw_comp_list.SetItem(ll_num, "order_no", 2);
                        ++ll_row;
                    }
                }
            } else {
                // Null and "" are both turned into "", so every later test for a missing criterion
                // only has to compare with "".
                if (PBSystemFunctions.IsNull(lstrprm.surname) | lstrprm.surname == "")
                    ls_sname = "";
                else {
                    // WordCap capitalises each word, for example "smith" becomes "Smith", so the
                    // prefix match compares against the capitalised form.
                    ls_sname = PBSystemFunctions.WordCap(lstrprm.surname);
                    ls_sname = this.of_fix_quotes(ls_sname);
                }

                if (PBSystemFunctions.IsNull(lstrprm.given_names) | lstrprm.given_names == "")
                    ls_fname = "";
                else {
                    ls_fname = PBSystemFunctions.WordCap(lstrprm.given_names);
                    // Each single quote is doubled so that it stays inside the quoted SQL literal
                    // built below. For example, O'Neil becomes O''Neil.
                    ls_fname = c__f_global_replace.f_global_replace(ls_fname, "'", "''");
                }

                if (PBSystemFunctions.IsNull(lstrprm.initials) | lstrprm.initials == "")
                    ls_lname = "";
                else {
                    // The initials criterion is later matched as a prefix of the given_name
                    // column, because there is no separate initials column in the query.
                    ls_lname = PBSystemFunctions.WordCap(lstrprm.initials);
                    ls_lname = c__f_global_replace.f_global_replace(ls_lname, "'", "''");
                }

                if (PBSystemFunctions.IsNull(lstrprm.pref_title) | lstrprm.pref_title == "")
                    ls_title = "";
                else {
                    ls_title = PBSystemFunctions.WordCap(lstrprm.pref_title);
                    ls_title = c__f_global_replace.f_global_replace(ls_title, "'", "''");
                }

                // ls_rc_type stays "" throughout and only takes part in the all-empty test below.
                ls_rc_type = "";
                if (PBSystemFunctions.IsNull(lstrprm.company_name) | lstrprm.company_name == "")
                    ls_cname = "";
                else {
                    ls_cname = PBSystemFunctions.WordCap(lstrprm.company_name);
                    ls_cname = this.of_fix_quotes(ls_cname);
                }

                if (PBSystemFunctions.IsNull(lstrprm.email_address) | lstrprm.email_address == "")
                    ls_email = "";
                else
                    ls_email = lstrprm.email_address;

                // Phone values are copied unchanged here. Their spaces are stripped and their
                // quotes escaped only when the SQL is built.
                if (PBSystemFunctions.IsNull(lstrprm.telephone) | lstrprm.telephone == "")
                    ls_phone = "";
                else
                    ls_phone = lstrprm.telephone;

                if (PBSystemFunctions.IsNull(lstrprm.mobile_no) | lstrprm.mobile_no == "")
                    ls_mobile = "";
                else
                    ls_mobile = lstrprm.mobile_no;

                if (PBSystemFunctions.IsNull(lstrprm.work_phone) | lstrprm.work_phone == "")
                    ls_wphone = "";
                else
                    ls_wphone = lstrprm.work_phone;

                // The base statement already ends in "WHERE ", so the criteria text is appended
                // straight after it.
                ls_entry_sql = "select name_key, surname, given_name, title, phone_h, phone_w, phone_m, fax, email, is_company "
                        + "from Infodbo.Names WHERE ";
                ls_ext_name_sql = "";
                ls_right = "";
                // Each clause ends in " AND " so that clauses can be chained in any combination,
                // and the trailing " AND " is cut off before the query runs. Surname "Smith" alone
                // gives "surname like 'Smith%' AND ".
                if (ls_sname != "")
                    ls_ext_name_sql = ls_ext_name_sql + "surname like " + "'" + ls_sname + "%' AND ";

                if (ls_fname != "")
                    ls_ext_name_sql = ls_ext_name_sql + "given_name like " + "'" + ls_fname + "%'   AND ";

                if (ls_lname != "")
                    ls_ext_name_sql = ls_ext_name_sql + "given_name like " + "'" + ls_lname + "%' AND ";

                if (ls_title != "") ls_ext_name_sql = ls_ext_name_sql + "title like " + "'" + ls_title + "%' AND ";

                // Companies are found through the surname column, with IS_Company = 'T'
                // restricting the match to company records.
                if (ls_cname != "")
                    ls_ext_name_sql = ls_ext_name_sql + "surname like " + "'" + ls_cname
                        + "%'  and IS_Company = 'T' AND ";

                // Spaces are removed from the input, and SQL replace() removes them from the
                // stored numbers. This way "09 123 4567" matches a stored "091 234567..." in any
                // of the four number columns. The OR group is wrapped in parentheses so the
                // surrounding ANDs apply to the group as a whole.
                if (ls_phone != "") {
                    ls_phone = c__f_global_replace.f_global_replace(ls_phone, " ", "");
                    ls_phone = c__f_global_replace.f_global_replace(ls_phone, "'", "''");
                    ls_ext_name_sql = ls_ext_name_sql
                            + "(replace(phone_h,' ','') like "
                            + "'" + ls_phone + "%' OR "
                            + "replace(phone_w,' ','') like "
                            + "'" + ls_phone + "%' OR "
                            + "replace(phone_m,' ','') like "
                            + "'" + ls_phone + "%' OR "
                            + "replace(fax,' ','') like"
                            + "'" + ls_phone + "%') AND ";
                }

                // A mobile number is searched across the same four columns as a home phone, not
                // only phone_m.
                if (ls_mobile != "") {
                    ls_mobile = c__f_global_replace.f_global_replace(ls_mobile, " ", "");
                    ls_mobile = c__f_global_replace.f_global_replace(ls_mobile, "'", "''");
                    ls_ext_name_sql = ls_ext_name_sql + "(replace(phone_h,' ','') like " + "'" + ls_mobile + "%' OR "
                            + "replace(phone_w,' ','') like "
                            + "'" + ls_mobile + "%' OR "
                            + "replace(phone_m,' ','') like "
                            + "'" + ls_mobile + "%' OR "
                            + "replace(fax,' ','') like"
                            + "'" + ls_mobile + "%') AND ";
                }

                // The work phone gets the same four-column, space-insensitive prefix match as the
                // other two numbers.
                if (ls_wphone != "") {
                    ls_wphone = c__f_global_replace.f_global_replace(ls_wphone, " ", "");
                    ls_wphone = c__f_global_replace.f_global_replace(ls_wphone, "'", "''");
                    ls_ext_name_sql = ls_ext_name_sql + "(replace(phone_h,' ','') like " + "'" + ls_wphone + "%' OR "
                            + "replace(phone_w,' ','') like "
                            + "'" + ls_wphone + "%' OR "
                            + "replace(phone_m,' ','') like "
                            + "'" + ls_wphone + "%' OR "
                            + "replace(fax,' ','') like"
                            + "'" + ls_wphone + "%') AND ";
                }

                // When every criterion is empty no SQL is built and no retrieve runs, so the local
                // path never issues a WHERE clause with nothing after it. dw_list is then
                // cleared, so rows from an earlier call are not added again.
                if (ls_sname == "" & ls_fname == "" & ls_lname == "" & ls_title == "" & ls_rc_type == "" & ls_cname == ""
                        & ls_phone == "" & ls_wphone == "" & ls_mobile == "") {
                    ls_right = "";
                    this.dw_list.Reset();
                } else {
                    // Removes the trailing " AND " by checking the last five characters. For
                    // "title like 'Mr%' AND ", which is 21 characters long, Mid(s, 17, 5) returns
                    // " AND ", and Mid(s, 1, 16) leaves "title like 'Mr%'".
                    if (PBSystemFunctions.Mid(ls_ext_name_sql,
                                              PBSystemFunctions.Len(ls_ext_name_sql) - 4,
                                              5)
                            == " AND ")
                        ls_right = PBSystemFunctions.Mid(ls_ext_name_sql, 1,
                                                         PBSystemFunctions.Len(ls_ext_name_sql) - 5);
                    else
                        ls_right = ls_ext_name_sql;

                    // Sorting by surname, then given_name, then name_key gives a repeatable row
                    // order even when names are duplicated.
                    ls_entry_sql = ls_entry_sql + ls_right + " ORDER BY surname ASC,given_name ASC, name_key ASC";
                    // Assigning DataObject drops the DataWindow's transaction, so SetTransObject
                    // has to come after it and before SetSQLSelect and Retrieve. The columns read
                    // below must exist in the result set of this DataWindow object.
                    this.dw_list.DataObject = PBSystemFunctions.Lower("d_rs_chk_bname_list");
                    this.dw_list.SetTransObject(this.proptransobj);
                    ll_rc = this.dw_list.SetSQLSelect(ls_entry_sql);
                    // ll_num receives the retrieve result but is overwritten by InsertRow below,
                    // so the copy loop relies on RowCount alone.
                    ll_num = this.dw_list.Retrieve();
                }

                // This loop runs after either branch above; when the criteria were all empty,
                // dw_list has just been reset and nothing is copied.
                if (this.dw_list.RowCount() > 0) {
                    ll_row = 1;
                    while (ll_row <= this.dw_list.RowCount()) {
                        ll_num = this.dw_comp_list.InsertRow(0);
                        ls_is_company = this.dw_list.GetItemString(ll_row, "is_company");
                        // Only an exact "T" marks a company, so a null or any other value is
                        // handled as a person with an empty company_name. Company rows put the
                        // same surname text into both company_name and surname.
                        if (ls_is_company == "T") {
                            this.dw_comp_list.SetItem(ll_num,
                                                      "company_name",
                                                      this.dw_list.GetItemString(ll_row, "surname"));
                            this.dw_comp_list.SetItem(ll_num, "surname", this.dw_list.GetItemString(ll_row, "surname"));
                        } else {
                            this.dw_comp_list.SetItem(ll_num, "company_name", "");
                            this.dw_comp_list.SetItem(ll_num,
                                                      "surname",
                                                      this.dw_list.GetItemString(ll_row, "surname"));
                        }

                        this.dw_comp_list.SetItem(ll_num,
                                                  "given_names",
                                                  this.dw_list.GetItemString(ll_row, "given_name"));
                        this.dw_comp_list.SetItem(ll_num, "title", this.dw_list.GetItemString(ll_row, "title"));
                        // Local rows take initials from the first character of given_name.
                        this.dw_comp_list.SetItem(ll_num,
                                                  "initials",
                                                  PBSystemFunctions.Mid(this.dw_list.GetItemString(ll_row, "given_name"),
                                                                        1,
                                                                        1));
                        this.dw_comp_list.SetItem(ll_num, "telephone", this.dw_list.GetItemString(ll_row, "phone_h"));
                        this.dw_comp_list.SetItem(ll_num, "work_phone", this.dw_list.GetItemString(ll_row, "phone_w"));
                        this.dw_comp_list.SetItem(ll_num, "mobile_phone", this.dw_list.GetItemString(ll_row, "phone_m"));
                        this.dw_comp_list.SetItem(ll_num, "fax_no", this.dw_list.GetItemString(ll_row, "fax"));
                        this.dw_comp_list.SetItem(ll_num, "email", this.dw_list.GetItemString(ll_row, "email"));
                        this.dw_comp_list.SetItem(ll_num, "name_origin", "Pathway");
                        this.dw_comp_list.SetItem(ll_num, "name_origin_code", this.istr_prop_type);
                        // The numeric name_key is cast to a long and stored in name_ctr, so local
                        // rows carry the database key where cloud rows carry the service's
                        // name_ctr.
                        ll_name = (long)this.dw_list.GetItemNumber(ll_row, "name_key");
                        this.dw_comp_list.SetItem(ll_num, "name_ctr", ll_name);
                        this.dw_comp_list.SetItem(ll_num, "name_id", "0");
                        this.dw_comp_list.SetItem(ll_num, "order_no", 2);
                        ++ll_row;
                    }
                }
            }
        }

        #endregion

        #endregion
    }

