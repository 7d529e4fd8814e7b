/*
 * Gathers the active user-defined field definitions that apply to a service, request and function,
 * plus general ones for some activity levels, and returns them as five parallel arrays on a new
 * result object. of_get_udfs runs up to four cursors in a fixed order, and of_fetch_udf reads each
 * row into four shared local variables by reference. One counter runs across all passes, so the
 * Nth element of every array describes the same field, and rows keep the order service, request,
 * function, general. Each fetched name is cleaned into an underscore-separated form before it is
 * stored.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_merit_view : PBNonVisualObject {
    [PBFunction("of_get_udfs", PBModifier.None, PBFunctionType.Function)]
    public virtual c__st_rs_merit_view of_get_udfs(PBString a_serv_code, PBString a_req_code, PBString a_func_code, PBString a_act_level) {
        // Running count of stored rows across all four passes; it is both the number of fields
        // found and the 1-based index each new row is written to.
        PBLong li_count = PBLong.DefaultValue;
        PBLong li_id_no = PBLong.DefaultValue;
        PBUnboundedLongArray s_array = new PBUnboundedLongArray();
        PBUnboundedLongArray al_empty = new PBUnboundedLongArray();
        PBLong li_pos = PBLong.DefaultValue;
        PBString ls_serv_code = PBString.DefaultValue;
        PBString ls_req_code = PBString.DefaultValue;
        PBString ls_func_code = PBString.DefaultValue;
        PBString ls_udf_name = PBString.DefaultValue;
        PBUnboundedStringArray s_array_1 = new PBUnboundedStringArray();
        PBUnboundedStringArray s_array_2 = new PBUnboundedStringArray();
        PBString ls_act_level = PBString.DefaultValue;
        PBUnboundedStringArray as_empty = new PBUnboundedStringArray();
        PBUnboundedStringArray s_array_3 = new PBUnboundedStringArray();
        PBString ls_act_level_ind = PBString.DefaultValue;
        PBUnboundedStringArray s_array_4 = new PBUnboundedStringArray();
        PBString ls_udf_type = PBString.DefaultValue;
        string lc_trans = null;
        // The result object is created up front but only receives the arrays at the end, after
        // every cursor is closed.
        c__st_rs_merit_view ids_return = (c__st_rs_merit_view)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_merit_view));
        DBCursor DECLARE_1 = null;
        DBCursor DECLARE_2 = null;
        DBCursor DECLARE_3 = null;
        DBCursor DECLARE_4 = null;
        ls_serv_code = a_serv_code;
        ls_req_code = a_req_code;
        ls_func_code = a_func_code;
        ls_act_level = a_act_level;
        // Every collected array starts from an empty array, so the result holds only rows fetched
        // in this call.
        s_array.AssignFrom(al_empty);
        s_array_1.AssignFrom(as_empty);
        s_array_2.AssignFrom(as_empty);
        s_array_3.AssignFrom(as_empty);
        s_array_4.AssignFrom(as_empty);
        // Pull Service UDFs
        li_count = (PBLong)(new PBInt(0));
        lc_trans = "__DBVARPrefix_c1";
        // The statement is built from text fragments with the bound service code between them, so
        // the value goes in as a parameter rather than as spliced text. A row counts as
        // service-level only when both request and function hold the '*ALL*' wildcard.
        DECLARE_1 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,act_level_ind,udf_type from sr_serv_udf " + "   where service_code = ", " and request_code = '*ALL*' " + "and function_code = '*ALL*' " + "and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_serv_code }, c__traveller.GetCurrentApplication().sqlca);
        if (DECLARE_1 == null) {
            lc_trans = "__DBVARPrefix_c1";
            DECLARE_1 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,act_level_ind,udf_type from sr_serv_udf " + "   where service_code = ", " and request_code = '*ALL*' " + "and function_code = '*ALL*' " + "and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_serv_code }, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_1);
        // This priming fetch sets the SQLCode that the loop tests, and each pass ends with another
        // fetch. If the cursor has no rows or the fetch fails, the body never runs.
        of_fetch_udf(DECLARE_1, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
        // Any nonzero SQLCode ends the loop, whether it signals no more rows or an error. The
        // arrays keep whatever rows were stored before it.
        while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))) {
            li_count++;
            // A null name becomes an empty string, so the search and replace steps below get a
            // value and the stored name is never null.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name)) {
                ls_udf_name = new PBString("");
            }
            // All five arrays take index li_count, which keeps them parallel: element 3 of each
            // describes the third field found.
            s_array[s_array.Extend((int)li_count)] = li_id_no;
            // Source tag for this pass: S for service-level, R for request-level, F for
            // function-level and N for the general table.
            s_array_2[s_array_2.Extend((int)li_count)] = new PBString("S");
            s_array_3[s_array_3.Extend((int)li_count)] = ls_act_level_ind;
            s_array_4[s_array_4.Extend((int)li_count)] = ls_udf_type;
            // Pos returns 0 when the character is absent, so "(", then ")", then "-" are each
            // replaced only when present.
            li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("("));
            if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("("), new PBString(""));
            }
            li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString(")"));
            if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(")"), new PBString(""));
            }
            li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("-"));
            if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("-"), new PBString(""));
            }
            // Double spaces are reduced before spaces become underscores. With "Cost (Est) - Q1",
            // removing the brackets and dash leaves "Cost Est  Q1". This step makes it "Cost Est
            // Q1", and the next gives "Cost_Est_Q1", provided every match is replaced.
            ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("  "), new PBString(" "));
            ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(" "), new PBString("_"));
            s_array_1[s_array_1.Extend((int)li_count)] = ls_udf_name;
            // Fetching the next row updates SQLCode for the next loop test and overwrites the
            // shared variables, which is why each value is copied into the arrays first.
            of_fetch_udf(DECLARE_1, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
        }
        // Each cursor is closed before the next one is declared. The counter carries over, so
        // later passes append after these rows.
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_1);
        lc_trans = "__DBVARPrefix_c2";
        // Request-level pass: the request code is bound as well, and only the function code must
        // be '*ALL*'.
        DECLARE_2 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,act_level_ind,udf_type from sr_serv_udf " + "   where service_code = ", " and request_code = ", " and function_code = '*ALL*' " + "and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_serv_code, (IPBValue)(object)ls_req_code }, c__traveller.GetCurrentApplication().sqlca);
        if (DECLARE_2 == null) {
            lc_trans = "__DBVARPrefix_c2";
            DECLARE_2 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,act_level_ind,udf_type from sr_serv_udf " + "   where service_code = ", " and request_code = ", " and function_code = '*ALL*' " + "and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_serv_code, (IPBValue)(object)ls_req_code }, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_2);
        of_fetch_udf(DECLARE_2, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
        while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))) {
            li_count++;
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name)) {
                ls_udf_name = new PBString("");
            }
            s_array[s_array.Extend((int)li_count)] = li_id_no;
            s_array_2[s_array_2.Extend((int)li_count)] = new PBString("R");
            s_array_3[s_array_3.Extend((int)li_count)] = ls_act_level_ind;
            s_array_4[s_array_4.Extend((int)li_count)] = ls_udf_type;
            li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("("));
            if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("("), new PBString(""));
            }
            li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString(")"));
            if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(")"), new PBString(""));
            }
            li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("-"));
            if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("-"), new PBString(""));
            }
            ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("  "), new PBString(" "));
            ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(" "), new PBString("_"));
            s_array_1[s_array_1.Extend((int)li_count)] = ls_udf_name;
            of_fetch_udf(DECLARE_2, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
        }
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_2);
        // Pull Function UDFs
        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_func_code) | ls_func_code == new PBString(""))) {
            lc_trans = "__DBVARPrefix_c3";
            // The function-level pass binds all three codes, so it matches only rows set up for
            // that exact service, request and function.
            DECLARE_3 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,act_level_ind,udf_type from sr_serv_udf " + "   where service_code = ", " and request_code = ", " and function_code = ", " and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_serv_code, (IPBValue)(object)ls_req_code, (IPBValue)(object)ls_func_code }, c__traveller.GetCurrentApplication().sqlca);
            if (DECLARE_3 == null) {
                lc_trans = "__DBVARPrefix_c3";
                DECLARE_3 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,act_level_ind,udf_type from sr_serv_udf " + "   where service_code = ", " and request_code = ", " and function_code = ", " and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_serv_code, (IPBValue)(object)ls_req_code, (IPBValue)(object)ls_func_code }, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_3);
            of_fetch_udf(DECLARE_3, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
            while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))) {
                li_count++;
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name)) {
                    ls_udf_name = new PBString("");
                }
                s_array[s_array.Extend((int)li_count)] = li_id_no;
                s_array_2[s_array_2.Extend((int)li_count)] = new PBString("F");
                s_array_3[s_array_3.Extend((int)li_count)] = ls_act_level_ind;
                s_array_4[s_array_4.Extend((int)li_count)] = ls_udf_type;
                li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("("));
                if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                    ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("("), new PBString(""));
                }
                li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString(")"));
                if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                    ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(")"), new PBString(""));
                }
                li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("-"));
                if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                    ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("-"), new PBString(""));
                }
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("  "), new PBString(" "));
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(" "), new PBString("_"));
                s_array_1[s_array_1.Extend((int)li_count)] = ls_udf_name;
                of_fetch_udf(DECLARE_3, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
            }
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_3);
        }
        // The general table is read only for activity level "N" or "A". Any other value, including
        // null, leaves the result with the earlier passes only.
        if ((bool)(ls_act_level == new PBString("N") | ls_act_level == new PBString("A"))) {
            lc_trans = "__DBVARPrefix_c4";
            // The activity level itself is bound as the class code. The third column is the
            // literal '', so the shared fetch still gets four values and rows from this pass store
            // an empty activity indicator.
            DECLARE_4 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,'',udf_type from sr_gen_udf " + "   where class_code = ", " and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_act_level }, c__traveller.GetCurrentApplication().sqlca);
            if (DECLARE_4 == null) {
                lc_trans = "__DBVARPrefix_c4";
                DECLARE_4 = new DBCursor(lc_trans, new[] { "select udf_no,udf_name,'',udf_type from sr_gen_udf " + "   where class_code = ", " and active_ind = 'Y' " }, new IPBValue[] { (IPBValue)(object)ls_act_level }, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_4);
            of_fetch_udf(DECLARE_4, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
            while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))) {
                li_count++;
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name)) {
                    ls_udf_name = new PBString("");
                }
                s_array[s_array.Extend((int)li_count)] = li_id_no;
                // Rows are tagged N whether the level passed in was "N" or "A".
                s_array_2[s_array_2.Extend((int)li_count)] = new PBString("N");
                s_array_3[s_array_3.Extend((int)li_count)] = ls_act_level_ind;
                s_array_4[s_array_4.Extend((int)li_count)] = ls_udf_type;
                li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("("));
                if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                    ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("("), new PBString(""));
                }
                li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString(")"));
                if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                    ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(")"), new PBString(""));
                }
                li_pos = PBSystemFunctions.Pos(ls_udf_name, new PBString("-"));
                if ((bool)(li_pos > (PBLong)(new PBInt(0)))) {
                    ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("-"), new PBString(""));
                }
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString("  "), new PBString(" "));
                ls_udf_name = c__f_global_replace.f_global_replace(ls_udf_name, new PBString(" "), new PBString("_"));
                s_array_1[s_array_1.Extend((int)li_count)] = ls_udf_name;
                of_fetch_udf(DECLARE_4, ref li_id_no, ref ls_udf_name, ref ls_act_level_ind, ref ls_udf_type);
            }
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_4);
        }
        // Each array holds li_count elements, or none if no pass found a row.
        ids_return.s_array_1.AssignFrom(s_array_1);
        ids_return.s_array_2.AssignFrom(s_array_2);
        ids_return.s_array.AssignFrom(s_array);
        ids_return.s_array_3.AssignFrom(s_array_3);
        ids_return.s_array_4.AssignFrom(s_array_4);
        return ids_return;
    }

    /// <summary>
    /// Reads the next row of an open cursor into four caller variables, in the column order every
    /// query in of_get_udfs selects: number, name, activity indicator, type.
    /// </summary>
    private void of_fetch_udf(DBCursor a_cursor, ref PBLong al_id_no, ref PBString as_udf_name, ref PBString as_act_level_ind, ref PBString as_udf_type) {
        IPBValue[] lv_values = new IPBValue[] { (IPBValue)(object)al_id_no, (IPBValue)(object)as_udf_name, (IPBValue)(object)as_act_level_ind, (IPBValue)(object)as_udf_type };
        DBStatement lv_statement = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next);
        // The listed types must match the select list: a long, then three strings. The fetch sets
        // SQLCA's SQLCode, which the caller's loop tests.
        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, a_cursor, lv_statement, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String }, lv_values);
        // Reading the values back out of the array is what passes the fetched row to the caller
        // through the ref parameters. When no row is found, the caller's loop stops before using
        // them.
        al_id_no = (PBLong)(object)lv_values[0];
        as_udf_name = (PBString)(object)lv_values[1];
        as_act_level_ind = (PBString)(object)lv_values[2];
        as_udf_type = (PBString)(object)lv_values[3];
    }
}
