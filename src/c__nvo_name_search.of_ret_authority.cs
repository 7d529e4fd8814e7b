/*
 * Finds names that match a search and appends them as rows to dw_comp_list. The rows come either
 * from a cloud service or from the local ev_name table. When istr_cloud_enabled is "Y", the
 * caller's parameters go to invo_zenlebex and each returned detail record is copied across.
 * Otherwise a LIKE-based SELECT is built from the non-empty search fields, retrieved into dw_list
 * through proptransobj, and each row is reshaped and copied. Both paths tag every added row with
 * istr_prop_sys_name, istr_prop_type, a name_id of "0" and an order_no of 2. Neither path clears
 * dw_comp_list first, so rows from earlier calls stay in it.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject
{
	#region Events & User-Defined Functions
	#region Functions
	[PBFunction("of_ret_authority", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_ret_authority(c__name_search a_params)
	{
		PBLong ll_nbr_rows = PBLong.DefaultValue;
		PBLong ll_row_id = PBLong.DefaultValue;
		PBLong ll_rating_ctr = PBLong.DefaultValue;
		PBLong ll_upper_limit = PBLong.DefaultValue;
		PBLong ll_upper_rows = PBLong.DefaultValue;
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_middle_name = PBString.DefaultValue;
		PBString ls_prefix_title = PBString.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_base_sql = PBString.DefaultValue;
		PBString ls_search_sql = PBString.DefaultValue;
		PBString ls_where_clause = PBString.DefaultValue;
		c__name_search lstr_params = new c__name_search();
		c__prop_rating_list struct_prop_rating_list = new c__prop_rating_list();

		// The local branch reads its search values from this copy, while the cloud branch passes
		// the original a_params to the service.
		lstr_params = PBSystemFunctions.PBClone(a_params);




		// search the cloud when it is enabled, otherwise the local database
		if (istr_cloud_enabled == new PBString("Y"))
		{
			// If invo_zenlebex is not a valid object, struct_prop_rating_list keeps its freshly
			// created value, its detail array has an upper bound of 0 and no rows are added.
			if (PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))
			{

				// The result is cloned, so the copy loop below works on its own structure rather
				// than on the one returned by the service object.
				struct_prop_rating_list = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_names(a_params, istr_prop_type, il_srch_limit, istr_cloud_url, (PBString)"merit_user", istr_ra_data, istr_pt_data, istr_site));

			}
			// add the response from the cloud to the datastore.
			if (PBSystemFunctions.UpperBound(struct_prop_rating_list.prop_rating_dets) > (PBLong)((PBInt)0))
			{
				// PowerBuilder arrays are 1-based, so the loop runs from 1 through UpperBound
				// inclusive.
				for (ll_row_id = (PBLong)((PBInt)1); ll_row_id <= PBSystemFunctions.UpperBound(struct_prop_rating_list.prop_rating_dets); ll_row_id += (PBLong)1)
				{
					// InsertRow(0) appends after the last row and returns the new row's number,
					// which every SetItem below uses.
					ll_nbr_rows = dw_comp_list.InsertRow((PBLong)((PBInt)0));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"surname", struct_prop_rating_list.prop_rating_dets[ll_row_id].surname);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"given_names", struct_prop_rating_list.prop_rating_dets[ll_row_id].given_name);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"title", struct_prop_rating_list.prop_rating_dets[ll_row_id].title);
					// In this branch the initial is the first character of the surname, whereas
					// the local branch takes it from the given names.
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"initials", PBSystemFunctions.Mid(struct_prop_rating_list.prop_rating_dets[ll_row_id].surname, (PBLong)((PBInt)1), (PBLong)((PBInt)1)));
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"telephone", struct_prop_rating_list.prop_rating_dets[ll_row_id].telephone);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"work_phone", struct_prop_rating_list.prop_rating_dets[ll_row_id].work_phone);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"mobile_phone", struct_prop_rating_list.prop_rating_dets[ll_row_id].mobile_phone);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"fax_no", struct_prop_rating_list.prop_rating_dets[ll_row_id].fax_no);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"email", struct_prop_rating_list.prop_rating_dets[ll_row_id].email);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"company_name", struct_prop_rating_list.prop_rating_dets[ll_row_id].company_name);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_origin", istr_prop_sys_name);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_origin_code", istr_prop_type);
					// name_ctr takes the counter returned by the service, where the local branch
					// uses the table's name_num.
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_ctr", struct_prop_rating_list.prop_rating_dets[ll_row_id].name_ctr);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_id", "0");
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"order_no", (PBInt)2);
				}
			}
		}
		else
		{

			// Null and empty input are treated alike: each field becomes "" when absent, so the
			// query building below only has to compare with "".
			if (PBSystemFunctions.IsNull(lstr_params.surname) | lstr_params.surname == (PBString)""
				)
			{
				ls_surname = "";
			}
			else
			{
				// WordCap capitalises the first letter of each word and lowercases the rest, so
				// "mcDONALD" becomes "Mcdonald" before it is matched.
				ls_surname = PBSystemFunctions.WordCap(lstr_params.surname);

				// The value goes through of_fix_quotes because it is placed inside a single-quoted
				// SQL literal below.
				ls_surname = of_fix_quotes(ls_surname);
			}
			if (PBSystemFunctions.IsNull(lstr_params.given_names) | lstr_params.given_names == (PBString)""
				)
			{
				ls_given_name = "";
			}
			else
			{
				ls_given_name = PBSystemFunctions.WordCap(lstr_params.given_names);
				ls_given_name = of_fix_quotes(ls_given_name);
			}
			if (PBSystemFunctions.IsNull(lstr_params.initials) | lstr_params.initials == (PBString)""
				)
			{
				ls_middle_name = "";
			}
			else
			{
				ls_middle_name = PBSystemFunctions.WordCap(lstr_params.initials);
				ls_middle_name = of_fix_quotes(ls_middle_name);
			}
			if (PBSystemFunctions.IsNull(lstr_params.pref_title) | lstr_params.pref_title == (PBString)""
				)
			{
				ls_prefix_title = "";
			}
			else
			{
				ls_prefix_title = PBSystemFunctions.WordCap(lstr_params.pref_title);
				ls_prefix_title = of_fix_quotes(ls_prefix_title);
			}
			ls_company_name = "";
			if (PBSystemFunctions.IsNull(lstr_params.company_name) | lstr_params.company_name == (PBString)""
				)
			{
				ls_company_name = "";
			}
			else
			{
				ls_company_name = PBSystemFunctions.WordCap(lstr_params.company_name);

				ls_company_name = of_fix_quotes(ls_company_name);
			}
			if (PBSystemFunctions.IsNull(lstr_params.email_address) | lstr_params.email_address == (PBString)""
				)
			{
				ls_email = "";
			}
			else
			{
				// The email and phone values are not WordCap'd; they keep the case the user typed.
				ls_email = lstr_params.email_address;
				ls_email = of_fix_quotes(ls_email);
			}
			if (PBSystemFunctions.IsNull(lstr_params.telephone) | lstr_params.telephone == (PBString)""
				)
			{
				ls_phone = "";
			}
			else
			{
				ls_phone = lstr_params.telephone;
				ls_phone = of_fix_quotes(ls_phone);
			}
			if (PBSystemFunctions.IsNull(lstr_params.mobile_no) | lstr_params.mobile_no == (PBString)""
				)
			{
				ls_mobile_no = "";
			}
			else
			{
				ls_mobile_no = lstr_params.mobile_no;
				ls_mobile_no = of_fix_quotes(ls_mobile_no);
			}
			if (PBSystemFunctions.IsNull(lstr_params.work_phone) | lstr_params.work_phone == (PBString)""
				)
			{
				ls_work_phone = "";
			}
			else
			{
				ls_work_phone = lstr_params.work_phone;
				ls_work_phone = of_fix_quotes(ls_work_phone);
			}
			// The base text ends in "WHERE ", so the query is only run when at least one condition
			// follows, which the check further down enforces.
			ls_base_sql = "select name_num, surname, given_name, middle_name,  title, home_1_phn, " + " mobile_phn, bus_phn, bus_fax, email_adr from ev_name WHERE ";

			ls_where_clause = "";
			ls_search_sql = "";
			if (ls_surname != "")
			{
				// Each name condition is a prefix match: 'Smi%' matches Smith and Smithers. Every
				// appended condition ends with " AND ", and the trailing one is stripped later.
				ls_where_clause = ls_where_clause + "surname like " + "'" + ls_surname + "%' AND ";
			}
			if (ls_given_name != "")
			{
				ls_where_clause = ls_where_clause + "given_name like " + "'" + ls_given_name + "%'   AND ";
			}
			if (ls_middle_name != "")
			{
				ls_where_clause = ls_where_clause + "given_name like " + "'" + ls_middle_name + "%' AND ";
			}
			if (ls_prefix_title != "")
			{
				ls_where_clause = ls_where_clause + "title like " + "'" + ls_prefix_title + "%' AND ";
			}
			if (ls_company_name != "")
			{
				// The company name is matched against the surname column, consistent with the copy
				// loop below, where rows titled "Company" take their company name from surname.
				ls_where_clause = ls_where_clause + "surname like " + "'" + ls_company_name + "%'  AND ";
			}
			if (ls_email != "")
			{
				// Email is a contains match, with % on both sides, rather than a prefix match.
				ls_where_clause = ls_where_clause + "email_adr like " + "'%" + ls_email + "%' AND ";
			}
			if (ls_phone != "")
			{
				// Spaces are removed from the input and, through replace(), from each stored
				// number, so "09 123" matches a stored "09123 456". The four OR'd columns sit in
				// parentheses so the group acts as a single AND term.
				ls_phone = c__f_global_replace.f_global_replace(ls_phone, (PBString)" ", (PBString)"");
				ls_where_clause = ls_where_clause + "(replace(home_1_phn,' ','') like " + "'" + ls_phone + "%' OR " + "replace(mobile_phn,' ','') like " + "'" + ls_phone + "%' OR " + "replace(bus_phn,' ','') like " + "'" + ls_phone + "%' OR " + "replace(bus_fax,' ','') like" + "'" + ls_phone + "%') AND ";
			}
			if (ls_mobile_no != "")
			{
				ls_mobile_no = c__f_global_replace.f_global_replace(ls_mobile_no, (PBString)" ", (PBString)"");
				ls_where_clause = ls_where_clause + "(replace(home_1_phn,' ','') like " + "'" + ls_mobile_no + "%' OR " + "replace(mobile_phn,' ','') like " + "'" + ls_mobile_no + "%' OR " + "replace(bus_phn,' ','') like " + "'" + ls_mobile_no + "%' OR " + "replace(bus_fax,' ','') like" + "'" + ls_mobile_no + "%') AND ";
			}
			if (ls_work_phone != "")
			{
				ls_work_phone = c__f_global_replace.f_global_replace(ls_work_phone, (PBString)" ", (PBString)"");
				ls_where_clause = ls_where_clause + "(replace(home_1_phn,' ','') like " + "'" + ls_work_phone + "%' OR " + "replace(mobile_phn,' ','') like " + "'" + ls_work_phone + "%' OR " + "replace(bus_phn,' ','') like " + "'" + ls_work_phone + "%' OR " + "replace(bus_fax,' ','') like" + "'" + ls_work_phone + "%') AND ";
			}
			// With every field empty no SQL is built and no retrieve is issued.
			if (ls_surname == "" & ls_given_name == "" & ls_middle_name == "" & ls_prefix_title == "" & ls_company_name == "" & ls_email == "" & ls_phone == "" & ls_mobile_no == "" & ls_work_phone == (PBString)""
				)
			{
				ls_search_sql = "";
			}
			else
			{
				// This removes the trailing " AND ". For "surname like 'Smi%' AND " (length 24),
				// Mid from position 20 for 5 characters gives " AND ", and Mid(1, 19) keeps
				// "surname like 'Smi%'".
				if (PBSystemFunctions.Mid(ls_where_clause, PBSystemFunctions.Len(ls_where_clause) - (PBLong)((PBInt)4), (PBLong)((PBInt)5)) == (PBString)" AND "
					)
				{
					ls_search_sql = PBSystemFunctions.Mid(ls_where_clause, (PBLong)((PBInt)1), PBSystemFunctions.Len(ls_where_clause) - (PBLong)((PBInt)5));

				}
				else
				{
					ls_search_sql = ls_where_clause;
				}
				// Ordering by surname, then given_name, then name_num gives a fixed order even
				// when names are duplicated.
				ls_search_sql = ls_base_sql + ls_search_sql + " ORDER BY surname ASC, given_name ASC, name_num ASC";

				// Assigning DataObject resets the DataWindow's transaction, so SetTransObject must
				// come after it, and SetSQLSelect must come before Retrieve for the built query to
				// be used.
				dw_list.DataObject = PBSystemFunctions.Lower((PBString)"d_rs_chk_aname_list");

				dw_list.SetTransObject(proptransobj);

				ll_upper_limit = (PBLong)dw_list.SetSQLSelect(ls_search_sql);

				ll_upper_rows = dw_list.Retrieve();
			}
			// Every row now in dw_list is copied into dw_comp_list, with trimming and some
			// reshaping of the name and title fields.
			if (dw_list.RowCount() > (PBLong)((PBInt)0))
			{
				for (ll_row_id = (PBLong)((PBInt)1); ll_row_id <= dw_list.RowCount(); ll_row_id += (PBLong)1)
				{
					ll_nbr_rows = dw_comp_list.InsertRow((PBLong)((PBInt)0));

					ls_given_name = dw_list.GetItemString(ll_row_id, (PBString)"given_name");

					ls_middle_name = dw_list.GetItemString(ll_row_id, (PBString)"middle_name");

					if (!(PBSystemFunctions.IsNull(ls_middle_name) | ls_middle_name == (PBString)"")
						)
					{
						// When a middle name exists it is joined to the given name and the result
						// is cut to 35 characters, so "John" and "Paul" become "John Paul".
						ls_given_name = PBSystemFunctions.Mid(PBSystemFunctions.Trim(ls_given_name) + " " + PBSystemFunctions.Trim(ls_middle_name), (PBLong)((PBInt)1), (PBLong)((PBInt)35));
					}
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"surname", PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"surname")));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"given_names", PBSystemFunctions.Trim(ls_given_name));

					ls_prefix_title = PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"title"));

					ls_company_name = "";
					// The titles "Company" and "Unknown" are blanked rather than shown. For
					// "Company" the trimmed surname is copied into company_name instead.
					if (ls_prefix_title == (PBString)"Company" | ls_prefix_title == (PBString)"Unknown"
						)
					{
						ls_prefix_title = "";

						if (PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"title")) == (PBString)"Company"
							)
						{
							ls_company_name = PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"surname"));

						}
					}
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"title", ls_prefix_title);
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"company_name", ls_company_name);

					// The initial is the first character of the combined given name, so it is
					// empty when the given name is empty.
					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"initials", PBSystemFunctions.Mid(ls_given_name, (PBLong)((PBInt)1), (PBLong)((PBInt)1)));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"telephone", PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"home_1_phn")));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"work_phone", PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"bus_phn")));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"mobile_phone", PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"mobile_phn")));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"fax_no", PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"bus_fax")));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"email", PBSystemFunctions.Trim(dw_list.GetItemString(ll_row_id, (PBString)"email_adr")));

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_origin", istr_prop_sys_name);

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_origin_code", istr_prop_type);

					// The numeric name_num key of the ev_name row becomes the row's name_ctr.
					ll_rating_ctr = (PBLong)dw_list.GetItemNumber(ll_row_id, (PBString)"name_num");

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_ctr", ll_rating_ctr);

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"name_id", "0");

					dw_comp_list.SetItem(ll_nbr_rows, (PBString)"order_no", (PBInt)2);

				}
			}
		}
	}
	#endregion Functions


	#endregion Events & User-Defined Functions

}
