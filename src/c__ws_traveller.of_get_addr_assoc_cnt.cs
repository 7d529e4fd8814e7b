/*
 * Counts database rows linked to a property number, and for associations also an address counter,
 * with embedded selects run on proptransobj. of_get_addr_assoc_cnt adds up four association
 * counts, covering both key positions in nucAssociation and both running and not-yet-effective
 * links. of_get_attrib_cnt and of_get_alias_cnt each run one select over the attribute or alias
 * tables, filtered on the property number. Each method reads its count from a fresh output array
 * and returns it without writing any field.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

using Sybase.PowerBuilder.DB;
public partial class c__ws_traveller : PBNonVisualObject {
    /// <summary>
    /// Returns the sum of four counts: key1 links still running, key1 links not yet effective, and
    /// the same two for key2. The property number is matched against 'Pr' keys and address_ctr
    /// against 'Addr' keys. For example, reads of 2, 1, 3 and 0 return 6.
    /// </summary>
    [PBFunction("of_get_addr_assoc_cnt", 0, PBFunctionType.Function)]
    public virtual PBLong of_get_addr_assoc_cnt(PBLong address_id, PBLong address_ctr, PBString property_no) {
        PBLong addr_assoc_cnt = PBLong.DefaultValue;
        PBLong total_assoc_cnt = PBLong.DefaultValue;
        PBLong address_no = PBLong.DefaultValue;
        PBString address_no_str = PBString.DefaultValue;
        PBString table_no = PBString.DefaultValue;
        PBDate curr_dt = PBDate.DefaultValue;
        IPBValue[] select_out;
        address_no_str = PBSystemFunctions.String((PBAny)address_id);
        // address_ctr, not address_id, is the value bound against the 'Addr' key in every query
        // below.
        address_no = address_ctr;
        table_no = property_no;
        // The date is bound twice in each current-link query, once for each gap between SQL
        // fragments. It is today's date, so links that have already ended are not counted.
        curr_dt = PBSystemFunctions.Today();
        // The out array is built fresh before every select so each call writes into its own slot
        // rather than one shared by the earlier query. A select that finds no row (the GROUP BY
        // gives none when nothing matches) leaves the count as it was, so the count is set to 0
        // before each later select, as it stands before the first.
        select_out = new IPBValue[]{addr_assoc_cnt};
        // The values array lists table_no, address_no and the date twice, in the order of the gaps
        // between the SQL fragments. The same list is given both to the statement and to Select,
        // so the two must change together. Counts are taken per GROUP BY group on the
        // related_table2 side columns.
        PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ", 
                ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ", 
                "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ", 
                " or ", 
                " is null)   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}, new IPBValue[]{table_no,address_no,curr_dt, 
                    curr_dt}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{table_no,address_no,curr_dt,curr_dt}, select_out, new PBDataType[]{PBDataType.Long}, proptransobj);
        addr_assoc_cnt = (PBLong)select_out[0];
        // Adds this query's count to the running total, which starts from PBLong.DefaultValue.
        total_assoc_cnt = total_assoc_cnt + addr_assoc_cnt;
        addr_assoc_cnt = (PBLong)0;
        select_out = new IPBValue[]{addr_assoc_cnt};
        // Counts key1 links whose effective date is later than the database server's getdate(),
        // not the bound curr_dt. This query therefore takes no date parameter and binds only the
        // two keys.
        PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ", 
                ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ", 
                "))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}, new IPBValue[]{table_no,address_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{table_no,address_no}, select_out, new PBDataType[]{PBDataType.Long}, proptransobj);
        addr_assoc_cnt = (PBLong)select_out[0];
        total_assoc_cnt = total_assoc_cnt + addr_assoc_cnt;
        addr_assoc_cnt = (PBLong)0;
        select_out = new IPBValue[]{addr_assoc_cnt};
        // Mirrors the first query with key2 and related_table2, so links where the property or
        // address is the second party are counted too. Grouping and ordering move to the
        // related_table1 and identity2_description side.
        PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ", 
                ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ", 
                "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ", 
                " or ", 
                " is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}, new IPBValue[]{table_no,address_no,curr_dt, 
                    curr_dt}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{table_no,address_no,curr_dt,curr_dt}, select_out, new PBDataType[]{PBDataType.Long}, proptransobj);
        addr_assoc_cnt = (PBLong)select_out[0];
        total_assoc_cnt = total_assoc_cnt + addr_assoc_cnt;
        addr_assoc_cnt = (PBLong)0;
        select_out = new IPBValue[]{addr_assoc_cnt};
        // Key2 counterpart of the not-yet-effective query, again compared with the server's
        // getdate() and binding only the two keys.
        PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ", 
                ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ", 
                "))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}, new IPBValue[]{table_no,address_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{table_no,address_no}, select_out, new PBDataType[]{PBDataType.Long}, proptransobj);
        addr_assoc_cnt = (PBLong)select_out[0];
        total_assoc_cnt = total_assoc_cnt + addr_assoc_cnt;
        return total_assoc_cnt;
    }
    /// <summary>
    /// Counts attribute rows for the property number whose control entry relates to 'Pr' or 'Addr'
    /// and whose status is one of the three codes set below. No address value takes part in this
    /// count.
    /// </summary>
    [PBFunction("of_get_attrib_cnt", 0, PBFunctionType.Function)]
    public virtual PBLong of_get_attrib_cnt(PBString property_no) {
        PBLong attrib_cnt = PBLong.DefaultValue;
        PBString table_no = PBString.DefaultValue;
        PBString attr_addr = PBString.DefaultValue;
        PBString attr_property = PBString.DefaultValue;
        PBString attr_propapp = PBString.DefaultValue;
        IPBValue[] select_out;
        table_no = property_no;
        attr_addr = "C";
        attr_property = "F";
        attr_propapp = "P";
        select_out = new IPBValue[]{attrib_cnt};
        // The four values fill the gaps in order: table_no, then the three status codes as three
        // OR'd alternatives. The count comes back as a long in select_out[0].
        PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from nucAttribute,nucAttributeControl    Where nucAttribute.attribute_type = nucAttributeControl.attribute_type    and (nucAttributeControl.related_table = 'Pr' or nucAttributeControl.related_table = 'Addr')   and nucAttribute.table_no = ", 
                "    and (nucAttribute.status = ", 
                " or nucAttribute.status = ", 
                " or nucAttribute.status = ", 
                ")   GROUP BY nucAttributeControl.related_table,nucAttribute.attribute_type,nucAttributeControl.description,nucAttribute.status    ORDER BY nucAttributeControl.description    "}, new IPBValue[]{table_no,attr_addr,attr_property, 
                    attr_propapp}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{table_no,attr_addr,attr_property,attr_propapp}, select_out, new PBDataType[]{PBDataType.Long}, proptransobj);
        attrib_cnt = (PBLong)select_out[0];
        return attrib_cnt;
    }
    /// <summary>
    /// Counts alias rows for the property number whose alias control entry relates to 'Pr' or
    /// 'Addr'. There is no status or date filter, and grouping is by alias type and its
    /// description.
    /// </summary>
    [PBFunction("of_get_alias_cnt", 0, PBFunctionType.Function)]
    public virtual PBLong of_get_alias_cnt(PBString property_no) {
        PBLong alias_cnt = PBLong.DefaultValue;
        PBString table_no = PBString.DefaultValue;
        IPBValue[] select_out;
        table_no = property_no;
        select_out = new IPBValue[]{alias_cnt};
        // Only one gap exists, so table_no is the single bound value, passed both to the statement
        // and to Select.
        PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from nucAlias,nucAliasControl    Where nucAlias.alias_type = nucAliasControl.alias_type    and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ", 
                "    GROUP BY nucAlias.alias_type,nucAliasControl.description    ORDER BY nucAliasControl.description    "}, new IPBValue[]{table_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{table_no}, select_out, new PBDataType[]{PBDataType.Long}, proptransobj);
        // Reads back the long the select placed in the output array and returns it as is.
        alias_cnt = (PBLong)select_out[0];
        return alias_cnt;
    }
}
