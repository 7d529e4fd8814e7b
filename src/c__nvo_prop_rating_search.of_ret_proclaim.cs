/*
 * Builds name-search SQL text from the fields of a c__name_search parameter object, in two
 * variants. of_ret_proclaim targets the nucname table and of_ret_authority targets ev_name, each
 * with its own columns and sort order. Both copy the parameters and turn each null or blank
 * criterion into an empty string. They capitalise name-like fields with WordCap and pass each
 * value through of_fix_quotes before it goes inside a quoted SQL literal. Non-empty criteria
 * become LIKE conditions joined by AND, the trailing AND is cut, and the result is wrapped in a
 * fixed SELECT and ORDER BY held in a local string.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_prop_rating_search : PBNonVisualObject
{
    [PBFunction(@"of_ret_proclaim", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public virtual void of_ret_proclaim(c__name_search a_params)
    {
        PBString lstr_surname = PBString.DefaultValue;
        PBString lstr_where = PBString.DefaultValue;
        PBString lstr_given_name = PBString.DefaultValue;
        PBString lstr_select = PBString.DefaultValue;
        PBString lstr_string = PBString.DefaultValue;
        PBString lstr_full_select = PBString.DefaultValue;
        PBString lstr_initials = PBString.DefaultValue;
        PBString lstr_pref_title = PBString.DefaultValue;
        PBString lstr_criteria = PBString.DefaultValue;
        PBString lstr_company_name = PBString.DefaultValue;
        PBString lstr_telephone = PBString.DefaultValue;
        PBString lstr_email = PBString.DefaultValue;
        PBString lstr_work_phone_no = PBString.DefaultValue;
        PBString lstr_mobile_phone_no = PBString.DefaultValue;

        c__name_search lnv_params = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

        // Working on a clone keeps the caller's a_params object untouched while its fields are
        // read.
        lnv_params = PBSystemFunctions.PBClone(a_params);

        // When the cloud flag is exactly "Y" the whole block is skipped and no SQL text is
        // assembled; any other value, including an empty string, builds it.
        if (!(bool)(istr_cloud_enabled == @"Y"))
        {
            //1. Set up variables
            if ((bool)(PBSystemFunctions.IsNull(lnv_params.surname) | lnv_params.surname == ""))
            {
                lstr_surname = "";
            }
            else
            {
                // WordCap makes each word start upper-case with the rest lower-case, e.g. "smith
                // JONES" becomes "Smith Jones", so the LIKE pattern matches names stored in that
                // form.
                lstr_surname = PBSystemFunctions.WordCap(lnv_params.surname);
                lstr_surname = of_fix_quotes(lstr_surname); // in level 2 or 3 account name there is the possibility to have quotes.
            }

            if ((bool)(PBSystemFunctions.IsNull(lnv_params.given_names) | lnv_params.given_names == ""))
            {
                lstr_given_name = "";
            }
            else
            {
                lstr_given_name = of_fix_quotes(PBSystemFunctions.WordCap(lnv_params.given_names));
            }

            if ((bool)(PBSystemFunctions.IsNull(lnv_params.initials) | lnv_params.initials == ""))
            {
                lstr_initials = "";
            }
            else
            {
                lstr_initials = of_fix_quotes(PBSystemFunctions.WordCap(lnv_params.initials));
            }

            if ((bool)(PBSystemFunctions.IsNull(lnv_params.pref_title) | lnv_params.pref_title == ""))
            {
                lstr_pref_title = "";
            }
            else
            {
                lstr_pref_title = of_fix_quotes(PBSystemFunctions.WordCap(lnv_params.pref_title));
            }

            // lstr_where is never given another value here, so it stays "" and never changes the
            // outcome of the empty-criteria test below.
            lstr_where = "";

            if ((bool)(PBSystemFunctions.IsNull(lnv_params.company_name) | lnv_params.company_name == ""))
            {
                lstr_company_name = "";
            }
            else
            {
                lstr_company_name = PBSystemFunctions.WordCap(lnv_params.company_name);
                lstr_company_name = of_fix_quotes(lstr_company_name); // in a Level 2 or 3 account name there is the possibility to have quotes.
            }

            // Email and phone values are not passed through WordCap, so their case goes into the
            // pattern exactly as typed.
            if ((bool)(PBSystemFunctions.IsNull(lnv_params.email_address) | lnv_params.email_address == ""))
            {
                lstr_email = "";
            }
            else
            {
                lstr_email = of_fix_quotes(lnv_params.email_address);
            }

            if ((bool)(PBSystemFunctions.IsNull(lnv_params.telephone) | lnv_params.telephone == ""))
            {
                lstr_telephone = "";
            }
            else
            {
                lstr_telephone = of_fix_quotes(lnv_params.telephone);
            }

            if ((bool)(PBSystemFunctions.IsNull(lnv_params.mobile_no) | lnv_params.mobile_no == ""))
            {
                lstr_mobile_phone_no = "";
            }
            else
            {
                lstr_mobile_phone_no = of_fix_quotes(lnv_params.mobile_no);
            }

            if ((bool)(PBSystemFunctions.IsNull(lnv_params.work_phone) | lnv_params.work_phone == ""))
            {
                lstr_work_phone_no = "";
            }
            else
            {
                lstr_work_phone_no = of_fix_quotes(lnv_params.work_phone);
            }

            // The SELECT ends in "WHERE " and is only combined with criteria when at least one
            // exists, since an empty criteria string would leave a bare WHERE.
            lstr_select = @"SELECT  nucname.name_ctr,nucname.name,nucname.given_names," + @"nucname.title_desc,nucname.home_phone," + @" nucname.work_phone,nucname.mobile_phone,nucname.fax_phone, " + @"nucname.name_type_desc,nucname.email_address" + @" FROM nucname WHERE ";

            lstr_string = "";
            lstr_full_select = "";

            // Each non-empty criterion appends one condition ending in " AND ", in this fixed
            // order, and the last separator is removed further down. Most conditions are prefix
            // matches, with % only after the value.
            if (((bool)(lstr_surname != "")))
            {
                lstr_string = lstr_string + "nucname.name like " + "'" + lstr_surname + "%' AND ";
            }

            if (((bool)(lstr_given_name != "")))
            {
                lstr_string = lstr_string + "nucname.given_names like " + "'" + lstr_given_name + "%' AND ";
            }

            if (((bool)(lstr_initials != "")))
            {
                // Initials filter the same given_names column as given names, so when both are
                // filled both prefixes must match; e.g. given names "John" and initials "J" both
                // match "John Paul", but initials "P" would exclude it.
                lstr_string = lstr_string + "nucname.given_names like " + "'" + lstr_initials + "%' AND ";
            }

            if (((bool)(lstr_pref_title != "")))
            {
                lstr_string = lstr_string + "nucname.title_desc like " + "'" + lstr_pref_title + "%' AND ";
            }

            // Company name filters nucname.name, the same column as surname, so supplying both
            // requires the stored name to start with each value.
            if (((bool)(lstr_company_name != "")))
            {
                lstr_string = lstr_string + "nucname.name like " + "'" + lstr_company_name + "%' AND ";
            }

            if (((bool)(lstr_email != "")))
            {
                // Email is the only criterion with % on both sides, so it matches the value
                // anywhere in the address rather than only at the start.
                lstr_string = lstr_string + "nucname.email_address like " + "'%" + lstr_email + "%' AND ";
            }

            // Spaces are removed from the four stored phone columns before comparison, and the
            // columns are ORed inside parentheses so a row matches if any of them starts with the
            // value; the parentheses keep the OR group from mixing with the surrounding ANDs.
            if (((bool)(lstr_telephone != "")))
            {
                lstr_string = lstr_string + "(replace(nucname.home_phone,' ','') like " + "'" + lstr_telephone + "%' OR " +
                "replace(nucname.work_phone,' ','') like " + "'" + lstr_telephone + "%' OR " +
                "replace(nucname.mobile_phone,' ','') like " + "'" + lstr_telephone + "%' OR " +
                "replace(nucname.fax_phone,' ','') like " + "'" + lstr_telephone + "%') AND ";
            }

            // The mobile and work inputs each add the same four-column group as telephone, so
            // neither is tied to its own column; filling several inputs adds one group per value,
            // and every group must match.
            if (((bool)(lstr_mobile_phone_no != "")))
            {
                lstr_string = lstr_string + "(replace(nucname.home_phone,' ','') like " + "'" + lstr_mobile_phone_no + "%' OR " +
                "replace(nucname.work_phone,' ','') like " + "'" + lstr_mobile_phone_no + "%' OR " +
                "replace(nucname.mobile_phone,' ','') like " + "'" + lstr_mobile_phone_no + "%' OR " +
                "replace(nucname.fax_phone,' ','') like " + "'" + lstr_mobile_phone_no + "%') AND ";
            }

            if (((bool)(lstr_work_phone_no != "")))
            {
                lstr_string = lstr_string + "(replace(nucname.home_phone,' ','') like " + "'" + lstr_work_phone_no + "%' OR " +
                "replace(nucname.work_phone,' ','') like " + "'" + lstr_work_phone_no + "%' OR " +
                "replace(nucname.mobile_phone,' ','') like " + "'" + lstr_work_phone_no + "%' OR " +
                "replace(nucname.fax_phone,' ','') like " + "'" + lstr_work_phone_no + "%') AND ";
            }

            // This test has to list every criterion; a criterion added above but left out here
            // would make a search on that criterion alone count as empty.
            if ((bool)(lstr_surname == "" & lstr_given_name == "" & lstr_initials == "" & lstr_pref_title == "" & lstr_where == "" & lstr_company_name == "" & lstr_telephone == "" & lstr_mobile_phone_no == "" & lstr_work_phone_no == "" & lstr_email == ""))
            {
                // With no criteria lstr_full_select keeps the "" it was given before the
                // conditions were built.
                lstr_criteria = "";
            }
            else
            {
                // Mid is 1-based, so starting at Len-4 and taking 5 characters reads the last
                // five; for "x AND " (length 6) that is Mid(s, 2, 5) = " AND ", and Mid(s, 1, 1)
                // then leaves "x".
                if (((bool)(PBSystemFunctions.Mid(lstr_string, PBSystemFunctions.Len(lstr_string) - 4, 5) == " AND ")))
                {
                    lstr_criteria = PBSystemFunctions.Mid(lstr_string, 1, PBSystemFunctions.Len(lstr_string) - 5);
                }
                else
                {
                    lstr_criteria = lstr_string;
                }

                // Sorting by name, then given names, then name_ctr gives a definite order even
                // when two rows share the same name and given names.
                lstr_full_select = lstr_select + lstr_criteria + " ORDER BY nucname.name ASC,nucname.given_names ASC,nucname.name_ctr ASC";
            }
        }
    }

    [PBFunction(@"of_ret_linked_merit", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public virtual void of_ret_linked_merit(c__name_search a_params)
    {
    }

    /// <summary>
    /// Follows the same steps as of_ret_proclaim against ev_name columns, but with no cloud-flag
    /// check, so the text is assembled whenever any criterion is given.
    /// </summary>
    [PBFunction(@"of_ret_authority", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public virtual void of_ret_authority(c__name_search a_params)
    {
        PBString lstr_surname = PBString.DefaultValue;
        PBString lstr_where = PBString.DefaultValue;
        PBString lstr_given_name = PBString.DefaultValue;
        PBString lstr_select = PBString.DefaultValue;
        PBString lstr_string = PBString.DefaultValue;
        PBString lstr_full_select = PBString.DefaultValue;
        PBString lstr_initials = PBString.DefaultValue;
        PBString lstr_pref_title = PBString.DefaultValue;
        PBString lstr_criteria = PBString.DefaultValue;
        PBString lstr_company_name = PBString.DefaultValue;
        PBString lstr_telephone = PBString.DefaultValue;
        PBString lstr_email = PBString.DefaultValue;
        PBString lstr_work_phone_no = PBString.DefaultValue;
        PBString lstr_mobile_phone_no = PBString.DefaultValue;

        //1. Set up variables
        c__name_search lnv_params = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

        lnv_params = PBSystemFunctions.PBClone(a_params);


        if ((bool)(PBSystemFunctions.IsNull(lnv_params.surname) | lnv_params.surname == ""))
        {
            lstr_surname = "";
        }
        else
        {
            // Surname and, further down, company name both filter ev_name.surname, so supplying
            // both requires the surname to start with each value.
            lstr_surname = PBSystemFunctions.WordCap(lnv_params.surname);
            lstr_surname = of_fix_quotes(lstr_surname); // in level 2 or 3 account name there is the possibility to have quotes.
        }

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.given_names) | lnv_params.given_names == ""))
        {
            lstr_given_name = "";
        }
        else
        {
            lstr_given_name = of_fix_quotes(PBSystemFunctions.WordCap(lnv_params.given_names));
        }

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.initials) | lnv_params.initials == ""))
        {
            lstr_initials = "";
        }
        else
        {
            lstr_initials = of_fix_quotes(PBSystemFunctions.WordCap(lnv_params.initials));
        }

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.pref_title) | lnv_params.pref_title == ""))
        {
            lstr_pref_title = "";
        }
        else
        {
            lstr_pref_title = of_fix_quotes(PBSystemFunctions.WordCap(lnv_params.pref_title));
        }

        lstr_where = "";

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.company_name) | lnv_params.company_name == ""))
        {
            lstr_company_name = "";
        }
        else
        {
            lstr_company_name = PBSystemFunctions.WordCap(lnv_params.company_name);
            lstr_company_name = of_fix_quotes(lstr_company_name); // in a Level 2 or 3 account name there is the possibility to have quotes.
        }

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.email_address) | lnv_params.email_address == ""))
        {
            lstr_email = "";
        }
        else
        {
            lstr_email = of_fix_quotes(lnv_params.email_address);
        }

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.telephone) | lnv_params.telephone == ""))
        {
            lstr_telephone = "";
        }
        else
        {
            lstr_telephone = of_fix_quotes(lnv_params.telephone);
        }

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.mobile_no) | lnv_params.mobile_no == ""))
        {
            lstr_mobile_phone_no = "";
        }
        else
        {
            lstr_mobile_phone_no = of_fix_quotes(lnv_params.mobile_no);
        }

        if ((bool)(PBSystemFunctions.IsNull(lnv_params.work_phone) | lnv_params.work_phone == ""))
        {
            lstr_work_phone_no = "";
        }
        else
        {
            lstr_work_phone_no = of_fix_quotes(lnv_params.work_phone);
        }

        // ev_name uses different column names from nucname: the phones are home_1_phn, mobile_phn,
        // bus_phn and bus_fax, and middle_name is selected but no condition filters on it.
        lstr_select = "select name_num, surname, given_name, middle_name,  title, home_1_phn, " + " mobile_phn, bus_phn, bus_fax, email_adr from ev_name WHERE ";

        lstr_string = "";
        lstr_full_select = "";

        if (((bool)(lstr_surname != "")))
        {
            lstr_string = lstr_string + "surname like " + "'" + lstr_surname + "%' AND ";
        }

        if (((bool)(lstr_given_name != "")))
        {
            // The extra spaces before AND here and in the company condition do not affect the trim
            // below, because the text still ends with exactly " AND ".
            lstr_string = lstr_string + "given_name like " + "'" + lstr_given_name + "%'   AND ";
        }

        if (((bool)(lstr_initials != "")))
        {
            // As with nucname, initials and given names both filter given_name, so both prefixes
            // must match when both are filled.
            lstr_string = lstr_string + "given_name like " + "'" + lstr_initials + "%' AND ";
        }

        if (((bool)(lstr_pref_title != "")))
        {
            lstr_string = lstr_string + "title like " + "'" + lstr_pref_title + "%' AND ";
        }

        if (((bool)(lstr_company_name != "")))
        {
            lstr_string = lstr_string + "surname like " + "'" + lstr_company_name + "%'  AND ";
        }

        if (((bool)(lstr_email != "")))
        {
            // Email again matches anywhere in email_adr, while every other criterion matches only
            // as a prefix.
            lstr_string = lstr_string + "email_adr like " + "'%" + lstr_email + "%' AND ";
        }

        if (((bool)(lstr_telephone != "")))
        {
            // The space-stripped home, mobile, business and fax columns are ORed in parentheses,
            // so a row matches if any one of them starts with the telephone value.
            lstr_string = lstr_string + "(replace(home_1_phn,' ','') like " + "'" + lstr_telephone + "%' OR " +
            "replace(mobile_phn,' ','') like " + "'" + lstr_telephone + "%' OR " +
            "replace(bus_phn,' ','') like " + "'" + lstr_telephone + "%' OR " +
            "replace(bus_fax,' ','') like" + "'" + lstr_telephone + "%') AND ";
        }

        // Mobile and work inputs reuse the same four-column group as telephone, one group per
        // filled input, and all groups must match.
        if (((bool)(lstr_mobile_phone_no != "")))
        {
            lstr_string = lstr_string + "(replace(home_1_phn,' ','') like " + "'" + lstr_mobile_phone_no + "%' OR " +
            "replace(mobile_phn,' ','') like " + "'" + lstr_mobile_phone_no + "%' OR " +
            "replace(bus_phn,' ','') like " + "'" + lstr_mobile_phone_no + "%' OR " +
            "replace(bus_fax,' ','') like" + "'" + lstr_mobile_phone_no + "%') AND ";
        }

        if (((bool)(lstr_work_phone_no != "")))
        {
            lstr_string = lstr_string + "(replace(home_1_phn,' ','') like " + "'" + lstr_work_phone_no + "%' OR " +
            "replace(mobile_phn,' ','') like " + "'" + lstr_work_phone_no + "%' OR " +
            "replace(bus_phn,' ','') like " + "'" + lstr_work_phone_no + "%' OR " +
            "replace(bus_fax,' ','') like" + "'" + lstr_work_phone_no + "%') AND ";
        }

        // The list of criteria tested here must stay in step with the conditions built above, or a
        // search on a missing criterion alone would be treated as empty.
        if ((bool)(lstr_surname == "" & lstr_given_name == "" & lstr_initials == "" & lstr_pref_title == "" & lstr_where == "" & lstr_company_name == "" & lstr_telephone == "" & lstr_email == "" & lstr_mobile_phone_no == "" & lstr_work_phone_no == ""))
        {
            lstr_criteria = "";
        }
        else
        {
            // The same 1-based trim applies: the last five characters are checked for " AND " and
            // dropped, leaving the final condition intact.
            if (((bool)(PBSystemFunctions.Mid(lstr_string, PBSystemFunctions.Len(lstr_string) - 4, 5) == " AND ")))
            {
                lstr_criteria = PBSystemFunctions.Mid(lstr_string, 1, PBSystemFunctions.Len(lstr_string) - 5);
            }
            else
            {
                lstr_criteria = lstr_string;
            }

            // Ordering by surname, given_name and then name_num keeps rows with identical names in
            // a definite order.
            lstr_full_select = lstr_select + lstr_criteria + " ORDER BY surname ASC, given_name ASC, name_num ASC";
        }
    }
}
