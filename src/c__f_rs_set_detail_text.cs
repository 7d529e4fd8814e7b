using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Replaces a request's detail (description) text, as f_rs_set_inst_text does for instructions:
/// deletes the existing sr_req_det_texts parts, then inserts the trimmed text in numbered parts of
/// up to 250 characters. Returns "" on success and "Error - " plus the database message when an
/// insert fails.
/// </summary>
[PBGroup("f_rs_set_detail_text", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_detail_text : PBFunction_Object
{
    [PBFunction("f_rs_set_detail_text", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_set_detail_text(PBLong a_req_id, PBString a_text)
    {
        PBLong ll_start = new PBLong(1);
        PBLong ll_length = PBLong.DefaultValue;
        PBInt li_part = new PBInt(0);
        PBString ls_str = PBString.DefaultValue;
        PBString ls_part = PBString.DefaultValue;
        PBString ls_ret = new PBString("");

        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        PBSQL.Delete(PBSessionBase.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_det_texts WHERE (request_id = ", ")" }, new IPBValue[] { a_req_id }),
            new IPBValue[] { a_req_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Commit(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

        // Null or all-blank text leaves the request with no detail parts.
        ls_str = PBSystemFunctions.Trim(a_text);
        ll_length = PBSystemFunctions.Len(ls_str);
        while ((bool)(!PBSystemFunctions.IsNull(ls_str) & ll_start <= ll_length))
        {
            // Parts hold up to 250 characters: 600 characters give parts 1-250, 251-500 and
            // 501-600.
            ls_part = PBSystemFunctions.Mid(ls_str, ll_start, new PBLong(250));
            li_part = (li_part + new PBInt(1));
            ll_start = ll_start + new PBLong(250);
            PBSQL.Insert(PBSessionBase.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_req_det_texts    (request_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")" },
                new IPBValue[] { a_req_id, li_part, ls_part }), new IPBValue[] { a_req_id, li_part, ls_part }, c__traveller.GetCurrentApplication().sqlca);
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
            {
                ls_ret = new PBString("Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                break;
            }
            PBSQL.Commit(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ls_ret;
    }

    public c__f_rs_set_detail_text()
    {
    }

}
