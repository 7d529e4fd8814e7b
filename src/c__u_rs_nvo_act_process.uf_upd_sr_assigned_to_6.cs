public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Sets in_time_ind to a_no on every sr_assigned_to row whose action_id is a_act_id, in one
	/// explicit transaction, and returns a SQLCode.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("uf_upd_sr_assigned_to_6", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBLong uf_upd_sr_assigned_to_6(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_no)
	{
		Sybase.PowerBuilder.PBLong ll_rtn = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Autocommit is off so the update is kept only by the commit below, and a rollback can
		// undo it.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
		nint pbthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// The SQL text fragments alternate with the values: a_no fills the SET clause, a_act_id
		// the WHERE clause.
		Sybase.PowerBuilder.DB.PBSQL.Update(pbthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"update sr_assigned_to    SET in_time_ind = ", "    WHERE action_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {a_no, a_act_id}), new Sybase.PowerBuilder.IPBValue[] {a_no, a_act_id}, c__traveller.GetCurrentApplication().sqlca);
		ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Only a negative code rolls back; 0, or 100 when no row matched, goes on to commit.
		if (ll_rtn < new Sybase.PowerBuilder.PBLong(0))
		{
			Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// After a successful update, the caller gets the commit's SQLCode.
			ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		// Autocommit is turned back on after either branch.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
		return ll_rtn;
	}

}
