/*
 * Builds a table of memo records for one table number, memo type and status. It opens a cursor
 * that joins each memo to its control row, which supplies up to ten date, ten numeric and ten text
 * field labels, and to descriptor rows that turn text codes into descriptions. For each fetched
 * row it keeps only the slots whose label is filled, formats their values as strings in date,
 * numeric and text order, and writes them by position into data3 onward, after the counter and
 * description. Column headers come from the first row alone, after two fixed headers. The cursor
 * is opened, fetched until the SQL code is nonzero, then closed, and the filled list is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_nvo_ci_portal : PBNonVisualObject {
	
	/// <summary>
	/// Returns headers in field_txt and one assoc_details entry per fetched memo. Each entry starts
	/// with the counter and the description and continues with up to 30 formatted values.
	/// </summary>
	[PBFunction("uf_get_ci_memo_details_name", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__pr_assoc_details_list uf_get_ci_memo_details_name(c__pr_assoc_details_input a_params) {
		PBLong num_rows = PBLong.DefaultValue;
		PBLong val_cnt = PBLong.DefaultValue;
		PBLong sql_code = PBLong.DefaultValue;
		PBLong type_cnt = PBLong.DefaultValue;
		PBLong type_code = PBLong.DefaultValue;
		PBLong memo_table_no = PBLong.DefaultValue;
		PBLong memo_ctr = PBLong.DefaultValue;
		PBLong new_row = PBLong.DefaultValue;
		PBLong txt_cnt = PBLong.DefaultValue;
		PBLong max_cnt = PBLong.DefaultValue;
		PBLong k = PBLong.DefaultValue;
		PBString memo_type = PBString.DefaultValue;
		PBString memo_desc = PBString.DefaultValue;
		PBString memo_status = PBString.DefaultValue;
		PBString memo_notes = PBString.DefaultValue;
		PBString type_text = PBString.DefaultValue;
		PBString type_desc_arg = PBString.DefaultValue;
		PBString type_key_arg = PBString.DefaultValue;
		PBString status_ind = PBString.DefaultValue;
		// Six parallel arrays indexed 1 to 10, one slot per numbered column group. labelArray and
		// dtvalueArray hold date labels and values, and valueLabelArray and deciValArray hold the
		// numeric ones. The other four hold the text label, the raw text, the descriptor type and
		// the descriptor description.
		PBBoundedStringArray labelArray = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
		PBBoundedStringArray valueLabelArray = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
		PBBoundedStringArray textLabelArray = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
		PBBoundedStringArray textValueArray = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
		PBBoundedStringArray descTypeArray = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
		PBBoundedStringArray descValueArray = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
		// txt_string and val_string are rebuilt for each row as parallel lists of labels and
		// formatted values. blank_string is never written, so assigning from it empties them.
		PBUnboundedStringArray txt_string = new PBUnboundedStringArray();
		PBUnboundedStringArray val_string = new PBUnboundedStringArray();
		PBUnboundedStringArray blank_string = new PBUnboundedStringArray();
		PBString date_str = PBString.DefaultValue;
		PBString col_name = PBString.DefaultValue;
		PBDateTime value_datetime = PBDateTime.DefaultValue;
		// Date values are fetched as datetimes and cut to their date part when formatted, while
		// numeric values are fetched as decimals.
		PBBoundedDateTimeArray dtvalueArray = new PBBoundedDateTimeArray(new PBArray.ArrayBounds(new int[] { 1, 10 }));
		PBDate date_value = PBDate.DefaultValue;
		PBBoundedDecimalArray deciValArray = new PBBoundedDecimalArray(new PBArray.ArrayBounds(new int[] { 1, 10 }), 2);
		c__pr_assoc_details_list rtn_data;
		DBCursor c1 = null;

		// Input fields are copied to locals first. col_name, type_text and status_ind become the
		// cursor's three parameters.
		type_text = a_params.type_text;
		type_desc_arg = a_params.type_desc;
		type_cnt = a_params.type_cnt;
		type_key_arg = a_params.type_key;
		status_ind = a_params.status_ind;
		type_code = a_params.type_code;
		// The table number is bound as a string for the first parameter, which is compared with
		// nucMemo.table_no.
		col_name = PBSystemFunctions.String(a_params.name_ctr);
		val_cnt = 0;
		num_rows = 0;
		rtn_data = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
		// The first two headers are fixed and match data1 (counter) and data2 (description) of
		// every row. k records the last header index, so labelled columns are appended from index
		// 3.
		rtn_data.field_txt[rtn_data.field_txt.Extend(1)] = new PBString("Memo Ctr");
		rtn_data.field_txt[rtn_data.field_txt.Extend(2)] = new PBString("Memo Desc");
		k = 2;
		// The SQL text is split into four pieces around three parameters, which are bound in order
		// to table_no, memo_type and status. The inner join drops memos that have no control row
		// for their type. The ten left joins keep a memo even when a text code has no descriptor,
		// which leaves that description null. Rows come back sorted by table number and memo type.
		c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "   select table_no = nucMemo.table_no,ctr = nucMemo.memo_ctr,nucMemo.memo_type,nucMemo.notes,memo_description = c.description   ,memo_status = nucMemo.status,memo_created = nucMemo.date_created   ,date1_label = c.date1_label,date1_value = nucMemo.date1   ,date2_label = c.date2_label,date2_value = nucMemo.date2   ,date3_label = c.date3_label,date3_value = nucMemo.date3   ,date4_label = c.date4_label,date4_value = nucMemo.date4   ,date5_label = c.date5_label,date5_value = nucMemo.date5   ,date6_label = c.date6_label,date6_value = nucMemo.date6   ,date7_label = c.date7_label,date7_value = nucMemo.date7   ,date8_label = c.date8_label,date8_value = nucMemo.date8   ,date9_label = c.date9_label,date9_value = nucMemo.date9   ,date10_label = c.date10_label,date10_value = nucMemo.date10   ,value1_label = c.value1_label,value1_value = nucMemo.value1   ,value2_label = c.value2_label,value2_value = nucMemo.value2   ,value3_label = c.value3_label,value3_value = nucMemo.value3   ,value4_label = c.value4_label,value4_value = nucMemo.value4   ,value5_label = c.value5_label,value5_value = nucMemo.value5   ,value6_label = c.value6_label,value6_value = nucMemo.value6   ,value7_label = c.value7_label,value7_value = nucMemo.value7   ,value8_label = c.value8_label,value8_value = nucMemo.value8   ,value9_label = c.value9_label,value9_value = nucMemo.value9   ,value10_label = c.value10_label,value10_value = nucMemo.value10   ,text1_label = c.text1_label,text1_value = nucMemo.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description   ,text2_label = c.text2_label,text2_value = nucMemo.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description   ,text3_label = c.text3_label,text3_value = nucMemo.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description   ,text4_label = c.text4_label,text4_value = nucMemo.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description   ,text5_label = c.text5_label,text5_value = nucMemo.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description   ,text6_label = c.text6_label,text6_value = nucMemo.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description   ,text7_label = c.text7_label,text7_value = nucMemo.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description   ,text8_label = c.text8_label,text8_value = nucMemo.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description   ,text9_label = c.text9_label,text9_value = nucMemo.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description   ,text10_label = c.text10_label,text10_value = nucMemo.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description    FROM nucMemo (NOLOCK)   JOIN nucMemoControl c (NOLOCK)ON nucMemo.memo_type = c.memo_type    LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucMemo.text1    LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucMemo.text2    LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucMemo.text3    LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucMemo.text4    LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucMemo.text5    LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucMemo.text6    LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucMemo.text7    LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucMemo.text8    LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucMemo.text9    LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucMemo.text10    WHERE nucMemo.table_no = ","    and nucMemo.memo_type = ","    and nucMemo.status = ","    order by nucMemo.table_no,nucMemo.memo_type    " }, new IPBValue[]{col_name, type_text, status_ind}, transobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
		// sql_code starts at 0 so the loop tries at least one fetch. num_rows counts processed
		// rows and also indexes assoc_details.
		sql_code = 0;
		num_rows = 0;
		max_cnt = 0;
		while ((bool)(sql_code == 0)) {
			// The 87 bind slots match the 87 selected columns in order. Every slot defaults to
			// string, and all of them are rebuilt on each pass.
			IPBValue[] fetch_values = new IPBValue[87];
			PBDataType[] fetch_types = new PBDataType[87];
			DBOutputVarInfo[] output_info = new DBOutputVarInfo[87];
			for (int n = 0; n < 87; n++) {
				fetch_types[n] = PBDataType.String;
				output_info[n] = new DBOutputVarInfo(false);
			}
			// Slots 0 to 6 are the fixed columns: table number, counter, type, notes, description,
			// status and creation time. Only slots 0, 1 and 6 are not strings.
			fetch_values[0] = memo_table_no;
			fetch_values[1] = memo_ctr;
			fetch_values[2] = memo_type;
			fetch_values[3] = memo_notes;
			fetch_values[4] = memo_desc;
			fetch_values[5] = memo_status;
			fetch_values[6] = value_datetime;
			fetch_types[0] = PBDataType.Long;
			fetch_types[1] = PBDataType.Long;
			fetch_types[6] = PBDataType.DateTime;
			// Column positions follow the select list. Date n uses 5+2n and 6+2n (7 to 26),
			// numeric n uses 25+2n and 26+2n (27 to 46), and text n takes four columns from 43+4n
			// (47 to 86). For n = 10 the last text column is 46+40 = 86, the final slot.
			for (int n = 1; n <= 10; n++) {
				fetch_values[5 + 2 * n] = (IPBValue)labelArray[n];
				fetch_values[6 + 2 * n] = (IPBValue)dtvalueArray[n];
				fetch_types[6 + 2 * n] = PBDataType.DateTime;
				fetch_values[25 + 2 * n] = (IPBValue)valueLabelArray[n];
				fetch_values[26 + 2 * n] = (IPBValue)deciValArray[n];
				fetch_types[26 + 2 * n] = PBDataType.Decimal;
				fetch_values[43 + 4 * n] = (IPBValue)textLabelArray[n];
				fetch_values[44 + 4 * n] = (IPBValue)textValueArray[n];
				fetch_values[45 + 4 * n] = (IPBValue)descTypeArray[n];
				fetch_values[46 + 4 * n] = (IPBValue)descValueArray[n];
			}
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new DBStatement(output_info, DBFetchDirection.Next), fetch_types, fetch_values);
			// Fetched values are read back out of fetch_values by position, using the same index
			// formulas as the binding loop. Any change to the select list must be made in both
			// loops and in the slot count.
			memo_table_no = (PBLong)fetch_values[0];
			memo_ctr = (PBLong)fetch_values[1];
			memo_type = (PBString)fetch_values[2];
			memo_notes = (PBString)fetch_values[3];
			memo_desc = (PBString)fetch_values[4];
			memo_status = (PBString)fetch_values[5];
			value_datetime = (PBDateTime)fetch_values[6];
			for (int n = 1; n <= 10; n++) {
				labelArray[n] = (PBString)fetch_values[5 + 2 * n];
				dtvalueArray[n] = (PBDateTime)fetch_values[6 + 2 * n];
				valueLabelArray[n] = (PBString)fetch_values[25 + 2 * n];
				deciValArray[n] = (PBDecimal)fetch_values[26 + 2 * n];
				textLabelArray[n] = (PBString)fetch_values[43 + 4 * n];
				textValueArray[n] = (PBString)fetch_values[44 + 4 * n];
				descTypeArray[n] = (PBString)fetch_values[45 + 4 * n];
				descValueArray[n] = (PBString)fetch_values[46 + 4 * n];
			}
			// SQLCode 0 means a row was read. Any other code, such as end of data or an error,
			// skips processing and ends the outer loop, so the cursor is still closed afterwards.
			sql_code = transobj.SQLCode;
			if ((bool)(sql_code == 0)) {
				// The per-row lists start empty so that labels from the previous memo do not carry
				// over. val_cnt counts the entries added for this row.
				txt_string.AssignFrom(blank_string);
				val_string.AssignFrom(blank_string);
				val_cnt = 0;
				new_row = 0;
				// num_rows is raised before any detail is written. The first row therefore goes to
				// assoc_details index 1, and only that row creates headers.
				num_rows += 1;
				// First pass, over the date slots. A slot is kept only when its label is neither
				// null nor empty. An unlabelled slot is skipped even if it holds a value, and kept
				// slots are packed together without gaps.
				while ((bool)(new_row < 10)) {
					new_row += 1;
					if (!(bool)(PBSystemFunctions.IsNull((PBString)labelArray[new_row]) | (PBString)labelArray[new_row] == new PBString(""))) {
						val_cnt += 1;
						txt_string[txt_string.Extend((int)val_cnt)] = (PBString)labelArray[new_row];
						// A labelled slot with no date still gets an empty string, which keeps
						// txt_string and val_string the same length. Dates are shown as a
						// two-digit day, a short month name and a four-digit year, joined by
						// hyphens.
						if (!(bool)PBSystemFunctions.IsNull((PBDateTime)dtvalueArray[new_row])) {
							date_value = PBSystemFunctions.Date((PBDateTime)dtvalueArray[new_row]);
							date_str = PBSystemFunctions.String(date_value, new PBString("dd-mmm-yyyy"));
						} else {
							date_str = new PBString("");
						}
						val_string[val_string.Extend((int)val_cnt)] = date_str;
					}
				}
				new_row = 0;
				// Second pass, over the numeric slots. They are appended after the dates, so their
				// positions depend on how many date labels were filled.
				while ((bool)(new_row < 10)) {
					new_row += 1;
					if (!(bool)(PBSystemFunctions.IsNull((PBString)valueLabelArray[new_row]) | (PBString)valueLabelArray[new_row] == new PBString(""))) {
						val_cnt += 1;
						txt_string[txt_string.Extend((int)val_cnt)] = (PBString)valueLabelArray[new_row];
						if (!(bool)PBSystemFunctions.IsNull((PBDecimal)deciValArray[new_row])) {
							// Numbers are shown with two decimal places; for example, 12.5 becomes
							// 12.50.
							date_str = PBSystemFunctions.String((PBDecimal)deciValArray[new_row], new PBString("0.00"));
						} else {
							date_str = new PBString("");
						}
						val_string[val_string.Extend((int)val_cnt)] = date_str;
					}
				}
				new_row = 0;
				// Third pass, over the text slots, which are appended last.
				while ((bool)(new_row < 10)) {
					new_row += 1;
					if (!(bool)(PBSystemFunctions.IsNull((PBString)textLabelArray[new_row]) | (PBString)textLabelArray[new_row] == new PBString(""))) {
						val_cnt += 1;
						txt_string[txt_string.Extend((int)val_cnt)] = (PBString)textLabelArray[new_row];
						date_str = new PBString("");
						// The descriptor description is used when the left join found one.
						// Otherwise the raw text code is used, and a null raw text stays null.
						if ((bool)(PBSystemFunctions.IsNull((PBString)descValueArray[new_row]) | (PBString)descValueArray[new_row] == new PBString(""))) {
							date_str = (PBString)textValueArray[new_row];
						} else {
							date_str = (PBString)descValueArray[new_row];
						}
						val_string[val_string.Extend((int)val_cnt)] = date_str;
					}
				}
				((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data1 = PBSystemFunctions.String(memo_ctr);
				((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data2 = memo_desc;
				// txt_cnt is the number of labelled slots found for this row. It lies between 0
				// and 30, since each pass adds at most ten.
				txt_cnt = PBSystemFunctions.UpperBound(txt_string);
				val_cnt = 0;
				// Entry i is copied into field data(i+2). For example, if a row has date labels in
				// slots 1 and 3 and one numeric label, entries 1 to 3 land in data3, data4 and
				// data5, and headers 3 to 5 get those three labels.
				while ((bool)(val_cnt < txt_cnt)) {
					val_cnt += 1;
					if ((bool)(val_cnt == 1)) {
						// Headers are added only while the first row is handled. Later rows reuse
						// them by position, which fits only when every row yields the same list of
						// labels. All rows carry the requested memo_type, so they join control
						// rows of that type.
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data3 = (PBString)val_string[val_cnt];
					}
					// Each branch below repeats the same step for the next position, mapping entry
					// 2 to data4 and so on up to entry 30 in data32.
					if ((bool)(val_cnt == 2)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data4 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 3)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data5 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 4)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data6 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 5)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data7 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 6)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data8 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 7)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data9 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 8)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data10 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 9)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data11 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 10)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data12 = (PBString)val_string[val_cnt];
					}
					// Entries 11 onward exist only when more than ten labels are filled across the
					// date, numeric and text groups together.
					if ((bool)(val_cnt == 11)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data13 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 12)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data14 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 13)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data15 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 14)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data16 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 15)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data17 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 16)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data18 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 17)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data19 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 18)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data20 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 19)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data21 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 20)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data22 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 21)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data23 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 22)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data24 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 23)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data25 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 24)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data26 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 25)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data27 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 26)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data28 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 27)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data29 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 28)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data30 = (PBString)val_string[val_cnt];
					}
					if ((bool)(val_cnt == 29)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data31 = (PBString)val_string[val_cnt];
					}
					// Entry 30 is the last possible one and maps to data32, so field_txt holds at
					// most 32 headers.
					if ((bool)(val_cnt == 30)) {
						if ((bool)(num_rows == 1)) {
							k += 1;
							rtn_data.field_txt[rtn_data.field_txt.Extend((int)k)] = (PBString)txt_string[val_cnt];
						}
						((c__pr_assoc_details)rtn_data.assoc_details[rtn_data.assoc_details.Extend((int)num_rows)]).data32 = (PBString)val_string[val_cnt];
					}
				}
			}
		}
		// The cursor is closed once the fetch loop ends on a nonzero SQLCode, whether that came
		// from end of data or from a failed fetch.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
		// When no row matched, the list holds only the two fixed headers and no details. After a
		// fetch error, it holds the rows read before the error.
		return rtn_data;
	}
}
