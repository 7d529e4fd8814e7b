/*
 * Searches the nucname table for people whose names match the current search string and appends
 * one result entry per match to the shared search list. It does nothing unless the property system
 * flag is "P". The search string is matched either exactly or, when ib_match is false, as a
 * wildcard LIKE pattern. Both forms test surname-first and given-names-first order and collect
 * name_ctr keys up to just past il_limit. Each key that already has a row in sr_new_name is
 * skipped; for the rest, the title and names are read back, joined into a display name, Base64
 * encoded and stored with the key.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    public partial class c__nvo_search : PBNonVisualObject
    {
        /// <summary>
        /// Reads its inputs from instance fields and writes results only into ist_search_list. It
        /// returns nothing, so callers get no signal when it stops early on the flag check or on a
        /// failed name lookup.
        /// </summary>
        [PBFunction("of_get_rap_names", PBModifier.Public, PBFunctionType.Function)]
        public virtual void of_get_rap_names()
        {
            PBLong l_num;

            #region Declarations

                #region Bulk Declarations
                PBLong l_rtn = PBLong.DefaultValue;
                PBLong l_num_hits = PBLong.DefaultValue;
                PBLong ll_name = PBLong.DefaultValue;
                PBLong ll_name_ctr = PBLong.DefaultValue;
                PBLong ll_pos = PBLong.DefaultValue;
                PBUnboundedLongArray la_names = new PBUnboundedLongArray();
                PBLong l_pos = PBLong.DefaultValue;
                PBString l_text = PBString.DefaultValue;
                PBString ls_text = PBString.DefaultValue;
                PBString ls_like_text = PBString.DefaultValue;
                PBString ls_first = PBString.DefaultValue;
                PBString ls_last = PBString.DefaultValue;
                PBString ls_name = PBString.DefaultValue;
                PBString ls_given_names = PBString.DefaultValue;
                PBString ls_mid_name = PBString.DefaultValue;
                PBString ls_full_name = PBString.DefaultValue;
                PBString ls_home_phone = PBString.DefaultValue;
                PBString ls_work_phone = PBString.DefaultValue;
                PBString ls_mobile_phone = PBString.DefaultValue;
                PBString ls_fax_number = PBString.DefaultValue;
                PBString ls_full_name_2 = PBString.DefaultValue;
                PBString ls_new_name_desc = PBString.DefaultValue;
                c__search_details rst_details = (c__search_details)PBSession.GetCurrentSession().CreateInstance(typeof(c__search_details));
                #endregion

                #region Cursor Declarations
                DBCursor ld_dyn_2c10 = null;
                DBCursor ld_dyn_2c9 = null;
                #endregion
            #endregion

            #region Main
            // Any system code other than "P" makes the method a no-op and leaves the search list
            // untouched.
            if ((bool)(istr_property_sys != new PBString("P")))
            {
                return;
            }

            // find rap_names in nucname.
            ls_text = new PBString("Property&Rating Name");
            ls_first = PBSystemFunctions.Trim(istr_part1);
            ls_last = PBSystemFunctions.Trim(istr_part2);
            if ((bool)(ls_last == new PBString("")))
            {
                ls_last = ls_first;
            }
            ls_first += new PBString("%");
            ls_last += new PBString("%");

            // Both cursors match against the whole raw search string, not the trimmed part fields.
            l_text = istr_search_string;
            if ((bool)(ib_match == new PBBoolean(true)))
            {
                // Pos from position 1 finds the first apostrophe anywhere in the text and removes
                // it, so the input "'Jo Smith'" becomes "Jo Smith'" after Trim.
                l_pos = PBSystemFunctions.Pos(l_text, new PBString("'"), (PBLong)new PBInt(1));
                if ((bool)(l_pos > (PBLong)new PBInt(0)))
                {
                    l_text = PBSystemFunctions.Trim(PBSystemFunctions.Replace(l_text, l_pos, (PBLong)new PBInt(1), new PBString("")));
                }
                // This search starts at the second-to-last character, so it only catches an
                // apostrophe in the last two positions. Continuing the example, Len is 9, the
                // search starts at 8, finds the quote at 9 and leaves "Jo Smith".
                l_pos = PBSystemFunctions.Pos(l_text, new PBString("'"), PBSystemFunctions.Len(l_text) - (PBLong)new PBInt(1));
                if ((bool)(l_pos > (PBLong)new PBInt(0)))
                {
                    l_text = PBSystemFunctions.Trim(PBSystemFunctions.Replace(l_text, l_pos, (PBLong)new PBInt(1), new PBString("")));
                }

                // Matches the cleaned text exactly, ignoring case, against "surname given_names"
                // or "given_names surname", so "Jo Smith" and "Smith Jo" both find the same row.
                ld_dyn_2c10 = new DBCursor("__DBVARPrefix_c10",
                    new string[]
                    {
                        "   select name_ctr    from nucname    where (upper (name + ' ' + given_names)= upper (",
                        "))or (upper (given_names + ' ' + name)= upper (",
                        "))   "
                    },
                    new IPBValue[] { l_text, l_text },
                    proptransobj);
                PBSQL.Open(PBSession.CurrentSession.rtthis, ld_dyn_2c10);
                l_num = (PBLong)new PBInt(0);
                l_rtn = (PBLong)new PBInt(0);
                // Fetching continues while SQLCode is 0. End of rows or a database error both end
                // the loop, and every key fetched so far is kept.
                while ((bool)(l_rtn == (PBLong)new PBInt(0)))
                {
                    IPBValue[] fetchValues = new IPBValue[] { ll_name };
                    DBStatement fetchStatement = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next);
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, ld_dyn_2c10, fetchStatement, new PBDataType[] { PBDataType.Long }, fetchValues);
                    ll_name = (PBLong)fetchValues[0];
                    l_rtn = proptransobj.SQLCode;
                    if ((bool)(l_rtn == (PBLong)new PBInt(0)))
                    {
                        l_num += (PBLong)new PBInt(1);
                        // The hit that pushes the count past il_limit is still stored below, so
                        // with il_limit 50 the loop stops after 51 keys.
                        if ((bool)(l_num > il_limit))
                        {
                            l_rtn = (PBLong)new PBInt(1);
                        }
                        // Keys go into consecutive slots 1 to l_num, and the unbounded array grows
                        // as each one is added.
                        la_names[la_names.Extend((int)l_num)] = ll_name;
                    }
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, ld_dyn_2c10);
            }
            else
            {
                // Every space becomes a wildcard and the whole text is wrapped in wildcards, so
                // "jo smith" turns into "%jo%smith%" and matches any name containing those pieces
                // in that order.
                ls_like_text = c__f_global_replace.f_global_replace(l_text, new PBString(" "), new PBString("%"));
                ls_like_text = new PBString("%") + ls_like_text + new PBString("%");

                // Uses the same both-orders comparison as the exact branch, but with LIKE so that
                // partial names also match.
                ld_dyn_2c9 = new DBCursor("__DBVARPrefix_c9",
                    new string[]
                    {
                        "   select name_ctr    from nucname    where (upper (name + ' ' + given_names)like upper (",
                        "))or (upper (given_names + ' ' + name)like upper (",
                        "))   "
                    },
                    new IPBValue[] { ls_like_text, ls_like_text },
                    proptransobj);
                PBSQL.Open(PBSession.CurrentSession.rtthis, ld_dyn_2c9);
                l_num = (PBLong)new PBInt(0);
                l_rtn = (PBLong)new PBInt(0);
                while ((bool)(l_rtn == (PBLong)new PBInt(0)))
                {
                    IPBValue[] fetchValues = new IPBValue[] { ll_name };
                    DBStatement fetchStatement = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next);
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, ld_dyn_2c9, fetchStatement, new PBDataType[] { PBDataType.Long }, fetchValues);
                    ll_name = (PBLong)fetchValues[0];
                    l_rtn = proptransobj.SQLCode;
                    if ((bool)(l_rtn == (PBLong)new PBInt(0)))
                    {
                        l_num += (PBLong)new PBInt(1);
                        if ((bool)(l_num > il_limit))
                        {
                            l_rtn = (PBLong)new PBInt(1);
                        }
                        la_names[la_names.Extend((int)l_num)] = ll_name;
                    }
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, ld_dyn_2c9);
            }

            // The number of keys collected by whichever cursor ran; with zero keys the loop below
            // never runs and nothing is added.
            l_num_hits = PBSystemFunctions.UpperBound((PBAny)la_names);

            l_num = (PBLong)new PBInt(0);
            while ((bool)(l_num < l_num_hits))
            {
                l_num += (PBLong)new PBInt(1);
                ll_name_ctr = (PBLong)la_names[l_num];

                IPBValue[] idValues = new IPBValue[] { l_rtn };
                DBStatement idQuery = new DBStatement(
                    new string[] { "select name_id     from sr_new_name    where name_ctr = ", "    " },
                    new IPBValue[] { ll_name_ctr });
                DBStatement idStatement = new DBStatement(idQuery, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                // This lookup runs on the application's sqlca transaction, while the name cursors
                // and the detail select use proptransobj.
                PBSQL.Select(PBSession.CurrentSession.rtthis, idStatement, new IPBValue[] { ll_name_ctr }, idValues, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                l_rtn = (PBLong)idValues[0];
                // Only the status matters here: the fetched name_id is overwritten at once, so the
                // existence of the row is the sole test.
                l_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // A key that already has an sr_new_name row is skipped; a missing row or a lookup
                // error both let the name through.
                if ((bool)(l_rtn == (PBLong)new PBInt(0)))
                {
                    continue;
                }

                IPBValue[] nameValues = new IPBValue[]
                {
                    ls_name, ls_given_names, ls_mid_name, ls_home_phone, ls_work_phone, ls_mobile_phone, ls_new_name_desc
                };
                // The seventh column selects name a second time, so ls_new_name_desc receives the
                // surname. title_desc lands in ls_mid_name and becomes the leading part of the
                // display name.
                DBStatement nameQuery = new DBStatement(
                    new string[] { "select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     from nucname    where name_ctr = ", "    " },
                    new IPBValue[] { ll_name_ctr });
                DBStatement nameStatement = new DBStatement(nameQuery, new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                });
                PBSQL.Select(PBSession.CurrentSession.rtthis, nameStatement, new IPBValue[] { ll_name_ctr }, nameValues,
                    new PBDataType[]
                    {
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.String, PBDataType.String, PBDataType.String
                    },
                    proptransobj);
                ls_name = (PBString)nameValues[0];
                ls_given_names = (PBString)nameValues[1];
                ls_mid_name = (PBString)nameValues[2];
                ls_home_phone = (PBString)nameValues[3];
                ls_work_phone = (PBString)nameValues[4];
                ls_mobile_phone = (PBString)nameValues[5];
                ls_new_name_desc = (PBString)nameValues[6];
                l_rtn = proptransobj.SQLCode;
                // A failed detail lookup ends the whole method, so entries already appended in
                // this call stay in the list and the remaining keys are skipped.
                if ((bool)(l_rtn != (PBLong)new PBInt(0)))
                {
                    return;
                }
                // Nulls become empty strings because concatenating a null would make the whole
                // display name null.
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_name)) ls_name = new PBString("");
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names)) ls_given_names = new PBString("");
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_mid_name)) ls_mid_name = new PBString("");
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_home_phone)) ls_home_phone = new PBString("");
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_work_phone)) ls_work_phone = new PBString("");
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_mobile_phone)) ls_mobile_phone = new PBString("");
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_new_name_desc)) ls_new_name_desc = new PBString("");

                // collect the search details
                rst_details.key_id = PBSystemFunctions.String((PBAny)ll_name_ctr);
                // The same rst_details instance is refilled for every hit, and each stored entry
                // is a PBClone of it.
                rst_details.result_type = ls_text;
                rst_details.result_code = new PBString("prname");

                // get phone number
                ls_fax_number = new PBString("");
                if ((bool)(ls_home_phone != new PBString("")))
                {
                    ls_fax_number = ls_home_phone;
                }
                else
                {
                    if ((bool)(ls_work_phone != new PBString("")))
                    {
                        ls_fax_number = ls_work_phone;
                    }
                    else
                    {
                        if ((bool)(ls_mobile_phone != new PBString("")))
                        {
                            ls_fax_number = ls_mobile_phone;
                        }
                    }
                }

                // get name
                ls_full_name_2 = new PBString("");
                // Joins title, given names and surname with single spaces and trims the ends, so
                // an empty title gives "Jo Smith" rather than " Jo Smith". An empty middle part
                // still leaves a double space.
                ls_full_name = PBSystemFunctions.Trim(ls_mid_name + new PBString(" ") + ls_given_names + new PBString(" ") + ls_name);
                ls_full_name_2 += ls_full_name;
                l_rtn = PBSystemFunctions.Len(ls_full_name_2);
                // Names longer than 100 characters keep only their first 100 characters before
                // encoding.
                if ((bool)(l_rtn > (PBLong)new PBInt(100)))
                {
                    ls_full_name_2 = PBSystemFunctions.Mid(ls_full_name_2, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
                }
                // The description holds the Base64 form of the display name, not the plain text.
                rst_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_full_name_2);
                // New entries go after the current last one, so each call appends to the list
                // instead of replacing it.
                ll_pos = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
                ll_pos++;
                ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_pos)] = PBSystemFunctions.PBClone(rst_details);
            }
            #endregion

        } // of_get_rap_names
    }
