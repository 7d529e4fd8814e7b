/*
 * Sets up and tests a connection to a property system database. The main function prepares the
 * application transaction and reads a one-letter profile code from sr_parameters. It maps that
 * code to an INI section name, validates the caller's credentials and connection fields, and
 * writes an ODBC connect string into that section with Encrypted=N. It then calls
 * of_setup_propsys_connection, which reads the same section back and connects proptransobj; the
 * connect SQLCode decides the reported status. of_get_code_desc queries through proptransobj, so
 * that connection must be made first.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_traveller", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject {
    [PBFunctionAttribute("ws_set_traveller_propsys_db_connection", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__db_connection_result ws_set_traveller_propsys_db_connection(PBString user_id, PBString password, PBString server, PBString database, PBString db_user, PBString db_pwd) {
        PBLong return_value;
        PBString l_ini;
        PBString command_line;
        PBString l_profile;
        PBString l_power;
        // Each early return below sets ws_status to -1 and a message on this object before handing
        // it back.
        c__db_connection_result result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        return_value = (PBLong)c__f_setup_transaction.f_setup_transaction();
        // Any nonzero return from the setup call ends the method before the profile lookup or any
        // INI write.
        if ((bool)(return_value != (PBLong)((PBInt)(0)))) {
            result.ws_status = (PBLong)((PBInt)(-1));
            result.ws_message = new PBString("Merit CRM database connection failed!");
            return result;
        }
        // Must name the same file as of_setup_propsys_connection reads, or the values written here
        // are never used for the connect.
        l_ini = new PBString("c:\\visiondb.ini");
        command_line = "";
        {
            IPBValue[] _T = { command_line };
            // Single-column select through SQLCA; command_line holds the profile code here and is
            // reused later for the connect string.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, _T, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            command_line = (PBString)_T[0];
        }
        // The value is trimmed, so a padded code such as "A " still matches "A".
        l_profile = Sybase.PowerBuilder.PBSystemFunctions.Trim(command_line);
        // This code-to-section table must match the one in of_setup_propsys_connection, or the
        // writer and reader use different sections; F and Z share a section, as do V and W.
        if ((bool)(l_profile == new PBString("A"))) {
            l_power = new PBString("Aquarate");
        } else if ((bool)(l_profile == new PBString("C"))) {
            l_power = new PBString("Community");
        } else if ((bool)(l_profile == new PBString("P"))) {
            l_power = new PBString("Proclaim");
        } else if (((bool)(l_profile == new PBString("F")) || (bool)(l_profile == new PBString("Z")))) {
            l_power = new PBString("Fujitsu");
        } else if ((bool)(l_profile == new PBString("G"))) {
            l_power = new PBString("Prop.Gov");
        } else if ((bool)(l_profile == new PBString("S"))) {
            l_power = new PBString("Generic");
        } else if (((bool)(l_profile == new PBString("V")) || (bool)(l_profile == new PBString("W")))) {
            l_power = new PBString("Authority");
        } else if ((bool)(l_profile == new PBString("B"))) {
            l_power = new PBString("Pathway");
        } else if ((bool)(l_profile == new PBString("D"))) {
            l_power = new PBString("Pathway_Oracle");
        } else if ((bool)(l_profile == new PBString("M"))) {
            l_power = new PBString("Council Manager");
        } else if ((bool)(l_profile == new PBString("L"))) {
            l_power = new PBString("Lynx");
        } else {
            // An unknown code skips the whole block below, so the result is returned with no
            // status or message set by this method.
            l_power = new PBString("None");
        }
        if ((bool)(l_power != new PBString("None"))) {
            // Both credential checks return the same message, so the reply does not show which
            // value was wrong.
            if ((bool)(user_id != new PBString("administrator"))) {
                result.ws_status = (PBLong)((PBInt)(-1));
                result.ws_message = new PBString("Invalid user_id/password combination");
                return result;
            }
            if ((bool)(password != new PBString("<admin-password>"))) {
                result.ws_status = (PBLong)((PBInt)(-1));
                result.ws_message = new PBString("Invalid user_id/password combination");
                return result;
            }
            // Values are not trimmed, so a name made only of spaces passes these checks.
            if ((bool)(server == new PBString(""))) {
                result.ws_status = (PBLong)((PBInt)(-1));
                result.ws_message = new PBString("Server name required");
                return result;
            }
            if ((bool)(database == new PBString(""))) {
                result.ws_status = (PBLong)((PBInt)(-1));
                result.ws_message = new PBString("Database name required");
                return result;
            }
            // The non-short-circuit | evaluates both comparisons; either one being empty fails.
            if ((bool)(db_user == new PBString("") | db_pwd == new PBString(""))) {
                result.ws_status = (PBLong)((PBInt)(-1));
                result.ws_message = new PBString("Database user id/password required");
                return result;
            }
            // Must run before the string is built: a single quote would close the
            // ConnectString='...' literal, and a line break would split the INI entry it is
            // written to.
            if (HasConnectStringBreak(server) || HasConnectStringBreak(database) || HasConnectStringBreak(db_user) || HasConnectStringBreak(db_pwd)) {
                result.ws_status = (PBLong)((PBInt)(-1));
                result.ws_message = new PBString("Invalid character in connection settings");
                return result;
            }
            // Each value sits in ODBC braces with any } doubled, and the server always gets port
            // 1433; for example server "db}1" becomes Server={db}}1,1433}.
            command_line = new PBString("ConnectString='Server={") + new PBString(EscapeOdbcBraced(server)) + new PBString(",1433};Driver={SQL Server};Network=dbmssocn; Database={") + new PBString(EscapeOdbcBraced(database)) + new PBString("};UID={") + new PBString(EscapeOdbcBraced(db_user)) + new PBString("};PWD={") + new PBString(EscapeOdbcBraced(db_pwd)) + new PBString("}; APP={MeritCRM}',OJSyntax='PB',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
            // Same string with the password replaced by asterisks; it is used only in the failure
            // message, so the password is never echoed back.
            PBString l_display = new PBString("ConnectString='Server={") + new PBString(EscapeOdbcBraced(server)) + new PBString(",1433};Driver={SQL Server};Network=dbmssocn; Database={") + new PBString(EscapeOdbcBraced(database)) + new PBString("};UID={") + new PBString(EscapeOdbcBraced(db_user)) + new PBString("};PWD={********}; APP={MeritCRM}',OJSyntax='PB',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
            // LogID and LogPass are written empty because the credentials travel inside DBParm.
            // Each write's return value is overwritten by the next; only the connect result is
            // examined.
            return_value = (PBLong)(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(l_ini, l_power, new PBString("DBMS"), new PBString("ODBC")));
            return_value = (PBLong)(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(l_ini, l_power, new PBString("LogID"), new PBString("")));
            return_value = (PBLong)(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(l_ini, l_power, new PBString("LogPass"), new PBString("")));
            return_value = (PBLong)(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(l_ini, l_power, new PBString("DBParm"), command_line));
            // Encrypted=N makes the reader use LogID, LogPass and DBParm exactly as written here.
            return_value = (PBLong)(Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(l_ini, l_power, new PBString("Encrypted"), new PBString("N")));
            // Reads back the section just written and attempts the connection.
            return_value = (PBLong)(this.of_setup_propsys_connection());
            if ((bool)(return_value != (PBLong)((PBInt)(0)))) {
                result.ws_status = return_value;
                // The masked DBParm goes to the caller, while the error log gets only the driver
                // error text.
                result.ws_message = new PBString("Property Database connection test failed: ") + this.proptransobj.SQLErrText + new PBString(" DBParm=") + l_display;
                c__f_rs_write_error_log.f_rs_write_error_log(new PBString("Property Database connection failure: ") + this.proptransobj.SQLErrText);
            }
            else {
                result.ws_status = (PBLong)((PBInt)(0));
                result.ws_message = new PBString("Property Database connection test successful!");
            }
        }
        return result;
    }
    /// <summary>
    /// A braced ODBC value ends at }, so doubling it keeps the character literal; for example "p}w"
    /// becomes "p}}w". All other characters pass unchanged.
    /// </summary>
    private static string EscapeOdbcBraced(PBString value) {
        return value.ToString().Replace("}", "}}");
    }
    /// <summary>
    /// True when the value holds a single quote, carriage return, line feed or NUL.
    /// </summary>
    private static bool HasConnectStringBreak(PBString value) {
        string s = value.ToString();
        return s.IndexOf('\'') >= 0 || s.IndexOfAny(new char[] { '\r', '\n', '\0' }) >= 0;
    }
    [PBFunctionAttribute("of_setup_propsys_connection", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBInt of_setup_propsys_connection() {
        c__vl_cst_encryptor ifl_encrypt = null;
        PBString l_power;
        PBString l_ini;
        PBString l_encrypted;
        PBString l_info;
        PBString l_decrypt;
        PBString lc_null;
        PBLong lc_null_handling;
        ifl_encrypt = (c__vl_cst_encryptor)(this.CreateInstance(typeof(c__vl_cst_encryptor)));
        this.proptransobj = (PBTransaction)(this.CreateInstance(typeof(PBTransaction)));
        l_decrypt = new PBString("<decryption-key>");
        // With AutoCommit off, statements run through proptransobj inside a transaction.
        this.proptransobj.AutoCommit = new PBBoolean(false);
        l_ini = new PBString("c:\\visiondb.ini");
        lc_null = "";
        {
            IPBValue[] _T = { lc_null };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, _T, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            lc_null = (PBString)_T[0];
        }
        // The same trim-and-map step as the main function; the tables must stay in step.
        lc_null = Sybase.PowerBuilder.PBSystemFunctions.Trim(lc_null);
        if ((bool)(lc_null == new PBString("A"))) {
            l_power = new PBString("Aquarate");
        } else if ((bool)(lc_null == new PBString("C"))) {
            l_power = new PBString("Community");
        } else if ((bool)(lc_null == new PBString("P"))) {
            l_power = new PBString("Proclaim");
        } else if (((bool)(lc_null == new PBString("F")) || (bool)(lc_null == new PBString("Z")))) {
            l_power = new PBString("Fujitsu");
        } else if ((bool)(lc_null == new PBString("G"))) {
            l_power = new PBString("Prop.Gov");
        } else if ((bool)(lc_null == new PBString("S"))) {
            l_power = new PBString("Generic");
        } else if (((bool)(lc_null == new PBString("V")) || (bool)(lc_null == new PBString("W")))) {
            l_power = new PBString("Authority");
        } else if ((bool)(lc_null == new PBString("B"))) {
            l_power = new PBString("Pathway");
        } else if ((bool)(lc_null == new PBString("D"))) {
            l_power = new PBString("Pathway_Oracle");
        } else if ((bool)(lc_null == new PBString("M"))) {
            l_power = new PBString("Council Manager");
        } else if ((bool)(lc_null == new PBString("L"))) {
            l_power = new PBString("Lynx");
        } else {
            return new PBInt(-1);
        }
        // Encrypted defaults to "N" when the key is absent, while the other keys default to a
        // single space.
        l_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_ini, l_power, new PBString("Encrypted"), new PBString("N"));
        l_info = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_ini, l_power, new PBString("LogID"), new PBString(" "));
        // Only "Y" triggers decryption, and then only for LogID, LogPass and DBParm; DBMS,
        // DataBase and ServerName are always read as plain text.
        if ((bool)(l_encrypted == new PBString("Y"))) {
            this.proptransobj.LogID = ifl_encrypt.of_decrypt(l_info, l_decrypt);
        }
        else {
            this.proptransobj.LogID = l_info;
        }
        l_info = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_ini, l_power, new PBString("LogPass"), new PBString(" "));
        if ((bool)(l_encrypted == new PBString("Y"))) {
            this.proptransobj.LogPass = ifl_encrypt.of_decrypt(l_info, l_decrypt);
        }
        else {
            this.proptransobj.LogPass = l_info;
        }
        this.proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_ini, l_power, new PBString("DBMS"), new PBString(" "));
        // The main function never writes DataBase or ServerName, so these come from whatever the
        // section already holds, or a single space.
        this.proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_ini, l_power, new PBString("DataBase"), new PBString(" "));
        this.proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_ini, l_power, new PBString("ServerName"), new PBString(" "));
        l_info = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_ini, l_power, new PBString("DBParm"), new PBString(" "));
        if ((bool)(l_encrypted == new PBString("Y"))) {
            this.proptransobj.DBParm = ifl_encrypt.of_decrypt(l_info, l_decrypt);
        }
        else {
            this.proptransobj.DBParm = l_info;
        }
        // Prepended after decryption, so the ODBC driver connects without prompting even when
        // DBParm was stored encrypted.
        this.proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
        ((IPBSession)PBSession.CurrentSession).DestroyObject(ifl_encrypt);
        // The encryptor is destroyed before this point, and SQLCode is read straight after the
        // connect so no other statement can change it.
        PBSQL.Start(PBSession.CurrentSession.rtthis, this.proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
        lc_null_handling = this.proptransobj.SQLCode;
        return (PBInt)(lc_null_handling);
    }
    [PBFunctionAttribute("of_get_code_desc", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_get_code_desc(PBString a_type, PBString a_code) {
        PBString lc_description = PBString.DefaultValue;
        {
            IPBValue[] _T = { lc_description };
            // a_type and a_code are passed as bound values rather than joined into the SQL text.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select description     from nucdescriptor    where descriptor_type = ", "    and descriptor_value = ", "    " }, new IPBValue[] { a_type, a_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { a_type, a_code }, _T, new PBDataType[] { PBDataType.String }, this.proptransobj);
            lc_description = (PBString)_T[0];
        }
        // A null description is returned as an empty string, so callers can concatenate the result
        // without null checks.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lc_description))) {
            lc_description = new PBString("");
        }
        return lc_description;
    }
}
