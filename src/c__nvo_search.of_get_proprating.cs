public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// of_get_proprating builds a property rating for property_no. It first connects to the
    /// property system, then passes one rating structure through three loaders in turn: aliases,
    /// then notices, then property details. Each loader receives the previous loader's return value
    /// and hands back the structure with its own part filled, so the result gathers all three.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_proprating", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__st_property_rating of_get_proprating(Sybase.PowerBuilder.PBString property_no, Sybase.PowerBuilder.PBLong address_ctr) {
        // When the connection fails, this freshly created structure is what gets returned, so the
        // caller then receives a rating with none of the three parts loaded.
        c__st_property_rating tt_prop_rating = (c__st_property_rating) ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_property_rating));
        c__db_connection_result tt_connection = (c__db_connection_result) ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        // of_connect_prop_sys reports its outcome in ws_status. That value is kept in
        // il_prop_connect, an instance field, so it outlives this call.
        tt_connection = Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_connect_prop_sys());
        this.il_prop_connect = tt_connection.ws_status;
        // Only a status of 0 lets the loaders run; any other status skips all three queries.
        if ((bool)(this.il_prop_connect == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0))) {
            // Each loader takes tt_prop_rating as the previous loader returned it, and reassigning
            // it here is what carries earlier results forward. Passing a loader anything other
            // than the latest tt_prop_rating would drop the parts filled before it.
            tt_prop_rating = Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_get_proprating_alias(property_no, tt_prop_rating));
            tt_prop_rating = Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_get_proprating_notices(property_no, tt_prop_rating));
            // This last step fills property_property from a single nucProperty row; the alias and
            // notice arrays filled by the two calls above pass through unchanged.
            tt_prop_rating = Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_get_proprating_property(property_no, tt_prop_rating));
        }
        return tt_prop_rating;
    }
    /// <summary>
    /// of_get_proprating_alias adds every alias row that nucAlias holds for property_no to the
    /// property_alias array of the incoming rating. Only alias types whose nucAliasControl row has
    /// related_table 'Pr' or 'Addr' are included. Rows are read through a cursor one at a time and
    /// stored at positions 1, 2, 3 in fetch order. The other parts of the structure are returned as
    /// they came in.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_proprating_alias", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__st_property_rating of_get_proprating_alias(Sybase.PowerBuilder.PBString property_no, c__st_property_rating a_prop_rating) {
        // These four locals hold the current row's columns between fetches.
        Sybase.PowerBuilder.PBLong alias_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        // tt_count counts the rows stored so far and gives the array position for the next one.
        Sybase.PowerBuilder.PBLong tt_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString alias_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString tt_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString alias_txt = Sybase.PowerBuilder.PBString.DefaultValue;
        c__st_property_rating lst_prop_rating = (c__st_property_rating) ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_property_rating));
        Sybase.PowerBuilder.DB.DBCursor pcsr_1 = null;
        // Work starts from PBClone of the incoming structure, and every path returns
        // lst_prop_rating, so any skipped query gives back the incoming contents.
        lst_prop_rating = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_prop_rating);
        // A null or empty property_no means no query is run at all.
        bool __temp1 = (bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(property_no) | (property_no == new Sybase.PowerBuilder.PBString("")));
        if (!__temp1) {
            // Upper makes the system check case-insensitive: "p" and "P" both pass, and any other
            // value of istr_property_sys skips the query.
            Sybase.PowerBuilder.PBString lc_source_sys = Sybase.PowerBuilder.PBSystemFunctions.Upper(this.istr_property_sys);
            __temp1 = !(bool)(lc_source_sys == new Sybase.PowerBuilder.PBString("P"));
            if (!__temp1) {
                // The SQL text is split where property_no is bound, so the where clause ends by
                // comparing nucAlias.table_no with the property number bound as a string. The
                // cursor runs on the proptransobj transaction, whose SQLCode drives the loop
                // below.
                pcsr_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias " + "   From nucAlias,nucAliasControl " + "   Where nucAlias.alias_type = nucAliasControl.alias_type " + "   and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')" + "   and nucAlias.table_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {property_no}, this.proptransobj);
                __temp1 = !(pcsr_1 == null);
                if (!__temp1) {
                    pcsr_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias " + "   From nucAlias,nucAliasControl " + "   Where nucAlias.alias_type = nucAliasControl.alias_type " + "   and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')" + "   and nucAlias.table_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {property_no}, this.proptransobj);
                }
                // The cursor must be open before the first fetch, and it is closed once the loop
                // ends.
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pcsr_1);
                do {
                    // Fetch writes into this array rather than into the locals. The array is
                    // therefore rebuilt from the current locals on each pass, and its entries are
                    // cast back in column order below.
                    Sybase.PowerBuilder.IPBValue[] lv_fetched = new Sybase.PowerBuilder.IPBValue[] {alias_ctr, alias_type, tt_desc, alias_txt};
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pcsr_1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_fetched);
                    alias_ctr = (Sybase.PowerBuilder.PBLong) lv_fetched[0];
                    alias_type = (Sybase.PowerBuilder.PBString) lv_fetched[1];
                    tt_desc = (Sybase.PowerBuilder.PBString) lv_fetched[2];
                    alias_txt = (Sybase.PowerBuilder.PBString) lv_fetched[3];
                    // A row is stored only when SQLCode is 0. The fetch that runs past the last
                    // row sets a nonzero code and adds nothing.
                    __temp1 = !(bool)(this.proptransobj.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0));
                    if (!__temp1) {
                        // Counting up before storing puts the first row at position 1, matching
                        // PowerBuilder's 1-based arrays. Example: with two matching rows, the
                        // fetches give SQLCode 0, 0, then nonzero, so tt_count reaches 1 and then
                        // 2, and the third pass ends the loop.
                        tt_count++;
                        ((c__st_proprating_alias) lst_prop_rating.property_alias[lst_prop_rating.property_alias.Extend((int)tt_count)]).alias_ctr = alias_ctr;
                        ((c__st_proprating_alias) lst_prop_rating.property_alias[lst_prop_rating.property_alias.Extend((int)tt_count)]).alias_type = alias_type;
                        ((c__st_proprating_alias) lst_prop_rating.property_alias[lst_prop_rating.property_alias.Extend((int)tt_count)]).description = tt_desc;
                        ((c__st_proprating_alias) lst_prop_rating.property_alias[lst_prop_rating.property_alias.Extend((int)tt_count)]).alias_txt = alias_txt;
                    }
                    // The loop runs on while the last fetch returned SQLCode 0. A nonzero code,
                    // whether it means end of rows or a database error, ends it. With no matching
                    // rows, the first fetch ends the loop and property_alias stays as it came in.
                    __temp1 = (bool) !(this.proptransobj.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0));
                } while (__temp1);
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pcsr_1);
            }
        }
        return lst_prop_rating;
    }
    /// <summary>
    /// of_get_proprating_notices adds to property_notices the notice headers whose application_desc
    /// is 'Rates' and whose table_no matches the property number, ordered newest date_printed
    /// first. It follows the same clone, guard and fetch-loop pattern as the alias loader, but it
    /// binds the property number as a long rather than as a string.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_proprating_notices", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__st_property_rating of_get_proprating_notices(Sybase.PowerBuilder.PBString property_no, c__st_property_rating a_prop_rating) {
        Sybase.PowerBuilder.PBLong ll_propertyno = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong notice_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong tt_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString nt_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime dt_period = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        c__st_property_rating lst_prop_rating = (c__st_property_rating) ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_property_rating));
        Sybase.PowerBuilder.DB.DBCursor pcsr_1 = null;
        lst_prop_rating = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_prop_rating);
        bool __temp1 = (bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(property_no) | (property_no == new Sybase.PowerBuilder.PBString("")));
        if (!__temp1) {
            Sybase.PowerBuilder.PBString lc_source_sys = Sybase.PowerBuilder.PBSystemFunctions.Upper(this.istr_property_sys);
            __temp1 = !(bool)(lc_source_sys == new Sybase.PowerBuilder.PBString("P"));
            if (!__temp1) {
                // The query compares table_no with this numeric value, not with the string
                // property_no.
                ll_propertyno = Sybase.PowerBuilder.PBSystemFunctions.Long(property_no);
                // Because of ORDER BY date_printed desc, position 1 of property_notices holds the
                // most recently printed notice.
                pcsr_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"   Select header_ctr,notice_code,date_printed " + "   from notNoticeHeader " + "   where notNoticeHeader.application_desc = 'Rates' " + "   and notNoticeHeader.table_no = ", "    ORDER BY notNoticeHeader.date_printed desc    "}, new Sybase.PowerBuilder.IPBValue[] {ll_propertyno}, this.proptransobj);
                __temp1 = !(pcsr_1 == null);
                if (!__temp1) {
                    pcsr_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"   Select header_ctr,notice_code,date_printed " + "   from notNoticeHeader " + "   where notNoticeHeader.application_desc = 'Rates' " + "   and notNoticeHeader.table_no = ", "    ORDER BY notNoticeHeader.date_printed desc    "}, new Sybase.PowerBuilder.IPBValue[] {ll_propertyno}, this.proptransobj);
                }
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pcsr_1);
                do {
                    // Columns map in order: header_ctr to notice_ctr, notice_code to nt_desc, and
                    // date_printed to dt_period.
                    Sybase.PowerBuilder.IPBValue[] lv_fetched = new Sybase.PowerBuilder.IPBValue[] {notice_ctr, nt_desc, dt_period};
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pcsr_1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime}, lv_fetched);
                    notice_ctr = (Sybase.PowerBuilder.PBLong) lv_fetched[0];
                    nt_desc = (Sybase.PowerBuilder.PBString) lv_fetched[1];
                    dt_period = (Sybase.PowerBuilder.PBDateTime) lv_fetched[2];
                    // Only a fetch with SQLCode 0 adds an entry; the nonzero code after the last
                    // row adds nothing.
                    __temp1 = !(bool)(this.proptransobj.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0));
                    if (!__temp1) {
                        // Example: for three Rates notices printed on three different dates,
                        // position 1 gets the newest, position 2 the middle one and position 3 the
                        // oldest.
                        tt_count++;
                        ((c__st_proprating_notices) lst_prop_rating.property_notices[lst_prop_rating.property_notices.Extend((int)tt_count)]).notice_desc = nt_desc;
                        ((c__st_proprating_notices) lst_prop_rating.property_notices[lst_prop_rating.property_notices.Extend((int)tt_count)]).notice_ctr = notice_ctr;
                        ((c__st_proprating_notices) lst_prop_rating.property_notices[lst_prop_rating.property_notices.Extend((int)tt_count)]).notice_datetime = dt_period;
                    }
                    // The loop stops on the first nonzero SQLCode, so no Rates notices leaves
                    // property_notices as it came in.
                    __temp1 = (bool) !(this.proptransobj.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0));
                } while (__temp1);
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pcsr_1);
            }
        }
        return lst_prop_rating;
    }
    /// <summary>
    /// of_get_proprating_property reads one nucProperty row for the property number with a
    /// singleton select and copies its ten columns into property_property. There is no loop; the
    /// single select's values are assigned field by field, and the alias and notice arrays pass
    /// through untouched.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_proprating_property", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__st_property_rating of_get_proprating_property(Sybase.PowerBuilder.PBString property_no, c__st_property_rating a_prop_rating) {
        Sybase.PowerBuilder.PBLong ll_propertyno = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_bank_ref = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString assessment_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString property_status = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString property_bal = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString prop_overdesc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString addl_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString property_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString n_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString rec_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString analysis_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        c__st_property_rating lst_prop_rating = (c__st_property_rating) ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_property_rating));
        lst_prop_rating = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_prop_rating);
        bool __temp1 = (bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(property_no) | (property_no == new Sybase.PowerBuilder.PBString("")));
        if (!__temp1) {
            Sybase.PowerBuilder.PBString lc_source_sys = Sybase.PowerBuilder.PBSystemFunctions.Upper(this.istr_property_sys);
            __temp1 = !(bool)(lc_source_sys == new Sybase.PowerBuilder.PBString("P"));
            if (!__temp1) {
                // property_no is bound as a long here, the same as in the notices query.
                ll_propertyno = Sybase.PowerBuilder.PBSystemFunctions.Long(property_no);
                // The Select writes into this ten-entry array rather than into the locals, and the
                // entries are cast back in the same order below.
                Sybase.PowerBuilder.IPBValue[] lv_selected = new Sybase.PowerBuilder.IPBValue[] {assessment_no, ll_bank_ref, property_status, property_bal, prop_overdesc, addl_desc, property_type, n_desc, rec_desc, analysis_desc};
                // bank_reference_no is read as a Long, while charge_balance is read as a String.
                // If the column list changes, the SQL columns, lv_selected, the output-info array
                // and the type array must all stay in the same order with the same count,
                // currently ten.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select assessment_no,bank_reference_no,status,charge_balance,override_legal_description,additional_description,  " + " property_type_desc,rate_notice_desc,rate_recovery_desc,rate_analysis_desc  " + "   from nucProperty " + "   where property_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {ll_propertyno}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {ll_propertyno}, lv_selected, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, this.proptransobj);
                assessment_no = (Sybase.PowerBuilder.PBString) lv_selected[0];
                ll_bank_ref = (Sybase.PowerBuilder.PBLong) lv_selected[1];
                property_status = (Sybase.PowerBuilder.PBString) lv_selected[2];
                property_bal = (Sybase.PowerBuilder.PBString) lv_selected[3];
                prop_overdesc = (Sybase.PowerBuilder.PBString) lv_selected[4];
                addl_desc = (Sybase.PowerBuilder.PBString) lv_selected[5];
                property_type = (Sybase.PowerBuilder.PBString) lv_selected[6];
                n_desc = (Sybase.PowerBuilder.PBString) lv_selected[7];
                rec_desc = (Sybase.PowerBuilder.PBString) lv_selected[8];
                analysis_desc = (Sybase.PowerBuilder.PBString) lv_selected[9];
                // Field names differ from the column names: charge_balance goes to
                // property_balance, override_legal_description to prop_override_desc,
                // property_type_desc to property_type, and the rate_*_desc columns to rate_notice,
                // rate_recovery and rate_analysis.
                lst_prop_rating.property_property.assessment_no = assessment_no;
                lst_prop_rating.property_property.bank_reference = ll_bank_ref;
                lst_prop_rating.property_property.property_status = property_status;
                lst_prop_rating.property_property.property_balance = property_bal;
                lst_prop_rating.property_property.prop_override_desc = prop_overdesc;
                lst_prop_rating.property_property.additional_description = addl_desc;
                lst_prop_rating.property_property.property_type = property_type;
                lst_prop_rating.property_property.rate_notice = n_desc;
                lst_prop_rating.property_property.rate_recovery = rec_desc;
                lst_prop_rating.property_property.rate_analysis = analysis_desc;
            }
        }
        return lst_prop_rating;
    }
    /// <summary>
    /// of_chk_cloud_settings gets the settings from f_get_zenlebex_settings and keeps cloud_enabled
    /// and cloud_url in the instance fields istr_cloud_enabled and istr_cloud_url. Each call
    /// overwrites both fields with the values just read.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_chk_cloud_settings", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void of_chk_cloud_settings() {
        c__zenlebex_settings tt_settings = (c__zenlebex_settings) ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__zenlebex_settings));
        tt_settings = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_get_zenlebex_settings.f_get_zenlebex_settings());
        this.istr_cloud_enabled = tt_settings.cloud_enabled;
        this.istr_cloud_url = tt_settings.cloud_url;
    }
}
