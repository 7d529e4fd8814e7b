public partial class c__u_nvo_ci_portal : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Appends one summary entry per association-type group found for the given name to the
    /// instance list ist_assoc_list.assoc_sum_det. It runs four grouped queries in turn: current
    /// and future associations where the name is the first identity, then current and future ones
    /// where it is the second. Nothing is returned, and existing entries are kept, with new ones
    /// going after them. The same name_ctr string is bound into every query's key comparison and is
    /// also stored on each entry, converted with Long.
    /// </summary>
    public virtual void uf_get_ci_theme_name(Sybase.PowerBuilder.PBString name_ctr)
    {
        // l_cnt_ctr receives the grouped Count(*) column. li_rtn holds the SQLCode of the last
        // fetch and drives every loop. li_theme is the index of the last filled slot in
        // assoc_sum_det, shared by all four blocks so that their entries follow one another in the
        // list.
        Sybase.PowerBuilder.PBLong l_cnt_ctr = Sybase.PowerBuilder.PBLong.DefaultValue, li_rtn = Sybase.PowerBuilder.PBLong.DefaultValue, li_theme = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Fetch targets for the association type, the description column and the related-table
        // column, reused by all four queries; an entry is only built from them after a fetch that
        // reported SQLCode 0.
        Sybase.PowerBuilder.PBString l_asso_type = Sybase.PowerBuilder.PBString.DefaultValue, l_asso_desc = Sybase.PowerBuilder.PBString.DefaultValue, l_rel_table = Sybase.PowerBuilder.PBString.DefaultValue;
        // One cursor per query; each is created, opened, read to the end and closed before the
        // next one is created.
        Sybase.PowerBuilder.DB.DBCursor l_cr00 = null, l_cr002 = null, l_cr003 = null, l_cr004 = null;
        // Holds the four output slots passed to each Fetch, in select-column order: type,
        // description, count, related table.
        Sybase.PowerBuilder.IPBValue[] l_fetch_vals = null;
        // Starting from the current upper bound makes this method append rather than overwrite:
        // with 2 existing entries, li_theme starts at 2 and the first row found goes into slot 3.
        li_theme = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);
        // First query: associations whose key1 is the bound name, whose control row has
        // related_table1 = 'N', and that have no end date or end after now. Association types
        // containing 'inf' are left out. Rows are grouped per related_table2, type and identity1
        // description, so each fetched row carries a count of matching associations, ordered by
        // description. The string array holds the SQL text split around the bound name_ctr value.
        // NOLOCK reads take no shared locks and can see uncommitted rows.
        l_cr00 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and nucAssociation.key1 = ", "    and nucAssociation.association_type not like '%inf%'    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description    ORDER BY nucAssociationControl.identity1_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        if (object.ReferenceEquals(l_cr00, null))
        {
            l_cr00 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and nucAssociation.key1 = ", "    and nucAssociation.association_type not like '%inf%'    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description    ORDER BY nucAssociationControl.identity1_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        }
        // Opening runs the query on transobj; its SQLCode is not read here, only after each fetch.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr00);
        // Seeding li_rtn with 0 makes the loop body run at least once, so the first fetch always
        // happens.
        li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        // The loop repeats while the last fetch reported SQLCode 0. In PowerBuilder, 100 signals
        // no more rows and -1 an error, and either one ends the loop without adding an entry.
        while ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        //Look for any current themes tied to this name (as the first identity)
        {
            // The array is rebuilt from the current variables on each pass because Fetch fills
            // this array, and its values are copied back into the variables just below.
            l_fetch_vals = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_asso_type, (Sybase.PowerBuilder.IPBValue)(object)l_asso_desc, (Sybase.PowerBuilder.IPBValue)(object)l_cnt_ctr, (Sybase.PowerBuilder.IPBValue)(object)l_rel_table };
            // Fetches the next row. The type list String, String, Long, String must match both the
            // select columns and the array order, or values land in the wrong variable.
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr00, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String }, l_fetch_vals);
            // Copies the fetched type back out of the array; the next three lines do the same for
            // description, count and related table.
            l_asso_type = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[0];
            l_asso_desc = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[1];
            l_cnt_ctr = (Sybase.PowerBuilder.PBLong)(object)l_fetch_vals[2];
            l_rel_table = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[3];
            // The outcome of this fetch is read from the transaction object, not from the call. It
            // both gates the append below and decides whether the loop repeats.
            li_rtn = (Sybase.PowerBuilder.PBLong)(object)this.transobj.SQLCode;
            if ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                // Advances to the next slot; with li_theme at 2 before this row, the entry is
                // written to slot 3.
                li_theme++;
                // Every field write indexes through Extend(li_theme), so that call is made before
                // each assignment to reach the slot; the association type becomes type_text.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_text = l_asso_type;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_desc = l_asso_desc;
                // type_cnt stores the grouped Count(*), the number of matching associations in
                // this group.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_cnt = l_cnt_ctr;
                // type_key stores the other side's related table, which is related_table2 here
                // because the name is the first identity.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_key = l_rel_table;
                // An empty status marks a current association; the two future blocks write
                // 'Future' instead.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].status_ind = new Sybase.PowerBuilder.PBString("");
                // type_code tells the four sources apart: 1 current as first identity, 2 future as
                // first, 3 current as second, 4 future as second.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_code = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                // Every entry from this method is tagged THEME with system name CI, next to the
                // name number taken from Long(name_ctr).
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].assoc_type = new Sybase.PowerBuilder.PBString("THEME");
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].name_ctr = Sybase.PowerBuilder.PBSystemFunctions.Long(name_ctr);
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].sys_name = new Sybase.PowerBuilder.PBString("CI");
            }
        }
        // Closes the first cursor before the next query is set up, so only one of these cursors is
        // open at a time on transobj.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr00);
        //Look for any future themes tied to this name (as the first identity)
        l_cr002 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and nucAssociation.key1 = ", "    and nucAssociation.association_type not like '%inf%'    and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description    ORDER BY nucAssociationControl.identity1_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        if (object.ReferenceEquals(l_cr002, null))
        {
            l_cr002 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and nucAssociation.key1 = ", "    and nucAssociation.association_type not like '%inf%'    and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description    ORDER BY nucAssociationControl.identity1_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        }
        // Opens the second query. It matches the first, except that it keeps only associations
        // whose date_effective is after now and does not test date_ended.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr002);
        // Reset to 0 so the loop runs; li_rtn still holds the nonzero code that ended the previous
        // loop, which would otherwise skip this block entirely.
        li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        while ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            l_fetch_vals = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_asso_type, (Sybase.PowerBuilder.IPBValue)(object)l_asso_desc, (Sybase.PowerBuilder.IPBValue)(object)l_cnt_ctr, (Sybase.PowerBuilder.IPBValue)(object)l_rel_table };
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr002, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String }, l_fetch_vals);
            l_asso_type = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[0];
            l_asso_desc = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[1];
            l_cnt_ctr = (Sybase.PowerBuilder.PBLong)(object)l_fetch_vals[2];
            l_rel_table = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[3];
            // As in the first block, a nonzero SQLCode ends this loop with no entry added.
            li_rtn = (Sybase.PowerBuilder.PBLong)(object)this.transobj.SQLCode;
            if ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                // li_theme continues from where the first block stopped: if that block filled
                // slots 3 and 4, the first future row goes to slot 5.
                li_theme++;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_text = l_asso_type;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_desc = l_asso_desc;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_cnt = l_cnt_ctr;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_key = l_rel_table;
                // 'Future' marks rows that came from the date_effective query.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].status_ind = new Sybase.PowerBuilder.PBString("Future");
                // Code 2: a future association where the name is the first identity.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_code = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2);
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].assoc_type = new Sybase.PowerBuilder.PBString("THEME");
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].name_ctr = Sybase.PowerBuilder.PBSystemFunctions.Long(name_ctr);
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].sys_name = new Sybase.PowerBuilder.PBString("CI");
            }
        }
        // Closes the second cursor before the second-identity queries begin.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr002);
        //Look for any current themes tied to this name (as the second identity)
        l_cr003 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and nucAssociation.key2 = ", "    and nucAssociation.association_type not like '%inf%'    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description    ORDER BY nucAssociationControl.identity2_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        if (object.ReferenceEquals(l_cr003, null))
        {
            l_cr003 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and nucAssociation.key2 = ", "    and nucAssociation.association_type not like '%inf%'    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description    ORDER BY nucAssociationControl.identity2_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        }
        // The third query swaps the roles. It matches the name against key2 where related_table2 =
        // 'N', takes identity2_description and returns related_table1, with the same current-date
        // filter as the first query.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr003);
        // Reset again, since the previous loop left li_rtn nonzero.
        li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        while ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            l_fetch_vals = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_asso_type, (Sybase.PowerBuilder.IPBValue)(object)l_asso_desc, (Sybase.PowerBuilder.IPBValue)(object)l_cnt_ctr, (Sybase.PowerBuilder.IPBValue)(object)l_rel_table };
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr003, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String }, l_fetch_vals);
            l_asso_type = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[0];
            l_asso_desc = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[1];
            l_cnt_ctr = (Sybase.PowerBuilder.PBLong)(object)l_fetch_vals[2];
            l_rel_table = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[3];
            li_rtn = (Sybase.PowerBuilder.PBLong)(object)this.transobj.SQLCode;
            // Only a successful fetch adds an entry; the fetch that ends the loop adds nothing.
            if ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                li_theme++;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_text = l_asso_type;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_desc = l_asso_desc;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_cnt = l_cnt_ctr;
                // type_key holds related_table1 here, the table on the first-identity side.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_key = l_rel_table;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].status_ind = new Sybase.PowerBuilder.PBString("");
                // Code 3: a current association where the name is the second identity.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_code = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(3);
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].assoc_type = new Sybase.PowerBuilder.PBString("THEME");
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].name_ctr = Sybase.PowerBuilder.PBSystemFunctions.Long(name_ctr);
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].sys_name = new Sybase.PowerBuilder.PBString("CI");
            }
        }
        // Closes the third cursor before the last query is created.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr003);
        //Look for any future themes tied to this name (as the second identity)
        l_cr004 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and nucAssociation.key2 = ", "    and nucAssociation.association_type not like '%inf%'    and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description    ORDER BY nucAssociationControl.identity2_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        if (object.ReferenceEquals(l_cr004, null))
        {
            l_cr004 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] { "   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and nucAssociation.key2 = ", "    and nucAssociation.association_type not like '%inf%'    and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description    ORDER BY nucAssociationControl.identity2_description    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)name_ctr }, this.transobj);
        }
        // Opens the fourth query, which combines the second-identity match of the third query with
        // the future filter of the second: date_effective after now.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr004);
        // Reset so the final loop runs at least once.
        li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        while ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            l_fetch_vals = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_asso_type, (Sybase.PowerBuilder.IPBValue)(object)l_asso_desc, (Sybase.PowerBuilder.IPBValue)(object)l_cnt_ctr, (Sybase.PowerBuilder.IPBValue)(object)l_rel_table };
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr004, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String }, l_fetch_vals);
            l_asso_type = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[0];
            l_asso_desc = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[1];
            l_cnt_ctr = (Sybase.PowerBuilder.PBLong)(object)l_fetch_vals[2];
            l_rel_table = (Sybase.PowerBuilder.PBString)(object)l_fetch_vals[3];
            // The SQLCode from this fetch decides both the append and whether another row is read.
            li_rtn = (Sybase.PowerBuilder.PBLong)(object)this.transobj.SQLCode;
            if ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                // Continuing the trace, if the third block ended at slot 7, the first row here
                // goes to slot 8.
                li_theme++;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_text = l_asso_type;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_desc = l_asso_desc;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_cnt = l_cnt_ctr;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_key = l_rel_table;
                // Future second-identity rows carry the 'Future' status like those from the second
                // block.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].status_ind = new Sybase.PowerBuilder.PBString("Future");
                // Code 4: a future association where the name is the second identity.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].type_code = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(4);
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].assoc_type = new Sybase.PowerBuilder.PBString("THEME");
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].name_ctr = Sybase.PowerBuilder.PBSystemFunctions.Long(name_ctr);
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_theme)].sys_name = new Sybase.PowerBuilder.PBString("CI");
            }
        }
        // Closing the last cursor ends the method; callers read the collected entries from
        // ist_assoc_list.assoc_sum_det.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_cr004);
    }
}
