/*
 * Builds and opens a second database connection whose settings come from an INI file, and copies
 * cloud settings into instance fields. The connection method first reads a one-letter code from
 * the sr_parameters table over the application's default transaction and maps it to an INI section
 * name. It then fills the shared proptransobj transaction from that section, decrypting some
 * values when the section says so, and connects. The cloud method copies two values from a cloned
 * settings structure into instance fields for later use.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject {
    [Sybase.PowerBuilder.PBFunctionAttribute("of_setup_propsys_connection", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBInt of_setup_propsys_connection () {
        c__vl_cst_encryptor obj_encrypt = null;
        PBString ls_value = PBString.DefaultValue;
        PBString ls_inifile = PBString.DefaultValue;
        PBString ls_encrypt = PBString.DefaultValue;
        PBString ls_encrkey = PBString.DefaultValue;
        PBString ls_key = PBString.DefaultValue;
        PBString ls_uppersysprop = PBString.DefaultValue;
        PBString ls_backup_uppersys = PBString.DefaultValue;
        PBLong ll_dbrc = PBLong.DefaultValue;
        obj_encrypt = (c__vl_cst_encryptor)base.CreateInstance(typeof(c__vl_cst_encryptor));
        proptransobj = (PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
        ls_key = new PBString("<ENCRYPTION_KEY>");
        // AutoCommit is set here, before Start opens the connection, so the connection is opened
        // with it off.
        proptransobj.AutoCommit = new PBBoolean(false);
        ls_inifile = new PBString("c:\\visiondb.ini");
        Sybase.PowerBuilder.IPBValue[] INTO_0 = new Sybase.PowerBuilder.IPBValue[1];
        INTO_0[0] = ls_backup_uppersys;
        // Reads sys_property over the application's main transaction (sqlca), so that transaction
        // must already be connected.
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select sys_property     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, INTO_0, new Sybase.PowerBuilder.PBDataType[] {
                                    Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_backup_uppersys = (PBString)INTO_0[0];
        // Trimming lets padded values match, so " F " becomes "F" and selects the same section as
        // "Z".
        ls_uppersysprop = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_backup_uppersys);
        // Each recognised code picks the INI section name used by every ProfileString call below.
        // Two pairs of codes share a section: F/Z and V/W.
        if((ls_uppersysprop == new PBString("A"))) {
            ls_value = new PBString("Aquarate");
        }
        else {
            if((ls_uppersysprop == new PBString("C"))) {
                ls_value = new PBString("Community");
            }
            else {
                if((ls_uppersysprop == new PBString("P"))) {
                    ls_value = new PBString("Proclaim");
                }
                else {
                    if((((ls_uppersysprop == new PBString("F"))) || ((ls_uppersysprop == new PBString("Z"))))) {
                        ls_value = new PBString("Fujitsu");
                    }
                    else {
                        if((ls_uppersysprop == new PBString("G"))) {
                            ls_value = new PBString("Prop.Gov");
                        }
                        else {
                            if((ls_uppersysprop == new PBString("S"))) {
                                ls_value = new PBString("Generic");
                            }
                            else {
                                if((((ls_uppersysprop == new PBString("V"))) || ((ls_uppersysprop == new PBString("W"))))) {
                                    ls_value = new PBString("Authority");
                                }
                                else {
                                    if((ls_uppersysprop == new PBString("B"))) {
                                        ls_value = new PBString("Pathway");
                                    }
                                    else {
                                        if((ls_uppersysprop == new PBString("D"))) {
                                            ls_value = new PBString("Pathway_Oracle");
                                        }
                                        else {
                                            if((ls_uppersysprop == new PBString("M"))) {
                                                ls_value = new PBString("Council Manager");
                                            }
                                            else {
                                                if((ls_uppersysprop == new PBString("L"))) {
                                                    ls_value = new PBString("Lynx");
                                                }
                                                else {
                                                    // An unknown, empty or unreadable code ends the
                                                    // method here, before any INI value is read or any
                                                    // connection is attempted.
                                                    return new PBInt(-1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Defaults to "N" when the key is missing, so values count as encrypted only when the
        // section says exactly "Y". The flag covers LogID, LogPass and DBParm, but not DBMS,
        // DataBase or ServerName, which are always used as stored.
        ls_encrypt = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_value, new PBString("Encrypted"), new PBString("N"));
        // ls_encrkey is reused as a buffer for each raw value that may need decrypting. A missing
        // key yields a single space rather than an empty string.
        ls_encrkey = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_value, new PBString("LogID"), new PBString(" "));
        if((ls_encrypt == new PBString("Y"))) {
            // Decryption uses the fixed key set in ls_key above for all three encrypted values.
            proptransobj.LogID = obj_encrypt.of_decrypt(ls_encrkey, ls_key);
        }
        else {
            proptransobj.LogID = ls_encrkey;
        }
        ls_encrkey = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_value, new PBString("LogPass"), new PBString(" "));
        if((ls_encrypt == new PBString("Y"))) {
            proptransobj.LogPass = obj_encrypt.of_decrypt(ls_encrkey, ls_key);
        }
        else {
            proptransobj.LogPass = ls_encrkey;
        }
        proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_value, new PBString("DBMS"), new PBString(" "));
        proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_value, new PBString("DataBase"), new PBString(" "));
        proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_value, new PBString("ServerName"), new PBString(" "));
        ls_encrkey = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_value, new PBString("DBParm"), new PBString(" "));
        if((ls_encrypt == new PBString("Y"))) {
            proptransobj.DBParm = obj_encrypt.of_decrypt(ls_encrkey, ls_key);
        }
        else {
            proptransobj.DBParm = ls_encrkey;
        }
        // The ODBC connect option is added after any decryption, so the stored DBParm never
        // contains it. With DBParm "Foo=1", the result is
        // "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',Foo=1", which asks the driver to
        // connect without a prompt dialog.
        proptransobj.DBParm = (new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + proptransobj.DBParm);
        ((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(obj_encrypt);
        // Connects proptransobj using the values gathered above. The result is read from its
        // SQLCode on the next line rather than from this call.
        Sybase.PowerBuilder.DB.PBSQL.Start(PBSession.CurrentSession.rtthis, proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
        ll_dbrc = proptransobj.SQLCode;
        return (PBInt)ll_dbrc;
    }
    /// <summary>
    /// Stores the cloud-enabled flag and URL from f_get_zenlebex_settings in istr_cloud_enabled and
    /// istr_cloud_url. The structure is cloned first, so later changes to the source do not reach
    /// these fields.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_check_cloud_settings", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void of_check_cloud_settings () {        
        c__zenlebex_settings lstr_cloud = (c__zenlebex_settings)(((Sybase.PowerBuilder.IPBSession)(PBSession.CurrentSession)).CreateInstance(typeof(c__zenlebex_settings)));
        lstr_cloud = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_get_zenlebex_settings.f_get_zenlebex_settings());
        istr_cloud_enabled = lstr_cloud.cloud_enabled;
        istr_cloud_url = lstr_cloud.cloud_url;
    }
}
