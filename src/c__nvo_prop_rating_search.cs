using Sybase.PowerBuilder;

public partial class c__nvo_prop_rating_search : Sybase.PowerBuilder.PBNonVisualObject
  {
	[Sybase.PowerBuilder.PBFunctionAttribute("of_retrieve", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__name_search_result of_retrieve(c__name_search a_name_search)
	{
		Sybase.PowerBuilder.PBBoolean lb_prop;
		c__name_search_result retval_c__name_search_result;
		
		c__name_search lst_params;
		retval_c__name_search_result = ((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search_result)) as c__name_search_result;
		/* Initialise local variables */
		lst_params = ((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search)) as c__name_search;
		/* Get the params into an instance variable and check if the ws_propertyrating is true */
		lst_params = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_name_search);
		ist_chk_name = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lst_params);
		lb_prop = lst_params.search_property_rating;
		istr_o_surname = ist_chk_name.surname;
		istr_o_given = ist_chk_name.given_names;
		istr_o_inits = ist_chk_name.initials;
		istr_o_title = ist_chk_name.pref_title;
		istr_o_company = ist_chk_name.company_name;
		istr_o_email = ist_chk_name.email_address;
		istr_o_phone = ist_chk_name.telephone;
		istr_o_mobile = ist_chk_name.mobile_no;
		istr_o_work_phone = ist_chk_name.work_phone;
		/* Check if there is a database error message to be returned */
		if( istr_db_error != "") {
			retval_c__name_search_result.ws_message = istr_db_error;
			retval_c__name_search_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(-1));
			return retval_c__name_search_result;
		}
		// Property systems are queried only when search_property_rating is false and no stored
		// database error was found above.
		if( lb_prop == new Sybase.PowerBuilder.PBBoolean(false)) {
			/* If we are rating against the property system first check if connection is possible */
			if( il_prop_connect == (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))) {
				Sybase.PowerBuilder.PBString lsType;
				lsType = istr_prop_type;
				/* Get the names from a given property application system */
				if( lsType == "P"/* Proclaim */) {
					// Proclaim gets ist_chk_name and the others get lst_params. Both are clones of
					// the same caller parameters.
					of_ret_proclaim(ist_chk_name);
				} else if( lsType == "M"/* Council Manager */) {
					of_ret_council_manager(lst_params);
				} else if( lsType == "L"/* Lynx */) {
					of_ret_lynx(lst_params);
				} else if( lsType == "B"/* Pathway */) {
					of_ret_pathway(lst_params);
				} else if( lsType == "D"/* Pathway, names and companies */) {
					// Pathway with names and companies runs the name lookup first, then the
					// company lookup, on the same parameters.
					of_ret_pathway_talvovex(lst_params);
					of_ret_pathway_talvovex_company(lst_params);
				} else if( lsType == "G") {
					of_ret_propgov(lst_params);
				} else if( lsType == "V" 
					|| lsType == "W"/* Authority */){
					of_ret_authority(lst_params);
				} else if( lsType == "X"/* MAGiQ */) {
					of_ret_magiq(lst_params);
				}
			} else {
				retval_c__name_search_result.ws_message = "Property System Names not returned, unable to connect to property database!";
			}
		}
		
		// The of_ret_ lookups return nothing here, so this result carries only the message and
		// status set above.
		return retval_c__name_search_result;
	}

	[Sybase.PowerBuilder.PBFunctionAttribute("of_ret_merit", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void of_ret_merit(c__name_search a_params)
	{
		Sybase.PowerBuilder.PBString ls_surname;
		Sybase.PowerBuilder.PBString ls_given;
		Sybase.PowerBuilder.PBString ls_phone;
		Sybase.PowerBuilder.PBString ls_email;
		Sybase.PowerBuilder.PBString ls_title;
		Sybase.PowerBuilder.PBString ls_inits;
		Sybase.PowerBuilder.PBString ls_company;
		Sybase.PowerBuilder.PBString ls_dc_mobile;
		Sybase.PowerBuilder.PBString ls_dc_work_phone;
		Sybase.PowerBuilder.PBString ls_dc_substitute;
		Sybase.PowerBuilder.PBString ls_sql;
		Sybase.PowerBuilder.PBString ls_where;
		Sybase.PowerBuilder.PBString ls_where_all;
		Sybase.PowerBuilder.PBString ls_search_str;
		c__name_search lst_params;
		
		lst_params  = ((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search)) as c__name_search;
		// Initialise local variables
		lst_params  = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_params);
		/* First build up the fields to be searched on */
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.surname) || lst_params.surname == "") {
			/* Surname is empty or null so we will set the variable to a empty string */
			ls_surname = "";
		} else {
			// Names are word-capitalised before quoting, so "smith" is searched as "Smith". Email
			// and phone values are used as entered.
			ls_surname = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lst_params.surname);
			ls_surname = of_fix_quotes(ls_surname);
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.given_names) || lst_params.given_names == "") {
			/* Given Names is empty or null so we will set the variable to a empty string */
			ls_given = "";
		} else {
			ls_given = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lst_params.given_names);
			ls_given = of_fix_quotes(ls_given);
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.initials) || lst_params.initials == "") {
			/* Initials is empty or null so we will set the variable to a empty string */
			ls_inits = "";
		} else {
			ls_inits = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lst_params.initials);
			ls_inits = of_fix_quotes(ls_inits);
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.pref_title) || lst_params.pref_title == "") {
			/* Title is empty or null so we will set the variable to a empty string */
			ls_title = "";
		} else {
			ls_title = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lst_params.pref_title);
			ls_title = of_fix_quotes(ls_title);
		}
		ls_phone = "";
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.company_name) || lst_params.company_name == "") {
			/* Field is empty or null so we will set the variable to a empty string */
			ls_company = "";
		} else {
			ls_company = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lst_params.company_name);
			ls_company = of_fix_quotes(ls_company);
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.email_address) || lst_params.email_address == "") {
			/* field is empty or null so we will set the variable to a empty string */
			ls_email = "";
		} else {
			ls_email = lst_params.email_address;
			ls_email = of_fix_quotes(ls_email);
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.telephone) || lst_params.telephone == "") {
			/* field is empty or null so we will set the variable to a empty string */
			ls_dc_substitute = "";
		} else {
			ls_dc_substitute = lst_params.telephone;
			ls_dc_substitute = of_fix_quotes(ls_dc_substitute);
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.mobile_no) || lst_params.mobile_no == "") {
			/* field is empty or null so we will set the variable to a empty string */
			ls_dc_mobile = "";
		} else {
			ls_dc_mobile = lst_params.mobile_no;
			ls_dc_mobile = of_fix_quotes(ls_dc_mobile);
		}
		if( Sybase.PowerBuilder.PBSystemFunctions.IsNull(lst_params.work_phone) || lst_params.work_phone == "") {
			/* field is empty or null so we will set the variable to a empty string */
			ls_dc_work_phone = "";
		} else {
			ls_dc_work_phone = lst_params.work_phone;
			ls_dc_work_phone = of_fix_quotes(ls_dc_work_phone);
		}
		ls_sql = @"SELECT  sr_new_name.name_id,sr_new_name.surname,sr_new_name.given_names," 
		+ @"sr_new_name.initials,sr_new_name.pref_title,sr_new_name.telephone," 
		+ @" sr_new_name.work_phone,sr_new_name.mobile_no,sr_new_name.fax_no, " 
		+ @"sr_new_name.responsible_code,sr_new_name.email_address,sr_new_name.company_name" 
		+ @" FROM sr_new_name WHERE ";
		ls_where_all = "";
		ls_where = "";
		// This NAME_CTR condition is always first and always ends in " AND ". Every later
		// condition also ends that way, so the trim below always has a suffix to remove.
		ls_where_all = ls_where_all + @"(NAME_CTR = 0 or NAME_CTR is null ) AND ";
		if( ls_surname  != "") {
			// On Oracle both sides are uppercased so surname, given name, company and email match
			// without regard to case. Elsewhere the database's own case rules decide.
			if( ib_oracle == new Sybase.PowerBuilder.PBBoolean(true)) {
				ls_where_all = ls_where_all + @"Upper(SURNAME) like " + @"Upper('" + ls_surname + @"%') AND ";
			} else {
				ls_where_all = ls_where_all + @"SURNAME like " + @"'" + ls_surname + @"%' AND ";
			}
		}
		if( ls_given  != "") {
			if( ib_oracle == new Sybase.PowerBuilder.PBBoolean(true)) {
				ls_where_all = ls_where_all + @"Upper(GIVEN_NAMES) like " + @"Upper('" + ls_given + @"%') AND ";
			} else {
				ls_where_all = ls_where_all + @"GIVEN_NAMES like " + @"'" + ls_given + @"%' AND ";
			}
		}
		if( ls_inits  != "") {
			// Initials and title are never uppercased, on any database.
			ls_where_all = ls_where_all + @"INITIALS like " + @"'" + ls_inits + @"%' AND ";
		}
		if( ls_title  != "") {
			ls_where_all = ls_where_all + @"PREF_TITLE like " + @"'" + ls_title + @"%' AND ";
		}
		if( ls_company  != "") {
			if( ib_oracle == new Sybase.PowerBuilder.PBBoolean(true)) {
				ls_where_all = ls_where_all + @"Upper(COMPANY_NAME) like " + @"Upper('" + ls_company + @"%') AND ";
			} else {
				ls_where_all = ls_where_all + @"COMPANY_NAME like " + @"'" + ls_company + @"%' AND ";
			}
		}
		if( ls_email  != "") {
			if( ib_oracle == new Sybase.PowerBuilder.PBBoolean(true)) {
				// Email has a leading wildcard and matches anywhere in the address. The name
				// fields only match as a prefix.
				ls_where_all = ls_where_all + @"Upper(EMAIL_ADDRESS) like " + @"Upper('%" + ls_email + @"%') AND ";
			} else {
				ls_where_all = ls_where_all + @"EMAIL_ADDRESS like " + @"'%" + ls_email + @"%' AND ";
			}
		}
		// Spaces are stripped from the stored numbers but not from the entered one. An entered
		// "0412 345" therefore only matches if typed as "0412345".
		if( ls_dc_substitute  != "") {
			// Each entered number is tried against all four phone columns. The telephone, mobile
			// and work phone inputs are ANDed, so a row must match every number given.
			ls_where_all = ls_where_all + @"(replace(TELEPHONE,' ','') like " + @"'" + ls_dc_substitute + @"%' OR " 
			+ @"replace(WORK_PHONE,' ','') like " + @"'" + ls_dc_substitute + @"%' OR " 
			+ @"replace(MOBILE_NO,' ','') like " + @"'" + ls_dc_substitute + @"%' OR " 
			+ @"replace(FAX_NO,' ','') like " + @"'" + ls_dc_substitute + @"%') AND ";
		}
		if( ls_dc_mobile  != "") {
			ls_where_all = ls_where_all + @"(replace(TELEPHONE,' ','') like " + @"'" + ls_dc_mobile + @"%' OR " 
			+ @"replace(WORK_PHONE,' ','') like " + @"'" + ls_dc_mobile + @"%' OR " 
			+ @"replace(MOBILE_NO,' ','') like " + @"'" + ls_dc_mobile + @"%' OR " 
			+ @"replace(FAX_NO,' ','') like " + @"'" + ls_dc_mobile + @"%') AND ";
		}
		if( ls_dc_work_phone  != "") {
			ls_where_all = ls_where_all + @"(replace(TELEPHONE,' ','') like " + @"'" + ls_dc_work_phone + @"%' OR " 
			+ @"replace(WORK_PHONE,' ','') like " + @"'" + ls_dc_work_phone + @"%' OR " 
			+ @"replace(MOBILE_NO,' ','') like " + @"'" + ls_dc_work_phone + @"%' OR " 
			+ @"replace(FAX_NO,' ','') like " + @"'" + ls_dc_work_phone + @"%') AND ";
		}
		// With every criterion empty, no query is built and ls_where stays empty. The NAME_CTR
		// condition alone would match every uncounted name.
		if( ls_surname == "" & ls_given == "" & ls_inits == "" & ls_title == "" 
			& ls_phone == ""
			& ls_company == ""
			& ls_dc_substitute == ""
			& ls_email == ""
			& ls_dc_mobile == ""
			& ls_dc_work_phone == "") {
			ls_search_str = "";
		} else {
			/* Get rid of the trailing AND */
			if( Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where_all, Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where_all) - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)), (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5))) == " AND ") {
				ls_search_str = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where_all, (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)), Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where_all) - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)));
			} else {
				ls_search_str = ls_where_all;
			}
			ls_where = ls_sql + ls_search_str + @"ORDER BY sr_new_name.surname ASC,sr_new_name.given_names ASC,sr_new_name.name_id ASC";
		}
	}

	/// <summary>
	/// Doubles every single quote so the value can sit inside a quoted SQL literal. For example,
	/// "O'Brien" becomes "O''Brien".
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_fix_quotes", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString of_fix_quotes(Sybase.PowerBuilder.PBString a_string)
	{
		/* Function to double up on any single quotes found in the string. Used to avoid
		sql errors that occur when a single quote is included */
		Sybase.PowerBuilder.PBString ls_string;
		Sybase.PowerBuilder.PBString ls_left;
		Sybase.PowerBuilder.PBString ls_right;
		Sybase.PowerBuilder.PBInt li_count;
		ls_string = a_string;
		/* Look for all single quotes */
		li_count = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_string, @"'");
		while( (Sybase.PowerBuilder.PBLong)li_count > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))) {
			// For "O'Brien", li_count is 2, so left is "O'" and right is "Brien". Adding one more
			// quote between them gives "O''Brien".
			ls_left = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_string, (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong)li_count);
			ls_right = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_string, (Sybase.PowerBuilder.PBLong)li_count + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)));
			ls_string = ls_left + @"'" + ls_right;
			// The search restarts two past the found quote, which skips the quote just added.
			// Starting at li_count + 1 would find that added quote and loop without end. For
			// "O'Brien" the next search starts at 4.
			li_count = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_string, @"'", (Sybase.PowerBuilder.PBLong)li_count + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)));
		}
		return ls_string;
	}

}
