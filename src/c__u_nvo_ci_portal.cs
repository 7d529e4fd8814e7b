/*
 * Opens a database connection for a named system by reading its settings from an INI section
 * chosen from that name, decrypting some of them when the section is marked encrypted, and
 * connecting the transobj transaction. The outcome comes back in a result object whose ws_status
 * is set to -1, with a message, when the name is not recognised or the connect returns a nonzero
 * SQLCode.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("u_nvo_ci_portal", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__u_nvo_ci_portal : PBNonVisualObject
{

[PBFunctionAttribute("uf_connect_sys", PBModifier.Public, PBFunctionType.Function)]
public virtual c__db_connection_result uf_connect_sys (PBString sys_name)
{
	IPBSession current;
	PBLong li_sqlcode;
	PBString ls_string;
	PBString ls_string2;
	PBString ls_key;
	PBString ls_environment = PBString.DefaultValue;
	PBString ls_inifile;
	c__vl_cst_encryptor lnv_encryptor;

	current = PBSessionBase.GetCurrentSession();
	c__db_connection_result luo_result = (c__db_connection_result) current.CreateInstance(typeof(c__db_connection_result));
	lnv_encryptor = (c__vl_cst_encryptor) CreateInstance(typeof(c__vl_cst_encryptor));
	// transobj is replaced by a new transaction on every call, so each connect uses freshly loaded
	// settings.
	transobj = (PBTransaction) CreateInstance(typeof(PBTransaction));

	ls_key = "ENCRYPTION_KEY_PLACEHOLDER";
	
	// With AutoCommit off, statements run through transobj need an explicit commit.
	transobj.AutoCommit = new PBBoolean (false);

	ls_inifile = "c:\\visiondb.ini";

	// The name is upper-cased before comparing, so "merit" and "Merit" both select the MERIT
	// section, while "ci" selects the "Proclaim" section.
	if(Sybase.PowerBuilder.PBSystemFunctions.Upper (sys_name) == "MERIT")
	{
		ls_environment = Sybase.PowerBuilder.PBSystemFunctions.Upper (sys_name);
	}
	else
	{
		if(Sybase.PowerBuilder.PBSystemFunctions.Upper (sys_name) == "CI")
		{
			ls_environment = "Proclaim";
		}
		else
		{
			luo_result.ws_status = (PBLong) new PBInt (-1);
			luo_result.ws_message = "No System Connected";
		}

	}

	// The Encrypted flag defaults to "N" when absent and decides whether LogID, LogPass and DBParm
	// go through of_decrypt; DBMS, Database and ServerName are always read as plain text.
	ls_string = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString (ls_inifile, ls_environment , "Encrypted" , "N" ) ;
	ls_string2 = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString (ls_inifile, ls_environment , "LogID" , " " ) ;
	if(ls_string == "Y")
	{
		transobj.LogID = lnv_encryptor.of_decrypt (ls_string2, ls_key);
	}
	else
	{
		transobj.LogID = ls_string2;
	}

	ls_string2 = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString (ls_inifile, ls_environment , "LogPass" , " ") ;
	if(ls_string == "Y")
	{
		transobj.LogPass = lnv_encryptor.of_decrypt (ls_string2, ls_key);
	}
	else
	{
		transobj.LogPass = ls_string2;
	}

	transobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString (ls_inifile, ls_environment , "DBMS" , " " ) ;
	transobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString (ls_inifile, ls_environment , "DataBase" , " " ) ;
	transobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString (ls_inifile, ls_environment , "ServerName" , " " ) ;

	ls_string2 = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString (ls_inifile, ls_environment , "DBParm" , " " ) ;
	if(ls_string == "Y")
	{
		transobj.DBParm = lnv_encryptor.of_decrypt (ls_string2, ls_key);
	}
	else
	{
		transobj.DBParm = ls_string2;
	}
	// Prepending the ODBC options turns a DBParm of "X" into
	// "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',X", so the driver connects without
	// prompting.
	transobj.DBParm = "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + transobj.DBParm;

	((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject (lnv_encryptor);

	// This performs the connect, and its outcome is read only from transobj.SQLCode afterwards.
	PBSQL.Start (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, transobj, c__traveller.GetCurrentApplication ().FreeDBLibraries);
	li_sqlcode = transobj.SQLCode;

	// Any nonzero SQLCode counts as failure, and the driver's SQLErrText is appended to the
	// message.
	if(li_sqlcode != (PBLong) new PBInt (0))
	{
		luo_result.ws_status = (PBLong) new PBInt (-1);
		luo_result.ws_message = (PBString) "Error - Cannot Connect to the " + sys_name + (PBString) " Database: " + transobj.SQLErrText;
	}
	return luo_result;
}

}
