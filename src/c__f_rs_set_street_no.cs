/*
 * Hands out the next street identifier from the counter in sr_parameters, using a read followed by
 * a conditional update inside one manually ended transaction on the application's shared
 * connection. The value read is returned and the stored counter becomes one higher: reading 41
 * stores 42 and returns 41.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_set_street_no", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_set_street_no: PBFunction_Object
{
	[PBFunction("f_rs_set_street_no", PBModifier.Public, PBFunctionType.Other)]
	public static PBLong f_rs_set_street_no()
	{
	PBLong ll_street_id = PBLong.DefaultValue;
	PBLong ll_next_id = PBLong.DefaultValue;
	IPBValue[] v_no_inputs = null;

		// With autocommit off, the read and the update form one transaction that this code ends
		// itself by commit or rollback; the setting is left off on the shared connection after
		// return.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

		IPBValue[] v_values = new IPBValue[] {ll_street_id};
		DBOutputVarInfo[] v_output_info = new DBOutputVarInfo[] {new DBOutputVarInfo(false)};
		DBStatement v_select = new DBStatement(new DBStatement(new string[] {"select next_street_id     from sr_parameters "}, v_no_inputs), v_output_info);
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, v_select, v_no_inputs, v_values, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_street_id = (PBLong)v_values[0];

		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))  
		{
			// The read and the update are committed together, after the counter is advanced.

			ll_next_id = ll_street_id + (PBLong)new PBInt(1);
			// The where clause matches only while the counter still holds the value read, so a
			// concurrent change leaves no row updated instead of handing out the same number
			// twice.
			DBStatement v_update = new DBStatement(new string[] {"update sr_parameters    set next_street_id = ",
"    where next_street_id = ", " "}, new IPBValue[] {ll_next_id, ll_street_id});
			PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, v_update, new IPBValue[] {ll_next_id, ll_street_id}, c__traveller.GetCurrentApplication().sqlca);
			
			// A failed update is rolled back, and the number read is not returned.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			} else if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(100)) && !(bool)PBSystemFunctions.IsNull((PBAny)ll_street_id)) {
				// No row changed: another caller advanced the counter first, so read again.
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// Each retry performs a fresh read, and the retries go on for as long as the
				// update keeps matching no row.
				return f_rs_set_street_no();
			} else {
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				ll_street_id = PBLong.DefaultValue;
			}
		} else {
			// On a failed read the value taken from the output array is returned without the reset
			// used on the failed-update path.
			PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ll_street_id;
	}
	public c__f_rs_set_street_no()
	{

	}
}
