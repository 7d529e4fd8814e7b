/*
 * Builds report rows from a multi-select list: the method reads rows 1 to a_max of dw_list and,
 * for each configured output field, works out a value and stores it in a dw_layout row. Values
 * come from the list row itself, from child DataWindows holding request, activity, name and
 * address UDFs and facilities, from embedded SQL, or from helpers such as of_set_time_taken,
 * of_get_crr_comment and of_get_code_desc. The column names of dw_list are found first, so each
 * field can later be matched to its list column by its bare or table-prefixed name. Request-level
 * data is reloaded only when the request id differs from the previous row's, so the rows of one
 * request form one group only while they are adjacent. After the row loop it may call
 * of_filter_row and, for case-only output, set a filter on the layout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
public partial class c__nvo_merit_view	:Sybase.PowerBuilder.PBNonVisualObject
{
	//****************************************************************************************************
	//Function of_extract_data_req_act - PBFunction type attribute is 4
	//****************************************************************************************************
	[Sybase.PowerBuilder.PBFunctionAttribute("of_extract_data_req_act",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void of_extract_data_req_act(Sybase.PowerBuilder.PBLong a_max)
	{
		// Local Variable declarations
		Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_field_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_field = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_request = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_new_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row_ct = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_i = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_udf_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_facility_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_detail = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Activity id of the row whose fields were last written. Each row's activity id is
		// compared with it to decide whether a new layout row is needed. It is updated only when
		// output fields exist.
		Sybase.PowerBuilder.PBLong ll_prev_detail = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_request_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_request_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_req_udf_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_act_udf_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_current_action = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds the UDF numbers for the current request's codes. s_array_udf_column,
		// s_array_udf_level, s_array_udf_flag and s_array_udf_type are read at the same index and
		// are reloaded together with it whenever the codes change.
		Sybase.PowerBuilder.PBUnboundedLongArray s_array = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray s_array_name_no = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray s_array_addr_no = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBInt li_col = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_col_count = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_udf_level = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_udf_flag = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_udf_flag = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_udf_column = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_udf_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_udf_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_udf_level = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_input_value1 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_input_value2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_udf_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_udf_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_modify = Sybase.PowerBuilder.PBString.DefaultValue;
		// Names of dw_list's columns in column order, filled before the row loop. s_array_b holds
		// their IDs at the same index.
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_a = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_b = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_input_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_output = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_facility_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_actn_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_count_only_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_assigned_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_assigned_dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_assigned_div_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_assigned_dep_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_division_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dept_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_division_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dept_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_id_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_id_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_service_code_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_code_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_code_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_udf_level_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_udf_no_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data_value_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_act_level_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_act_udf_no_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_act_data_value_col = Sybase.PowerBuilder.PBString.DefaultValue;
		// The previous codes start as empty strings. A first request whose three codes are all
		// empty, or null and then cleaned to empty, therefore skips the request UDF load and
		// leaves those arrays empty.
		Sybase.PowerBuilder.PBString ls_prev_service_code = new Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBString ls_prev_request_code = new Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBString ls_prev_function_code = new Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBString ls_name_id_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_location_id_col = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_name_column = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_name_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_addr_column = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_table_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray s_array_addr_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_columns_id = Sybase.PowerBuilder.PBString.DefaultValue;
		// Becomes true once any UDF value is found. It stays true across rows and fields unless a
		// name or address UDF column has no definition. While it is true, fields whose final value
		// is empty are not written to the layout.
		Sybase.PowerBuilder.PBBoolean lb_found = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// Raised whenever a field with id 02 is processed. At the end it decides, together with
		// lb_cont, whether of_filter_row runs.
		Sybase.PowerBuilder.PBBoolean lb_act_udf = new Sybase.PowerBuilder.PBBoolean(false);
		Sybase.PowerBuilder.PBBoolean lb_req_udf = new Sybase.PowerBuilder.PBBoolean(false);
		Sybase.PowerBuilder.PBBoolean lb_cont = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_udf_1 = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// Holds the last datetime read from dw_list. The datetime write into dw_layout stores this
		// raw value, not the formatted string built from it.
		Sybase.PowerBuilder.PBDateTime ldt_date_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// Receives the structures returned by of_get_udfs. s_array holds UDF numbers and s_array_1
		// holds column names, while s_array_2, s_array_3 and s_array_4 are copied into the arrays
		// named for level, flag and type.
		c__st_rs_merit_view lstr_data = (c__st_rs_merit_view)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_merit_view));
		c__ws_result lstr_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		Sybase.PowerBuilder.DB.DBCursor c1 = null;
		Sybase.PowerBuilder.PBString ls_filter = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.IPBValue[] lv_select_into;
		Sybase.PowerBuilder.IPBValue[] lv_fetch_into;
		// a_max bounds the rows taken from dw_list: rows 1 through a_max are processed in order,
		// and when it is zero or less the row loop does nothing.
		ll_count = a_max;
		lb_found = new Sybase.PowerBuilder.PBBoolean(false);
		// Set columns for multi-select
		li_col_count = Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)dw_list.Describe(new Sybase.PowerBuilder.PBString("DataWindow.Column.Count")));
		// Describe returns the column count as text, which is converted to an integer above. Each
		// pass records the column's ID and name and then checks the name against the key columns
		// this method needs.
		for(li_col = new Sybase.PowerBuilder.PBInt(1);li_col<=li_col_count;li_col += (Sybase.PowerBuilder.PBInt)(short)1)
		{
			// Set ID
			((Sybase.PowerBuilder.PBArray)s_array_b)[s_array_b.Extend((int)(Sybase.PowerBuilder.PBLong)li_col)] = dw_list.Describe(new Sybase.PowerBuilder.PBString("#") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)li_col) + new Sybase.PowerBuilder.PBString(".ID"));
			// Set Name
			((Sybase.PowerBuilder.PBArray)s_array_a)[s_array_a.Extend((int)(Sybase.PowerBuilder.PBLong)li_col)] = dw_list.Describe(new Sybase.PowerBuilder.PBString("#") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)li_col) + new Sybase.PowerBuilder.PBString(".Name"));
			// Remember the names of the key columns
			ls_columns_id = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			// Each key branch accepts the bare name or its table-prefixed form, such as request_id
			// or sr_requests_request_id, so either naming in the list's select works. The scan
			// does not stop early, so if two list columns match one key the later one wins. A key
			// that is not found leaves its column-name variable at its initial value.
			if((ls_columns_id == new Sybase.PowerBuilder.PBString("request_id")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_request_id")))
			{
				// The later GetItem calls read the request id through this stored name, whichever
				// form the list used.
				ls_request_id_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("action_id")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_assigned_to_action_id")))
			{
				ls_action_id_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("service_code")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_service_code")))
			{
				ls_service_code_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("request_code")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_request_code")))
			{
				ls_request_code_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("function_code")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_function_code")))
			{
				ls_function_code_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("udf_level")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_req_udf_udf_level")))
			{
				ls_udf_level_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("udf_no")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_req_udf_udf_no")))
			{
				ls_udf_no_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("data_value")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_req_udf_data_value")))
			{
				ls_data_value_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("act_level_ind")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_act_udf_act_level_ind")))
			{
				ls_act_level_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("udf_no_1")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_act_udf_udf_no")))
			{
				// udf_no is already taken by the request UDF branch above, so the activity UDF
				// number is recognised as udf_no_1 or its prefixed form. The same holds for
				// data_value_1 below.
				ls_act_udf_no_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("data_value_1")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_act_udf_data_value")))
			{
				ls_act_data_value_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("count_only")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_count_only")))
			{
				ls_count_only_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("div_code")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_div_code")))
			{
				ls_division_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("dep_code")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_dep_code")))
			{
				ls_dept_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("div_code_1")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_assigned_to_div_code")))
			{
				// div_code_1 and dep_code_1 are kept apart from div_code and dep_code. They later
				// feed the dep_code_1 description lookup.
				ls_assigned_div_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("dep_code_1")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_assigned_to_dep_code")))
			{
				ls_assigned_dep_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_name_id")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_name_id_1")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("name_id")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("name_id_1")))
			{
				// Four spellings are accepted for the name id, including the forms with the _1
				// suffix. The same holds for the location id below.
				ls_name_id_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
			else if((ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_location_id")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("sr_requests_location_id_1")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("location_id")) || (ls_columns_id == new Sybase.PowerBuilder.PBString("location_id_1")))
			{
				ls_location_id_col = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
			}
		}
		// Get name and address UDF's
		lstr_data = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_get_udfs(ls_service_code,ls_request_code,ls_function_code,new Sybase.PowerBuilder.PBString("N")));
		// Name UDF definitions are loaded once, before any row is read, so the service, request
		// and function codes passed here are still at their initial values. The three arrays are
		// parallel: column name, UDF number and type sit at the same index.
		s_array_name_column.AssignFrom(lstr_data.s_array_1);
		s_array_name_no.AssignFrom(lstr_data.s_array);
		s_array_name_type.AssignFrom(lstr_data.s_array_4);
		// Address UDF definitions are loaded the same way and are likewise kept for every row.
		// Only the fourth argument differs from the call above.
		lstr_data = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_get_udfs(ls_service_code,ls_request_code,ls_function_code,new Sybase.PowerBuilder.PBString("A")));
		s_array_addr_column.AssignFrom(lstr_data.s_array_1);
		s_array_addr_no.AssignFrom(lstr_data.s_array);
		s_array_addr_type.AssignFrom(lstr_data.s_array_4);
		ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
		// ll_row walks the list. ll_request keeps the previous row's request id and starts at its
		// initial value, so the first row normally counts as a new request.
		while(ll_row<=ll_count)
		{
			// One request / activity available per row
			ll_field_count = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)istr_field);
			// Get fields
			ll_request_id = (Sybase.PowerBuilder.PBLong)dw_list.GetItemNumber(ll_row,ls_request_id_col);
			// Both ids come from the key columns found above. count_only is compared with 'Y'
			// later, when deciding whether a repeated activity gets its own layout row.
			ll_detail = (Sybase.PowerBuilder.PBLong)dw_list.GetItemNumber(ll_row,ls_action_id_col);
			ls_count_only = dw_list.GetItemString(ll_row,ls_count_only_col);
			// Sometimes detail is null
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_detail))
			{
				// A null activity id becomes 0 so that the comparisons with ll_prev_detail below
				// compare numbers. In PowerBuilder a comparison with null is not true.
				ll_detail = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			}
			// New request
			if(ll_request!=ll_request_id)
			{
				// Name and location ids are read only on a new request and are then reused for
				// every later row of it. They drive the name and address UDF retrieves and the
				// checks for fields 03 and 04.
				ll_name_id = (Sybase.PowerBuilder.PBLong)dw_list.GetItemNumber(ll_row,ls_name_id_col);
				ll_location_id = (Sybase.PowerBuilder.PBLong)dw_list.GetItemNumber(ll_row,ls_location_id_col);
				// address_id and location_id are fetched only when ib_addr_desc is set. Otherwise
				// the two ids keep their earlier values.
				if(ib_addr_desc==new Sybase.PowerBuilder.PBBoolean(true))
				{
					// Get the address_id / location_id being used
					lv_select_into = new Sybase.PowerBuilder.IPBValue[]{
						ll_request_address_id,
						ll_request_location_id
					};
					// Embedded select of address_id and location_id from sr_requests for this
					// request, using the application's sqlca. The values come back through
					// lv_select_into and are copied out below.
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new Sybase.PowerBuilder.DB.DBStatement(
							new Sybase.PowerBuilder.DB.DBStatement(
								new string[]{
								"select address_id,location_id     from sr_requests    where request_id = ",
								" "
								},
								new Sybase.PowerBuilder.IPBValue[]{
									ll_request_id
								}),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
							}),
						new Sybase.PowerBuilder.IPBValue[]{
							ll_request_id
						}
						,lv_select_into
						,new Sybase.PowerBuilder.PBDataType[]{ Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long },c__traveller.GetCurrentApplication().sqlca);
					// These ids are later passed to f_rs_get_addr_desc for the addr_desc and
					// loc_desc fields.
					ll_request_address_id = (Sybase.PowerBuilder.PBLong)lv_select_into[0];
					ll_request_location_id = (Sybase.PowerBuilder.PBLong)lv_select_into[1];
				}
				// Get fields
				ls_service_code = dw_list.GetItemString(ll_row,ls_service_code_col);
				// The codes are read once per request and reused for the code lookups
				// (request_code, function_code, dep_code and similar) in every row of that
				// request.
				ls_request_code = dw_list.GetItemString(ll_row,ls_request_code_col);
				ls_function_code = dw_list.GetItemString(ll_row,ls_function_code_col);
				ls_division_code = dw_list.GetItemString(ll_row,ls_division_col);
				ls_dept_code = dw_list.GetItemString(ll_row,ls_dept_col);
				ls_assigned_div_code = dw_list.GetItemString(ll_row,ls_assigned_div_col);
				// The assigned division and department codes feed the dep_code_1 lookup, while the
				// request's own codes feed dep_code.
				ls_assigned_dep_code = dw_list.GetItemString(ll_row,ls_assigned_dep_col);
				// Cleanse
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_service_code))
				{
					// Null codes become empty strings so that the change test below compares plain
					// strings.
					ls_service_code = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_request_code))
				{
					ls_request_code = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function_code))
				{
					ls_function_code = new Sybase.PowerBuilder.PBString("");
				}
				// Reload the request UDF's when the codes change
				if(!(ls_prev_service_code==ls_service_code && ls_prev_request_code==ls_request_code && (ls_prev_function_code==ls_function_code || ls_prev_function_code==new Sybase.PowerBuilder.PBString("") && ls_function_code==new Sybase.PowerBuilder.PBString(""))))
				{
					// The reload happens only when a code differs from the previous request's.
					// Example: previous codes A, B, empty and current codes A, B, empty mean no
					// reload, while current codes A, C, empty trigger one. All five arrays are
					// refilled together so they stay parallel to s_array.
					lstr_data = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_get_udfs(ls_service_code,ls_request_code,ls_function_code,new Sybase.PowerBuilder.PBString("N")));
					s_array_udf_column.AssignFrom(lstr_data.s_array_1);
					s_array.AssignFrom(lstr_data.s_array);
					s_array_udf_level.AssignFrom(lstr_data.s_array_2);
					s_array_udf_flag.AssignFrom(lstr_data.s_array_3);
					s_array_udf_type.AssignFrom(lstr_data.s_array_4);
				}
				// The previous codes are updated on every new request, whether or not a reload
				// happened.
				ls_prev_service_code = ls_service_code;
				ls_prev_request_code = ls_request_code;
				ls_prev_function_code = ls_function_code;
				// Get request UDF's and facilities
				ll_req_udf_count = dw_req_udf.Retrieve((Sybase.PowerBuilder.PBAny)ll_request_id,new Sybase.PowerBuilder.PBAny[0]);
				ll_facility_count = dw_req_facilities.Retrieve((Sybase.PowerBuilder.PBAny)ll_request_id,new Sybase.PowerBuilder.PBAny[0]);
				// Get name and address UDF's for this request
				dw_name_udf.Retrieve((Sybase.PowerBuilder.PBAny)ll_name_id,new Sybase.PowerBuilder.PBAny[0]);
				// Name UDFs are keyed by the name id and address UDFs by the location id, both
				// read from this row.
				dw_addr_udf.Retrieve((Sybase.PowerBuilder.PBAny)ll_location_id,new Sybase.PowerBuilder.PBAny[0]);
			}
			// Add a layout row per request or per activity
			if(ib_only_act_com==new Sybase.PowerBuilder.PBBoolean(true))
			{
				// With ib_only_act_com set, a layout row is added only for the first row of each
				// request, so later rows of that request write into the same layout row.
				// InsertRow(0) appends at the end and returns the new row number.
				if(ll_request!=ll_request_id)
				{
					// ll_new_row changes only when a row is inserted. Rows that insert nothing
					// write their fields into the layout row already in use.
					ll_new_row = dw_layout.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
				}
			}
			else
			{
				// Otherwise a new layout row starts whenever the activity id changes, and that
				// activity's UDFs are retrieved at the same moment. In the ib_only_act_com mode
				// dw_act_udf is not re-retrieved here.
				if(ll_detail!=ll_prev_detail)
				{
					ll_current_action = ll_detail;
					ll_new_row = dw_layout.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
					ll_act_udf_count = dw_act_udf.Retrieve((Sybase.PowerBuilder.PBAny)ll_detail,new Sybase.PowerBuilder.PBAny[0]);
				}
				else if(ll_detail==ll_prev_detail && ls_count_only==new Sybase.PowerBuilder.PBString("Y"))
				{
					// A repeated activity still gets its own layout row when count_only is 'Y'.
					// Any other value writes into the layout row already in use.
					ll_new_row = dw_layout.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
				}
			}
			// With no output fields, layout rows are still inserted but left empty, and
			// ll_prev_detail is not updated.
			if(ll_field_count>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
			{
				// Get data for each field
				ll_field = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				while(ll_field<=ll_field_count)
				{
					// istr_field, istr_output_field, istr_table and istr_field_id are read at the
					// same index, so each must hold at least ll_field_count entries.
					ls_column = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_field)[ll_field];
					ls_output = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_output_field)[ll_field];
					ls_table = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_table)[ll_field];
					// ls_column_id selects the UDF branches below: 01 request, 02 activity, 03
					// name, 04 address. Branches that test the column name come earlier in the
					// chain and take precedence over these ids.
					ls_column_id = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_field_id)[ll_field];
					// Treat case_id as being a request id
					if(ls_column==new Sybase.PowerBuilder.PBString("case_id"))
					{
						// These aliases map case-detail columns onto request column names for
						// matching and lookup. They are turned back after of_get_code_desc so the
						// layout gets the original names.
						ls_column = new Sybase.PowerBuilder.PBString("request_id");
					}
					// Treat current case details status as the status
					if(ls_column==new Sybase.PowerBuilder.PBString("sr_crr_case_dets_status_code"))
					{
						ls_column = new Sybase.PowerBuilder.PBString("status_code");
					}
					// Treat current case details finalised ind as the finalised ind
					if(ls_column==new Sybase.PowerBuilder.PBString("sr_crr_case_dets_finalised_ind"))
					{
						ls_column = new Sybase.PowerBuilder.PBString("finalised_ind");
					}
					// Per-field state is cleared here. ls_input_value1, ls_input_value2,
					// ls_udf_type and ll_udf_no are not cleared, so they keep values from earlier
					// fields unless a branch sets them.
					ls_input_value = new Sybase.PowerBuilder.PBString("");
					ls_udf_value = new Sybase.PowerBuilder.PBString("");
					ls_column_value = new Sybase.PowerBuilder.PBString("");
					// Fix table name  2010-01-25
					if(ls_table==new Sybase.PowerBuilder.PBString("sr_new_address_loc"))
					{
						// The table is treated as sr_new_address only for this field's matching.
						// Status columns also receive this adjusted name as their first extra
						// input.
						ls_table = new Sybase.PowerBuilder.PBString("sr_new_address");
					}
					// For MULTI_SELECT, look for valid column in required table
					if(Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)s_array_a)>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
					{
						// Searches dw_list's column names for the one that holds this field.
						// Outside the case-detail columns, the first name wins that equals the
						// bare column, table_column, or table_column minus its last two
						// characters. Example: table sr_assigned_to and column div_code_1 give
						// sr_assigned_to_div_code_1, which is 25 characters; Mid to 23 gives
						// sr_assigned_to_div_code, a column the key scan also recognises.
						li_col = new Sybase.PowerBuilder.PBInt(1);
						while(li_col<=(Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)s_array_a))
						{
							ls_column_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_a)[(Sybase.PowerBuilder.PBLong)li_col];
							ls_table_column = ls_table + new Sybase.PowerBuilder.PBString("_") + ls_column;
							// For request_id, status_code and finalised_ind in sr_crr_case_dets,
							// only the prefixed name or the name with _2 counts. There is no
							// break, so the last match in column order wins. Example: status_code
							// matches sr_crr_case_dets_status_code or status_code_2.
							if(ls_table==new Sybase.PowerBuilder.PBString("sr_crr_case_dets") && (ls_column==new Sybase.PowerBuilder.PBString("request_id") || ls_column==new Sybase.PowerBuilder.PBString("status_code") || ls_column==new Sybase.PowerBuilder.PBString("finalised_ind")))
							{
								if(ls_column_value==ls_table + new Sybase.PowerBuilder.PBString("_") + ls_column || ls_column_value==ls_column + new Sybase.PowerBuilder.PBString("_2"))
								{
									ls_input_value = ls_column_value;
								}
							}
							else if(ls_column_value==ls_column || ls_column_value==ls_table_column || ls_column_value==Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_table_column,(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1),Sybase.PowerBuilder.PBSystemFunctions.Len(ls_table_column) - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2)))
							{
								ls_input_value = ls_column_value;
								// Terminate loop
								break;
							}
							// ls_column_value is overwritten on each pass with the name being
							// checked.
							li_col += (Sybase.PowerBuilder.PBInt)(short)1;
						}
					}
					// A match leaves a column name in ls_column_value, so it is cleared before the
					// value branches fill it.
					if(ls_input_value!=new Sybase.PowerBuilder.PBString(""))
					{
						ls_column_value = new Sybase.PowerBuilder.PBString("");
					}
					// Id-like and hour columns are read as numbers from the matched list column
					// and turned into text for the later code lookup.
					if(ls_column==new Sybase.PowerBuilder.PBString("request_id") || ls_column==new Sybase.PowerBuilder.PBString("action_id") || ls_column==new Sybase.PowerBuilder.PBString("address_id") || ls_column==new Sybase.PowerBuilder.PBString("name_id") || ls_column==new Sybase.PowerBuilder.PBString("address_id_1") || ls_column==new Sybase.PowerBuilder.PBString("vip_id") || ls_column==new Sybase.PowerBuilder.PBString("case_taken_hrs") || ls_column==new Sybase.PowerBuilder.PBString("sr_crr_case_dets_request_id"))
					{
						ll_row_ct = (Sybase.PowerBuilder.PBLong)dw_list.GetItemNumber(ll_row,ls_input_value);
						ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_row_ct);
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("taken_days") || ls_column==new Sybase.PowerBuilder.PBString("taken_hrs") || ls_column==new Sybase.PowerBuilder.PBString("taken_mins"))
					{
						// Calculate days, hrs, mins taken
						of_set_time_taken(ll_request_id,(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0),new Sybase.PowerBuilder.PBString(""));
						// of_set_time_taken is called with activity 0 and an empty mode. The
						// result is read from il_taken_days, il_taken_hrs and il_taken_mins, so
						// the call must leave its figures in those fields. Each field of the trio
						// makes its own call.
						if(ls_column==new Sybase.PowerBuilder.PBString("taken_days"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_days);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("taken_hrs"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_hrs);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("taken_mins"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_mins);
						}
						else
						{
							ls_column_value = new Sybase.PowerBuilder.PBString("");
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("taken_days_1") || ls_column==new Sybase.PowerBuilder.PBString("taken_hrs_1") || ls_column==new Sybase.PowerBuilder.PBString("taken_mins_1"))
					{
						// Calculate days, hrs, mins taken
						of_set_time_taken(ll_request_id,ll_detail,new Sybase.PowerBuilder.PBString(""));
						// The _1 forms pass the row's activity id instead of 0 and otherwise
						// follow the same steps as the request trio.
						if(ls_column==new Sybase.PowerBuilder.PBString("taken_days_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_days);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("taken_hrs_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_hrs);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("taken_mins_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_mins);
						}
						else
						{
							ls_column_value = new Sybase.PowerBuilder.PBString("");
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("over_days") || ls_column==new Sybase.PowerBuilder.PBString("over_hrs") || ls_column==new Sybase.PowerBuilder.PBString("over_mins"))
					{
						// Calculate days, hrs, mins overdue
						of_set_time_taken(ll_request_id,(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0),new Sybase.PowerBuilder.PBString("over"));
						// Same pattern with mode 'over' and activity 0. The figures still come
						// back through the il_taken fields.
						if(ls_column==new Sybase.PowerBuilder.PBString("over_days"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_days);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("over_hrs"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_hrs);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("over_mins"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_mins);
						}
						else
						{
							ls_column_value = new Sybase.PowerBuilder.PBString("");
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("over_days_1") || ls_column==new Sybase.PowerBuilder.PBString("over_hrs_1") || ls_column==new Sybase.PowerBuilder.PBString("over_mins_1"))
					{
						// Calculate days, hrs, mins overdue
						of_set_time_taken(ll_request_id,ll_detail,new Sybase.PowerBuilder.PBString("over"));
						// Activity form of the overdue trio, passing ll_detail with mode 'over'.
						if(ls_column==new Sybase.PowerBuilder.PBString("over_days_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_days);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("over_hrs_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_hrs);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("over_mins_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_mins);
						}
						else
						{
							ls_column_value = new Sybase.PowerBuilder.PBString("");
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("under_days") || ls_column==new Sybase.PowerBuilder.PBString("under_hrs") || ls_column==new Sybase.PowerBuilder.PBString("under_mins"))
					{
						// Calculate days, hrs, mins under time
						of_set_time_taken(ll_request_id,(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0),new Sybase.PowerBuilder.PBString("under"));
						// Same pattern with mode 'under' and activity 0.
						if(ls_column==new Sybase.PowerBuilder.PBString("under_days"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_days);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("under_hrs"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_hrs);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("under_mins"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_mins);
						}
						else
						{
							ls_column_value = new Sybase.PowerBuilder.PBString("");
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("under_days_1") || ls_column==new Sybase.PowerBuilder.PBString("under_hrs_1") || ls_column==new Sybase.PowerBuilder.PBString("under_mins_1"))
					{
						// Calculate days, hrs, mins under time
						of_set_time_taken(ll_request_id,ll_detail,new Sybase.PowerBuilder.PBString("under"));
						// Activity form of the under-time trio, passing ll_detail with mode
						// 'under'.
						if(ls_column==new Sybase.PowerBuilder.PBString("under_days_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_days);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("under_hrs_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_hrs);
						}
						else if(ls_column==new Sybase.PowerBuilder.PBString("under_mins_1"))
						{
							ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)il_taken_mins);
						}
						else
						{
							ls_column_value = new Sybase.PowerBuilder.PBString("");
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("request_date") || ls_column==new Sybase.PowerBuilder.PBString("booked_date") || ls_column==new Sybase.PowerBuilder.PBString("status_date") || ls_column==new Sybase.PowerBuilder.PBString("outcome_date") || ls_column==new Sybase.PowerBuilder.PBString("assign_date") || ls_column==new Sybase.PowerBuilder.PBString("booked_date_1") || ls_column==new Sybase.PowerBuilder.PBString("date_notified") || ls_column==new Sybase.PowerBuilder.PBString("date_notified_1") || ls_column==new Sybase.PowerBuilder.PBString("input_dt") || ls_column==new Sybase.PowerBuilder.PBString("end_dt") || ls_column==new Sybase.PowerBuilder.PBString("due_dt"))
					{
						// Date columns are formatted here as dd-mmm-yyyy text. The raw datetime
						// stays in ldt_date_time, and that raw value is what the datetime write at
						// the end stores.
						ldt_date_time = dw_list.GetItemDateTime(ll_row,ls_input_value);
						ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ldt_date_time,new Sybase.PowerBuilder.PBString("dd-mmm-yyyy"));
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("request_time") || ls_column==new Sybase.PowerBuilder.PBString("booked_time") || ls_column==new Sybase.PowerBuilder.PBString("status_time") || ls_column==new Sybase.PowerBuilder.PBString("outcome_time") || ls_column==new Sybase.PowerBuilder.PBString("assign_time") || ls_column==new Sybase.PowerBuilder.PBString("booked_time_1"))
					{
						// Time columns are formatted here as hh:mm text. The display format set on
						// the layout later is 'hh:mm am/pm'.
						ldt_date_time = dw_list.GetItemDateTime(ll_row,ls_input_value);
						ls_column_value = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ldt_date_time,new Sybase.PowerBuilder.PBString("hh:mm"));
					}
					else if(ls_column_id==new Sybase.PowerBuilder.PBString("01") || ls_column_id==new Sybase.PowerBuilder.PBString("02"))
					{
						// Request / activity UDF: find the UDF for this column
						ll_i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						// Looks up this column among the request UDF definitions, walking by
						// s_array's bound and reading the other arrays in parallel. A miss leaves
						// UDF number 0 and an empty level, type and flag. With empty arrays the
						// loop never runs, and the previous field's values remain.
						while(ll_i<=Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)s_array))
						{
							ls_udf_column = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_udf_column)[ll_i];
							if(ls_udf_column==ls_column)
							{
								ll_udf_no = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)s_array)[ll_i];
								ls_udf_level = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_udf_level)[ll_i];
								ls_udf_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_udf_type)[ll_i];
								ls_udf_flag = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_udf_flag)[ll_i];
								// Terminate loop
								break;
							}
							// These blanks are reset after each entry that does not match, so only
							// a full miss ends with them.
							ll_udf_no = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
							ls_udf_level = new Sybase.PowerBuilder.PBString("");
							ls_udf_type = new Sybase.PowerBuilder.PBString("");
							ls_udf_flag = new Sybase.PowerBuilder.PBString("");
							ll_i += (Sybase.PowerBuilder.PBLong)1;
						}
						// A request UDF is found by number, level and type. Example: number 7,
						// level X and type C give udf_no=7 and udf_level='X' and udf_type='C',
						// searched over all rows of dw_req_udf.
						if(ls_column_id==new Sybase.PowerBuilder.PBString("01"))
						{
							// Get request UDF value
							ll_row_count = dw_req_udf.Find(new Sybase.PowerBuilder.PBString("udf_no=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_udf_no) + new Sybase.PowerBuilder.PBString(" and ") + new Sybase.PowerBuilder.PBString("udf_level='") + ls_udf_level + new Sybase.PowerBuilder.PBString("'") + new Sybase.PowerBuilder.PBString(" and ") + new Sybase.PowerBuilder.PBString("udf_type='") + ls_udf_type + new Sybase.PowerBuilder.PBString("'"),(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1),dw_req_udf.RowCount());
							// Find returns the first matching row number, 0 when nothing matches
							// and a negative number on error, so only a positive result is read.
							if(ll_row_count>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
							{
								// Reads the data_value column of the found row through the
								// DataWindow's Object property.
								ls_udf_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dw_req_udf.Object)[new Sybase.PowerBuilder.PBString("data_value"),new Sybase.PowerBuilder.PBUInt((ushort)1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{ll_row_count}),Sybase.PowerBuilder.PBBoolean.True];
								if(lb_req_udf==new Sybase.PowerBuilder.PBBoolean(false))
								{
									lb_req_udf = new Sybase.PowerBuilder.PBBoolean(true);
								}
							}
						}
						else if(ls_column_id==new Sybase.PowerBuilder.PBString("02"))
						{
							// Any 02 field marks that activity UDFs were involved, even when no
							// value is found. This later triggers of_filter_row.
							if(lb_act_udf==new Sybase.PowerBuilder.PBBoolean(false))
							{
								lb_act_udf = new Sybase.PowerBuilder.PBBoolean(true);
							}
							// Activity UDF values are looked up only when the definition's flag is
							// 'Y'. The level is matched against act_level_ind rather than
							// udf_level.
							if(ls_udf_flag==new Sybase.PowerBuilder.PBString("Y"))
							{
								// Get activity UDF value
								ll_row_count = dw_act_udf.Find(new Sybase.PowerBuilder.PBString("udf_no=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_udf_no) + new Sybase.PowerBuilder.PBString(" and ") + new Sybase.PowerBuilder.PBString("act_level_ind='") + ls_udf_level + new Sybase.PowerBuilder.PBString("'") + new Sybase.PowerBuilder.PBString(" and ") + new Sybase.PowerBuilder.PBString("udf_type='") + ls_udf_type + new Sybase.PowerBuilder.PBString("'"),(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1),dw_act_udf.RowCount());
								if(ll_row_count>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
								{
									ls_udf_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dw_act_udf.Object)[new Sybase.PowerBuilder.PBString("data_value"),new Sybase.PowerBuilder.PBUInt((ushort)1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{ll_row_count}),Sybase.PowerBuilder.PBBoolean.True];
								}
							}
						}
						// A non-empty UDF value becomes the column value and raises lb_found. A
						// null or empty value leaves the column empty.
						if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_udf_value) || ls_udf_value==new Sybase.PowerBuilder.PBString("")))
						{
							ls_column_value = ls_udf_value;
							if(lb_found==new Sybase.PowerBuilder.PBBoolean(false))
							{
								lb_found = new Sybase.PowerBuilder.PBBoolean(true);
							}
						}
						else
						{
							ls_column_value = new Sybase.PowerBuilder.PBString("");
						}
					}
					else if(ls_column_id==new Sybase.PowerBuilder.PBString("03"))
					{
						// Get name UDF value
						if(ll_name_id>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
						{
							// Name UDFs are looked up only when the request has a positive name
							// id. Otherwise ls_column_value keeps whatever the earlier steps left.
							lb_udf_1 = new Sybase.PowerBuilder.PBBoolean(false);
							ll_i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
							while(ll_i<=Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)s_array_name_no))
							{
								// The name definitions were loaded once before the row loop, so
								// the same list serves every request.
								ls_udf_column = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_name_column)[ll_i];
								if(ls_udf_column==ls_column)
								{
									ll_udf_no = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)s_array_name_no)[ll_i];
									ls_udf_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_name_type)[ll_i];
									lb_udf_1 = new Sybase.PowerBuilder.PBBoolean(true);
									// Terminate loop
									break;
								}
								ll_i += (Sybase.PowerBuilder.PBLong)1;
							}
							if(lb_udf_1==new Sybase.PowerBuilder.PBBoolean(true))
							{
								// The name UDF search matches number and type only, with no level.
								ll_row_count = dw_name_udf.Find(new Sybase.PowerBuilder.PBString("udf_no=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_udf_no) + new Sybase.PowerBuilder.PBString(" and ") + new Sybase.PowerBuilder.PBString("udf_type='") + ls_udf_type + new Sybase.PowerBuilder.PBString("'"),(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1),dw_name_udf.RowCount());
								if(ll_row_count>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
								{
									ls_udf_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dw_name_udf.Object)[new Sybase.PowerBuilder.PBString("data_value"),new Sybase.PowerBuilder.PBUInt((ushort)1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{ll_row_count}),Sybase.PowerBuilder.PBBoolean.True];
									if(lb_found==new Sybase.PowerBuilder.PBBoolean(false))
									{
										lb_found = new Sybase.PowerBuilder.PBBoolean(true);
									}
								}
							}
							else
							{
								// A name column with no definition resets lb_found, which lets
								// empty values be written again for later fields.
								lb_found = new Sybase.PowerBuilder.PBBoolean(false);
							}
							if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_udf_value) || ls_udf_value==new Sybase.PowerBuilder.PBString("")))
							{
								ls_column_value = ls_udf_value;
							}
							else
							{
								ls_column_value = new Sybase.PowerBuilder.PBString("");
							}
						}
					}
					else if(ls_column_id==new Sybase.PowerBuilder.PBString("04"))
					{
						// Get address UDF value
						if(ll_location_id>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
						{
							// Address UDFs follow the same steps as name UDFs, gated on a positive
							// location id and searched in dw_addr_udf.
							lb_udf_1 = new Sybase.PowerBuilder.PBBoolean(false);
							ll_i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
							while(ll_i<=Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)s_array_addr_no))
							{
								ls_udf_column = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_addr_column)[ll_i];
								if(ls_udf_column==ls_column)
								{
									ll_udf_no = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)s_array_addr_no)[ll_i];
									ls_udf_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)s_array_addr_type)[ll_i];
									lb_udf_1 = new Sybase.PowerBuilder.PBBoolean(true);
									// Terminate loop
									break;
								}
								ll_i += (Sybase.PowerBuilder.PBLong)1;
							}
							if(lb_udf_1==new Sybase.PowerBuilder.PBBoolean(true))
							{
								ll_row_count = dw_addr_udf.Find(new Sybase.PowerBuilder.PBString("udf_no=") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_udf_no) + new Sybase.PowerBuilder.PBString(" and ") + new Sybase.PowerBuilder.PBString("udf_type='") + ls_udf_type + new Sybase.PowerBuilder.PBString("'"),(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1),dw_addr_udf.RowCount());
								if(ll_row_count>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
								{
									ls_udf_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dw_addr_udf.Object)[new Sybase.PowerBuilder.PBString("data_value"),new Sybase.PowerBuilder.PBUInt((ushort)1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{ll_row_count}),Sybase.PowerBuilder.PBBoolean.True];
									if(lb_found==new Sybase.PowerBuilder.PBBoolean(false))
									{
										lb_found = new Sybase.PowerBuilder.PBBoolean(true);
									}
								}
							}
							else
							{
								// Same reset of lb_found as for name UDFs.
								lb_found = new Sybase.PowerBuilder.PBBoolean(false);
							}
							if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_udf_value) || ls_udf_value==new Sybase.PowerBuilder.PBString("")))
							{
								ls_column_value = ls_udf_value;
							}
							else
							{
								ls_column_value = new Sybase.PowerBuilder.PBString("");
							}
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("facility_name_1") || ls_column==new Sybase.PowerBuilder.PBString("facility_address_1"))
					{
						// Get facility name
						ls_facility_value = new Sybase.PowerBuilder.PBString("");
						// Only the first retrieved facility row is used, reading c_facility_name
						// or c_facility_address. With no facilities, ls_column_value stays as it
						// was before this branch.
						if(ll_facility_count>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
						{
							if(ls_column==new Sybase.PowerBuilder.PBString("facility_name_1"))
							{
								ls_facility_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dw_req_facilities.Object)[new Sybase.PowerBuilder.PBString("c_facility_name"),new Sybase.PowerBuilder.PBUInt((ushort)1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)}),Sybase.PowerBuilder.PBBoolean.True];
							}
							else if(ls_column==new Sybase.PowerBuilder.PBString("facility_address_1"))
							{
								ls_facility_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dw_req_facilities.Object)[new Sybase.PowerBuilder.PBString("c_facility_address"),new Sybase.PowerBuilder.PBUInt((ushort)1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)}),Sybase.PowerBuilder.PBBoolean.True];
							}
							ls_column_value = ls_facility_value;
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("actn_reqd"))
					{
						// Get action required from crr notification
						c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",
							new string[]{
							"select actn_reqd from sr_crr_case_notify where request_id = ",
							" order by send_dt desc "
							},
							new Sybase.PowerBuilder.IPBValue[]{
								ll_request_id
							}
							,c__traveller.GetCurrentApplication().sqlca);
						// The cursor selects actn_reqd from sr_crr_case_notify for this request,
						// ordered by send_dt descending. A single fetch therefore takes the newest
						// notification, and the cursor is closed right after.
						Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							c1);
						lv_fetch_into = new Sybase.PowerBuilder.IPBValue[]{
							ls_actn_column
						};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							c1,
							new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
							}
							,Sybase.PowerBuilder.DB.DBFetchDirection.Next)
							,new Sybase.PowerBuilder.PBDataType[]{ Sybase.PowerBuilder.PBDataType.String },lv_fetch_into);
						// The fetch writes into lv_fetch_into, so the action code is copied out of
						// it here.
						ls_actn_column = (Sybase.PowerBuilder.PBString)lv_fetch_into[0];
						Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							c1);
						// A non-empty action code is turned into its status name from
						// sr_crr_status_codes with status_type 'R', and that name becomes the
						// column value.
						if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_actn_column) || ls_actn_column==new Sybase.PowerBuilder.PBString("")))
						{
							// Get status name
							lv_select_into = new Sybase.PowerBuilder.IPBValue[]{
								ls_column_value
							};
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
								new Sybase.PowerBuilder.DB.DBStatement(
									new Sybase.PowerBuilder.DB.DBStatement(
										new string[]{
										"select status_name     from sr_crr_status_codes    where status_code = ",
										"    and status_type = 'R' "
										},
										new Sybase.PowerBuilder.IPBValue[]{
											ls_actn_column
										}),
									new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
										new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
									}),
								new Sybase.PowerBuilder.IPBValue[]{
									ls_actn_column
								}
								,lv_select_into
								,new Sybase.PowerBuilder.PBDataType[]{ Sybase.PowerBuilder.PBDataType.String },c__traveller.GetCurrentApplication().sqlca);
							ls_column_value = (Sybase.PowerBuilder.PBString)lv_select_into[0];
						}
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("request_details"))
					{
						// Get request details
						ls_column_value = c__f_rs_get_detail_text.f_rs_get_detail_text(ll_request_id);
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("addr_desc"))
					{
						// Get address
						ls_column_value = c__f_rs_get_addr_desc.f_rs_get_addr_desc(ll_request_id,ll_request_address_id);
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("loc_desc"))
					{
						// Get location
						ls_column_value = c__f_rs_get_addr_desc.f_rs_get_addr_desc(ll_request_id,ll_request_location_id);
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("comments_1"))
					{
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("comments"))
					{
						// Get SR comments
						ls_column_value = of_get_crr_comment(ll_request_id,new Sybase.PowerBuilder.PBString("request"));
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("case_comment"))
					{
						// Get case comments
						ls_column_value = of_get_crr_comment(ll_request_id,new Sybase.PowerBuilder.PBString("case"));
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("activity_comment"))
					{
						// Get activity comments
						ls_column_value = of_get_crr_comment(ll_request_id,new Sybase.PowerBuilder.PBString("activity"));
					}
					else
					{
						// Get data from multi select sibling
						ls_column_value = dw_list.GetItemString(ll_row,ls_input_value);
					}
					// Other column names take their values from other branches: request_details
					// and addr_desc or loc_desc come from helper functions, comments_1 is left as
					// is, comments come from of_get_crr_comment, and any remaining column is read
					// as a string from its matched list column. Some columns then swap in parent
					// codes: request_code passes the service code as the value and the request
					// code as the first extra input. Example: service S1 and request R2 give
					// of_get_code_desc the inputs request_code, S1, R2.
					if(ls_column==new Sybase.PowerBuilder.PBString("request_code"))
					{
						ls_column_value = ls_service_code;
						ls_input_value1 = ls_request_code;
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("function_code"))
					{
						// function_code adds the function code as the second extra input. Other
						// columns pass whatever ls_input_value2 last held.
						ls_column_value = ls_service_code;
						ls_input_value1 = ls_request_code;
						ls_input_value2 = ls_function_code;
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("service_code"))
					{
						ls_column_value = ls_service_code;
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("status_code") || ls_column==new Sybase.PowerBuilder.PBString("sr_crr_case_dets_status_code") || ls_column==new Sybase.PowerBuilder.PBString("status_code_2"))
					{
						// Status columns pass the table name as the first extra input.
						ls_input_value1 = ls_table;
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("dep_code") || ls_column==new Sybase.PowerBuilder.PBString("sr_requests_dep_code"))
					{
						// dep_code pairs the division code with the department code. dep_code_1
						// below does the same with the assigned codes.
						ls_column_value = ls_division_code;
						ls_input_value1 = ls_dept_code;
					}
					else if(ls_column==new Sybase.PowerBuilder.PBString("dep_code_1") || ls_column==new Sybase.PowerBuilder.PBString("sr_assigned_to_dep_code"))
					{
						ls_column_value = ls_assigned_div_code;
						ls_input_value1 = ls_assigned_dep_code;
					}
					// Get code and description
					ls_data = of_get_code_desc(ls_column,ls_column_value,ls_input_value1,ls_input_value2);
					ls_column_value = ls_data;
					// Case-detail columns are renamed back to the names the layout uses, undoing
					// the aliasing at the start of the field loop.
					if(ls_column==new Sybase.PowerBuilder.PBString("sr_crr_case_dets_request_id") || ls_table==new Sybase.PowerBuilder.PBString("sr_crr_case_dets") && ls_column==new Sybase.PowerBuilder.PBString("request_id"))
					{
						ls_column = new Sybase.PowerBuilder.PBString("case_id");
					}
					if(ls_table==new Sybase.PowerBuilder.PBString("sr_crr_case_dets") && ls_column==new Sybase.PowerBuilder.PBString("status_code"))
					{
						ls_column = new Sybase.PowerBuilder.PBString("sr_crr_case_dets_status_code");
					}
					if(ls_table==new Sybase.PowerBuilder.PBString("sr_crr_case_dets") && ls_column==new Sybase.PowerBuilder.PBString("finalised_ind"))
					{
						ls_column = new Sybase.PowerBuilder.PBString("sr_crr_case_dets_finalised_ind");
					}
					// Make sure a value (or 0) is found
					if(lb_found==new Sybase.PowerBuilder.PBBoolean(false) || lb_found==new Sybase.PowerBuilder.PBBoolean(true) && ls_column_value!=new Sybase.PowerBuilder.PBString(""))
					{
						// The write runs when lb_found is false, or when it is true and the value
						// is not empty. Datetime columns store ldt_date_time into the output
						// column ls_output and set that column's display format. All other columns
						// store the text into the column named ls_column.
						if(ls_column==new Sybase.PowerBuilder.PBString("request_date") || ls_column==new Sybase.PowerBuilder.PBString("request_time") || ls_column==new Sybase.PowerBuilder.PBString("booked_date") || ls_column==new Sybase.PowerBuilder.PBString("booked_time") || ls_column==new Sybase.PowerBuilder.PBString("status_date") || ls_column==new Sybase.PowerBuilder.PBString("status_time") || ls_column==new Sybase.PowerBuilder.PBString("assign_date") || ls_column==new Sybase.PowerBuilder.PBString("assign_time") || ls_column==new Sybase.PowerBuilder.PBString("booked_date_1") || ls_column==new Sybase.PowerBuilder.PBString("booked_time_1") || ls_column==new Sybase.PowerBuilder.PBString("outcome_date") || ls_column==new Sybase.PowerBuilder.PBString("outcome_time") || ls_column==new Sybase.PowerBuilder.PBString("date_notified") || ls_column==new Sybase.PowerBuilder.PBString("date_notified_1") || ls_column==new Sybase.PowerBuilder.PBString("input_dt") || ls_column==new Sybase.PowerBuilder.PBString("end_dt") || ls_column==new Sybase.PowerBuilder.PBString("due_dt"))
						{
							// DATETIME Fields
							ll_rc = (Sybase.PowerBuilder.PBLong)dw_layout.SetItem(ll_new_row,ls_output,(Sybase.PowerBuilder.PBAny)ldt_date_time);
							// Date time formatting
							if(ls_column==new Sybase.PowerBuilder.PBString("request_date") || ls_column==new Sybase.PowerBuilder.PBString("booked_date") || ls_column==new Sybase.PowerBuilder.PBString("status_date") || ls_column==new Sybase.PowerBuilder.PBString("booked_date_1") || ls_column==new Sybase.PowerBuilder.PBString("assign_date") || ls_column==new Sybase.PowerBuilder.PBString("outcome_date") || ls_column==new Sybase.PowerBuilder.PBString("date_notified") || ls_column==new Sybase.PowerBuilder.PBString("date_notified_1") || ls_column==new Sybase.PowerBuilder.PBString("input_dt") || ls_column==new Sybase.PowerBuilder.PBString("end_dt") || ls_column==new Sybase.PowerBuilder.PBString("due_dt"))
							{
								// Example: with ls_output c_date the modify string is
								// c_date.Format = 'dd-mmm-yyyy'.
								ls_modify = ls_output + new Sybase.PowerBuilder.PBString(".Format = 'dd-mmm-yyyy'");
							}
							else if(ls_column==new Sybase.PowerBuilder.PBString("request_time") || ls_column==new Sybase.PowerBuilder.PBString("booked_time") || ls_column==new Sybase.PowerBuilder.PBString("status_time") || ls_column==new Sybase.PowerBuilder.PBString("assign_time") || ls_column==new Sybase.PowerBuilder.PBString("booked_time_1") || ls_column==new Sybase.PowerBuilder.PBString("outcome_time"))
							{
								// Time Format
								ls_modify = ls_output + new Sybase.PowerBuilder.PBString(".Format = 'hh:mm am/pm'");
							}
							// Format is a column property, so the change applies to every row of
							// dw_layout, not just this one.
							dw_layout.Modify(ls_modify);
						}
						else
						{
							// Plain list of data
							ll_rc = (Sybase.PowerBuilder.PBLong)dw_layout.SetItem(ll_new_row,ls_column,ls_column_value);
						}
						// ls_udf_type is the last UDF type looked up, which may belong to an
						// earlier field. Type P sets the column's Bitmapname to 'Yes', and any
						// other type sets it to 'No'.
						if(ls_udf_type==new Sybase.PowerBuilder.PBString("P"))
						{
							ls_modify = ls_column + new Sybase.PowerBuilder.PBString(".Bitmapname = 'Yes'");
							dw_layout.Modify(ls_modify);
						}
						else
						{
							ls_modify = ls_column + new Sybase.PowerBuilder.PBString(".Bitmapname = 'No'");
							dw_layout.Modify(ls_modify);
						}
					}
					ll_field += (Sybase.PowerBuilder.PBLong)1;
				}
				// ll_prev_detail moves on only after all the fields of this row are written.
				ll_prev_detail = ll_detail;
			}
			// Track request id
			ll_request = ll_request_id;
			// ll_request is updated after the row so that the next row's new-request test compares
			// against this row's id.
			ll_row += (Sybase.PowerBuilder.PBLong)1;
		}
		// of_filter_row runs once, after all rows, when any activity UDF field was seen or lb_cont
		// is true. Its result goes to lstr_result.
		if(lb_act_udf==new Sybase.PowerBuilder.PBBoolean(true) || lb_cont==new Sybase.PowerBuilder.PBBoolean(true))
		{
			lstr_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_filter_row());
		}
		// Filter case rows if needed
		if(ib_crr_only==new Sybase.PowerBuilder.PBBoolean(true))
		{
			// Finds the first output field other than input_dt, due_dt and end_dt, and that field
			// name becomes the filter column. If every field is one of those three, the last one
			// checked is used.
			ll_field = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
			while(ll_field<=Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)istr_field))
			{
				ls_column_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_field)[ll_field];
				if(ls_column_value!=new Sybase.PowerBuilder.PBString("input_dt") && ls_column_value!=new Sybase.PowerBuilder.PBString("due_dt") && ls_column_value!=new Sybase.PowerBuilder.PBString("end_dt"))
				{
					// Jump out when starting case details
					break;
				}
				ll_field += (Sybase.PowerBuilder.PBLong)1;
			}
			// Set Filter on case details output fields
			if(ls_column_value==new Sybase.PowerBuilder.PBString("vip_id") || ls_column_value==new Sybase.PowerBuilder.PBString("case_id"))
			{
				// vip_id and case_id keep the rows whose value compares above '0'. Example: fields
				// input_dt and case_id give the filter case_id > '0'.
				ls_filter = ls_column_value + new Sybase.PowerBuilder.PBString(" > '0'");
			}
			else
			{
				// Any other column keeps the rows whose value is not empty, for example
				// status_code <> ''.
				ls_filter = ls_column_value + new Sybase.PowerBuilder.PBString(" <> ''");
			}
			// ib_layout_2 decides whether the filter goes on dw_layout_2 or on dw_layout. Filter
			// then applies the expression just set.
			if(ib_layout_2==new Sybase.PowerBuilder.PBBoolean(true))
			{
				dw_layout_2.SetFilter(ls_filter);
				dw_layout_2.Filter();
			}
			else
			{
				dw_layout.SetFilter(ls_filter);
				dw_layout.Filter();
			}
		}
	}
}
