/*
 * Searches facilities for the text in istr_search_string and appends one c__search_details entry
 * per match to ist_search_list.search_dets. It builds dynamic SQL from that text. When ib_like1 is
 * set it uses LIKE patterns on facility name and description, and adds a facility-type match when
 * il_part_cnt is 1 and the text equals a common-code description. Otherwise it uses an exact name
 * match. A cursor collects up to il_limit distinct facility ids, then a second pass reads each
 * id's details and turns them into a capped, base64-encoded description. of_escape_quotes doubles
 * single quotes in every value placed inside the SQL text.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunctionAttribute("of_get_fac_names", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_get_fac_names()
    {
        PBLong ll_rc = PBLong.DefaultValue;
        PBLong ll_key = PBLong.DefaultValue;
        PBLong ll_fetch_id = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_upper = PBLong.DefaultValue;
        // Holds the matched facility ids in fetch order, grown one slot per fetched row.
        PBUnboundedLongArray ll_ids = new PBUnboundedLongArray();
        PBLong ll_det_cnt = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_active = PBString.DefaultValue;
        PBString ls_result_type = PBString.DefaultValue;
        PBString ls_active_ind = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_search = PBString.DefaultValue;
        PBString ls_facility_type = PBString.DefaultValue;
        PBString ls_facility_name = PBString.DefaultValue;
        PBString ls_facility_desc = PBString.DefaultValue;
        PBString ls_facility_no = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        // lstr_details is a single instance refilled for every facility, and lstr_code_ret carries
        // the arguments for the code-description lookup.
        c__search_details lstr_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        c__st_rs_code_ret lstr_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor lc_cursor = null;
        ls_result_type = new PBString("Facility");
        // The default pattern is a prefix match on the trimmed, upper-cased text, e.g. "  park "
        // becomes "PARK%". It is kept only when the text starts with %.
        ls_search = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_search_string)) + new PBString("%");
        // With one search part, the whole text is also looked up as a common-code description. The
        // matching code is read back from args after the call into ls_type_code.
        if ((bool)(il_part_cnt == (PBLong)new PBInt(1)))
        {
            var args = new IPBValue[1]
            {
                (IPBValue)(object)ls_type_code
            };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
            {
                "select code_code     from sr_common_codes    where upper (code_desc)= upper (",
                ")"
            }, new IPBValue[1]
            {
                (IPBValue)(object)istr_search_string
            }), new DBOutputVarInfo[1]
            {
                new DBOutputVarInfo(false)
            }), new IPBValue[1]
            {
                (IPBValue)(object)istr_search_string
            }, args, new PBDataType[1]
            {
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_type_code = (PBString)(object)args[0];
        }
        ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Trim(istr_search_string), new PBString("%"));
        // Text with no % or with % after the first character becomes a contains match: "hall"
        // gives "%hall%" and "ha%ll" gives "%ha%ll%". "%hall" keeps "%HALL%". The wrapped text is
        // not trimmed, so any surrounding spaces become part of the pattern.
        if ((bool)(ll_pos == (PBLong)new PBInt(0) | ll_pos > (PBLong)new PBInt(1)))
        {
            ls_search = new PBString("%") + istr_search_string + new PBString("%");
        }
        ls_sql = new PBString("select distinct facility_id ") + new PBString(" from sr_new_facility ");
        if ((bool)(ib_like1 == new PBBoolean(true)))
        {
            // The facility_type clause is added only when the lookup produced a non-null,
            // non-empty code. It is joined with OR, so a type match alone selects a facility.
            if ((bool)(il_part_cnt == (PBLong)new PBInt(1) & !(PBSystemFunctions.IsNull((PBAny)ls_type_code) | ls_type_code == new PBString(""))))
            {
                ls_sql = ls_sql + new PBString(" where Upper(facility_name) like '") + of_escape_quotes(PBSystemFunctions.Upper(ls_search)) + new PBString("' or ") + new PBString("Upper(facility_desc) like '") + of_escape_quotes(PBSystemFunctions.Upper(ls_search)) + new PBString("' or ") + new PBString("facility_type ='") + of_escape_quotes(ls_type_code) + new PBString("' ");
            }
            else
            {
                ls_sql = ls_sql + new PBString(" where Upper(facility_name) like '") + of_escape_quotes(PBSystemFunctions.Upper(ls_search)) + new PBString("' or ") + new PBString("Upper(facility_desc) like '") + of_escape_quotes(PBSystemFunctions.Upper(ls_search)) + new PBString("' ");
            }
        }
        else
        {
            // A quoted search ('Town Hall') is compared without its opening and closing quotes.
            ls_search = PBSystemFunctions.Trim(istr_search_string);
            // The leading quote is removed, and the trailing quote only when a leading one was
            // present: "'Town" gives "Town", while "Town'" keeps its quote.
            if ((bool)(PBSystemFunctions.Left(ls_search, (PBLong)new PBInt(1)) == new PBString("'")))
            {
                ls_search = PBSystemFunctions.Mid(ls_search, (PBLong)new PBInt(2));
                if ((bool)(PBSystemFunctions.Right(ls_search, (PBLong)new PBInt(1)) == new PBString("'")))
                {
                    ls_search = PBSystemFunctions.Left(ls_search, PBSystemFunctions.Len(ls_search) - (PBLong)new PBInt(1));
                }
            }
            // This branch ignores the % patterns built above and compares the whole name with =,
            // so a % here is matched literally.
            ls_sql = ls_sql + new PBString(" where Upper(facility_name) = '") + of_escape_quotes(PBSystemFunctions.Upper(ls_search)) + new PBString("' ");
        }
        lc_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        // The SQL text is prepared into the dynamic staging area before the cursor bound to it is
        // opened.
        PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
        if (lc_cursor == null)
        {
            lc_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, lc_cursor);
        ll_count = (PBLong)new PBInt(0);
        ll_rc = (PBLong)new PBInt(0);
        // The loop fetches while ll_rc is 0. A non-zero SQLCode (end of rows or an error) or
        // reaching il_limit ends it.
        while ((bool)(ll_rc == (PBLong)new PBInt(0)))
        {
            var args4 = new IPBValue[1]
            {
                (IPBValue)(object)ll_fetch_id
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_cursor, new DBStatement(new DBOutputVarInfo[1]
            {
                new DBOutputVarInfo(false)
            }, DBFetchDirection.Next), new PBDataType[1]
            {
                PBDataType.Long
            }, args4);
            ll_fetch_id = (PBLong)(object)args4[0];
            ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_rc == (PBLong)new PBInt(0)))
            {
                ll_count += (PBLong)new PBInt(1);
                // The row that reaches il_limit is still stored, so at most il_limit ids are kept.
                // Because ll_count is at least 1 here, an il_limit below 1 never ends the loop
                // early.
                if ((bool)(ll_count == il_limit))
                {
                    ll_rc = (PBLong)new PBInt(1);
                }
                ((PBArray)ll_ids)[ll_ids.Extend((int)ll_count)] = ll_fetch_id;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, lc_cursor);
        // Second pass: each collected id is looked up individually for its display fields.
        ll_upper = PBSystemFunctions.UpperBound((PBAny)ll_ids);
        ll_count = (PBLong)new PBInt(0);
        while ((bool)(ll_count < ll_upper))
        {
            ll_count += (PBLong)new PBInt(1);
            ll_key = (PBLong)(object)((PBArray)ll_ids)[ll_count];
            var args5 = new IPBValue[5]
            {
                (IPBValue)(object)ls_facility_type,
                (IPBValue)(object)ls_facility_name,
                (IPBValue)(object)ls_facility_desc,
                (IPBValue)(object)ls_active_ind,
                (IPBValue)(object)ls_facility_no
            };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
            {
                "select facility_type,facility_name,facility_desc,active_ind,facility_no     from sr_new_facility    where facility_id = ",
                " "
            }, new IPBValue[1]
            {
                (IPBValue)(object)ll_key
            }), new DBOutputVarInfo[5]
            {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }), new IPBValue[1]
            {
                (IPBValue)(object)ll_key
            }, args5, new PBDataType[5]
            {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_facility_type = (PBString)(object)args5[0];
            ls_facility_name = (PBString)(object)args5[1];
            ls_facility_desc = (PBString)(object)args5[2];
            ls_active_ind = (PBString)(object)args5[3];
            ls_facility_no = (PBString)(object)args5[4];
            ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed or empty lookup stops processing all remaining ids, and entries already
            // appended stay in the list.
            if ((bool)(ll_rc != (PBLong)new PBInt(0)))
            {
                break;
            }
            // In PowerBuilder, concatenating a null string yields null, so null name and
            // description become "" to keep the description below non-null.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_name))
            {
                ls_facility_name = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_desc))
            {
                ls_facility_desc = new PBString("");
            }
            // key_id holds the facility id as text, e.g. 42 becomes "42".
            lstr_details.key_id = PBSystemFunctions.String((PBAny)ll_key);
            lstr_details.result_type = ls_result_type;
            lstr_details.result_code = new PBString("facility");
            if ((bool)(ls_active_ind == new PBString("Y")))
            {
                ls_active = new PBString("Yes");
            }
            else
            {
                ls_active = new PBString("No");
            }
            // Code table 37, keyed by facility_type, supplies the type's description that leads
            // the display text.
            lstr_code_ret.s_code_no = new PBInt(37);
            lstr_code_ret.s_key1 = ls_facility_type;
            ls_description = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
            // Example: type description "Park", name "Elm", empty description gives "Park - Elm -
            // ", which is trimmed to "Park - Elm -". Trim removes only spaces, so the trailing
            // dash stays.
            ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" - ") + ls_facility_name);
            ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" - ") + ls_facility_desc);
            // ll_rc is reused to hold the length, and text longer than 100 characters is cut to
            // its first 100 before encoding.
            ll_rc = PBSystemFunctions.Len(ls_description);
            if ((bool)(ll_rc > (PBLong)new PBInt(100)))
            {
                ls_description = PBSystemFunctions.Mid(ls_description, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
            }
            lstr_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_description);
            // The entry is appended at UpperBound + 1. Because lstr_details is reused on every
            // pass, the PBClone result is stored rather than lstr_details itself.
            ll_det_cnt = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
            ll_det_cnt++;
            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_det_cnt)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)lstr_details);
        }
    }

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil.
    /// </summary>
    private static PBString of_escape_quotes(PBString as_value)
    {
        // A null value is returned unchanged.
        if ((bool)PBSystemFunctions.IsNull((PBAny)as_value) || as_value.Value == null)
        {
            return as_value;
        }
        return new PBString(as_value.Value.Replace("'", "''"));
    }
}
