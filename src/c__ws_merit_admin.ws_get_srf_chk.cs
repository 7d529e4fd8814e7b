public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject
{
	#region Definitions
	#endregion

	#region Constructors
	#endregion

	#region Destructor

	#endregion

	#region Events

	#endregion

	#region Methods
	/// <summary>
	/// Builds the mandatory-field profile for one service request. It checks the login, reads the
	/// request-type and optional function configuration, and derives the provider address flags and
	/// the per-field required flags. It then collects the officer positions from the request
	/// profile. Everything goes into the single lstr_mandatory object that is returned. The
	/// configuration reads use the local helpers SelectInto and FetchInto, which run against the
	/// application's sqlca. A failed login returns early with only the status and the message set.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_srf_chk", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__request_mandatory_fields ws_get_srf_chk(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code)
	{
		Sybase.PowerBuilder.PBLong status = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong count_no = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong ll_idx = Sybase.PowerBuilder.PBLong.DefaultValue; 
			Sybase.PowerBuilder.PBLong cc = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong c = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong lc_pos = Sybase.PowerBuilder.PBLong.DefaultValue; 
			Sybase.PowerBuilder.PBLong ll_po_pos = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
			// s holds 30 one-character fallback codes, indexed 1 to 30, filled from the
			// "highlights" setting further down. It is consulted only when a configured field code
			// is neither "M" nor "N".
			Sybase.PowerBuilder.PBString ls_value = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString ls_char = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBBoundedStringArray s = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 30 }));
			Sybase.PowerBuilder.PBString need_provider = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString need_function = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString count_only = Sybase.PowerBuilder.PBString.DefaultValue; 
			Sybase.PowerBuilder.PBString oride_ind = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString weekend_ind = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString schedule_ind = Sybase.PowerBuilder.PBString.DefaultValue; 
			Sybase.PowerBuilder.PBString lc_service_code = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString lc_request_code = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString lc_function_code = Sybase.PowerBuilder.PBString.DefaultValue; 
			// la_fields receives the 29 field_NN columns of sr_req_fields. Position n holds column
			// field_n, so index 21 means field_21.
			Sybase.PowerBuilder.PBString ls_tmp_fc = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBUnboundedStringArray la_fields = new Sybase.PowerBuilder.PBUnboundedStringArray(); Sybase.PowerBuilder.PBString atype_ind = Sybase.PowerBuilder.PBString.DefaultValue; 
			Sybase.PowerBuilder.PBString highlights = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString fnct_count_only = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString fnct_oride = Sybase.PowerBuilder.PBString.DefaultValue; 
			Sybase.PowerBuilder.PBString location_address = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString customer_address = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString facility = Sybase.PowerBuilder.PBString.DefaultValue; 
			Sybase.PowerBuilder.PBString action_reqd = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString officer_name = Sybase.PowerBuilder.PBString.DefaultValue; 
			Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue; Sybase.PowerBuilder.PBBoolean found_match_ind = Sybase.PowerBuilder.PBBoolean.DefaultValue; 
			c__login_result lstr_login = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)); 
			// lstr_mandatory is the result object. Any flag that a branch below does not assign
			// keeps the value it had when created.
			c__request_mandatory_fields lstr_mandatory = (c__request_mandatory_fields) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_mandatory_fields)); 
			// Each cursor is built only inside the branch that uses it. That branch opens it,
			// fetches until SQLCode is non-zero and closes it before moving on.
			Sybase.PowerBuilder.DB.DBCursor adhoc_count = null; Sybase.PowerBuilder.DB.DBCursor the_cursor = null; Sybase.PowerBuilder.DB.DBCursor match_cursor = null; Sybase.PowerBuilder.DB.DBCursor the_cursor2 = null;
			// sql_values is rebuilt before every SelectInto and FetchInto call from the current
			// locals. Results are read back from it by position right after each call, so the
			// array order must match the column order in the SQL.
			Sybase.PowerBuilder.IPBValue[] sql_values = null;
		// The login check supplies validated, ws_status and ws_message. The message is kept
		// because its text decides, at the end of the method, whether PBSQL.Stop is called.
		lstr_login = (c__login_result) Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) c__f_check_login.f_check_login(user_id, password));
		validated = lstr_login.validated; status = lstr_login.ws_status; ws_message = lstr_login.ws_message; 
		// On a failed login no configuration is read. The caller gets a result with only ws_status
		// and ws_message filled.
		if((bool) (validated == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			lstr_mandatory.ws_status = status; lstr_mandatory.ws_message = ws_message; return lstr_mandatory; 
		}
		// sr_parameters is queried with no where clause. The three columns are bound in order to
		// schedule_ind, atype_ind and weekend_ind.
		sql_values = new Sybase.PowerBuilder.IPBValue[] { schedule_ind, atype_ind, weekend_ind };
		SelectInto(new string[] { "select wb_ntype,wb_atype,wb_ltype " + "    from sr_parameters " }, null, sql_values);
		schedule_ind = (Sybase.PowerBuilder.PBString) sql_values[0]; atype_ind = (Sybase.PowerBuilder.PBString) sql_values[1]; weekend_ind = (Sybase.PowerBuilder.PBString) sql_values[2];
		// A null weekend_ind or atype_ind is turned into an empty string, so these locals never
		// stay null after this point.
		if((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(weekend_ind))
		{
			weekend_ind = new Sybase.PowerBuilder.PBString("");
		}
		if((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(atype_ind))
		{
			atype_ind = new Sybase.PowerBuilder.PBString("");
		}
		// These copies are the values bound as SQL input parameters in the statements below.
		lc_service_code = service_code;
		lc_request_code = request_code;
		lc_function_code = function_code;

		// SQL text is passed as fragments, and each input value is bound between two consecutive
		// fragments. Here service_code follows the first fragment and request_code follows the
		// second. The request-level need_provider, need_function and count_only come from this
		// row.
		sql_values = new Sybase.PowerBuilder.IPBValue[] { need_provider, need_function, count_only };
		SelectInto(new string[] {
			"select need_provider,need_function,count_only " + "    from sr_request_types " + "   where service_code = ",
			"    and request_code = ",
			" " }, new Sybase.PowerBuilder.IPBValue[] {
			lc_service_code, lc_request_code }, sql_values);
		need_provider = (Sybase.PowerBuilder.PBString) sql_values[0]; need_function = (Sybase.PowerBuilder.PBString) sql_values[1]; count_only = (Sybase.PowerBuilder.PBString) sql_values[2];
		// need_function is reported only when the caller gave no function code (null or empty) and
		// the request type demands one with "Y". A single space counts as no function code in the
		// next test, but not in this one.
		if(((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(function_code)) || (bool) (function_code == new Sybase.PowerBuilder.PBString("")))
		{
			if((bool) (need_function == new Sybase.PowerBuilder.PBString("Y")))
			{
				lstr_mandatory.need_function = new Sybase.PowerBuilder.PBString("Y");
			}
		}
		// With no usable function code (null, "" or " "), no function-level override applies. The
		// request-level need_provider and count_only stay in force.
		if((((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(function_code)) || (bool) (function_code == new Sybase.PowerBuilder.PBString(""))) || (bool) (function_code == new Sybase.PowerBuilder.PBString(" ")))
		{
			oride_ind = new Sybase.PowerBuilder.PBString("N");
			fnct_oride = new Sybase.PowerBuilder.PBString("N");
		}
		else
		{
			// The function-level row can supply its own need_provider and oride_ind. Its count
			// flag goes into fnct_count_only, kept apart from the request-level count_only for the
			// officer step.
			sql_values = new Sybase.PowerBuilder.IPBValue[] { need_provider, oride_ind, fnct_count_only };
			SelectInto(new string[] {
				"select need_provider,oride_ind,count_only " + "    from sr_request_fncts " + "   where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				" " }, new Sybase.PowerBuilder.IPBValue[] {
				lc_service_code, lc_request_code, lc_function_code }, sql_values);
			need_provider = (Sybase.PowerBuilder.PBString) sql_values[0]; oride_ind = (Sybase.PowerBuilder.PBString) sql_values[1]; fnct_count_only = (Sybase.PowerBuilder.PBString) sql_values[2];
			// oride_ind is normalised and fnct_oride assigned only when the function row was found
			// (SQLCode 0). Otherwise neither is set in this block.
			if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
			{
				// A null or empty override code is treated as "N".
				if((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(oride_ind) | (oride_ind == new Sybase.PowerBuilder.PBString(""))))
				{
					oride_ind = new Sybase.PowerBuilder.PBString("N");
				}
				// Only an exact "Y" turns the override on. Any other code, such as "y" or "X",
				// gives fnct_oride "N".
				if((bool) (oride_ind == new Sybase.PowerBuilder.PBString("Y")))
				{
					fnct_oride = new Sybase.PowerBuilder.PBString("Y");
				}
				else
				{
					fnct_oride = new Sybase.PowerBuilder.PBString("N");
				}
			}
		}
		// Without an override, need_provider is read again from sr_request_types. This replaces
		// any value the function row supplied, so the function's need_provider counts only when
		// its oride_ind is "Y".
		if((bool) (fnct_oride == new Sybase.PowerBuilder.PBString("N")))
		{
			sql_values = new Sybase.PowerBuilder.IPBValue[] { need_provider };
			SelectInto(new string[] {
				"select need_provider " + "    from sr_request_types " + "   where service_code = ",
				"    and request_code = ",
				" " }, new Sybase.PowerBuilder.IPBValue[] {
				lc_service_code, lc_request_code }, sql_values);
			need_provider = (Sybase.PowerBuilder.PBString) sql_values[0];
		}
		// need_provider maps to three flags (location, customer, facility). D gives Y/Y/Y, Y gives
		// Y/N/N, C gives N/Y/N, E gives N/N/Y, B gives Y/Y/N, F gives Y/N/Y and G gives N/Y/Y. Any
		// other code, including null, leaves all three unassigned here.
		if((bool) (need_provider == new Sybase.PowerBuilder.PBString("D")))
		{
			location_address = new Sybase.PowerBuilder.PBString("Y"); customer_address = new Sybase.PowerBuilder.PBString("Y"); facility = new Sybase.PowerBuilder.PBString("Y"); 
		}
		else
		{
			// "Y" asks for the location address alone.
			if((bool) (need_provider == new Sybase.PowerBuilder.PBString("Y")))
			{
				location_address = new Sybase.PowerBuilder.PBString("Y"); customer_address = new Sybase.PowerBuilder.PBString("N"); facility = new Sybase.PowerBuilder.PBString("N"); 
			}
			else
			{
				// "C" asks for the customer address alone.
				if((bool) (need_provider == new Sybase.PowerBuilder.PBString("C")))
				{
					location_address = new Sybase.PowerBuilder.PBString("N"); customer_address = new Sybase.PowerBuilder.PBString("Y"); 
					facility = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					// "E" asks for the facility alone.
					if((bool) (need_provider == new Sybase.PowerBuilder.PBString("E")))
					{
						location_address = new Sybase.PowerBuilder.PBString("N"); customer_address = new Sybase.PowerBuilder.PBString("N"); 
						facility = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						// "B" combines location and customer address without facility.
						if((bool) (need_provider == new Sybase.PowerBuilder.PBString("B")))
						{
							location_address = new Sybase.PowerBuilder.PBString("Y"); customer_address = new Sybase.PowerBuilder.PBString("Y"); 
							facility = new Sybase.PowerBuilder.PBString("N");
						}
						else
						{
							// "F" combines location address and facility without customer address.
							if((bool) (need_provider == new Sybase.PowerBuilder.PBString("F")))
							{
								location_address = new Sybase.PowerBuilder.PBString("Y"); customer_address = new Sybase.PowerBuilder.PBString("N"); 
								facility = new Sybase.PowerBuilder.PBString("Y");
							}
							else
							{
								// "G" combines customer address and facility. There is no final
								// else, so unknown codes fall through with no flags set.
								if((bool) (need_provider == new Sybase.PowerBuilder.PBString("G")))
								{
									location_address = new Sybase.PowerBuilder.PBString("N"); customer_address = new Sybase.PowerBuilder.PBString("Y"); 
									facility = new Sybase.PowerBuilder.PBString("Y");
								}
							}
						}
					}
				}
			}
		}
		// The three provider flags are copied to the result even when none of the codes above
		// matched.
		lstr_mandatory.location_address = location_address; lstr_mandatory.customer_address = customer_address; lstr_mandatory.facility = facility;
		// The field configuration row is chosen by function code only when the override is "Y".
		// Otherwise the empty string selects the request-level row in sr_req_fields.
		if((bool) (oride_ind == new Sybase.PowerBuilder.PBString("Y")))
		{
			ls_tmp_fc = function_code;
		}
		else
		{
			ls_tmp_fc = new Sybase.PowerBuilder.PBString("");
		}

		// The fallback codes come from the INI value "highlights" in section "application", with
		// "" as the default. Its first 30 characters map to s[1] to s[30].
		highlights = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("application"), new Sybase.PowerBuilder.PBString("highlights"), new Sybase.PowerBuilder.PBString(""));
		ll_idx = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		// With no highlights setting, every fallback is "N". Any field whose configured code is
		// neither "M" nor "N" then resolves to not required.
		if((bool) (highlights == new Sybase.PowerBuilder.PBString("")))
		{
			// The index is incremented before the assignment, so it runs from 1 to 30 and matches
			// the array bounds of s.
			while((bool) (ll_idx < (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(30)))
			{
				ll_idx += (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
				ls_char = new Sybase.PowerBuilder.PBString("N");
				s[ll_idx] = ls_char;
			}
		}
		else
		{
			// Each position takes one character of the setting. For highlights "MNM", s[1]="M",
			// s[2]="N" and s[3]="M". Positions past the end of the string get the empty string
			// that Mid returns there.
			while((bool) (ll_idx < (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(30)))
			{
				ll_idx += (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
				ls_char = Sybase.PowerBuilder.PBSystemFunctions.Mid(highlights, ll_idx, (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1));
				s[ll_idx] = ls_char;
			}
		}

		// Extend(field_no) supplies the index, so la_fields has an element at each position 1 to
		// 29 before it is bound as an output.
		sql_values = new Sybase.PowerBuilder.IPBValue[29];
		for(int field_no = 1; field_no <= 29; field_no++)
		{
			sql_values[field_no - 1] = (Sybase.PowerBuilder.IPBValue) la_fields[la_fields.Extend(field_no)];
		}
		// The 29 columns are bound in order to output slots 0 to 28. The third input is ls_tmp_fc,
		// not the caller's function code.
		SelectInto(new string[] {
			"select field_01,field_02,field_03,field_04,field_05,field_06,field_07," + "   field_08,field_09,field_10,field_11,field_12,field_13,field_14," + "   field_15,field_16,field_17,field_18,field_19,field_20,field_21," + "   field_22,field_23,field_24,field_25,field_26,field_27," + "   field_28,field_29 " + "    from sr_req_fields " + "   WHERE service_code = ",
			"    AND request_code = ",
			"    AND function_code = ",
			" " }, new Sybase.PowerBuilder.IPBValue[] {
			lc_service_code, lc_request_code, ls_tmp_fc }, sql_values);
		// The selected values are copied back into la_fields so that index n again holds field_n.
		for(int field_no = 1; field_no <= 29; field_no++)
		{
			la_fields[la_fields.Extend(field_no)] = (Sybase.PowerBuilder.PBString) sql_values[field_no - 1];
		}

		// Every field flag below follows the same three steps. A column code "M" gives "Y", a
		// column code "N" gives "N", and anything else (null, blank or another letter) defers to s
		// at the same index, where "M" gives "Y" and all else "N". For example, field_21 null and
		// highlights character 21 "M" gives refer_no "Y".
		if((bool) (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(la_fields) > (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
		{
			// field_21 drives refer_no.
			ls_value = (Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(21)];
			if((bool) (ls_value == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.refer_no = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) (ls_value == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.refer_no = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(21)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.refer_no = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.refer_no = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_28 drives request_type.
			ls_value = (Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(28)];
			if((bool) (ls_value == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.request_type = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) (ls_value == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.request_type = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(28)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.request_type = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.request_type = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_13 drives request_description.
			ls_value = (Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(13)];
			if((bool) (ls_value == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.request_description = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) (ls_value == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.request_description = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(13)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.request_description = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.request_description = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// From here the column value is compared in place instead of through ls_value, with
			// the same three-step rule. field_01 drives surname.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.surname = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.surname = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.surname = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.surname = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_02 drives given_name.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(2)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.given_name = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(2)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.given_name = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(2)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.given_name = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.given_name = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_04 drives pref_title.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(4)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.pref_title = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(4)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.pref_title = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(4)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.pref_title = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.pref_title = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_05 drives telephone.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(5)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.telephone = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(5)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.telephone = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(5)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.telephone = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.telephone = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_06 drives name_type.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(6)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.name_type = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(6)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.name_type = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(6)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.name_type = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.name_type = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_22 drives work_phone.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(22)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.work_phone = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(22)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.work_phone = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(22)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.work_phone = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.work_phone = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_23 drives mobile_no.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(23)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.mobile_no = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(23)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.mobile_no = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(23)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.mobile_no = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.mobile_no = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_24 drives fax.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(24)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.fax = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(24)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.fax = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(24)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.fax = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.fax = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_25 drives email_address.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(25)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.email_address = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(25)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.email_address = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(25)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.email_address = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.email_address = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_26 drives company_name.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(26)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.company_name = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(26)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.company_name = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(26)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.company_name = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.company_name = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_07 drives house_no.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(7)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.house_no = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(7)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.house_no = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(7)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.house_no = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.house_no = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_08 drives house_suffix.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(8)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.house_suffix = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(8)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.house_suffix = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(8)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.house_suffix = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.house_suffix = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_09 drives street_name.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(9)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.street_name = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(9)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.street_name = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(9)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.street_name = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.street_name = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_10 drives street_type.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(10)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.street_type = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(10)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.street_type = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(10)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.street_type = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.street_type = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_11 drives locality.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(11)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.locality = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(11)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.locality = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(11)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.locality = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.locality = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// field_12 drives address_description.
			if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(12)] == new Sybase.PowerBuilder.PBString("M")))
			{
				lstr_mandatory.address_description = new Sybase.PowerBuilder.PBString("Y");
			}
			else
			{
				if((bool) ((Sybase.PowerBuilder.PBString) la_fields[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(12)] == new Sybase.PowerBuilder.PBString("N")))
				{
					lstr_mandatory.address_description = new Sybase.PowerBuilder.PBString("N");
				}
				else
				{
					if((bool) ((Sybase.PowerBuilder.PBString) s[(Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(12)] == new Sybase.PowerBuilder.PBString("M")))
					{
						lstr_mandatory.address_description = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						lstr_mandatory.address_description = new Sybase.PowerBuilder.PBString("N");
					}
				}
			}

			// cc counts officer entries appended by the first cursor of each branch. c then takes
			// that count, and later serves as the scan index in the merge loop.
			cc = new Sybase.PowerBuilder.PBInt(0); c = new Sybase.PowerBuilder.PBInt(0);
			// The officer list uses function-level profile rows and fnct_count_only when the
			// override is "Y". Otherwise it uses request-level rows, where function_code is blank
			// or null, together with count_only. Both branches follow the same two-cursor pattern.
			if((bool) (oride_ind == new Sybase.PowerBuilder.PBString("Y")))
			{
				// A count-only function sets adhoc_count to 0 and count_only to true. No cursor is
				// opened, so officer_det gets no entries.
				if((bool) (fnct_count_only == new Sybase.PowerBuilder.PBString("Y")))
				{
					lstr_mandatory.adhoc_count = new Sybase.PowerBuilder.PBInt(0);
					lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(true);
				}
				else
				{
					// The first cursor takes profile rows at after_pos_no 0 that are not fasttrack
					// "Y" and whose weekend_ind column is the literal 'K'. Each row becomes an
					// entry labelled "Adhoc Officer".
					adhoc_count = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] {
						"   select position_no,v.assign_name " + "   from sr_req_profile p left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code " + "   where service_code = ",
						"    and request_code = ",
						"    and function_code = ",
						"    and after_pos_no = 0 " + "   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + "  and weekend_ind = 'K' " }, new Sybase.PowerBuilder.IPBValue[] {
						lc_service_code, lc_request_code, lc_function_code }, c__traveller.GetCurrentApplication().sqlca);

					// The do-while loop fetches until SQLCode is non-zero, which is 100 at the end
					// of the rows and negative on an error. Entries are added only on SQLCode 0,
					// so the last fetch, the one that fails, adds nothing.
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, adhoc_count);
					do
					{
						sql_values = new Sybase.PowerBuilder.IPBValue[] { lc_pos, action_reqd };
						FetchInto(adhoc_count, sql_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String });
						// position_no is fetched as Long and assign_name as String, in the order
						// of the type array passed to FetchInto.
						lc_pos = (Sybase.PowerBuilder.PBLong) sql_values[0]; action_reqd = (Sybase.PowerBuilder.PBString) sql_values[1];

						if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
						{
							// cc is incremented first, so entries start at index 1. The three
							// assignments that follow write to the same element, each calling
							// Extend(cc).
							cc += (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
							((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).position_no = lc_pos;
							((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).action_reqd = action_reqd;
							((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).officer = new Sybase.PowerBuilder.PBString("Adhoc Officer");
						}
					} while((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)));

					// The cursor is closed before the second cursor is built, which reuses lc_pos
					// and action_reqd.
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, adhoc_count);

					// A count-only code of "S" always gives count_only false. Otherwise count_only
					// is false when at least one row was appended and true when none were. For
					// example, a code of "N" with zero rows gives true.
					c = cc;
					if((bool) (fnct_count_only == new Sybase.PowerBuilder.PBString("S")))
					{
						lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(false);
					}
					else
					{
						if((bool) (c > (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
						{
							lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(false);
						}
						else
						{
							lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(true);
						}
					}

					// These values are reset before the merge pass. Entries appended there take
					// their index from UpperBound, not from cc.
					lc_pos = new Sybase.PowerBuilder.PBInt(0);
					action_reqd = new Sybase.PowerBuilder.PBString("");
					cc = new Sybase.PowerBuilder.PBInt(0);
					
					// The second cursor applies the same filters but selects prompt_for_time codes
					// A, D or C instead of weekend_ind 'K'. It also joins sr_responsible to build
					// officer_name as given names, a space, then surname, with ISNULL turning a
					// missing part into ''. Given names "Ann" with no surname give "Ann ".
					the_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[] {
						"   select position_no,v.assign_name,'officer_name' = " + "ISNULL (sr_responsible.given_names,'')+ ' ' + ISNULL (sr_responsible.surname,'')" + "   from sr_req_profile p " + "   left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code " + "   left outer join sr_responsible on p.responsible_code = sr_responsible.responsible_code " + "   where service_code = ",
						"    and request_code = ",
						"    and function_code = ",
						"    and after_pos_no = 0 " + "   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + "  and prompt_for_time in ('A','D','C')" }, new Sybase.PowerBuilder.IPBValue[] {
						lc_service_code, lc_request_code, lc_function_code }, c__traveller.GetCurrentApplication().sqlca);

					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, the_cursor);
					do
					{
						sql_values = new Sybase.PowerBuilder.IPBValue[] { lc_pos, action_reqd, officer_name };
						FetchInto(the_cursor, sql_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String });
						lc_pos = (Sybase.PowerBuilder.PBLong) sql_values[0]; action_reqd = (Sybase.PowerBuilder.PBString) sql_values[1]; officer_name = (Sybase.PowerBuilder.PBString) sql_values[2];

						if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
						{
							// Each fetched row is merged into officer_det by position_no. Matching
							// entries get prompt_for_time "Y", and an unmatched position is
							// appended as a new entry.
							found_match_ind = new Sybase.PowerBuilder.PBBoolean(false);

							if((bool) (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det) > (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
							{
								
								// The scan does not stop at the first match. Every entry with the
								// same position_no is flagged, and c is overwritten as the scan
								// index.
								for(c = new Sybase.PowerBuilder.PBInt(1); (bool) (c <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det)); c += (Sybase.PowerBuilder.PBLong) 1)
								{
									ll_po_pos = ((c__adhoc_officer_input) lstr_mandatory.officer_det[c]).position_no;

									if((bool) (ll_po_pos == lc_pos))
									{
										((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) c)]).prompt_for_time = new Sybase.PowerBuilder.PBString("Y");
										found_match_ind = new Sybase.PowerBuilder.PBBoolean(true);
									}
								}

								// For example, suppose the first cursor gave positions 10 and 20.
								// A second-cursor row for 20 flags entry 2, and a row for 30 is
								// appended as entry 3 with the responsible officer's name.
								if((bool) (found_match_ind == new Sybase.PowerBuilder.PBBoolean(false)))
								{
									
									// The new index is one past the current upper bound, so the
									// entry goes after the last existing one whatever cc holds.
									cc = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det) + (Sybase.PowerBuilder.PBLong) 1;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).position_no = lc_pos;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).action_reqd = action_reqd;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).officer = officer_name;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).prompt_for_time = new Sybase.PowerBuilder.PBString("Y");
								}

							}
							else
							{
							
								// With an empty list the upper bound is 0, so the row is appended
								// as entry 1 with prompt_for_time "Y".
								cc = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det) + (Sybase.PowerBuilder.PBLong) 1;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).position_no = lc_pos;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).action_reqd = action_reqd;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).officer = officer_name;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).prompt_for_time = new Sybase.PowerBuilder.PBString("Y");

							}
						}
					} while((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)));

					// The second cursor is closed here, after the last fetch has returned a
					// non-zero SQLCode.
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, the_cursor);
				}

				// The function-level count code is returned as stored, whether "Y", "S" or another
				// value, alongside the derived count_only flag.
				lstr_mandatory.count_only_flag_value = fnct_count_only;
			}
			else
			{
				// The request-level branch mirrors the function-level one, but it reads count_only
				// from sr_request_types and matches only profile rows with no function code.
				if((bool) (count_only == new Sybase.PowerBuilder.PBString("Y")))
				{
					lstr_mandatory.adhoc_count = new Sybase.PowerBuilder.PBInt(0);
					lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(true);
				}
				else
				{
					// Only service_code and request_code are bound here. A blank, single-space or
					// null function_code selects the request-level profile rows.
					match_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {
						"   select position_no,v.assign_name " + "   from sr_req_profile p left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code " + "   where service_code = ",
						"    and request_code = ",
						"    and (function_code = '' or function_code = ' ' or function_code is null)" + "   and after_pos_no = 0 " + "   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + "  and weekend_ind = 'K' " }, new Sybase.PowerBuilder.IPBValue[] {
						lc_service_code, lc_request_code }, c__traveller.GetCurrentApplication().sqlca);

					// Same fetch loop as the function-level branch: entries are appended on
					// SQLCode 0, and the loop ends at the first non-zero SQLCode.
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, match_cursor);
					do
					{
						sql_values = new Sybase.PowerBuilder.IPBValue[] { lc_pos, action_reqd };
						FetchInto(match_cursor, sql_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String });
						lc_pos = (Sybase.PowerBuilder.PBLong) sql_values[0]; action_reqd = (Sybase.PowerBuilder.PBString) sql_values[1];

						if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
						{
							// Entries start at index 1, and each is labelled "Adhoc Officer"
							// because this query does not select a responsible name.
							cc += (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
							((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).position_no = lc_pos;
							((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).action_reqd = action_reqd;
							((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).officer = new Sybase.PowerBuilder.PBString("Adhoc Officer");
						}
					} while((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)));

					// The match cursor is closed before the merge cursor is built.
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, match_cursor);

					// As in the function-level branch, "S" forces count_only false. Otherwise
					// count_only is set by whether any rows were appended.
					c = cc;
					if((bool) (count_only == new Sybase.PowerBuilder.PBString("S")))
					{
						lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(false);
					}
					else
					{
						if((bool) (c > (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
						{
							lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(false);
						}
						else
						{
							lstr_mandatory.count_only = new Sybase.PowerBuilder.PBBoolean(true);
						}
					}

					// These are reset before the merge pass, which computes new indexes from
					// UpperBound.
					lc_pos = new Sybase.PowerBuilder.PBInt(0);
					action_reqd = new Sybase.PowerBuilder.PBString("");
					cc = new Sybase.PowerBuilder.PBInt(0);
					
					// This cursor is the request-level counterpart of the function-level merge
					// cursor, with the same officer_name expression and prompt_for_time filter.
					the_cursor2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] {
						"   select position_no,v.assign_name,'officer_name' = " + "ISNULL (sr_responsible.given_names,'')+ ' ' + ISNULL (sr_responsible.surname,'')" + "   from sr_req_profile p " + "   left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code " + "   left outer join sr_responsible on p.responsible_code = sr_responsible.responsible_code " + "   where service_code = ",
						"    and request_code = ",
						"    and (function_code = '' or function_code = ' ' or function_code is null)" + "   and after_pos_no = 0 " + "   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + "  and prompt_for_time in ('A','D','C')" }, new Sybase.PowerBuilder.IPBValue[] {
						lc_service_code, lc_request_code }, c__traveller.GetCurrentApplication().sqlca);

					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, the_cursor2);
					do
					{
						sql_values = new Sybase.PowerBuilder.IPBValue[] { lc_pos, action_reqd, officer_name };
						FetchInto(the_cursor2, sql_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String });
						lc_pos = (Sybase.PowerBuilder.PBLong) sql_values[0]; action_reqd = (Sybase.PowerBuilder.PBString) sql_values[1]; officer_name = (Sybase.PowerBuilder.PBString) sql_values[2];

						// Each row flags every existing entry with the same position_no, or is
						// appended when none matches.
						if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
						{
							found_match_ind = new Sybase.PowerBuilder.PBBoolean(false);

							if((bool) (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det) > (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
							{
								
								// The full list is scanned, including entries appended earlier in
								// this same loop, so a position repeated in this cursor flags its
								// earlier entry instead of being appended twice.
								for(c = new Sybase.PowerBuilder.PBInt(1); (bool) (c <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det)); c += (Sybase.PowerBuilder.PBLong) 1)
								{
									ll_po_pos = ((c__adhoc_officer_input) lstr_mandatory.officer_det[c]).position_no;

									if((bool) (ll_po_pos == lc_pos))
									{
										((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) c)]).prompt_for_time = new Sybase.PowerBuilder.PBString("Y");
										found_match_ind = new Sybase.PowerBuilder.PBBoolean(true);
									}
								}

								// Only an unmatched position is appended, carrying the responsible
								// officer's name rather than "Adhoc Officer".
								if((bool) (found_match_ind == new Sybase.PowerBuilder.PBBoolean(false)))
								{
									
									cc = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det) + (Sybase.PowerBuilder.PBLong) 1;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).position_no = lc_pos;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).action_reqd = action_reqd;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).officer = officer_name;
									((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).prompt_for_time = new Sybase.PowerBuilder.PBString("Y");
								}

							}
							else
							{
							
								// With officer_det still empty, the upper bound is 0 and the row
								// becomes entry 1.
								cc = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_mandatory.officer_det) + (Sybase.PowerBuilder.PBLong) 1;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).position_no = lc_pos;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).action_reqd = action_reqd;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).officer = officer_name;
								((c__adhoc_officer_input) lstr_mandatory.officer_det[lstr_mandatory.officer_det.Extend((int) cc)]).prompt_for_time = new Sybase.PowerBuilder.PBString("Y");

							}
						}
					} while((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)));

					// The second request-level cursor is closed here, after its last fetch.
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, the_cursor2);
				}

				// The request-level count code is returned as stored from sr_request_types.
				lstr_mandatory.count_only_flag_value = count_only;
			}
		}

		// Pos returns 0 when "database" does not occur in the login message. PBSQL.Stop is called
		// on sqlca only in that case.
		count_no = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
		if((bool) (count_no == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		// The result carries the login status and message, the provider flags, the field flags and
		// the officer list built above.
		return lstr_mandatory;

		// Builds one DBOutputVarInfo per output column, each constructed with false. SelectInto
		// and FetchInto both use it to size their statements.
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] OutputVarInfo(int count)
		{
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[count];
			for(int n = 0; n < count; n++)
			{
				info[n] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			}
			return info;
		}

		// Runs a single-row select. The SQL fragments and inputs form the statement, and the
		// outputs are filled in place. Every output is typed String, so callers cast the slots
		// back to PBString.
		void SelectInto(string[] sql, Sybase.PowerBuilder.IPBValue[] inputs, Sybase.PowerBuilder.IPBValue[] outputs)
		{
			Sybase.PowerBuilder.PBDataType[] types = new Sybase.PowerBuilder.PBDataType[outputs.Length];
			for(int n = 0; n < types.Length; n++)
			{
				types[n] = Sybase.PowerBuilder.PBDataType.String;
			}
			Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(sql, inputs), OutputVarInfo(outputs.Length));
			// The select runs against the application's sqlca. Callers read SQLCode from that same
			// object to tell whether a row was found.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, statement, inputs, outputs, types, c__traveller.GetCurrentApplication().sqlca);
		}

		// Fetches the next row of an open cursor into outputs, using the per-column types the
		// caller passes. For example, Long for position_no and String for the names. The loops
		// stop on the SQLCode this call leaves in sqlca.
		void FetchInto(Sybase.PowerBuilder.DB.DBCursor cursor, Sybase.PowerBuilder.IPBValue[] outputs, Sybase.PowerBuilder.PBDataType[] types)
		{
			Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(OutputVarInfo(outputs.Length), Sybase.PowerBuilder.DB.DBFetchDirection.Next);
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor, statement, types, outputs);
		}
	}
	#endregion

}
