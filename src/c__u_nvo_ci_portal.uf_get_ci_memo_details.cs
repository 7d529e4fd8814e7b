/*
 * Builds a grid-like list of memo details for one property, memo type and status. An SQL cursor
 * joins each memo to its type's control row. That row supplies up to ten date, ten numeric and ten
 * text labels, and descriptor lookups turn text codes into descriptions. Each fetched row is
 * flattened into label/value pairs, skipping any slot whose label is null or empty, and its values
 * fill consecutive data fields of one detail entry after the memo counter and description. Column
 * headers in field_txt come from the first row's labels only, and the cursor is opened before the
 * fetch loop and closed after it.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
    #region Function u_nvo_ci_portal::uf_get_ci_memo_details

    /// <summary>
    /// Returns a list whose assoc_details holds one entry per matching memo, and whose field_txt
    /// holds the header text for each data column. Column 1 is the counter, column 2 the
    /// description, and later columns take the labels of the first memo's filled slots. If no memo
    /// matches, the list still holds the two fixed headers and no details.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_get_ci_memo_details", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__pr_assoc_details_list uf_get_ci_memo_details(c__pr_assoc_details_input a_params)
    {
        PBLong l_rtn = PBLong.DefaultValue;
        PBLong l_detail_ctr = PBLong.DefaultValue;
        PBLong l_cnt = PBLong.DefaultValue;
        PBLong l_key_return = PBLong.DefaultValue;
        PBLong l_upper = PBLong.DefaultValue;
        PBLong l_field_ctr = PBLong.DefaultValue;
        PBLong l_table_no = PBLong.DefaultValue;
        PBLong l_memo_ctr = PBLong.DefaultValue;
        PBString l_key = PBString.DefaultValue;
        PBString l_status = PBString.DefaultValue;
        PBString l_property_no = PBString.DefaultValue;
        PBString l_type = PBString.DefaultValue;
        PBString l_notes = PBString.DefaultValue;
        PBString l_desc = PBString.DefaultValue;
        PBString l_memo_status = PBString.DefaultValue;
        PBString l_value = PBString.DefaultValue;
        // Each bounded array holds the fetched columns for slots 1 to 10 of one group (date
        // labels, value labels, text labels and their raw values, descriptor types and descriptor
        // descriptions), reused for every row.
        PBBoundedStringArray lbounds_date_lbl = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
        PBBoundedStringArray lbounds_value_lbl = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
        PBBoundedStringArray lbounds_text_lbl = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
        PBBoundedStringArray lbounds_text_val = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
        PBBoundedStringArray lbounds_desc_type = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
        PBBoundedStringArray lbounds_desc_val = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
        PBUnboundedStringArray lstr_output = new PBUnboundedStringArray();
        PBUnboundedStringArray lstr_value = new PBUnboundedStringArray();
        PBUnboundedStringArray lstr_empty = new PBUnboundedStringArray();
        PBDateTime ldt_date = PBDateTime.DefaultValue;
        PBBoundedDateTimeArray lbounds_date = new PBBoundedDateTimeArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
        PBDate ld_date = PBDate.DefaultValue;
        // The numeric values are kept as decimals with two places, matching the "0.00" format used
        // when they are turned into text.
        PBBoundedDecimalArray lbounds_value = new PBBoundedDecimalArray(new PBArray.ArrayBounds(new int[] { 1, 10 }), 2);
        // The result object is created through the current session, so its unbounded arrays start
        // empty and grow by Extend as headers and details are added.
        c__pr_assoc_details_list r_data = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
        DBCursor cursor_0 = null;
        // The three input fields become the cursor's bind values, filtering on memo table_no,
        // memo_type and status in that order.
        l_key = a_params.type_text;
        l_status = a_params.status_ind;
        l_property_no = a_params.property_no;
        l_cnt = (PBLong)0;
        l_detail_ctr = (PBLong)0;
        ((PBArray)r_data.field_txt)[r_data.field_txt.Extend((int)(PBLong)1)] = (PBString)"Memo Ctr";
        ((PBArray)r_data.field_txt)[r_data.field_txt.Extend((int)(PBLong)2)] = (PBString)"Memo Desc";
        // Headers 1 and 2 are fixed, so the label headers added later start at index 3, the same
        // offset at which label values start in data3.
        l_field_ctr = (PBLong)2;

        #region CREATE CURSOR

        // The SQL is split at each point where a bind value goes, and the DBCursor below supplies
        // the values in array order. Reordering either the parts or the values would bind
        // property, type and status to the wrong columns.
        string[] l_sql_parts = new string[] {
            "   select table_no = nucMemo.table_no,ctr = nucMemo.memo_ctr,nucMemo.memo_type,nucMemo.notes,memo_description = c.description   ,memo_status = nucMemo.status,memo_created = nucMemo.date_created   ,date1_label = c.date1_label,date1_value = nucMemo.date1   ,date2_label = c.date2_label,date2_value = nucMemo.date2   ,date3_label = c.date3_label,date3_value = nucMemo.date3   ,date4_label = c.date4_label,date4_value = nucMemo.date4   ,date5_label = c.date5_label,date5_value = nucMemo.date5   ,date6_label = c.date6_label,date6_value = nucMemo.date6   ,date7_label = c.date7_label,date7_value = nucMemo.date7   ,date8_label = c.date8_label,date8_value = nucMemo.date8   ,date9_label = c.date9_label,date9_value = nucMemo.date9   ,date10_label = c.date10_label,date10_value = nucMemo.date10   ,value1_label = c.value1_label,value1_value = nucMemo.value1   ,value2_label = c.value2_label,value2_value = nucMemo.value2   ,value3_label = c.value3_label,value3_value = nucMemo.value3   ,value4_label = c.value4_label,value4_value = nucMemo.value4   ,value5_label = c.value5_label,value5_value = nucMemo.value5   ,value6_label = c.value6_label,value6_value = nucMemo.value6   ,value7_label = c.value7_label,value7_value = nucMemo.value7   ,value8_label = c.value8_label,value8_value = nucMemo.value8   ,value9_label = c.value9_label,value9_value = nucMemo.value9   ,value10_label = c.value10_label,value10_value = nucMemo.value10   ,text1_label = c.text1_label,text1_value = nucMemo.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description   ,text2_label = c.text2_label,text2_value = nucMemo.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description   ,text3_label = c.text3_label,text3_value = nucMemo.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description   ,text4_label = c.text4_label,text4_value = nucMemo.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description   ,text5_label = c.text5_label,text5_value = nucMemo.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description   ,text6_label = c.text6_label,text6_value = nucMemo.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description   ,text7_label = c.text7_label,text7_value = nucMemo.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description   ,text8_label = c.text8_label,text8_value = nucMemo.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description   ,text9_label = c.text9_label,text9_value = nucMemo.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description   ,text10_label = c.text10_label,text10_value = nucMemo.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description"
            + "    FROM nucMemo (NOLOCK)" + "   JOIN nucMemoControl c (NOLOCK)" + "ON nucMemo.memo_type = c.memo_type "
            + "   LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucMemo.text1 " + "   LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucMemo.text2 "
            + "   LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucMemo.text3 " + "   LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucMemo.text4 "
            + "   LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucMemo.text5 " + "   LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucMemo.text6 "
            + "   LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucMemo.text7 " + "   LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucMemo.text8 "
            + "   LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucMemo.text9 " + "   LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucMemo.text10 "
            + "   WHERE nucMemo.table_no = ",
            "    and nucMemo.memo_type = ",
            "    and nucMemo.status = ",
            "    order by nucMemo.table_no,nucMemo.memo_type       "
        };
        // The bind value order here must match the WHERE clause order in the SQL parts: property
        // number, then memo type key, then status.
        cursor_0 = new DBCursor("__DBVARPrefix_c1", l_sql_parts, new IPBValue[] { l_property_no, l_key, l_status }, transobj);

        #endregion CREATE CURSOR

        PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_0);
        l_rtn = (PBLong)0;
        l_detail_ctr = (PBLong)0;
        // Loops until the fetch sets a nonzero SQLCode, which is checked after each fetch.
        while ((bool)(l_rtn == (PBLong)0))
        {
            // The 87 slots match the SELECT list one to one. Slots 0 to 6 hold table_no through
            // memo_created, then 20 date columns, 20 value columns and 40 text columns. The arrays
            // are rebuilt on every pass so each fetch binds the current variables.
            IPBValue[] addrs = new IPBValue[87];
            PBDataType[] types = new PBDataType[87];
            DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[87];
            for (int l_slot = 0; l_slot < outputInfo.Length; l_slot++)
            {
                outputInfo[l_slot] = new DBOutputVarInfo(false);
            }
            addrs[0] = l_table_no;
            addrs[1] = l_memo_ctr;
            addrs[2] = l_type;
            addrs[3] = l_notes;
            addrs[4] = l_desc;
            addrs[5] = l_memo_status;
            addrs[6] = ldt_date;
            types[0] = PBDataType.Long;
            types[1] = PBDataType.Long;
            types[2] = PBDataType.String;
            types[3] = PBDataType.String;
            types[4] = PBDataType.String;
            types[5] = PBDataType.String;
            types[6] = PBDataType.DateTime;
            // Maps slot k of each group to its SELECT position. For k = 1 these are date label 7
            // and value 8, value label 27 and value 28, and text label 47, text 48, descriptor
            // type 49 and description 50. For k = 10 they are 25/26, 45/46 and 83 to 86, which
            // closes the list at 86.
            for (int l_slot = 1; l_slot <= 10; l_slot++)
            {
                addrs[5 + 2 * l_slot] = (IPBValue)((PBArray)lbounds_date_lbl)[(PBLong)l_slot];
                addrs[6 + 2 * l_slot] = (IPBValue)((PBArray)lbounds_date)[(PBLong)l_slot];
                addrs[25 + 2 * l_slot] = (IPBValue)((PBArray)lbounds_value_lbl)[(PBLong)l_slot];
                addrs[26 + 2 * l_slot] = (IPBValue)((PBArray)lbounds_value)[(PBLong)l_slot];
                addrs[43 + 4 * l_slot] = (IPBValue)((PBArray)lbounds_text_lbl)[(PBLong)l_slot];
                addrs[44 + 4 * l_slot] = (IPBValue)((PBArray)lbounds_text_val)[(PBLong)l_slot];
                addrs[45 + 4 * l_slot] = (IPBValue)((PBArray)lbounds_desc_type)[(PBLong)l_slot];
                addrs[46 + 4 * l_slot] = (IPBValue)((PBArray)lbounds_desc_val)[(PBLong)l_slot];
                types[5 + 2 * l_slot] = PBDataType.String;
                types[6 + 2 * l_slot] = PBDataType.DateTime;
                types[25 + 2 * l_slot] = PBDataType.String;
                types[26 + 2 * l_slot] = PBDataType.Int;
                types[43 + 4 * l_slot] = PBDataType.String;
                types[44 + 4 * l_slot] = PBDataType.String;
                types[45 + 4 * l_slot] = PBDataType.String;
                types[46 + 4 * l_slot] = PBDataType.String;
            }
            DBStatement statement_0 = new DBStatement(outputInfo, DBFetchDirection.Next);

            // The fetch writes each column of the next row into the matching addrs slot, using the
            // declared type for that position.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_0, statement_0, types, addrs);

            // Values are read back out of addrs into the locals and array elements, because the
            // fetch fills the slots of addrs rather than the variables themselves.
            l_table_no = (PBLong)addrs[0];
            l_memo_ctr = (PBLong)addrs[1];
            l_type = (PBString)addrs[2];
            l_notes = (PBString)addrs[3];
            l_desc = (PBString)addrs[4];
            l_memo_status = (PBString)addrs[5];
            ldt_date = (PBDateTime)addrs[6];
            for (int l_slot = 1; l_slot <= 10; l_slot++)
            {
                ((PBArray)lbounds_date_lbl)[(PBLong)l_slot] = (PBString)addrs[5 + 2 * l_slot];
                ((PBArray)lbounds_date)[(PBLong)l_slot] = (PBDateTime)addrs[6 + 2 * l_slot];
                ((PBArray)lbounds_value_lbl)[(PBLong)l_slot] = (PBString)addrs[25 + 2 * l_slot];
                ((PBArray)lbounds_value)[(PBLong)l_slot] = (PBDecimal)addrs[26 + 2 * l_slot];
                ((PBArray)lbounds_text_lbl)[(PBLong)l_slot] = (PBString)addrs[43 + 4 * l_slot];
                ((PBArray)lbounds_text_val)[(PBLong)l_slot] = (PBString)addrs[44 + 4 * l_slot];
                ((PBArray)lbounds_desc_type)[(PBLong)l_slot] = (PBString)addrs[45 + 4 * l_slot];
                ((PBArray)lbounds_desc_val)[(PBLong)l_slot] = (PBString)addrs[46 + 4 * l_slot];
            }
            // Any nonzero code, whether end of data or an error, ends the loop before the row is
            // processed. Values copied back from that last fetch are never used, and an error
            // returns the rows gathered so far.
            l_rtn = transobj.SQLCode;
            if ((bool)(l_rtn != (PBLong)0))
            {
                break;
            }
            // The pair lists are emptied for each memo, so their upper bound afterwards equals the
            // number of filled slots in this row alone.
            lstr_output.AssignFrom(lstr_empty);
            lstr_value.AssignFrom(lstr_empty);
            l_cnt = (PBLong)0;
            l_key_return = (PBLong)0;
            // The detail counter advances only for a successfully fetched row, so it numbers the
            // assoc_details entries 1, 2, 3 in fetch order.
            l_detail_ctr++;
            // Collects date pairs first, then numeric pairs, then text pairs. A slot with a null
            // or empty label is skipped entirely, so filled slots are packed together. For
            // example, if only date slots 2 and 5 have labels, they become pairs 1 and 2.
            for (; (bool)(l_key_return < (PBLong)10);)
            {
                l_key_return++;
                if ((bool)(PBSystemFunctions.IsNull((PBAny)((PBString)((PBArray)lbounds_date_lbl)[l_key_return])) | (PBString)((PBArray)lbounds_date_lbl)[l_key_return] == new PBString("")))
                {
                    continue;
                }
                l_cnt++;
                ((PBArray)lstr_output)[lstr_output.Extend((int)l_cnt)] = (PBString)((PBArray)lbounds_date_lbl)[l_key_return];
                // A labelled slot with no date still adds a pair with an empty value, which keeps
                // the value list aligned with the label list.
                if (PBSystemFunctions.IsNull((PBAny)((PBDateTime)((PBArray)lbounds_date)[l_key_return])))
                {
                    l_value = (PBString)"";
                }
                else
                {
                    // Date() drops the time part, so only day, abbreviated month and four-digit
                    // year appear in the value.
                    ld_date = PBSystemFunctions.Date((PBAny)((PBDateTime)((PBArray)lbounds_date)[l_key_return]));
                    l_value = PBSystemFunctions.String((PBAny)ld_date, (PBString)"dd-mmm-yyyy");
                }
                ((PBArray)lstr_value)[lstr_value.Extend((int)l_cnt)] = l_value;
            }
            l_key_return = (PBLong)0;
            for (; (bool)(l_key_return < (PBLong)10);)
            {
                l_key_return++;
                if ((bool)(PBSystemFunctions.IsNull((PBAny)((PBString)((PBArray)lbounds_value_lbl)[l_key_return])) | (PBString)((PBArray)lbounds_value_lbl)[l_key_return] == new PBString("")))
                {
                    continue;
                }
                l_cnt++;
                ((PBArray)lstr_output)[lstr_output.Extend((int)l_cnt)] = (PBString)((PBArray)lbounds_value_lbl)[l_key_return];
                if (PBSystemFunctions.IsNull((PBAny)((PBDecimal)((PBArray)lbounds_value)[l_key_return])))
                {
                    l_value = (PBString)"";
                }
                else
                {
                    // Formats with two decimals, so a stored 12.5 becomes "12.50", and a null
                    // amount gives an empty string instead.
                    l_value = PBSystemFunctions.String((PBAny)((PBDecimal)((PBArray)lbounds_value)[l_key_return]), (PBString)"0.00");
                }
                ((PBArray)lstr_value)[lstr_value.Extend((int)l_cnt)] = l_value;
            }
            l_key_return = (PBLong)0;
            for (; (bool)(l_key_return < (PBLong)10);)
            {
                l_key_return++;
                if ((bool)(PBSystemFunctions.IsNull((PBAny)((PBString)((PBArray)lbounds_text_lbl)[l_key_return])) | (PBString)((PBArray)lbounds_text_lbl)[l_key_return] == new PBString("")))
                {
                    continue;
                }
                l_cnt++;
                ((PBArray)lstr_output)[lstr_output.Extend((int)l_cnt)] = (PBString)((PBArray)lbounds_text_lbl)[l_key_return];
                // The descriptor description is shown when the lookup found a non-empty one.
                // Otherwise the raw text value stored on the memo is shown, which covers slots
                // with no descriptor type or no matching descriptor row.
                l_value = (PBString)"";
                if ((bool)(PBSystemFunctions.IsNull((PBAny)((PBString)((PBArray)lbounds_desc_val)[l_key_return])) | (PBString)((PBArray)lbounds_desc_val)[l_key_return] == new PBString("")))
                {
                    l_value = (PBString)((PBArray)lbounds_text_val)[l_key_return];
                }
                else
                {
                    l_value = (PBString)((PBArray)lbounds_desc_val)[l_key_return];
                }
                ((PBArray)lstr_value)[lstr_value.Extend((int)l_cnt)] = l_value;
            }
            // Extend grows assoc_details to the current detail number and yields that element,
            // which is then filled in place.
            c__pr_assoc_details l_detail = (c__pr_assoc_details)((PBArray)r_data.assoc_details)[r_data.assoc_details.Extend((int)l_detail_ctr)];
            l_detail.data1 = PBSystemFunctions.String((PBAny)l_memo_ctr);
            l_detail.data2 = l_desc;
            // The upper bound is the pair count for this memo, at most 30 because each of the
            // three groups has ten slots.
            l_upper = PBSystemFunctions.UpperBound((PBAny)lstr_output);
            l_cnt = (PBLong)0;
            for (; (bool)(l_cnt < l_upper);)
            {
                l_cnt++;
                // Only pairs 1 to 30 are stored, because the detail has exactly 30 data fields for
                // them, data3 through data32.
                if (!(bool)(l_cnt < (PBLong)31))
                {
                    continue;
                }
                // Headers are added only while the first memo is processed. Later memos add values
                // but no headers, so their columns line up with these headers only where their
                // filled-label sequence matches the first memo's. For example, if the first memo
                // has 2 date, 1 value and 3 text labels, field_txt ends at index 8.
                if ((bool)(l_detail_ctr == (PBLong)1))
                {
                    l_field_ctr++;
                    ((PBArray)r_data.field_txt)[r_data.field_txt.Extend((int)l_field_ctr)] = (PBString)((PBArray)lstr_output)[l_cnt];
                }
                l_value = (PBString)((PBArray)lstr_value)[l_cnt];
                // Pair n goes to data(n + 2), since data1 and data2 already hold the counter and
                // description. Continuing the example, the dates fill data3 and data4, the value
                // fills data5, and the texts fill data6 to data8.
                switch ((int)l_cnt)
                {
                    case 1: l_detail.data3 = l_value; break;
                    case 2: l_detail.data4 = l_value; break;
                    case 3: l_detail.data5 = l_value; break;
                    case 4: l_detail.data6 = l_value; break;
                    case 5: l_detail.data7 = l_value; break;
                    case 6: l_detail.data8 = l_value; break;
                    case 7: l_detail.data9 = l_value; break;
                    case 8: l_detail.data10 = l_value; break;
                    case 9: l_detail.data11 = l_value; break;
                    case 10: l_detail.data12 = l_value; break;
                    case 11: l_detail.data13 = l_value; break;
                    case 12: l_detail.data14 = l_value; break;
                    case 13: l_detail.data15 = l_value; break;
                    case 14: l_detail.data16 = l_value; break;
                    case 15: l_detail.data17 = l_value; break;
                    case 16: l_detail.data18 = l_value; break;
                    case 17: l_detail.data19 = l_value; break;
                    case 18: l_detail.data20 = l_value; break;
                    case 19: l_detail.data21 = l_value; break;
                    case 20: l_detail.data22 = l_value; break;
                    case 21: l_detail.data23 = l_value; break;
                    case 22: l_detail.data24 = l_value; break;
                    case 23: l_detail.data25 = l_value; break;
                    case 24: l_detail.data26 = l_value; break;
                    case 25: l_detail.data27 = l_value; break;
                    case 26: l_detail.data28 = l_value; break;
                    case 27: l_detail.data29 = l_value; break;
                    case 28: l_detail.data30 = l_value; break;
                    case 29: l_detail.data31 = l_value; break;
                    case 30: l_detail.data32 = l_value; break;
                }
            }
        }
        // The cursor is closed after the loop on both normal end of data and a fetch error, since
        // both leave through the same nonzero-code check.
        PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_0);
        return r_data;
    }

    #endregion
}
