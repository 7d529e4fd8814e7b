/*
 * Searches parcel addresses when the property system is "W" and appends matches to
 * ist_search_list.search_dets. A dynamic query built from the trimmed istr_part1 and istr_part2
 * collects parcel numbers through cursor c2 on proptransobj, capped by il_limit. For each parcel,
 * the address is read from av_prop_address and the assessment from av_property. A parcel is
 * skipped when its assessment number already appears in sr_new_address, checked through sqlca.
 * Each remaining parcel becomes a c__search_details entry with a Base64 description. Any failed
 * lookup ends the method, and entries added before it stay in the list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// IDE pbgroup c__nvo_search 
/// </summary>
public partial class c__nvo_search : PBNonVisualObject
{
    // methods
    [PBFunctionAttribute("of_get_authority_addrs_ass", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_get_authority_addrs_ass()
    {
        PBLong ll_parcel_number = PBLong.DefaultValue;
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong ll_rtncode = PBLong.DefaultValue;
        PBLong ll_cur_parcel_number = PBLong.DefaultValue;
        PBUnboundedLongArray la_parcel_number = new PBUnboundedLongArray();
        PBLong ll_upperbound = PBLong.DefaultValue;
        PBLong ll_house_num = PBLong.DefaultValue;
        PBLong ll_property_no = PBLong.DefaultValue;
        PBLong ll_parcel_houseno = PBLong.DefaultValue;
        PBString ls_tablename = PBString.DefaultValue;
        PBString ls_part1 = PBString.DefaultValue;
        PBString ls_part2 = PBString.DefaultValue;
        PBString ls_part3 = PBString.DefaultValue;
        PBString ls_part4 = PBString.DefaultValue;
        PBString ls_prop_string = PBString.DefaultValue;
        PBString ls_new_venue_insert = PBString.DefaultValue;
        PBString ls_house_result = PBString.DefaultValue;
        PBString ls_db_house = PBString.DefaultValue;
        PBString ls_streetname_result = PBString.DefaultValue;
        PBString ls_streettype_result = PBString.DefaultValue;
        PBString ls_suburb_result = PBString.DefaultValue;
        PBString ls_postcode_result = PBString.DefaultValue;
        PBString ls_property_num = PBString.DefaultValue;
        PBString ls_venue = PBString.DefaultValue;
        // One details instance is filled again for every parcel that is added, and each pass
        // stores a PBClone of it in the result list.
        c__search_details lstr_det_temp = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor c2 = null;
        DBCursor c3 = null;
        IPBValue[] lva_fetch;
        IPBValue[] lva_address;
        IPBValue[] lva_assessment;
        IPBValue[] lva_venue;

        // The first branch is empty, so nothing runs unless istr_property_sys is exactly "W".
        if ((bool)(this.istr_property_sys != new PBString("W")))
        {
        }
        else
        {
            ls_tablename = new PBString("Property&Rating(Assess) Address");
            ls_part1 = PBSystemFunctions.Trim(this.istr_part1);
            ls_part2 = PBSystemFunctions.Trim(this.istr_part2);
            ls_part3 = PBSystemFunctions.Trim(this.istr_part3);
            ls_part4 = PBSystemFunctions.Trim(this.istr_part4);
            ll_parcel_houseno = PBSystemFunctions.Long((PBAny)ls_part1);
            ls_prop_string = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_part2) + PBSystemFunctions.Trim(ls_part3));
            ls_new_venue_insert = new PBString("Select av_prop_address.parcel_number from av_prop_address where (");
            // A numeric first part is taken as a house number and the second part as a street
            // name. Otherwise the first part itself is matched against the street name. For
            // example, "12" and "main" give "... where (av_prop_address.parcel_number > 0 and
            // (av_prop_address.house_number = 12 or av_prop_address.house_end_number = 12) and
            // Upper(av_prop_address.street_name) like '%MAIN%')".
            if ((bool)PBSystemFunctions.IsNumber(ls_part1))
            {
                // ls_part1 goes into the SQL without quotes because IsNumber has accepted it. It
                // matches either end of a house number range.
                ls_new_venue_insert = ls_new_venue_insert + new PBString("av_prop_address.parcel_number > 0 and (av_prop_address.house_number = ") + ls_part1 + new PBString(" or av_prop_address.house_end_number = ") + ls_part1 + new PBString(")");
                if ((bool)(ls_part2 != new PBString("")))
                {
                    // The search text is upper-cased and passed through of_escape_quotes before it
                    // goes between the quotes of the like pattern. That makes the match
                    // case-insensitive and a substring match.
                    ls_new_venue_insert = ls_new_venue_insert + new PBString(" and Upper(av_prop_address.street_name) like '%") + of_escape_quotes(PBSystemFunctions.Upper(ls_part2)) + new PBString("%'");
                }
            }
            else
            {
                ls_new_venue_insert = ls_new_venue_insert + new PBString("av_prop_address.parcel_number > 0 and Upper(av_prop_address.street_name) like '%") + of_escape_quotes(PBSystemFunctions.Upper(ls_part1)) + new PBString("%'");
            }
            // This closes the parenthesis opened after "where", whichever branch was taken.
            ls_new_venue_insert += new PBString(")");
            c2 = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            // The statement is prepared into sqlsa against proptransobj. Cursor c2 is then opened
            // dynamically from that prepared statement, so this Prepare must come before
            // OpenDynamically3.
            PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_new_venue_insert.Value, this.proptransobj);
            if ((c2 == null))
            {
                c2 = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            }
            PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, c2, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
            ll_cnt = (PBLong)(new PBInt(0));
            ll_rtncode = (PBLong)(new PBInt(0));
            // Rows are fetched until SQLCode on proptransobj is nonzero (end of data or an error)
            // or the limit is passed.
            while ((bool)(ll_rtncode == (PBLong)(new PBInt(0))))
            {
                lva_fetch = new IPBValue[] { ll_parcel_number };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lva_fetch);
                ll_parcel_number = (PBLong)lva_fetch[0];
                ll_rtncode = this.proptransobj.SQLCode;
                if ((bool)(ll_rtncode == (PBLong)(new PBInt(0))))
                {
                    ll_cnt += 1;
                    // The row that pushes the count past il_limit is still stored before the loop
                    // stops. With il_limit 50, the 51st parcel is fetched and kept, so the array
                    // holds 51 entries.
                    if ((bool)(ll_cnt > this.il_limit))
                    {
                        ll_rtncode = (PBLong)(new PBInt(1));
                    }
                    ((PBArray)la_parcel_number)[la_parcel_number.Extend((int)(ll_cnt))] = ll_parcel_number;
                }
            }
            // Cursor c2 is closed before the per-parcel lookups run, so those lookups use separate
            // statements on the same transaction.
            PBSQL.Close(PBSession.CurrentSession.rtthis, c2);

            // If no parcels were fetched, UpperBound is 0 and the loop below does not run.
            ll_upperbound = PBSystemFunctions.UpperBound((PBAny)la_parcel_number);
            ll_cnt = (PBLong)(new PBInt(0));
            while ((bool)(ll_cnt < ll_upperbound))
            {
                ll_cnt += 1;
                ll_cur_parcel_number = (PBLong)((PBArray)la_parcel_number)[ll_cnt];
                // Both house strings are cleared on every pass, so no value from the previous
                // parcel is carried into the comparison further down.
                ls_house_result = new PBString("");
                ls_db_house = new PBString("");
                lva_address = new IPBValue[] { ll_house_num, ls_house_result, ls_streetname_result, ls_streettype_result, ls_suburb_result, ls_postcode_result };
                // This is a singleton select by parcel number. The six output slots map in order
                // to house number, formatted house number, street name, street type, suburb and
                // postcode.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select house_number,formatted_house_number,street_name,street_type_desc,suburb,postcode     from av_prop_address    where parcel_number = ", " " }, new IPBValue[] { ll_cur_parcel_number }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_cur_parcel_number }, lva_address, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, this.proptransobj);
                ll_house_num = (PBLong)lva_address[0];
                ls_house_result = (PBString)lva_address[1];
                ls_streetname_result = (PBString)lva_address[2];
                ls_streettype_result = (PBString)lva_address[3];
                ls_suburb_result = (PBString)lva_address[4];
                ls_postcode_result = (PBString)lva_address[5];
                ll_rtncode = this.proptransobj.SQLCode;
                // Any nonzero code, including row not found, returns from the whole method. Later
                // parcels are not processed, and entries already appended remain.
                if ((bool)(ll_rtncode != (PBLong)(new PBInt(0))))
                {
                    return;
                }
                // Each parcel opens a new cursor bound to its parcel number. Only the first
                // assessment row is fetched.
                c3 = new DBCursor("__DBVARPrefix_c2", new string[] { "select assessment from av_property where parcel_number = ", " " }, new IPBValue[] { ll_cur_parcel_number }, this.proptransobj);
                if ((c3 == null))
                {
                    c3 = new DBCursor("__DBVARPrefix_c2", new string[] { "select assessment from av_property where parcel_number = ", " " }, new IPBValue[] { ll_cur_parcel_number }, this.proptransobj);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, c3);
                lva_assessment = new IPBValue[] { ll_property_no };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c3, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lva_assessment);
                ll_property_no = (PBLong)lva_assessment[0];
                // A parcel with no assessment row also ends the whole search. The cursor is
                // closed before the return.
                if ((bool)(this.proptransobj.SQLCode != (PBLong)(new PBInt(0))))
                {
                    PBSQL.Close(PBSession.CurrentSession.rtthis, c3);
                    return;
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, c3);
                // String of a null long yields null, so a null assessment becomes an empty string
                // before it is used as the lookup key.
                ls_property_num = PBSystemFunctions.String((PBAny)ll_property_no);
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_property_num))
                {
                    ls_property_num = new PBString("");
                }
                lva_venue = new IPBValue[] { ls_venue };
                // This lookup runs on sqlca rather than proptransobj, so sr_new_address is read
                // through the application's main transaction.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select property_no     from sr_new_address    where property_no = ", "    " }, new IPBValue[] { ls_property_num }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_property_num }, lva_venue, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_venue = (PBString)lva_venue[0];
                ll_rtncode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // A zero SQLCode means a row was found, and such parcels are left out of the
                // results.
                if ((bool)(ll_rtncode == (PBLong)(new PBInt(0))))
                {
                    // There IS a venue record that refers to this property number. Ignore it.
                }
                else
                {
                    ls_db_house = PBSystemFunctions.String((PBAny)ll_house_num);
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_db_house))
                    {
                        ls_db_house = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_result))
                    {
                        ls_house_result = new PBString("");
                    }
                    // The formatted house number is cut to 25 characters before it is compared
                    // with the numeric one.
                    ls_house_result = PBSystemFunctions.Mid(ls_house_result, (PBLong)new PBInt(1), (PBLong)new PBInt(25));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_streetname_result))
                    {
                        ls_streetname_result = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_suburb_result))
                    {
                        ls_suburb_result = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_streettype_result))
                    {
                        ls_streettype_result = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode_result))
                    {
                        ls_postcode_result = new PBString("");
                    }

                    lstr_det_temp.key_id = PBSystemFunctions.String((PBAny)ll_cur_parcel_number);
                    lstr_det_temp.result_type = ls_tablename;
                    lstr_det_temp.result_code = new PBString("praddress");
                    // The numeric house number is used when both forms agree. Otherwise a
                    // non-empty formatted value wins. For example, 12 with "12A" gives "12A", and
                    // 12 with "" gives "12".
                    if ((bool)(ls_db_house == ls_house_result))
                    {
                        ls_new_venue_insert = ls_db_house;
                    }
                    else
                    {
                        if ((bool)(ls_house_result != new PBString("")))
                        {
                            ls_new_venue_insert = ls_house_result;
                        }
                        else
                        {
                            ls_new_venue_insert = ls_db_house;
                        }
                    }
                    // Trimming after each join drops the extra space left by an empty part. House
                    // "12A", street "MAIN", empty type and suburb "TOWN" become "12A MAIN TOWN".
                    // The postcode is not part of the text.
                    ls_new_venue_insert = PBSystemFunctions.Trim(ls_new_venue_insert + new PBString(" ") + ls_streetname_result);
                    ls_new_venue_insert = PBSystemFunctions.Trim(ls_new_venue_insert + new PBString(" ") + ls_streettype_result);
                    ls_new_venue_insert = PBSystemFunctions.Trim(ls_new_venue_insert + new PBString(" ") + ls_suburb_result);
                    // ll_house_num is reused here to hold the text length. The select on the next
                    // pass overwrites it.
                    ll_house_num = PBSystemFunctions.Len(ls_new_venue_insert);
                    if ((bool)(ll_house_num > (PBLong)new PBInt(100)))
                    {
                        ls_new_venue_insert = PBSystemFunctions.Mid(ls_new_venue_insert, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
                    }
                    // The description is Base64-encoded after it has been cut to at most 100
                    // characters.
                    lstr_det_temp.description = c__f_encode_base64_string.f_encode_base64_string(ls_new_venue_insert);

                    // ll_rtncode is reused as the next index. The new entry goes at the current
                    // upper bound plus one, so 3 existing entries put it at index 4.
                    ll_rtncode = PBSystemFunctions.UpperBound((PBAny)this.ist_search_list.search_dets);
                    ll_rtncode += 1;
                    ((PBArray)this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int)(ll_rtncode))] = PBSystemFunctions.PBClone(lstr_det_temp);
                }
            }
        }
    }
}
