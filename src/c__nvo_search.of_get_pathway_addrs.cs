/*
 * Searches property addresses for the current search terms and appends the matches to
 * ist_search_list.search_dets. The source depends on istr_property_sys: "D" queries the lpaaddr
 * address tables, "B" queries Infodbo.Property, and any other value adds nothing. Each branch
 * works in two passes. First, a dynamic cursor on proptransobj collects matching keys into
 * la_addr, at most il_limit + 1 of them. Then each key is re-read by a single select, skipped when
 * its property key already exists in sr_new_address on sqlca, and otherwise turned into a one-line
 * description stored with the key. The "B" branch Base64-encodes that description; the "D" branch
 * stores it as plain text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
/// <summary>
/// Takes its inputs from instance state: istr_part1 to istr_part4 as house, street, suburb and
/// postcode text, and il_limit as the cap on keys. It returns nothing; results exist only as
/// appended entries. A failed per-key select ends the method at once, and entries appended before
/// that point stay in the list.
/// </summary>
[PBFunctionAttribute("of_get_pathway_addrs", PBModifier.Public, PBFunctionType.Function)]
   public virtual void of_get_pathway_addrs()
   {
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_rowcount = PBLong.DefaultValue;
        PBLong ll_code = PBLong.DefaultValue;
        PBLong ll_value = PBLong.DefaultValue;
        PBUnboundedLongArray la_addr = new PBUnboundedLongArray();
        PBLong ll_upper = PBLong.DefaultValue;
        PBLong ll_key = PBLong.DefaultValue;
        PBLong ll_house = PBLong.DefaultValue;
        PBLong ll_propno = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBString ls_addresstype = PBString.DefaultValue;
        PBString ls_house = PBString.DefaultValue;
        PBString ls_street = PBString.DefaultValue;
        PBString ls_suburb = PBString.DefaultValue;
        PBString ls_unit = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_addstr = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_propno = PBString.DefaultValue;
        PBString ls_detail = PBString.DefaultValue;
        PBString ls_housestr = PBString.DefaultValue;
        PBString ls_street_sr = PBString.DefaultValue;
        PBString ls_unit_sr = PBString.DefaultValue;
        PBString ls_suburb_sr = PBString.DefaultValue;
        PBString ls_postcode_sr = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        // A single details object is reused for every result row: its fields are overwritten on
        // each pass, then it is passed to PBClone before being appended.
        c__search_details lb_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor lc_mycursor = default(DBCursor);
        DBCursor lc_mycursor_1 = default(DBCursor);
        
        // Only the two known system codes do any work; for any other code the search list is left
        // unchanged.
        if (istr_property_sys == new PBString("B") || istr_property_sys == new PBString("D"))
        {
            ls_addresstype = new PBString("Property&Rating Address");
            // The four parts are trimmed once here, so the SQL fragments below never carry
            // surrounding spaces into the equality or LIKE tests.
            ls_house = PBSystemFunctions.Trim(istr_part1);
            ls_street = PBSystemFunctions.Trim(istr_part2);
            ls_suburb = PBSystemFunctions.Trim(istr_part3);
            ls_postcode = PBSystemFunctions.Trim(istr_part4);
            ll_code = PBSystemFunctions.Long(ls_house);
            ls_housestr = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_street) + PBSystemFunctions.Trim(ls_suburb));
            if (istr_property_sys == new PBString("D"))
            {
                // Only addresses linked through lpaadpr to a property with status C or P can
                // match, because all of the joins are inner joins; the WHERE clause is left open
                // for the conditions appended below.
                ls_sql = new PBString("SELECT a.TPKLPAADDR from lpaaddr a ")
                    + new PBString("inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT ")
                    + new PBString("inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR ")
                    + new PBString("inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR ")
                    + new PBString("inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')\t")
                    + new PBString("WHERE ( ");
                // A numeric first part, e.g. "12", is taken as a house number and matched exactly,
                // with the street part as an optional extra filter. Text such as "MAIN" is instead
                // used as a street-name fragment, and the street part is ignored.
                if (PBSystemFunctions.IsNumber(ls_house))
                {
                    // The house value is appended without quotes, which is only valid SQL because
                    // IsNumber has just accepted it.
                    ls_sql = ls_sql + new PBString(" (a.strhousnum = ") + ls_house + new PBString(" ) AND ");
                    if (ls_street != new PBString(""))
                    {
                        // Doubling apostrophes keeps a name such as O'BRIEN inside the quoted
                        // pattern as O''BRIEN, so the literal is not ended early; the upper-cased
                        // value is then wrapped in % for a contains match.
                        ls_street = c__f_global_replace.f_global_replace(ls_street, new PBString("'"), new PBString("''"));
                        ls_sql = ls_sql + new PBString("Upper(s.streetname) like '%") + PBSystemFunctions.Upper(ls_street) + new PBString("%'");
                    }
                }
                else
                {
                    // The same apostrophe doubling is applied here because the house text becomes
                    // the street LIKE pattern.
                    ls_house = c__f_global_replace.f_global_replace(ls_house, new PBString("'"), new PBString("''"));
                    ls_sql = ls_sql + new PBString("Upper(s.Streetname) like '%") + PBSystemFunctions.Upper(ls_house) + new PBString("%'");
                }
                // Closes the parenthesis opened by "WHERE (".
                ls_sql += new PBString(")");
                lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
                // The assembled text is prepared into the application's sqlsa against
                // proptransobj, and the cursor below is opened on that prepared statement, so this
                // must run before the open.
                PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
                if (lc_mycursor == null)
                {
                    lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
                }
                // Opens the prepared statement with no bind arguments, because every value has
                // already been concatenated into the SQL text.
                PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
                // Both counters start at zero so the fetch loop is entered; any non-zero
                // ll_rowcount ends it.
                ll_count = (PBLong)(new PBInt(0));
                ll_rowcount = (PBLong)(new PBInt(0));
                while (ll_rowcount == new PBInt(0))
                {
                    //FETCH lc_mycursor INTO :ll_value;
                    IPBValue[] fetch_arg1 = new IPBValue[1];
                    fetch_arg1[0] = ll_value;
                    // Each fetch reads the next row's single key column as a long into ll_value.
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, fetch_arg1);
                    ll_value = (PBLong)fetch_arg1[0];
                    // SQLCode 0 means a row was read; any other code, such as end of data or an
                    // error, stops the loop without storing a value.
                    ll_rowcount = proptransobj.SQLCode;
                    if (ll_rowcount == new PBInt(0))
                    {
                        ll_count += (PBLong)(new PBInt(1));
                        // On reaching the limit, the loop is flagged to stop, but the current row
                        // is still stored below. With il_limit = 50, the 51st row ends the loop
                        // and 51 keys are kept.
                        if (ll_count > il_limit)
                        {
                            ll_rowcount = (PBLong)(new PBInt(1));
                        }
                        
                        // Extend grows the array to ll_count and returns that index, so keys fill
                        // slots 1, 2, 3 and so on in fetch order.
                        la_addr[la_addr.Extend((int)(ll_count))] = (PBAny)ll_value;
                    }
                }
                // The cursor is closed before the per-key selects, so it is no longer open if the
                // loop below returns early.
                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor);
                // With no matching rows the upper bound is 0 and the second pass is skipped
                // entirely.
                ll_upper = PBSystemFunctions.UpperBound(la_addr);
                ll_count = (PBLong)(new PBInt(0));
                while (ll_count < ll_upper)
                {
                    ll_count += (PBLong)(new PBInt(1));
                    ll_key = (PBLong)(la_addr[ll_count]);
                    // Both strings are cleared for each key, so a unit prefix built for one row
                    // cannot carry over to the next.
                    ls_addstr = new PBString("");
                    ls_housestr = new PBString("");
                    //SELECT house, unit, TPKLPAPROP, street, suburb INTO :ll_house, :ll_propno, :ls_propno, :ls_street_sr, :ls_suburb_sr FROM lpaaddr WHERE a.TPKLPAADDR = :ll_key;
                    IPBValue[] select_arg1 = new IPBValue[5];
                    select_arg1[0] = ll_house;
                    select_arg1[1] = ll_propno;
                    select_arg1[2] = ls_propno;
                    select_arg1[3] = ls_street_sr;
                    select_arg1[4] = ls_suburb_sr;
                    // The key is bound into the WHERE clause. By column order, ll_propno receives
                    // the unit number and ls_propno receives the property key TPKLPAPROP.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select a.strhousnum as house,a.strunitnum as unit,p.TPKLPAPROP,s.streetname as street,l.suburbname as suburb     from lpaaddr a    inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT    inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR    inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR    inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')   WHERE a.TPKLPAADDR = ", " "}, new IPBValue[] {ll_key}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_key}, select_arg1, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
                    ll_house = (PBLong)(select_arg1[0]);
                    ll_propno = (PBLong)(select_arg1[1]);
                    ls_propno = (PBString)(select_arg1[2]);
                    ls_street_sr = (PBString)(select_arg1[3]);
                    ls_suburb_sr = (PBString)(select_arg1[4]);
                    // Any non-zero result, including no row for this key, returns from the whole
                    // method, so the remaining keys are not processed.
                    ll_code = proptransobj.SQLCode;
                    if (ll_code != new PBInt(0))
                    {
                        return;
                    }
                    // A null property key becomes an empty string before it is bound into the
                    // sr_new_address lookup.
                    if (PBSystemFunctions.IsNull(ls_propno))
                    {
                        ls_propno = new PBString("");
                    }
                    //SELECT property_no INTO :ls_detail FROM sr_new_address WHERE property_no = :ls_propno;
                    IPBValue[] select_arg2 = new IPBValue[1];
                    select_arg2[0] = ls_detail;
                    // This lookup runs on sqlca rather than proptransobj, so sr_new_address is
                    // read through the application's default transaction.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select property_no     from sr_new_address    where property_no = ", "    "}, new IPBValue[] {ls_propno}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_propno}, select_arg2, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_detail = (PBString)(select_arg2[0]);
                    ll_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    // A row found means this property already has an sr_new_address entry, so the
                    // key is skipped and nothing is appended for it.
                    if (ll_code == new PBInt(0))
                    {
                        continue;
                    }
                    if (PBSystemFunctions.IsNull(ls_unit))
                    {
                        ls_unit = new PBString("");
                    }
                    // The house number is turned into text, which becomes the description's
                    // leading part when no unit prefix applies.
                    ls_housestr = PBSystemFunctions.String(ll_house);
                    // With unit 3 and house 12, the prefix becomes "3/12". A unit of 0 or null
                    // leaves ls_addstr empty.
                    if (ll_propno > new PBInt(0))
                    {
                        ls_addstr = PBSystemFunctions.String(ll_propno) + new PBString("/") + ls_housestr;
                    }
                    // Nulls are replaced with empty strings so that the concatenations below do
                    // not produce a null description.
                    if (PBSystemFunctions.IsNull(ls_housestr))
                    {
                        ls_housestr = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull(ls_addstr))
                    {
                        ls_addstr = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull(ls_street_sr))
                    {
                        ls_street_sr = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull(ls_suburb_sr))
                    {
                        ls_suburb_sr = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull(ls_postcode_sr))
                    {
                        ls_postcode_sr = new PBString("");
                    }
                    // The key is stored as text along with fixed type and code values that mark
                    // the entry as a property or rating address.
                    lb_details.key_id = PBSystemFunctions.String(ll_key);
                    lb_details.result_type = ls_addresstype;
                    lb_details.result_code = new PBString("praddress");
                    // The unit prefix wins whenever it is non-empty; otherwise the plain house
                    // number is used. Two empty strings give an empty start.
                    if (ls_housestr == ls_addstr)
                    {
                        ls_description = ls_housestr;
                    }
                    else
                    {
                        if (ls_addstr != new PBString(""))
                        {
                            ls_description = ls_addstr;
                        }
                        else
                        {
                            ls_description = ls_housestr;
                        }
                    }
                    // Each part is joined with a space and then trimmed, so an empty part leaves
                    // no double or trailing space. For example, "3/12", "MAIN ST" and "NORTHVILLE"
                    // give "3/12 MAIN ST NORTHVILLE". ls_unit_sr is never set in this method.
                    ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_street_sr);
                    ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_unit_sr);
                    ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_suburb_sr);
                    ll_code = PBSystemFunctions.Len(ls_description);
                    // Descriptions longer than 100 characters keep only their first 100
                    // characters.
                    if (ll_code > new PBInt(100))
                    {
                        ls_description = PBSystemFunctions.Mid(ls_description, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100)));
                    }
                    
                    lb_details.description = ls_description;
                    // New entries go after whatever the list already holds: with 4 entries, ll_row
                    // becomes 5 and Extend opens slot 5. Results therefore accumulate across
                    // calls.
                    ll_row = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                    ll_row++;
                    ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)(ll_row))] = PBSystemFunctions.PBClone(lb_details);
                }
            }
            else
            {
                // Property-table branch; it mirrors the "D" branch except for the query text, the
                // extra postcode column and the encoded description.
                if (istr_property_sys == new PBString("B"))
                {
                    // Only the single Property_key column is selected, and the conditions appended
                    // below go inside this parenthesis.
                    ls_sql = new PBString("Select Infodbo.Property.Property_key from Infodbo.Property where (");
                    if (PBSystemFunctions.IsNumber(ls_house))
                    {
                        // Rows must have a positive TPKLPAPROP and status C or P; the house number
                        // is appended unquoted because IsNumber has accepted it.
                        ls_sql = ls_sql + new PBString("Infodbo.Property.TPKLPAPROP > 0 and Infodbo.Property.Status in ('C','P') and Infodbo.Property.House = ") + ls_house;
                        if (ls_street != new PBString(""))
                        {
                            ls_street = c__f_global_replace.f_global_replace(ls_street, new PBString("'"), new PBString("''"));
                            ls_sql = ls_sql + new PBString(" and Upper(Infodbo.Property.Street) like '%") + PBSystemFunctions.Upper(ls_street) + new PBString("%'");
                        }
                    }
                    else
                    {
                        // Non-numeric first part: apostrophes are doubled and the text is used as
                        // an upper-cased contains match on Street.
                        ls_house = c__f_global_replace.f_global_replace(ls_house, new PBString("'"), new PBString("''"));
                        ls_sql = ls_sql + new PBString("Infodbo.Property.TPKLPAPROP > 0 and Infodbo.Property.Status in ('C','P') and Upper(Infodbo.Property.Street) like '%") + PBSystemFunctions.Upper(ls_house) + new PBString("%'");
                    }
                    // Closes the parenthesis opened after WHERE.
                    ls_sql += new PBString(")");
                    lc_mycursor_1 = new DBCursor("__DBVARPrefix_lc_mycursor_1", c__traveller.GetCurrentApplication().sqlsa);
                    // The statement is prepared into sqlsa on proptransobj before the second
                    // cursor is opened on it, with no bind arguments.
                    PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
                    if (lc_mycursor_1 == null)
                    {
                        lc_mycursor_1 = new DBCursor("__DBVARPrefix_lc_mycursor_1", c__traveller.GetCurrentApplication().sqlsa);
                    }
                    PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_1, new DBStatement("__DBVARPrefix_lc_mycursor_1"), null);
                    ll_count = (PBLong)(new PBInt(0));
                    ll_rowcount = (PBLong)(new PBInt(0));
                    // Same fetch pattern as the first branch: the loop stops on any non-zero
                    // SQLCode or after storing the row that passes il_limit.
                    while (ll_rowcount == new PBInt(0))
                    {
                        //FETCH lc_mycursor_1 INTO :ll_value;
                        IPBValue[] fetch_arg2 = new IPBValue[1];
                        fetch_arg2[0] = ll_value;
                        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, fetch_arg2);
                        ll_value = (PBLong)fetch_arg2[0];
                        ll_rowcount = proptransobj.SQLCode;
                        if (ll_rowcount == new PBInt(0))
                        {
                            ll_count += (PBLong)(new PBInt(1));
                            if (ll_count > il_limit)
                            {
                                ll_rowcount = (PBLong)(new PBInt(1));
                            }
                            
                            la_addr[la_addr.Extend((int)(ll_count))] = (PBAny)ll_value;
                        }
                    }
                    // The cursor is closed before the per-key selects, so an early return below
                    // leaves no cursor open.
                    PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_1);
                    ll_upper = PBSystemFunctions.UpperBound(la_addr);
                    ll_count = (PBLong)(new PBInt(0));
                    while (ll_count < ll_upper)
                    {
                        ll_count += (PBLong)(new PBInt(1));
                        // Keys are read back in fetch order from 1-based slots.
                        ll_key = (PBLong)(la_addr[ll_count]);
                        ls_addstr = new PBString("");
                        ls_housestr = new PBString("");
                        //SELECT House,Unit,TPKLPAPROP,Street,Suburb,Postcode INTO :ll_house,:ll_propno,:ls_propno,:ls_street_sr,:ls_suburb_sr,:ls_postcode_sr FROM Infodbo.Property WHERE Property_key = :ll_key;
                        IPBValue[] select_arg3 = new IPBValue[6];
                        select_arg3[0] = ll_house;
                        select_arg3[1] = ll_propno;
                        select_arg3[2] = ls_propno;
                        select_arg3[3] = ls_street_sr;
                        select_arg3[4] = ls_suburb_sr;
                        select_arg3[5] = ls_postcode_sr;
                        // Six columns are read for the key. The Unit column lands in ll_propno,
                        // and TPKLPAPROP lands in ls_propno as text.
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select House,Unit,TPKLPAPROP,Street,Suburb,Postcode     from Infodbo.Property    where Property_key = ", " "}, new IPBValue[] {ll_key}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_key}, select_arg3, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
                        ll_house = (PBLong)(select_arg3[0]);
                        ll_propno = (PBLong)(select_arg3[1]);
                        ls_propno = (PBString)(select_arg3[2]);
                        ls_street_sr = (PBString)(select_arg3[3]);
                        ls_suburb_sr = (PBString)(select_arg3[4]);
                        ls_postcode_sr = (PBString)(select_arg3[5]);
                        // Any failed or empty select ends the whole method, keeping only the
                        // entries already appended.
                        ll_code = proptransobj.SQLCode;
                        if (ll_code != new PBInt(0))
                        {
                            return;
                        }
                        if (PBSystemFunctions.IsNull(ls_propno))
                        {
                            ls_propno = new PBString("");
                        }
                        //SELECT property_no INTO :ls_detail FROM sr_new_address WHERE property_no = :ls_propno;
                        IPBValue[] select_arg4 = new IPBValue[1];
                        select_arg4[0] = ls_detail;
                        // The same sr_new_address check on sqlca as the first branch; an existing
                        // property number causes the key to be skipped.
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select property_no     from sr_new_address    where property_no = ", "    "}, new IPBValue[] {ls_propno}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_propno}, select_arg4, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_detail = (PBString)(select_arg4[0]);
                        ll_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                        if (ll_code == new PBInt(0))
                        {
                            continue;
                        }
                        if (PBSystemFunctions.IsNull(ls_unit))
                        {
                            ls_unit = new PBString("");
                        }
                        ls_housestr = PBSystemFunctions.String(ll_house);
                        // A positive unit gives a "unit/house" prefix, e.g. unit 3 and house 12
                        // give "3/12"; otherwise the prefix stays empty.
                        if (ll_propno > new PBInt(0))
                        {
                            ls_addstr = PBSystemFunctions.String(ll_propno) + new PBString("/") + ls_housestr;
                        }
                        if (PBSystemFunctions.IsNull(ls_housestr))
                        {
                            ls_housestr = new PBString("");
                        }
                        if (PBSystemFunctions.IsNull(ls_addstr))
                        {
                            ls_addstr = new PBString("");
                        }
                        if (PBSystemFunctions.IsNull(ls_street_sr))
                        {
                            ls_street_sr = new PBString("");
                        }
                        if (PBSystemFunctions.IsNull(ls_suburb_sr))
                        {
                            ls_suburb_sr = new PBString("");
                        }
                        if (PBSystemFunctions.IsNull(ls_postcode_sr))
                        {
                            ls_postcode_sr = new PBString("");
                        }
                        lb_details.key_id = PBSystemFunctions.String(ll_key);
                        lb_details.result_type = ls_addresstype;
                        lb_details.result_code = new PBString("praddress");
                        // The prefix is preferred when present; otherwise the description starts
                        // with the house number.
                        if (ls_housestr == ls_addstr)
                        {
                            ls_description = ls_housestr;
                        }
                        else
                        {
                            if (ls_addstr != new PBString(""))
                            {
                                ls_description = ls_addstr;
                            }
                            else
                            {
                                ls_description = ls_housestr;
                            }
                        }
                        // Parts are joined with single spaces and trimmed at each step, so empty
                        // street, unit or suburb values leave no extra spaces.
                        ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_street_sr);
                        ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_unit_sr);
                        ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_suburb_sr);
                        ll_code = PBSystemFunctions.Len(ls_description);
                        // The 100-character cut happens before encoding, so the stored Base64 text
                        // can be longer than 100 characters.
                        if (ll_code > new PBInt(100))
                        {
                            ls_description = PBSystemFunctions.Mid(ls_description, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100)));
                        }
                        
                        // Unlike the "D" branch, this description is stored Base64-encoded, so
                        // readers of search_dets get different formats depending on which branch
                        // produced the entry.
                        lb_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_description);
                        ll_row = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                        ll_row++;
                        // Appends at one past the current upper bound, after every entry already
                        // in the list.
                        ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)(ll_row))] = PBSystemFunctions.PBClone(lb_details);
                    }
                }
            }
        }
    }
}
