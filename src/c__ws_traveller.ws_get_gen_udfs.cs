/*
 * Answers a web-service request for the user-defined field layout of one class. It first checks
 * the caller's credentials, then reads the active field definitions for the class from sr_gen_udf
 * in order_no order. Each row is collected into parallel 1-based arrays indexed by a shared
 * counter. When a positive key id is given, the current value of each data-entry field is looked
 * up in sr_data_udf. All arrays are then packed into c__udf_details_v5 entries on the returned
 * c__request_udf_list_v5. Every query goes through the application's shared sqlca, so the cursor
 * must be closed before the per-row selects run.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Returns the result object in every case: on a failed login it carries only the login status
	/// and message; otherwise it carries the request id and the field list.
	/// </summary>
	[PBFunction("ws_get_gen_udfs", PBModifier.None, PBFunctionType.External)]
	public virtual c__request_udf_list_v5 ws_get_gen_udfs(PBString user_id, PBString password, PBString udf_class, PBLong a_id)
	{
		PBLong ll_status = PBLong.DefaultValue;

		PBLong ll_key_id = PBLong.DefaultValue;

		PBLong ll_sqlcount = PBLong.DefaultValue;

		PBLong ll_fld_size = PBLong.DefaultValue;

		PBLong ll_count = PBLong.DefaultValue;

		PBLong ll_row = PBLong.DefaultValue;

		PBLong ll_found = PBLong.DefaultValue;

		PBUnboundedLongArray lla_udf_no = new PBUnboundedLongArray();

		PBUnboundedLongArray lla_order = new PBUnboundedLongArray();

		PBLong ll_udf_no = PBLong.DefaultValue;

		PBLong ll_order_no = PBLong.DefaultValue;

		PBInt ll_udf_depends = PBInt.DefaultValue;

		PBUnboundedIntArray lia_fld_size = new PBUnboundedIntArray();

		PBUnboundedIntArray lia_depends = new PBUnboundedIntArray();

		PBUnboundedIntArray lia_dep_no = new PBUnboundedIntArray();

		PBString ls_message = PBString.DefaultValue;

		PBString ls_class = PBString.DefaultValue;

		PBString ls_udf_name = PBString.DefaultValue;

		PBString ls_udf_type = PBString.DefaultValue;

		PBString ls_mandatory_ind = PBString.DefaultValue;

		PBString ls_op_code = PBString.DefaultValue;

		PBString ls_udf_value = PBString.DefaultValue;

		PBString ls_fld_look_type = PBString.DefaultValue;

		PBUnboundedStringArray lsa_udf_type = new PBUnboundedStringArray();

		PBUnboundedStringArray lsa_look_type = new PBUnboundedStringArray();

		PBUnboundedStringArray lsa_underlined_label = new PBUnboundedStringArray();

		PBUnboundedStringArray lsa_enabled = new PBUnboundedStringArray();

		PBUnboundedStringArray lsa_label = new PBUnboundedStringArray();

		PBUnboundedStringArray lsa_data = new PBUnboundedStringArray();

		PBString ls_null = PBString.DefaultValue;

		PBUnboundedStringArray lsa_mand_ind = new PBUnboundedStringArray();

		PBUnboundedStringArray lsa_op_code = new PBUnboundedStringArray();

		PBString ls_data_value = PBString.DefaultValue;

		PBUnboundedStringArray lsa_dep_value = new PBUnboundedStringArray();

		PBBoolean lb_found = PBBoolean.DefaultValue;

		c__login_result lnv_client = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		c__request_udf_list_v5 snv_res = (c__request_udf_list_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list_v5));

		PBUnboundedArray lst_udf_det = new PBUnboundedArray(typeof(c__udf_details_v5));

		DBCursor cursor = null;

		// The login result is cloned, and its validated flag, ws_status and ws_message drive the
		// branch below.
		lnv_client = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

		lb_found = lnv_client.validated;

		ll_status = lnv_client.ws_status;

		ls_message = lnv_client.ws_message;

		// On a failed login no query runs, so request_id and udf_dets keep the defaults of the
		// newly created result.
		if (lb_found == new PBBoolean(false))
		{
			snv_res.ws_status = ll_status;

			snv_res.ws_message = ls_message;
		}
		else
		{
			ll_key_id = a_id;

			PBString ls_class_name;

			// The class name is matched case-insensitively, so "address" maps to "A"; any other
			// name leaves ls_class at its default value, and the query runs with that value.
			ls_class_name = PBSystemFunctions.Upper(udf_class);

			if (ls_class_name == new PBString("ADDRESS"))
			{
				ls_class = new PBString("A");
			}
			else
			{
				if (ls_class_name == new PBString("NAME"))
				{
					ls_class = new PBString("N");
				}
				else
				{
					if (ls_class_name == new PBString("FACILITY"))
					{
						ls_class = new PBString("F");
					}
				}
			}

			// The class code is bound as the single parameter between the two SQL fragments, and
			// only rows with active_ind 'Y' are read.
			cursor = new DBCursor("__DBVARPrefix_c1", new string[] {
		"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,"+
		"   udf_value,look_type,field_size "+
		"   from sr_gen_udf "+
		"   where class_code = ", "    and active_ind = 'Y' "+
		"   order by order_no asc "}, new IPBValue[] {ls_class}, c__traveller.GetCurrentApplication().sqlca);

			if (cursor == null)
			{
				cursor = new DBCursor("__DBVARPrefix_c1", new string[] {
		"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,"+
		"   udf_value,look_type,field_size "+
		"   from sr_gen_udf "+
		"   where class_code = ", "    and active_ind = 'Y' "+
		"   order by order_no asc "}, new IPBValue[] {ls_class}, c__traveller.GetCurrentApplication().sqlca);
			}

			PBSQL.Open(PBSession.CurrentSession.rtthis, cursor);

			ll_sqlcount = new PBLong(0);

			// The loop runs while SQLCode is 0; when a fetch reports end of data or an error, the
			// values from that last fetch are discarded and the loop ends.
			while (ll_sqlcount == new PBLong(0))
			{
				// The output array is rebuilt on each pass, and the fetched values are copied back
				// into the locals below.
				IPBValue[] lvo_fetch = new IPBValue[] {ll_udf_no, ll_order_no, ls_udf_name, ls_udf_type, ls_mandatory_ind, ll_udf_depends, ls_op_code, ls_udf_value, ls_fld_look_type, ll_fld_size};

				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor, new DBStatement(new DBOutputVarInfo[]{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, lvo_fetch);

				ll_udf_no = (PBLong)lvo_fetch[0];

				ll_order_no = (PBLong)lvo_fetch[1];

				ls_udf_name = (PBString)lvo_fetch[2];

				ls_udf_type = (PBString)lvo_fetch[3];

				ls_mandatory_ind = (PBString)lvo_fetch[4];

				ll_udf_depends = (PBInt)lvo_fetch[5];

				ls_op_code = (PBString)lvo_fetch[6];

				ls_udf_value = (PBString)lvo_fetch[7];

				ls_fld_look_type = (PBString)lvo_fetch[8];

				ll_fld_size = (PBLong)lvo_fetch[9];

				ll_sqlcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;

				if (ll_sqlcount == new PBLong(0))
				{
					// ll_count starts at 0, so the first fetched row fills index 1 of every
					// parallel array, and row n of each array always describes the same field.
					ll_count++;

					lla_udf_no[lla_udf_no.Extend((int)ll_count)] = ll_udf_no;

					lla_order[lla_order.Extend((int)ll_count)] = ll_order_no;

					lsa_udf_type[lsa_udf_type.Extend((int)ll_count)] = ls_udf_type;

					lsa_look_type[lsa_look_type.Extend((int)ll_count)] = ls_fld_look_type;

					lia_fld_size[lia_fld_size.Extend((int)ll_count)] = (PBInt)ll_fld_size;

					lsa_underlined_label[lsa_underlined_label.Extend((int)ll_count)] = new PBString("N");

					lia_depends[lia_depends.Extend((int)ll_count)] = new PBInt(0);

					// A null depend_on is treated as 0, which marks the field enabled ("Y"); any
					// nonzero dependency starts it disabled ("N").
					if (PBSystemFunctions.IsNull(ll_udf_depends))
					{
						ll_udf_depends = new PBInt(0);
					}

					lia_dep_no[lia_dep_no.Extend((int)ll_count)] = ll_udf_depends;

					if (ll_udf_depends == new PBInt(0))
					{
						lsa_enabled[lsa_enabled.Extend((int)ll_count)] = new PBString("Y");
					}
					else
					{
						lsa_enabled[lsa_enabled.Extend((int)ll_count)] = new PBString("N");
					}

					// Types "C" and "E" overwrite the enabled flag just stored at the same index
					// with "N", whatever their dependency.
					if (ls_udf_type == new PBString("C"))
					{
						lsa_label[lsa_label.Extend((int)ll_count)] = ls_udf_name;

						lsa_data[lsa_data.Extend((int)ll_count)] = ls_null+ls_null+ls_null;

						lsa_enabled[lsa_enabled.Extend((int)ll_count)] = new PBString("N");
					}
					else
					{
						if (ls_udf_type == new PBString("E"))
						{
							lsa_label[lsa_label.Extend((int)ll_count)] = ls_udf_name;

							// Type "E" gets its name framed by asterisks as its data, so the text
							// is not empty and the value lookup below skips this row.
							lsa_data[lsa_data.Extend((int)ll_count)] = new PBString("    ********")+ls_udf_name+new PBString("********    ");

							lsa_enabled[lsa_enabled.Extend((int)ll_count)] = new PBString("N");
						}
						else
						{
							// Every other type gets ": " plus padding appended to its label and
							// empty data, which is the condition for fetching its stored value
							// later.
							lsa_label[lsa_label.Extend((int)ll_count)] = ls_udf_name+new PBString(":      ");

							lsa_data[lsa_data.Extend((int)ll_count)] = new PBString("");
						}
					}

					// A null or empty mandatory indicator defaults to "N".
					if (PBSystemFunctions.IsNull(ls_mandatory_ind) | ls_mandatory_ind == new PBString(""))
					{
						ls_mandatory_ind = new PBString("N");
					}

					lsa_mand_ind[lsa_mand_ind.Extend((int)ll_count)] = ls_mandatory_ind;

					lsa_op_code[lsa_op_code.Extend((int)ll_count)] = ls_op_code;

					lsa_dep_value[lsa_dep_value.Extend((int)ll_count)] = ls_udf_value;
				}
			}

			// The cursor is closed before the singleton selects below reuse sqlca.
			PBSQL.Close(PBSession.CurrentSession.rtthis, cursor);

			if (ll_count > new PBLong(0))
			{
				for (ll_row = new PBLong(1);ll_row <= ll_count;ll_row++ )
				{
					// Values are looked up only for a key id above 0; with 0 or a negative id,
					// every field keeps the data built during the fetch.
					if (ll_key_id > new PBLong(0))
					{
						if ((PBString)lsa_data[ll_row] == new PBString(""))
						{
							IPBValue[] lvo_1;

							lvo_1= new IPBValue[]{ls_data_value};

							// The stored value is matched on key id, order number, field number,
							// field type and class code together.
							IPBValue[] lvo_args = new IPBValue[] {ll_key_id, (PBLong)lla_order[ll_row], (PBLong)lla_udf_no[ll_row], (PBString)lsa_udf_type[ll_row], ls_class};

							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
							"select data_value "+
							"    from sr_data_udf "+
							"   where key_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_type = ", " and    class_code = ", " "}, lvo_args), new DBOutputVarInfo[]{
							new DBOutputVarInfo(false)}), lvo_args, lvo_1, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

							ls_data_value = (PBString)lvo_1[0];

							// If the select finds no row or fails, the row's data stays "".
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
							{
								if (PBSystemFunctions.IsNull(ls_data_value) == new PBBoolean(true))
								{
									ls_data_value = new PBString("");
								}

								// For type "Y", a stored "y" or "Y" becomes "Yes" and "n" or "N"
								// becomes "No"; any other text, including "", passes through
								// unchanged.
								if ((PBString)lsa_udf_type[ll_row] == new PBString("Y"))
								{
									if (PBSystemFunctions.Upper(ls_data_value) == new PBString("Y"))
									{
										ls_data_value = new PBString("Yes");
									}
									else
									{
										if (PBSystemFunctions.Upper(ls_data_value) == new PBString("N"))
										{
											ls_data_value = new PBString("No");
										}
									}
								}

								// Extend at ll_row returns the existing index, so this overwrites
								// the row's empty data in place.
								lsa_data[lsa_data.Extend((int)ll_row)] = ls_data_value;
							}
						}
					}

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_number = (PBLong)lla_udf_no[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_order = (PBLong)lla_order[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_name = (PBString)lsa_label[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_type = (PBString)lsa_udf_type[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_depends = (PBLong)(PBInt)lia_dep_no[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_op_code = (PBString)lsa_op_code[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_dep_value = (PBString)lsa_dep_value[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_looktype = (PBString)lsa_look_type[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_fld_size = (PBLong)(PBInt)lia_fld_size[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_mandatory_ind = (PBString)lsa_mand_ind[ll_row];

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_active_ind = new PBString("Y");

					((c__udf_details_v5)lst_udf_det[lst_udf_det.Extend((int)ll_row)]).udf_data = (PBString)lsa_data[ll_row];
				}
			}

			// request_id echoes the incoming id even when it is 0 or negative and no lookups ran.
			snv_res.request_id = ll_key_id;

			// With no active fields the status is -1 with a message; when fields exist, ws_status
			// and ws_message are not set on this path.
			if (ll_count == new PBLong(0))
			{
				snv_res.ws_status = new PBLong(-1);

				snv_res.ws_message = new PBString("No Defined Fields");
			}

			// The packed list is copied onto the result; it is empty when no rows were fetched.
			snv_res.udf_dets.AssignFrom(lst_udf_det);

			// Pos is case-sensitive and returns 0 when the login message does not contain
			// "database".
			ll_found = PBSystemFunctions.Pos(ls_message, new PBString("database"));

			if (ll_found == new PBLong(0))
			{
				// Stop is called on sqlca only in that case, so a login message mentioning
				// "database" skips this call.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}

		// The same result object is returned from both the failed-login and the success branches.
		return snv_res;
	}

}
