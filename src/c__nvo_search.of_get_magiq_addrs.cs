using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;
using System.ComponentModel;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    /// <summary>
    /// Builds address search results only when istr_property_sys is "X". It queries ra_view_merit
    /// once into parallel arrays, closes the cursor, then walks the buffered rows. For each row it
    /// appends one c__search_details entry, with an encoded address description, to
    /// ist_search_list.search_dets. When the flag differs, nothing is added and no query runs.
    /// </summary>
    [PBFunction("of_get_magiq_addrs", PBModifier.Public, PBFunctionType.Event)]
    public virtual void of_get_magiq_addrs()
    {
        PBLong ll_postcode = PBLong.DefaultValue;
        PBUnboundedLongArray pal_postcode = new PBUnboundedLongArray();
        PBLong il_keycount = PBLong.DefaultValue;
        PBLong pl_recnum = PBLong.DefaultValue;
        PBLong pl_keyid = PBLong.DefaultValue;
        PBLong ll_property_id = PBLong.DefaultValue;
        PBUnboundedLongArray pal_property = new PBUnboundedLongArray();
        PBLong ll_upper_bnd = PBLong.DefaultValue;
        PBLong ll_house_numeric = PBLong.DefaultValue;
        PBUnboundedLongArray pal_house_numeric = new PBUnboundedLongArray();
        PBLong ll_pos = PBLong.DefaultValue;
        PBUnboundedStringArray pas_address = new PBUnboundedStringArray();
        PBUnboundedStringArray pas_locality = new PBUnboundedStringArray();
        PBString ps_assessment_id = PBString.DefaultValue;
        PBUnboundedStringArray pas_house_numeric = new PBUnboundedStringArray();
        PBUnboundedStringArray pas_assessment_id = new PBUnboundedStringArray();
        PBString ps_result_type = PBString.DefaultValue;
        PBString ps_num_char = PBString.DefaultValue;
        PBString ps_primary = PBString.DefaultValue;
        PBString ps_sysname = PBString.DefaultValue;
        PBString ps_str_pos = PBString.DefaultValue;
        PBString ps_sql = PBString.DefaultValue;
        PBString ps_desc = PBString.DefaultValue;
        PBString ls_house_numeric = PBString.DefaultValue;
        PBString ps_search_text = PBString.DefaultValue;
        PBString ps_addr_line1 = PBString.DefaultValue;
        PBString ps_test = PBString.DefaultValue;
        PBString ps_locality = PBString.DefaultValue;
        PBString ls_address = PBString.DefaultValue;
        PBString ls_number_text = PBString.DefaultValue;
        PBString ps_address = PBString.DefaultValue;
        PBUnboundedStringArray pas_addressout2 = new PBUnboundedStringArray();
        PBString ps_houseno = PBString.DefaultValue;
        PBUnboundedStringArray pas_houseno = new PBUnboundedStringArray();
        // One c__search_details instance is refilled for every row, and what gets appended is the
        // PBClone of it, not the instance itself.
        c__search_details l_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor lc_mycursor = null;
        // The double negation means the body runs only when istr_property_sys equals "X".
        if (!(bool)(istr_property_sys != new PBString("X")))
        {
            ps_result_type = new PBString("Property&Rating Address");
            // istr_part1 is read two ways: as a house number when it is numeric, otherwise as
            // street text.
            ps_num_char = PBSystemFunctions.Trim(istr_part1);
            ps_primary = PBSystemFunctions.Trim(istr_part2);
            ps_sysname = PBSystemFunctions.Trim(istr_part3);
            ps_str_pos = PBSystemFunctions.Trim(istr_part4);
            il_keycount = PBSystemFunctions.Long((PBAny)ps_num_char);
            ps_search_text = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ps_primary) + PBSystemFunctions.Trim(ps_sysname));
            ps_sql = new PBString("SELECT house_numeric, house_no, street_address_1 as address , street_address_2 as locality, ");
            ps_sql = ps_sql + new PBString("street_postcode as postcode, location as Description,  property_id, assessment_id FROM ra_view_merit WHERE (");
            // For example, part1 "12" and part2 "main" give WHERE (assessment_id > 0 and
            // house_numeric = 12 and Upper(street_address_1) like '%MAIN%'). Part1 "main" gives
            // only the like test on part1, and part2 is then ignored.
            if ((bool)PBSystemFunctions.IsNumber(ps_num_char))
            {
                // ps_num_char is appended unquoted because IsNumber has just accepted it. The text
                // terms go through of_sql_escape and Upper so they match Upper(street_address_1)
                // regardless of case.
                ps_sql = ps_sql + new PBString("assessment_id > 0 and house_numeric = ") + ps_num_char;
                if ((bool)(ps_primary != new PBString("")))
                {
                    ps_sql = ps_sql + new PBString(" and Upper(street_address_1) like '%") + PBSystemFunctions.Upper(of_sql_escape(ps_primary)) + new PBString("%'");
                }
            }
            else
            {
                ps_sql = ps_sql + new PBString("assessment_id > 0 and Upper(street_address_1) like '%") + PBSystemFunctions.Upper(of_sql_escape(ps_num_char)) + new PBString("%'");
            }
            ps_sql += new PBString(")");
            lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            // The statement is prepared into the application's sqlsa on proptransobj, and that
            // must happen before OpenDynamically3 opens the cursor bound to that same sqlsa.
            PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ps_sql.Value, proptransobj);
            if (lc_mycursor == null)
            {
                lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            }
            PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
            pl_recnum = (PBLong)new PBInt(0);
            pl_keyid = (PBLong)new PBInt(0);
            // pl_keyid carries the fetch SQLCode, so any nonzero code (100 at end of data,
            // negative on error) ends the loop. It is also forced to 1 once the row limit is
            // passed.
            while ((bool)(pl_keyid == (PBLong)new PBInt(0)))
            {
                // Fetch fills the slots of this array, which is why each variable is read back
                // from it on the following lines.
                IPBValue[] lv_fetch_values = new IPBValue[] { ll_house_numeric, ps_houseno, ps_addr_line1, ps_locality, ll_postcode, ps_desc, ll_property_id, ps_assessment_id };
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String }, lv_fetch_values);
                ll_house_numeric = (PBLong)lv_fetch_values[0];
                ps_houseno = (PBString)lv_fetch_values[1];
                ps_addr_line1 = (PBString)lv_fetch_values[2];
                ps_locality = (PBString)lv_fetch_values[3];
                ll_postcode = (PBLong)lv_fetch_values[4];
                ps_desc = (PBString)lv_fetch_values[5];
                ll_property_id = (PBLong)lv_fetch_values[6];
                ps_assessment_id = (PBString)lv_fetch_values[7];
                pl_keyid = proptransobj.SQLCode;
                if ((bool)(pl_keyid == (PBLong)new PBInt(0)))
                {
                    // pl_recnum is the 1-based row index. Extending every array to it keeps the
                    // eight arrays aligned, so one index describes one row.
                    pl_recnum += (PBLong)new PBInt(1);
                    // With il_limit 10, rows 1 to 10 keep the loop going. The eleventh row sets
                    // pl_keyid to 1 and is still stored before the loop exits.
                    if ((bool)(pl_recnum > il_limit))
                    {
                        pl_keyid = (PBLong)new PBInt(1);
                    }
                    ((PBArray)pal_property)[pal_property.Extend((int)pl_recnum)] = ll_property_id;
                    ((PBArray)pas_assessment_id)[pas_assessment_id.Extend((int)pl_recnum)] = ps_assessment_id;
                    ((PBArray)pas_address)[pas_address.Extend((int)pl_recnum)] = ps_addr_line1;
                    ((PBArray)pas_addressout2)[pas_addressout2.Extend((int)pl_recnum)] = new PBString("");
                    ((PBArray)pas_locality)[pas_locality.Extend((int)pl_recnum)] = ps_locality;
                    ((PBArray)pal_postcode)[pal_postcode.Extend((int)pl_recnum)] = ll_postcode;
                    ((PBArray)pas_houseno)[pas_houseno.Extend((int)pl_recnum)] = ps_houseno;
                    ((PBArray)pal_house_numeric)[pal_house_numeric.Extend((int)pl_recnum)] = ll_house_numeric;
                }
            }
            // The cursor is closed before any row is processed, so the second loop works only on
            // the buffered arrays.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor);
            // The number of buffered rows; when it is 0, the second loop is skipped and nothing is
            // appended.
            ll_upper_bnd = PBSystemFunctions.UpperBound((PBAny)pal_property);
            pl_recnum = (PBLong)new PBInt(0);
            pl_recnum = (PBLong)new PBInt(1);
            while ((bool)(pl_recnum <= ll_upper_bnd))
            {
                ps_assessment_id = (PBString)((PBArray)pas_assessment_id)[pl_recnum];
                ll_house_numeric = (PBLong)((PBArray)pal_house_numeric)[pl_recnum];
                ps_houseno = (PBString)((PBArray)pas_houseno)[pl_recnum];
                ps_addr_line1 = (PBString)((PBArray)pas_address)[pl_recnum];
                ps_locality = (PBString)((PBArray)pas_locality)[pl_recnum];
                ll_postcode = (PBLong)((PBArray)pal_postcode)[pl_recnum];
                ps_test = (PBString)((PBArray)pas_addressout2)[pl_recnum];
                // A null house_numeric becomes "", otherwise its text, e.g. 12 becomes "12".
                if ((bool)PBSystemFunctions.IsNull((PBAny)ll_house_numeric))
                {
                    ls_house_numeric = new PBString("");
                }
                else
                {
                    ls_house_numeric = PBSystemFunctions.String((PBAny)ll_house_numeric);
                }
                ((PBArray)pas_house_numeric)[pas_house_numeric.Extend((int)pl_recnum)] = ls_house_numeric;
                // A non-empty house_no is preferred over house_numeric, and the chosen value
                // replaces the row's entry in pas_houseno.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ps_houseno) | ps_houseno == new PBString("")))
                {
                    ls_address = ls_house_numeric;
                }
                else
                {
                    ls_address = ps_houseno;
                }
                ((PBArray)pas_houseno)[pas_houseno.Extend((int)pl_recnum)] = ls_address;
                if ((bool)PBSystemFunctions.IsNull((PBAny)ps_addr_line1))
                {
                    ps_addr_line1 = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ps_locality))
                {
                    ps_locality = new PBString("");
                }
                // String of a null long is null, which the next check turns into "".
                ls_number_text = PBSystemFunctions.String((PBAny)ll_postcode);
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_number_text))
                {
                    ls_number_text = new PBString("");
                }
                // key_id holds the row's assessment_id, and every row is tagged with result_code
                // "praddress".
                l_search_details.key_id = ps_assessment_id;
                l_search_details.result_type = ps_result_type;
                l_search_details.result_code = new PBString("praddress");
                // ls_address is either house_no or the house_numeric text, so the net result is
                // ls_address when it is non-empty, else ls_house_numeric. For example, house_no
                // "12A" with numeric 12 gives "12A", and a null house_no gives "12".
                if ((bool)(ls_house_numeric == ls_address))
                {
                    ps_address = ls_house_numeric;
                }
                else
                {
                    if ((bool)(ls_address != new PBString("")))
                    {
                        ps_address = ls_address;
                    }
                    else
                    {
                        ps_address = ls_house_numeric;
                    }
                }
                // Each step trims, so an empty part adds no stray space. For example, "12A", "MAIN
                // ST", "" and "TOWN" give "12A MAIN ST TOWN".
                ps_address = PBSystemFunctions.Trim(ps_address + new PBString(" ") + ps_addr_line1);
                ps_address = PBSystemFunctions.Trim(ps_address + new PBString(" ") + ps_test);
                ps_address = PBSystemFunctions.Trim(ps_address + new PBString(" ") + ps_locality);
                // pl_keyid is reused here for the length; longer addresses keep their first 100
                // characters.
                pl_keyid = PBSystemFunctions.Len(ps_address);
                if ((bool)(pl_keyid > (PBLong)new PBInt(100)))
                {
                    ps_address = PBSystemFunctions.Mid(ps_address, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
                }
                // The description stores the output of f_encode_base64_string, not the plain
                // address text.
                l_search_details.description = c__f_encode_base64_string.f_encode_base64_string(ps_address);
                // New entries go after the current upper bound, so entries already in
                // ist_search_list.search_dets remain and results from repeated calls accumulate.
                ll_pos = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
                ll_pos++;
                ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_pos)] = (c__search_details)PBSystemFunctions.PBClone(((PBPowerObject)(l_search_details)));
                pl_recnum += (PBLong)1;
            }
        }
    }

    /// <summary>
    /// Looks up one row in vn_view_merit_customers by customer_id = a_key_id and returns title,
    /// first name and surname joined and trimmed, capped at 500 characters.
    /// </summary>
    [PBFunction("of_get_magiq_email_addr", PBModifier.Public, PBFunctionType.Event)]
    public virtual PBString of_get_magiq_email_addr(PBLong a_key_id)
    {
        PBLong ll_keyid = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_firstname = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_homephone = PBString.DefaultValue;
        PBString ls_workphone = PBString.DefaultValue;
        PBString ls_mobileno = PBString.DefaultValue;
        PBString ls_addstat_std = PBString.DefaultValue;
        PBString ls_addstat_loc = PBString.DefaultValue;
        PBString ls_email = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        ll_keyid = a_key_id;
        IPBValue[] lv_select_values = new IPBValue[] { ls_surname, ls_firstname, ls_title, ls_homephone, ls_workphone, ls_mobileno, ls_email };
        // ll_keyid is bound between the two SQL fragments as the customer_id value. The seven
        // output columns are all read as String, in the order of lv_select_values.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,first_name,title,phone,work_phone,mobile_phone,email " +
            "    from vn_view_merit_customers " +
            "   where customer_id = ", "    "}, new IPBValue[] { ll_keyid }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_keyid }, lv_select_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, proptransobj);
        ls_surname = (PBString)lv_select_values[0];
        ls_firstname = (PBString)lv_select_values[1];
        ls_title = (PBString)lv_select_values[2];
        ls_homephone = (PBString)lv_select_values[3];
        ls_workphone = (PBString)lv_select_values[4];
        ls_mobileno = (PBString)lv_select_values[5];
        ls_email = (PBString)lv_select_values[6];
        // ll_sqlcode holds the select's SQLCode here, but it is reused below for the length of the
        // result.
        ll_sqlcode = proptransobj.SQLCode;
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_surname)))))
        {
            ls_surname = new PBString("");
        }
        else
        {
            ls_surname = PBSystemFunctions.Trim(ls_surname);
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_firstname)))))
        {
            ls_firstname = new PBString("");
        }
        else
        {
            ls_firstname = PBSystemFunctions.Trim(ls_firstname);
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_homephone)))))
        {
            ls_homephone = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_workphone)))))
        {
            ls_workphone = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_mobileno)))))
        {
            ls_mobileno = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_addstat_loc)))))
        {
            ls_addstat_loc = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_addstat_std)))))
        {
            ls_addstat_std = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_email)))))
        {
            ls_email = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull(((PBAny)(ls_title)))))
        {
            ls_title = new PBString("");
        }
        ls_result = new PBString("");
        // Only the outer spaces are trimmed. Title "Dr", an empty first name and surname "X" give
        // "Dr  X" with two inner spaces, and all-empty fields give "".
        ls_name = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_firstname + new PBString(" ") + ls_surname);
        ls_result += ls_name;
        // ll_sqlcode now holds the result length; anything over 500 is cut to its first 500
        // characters.
        ll_sqlcode = PBSystemFunctions.Len(ls_result);
        if ((bool)(ll_sqlcode > (PBLong)new PBInt(500)))
        {
            ls_result = PBSystemFunctions.Mid(ls_result, (PBLong)new PBInt(1), (PBLong)new PBInt(500));
        }
        return ls_result;
    }
}
