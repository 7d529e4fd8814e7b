using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Adds a missing code to its lookup table, using the code numbers of f_rs_get_code_desc: 22 note
/// type (s_key1, name s_text), 31 request status (s_key1, name s_text, not finalised), 32
/// assignment action (service s_key1, request s_key2, function s_key3, assign code s_key4, name
/// s_text, priority s_return). The row is committed on success and the SQLCode is returned; any
/// other code number writes nothing and gives -1.
/// </summary>
[PBGroup("f_rs_set_code_code", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_code_code : PBFunction_Object
{
    [PBFunction("f_rs_set_code_code", PBModifier.Public, PBFunctionType.Function)]
    public static PBLong f_rs_set_code_code(c__st_rs_code_ret a_param)
    {
        string[] ls_sql = null;
        IPBValue[] lv_args = null;
        PBString ls_blank = new PBString("");
        if ((bool)(a_param.s_code_no == new PBInt(22)))
        {
            ls_sql = new string[] { "insert INTO sr_note_types    (note_code,   note_name)   VALUES (", ",   ", ")" };
            lv_args = new IPBValue[] { a_param.s_key1, a_param.s_text };
        }
        if ((bool)(a_param.s_code_no == new PBInt(31)))
        {
            ls_sql = new string[] { "insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   VALUES (", ",   ", ",   'N',   ", ",   ", ")" };
            lv_args = new IPBValue[] { a_param.s_key1, a_param.s_text, ls_blank, ls_blank };
        }
        if ((bool)(a_param.s_code_no == new PBInt(32)))
        {
            // The action is set up like the ones the portal adds: display format "D", active and
            // not available for manual use.
            ls_sql = new string[] { "insert into sr_actn_reqd_code (service_code,request_code,function_code,assign_code,assign_name,priority_code,action_format,active_ind,allow_man_ind)   values (",
                ",", ",", ",", ",", ",", ",'D','Y','N')" };
            lv_args = new IPBValue[] { a_param.s_key1, a_param.s_key2, a_param.s_key3, a_param.s_key4, a_param.s_text, a_param.s_return };
        }
        if (ls_sql == null)
        {
            return new PBLong(-1);
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        PBSQL.Insert(PBSessionBase.CurrentSession.rtthis, new DBStatement(ls_sql, lv_args), lv_args, c__traveller.GetCurrentApplication().sqlca);
        PBLong ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_sqlcode == new PBLong(0)))
        {
            PBSQL.Commit(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        else
        {
            PBSQL.Rollback(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_sqlcode;
    }

    public c__f_rs_set_code_code()
    {
    }

}
