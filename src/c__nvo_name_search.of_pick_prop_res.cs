/*
 * Finds property records that match an address held in a help structure and returns them as a
 * property list. It first reads the property-system code from the parameters table. When cloud
 * settings are on, the whole lookup is handed to the cloud helper object. Otherwise the method
 * connects to the property database and uses the code letter to pick one of several SQL dialects
 * and table layouts. It builds a query string for that dialect and walks a cursor over it,
 * appending one detail entry per fetched row. Several things are shared instance state that
 * earlier calls can leave set: the connect status in il_prop_connect, the transactions
 * proptransobj and proptransobj2, and the cloud flags.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__nvo_name_search : PBNonVisualObject
{
  /// <summary>
  /// Returns a freshly created property list and never the caller's structure. The list stays empty
  /// when nothing matches, when the cloud helper is not valid, or when the code letter matches none
  /// of the branches below.
  /// </summary>
  [PBFunction("of_pick_prop_res", PBModifier.Public, PBFunctionType.Function)]
  public virtual c__property_list of_pick_prop_res(c__st_rs_addr_help a_addr_help)
  {
    // Numeric columns fetched from the property databases. Most of them are read back from each
    // row and only some end up in the returned details.
    PBLong ll_house = PBLong.DefaultValue;
    PBLong ll_unit = PBLong.DefaultValue;
    PBLong ll_property_key = PBLong.DefaultValue;
    PBLong ll_house_end = PBLong.DefaultValue;
    // Running count of detail entries added so far. Each branch increments it before extending the
    // array, so it always equals the number of entries in property_dets.
    PBLong ll_count = PBLong.DefaultValue;
    PBLong ll_address_ctr = PBLong.DefaultValue;
    PBLong ll_property_no = PBLong.DefaultValue;
    PBLong ll_address_id = PBLong.DefaultValue;
    PBLong ll_assess_no = PBLong.DefaultValue;
    PBLong ll_end_no = PBLong.DefaultValue;
    // The house number being searched for, taken from either the plain or the alternate address
    // fields. Every branch echoes it into house_number and uses it to filter the query.
    PBInt li_house_no = PBInt.DefaultValue;
    // Holds the assessment identifier that the G branch fetches as a decimal column. Its string
    // form is then shaped into a property number according to the customer setting.
    PBDecimal ldc_assess_id = new PBDecimal(new Decimal(0), 6);
    PBString ls_street = PBString.DefaultValue;
    PBString ls_type = PBString.DefaultValue;
    PBString ls_locality = PBString.DefaultValue;
    // General scratch string. Depending on the branch it holds a LIKE pattern for the street or
    // the lot text looked up for the address description.
    PBString ls_work = PBString.DefaultValue;
    // Code letter read from the parameters table. It decides whether a connection is attempted and
    // which SQL dialect and tables are queried.
    PBString ls_sys_property = PBString.DefaultValue;
    // Upper-case LIKE pattern for the street, built only in the B and D branches.
    PBString ls_street_like = PBString.DefaultValue;
    PBString ls_sql = PBString.DefaultValue;
    PBString ls_address = PBString.DefaultValue;
    PBString ls_property_no = PBString.DefaultValue;
    PBString ls_unit = PBString.DefaultValue;
    PBString ls_suffix = PBString.DefaultValue;
    PBString ls_db_street = PBString.DefaultValue;
    PBString ls_suburb = PBString.DefaultValue;
    PBString ls_assessment = PBString.DefaultValue;
    PBString ls_house_sfx = PBString.DefaultValue;
    PBString ls_legal_desc = PBString.DefaultValue;
    PBString ls_house_alpha = PBString.DefaultValue;
    PBString ls_postcode = PBString.DefaultValue;
    PBString ls_prop_type = PBString.DefaultValue;
    PBString ls_rate_analysis = PBString.DefaultValue;
    PBString ls_prop_status = PBString.DefaultValue;
    PBString ls_house = PBString.DefaultValue;
    PBString ls_prefix = PBString.DefaultValue;
    PBString ls_db_house = PBString.DefaultValue;
    PBString ls_db_type = PBString.DefaultValue;
    PBString ls_unit_alpha = PBString.DefaultValue;
    PBString ls_end_alpha = PBString.DefaultValue;
    PBString ls_customer = PBString.DefaultValue;
    PBString ls_assess_status = PBString.DefaultValue;
    PBString ls_street_pattern = PBString.DefaultValue;
    PBString ls_street_name = PBString.DefaultValue;
    PBString ls_house_from = PBString.DefaultValue;
    PBString ls_house_to = PBString.DefaultValue;
    // Set per row in the P branch from the exclusion list that of_stack_excludes loads.
    PBBoolean lb_excluded = PBBoolean.DefaultValue;
    // Holds a clone of the caller's address structure, so the address fields are read from a
    // separate copy.
    c__st_rs_addr_help lstr_addr_help = (c__st_rs_addr_help) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_addr_help));
    // The list returned to the caller. It is either replaced wholesale by the cloud result or
    // grown one entry at a time by the branch loops.
    c__property_list lnv_property_list = (c__property_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__property_list));
    // Receives the status of whichever connect call runs. Only the first connect feeds
    // il_prop_connect.
    c__db_connection_result lnv_connect_result = (c__db_connection_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__db_connection_result));
    // Each code letter has its own cursor, and only the cursor of the chosen branch is ever
    // created, opened and closed.
    DBCursor cursor_c1 = null;
    DBCursor cursor_c2 = null;
    DBCursor cursor_c3 = null;
    DBCursor cursor_c4 = null;
    DBCursor cursor_c5 = null;
    DBCursor cursor_c6 = null;
    DBCursor cursor_c7 = null;
    DBCursor cursor_c8 = null;
    DBCursor cursor_c9 = null;
    // Points at the detail entry most recently added to the list, and is reassigned on every
    // fetched row.
    c__property_details lstr_detail = null;
    // The clone is the source for the address fields, while the cloud call further down is still
    // passed the original argument.
    lstr_addr_help = (c__st_rs_addr_help) PBSystemFunctions.PBClone((PBPowerObject) a_addr_help);
    // Refreshes istr_cloud_enabled, istr_cloud_url and the related fields before they are tested
    // just below.
    this.of_check_cloud_settings();
    // The cloud helper is created lazily and only when it is not already valid, so one instance is
    // reused across calls on the same object.
    if (this.istr_cloud_enabled == new PBString("Y") && !PBSystemFunctions.IsValid(this.invo_zenlebex))
      this.invo_zenlebex = (c__nvo_zenlebex) base.CreateInstance(typeof (c__nvo_zenlebex));
    // The next steps run a single-column, single-value select of the property-system code through
    // the application's default transaction.
    PBSession currentSession = PBSession.CurrentSession;
    IPBValue[] selectValues = new IPBValue[1];
    // PowerBuilder embedded-SQL style: the select writes into this value array, and the result is
    // copied back into ls_sys_property once the call returns.
    selectValues[0] = ls_sys_property;
    string[] sqlFragments = new string[1]
    {
      "select sys_property     from sr_parameters "
    };
    DBStatement statement = new DBStatement(sqlFragments, null);
    DBOutputVarInfo[] outputBindArg = new DBOutputVarInfo[1];
    outputBindArg[0] = new DBOutputVarInfo(false);
    DBStatement dbDynamicStatement = new DBStatement(statement, outputBindArg);
    PBDataType[] dataTypes = new PBDataType[1]
    {
      PBDataType.String
    };
    // Runs on the application-wide sqlca and not on proptransobj, so this read does not depend on
    // the property-system connection that is made later.
    PBSQL.Select(currentSession.rtthis, dbDynamicStatement, null, selectValues, dataTypes, c__traveller.GetCurrentApplication().sqlca);
    ls_sys_property = (PBString) selectValues[0];
    // Cloud path: the result comes entirely from uf_get_property, and no local query runs. If the
    // helper is not valid, the empty list created above is returned.
    if ((bool) (this.istr_cloud_enabled == new PBString("Y")))
    {
      // The returned list is cloned, so the list handed back does not share its instance with the
      // helper.
      if ((bool) (PBSystemFunctions.IsValid(this.invo_zenlebex) == new PBBoolean(true)))
        lnv_property_list = (c__property_list) PBSystemFunctions.PBClone((PBPowerObject) this.invo_zenlebex.uf_get_property(new PBString("merit_user"), ls_sys_property, this.istr_cloud_url, this.istr_ra_data, this.istr_pt_data, a_addr_help));
    }
    else
    {
      // A non-zero alternate house number selects the alternate address set, and a zero selects
      // the plain set. For example, s_l_house_no 12 means s_l_street, s_l_type and s_l_locality
      // are searched.
      li_house_no = lstr_addr_help.s_l_house_no;
      // Only an exact zero counts here. A zero alternate number switches the search to the plain
      // house number and the plain street, type and locality.
      if ((bool) (li_house_no == new PBInt(0)))
      {
        li_house_no = lstr_addr_help.s_house_no;
        ls_street = lstr_addr_help.s_street;
        ls_type = lstr_addr_help.s_type;
        ls_locality = lstr_addr_help.s_locality;
      }
      else
      {
        // The alternate branch takes house number, street, type and locality all from the
        // alternate set, so the four values always come from the same set.
        li_house_no = lstr_addr_help.s_l_house_no;
        ls_street = lstr_addr_help.s_l_street;
        ls_type = lstr_addr_help.s_l_type;
        ls_locality = lstr_addr_help.s_l_locality;
      }
      // A connection is attempted only when the code is non-null, non-empty and not NONE in any
      // letter case. Otherwise il_prop_connect keeps whatever value it already held on this
      // object.
      if ((bool) !(PBSystemFunctions.IsNull((PBAny) ls_sys_property) | ls_sys_property == new PBString("") | PBSystemFunctions.Upper(ls_sys_property) == new PBString("NONE")))
      {
        // of_connect_prop_sys opens the primary property transaction used by most branches below.
        // A ws_status of zero is what lets the queries run.
        lnv_connect_result = (c__db_connection_result) PBSystemFunctions.PBClone((PBPowerObject) this.of_connect_prop_sys());
        this.il_prop_connect = lnv_connect_result.ws_status;
      }
      // A zero status means connected and leads into the code-letter dispatch. Any other status
      // falls through to the single fallback entry at the end.
      if ((bool) (this.il_prop_connect == (PBLong) new PBInt(0)))
      {
        // Keeps the street as the user typed it for the detail entries and the address-exists
        // check. Only the copy used inside SQL literals gets its quotes doubled.
        ls_street_name = ls_street;
        // Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        // O'Brien becomes O''Brien. Locality and type keep these doubled forms in the detail
        // entries as well.
        ls_locality = c__f_global_replace.f_global_replace(ls_locality, new PBString("'"), new PBString("''"));
        ls_type = c__f_global_replace.f_global_replace(ls_type, new PBString("'"), new PBString("''"));
        ls_street = c__f_global_replace.f_global_replace(ls_street, new PBString("'"), new PBString("''"));
        // B and D both read the same kind of property database, through different table layouts,
        // and they share the pattern-building steps that follow.
        if ((bool) (ls_sys_property == new PBString("B")) || (bool) (ls_sys_property == new PBString("D")))
        {
          // Opens the second transaction, proptransobj2, which the B branch needs for its lot
          // lookup.
          lnv_connect_result = (c__db_connection_result) PBSystemFunctions.PBClone((PBPowerObject) this.of_connect_prop_sys2());
          // A null house number is set to zero so that the non-zero tests below treat it as no
          // house filter.
          if ((bool) PBSystemFunctions.IsNull((PBAny) li_house_no))
            li_house_no = new PBInt(0);
          // A type that is null, a lone hyphen or blank counts as no type and is stored as empty.
          // The street pattern is then just the upper-case street plus % (or % alone when there is
          // no street). For example, Main gives MAIN%.
          if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString("")))
          {
            ls_type = new PBString("");
            if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_street) | ls_street == new PBString("")))
              ls_street_like = new PBString("%");
            else
              ls_street_like = PBSystemFunctions.Upper(ls_street) + new PBString("%");
          }
          else if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_street) | ls_street == new PBString("")))
            ls_street_like = new PBString("%") + PBSystemFunctions.Upper(ls_type) + new PBString("%");
          else
            ls_street_like = PBSystemFunctions.Upper(ls_street) + new PBString(" ") + PBSystemFunctions.Upper(ls_type) + new PBString("%");
          // B queries a single property table for properties with status C or P.
          if ((bool) (ls_sys_property == new PBString("B")))
          {
            // The trailing AND lets each optional filter appended afterwards start a new condition
            // without any extra joining logic.
            ls_sql = new PBString("SELECT address,lots,tpklpaprop,assessment,house,housesfx,house_end,unit,street,suburb,property_key FROM infodbo.property WHERE status in ('C','P') AND ");
            // The house filter is added only for a non-zero number, so a search without one
            // returns every property on the street.
            if ((bool) (li_house_no != new PBInt(0)))
              ls_sql = ls_sql + new PBString(" (house = ") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(" ) AND ");
            // The locality is matched as a prefix through its trailing %, and the street is
            // matched with the pattern built above.
            ls_sql = ls_sql + new PBString("Upper(suburb) like '") + ls_locality + new PBString("%' AND ") + new PBString("Upper(street) like '") + ls_street_like + new PBString("'");
            // The cursor is tied to the dynamic staging area sqlsa, and Prepare binds that staging
            // area to the SQL text and the proptransobj transaction. Prepare must come before
            // Open.
            cursor_c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
            PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c1);
            // Fetch-first loop: every pass fetches one row and processes it only while SQLCode is
            // 0. The loop stops once SQLCode turns non-zero, which in PowerBuilder is 100 at the
            // end of the rows or negative on an error.
            do
            {
              // Clears the property number before each fetch, so a row whose fetch fails does not
              // begin with the previous row's number.
              ls_property_no = new PBString("");
              // Position-for-position match with the SELECT list: address, lots, tpklpaprop,
              // assessment, house, housesfx, house_end, unit, street, suburb and property_key. A
              // column added to the query needs an entry here, in the types array and in the
              // read-back.
              IPBValue[] fetchValues = new IPBValue[11]
              {
                ls_address,
                ls_legal_desc,
                ls_property_no,
                ls_assessment,
                ll_house,
                ls_house_sfx,
                ll_house_end,
                ll_unit,
                ls_db_street,
                ls_suburb,
                ll_property_key
              };
              DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[11];
              for (int index = 0; index < fetchOutputs.Length; ++index)
                fetchOutputs[index] = new DBOutputVarInfo(false);
              // Declared types must agree with the bind variables. House, house_end, unit and
              // property_key are Long, and the other columns are strings.
              PBDataType[] fetchTypes = new PBDataType[11]
              {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.Long,
                PBDataType.String,
                PBDataType.Long,
                PBDataType.Long,
                PBDataType.String,
                PBDataType.String,
                PBDataType.Long
              };
              // The Fetch call fills fetchValues in place, and the values are then copied back
              // into the typed locals in the same order.
              PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c1, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
              ls_address = (PBString) fetchValues[0];
              ls_legal_desc = (PBString) fetchValues[1];
              ls_property_no = (PBString) fetchValues[2];
              ls_assessment = (PBString) fetchValues[3];
              ll_house = (PBLong) fetchValues[4];
              ls_house_sfx = (PBString) fetchValues[5];
              ll_house_end = (PBLong) fetchValues[6];
              ll_unit = (PBLong) fetchValues[7];
              ls_db_street = (PBString) fetchValues[8];
              ls_suburb = (PBString) fetchValues[9];
              ll_property_key = (PBLong) fetchValues[10];
              // Rows are processed only on a successful fetch. The final pass, which ends with
              // SQLCode 100, adds nothing.
              if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
              {
                // A null suffix is made empty before it is passed to of_build_suffix.
                if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_house_sfx) == new PBBoolean(true)))
                  ls_house_sfx = new PBString("");
                // The suffix is built from the searched house number together with this row's
                // suffix and unit, with the unit converted to text first.
                ls_suffix = this.of_build_suffix((PBLong) li_house_no, ls_house_sfx, PBSystemFunctions.String((PBAny) ll_unit), ls_sys_property);
                // Increments the count first and then extends the array to that size, so the new
                // entry is element ll_count, counted from 1.
                ll_count++;
                lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
                // House number, type, street name and locality echo the search input and not this
                // row's address columns. Legal description, assessment and property number come
                // from the row.
                lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
                lstr_detail.house_suffix = ls_suffix;
                lstr_detail.street_type = ls_type;
                lstr_detail.street_name = ls_street_name;
                lstr_detail.locality = ls_locality;
                lstr_detail.legal_description = ls_legal_desc;
                lstr_detail.assessment_no = ls_assessment;
                lstr_detail.property_no = ls_property_no;
                // For a search with no house number and a row with a property number, the lot text
                // is looked up for use as the address description.
                if ((bool) ((PBSystemFunctions.IsNull((PBAny) li_house_no) | li_house_no == new PBInt(0)) & ls_property_no != new PBString("")))
                {
                  IPBValue[] lotValues = new IPBValue[1]
                  {
                    ls_work
                  };
                  // The two fragments surround one bound parameter, so the property number is
                  // passed as a bind value instead of being pasted into the SQL text.
                  string[] lotFragments = new string[2]
                  {
                    "select lot     from Property    where TPKLPAPROP = ",
                    "    "
                  };
                  DBStatement lotStatement = new DBStatement(lotFragments, new IPBValue[1]
                  {
                    ls_property_no
                  });
                  DBOutputVarInfo[] lotOutputs = new DBOutputVarInfo[1]
                  {
                    new DBOutputVarInfo(false)
                  };
                  IPBValue[] lotBinds = new IPBValue[1]
                  {
                    ls_property_no
                  };
                  PBDataType[] lotTypes = new PBDataType[1]
                  {
                    PBDataType.String
                  };
                  // Runs on proptransobj2, the transaction that of_connect_prop_sys2 opened
                  // earlier in this branch, so the open cursor on proptransobj is left untouched.
                  PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lotStatement, lotOutputs), lotBinds, lotValues, lotTypes, this.proptransobj2);
                  ls_work = (PBString) lotValues[0];
                  // A lot lookup that finds nothing or returns null leaves an empty string, so the
                  // address description is not null after a lookup.
                  if ((bool) PBSystemFunctions.IsNull((PBAny) ls_work))
                    ls_work = new PBString("");
                }
                lstr_detail.address_description = ls_work;
                // Looks up or resolves the address id for this candidate. The address counter is
                // passed as 0 because this layout has none.
                ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, (PBLong) new PBInt(0), ls_sys_property);
                lstr_detail.address_id = ll_address_id;
              }
            }
            while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
            // The cursor is closed only after the loop has ended because SQLCode went non-zero.
            PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c1);
          }
          else
          {
            // D joins address, street, suburb, the address-to-property link and property, and
            // keeps only properties with status C or P. One row comes back for each address linked
            // to a property.
            ls_sql = new PBString("SELECT p.FMTADDRESS as address,p.DESCR as lots,p.tpklpaprop as tpklpaprop,a.strhousnum as house,a.strunitnum as unit,")
              + new PBString("a.strhoussfx as suffix, a.endhousnum as endhouseno, s.streetname as street,l.suburbname as suburb FROM lpaaddr a ")
              + new PBString("inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT  ")
              + new PBString("inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR ")
              + new PBString("inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR ")
              + new PBString("inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P') ")
              + new PBString("WHERE ");
            // As in B, the house filter applies only to a non-zero number, here against the
            // address table's house number column.
            if ((bool) (li_house_no != new PBInt(0)))
              ls_sql = ls_sql + new PBString(" (a.strhousnum = ") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(" ) AND ");
            // Unlike B, no % is appended to the locality, so it only matches a whole suburb name
            // unless the input itself contains wildcards.
            ls_sql = ls_sql + new PBString("Upper(l.SUBURBNAME) like '") + ls_locality + new PBString("' AND ") + new PBString("Upper(s.streetname) like '") + ls_street_like + new PBString("'");
            cursor_c2 = new DBCursor("__DBVARPrefix_c2", c__traveller.GetCurrentApplication().sqlsa);
            PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c2);
            do
            {
              // The order differs from B: unit comes before suffix, and there is no assessment
              // column. The three arrays and the read-back must keep this order: address, lots,
              // tpklpaprop, house, unit, suffix, endhouseno, street, suburb.
              IPBValue[] fetchValues = new IPBValue[9]
              {
                ls_address,
                ls_legal_desc,
                ls_property_no,
                ll_house,
                ll_unit,
                ls_house_sfx,
                ll_house_end,
                ls_db_street,
                ls_suburb
              };
              DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[9];
              for (int index = 0; index < fetchOutputs.Length; ++index)
                fetchOutputs[index] = new DBOutputVarInfo(false);
              PBDataType[] fetchTypes = new PBDataType[9]
              {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.Long,
                PBDataType.Long,
                PBDataType.String,
                PBDataType.Long,
                PBDataType.String,
                PBDataType.String
              };
              PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c2, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
              ls_address = (PBString) fetchValues[0];
              ls_legal_desc = (PBString) fetchValues[1];
              ls_property_no = (PBString) fetchValues[2];
              ll_house = (PBLong) fetchValues[3];
              ll_unit = (PBLong) fetchValues[4];
              ls_house_sfx = (PBString) fetchValues[5];
              ll_house_end = (PBLong) fetchValues[6];
              ls_db_street = (PBString) fetchValues[7];
              ls_suburb = (PBString) fetchValues[8];
              if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
              {
                // Unlike B, a null suffix is not emptied before of_build_suffix is called in this
                // branch.
                ls_suffix = this.of_build_suffix((PBLong) li_house_no, ls_house_sfx, PBSystemFunctions.String((PBAny) ll_unit), ls_sys_property);
                ll_count++;
                lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
                lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
                lstr_detail.house_suffix = ls_suffix;
                lstr_detail.street_type = ls_type;
                lstr_detail.street_name = ls_street_name;
                lstr_detail.locality = ls_locality;
                lstr_detail.legal_description = ls_legal_desc;
                lstr_detail.assessment_no = ls_assessment;
                lstr_detail.property_no = ls_property_no;
                // Same address-exists check as B, with no address counter.
                ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, (PBLong) new PBInt(0), ls_sys_property);
                lstr_detail.address_id = ll_address_id;
              }
            }
            while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
            PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c2);
          }
        }
        else if ((bool) (ls_sys_property == new PBString("P")))
        {
          // P uses the second transaction for its main cursor, so the loop below tests
          // proptransobj2.SQLCode and not proptransobj's.
          lnv_connect_result = (c__db_connection_result) PBSystemFunctions.PBClone((PBPowerObject) this.of_connect_prop_sys2());
          // Loads the exclusion list that of_chk_if_excluded reads inside the loop, so it must run
          // before the cursor is fetched.
          this.of_stack_excludes();
          // The street pattern is the street plus % or, with a type, the street, a space, the
          // type's first letter and %. For example, Main and Road give Main R%.
          if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString("")))
            ls_work = ls_street + new PBString("%");
          else
            ls_work = ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, (PBLong) new PBInt(1), (PBLong) new PBInt(1)) + new PBString("%");
          // Upper-cased because the query compares the locality for exact equality.
          ls_locality = PBSystemFunctions.Upper(ls_locality);
          // The house number is always filtered here, even when it is zero. Only addresses linked
          // to a property with status C or F are returned.
          ls_sql = new PBString("SELECT nucaddress.house_no, ")
            + new PBString("nucstreet.street_name, ")
            + new PBString("nuclocality.locality_name, ")
            + new PBString("nuclocality.postcode, ")
            + new PBString("nucaddress.property_no, ")
            + new PBString("nucproperty.property_type_desc, ")
            + new PBString("nucproperty.rate_analysis_desc, ")
            + new PBString("nucproperty.status, ")
            + new PBString("nucproperty.assessment_no, ")
            + new PBString("nucproperty.override_legal_description, ")
            + new PBString("nucaddress.address_ctr ")
            + new PBString("FROM nucaddress LEFT OUTER JOIN nucproperty ON nucaddress.property_no = nucproperty.property_no, ")
            + new PBString("nuclocality, ")
            + new PBString("nucstreet ")
            + new PBString("WHERE ( nuclocality.locality_ctr = nucstreet.locality_ctr ) and  ")
            + new PBString("( nucaddress.street_no = nucstreet.street_no ) and  ")
            + new PBString("( ( nucaddress.house_no = ") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(") AND ")
            + new PBString("( nucstreet.street_name like '") + ls_work + new PBString("') AND ")
            + new PBString("( nuclocality.locality_name = '") + ls_locality + new PBString("') AND ")
            + new PBString("( nucaddress.property_no > 0 ) AND  ")
            + new PBString("( nucproperty.status in ('C',  'F') ) )  ");
          cursor_c3 = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
          // Prepared against proptransobj2, which of_connect_prop_sys2 opened just above.
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj2);
          PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c3);
          do
          {
            // Order must match the SELECT: house, street, locality, postcode, property_no, type,
            // rate analysis, status, assessment, legal description and address_ctr.
            IPBValue[] fetchValues = new IPBValue[11]
            {
              ll_house,
              ls_db_street,
              ls_suburb,
              ls_postcode,
              ll_property_no,
              ls_prop_type,
              ls_rate_analysis,
              ls_prop_status,
              ls_assessment,
              ls_legal_desc,
              ll_address_ctr
            };
            DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[11];
            for (int index = 0; index < fetchOutputs.Length; ++index)
              fetchOutputs[index] = new DBOutputVarInfo(false);
            PBDataType[] fetchTypes = new PBDataType[11]
            {
              PBDataType.Long,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.Long,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.Long
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c3, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
            ll_house = (PBLong) fetchValues[0];
            ls_db_street = (PBString) fetchValues[1];
            ls_suburb = (PBString) fetchValues[2];
            ls_postcode = (PBString) fetchValues[3];
            ll_property_no = (PBLong) fetchValues[4];
            ls_prop_type = (PBString) fetchValues[5];
            ls_rate_analysis = (PBString) fetchValues[6];
            ls_prop_status = (PBString) fetchValues[7];
            ls_assessment = (PBString) fetchValues[8];
            ls_legal_desc = (PBString) fetchValues[9];
            ll_address_ctr = (PBLong) fetchValues[10];
            if ((bool) (this.proptransobj2.SQLCode == (PBLong) new PBInt(0)))
            {
              // Excluded address counters are skipped. In a do-while, continue jumps to the
              // condition, which is still true after a good fetch, so the next row is fetched
              // without adding an entry.
              lb_excluded = this.of_chk_if_excluded(ll_address_ctr);
              if ((bool) lb_excluded)
                continue;
              // A missing legal description is filled in by of_set_legal_desc from the property
              // number.
              if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_legal_desc) | ls_legal_desc == new PBString("")))
                ls_legal_desc = this.of_set_legal_desc(PBSystemFunctions.String((PBAny) ll_property_no));
              // In this branch the suffix comes from of_proclaim_get_suffix for the property and
              // not from the row's columns.
              ls_suffix = this.of_proclaim_get_suffix(PBSystemFunctions.String((PBAny) ll_property_no));
              ll_count++;
              lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
              lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
              lstr_detail.house_suffix = ls_suffix;
              lstr_detail.street_type = ls_type;
              lstr_detail.street_name = ls_street_name;
              lstr_detail.locality = ls_locality;
              lstr_detail.legal_description = ls_legal_desc;
              lstr_detail.assessment_no = ls_assessment;
              // The numeric property number is stored as text, while the address counter is kept
              // as a number for later use.
              lstr_detail.property_no = PBSystemFunctions.String((PBAny) ll_property_no);
              lstr_detail.rate_analysis = ls_rate_analysis;
              lstr_detail.prop_type = ls_prop_type;
              lstr_detail.postcode = ls_postcode;
              lstr_detail.address_ctr = ll_address_ctr;
              // The query returns only status C or F, so each entry is labelled Current or Future.
              if ((bool) (ls_prop_status == new PBString("C")))
                lstr_detail.status = new PBString("Current");
              else if ((bool) (ls_prop_status == new PBString("F")))
                lstr_detail.status = new PBString("Future");
              // P is the only branch that passes the real address counter to the address-exists
              // check. The other branches pass 0.
              ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, ll_address_ctr, ls_sys_property);
              lstr_detail.address_id = ll_address_id;
            }
          }
          while ((bool) !(this.proptransobj2.SQLCode != (PBLong) new PBInt(0)));
          PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c3);
        }
        else if ((bool) (ls_sys_property == new PBString("A")))
        {
          // A uses exact equality on all four address parts. The house number is compared as text,
          // and the type is not normalised, so a lone hyphen is searched literally.
          ls_house = PBSystemFunctions.String((PBAny) li_house_no);
          ls_sql = new PBString("SELECT merit_properties.prefix, ")
            + new PBString("merit_properties.unit, ")
            + new PBString("merit_properties.house, ")
            + new PBString("merit_properties.suffix, ")
            + new PBString("merit_properties.street, ")
            + new PBString("merit_properties.street_type, ")
            + new PBString("merit_properties.suburb, ")
            + new PBString("merit_properties.postcode, ")
            + new PBString("merit_properties.property_no, ")
            + new PBString("merit_properties.property_title, ")
            + new PBString("merit_properties.lot_no ")
            + new PBString("FROM merit_properties ")
            + new PBString("WHERE (merit_properties.house = '") + ls_house + new PBString("')")
            + new PBString(" AND (merit_properties.street = '") + ls_street + new PBString("')")
            + new PBString(" AND (merit_properties.street_type = '") + ls_type + new PBString("')")
            + new PBString(" AND (merit_properties.suburb = '") + ls_locality + new PBString("')");
          // A needs no second connection and reads everything through proptransobj.
          cursor_c4 = new DBCursor("__DBVARPrefix_c4", c__traveller.GetCurrentApplication().sqlsa);
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
          PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c4);
          do
          {
            IPBValue[] fetchValues = new IPBValue[11]
            {
              ls_prefix,
              ls_unit,
              ls_db_house,
              ls_suffix,
              ls_db_street,
              ls_db_type,
              ls_suburb,
              ls_postcode,
              ls_property_no,
              ls_legal_desc,
              ls_assessment
            };
            DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[11];
            for (int index = 0; index < fetchOutputs.Length; ++index)
              fetchOutputs[index] = new DBOutputVarInfo(false);
            // All 11 columns are fetched as strings, including the house and unit numbers.
            PBDataType[] fetchTypes = new PBDataType[11];
            for (int index = 0; index < fetchTypes.Length; ++index)
              fetchTypes[index] = PBDataType.String;
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c4, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
            ls_prefix = (PBString) fetchValues[0];
            ls_unit = (PBString) fetchValues[1];
            ls_db_house = (PBString) fetchValues[2];
            ls_suffix = (PBString) fetchValues[3];
            ls_db_street = (PBString) fetchValues[4];
            ls_db_type = (PBString) fetchValues[5];
            ls_suburb = (PBString) fetchValues[6];
            ls_postcode = (PBString) fetchValues[7];
            ls_property_no = (PBString) fetchValues[8];
            ls_legal_desc = (PBString) fetchValues[9];
            ls_assessment = (PBString) fetchValues[10];
            if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
            {
              // The suffix is taken straight from the row's suffix column, and the postcode is
              // stored as well.
              ll_count++;
              lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
              lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
              lstr_detail.house_suffix = ls_suffix;
              lstr_detail.street_type = ls_type;
              lstr_detail.street_name = ls_street_name;
              lstr_detail.locality = ls_locality;
              lstr_detail.legal_description = ls_legal_desc;
              lstr_detail.assessment_no = ls_assessment;
              lstr_detail.property_no = ls_property_no;
              lstr_detail.postcode = ls_postcode;
              // The fetched property number string is passed on to the address-exists check as it
              // is.
              ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, (PBLong) new PBInt(0), ls_sys_property);
              lstr_detail.address_id = ll_address_id;
            }
          }
          while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
          PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c4);
        }
        else if ((bool) (ls_sys_property == new PBString("V")) || (bool) (ls_sys_property == new PBString("W")))
        {
          // V and W share one query that joins parcel address, parcel and suburb rows. Only
          // parcels flagged R are kept, and street, type and suburb are matched as upper-case
          // prefixes.
          ls_sql = new PBString(" SELECT auprstad.pcl_num, ")
            + new PBString("auprstad.pcl_unt, ")
            + new PBString("auprstad.unt_alp, ")
            + new PBString("auprstad.hou_num, ")
            + new PBString("auprstad.hou_alp, ")
            + new PBString("auprstad.hou_end, ")
            + new PBString("auprstad.end_alp, ")
            + new PBString("auprstad.str_nme, ")
            + new PBString("auprstad.str_typ, ")
            + new PBString("auprstad.sbr_nme, ")
            + new PBString("ausrsubr.pst_cde, ")
            + new PBString("auprparc.ass_num, ")
            + new PBString("auprparc.fmt_ttl ")
            + new PBString("FROM auprstad, ")
            + new PBString("auprparc, ")
            + new PBString("ausrsubr ")
            + new PBString("WHERE ( auprstad.pcl_num = auprparc.pcl_num ) and ")
            + new PBString("( auprstad.sbr_nme = ausrsubr.sbr_nme ) and ")
            + new PBString("( ( auprstad.hou_num = ") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(") AND ")
            + new PBString("( upper(auprstad.str_nme) like '") + PBSystemFunctions.Upper(ls_street) + new PBString("%') AND ")
            + new PBString("( upper(auprstad.str_typ) like '") + PBSystemFunctions.Upper(ls_type) + new PBString("%' ) AND ")
            + new PBString("( upper(auprstad.sbr_nme) like '") + PBSystemFunctions.Upper(ls_locality) + new PBString("%') AND ")
            + new PBString("( auprparc.pcl_flg = 'R' ) )");
          // Prepared and fetched on proptransobj, like most branches.
          cursor_c5 = new DBCursor("__DBVARPrefix_c5", c__traveller.GetCurrentApplication().sqlsa);
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
          PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c5);
          do
          {
            // Order must match the SELECT: parcel, unit, unit alpha, house, house alpha, end
            // number, end alpha, street, type, suburb, postcode, assessment number and formatted
            // title.
            IPBValue[] fetchValues = new IPBValue[13]
            {
              ll_property_no,
              ll_unit,
              ls_unit_alpha,
              ll_house,
              ls_house_alpha,
              ll_end_no,
              ls_end_alpha,
              ls_db_street,
              ls_db_type,
              ls_suburb,
              ls_postcode,
              ll_assess_no,
              ls_legal_desc
            };
            DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[13];
            for (int index = 0; index < fetchOutputs.Length; ++index)
              fetchOutputs[index] = new DBOutputVarInfo(false);
            PBDataType[] fetchTypes = new PBDataType[13]
            {
              PBDataType.Long,
              PBDataType.Long,
              PBDataType.String,
              PBDataType.Long,
              PBDataType.String,
              PBDataType.Long,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.Long,
              PBDataType.String
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c5, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
            ll_property_no = (PBLong) fetchValues[0];
            ll_unit = (PBLong) fetchValues[1];
            ls_unit_alpha = (PBString) fetchValues[2];
            ll_house = (PBLong) fetchValues[3];
            ls_house_alpha = (PBString) fetchValues[4];
            ll_end_no = (PBLong) fetchValues[5];
            ls_end_alpha = (PBString) fetchValues[6];
            ls_db_street = (PBString) fetchValues[7];
            ls_db_type = (PBString) fetchValues[8];
            ls_suburb = (PBString) fetchValues[9];
            ls_postcode = (PBString) fetchValues[10];
            ll_assess_no = (PBLong) fetchValues[11];
            ls_legal_desc = (PBString) fetchValues[12];
            if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
            {
              // Null end and house numbers become 0 and a null house alpha becomes empty, so the
              // suffix test below compares real values.
              if ((bool) PBSystemFunctions.IsNull((PBAny) ll_end_no))
                ll_end_no = (PBLong) new PBInt(0);
              if ((bool) PBSystemFunctions.IsNull((PBAny) ll_house))
                ll_house = (PBLong) new PBInt(0);
              if ((bool) PBSystemFunctions.IsNull((PBAny) ls_house_alpha))
                ls_house_alpha = new PBString("");
              // A house range with no letter becomes a hyphen and the end number, otherwise the
              // house letter is used. For example, house 12 to 14 gives -14, and 12A gives A.
              if ((bool) (ls_house_alpha == new PBString("") & ll_end_no != (PBLong) new PBInt(0) & ll_house != (PBLong) new PBInt(0)))
                ls_suffix = new PBString("-") + PBSystemFunctions.String((PBAny) ll_end_no);
              else
                ls_suffix = ls_house_alpha;
              // For W the assessment number takes the place of the parcel number. It therefore
              // serves as both the stored property number and the key passed to the address-exists
              // check.
              if ((bool) (ls_sys_property == new PBString("W")))
                ll_property_no = ll_assess_no;
              ll_count++;
              lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
              lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
              lstr_detail.house_suffix = ls_suffix;
              lstr_detail.street_type = ls_type;
              lstr_detail.street_name = ls_street_name;
              lstr_detail.locality = ls_locality;
              lstr_detail.legal_description = ls_legal_desc;
              // Assessment and property numbers are stored as text converted from the fetched Long
              // values.
              lstr_detail.assessment_no = PBSystemFunctions.String((PBAny) ll_assess_no);
              lstr_detail.property_no = PBSystemFunctions.String((PBAny) ll_property_no);
              lstr_detail.postcode = ls_postcode;
              ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, PBSystemFunctions.String((PBAny) ll_property_no), (PBLong) new PBInt(0), ls_sys_property);
              lstr_detail.address_id = ll_address_id;
            }
          }
          while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
          PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c5);
        }
        else if ((bool) (ls_sys_property == new PBString("G")))
        {
          // The customer name from the APPLICATION section of the ini file, defaulting to empty,
          // decides how the property number is formatted further down.
          ls_customer = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));
          // A house number is written before the street inside the single address column. With a
          // house number the pattern therefore gets a leading % as well, for example %Main R%
          // rather than Main R%.
          if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString("")))
          {
            if ((bool) (li_house_no == new PBInt(0)))
              ls_work = ls_street + new PBString("%");
            else
              ls_work = new PBString("%") + ls_street + new PBString("%");
          }
          else if ((bool) (li_house_no == new PBInt(0)))
            ls_work = ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, (PBLong) new PBInt(1), (PBLong) new PBInt(1)) + new PBString("%");
          else
            ls_work = new PBString("%") + ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, (PBLong) new PBInt(1), (PBLong) new PBInt(1)) + new PBString("%");
          // Upper-cased for the exact-equality locality match at the end of the query.
          ls_locality = PBSystemFunctions.Upper(ls_locality);
          // A site name setting decides whether the assessment id or the assessment number is
          // returned as the property number column.
          if ((bool) (this.istr_site == new PBString("SolvoLin Shire Council")))
            ls_sql = new PBString("SELECT assessment_id as PropertyNo, assess_property_address as address , assess_property_locality as locality, ") + new PBString("assess_property_postcode as postcode, assess_legal_description as Description, assessment_status FROM assessment WHERE ");
          else
            ls_sql = new PBString("SELECT assess_number as PropertyNo, assess_property_address as address , assess_property_locality as locality, ") + new PBString("assess_property_postcode as postcode, assess_legal_description as Description, assessment_status FROM assessment WHERE ");
          // The house number is matched inside the free-text address. The pattern in square
          // brackets is a SQL Server LIKE character class. For 12 the alternatives are 12 followed
          // by a space, a space-bounded 12, 12 followed by a hyphen, 12A or 12B, and 12 after a
          // slash.
          if ((bool) (li_house_no != new PBInt(0)))
            ls_sql = ls_sql + new PBString(" (assess_property_address like '") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(" %' OR ")
              + new PBString("assess_property_address like '% ") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(" %' OR ")
              + new PBString("assess_property_address like '%") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("[-]%' OR ")
              + new PBString("assess_property_address like '") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("[A-B] %' OR ")
              + new PBString("assess_property_address like '% ") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("[A-B] %' OR ")
              + new PBString("assess_property_address like '%[/]") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(" %' OR ")
              + new PBString("assess_property_address like '%[/]") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("%' ) AND ");
          // The street pattern and exact locality are added, and the ORDER BY returns rows sorted
          // by address text.
          ls_sql = ls_sql + new PBString("assess_property_address like '") + ls_work + new PBString("' AND ") + new PBString("assess_property_locality = '") + ls_locality + new PBString("' ORDER BY assess_property_address");
          cursor_c6 = new DBCursor("__DBVARPrefix_c6", c__traveller.GetCurrentApplication().sqlsa);
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
          PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c6);
          do
          {
            // Order must match the SELECT: id (as a decimal), address, locality, postcode,
            // description and status.
            IPBValue[] fetchValues = new IPBValue[6]
            {
              ldc_assess_id,
              ls_address,
              ls_suburb,
              ls_postcode,
              ls_legal_desc,
              ls_assess_status
            };
            DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[6];
            for (int index = 0; index < fetchOutputs.Length; ++index)
              fetchOutputs[index] = new DBOutputVarInfo(false);
            PBDataType[] fetchTypes = new PBDataType[6]
            {
              PBDataType.Decimal,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c6, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
            ldc_assess_id = (PBDecimal) fetchValues[0];
            ls_address = (PBString) fetchValues[1];
            ls_suburb = (PBString) fetchValues[2];
            ls_postcode = (PBString) fetchValues[3];
            ls_legal_desc = (PBString) fetchValues[4];
            ls_assess_status = (PBString) fetchValues[5];
            if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
            {
              // Formatting depends on the customer setting. Two customer names take the default
              // text of the decimal, and one takes it truncated to a whole number. All others get
              // eight zero-padded digits, for example 4321 becomes 00004321.
              if ((bool) (ls_customer == new PBString("ElnoRen Shire Council")) || (bool) (ls_customer == new PBString("ZalveVex")))
                ls_property_no = PBSystemFunctions.String((PBAny) ldc_assess_id);
              else if ((bool) (ls_customer == new PBString("SolvoLin Shire Council")))
                ls_property_no = PBSystemFunctions.String((PBAny) PBSystemFunctions.Long((PBAny) ldc_assess_id));
              else
                ls_property_no = PBSystemFunctions.String((PBAny) ldc_assess_id, new PBString("00000000"));
              // With a house number, the suffix is the address text before the street name. For
              // example, address 12A MAIN ST with street Main gives a position of 5, which yields
              // the first four characters, 12A and a space.
              if ((bool) (li_house_no != new PBInt(0)))
                ls_suffix = PBSystemFunctions.Mid(ls_address, (PBLong) new PBInt(1), PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_address), PBSystemFunctions.Upper(ls_street)) - (PBLong) new PBInt(1));
              else
                ls_suffix = new PBString("");
              ll_count++;
              lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
              lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
              lstr_detail.house_suffix = ls_suffix;
              lstr_detail.street_type = ls_type;
              lstr_detail.street_name = ls_street_name;
              lstr_detail.locality = ls_locality;
              lstr_detail.legal_description = ls_legal_desc;
              // No assessment number is stored for this layout. The assessment status goes into
              // status.
              lstr_detail.assessment_no = new PBString("");
              lstr_detail.property_no = ls_property_no;
              lstr_detail.postcode = ls_postcode;
              lstr_detail.status = ls_assess_status;
              // Same address-exists check as the other branches, without an address counter.
              ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, (PBLong) new PBInt(0), ls_sys_property);
              lstr_detail.address_id = ll_address_id;
            }
          }
          while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
          PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c6);
        }
        else if ((bool) (ls_sys_property == new PBString("M")))
        {
          // A null house number becomes 0, so that the filter below is skipped.
          if ((bool) PBSystemFunctions.IsNull((PBAny) li_house_no))
            li_house_no = new PBInt(0);
          // With a type, the street pattern is the street, a space, the type's first letter and %.
          // Without one it is the street plus %.
          if ((bool) !(PBSystemFunctions.IsNull((PBAny) ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString("")))
          {
            ls_work = PBSystemFunctions.Mid(ls_type, (PBLong) new PBInt(1), (PBLong) new PBInt(1)) + new PBString("%");
            ls_street_pattern = ls_street + new PBString(" ") + ls_work;
          }
          else
            ls_street_pattern = ls_street + new PBString("%");
          ls_sql = new PBString("SELECT p.UnitNumber as Unit_No, p.StreetNumber as House_No, s.Name as Street, l.Name as Locality, p.TitleParticulars as PropertyInfo, ");
          ls_sql += new PBString("  p.PropertyName as PropertyName, p.PropertyNumber as property FROM PR_Property p, PR_Suburb l, PR_Street s ");
          ls_sql += new PBString(" WHERE p.StreetID = s.StreetID and \tp.SuburbID = l.SuburbID  AND ");
          // The street number column is text. For 12 the filter accepts forms containing /12, 12
          // followed by A to D, 12 followed by a hyphen, or a hyphen followed by 12.
          if ((bool) (li_house_no != new PBInt(0)))
          {
            ls_sql = ls_sql + new PBString(" ((p.StreetNumber like '%") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("%' and p.StreetNumber like '%/") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("%') or ");
            ls_sql = ls_sql + new PBString(" (p.StreetNumber like '%") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("%' and p.StreetNumber like '%") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("[A-D]%') or ");
            ls_sql = ls_sql + new PBString(" (p.StreetNumber like '%") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("%' and ((p.StreetNumber like '%") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("-%') or (p.StreetNumber like '%-") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("%')))) AND ");
          }
          // The locality is matched as an upper-case prefix. The street name is matched with the
          // pattern as given, and the rows are sorted by street number text.
          ls_sql = ls_sql + new PBString("Upper(l.Name) like '") + ls_locality + new PBString("%' AND ") + new PBString("s.Name like '") + ls_street_pattern + new PBString("' ORDER by p.StreetNumber");
          cursor_c7 = new DBCursor("__DBVARPrefix_c7", c__traveller.GetCurrentApplication().sqlsa);
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
          PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c7);
          do
          {
            // Order must match the SELECT: unit, house, street, locality, title particulars,
            // property name and property number.
            IPBValue[] fetchValues = new IPBValue[7]
            {
              ll_unit,
              ll_house,
              ls_db_street,
              ls_suburb,
              ls_legal_desc,
              ls_prop_type,
              ll_property_no
            };
            DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[7];
            for (int index = 0; index < fetchOutputs.Length; ++index)
              fetchOutputs[index] = new DBOutputVarInfo(false);
            PBDataType[] fetchTypes = new PBDataType[7]
            {
              PBDataType.Long,
              PBDataType.Long,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.Long
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c7, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
            ll_unit = (PBLong) fetchValues[0];
            ll_house = (PBLong) fetchValues[1];
            ls_db_street = (PBString) fetchValues[2];
            ls_suburb = (PBString) fetchValues[3];
            ls_legal_desc = (PBString) fetchValues[4];
            ls_prop_type = (PBString) fetchValues[5];
            ll_property_no = (PBLong) fetchValues[6];
            if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
            {
              // The unit number becomes the suffix only when it is present and non-zero, otherwise
              // the suffix is empty.
              ls_suffix = new PBString("");
              if ((bool) !(PBSystemFunctions.IsNull((PBAny) ll_unit) | ll_unit == (PBLong) new PBInt(0)))
                ls_suffix = PBSystemFunctions.String((PBAny) ll_unit);
              ll_count++;
              lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
              lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
              lstr_detail.house_suffix = ls_suffix;
              lstr_detail.street_type = ls_type;
              lstr_detail.street_name = ls_street_name;
              lstr_detail.locality = ls_locality;
              lstr_detail.legal_description = ls_legal_desc;
              lstr_detail.assessment_no = new PBString("");
              ls_property_no = PBSystemFunctions.String((PBAny) ll_property_no);
              lstr_detail.property_no = ls_property_no;
              // No postcode or assessment number is available from this layout, so both are stored
              // empty.
              lstr_detail.postcode = new PBString("");
              ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, (PBLong) new PBInt(0), ls_sys_property);
              lstr_detail.address_id = ll_address_id;
            }
          }
          while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
          PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c7);
        }
        else if ((bool) (ls_sys_property == new PBString("L")))
        {
          // A null house number becomes 0, so that the empty-range filter below applies.
          if ((bool) PBSystemFunctions.IsNull((PBAny) li_house_no))
            li_house_no = new PBInt(0);
          if ((bool) !(PBSystemFunctions.IsNull((PBAny) ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString("")))
          {
            ls_work = PBSystemFunctions.Mid(ls_type, (PBLong) new PBInt(1), (PBLong) new PBInt(1)) + new PBString("%");
            ls_street_pattern = ls_street + new PBString(" ") + ls_work;
          }
          else
            ls_street_pattern = ls_street + new PBString("%");
          ls_sql = new PBString("SELECT  p.unitno as Unit_No, p.streetnofrom as House_From, p.streetnoto as House_To, s.Name as Street,");
          ls_sql += new PBString("t.Type as Type, l.locality as Locality, l.postcode as Postcode, p.lot as LotDetails, p.property as property_no");
          ls_sql += new PBString("  FROM propertys p, streets s, localities l, streettype t ");
          ls_sql += new PBString(" WHERE p.StreetID = s.ID and s.type = t.id and s.locality = l.id AND ");
          // A house number is compared as text against both ends of the property's range. With no
          // number, only properties without any range are returned.
          if ((bool) (li_house_no != new PBInt(0)))
            ls_sql = ls_sql + new PBString(" ((p.Streetnofrom = '") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("' ) OR (p.Streetnoto = '") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString("') ) AND ");
          else
            ls_sql += new PBString(" (p.Streetnofrom is null and p.streetnoto is null ) AND ");
          // The locality is matched as an upper-case prefix and the street with its pattern. The
          // type filter comes next.
          ls_sql = ls_sql + new PBString("Upper(l.Locality) like '") + ls_locality + new PBString("%' AND ") + new PBString("s.Name like '") + ls_street_pattern + new PBString("'");
          // When a type was given it is also matched against the street-type table, in addition to
          // its first letter in the street pattern.
          if ((bool) !(PBSystemFunctions.IsNull((PBAny) ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString("")))
            ls_sql = ls_sql + new PBString(" AND t.Type like '") + ls_type + new PBString("'");
          cursor_c8 = new DBCursor("__DBVARPrefix_c8", c__traveller.GetCurrentApplication().sqlsa);
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
          PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c8);
          do
          {
            // Order must match the SELECT: unit, range start, range end, street, type, locality,
            // postcode, lot details and property number.
            IPBValue[] fetchValues = new IPBValue[9]
            {
              ll_unit,
              ls_house_from,
              ls_house_to,
              ls_db_street,
              ls_db_type,
              ls_suburb,
              ls_postcode,
              ls_legal_desc,
              ll_property_no
            };
            DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[9];
            for (int index = 0; index < fetchOutputs.Length; ++index)
              fetchOutputs[index] = new DBOutputVarInfo(false);
            PBDataType[] fetchTypes = new PBDataType[9]
            {
              PBDataType.Long,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.Long
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c8, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
            ll_unit = (PBLong) fetchValues[0];
            ls_house_from = (PBString) fetchValues[1];
            ls_house_to = (PBString) fetchValues[2];
            ls_db_street = (PBString) fetchValues[3];
            ls_db_type = (PBString) fetchValues[4];
            ls_suburb = (PBString) fetchValues[5];
            ls_postcode = (PBString) fetchValues[6];
            ls_legal_desc = (PBString) fetchValues[7];
            ll_property_no = (PBLong) fetchValues[8];
            if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
            {
              // The suffix is formed from the range ends. From 10 and to 12 give 10-12, a lone end
              // gives that end, and neither gives an empty suffix.
              if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_house_from) | ls_house_from == new PBString("")))
              {
                if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_house_to) | ls_house_to == new PBString("")))
                  ls_suffix = new PBString("");
                else
                  ls_suffix = ls_house_to;
              }
              else if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_house_to) | ls_house_to == new PBString("")))
                ls_suffix = ls_house_from;
              else
                ls_suffix = ls_house_from + new PBString("-") + ls_house_to;
              ll_count++;
              lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
              lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
              lstr_detail.house_suffix = ls_suffix;
              lstr_detail.street_type = ls_type;
              lstr_detail.street_name = ls_street_name;
              lstr_detail.locality = ls_locality;
              lstr_detail.legal_description = ls_legal_desc;
              lstr_detail.assessment_no = new PBString("");
              // The property number is stored as text, and the same text is passed to the
              // address-exists check.
              lstr_detail.property_no = PBSystemFunctions.String((PBAny) ll_property_no);
              lstr_detail.postcode = ls_postcode;
              ls_property_no = PBSystemFunctions.String((PBAny) ll_property_no);
              ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, (PBLong) new PBInt(0), ls_sys_property);
              lstr_detail.address_id = ll_address_id;
            }
          }
          while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
          PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c8);
        }
        else if ((bool) (ls_sys_property == new PBString("X")))
        {
          // Pattern rules as in G: a leading % when a house number is given, and the type's first
          // letter when a type is given.
          if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString("")))
          {
            if ((bool) (li_house_no == new PBInt(0)))
              ls_work = ls_street + new PBString("%");
            else
              ls_work = new PBString("%") + ls_street + new PBString("%");
          }
          else if ((bool) (li_house_no == new PBInt(0)))
            ls_work = ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, (PBLong) new PBInt(1), (PBLong) new PBInt(1)) + new PBString("%");
          else
            ls_work = new PBString("%") + ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, (PBLong) new PBInt(1), (PBLong) new PBInt(1)) + new PBString("%");
          ls_locality = PBSystemFunctions.Upper(ls_locality);
          // Reads from a view that exposes the house number, address lines, postcode, location and
          // assessment id.
          ls_sql = new PBString("SELECT house_no, street_address_1 as address , street_address_2 as locality, ") + new PBString("street_postcode as postcode, location as Description, assessment_id FROM ra_view_merit WHERE ");
          // A numeric house column is used, so the house filter is an exact match and not a text
          // pattern.
          if ((bool) (li_house_no != new PBInt(0)))
            ls_sql = ls_sql + new PBString(" house_numeric = ") + PBSystemFunctions.String((PBAny) li_house_no) + new PBString(" AND ");
          ls_sql = ls_sql + new PBString("street_address_1 like '") + ls_work + new PBString("' AND ") + new PBString("street_address_2 = '") + ls_locality + new PBString("' ORDER BY location");
          cursor_c9 = new DBCursor("__DBVARPrefix_c9", c__traveller.GetCurrentApplication().sqlsa);
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
          PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c9);
          do
          {
            // The house number column is fetched straight into the suffix, and the assessment id
            // into the property number.
            IPBValue[] fetchValues = new IPBValue[6]
            {
              ls_suffix,
              ls_db_street,
              ls_suburb,
              ls_postcode,
              ls_legal_desc,
              ll_property_no
            };
            DBOutputVarInfo[] fetchOutputs = new DBOutputVarInfo[6];
            for (int index = 0; index < fetchOutputs.Length; ++index)
              fetchOutputs[index] = new DBOutputVarInfo(false);
            PBDataType[] fetchTypes = new PBDataType[6]
            {
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.Long
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c9, new DBStatement(fetchOutputs, DBFetchDirection.Next), fetchTypes, fetchValues);
            ls_suffix = (PBString) fetchValues[0];
            ls_db_street = (PBString) fetchValues[1];
            ls_suburb = (PBString) fetchValues[2];
            ls_postcode = (PBString) fetchValues[3];
            ls_legal_desc = (PBString) fetchValues[4];
            ll_property_no = (PBLong) fetchValues[5];
            if ((bool) (this.proptransobj.SQLCode == (PBLong) new PBInt(0)))
            {
              // A null house value becomes an empty suffix.
              if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_suffix) | ls_suffix == new PBString("")))
                ls_suffix = new PBString("");
              ll_count++;
              lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
              lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
              lstr_detail.house_suffix = ls_suffix;
              lstr_detail.street_type = ls_type;
              lstr_detail.street_name = ls_street_name;
              lstr_detail.locality = ls_locality;
              lstr_detail.legal_description = ls_legal_desc;
              lstr_detail.assessment_no = new PBString("");
              lstr_detail.property_no = PBSystemFunctions.String((PBAny) ll_property_no);
              lstr_detail.postcode = ls_postcode;
              ls_property_no = PBSystemFunctions.String((PBAny) ll_property_no);
              // The address-exists check is given the property number as text and no address
              // counter.
              ll_address_id = this.of_chk_address_exists(PBSystemFunctions.String((PBAny) li_house_no), ls_suffix, ls_street_name, ls_type, ls_locality, ls_property_no, (PBLong) new PBInt(0), ls_sys_property);
              lstr_detail.address_id = ll_address_id;
            }
          }
          while ((bool) !(this.proptransobj.SQLCode != (PBLong) new PBInt(0)));
          PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c9);
        }
      }
      else
      {
        // When no connection was made, one entry is added that holds only the typed house number,
        // street name, type and locality.
        ll_count++;
        lstr_detail = (c__property_details) ((PBArray) lnv_property_list.property_dets)[lnv_property_list.property_dets.Extend((int) ll_count)];
        lstr_detail.house_number = PBSystemFunctions.String((PBAny) li_house_no);
        lstr_detail.street_name = ls_street_name;
        lstr_detail.street_type = ls_type;
        lstr_detail.locality = ls_locality;
      }
    }
    // Returns the list, with one entry per processed row in the chosen branch, the cloud result,
    // or the single fallback entry.
    return lnv_property_list;
  }
}
