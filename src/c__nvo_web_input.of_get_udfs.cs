/*
 * Builds the list of user-defined fields for one web input request and reports them to the caller
 * as a c__request_udf_list. It first reads the request's service, request and function codes from
 * sr_web_input. It then gathers active field definitions with act_level_ind 'N' from sr_serv_udf
 * at three scopes: service-wide, request-wide, then function-specific. Each scope's rows are
 * appended in order_no order into a set of parallel ws_ arrays that share one running index. A
 * second pass fills each plain field's data with the answer saved for this request in
 * sr_web_inp_udfs. A final loop copies the arrays into c__udf_details entries, or builds a single
 * blank placeholder when nothing was found.
 */
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_web_input : PBNonVisualObject {
	/// <summary>
	/// Always returns a newly created c__request_udf_list whose request_id echoes the argument.
	/// When the sr_web_input select fails or no definitions match, udf_dets holds one blank entry
	/// with udf_active_ind 'N', and ws_status is -1 with the message 'No Defined Fields'. Otherwise
	/// udf_dets holds one entry per gathered field, with service-level rows first, then
	/// request-level rows, then function-level rows.
	/// </summary>
	[PBFunctionAttribute("of_get_udfs", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_udf_list of_get_udfs(PBLong request_id) {
		PBBoolean service_exists = PBBoolean.DefaultValue;
		PBLong request_row = PBLong.DefaultValue;
		// Running count of gathered fields, shared by all three fetch loops, and the 1-based index
		// into every ws_ array. After the cursors it equals the number of fields, and a value of 0
		// selects the placeholder result at the end.
		PBLong source_id = PBLong.DefaultValue;
		// Holds the latest SQLCode. Each fetch loop runs while it is 0 and stops at the first
		// nonzero code, whether 100 for no more rows or a negative error code.
		PBLong request_count = PBLong.DefaultValue;
		PBLong udf_fld_size = PBLong.DefaultValue;
		PBLong udf_row = PBLong.DefaultValue;
		PBInt udf_source_no = PBInt.DefaultValue;
		PBInt udf_data_no = PBInt.DefaultValue;
		PBInt udf_depends_on = PBInt.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString dash = PBString.DefaultValue;
		PBString services_associated_ind = PBString.DefaultValue;
		PBString oride_ind = PBString.DefaultValue;
		PBString udf_name = PBString.DefaultValue;
		PBString udf_type = PBString.DefaultValue;
		PBString udf_mandatory_ind = PBString.DefaultValue;
		PBString select_value = PBString.DefaultValue;
		PBString udf_op_code = PBString.DefaultValue;
		PBString udf_value = PBString.DefaultValue;
		PBString udf_look_type = PBString.DefaultValue;
		// These ws_ arrays are parallel: slot n of each one describes the same field. A new
		// per-field value must therefore be appended at source_id in all three fetch loops and
		// then copied in the final loop, or the slots drift apart.
		PBUnboundedStringArray ws_reqd_codes = new PBUnboundedStringArray();
		PBUnboundedLongArray ws_orderno = new PBUnboundedLongArray();
		PBUnboundedLongArray ws_udfno = new PBUnboundedLongArray();
		PBUnboundedLongArray ws_depends_order = new PBUnboundedLongArray();
		PBUnboundedLongArray ws_depends = new PBUnboundedLongArray();
		PBUnboundedLongArray ws_action_id = new PBUnboundedLongArray();
		PBUnboundedLongArray ws_fld_size = new PBUnboundedLongArray();
		PBUnboundedStringArray ws_mandatory_ind = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_udf_type = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_udf_name = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_udf_data = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_level = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_data_ind = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_op_code = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_dependvalue = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_look_type = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_required = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_action_required = new PBUnboundedStringArray();
		PBUnboundedStringArray ws_action_reqd = new PBUnboundedStringArray();
		PBString udf_level = PBString.DefaultValue;
		PBUnboundedStringArray ws_action_comp = new PBUnboundedStringArray();
		PBString udf_show_text_inline = PBString.DefaultValue;
		PBUnboundedStringArray ws_showtext_inline = new PBUnboundedStringArray();
		PBString udf_show_text = PBString.DefaultValue;
		PBUnboundedStringArray ws_show_text = new PBUnboundedStringArray();
		// The result object is created through the session and handed back to the caller, so
		// unlike local_sqlca it is not destroyed here.
		c__request_udf_list lds_request_udf_info = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
		// Grows one c__udf_details entry per field in the final copy loop. It is copied into the
		// result's udf_dets just before the method returns.
		PBUnboundedArray lds_udfs = new PBUnboundedArray(typeof(c__udf_details));
		PBTransaction local_sqlca = null;
		DBCursor services_cursor = null;
		DBCursor request_cursor = null;
		DBCursor udf_cursor = null;
		
		// The transaction object takes DBMS, Database, ServerName and DBParm from the
		// application's sqlca. The Stop and DestroyObject calls at the end of the method pair with
		// this creation and with the Start below.
		local_sqlca = (PBTransaction)CreateInstance(typeof(PBTransaction));
		local_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		local_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		local_sqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		local_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		
		// The selects and cursors below are issued against the application's sqlca, and every
		// SQLCode test in this method reads that same object.
		PBSQL.Start(PBSession.CurrentSession.rtthis, local_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
		{
			IPBValue[] local_host_variables = new IPBValue[] { service_code, request_code, function_code };
			// Looks up the three codes that scope every later query, binding request_id as a host
			// variable. The codes are read back from the host variable array by position, so the
			// casts must follow the select list order.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code " + "    from sr_web_input " + "   where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, local_host_variables, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			service_code = (PBString)local_host_variables[0];
			request_code = (PBString)local_host_variables[1];
			function_code = (PBString)local_host_variables[2];
		}
		// All field gathering depends on this lookup. If the request row is missing or the select
		// fails, source_id stays 0 and the method returns the 'No Defined Fields' placeholder.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
			// Null codes become empty strings, so the comparisons and cursor bindings below see ''
			// rather than null.
			if (PBSystemFunctions.IsNull(service_code) == true) {
				service_code = new PBString("");
			}
			if (PBSystemFunctions.IsNull(request_code) == true) {
				request_code = new PBString("");
			}
			if (PBSystemFunctions.IsNull(function_code) == true) {
				function_code = new PBString("");
			}
			// With no function code, count_ind comes from sr_request_types keyed by service and
			// request. Otherwise both oride_ind and count_ind come from sr_request_fncts keyed by
			// all three codes.
			if ((PBSystemFunctions.IsNull(function_code) | function_code == new PBString("")) == true) {
				service_exists = new PBBoolean(false);
				IPBValue[] local_host_variables_1 = new IPBValue[] { services_associated_ind };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count_ind " + "    from sr_request_types" + "    Where service_code = ", "    and request_code = ", " " }, new IPBValue[] { service_code, request_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { service_code, request_code }, local_host_variables_1, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				services_associated_ind = (PBString)local_host_variables_1[0];
			} else {
				{
					IPBValue[] local_host_variables_2 = new IPBValue[] { oride_ind, services_associated_ind };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select oride_ind,count_ind " + "    from sr_request_fncts" + "    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { service_code, request_code, function_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { service_code, request_code, function_code }, local_host_variables_2, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					oride_ind = (PBString)local_host_variables_2[0];
					services_associated_ind = (PBString)local_host_variables_2[1];
				}
				request_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (PBSystemFunctions.IsNull(oride_ind) == true) {
					oride_ind = new PBString("N");
				}
				// service_exists is true only for an exact 'Y'. Because a null oride_ind was
				// turned into 'N' just above, every other value yields false.
				if (oride_ind == new PBString("Y")) {
					service_exists = new PBBoolean(true);
				} else {
					service_exists = new PBBoolean(false);
				}
			}
			// A null or empty count_ind is normalised to 'N'.
			if ((PBSystemFunctions.IsNull(services_associated_ind) | services_associated_ind == new PBString("")) == true) {
				services_associated_ind = new PBString("N");
			}
			// Fifty dashes. Three copies joined together give a 150-character dashed line, which
			// becomes the display data for type 'C' rows.
			dash = new PBString("--------------------------------------------------");
			// Service-wide scope: the row's request_code and function_code must both be '*ALL*',
			// active_ind must be 'Y' and act_level_ind 'N', and rows are sorted by order_no. These
			// rows are gathered first, so they lead the output.
			services_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text" + "    from sr_serv_udf" + "    where service_code = ", "    and request_code = '*ALL*'" + "    and function_code = '*ALL*'" + "    and active_ind = 'Y'" + "    and act_level_ind = 'N'" + "    order by order_no asc " }, new IPBValue[] { service_code }, c__traveller.GetCurrentApplication().sqlca);
			if (services_cursor == null) {
				services_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text" + "    from sr_serv_udf" + "    where service_code = ", "    and request_code = '*ALL*'" + "    and function_code = '*ALL*'" + "    and active_ind = 'Y'" + "    and act_level_ind = 'N'" + "    order by order_no asc " }, new IPBValue[] { service_code }, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, services_cursor);
			request_count = new PBInt(0);
			// Fetches until SQLCode leaves 0. A row is stored only when its own fetch returned 0,
			// so the final end-of-rows fetch adds nothing.
			while (request_count == new PBInt(0)) {
				// The previous row's values are passed in as host variables and replaced by the
				// fetched ones. The casts below must match the select column order and the
				// PBDataType array: udf_no, order_no and depend_on are Int, and field_size is
				// Long.
				IPBValue[] local_host_variables_3 = new IPBValue[] { udf_source_no, udf_data_no, udf_name, udf_type, udf_mandatory_ind, udf_depends_on, udf_op_code, udf_value, udf_look_type, udf_fld_size, udf_show_text_inline, udf_show_text };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, services_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, local_host_variables_3);
				udf_source_no = (PBInt)local_host_variables_3[0];
				udf_data_no = (PBInt)local_host_variables_3[1];
				udf_name = (PBString)local_host_variables_3[2];
				udf_type = (PBString)local_host_variables_3[3];
				udf_mandatory_ind = (PBString)local_host_variables_3[4];
				udf_depends_on = (PBInt)local_host_variables_3[5];
				udf_op_code = (PBString)local_host_variables_3[6];
				udf_value = (PBString)local_host_variables_3[7];
				udf_look_type = (PBString)local_host_variables_3[8];
				udf_fld_size = (PBLong)local_host_variables_3[9];
				udf_show_text_inline = (PBString)local_host_variables_3[10];
				udf_show_text = (PBString)local_host_variables_3[11];
				request_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (request_count == new PBInt(0)) {
					// Incrementing before storing makes the arrays 1-based, so the first
					// service-level field lands in slot 1.
					source_id++;
					ws_udfno[ws_udfno.Extend(source_id)] = udf_source_no;
					ws_orderno[ws_orderno.Extend(source_id)] = udf_data_no;
					ws_udf_type[ws_udf_type.Extend(source_id)] = udf_type;
					ws_look_type[ws_look_type.Extend(source_id)] = udf_look_type;
					ws_fld_size[ws_fld_size.Extend(source_id)] = udf_fld_size;
					ws_data_ind[ws_data_ind.Extend(source_id)] = new PBString("N");
					// 'S' marks service-wide rows, and the request and function loops write 'R'
					// and 'F'. The saved-value lookup later matches on this letter, so the same
					// udf_no at different scopes can carry different answers.
					ws_level[ws_level.Extend(source_id)] = new PBString("S");
					ws_depends_order[ws_depends_order.Extend(source_id)] = new PBInt(0);
					ws_action_id[ws_action_id.Extend(source_id)] = new PBInt(0);
					// A null depend_on is treated as 0. ws_required is 'Y' only for rows that
					// depend on no other field.
					if (PBSystemFunctions.IsNull(udf_depends_on) == true) {
						udf_depends_on = new PBInt(0);
					}
					ws_depends[ws_depends.Extend(source_id)] = udf_depends_on;
					if (udf_depends_on == new PBInt(0)) {
						ws_required[ws_required.Extend(source_id)] = new PBString("Y");
					} else {
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					}
					// Type 'C' gets the dashed line and 'E' gets the name framed by asterisks, and
					// both are marked not required. For example, the name Travel becomes '
					// ********Travel********    '. Every other type gets the name followed by a
					// colon and spaces, plus empty data, which is what triggers the saved-value
					// lookup later.
					if (udf_type == new PBString("C")) {
						ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name;
						ws_udf_data[ws_udf_data.Extend(source_id)] = dash + dash + dash;
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					} else {
						if (udf_type == new PBString("E")) {
							ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name;
							ws_udf_data[ws_udf_data.Extend(source_id)] = new PBString("    ********") + udf_name + new PBString("********    ");
							ws_required[ws_required.Extend(source_id)] = new PBString("N");
						} else {
							ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name + new PBString(":      ");
							ws_udf_data[ws_udf_data.Extend(source_id)] = new PBString("");
						}
					}
					// A null or blank mandatory_ind defaults to 'N'.
					if ((PBSystemFunctions.IsNull(udf_mandatory_ind) | udf_mandatory_ind == new PBString("")) == true) {
						udf_mandatory_ind = new PBString("N");
					}
					ws_mandatory_ind[ws_mandatory_ind.Extend(source_id)] = udf_mandatory_ind;
					ws_op_code[ws_op_code.Extend(source_id)] = udf_op_code;
					ws_dependvalue[ws_dependvalue.Extend(source_id)] = udf_value;
					ws_action_required[ws_action_required.Extend(source_id)] = new PBString("");
					ws_action_reqd[ws_action_reqd.Extend(source_id)] = new PBString("");
					ws_action_comp[ws_action_comp.Extend(source_id)] = new PBString("");
					ws_reqd_codes[ws_reqd_codes.Extend(source_id)] = new PBString("");
					// The two show-text columns are stored exactly as fetched, with no null
					// handling.
					ws_showtext_inline[ws_showtext_inline.Extend(source_id)] = udf_show_text_inline;
					ws_show_text[ws_show_text.Extend(source_id)] = udf_show_text;
				}
			}
			// Each cursor is closed before the next one is declared and opened. The three cursors
			// use distinct names, c1, c2 and c3.
			PBSQL.Close(PBSession.CurrentSession.rtthis, services_cursor);
			// Request scope: the same columns and filters, but request_code must match the actual
			// request while function_code is '*ALL*'. Rows are appended after the service-level
			// ones. For example, after 3 service rows the first request row takes slot 4.
			request_cursor = new DBCursor("__DBVARPrefix_c2", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text" + "    from sr_serv_udf" + "    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'" + "    and active_ind = 'Y'" + "    and act_level_ind = 'N'" + "    order by order_no asc " }, new IPBValue[] { service_code, request_code }, c__traveller.GetCurrentApplication().sqlca);
			if (request_cursor == null) {
				request_cursor = new DBCursor("__DBVARPrefix_c2", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text" + "    from sr_serv_udf" + "    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'" + "    and active_ind = 'Y'" + "    and act_level_ind = 'N'" + "    order by order_no asc " }, new IPBValue[] { service_code, request_code }, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, request_cursor);
			// Reset to 0 so the loop body runs. The previous loop left this value nonzero after
			// its last fetch.
			request_count = new PBInt(0);
			while (request_count == new PBInt(0)) {
				IPBValue[] local_host_variables_4 = new IPBValue[] { udf_source_no, udf_data_no, udf_name, udf_type, udf_mandatory_ind, udf_depends_on, udf_op_code, udf_value, udf_look_type, udf_fld_size, udf_show_text_inline, udf_show_text };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, request_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, local_host_variables_4);
				udf_source_no = (PBInt)local_host_variables_4[0];
				udf_data_no = (PBInt)local_host_variables_4[1];
				udf_name = (PBString)local_host_variables_4[2];
				udf_type = (PBString)local_host_variables_4[3];
				udf_mandatory_ind = (PBString)local_host_variables_4[4];
				udf_depends_on = (PBInt)local_host_variables_4[5];
				udf_op_code = (PBString)local_host_variables_4[6];
				udf_value = (PBString)local_host_variables_4[7];
				udf_look_type = (PBString)local_host_variables_4[8];
				udf_fld_size = (PBLong)local_host_variables_4[9];
				udf_show_text_inline = (PBString)local_host_variables_4[10];
				udf_show_text = (PBString)local_host_variables_4[11];
				request_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (request_count == new PBInt(0)) {
					source_id++;
					ws_udfno[ws_udfno.Extend(source_id)] = udf_source_no;
					ws_orderno[ws_orderno.Extend(source_id)] = udf_data_no;
					ws_udf_type[ws_udf_type.Extend(source_id)] = udf_type;
					ws_look_type[ws_look_type.Extend(source_id)] = udf_look_type;
					ws_fld_size[ws_fld_size.Extend(source_id)] = udf_fld_size;
					ws_data_ind[ws_data_ind.Extend(source_id)] = new PBString("N");
					// Request-scope rows are tagged 'R'.
					ws_level[ws_level.Extend(source_id)] = new PBString("R");
					ws_depends_order[ws_depends_order.Extend(source_id)] = new PBInt(0);
					ws_action_id[ws_action_id.Extend(source_id)] = new PBInt(0);
					if (PBSystemFunctions.IsNull(udf_depends_on) == true) {
						udf_depends_on = new PBInt(0);
					}
					ws_depends[ws_depends.Extend(source_id)] = udf_depends_on;
					if (udf_depends_on == new PBInt(0)) {
						ws_required[ws_required.Extend(source_id)] = new PBString("Y");
					} else {
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					}
					if (udf_type == new PBString("C")) {
						ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name;
						ws_udf_data[ws_udf_data.Extend(source_id)] = dash + dash + dash;
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					} else {
						if (udf_type == new PBString("E")) {
							ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name;
							ws_udf_data[ws_udf_data.Extend(source_id)] = new PBString("    ********") + udf_name + new PBString("********    ");
							ws_required[ws_required.Extend(source_id)] = new PBString("N");
						} else {
							ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name + new PBString(":      ");
							ws_udf_data[ws_udf_data.Extend(source_id)] = new PBString("");
						}
					}
					if ((udf_level == new PBString("E") & udf_name == new PBString("Attendees")) == true) {
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					}
					if ((udf_level == new PBString("E") & udf_name == new PBString("Transport")) == true) {
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					}
					if ((PBSystemFunctions.IsNull(udf_mandatory_ind) | udf_mandatory_ind == new PBString("")) == true) {
						udf_mandatory_ind = new PBString("N");
					}
					ws_mandatory_ind[ws_mandatory_ind.Extend(source_id)] = udf_mandatory_ind;
					ws_op_code[ws_op_code.Extend(source_id)] = udf_op_code;
					ws_dependvalue[ws_dependvalue.Extend(source_id)] = udf_value;
					ws_action_required[ws_action_required.Extend(source_id)] = new PBString("");
					ws_action_reqd[ws_action_reqd.Extend(source_id)] = new PBString("");
					ws_action_comp[ws_action_comp.Extend(source_id)] = new PBString("");
					ws_reqd_codes[ws_reqd_codes.Extend(source_id)] = new PBString("");
					ws_showtext_inline[ws_showtext_inline.Extend(source_id)] = udf_show_text_inline;
					ws_show_text[ws_show_text.Extend(source_id)] = udf_show_text;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, request_cursor);
			// Function scope: service, request and function codes must all match exactly. These
			// rows take the slots after the request-level rows.
			udf_cursor = new DBCursor("__DBVARPrefix_c3", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text" + "    from sr_serv_udf" + "    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'" + "    and act_level_ind = 'N'" + "    order by order_no asc " }, new IPBValue[] { service_code, request_code, function_code }, c__traveller.GetCurrentApplication().sqlca);
			if (udf_cursor == null) {
				udf_cursor = new DBCursor("__DBVARPrefix_c3", new string[] { "   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,showtext_inline,show_text" + "    from sr_serv_udf" + "    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'" + "    and act_level_ind = 'N'" + "    order by order_no asc " }, new IPBValue[] { service_code, request_code, function_code }, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, udf_cursor);
			// Reset again, for the same reason as before the request loop.
			request_count = new PBInt(0);
			while (request_count == new PBInt(0)) {
				IPBValue[] local_host_variables_5 = new IPBValue[] { udf_source_no, udf_data_no, udf_name, udf_type, udf_mandatory_ind, udf_depends_on, udf_op_code, udf_value, udf_look_type, udf_fld_size, udf_show_text_inline, udf_show_text };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, udf_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, local_host_variables_5);
				udf_source_no = (PBInt)local_host_variables_5[0];
				udf_data_no = (PBInt)local_host_variables_5[1];
				udf_name = (PBString)local_host_variables_5[2];
				udf_type = (PBString)local_host_variables_5[3];
				udf_mandatory_ind = (PBString)local_host_variables_5[4];
				udf_depends_on = (PBInt)local_host_variables_5[5];
				udf_op_code = (PBString)local_host_variables_5[6];
				udf_value = (PBString)local_host_variables_5[7];
				udf_look_type = (PBString)local_host_variables_5[8];
				udf_fld_size = (PBLong)local_host_variables_5[9];
				udf_show_text_inline = (PBString)local_host_variables_5[10];
				udf_show_text = (PBString)local_host_variables_5[11];
				request_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (request_count == new PBInt(0)) {
					source_id++;
					ws_udfno[ws_udfno.Extend(source_id)] = udf_source_no;
					ws_orderno[ws_orderno.Extend(source_id)] = udf_data_no;
					ws_udf_type[ws_udf_type.Extend(source_id)] = udf_type;
					ws_look_type[ws_look_type.Extend(source_id)] = udf_look_type;
					ws_fld_size[ws_fld_size.Extend(source_id)] = udf_fld_size;
					ws_data_ind[ws_data_ind.Extend(source_id)] = new PBString("N");
					// Function-scope rows are tagged 'F'.
					ws_level[ws_level.Extend(source_id)] = new PBString("F");
					ws_depends_order[ws_depends_order.Extend(source_id)] = new PBInt(0);
					ws_action_id[ws_action_id.Extend(source_id)] = new PBInt(0);
					if (PBSystemFunctions.IsNull(udf_depends_on) == true) {
						udf_depends_on = new PBInt(0);
					}
					ws_depends[ws_depends.Extend(source_id)] = udf_depends_on;
					if (udf_depends_on == new PBInt(0)) {
						ws_required[ws_required.Extend(source_id)] = new PBString("Y");
					} else {
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					}
					if (udf_type == new PBString("C")) {
						ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name;
						ws_udf_data[ws_udf_data.Extend(source_id)] = dash + dash + dash;
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					} else {
						if (udf_type == new PBString("E")) {
							ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name;
							ws_udf_data[ws_udf_data.Extend(source_id)] = new PBString("    ********") + udf_name + new PBString("********    ");
							ws_required[ws_required.Extend(source_id)] = new PBString("N");
						} else {
							ws_udf_name[ws_udf_name.Extend(source_id)] = udf_name + new PBString(":      ");
							ws_udf_data[ws_udf_data.Extend(source_id)] = new PBString("");
						}
					}
					if ((udf_level == new PBString("E") & udf_name == new PBString("Attendees")) == true) {
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					}
					if ((udf_level == new PBString("E") & udf_name == new PBString("Transport")) == true) {
						ws_required[ws_required.Extend(source_id)] = new PBString("N");
					}
					if ((PBSystemFunctions.IsNull(udf_mandatory_ind) | udf_mandatory_ind == new PBString("")) == true) {
						udf_mandatory_ind = new PBString("N");
					}
					ws_mandatory_ind[ws_mandatory_ind.Extend(source_id)] = udf_mandatory_ind;
					ws_op_code[ws_op_code.Extend(source_id)] = udf_op_code;
					ws_dependvalue[ws_dependvalue.Extend(source_id)] = udf_value;
					// Non-action rows get an explicit empty value in every action field.
					ws_action_required[ws_action_required.Extend(source_id)] = new PBString("");
					ws_action_reqd[ws_action_reqd.Extend(source_id)] = new PBString("");
					ws_action_comp[ws_action_comp.Extend(source_id)] = new PBString("");
					ws_reqd_codes[ws_reqd_codes.Extend(source_id)] = new PBString("");
					ws_showtext_inline[ws_showtext_inline.Extend(source_id)] = udf_show_text_inline;
					ws_show_text[ws_show_text.Extend(source_id)] = udf_show_text;
				}
			}
			// After this close, source_id holds the total across all three scopes.
			PBSQL.Close(PBSession.CurrentSession.rtthis, udf_cursor);
		}
		// Second pass over every gathered field. Only rows whose data is still '' look up a saved
		// value; 'C' and 'E' rows already carry their fixed text, so they are skipped.
		for (request_row = new PBInt(1); request_row <= source_id; request_row += (PBLong)1) {
			if ((PBString)ws_udf_data[request_row] == new PBString("")) {
				{
					IPBValue[] local_host_variables_2 = new IPBValue[] { select_value };
					// The saved answer is keyed by request_id, order_no, udf_no, level letter and
					// udf_type, all taken from slot request_row of the parallel arrays.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select data_value " + "    from sr_web_inp_udfs" + "    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, new IPBValue[] { request_id, (PBLong)ws_orderno[ws_orderno.Extend(request_row)], (PBLong)ws_udfno[ws_udfno.Extend(request_row)], (PBString)ws_level[ws_level.Extend(request_row)], (PBString)ws_udf_type[ws_udf_type.Extend(request_row)] }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id, (PBLong)ws_orderno[ws_orderno.Extend(request_row)], (PBLong)ws_udfno[ws_udfno.Extend(request_row)], (PBString)ws_level[ws_level.Extend(request_row)], (PBString)ws_udf_type[ws_udf_type.Extend(request_row)] }, local_host_variables_2, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					select_value = (PBString)local_host_variables_2[0];
				}
				// When no row is found or the select fails, the field's data stays ''.
				// select_value may still hold an earlier row's answer, but it is only written back
				// inside this branch.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					if (PBSystemFunctions.IsNull(select_value) == new PBBoolean(true)) {
						select_value = new PBString("");
					}
					// For type 'Y' fields a stored 'Y' or 'N' is shown as 'Yes' or 'No'. Any other
					// stored value, including '', passes through unchanged.
					if ((PBString)ws_udf_type[request_row] == new PBString("Y")) {
						if (select_value == new PBString("Y")) {
							select_value = new PBString("Yes");
						} else {
							if (select_value == new PBString("N")) {
								select_value = new PBString("No");
							}
						}
					}
					ws_udf_data[ws_udf_data.Extend(request_row)] = select_value;
				}
			}
		}
		// Copies slot n of the ws_ arrays into entry n of lds_udfs, so the output order is service
		// rows, then request rows, then function rows. Every real field is flagged active 'Y'.
		for (udf_row = new PBInt(1); udf_row <= source_id; udf_row += (PBLong)1) {
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_number = (PBLong)ws_udfno[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_order = (PBLong)ws_orderno[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_name = (PBString)ws_udf_name[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_type = (PBString)ws_udf_type[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_depends = (PBLong)ws_depends[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_op_code = (PBString)ws_op_code[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_dep_value = (PBString)ws_dependvalue[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_looktype = (PBString)ws_look_type[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_fld_size = (PBLong)ws_fld_size[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_mandatory_ind = (PBString)ws_mandatory_ind[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_active_ind = new PBString("Y");
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_action_reqd = (PBString)ws_action_reqd[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_action_comp = (PBString)ws_action_comp[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_action_id = (PBLong)ws_action_id[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).action_required = (PBString)ws_action_required[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_data = (PBString)ws_udf_data[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).udf_level = (PBString)ws_level[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).action_required_code = (PBString)ws_reqd_codes[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).showtext_inline = (PBString)ws_showtext_inline[udf_row];
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).show_text = (PBString)ws_show_text[udf_row];
		}
		// request_id is echoed on both the populated path and the placeholder path.
		lds_request_udf_info.request_id = request_id;
		// Reached when no cursor returned a row or the sr_web_input select failed. Slot 1 is
		// filled with zeros and empty strings and marked inactive 'N'. The last two assignments
		// index with udf_row, which is 1 here because the copy loop set it to 1 and then stopped
		// on 1 <= 0, so they also target slot 1.
		if (source_id == new PBInt(0)) {
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_number = new PBInt(0);
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_order = new PBInt(0);
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_name = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_type = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_depends = new PBInt(0);
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_op_code = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_dep_value = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_fld_size = new PBInt(0);
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_mandatory_ind = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_active_ind = new PBString("N");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_action_reqd = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_action_comp = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_action_id = new PBInt(0);
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).action_required = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_data = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(new PBInt(1))]).udf_level = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).showtext_inline = new PBString("");
			((c__udf_details)lds_udfs[lds_udfs.Extend(udf_row)]).show_text = new PBString("");
			// ws_status and ws_message are set only in this branch. When fields exist, they keep
			// whatever the newly created object holds.
			lds_request_udf_info.ws_status = new PBInt(-1);
			lds_request_udf_info.ws_message = new PBString("No Defined Fields");
		}
		// AssignFrom copies lds_udfs into the result's udf_dets array, on both the populated and
		// the placeholder path.
		lds_request_udf_info.udf_dets.AssignFrom(lds_udfs);
		// Stop and the DestroyObject call after it release local_sqlca, while the result object
		// stays alive for the caller.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, local_sqlca);
		((IPBSession)PBSession.CurrentSession).DestroyObject(local_sqlca);
		return lds_request_udf_info;
	}
}
