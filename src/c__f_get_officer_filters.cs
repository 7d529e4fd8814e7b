/*
 * Collects the saved filters of one filter type that a user may use, and returns them as a filter
 * list. A first cursor reads the service groups linked to the officer code. With no groups, a
 * static cursor reads the user's private filters plus the shared ones. With groups, a dynamic SQL
 * statement also includes filters tied to any of those groups. Each fetched row is copied into one
 * reused detail object, and a clone of it is appended to the list.
 */
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_get_officer_filters", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_officer_filters : PBFunction_Object
{
    #region constructor

    public c__f_get_officer_filters()
        : base()
    {
    }


    #endregion

    #region methods

    [PBFunction("f_get_officer_filters", PBModifier.Public, PBFunctionType.Function)]
    public static c__filter_list f_get_officer_filters(PBString officer_code, PBString user_id, PBString filter_type)
    {
        // Counts fetched group codes and sets the next position in group_list; reused later as the
        // loop index for building placeholders.
        PBLong group_cnt = PBLong.DefaultValue;
        PBLong row = PBLong.DefaultValue;
        PBLong ncount = PBLong.DefaultValue;
        // Declared but not read; the dynamic statement text is built in sql1.
        PBString sqlsel = PBString.DefaultValue;
        // Group codes found for the officer, from index 1 up to group_cnt.
        PBUnboundedStringArray group_list = new PBUnboundedStringArray();
        PBString name = PBString.DefaultValue;
        PBString share = PBString.DefaultValue;
        PBString sdata = PBString.DefaultValue;
        PBString sgroup = PBString.DefaultValue;
        PBString sql1 = PBString.DefaultValue;
        PBString slist = PBString.DefaultValue;
        IPBValue[] fetch_values;
        // Bind values for the dynamic query, in placeholder order: user_id, then each group code,
        // then filter_type.
        List<IPBValue> sql_args = new List<IPBValue>();
        // One detail object is refilled for every fetched row rather than created per row.
        c__filter_details lfil_det;
        lfil_det = (c__filter_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__filter_details));
        c__filter_list filter_det;
        filter_det = (c__filter_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__filter_list));
        DBCursor c1 = null;
        DBCursor c2 = null;
        DBCursor my_cursor = null;
        #region   select group_code from sr_serv_offs where officer_code = :officer_code 
        c1 = new DBCursor("__DBVARPrefix_c1", new string[]{
        "   select group_code from sr_serv_offs where officer_code = ", 
        " "}, new IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);if (c1 == null) { c1 = new DBCursor("__DBVARPrefix_c1", new string[]{
        "   select group_code from sr_serv_offs where officer_code = ", 
        " "}, new IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);}
        // Each fetch copies the row into the fetch_values array, and sgroup is then read back from
        // it; a SQLCode of 0 means a row was returned.
        PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
        do
        {
            fetch_values = new IPBValue[]{
            sgroup};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{
            new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
            PBDataType.String}, fetch_values);
            sgroup = (PBString)fetch_values[0];
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
            {
                group_cnt++;
                // Stores the group code as entry group_cnt, so three fetched rows fill entries 1
                // to 3.
                group_list[group_list.Extend((int)group_cnt)] = sgroup;
            }
            // Any nonzero code, whether end of data or a database error, ends the loop, so a
            // failed fetch yields only the groups read so far.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
            {
                break;
            }
        }
        while(true);
        PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
        #endregion
        // sgroup is reused here, changing from holding a group code to holding the placeholder
        // text for the IN list.
        if (PBSystemFunctions.UpperBound(group_list) > new PBInt(0))
        {
            // Adds one "?" per group and queues that group's value, so three groups give "?, ?, ?"
            // and three bind values, in the same order.
            for(group_cnt = 1; group_cnt <= PBSystemFunctions.UpperBound(group_list); group_cnt++)
            {
                if (group_cnt == new PBInt(1))
                {
                    sgroup = new PBString("?");
                }
                else
                {
                    sgroup = sgroup + new PBString(", ?");
                }
                sql_args.Add((PBString)group_list[group_cnt]);
            }
        }
        else
        {
            // Clears the last fetched group code so the test below picks the query without groups.
            sgroup = "";
        }
        if (sgroup == new PBString(""))
        {
            #region  select  filter_no,filter_type,filter_share,filter_name,filter_data  
               /* from sr_filters  
where ((user_id = :user_id and filter_share = 'P')or  (filter_share in ('E','G')))and
filter_type = :filter_type  */
            c2 = new DBCursor("__DBVARPrefix_c2", new string[]{
            "   select filter_no,filter_type,filter_share,filter_name,filter_data    from sr_filters    where ((user_id = ", 
            " and filter_share = 'P')or    (filter_share in ('E','G')))and    filter_type = ", 
            " "}, new IPBValue[]{user_id, filter_type}, c__traveller.GetCurrentApplication().sqlca);if (c2 == null) { c2 = new DBCursor("__DBVARPrefix_c2", new string[]{
            "   select filter_no,filter_type,filter_share,filter_name,filter_data    from sr_filters    where ((user_id = ", 
            " and filter_share = 'P')or    (filter_share in ('E','G')))and    filter_type = ", 
            " "}, new IPBValue[]{user_id, filter_type}, c__traveller.GetCurrentApplication().sqlca);}
            PBSQL.Open(PBSession.CurrentSession.rtthis, c2);
            do
            {
                fetch_values = new IPBValue[]{
                row, 
                name, 
                share, 
                slist, 
                sdata};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[]{
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
                PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
                row = (PBLong)fetch_values[0];
                name = (PBString)fetch_values[1];
                share = (PBString)fetch_values[2];
                slist = (PBString)fetch_values[3];
                sdata = (PBString)fetch_values[4];
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    // ncount runs across all rows and gives the 1-based position of each new list
                    // entry.
                    ncount++;
                    // Columns are stored in fetch order: first column into filter_no, second into
                    // filter_type, and so on; group_code is not set in this branch.
                    lfil_det.filter_no = row;
                    lfil_det.filter_type = name;
                    lfil_det.filter_share = share;
                    lfil_det.filter_name = slist;
                    lfil_det.filter_data = sdata;
                    // Stores the result of PBClone of lfil_det, since the same object is
                    // overwritten by the next row.
                    filter_det.filter_det[filter_det.filter_det.Extend((int)ncount)] = PBSystemFunctions.PBClone(lfil_det);
                }
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
                {
                    break;
                }
            }
            while(true);
            PBSQL.Close(PBSession.CurrentSession.rtthis, c2);
            #endregion
        }
        else
        {
            // Only "?" markers are spliced into the text, and group codes travel as bind values;
            // unlike the static query, rows are ordered by filter_name.
            sql1 = @"SELECT filter_no, filter_type, filter_share, filter_name, group_code, filter_data " + @" FROM sr_filters WHERE ((user_id = ? and filter_share = 'P')" + @" OR (filter_share in ('E','G')) OR (group_code in (" + sgroup + @")))" + @" AND filter_type = ?" + @" ORDER BY filter_name";
            // Puts user_id ahead of the group codes and filter_type after them, matching the
            // placeholder order in sql1. For example, groups A and B give arguments user_id, A, B,
            // filter_type.
            sql_args.Insert(0, user_id);
            sql_args.Add(filter_type);
            my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
            // The statement is prepared into sqlsa before the cursor bound to sqlsa is opened with
            // the argument array.
            PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql1.Value, c__traveller.GetCurrentApplication().sqlca);
            if (my_cursor == null)
            {
                my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
            }
            // Binds the arguments by position to the prepared statement's placeholders.
            PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), sql_args.ToArray());
            do
            {
                // Six columns are read here; the fifth, group_code, goes into sgroup, whose
                // placeholder text is no longer needed.
                fetch_values = new IPBValue[]{
                row, 
                name, 
                share, 
                slist, 
                sgroup, 
                sdata};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[]{
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false), 
                new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
                PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
                row = (PBLong)fetch_values[0];
                name = (PBString)fetch_values[1];
                share = (PBString)fetch_values[2];
                slist = (PBString)fetch_values[3];
                sgroup = (PBString)fetch_values[4];
                sdata = (PBString)fetch_values[5];
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    ncount++;
                    lfil_det.filter_no = row;
                    lfil_det.filter_type = name;
                    lfil_det.filter_share = share;
                    lfil_det.filter_name = slist;
                    lfil_det.group_code = sgroup;
                    lfil_det.filter_data = sdata;
                    filter_det.filter_det[filter_det.filter_det.Extend((int)ncount)] = PBSystemFunctions.PBClone(lfil_det);
                }
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
                {
                    break;
                }
            }
            while(true);
            PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
        }
        // With no matching rows the list comes back with no entries.
        return filter_det;
    }


    #endregion
}
