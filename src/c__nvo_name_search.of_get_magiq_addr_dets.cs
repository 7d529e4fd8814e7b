/*
 * Fills the address list datawindow dw_addr_list with candidate addresses for the customer held in
 * il_name_ctr. When istr_cloud_enabled is "Y", the addresses come from a property rating service
 * object: each returned detail becomes one appended row, and the method then returns. Otherwise
 * one embedded select reads the customer's postal and street address lines through
 * of_sql_select_into on proptransobj. The street address and then the postal address are each
 * split, cleaned and matched against ra_view_merit for a property and assessment id. Each is then
 * appended as a row through of_set_addr_list_item. This method only appends rows and never clears
 * ones already in dw_addr_list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__nvo_name_search : PBNonVisualObject {

    /// <summary>
    /// Type tags passed to of_sql_select_into, one per selected column, so PBSQL.Select knows how
    /// to read each output value.
    /// </summary>
    private const PBDataType SQLTYPE_LONG = PBDataType.Long;
    private const PBDataType SQLTYPE_STRING = PBDataType.String;

    /// <summary>
    /// Takes no arguments and returns nothing. Its inputs are instance state such as il_name_ctr,
    /// istr_cloud_enabled, istr_prop_type and istr_prop_sys_name, and its only output is the rows
    /// it appends to dw_addr_list. A failed select or a missing customer row ends it with no rows
    /// added.
    /// </summary>
    [PBFunction("of_get_magiq_addr_dets", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_get_magiq_addr_dets() {
        //
        // Function: public void of_get_magiq_addr_dets ()
        //
        // Arguments:
        // ----------
        //
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_this_row = PBLong.DefaultValue;
        PBLong ll_address_ctr = PBLong.DefaultValue;
        PBLong ll_property_id = PBLong.DefaultValue;
        PBString ls_house_no_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_locality_name = PBString.DefaultValue;
        PBString ls_house_no = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_prop_no = PBString.DefaultValue;
        PBString ls_conf_ind = PBString.DefaultValue;
        PBString ls_assessment_id = PBString.DefaultValue;
        PBString ls_street_like = PBString.DefaultValue;
        PBString ls_postal_addr_1 = PBString.DefaultValue;
        PBString ls_postal_addr_2 = PBString.DefaultValue;
        PBString ls_postal_addr_3 = PBString.DefaultValue;
        PBString ls_postal_addr_4 = PBString.DefaultValue;
        PBString ls_postal_postcode = PBString.DefaultValue;
        PBString ls_street_addr_1 = PBString.DefaultValue;
        PBString ls_street_addr_2 = PBString.DefaultValue;
        PBString ls_street_addr_3 = PBString.DefaultValue;
        PBString ls_street_addr_4 = PBString.DefaultValue;
        PBString ls_street_postcode = PBString.DefaultValue;
        PBString ls_address = PBString.DefaultValue;
        // Created up front so the size test below still has an instance to read when the service
        // object is not valid and the service call is skipped.
        c__prop_rating_list lstr_prop_rating_addr = (c__prop_rating_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
        object[] la_into;

        //
        // Code
        //
        if ((bool) (istr_cloud_enabled == new PBString("Y"))) {
            if ((bool) (PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))) {
                // The service is asked with the customer id, the property type, the cloud url, a
                // fixed user name and the data and site settings held on this object.
                lstr_prop_rating_addr = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_address(il_name_ctr, istr_prop_type, istr_cloud_url, new PBString("merit_user"), istr_ra_data, istr_pt_data, istr_site));
            }
            // An empty result adds no rows, and the method still returns without falling through
            // to the database lookup below.
            if ((bool) (PBSystemFunctions.UpperBound(lstr_prop_rating_addr.prop_rating_dets) > new PBInt(0))) {
                // PowerBuilder arrays are 1-based, so the counter runs from 1 up to and including
                // UpperBound.
                for (ll_address_ctr = new PBInt(1); (bool) (ll_address_ctr <= PBSystemFunctions.UpperBound(lstr_prop_rating_addr.prop_rating_dets)); ll_address_ctr += 1) {
                    // InsertRow(0) appends a new row after the last one and returns its number,
                    // which every SetItem below targets.
                    ll_this_row = dw_addr_list.InsertRow(new PBInt(0));
                    dw_addr_list.SetItem(ll_this_row, new PBString("house_number"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).house_number);
                    dw_addr_list.SetItem(ll_this_row, new PBString("house_no_suffix"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).house_suffix);
                    dw_addr_list.SetItem(ll_this_row, new PBString("street_name"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).street_name);
                    dw_addr_list.SetItem(ll_this_row, new PBString("type_name"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).street_type);
                    dw_addr_list.SetItem(ll_this_row, new PBString("locality_name"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).locality_name);
                    dw_addr_list.SetItem(ll_this_row, new PBString("postcode"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).postcode);
                    dw_addr_list.SetItem(ll_this_row, new PBString("property_no"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).property_no);
                    dw_addr_list.SetItem(ll_this_row, new PBString("address_ctr"), ((c__prop_rating_details) lstr_prop_rating_addr.prop_rating_dets[ll_address_ctr]).address_ctr);
                    // Unlike the columns above, these two come from instance state and are the
                    // same for every row of one call.
                    dw_addr_list.SetItem(ll_this_row, new PBString("prop_name"), istr_prop_sys_name);
                    dw_addr_list.SetItem(ll_this_row, new PBString("prop_sys"), istr_prop_type);
                    // Cloud rows carry address_id as the string "0" and order_no 2. The database
                    // path below sets address_id to a numeric 0 and leaves order_no unset.
                    dw_addr_list.SetItem(ll_this_row, new PBString("address_id"), new PBString("0"));
                    dw_addr_list.SetItem(ll_this_row, new PBString("order_no"), new PBInt(2));
                }
            }
            return;
        }

        //  From the name get the physical address   
        la_into = new object[] { ls_postal_addr_1, ls_postal_addr_2, ls_postal_addr_3, ls_postal_addr_4, ls_postal_postcode, ls_street_addr_1, ls_street_addr_2, ls_street_addr_3, ls_street_addr_4, ls_street_postcode };
        // The SQL fragments surround the single argument, so the statement runs as the first
        // fragment, then il_name_ctr, then the trailing space. The ten output slots match the ten
        // selected columns in order. They are read back from la_into just below because
        // of_sql_select_into writes its results into that array, not into the local variables.
        of_sql_select_into(
            new string[] { "select distinct postal_address_1,postal_address_2,postal_address_3,postal_address_4,postal_address_postcode,   street_address_1,street_address_2,street_address_3,street_address_4,street_address_postcode     from vn_view_merit_customers    where customer_id = ", " " },
            new object[] { il_name_ctr },
            la_into,
            new PBDataType[] { SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING, SQLTYPE_STRING });
        ls_postal_addr_1 = (PBString) la_into[0];
        ls_postal_addr_2 = (PBString) la_into[1];
        ls_postal_addr_3 = (PBString) la_into[2];
        ls_postal_addr_4 = (PBString) la_into[3];
        ls_postal_postcode = (PBString) la_into[4];
        ls_street_addr_1 = (PBString) la_into[5];
        ls_street_addr_2 = (PBString) la_into[6];
        ls_street_addr_3 = (PBString) la_into[7];
        ls_street_addr_4 = (PBString) la_into[8];
        ls_street_postcode = (PBString) la_into[9];
        // SQLCode is read straight after the select. Any non-zero value, such as not found or an
        // error, ends the method with no rows added.
        ll_sqlcode = proptransobj.SQLCode;
        if ((bool) (ll_sqlcode != new PBInt(0))) {
            return;
        }
        // Nulls become empty strings so the empty tests and concatenations below behave. In
        // PowerBuilder a comparison or concatenation involving null yields null.
        if ((bool) (PBSystemFunctions.IsNull(ls_postal_addr_1))) {
            ls_postal_addr_1 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_postal_addr_2))) {
            ls_postal_addr_2 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_postal_addr_3))) {
            ls_postal_addr_3 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_postal_addr_4))) {
            ls_postal_addr_4 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_postal_postcode))) {
            ls_postal_postcode = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_street_addr_1))) {
            ls_street_addr_1 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_street_addr_2))) {
            ls_street_addr_2 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_street_addr_3))) {
            ls_street_addr_3 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_street_addr_4))) {
            ls_street_addr_4 = new PBString("");
        }
        if ((bool) (PBSystemFunctions.IsNull(ls_street_postcode))) {
            ls_street_postcode = new PBString("");
        }
        // With neither a street nor a postal first line there is nothing to split, so no row is
        // added.
        if ((bool) (ls_street_addr_1 == new PBString("") & ls_postal_addr_1 == new PBString(""))) {
            return;
        }

        //Street address first
        if ((bool) (ls_street_addr_1 != new PBString(""))) {
            // of_split_address fills the house number, suffix, street name and street type through
            // its ref arguments from the first street line. The second street line is taken as the
            // locality.
            of_split_address(ls_street_addr_1, ref ls_house_no, ref ls_house_no_suffix, ref ls_street_name, ref ls_street_type);
            ls_locality_name = ls_street_addr_2;
            ls_postcode = ls_street_postcode;

            //Remove the state from the locality
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" VIC "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" NSW "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" SA "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" WA "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" QLD "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }

            //Check for null's
            if ((bool) (PBSystemFunctions.IsNull(ls_house_no) | ls_house_no == new PBString("") | !PBSystemFunctions.IsNumber(ls_house_no))) {
                ls_house_no = of_strip_house_no(ls_house_no_suffix);
            }
            // An empty suffix takes the house number, so the lookup below uses the plain number. A
            // non-empty suffix is cut to its first 25 characters.
            if ((bool) (PBSystemFunctions.IsNull(ls_house_no_suffix) | ls_house_no_suffix == new PBString(""))) {
                ls_house_no_suffix = ls_house_no;
            } else {
                ls_house_no_suffix = PBSystemFunctions.Mid(ls_house_no_suffix, new PBInt(1), new PBInt(25));
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_street_name))) {
                ls_street_name = new PBString("");
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_street_type))) {
                ls_street_type = new PBString("");
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_locality_name))) {
                ls_locality_name = new PBString("");
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_postcode))) {
                ls_postcode = new PBString("");
            }
            // Trim and WordCap normalise spacing and case, so the values written to the row and
            // used in the lookup are in title case; for example "HIGH" becomes "High".
            ls_street_name = PBSystemFunctions.Trim(ls_street_name);
            ls_street_type = PBSystemFunctions.Trim(ls_street_type);
            ls_locality_name = PBSystemFunctions.Trim(ls_locality_name);
            ls_postcode = PBSystemFunctions.Trim(ls_postcode);
            ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
            ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
            ls_locality_name = PBSystemFunctions.WordCap(ls_locality_name);

            //check with the house no. first
            ll_property_id = new PBInt(0);
            ls_assessment_id = new PBString("");
            // Matches on the street name plus the first letter of the street type. For example
            // "High" and "Street" give "High S%", which LIKE matches against both "High St" and
            // "High Street".
            ls_street_like = ls_street_name + new PBString(" ") + PBSystemFunctions.Mid(ls_street_type, new PBInt(1), new PBInt(1)) + new PBString("%");
            // The suffix is empty here only when the house number was empty too, so this branch
            // looks for a property with no house number.
            if ((bool) (ls_house_no_suffix == new PBString(""))) {
                la_into = new object[] { ll_property_id, ls_assessment_id };
                // Three fragments surround two arguments, the LIKE pattern and the locality, which
                // are bound in that order.
                of_sql_select_into(
                    new string[] { "select property_id,assessment_id     from ra_view_merit    where house_no is null and street_address_1 like ", " and street_address_2 = ", "    " },
                    new object[] { ls_street_like, ls_locality_name },
                    la_into,
                    new PBDataType[] { SQLTYPE_LONG, SQLTYPE_STRING });
                ll_property_id = (PBLong) la_into[0];
                ls_assessment_id = (PBString) la_into[1];
            } else {
                la_into = new object[] { ll_property_id, ls_assessment_id };
                // house_no is compared with the suffix value, which by now holds either the suffix
                // text or the plain house number.
                of_sql_select_into(
                    new string[] { "select property_id,assessment_id     from ra_view_merit    where house_no = ", " and street_address_1 like ", " and street_address_2 = ", "    " },
                    new object[] { ls_house_no_suffix, ls_street_like, ls_locality_name },
                    la_into,
                    new PBDataType[] { SQLTYPE_LONG, SQLTYPE_STRING });
                ll_property_id = (PBLong) la_into[0];
                ls_assessment_id = (PBString) la_into[1];
            }
            // Only a matched property supplies the assessment id shown as property_no. Otherwise
            // the column is left blank.
            if ((bool) (ll_property_id != new PBInt(0))) {
                ls_prop_no = ls_assessment_id;
            } else {
                ls_prop_no = new PBString("");
            }
            // address_ctr receives the matched property_id, or 0 when none matched, and prop_sys
            // is fixed to "X" for rows built on this path.
            ll_this_row = dw_addr_list.InsertRow(new PBInt(0));
            of_set_addr_list_item(ll_this_row, "house_number", ls_house_no);
            of_set_addr_list_item(ll_this_row, "house_no_suffix", ls_house_no_suffix);
            of_set_addr_list_item(ll_this_row, "street_name", ls_street_name);
            of_set_addr_list_item(ll_this_row, "type_name", ls_street_type);
            of_set_addr_list_item(ll_this_row, "locality_name", ls_locality_name);
            of_set_addr_list_item(ll_this_row, "postcode", ls_postcode);
            of_set_addr_list_item(ll_this_row, "property_no", ls_prop_no);
            of_set_addr_list_item(ll_this_row, "address_id", new PBInt(0));
            of_set_addr_list_item(ll_this_row, "address_ctr", ll_property_id);
            of_set_addr_list_item(ll_this_row, "conf_ind", ls_conf_ind);
            of_set_addr_list_item(ll_this_row, "prop_sys", new PBString("X"));
            of_set_addr_list_item(ll_this_row, "prop_name", istr_prop_sys_name);
        }

        //then the postal address
        if ((bool) (ls_postal_addr_1 != new PBString(""))) {
            if ((bool) (ls_postal_addr_4 != new PBString(""))) {
                ls_address = ls_postal_addr_1 + new PBString(" ") + ls_postal_addr_2 + new PBString(" ") + ls_postal_addr_3;
                ls_locality_name = ls_postal_addr_4;
            } else {
                if ((bool) (ls_postal_addr_3 != new PBString(""))) {
                    ls_address = ls_postal_addr_1 + new PBString(" ") + ls_postal_addr_2;
                    ls_locality_name = ls_postal_addr_3;
                } else {
                    if ((bool) (ls_postal_addr_2 != new PBString(""))) {
                        ls_address = ls_postal_addr_1;
                        ls_locality_name = ls_postal_addr_2;
                    }
                }
            }
            // From here the postal address goes through the same state removal, cleanup, lookup
            // and row insert as the street address, but with the postal postcode.
            of_split_address(ls_address, ref ls_house_no, ref ls_house_no_suffix, ref ls_street_name, ref ls_street_type);
            ls_postcode = ls_postal_postcode;

            //Remove the state from the locality
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" VIC "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" NSW "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" SA "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" WA "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }
            ll_pos = PBSystemFunctions.LastPos(ls_locality_name + new PBString(" "), new PBString(" QLD "));
            if ((bool) (ll_pos > new PBInt(0))) {
                ls_locality_name = PBSystemFunctions.Mid(ls_locality_name, new PBInt(1), ll_pos);
            }

            //Check for null's
            if ((bool) (PBSystemFunctions.IsNull(ls_house_no) | ls_house_no == new PBString("") | !PBSystemFunctions.IsNumber(ls_house_no))) {
                ls_house_no = of_strip_house_no(ls_house_no_suffix);
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_house_no_suffix) | ls_house_no_suffix == new PBString(""))) {
                ls_house_no_suffix = ls_house_no;
            } else {
                ls_house_no_suffix = PBSystemFunctions.Mid(ls_house_no_suffix, new PBInt(1), new PBInt(25));
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_street_name))) {
                ls_street_name = new PBString("");
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_street_type))) {
                ls_street_type = new PBString("");
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_locality_name))) {
                ls_locality_name = new PBString("");
            }
            if ((bool) (PBSystemFunctions.IsNull(ls_postcode))) {
                ls_postcode = new PBString("");
            }
            ls_street_name = PBSystemFunctions.Trim(ls_street_name);
            ls_street_type = PBSystemFunctions.Trim(ls_street_type);
            ls_locality_name = PBSystemFunctions.Trim(ls_locality_name);
            ls_postcode = PBSystemFunctions.Trim(ls_postcode);
            ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
            ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
            ls_locality_name = PBSystemFunctions.WordCap(ls_locality_name);

            //check with the house no. first
            ll_property_id = new PBInt(0);
            ls_assessment_id = new PBString("");
            // Same LIKE pattern as above, built from the postal street name and street type.
            ls_street_like = ls_street_name + new PBString(" ") + PBSystemFunctions.Mid(ls_street_type, new PBInt(1), new PBInt(1)) + new PBString("%");
            if ((bool) (ls_house_no_suffix == new PBString(""))) {
                la_into = new object[] { ll_property_id, ls_assessment_id };
                of_sql_select_into(
                    new string[] { "select property_id,assessment_id     from ra_view_merit    where house_no is null and street_address_1 like ", " and street_address_2 = ", "    " },
                    new object[] { ls_street_like, ls_locality_name },
                    la_into,
                    new PBDataType[] { SQLTYPE_LONG, SQLTYPE_STRING });
                ll_property_id = (PBLong) la_into[0];
                ls_assessment_id = (PBString) la_into[1];
            } else {
                la_into = new object[] { ll_property_id, ls_assessment_id };
                of_sql_select_into(
                    new string[] { "select property_id,assessment_id     from ra_view_merit    where house_no = ", " and street_address_1 like ", " and street_address_2 = ", "    " },
                    new object[] { ls_house_no_suffix, ls_street_like, ls_locality_name },
                    la_into,
                    new PBDataType[] { SQLTYPE_LONG, SQLTYPE_STRING });
                ll_property_id = (PBLong) la_into[0];
                ls_assessment_id = (PBString) la_into[1];
            }
            // As above, property_no shows the assessment id only when a property was matched.
            if ((bool) (ll_property_id != new PBInt(0))) {
                ls_prop_no = ls_assessment_id;
            } else {
                ls_prop_no = new PBString("");
            }
            // A second row is appended here, so a customer with both addresses gets a street row
            // followed by a postal row.
            ll_this_row = dw_addr_list.InsertRow(new PBInt(0));
            of_set_addr_list_item(ll_this_row, "house_number", ls_house_no);
            of_set_addr_list_item(ll_this_row, "house_no_suffix", ls_house_no_suffix);
            of_set_addr_list_item(ll_this_row, "street_name", ls_street_name);
            of_set_addr_list_item(ll_this_row, "type_name", ls_street_type);
            of_set_addr_list_item(ll_this_row, "locality_name", ls_locality_name);
            of_set_addr_list_item(ll_this_row, "postcode", ls_postcode);
            of_set_addr_list_item(ll_this_row, "property_no", ls_prop_no);
            of_set_addr_list_item(ll_this_row, "address_id", new PBInt(0));
            of_set_addr_list_item(ll_this_row, "address_ctr", ll_property_id);
            of_set_addr_list_item(ll_this_row, "conf_ind", ls_conf_ind);
            of_set_addr_list_item(ll_this_row, "prop_sys", new PBString("X"));
            of_set_addr_list_item(ll_this_row, "prop_name", istr_prop_sys_name);
        }
    }

    // Runs an embedded select with bound arguments on the property transaction; the selected values are written back into aa_into.
    private void of_sql_select_into(string[] as_sql, object[] aa_args, object[] aa_into, PBDataType[] at_types) {
        // Runtime handle of the current session, which is passed to PBSQL.Select.
        IntPtr ll_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Two parallel arrays hold the same IPBValue references in the same order. One is bound
        // into the DBStatement text and the other is passed to PBSQL.Select. Each argument must
        // already be a PowerBuilder value, or the cast fails.
        IPBValue[] lv_stmt_args = new IPBValue[aa_args.Length];
        IPBValue[] lv_args = new IPBValue[aa_args.Length];
        for (int li_arg = 0; li_arg < aa_args.Length; li_arg++) {
            lv_stmt_args[li_arg] = (IPBValue) aa_args[li_arg];
            lv_args[li_arg] = (IPBValue) aa_args[li_arg];
        }
        // There is one output slot and one DBOutputVarInfo per into-entry, and their count must
        // match the selected columns and at_types.
        IPBValue[] lv_into = new IPBValue[aa_into.Length];
        DBOutputVarInfo[] lnv_out_info = new DBOutputVarInfo[aa_into.Length];
        for (int li_col = 0; li_col < aa_into.Length; li_col++) {
            lv_into[li_col] = (IPBValue) aa_into[li_col];
            lnv_out_info[li_col] = new DBOutputVarInfo(false);
        }
        // The inner DBStatement pairs the SQL fragments with the arguments. With one more fragment
        // than arguments, as every caller passes, the text runs fragment, argument, fragment and
        // so on.
        DBStatement lnv_statement = new DBStatement(new DBStatement(as_sql, lv_stmt_args), lnv_out_info);
        // Runs on proptransobj, whose SQLCode the caller checks afterwards.
        PBSQL.Select(ll_rtthis, lnv_statement, lv_args, lv_into, at_types, proptransobj);
        // Copies the results back into the caller's array. Callers read from aa_into after this
        // returns, not from their original local variables.
        for (int li_col = 0; li_col < aa_into.Length; li_col++) {
            aa_into[li_col] = lv_into[li_col];
        }
    }

    // Sets a column of the address list in the primary buffer.
    private void of_set_addr_list_item(PBLong al_row, string as_column, PBAny aa_value) {
        // The row is wrapped in a one-element array because the dot-notation indexer on the
        // datawindow Object takes a row list, with the buffer selected by the second index.
        PBLong[] ll_rows = new PBLong[] { al_row };
        ((PBExtObject) dw_addr_list.Object)[new PBString(as_column), new PBUInt((ushort) 1), new PBUnboundedLongArray(ll_rows)] = aa_value;
    }
}
