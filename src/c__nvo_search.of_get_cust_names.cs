/*
 * Finds customer name records that match the search text and appends one result entry per match to
 * ist_search_list.search_dets. When ib_match is set, a quote at the start or end of
 * istr_search_string is stripped and a name must equal the text exactly, in either given-surname
 * or surname-given order. Otherwise the text becomes a LIKE pattern. Both paths use a cursor to
 * collect matching name_id values into a local array. A second loop then selects each record's
 * details, builds a base64-encoded description and appends a copy of one shared c__search_details
 * instance.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Takes its input from istr_search_string and ib_match and returns nothing, so callers see
	/// results only through the entries added to ist_search_list.
	/// </summary>
	[PBFunction("of_get_cust_names", PBModifier.None, PBFunctionType.Other)]
	public virtual void of_get_cust_names ()
	{
		PBLong			ll_length = PBLong.DefaultValue, ll_part2_length = PBLong.DefaultValue, ll_current_row = PBLong.DefaultValue;

		PBLong			ll_counter = PBLong.DefaultValue, llAssert2 = PBLong.DefaultValue;

		// Holds matched name_id values at indexes 1 through ll_counter, in fetch order; the detail
		// loop later walks it up to its UpperBound.
		PBUnboundedLongArray	ll_name_id = new PBUnboundedLongArray();

		PBLong			ll_stored = PBLong.DefaultValue, ll_name_ctr = PBLong.DefaultValue, ll_name_found = PBLong.DefaultValue, ll_posn = PBLong.DefaultValue;

		PBString		ls_type = PBString.DefaultValue, ls_part1 = PBString.DefaultValue;

		PBString		ls_part2 = PBString.DefaultValue, ls_part3 = PBString.DefaultValue, ls_surname = PBString.DefaultValue, ls_given_names = PBString.DefaultValue;

		PBString		ls_title = PBString.DefaultValue, ls_last_phone = PBString.DefaultValue, ls_work = PBString.DefaultValue, ls_mob = PBString.DefaultValue;

		PBString		ls_comp = PBString.DefaultValue, ls_result = PBString.DefaultValue, ls_result_no_title = PBString.DefaultValue;

		PBString		ls_findstring = PBString.DefaultValue, ls_first = PBString.DefaultValue;

		IPBValue[]		lo_fetch_val, lo_ret_val;

		c__search_details	lstr_search_details;
		// A single instance is created before any loop and refilled for every match, which is why
		// each append below stores a PBClone of it.
		lstr_search_details = (c__search_details)((PBSession.GetCurrentSession()) as IPBSession).CreateInstance(typeof(c__search_details));

		DBCursor		ld_main_cur = null;

		// Rows whose name_ctr is zero or less keep this type; rows with a positive name_ctr are
		// tagged Linked Name instead.
		ls_type                 = "Name";
        ls_part1                = PBSystemFunctions . Upper ( PBSystemFunctions . Trim ( istr_part1 ) ) ;
        ls_part2                = PBSystemFunctions . Upper ( PBSystemFunctions . Trim ( istr_part2 ) ) ;
        if (ls_part2 == "") {
            ls_part2            = ls_part1;
        }
        ls_part1                = ls_part1 + "%" ;
        ls_part2                = ls_part2 + "%";
        ls_findstring           = istr_search_string;
        if (ib_match == true ) {
            // Only the first quote is removed here, and the rest is trimmed, so "'John Smith'"
            // becomes "John Smith'".
            ll_length           = PBSystemFunctions . Pos(ls_findstring, ( PBString ) ( @"'" ), 1);
            if (ll_length > 0) {
                ls_findstring   = PBSystemFunctions .Trim ( PBSystemFunctions .Replace(ls_findstring, ll_length, 1, ""));
            }
            // Searching from Len - 1 looks only at the last two characters, so only a closing
            // quote is removed; continuing the example, "John Smith'" has length 11, the quote is
            // found at 11, and the result is "John Smith".
            ll_part2_length     = PBSystemFunctions . Pos(ls_findstring, @"'", PBSystemFunctions .Len(ls_findstring) - 1);
            if (ll_part2_length > 0) {
                ls_findstring   = PBSystemFunctions .Trim(PBSystemFunctions .Replace(ls_findstring, ll_part2_length, 1, ""));
            }
            // Upper is applied to both sides, so the comparison ignores case; the cleaned text is
            // bound twice, once for each name order.
            ld_main_cur = new DBCursor ( "__DBVARPrefix_c10" , new string [] {
                "   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)= upper (",
                "))   OR (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)= upper (",
                "))" }, new IPBValue [] { ls_findstring , ls_findstring }, c__traveller.GetCurrentApplication().sqlca);
            if (ld_main_cur == null) {
                ld_main_cur = new DBCursor ( "__DBVARPrefix_c10" , new string [] {
                    "   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)= upper (",
                    "))   OR (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)= upper (",
                    "))" }, new IPBValue [] { ls_findstring , ls_findstring }, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open ( PBSession.CurrentSession.rtthis, ld_main_cur )  ;

			// Resetting the row status to 0 is what lets the fetch loop below run at least once.
			ll_counter          = 0;
			ll_current_row      = 0;
			
			// The loop ends on the first nonzero SQLCode, so running out of rows and a fetch error
			// both stop collection and keep the IDs fetched so far.
			while (ll_current_row == 0) {
                // Fetch writes into this array, so each ID is read back from element 0 after the
                // call.
                lo_fetch_val    = new IPBValue[] { ll_name_found };
                PBSQL.Fetch ( PBSession.CurrentSession.rtthis, ld_main_cur, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo ( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.Long }, lo_fetch_val )  ;
                ll_name_found   = (PBLong) lo_fetch_val[0];
				
				ll_current_row  = c__traveller.GetCurrentApplication() . sqlca.SQLCode;
                if (ll_current_row == 0) {
                    ll_counter  += 1;
                    // Extend grows the array to ll_counter, so the new ID lands at the next
                    // 1-based index.
                    ll_name_id[ll_name_id.Extend((int) ll_counter)]=  ll_name_found;
                }
            }

            PBSQL.Close ( PBSession.CurrentSession.rtthis, ld_main_cur )  ;
        }
        else {
            ls_first            = of_fix_quotes(ls_findstring );
            ls_first            = c__f_global_replace.f_global_replace(ls_findstring , " " , "%");
            // Surrounding % signs let LIKE match the text anywhere in the joined name; for
            // example, smith becomes %smith%, which matches JOHN SMITHERS in given-surname order.
            ls_first            = "%" + ls_first + "%" ;
            ld_main_cur = new DBCursor ( "__DBVARPrefix_c11" , new string [] {
                "   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)like upper (",
                "))   or (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)like upper (",
                "))" }, new IPBValue [] { ls_first , ls_first }, c__traveller.GetCurrentApplication().sqlca);
            if (ld_main_cur == null) {
                ld_main_cur = new DBCursor ( "__DBVARPrefix_c11" , new string [] {
                    "   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)like upper (",
                    "))   or (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)like upper (",
                    "))" }, new IPBValue [] { ls_first , ls_first }, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open ( PBSession.CurrentSession.rtthis, ld_main_cur ) ;
			
			// Nothing in this branch resets ll_current_row or ll_counter, so the loop depends on
			// both still holding their values from declaration.
			while (ll_current_row == 0) {
                lo_fetch_val    = new IPBValue[] { ll_name_found };
                PBSQL.Fetch ( PBSession.CurrentSession.rtthis, ld_main_cur, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo ( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.Long }, lo_fetch_val )  ;
                ll_name_found   = (PBLong) lo_fetch_val[0];
				
				ll_current_row  = c__traveller.GetCurrentApplication() . sqlca.SQLCode;
                if (ll_current_row == 0) {
                    ll_counter  += 1;
                    ll_name_id[ll_name_id.Extend((int) ll_counter)]=  ll_name_found;
                }
			}

            PBSQL.Close ( PBSession.CurrentSession.rtthis, ld_main_cur ) ;
        }
        // UpperBound is 0 when nothing matched, in which case the detail loop is skipped and
        // ist_search_list is left unchanged.
        ll_stored               = PBSystemFunctions . UpperBound((PBAny)ll_name_id );
        ll_counter              = 0;
		while (ll_counter < ll_stored) {
            ll_counter          = ll_counter + 1;
            // ll_posn holds the name_id itself, not a position, and is bound into the detail
            // select.
            ll_posn             = (PBLong) ( ll_name_id[ ll_counter ] ) ;

            // The current variable values fill the output slots; Select overwrites them, and they
            // are copied back into the variables after the call.
            lo_ret_val          = new IPBValue[] { ls_surname, ls_given_names, ls_title, ls_last_phone, ls_work, ls_mob, ls_comp, ll_name_ctr };
            PBSQL.Select ( PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string [] { "select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name,name_ctr     from sr_new_name    where name_id = " , " "}, new IPBValue[] { ll_posn }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { ll_posn }, lo_ret_val,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
			PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca)  ;
			//---- Persist the value of the following output variables to their corresponding variables:
			ls_surname          = (PBString) lo_ret_val[0];
			ls_given_names      = (PBString) lo_ret_val[1];
			ls_title            = (PBString) lo_ret_val[2];
			ls_last_phone       = (PBString) lo_ret_val[3];
			ls_work             = (PBString) lo_ret_val[4];
			ls_mob              = (PBString) lo_ret_val[5];
			ls_comp             = (PBString) lo_ret_val[6];
			ll_name_ctr         = (PBLong) lo_ret_val[7];
            // Any nonzero SQLCode, including no row for the ID, returns at once; the remaining IDs
            // are skipped, and entries already appended stay in ist_search_list.
            llAssert2           = c__traveller.GetCurrentApplication() . sqlca.SQLCode;
            if (llAssert2 != 0) {
                return;
            }
            // Null columns become empty strings so that the concatenations and != tests below work
            // on plain text.
            if (PBSystemFunctions . IsNull((PBAny)ls_title) ) {
                ls_title        = "";

            }
            if (PBSystemFunctions . IsNull((PBAny)ls_given_names)) {
                ls_given_names  = "";

            }
            if (PBSystemFunctions . IsNull((PBAny)ls_surname)) {
                ls_surname      = "";

            }
            if (PBSystemFunctions . IsNull((PBAny)ls_work)) {
                ls_work         = "";
                
            }
            if (PBSystemFunctions . IsNull((PBAny)ls_comp)) {
                ls_comp         = "";

            }
            if (PBSystemFunctions . IsNull((PBAny)ls_last_phone)) {
				ls_last_phone   = "";
			}
            if (PBSystemFunctions . IsNull((PBAny)ls_mob)) {
				ls_mob          = "";
			}
            // The name_id is stored as text and acts as the key for this result entry.
            lstr_search_details . key_id  = PBSystemFunctions . String((PBAny)ll_posn );
            if (ll_name_ctr > 0) {
                lstr_search_details . result_type  = "Linked Name";
            }
            else {
                lstr_search_details . result_type  = ls_type;
            }
            lstr_search_details . result_code  = "name";
            ls_part3            = "";
            if (ls_last_phone != "") {
                ls_part3        = ls_last_phone;
            }
            else {
                if (ls_work != "") {
                    ls_part3    = ls_work;
                }
                else {
                    if (ls_mob != "") {
                        ls_part3 = ls_mob;
                    }
                }
            }
            // When a company name is present, it comes first, followed by a space.
            if (ls_comp != "") {
                ls_result       = ls_comp + " ";
            }
            else {
                ls_result       = "";
            }
            // With title Mr, given names John and surname Smith, this gives "Mr John Smith". With
            // no title, Trim removes the leading space and gives "John Smith". Trim does not touch
            // inner spaces, so an empty given name leaves "Mr  Smith".
            ls_result_no_title  = PBSystemFunctions . Trim( ls_title + " " + ls_given_names + " " + ls_surname ) ;
            ls_result           = ls_result + ls_result_no_title;
            ll_length           = PBSystemFunctions . Len(ls_result);
            // The description is cut to 100 characters before encoding, so "Acme Mr John Smith"
            // passes unchanged and longer text keeps only its first 100 characters.
            if (ll_length > 100) {
                ls_result       = PBSystemFunctions . Mid(ls_result, 1, 100);
            }
            lstr_search_details . description  = c__f_encode_base64_string.f_encode_base64_string( ls_result );
			
            // Taking the current UpperBound plus one appends after any entries already in the
            // list, including entries from earlier calls.
            ll_length           = PBSystemFunctions .  UpperBound((PBAny)ist_search_list.search_dets );
            ll_length           +=  1;
            ist_search_list.search_dets [ist_search_list.search_dets.Extend((int) ll_length)]=  PBSystemFunctions . PBClone ( lstr_search_details );
        }
    }

}
