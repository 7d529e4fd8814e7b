/*
 * Builds data for a web front end from the database. One method reads the user-defined field
 * values held for a request and pairs each with its definition. Another opens a separate
 * property-system connection whose settings come from an INI section chosen by a parameter row.
 * The lookup method creates and disconnects its own transaction, while the connection method
 * leaves its transaction connected in the proptransobj field and stores the raw property code in
 * istr_prop_sys.
 */
using System;
using System.Drawing.Printing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

[PBGroupAttribute("nvo_web_input", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_web_input : PBNonVisualObject
{
    /// <summary>
    /// Walks the held user-defined field rows for one request id with a cursor on the application's
    /// sqlca, and looks up each row's definition on a second transaction. The result is a list
    /// whose udf_dets array gets one entry per fetched row in cursor order, or a single zero-filled
    /// entry when no row is found.
    /// </summary>
    [PBFunctionAttribute("uo_get_udfs", PBModifier.None, PBFunctionType.Function)]
    public virtual c__request_udf_list uo_get_udfs(PBLong request_id)
    {
        PBLong order_no = PBLong.DefaultValue;
        PBLong udf_no = PBLong.DefaultValue;
        PBLong udf_count = PBLong.DefaultValue;
        PBLong depend_on = PBLong.DefaultValue;
        PBLong field_size = PBLong.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString udf_level = PBString.DefaultValue;
        PBString udf_type = PBString.DefaultValue;
        PBString data_value = PBString.DefaultValue;
        PBString udf_name = PBString.DefaultValue;
        PBString request_filter = PBString.DefaultValue;
        PBString function_filter = PBString.DefaultValue;
        PBString look_type = PBString.DefaultValue;
        PBString op_code = PBString.DefaultValue;
        PBString udf_value = PBString.DefaultValue;
        PBString mandatory_ind = PBString.DefaultValue;
        PBTransaction transaction = null;
        // The list is created from the current session rather than this object, so it is handed
        // back to the caller and is not destroyed here.
        c__request_udf_list list = (c__request_udf_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
        DBCursor udf_cursor = null;
        // The lookup transaction copies DBMS, Database, ServerName and DBParm from sqlca, so it
        // reaches the same database while the cursor stays open on sqlca.
        transaction = (PBTransaction) base.CreateInstance(typeof(PBTransaction));
        transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        transaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        PBSQL.Start(PBSession.CurrentSession.rtthis, transaction, c__traveller.GetCurrentApplication().FreeDBLibraries);
        // udf_count is both the number of rows kept so far and the size udf_dets is extended to.
        udf_count = (PBLong) new PBInt(0);
        // request_id is passed as a bound value between the two SQL fragments rather than being
        // pasted into the text.
        udf_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "select service_code,request_code,function_code,order_no,udf_level,udf_no,udf_type,data_value    from sr_web_hold_udfs    where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, udf_cursor);
        do
        {
            // Fetch writes into the slots of this array, so the eight columns are copied back out
            // of it into the locals below, in the same order as the select list.
            IPBValue[] fetched = new IPBValue[] { service_code, request_code, function_code, order_no, udf_level, udf_no, udf_type, data_value };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, udf_cursor,
                new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String },
                fetched);
            service_code = (PBString) fetched[0];
            request_code = (PBString) fetched[1];
            function_code = (PBString) fetched[2];
            order_no = (PBLong) fetched[3];
            udf_level = (PBString) fetched[4];
            udf_no = (PBLong) fetched[5];
            udf_type = (PBString) fetched[6];
            data_value = (PBString) fetched[7];
            // A SQLCode of zero means a row was fetched. Any other code, such as end of data or an
            // error, skips the row and also ends the loop below.
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                // The level sets how closely a definition must match. S uses *ALL* for both
                // request and function, R matches the request code with any function, and F
                // matches both. Any other level leaves the filters as the previous row set them.
                if ((bool) (udf_level == new PBString("S")))
                {
                    request_filter = new PBString("*ALL*");
                    function_filter = new PBString("*ALL*");
                }
                else if ((bool) (udf_level == new PBString("R")))
                {
                    request_filter = request_code;
                    function_filter = new PBString("*ALL*");
                }
                else if ((bool) (udf_level == new PBString("F")))
                {
                    request_filter = request_code;
                    function_filter = function_code;
                }
                // The output locals are reset before each lookup so that a definition from the
                // previous row is not reused for this one.
                udf_name = PBString.DefaultValue;
                look_type = PBString.DefaultValue;
                depend_on = PBLong.DefaultValue;
                op_code = PBString.DefaultValue;
                udf_value = PBString.DefaultValue;
                field_size = PBLong.DefaultValue;
                mandatory_ind = PBString.DefaultValue;
                IPBValue[] selected = new IPBValue[] { udf_name, look_type, depend_on, op_code, udf_value, field_size, mandatory_ind };
                IPBValue[] arguments = new IPBValue[] { service_code, request_filter, function_filter, udf_no, order_no };
                // Single-row lookup of the definition keyed by service code, the two filters, udf
                // number and order number. It runs on the separate transaction, so sqlca's SQLCode
                // still reflects the cursor fetch that the loop tests.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[] { "select udf_name,look_type,depend_on,op_code,udf_value,field_size,mandatory_ind     from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and udf_no = ", "    and order_no = ", " " }, arguments),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    new IPBValue[] { service_code, request_filter, function_filter, udf_no, order_no },
                    selected,
                    new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String },
                    transaction);
                udf_name = (PBString) selected[0];
                look_type = (PBString) selected[1];
                depend_on = (PBLong) selected[2];
                op_code = (PBString) selected[3];
                udf_value = (PBString) selected[4];
                field_size = (PBLong) selected[5];
                mandatory_ind = (PBString) selected[6];
                // A missing definition name is stored as an empty string so callers get text
                // rather than null.
                if ((bool) PBSystemFunctions.IsNull((PBAny) udf_name))
                {
                    udf_name = new PBString("");
                }
                udf_count++;
                // Extend grows udf_dets to udf_count entries and the new last entry is filled. For
                // example, the third kept row makes udf_count 3 and fills entry 3.
                c__udf_details details = (c__udf_details) ((PBArray) list.udf_dets)[list.udf_dets.Extend((int) udf_count)];
                details.udf_number = udf_no;
                details.udf_order = order_no;
                details.udf_name = udf_name;
                details.udf_type = udf_type;
                details.udf_looktype = look_type;
                details.udf_depends = depend_on;
                details.udf_op_code = op_code;
                details.udf_dep_value = udf_value;
                details.udf_mandatory_ind = mandatory_ind;
                details.udf_fld_size = field_size;
                // udf_data comes from the held row, while the other fields come from the
                // definition lookup.
                details.udf_data = data_value;
            }
        }
        while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)));
        // The cursor is closed once the loop stops, whether it stopped at end of data or on a
        // fetch error.
        PBSQL.Close(PBSession.CurrentSession.rtthis, udf_cursor);
        // With no rows, one entry with zeros and empty strings is added, so the returned array
        // always has at least one entry.
        if ((bool) (udf_count == (PBLong) new PBInt(0)))
        {
            c__udf_details empty = (c__udf_details) ((PBArray) list.udf_dets)[list.udf_dets.Extend(1)];
            empty.udf_number = (PBLong) new PBInt(0);
            empty.udf_order = (PBLong) new PBInt(0);
            empty.udf_name = new PBString("");
            empty.udf_type = new PBString("");
            empty.udf_looktype = new PBString("");
            empty.udf_depends = (PBLong) new PBInt(0);
            empty.udf_op_code = new PBString("");
            empty.udf_dep_value = new PBString("");
            empty.udf_mandatory_ind = new PBString("");
            empty.udf_fld_size = (PBLong) new PBInt(0);
            empty.udf_data = new PBString("");
        }
        // The lookup transaction is disconnected and destroyed before returning, so nothing from
        // it outlives the call.
        PBSQL.Stop(PBSession.CurrentSession.rtthis, transaction);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(transaction);
        return list;
    }

    /// <summary>
    /// Reads the property-system code, maps it to an INI section, loads the connection settings
    /// from that section and connects proptransobj. Failures are reported through ws_status set to
    /// -1 and ws_message. On success the result object is returned without this method touching its
    /// fields, and proptransobj stays connected.
    /// </summary>
    [PBFunctionAttribute("of_setup_prop_trans", PBModifier.None, PBFunctionType.Function)]
    public virtual c__db_connection_result of_setup_prop_trans()
    {
        c__vl_cst_encryptor vl_cst_encryptor = null;
        PBString section = PBString.DefaultValue;
        PBString ini_file = PBString.DefaultValue;
        PBString profile_value = PBString.DefaultValue;
        PBString encrypted = PBString.DefaultValue;
        PBString key = PBString.DefaultValue;
        PBString prop_sys = PBString.DefaultValue;
        PBLong sql_code = PBLong.DefaultValue;
        c__db_connection_result result = (c__db_connection_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        vl_cst_encryptor = (c__vl_cst_encryptor) base.CreateInstance(typeof(c__vl_cst_encryptor));
        // proptransobj is a field, so the connection made here stays available on this object
        // after the method returns.
        this.proptransobj = (PBTransaction) base.CreateInstance(typeof(PBTransaction));
        key = new PBString("ENCRYPTION_KEY_PLACEHOLDER");
        // With AutoCommit off, work done on this transaction is not committed unless it is
        // committed explicitly.
        this.proptransobj.AutoCommit = new PBBoolean(false);
        ini_file = new PBString("c:\\visiondb.ini");
        IPBValue[] selected = new IPBValue[] { prop_sys };
        // Reads sys_property as a single value through sqlca, which must already be connected.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            null, selected, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        prop_sys = (PBString) selected[0];
        // The untrimmed value is kept in istr_prop_sys, and only the trimmed copy is used to
        // choose the section.
        this.istr_prop_sys = prop_sys;
        PBString prop_code = PBSystemFunctions.Trim(prop_sys);
        // Each recognised single-letter code selects one INI section. F and Z share a section, as
        // do V and W. After trimming, a stored value of "F " matches the F branch.
        if ((bool) (prop_code == new PBString("A")))
        {
            section = new PBString("Aquarate");
        }
        else if ((bool) (prop_code == new PBString("C")))
        {
            section = new PBString("Community");
        }
        else if ((bool) (prop_code == new PBString("P")))
        {
            section = new PBString("Proclaim");
        }
        else if ((bool) (prop_code == new PBString("F") || prop_code == new PBString("Z")))
        {
            section = new PBString("Fujitsu");
        }
        else if ((bool) (prop_code == new PBString("G")))
        {
            section = new PBString("Prop.Gov");
        }
        else if ((bool) (prop_code == new PBString("S")))
        {
            section = new PBString("Generic");
        }
        else if ((bool) (prop_code == new PBString("V") || prop_code == new PBString("W")))
        {
            section = new PBString("Authority");
        }
        else if ((bool) (prop_code == new PBString("B")))
        {
            section = new PBString("Pathway");
        }
        else if ((bool) (prop_code == new PBString("D")))
        {
            section = new PBString("Pathway_Oracle");
        }
        else if ((bool) (prop_code == new PBString("M")))
        {
            section = new PBString("Council Manager");
        }
        else if ((bool) (prop_code == new PBString("L")))
        {
            section = new PBString("Lynx");
        }
        else
        {
            // An unrecognised code records the failure in the result. The settings are still read
            // with the section left at its default value.
            result.ws_status = (PBLong) new PBInt(-1);
            result.ws_message = new PBString("No Property System Connected");
        }
        // The Encrypted flag defaults to N when missing. Only an exact Y makes LogID, LogPass and
        // DBParm go through of_decrypt.
        encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, section, new PBString("Encrypted"), new PBString("N"));
        profile_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, section, new PBString("LogID"), new PBString(" "));
        if ((bool) (encrypted == new PBString("Y")))
        {
            // The log id is decrypted with the same key that is used for the password and DBParm.
            this.proptransobj.LogID = vl_cst_encryptor.of_decrypt(profile_value, key);
        }
        else
        {
            this.proptransobj.LogID = profile_value;
        }
        profile_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, section, new PBString("LogPass"), new PBString(" "));
        if ((bool) (encrypted == new PBString("Y")))
        {
            this.proptransobj.LogPass = vl_cst_encryptor.of_decrypt(profile_value, key);
        }
        else
        {
            this.proptransobj.LogPass = profile_value;
        }
        // DBMS, Database and ServerName are always read as plain text, even when the section is
        // marked encrypted.
        this.proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, section, new PBString("DBMS"), new PBString(" "));
        this.proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, section, new PBString("DataBase"), new PBString(" "));
        this.proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, section, new PBString("ServerName"), new PBString(" "));
        profile_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, section, new PBString("DBParm"), new PBString(" "));
        if ((bool) (encrypted == new PBString("Y")))
        {
            this.proptransobj.DBParm = vl_cst_encryptor.of_decrypt(profile_value, key);
        }
        else
        {
            this.proptransobj.DBParm = profile_value;
        }
        // The connect option is put in front of DBParm after any decryption, so the INI value does
        // not need to contain it. The ODBC no-prompt setting means the driver does not ask for
        // missing details.
        this.proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
        ((IPBSession) PBSession.CurrentSession).DestroyObject(vl_cst_encryptor);
        // The encryptor was already destroyed because only the decrypted strings are needed from
        // here on.
        PBSQL.Start(PBSession.CurrentSession.rtthis, this.proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
        sql_code = this.proptransobj.SQLCode;
        // A non-zero SQLCode after connecting sets status -1, with the database error text
        // appended to the message.
        if ((bool) (sql_code != (PBLong) new PBInt(0)))
        {
            result.ws_status = (PBLong) new PBInt(-1);
            result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + this.proptransobj.SQLErrText;
        }
        // After a failed connect, ws_status is -1 and ws_message holds the connection error,
        // replacing any earlier message about an unrecognised code.
        return result;
    }
}
