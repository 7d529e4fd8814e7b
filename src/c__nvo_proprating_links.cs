/*
 * Turns a caller's link name and reference value into an action in an external property system and
 * returns the outcome in a c__ws_result. of_link_systems is the entry point. It first calls
 * of_connect_prop_sys, which reads the site's one-letter system code from sr_parameters into
 * istr_property_sys and opens proptransobj from the matching section of an ini profile. It then
 * dispatches on that code to of_link_proclaim (after of_init_prolink has set the mode flags),
 * of_link_authority or of_link_council_manager. The mode flags, the OLE object iobj_prolink and
 * proptransobj are instance state shared across these calls, so of_connect_prop_sys must run
 * before of_init_prolink, and of_init_prolink before of_link_proclaim.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("nvo_proprating_links", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl",  null)]
public partial class c__nvo_proprating_links : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Holds the ws_status that of_link_systems copied from the last of_connect_prop_sys result;
    /// of_link_systems treats 0 as connected and only then dispatches.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "il_prop_connect",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBLong il_prop_connect = PBLong.DefaultValue;

    /// <summary>
    /// Form name read from the DefaultPropertyForm setting; of_init_prolink refuses the ib_cilink
    /// mode when it is empty.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_ci_prop_form",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBString istr_ci_prop_form = PBString.DefaultValue;

    /// <summary>
    /// Raw system code selected from sr_parameters.sys_property. of_connect_prop_sys maps it to an
    /// ini section name, and of_link_systems switches on it without trimming.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_property_sys",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBString istr_property_sys = PBString.DefaultValue;

    /// <summary>
    /// Mode flag set by of_init_prolink; when true, of_link_proclaim translates the reference and
    /// calls f_rs_proclaimci_link instead of the OLE object.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_cilink",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBBoolean ib_cilink = PBBoolean.DefaultValue;

    /// <summary>
    /// True only after of_init_prolink has connected iobj_prolink and set all its connection
    /// properties; of_link_proclaim then drives navigation through that object.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_prolink",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBBoolean ib_prolink = PBBoolean.DefaultValue;

    /// <summary>
    /// Alternate mode from of_init_prolink; of_link_proclaim skips its sr_backend_link lookup when
    /// this is true.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_alt_prolink",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBBoolean ib_alt_prolink = PBBoolean.DefaultValue;

    /// <summary>
    /// OLE automation object created and configured by of_init_prolink; of_link_proclaim uses it
    /// only while ib_prolink is true.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "iobj_prolink",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBOleObject iobj_prolink = null;

    /// <summary>
    /// Transaction to the property database. of_connect_prop_sys rebuilds it on every call, and
    /// of_init_prolink and the ib_cilink lookups in of_link_proclaim read from it.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "proptransobj",  null, "nvo_proprating_links",  null,  null, PBModifier.Public, "")]
    public PBTransaction proptransobj = null;

    public c__nvo_proprating_links()
    {
        // Runs the generated initialisation for this object before it is used.
        _init();
    }

    [PBFunctionAttribute("of_init_prolink", PBModifier.Public, PBFunctionType.Other)]
    public virtual PBInt of_init_prolink()
    {
        // Chooses one link mode from ini settings, checked in priority order: the ib_cilink
        // setting first, then the alternate link, then the OLE link. Returns 0 when a mode is
        // active and -1 otherwise; of_link_systems ignores the return and tests the flags instead.
        PBLong pbl_errcode = PBLong.DefaultValue;
        PBLong l_nostartpos = PBLong.DefaultValue;
        PBString ls_setting = PBString.DefaultValue;
        PBString ls_dsn = PBString.DefaultValue;
        PBString ls_encrypted = PBString.DefaultValue;

        // ls_encrypted is reused below as a scratch holder for several unrelated setting values,
        // not only encrypted ones.
        ls_encrypted = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("UseCilink"), new PBString("N"));

        // The ib_cilink mode wins outright. It needs a non-empty default form and clears the other
        // two flags, so of_link_proclaim sees exactly one mode.
        if (ls_encrypted == new PBString("Y"))
        {
            this.istr_ci_prop_form = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("DefaultPropertyForm"), new PBString(""));
            if (this.istr_ci_prop_form == new PBString(""))
            {
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("CiLink Config Error"), new PBString("Default property form not defined for Proclaim Ci - check the 'DefaultPropertyForm' entry in site setup!"));
                return new PBInt(-1);
            }
            this.ib_cilink = new PBBoolean(true);
            this.ib_prolink = new PBBoolean(false);
            this.ib_alt_prolink = new PBBoolean(false);
            return new PBInt(0);
        }
        // Both remaining switches default to N. Only when neither is Y does the method give up
        // with -1 and no message box.
        ls_encrypted = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("UseProlink"), new PBString("N"));
        ls_dsn = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("UseAltPropertyLink"), new PBString("N"));
        if (ls_encrypted != new PBString("Y") & ls_dsn != new PBString("Y"))
        {
            this.ib_prolink = new PBBoolean(false);
            return new PBInt(-1);
        }

        // The alternate link takes precedence over the OLE link when both are Y, and needs no OLE
        // object at all.
        if (ls_dsn == new PBString("Y"))
        {
            this.ib_prolink = new PBBoolean(false);
            this.ib_alt_prolink = new PBBoolean(true);
            return new PBInt(0);
        }

        // Reaching here means UseProlink is Y and the alternate link is off, so an automation
        // server must be started.
        this.iobj_prolink = (PBOleObject) this.CreateInstance(typeof(PBOleObject));
        pbl_errcode = this.iobj_prolink.connectToNewObject(new PBString("ProLink.ExternalApplication"));
        // connectToNewObject reports failure with a negative code; the user is told, ib_prolink
        // stays false and no properties are set on the object.
        if (pbl_errcode < new PBInt(0))
        {
            Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Prolink Object Error"), new PBString("Error unable to communicate with Prolink Object, the link facility with Proclaim will be disabled!"));
            this.ib_prolink = new PBBoolean(false);
            return new PBInt(-1);
        }

        // The DSN setting falls back to a default section value when it is absent from the ini
        // file.
        ls_encrypted = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("DSN"), new PBString("Proclaim"));
        this.iobj_prolink["dsn"] = ls_encrypted;
        ls_encrypted = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("ConnectDatabase"), new PBString(""));
        // An empty ConnectDatabase setting means reuse the DSN: the value is read back from the
        // object's dsn property rather than from the local string.
        if (ls_encrypted == new PBString(""))
        {
            this.iobj_prolink["connectdatabase"] = this.iobj_prolink["dsn",   PBBoolean.True];
        }
        else
        {
            this.iobj_prolink["connectdatabase"] = ls_encrypted;
        }

        // Trusted login is always requested; explicit SQL credentials are added below only when
        // configured.
        this.iobj_prolink["usetrusted"] = new PBBoolean(true);
        ls_encrypted = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("UseProclaimUser"), new PBString("N"));
        // Credentials come from proptransobj.DBParm only when that transaction exists, which
        // of_link_systems ensures by connecting first, and UseProclaimUser is Y. Otherwise both
        // are blanked.
        if (PBSystemFunctions.IsValid(proptransobj) & ls_encrypted == new PBString("Y"))
        {
            ls_setting = this.proptransobj.DBParm;
            // Pos returns 0 when UID= is absent; in that case the login and password are set empty
            // rather than parsed.
            l_nostartpos = PBSystemFunctions.Pos(ls_setting, new PBString("UID="));
            if (l_nostartpos == new PBInt(0))
            {
                this.iobj_prolink["sqlloginid"] = new PBString("");
                this.iobj_prolink["sqlpassword"] = new PBString("");
            }
            else
            {
                // The login runs from just after UID= to the next ';'. For example, with DBParm
                // containing "UID=ab;PWD=cd'" and UID= at 1, the start is 5 and the ';' is at 7,
                // so the length is 7-5=2 and the login is "ab".
                ls_encrypted = PBSystemFunctions.Mid(ls_setting, l_nostartpos + new PBInt(4), PBSystemFunctions.Pos(ls_setting, new PBString(";"), l_nostartpos) - (l_nostartpos + new PBInt(4)));
                this.iobj_prolink["sqlloginid"] = ls_encrypted;
                // The password is cut the same way but ends at the next single quote. In the same
                // example PWD= is at 8, the start is 12 and the quote is at 14, giving "cd".
                l_nostartpos = PBSystemFunctions.Pos(ls_setting, new PBString("PWD="));
                ls_encrypted = PBSystemFunctions.Mid(ls_setting, l_nostartpos + new PBInt(4), PBSystemFunctions.Pos(ls_setting, new PBString("'"), l_nostartpos) - (l_nostartpos + new PBInt(4)));
                this.iobj_prolink["sqlpassword"] = ls_encrypted;
            }
        }
        else
        {
            this.iobj_prolink["sqlloginid"] = new PBString("");
            this.iobj_prolink["sqlpassword"] = new PBString("");
        }

        // The same DbName value, with its default file name, is used for both dbname and dbpath.
        ls_encrypted = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Proclaim"), new PBString("DbName"), new PBString("Proclaim.mde"));
        this.iobj_prolink["dbname"] = ls_encrypted;
        this.iobj_prolink["dbpath"] = ls_encrypted;
        this.iobj_prolink["dbnewinstance"] = new PBBoolean(false);
        // Set only after every property is assigned, so ib_prolink true means the object is fully
        // configured.
        this.ib_prolink = new PBBoolean(true);

        return new PBInt(0);
    }

    [PBFunctionAttribute("of_connect_prop_sys", PBModifier.Public, PBFunctionType.Other)]
    public virtual c__db_connection_result of_connect_prop_sys()
    {
        // Opens a fresh proptransobj for the system named by sr_parameters and reports the outcome
        // in a c__db_connection_result; only failures write ws_status and ws_message.
        c__vl_cst_encryptor lnv_encrypt = null;
        PBString ls_system = PBString.DefaultValue;
        PBString ls_encrypted = PBString.DefaultValue;
        PBString ls_profile = PBString.DefaultValue;
        PBString ls_value = PBString.DefaultValue;
        PBString ls_key = PBString.DefaultValue;
        PBLong pbl_code = PBLong.DefaultValue;
        c__db_connection_result l_connection_result = (c__db_connection_result) this.CreateInstance(typeof(c__db_connection_result));

        lnv_encrypt = (c__vl_cst_encryptor) this.CreateInstance(typeof(c__vl_cst_encryptor));

        if (PBSystemFunctions.IsValid(proptransobj))
        {
            // Any earlier property connection is disconnected and destroyed first, so repeated
            // calls through of_link_systems do not leave the old connection open.
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, this.proptransobj);
            this.DestroyObject(this.proptransobj);
        }
        this.proptransobj = (PBTransaction) this.CreateInstance(typeof(PBTransaction));
        ls_key = new PBString("<ENCRYPTION_KEY>");
        // AutoCommit is off, so work on this transaction is not committed automatically.
        this.proptransobj.AutoCommit = new PBBoolean(false);
        // Credentials and connection settings come from this fixed profile file, in a section
        // named after the mapped system.
        ls_profile = new PBString("c:\\visiondb.ini");
        IPBValue[] _out7 = new IPBValue[]
            {
                this.istr_property_sys
            };
        DBStatement _stmt6 = new DBStatement(
            new string[]
            {
                @"select sys_property " +
                       @"    from sr_parameters "
            }, null);
        DBStatement _stmt7 = new DBStatement(_stmt6,
            new DBOutputVarInfo(false)
        );
        // The code is read through the application's sqlca, not proptransobj, since the property
        // connection does not exist yet.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _stmt7,
            null,
            _out7, 
            new PBDataType[]
            {
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
        // The select writes into the output array element, not the field itself, so the value has
        // to be copied back before use.
        this.istr_property_sys = (PBString) _out7[0];
        // Trimming lets padded codes map correctly; for example "P " becomes "P" and selects the
        // section name assigned below.
        ls_value = PBSystemFunctions.Trim(this.istr_property_sys);
        if (ls_value == new PBString("A"))
        {
            ls_system = new PBString("Aquarate");
        }
        else
        {
            if (ls_value == new PBString("C"))
            {
                ls_system = new PBString("Community");
            }
            else
            {
                if (ls_value == new PBString("P"))
                {
                    ls_system = new PBString("Proclaim");
                }
                else
                {
                    // Some sections are shared by two codes: F and Z use one section, and V and W
                    // use another.
                    if ((bool) (ls_value == new PBString("F") | ls_value == new PBString("Z")))
                    {
                        ls_system = new PBString("Fujitsu");
                    }
                    else
                    {
                        if (ls_value == new PBString("G"))
                        {
                            ls_system = new PBString("Prop.Gov");
                        }
                        else
                        {
                            if (ls_value == new PBString("S"))
                            {
                                ls_system = new PBString("Generic");
                            }
                            else
                            {
                                if ((bool) (ls_value == new PBString("V") | ls_value == new PBString("W")))
                                {
                                    ls_system = new PBString("Authority");
                                }
                                else
                                {
                                    if (ls_value == new PBString("B"))
                                    {
                                        ls_system = new PBString("Pathway");
                                    }
                                    else
                                    {
                                        if (ls_value == new PBString("D"))
                                        {
                                            ls_system = new PBString("Pathway_Oracle");
                                        }
                                        else
                                        {
                                            if (ls_value == new PBString("M"))
                                            {
                                                ls_system = new PBString("Council Manager");
                                            }
                                            else
                                            {
                                                if (ls_value == new PBString("L"))
                                                {
                                                    ls_system = new PBString("Lynx");
                                                }
                                                else
                                                {
                                                    if (ls_value == new PBString("X"))
                                                    {
                                                        ls_system = new PBString("MagiQ");
                                                    }
                                                    else
                                                    {
                                                        // For an unmapped code the status and message are
                                                        // recorded but the method does not return. The
                                                        // profile reads below then use an empty section
                                                        // name, and a later connect failure overwrites the
                                                        // message.
                                                        l_connection_result.ws_status = new PBLong(- 1);
                                                        l_connection_result.ws_message = new PBString("No Property System Connected");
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
        }

        // The section's Encrypted flag decides whether LogID, LogPass and DBParm are passed
        // through of_decrypt with ls_key. DBMS, Database and ServerName are always read as plain
        // text, and missing keys default to a single space.
        ls_value = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_profile, ls_system, new PBString("Encrypted"), new PBString("N"));
        ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_profile, ls_system, new PBString("LogID"), new PBString(" "));
        if (ls_value == new PBString("Y"))
        {
            this.proptransobj.LogID = lnv_encrypt.of_decrypt(ls_encrypted, ls_key);
        }
        else
        {
            this.proptransobj.LogID = ls_encrypted;
        }

        ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_profile, ls_system, new PBString("LogPass"), new PBString(" "));
        if (ls_value == new PBString("Y"))
        {
            this.proptransobj.LogPass = lnv_encrypt.of_decrypt(ls_encrypted, ls_key);
        }
        else
        {
            this.proptransobj.LogPass = ls_encrypted;
        }

        this.proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_profile, ls_system, new PBString("DBMS"), new PBString(" "));
        this.proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_profile, ls_system, new PBString("DataBase"), new PBString(" "));
        this.proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_profile, ls_system, new PBString("ServerName"), new PBString(" "));
        ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_profile, ls_system, new PBString("DBParm"), new PBString(" "));
        if (ls_value == new PBString("Y"))
        {
            this.proptransobj.DBParm = lnv_encrypt.of_decrypt(ls_encrypted, ls_key);
        }
        else
        {
            this.proptransobj.DBParm = ls_encrypted;
        }

        // The ODBC connect option is prepended to whatever DBParm was read, so the driver connects
        // without showing a prompt. of_init_prolink's UID=/PWD= search still works because it
        // looks for the keys anywhere in the string.
        this.proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
        // The encryptor is released once the last decrypt is done.
        this.DestroyObject(lnv_encrypt);
        // Any nonzero SQLCode after connecting counts as failure, and the driver's error text is
        // appended to the message.
        PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
        pbl_code = this.proptransobj.SQLCode;
        if (pbl_code != new PBInt(0))
        {
            l_connection_result.ws_status = new PBLong(- 1);
            l_connection_result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + this.proptransobj.SQLErrText;
        }

        return l_connection_result;
    }

    [PBFunctionAttribute("of_link_proclaim", PBModifier.Public, PBFunctionType.Other)]
    public virtual c__ws_result of_link_proclaim(PBString link_name, PBString link_value)
    {
        // Builds a search expression for the configured link name and hands it to whichever mode
        // of_init_prolink enabled; it relies on those flags and, in ib_cilink mode, on an open
        // proptransobj.
        PBLong pbl_property_ctr = PBLong.DefaultValue;
        PBString ls_select = PBString.DefaultValue;
        PBString ls_value = PBString.DefaultValue;
        PBString ls_link_name = PBString.DefaultValue;
        PBString ls_link_param = PBString.DefaultValue;
        PBString ls_link_screen = PBString.DefaultValue;
        PBString ls_numeric = PBString.DefaultValue;
        PBString ls_ref_no = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        c__ws_result l_result = (c__ws_result) this.CreateInstance(typeof(c__ws_result));
        ls_ref_no = link_value;
        // In the alternate mode the lookup and validation are skipped, so the link fields keep
        // their initial values.
        if (ib_alt_prolink == new PBBoolean(false))
        {
            ls_link_name = link_name;
            if (ls_link_name == new PBString("") | PBSystemFunctions.IsNull(ls_link_name))
            {
                l_result.ws_message = new PBString("Error - Please provide a Property and Rating type");
                l_result.ws_status = new PBLong(- 1);
                return l_result;
            }

            // sr_backend_link maps the link name to a column or parameter name, a target screen
            // and a numeric flag, read through the application's sqlca.
            IPBValue[] _out16 = new IPBValue[]
                {
                    ls_link_param,
                    ls_link_screen,
                    ls_numeric
                };
            DBStatement _stmt15 = new DBStatement(
                new string[]
                {
                    @"select link_param," +
                           @"link_screen," +
                           @"numeric_ind " +
                           @"    from sr_backend_link" +
                           @"    where link_name = ",
                    @" "
                }, new IPBValue[]
                {
                    ls_link_name
                });
            DBStatement _stmt16 = new DBStatement(_stmt15,
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            );
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _stmt16,
                new IPBValue[]
                {
                    ls_link_name
                },
                _out16, 
                new PBDataType[]
                {
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
            // The output values are copied back from the array; the declared variables are not
            // updated by the select itself.
            ls_link_param = (PBString) _out16[0];
            ls_link_screen = (PBString) _out16[1];
            ls_numeric = (PBString) _out16[2];
            // All three lookup values are required, and each missing one gives the same -1 result.
            // This also covers an unknown link name, where nothing is returned.
            if (PBSystemFunctions.IsNull(ls_link_param) | ls_link_param == new PBString(""))
            {
                l_result.ws_message = new PBString("Error - Reference Type is Incorrect");
                l_result.ws_status = new PBLong(- 1);
                return l_result;
            }

            if (PBSystemFunctions.IsNull(ls_link_screen) | ls_link_screen == new PBString(""))
            {
                l_result.ws_message = new PBString("Error - Reference Type is Incorrect");
                l_result.ws_status = new PBLong(- 1);
                return l_result;
            }

            if (PBSystemFunctions.IsNull(ls_numeric) | ls_numeric == new PBString(""))
            {
                l_result.ws_message = new PBString("Error - Reference Type is Incorrect");
                l_result.ws_status = new PBLong(- 1);
                return l_result;
            }
        }

        // The numeric flag decides quoting. With a param of prop_no and a reference of " 123 ", Y
        // gives prop_no = 123, and any other value gives prop_no = "123" in double quotes.
        if (ls_numeric == new PBString("Y"))
        {
            ls_value = ls_link_param + new PBString(" = ") + PBSystemFunctions.Trim(ls_ref_no);
        }
        else
        {
            ls_value = ls_link_param + new PBString(" = \"") + PBSystemFunctions.Trim(ls_ref_no) + new PBString("\"");
        }

        // The OLE object receives the criteria and form as properties, and the proclaimnav method
        // is then invoked with no arguments to perform the navigation.
        if (ib_prolink == new PBBoolean(true))
        {
            this.iobj_prolink["searchcriteria"] = ls_value;
            this.iobj_prolink["proclaimform"] = ls_link_screen;
            this.iobj_prolink.__invoke_method(new PBString("proclaimnav"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
        }

        // In ib_cilink mode the reference may first be translated into an internal key on
        // proptransobj before f_rs_proclaimci_link builds the message.
        if (ib_cilink == new PBBoolean(true))
        {
            // Only this screen and parameter pair switches from a reference to an infringement
            // number.
            if (ls_link_screen == new PBString("$P1.INF.INFRINGE.MNT") & ls_link_param == new PBString("P1INReferenceNo"))
            {
                // Reset before the query; the reference is replaced only when the query succeeds
                // and yields a non-empty value.
                ls_select = new PBString("");
                IPBValue[] _out20 = new IPBValue[]
                    {
                        ls_select
                    };
                DBStatement _stmt19 = new DBStatement(
                    new string[]
                    {
                        @"select top 1 INFRINGEMENT_NUMBER " +
                               @"    from infheader (nolock) " +
                               @"  where reference_no = ",
                        @"    order by INFRINGEMENT_NUMBER desc "
                    }, new IPBValue[]
                    {
                        ls_ref_no
                    });
                DBStatement _stmt20 = new DBStatement(_stmt19,
                    new DBOutputVarInfo(false)
                );
                // top 1 with a descending order selects the highest infringement number recorded
                // for the reference.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _stmt20,
                    new IPBValue[]
                    {
                        ls_ref_no
                    },
                    _out20, 
                    new PBDataType[]
                    {
                        PBDataType.String
                    }, this.proptransobj);
                ls_select = (PBString) _out20[0];
                if (this.proptransobj.SQLCode == new PBInt(0))
                {
                    if (ls_select != new PBString(""))
                    {
                        ls_ref_no = ls_select;
                    }
                }
            }

            // Licence and chip numbers are both turned into the animal counter. For example,
            // licence L55 with animal_ctr 812 makes the reference "812", while a null or zero
            // result leaves the reference unchanged.
            if (ls_link_param == new PBString("licence_no"))
            {
                IPBValue[] _out23 = new IPBValue[]
                    {
                        pbl_property_ctr
                    };
                DBStatement _stmt22 = new DBStatement(
                    new string[]
                    {
                        @"select animal_ctr " +
                                @"    from animaster" +
                                @"    where licence_no = ",
                        @" "
                    }, new IPBValue[]
                    {
                        ls_ref_no
                    });
                DBStatement _stmt23 = new DBStatement(_stmt22,
                    new DBOutputVarInfo(false)
                );
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _stmt23,
                    new IPBValue[]
                    {
                        ls_ref_no
                    },
                    _out23, 
                    new PBDataType[]
                    {
                        PBDataType.Long
                    }, this.proptransobj);
                pbl_property_ctr = (PBLong) _out23[0];
                if (!(bool) (PBSystemFunctions.IsNull(pbl_property_ctr) | pbl_property_ctr == new PBInt(0)))
                {
                    ls_ref_no = PBSystemFunctions.String(pbl_property_ctr);
                }
            }

            if (ls_link_param == new PBString("chip_no"))
            {
                IPBValue[] _out26 = new IPBValue[]
                    {
                        pbl_property_ctr
                    };
                DBStatement _stmt25 = new DBStatement(
                    new string[]
                    {
                        @"select animal_ctr " +
                                @"    from animaster" +
                                @"    where chip_no = ",
                        @" "
                    }, new IPBValue[]
                    {
                        ls_ref_no
                    });
                DBStatement _stmt26 = new DBStatement(_stmt25,
                    new DBOutputVarInfo(false)
                );
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _stmt26,
                    new IPBValue[]
                    {
                        ls_ref_no
                    },
                    _out26, 
                    new PBDataType[]
                    {
                        PBDataType.Long
                    }, this.proptransobj);
                pbl_property_ctr = (PBLong) _out26[0];
                if (!(bool) (PBSystemFunctions.IsNull(pbl_property_ctr) | pbl_property_ctr == new PBInt(0)))
                {
                    ls_ref_no = PBSystemFunctions.String(pbl_property_ctr);
                }
            }

            // The text returned here becomes the result message; in the OLE mode ls_message is
            // never assigned, so the message keeps its initial value.
            ls_message = c__f_rs_proclaimci_link.f_rs_proclaimci_link(ls_link_screen, ls_ref_no);
        }

        // Only ws_message is set on success; ws_status is written only on the error returns above.
        l_result.ws_message = ls_message;

        return l_result;
    }

    [PBFunctionAttribute("of_link_authority", PBModifier.Public, PBFunctionType.Other)]
    public virtual c__ws_result of_link_authority(PBString link_name, PBString link_param)
    {
        // Builds a command line for the V system code without touching any external object; the
        // command text is returned in ws_message.
        PBString ls_link_param = PBString.DefaultValue;
        PBString ls_link_param_type = PBString.DefaultValue;
        PBString ls_link_screen = PBString.DefaultValue;
        PBString ls_command = PBString.DefaultValue;
        PBString ls_link_value = PBString.DefaultValue;
        PBString ls_numeric_ind = PBString.DefaultValue;
        c__ws_result l_result = (c__ws_result) this.CreateInstance(typeof(c__ws_result));
        ls_link_value = link_param;
        ls_link_param_type = link_name;
        if (ls_link_param_type == new PBString("") | PBSystemFunctions.IsNull(ls_link_param_type))
        {
            l_result.ws_message = new PBString("Error - Please provide a Property and Rating type");
            l_result.ws_status = new PBLong(- 1);
            return l_result;
        }

        // Uses the same sr_backend_link lookup through sqlca as of_link_proclaim, but here the
        // numeric flag is only checked for presence.
        IPBValue[] _out30 = new IPBValue[]
            {
                ls_link_param,
                ls_link_screen,
                ls_numeric_ind
            };
        DBStatement _stmt29 = new DBStatement(
            new string[]
            {
                @"select link_param," +
                       @"link_screen," +
                       @"numeric_ind " +
                       @"    from sr_backend_link" +
                       @"    where link_name = ",
                @" "
            }, new IPBValue[]
            {
                ls_link_param_type
            });
        DBStatement _stmt30 = new DBStatement(_stmt29,
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        );
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _stmt30,
            new IPBValue[]
            {
                ls_link_param_type
            },
            _out30, 
            new PBDataType[]
            {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
        ls_link_param = (PBString) _out30[0];
        ls_link_screen = (PBString) _out30[1];
        ls_numeric_ind = (PBString) _out30[2];
        if (PBSystemFunctions.IsNull(ls_link_param) | ls_link_param == new PBString(""))
        {
            l_result.ws_message = new PBString("Error - Referenct Type is incorrect");
            l_result.ws_status = new PBLong(- 1);
            return l_result;
        }

        if (PBSystemFunctions.IsNull(ls_link_screen) | ls_link_screen == new PBString(""))
        {
            l_result.ws_message = new PBString("Error - Referenct Type is incorrect");
            l_result.ws_status = new PBLong(- 1);
            return l_result;
        }

        if (PBSystemFunctions.IsNull(ls_numeric_ind) | ls_numeric_ind == new PBString(""))
        {
            l_result.ws_message = new PBString("Error - Referenct Type is incorrect");
            l_result.ws_status = new PBLong(- 1);
            return l_result;
        }

        // The stored parameter is a template, and f_global_replace puts the caller's value where
        // '?' appears. For example, a param of "/k ?", value 42 and screen PR01 give "ulaunch /f
        // PR01 /k 42".
        ls_link_param = c__f_global_replace.f_global_replace(ls_link_param, new PBString("?"), ls_link_value);
        ls_command = new PBString("ulaunch /f ") + ls_link_screen + new PBString(" ") + ls_link_param;
        l_result.ws_message = ls_command;

        return l_result;
    }

    [PBFunctionAttribute("of_link_council_manager", PBModifier.Public, PBFunctionType.Other)]
    public virtual c__ws_result of_link_council_manager(PBString link_name, PBString link_param)
    {
        // Appends the caller's value directly to the configured command prefix with no separator.
        // For example, a prefix of "cm.exe /r=" and value 77 gives "cm.exe /r=77", and an empty
        // setting returns just the value.
        PBString ls_link_param = PBString.DefaultValue;
        c__ws_result l_result = (c__ws_result) this.CreateInstance(typeof(c__ws_result));
        ls_link_param = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("COUNCIL MANAGER"), new PBString("CMD LINE"), new PBString(""));
        ls_link_param = ls_link_param + link_param;
        l_result.ws_message = ls_link_param;

        return l_result;
    }

    [PBFunctionAttribute("of_link_systems", PBModifier.Public, PBFunctionType.Other)]
    public virtual c__ws_result of_link_systems(PBString link_name, PBString link_param)
    {
        // Entry point that connects, then routes by system code to one of the link builders and
        // returns its result.
        PBInt li_ret = PBInt.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        c__ws_result l_result = (c__ws_result) this.CreateInstance(typeof(c__ws_result));
        c__db_connection_result l_connection_result = (c__db_connection_result) this.CreateInstance(typeof(c__db_connection_result));
        // Connecting first is required: it fills istr_property_sys for the switch below and sets
        // up proptransobj for of_init_prolink and the ib_cilink lookups.
        l_connection_result = PBSystemFunctions.PBClone(this.of_connect_prop_sys());
        il_prop_connect = l_connection_result.ws_status;
        // On a failed connection the fresh l_result is returned as is, and the connection message
        // is not copied into it.
        if (il_prop_connect == new PBInt(0))
        {
            // Only P, V and M lead to a link, matched against the untrimmed stored code. W, which
            // of_connect_prop_sys maps together with V, and every other code return the empty
            // result.
            PBString _switch1 = this.istr_property_sys;

            if (_switch1 == new PBString("P"))
            {
                li_ret = this.of_init_prolink();
                // of_link_proclaim runs only if some mode flag is on. If of_init_prolink failed
                // with every flag false, the empty result is returned.
                if (ib_prolink == new PBBoolean(true) | ib_alt_prolink == new PBBoolean(true) | ib_cilink == new PBBoolean(true))
                {
                    l_result = PBSystemFunctions.PBClone(this.of_link_proclaim(link_name, link_param));
                    ls_message = l_result.ws_message;
                }
            }
            else if (_switch1 == new PBString("V"))
            {
                l_result = PBSystemFunctions.PBClone(this.of_link_authority(link_name, link_param));
                ls_message = l_result.ws_message;
            }
            else if (_switch1 == new PBString("M"))
            {
                // This result is taken directly rather than through PBClone as in the other two
                // branches.
                l_result = this.of_link_council_manager(link_name, link_param);
            }
        }

        return l_result;
    }

    [PBEventAttribute("create")]
    public override void create()
    {
        // The constructor event is fired after the base object is created, so handlers see a fully
        // created object.
        base.create();
        TriggerEvent(new PBString("constructor"));
    }

    [PBEventAttribute("destroy")]
    public override void destroy()
    {
        // The destructor event runs before base teardown while the object is still intact.
        TriggerEvent(new PBString("destructor"));
        base.destroy();
    }

    public static explicit operator c__nvo_proprating_links (PBAny v)
    {
        // Converts a PBAny back to this type. An unbounded array is rebuilt into a new instance,
        // and anything else is cast directly.
        PBUnboundedAnyArray bounds;
        c__nvo_proprating_links instance;

        if (v.Value is PBUnboundedAnyArray)
        {
            bounds = (PBUnboundedAnyArray) v.Value;
            instance = new c__nvo_proprating_links();
            // A non-positive return from FromUnboundedAnyArray means the array could not populate
            // the object, and null is returned instead of a partial instance.
            if (instance.FromUnboundedAnyArray(bounds) > 0)
                return instance;
            else
                return null;
        }
        else
        {
            // A plain C# cast: a null Value yields null, and a value of another type throws
            // InvalidCastException.
            return (c__nvo_proprating_links) v.Value;
        }
    }
}
