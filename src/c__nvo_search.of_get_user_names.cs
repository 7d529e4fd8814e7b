/*
 * Looks up officers in the sr_responsible table whose names match istr_search_string and appends
 * one search-detail entry per match to ist_search_list.search_dets. When ib_match is true it
 * strips up to two single quotes and compares the string case-insensitively with both "given
 * surname" and "surname given". Otherwise it turns spaces into wildcards and runs a LIKE query on
 * the same two name orderings. Matching responsible codes are gathered into an array first, then
 * each one is selected again for its name and phone fields. Each name is trimmed, cut to 100
 * characters and base64-encoded before it is stored.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject {
	[PBFunction("of_get_user_names", PBModifier.None, PBFunctionType.Event)]
	public virtual void of_get_user_names() {
		PBLong ll_quote_pos = PBLong.DefaultValue;
		PBLong ln__count = PBLong.DefaultValue;
		PBLong ln__rtn = PBLong.DefaultValue;
		PBLong ln__responsible_count = PBLong.DefaultValue;
		PBLong ln__detail_count = PBLong.DefaultValue;
		PBString lstr_responsible_code = PBString.DefaultValue;
		PBString lstr_surname = PBString.DefaultValue;
		PBString lstr_temp = PBString.DefaultValue;
		PBString lstr_temp1 = PBString.DefaultValue;
		PBString lstr_part1 = PBString.DefaultValue;
		PBString lstr_part2 = PBString.DefaultValue;
		PBString lstr_search_string = PBString.DefaultValue;
		PBString lstr_search_string_l = PBString.DefaultValue;
		PBUnboundedStringArray lstra__responsible_codes = new PBUnboundedStringArray();
		PBString lstr_given_names = PBString.DefaultValue;
		PBString lstr_user_id = PBString.DefaultValue;
		PBString lstr_phone_no = PBString.DefaultValue;
		PBString lstr_mobile_no = PBString.DefaultValue;
		PBString lstr_terminate_ind = PBString.DefaultValue;
		PBString lstr_mobile_phone = PBString.DefaultValue;
		// One details object is filled in again for every matching code, and it is cloned when
		// appended so that later rows do not overwrite earlier ones.
		c__search_details ls_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor lo_cursor = null;
		DBCursor lo_cursor1 = null;

		lstr_search_string_l = new PBString("Officer");
		lstr_part1 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part1));
		lstr_part2 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part2));
		if ((bool)(lstr_part2 == new PBString(""))) {
			lstr_part2 = lstr_part1;
		}
		lstr_part1 = (lstr_part1 + new PBString("%"));
		lstr_part2 = (lstr_part2 + new PBString("%"));
		lstr_search_string = istr_search_string;
		if ((bool)(ib_match == new PBBoolean(true))) {
			// Removes the first quote anywhere in the string. For example, "'Smith'" becomes
			// "Smith'".
			ll_quote_pos = PBSystemFunctions.Pos(lstr_search_string, new PBString("'"), (PBLong)1);
			if ((bool)(ll_quote_pos > (PBLong)0)) {
				lstr_search_string = PBSystemFunctions.Replace(lstr_search_string, ll_quote_pos, (PBLong)1, new PBString(""));
			}

			// Searches from the second-last character, so only a quote among the last two
			// characters is removed. Continuing the example, "Smith'" has length 6, the search
			// starts at 5, finds the quote at 6, and the result is "Smith".
			ll_quote_pos = PBSystemFunctions.Pos(lstr_search_string, new PBString("'"), PBSystemFunctions.Len(lstr_search_string) - (PBLong)1);
			if ((bool)(ll_quote_pos > (PBLong)0)) {
				lstr_search_string = PBSystemFunctions.Replace(lstr_search_string, ll_quote_pos, (PBLong)1, new PBString(""));
			}

			// The search string is passed as a bound value rather than spliced into the SQL text,
			// and it is compared against both name orderings.
			lo_cursor = new DBCursor("__DBVARPrefix_c10", new string[] {"   select responsible_code    from sr_responsible    where (upper (given_names + ' ' + surname)= upper (", "))   OR (upper (surname + ' ' + given_names)= upper (", "))"}, new IPBValue[] {lstr_search_string, lstr_search_string}, c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBSession.CurrentSession.rtthis, lo_cursor);
			ln__count = (PBLong)0;
			ln__rtn = (PBLong)0;
			// Fetches until SQLCode is non-zero. That happens at the end of the rows, on an error,
			// or when ln__rtn is forced to 1 by the limit check below.
			while ((bool)(ln__rtn == (PBLong)0)) {
				IPBValue[] lo_fetch_values = new IPBValue[] {lstr_responsible_code};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lo_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lo_fetch_values);
				lstr_responsible_code = (PBString)lo_fetch_values[0];
				ln__rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ln__rtn == (PBLong)0)) {
					ln__count = ln__count + (PBLong)1;
					// The row that goes past il_limit is still stored before the loop ends. With
					// il_limit 50, 51 codes are kept.
					if ((bool)(ln__count > il_limit)) {
						ln__rtn = (PBLong)1;
					}

					// Extend grows the array to ln__count elements, so each code lands at the next
					// position starting from 1.
					lstra__responsible_codes[lstra__responsible_codes.Extend((int)ln__count)] = lstr_responsible_code;
				}
			}

			PBSQL.Close(PBSession.CurrentSession.rtthis, lo_cursor);
		} else {
			// Spaces become wildcards and the whole string is wrapped in %, so "john smith"
			// becomes "%john%smith%". This matches any name that contains those words in that
			// order.
			lstr_temp1 = c__f_global_replace.f_global_replace(lstr_search_string, new PBString(" "), new PBString("%"));
			lstr_temp1 = (new PBString("%") + lstr_temp1 + new PBString("%"));
			lo_cursor1 = new DBCursor("__DBVARPrefix_c9", new string[] {"select responsible_code    from sr_responsible    where upper (sr_responsible.given_names + ' ' + sr_responsible.surname)like upper (", ")   or upper (sr_responsible.surname + ' ' + sr_responsible.given_names)like upper (", ")"}, new IPBValue[] {lstr_temp1, lstr_temp1}, c__traveller.GetCurrentApplication().sqlca);

			PBSQL.Open(PBSession.CurrentSession.rtthis, lo_cursor1);
			ln__count = (PBLong)0;
			ln__rtn = (PBLong)0;
			while ((bool)(ln__rtn == (PBLong)0)) {
				IPBValue[] lo_fetch_values = new IPBValue[] {lstr_responsible_code};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lo_cursor1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lo_fetch_values);
				lstr_responsible_code = (PBString)lo_fetch_values[0];
				ln__rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ln__rtn == (PBLong)0)) {
					ln__count = ln__count + (PBLong)1;
					if ((bool)(ln__count > il_limit)) {
						ln__rtn = (PBLong)1;
					}

					lstra__responsible_codes[lstra__responsible_codes.Extend((int)ln__count)] = lstr_responsible_code;
				}
			}

			PBSQL.Close(PBSession.CurrentSession.rtthis, lo_cursor1);
		}

		// If no codes were collected, UpperBound is 0 and the loop below does nothing, leaving the
		// search list unchanged.
		ln__responsible_count = PBSystemFunctions.UpperBound(lstra__responsible_codes);
		ln__count = (PBLong)0;
		while ((bool)(ln__count < ln__responsible_count)) {
			ln__count = ln__count + (PBLong)1;
			lstr_responsible_code = (PBString)lstra__responsible_codes[ln__count];
			IPBValue[] lo_select_values = new IPBValue[] {lstr_surname, lstr_given_names, lstr_phone_no, lstr_mobile_no, lstr_terminate_ind, lstr_user_id};
			// Selects by the exact code, so each code yields a single row of six string columns.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,telephone,mobile_no,terminate_ind,user_id     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {lstr_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {lstr_responsible_code}, lo_select_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			lstr_surname = (PBString)lo_select_values[0];
			lstr_given_names = (PBString)lo_select_values[1];
			lstr_phone_no = (PBString)lo_select_values[2];
			lstr_mobile_no = (PBString)lo_select_values[3];
			lstr_terminate_ind = (PBString)lo_select_values[4];
			lstr_user_id = (PBString)lo_select_values[5];
			ln__rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any failure or not-found stops the whole method. Entries appended for earlier codes
			// remain in the list, and the remaining codes are skipped.
			if ((bool)(ln__rtn != (PBLong)0)) {
				return;
			}

			// Nulls are replaced with empty strings so that the concatenation and the comparisons
			// below do not produce null.
			if ((bool)PBSystemFunctions.IsNull(lstr_surname)) {
				lstr_surname = (PBString)"";
			}

			if ((bool)PBSystemFunctions.IsNull(lstr_given_names)) {
				lstr_given_names = (PBString)"";
			}

			if ((bool)PBSystemFunctions.IsNull(lstr_phone_no)) {
				lstr_phone_no = (PBString)"";
			}

			if ((bool)PBSystemFunctions.IsNull(lstr_mobile_no)) {
				lstr_mobile_no = (PBString)"";
			}

			ls_search_details.key_id = lstr_responsible_code;
			// Every entry from this search is tagged with type "Officer" and code "officer", and
			// the responsible code serves as its key.
			ls_search_details.result_type = lstr_search_string_l;
			ls_search_details.result_code = new PBString("officer");
			lstr_mobile_phone = (PBString)"";
			if ((bool)(lstr_phone_no != new PBString(""))) {
				lstr_mobile_phone = lstr_phone_no;
			} else if ((bool)(lstr_mobile_no != new PBString(""))) {
				lstr_mobile_phone = lstr_mobile_no;
			}

			lstr_temp = (PBString)"";
			// Trim removes the joining space when a part is empty. For example, given names "" and
			// surname "Smith" give "Smith".
			lstr_temp1 = PBSystemFunctions.Trim(lstr_given_names + new PBString(" ") + lstr_surname);
			lstr_temp = (lstr_temp + lstr_temp1);
			ln__rtn = PBSystemFunctions.Len(lstr_temp);
			// The name is limited to its first 100 characters before it is encoded.
			if ((bool)(ln__rtn > (PBLong)100)) {
				lstr_temp = PBSystemFunctions.Mid(lstr_temp, (PBLong)1, (PBLong)100);
			}

			ls_search_details.description = c__f_encode_base64_string.f_encode_base64_string(lstr_temp);
			// New entries are appended after whatever the list already holds, at UpperBound plus
			// one.
			ln__detail_count = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
			ln__detail_count++;
			ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ln__detail_count)] = PBSystemFunctions.PBClone(ls_search_details);
		}
	}
}
