/*
 * Three lookups each turn the current search string into a numeric key and read one row for it
 * from a name, address or facility table. Each builds a readable description from the row, cuts it
 * to 100 characters and Base64-encodes it. It then appends a clone of the finished
 * c__search_details record to ist_search_list.search_dets. The search string must be set before a
 * call. Each call adds at most one entry and adds nothing if the select reports a non-zero
 * SQLCode.
 */
using System;
using Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject {
	/// <summary>
	/// Builds a name result with the description "company title given surname". A blank company
	/// adds no prefix.
	/// </summary>
	[PBFunction("of_get_name_ids", 0, PBFunctionType.Function)]
	public virtual void of_get_name_ids() {
		PBLong ll_key = PBLong.DefaultValue;
		PBLong ll_upb = PBLong.DefaultValue;
		PBLong ll_ret = PBLong.DefaultValue;
		PBString ls_descr = PBString.DefaultValue;
		PBString ls_type;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_phone_w = PBString.DefaultValue;
		PBString ls_phone_m = PBString.DefaultValue;
		PBString ls_company = PBString.DefaultValue;
		c__search_details lstr_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		ls_type = new PBString("Name");
		// The key is parsed from istr_search_string, so that field must hold the numeric id before
		// this runs.
		ll_key = PBSystemFunctions.Long(istr_search_string);
		IPBValue[] rs_rowvalue = { ls_surname, ls_given, ls_title, ls_phone, ls_phone_w, ls_phone_m, ls_company };
		IntPtr ah_sqlca = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// The key is bound as the single parameter after "name_id =", so exactly one row is
		// expected.
		DB.DBStatement _s1 = new DB.DBStatement(new string[] {
				"select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = ",
				" "}, new IPBValue[] {
				ll_key
				});
		DB.DBStatement _s2 = new DB.DBStatement(_s1, new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) });
		IPBValue[] REF_BIND_53 = {
			ll_key
			};
		IPBValue[] OUT_BIND_54 = rs_rowvalue;
		PBDataType[] OUT_TYPES_54 = {
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		};
		// The select writes its seven results into OUT_BIND_54, which are read back below by index
		// in the select's column order.
		DB.PBSQL.Select(ah_sqlca, _s2, REF_BIND_53, OUT_BIND_54, OUT_TYPES_54, c__traveller.GetCurrentApplication().sqlca);
		ls_surname = (PBString)OUT_BIND_54[0];
		ls_given = (PBString)OUT_BIND_54[1];
		ls_title = (PBString)OUT_BIND_54[2];
		ls_phone = (PBString)OUT_BIND_54[3];
		ls_phone_w = (PBString)OUT_BIND_54[4];
		ls_phone_m = (PBString)OUT_BIND_54[5];
		ls_company = (PBString)OUT_BIND_54[6];
		ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A non-zero code, whether an error or no matching row (100), leaves the list untouched.
		if (ll_ret != new PBInt(0))
			return;
		// Null columns become empty strings so the concatenations below never yield null.
		if (PBSystemFunctions.IsNull(ls_surname)) {
			ls_surname = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_given)) {
			ls_given = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_title)) {
			ls_title = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_phone)) {
			ls_phone = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_phone_w)) {
			ls_phone_w = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_phone_m)) {
			ls_phone_m = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_company)) {
			ls_company = new PBString("");
		}
		// The new entry goes one past the current upper bound, so with three entries it lands in
		// slot 4.
		ll_upb = PBSystemFunctions.UpperBound(this.ist_search_list.search_dets);
		ll_upb = ll_upb + new PBInt(1);
		lstr_details.key_id = PBSystemFunctions.String(ll_key);
		lstr_details.result_type = ls_type;
		lstr_details.result_code = new PBString("name");
		// The trailing space separates the company from the person part that follows.
		if (ls_company != new PBString("")) {
			ls_descr = ls_company + new PBString(" ");
		} else {
			ls_descr = new PBString("");
		}
		// Trim only strips the ends, so title "Dr", blank given name and surname "B" gives "Dr  B"
		// with an inner double space. A blank title gives "A B" from given "A".
		ls_type = PBSystemFunctions.Trim((ls_title + new PBString(" ")) + (ls_given + new PBString(" ")) + (ls_surname));
		ls_descr = ls_descr + (ls_type);
		// Truncation happens before encoding, so the 100-character limit applies to the plain text
		// and the encoded value is longer.
		ll_ret = PBSystemFunctions.Len(ls_descr);
		if (ll_ret > new PBInt(100)) {
			ls_descr = PBSystemFunctions.Mid(ls_descr, new PBInt(1), new PBInt(100));
		}
		lstr_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_descr);
		((PBArray)this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int)ll_upb)] = PBSystemFunctions.PBClone(lstr_details);
	}
	/// <summary>
	/// Builds an address result from house number, suffix, street, street type, locality and
	/// postcode, with a marker added when the confidential flag is not "N".
	/// </summary>
	[PBFunction("of_get_addr_ids", 0, PBFunctionType.Function)]
	public virtual void of_get_addr_ids() {
		PBLong ll_key = PBLong.DefaultValue;
		PBLong ll_upb = PBLong.DefaultValue;
		PBLong ll_ret = PBLong.DefaultValue;
		PBString ls_descr = PBString.DefaultValue;
		PBString ls_type;
		PBString ls_hno = PBString.DefaultValue;
		PBString ls_hsuffix = PBString.DefaultValue;
		PBString ls_street = PBString.DefaultValue;
		PBString ls_stype = PBString.DefaultValue;
		PBString ls_local = PBString.DefaultValue;
		PBString ls_post = PBString.DefaultValue;
		PBString ls_conf = PBString.DefaultValue;
		c__search_details lstr_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		ls_type = new PBString("Address");
		ll_key = PBSystemFunctions.Long(istr_search_string);
		IPBValue[] rs_rowvalue = { ls_hno, ls_hsuffix, ls_street, ls_stype, ls_local, ls_post, ls_conf };
		IntPtr ah_sqlca = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DB.DBStatement _s1 = new DB.DBStatement(new string[] {
				"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,conf_ind     from sr_new_address    where address_id = ",
				" "}, new IPBValue[] {
				ll_key
				});
		DB.DBStatement _s2 = new DB.DBStatement(_s1, new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) });
		IPBValue[] REF_BIND_58 = {
			ll_key
			};
		IPBValue[] OUT_BIND_59 = rs_rowvalue;
		PBDataType[] OUT_TYPES_59 = {
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		};
		// The seven columns come back in OUT_BIND_59 in the order house number, suffix, street,
		// type, locality, postcode, flag.
		DB.PBSQL.Select(ah_sqlca, _s2, REF_BIND_58, OUT_BIND_59, OUT_TYPES_59, c__traveller.GetCurrentApplication().sqlca);
		ls_hno = (PBString)OUT_BIND_59[0];
		ls_hsuffix = (PBString)OUT_BIND_59[1];
		ls_street = (PBString)OUT_BIND_59[2];
		ls_stype = (PBString)OUT_BIND_59[3];
		ls_local = (PBString)OUT_BIND_59[4];
		ls_post = (PBString)OUT_BIND_59[5];
		ls_conf = (PBString)OUT_BIND_59[6];
		ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_ret != new PBInt(0))
			return;
		if (PBSystemFunctions.IsNull(ls_hno)) {
			ls_hno = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_hsuffix)) {
			ls_hsuffix = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_street)) {
			ls_street = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_stype)) {
			ls_stype = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_local)) {
			ls_local = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_post)) {
			ls_post = new PBString("");
		}
		// A null or empty flag counts as "N", so only a stored non-"N" value marks the address.
		if (PBSystemFunctions.IsNull(ls_conf) | ls_conf == new PBString("")) {
			ls_conf = new PBString("N");
		}
		lstr_details.key_id = PBSystemFunctions.String(ll_key);
		lstr_details.result_type = ls_type;
		lstr_details.result_code = new PBString("address");
		// Equal values, most often both empty after null defaulting, give just the house number
		// instead of "12 12". Otherwise "12" with a blank suffix trims to "12".
		if (ls_hno == ls_hsuffix) {
			ls_descr = ls_hno;
		} else {
			ls_descr = PBSystemFunctions.Trim((ls_hno + new PBString(" ")) + (ls_hsuffix));
		}
		// Each part is appended after a space and the result trimmed, so blank parts leave no
		// trailing space. For example, "12" plus a blank street stays "12".
		ls_descr = PBSystemFunctions.Trim((ls_descr + new PBString(" ")) + (ls_street));
		ls_descr = PBSystemFunctions.Trim((ls_descr + new PBString(" ")) + (ls_stype));
		ls_descr = PBSystemFunctions.Trim((ls_descr + new PBString(" ")) + (ls_local));
		ls_descr = PBSystemFunctions.Trim((ls_descr + new PBString(" ")) + (ls_post));
		// ls_type is reused here to hold the marker text, or an empty string that the next trim
		// removes.
		if (ls_conf != new PBString("N")) {
			ls_type = new PBString("(Condifential)");
		} else {
			ls_type = new PBString("");
		}
		ls_descr = PBSystemFunctions.Trim((ls_descr + new PBString(" ")) + (ls_type));
		ll_ret = PBSystemFunctions.Len(ls_descr);
		if (ll_ret > new PBInt(100)) {
			ls_descr = PBSystemFunctions.Mid(ls_descr, new PBInt(1), new PBInt(100));
		}
		lstr_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_descr);
		// Add search details object to the user object
		ll_upb = PBSystemFunctions.UpperBound(this.ist_search_list.search_dets);
		ll_upb = ll_upb + new PBInt(1);
		((PBArray)this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int)ll_upb)] = PBSystemFunctions.PBClone(lstr_details);
	}
	/// <summary>
	/// Builds a facility result described as "type description - name - facility description". The
	/// type text comes from a code lookup on the facility_type column.
	/// </summary>
	[PBFunction("of_get_fac_ids", 0, PBFunctionType.Function)]
	public virtual void of_get_fac_ids() {
		PBLong ll_key = PBLong.DefaultValue;
		PBLong ll_upb = PBLong.DefaultValue;
		PBLong ll_ret = PBLong.DefaultValue;
		PBString ls_descr = PBString.DefaultValue;
		PBString ls_type;
		PBString ls_ftype = PBString.DefaultValue;
		PBString ls_fname = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_act = PBString.DefaultValue;
		c__search_details lstr_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		c__st_rs_code_ret lStr_rscode = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		ls_type = new PBString("Facility");
		ll_key = PBSystemFunctions.Long(istr_search_string);
		// The four outputs are facility type, name, description and active flag, read back by
		// index below.
		IPBValue[] rs_rowvalue = { ls_ftype, ls_fname, ls_desc, ls_act };
		IntPtr ah_sqlca = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DB.DBStatement _s1 = new DB.DBStatement(new string[] {
				"select facility_type,facility_name,facility_desc,active_ind     from sr_new_facility    where facility_id = ",
				" "}, new IPBValue[] {
				ll_key
				});
		DB.DBStatement _s2 = new DB.DBStatement(_s1, new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) });
		IPBValue[] REF_BIND_63 = {
			ll_key
			};
		IPBValue[] OUT_BIND_64 = rs_rowvalue;
		PBDataType[] OUT_TYPES_64 = {
			PBDataType.String,
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		};
		DB.PBSQL.Select(ah_sqlca, _s2, REF_BIND_63, OUT_BIND_64, OUT_TYPES_64, c__traveller.GetCurrentApplication().sqlca);
		ls_ftype = (PBString)OUT_BIND_64[0];
		ls_fname = (PBString)OUT_BIND_64[1];
		ls_desc = (PBString)OUT_BIND_64[2];
		ls_act = (PBString)OUT_BIND_64[3];
		ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_ret != new PBInt(0))
			return;
		// Only name and description get empty defaults. The type value goes to the code lookup as
		// it came from the row.
		if (PBSystemFunctions.IsNull(ls_fname)) {
			ls_fname = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_desc)) {
			ls_desc = new PBString("");
		}
		lstr_details.key_id = PBSystemFunctions.String(ll_key);
		lstr_details.result_type = ls_type;
		lstr_details.result_code = new PBString("facility");
		// Code number 37 with the facility type as first key selects which description
		// f_rs_get_code_desc returns.
		lStr_rscode.s_code_no = new PBInt(37);
		lStr_rscode.s_key1 = ls_ftype;
		ls_type = c__f_rs_get_code_desc.f_rs_get_code_desc(lStr_rscode);
		// Trim only strips spaces at the ends, so a blank description gives "Type - Name -" with
		// the hyphen kept.
		ls_type = PBSystemFunctions.Trim((ls_type + new PBString(" - ")) + (ls_fname));
		ls_type = PBSystemFunctions.Trim((ls_type + new PBString(" - ")) + (ls_desc));
		// The same 100-character cap as the other lookups is applied before encoding.
		ll_ret = PBSystemFunctions.Len(ls_type);
		if (ll_ret > new PBInt(100)) {
			ls_type = PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(100));
		}
		lstr_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_type);
		// The append mirrors the other lookups: grow the list by one and store a clone at the new
		// last index, so later changes to lstr_details do not reach the list.
		ll_upb = PBSystemFunctions.UpperBound(this.ist_search_list.search_dets);
		ll_upb = ll_upb + new PBInt(1);
		((PBArray)this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int)ll_upb)] = PBSystemFunctions.PBClone(lstr_details);
	}
}
