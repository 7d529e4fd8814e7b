/*
 * Looks up every sr_email_addrs row whose email_address equals the trimmed istr_search_string, up
 * to il_limit matches, and turns each match into a search result appended to
 * ist_search_list.search_dets. A cursor first collects the matching rel_no values. A second pass
 * reads each row's system_no, key_id and key_code, and system_no decides where the details come
 * from: sr_new_name, sr_providers, sr_responsible, or, for "4", a property system chosen by
 * istr_property_sys. Every result reuses one c__search_details instance and gets key_id,
 * result_type, result_code and a base64-encoded description. Most queries run on the application's
 * sqlca; the "P" property branch uses proptransobj, and the other property branches call of_get_*
 * helpers on this object.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Returns nothing. Results are appended to ist_search_list.search_dets without clearing it
	/// first, so any entries already there are kept alongside the new ones.
	/// </summary>
	[PBFunction(@"of_get_email_addrs", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_email_addrs()
	{
		PBLong ll_email_rel_no = PBLong.DefaultValue;
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_rel_nos_cnt = PBLong.DefaultValue;
		PBLong ll_email_cnt = PBLong.DefaultValue;
		PBUnboundedLongArray lal_rel_nos = new PBUnboundedLongArray();
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_ind = PBLong.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_key_value = PBString.DefaultValue;
		PBString ls_terminate_ind = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_pref_title = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_org_name = PBString.DefaultValue;
		PBString ls_address_line1 = PBString.DefaultValue;
		PBString ls_address_line2 = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_contact_name = PBString.DefaultValue;
		PBString ls_contact_no = PBString.DefaultValue;
		PBString ls_mobile_tel_no = PBString.DefaultValue;
		PBString ls_nucmin = PBString.DefaultValue;
		PBString ls_nuccoid = PBString.DefaultValue;
		PBString ls_bh_telephone = PBString.DefaultValue;
		PBString ls_ah_telephone = PBString.DefaultValue;
		// One instance is created per call and reused for every result. Each append stores PBClone
		// of it, so overwriting its fields for the next row does not alter entries already in the
		// list.
		c__search_details lnv_search = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));

		ls_type = new PBString("Request");
		// Trimming means leading or trailing whitespace in the search string does not stop an
		// otherwise equal address from matching.
		ls_key_value = PBSystemFunctions.Trim(istr_search_string);

		// The trimmed key value is placed between the two SQL pieces as the value compared with
		// email_address.
		DBCursor _lc_email = new DBCursor(@"__DBVARPrefix_c9", new string[] {@"   select rel_no    from sr_email_addrs    where email_address = ", @" "}, new IPBValue[] {ls_key_value}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _lc_email);
		// ll_cnt doubles as the loop flag. It stays 0 while fetching continues; the fetch's
		// SQLCode (100 when rows run out, -1 on error) or 1 when the limit is reached ends the
		// loop.
		ll_cnt = (PBLong)new PBInt(0);
		ll_rel_nos_cnt = (PBLong)new PBInt(0);
		while (ll_cnt == (PBLong)new PBInt(0))
		{
			IPBValue[] _temp_Fetch1 = new IPBValue[] {ll_email_rel_no};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _lc_email, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long},  _temp_Fetch1);
			ll_email_rel_no = (PBLong)_temp_Fetch1[0];
			// A fetch that returns no row or fails sets a non-zero SQLCode. The break runs before
			// the counter or array change, so the value left from that fetch is never stored.
			ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (ll_cnt != (PBLong)new PBInt(0))
			{
				break;
			}
			ll_rel_nos_cnt += (PBLong)new PBInt(1);
			// On reaching il_limit the flag is set, but the current row is still stored below. The
			// list therefore holds exactly il_limit entries; for example, il_limit 5 stores rows 1
			// to 5 and then stops. The count starts at 1, so a limit of zero or less never matches
			// and every row is read.
			if (ll_rel_nos_cnt == il_limit)
			{
				ll_cnt = (PBLong)new PBInt(1);
			}
			((PBArray)lal_rel_nos)[lal_rel_nos.Extend((int)(ll_rel_nos_cnt))] = ll_email_rel_no;
		} // end while
		// The cursor is closed before the per-row selects below, which run as separate statements
		// on the same transaction.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _lc_email);

		// loop thru list of relevant rel_nos to get emails
		ll_email_cnt = PBSystemFunctions.UpperBound(lal_rel_nos);
		// The counter is reused as the 1-based index into lal_rel_nos and is incremented before
		// each read, so it covers 1..ll_email_cnt. With no matching addresses the upper bound is 0
		// and nothing is appended.
		ll_rel_nos_cnt = (PBLong)new PBInt(0);
		while (ll_rel_nos_cnt < ll_email_cnt)
		{ // get the system_no for each found email rel_no
			ll_rel_nos_cnt += (PBLong)new PBInt(1);
			ll_email_rel_no = (PBLong)((PBArray)lal_rel_nos)[ll_rel_nos_cnt];
			IPBValue[] _temp_Select1 = new IPBValue[] {ls_nucmin, ll_name_id, ls_nuccoid};
			// Reads the type code into ls_nucmin, the numeric key into ll_name_id and the string
			// key into ls_nuccoid. Which key a branch uses depends on the type: "1" and "4" use
			// ll_name_id, while "2" and "3" use ls_nuccoid.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select system_no,key_id,key_code     from sr_email_addrs    where rel_no = ", @" "}, new IPBValue[] {ll_email_rel_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false)}),  new IPBValue[] {ll_email_rel_no}, _temp_Select1,  new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_nucmin = (PBString)_temp_Select1[0];
			ll_name_id = (PBLong)_temp_Select1[1];
			ls_nuccoid = (PBString)_temp_Select1[2];
			ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A failed lookup here ends the whole method, so later rel_nos are not processed.
			// Entries already appended stay in the list.
			if (ll_cnt != (PBLong)new PBInt(0))
			{
				return;
			}
			// The four type checks are separate ifs, but ls_nucmin is only assigned above, so at
			// most one branch runs per row. Any other value adds nothing, and the loop moves on to
			// the next rel_no.
			if (ls_nucmin == new PBString("1"))
			{ // name
				ls_type = new PBString("Name");
				IPBValue[] _temp_Select2 = new IPBValue[] {ls_surname, ls_given_names, ls_pref_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_company_name};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = ", @" "}, new IPBValue[] {ll_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false)}),  new IPBValue[] {ll_name_id}, _temp_Select2,  new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString)_temp_Select2[0];
				ls_given_names = (PBString)_temp_Select2[1];
				ls_pref_title = (PBString)_temp_Select2[2];
				ls_telephone = (PBString)_temp_Select2[3];
				ls_work_phone = (PBString)_temp_Select2[4];
				ls_mobile_no = (PBString)_temp_Select2[5];
				ls_company_name = (PBString)_temp_Select2[6];
				ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Unlike the provider branch, a missing or failed sr_new_name lookup ends the
				// whole method rather than skipping just this row.
				if (ll_cnt != (PBLong)new PBInt(0))
				{
					return;
				}
				// Nulls become empty strings because a PowerBuilder concatenation with a null
				// operand yields null, which would otherwise blank the whole description built
				// below.
				if (PBSystemFunctions.IsNull(ls_surname))
				{
					ls_surname = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_given_names))
				{
					ls_given_names = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_pref_title))
				{
					ls_pref_title = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_telephone))
				{
					ls_telephone = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_work_phone))
				{
					ls_work_phone = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_mobile_no))
				{
					ls_mobile_no = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_company_name))
				{
					ls_company_name = new PBString("");
				}
				// key_id holds the numeric name_id converted to text. result_code "name" marks the
				// source table for whoever reads the list.
				lnv_search.key_id = PBSystemFunctions.String(ll_name_id);
				lnv_search.result_type = ls_type;
				lnv_search.result_code = new PBString("name");
				ls_phone = new PBString("");
				if (ls_telephone != new PBString(""))
				{
					ls_phone = ls_telephone;
				}
				else if (ls_work_phone != new PBString(""))
				{
					ls_phone = ls_work_phone;
				}
				else if (ls_mobile_no != new PBString(""))
				{
					ls_phone = ls_mobile_no;
				}
				// The description is the company name plus a space, then the trimmed title, given
				// names and surname. Trimming drops the spaces left by empty parts. Example:
				// company "Acme", empty title, given "Jo", surname "Lee" gives "Acme " + Trim(" Jo
				// Lee") = "Acme Jo Lee".
				if (ls_company_name != new PBString(""))
				{
					ls_org_name = ls_company_name + new PBString(" ");
				}
				else
				{
					ls_org_name = new PBString("");
				}
				ls_org_name += PBSystemFunctions.Trim(ls_pref_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
				ll_cnt = PBSystemFunctions.Len(ls_org_name);
				// Only the first 100 characters are kept; for example, a 130-character description
				// is cut to characters 1 through 100 before encoding.
				if (ll_cnt > (PBLong)new PBInt(100))
				{
					ls_org_name = PBSystemFunctions.Mid(ls_org_name, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
				}
				// The list stores the base64 form returned by f_encode_base64_string, not the
				// plain text.
				lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
				// The new entry goes at UpperBound + 1; with an empty list that is slot 1.
				ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
				ll_ind++;
				((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
			}
			if (ls_nucmin == new PBString("2"))
			{ // organisation
				// This branch looks up sr_providers by the string key ls_nuccoid. ll_name_id plays
				// no part here.
				ls_type = new PBString("Provider");
				IPBValue[] _temp_Select3 = new IPBValue[] {ls_provider_no, ls_org_name, ls_address_line1, ls_address_line2, ls_postcode, ls_bh_telephone, ls_ah_telephone, ls_contact_name, ls_contact_no, ls_mobile_tel_no};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     from sr_providers    where provider_no = ", @" "}, new IPBValue[] {ls_nuccoid}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),  new IPBValue[] {ls_nuccoid}, _temp_Select3,  new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_provider_no = (PBString)_temp_Select3[0];
				ls_org_name = (PBString)_temp_Select3[1];
				ls_address_line1 = (PBString)_temp_Select3[2];
				ls_address_line2 = (PBString)_temp_Select3[3];
				ls_postcode = (PBString)_temp_Select3[4];
				ls_bh_telephone = (PBString)_temp_Select3[5];
				ls_ah_telephone = (PBString)_temp_Select3[6];
				ls_contact_name = (PBString)_temp_Select3[7];
				ls_contact_no = (PBString)_temp_Select3[8];
				ls_mobile_tel_no = (PBString)_temp_Select3[9];
				ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// A missing or failed provider lookup only skips this rel_no, and the loop
				// continues with the next one, unlike the "1" branch, which returns.
				if (ll_cnt != (PBLong)new PBInt(0))
				{
					continue;
				}
				if (PBSystemFunctions.IsNull(ls_org_name))
				{
					ls_org_name = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_address_line1))
				{
					ls_address_line1 = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_address_line2))
				{
					ls_address_line2 = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_postcode))
				{
					ls_postcode = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_bh_telephone))
				{
					ls_bh_telephone = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_ah_telephone))
				{
					ls_ah_telephone = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_contact_name))
				{
					ls_contact_name = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_contact_no))
				{
					ls_contact_no = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_mobile_tel_no))
				{
					ls_mobile_tel_no = new PBString("");
				}
				// key_id is the string key as read from sr_email_addrs, not the provider_no column
				// returned by the select.
				lnv_search.key_id = ls_nuccoid;
				lnv_search.result_type = ls_type;
				lnv_search.result_code = new PBString("provider");
				// Parts are added one at a time and trimmed after each step, so an empty address
				// line or postcode leaves no trailing space. The business-hours phone is
				// preferred, with the after-hours phone as the fallback. Contact details are added
				// only when a contact name exists, and the contact phone is preferred over the
				// mobile. Example: "Acme", empty address lines, postcode "AB1", bh empty, ah
				// "555", contact "Sam", no contact phone, mobile "777" gives "Acme AB1 555
				// Contact: Sam 777".
				ls_org_name = ls_org_name + new PBString(" ");
				ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" ") + ls_address_line1);
				ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" ") + ls_address_line2);
				ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" ") + ls_postcode);
				if (ls_bh_telephone != new PBString(""))
				{
					ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" ") + ls_bh_telephone);
				}
				else
				{
					ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" ") + ls_ah_telephone);
				}
				if (ls_contact_name != new PBString(""))
				{
					ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" Contact: ") + ls_contact_name);
					if (ls_contact_no != new PBString(""))
					{
						ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" ") + ls_contact_no);
					}
					else
					{
						ls_org_name = PBSystemFunctions.Trim(ls_org_name + new PBString(" ") + ls_mobile_tel_no);
					}
				}
				// The 100-character cut applies to the whole combined text, so long address or
				// contact parts can be cut off at the end.
				ll_cnt = PBSystemFunctions.Len(ls_org_name);
				if (ll_cnt > (PBLong)new PBInt(100))
				{
					ls_org_name = PBSystemFunctions.Mid(ls_org_name, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
				}
				lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
				ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
				ll_ind++;
				((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
			}

			if (ls_nucmin == new PBString("3"))
			{ // individual
				// This branch looks up sr_responsible by the string key ls_nuccoid, matched
				// against responsible_code.
				ls_type = new PBString("Officer");
				IPBValue[] _temp_Select4 = new IPBValue[] {ls_surname, ls_given_names, ls_telephone, ls_mobile_no, ls_terminate_ind, ls_user_id};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select surname,given_names,telephone,mobile_no,terminate_ind,user_id     from sr_responsible    where responsible_code = ", @" "}, new IPBValue[] {ls_nuccoid}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),  new IPBValue[] {ls_nuccoid}, _temp_Select4,  new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString)_temp_Select4[0];
				ls_given_names = (PBString)_temp_Select4[1];
				ls_telephone = (PBString)_temp_Select4[2];
				ls_mobile_no = (PBString)_temp_Select4[3];
				ls_terminate_ind = (PBString)_temp_Select4[4];
				ls_user_id = (PBString)_temp_Select4[5];
				ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Only the four fields used below are given empty-string defaults against null.
				if (PBSystemFunctions.IsNull(ls_surname))
				{
					ls_surname = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_given_names))
				{
					ls_given_names = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_telephone))
				{
					ls_telephone = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_mobile_no))
				{
					ls_mobile_no = new PBString("");
				}
				// key_id is the string key, and result_code "officer" tags this source.
				lnv_search.key_id = ls_nuccoid;
				lnv_search.result_type = ls_type;
				lnv_search.result_code = new PBString("officer");
				ls_phone = new PBString("");
				if (ls_telephone != new PBString(""))
				{
					ls_phone = ls_telephone;
				}
				else if (ls_mobile_no != new PBString(""))
				{
					ls_phone = ls_mobile_no;
				}
				// The description is just the given names and surname, trimmed, so an empty given
				// name leaves only the surname, e.g. "" and "Lee" give "Lee".
				ls_org_name = new PBString("");
				ls_org_name += PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
				ll_cnt = PBSystemFunctions.Len(ls_org_name);
				if (ll_cnt > (PBLong)new PBInt(100))
				{
					ls_org_name = PBSystemFunctions.Mid(ls_org_name, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
				}
				lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
				ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
				ll_ind++;
				((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
			}


			// Type "4" rows are resolved through istr_property_sys, which is read afresh for each
			// row. Every sub-branch keys on ll_name_id.
			if (ls_nucmin == new PBString("4"))
			{
				PBString ls_property_sys;
				ls_property_sys = istr_property_sys;
				if (ls_property_sys == new PBString("P"))
				{
					ls_type = new PBString("Proclaim name");
					IPBValue[] _temp_Select5 = new IPBValue[] {ls_surname, ls_given_names, ls_pref_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_company_name};
					// This select runs against proptransobj, not sqlca, so its SQLCode is read
					// from that transaction. The nucname name column fills both the surname and
					// company variables.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     from nucname    where name_ctr = ", @"    "}, new IPBValue[] {ll_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
		false)}),  new IPBValue[] {ll_name_id}, _temp_Select5,  new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
					ls_surname = (PBString)_temp_Select5[0];
					ls_given_names = (PBString)_temp_Select5[1];
					ls_pref_title = (PBString)_temp_Select5[2];
					ls_telephone = (PBString)_temp_Select5[3];
					ls_work_phone = (PBString)_temp_Select5[4];
					ls_mobile_no = (PBString)_temp_Select5[5];
					ls_company_name = (PBString)_temp_Select5[6];
					ll_cnt = proptransobj.SQLCode;
					if (PBSystemFunctions.IsNull(ls_surname))
					{
						ls_surname = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_given_names))
					{
						ls_given_names = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_pref_title))
					{
						ls_pref_title = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_telephone))
					{
						ls_telephone = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_work_phone))
					{
						ls_work_phone = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_mobile_no))
					{
						ls_mobile_no = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_company_name))
					{
						ls_company_name = new PBString("");
					}
					// key_id is name_id as text. result_code "prname" is shared by every
					// property-system branch; result_type is what tells them apart.
					lnv_search.key_id = PBSystemFunctions.String(ll_name_id);
					lnv_search.result_type = ls_type;
					lnv_search.result_code = new PBString("prname");
					ls_phone = new PBString("");
					if (ls_telephone != new PBString(""))
					{
						ls_phone = ls_telephone;
					}
					else if (ls_work_phone != new PBString(""))
					{
						ls_phone = ls_work_phone;
					}
					else if (ls_mobile_no != new PBString(""))
					{
						ls_phone = ls_mobile_no;
					}
					ls_org_name = new PBString("");
					// The format matches the "1" branch (title, given names, surname), but without
					// a company prefix, and the same 100-character cut follows.
					ls_org_name += PBSystemFunctions.Trim(ls_pref_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
					ll_cnt = PBSystemFunctions.Len(ls_org_name);
					if (ll_cnt > (PBLong)new PBInt(100))
					{
						ls_org_name = PBSystemFunctions.Mid(ls_org_name, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
					}
					lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
					ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
					ll_ind++;
					((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
				}
				else if (ls_property_sys == new PBString("M"))
				{ // Council Manager Name
					ls_type = new PBString("Council Manager Name");
					// For this and the later property branches, the helper's returned string
					// becomes the description directly, with no 100-character cut. An empty return
					// adds no entry for this row.
					ls_org_name = of_get_cm_phone_no(ll_name_id);
					if (ls_org_name != new PBString(""))
					{
						lnv_search.key_id = PBSystemFunctions.String(ll_name_id);
						lnv_search.result_type = ls_type;
						lnv_search.result_code = new PBString("prname");
						lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
						ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						ll_ind++;
						((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
					}
				}
				else if (ls_property_sys == new PBString("L"))
				{ // Lynx Manager name
					ls_type = new PBString("Lynx Name");
					// The Lynx branch follows the same pattern as the Council Manager branch,
					// using of_get_lynx_email_addrs.
					ls_org_name = of_get_lynx_email_addrs(ll_name_id);
					if (ls_org_name != new PBString(""))
					{
						lnv_search.key_id = PBSystemFunctions.String(ll_name_id);
						lnv_search.result_type = ls_type;
						lnv_search.result_code = new PBString("prname");
						lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
						ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						ll_ind++;
						((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
					}
				}
				else if (ls_property_sys == new PBString("B") || ls_property_sys == new PBString("D"))
				{ // Pathway Manager name
					ls_type = new PBString("Pathway Name");
					// Both "B" and "D" route to the Pathway helper, with the same empty-means-skip
					// rule.
					ls_org_name = of_get_pathway_email_addrs(ll_name_id);
					if (ls_org_name != new PBString(""))
					{
						lnv_search.key_id = PBSystemFunctions.String(ll_name_id);
						lnv_search.result_type = ls_type;
						lnv_search.result_code = new PBString("prname");
						lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
						ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						ll_ind++;
						((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
					}
				}
				else if (ls_property_sys == new PBString("G"))
				{ // PropGov Manager name
					ls_type = new PBString("PropGov Name");
					// The PropGov branch uses of_get_propgov_email_addrs, with the same
					// empty-means-skip rule.
					ls_org_name = of_get_propgov_email_addrs(ll_name_id);
					if (ls_org_name != new PBString(""))
					{
						lnv_search.key_id = PBSystemFunctions.String(ll_name_id);
						lnv_search.result_type = ls_type;
						lnv_search.result_code = new PBString("prname");
						lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
						ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						ll_ind++;
						((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
					}
				}
				else if (ls_property_sys == new PBString("V") || ls_property_sys == new PBString("W"))
				{ // Authority Manager name
					ls_type = new PBString("Authority Name");
					// Both "V" and "W" route to the Authority helper, with the same
					// empty-means-skip rule.
					ls_org_name = of_get_authority_email_addrs(ll_name_id);
					if (ls_org_name != new PBString(""))
					{
						lnv_search.key_id = PBSystemFunctions.String(ll_name_id);
						lnv_search.result_type = ls_type;
						lnv_search.result_code = new PBString("prname");
						lnv_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_org_name);
						ll_ind = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
						ll_ind++;
						((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_ind))] = PBSystemFunctions.PBClone(lnv_search);
					}
				}
				else
				{
					// An unrecognised property system code ends the whole method, leaving any
					// later rel_nos unprocessed; rows appended so far remain.
					return;
				}
			}
		} // end loop
	}


}
