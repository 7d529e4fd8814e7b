/*
 * Builds a condensed copy of the dw_layout rows in dw_layout_2 by first copying dw_layout's full
 * state into dw_layout_2 and then clearing its rows. Consecutive source rows are then merged into
 * one target row unless a column holds two different non-empty values. Each source row is read
 * into parallel arrays of column names, string values and datetimes, indexed by column number.
 * These are compared with the previous row's arrays, kept as history, to decide whether to write
 * into the current target row or insert a new one. Date and time columns are written as datetimes
 * and given a display format through Modify.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
    public partial class c__nvo_merit_view : PBNonVisualObject {
    
    #region User Object functions
    /// <summary>
    /// Returns ws_status -1 with a message only when the state copy fails. Otherwise dw_layout_2
    /// holds the merged rows, or no rows when dw_layout has neither a request_id nor a
    /// sr_requests_request_id column.
    /// </summary>
    [PBFunction("of_filter_row", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result of_filter_row () {


        // Scope:   public, virtual
        //
        // ---------------------------------------------------------------------
        // Arguments:
        //   None.
        // ---------------------------------------------------------------------
        // Returns:  ws_result
        //
        //
        // Variables
        //
        PBLong li_Index = PBLong.DefaultValue;
        PBLong li_j = PBLong.DefaultValue;
        PBLong li_arr_col_cnt = PBLong.DefaultValue;
        PBLong li_filter_row = PBLong.DefaultValue;
        PBLong li_rc = PBLong.DefaultValue;
        // Names of the current source row's columns, in column order, so index j is column #j.
        PBUnboundedStringArray ls_layout_col = new PBUnboundedStringArray();
        PBString ls_ColName = PBString.DefaultValue;
        // The current row's values as strings, at the same index as ls_layout_col. Date and time
        // columns hold the String() form of their datetime.
        PBUnboundedStringArray ls_select_col_val = new PBUnboundedStringArray();
        // Previous row's column names and values. They stay empty until the first row is
        // processed, and that emptiness is what marks the first row.
        PBUnboundedStringArray ls_histo_col = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_histo_col_val = new PBUnboundedStringArray();
        PBString ls_datawindow = PBString.DefaultValue;
        PBString ls_filter = PBString.DefaultValue;
        PBString ls_histo_colname = PBString.DefaultValue;
        PBString ls_histo_val = PBString.DefaultValue;
        PBString ls_sel_val = PBString.DefaultValue;
        PBUnboundedStringArray ls_empty_arr = new PBUnboundedStringArray();
        PBString ls_cur_col = PBString.DefaultValue;
        PBString ls_input_string = PBString.DefaultValue;
        PBString ls_modify = PBString.DefaultValue;
        PBInt li_col = PBInt.DefaultValue;
        PBInt li_colcount = PBInt.DefaultValue;
        PBBoolean lb_found = new PBBoolean(false);
        // Set once a new target row has been inserted for the current source row, so a source row
        // can open at most one new row.
        PBBoolean lb_changed = new PBBoolean(false);
        PBDateTime ldt_cur_col = PBDateTime.DefaultValue;
        // Datetimes are stored at their column index and are not cleared between rows. Only date
        // and time indexes are read back, and each row overwrites them.
        PBUnboundedDateTimeArray ldt_selected = new PBUnboundedDateTimeArray();
        PBDateTime ldt_rtn = PBDateTime.DefaultValue;
        PBBlob lblob_state = PBBlob.DefaultValue;
        c__ws_result ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession())
            .CreateInstance(typeof(c__ws_result));
        ib_layout_2 = new PBBoolean(true);
        ls_input_string = dw_layout.DataObject;
        // The blob carries dw_layout's definition and data, so dw_layout_2 gets the same columns
        // before its rows are cleared.
        li_rc = dw_layout.GetFullState(ref lblob_state);
        if ((bool)(li_rc < new PBLong(0))) {
            ws_result.ws_status = new PBLong(-1);
            ws_result.ws_message = new PBString("Datastore dw_layout Error: GetFullState Failed");
            return ws_result;
        }
        li_rc = dw_layout_2.SetFullState(lblob_state);
        if ((bool)(li_rc < new PBLong(0))) {
            ws_result.ws_status = new PBLong(-1);
            ws_result.ws_message = new PBString("Datastore dw_layout_2 Error: SetFullState Failed");
            return ws_result;
        }
        // Scans the columns by number for a request key column. Without one, the merge step is
        // skipped entirely.
        li_colcount = PBSystemFunctions.Integer((PBAny)dw_layout.Describe(
            new PBString("DataWindow.Column.Count")));
        li_col = new PBInt(1);
        while ((bool)(li_col <= li_colcount)) {
            ls_ColName = dw_layout.Describe(new PBString("#") + PBSystemFunctions.String((PBAny)li_col)
                 + new PBString(".Name"));
            if ((bool)(ls_ColName == new PBString("request_id") | ls_ColName == new PBString("sr_requests_request_id"))) {
                lb_found = new PBBoolean(true);
                break;
            }
            li_col += (PBInt)(short)1;
        }
        // Drops the rows copied in by SetFullState, keeping the column layout for the rows
        // inserted below.
        dw_layout_2.Reset();
        li_arr_col_cnt = new PBLong(0);
        ls_filter = new PBString("");
        ls_datawindow = new PBString("");
        if ((bool)(lb_found == new PBBoolean(true))) {
            li_Index = new PBLong(1);
            // RowCount is re-evaluated on each pass. dw_layout itself is never changed here, so
            // every source row is visited once.
            while ((bool)(li_Index <= dw_layout.RowCount())) {
                li_arr_col_cnt = new PBLong(0);
                // The per-row arrays are emptied so a shorter or changed column list cannot leave
                // values from the previous row behind.
                ls_layout_col.AssignFrom(ls_empty_arr);
                ls_select_col_val.AssignFrom(ls_empty_arr);
                lb_changed = new PBBoolean(false);
                li_col = new PBInt(1);
                while ((bool)(li_col <= li_colcount)) {
                    // This counter equals li_col throughout the inner loop, which keeps the names,
                    // values and datetimes aligned by index.
                    li_arr_col_cnt++;
                    ls_cur_col = dw_layout.Describe(new PBString("#") + PBSystemFunctions.String((PBAny)li_col)
                         + new PBString(".Name"));
                    ((PBArray)ls_layout_col)[ls_layout_col.Extend((int)li_arr_col_cnt)] = ls_cur_col;
                    // These fifteen names are the columns read as datetimes. The same fifteen are
                    // tested again when writing, so a new date column must be added to every list.
                    if ((bool)(ls_cur_col == new PBString("request_date") | ls_cur_col == new PBString("booked_date") |
                        ls_cur_col == new PBString("status_date") | ls_cur_col == new PBString("outcome_date") |
                        ls_cur_col == new PBString("request_time") | ls_cur_col == new PBString("booked_time") |
                        ls_cur_col == new PBString("status_time") | ls_cur_col == new PBString("outcome_time") |
                        ls_cur_col == new PBString("booked_date_1") | ls_cur_col == new PBString("booked_time_1") |
                        ls_cur_col == new PBString("assign_date") | ls_cur_col == new PBString("assign_time") |
                        ls_cur_col == new PBString("input_dt") | ls_cur_col == new PBString("due_dt") |
                        ls_cur_col == new PBString("end_dt"))) {
                        ldt_cur_col = dw_layout.GetItemDateTime(li_Index,
                            (PBString)((PBArray)ls_layout_col)[(PBLong)li_col]);
                        ((PBArray)ldt_selected)[ldt_selected.Extend((int)li_arr_col_cnt)] = ldt_cur_col;
                        ((PBArray)ls_select_col_val)[ls_select_col_val.Extend((int)li_arr_col_cnt)] =
                            PBSystemFunctions.String((PBAny)ldt_cur_col);
                    } else {
                        ((PBArray)ls_select_col_val)[ls_select_col_val.Extend((int)li_arr_col_cnt)] =
                            dw_layout.GetItemString(li_Index, (PBString)((PBArray)ls_layout_col)[(PBLong)li_col]);
                    }
                    li_col += (PBInt)(short)1;
                }
                // First source row: there is no history to compare, so a fresh target row is
                // created and every column is copied, empty values included.
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)ls_histo_col) == new PBLong(0))) {
                    li_filter_row = dw_layout_2.InsertRow(new PBLong(0));
                    li_j = new PBLong(1);
                    while ((bool)(li_j <= PBSystemFunctions.UpperBound((PBAny)ls_layout_col))) {
                        ls_ColName = (PBString)((PBArray)ls_layout_col)[li_j];
                        // Date and time columns, including input_dt, due_dt and end_dt, are
                        // written as datetimes.
                        if ((bool)(ls_ColName == new PBString("request_date") | ls_ColName == new PBString("booked_date") |
                            ls_ColName == new PBString("status_date") | ls_ColName == new PBString("outcome_date") |
                            ls_ColName == new PBString("booked_date_1") | ls_ColName == new PBString("request_time") |
                            ls_ColName == new PBString("booked_time") | ls_ColName == new PBString("status_time") |
                            ls_ColName == new PBString("outcome_time") | ls_ColName == new PBString("booked_time_1") |
                            ls_ColName == new PBString("assign_date") | ls_ColName == new PBString("assign_time") |
                            ls_ColName == new PBString("input_dt") | ls_ColName == new PBString("due_dt") |
                            ls_ColName == new PBString("end_dt"))) {
                            ldt_rtn = (PBDateTime)((PBArray)ldt_selected)[li_j];
                            dw_layout_2.SetItem(li_filter_row, ls_ColName, (PBAny)ldt_rtn);
                            if ((bool)(ls_ColName == new PBString("request_date") | ls_ColName == new PBString("booked_date") |
                                ls_ColName == new PBString("status_date") | ls_ColName == new PBString("outcome_date") |
                                ls_ColName == new PBString("booked_date_1") | ls_ColName == new PBString("assign_date") |
                                ls_ColName == new PBString("input_dt") | ls_ColName == new PBString("end_dt") |
                                ls_ColName == new PBString("due_dt"))) {
                                // The nine date names get a day-month-year format and the six time
                                // names get an hour:minute format. Together these cover all
                                // fifteen names in the outer test.
                                ls_modify = ls_ColName + new PBString(".Format = 'dd-mmm-yyyy'");
                            } else if ((bool)(ls_ColName == new PBString("request_time") | ls_ColName == new PBString("booked_time") |
                                ls_ColName == new PBString("status_time") | ls_ColName == new PBString("outcome_time") |
                                ls_ColName == new PBString("booked_time_1") | ls_ColName == new PBString("assign_time"))) {
                                ls_modify = ls_ColName + new PBString(".Format = 'hh:mm am/pm'");
                            }
                            // Modify changes the column's display format on dw_layout_2 as a
                            // whole, not per row, so repeating it for every row is harmless.
                            dw_layout_2.Modify(ls_modify);
                        } else {
                            ls_sel_val = (PBString)((PBArray)ls_select_col_val)[li_j];
                            dw_layout_2.SetItem(li_filter_row, ls_ColName, ls_sel_val);
                        }
                        li_j += (PBLong)1;
                    }
                } else {
                    // Later rows are compared column by column with the previous row. For example,
                    // a previous row of A,x and a current row of A,y opens a new row holding A,y.
                    // A current row of A,"" only writes A into the existing row, so x is kept.
                    li_j = new PBLong(1);
                    while ((bool)(li_j <= PBSystemFunctions.UpperBound((PBAny)ls_select_col_val))) {
                        ls_sel_val = (PBString)((PBArray)ls_select_col_val)[li_j];
                        ls_ColName = (PBString)((PBArray)ls_layout_col)[li_j];
                        ls_histo_val = (PBString)((PBArray)ls_histo_col_val)[li_j];
                        ls_histo_colname = (PBString)((PBArray)ls_histo_col)[li_j];
                        // Null values are treated as empty strings, so a null on either side never
                        // counts as a conflicting value.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_histo_val)) {
                            ls_histo_val = new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_sel_val)) {
                            ls_sel_val = new PBString("");
                        }
                        // A new row is needed only when the same column holds two different values
                        // and both are non-empty. Differences against an empty value are merged
                        // instead.
                        if ((bool)(ls_ColName == ls_histo_colname & ls_sel_val != ls_histo_val)) {
                            if ((bool)(ls_histo_val != new PBString("") & ls_sel_val != new PBString("") &
                                lb_changed == new PBBoolean(false))) {
                                li_filter_row = dw_layout_2.InsertRow(new PBLong(0));
                                lb_changed = new PBBoolean(true);
                                // Start again from the first column so the new row gets every
                                // value of this source row.
                                li_j = new PBLong(1);
                                continue;
                            }
                        }
                        // Empty values are skipped, so a merged target row keeps whatever an
                        // earlier source row put in that column.
                        if ((bool)(ls_sel_val != new PBString(""))) {
                            if ((bool)(ls_ColName == new PBString("request_date") | ls_ColName == new PBString("booked_date") |
                                ls_ColName == new PBString("status_date") | ls_ColName == new PBString("outcome_date") |
                                ls_ColName == new PBString("booked_date_1") | ls_ColName == new PBString("request_time") |
                                ls_ColName == new PBString("booked_time") | ls_ColName == new PBString("status_time") |
                                ls_ColName == new PBString("outcome_time") | ls_ColName == new PBString("booked_time_1") |
                                ls_ColName == new PBString("assign_time") | ls_ColName == new PBString("assign_date") |
                                ls_ColName == new PBString("input_dt") | ls_ColName == new PBString("due_dt") |
                                ls_ColName == new PBString("end_dt"))) {
                                ldt_rtn = (PBDateTime)((PBArray)ldt_selected)[li_j];
                                // The datetime comes from ldt_selected at the same index rather
                                // than from the string value, which only decides whether the
                                // column is written.
                                dw_layout_2.SetItem(li_filter_row, ls_ColName, (PBAny)ldt_rtn);
                                if ((bool)(ls_ColName == new PBString("request_date") | ls_ColName == new PBString("booked_date") |
                                    ls_ColName == new PBString("status_date") | ls_ColName == new PBString("outcome_date") |
                                    ls_ColName == new PBString("booked_date_1") | ls_ColName == new PBString("assign_date") |
                                    ls_ColName == new PBString("input_dt") | ls_ColName == new PBString("end_dt") |
                                    ls_ColName == new PBString("due_dt"))) {
                                    ls_modify = ls_ColName + new PBString(".Format = 'dd-mmm-yyyy'");
                                } else if ((bool)(ls_ColName == new PBString("request_time") | ls_ColName == new PBString("booked_time") |
                                    ls_ColName == new PBString("status_time") | ls_ColName == new PBString("outcome_time") |
                                    ls_ColName == new PBString("booked_time_1") | ls_ColName == new PBString("assign_time"))) {
                                    ls_modify = ls_ColName + new PBString(".Format = 'hh:mm am/pm'");
                                }
                                dw_layout_2.Modify(ls_modify);
                            } else {
                                // Non-date columns are written as strings into either the newly
                                // inserted row or the row carried over from earlier source rows.
                                dw_layout_2.SetItem(li_filter_row, ls_ColName, ls_sel_val);
                            }
                        }
                        li_j += (PBLong)1;
                    }
                }
                // The current row becomes the history that the next source row is compared with.
                ls_histo_col.AssignFrom(ls_layout_col);
                ls_histo_col_val.AssignFrom(ls_select_col_val);
                li_Index += (PBLong)1;
            }
        }
        // ws_result is returned unchanged here, both after a successful merge and when no request
        // key column was found.
        return ws_result;
    }
    #endregion
}
