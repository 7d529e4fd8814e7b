/*
 * Searches name records by one or two name fragments and appends one search result for each match
 * to ist_search_list.search_dets. A cursor over ut_name first collects matching name_id values
 * into a local array, stopping at end of data or once the count passes il_limit. Each collected id
 * is then looked up in sr_new_name; only ids whose lookup returns a non-zero SQLCode are read back
 * from ut_name and turned into a result with a trimmed, length-capped, base64-encoded name.
 * Nothing runs unless istr_property_sys is "F".
 */
using System;


using System.Linq;



using Sybase.PowerBuilder;

using Sybase.PowerBuilder.DB;

using Sybase.PowerBuilder.Web;

public partial class c__nvo_search:PBNonVisualObject {

	/// <summary>
	/// Returns nothing and reads istr_part1, istr_part2, il_limit and istr_property_sys. Its only
	/// output is the entries it appends to ist_search_list.search_dets, so entries already there
	/// are kept.
	/// </summary>
	[PBFunctionAttribute("of_get_fuj_names", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_fuj_names () {
		// Despite its prefix this is a local, reused as the fetch loop flag, the SQLCode holder
		// and the name length below.
		PBLong il_find_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong ll_find_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong ll_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong ll_num = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong ll_upper = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Filled from position 1 upward with the name_id values fetched by the cursor.
		PBUnboundedLongArray ll_ints = new PBUnboundedLongArray();
		PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBString ls_full_name = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_search_on = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_name = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_srch_nam1 = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_srch_nam2 = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_match = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_cname = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_prefix = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_unit_num = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_nums = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_street_num2 = Sybase.PowerBuilder.PBString.DefaultValue;

		// One result object is created once and reused for every match, with its fields reassigned
		// before each append.
		c__search_details lstr_result = (c__search_details)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__search_details));

		DBCursor fujcur = null;

		// The double negation means the search only runs when istr_property_sys equals "F"; any
		// other value returns with no results added.
		if (!((istr_property_sys != new PBString("F")))) {
			//	search_on is the type of system we are searching on
			ls_search_on = new PBString("Property&Rating Name");
			ls_srch_nam1 = PBSystemFunctions.Trim(istr_part1);
			ls_srch_nam2 = PBSystemFunctions.Trim(istr_part2);
			// With no second fragment the first is used twice, so the patterns come out equal and
			// the simpler query is chosen. Example: "smith" and "" both become "smith%".
			if (((ls_srch_nam2 == new PBString("")))) {
				ls_srch_nam2 = ls_srch_nam1;
			}
			// The trailing % makes each fragment a prefix match in the LIKE clauses, compared in
			// upper case on both sides.
			ls_srch_nam1 = ls_srch_nam1 + new PBString("%");
			ls_srch_nam2 = ls_srch_nam2 + new PBString("%");
			// Equal patterns need only one condition on surname or cnames; different patterns go
			// to the query where both must match, each in either column.
			if (((ls_srch_nam1 == ls_srch_nam2))) {
				#region Sqlca: "   select name_id    from ut_name    where (upper (surname)like upper (" + [db parm] + ")or upper (cnames)like upper (" + [db parm] + "))";
				{
					string __DBVARPrefix_0 = "__DBVARPrefix_c8";
					string[] __sqltext = new string[3];
					__sqltext[0] = "   select name_id    from ut_name    where (upper (surname)like upper (";
					__sqltext[1] = ")or upper (cnames)like upper (";
					__sqltext[2] = "))";

					IPBValue[] __dbparmvalues = new IPBValue[2];
					__dbparmvalues[0] = ls_srch_nam1;
					__dbparmvalues[1] = ls_srch_nam1;
					fujcur = new DBCursor(__DBVARPrefix_0, __sqltext, __dbparmvalues, c__traveller.GetCurrentApplication().sqlca);

					if (fujcur == null) {
						__DBVARPrefix_0 = "__DBVARPrefix_c8";
						__sqltext = new string[3];
						__sqltext[0] = "   select name_id    from ut_name    where (upper (surname)like upper (";
						__sqltext[1] = ")or upper (cnames)like upper (";
						__sqltext[2] = "))";

						__dbparmvalues = new IPBValue[2];
						__dbparmvalues[0] = ls_srch_nam1;
						__dbparmvalues[1] = ls_srch_nam1;
						fujcur = new DBCursor(__DBVARPrefix_0, __sqltext, __dbparmvalues, c__traveller.GetCurrentApplication().sqlca);
					}
				}
				#endregion
				// Any non-zero SQLCode after a fetch, such as end of data or an error, ends the
				// loop.
				PBSQL.Open(PBSession.CurrentSession.rtthis, fujcur);
				ll_num = new PBLong(0);
				il_find_id = new PBLong(0);
				// The loop runs while il_find_id holds 0, which it does only after a successful
				// fetch.
				while (((il_find_id == new PBLong(0)))) {
					{
						IPBValue[] __fetchvalues = new IPBValue[1];
						__fetchvalues[0] = ll_ctr;
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, fujcur, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, __fetchvalues);
						ll_ctr = (PBLong)(__fetchvalues[0]);
					}
					il_find_id = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (((il_find_id == new PBLong(0)))) {
						ll_num = ll_num + new PBLong(1);
						// The id that pushes the count past il_limit is still stored before the
						// loop stops, so with il_limit 50 the array ends up with 51 ids.
						if (((ll_num > il_limit))) {
							il_find_id = new PBLong(1);
						}
						((PBArray)ll_ints)[ll_ints.Extend((int)(ll_num))] = ll_ctr;
					}
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, fujcur);
			} else {
				#region Sqlca: "   select name_id    from ut_name    where ((upper (surname)like upper (" + [db parm] + ")or upper (cnames)like upper (" + [db parm] + "))and (upper (surname)like upper (" + [db parm] + ")or upper (cnames)like upper (" + [db parm] + ")))";
				{
					string __DBVARPrefix_1 = "__DBVARPrefix_c9";
					string[] __sqltext = new string[5];
					__sqltext[0] = "   select name_id    from ut_name    where ((upper (surname)like upper (";
					__sqltext[1] = ")or upper (cnames)like upper (";
					__sqltext[2] = "))and (upper (surname)like upper (";
					__sqltext[3] = ")or upper (cnames)like upper (";
					__sqltext[4] = ")))";

					IPBValue[] __dbparmvalues = new IPBValue[4];
					__dbparmvalues[0] = ls_srch_nam1;
					__dbparmvalues[1] = ls_srch_nam2;
					__dbparmvalues[2] = ls_srch_nam1;
					__dbparmvalues[3] = ls_srch_nam2;
					fujcur = new DBCursor(__DBVARPrefix_1, __sqltext, __dbparmvalues, c__traveller.GetCurrentApplication().sqlca);

					if (fujcur == null) {
						__DBVARPrefix_1 = "__DBVARPrefix_c9";
						__sqltext = new string[5];
						__sqltext[0] = "   select name_id    from ut_name    where ((upper (surname)like upper (";
						__sqltext[1] = ")or upper (cnames)like upper (";
						__sqltext[2] = "))and (upper (surname)like upper (";
						__sqltext[3] = ")or upper (cnames)like upper (";
						__sqltext[4] = ")))";

						__dbparmvalues = new IPBValue[4];
						__dbparmvalues[0] = ls_srch_nam1;
						__dbparmvalues[1] = ls_srch_nam2;
						__dbparmvalues[2] = ls_srch_nam1;
						__dbparmvalues[3] = ls_srch_nam2;
						fujcur = new DBCursor(__DBVARPrefix_1, __sqltext, __dbparmvalues, c__traveller.GetCurrentApplication().sqlca);
					}
				}
				#endregion
				// Same fetch loop as the single-pattern branch, with the same il_limit cutoff.
				PBSQL.Open(PBSession.CurrentSession.rtthis, fujcur);
				ll_num = new PBLong(0);
				il_find_id = new PBLong(0);
				while (((il_find_id == new PBLong(0)))) {
					{
						IPBValue[] __fetchvalues = new IPBValue[1];
						__fetchvalues[0] = ll_ctr;
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, fujcur, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, __fetchvalues);
						ll_ctr = (PBLong)(__fetchvalues[0]);
					}
					il_find_id = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (((il_find_id == new PBLong(0)))) {
						ll_num = ll_num + new PBLong(1);
						if (((ll_num > il_limit))) {
							il_find_id = new PBLong(1);
						}
						((PBArray)ll_ints)[ll_ints.Extend((int)(ll_num))] = ll_ctr;
					}
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, fujcur);
			}
			// PowerBuilder arrays start at 1. The counter is raised before it is used, so the ids
			// are read at positions 1 through ll_upper.
			ll_upper = PBSystemFunctions.UpperBound(ll_ints);
			// The counter starts at 0 and is raised first, so the ids are read at positions 1
			// through ll_upper; an empty array skips the loop.
			for (ll_num = new PBLong(0); ((ll_num < ll_upper)); ) {
				ll_num++;
				ll_find_id = (PBLong)((PBArray)ll_ints)[ll_num];
				{
					IPBValue[] __selectvalues = new IPBValue[1];
					__selectvalues[0] = il_find_id;
					// Looks the id up in sr_new_name by name_ctr; only the SQLCode of this select
					// decides what follows.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select name_id     from sr_new_name    where name_ctr = ", "    "}, new IPBValue[] {ll_find_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_find_id}, __selectvalues, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					il_find_id = (PBLong)(__selectvalues[0]);
				}
				il_find_id = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// A non-zero SQLCode, meaning the select found no row or failed, is the case in
				// which the id is reported.
				if (((il_find_id != new PBLong(0)))) {
					{
						{
							IPBValue[] __selectvalues = new IPBValue[5];
							__selectvalues[0] = ls_surname;
							__selectvalues[1] = ls_cname;
							__selectvalues[2] = ls_unit_num;
							__selectvalues[3] = ls_nums;
							__selectvalues[4] = ls_street_num2;
							// The three phone columns are read into ls_unit_num, ls_nums and
							// ls_street_num2, in that order.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,cnames,phone_ah,fone_work,phone_mob2     from ut_name    where name_id = ", " "}, new IPBValue[] {ll_find_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_find_id}, __selectvalues, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							ls_surname = (PBString)(__selectvalues[0]);
							ls_cname = (PBString)(__selectvalues[1]);
							ls_unit_num = (PBString)(__selectvalues[2]);
							ls_nums = (PBString)(__selectvalues[3]);
							ls_street_num2 = (PBString)(__selectvalues[4]);
						}
					}
					il_find_id = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// A failed read ends the whole method at once; results appended for earlier
					// ids stay in the list.
					if (((il_find_id != new PBLong(0)))) {
						return;
					}
					// Null columns become empty strings so that the concatenation and the
					// empty-string comparisons below work on plain text.
					if (PBSystemFunctions.IsNull(ls_surname)) {
						ls_surname = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_cname)) {
						ls_cname = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_unit_num)) {
						ls_unit_num = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_nums)) {
						ls_nums = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_street_num2)) {
						ls_street_num2 = new PBString("");
					}
					// The key is the ut_name id as text, and every result from this method gets
					// the same type and code.
					lstr_result.key_id = PBSystemFunctions.String(ll_find_id);
					lstr_result.result_type = ls_search_on;
					lstr_result.result_code = new PBString("prname");
					ls_match = new PBString("");
					// The first non-empty of the three phone values goes into ls_match, checked in
					// that order.
					if (((ls_unit_num != new PBString("")))) {
						ls_match = ls_unit_num;
					} else {
						if (((ls_nums != new PBString("")))) {
							ls_match = ls_nums;
						} else {
							if (((ls_street_num2 != new PBString("")))) {
								ls_match = ls_street_num2;
							}
						}
					}
					ls_name = new PBString("");
					// Trim drops the leading or trailing spaces left when a name part is empty.
					ls_full_name = PBSystemFunctions.Trim(ls_prefix + new PBString(" ") + ls_cname + new PBString(" ") + ls_surname);
					ls_name = ls_name + ls_full_name;
					// il_find_id is reused here for the length. A 130-character name is cut by Mid
					// to its first 100 characters.
					il_find_id = PBSystemFunctions.Len(ls_name);
					if (((il_find_id > new PBLong(100)))) {
						ls_name = PBSystemFunctions.Mid(ls_name, new PBLong(1), new PBLong(100));
					}
					// Only the description is base64-encoded; the key and codes stay as plain
					// text.
					lstr_result.description = c__f_encode_base64_string.f_encode_base64_string(ls_name);
					// The new entry goes one past the current upper bound, so each match is added
					// after any entries already in the list.
					ll_row = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
					ll_row++;
					((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_row))] = PBSystemFunctions.PBClone(lstr_result);
				}
			}
		}
	}

}
