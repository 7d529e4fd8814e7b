    /*
     * Looks up a property by street address in one of several property systems, chosen by the
     * one-letter code a_prop_sys, and returns a c__st_rs_prop_retn holding the number of matches
     * plus identifiers taken from one match. When istr_cloud_enabled is "Y" the whole lookup is
     * handed to invo_zenlebex. Otherwise the method takes either the s_l_ fields or the plain
     * fields of a_input, connects through of_connect_prop_sys and normalises the name, locality
     * and type with helper functions. It then runs a query on proptransobj that depends on the
     * system: a cursor loop, a named data object, or SQL text built at run time and turned into a
     * DataStore. It depends on instance state that is set outside this method: istr_cloud_enabled,
     * istr_cloud_url, il_prop_connect, proptransobj, and the exclusion arrays used by
     * of_stack_excludes and of_chk_if_excluded.
     */
    using Sybase.PowerBuilder;

    using Sybase.PowerBuilder.DB;

    using Sybase.PowerBuilder.Web;


    using System;


    public partial class c__nvo_name_search : PBNonVisualObject {
        /// <summary>
        /// s_count is the number of matches, and s_ass_int_id and s_ass_id identify one match. Each
        /// branch chooses its own column and text format for these. S, F and Z read through
        /// cursors. A, P, V, W and X retrieve named data objects. C, G, B, D, M and L build SQL
        /// text. A house number of zero returns zeros for any code not on the allowed list. When
        /// il_prop_connect is nonzero, no search runs and the structure is returned with no fields
        /// set here.
        /// </summary>
        [PBFunction("of_get_property_no_2", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__st_rs_prop_retn of_get_property_no_2(c__st_rs_addr_help a_input, PBString a_prop_sys) {
            // This DataStore is created fresh inside each DataStore-based branch. The S, F and Z
            // cursor branches never touch it, so on those paths it stays null.
            PBDataStore lds_prop = null;
            // ll_ass_int_id, ll_cnt and ls_ass_id collect the result on the cursor branches. They
            // start at their declared defaults, and that is exactly what the default branch hands
            // back.
            PBLong ll_ass_int_id = PBLong.DefaultValue;
            PBLong ll_rs_num = PBLong.DefaultValue;
            PBLong ll_cnt = PBLong.DefaultValue;
            // Holds the property number read from row 1 in most DataStore branches. When Retrieve
            // finds no rows it keeps its declared default, so the result then pairs that default
            // with a row count of zero.
            PBLong ll_prop_no = PBLong.DefaultValue;
            PBLong ll_rows = PBLong.DefaultValue;
            // ll_ra_ctr and ll_pt_ctr are used only by the P branch. They hold the sizes of
            // istr_ra_desc and istr_pt_desc, and those sizes decide whether rows are filtered at
            // all.
            PBLong ll_ra_ctr = PBLong.DefaultValue;
            PBLong ll_pt_ctr = PBLong.DefaultValue;
            // ll_row_count, ll_row and ll_address_ctr drive the backwards walk in the P branch,
            // where rows are deleted while the loop walks them.
            PBLong ll_row_count = PBLong.DefaultValue;
            PBLong ll_row = PBLong.DefaultValue;
            PBLong ll_address_ctr = PBLong.DefaultValue;
            // Holds the house number taken from whichever field set of a_input is chosen below.
            // Zero means "no house number": it changes the early exit, the cursor chosen in Z, and
            // whether house patterns are added to built SQL.
            PBInt li_house_no = PBInt.DefaultValue;
            PBInt li_pos = PBInt.DefaultValue;
            PBInt li_len = PBInt.DefaultValue;
            PBString ls_str_name = PBString.DefaultValue;
            PBString ls_str_type = PBString.DefaultValue;
            PBString ls_str_locality = PBString.DefaultValue;
            PBString ls_house_str = PBString.DefaultValue;
            PBString ls_like = PBString.DefaultValue;
            PBString ls_locality = PBString.DefaultValue;
            PBString ls_str = PBString.DefaultValue;
            PBString ls_search_str = PBString.DefaultValue;
            PBString ls_str_part = PBString.DefaultValue;
            PBString ls_str_no_from = PBString.DefaultValue;
            PBString ls_str_no_to = PBString.DefaultValue;
            PBString ls_type_char = PBString.DefaultValue;
            // ls_found and ls_value act as "Y"/"N" loop flags. Each fetch loop, and the backwards
            // character scan in F, runs while its flag is "Y".
            PBString ls_found = PBString.DefaultValue;
            PBString ls_value = PBString.DefaultValue;
            PBString ls_char = PBString.DefaultValue;
            PBString ls_name = PBString.DefaultValue;
            PBString ls_brf_number = PBString.DefaultValue;
            PBString ls_land_use = PBString.DefaultValue;
            PBString ls_ass_id = PBString.DefaultValue;
            PBString ls_assessment_id = PBString.DefaultValue;
            PBString ls_sql = PBString.DefaultValue;
            PBString ls_error_string = PBString.DefaultValue;
            PBString ls_syntax = PBString.DefaultValue;
            PBString ls_customer = PBString.DefaultValue;
            PBString ls_status = PBString.DefaultValue;
            PBString ls_url_str = PBString.DefaultValue;
            // Holds the decimal property numbers read in the C and G branches before they are cast
            // or formatted into the result. B and D reset it to zero.
            PBDecimal ld_prop_no_8_6 = new PBDecimal(new decimal(0), 6);
            PBBoolean lb_excluded = PBBoolean.DefaultValue;
            // Created up front so that every early return and the final return hand back this same
            // instance. Any field that no branch assigns keeps whatever the instance was created
            // with.
            c__st_rs_prop_retn lstr_return = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
            // This instance is replaced by a clone of what of_connect_prop_sys returns. Only
            // ws_status and ws_message are read from it.
            c__db_connection_result lnv_transobj = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
            // Replaced by a clone of the cloud lookup's result. Only its s_ass_int_id, s_count and
            // s_ass_id are copied onward.
            c__prop_rating_list lstr_rating_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
            // Each cursor branch builds its own cursor and closes it after its fetch loop. lc_prim
            // serves S, lc_sec_a serves F, and lc_sec_b and lc_sec_z serve the two house-number
            // cases of Z.
            DBCursor lc_prim = null;
            DBCursor lc_sec_a = null;
            DBCursor lc_sec_b = null;
            DBCursor lc_sec_z = null;

            // of_check_cloud_settings runs before istr_cloud_enabled is tested below. The
            // comparison against "Y" is exact, so any other value, including lower case, takes the
            // local path.
            this.of_check_cloud_settings();

            if ((bool)(istr_cloud_enabled == "Y"))
            {
                // A new invo_zenlebex is created only when the current one is not valid, so a
                // valid instance is reused across calls to this method.
                if ((bool)(PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(false)))
                {
                    invo_zenlebex = (c__nvo_zenlebex)this.CreateInstance(typeof(c__nvo_zenlebex));
                }
            }

            if ((bool)(istr_cloud_enabled == "Y"))
            {
                // Only code P calls of_stack_excludes before handing off to the cloud lookup, as
                // the local P branch also does before it filters rows.
                if ((bool)(a_prop_sys == "P"))
                {
                    this.of_stack_excludes();
                }

                // The fixed string "merit_user", a_prop_sys, istr_cloud_url, istr_ra_data,
                // istr_pt_data and a_input are all passed on. Only three fields come back into
                // lstr_return, so s_use, prop_db_status and prop_db_message are never set on this
                // path.
                lstr_rating_list = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_property_no_2(new PBString("merit_user"), a_prop_sys, istr_cloud_url, istr_ra_data, istr_pt_data, a_input));
                lstr_return.s_ass_int_id = lstr_rating_list.s_ass_int_id;
                lstr_return.s_count = lstr_rating_list.s_count;
                lstr_return.s_ass_id = lstr_rating_list.s_ass_id;
            }
            else
            {
                // s_l_house_no equal to zero selects the plain fields; any other value selects all
                // four s_l_ fields. The house, street, type and locality therefore always come
                // from the same set and are never mixed. For example, s_l_house_no 0 with
                // s_house_no 12 searches house 12 on s_street.
                if ((bool)(a_input.s_l_house_no == 0))
                {
                    li_house_no = a_input.s_house_no;
                    ls_str_name = a_input.s_street;
                    ls_str_type = a_input.s_type;
                    ls_str_locality = a_input.s_locality;
                }
                else
                {
                    li_house_no = a_input.s_l_house_no;
                    ls_str_name = a_input.s_l_street;
                    ls_str_type = a_input.s_l_type;
                    ls_str_locality = a_input.s_l_locality;
                }

                // A connection is attempted only when a_prop_sys is not null, not empty, and not
                // "NONE" in any letter case. il_prop_connect is an instance field, so when no
                // connection is attempted it keeps whatever value an earlier call left in it.
                if ((bool)!(PBSystemFunctions.IsNull(a_prop_sys) || a_prop_sys == "" || PBSystemFunctions.Upper(a_prop_sys) == "NONE"))
                {
                    lnv_transobj = PBSystemFunctions.PBClone(this.of_connect_prop_sys());

                    // The status goes into il_prop_connect, which gates every search below. The
                    // message is kept in ls_url_str, and only the W branch hands it back.
                    il_prop_connect = lnv_transobj.ws_status;
                    ls_url_str = lnv_transobj.ws_message;
                }

                // Only status 0 runs a search. Any other status falls through to the final return
                // with lstr_return exactly as it was created.
                if ((bool)(il_prop_connect == 0))
                {
                    // A house number of zero is allowed only for C, G, Z, S, P, B, D, M and L.
                    // Every other code, including F, A, V, W and X and any unknown code, returns
                    // zeros straight away. For example, F with house 0 returns a count of 0, while
                    // Z with house 0 goes on to search for properties that have no house number.
                    if ((bool)(li_house_no == 0 & (a_prop_sys != "C" & a_prop_sys != "G" & a_prop_sys != "Z" & a_prop_sys != "S" & a_prop_sys != "P" & a_prop_sys != "B" & a_prop_sys != "D" & a_prop_sys != "M" & a_prop_sys != "L")))
                    {
                        lstr_return.s_ass_int_id = 0;
                        lstr_return.s_count = 0;
                        lstr_return.s_ass_id = "";
                        return lstr_return;
                    }

                    // The name and locality are normalised by helper functions before the branches
                    // run, and every branch reads ls_name from here on. Branch A is the exception
                    // for locality: it passes the raw ls_str_locality from a_input.
                    ls_name = c__f_rs_get_str_name.f_rs_get_str_name(ls_str_name);

                    ls_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(ls_str_locality);

                    // A type that IsNumber accepts is converted through f_rs_get_str_type. A
                    // non-numeric type stays as entered for every code except those handled in the
                    // next step.
                    if ((bool)PBSystemFunctions.IsNumber(ls_str_type))
                    {
                        ls_str_type = c__f_rs_get_str_type.f_rs_get_str_type(ls_str_type);
                    }

                    // For B, D and S, the type is passed through f_rs_get_str_type whatever its
                    // form, starting from whatever the numeric step above produced.
                    if ((bool)(a_prop_sys == "B" | a_prop_sys == "D" | a_prop_sys == "S"))
                    {
                        ls_str_type = c__f_rs_get_str_type.f_rs_get_str_type(ls_str_type);
                    }

                    // Each case fills s_ass_int_id, s_count and s_ass_id itself. The SQL-building
                    // cases can also return early with zeros when SyntaxFromSQL reports an error.
                    switch (a_prop_sys)
                    {
                        // Counts rows in merit_properties that match the house, name, type and
                        // locality exactly.
                        case "S":

                            // The house number is converted to text here because it is bound as
                            // the house value in the cursor below.
                            ls_house_str = PBSystemFunctions.String(li_house_no);
                            // The five text pieces surround the four bound values in order: house,
                            // street, street_type, suburb. proptransobj is the transaction the
                            // cursor runs on.
                            lc_prim = new DBCursor("__DBVARPrefix_lc_mycur_b", new string[] {
                                        "      SELECT property_no " + "   FROM merit_properties " + "   WHERE house = ", "    AND street = ", "    AND street_type = ", "    AND suburb = ", "    "
                            }, new IPBValue[] {
                                        ls_house_str, ls_name, ls_str_type, ls_locality
                            }, this.proptransobj);

                            // If construction yields null, the same cursor is built a second time
                            // with identical text and values.
                            if (lc_prim == null)
                            {
                                lc_prim = new DBCursor("__DBVARPrefix_lc_mycur_b", new string[] {
                                            "      SELECT property_no " + "   FROM merit_properties " + "   WHERE house = ", "    AND street = ", "    AND street_type = ", "    AND suburb = ", "    "
                                }, new IPBValue[] {
                                            ls_house_str, ls_name, ls_str_type, ls_locality
                                }, this.proptransobj);
                            }

                            // The cursor must be opened before the fetch loop below and is closed
                            // once the loop ends.
                            PBSQL.Open(PBSession.CurrentSession.rtthis, lc_prim);

                            ls_found = "Y";

                            ll_cnt = 0;

                            // Fetches one property_no per pass. The loop stops on the first
                            // nonzero SQLCode, whether that means the rows ran out or an error
                            // occurred.
                            while ((bool)(ls_found == "Y"))
                            {
                                // The fetch writes its output into slot 0 of PBCallArgs. The value
                                // is read back into ls_ass_id on the next line, so the array
                                // carries the current value in and the fetched value out.
                                IPBValue[] PBCallArgs = new IPBValue[] {
                                        ls_ass_id
                                    };

                                PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_prim, new DBStatement(new DBOutputVarInfo(false)), new PBDataType[] {PBDataType.String}, PBCallArgs);

                                ls_ass_id = (PBString)PBCallArgs[0];

                                // Only successful fetches add to ll_cnt. With three matching rows,
                                // ll_cnt ends at 3 and the fourth fetch ends the loop.
                                if ((bool)(this.proptransobj.SQLCode != 0))
                                {
                                    ls_found = "N";
                                }
                                else
                                {
                                    ll_cnt += 1;
                                }
                            }

                            PBSQL.Close(PBSession.CurrentSession.rtthis, lc_prim);

                            // After the loop, ls_ass_id holds whatever the last Fetch left in the
                            // slot. Long turns text such as "123" into 123 for s_ass_int_id, while
                            // s_ass_id keeps the text itself.
                            ll_ass_int_id = PBSystemFunctions.Long(ls_ass_id);
                            lstr_return.s_ass_int_id = ll_ass_int_id;
                            lstr_return.s_count = ll_cnt;
                            lstr_return.s_ass_id = ls_ass_id;
                            break;
                        // Filters candidate streets by a street_id range built from the name, an
                        // exact locality and the house number. It then checks each row's
                        // description against the name and type in code.
                        case "F":
                            // The locality is upper-cased here because the cursor compares
                            // locality_desc with it exactly.
                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            // This uses the raw street name from a_input, not the normalised
                            // ls_name. For example, "MAIN" gives "MA", so street_id is bounded by
                            // "MA00" and "MA99".
                            ls_search_str = PBSystemFunctions.Mid(ls_str_name, 1, 2);

                            ls_str_no_from = ls_search_str + "00";

                            ls_str_no_to = ls_search_str + "99";

                            // Only the first character of ls_brf_number is used later, compared
                            // with the letter that follows the last space in a row's description.
                            ls_brf_number = ls_str_type;

                            // The bound values are the locality, the lower and upper street_id
                            // bounds, and the house number, in that order.
                            lc_sec_a = new DBCursor("__DBVARPrefix_lc_mycur_a", new string[] {
                                    "      SELECT pr_street.description," +
                                    "pr_assessment.ass_internal_id," +
                                    "pr_assessment.land_use_id," +
                                    "pr_assessment.assessment_id " +
                                    "   FROM pr_locality," +
                                    "pr_street," +
                                    "pr_assessment " +
                                    "   WHERE pr_locality.locality_id = pr_street.locality_id " +
                                    "   AND pr_street.street_id = pr_assessment.street_id " +
                                    "   AND pr_locality.locality_desc = ", "    AND pr_street.street_id >= ", "    AND pr_street.street_id <= ", "    AND pr_assessment.house_number = ", " "
                            }, new IPBValue[] { ls_str_locality, ls_str_no_from, ls_str_no_to, li_house_no }, this.proptransobj);

                            if (lc_sec_a == null)
                            {
                                lc_sec_a = new DBCursor("__DBVARPrefix_lc_mycur_a", new string[] {
                                        "      SELECT pr_street.description," +
                                        "pr_assessment.ass_internal_id," +
                                        "pr_assessment.land_use_id," +
                                        "pr_assessment.assessment_id " +
                                        "   FROM pr_locality," +
                                        "pr_street," +
                                        "pr_assessment " +
                                        "   WHERE pr_locality.locality_id = pr_street.locality_id " +
                                        "   AND pr_street.street_id = pr_assessment.street_id " +
                                        "   AND pr_locality.locality_desc = ", "    AND pr_street.street_id >= ", "    AND pr_street.street_id <= ", "    AND pr_assessment.house_number = ", " "
                                }, new IPBValue[] { ls_str_locality, ls_str_no_from, ls_str_no_to, li_house_no }, this.proptransobj);
                            }

                            // Opened before the fetch loop and closed after it.
                            PBSQL.Open(PBSession.CurrentSession.rtthis, lc_sec_a);

                            ls_found = "Y";

                            while ((bool)(ls_found == "Y"))
                            {
                                // The four slots receive, in order, the street description, the
                                // internal id, the land use and the assessment id. The PBDataType
                                // array gives their types in the same order.
                                IPBValue[] PBCallArgs = new IPBValue[] { ls_str, ll_rs_num, ls_land_use, ls_assessment_id };

                                PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_sec_a, new DBStatement(new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new PBDataType[] {PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String}, PBCallArgs);

                                ls_str = (PBString)PBCallArgs[0];

                                ll_rs_num = (PBLong)PBCallArgs[1];

                                ls_land_use = (PBString)PBCallArgs[2];

                                ls_assessment_id = (PBString)PBCallArgs[3];

                                // Any nonzero SQLCode ends the loop. A successful row is counted
                                // only if it passes both tests below.
                                if ((bool)(this.proptransobj.SQLCode != 0))
                                {
                                    ls_found = "N";
                                }
                                else
                                {
                                    // Takes the last character of the land use. Rows ending in "P"
                                    // are skipped, so "RESP" is dropped and "RES" is kept.
                                    li_len = (PBInt)PBSystemFunctions.Len(ls_land_use);

                                    ls_char = PBSystemFunctions.Mid(ls_land_use, li_len, 1);

                                    if (!(bool)(ls_char == "P"))
                                    {
                                        // li_pos starts one past the end and steps back one
                                        // character at a time to find the last space. If no space
                                        // is found, ls_str_part and ls_type_char both stay empty.
                                        li_len = (PBInt)PBSystemFunctions.Len(ls_str);

                                        li_pos = (li_len + 1);

                                        ls_str_part = "";

                                        ls_type_char = "";

                                        ls_value = "Y";

                                        while ((bool)(ls_value == "Y"))
                                        {
                                            li_pos = (li_pos - 1);

                                            if ((bool)(li_pos < 1))
                                            {
                                                ls_value = "N";
                                            }
                                            else
                                            {
                                                ls_char = PBSystemFunctions.Mid(ls_str, li_pos, 1);

                                                if ((bool)(ls_char == " "))
                                                {
                                                    // For example, "SMITH STREET" has its last space at
                                                    // position 6. That gives ls_type_char "S" (position
                                                    // 7) and ls_str_part "SMITH" (the trimmed positions
                                                    // 1 to 6).
                                                    ls_type_char = PBSystemFunctions.Mid(ls_str, li_pos + 1, 1);

                                                    ls_str_part = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_str, 1, li_pos));

                                                    ls_value = "N";
                                                }
                                            }
                                        }

                                        // A row counts only when its street part equals ls_name
                                        // and its type letter equals the first letter of the type.
                                        // Each match overwrites ll_ass_int_id and ls_ass_id, so
                                        // the last matching row fetched supplies the ids.
                                        if ((bool)(ls_str_part == ls_name))
                                        {
                                            ls_char = PBSystemFunctions.Mid(ls_brf_number, 1, 1);

                                            if ((bool)(ls_char == ls_type_char))
                                            {
                                                ll_cnt += 1;

                                                ll_ass_int_id = ll_rs_num;

                                                ls_ass_id = ls_assessment_id;
                                            }
                                        }
                                    }
                                }
                            }

                            // s_ass_id here is the assessment_id column taken from the last
                            // matching row, not text made from the internal id.
                            PBSQL.Close(PBSession.CurrentSession.rtthis, lc_sec_a);
                            lstr_return.s_ass_int_id = ll_ass_int_id;
                            lstr_return.s_count = ll_cnt;
                            lstr_return.s_ass_id = ls_ass_id;
                            break;
                        // Matches streets by an upper-cased LIKE pattern within an exact
                        // upper-cased locality. It counts rows whose land use does not end in "P"
                        // and keeps the first such row's internal id.
                        case "Z":
                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            ls_brf_number = ls_str_type;

                            // A null, "-" or blank type gives a pattern of name plus "%".
                            // Otherwise the first letter of the type is appended after a space, so
                            // "main" with "ROAD" becomes "MAIN R%".
                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_search_str = PBSystemFunctions.Upper(ls_name + "%");
                            }
                            else
                            {
                                ls_search_str = PBSystemFunctions.Upper(ls_name + " " + PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%");
                            }

                            // House 0 selects the cursor that matches assessments with an empty,
                            // null or zero house_number. Any other value selects the cursor that
                            // matches that house number exactly.
                            if ((bool)(li_house_no == 0))
                            {
                                string comA = "__DBVARPrefix_lc_mycur_za";

                                // The bound values are the upper-cased locality, compared with an
                                // equals sign, and the search pattern, used with LIKE.
                                lc_sec_b = new DBCursor(comA, new string[] {
                                    "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id " +
                                    "   FROM pr_locality l,pr_street s,pr_assessment a " +
                                    "   WHERE l.locality_id = s.locality_id " +
                                    "   AND s.street_id = a.street_id " +
                                    "   AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"
                                }, new IPBValue[] { ls_str_locality, ls_search_str }, this.proptransobj);

                                if (lc_sec_b == null)
                                {
                                    lc_sec_b = new DBCursor(comA, new string[] {
                                        "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id " +
                                        "   FROM pr_locality l,pr_street s,pr_assessment a " +
                                        "   WHERE l.locality_id = s.locality_id " +
                                        "   AND s.street_id = a.street_id " +
                                        "   AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"
                                    }, new IPBValue[] { ls_str_locality, ls_search_str }, this.proptransobj);
                                }

                                PBSQL.Open(PBSession.CurrentSession.rtthis, lc_sec_b);

                                ls_found = "Y";

                                // Fetches the internal id, land use and assessment id until
                                // SQLCode is nonzero.
                                while ((bool)(ls_found == "Y"))
                                {
                                    IPBValue[] PBCallArgs = new IPBValue[] { ll_rs_num, ls_land_use, ls_assessment_id };

                                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_sec_b, new DBStatement(new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new PBDataType[] {PBDataType.Long,PBDataType.String,PBDataType.String}, PBCallArgs);

                                    ll_rs_num = (PBLong)PBCallArgs[0];

                                    ls_land_use = (PBString)PBCallArgs[1];

                                    ls_assessment_id = (PBString)PBCallArgs[2];

                                    if ((bool)(this.proptransobj.SQLCode != 0))
                                    {
                                        ls_found = "N";
                                    }
                                    else
                                    {
                                        li_len = (PBInt)PBSystemFunctions.Len(ls_land_use);

                                        ls_char = PBSystemFunctions.Mid(ls_land_use, li_len, 1);

                                        // Rows whose land use ends in "P" are neither counted nor
                                        // used. ll_cnt == 1 captures only the first counted row,
                                        // unlike F, where the last match wins.
                                        if (!(bool)(ls_char == "P"))
                                        {
                                            ll_cnt += 1;

                                            if ((bool)(ll_cnt == 1))
                                            {
                                                ll_ass_int_id = ll_rs_num;
                                            }
                                        }
                                    }
                                }

                                PBSQL.Close(PBSession.CurrentSession.rtthis, lc_sec_b);
                            }
                            else
                            {
                                // The house number is the third bound value and must equal
                                // house_number exactly.
                                string comB = "__DBVARPrefix_lc_mycur_zb";

                                lc_sec_z = new DBCursor(comB, new string[] {
                                    "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id " +
                                    "   FROM pr_locality l,pr_street s,pr_assessment a " +
                                    "   WHERE l.locality_id = s.locality_id " +
                                    "   AND s.street_id = a.street_id " +
                                    "   AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND a.house_number = ", " "
                                }, new IPBValue[] { ls_str_locality, ls_search_str, li_house_no }, this.proptransobj);

                                if (lc_sec_z == null)
                                {
                                    lc_sec_z = new DBCursor(comB, new string[] {
                                        "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id " +
                                        "   FROM pr_locality l,pr_street s,pr_assessment a " +
                                        "   WHERE l.locality_id = s.locality_id " +
                                        "   AND s.street_id = a.street_id " +
                                        "   AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND a.house_number = ", " "
                                    }, new IPBValue[] { ls_str_locality, ls_search_str, li_house_no }, this.proptransobj);
                                }

                                PBSQL.Open(PBSession.CurrentSession.rtthis, lc_sec_z);

                                ls_found = "Y";

                                // The same fetch-and-count logic as the houseless cursor, applied
                                // to the rows with this house number.
                                while ((bool)(ls_found == "Y"))
                                {
                                    IPBValue[] PBCallArgs = new IPBValue[] { ll_rs_num, ls_land_use, ls_assessment_id };

                                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_sec_z, new DBStatement(new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new PBDataType[] {PBDataType.Long,PBDataType.String,PBDataType.String}, PBCallArgs);

                                    ll_rs_num = (PBLong)PBCallArgs[0];

                                    ls_land_use = (PBString)PBCallArgs[1];

                                    ls_assessment_id = (PBString)PBCallArgs[2];

                                    if ((bool)(this.proptransobj.SQLCode != 0))
                                    {
                                        ls_found = "N";
                                    }
                                    else
                                    {
                                        li_len = (PBInt)PBSystemFunctions.Len(ls_land_use);

                                        ls_char = PBSystemFunctions.Mid(ls_land_use, li_len, 1);

                                        if (!(bool)(ls_char == "P"))
                                        {
                                            ll_cnt += 1;

                                            if ((bool)(ll_cnt == 1))
                                            {
                                                ll_ass_int_id = ll_rs_num;
                                            }
                                        }
                                    }
                                }

                                PBSQL.Close(PBSession.CurrentSession.rtthis, lc_sec_z);
                            }

                            // s_ass_id is the internal id rendered as text. The fetched assessment
                            // id is not returned.
                            lstr_return.s_ass_int_id = ll_ass_int_id;
                            lstr_return.s_count = ll_cnt;
                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_ass_int_id);
                            break;
                        // Uses the d_rs_get_aq_property data object. Its retrieval arguments are
                        // the house number, the normalised name, the type and the raw locality
                        // from a_input.
                        case "A":

                            lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                            lds_prop.DataObject = "d_rs_get_aq_property";

                            // SetTransObject binds proptransobj and must come before Retrieve. The
                            // same order holds in every DataStore branch below.
                            lds_prop.SetTransObject(this.proptransobj);

                            ll_rows = lds_prop.Retrieve((PBAny)li_house_no, new PBAny[] { (PBAny)ls_name, (PBAny)ls_str_type, (PBAny)ls_str_locality });

                            // Whether one row or several come back, row 1's pk_property is taken.
                            // Zero rows leave ll_prop_no at its default.
                            if ((bool)(ll_rows == 1))
                            {
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "pk_property");
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "pk_property");
                                }
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            // The count is the DataStore's row count, so several rows give that
                            // number while the id still comes from row 1.
                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);
                            break;
                        // Builds SQL against View_MFRBS. It matches propdesc1 against the street
                        // pattern, optionally combined with house-number patterns, and requires
                        // propdesc2 to equal the locality.
                        case "C":

                            // A null house number is turned into 0 here so the zero tests below
                            // treat it as "no house".
                            if ((bool)PBSystemFunctions.IsNull(li_house_no))
                            {
                                li_house_no = 0;
                            }

                            // With a house number, the pattern gets a leading "%" because the
                            // house text comes before the street name in propdesc1. For example,
                            // house 12 with "MAIN" and "ROAD" gives "%MAIN R%"; house 0 gives
                            // "MAIN R%".
                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                if ((bool)(li_house_no == 0))
                                {
                                    ls_search_str = ls_name + "%";
                                }
                                else
                                {
                                    ls_search_str = new PBString("%") + ls_name + "%";
                                }
                            }
                            else
                            {
                                if ((bool)(li_house_no == 0))
                                {
                                    ls_search_str = ls_name + " " + PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";
                                }
                                else
                                {
                                    ls_search_str = new PBString("%") + ls_name + " " + PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";
                                }
                            }

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            // Single quotes are doubled because both values are placed inside
                            // single-quoted SQL literals. For example, O'NEIL% becomes O''NEIL%.
                            ls_search_str = c__f_global_replace.f_global_replace(ls_search_str, "'", "''");

                            ls_str_locality = c__f_global_replace.f_global_replace(ls_str_locality, "'", "''");

                            ls_sql = "SELECT Propdesc1, Propdesc2, RatePayer1, PropNo_8_6 FROM View_MFRBS WHERE ";

                            // For house 12 this adds six alternatives: "12 %", "% 12 %",
                            // "%12[-]%", "12[A-B] %", "%[/]12 %" and "%[/]12%". The bracket
                            // classes match a literal hyphen, the letter A or B, or a literal
                            // slash.
                            if ((bool)(li_house_no != 0))
                            {
                                ls_sql = ls_sql + " (propdesc1 like '" + PBSystemFunctions.String(li_house_no) + " %' OR " +
                                    "propdesc1 like '% " + PBSystemFunctions.String(li_house_no) + " %' OR " +
                                    "propdesc1 like '%" + PBSystemFunctions.String(li_house_no) + "[-]%' OR " +
                                    "propdesc1 like '" + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR " +
                                    "propdesc1 like '%[/]" + PBSystemFunctions.String(li_house_no) + " %' OR " +
                                    "propdesc1 like '%[/]" + PBSystemFunctions.String(li_house_no) + "%' ) AND ";
                            }

                            ls_sql = ls_sql + "propdesc1 like '" + ls_search_str + "' AND " + "propdesc2 = '" + ls_str_locality + "'";

                            // SyntaxFromSQL turns the SQL into DataWindow syntax. If it reports an
                            // error, a message box is shown and the method returns zeros without
                            // querying.
                            ls_syntax = this.proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_error_string);

                            if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                            {
                                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                lstr_return.s_ass_int_id = 0;
                                lstr_return.s_count = 0;
                                lstr_return.s_ass_id = "";
                                return lstr_return;
                            }
                            else
                            {
                                // The error string is cleared before Create so that only Create's
                                // own error is tested. A Create error shows a message box, but
                                // execution still continues to SetTransObject and Retrieve.
                                ls_error_string = "";

                                lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                                lds_prop.Create(ls_syntax, ref ls_error_string);

                                if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                                {
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                }
                            }

                            lds_prop.SetTransObject(this.proptransobj);

                            // No retrieval arguments are passed because all values are already
                            // written into the SQL text.
                            ll_rows = lds_prop.Retrieve();

                            // Only a single-row result also fills s_use. Several rows give just
                            // the number from row 1.
                            if ((bool)(ll_rows == 1))
                            {
                                ld_prop_no_8_6.AssignFrom(lds_prop.GetItemNumber(1, "PropNo_8_6"));

                                ls_search_str = lds_prop.GetItemString(1, "propdesc1");

                                if ((bool)(li_house_no != 0))
                                {
                                    // s_use is the part of propdesc1 before the upper-cased name.
                                    // For example, "12A MAIN ROAD" with "Main" gives Pos 5, so
                                    // s_use is "12A ". Pos is case-sensitive here because
                                    // propdesc1 itself is not upper-cased.
                                    lstr_return.s_use = PBSystemFunctions.Mid(ls_search_str, 1, PBSystemFunctions.Pos(ls_search_str, PBSystemFunctions.Upper(ls_name)) - 1);
                                }
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ld_prop_no_8_6.AssignFrom(lds_prop.GetItemNumber(1, "PropNo_8_6"));
                                }
                            }

                            // The decimal property number is cast to PBLong for s_ass_int_id and
                            // rendered as text for s_ass_id.
                            lstr_return.s_ass_int_id = (PBLong)ld_prop_no_8_6;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ld_prop_no_8_6);
                            break;
                        // Retrieves through d_rs_proclaim_prop_list. It then removes rows that
                        // of_chk_if_excluded flags or whose status is neither "C" nor "F", and
                        // reports what remains.
                        case "P":

                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_search_str = ls_name + "%";
                            }
                            else
                            {
                                ls_search_str = ls_name + " " + PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";
                            }

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            // of_stack_excludes is called before the filter below, which reads
                            // istr_ra_desc and istr_pt_desc and calls of_chk_if_excluded.
                            this.of_stack_excludes();

                            lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                            lds_prop.DataObject = "d_rs_proclaim_prop_list";

                            lds_prop.SetTransObject(this.proptransobj);

                            ll_rows = lds_prop.Retrieve((PBAny)li_house_no, new PBAny[] { (PBAny)ls_search_str, (PBAny)ls_str_locality });

                            ll_ra_ctr = PBSystemFunctions.UpperBound(this.istr_ra_desc);

                            ll_pt_ctr = PBSystemFunctions.UpperBound(this.istr_pt_desc);

                            // Filtering happens only when at least one description array has
                            // entries. When both are empty, every retrieved row is kept, whatever
                            // its status.
                            if ((bool)(ll_ra_ctr > 0 | ll_pt_ctr > 0))
                            {
                                ll_row_count = lds_prop.RowCount();

                                // The walk starts one past the last row and decrements before each
                                // use, so it visits rows from the last to row 1. A DeleteRow
                                // therefore never shifts a row that has not yet been visited.
                                ll_row = (ll_row_count + 1);

                                while ((bool)(ll_row > 1))
                                {
                                    ll_row -= 1;

                                    ll_address_ctr = (PBLong)lds_prop.GetItemNumber(ll_row, "address_ctr");

                                    // Reads the status column of the current row through the
                                    // DataStore's Object property, as a PBString.
                                    ls_status = (PBString)((PBExtObject)lds_prop.Object)[new PBString("status"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];

                                    // A row is dropped if of_chk_if_excluded returns true for its
                                    // address_ctr. It is also dropped if its status is anything
                                    // other than "C" or "F"; for example, status "P" is dropped
                                    // even when it is not excluded.
                                    lb_excluded = this.of_chk_if_excluded(ll_address_ctr);

                                    if ((bool)(lb_excluded == new PBBoolean(false)))
                                    {
                                        if (!(bool)(ls_status == "C" | ls_status == "F"))
                                        {
                                            lb_excluded = PBBoolean.True;
                                        }
                                    }

                                    if ((bool)(lb_excluded == new PBBoolean(true)))
                                    {
                                        lds_prop.DeleteRow(ll_row);
                                    }
                                }

                                // ResetUpdate clears the update flags and the deleted rows, so the
                                // removals stay local to this DataStore.
                                lds_prop.ResetUpdate();
                            }

                            // Recounted after filtering. Both the returned number and s_count
                            // reflect only the rows that remain.
                            ll_rows = lds_prop.RowCount();

                            if ((bool)(ll_rows == 1))
                            {
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "property_no");
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "property_no");
                                }
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);

                            break;
                        // Builds SQL against the assessment table in the same shape as C. It
                        // returns the assessment number and assessment_id in a format chosen by
                        // the Customer setting.
                        case "G":

                            if ((bool)PBSystemFunctions.IsNull(li_house_no))
                            {
                                li_house_no = 0;
                            }

                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                if ((bool)(li_house_no == 0))
                                {
                                    ls_search_str = ls_name + "%";
                                }
                                else
                                {
                                    // With a house number, the street pattern is given a leading
                                    // "%" because the address text starts with the number.
                                    ls_search_str = new PBString("%") + ls_name + "%";
                                }
                            }
                            else
                            {
                                if ((bool)(li_house_no == 0))
                                {
                                    ls_search_str = ls_name + " " + PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";
                                }
                                else
                                {
                                    ls_search_str = new PBString("%") + ls_name + " " + PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";
                                }
                            }

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            ls_search_str = c__f_global_replace.f_global_replace(ls_search_str, "'", "''");

                            ls_str_locality = c__f_global_replace.f_global_replace(ls_str_locality, "'", "''");

                            ls_sql = "SELECT assess_property_address, assess_property_locality, assess_property_postcode, assess_number,assessment_id FROM assessment WHERE ";

                            if ((bool)(li_house_no != 0))
                            {
                                // Compared with C, one extra pattern, "% 12[A-B] %", catches a
                                // lettered house number that follows other text.
                                ls_sql = ls_sql + " (assess_property_address like '" + PBSystemFunctions.String(li_house_no) + " %' OR " +
                                    "assess_property_address like '% " + PBSystemFunctions.String(li_house_no) + " %' OR " +
                                    "assess_property_address like '%" + PBSystemFunctions.String(li_house_no) + "[-]%' OR " +
                                    "assess_property_address like '" + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR " +
                                    "assess_property_address like '% " + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR " +
                                    "assess_property_address like '%[/]" + PBSystemFunctions.String(li_house_no) + " %' OR " +
                                    "assess_property_address like '%[/]" + PBSystemFunctions.String(li_house_no) + "%' ) AND ";
                            }

                            ls_sql = ls_sql + "assess_property_address like '" + ls_search_str + "' AND " + "assess_property_locality = '" + ls_str_locality + "'";

                            ls_syntax = this.proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_error_string);

                            if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                            {
                                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                lstr_return.s_ass_int_id = 0;
                                lstr_return.s_count = 0;
                                lstr_return.s_ass_id = "";
                                return lstr_return;
                            }
                            else
                            {
                                ls_error_string = "";

                                lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                                lds_prop.Create(ls_syntax, ref ls_error_string);

                                if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                                {
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                }
                            }

                            lds_prop.SetTransObject(this.proptransobj);

                            ll_rows = lds_prop.Retrieve();

                            if ((bool)(ll_rows == 1))
                            {
                                // Both the decimal assess_number and the integer assessment_id are
                                // read from row 1. Zero rows leave both at their defaults.
                                ld_prop_no_8_6.AssignFrom(lds_prop.GetItemNumber(1, "assess_number"));

                                ls_search_str = lds_prop.GetItemString(1, "assess_property_address");

                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "assessment_id");

                                if ((bool)(li_house_no != 0))
                                {
                                    // Unlike C, both the address and the name are upper-cased
                                    // before Pos, so the match ignores letter case.
                                    lstr_return.s_use = PBSystemFunctions.Mid(ls_search_str, 1, PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_search_str), PBSystemFunctions.Upper(ls_name)) - 1);
                                }
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ld_prop_no_8_6.AssignFrom(lds_prop.GetItemNumber(1, "assess_number"));

                                    ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "assessment_id");
                                }
                            }

                            // Reads the Customer entry from the APPLICATION section, defaulting to
                            // an empty string. Its value decides how the numbers are returned.
                            ls_customer = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "Customer", "");

                            // For two specific Customer values, the assess_number is returned both
                            // cast and as plain text.
                            if ((bool)(ls_customer == "Example Customer One" || ls_customer == "Example Customer Two"))
                            {
                                lstr_return.s_ass_int_id = (PBLong)ld_prop_no_8_6;

                                lstr_return.s_count = lds_prop.RowCount();

                                lstr_return.s_ass_id = PBSystemFunctions.String(ld_prop_no_8_6);
                            }
                            else
                            {
                                // For a third specific Customer value, s_ass_int_id is the
                                // assess_number while s_ass_id is the assessment_id, so the two
                                // fields come from different columns.
                                if ((bool)(ls_customer == "Example Customer Three"))
                                {
                                    lstr_return.s_ass_int_id = (PBLong)ld_prop_no_8_6;

                                    lstr_return.s_count = lds_prop.RowCount();

                                    lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);
                                }
                                else
                                {
                                    // Any other Customer value formats the number with "00000000".
                                    // For example, 1234 becomes "00001234" in s_ass_id, and Long
                                    // of that text gives 1234 in s_ass_int_id.
                                    lstr_return.s_ass_int_id = PBSystemFunctions.Long(PBSystemFunctions.String(ld_prop_no_8_6, "00000000"));

                                    lstr_return.s_count = lds_prop.RowCount();

                                    lstr_return.s_ass_id = PBSystemFunctions.String(ld_prop_no_8_6, "00000000");
                                }
                            }

                            break;
                        // Retrieves through d_rs_authority_prop_list using house, name, type and
                        // locality patterns, and returns pcl_num from row 1.
                        case "V":

                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_str_type = "";
                            }

                            // A blank type becomes "%", matching any type. Otherwise only its
                            // first letter is kept, so "ROAD" becomes "R%".
                            ls_str_type = PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            ls_name = ls_name + "%";

                            lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                            lds_prop.DataObject = "d_rs_authority_prop_list";

                            lds_prop.SetTransObject(this.proptransobj);

                            // ls_name has a trailing "%" by now, and the locality is upper-cased.
                            ll_rows = lds_prop.Retrieve((PBAny)li_house_no, new PBAny[] { (PBAny)ls_name, (PBAny)ls_str_type, (PBAny)ls_str_locality });

                            if ((bool)(ll_rows == 1))
                            {
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "pcl_num");
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "pcl_num");
                                }
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);

                            break;
                        // Works like V but uses d_rs_authority_prop_list_ass and returns ass_num.
                        // It is the only branch that also reports connection details.
                        case "W":

                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_str_type = "";
                            }

                            ls_str_type = PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            ls_name = ls_name + "%";

                            lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                            lds_prop.DataObject = "d_rs_authority_prop_list_ass";

                            lds_prop.SetTransObject(this.proptransobj);

                            ll_rows = lds_prop.Retrieve((PBAny)li_house_no, new PBAny[] { (PBAny)ls_name, (PBAny)ls_str_type, (PBAny)ls_str_locality });

                            if ((bool)(ll_rows == 1))
                            {
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "ass_num");
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "ass_num");
                                }
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);
                            // At this point il_prop_connect is always 0, because only status 0
                            // reaches the switch, so prop_db_status is "0". prop_db_message holds
                            // the connection message from of_connect_prop_sys.
                            lstr_return.prop_db_status = PBSystemFunctions.String(il_prop_connect);

                            lstr_return.prop_db_message = ls_url_str;

                            break;
                        // Builds SQL against a property table, limited to status C or P. It
                        // matches the house exactly and the suburb and street by upper-cased
                        // prefix patterns.
                        case "B":

                            // Quotes in the locality, type and name are doubled before any pattern
                            // is built, because all three end up inside single-quoted SQL
                            // literals.
                            ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");

                            ls_str_type = c__f_global_replace.f_global_replace(ls_str_type, "'", "''");

                            ls_name = c__f_global_replace.f_global_replace(ls_name, "'", "''");

                            // The locality becomes an upper-cased prefix pattern, so "North"
                            // matches any suburb beginning "NORTH".
                            ls_str_locality = PBSystemFunctions.Upper(ls_locality) + "%";

                            if ((bool)PBSystemFunctions.IsNull(li_house_no))
                            {
                                li_house_no = 0;
                            }

                            // The street pattern depends on what is present. No type and no name
                            // gives "%". Only a name gives "NAME%". Only a type gives "%TYPE%".
                            // Both give "NAME TYPE%". Here the full converted type is used, not
                            // its first letter.
                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_str_type = "";

                                if ((bool)(PBSystemFunctions.IsNull(ls_name) || ls_name == ""))
                                {
                                    ls_like = "%";
                                }
                                else
                                {
                                    ls_like = PBSystemFunctions.Upper(ls_name) + "%";
                                }
                            }
                            else
                            {
                                if ((bool)(PBSystemFunctions.IsNull(ls_name) || ls_name == ""))
                                {
                                    ls_like = new PBString("%") + PBSystemFunctions.Upper(ls_str_type) + "%";
                                }
                                else
                                {
                                    ls_like = PBSystemFunctions.Upper(ls_name) + " " + PBSystemFunctions.Upper(ls_str_type) + "%";
                                }
                            }

                            if ((bool)(a_prop_sys == "B"))
                            {
                                ls_sql = "SELECT tpklpaprop FROM infodbo.property WHERE status in ('C','P') AND ";
                            }
                            else
                            {
                                ls_sql = "SELECT tpklpaprop FROM property WHERE status in ('C','P') AND ";
                            }

                            // A nonzero house number must equal the house column. House 0 adds no
                            // house condition at all.
                            if ((bool)(li_house_no != 0))
                            {
                                ls_sql = ls_sql + " (house = " + PBSystemFunctions.String(li_house_no) + " ) AND ";
                            }

                            ls_sql = ls_sql + "Upper(suburb) like '" + ls_str_locality + "' AND " + "Upper(street) like '" + ls_like + "'";

                            // A SyntaxFromSQL error shows a message box and returns zeros. A
                            // Create error shows a message box and continues.
                            ls_syntax = this.proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_error_string);

                            if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                            {
                                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                lstr_return.s_ass_int_id = 0;
                                lstr_return.s_count = 0;
                                lstr_return.s_ass_id = "";
                                return lstr_return;
                            }
                            else
                            {
                                ls_error_string = "";

                                lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                                lds_prop.Create(ls_syntax, ref ls_error_string);

                                if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                                {
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                }
                            }

                            lds_prop.SetTransObject(this.proptransobj);

                            ld_prop_no_8_6.AssignFrom(new PBDecimal(0));

                            ll_rows = lds_prop.Retrieve();

                            // One or more rows give row 1's tpklpaprop.
                            if ((bool)(ll_rows == 1))
                            {
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "tpklpaprop");
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, "tpklpaprop");
                                }
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);

                            break;
                        // Uses the same escaping and patterns as B, but joins address, street,
                        // suburb and property tables and matches the house through strhousnum.
                        case "D":

                            ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");

                            ls_str_type = c__f_global_replace.f_global_replace(ls_str_type, "'", "''");

                            ls_name = c__f_global_replace.f_global_replace(ls_name, "'", "''");

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality) + "%";

                            if ((bool)PBSystemFunctions.IsNull(li_house_no))
                            {
                                li_house_no = 0;
                            }

                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_str_type = "";

                                if ((bool)(PBSystemFunctions.IsNull(ls_name) || ls_name == ""))
                                {
                                    ls_like = "%";
                                }
                                else
                                {
                                    ls_like = PBSystemFunctions.Upper(ls_name) + "%";
                                }
                            }
                            else
                            {
                                if ((bool)(PBSystemFunctions.IsNull(ls_name) || ls_name == ""))
                                {
                                    ls_like = new PBString("%") + PBSystemFunctions.Upper(ls_str_type) + "%";
                                }
                                else
                                {
                                    ls_like = PBSystemFunctions.Upper(ls_name) + " " + PBSystemFunctions.Upper(ls_str_type) + "%";
                                }
                            }

                            // Properties are reached through the address link table and limited to
                            // status C or P. The selected column is aliased as tpklpaprop.
                            ls_sql = "SELECT p.tpklpaprop as tpklpaprop from lpaaddr a " +
                                "inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT " +
                                "inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR " +
                                "inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR " +
                                "inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')\t" +
                                "WHERE ";

                            if ((bool)(li_house_no != 0))
                            {
                                // A nonzero house number must equal strhousnum exactly. House 0
                                // adds no house condition.
                                ls_sql = ls_sql + " (a.strhousnum = " + PBSystemFunctions.String(li_house_no) + " ) AND ";
                            }

                            ls_sql = ls_sql + "Upper(l.SUBURBNAME) like '" + ls_str_locality + "' AND " + "Upper(s.streetname) like '" + ls_like + "'";

                            ls_syntax = this.proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_error_string);

                            if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                            {
                                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                lstr_return.s_ass_int_id = 0;
                                lstr_return.s_count = 0;
                                lstr_return.s_ass_id = "";
                                return lstr_return;
                            }
                            else
                            {
                                ls_error_string = "";

                                lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                                lds_prop.Create(ls_syntax, ref ls_error_string);

                                if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                                {
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                }
                            }

                            lds_prop.SetTransObject(this.proptransobj);

                            ld_prop_no_8_6.AssignFrom(new PBDecimal(0));

                            ll_rows = lds_prop.Retrieve();

                            if ((bool)(ll_rows == 1))
                            {
                                // Reads column 1 by position rather than by name.
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, new PBInt(1));
                            }
                            else if ((bool)(ll_rows > 1))
                            {
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, new PBInt(1));
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);

                            break;
                        // Builds SQL against the property, suburb and street tables. It reads the
                        // property number as text and converts it for the integer field.
                        case "M":

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality) + "%";

                            if ((bool)PBSystemFunctions.IsNull(li_house_no))
                            {
                                li_house_no = 0;
                            }

                            // Without a type the pattern is the name plus "%". With a type it is
                            // the name, a space and the type's first letter plus "%", so "MAIN"
                            // with "ROAD" gives "MAIN R%". The name is not upper-cased here.
                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_like = ls_name + "%";
                            }
                            else
                            {
                                ls_str_type = PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";

                                ls_like = ls_name + " " + ls_str_type;
                            }

                            // Quotes are doubled after the patterns are built, because both values
                            // sit inside single-quoted literals.
                            ls_like = c__f_global_replace.f_global_replace(ls_like, "'", "''");

                            ls_str_locality = c__f_global_replace.f_global_replace(ls_str_locality, "'", "''");

                            ls_sql = "SELECT p.PropertyNumber as property_no FROM PR_Property p, PR_Suburb l, PR_Street s ";

                            ls_sql += " WHERE p.StreetID = s.StreetID and \tp.SuburbID = l.SuburbID  AND ";

                            // For house 5, the conditions accept "5", "3/5", "5B", "5-7" and
                            // "3-5". The exact equality, the slash test, the [A-D] letter test and
                            // the two hyphen tests are joined with OR.
                            if ((bool)(li_house_no != 0))
                            {
                                ls_sql = ls_sql + " (p.StreetNumber = '" + PBSystemFunctions.String(li_house_no) +
                                    "' or (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and p.StreetNumber like '%/" + PBSystemFunctions.String(li_house_no) + "%') or ";

                                ls_sql = ls_sql + " (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "[A-D]%') or ";

                                ls_sql = ls_sql + " (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and ((p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) +
                                    "-%') or (p.StreetNumber like '%-" + PBSystemFunctions.String(li_house_no) + "%')))) AND ";
                            }

                            // The locality is compared upper-cased, while s.Name is compared with
                            // LIKE as given, without Upper.
                            ls_sql = ls_sql + "Upper(l.Name) like '" + ls_str_locality + "' AND " + "s.Name like '" + ls_like + "'";

                            ls_syntax = this.proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_error_string);

                            if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                            {
                                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                lstr_return.s_ass_int_id = 0;
                                lstr_return.s_count = 0;
                                lstr_return.s_ass_id = "";
                                return lstr_return;
                            }
                            else
                            {
                                ls_error_string = "";

                                lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                                lds_prop.Create(ls_syntax, ref ls_error_string);

                                if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                                {
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                }
                            }

                            lds_prop.SetTransObject(this.proptransobj);

                            ll_rows = lds_prop.Retrieve();

                            // Column 1 is read as a string. Row 1 is used whenever at least one
                            // row is returned.
                            if ((bool)(ll_rows == 1))
                            {
                                ls_search_str = lds_prop.GetItemString(1, new PBInt(1));
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ls_search_str = lds_prop.GetItemString(1, new PBInt(1));
                                }
                            }

                            // Long converts the text for s_ass_int_id, while s_ass_id keeps the
                            // text unchanged.
                            lstr_return.s_ass_int_id = PBSystemFunctions.Long(ls_search_str);

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = ls_search_str;
                            break;
                        // Builds SQL against propertys, Localities, Streets and StreetType. It
                        // matches the house against the from or to number and the type through its
                        // own LIKE pattern.
                        case "L":

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality) + "%";

                            if ((bool)PBSystemFunctions.IsNull(li_house_no))
                            {
                                li_house_no = 0;
                            }

                            // The street name always gets a trailing "%". The type is kept
                            // separate: "%" when blank, otherwise its first letter plus "%", so
                            // "ROAD" gives "R%".
                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_like = ls_name + "%";

                                ls_str_type = "%";
                            }
                            else
                            {
                                ls_str_type = PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";

                                ls_like = ls_name + "%";
                            }

                            ls_like = c__f_global_replace.f_global_replace(ls_like, "'", "''");

                            ls_str_type = c__f_global_replace.f_global_replace(ls_str_type, "'", "''");

                            ls_str_locality = c__f_global_replace.f_global_replace(ls_str_locality, "'", "''");

                            ls_sql = "SELECT p.Property as property_no FROM propertys p, Localities l, Streets s, StreetType t ";

                            ls_sql += " WHERE p.StreetID = s.ID and \ts.type = t.id and s.locality = l.ID  AND";

                            // A nonzero house number must equal either Streetnofrom or Streetnoto
                            // exactly. For example, house 12 matches a range stored as from 10 to
                            // 12.
                            if ((bool)(li_house_no != 0))
                            {
                                ls_sql = ls_sql + " ((p.Streetnofrom = '" + PBSystemFunctions.String(li_house_no) + "' ) OR (p.Streetnoto = '" + PBSystemFunctions.String(li_house_no) + "') ) AND ";
                            }
                            else
                            {
                                // House 0 restricts the search to properties with neither a from
                                // nor a to street number.
                                ls_sql += " (p.Streetnofrom is null and p.streetnoto is null ) AND ";
                            }

                            // The locality is compared upper-cased. The street name and the type
                            // are compared with LIKE as built above.
                            ls_sql = ls_sql + "Upper(l.Locality) like '" + ls_str_locality + "' AND " + "s.Name like '" + ls_like + "' AND t.Type like '" + ls_str_type + "'";

                            ls_syntax = this.proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_error_string);

                            if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                            {
                                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                lstr_return.s_ass_int_id = 0;
                                lstr_return.s_count = 0;
                                lstr_return.s_ass_id = "";
                                return lstr_return;
                            }
                            else
                            {
                                ls_error_string = "";

                                lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                                lds_prop.Create(ls_syntax, ref ls_error_string);

                                if ((bool)(PBSystemFunctions.Len(ls_error_string) > 0))
                                {
                                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), ls_error_string);
                                }
                            }

                            lds_prop.SetTransObject(this.proptransobj);

                            ll_rows = lds_prop.Retrieve();

                            if ((bool)(ll_rows == 1))
                            {
                                // Reads column 1, the property_no alias, by position.
                                ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, new PBInt(1));
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ll_prop_no = (PBLong)lds_prop.GetItemNumber(1, new PBInt(1));
                                }
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);

                            break;
                        // Retrieves through d_rs_magiq_prop_list using the same street pattern as
                        // P. It returns assessment_id, converted from text.
                        case "X":

                            if ((bool)(PBSystemFunctions.IsNull(ls_str_type) || ls_str_type == "-" || PBSystemFunctions.Trim(ls_str_type) == ""))
                            {
                                ls_search_str = ls_name + "%";
                            }
                            else
                            {
                                ls_search_str = ls_name + " " + PBSystemFunctions.Mid(ls_str_type, 1, 1) + "%";
                            }

                            ls_str_locality = PBSystemFunctions.Upper(ls_locality);

                            lds_prop = (PBDataStore)this.CreateInstance(typeof(PBDataStore));

                            lds_prop.DataObject = "d_rs_magiq_prop_list";

                            lds_prop.SetTransObject(this.proptransobj);

                            ll_rows = lds_prop.Retrieve((PBAny)li_house_no, new PBAny[] { (PBAny)ls_search_str, (PBAny)ls_str_locality });

                            if ((bool)(ll_rows == 1))
                            {
                                // assessment_id is read as a string and converted with Long, so
                                // "00123" becomes 123, and s_ass_id is then rendered back as
                                // "123".
                                ll_prop_no = PBSystemFunctions.Long(lds_prop.GetItemString(1, "assessment_id"));
                            }
                            else
                            {
                                if ((bool)(ll_rows > 1))
                                {
                                    ll_prop_no = PBSystemFunctions.Long(lds_prop.GetItemString(1, "assessment_id"));
                                }
                            }

                            lstr_return.s_ass_int_id = ll_prop_no;

                            lstr_return.s_count = lds_prop.RowCount();

                            lstr_return.s_ass_id = PBSystemFunctions.String(ll_prop_no);
                            break;
                        // Any other code reaches here only with a nonzero house number, and it
                        // returns the declared defaults, since no branch set them.
                        default:

                            lstr_return.s_ass_int_id = ll_ass_int_id;

                            lstr_return.s_count = ll_cnt;

                            lstr_return.s_ass_id = ls_ass_id;

                            break;
                    }
                }
            }

            // Reached by the cloud path, by a nonzero il_prop_connect, and by every switch branch
            // that did not return early.
            return lstr_return;
        }
    }
