/*
 * Part of the name-search object: one method loads two comma-separated exclusion lists from ini
 * settings into instance arrays, the other runs a name search and returns a result object.
 * of_stack_excludes does this work only when the sr_parameters query returns "P". It splits each
 * list from its right-hand end, so the stored order is the reverse of the written order.
 * of_retrieve copies the search values into instance fields and resets the dw_comp_list
 * DataWindow. It then runs the property-system lookup chosen by istr_prop_type, followed by two
 * merit lookups, and copies up to 150 sorted rows from dw_comp_list into the result.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject
{
	public virtual void of_stack_excludes ()
	{
		PBLong ll_pos_1 = PBLong.DefaultValue;
		PBLong ll_loop = PBLong.DefaultValue;
		PBLong ll_pos_2 = PBLong.DefaultValue;
		PBLong ll_loop_count = PBLong.DefaultValue;
		PBInt li_num = PBInt.DefaultValue;
		PBString ls_obj = PBString.DefaultValue;
		PBString ls_validuserprefix = PBString.DefaultValue;
		PBString ls_exc = PBString.DefaultValue;
		PBString ls_check = PBString.DefaultValue;
		PBString ls_ra_data = PBString.DefaultValue;
		PBString ls_prop_value = PBString.DefaultValue;
		PBString ls_nullstr = PBString.DefaultValue;
		PBString ls_loop = PBString.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_n = PBString.DefaultValue;
		PBString ls_finished = PBString.DefaultValue;

		li_num = new PBInt(0);
		ls_obj = new PBString("Application");
		ls_exc = new PBString("N");
		DBStatement local1_ = new DBStatement(new string[]{"select sys_property     from sr_parameters "}
		, null);
		DBOutputVarInfo[] local2 = new DBOutputVarInfo[]{new DBOutputVarInfo(false)};
		DBStatement local2_ = new DBStatement(local1_, local2);
		IPBValue[] local3 = new IPBValue[]{
			ls_check
		};
		// The select has no where clause, so ls_check takes the sys_property value the select
		// returns from sr_parameters. The exclusion lists are loaded only when that value equals
		// "P".
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, local2_, null, local3, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_check = ((PBString)local3[0]);
		if (ls_check == new PBString("P"))
		{
			ls_validuserprefix = new PBString("RWBExcRateAnal");
			ls_ra_data = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_obj, ls_validuserprefix, ls_exc);
			// The raw ini value is saved before the null check below, so istr_ra_data can still
			// hold null while the local copy becomes an empty string.
			istr_ra_data = ls_ra_data;
			if (PBSystemFunctions.IsNull(ls_ra_data))
			{
				ls_ra_data = new PBString("");
			}
			ls_validuserprefix = PBSystemFunctions.Trim(ls_ra_data);
			ll_loop_count = 0;
			ls_finished = new PBString("Y");
			// Each pass takes the last comma-separated item off the string. With "A, B,C", the
			// inner scan finds the comma at position 5. "C" is stored at index 1 and the rest
			// becomes "A, B". "B" goes to index 2 and "A" to index 3, then the empty remainder
			// ends the loop.
			while (ls_finished == new PBString("Y"))
			{
				ll_loop = PBSystemFunctions.Len(ls_validuserprefix);
				if (ll_loop < 1)
				{
					ls_finished = new PBString("N");
				}
				else
				{
					ll_pos_1 = ll_loop + 1;
					ls_loop = new PBString("Y");
					// Scans backwards one character at a time. ll_pos_1 ends on the last comma, or
					// on 0 when the string has no comma.
					while (ls_loop == new PBString("Y"))
					{
						ll_pos_1 -= 1;
						if (ll_pos_1 < 1)
						{
							ls_loop = new PBString("N");
						}
						else
						{
							ls_nullstr = PBSystemFunctions.Mid(ls_validuserprefix, ll_pos_1, 1);
							if (ls_nullstr == new PBString(","))
							{
								ls_loop = new PBString("N");
								ls_n = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_validuserprefix, 1, ll_pos_1 - 1));
							}
						}
					}
					ll_pos_2 = ll_pos_1;
					// With no comma, the whole remaining string is the final item. ls_n is set to
					// empty so the outer loop stops after storing it.
					if (ll_pos_2 == 0)
					{
						ls_null = ls_validuserprefix;
						ls_n = new PBString("");
					}
					else
					{
						// Items are trimmed but empty ones are kept, so "A,,B" stores "B", then an
						// empty string, then "A".
						ls_null = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_validuserprefix, ll_pos_2 + 1));
					}
					ll_loop_count += 1;
					// Extend grows the array to ll_loop_count, and ll_loop_count is also used as
					// the index for the new item.
					istr_ra_desc[istr_ra_desc.Extend((int)ll_loop_count)] = ls_null;
					ls_validuserprefix = PBSystemFunctions.Trim(ls_n);
				}
			}
			// The property-type list is parsed the same way into istr_pt_desc. The counter is
			// reset to 0 first so indexes start at 1 again.
			ls_validuserprefix = new PBString("RWBExcPropType");
			ls_prop_value = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_obj, ls_validuserprefix, ls_exc);
			istr_pt_data = ls_prop_value;
			if (PBSystemFunctions.IsNull(ls_prop_value))
			{
				ls_prop_value = new PBString("");
			}
			ls_validuserprefix = PBSystemFunctions.Trim(ls_prop_value);
			ll_loop_count = 0;
			ls_finished = new PBString("Y");
			while (ls_finished == new PBString("Y"))
			{
				ll_loop = PBSystemFunctions.Len(ls_validuserprefix);
				if (ll_loop < 1)
				{
					ls_finished = new PBString("N");
				}
				else
				{
					ll_pos_1 = ll_loop + 1;
					ls_loop = new PBString("Y");
					while (ls_loop == new PBString("Y"))
					{
						ll_pos_1 -= 1;
						if (ll_pos_1 < 1)
						{
							ls_loop = new PBString("N");
						}
						else
						{
							ls_nullstr = PBSystemFunctions.Mid(ls_validuserprefix, ll_pos_1, 1);
							if (ls_nullstr == new PBString(","))
							{
								ls_loop = new PBString("N");
								ls_n = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_validuserprefix, 1, ll_pos_1 - 1));
							}
						}
					}
					ll_pos_2 = ll_pos_1;
					if (ll_pos_2 == 0)
					{
						ls_null = ls_validuserprefix;
						ls_n = new PBString("");
					}
					else
					{
						ls_null = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_validuserprefix, ll_pos_2 + 1));
					}
					ll_loop_count += 1;
					istr_pt_desc[istr_pt_desc.Extend((int)ll_loop_count)] = ls_null;
					ls_validuserprefix = PBSystemFunctions.Trim(ls_n);
				}
			}
		}
	}

	public virtual c__name_search_result of_retrieve (c__name_search a_name_search)
	{
		PBLong ll_loop = PBLong.DefaultValue;
		PBLong ll_upper_limit = PBLong.DefaultValue;
		PBBoolean lb_prop_check = PBBoolean.DefaultValue;
		c__name_search_result ls_nsr = (c__name_search_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search_result));
		c__name_search ls_org_search_value = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		c__name_search ls_temp_search_value = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

		// Works on clones of the argument, so the caller's object is not changed. ist_chk_name and
		// the istr_o_* fields keep the original search values for the lookup methods called below.
		ls_org_search_value = PBSystemFunctions.PBClone(a_name_search);
		ist_chk_name = PBSystemFunctions.PBClone(ls_org_search_value);
		lb_prop_check = ls_org_search_value.search_property_rating;
		istr_o_surname = ist_chk_name.surname;
		istr_o_given = ist_chk_name.given_names;
		istr_o_inits = ist_chk_name.initials;
		istr_o_title = ist_chk_name.pref_title;
		istr_o_company = ist_chk_name.company_name;
		istr_o_email = ist_chk_name.email_address;
		istr_o_phone = ist_chk_name.telephone;
		istr_o_mobile = ist_chk_name.mobile_no;
		istr_o_work_phone = ist_chk_name.work_phone;
		dw_comp_list.DataObject = new PBString("d_rs_comp_name_list");
		dw_comp_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// This check comes after dw_comp_list is reset. A stored database error returns status -1
		// at once, before any lookup runs.
		if (istr_db_error != new PBString(""))
		{
			ls_nsr.ws_message = istr_db_error;
			ls_nsr.ws_status = new PBInt(-1);
			return ls_nsr;
		}
		il_srch_limit = PBSystemFunctions.Long(c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TRAVELLERNAMESRCHLIMIT"), new PBString("150")));
		// A true search_property_rating skips the property-system lookups entirely. Only the merit
		// lookups then run.
		if (lb_prop_check == new PBBoolean(false))
		{
			// When cloud mode is "Y", il_prop_connect is forced to 0, so the property lookup is
			// tried whatever the stored connection value.
			if (istr_cloud_enabled == new PBString("Y"))
			{
				il_prop_connect = 0;
			}
			if (il_prop_connect == 0)
			{
				PBString type = PBSystemFunctions.Trim(istr_prop_type);
				// The trimmed type code picks one lookup. "D" runs two calls, "V" and "W" share
				// one, and any other code runs none.
				if (type == new PBString("P"))
				{
					of_ret_proclaim(ist_chk_name);
				}
				else if (type == new PBString("M"))
				{
					of_ret_council_manager(ls_org_search_value);
				}
				else if (type == new PBString("L"))
				{
					of_ret_lynx(ls_org_search_value);
				}
				else if (type == new PBString("B"))
				{
					of_ret_pathway(ls_org_search_value);
				}
				else if (type == new PBString("D"))
				{
					of_ret_pathway_talvovex(ls_org_search_value);
					of_ret_pathway_talvovex_company(ls_org_search_value);
				}
				else if (type == new PBString("G"))
				{
					of_ret_propgov(ls_org_search_value);
				}
				else if ((type == new PBString("V") || type == new PBString("W")))
				{
					of_ret_authority(ls_org_search_value);
				}
				else if (type == new PBString("X"))
				{
					of_ret_magiq(ls_org_search_value);
				}
			}
			else
			{
				// Only the message is set here and the status is left unchanged. Processing goes
				// on to the merit lookups.
				ls_nsr.ws_message = new PBString("Property System Names not returned, unable to connect to property database!");
			}
		}
		of_ret_linked_merit(ist_chk_name);
		of_ret_merit(ist_chk_name);
		// The rows are sorted before the cap is applied, so the 150 rows kept are the first ones
		// by order_no and then given_names.
		dw_comp_list.SetSort(new PBString("order_no asc, given_names asc"));
		dw_comp_list.Sort();
		if (dw_comp_list.RowCount() > 150)
		{
			ll_upper_limit = 150;
		}
		else
		{
			ll_upper_limit = dw_comp_list.RowCount();
		}
		ll_loop = 1;
		// If dw_comp_list has no rows, the loop does not run and the result comes back with no
		// detail entries.
		while (ll_loop <= ll_upper_limit)
		{
			ls_temp_search_value.surname = dw_comp_list.GetItemString(ll_loop, new PBString("surname"));
			ls_temp_search_value.given_names = dw_comp_list.GetItemString(ll_loop, new PBString("given_names"));
			ls_temp_search_value.pref_title = dw_comp_list.GetItemString(ll_loop, new PBString("title"));
			ls_temp_search_value.initials = dw_comp_list.GetItemString(ll_loop, new PBString("initials"));
			ls_temp_search_value.telephone = dw_comp_list.GetItemString(ll_loop, new PBString("telephone"));
			ls_temp_search_value.work_phone = dw_comp_list.GetItemString(ll_loop, new PBString("work_phone"));
			ls_temp_search_value.mobile_no = dw_comp_list.GetItemString(ll_loop, new PBString("mobile_phone"));
			ls_temp_search_value.fax_no = dw_comp_list.GetItemString(ll_loop, new PBString("fax_no"));
			ls_temp_search_value.email_address = dw_comp_list.GetItemString(ll_loop, new PBString("email"));
			ls_temp_search_value.company_name = dw_comp_list.GetItemString(ll_loop, new PBString("company_name"));
			ls_temp_search_value.name_ctr.AssignFrom(dw_comp_list.GetItemNumber(ll_loop, new PBString("name_ctr")));
			ls_temp_search_value.name_id = (PBLong)dw_comp_list.GetItemNumber(ll_loop, new PBString("name_id"));
			ls_temp_search_value.name_origin = dw_comp_list.GetItemString(ll_loop, new PBString("name_origin"));
			ls_temp_search_value.name_origin_code = dw_comp_list.GetItemString(ll_loop, new PBString("name_origin_code"));
			// ls_temp_search_value is reused for every row, and each row is placed at index
			// ll_loop after Extend grows the array to that size.
			ls_nsr.name_search_det[ls_nsr.name_search_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(ls_temp_search_value);
			ll_loop += 1;
		}
		return ls_nsr;
	}
}
