/*
 * Collects ev_name rows whose joined given name and surname match the search text, and turns each
 * one not already in sr_new_name into a search result entry. Only the "V" and "W" property systems
 * are handled. Depending on ib_match, either an exact-match cursor or a LIKE cursor gathers
 * name_num keys into a local list, stopping once il_limit is passed. A second loop checks each key
 * against sr_new_name through the application's sqlca. It then reads the name and contact columns
 * through proptransobj and appends a c__search_details with the key, a fixed type and code, and an
 * encoded display name to ist_search_list.search_dets.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    /// <summary>
    /// Returns nothing; its only effect is entries appended to ist_search_list.search_dets after
    /// whatever that array already holds. A failed detail read ends the method at once and keeps
    /// the entries appended before it.
    /// </summary>
    [PBFunction("of_get_authority_names", PBModifier.None, PBFunctionType.Other)]
    public virtual void of_get_authority_names()
    {
        PBLong name_id = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong name_num = PBLong.DefaultValue;
        // 1-based list of name_num keys filled by whichever cursor runs; its upper bound drives
        // the second loop.
        PBUnboundedLongArray aul_list = new PBUnboundedLongArray();
        PBLong total = PBLong.DefaultValue;
        PBLong ll_name_num = PBLong.DefaultValue;
        PBLong ll_search_loop = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBString lstr_title = PBString.DefaultValue;
        PBString lstr_given_name = PBString.DefaultValue;
        PBString lstr_surname = PBString.DefaultValue;
        PBString lstr_middle_name = PBString.DefaultValue;
        PBString lstr_home_phone = PBString.DefaultValue;
        PBString lstr_bus_phone = PBString.DefaultValue;
        PBString lstr_mobile_phone = PBString.DefaultValue;
        PBString lstr_search_string = PBString.DefaultValue;
        PBString lstr_temp = PBString.DefaultValue;
        PBString lstr_search = PBString.DefaultValue;
        PBString lstr_email = PBString.DefaultValue;
        PBString lstr_bus_fax = PBString.DefaultValue;
        PBString lstr_subclass = PBString.DefaultValue;
        PBString lstr_company = PBString.DefaultValue;
        // A single details object is created per call and refilled for every result; each append
        // stores the PBClone of it.
        c__search_details lstr_details = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__search_details));
        DBCursor __DBVARPrefix_c8 = null;
        DBCursor __DBVARPrefix_c9 = null;
        // Work proceeds only when istr_property_sys is "V" or "W"; any other value, empty
        // included, returns without touching the result list.
        if ((bool) (this.istr_property_sys != (PBString) "V" & this.istr_property_sys != (PBString) "W"))
            return;
        lstr_subclass = (PBString) "Property&Rating Name";
        lstr_surname = PBSystemFunctions.Trim(this.istr_part1);
        lstr_given_name = PBSystemFunctions.Trim(this.istr_part2);
        // The given name falls back to the surname when istr_part2 is blank: part1 "Smith" and
        // part2 "" give "Smith%" for both.
        if (lstr_given_name == (PBString) "")
            lstr_given_name = lstr_surname;
        lstr_surname += (PBString) "%";
        lstr_given_name += (PBString) "%";
        lstr_search_string = this.istr_search_string;
        if (this.ib_match == (PBBoolean) true)
        {
            // This search starts at position 1, so it removes the first quote wherever it sits.
            // "'Jo Smith'" becomes "Jo Smith'", but "O'Neil" becomes "ONeil".
            li_pos = PBSystemFunctions.Pos(lstr_search_string, (PBString) "'", new PBLong(1));
            if (li_pos > new PBLong(0))
                lstr_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_search_string, li_pos, new PBLong(1), (PBString) ""));
            // This search starts at the next-to-last character, so only a quote in the last two
            // places is removed: "Jo Smith'" has length 9, the search from 8 finds the quote at 9,
            // and "Jo Smith" is left.
            li_pos = PBSystemFunctions.Pos(lstr_search_string, (PBString) "'", PBSystemFunctions.Len(lstr_search_string) - new PBLong(1));
            if (li_pos > new PBLong(0))
                lstr_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_search_string, li_pos, new PBLong(1), (PBString) ""));
            string[] lstr_s_1 = new string[3];
            // Compares the uppercased search text to the surname and given name joined in both
            // orders, so one string can match either "surname given" or "given surname". The
            // search text is therefore bound twice, once per order.
            lstr_s_1[0] = "   select name_num" + "    from ev_name" + "    where (Upper (surname + \" \" + given_name)= upper (";
            lstr_s_1[1] = "))" + "Or" + "    (Upper (given_name + \" \" + surname)= upper (";
            lstr_s_1[2] = "))" + "   ";
            __DBVARPrefix_c8 = new DBCursor("__DBVARPrefix_c8", lstr_s_1, new IPBValue[2]
            {
                lstr_search_string,
                lstr_search_string
            }, this.proptransobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c8);
            total = new PBLong(0);
            ll_sqlcode = new PBLong(0);
            // The loop runs while SQLCode is 0; the end of the rows or an error gives a nonzero
            // code and stops it.
            while (ll_sqlcode == new PBLong(0))
            {
                IPBValue[] ipbValueArray = new IPBValue[1]
                {
                    ll_name_num
                };
                DBOutputVarInfo[] value1 = new DBOutputVarInfo[1]
                {
                    new DBOutputVarInfo(false)
                };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c8, new DBStatement(value1, DBFetchDirection.Next), new PBDataType[1]
                {
                    PBDataType.Long
                }, ipbValueArray);
                ll_name_num = (PBLong) ipbValueArray[0];
                ll_sqlcode = this.proptransobj.SQLCode;
                if (ll_sqlcode == new PBLong(0))
                {
                    ++total;
                    // The cap stops the loop after the row that passes il_limit, but that row is
                    // still appended: with il_limit 50 the list ends with 51 keys.
                    if (total > this.il_limit)
                        ll_sqlcode = new PBLong(1);
                    // Extend grows the array to total elements, so each key lands in the next
                    // 1-based slot.
                    aul_list[aul_list.Extend((int) total)] = ll_name_num;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c8);
        }
        else
        {
            // The LIKE pattern is the f_global_replace result with % added at both ends, so a
            // match may sit anywhere inside the joined name.
            lstr_temp = c__f_global_replace.f_global_replace(lstr_search_string, (PBString) " ", (PBString) "%");
            lstr_temp = (PBString) "%" + lstr_temp + (PBString) "%";
            string[] lstr_s_2 = new string[3];
            lstr_s_2[0] = "   select name_num" + "    from ev_name" + "    where (Upper (surname + ' ' + given_name)like upper (";
            lstr_s_2[1] = "))" + "Or" + "    (Upper (given_name + ' ' + surname)like upper (";
            // Unlike the exact query, rows come back sorted by surname then given name, so the
            // list order and the il_limit cut follow that sort.
            lstr_s_2[2] = "))" + "   order by surname,given_name    ";
            __DBVARPrefix_c9 = new DBCursor("__DBVARPrefix_c9", lstr_s_2, new IPBValue[2]
            {
                lstr_temp,
                lstr_temp
            }, this.proptransobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c9);
            total = new PBLong(0);
            ll_sqlcode = new PBLong(0);
            // Same fetch loop and cap rules as the exact branch, including the extra row kept past
            // il_limit.
            while (ll_sqlcode == new PBLong(0))
            {
                IPBValue[] ipbValueArray = new IPBValue[1]
                {
                    ll_name_num
                };
                DBOutputVarInfo[] value1 = new DBOutputVarInfo[1]
                {
                    new DBOutputVarInfo(false)
                };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c9, new DBStatement(value1, DBFetchDirection.Next), new PBDataType[1]
                {
                    PBDataType.Long
                }, ipbValueArray);
                ll_name_num = (PBLong) ipbValueArray[0];
                ll_sqlcode = this.proptransobj.SQLCode;
                if (ll_sqlcode == new PBLong(0))
                {
                    ++total;
                    if (total > this.il_limit)
                        ll_sqlcode = new PBLong(1);
                    aul_list[aul_list.Extend((int) total)] = ll_name_num;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c9);
        }
        // name_id here holds only the number of keys collected; name_num walks the list from 1.
        name_id = PBSystemFunctions.UpperBound((PBAny) aul_list);
        name_num = new PBLong(0);
        while (name_num < name_id)
        {
            ++name_num;
            ll_search_loop = (PBLong) ((PBArray) aul_list)[name_num];
            IPBValue[] ipbValueArray1 = new IPBValue[1];
            ipbValueArray1[0] = ll_sqlcode;
            // Looks for a row in sr_new_name whose name_ctr equals this key, using the
            // application's sqlca rather than proptransobj.
            DBStatement select1 = new DBStatement(new DBStatement(new string[2]
            {
                "select name_id" + "     from sr_new_name" + "    where name_ctr = ",
                "    "
            }, new IPBValue[1]
            {
                ll_search_loop
            }), new DBOutputVarInfo[1]
            {
                new DBOutputVarInfo(false)
            });
            PBSQL.Select(PBSession.CurrentSession.rtthis, select1, new IPBValue[1]
            {
                ll_search_loop
            }, ipbValueArray1, new PBDataType[1]
            {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            ll_sqlcode = (PBLong) ipbValueArray1[0];
            // The fetched name_id is dropped in favour of sqlca's SQLCode. A 0 means the row
            // exists and the key is skipped; any other code, whether no row or an error, lets the
            // key become a result.
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_sqlcode == new PBLong(0))
                continue;
            IPBValue[] ipbValueArray3 = new IPBValue[9];
            ipbValueArray3[0] = lstr_surname;
            ipbValueArray3[1] = lstr_given_name;
            ipbValueArray3[2] = lstr_middle_name;
            ipbValueArray3[3] = lstr_title;
            ipbValueArray3[4] = lstr_home_phone;
            ipbValueArray3[5] = lstr_bus_phone;
            ipbValueArray3[6] = lstr_mobile_phone;
            ipbValueArray3[7] = lstr_email;
            ipbValueArray3[8] = lstr_bus_fax;
            // Reads the name and contact columns for the key on proptransobj. The current string
            // variables fill the output slots and are replaced by the row's values.
            DBStatement select2 = new DBStatement(new DBStatement(new string[2]
            {
                "select surname,given_name,middle_name,title,home_1_phn,bus_phn,mobile_phn,bus_fax,email_adr" + "     from ev_name" + "    where name_num = ",
                "    "
            }, new IPBValue[1]
            {
                ll_search_loop
            }), new DBOutputVarInfo[9]
            {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            });
            PBDataType[] pbDataTypeArray1 = new PBDataType[9]
            {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
            };
            // Bound in the order of the select list. The eighth column is bus_fax and the ninth is
            // email_adr, so they land in lstr_email and lstr_bus_fax in that order.
            PBSQL.Select(PBSession.CurrentSession.rtthis, select2, new IPBValue[1]
            {
                ll_search_loop
            }, ipbValueArray3, pbDataTypeArray1, this.proptransobj);
            lstr_surname = (PBString) ipbValueArray3[0];
            lstr_given_name = (PBString) ipbValueArray3[1];
            lstr_middle_name = (PBString) ipbValueArray3[2];
            lstr_title = (PBString) ipbValueArray3[3];
            lstr_home_phone = (PBString) ipbValueArray3[4];
            lstr_bus_phone = (PBString) ipbValueArray3[5];
            lstr_mobile_phone = (PBString) ipbValueArray3[6];
            lstr_email = (PBString) ipbValueArray3[7];
            lstr_bus_fax = (PBString) ipbValueArray3[8];
            // A nonzero code here returns from the whole method, not just from this key, so later
            // keys are never processed.
            ll_sqlcode = this.proptransobj.SQLCode;
            if (ll_sqlcode != new PBLong(0))
                return;
            // Null columns become empty strings, because in PowerBuilder concatenating a null
            // string makes the whole result null.
            if (!PBSystemFunctions.IsNull((PBAny) lstr_surname))
                lstr_surname = PBSystemFunctions.Trim(lstr_surname);
            else
                lstr_surname = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_given_name))
                lstr_given_name = PBSystemFunctions.Trim(lstr_given_name);
            else
                lstr_given_name = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_middle_name))
                lstr_middle_name = PBSystemFunctions.Trim(lstr_middle_name);
            else
                lstr_middle_name = (PBString) "";
            // A middle name is folded into the given name: "Jo" and "Ann" give "Jo Ann", so it
            // appears between the given name and the surname in the description.
            if (lstr_middle_name != (PBString) "")
                lstr_given_name = PBSystemFunctions.Trim((lstr_given_name + (PBString) " " + lstr_middle_name));
            lstr_title = PBSystemFunctions.Trim(lstr_title);
            // Titles of "Company" and "Unknown" are blanked so they don't prefix the description;
            // other titles are cut to their first 10 characters.
            if (lstr_title == (PBString) "Company" || lstr_title == (PBString) "Unknown")
            {
                lstr_title = (PBString) "";
                if (lstr_title == (PBString) "Company")
                    lstr_company = lstr_surname;
            }
            else
                lstr_title = PBSystemFunctions.Mid(lstr_title, new PBLong(1), new PBLong(10));
            if (!PBSystemFunctions.IsNull((PBAny) lstr_home_phone))
                lstr_home_phone = PBSystemFunctions.Trim(lstr_home_phone);
            else
                lstr_home_phone = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_bus_phone))
                lstr_bus_phone = PBSystemFunctions.Trim(lstr_bus_phone);
            else
                lstr_bus_phone = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_mobile_phone))
                lstr_mobile_phone = PBSystemFunctions.Trim(lstr_mobile_phone);
            else
                lstr_mobile_phone = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_email))
                lstr_email = PBSystemFunctions.Trim(lstr_email);
            else
                lstr_email = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_bus_fax))
                lstr_bus_fax = PBSystemFunctions.Trim(lstr_bus_fax);
            else
                lstr_bus_fax = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_title))
                lstr_title = PBSystemFunctions.Trim(lstr_title);
            else
                lstr_title = (PBString) "";
            // key_id stores the name_num as text; result_type and result_code are the same for
            // every entry this method adds.
            lstr_details.key_id = PBSystemFunctions.String((PBAny) ll_search_loop);
            lstr_details.result_type = lstr_subclass;
            lstr_details.result_code = (PBString) "prname";
            lstr_temp = (PBString) "";
            // The display text is title, given name and surname joined by spaces and trimmed, so
            // an empty title leaves no leading space: "", "Jo Ann", "Smith" gives "Jo Ann Smith".
            lstr_search = PBSystemFunctions.Trim((lstr_title + (PBString) " " + lstr_given_name + (PBString) " " + lstr_surname));
            lstr_temp += lstr_search;
            // ll_sqlcode is reused to hold the length; text over 100 characters is cut to 100
            // before it goes to c__f_encode_base64_string.
            ll_sqlcode = PBSystemFunctions.Len(lstr_temp);
            if (ll_sqlcode > new PBLong(100))
                lstr_temp = PBSystemFunctions.Mid(lstr_temp, new PBLong(1), new PBLong(100));
            lstr_details.description = c__f_encode_base64_string.f_encode_base64_string(lstr_temp);
            // Appends after the current upper bound of search_dets: with 3 existing entries, this
            // one goes to slot 4.
            total = PBSystemFunctions.UpperBound((PBAny) this.ist_search_list.search_dets);
            total = total + new PBLong(1);
            ((PBArray) this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int) total)] = PBSystemFunctions.PBClone(lstr_details);
        }
    }
}
