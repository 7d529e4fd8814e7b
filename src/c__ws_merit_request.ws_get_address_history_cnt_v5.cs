public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Returns a count of service requests linked to one street address. It checks the login first;
    /// on failure only the login status and message are copied into the result. Otherwise it
    /// collects the address_id values that match the given address parts. When there is at least
    /// one, it builds and runs a dynamic count query over requests at those addresses, filtered by
    /// date window or open state and by address type. The result object is created before any
    /// branch, so every path returns an instance; fields never assigned keep their defaults.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("ws_get_address_history_cnt_v5", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__address_history_list ws_get_address_history_cnt_v5(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, 
    Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, 
    Sybase.PowerBuilder.PBString house_no, Sybase.PowerBuilder.PBString house_suffix, Sybase.PowerBuilder.PBString street_name, 
    Sybase.PowerBuilder.PBString street_type, Sybase.PowerBuilder.PBString locality) {
        Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_rtn = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_count_doc = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedLongArray request_ids = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_int = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lc_ltype = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lc_atype = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_system_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString HistorySearchOpenClosed = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString HistoryAddrTypeParam = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString wb_atype = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString as_service = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString as_request = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString as_function = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString as_temp = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString auto_free_days = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_address_ids = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString wb_ltype = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString request_open_close = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString addr_type_string = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_to_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_from_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBTransaction sqlca2 = null;
        c__address_history_list ls_result = (c__address_history_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_history_list));
        c__login_result lnv_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        Sybase.PowerBuilder.DB.DBCursor my_cursor = null;
        Sybase.PowerBuilder.DB.DBCursor my_cursor2 = null;
        Sybase.PowerBuilder.DB.DBCursor my_cursor3 = null;
        Sybase.PowerBuilder.IPBValue[] values;
        
        // The validated flag, status and message from the login check decide the branch below; the
        // status and message are also kept for the final connection shutdown at the end.
        lnv_login_result = (c__login_result)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        validated = lnv_login_result.validated;
        ws_status = lnv_login_result.ws_status;
        ws_message = lnv_login_result.ws_message;
        // The double negation reads as "validated is false". In that case the login status and
        // message go straight back to the caller, and no transaction is started or queried.
        if ((bool)!(validated != new Sybase.PowerBuilder.PBBoolean(false))) {
            ls_result.ws_status = ws_status;
            ls_result.ws_message = ws_message;
        }
        else {
            // A second transaction is given the same Database, DBMS, LogID, LogPass and DBParm
            // values as the application's sqlca, then started. It is stopped unconditionally at
            // the end of this branch, so the Start here and that Stop must stay paired.
            sqlca2 = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
            sqlca2.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            sqlca2.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            sqlca2.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            sqlca2.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            sqlca2.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca2
            , c__traveller.GetCurrentApplication().FreeDBLibraries);
            // The system type comes from the APPLICATION section, key SYSTEMTYPE, with "S" when
            // the key is absent. It selects which sr_site_setup row the next query reads.
            ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString(@"APPLICATION"), new Sybase.PowerBuilder.PBString(@"SYSTEMTYPE"), (new Sybase.PowerBuilder.PBString(
            @"S")));
            // PBSQL.Select writes its output columns into this array rather than into the
            // variables directly, so the two values are read back from values[0] and values[1]
            // after the call.
            values = new Sybase.PowerBuilder.IPBValue[] {
                (Sybase.PowerBuilder.IPBValue)(object)lc_ltype, (Sybase.PowerBuilder.IPBValue)(object)lc_atype
            };
            // The system code is bound as a parameter, not concatenated into the text, so its
            // content cannot change the shape of the statement.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(
            new Sybase.PowerBuilder.DB.DBStatement(new[] {
                    @"select t_entity,t_actn " +
                "    from sr_site_setup" +
                "    where system_code = ", 
                    @" "}, new Sybase.PowerBuilder.IPBValue[] {
                (Sybase.PowerBuilder.IPBValue)(object)ls_system_type
            }), new[] {
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
            }), new Sybase.PowerBuilder.IPBValue[] {
                (Sybase.PowerBuilder.IPBValue)(object)ls_system_type
            }, values, new Sybase.PowerBuilder.PBDataType[] {
                Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            lc_ltype = (Sybase.PowerBuilder.PBString)(object)values[0];
            lc_atype = (Sybase.PowerBuilder.PBString)(object)values[1];
            // Finds every address_id whose house number and suffix match exactly and whose street
            // name, street type and locality match ignoring case, because upper() is applied to
            // both sides. All five inputs are bound as parameters.
            my_cursor = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_c1", new[] {
                    @"select address_id from sr_new_address " +
                "   where house_number = ", 
                    @"    and house_no_suffix = ", 
                    @"    and upper (street_name)= upper (", 
                    @")" +
                "   and upper (type_name)= upper (", 
                    @")" +
                "   and upper (locality_name)= upper (", 
                    @")"}, new Sybase.PowerBuilder.IPBValue[] {
                    (Sybase.PowerBuilder.IPBValue)(object)house_no, (Sybase.PowerBuilder.IPBValue)(object)house_suffix, (Sybase.PowerBuilder.IPBValue)(object)street_name, 
                    (Sybase.PowerBuilder.IPBValue)(object)street_type, (Sybase.PowerBuilder.IPBValue)(object)locality
                }, c__traveller.GetCurrentApplication().sqlca);
            if ((my_cursor == null)) {
                my_cursor = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_c1", new[] {
                        @"select address_id from sr_new_address " +
                    "   where house_number = ", 
                        @"    and house_no_suffix = ", 
                        @"    and upper (street_name)= upper (", 
                        @")" +
                    "   and upper (type_name)= upper (", 
                        @")" +
                    "   and upper (locality_name)= upper (", 
                        @")"}, new Sybase.PowerBuilder.IPBValue[] {
                        (Sybase.PowerBuilder.IPBValue)(object)house_no, (Sybase.PowerBuilder.IPBValue)(object)house_suffix, (Sybase.PowerBuilder.IPBValue)(object)street_name, 
                        (Sybase.PowerBuilder.IPBValue)(object)street_type, (Sybase.PowerBuilder.IPBValue)(object)locality
                    }, c__traveller.GetCurrentApplication().sqlca);
            }
            // The do-while fetches at least once. Each fetch that leaves SQLCode at 0 appends one
            // address_id. The loop ends on the first non-zero SQLCode, which covers both running
            // out of rows and an error.
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor);
            do {
                values = new Sybase.PowerBuilder.IPBValue[] {
                    (Sybase.PowerBuilder.IPBValue)(object)ll_request_id
                };
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor
                , new Sybase.PowerBuilder.DB.DBStatement(new[] {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.Long}, values);
                ll_request_id = (Sybase.PowerBuilder.PBLong)(object)values[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    // ll_pos starts at its default of 0, so the first id lands at index 1,
                    // matching PowerBuilder's 1-based arrays. Extend grows the unbounded array to
                    // that size before the store. Despite its name, request_ids holds address ids
                    // from the cursor.
                    ll_pos++;
                    ((Sybase.PowerBuilder.PBArray)request_ids)[request_ids.Extend((int)ll_pos)] = ll_request_id;
                }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
            // The cursor is closed only after the loop, once every row has been read.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor);
            // Joins the ids into a comma-separated list for the IN clause of the second count
            // query. For example, ids 12, 40 and 7 give "12, 40, 7": the first id starts the
            // string and each later one is prefixed with ", ".
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)request_ids) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                for (ll_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)); (bool)(ll_pos <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(
                (Sybase.PowerBuilder.PBAny)request_ids)); ll_pos++) {
                    ll_request_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)request_ids)[ll_pos];
                    if ((bool)(ll_pos == (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))) {
                        ls_address_ids = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_request_id);
                    }
                    else {
                        ls_address_ids += new Sybase.PowerBuilder.PBString(@", ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)
                        ll_request_id);
                    }
                }
            }
            // All remaining query work happens only when at least one address matched. With no
            // match, count keeps its default and that value is reported.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)request_ids) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                values = new Sybase.PowerBuilder.IPBValue[] {
                    (Sybase.PowerBuilder.IPBValue)(object)wb_ltype, (Sybase.PowerBuilder.IPBValue)(object)wb_atype
                };
                // Reads the two address type codes from sr_parameters. They feed the address_type
                // filter chosen by HistoryAddrType below.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(
                new Sybase.PowerBuilder.DB.DBStatement(new[] {@"select wb_ltype,wb_atype " +
                    "    from sr_parameters "
                }, null)
                , new[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                })
                , null, values, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                wb_ltype = (Sybase.PowerBuilder.PBString)(object)values[0];
                wb_atype = (Sybase.PowerBuilder.PBString)(object)values[1];
                // Both dates start as null so the IsNull tests below can tell whether a date
                // window was set.
                ld_to_date.SetNull();
                ld_from_date.SetNull();
                // HistorySearchOpenClosed defaults to "0", which leaves the window off.
                // HistoryAddrType defaults to "B".
                HistorySearchOpenClosed = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString(@"application")
                , new Sybase.PowerBuilder.PBString(@"HistorySearchOpenClosed"), (new Sybase.PowerBuilder.PBString(
                @"0")));
                HistoryAddrTypeParam = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString(@"Application")
                , new Sybase.PowerBuilder.PBString(@"HistoryAddrType"), (new Sybase.PowerBuilder.PBString(
                @"B")));
                // Only a numeric value above zero turns on the window. For example, "3" gives
                // ll_rtn 3 and ll_count 90, so ld_to_date is today and ld_from_date is today minus
                // 90 days, with flag "Y". Values such as "0" or "abc" give "N" and leave both
                // dates null.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNumber(HistorySearchOpenClosed) & Sybase.PowerBuilder.PBSystemFunctions.Long(
                (Sybase.PowerBuilder.PBAny)HistorySearchOpenClosed) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    ll_rtn = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)HistorySearchOpenClosed);
                    ll_count = ll_rtn * (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(30);
                    ld_to_date = Sybase.PowerBuilder.PBSystemFunctions.Today();
                    ld_from_date = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_to_date, (Sybase.PowerBuilder.PBInt)(-ll_count));
                    request_open_close = new Sybase.PowerBuilder.PBString(@"Y");
                }
                else {
                    request_open_close = new Sybase.PowerBuilder.PBString(@"N");
                }
                // The mode flag is reported to the caller so it can tell whether the count was
                // limited by dates or by open state.
                ls_result.request_open_close = request_open_close;
                // Each date bound is appended as a quoted literal in dd-mmm-yyyy form. Both dates
                // are set in the same branch, so either both bounds are added or neither is.
                if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ld_from_date))) {
                    auto_free_days += new Sybase.PowerBuilder.PBString(@" and (sr_requests.request_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String(
                    (Sybase.PowerBuilder.PBAny)ld_from_date, new Sybase.PowerBuilder.PBString(@"dd-mmm-yyyy"
                    )) + new Sybase.PowerBuilder.PBString(@"')");
                }
                if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ld_to_date))) {
                    auto_free_days += new Sybase.PowerBuilder.PBString(@" and (sr_requests.request_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String(
                    (Sybase.PowerBuilder.PBAny)ld_to_date, new Sybase.PowerBuilder.PBString(@"dd-mmm-yyyy"
                    )) + new Sybase.PowerBuilder.PBString(@"')");
                }
                // With no date window, the count is limited to requests with finalised_ind 'N'
                // instead. With a window, requests are counted whatever their finalised state.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ld_from_date) & Sybase.PowerBuilder.PBSystemFunctions.IsNull(
                (Sybase.PowerBuilder.PBAny)ld_to_date))) {
                    auto_free_days += new Sybase.PowerBuilder.PBString(@" and (sr_requests.finalised_ind = 'N')");
                }
                // "L" filters on wb_ltype only, "C" on wb_atype only, and "B" accepts either code.
                // Any other setting adds no address_type filter at all.
                if ((bool)(HistoryAddrTypeParam == new Sybase.PowerBuilder.PBString(@"L"))) {
                    auto_free_days += new Sybase.PowerBuilder.PBString(@" and (sr_req_addrs.address_type = '") + wb_ltype + new Sybase.PowerBuilder.PBString(
                    @"')");
                }
                else {
                    if ((bool)(HistoryAddrTypeParam == new Sybase.PowerBuilder.PBString(@"C"))) {
                        auto_free_days += new Sybase.PowerBuilder.PBString(@" and (sr_req_addrs.address_type = '") + wb_atype + new Sybase.PowerBuilder.PBString(
                        @"')");
                    }
                    else {
                        if ((bool)(HistoryAddrTypeParam == new Sybase.PowerBuilder.PBString(@"B"))) {
                            auto_free_days += new Sybase.PowerBuilder.PBString(@" and ((sr_req_addrs.address_type = '") + wb_ltype + new Sybase.PowerBuilder.PBString(
                            @"') or (sr_req_addrs.address_type ='") + wb_atype + new Sybase.PowerBuilder.PBString(@"'))");
                        }
                    }
                }
                // Opens an IN subquery on sr_new_address. Its conditions are collected separately
                // in addr_type_string, and the closing parenthesis is added only after all of
                // them.
                auto_free_days += new Sybase.PowerBuilder.PBString(@" and sr_req_addrs.address_id in ( Select address_id from sr_new_address where ");
                // Each address part that is neither null nor empty adds one condition. Values pass
                // through of_sql_literal so embedded quotes stay inside the literal. House number
                // and suffix are compared exactly.
                if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)house_no) | house_no == new Sybase.PowerBuilder.PBString(
                @"")))) {
                    addr_type_string += new Sybase.PowerBuilder.PBString(@" (sr_new_address.house_number = '") + of_sql_literal(house_no) + new Sybase.PowerBuilder.PBString(
                    @"')");
                }
                if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)house_suffix) | house_suffix == new Sybase.PowerBuilder.PBString(
                @"")))) {
                    // Only the first condition in the subquery omits "and". Whether one has
                    // already been written is judged by addr_type_string still being empty.
                    if ((bool)(addr_type_string == new Sybase.PowerBuilder.PBString(@""))) {
                        addr_type_string += new Sybase.PowerBuilder.PBString(@" (sr_new_address.house_no_suffix = '") + of_sql_literal(house_suffix) + new Sybase.PowerBuilder.PBString(
                        @"')");
                    }
                    else {
                        addr_type_string += new Sybase.PowerBuilder.PBString(@" and (sr_new_address.house_no_suffix = '") + of_sql_literal(house_suffix) + new Sybase.PowerBuilder.PBString(
                        @"')");
                    }
                }
                if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)street_name) | street_name == new Sybase.PowerBuilder.PBString(
                @"")))) {
                    if ((bool)(addr_type_string == new Sybase.PowerBuilder.PBString(@""))) {
                        // Street name, street type and locality are compared through upper() on
                        // both sides. For example, a street of King's with house number 12 yields
                        // " (sr_new_address.house_number = '12') and (upper
                        // (sr_new_address.street_name) = upper ('King''s'))".
                        addr_type_string += new Sybase.PowerBuilder.PBString(@"  (upper (sr_new_address.street_name) = upper ('") + of_sql_literal(street_name) + new Sybase.PowerBuilder.PBString(
                        @"'))");
                    }
                    else {
                        addr_type_string += new Sybase.PowerBuilder.PBString(@" and (upper (sr_new_address.street_name) = upper ('") + of_sql_literal(street_name) + new Sybase.PowerBuilder.PBString(
                        @"'))");
                    }
                }
                if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)street_type) | street_type == new Sybase.PowerBuilder.PBString(
                @"")))) {
                    if ((bool)(addr_type_string == new Sybase.PowerBuilder.PBString(@""))) {
                        addr_type_string += new Sybase.PowerBuilder.PBString(@" (upper (sr_new_address.type_name) = upper ('") + of_sql_literal(street_type) + new Sybase.PowerBuilder.PBString(
                        @"'))");
                    }
                    else {
                        addr_type_string += new Sybase.PowerBuilder.PBString(@" and (upper (sr_new_address.type_name) = upper ('") + of_sql_literal(street_type) + new Sybase.PowerBuilder.PBString(
                        @"'))");
                    }
                }
                // Locality follows the same first-or-"and" rule as the other parts.
                if ((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)locality) | locality == new Sybase.PowerBuilder.PBString(
                @"")))) {
                    if ((bool)(addr_type_string == new Sybase.PowerBuilder.PBString(@""))) {
                        addr_type_string += new Sybase.PowerBuilder.PBString(@" (upper (sr_new_address.locality_name) = upper ('") + of_sql_literal(locality) + new Sybase.PowerBuilder.PBString(
                        @"'))");
                    }
                    else {
                        addr_type_string += new Sybase.PowerBuilder.PBString(@" and (upper (sr_new_address.locality_name) = upper ('") + of_sql_literal(locality) + new Sybase.PowerBuilder.PBString(
                        @"'))");
                    }
                }
                // Closes the IN subquery opened above, after all address conditions have been
                // added.
                auto_free_days = auto_free_days + addr_type_string + new Sybase.PowerBuilder.PBString(@")");
                // Requests are outer-joined to sr_request_fncts on service, request and function
                // codes, then joined to sr_req_addrs and sr_request_types in the WHERE clause.
                // Every fragment in auto_free_days begins with " and", so appending it continues
                // the WHERE clause whatever combination of filters was built.
                as_temp = new Sybase.PowerBuilder.PBString(@" SELECT DISTINCT count(*) ") + new Sybase.PowerBuilder.PBString(
                @" FROM sr_requests left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code ") + new Sybase.PowerBuilder.PBString(
                @"  and sr_requests.request_code = sr_request_fncts.request_code ") + new Sybase.PowerBuilder.PBString(@"  and sr_requests.function_code = sr_request_fncts.function_code,") + new Sybase.PowerBuilder.PBString(
                "\t sr_req_addrs, ") + new Sybase.PowerBuilder.PBString(@" sr_request_types ") + new Sybase.PowerBuilder.PBString(
                @" WHERE  ( sr_requests.request_id = sr_req_addrs.request_id ) and ") + new Sybase.PowerBuilder.PBString(@" ( sr_requests.service_code = sr_request_types.service_code ) and "
                ) + new Sybase.PowerBuilder.PBString(@" ( sr_requests.request_code = sr_request_types.request_code ) ") + auto_free_days;
                // Dynamic SQL follows a fixed order: declare the cursor on sqlsa, Prepare the text
                // into sqlsa against sqlca, open the cursor dynamically, fetch, then close. The
                // open depends on the Prepare having run first.
                my_cursor2 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_my_cursor"
                , c__traveller.GetCurrentApplication().sqlsa);
                Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
                c__traveller.GetCurrentApplication().sqlsa, as_temp.Value, c__traveller.GetCurrentApplication().sqlca);
                if ((my_cursor2 == null)) {
                    my_cursor2 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa
                    );
                }
                Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor2
                , new Sybase.PowerBuilder.DB.DBStatement(@"__DBVARPrefix_my_cursor"), null);
                values = new Sybase.PowerBuilder.IPBValue[] {
                    (Sybase.PowerBuilder.IPBValue)(object)count
                };
                // The count query returns a single row, so one fetch is enough. The value comes
                // back through the values array as with the other fetches.
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor2, new Sybase.PowerBuilder.DB.DBStatement(new[] {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.Long}, values);
                count = (Sybase.PowerBuilder.PBLong)(object)values[0];
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor2);
                // A second count runs only when the first found requests. ll_count_doc is reset to
                // 0 first, so its value comes from this query alone.
                if ((bool)(count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    ll_count_doc = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                    as_service = service_code;
                    as_request = request_code;
                    as_function = function_code;
                    // This query is built only when both service and request codes are non-empty.
                    // The single & evaluates both comparisons.
                    if ((bool)(as_service != new Sybase.PowerBuilder.PBString(""
                    ) & as_request != new Sybase.PowerBuilder.PBString(""))) {
                        // An empty or null function code matches requests whose function_code is
                        // empty, a single space or null. Any other value must match exactly.
                        // Either way, only requests with finalised_ind 'N' at the collected
                        // address ids are counted, each request once.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_function) | as_function == new Sybase.PowerBuilder.PBString(@""))) {
                            as_temp = new Sybase.PowerBuilder.PBString(@"select count (distinct sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ")
                             + new Sybase.PowerBuilder.PBString(@" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(@" and sr_requests.service_code = '") +
                             of_sql_literal(as_service) + new Sybase.PowerBuilder.PBString(@"' ") + new Sybase.PowerBuilder.PBString(@" and sr_requests.request_code = '") + of_sql_literal(as_request) + new Sybase.PowerBuilder.PBString(
                            @"' ") + new Sybase.PowerBuilder.PBString(@" and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) "
                            ) + new Sybase.PowerBuilder.PBString(@"and sr_req_addrs.address_id in (") + ls_address_ids + new Sybase.PowerBuilder.PBString(@") ");
                        }
                        else {
                            as_temp = new Sybase.PowerBuilder.PBString(@"select count (distinct sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ")
                             + new Sybase.PowerBuilder.PBString(@" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(@" and sr_requests.service_code = '") +
                             of_sql_literal(as_service) + new Sybase.PowerBuilder.PBString(@"' ") + new Sybase.PowerBuilder.PBString(@" and sr_requests.request_code = '") + of_sql_literal(as_request) + new Sybase.PowerBuilder.PBString(
                            @"' ") + new Sybase.PowerBuilder.PBString(@" and sr_requests.function_code = '") + of_sql_literal(as_function) + new Sybase.PowerBuilder.PBString(@"' ")
                             + new Sybase.PowerBuilder.PBString(@"and sr_req_addrs.address_id in (") + ls_address_ids + new Sybase.PowerBuilder.PBString(
                            @") ");
                        }
                    }
                    // Uses a separately named cursor with the same Prepare, open, single fetch and
                    // close order as the first count query.
                    my_cursor3 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_my_cursor2"
                    , c__traveller.GetCurrentApplication().sqlsa);
                    Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
                    c__traveller.GetCurrentApplication().sqlsa, as_temp.Value, c__traveller.GetCurrentApplication().sqlca);
                    if ((my_cursor3 == null)) {
                        my_cursor3 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_my_cursor2", c__traveller.GetCurrentApplication()
                        .sqlsa);
                    }
                    Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor3
                    , new Sybase.PowerBuilder.DB.DBStatement(@"__DBVARPrefix_my_cursor2"), null);
                    values = new Sybase.PowerBuilder.IPBValue[] {
                        (Sybase.PowerBuilder.IPBValue)(object)ll_count_doc
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor3, new Sybase.PowerBuilder.DB.DBStatement(new[] {
                                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                            Sybase.PowerBuilder.PBDataType.Long}, values);
                    // The distinct request count is read back from the values array into
                    // ll_count_doc.
                    ll_count_doc = (Sybase.PowerBuilder.PBLong)(object)values[0];
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor3);
                }
            }
            // Both result counts receive the first query's count.
            ls_result.auto_show_count = count;
            ls_result.total_count = count;
            // Pos returns 0 when "database" does not appear in the login message, and only then is
            // the application's sqlca stopped. The second transaction is stopped in every case.
            ll_int = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString(@"database"));
            if ((bool)(ll_int == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication()
                .sqlca);
            }
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca2);
        }
        // Returns the same instance created at the start, whichever branches ran.
        return ls_result;
    }

    /// <summary>
    /// Doubles each single quote so a value can be placed between quotes in built SQL text, for
    /// example King's becomes King''s. Null input is returned as it is.
    /// </summary>
    private static Sybase.PowerBuilder.PBString of_sql_literal(Sybase.PowerBuilder.PBString value) {
        // A null reference, a PowerBuilder null and a null underlying string are each checked, so
        // Replace is only ever called on a real string.
        if ((object)value == null || (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)value) || value.Value == null) {
            return value;
        }
        return new Sybase.PowerBuilder.PBString(value.Value.Replace("'", "''"));
    }
}
