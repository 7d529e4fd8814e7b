/****
* Target: ralririx
* Library: c:\devt\merit\belnenor\velsavik.pbl
* Object: f_portal_login_bak
*   DataType: function
*   ReturnType: c__login_result
****/
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_portal_login_bak", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_portal_login_bak : Sybase.PowerBuilder.PBFunction_Object
{
	[PBFunctionAttribute("f_portal_login_bak", default(PBModifier), PBFunctionType.Function)]
	public static c__login_result f_portal_login_bak(PBString user_id, PBString password)
	{

		// Target: ralririx
		// Library: c:\devt\merit\belnenor\velsavik.pbl
		// Object: f_portal_login_bak
		//   DataType: function
		//   ReturnType: c__login_result

		// Arguments 
		//   referencetype: user_id = PBString ByVal (0)
		//   referencetype: password = PBString ByVal (0)


		//Logon type and logon provider passed to the Windows logon call
		PBULong logon_type = (PBULong)new PBInt(3);
		PBULong logon_provider = (PBULong)new PBInt(0);

		PBBoundedStringArray hex_chars = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 16 }), new PBString[] { new PBString("0"), new PBString("1"), new PBString("2"), new PBString("3"), new PBString("4"), new PBString("5"), new PBString("6"), new PBString("7"), new PBString("8"), new PBString("9"), new PBString("a"), new PBString("b"), new PBString("c"), new PBString("d"), new PBString("e"), new PBString("f") });
		PBBoundedCharArray hex_chars_enum = (PBBoundedCharArray)(hex_chars).ToBounded(typeof(PBChar), new PBArray.ArrayBounds(new int[] { 0, 15 }));

		PBULong token_handle = PBULong.DefaultValue;

		PBInt current_base_16_digit = PBInt.DefaultValue;
		PBInt current_base_16_remainder = PBInt.DefaultValue;
		PBInt temp_int = PBInt.DefaultValue;
		PBByte temp_byte = PBByte.DefaultValue;
		PBInt login_counter = PBInt.DefaultValue;

		PBBoolean b_check_result = PBBoolean.DefaultValue;

		PBLong connect_result = PBLong.DefaultValue;

		PBString hex_result = PBString.DefaultValue;
		PBString hex_result_2 = PBString.DefaultValue;

		PBString dw_login_name = PBString.DefaultValue;
		PBString n_surname = PBString.DefaultValue;
		PBString n_given_names = PBString.DefaultValue;
		PBString n_responsible_code = PBString.DefaultValue;

		PBString n_login_id = PBString.DefaultValue;
		PBString n_password = PBString.DefaultValue;
		PBString n_security_group = PBString.DefaultValue;
		PBString n_terminate_ind = PBString.DefaultValue;
		PBString n_active_flag = PBString.DefaultValue;
		PBString n_crm_user = PBString.DefaultValue;
		PBString n_class_code = PBString.DefaultValue;

		PBString ntauth = PBString.DefaultValue;
		PBString nt_fail = PBString.DefaultValue;
		PBString nt_domain = PBString.DefaultValue;
		PBString integration_salt = PBString.DefaultValue;

		c__login_result login_result;

		c__hash_chk n_hash_chk;
		c__hash_chk n_hash_chk_2;

		IPBValue[] crm_values;
		IPBValue[] password_values;
		IPBValue[] user_values;


		//Create Authentication return object
		login_result = (c__login_result)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		//Create hash objects used for checking password
		n_hash_chk =  (c__hash_chk)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk));
		n_hash_chk_2 =  (c__hash_chk)(PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk));


		//Setup transaction
		connect_result = (PBLong)c__f_setup_transaction.f_setup_transaction();

		//Check for transaction connection errors and if not return Error.
		if ((bool)(connect_result != (PBLong)new PBInt(0))) 
		{
			login_result.ws_status = connect_result;

			//Change error to "Error connecting to the database" so as not to provide to much information to users.
			login_result.ws_message = new PBString("Error connecting to the database");

			login_result.validated = new PBBoolean(false);

			return login_result;
		}


		//First get the Global ini file parameter values that indicate whether Network authentication should be done and whether a failed Network authentication may fall back to the Merit password.
		ntauth = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("UseNTAuth"), new PBString("N"));
		nt_fail = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("TravellerNTFailsUseCRMPass"), new PBString("N"));
		nt_domain = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("TravellerNTDomain"), new PBString(""));


		//Next check on the CRM Merit system whether using NT authentication
		if ((bool)(ntauth == new PBString("Y"))) 
		{

			//Get the crm_user field on the sr_responsible table in Merit/CRM
			crm_values = new IPBValue[] { n_crm_user };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(new string[] { "select crm_user     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { user_id },
				crm_values,
				new PBDataType[] { PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			n_crm_user = (PBString)crm_values[0];


			if ((bool)(PBSystemFunctions.IsNull((PBAny)n_crm_user) | n_crm_user == new PBString(""))) 
			{
				n_crm_user = new PBString("N");
			}


			//CRM users do not use Network authentication
			if ((bool)(n_crm_user == new PBString("Y"))) 
			{
				ntauth = new PBString("N");
			}
		}


		//First check is to see if they got in okay with their password from the Merit Outlook Integration which uses its own local hash key.
		//If this works then its quickest out of the bat so check this first.

		//Create a special hashkey string based on their user_id, the same as that used in the Outlook Integration.
		integration_salt = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("IntegrationSalt"), new PBString(""));
		n_hash_chk = (c__hash_chk)PBSystemFunctions.PBClone((PBPowerObject)c__f_hashstring.f_hashstring(integration_salt + new PBString("-") + user_id));

		
		//Go through the first 32 bytes of the hash value and build a string from the two hex characters of each byte.

		for (login_counter = new PBInt(1); (bool)(login_counter <= new PBInt(32)); login_counter += (PBInt)(short)1)
		{

		//Get the byte indexed by the login_counter.
		PBSystemFunctions.GetByte(n_hash_chk.hashblob,(PBULong)login_counter,ref temp_byte);
		temp_int = (PBInt)temp_byte;
	
		//Get the byte value % 16 for the trailing hex character
			current_base_16_digit = (PBInt)PBSystemFunctions.Mod((PBDouble)temp_int, (PBDouble)new PBInt(16));
		//Get the byte value / 16 for the leading hex character

		current_base_16_remainder = (PBInt)(((PBDouble)temp_int - (PBDouble)current_base_16_digit) / (PBDouble)new PBInt(16));
		
		//Append the leading and trailing hex characters

		hex_result += (PBString)(PBChar)((PBArray)hex_chars_enum)[(PBLong)current_base_16_remainder] + (PBString)(PBChar)((PBArray)hex_chars_enum)[(PBLong)current_base_16_digit];
		}

		//If the hex_result matches their password with the Merit Integration key then take them as correct logger on
		if ((bool)(integration_salt != new PBString("") & n_hash_chk.status == new PBLong(0) & hex_result == password)) 
		{
			b_check_result = new PBBoolean(true);
		}


		//Next, if they're using NT auth for Merit go and check their Windows login as well
		//This is the most secure since its based on Active Directory authentication.
		else 
		{

			//Do NT Authentication
			if ((bool)(ntauth == new PBString("Y"))) 
			{
				b_check_result = c__traveller.logonuser(user_id, nt_domain, password, logon_type, logon_provider, ref token_handle);


			}
			else 
			{
				b_check_result = new PBBoolean(false);
			}
		}

		//If Network authentication failed and the Global ini does not allow falling back to the Merit password then return an error.
		if ((bool)(b_check_result == new PBBoolean(false) & ntauth == new PBString("Y"))) 
		{


			if ((bool)(nt_fail != new PBString("Y"))) 
			{
				login_result.ws_message = new PBString("Network Authentication Error: invalid username/password");
				login_result.ws_status = (PBLong)new PBInt(-1);
				login_result.validated = new PBBoolean(false);

				return login_result;
			}
		}



		//If not yet authenticated then check their login against their Merit password
		if ((bool)(!b_check_result | ntauth == new PBString("Y") & b_check_result == new PBBoolean(false))) 
		{
			password_values = new IPBValue[] { n_login_id, n_password, n_active_flag };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(new string[] { "select login_id,password,active_flag     from pb_user    WHERE login_id = ", " collate SQL_Latin1_General_CP1_CS_AS " }, new IPBValue[] { user_id }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { user_id },
				password_values,
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			n_login_id = (PBString)password_values[0];
			n_password = (PBString)password_values[1];
			n_active_flag = (PBString)password_values[2];
				
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) 
			{
				//Retry the select without the case sensitive collation
				password_values = new IPBValue[] { n_login_id, n_password, n_active_flag };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(
						new DBStatement(new string[] { "select login_id,password,active_flag     from pb_user    WHERE login_id = ", " " }, new IPBValue[] { user_id }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					new IPBValue[] { user_id },
					password_values,
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
					c__traveller.GetCurrentApplication().sqlca);
				n_login_id = (PBString)password_values[0];
				n_password = (PBString)password_values[1];
				n_active_flag = (PBString)password_values[2];

				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) 
				{
					login_result.ws_message = new PBString("Error retrieving password data: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					login_result.ws_status = (PBLong)new PBInt(-1);

					login_result.validated = new PBBoolean(false);
					return login_result;
				}
			}

			//First check that their user is active in Merit as they cannot login in such case.
			if ((bool)(n_active_flag == new PBString("I"))) 
			{
				login_result.ws_message = new PBString("Error user not active in Merit. Please contact your System Administrator");
				login_result.ws_status = (PBLong)new PBInt(-1);

				login_result.validated = new PBBoolean(false);
				return login_result;
			}

			n_hash_chk_2 = (c__hash_chk)PBSystemFunctions.PBClone((PBPowerObject)c__f_hashstring.f_hashstring(n_password));
				
			//Go through the first 32 bytes of the hash value and build a string from the two hex characters of each byte.

			for (login_counter = new PBInt(1); (bool)(login_counter <= new PBInt(32)); login_counter += (PBInt)(short)1)
			{

			//Get the byte indexed by the login_counter.
			PBSystemFunctions.GetByte(n_hash_chk_2.hashblob,(PBULong)login_counter,ref temp_byte);
			temp_int = (PBInt)temp_byte;
	
			//Get the byte value % 16 for the trailing hex character
				current_base_16_digit = (PBInt)PBSystemFunctions.Mod((PBDouble)temp_int, (PBDouble)new PBInt(16));
			//Get the byte value / 16 for the leading hex character

			current_base_16_remainder = (PBInt)(((PBDouble)temp_int - (PBDouble)current_base_16_digit) / (PBDouble)new PBInt(16));
		
			//Append the leading and trailing hex characters

			hex_result_2 += (PBString)(PBChar)((PBArray)hex_chars_enum)[(PBLong)current_base_16_remainder] + (PBString)(PBChar)((PBArray)hex_chars_enum)[(PBLong)current_base_16_digit];
			}
				
			//If the password entered matches neither the stored password nor its hex hash then reject it.
			if ((bool)(n_password != password)) 
			{
				if ((bool)(n_hash_chk_2.status != new PBLong(0) | hex_result_2 != password)) 
				{
					login_result.ws_message = new PBString("Error invalid Merit username/password entered");
					login_result.ws_status = (PBLong)new PBInt(-1);
					login_result.password = new PBString("");

					login_result.validated = new PBBoolean(false);
					return login_result;
				}
			}


			//No password stored in Merit
			if ((bool)PBSystemFunctions.IsNull((PBAny)n_password)) 
			{
				login_result.ws_message = new PBString("No password set in Merit");
				login_result.ws_status = (PBLong)new PBInt(-1);

				login_result.validated = new PBBoolean(false);
				return login_result;
			}
		}
		else
		{

			user_values = new IPBValue[] { n_login_id, n_password, n_active_flag };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(new string[] { "select login_id,password,active_flag     from pb_user    WHERE login_id = ", " " }, new IPBValue[] { user_id }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { user_id },
				user_values,
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			n_login_id = (PBString)user_values[0];
			n_password = (PBString)user_values[1];
			n_active_flag = (PBString)user_values[2];
				
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0) | n_active_flag == new PBString("I"))) 
			{
				login_result.ws_message = new PBString("Error authenticated user not active in Merit. Please contact your System Administrator: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				login_result.ws_status = (PBLong)new PBInt(-1);

				login_result.validated = new PBBoolean(false);
				return login_result;
			}
		}



		c__traveller.closehandle(token_handle);

		//Go fetch information for the valid login
		user_values = new IPBValue[] { dw_login_name, n_surname, n_given_names, n_responsible_code, n_class_code, n_security_group, n_terminate_ind };
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(
				new DBStatement(new string[] { "select responsible_code,surname,given_names,responsible_code,class_code,security_group,terminate_ind     from sr_responsible    WHERE Upper (user_id)= Upper (", ")" }, new IPBValue[] { user_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { user_id },
			user_values,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		dw_login_name = (PBString)user_values[0];
		n_surname = (PBString)user_values[1];
		n_given_names = (PBString)user_values[2];
		n_responsible_code = (PBString)user_values[3];
		n_class_code = (PBString)user_values[4];
		n_security_group = (PBString)user_values[5];
		n_terminate_ind = (PBString)user_values[6];
		
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) 
		{
			login_result.ws_message = new PBString("Error user not setup correctly in Merit: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			login_result.ws_status = (PBLong)new PBInt(-1);

			login_result.validated = new PBBoolean(false);
			return login_result;
		}
		else
		{
			
			//Check that owing to termination, the user is valid. If terminated then log error.
			if ((bool)(n_terminate_ind == new PBString("Y"))) 
			{
				login_result.ws_message = new PBString("Error user has terminated status in Merit: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				login_result.ws_status = (PBLong)new PBInt(-1);

				login_result.validated = new PBBoolean(false);
				return login_result;

			}
			else
			{
				login_result.@class = n_class_code;
				login_result.ws_message = new PBString("");
				login_result.ws_status = (PBLong)new PBInt(0);

				login_result.validated = new PBBoolean(true);
				return login_result;

			}

		}


	}
	public c__f_portal_login_bak()
	{
	}
}
