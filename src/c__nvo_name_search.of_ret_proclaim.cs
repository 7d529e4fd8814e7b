/*
 * Fills the dw_comp_list DataWindow with candidate name records for a search. They come either
 * from a cloud service or from a direct query on the nucname table. When istr_cloud_enabled is
 * "Y", the search parameters go to invo_zenlebex and each returned detail becomes one appended
 * row. Otherwise each non-empty search field is normalized and turned into a LIKE condition, the
 * conditions are joined with AND, and the resulting SELECT runs through dw_list. Rows from either
 * source get the same origin tags and are appended, and existing rows in dw_comp_list are never
 * cleared here, so repeated calls accumulate results.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{
    [PBFunction("of_ret_proclaim", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_ret_proclaim( c__name_search a_params )
    {
        PBLong li_rc = PBLong.DefaultValue;
        PBLong li_pnames_cnt = PBLong.DefaultValue;
        PBLong li_pnames_cnt2 = PBLong.DefaultValue;
        PBLong li_rtn = PBLong.DefaultValue;
        PBLong li_tel = PBLong.DefaultValue;
        PBString laa_params_surname = PBString.DefaultValue;
        PBString laa_params_given_name = PBString.DefaultValue;
        PBString laa_params_company_name = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString pSQL = PBString.DefaultValue;
        PBString work_nam = PBString.DefaultValue;
        PBString ls_and = PBString.DefaultValue;
        PBString ls_initials = PBString.DefaultValue;
        PBString laa_params_title = PBString.DefaultValue;
        PBString ls_name_type_desc = PBString.DefaultValue;
        PBString laa_params_email_address = PBString.DefaultValue;
        PBString laa_params_telephone = PBString.DefaultValue;
        PBString laa_params_mob = PBString.DefaultValue;
        PBString laa_params_work_phone = PBString.DefaultValue;
        c__name_search laa_params = new c__name_search();

        c__prop_rating_list invo_prop_rating = new c__prop_rating_list();

        // The database branch reads its criteria from this clone, while the cloud call below is
        // handed the original a_params.
        laa_params = PBSystemFunctions.PBClone( a_params);
        if (PBObject.IsTrue( istr_cloud_enabled == (PBString)"Y"))
        {
            // If invo_zenlebex is not valid, no call is made and invo_prop_rating stays the
            // freshly created instance, so only that instance's own array contents decide whether
            // rows are added.
            if (PBObject.IsTrue( PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true)))
            {
                invo_prop_rating = PBSystemFunctions.PBClone( invo_zenlebex.uf_get_prop_rating_names(a_params, (PBString)"P", il_srch_limit, istr_cloud_url, (PBString)"merit_user", istr_ra_data, istr_pt_data, istr_site));
            }

            if (PBObject.IsTrue( PBSystemFunctions.UpperBound(invo_prop_rating.prop_rating_dets) > 0))
            {
                li_pnames_cnt = 1;

                // PowerBuilder arrays are 1-based, so the counter runs from 1 up to and including
                // UpperBound, which is re-evaluated on every pass.
                while (li_pnames_cnt <= PBSystemFunctions.UpperBound(invo_prop_rating.prop_rating_dets))
                {
                    // InsertRow(0) appends after the last existing row and returns the new row
                    // number, which every SetItem in this pass targets.
                    li_pnames_cnt2 = dw_comp_list.InsertRow(0);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"surname", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).surname);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"given_names", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).given_name);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"title", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).title);
                    // Here the initials are the first character of the surname, whereas the
                    // database branch below takes the first character of the given names.
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"initials", PBSystemFunctions.Mid(((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).surname, 1, 1));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"telephone", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).telephone);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"work_phone", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).work_phone);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"mobile_phone", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).mobile_phone);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"fax_no", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).fax_no);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"email", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).email);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"company_name", ((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).company_name);
                    // The origin label, origin code, name_id "0" and order_no 2 are the same
                    // constants written for database rows below, so rows from both sources carry
                    // identical tags in dw_comp_list.
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_origin", (PBString)"P&R");
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_origin_code", istr_prop_type);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_ctr", (PBAny)((c__prop_rating_details)((PBArray)invo_prop_rating.prop_rating_dets)[li_pnames_cnt]).name_ctr);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_id", (PBString)"0");
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"order_no", (PBAny)new PBInt(2));
                    ++li_pnames_cnt;
                }
            }
        }
        else
        {
            // Each criterion follows the same pattern: null or empty becomes "", otherwise the
            // text is normalized and passed through of_fix_quotes before it is spliced into SQL
            // text. Only a non-empty result later adds a condition to the WHERE clause.
            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.surname) | laa_params.surname == (PBString)""))
            {
                laa_params_surname = (PBString)"";
            }
            else
            {
                // WordCap capitalizes the first letter of each word and lowercases the rest, so
                // "mcDONALD" becomes "Mcdonald" and the LIKE pattern carries that casing.
                laa_params_surname = PBSystemFunctions.WordCap(laa_params.surname);
                laa_params_surname = of_fix_quotes(laa_params_surname);
            }

            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.given_names) | laa_params.given_names == (PBString)""))
            {
                laa_params_given_name = (PBString)"";
            }
            else
            {
                laa_params_given_name = PBSystemFunctions.WordCap(laa_params.given_names);
                laa_params_given_name = of_fix_quotes(laa_params_given_name);
            }

            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.initials) | laa_params.initials == (PBString)""))
            {
                ls_initials = (PBString)"";
            }
            else
            {
                ls_initials = PBSystemFunctions.WordCap(laa_params.initials);
                ls_initials = of_fix_quotes(ls_initials);
            }

            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.pref_title) | laa_params.pref_title == (PBString)""))
            {
                laa_params_title = (PBString)"";
            }
            else
            {
                laa_params_title = PBSystemFunctions.WordCap(laa_params.pref_title);
                laa_params_title = of_fix_quotes(laa_params_title);
            }

            // Nothing assigns this another value before the all-empty test below, so its term in
            // that test is always true.
            ls_name_type_desc = (PBString)"";
            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.company_name) | laa_params.company_name == (PBString)""))
            {
                laa_params_company_name = (PBString)"";
            }
            else
            {
                laa_params_company_name = PBSystemFunctions.WordCap(laa_params.company_name);
                laa_params_company_name = of_fix_quotes(laa_params_company_name);
            }

            // Contact fields skip WordCap and keep the casing the user typed. They still pass
            // through of_fix_quotes.
            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.email_address) | laa_params.email_address == (PBString)""))
            {
                laa_params_email_address = (PBString)"";
            }
            else
            {
                laa_params_email_address = laa_params.email_address;
                laa_params_email_address = of_fix_quotes(laa_params_email_address);
            }

            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.telephone) | laa_params.telephone == (PBString)""))
            {
                laa_params_telephone = (PBString)"";
            }
            else
            {
                laa_params_telephone = laa_params.telephone;
                laa_params_telephone = of_fix_quotes(laa_params_telephone);
            }

            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.mobile_no) | laa_params.mobile_no == (PBString)""))
            {
                laa_params_mob = (PBString)"";
            }
            else
            {
                laa_params_mob = laa_params.mobile_no;
                laa_params_mob = of_fix_quotes(laa_params_mob);
            }

            if (PBObject.IsTrue( PBSystemFunctions.IsNull(laa_params.work_phone) | laa_params.work_phone == (PBString)""))
            {
                laa_params_work_phone = (PBString)"";
            }
            else
            {
                laa_params_work_phone = laa_params.work_phone;
                laa_params_work_phone = of_fix_quotes(laa_params_work_phone);
            }

            // Every column named here is read back from dw_list by name in the copy loop, so
            // renaming or dropping one breaks that loop.
            ls_sql = (PBString)"SELECT  nucname.name_ctr,nucname.name,nucname.given_names," + (PBString)"nucname.title_desc,nucname.home_phone," + (PBString)" nucname.work_phone,nucname.mobile_phone,nucname.fax_phone, ";

            ls_sql = ls_sql + (PBString)"nucname.name_type_desc,nucname.email_address" + (PBString)" FROM nucname WHERE ";

            work_nam = (PBString)"";
            ls_and = (PBString)"";
            // Each condition ends with " AND " so conditions can be chained in any combination,
            // and the final one is trimmed off later. Text criteria are prefix matches: a surname
            // of "Smi" gives nucname.name like 'Smi%'.
            if (PBObject.IsTrue( laa_params_surname != (PBString)""))
            {
                work_nam = work_nam + (PBString)"nucname.name like " + (PBString)"'" + laa_params_surname + (PBString)"%' AND ";
            }

            if (PBObject.IsTrue( laa_params_given_name != (PBString)""))
            {
                work_nam = work_nam + (PBString)"nucname.given_names like " + (PBString)"'" + laa_params_given_name + (PBString)"%' AND ";
            }

            // Initials filter the same given_names column as given names, so when both are
            // supplied a row must satisfy both prefixes.
            if (PBObject.IsTrue( ls_initials != (PBString)""))
            {
                work_nam = work_nam + (PBString)"nucname.given_names like " + (PBString)"'" + ls_initials + (PBString)"%' AND ";
            }

            if (PBObject.IsTrue( laa_params_title != (PBString)""))
            {
                work_nam = work_nam + (PBString)"nucname.title_desc like " + (PBString)"'" + laa_params_title + (PBString)"%' AND ";
            }

            // Company name tests nucname.name, the same column surname uses, so both values must
            // prefix-match it when both are supplied.
            if (PBObject.IsTrue( laa_params_company_name != (PBString)""))
            {
                work_nam = work_nam + (PBString)"nucname.name like " + (PBString)"'" + laa_params_company_name + (PBString)"%' AND ";
            }

            if (PBObject.IsTrue( laa_params_email_address != (PBString)""))
            {
                // Email has % on both sides, so the input may match anywhere inside the stored
                // address rather than only at its start.
                work_nam = work_nam + (PBString)"nucname.email_address like " + (PBString)"'%" + laa_params_email_address + (PBString)"%' AND ";
            }

            // f_global_replace is called on the input with a space and an empty string, and SQL
            // replace strips spaces from each stored phone column. An input of "021 555" thus
            // becomes '021555%', which matches a stored "021 555 1234". The four column tests are
            // ORed inside parentheses, so any one phone column can satisfy the number.
            if (PBObject.IsTrue( laa_params_telephone != (PBString)""))
            {
                laa_params_telephone = c__f_global_replace.f_global_replace(laa_params_telephone, (PBString)" ", (PBString)"");
                work_nam = work_nam + (PBString)"(replace(nucname.home_phone,' ','') like " + (PBString)"'" + laa_params_telephone + (PBString)"%' OR " + (PBString)"replace(nucname.work_phone,' ','') like " + (PBString)"'" + laa_params_telephone + (PBString)"%' OR " + (PBString)"replace(nucname.mobile_phone,' ','') like " + (PBString)"'" + laa_params_telephone + (PBString)"%' OR " + (PBString)"replace(nucname.fax_phone,' ','') like " + (PBString)"'" + laa_params_telephone + (PBString)"%') AND ";
            }

            // Mobile uses the same four-column match as the telephone, so a mobile number can also
            // match a stored home, work or fax number.
            if (PBObject.IsTrue( laa_params_mob != (PBString)""))
            {
                laa_params_mob = c__f_global_replace.f_global_replace(laa_params_mob, (PBString)" ", (PBString)"");
                work_nam = work_nam + (PBString)"(replace(nucname.home_phone,' ','') like " + (PBString)"'" + laa_params_mob + (PBString)"%' OR " + (PBString)"replace(nucname.work_phone,' ','') like " + (PBString)"'" + laa_params_mob + (PBString)"%' OR " + (PBString)"replace(nucname.mobile_phone,' ','') like " + (PBString)"'" + laa_params_mob + (PBString)"%' OR " + (PBString)"replace(nucname.fax_phone,' ','') like " + (PBString)"'" + laa_params_mob + (PBString)"%') AND ";
            }

            // Work phone uses the same four-column match. When several phone criteria are given,
            // each parenthesized group must match on its own.
            if (PBObject.IsTrue( laa_params_work_phone != (PBString)""))
            {
                laa_params_work_phone = c__f_global_replace.f_global_replace(laa_params_work_phone, (PBString)" ", (PBString)"");
                work_nam = work_nam + (PBString)"(replace(nucname.home_phone,' ','') like " + (PBString)"'" + laa_params_work_phone + (PBString)"%' OR " + (PBString)"replace(nucname.work_phone,' ','') like " + (PBString)"'" + laa_params_work_phone + (PBString)"%' OR " + (PBString)"replace(nucname.mobile_phone,' ','') like " + (PBString)"'" + laa_params_work_phone + (PBString)"%' OR " + (PBString)"replace(nucname.fax_phone,' ','') like " + (PBString)"'" + laa_params_work_phone + (PBString)"%') AND ";
            }

            // When no criterion is set, no query runs. dw_list is reset so its RowCount is 0, and
            // nothing is appended to dw_comp_list below.
            if (PBObject.IsTrue( laa_params_surname == (PBString)"" & laa_params_given_name == (PBString)"" & ls_initials == (PBString)"" & laa_params_title == (PBString)"" & ls_name_type_desc == (PBString)"" & laa_params_company_name == (PBString)"" & laa_params_telephone == (PBString)"" & laa_params_mob == (PBString)"" & laa_params_work_phone == (PBString)"" & laa_params_email_address == (PBString)""))
            {
                pSQL = (PBString)"";
                dw_list.Reset();
            }
            else
            {
                // Mid is 1-based, so for a condition string of length L the last five characters
                // start at L-4. For example, "a AND " has length 6, holds " AND " at positions 2
                // to 6, and Mid(1, 1) keeps "a".
                if (PBObject.IsTrue( PBSystemFunctions.Mid(work_nam, PBSystemFunctions.Len(work_nam) - 4, 5) == (PBString)" AND "))
                {
                    pSQL = PBSystemFunctions.Mid(work_nam, 1, PBSystemFunctions.Len(work_nam) - 5);
                }
                else
                {
                    pSQL = work_nam;
                }

                // The full statement is the select list, the joined conditions, then ordering by
                // name, given names and name_ctr, so entries with equal names still come back in a
                // fixed order.
                ls_and = ls_sql + pSQL + (PBString)" ORDER BY nucname.name ASC,nucname.given_names ASC,nucname.name_ctr ASC";
                // DataObject is assigned first because replacing the DataWindow's definition drops
                // its transaction. SetTransObject must therefore follow, then SetSQLSelect, which
                // needs a transaction, and only then Retrieve.
                dw_list.DataObject = PBSystemFunctions.Lower((PBString)"d_rs_chk_pname_list");
                li_tel = (PBLong)dw_list.SetTransObject(proptransobj);
                li_tel = (PBLong)dw_list.SetSQLSelect(ls_and);
                li_rc = dw_list.Retrieve();
            }

            // This runs after both the reset and the retrieve path. An empty retrieve or a reset
            // leaves RowCount at 0, so nothing is copied.
            if (PBObject.IsTrue( dw_list.RowCount() > 0))
            {
                li_pnames_cnt = 1;

                while (li_pnames_cnt <= dw_list.RowCount())
                {
                    li_pnames_cnt2 = dw_comp_list.InsertRow(0);
                    // Surname is written first so that the business-type check further down can
                    // overwrite it for company records.
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"surname", dw_list.GetItemString(li_pnames_cnt, (PBString)"name"));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"given_names", dw_list.GetItemString(li_pnames_cnt, (PBString)"given_names"));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"title", dw_list.GetItemString(li_pnames_cnt, (PBString)"title_desc"));
                    // Initials here are the first character of the stored given names, and the
                    // result is empty when given names are empty.
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"initials", PBSystemFunctions.Mid(dw_list.GetItemString(li_pnames_cnt, (PBString)"given_names"), 1, 1));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"telephone", dw_list.GetItemString(li_pnames_cnt, (PBString)"home_phone"));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"work_phone", dw_list.GetItemString(li_pnames_cnt, (PBString)"work_phone"));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"mobile_phone", dw_list.GetItemString(li_pnames_cnt, (PBString)"mobile_phone"));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"fax_no", dw_list.GetItemString(li_pnames_cnt, (PBString)"fax_phone"));
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"email", dw_list.GetItemString(li_pnames_cnt, (PBString)"email_address"));
                    ls_name_type_desc = dw_list.GetItemString(li_pnames_cnt, (PBString)"name_type_desc");
                    // The type code is trimmed and upper-cased before comparing, so " bus " counts
                    // as BUS. For BUS or CMP records the stored name moves into company_name and
                    // surname is blanked.
                    if (PBObject.IsTrue( PBSystemFunctions.Trim(PBSystemFunctions.Upper(ls_name_type_desc)) == (PBString)"BUS" | PBSystemFunctions.Trim(PBSystemFunctions.Upper(ls_name_type_desc)) == (PBString)"CMP"))
                    {
                        dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"company_name", dw_list.GetItemString(li_pnames_cnt, (PBString)"name"));
                        dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"surname", (PBString)"");
                    }

                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_origin", (PBString)"P&R");
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_origin_code", istr_prop_type);
                    // name_ctr is read as a number from dw_list and held in a long before being
                    // written to dw_comp_list.
                    li_rtn = (PBLong)dw_list.GetItemNumber(li_pnames_cnt, (PBString)"name_ctr");
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_ctr", (PBAny)li_rtn);
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"name_id", (PBString)"0");
                    dw_comp_list.SetItem(li_pnames_cnt2, (PBString)"order_no", (PBAny)new PBInt(2));
                    ++li_pnames_cnt;
                }
            }
        }
    }

}
