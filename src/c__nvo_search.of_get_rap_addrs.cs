/*
 * Searches the property address tables for addresses matching the user's search parts and appends
 * one base64-described result per address to ist_search_list, doing so only when istr_property_sys
 * is "P". A dynamic cursor first collects matching address_ctr values into la_addrs, matching
 * either by house number plus an optional street-name fragment or by street name alone. A second
 * loop then looks up each collected address's own row, street and locality with static selects on
 * proptransobj, and skips any address whose property number already appears in sr_new_address on
 * sqlca. of_escape_sql doubles quotes in every user fragment placed inside the dynamic SQL text.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_search : PBNonVisualObject
{
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_rap_addrs", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void of_get_rap_addrs()
    {
        Sybase.PowerBuilder.PBLong ll_records = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_address_no = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_SQLCode = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_cnt = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_ubound = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedLongArray la_addrs = new PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong ll_houseno = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_street_no = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_property_no = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_locality_ctr = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_housenoto = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_unit_no = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_house_no = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_address_ctr = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_Sqlstmt = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_result_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sourceaddrs = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_string1 = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_string2 = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_string3 = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_string4 = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_str1 = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_houseno = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_houseno_suffix = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_desc_pos = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_streetname = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_localityname = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_desc = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_postcode = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_suburb = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_houseno_no = PBString.DefaultValue;
        c__search_details lstr_details;
        lstr_details = (c__search_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        Sybase.PowerBuilder.DB.DBCursor dsr = null;

        // Only the "P" system runs the search; for any other value the method returns without
        // touching ist_search_list.
        if (istr_property_sys != new PBString("P")) { }
        else
        {
            ls_result_type = new PBString("Property&Rating Address");
            // Parts three and four are trimmed but never used in the query; only parts one and two
            // shape the SQL.
            ls_string1 = PBSystemFunctions.Trim(istr_part1);
            ls_string2 = PBSystemFunctions.Trim(istr_part2);
            ls_string3 = PBSystemFunctions.Trim(istr_part3);
            ls_string4 = PBSystemFunctions.Trim(istr_part4);
            // The house number is taken from the whole first part here, and replaced below when a
            // numeric '%' token is split off.
            ll_houseno = PBSystemFunctions.Long(ls_string1);
            ls_str1 = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_string2) + PBSystemFunctions.Trim(ls_string3));
            ls_sourceaddrs = ls_string1;
            // ls_sourceaddrs is passed by reference, so it can be changed by the call. Only the
            // returned token matters here, and only when it is numeric. For example, a token "12"
            // sets ls_string1 to "12" and the house number to 12.
            ls_houseno_no = c__f_get_token.f_get_token(ref ls_sourceaddrs, new PBString("%"));
            if (PBSystemFunctions.IsNumber(ls_houseno_no)) { ls_string1 = ls_houseno_no; ll_houseno = PBSystemFunctions.Long(ls_string1); }
            // The parenthesised condition opened here is closed after both branches. Every branch
            // joins nucaddress to nucstreet and requires property_no > 0, so only addresses tied
            // to a property are returned.
            ls_Sqlstmt = new PBString("Select nucaddress.address_ctr from nucaddress, nucstreet where (");
            // A numeric first part is searched as a house number. Any other first part is treated
            // as street-name text.
            if (PBSystemFunctions.IsNumber(ls_string1))
            {
                ls_Sqlstmt = ls_Sqlstmt + new PBString("nucaddress.street_no = nucstreet.street_no and nucaddress.property_no > 0 " + "and nucaddress.house_no = ") + PBSystemFunctions.String(ll_houseno) + new PBString(" ");
                // The house-number search adds a LIKE filter on the street name only when a second
                // part was entered. Without one, every street with that house number matches.
                if (ls_string2 != new PBString(""))
                {
                    ls_Sqlstmt = ls_Sqlstmt + new PBString(" and nucstreet.street_name like '%") + of_escape_sql(ls_string2) + new PBString("%'");
                }
            }
            else
            {
                ls_sourceaddrs = new PBString("");
                // With ib_match set, the street name must equal the joined text exactly. When part
                // one or part two is empty, ls_sourceaddrs stays empty and the comparison is
                // against empty text.
                if (ib_match == new PBBoolean(true))
                {
                    if (ls_string1 != new PBString("") & ls_string2 != new PBString(""))
                    {
                        ls_sourceaddrs = ls_string1 + new PBString(" ") + ls_string2;
                    }
                    ls_Sqlstmt = ls_Sqlstmt + new PBString("nucaddress.street_no = nucstreet.street_no and " + "nucaddress.property_no > 0 and nucstreet.street_name = '") + of_escape_sql(ls_sourceaddrs) + new PBString("'");
                }
                else
                {
                    // Without ib_match, the first part matches anywhere inside the street name.
                    // For example, "king" matches both "Kings Road" and "Parking Lane".
                    ls_Sqlstmt = ls_Sqlstmt + new PBString("nucaddress.street_no = nucstreet.street_no and nucaddress.property_no > 0 and nucstreet.street_name like '%") + of_escape_sql(ls_string1) + new PBString("%'");
                }
            }
            ls_Sqlstmt += new PBString(")");
            // The cursor is declared against the dynamic staging area sqlsa. The statement is then
            // prepared on proptransobj, so fetch status is read from proptransobj.SQLCode.
            dsr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_Sqlstmt.Value, proptransobj);
            if (dsr == null)
            {
                dsr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            }
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dsr, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_lc_mycursor"), null);
            ll_cnt = 0;
            ll_SQLCode = 0;
            // Rows are fetched until SQLCode is non-zero, either on an error or at the end of the
            // result set (SQLCode 100).
            while (ll_SQLCode == 0)
            {
                Sybase.PowerBuilder.IPBValue[] la_fetch_vals = new Sybase.PowerBuilder.IPBValue[] {ll_address_ctr};
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dsr, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, la_fetch_vals);
                ll_address_ctr = (Sybase.PowerBuilder.PBLong)la_fetch_vals[0];
                ll_SQLCode = proptransobj.SQLCode;
                if (ll_SQLCode == 0)
                {
                    ll_cnt = ll_cnt + 1;
                    // Reaching the limit only stops further fetching. The row that pushed the
                    // count past il_limit is still stored on the next line. With il_limit 50, for
                    // example, 51 ids are kept.
                    if (ll_cnt > il_limit)
                    {
                        ll_SQLCode = 1;
                    }
                    // Ids go in at positions 1 to ll_cnt, which matches the 1-based read loop
                    // below.
                    la_addrs[la_addrs.Extend(((int)ll_cnt))] = ll_address_ctr;
                }
            }
            // The cursor is closed before the detail selects, which run as separate statements on
            // the same transaction.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dsr);
            ll_ubound = PBSystemFunctions.UpperBound(la_addrs);
            ll_cnt = 0;
            while (ll_cnt < ll_ubound)
            {
                // The counter is incremented before it is used as an index, so positions run from
                // 1 to the upper bound.
                ll_cnt = ll_cnt + new PBInt(1);
                ll_address_no = la_addrs[ll_cnt];
                // The current values are passed as the output slots and read back by position
                // after the select. The order here must match both the select list and the type
                // array.
                Sybase.PowerBuilder.IPBValue[] la_address_vals = new Sybase.PowerBuilder.IPBValue[] {ll_house_no, ls_houseno_suffix, ll_property_no, ll_street_no, ll_housenoto, ll_unit_no};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select house_no,house_no_suffix,property_no,street_no,house_no_to,unit_no     from nucaddress    where address_ctr = ", "    "}, new Sybase.PowerBuilder.IPBValue[] {ll_address_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {ll_address_no}, la_address_vals, new Sybase.PowerBuilder.PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, proptransobj);
                ll_house_no = (Sybase.PowerBuilder.PBLong)la_address_vals[0];
                ls_houseno_suffix = (Sybase.PowerBuilder.PBString)la_address_vals[1];
                ll_property_no = (Sybase.PowerBuilder.PBLong)la_address_vals[2];
                ll_street_no = (Sybase.PowerBuilder.PBLong)la_address_vals[3];
                ll_housenoto = (Sybase.PowerBuilder.PBLong)la_address_vals[4];
                ll_unit_no = (Sybase.PowerBuilder.PBLong)la_address_vals[5];
                ll_SQLCode = proptransobj.SQLCode;
                // A failed lookup of an address row ends the whole method. Results already
                // appended for earlier addresses stay in ist_search_list.
                if (ll_SQLCode != 0) { return; }
                ls_desc_pos = PBSystemFunctions.String(ll_property_no);
                ls_sourceaddrs = new PBString("");
                Sybase.PowerBuilder.IPBValue[] la_new_address_vals = new Sybase.PowerBuilder.IPBValue[] {ls_sourceaddrs};
                // This existence check runs on sqlca, not proptransobj, and compares the property
                // number as a string.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select property_no     from sr_new_address    where property_no = ", "    "}, new Sybase.PowerBuilder.IPBValue[] {ls_desc_pos}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {ls_desc_pos}, la_new_address_vals, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_sourceaddrs = (Sybase.PowerBuilder.PBString)la_new_address_vals[0];
                ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // SQLCode 0 means the property already has a row in sr_new_address, so this
                // address is left out of the results.
                if (ll_SQLCode == 0) { continue; }
                // The suffix read from nucaddress is replaced here by of_build_pro_suffix, so the
                // fetched value is not used in the description.
                ls_houseno_suffix = of_build_pro_suffix(ll_address_no);
                // A null house number becomes empty text so that the string comparison and
                // concatenation below never see null.
                if (!PBSystemFunctions.IsNull(ll_house_no))
                {
                    ls_houseno = PBSystemFunctions.String(ll_house_no);
                }
                else
                {
                    ls_houseno = new PBString("");
                }
                if (PBSystemFunctions.IsNull(ls_houseno_suffix))
                {
                    ls_houseno_suffix = new PBString("");
                }
                Sybase.PowerBuilder.IPBValue[] la_street_vals = new Sybase.PowerBuilder.IPBValue[] {ls_streetname, ll_locality_ctr};
                // The street's status is stored but never checked. On failure, the name and
                // locality from the previous address may remain, or the nulls are blanked below.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select street_name,locality_ctr     from nucstreet    where street_no = ", "    "}, new Sybase.PowerBuilder.IPBValue[] {ll_street_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {ll_street_no}, la_street_vals, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String, PBDataType.Long}, proptransobj);
                ls_streetname = (Sybase.PowerBuilder.PBString)la_street_vals[0];
                ll_locality_ctr = (Sybase.PowerBuilder.PBLong)la_street_vals[1];
                ll_SQLCode = proptransobj.SQLCode;
                if (PBSystemFunctions.IsNull(ls_streetname))
                {
                    ls_streetname = new PBString("");
                }
                if (PBSystemFunctions.IsNull(ls_suburb))
                {
                    ls_suburb = new PBString("");
                }
                Sybase.PowerBuilder.IPBValue[] la_locality_vals = new Sybase.PowerBuilder.IPBValue[] {ls_localityname, ls_postcode};
                // The locality is found through the locality_ctr fetched with the street, and only
                // the name and postcode are taken from it.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select locality_name,postcode     from nuclocality    where locality_ctr = ", "    "}, new Sybase.PowerBuilder.IPBValue[] {ll_locality_ctr}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {ll_locality_ctr}, la_locality_vals, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String, PBDataType.String}, proptransobj);
                ls_localityname = (Sybase.PowerBuilder.PBString)la_locality_vals[0];
                ls_postcode = (Sybase.PowerBuilder.PBString)la_locality_vals[1];
                ll_SQLCode = proptransobj.SQLCode;
                if (PBSystemFunctions.IsNull(ls_localityname))
                {
                    ls_localityname = new PBString("");
                }
                if (PBSystemFunctions.IsNull(ls_postcode))
                {
                    ls_postcode = new PBString("");
                }
                // lstr_details is one instance reused for every address and refilled before each
                // append. The key is the address_ctr rendered as text.
                lstr_details.key_id = PBSystemFunctions.String(ll_address_no);
                lstr_details.result_type = ls_result_type;
                lstr_details.result_code = new PBString("praddress");
                // The house part prefers the built suffix whenever it is non-empty. For example,
                // house "12" with suffix "12A" gives "12A", while an empty suffix falls back to
                // "12".
                if (ls_houseno == ls_houseno_suffix)
                {
                    ls_desc = ls_houseno;
                }
                else
                {
                    if (ls_houseno_suffix != new PBString(""))
                    {
                        ls_desc = ls_houseno_suffix;
                    }
                    else
                    {
                        ls_desc = ls_houseno;
                    }
                }
                // Each segment is added after a space and then trimmed, so empty segments leave no
                // extra spaces. For example, "12A", "Main St", "" and "Springfield" give "12A Main
                // St Springfield".
                ls_desc = PBSystemFunctions.Trim(ls_desc + new PBString(" ") + ls_streetname);
                ls_desc = PBSystemFunctions.Trim(ls_desc + new PBString(" ") + ls_suburb);
                ls_desc = PBSystemFunctions.Trim(ls_desc + new PBString(" ") + ls_localityname);
                // ll_SQLCode is reused here to hold the description length, not a database status.
                ll_SQLCode = PBSystemFunctions.Len(ls_desc);
                if (ll_SQLCode > new PBInt(100))
                {
                    // The 100-character cap applies to the plain text, before base64 encoding
                    // lengthens it.
                    ls_desc = PBSystemFunctions.Mid(ls_desc, (PBLong)1, (PBLong)100);
                }
                lstr_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_desc);
                // The new entry goes one past the current upper bound, so results add to whatever
                // the list already holds.
                ll_records = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                ll_records++;
                ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_records)] = PBSystemFunctions.PBClone(lstr_details);
            }
        }
    }

    /// <summary>
    /// Doubles each single quote so that a user fragment cannot close the quoted SQL literal early.
    /// For example, Kings' becomes Kings''. Null input is returned unchanged.
    /// </summary>
    private static PBString of_escape_sql(PBString as_value)
    {
        if ((bool)PBSystemFunctions.IsNull(as_value) || as_value.Value == null) { return as_value; }
        return new PBString(as_value.Value.Replace("'", "''"));
    }

}
