using PB = Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;
using vw = Sybase.PowerBuilder.Web;

[PB.PBGroupAttribute("f_check_login", PB.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_check_login : PB.PBFunction_Object
{
    [PB.PBFunctionAttribute("f_check_login", PB.PBModifier.None, PB.PBFunctionType.Function)]
    public static c__login_result f_check_login(PB.PBString user_id, PB.PBString password)
{
	PB.PBULong logon_type = (PB.PBULong) 3;
	PB.PBULong logon_provider = (PB.PBULong) 0;
	PB.PBInt li_high_nibble = PB.PBInt.DefaultValue;
	PB.PBInt i = PB.PBInt.DefaultValue;
	PB.PBInt hashvalue_int = PB.PBInt.DefaultValue;
	PB.PBInt li_low_nibble = PB.PBInt.DefaultValue;
	PB.PBByte hashvalue = PB.PBByte.DefaultValue;
	PB.PBBoundedCharArray ch_lookup;
	PB.PBULong token_handle;
	PB.PBBoolean ntvalid;
	PB.PBLong ll_setup_status;
	PB.PBString ls_login_id;
	PB.PBString ls_password;
	PB.PBString ls_surname;
	PB.PBString ls_given_names;
	PB.PBString ls_active_flag;
	PB.PBString ls_usenetworkauth;
	PB.PBString ls_usentcrmpass;
	PB.PBString ls_usentdomain;
	PB.PBString ls_cpref;
	PB.PBString ls_class_code;
	PB.PBString ls_responsible_code;
	PB.PBString ls_security_group;
	PB.PBString ls_terminate_ind;
	PB.PBString ls_password_crypt;
	PB.PBString ls_crm_user;
	PB.PBString ls_hashstr;
	PB.PBString ls_integration_salt;
	PB.PBString ls_data_group;
	c__login_result lstr_login_result;
	c__hash_chk hash;
	c__hash_chk lstr_password_hash;

	PB.IPBValue[] __temp1;
	PB.IPBValue[] __temp2;
	PB.IPBValue[] __temp3;
	PB.IPBValue[] __temp4;
	PB.IPBValue[] __temp5;
	PB.IPBValue[] __temp6;
	
	ch_lookup = (PB.PBBoundedCharArray) (object) (new PB.PBBoundedStringArray(new PB.PBArray.ArrayBounds(new int[]{1, 16}), new PB.PBString[]{new PB.PBString("0"), new PB.PBString("1"), new PB.PBString("2"), new PB.PBString("3"), new PB.PBString("4"), new PB.PBString("5"), new PB.PBString("6"), new PB.PBString("7"), new PB.PBString("8"), new PB.PBString("9"), new PB.PBString("a"), new PB.PBString("b"), new PB.PBString("c"), new PB.PBString("d"), new PB.PBString("e"), new PB.PBString("f")})).ToBounded(typeof(PB.PBChar), new PB.PBArray.ArrayBounds(new int[]{0, 15}));
	token_handle = PB.PBULong.DefaultValue;
	ntvalid = PB.PBBoolean.DefaultValue;
	ll_setup_status = PB.PBLong.DefaultValue;
	ls_login_id = PB.PBString.DefaultValue;
	ls_password = PB.PBString.DefaultValue;
	ls_surname = PB.PBString.DefaultValue;
	ls_given_names = PB.PBString.DefaultValue;
	ls_active_flag = PB.PBString.DefaultValue;
	ls_usenetworkauth = PB.PBString.DefaultValue;
	ls_usentcrmpass = PB.PBString.DefaultValue;
	ls_usentdomain = PB.PBString.DefaultValue;
	ls_cpref = PB.PBString.DefaultValue;
	ls_class_code = PB.PBString.DefaultValue;
	ls_responsible_code = PB.PBString.DefaultValue;
	ls_security_group = PB.PBString.DefaultValue;
	ls_terminate_ind = PB.PBString.DefaultValue;
	ls_password_crypt = PB.PBString.DefaultValue;
	ls_crm_user = PB.PBString.DefaultValue;
	ls_hashstr = PB.PBString.DefaultValue;
	ls_data_group = PB.PBString.DefaultValue;
	lstr_login_result = (c__login_result) ((PB.IPBSession) PB.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	hash = (c__hash_chk) ((PB.IPBSession) PB.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk));
	lstr_password_hash = (c__hash_chk) ((PB.IPBSession) PB.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk));
	
	ll_setup_status = (PB.PBLong) c__f_setup_transaction.f_setup_transaction();
	if (ll_setup_status != 0)
	{
		lstr_login_result.ws_status = ll_setup_status;
		lstr_login_result.ws_message = "Error connecting to the database";
	 	lstr_login_result.validated = false;
		return lstr_login_result;
	}
	ls_usenetworkauth = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "UseNTAuth", "N");
	ls_usentcrmpass = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "TravellerNTFailsUseCRMPass", "N");
	ls_usentdomain = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "TravellerNTDomain", "");

	if (ls_usenetworkauth == (PB.PBString) "Y")
	{
		//SELECT crm_user INTO :ls_crm_user FROM sr_responsible WHERE upper(user_id) = upper(:user_id);
		__temp1 = new PB.IPBValue[]{ls_crm_user};
		PB.DB.PBSQL.Select(vw.PBSession.CurrentSession.rtthis, new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select crm_user     from sr_responsible    where upper (user_id)= upper (" , ")"}, new PB.IPBValue[]{user_id}), new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}), new PB.IPBValue[]{user_id}, __temp1, new PB.PBDataType[]{PB.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_crm_user=(PB.PBString) __temp1[0];

		if (PB.PBSystemFunctions.IsNull(ls_crm_user) | (ls_crm_user == (PB.PBString) ""))
		{
			ls_crm_user = (PB.PBString) "N";
		}
		if (ls_crm_user == (PB.PBString) "Y")
		{
			ls_usenetworkauth = (PB.PBString) "N";
		}
	}

	ls_integration_salt = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "IntegrationSalt", "");
	hash = PB.PBSystemFunctions.PBClone(c__f_hashstring.f_hashstring(ls_integration_salt + "-" + user_id));

	for (i = 1; i <= 32; i = i + (PB.PBInt) (short) 1)
	{
		PB.PBSystemFunctions.GetByte(hash.hashblob, (PB.PBULong) i, ref hashvalue);
		hashvalue_int = (PB.PBInt) hashvalue;
		li_low_nibble = (PB.PBInt) PB.PBSystemFunctions.Mod((PB.PBDouble) hashvalue_int, (PB.PBDouble) (PB.PBInt) 16);
		li_high_nibble = (PB.PBInt) ((PB.PBDouble) (hashvalue_int - li_low_nibble) / (PB.PBDouble) (PB.PBInt) 16);
		ls_password_crypt = ls_password_crypt + (PB.PBString) (PB.PBChar) ((PB.PBArray) ch_lookup)[(PB.PBLong) li_high_nibble] + (PB.PBString) (PB.PBChar) ((PB.PBArray) ch_lookup)[(PB.PBLong) li_low_nibble];
	}

	if ((ls_integration_salt != (PB.PBString) "") && (hash.status == 0) && (ls_password_crypt == PB.PBSystemFunctions.Lower(password)))
	{
		ntvalid = true;
		
	}
	else if (ls_usenetworkauth == (PB.PBString) "Y")
	{
		ntvalid = c__traveller.logonuser(user_id, ls_usentdomain, password, logon_type, logon_provider, ref token_handle);
	}
	else
	{
		ntvalid = false;
	}

	if (((ntvalid == false) && (ls_usenetworkauth == (PB.PBString) "Y")))
	{
		if (ls_usentcrmpass != (PB.PBString) "Y")
		{
			lstr_login_result.ws_message = "Network Authentication Error: invalid username/password";
			lstr_login_result.ws_status = -1;
			lstr_login_result.validated = false;
			return lstr_login_result;
		}
	}
	
	if (!ntvalid | (ls_usenetworkauth == (PB.PBString) "Y") & ntvalid == false)
	{
		//SELECT login_id, password, active_flag INTO :ls_login_id, :ls_password, :ls_active_flag FROM pb_user WHERE login_id = :user_id collate SQL_Latin1_General_CP1_CS_AS;
		__temp2 = new PB.IPBValue[]{ls_login_id,ls_password,ls_active_flag};
		PB.DB.PBSQL.Select(vw.PBSession.CurrentSession.rtthis, new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " collate SQL_Latin1_General_CP1_CS_AS "}, new PB.IPBValue[]{user_id}), new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false)}), new PB.IPBValue[]{user_id}, __temp2, new PB.PBDataType[]{PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_login_id=(PB.PBString) __temp2[0];
		ls_password=(PB.PBString) __temp2[1];
		ls_active_flag=(PB.PBString) __temp2[2];

		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
		{
			// Try again?
			//SELECT login_id, password, active_flag INTO :ls_login_id, :ls_password, :ls_active_flag FROM pb_user WHERE login_id = :user_id;
			__temp3 = new PB.IPBValue[]{ls_login_id,ls_password,ls_active_flag};
			PB.DB.PBSQL.Select(vw.PBSession.CurrentSession.rtthis, new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " "}, new PB.IPBValue[]{user_id}), new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false)}), new PB.IPBValue[]{user_id}, __temp3, new PB.PBDataType[]{PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_login_id=(PB.PBString) __temp3[0];
			ls_password=(PB.PBString) __temp3[1];
			ls_active_flag=(PB.PBString) __temp3[2];

			if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
			{
				lstr_login_result.ws_message = "Error retrieving password data: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				lstr_login_result.ws_status = -1;
				lstr_login_result.validated = false;
				return lstr_login_result;
			}
		}
		if (ls_active_flag == (PB.PBString) "I")
		{
			lstr_login_result.ws_message = "Error user not active in Merit. Please contact your System Administrator";
			lstr_login_result.ws_status = -1;
			lstr_login_result.validated = false;
			return lstr_login_result;
		}			

		lstr_password_hash = PB.PBSystemFunctions.PBClone(c__f_hashstring.f_hashstring(ls_password));
		for (i = 1; i <= 32; i = i + (PB.PBInt) (short) 1)
		{
			PB.PBSystemFunctions.GetByte(lstr_password_hash.hashblob, (PB.PBULong) i, ref hashvalue);
			hashvalue_int = (PB.PBInt) hashvalue;
			li_low_nibble = (PB.PBInt) PB.PBSystemFunctions.Mod((PB.PBDouble) hashvalue_int, (PB.PBDouble) (PB.PBInt) 16);
			li_high_nibble = (PB.PBInt) ((PB.PBDouble) (hashvalue_int - li_low_nibble) / (PB.PBDouble) (PB.PBInt) 16);
			ls_hashstr = ls_hashstr + (PB.PBString) (PB.PBChar) ((PB.PBArray) ch_lookup)[(PB.PBLong) li_high_nibble] + (PB.PBString) (PB.PBChar) ((PB.PBArray) ch_lookup)[(PB.PBLong) li_low_nibble];
		}
		if (ls_password != password)
		{
			if ((lstr_password_hash.status != 0) || (ls_hashstr != password))
			{
				lstr_login_result.ws_message = "Error invalid Merit username/password entered";
				c__f_rs_write_error_log.f_rs_write_error_log("Login error! Userid: [" + user_id + "] NTAUTH =" + ls_usenetworkauth);
				lstr_login_result.ws_status = -1;
				lstr_login_result.password = "";
				lstr_login_result.validated = false;
				return lstr_login_result;
			}
		}
		if (PB.PBSystemFunctions.IsNull(ls_password))
		{
			lstr_login_result.ws_message = "No password set in Merit";
			lstr_login_result.ws_status = -1;
			lstr_login_result.validated = false;
			return lstr_login_result;
		}
	}
	else
	{
		//SELECT login_id, password, active_flag INTO :ls_login_id, :ls_password, :ls_active_flag FROM pb_user WHERE login_id = :user_id;
		__temp4 = new PB.IPBValue[]{ls_login_id,ls_password,ls_active_flag};
		PB.DB.PBSQL.Select(vw.PBSession.CurrentSession.rtthis, new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " "}, new PB.IPBValue[]{user_id}), new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false)}), new PB.IPBValue[]{user_id}, __temp4, new PB.PBDataType[]{PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_login_id=(PB.PBString) __temp4[0];
		ls_password=(PB.PBString) __temp4[1];
		ls_active_flag=(PB.PBString) __temp4[2];
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0 || ls_active_flag == (PB.PBString) "I")
		{
			lstr_login_result.ws_message = "Error authenticated user not active in Merit. Please contact your System Administrator: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			lstr_login_result.ws_status = -1;
			lstr_login_result.validated = false;
			return lstr_login_result;
		}			
	}
	
	c__traveller.closehandle(token_handle);

	//SELECT responsible_code, surname, given_names, responsible_code, class_code, security_group, terminate_ind FROM sr_responsible WHERE upper(user_id) = upper(:user_id);
	__temp5 = new PB.IPBValue[]{ls_responsible_code,ls_surname,ls_given_names,ls_cpref,ls_class_code,ls_security_group,ls_terminate_ind};
	PB.DB.PBSQL.Select(vw.PBSession.CurrentSession.rtthis, new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select responsible_code,surname,given_names,responsible_code,class_code,security_group,terminate_ind     from sr_responsible    WHERE Upper (user_id)= Upper (", ")"}, new PB.IPBValue[]{user_id}), new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false)}), new PB.IPBValue[]{user_id}, __temp5, new PB.PBDataType[]{PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	ls_responsible_code=(PB.PBString) __temp5[0];
	ls_surname=(PB.PBString) __temp5[1];
	ls_given_names=(PB.PBString) __temp5[2];
	ls_cpref=(PB.PBString) __temp5[3];
	ls_class_code=(PB.PBString) __temp5[4];
	ls_security_group=(PB.PBString) __temp5[5];
	ls_terminate_ind=(PB.PBString) __temp5[6];

	if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
	{
		lstr_login_result.ws_message = "Error user not setup correctly in Merit: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		lstr_login_result.ws_status = -1;
		lstr_login_result.validated = false;
		return lstr_login_result;
	}
	if (ls_terminate_ind == (PB.PBString) "Y")
	{
		lstr_login_result.ws_message = "Error user has terminated status in Merit: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		lstr_login_result.ws_status = -1;
		lstr_login_result.validated = false;
		return lstr_login_result;
	}	
		
	//SELECT gen_code INTO :ls_data_group FROM sr_sys_funct_data WHERE security_group = :ls_security_group AND sys_code = 'SECURITY' AND function_code = 'DATAGRP';
	__temp6 = new PB.IPBValue[]{ls_data_group};
	PB.DB.PBSQL.Select(vw.PBSession.CurrentSession.rtthis, new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new PB.IPBValue[]{ls_security_group}), new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}), new PB.IPBValue[]{ls_security_group}, __temp6, new PB.PBDataType[]{PB.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	ls_data_group=(PB.PBString) __temp6[0];
	if (!PB.PBSystemFunctions.IsNull(ls_data_group))
	{
		lstr_login_result.data_group = ls_data_group;
	}
	lstr_login_result.@class = ls_class_code;
	lstr_login_result.ws_message = "";
	lstr_login_result.ws_status = 0;
	lstr_login_result.validated = true;
	return lstr_login_result;
}

}
