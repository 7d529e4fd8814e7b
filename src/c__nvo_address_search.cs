/*
 * Opens a database connection to whichever external property system the application is set up for,
 * and returns the outcome as a connection result object. A one-character code read from
 * sr_parameters through the application's sqlca picks an INI section name. That section of a local
 * INI file supplies the login, DBMS, database, server and DBParm for the transaction held in
 * proptransobj. When the section is marked as encrypted, the login ID, password and DBParm are
 * decrypted first. The connect runs only after every property is set, and the SQLCode it leaves
 * decides whether the result reports failure.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using DBSQL = Sybase.PowerBuilder.DB.PBSQL;


// PBGroupAttribute

[PBGroupAttribute("nvo_address_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_address_search : PBNonVisualObject {
  
  /// <summary>
  /// Sets ws_status to -1 with a message when the code is not recognised or the connect fails;
  /// otherwise the result's fields keep whatever the new instance holds. Each call replaces
  /// proptransobj with a fresh transaction.
  /// </summary>
  [PBFunctionAttribute("of_connect_prop_sys", PBModifier.None, PBFunctionType.Function)]
  public virtual c__db_connection_result of_connect_prop_sys() {
    c__vl_cst_encryptor local_encryptor_ = null; // Local Variable
    PBString ls_system = PBString.DefaultValue; // Local Variable
    PBString ls_encryptflag = PBString.DefaultValue; // Local Variable
    PBString ls_logdetails = PBString.DefaultValue; // Local Variable
    PBString ls_ini = PBString.DefaultValue; // Local Variable
    PBString ls_decryptpass = PBString.DefaultValue; // Local Variable
    PBLong li_sqlcode = PBLong.DefaultValue; // Local Variable
    PBString ls_code; // Local Variable
    c__db_connection_result ldb_connection; // Local Variable
    // The result is created first so that either failure branch below can fill it in.
    ldb_connection = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
    
    local_encryptor_ = (c__vl_cst_encryptor)base.CreateInstance(typeof(c__vl_cst_encryptor));
    this.proptransobj = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
    ls_decryptpass = new PBString("ENCRYPTION_PASSPHRASE_PLACEHOLDER");
    // With AutoCommit off, statements on this connection run inside transactions that must be
    // committed or rolled back explicitly.
    this.proptransobj.AutoCommit = new PBBoolean(false);
    
    // Test for how we connect to the Property System
    
    // Set up core connection properties, the base of all connections
    ls_ini = new PBString("c:\\visiondb.ini");
    IPBValue[] lpv_outputs = new IPBValue[]{this.istr_property_sys};
    // Single-row embedded SELECT run on sqlca, so sqlca must already be connected. The value lands
    // in the output array, and the next line copies it back into the field.
    DBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select sys_property     from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, lpv_outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
    this.istr_property_sys = (PBString)lpv_outputs[0];
    // Trimming lets a padded value such as "A  " still match "A".
    ls_code = Sybase.PowerBuilder.PBSystemFunctions.Trim(this.istr_property_sys);
    {
        // Each code maps to an INI section name. F and Z share a section, as do V and W, so code
        // "Z" reads the same keys as "F".
        if (ls_code == new PBString("A"))
        {
            ls_system = new PBString("Aquarate");
        }
        else if (ls_code == new PBString("C"))
        {
            // Community
            ls_system = new PBString("Community");
        }
        else if (ls_code == new PBString("P"))
        {
            // Proclaim 4.5 ASA
            ls_system = new PBString("Proclaim");
        }
        else if (ls_code == new PBString("F") || ls_code == new PBString("Z"))
        {
            ls_system = new PBString("Fujitsu");
        }
        else if (ls_code == new PBString("G"))
        {
            ls_system = new PBString("Prop.Gov");
        }
        else if (ls_code == new PBString("S"))
        {
            ls_system = new PBString("Generic");
        }
        else if (ls_code == new PBString("V") || ls_code == new PBString("W" ))
        {
            ls_system = new PBString("Authority");
        }
        else if (ls_code == new PBString("B"))
        {
            // Pathway ASA
            ls_system = new PBString("Pathway");
        }
        else if (ls_code == new PBString("D"))
        {
            // Pathway Oracle
            ls_system = new PBString("Pathway_Oracle");
        }
        else if (ls_code == new PBString("M"))
        {
            // Council Manager
            ls_system = new PBString("Council Manager");
        }
        else if (ls_code == new PBString("L"))
        {
            // Lynx
            ls_system = new PBString("Lynx");
        }
        else if (ls_code == new PBString("X"))
        {
            // MagiQ
            ls_system = new PBString("MagiQ");
        }
        else
        {
            // The method does not return here: ls_system keeps its default, and the INI reads and
            // the connect below still run with that section name.
            ldb_connection.ws_status = (PBLong)new PBInt(-1);
            ldb_connection.ws_message = new PBString("No Property System Connected");
        }
    }
    
    // The flag defaults to "N" when the key is absent, so only an explicit "Y" turns on
    // decryption, and it does so for LogID, LogPass and DBParm alike.
    ls_encryptflag = PBSystemFunctions.ProfileString(ls_ini, ls_system, new PBString("Encrypted"), new PBString("N"));
    // Dont like this - it's more an application problem then a framework problem
	
	ls_logdetails = PBSystemFunctions.ProfileString(ls_ini, ls_system, new PBString("LogID"), new PBString(" "));
    if (ls_encryptflag == new PBString("Y"))
    {
        // All three encrypted values use the same ls_decryptpass. A missing key comes back as a
        // single space and is passed on as it is.
        this.proptransobj.LogID = local_encryptor_.of_decrypt(ls_logdetails, ls_decryptpass);
    }
    else
    {
        this.proptransobj.LogID = ls_logdetails;
    }
    ls_logdetails = PBSystemFunctions.ProfileString(ls_ini, ls_system, new PBString("LogPass"), new PBString(" "));
    if (ls_encryptflag == new PBString("Y"))
    {
        this.proptransobj.LogPass = local_encryptor_.of_decrypt(ls_logdetails, ls_decryptpass);
    }
    else
    {
        this.proptransobj.LogPass = ls_logdetails;
    }
    // DBMS, DataBase and ServerName are always read as plain text, whatever the Encrypted flag
    // says.
    this.proptransobj.DBMS = PBSystemFunctions.ProfileString(ls_ini, ls_system, new PBString("DBMS"), new PBString(" "));
    this.proptransobj.Database = PBSystemFunctions.ProfileString(ls_ini, ls_system, new PBString("DataBase"), new PBString(" "));
    this.proptransobj.ServerName = PBSystemFunctions.ProfileString(ls_ini, ls_system, new PBString("ServerName"), new PBString(" "));
    
    // Once this value is set, the driver-connect option is put in front of it so the connection
    // opens without a prompt. For example, a DBParm of "X" becomes
    // "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',X".
    ls_logdetails = PBSystemFunctions.ProfileString(ls_ini, ls_system, new PBString("DBParm"), new PBString(" "));
    if (ls_encryptflag == new PBString("Y"))
    {
        this.proptransobj.DBParm = local_encryptor_.of_decrypt(ls_logdetails, ls_decryptpass);
    }
    else
    {
        this.proptransobj.DBParm = ls_logdetails;
    }
    
    // PowerBuilder Requires this, even if removed from the profile
    
    this.proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
    ((IPBSession)PBSession.CurrentSession).DestroyObject(local_encryptor_);
    // This next commits a NEW connection - seems a little rude for a c/get
    DBSQL.Start(PBSession.CurrentSession.rtthis, this.proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
    
    // Assume the connection worked, so no need to Reconnect
    
    li_sqlcode = this.proptransobj.SQLCode;
    // The connect sets SQLCode on proptransobj. Any nonzero value marks failure, and the driver's
    // SQLErrText is appended to the message.
    if (li_sqlcode != (PBLong)new PBInt(0))
    {
        ldb_connection.ws_status = (PBLong)new PBInt(-1);
        ldb_connection.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + this.proptransobj.SQLErrText;
    }
    // On success proptransobj is left connected, with AutoCommit off.
    return ldb_connection;
}
}
