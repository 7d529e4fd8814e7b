/*
 * Searches clients by name when istr_property_sys is "L" and appends one result entry per match to
 * ist_search_list.search_dets. A cursor on proptransobj first collects matching Client ids from
 * Clients, using either an exact, case-insensitive match on the full name in both orders or a LIKE
 * pattern, depending on ib_match. Each collected id is then checked in sr_new_name through the
 * application's sqlca, and ids found there are skipped. For the rest, the name and title are read,
 * a display text is built, and a copy of one shared c__search_details instance is appended.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__nvo_search : PBNonVisualObject {

  /// <summary>
  /// Returns nothing; results accumulate in ist_search_list.search_dets, so earlier entries stay in
  /// place. If reading a client's details fails, the method returns at once, keeping what it has
  /// appended so far and leaving the remaining ids unprocessed.
  /// </summary>
  [PBFunction("of_get_lynx_names", PBModifier.Public, PBFunctionType.Function)]
  public virtual void of_get_lynx_names()
  {
    // ll_sqlerrcode has several jobs. It is the fetch loop's stop flag, then the target of the
    // sr_new_name select, then the SQL code of each select, and finally the length of the
    // description text.
    PBLong ll_count = PBLong.DefaultValue, ll_sqlerrcode = PBLong.DefaultValue,
           ll_client_id = PBLong.DefaultValue;
    // Holds the Client ids from the cursor in fetch order, starting at index 1.
    PBUnboundedLongArray larr__wi_lynx_found = new PBUnboundedLongArray();
    PBLong ll_upper_lynx_found = PBLong.DefaultValue, ll_found = PBLong.DefaultValue,
           ll_title_type = PBLong.DefaultValue, ll_upper_dets = PBLong.DefaultValue, ll_pos = PBLong.DefaultValue;
    PBString lstr_sys_name = PBString.DefaultValue, ls_part1 = PBString.DefaultValue, ls_part2 = PBString.DefaultValue,
             ls_surname = PBString.DefaultValue, ls_name1 = PBString.DefaultValue,
             lstr_type_name = PBString.DefaultValue, ls_phoneah = PBString.DefaultValue, ls_phonebh = PBString.DefaultValue,
             ls_phonemobile = PBString.DefaultValue, ls_other = PBString.DefaultValue, ls_title = PBString.DefaultValue,
             ls_text = PBString.DefaultValue, ls_fax = PBString.DefaultValue, ls_email = PBString.DefaultValue,
             ls_search_string_local_data = PBString.DefaultValue, ls_search_like = PBString.DefaultValue;
    // This single instance is overwritten for every client, which is why a clone is what gets
    // stored.
    c__search_details lstr_srch_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
    DBCursor declare_lynx_names = null;

    if (!(bool)(istr_property_sys == new PBString("L")))   return;

    lstr_sys_name = new PBString("Property&Rating Name");
    ls_part1 = PBSystemFunctions.Trim(istr_part1);
    ls_part2 = PBSystemFunctions.Trim(istr_part2);
    if ((bool)(ls_part2 == new PBString(""))) {
      ls_part2 = ls_part1;
    }
    ls_part1 += new PBString("%");
    ls_part2 += new PBString("%");
    ls_search_string_local_data = istr_search_string;

    // In exact mode, one apostrophe near each end of the search string is removed. Example:
    // "'Smith'" loses the quote at position 1 to give "Smith'". The second search then starts at
    // Len-1 = 5 and finds the quote at 6, giving "Smith".
    if ((bool)(ib_match == new PBBoolean(true))) {
      ll_pos = PBSystemFunctions.Pos(ls_search_string_local_data, new PBString("\'"), (PBLong)new PBInt(1));
      if ((bool)(ll_pos > (PBLong)new PBInt(0))) {
        ls_search_string_local_data = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string_local_data,
                                      ll_pos, (PBLong)new PBInt(1), new PBString("")));
      }
      // This search starts one character before the end, so it only finds a quote in the last two
      // characters.
      ll_pos = PBSystemFunctions.Pos(ls_search_string_local_data, new PBString("\'"),
                                     PBSystemFunctions.Len(ls_search_string_local_data) - (PBLong)new PBInt(1));
      if ((bool)(ll_pos > (PBLong)new PBInt(0))) {
        ls_search_string_local_data = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string_local_data,
                                      ll_pos, (PBLong)new PBInt(1), new PBString("")));
      }
      // Both placeholders receive the same value, so "John Smith" matches a client stored as Name1
      // John and Surname Smith through the second condition. A client stored as Surname John and
      // Name1 Smith matches through the first condition.
      declare_lynx_names              = new DBCursor(@"__DBVARPrefix_c8", new String[]{
                                                                                        @"   select Client " +
                                                                                        @"   from Clients " +
                                                                                        @"   where (Upper (Surname + ' ' + Name1)= upper (",
                                                                                        @"))or (Upper (Name1 + ' ' + Surname)= upper (",
                                                                                        @"))   "
                                           }
                                     , new IPBValue[]{(IPBValue)(object) ls_search_string_local_data,
                                                      (IPBValue)(object) ls_search_string_local_data}, proptransobj);
    } else {
      // Each space becomes a wildcard and the whole value is wrapped in wildcards. For example,
      // "John Smith" becomes "%John%Smith%", which also matches "Johnny Smithers" in either name
      // order.
      ls_search_like = c__f_global_replace.f_global_replace(ls_search_string_local_data, new PBString(" "), new PBString("%"));
      ls_search_like = new PBString("%") + ls_search_like + new PBString("%");
      declare_lynx_names              = new DBCursor(@"__DBVARPrefix_c9", new String[]{
                                                                                        @"   select Client " +
                                                                                        @"   from Clients " +
                                                                                        @"   where (Upper (Surname + "" "" + Name1)like upper (",
                                                                                        @"))Or " +
                                                                                        @"   (Upper (Name1 + "" "" + Surname)like upper (",
                                                                                        @"))   "
                                           }
                                     , new IPBValue[]{(IPBValue)(object) ls_search_like,
                                                      (IPBValue)(object) ls_search_like}, proptransobj);
    }

    PBSQL.Open(PBSession.CurrentSession.rtthis, declare_lynx_names);
    ll_count = (PBLong)new PBInt(0);
    ll_sqlerrcode = (PBLong)new PBInt(0);
    // The loop runs while the last fetch returned SQLCode 0. Any non-zero code ends it, whether it
    // means no more rows or an error.
    while ((bool)(ll_sqlerrcode == (PBLong)new PBInt(0))) {
      IPBValue[] fetch_into = new IPBValue[]{(IPBValue)(object) ll_client_id};
      PBSQL.Fetch(PBSession.CurrentSession.rtthis, declare_lynx_names,
                  new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next),
                  new PBDataType[]{PBDataType.Long}, fetch_into);
      ll_client_id = (PBLong)(object)fetch_into[0];
      ll_sqlerrcode = proptransobj.SQLCode;
      if ((bool)(ll_sqlerrcode == (PBLong)new PBInt(0))) {
        ll_count += (PBLong)new PBInt(1);
        // The row that goes past il_limit is still stored before the loop stops. With il_limit 50,
        // ids 1 to 51 end up in the array.
        if ((bool)(ll_count > il_limit)) {
          ll_sqlerrcode = (PBLong)new PBInt(1);
        }
        ((PBArray)larr__wi_lynx_found)[larr__wi_lynx_found.Extend((int)ll_count)] = ll_client_id;
      }
    }
    // The cursor is closed before any per-client selects run on the same transaction object.
    PBSQL.Close(PBSession.CurrentSession.rtthis, declare_lynx_names);

    ll_upper_lynx_found = PBSystemFunctions.UpperBound((PBAny)larr__wi_lynx_found);
    ll_count = (PBLong)new PBInt(0);
    // ll_count is reset and reused here as the 1-based index into the collected ids.
    while ((bool)(ll_count < ll_upper_lynx_found)) {
      ll_count += (PBLong)new PBInt(1);
      ll_found = (PBLong)(object)((PBArray)larr__wi_lynx_found)[ll_count];

      IPBValue[] name_into = new IPBValue[]{(IPBValue)(object) ll_sqlerrcode};
      // This lookup runs on the application's sqlca, not on proptransobj, so it reads through a
      // different transaction object than the Clients queries.
      PBSQL.Select(PBSession.CurrentSession.rtthis,
                   new DBStatement(new DBStatement(new String[]{
                                                     @"select name_id " +
                                                     @"    from sr_new_name " +
                                                     @"   where name_ctr = ",
                                                     @"    "
                                                   }, new IPBValue[]{(IPBValue)(object) ll_found}),
                                   new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
                   new IPBValue[]{(IPBValue)(object) ll_found}, name_into, new PBDataType[]{PBDataType.Long},
                   c__traveller.GetCurrentApplication().sqlca);
      ll_sqlerrcode = (PBLong)(object)name_into[0];
      ll_sqlerrcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // SQLCode 0 means the id has a row in sr_new_name, so that client is left out. Any non-zero
      // code lets the client through, whether the row was not found or an error occurred.
      if ((bool)(ll_sqlerrcode == (PBLong)new PBInt(0)))   continue;

      IPBValue[] client_into = new IPBValue[]{(IPBValue)(object) ls_surname, (IPBValue)(object) ls_name1,
                                              (IPBValue)(object) ll_title_type, (IPBValue)(object) ls_phoneah,
                                              (IPBValue)(object) ls_phonebh, (IPBValue)(object) ls_phonemobile,
                                              (IPBValue)(object) ls_fax, (IPBValue)(object) ls_email};
      PBSQL.Select(PBSession.CurrentSession.rtthis,
                   new DBStatement(new DBStatement(new String[]{
                                                     @"select Surname,Name1,Title,PhoneAH,PhoneBH,PhoneMobile,Fax,Email " +
                                                     @"    from Clients " +
                                                     @"   where Client = ",
                                                     @"    "
                                                   }, new IPBValue[]{(IPBValue)(object) ll_found}),
                                   new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                                         new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                                         new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                                         new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
                   new IPBValue[]{(IPBValue)(object) ll_found}, client_into,
                   new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String,
                                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String},
                   proptransobj);
      ls_surname     = (PBString)(object)client_into[0];
      ls_name1       = (PBString)(object)client_into[1];
      ll_title_type  = (PBLong)(object)client_into[2];
      ls_phoneah     = (PBString)(object)client_into[3];
      ls_phonebh     = (PBString)(object)client_into[4];
      ls_phonemobile = (PBString)(object)client_into[5];
      ls_fax         = (PBString)(object)client_into[6];
      ls_email       = (PBString)(object)client_into[7];
      ll_sqlerrcode  = proptransobj.SQLCode;
      // A failed or empty read of a client ends the whole method, not just this iteration.
      if ((bool)(ll_sqlerrcode != (PBLong)new PBInt(0)))   return;

      // Null columns are turned into empty strings. Otherwise the concatenation that builds the
      // title would give a null result in PowerBuilder.
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))       ls_surname = new PBString("");
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_name1))         ls_name1 = new PBString("");
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_phoneah))       ls_phoneah = new PBString("");
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_phonebh))       ls_phonebh = new PBString("");
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_phonemobile))   ls_phonemobile = new PBString("");
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_other))         ls_other = new PBString("");
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_fax))           ls_fax = new PBString("");
      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_email))         ls_email = new PBString("");

      // lstr_type_name is reset for each client, so a client with a null or zero title has no title
      // text.
      lstr_type_name = new PBString("");
      // The Types lookup runs only for a title code that is neither null nor 0. Both of those
      // cases keep the empty title text set just above.
      if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_title_type) | ll_title_type == (PBLong)new PBInt(0))) {
        IPBValue[] type_into = new IPBValue[]{(IPBValue)(object) lstr_type_name};
        PBSQL.Select(PBSession.CurrentSession.rtthis,
                     new DBStatement(new DBStatement(new String[]{
                                                       @"select TName " +
                                                       @"    from Types " +
                                                       @"   where Type = ",
                                                       @" "
                                                     }, new IPBValue[]{(IPBValue)(object) ll_title_type}),
                                     new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
                     new IPBValue[]{(IPBValue)(object) ll_title_type}, type_into, new PBDataType[]{PBDataType.String},
                     proptransobj);
        lstr_type_name = (PBString)(object)type_into[0];
        // An unknown type code or a null TName leaves the title prefix empty rather than null.
        if ((bool)PBSystemFunctions.IsNull((PBAny)lstr_type_name)) {
          lstr_type_name = new PBString("");
        }
      }

      // The key is the Client id as text, for example 1234 becomes "1234".
      lstr_srch_details.key_id      = PBSystemFunctions.String((PBAny)ll_found);
      lstr_srch_details.result_type = lstr_sys_name;
      lstr_srch_details.result_code = new PBString("prname");
      ls_text                       = new PBString("");
      // Example: type "Mr", Name1 "John", Surname "Smith" gives "Mr John Smith". With no type, "
      // John Smith" is trimmed to "John Smith". An empty Name1 still leaves two spaces in the
      // middle, as in "Mr  Smith".
      ls_title                      = PBSystemFunctions.Trim(lstr_type_name + new PBString(" ") + ls_name1 +
                                      new PBString(" ") + ls_surname);
      ls_text += ls_title;
      ll_sqlerrcode = PBSystemFunctions.Len(ls_text);
      // The text is cut to its first 100 characters before encoding. A 130-character name keeps
      // characters 1 to 100.
      if ((bool)(ll_sqlerrcode > (PBLong)new PBInt(100))) {
        ls_text = PBSystemFunctions.Mid(ls_text, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
      }
      // The description holds the value returned by f_encode_base64_string for the truncated text,
      // not the plain text.
      lstr_srch_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_text);
      // The new entry goes one past the current upper bound, so it is appended after any entries
      // already in the list, including those from earlier calls.
      ll_upper_dets = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
      ll_upper_dets++;
      ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_upper_dets)] =
      (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)lstr_srch_details);
    }
  }
}
