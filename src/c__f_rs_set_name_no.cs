using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_set_name_no", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_name_no : PBFunction_Object
{
	/// <summary>
	/// Returns the current next_name_id and advances the stored value by one.
	/// </summary>
	[PBFunction("f_rs_set_name_no", PBModifier.Private, PBFunctionType.Function)]
	public static PBLong f_rs_set_name_no()
	{
		
		
		
		
		
		
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_return = PBLong.DefaultValue;
		
		PBLong ll_next = PBLong.DefaultValue;
		PBLong ll_int = PBLong.DefaultValue;
		
		IPBValue[] __outputs__1 = new IPBValue[]{ll_next};
		DBStatement __statement__1 = new DBStatement(new System.String[]{ "select next_name_id \t   from sr_parameters " }, null);
		DBStatement __statement__2 = new DBStatement(__statement__1, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		PBSQL.Select(PBSession.CurrentSession.rtthis, __statement__2, null, __outputs__1, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_next = (PBLong)(__outputs__1[0]);
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		if ((bool)( ll_count == new PBInt(0) ))
		{
			ll_int = ll_next + new PBInt(1);
			
			// The WHERE clause on the old value means the update changes no rows if another caller
			// has already advanced the counter. SQLNRows records that count, and in that case the
			// read and update are tried again so two callers do not receive the same number.
			DBStatement __statement__3 = new DBStatement(new System.String[]{ "update sr_parameters\t  SET next_name_id = " , "\t  WHERE next_name_id = " , " " }, new IPBValue[]{ll_int, ll_next});
			PBSQL.Update(PBSession.CurrentSession.rtthis, __statement__3, new IPBValue[]{ll_int, ll_next}, c__traveller.GetCurrentApplication().sqlca);
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLNRows;
			ll_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			if ((bool)( ll_return == new PBInt(0) ) && !(bool)( ll_count == new PBInt(0) ))
			{
				
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				if ((bool)( ll_return == new PBInt(100) ) && !(bool)PBSystemFunctions.IsNull((PBAny)ll_next))
				{
					return f_rs_set_name_no();
				}
				ll_next = new PBLong(0);
			}
		}
		
		// The value read is returned only when the counter was moved past it; a failed update
		// gives 0.
		return ll_next;
	}
	
	public c__f_rs_set_name_no()
	{
	}
}
