/*
 * Builds a user's in-tray column layout as parallel captions and field names, after checking the
 * login. A successful login maps the in-tray type to a one-letter window type. It then fills a
 * datastore with a table linking database field names to captions. It reads up to 50 saved field
 * names from sr_user_display, or uses a fixed default list when the first one is empty. Each name
 * is looked up in the table. Fields sharing a grouped caption such as Received give one column,
 * and some field names are renamed. The slot-indexed results are compacted into a
 * c__intray_column_order, ending with a Company Name column.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__ws_traveller : PBNonVisualObject
	{

    /// <summary>
    /// Public web-service function that takes the caller's user ID, password and in-tray type name.
    /// It returns a c__intray_column_order in every case. After a failed login that object holds
    /// only the login status and message. After a successful login it holds fld_no, the column
    /// captions, and fld_name, the matching field names, as 1-based parallel arrays in display
    /// order with no gaps. The in-tray type chooses the lookup table, the saved sr_user_display row
    /// and several caption and naming rules.
    /// </summary>
    [PBFunctionAttribute("ws_get_intray_column_order", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__intray_column_order ws_get_intray_column_order ( PBString user_id, PBString password, PBString intray_type )
	{
		// Name			: ws_get_intray_column_order
		// Access			: public
		// Arguments	:
		// 	user_id  	String
		// 	password 	String
		// 	intray_type	String
		// Returns  	sr_iws_functions::c__intray_column_order
		// 
		// Description	: function returns user's intray display configuration

		PBLong ll_status_or_slot = PBLong.DefaultValue;
		// Slot counter. It first runs from 1 to 50 across the saved layout, one pass per slot. It
		// is then reused as the index into the slot-indexed caption and field-name arrays while
		// they are compacted into the result, this time running only up to the highest slot that
		// stored a caption.
		PBLong ll_slot = PBLong.DefaultValue;
		// Row of lds_columns whose db_field_name matches the current slot's field name, ignoring
		// case. It is 0 or less when Find returns no such row, and that sends the slot to the
		// unmatched-name rules instead of the caption and renaming rules.
		PBLong ll_found_row = PBLong.DefaultValue;
		// Count of columns written to the result so far. It is incremented before each write, so
		// the first column lands at index 1 and later columns follow with no gaps. The appended
		// Company Name column takes the final index, one past the last saved column.
		PBLong ll_col_count = PBLong.DefaultValue;
		// Position of the text database within the login message, as returned by Pos. It is 0 when
		// the text does not occur, and any other value triggers the PBSQL.Stop call at the end of
		// the success path.
		PBLong ll_pos = PBLong.DefaultValue;
		// ls_slot_01 to ls_slot_50 hold the saved field names in display order, slot 1 first. The
		// select fills them, and the default layout may overwrite the leading ones. The slot loop
		// then reads them one per pass through its if-chain. A slot holding an empty string
		// matches no table row and none of the unmatched-name rules, so it adds no column.
		PBString ls_slot_01 = PBString.DefaultValue;
		PBString ls_slot_02 = PBString.DefaultValue;
		PBString ls_slot_03 = PBString.DefaultValue;
		PBString ls_slot_04 = PBString.DefaultValue;
		PBString ls_slot_05 = PBString.DefaultValue;
		PBString ls_slot_06 = PBString.DefaultValue;
		PBString ls_slot_07 = PBString.DefaultValue;
		PBString ls_slot_08 = PBString.DefaultValue;
		PBString ls_slot_09 = PBString.DefaultValue;
		PBString ls_slot_10 = PBString.DefaultValue;
		PBString ls_slot_11 = PBString.DefaultValue;
		PBString ls_slot_12 = PBString.DefaultValue;
		PBString ls_slot_13 = PBString.DefaultValue;
		PBString ls_slot_14 = PBString.DefaultValue;
		PBString ls_slot_15 = PBString.DefaultValue;
		PBString ls_slot_16 = PBString.DefaultValue;
		PBString ls_slot_17 = PBString.DefaultValue;
		PBString ls_slot_18 = PBString.DefaultValue;
		PBString ls_slot_19 = PBString.DefaultValue;
		PBString ls_slot_20 = PBString.DefaultValue;
		PBString ls_slot_21 = PBString.DefaultValue;
		PBString ls_slot_22 = PBString.DefaultValue;
		PBString ls_slot_23 = PBString.DefaultValue;
		PBString ls_slot_24 = PBString.DefaultValue;
		PBString ls_slot_25 = PBString.DefaultValue;
		PBString ls_slot_26 = PBString.DefaultValue;
		PBString ls_slot_27 = PBString.DefaultValue;
		PBString ls_slot_28 = PBString.DefaultValue;
		PBString ls_slot_29 = PBString.DefaultValue;
		PBString ls_slot_30 = PBString.DefaultValue;
		PBString ls_slot_31 = PBString.DefaultValue;
		PBString ls_slot_32 = PBString.DefaultValue;
		PBString ls_slot_33 = PBString.DefaultValue;
		PBString ls_slot_34 = PBString.DefaultValue;
		PBString ls_slot_35 = PBString.DefaultValue;
		PBString ls_slot_36 = PBString.DefaultValue;
		PBString ls_slot_37 = PBString.DefaultValue;
		PBString ls_slot_38 = PBString.DefaultValue;
		PBString ls_slot_39 = PBString.DefaultValue;
		PBString ls_slot_40 = PBString.DefaultValue;
		PBString ls_slot_41 = PBString.DefaultValue;
		PBString ls_slot_42 = PBString.DefaultValue;
		PBString ls_slot_43 = PBString.DefaultValue;
		PBString ls_slot_44 = PBString.DefaultValue;
		PBString ls_slot_45 = PBString.DefaultValue;
		PBString ls_slot_46 = PBString.DefaultValue;
		PBString ls_slot_47 = PBString.DefaultValue;
		PBString ls_slot_48 = PBString.DefaultValue;
		PBString ls_slot_49 = PBString.DefaultValue;
		PBString ls_slot_50 = PBString.DefaultValue;
		// Login message from f_check_login. A failed login hands it back to the caller unchanged
		// in the result. A successful login only searches it for the word database at the very end
		// of the method, to decide whether PBSQL.Stop is called.
		PBString ws_message = PBString.DefaultValue;
		// One-letter window type derived from the in-tray type: A for TASK, C for REQUEST, L for
		// ALLOCATION. It picks which lookup table is built and filters the sr_user_display row. It
		// also switches several of the caption and field-name rules, so the same saved field name
		// can give different columns in different windows.
		PBString ls_window_type = PBString.DefaultValue;
		// Field name of the slot being processed. The if-chain inside the slot loop copies it from
		// the matching ls_slot variable. The Find expression and the unmatched-name rules then use
		// it.
		PBString ls_slot_field = PBString.DefaultValue;
		// Scratch text with three uses in turn. It first holds the upper-cased in-tray type, then
		// the caption of each matched table row inside the slot loop. During compaction it is
		// reset to an empty string and then holds each caption read back from the slot-indexed
		// array.
		PBString ls_caption = PBString.DefaultValue;
		// ls_captions collects captions and ls_field_names collects field names. Both are indexed by slot number until
		// they are compacted into the result.
		PBUnboundedStringArray ls_captions = new PBUnboundedStringArray ();
		PBUnboundedStringArray ls_field_names = new PBUnboundedStringArray ();
		// db_field_name of the matched table row, in the case the table stores it. The renaming
		// rules upper-case a copy of it. During compaction it holds the field name read back for
		// each slot.
		PBString ls_db_field = PBString.DefaultValue;
		// lb_validated holds the login outcome. lb_received_done through lb_location_done each mark that one merged caption group has
		// already produced its column.
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// Each group flag starts false and turns true when its group stores a caption. Later slots
		// in the same group skip the caption but still run the field-name rules. Their slot
		// therefore ends up with a name and an empty caption, and compaction drops it.
		PBBoolean lb_received_done = PBBoolean.DefaultValue;
		PBBoolean lb_customer_done = PBBoolean.DefaultValue;
		PBBoolean lb_category_done = PBBoolean.DefaultValue;
		PBBoolean lb_due_done = PBBoolean.DefaultValue;
		PBBoolean lb_cust_addr_done = PBBoolean.DefaultValue;
		PBBoolean lb_address_done = PBBoolean.DefaultValue;
		PBBoolean lb_intime_done = PBBoolean.DefaultValue;
		PBBoolean lb_task_officer_done = PBBoolean.DefaultValue;
		PBBoolean lb_request_dt_done = PBBoolean.DefaultValue;
		PBBoolean lb_location_done = PBBoolean.DefaultValue;
		// In-memory lookup table. Row n pairs a db_field_name with the display caption held in
		// output_field_name. The rows are written right after the window type is resolved, and
		// Find searches them once for every slot in the loop.
		PBDataStore lds_columns = null;
		// Result object returned on both paths. The failed-login path sets only ws_status and
		// ws_message. The success path grows fld_no and fld_name together, one column at a time,
		// during compaction.
		c__intray_column_order lstr_column_order = (c__intray_column_order) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__intray_column_order));
		c__login_result lstr_login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Fifty-entry array passed to the select. It carries the slot variables in and the fetched
		// values out, with entry k-1 standing for ls_slot_k.
		IPBValue[] lv_slot_values = null;
		// Upper-cased copies of the matched field name and the slot field name. The renaming and
		// unmatched-name rules compare against these, so the stored case of a name does not
		// matter.
		PBString ls_db_field_upper = PBString.DefaultValue;
		PBString ls_slot_field_upper = PBString.DefaultValue;

		   //  ******************************************************************
		   //  Check log-in of user
		   //  By default the user is not validated. 
		   //  ******************************************************************

		      lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password )); 

		      // Only validated decides which path runs below. Status and message are kept so a
		      // failed login can report them. The message is also reused by the database check at
		      // the end of the success path.
		      lb_validated = lstr_login_result.validated;
		      // Login status, held only until the failed-login path copies it into the result.
		      ll_status_or_slot = lstr_login_result.ws_status;
		      ws_message = lstr_login_result.ws_message;


		          //  ****************************************************************
		          //  Load default user column order from database.
		          //  ****************************************************************

		  	if (lb_validated == new PBBoolean(false))
			{
				// Failed login: the result carries the login status and message. No lookup table
				// is built, sr_user_display is not read, and the returned column arrays stay
				// empty.
				lstr_column_order.ws_status = ll_status_or_slot;
				lstr_column_order.ws_message = ws_message;
			}
			else
			{
				// Matching is case-insensitive. "task" and "TASK" both map to window type A. An
				// unrecognised type leaves ls_window_type at its default value. That value is then used as the
				// window_type filter, and it takes the non-ALLOCATION, non-REQUEST path below.
				ls_caption = PBSystemFunctions.Upper(intray_type);

                //choose window type based on intray type
				if (ls_caption == new PBString("TASK"))
				{
					// TASK maps to A. A shares the 55-row table with C but uses assign dates and
					// times, and none of the C-only rules below apply to it.
					ls_window_type = new PBString("A");
				}
				else
				{
					if (ls_caption == new PBString("REQUEST"))
					{
						// REQUEST maps to C. C switches the 55-row table to request dates and
						// times, gives services their own captions, and enables the officer,
						// centre and status rules for unmatched names.
						ls_window_type = new PBString("C");
					}
					else
					{
						if (ls_caption == new PBString("ALLOCATION"))
						{
							// ALLOCATION maps to L. L selects the 45-row table and turns on the
							// window-L renaming rules for customer, address, suburb and category
							// fields.
							ls_window_type = new PBString("L");
						}
					}
				}


				// The lookup table is a datastore created through this object's CreateInstance. It
				// gets the d_column_order_wasis data object and the application's sqlca as its
				// transaction. The values written into its rows below are what Find searches for
				// every slot.
				lds_columns = (PBDataStore) CreateInstance(typeof(PBDataStore));
				lds_columns.DataObject = new PBString("d_column_order_wasis");
				lds_columns.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
					
				// Window type L gets a 45-row table, and every other value, whether C, A or
				// unrecognised, gets a 55-row table. Values are written by row number through
				// Object, all db_field_name values first and then all output_field_name values.
				// Row n of one column therefore belongs with row n of the other. Inserting or
				// moving an entry means changing both lists at the same index.
				if (ls_window_type == new PBString("L"))
				{
					// In the L table several fields share a caption and merge into one column.
					// given_names and surname read Customer, and service_txt, request_txt and
					// function_txt read Category. house_no1 to loc_type read Location Address.
					// house_no to postcode read Customer Address or Customer address, which
					// compare equal once upper-cased.
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("request_id");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("inp_date");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("how_received");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("category_txt");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("responsible_officer");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("given_names");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("surname");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("e_mail");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("desc_issue");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("status_txt");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("service_txt");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("request_txt");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("function_txt");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("status");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("house_no1");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("house_no_suffix1");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("loc_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("loc_type");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("loc_suburb");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("ref_no");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("inp_time");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("pref_title");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("initals");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("telephone");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("mobile_no");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("work_phone");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("company");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("house_no");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("house_no_suffix");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("street_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("type_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("locality_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("postcode");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("cust_x_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("cust_y_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("addr_desc");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("loc_no_desc");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("req_type");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("priority");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("provider");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("input_officer");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("centre");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("locn_x_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("locn_y_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("req_instr");
					// Captions for the L table, row for row with the field names above. Captions
					// such as Web Category, Email, Refer No and Instruction belong to no group.
					// Each such row gives its own column when a slot names its field.
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("RequestID");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("Input Date");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("How Received");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("Web Category");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("Responsible Officer");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("Customer");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("Customer");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("Email");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("Description");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("Status Txt");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("Category");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("Category");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("Category");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("Status");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("Location Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("Location Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("Location Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("Location Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("Location");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("Refer No");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("Input Time");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("Pref Title");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("Initials");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("Telephone");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("Mobile No");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("Work Phone");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("Company");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("Customer Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("Customer Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("Customer Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("Customer address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("Customer address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("Customer Address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("Customer X Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("Customer Y Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("Customer Addr Desc");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("Location Description");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("Request Type");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("Priority");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("Provider");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("Input Officer");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("Centre");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("Location X Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("Location Y Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("Instruction");
				}
				else
				{
					// Shared table for window C, window A and an unrecognised type, which follows
					// the A branches. Field names differ only at rows 3, 4 and 29. C uses
					// request_date, request_time and status_time, and the others use assign_date,
					// assign_time and sr_assigned_to_outcome_time. Captions differ only at rows 11
					// to 13.
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("request_id");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("action_id");
					if (ls_window_type == new PBString("C"))
					{
						// For window C, request_date and request_time sit here captioned Received,
						// and again at rows 14 and 15 captioned Request Date/Time. Find returns
						// the first matching row. A saved request_date slot therefore resolves to
						// row 3 and shows under Received.
						lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("request_date");
						lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("request_time");
					}
					else
					{
						lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("assign_date");
						lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("assign_time");
					}
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("booked_date");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("booked_time");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("priority_code");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("assign_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("customer_surname");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("customer_given_names");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("service_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("request_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("function_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("request_date");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("request_time");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("provider_no");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("provider_notified");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("finalised_ind");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("officer_surname");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("officer_given_names");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("div_code");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("dep_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("sr_requests_address_id");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("sr_requests_location_id");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("refer_no");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("user_id");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("sr_assigned_to_in_time_ind");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("sr_assigned_to_escalated_ind");
					if (ls_window_type == new PBString("C"))
					{
						lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("status_time");
					}
					else
					{
						lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("sr_assigned_to_outcome_time");
					}
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("posted_ind");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("customer_house_number");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("customer_street_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("customer_type_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("customer_locality_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("location_house_number");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("location_street_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("location_type_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("location_locality_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("status_code");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("part_text");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("location_house_no_suffix");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("facility_name");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("facility_type");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("action_summary");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("how_received");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {46})] = new PBString("request_details");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {47})] = new PBString("in_time_ind");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {48})] = new PBString("escalated_ind");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {49})] = new PBString("customer_x_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {50})] = new PBString("customer_y_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {51})] = new PBString("location_x_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {52})] = new PBString("location_y_coord");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {53})] = new PBString("type");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {54})] = new PBString("count_only");
					lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {55})] = new PBString("company_name");
					// Captions for the 55-row table. The merged groups are Received at rows 3 and
					// 4, Due at 5 and 6, Request Date/Time at 14 and 15, Task officer at 19 and
					// 20, Intime/Escalated at 27, 28, 47 and 48, and Customer address at 31 to 34.
					// Each group gives at most one column. Description at rows 40 and 46 is not a
					// group, so both rows can give a column.
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("RequestID");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("Task ID");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("Received");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("Received");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("Due");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("Due");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("Priority");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("Task");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("Customer Surname");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("Customer Given Name");
					if (ls_window_type == new PBString("C"))
					{
						lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("Service Name");
						lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("Request Name");
						lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("Function Name");
					}
					else
					{
						// For window A and unrecognised types, service, request and function names
						// all read Category and merge into one column. Window C keeps them apart
						// as Service Name, Request Name and Function Name.
						lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("Category");
						lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("Category");
						lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("Category");
					}
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("Request Date/Time");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("Request Date/Time");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("Provider No");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("Provider Notified?");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("Final?");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("Task officer");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("Task officer");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("Division");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("Department");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("Sr_requests_address_id");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("Sr_requests_location_id");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("Refer No");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("User ID");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("Intime/Escalated");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("Intime/Escalated");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("Completed Date/Time");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("Posted?");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("Customer address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("Customer address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("Customer address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("Customer address");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("Location House No");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("Location Street Name");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("Location Type Name");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("Suburb");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("Status");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("Description");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("Location_house_no_suffix");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("Facility");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("Facility type");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("First task note");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("How Received");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {46})] = new PBString("Description");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {47})] = new PBString("Intime/Escalated");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {48})] = new PBString("Intime/Escalated");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {49})] = new PBString("Customer X Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {50})] = new PBString("Customer Y Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {51})] = new PBString("Location X Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {52})] = new PBString("Location Y Coord");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {53})] = new PBString("Type");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {54})] = new PBString("Count only");
					lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {55})] = new PBString("Company Name");
				}


				// The order of the slots is the contract with the select list. fld_no_01 goes to
				// ls_slot_01, fld_no_50 goes to ls_slot_50. Reordering either side shifts every column.
				lv_slot_values = new IPBValue[50];
				lv_slot_values[0] = ls_slot_01;
				lv_slot_values[1] = ls_slot_02;
				lv_slot_values[2] = ls_slot_03;
				lv_slot_values[3] = ls_slot_04;
				lv_slot_values[4] = ls_slot_05;
				lv_slot_values[5] = ls_slot_06;
				lv_slot_values[6] = ls_slot_07;
				lv_slot_values[7] = ls_slot_08;
				lv_slot_values[8] = ls_slot_09;
				lv_slot_values[9] = ls_slot_10;
				lv_slot_values[10] = ls_slot_11;
				lv_slot_values[11] = ls_slot_12;
				lv_slot_values[12] = ls_slot_13;
				lv_slot_values[13] = ls_slot_14;
				lv_slot_values[14] = ls_slot_15;
				lv_slot_values[15] = ls_slot_16;
				lv_slot_values[16] = ls_slot_17;
				lv_slot_values[17] = ls_slot_18;
				lv_slot_values[18] = ls_slot_19;
				lv_slot_values[19] = ls_slot_20;
				lv_slot_values[20] = ls_slot_21;
				lv_slot_values[21] = ls_slot_22;
				lv_slot_values[22] = ls_slot_23;
				lv_slot_values[23] = ls_slot_24;
				lv_slot_values[24] = ls_slot_25;
				lv_slot_values[25] = ls_slot_26;
				lv_slot_values[26] = ls_slot_27;
				lv_slot_values[27] = ls_slot_28;
				lv_slot_values[28] = ls_slot_29;
				lv_slot_values[29] = ls_slot_30;
				lv_slot_values[30] = ls_slot_31;
				lv_slot_values[31] = ls_slot_32;
				lv_slot_values[32] = ls_slot_33;
				lv_slot_values[33] = ls_slot_34;
				lv_slot_values[34] = ls_slot_35;
				lv_slot_values[35] = ls_slot_36;
				lv_slot_values[36] = ls_slot_37;
				lv_slot_values[37] = ls_slot_38;
				lv_slot_values[38] = ls_slot_39;
				lv_slot_values[39] = ls_slot_40;
				lv_slot_values[40] = ls_slot_41;
				lv_slot_values[41] = ls_slot_42;
				lv_slot_values[42] = ls_slot_43;
				lv_slot_values[43] = ls_slot_44;
				lv_slot_values[44] = ls_slot_45;
				lv_slot_values[45] = ls_slot_46;
				lv_slot_values[46] = ls_slot_47;
				lv_slot_values[47] = ls_slot_48;
				lv_slot_values[48] = ls_slot_49;
				lv_slot_values[49] = ls_slot_50;
				// Reads one sr_user_display row for this user and window type. Columns
				// fld_no_01..fld_no_50 land in lv_slot_values[0]..lv_slot_values[49] in that order, so the select list,
				// the output-info array and the type array must all keep 50 entries in the same
				// order. If no row matches, the slots keep their default values and the fallback
				// below decides the layout.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new String[] {"select fld_no_01,fld_no_02,fld_no_03,fld_no_04,fld_no_05,fld_no_06,fld_no_07,fld_no_08,fld_no_09,fld_no_10,   fld_no_11,fld_no_12,fld_no_13,fld_no_14,fld_no_15,fld_no_16,fld_no_17,fld_no_18,fld_no_19,fld_no_20,   fld_no_21,fld_no_22,fld_no_23,fld_no_24,fld_no_25,fld_no_26,fld_no_27,fld_no_28,fld_no_29,fld_no_30,   fld_no_31,fld_no_32,fld_no_33,fld_no_34,fld_no_35,fld_no_36,fld_no_37,fld_no_38,fld_no_39,fld_no_40,   fld_no_41,fld_no_42,fld_no_43,fld_no_44,fld_no_45,fld_no_46,fld_no_47,fld_no_48,fld_no_49,fld_no_50     from sr_user_display    where user_id = ", "    and window_type = ", " "}, new IPBValue[] {user_id, ls_window_type}),
						new DBOutputVarInfo[] {
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
					new IPBValue[] {user_id, ls_window_type},
					lv_slot_values,
					new PBDataType[] {
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String},
					c__traveller.GetCurrentApplication().sqlca);
				
				// Copies the fetched values back into the named slots in the same order they were
				// packed. The loop below reads them positionally, so slot 1 is ls_slot_01 and slot 50 is
				// ls_slot_50.
				ls_slot_01 = (PBString) lv_slot_values[0];
				ls_slot_02 = (PBString) lv_slot_values[1];
				ls_slot_03 = (PBString) lv_slot_values[2];
				ls_slot_04 = (PBString) lv_slot_values[3];
				ls_slot_05 = (PBString) lv_slot_values[4];
				ls_slot_06 = (PBString) lv_slot_values[5];
				ls_slot_07 = (PBString) lv_slot_values[6];
				ls_slot_08 = (PBString) lv_slot_values[7];
				ls_slot_09 = (PBString) lv_slot_values[8];
				ls_slot_10 = (PBString) lv_slot_values[9];
				ls_slot_11 = (PBString) lv_slot_values[10];
				ls_slot_12 = (PBString) lv_slot_values[11];
				ls_slot_13 = (PBString) lv_slot_values[12];
				ls_slot_14 = (PBString) lv_slot_values[13];
				ls_slot_15 = (PBString) lv_slot_values[14];
				ls_slot_16 = (PBString) lv_slot_values[15];
				ls_slot_17 = (PBString) lv_slot_values[16];
				ls_slot_18 = (PBString) lv_slot_values[17];
				ls_slot_19 = (PBString) lv_slot_values[18];
				ls_slot_20 = (PBString) lv_slot_values[19];
				ls_slot_21 = (PBString) lv_slot_values[20];
				ls_slot_22 = (PBString) lv_slot_values[21];
				ls_slot_23 = (PBString) lv_slot_values[22];
				ls_slot_24 = (PBString) lv_slot_values[23];
				ls_slot_25 = (PBString) lv_slot_values[24];
				ls_slot_26 = (PBString) lv_slot_values[25];
				ls_slot_27 = (PBString) lv_slot_values[26];
				ls_slot_28 = (PBString) lv_slot_values[27];
				ls_slot_29 = (PBString) lv_slot_values[28];
				ls_slot_30 = (PBString) lv_slot_values[29];
				ls_slot_31 = (PBString) lv_slot_values[30];
				ls_slot_32 = (PBString) lv_slot_values[31];
				ls_slot_33 = (PBString) lv_slot_values[32];
				ls_slot_34 = (PBString) lv_slot_values[33];
				ls_slot_35 = (PBString) lv_slot_values[34];
				ls_slot_36 = (PBString) lv_slot_values[35];
				ls_slot_37 = (PBString) lv_slot_values[36];
				ls_slot_38 = (PBString) lv_slot_values[37];
				ls_slot_39 = (PBString) lv_slot_values[38];
				ls_slot_40 = (PBString) lv_slot_values[39];
				ls_slot_41 = (PBString) lv_slot_values[40];
				ls_slot_42 = (PBString) lv_slot_values[41];
				ls_slot_43 = (PBString) lv_slot_values[42];
				ls_slot_44 = (PBString) lv_slot_values[43];
				ls_slot_45 = (PBString) lv_slot_values[44];
				ls_slot_46 = (PBString) lv_slot_values[45];
				ls_slot_47 = (PBString) lv_slot_values[46];
				ls_slot_48 = (PBString) lv_slot_values[47];
				ls_slot_49 = (PBString) lv_slot_values[48];
				ls_slot_50 = (PBString) lv_slot_values[49];

				// Default layout, used when slot 1 comes back null or empty, which covers a user
				// with no saved row for this window type. The | operator evaluates both tests.
				// Only slot 1 is tested. Only the leading slots are overwritten, 14 for L and 33
				// otherwise, and the remaining slots keep whatever the select left in them.
				if (PBSystemFunctions.IsNull(ls_slot_01) | ls_slot_01 == new PBString(""))
				{
					if (ls_window_type == new PBString("L"))
					{
						// Default allocation layout. These names go through the same table lookup
						// as saved names. A default name with no row in the L table falls through
						// to the unmatched-name rules, like any saved name would.
						ls_slot_01 = new PBString("request_id");
						ls_slot_02 = new PBString("inp_date");
						ls_slot_03 = new PBString("how_received");
						ls_slot_04 = new PBString("category_txt");
						ls_slot_05 = new PBString("responsible_code");
						ls_slot_06 = new PBString("surname");
						ls_slot_07 = new PBString("e_mail");
						ls_slot_08 = new PBString("desc_issue");
						ls_slot_09 = new PBString("service_txt");
						ls_slot_10 = new PBString("house_no");
						ls_slot_11 = new PBString("house_no1");
						ls_slot_12 = new PBString("loc_suburb");
						ls_slot_13 = new PBString("status");
						ls_slot_14 = new PBString("ref_no");
					}
					else
					{
						// Default layout for C, A and unrecognised types. Only slots 2 and 3
						// depend on the window type: they take the request date and time for C and
						// the assign date and time otherwise.
						ls_slot_01 = new PBString("request_id");
						if (ls_window_type == new PBString("C"))
						{
							ls_slot_02 = new PBString("request_date");
							ls_slot_03 = new PBString("request_time");
						}
						else
						{
							ls_slot_02 = new PBString("assign_date");
							ls_slot_03 = new PBString("assign_time");
						}
						ls_slot_04 = new PBString("priority_code");
						ls_slot_05 = new PBString("service_name");
						ls_slot_06 = new PBString("request_name");
						ls_slot_07 = new PBString("function_name");
						ls_slot_08 = new PBString("provider_no");
						ls_slot_09 = new PBString("provider_notified");
						ls_slot_10 = new PBString("date_notified");
						ls_slot_11 = new PBString("booked_date");
						ls_slot_12 = new PBString("booked_time");
						ls_slot_13 = new PBString("status_code");
						ls_slot_14 = new PBString("status_date");
						ls_slot_15 = new PBString("status_time");
						ls_slot_16 = new PBString("finalised_ind");
						ls_slot_17 = new PBString("count_only");
						ls_slot_18 = new PBString("in_time_ind");
						ls_slot_19 = new PBString("escalated_ind");
						ls_slot_20 = new PBString("div_code");
						ls_slot_21 = new PBString("dep_code");
						ls_slot_22 = new PBString("officer_surname");
						ls_slot_23 = new PBString("officer_given_names");
						ls_slot_24 = new PBString("customer_surname");
						ls_slot_25 = new PBString("customer_given_names");
						ls_slot_26 = new PBString("part_text");
						ls_slot_27 = new PBString("how_received");
						ls_slot_28 = new PBString("facility_name");
						ls_slot_29 = new PBString("facility_type");
						ls_slot_30 = new PBString("location_house_number");
						ls_slot_31 = new PBString("location_street_name");
						ls_slot_32 = new PBString("location_type_name");
						ls_slot_33 = new PBString("location_locality_name");
					}
				}

				// Walks all 50 slots in saved order. ll_status_or_slot mirrors ll_slot only so the chain below can pick
				// the slot's field name into ls_slot_field. Slot n maps to the variable packed at lv_slot_values[n-1].
				for (ll_slot = new PBLong(1); ll_slot <= new PBLong(50); ll_slot += (PBLong) 1)
				{
					// ll_status_or_slot previously held the login status. It is reused here as the slot number, so
					// that status is no longer available after this point.
					ll_status_or_slot = ll_slot;
 					// The chain turns the slot number into its variable: 1 gives ls_slot_01 and 50
 					// gives ls_slot_50. The loop runs only 1 to 50 and each value has a branch, so
 					// ls_slot_field is reassigned on every pass. Adding a slot means adding a
 					// variable, an array entry, a select column, an output-info entry, a data type
 					// and a branch together.
 					if (ll_status_or_slot == 1)
					{
						ls_slot_field = ls_slot_01;
					}
					else
					{
						if (ll_status_or_slot == 2)
						{
							ls_slot_field = ls_slot_02;
						}
						else
						{
							if (ll_status_or_slot == 3)
							{
								ls_slot_field = ls_slot_03;
							}
							else
							{
								if (ll_status_or_slot == 4)
								{
									ls_slot_field = ls_slot_04;
								}
								else
								{
									if (ll_status_or_slot == 5)
									{
										ls_slot_field = ls_slot_05;
									}
									else
									{
										if (ll_status_or_slot == 6)
										{
											ls_slot_field = ls_slot_06;
										}
										else
										{
											if (ll_status_or_slot == 7)
											{
												ls_slot_field = ls_slot_07;
											}
											else
											{
												if (ll_status_or_slot == 8)
												{
													ls_slot_field = ls_slot_08;
												}
												else
												{
													if (ll_status_or_slot == 9)
													{
														ls_slot_field = ls_slot_09;
													}
													else
													{
														if (ll_status_or_slot == 10)
														{
															ls_slot_field = ls_slot_10;
														}
														else
														{
															if (ll_status_or_slot == 11)
															{
																ls_slot_field = ls_slot_11;
															}
															else
															{
																if (ll_status_or_slot == 12)
																{
																	ls_slot_field = ls_slot_12;
																}
																else
																{
																	if (ll_status_or_slot == 13)
																	{
																		ls_slot_field = ls_slot_13;
																	}
																	else
																	{
																		if (ll_status_or_slot == 14)
																		{
																			ls_slot_field = ls_slot_14;
																		}
																		else
																		{
																			if (ll_status_or_slot == 15)
																			{
																				ls_slot_field = ls_slot_15;
																			}
																			else
																			{
																				if (ll_status_or_slot == 16)
																				{
																					ls_slot_field = ls_slot_16;
																				}
																				else
																				{
																					if (ll_status_or_slot == 17)
																					{
																						ls_slot_field = ls_slot_17;
																					}
																					else
																					{
																						if (ll_status_or_slot == 18)
																						{
																							ls_slot_field = ls_slot_18;
																						}
																						else
																						{
																							if (ll_status_or_slot == 19)
																							{
																								ls_slot_field = ls_slot_19;
																							}
																							else
																							{
																								if (ll_status_or_slot == 20)
																								{
																									ls_slot_field = ls_slot_20;
																								}
																								else
																								{
																									if (ll_status_or_slot == 21)
																									{
																										ls_slot_field = ls_slot_21;
																									}
																									else
																									{
																										if (ll_status_or_slot == 22)
																										{
																											ls_slot_field = ls_slot_22;
																										}
																										else
																										{
																											if (ll_status_or_slot == 23)
																											{
																												ls_slot_field = ls_slot_23;
																											}
																											else
																											{
																												if (ll_status_or_slot == 24)
																												{
																													ls_slot_field = ls_slot_24;
																												}
																												else
																												{
																													if (ll_status_or_slot == 25)
																													{
																														ls_slot_field = ls_slot_25;
																													}
																													else
																													{
																														if (ll_status_or_slot == 26)
																														{
																															ls_slot_field = ls_slot_26;
																														}
																														else
																														{
																															if (ll_status_or_slot == 27)
																															{
																																ls_slot_field = ls_slot_27;
																															}
																															else
																															{
																																if (ll_status_or_slot == 28)
																																{
																																	ls_slot_field = ls_slot_28;
																																}
																																else
																																{
																																	if (ll_status_or_slot == 29)
																																	{
																																		ls_slot_field = ls_slot_29;
																																	}
																																	else
																																	{
																																		if (ll_status_or_slot == 30)
																																		{
																																			ls_slot_field = ls_slot_30;
																																		}
																																		else
																																		{
																																			if (ll_status_or_slot == 31)
																																			{
																																				ls_slot_field = ls_slot_31;
																																			}
																																			else
																																			{
																																				if (ll_status_or_slot == 32)
																																				{
																																					ls_slot_field = ls_slot_32;
																																				}
																																				else
																																				{
																																					if (ll_status_or_slot == 33)
																																					{
																																						ls_slot_field = ls_slot_33;
																																					}
																																					else
																																					{
																																						if (ll_status_or_slot == 34)
																																						{
																																							ls_slot_field = ls_slot_34;
																																						}
																																						else
																																						{
																																							if (ll_status_or_slot == 35)
																																							{
																																								ls_slot_field = ls_slot_35;
																																							}
																																							else
																																							{
																																								if (ll_status_or_slot == 36)
																																								{
																																									ls_slot_field = ls_slot_36;
																																								}
																																								else
																																								{
																																									if (ll_status_or_slot == 37)
																																									{
																																										ls_slot_field = ls_slot_37;
																																									}
																																									else
																																									{
																																										if (ll_status_or_slot == 38)
																																										{
																																											ls_slot_field = ls_slot_38;
																																										}
																																										else
																																										{
																																											if (ll_status_or_slot == 39)
																																											{
																																												ls_slot_field = ls_slot_39;
																																											}
																																											else
																																											{
																																												if (ll_status_or_slot == 40)
																																												{
																																													ls_slot_field = ls_slot_40;
																																												}
																																												else
																																												{
																																													if (ll_status_or_slot == 41)
																																													{
																																														ls_slot_field = ls_slot_41;
																																													}
																																													else
																																													{
																																														if (ll_status_or_slot == 42)
																																														{
																																															ls_slot_field = ls_slot_42;
																																														}
																																														else
																																														{
																																															if (ll_status_or_slot == 43)
																																															{
																																																ls_slot_field = ls_slot_43;
																																															}
																																															else
																																															{
																																																if (ll_status_or_slot == 44)
																																																{
																																																	ls_slot_field = ls_slot_44;
																																																}
																																																else
																																																{
																																																	if (ll_status_or_slot == 45)
																																																	{
																																																		ls_slot_field = ls_slot_45;
																																																	}
																																																	else
																																																	{
																																																		if (ll_status_or_slot == 46)
																																																		{
																																																			ls_slot_field = ls_slot_46;
																																																		}
																																																		else
																																																		{
																																																			if (ll_status_or_slot == 47)
																																																			{
																																																				ls_slot_field = ls_slot_47;
																																																			}
																																																			else
																																																			{
																																																				if (ll_status_or_slot == 48)
																																																				{
																																																					ls_slot_field = ls_slot_48;
																																																				}
																																																				else
																																																				{
																																																					if (ll_status_or_slot == 49)
																																																					{
																																																						ls_slot_field = ls_slot_49;
																																																					}
																																																					else
																																																					{
																																																						if (ll_status_or_slot == 50)
																																																						{
																																																							ls_slot_field = ls_slot_50;
																																																						}
																																																					}
																																																				}
																																																			}
																																																		}
																																																	}
																																																}
																																															}
																																														}
																																													}
																																												}
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}

					//  ****************************************************************
					//  Look to see what the text user is expecting, and match up against
					//  the correct database field name
					//  ****************************************************************

					ll_found_row = lds_columns.Find(new PBString("upper(db_field_name) = '") + PBSystemFunctions.Upper(ls_slot_field) + new PBString("'"), 1, lds_columns.RowCount());

					// Find scans rows 1 to RowCount and returns the first row whose upper-cased
					// db_field_name equals the upper-cased slot field, so saved names match in any
					// case. A positive row sends the slot through the caption and field-name
					// rules. Anything else sends it to the unmatched-name rules. Example: a slot
					// holding Assign_Date in window A finds row 3.
					if (ll_found_row > 0)
					{
						// Caption and field name of the matched row. The caption feeds the group
						// rules and the field name feeds the renaming rules. The two are handled
						// independently, so a slot can end up with a field name but no caption.
						ls_caption = (PBString) lds_columns.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {ll_found_row}), PBBoolean.True];
						ls_db_field = (PBString) lds_columns.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {ll_found_row}), PBBoolean.True];
						// Caption rules compare the upper-cased caption. Example for window A with
						// saved slots request_id, assign_date and assign_time. Slot 1 stores
						// RequestID. Slot 2 stores Received and sets the flag. Slot 3 stores no
						// caption. The result is RequestID, Received and Company Name, with field
						// names request_id, assign_date and company_name.
						if (PBSystemFunctions.Upper(ls_caption) == new PBString("RECEIVED"))
						{
							// Received groups rows 3 and 4 of the 55-row table, the request or
							// assign date and time.
							if (lb_received_done == new PBBoolean(false))
							{
								// The caption is stored at index ll_slot, the slot number, so captions
								// and names stay paired by slot. A slot skipped here keeps an
								// empty caption and is dropped when the result is built.
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								// The flag is set right after storing, so the first slot in
								// display order wins. The merged column sits at the position of
								// whichever grouped field the user saved first.
								lb_received_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("CUSTOMER"))
						{
							// This test reads the raw intray_type argument, not ls_window_type.
							// Both branches store the caption for the first Customer slot only, so
							// the outcome is the same either way. In the L table Customer covers
							// given_names and surname.
							if (intray_type == new PBString("L"))
							{
								if (lb_customer_done == new PBBoolean(false))
								{
									ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
									lb_customer_done = new PBBoolean(true);
								}
							}
							else
							{
								if (lb_customer_done == new PBBoolean(false))
								{
									ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
									lb_customer_done = new PBBoolean(true);
								}
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("CATEGORY"))
						{
							// Category groups rows 11 to 13 of the L table and of the 55-row table
							// for window A. In window C those rows carry their own captions and
							// never reach this branch.
							if (lb_category_done == new PBBoolean(false))
							{
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								lb_category_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("DUE"))
						{
							// Due groups booked_date and booked_time, rows 5 and 6 of the 55-row
							// table.
							if (lb_due_done == new PBBoolean(false))
							{
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								lb_due_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("CUSTOMER ADDRESS"))
						{
							// Customer Address groups the customer address parts: rows 28 to 33 of
							// the L table and rows 31 to 34 of the 55-row table.
							if (lb_cust_addr_done == new PBBoolean(false))
							{
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								lb_cust_addr_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("ADDRESS") | PBSystemFunctions.Upper(ls_caption) == new PBString("LOCATION ADDRESS"))
						{
							// ADDRESS and LOCATION ADDRESS share this flag, so whichever comes
							// first in slot order supplies the column. In the L table this covers
							// house_no1, house_no_suffix1, loc_name and loc_type.
							if (lb_address_done == new PBBoolean(false))
							{
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								lb_address_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("INTIME/ESCALATED"))
						{
							if (lb_intime_done == new PBBoolean(false))
							{
								// Intime/Escalated groups the two sr_assigned_to indicators with
								// the plain in_time_ind and escalated_ind, so all four give one
								// column.
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								lb_intime_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("TASK OFFICER"))
						{
							if (lb_task_officer_done == new PBBoolean(false))
							{
								// Task officer groups officer_surname and officer_given_names,
								// rows 19 and 20 of the 55-row table.
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								lb_task_officer_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("REQUEST DATE/TIME"))
						{
							if (lb_request_dt_done == new PBBoolean(false))
							{
								// The grouped request date and time are stored under the caption
								// Request Input rather than the table's Request Date/Time.
								ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("Request Input");
								lb_request_dt_done = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(ls_caption) == new PBString("LOCATION ADDRESS") | PBSystemFunctions.Upper(ls_caption) == new PBString("LOCATION"))
						{
							if (lb_location_done == new PBBoolean(false))
							{
								// The caption Location, which the L table gives to loc_suburb, is
								// stored for the first such slot only.
								ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
								lb_location_done = new PBBoolean(true);
							}
						}
						else
						{
							// Captions outside every group are stored for each slot that reaches
							// them. Two slots with the same ungrouped caption, such as the two
							// Description rows, give two columns.
							ls_captions[ls_captions.Extend((int) ll_slot)] = ls_caption;
						}

						// Field-name rules. Some names are renamed in every window and several
						// only in window L. A field that meets a window-limited rule in another
						// window stores no name for its slot, though its caption may already be
						// stored. Names not listed are stored unchanged.
						ls_db_field_upper = PBSystemFunctions.Upper(ls_db_field);
						if (ls_db_field_upper == new PBString("PRIORITY_CODE"))
						{
							// Whatever case the table holds, priority_code is output as priority,
							// dep_name as department_name and category_txt as category.
							ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("priority");
						}
						else if (ls_db_field_upper == new PBString("DEP_NAME"))
						{
							ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("department_name");
						}
						else if (ls_db_field_upper == new PBString("CATEGORY_TXT"))
						{
							ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("category");
						}
						else if (ls_db_field_upper == new PBString("GIVEN_NAMES") | ls_db_field_upper == new PBString("SURNAME"))
						{
							if (ls_window_type == new PBString("L"))
							{
								// In window L, given_names and surname both become customer_name,
								// matching their shared Customer caption.
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("customer_name");
							}
						}
						else if (ls_db_field_upper == new PBString("INP_TIME"))
						{
							if (ls_window_type == new PBString("L"))
							{
								// In window L, inp_time is output as inp_date, so a saved time
								// slot carries the same field name as the date slot.
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("inp_date");
							}
						}
						else if (ls_db_field_upper == new PBString("HOUSE_NO") | ls_db_field_upper == new PBString("HOUSE_NO_SUFFIX") | ls_db_field_upper == new PBString("STREET_NAME") | ls_db_field_upper == new PBString("TYPE_NAME") | ls_db_field_upper == new PBString("LOCALITY_NAME") | ls_db_field_upper == new PBString("POSTCODE"))
						{
							if (ls_window_type == new PBString("L"))
							{
								// In window L, the six customer address parts all become
								// customer_address, matching the merged Customer Address caption.
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("customer_address");
							}
						}
						else if (ls_db_field_upper == new PBString("HOUSE_NO1") | ls_db_field_upper == new PBString("HOUSE_NO_SUFFIX1") | ls_db_field_upper == new PBString("LOC_NAME") | ls_db_field_upper == new PBString("LOC_TYPE"))
						{
							if (ls_window_type == new PBString("L"))
							{
								// In window L, the four location address parts become
								// location_address, matching the merged Location Address caption.
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("location_address");
							}
						}
						else if (ls_db_field_upper == new PBString("LOC_SUBURB"))
						{
							if (ls_window_type == new PBString("L"))
							{
								// In window L, loc_suburb is output as loc_locality.
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("loc_locality");
							}
						}
						else if (ls_db_field_upper == new PBString("SERVICE_TXT") | ls_db_field_upper == new PBString("REQUEST_TXT") | ls_db_field_upper == new PBString("FUNCTION_TXT"))
						{
							if (ls_window_type == new PBString("L"))
							{
								// In window L, service_txt, request_txt and function_txt all
								// become srf_name, matching the merged Category caption.
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("srf_name");
							}
						}
						else if (ls_db_field_upper == new PBString("CUSTOMER_GIVEN_NAMES"))
						{
							if (ls_window_type != new PBString("L"))
							{
								// Outside window L, customer_given_names is output as
								// customer_given_name.
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("customer_given_name");
							}
						}
						else
						{
							// Example: assign_date matched in window A is stored as assign_date at
							// the slot's index.
							ls_field_names[ls_field_names.Extend((int) ll_slot)] = ls_db_field;
						}
					}
					else
					{
						// Unmatched names: a slot field with no table row can still give a column
						// if it is one of these names. Each rule writes the caption and field name
						// together at the slot index. LOCATION, DIVISION_NAME and PROVIDER_NAME
						// apply in every window, and the others only in window C. Any other
						// unmatched name adds nothing.
						ls_slot_field_upper = PBSystemFunctions.Upper(ls_slot_field);
						if (ls_slot_field_upper == new PBString("LOCATION"))
						{
							// LOCATION gives a Location column backed by location_address, the
							// same pair that LOCATION_NAME gives in window C.
							ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("Location");
							ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("location_address");
						}
						else if (ls_slot_field_upper == new PBString("DIVISION_NAME"))
						{
							ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("Division");
							ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("division");
						}
						else if (ls_slot_field_upper == new PBString("PROVIDER_NAME"))
						{
							ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("Provider");
							ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("provider");
						}
						else if (ls_slot_field_upper == new PBString("SURNAME"))
						{
							if (ls_window_type == new PBString("C"))
							{
								// In window C, surname and given_names are treated as the
								// officer's name and shown as Officer Surname and Officer Given.
								ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("Officer Surname");
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("officer_surname");
							}
						}
						else if (ls_slot_field_upper == new PBString("GIVEN_NAMES"))
						{
							if (ls_window_type == new PBString("C"))
							{
								ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("Officer Given");
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("officer_given_name");
							}
						}
						else if (ls_slot_field_upper == new PBString("LOCATION_NAME"))
						{
							if (ls_window_type == new PBString("C"))
							{
								ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("Location");
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("location_address");
							}
						}
						else if (ls_slot_field_upper == new PBString("CENTRE_NAME"))
						{
							if (ls_window_type == new PBString("C"))
							{
								// CENTRE and STATUS are stored in capitals, unlike the other
								// captions, and keep that case in the result.
								ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("CENTRE");
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("centre_name");
							}
						}
						else if (ls_slot_field_upper == new PBString("STATUS_NAME"))
						{
							if (ls_window_type == new PBString("C"))
							{
								ls_captions[ls_captions.Extend((int) ll_slot)] = new PBString("STATUS");
								ls_field_names[ls_field_names.Extend((int) ll_slot)] = new PBString("status");
							}
						}
					}
				}


				// Builds the result by compacting the slot-indexed arrays. ll_col_count counts only the
				// columns actually added, so the result has no gaps.
				ls_caption = new PBString("");

				// When no slot stored a caption, the result keeps empty column arrays and gets no
				// Company Name entry.
				if (PBSystemFunctions.UpperBound(ls_captions) > new PBLong(0))
				{
					// Walks every index up to the highest slot that stored a caption. Indexes left
					// empty are dropped, whether never written or skipped by a group flag.
					// Example: captions at slots 1, 2 and 5 become result columns 1, 2 and 3.
					for (ll_slot = new PBLong(1); ll_slot <= PBSystemFunctions.UpperBound(ls_captions); ll_slot += (PBLong) 1)
					{
						ls_caption = (PBString) ls_captions[ll_slot];
						// The field name is read from the same slot index as the caption, which
						// keeps each pair together through compaction.
						ls_db_field = (PBString) ls_field_names[ll_slot];
						// An empty caption marks a slot that gave no column: its group was already
						// filled, or no rule stored a caption for it.
						if (ls_caption != new PBString(""))
						{
							ll_col_count++;
							// fld_no receives the caption and fld_name the field name, both at the
							// same compacted index.
							lstr_column_order.fld_no[lstr_column_order.fld_no.Extend((int) ll_col_count)] = ls_caption;
							lstr_column_order.fld_name[lstr_column_order.fld_name.Extend((int) ll_col_count)] = ls_db_field;
						}
					}
					// Company Name, with field name company_name, is appended after the saved
					// columns whenever any caption was found. It is then the last entry of both
					// arrays.
					ll_col_count++;
					lstr_column_order.fld_no[lstr_column_order.fld_no.Extend((int) ll_col_count)] = new PBString("Company Name");
					lstr_column_order.fld_name[lstr_column_order.fld_name.Extend((int) ll_col_count)] = new PBString("company_name");
				}

				// On the success path the login message is checked with Pos for the text database.
				// Pos is case-sensitive.
				ll_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));

				if (ll_pos != 0)
				{
					// When that text is present, PBSQL.Stop is called on the application's sqlca.
					// The layout built above is returned either way.
					Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				
				
			}

		// Returned on both paths: only the status and message after a failed login, the column
		// lists after a successful one.
		return lstr_column_order;
	}


	}
