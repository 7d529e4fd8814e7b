/*
 * Rebuilds the full text of one note by reading its parts from sr_new_note_text in part_no order
 * and appending them end to end. A cursor with five bound arguments is declared and opened. Rows
 * are fetched one by one until SQLCode is no longer zero, then the cursor is closed. The note is
 * matched on request, action, note code, note date and note time to the minute.
 */
using system = global::System;
using pb = global::Sybase.PowerBuilder;

[pb::PBGroupAttribute("f_rs_get_note_text", pb::PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_get_note_text : pb::PBFunction_Object
{

    public c__f_rs_get_note_text()
    {
    }

    #region PBScript
    // ***** PowerScript source code *****
    // 
    // PBExportHeader$f_rs_get_note_text.srf
    // 
    // global type f_rs_get_note_text from function_object
    // end type
    // 
    // global function f_rs_get_note_text (long a_req_id, long a_act_id, string a_note, datetime a_date, datetime a_time);//**************************************************
    // // ******    function  : f_rs_get_note_text 
    // // ******    arguments : a_req_id    long, a_act_id    long, a_note    string, a_date    datetime, a_time    datetime
    // // ******************************************************************************************
    // //
    // // Description
    // // -----------
    // // 
    // // a_req_id - integer request id
    // // a_act_id - integer action id
    // // a_note - note code from sr_new_note
    // // a_date - date of note
    // // a_time - time of note
    // // 


    [pb::PBFunctionAttribute("f_rs_get_note_text", pb::PBModifier.Public, pb::PBFunctionType.Function)]
    public static pb::PBString f_rs_get_note_text(pb::PBLong a_req_id, pb::PBLong a_act_id, pb::PBString a_note,
        pb::PBDateTime a_date, pb::PBDateTime a_time)
    {
        #region Local Declarations

        pb::PBLong l_sqlcode = pb::PBLong.DefaultValue;
        pb::PBString l_part_text = pb::PBString.DefaultValue;
        pb::PBString l_note_text = pb::PBString.DefaultValue;
        pb::PBString l_new_note_time = pb::PBString.DefaultValue;
        pb::PBDateTime l_date = pb::PBDateTime.DefaultValue;
        pb::PBDateTime l_time = pb::PBDateTime.DefaultValue;

        #endregion

        #region Local Cursors

        pb::DB.DBCursor c_1 = null;

        #endregion


        l_note_text = new pb::PBString("");
        l_date = a_date;
        l_time = a_time;
        // Formats the time to 16 characters to match CONVERT(char(16), note_time, 120), which on
        // SQL Server is yyyy-mm-dd hh:mi:ss cut to 16 characters. Seconds are therefore ignored.
        // The date part of this string comes from a_time, not a_date.
        l_new_note_time = pb::PBSystemFunctions.String((pb::PBAny)l_time, new pb::PBString("yyyy-mm-dd hh:mm"));


        // declare c1 cursor for

        string[] l_sql = new string[] {
			"   select part_text    from sr_new_note_text    where request_id = ",
			"    and action_id = ",
			"    and note_code = ",
			"    and note_date = ",
			"    and CONVERT (char (16),note_time,120)= ",
			"    order by part_no asc "};
        // The arguments are bound in order between the six SQL fragments, so this array must
        // follow the order of the where clause.
        pb::IPBValue[] l_arguments = new pb::IPBValue[] {
			a_req_id, a_act_id, a_note, l_date, l_new_note_time};
        c_1 = new pb::DB.DBCursor("__DBVARPrefix_c1", l_sql, l_arguments, c__traveller.GetCurrentApplication().sqlca);

        pb::DB.PBSQL.Open(pb::Web.PBSession.CurrentSession.rtthis, c_1);

        // l_sqlcode is not set before this test; it starts at PBLong.DefaultValue, which must be
        // zero for the first fetch to run.
        while ((bool)(l_sqlcode == new pb::PBLong(0)))
        {
            pb::IPBValue[] l_output = new pb::IPBValue[] { l_part_text };
            system::IntPtr l_session = pb::Web.PBSession.CurrentSession.rtthis;
            pb::DB.DBOutputVarInfo[] l_output_info = new pb::DB.DBOutputVarInfo[] {
			new pb::DB.DBOutputVarInfo(false)};
            pb::DB.DBStatement l_fetch = new pb::DB.DBStatement(l_output_info, pb::DB.DBFetchDirection.Next);
            pb::PBDataType[] l_types = new pb::PBDataType[] {
			pb::PBDataType.String};
            pb::DB.PBSQL.Fetch(l_session, c_1, l_fetch, l_types, l_output);
            l_part_text = (pb::PBString)l_output[0];
            // SQLCode is read right after each fetch and before appending, so a fetch that returns
            // any non-zero code adds nothing. Parts "Call" and "back" join as "Callback", since no
            // separator is inserted.
            l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(l_sqlcode != new pb::PBLong(0)))
            {
                break;
            }
            l_note_text = l_note_text + l_part_text;
        }

        // The cursor is closed once, after the loop, whichever way the loop ended.
        pb::DB.PBSQL.Close(pb::Web.PBSession.CurrentSession.rtthis, c_1);

        return l_note_text;


    }

    #endregion

}
