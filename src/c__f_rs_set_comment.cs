using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Writes one comment row to sr_comments for a request (class "R") or an action (class "A"),
/// keyed by the request or action id as text, and returns the new comment id (key_id), which
/// callers store as the note's comment_id. A failed insert is rolled back and gives -1.
/// </summary>
[PBGroup("f_rs_set_comment", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_comment : PBFunction_Object
{
    [PBFunction("f_rs_set_comment", PBModifier.Public, PBFunctionType.Function)]
    public static PBLong f_rs_set_comment(PBString a_key_code, PBString a_class, PBString a_type, PBString a_text, PBString a_officer)
    {
        PBLong ll_comment_id = c__f_set_othr_no.f_set_othr_no();
        // key_date holds today's date only, while key_time holds today's date and the current time.
        PBDateTime ldt_key_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
        PBDateTime ldt_key_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        IPBValue[] lv_args = new IPBValue[] { ll_comment_id, a_key_code, a_class, ldt_key_date, ldt_key_time, a_type, a_officer, a_text };

        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        PBSQL.Insert(PBSessionBase.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_comments    (key_id,   key_code,   key_class,   key_date,   key_time,   key_type,   responsible_code,   comment_txt)   VALUES (",
            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, lv_args), lv_args, c__traveller.GetCurrentApplication().sqlca);
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
        {
            PBSQL.Commit(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        else
        {
            PBSQL.Rollback(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            ll_comment_id = new PBLong(-1);
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_comment_id;
    }

    public c__f_rs_set_comment()
    {
    }

}
