/*
 * Looks up the alias rows for one record and returns them as a list of association details, with a
 * header of column labels and one entry per row. The record number and alias type come from the
 * input object and are bound into a cursor query. Rows are fetched one at a time until the
 * transaction reports a nonzero SQL code. The cursor is opened before fetching and closed before
 * returning.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_nvo_ci_portal : PBNonVisualObject {

    #region object functions
// 
// Object type: Function (user)
// Function:    uf_get_ci_alias_details_name
// 
[PBFunction("uf_get_ci_alias_details_name", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__pr_assoc_details_list uf_get_ci_alias_details_name(c__pr_assoc_details_input a_params) {
        PBLong l_i = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBLong l_sqlcode = PBLong.DefaultValue;
        PBLong l_type_cnt = PBLong.DefaultValue;
        PBLong type_code = PBLong.DefaultValue;
        PBLong alias_ctr = PBLong.DefaultValue;
        PBString l_property_no = PBString.DefaultValue;
        PBString l_form_name = PBString.DefaultValue;
        PBString l_key_name = PBString.DefaultValue;
        PBString l_type_text = PBString.DefaultValue;
        PBString l_type_desc = PBString.DefaultValue;
        PBString l_alias_type = PBString.DefaultValue;
        PBString l_alias_description = PBString.DefaultValue;
        PBString l_alias = PBString.DefaultValue;
        PBString l_alias_name_ctr = PBString.DefaultValue;
        PBString l_type_key = PBString.DefaultValue;
        PBDate ld_null = PBDate.DefaultValue;
        // The result object is created through the current session rather than with new, and is
        // filled in place before being returned.
        c__pr_assoc_details_list l_lo_assoc_details = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list)); //object
        DBCursor l_dc_alias_details = null;
        ld_null.SetNull();
        l_type_text = a_params.type_text;
        l_type_desc = a_params.type_desc;
        l_type_cnt = a_params.type_cnt;
        l_type_key = a_params.type_key;
        type_code = a_params.type_code;
        l_form_name = a_params.form_name;
        l_key_name = a_params.key_name;
        l_property_no = a_params.property_no;
        // The record counter is turned into a string because it is bound as a value into the
        // cursor text that filters nucAlias.table_no.
        l_alias_name_ctr = PBSystemFunctions.String(a_params.name_ctr);
        i = 0;
        l_i = 0;
        // These four labels in field_txt slots 1 to 4 name the columns that each fetched row fills
        // as data1 to data4, in the same order.
        l_lo_assoc_details.field_txt[l_lo_assoc_details.field_txt.Extend(1)] = new PBString("Alias Ctr");
        l_lo_assoc_details.field_txt[l_lo_assoc_details.field_txt.Extend(2)] = new PBString("Alias Type");
        l_lo_assoc_details.field_txt[l_lo_assoc_details.field_txt.Extend(3)] = new PBString("Description");
        l_lo_assoc_details.field_txt[l_lo_assoc_details.field_txt.Extend(4)] = new PBString("Alias");
        // The cursor joins each alias to its control row to get the description, keeping only
        // control rows whose related_table is 'N' and aliases that match both the record number
        // and the requested alias type.
        l_dc_alias_details = new DBCursor("__DBVARPrefix_c1", new string[]{"   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias    From nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)on nucAlias.alias_type = nucAliasControl.alias_type    where (nucAliasControl.related_table = 'N')   and nucAlias.table_no = ", "    and nucAlias.alias_type = ", "    "}, new IPBValue[]{l_alias_name_ctr, l_type_text}, transobj);
        if (l_dc_alias_details == null) {
            l_dc_alias_details = new DBCursor("__DBVARPrefix_c1", new string[]{"   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias    From nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)on nucAlias.alias_type = nucAliasControl.alias_type    where (nucAliasControl.related_table = 'N')   and nucAlias.table_no = ", "    and nucAlias.alias_type = ", "    "}, new IPBValue[]{l_alias_name_ctr, l_type_text}, transobj);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, l_dc_alias_details);
        // Starting at 0 makes the loop run its first fetch.
        l_sqlcode = 0;
        while (l_sqlcode == 0) {
            // The fetch writes its results into this array, so the four locals are read back from
            // it after each call.
            IPBValue[] l_fetch_values = new IPBValue[]{alias_ctr, l_alias_type, l_alias_description, l_alias};
            DBStatement l_fetch_statement = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
            PBDataType[] l_fetch_types = new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_dc_alias_details, l_fetch_statement, l_fetch_types, l_fetch_values);
            alias_ctr = (PBLong)l_fetch_values[0];
            l_alias_type = (PBString)l_fetch_values[1];
            l_alias_description = (PBString)l_fetch_values[2];
            l_alias = (PBString)l_fetch_values[3];
            // A SQL code of 0 means a row was fetched; 100 means no more rows and a negative value
            // means an error, and either of those ends the loop.
            l_sqlcode = transobj.SQLCode;
            if (l_sqlcode == 0) {
                // The counter starts at 0, so entries are numbered from 1, and all four
                // assignments below go to the same entry i; three matching rows give entries 1 to
                // 3.
                i = i + 1;
                ((c__pr_assoc_details)l_lo_assoc_details.assoc_details[l_lo_assoc_details.assoc_details.Extend((int)i)]).data1 = PBSystemFunctions.String(alias_ctr);
                ((c__pr_assoc_details)l_lo_assoc_details.assoc_details[l_lo_assoc_details.assoc_details.Extend((int)i)]).data2 = l_alias_type;
                ((c__pr_assoc_details)l_lo_assoc_details.assoc_details[l_lo_assoc_details.assoc_details.Extend((int)i)]).data3 = l_alias_description;
                ((c__pr_assoc_details)l_lo_assoc_details.assoc_details[l_lo_assoc_details.assoc_details.Extend((int)i)]).data4 = l_alias;
            }
        }
        // The cursor is closed however the loop ended, and the caller gets the rows collected up
        // to that point, which may be none.
        PBSQL.Close(PBSession.CurrentSession.rtthis, l_dc_alias_details);
        return l_lo_assoc_details;
    }
#endregion object functions

}
