/*
 * Returns the service types a user may see after their login is checked. A failed login copies the
 * login status and message into the returned list. On success, the role is kept only if
 * f_chk_officer_role accepts it. Otherwise the user's security group from sr_responsible is used
 * instead. That role picks a data group from sr_sys_funct_data, and a cursor copies the distinct
 * service types linked to that group, ordered by name, into the list's details array. Every query
 * runs on the application's one transaction object, and a Stop is issued on it when the login
 * message contains "database".
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	#region Methods

	#region ws_get_service_types 
	[PBFunction("ws_get_service_types",PBModifier.Public,PBFunctionType.Function)]
	public virtual c__service_types_list ws_get_service_types(PBString user_id, PBString password, PBString role)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_loc = PBLong.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_service_name = PBString.DefaultValue;
		PBString ls_service_note = PBString.DefaultValue;
		PBString ls_active_ind = PBString.DefaultValue;
		PBString ls_login_message = PBString.DefaultValue;
		PBString group_id = PBString.DefaultValue;
		PBString ls_data_group = PBString.DefaultValue;
		PBBoolean is_login = PBBoolean.DefaultValue;
		
		c__service_types_list l_service_types = (c__service_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_list));
		c__service_types_details l_service_types_details = (c__service_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_details));
		c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		DBCursor ls_dyn_sql = null;

		// The login result is cloned, so the fields read below come from a copy of what
		// f_check_login returned rather than from the instance created above.
		l_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		is_login = l_login_result.validated;
		ll_status = l_login_result.ws_status;
		ls_login_message = l_login_result.ws_message;
		
		// On a failed login no role or database lookup runs, so the list returned has only a
		// status and a message and an empty details array.
		if (is_login == (new PBBoolean(false)))
		{
			l_service_types.ws_status = ll_status;
			l_service_types.ws_message = ls_login_message;
		}
		else
		{
			// A role that is not one of the officer's own roles (sr_officer_role) counts as none.
			if ( c__f_chk_officer_role.f_chk_officer_role(user_id, role) == new PBBoolean(false) )
			{
				role = new PBString("");
			}

			// A null or empty role, including one cleared just above, falls back to the user's
			// security group, matched on user_id without regard to case; a non-zero SQLCode leaves
			// role empty, so no data group is looked up.
			if( PBSystemFunctions.IsNull((PBAny)role) || role == (new PBString("")) )
			{
				IPBValue[] selectParms = new IPBValue[]{group_id};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select security_group     from sr_responsible    where upper (user_id)= upper (",")"},new IPBValue[]{user_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{user_id},selectParms,new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca );
				group_id = (PBString)selectParms[0];
				if ( c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0)) )
				{
					role = group_id;
				}
			}
		
			if( !(PBSystemFunctions.IsNull((PBAny)role) || role == (new PBString(""))) )
			{
				IPBValue[] selectParms = new IPBValue[]{ls_data_group};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select gen_code     from sr_sys_funct_data    where security_group = ","    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "},new IPBValue[]{role}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{role},selectParms,new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca );
				ls_data_group = (PBString)selectParms[0];
			}
			
			// With no data group the cursor is never opened, and the returned list gets no status
			// or message from this method.
			if( !(PBSystemFunctions.IsNull((PBAny)ls_data_group) || ls_data_group == (new PBString(""))) )
			{
				ls_dyn_sql = new DBCursor("__DBVARPrefix_c1",new string[]{"select distinct (a.service_code),a.service_name,a.service_note,a.active_ind    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = "," order by a.service_name "},new IPBValue[]{ls_data_group}, c__traveller.GetCurrentApplication().sqlca );
				if ( ls_dyn_sql == null )
				{
					ls_dyn_sql = new DBCursor("__DBVARPrefix_c1",new string[]{"select distinct (a.service_code),a.service_name,a.service_note,a.active_ind    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = "," order by a.service_name "},new IPBValue[]{ls_data_group}, c__traveller.GetCurrentApplication().sqlca );
				}
				PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  ls_dyn_sql  );

				// The fetch runs at least once; a row is added only when SQLCode is 0, and the
				// loop stops at the first non-zero code (100 at end of data, or an error), so the
				// last failed fetch adds nothing.
				do
				{
					IPBValue[] fetchParms;
					fetchParms = new IPBValue[]{ls_service_code,ls_service_name,ls_service_note,ls_active_ind};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ls_dyn_sql,new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)}, DBFetchDirection.Next)
					, new PBDataType[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String},
					fetchParms);	

					ls_service_code = (PBString)fetchParms[0];
					ls_service_name = (PBString)fetchParms[1];
					ls_service_note = (PBString)fetchParms[2];
					ls_active_ind = (PBString)fetchParms[3];
					if ( c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0)) )
					{
						// ll_count is both the row count and the 1-based slot: Extend grows the
						// array to ll_count, so the third row fetched goes to slot 3.
						ll_count = ll_count + 1;
			
						// One details object is reused for every row, so it is cloned when stored;
						// without the clone every slot would refer to the same object holding the
						// last row.
						l_service_types_details.service_code = ls_service_code;
						l_service_types_details.service_name = ls_service_name;
						l_service_types_details.service_note = ls_service_note;
						l_service_types_details.active_ind = ls_active_ind;
			
						((PBArray)l_service_types.service_types_det)[l_service_types.service_types_det.Extend((int)ll_count)] = (c__service_types_details)(PBSystemFunctions.PBClone((PBPowerObject)l_service_types_details));
					}
				}
				while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0)) );

				// The cursor is closed after the loop on every path that opened it.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ls_dyn_sql );
			}
		}

		// Pos returns 0 when "database" is not in the login message; any other position leads to
		// the Stop below, whether or not the login succeeded.
		ll_loc = PBSystemFunctions.Pos(ls_login_message,new PBString("database"));
		if ( ll_loc != (new PBInt(0)) )
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
		}
		
		return l_service_types;
	} 
	#endregion 
#endregion

}
