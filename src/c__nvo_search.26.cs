using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    /// <summary>
    /// Collects name_num values from ev_name that match istr_search_string, skips any whose number
    /// is found as name_ctr in sr_new_name, and appends one c__search_details per remaining name to
    /// ist_search_list.search_dets. Runs only when istr_property_sys is "V" or "W".
    /// </summary>
    [PBFunction("of_get_authority_names", PBModifier.None, PBFunctionType.Other)]
    public virtual void of_get_authority_names()
    {
        PBLong name_id__26 = PBLong.DefaultValue;
        PBLong SQLCode__27 = PBLong.DefaultValue;
        PBLong name_num__28 = PBLong.DefaultValue;
        PBUnboundedLongArray aul_list__29 = new PBUnboundedLongArray();
        PBLong total__30 = PBLong.DefaultValue;
        PBLong il_name_num__31 = PBLong.DefaultValue;
        PBLong ll_search_loop__32 = PBLong.DefaultValue;
        PBLong li_pos__33 = PBLong.DefaultValue;
        PBString lstr_title__34 = PBString.DefaultValue;
        PBString lstr_given_name__35 = PBString.DefaultValue;
        PBString lstr_surname__36 = PBString.DefaultValue;
        PBString lstr_middle_name__37 = PBString.DefaultValue;
        PBString lstr_home_phone__38 = PBString.DefaultValue;
        PBString lstr_bus_phone__39 = PBString.DefaultValue;
        PBString lstr_mobile_phone__40 = PBString.DefaultValue;
        PBString lstr_Search_string__41 = PBString.DefaultValue;
        PBString lstr_temp__42 = PBString.DefaultValue;
        PBString lstr_search__43 = PBString.DefaultValue;
        PBString lstr_email__45 = PBString.DefaultValue;
        PBString lstr_bus_fax__46 = PBString.DefaultValue;
        PBString lstr_subclass__48 = PBString.DefaultValue;
        PBString lstr_company__49 = PBString.DefaultValue;
        // This one instance is refilled for every match and cloned on append, so each list entry
        // keeps its own values.
        c__search_details lstr_details__51 = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__search_details));
        DBCursor __DBVARPrefix_c8 = null;
        DBCursor __DBVARPrefix_c9 = null;
        // For any property system other than "V" or "W" the method returns before touching the
        // database and the list is left unchanged.
        if ((bool) (this.istr_property_sys != (PBString) "V" & this.istr_property_sys != (PBString) "W"))
            return;
        // Becomes result_type on every entry this method appends.
        lstr_subclass__48 = (PBString) "Property&Rating Name";
        lstr_surname__36 = PBSystemFunctions.Trim(this.istr_part1);
        lstr_given_name__35 = PBSystemFunctions.Trim(this.istr_part2);
        // With no second part the surname text is used for both. These trimmed, wildcarded values
        // are overwritten by the first name fetched and are not bound into either cursor.
        if (lstr_given_name__35 == (PBString) "")
            lstr_given_name__35 = lstr_surname__36;
        lstr_surname__36 += (PBString) "%";
        lstr_given_name__35 += (PBString) "%";
        lstr_Search_string__41 = this.istr_search_string;
        if (this.ib_match == (PBBoolean) true)
        {
            // Exact mode drops one quote from the front and one near the end. For "'Smith John'"
            // the first pass gives "Smith John'" and the second gives "Smith John".
            li_pos__33 = PBSystemFunctions.Pos(lstr_Search_string__41, (PBString) "'", new PBLong(1));
            if (li_pos__33 > new PBLong(0))
                lstr_Search_string__41 = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_Search_string__41, li_pos__33, new PBLong(1), (PBString) ""));
            // The search starts at Len-1, so only a quote in the last two characters is found. A
            // one-character string starts at 0, which Pos treats as no match.
            li_pos__33 = PBSystemFunctions.Pos(lstr_Search_string__41, (PBString) "'", PBSystemFunctions.Len(lstr_Search_string__41) - new PBLong(1));
            if (li_pos__33 > new PBLong(0))
                lstr_Search_string__41 = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_Search_string__41, li_pos__33, new PBLong(1), (PBString) ""));
            string[] lstr_s_1 = new string[3];
            // Matches the whole name in either order, "surname given_name" or "given_name
            // surname", ignoring case. The text is bound as a parameter in both places.
            lstr_s_1[0] = "   select name_num" + "    from ev_name" + "    where (Upper (surname + \" \" + given_name)= upper (";
            lstr_s_1[1] = "))" + "Or" + "    (Upper (given_name + \" \" + surname)= upper (";
            lstr_s_1[2] = "))" + "   ";
            __DBVARPrefix_c8 = new DBCursor("__DBVARPrefix_c8", lstr_s_1, new IPBValue[2]
            {
                lstr_Search_string__41,
                lstr_Search_string__41
            }, this.proptransobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c8);
            total__30 = new PBLong(0);
            SQLCode__27 = new PBLong(0);
            // The loop stops when Fetch sets SQLCode to 100 at the end of rows or -1 on error. A
            // row is stored only when SQLCode is 0.
            while (SQLCode__27 == new PBLong(0))
            {
                IPBValue[] ipbValueArray = new IPBValue[1]
                {
                    il_name_num__31
                };
                DBOutputVarInfo[] value1 = new DBOutputVarInfo[1]
                {
                    new DBOutputVarInfo(false)
                };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c8, new DBStatement(value1, DBFetchDirection.Next), new PBDataType[1]
                {
                    PBDataType.Long
                }, ipbValueArray);
                il_name_num__31 = (PBLong) ipbValueArray[0];
                SQLCode__27 = this.proptransobj.SQLCode;
                if (SQLCode__27 == new PBLong(0))
                {
                    ++total__30;
                    // Forcing SQLCode to 1 ends the loop after this row. The row that crosses the
                    // limit is still stored, so up to il_limit + 1 numbers are kept.
                    if (total__30 > this.il_limit)
                        SQLCode__27 = new PBLong(1);
                    aul_list__29[aul_list__29.Extend((int) total__30)] = il_name_num__31;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c8);
        }
        else
        {
            // Pattern mode: each space becomes a wildcard and the whole text is wrapped in "%", so
            // "john smi" becomes "%john%smi%". This matches the words in order with any text
            // between them.
            lstr_temp__42 = c__f_global_replace.f_global_replace(lstr_Search_string__41, (PBString) " ", (PBString) "%");
            lstr_temp__42 = (PBString) "%" + lstr_temp__42 + (PBString) "%";
            string[] lstr_s_2 = new string[3];
            lstr_s_2[0] = "   select name_num" + "    from ev_name" + "    where (Upper (surname + ' ' + given_name)like upper (";
            lstr_s_2[1] = "))" + "Or" + "    (Upper (given_name + ' ' + surname)like upper (";
            // Only this branch orders its rows. Exact matches come back in whatever order the
            // database returns.
            lstr_s_2[2] = "))" + "   order by surname,given_name    ";
            __DBVARPrefix_c9 = new DBCursor("__DBVARPrefix_c9", lstr_s_2, new IPBValue[2]
            {
                lstr_temp__42,
                lstr_temp__42
            }, this.proptransobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c9);
            total__30 = new PBLong(0);
            SQLCode__27 = new PBLong(0);
            while (SQLCode__27 == new PBLong(0))
            {
                IPBValue[] ipbValueArray = new IPBValue[1]
                {
                    il_name_num__31
                };
                DBOutputVarInfo[] value1 = new DBOutputVarInfo[1]
                {
                    new DBOutputVarInfo(false)
                };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c9, new DBStatement(value1, DBFetchDirection.Next), new PBDataType[1]
                {
                    PBDataType.Long
                }, ipbValueArray);
                il_name_num__31 = (PBLong) ipbValueArray[0];
                SQLCode__27 = this.proptransobj.SQLCode;
                if (SQLCode__27 == new PBLong(0))
                {
                    ++total__30;
                    if (total__30 > this.il_limit)
                        SQLCode__27 = new PBLong(1);
                    aul_list__29[aul_list__29.Extend((int) total__30)] = il_name_num__31;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c9);
        }
        // Element 1 through UpperBound is visited. When nothing matched, UpperBound is 0 and the
        // loop does not run.
        name_id__26 = PBSystemFunctions.UpperBound((PBAny) aul_list__29);
        name_num__28 = new PBLong(0);
        while (name_num__28 < name_id__26)
        {
            ++name_num__28;
            ll_search_loop__32 = (PBLong) ((PBArray) aul_list__29)[name_num__28];
            IPBValue[] ipbValueArray1 = new IPBValue[1];
            ipbValueArray1[0] = SQLCode__27;
            DBStatement select1 = new DBStatement(new DBStatement(new string[2]
            {
                "select name_id" + "     from sr_new_name" + "    where name_ctr = ",
                "    "
            }, new IPBValue[1]
            {
                ll_search_loop__32
            }), new DBOutputVarInfo[1]
            {
                new DBOutputVarInfo(false)
            });
            // This lookup runs on the application's sqlca, while the name fetch below runs on
            // proptransobj. Each check reads the SQLCode of the transaction it just used.
            PBSQL.Select(PBSession.CurrentSession.rtthis, select1, new IPBValue[1]
            {
                ll_search_loop__32
            }, ipbValueArray1, new PBDataType[1]
            {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            SQLCode__27 = (PBLong) ipbValueArray1[0];
            SQLCode__27 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // SQLCode 0 means the name exists in sr_new_name, so it is left out. Only "not found"
            // (100) or an error falls through to the detail fetch.
            if (SQLCode__27 == new PBLong(0))
                continue;
            IPBValue[] ipbValueArray3 = new IPBValue[9];
            ipbValueArray3[0] = lstr_surname__36;
            ipbValueArray3[1] = lstr_given_name__35;
            ipbValueArray3[2] = lstr_middle_name__37;
            ipbValueArray3[3] = lstr_title__34;
            ipbValueArray3[4] = lstr_home_phone__38;
            ipbValueArray3[5] = lstr_bus_phone__39;
            ipbValueArray3[6] = lstr_mobile_phone__40;
            ipbValueArray3[7] = lstr_email__45;
            ipbValueArray3[8] = lstr_bus_fax__46;
            DBStatement select2 = new DBStatement(new DBStatement(new string[2]
            {
                "select surname,given_name,middle_name,title,home_1_phn,bus_phn,mobile_phn,bus_fax,email_adr" + "     from ev_name" + "    where name_num = ",
                "    "
            }, new IPBValue[1]
            {
                ll_search_loop__32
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
            // email_adr, so they land in lstr_email__45 and lstr_bus_fax__46 in that order.
            PBSQL.Select(PBSession.CurrentSession.rtthis, select2, new IPBValue[1]
            {
                ll_search_loop__32
            }, ipbValueArray3, pbDataTypeArray1, this.proptransobj);
            lstr_surname__36 = (PBString) ipbValueArray3[0];
            lstr_given_name__35 = (PBString) ipbValueArray3[1];
            lstr_middle_name__37 = (PBString) ipbValueArray3[2];
            lstr_title__34 = (PBString) ipbValueArray3[3];
            lstr_home_phone__38 = (PBString) ipbValueArray3[4];
            lstr_bus_phone__39 = (PBString) ipbValueArray3[5];
            lstr_mobile_phone__40 = (PBString) ipbValueArray3[6];
            lstr_email__45 = (PBString) ipbValueArray3[7];
            lstr_bus_fax__46 = (PBString) ipbValueArray3[8];
            SQLCode__27 = this.proptransobj.SQLCode;
            // A failed detail fetch returns from the method. Names already appended stay in the
            // list, and later names are not processed.
            if (SQLCode__27 != new PBLong(0))
                return;
            // A null column becomes an empty string, so the concatenations below never carry a
            // null.
            if (!PBSystemFunctions.IsNull((PBAny) lstr_surname__36))
                lstr_surname__36 = PBSystemFunctions.Trim(lstr_surname__36);
            else
                lstr_surname__36 = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_given_name__35))
                lstr_given_name__35 = PBSystemFunctions.Trim(lstr_given_name__35);
            else
                lstr_given_name__35 = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_middle_name__37))
                lstr_middle_name__37 = PBSystemFunctions.Trim(lstr_middle_name__37);
            else
                lstr_middle_name__37 = (PBString) "";
            // A non-empty middle name is appended to the given name, so "Ann" and "Marie" display
            // as "Ann Marie".
            if (lstr_middle_name__37 != (PBString) "")
                lstr_given_name__35 = PBSystemFunctions.Trim((lstr_given_name__35 + (PBString) " " + lstr_middle_name__37));
            lstr_title__34 = PBSystemFunctions.Trim(lstr_title__34);
            // Titles "Company" and "Unknown" are blanked so they do not appear in the description.
            // Any other title is cut to its first 10 characters.
            if (lstr_title__34 == (PBString) "Company" || lstr_title__34 == (PBString) "Unknown")
            {
                lstr_title__34 = (PBString) "";
                // The title was blanked just above, so this comparison cannot be true at this
                // point.
                if (lstr_title__34 == (PBString) "Company")
                    lstr_company__49 = lstr_surname__36;
            }
            else
                lstr_title__34 = PBSystemFunctions.Mid(lstr_title__34, new PBLong(1), new PBLong(10));
            if (!PBSystemFunctions.IsNull((PBAny) lstr_home_phone__38))
                lstr_home_phone__38 = PBSystemFunctions.Trim(lstr_home_phone__38);
            else
                lstr_home_phone__38 = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_bus_phone__39))
                lstr_bus_phone__39 = PBSystemFunctions.Trim(lstr_bus_phone__39);
            else
                lstr_bus_phone__39 = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_mobile_phone__40))
                lstr_mobile_phone__40 = PBSystemFunctions.Trim(lstr_mobile_phone__40);
            else
                lstr_mobile_phone__40 = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_email__45))
                lstr_email__45 = PBSystemFunctions.Trim(lstr_email__45);
            else
                lstr_email__45 = (PBString) "";
            if (!PBSystemFunctions.IsNull((PBAny) lstr_bus_fax__46))
                lstr_bus_fax__46 = PBSystemFunctions.Trim(lstr_bus_fax__46);
            else
                lstr_bus_fax__46 = (PBString) "";
            // Title was already trimmed above. This only turns a null title into an empty string.
            if (!PBSystemFunctions.IsNull((PBAny) lstr_title__34))
                lstr_title__34 = PBSystemFunctions.Trim(lstr_title__34);
            else
                lstr_title__34 = (PBString) "";
            lstr_details__51.key_id = PBSystemFunctions.String((PBAny) ll_search_loop__32);
            lstr_details__51.result_type = lstr_subclass__48;
            lstr_details__51.result_code = (PBString) "prname";
            lstr_temp__42 = (PBString) "";
            // Trim removes the extra spaces left by an empty title or given name. For example, an
            // empty title with "Ann" and "Lee" gives "Ann Lee".
            lstr_search__43 = PBSystemFunctions.Trim((lstr_title__34 + (PBString) " " + lstr_given_name__35 + (PBString) " " + lstr_surname__36));
            lstr_temp__42 += lstr_search__43;
            SQLCode__27 = PBSystemFunctions.Len(lstr_temp__42);
            // The description keeps at most 100 characters and is cut before Base64 encoding.
            // SQLCode is reused here only to hold the length.
            if (SQLCode__27 > new PBLong(100))
                lstr_temp__42 = PBSystemFunctions.Mid(lstr_temp__42, new PBLong(1), new PBLong(100));
            lstr_details__51.description = c__f_encode_base64_string.f_encode_base64_string(lstr_temp__42);
            // Appends after the current upper bound, so earlier searches' entries in search_dets
            // are kept, not replaced.
            total__30 = PBSystemFunctions.UpperBound((PBAny) this.ist_search_list.search_dets);
            total__30 = total__30 + new PBLong(1);
            ((PBArray) this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int) total__30)] = PBSystemFunctions.PBClone(lstr_details__51);
        }
    }
}
