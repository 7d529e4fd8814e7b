/*
 * Looks up past service requests recorded against a street address for a web caller, after
 * checking the caller's login. A failed login returns at once, carrying only the login status and
 * message. Otherwise the method reads settings from the ini file and parameter tables. It then
 * adds optional address, date-window and address-type clauses to a fixed query, pushing one
 * positional value into lv_params for each "?" it adds. It opens the query as a cursor on the
 * application's main transaction. For each fetched row it fills one detail entry and looks up the
 * service name on a second transaction, sqlsaa, which copies the main connection settings and is
 * stopped after the cursor closes.
 */
using System;
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject {
    
    #region Functions
    /// <summary>
    /// Takes the caller's credentials plus five optional address parts. A null or empty address
    /// part adds no filter, so leaving them all blank searches every address, still limited by the
    /// date, open/closed and address-type rules below.
    /// </summary>
    [PBFunction("ws_get_address_history", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__address_history_list ws_get_address_history(PBString user_id, PBString password, PBString house_no, PBString house_suffix, PBString street_name, PBString street_type, PBString locality)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong ll_history_days = PBLong.DefaultValue;
        PBLong ll_additional_days = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        // One-based count of rows fetched so far. It is also the position in address_history_dets
        // that the current row is written to.
        PBLong ll_counter = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString ls_entity = PBString.DefaultValue;
        PBString ls_action = PBString.DefaultValue;
        PBString ls_system_code = PBString.DefaultValue;
        PBString ls_closed_days = PBString.DefaultValue;
        PBString ls_addr_type = PBString.DefaultValue;
        PBString ls_address_type_new = PBString.DefaultValue;
        PBString ls_address_type_list = PBString.DefaultValue;
        PBString ls_address_type_curr = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        // Collects the " and (...)" filter clauses that are spliced between the fixed WHERE
        // conditions and the ORDER BY of the main query.
        PBString ls_sqlins = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_house_number = PBString.DefaultValue;
        PBString ls_house_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_service_name = PBString.DefaultValue;
        PBString ls_request_name = PBString.DefaultValue;
        PBString ls_function_name = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDate ld_end_date = PBDate.DefaultValue;
        PBDate ld_start_date = PBDate.DefaultValue;
        PBDateTime ldt_request_date = PBDateTime.DefaultValue;
        PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
        PBTransaction sqlsaa = null;
        // Created before the login check so that the early-return path has an object to carry the
        // status and message back.
        c__address_history_list request_list = (c__address_history_list)CreateInstance(typeof(c__address_history_list));
        c__login_result login_result = (c__login_result)CreateInstance(typeof(c__login_result));
        DBCursor dbc_address_hist = null;
        IPBValue[] lv_outputs;
        // Values for the "?" placeholders, matched by position. Entries must be added in exactly
        // the order their clauses are added to ls_sqlins, or values bind to the wrong columns.
        List<IPBValue> lv_params = new List<IPBValue>();
        
        // Check user_id and password
        login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id, password));
        lb_validated = login_result.validated;
        ws_status = login_result.ws_status;
        ws_message = login_result.ws_message;
        
        // On a failed login no database work is done; the list goes back with the login's status
        // and message and no detail entries.
        if (!lb_validated)
        {
            request_list.ws_status = ws_status;
            request_list.ws_message = ws_message;
            return request_list;
        }
        
        // A second transaction object, given the same DBMS, database, login and DBParm as the
        // application's main transaction. The per-row service-name lookup runs on it, not on the
        // connection the cursor is open on.
        sqlsaa = (PBTransaction) CreateInstance(typeof(PBTransaction));
        sqlsaa.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        sqlsaa.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        sqlsaa.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        sqlsaa.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        sqlsaa.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlsaa, c__traveller.GetCurrentApplication().FreeDBLibraries);
        
        // Ini value APPLICATION/SYSTEMTYPE, default "S". It selects which sr_site_setup row is
        // read next.
        ls_system_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
        
        // Both dates start null, meaning no date window. They are set only when the ini setting
        // below gives a positive whole number.
        ld_end_date.SetNull();
        ld_start_date.SetNull();
        
        lv_outputs = new IPBValue[] { ls_entity, ls_action };
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select t_entity,t_actn " + "    from sr_site_setup " + "   where system_code = ", " "}, new IPBValue[] { ls_system_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] { ls_system_code}, lv_outputs, new PBDataType[] { PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_entity = (PBString) lv_outputs[0];
        ls_action = (PBString) lv_outputs[1];
        
        // get request defaults
        lv_outputs = new IPBValue[] { ls_address_type_new, ls_address_type_list, ls_address_type_curr };
        // Reads sr_parameters with no WHERE clause. The list and current address-type codes it
        // returns feed the address-type filter further down.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select wb_ntype,wb_ltype,wb_atype " + "    from sr_parameters "}, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, lv_outputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_address_type_new = (PBString) lv_outputs[0];
        ls_address_type_list = (PBString) lv_outputs[1];
        ls_address_type_curr = (PBString) lv_outputs[2];
        
        // Check ini setup for history search days
        ls_closed_days = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("application"), new PBString("HistorySearchOpenClosed"), new PBString("0"));
        
        // Ini value HistoryAddrType, default "B". "L", "C" and "B" are handled below; any other
        // value adds no address-type filter.
        ls_addr_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("HistoryAddrType"), new PBString("B"));
        
        // A non-numeric value, or one of zero or less, leaves both dates null. For example, "3"
        // passes: 3 * 30 = 90 days, so the window runs from today minus 90 days up to today.
        if ((bool) (PBSystemFunctions.IsNumber(ls_closed_days) & PBSystemFunctions.Long((PBAny) ls_closed_days) > (PBLong) new PBInt(0)))
        {
            ll_history_days = PBSystemFunctions.Long((PBAny) ls_closed_days);
            ll_additional_days = ll_history_days * (PBLong) new PBInt(30);
            ld_end_date = PBSystemFunctions.Today();
            ld_start_date = PBSystemFunctions.RelativeDate(ld_end_date, (PBInt) (-ll_additional_days));
        }
        
        // Each non-empty address part adds one equality clause and one parameter. For example,
        // house_no "12" and street_name "High" produce two clauses, and lv_params becomes ["12",
        // "High"] in that order.
        if (!(bool) (PBSystemFunctions.IsNull((PBAny) house_no) | house_no == new PBString("")))
        {
            ls_sqlins += new PBString(" and (sr_new_address.house_number = ?)");
            lv_params.Add(house_no);
        }
        
        if (!(bool) (PBSystemFunctions.IsNull((PBAny) house_suffix) | house_suffix == new PBString("")))
        {
            ls_sqlins += new PBString(" and (sr_new_address.house_no_suffix = ?)");
            lv_params.Add(house_suffix);
        }
        
        if (!(bool) (PBSystemFunctions.IsNull((PBAny) street_name) | street_name == new PBString("")))
        {
            ls_sqlins += new PBString(" and (sr_new_address.street_name = ?)");
            lv_params.Add(street_name);
        }
        
        if (!(bool) (PBSystemFunctions.IsNull((PBAny) street_type) | street_type == new PBString("")))
        {
            ls_sqlins += new PBString(" and (sr_new_address.type_name = ?)");
            lv_params.Add(street_type);
        }
        
        if (!(bool) (PBSystemFunctions.IsNull((PBAny) locality) | locality == new PBString("")))
        {
            ls_sqlins += new PBString(" and (sr_new_address.locality_name = ?)");
            lv_params.Add(locality);
        }
        
        // Restricted by open/closed date
        if (!(bool) PBSystemFunctions.IsNull((PBAny) ld_start_date))
        {
            // The dates are written into the SQL text as dd-mmm-yyyy literals, not as "?"
            // placeholders, so these two clauses add nothing to lv_params.
            ls_sqlins += new PBString(" and (sr_requests.request_date >= '") + PBSystemFunctions.String((PBAny) ld_start_date, new PBString("dd-mmm-yyyy")) + new PBString("')");
        }
        
        if (!(bool) PBSystemFunctions.IsNull((PBAny) ld_end_date))
        {
            ls_sqlins += new PBString(" and (sr_requests.request_date <= '") + PBSystemFunctions.String((PBAny) ld_end_date, new PBString("dd-mmm-yyyy")) + new PBString("')");
        }
        
        // With no date window, only requests whose finalised_ind is 'N' are returned. With a
        // window, requests are returned whatever their finalised_ind.
        if ((bool) (PBSystemFunctions.IsNull((PBAny) ld_start_date) & PBSystemFunctions.IsNull((PBAny) ld_end_date)))
        {
            ls_sqlins += new PBString(" and (sr_requests.finalised_ind = 'N')");
        }
        
        // Restricted by request address type
        if ((bool) (ls_addr_type == new PBString("L")))
        {
            ls_sqlins += new PBString(" and (sr_req_addrs.address_type = ?)");
            lv_params.Add(ls_address_type_list);
        } else {
            if ((bool) (ls_addr_type == new PBString("C")))
            {
                ls_sqlins += new PBString(" and (sr_req_addrs.address_type = ?)");
                lv_params.Add(ls_address_type_curr);
            } else {
                if ((bool) (ls_addr_type == new PBString("B")))
                {
                    ls_sqlins += new PBString(" and ((sr_req_addrs.address_type = ?) or (sr_req_addrs.address_type = ?))");
                    lv_params.Add(ls_address_type_list);
                    lv_params.Add(ls_address_type_curr);
                }
            }
        }
        
        
        // DISTINCT removes repeated rows produced by the joins. The left outer join keeps requests
        // that have no matching sr_request_fncts row; for those, function_name comes back null.
        // Sorting newest first puts the latest request at position 1 of the result.
        ls_sql = new PBString(
            " SELECT DISTINCT sr_requests.service_code," + " sr_requests.request_code," + " sr_requests.function_code," + " sr_requests.request_id," + " sr_requests.request_date," + " sr_requests.booked_date," + " sr_requests.finalised_ind," + " sr_requests.count_only," + " sr_new_address.house_number, " + " sr_new_address.house_no_suffix, " + " sr_new_address.street_name, " + " sr_new_address.type_name," + " sr_new_address.locality_name, " + " sr_new_address.postcode, " + " sr_request_types.request_name, " + " sr_request_fncts.function_name, " + " sr_req_addrs.address_id " + " FROM sr_requests left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code " + "  and sr_requests.request_code = sr_request_fncts.request_code " + "  and sr_requests.function_code = sr_request_fncts.function_code," + "\t sr_req_addrs, " + " sr_new_address, " + " sr_request_types " + " WHERE  ( sr_requests.request_id = sr_req_addrs.request_id ) and " + " ( sr_req_addrs.address_id = sr_new_address.address_id ) and " + " ( sr_requests.service_code = sr_request_types.service_code ) and " + " ( sr_requests.request_code = sr_request_types.request_code )  ") + ls_sqlins + new PBString(" ORDER BY sr_requests.request_date DESC");

        // The cursor uses the application's dynamic staging area sqlsa, which the following
        // Prepare fills with the built statement against the main transaction.
        dbc_address_hist = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
        PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
        if (dbc_address_hist == null)
        {
            dbc_address_hist = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
        }
        
        // Opens the prepared statement with the collected values bound to the "?" marks in order.
        // When no filter added a parameter, null is passed instead of an empty array.
        PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_address_hist, new DBStatement("__DBVARPrefix_c1"), lv_params.Count > 0 ? lv_params.ToArray() : null);
        // Fetches one row per pass. The loop stops on the first fetch that leaves the main
        // transaction's SQLCode nonzero, which happens at the end of the rows or on an error.
        do
        {
            // The order of these output variables, and of the type list in the Fetch, must match
            // the 17 columns of the SELECT exactly.
            lv_outputs = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ll_request_id, ldt_request_date, ldt_booked_date, ls_finalised_ind, ls_count_only, ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode, ls_request_name, ls_function_name, ll_address_id };
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_address_hist, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, lv_outputs);
            ls_service_code = (PBString) lv_outputs[0];
            ls_request_code = (PBString) lv_outputs[1];
            ls_function_code = (PBString) lv_outputs[2];
            ll_request_id = (PBLong) lv_outputs[3];
            ldt_request_date = (PBDateTime) lv_outputs[4];
            ldt_booked_date = (PBDateTime) lv_outputs[5];
            ls_finalised_ind = (PBString) lv_outputs[6];
            ls_count_only = (PBString) lv_outputs[7];
            ls_house_number = (PBString) lv_outputs[8];
            ls_house_suffix = (PBString) lv_outputs[9];
            ls_street_name = (PBString) lv_outputs[10];
            ls_street_type = (PBString) lv_outputs[11];
            ls_locality = (PBString) lv_outputs[12];
            ls_postcode = (PBString) lv_outputs[13];
            ls_request_name = (PBString) lv_outputs[14];
            ls_function_name = (PBString) lv_outputs[15];
            ll_address_id = (PBLong) lv_outputs[16];
            // Only a successful fetch adds an entry, so the last pass, which finds no row, writes
            // nothing.
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                // ll_counter is incremented before use, so entries fill positions 1..n. Every
                // field of the row is written to the entry at position ll_counter. Date() drops
                // the time part of request_date and booked_date, and booked_date is stored as
                // due_date.
                ll_counter++;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).request_id = ll_request_id;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).request_date = PBSystemFunctions.Date((PBAny) ldt_request_date);
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).due_date = PBSystemFunctions.Date((PBAny) ldt_booked_date);
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).count_only = ls_count_only;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).finalised_ind = ls_finalised_ind;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).function_name = ls_function_name;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).request_name = ls_request_name;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).house_number = ls_house_number;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).house_suffix = ls_house_suffix;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).street_name = ls_street_name;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).street_type = ls_street_type;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).locality_name = ls_locality;
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).postcode = ls_postcode;
                lv_outputs = new IPBValue[] { ls_service_name };
                // Looks up the service name on sqlsaa. The loop condition reads the main
                // transaction's SQLCode, so this lookup does not end the fetch loop.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select service_name " + "    from sr_service_types " + "   where service_code = ", " "}, new IPBValue[] { ls_service_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}), new IPBValue[] { ls_service_code}, lv_outputs, new PBDataType[] { PBDataType.String}, sqlsaa);
                ls_service_name = (PBString) lv_outputs[0];
                // A null service name is stored as an empty string.
                if ((bool) PBSystemFunctions.IsNull((PBAny) ls_service_name))
                {
                    ls_service_name = new PBString("");
                }
                
                ((c__address_history_details) ((PBArray) request_list.address_history_dets)[request_list.address_history_dets.Extend((int) ll_counter)]).service_name = ls_service_name;
            }
            
        } while (!(((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))));
        // The cursor is closed before the second transaction is stopped.
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_address_hist);
        PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlsaa);
        
        // Pos returns 0 when "database" is absent from the login message. Only when it is present
        // is the application's main transaction also stopped.
        ll_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
        if ((bool) (ll_pos != (PBLong) new PBInt(0)))
        {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        
        // On the success path the list holds one entry per fetched row and is empty when nothing
        // matched.
        return request_list;
    }
    #endregion
}
