// PowerBuilder .NET
// Object: f_setup_propsys_transaction
// PBType: Group
// Library: belnenor/velsavik.pbl

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSession = Sybase.PowerBuilder.Web.PBSession;
using PBWebFunctions = Sybase.PowerBuilder.Web.PBSystemFunctions;

/// <summary>
/// Builds a separate transaction object from a fixed INI profile and connects it, returning the
/// connect SQLCode, or -1 when the system code is not recognised. It first reads sys_property from
/// sr_parameters through the application's own transaction. The trimmed code is mapped to a profile
/// section name, and login, password, DBMS, database, server and DBParm are then read from that
/// section. When the section's Encrypted key is "Y", the login, password and DBParm are decrypted
/// before use.
/// </summary>
[PBGroup("f_setup_propsys_transaction", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_setup_propsys_transaction : PBFunction_Object
{
	#region Construction


	#endregion
	
	#region Functions

	[PBFunction("f_setup_propsys_transaction")]
	public static PBInt f_setup_propsys_transaction()
	{
		c__vl_cst_encryptor lvl_cst_encryptor = null;
		PBString ls_dbms = PBString.DefaultValue;
		PBString ls_profile = PBString.DefaultValue;
		PBString ls_encrypted = PBString.DefaultValue;
		PBString ls_encryptkey = PBString.DefaultValue;
		PBString ls_trash = PBString.DefaultValue;
		PBString ls_sys_property = PBString.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBTransaction ltran_pathway = null;
		
		
		// The encryptor is only needed for the decrypt calls and is destroyed after the last one,
		// before connecting.
		lvl_cst_encryptor = (c__vl_cst_encryptor)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__vl_cst_encryptor));
		
		ltran_pathway = (PBTransaction)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBTransaction));
		
		ls_encryptkey = new PBString("PowerBase");
		
		ltran_pathway.AutoCommit = new PBBoolean(false); 
		
		ls_profile = new PBString("c:\\visiondb.ini");
		IPBValue[] lv_select_values = new IPBValue[]{ls_sys_property};
		
		string[] ls_select_sql = new string[]{"select sys_property     from sr_parameters "};
		
		DBStatement select = new DBStatement(new DBStatement(ls_select_sql, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		
		// This select runs on the application's transaction, so that transaction must already be
		// connected; only the first output column is read back.
		PBSQL.Select(PBSession.CurrentSession.rtthis, select, null, lv_select_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_sys_property = (PBString)lv_select_values[0];
		
		// Trimming lets padded values such as "A  " still match the single-letter codes below.
		ls_sys_property = PBSystemFunctions.Trim(ls_sys_property);
		
		// Each code picks one profile section; F and Z share a section, as do V and W.
		if(ls_sys_property == new PBString("A"))
		{
			ls_dbms = new PBString("Aquarate");
		}
		else if(ls_sys_property == new PBString("C"))
		{
			ls_dbms = new PBString("Community");
		}
		else if(ls_sys_property == new PBString("P"))
		{
			ls_dbms = new PBString("Proclaim");
		}
		else if(ls_sys_property == new PBString("F") || ls_sys_property == new PBString("Z"))
		{
			ls_dbms = new PBString("Fujitsu");
		}
		else if(ls_sys_property == new PBString("G"))
		{
			ls_dbms = new PBString("Prop.Gov");
		}
		else if(ls_sys_property == new PBString("S"))
		{
			ls_dbms = new PBString("Generic");
		}
		else if(ls_sys_property == new PBString("V") || ls_sys_property == new PBString("W"))
		{
			ls_dbms = new PBString("Authority");
		}
		else if(ls_sys_property == new PBString("B"))
		{
			ls_dbms = new PBString("Pathway");
		}
		else if(ls_sys_property == new PBString("D"))
		{
			ls_dbms = new PBString("Pathway_Oracle");
		}
		else if(ls_sys_property == new PBString("M"))
		{
			ls_dbms = new PBString("Council Manager");
		}
		else if(ls_sys_property == new PBString("L"))
		{
			ls_dbms = new PBString("Lynx");
		}
		else
		{
			// Any other code, including an empty one, leaves before any profile key is read.
			return new PBInt(-1);
		}
		
		// Encrypted defaults to "N", so a section without that key is treated as plain text.
		ls_encrypted = PBWebFunctions.ProfileString(ls_profile, ls_dbms, new PBString("Encrypted"), new PBString("N"));
		
		// A missing key comes back as a single space rather than an empty string.
		ls_trash = PBWebFunctions.ProfileString(ls_profile, ls_dbms, new PBString("LogID"), new PBString(" "));
		
		if(ls_encrypted == new PBString("Y"))
		{
			ltran_pathway.LogID = lvl_cst_encryptor.of_decrypt(ls_trash, ls_encryptkey);
		}
		else
		{
			ltran_pathway.LogID = ls_trash;
		}
		ls_trash = PBWebFunctions.ProfileString(ls_profile, ls_dbms, new PBString("LogPass"), new PBString(" "));
		
		if(ls_encrypted == new PBString("Y"))
		{
			ltran_pathway.LogPass = lvl_cst_encryptor.of_decrypt(ls_trash, ls_encryptkey);
		}
		else
		{
			ltran_pathway.LogPass = ls_trash;
		}
		ltran_pathway.DBMS = PBWebFunctions.ProfileString(ls_profile, ls_dbms, new PBString("DBMS"), new PBString(" "));
		
		ltran_pathway.Database = PBWebFunctions.ProfileString(ls_profile, ls_dbms, new PBString("DataBase"), new PBString(" "));
		
		ltran_pathway.ServerName = PBWebFunctions.ProfileString(ls_profile, ls_dbms, new PBString("ServerName"), new PBString(" "));
		
		ls_trash = PBWebFunctions.ProfileString(ls_profile, ls_dbms, new PBString("DBParm"), new PBString(" "));
		
		if(ls_encrypted == new PBString("Y"))
		{
			ltran_pathway.DBParm = lvl_cst_encryptor.of_decrypt(ls_trash, ls_encryptkey);
		}
		else
		{
			ltran_pathway.DBParm = ls_trash;
		}
		// The ODBC connect options are prefixed to whatever DBParm was read or decrypted, so they
		// always come first in the string.
		ltran_pathway.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + ltran_pathway.DBParm;
		((IPBSession)PBSession.CurrentSession).DestroyObject(lvl_cst_encryptor);
		
		// Start connects using the settings gathered above, and its outcome is left in the
		// transaction's SQLCode.
		PBSQL.Start(PBSession.CurrentSession.rtthis, ltran_pathway, c__traveller.GetCurrentApplication().FreeDBLibraries);
		
		ll_sqlcode = ltran_pathway.SQLCode;
		// The connect result is narrowed to PBInt; 0 means the connection succeeded.
		return (PBInt)ll_sqlcode;
	}

	#endregion


}
