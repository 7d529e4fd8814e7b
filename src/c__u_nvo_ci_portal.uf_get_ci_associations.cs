/*
 * Appends summary rows of association links for one property and address to the shared list
 * ist_assoc_list.assoc_sum_det, reading through the transaction object transobj. Four cursors run
 * in a fixed order: current links where the property or address is the first key, then future
 * links on that side, then current and future links where it is the second key. Each query groups
 * links by association type and by the other side's table, form and key name, and returns a count
 * per group, so one list entry stands for a group of links rather than a single link. Entries go
 * after whatever the list already holds, and type_code 1 to 4 records which of the four queries
 * produced each one.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
    /// <summary>
    /// Results reach the caller only through ist_assoc_list, since there is no return value.
    /// property_no is matched where the control row names 'Pr', and address_ctr where it names
    /// 'Addr'. A non-zero SQLCode only ends the loop of the cursor being read, and nothing about it
    /// is passed back.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_get_ci_associations", PBModifier.Public, PBFunctionType.Subroutine)]
    public virtual void uf_get_ci_associations(PBString property_no, PBLong address_ctr, PBString history_ind)
    {
        // Last filled position in assoc_sum_det. It starts at the list's upper bound and is raised
        // before each write, so the numbering carries on across all four cursors.
        PBLong assoc_idx = PBLong.DefaultValue;
        PBLong err_rtn2 = PBLong.DefaultValue;
        PBLong res = PBLong.DefaultValue;
        PBLong addr_ctr = PBLong.DefaultValue;
        // These receive one fetched row: type_text gets the association type, type_desc the
        // description, type_key the other side's related table, and form_name and key_name that
        // side's form and key name.
        PBString type_text = PBString.DefaultValue;
        PBString type_desc = PBString.DefaultValue;
        PBString type_key = PBString.DefaultValue;
        PBString form_name = PBString.DefaultValue;
        PBString key_name = PBString.DefaultValue;
        PBString prop_no = PBString.DefaultValue;
        PBDate todays_date = PBDate.DefaultValue;
        // One cursor per query. Each is opened, read to the end and closed before the next one is
        // built.
        DBCursor assoc_cursor = null;
        DBCursor assoc_future_cursor = null;
        DBCursor assoc_us_cursor = null;
        DBCursor assoc_future_us_cursor = null;
        // Rebuilt before every fetch from the current locals and read back after it, because the
        // fetch delivers its columns through this array.
        IPBValue[] fetch_values = null;
        // The local copies are what gets bound into the SQL. The stored entries use the original
        // parameters, which hold the same values.
        prop_no = property_no;
        addr_ctr = address_ctr;
        // todays_date is bound to both date placeholders. With history asked for ("Y") it is null,
        // so the clause "<date> is null" is true and the end date removes no row from the current
        // groups; otherwise it is today, and links ended by today are left out.
        if (history_ind == "Y")
        {
            todays_date.SetNull();
        }
        else
        {
            todays_date = PBSystemFunctions.Today();
        }
        // err_rtn2 is the loop condition for every cursor. It is set to 0 before each loop so the
        // first fetch always runs.
        err_rtn2 = 0;
        // Example: with 3 entries already in the list, UpperBound gives 3 and the first fetched
        // group lands at 4. An empty list gives 0, so filling starts at 1.
        assoc_idx = PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);
        // The text pieces are joined with the four bound values between them, in order: prop_no
        // into the 'Pr' test, addr_ctr into the 'Addr' test, then todays_date twice into the
        // end-date test. No condition is placed on date_effective, so a link that starts in the
        // future and has not ended falls into this group and is counted again by the future query
        // below.
        assoc_cursor = new DBCursor("__DBVARPrefix_c1", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " , ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " , "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " , " or " , " is null)   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}, new IPBValue[] {prop_no, addr_ctr, todays_date, todays_date}, transobj);
        if (!(assoc_cursor != null))
        {
            assoc_cursor = new DBCursor("__DBVARPrefix_c1", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " , ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " , "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " , " or " , " is null)   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}, new IPBValue[] {prop_no, addr_ctr, todays_date, todays_date}, transobj);
        }
        // Opened on the session's runtime object. The fetches below read from it until SQLCode
        // leaves 0.
        PBSQL.Open(PBSession.CurrentSession.rtthis, assoc_cursor);
        err_rtn2 = 0;
        // Any non-zero SQLCode, whether the rows have run out or the fetch failed, ends the loop.
        // If the first fetch fails, this query adds no entry.
        while (err_rtn2 == 0)
        {
            fetch_values = new IPBValue[] {type_text, type_desc, res, type_key, form_name, key_name};
            // Six output columns in select order, with the third typed Long for the count. This
            // order must match both the SELECT list and fetch_values, or values land in the wrong
            // fields.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, assoc_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
            type_text = (PBString)fetch_values[0];
            type_desc = (PBString)fetch_values[1];
            // res holds the Count(*) column, the number of links in the group.
            res = (PBLong)fetch_values[2];
            type_key = (PBString)fetch_values[3];
            form_name = (PBString)fetch_values[4];
            key_name = (PBString)fetch_values[5];
            // Read right after the fetch. The copied locals are stored only when it is 0, so
            // values from a failed fetch never reach the list.
            err_rtn2 = transobj.SQLCode;
            if (err_rtn2 == 0)
            {
                // Raised once per row, so all twelve fields below go to the same new entry.
                assoc_idx = assoc_idx + 1;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_text = type_text;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_desc = type_desc;
                // Example: two links of one association type to the same table give one entry with
                // type_cnt 2.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_cnt = res;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_key = type_key;
                // An empty status marks a current group; the future loops write 'Future' instead.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].status_ind = "";
                // type_code 1 means a current link with this property or address on the key1 side.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_code = 1;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].form_name = form_name;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].key_name = key_name;
                // assoc_type and sys_name are fixed for every entry this method writes.
                // property_no and address_ctr record which inputs the group belongs to.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].assoc_type = "ASSOCIATION";
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].property_no = property_no;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].address_ctr = address_ctr;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].sys_name = "CI";
            }
        }
        // Each cursor is closed before the next query is declared and opened.
        PBSQL.Close(PBSession.CurrentSession.rtthis, assoc_cursor);
        // Same key tests as the first query, but only links whose date_effective lies after the
        // database server's getdate(). todays_date is not bound here, so history_ind has no effect
        // on the future groups.
        assoc_future_cursor = new DBCursor("__DBVARPrefix_c2", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " , ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " , "))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}, new IPBValue[] {prop_no, addr_ctr}, transobj);
        if (!(assoc_future_cursor != null))
        {
            assoc_future_cursor = new DBCursor("__DBVARPrefix_c2", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " , ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " , "))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}, new IPBValue[] {prop_no, addr_ctr}, transobj);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, assoc_future_cursor);
        // Reset because the previous loop ended with err_rtn2 non-zero.
        err_rtn2 = 0;
        while (err_rtn2 == 0)
        {
            fetch_values = new IPBValue[] {type_text, type_desc, res, type_key, form_name, key_name};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, assoc_future_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
            type_text = (PBString)fetch_values[0];
            type_desc = (PBString)fetch_values[1];
            res = (PBLong)fetch_values[2];
            type_key = (PBString)fetch_values[3];
            form_name = (PBString)fetch_values[4];
            key_name = (PBString)fetch_values[5];
            // The same SQLCode check as the first loop decides whether this row is stored and
            // whether reading goes on.
            err_rtn2 = transobj.SQLCode;
            if (err_rtn2 == 0)
            {
                assoc_idx = assoc_idx + 1;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_text = type_text;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_desc = type_desc;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_cnt = res;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_key = type_key;
                // 'Future' with type_code 2 marks future links on the key1 side.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].status_ind = "Future";
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_code = 2;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].form_name = form_name;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].key_name = key_name;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].assoc_type = "ASSOCIATION";
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].property_no = property_no;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].address_ctr = address_ctr;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].sys_name = "CI";
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, assoc_future_cursor);
        // Reverse direction: the property or address is matched in key2 where related_table2 is
        // 'Pr' or 'Addr'. The description, related table, form and key name come from the
        // identity1 side, so type_key names the table at the key1 end. The bound values and the
        // end-date test are as in the first query.
        assoc_us_cursor = new DBCursor("__DBVARPrefix_c3", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " , ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " , "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " , " or " , " is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}, new IPBValue[] {prop_no, addr_ctr, todays_date, todays_date}, transobj);
        if (!(assoc_us_cursor != null))
        {
            assoc_us_cursor = new DBCursor("__DBVARPrefix_c3", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " , ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " , "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " , " or " , " is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}, new IPBValue[] {prop_no, addr_ctr, todays_date, todays_date}, transobj);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, assoc_us_cursor);
        // Reset again so the loop for the key2-side current links starts with a fetch.
        err_rtn2 = 0;
        while (err_rtn2 == 0)
        {
            fetch_values = new IPBValue[] {type_text, type_desc, res, type_key, form_name, key_name};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, assoc_us_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
            type_text = (PBString)fetch_values[0];
            type_desc = (PBString)fetch_values[1];
            res = (PBLong)fetch_values[2];
            type_key = (PBString)fetch_values[3];
            form_name = (PBString)fetch_values[4];
            key_name = (PBString)fetch_values[5];
            err_rtn2 = transobj.SQLCode;
            if (err_rtn2 == 0)
            {
                assoc_idx = assoc_idx + 1;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_text = type_text;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_desc = type_desc;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_cnt = res;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_key = type_key;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].status_ind = "";
                // type_code 3 means a current link with this property or address on the key2 side.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_code = 3;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].form_name = form_name;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].key_name = key_name;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].assoc_type = "ASSOCIATION";
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].property_no = property_no;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].address_ctr = address_ctr;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].sys_name = "CI";
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, assoc_us_cursor);
        // Future links on the key2 side, again measured against getdate() with only the two keys
        // bound.
        assoc_future_us_cursor = new DBCursor("__DBVARPrefix_c4", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " , ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " , "))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}, new IPBValue[] {prop_no, addr_ctr}, transobj);
        if (!(assoc_future_us_cursor != null))
        {
            assoc_future_us_cursor = new DBCursor("__DBVARPrefix_c4", new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " , ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " , "))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}, new IPBValue[] {prop_no, addr_ctr}, transobj);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, assoc_future_us_cursor);
        // Reset once more; the previous cursor's last fetch left a non-zero code.
        err_rtn2 = 0;
        while (err_rtn2 == 0)
        {
            fetch_values = new IPBValue[] {type_text, type_desc, res, type_key, form_name, key_name};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, assoc_future_us_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
            type_text = (PBString)fetch_values[0];
            type_desc = (PBString)fetch_values[1];
            res = (PBLong)fetch_values[2];
            type_key = (PBString)fetch_values[3];
            form_name = (PBString)fetch_values[4];
            key_name = (PBString)fetch_values[5];
            err_rtn2 = transobj.SQLCode;
            if (err_rtn2 == 0)
            {
                assoc_idx = assoc_idx + 1;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_text = type_text;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_desc = type_desc;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_cnt = res;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_key = type_key;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].status_ind = "Future";
                // type_code 4 completes the set. Entries end up in query order, and within each
                // query the groups are sorted by description.
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].type_code = 4;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].form_name = form_name;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].key_name = key_name;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].assoc_type = "ASSOCIATION";
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].property_no = property_no;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].address_ctr = address_ctr;
                ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)assoc_idx)].sys_name = "CI";
            }
        }
        // After this close, the list holds every group fetched, appended to what it held on entry.
        // Nothing here clears the list, so calling the method twice for the same inputs adds the
        // same groups twice.
        PBSQL.Close(PBSession.CurrentSession.rtthis, assoc_future_us_cursor);
    }
}
