/*
 * Replaces the stored note text for one note key. Rows in sr_new_note_text that match the request,
 * action, code, date and time are deleted and committed. The trimmed text is then cut into
 * numbered pieces of at most 250 characters, with one row inserted per piece. Each insert is
 * committed on its own, with AutoCommit switched off around it and back on afterwards. The comment
 * id is written on every inserted row but is not part of the delete key.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using static Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup(
    "f_rs_set_note_text",    PBGroupType.Function,
    "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_set_note_text : PBFunction_Object
{
[PBFunction("f_rs_set_note_text", PBModifier.None, PBFunctionType.GlobalFunction)]
    public static void f_rs_set_note_text(PBLong a_req_id, PBLong a_act_id, PBString a_code, PBDateTime a_date1, PBDateTime a_date2, PBString a_text, PBLong a_comment_id)
    {
        PBLong l_ret_code = PBLong.DefaultValue;
        PBLong l_req_id = PBLong.DefaultValue;
        PBLong l_act_id = PBLong.DefaultValue;
        PBInt l_text_len = PBInt.DefaultValue;
        PBInt l_part_no = PBInt.DefaultValue;
        PBInt l_start_pos = PBInt.DefaultValue;
        PBInt l_num_chars = PBInt.DefaultValue;
        PBString l_text = PBString.DefaultValue;
        PBString l_code = PBString.DefaultValue;
        PBString l_part_text = PBString.DefaultValue;
        PBString l_item = PBString.DefaultValue;
        PBString l_more = PBString.DefaultValue;
        PBDateTime l_date1 = PBDateTime.DefaultValue;
        PBDateTime l_time1 = PBDateTime.DefaultValue;
        l_req_id = a_req_id;
        l_act_id = a_act_id;
        l_code = a_code;
        l_date1 = a_date1;
        l_time1 = a_date2;
        l_item = a_text;
        // DELETE
        PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_new_note_text where request_id = ", "    and action_id = ", "    and note_code = ", "    and note_date = ", "    and note_time = ", " " }, new IPBValue[] { l_req_id, l_act_id, l_code, l_date1, l_time1 }), new IPBValue[] { l_req_id, l_act_id, l_code, l_date1, l_time1 }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // TO SPLIT LINES UP FOR TABLE
        l_text = Trim(l_item);
        l_text_len = (PBInt)Len(l_text);
        // Nothing is inserted when the trimmed text has no characters or the input is null.
        if ((bool)(l_text_len < new PBInt(1) | IsNull((PBAny)l_item)))
        {
        }
        else
        {
            // Part numbers start at 1 because they are raised before each insert, and positions
            // are 1-based as Mid expects.
            l_part_no = new PBInt(0);
            l_start_pos = new PBInt(1);
            l_more = new PBString("Y");
            while ((bool)(l_more == new PBString("Y")))
            {
                // This is the last position a full 250-character piece would reach, and comparing
                // it to the text length tells whether this is the final piece.
                l_num_chars = (l_start_pos + new PBInt(249));
                if ((bool)(l_num_chars >= l_text_len))
                {
                    // The final piece takes the rest. For 600 characters the pieces are 1-250,
                    // 251-500 and a last one of 600-501+1 = 100, while exactly 250 characters
                    // gives a single piece.
                    l_num_chars = (l_text_len - l_start_pos + new PBInt(1));
                    l_more = new PBString("N");
                }
                else
                {
                    l_num_chars = new PBInt(250);
                }
                l_part_text = Mid(l_text, l_start_pos, l_num_chars);
                l_part_no = (l_part_no + new PBInt(1));
                l_start_pos = (l_start_pos + l_num_chars);
                // AutoCommit is off only for this insert and its explicit commit, and is set back
                // to true at the end of each pass.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                //INSERT
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_new_note_text " + "   (request_id,  " + " action_id,  " + " note_code,  " + " note_date,  " + " note_time,  " + " part_no,  " + " part_text,  " + " comment_id)  " + " VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { l_req_id, l_act_id, l_code, l_date1, l_time1, l_part_no, l_part_text, a_comment_id }), new IPBValue[] { l_req_id, l_act_id, l_code, l_date1, l_time1, l_part_no, l_part_text, a_comment_id }, c__traveller.GetCurrentApplication().sqlca);
                l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
            }
        }
    }
}
