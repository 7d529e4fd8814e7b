using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__ws_traveller : PBNonVisualObject
	{

    /// <summary>
    /// Checks the caller's login, then builds the column layout for the TASK, REQUEST or ALLOCATION
    /// inbox. The layout is two parallel lists: fld_no holds the captions and fld_name holds the
    /// field names, paired by position. If the login fails, the result carries only the login
    /// status and message, and both lists stay empty.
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

		PBLong a = PBLong.DefaultValue;
		PBLong b = PBLong.DefaultValue;
		PBLong c = PBLong.DefaultValue;
		PBLong d = PBLong.DefaultValue;
		PBLong e = PBLong.DefaultValue;
		PBString f = PBString.DefaultValue;
		PBString g = PBString.DefaultValue;
		PBString h = PBString.DefaultValue;
		PBString i = PBString.DefaultValue;
		PBString j = PBString.DefaultValue;
		PBString k = PBString.DefaultValue;
		PBString l = PBString.DefaultValue;
		PBString m = PBString.DefaultValue;
		PBString n = PBString.DefaultValue;
		PBString o = PBString.DefaultValue;
		PBString p = PBString.DefaultValue;
		PBString q = PBString.DefaultValue;
		PBString r = PBString.DefaultValue;
		PBString s = PBString.DefaultValue;
		PBString t = PBString.DefaultValue;
		PBString u = PBString.DefaultValue;
		PBString v = PBString.DefaultValue;
		PBString w = PBString.DefaultValue;
		PBString x = PBString.DefaultValue;
		PBString y = PBString.DefaultValue;
		PBString z = PBString.DefaultValue;
		PBString aa = PBString.DefaultValue;
		PBString ab = PBString.DefaultValue;
		PBString ac = PBString.DefaultValue;
		PBString ad = PBString.DefaultValue;
		PBString ae = PBString.DefaultValue;
		PBString af = PBString.DefaultValue;
		PBString ag = PBString.DefaultValue;
		PBString ah = PBString.DefaultValue;
		PBString ai = PBString.DefaultValue;
		PBString aj = PBString.DefaultValue;
		PBString ak = PBString.DefaultValue;
		PBString al = PBString.DefaultValue;
		PBString am = PBString.DefaultValue;
		PBString an = PBString.DefaultValue;
		PBString ao = PBString.DefaultValue;
		PBString ap = PBString.DefaultValue;
		PBString aq = PBString.DefaultValue;
		PBString ar = PBString.DefaultValue;
		PBString @as = PBString.DefaultValue;
		PBString at = PBString.DefaultValue;
		PBString au = PBString.DefaultValue;
		PBString av = PBString.DefaultValue;
		PBString aw = PBString.DefaultValue;
		PBString ax = PBString.DefaultValue;
		PBString ay = PBString.DefaultValue;
		PBString az = PBString.DefaultValue;
		PBString ba = PBString.DefaultValue;
		PBString bb = PBString.DefaultValue;
		PBString bc = PBString.DefaultValue;
		PBString bd = PBString.DefaultValue;
		PBString be = PBString.DefaultValue;
		PBString bf = PBString.DefaultValue;
		PBString bg = PBString.DefaultValue;
		// bh collects captions and bi collects field names. Both are indexed by slot number until
		// they are compacted into the result.
		PBUnboundedStringArray bh = new PBUnboundedStringArray ();
		PBUnboundedStringArray bi = new PBUnboundedStringArray ();
		PBString bj = PBString.DefaultValue;
		// bk holds the login outcome. bl through bu each mark that one merged caption group has
		// already produced its column.
		PBBoolean bk = PBBoolean.DefaultValue;
		PBBoolean bl = PBBoolean.DefaultValue;
		PBBoolean bm = PBBoolean.DefaultValue;
		PBBoolean bn = PBBoolean.DefaultValue;
		PBBoolean bo = PBBoolean.DefaultValue;
		PBBoolean bp = PBBoolean.DefaultValue;
		PBBoolean bq = PBBoolean.DefaultValue;
		PBBoolean br = PBBoolean.DefaultValue;
		PBBoolean bs = PBBoolean.DefaultValue;
		PBBoolean bt = PBBoolean.DefaultValue;
		PBBoolean bu = PBBoolean.DefaultValue;
		PBDataStore bv = null;
		c__intray_column_order bw = (c__intray_column_order) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__intray_column_order));
		c__login_result bx = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		IPBValue[] bz = null;
		PBString cc = PBString.DefaultValue;
		PBString cd = PBString.DefaultValue;

		   //  ******************************************************************
		   //  Check log-in of user
		   //  By default the user is not validated. 
		   //  ******************************************************************

		      bx = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password )); 

		      // The login result is cloned, so later changes to it do not touch the object
		      // returned by the login check.
		      bk = bx.validated;
		      a = bx.ws_status;
		      // This message is also inspected at the end to decide whether to stop the database
		      // transaction.
		      bd = bx.ws_message;


		          //  ****************************************************************
		          //  Load default user column order from database.
		          //  ****************************************************************

		  	if (bk == new PBBoolean(false))
			{
				// A failed login copies the status and message from the login check and skips all
				// database work.
				bw.ws_status = a;
				bw.ws_message = bd;
			}
			else
			{
				// Matching is case-insensitive. "task" and "TASK" both map to window type A. An
				// unrecognised type leaves be at its default value. That value is then used as the
				// window_type filter, and it takes the non-ALLOCATION, non-REQUEST path below.
				bg = PBSystemFunctions.Upper(intray_type);

                //choose window type based on intray type
				if (bg == new PBString("TASK"))
				{
					be = new PBString("A");
				}
				else
				{
					if (bg == new PBString("REQUEST"))
					{
						be = new PBString("C");
					}
					else
					{
						if (bg == new PBString("ALLOCATION"))
						{
							be = new PBString("L");
						}
					}
				}


				// This DataStore is never retrieved. It serves only as an in-memory table mapping
				// db_field_name to the caption shown to the user. Row n of db_field_name pairs
				// with row n of output_field_name.
				bv = (PBDataStore) CreateInstance(typeof(PBDataStore));
				bv.DataObject = new PBString("d_column_order_wasis");
				bv.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
					
				// ALLOCATION uses its own 45-row table. Several rows deliberately share one
				// caption, such as the two "Customer" rows or the "Location Address" rows, so the
				// loop below can merge them into one displayed column.
				if (be == new PBString("L"))
				{
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("request_id");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("inp_date");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("how_received");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("category_txt");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("responsible_officer");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("given_names");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("surname");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("e_mail");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("desc_issue");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("status_txt");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("service_txt");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("request_txt");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("function_txt");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("status");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("house_no1");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("house_no_suffix1");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("loc_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("loc_type");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("loc_suburb");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("ref_no");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("inp_time");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("pref_title");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("initals");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("telephone");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("mobile_no");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("work_phone");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("company");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("house_no");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("house_no_suffix");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("street_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("type_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("locality_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("postcode");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("cust_x_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("cust_y_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("addr_desc");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("loc_no_desc");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("req_type");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("priority");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("provider");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("input_officer");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("centre");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("locn_x_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("locn_y_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("req_instr");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("RequestID");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("Input Date");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("How Received");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("Web Category");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("Responsible Officer");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("Customer");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("Customer");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("Email");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("Description");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("Status Txt");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("Category");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("Category");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("Category");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("Status");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("Location Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("Location Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("Location Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("Location Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("Location");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("Refer No");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("Input Time");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("Pref Title");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("Initials");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("Telephone");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("Mobile No");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("Work Phone");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("Company");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("Customer Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("Customer Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("Customer Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("Customer address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("Customer address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("Customer Address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("Customer X Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("Customer Y Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("Customer Addr Desc");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("Location Description");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("Request Type");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("Priority");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("Provider");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("Input Officer");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("Centre");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("Location X Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("Location Y Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("Instruction");
				}
				else
				{
					// Task and request inboxes share a 55-row table. Only rows 3-4, 11-13 and 29
					// differ between them, keyed on window type C.
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("request_id");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("action_id");
					// Requests show when the request was made. Tasks show when the task was
					// assigned.
					if (be == new PBString("C"))
					{
						bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("request_date");
						bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("request_time");
					}
					else
					{
						bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("assign_date");
						bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("assign_time");
					}
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("booked_date");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("booked_time");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("priority_code");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("assign_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("customer_surname");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("customer_given_names");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("service_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("request_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("function_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("request_date");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("request_time");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("provider_no");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("provider_notified");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("finalised_ind");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("officer_surname");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("officer_given_names");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("div_code");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("dep_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("sr_requests_address_id");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("sr_requests_location_id");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("refer_no");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("user_id");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("sr_assigned_to_in_time_ind");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("sr_assigned_to_escalated_ind");
					// Row 29 is the completion time. For requests it comes from status_time. For
					// tasks it comes from the assignment outcome time.
					if (be == new PBString("C"))
					{
						bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("status_time");
					}
					else
					{
						bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("sr_assigned_to_outcome_time");
					}
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("posted_ind");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("customer_house_number");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("customer_street_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("customer_type_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("customer_locality_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("location_house_number");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("location_street_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("location_type_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("location_locality_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("status_code");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("part_text");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("location_house_no_suffix");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("facility_name");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("facility_type");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("action_summary");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("how_received");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {46})] = new PBString("request_details");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {47})] = new PBString("in_time_ind");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {48})] = new PBString("escalated_ind");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {49})] = new PBString("customer_x_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {50})] = new PBString("customer_y_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {51})] = new PBString("location_x_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {52})] = new PBString("location_y_coord");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {53})] = new PBString("type");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {54})] = new PBString("count_only");
					bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {55})] = new PBString("company_name");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {1})] = new PBString("RequestID");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {2})] = new PBString("Task ID");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {3})] = new PBString("Received");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {4})] = new PBString("Received");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {5})] = new PBString("Due");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {6})] = new PBString("Due");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {7})] = new PBString("Priority");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {8})] = new PBString("Task");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {9})] = new PBString("Customer Surname");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {10})] = new PBString("Customer Given Name");
					// Requests caption service, request and function separately. Tasks give all
					// three the one "Category" caption, so they collapse into a single column.
					if (be == new PBString("C"))
					{
						bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("Service Name");
						bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("Request Name");
						bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("Function Name");
					}
					else
					{
						bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {11})] = new PBString("Category");
						bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {12})] = new PBString("Category");
						bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {13})] = new PBString("Category");
					}
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {14})] = new PBString("Request Date/Time");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {15})] = new PBString("Request Date/Time");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {16})] = new PBString("Provider No");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {17})] = new PBString("Provider Notified?");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {18})] = new PBString("Final?");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {19})] = new PBString("Task officer");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {20})] = new PBString("Task officer");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {21})] = new PBString("Division");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {22})] = new PBString("Department");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {23})] = new PBString("Sr_requests_address_id");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {24})] = new PBString("Sr_requests_location_id");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {25})] = new PBString("Refer No");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {26})] = new PBString("User ID");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {27})] = new PBString("Intime/Escalated");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {28})] = new PBString("Intime/Escalated");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {29})] = new PBString("Completed Date/Time");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {30})] = new PBString("Posted?");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {31})] = new PBString("Customer address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {32})] = new PBString("Customer address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {33})] = new PBString("Customer address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {34})] = new PBString("Customer address");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {35})] = new PBString("Location House No");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {36})] = new PBString("Location Street Name");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {37})] = new PBString("Location Type Name");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {38})] = new PBString("Suburb");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {39})] = new PBString("Status");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {40})] = new PBString("Description");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {41})] = new PBString("Location_house_no_suffix");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {42})] = new PBString("Facility");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {43})] = new PBString("Facility type");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {44})] = new PBString("First task note");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {45})] = new PBString("How Received");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {46})] = new PBString("Description");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {47})] = new PBString("Intime/Escalated");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {48})] = new PBString("Intime/Escalated");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {49})] = new PBString("Customer X Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {50})] = new PBString("Customer Y Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {51})] = new PBString("Location X Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {52})] = new PBString("Location Y Coord");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {53})] = new PBString("Type");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {54})] = new PBString("Count only");
					bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {55})] = new PBString("Company Name");
				}


				// The order of the slots is the contract with the select list. fld_no_01 goes to
				// f, fld_no_50 goes to bc. Reordering either side shifts every column.
				bz = new IPBValue[50];
				bz[0] = f;
				bz[1] = g;
				bz[2] = h;
				bz[3] = i;
				bz[4] = j;
				bz[5] = k;
				bz[6] = l;
				bz[7] = m;
				bz[8] = n;
				bz[9] = o;
				bz[10] = p;
				bz[11] = q;
				bz[12] = r;
				bz[13] = s;
				bz[14] = t;
				bz[15] = u;
				bz[16] = v;
				bz[17] = w;
				bz[18] = x;
				bz[19] = y;
				bz[20] = z;
				bz[21] = aa;
				bz[22] = ab;
				bz[23] = ac;
				bz[24] = ad;
				bz[25] = ae;
				bz[26] = af;
				bz[27] = ag;
				bz[28] = ah;
				bz[29] = ai;
				bz[30] = aj;
				bz[31] = ak;
				bz[32] = al;
				bz[33] = am;
				bz[34] = an;
				bz[35] = ao;
				bz[36] = ap;
				bz[37] = aq;
				bz[38] = ar;
				bz[39] = @as;
				bz[40] = at;
				bz[41] = au;
				bz[42] = av;
				bz[43] = aw;
				bz[44] = ax;
				bz[45] = ay;
				bz[46] = az;
				bz[47] = ba;
				bz[48] = bb;
				bz[49] = bc;
				// Reads one sr_user_display row for this user and window type. Columns
				// fld_no_01..fld_no_50 land in bz[0]..bz[49] in that order, so the select list,
				// the output-info array and the type array must all keep 50 entries in the same
				// order. If no row matches, the slots keep their default values and the fallback
				// below decides the layout.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new String[] {"select fld_no_01,fld_no_02,fld_no_03,fld_no_04,fld_no_05,fld_no_06,fld_no_07,fld_no_08,fld_no_09,fld_no_10,   fld_no_11,fld_no_12,fld_no_13,fld_no_14,fld_no_15,fld_no_16,fld_no_17,fld_no_18,fld_no_19,fld_no_20,   fld_no_21,fld_no_22,fld_no_23,fld_no_24,fld_no_25,fld_no_26,fld_no_27,fld_no_28,fld_no_29,fld_no_30,   fld_no_31,fld_no_32,fld_no_33,fld_no_34,fld_no_35,fld_no_36,fld_no_37,fld_no_38,fld_no_39,fld_no_40,   fld_no_41,fld_no_42,fld_no_43,fld_no_44,fld_no_45,fld_no_46,fld_no_47,fld_no_48,fld_no_49,fld_no_50     from sr_user_display    where user_id = ", "    and window_type = ", " "}, new IPBValue[] {user_id, be}),
						new DBOutputVarInfo[] {
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
					new IPBValue[] {user_id, be},
					bz,
					new PBDataType[] {
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String},
					c__traveller.GetCurrentApplication().sqlca);
				
				// Copies the fetched values back into the named slots in the same order they were
				// packed. The loop below reads them positionally, so slot 1 is f and slot 50 is
				// bc.
				f = (PBString) bz[0];
				g = (PBString) bz[1];
				h = (PBString) bz[2];
				i = (PBString) bz[3];
				j = (PBString) bz[4];
				k = (PBString) bz[5];
				l = (PBString) bz[6];
				m = (PBString) bz[7];
				n = (PBString) bz[8];
				o = (PBString) bz[9];
				p = (PBString) bz[10];
				q = (PBString) bz[11];
				r = (PBString) bz[12];
				s = (PBString) bz[13];
				t = (PBString) bz[14];
				u = (PBString) bz[15];
				v = (PBString) bz[16];
				w = (PBString) bz[17];
				x = (PBString) bz[18];
				y = (PBString) bz[19];
				z = (PBString) bz[20];
				aa = (PBString) bz[21];
				ab = (PBString) bz[22];
				ac = (PBString) bz[23];
				ad = (PBString) bz[24];
				ae = (PBString) bz[25];
				af = (PBString) bz[26];
				ag = (PBString) bz[27];
				ah = (PBString) bz[28];
				ai = (PBString) bz[29];
				aj = (PBString) bz[30];
				ak = (PBString) bz[31];
				al = (PBString) bz[32];
				am = (PBString) bz[33];
				an = (PBString) bz[34];
				ao = (PBString) bz[35];
				ap = (PBString) bz[36];
				aq = (PBString) bz[37];
				ar = (PBString) bz[38];
				@as = (PBString) bz[39];
				at = (PBString) bz[40];
				au = (PBString) bz[41];
				av = (PBString) bz[42];
				aw = (PBString) bz[43];
				ax = (PBString) bz[44];
				ay = (PBString) bz[45];
				az = (PBString) bz[46];
				ba = (PBString) bz[47];
				bb = (PBString) bz[48];
				bc = (PBString) bz[49];

				// The first slot decides whether the user has a saved layout. A null or empty
				// first column means the whole saved row is ignored and a built-in default is
				// used. The default overwrites only the leading slots. That is 14 for ALLOCATION
				// and 33 for the other types. Any later slots keep whatever the select returned.
				if (PBSystemFunctions.IsNull(f) | f == new PBString(""))
				{
					if (be == new PBString("L"))
					{
						f = new PBString("request_id");
						g = new PBString("inp_date");
						h = new PBString("how_received");
						i = new PBString("category_txt");
						// Names here are looked up in the table built above. A name that is not in
						// it, like this one, goes to the not-found branch. It adds a column only
						// if that branch lists it.
						j = new PBString("responsible_code");
						k = new PBString("surname");
						l = new PBString("e_mail");
						m = new PBString("desc_issue");
						n = new PBString("service_txt");
						o = new PBString("house_no");
						p = new PBString("house_no1");
						q = new PBString("loc_suburb");
						r = new PBString("status");
						s = new PBString("ref_no");
					}
					else
					{
						f = new PBString("request_id");
						if (be == new PBString("C"))
						{
							g = new PBString("request_date");
							h = new PBString("request_time");
						}
						else
						{
							g = new PBString("assign_date");
							h = new PBString("assign_time");
						}
						i = new PBString("priority_code");
						j = new PBString("service_name");
						k = new PBString("request_name");
						l = new PBString("function_name");
						m = new PBString("provider_no");
						n = new PBString("provider_notified");
						// date_notified, status_date and dep_code are not rows in the task/request
						// table. Like any unmatched name, they add nothing unless the not-found
						// branch handles them.
						o = new PBString("date_notified");
						p = new PBString("booked_date");
						q = new PBString("booked_time");
						r = new PBString("status_code");
						s = new PBString("status_date");
						t = new PBString("status_time");
						u = new PBString("finalised_ind");
						v = new PBString("count_only");
						w = new PBString("in_time_ind");
						x = new PBString("escalated_ind");
						y = new PBString("div_code");
						z = new PBString("dep_code");
						aa = new PBString("officer_surname");
						ab = new PBString("officer_given_names");
						ac = new PBString("customer_surname");
						ad = new PBString("customer_given_names");
						ae = new PBString("part_text");
						af = new PBString("how_received");
						ag = new PBString("facility_name");
						ah = new PBString("facility_type");
						ai = new PBString("location_house_number");
						aj = new PBString("location_street_name");
						ak = new PBString("location_type_name");
						al = new PBString("location_locality_name");
					}
				}

				// Walks all 50 slots in saved order. a mirrors b only so the chain below can pick
				// the slot's field name into bf. Slot n maps to the variable packed at bz[n-1].
				for (b = new PBLong(1); b <= new PBLong(50); b += (PBLong) 1)
				{
					// a previously held the login status. It is reused here as the slot number, so
					// that status is no longer available after this point.
					a = b;
 					if (a == 1)
					{
						bf = f;
					}
					else
					{
						if (a == 2)
						{
							bf = g;
						}
						else
						{
							if (a == 3)
							{
								bf = h;
							}
							else
							{
								if (a == 4)
								{
									bf = i;
								}
								else
								{
									if (a == 5)
									{
										bf = j;
									}
									else
									{
										if (a == 6)
										{
											bf = k;
										}
										else
										{
											if (a == 7)
											{
												bf = l;
											}
											else
											{
												if (a == 8)
												{
													bf = m;
												}
												else
												{
													if (a == 9)
													{
														bf = n;
													}
													else
													{
														if (a == 10)
														{
															bf = o;
														}
														else
														{
															if (a == 11)
															{
																bf = p;
															}
															else
															{
																if (a == 12)
																{
																	bf = q;
																}
																else
																{
																	if (a == 13)
																	{
																		bf = r;
																	}
																	else
																	{
																		if (a == 14)
																		{
																			bf = s;
																		}
																		else
																		{
																			if (a == 15)
																			{
																				bf = t;
																			}
																			else
																			{
																				if (a == 16)
																				{
																					bf = u;
																				}
																				else
																				{
																					if (a == 17)
																					{
																						bf = v;
																					}
																					else
																					{
																						if (a == 18)
																						{
																							bf = w;
																						}
																						else
																						{
																							if (a == 19)
																							{
																								bf = x;
																							}
																							else
																							{
																								if (a == 20)
																								{
																									bf = y;
																								}
																								else
																								{
																									if (a == 21)
																									{
																										bf = z;
																									}
																									else
																									{
																										if (a == 22)
																										{
																											bf = aa;
																										}
																										else
																										{
																											if (a == 23)
																											{
																												bf = ab;
																											}
																											else
																											{
																												if (a == 24)
																												{
																													bf = ac;
																												}
																												else
																												{
																													if (a == 25)
																													{
																														bf = ad;
																													}
																													else
																													{
																														if (a == 26)
																														{
																															bf = ae;
																														}
																														else
																														{
																															if (a == 27)
																															{
																																bf = af;
																															}
																															else
																															{
																																if (a == 28)
																																{
																																	bf = ag;
																																}
																																else
																																{
																																	if (a == 29)
																																	{
																																		bf = ah;
																																	}
																																	else
																																	{
																																		if (a == 30)
																																		{
																																			bf = ai;
																																		}
																																		else
																																		{
																																			if (a == 31)
																																			{
																																				bf = aj;
																																			}
																																			else
																																			{
																																				if (a == 32)
																																				{
																																					bf = ak;
																																				}
																																				else
																																				{
																																					if (a == 33)
																																					{
																																						bf = al;
																																					}
																																					else
																																					{
																																						if (a == 34)
																																						{
																																							bf = am;
																																						}
																																						else
																																						{
																																							if (a == 35)
																																							{
																																								bf = an;
																																							}
																																							else
																																							{
																																								if (a == 36)
																																								{
																																									bf = ao;
																																								}
																																								else
																																								{
																																									if (a == 37)
																																									{
																																										bf = ap;
																																									}
																																									else
																																									{
																																										if (a == 38)
																																										{
																																											bf = aq;
																																										}
																																										else
																																										{
																																											if (a == 39)
																																											{
																																												bf = ar;
																																											}
																																											else
																																											{
																																												if (a == 40)
																																												{
																																													bf = @as;
																																												}
																																												else
																																												{
																																													if (a == 41)
																																													{
																																														bf = at;
																																													}
																																													else
																																													{
																																														if (a == 42)
																																														{
																																															bf = au;
																																														}
																																														else
																																														{
																																															if (a == 43)
																																															{
																																																bf = av;
																																															}
																																															else
																																															{
																																																if (a == 44)
																																																{
																																																	bf = aw;
																																																}
																																																else
																																																{
																																																	if (a == 45)
																																																	{
																																																		bf = ax;
																																																	}
																																																	else
																																																	{
																																																		if (a == 46)
																																																		{
																																																			bf = ay;
																																																		}
																																																		else
																																																		{
																																																			if (a == 47)
																																																			{
																																																				bf = az;
																																																			}
																																																			else
																																																			{
																																																				if (a == 48)
																																																				{
																																																					bf = ba;
																																																				}
																																																				else
																																																				{
																																																					if (a == 49)
																																																					{
																																																						bf = bb;
																																																					}
																																																					else
																																																					{
																																																						if (a == 50)
																																																						{
																																																							bf = bc;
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

					c = bv.Find(new PBString("upper(db_field_name) = '") + PBSystemFunctions.Upper(bf) + new PBString("'"), 1, bv.RowCount());

					// Find returns 0 when no row matches and a negative value on error. Only a
					// positive row number is treated as a match. Anything else goes to the
					// not-found handling.
					if (c > 0)
					{
						bg = (PBString) bv.Object[new PBString("output_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {c}), PBBoolean.True];
						bj = (PBString) bv.Object[new PBString("db_field_name"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] {c}), PBBoolean.True];
						// Columns that share a caption are merged. Only the first slot with a
						// given caption adds it, and a flag per caption group remembers that it
						// was seen. Example: surname then given_names, both captioned "Customer",
						// yield one "Customer" caption at the surname's slot.
						if (PBSystemFunctions.Upper(bg) == new PBString("RECEIVED"))
						{
							if (bl == new PBBoolean(false))
							{
								// The caption is stored at index b, the slot number, so captions
								// and names stay paired by slot. A slot skipped here keeps an
								// empty caption and is dropped when the result is built.
								bh[bh.Extend((int) b)] = bg;
								bl = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("CUSTOMER"))
						{
							// Both branches do the same thing, so "Customer" is merged once
							// whatever the inbox type.
							if (intray_type == new PBString("L"))
							{
								if (bm == new PBBoolean(false))
								{
									bh[bh.Extend((int) b)] = bg;
									bm = new PBBoolean(true);
								}
							}
							else
							{
								if (bm == new PBBoolean(false))
								{
									bh[bh.Extend((int) b)] = bg;
									bm = new PBBoolean(true);
								}
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("CATEGORY"))
						{
							if (bn == new PBBoolean(false))
							{
								bh[bh.Extend((int) b)] = bg;
								bn = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("DUE"))
						{
							if (bo == new PBBoolean(false))
							{
								bh[bh.Extend((int) b)] = bg;
								bo = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("CUSTOMER ADDRESS"))
						{
							if (bp == new PBBoolean(false))
							{
								bh[bh.Extend((int) b)] = bg;
								bp = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("ADDRESS") | PBSystemFunctions.Upper(bg) == new PBString("LOCATION ADDRESS"))
						{
							if (bq == new PBBoolean(false))
							{
								bh[bh.Extend((int) b)] = bg;
								bq = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("INTIME/ESCALATED"))
						{
							if (br == new PBBoolean(false))
							{
								bh[bh.Extend((int) b)] = bg;
								br = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("TASK OFFICER"))
						{
							if (bs == new PBBoolean(false))
							{
								bh[bh.Extend((int) b)] = bg;
								bs = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("REQUEST DATE/TIME"))
						{
							if (bt == new PBBoolean(false))
							{
								// The two request date/time rows are shown under the single
								// caption "Request Input" rather than their table caption.
								bh[bh.Extend((int) b)] = new PBString("Request Input");
								bt = new PBBoolean(true);
							}
						}
						else if (PBSystemFunctions.Upper(bg) == new PBString("LOCATION ADDRESS") | PBSystemFunctions.Upper(bg) == new PBString("LOCATION"))
						{
							if (bu == new PBBoolean(false))
							{
								bh[bh.Extend((int) b)] = bg;
								bu = new PBBoolean(true);
							}
						}
						else
						{
							// Any caption not in a merge group is added for every slot, even if it
							// repeats an earlier caption.
							bh[bh.Extend((int) b)] = bg;
						}

						// Turns the database field name into the field name the caller uses.
						// Without a mapping, the database name is passed through unchanged.
						cc = PBSystemFunctions.Upper(bj);
						if (cc == new PBString("PRIORITY_CODE"))
						{
							bi[bi.Extend((int) b)] = new PBString("priority");
						}
						else if (cc == new PBString("DEP_NAME"))
						{
							bi[bi.Extend((int) b)] = new PBString("department_name");
						}
						else if (cc == new PBString("CATEGORY_TXT"))
						{
							bi[bi.Extend((int) b)] = new PBString("category");
						}
						else if (cc == new PBString("GIVEN_NAMES") | cc == new PBString("SURNAME"))
						{
							// For ALLOCATION, customer name parts report one customer_name field.
							// For other types these names add no field name at this slot.
							if (be == new PBString("L"))
							{
								bi[bi.Extend((int) b)] = new PBString("customer_name");
							}
						}
						else if (cc == new PBString("INP_TIME"))
						{
							// For ALLOCATION the input time is reported under inp_date, the same
							// field name as the date.
							if (be == new PBString("L"))
							{
								bi[bi.Extend((int) b)] = new PBString("inp_date");
							}
						}
						else if (cc == new PBString("HOUSE_NO") | cc == new PBString("HOUSE_NO_SUFFIX") | cc == new PBString("STREET_NAME") | cc == new PBString("TYPE_NAME") | cc == new PBString("LOCALITY_NAME") | cc == new PBString("POSTCODE"))
						{
							if (be == new PBString("L"))
							{
								bi[bi.Extend((int) b)] = new PBString("customer_address");
							}
						}
						else if (cc == new PBString("HOUSE_NO1") | cc == new PBString("HOUSE_NO_SUFFIX1") | cc == new PBString("LOC_NAME") | cc == new PBString("LOC_TYPE"))
						{
							if (be == new PBString("L"))
							{
								bi[bi.Extend((int) b)] = new PBString("location_address");
							}
						}
						else if (cc == new PBString("LOC_SUBURB"))
						{
							if (be == new PBString("L"))
							{
								bi[bi.Extend((int) b)] = new PBString("loc_locality");
							}
						}
						else if (cc == new PBString("SERVICE_TXT") | cc == new PBString("REQUEST_TXT") | cc == new PBString("FUNCTION_TXT"))
						{
							if (be == new PBString("L"))
							{
								bi[bi.Extend((int) b)] = new PBString("srf_name");
							}
						}
						else if (cc == new PBString("CUSTOMER_GIVEN_NAMES"))
						{
							if (be != new PBString("L"))
							{
								bi[bi.Extend((int) b)] = new PBString("customer_given_name");
							}
						}
						else
						{
							bi[bi.Extend((int) b)] = bj;
						}
					}
					else
					{
						// The saved name is not in the lookup table. A few known names are given a
						// fixed caption and field name. Any other unmatched name adds no column.
						cd = PBSystemFunctions.Upper(bf);
						if (cd == new PBString("LOCATION"))
						{
							bh[bh.Extend((int) b)] = new PBString("Location");
							bi[bi.Extend((int) b)] = new PBString("location_address");
						}
						else if (cd == new PBString("DIVISION_NAME"))
						{
							bh[bh.Extend((int) b)] = new PBString("Division");
							bi[bi.Extend((int) b)] = new PBString("division");
						}
						else if (cd == new PBString("PROVIDER_NAME"))
						{
							bh[bh.Extend((int) b)] = new PBString("Provider");
							bi[bi.Extend((int) b)] = new PBString("provider");
						}
						else if (cd == new PBString("SURNAME"))
						{
							// The officer surname, officer given name, location name, centre and
							// status fallbacks apply only to the request inbox, window type C.
							if (be == new PBString("C"))
							{
								bh[bh.Extend((int) b)] = new PBString("Officer Surname");
								bi[bi.Extend((int) b)] = new PBString("officer_surname");
							}
						}
						else if (cd == new PBString("GIVEN_NAMES"))
						{
							if (be == new PBString("C"))
							{
								bh[bh.Extend((int) b)] = new PBString("Officer Given");
								bi[bi.Extend((int) b)] = new PBString("officer_given_name");
							}
						}
						else if (cd == new PBString("LOCATION_NAME"))
						{
							if (be == new PBString("C"))
							{
								bh[bh.Extend((int) b)] = new PBString("Location");
								bi[bi.Extend((int) b)] = new PBString("location_address");
							}
						}
						else if (cd == new PBString("CENTRE_NAME"))
						{
							if (be == new PBString("C"))
							{
								bh[bh.Extend((int) b)] = new PBString("CENTRE");
								bi[bi.Extend((int) b)] = new PBString("centre_name");
							}
						}
						else if (cd == new PBString("STATUS_NAME"))
						{
							if (be == new PBString("C"))
							{
								bh[bh.Extend((int) b)] = new PBString("STATUS");
								bi[bi.Extend((int) b)] = new PBString("status");
							}
						}
					}
				}


				// Builds the result by compacting the slot-indexed arrays. d counts only the
				// columns actually added, so the result has no gaps.
				bg = new PBString("");

				if (PBSystemFunctions.UpperBound(bh) > new PBLong(0))
				{
					for (b = new PBLong(1); b <= PBSystemFunctions.UpperBound(bh); b += (PBLong) 1)
					{
						bg = (PBString) bh[b];
						bj = (PBString) bi[b];
						// An empty caption marks a slot that was merged away, unmatched or
						// skipped. Its field name is dropped with it so the two lists stay paired.
						if (bg != new PBString(""))
						{
							d++;
							bw.fld_no[bw.fld_no.Extend((int) d)] = bg;
							bw.fld_name[bw.fld_name.Extend((int) d)] = bj;
						}
					}
					// A Company Name column is always appended last when at least one caption was
					// collected. If nothing was collected, both lists are left empty with no
					// company column.
					d++;
					bw.fld_no[bw.fld_no.Extend((int) d)] = new PBString("Company Name");
					bw.fld_name[bw.fld_name.Extend((int) d)] = new PBString("company_name");
				}

				// Pos is case-sensitive. Only a login message containing lowercase "database"
				// triggers the stop below. A result of 0 means the text was not found.
				e = PBSystemFunctions.Pos(bd, new PBString("database"));

				if (e != 0)
				{
					// Ends the transaction on the shared application connection. This happens
					// after the layout has been built, so it does not affect the returned lists.
					Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				
				
			}

		// On success this holds the compacted layout. On a failed login it holds only the status
		// and message.
		return bw;
	}


	}
