/*
 * Two search routines that add matching address and facility records to
 * ist_search_list.search_dets. Each works in two passes on the application's sqlca connection.
 * First a cursor collects distinct ids into a local array, capped by il_limit. Then, for each id,
 * a single-row select reads detail columns, builds a display line cut to 100 characters,
 * base64-encodes it and appends a copy of the reused result record. A failed detail select ends
 * the routine at once, and entries already appended stay in the list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
  /// <summary>
  /// Finds addresses whose property_no matches istr_part1. It adds a result entry for each address
  /// and records every non-empty property number in istr_prop_nos.
  /// </summary>
  [PBFunction("of_get_prop_no", PBModifier.None, PBFunctionType.Function)]
  public virtual void of_get_prop_no()
  {
    // l_row holds the last SQLCode and later the description length; it starts at 0, which lets
    // the fetch loop run.
    PBLong l_row = PBLong.DefaultValue; // long
    PBLong ll_address_id = PBLong.DefaultValue; // long
    PBLong ii = PBLong.DefaultValue; // long
    PBLong ll_count = PBLong.DefaultValue; // long
    PBLong ll_upper = PBLong.DefaultValue; // long
    PBUnboundedLongArray addresses = new PBUnboundedLongArray();
    PBLong ll_partial = PBLong.DefaultValue; // long
    PBLong ll_uprn = PBLong.DefaultValue; // long
    PBString ls_addr_sect = PBString.DefaultValue; // string
    PBString ls_full_addr = PBString.DefaultValue; // string
    PBString ls_hsno = PBString.DefaultValue; // string
    PBString ls_hssuf = PBString.DefaultValue; // string
    PBString ls_street = PBString.DefaultValue; // string
    PBString ls_type = PBString.DefaultValue; // string
    PBString ls_loc = PBString.DefaultValue; // string
    PBString ls_pc = PBString.DefaultValue; // string
    PBString ls_conf = PBString.DefaultValue; // string
    PBString ls_conf_desc = PBString.DefaultValue; // string
    PBString ls_prop_no = PBString.DefaultValue; // string
    PBString ls_sql = PBString.DefaultValue; // string
    c__search_details lst_search = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details)); // c__search_details

    // The result_type shared by every address entry this method adds.
    ls_addr_sect = "Address";
    ls_sql = "select distinct address_id " +
      " from sr_new_address ";
    // With ib_like1 set, the parameter is matched with LIKE, but no wildcard is added here, so any
    // pattern must already be in istr_part1.
    if (ib_like1 == true)
    {
      ls_sql = ls_sql + " where sr_new_address.property_no like ? ";
    }
    else
    {
      ls_sql = ls_sql + " where sr_new_address.property_no = ? ";
    }
    DBCursor my_cursor = new DBCursor(@"__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
    // The SQL text is built at run time, so it is prepared as a dynamic statement in sqlsa before
    // the cursor is opened.
    PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
    if (my_cursor == null)
    {
      my_cursor = new DBCursor(@"__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
    }
    // istr_part1 is bound to the single ? placeholder in the prepared statement.
    PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(@"__DBVARPrefix_my_cursor"), new IPBValue[] { istr_part1 });
    // Fetching continues while SQLCode is 0; end of data or an error both end the loop.
    for (; l_row == 0L;)
    {
      IPBValue[] _arg_0 = { ll_address_id };
      PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, _arg_0);
      ll_address_id = (PBLong)_arg_0[0];
      l_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      if (l_row == 0L)
      {
        ii++;
        // The row that trips this check is still stored below, so an il_limit of 50 keeps 51 ids
        // before the loop stops.
        if (ii > this.il_limit)
        {
          l_row = 1L;
        }
        // ii is 1-based, so ids fill slots 1..ii in fetch order.
        addresses[addresses.Extend((int)ii)] = ll_address_id;
      }
    }
    PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
    // The upper bound is the number of ids kept; with no matches it is 0 and the detail loop is
    // skipped.
    ll_count = PBSystemFunctions.UpperBound(addresses);
    for (ii = 0L; ii < ll_count;)
    {
      ii++;
      ll_partial = (PBLong)addresses[ii];
      IPBValue[] _arg_1 = { ls_hsno, ls_hssuf, ls_street, ls_type, ls_loc, ls_pc, ls_conf, ls_prop_no };
      // This is a single-row select keyed on address_id, and the eight columns land in _arg_1 in
      // the order listed.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,conf_ind,property_no " +
        "     from sr_new_address " +
        "    where address_id = ", " " }, new IPBValue[] { ll_partial }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_partial }, _arg_1, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      ls_hsno = (PBString)_arg_1[0];
      ls_hssuf = (PBString)_arg_1[1];
      ls_street = (PBString)_arg_1[2];
      ls_type = (PBString)_arg_1[3];
      ls_loc = (PBString)_arg_1[4];
      ls_pc = (PBString)_arg_1[5];
      ls_conf = (PBString)_arg_1[6];
      ls_prop_no = (PBString)_arg_1[7];
      l_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // Not found or an error returns at once, so later ids are never processed.
      if (l_row != 0L)
      {
        return;
      }
      // Null parts become empty strings, because concatenating a null string in PowerBuilder
      // yields null and would blank the whole description.
      if (PBSystemFunctions.IsNull(ls_hsno))
      {
        ls_hsno = "";
      }
      if (PBSystemFunctions.IsNull(ls_hssuf))
      {
        ls_hssuf = "";
      }
      if (PBSystemFunctions.IsNull(ls_street))
      {
        ls_street = "";
      }
      if (PBSystemFunctions.IsNull(ls_type))
      {
        ls_type = "";
      }
      if (PBSystemFunctions.IsNull(ls_loc))
      {
        ls_loc = "";
      }
      if (PBSystemFunctions.IsNull(ls_pc))
      {
        ls_pc = "";
      }
      // A missing confidentiality flag counts as "N", and any other value marks the address
      // confidential.
      if (PBSystemFunctions.IsNull(ls_conf) || ls_conf == "")
      {
        ls_conf = "N";
      }
      // lst_search is one instance reused on every pass, and its fields are overwritten here
      // before it is cloned below.
      lst_search.key_id = PBSystemFunctions.String(ll_partial);
      lst_search.result_type = ls_addr_sect;
      lst_search.result_code = "address";
      // When the number and suffix are equal, for example both empty, only one is used.
      if (ls_hsno == ls_hssuf)
      {
        ls_full_addr = ls_hsno;
      }
      else
      {
        ls_full_addr = PBSystemFunctions.Trim(ls_hsno + " " + ls_hssuf);
      }
      // Each part is added after a space and the result trimmed, so empty parts leave no stray
      // spaces: "12", "A", "High", "Street" becomes "12 A High Street".
      ls_full_addr = PBSystemFunctions.Trim(ls_full_addr + " " + ls_street);
      ls_full_addr = PBSystemFunctions.Trim(ls_full_addr + " " + ls_type);
      ls_full_addr = PBSystemFunctions.Trim(ls_full_addr + " " + ls_loc);
      ls_full_addr = PBSystemFunctions.Trim(ls_full_addr + " " + ls_pc);
      if (ls_conf != "N")
      {
        ls_conf_desc = "(Confidential)";
      }
      else
      {
        ls_conf_desc = "";
      }
      ls_full_addr = PBSystemFunctions.Trim(ls_full_addr + " " + ls_conf_desc);
      ls_full_addr = PBSystemFunctions.Trim(ls_full_addr + " (Prop No:" + ls_prop_no + ")");
      // l_row is reused here for the length, which the loop does not depend on.
      l_row = PBSystemFunctions.Len(ls_full_addr);
      if (l_row > 100L)
      {
        // Mid is 1-based, so this keeps characters 1 to 100 and may cut the property number
        // suffix.
        ls_full_addr = PBSystemFunctions.Mid(ls_full_addr, 1L, 100L);
      }
      lst_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_full_addr);
      // New entries go one past the current upper bound, so an empty list gets its first entry at
      // 1.
      ll_upper = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
      ll_upper++;
      // A clone is stored so the next pass can change lst_search without altering entries already
      // in the list.
      ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_upper)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lst_search);
      // Only non-empty property numbers are collected, and duplicates across addresses are kept.
      if (!((PBSystemFunctions.IsNull(ls_prop_no)) || (ls_prop_no == "")))
      {
        ll_uprn = PBSystemFunctions.UpperBound(istr_prop_nos);
        ll_uprn++;
        istr_prop_nos[istr_prop_nos.Extend((int)ll_uprn)] = ls_prop_no;
      }
    }
  }

  /// <summary>
  /// Finds facilities whose facility_no starts with the trimmed istr_search_string. It adds a
  /// result entry for each, shaped like the address entries but with the result code "facility".
  /// </summary>
  [PBFunction("of_get_fac_nos", PBModifier.None, PBFunctionType.Function)]
  public virtual void of_get_fac_nos()
  {
    PBLong l_row = PBLong.DefaultValue; // long
    PBLong ll_fac_id = PBLong.DefaultValue; // long
    PBLong ii = PBLong.DefaultValue; // long
    PBLong ll_count = PBLong.DefaultValue; // long
    PBLong ll_upper = PBLong.DefaultValue; // long
    PBUnboundedLongArray facs = new PBUnboundedLongArray();
    PBLong ll_partial = PBLong.DefaultValue; // long
    PBString ls_fac_addr = PBString.DefaultValue; // string
    PBString ls_full_fac = PBString.DefaultValue; // string
    PBString ls_fac_type = PBString.DefaultValue; // string
    PBString ls_fac_name = PBString.DefaultValue; // string
    PBString ls_fac_desc = PBString.DefaultValue; // string
    PBString ls_fac_act = PBString.DefaultValue; // string
    PBString ls_fac_code = PBString.DefaultValue; // string
    PBString ls_search = PBString.DefaultValue; // string
    c__search_details lst_search = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details)); // c__search_details
    c__st_rs_code_ret st_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret)); // c__st_rs_code_ret

    ls_fac_addr = "Facility";
    // A trailing % makes this a prefix match: " F12 " becomes "F12%".
    ls_search = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_search_string) + "%";
    // The search text is bound as a parameter of the cursor's LIKE clause.
    DBCursor det_csr = new DBCursor(@"__DBVARPrefix_c9", new string[] { "   select distinct facility_id " +
      "   from sr_new_facility " +
      "   where facility_no like ", " " }, new IPBValue[] { ls_search }, c__traveller.GetCurrentApplication().sqlca);
    if (det_csr == null)
    {
      det_csr = new DBCursor(@"__DBVARPrefix_c9", new string[] { "   select distinct facility_id " +
      "   from sr_new_facility " +
      "   where facility_no like ", " " }, new IPBValue[] { ls_search }, c__traveller.GetCurrentApplication().sqlca);
    }
    PBSQL.Open(PBSession.CurrentSession.rtthis, det_csr);
    // The counter and status are reset explicitly before fetching.
    ii = 0L;
    l_row = 0L;
    for (; l_row == 0L;)
    {
      IPBValue[] _arg_0 = { ll_fac_id };
      PBSQL.Fetch(PBSession.CurrentSession.rtthis, det_csr, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, _arg_0);
      ll_fac_id = (PBLong)_arg_0[0];
      l_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      if (l_row == 0L)
      {
        ii++;
        // Unlike the address search, this stops as soon as the count equals il_limit; a limit of
        // 50 keeps exactly 50 ids.
        if (ii == this.il_limit)
        {
          l_row = 1L;
        }
        facs[facs.Extend((int)ii)] = ll_fac_id;
      }
    }
    PBSQL.Close(PBSession.CurrentSession.rtthis, det_csr);
    // With no matching facilities the count is 0 and no entries are added.
    ll_count = PBSystemFunctions.UpperBound(facs);
    for (ii = 0L; ii < ll_count;)
    {
      ii++;
      ll_partial = (PBLong)facs[ii];
      IPBValue[] _arg_1 = { ls_fac_type, ls_fac_name, ls_fac_desc, ls_fac_act, ls_fac_code };
      // This is a single-row select of five columns keyed on facility_id.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select facility_type,facility_name,facility_desc,active_ind,facility_no " +
        "     from sr_new_facility " +
        "    where facility_id = ", " " }, new IPBValue[] { ll_partial }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_partial }, _arg_1, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      ls_fac_type = (PBString)_arg_1[0];
      ls_fac_name = (PBString)_arg_1[1];
      ls_fac_desc = (PBString)_arg_1[2];
      ls_fac_act = (PBString)_arg_1[3];
      ls_fac_code = (PBString)_arg_1[4];
      l_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // Any non-zero SQLCode ends the method, leaving earlier entries in place.
      if (l_row != 0L)
      {
        return;
      }
      // Only the name and description are defaulted. The type goes to the code lookup, and the
      // facility number is concatenated as read.
      if (PBSystemFunctions.IsNull(ls_fac_name))
      {
        ls_fac_name = "";
      }
      if (PBSystemFunctions.IsNull(ls_fac_desc))
      {
        ls_fac_desc = "";
      }
      lst_search.key_id = PBSystemFunctions.String(ll_partial);
      lst_search.result_type = ls_fac_addr;
      lst_search.result_code = "facility";
      // Code number 37, with the facility type as key, selects the description that
      // f_rs_get_code_desc returns to start the display line.
      st_code_ret.s_code_no = 37;
      st_code_ret.s_key1 = ls_fac_type;
      ls_full_fac = c__f_rs_get_code_desc.f_rs_get_code_desc(st_code_ret);
      // Trim removes only the outer spaces, so an empty name turns "Hall" and "Main" into "Hall -
      // - Main".
      ls_full_fac = PBSystemFunctions.Trim(ls_full_fac + " - " + ls_fac_name);
      ls_full_fac = PBSystemFunctions.Trim(ls_full_fac + " - " + ls_fac_desc);
      ls_full_fac = PBSystemFunctions.Trim(ls_full_fac + " (Fac No: " + ls_fac_code + ")");
      l_row = PBSystemFunctions.Len(ls_full_fac);
      // Long descriptions are cut to their first 100 characters before encoding, as in the address
      // search.
      if (l_row > 100L)
      {
        ls_full_fac = PBSystemFunctions.Mid(ls_full_fac, 1L, 100L);
      }
      lst_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_full_fac);
      // The entry is appended after the last existing one, so facility entries follow any address
      // entries already added.
      ll_upper = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
      ll_upper++;
      ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_upper)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lst_search);
    }
  }
}
