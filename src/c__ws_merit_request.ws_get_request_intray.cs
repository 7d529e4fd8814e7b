/*
 * Builds an action in-tray list for a web-service caller. It checks the login, reads the saved
 * filter named by filter_no, turns that filter's positional parameters into an SQL WHERE clause,
 * and returns one detail record per matching request. The steps run in a fixed order: the login
 * check, a second connection copied from sqlca's settings, and lookups of the DBMS type, the
 * user's responsible code, the system type and the filter row. Then comes dynamic SQL assembly, a
 * cursor fetch loop that adds looked-up names to each row over the second connection, and finally
 * disconnection. Many filter variables are reused as fetch targets once the SQL text is built.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__action_intray_list whose action_intray_det array holds one cloned
    /// c__action_intray_details per fetched row. filter_no selects the sr_filters row, and a
    /// non-empty data_group limits results to services in that group. On a failed login the list
    /// carries only ws_status and ws_message; when the filter row is not found it comes back with
    /// no detail rows.
    /// </summary>
    [PBFunction("ws_get_request_intray", PBModifier.None, PBFunctionType.Function)]
    public virtual c__action_intray_list ws_get_request_intray(PBString user_id, PBString password, PBString data_group, PBString filter_no)
    {
        // The locals fall into three groups: criteria decoded from the saved filter, fetch targets
        // for the main cursor, and scratch values. Several names belong to more than one group, so
        // what a variable holds depends on whether the cursor loop has started.
        PBLong ws_status = PBLong.DefaultValue;
        PBLong ll_filter_value = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_location_id = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString ls_filter_data = PBString.DefaultValue;
        // Filled by f_decode_parameter_string from the filter's stored data and read by 1-based
        // position below; slots 9, 22 and 23 are never read by this method.
        PBUnboundedStringArray ls_filter_params = new PBUnboundedStringArray();
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_level_no = PBString.DefaultValue;
        PBString ls_computer_point = PBString.DefaultValue;
        PBString ls_division = PBString.DefaultValue;
        PBString ls_department = PBString.DefaultValue;
        PBString ls_responsible_filter = PBString.DefaultValue;
        PBString ls_finalised_filter = PBString.DefaultValue;
        PBString ls_time_filter = PBString.DefaultValue;
        PBString ls_filter_option = PBString.DefaultValue;
        PBString ls_priority = PBString.DefaultValue;
        PBString ls_provider_no = PBString.DefaultValue;
        PBString ls_provider_notified = PBString.DefaultValue;
        PBString ls_receiver_name = PBString.DefaultValue;
        PBString ls_filter_extra = PBString.DefaultValue;
        PBString ls_lang_code = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_use_dates = PBString.DefaultValue;
        PBString ls_date_type = PBString.DefaultValue;
        PBString ls_filter_share = PBString.DefaultValue;
        // Holds the officer codes of the filter's group, appended one per fetched row when a
        // shared filter uses the "*rstew*" token; later joined into an SQL IN list.
        PBUnboundedStringArray ls_array_group_member = new PBUnboundedStringArray();
        PBString ls_member_code = PBString.DefaultValue;
        PBString ls_group_code = PBString.DefaultValue;
        PBString ls_sql_select = PBString.DefaultValue;
        PBString ls_sql_str = PBString.DefaultValue;
        PBString ls_group_member_code = PBString.DefaultValue;
        PBString ls_in_time_ind = PBString.DefaultValue;
        PBString ls_escalated_ind = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_us_dbms_type = PBString.DefaultValue;
        PBString ls_appl_type = PBString.DefaultValue;
        PBString ls_system_type = PBString.DefaultValue;
        PBString ls_customer_surname = PBString.DefaultValue;
        PBString ls_customer_given_name = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_req_provider_notified = PBString.DefaultValue;
        PBString ls_officer_surname = PBString.DefaultValue;
        PBString ls_officer_given_name = PBString.DefaultValue;
        PBString ls_div_code = PBString.DefaultValue;
        PBString ls_officer_user_id = PBString.DefaultValue;
        PBString ls_customer_house_no = PBString.DefaultValue;
        PBString ls_customer_street_name = PBString.DefaultValue;
        PBString ls_customer_street_type = PBString.DefaultValue;
        PBString ls_customer_locality_name = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBString ls_request_description = PBString.DefaultValue;
        PBString ls_customer_house_suffix = PBString.DefaultValue;
        PBString ls_facility_name = PBString.DefaultValue;
        PBString ls_centre_name = PBString.DefaultValue;
        PBString ls_centre_code = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_refer_no = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_received_by = PBString.DefaultValue;
        PBString ls_facility_type = PBString.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBDate ld_period_from = PBDate.DefaultValue;
        PBDate ld_period_to = PBDate.DefaultValue;
        PBDateTime ldtm_due_date = PBDateTime.DefaultValue;
        PBDateTime ldtm_due_time = PBDateTime.DefaultValue;
        PBDateTime ldtm_date_notified = PBDateTime.DefaultValue;
        PBDateTime ldtm_request_date = PBDateTime.DefaultValue;
        PBDateTime ldtm_request_time = PBDateTime.DefaultValue;
        PBDateTime ldtm_status_date = PBDateTime.DefaultValue;
        PBDateTime ldtm_status_time = PBDateTime.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // A second transaction object with the same DBMS, database, server and DBParm as sqlca.
        // The per-row name lookups inside the main fetch loop run on it, while sqlca holds the
        // open dynamic cursor.
        PBTransaction sqla_intranet = null;
        // A scratch buffer reused for every embedded select and fetch. Values go in as the output
        // slots and are read back by index right after each call, so the index order must match
        // the column order of that statement.
        IPBValue[] lv_values;
        DBOutputVarInfo[] lv_output;

        // The result list and one detail record; the detail record is refilled for each fetched
        // row and cloned into the list, so this single instance is reused through the whole loop.
        c__action_intray_list ws_action_intray_list = (c__action_intray_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_list));
        c__action_intray_details ls_action_intray_det = (c__action_intray_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details));
        c__login_result which_result_type = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_code_ret lstr_get_facility = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        // group_cursor lists the members of a shared filter's group; dynamic_cursor_2 runs the
        // assembled in-tray query over sqlsa.
        DBCursor group_cursor = null;
        DBCursor dynamic_cursor_2 = null;

        // The login result is cloned so the fields copied out below come from this method's own
        // copy; validated decides between the error-only result and the full query path.
        which_result_type = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = which_result_type.validated;
        ws_status = which_result_type.ws_status;
        ws_message = which_result_type.ws_message;

        // A failed login skips all database work, including the connect and disconnect calls, and
        // returns only the status and message from f_check_login.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            ws_action_intray_list.ws_status = ws_status;
            ws_action_intray_list.ws_message = ws_message;
        }
        else
        {
            // Copies the connection settings one field at a time from the application's sqlca. Any
            // new setting that matters for sqlca must be copied here too, or the two connections
            // will disagree.
            sqla_intranet = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            sqla_intranet.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            sqla_intranet.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            sqla_intranet.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            sqla_intranet.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            // Connects the new transaction; every validated path then reaches its Stop call at the
            // end of this branch, whether or not the filter is found.
            PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqla_intranet, c__traveller.GetCurrentApplication().FreeDBLibraries);

            // STEP 1: Get the DBMS type from the parameters
            lv_values = new IPBValue[] { ls_us_dbms_type };
            // Reads the DBMS type from sr_parameters on sqlca. Later only the value "O" is tested:
            // it selects TO_DATE date literals, and any other value selects plain yyyy-mm-dd
            // strings.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select dbms_type     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_us_dbms_type = (PBString)lv_values[0];

            // STEP 2: From the logged in user find the responsible_code
            // level_no and computer_point
            lv_values = new IPBValue[] { ls_responsible_code, ls_level_no, ls_computer_point };
            // Matches the user id without regard to case by upper-casing both sides.
            // responsible_code feeds the "*rstew*" substitutions and the with_action count.
            // level_no "8" forces the provider filter, and computer_point is the value it forces.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_responsible_code = (PBString)lv_values[0];
            ls_level_no = (PBString)lv_values[1];
            ls_computer_point = (PBString)lv_values[2];

            // STEP 3: Get the application and system type
            lv_values = new IPBValue[] { ls_appl_type };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_appl_type = (PBString)lv_values[0];
            // A null or empty system-type setting falls back to "S", which then becomes the
            // system_code looked up in sr_site_setup.
            if ((bool)(PBSystemFunctions.IsNull(ls_appl_type) | ls_appl_type == new PBString("")))
            {
                ls_appl_type = new PBString("S");
            }

            // STEP 4: Get the type of entity
            lv_values = new IPBValue[] { ls_system_type };
            // The application type is bound as system_code; the t_entity it returns is used only
            // to recognise the "<entity> TYPE" date option further down.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select t_entity     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { ls_appl_type }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_appl_type }, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_system_type = (PBString)lv_values[0];
            if ((bool)(PBSystemFunctions.IsNull(ls_system_type) | ls_system_type == new PBString("")))
            {
                // The entity type defaults to "REQUEST"; with that default, the date type "REQUEST
                // TYPE" filters on date_notified.
                ls_system_type = new PBString("REQUEST");
            }

            // STEP 5: Find the selection criteria for the intray
            lv_values = new IPBValue[] { ls_filter_data, ls_filter_share, ls_group_code };
            // filter_data holds all positional criteria, filter_share decides whether the group
            // branch below applies, and group_code names that group.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select filter_data,filter_share,group_code     from sr_filters    where filter_no = ", " " }, new IPBValue[] { filter_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { filter_no }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_filter_data = (PBString)lv_values[0];
            ls_filter_share = (PBString)lv_values[1];
            ls_group_code = (PBString)lv_values[2];

            // Everything from decoding the filter to closing the main cursor runs only when the
            // sr_filters select succeeded. Any other SQLCode, not-found included, leaves the
            // result with no detail rows but still reaches the disconnect code.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
            {
                // Slots read below: 1 division, 2 department, 3 responsible, 4 finalised, 5 time,
                // 6 option, 7 value, 8 priority, 10 and 11 period dates, 12 provider, 13 provider
                // notified, 14 receiver, 15 request id, 16 extra, 17 language, 18 status, 19
                // service, 20 request, 21 function, 24 use-dates flag, 25 date type, 26 received
                // by.
                c__f_decode_parameter_string.f_decode_parameter_string(ref ls_filter_params, ls_filter_data);

                ls_division = (PBString)ls_filter_params[new PBLong(1)];
                ls_department = (PBString)ls_filter_params[new PBLong(2)];
                ls_responsible_filter = (PBString)ls_filter_params[new PBLong(3)];
                // The token "*rstew*" is replaced by the responsible code of the logged-in user,
                // read in step 2.
                if ((bool)(ls_responsible_filter == new PBString("*rstew*")))
                {
                    ls_responsible_filter = ls_responsible_code;
                }
                ls_finalised_filter = (PBString)ls_filter_params[new PBLong(4)];
                ls_time_filter = (PBString)ls_filter_params[new PBLong(5)];
                ls_filter_option = (PBString)ls_filter_params[new PBLong(6)];
                // Numeric slots are converted with Long; a null result is reset to 0 further down,
                // and a request id of 0 adds no request-id clause.
                ll_filter_value = PBSystemFunctions.Long((PBString)ls_filter_params[new PBLong(7)]);
                ls_priority = (PBString)ls_filter_params[new PBLong(8)];
                ld_period_from = PBSystemFunctions.Date((PBString)ls_filter_params[new PBLong(10)]);
                ld_period_to = PBSystemFunctions.Date((PBString)ls_filter_params[new PBLong(11)]);
                // Users whose level_no is "8" always get their own computer_point as the provider
                // filter, whatever slot 12 of the saved filter holds.
                if ((bool)(ls_level_no == new PBString("8")))
                {
                    ls_provider_no = ls_computer_point;
                }
                else
                {
                    // Other levels take the provider from slot 12; if it is null it becomes ""
                    // below and adds no provider clause.
                    ls_provider_no = (PBString)ls_filter_params[new PBLong(12)];
                }
                ls_provider_notified = (PBString)ls_filter_params[new PBLong(13)];
                ls_receiver_name = (PBString)ls_filter_params[new PBLong(14)];
                if ((bool)(ls_receiver_name == new PBString("*rstew*")))
                {
                    ls_receiver_name = ls_responsible_code;
                }
                ll_request_id = PBSystemFunctions.Long((PBString)ls_filter_params[new PBLong(15)]);
                ls_filter_extra = (PBString)ls_filter_params[new PBLong(16)];
                ls_lang_code = (PBString)ls_filter_params[new PBLong(17)];
                ls_status = (PBString)ls_filter_params[new PBLong(18)];
                ls_service = (PBString)ls_filter_params[new PBLong(19)];
                ls_request = (PBString)ls_filter_params[new PBLong(20)];
                ls_function = (PBString)ls_filter_params[new PBLong(21)];
                ls_use_dates = (PBString)ls_filter_params[new PBLong(24)];
                ls_date_type = (PBString)ls_filter_params[new PBLong(25)];
                ls_received_by = (PBString)ls_filter_params[new PBLong(26)];
                // Filter share "R" with the raw slot 3 value "*rstew*" selects requests of anyone
                // in the filter's group. Slot 3 is read again because ls_responsible_filter was
                // already replaced above. With share "R" and any other slot 3 value, the
                // responsible filter stays as decoded.
                if ((bool)(ls_filter_share == new PBString("R")))
                {
                    if ((bool)((PBString)ls_filter_params[new PBLong(3)] == new PBString("*rstew*")))
                    {
                        // Lists the officer_code values of the filter's group from sr_serv_offs,
                        // bound on group_code and run on sqlca.
                        group_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "select officer_code from sr_serv_offs where group_code = ", " " }, new IPBValue[] { ls_group_code }, c__traveller.GetCurrentApplication().sqlca);
                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, group_cursor);
                        // Fetches until SQLCode is non-zero, which means end of rows or an error,
                        // and appends only successful fetches. Each one raises ll_count by one and
                        // Extend grows the array to that size. With officers A1 and B2 the array
                        // ends as [A1, B2] and ll_count is 2.
                        do
                        {
                            lv_values = new IPBValue[] { ls_member_code };
                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, group_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_values);
                            ls_member_code = (PBString)lv_values[0];
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                            {
                                ll_count++;
                                ls_array_group_member[ls_array_group_member.Extend((int)ll_count)] = ls_member_code;
                            }
                        }
                        while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, group_cursor);
                        // The marker "*group*" tells the clause builder below to emit an IN list
                        // over ls_array_group_member rather than one responsible code.
                        ls_responsible_filter = new PBString("*group*");
                    }
                }
                else
                {
                    // For filters not shared with "R", a concrete responsible code is also copied
                    // into ls_receiver_name. A concrete code is one that is not null, empty,
                    // "******" or "*rstew*".
                    if ((bool)!(PBSystemFunctions.IsNull(ls_responsible_filter) | ls_responsible_filter == new PBString("") | ls_responsible_filter == new PBString("******") | ls_responsible_filter == new PBString("*rstew*")))
                    {
                        ls_receiver_name = ls_responsible_filter;
                    }
                }
                // The period dates are passed by reference, so f_get_dates can replace them
                // according to the use-dates flag before they are checked below.
                c__f_get_dates.f_get_dates(ls_use_dates, ref ld_period_from, ref ld_period_to);
                // Date filtering is turned off when either bound is null or equals 1900-01-01, so
                // a period with only one usable bound adds no date clause at all.
                if ((bool)(ls_use_dates != new PBString("N")))
                {
                    if ((bool)(PBSystemFunctions.IsNull(ld_period_from) | ld_period_from == PBSystemFunctions.Date(new PBString("1900-01-01"))))
                    {
                        ls_use_dates = new PBString("N");
                    }
                    if ((bool)(PBSystemFunctions.IsNull(ld_period_to) | ld_period_to == PBSystemFunctions.Date(new PBString("1900-01-01"))))
                    {
                        ls_use_dates = new PBString("N");
                    }
                }
                ls_sql_select = new PBString("");
                // Slot 5 sets the indicator columns. "I" asks for in_time_ind Y, "O" for
                // in_time_ind N, and "E" for escalated_ind Y. Each named case sets one indicator;
                // only the default branch explicitly sets both to "".
                switch (ls_time_filter.Value)
                {
                    case "I":
                        ls_in_time_ind = new PBString("Y");
                        break;
                    case "O":
                        ls_in_time_ind = new PBString("N");
                        break;
                    case "E":
                        ls_escalated_ind = new PBString("Y");
                        break;
                    default:
                        ls_in_time_ind = new PBString("");
                        ls_escalated_ind = new PBString("");
                        break;
                }
                // Slot 4 passes only "Y" or "N" through. Any other value, null included, becomes
                // "" and adds no finalised clause.
                switch (ls_finalised_filter.Value)
                {
                    case "Y":
                        ls_finalised_ind = new PBString("Y");
                        break;
                    case "N":
                        ls_finalised_ind = new PBString("N");
                        break;
                    default:
                        ls_finalised_ind = new PBString("");
                        break;
                }
                // A null responsible filter or "******" means no responsible filter. For "*group*"
                // with at least one member, the codes are joined as quoted literals, so members A1
                // and B2 give 'A1','B2'.
                if ((bool)(PBSystemFunctions.IsNull(ls_responsible_filter) | ls_responsible_filter == new PBString("******")))
                {
                    ls_responsible_filter = new PBString("");
                }
                else
                {
                    if ((bool)(ls_responsible_filter == new PBString("*group*") & PBSystemFunctions.UpperBound(ls_array_group_member) > new PBLong(0)))
                    {
                        for (ll_count = new PBLong(1); (bool)(ll_count <= PBSystemFunctions.UpperBound(ls_array_group_member)); ll_count++)
                        {
                            ls_member_code = (PBString)ls_array_group_member[ll_count];
                            if ((bool)(ll_count == new PBLong(1)))
                            {
                                // The first member starts the list with no comma, and each later
                                // member is prefixed with ",".
                                ls_group_member_code = new PBString("'") + of_sql_literal(ls_member_code) + new PBString("'");
                            }
                            else
                            {
                                ls_group_member_code += new PBString(",'") + of_sql_literal(ls_member_code) + new PBString("'");
                            }
                        }
                    }
                }
                // From here down, null criteria become "" because every clause below is added only
                // when its value differs from "".
                if ((bool)(PBSystemFunctions.IsNull(ls_lang_code)))
                {
                    ls_lang_code = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_status)))
                {
                    ls_status = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_service)))
                {
                    ls_service = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_request)))
                {
                    ls_request = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_function)))
                {
                    ls_function = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_priority)))
                {
                    ls_priority = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_division)))
                {
                    ls_division = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_department)))
                {
                    ls_department = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_provider_no)))
                {
                    ls_provider_no = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_provider_notified)))
                {
                    ls_provider_notified = new PBString("");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_received_by)))
                {
                    ls_received_by = new PBString("");
                }
                else
                {
                    // A received-by value of "*rstew*" becomes the user's own responsible code,
                    // like the other token substitutions.
                    if ((bool)(ls_received_by == new PBString("*rstew*")))
                    {
                        ls_received_by = ls_responsible_code;
                    }
                }
                // A non-empty received-by criterion wins over a group filter. The group list and
                // the marker are cleared, so the query filters on received_by and not on group
                // membership.
                if ((bool)(!(PBSystemFunctions.IsNull(ls_received_by) | ls_received_by == new PBString("")) & ls_responsible_filter == new PBString("*group*")))
                {
                    ls_group_member_code = new PBString("");
                    ls_responsible_filter = new PBString("");
                }
                // Null numeric criteria become 0; the request-id clause further down is added only
                // for a non-zero id.
                if ((bool)(PBSystemFunctions.IsNull(ll_filter_value)))
                {
                    ll_filter_value = new PBLong(0);
                }
                if ((bool)(PBSystemFunctions.IsNull(ll_request_id)))
                {
                    ll_request_id = new PBLong(0);
                }
                // This base clause is always present. It keeps only the first detail-text part, or
                // requests with no text, so the left join to sr_req_det_texts does not give one
                // row per text part. Because of it, the WHERE keyword is always emitted below.
                ls_sql_select = new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null) ");
                // Each string criterion is appended as " and (column = 'value')" after passing the
                // value through of_sql_literal. The leading " and" of the first clause is stripped
                // later, when WHERE is put in front.
                if ((bool)(ls_service != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.service_code ='") + of_sql_literal(ls_service) + new PBString("')");
                }
                if ((bool)(ls_request != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.request_code = '") + of_sql_literal(ls_request) + new PBString("')");
                }
                if ((bool)(ls_function != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.function_code = '") + of_sql_literal(ls_function) + new PBString("')");
                }
                if ((bool)(ls_provider_no != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.provider_no = '") + of_sql_literal(ls_provider_no) + new PBString("')");
                }
                if ((bool)(ls_provider_notified != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.provider_notified = '") + of_sql_literal(ls_provider_notified) + new PBString("')");
                }
                if ((bool)(ls_status != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.status_code = '") + of_sql_literal(ls_status) + new PBString("')");
                }
                // "*group*" emits the IN list built earlier, for example responsible_code in (
                // 'A1','B2'); any other non-empty value is compared as a single literal.
                if ((bool)(ls_responsible_filter != new PBString("")))
                {
                    if ((bool)(ls_responsible_filter == new PBString("*group*")))
                    {
                        ls_sql_select += new PBString(" and (sr_requests.responsible_code in ( ") + ls_group_member_code + new PBString("))");
                    }
                    else
                    {
                        ls_sql_select += new PBString(" and (sr_requests.responsible_code = '") + of_sql_literal(ls_responsible_filter) + new PBString("')");
                    }
                }
                if ((bool)(ls_priority != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.priority = '") + of_sql_literal(ls_priority) + new PBString("')");
                }
                if ((bool)(ls_division != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.div_code = '") + of_sql_literal(ls_division) + new PBString("')");
                }
                if ((bool)(ls_department != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.dep_code ='") + of_sql_literal(ls_department) + new PBString("')");
                }
                // These compare with the indicator values derived from slots 4 and 5, each only
                // when that value is not "".
                if ((bool)(ls_in_time_ind != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.in_time_ind='") + of_sql_literal(ls_in_time_ind) + new PBString("')");
                }
                if ((bool)(ls_escalated_ind != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.escalated_ind ='") + of_sql_literal(ls_escalated_ind) + new PBString("')");
                }
                if ((bool)(ls_finalised_ind != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.finalised_ind ='") + of_sql_literal(ls_finalised_ind) + new PBString("')");
                }
                // The date type is matched without regard to case: INPUT filters request_date, DUE
                // booked_date, STAGE status_date, and "<entity> TYPE" date_notified. An unmatched
                // type adds no date clause. Both bounds are at midnight, so the upper bound is the
                // start of ld_period_to.
                if ((bool)(ls_use_dates != new PBString("N")))
                {
                    // DBMS type "O" writes each bound with TO_DATE from a day-month-year string
                    // plus 00:00:00. The else branch compares the column with a 'yyyy-mm-dd'
                    // string literal.
                    if ((bool)(ls_us_dbms_type == new PBString("O")))
                    {
                        ls_temp = PBSystemFunctions.Upper(ls_date_type);
                        if ((bool)(ls_temp == new PBString("INPUT")))
                        {
                            ls_sql_select += new PBString(" and (sr_requests.request_date >= TO_DATE('") + PBSystemFunctions.String(ld_period_from, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                            ls_sql_select += new PBString(" and (sr_requests.request_date <= TO_DATE ('") + PBSystemFunctions.String(ld_period_to, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        }
                        else if ((bool)(ls_temp == new PBString("DUE")))
                        {
                            ls_sql_select += new PBString(" and (sr_requests.booked_date >= TO_DATE('") + PBSystemFunctions.String(ld_period_from, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                            ls_sql_select += new PBString(" and (sr_requests.booked_date <= TO_DATE ('") + PBSystemFunctions.String(ld_period_to, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        }
                        else if ((bool)(ls_temp == new PBString("STAGE")))
                        {
                            ls_sql_select += new PBString(" and (sr_requests.status_date >= TO_DATE('") + PBSystemFunctions.String(ld_period_from, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                            ls_sql_select += new PBString(" and (sr_requests.status_date <= TO_DATE ('") + PBSystemFunctions.String(ld_period_to, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        }
                        else if ((bool)(ls_temp == PBSystemFunctions.Upper(ls_system_type) + new PBString(" TYPE")))
                        {
                            ls_sql_select += new PBString(" and (sr_requests.date_notified >= TO_DATE('") + PBSystemFunctions.String(ld_period_from, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                            ls_sql_select += new PBString(" and (sr_requests.date_notified <= TO_DATE ('") + PBSystemFunctions.String(ld_period_to, new PBString("dd-mm-yyyy")) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        }
                    }
                    else
                    {
                        ls_temp = PBSystemFunctions.Upper(ls_date_type);
                        if ((bool)(ls_temp == new PBString("INPUT")))
                        {
                            // In this branch both bounds are plain yyyy-mm-dd strings compared
                            // directly with the column.
                            ls_sql_select += new PBString(" and (sr_requests.request_date >= '") + PBSystemFunctions.String(ld_period_from, new PBString("yyyy-mm-dd")) + new PBString("')");
                            ls_sql_select += new PBString(" and (sr_requests.request_date <= '") + PBSystemFunctions.String(ld_period_to, new PBString("yyyy-mm-dd")) + new PBString("')");
                        }
                        else if ((bool)(ls_temp == new PBString("DUE")))
                        {
                            ls_sql_select += new PBString(" and (sr_requests.booked_date >= '") + PBSystemFunctions.String(ld_period_from, new PBString("yyyy-mm-dd")) + new PBString("')");
                            ls_sql_select += new PBString(" and (sr_requests.booked_date <= '") + PBSystemFunctions.String(ld_period_to, new PBString("yyyy-mm-dd")) + new PBString("')");
                        }
                        else if ((bool)(ls_temp == new PBString("STAGE")))
                        {
                            ls_sql_select += new PBString(" and (sr_requests.status_date >= '") + PBSystemFunctions.String(ld_period_from, new PBString("yyyy-mm-dd")) + new PBString("')");
                            ls_sql_select += new PBString(" and (sr_requests.status_date <= '") + PBSystemFunctions.String(ld_period_to, new PBString("yyyy-mm-dd")) + new PBString("')");
                        }
                        else if ((bool)(ls_temp == PBSystemFunctions.Upper(ls_system_type) + new PBString(" TYPE")))
                        {
                            ls_sql_select += new PBString(" and (sr_requests.date_notified >= '") + PBSystemFunctions.String(ld_period_from, new PBString("yyyy-mm-dd")) + new PBString("')");
                            ls_sql_select += new PBString(" and (sr_requests.date_notified <= '") + PBSystemFunctions.String(ld_period_to, new PBString("yyyy-mm-dd")) + new PBString("')");
                        }
                    }
                }
                if ((bool)(ls_received_by != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_requests.received_by ='") + of_sql_literal(ls_received_by) + new PBString("')");
                }
                // The request id is numeric, so it is appended without quotes or of_sql_literal.
                if ((bool)(ll_request_id != new PBLong(0)))
                {
                    ls_sql_select += new PBString(" and (sr_requests.request_id = ") + PBSystemFunctions.String(ll_request_id) + new PBString(")");
                }
                // Filters on the language code in sr_req_ufields, which is inner-joined in the
                // query below.
                if ((bool)(ls_lang_code != new PBString("")))
                {
                    ls_sql_select += new PBString(" and (sr_req_ufields.language_code ='") + of_sql_literal(ls_lang_code) + new PBString("')");
                }
                // The column order here must match the 36 fetch targets and data types at the
                // fetch below, one for one. For example, column 25, dep_name, lands in
                // ls_department, and column 36, part_text, in ls_request_description. Left joins
                // keep requests whose lookup rows are missing, while the inner joins to
                // sr_req_ufields and sr_responsible drop requests with no matching row there.
                ls_sql_str = new PBString(" SELECT sr_requests.request_id, ") + new PBString(" sr_requests.request_date, ") + new PBString(" sr_requests.request_time,  ") + new PBString(" sr_requests.priority_code,  ") + new PBString(" sr_requests.service_code,  ") + new PBString(" sr_request_types.request_name,  ") + new PBString(" sr_request_fncts.function_name,  ") + new PBString(" sr_requests.provider_no,  ") + new PBString(" sr_requests.provider_notified,  ") + new PBString(" sr_requests.date_notified,  ") + new PBString(" sr_requests.booked_date,  ") + new PBString(" sr_requests.booked_time,  ") + new PBString(" sr_requests.status_code,  ") + new PBString(" sr_requests.status_date,  ") + new PBString(" sr_requests.status_time,  ") + new PBString(" sr_requests.centre_code,  ") + new PBString(" sr_requests.finalised_ind,  ") + new PBString(" sr_requests.count_only,  ") + new PBString(" sr_requests.in_time_ind,  ") + new PBString(" sr_requests.escalated_ind,  ") + new PBString(" sr_requests.div_code,  ") + new PBString(" sr_requests.location_id,  ") + new PBString(" sr_requests.refer_no,  ") + new PBString(" sr_requests.responsible_code, ") + new PBString(" sr_dep_codes.dep_name,  ") + new PBString(" sr_responsible.surname,  ") + new PBString(" sr_responsible.given_names,  ") + new PBString(" sr_new_name.surname,  ") + new PBString(" sr_new_name.given_names,  ") + new PBString(" sr_new_address.house_number, ") + new PBString(" sr_new_address.house_no_suffix ,") + new PBString(" sr_new_address.street_name, ") + new PBString(" sr_new_address.type_name,") + new PBString(" sr_new_address.locality_name, ") + new PBString(" sr_responsible.user_id,  ") + new PBString(" sr_req_det_texts.part_text  ") + new PBString(" FROM sr_requests left outer join sr_request_types  ") + new PBString(" on sr_requests.service_code = sr_request_types.service_code  ") + new PBString(" and sr_requests.request_code = sr_request_types.request_code  ") + new PBString(" left outer join sr_request_fncts  ") + new PBString(" on sr_requests.service_code = sr_request_fncts.service_code  ") + new PBString(" and sr_requests.request_code = sr_request_fncts.request_code  ") + new PBString(" and sr_requests.function_code = sr_request_fncts.function_code  ") + new PBString(" left outer join sr_new_name  ") + new PBString(" on sr_requests.name_id = sr_new_name.name_id  ") + new PBString(" left outer join sr_new_address  ") + new PBString(" on sr_requests.location_id = sr_new_address.address_id  ") + new PBString(" left outer join sr_dep_codes  ") + new PBString(" on sr_requests.div_code = sr_dep_codes.div_code  ") + new PBString(" and sr_requests.dep_code = sr_dep_codes.dep_code  ") + new PBString(" left outer join sr_req_det_texts  ") + new PBString(" on sr_requests.request_id = sr_req_det_texts.request_id  ") + new PBString(" inner join sr_req_ufields  ") + new PBString(" on sr_requests.request_id = sr_req_ufields.request_id  ") + new PBString(" inner join sr_responsible  ") + new PBString(" on sr_requests.responsible_code = sr_responsible.responsible_code ");

                // A non-empty data_group adds an inner join to sr_data_service and puts its
                // condition first in the clause list.
                if ((bool)!(PBSystemFunctions.IsNull(data_group) | data_group == new PBString("")))
                {
                    ls_sql_str += new PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code ") + new PBString(" and sr_requests.request_code = sr_data_service.request_code");

                    ls_sql_select = new PBString(" and (sr_data_service.data_group= '") + of_sql_literal(data_group) + new PBString("') ") + ls_sql_select;
                }
                // Removes the first "and" and puts WHERE in front. Pos is 1-based: for " and (a)
                // and (b)" it returns 2, and Mid from 5 leaves " (a) and (b)", which gives " WHERE
                // (a) and (b)". Only the first "and" is removed, and that works only because every
                // clause starts with " and".
                if ((bool)!(PBSystemFunctions.IsNull(ls_sql_select) | ls_sql_select == new PBString("")))
                {
                    ll_pos = PBSystemFunctions.Pos(ls_sql_select, new PBString("and"), new PBLong(1));
                    if ((bool)(ll_pos > new PBLong(0)))
                    {
                        ls_sql_select = PBSystemFunctions.Mid(ls_sql_select, ll_pos + new PBLong(3));
                    }
                    ls_sql_select = new PBString(" WHERE ") + ls_sql_select;
                }
                ls_sql_str += ls_sql_select;
                ls_sql_str += new PBString(" ORDER BY sr_requests.request_id desc");
                // The dynamic cursor is bound to sqlsa. The text is prepared into sqlsa on sqlca,
                // and the cursor is opened from that prepared statement, so the prepare must come
                // first.
                dynamic_cursor_2 = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);

                PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql_str.Value, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_2, new DBStatement("__DBVARPrefix_my_cursor"), null);
                do
                {
                    // The fetch target array is rebuilt on every pass from the current variables,
                    // in the same order as the SELECT list, and each of its 36 slots gets a
                    // matching output descriptor.
                    lv_values = new IPBValue[] { ll_request_id, ldtm_request_date, ldtm_request_time, ls_priority, ls_service_code, ls_request, ls_function, ls_provider_no, ls_req_provider_notified, ldtm_date_notified, ldtm_due_date, ldtm_due_time, ls_status_code, ldtm_status_date, ldtm_status_time, ls_centre_code, ls_finalised_ind, ls_count_only, ls_in_time_ind, ls_escalated_ind, ls_div_code, ll_location_id, ls_refer_no, ls_officer_code, ls_department, ls_officer_surname, ls_officer_given_name, ls_customer_surname, ls_customer_given_name, ls_customer_house_no, ls_customer_house_suffix, ls_customer_street_name, ls_customer_street_type, ls_customer_locality_name, ls_officer_user_id, ls_request_description };
                    lv_output = new DBOutputVarInfo[lv_values.Length];
                    for (int li_col = 0; li_col < lv_output.Length; li_col++)
                    {
                        lv_output[li_col] = new DBOutputVarInfo(false);
                    }
                    // The data type list is positional too: Long for request_id and location_id,
                    // DateTime for the seven date and time columns, String for the remaining 27.
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_2, new DBStatement(lv_output, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_values);
                    ll_request_id = (PBLong)lv_values[0];
                    ldtm_request_date = (PBDateTime)lv_values[1];
                    ldtm_request_time = (PBDateTime)lv_values[2];
                    ls_priority = (PBString)lv_values[3];
                    ls_service_code = (PBString)lv_values[4];
                    ls_request = (PBString)lv_values[5];
                    ls_function = (PBString)lv_values[6];
                    ls_provider_no = (PBString)lv_values[7];
                    ls_req_provider_notified = (PBString)lv_values[8];
                    ldtm_date_notified = (PBDateTime)lv_values[9];
                    ldtm_due_date = (PBDateTime)lv_values[10];
                    ldtm_due_time = (PBDateTime)lv_values[11];
                    ls_status_code = (PBString)lv_values[12];
                    ldtm_status_date = (PBDateTime)lv_values[13];
                    ldtm_status_time = (PBDateTime)lv_values[14];
                    ls_centre_code = (PBString)lv_values[15];
                    ls_finalised_ind = (PBString)lv_values[16];
                    ls_count_only = (PBString)lv_values[17];
                    ls_in_time_ind = (PBString)lv_values[18];
                    ls_escalated_ind = (PBString)lv_values[19];
                    ls_div_code = (PBString)lv_values[20];
                    ll_location_id = (PBLong)lv_values[21];
                    ls_refer_no = (PBString)lv_values[22];
                    ls_officer_code = (PBString)lv_values[23];
                    ls_department = (PBString)lv_values[24];
                    ls_officer_surname = (PBString)lv_values[25];
                    ls_officer_given_name = (PBString)lv_values[26];
                    ls_customer_surname = (PBString)lv_values[27];
                    ls_customer_given_name = (PBString)lv_values[28];
                    ls_customer_house_no = (PBString)lv_values[29];
                    ls_customer_house_suffix = (PBString)lv_values[30];
                    ls_customer_street_name = (PBString)lv_values[31];
                    ls_customer_street_type = (PBString)lv_values[32];
                    ls_customer_locality_name = (PBString)lv_values[33];
                    ls_officer_user_id = (PBString)lv_values[34];
                    ls_request_description = (PBString)lv_values[35];

                    // The fetch status is saved at once, and the loop condition tests this saved
                    // value, so the lookups that follow cannot end or extend the loop. A non-zero
                    // code, either end of rows or an error, skips the body and ends the loop
                    // without adding a row.
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(ll_sqlcode == new PBLong(0)))
                    {
                        ls_action_intray_det.request_id = ll_request_id;
                        ls_action_intray_det.request_date = ldtm_request_date;
                        ls_action_intray_det.request_time = ldtm_request_time;
                        ls_action_intray_det.priority = ls_priority;
                        // Each name lookup starts from an empty string slot, runs on
                        // sqla_intranet, and turns a null result into "". ls_service, ls_status
                        // and ls_division are reused here; their role as filters ended when the
                        // SQL text was built.
                        lv_values = new IPBValue[] { new PBString("") };
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_name     from sr_service_types    where service_code = ", " " }, new IPBValue[] { ls_service_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_service_code }, lv_values, new PBDataType[] { PBDataType.String }, sqla_intranet);
                        ls_service = (PBString)lv_values[0];
                        if ((bool)PBSystemFunctions.IsNull(ls_service))
                        {
                            ls_service = new PBString("");
                        }
                        ls_action_intray_det.service_name = ls_service;
                        ls_action_intray_det.request_name = ls_request;
                        ls_action_intray_det.function_name = ls_function;
                        ls_action_intray_det.provider = ls_provider_no;
                        ls_action_intray_det.provider_notified = ls_req_provider_notified;
                        ls_action_intray_det.date_notified = ldtm_date_notified;
                        ls_action_intray_det.due_date = ldtm_due_date;
                        ls_action_intray_det.due_time = ldtm_due_time;
                        lv_values = new IPBValue[] { new PBString("") };
                        // The status name comes from sr_status_types; the raw status code is
                        // stored beside it in status_code.
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new IPBValue[] { ls_status_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_status_code }, lv_values, new PBDataType[] { PBDataType.String }, sqla_intranet);
                        ls_status = (PBString)lv_values[0];
                        if ((bool)PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = new PBString("");
                        }
                        ls_action_intray_det.status = ls_status;
                        ls_action_intray_det.status_code = ls_status_code;
                        ls_action_intray_det.status_date = ldtm_status_date;
                        ls_action_intray_det.status_time = ldtm_status_time;
                        lv_values = new IPBValue[] { new PBString("") };
                        // The centre name comes from sr_centre_type; only the name goes into the
                        // detail record, not the centre code.
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select centre_name     from sr_centre_type    where centre_code = ", " " }, new IPBValue[] { ls_centre_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_centre_code }, lv_values, new PBDataType[] { PBDataType.String }, sqla_intranet);
                        ls_centre_name = (PBString)lv_values[0];
                        if ((bool)PBSystemFunctions.IsNull(ls_centre_name))
                        {
                            ls_centre_name = new PBString("");
                        }
                        ls_action_intray_det.centre_name = ls_centre_name;
                        ls_action_intray_det.finalised_ind = ls_finalised_ind;
                        ls_action_intray_det.count_only = ls_count_only;
                        ls_action_intray_det.in_time_ind = ls_in_time_ind;
                        ls_action_intray_det.escalated_ind = ls_escalated_ind;
                        lv_values = new IPBValue[] { new PBString("") };
                        // The division name comes from sr_div_codes, while department_name further
                        // down uses the joined dep_name with no separate lookup.
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " }, new IPBValue[] { ls_div_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_div_code }, lv_values, new PBDataType[] { PBDataType.String }, sqla_intranet);
                        ls_division = (PBString)lv_values[0];
                        if ((bool)PBSystemFunctions.IsNull(ls_division))
                        {
                            ls_division = new PBString("");
                        }
                        ls_action_intray_det.division = ls_division;
                        ls_action_intray_det.refer_no = ls_refer_no;
                        ls_action_intray_det.officer_code = ls_officer_code;
                        ls_action_intray_det.department_name = ls_department;
                        ls_action_intray_det.officer_surname = ls_officer_surname;
                        ls_action_intray_det.officer_given_name = ls_officer_given_name;
                        ls_action_intray_det.customer_surname = ls_customer_surname;
                        ls_action_intray_det.customer_given_name = ls_customer_given_name;
                        ls_action_intray_det.location_house_no = ls_customer_house_no;
                        ls_action_intray_det.location_house_suffix = ls_customer_house_suffix;
                        ls_action_intray_det.location_street_name = ls_customer_street_name;
                        ls_action_intray_det.location_street_type = ls_customer_street_type;
                        ls_action_intray_det.location_locality_name = ls_customer_locality_name;
                        ls_action_intray_det.request_description = ls_request_description;
                        // f_get_facility gets the request id and the second connection; its first
                        // key becomes the facility name and its second the facility type.
                        lstr_get_facility = PBSystemFunctions.PBClone(c__f_get_facility.f_get_facility(ll_request_id, sqla_intranet));
                        ls_facility_name = lstr_get_facility.s_key1;
                        ls_facility_type = lstr_get_facility.s_key2;
                        ls_action_intray_det.facility_name = ls_facility_name;
                        ls_action_intray_det.facility_type = ls_facility_type;
                        lv_values = new IPBValue[] { ll_count };
                        // Counts sr_assigned_to rows for the logged-in user's responsible code on
                        // this request; a count above zero sets with_action "Y", and zero sets
                        // "N".
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count (action_id)    from sr_assigned_to    where responsible_code = ", "    and request_id = ", " " }, new IPBValue[] { ls_responsible_code, ll_request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_responsible_code, ll_request_id }, lv_values, new PBDataType[] { PBDataType.Long }, sqla_intranet);
                        // ll_count and ls_member_code are reused here as scratch values; the group
                        // list they built was already turned into SQL text before the cursor
                        // opened.
                        ll_count = (PBLong)lv_values[0];
                        if ((bool)(ll_count > new PBLong(0)))
                        {
                            ls_member_code = new PBString("Y");
                        }
                        else
                        {
                            ls_member_code = new PBString("N");
                        }
                        ls_action_intray_det.with_action = ls_member_code;
                        ll_row++;
                        // ll_row counts successful fetches from 1. Extend grows the array to that
                        // size, and the slot gets a clone, so later refills of
                        // ls_action_intray_det do not change rows already stored. After three
                        // matches the array holds elements 1 to 3.
                        ws_action_intray_list.action_intray_det[ws_action_intray_list.action_intray_det.Extend((int)ll_row)] = PBSystemFunctions.PBClone(ls_action_intray_det);
                    }
                }
                while ((bool)(ll_sqlcode == new PBLong(0)));
                // Closed only once the loop ends; the cursor stays open on sqlca while the per-row
                // lookups use sqla_intranet.
                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_2);
            }
            // ws_message still holds the login message here, since nothing after the login check
            // sets it again. sqlca is disconnected only when that message does not contain
            // "database", and Pos matches case-sensitively. sqla_intranet is disconnected on every
            // validated path.
            ll_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));

            if ((bool)(ll_pos == new PBLong(0)))
            {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqla_intranet);
        }

        // Returns the same list object on every path; on the validated path this method does not
        // set its ws_status or ws_message.
        return ws_action_intray_list;
    }

}
