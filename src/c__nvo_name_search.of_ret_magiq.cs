public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Gathers name-search matches and appends them as new rows to dw_comp_list, drawing on one of
	/// two sources chosen by istr_cloud_enabled. When that flag is "Y", the search parameters go to
	/// invo_zenlebex.uf_get_prop_rating_names, and each returned detail record is copied straight
	/// into dw_comp_list. Otherwise a SQL SELECT is built from the non-empty search fields and run
	/// through dw_list on proptransobj. A final loop then copies every row dw_list holds into
	/// dw_comp_list. Rows from either source get name_id "0" and order_no 2, and name_origin_code
	/// always comes from istr_prop_type.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("of_ret_magiq", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void of_ret_magiq(c__name_search a_params)
	{
		Sybase.PowerBuilder.PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rc_int = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_name_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_full_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_initials = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_other_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_company_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_email = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where_clause = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_order_by = Sybase.PowerBuilder.PBString.DefaultValue;
		// Both structures are created up front so that later code has an instance to read even
		// when the branch that would fill it is skipped. For example, if invo_zenlebex is not
		// valid, lstr_prop_rating_list keeps its empty prop_rating_dets, and the UpperBound check
		// below then inserts nothing.
		c__name_search lstr_nm_search = (c__name_search)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		c__prop_rating_list lstr_prop_rating_list = (c__prop_rating_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		// The rest of the method reads the search fields from this copy rather than from a_params,
		// except for the cloud call, which is handed a_params itself.
		lstr_nm_search = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_params);
		// The comparison is exact, so any value other than "Y", including "y" or null, takes the
		// SQL path.
		if ((bool)(istr_cloud_enabled == new Sybase.PowerBuilder.PBString("Y")))
		{
			// Guards the call with IsValid, so an unset or destroyed invo_zenlebex simply yields
			// no cloud results instead of a call on an invalid object.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid(invo_zenlebex) == new Sybase.PowerBuilder.PBBoolean(true)))
			{
				// Besides the caller's parameters, this passes the literal "X", the row limit
				// il_srch_limit, the cloud URL, the "merit_user" literal and the ra, pt and site
				// settings held in instance fields.
				lstr_prop_rating_list = Sybase.PowerBuilder.PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_names(a_params, (Sybase.PowerBuilder.PBString)"X", il_srch_limit, istr_cloud_url, (Sybase.PowerBuilder.PBString)"merit_user", istr_ra_data, istr_pt_data, istr_site));
			}
			// UpperBound of an empty array is 0, so a search with no matches adds no rows to
			// dw_comp_list.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_prop_rating_list.prop_rating_dets) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				for (; (bool)(i <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lstr_prop_rating_list.prop_rating_dets)); i += (Sybase.PowerBuilder.PBLong)1)
				{
					// InsertRow with 0 appends after the last row, so any rows dw_comp_list
					// already holds are kept and the new matches follow them.
					ll_row = dw_comp_list.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"surname", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).surname);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"given_names", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).given_name);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"title", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).title);
					// Initials are derived, not taken from the result: this is the first character
					// of given_name, so "Mary Ann" gives "M", and an empty given name gives an
					// empty string.
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"initials", Sybase.PowerBuilder.PBSystemFunctions.Mid(((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).given_name, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)));
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"telephone", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).telephone);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"work_phone", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).work_phone);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"mobile_phone", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).mobile_phone);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"fax_no", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).fax_no);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"email", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).email);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"company_name", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).company_name);
					// The origin label and code come from the instance settings istr_prop_sys_name
					// and istr_prop_type, not from the returned record.
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_origin", istr_prop_sys_name);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_origin_code", istr_prop_type);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_ctr", ((c__prop_rating_details)lstr_prop_rating_list.prop_rating_dets[i]).name_ctr);
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_id", (Sybase.PowerBuilder.PBString)"0");
					dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"order_no", (Sybase.PowerBuilder.PBInt)2);
				}
			}
		}
		else
		{
			// Null and empty are treated alike. Each filter field ends up as "" when it should not
			// constrain the query, and the checks further down rely on that.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_nm_search.surname) | lstr_nm_search.surname == new Sybase.PowerBuilder.PBString("")))
			{
				ls_surname = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				// WordCap capitalises the first letter of each word, so "smith" is searched as
				// "Smith". The value is then passed through of_fix_quotes before it is placed
				// inside a quoted SQL literal.
				ls_surname = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_nm_search.surname);
				ls_surname = of_fix_quotes(ls_surname);
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_nm_search.given_names) | lstr_nm_search.given_names == new Sybase.PowerBuilder.PBString("")))
			{
				ls_full_name = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				ls_full_name = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_nm_search.given_names);
				ls_full_name = of_fix_quotes(ls_full_name);
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_nm_search.initials) | lstr_nm_search.initials == new Sybase.PowerBuilder.PBString("")))
			{
				ls_initials = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				ls_initials = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_nm_search.initials);
				ls_initials = of_fix_quotes(ls_initials);
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_nm_search.pref_title) | lstr_nm_search.pref_title == new Sybase.PowerBuilder.PBString("")))
			{
				ls_title = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				ls_title = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_nm_search.pref_title);
				ls_title = of_fix_quotes(ls_title);
			}
			// ls_other_title is never filled from the parameters. Its only effect is that it
			// always passes its "" test in the all-empty check below.
			ls_other_title = new Sybase.PowerBuilder.PBString("");
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_nm_search.company_name) | lstr_nm_search.company_name == new Sybase.PowerBuilder.PBString("")))
			{
				ls_company_name = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				ls_company_name = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_nm_search.company_name);
				ls_company_name = of_fix_quotes(ls_company_name);
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_nm_search.email_address) | lstr_nm_search.email_address == new Sybase.PowerBuilder.PBString("")))
			{
				ls_email = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				// Email keeps its original case, since it is not WordCapped, but it still goes
				// through of_fix_quotes.
				ls_email = lstr_nm_search.email_address;
				ls_email = of_fix_quotes(ls_email);
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_nm_search.telephone) | lstr_nm_search.telephone == new Sybase.PowerBuilder.PBString("")))
			{
				ls_telephone = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				// Telephone is only cleaned later, when its condition is built, after the spaces
				// have been stripped.
				ls_telephone = lstr_nm_search.telephone;
			}
			// The query text ends in " WHERE ", ready for the conditions gathered in ls_where. If
			// no filter is set, it is replaced by a version without WHERE.
			ls_sql = new Sybase.PowerBuilder.PBString("select customer_id, surname, first_name,  title, phone, ") + new Sybase.PowerBuilder.PBString(" work_phone, mobile_phone, name_type, name_type_detail, email from vn_view_merit_customers WHERE ");
			ls_where = new Sybase.PowerBuilder.PBString("");
			ls_where_clause = new Sybase.PowerBuilder.PBString("");
			if ((bool)(ls_surname != new Sybase.PowerBuilder.PBString("")))
			{
				// Each filter adds one condition followed by " AND ". The trailing connector is
				// trimmed off once, after all filters have been added.
				ls_where = (ls_where + new Sybase.PowerBuilder.PBString("surname like ") + new Sybase.PowerBuilder.PBString("\'") + ls_surname + new Sybase.PowerBuilder.PBString("%\' AND "));
			}
			// Given names and initials both match first_name from its start. If both are supplied,
			// a row must begin with each of them.
			if ((bool)(ls_full_name != new Sybase.PowerBuilder.PBString("")))
			{
				ls_where = (ls_where + new Sybase.PowerBuilder.PBString("first_name like ") + new Sybase.PowerBuilder.PBString("\'") + ls_full_name + new Sybase.PowerBuilder.PBString("%\'   AND "));
			}
			if ((bool)(ls_initials != new Sybase.PowerBuilder.PBString("")))
			{
				ls_where = (ls_where + new Sybase.PowerBuilder.PBString("first_name like ") + new Sybase.PowerBuilder.PBString("\'") + ls_initials + new Sybase.PowerBuilder.PBString("%\' AND "));
			}
			if ((bool)(ls_title != new Sybase.PowerBuilder.PBString("")))
			{
				ls_where = (ls_where + new Sybase.PowerBuilder.PBString("title like ") + new Sybase.PowerBuilder.PBString("\'") + ls_title + new Sybase.PowerBuilder.PBString("%\' AND "));
			}
			if ((bool)(ls_company_name != new Sybase.PowerBuilder.PBString("")))
			{
				// The company name is matched against the surname column, not against a company
				// column. The query then sorts these rows together with person rows.
				ls_where = (ls_where + new Sybase.PowerBuilder.PBString("surname like ") + new Sybase.PowerBuilder.PBString("\'") + ls_company_name + new Sybase.PowerBuilder.PBString("%\'  AND "));
			}
			if ((bool)(ls_email != new Sybase.PowerBuilder.PBString("")))
			{
				// Email is the one field wrapped in % on both sides, so it matches anywhere in the
				// stored address rather than only at its start.
				ls_where = (ls_where + new Sybase.PowerBuilder.PBString("email like ") + new Sybase.PowerBuilder.PBString("\'%") + ls_email + new Sybase.PowerBuilder.PBString("%\' AND "));
			}
			if ((bool)(ls_telephone != new Sybase.PowerBuilder.PBString("")))
			{
				// Spaces are removed from the search number and from each stored phone column
				// inside the SQL, so "09 123" and "09123" match the same rows. The three phone
				// columns are joined with OR inside parentheses, so a match in any one of them is
				// enough.
				ls_telephone = c__f_global_replace.f_global_replace(ls_telephone, new Sybase.PowerBuilder.PBString(" "), new Sybase.PowerBuilder.PBString(""));
				ls_telephone = of_fix_quotes(ls_telephone);
				ls_where = (ls_where + new Sybase.PowerBuilder.PBString("(replace(phone,\' \',\'\') like ") + new Sybase.PowerBuilder.PBString("\'") + ls_telephone + new Sybase.PowerBuilder.PBString("%\' OR ") + new Sybase.PowerBuilder.PBString("replace(mobile_phone,\' \',\'\') like ") + new Sybase.PowerBuilder.PBString("\'") + ls_telephone + new Sybase.PowerBuilder.PBString("%\' OR ") + new Sybase.PowerBuilder.PBString("replace(work_phone,\' \',\'\') like ") + new Sybase.PowerBuilder.PBString("\'") + ls_telephone + new Sybase.PowerBuilder.PBString("%\' ) AND "));
			}
			// When every filter is empty, a query without WHERE is used, so the search returns
			// every row the view holds.
			if ((bool)(ls_surname == new Sybase.PowerBuilder.PBString("") & ls_full_name == new Sybase.PowerBuilder.PBString("") & ls_initials == new Sybase.PowerBuilder.PBString("") & ls_title == new Sybase.PowerBuilder.PBString("") & ls_other_title == new Sybase.PowerBuilder.PBString("") & ls_company_name == new Sybase.PowerBuilder.PBString("") & ls_telephone == new Sybase.PowerBuilder.PBString("") & ls_email == new Sybase.PowerBuilder.PBString("")))
			{
				ls_sql = new Sybase.PowerBuilder.PBString("select customer_id, surname, first_name,  title, phone, ") + new Sybase.PowerBuilder.PBString(" work_phone, mobile_phone, name_type,  name_type_detail, email from vn_view_merit_customers  ");
				ls_where_clause = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				// Strips the final " AND ". For ls_where = "surname like 'Smi%' AND " (length 24),
				// Mid from position 20 for 5 characters is " AND ". Keeping the first 19
				// characters leaves "surname like 'Smi%'".
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where, Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where) - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(4), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(5)) == new Sybase.PowerBuilder.PBString(" AND ")))
				{
					ls_where_clause = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where) - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(5));
				}
				else
				{
					ls_where_clause = ls_where;
				}
			}
			// Despite its name, ls_order_by holds the whole statement: the select, the conditions
			// and the sort order. The sort on customer_id last gives people with the same name a
			// fixed order.
			ls_order_by = ls_sql + ls_where_clause + new Sybase.PowerBuilder.PBString(" ORDER BY surname ASC, first_name ASC, customer_id ASC");
			// The DataObject is assigned before SetTransObject and SetSQLSelect because changing
			// it in PowerBuilder drops the earlier transaction link and SQL. Reversing the order
			// would lose both.
			dw_list.DataObject = Sybase.PowerBuilder.PBSystemFunctions.Lower(new Sybase.PowerBuilder.PBString("d_rs_chk_xname_list"));
			((Sybase.PowerBuilder.IPBDataStore)dw_list).SetTransObject(proptransobj);
			// SetSQLSelect replaces the DataObject's own SELECT with the statement built above.
			// Retrieve then runs it on proptransobj.
			ll_rc_int = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.IPBDataStore)dw_list).SetSQLSelect(ls_order_by);
			ll_rc = ((Sybase.PowerBuilder.IPBDataStore)dw_list).Retrieve();
		}
		// This loop sits outside the if/else, so it runs after either branch and copies whatever
		// rows dw_list currently holds.
		if ((bool)(((Sybase.PowerBuilder.IPBDataStore)dw_list).RowCount() > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
			for (; (bool)(i <= ((Sybase.PowerBuilder.IPBDataStore)dw_list).RowCount()); i += (Sybase.PowerBuilder.PBLong)1)
			{
				ll_row = dw_comp_list.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
				// first_name is read once because it feeds both given_names and the derived
				// initials below.
				ls_given_names = ((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"first_name");
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"surname", Sybase.PowerBuilder.PBSystemFunctions.Trim(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"surname")));
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"given_names", Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_given_names));
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"title", Sybase.PowerBuilder.PBSystemFunctions.Trim(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"title")));
				// Only rows whose name_type_detail is "COMPANY", in any case, get a company_name,
				// and it is taken from the surname column. A null name_type_detail fails the test
				// and gives "".
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"name_type_detail")) == new Sybase.PowerBuilder.PBString("COMPANY")))
				{
					ls_company_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"surname"));
				}
				else
				{
					ls_company_name = new Sybase.PowerBuilder.PBString("");
				}
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"company_name", ls_company_name);
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"initials", Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_given_names, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)));
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"telephone", Sybase.PowerBuilder.PBSystemFunctions.Trim(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"phone")));
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"work_phone", Sybase.PowerBuilder.PBSystemFunctions.Trim(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"work_phone")));
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"mobile_phone", Sybase.PowerBuilder.PBSystemFunctions.Trim(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"mobile_phone")));
				// The view query selects no fax column, so fax_no is always blank for rows from
				// this source.
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"fax_no", (Sybase.PowerBuilder.PBString)"");
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"email", Sybase.PowerBuilder.PBSystemFunctions.Trim(((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemString(i, (Sybase.PowerBuilder.PBString)"email")));
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_origin", (Sybase.PowerBuilder.PBString)"Magiq");
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_origin_code", istr_prop_type);
				// The view's customer_id is stored as name_ctr, the same column the cloud branch
				// fills from the record's name_ctr.
				ll_name_ctr = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.IPBDataStore)dw_list).GetItemNumber(i, (Sybase.PowerBuilder.PBString)"customer_id");
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_ctr", ll_name_ctr);
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"name_id", (Sybase.PowerBuilder.PBString)"0");
				dw_comp_list.SetItem(ll_row, (Sybase.PowerBuilder.PBString)"order_no", (Sybase.PowerBuilder.PBInt)2);
			}
		}
	}
}
