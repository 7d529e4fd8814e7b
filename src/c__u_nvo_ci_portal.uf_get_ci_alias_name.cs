/*
 * Builds summary rows for one name by counting its alias, attribute and memo records per type. The
 * counts come from the database through cursors on the shared transaction object transobj. The
 * alias, attribute and memo methods bind name_ctr into a grouped query on a detail table joined to
 * its control table. These queries keep only control rows whose related_table is 'N' and are
 * ordered by description. Every successful fetch appends one c__assoc_sum_details entry to
 * ist_assoc_list.assoc_sum_det after the entries already there, so successive calls accumulate and
 * the call order sets the order of entries.
 */
using Sybase.PowerBuilder;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

  public partial class c__u_nvo_ci_portal : PBNonVisualObject {
    /// <summary>
    /// Appends one entry per alias_type and description pair found for table_no name_ctr, with the
    /// number of alias rows in that group as type_cnt. The query does not read or group by a
    /// status, so an alias type is not split by status as attributes and memos are. Nothing is
    /// returned and no error is raised; a caller sees only the grown array and the state left in
    /// transobj.
    /// </summary>
    [PBFunction("uf_get_ci_alias_name", PBModifier.None, PBFunctionType.Function)]
    public virtual void uf_get_ci_alias_name(PBString name_ctr) {
      // Holds the index of the last written element; it is seeded from the array's upper bound
      // below, not from zero.
      PBLong li_count = PBLong.DefaultValue;
      // Despite its name, this variable receives the Count(*) column of every fetched row and is
      // stored as type_cnt; the fetch status is read from transobj.SQLCode instead.
      PBLong li_sqlcode = PBLong.DefaultValue;
      PBString ls_type_text = PBString.DefaultValue;
      PBString ls_type_desc = PBString.DefaultValue;
      // This query never fetches into ls_type_key, so every alias entry gets this variable's
      // initial default value as type_key.
      PBString ls_type_key = PBString.DefaultValue;
      DBCursor cursor_0 = null;
      IPBValue[] fetched;
      // Starting from the current upper bound makes this method append rather than overwrite. For
      // example, if earlier calls left 4 entries, the first alias row is written to element 5.
      li_count = PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);
      // The two SQL pieces surround the one bound value: name_ctr is placed after
      // "nucAlias.table_no = " and before the GROUP BY clause. The cursor is tied to transobj,
      // whose SQLCode drives the loop below.
      cursor_0 = new DBCursor("__DBVARPrefix_c1", new string[] {
                                                                "   Select nucAlias.alias_type," +
                                                                "nucAliasControl.description," +
                                                                "Count (*)   " +
                                                                "From nucAlias (NOLOCK)   join " +
                                                                "nucAliasControl (NOLOCK)on nucAlias.alias_type = " +
                                                                "nucAliasControl.alias_type    " +
                                                                "Where (nucAliasControl.related_table = 'N')   " +
                                                                "and nucAlias.table_no = ",
                                                                "    GROUP BY " +
                                                                "nucAlias.alias_type,nucAliasControl.description    " +
                                                                "ORDER BY " +
                                                                "nucAliasControl.description    "
                                                              }, new IPBValue[1] {
                                                                                   name_ctr
                                                                                  }, this.transobj);
      if (cursor_0 == null) {
        cursor_0 = new DBCursor("__DBVARPrefix_c1", new string[] {
                                                                  "   Select nucAlias.alias_type," +
                                                                  "nucAliasControl.description," +
                                                                  "Count (*)   " +
                                                                  "From nucAlias (NOLOCK)   join " +
                                                                  "nucAliasControl (NOLOCK)on nucAlias.alias_type = " +
                                                                  "nucAliasControl.alias_type    " +
                                                                  "Where (nucAliasControl.related_table = 'N')   " +
                                                                  "and nucAlias.table_no = ",
                                                                  "    GROUP BY " +
                                                                  "nucAlias.alias_type,nucAliasControl.description    " +
                                                                  "ORDER BY " +
                                                                  "nucAliasControl.description    "
                                                                }, new IPBValue[1] {
                                                                                     name_ctr
                                                                                    }, this.transobj);
      };
      // The cursor must be opened before the first fetch; it is closed after the loop.
      PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_0);
      // A do-while always makes at least one fetch. The loop ends on the first fetch whose
      // transobj.SQLCode is not 0, which covers running out of rows as well as a database error.
      do {
        // The target array is rebuilt from the current values before every fetch. Fetch fills it
        // in the column order of the SELECT: alias_type, description, count, declared as String,
        // String and Long.
        fetched = new IPBValue[3] { ls_type_text, ls_type_desc, li_sqlcode };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_0, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long }, fetched);
        // The fetched values are copied back out of the array by position, so the order here must
        // match the SELECT list and the type list passed to Fetch.
        ls_type_text = (PBString) fetched[0];
        ls_type_desc = (PBString) fetched[1];
        li_sqlcode = (PBLong) fetched[2];
        // Only a fetch with SQLCode 0 writes an entry, so the final fetch that ends the loop adds
        // nothing to the array.
        if (this.transobj.SQLCode == 0) {
          // li_count is incremented before the writes, so every field assignment below targets the
          // same new element; each one passes li_count to Extend and uses its result as the index.
          // The entry gets type_code 1, assoc_type ALIAS, sys_name CI, and name_ctr converted to a
          // long.
          li_count++;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_text = ls_type_text;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_desc = ls_type_desc;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_cnt = li_sqlcode;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_key = ls_type_key;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).status_ind = "";
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_code = new PBLong(1);
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).assoc_type = "ALIAS";
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).name_ctr = PBSystemFunctions.Long(name_ctr);
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).sys_name = "CI";
        };
      } while (this.transobj.SQLCode == 0);
      // The cursor is closed once the loop ends; the SQLCode that stopped the loop is neither
      // checked nor reported.
      PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_0);
    }
    /// <summary>
    /// Appends one entry per attribute type and status for table_no name_ctr, counting only rows
    /// whose status is C, F or P. Because status and related_table are in the GROUP BY, one type
    /// can produce several entries. For example, a type with two C rows and one F row yields two
    /// entries: type_cnt 2 with status_ind C, and type_cnt 1 with status_ind F.
    /// </summary>
    [PBFunction("uf_get_ci_attrib_name", PBModifier.None, PBFunctionType.Function)]
    public virtual void uf_get_ci_attrib_name(PBString name_ctr) {
      PBLong li_count = PBLong.DefaultValue;
      PBLong li_sqlcode = PBLong.DefaultValue;
      PBLong li_cnt = PBLong.DefaultValue;
      PBString ls_type_text = PBString.DefaultValue;
      PBString ls_type_desc = PBString.DefaultValue;
      PBString ls_type_key = PBString.DefaultValue;
      PBString ls_flex = PBString.DefaultValue;
      PBString ls_perm = PBString.DefaultValue;
      PBString ls_con = PBString.DefaultValue;
      PBString ls_status_ind = PBString.DefaultValue;
      DBCursor cursor_0 = null;
      IPBValue[] fetched;
      li_count = new PBLong(0);
      // These three codes are bound into the OR list of the WHERE clause in the order C, F, P;
      // rows with any other status are not counted.
      ls_con = "C";
      ls_flex = "F";
      ls_perm = "P";
      // As in the alias method, numbering continues after whatever is already in the array, so
      // attribute entries follow any alias entries added earlier.
      li_count = PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);
      // The five SQL pieces surround four bound values in order: name_ctr for table_no, then
      // ls_con, ls_flex and ls_perm for the three status comparisons.
      cursor_0 = new DBCursor("__DBVARPrefix_c1", new string[] {
                                                                "   Select nucAttribute.attribute_type," +
                                                                "nucAttributeControl.description," +
                                                                "Count (*)," +
                                                                "nucAttributeControl.related_table," +
                                                                "nucAttribute.status    " +
                                                                "From nucAttribute (NOLOCK)   join " +
                                                                "nucAttributeControl (NOLOCK)on nucAttribute.attribute_type = " +
                                                                "nucAttributeControl.attribute_type    where nucAttributeControl.related_table" +
                                                                " = 'N'    and nucAttribute.table_no = ",
                                                                "    and (nucAttribute.status = ",
                                                                " or nucAttribute.status = ",
                                                                " or nucAttribute.status = ",
                                                                ")   GROUP BY nucAttributeControl.related_table,nucAttribute.attribute_type,nucAttribute" +
                                                                "Control.description,nucAttribute.status    ORDER BY nucAttributeControl.description    "
                                                              }, new IPBValue[4] {
                                                                                   name_ctr,
                                                                                   ls_con,
                                                                                   ls_flex,
                                                                                   ls_perm
                                                                                  }, this.transobj);
      if (cursor_0 == null) {
        cursor_0 = new DBCursor("__DBVARPrefix_c1", new string[] {
                                                                  "   Select nucAttribute.attribute_type," +
                                                                  "nucAttributeControl.description," +
                                                                  "Count (*)," +
                                                                  "nucAttributeControl.related_table," +
                                                                  "nucAttribute.status    " +
                                                                  "From nucAttribute (NOLOCK)   join " +
                                                                  "nucAttributeControl (NOLOCK)on nucAttribute.attribute_type = " +
                                                                  "nucAttributeControl.attribute_type    where nucAttributeControl.related_table" +
                                                                  " = 'N'    and nucAttribute.table_no = ",
                                                                  "    and (nucAttribute.status = ",
                                                                  " or nucAttribute.status = ",
                                                                  " or nucAttribute.status = ",
                                                                  ")   GROUP BY nucAttributeControl.related_table,nucAttribute.attribute_type,nucAttribute" +
                                                                  "Control.description,nucAttribute.status    ORDER BY nucAttributeControl.description    "
                                                                }, new IPBValue[4] {
                                                                                     name_ctr,
                                                                                     ls_con,
                                                                                     ls_flex,
                                                                                     ls_perm
                                                                                    }, this.transobj);
      };
      // The cursor must be opened before the first fetch; it is closed after the loop.
      PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_0);
      // Seeding li_sqlcode with 0 lets the while loop make its first fetch; from then on it
      // mirrors transobj.SQLCode.
      li_sqlcode = new PBLong(0);
      while (li_sqlcode == 0) {
        // Columns arrive as type, description, count, related_table and status. The fourth column
        // lands in ls_type_key, so type_key holds the related_table value, which the WHERE clause
        // restricts to 'N'.
        fetched = new IPBValue[5] { ls_type_text, ls_type_desc, li_cnt, ls_type_key, ls_status_ind };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_0, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, fetched);
        ls_type_text = (PBString) fetched[0];
        ls_type_desc = (PBString) fetched[1];
        li_cnt = (PBLong) fetched[2];
        ls_type_key = (PBString) fetched[3];
        ls_status_ind = (PBString) fetched[4];
        // Copying SQLCode right after the fetch ties both the write below and the loop test to
        // this fetch's outcome. Any non-zero code, whether end of rows or an error, ends the loop
        // without writing an entry.
        li_sqlcode = this.transobj.SQLCode;
        if (li_sqlcode == 0) {
          // Unlike the alias method, status_ind comes from the fetched status and type_cnt from
          // li_cnt. The other fields are fixed: type_code 1, assoc_type ATTRIBUTE, sys_name CI,
          // and name_ctr as a long.
          li_count++;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_text = ls_type_text;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_desc = ls_type_desc;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_cnt = li_cnt;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_key = ls_type_key;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).status_ind = ls_status_ind;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_code = new PBLong(1);
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).assoc_type = "ATTRIBUTE";
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).name_ctr = PBSystemFunctions.Long(name_ctr);
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).sys_name = "CI";
        };
      };
      // The cursor is closed once the loop ends; the SQLCode that stopped the loop is not
      // returned.
      PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_0);
    }
    /// <summary>
    /// Follows the attribute method step for step over nucMemo and nucMemoControl. It uses the same
    /// C, F or P status filter, the same grouping by related_table, type, description and status,
    /// and the same five-column fetch, but tags entries MEMO.
    /// </summary>
    [PBFunction("uf_get_ci_memo_name", PBModifier.None, PBFunctionType.Function)]
    public virtual void uf_get_ci_memo_name(PBString name_ctr) {
      PBLong li_count = PBLong.DefaultValue;
      PBLong li_sqlcode = PBLong.DefaultValue;
      PBLong li_cnt = PBLong.DefaultValue;
      PBString ls_type_text = PBString.DefaultValue;
      PBString ls_type_desc = PBString.DefaultValue;
      PBString ls_type_key = PBString.DefaultValue;
      PBString ls_flex = PBString.DefaultValue;
      PBString ls_perm = PBString.DefaultValue;
      PBString ls_con = PBString.DefaultValue;
      PBString ls_status_ind = PBString.DefaultValue;
      DBCursor cursor_0 = null;
      IPBValue[] fetched;
      li_count = new PBLong(0);
      // Bound in the order C, F, P into the three status comparisons of the WHERE clause.
      ls_con = "C";
      ls_flex = "F";
      ls_perm = "P";
      // Numbering continues after the current upper bound, so memo entries are appended after any
      // alias or attribute entries already present.
      li_count = PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);
      // name_ctr fills the table_no comparison and the three status codes fill the parenthesised
      // OR list, matching the four gaps between the five SQL pieces.
      cursor_0 = new DBCursor("__DBVARPrefix_c1", new string[] {
                                                                "   Select nucMemo.memo_type," +
                                                                "nucMemoControl.description," +
                                                                "Count (*)," +
                                                                "nucMemoControl.related_table," +
                                                                "nucMemo.status    From " +
                                                                "nucMemo (NOLOCK)   join " +
                                                                "nucMemoControl (NOLOCK)on" +
                                                                " nucMemo.memo_type = " +
                                                                "nucMemoControl.memo_type    " +
                                                                "where nucMemoControl.related_table" +
                                                                " = 'N'    and nucMemo.table_no = ",
                                                                "    and (nucMemo.status = ",
                                                                " or nucMemo.status = ",
                                                                " or nucMemo.status = ",
                                                                ")   " +
                                                                "GROUP BY nucMemoControl.related_table,nucMemo.memo_type,nucMemoControl.description,nucMem" +
                                                                "o.status    ORDER BY nucMemoControl.description    "
                                                              }, new IPBValue[4] {
                                                                                   name_ctr,
                                                                                   ls_con,
                                                                                   ls_flex,
                                                                                   ls_perm
                                                                                  }, this.transobj);
      if (cursor_0 == null) {
        cursor_0 = new DBCursor("__DBVARPrefix_c1", new string[] {
                                                                  "   Select nucMemo.memo_type," +
                                                                  "nucMemoControl.description," +
                                                                  "Count (*)," +
                                                                  "nucMemoControl.related_table," +
                                                                  "nucMemo.status    From " +
                                                                  "nucMemo (NOLOCK)   join " +
                                                                  "nucMemoControl (NOLOCK)on" +
                                                                  " nucMemo.memo_type = " +
                                                                  "nucMemoControl.memo_type    " +
                                                                  "where nucMemoControl.related_table" +
                                                                  " = 'N'    and nucMemo.table_no = ",
                                                                  "    and (nucMemo.status = ",
                                                                  " or nucMemo.status = ",
                                                                  " or nucMemo.status = ",
                                                                  ")   " +
                                                                  "GROUP BY nucMemoControl.related_table,nucMemo.memo_type,nucMemoControl.description,nucMem" +
                                                                  "o.status    ORDER BY nucMemoControl.description    "
                                                                }, new IPBValue[4] {
                                                                                     name_ctr,
                                                                                     ls_con,
                                                                                     ls_flex,
                                                                                     ls_perm
                                                                                    }, this.transobj);
      };
      // The cursor must be opened before the first fetch; it is closed after the loop.
      PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_0);
      // Starting at 0 guarantees the first fetch; afterwards the loop test reads the status copied
      // from transobj.
      li_sqlcode = new PBLong(0);
      while (li_sqlcode == 0) {
        // The fetch order is memo_type, description, count, related_table and status. type_key
        // therefore receives related_table, which the WHERE clause fixes to 'N'.
        fetched = new IPBValue[5] { ls_type_text, ls_type_desc, li_cnt, ls_type_key, ls_status_ind };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_0, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, fetched);
        ls_type_text = (PBString) fetched[0];
        ls_type_desc = (PBString) fetched[1];
        li_cnt = (PBLong) fetched[2];
        ls_type_key = (PBString) fetched[3];
        ls_status_ind = (PBString) fetched[4];
        // Both the write below and the loop condition depend on this copy. The fetch that returns
        // a non-zero SQLCode writes nothing and stops the loop.
        li_sqlcode = this.transobj.SQLCode;
        if (li_sqlcode == 0) {
          // The new element is filled with the fetched type, description, count, related_table and
          // status, plus type_code 1, assoc_type MEMO, sys_name CI and name_ctr converted to a
          // long.
          li_count++;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_text = ls_type_text;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_desc = ls_type_desc;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_cnt = li_cnt;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_key = ls_type_key;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).status_ind = ls_status_ind;
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).type_code = new PBLong(1);
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).assoc_type = "MEMO";
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).name_ctr = PBSystemFunctions.Long(name_ctr);
          (((PBArray) ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend((int) li_count)] as c__assoc_sum_details).sys_name = "CI";
        };
      };
      // The cursor is closed after the loop; the final SQLCode is left in transobj for the caller
      // to inspect.
      PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_0);
    }
    [PBFunction("uf_get_ci_notice_name", PBModifier.None, PBFunctionType.Function)]
    public virtual void uf_get_ci_notice_name(PBLong name_ctr) {
    }
  }
