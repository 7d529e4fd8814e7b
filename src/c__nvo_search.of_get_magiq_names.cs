/*
 * Searches customer records by name and appends one result entry per matching customer to
 * ist_search_list.search_dets, but only when istr_property_sys is "X". When ib_match is set, it
 * looks for an exact, case-insensitive full-name match after stripping quotes; otherwise it builds
 * a LIKE pattern from the words of istr_search_string. Matching customer_id values, capped near
 * il_limit, are first gathered into a local array through proptransobj. Each one is then checked
 * against sr_new_name through the application's sqlca and, if found, its details are read back
 * through proptransobj. Each kept customer becomes a base64-encoded display name tagged "MagiQ
 * Name" and "prname".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject {
    /// <summary>
    /// Reads istr_property_sys, istr_search_string, ib_match, il_limit and proptransobj, and writes
    /// only by appending to ist_search_list.search_dets; existing entries are left in place, so
    /// calling it twice with the same inputs adds the same customers twice.
    /// </summary>
    [PBFunction("of_get_magiq_names", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_get_magiq_names() {
        PBLong ll_row_count = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_customer_id = PBLong.DefaultValue;
        PBUnboundedLongArray lla_magiq_ids = new PBUnboundedLongArray();
        PBLong ll_last_ctr = PBLong.DefaultValue;
        PBLong ll_start = PBLong.DefaultValue;
        PBLong ll_end = PBLong.DefaultValue;
        PBLong ll_dets = PBLong.DefaultValue;
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_part1 = PBString.DefaultValue;
        PBString ls_part2 = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_firstname = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_phone = PBString.DefaultValue;
        PBString ls_work_phone = PBString.DefaultValue;
        PBString ls_mobile = PBString.DefaultValue;
        PBString ls_middlename = PBString.DefaultValue;
        PBString ls_str1 = PBString.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        PBString ls_other = PBString.DefaultValue;
        PBString ls_email = PBString.DefaultValue;
        PBString ls_search_string = PBString.DefaultValue;
        PBString ls_wildcard = PBString.DefaultValue;
        // One lstr_dets instance is created here and refilled for every customer in the final
        // loop.
        c__search_details lstr_dets = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor cur_customers = null;
        DBCursor cur_fuzzy = null;
        IPBValue[] ipbvTemp0;
        IPBValue[] pi_customer_id;
        IPBValue[] pi_g_arch_name_ctr;
        // Any other value of istr_property_sys ends the search with nothing added.
        if(istr_property_sys != "X") {
            return;
        }

        ls_name_type = "MagiQ Name";
        ls_part1 = PBSystemFunctions.Trim(istr_part1);
        ls_part2 = PBSystemFunctions.Trim(istr_part2);
        if(ls_part2 == "") {
            ls_part2 = ls_part1;
        }

        ls_part1 = ls_part1+"%";
        ls_part2 = ls_part2+"%";
        // Only the quote removal below trims the search text, and only when it finds a quote.
        ls_search_string = istr_search_string;
        if(ib_match == true) {
            // The first quote anywhere in the text is removed, not only one in the first position;
            // for example O'Neil becomes ONeil.
            ll_start = PBSystemFunctions.Pos(ls_search_string, "\'", 1L);
            if(ll_start > 0L) {
                ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, ll_start, 1L, ""));
            }

            // The search starts at Len-1, so only the last two characters are checked. Example:
            // 'Ann Lee' loses its leading quote above, leaving Ann Lee' of length 8; searching
            // from 7 finds the quote at 8 and removes it, giving Ann Lee.
            ll_start = PBSystemFunctions.Pos(ls_search_string, "\'", PBSystemFunctions.Len(ls_search_string)-1);
            if(ll_start > 0L) {
                ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, ll_start, 1L, ""));
            }

            // The text is bound twice so that both the "surname first_name" and "first_name
            // surname" orders match, compared in upper case; DISTINCT collapses repeated
            // customer_id rows from the view.
            String[] _0 = new String[3];
            _0[0] = "   select distinct customer_id    from vn_view_merit_customers    where (Upper (concat (surname,\' \',first_name))= upper (";
            _0[1] = "))Or    (Upper (concat (first_name,\' \',surname))= upper (";
            _0[2] = "))   order by surname,first_name    ";
            ipbvTemp0 = new IPBValue[2];
            ipbvTemp0[0] = ls_search_string;
            ipbvTemp0[1] = ls_search_string;
            cur_customers = new DBCursor("__DBVARPrefix_c8", _0, ipbvTemp0, proptransobj);
            if(cur_customers == null) {
                String[] _1 = new String[3];
                _1[0] = "   select distinct customer_id    from vn_view_merit_customers    where (Upper (concat (surname,\' \',first_name))= upper (";
                _1[1] = "))Or    (Upper (concat (first_name,\' \',surname))= upper (";
                _1[2] = "))   order by surname,first_name    ";
                ipbvTemp0 = new IPBValue[2];
                ipbvTemp0[0] = ls_search_string;
                ipbvTemp0[1] = ls_search_string;
                cur_customers = new DBCursor("__DBVARPrefix_c8", _1, ipbvTemp0, proptransobj);
            }

            PBSQL.Open(PBSession.CurrentSession.rtthis, cur_customers);
            ll_row_count = 0L;
            ll_sqlcode = 0L;
            // Fetching continues while SQLCode is 0; SQLCode 100 at the end of the set, or a
            // negative code on error, stops it.
            while(ll_sqlcode == 0L) {
                pi_customer_id = new IPBValue[1];
                pi_customer_id[0] = ll_customer_id;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_customers, new DBStatement(new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)
                }, DBFetchDirection.Next), new global::Sybase.PowerBuilder.PBDataType[] {
                    global::Sybase.PowerBuilder.PBDataType.Long
                }, pi_customer_id);
                // The fetched value comes back through the pi_customer_id array and must be copied
                // out after every Fetch.
                ll_customer_id = (PBLong) pi_customer_id[0];
                ll_sqlcode = proptransobj.SQLCode;
                if(ll_sqlcode == 0L) {
                    ll_row_count++;
                    // Exceeding il_limit forces the loop to end, but the row that went over is
                    // still stored below, so at most il_limit + 1 ids are collected; with il_limit
                    // 50 the 51st row is kept and the 52nd is never fetched.
                    if(ll_row_count > il_limit) {
                        ll_sqlcode = 1L;
                    }

                    // Ids are stored at positions 1, 2, 3 and onward in query order, by surname
                    // then first name.
                    lla_magiq_ids[lla_magiq_ids.Extend((int) ll_row_count)] = ll_customer_id;
                }
            }

            PBSQL.Close(PBSession.CurrentSession.rtthis, cur_customers);
        } else {
            // Each space becomes a % wildcard and the whole text is wrapped in %, so "ann lee"
            // becomes "%ann%lee%" and matches "Annabel Leeds" in either name order.
            ls_wildcard = c__f_global_replace.f_global_replace(ls_search_string, " ", "%");
            ls_wildcard = "%"+ls_wildcard+"%";
            String[] _2 = new String[3];
            // Unlike the exact query there is no DISTINCT here, so repeated customer_id rows from
            // the view are not collapsed and would each produce a result entry.
            _2[0] = "   select customer_id    from vn_view_merit_customers    where (Upper (concat (surname,\' \',first_name))like upper (";
            _2[1] = "))Or    (Upper (concat (first_name,\' \',surname))like upper (";
            _2[2] = "))   order by surname,first_name    ";
            ipbvTemp0 = new IPBValue[2];
            ipbvTemp0[0] = ls_wildcard;
            ipbvTemp0[1] = ls_wildcard;
            cur_fuzzy = new DBCursor("__DBVARPrefix_c9", _2, ipbvTemp0, proptransobj);
            if(cur_fuzzy == null) {
                String[] _3 = new String[3];
                _3[0] = "   select customer_id    from vn_view_merit_customers    where (Upper (concat (surname,\' \',first_name))like upper (";
                _3[1] = "))Or    (Upper (concat (first_name,\' \',surname))like upper (";
                _3[2] = "))   order by surname,first_name    ";
                ipbvTemp0 = new IPBValue[2];
                ipbvTemp0[0] = ls_wildcard;
                ipbvTemp0[1] = ls_wildcard;
                cur_fuzzy = new DBCursor("__DBVARPrefix_c9", _3, ipbvTemp0, proptransobj);
            }

            PBSQL.Open(PBSession.CurrentSession.rtthis, cur_fuzzy);
            ll_row_count = 0L;
            ll_sqlcode = 0L;
            // Same fetch loop and il_limit cap as the exact branch.
            while(ll_sqlcode == 0L) {
                pi_customer_id = new IPBValue[1];
                pi_customer_id[0] = ll_customer_id;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_fuzzy, new DBStatement(new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)
                }, DBFetchDirection.Next), new global::Sybase.PowerBuilder.PBDataType[] {
                    global::Sybase.PowerBuilder.PBDataType.Long
                }, pi_customer_id);
                ll_customer_id = (PBLong) pi_customer_id[0];
                ll_sqlcode = proptransobj.SQLCode;
                if(ll_sqlcode == 0L) {
                    ll_row_count++;
                    if(ll_row_count > il_limit) {
                        ll_sqlcode = 1L;
                    }

                    lla_magiq_ids[lla_magiq_ids.Extend((int) ll_row_count)] = ll_customer_id;
                }
            }

            PBSQL.Close(PBSession.CurrentSession.rtthis, cur_fuzzy);
        }

        // If no row matched, the upper bound is 0 and no result is added.
        ll_end = PBSystemFunctions.UpperBound(lla_magiq_ids);
        // The counter is increased at the top of the loop, so it walks positions 1 through ll_end.
        for(ll_start = 0L; ll_start < ll_end;) {
            ll_start++;
            ll_last_ctr = (PBLong) lla_magiq_ids[ll_start];
            pi_customer_id = new IPBValue[1];
            pi_customer_id[0] = ll_sqlcode;
            pi_g_arch_name_ctr = new IPBValue[1];
            pi_g_arch_name_ctr[0] = ll_last_ctr;
            // This lookup uses the application's sqlca, not proptransobj; the fetched name_id is
            // discarded because ll_sqlcode is overwritten with SQLCode right after, so only
            // whether a row was found matters.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
                "select name_id     from sr_new_name    where name_ctr = ",
                "    "
            }, new IPBValue[] {
                ll_last_ctr
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), pi_g_arch_name_ctr, pi_customer_id, new global::Sybase.PowerBuilder.PBDataType[] {
                global::Sybase.PowerBuilder.PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            ll_sqlcode = (PBLong) pi_customer_id[0];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // An id with no sr_new_name row, or a failed lookup, is skipped and the loop moves to
            // the next id.
            if(ll_sqlcode != 0L) {
                continue;
            }

            pi_customer_id = new IPBValue[7];
            pi_customer_id[0] = ls_surname;
            pi_customer_id[1] = ls_firstname;
            pi_customer_id[2] = ls_title;
            pi_customer_id[3] = ls_phone;
            pi_customer_id[4] = ls_work_phone;
            pi_customer_id[5] = ls_mobile;
            pi_customer_id[6] = ls_email;
            // The output variables go in holding the previous customer's values; the new values
            // are read back from the array below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
                "select surname,first_name,title,phone,work_phone,mobile_phone,email     from vn_view_merit_customers    where customer_id = ",
                " "
            }, new IPBValue[] {
                ll_last_ctr
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                ll_last_ctr
            }, pi_customer_id, new global::Sybase.PowerBuilder.PBDataType[] {
                global::Sybase.PowerBuilder.PBDataType.String,
                global::Sybase.PowerBuilder.PBDataType.String,
                global::Sybase.PowerBuilder.PBDataType.String,
                global::Sybase.PowerBuilder.PBDataType.String,
                global::Sybase.PowerBuilder.PBDataType.String,
                global::Sybase.PowerBuilder.PBDataType.String,
                global::Sybase.PowerBuilder.PBDataType.String
            }, proptransobj);
            ls_surname = (PBString) pi_customer_id[0];
            ls_firstname = (PBString) pi_customer_id[1];
            ls_title = (PBString) pi_customer_id[2];
            ls_phone = (PBString) pi_customer_id[3];
            ls_work_phone = (PBString) pi_customer_id[4];
            ls_mobile = (PBString) pi_customer_id[5];
            ls_email = (PBString) pi_customer_id[6];
            ll_sqlcode = proptransobj.SQLCode;
            // A failed or empty detail read ends the whole method, not just this id, so later ids
            // are never added, while entries already appended stay.
            if(ll_sqlcode != 0L) {
                return;
            }

            // Null columns become empty strings and the others are trimmed, so the concatenation
            // below never meets a null.
            if(PBSystemFunctions.IsNull(ls_surname)) {
                ls_surname = "";
            } else {
                ls_surname = PBSystemFunctions.Trim(ls_surname);
            }

            if(PBSystemFunctions.IsNull(ls_firstname)) {
                ls_firstname = "";
            } else {
                ls_firstname = PBSystemFunctions.Trim(ls_firstname);
            }

            if(PBSystemFunctions.IsNull(ls_phone)) {
                ls_phone = "";
            } else {
                ls_phone = PBSystemFunctions.Trim(ls_phone);
            }

            if(PBSystemFunctions.IsNull(ls_work_phone)) {
                ls_work_phone = "";
            } else {
                ls_work_phone = PBSystemFunctions.Trim(ls_work_phone);
            }

            if(PBSystemFunctions.IsNull(ls_mobile)) {
                ls_mobile = "";
            } else {
                ls_mobile = PBSystemFunctions.Trim(ls_mobile);
            }

            if(PBSystemFunctions.IsNull(ls_middlename)) {
                ls_middlename = "";
            } else {
                ls_middlename = PBSystemFunctions.Trim(ls_middlename);
            }

            if(PBSystemFunctions.IsNull(ls_other)) {
                ls_other = "";
            } else {
                ls_other = PBSystemFunctions.Trim(ls_other);
            }

            if(PBSystemFunctions.IsNull(ls_email)) {
                ls_email = "";
            } else {
                ls_email = PBSystemFunctions.Trim(ls_email);
            }

            if(PBSystemFunctions.IsNull(ls_title)) {
                ls_title = "";
            } else {
                ls_title = PBSystemFunctions.Trim(ls_title);
            }

            // key_id carries the customer_id as text; for example, 1234 becomes "1234".
            lstr_dets.key_id = PBSystemFunctions.String(ll_last_ctr);
            lstr_dets.result_type = ls_name_type;
            lstr_dets.result_code = "prname";
            ls_result = new PBString("");
            // Only the outer blanks are trimmed: title "", first name "Ann" and surname "Lee" give
            // "Ann Lee", but title "Mr" with an empty first name gives "Mr  Lee" with two inner
            // spaces.
            ls_str1 = PBSystemFunctions.Trim(ls_title + " " + ls_firstname + " " + ls_surname);
            ls_result += ls_str1;
            ll_sqlcode = PBSystemFunctions.Len(ls_result);
            // ll_sqlcode is reused here to hold the length; a name of 130 characters keeps its
            // first 100.
            if(ll_sqlcode > 100L) {
                ls_result = PBSystemFunctions.Mid(ls_result, 1L, 100L);
            }

            // The cut happens before encoding, so the 100-character limit applies to the plain
            // text, not to the base64 form.
            lstr_dets.description = c__f_encode_base64_string.f_encode_base64_string(ls_result);
            ll_dets = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            ll_dets++;
            // The new entry goes one past the current upper bound, after any entries already in
            // the list; the result of PBClone is stored rather than lstr_dets itself, since that
            // same instance is refilled on the next pass.
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int) ll_dets)] = PBSystemFunctions.PBClone(lstr_dets);
        }
    }
}
