public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Builds the list of service requests received today by the officer whose login is given. It
	/// checks the credentials, maps the login to an officer code, walks today's requests for that
	/// code, enriches each one with names, a customer and a location, and appends a copy of each to
	/// the returned list. Failures before the cursor opens return early with only ws_status and
	/// ws_message filled in.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_requests_created", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__requests_created_list ws_get_requests_created (Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong ll_rtn = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_faddress_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives each facility's address id for the current request and is emptied again for
		// every request.
		Sybase.PowerBuilder.PBUnboundedLongArray la_address_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong f = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Nothing in this method writes to this array, so copying it into la_address_id empties
		// that array.
		Sybase.PowerBuilder.PBUnboundedLongArray la_facility_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBString ls_message_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_userid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_service_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_customer_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_location_address = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pref_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_house_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_fname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ftype = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray la_fname = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray la_ftype = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// Nothing in this method writes to this array; it serves as the empty source that resets
		// la_fname and la_ftype for each request.
		Sybase.PowerBuilder.PBUnboundedStringArray la_faddress = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBBoolean lb_valid = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// A second connection, used for the per-request lookups so that their SQLCode does not
		// disturb sqlca, which drives the outer cursor loop.
		Sybase.PowerBuilder.PBTransaction lt_carm = null;
		c__requests_created_list lo_created_list = (c__requests_created_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__requests_created_list));
		// One details object is refilled for every request row, so it must be cloned before it is
		// stored in the list.
		c__requests_created_details lo_created_details = (c__requests_created_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__requests_created_details));
		c__login_result lo_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor curr = null;
		Sybase.PowerBuilder.DB.DBCursor curr_facility = null;

		// Service to retrieve requests that have been created for a specified user
		
		lo_login_result = (c__login_result) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) c__f_check_login.f_check_login(user_id, password));
		// The status and message are kept so that a failed login can hand them back unchanged to
		// the caller.
		lb_valid = lo_login_result.validated;
		ll_rtn = lo_login_result.ws_status;
		ls_message_text = lo_login_result.ws_message;
		
		// A rejected login returns before any database work, so no connection is opened that would
		// need closing.
		if ((bool) (lb_valid == (Sybase.PowerBuilder.PBBoolean) false)) {
			lo_created_list.ws_status = ll_rtn;
			lo_created_list.ws_message = ls_message_text;
			return lo_created_list;
		}
		
		// Open an instance of the transaction object
		
		lt_carm = (Sybase.PowerBuilder.PBTransaction) this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
		// lt_carm takes every connection setting from the application's sqlca, so both connections
		// reach the same database as the same user.
		lt_carm.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		lt_carm.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		lt_carm.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		lt_carm.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		lt_carm.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		
		// Connects lt_carm. Every return after this point must call Stop on it, as the early exit
		// below and the end of the method do.
		Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_carm, c__traveller.GetCurrentApplication().FreeDBLibraries);
		
		// Get the officer code to use in the select statement
		Sybase.PowerBuilder.IPBValue[] __arg_1 = { ls_userid };

	    // Upper is applied to both sides so the match ignores case; the officer's responsible_code
	    // lands in ls_userid and becomes the received_by filter for the cursor.
	    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
    ")"}, new Sybase.PowerBuilder.IPBValue[]{user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{user_id}, __arg_1, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_userid = (Sybase.PowerBuilder.PBString) __arg_1[0];

		// Any nonzero SQLCode, including the not-found code, counts as an unknown officer.
		if (!((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) (int.Parse("0"))))) {
			// select o.k.
		}
		else {
			ll_rtn = (Sybase.PowerBuilder.PBLong) (int.Parse("-1"));
			ls_message_text = "Error - Officer not found";
			// lt_carm is disconnected before this early return, because it is already connected at
			// this point.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_carm);
			lo_created_list.ws_status = ll_rtn;
			lo_created_list.ws_message = ls_message_text;
			return lo_created_list;	
		}
		
		// get today's date
		ls_code = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Today(), "dd mmm yyyy");
		
		// declare cursor
		Sybase.PowerBuilder.IPBValue[] __arg_2 = { ls_userid, ls_code };

		// Runs on sqlca and lists the officer's requests for today with the highest request_id
		// first, which sets the order of the returned list.
		curr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"select request_id,service_code,request_code,function_code,name_id,location_id,count_only    from sr_requests where received_by = ",
    " and convert (varchar (11),request_date,13)= ",
    " order by request_id desc "}, __arg_2, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr);
		
		// Fetch-then-test loop: the last fetch returns no row and sets sqlca.SQLCode to a nonzero
		// value. That skips the body and ends the loop, and any fetch error ends it the same way.
		do {
			Sybase.PowerBuilder.IPBValue[] __arg_3 = { ll_request_id, ls_service_code, ls_request_code, ls_function_code, ll_name_id, ll_address_id, ls_count_only };

		    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String}, __arg_3);
			ll_request_id = (Sybase.PowerBuilder.PBLong) __arg_3[0];
			ls_service_code = (Sybase.PowerBuilder.PBString) __arg_3[1];
			ls_request_code = (Sybase.PowerBuilder.PBString) __arg_3[2];
			ls_function_code = (Sybase.PowerBuilder.PBString) __arg_3[3];
			ll_name_id = (Sybase.PowerBuilder.PBLong) __arg_3[4];
			ll_address_id = (Sybase.PowerBuilder.PBLong) __arg_3[5];
			ls_count_only = (Sybase.PowerBuilder.PBString) __arg_3[6];

			// Only a successful fetch builds an entry, so the final no-row fetch adds nothing to
			// the list.
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (int.Parse("0"))))
			{
				// ll_count is the 1-based position of this request in requests_created_dets. For
				// example, the third fetched row is stored at position 3.
				ll_count++;
				// These are cleared on every row so that a lookup skipped for this row cannot
				// leave the previous row's text in the shared details object.
				ls_service_name = "";
				ls_request_name = "";
				ls_function_name = "";
				ls_customer_name = "";
				ls_location_address = "";
				lo_created_details.request_id = ll_request_id;
				// A null count_only becomes an empty string before it is copied to the details.
				if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_count_only))
				{
					ls_count_only = "";				
				}
				
				// Get the service_name
				Sybase.PowerBuilder.IPBValue[] __arg_4 = { ls_service_name };

			    // All lookups from here on use lt_carm, so their SQLCode does not change
			    // sqlca.SQLCode, which the outer loop tests.
			    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code}, __arg_4, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, lt_carm);
				ls_service_name = (Sybase.PowerBuilder.PBString) __arg_4[0];

				// Get the request_name
				Sybase.PowerBuilder.IPBValue[] __arg_5 = { ls_request_name };

			    // Request types are keyed by service_code and request_code together, so both are
			    // bound.
			    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select request_name     from sr_request_types    where service_code = ",
    "    and request_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}, __arg_5, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, lt_carm);
				ls_request_name = (Sybase.PowerBuilder.PBString) __arg_5[0];

				// Get the function_name (if any...)
				if (((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_function_code) | ls_function_code == new Sybase.PowerBuilder.PBString(""))))
				{
				}
				else {
					// Runs only when function_code is neither null nor empty; otherwise
					// function_name stays the empty string set above.
					Sybase.PowerBuilder.IPBValue[] __arg_6 = { ls_function_name };

				    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select function_name     from sr_request_fncts    where service_code = ",
    "    and request_code = ",
    "    and function_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, __arg_6, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, lt_carm);
					ls_function_name = (Sybase.PowerBuilder.PBString) __arg_6[0];
				}
				lo_created_details.service_name = ls_service_name;
				lo_created_details.request_name = ls_request_name;
				lo_created_details.function_name = ls_function_name;
				lo_created_details.count_only = ls_count_only;
				// get customer name if any
				ls_customer_name = "";
				// A null or zero name_id means there is no customer, so customer_name stays empty.
				if (((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ll_name_id) | ll_name_id == (Sybase.PowerBuilder.PBLong) (int.Parse("0")))))
				{
				}
				else {
					ls_surname = "";
					ls_given_names = "";
					ls_pref_title = "";
					Sybase.PowerBuilder.IPBValue[] __arg_7 = { ls_surname, ls_given_names, ls_pref_title };

				    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names,pref_title     from sr_new_name    where name_id = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ll_name_id}, __arg_7, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lt_carm);
					ls_surname = (Sybase.PowerBuilder.PBString) __arg_7[0];
					ls_given_names = (Sybase.PowerBuilder.PBString) __arg_7[1];
					ls_pref_title = (Sybase.PowerBuilder.PBString) __arg_7[2];

					// Null parts become empty strings because concatenating a null string in
					// PowerBuilder yields null for the whole name.
					if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_surname))) {
						ls_surname = "";
					}
					if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_given_names))) {
						ls_given_names = "";
					}
					if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_pref_title))) {
						ls_pref_title = "";
					}
					// Joins the parts as title, given names, surname with single spaces. Empty
					// parts still leave their spaces: title T, given G and a null surname give "T
					// G ".
					ls_customer_name = ls_pref_title + new Sybase.PowerBuilder.PBString(" ") + ls_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_surname;
				}
				lo_created_details.customer_name = ls_customer_name;

				ls_fname = "";
				
				// Resets the facility arrays to empty so that facilities fetched for the previous
				// request are not searched for this one.
				la_fname.AssignFrom(la_faddress);
				la_ftype.AssignFrom(la_faddress);
				la_address_id.AssignFrom(la_facility_id);
				// Get all the facilities
				Sybase.PowerBuilder.IPBValue[] __arg_8 = { ll_request_id };
				// Opened, read to the end and closed again for each request, on lt_carm, while the
				// outer cursor stays open on sqlca.
				curr_facility = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"select facility_name,facility_type,sr_req_facilities.address_id from sr_req_facilities,sr_new_facility    where sr_req_facilities.facility_id = sr_new_facility.facility_id    and sr_req_facilities.request_id = ",
