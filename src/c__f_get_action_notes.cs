/// <summary>
/// Builds one text log of the comments recorded against an action id, oldest first. The id is
/// turned into text and bound into a cursor over sr_comments joined to sr_responsible, which runs
/// on the application's sqlca and keeps only key_class 'Y' or 'A'. Each fetched row adds a header
/// line with date, time and the responsible person's given names and surname, then the comment text
/// on its own line. The cursor is opened, fetched until SQLCode stops being zero, and closed before
/// the string is returned, so with no matching rows the result is an empty string.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_get_action_notes", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_action_notes : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_get_action_notes", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static Sybase.PowerBuilder.PBString f_get_action_notes(Sybase.PowerBuilder.PBLong action_id) {
        Sybase.PowerBuilder.PBLong ll_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_action_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_comment = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_ret = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_c_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBTime lst_time = Sybase.PowerBuilder.PBTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_key_date_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_br_date_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor dyn_c1 = null;
        Sybase.PowerBuilder.IPBValue[] lv_values = null;
        // Starts as an empty string, which is what the caller receives when the first fetch finds
        // no row.
        ls_ret = new Sybase.PowerBuilder.PBString("");
        // The numeric id becomes text because the cursor splices it between the two SQL fragments;
        // ls_action_id is later reused as scratch space for the formatted date and time.
        ls_action_id = Sybase.PowerBuilder.PBSystemFunctions.String(action_id);
        // Rows come ordered by key_time ascending, so the oldest comment appears first in the
        // output.
        dyn_c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {
                "   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names " +
                    "   from sr_comments,sr_responsible " +
                    "   where sr_comments.responsible_code = sr_responsible.responsible_code " +
                    "   and sr_comments.key_code = ",
                "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A') " +
                    "  order by sr_comments.key_time asc "}, new Sybase.PowerBuilder.IPBValue[] {
                ls_action_id}, c__traveller.GetCurrentApplication().sqlca);
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1);
        // ll_cnt starts at zero, so the loop runs at least once. After that it holds the last
        // SQLCode, and the break below exits on 100 (no more rows) or -1 (error) before that
        // failed row is appended.
        while (ll_cnt == new Sybase.PowerBuilder.PBInt(0)) {
            // The array is rebuilt on each pass because Fetch writes into it, and its six slots
            // must line up in order with the six selected columns and the six types given to
            // Fetch.
            lv_values = new Sybase.PowerBuilder.IPBValue[] {
                    ldt_key_date_time,
                    ldt_br_date_time,
                    ls_c_code,
                    ls_comment,
                    ls_surname,
                    ls_given_names};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.DateTime,
                    Sybase.PowerBuilder.PBDataType.DateTime,
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String}, lv_values);
            // key_date and key_time both arrive as DateTime values; only the date part of the
            // first and the time part of the second are used below.
            ldt_key_date_time = (Sybase.PowerBuilder.PBDateTime)lv_values[0];
            ldt_br_date_time = (Sybase.PowerBuilder.PBDateTime)lv_values[1];
            ls_c_code = (Sybase.PowerBuilder.PBString)lv_values[2];
            ls_comment = (Sybase.PowerBuilder.PBString)lv_values[3];
            ls_surname = (Sybase.PowerBuilder.PBString)lv_values[4];
            ls_given_names = (Sybase.PowerBuilder.PBString)lv_values[5];
            // The break test relies on this being the SQLCode of the fetch just made, so it must
            // be read straight after Fetch.
            ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_cnt != new Sybase.PowerBuilder.PBInt(0)) {
                break;
            }
            ld_date = Sybase.PowerBuilder.PBSystemFunctions.Date(ldt_key_date_time);
            // The date is written as day, abbreviated month and two-digit year joined by hyphens,
            // and it starts the header for this row.
            ls_action_id = Sybase.PowerBuilder.PBSystemFunctions.String(ld_date, new Sybase.PowerBuilder.PBString("dd-mmm-yy"));
            ls_ret += ls_action_id;
            lst_time = Sybase.PowerBuilder.PBSystemFunctions.Time(ldt_br_date_time);
            // The time is written as 12-hour hours and minutes with an AM/PM marker, and ' @ '
            // joins it to the date, giving a header shaped like 'dd-mmm-yy @ hh:mm PM'.
            ls_action_id = Sybase.PowerBuilder.PBSystemFunctions.String(lst_time, new Sybase.PowerBuilder.PBString("hh:mm AM/PM"));
            ls_ret = ls_ret + new Sybase.PowerBuilder.PBString(" @ ") + ls_action_id;
            // A null name would make the whole concatenated string null, so missing names become
            // empty, and so does missing comment text.
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_comment)).Value) {
                ls_comment = new Sybase.PowerBuilder.PBString("");
            }
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)).Value) {
                ls_surname = new Sybase.PowerBuilder.PBString("");
            }
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_given_names)).Value) {
                ls_given_names = new Sybase.PowerBuilder.PBString("");
            }
            // Completes the entry as ' by ', given names, a space, surname, CRLF, comment, CRLF,
            // so each entry ends with a line break and the next begins on a fresh line.
            ls_ret = ls_ret + new Sybase.PowerBuilder.PBString(" by ") + ls_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_surname + new Sybase.PowerBuilder.PBString("\r\n") + ls_comment + new Sybase.PowerBuilder.PBString("\r\n");
        }
        // A break, whether from the end of the rows or from an error, always reaches this Close.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1);
        return ls_ret;
    }
}
