using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Hands out the next action id: returns sr_parameters.next_action_id and stores that value plus
/// one, committing the change. A missing or non-positive counter starts at 1.
/// </summary>
[PBGroup("f_get_action_id", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_action_id : PBFunction_Object
{
    [PBFunction("f_get_action_id", PBModifier.Public, PBFunctionType.Function)]
    public static PBLong f_get_action_id()
    {
        PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_next_id = PBLong.DefaultValue;
        // The select writes into this array, so the result is read back from lv_into[0] rather
        // than from ll_action_id.
        IPBValue[] lv_into = new IPBValue[] { ll_action_id };
        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select next_action_id     from sr_parameters " }, null),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, lv_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
        ll_action_id = (PBLong)lv_into[0];
        // A null or sub-1 counter is treated as 1. With 41 stored the call returns 41 and writes
        // 42; with null it returns 1 and writes 2.
        if ((bool)(PBSystemFunctions.IsNull(ll_action_id) | ll_action_id < new PBLong(1)))
        {
            ll_action_id = new PBLong(1);
        }
        ll_next_id = ll_action_id + new PBLong(1);
        // The update has no where clause and sets next_action_id on every row of sr_parameters.
        PBSQL.Update(PBSessionBase.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_parameters    SET next_action_id = ", " " }, new IPBValue[] { ll_next_id }),
            new IPBValue[] { ll_next_id }, c__traveller.GetCurrentApplication().sqlca);
        // Only a successful update is committed; any other SQLCode rolls the change back.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
        {
            PBSQL.Commit(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        else
        {
            PBSQL.Rollback(PBSessionBase.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return ll_action_id;
    }

    public c__f_get_action_id()
    {
    }

}
