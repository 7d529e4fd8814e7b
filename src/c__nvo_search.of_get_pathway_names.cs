/*
 * Looks up people in Infodbo.Names whose name matches the object's search string and appends each
 * hit to ist_search_list.search_dets as a result whose description is base64-encoded. Work happens
 * only when istr_property_sys is "B". ib_match chooses between an exact, case-insensitive name
 * comparison and a wildcard LIKE search. Either way the matching Name_key values are first
 * gathered into an array, capped by il_limit and fetched through proptransobj. Each key found in
 * sr_new_name (queried through the application's sqlca) is skipped; for the rest the full name row
 * is read and turned into a search entry.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject {

[PBFunctionAttribute("of_get_pathway_names", PBModifier.Public, PBFunctionType.Other)]
public virtual void of_get_pathway_names() {
	PBLong li_limit = PBLong.DefaultValue;
	PBLong ll_code = PBLong.DefaultValue;
	PBUnboundedLongArray la_nos = new PBUnboundedLongArray();
	PBLong li_count = PBLong.DefaultValue;
	PBLong i = PBLong.DefaultValue;
	PBLong li_name_id = PBLong.DefaultValue;
	PBLong ll_mark = PBLong.DefaultValue;
	PBString ls_gn = PBString.DefaultValue;
	PBString ls_sn = PBString.DefaultValue;
	PBString ls_hph = PBString.DefaultValue;
	PBString ls_ph = PBString.DefaultValue;
	PBString ls_key = PBString.DefaultValue;
	PBString ls_email = PBString.DefaultValue;
	PBString ls_ttl = PBString.DefaultValue;
	PBString ls_desc_02 = PBString.DefaultValue;
	PBString ls_desc_01 = PBString.DefaultValue;
	PBString ls_phw = PBString.DefaultValue;
	PBString ls_fax = PBString.DefaultValue;
	PBString lstr_desc64 = PBString.DefaultValue;
	PBString ls_part2 = PBString.DefaultValue;
	PBString ls_part1 = PBString.DefaultValue;
	PBString ls_search_string = PBString.DefaultValue;
	PBString ls_try_again = PBString.DefaultValue;
	// One details object is created here and overwritten for every result added below.
	c__search_details lstr_sdetails = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));//inline
	DBCursor ldbc0 = null;
	DBCursor ldbc1 = null;
	// For any value other than "B" nothing below runs and ist_search_list is left unchanged.
	if (!(bool)(istr_property_sys != (new PBString("B")))) {
		ls_desc_01 = (new PBString("Property&Rating Name")); //indentationOp
		ls_part1 = PBSystemFunctions.Trim(istr_part1); //indentationOp
		ls_part2 = PBSystemFunctions.Trim(istr_part2); //indentationOp
		if ((bool)(ls_part2 == (new PBString("")))) {
			ls_part2 = ls_part1; //indentationOp
		}//inline
		ls_part1 = ls_part1 + (new PBString("%")); //indentationOp
		ls_part2 = ls_part2 + (new PBString("%")); //indentationOp
		ls_search_string = istr_search_string; //indentationOp
		if ((bool)(ib_match == (new PBBoolean(true)))) {
			// li_name_id is used as a scratch position here and only later holds fetched keys. The
			// first apostrophe is removed and the string trimmed, e.g. "'Ann Lee'" becomes "Ann
			// Lee'".
			li_name_id = PBSystemFunctions.Pos(ls_search_string, (new PBString("\'")), (PBLong)(new PBInt(1))); //indentationOp
			if ((bool)(li_name_id > (PBLong)(new PBInt(0)))) {
				ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, li_name_id, (PBLong)(new PBInt(1)), (new PBString(""))));
			}//inline
			// The search starts one character before the end, so only an apostrophe in the last
			// two characters is found. For "Ann Lee'" (length 8) it starts at 7, finds 8 and
			// leaves "Ann Lee".
			li_name_id = PBSystemFunctions.Pos(ls_search_string, (new PBString("\'")), PBSystemFunctions.Len(ls_search_string) - (PBLong)(new PBInt(1))); //indentationOp
			if ((bool)(li_name_id > (PBLong)(new PBInt(0)))) {
				ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, li_name_id, (PBLong)(new PBInt(1)), (new PBString(""))));
			}//inline
			// Matches the whole string against both "Surname Given_name" and "Given_name Surname",
			// ignoring case. The string is passed as a bound value, and results are ordered by
			// surname then given name.
			ldbc0 = new DBCursor( //indentationOp
				@"__DBVARPrefix_c8", new string[] {
					"   select Name_key    from Infodbo.Names    where (upper (Surname + ' ' + Given_name)= upper (",
					"))or (Upper (Given_name + ' ' + Surname)= upper (",
					"))   order by Surname,Given_Name    " }, new IPBValue[] { ls_search_string, ls_search_string }, proptransobj); //indentationOp
			if (ldbc0 == null) {
				ldbc0 = new DBCursor( //indentationOp
					@"__DBVARPrefix_c8", new string[] {
						"   select Name_key    from Infodbo.Names    where (upper (Surname + ' ' + Given_name)= upper (",
						"))or (Upper (Given_name + ' ' + Surname)= upper (",
						"))   order by Surname,Given_Name    " }, new IPBValue[] { ls_search_string, ls_search_string }, proptransobj); //indentationOp
			}//inline
			PBSQL.Open(PBSession.CurrentSession.rtthis, ldbc0); //indentationOp
			li_limit = (PBLong)(new PBInt(0)); //indentationOp
			ll_code = (PBLong)(new PBInt(0)); //indentationOp
			// Fetching continues while SQLCode is 0, so end of rows or any error stops the loop.
			while ((bool)(ll_code == (PBLong)(new PBInt(0)))) {
				IPBValue[] lv_fetch = new IPBValue[] { li_name_id };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, ldbc0, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long}, lv_fetch); //indentationOp
				li_name_id = (PBLong)lv_fetch[0];
				ll_code = proptransobj.SQLCode; //indentationOp
				if ((bool)(ll_code == (PBLong)(new PBInt(0)))) {
					li_limit = li_limit + (PBLong)(new PBInt(1)); //indentationOp
					// The row that pushes the count past il_limit is still stored before the loop
					// stops. With il_limit 2, three keys are kept.
					if ((bool)(li_limit > il_limit)) {
						ll_code = (PBLong)(new PBInt(1)); //indentationOp
					}//inline
					// Extend grows the array to li_limit, so keys sit at indexes 1..n in fetch
					// order.
					la_nos[la_nos.Extend((int)(li_limit))] = li_name_id; //inline
				}//inline
			}//inline
			PBSQL.Close(PBSession.CurrentSession.rtthis, ldbc0); //indentationOp
		}
		else {
			// Spaces become wildcards and the ends are wrapped: "Ann Lee" becomes "%Ann%Lee%". It
			// then matches any name holding those fragments in that order, such as "Annabel
			// Leeds".
			ls_try_again = c__f_global_replace.f_global_replace(ls_search_string, (new PBString(" ")), (new PBString("%"))); //indentationOp
			ls_try_again = (new PBString("%")) + ls_try_again + (new PBString("%")); //indentationOp
			ldbc1 = new DBCursor( //indentationOp
				@"__DBVARPrefix_c9", new string[] {
					"   select Name_key    from Infodbo.Names    where (Upper (Surname + \" \" + Given_Name)like upper (",
					"))or (Upper (Given_Name + \" \" + Surname)like upper (",
					"))   order by Surname,Given_Name    " }, new IPBValue[] { ls_try_again, ls_try_again }, proptransobj); //indentationOp
			if (ldbc1 == null) {
				ldbc1 = new DBCursor( //indentationOp
					@"__DBVARPrefix_c9", new string[] {
						"   select Name_key    from Infodbo.Names    where (Upper (Surname + \" \" + Given_Name)like upper (",
						"))or (Upper (Given_Name + \" \" + Surname)like upper (",
						"))   order by Surname,Given_Name    " }, new IPBValue[] { ls_try_again, ls_try_again }, proptransobj); //indentationOp
			}//inline
			PBSQL.Open(PBSession.CurrentSession.rtthis, ldbc1); //indentationOp
			li_limit = (PBLong)(new PBInt(0)); //indentationOp
			ll_code = (PBLong)(new PBInt(0)); //indentationOp
			// Same collection loop as the exact branch, with the same il_limit + 1 cap.
			while ((bool)(ll_code == (PBLong)(new PBInt(0)))) {
				IPBValue[] lv_fetch = new IPBValue[] { li_name_id };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, ldbc1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long}, lv_fetch); //indentationOp
				li_name_id = (PBLong)lv_fetch[0];
				ll_code = proptransobj.SQLCode; //indentationOp
				if ((bool)(ll_code == (PBLong)(new PBInt(0)))) {
					li_limit = li_limit + (PBLong)(new PBInt(1)); //indentationOp
					if ((bool)(li_limit > il_limit)) {
						ll_code = (PBLong)(new PBInt(1)); //indentationOp
					}//inline
					la_nos[la_nos.Extend((int)(li_limit))] = li_name_id; //inline
				}//inline
			}//inline
			PBSQL.Close(PBSession.CurrentSession.rtthis, ldbc1); //indentationOp
		}//inline
		// The count is the upper bound of the collected keys. With no matches it is 0 and the loop
		// below never runs.
		li_count = PBSystemFunctions.UpperBound(la_nos); //indentationOp
		li_limit = (PBLong)(new PBInt(0)); //indentationOp
		while ((bool)(li_limit < li_count)) {
			li_limit++;
			ll_mark = (PBLong)la_nos[li_limit]; //indentationOp
			// Runs through the application's sqlca rather than proptransobj. The fetched name_id
			// lands in li_name_id, but only the SQLCode result is used.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select name_id     from sr_new_name    where name_ctr = ", "    " }, new IPBValue[] { ll_mark }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {ll_mark}, new IPBValue[] { li_name_id }, new PBDataType[] { PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca); //indentationOp
			ll_code = c__traveller.GetCurrentApplication().sqlca.SQLCode; //indentationOp
			// A key already present in sr_new_name (SQLCode 0) is left out of the results.
			if ((bool)(ll_code == (PBLong)(new PBInt(0)))) continue; //inline
			IPBValue[] lv_names = new IPBValue[] { ls_sn, ls_gn, ls_ttl, ls_hph, ls_phw, ls_ph, ls_fax, ls_email };
			// Reads the display fields for the key through proptransobj, in the same order as the
			// lv_names slots copied out below.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select Surname,Given_Name,Title,Phone_H,Phone_W,Phone_M,Fax,Email     from Infodbo.Names    where Name_key = ", "    " }, new IPBValue[] { ll_mark }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] {ll_mark}, lv_names, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, proptransobj); //indentationOp
			ls_sn = (PBString)lv_names[0];
			ls_gn = (PBString)lv_names[1];
			ls_ttl = (PBString)lv_names[2];
			ls_hph = (PBString)lv_names[3];
			ls_phw = (PBString)lv_names[4];
			ls_ph = (PBString)lv_names[5];
			ls_fax = (PBString)lv_names[6];
			ls_email = (PBString)lv_names[7];
			ll_code = proptransobj.SQLCode; //indentationOp
			// Any failure here ends the whole method. Keys after this one are not processed, while
			// entries already appended stay in the list.
			if ((bool)(ll_code != (PBLong)(new PBInt(0)))) return; //inline
			// Null columns become "" so the concatenation into the description below never
			// produces null.
			if ((bool)(PBSystemFunctions.IsNull(ls_sn))) {
				ls_sn = (new PBString("")); //indentationOp
			}
			else {
				ls_sn = PBSystemFunctions.Trim(ls_sn); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_gn))) {
				ls_gn = (new PBString("")); //indentationOp
			}
			else {
				ls_gn = PBSystemFunctions.Trim(ls_gn); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_ttl))) {
				ls_ttl = (new PBString("")); //indentationOp
			}
			else {
				ls_ttl = PBSystemFunctions.Trim(ls_ttl); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_hph))) {
				ls_hph = (new PBString("")); //indentationOp
			}
			else {
				ls_hph = PBSystemFunctions.Trim(ls_hph); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_phw))) {
				ls_phw = (new PBString("")); //indentationOp
			}
			else {
				ls_phw = PBSystemFunctions.Trim(ls_phw); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_ph))) {
				ls_ph = (new PBString("")); //indentationOp
			}
			else {
				ls_ph = PBSystemFunctions.Trim(ls_ph); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_key))) {
				ls_key = (new PBString("")); //indentationOp
			}
			else {
				ls_key = PBSystemFunctions.Trim(ls_key); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_fax))) {
				ls_fax = (new PBString("")); //indentationOp
			}
			else {
				ls_fax = PBSystemFunctions.Trim(ls_fax); //indentationOp
			}//inline
			if ((bool)(PBSystemFunctions.IsNull(ls_email))) {
				ls_email = (new PBString("")); //indentationOp
			}
			else {
				ls_email = PBSystemFunctions.Trim(ls_email); //indentationOp
			}//inline
			// key_id is taken from ll_mark before ll_mark is reused below to hold the description
			// length. The next pass reloads it from the array.
			lstr_sdetails.key_id = PBSystemFunctions.String(ll_mark); //indentationOp
			lstr_sdetails.result_type = ls_desc_01; //indentationOp
			// Every entry from this method carries result_code "prname" and the same result_type
			// text.
			lstr_sdetails.result_code = (new PBString("prname")); //indentationOp
			lstr_desc64 = (new PBString("")); //indentationOp
			// Trim drops the padding left by empty parts: an empty title with "Ann" and "Lee"
			// gives "Ann Lee".
			ls_desc_02 = PBSystemFunctions.Trim(ls_ttl + (new PBString(" ")) + ls_gn + (new PBString(" ")) + ls_sn); //indentationOp
			lstr_desc64 += ls_desc_02; //indentationOp
			ll_mark = PBSystemFunctions.Len(lstr_desc64); //indentationOp
			// The plain text is capped at 100 characters before encoding, so a 130-character name
			// keeps only its first 100.
			if ((bool)(ll_mark > (PBLong)(new PBInt(100)))) {
				lstr_desc64 = PBSystemFunctions.Mid(lstr_desc64, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100))); //indentationOp
			}//inline
			lstr_sdetails.description = c__f_encode_base64_string.f_encode_base64_string(lstr_desc64); //indentationOp
			// Appends after the current last entry, so results from earlier calls are kept and new
			// ones follow in key order.
			i = PBSystemFunctions.UpperBound(ist_search_list.search_dets); //indentationOp
			i++;
			// lstr_sdetails is one object reused for every key, so each stored entry is produced
			// with PBClone rather than being the shared instance itself.
			ist_search_list.search_dets[ //indentationOp
				ist_search_list.search_dets.Extend((int)(i))] = PBSystemFunctions.PBClone(lstr_sdetails);
		}//inline
	}//inline
}
}
