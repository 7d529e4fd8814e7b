/*
 * Configures the application's shared sqlca transaction from an INI file and connects it. The
 * section to use is named by the key db1 under Databases. From that section it reads login id,
 * password, DBMS, database, server name and DBParm, decrypting the login id, password and DBParm
 * with the encryptor object when the section's Encrypted flag is Y. The SQLCode left by the
 * connect is returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

#region  PowerBuilder 

[PBGroup("f_setup_transaction", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_setup_transaction : Sybase.PowerBuilder.PBFunction_Object
{
	#region Function: f_setup_transaction

	[PBFunction("f_setup_transaction", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBInt f_setup_transaction ()
	{

		c__vl_cst_encryptor l_Obj = null;  // lvc_encryptor 
	    PBString l_s_key_field3, l_s_test_enc_value, l_s_inifile, l_s_sect_name, l_s_encrypt; 
	    l_Obj = (c__vl_cst_encryptor)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__vl_cst_encryptor)); 
	    l_s_key_field3 = new PBString("<ENCRYPTION_KEY>"); 
	    // Auto-commit is set off before the connection is opened, so the session starts in
	    // manual-commit mode.
	    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false); 
	    l_s_inifile = new PBString("c:\\visiondb.ini"); 
	    // A missing db1 entry yields a single space as the section name, and every later lookup in
	    // that section then returns its own default.
	    l_s_sect_name = PBSystemFunctions.ProfileString(l_s_inifile, new PBString("Databases"), new PBString("db1"), new PBString(" ")); 
	    // Encrypted defaults to N, so a section without that key is read as plain text; only the
	    // exact value Y turns decryption on.
	    l_s_encrypt = PBSystemFunctions.ProfileString(l_s_inifile, l_s_sect_name, new PBString("Encrypted"), new PBString("N")); 
	    // l_s_test_enc_value is reused for each value that may be encrypted: LogID here, then
	    // LogPass and DBParm.
	    l_s_test_enc_value = PBSystemFunctions.ProfileString(l_s_inifile, l_s_sect_name, new PBString("LogID"), new PBString(" ")); 
	    if ((bool) ( l_s_encrypt == new PBString("Y") ))
	    {
	        c__traveller.GetCurrentApplication().sqlca.LogID = l_Obj.of_decrypt( l_s_test_enc_value, l_s_key_field3);
	    }
	    else
	    {
	        c__traveller.GetCurrentApplication().sqlca.LogID = l_s_test_enc_value;
	    }
	    l_s_test_enc_value = PBSystemFunctions.ProfileString(l_s_inifile, l_s_sect_name, new PBString("LogPass"), new PBString(" ")); 
	    if ((bool) ( l_s_encrypt == new PBString("Y") ))
	    {
	        c__traveller.GetCurrentApplication().sqlca.LogPass = l_Obj.of_decrypt( l_s_test_enc_value, l_s_key_field3);
	    }
	    else
	    {
	        c__traveller.GetCurrentApplication().sqlca.LogPass = l_s_test_enc_value;
	    }
	// Get all the values from the ini file section
	    c__traveller.GetCurrentApplication().sqlca.DBMS = PBSystemFunctions.ProfileString(l_s_inifile, l_s_sect_name, new PBString("DBMS"), new PBString(" ")); 
	    c__traveller.GetCurrentApplication().sqlca.Database = PBSystemFunctions.ProfileString(l_s_inifile, l_s_sect_name, new PBString("DataBase"), new PBString(" ")); 
	    c__traveller.GetCurrentApplication().sqlca.ServerName = PBSystemFunctions.ProfileString(l_s_inifile, l_s_sect_name, new PBString("ServerName"), new PBString(" ")); 
	    l_s_test_enc_value = PBSystemFunctions.ProfileString(l_s_inifile, l_s_sect_name, new PBString("DBParm"), new PBString(" ")); 
	    if ((bool) ( l_s_encrypt == new PBString("Y") ))
	    {
	        c__traveller.GetCurrentApplication().sqlca.DBParm = l_Obj.of_decrypt( l_s_test_enc_value, l_s_key_field3);
	    }
	    else
	    {
	        c__traveller.GetCurrentApplication().sqlca.DBParm = l_s_test_enc_value;
	    }
	    // The connect option prefix is added after any decryption, so it is not part of the value
	    // stored in the file; the DBParm from the file follows the comma.
	    c__traveller.GetCurrentApplication().sqlca.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + c__traveller.GetCurrentApplication().sqlca.DBParm; 
	    ((IPBSession)PBSession.CurrentSession).DestroyObject(l_Obj); 
	    // Start opens the connection with the settings above. Its outcome is left in
	    // sqlca.SQLCode, 0 on success and -1 on failure.
	    Sybase.PowerBuilder.DB.PBSQL.Start(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
	    return new PBInt(c__traveller.GetCurrentApplication().sqlca.SQLCode);
	}

	#endregion
}

#endregion
