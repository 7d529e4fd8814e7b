/*
 * Adds alias-type summary rows for one property to the shared list ist_assoc_list.assoc_sum_det. A
 * cursor groups the property's aliases by type and counts them. Each fetched row becomes a new
 * entry after those already in the list. Each entry is tagged as assoc_type ALIAS with sys_name CI
 * and type_code 1. Calls append rather than replace, so running it twice for the same property
 * lists each alias type twice.
 */
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_nvo_ci_portal : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Registered as a subroutine, so it returns nothing; its only output is the entries written
    /// into ist_assoc_list.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_get_ci_alias", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Subroutine)]
    public virtual void uf_get_ci_alias(Sybase.PowerBuilder.PBString property_no)
    {
        // Local variable scope.
        PBLong li_count = PBLong.DefaultValue;
        // These locals receive one fetched row: the alias type, its description and the count of
        // aliases of that type.
        PBLong lcnt = PBLong.DefaultValue;
        PBString ls_type_text = PBString.DefaultValue;
        PBString ls_type_desc = PBString.DefaultValue;
        PBString ls_type_key = PBString.DefaultValue;
        // Temp work variables.
        DBCursor lds_sum;

        // Starting from the current upper bound makes new rows append after existing ones: with 3
        // entries already present, the first fetched row lands at index 4.
        li_count = ist_assoc_list.assoc_sum_det.UpperBound();
        {
            string sqlprepkey1_stmt7 = "__DBVARPrefix_c1";
            // The query text is split in two around table_no, and the property_no value from the
            // next line is bound between the pieces, so only aliases tied to that property are
            // counted.
            string[] sqlprepkey1_stmt4 = { "   Select nucAlias.alias_type,nucAliasControl.description,Count (*)   From nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)on nucAlias.alias_type = nucAliasControl.alias_type    where (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ", "    GROUP BY nucAlias.alias_type,nucAliasControl.description    ORDER BY nucAliasControl.description    " };
            IPBValue[] sqlprepkey1_stmt6 = { property_no };
            lds_sum = new DBCursor(sqlprepkey1_stmt7, sqlprepkey1_stmt4, sqlprepkey1_stmt6, transobj);
        }
        if (lds_sum == null)
        {
            string sqlprepkey1_stmt5 = "__DBVARPrefix_c1";
            string[] sqlprepkey1_stmt2 = { "   Select nucAlias.alias_type,nucAliasControl.description,Count (*)   From nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)on nucAlias.alias_type = nucAliasControl.alias_type    where (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ", "    GROUP BY nucAlias.alias_type,nucAliasControl.description    ORDER BY nucAliasControl.description    " };
            IPBValue[] sqlprepkey1_stmt3 = { property_no };
            lds_sum = new DBCursor(sqlprepkey1_stmt5, sqlprepkey1_stmt2, sqlprepkey1_stmt3, transobj);
        }
        // The cursor must be opened before the first fetch and closed after the loop.
        PBSQL.Open(PBSession.CurrentSession.rtthis, lds_sum);
        while (true)
        {
            IPBValue[] fetchvarlist1 = { ls_type_text, ls_type_desc, lcnt };
            // Fetch fills the array slots, and the next three lines copy the values back into the
            // locals.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_sum, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long }, fetchvarlist1);
            ls_type_text = (PBString)fetchvarlist1[0];
            ls_type_desc = (PBString)fetchvarlist1[1];
            lcnt = (PBLong)fetchvarlist1[2];
            // Any nonzero SQLCode, whether from running out of rows or from an error, ends the
            // loop before anything is added for that fetch.
            if (!(transobj.SQLCode == new PBInt(0))) { break; }
            // Every assignment below targets the same new slot, li_count.
            li_count++;
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).type_text = ls_type_text;
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).type_desc = ls_type_desc;
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).type_cnt = lcnt;
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).type_key = ls_type_key;
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).status_ind = "";
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).type_code = (new PBInt(1));
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).assoc_type = "ALIAS";
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).property_no = property_no;
            ((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend(li_count)]).sys_name = "CI";
        }
        // Reached after both end of data and a fetch error, so the cursor is closed either way.
        PBSQL.Close(PBSession.CurrentSession.rtthis, lds_sum);
    }
}
