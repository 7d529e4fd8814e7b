/*
 * Builds a service-standard report for a web-service caller from a stored procedure's result rows.
 * Credentials are checked first through f_check_login; when they fail, the returned report carries
 * only the login status and message. When they pass, the method starts a transaction using
 * connection settings copied from the application's sqlca. It turns "ALL" filter values into empty
 * strings, runs rpt_service_standard_report through sqlca, and fetches rows until the fetch status
 * is no longer zero. The first row supplies the report's totals and each later row becomes one
 * details element. The method stops its connections before returning the report.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

    [PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
    public partial class c__ws_merit_request : PBNonVisualObject
    {
        /// <summary>
        /// Always returns a report object and never a null one. On a failed login only ws_status
        /// and ws_message are filled. On a successful login the totals and details hold whatever
        /// the fetch loop produced, and with no rows they stay at their defaults.
        /// </summary>
        [PBFunction("ws_rpt_service_standard", PBModifier.None, PBFunctionType.GlobalFunction)]
        public virtual c__rpt_service_standard_list ws_rpt_service_standard(PBString user_id, PBString password, PBDate start_date, PBDate end_date, PBString report_type, PBString count_only, PBString division_name, PBString department_name, PBString officer_code, PBString service_name, PBString request_name, PBString function_name)
        {
            // These locals are per-row buffers that each fetch overwrites. The exceptions are
            // rpt_pos and det_pos, which count across the whole loop and start from the long
            // default.
            PBLong ws_status = PBLong.DefaultValue, service_standard = PBLong.DefaultValue, intime_closed_cnt = PBLong.DefaultValue, outtime_closed = PBLong.DefaultValue;
            PBLong overdue_less5_closed = PBLong.DefaultValue, overdue_less30_closed = PBLong.DefaultValue, overdue_greater30_closed = PBLong.DefaultValue, rpt_pos = PBLong.DefaultValue;
            PBLong det_pos = PBLong.DefaultValue, total_daysto_complete = PBLong.DefaultValue, grand_total_cnt = PBLong.DefaultValue, avg_days_to_complete = PBLong.DefaultValue;
            PBLong intime_open_cnt = PBLong.DefaultValue, outtime_open_cnt = PBLong.DefaultValue, overdue_less5_open = PBLong.DefaultValue, overdue_less30_open = PBLong.DefaultValue;
            PBLong overdue_greater30_open = PBLong.DefaultValue, l_escalated = PBLong.DefaultValue, ll_pos = PBLong.DefaultValue;
            // The procedure returns the percentages as strings. They are converted into these
            // decimals before being stored, so the string and decimal pairs must stay matched by
            // name.
            PBDecimal percent_insidesla_closed = new PBDecimal(0), percent_out_sla_closed = new PBDecimal(0), percent_inside_sla_open = new PBDecimal(0), percent_outside_sla_closed = new PBDecimal(0);
            PBInt li_cnt = PBInt.DefaultValue;
            PBString ws_message = PBString.DefaultValue, ls_received_datetime = PBString.DefaultValue, ls_due_date = PBString.DefaultValue, l_agree_service = PBString.DefaultValue;
            PBString l_request = PBString.DefaultValue, ls_avg_overdue_days_closed = PBString.DefaultValue, l_div_name = PBString.DefaultValue, ls_percent_insidesla_closed = PBString.DefaultValue;
            PBString ls_percent_out_sla_closed = PBString.DefaultValue, ls_percent_inside_sla_open = PBString.DefaultValue, ls_percent_outside_sla_closed = PBString.DefaultValue;
            PBBoolean lb_validated = PBBoolean.DefaultValue;
            PBDateTime ldt_start_date = PBDateTime.DefaultValue, ldt_end_date = PBDateTime.DefaultValue;
            // The login result created here is replaced by the clone on the next assignment. Only
            // the report list instance created below is the one that gets returned.
            c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            c__rpt_service_standard_list l_rpt_service_standard_list = (c__rpt_service_standard_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__rpt_service_standard_list));

            // The cloned login result supplies the three values that decide the path taken. Its
            // message is also searched for "database" later, which decides whether sqlca is
            // stopped.
            l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validated = l_login_result.validated;
            ws_status = l_login_result.ws_status;
            ws_message = l_login_result.ws_message;
            // A failed login skips all database work, so no transaction is started and none needs
            // to be stopped.
            if (lb_validated == false)
            {
                l_rpt_service_standard_list.ws_message = ws_message;
                l_rpt_service_standard_list.ws_status = ws_status;
            }
            else
            {
                // A separate transaction is built from sqlca's DBMS, Database, ServerName and
                // DBParm, and then started. The procedure call and the fetches below are still
                // issued against sqlca itself.
                PBTransaction _legacySqlTransaction;
                _legacySqlTransaction = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
                _legacySqlTransaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
                _legacySqlTransaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
                _legacySqlTransaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
                _legacySqlTransaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
                PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _legacySqlTransaction, c__traveller.GetCurrentApplication().FreeDBLibraries);
                // Formatting each date as a string and parsing it back gives a datetime at the
                // start of that day. The procedure call below receives the original start_date and
                // end_date parameters.
                ldt_start_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String(start_date, "yyyy-mm-dd")));
                ldt_end_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String(end_date, "yyyy-mm-dd")));
                // Each filter is compared in upper case, so "all", "All" and "ALL" all become an
                // empty string before the call. For example, division_name "all" reaches the
                // procedure as "".
                if (PBSystemFunctions.Upper(report_type) == "ALL")
                    report_type = "";
                if (PBSystemFunctions.Upper(division_name) == "ALL")
                    division_name = "";
                if (PBSystemFunctions.Upper(department_name) == "ALL")
                    department_name = "";
                if (PBSystemFunctions.Upper(service_name) == "ALL")
                    service_name = "";
                if (PBSystemFunctions.Upper(request_name) == "ALL")
                    request_name = "";
                if (PBSystemFunctions.Upper(function_name) == "ALL")
                    function_name = "";
                if (PBSystemFunctions.Upper(officer_code) == "ALL")
                    officer_code = "";
                // count_only has its own sentinel: "A" in either case becomes an empty string. Any
                // other value is passed through unchanged.
                if (PBSystemFunctions.Upper(count_only) == "A")
                    count_only = "";
                DBProc LocalDBConstraintVarrptservicestandard;
                string [] SQLStringrptservicestandard;
                IPBValue [] SQLStringVarrptservicestandard;
                // The 11 text fragments interleave with the 10 values on the next line to form the
                // call "execute rpt_service_standard_report (v1,v2,…,v10)". Adding or reordering a
                // parameter means changing both arrays in step.
                SQLStringrptservicestandard = new string [] { "execute  rpt_service_standard_report (", ",", ",", ",", ",", ",", ",", ",", ",", ",", ")" };
                // The order here is the parameter order the procedure receives: start date, end
                // date, report type, count flag, division, department, officer, service, request,
                // function.
                SQLStringVarrptservicestandard = new IPBValue [] { start_date, end_date, report_type, count_only, division_name, department_name, officer_code, service_name, request_name, function_name };
                // The procedure is bound to sqlca, and the later fetches read its result rows
                // through this same DBProc object.
                LocalDBConstraintVarrptservicestandard = new DBProc("__DBVARPrefix_rptservicestandard", SQLStringrptservicestandard, SQLStringVarrptservicestandard, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Execute(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, LocalDBConstraintVarrptservicestandard);
                // The SQL code right after execution decides whether any fetching happens. Zero
                // means the procedure ran; any other value skips straight to the cleanup steps.
                li_cnt = (PBInt)c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if (li_cnt == (PBInt)0)
                {
                    // Fetching is done in a post-tested loop. It keeps going while sqlca reports
                    // zero after a fetch, so the fetch that returns no row ends the loop without
                    // that row being processed.
                    do
                    {
                        IPBValue [] SQLValue;
                        // These 25 slots are positional. Slot n receives column n of the
                        // procedure's result, so their order must match the type list in the fetch
                        // call and the copy-back assignments below.
                        SQLValue = new IPBValue [] { l_agree_service, l_request, l_div_name, grand_total_cnt, service_standard, intime_closed_cnt, outtime_closed, overdue_less5_closed, overdue_less30_closed, overdue_greater30_closed, ls_percent_insidesla_closed, ls_percent_out_sla_closed, total_daysto_complete, avg_days_to_complete, intime_open_cnt, outtime_open_cnt, overdue_less5_open, overdue_less30_open, overdue_greater30_open, ls_percent_inside_sla_open, ls_percent_outside_sla_closed, l_escalated, ls_avg_overdue_days_closed, ls_received_datetime, ls_due_date };
                        // One output descriptor per fetched column. The count of 25 must equal the
                        // lengths of SQLValue and of the type array.
                        DBOutputVarInfo [] LocalOutputVarrptservicestandard = new DBOutputVarInfo [25];
                        LocalOutputVarrptservicestandard[0] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[1] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[2] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[3] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[4] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[5] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[6] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[7] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[8] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[9] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[10] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[11] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[12] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[13] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[14] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[15] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[16] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[17] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[18] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[19] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[20] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[21] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[22] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[23] = new DBOutputVarInfo(false);
                        LocalOutputVarrptservicestandard[24] = new DBOutputVarInfo(false);
                        DBStatement LocalDBStatement = new DBStatement(LocalOutputVarrptservicestandard, DBFetchDirection.Next);
                        // The type array tells the fetch how to read each column. Three strings
                        // come first, then seven longs, two strings, seven longs, two strings, a
                        // long and three strings, matching slots 0 through 24.
                        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, LocalDBConstraintVarrptservicestandard, LocalDBStatement, new PBDataType [] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, SQLValue);
                        // The fetched values come back in the SQLValue array rather than in the
                        // named locals. Each one is copied out by index and cast to the type
                        // declared for that slot.
                        l_agree_service = (PBString)SQLValue[0];
                        l_request = (PBString)SQLValue[1];
                        l_div_name = (PBString)SQLValue[2];
                        grand_total_cnt = (PBLong)SQLValue[3];
                        service_standard = (PBLong)SQLValue[4];
                        intime_closed_cnt = (PBLong)SQLValue[5];
                        outtime_closed = (PBLong)SQLValue[6];
                        overdue_less5_closed = (PBLong)SQLValue[7];
                        overdue_less30_closed = (PBLong)SQLValue[8];
                        overdue_greater30_closed = (PBLong)SQLValue[9];
                        ls_percent_insidesla_closed = (PBString)SQLValue[10];
                        ls_percent_out_sla_closed = (PBString)SQLValue[11];
                        total_daysto_complete = (PBLong)SQLValue[12];
                        avg_days_to_complete = (PBLong)SQLValue[13];
                        intime_open_cnt = (PBLong)SQLValue[14];
                        outtime_open_cnt = (PBLong)SQLValue[15];
                        overdue_less5_open = (PBLong)SQLValue[16];
                        overdue_less30_open = (PBLong)SQLValue[17];
                        overdue_greater30_open = (PBLong)SQLValue[18];
                        ls_percent_inside_sla_open = (PBString)SQLValue[19];
                        ls_percent_outside_sla_closed = (PBString)SQLValue[20];
                        l_escalated = (PBLong)SQLValue[21];
                        ls_avg_overdue_days_closed = (PBString)SQLValue[22];
                        ls_received_datetime = (PBString)SQLValue[23];
                        ls_due_date = (PBString)SQLValue[24];
                        // Only a fetch status of zero means a row arrived. At the end of the
                        // result set or on an error, the buffers hold nothing new and this block
                        // is skipped.
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
                        {
                            // rpt_pos counts rows that were fetched successfully. Its value
                            // decides whether the current row feeds the totals (row 1) or the
                            // details (row 2 onward).
                            rpt_pos++;
                            // The percentage strings become decimals once per row, before
                            // branching, so both the totals and the details branches use the same
                            // converted values.
                            percent_insidesla_closed.AssignFrom(PBSystemFunctions.Dec(ls_percent_insidesla_closed));
                            percent_out_sla_closed.AssignFrom(PBSystemFunctions.Dec(ls_percent_out_sla_closed));
                            percent_inside_sla_open.AssignFrom(PBSystemFunctions.Dec(ls_percent_inside_sla_open));
                            percent_outside_sla_closed.AssignFrom(PBSystemFunctions.Dec(ls_percent_outside_sla_closed));
                            // The procedure's first row is treated as the summary row. For
                            // example, with three rows fetched, row 1 fills the totals and rows 2
                            // and 3 become details 1 and 2.
                            if (rpt_pos == (PBLong)1)
                            {
                                // A first row whose grand_total_cnt is zero or negative leaves
                                // every total at its default. That row is still used up, because
                                // rpt_pos has already reached 1, so it never becomes a details
                                // entry.
                                if (grand_total_cnt > (PBLong)0)
                                {
                                    // Each total is taken from the matching column of the first
                                    // row. Slot 3 (grand_total_cnt) gives the report's grand
                                    // total.
                                    l_rpt_service_standard_list.grand_total_cnt = grand_total_cnt;
                                    l_rpt_service_standard_list.total_intime_closed = intime_closed_cnt;
                                    l_rpt_service_standard_list.total_outtime_closed = outtime_closed;
                                    l_rpt_service_standard_list.total_overdue_less5_closed = overdue_less5_closed;
                                    l_rpt_service_standard_list.total_overdue_less30_closed = overdue_less30_closed;
                                    l_rpt_service_standard_list.total_overdue_greater30_closed = overdue_greater30_closed;
                                    l_rpt_service_standard_list.total_percent_insideclosed.AssignFrom(percent_insidesla_closed);
                                    l_rpt_service_standard_list.total_percent_outsideclosed.AssignFrom(percent_out_sla_closed);
                                    l_rpt_service_standard_list.total_daysto_complete = total_daysto_complete;
                                    l_rpt_service_standard_list.total_avg_daysto_complete = avg_days_to_complete;
                                    l_rpt_service_standard_list.total_intime_open_cnt = intime_open_cnt;
                                    l_rpt_service_standard_list.total_outtime_open_cnt = outtime_open_cnt;
                                    l_rpt_service_standard_list.total_overdue_less5_open = overdue_less5_open;
                                    l_rpt_service_standard_list.total_overdue_less30_open = overdue_less30_open;
                                    l_rpt_service_standard_list.total_overdue_greater30_open = overdue_greater30_open;
                                    l_rpt_service_standard_list.total_percent_insideopen.AssignFrom(percent_inside_sla_open);
                                    // The decimal from slot 20 fills the open outside-percentage
                                    // total. The details branch uses the same mapping for
                                    // percent_outside_open.
                                    l_rpt_service_standard_list.total_percent_outsideopen.AssignFrom(percent_outside_sla_closed);
                                    l_rpt_service_standard_list.total_escalated = l_escalated;
                                }
                            }
                            else
                            {
                                // det_pos numbers the details from 1 and goes up once per detail
                                // row. Every assignment below calls Extend with the same det_pos,
                                // so all of them write to the same element of
                                // rpt_service_standard_dets.
                                det_pos++;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).service_name = l_agree_service;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).request_name = l_request;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).service_standard = service_standard;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).total_cnt = grand_total_cnt;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).intime_closed = intime_closed_cnt;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).outtime_closed = outtime_closed;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).closed_overdue_less5 = overdue_less5_closed;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).closed_overdue_less30 = overdue_less30_closed;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).closed_overdue_greater30 = overdue_greater30_closed;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).percent_inside_closed.AssignFrom(percent_insidesla_closed);
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).percent_outside_closed.AssignFrom(percent_out_sla_closed);
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).days_to_complete = total_daysto_complete;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).avg_days_to_complete = avg_days_to_complete;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).intime_open = intime_open_cnt;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).outtime_open = outtime_open_cnt;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).open_overdue_less5 = overdue_less5_open;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).open_overdue_less30 = overdue_less30_open;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).open_overdue_greater30 = overdue_greater30_open;
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).percent_inside_open.AssignFrom(percent_inside_sla_open);
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).percent_outside_open.AssignFrom(percent_outside_sla_closed);
                                ((c__rpt_service_standard_details)((PBArray)l_rpt_service_standard_list.rpt_service_standard_dets)[l_rpt_service_standard_list.rpt_service_standard_dets.Extend((int)det_pos)]).escalated = l_escalated;
                            }
                        }
                    } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0);
                }
                // The login message, not a database result, is searched for "database". A match at
                // any position gives a non-zero result and causes sqlca to be stopped.
                ll_pos = PBSystemFunctions.Pos(ws_message, "database");
                if (ll_pos != (PBLong)0)
                {
                    // sqlca is stopped only in that case; otherwise it is left as it is after the
                    // procedure call.
                    PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                // The transaction started at the top of the successful-login branch is always
                // stopped here, whether or not any rows were fetched.
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _legacySqlTransaction);
            }
            // The same report instance is returned on every path. Callers can tell a failed login
            // from an empty report by ws_status and ws_message, which only the failed-login branch
            // sets.
            return l_rpt_service_standard_list;
        }
    }
