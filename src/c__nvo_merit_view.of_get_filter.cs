public partial class c__nvo_merit_view : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Reads the filter rows stored for the view in istr_view_id from sr_mview_filter in two passes
    /// and spreads each row's parts over parallel instance arrays, where index i of every array in
    /// a group describes the same row. The first pass takes rows joined to sr_mview_fields whose
    /// field_id is not one of the four codes set below. The second pass takes rows whose field_id
    /// is one of those codes and treats them as UDF filters. The arrays are not cleared here; each
    /// store goes through Extend at the running index.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("of_get_filter", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Subroutine)]
    public virtual void of_get_filter()
    {
        // Running row index within the current pass; it counts only successful fetches, so the
        // first stored row is index 1.
        Sybase.PowerBuilder.PBLong li_counter = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Separate counters for facility_name and actn_reqd rows keep those side arrays dense from
        // index 1, independent of the row's position in istr_op and the other main arrays.
        Sybase.PowerBuilder.PBLong li_rep_counter = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong li_resp_counter = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Holds the first pass's row count so the second pass can append its nesting values to
        // istr_snest and istr_enest after the first pass's entries.
        Sybase.PowerBuilder.PBLong li_filter_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_operator = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_value = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_andor = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_table_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_field_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_start = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_end = Sybase.PowerBuilder.PBString.DefaultValue;
        // Receives the error text left in sqlca once the first cursor is closed; nothing later in
        // this method reads it.
        Sybase.PowerBuilder.PBString ls_sqlerr = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_udf = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_udfname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_reqfilter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_actfilter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_datafilter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_repfilter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor ldc_filter = null;
        Sybase.PowerBuilder.DB.DBCursor ldc_udf = null;
        // The same four field_id codes are excluded by the first query and selected by the second,
        // so a view row falls into at most one pass.
        ls_reqfilter = new Sybase.PowerBuilder.PBString("01");
        ls_actfilter = new Sybase.PowerBuilder.PBString("02");
        ls_repfilter = new Sybase.PowerBuilder.PBString("03");
        ls_datafilter = new Sybase.PowerBuilder.PBString("04");
        li_counter = (new Sybase.PowerBuilder.PBInt(0));
        {
            // The statement is split into fragments, and the values in sqlArgsMapping0 go between
            // them in order: the view id after "a.view_id =", then the four codes as the NOT IN
            // list. Rows whose field_id has no match in sr_mview_fields drop out through the join.
            string prepareStatementId0 = "__DBVARPrefix_c1";
            string[] sqlStatement0 = new string[] { @"select a.operator,a.value,a.and_or,a.start_nest,a.end_nest,b.field_name,b.table_name    from sr_mview_filter a,sr_mview_fields b    where a.view_id = " , @"    and a.field_id = b.field_id    and a.field_id not in (" , @",", @",", @",", @")order by a.order_no " };
            Sybase.PowerBuilder.IPBValue[] sqlArgsMapping0 = new Sybase.PowerBuilder.IPBValue[] { istr_view_id, ls_reqfilter, ls_actfilter, ls_repfilter, ls_datafilter };
            ldc_filter = new Sybase.PowerBuilder.DB.DBCursor(prepareStatementId0, sqlStatement0, sqlArgsMapping0, c__traveller.GetCurrentApplication().sqlca);
            if ((ldc_filter == null))
            {
                string prepareStatementId1 = "__DBVARPrefix_c1";
                string[] sqlStatement1 = new string[] { @"select a.operator,a.value,a.and_or,a.start_nest,a.end_nest,b.field_name,b.table_name    from sr_mview_filter a,sr_mview_fields b    where a.view_id = " , @"    and a.field_id = b.field_id    and a.field_id not in (" , @",", @",", @",", @")order by a.order_no " };
                Sybase.PowerBuilder.IPBValue[] sqlArgsMapping1 = new Sybase.PowerBuilder.IPBValue[] { istr_view_id, ls_reqfilter, ls_actfilter, ls_repfilter, ls_datafilter };
                ldc_filter = new Sybase.PowerBuilder.DB.DBCursor(prepareStatementId1, sqlStatement1, sqlArgsMapping1, c__traveller.GetCurrentApplication().sqlca);
            }
            // Open runs the query on the application's sqlca transaction, and each later Fetch
            // reports its status in sqlca.SQLCode, which the loop below tests.
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_filter);
        }
        // Fetch one row, store it only on SQLCode 0, and leave on any other code. That covers both
        // end of data and a database error, so an error ends the pass quietly and keeps the rows
        // already stored.
        do
        {
            {
                // The output variables must follow the select list's column order: operator,
                // value, and_or, start_nest, end_nest, field_name, table_name. Every column is
                // fetched as a string.
                Sybase.PowerBuilder.IPBValue[] outputVars0 = new Sybase.PowerBuilder.IPBValue[] { ls_operator, ls_value, ls_andor, ls_start, ls_end, ls_field_name, ls_table_name };
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_filter, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, outputVars0);
                // Copying back from outputVars0 picks up the values Fetch wrote into the array
                // slots.
                ls_operator = (Sybase.PowerBuilder.PBString)(outputVars0[0]);
                ls_value = (Sybase.PowerBuilder.PBString)(outputVars0[1]);
                ls_andor = (Sybase.PowerBuilder.PBString)(outputVars0[2]);
                ls_start = (Sybase.PowerBuilder.PBString)(outputVars0[3]);
                ls_end = (Sybase.PowerBuilder.PBString)(outputVars0[4]);
                ls_field_name = (Sybase.PowerBuilder.PBString)(outputVars0[5]);
                ls_table_name = (Sybase.PowerBuilder.PBString)(outputVars0[6]);
            }
            if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new Sybase.PowerBuilder.PBInt(0))))
            {
                li_counter = li_counter + (new Sybase.PowerBuilder.PBInt(1));
                // Each null column becomes an empty string, so the stored arrays hold no nulls and
                // the comparisons below see "". For example, a null operator becomes "" and passes
                // the code mapping unchanged.
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_operator)))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_value)))
                {
                    ls_value = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_andor)))
                {
                    ls_andor = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_field_name)))
                {
                    ls_field_name = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_table_name)))
                {
                    ls_table_name = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_start)))
                {
                    ls_start = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_end)))
                {
                    ls_end = new Sybase.PowerBuilder.PBString("");
                }
                // Becomes true once any first-pass row names table sr_crr_case_dets. It is never
                // set back to false here, so a true left by an earlier call stays.
                if (((ib_crr == new Sybase.PowerBuilder.PBBoolean(false)) & (ls_table_name == new Sybase.PowerBuilder.PBString("sr_crr_case_dets"))))
                {
                    ib_crr = new Sybase.PowerBuilder.PBBoolean(true);
                }
                // facility_name rows are also copied into their own three arrays. Because this
                // happens before the operator mapping below, istr_facfilter_op keeps the raw code
                // such as "1", not "=".
                if ((ls_field_name == new Sybase.PowerBuilder.PBString("facility_name")))
                {
                    li_rep_counter = li_rep_counter + (new Sybase.PowerBuilder.PBInt(1));
                    ((Sybase.PowerBuilder.PBArray)istr_facname_filter)[istr_facname_filter.Extend((int)(li_rep_counter))] = ls_value;
                    ((Sybase.PowerBuilder.PBArray)istr_facfilter_op)[istr_facfilter_op.Extend((int)(li_rep_counter))] = ls_operator;
                    ((Sybase.PowerBuilder.PBArray)istr_facfilter_andor)[istr_facfilter_andor.Extend((int)(li_rep_counter))] = ls_andor;
                }
                // actn_reqd rows get the same treatment, and istr_respreqd_op also keeps the raw
                // code. A row matches at most one of these two field names.
                if ((ls_field_name == new Sybase.PowerBuilder.PBString("actn_reqd")))
                {
                    li_resp_counter = li_resp_counter + (new Sybase.PowerBuilder.PBInt(1));
                    ((Sybase.PowerBuilder.PBArray)istr_respreqd_filter)[istr_respreqd_filter.Extend((int)(li_resp_counter))] = ls_value;
                    ((Sybase.PowerBuilder.PBArray)istr_respreqd_op)[istr_respreqd_op.Extend((int)(li_resp_counter))] = ls_operator;
                    ((Sybase.PowerBuilder.PBArray)istr_respreqd_andor)[istr_respreqd_andor.Extend((int)(li_resp_counter))] = ls_andor;
                }
                // Maps the stored operator code to its comparison text: "1" to "=", "2" to "<>",
                // "3" to ">", "4" to ">=", "5" to "<", "6" to "<=", "7" to "Like". Any other
                // string, including "", is kept as it is. Only the mapped operator goes into
                // istr_op. The value, and_or, field name, table and nesting strings of the same
                // row go into the other six arrays at index li_counter.
                Sybase.PowerBuilder.PBString switchTemp = (ls_operator);
                if ((switchTemp == new Sybase.PowerBuilder.PBString("1")))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString("=");
                }
                else if ((switchTemp == new Sybase.PowerBuilder.PBString("2")))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString("<>");
                }
                else if ((switchTemp == new Sybase.PowerBuilder.PBString("3")))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString(">");
                }
                else if ((switchTemp == new Sybase.PowerBuilder.PBString("4")))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString(">=");
                }
                else if ((switchTemp == new Sybase.PowerBuilder.PBString("5")))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString("<");
                }
                else if ((switchTemp == new Sybase.PowerBuilder.PBString("6")))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString("<=");
                }
                else if ((switchTemp == new Sybase.PowerBuilder.PBString("7")))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString("Like");
                }
                ((Sybase.PowerBuilder.PBArray)istr_op)[istr_op.Extend((int)(li_counter))] = ls_operator;
                ((Sybase.PowerBuilder.PBArray)istr_value)[istr_value.Extend((int)(li_counter))] = ls_value;
                ((Sybase.PowerBuilder.PBArray)istr_andor)[istr_andor.Extend((int)(li_counter))] = ls_andor;
                ((Sybase.PowerBuilder.PBArray)istr_fieldname)[istr_fieldname.Extend((int)(li_counter))] = ls_field_name;
                ((Sybase.PowerBuilder.PBArray)istr_table)[istr_table.Extend((int)(li_counter))] = ls_table_name;
                ((Sybase.PowerBuilder.PBArray)istr_snest)[istr_snest.Extend((int)(li_counter))] = ls_start;
                ((Sybase.PowerBuilder.PBArray)istr_enest)[istr_enest.Extend((int)(li_counter))] = ls_end;
            }
            // Tested after the store, so the last successful row is kept before a non-zero code
            // ends the loop.
            if ((!(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new Sybase.PowerBuilder.PBInt(0)))))
            {
                break;
            }
        }while (true);
        // Closes the first cursor before the UDF cursor is opened on the same sqlca.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_filter);
        ls_sqlerr = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
        // Resetting to zero makes the UDF lists start again at index 1. The nesting lists continue
        // after the ordinary filter entries.
        li_filter_count = li_counter;
        li_counter = (new Sybase.PowerBuilder.PBInt(0));
        {
            // The second query has no join. It keeps only rows of the view whose field_id equals
            // one of the four codes, in order_no order. The bound values fill the gaps in order:
            // the view id, then the four codes.
            string prepareStatementId2 = "__DBVARPrefix_c2";
            string[] sqlStatement2 = new string[] { @"select udf_name,field_id,operator,value,and_or,start_nest,end_nest    from sr_mview_filter    where view_id = " , @"    and (field_id = " , @" or field_id = " , @" or field_id = " , @" or field_id = " , @")order by order_no " };
            Sybase.PowerBuilder.IPBValue[] sqlArgsMapping2 = new Sybase.PowerBuilder.IPBValue[] { istr_view_id, ls_reqfilter, ls_actfilter, ls_repfilter, ls_datafilter };
            ldc_udf = new Sybase.PowerBuilder.DB.DBCursor(prepareStatementId2, sqlStatement2, sqlArgsMapping2, c__traveller.GetCurrentApplication().sqlca);
            if ((ldc_udf == null))
            {
                string prepareStatementId3 = "__DBVARPrefix_c2";
                string[] sqlStatement3 = new string[] { @"select udf_name,field_id,operator,value,and_or,start_nest,end_nest    from sr_mview_filter    where view_id = " , @"    and (field_id = " , @" or field_id = " , @" or field_id = " , @" or field_id = " , @")order by order_no " };
                Sybase.PowerBuilder.IPBValue[] sqlArgsMapping3 = new Sybase.PowerBuilder.IPBValue[] { istr_view_id, ls_reqfilter, ls_actfilter, ls_repfilter, ls_datafilter };
                ldc_udf = new Sybase.PowerBuilder.DB.DBCursor(prepareStatementId3, sqlStatement3, sqlArgsMapping3, c__traveller.GetCurrentApplication().sqlca);
            }
            // Opening resets SQLCode from the first loop's final non-zero value. Without a
            // successful open, the first fetch would end this loop at once.
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_udf);
        }
        do
        {
            {
                // The column order is udf_name, field_id, operator, value, and_or, start_nest,
                // end_nest. The field_id column lands in ls_udfname and chooses the UDF table
                // below.
                Sybase.PowerBuilder.IPBValue[] outputVars1 = new Sybase.PowerBuilder.IPBValue[] { ls_udf, ls_udfname, ls_operator, ls_value, ls_andor, ls_start, ls_end };
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_udf, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, outputVars1);
                ls_udf = (Sybase.PowerBuilder.PBString)(outputVars1[0]);
                ls_udfname = (Sybase.PowerBuilder.PBString)(outputVars1[1]);
                ls_operator = (Sybase.PowerBuilder.PBString)(outputVars1[2]);
                ls_value = (Sybase.PowerBuilder.PBString)(outputVars1[3]);
                ls_andor = (Sybase.PowerBuilder.PBString)(outputVars1[4]);
                ls_start = (Sybase.PowerBuilder.PBString)(outputVars1[5]);
                ls_end = (Sybase.PowerBuilder.PBString)(outputVars1[6]);
            }
            // The index for the nesting arrays is li_filter_count plus li_counter. For example, 3
            // first-pass rows and 2 UDF rows give istr_snest entries 1 to 3 from the first pass
            // and 4 to 5 from this one.
            if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new Sybase.PowerBuilder.PBInt(0))))
            {
                li_counter = li_counter + (new Sybase.PowerBuilder.PBInt(1));
                // Only operator, value, and_or and udf_name are turned from null into "". The
                // nesting strings are stored as fetched. The operator code is not mapped in this
                // pass, so istr_udf_op keeps the raw code.
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_operator)))
                {
                    ls_operator = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_value)))
                {
                    ls_value = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_andor)))
                {
                    ls_andor = new Sybase.PowerBuilder.PBString("");
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_udf)))
                {
                    ls_udf = new Sybase.PowerBuilder.PBString("");
                }
                ((Sybase.PowerBuilder.PBArray)istr_filter_udf)[istr_filter_udf.Extend((int)(li_counter))] = ls_udf;
                ((Sybase.PowerBuilder.PBArray)istr_udf_op)[istr_udf_op.Extend((int)(li_counter))] = ls_operator;
                ((Sybase.PowerBuilder.PBArray)istr_udf_value)[istr_udf_value.Extend((int)(li_counter))] = ls_value;
                ((Sybase.PowerBuilder.PBArray)istr_udf_andor)[istr_udf_andor.Extend((int)(li_counter))] = ls_andor;
                // The field_id code picks the UDF table: "01" gives sr_req_udf, "02" gives
                // sr_act_udf, and both "03" and "04" give sr_data_udf. Any other string writes
                // nothing to istr_udf_table at this index, so it can fall out of step with
                // istr_filter_udf.
                if ((ls_udfname == new Sybase.PowerBuilder.PBString("01")))
                {
                    ((Sybase.PowerBuilder.PBArray)istr_udf_table)[istr_udf_table.Extend((int)(li_counter))] = new Sybase.PowerBuilder.PBString("sr_req_udf");
                }
                else if ((ls_udfname == new Sybase.PowerBuilder.PBString("02")))
                {
                    ((Sybase.PowerBuilder.PBArray)istr_udf_table)[istr_udf_table.Extend((int)(li_counter))] = new Sybase.PowerBuilder.PBString("sr_act_udf");
                }
                else if ((ls_udfname == new Sybase.PowerBuilder.PBString("03")))
                {
                    ((Sybase.PowerBuilder.PBArray)istr_udf_table)[istr_udf_table.Extend((int)(li_counter))] = new Sybase.PowerBuilder.PBString("sr_data_udf");
                }
                else if ((ls_udfname == new Sybase.PowerBuilder.PBString("04")))
                {
                    ((Sybase.PowerBuilder.PBArray)istr_udf_table)[istr_udf_table.Extend((int)(li_counter))] = new Sybase.PowerBuilder.PBString("sr_data_udf");
                }
                ((Sybase.PowerBuilder.PBArray)istr_snest)[istr_snest.Extend((int)(li_filter_count + li_counter))] = ls_start;
                ((Sybase.PowerBuilder.PBArray)istr_enest)[istr_enest.Extend((int)(li_filter_count + li_counter))] = ls_end;
            }
            // Any non-zero code after a fetch ends the UDF loop, after the last good row is
            // stored.
            if ((!(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new Sybase.PowerBuilder.PBInt(0)))))
            {
                break;
            }
        }while (true);
        // Closes the UDF cursor. The instance arrays now hold this view's filters from both
        // passes.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_udf);
    }
}
