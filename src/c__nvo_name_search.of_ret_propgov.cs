/*
 * Fills the combined name list `dw_comp_list` with matching names from one of two sources, chosen
 * by the `istr_cloud_enabled` flag. When the flag is "Y", `invo_zenlebex` returns a ready-made
 * list of name details. Otherwise a SQL select against merit_names is built from the non-empty
 * search fields and retrieved through `dw_list` on `proptransobj`. Both branches append rows and
 * fill the same columns with the same constant origin, `name_id` and `order_no` values, so callers
 * see one row shape whichever source was used. Existing rows in `dw_comp_list` are never removed,
 * so results add to whatever is already listed.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Takes the search criteria in `a_params` and returns nothing; its only output is the rows
	/// appended to `dw_comp_list`.
	/// </summary>
	public virtual void of_ret_propgov(c__name_search a_params)
	{
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBLong ll_rc = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_entity_ctr = PBLong.DefaultValue;
		PBString ls_txt_sel = PBString.DefaultValue;
		PBString ls_where = PBString.DefaultValue;
		PBString ls_select_stmt = PBString.DefaultValue;
		PBString ls_select = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_titles = PBString.DefaultValue;
		PBString ls_company = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_mobile_phone = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		// This freshly created instance is replaced by the clone of `a_params` below, so the
		// search fields are read from a copy and never from the caller's object.
		c__name_search lstr_params = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		// If the cloud call below is skipped because `invo_zenlebex` is not valid, this empty list
		// is what the row loop checks.
		c__prop_rating_list lstr_prop_rating_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		lstr_params = PBSystemFunctions.PBClone(a_params);
		// Return the names from the cloud service when it is enabled
		if (bool.Parse(((istr_cloud_enabled == new PBString(@"Y"))).ToString()))
		{
			// The cloud call gets the caller's `a_params` directly rather than the clone, together
			// with the fixed "G" and "merit_user" arguments, the search limit and the instance's
			// cloud URL and data strings.
			if (bool.Parse(((PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))).ToString()))
			{
				lstr_prop_rating_list = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_names(a_params, new PBString(@"G"), il_srch_limit, istr_cloud_url, new PBString(@"merit_user"), istr_ra_data, istr_pt_data, istr_site));
			}
			// Rows are added only when the returned detail array has at least one element, and the
			// PowerBuilder array is indexed from 1 up to its `UpperBound`.
			if (bool.Parse(((PBSystemFunctions.UpperBound(lstr_prop_rating_list.prop_rating_dets) > 0)).ToString()))
			{
				ll_row = 1;
				for (; bool.Parse(((ll_row <= PBSystemFunctions.UpperBound(lstr_prop_rating_list.prop_rating_dets))).ToString()); ll_row++)
				{
					// `InsertRow(0)` appends a new row after the last one, and its number becomes
					// the target of every `SetItem` in this pass.
					ll_rowcount = dw_comp_list.InsertRow(0);
					dw_comp_list.SetItem(ll_rowcount, @"surname", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).surname);
					dw_comp_list.SetItem(ll_rowcount, @"given_names", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).given_name);
					dw_comp_list.SetItem(ll_rowcount, @"title", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).title);
					// In this branch the initials column holds only the first character of the
					// detail's surname, for example "Smith" gives "S".
					dw_comp_list.SetItem(ll_rowcount, @"initials", PBSystemFunctions.Mid(((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).surname, 1, 1));
					dw_comp_list.SetItem(ll_rowcount, @"telephone", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).telephone);
					dw_comp_list.SetItem(ll_rowcount, @"work_phone", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).work_phone);
					dw_comp_list.SetItem(ll_rowcount, @"mobile_phone", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).mobile_phone);
					dw_comp_list.SetItem(ll_rowcount, @"fax_no", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).fax_no);
					dw_comp_list.SetItem(ll_rowcount, @"email", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).email);
					dw_comp_list.SetItem(ll_rowcount, @"company_name", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).company_name);
					// Both origin columns come from instance values rather than from the returned
					// detail, so every row added by one call carries the same origin.
					dw_comp_list.SetItem(ll_rowcount, @"name_origin", istr_prop_sys_name);
					dw_comp_list.SetItem(ll_rowcount, @"name_origin_code", istr_prop_type);
					dw_comp_list.SetItem(ll_rowcount, @"name_ctr", ((c__prop_rating_details)((PBArray)lstr_prop_rating_list.prop_rating_dets)[ll_row]).name_ctr);
					dw_comp_list.SetItem(ll_rowcount, @"name_id", @"0");
					// Sequence the resultant datawindow:  Owner=1, Tenant=2, Agent 3...
					dw_comp_list.SetItem(ll_rowcount, @"order_no", 2);
				}
			}
		}
		else
		{
			// Each text criterion is normalised the same way: null or empty becomes "", so the
			// later `!= ""` tests can treat both alike; otherwise the value is word-capped and
			// then passed through `of_fix_quotes` before it is placed inside a quoted SQL literal.
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.surname) | lstr_params.surname == new PBString(@""))).ToString()))
			{
				ls_surname = new PBString(@"");
			}
			else
			{
				ls_surname = PBSystemFunctions.WordCap(lstr_params.surname);
				ls_surname = of_fix_quotes(ls_surname);
			}
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.given_names) | lstr_params.given_names == new PBString(@""))).ToString()))
			{
				ls_given_names = new PBString(@"");
			}
			else
			{
				ls_given_names = PBSystemFunctions.WordCap(lstr_params.given_names);
				ls_given_names = of_fix_quotes(ls_given_names);
			}
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.initials) | lstr_params.initials == new PBString(@""))).ToString()))
			{
				ls_initials = new PBString(@"");
			}
			else
			{
				ls_initials = PBSystemFunctions.WordCap(lstr_params.initials);
				ls_initials = of_fix_quotes(ls_initials);
			}
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.pref_title) | lstr_params.pref_title == new PBString(@""))).ToString()))
			{
				ls_title = new PBString(@"");
			}
			else
			{
				ls_title = PBSystemFunctions.WordCap(lstr_params.pref_title);
				ls_title = of_fix_quotes(ls_title);
			}
			// `ls_titles` is set to "" here, so its term in the all-empty test further down always
			// holds.
			ls_titles = new PBString(@"");
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.company_name) | lstr_params.company_name == new PBString(@""))).ToString()))
			{
				ls_company = new PBString(@"");
			}
			else
			{
				ls_company = PBSystemFunctions.WordCap(lstr_params.company_name);
				// Deal with the presence of the odd "'" character in the query
				ls_company = of_fix_quotes(ls_company);
			}
			// The email address is copied without word-capping or `of_fix_quotes` and does not
			// appear in any WHERE term built below.
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.email_address) | lstr_params.email_address == new PBString(@""))).ToString()))
			{
				ls_email = new PBString(@"");
			}
			else
			{
				ls_email = lstr_params.email_address;
			}
			// Phone values are not word-capped, but they still go through `of_fix_quotes` because
			// they are also embedded in quoted literals.
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.telephone) | lstr_params.telephone == new PBString(@""))).ToString()))
			{
				ls_telephone = new PBString(@"");
			}
			else
			{
				ls_telephone = lstr_params.telephone;
				ls_telephone = of_fix_quotes(ls_telephone);
			}
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.mobile_no) | lstr_params.mobile_no == new PBString(@""))).ToString()))
			{
				ls_mobile_phone = new PBString(@"");
			}
			else
			{
				ls_mobile_phone = lstr_params.mobile_no;
				ls_mobile_phone = of_fix_quotes(ls_mobile_phone);
			}
			if (bool.Parse(((PBSystemFunctions.IsNull(lstr_params.work_phone) | lstr_params.work_phone == new PBString(@""))).ToString()))
			{
				ls_work_phone = new PBString(@"");
			}
			else
			{
				ls_work_phone = lstr_params.work_phone;
				ls_work_phone = of_fix_quotes(ls_work_phone);
			}
			// Build the search SQL for merit_names
			ls_txt_sel = new PBString(@"select entity_name_address_id, ena_surname, ena_given_names, ena_title, entity_phone_number_private, ") + new PBString(@" entity_phone_number_business, entity_phone_number_mobile, entity_fax_number, entity_email_address from merit_names WHERE ");
			ls_where = new PBString(@"");
			ls_select_stmt = new PBString(@"");
			// Each non-empty criterion adds a prefix match of the form `column like 'value%' AND
			// `, so the criteria are combined with AND and each one matches values that start with
			// the entered text.
			if (bool.Parse(((ls_surname != new PBString(@""))).ToString()))
			{
				ls_where = ls_where + new PBString(@"ena_surname like ") + new PBString(@"'") + ls_surname + new PBString(@"%' AND ");
			}
			if (bool.Parse(((ls_given_names != new PBString(@""))).ToString()))
			{
				ls_where = ls_where + new PBString(@"ena_given_names like ") + new PBString(@"'") + ls_given_names + new PBString(@"%'   AND ");
			}
			if (bool.Parse(((ls_initials != new PBString(@""))).ToString()))
			{
				// Initials are matched as a prefix of `ena_given_names`, so entering "J" finds
				// given names starting with "J".
				ls_where = ls_where + new PBString(@"ena_given_names like ") + new PBString(@"'") + ls_initials + new PBString(@"%' AND ");
			}
			if (bool.Parse(((ls_title != new PBString(@""))).ToString()))
			{
				ls_where = ls_where + new PBString(@"ena_title like ") + new PBString(@"'") + ls_title + new PBString(@"%' AND ");
			}
			if (bool.Parse(((ls_company != new PBString(@""))).ToString()))
			{
				// The company name is matched against `ena_surname`, the same column as the
				// surname criterion.
				ls_where = ls_where + new PBString(@"ena_surname like ") + new PBString(@"'") + ls_company + new PBString(@"%' AND ");
			}
			if (bool.Parse(((ls_telephone != new PBString(@""))).ToString()))
			{
				// Spaces are removed from the entered number, and `replace()` removes them from
				// the four stored number columns, so "0412 345" matches a stored "0412345678". The
				// four ORs are wrapped in parentheses so that they stay one term within the AND
				// chain.
				ls_telephone = c__f_global_replace.f_global_replace(ls_telephone, new PBString(@" "), new PBString(@""));
				ls_where = ls_where + new PBString(@"(replace(entity_phone_number_private,' ','') like ") + new PBString(@"'") + ls_telephone + new PBString(@"%' OR ") + new PBString(@"replace(entity_phone_number_business,' ','') like ") + new PBString(@"'") + ls_telephone + new PBString(@"%' OR ") + new PBString(@"replace(entity_phone_number_mobile,' ','') like ") + new PBString(@"'") + ls_telephone + new PBString(@"%' OR ") + new PBString(@"replace(entity_fax_number,' ','') like") + new PBString(@"'") + ls_telephone + new PBString(@"%') AND ");
			}
			if (bool.Parse(((ls_mobile_phone != new PBString(@""))).ToString()))
			{
				ls_mobile_phone = c__f_global_replace.f_global_replace(ls_mobile_phone, new PBString(@" "), new PBString(@""));
				ls_where = ls_where + new PBString(@"(replace(entity_phone_number_private,' ','') like ") + new PBString(@"'") + ls_mobile_phone + new PBString(@"%' OR ") + new PBString(@"replace(entity_phone_number_business,' ','') like ") + new PBString(@"'") + ls_mobile_phone + new PBString(@"%' OR ") + new PBString(@"replace(entity_phone_number_mobile,' ','') like ") + new PBString(@"'") + ls_mobile_phone + new PBString(@"%' OR ") + new PBString(@"replace(entity_fax_number,' ','') like") + new PBString(@"'") + ls_mobile_phone + new PBString(@"%') AND ");
			}
			if (bool.Parse(((ls_work_phone != new PBString(@""))).ToString()))
			{
				ls_work_phone = c__f_global_replace.f_global_replace(ls_work_phone, new PBString(@" "), new PBString(@""));
				ls_where = ls_where + new PBString(@"(replace(entity_phone_number_private,' ','') like ") + new PBString(@"'") + ls_work_phone + new PBString(@"%' OR ") + new PBString(@"replace(entity_phone_number_business,' ','') like ") + new PBString(@"'") + ls_work_phone + new PBString(@"%' OR ") + new PBString(@"replace(entity_phone_number_mobile,' ','') like ") + new PBString(@"'") + ls_work_phone + new PBString(@"%' OR ") + new PBString(@"replace(entity_fax_number,' ','') like") + new PBString(@"'") + ls_work_phone + new PBString(@"%') AND ");
			}
			// When every criterion is empty no query is run at all, which avoids executing the
			// select with nothing after its WHERE keyword.
			if (bool.Parse(((ls_surname == new PBString(@"") & ls_given_names == new PBString(@"") & ls_initials == new PBString(@"") & ls_title == new PBString(@"") & ls_titles == new PBString(@"") & ls_company == new PBString(@"") & ls_telephone == new PBString(@"") & ls_mobile_phone == new PBString(@"") & ls_work_phone == new PBString(@""))).ToString()))
			{
				ls_select = new PBString(@"");
			}
			else
			{
				// This strips the trailing " AND " left by the last term. For a WHERE string of
				// length 30, `Mid(30 - 4, 5)` reads characters 26 to 30, and `Mid(1, 25)` keeps
				// everything before them.
				if (bool.Parse(((PBSystemFunctions.Mid(ls_where, PBSystemFunctions.Len(ls_where) - 4, 5) == new PBString(@" AND "))).ToString()))
				{
					ls_select = PBSystemFunctions.Mid(ls_where, 1, PBSystemFunctions.Len(ls_where) - 5);
				}
				else
				{
					ls_select = ls_where;
				}
				// The ORDER BY fixes the order in which the matches are appended: surname, then
				// given names, then id.
				ls_select_stmt = ls_txt_sel + ls_select + new PBString(@" ORDER BY ena_surname ASC, ena_given_names ASC, entity_name_address_id ASC");
				// The DataObject is assigned before `SetTransObject`, because changing the
				// DataObject drops the DataWindow's transaction link. The SQL is then set on the
				// newly assigned object.
				dw_list.DataObject = PBSystemFunctions.Lower(new PBString(@"d_rs_chk_pgname_list"));
				dw_list.SetTransObject(proptransobj);
				ll_rc = dw_list.SetSQLSelect(ls_select_stmt);
				// The retrieve result is overwritten inside the loop, which relies on `RowCount()`
				// instead.
				ll_rowcount = dw_list.Retrieve();
				if (bool.Parse(((dw_list.RowCount() > 0)).ToString()))
				{
					ll_row = 1;
					for (; bool.Parse(((ll_row <= dw_list.RowCount())).ToString()); ll_row++)
					{
						ll_rowcount = dw_comp_list.InsertRow(0);
						dw_comp_list.SetItem(ll_rowcount, @"surname", dw_list.GetItemString(ll_row, @"ena_surname"));
						dw_comp_list.SetItem(ll_rowcount, @"given_names", dw_list.GetItemString(ll_row, @"ena_given_names"));
						dw_comp_list.SetItem(ll_rowcount, @"title", dw_list.GetItemString(ll_row, @"ena_title"));
						// Unlike the cloud branch, the initials column here takes the first
						// character of the given names.
						dw_comp_list.SetItem(ll_rowcount, @"initials", PBSystemFunctions.Mid(dw_list.GetItemString(ll_row, @"ena_given_names"), 1, 1));
						dw_comp_list.SetItem(ll_rowcount, @"telephone", dw_list.GetItemString(ll_row, @"entity_phone_number_private"));
						dw_comp_list.SetItem(ll_rowcount, @"work_phone", dw_list.GetItemString(ll_row, @"entity_phone_number_business"));
						dw_comp_list.SetItem(ll_rowcount, @"mobile_phone", dw_list.GetItemString(ll_row, @"entity_phone_number_mobile"));
						dw_comp_list.SetItem(ll_rowcount, @"fax_no", dw_list.GetItemString(ll_row, @"entity_fax_number"));
						dw_comp_list.SetItem(ll_rowcount, @"email", dw_list.GetItemString(ll_row, @"entity_email_address"));
						dw_comp_list.SetItem(ll_rowcount, @"name_origin", istr_prop_sys_name);
						dw_comp_list.SetItem(ll_rowcount, @"name_origin_code", istr_prop_type);
						// The numeric `entity_name_address_id` is read as a number and converted
						// to a long, and that value goes into `name_ctr`. `name_id` stays the
						// string "0", as in the cloud branch.
						ll_entity_ctr = (PBLong)dw_list.GetItemNumber(ll_row, @"entity_name_address_id");
						dw_comp_list.SetItem(ll_rowcount, @"name_ctr", ll_entity_ctr);
						dw_comp_list.SetItem(ll_rowcount, @"name_id", @"0");
						// Sequence the resultant datawindow:  Owner=1, Tenant=2, Agent 3...
						dw_comp_list.SetItem(ll_rowcount, @"order_no", 2);
					}
				}
			}
		}
	}
}
