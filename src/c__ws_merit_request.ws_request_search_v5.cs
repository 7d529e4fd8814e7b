/*
 * Runs a request search for a web-service caller and returns up to 5000 matching requests as
 * c__action_intray_details entries in a c__request_search_list_v5. It checks the login, reads
 * setup values, and builds a dynamic SQL query over sr_requests and its joined name, address,
 * facility, department and officer tables from the fields of a c__search_input_v5.
 * ws_request_search_v5 does all the work. The three private helpers wrap PBSQL so each embedded
 * select or cursor fetch is one call with parallel value and type arrays, and QuoteSearchValue
 * doubles single quotes in values spliced into SQL text. Setup queries and both cursors use the
 * application's sqlca, while per-row lookups use a second transaction, SqlTransaction, built from
 * sqlca's settings. Optional user-defined-field criteria are resolved first by their own cursor
 * into a list of request ids, which then becomes an IN filter of the main query.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;

partial class c__ws_merit_request
{
    /// <summary>
    /// When f_check_login reports the user as not validated, the result carries only that status
    /// and message, and no query runs. Otherwise request_search_dets holds one entry per fetched
    /// row, in descending request_id order. A search_type of "OUTLOOK", in any case, switches email
    /// matching to exact and adds the auto_edms lookup. A non-empty role replaces the caller's own
    /// security group, but only when f_chk_officer_role accepts it for this user.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_request_search_v5", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__request_search_list_v5 ws_request_search_v5(PBString user_id, PBString password, c__search_input_v5 input_search, PBString search_type, PBString role)
    {
        // Every local starts at its PowerBuilder default. Several (service_name, request_name,
        // function_name, status_name, facility_name, facility_type, count_only) first hold search
        // input and are overwritten with row data inside the fetch loop, by which time the filter
        // text no longer needs them.
        PBLong login_status = PBLong.DefaultValue;
        PBLong sr_requests_request_id = PBLong.DefaultValue;
        PBLong action_count = PBLong.DefaultValue;
        PBLong request_id = PBLong.DefaultValue;
        PBLong udf_number = PBLong.DefaultValue;
        PBLong udf_order = PBLong.DefaultValue;
        PBLong each_udf = PBLong.DefaultValue;
        // Request ids returned by the user-defined-field cursor, filled from index 1 in fetch
        // order. The same id can appear more than once because that query is not distinct, which
        // the SQL IN list tolerates.
        PBUnboundedLongArray udf_request_ids = new PBUnboundedLongArray();
        // Number of rows appended to return_data.request_search_dets so far, and so also the index
        // of the newest entry.
        PBLong item_count = PBLong.DefaultValue;
        // Reused for two things: first the position of the leading "and" in search_string, later
        // the position of "database" in the login message.
        PBLong pos_ = PBLong.DefaultValue;
        // SQLCode saved right after each main-cursor fetch. The loop test reads this saved value,
        // not sqlca.SQLCode after the per-row lookups have run.
        PBLong sqlcode_ = PBLong.DefaultValue;
        PBLong location_id = PBLong.DefaultValue;
        PBString message = PBString.DefaultValue;
        PBString security_status = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString level_no = PBString.DefaultValue;
        PBString computer_point = PBString.DefaultValue;
        PBString division_name = PBString.DefaultValue;
        PBString department_name = PBString.DefaultValue;
        PBString priority_code = PBString.DefaultValue;
        PBString provider = PBString.DefaultValue;
        PBString status_name = PBString.DefaultValue;
        PBString service_name = PBString.DefaultValue;
        PBString request_name = PBString.DefaultValue;
        PBString function_name = PBString.DefaultValue;
        PBString with_action = PBString.DefaultValue;
        // Collects filter clauses, each starting with " and ". The first "and" is replaced by
        // WHERE just before the query is prepared.
        PBString search_string = PBString.DefaultValue;
        PBString sql_syntax = PBString.DefaultValue;
        PBString in_time_ind = PBString.DefaultValue;
        PBString escalated_ind = PBString.DefaultValue;
        PBString finalised_ind = PBString.DefaultValue;
        PBString dbms_type = PBString.DefaultValue;
        PBString system_type = PBString.DefaultValue;
        PBString entity_type = PBString.DefaultValue;
        PBString customer_surname = PBString.DefaultValue;
        PBString customer_given_names = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString provider_notified = PBString.DefaultValue;
        PBString officer_surname = PBString.DefaultValue;
        PBString officer_given_names = PBString.DefaultValue;
        PBString div_code = PBString.DefaultValue;
        PBString officer_user_id = PBString.DefaultValue;
        PBString house_number = PBString.DefaultValue;
        PBString street_name = PBString.DefaultValue;
        PBString street_type = PBString.DefaultValue;
        PBString locality_name = PBString.DefaultValue;
        PBString block_desc = PBString.DefaultValue;
        PBString location_address = PBString.DefaultValue;
        PBString status_code = PBString.DefaultValue;
        PBString request_text = PBString.DefaultValue;
        PBString house_no_suffix = PBString.DefaultValue;
        PBString facility_name = PBString.DefaultValue;
        PBString centre_name = PBString.DefaultValue;
        PBString centre_code = PBString.DefaultValue;
        // Filter value for sr_requests.count_only derived from inc_count_only, where empty means
        // no filter. Inside the fetch loop it is reused to hold each row's fetched count_only.
        PBString count_only = PBString.DefaultValue;
        PBString refer_no = PBString.DefaultValue;
        PBString officer_code = PBString.DefaultValue;
        PBString received_by = PBString.DefaultValue;
        PBString facility_type = PBString.DefaultValue;
        PBString data_grp = PBString.DefaultValue;
        PBString request_from_date = PBString.DefaultValue;
        PBString request_to_date = PBString.DefaultValue;
        PBString finalised_filter = PBString.DefaultValue;
        PBString inc_count_only = PBString.DefaultValue;
        PBString in_time_filter = PBString.DefaultValue;
        PBString escalated_filter = PBString.DefaultValue;
        PBString received_via = PBString.DefaultValue;
        PBString request_description = PBString.DefaultValue;
        PBString given_names = PBString.DefaultValue;
        PBString surname = PBString.DefaultValue;
        PBString company_name = PBString.DefaultValue;
        PBString house_number_filter = PBString.DefaultValue;
        PBString gis_x = PBString.DefaultValue;
        PBString gis_y = PBString.DefaultValue;
        PBString street_name_filter = PBString.DefaultValue;
        PBString street_type_filter = PBString.DefaultValue;
        PBString locality_name_filter = PBString.DefaultValue;
        PBString responsible_officer = PBString.DefaultValue;
        PBString centre_filter = PBString.DefaultValue;
        PBString email_address = PBString.DefaultValue;
        PBString telephone = PBString.DefaultValue;
        PBString mobile_no = PBString.DefaultValue;
        PBString only_officers = PBString.DefaultValue;
        PBString facility_type_code = PBString.DefaultValue;
        PBString security_group = PBString.DefaultValue;
        PBString wb_atype = PBString.DefaultValue;
        PBString wb_ltype = PBString.DefaultValue;
        PBString auto_edms_save = PBString.DefaultValue;
        PBString udf_type = PBString.DefaultValue;
        PBString udf_data = PBString.DefaultValue;
        PBString udf_level = PBString.DefaultValue;
        PBString udf_sql = PBString.DefaultValue;
        // Comma-separated ids from the user-defined-field search, for example "12,40". It stays
        // empty when no criteria were given or no ids were found.
        PBString request_id_list = PBString.DefaultValue;
        PBString srf = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString edms_srf_link = PBString.DefaultValue;
        PBDateTime due_date = PBDateTime.DefaultValue;
        PBDateTime due_time = PBDateTime.DefaultValue;
        PBDateTime date_notified = PBDateTime.DefaultValue;
        PBDateTime request_date = PBDateTime.DefaultValue;
        PBDateTime request_time = PBDateTime.DefaultValue;
        PBDateTime status_date = PBDateTime.DefaultValue;
        PBDateTime status_time = PBDateTime.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // Second transaction. Per-row lookups and f_get_facility run on it while i_cursor stays
        // open on sqlca.
        Sybase.PowerBuilder.PBTransaction SqlTransaction = null;
        // Created before the login check so the same object is returned on both the failure path
        // and the success path.
        c__request_search_list_v5 return_data = (c__request_search_list_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_search_list_v5));
        // One scratch row reused for every fetched record. Each time it passes through PBClone
        // before being appended to the result list.
        c__action_intray_details item = (c__action_intray_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details));
        c__login_result user_data = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_code_ret data_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        PBUnboundedArray udf_details = new PBUnboundedArray(typeof(c__udf_details));
        // Cursor for the user-defined-field id query; it is opened only when udf_sql was built.
        Sybase.PowerBuilder.DB.DBCursor l_cursor = null;
        // Cursor for the main search query, opened on the statement built in sql_syntax.
        Sybase.PowerBuilder.DB.DBCursor i_cursor = null;
        // The login result is cloned, and its three fields are read out. A validated value of
        // false sends back only status and message, with no database work.
        user_data = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id, password));
        validated = user_data.validated;
        login_status = user_data.ws_status;
        message = user_data.ws_message;
        if ((bool)(validated == new PBBoolean(false)))
        {
            return_data.ws_status = login_status;
            return_data.ws_message = message;
        }
        else
        {
            // SqlTransaction copies DBMS, Database, ServerName and DBParm from sqlca and is
            // started here. It must be running before the per-row lookups in the fetch loop and is
            // stopped at the end of this branch.
            SqlTransaction = (Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
            SqlTransaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            SqlTransaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            SqlTransaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            SqlTransaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, SqlTransaction, c__traveller.GetCurrentApplication().FreeDBLibraries);
            //***Code Entry for: Select statement 
            {
                IPBValue[] matchingtemp = new IPBValue[]{dbms_type, wb_atype, wb_ltype};
                // Reads the single sr_parameters row. wb_ltype later chooses which sr_req_addrs
                // address_type is joined to supply the location columns.
                SelectSearchValues(new string[]{"select dbms_type,wb_atype,wb_ltype     from sr_parameters "}, null, matchingtemp, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                dbms_type = (PBString) matchingtemp[0];
                wb_atype = (PBString) matchingtemp[1];
                wb_ltype = (PBString) matchingtemp[2];
            }
            //**** Code Entry End
            //***Code Entry for: Select statement 
            {
                IPBValue[] matchingtemp = new IPBValue[]{responsible_code, level_no, computer_point, security_group};
                // Loads the caller's officer record; user_id is compared with both sides
                // upper-cased, so case does not matter. responsible_code is later used to count
                // this officer's actions per request, and security_group drives the data-group
                // restriction.
                SelectSearchValues(new string[]{"select responsible_code,level_no,computer_point,security_group     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}, matchingtemp, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                responsible_code = (PBString) matchingtemp[0];
                level_no = (PBString) matchingtemp[1];
                computer_point = (PBString) matchingtemp[2];
                security_group = (PBString) matchingtemp[3];
            }
            //**** Code Entry End
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
            {
                if ((bool)(c__f_chk_officer_role.f_chk_officer_role(user_id, role) == new PBBoolean(true)))
                {
                    security_group = role;
                }
            }
            // A non-empty security group is mapped to a data group through sr_sys_funct_data. A
            // null result becomes "", which means no data-group join or filter later.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)security_group) | security_group == new PBString("")))
            {
                //***Code Entry for: Select statement 
                {
                    IPBValue[] matchingtemp = new IPBValue[]{data_grp};
                    SelectSearchValues(new string[]{"select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new IPBValue[]{security_group}, matchingtemp, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    data_grp = (PBString) matchingtemp[0];
                }
                //**** Code Entry End
                if ((bool)PBSystemFunctions.IsNull((PBAny)data_grp))
                {
                    data_grp = new PBString("");
                }
            }
            else
            {
                // Without a security group the search is not limited to any data group.
                data_grp = new PBString("");
            }
            //***Code Entry for: Select statement 
            {
                // Reads the configured system type from sr_merit_ini, matching group and name
                // without regard to case. A null or empty value falls back to "S".
                IPBValue[] matchingtemp = new IPBValue[]{system_type};
                SelectSearchValues(new string[]{"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, null, matchingtemp, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                system_type = (PBString) matchingtemp[0];
            }
            //**** Code Entry End
            if ((bool)(PBSystemFunctions.IsNull((PBAny)system_type) | system_type == new PBString("")))
            {
                system_type = new PBString("S");
            }
            //***Code Entry for: Select statement 
            {
                // Looks up t_entity in sr_site_setup for the system type; null or empty falls back
                // to "REQUEST".
                IPBValue[] matchingtemp = new IPBValue[]{entity_type};
                SelectSearchValues(new string[]{"select t_entity     from sr_site_setup    where system_code = ", " "}, new IPBValue[]{system_type}, matchingtemp, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                entity_type = (PBString) matchingtemp[0];
            }
            //**** Code Entry End
            if ((bool)(PBSystemFunctions.IsNull((PBAny)entity_type) | entity_type == new PBString("")))
            {
                entity_type = new PBString("REQUEST");
            }
            // Copies the search input into locals. Some names differ from the input fields:
            // service_name holds input_search.service_code, request_name holds request_code,
            // function_name holds function_code, received_by holds input_officer and status_name
            // holds status_code.
            request_id = input_search.request_id;
            service_name = input_search.service_code;
            request_name = input_search.request_code;
            function_name = input_search.function_code;
            received_by = input_search.input_officer;
            request_from_date = input_search.request_from_date;
            request_to_date = input_search.request_to_date;
            finalised_filter = input_search.finalised_ind;
            inc_count_only = input_search.inc_count_only;
            in_time_filter = input_search.in_time_ind;
            escalated_filter = input_search.escalated_ind;
            received_via = input_search.received_via;
            request_description = input_search.request_description;
            surname = input_search.customer_surname;
            given_names = input_search.customer_given_name;
            company_name = input_search.company_name;
            house_number_filter = input_search.house_number;
            gis_x = input_search.gis_x_coord;
            gis_y = input_search.gis_y_coord;
            street_name_filter = input_search.street_name;
            street_type_filter = input_search.street_type;
            locality_name_filter = input_search.locality_name;
            facility_type = input_search.facility_type;
            facility_name = input_search.facility_name;
            responsible_officer = input_search.responsible_officer;
            email_address = input_search.email_address;
            telephone = input_search.telephone;
            mobile_no = input_search.mobile_no;
            only_officers = input_search.only_officers;
            status_name = input_search.status_code;
            // udf_details receives the input's user-defined-field criteria; its upper bound
            // decides whether the id pre-search runs.
            udf_details.AssignFrom(input_search.udf_dets);
            // Reset so that an empty list means "no id list filter" when the pre-search is skipped
            // or finds nothing.
            request_id_list = new PBString("");
            // User-defined-field pre-search: the criteria are turned into one select on
            // sr_req_udf, and the matching request ids are collected before the main query is
            // built.
            if ((bool)(PBSystemFunctions.UpperBound((PBAny)udf_details) > (PBLong)new PBInt(0)))
            {
                udf_sql = new PBString("");
                // Walks the criteria from index 1 and stops at the first entry whose udf_number is
                // not positive. If entry 1 already has udf_number 0, udf_sql stays "" and no
                // pre-search query runs.
                for (each_udf = (PBLong)new PBInt(1); (bool)(each_udf <= PBSystemFunctions.UpperBound((PBAny)udf_details)); each_udf += (PBLong)1)
                {
                    udf_number = ((c__udf_details)((PBArray)udf_details)[each_udf]).udf_number;
                    udf_type = ((c__udf_details)((PBArray)udf_details)[each_udf]).udf_type;
                    udf_order = ((c__udf_details)((PBArray)udf_details)[each_udf]).udf_order;
                    udf_data = ((c__udf_details)((PBArray)udf_details)[each_udf]).udf_data;
                    udf_level = ((c__udf_details)((PBArray)udf_details)[each_udf]).udf_level;
                    // A non-positive udf_number ends the list, and entries after it are ignored
                    // even if they are valid.
                    if ((bool)(udf_number > (PBLong)new PBInt(0)))
                    {
                        // Entry 1 starts the statement and each later entry adds an OR group. This
                        // relies on the loop breaking at the first invalid entry, so any entry
                        // past 1 that reaches here always has a statement to extend.
                        if ((bool)(each_udf == (PBLong)new PBInt(1)))
                        {
                            // Each criterion must match number, type, order and level exactly,
                            // while data_value only has to contain udf_data. For example,
                            // udf_number 3, type T, order 1, level R and data abc give (udf_no = 3
                            // and udf_type = 'T' and order_no = 1 and udf_level = 'R' and
                            // data_value like '%abc%').
                            udf_sql = new PBString("select request_id from sr_req_udf where (udf_no = ") + PBSystemFunctions.String((PBAny)udf_number) + new PBString("  and udf_type = '") + QuoteSearchValue(udf_type) + new PBString("'  and order_no = ") + PBSystemFunctions.String((PBAny)udf_order) + new PBString("  and udf_level = '") + QuoteSearchValue(udf_level) + new PBString("'  and data_value like '%") + QuoteSearchValue(udf_data) + new PBString("%') ");
                        }
                        else
                        {
                            // Later criteria are ORed, so a request matching any one criterion is
                            // returned.
                            udf_sql += new PBString(" or (udf_no = ") + PBSystemFunctions.String((PBAny)udf_number) + new PBString("  and udf_type = '") + QuoteSearchValue(udf_type) + new PBString("'  and order_no = ") + PBSystemFunctions.String((PBAny)udf_order) + new PBString("  and udf_level = '") + QuoteSearchValue(udf_level) + new PBString("'  and data_value like '%") + QuoteSearchValue(udf_data) + new PBString("%') ");
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // The cursor only runs when at least one criterion produced SQL.
                if ((bool)(udf_sql != new PBString("")))
                {
                    // each_udf is reused as the fill index for udf_request_ids, starting again
                    // from 0.
                    each_udf = (PBLong)new PBInt(0);
                    l_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor2", c__traveller.GetCurrentApplication().sqlsa);
                    // The prepared statement is bound to sqlsa, and the cursor name passed here
                    // must match the DBStatement name used when opening.
                    Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, udf_sql.Value, c__traveller.GetCurrentApplication().sqlca);
                    Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor2"), null);
                    // Fetches until SQLCode is not 0, whether that is end of data or an error.
                    // Only successful fetches append an id, so the array holds exactly the rows
                    // read.
                    do
                    {
                        {
                            IPBValue[] matchingtemp = new IPBValue[]{sr_requests_request_id};
                            FetchSearchValues(l_cursor, matchingtemp, new PBDataType[]{PBDataType.Long});
                            sr_requests_request_id = (PBLong) matchingtemp[0];
                        }
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            each_udf++;
                            ((PBArray)udf_request_ids)[udf_request_ids.Extend((int)each_udf)] = sr_requests_request_id;
                        }
                    }
                    while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
                    // The pre-search cursor is closed before the main cursor is opened on the same
                    // sqlsa.
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cursor);
                }
                // Joins the collected ids with commas. If nothing matched, request_id_list stays
                // "" and the search falls back to the plain request_id filter, if one was given.
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)udf_request_ids) > (PBLong)new PBInt(0)))
                {
                    for (each_udf = (PBLong)new PBInt(1); (bool)(each_udf <= PBSystemFunctions.UpperBound((PBAny)udf_request_ids)); each_udf += (PBLong)1)
                    {
                        if ((bool)(each_udf == (PBLong)new PBInt(1)))
                        {
                            // The first id starts the list with no leading comma; for ids 12 and
                            // 40 the loop yields "12,40".
                            request_id_list = PBSystemFunctions.String((PBAny)(PBLong)((PBArray)udf_request_ids)[each_udf]);
                        }
                        else
                        {
                            request_id_list += new PBString(",") + PBSystemFunctions.String((PBAny)(PBLong)((PBArray)udf_request_ids)[each_udf]);
                        }
                    }
                }
            }
            // These filters are tested later only with != "", so each null input is turned into ""
            // first so that it counts as "not given".
            if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
            {
                surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
            {
                given_names = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)company_name))
            {
                company_name = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)house_number_filter))
            {
                house_number_filter = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)street_name_filter))
            {
                street_name_filter = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)street_type_filter))
            {
                street_type_filter = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)locality_name_filter))
            {
                locality_name_filter = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)gis_x))
            {
                gis_x = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)gis_y))
            {
                gis_y = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)facility_name))
            {
                facility_name = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)facility_type))
            {
                facility_type = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)request_description))
            {
                request_description = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)email_address))
            {
                email_address = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)centre_filter))
            {
                centre_filter = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)telephone))
            {
                telephone = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)mobile_no))
            {
                mobile_no = new PBString("");
            }
            // Null or empty only_officers defaults to "N", meaning no restriction to names that
            // carry a responsible code.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)only_officers) | only_officers == new PBString("")))
            {
                only_officers = new PBString("N");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)status_name))
            {
                status_name = new PBString("");
            }
            // Null or empty inc_count_only defaults to "Y".
            if ((bool)(PBSystemFunctions.IsNull((PBAny)inc_count_only) | inc_count_only == new PBString("")))
            {
                inc_count_only = new PBString("Y");
            }
            // inc_count_only "Y" leaves count_only empty, so count-only requests are included. Any
            // other value sets "N", which adds count_only = 'N' and excludes them.
            if ((bool)(inc_count_only == new PBString("Y")))
            {
                count_only = new PBString("");
            }
            else
            {
                count_only = new PBString("N");
            }
            // A facility type given by description is translated to its code. facility_type_code
            // is only set here, so the facility filter and joins depend on this branch running.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)facility_type) | facility_type == new PBString("")))
            {
                facility_type_code = new PBString("");
                //***Code Entry for: Select statement 
                {
                    IPBValue[] matchingtemp = new IPBValue[]{facility_type_code};
                    // Matches code_desc without regard to case within the one code_type shown.
                    SelectSearchValues(new string[]{"select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")   and code_type = '37' "}, new IPBValue[]{facility_type}, matchingtemp, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    facility_type_code = (PBString) matchingtemp[0];
                }
                //**** Code Entry End
                if ((bool)(PBSystemFunctions.IsNull((PBAny)facility_type_code) | facility_type_code == new PBString("")))
                {
                    facility_type_code = facility_type;
                }
            }
            // Base clause present in every search: it keeps only part 1 of the request detail
            // text, or requests with no detail text, so each request yields at most one text row.
            search_string = new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null) ");
            // A non-empty id list from the user-defined-field search takes precedence, and
            // request_id is then ignored. A request_id of 0 or null means no id filter.
            if ((bool)(request_id_list != new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.request_id in (") + request_id_list + new PBString("))");
            }
            else if (!(bool)(PBSystemFunctions.IsNull((PBAny)request_id) | request_id == (PBLong)new PBInt(0)))
            {
                search_string += new PBString(" and (sr_requests.request_id=") + PBSystemFunctions.String((PBAny)request_id) + new PBString(")");
            }
            // Service, request and function codes must match exactly; QuoteSearchValue doubles any
            // single quote before the value is placed between quotes.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)service_name) | service_name == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.service_code = '") + QuoteSearchValue(service_name) + new PBString("')");
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)request_name) | request_name == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.request_code = '") + QuoteSearchValue(request_name) + new PBString("')");
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)function_name) | function_name == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.function_code = '") + QuoteSearchValue(function_name) + new PBString("')");
            }
            // When input officer and responsible officer are the same code, the two tests are ORed
            // inside one group: ((received_by = 'X') or (responsible_code = 'X')). The opening
            // parenthesis written by the first test is closed by the second.
            if ((bool)(received_by == responsible_officer))
            {
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)received_by) | received_by == new PBString("")))
                {
                    search_string += new PBString(" and ((sr_requests.received_by = '") + QuoteSearchValue(received_by) + new PBString("')");
                }
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)responsible_officer) | responsible_officer == new PBString("")))
                {
                    search_string += new PBString(" or (sr_requests.responsible_code = '") + QuoteSearchValue(responsible_officer) + new PBString("'))");
                }
            }
            else
            {
                // When the two officer filters differ, each given one is a separate AND condition,
                // so both must hold.
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)received_by) | received_by == new PBString("")))
                {
                    search_string += new PBString(" and (sr_requests.received_by = '") + QuoteSearchValue(received_by) + new PBString("')");
                }
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)responsible_officer) | responsible_officer == new PBString("")))
                {
                    search_string += new PBString(" and (sr_requests.responsible_code = '") + QuoteSearchValue(responsible_officer) + new PBString("')");
                }
            }
            // Date bounds are applied only when the text parses as a date; an unparseable value is
            // dropped without error.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)request_from_date) | request_from_date == new PBString("")))
            {
                if ((bool)PBSystemFunctions.IsDate(request_from_date))
                {
                    // The parsed date is rewritten in mm-dd-yyyy form for the SQL literal, and the
                    // lower bound is inclusive.
                    search_string += new PBString(" and (sr_requests.request_date >= '") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Date(request_from_date), new PBString("mm-dd-yyyy")) + new PBString("')");
                }
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)request_to_date) | request_to_date == new PBString("")))
            {
                if ((bool)PBSystemFunctions.IsDate(request_to_date))
                {
                    // Upper bound, also inclusive. It compares against request_date alone, not
                    // request_time.
                    search_string += new PBString(" and (sr_requests.request_date <= '") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Date(request_to_date), new PBString("mm-dd-yyyy")) + new PBString("')");
                }
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)finalised_filter) | finalised_filter == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.finalised_ind = '") + QuoteSearchValue(finalised_filter) + new PBString("')");
            }
            // count_only can only be "" or "N" at this point, so it is appended without
            // QuoteSearchValue.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)count_only) | count_only == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.count_only = '") + count_only + new PBString("')");
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)in_time_filter) | in_time_filter == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.in_time_ind = '") + QuoteSearchValue(in_time_filter) + new PBString("')");
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)escalated_filter) | escalated_filter == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.escalated_ind = '") + QuoteSearchValue(escalated_filter) + new PBString("')");
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)received_via) | received_via == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.received_code = '") + QuoteSearchValue(received_via) + new PBString("')");
            }
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)status_name) | status_name == new PBString("")))
            {
                search_string += new PBString(" and (sr_requests.status_code = '") + QuoteSearchValue(status_name) + new PBString("')");
            }
            // Customer name filters are substring matches, like '%value%', on the linked
            // sr_new_name row.
            if ((bool)(surname != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_name.surname like '%") + QuoteSearchValue(surname) + new PBString("%')");
            }
            if ((bool)(given_names != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_name.given_names like '%") + QuoteSearchValue(given_names) + new PBString("%')");
            }
            if ((bool)(company_name != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_name.company_name like '%") + QuoteSearchValue(company_name) + new PBString("%')");
            }
            // Email uses an exact match for OUTLOOK searches and a substring match otherwise.
            if ((bool)(email_address != new PBString("")))
            {
                if ((bool)(PBSystemFunctions.Upper(search_type) == new PBString("OUTLOOK")))
                {
                    search_string += new PBString(" and (sr_new_name.email_address = '") + QuoteSearchValue(email_address) + new PBString("')");
                }
                else
                {
                    search_string += new PBString(" and (sr_new_name.email_address like '%") + QuoteSearchValue(email_address) + new PBString("%')");
                }
            }
            if ((bool)(telephone != new PBString("")))
            {
                // One telephone value is matched as a substring against telephone, mobile_no and
                // work_phone; any one match is enough.
                search_string += new PBString(" and (sr_new_name.telephone like '%") + QuoteSearchValue(telephone) + new PBString("%' or sr_new_name.mobile_no like '%") + QuoteSearchValue(telephone) + new PBString("%' or work_phone like '%") + QuoteSearchValue(telephone) + new PBString("%' )");
            }
            // With only_officers "Y", names are kept when responsible_code is not null or differs
            // from ''.
            if ((bool)(only_officers == new PBString("Y")))
            {
                search_string += new PBString(" and (sr_new_name.responsible_code is not null or sr_new_name.responsible_code <> '')");
            }
            // Address filters are substring matches on the sr_new_address row joined through the
            // wb_ltype address type.
            if ((bool)(house_number_filter != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_address.house_number like '%") + QuoteSearchValue(house_number_filter) + new PBString("%')");
            }
            if ((bool)(street_name_filter != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_address.street_name like '%") + QuoteSearchValue(street_name_filter) + new PBString("%')");
            }
            if ((bool)(street_type_filter != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_address.type_name like '%") + QuoteSearchValue(street_type_filter) + new PBString("%')");
            }
            if ((bool)(locality_name_filter != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_address.locality_name like '%") + QuoteSearchValue(locality_name_filter) + new PBString("%')");
            }
            if ((bool)(gis_x != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_address.gis_x_coord like '%") + QuoteSearchValue(gis_x) + new PBString("%')");
            }
            if ((bool)(gis_y != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_address.gis_y_coord like '%") + QuoteSearchValue(gis_y) + new PBString("%')");
            }
            if ((bool)(facility_name != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_facility.facility_name like '%") + QuoteSearchValue(facility_name) + new PBString("%')");
            }
            // Facility type must match the resolved code exactly, while facility name is a
            // substring match.
            if ((bool)(facility_type_code != new PBString("")))
            {
                search_string += new PBString(" and (sr_new_facility.facility_type = '") + QuoteSearchValue(facility_type_code) + new PBString("')");
            }
            // Description search matches inside part_text. Combined with the base clause, only
            // part 1 of the detail text is searched.
            if ((bool)(request_description != new PBString("")))
            {
                search_string += new PBString(" and (sr_req_det_texts.part_text like '%") + QuoteSearchValue(request_description) + new PBString("%')");
            }
            // Returns at most 5000 distinct rows. The 38 selected columns, in this order, must
            // line up one to one with the outputs and types of the main fetch.
            sql_syntax = new PBString(@" SELECT distinct TOP 5000 sr_requests.request_id, " + @" sr_requests.request_date, " + @" sr_requests.request_time,  " + @" sr_requests.priority_code,  " + @" sr_requests.service_code,  " + @" sr_request_types.request_name,  " + @" sr_request_fncts.function_name,  " + @" sr_requests.provider_no,  " + @" sr_requests.provider_notified,  " + @" sr_requests.date_notified,  " + @" sr_requests.booked_date,  " + @" sr_requests.booked_time,  " + @" sr_requests.status_code,  " + @" sr_requests.status_date,  " + @" sr_requests.status_time,  " + @" sr_requests.centre_code,  " + @" sr_requests.finalised_ind,  " + @" sr_requests.count_only,  " + @" sr_requests.in_time_ind,  " + @" sr_requests.escalated_ind,  " + @" sr_requests.div_code,  " + @" sr_requests.location_id,  " + @" sr_requests.refer_no,  " + @" sr_requests.responsible_code, " + @" sr_requests.request_code, " + @" sr_requests.function_code, " + @" sr_dep_codes.dep_name,  " + @" sr_responsible.surname,  " + @" sr_responsible.given_names,  " + @" sr_new_name.surname,  " + @" sr_new_name.given_names,  " + @" sr_new_address.house_number, " + @" sr_new_address.house_no_suffix ," + @" sr_new_address.street_name, " + @" sr_new_address.type_name," + @" sr_new_address.locality_name, " + @" sr_responsible.user_id,  " + @" sr_req_det_texts.part_text  " + @" FROM sr_requests left outer join sr_request_types  " + @" on sr_requests.service_code = sr_request_types.service_code  " + @" and sr_requests.request_code = sr_request_types.request_code  " + @" left outer join sr_request_fncts  " + @" on sr_requests.service_code = sr_request_fncts.service_code  " + @" and sr_requests.request_code = sr_request_fncts.request_code  " + @" and sr_requests.function_code = sr_request_fncts.function_code  " + @" left outer join sr_req_names on sr_requests.request_id = sr_req_names.request_id " + @" left outer join sr_new_name  " + @" on sr_req_names.name_id = sr_new_name.name_id  ");
            // Only addresses of type wb_ltype are joined, so requests without such an address keep
            // null location columns.
            sql_syntax += new PBString(" left outer join sr_req_addrs on sr_requests.request_id = sr_req_addrs.request_id  and sr_req_addrs.address_type = '") + wb_ltype + new PBString("' ") + new PBString(" left outer join sr_new_address  on sr_req_addrs.address_id = sr_new_address.address_id ");
            // The facility tables are joined only when a facility filter is present, because only
            // those filters refer to sr_new_facility.
            if ((bool)(facility_name != new PBString("") | facility_type_code != new PBString("")))
            {
                sql_syntax += new PBString(@"left outer join sr_req_facilities on sr_requests.request_id = sr_req_facilities.request_id " + @" left outer join sr_new_facility on sr_req_facilities.facility_id = sr_new_facility.facility_id ");
            }
            // Unlike the outer joins, these two inner joins drop requests that have no
            // sr_req_ufields row or whose responsible_code has no sr_responsible row.
            sql_syntax += new PBString(@" left outer join sr_dep_codes  " + @" on sr_requests.div_code = sr_dep_codes.div_code  " + @" and sr_requests.dep_code = sr_dep_codes.dep_code  " + @" left outer join sr_req_det_texts  " + @" on sr_requests.request_id = sr_req_det_texts.request_id  " + @" inner join sr_req_ufields  " + @" on sr_requests.request_id = sr_req_ufields.request_id  " + @" inner join sr_responsible  " + @" on sr_requests.responsible_code = sr_responsible.responsible_code ");
            // With a data group, the search is limited to service and request pairs mapped to that
            // group in sr_data_service.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)data_grp) | data_grp == new PBString("")))
            {
                sql_syntax += new PBString(@" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code " + @" and sr_requests.request_code = sr_data_service.request_code");
                // The data-group clause is put in front, so it is the clause whose leading "and"
                // becomes WHERE.
                search_string = new PBString(" and (sr_data_service.data_group= '") + data_grp + new PBString("') ") + search_string;
            }
            // search_string is never empty here because of the base clause. Pos finds the leading
            // "and" at position 2 of " and (...", Mid from position 5 keeps " (...", and " WHERE "
            // is put in front.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)search_string) | search_string == new PBString("")))
            {
                pos_ = PBSystemFunctions.Pos(search_string, new PBString("and"), (PBLong)new PBInt(1));
                if ((bool)(pos_ > (PBLong)new PBInt(0)))
                {
                    search_string = PBSystemFunctions.Mid(search_string, pos_ + (PBLong)new PBInt(3));
                }
                search_string = new PBString(" WHERE ") + search_string;
            }
            sql_syntax += search_string;
            // Newest request ids come first, and TOP 5000 keeps the highest ids.
            sql_syntax += new PBString(" ORDER BY sr_requests.request_id desc");
            // The main cursor uses a different name from the pre-search cursor but the same sqlsa,
            // which was closed and is prepared afresh below.
            i_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
            Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql_syntax.Value, c__traveller.GetCurrentApplication().sqlca);
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), null);
            // One iteration per fetch. Rows are processed only while the saved SQLCode is 0, and
            // the loop ends on the first non-zero code.
            do
            {
                {
                    IPBValue[] matchingtemp = new IPBValue[]{sr_requests_request_id, request_date, request_time, priority_code, service_code, request_name, function_name, provider, provider_notified, date_notified, due_date, due_time, status_code, status_date, status_time, centre_code, finalised_ind, count_only, in_time_ind, escalated_ind, div_code, location_id, refer_no, officer_code, request_code, function_code, department_name, officer_surname, officer_given_names, customer_surname, customer_given_names, house_number, house_no_suffix, street_name, street_type, locality_name, officer_user_id, request_text};
                    // The types array matches the SELECT list column by column. booked_date and
                    // booked_time land in due_date and due_time.
                    FetchSearchValues(i_cursor, matchingtemp, new PBDataType[]{PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String});
                    sr_requests_request_id = (PBLong) matchingtemp[0];
                    request_date = (PBDateTime) matchingtemp[1];
                    request_time = (PBDateTime) matchingtemp[2];
                    priority_code = (PBString) matchingtemp[3];
                    service_code = (PBString) matchingtemp[4];
                    request_name = (PBString) matchingtemp[5];
                    function_name = (PBString) matchingtemp[6];
                    provider = (PBString) matchingtemp[7];
                    provider_notified = (PBString) matchingtemp[8];
                    date_notified = (PBDateTime) matchingtemp[9];
                    due_date = (PBDateTime) matchingtemp[10];
                    due_time = (PBDateTime) matchingtemp[11];
                    status_code = (PBString) matchingtemp[12];
                    status_date = (PBDateTime) matchingtemp[13];
                    status_time = (PBDateTime) matchingtemp[14];
                    centre_code = (PBString) matchingtemp[15];
                    finalised_ind = (PBString) matchingtemp[16];
                    count_only = (PBString) matchingtemp[17];
                    in_time_ind = (PBString) matchingtemp[18];
                    escalated_ind = (PBString) matchingtemp[19];
                    div_code = (PBString) matchingtemp[20];
                    location_id = (PBLong) matchingtemp[21];
                    refer_no = (PBString) matchingtemp[22];
                    officer_code = (PBString) matchingtemp[23];
                    request_code = (PBString) matchingtemp[24];
                    function_code = (PBString) matchingtemp[25];
                    department_name = (PBString) matchingtemp[26];
                    officer_surname = (PBString) matchingtemp[27];
                    officer_given_names = (PBString) matchingtemp[28];
                    customer_surname = (PBString) matchingtemp[29];
                    customer_given_names = (PBString) matchingtemp[30];
                    house_number = (PBString) matchingtemp[31];
                    house_no_suffix = (PBString) matchingtemp[32];
                    street_name = (PBString) matchingtemp[33];
                    street_type = (PBString) matchingtemp[34];
                    locality_name = (PBString) matchingtemp[35];
                    officer_user_id = (PBString) matchingtemp[36];
                    request_text = (PBString) matchingtemp[37];
                }
                // Saved before any lookup, so the loop test reflects this fetch and not a later
                // statement.
                sqlcode_ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(sqlcode_ == (PBLong)new PBInt(0)))
                {
                    item.request_id = sr_requests_request_id;
                    item.request_date = request_date;
                    item.request_time = request_time;
                    item.priority = priority_code;
                    //***Code Entry for: Select statement 
                    {
                        IPBValue[] matchingtemp = new IPBValue[]{new PBString("")};
                        // Service name is looked up per row on SqlTransaction; null becomes "".
                        SelectSearchValues(new string[]{"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[]{service_code}, matchingtemp, new PBDataType[]{PBDataType.String}, SqlTransaction);
                        service_name = (PBString) matchingtemp[0];
                    }
                    //**** Code Entry End
                    if ((bool)PBSystemFunctions.IsNull((PBAny)service_name))
                    {
                        service_name = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)request_name))
                    {
                        request_name = new PBString("");
                    }
                    // srf joins service name, request name and, when present, function name with
                    // slashes. Service S1, request R2 and no function give "S1/R2".
                    srf = service_name + new PBString("/") + request_name;
                    if (!(bool)(PBSystemFunctions.IsNull((PBAny)function_name) | function_name == new PBString("")))
                    {
                        srf += new PBString("/") + function_name;
                    }
                    // Text fields that may contain arbitrary characters are passed through
                    // f_encode_base64_string before being returned; codes, dates and address parts
                    // are returned as fetched.
                    item.srf = c__f_encode_base64_string.f_encode_base64_string(srf);
                    item.service_name = c__f_encode_base64_string.f_encode_base64_string(service_name);
                    item.request_name = c__f_encode_base64_string.f_encode_base64_string(request_name);
                    item.function_name = c__f_encode_base64_string.f_encode_base64_string(function_name);
                    item.provider = provider;
                    item.provider_notified = provider_notified;
                    item.date_notified = date_notified;
                    item.due_date = due_date;
                    item.due_time = due_time;
                    // OUTLOOK searches also work out auto_edms, which starts at "" for every row
                    // and becomes "Y" only when document-save settings allow it.
                    if ((bool)(PBSystemFunctions.Upper(search_type) == new PBString("OUTLOOK")))
                    {
                        item.auto_edms = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)function_code))
                        {
                            function_code = new PBString("");
                        }
                        // Without a function code, no override or document-save lookup runs and
                        // auto_edms stays "".
                        if ((bool)(function_code != new PBString("")))
                        {
                            //***Code Entry for: Select statement 
                            {
                                IPBValue[] matchingtemp = new IPBValue[]{security_status};
                                // An oride_ind of "N" clears function_code, so the document-save
                                // lookup that follows uses an empty function code.
                                SelectSearchValues(new string[]{"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{service_code, request_code, function_code}, matchingtemp, new PBDataType[]{PBDataType.String}, SqlTransaction);
                                security_status = (PBString) matchingtemp[0];
                            }
                            //**** Code Entry End
                            if ((bool)(security_status == new PBString("N")))
                            {
                                function_code = new PBString("");
                            }
                            //***Code Entry for: Select statement 
                            {
                                IPBValue[] matchingtemp = new IPBValue[]{new PBString(""), new PBString("")};
                                // Reads the document-save flag and link for the service, request
                                // and function combination. Null values are normalised right
                                // after.
                                SelectSearchValues(new string[]{"select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{service_code, request_code, function_code}, matchingtemp, new PBDataType[]{PBDataType.String, PBDataType.String}, SqlTransaction);
                                auto_edms_save = (PBString) matchingtemp[0];
                                edms_srf_link = (PBString) matchingtemp[1];
                            }
                            //**** Code Entry End
                            if ((bool)PBSystemFunctions.IsNull((PBAny)edms_srf_link))
                            {
                                edms_srf_link = new PBString("");
                            }
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)auto_edms_save) | auto_edms_save == new PBString("")))
                            {
                                auto_edms_save = new PBString("N");
                            }
                            // auto_edms becomes "Y" only when rwb_attach_save is not "N" and
                            // edms_srf_link is non-empty; otherwise it stays "".
                            if ((bool)(auto_edms_save == new PBString("N") | edms_srf_link == new PBString("")))
                            {
                                auto_edms_save = new PBString("N");
                            }
                            else
                            {
                                item.auto_edms = new PBString("Y");
                            }
                        }
                    }
                    //***Code Entry for: Select statement 
                    {
                        IPBValue[] matchingtemp = new IPBValue[]{new PBString("")};
                        // The status code is translated to its name for item.status, with null
                        // turned into ""; item.status_code keeps the raw code.
                        SelectSearchValues(new string[]{"select status_name     from sr_status_types    where status_code = ", " "}, new IPBValue[]{status_code}, matchingtemp, new PBDataType[]{PBDataType.String}, SqlTransaction);
                        status_name = (PBString) matchingtemp[0];
                    }
                    //**** Code Entry End
                    if ((bool)PBSystemFunctions.IsNull((PBAny)status_name))
                    {
                        status_name = new PBString("");
                    }
                    item.status = status_name;
                    item.status_code = status_code;
                    item.status_date = status_date;
                    item.status_time = status_time;
                    //***Code Entry for: Select statement 
                    {
                        IPBValue[] matchingtemp = new IPBValue[]{new PBString("")};
                        // The centre code is translated to its name, with null turned into "".
                        SelectSearchValues(new string[]{"select centre_name     from sr_centre_type    where centre_code = ", " "}, new IPBValue[]{centre_code}, matchingtemp, new PBDataType[]{PBDataType.String}, SqlTransaction);
                        centre_name = (PBString) matchingtemp[0];
                    }
                    //**** Code Entry End
                    if ((bool)PBSystemFunctions.IsNull((PBAny)centre_name))
                    {
                        centre_name = new PBString("");
                    }
                    item.centre_name = centre_name;
                    item.finalised_ind = finalised_ind;
                    item.count_only = count_only;
                    item.in_time_ind = in_time_ind;
                    item.escalated_ind = escalated_ind;
                    //***Code Entry for: Select statement 
                    {
                        IPBValue[] matchingtemp = new IPBValue[]{new PBString("")};
                        // The division code is translated to its name for item.division, with null
                        // turned into "".
                        SelectSearchValues(new string[]{"select div_name     from sr_div_codes    where div_code = ", " "}, new IPBValue[]{div_code}, matchingtemp, new PBDataType[]{PBDataType.String}, SqlTransaction);
                        division_name = (PBString) matchingtemp[0];
                    }
                    //**** Code Entry End
                    if ((bool)PBSystemFunctions.IsNull((PBAny)division_name))
                    {
                        division_name = new PBString("");
                    }
                    item.division = division_name;
                    item.refer_no = refer_no;
                    item.officer_code = officer_code;
                    item.department_name = c__f_encode_base64_string.f_encode_base64_string(department_name);
                    item.officer_surname = c__f_encode_base64_string.f_encode_base64_string(officer_surname);
                    item.officer_given_name = c__f_encode_base64_string.f_encode_base64_string(officer_given_names);
                    item.customer_surname = c__f_encode_base64_string.f_encode_base64_string(customer_surname);
                    item.customer_given_name = c__f_encode_base64_string.f_encode_base64_string(customer_given_names);
                    // Address parts go into item as fetched, possibly null. The normalisation
                    // below only affects the combined location_address.
                    item.location_house_no = house_number;
                    item.location_house_suffix = house_no_suffix;
                    item.location_street_name = street_name;
                    item.location_street_type = street_type;
                    item.location_locality_name = locality_name;
                    item.request_description = c__f_encode_base64_string.f_encode_base64_string(request_text);
                    // Nulls become "" so the concatenation below does not produce a null address.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)house_number))
                    {
                        house_number = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)street_name))
                    {
                        street_name = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)street_type))
                    {
                        street_type = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)locality_name))
                    {
                        locality_name = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)block_desc))
                    {
                        block_desc = new PBString("");
                    }
                    // A non-empty suffix replaces the house number in location_address rather than
                    // being added to it.
                    if (!(bool)(PBSystemFunctions.IsNull((PBAny)house_no_suffix) | house_no_suffix == new PBString("")))
                    {
                        house_number = house_no_suffix;
                    }
                    // Parts are joined with single spaces and trimmed. House 12, street Main, type
                    // St, locality Town gives "12 Main St Town"; missing parts leave inner double
                    // spaces.
                    location_address = PBSystemFunctions.Trim(house_number + new PBString(" ") + street_name + new PBString(" ") + street_type + new PBString(" ") + locality_name + new PBString(" ") + block_desc);
                    item.location_address = location_address;
                    // f_get_facility is called per request on SqlTransaction; s_key1, s_key2 and
                    // s_key3 supply facility name, type and address.
                    data_ret = (c__st_rs_code_ret) PBSystemFunctions.PBClone((PBPowerObject) c__f_get_facility.f_get_facility(sr_requests_request_id, SqlTransaction));
                    facility_name = data_ret.s_key1;
                    facility_type = data_ret.s_key2;
                    item.facility_name = facility_name;
                    item.facility_type = facility_type;
                    item.facility_address = data_ret.s_key3;
                    // When the request has no location address but its facility has one, the
                    // facility address is returned as the location.
                    if ((bool)(PBSystemFunctions.Trim(item.location_address) == new PBString("") & PBSystemFunctions.Trim(item.facility_address) != new PBString("")))
                    {
                        item.location_address = item.facility_address;
                    }
                    //***Code Entry for: Select statement 
                    {
                        IPBValue[] matchingtemp = new IPBValue[]{action_count};
                        // Counts action rows assigned to the caller's own responsible_code for
                        // this request. with_action is "Y" when there is at least one.
                        SelectSearchValues(new string[]{"select count (action_id)    from sr_assigned_to    where responsible_code = ", "    and request_id = ", " "}, new IPBValue[]{responsible_code, sr_requests_request_id}, matchingtemp, new PBDataType[]{PBDataType.Long}, SqlTransaction);
                        action_count = (PBLong) matchingtemp[0];
                    }
                    //**** Code Entry End
                    if ((bool)(action_count > (PBLong)new PBInt(0)))
                    {
                        with_action = new PBString("Y");
                    }
                    else
                    {
                        with_action = new PBString("N");
                    }
                    item.with_action = with_action;
                    // item_count is incremented first, so entries fill the result array from index
                    // 1.
                    item_count++;
                    ((PBArray)return_data.request_search_dets)[return_data.request_search_dets.Extend((int)item_count)] = (c__action_intray_details) PBSystemFunctions.PBClone((PBPowerObject) item);
                }
            }
            while ((bool)(sqlcode_ == (PBLong)new PBInt(0)));
            // Closed once the fetch loop ends, before the transactions are stopped.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i_cursor);
            // sqlca is stopped only when the login message does not contain "database".
            // SqlTransaction is always stopped.
            pos_ = PBSystemFunctions.Pos(message, new PBString("database"));
            if ((bool)(pos_ == (PBLong)new PBInt(0)))
            {
                Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, SqlTransaction);
        }
        // The same object is returned on both paths; after a failed login its request list is
        // empty.
        return return_data;
    }

    /// <summary>
    /// Builds count output descriptors, one per output value, each created with false.
    /// </summary>
    private static Sybase.PowerBuilder.DB.DBOutputVarInfo[] NewSearchOutputInfo(int count)
    {
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[count];
        for (int index = 0; index < count; index++)
        {
            output_info[index] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        }
        return output_info;
    }

    /// <summary>
    /// statement_parts are the SQL text pieces around each input value, so n inputs need n + 1
    /// parts; the sr_request_fncts lookup has three inputs and four parts. Callers read the
    /// selected values back from the same outputs array after the call, and types must match
    /// outputs position by position.
    /// </summary>
    private static void SelectSearchValues(string[] statement_parts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types, Sybase.PowerBuilder.PBTransaction transaction)
    {
        Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(statement_parts, inputs), NewSearchOutputInfo(outputs.Length));
        // Select receives a separate array of the same input values; inputs may be null when the
        // statement has no parameters.
        IPBValue[] select_inputs = inputs == null ? null : (IPBValue[])inputs.Clone();
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, statement, select_inputs, outputs, types, transaction);
    }

    /// <summary>
    /// Fetches the next row of an already opened cursor into outputs. Callers check sqlca.SQLCode
    /// afterwards to tell a row from end of data.
    /// </summary>
    private static void FetchSearchValues(Sybase.PowerBuilder.DB.DBCursor cursor, IPBValue[] outputs, PBDataType[] types)
    {
        Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(NewSearchOutputInfo(outputs.Length), Sybase.PowerBuilder.DB.DBFetchDirection.Next);
        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor, statement, types, outputs);
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside a quoted SQL literal; O'Brien becomes
    /// O''Brien. A null reference or a null Value is returned unchanged.
    /// </summary>
    private static PBString QuoteSearchValue(PBString value)
    {
        if ((object)value == null || value.Value == null)
        {
            return value;
        }
        return new PBString(value.Value.Replace("'", "''"));
    }

}
