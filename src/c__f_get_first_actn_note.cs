/// <summary>
/// Returns the text of one note comment for an action id, either the newest or the oldest, chosen
/// by a flag. Both branches run the same query on sr_comments through the caller's transaction,
/// limited to key_class 'A' or 'Y' and key_type 'Notes' or 'General', and differ only in sorting
/// key_time descending or ascending. Each branch opens its cursor, fetches just the first row into
/// ls_notes and closes the cursor before that value is returned.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_get_first_actn_note", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_first_actn_note : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_get_first_actn_note", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static Sybase.PowerBuilder.PBString f_get_first_actn_note(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_show_last_act_comment, Sybase.PowerBuilder.PBTransaction transobj) {
        Sybase.PowerBuilder.PBString ls_act_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_ret = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_notes = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_show_last_act_comment = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor dyn_c2 = null;
        Sybase.PowerBuilder.DB.DBCursor dyn_c1 = null;
        Sybase.PowerBuilder.IPBValue[] lv_values = null;
        ls_ret = new Sybase.PowerBuilder.PBString("");
        // The id is converted to text because it is spliced into the SQL between the fixed
        // fragments of whichever cursor is built.
        ls_act_id = Sybase.PowerBuilder.PBSystemFunctions.String(a_act_id);
        ls_show_last_act_comment = a_show_last_act_comment;
        // Only the exact value 'Y' selects the newest comment; any other flag value takes the else
        // branch and returns the oldest.
        if ((ls_show_last_act_comment == new Sybase.PowerBuilder.PBString("Y"))) {
            // Sorting key_time descending puts the latest matching comment first, so the single
            // fetch below gets that one.
            dyn_c2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] {
                    "   select comment_txt " +
                        "   from sr_comments " +
                        "   where key_code = ",
                    "    and key_class in ('A','Y') " +
                        "  and key_type in ('Notes','General') " +
                        "  order by key_time desc "}, new Sybase.PowerBuilder.IPBValue[] {
                    ls_act_id}, transobj);
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c2);
            lv_values = new Sybase.PowerBuilder.IPBValue[] {
                    ls_notes};
            // Only one row is fetched, so the result is the first row of the sorted set and the
            // other matches are never read.
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String}, lv_values);
            ls_notes = (Sybase.PowerBuilder.PBString)lv_values[0];
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c2);
        } else {
            // Same filter with an ascending sort, so the single fetch gets the earliest matching
            // comment.
            dyn_c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {
                    "   select comment_txt " +
                        "   from sr_comments " +
                        "   where key_code = ",
                    "    and key_class in ('A','Y') " +
                        "  and key_type in ('Notes','General') " +
                        "  order by key_time asc "}, new Sybase.PowerBuilder.IPBValue[] {
                    ls_act_id}, transobj);
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1);
            lv_values = new Sybase.PowerBuilder.IPBValue[] {
                    ls_notes};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String}, lv_values);
            ls_notes = (Sybase.PowerBuilder.PBString)lv_values[0];
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1);
        }
        // comment_txt is returned as fetched, with none of the null-to-empty handling used in the
        // other functions here.
        return ls_notes;
    }
}
