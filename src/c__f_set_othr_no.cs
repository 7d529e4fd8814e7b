/*
 * Hands out the next number from the counter next_other_id in sr_parameters. It reads the counter,
 * writes it back increased by one in a manual transaction, and returns the value read, so the
 * caller gets the old value and the table keeps the next one. If the guarded update finds the
 * counter already moved, the work is rolled back and the whole read-and-update is retried by the
 * function calling itself.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

#region  PowerBuilder 

[PBGroup("f_set_othr_no", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_set_othr_no : Sybase.PowerBuilder.PBFunction_Object
{
	#region Function: f_set_othr_no

	[PBFunction("f_set_othr_no", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBLong f_set_othr_no ()
	{

		PBLong l_ret_code, l_tmp = PBLong.DefaultValue, l_tmpx; 
	    {
	        IPBValue[] l_outvals = new IPBValue[] {l_tmp};
	        Sybase.PowerBuilder.DB.DBStatement dbstmt_1 = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select next_other_id     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
	        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, dbstmt_1, null, l_outvals,new PBDataType[] {PBDataType.Long},  c__traveller.GetCurrentApplication().sqlca);
	        l_tmp = (PBLong)l_outvals[0];
	    }
	    l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
	    // Only SQLCode 0 (a row was read) leads to the update. On 100 (no row) or a negative error
	    // code the table is left alone, and whatever the select left in l_tmp is returned.
	    if ((bool) ( l_ret_code == new PBInt(0) ))
	    {
	        // For a read of 41 the table is set to 42 and 41 is returned.
	        l_tmpx = l_tmp + new PBInt(1); 
	        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false); 
	        // The update takes only the number read: when another session advanced the counter
	        // in between, no row changes and the number is read again.
	        Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update sr_parameters    SET next_other_id = " , "    WHERE next_other_id = " , " "}, new IPBValue[]{ l_tmpx, l_tmp}), new IPBValue[] { l_tmpx, l_tmp}, c__traveller.GetCurrentApplication().sqlca);
	        l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
	        // A null counter would match no row on every retry, since SQL never finds a column
	        // equal to null. That case is kept out of the retry and goes on to commit and return
	        // null.
	        if ((bool) ( l_ret_code == new PBInt(100) ) && !(bool)PBSystemFunctions.IsNull((PBAny)l_tmp))
	        {
	            // Rolling back ends the open transaction before the retry. The new call sets
	            // auto-commit off again, and because this call returns the inner result directly,
	            // only the innermost call restores auto-commit.
	            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	            return f_set_othr_no();
	        }
	        Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	        l_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
	        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true); 
	    }
	    // The value read, not the incremented one, is the number handed out.
	    return l_tmp;
	}

	#endregion
}

#endregion
