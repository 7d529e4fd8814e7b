/*
 * Adds contact rows (name, title, phone numbers, email, company) to dw_comp_list, taken either
 * from a remote service through invo_zenlebex or from a SQL search over the NA_Associate tables.
 * The choice rests on istr_cloud_enabled, and the SQL path first loads its results into dw_list. A
 * shared loop then folds dw_list's rows, one per associate-communication pair, into one
 * dw_comp_list row per associate. It places each communication value in a column picked by the
 * type's position in il_com_type_id. Each added row is tagged with istr_prop_sys_name,
 * istr_prop_type, name_id "0" and order_no 2.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject
{

#region Methods

/// <summary>
/// Appends to dw_comp_list and never clears it here, so repeated calls accumulate rows. Search
/// criteria come from a_params, and a criterion that is null or empty is left out of the query.
/// </summary>
[PBFunction("of_ret_council_manager", PBModifier.None, PBFunctionType.Other)]
public virtual void of_ret_council_manager(c__name_search a_params)
{
    PBLong ll_rows = PBLong.DefaultValue;
    PBLong ll_row = PBLong.DefaultValue;
    PBLong ll_rec = PBLong.DefaultValue;
    PBLong ll_cntr = PBLong.DefaultValue;
    PBLong ll_old_val = PBLong.DefaultValue;
    PBLong li_find = PBLong.DefaultValue;
    PBLong li_count = PBLong.DefaultValue;
    PBLong ll_com_pos = PBLong.DefaultValue;
    PBInt li_com = PBInt.DefaultValue;
    PBInt li_com_id = PBInt.DefaultValue;
    PBString ls_surname = PBString.DefaultValue;
    PBString ls_title = PBString.DefaultValue;
    PBString ls_initials = PBString.DefaultValue;
    PBString ls_firstname = PBString.DefaultValue;
    PBString ls_company = PBString.DefaultValue;
    PBString ls_values = PBString.DefaultValue;
    PBString ls_email = PBString.DefaultValue;
    PBString ls_phone = PBString.DefaultValue;
    PBString ls_sql = PBString.DefaultValue;

    c__name_search lnv_params = (c__name_search)PBSession.GetCurrentSession().CreateInstance(typeof(c__name_search));
    c__prop_rating_list lnv_list = (c__prop_rating_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__prop_rating_list));
    // lnv_params is the working copy read by the SQL branch, while the cloud branch reads a_params
    // directly.
    lnv_params = PBSystemFunctions.PBClone(a_params);

    // Only the exact value "Y" selects the remote lookup; any other value falls through to the SQL
    // search.
    if (istr_cloud_enabled == "Y")
    {
        if (PBSystemFunctions.IsValid(invo_zenlebex) == true)
        {
            // The service receives istr_cm_com_id in full_name, which is written into the caller's
            // a_params object before the call.
            a_params.full_name = istr_cm_com_id;
            lnv_list = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_names(a_params, istr_prop_type, il_srch_limit, istr_cloud_url, "merit_user", istr_ra_data, istr_pt_data, istr_site));
        }

        // If invo_zenlebex is not valid, lnv_list stays the fresh instance created above, and an
        // empty prop_rating_dets array adds nothing.
        if (PBSystemFunctions.UpperBound(lnv_list.prop_rating_dets) > 0)
        {
            for (ll_rec = 1; ll_rec <= PBSystemFunctions.UpperBound(lnv_list.prop_rating_dets); ll_rec++)
            {
                ll_row = dw_comp_list.InsertRow(0);
                dw_comp_list.SetItem(ll_row, "surname", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).surname);
                dw_comp_list.SetItem(ll_row, "given_names", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).given_name);
                dw_comp_list.SetItem(ll_row, "title", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).title);
                // Initials here are the first character of the surname, e.g. "Smith" gives "S";
                // the SQL path below takes them from the first name instead.
                dw_comp_list.SetItem(ll_row, "initials", PBSystemFunctions.Mid(((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).surname, 1, 1));
                dw_comp_list.SetItem(ll_row, "telephone", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).telephone);
                dw_comp_list.SetItem(ll_row, "work_phone", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).work_phone);
                dw_comp_list.SetItem(ll_row, "mobile_phone", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).mobile_phone);
                dw_comp_list.SetItem(ll_row, "fax_no", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).fax_no);
                dw_comp_list.SetItem(ll_row, "email", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).email);
                dw_comp_list.SetItem(ll_row, "company_name", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).company_name);
                dw_comp_list.SetItem(ll_row, "name_origin", istr_prop_sys_name);
                dw_comp_list.SetItem(ll_row, "name_origin_code", istr_prop_type);
                dw_comp_list.SetItem(ll_row, "name_ctr", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_rec]).name_ctr);
                // name_ctr comes from the service result, while name_id and order_no get the same
                // fixed values the SQL path uses.
                dw_comp_list.SetItem(ll_row, "name_id", "0");
                dw_comp_list.SetItem(ll_row, "order_no", 2);
            }
        }
    }
    else
    {
        // Each criterion treats null and "" alike as absent; otherwise WordCap capitalises each
        // word, e.g. "smith" becomes "Smith", and of_fix_quotes makes the value fit inside a
        // quoted SQL literal.
        if (PBSystemFunctions.IsNull(lnv_params.surname) | lnv_params.surname == "")
        {
            ls_surname = "";
        }
        else
        {
            ls_surname = PBSystemFunctions.WordCap(lnv_params.surname);
            ls_surname = of_fix_quotes(ls_surname);	/* replaces ' with '' in names */
        }

        if (PBSystemFunctions.IsNull(lnv_params.given_names) | lnv_params.given_names == "")
        {
            ls_firstname = "";
        }
        else
        {
            ls_firstname = PBSystemFunctions.WordCap(lnv_params.given_names);
            ls_firstname = of_fix_quotes(ls_firstname);
        }

        if (PBSystemFunctions.IsNull(lnv_params.initials) | lnv_params.initials == "")
        {
            ls_initials = "";
        }
        else
        {
            // Initials are matched as a prefix of FirstName, the same column the given-names
            // criterion uses.
            ls_initials = PBSystemFunctions.WordCap(lnv_params.initials);
            ls_initials = of_fix_quotes(ls_initials);
        }

        if (PBSystemFunctions.IsNull(lnv_params.pref_title) | lnv_params.pref_title == "")
        {
            ls_title = "";
        }
        else
        {
            ls_title = PBSystemFunctions.WordCap(lnv_params.pref_title);
            ls_title = of_fix_quotes(ls_title);
        }

        ls_company = "";

        if (PBSystemFunctions.IsNull(lnv_params.company_name) | lnv_params.company_name == "")
        {
            ls_company = "";
        }
        else
        {
            ls_company = PBSystemFunctions.WordCap(lnv_params.company_name);
            ls_company = of_fix_quotes(ls_company);	/* replaces ' with '' in names */
        }

        if (PBSystemFunctions.IsNull(lnv_params.email_address) | lnv_params.email_address == "")
        {
            ls_email = "";
        }
        else
        {
            ls_email = lnv_params.email_address;
        }

        if (PBSystemFunctions.IsNull(lnv_params.telephone) | lnv_params.telephone == "")
        {
            ls_phone = "";
        }
        else
        {
            // The phone is only quote-fixed, not case-changed, and is compared with stored values
            // that have their spaces removed.
            ls_phone = of_fix_quotes(lnv_params.telephone);
        }

        // The LEFT JOINs give one row per associate-communication pair, and an associate with no
        // communications still appears once with a null CommunicationTypeID and Value. The
        // trailing WHERE is kept only when at least one criterion is set.
        ls_sql = "SELECT NA_Associate.AssociateID, NA_Associate.FirstName, NA_Associate.LastName, NA_Associate.Title, " +
					"NA_Associate.CompanyName, NA_Communication.CommunicationTypeID, NA_Communication.Value " +
					" FROM NA_Associate LEFT OUTER JOIN NA_AssociateCommunicationMap ON NA_Associate.AssociateID = NA_AssociateCommunicationMap.AssociateID " +
					" LEFT OUTER JOIN NA_Communication ON NA_AssociateCommunicationMap.CommunicationID = NA_Communication.CommunicationID WHERE ";

        ls_values = "";
        if (ls_surname != "")
        {
            // Each criterion becomes an upper-cased prefix match ending in " AND ", e.g. surname
            // "smith" gives Upper(NA_Associate.LastName) like 'SMITH%' AND.
            ls_values = ls_values + "Upper(NA_Associate.LastName) like " + "'" + PBSystemFunctions.Upper(ls_surname) + "%' AND ";
        }
        if (ls_firstname != "")
        {
            ls_values = ls_values + "Upper(NA_Associate.FirstName) like " + "'" + PBSystemFunctions.Upper(ls_firstname) + "%' AND ";
        }
        if (ls_initials != "")
        {
            ls_values = ls_values + "Upper(NA_Associate.FirstName) like " + "'" + PBSystemFunctions.Upper(ls_initials) + "%' AND ";
        }
        if (ls_title != "")
        {
            ls_values = ls_values + "Upper(NA_Associate.Title) like " + "'" + PBSystemFunctions.Upper(ls_title) + "%' AND ";
        }
        if (ls_company != "")
        {
            ls_values = ls_values + "Upper(NA_Associate.CompanyName) like " + "'" + PBSystemFunctions.Upper(ls_company) + "%' AND ";
        }
        if (ls_phone != "")
        {
            // The phone clause is wrapped in parentheses and adds the type filter from
            // istr_com_type_id. It ends without " AND ", so the trim below leaves it untouched.
            ls_values = ls_values + "(replace(NA_Communication.Value,' ','') like " + "'" + ls_phone + "%' AND NA_Communication.CommunicationTypeID IN (" + istr_com_type_id + "))";
        }

        // With no criteria the query is rebuilt without WHERE; ls_values is still "", so the
        // append below adds only the ORDER BY.
        if (ls_surname == "" & ls_firstname == "" & ls_initials == "" & ls_title == "" & ls_company == "" & ls_phone == "") //Yes they are all empty so no where clause please.
        {
            ls_sql = "SELECT NA_Associate.AssociateID, NA_Associate.FirstName, NA_Associate.LastName, NA_Associate.Title, " +
						"NA_Associate.CompanyName, NA_Communication.CommunicationTypeID, NA_Communication.Value " +
						" FROM NA_Associate LEFT OUTER JOIN NA_AssociateCommunicationMap ON NA_Associate.AssociateID = NA_AssociateCommunicationMap.AssociateID " +
						" LEFT OUTER JOIN NA_Communication ON NA_AssociateCommunicationMap.CommunicationID = NA_Communication.CommunicationID";
        }
        else
        {
            // Mid from Len-4 for 5 characters reads the last five characters; for a 40-character
            // ls_values that is characters 36 to 40. When they are " AND ", the dangling connector
            // is cut by keeping the first Len-5 characters.
            if (PBSystemFunctions.Mid(ls_values, PBSystemFunctions.Len(ls_values) - 4, 5) == " AND ")
            {
                ls_values = PBSystemFunctions.Mid(ls_values, 1, PBSystemFunctions.Len(ls_values) - 5);
            }
        }
        // Ordering by AssociateID first keeps all rows of one associate adjacent, which the merge
        // loop below depends on.
        ls_sql = ls_sql + ls_values + " ORDER BY NA_Associate.AssociateID ASC,NA_Associate.LastName ASC, NA_Associate.FirstName ASC";

        // The DataObject is set before SetTransObject and SetSQLSelect because changing it
        // replaces the DataWindow's definition. The new SQL then replaces the stored select before
        // Retrieve runs against proptransobj.
        dw_list.DataObject = PBSystemFunctions.Lower("d_rs_chk_cm_name_list");
        dw_list.SetTransObject(proptransobj);
        li_count = (PBLong)dw_list.SetSQLSelect(ls_sql);

        ll_rows = dw_list.Retrieve();
    }

    // Runs after either branch and reads whatever rows dw_list holds at this point.
    if (dw_list.RowCount() > 0)
    {
        for (ll_cntr = 1; ll_cntr <= dw_list.RowCount(); ll_cntr++)
        {
            li_find = (PBLong)dw_list.GetItemNumber(ll_cntr, "associateid");
            // A new dw_comp_list row is started only when AssociateID differs from the previous
            // dw_list row. Later rows for the same associate fill more columns of that same
            // ll_row, so IDs 5, 5, 9 insert two rows.
            if (li_find != ll_old_val)
            {
                ll_row = dw_comp_list.InsertRow(0);
                dw_comp_list.SetItem(ll_row, "surname", dw_list.GetItemString(ll_cntr, "lastname"));
                dw_comp_list.SetItem(ll_row, "given_names", dw_list.GetItemString(ll_cntr, "firstname"));
                dw_comp_list.SetItem(ll_row, "title", dw_list.GetItemString(ll_cntr, "title"));
                dw_comp_list.SetItem(ll_row, "initials", PBSystemFunctions.Mid(dw_list.GetItemString(ll_cntr, "firstname"), 1, 1));
            }

            // A null or zero type, as from an associate without communications, skips column
            // placement, but the common columns below are still set.
            li_com = (PBInt)dw_list.GetItemNumber(ll_cntr, "communicationtypeid");
            if (!(PBSystemFunctions.IsNull(li_com) | li_com == 0))
            {
                // A linear search for the type's 1-based position in il_com_type_id. On a match
                // the break leaves ll_rec at that index; otherwise ll_rec ends one past
                // UpperBound.
                for (ll_rec = 1; ll_rec <= PBSystemFunctions.UpperBound(il_com_type_id); ll_rec++)
                {
                    li_com_id = (PBInt)(PBLong)il_com_type_id[ll_rec];
                    if (li_com_id == li_com)
                    {
                        break;
                    }
                }
                ll_com_pos = ll_rec;
                // Position maps to column: 1 telephone, 2 work_phone, 3 mobile_phone, 4 fax_no, 5
                // email, and other positions write nothing. E.g. with il_com_type_id {3,7,...},
                // type 7 gives position 2, so the value goes to work_phone.
                if (ll_com_pos == 1)
                {
                    dw_comp_list.SetItem(ll_row, "telephone", dw_list.GetItemString(ll_cntr, "value"));
                }
                else if (ll_com_pos == 2)
                {
                    dw_comp_list.SetItem(ll_row, "work_phone", dw_list.GetItemString(ll_cntr, "value"));
                }
                else if (ll_com_pos == 3)
                {
                    dw_comp_list.SetItem(ll_row, "mobile_phone", dw_list.GetItemString(ll_cntr, "value"));
                }
                else if (ll_com_pos == 4)
                {
                    dw_comp_list.SetItem(ll_row, "fax_no", dw_list.GetItemString(ll_cntr, "value"));
                }
                else if (ll_com_pos == 5)
                {
                    dw_comp_list.SetItem(ll_row, "email", dw_list.GetItemString(ll_cntr, "value"));
                }
            }

            // These columns are rewritten with the same values on every dw_list row of the
            // associate. ll_rec is reused here to hold the AssociateID that is written to
            // name_ctr.
            dw_comp_list.SetItem(ll_row, "company_name", dw_list.GetItemString(ll_cntr, "companyname"));
            dw_comp_list.SetItem(ll_row, "name_origin", istr_prop_sys_name);
            dw_comp_list.SetItem(ll_row, "name_origin_code", istr_prop_type);
            ll_rec = (PBLong)dw_list.GetItemNumber(ll_cntr, "associateid");
            dw_comp_list.SetItem(ll_row, "name_ctr", ll_rec);
            dw_comp_list.SetItem(ll_row, "name_id", "0");
            dw_comp_list.SetItem(ll_row, "order_no", 2);

            // Remembering this row's ID lets the next pass tell whether its row belongs to the
            // same associate.
            ll_old_val = li_find;
        }
    }
}
#endregion

}
