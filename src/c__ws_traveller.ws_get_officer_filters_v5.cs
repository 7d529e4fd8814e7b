/*
 * Builds the list of filters returned to a web-service caller: it checks the login, fills the list
 * with fixed home-screen entries, then appends saved rows from sr_filters.
 * ws_get_officer_filters_v5 first calls f_check_login, and on failure returns only the status and
 * message. On success it reads the caller's officer code and security group, and uses the group to
 * choose 8, 9, 16 or 17 built-in entries. It then collects the officer's groups from sr_serv_offs
 * and reads saved filters through a static cursor when there are no groups, or through dynamic SQL
 * built with sql_quote when there are. Every query shares the application's sqlca transaction, and
 * each cursor loop runs until SQLCode becomes non-zero.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__ws_traveller : PBNonVisualObject
{

    #region Method Implementations

    #region ws_get_officer_filters_v5

    /// <summary>
    /// Returns a c__filter_list whose filter_det slots start at 1: built-in entries fill slots 1 to
    /// filter_code, and saved filters follow in fetch order. The ACTION test that sets the built-in
    /// count compares filter_type exactly as given. The entry names and the at_runtime choice
    /// compare it after Upper.
    /// </summary>
    [PBFunction("ws_get_officer_filters_v5", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__filter_list ws_get_officer_filters_v5( PBString user_id, PBString password, PBString filter_type)
    {
        // i is the running slot index into filter_det. It counts through the built-in entries, is
        // set back to filter_code, and is then incremented once per saved row, so saved filters
        // land directly after the built-ins.
        PBLong i = 0;
        // Status and message come from the login result and are copied into the returned list only
        // when the login fails.
        PBLong ws_status = 0;
        PBLong j = 0;
        PBLong l = 0;
        // Number of groups fetched so far from sr_serv_offs. It is also the slot used to grow
        // group_codes, so group_codes holds exactly group_count entries starting at 1.
        PBLong group_count = 0;
        // Despite the name, this is the number of built-in entries: 8 or 9 without the ALL
        // entries, and 16 or 17 with them.
        PBLong filter_code = 0;
        PBLong filter_no = 0;
        PBString my_officer_code = String.Empty;
        PBUnboundedStringArray group_codes = new PBUnboundedStringArray();
        PBString filter_type_db = String.Empty;
        PBString filter_share = String.Empty;
        PBString filter_name = String.Empty;
        // Reused in turn for the caller's security group, each fetched group, the quoted comma
        // list for the IN clause, and finally each row's group_code column in the dynamic query.
        PBString group_code = String.Empty;
        PBString filter_data = String.Empty;
        PBString ws_message = String.Empty;
        PBString sql_string = String.Empty;
        // Filled by f_decode_parameter_string from each row's filter_data. Only element 24 is
        // read.
        PBUnboundedStringArray decoded_array_parameters = new PBUnboundedStringArray();
        PBString at_agent = String.Empty;
        PBBoolean validated = false;
        PBBoolean s_ok = false;
        // One scratch detail object is reused for every saved row. Each row is cloned into the
        // list, so later rows do not change entries already stored.
        c__filter_details ll_filter_detail; ll_filter_detail = (c__filter_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__filter_details));
        c__filter_list ll_filter_list; ll_filter_list = (c__filter_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__filter_list));
        c__login_result lstr_logon_result; lstr_logon_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // my_cursor serves both static queries in turn. my_cursor_sqlsa is used only for the
        // prepared dynamic statement.
        DBCursor my_cursor = null;
        DBCursor my_cursor_sqlsa = null;
        // 
        // if username and password OK, retrieve available filters
        // 
        lstr_logon_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // Only three fields of the cloned login result are used. ws_message is read again at the
        // end, in the search for the text database.
        validated = lstr_logon_result.validated;
        ws_status = lstr_logon_result.ws_status;
        ws_message = lstr_logon_result.ws_message;
        // When the login fails, no database query runs and filter_det stays empty.
        if( (validated == false))
        {
            // Copies the login status and message into the returned list so the caller can see why
            // it holds no filters.
            ll_filter_list.ws_status = ws_status;
            ll_filter_list.ws_message = ws_message;
        }
        else
        {
            // 
            // Set users default group 
            // 
            IPBValue[] select_values = new IPBValue[] {my_officer_code, group_code};
            // Looks up the caller's officer code and security group. Because upper() is applied to
            // both sides, a user_id stored in any case matches. The two results come back through
            // select_values in column order and are copied out below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,security_group"
    + "     from sr_responsible"
    + "    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, select_values, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            my_officer_code = (PBString)select_values[0];
            group_code = (PBString)select_values[1];
            // A null or empty security group grants the ALL entries without a permission check.
            // Any other group is passed to f_rs_chk_if_able together with the fixed TRAVELLER,
            // MAINT6 and ALLFILTERLIST arguments, and its boolean result decides.
            if( (PBSystemFunctions.IsNull(group_code) | (group_code == ("")))== true)
            {
                s_ok = true;
            }
            else
            {
                s_ok = c__f_rs_chk_if_able.f_rs_chk_if_able((PBString)("TRAVELLER"), (PBString)("MAINT6"), (PBString)("ALLFILTERLIST"), group_code);
            }
            // 
            // Always the user himself
            // only add list if not received filter
            // 
            if( (filter_type == ("ACTION")))
            {
                if( (s_ok == false))
                {
                    filter_code = 8;
                }
                else
                {
                    filter_code = 16;
                }
            }
            else
            {
                if( (s_ok == false))
                {
                    filter_code = 9;
                }
                else
                {
                    filter_code = 17;
                }
            }
            #region Statements

            // Fills slots 1 to filter_code with built-in entries. filter_no 0 and filter_type
            // HOMESCREEN mark them apart from saved filters, which carry the numbers and types
            // read from the database. Indexing through Extend(i) addresses slot i and grows the
            // list so that slot exists.
            for(i = 1;(i <= filter_code);i += 1)
            {
                ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_no = 0;
                ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_type = "HOMESCREEN";
                // With the ALL entries allowed, slots 1 to 8 hold the eight ALL names in a fixed
                // order, and the MY names move up by eight. Slot i here therefore holds the name
                // that slot i-8 holds in the else branch.
                if( (s_ok == true))
                {
                    if( (i == 1))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL COMPLETED";
                    }
                    else if( (i == 2))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL DUE TODAY";
                    }
                    else if( (i == 3))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL DUE 1-5 DAYS";
                    }
                    else if( (i == 4))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL DUE 6+ DAYS";
                    }
                    else if( (i == 5))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL ESCALATED";
                    }
                    else if( (i == 6))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL OVERDUE";
                    }
                    else if( (i == 7))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL RECEIVED";
                    }
                    else if( (i == 8))
                    {
                        ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "ALL UNFINISHED";
                    }
                    else if( (i == 9))
                    {
                        // REQUEST and COMPLAINT lists begin their MY names with MY AMENDED, so
                        // each later MY name sits one slot further on than for other types. For
                        // ACTION, slot 9 is MY COMPLETED instead.
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY AMENDED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY COMPLETED";
                        }
                    }
                    else if( (i == 10))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY COMPLETED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE TODAY";
                        }
                    }
                    else if( (i == 11))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE TODAY";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 1-5 DAYS";
                        }
                    }
                    else if( (i == 12))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 1-5 DAYS";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 6+ DAYS";
                        }
                    }
                    else if( (i == 13))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 6+ DAYS";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY ESCALATED";
                        }
                    }
                    else if( (i == 14))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY ESCALATED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY OVERDUE";
                        }
                    }
                    else if( (i == 15))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY OVERDUE";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY RECEIVED";
                        }
                    }
                    else if( (i == 16))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY RECEIVED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY UNFINISHED";
                        }
                    }
                    else if( (i == 17))
                    {
                        // Slot 17 exists only when filter_code is 17, that is, for a type other
                        // than ACTION with the ALL entries allowed.
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY UNFINISHED";
                        }
                    }
                }
                else
                {
                    // Without the ALL entries, the MY names start at slot 1. The same one-slot
                    // shift applies for REQUEST and COMPLAINT, which begin with MY AMENDED.
                    if( (i == 1))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY AMENDED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY COMPLETED";
                        }
                    }
                    else if( (i == 2))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY COMPLETED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE TODAY";
                        }
                    }
                    else if( (i == 3))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE TODAY";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 1-5 DAYS";
                        }
                    }
                    else if( (i == 4))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 1-5 DAYS";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 6+ DAYS";
                        }
                    }
                    else if( (i == 5))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY DUE 6+ DAYS";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY ESCALATED";
                        }
                    }
                    else if( (i == 6))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY ESCALATED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY OVERDUE";
                        }
                    }
                    else if( (i == 7))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY OVERDUE";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY RECEIVED";
                        }
                    }
                    else if( (i == 8))
                    {
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY RECEIVED";
                        }
                        else
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY UNFINISHED";
                        }
                    }
                    else if( (i == 9))
                    {
                        // Slot 9 exists only when filter_code is 9, that is, for a type other than
                        // ACTION without the ALL entries.
                        if( (((PBSystemFunctions.Upper(filter_type) == ("REQUEST"))) || ((PBSystemFunctions.Upper(filter_type) == ("COMPLAINT")))))
                        {
                            ((c__filter_details)ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)]).filter_name = "MY UNFINISHED";
                        }
                    }
                }
            }
            #endregion
            // From here on REQUEST is treated as COMPLAINT. Both saved-filter queries look up
            // COMPLAINT rows, and the at_runtime check below applies to them. The built-in names
            // above were already chosen from the original value.
            if( (PBSystemFunctions.Upper(filter_type) == ("REQUEST")))
            {
                filter_type = "COMPLAINT";
            }
            #region Statements

            // Lists every group_code tied to the officer code that the sr_responsible lookup
            // returned.
            my_cursor = new DBCursor("__DBVARPrefix_c1", new string[] {"   select group_code from sr_serv_offs where officer_code = ", " "}, new IPBValue[] {my_officer_code}, c__traveller.GetCurrentApplication().sqlca);
            if( (my_cursor == null))
            {
                my_cursor = new DBCursor("__DBVARPrefix_c1", new string[] {"   select group_code from sr_serv_offs where officer_code = ", " "}, new IPBValue[] {my_officer_code}, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, my_cursor);
            // Fetches until SQLCode is non-zero, which happens at the end of the rows or on an
            // error. Only fetches with SQLCode 0 are stored, so group_codes ends up holding
            // exactly the rows read.
            do
            {
                #region Statements

                IPBValue[] group_values = new IPBValue[] {group_code};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, group_values);
                group_code = (PBString)group_values[0];
                if( (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    group_count++;
                    // Extend(group_count) grows group_codes by one slot, so the codes keep their
                    // fetch order from index 1.
                    group_codes[group_codes.Extend((int)group_count)] = group_code;
                }
                #endregion

            }while( c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
            // The cursor is closed before the next query reuses the my_cursor variable.
            PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
            #endregion
            // Builds a comma-separated list of quoted, escaped group codes for the IN clause. For
            // groups A and B it yields 'A', 'B'. With no groups, group_code becomes empty, and
            // that empty value selects the static query below.
            if( (PBSystemFunctions.UpperBound(group_codes) > 0))
            {
                #region Statements

                for(l = 1;(l <= PBSystemFunctions.UpperBound(group_codes));l += 1)
                {
                    if( (l == 1))
                    {
                        // The first code has no leading comma. Each later code appends a comma, a
                        // space and its own quoted value. Every code passes through sql_quote
                        // because the list is pasted into the SQL text.
                        group_code = "'" + sql_quote((PBString)group_codes[l]) + "'";
                    }
                    else
                    {
                        group_code = group_code + ", '" + sql_quote((PBString)group_codes[l]) + "'";
                    }
                }

                #endregion
            }
            else
            {
                group_code = "";
            }
            // Saved filters are appended after the built-ins. With filter_code 16, the first saved
            // row goes to slot 17.
            i = filter_code;
            // With no groups, a static cursor returns this user_id's private P filters plus every
            // E or G shared filter of the requested type, ordered by filter_name descending. Here
            // user_id is compared as given, without the upper() used in the earlier lookup.
            if( (group_code == ("")))
            {
                #region Statements

                my_cursor = new DBCursor("__DBVARPrefix_c2", new string[] {"   select filter_no,filter_type,filter_share,filter_name,filter_data"
                + "    from sr_filters"
                + "    where ((user_id = ", " and filter_share = 'P')or"
                + "    (filter_share in ('E','G')))and"
                + "    filter_type = ", " "
                + "order by filter_name desc "}, new IPBValue[] {user_id, filter_type}, c__traveller.GetCurrentApplication().sqlca);
                if( (my_cursor == null))
                {
                    my_cursor = new DBCursor("__DBVARPrefix_c2", new string[] {"   select filter_no,filter_type,filter_share,filter_name,filter_data"
                + "    from sr_filters"
                + "    where ((user_id = ", " and filter_share = 'P')or"
                + "    (filter_share in ('E','G')))and"
                + "    filter_type = ", " "
                + "order by filter_name desc "}, new IPBValue[] {user_id, filter_type}, c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, my_cursor);
                // Each fetch overwrites the five locals, but only rows fetched with SQLCode 0 are
                // added, each one at the next slot after i.
                do
                {
                    IPBValue[] filter_values = new IPBValue[] {filter_no, filter_type_db, filter_share, filter_name, filter_data};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, filter_values);
                    filter_no = (PBLong)filter_values[0];
                    filter_type_db = (PBString)filter_values[1];
                    filter_share = (PBString)filter_values[2];
                    filter_name = (PBString)filter_values[3];
                    filter_data = (PBString)filter_values[4];
                    if( (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                    {
                        i++;
                        ll_filter_detail.filter_no = filter_no;
                        ll_filter_detail.filter_type = filter_type_db;
                        ll_filter_detail.filter_share = filter_share;
                        ll_filter_detail.filter_name = filter_name;
                        ll_filter_detail.filter_data = filter_data;
                        // Decodes filter_data into decoded_array_parameters. For ACTION and
                        // COMPLAINT filters, element 24 of that array decides at_runtime.
                        c__f_decode_parameter_string.f_decode_parameter_string(ref decoded_array_parameters, filter_data);
                        if( ((PBSystemFunctions.Upper(filter_type) == ("ACTION")) || (PBSystemFunctions.Upper(filter_type) == ("COMPLAINT"))))
                        {
                            at_agent = (PBString)decoded_array_parameters[24];
                            // A value of R sets at_runtime to Y. Any other value sets N.
                            if( (at_agent == ("R")))
                            {
                                ll_filter_detail.at_runtime = "Y";
                            }
                            else
                            {
                                ll_filter_detail.at_runtime = "N";
                            }
                        }
                        // The clone keeps the stored entry independent of ll_filter_detail, which
                        // the next row overwrites.
                        ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)] = PBSystemFunctions.PBClone(ll_filter_detail);
                    }
                    #endregion
                    #region Statements

                }while( c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
                // Closing here ends the static path. Control then goes to the message check at the
                // end.
                PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
                #endregion
            }
            else
            {
                #region Statements

                //  #Case 1004151 : 05/11/2004.  Select statement was modified demanding use
                //                               of dynamic SQL to ensure that if group code is null the select
                //                               does not error
                sql_string = "SELECT filter_no, filter_type, filter_share, filter_name, group_code, filter_data "
                             + " FROM sr_filters WHERE ((user_id = '" + sql_quote(user_id) + "' and filter_share = 'P')"
                             + " OR (filter_share in ('E','G')) OR (group_code in (" + group_code + ")))"
                             + " AND filter_type = '" + sql_quote(filter_type) + "'"
                             + " ORDER BY filter_name";
                // sql_string is built by concatenation. For that reason user_id and filter_type
                // pass through sql_quote, and the group list was quoted when it was built. Besides
                // private and shared filters, this query also returns filters whose group_code is
                // one of the officer's groups, sorted by filter_name ascending.
                my_cursor_sqlsa = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
                // Prepare loads sql_string into sqlsa against sqlca. It must run before
                // OpenDynamically3, which opens whatever statement sqlsa then holds.
                PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql_string.Value, c__traveller.GetCurrentApplication().sqlca);

                if( (my_cursor_sqlsa == null))
                {
                    my_cursor_sqlsa = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
                }
                // Opened with null parameters because every value is already inlined in
                // sql_string.
                PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor_sqlsa, new DBStatement("__DBVARPrefix_my_cursor"), null);
                do
                {
                    // The dynamic query returns six columns, so this fetch binds one more output
                    // than the static path: group_code, in fifth place.
                    IPBValue[] filter_values = new IPBValue[] {filter_no, filter_type_db, filter_share, filter_name, group_code, filter_data};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor_sqlsa, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, filter_values);
                    filter_no = (PBLong)filter_values[0];
                    filter_type_db = (PBString)filter_values[1];
                    filter_share = (PBString)filter_values[2];
                    filter_name = (PBString)filter_values[3];
                    // group_code now takes each row's column value. Overwriting it is harmless
                    // because the IN list was used only to build sql_string, which has already
                    // been prepared.
                    group_code = (PBString)filter_values[4];
                    filter_data = (PBString)filter_values[5];
                    if( (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                    {
                        i++;
                        ll_filter_detail.filter_no = filter_no;
                        ll_filter_detail.filter_type = filter_type_db;
                        ll_filter_detail.filter_share = filter_share;
                        ll_filter_detail.filter_name = filter_name;
                        // Only this path sets group_code on the detail object. The static query
                        // does not select that column.
                        ll_filter_detail.group_code = group_code;
                        ll_filter_detail.filter_data = filter_data;
                        c__f_decode_parameter_string.f_decode_parameter_string(ref decoded_array_parameters, filter_data);
                        if( ((PBSystemFunctions.Upper(filter_type) == ("ACTION")) || (PBSystemFunctions.Upper(filter_type) == ("COMPLAINT"))))
                        {
                            at_agent = (PBString)decoded_array_parameters[24];
                            if( (at_agent == ("R")))
                            {
                                ll_filter_detail.at_runtime = "Y";
                            }
                            else
                            {
                                ll_filter_detail.at_runtime = "N";
                            }
                        }
                        // Stored as a clone for the same reason as in the static path.
                        ll_filter_list.filter_det[ll_filter_list.filter_det.Extend((int)i)] = PBSystemFunctions.PBClone(ll_filter_detail);
                    }
                    #endregion
                    #region Statements

                }while( c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
                PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor_sqlsa);
            }
            #endregion
            // Searches the login message for the text database. When it is found, PBSQL.Stop is
            // issued on the shared sqlca transaction. This runs only after a successful login and
            // after whichever cursor was used has been closed.
            j = PBSystemFunctions.Pos(ws_message, "database");
            if( (j != 0))
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // Returned on both paths. After a failed login it carries only ws_status and ws_message.
        return ll_filter_list;
    }

    #endregion

    #region sql_quote

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example, it's
    /// becomes it''s. A null PBString, or one whose Value is null, is returned unchanged, and an
    /// empty string comes back empty.
    /// </summary>
    private static PBString sql_quote(PBString value)
    {
        if( ((object)value == null) || (value.Value == null))
        {
            return value;
        }
        return new PBString(value.Value.Replace("'", "''"));
    }

    #endregion

#endregion
}
