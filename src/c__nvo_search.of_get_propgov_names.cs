/*
 * For the "G" property system only, this searches people by name and appends one search-detail
 * entry per qualifying person to ist_search_list.search_dets. First it collects matching
 * Entity_Name_Address_Id values from Merit_Names through a cursor on proptransobj. When ib_match
 * is set the match is exact and case-insensitive; otherwise it is a wildcard LIKE match. Then, for
 * each id that sr_new_name (read through sqlca) does not return, it reads the title and names and
 * builds a base64-encoded description. It reads istr_search_string, ib_match and il_limit from the
 * object.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{

	#region Methods
	[PBFunction]
	public virtual void of_get_propgov_names()
	{
		PBLong ll_count = new PBLong();
		PBLong ll_pos = new PBLong();
		PBLong ll_return = new PBLong();
		PBUnboundedLongArray lul_name_ids = new PBUnboundedLongArray();
		PBLong ll_upperbound = new PBLong();
		PBLong ll_ctr = new PBLong();
		PBLong ll_name_ctr = new PBLong();
		PBLong ll_dets_upper = new PBLong();
		PBLong ll_len = new PBLong();
		PBString lstr_title = new PBString();
		PBString lstr_final_name = new PBString();
		PBString lstr_ln = new PBString();
		PBString lstr_fn = new PBString();
		PBString lstr_phone_pr = new PBString();
		PBString lstr_phone_bus = new PBString();
		PBString lstr_phone_mob = new PBString();
		PBString lstr_fax = new PBString();
		PBString lstr_email = new PBString();
		PBString lstr_search_string1 = new PBString();
		PBString lstr_propertysys = new PBString();
		PBString lstr_description = new PBString();
		PBString lstr_search_string = new PBString();
		// One instance is reused for every result, so it is cloned when it is appended to the
		// list.
		c__search_details lstr_search_result = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor trans_name = null;
		DBCursor trans_name2 = null;
		// Any value other than "G" skips everything, and the method adds no entries.
		if(!(bool)(istr_property_sys != "G"))
		{
			lstr_propertysys = "Property&Rating Name";
			lstr_search_string = istr_search_string;
			if((bool)(ib_match == true))
			{
				// The first quote found is removed wherever it sits, then the text is trimmed.
				ll_pos = PBSystemFunctions.Pos(lstr_search_string, "'", 1);
				if((bool)(ll_pos > 0))
					lstr_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_search_string, ll_pos, 1, ""));
				// Starting at the second-last character, only a quote in the last two positions is
				// found. For example, "'smith'" becomes "smith'" after the first removal and then
				// "smith".
				ll_pos = PBSystemFunctions.Pos(lstr_search_string, "'", PBSystemFunctions.Len(lstr_search_string) - 1);
				if((bool)(ll_pos > 0))
					lstr_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_search_string, ll_pos, 1, ""));
				string[] strSQLArray_Name = {
				"   select Entity_Name_Address_Id    from Merit_Names    where (Upper (ENA_Surname + ' ' + ENA_Given_Names)= upper (",
				"))Or    (Upper (ENA_Given_Names + ' ' + ENA_Surname)= upper (",
				"))   order by ENA_Surname,ENA_Given_Names    "};
				// The same string is bound twice, so a name matches whether it was typed as
				// surname then given names or the other way round.
				trans_name = new DBCursor("__DBVARPrefix_c8", strSQLArray_Name, new IPBValue[] {lstr_search_string,lstr_search_string}, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans_name);
				ll_count = 0;
				ll_return = 0;
				// The loop ends when SQLCode is non-zero, such as 100 at the end of rows or
				// negative on error, or when the limit check sets ll_return to 1.
				while((bool)(ll_return == 0))
				{
					IPBValue[] lva_fetch = new IPBValue[] {ll_ctr};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans_name, new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
						PBDataType.Long}, lva_fetch);
					ll_ctr = (PBLong)lva_fetch[0];
					ll_return = proptransobj.SQLCode;
					if((bool)(ll_return == 0))
					{
						ll_count += 1;
						// The row that passes the limit is still stored before the loop ends. With
						// il_limit 50, the 51st id is kept, so up to il_limit + 1 ids are
						// collected.
						if((bool)(ll_count > il_limit))
							ll_return = 1;
						(lul_name_ids)[lul_name_ids.Extend((int)ll_count)] = ll_ctr;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans_name);
			}
			else
			{
				// Spaces become wildcards and the whole string is wrapped in them. For example,
				// "john smith" becomes "%john%smith%", which matches both words in that order with
				// anything between or around them.
				lstr_search_string1 = c__f_global_replace.f_global_replace(lstr_search_string, " ", "%");
				lstr_search_string1 = "%" + lstr_search_string1 + "%";
				string[] strSQLArray_Name2 = {
				"   select Entity_Name_Address_Id    from Merit_Names    where (Upper (ENA_Surname + ' ' + ENA_Given_Names)like upper (",
				"))Or    (Upper (ENA_Given_Names + ' ' + ENA_Surname)like upper (",
				"))   order by ENA_Surname,ENA_Given_Names    "};
				trans_name2 = new DBCursor("__DBVARPrefix_c9", strSQLArray_Name2, new IPBValue[] {lstr_search_string1,lstr_search_string1}, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans_name2);
				ll_count = 0;
				ll_return = 0;
				while((bool)(ll_return == 0))
				{
					IPBValue[] lva_fetch = new IPBValue[] {ll_ctr};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans_name2, new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
						PBDataType.Long}, lva_fetch);
					ll_ctr = (PBLong)lva_fetch[0];
					ll_return = proptransobj.SQLCode;
					if((bool)(ll_return == 0))
					{
						ll_count += 1;
						if((bool)(ll_count > il_limit))
							ll_return = 1;
						(lul_name_ids)[lul_name_ids.Extend((int)ll_count)] = ll_ctr;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans_name2);
			}
			// Ids from either branch are processed the same way. If the array is empty, the loop
			// does not run.
			ll_upperbound = PBSystemFunctions.UpperBound(lul_name_ids);
			ll_count = 0;
			while((bool)(ll_count < ll_upperbound))
			{
				ll_count += 1;
				ll_name_ctr = (PBLong)(((PBArray)lul_name_ids)[ll_count]);
				// This lookup goes through sqlca, not proptransobj, so it checks a different
				// transaction's sr_new_name table for this id.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
					"select name_id     from sr_new_name    where name_ctr = ",
					"    "}, new IPBValue[] {
					ll_name_ctr}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)}), new IPBValue[] {
					ll_name_ctr}, new IPBValue[] {
					ll_return}, new PBDataType[] {
					PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ll_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Only a non-zero SQLCode continues, such as 100 when no sr_new_name row exists.
				// Ids found there are skipped.
				if(!(bool)(ll_return == 0))
				{
					IPBValue[] lva_details = new IPBValue[] {
						lstr_ln,lstr_fn,lstr_title,lstr_phone_pr,lstr_phone_bus,lstr_phone_mob,
						lstr_fax,lstr_email};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
						"select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_number_Private,Entity_Phone_Number_Business,   Entity_Phone_Number_Mobile,Entity_Fax_Number,Entity_Email_Address     from Merit_Names    where Entity_Name_Address_Id = ",
						"    "}, new IPBValue[] {
						ll_name_ctr}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {
						ll_name_ctr}, lva_details, new PBDataType[] {
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String}, proptransobj);
					lstr_ln = (PBString)lva_details[0];
					lstr_fn = (PBString)lva_details[1];
					lstr_title = (PBString)lva_details[2];
					ll_return = proptransobj.SQLCode;
					// A failed detail read ends the whole method. Entries appended for earlier ids
					// stay in the list.
					if((bool)(ll_return != 0))
						return;
					// Null parts are turned into empty strings so the concatenation below does not
					// become null.
					if((bool)PBSystemFunctions.IsNull(lstr_ln))
						lstr_ln = "";
					else
						lstr_ln = PBSystemFunctions.Trim(lstr_ln);
					if((bool)PBSystemFunctions.IsNull(lstr_fn))
						lstr_fn = "";
					else
						lstr_fn = PBSystemFunctions.Trim(lstr_fn);
					if((bool)PBSystemFunctions.IsNull(lstr_title))
						lstr_title = "";
					else
						lstr_title = PBSystemFunctions.Trim(lstr_title);
					lstr_search_result.key_id = PBSystemFunctions.String(ll_name_ctr);
					lstr_search_result.result_type = lstr_propertysys;
					lstr_search_result.result_code = "prname";
					lstr_description = "";
					// Trim only removes the outer spaces. For example, title "", given "Ann" and
					// surname "Lee" gives "Ann Lee", while "Dr", "" and "Lee" gives "Dr  Lee" with
					// a double space.
					lstr_final_name = PBSystemFunctions.Trim(lstr_title + " " + lstr_fn + " " + lstr_ln);
					lstr_description += lstr_final_name;
					ll_len = PBSystemFunctions.Len(lstr_description);
					// The description is capped at 100 characters before it is encoded.
					if((bool)(ll_len > 100))
						lstr_description = PBSystemFunctions.Mid(lstr_description, 1, 100);
					lstr_search_result.description = c__f_encode_base64_string.f_encode_base64_string(lstr_description);
					// The entry is appended at UpperBound + 1, so an empty list receives it at
					// index 1.
					ll_dets_upper = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
					ll_dets_upper += 1;
					ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_dets_upper)] = PBSystemFunctions.PBClone(lstr_search_result);
				}
			}
		}
	}
	#endregion

}