" "}, __arg_8, lt_carm);
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_facility);
				
				do {
					Sybase.PowerBuilder.IPBValue[] __arg_9 = { ls_fname, ls_ftype, ll_faddress_id };

			      Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_facility, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long}, __arg_9);
					ls_fname = (Sybase.PowerBuilder.PBString) __arg_9[0];
					ls_ftype = (Sybase.PowerBuilder.PBString) __arg_9[1];
					ll_faddress_id = (Sybase.PowerBuilder.PBLong) __arg_9[2];
							
					// Only fetched rows are stored; the final no-row fetch ends the loop without
					// adding anything.
					if ((bool) (lt_carm.SQLCode == (Sybase.PowerBuilder.PBLong) (int.Parse("0"))))
					{
						// f is the position each facility's name, type and address id are stored
						// at, so the three arrays stay aligned index by index.
						f++;
						la_fname[la_fname.Extend((int) f)] = ls_fname;
						la_ftype[la_ftype.Extend((int) f)] = ls_ftype;
						la_address_id[la_address_id.Extend((int) f)] = ll_faddress_id;
					}
				} while((bool) (lt_carm.SQLCode == (Sybase.PowerBuilder.PBLong) (int.Parse("0"))));
				// The facility cursor is closed before the next outer fetch declares and opens it
				// again.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_facility);
				
				// The search only runs when at least one facility address id was stored for this
				// request.
				if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)la_address_id) > (Sybase.PowerBuilder.PBLong) (int.Parse("0"))))
				{
					// When the request has no location of its own, the first facility with a
					// positive address_id supplies both the address and the facility name. For
					// example, ids 0 and 57 pick the second facility and set ll_address_id to 57.
					if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ll_address_id) | ll_address_id == (Sybase.PowerBuilder.PBLong) (int.Parse("0"))))
					{
						f = (Sybase.PowerBuilder.PBLong) (int.Parse("1"));
						while (((bool) (f <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)la_address_id))))
						{
							ll_faddress_id = (Sybase.PowerBuilder.PBLong) la_address_id[f];
							if (((bool) (ll_faddress_id > (Sybase.PowerBuilder.PBLong) (int.Parse("0")))))
							{
								ls_fname = (Sybase.PowerBuilder.PBString) la_fname[f];
								ll_address_id = ll_faddress_id;
								break;
							}
							f++;
						}
					}
					else {
						// When the request has a location, the name is taken from the first
						// facility at that same address, if any facility matches.
						f = (Sybase.PowerBuilder.PBLong) (int.Parse("1"));
						while (((bool) (f <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)la_address_id))))
						{
							ll_faddress_id = (Sybase.PowerBuilder.PBLong) la_address_id[f];
							if (((bool) (ll_faddress_id == ll_address_id)))
							{
								ls_fname = (Sybase.PowerBuilder.PBString) la_fname[f];
								break;
							}
							f++;
						}
					}
				}
				
				// Value Null entries
				if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_fname)))
				{
					// A null facility name becomes empty, so the test below does not prefix
					// anything.
					ls_fname = "";
				}
				
				// get address if any
				ls_location_address = "";
				
				// Only a non-null, nonzero address id is looked up; otherwise location_address
				// stays empty unless a facility name is added below.
				if (!((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ll_address_id) | ll_address_id == (Sybase.PowerBuilder.PBLong) (int.Parse("0")))))
				{
					ls_house_no = "";
					ls_house_no_suffix = "";
					ls_street_name = "";
					ls_type_name = "";
					ls_locality_name = "";
					Sybase.PowerBuilder.IPBValue[] __arg_10 = { ls_house_no, ls_house_no_suffix, ls_street_name, ls_type_name, ls_locality_name };
				    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ll_address_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ll_address_id}, __arg_10, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lt_carm);
					ls_house_no = (Sybase.PowerBuilder.PBString) __arg_10[0];
					ls_house_no_suffix = (Sybase.PowerBuilder.PBString) __arg_10[1];
					ls_street_name = (Sybase.PowerBuilder.PBString) __arg_10[2];
					ls_type_name = (Sybase.PowerBuilder.PBString) __arg_10[3];
					ls_locality_name = (Sybase.PowerBuilder.PBString) __arg_10[4];

					// Null parts are blanked so the concatenation below does not become null.
					// house_number is not blanked here.
					if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_house_no_suffix))) {
						ls_house_no_suffix = "";
					}
					if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_street_name))) {
						ls_street_name = "";
					}
					if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_type_name))) {
						ls_type_name = "";
					}
					if (((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_locality_name))) {
						ls_locality_name = "";
					}
					// A suffix replaces the house number when it is non-empty and differs from it,
					// ignoring case. House "12" with suffix "12A" gives "12A"; suffix "12" or an
					// empty suffix keeps "12".
					if (!((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) ls_house_no_suffix) | ls_house_no_suffix == new Sybase.PowerBuilder.PBString("") | Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_house_no) == Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_house_no_suffix))))
					{
						ls_house_no = ls_house_no_suffix;
					}
					
					// The parts are joined with single spaces, for example "12A High Street
					// Northside".
					ls_location_address = ls_house_no + new Sybase.PowerBuilder.PBString(" ") + ls_street_name + new Sybase.PowerBuilder.PBString(" ") + ls_type_name + new Sybase.PowerBuilder.PBString(" ") + ls_locality_name;
				}
				
				if (!((bool) (ls_fname != new Sybase.PowerBuilder.PBString(""))))
				{
				}
				else {
					// The facility name goes in front, as in "Depot, 12A High Street Northside".
					// If there is no address, the result is just "Depot, ".
					ls_location_address = ls_fname + new Sybase.PowerBuilder.PBString(", ") + ls_location_address;
				}
				lo_created_details.location_address = ls_location_address;
				
				// Stores a clone at position ll_count, because lo_created_details is refilled for
				// the next row.
				lo_created_list.requests_created_dets[lo_created_list.requests_created_dets.Extend((int) ll_count)] = (c__requests_created_details) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) lo_created_details);
			}
		} while((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (int.Parse("0"))));
		// The outer cursor is closed and lt_carm disconnected only after every row has been read.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr);
		Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_carm);
		
		// ls_message_text still holds the login check's message at this point; sqlca is
		// disconnected only when that message contains "database".
		i = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_message_text, new Sybase.PowerBuilder.PBString("database"));
		if (((bool) (i == (Sybase.PowerBuilder.PBLong) (int.Parse("0")))))
		{
		}
		else {
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		// On the success path only the list of details is filled here; ws_status and ws_message
		// are set only on the early returns above.
		return lo_created_list;
	}
}
