/*
 * Builds one block of text holding all notes recorded against a request, newest first. It looks up
 * comment rows of key class 'R' whose key code is the request number as a string. It joins them to
 * the responsible person's record for a name. For each note it writes a header line with date,
 * time and name, then the comment text. An empty string is returned when no notes are found.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_get_request_notes", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_request_notes : PBFunction_Object
{
    #region constructor

    public c__f_get_request_notes()
        : base()
    {
    }


    #endregion

    #region methods

    [PBFunction("f_get_request_notes", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_get_request_notes(PBLong request_id)
    {
        // Starts at 0 so the fetch loop runs at least once; it then holds the SQLCode of the
        // latest fetch.
        PBLong sqlcode = PBLong.DefaultValue;
        PBString ls_row = PBString.DefaultValue;
        PBString ls_resp_code = PBString.DefaultValue;
        PBString ls_ic_comment = PBString.DefaultValue;
        PBString ls_uname = PBString.DefaultValue;
        PBString ls_f_name = PBString.DefaultValue;
        PBString ls_l_name = PBString.DefaultValue;
        PBDate ldt_date_done = PBDate.DefaultValue;
        PBTime ldt_time_done = PBTime.DefaultValue;
        PBDateTime ldt_key_date = PBDateTime.DefaultValue;
        PBDateTime ldt_key_time = PBDateTime.DefaultValue;
        IPBValue[] fetch_values;
        #region   declare dbmtk_cursor1 
        DBCursor dbmtk_cursor1 = null;
        #endregion
        // Accumulates the result; it stays empty if the first fetch returns no row.
        ls_uname = new PBString("");
        // The comment key code is text, so the numeric request id is turned into a string first;
        // 42 becomes "42".
        ls_row = PBSystemFunctions.String(request_id);
        #region  select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names  
               /* from sr_comments,sr_responsible  
               where sr_comments.responsible_code = sr_responsible.responsible_code
               and sr_comments.key_code = :ls_row
               and sr_comments.key_class = 'R'
order by sr_comments.key_time desc  */
        dbmtk_cursor1 = new DBCursor("__DBVARPrefix_c1", new string[]{
        "   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.co"+"mment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible   "+" where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code "+"= ", 
        "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new IPBValue[]{ls_row}, c__traveller.GetCurrentApplication().sqlca);if (dbmtk_cursor1 == null) { dbmtk_cursor1 = new DBCursor("__DBVARPrefix_c1", new string[]{
        "   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.co"+"mment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible   "+" where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code "+"= ", 
        "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new IPBValue[]{ls_row}, c__traveller.GetCurrentApplication().sqlca);}
        PBSQL.Open(PBSession.CurrentSession.rtthis, dbmtk_cursor1);
        // The loop stops as soon as a fetch gives a nonzero SQLCode, from end of data or an error;
        // that row's values are not appended.
        for(; sqlcode == new PBInt(0); )
        {
            fetch_values = new IPBValue[]{
            ldt_key_date, 
            ldt_key_time, 
            ls_resp_code, 
            ls_ic_comment, 
            ls_f_name, 
            ls_l_name};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbmtk_cursor1, new DBStatement(new DBOutputVarInfo[]{
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
            PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
            // Both date and time come back as date-times; only the date part of the first and the
            // time part of the second are used below.
            ldt_key_date = (PBDateTime)fetch_values[0];
            ldt_key_time = (PBDateTime)fetch_values[1];
            ls_resp_code = (PBString)fetch_values[2];
            ls_ic_comment = (PBString)fetch_values[3];
            ls_f_name = (PBString)fetch_values[4];
            ls_l_name = (PBString)fetch_values[5];
            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (!(sqlcode == new PBInt(0)))
            {
                break;
            }
            // ls_row is reused as a scratch buffer now that the key code has been bound to the
            // open cursor.
            ldt_date_done = PBSystemFunctions.Date(ldt_key_date);
            ls_row = PBSystemFunctions.String(ldt_date_done, "dd-mmm-yy");
            ls_uname = ls_uname + ls_row;
            ldt_time_done = PBSystemFunctions.Time(ldt_key_time);
            ls_row = PBSystemFunctions.String(ldt_time_done, "hh:mm AM/PM");
            // Gives a header such as "<date> @ 03:15 PM", with the date written day-month-year and
            // a short month name.
            ls_uname = ls_uname + " @ " + ls_row;
            // Blanks missing names so the header still has text for them.
            if ((bool)PBSystemFunctions.IsNull(ls_f_name))
            {
                ls_f_name = "";
            }
            if ((bool)PBSystemFunctions.IsNull(ls_l_name))
            {
                ls_l_name = "";
            }
            // ls_l_name holds the given_names column and ls_f_name holds surname, so the header
            // reads given names then surname. Each note ends with a line break, so the result ends
            // with one too.
            ls_uname = ls_uname + " by " + ls_l_name + " " + ls_f_name + "\r\n" + ls_ic_comment + "\r\n";
        }
        #endregion
        PBSQL.Close(PBSession.CurrentSession.rtthis, dbmtk_cursor1);
        return ls_uname;
    }


    #endregion
}
