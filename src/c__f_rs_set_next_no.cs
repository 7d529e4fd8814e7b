/*
 * Allocates the next request number from sr_parameters. Each attempt reads next_request_id, then
 * raises it by one only if it still holds the value read, and commits the change. Up to five
 * attempts are made, one second apart.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_set_next_no", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_next_no : PBFunction_Object
{
	[PBFunction("f_rs_set_next_no", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBLong f_rs_set_next_no()
	{
		PBLong ll_updt = PBLong.DefaultValue;
		PBLong ll_rtc = PBLong.DefaultValue;
		PBLong ll_nextno = PBLong.DefaultValue;
		PBLong ll_newno = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		ll_count = (PBLong) new PBInt(1);
		while ((bool) (ll_count <= (PBLong)(new PBInt(5))))
		{
			IPBValue[] lv_next_values = new IPBValue[] {
				ll_nextno};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select next_request_id " +
				"    from sr_parameters "}, null), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), null, lv_next_values, new PBDataType[] {
				PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ll_nextno = (PBLong) lv_next_values[0];

			ll_rtc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool) (ll_rtc == (PBLong)(new PBInt(0))))
			{
				ll_newno = ll_nextno + (PBLong) new PBInt(1);
				// Matching on the old value makes the update change nothing if another session
				// advanced the counter in between, leaving zero rows updated.
				PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"update sr_parameters" + 
					"    SET next_request_id = ", 
					"    WHERE next_request_id = ", 
					" "}, new IPBValue[] {
					ll_newno, 
					ll_nextno}), new IPBValue[] {
					ll_newno, 
					ll_nextno}, c__traveller.GetCurrentApplication().sqlca);
				ll_updt = c__traveller.GetCurrentApplication().sqlca.SQLNRows;
				ll_rtc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool) (ll_rtc == (PBLong)(new PBInt(0))))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{ 
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			
			}
			// Success needs SQLCode 0 and exactly one updated row. The number returned is the
			// value read: read 500, store 501, return 500.
			if (!(((bool)(ll_rtc == (PBLong)(new PBInt(0)))) && ((bool)(ll_updt == (PBLong)(new PBInt(1))))))
			{
				PBSystemFunctions.Sleep((PBLong) new PBInt(1));
				ll_count = ll_count + (PBLong) 1;
			}
			else
			{
				return ll_nextno;
		
			}
		}
		// After five failed attempts, the last value read is offset without updating the counter,
		// so 1234 becomes 90001234.
		ll_nextno = new PBLong(90000000) + ll_nextno;
		return ll_nextno;
	}
	public c__f_rs_set_next_no() {}
}
