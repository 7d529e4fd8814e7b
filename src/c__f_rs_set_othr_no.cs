/*
 * Hands out the next other number from sr_parameters by reading the stored next_other_id, writing
 * it back increased by one and returning the value read. The update only matches the value read.
 * When it changes no row, the transaction is rolled back and the function calls itself to read
 * again.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using static Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup(
    "f_rs_set_othr_no",    PBGroupType.Function,
    "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_set_othr_no : PBFunction_Object
{
    /// <summary>
    /// Output type of the single selected column.
    /// </summary>
    private static readonly PBDataType NextOtherIdDataType = PBDataType.Long;

[PBFunction("f_rs_set_othr_no", PBModifier.None, PBFunctionType.GlobalFunction)]
    public static PBLong f_rs_set_othr_no()
    {
        PBLong l_ret_code = PBLong.DefaultValue;
        PBLong l_next_id = PBLong.DefaultValue;
        PBLong l_new_next_id = PBLong.DefaultValue;
        // select
        IPBValue[] l_into = new IPBValue[] { l_next_id };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select next_other_id " + "    " + "from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, l_into, new PBDataType[] { NextOtherIdDataType }, c__traveller.GetCurrentApplication().sqlca);
        l_next_id = (PBLong)l_into[0];
        l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A non-zero SQLCode from the select skips the increment, and the value is returned as it
        // stands.
        if ((bool)(l_ret_code == new PBLong(0)))
        {
            l_new_next_id = l_next_id + new PBLong(1);
            //UPDATE
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // The update takes only the number read: when another session advanced the counter
            // in between, no row changes and the number is read again.
            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_parameters " + "   SET next_other_id = ", "    WHERE next_other_id = ", " " }, new IPBValue[] { l_new_next_id, l_next_id }), new IPBValue[] { l_new_next_id, l_next_id }, c__traveller.GetCurrentApplication().sqlca);
            l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A null value read never equals the column in the WHERE test, so retrying could not
            // succeed; the null check ends the retries and falls through to the commit.
            if ((bool)(l_ret_code == new PBLong(100)) && !(bool)IsNull((PBAny)l_next_id))
            {
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                return f_rs_set_othr_no();
            }
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        // Returns the number read, not the new one: with 41 stored, the caller gets 41 and the
        // table then holds 42.
        return l_next_id;
    }
}
