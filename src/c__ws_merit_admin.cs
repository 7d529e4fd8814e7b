/*
 * Builds the merit role list for a web-service caller. The caller's credentials are first checked
 * through f_check_login. On success, the user's security group is read from sr_responsible, and
 * each sr_sys_funct_data row for that group is copied into merit_roles. Login failure or a
 * null/empty group is reported through ws_status and ws_message instead. At the end, Stop is
 * issued on the application's sqlca unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System;

[PBGroup("ws_merit_admin",PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl",null)]
public partial class c__ws_merit_admin:PBNonVisualObject
{
	[PBFunction("ws_get_merit_roles",PBModifier.Public,PBFunctionType.Function)]
	public virtual c__officer_roles ws_get_merit_roles(PBString user_id, PBString password)
	{
		PBLong ll_nbr=PBLong.DefaultValue;
		PBLong ll_order_no=PBLong.DefaultValue;
		PBLong ll_ret_val=PBLong.DefaultValue;
		PBLong ll_pos=PBLong.DefaultValue;
		PBString ls_sys_code=PBString.DefaultValue;
		PBString ls_function_code=PBString.DefaultValue;
		PBString ls_avail_ind=PBString.DefaultValue;
		PBString ls_add_ind=PBString.DefaultValue;
		PBString ls_modify_ind=PBString.DefaultValue;
		PBString ls_delete_ind=PBString.DefaultValue;
		PBString ls_other1_ind=PBString.DefaultValue;
		PBString ls_other2_ind=PBString.DefaultValue;
		PBString ls_other3_ind=PBString.DefaultValue;
		PBString ls_other4_ind=PBString.DefaultValue;
		PBString ls_other5_ind=PBString.DefaultValue;
		PBString ls_gen_code=PBString.DefaultValue;
		PBString ls_wb_code=PBString.DefaultValue;
		PBString ls_responsible_code=PBString.DefaultValue;
		PBString ls_error_message=PBString.DefaultValue;
		PBString ls_security_group=PBString.DefaultValue;
		PBBoolean lb_ret_val=PBBoolean.DefaultValue;
		c__officer_roles ls_ws_roles_struc=new c__officer_roles();
		c__officer_role_details ls_role_details=new c__officer_role_details();
		c__login_result ls_login_result=new c__login_result();
		DBCursor ls_to_roles_cursor=null;
		// Only validated, ws_status and ws_message are read from the login result, and the status
		// and message reach the caller only when validation fails.
		ls_login_result=(c__login_result)PBSystemFunctions.PBClone((PBPowerObject)(c__f_check_login.f_check_login(user_id,password)));
		lb_ret_val=ls_login_result.validated;
		ll_ret_val=ls_login_result.ws_status;
		ls_error_message=ls_login_result.ws_message;
		if((bool)(lb_ret_val==new PBBoolean(false)))
		{ls_ws_roles_struc.ws_status=ll_ret_val;
			ls_ws_roles_struc.ws_message=ls_error_message;}
		else
		{{IPBValue[] __PBIPBValue0={ls_responsible_code,ls_security_group};
				DBStatement __PBDBStatement0=new DBStatement((new String[]{@"select responsible_code,security_group
    from sr_responsible
   where user_id = ",@" "}),new IPBValue[]{user_id});
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(__PBDBStatement0, new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{user_id},__PBIPBValue0,new PBDataType[]{PBDataType.String,PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
ls_responsible_code=(PBString)__PBIPBValue0[0];
ls_security_group=(PBString)__PBIPBValue0[1];}
	// A null or empty security group skips the cursor entirely and takes the -1 branch below.
	if(((bool)!(PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))
		{ls_to_roles_cursor=new DBCursor("__DBVARPrefix_c1",new String[]{@"select sys_code,function_code,order_no,avail_ind,add_ind,modify_ind,delete_ind,
   other1_ind,other2_ind,other3_ind,other4_ind,other5_ind,gen_code,wb_code
    from sr_sys_funct_data where security_group = ",@" "},new IPBValue[]{ls_security_group},c__traveller.GetCurrentApplication().sqlca);
	PBSQL.Open(PBSession.CurrentSession.rtthis,ls_to_roles_cursor);
	// Fetch comes before the SQLCode test, so every row is read, and the loop stops at the first
	// nonzero code, whether end of data or an error.
	do
		{IPBValue[] __PBIPBValue1={ls_sys_code,ls_function_code,ll_order_no,ls_avail_ind,ls_add_ind,ls_modify_ind,ls_delete_ind,ls_other1_ind,ls_other2_ind,ls_other3_ind,ls_other4_ind,ls_other5_ind,ls_gen_code,ls_wb_code};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis,ls_to_roles_cursor,new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next),new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},__PBIPBValue1);
ls_sys_code=(PBString)__PBIPBValue1[0];
ls_function_code=(PBString)__PBIPBValue1[1];
ll_order_no=(PBLong)__PBIPBValue1[2];
ls_avail_ind=(PBString)__PBIPBValue1[3];
ls_add_ind=(PBString)__PBIPBValue1[4];
ls_modify_ind=(PBString)__PBIPBValue1[5];
ls_delete_ind=(PBString)__PBIPBValue1[6];
ls_other1_ind=(PBString)__PBIPBValue1[7];
ls_other2_ind=(PBString)__PBIPBValue1[8];
ls_other3_ind=(PBString)__PBIPBValue1[9];
ls_other4_ind=(PBString)__PBIPBValue1[10];
ls_other5_ind=(PBString)__PBIPBValue1[11];
ls_gen_code=(PBString)__PBIPBValue1[12];
ls_wb_code=(PBString)__PBIPBValue1[13];
		if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)))
			{ll_nbr++;
			
			// One ls_role_details object is overwritten for every row, so each stored entry goes
			// through PBClone rather than holding that shared object.
			ls_role_details.sys_code=ls_sys_code;
			ls_role_details.function_code=ls_function_code;
			ls_role_details.order_no=ll_order_no;
			ls_role_details.avail_ind=ls_avail_ind;
			ls_role_details.add_ind=ls_add_ind;
			ls_role_details.modify_ind=ls_modify_ind;
			ls_role_details.delete_ind=ls_delete_ind;
			ls_role_details.other1_ind=ls_other1_ind;
			ls_role_details.other2_ind=ls_other2_ind;
			ls_role_details.other3_ind=ls_other3_ind;
			ls_role_details.other4_ind=ls_other4_ind;
			ls_role_details.other5_ind=ls_other5_ind;
			ls_role_details.gen_code=ls_gen_code;
			ls_role_details.wb_code=ls_wb_code;
			
			ls_ws_roles_struc.merit_roles[ls_ws_roles_struc.merit_roles.Extend(ll_nbr)]=(c__officer_role_details)PBSystemFunctions.PBClone((PBPowerObject)ls_role_details);
			// security_group is set only once a row has been fetched, so a group with no function
			// rows returns an empty list without it.
			ls_ws_roles_struc.security_group=ls_security_group;}
	}
	while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)));
	// The cursor is closed after the loop however the fetching ended.
	PBSQL.Close(PBSession.CurrentSession.rtthis,ls_to_roles_cursor);}
else
		{ls_ws_roles_struc.ws_status=new PBInt(-1);
			ls_ws_roles_struc.ws_message=new PBString("Error - User doesn't have a default role!");}
}
// Pos returns 0 when "database" is absent, including when the message is empty after a successful
// login, so Stop runs then.
ll_pos=PBSystemFunctions.Pos(ls_error_message,new PBString("database"));
if((bool)(ll_pos==new PBInt(0)))
{PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);}

		// After a failed login the returned structure carries only ws_status and ws_message.
		return ls_ws_roles_struc;
	}
}
