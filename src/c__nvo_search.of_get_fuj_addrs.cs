/*
 * When istr_property_sys is "F", searches the address tables by house number or street text and
 * appends one search result per matching address to ist_search_list.search_dets. A dynamic SQL
 * query first collects the matching address ids through a cursor, counting them against il_limit.
 * A second pass loads each address's assessment, street and locality rows through proptransobj and
 * skips those whose property number is found in sr_new_address through sqlca. Each kept address
 * becomes a base64 encoded description of at most 100 characters before encoding.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject {

	[PBFunction("of_get_fuj_addrs", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_fuj_addrs () { 
		var session = (IPBSession)PBSessionBase.GetCurrentSession();
		var rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		PBLong ll_row = PBLong.DefaultValue, ll_count = PBLong.DefaultValue, ll_max = PBLong.DefaultValue, sqlcode = PBLong.DefaultValue;
		PBUnboundedLongArray aa_propertyids = new PBUnboundedLongArray();
		PBLong ll_propid = PBLong.DefaultValue, ll_n = PBLong.DefaultValue, ll_house = PBLong.DefaultValue, ll_streetid = PBLong.DefaultValue, ll_locality = PBLong.DefaultValue, ll_pos = PBLong.DefaultValue;
		PBString ls_descr = PBString.DefaultValue, ls_suffix = PBString.DefaultValue, ls_postcode = PBString.DefaultValue, ls_locality_desc = PBString.DefaultValue;
		PBString ls_tmp = PBString.DefaultValue, ls_street = PBString.DefaultValue, ls_town = PBString.DefaultValue, ls_type = PBString.DefaultValue;
		PBString ls_cipher = PBString.DefaultValue, ls_part1 = PBString.DefaultValue, ls_part2 = PBString.DefaultValue, ls_part3 = PBString.DefaultValue, ls_part4 = PBString.DefaultValue;
		PBString ls_keynumber = PBString.DefaultValue, ls_sql = PBString.DefaultValue, ls_result_type = PBString.DefaultValue;
		c__search_details lstr_search = (c__search_details)session.CreateInstance(typeof(c__search_details));
		DBCursor lc_mycursor = default(DBCursor);
		IPBValue[] la_fetch;
		IPBValue[] la_assessment;
		IPBValue[] la_new_address;
		IPBValue[] la_street;
		IPBValue[] la_locality;
		// For any value other than "F" the method does nothing and the result list is left
		// unchanged.
		if (istr_property_sys != new PBString("F")) {
		} else {
			ls_result_type = new PBString("Property&Rating Address");
			ls_part1 = PBSystemFunctions.Trim(istr_part1);
			ls_part2 = PBSystemFunctions.Trim(istr_part2);
			ls_part3 = PBSystemFunctions.Trim(istr_part3);
			ls_part4 = PBSystemFunctions.Trim(istr_part4);
			ll_n = PBSystemFunctions.Long(ls_part1);
			// ls_descr is built here but is not read again in this method.
			ls_descr = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_part2) + PBSystemFunctions.Trim(ls_part3));
			ls_sql = new PBString("Select ut_address.address_id from ut_address, pr_assessment, pr_street, pr_locality ") + new PBString("where (ut_address.address_id = pr_assessment.address_id ") + new PBString("and pr_assessment.street_id = pr_street.street_id ") + new PBString("and pr_street.locality_id = pr_locality.locality_id ");
			// A numeric part1 is a house number, so part2, if given, narrows by street text. For
			// part1 "12" and part2 "High", the filter is house_number = 12 and a street
			// description like '%High%'.
			if (PBSystemFunctions.IsNumber(ls_part1)) {
				ls_sql = ls_sql + new PBString("and ut_address.house_number = ") + PBSystemFunctions.String(ll_n) + new PBString(" ");
				if (ls_part2 != new PBString("")) {
					// The text goes through of_escape_quotes because it is embedded directly in
					// the SQL string. Unlike the other branch, this comparison is not wrapped in
					// upper().
					ls_sql = ls_sql + new PBString(" and pr_street.description like '%") + of_escape_quotes(ls_part2) + new PBString("%'");
				}
			} else {
				// When part1 is not a number, it is taken as street text and matched against the
				// street description without regard to case.
				ls_sql = ls_sql + new PBString(" and upper(pr_street.description) like upper('%") + of_escape_quotes(ls_part1) + new PBString("%')");
			}
			ls_sql += new PBString(")");
			lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
			if (lc_mycursor == null) {
				lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			PBSQL.OpenDynamically3(rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
			ll_count = new PBLong(0);
			sqlcode = new PBLong(0);
			// Fetching continues while SQLCode is 0, so either end of data or an error ends the
			// loop.
			while (sqlcode == new PBLong(0)) {
				la_fetch = new IPBValue[1];
				// ll_row serves as the output buffer for the single long column and is read back
				// after the fetch.
				la_fetch[0] = ll_row;
				PBSQL.Fetch(rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, la_fetch);
				ll_row = (PBLong)la_fetch[0];
				sqlcode = proptransobj.SQLCode;
				if (sqlcode == new PBLong(0)) {
					ll_count += new PBLong(1);
					// Once the count passes il_limit the loop is told to stop, but the row that
					// crossed the limit is still stored. With il_limit 10, eleven ids are kept.
					if (ll_count > il_limit) {
						sqlcode = new PBLong(1);
					}
					aa_propertyids[aa_propertyids.Extend((int)ll_count)] = ll_row;
				}
			}
			PBSQL.Close(rtthis, lc_mycursor);
			ll_max = PBSystemFunctions.UpperBound(aa_propertyids);
			ll_count = new PBLong(0);
			while (ll_count < ll_max) {
				ll_count += new PBLong(1);
				ll_propid = (PBLong)aa_propertyids[ll_count];
				la_assessment = new IPBValue[4];
				la_assessment[0] = ll_house;
				la_assessment[1] = ls_suffix;
				la_assessment[2] = ll_streetid;
				la_assessment[3] = ls_keynumber;
				PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select house_number,house_no_suffix,street_id,property_no     from pr_assessment,pr_property    where pr_assessment.address_id = ", "    and pr_assessment.ass_internal_id = pr_property.ass_internal_id    "}, new IPBValue[]{ll_propid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_propid}, la_assessment, new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String}, proptransobj);
				ll_house = (PBLong)la_assessment[0];
				ls_suffix = (PBString)la_assessment[1];
				ll_streetid = (PBLong)la_assessment[2];
				ls_keynumber = (PBString)la_assessment[3];
				sqlcode = proptransobj.SQLCode;
				// If an assessment lookup fails, the method returns at once. Results already
				// appended stay in the list, and the remaining ids are skipped.
				if (sqlcode != new PBLong(0)) {
					return;
				}
				la_new_address = new IPBValue[1];
				la_new_address[0] = ls_type;
				// This lookup uses sqlca rather than proptransobj, so sr_new_address is read
				// through the application's default transaction.
				PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select property_no     from sr_new_address    where property_no = ", "    "}, new IPBValue[]{ls_keynumber}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_keynumber}, la_new_address, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_type = (PBString)la_new_address[0];
				sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// A row found in sr_new_address means the address is left out of the results. Only
				// a failed lookup, such as not found, builds a result.
				if (sqlcode == new PBLong(0)) {
				} else {
					if (PBSystemFunctions.IsNull(ll_house)) {
						ls_cipher = new PBString("");
					} else {
						ls_cipher = PBSystemFunctions.String(ll_house);
					}
					if (PBSystemFunctions.IsNull(ls_suffix)) {
						ls_suffix = new PBString("");
					}
					la_street = new IPBValue[2];
					la_street[0] = ls_street;
					la_street[1] = ll_locality;
					PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select description,locality_id     from pr_street    where pr_street.street_id = ", "    "}, new IPBValue[]{ll_streetid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_streetid}, la_street, new PBDataType[]{PBDataType.String, PBDataType.Long}, proptransobj);
					ls_street = (PBString)la_street[0];
					ll_locality = (PBLong)la_street[1];
					sqlcode = proptransobj.SQLCode;
					if (PBSystemFunctions.IsNull(ls_street)) {
						ls_street = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_town)) {
						ls_town = new PBString("");
					}
					la_locality = new IPBValue[2];
					la_locality[0] = ls_locality_desc;
					la_locality[1] = ls_postcode;
					PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select locality_desc,postcode     from pr_locality    where locality_id = ", "    "}, new IPBValue[]{ll_locality}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_locality}, la_locality, new PBDataType[]{PBDataType.String, PBDataType.String}, proptransobj);
					ls_locality_desc = (PBString)la_locality[0];
					ls_postcode = (PBString)la_locality[1];
					sqlcode = proptransobj.SQLCode;
					if (PBSystemFunctions.IsNull(ls_locality_desc)) {
						ls_locality_desc = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_postcode)) {
						ls_postcode = new PBString("");
					}
					lstr_search.key_id = PBSystemFunctions.String(ll_propid);
					lstr_search.result_type = ls_result_type;
					lstr_search.result_code = new PBString("praddress");
					// Selects the leading number text. With house 12 and an empty suffix, the
					// values differ and the suffix is empty, so "12" is used. A non-empty suffix
					// that differs from the number replaces the number entirely.
					if (ls_cipher == ls_suffix) {
						ls_tmp = ls_cipher;
					} else {
						if (ls_suffix != new PBString("")) {
							ls_tmp = ls_suffix;
						} else {
							ls_tmp = ls_cipher;
						}
					}
					// Each Trim after joining keeps empty parts from leaving double or trailing
					// spaces. ls_town is only ever set to "" in this method, so it adds nothing.
					ls_tmp = PBSystemFunctions.Trim(ls_tmp + new PBString(" ") + ls_street);
					ls_tmp = PBSystemFunctions.Trim(ls_tmp + new PBString(" ") + ls_town);
					ls_tmp = PBSystemFunctions.Trim(ls_tmp + new PBString(" ") + ls_locality_desc);
					// sqlcode is reused here to hold the description length. A 130 character
					// description is cut to its first 100 characters before encoding.
					sqlcode = PBSystemFunctions.Len(ls_tmp);
					if (sqlcode > new PBLong(100)) {
						ls_tmp = PBSystemFunctions.Mid(ls_tmp, new PBLong(1), new PBLong(100));
					}
					lstr_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_tmp);
					ll_pos = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
					ll_pos++;
					// A clone is stored because lstr_search is one instance reused on every pass.
					// Storing it directly would leave every entry pointing at the last address's
					// values.
					ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_pos)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)lstr_search);
				}
			}
		}
	}
}
