/*
 * Searches sr_new_address for rows whose house number, street name, type name and locality name,
 * joined with single spaces, match istr_search_string as a LIKE pattern, and turns each match into
 * a search result entry. A dynamic cursor first collects up to il_limit address ids and appends
 * each non-empty property number to istr_prop_nos. Each id is then re-read with a single-row
 * select to build the entry. The entry holds the id, a result type, the code "address" and a
 * base64-encoded description of at most 100 characters. Entries go onto
 * ist_search_list.search_dets, and both arrays are extended past their current upper bound, so
 * items from earlier calls are kept.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

[PBGroup("nvo_search", "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public partial class c__nvo_search : PBNonVisualObject
{
    #region Sybase.PowerBuilder.PBNonVisualObject implementation

    #region Methods

    [PBFunction("of_get_addr_names", PBFunctionType.Function)]
    public virtual void of_get_addr_names()
    {
        PBLong li_count             = PBLong.DefaultValue;
        PBLong li_address_id        = PBLong.DefaultValue;
        PBLong li_sqlcode           = PBLong.DefaultValue;
        PBLong li_address_nos_count = PBLong.DefaultValue;
        PBUnboundedLongArray lr_address_nos = new PBUnboundedLongArray();
        PBLong li_count2            = PBLong.DefaultValue;
        PBLong li_upb               = PBLong.DefaultValue;
        PBLong li_prop_nos_count    = PBLong.DefaultValue;
        PBString ls_prop_no         = PBString.DefaultValue;
        PBString lstr_house_no      = PBString.DefaultValue;
        PBString ls_sql_syntax      = PBString.DefaultValue;
        PBString ls_category        = PBString.DefaultValue;
        PBString ls_part1           = PBString.DefaultValue;
        PBString ls_part2           = PBString.DefaultValue;
        PBString ls_part3           = PBString.DefaultValue;
        PBString ls_part4           = PBString.DefaultValue;
        PBString ls_search_string   = PBString.DefaultValue;
        PBString ls_house_number    = PBString.DefaultValue;
        PBString ls_house_no_suffix = PBString.DefaultValue;
        PBString ls_street_name     = PBString.DefaultValue;
        PBString ls_type_name       = PBString.DefaultValue;
        PBString ls_locality_name   = PBString.DefaultValue;
        PBString ls_postcode        = PBString.DefaultValue;
        PBString lbsql_search_string= PBString.DefaultValue;
        c__search_details lstr_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor lc_mycursor = null;

        ls_category = new PBString("Address");

        // Each part is trimmed, upper-cased and passed through of_fix_quotes, which doubles only
        // the first apostrophe in it.
        ls_part1 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part1));
        ls_part1 = of_fix_quotes(ls_part1);

        ls_part2 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part2));
        ls_part2 = of_fix_quotes(ls_part2);

        ls_part3 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part3));
        ls_part3 = of_fix_quotes(ls_part3);

        ls_part4 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part4));
        ls_part4 = of_fix_quotes(ls_part4);

        ls_search_string = istr_search_string;
        // Every apostrophe is doubled so the text can sit inside the quoted LIKE literal, e.g.
        // O'BRIEN becomes O''BRIEN.
        ls_search_string = c__f_global_replace.f_global_replace(ls_search_string, new PBString("'"), new PBString("''"));

        // Spaces become wildcards and the whole string is wrapped in them, e.g. "12 MAIN ST"
        // becomes "%12%MAIN%ST%", so the words match in order with anything between them.
        lbsql_search_string = new PBString("%") + c__f_global_replace.f_global_replace(ls_search_string, new PBString(" "), new PBString("%")) + new PBString("%");

        // The pattern is tested against the four columns joined with spaces, so a single search
        // word sequence can span house number, street and locality.
        ls_sql_syntax = new PBString("Select address_id, property_no from sr_new_address where ") + new PBString("(house_number + ' ' + street_name + ' ' + type_name + ' ' + locality_name) like '") + lbsql_search_string + new PBString("' ");

        lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        // The statement is prepared into sqlsa against sqlca and must be prepared before the
        // cursor is opened dynamically on it.
        PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql_syntax.Value, c__traveller.GetCurrentApplication().sqlca);
        if (lc_mycursor == null)
        {
            lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);

        li_address_nos_count = (PBLong)(new PBInt(0));
        li_sqlcode = (PBLong)(new PBInt(0));
        // SQLCode 0 means a row was fetched; end of rows or any error makes it nonzero and ends
        // the loop.
        while (li_sqlcode == new PBInt(0))
        {
            IPBValue[] lv_fetch_values = new IPBValue[] { li_address_id, ls_prop_no };
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String}, lv_fetch_values);
            li_address_id = (PBLong)lv_fetch_values[0];
            ls_prop_no = (PBString)lv_fetch_values[1];
            li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (li_sqlcode == new PBInt(0))
            {
                li_address_nos_count += (PBLong)(new PBInt(1));
                // When the count reaches il_limit, the row is still stored and the forced nonzero
                // code stops further fetches. With il_limit at zero or below, the count, which is
                // at least 1 here, never equals it and all rows are read.
                if (li_address_nos_count == il_limit)
                {
                    li_sqlcode = (PBLong)(new PBInt(1));
                }
                // Extend grows the array to the new count and the id is stored at that 1-based
                // index, so ids keep cursor order.
                lr_address_nos[lr_address_nos.Extend((int) li_address_nos_count)] = li_address_id;
                // Null or empty property numbers are skipped; others are appended after the last
                // existing element of istr_prop_nos.
                if (!(PBSystemFunctions.IsNull((PBAny)ls_prop_no) | ls_prop_no == new PBString("")))
                {
                    li_upb = PBSystemFunctions.UpperBound((PBAny)istr_prop_nos);
                    li_upb++;
                    istr_prop_nos[istr_prop_nos.Extend((int) li_upb)] = ls_prop_no;
                }
            }
        }

        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor);
        // With no fetched rows the upper bound is 0 and the detail loop is skipped.
        li_count2 = PBSystemFunctions.UpperBound((PBAny)lr_address_nos);
        li_address_nos_count = (PBLong)(new PBInt(0));
        while (li_address_nos_count < li_count2)
        {
            li_address_nos_count += (PBLong)(new PBInt(1));
            li_address_id = (PBLong)(lr_address_nos[li_address_nos_count]);

            IPBValue[] lv_select_values = new IPBValue[] { ls_house_number, ls_house_no_suffix, ls_street_name, ls_type_name, ls_locality_name, ls_postcode, li_prop_nos_count };
            // address_ctr is read into li_prop_nos_count and later decides the result type.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr     from sr_new_address    where address_id = ", " " }, new IPBValue[] { li_address_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { li_address_id },
                lv_select_values,
                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long },
                c__traveller.GetCurrentApplication().sqlca);
            ls_house_number = (PBString)lv_select_values[0];
            ls_house_no_suffix = (PBString)lv_select_values[1];
            ls_street_name = (PBString)lv_select_values[2];
            ls_type_name = (PBString)lv_select_values[3];
            ls_locality_name = (PBString)lv_select_values[4];
            ls_postcode = (PBString)lv_select_values[5];
            li_prop_nos_count = (PBLong)lv_select_values[6];

            li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed lookup ends the method at once, but entries already appended for earlier
            // ids remain in the list.
            if (li_sqlcode != new PBInt(0))
            {
                return;
            }
            // Nulls are turned into empty strings because PowerBuilder concatenation with a null
            // yields null, which would blank the whole description.
            if (PBSystemFunctions.IsNull((PBAny)ls_house_number))
            {
                ls_house_number = new PBString("");
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix))
            {
                ls_house_no_suffix = new PBString("");
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_street_name))
            {
                ls_street_name = new PBString("");
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_type_name))
            {
                ls_type_name = new PBString("");
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_locality_name))
            {
                ls_locality_name = new PBString("");
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_postcode))
            {
                ls_postcode = new PBString("");
            }

            lstr_search_details.key_id = PBSystemFunctions.String((PBAny)li_address_id);
            // A positive address_ctr marks the row as "Linked Address"; zero or less gives the
            // plain "Address" category.
            if (li_prop_nos_count > new PBInt(0))
            {
                lstr_search_details.result_type = new PBString("Linked Address");
            }
            else
            {
                lstr_search_details.result_type = ls_category;
            }
            lstr_search_details.result_code = new PBString("address");
            // The suffix is shown instead of the number when it differs and is not empty, e.g.
            // number "12", suffix "12A" gives "12A"; an empty suffix keeps "12".
            if (ls_house_number == ls_house_no_suffix)
            {
                lstr_house_no = ls_house_number;
            }
            else
            {
                if (ls_house_no_suffix == new PBString(""))
                {
                    lstr_house_no = ls_house_number;
                }
                else
                {
                    lstr_house_no = ls_house_no_suffix;
                }
            }

            // Trimming after each join keeps empty parts from leaving extra spaces, e.g. "" and
            // "MAIN" give "MAIN" rather than " MAIN".
            lstr_house_no = PBSystemFunctions.Trim(lstr_house_no + new PBString(" ") + ls_street_name);
            lstr_house_no = PBSystemFunctions.Trim(lstr_house_no + new PBString(" ") + ls_type_name);
            lstr_house_no = PBSystemFunctions.Trim(lstr_house_no + new PBString(" ") + ls_locality_name);
            // li_sqlcode is reused here to hold the description length.
            li_sqlcode = PBSystemFunctions.Len(lstr_house_no);
            if (li_sqlcode > new PBInt(100))
            {
                // Descriptions longer than 100 characters keep only their first 100 characters.
                lstr_house_no = PBSystemFunctions.Mid(lstr_house_no, new PBInt(1), new PBInt(100));
            }

            // The description is stored base64-encoded, so readers of search_dets must decode it.
            lstr_search_details.description = c__f_encode_base64_string.f_encode_base64_string(lstr_house_no);

            li_count = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
            li_count++;
            // The same lstr_search_details instance is filled for every row, so each appended
            // entry is passed through PBClone rather than stored directly.
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int) li_count)] = PBSystemFunctions.PBClone(lstr_search_details);
        }
    }

    [PBFunction("of_fix_quotes", PBFunctionType.Function)]
    public virtual PBString of_fix_quotes(PBString a_string)
    {
        PBLong li_pos               = PBLong.DefaultValue;
        PBString ls_start           = PBString.DefaultValue;
        PBString ls_end             = PBString.DefaultValue;
        PBString ls_string          = PBString.DefaultValue;
        ls_string = a_string;
        // Only the first apostrophe is found, so "O'NEIL'S" becomes "O''NEIL'S"; a string without
        // one is returned unchanged.
        li_pos = PBSystemFunctions.Pos(ls_string, new PBString("'"));
        if (li_pos > new PBInt(0))
        {
            // Mid up to li_pos includes the apostrophe itself, and one more is added after it,
            // doubling it.
            ls_start = PBSystemFunctions.Mid(ls_string, new PBInt(1), li_pos);
            ls_end = PBSystemFunctions.Mid(ls_string, li_pos + new PBInt(1));

            ls_string = ls_start + new PBString("'") + ls_end;
        }
        return ls_string;
    }

    #endregion

    #endregion
}
