    /*
     * Builds and opens a separate database transaction for an external property system, kept in
     * the proptransobj field. It reads a one-letter system code from sr_parameters through the
     * application's default transaction, trims it, and maps it to a section name in an ini profile
     * file. Login ID, password and DBParm come from that section and pass through the encryptor's
     * of_decrypt when the section's Encrypted entry is Y. DBMS, database and server name are used
     * as stored. The connection is then started, and any nonzero SQLCode is reported through the
     * returned result object with status -1.
     */
    #pragma warning disable 1591
    
    using System;
    using Sybase.PowerBuilder;
    using Sybase.PowerBuilder.DB;
    
    [PBGroupAttribute("nvo_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
    public partial class c__nvo_search : PBNonVisualObject
    {
        /// <summary>
        /// Returns a new result object. On failure ws_status is set to -1 and ws_message to a
        /// reason. After a connect with SQLCode 0 neither field is set here, so callers see
        /// whatever the new instance already holds.
        /// </summary>
        [PBFunctionAttribute(@"of_connect_prop_sys", PBModifier.None, PBFunctionType.Function)]
        public virtual c__db_connection_result of_connect_prop_sys()
        {
            #region Local Variables
            c__vl_cst_encryptor vl_cst_encryptor = default(c__vl_cst_encryptor);
            PBString l_str_key = PBString.DefaultValue;
            PBString l_str_textfile = PBString.DefaultValue;
            PBString l_passwd = PBString.DefaultValue;
            PBString l_encrypt = PBString.DefaultValue;
            PBString l_crypt_key = PBString.DefaultValue;
            PBString l_sys_prefix = PBString.DefaultValue;
            PBLong l_Result = PBLong.DefaultValue;
            c__db_connection_result l_db_connection_result = (c__db_connection_result)this.GetSession().CreateInstance(typeof(c__db_connection_result));
            #endregion
            // The encryptor is needed only for the optional decryption steps, and it is destroyed
            // before the connect call.
            vl_cst_encryptor = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
            /*Create new Transaction object and connect to database*/
            this.proptransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));
            // This key is passed to of_decrypt for every encrypted entry, so it must match the key
            // the stored values were encrypted with.
            l_crypt_key = new  PBString("CHANGE_ME_DECRYPT_KEY");
            // With AutoCommit off, work done on proptransobj stays in an open transaction until it
            // is committed or rolled back.
            proptransobj.AutoCommit = new  PBBoolean(false);
            l_str_textfile = new  PBString("c:\\visiondb.ini");
            // PBSQL.Select writes the fetched column back into this array, so the field is wrapped
            // here and copied back out after the call.
            IPBValue[] temp_array_1 = new IPBValue[] {this.istr_property_sys};
            DBStatement temp_statement = new DBStatement(new DBStatement( new string[]{
                  "select sys_property     from sr_parameters "}
            , null), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) });
            // The lookup runs on the application's sqlca, not on proptransobj, so that connection
            // must already be open when this method is called.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, temp_statement, null, temp_array_1, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            this.istr_property_sys = (PBString)temp_array_1[0];
            // Trimming lets a padded value such as ' S ' still match the S branch below.
            l_sys_prefix = PBSystemFunctions.Trim(this.istr_property_sys);
            // Each code picks one ini section name. F and Z share a section, and so do V and W.
            if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("A")))
            {
                l_str_key = new  PBString("Aquarate");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("C")))
            {
                l_str_key = new  PBString("Community");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("P")))
            {
                l_str_key = new  PBString("Proclaim");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("F")) || 
            Conversions.ToPBBoolean(l_sys_prefix == new  PBString("Z")))
            {
                l_str_key = new  PBString("Fujitsu");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("G")))
            {
                l_str_key = new  PBString("Prop.Gov");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("S")))
            {
                l_str_key = new  PBString("Generic");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("V")) || 
            Conversions.ToPBBoolean(l_sys_prefix == new  PBString("W")))
            {
                l_str_key = new  PBString("Authority");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("B")))
            {
                l_str_key = new  PBString("Pathway");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("D")))
            {
                l_str_key = new  PBString("Pathway_Oracle");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("M")))
            {
                l_str_key = new  PBString("Council Manager");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("L")))
            {
                l_str_key = new  PBString("Lynx");
            }
            else if (Conversions.ToPBBoolean(l_sys_prefix == new  PBString("X")))
            {
                l_str_key = new  PBString("MagiQ");
            }
            else
            {
                // An unrecognised code records failure here, but the method still goes on to read
                // the profile and attempt the connection.
                l_db_connection_result.ws_status = new  PBLong((int)-1);
                l_db_connection_result.ws_message = new  PBString("No Property System Connected");
            }
            /*PROFILESTRING calls cannot fail because of the way that PROFILESTRING is coded*/
            l_encrypt = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_str_textfile, l_str_key, new  PBString("Encrypted"), new  PBString("N"));
            // The LogID entry is read into l_passwd, which is reused as scratch space for each
            // value that may need decryption.
            l_passwd = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_str_textfile, l_str_key, new  PBString("LogID"), new  PBString(" "));
            // Only an Encrypted value of exactly Y triggers decryption. A missing Encrypted entry
            // defaults to N, so the values are then used as written.
            if (Conversions.ToPBBoolean(l_encrypt == new  PBString("Y")))
            {
                proptransobj.LogID = vl_cst_encryptor.of_decrypt(l_passwd, l_crypt_key);
            }
            else
            {
                proptransobj.LogID = l_passwd;
            }
            // The password follows the same pattern, and a missing entry falls back to a single
            // space.
            l_passwd = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_str_textfile, l_str_key, new  PBString("LogPass"), new  PBString(" "));
            if (Conversions.ToPBBoolean(l_encrypt == new  PBString("Y")))
            {
                proptransobj.LogPass = vl_cst_encryptor.of_decrypt(l_passwd, l_crypt_key);
            }
            else
            {
                proptransobj.LogPass = l_passwd;
            }
            // These three entries are never decrypted, even when Encrypted is Y.
            proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_str_textfile, l_str_key, new  PBString("DBMS"), new  PBString(" "));
            proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_str_textfile, l_str_key, new  PBString("DataBase"), new  PBString(" "));
            proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_str_textfile, l_str_key, new  PBString("ServerName"), new  PBString(" "));
            l_passwd = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_str_textfile, l_str_key, new  PBString("DBParm"), new  PBString(" "));
            if (Conversions.ToPBBoolean(l_encrypt == new  PBString("Y")))
            {
                proptransobj.DBParm = vl_cst_encryptor.of_decrypt(l_passwd, l_crypt_key);
            }
            else
            {
                proptransobj.DBParm = l_passwd;
            }
            // The prefix is added after decryption, so the stored value holds only the remaining
            // parameters; a stored X=1 becomes
            // ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',X=1.
            proptransobj.DBParm = new  PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + Conversions.ToPBString(proptransobj.DBParm);
            /*Connect to the Transaction Server*/
            this.GetSession().DestroyObject(vl_cst_encryptor);
            // The connect uses the application's FreeDBLibraries setting and reports its outcome
            // through SQLCode, which is read next.
            PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
            l_Result = proptransobj.SQLCode;
            // Any nonzero code, whether negative or positive, is treated as a failed connection.
            if (Conversions.ToPBBoolean(l_Result != new PBLong(0)))
            {
                // Return a failure with the error string
                l_db_connection_result.ws_status = new  PBLong((int)-1);
                // This overwrites any message set by the unrecognised-code branch with the
                // database's own error text.
                l_db_connection_result.ws_message = new  PBString("Error - Cannot Connect to the Property Database: ") + Conversions.ToPBString(proptransobj.SQLErrText);
            }
            // proptransobj stays assigned to the field after return, whether or not the connection
            // succeeded.
            return l_db_connection_result;
        }

    }

#pragma warning restore 1591
