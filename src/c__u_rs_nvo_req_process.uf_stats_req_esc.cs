/*
 * Records one escalation of a service request in a set of daily summary tables. It first reads the
 * request's row from sr_requests, and every later key comes from that row, so this read must come
 * first. It then visits the provider, service, centre, div/dep structure, client name-type,
 * locality and officer summaries, the officer summary twice. For each one it selects the seven
 * counters of the matching row and, only when a row was found, hands them to the matching
 * uf_upd_sr_sum_* method with the escalated count raised by one. It finishes by calling
 * uf_upd_sr_requests_6 with the request id and "Y".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__u_rs_nvo_req_process:PBNonVisualObject
{
/// <summary>
/// a_req_id is the request_id of the sr_requests row to count; nothing is returned, and each
/// summary table is handled on its own, so a missing row in one table does not stop the others.
/// </summary>
public virtual void uf_stats_req_esc (PBLong a_req_id)
{
    // Receives the sqlca SQLCode after each counter select; only the value 0, a fetched row, leads
    // to an update call.
    PBLong li_sql_code = new PBLong ();
    PBLong li_req_id;
    PBLong li_name_id = new PBLong ();
    PBLong li_address_id = new PBLong ();
    PBLong li_location_id = new PBLong ();
    PBLong li_loc_address_id = new PBLong ();
    // The new escalated count handed to each update method, for example 4 read from ESCALATED_NO
    // gives 5.
    PBLong li_total = new PBLong ();
    // These seven counters are reused as the output slots of every summary select, so each select
    // overwrites all seven before the following update reads them.
    PBLong li_call_no = new PBLong ();
    PBLong li_refer_no = new PBLong ();
    PBLong li_count_no = new PBLong ();
    PBLong li_open_no = new PBLong ();
    PBLong li_closed_no = new PBLong ();
    PBLong li_out_time_no = new PBLong ();
    PBLong li_escalated_no = new PBLong ();
    // Constant 1 added to the escalated count of each summary row that is found.
    PBLong li_one = new PBLong ();
    PBLong li_street_id = new PBLong ();
    PBString ls_provider_no = new PBString ();
    PBString ls_service_code = new PBString ();
    PBString ls_request_code = new PBString ();
    PBString ls_responsible_code = new PBString ();
    PBString ls_action_code = new PBString ();
    PBString ls_received_code = new PBString ();
    PBString ls_received_by = new PBString ();
    PBString ls_req_finalised_ind = new PBString ();
    PBString ls_function_code = new PBString ();
    PBString ls_actioned_by_code = new PBString ();
    PBString ls_centre_code = new PBString ();
    PBString ls_count_only = new PBString ();
    // Filled from the request's in_time_ind column, despite the out-time name.
    PBString ls_out_tim_ind = new PBString ();
    PBString ls_esc_ind = new PBString ();
    PBString ls_postcode1 = new PBString ();
    // Filled from the request's div_code column and used with the next variable as the key of
    // sr_sum_structure.
    PBString ls_api_function_ind = new PBString ();
    // Filled from the request's dep_code column.
    PBString ls_api_location_ind = new PBString ();
    // Set to "Y" and passed to uf_upd_sr_requests_6 as the last step.
    PBString ls_en_provider_no = new PBString ();
    PBString ls_finalised_ind = new PBString ();
    PBString ls_type = new PBString ();
    // Locality code found through the address, street and locality chain; it stays null when any
    // link of that chain is missing.
    PBString ls_location_code = new PBString ();
    // Despite its name, it holds the request's request_date and is bound as sum_date in every
    // summary key, so the counters raised are those of that date rather than of today.
    PBDateTime ld_curr_date = new PBDateTime ();
    // Runtime handle taken from the current session before each statement and passed to
    // PBSQL.Select.
    IntPtr lp_rtthis;
    DBStatement ldb_select;

    // Copies the argument so that the first select binds this local as its request_id value.
    li_req_id = a_req_id;
    ls_en_provider_no = new PBString ("Y");
    ls_finalised_ind = new PBString ("N");

    // The 18 output slots must stay in the same order as the 18 selected columns and the 18
    // entries of ipbTypes, because the values are read back from ipbArgs by position.
    IPBValue[] ipbArgs = new IPBValue[18] {ld_curr_date,
                                     ls_service_code,
                                     ls_request_code,
                                     ls_provider_no,
                                     li_address_id,
                                     li_name_id,
                                     ls_responsible_code,
                                     ls_received_code,
                                     ls_received_by,
                                     ls_req_finalised_ind,
                                     ls_function_code,
                                     ls_centre_code,
                                     li_location_id,
                                     ls_count_only,
                                     ls_out_tim_ind,
                                     ls_esc_ind,
                                     ls_api_function_ind,
                                     ls_api_location_ind};
    lp_rtthis = PBSession.CurrentSession.rtthis;
    // The string fragments alternate with the bound values, so the text after "request_id = " is
    // followed by li_req_id. The statement carries one DBOutputVarInfo for each of the 18 columns.
    ldb_select = new DBStatement(new DBStatement(new string[] {"select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " "},new IPBValue[] {li_req_id}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
    PBDataType[] ipbTypes = new PBDataType[18] {PBDataType.DateTime,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.Long,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String,
                                         PBDataType.String};
    // Runs the select on the application's sqlca; the fetched values are then read back out of
    // ipbArgs.
    PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {li_req_id}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
    // Position 0 is request_date, and from here on it serves as the summary date for every table.
    ld_curr_date = (PBDateTime)ipbArgs [0];
    ls_service_code = (PBString)ipbArgs [1];
    ls_request_code = (PBString)ipbArgs [2];
    ls_provider_no = (PBString)ipbArgs [3];
    li_address_id = (PBLong)ipbArgs [4];
    li_name_id = (PBLong)ipbArgs [5];
    ls_responsible_code = (PBString)ipbArgs [6];
    ls_received_code = (PBString)ipbArgs [7];
    ls_received_by = (PBString)ipbArgs [8];
    ls_req_finalised_ind = (PBString)ipbArgs [9];
    ls_function_code = (PBString)ipbArgs [10];
    ls_centre_code = (PBString)ipbArgs [11];
    li_location_id = (PBLong)ipbArgs [12];
    ls_count_only = (PBString)ipbArgs [13];
    // Position 14 is the in_time_ind column and positions 16 and 17 are div_code and dep_code, so
    // the column order in the select text governs these assignments.
    ls_out_tim_ind = (PBString)ipbArgs [14];
    ls_esc_ind = (PBString)ipbArgs [15];
    ls_api_function_ind = (PBString)ipbArgs [16];
    ls_api_location_ind = (PBString)ipbArgs [17];
    // A null function_code becomes a single space, because function_code is part of every summary
    // key and a null bound value never matches under SQL equality.
    if ((bool)(PBSystemFunctions.IsNull (ls_function_code))) {
        ls_function_code = new PBString (" ");
    }
    // li_one is set once here and added to every escalated count below.
    li_one = (PBLong)(new PBInt (1));

    // Provider summary: its key is provider_no, service_code, request_code, function_code and
    // sum_date.
    ipbArgs = new IPBValue[7] {li_call_no,
                                     li_refer_no,
                                     li_count_no,
                                     li_open_no,
                                     li_closed_no,
                                     li_out_time_no,
                                     li_escalated_no};
    lp_rtthis = PBSession.CurrentSession.rtthis;
    // The bound values follow the order of the WHERE fragments, so swapping two entries in the
    // value list would compare the wrong columns.
    ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_provider    WHERE (provider_no = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"},new IPBValue[] {ls_provider_no,ls_service_code,ls_request_code,ls_function_code,ld_curr_date}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
    ipbTypes = new PBDataType[7] {PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long};
    // The same value list is passed again to Select and has to match the one built into the
    // statement.
    PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_provider_no,ls_service_code,ls_request_code,ls_function_code,ld_curr_date}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
    li_call_no = (PBLong)ipbArgs [0];
    li_refer_no = (PBLong)ipbArgs [1];
    li_count_no = (PBLong)ipbArgs [2];
    li_open_no = (PBLong)ipbArgs [3];
    li_closed_no = (PBLong)ipbArgs [4];
    li_out_time_no = (PBLong)ipbArgs [5];
    li_escalated_no = (PBLong)ipbArgs [6];
    // In PowerBuilder, SQLCode 0 means a row was fetched, 100 means no row and -1 an error; only 0
    // leads to an update.
    li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
    if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
        // Example: CALL_NO 10 and ESCALATED_NO 2 give li_total 3, while CALL_NO stays 10.
        li_total = li_escalated_no + li_one;
        // The six other counters are passed back unchanged, with li_total in the last place, where
        // ESCALATED_NO was read.
        uf_upd_sr_sum_provider (ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ld_curr_date, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
    }

    // Service summary: the same key as the provider summary but without provider_no. The counters
    // from the provider step are overwritten by this select.
    ipbArgs = new IPBValue[7] {li_call_no,
                                     li_refer_no,
                                     li_count_no,
                                     li_open_no,
                                     li_closed_no,
                                     li_out_time_no,
                                     li_escalated_no};
    lp_rtthis = PBSession.CurrentSession.rtthis;
    ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_service    WHERE (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"},new IPBValue[] {ls_service_code,ls_request_code,ls_function_code,ld_curr_date}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
    ipbTypes = new PBDataType[7] {PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long};
    PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_service_code,ls_request_code,ls_function_code,ld_curr_date}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
    li_call_no = (PBLong)ipbArgs [0];
    li_refer_no = (PBLong)ipbArgs [1];
    li_count_no = (PBLong)ipbArgs [2];
    li_open_no = (PBLong)ipbArgs [3];
    li_closed_no = (PBLong)ipbArgs [4];
    li_out_time_no = (PBLong)ipbArgs [5];
    li_escalated_no = (PBLong)ipbArgs [6];
    li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
    // As with the provider summary, an update is made only when SQLCode is 0.
    if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
        li_total = li_escalated_no + li_one;
        uf_upd_sr_sum_service (ls_service_code, ls_request_code, ls_function_code, ld_curr_date, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
    }

    // Centre summary, keyed by the request's centre_code together with the date, service, request
    // and function codes.
    ipbArgs = new IPBValue[7] {li_call_no,
                                     li_refer_no,
                                     li_count_no,
                                     li_open_no,
                                     li_closed_no,
                                     li_out_time_no,
                                     li_escalated_no};
    lp_rtthis = PBSession.CurrentSession.rtthis;
    // The WHERE order here puts sum_date second, and the bound value list follows that order.
    ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_centre    WHERE (centre_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"},new IPBValue[] {ls_centre_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
    ipbTypes = new PBDataType[7] {PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long};
    PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_centre_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
    li_call_no = (PBLong)ipbArgs [0];
    li_refer_no = (PBLong)ipbArgs [1];
    li_count_no = (PBLong)ipbArgs [2];
    li_open_no = (PBLong)ipbArgs [3];
    li_closed_no = (PBLong)ipbArgs [4];
    li_out_time_no = (PBLong)ipbArgs [5];
    li_escalated_no = (PBLong)ipbArgs [6];
    li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
    if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
        li_total = li_escalated_no + li_one;
        // uf_upd_sr_sum_centre takes centre_code and the date first, matching the order of this
        // table's key.
        uf_upd_sr_sum_centre (ls_centre_code, ld_curr_date, ls_service_code, ls_request_code, ls_function_code, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
    }

    // Structure summary, keyed by the request's div_code and dep_code, which are held in
    // ls_api_function_ind and ls_api_location_ind.
    ipbArgs = new IPBValue[7] {li_call_no,
                                     li_refer_no,
                                     li_count_no,
                                     li_open_no,
                                     li_closed_no,
                                     li_out_time_no,
                                     li_escalated_no};
    lp_rtthis = PBSession.CurrentSession.rtthis;
    // div_code is bound to ls_api_function_ind and dep_code to ls_api_location_ind, following the
    // order in which the first select filled them.
    ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_structure    WHERE (div_code = ", ")AND    (dep_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"},new IPBValue[] {ls_api_function_ind,ls_api_location_ind,ld_curr_date,ls_service_code,ls_request_code,ls_function_code}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
    ipbTypes = new PBDataType[7] {PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long};
    PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_api_function_ind,ls_api_location_ind,ld_curr_date,ls_service_code,ls_request_code,ls_function_code}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
    li_call_no = (PBLong)ipbArgs [0];
    li_refer_no = (PBLong)ipbArgs [1];
    li_count_no = (PBLong)ipbArgs [2];
    li_open_no = (PBLong)ipbArgs [3];
    li_closed_no = (PBLong)ipbArgs [4];
    li_out_time_no = (PBLong)ipbArgs [5];
    li_escalated_no = (PBLong)ipbArgs [6];
    li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
    if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
        li_total = li_escalated_no + li_one;
        // The div and dep values come first here as well, then the date and the three codes.
        uf_upd_sr_sum_structure (ls_api_function_ind, ls_api_location_ind, ld_curr_date, ls_service_code, ls_request_code, ls_function_code, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
    }

    // The client summary is skipped when the request has no name_id, either null or 0. The |
    // operator evaluates both tests.
    if ((bool)(PBSystemFunctions.IsNull (li_name_id) | li_name_id == (PBLong)(new PBInt (0)))) {
    } else {

        // Looks up the client's name_type, which is the client summary's key in place of the name
        // id.
        ipbArgs = new IPBValue[1] {ls_type};
        lp_rtthis = PBSession.CurrentSession.rtthis;
        ldb_select = new DBStatement(new DBStatement(new string[] {"select name_type     from sr_name    where name_id = ", " "},new IPBValue[] {li_name_id}),new DBOutputVarInfo[] {new DBOutputVarInfo (false)});
        ipbTypes = new PBDataType[1] {PBDataType.String};
        PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {li_name_id}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
        ls_type = (PBString)ipbArgs [0];

        // A missing name_type becomes an empty string, so the client summary row keyed by "" is
        // used rather than a null key that could match nothing.
        if ((bool)(PBSystemFunctions.IsNull (ls_type))) {
            ls_type = new PBString ("");
        }

        // Client summary, keyed by name_type, date, service, request and function codes.
        ipbArgs = new IPBValue[7] {li_call_no,
                                         li_refer_no,
                                         li_count_no,
                                         li_open_no,
                                         li_closed_no,
                                         li_out_time_no,
                                         li_escalated_no};
        lp_rtthis = PBSession.CurrentSession.rtthis;
        ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_client    WHERE (name_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"},new IPBValue[] {ls_type,ld_curr_date,ls_service_code,ls_request_code,ls_function_code}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
        ipbTypes = new PBDataType[7] {PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long};
        PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_type,ld_curr_date,ls_service_code,ls_request_code,ls_function_code}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
        li_call_no = (PBLong)ipbArgs [0];
        li_refer_no = (PBLong)ipbArgs [1];
        li_count_no = (PBLong)ipbArgs [2];
        li_open_no = (PBLong)ipbArgs [3];
        li_closed_no = (PBLong)ipbArgs [4];
        li_out_time_no = (PBLong)ipbArgs [5];
        li_escalated_no = (PBLong)ipbArgs [6];
        li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
        // As elsewhere, the client row is updated only when a row was fetched.
        if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
            li_total = li_escalated_no + li_one;
            uf_upd_sr_sum_client (ls_type, ld_curr_date, ls_service_code, ls_request_code, ls_function_code, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
        }
    }

    // Resets the locality inputs before the lookup chain, so that a skipped or empty chain leaves
    // the locality code null and the locality step below is skipped.
    ls_location_code.SetNull ();
    ls_postcode1.SetNull ();
    li_loc_address_id = (PBLong)(new PBInt (0));
    li_street_id = (PBLong)(new PBInt (0));
    // location_id is preferred over address_id. For example, location_id 0 with address_id 1234
    // gives li_loc_address_id 1234, while a nonzero location_id wins whatever address_id holds.
    if ((bool)(PBSystemFunctions.IsNull (li_location_id) | li_location_id == (PBLong)(new PBInt (0)))) {
        if ((bool)(PBSystemFunctions.IsNull (li_address_id) | li_address_id == (PBLong)(new PBInt (0)))) {
        } else {
            li_loc_address_id = li_address_id;
        }
    } else {
        li_loc_address_id = li_location_id;
    }

    // With neither id present, li_loc_address_id stays 0 and no lookup is made.
    if ((bool)(li_loc_address_id == (PBLong)(new PBInt (0)))) {
    } else {

        ipbArgs = new IPBValue[1] {li_street_id};
        lp_rtthis = PBSession.CurrentSession.rtthis;
        // The chosen id is looked up as an address_id in sr_address, for both a location and an
        // address.
        ldb_select = new DBStatement(new DBStatement(new string[] {"select street_id     from sr_address    where address_id = ", " "},new IPBValue[] {li_loc_address_id}),new DBOutputVarInfo[] {new DBOutputVarInfo (false)});
        ipbTypes = new PBDataType[1] {PBDataType.Long};
        PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {li_loc_address_id}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
        li_street_id = (PBLong)ipbArgs [0];

        // A null or zero street_id ends the chain, leaving the locality code null.
        if ((bool)(PBSystemFunctions.IsNull (li_street_id) | li_street_id == (PBLong)(new PBInt (0)))) {
        } else {

            ipbArgs = new IPBValue[1] {ls_location_code};
            lp_rtthis = PBSession.CurrentSession.rtthis;
            // Maps the street to its locality_code.
            ldb_select = new DBStatement(new DBStatement(new string[] {"select locality_code     from sr_street_detail    where street_id = ", " "},new IPBValue[] {li_street_id}),new DBOutputVarInfo[] {new DBOutputVarInfo (false)});
            ipbTypes = new PBDataType[1] {PBDataType.String};
            PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {li_street_id}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
            ls_location_code = (PBString)ipbArgs [0];

            // A null or empty locality code ends the chain before the postcode lookup.
            if ((bool)(PBSystemFunctions.IsNull (ls_location_code) | ls_location_code == new PBString (""))) {
            } else {

                ipbArgs = new IPBValue[1] {ls_postcode1};
                lp_rtthis = PBSession.CurrentSession.rtthis;
                // Fetches the locality's postcode, which becomes part of the locality summary key.
                ldb_select = new DBStatement(new DBStatement(new string[] {"select postcode     from sr_locality    where locality_code = ", " "},new IPBValue[] {ls_location_code}),new DBOutputVarInfo[] {new DBOutputVarInfo (false)});
                ipbTypes = new PBDataType[1] {PBDataType.String};
                PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_location_code}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
                ls_postcode1 = (PBString)ipbArgs [0];
            }
        }
    }

    // The locality summary is updated only when the chain produced a non-empty locality code.
    if ((bool)(PBSystemFunctions.IsNull (ls_location_code) | ls_location_code == new PBString (""))) {
    } else {

        // A null postcode becomes "" so the postcode part of the key can still match a row.
        if ((bool)(PBSystemFunctions.IsNull (ls_postcode1))) {
            ls_postcode1 = new PBString ("");
        }

        ipbArgs = new IPBValue[7] {li_call_no,
                                         li_refer_no,
                                         li_count_no,
                                         li_open_no,
                                         li_closed_no,
                                         li_out_time_no,
                                         li_escalated_no};
        lp_rtthis = PBSession.CurrentSession.rtthis;
        // Key: locality_code, date, service, request and function codes, plus postcode.
        ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_locality    WHERE (locality_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (postcode = ", ")"},new IPBValue[] {ls_location_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code,ls_postcode1}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
        ipbTypes = new PBDataType[7] {PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long,
                                             PBDataType.Long};
        PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_location_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code,ls_postcode1}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
        li_call_no = (PBLong)ipbArgs [0];
        li_refer_no = (PBLong)ipbArgs [1];
        li_count_no = (PBLong)ipbArgs [2];
        li_open_no = (PBLong)ipbArgs [3];
        li_closed_no = (PBLong)ipbArgs [4];
        li_out_time_no = (PBLong)ipbArgs [5];
        li_escalated_no = (PBLong)ipbArgs [6];
        li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
        if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
            li_total = li_escalated_no + li_one;
            // The postcode is passed after function_code and before the counters, in the same
            // place it holds in the key.
            uf_upd_sr_sum_locality (ls_location_code, ld_curr_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode1, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
        }
    }

    // Officer summary for the officer who received the request, recorded with type "I" and action
    // "INPUT".
    ls_actioned_by_code = new PBString ("I");
    ls_action_code = new PBString ("INPUT");

    ipbArgs = new IPBValue[7] {li_call_no,
                                     li_refer_no,
                                     li_count_no,
                                     li_open_no,
                                     li_closed_no,
                                     li_out_time_no,
                                     li_escalated_no};
    lp_rtthis = PBSession.CurrentSession.rtthis;
    // Binds ls_received_by as officer_code; officer_type and action_code keep the input and
    // response rows apart within the same table.
    ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"},new IPBValue[] {ls_received_by,ls_actioned_by_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code,ls_action_code}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
    ipbTypes = new PBDataType[7] {PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long};
    PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_received_by,ls_actioned_by_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code,ls_action_code}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
    li_call_no = (PBLong)ipbArgs [0];
    li_refer_no = (PBLong)ipbArgs [1];
    li_count_no = (PBLong)ipbArgs [2];
    li_open_no = (PBLong)ipbArgs [3];
    li_closed_no = (PBLong)ipbArgs [4];
    li_out_time_no = (PBLong)ipbArgs [5];
    li_escalated_no = (PBLong)ipbArgs [6];
    li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
    // The input officer's row is updated only when it exists.
    if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
        li_total = li_escalated_no + li_one;
        uf_upd_sr_sum_officer (ls_received_by, ls_actioned_by_code, ld_curr_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
    }

    // A second pass over sr_sum_officer for the responsible officer, recorded with type "R" and
    // action "RESPONSE". These values replace the input ones before the statement is built.
    ls_actioned_by_code = new PBString ("R");
    ls_action_code = new PBString ("RESPONSE");

    ipbArgs = new IPBValue[7] {li_call_no,
                                     li_refer_no,
                                     li_count_no,
                                     li_open_no,
                                     li_closed_no,
                                     li_out_time_no,
                                     li_escalated_no};
    lp_rtthis = PBSession.CurrentSession.rtthis;
    // Same query as the input pass, but officer_code is bound to ls_responsible_code.
    ldb_select = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"},new IPBValue[] {ls_responsible_code,ls_actioned_by_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code,ls_action_code}),new DBOutputVarInfo[] {new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false),new DBOutputVarInfo (false)});
    ipbTypes = new PBDataType[7] {PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long,
                                         PBDataType.Long};
    PBSQL.Select (lp_rtthis, ldb_select, new IPBValue[] {ls_responsible_code,ls_actioned_by_code,ld_curr_date,ls_service_code,ls_request_code,ls_function_code,ls_action_code}, ipbArgs, ipbTypes, c__traveller.GetCurrentApplication ().sqlca);
    li_call_no = (PBLong)ipbArgs [0];
    li_refer_no = (PBLong)ipbArgs [1];
    li_count_no = (PBLong)ipbArgs [2];
    li_open_no = (PBLong)ipbArgs [3];
    li_closed_no = (PBLong)ipbArgs [4];
    li_out_time_no = (PBLong)ipbArgs [5];
    li_escalated_no = (PBLong)ipbArgs [6];
    li_sql_code = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
    // The responsible officer's row is updated only when it exists, independently of the input
    // officer's row.
    if ((bool)(li_sql_code == (PBLong)(new PBInt (0)))) {
        li_total = li_escalated_no + li_one;
        uf_upd_sr_sum_officer (ls_responsible_code, ls_actioned_by_code, ld_curr_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code, li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_total);
    }

    // Runs last and does not depend on whether any summary row was found, passing the request id
    // and the "Y" set at the start.
    uf_upd_sr_requests_6 (li_req_id, ls_en_provider_no);
}
}
