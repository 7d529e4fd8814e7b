/*
 * Builds a report result for a saved view. It reads the view's output columns and UDF filter
 * columns into parallel instance arrays, then generates a tabular DataWindow whose columns are
 * those names. That DataWindow is filled by a level-specific extract routine, filtered, and every
 * cell is copied into the returned c__rpt_mview as a formatted string. istr_table, istr_field,
 * istr_heading, istr_field_id, il_fld_order and il_fld_size share one index, which is also the
 * column number in dw_layout, so the hide and copy steps can address columns by position. Failures
 * from SyntaxFromSQL or Create return early with ws_status -1 and the error text.
 */
using Sybase.PowerBuilder;

[PBGroup("nvo_merit_view", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_merit_view : PBNonVisualObject
{
	[PBFunction("of_process_output", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__rpt_mview of_process_output()
	{
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_field = PBLong.DefaultValue;
		PBLong ll_fld_order = PBLong.DefaultValue;
		PBLong ll_fld_size = PBLong.DefaultValue;
		PBLong ll_layout_ctr = PBLong.DefaultValue;
		PBLong ll_layout_rows = PBLong.DefaultValue;
		PBLong ll_col_count = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_udf = PBLong.DefaultValue;
		PBLong ll_val = PBLong.DefaultValue;
		PBLong ll_height = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBLong ll_title_colour = PBLong.DefaultValue;
		PBLong ll_title_background = PBLong.DefaultValue;
		PBLong ll_description_colour = PBLong.DefaultValue;
		PBLong ll_description_background = PBLong.DefaultValue;
		PBInt li_col_count = PBInt.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_table = PBString.DefaultValue;
		PBString ls_field = PBString.DefaultValue;
		PBString ls_heading = PBString.DefaultValue;
		PBString ls_field_id = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_operator = PBString.DefaultValue;
		PBString ls_col_heading = PBString.DefaultValue;
		PBString ls_errors = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_syntaxerror = PBString.DefaultValue;
		PBString ls_table_1 = PBString.DefaultValue;
		PBString ls_filter = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_andor = PBString.DefaultValue;
		PBString ls_modify = PBString.DefaultValue;
		PBString ls_split = PBString.DefaultValue;
		PBString ls_right = PBString.DefaultValue;
		PBString ls_left = PBString.DefaultValue;
		PBString ls_state = PBString.DefaultValue;
		// Column names whose generated type is patched to datetime after SyntaxFromSQL;
		// booked_date_1 and booked_time_1 are listed because sr_assigned_to fields of those names
		// get an _1 suffix in the first loop.
		PBUnboundedStringArray ls_time_fld = (PBUnboundedStringArray)new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 15 }), new PBString[] { new PBString("request_date"), new PBString("request_time"), new PBString("booked_date"), new PBString("booked_time"), new PBString("status_date"), new PBString("status_time"), new PBString("assign_date"), new PBString("assign_time"), new PBString("booked_date_1"), new PBString("booked_time_1"), new PBString("outcome_date"), new PBString("outcome_time"), new PBString("input_dt"), new PBString("end_dt"), new PBString("due_dt") }).ToUnbounded(typeof(PBString));
		c__rpt_mview lstr_mview;
		// One result instance is created up front and is the object returned on every path,
		// including both early error returns.
		lstr_mview = (c__rpt_mview)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__rpt_mview));
		dw_output_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// istr_view_id selects this view's output column rows; a count of zero or less skips the
		// whole first loop.
		ll_rowcount = dw_output_list.Retrieve(istr_view_id);
		if ((ll_rowcount > (PBLong)new PBInt(0)))
		{
			ll_row = (PBLong)new PBInt(1);
			while ((ll_row <= ll_rowcount))
			{
				ls_table = (PBString)((PBExtObject)dw_output_list.Object)[new PBString("table_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
				ls_field = (PBString)((PBExtObject)dw_output_list.Object)[new PBString("field_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
				ls_heading = (PBString)((PBExtObject)dw_output_list.Object)[new PBString("heading"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
				ls_field_id = (PBString)((PBExtObject)dw_output_list.Object)[new PBString("field_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
				ll_fld_order = (PBLong)((PBExtObject)dw_output_list.Object)[new PBString("fld_order"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
				ll_fld_size = (PBLong)((PBExtObject)dw_output_list.Object)[new PBString("fld_size"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
				// A null or empty field_name marks a user-defined field: the column name is
				// derived from udf_name and the table from field_id.
				if ((PBSystemFunctions.IsNull(ls_field) | ls_field == new PBString("")))
				{
					ls_name = (PBString)((PBExtObject)dw_output_list.Object)[new PBString("udf_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
					// Normalisation example: "Cost (Est) - Final" loses its parentheses to give
					// "Cost Est - Final", loses the dash to give "Cost Est  Final", has the double
					// space collapsed to "Cost Est Final", and ends as "Cost_Est_Final".
					if ((ls_name != new PBString("")))
					{
						ll_pos = PBSystemFunctions.Pos(ls_name, new PBString("("));
						if ((ll_pos > (PBLong)new PBInt(0)))
						{
							ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString("("), new PBString(""));
						}

						ll_pos = PBSystemFunctions.Pos(ls_name, new PBString(")"));
						if ((ll_pos > (PBLong)new PBInt(0)))
						{
							ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString(")"), new PBString(""));
						}

						ll_pos = PBSystemFunctions.Pos(ls_name, new PBString("-"));
						if ((ll_pos > (PBLong)new PBInt(0)))
						{
							ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString("-"), new PBString(""));
						}

						ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString("  "), new PBString(" "));
						ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString(" "), new PBString("_"));
						ls_field = ls_name;
						// field_id 01 maps to sr_req_udf, 02 to sr_act_udf, and both 03 and 04 to
						// sr_data_udf; any other id keeps the table_name read from the row.
						if ((ls_field_id == new PBString("01")))
						{
							ls_table = new PBString("sr_req_udf");
						}
						else if ((ls_field_id == new PBString("02")))
						{
							ls_table = new PBString("sr_act_udf");
						}
						else if ((ls_field_id == new PBString("03")))
						{
							ls_table = new PBString("sr_data_udf");
						}
						else if ((ls_field_id == new PBString("04")))
						{
							ls_table = new PBString("sr_data_udf");
						}

						// ll_udf starts at zero, so UDF names fill istr_udf_name from index 1 in
						// the order they appear among the output rows.
						ll_udf += (PBLong)1;
						istr_udf_name[istr_udf_name.Extend((int)ll_udf)] = ls_name;
					}
					else
					{
						// With no UDF name either, the field becomes empty, but the row is still
						// stored below so the indexes stay aligned with the output rows.
						ls_field = new PBString("");
					}
				}

				// Columns from sr_new_address_loc always get an _1 suffix, for example addr_desc
				// becomes addr_desc_1.
				if ((ls_table == new PBString("sr_new_address_loc")))
				{
					ls_field += new PBString("_1");
				}

				// language_code is always attributed to sr_req_ufields, whatever table the row
				// named.
				if ((ls_field == new PBString("language_code")))
				{
					ls_table = new PBString("sr_req_ufields");
				}

				if ((ls_table == new PBString("sr_assigned_to")))
				{
					ls_state = ls_field;
					// Only these sr_assigned_to columns get the _1 suffix, so booked_date becomes
					// booked_date_1 while any other sr_assigned_to column keeps its name.
					if (ls_state == new PBString("finalised_ind") || ls_state == new PBString("in_time_ind") || ls_state == new PBString("booked_date") || ls_state == new PBString("booked_time") || ls_state == new PBString("priority_code") || ls_state == new PBString("div_code") || ls_state == new PBString("dep_code") || ls_state == new PBString("status_code") || ls_state == new PBString("taken_hrs") || ls_state == new PBString("over_hrs") || ls_state == new PBString("under_hrs") || ls_state == new PBString("responsible_code") || ls_state == new PBString("comments"))
					{
						ls_field += new PBString("_1");
					}
				}
				else
				{
					if ((ls_table == new PBString("sr_crr_case_dets")))
					{
						ls_state = ls_field;
						// For these three sr_crr_case_dets columns the table name is prefixed
						// instead, so status_code becomes sr_crr_case_dets_status_code.
						if ((ls_state == new PBString("status_code") || ls_state == new PBString("finalised_ind") || ls_state == new PBString("request_id")))
						{
							ls_field = ls_table + new PBString("_") + ls_field;
						}
					}
				}

				// Output row n is written at index n of every parallel array, so all six arrays
				// cover the same indexes once the loop ends.
				istr_table[istr_table.Extend((int)ll_row)] = ls_table;
				istr_field[istr_field.Extend((int)ll_row)] = ls_field;
				istr_heading[istr_heading.Extend((int)ll_row)] = ls_heading;
				istr_field_id[istr_field_id.Extend((int)ll_row)] = ls_field_id;
				il_fld_order[il_fld_order.Extend((int)ll_row)] = ll_fld_order;
				il_fld_size[il_fld_size.Extend((int)ll_row)] = ll_fld_size;
				// The flag is only ever set here, never cleared, once any stored field is
				// addr_desc or loc_desc.
				if ((ls_field == new PBString("addr_desc") | ls_field == new PBString("loc_desc")))
				{
					ib_addr_desc = new PBBoolean(true);
				}

				ll_row += (PBLong)1;
			}
		}

		ll_rowcount = (PBLong)new PBInt(0);
		dw_udf_filter.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// UDF filter definitions for the same view; each one whose field and table pair is not
		// already present is appended as an extra layout column.
		ll_rowcount = dw_udf_filter.Retrieve(istr_view_id);
		ll_row = (PBLong)new PBInt(1);
		// The loop bound is dw_udf_filter.RowCount(), not the value Retrieve returned.
		while ((ll_row <= dw_udf_filter.RowCount()))
		{
			ls_name = (PBString)((PBExtObject)dw_udf_filter.Object)[new PBString("udf_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
			ls_field_id = (PBString)((PBExtObject)dw_udf_filter.Object)[new PBString("field_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
			// Same name normalisation and field_id mapping as the first loop; when udf_name is
			// empty only the field is cleared, and ls_table keeps its previous value.
			if ((ls_name != new PBString("")))
			{
				ll_pos = PBSystemFunctions.Pos(ls_name, new PBString("("));
				if ((ll_pos > (PBLong)new PBInt(0)))
				{
					ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString("("), new PBString(""));
				}

				ll_pos = PBSystemFunctions.Pos(ls_name, new PBString(")"));
				if ((ll_pos > (PBLong)new PBInt(0)))
				{
					ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString(")"), new PBString(""));
				}

				ll_pos = PBSystemFunctions.Pos(ls_name, new PBString("-"));
				if ((ll_pos > (PBLong)new PBInt(0)))
				{
					ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString("-"), new PBString(""));
				}

				ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString("  "), new PBString(" "));
				ls_name = c__f_global_replace.f_global_replace(ls_name, new PBString(" "), new PBString("_"));
				ls_field = ls_name;
				if ((ls_field_id == new PBString("01")))
				{
					ls_table = new PBString("sr_req_udf");
				}
				else if ((ls_field_id == new PBString("02")))
				{
					ls_table = new PBString("sr_act_udf");
				}
				else if ((ls_field_id == new PBString("03")))
				{
					ls_table = new PBString("sr_data_udf");
				}
				else if ((ls_field_id == new PBString("04")))
				{
					ls_table = new PBString("sr_data_udf");
				}
			}
			else
			{
				ls_field = new PBString("");
			}

			// The candidate index is one past the current end; the scan below sets ll_layout_ctr
			// to 1 if an entry with the same field and table already exists.
			ll_field = PBSystemFunctions.UpperBound(istr_field) + (PBLong)new PBInt(1);
			ll_layout_ctr = (PBLong)new PBInt(0);
			ll_layout_rows = (PBLong)new PBInt(0);
			ll_layout_rows = (PBLong)new PBInt(1);
			// Example: if the output list already holds Cost_Est under sr_req_udf, a filter on
			// that UDF finds it and nothing is appended; the same name under sr_act_udf would
			// still be appended.
			while ((ll_layout_rows <= PBSystemFunctions.UpperBound(istr_field)))
			{
				ls_col_heading = (PBString)istr_field[ll_layout_rows];
				if ((ls_col_heading == ls_field))
				{
					if (((PBString)istr_table[ll_layout_rows] == ls_table))
					{
						ll_layout_ctr = (PBLong)new PBInt(1);
						break;
					}
				}

				ll_layout_rows += (PBLong)1;
			}

			if ((ll_layout_ctr == (PBLong)new PBInt(0)))
			{
				// Appended filter-only columns carry an empty heading and zero order and size; the
				// empty heading is what later hides them.
				istr_table[istr_table.Extend((int)ll_field)] = ls_table;
				istr_field[istr_field.Extend((int)ll_field)] = ls_field;
				istr_heading[istr_heading.Extend((int)ll_field)] = new PBString("");
				istr_field_id[istr_field_id.Extend((int)ll_field)] = ls_field_id;
				il_fld_order[il_fld_order.Extend((int)ll_field)] = (PBLong)new PBInt(0);
				il_fld_size[il_fld_size.Extend((int)ll_field)] = (PBLong)new PBInt(0);
			}

			ll_row += (PBLong)1;
		}

		// Layout generation runs only when at least one field was collected.
		if ((PBSystemFunctions.UpperBound(istr_field) > (PBLong)new PBInt(0)))
		{
			ll_field = (PBLong)new PBInt(0);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			ll_col_count = PBSystemFunctions.UpperBound(istr_field);
			dw_layout.Reset();
			if ((ll_col_count > (PBLong)new PBInt(0)))
			{
				// Every column is a ten-space literal aliased to the field name; for fields
				// request_id and Cost_Est this builds "SELECT '          ' as request_id, '
				// ' as Cost_Est".
				ls_data = new PBString("SELECT '          ' as ");
				for (ll_field = (PBLong)new PBInt(1); ll_field <= ll_col_count; ll_field += (PBLong)1)
				{
					ls_name = (PBString)istr_field[ll_field];
					ls_table = (PBString)istr_table[ll_field];
					if ((ll_col_count == (PBLong)new PBInt(1)))
					{
						ls_data += ls_name;
					}
					else
					{
						if ((ll_field == (PBLong)new PBInt(1)))
						{
							ls_data += ls_name;
						}
						else
						{
							ls_data += new PBString(", ") + new PBString("'          ' as ") + ls_name;
						}
					}
				}

				// SyntaxFromSQL returns tabular DataWindow source and puts any error text in
				// ls_errors; that text is checked only after the datetime patch below.
				ls_sql = c__traveller.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_data, new PBString("Style(Type=TABULAR)"), ref ls_errors);
				// Only the first occurrence of each time field name followed by a space is
				// patched, so a longer column such as booked_date_1 does not match booked_date.
				for (ll_row = (PBLong)new PBInt(1); ll_row <= PBSystemFunctions.UpperBound(ls_time_fld); ll_row += (PBLong)1)
				{
					ls_split = (PBString)ls_time_fld[ll_row];
					// Pos finds the first match, which splits the source. In the left part, 8
					// characters starting 38 before the match are replaced with "datetime", and
					// the right part, which starts at the field name, is reattached unchanged.
					ll_pos = PBSystemFunctions.Pos(ls_sql, ls_split + new PBString(" "));
					if ((ll_pos > (PBLong)new PBInt(0)))
					{
						ls_left = PBSystemFunctions.Mid(ls_sql, (PBLong)new PBInt(1), ll_pos - (PBLong)new PBInt(1));
						ls_right = PBSystemFunctions.Mid(ls_sql, ll_pos);
						ls_modify = PBSystemFunctions.Replace(ls_left, ll_pos - (PBLong)new PBInt(38), (PBLong)new PBInt(8), new PBString("datetime"));
						ls_sql = ls_modify + ls_right;
					}
				}

				// Any SyntaxFromSQL error text aborts with status -1, leaving dw_layout reset but
				// not recreated.
				if ((PBSystemFunctions.Len(ls_errors) > (PBLong)new PBInt(0)))
				{
					lstr_mview.ws_status = (PBLong)new PBInt(-1);
					lstr_mview.ws_message = ls_errors;
					return lstr_mview;
				}

				// Create replaces dw_layout's definition with the patched source; a non-empty
				// ls_syntaxerror aborts with that text.
				dw_layout.Create(ls_sql, ref ls_syntaxerror);
				if ((PBSystemFunctions.Len(ls_syntaxerror) > (PBLong)new PBInt(0)))
				{
					lstr_mview.ws_status = (PBLong)new PBInt(-1);
					lstr_mview.ws_message = ls_syntaxerror;
					return lstr_mview;
				}

				dw_layout.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
				// The title is wrapped in single quotes and the description in double quotes
				// inside the Modify strings, so a value containing its own delimiter would end the
				// quoted text early.
				ls_modify = new PBString("t_title.Text='") + istr_title + new PBString("'");
				dw_layout.Modify(ls_modify);
				ls_modify = new PBString("t_title.Width = 3250");
				dw_layout.Modify(ls_modify);
				dw_layout.Modify(new PBString("Datawindow.Print.Orientation = 1"));
				ls_modify = new PBString("t_title.Color = '") + PBSystemFunctions.String(ll_title_colour) + new PBString("'");
				dw_layout.Modify(ls_modify);
				ls_modify = new PBString("t_title.Background.Color = '") + PBSystemFunctions.String(ll_title_background) + new PBString("'");
				dw_layout.Modify(ls_modify);
				ls_modify = new PBString("t_description.Text=") + new PBString("\"") + istr_description + new PBString("\"");
				dw_layout.Modify(ls_modify);
				ls_modify = new PBString("t_description.Background.Color = '") + PBSystemFunctions.String(ll_description_background) + new PBString("'");
				dw_layout.Modify(ls_modify);
				ls_modify = new PBString("t_description.Color = '") + PBSystemFunctions.String(ll_description_colour) + new PBString("'");
				dw_layout.Modify(ls_modify);
				ll_field = (PBLong)new PBInt(0);
				for (ll_field = (PBLong)new PBInt(1); ll_field <= ll_col_count; ll_field += (PBLong)1)
				{
					ls_field = (PBString)istr_field[ll_field];
					ls_col_heading = (PBString)istr_heading[ll_field];
					ll_fld_order = (PBLong)il_fld_order[ll_field];
					ll_fld_size = (PBLong)il_fld_size[ll_field];
					// Describe("#n.Name") returns the name the generated source gave column n,
					// which is kept in istr_output_field; the header text object is that name plus
					// _t, and it receives the stored heading.
					ls_name = dw_layout.Describe(new PBString("#") + PBSystemFunctions.String(ll_field) + new PBString(".Name"));
					istr_output_field[istr_output_field.Extend((int)ll_field)] = ls_name;
					ls_left = ls_name + new PBString("_t.Text");
					ls_modify = ls_left + new PBString("= '") + ls_col_heading + new PBString("'");
					ls_errors = dw_layout.Modify(ls_modify);
				}
			}

			li_col_count = PBSystemFunctions.Integer(dw_layout.Describe(new PBString("DataWindow.Column.Count")));
		}

		ll_field = (PBLong)new PBInt(0);
		ls_left = new PBString("x");
		// Every column whose heading is empty, including the filter-only columns appended above,
		// is hidden together with its header; the array index doubles as the column number because
		// the SELECT listed the fields in array order.
		for (ll_field = (PBLong)new PBInt(1); ll_field <= PBSystemFunctions.UpperBound(istr_heading); ll_field += (PBLong)1)
		{
			ls_left = (PBString)istr_heading[ll_field];
			if ((ls_left == new PBString("")))
			{
				ls_field = (PBString)istr_field[ll_field];
				ls_name = dw_layout.Describe(new PBString("#") + PBSystemFunctions.String(ll_field) + new PBString(".Name"));
				ls_modify = ls_name + new PBString(".Visible = 0");
				dw_layout.Modify(ls_modify);
				ls_modify = ls_name + new PBString("_t.Visible = 0");
				dw_layout.Modify(ls_modify);
			}
		}

		dw_act_udf.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		dw_req_udf.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		dw_req_facilities.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// Extraction runs only when dw_list has rows; istr_level "action" selects
		// of_extract_data_req_act, any other value selects of_extract_data_req, and both receive
		// that row count.
		ll_rowcount = dw_list.RowCount();
		if ((ll_rowcount > (PBLong)new PBInt(0)))
		{
			if ((istr_level == new PBString("action")))
			{
				of_extract_data_req_act(ll_rowcount);
			}
			else
			{
				of_extract_data_req(ll_rowcount);
			}

			ll_height = dw_layout.RowCount();
			ll_field = (PBLong)new PBInt(0);
			// UDF filters take precedence: when any exist, the facility and response-required
			// filters in the else branch are not applied.
			if ((PBSystemFunctions.UpperBound(istr_filter_udf) > (PBLong)new PBInt(0)))
			{
				ls_filter = new PBString("");
				for (ll_field = (PBLong)new PBInt(1); ll_field <= PBSystemFunctions.UpperBound(istr_filter_udf); ll_field += (PBLong)1)
				{
					// The operator, value, table and connector arrays are read at the same index
					// as istr_filter_udf, and spaces in the UDF name become underscores to match
					// the normalised column names.
					ls_split = (PBString)istr_filter_udf[ll_field];
					ls_split = c__f_global_replace.f_global_replace(ls_split, new PBString(" "), new PBString("_"));
					ls_operator = (PBString)istr_udf_op[ll_field];
					ls_value = (PBString)istr_udf_value[ll_field];
					ls_table_1 = (PBString)istr_udf_table[ll_field];
					ls_andor = (PBString)istr_udf_andor[ll_field];
					ls_state = ls_operator;
					// Operator codes 1 to 7 map to =, <>, >, >=, <, <= and Like; any other code is
					// inserted into the filter text unchanged.
					if (ls_state == new PBString("1"))
					{
						ls_operator = new PBString("=");
					}
					else if (ls_state == new PBString("2"))
					{
						ls_operator = new PBString("<>");
					}
					else if (ls_state == new PBString("3"))
					{
						ls_operator = new PBString(">");
					}
					else if (ls_state == new PBString("4"))
					{
						ls_operator = new PBString(">=");
					}
					else if (ls_state == new PBString("5"))
					{
						ls_operator = new PBString("<");
					}
					else if (ls_state == new PBString("6"))
					{
						ls_operator = new PBString("<=");
					}
					else if (ls_state == new PBString("7"))
					{
						ls_operator = new PBString("Like");
					}

					// A numeric value compares through long(), while any other value is quoted.
					// For example, Score with code 4, value 10 and OR adds "long(Score) >= 10 OR
					// ", and Region Code with code 7, value NOR and AND adds "Region_Code Like
					// 'NOR%' AND ".
					if (PBSystemFunctions.IsNumber(ls_value))
					{
						ls_filter += new PBString("long(") + ls_split + new PBString(") ") + ls_operator + new PBString(" ") + ls_value + new PBString(" ") + ls_andor + new PBString(" ");
					}
					else
					{
						if ((ls_operator == new PBString("Like")))
						{
							ls_value += new PBString("%");
						}

						ls_filter += ls_split + new PBString(" ") + ls_operator + new PBString(" '") + ls_value + new PBString("' ") + ls_andor + new PBString(" ");
					}
				}

				// Removes the trailing connector by searching only near the end. For "long(a) = 5
				// AND ", which is 16 characters, the search starts at 13 and finds AND there, and
				// Left(12) keeps "long(a) = 5 ". If the last connector is neither AND nor OR,
				// nothing is trimmed.
				ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_filter), new PBString("AND"), PBSystemFunctions.Len(ls_filter) - (PBLong)new PBInt(3));
				if ((ll_pos == (PBLong)new PBInt(0)))
				{
					ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_filter), new PBString("OR"), PBSystemFunctions.Len(ls_filter) - (PBLong)new PBInt(2));
				}

				if ((ll_pos > (PBLong)new PBInt(0)))
				{
					ls_filter = PBSystemFunctions.Left(ls_filter, ll_pos - (PBLong)new PBInt(1));
				}

				// ib_layout_2 selects which DataWindow is filtered; after Filter, rows that fail
				// move to the filter buffer, and RowCount in the copy step counts only the
				// remaining rows.
				if ((ib_layout_2 == new PBBoolean(true)))
				{
					ll_rows = (PBLong)dw_layout_2.SetFilter(ls_filter);
					ll_rows = (PBLong)dw_layout_2.Filter();
					ll_rows = dw_layout_2.FilteredCount();
				}
				else
				{
					ll_rows = (PBLong)dw_layout.SetFilter(ls_filter);
					ll_rows = (PBLong)dw_layout.Filter();
					ll_rows = dw_layout.FilteredCount();
				}
			}
			else
			{
				ls_filter = new PBString("");
				// Each facility term compares facility_name_1 to a quoted value, for example
				// "facility_name_1 Like 'North%' AND " for code 7.
				if ((PBSystemFunctions.UpperBound(istr_facname_filter) > (PBLong)new PBInt(0)))
				{
					for (ll_field = (PBLong)new PBInt(1); ll_field <= PBSystemFunctions.UpperBound(istr_facname_filter); ll_field += (PBLong)1)
					{
						ls_operator = (PBString)istr_facfilter_op[ll_field];
						ls_andor = (PBString)istr_facfilter_andor[ll_field];
						ls_value = (PBString)istr_facname_filter[ll_field];
						ls_state = ls_operator;
						if (ls_state == new PBString("1"))
						{
							ls_operator = new PBString("=");
						}
						else if (ls_state == new PBString("2"))
						{
							ls_operator = new PBString("<>");
						}
						else if (ls_state == new PBString("3"))
						{
							ls_operator = new PBString(">");
						}
						else if (ls_state == new PBString("4"))
						{
							ls_operator = new PBString(">=");
						}
						else if (ls_state == new PBString("5"))
						{
							ls_operator = new PBString("<");
						}
						else if (ls_state == new PBString("6"))
						{
							ls_operator = new PBString("<=");
						}
						else if (ls_state == new PBString("7"))
						{
							ls_operator = new PBString("Like");
						}

						if ((ls_operator == new PBString("Like")))
						{
							ls_value += new PBString("%");
						}

						ls_filter += new PBString("facility_name_1 ") + ls_operator + new PBString(" '") + ls_value + new PBString("' ") + ls_andor + new PBString(" ");
					}
				}

				// Response-required terms compare upper(actn_reqd) to an uppercased value, which
				// makes the match case-insensitive; they come after the facility terms, so the
				// last facility connector joins the two groups.
				if ((PBSystemFunctions.UpperBound(istr_respreqd_filter) > (PBLong)new PBInt(0)))
				{
					for (ll_field = (PBLong)new PBInt(1); ll_field <= PBSystemFunctions.UpperBound(istr_respreqd_filter); ll_field += (PBLong)1)
					{
						ls_operator = (PBString)istr_respreqd_op[ll_field];
						ls_andor = (PBString)istr_respreqd_andor[ll_field];
						ls_value = (PBString)istr_respreqd_filter[ll_field];
						ls_state = ls_operator;
						if (ls_state == new PBString("1"))
						{
							ls_operator = new PBString("=");
						}
						else if (ls_state == new PBString("2"))
						{
							ls_operator = new PBString("<>");
						}
						else if (ls_state == new PBString("3"))
						{
							ls_operator = new PBString(">");
						}
						else if (ls_state == new PBString("4"))
						{
							ls_operator = new PBString(">=");
						}
						else if (ls_state == new PBString("5"))
						{
							ls_operator = new PBString("<");
						}
						else if (ls_state == new PBString("6"))
						{
							ls_operator = new PBString("<=");
						}
						else if (ls_state == new PBString("7"))
						{
							ls_operator = new PBString("Like");
						}

						if ((ls_operator == new PBString("Like")))
						{
							ls_value += new PBString("%");
						}

						ls_filter += new PBString("upper(actn_reqd) ") + ls_operator + new PBString(" '") + PBSystemFunctions.Upper(ls_value) + new PBString("' ") + ls_andor + new PBString(" ");
					}
				}

				// The filter is applied only when at least one facility or response-required term
				// was built, using the same trailing-connector trim as above.
				if ((ls_filter != new PBString("")))
				{
					ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_filter), new PBString("AND"), PBSystemFunctions.Len(ls_filter) - (PBLong)new PBInt(3));
					if ((ll_pos == (PBLong)new PBInt(0)))
					{
						ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_filter), new PBString("OR"), PBSystemFunctions.Len(ls_filter) - (PBLong)new PBInt(2));
					}

					if ((ll_pos > (PBLong)new PBInt(0)))
					{
						ls_filter = PBSystemFunctions.Left(ls_filter, ll_pos - (PBLong)new PBInt(1));
					}

					if ((ib_layout_2 == new PBBoolean(true)))
					{
						ll_rows = (PBLong)dw_layout_2.SetFilter(ls_filter);
						ll_rows = (PBLong)dw_layout_2.Filter();
						ll_rows = dw_layout_2.FilteredCount();
					}
					else
					{
						ll_rows = (PBLong)dw_layout.SetFilter(ls_filter);
						ll_rows = (PBLong)dw_layout.Filter();
						ll_rows = dw_layout.FilteredCount();
					}
				}
			}
		}

		// The copy step reads from dw_layout_2 or dw_layout according to the same flag that chose
		// which one to filter.
		if ((ib_layout_2 == new PBBoolean(true)))
		{
			if ((dw_layout_2.RowCount() > (PBLong)new PBInt(0)))
			{
				if ((PBSystemFunctions.UpperBound(istr_heading) > (PBLong)new PBInt(0)))
				{
					for (ll_row = (PBLong)new PBInt(1); ll_row <= PBSystemFunctions.UpperBound(istr_heading); ll_row += (PBLong)1)
					{
						// Each field index gets one detail entry whose field_name is the heading,
						// not the column name, so hidden filter-only columns produce entries with
						// an empty field_name.
						ls_col_heading = (PBString)istr_heading[ll_row];
						ls_field = (PBString)istr_field[ll_row];
						((c__rpt_mview_details)((PBArray)lstr_mview.mview_dets)[lstr_mview.mview_dets.Extend((int)ll_row)]).field_name = ls_col_heading;
						for (ll_val = (PBLong)new PBInt(1); ll_val <= dw_layout_2.RowCount(); ll_val += (PBLong)1)
						{
							// For DATETIME columns the format depends on the field name:
							// booked_date_1 contains _date and gives dd-mm-yyyy, request_time
							// gives hh:mm AM/PM, and input_dt matches neither and gives date and
							// time.
							ls_state = dw_layout_2.Describe(ls_field + new PBString(".Coltype"));
							ls_type = PBSystemFunctions.Upper(ls_state);
							if ((ls_type == new PBString("DATETIME")))
							{
								ll_pos = PBSystemFunctions.Pos(ls_field, new PBString("_date"));
								if ((ll_pos > (PBLong)new PBInt(0)))
								{
									ls_data = PBSystemFunctions.String(dw_layout_2.GetItemDateTime(ll_val, ls_field), new PBString("dd-mm-yyyy"));
								}
								else
								{
									ll_pos = PBSystemFunctions.Pos(ls_field, new PBString("_time"));
									if ((ll_pos > (PBLong)new PBInt(0)))
									{
										ls_data = PBSystemFunctions.String(dw_layout_2.GetItemDateTime(ll_val, ls_field), new PBString("hh:mm AM/PM"));
									}
									else
									{
										ls_data = PBSystemFunctions.String(dw_layout_2.GetItemDateTime(ll_val, ls_field), new PBString("dd-mm-yyyy hh:mm AM/PM"));
									}
								}
							}
							else if ((ls_type == new PBString("NUMBER")))
							{
								// Only a Coltype of exactly NUMBER after uppercasing is read with
								// GetItemNumber.
								ls_data = PBSystemFunctions.String(dw_layout_2.GetItemNumber(ll_val, ls_field));
							}
							else
							{
								// Any other Coltype text is read with GetItemString and stored as
								// returned.
								ls_data = dw_layout_2.GetItemString(ll_val, ls_field);
							}

							((PBArray)((c__rpt_mview_details)((PBArray)lstr_mview.mview_dets)[lstr_mview.mview_dets.Extend((int)ll_row)]).data_value)[((c__rpt_mview_details)((PBArray)lstr_mview.mview_dets)[lstr_mview.mview_dets.Extend((int)ll_row)]).data_value.Extend((int)ll_val)] = ls_data;
						}
					}
				}
			}
		}
		else
		{
			// Same copy as the dw_layout_2 branch: data_value[n] of each detail entry holds the
			// string for displayed row n of that field.
			if ((dw_layout.RowCount() > (PBLong)new PBInt(0)))
			{
				if ((PBSystemFunctions.UpperBound(istr_heading) > (PBLong)new PBInt(0)))
				{
					for (ll_row = (PBLong)new PBInt(1); ll_row <= PBSystemFunctions.UpperBound(istr_heading); ll_row += (PBLong)1)
					{
						ls_col_heading = (PBString)istr_heading[ll_row];
						ls_field = (PBString)istr_field[ll_row];
						((c__rpt_mview_details)((PBArray)lstr_mview.mview_dets)[lstr_mview.mview_dets.Extend((int)ll_row)]).field_name = ls_col_heading;
						for (ll_val = (PBLong)new PBInt(1); ll_val <= dw_layout.RowCount(); ll_val += (PBLong)1)
						{
							// Coltype is described by the field name from istr_field, which is the
							// alias the generated SELECT gave that column.
							ls_state = dw_layout.Describe(ls_field + new PBString(".Coltype"));
							ls_type = PBSystemFunctions.Upper(ls_state);
							if ((ls_type == new PBString("DATETIME")))
							{
								ll_pos = PBSystemFunctions.Pos(ls_field, new PBString("_date"));
								if ((ll_pos > (PBLong)new PBInt(0)))
								{
									ls_data = PBSystemFunctions.String(dw_layout.GetItemDateTime(ll_val, ls_field), new PBString("dd-mm-yyyy"));
								}
								else
								{
									ll_pos = PBSystemFunctions.Pos(ls_field, new PBString("_time"));
									if ((ll_pos > (PBLong)new PBInt(0)))
									{
										ls_data = PBSystemFunctions.String(dw_layout.GetItemDateTime(ll_val, ls_field), new PBString("hh:mm AM/PM"));
									}
									else
									{
										ls_data = PBSystemFunctions.String(dw_layout.GetItemDateTime(ll_val, ls_field), new PBString("dd-mm-yyyy hh:mm AM/PM"));
									}
								}
							}
							else if ((ls_type == new PBString("NUMBER")))
							{
								ls_data = PBSystemFunctions.String(dw_layout.GetItemNumber(ll_val, ls_field));
							}
							else
							{
								ls_data = dw_layout.GetItemString(ll_val, ls_field);
							}

							((PBArray)((c__rpt_mview_details)((PBArray)lstr_mview.mview_dets)[lstr_mview.mview_dets.Extend((int)ll_row)]).data_value)[((c__rpt_mview_details)((PBArray)lstr_mview.mview_dets)[lstr_mview.mview_dets.Extend((int)ll_row)]).data_value.Extend((int)ll_val)] = ls_data;
						}
					}
				}
			}
		}

		// On success, ws_status is not set by this method, and mview_dets holds one entry per
		// field index when the chosen DataWindow has rows.
		return lstr_mview;
	}
}
