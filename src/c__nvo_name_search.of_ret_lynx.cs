/*
 * Finds name records matching the criteria in a c__name_search and appends each match as a new row
 * to dw_comp_list. When istr_cloud_enabled is "Y", the matches come from
 * invo_zenlebex.uf_get_prop_rating_names, which is passed the criteria and the instance's type,
 * limit, URL, data and site fields. Otherwise a SELECT over clients joined to types is built from
 * the non-empty criteria and retrieved into dw_list through proptransobj. Both paths fill the same
 * dw_comp_list columns, and each row is tagged with istr_prop_sys_name, istr_prop_type, name_id
 * "0" and order_no 2. Rows are only inserted here, so rows already in dw_comp_list stay.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{

	/// <summary>
	/// Returns nothing, so the caller sees the results only as the rows added to dw_comp_list.
	/// </summary>
	[PBFunction("of_ret_lynx", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_ret_lynx(c__name_search a_params)
	{
		PBLong return_code;
		PBLong upperboundarray;
		PBLong j;
		PBLong ll_comp_row;
		PBLong ll_nbdrows;
		PBString ls_surname;
		PBString ls_name1;
		PBString ls_name2;
		PBString ls_initials;
		PBString ls_pref_title;
		PBString ls_company_name;
		PBString ls_email;
		PBString ls_telephone;
		PBString ls_mobile_no;
		PBString ls_work_phone;
		PBString ls_sqlstr;
		PBString ls_sqlwhere;
		PBString ls_sqldyn;
		PBString ls_other_name;
		PBString lname_othname;
		c__name_search l_params = new c__name_search();
		c__prop_rating_list l_rating_list = new c__prop_rating_list();
		// The database branch reads its criteria from this clone, while the cloud call below is
		// passed a_params itself.
		l_params = PBSystemFunctions.PBClone(a_params);
		if (istr_cloud_enabled == new PBString("Y"))
		{
			// If invo_zenlebex is not valid, l_rating_list stays the freshly created list, and the
			// branch adds a row only if that list's prop_rating_dets already has elements.
			if (PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))
				l_rating_list = PBSystemFunctions.PBClone(invo_zenlebex.
					uf_get_prop_rating_names(a_params, istr_prop_type, il_srch_limit, istr_cloud_url, new PBString("merit_user"), istr_ra_data, istr_pt_data, istr_site));

			// The loop below tests its condition only after the body runs, so this check keeps it
			// from reading index 1 of an empty array.
			if (PBSystemFunctions.UpperBound(l_rating_list.prop_rating_dets) > (PBLong)new PBInt(0))
			{
				j = (PBLong)new PBInt(1);
				while (true)
				{
					// InsertRow(0) appends after the last row and returns the new row's number,
					// which every SetItem in this pass writes to.
					ll_comp_row = dw_comp_list.InsertRow((PBLong)new PBInt(0));
					dw_comp_list.SetItem(ll_comp_row, new PBString("surname"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).surname);
					dw_comp_list.SetItem(ll_comp_row, new PBString("given_names"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).given_name);
					dw_comp_list.SetItem(ll_comp_row, new PBString("title"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).title);
					// Initials are the first character of the surname here, so "Brown" gives "B".
					// The database branch uses the first character of name1 instead.
					dw_comp_list.SetItem(ll_comp_row, new PBString("initials"), PBSystemFunctions.Mid(((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).surname, (PBLong)new PBInt(1), (PBLong)new PBInt(1)));
					dw_comp_list.SetItem(ll_comp_row, new PBString("telephone"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).telephone);
					dw_comp_list.SetItem(ll_comp_row, new PBString("work_phone"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).work_phone);
					dw_comp_list.SetItem(ll_comp_row, new PBString("mobile_phone"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).mobile_phone);
					dw_comp_list.SetItem(ll_comp_row, new PBString("fax_no"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).fax_no);
					dw_comp_list.SetItem(ll_comp_row, new PBString("email"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).email);
					dw_comp_list.SetItem(ll_comp_row, new PBString("company_name"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).company_name);
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_origin"), istr_prop_sys_name);
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_origin_code"), istr_prop_type);
					// name_ctr takes the service's counter, which is the same column the database
					// branch fills with clients.client.
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_ctr"), ((c__prop_rating_details)(object)((PBArray)l_rating_list.prop_rating_dets)[j]).name_ctr);
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_id"), new PBString("0"));
					dw_comp_list.SetItem(ll_comp_row, new PBString("order_no"), (PBLong)new PBInt(2));
					j++;
					if (!(j <= PBSystemFunctions.UpperBound(l_rating_list.prop_rating_dets)))
						break;

				}

			}

		}
		else
		{
			// Each text criterion goes the same way: null or empty becomes "", so it adds no WHERE
			// clause, and anything else is WordCap'd and then passed through of_fix_quotes. For
			// example, "smith" becomes "Smith".
			if (PBSystemFunctions.IsNull(l_params.surname) | l_params.surname == new PBString(""))
				ls_surname = new PBString("");
			else
			{
				ls_surname = PBSystemFunctions.WordCap(l_params.surname);
				ls_surname = of_fix_quotes(ls_surname);
			}

			if (PBSystemFunctions.IsNull(l_params.given_names) | l_params.given_names == new PBString(""))
				ls_name1 = new PBString("");
			else
			{
				ls_name1 = PBSystemFunctions.WordCap(l_params.given_names);
				ls_name1 = of_fix_quotes(ls_name1);
			}

			if (PBSystemFunctions.IsNull(l_params.initials) | l_params.initials == new PBString(""))
				ls_initials = new PBString("");
			else
			{
				ls_initials = PBSystemFunctions.WordCap(l_params.initials);
				ls_initials = of_fix_quotes(ls_initials);
			}

			if (PBSystemFunctions.IsNull(l_params.pref_title) | l_params.pref_title == new PBString(""))
				ls_pref_title = new PBString("");
			else
			{
				ls_pref_title = PBSystemFunctions.WordCap(l_params.pref_title);
				ls_pref_title = of_fix_quotes(ls_pref_title);
			}

			ls_other_name = new PBString("");
			if (PBSystemFunctions.IsNull(l_params.company_name) | l_params.company_name == new PBString(""))
				ls_company_name = new PBString("");
			else
			{
				ls_company_name = PBSystemFunctions.WordCap(l_params.company_name);
				ls_company_name = of_fix_quotes(ls_company_name);
			}

			// The email value is copied unchanged, without WordCap or of_fix_quotes.
			if (PBSystemFunctions.IsNull(l_params.email_address) | l_params.email_address == new PBString(""))
				ls_email = new PBString("");
			else
				ls_email = l_params.email_address;

			// Phone values skip WordCap and only pass through of_fix_quotes.
			if (PBSystemFunctions.IsNull(l_params.telephone) | l_params.telephone == new PBString(""))
				ls_telephone = new PBString("");
			else
				ls_telephone = of_fix_quotes(l_params.telephone);

			if (PBSystemFunctions.IsNull(l_params.mobile_no) | l_params.mobile_no == new PBString(""))
				ls_mobile_no = new PBString("");
			else
				ls_mobile_no = of_fix_quotes(l_params.mobile_no);

			if (PBSystemFunctions.IsNull(l_params.work_phone) | l_params.work_phone == new PBString(""))
				ls_work_phone = new PBString("");
			else
				ls_work_phone = of_fix_quotes(l_params.work_phone);

			// The base text already ends in "AND " after the join on clients.title = types.type,
			// which supplies tname. The text is run only when at least one clause is appended.
			ls_sqlstr = new PBString("SELECT clients.client,clients.surname,clients.name1,clients.name2,") + new PBString("types.tname,clients.phoneah,") + new PBString(" clients.phonebh,clients.phonemobile,clients.fax, ") + new PBString("clients.companyname,clients.email") + new PBString(" FROM clients, types WHERE clients.title = types.type AND ");
			ls_sqlwhere = new PBString("");
			ls_sqldyn = new PBString("");
			// Each clause is a prefix match, with % only at the end, and finishes with " AND ".
			// For example, "Smith" adds "clients.surname like 'Smith%' AND ".
			if (ls_surname != new PBString(""))
				ls_sqlwhere = ls_sqlwhere + new PBString("clients.surname like ") + new PBString("'") + ls_surname + new PBString("%' AND ");

			// A given name can match either name1 or name2.
			if (ls_name1 != new PBString(""))
				ls_sqlwhere = ls_sqlwhere + new PBString("(clients.name1 like ") + new PBString("'") + ls_name1 + new PBString("%'  or clients.name2 like '") + ls_name1 + new PBString("%') AND ");

			// Initials are tested as a prefix of name1 or name2, the same columns the given-name
			// clause uses.
			if (ls_initials != new PBString(""))
				ls_sqlwhere = ls_sqlwhere + new PBString("(clients.name1 like ") + new PBString("'") + ls_initials + new PBString("%' or clients.name2 like '") + ls_initials + new PBString("%') AND ");

			if (ls_pref_title != new PBString(""))
				ls_sqlwhere = ls_sqlwhere + new PBString("types.type like ") + new PBString("'") + ls_pref_title + new PBString("%' AND ");

			if (ls_company_name != new PBString(""))
				ls_sqlwhere = ls_sqlwhere + new PBString("clients.companyname like ") + new PBString("'") + ls_company_name + new PBString("%' AND ");

			if (ls_telephone != new PBString(""))
			{
				// Spaces are removed from the input, and SQL replace removes them from each
				// column. So "09 123 4567" and a stored "091 234 567" both compare as "091234567".
				lname_othname = c__f_global_replace.f_global_replace(ls_telephone, new PBString(" "), new PBString(""));
				// One number is tried against all four phone and fax columns, OR'd inside
				// parentheses.
				ls_sqlwhere = ls_sqlwhere + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + lname_othname + new PBString("%') AND ");
			}

			// Mobile and work numbers each add their own parenthesised group joined by AND, so
			// every number given must match one of the four columns.
			if (ls_mobile_no != new PBString(""))
			{
				lname_othname = c__f_global_replace.f_global_replace(ls_mobile_no, new PBString(" "), new PBString(""));
				ls_sqlwhere = ls_sqlwhere + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + lname_othname + new PBString("%') AND ");
			}

			if (ls_work_phone != new PBString(""))
			{
				lname_othname = c__f_global_replace.f_global_replace(ls_work_phone, new PBString(" "), new PBString(""));
				ls_sqlwhere = ls_sqlwhere + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + lname_othname + new PBString("%' OR ") + new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + lname_othname + new PBString("%') AND ");
			}

			// When every criterion is empty, no SELECT is built and dw_list is not retrieved here.
			if (ls_surname == new PBString("") & ls_name1 == new PBString("") & ls_initials == new PBString("") & ls_pref_title == new PBString("") & ls_other_name == new PBString("") & ls_company_name == new PBString("") & ls_telephone == new PBString("") & ls_mobile_no == new PBString("") & ls_work_phone == new PBString(""))
				ls_sqlwhere = new PBString("");
			else
			{
				// Removes the final " AND " by checking the last five characters. For "x AND "
				// (length 6), Mid(s, 2, 5) is " AND ", so the result is Mid(s, 1, 1), which is
				// "x".
				if (PBSystemFunctions.Mid(ls_sqlwhere, PBSystemFunctions.Len(ls_sqlwhere) - (PBLong)new PBInt(4), (PBLong)new PBInt(5)) == new PBString(" AND "))
					ls_sqlwhere = PBSystemFunctions.Mid(ls_sqlwhere, (PBLong)new PBInt(1), PBSystemFunctions.Len(ls_sqlwhere) - (PBLong)new PBInt(5));

				// Sorting by surname, then name1, then name2, then client gives ties a fixed
				// order.
				ls_sqldyn = ls_sqlstr + ls_sqlwhere + new PBString(" ORDER BY clients.surname ASC,clients.name1 ASC,clients.name2 ASC, clients.client ASC");
				// Assigning DataObject drops the DataWindow's transaction binding, so
				// SetTransObject has to follow it. SetSQLSelect then replaces the SELECT before
				// Retrieve runs it.
				dw_list.DataObject = PBSystemFunctions.Lower(new PBString("d_rs_chk_lname_list"));
				dw_list.SetTransObject(proptransobj);
				upperboundarray = (PBLong)dw_list.SetSQLSelect(ls_sqldyn);
				return_code = dw_list.Retrieve();
			}

			// Reads dw_list's rows by number from 1 to RowCount, checking the bound after each
			// row.
			if (dw_list.RowCount() > (PBLong)new PBInt(0))
			{
				j = (PBLong)new PBInt(1);
				while (true)
				{
					ll_comp_row = dw_comp_list.InsertRow((PBLong)new PBInt(0));
					dw_comp_list.SetItem(ll_comp_row, new PBString("surname"), dw_list.GetItemString(j, new PBString("surname")));
					// Null names are turned into "" because concatenating a null string yields
					// null. For example, name1 "Ann" and a null name2 give Trim("Ann ") = "Ann".
					ls_name1 = dw_list.GetItemString(j, new PBString("name1"));
					if (PBSystemFunctions.IsNull(ls_name1))
						ls_name1 = new PBString("");

					ls_name2 = dw_list.GetItemString(j, new PBString("name2"));
					if (PBSystemFunctions.IsNull(ls_name2))
						ls_name2 = new PBString("");

					dw_comp_list.SetItem(ll_comp_row, new PBString("given_names"), PBSystemFunctions.Trim(ls_name1 + new PBString(" ") + ls_name2));
					dw_comp_list.SetItem(ll_comp_row, new PBString("title"), dw_list.GetItemString(j, new PBString("tname")));
					// This reads name1 straight from dw_list, not the null-replaced ls_name1.
					dw_comp_list.SetItem(ll_comp_row, new PBString("initials"), PBSystemFunctions.Mid(dw_list.GetItemString(j, new PBString("name1")), (PBLong)new PBInt(1), (PBLong)new PBInt(1)));
					dw_comp_list.SetItem(ll_comp_row, new PBString("telephone"), dw_list.GetItemString(j, new PBString("phoneah")));
					dw_comp_list.SetItem(ll_comp_row, new PBString("work_phone"), dw_list.GetItemString(j, new PBString("phonebh")));
					dw_comp_list.SetItem(ll_comp_row, new PBString("mobile_phone"), dw_list.GetItemString(j, new PBString("phonemobile")));
					dw_comp_list.SetItem(ll_comp_row, new PBString("fax_no"), dw_list.GetItemString(j, new PBString("fax")));
					dw_comp_list.SetItem(ll_comp_row, new PBString("email"), dw_list.GetItemString(j, new PBString("email")));
					dw_comp_list.SetItem(ll_comp_row, new PBString("company_name"), dw_list.GetItemString(j, new PBString("companyname")));
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_origin"), istr_prop_sys_name);
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_origin_code"), istr_prop_type);
					// The numeric client key becomes name_ctr, the same field the cloud branch
					// fills from the service's name_ctr.
					ll_nbdrows = (PBLong)dw_list.GetItemNumber(j, new PBString("client"));
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_ctr"), ll_nbdrows);
					dw_comp_list.SetItem(ll_comp_row, new PBString("name_id"), new PBString("0"));
					// order_no 2 and name_id "0" are set on every row from both branches.
					dw_comp_list.SetItem(ll_comp_row, new PBString("order_no"), (PBLong)new PBInt(2));
					j++;
					if (!(j <= dw_list.RowCount()))
						break;

				}

			}

		}

	}

}
