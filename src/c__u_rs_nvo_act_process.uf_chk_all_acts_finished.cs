/*
 * Runs embedded selects for request actions through the application's sqlca.
 * uf_chk_all_acts_finished counts a request's sr_assigned_to rows whose finalised_ind is not "Y"
 * and returns whether there are any. uf_delete_action finds an action's request and reads that
 * request's service, request, function and count_only codes. It then passes them, with the action
 * id, to three helper calls for text, statistics and assignment, in that order.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("u_rs_nvo_act_process", PBGroupType.UserObject,
 @"c:\devt\merit\belnenor\velsavik.pbl")]
public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	#region Generated User Declarations
	[PBFunction("uf_chk_all_acts_finished", PBModifier.None, PBFunctionType.Other)]
	public virtual PBBoolean uf_chk_all_acts_finished(PBLong a_req_id)
	{
		#region Method Body

		PBLong l_req_id = PBLong.DefaultValue;
		PBLong l_ctr = PBLong.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBBoolean lb_return = PBBoolean.DefaultValue;

		l_req_id = a_req_id;
		// "Y" is bound as the second parameter, so only rows whose indicator differs from it are
		// counted. Under SQL comparison rules, a row with a null finalised_ind is not counted
		// either.
		ls_finalised_ind = new PBString("Y");

		l_ctr = (PBLong)new PBInt(0);

		IPBValue[] outputs = new IPBValue[] { l_ctr };
		// The text fragments are joined around the bound values, giving "request_id = :l_req_id
		// and finalised_ind <> :ls_finalised_ind".
		DBStatement statement = new DBStatement(new string[] { 
			"select count (*)    from sr_assigned_to    where request_id = ", 
			"    and finalised_ind <> ", 
			" " }, new IPBValue[] { l_req_id, ls_finalised_ind });
		statement = new DBStatement(statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, statement, 
			new IPBValue[] { l_req_id, ls_finalised_ind }, outputs, 
			new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		// The count is taken from the outputs array slot that the select fills, not from l_ctr
		// itself.
		l_ctr = (PBLong)outputs[0];

		// Example: three rows marked Y, Y and N give a count of 1, so true is returned. Three rows
		// all marked Y give 0, so false is returned.
		if ((bool)(l_ctr > (PBLong)new PBInt(0)))
		{
			lb_return = new PBBoolean(true);
		}
		else
		{
			lb_return = new PBBoolean(false);
		}

		return lb_return;

		#endregion
	}

	[PBFunction("uf_delete_action", PBModifier.None, PBFunctionType.Other)]
	public virtual void uf_delete_action(PBLong a_act_id)
	{
		#region Method Body

		PBLong l_act_id = PBLong.DefaultValue;
		PBLong l_req_id = PBLong.DefaultValue;
		PBString ls_ser_code = PBString.DefaultValue;
		PBString ls_req_code = PBString.DefaultValue;
		PBString ls_fnc_code = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;

		l_act_id = a_act_id;

		//get the req id
		IPBValue[] outputs = new IPBValue[] { l_req_id };
		DBStatement statement = new DBStatement(new string[] { 
			"select request_id     from sr_assigned_to    where action_id = ", 
			" " }, new IPBValue[] { l_act_id });
		statement = new DBStatement(statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, statement, 
			new IPBValue[] { l_act_id }, outputs, 
			new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		// The request id must be read first because the next select looks up sr_requests by it.
		l_req_id = (PBLong)outputs[0];

		//get the request details for statistical remove
		outputs = new IPBValue[] { ls_ser_code, ls_req_code, ls_fnc_code, ls_count_only };
		statement = new DBStatement(new string[] { 
			"select service_code,request_code,function_code,count_only     from sr_requests    where request_id = ", 
			" " }, new IPBValue[] { l_req_id });
		statement = new DBStatement(statement, new DBOutputVarInfo[] { 
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, statement, 
			new IPBValue[] { l_req_id }, outputs, 
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, 
			c__traveller.GetCurrentApplication().sqlca);
		ls_ser_code = (PBString)outputs[0];
		ls_req_code = (PBString)outputs[1];
		ls_fnc_code = (PBString)outputs[2];
		ls_count_only = (PBString)outputs[3];

		//remove the action text
		uf_del_sr_action_text(l_act_id);

		//remove statistic
		uf_stats_act_rem(l_act_id, ls_ser_code, ls_req_code, ls_fnc_code, ls_count_only);

		//remove assigned_to
		uf_del_sr_assigned_to_3(l_act_id);

		#endregion
	}
	#endregion
}
