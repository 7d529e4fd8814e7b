/*
 * Fills dw_comp_list with name and company matches for a search, taken either from a cloud service
 * or from a SQL query against the property database through dw_list. When istr_cloud_enabled is
 * "Y", each detail returned by invo_zenlebex becomes one new row. Otherwise a WHERE clause is
 * built from the company name, email and telephone in a_params, and dw_list is retrieved. After
 * either path, the same loop runs over whatever rows dw_list holds. It folds consecutive rows that
 * share the first column into one output row, keeping the first value of each communication type.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

[PBGroupAttribute("nvo_name_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_name_search : PBNonVisualObject 
{
	//===================================================
	//   C# Class c__nvo_name_search Declaration
	//===================================================
	
	
	//===================================================
	//   C# Method Implementation of of_ret_pathway_talvovex_company()
	//===================================================
	[PBFunctionAttribute("of_ret_pathway_talvovex_company", PBModifier.Public, PBFunctionType.Function)]
	
	public virtual void of_ret_pathway_talvovex_company(c__name_search a_params)
	
	{
		PBLong ll_row_count = PBLong.DefaultValue;
		PBLong ll_ret = PBLong.DefaultValue;
		PBLong ll_comp_count = PBLong.DefaultValue;
		PBLong ll_x = PBLong.DefaultValue;
		PBLong ll_prev_name_ctr = PBLong.DefaultValue;
		PBLong ll_name_ctr = PBLong.DefaultValue;
		PBString lstr_sql = PBString.DefaultValue;
		PBString lstr_comp_name = PBString.DefaultValue;
		PBString lstr_telephone = PBString.DefaultValue;
		PBString lstr_email = PBString.DefaultValue;
		PBString lstr_where = PBString.DefaultValue;
		PBString lstr_full_sql = PBString.DefaultValue;
		PBString lstr_comm_type = PBString.DefaultValue;
		PBString lstr_cname = PBString.DefaultValue;
		PBString lstr_mobile = PBString.DefaultValue;
		PBString lstr_fax = PBString.DefaultValue;
		PBString lstr_wphone = PBString.DefaultValue;
		PBString lstr_hphone = PBString.DefaultValue;
		PBString lstr_fname = PBString.DefaultValue;
		PBString lstr_sname = PBString.DefaultValue;
		PBString lstr_title = PBString.DefaultValue;
		c__name_search lnv_params;
		c__prop_rating_list lnv_list;

		lnv_params = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof(c__name_search));
		lnv_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof(c__prop_rating_list));
		lnv_params = PBSystemFunctions.PBClone(a_params);

		lstr_comp_name = new PBString("");
		lstr_telephone = new PBString("");
		lstr_fax = new PBString("");
		lstr_mobile = new PBString("");
		lstr_email = new PBString("");

		if(istr_cloud_enabled == "Y")
		{
			if(PBSystemFunctions.IsValid(this.invo_zenlebex) == true)
			{
				// If invo_zenlebex is not valid, lnv_list stays the freshly created instance, so
				// the upper bound check below normally finds no details and adds no cloud rows.
				lnv_list = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_names(a_params, istr_prop_type, il_srch_limit, istr_cloud_url, new PBString("merit_user"), istr_ra_data, istr_pt_data, istr_site));
			}
			if(PBSystemFunctions.UpperBound(lnv_list.prop_rating_dets) > 0)
			{
				for(ll_x = 1; ll_x <= PBSystemFunctions.UpperBound(lnv_list.prop_rating_dets); ll_x++)
				{
					// InsertRow(0) appends after the last row and returns the new row number,
					// which every SetItem below writes into.
					ll_comp_count = dw_comp_list.InsertRow(0);
 
					dw_comp_list.SetItem(ll_comp_count, "surname", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).surname) ;
					dw_comp_list.SetItem(ll_comp_count, "given_names", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).given_name);
					dw_comp_list.SetItem(ll_comp_count, "title", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).title) ;
					// Initials come from the first character of the surname, not from a separate
					// initials field; for example, "Smith" gives "S".
					dw_comp_list.SetItem(ll_comp_count, "initials", PBSystemFunctions.Mid(((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).surname, 1, 1));
					dw_comp_list.SetItem(ll_comp_count, "telephone", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).telephone);
					dw_comp_list.SetItem(ll_comp_count, "work_phone", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).work_phone);
					dw_comp_list.SetItem(ll_comp_count, "mobile_phone", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).mobile_phone);
					dw_comp_list.SetItem(ll_comp_count, "fax_no", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).fax_no);
					dw_comp_list.SetItem(ll_comp_count, "email", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).email);
					dw_comp_list.SetItem(ll_comp_count, "company_name", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).company_name);
					dw_comp_list.SetItem(ll_comp_count, "name_origin", istr_prop_sys_name);
					dw_comp_list.SetItem(ll_comp_count, "name_origin_code", istr_prop_type);
					dw_comp_list.SetItem(ll_comp_count, "name_ctr", ((c__prop_rating_details)lnv_list.prop_rating_dets[ll_x]).name_ctr);
					dw_comp_list.SetItem(ll_comp_count, "name_id", "0");
					dw_comp_list.SetItem(ll_comp_count, "order_no", 2);
				}
			}
		}
		else
		{
			// A null or empty company name is normalised to "", so the checks at the WHERE and
			// early-return steps only need to compare against "".
			if(PBSystemFunctions.IsNull(lnv_params.company_name) | lnv_params.company_name == "")
			{
				lstr_comp_name = "";
			}
			else
			{
				// The value is passed through of_fix_quotes because it is pasted into a SQL string
				// literal; the WHERE step uppercases it again for the comparison.
				lstr_comp_name = PBSystemFunctions.WordCap(lnv_params.company_name);
				lstr_comp_name = of_fix_quotes(lstr_comp_name);
			}

			if(PBSystemFunctions.IsNull(lnv_params.email_address) | lnv_params.email_address == "")
			{
				lstr_email = "";
			} else
			{
				lstr_email = of_fix_quotes(lnv_params.email_address);
			}

			if(PBSystemFunctions.IsNull(lnv_params.telephone) | lnv_params.telephone == "")
			{
				lstr_telephone = "";
			}
			else
			{
				lstr_telephone = of_fix_quotes(lnv_params.telephone);
				// Removes spaces one at a time until none remain, so "09 123 4567" becomes
				// "091234567". This matches the replace(b2.DESCR,' ','') applied to stored values.
				while(PBSystemFunctions.Pos(lstr_telephone, " ") > 0)
				{
					lstr_telephone = PBSystemFunctions.Replace(lstr_telephone, PBSystemFunctions.Pos(lstr_telephone, " "), 1, "");
				}
			}

			// The text ends in WHERE, so a non-empty condition is required. The build loop reads
			// columns by position: 1 identity key, 2 given name, 3 surname, 4 title, 5
			// communication type, 6 communication value, 7 company name, 8 initials.
			lstr_sql = "SELECT q.tpkcnaidty, p.GIVENNAME, p.SURNAME, t.TITLE, "
				+ "a.CommType, b.DESCR, c.COMPNAME, p.INITIALS "
				+ " FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty=b.tfkcnaidty "
				+ "left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY "
				+ "left outer join CNACOMT a on a.TPKCNACOMT=b.TFKCNACOMT "
				+ "left outer join cnapers p   ON p.tfkcnaidty  =q.tpkcnaidty "
				+ "left outer join CNATITL T   ON T.TPKCNATITL  =P.TFKCNATITL WHERE "
			;

			lstr_where = "";
			lstr_full_sql = "";

			if(lstr_comp_name != "")
			{
				// A prefix match on the uppercased company name. Each condition here ends in " AND
				// ", and the trailing one is cut off after all conditions are added.
				lstr_where = lstr_where + "Upper(c.COMPNAME) like " 
				 + "'" + PBSystemFunctions.Upper(lstr_comp_name) + "%' AND ";
			}

			if(lstr_email != "")
			{
				// The email may appear anywhere in the communication value once spaces are
				// removed.
				lstr_where = lstr_where + "(replace(b.DESCR,' ','') like "
				 + "'%" + lstr_email + "%') AND ";
			}

			if(lstr_telephone != "")
			{
				// The telephone is tested through an exists subquery over all of the identity's
				// communications, not the joined b row. Other communications of a matching
				// identity therefore still come back. This condition has no trailing " AND ".
				lstr_where = lstr_where + "(exists (select 1 from cnaccom b2 where b2.tfkcnaidty = q.tpkcnaidty and replace(b2.DESCR,' ','') like "
				 + "'" + lstr_telephone + "%' ))";
			}

			// Returns without querying when no search value is present, so the base query never
			// runs with an empty WHERE.
			if(lstr_comp_name == "" & lstr_fname == "" 
			& lstr_mobile == "" & lstr_hphone == "" 
			& lstr_title == "" & lstr_comp_name == "" 
			& lstr_telephone == "" & lstr_email == "")
			{
				return;
			}

			// Checks the last five characters; "x AND " keeps only "x". When the telephone
			// condition is last, the text ends in "))" and is left unchanged.
			if(PBSystemFunctions.Mid(lstr_where, PBSystemFunctions.Len(lstr_where) - 4, 5) == " AND ")
			{
				lstr_where = PBSystemFunctions.Mid(lstr_where, 1 , PBSystemFunctions.Len(lstr_where) - 5);
			}

			// Ordering by company name and then identity key keeps rows of one identity and
			// company adjacent, which the folding loop relies on. Within a group, communication
			// rows with the highest B.TPKCNACCOM come first.
			lstr_full_sql = lstr_sql + lstr_where 
				+ "ORDER BY c.COMPNAME asc,  Q.TPKCNAIDTY asc, B.TPKCNACCOM  desc";
			
			// The DataObject is set before SetSQLSelect, because assigning a DataObject loads its
			// own select and would replace the one built here.
			dw_list.DataObject = PBSystemFunctions.Lower("d_rs_chk_dname_list");
			dw_list.SetTransObject(proptransobj);
			ll_ret = dw_list.SetSQLSelect(lstr_full_sql);
			ll_row_count = dw_list.Retrieve();
		}

		/** Build Comp List **/
		if(dw_list.RowCount() > 0)
		{
			for(ll_x = 1; ll_x <= dw_list.RowCount(); ll_x++)
			{
				// Column 1 is the identity key. A change from the previous row's key starts a new
				// output row and clears the per-type values, so each identity collects its first
				// value of each type.
				ll_name_ctr = (PBLong)dw_list.GetItemNumber(ll_x, 1);
				if(ll_name_ctr != ll_prev_name_ctr)
				{
					ll_comp_count = dw_comp_list.InsertRow(0);
					dw_comp_list.SetItem(ll_comp_count, "company_name", PBSystemFunctions.Trim(dw_list.GetItemString(ll_x, 7)));
					dw_comp_list.SetItem(ll_comp_count, "surname", PBSystemFunctions.Trim(dw_list.GetItemString(ll_x, 3)));
					dw_comp_list.SetItem(ll_comp_count, "given_names", PBSystemFunctions.Trim(dw_list.GetItemString(ll_x, 2)));
					dw_comp_list.SetItem(ll_comp_count, "title", PBSystemFunctions.Trim(dw_list.GetItemString(ll_x, 4)));
					dw_comp_list.SetItem(ll_comp_count, "initials", PBSystemFunctions.Mid(PBSystemFunctions.Trim(dw_list.GetItemString(ll_x, 8)), 1, 1));

					lstr_mobile = "";
					lstr_telephone = "";
					lstr_fax = "";
					lstr_wphone = "";
					lstr_email = "";
				}

				// Rows with no communication type add no contact detail but still refresh the
				// origin fields below.
				lstr_comm_type = dw_list.GetItemString(ll_x, 5);
				if(! (PBSystemFunctions.IsNull(lstr_comm_type) | lstr_comm_type == ""))
				{
					lstr_cname = dw_list.GetItemString(ll_x, 6);

					// Pos is a substring test checked in order: Home, Business, Fax, Mobile,
					// E-mail. A type containing more than one of these words takes the first
					// branch, and Home values go to the telephone column.
					if(PBSystemFunctions.Pos(lstr_comm_type, "Home") != 0)
					{
						if(lstr_telephone == "")
						{
							lstr_telephone = PBSystemFunctions.Trim(lstr_cname);
							dw_comp_list.SetItem(ll_comp_count, "telephone", lstr_telephone);
						}
					}
					else if(PBSystemFunctions.Pos(lstr_comm_type, "Business") != 0)
					{
						if(lstr_wphone == "")
						{
							lstr_wphone = PBSystemFunctions.Trim(lstr_cname);
							dw_comp_list.SetItem(ll_comp_count, "work_phone", lstr_wphone);
						}
					}
						else if(PBSystemFunctions.Pos(lstr_comm_type, "Fax") != 0)
					{
						if(lstr_fax == "")
						{
							lstr_fax = PBSystemFunctions.Trim(lstr_cname);
							dw_comp_list.SetItem(ll_comp_count, "fax_no", lstr_fax);
						}
					}
					else if(PBSystemFunctions.Pos(lstr_comm_type, "Mobile") != 0)
					{	
						if(lstr_mobile == "")
						{
							lstr_mobile = PBSystemFunctions.Trim(lstr_cname);
							dw_comp_list.SetItem(ll_comp_count, "mobile_phone", lstr_mobile);
						}
					}
					else if(PBSystemFunctions.Pos(lstr_comm_type, "E-mail") != 0) 
					{
						if(lstr_email == "")
						{
							lstr_email = PBSystemFunctions.Trim(lstr_cname);
							dw_comp_list.SetItem(ll_comp_count, "email", lstr_email);
						}		
					}
				}

			
				// These fields are rewritten on every row of a group. The origin here is the fixed
				// text "Pathway", while the cloud path uses istr_prop_sys_name.
				dw_comp_list.SetItem(ll_comp_count, "name_origin", "Pathway");
				dw_comp_list.SetItem(ll_comp_count, "name_origin_code", istr_prop_type);
				ll_name_ctr = (PBLong)dw_list.GetItemNumber(ll_x, 1);
				dw_comp_list.SetItem(ll_comp_count, "name_ctr", ll_name_ctr);
				dw_comp_list.SetItem(ll_comp_count, "name_id","0");
				dw_comp_list.SetItem(ll_comp_count, "order_no", 2);

	
				// Keeps the key so the next row can tell whether it belongs to the same output
				// row.
				ll_prev_name_ctr = ll_name_ctr;
			}
		}
	}
}
