/*
 * Serves three web-service calls on an admin object; each first checks the caller's credentials
 * through f_check_login and returns a result object that carries ws_status and ws_message. One
 * call lists every row of sr_backend_link. One looks up a single link by name and builds a launch
 * URL from two configuration settings plus data from the caller. One stores document-management
 * credentials for the user and then signs in to that system. On their main paths the calls finish
 * by running PBSQL.Stop on the shared sqlca transaction object unless the login message contains
 * the lowercase word "database"; stop_unless_database packages that check for the URL builder's
 * early returns.
 */
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


    [PBGroup("ws_merit_admin", (Sybase.PowerBuilder.PBGroupType.UserObject), @"c:\devt\merit\belnenor\merit_admin_ws.pbl", null)]
    public partial class c__ws_merit_admin : PBNonVisualObject
    {
        /// <summary>
        /// Returns every backend link as a name plus a data type, in order_no order. The database
        /// is read only when the login check passes; on failure the list carries only the login
        /// status and message.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_backend_links", (Sybase.PowerBuilder.PBModifier.None), (Sybase.PowerBuilder.PBFunctionType.Function))]
        public virtual c__link_list ws_get_backend_links(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
        {
            Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBLong link_count = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBLong str_pos = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBLong order_no = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBLong count_backend_links = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString link_name = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString numeric_ind = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            // Holds the outcome of the login check and picks which branch runs.
            Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;    // Local variable
            // Collects the link entries; link_count tracks how many it holds.
            c__link_list l_link_list = ((c__link_list)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__link_list))));    // Local variable
            // Reused for every fetched row: its fields are overwritten each time and then stored
            // in the list through PBClone.
            c__link_details l_link_details = ((c__link_details)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__link_details))));    // Local variable
            c__login_result l_login_result = ((c__login_result)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result))));    // Local variable
            // Starts as null, so the check further down builds the cursor on the first and only
            // pass.
            Sybase.PowerBuilder.DB.DBCursor cu_backend_links = null;    // Local variable
            // Only these three login fields are read from the check; the list starts from a new
            // instance either way.
            l_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            validated = l_login_result.validated;
            ws_status = l_login_result.ws_status;
            ws_message = l_login_result.ws_message;
            if ((validated == new Sybase.PowerBuilder.PBBoolean(false)))
            {
                l_link_list.ws_status = ws_status;
                l_link_list.ws_message = ws_message;
            }
            else
            {
                // The single-row count query writes into this array, which is why
                // count_backend_links is read back from slot 0 afterwards.
                IPBValue[] count_values = new IPBValue[] {count_backend_links};
                PBSQL.Select((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), new DBStatement(new DBStatement(new string [] {"select count (*)" + "    from sr_backend_link "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, count_values, new PBDataType[] {(Sybase.PowerBuilder.PBDataType.Long)}, c__traveller.GetCurrentApplication().sqlca);
                count_backend_links = ((Sybase.PowerBuilder.PBLong)(count_values[0]));
                // An empty table gives status -1 and returns at once, without reaching the Stop
                // check at the end.
                if ((count_backend_links == new Sybase.PowerBuilder.PBInt(0)))
                {
                    l_link_list.ws_message = new Sybase.PowerBuilder.PBString("Error - No Backend Links have been setup, Please contact your System Administrator.");
                    l_link_list.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                    return l_link_list;
                }
                if ((cu_backend_links == null))
                {
                    // Rows come back sorted by order_no, so the list order follows that column and
                    // not insertion order.
                    cu_backend_links = new DBCursor("__DBVARPrefix_c1", new string[] {"SELECT order_no,link_name,numeric_ind FROM sr_backend_link order by order_no "}, null, c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), cu_backend_links);
                while (true)
                {
                    // The array is rebuilt on each pass so the fetch receives the current
                    // variables; their new values are read back from its slots.
                    IPBValue[] fetch_values = new IPBValue[] {order_no, link_name, numeric_ind};
                    PBSQL.Fetch((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), cu_backend_links, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, (Sybase.PowerBuilder.DB.DBFetchDirection.Next)), new Sybase.PowerBuilder.PBDataType[] {(Sybase.PowerBuilder.PBDataType.Long), (Sybase.PowerBuilder.PBDataType.String), (Sybase.PowerBuilder.PBDataType.String)}, fetch_values);
                    order_no = ((Sybase.PowerBuilder.PBLong)(fetch_values[0]));
                    link_name = ((Sybase.PowerBuilder.PBString)(fetch_values[1]));
                    numeric_ind = ((Sybase.PowerBuilder.PBString)(fetch_values[2]));
                    // SQLCode 0 means a row arrived. For example, three rows with order_no 5, 10
                    // and 20 become list entries 1, 2 and 3, with link_count ending at 3.
                    if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
                    {
                        link_count = (link_count + new Sybase.PowerBuilder.PBInt(1));
                        l_link_details.link_name = link_name;
                        // Only the exact value "Y" marks a link as NUMERIC; any other indicator,
                        // including lowercase "y", gives STRING.
                        if ((numeric_ind == new Sybase.PowerBuilder.PBString("Y")))
                        {
                            l_link_details.link_data_type = new Sybase.PowerBuilder.PBString("NUMERIC");
                        }
                        else
                        {
                            l_link_details.link_data_type = new Sybase.PowerBuilder.PBString("STRING");
                        }
                        // Extend grows the array to link_count entries, and the cloned details
                        // land at that position.
                        l_link_list.link_det[l_link_list.link_det.Extend(((int)(link_count)))] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(l_link_details);
                    }
                    // Any non-zero SQLCode ends the loop, whether it marks the end of the rows or
                    // an error; rows fetched before that stay in the list.
                    if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)))
                    {
                        break;
                    }
                }
                PBSQL.Close((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), cu_backend_links);
            }
            // Pos returns 0 when "database" does not occur in the login message. The search is on
            // the original login text, not on any message set above.
            str_pos = PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
            if ((str_pos == new Sybase.PowerBuilder.PBInt(0)))
            {
                PBSQL.Stop((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), c__traveller.GetCurrentApplication().sqlca);
            }
            return l_link_list;
        }
        
        /// <summary>
        /// Builds a launch URL for one named backend link. It validates the login, two
        /// configuration settings and three columns of the link row in turn, and returns at the
        /// first failure with status -1 and a message.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("ws_build_backend_url", (Sybase.PowerBuilder.PBModifier.None), (Sybase.PowerBuilder.PBFunctionType.Function))]
        public virtual c__link_url ws_build_backend_url(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString link_name, Sybase.PowerBuilder.PBString link_data)
        {
            Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBLong str_pos = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString numeric_ind = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString link_parameters = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString link_screen = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString db_name = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString db_path = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;    // Local variable
            c__link_url l_link_url = ((c__link_url)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__link_url))));    // Local variable
            // Only validated, ws_status and ws_message are taken from the login check.
            c__login_result l_login_result = ((c__login_result)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result))));    // Local variable
            l_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            validated = l_login_result.validated;
            ws_status = l_login_result.ws_status;
            ws_message = l_login_result.ws_message;
            if ((validated == new Sybase.PowerBuilder.PBBoolean(false)))
            {
                l_link_url.ws_status = ws_status;
                l_link_url.ws_message = ws_message;
            }
            else
            {
                // The empty-string default makes a missing DBName setting read the same as a blank
                // one, so both fail the check below.
                db_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Proclaim"), new Sybase.PowerBuilder.PBString("DBName"), new Sybase.PowerBuilder.PBString(""));
                // Each configuration failure returns at once, after running the same Stop check
                // as the end of the method.
                if ((db_name == new Sybase.PowerBuilder.PBString("")))
                {
                    l_link_url.ws_message = new Sybase.PowerBuilder.PBString("Invalid Proclaim Ci Database Name - The Proclaim Ci Database Name setting is not valid - Unable to launch Proclaim Ci,  please contact your system Administrator");
                    l_link_url.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                    stop_unless_database(ws_message);
                    return l_link_url;
                }
                // DBPath is read only after DBName has passed, and it has the same empty default
                // and meaning.
                db_path = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Proclaim"), new Sybase.PowerBuilder.PBString("DBPath"), new Sybase.PowerBuilder.PBString(""));
                if ((db_path == new Sybase.PowerBuilder.PBString("")))
                {
                    l_link_url.ws_message = new Sybase.PowerBuilder.PBString("Invalid Proclaim Ci configuration Setting - The Proclaim Ci configuration setting is not valid - Unable to launch Proclaim Ci, please contact your system Administrator");
                    l_link_url.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                    stop_unless_database(ws_message);
                    return l_link_url;
                }
                // The select writes the three columns into this array; they are copied back into
                // the locals before they are checked.
                IPBValue[] link_values = new IPBValue[] {link_parameters, link_screen, numeric_ind};
                // link_name is passed as a bound value between the two literal fragments, not
                // spliced into the SQL text.
                PBSQL.Select((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), new DBStatement(new DBStatement(new string [] {
                    "select link_param,link_screen,numeric_ind " + 
                    "    from sr_backend_link " + 
                    "   where link_name = ", 
                    " "}, new IPBValue[] {link_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {link_name}, link_values, new PBDataType[] {(Sybase.PowerBuilder.PBDataType.String), (Sybase.PowerBuilder.PBDataType.String), (Sybase.PowerBuilder.PBDataType.String)}, c__traveller.GetCurrentApplication().sqlca);
                link_parameters = ((Sybase.PowerBuilder.PBString)(link_values[0]));
                link_screen = ((Sybase.PowerBuilder.PBString)(link_values[1]));
                numeric_ind = ((Sybase.PowerBuilder.PBString)(link_values[2]));
                // A missing row and a database error both give a non-zero SQLCode, so both are
                // reported as a link name that was not found.
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)))
                {
                    l_link_url.ws_message = new Sybase.PowerBuilder.PBString("Error - backend link name not found");
                    l_link_url.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                    stop_unless_database(ws_message);
                    return l_link_url;
                }
                // Null and empty are treated alike in this check and in the two that follow. The
                // parameter is checked before the screen, and the screen before the numeric flag,
                // so only the first gap is reported.
                if (((PBSystemFunctions.IsNull(link_parameters) | (link_parameters == new Sybase.PowerBuilder.PBString("")))))
                {
                    l_link_url.ws_message = new Sybase.PowerBuilder.PBString("Config Error - Link parameter is missing or Incorrect");
                    l_link_url.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                    stop_unless_database(ws_message);
                    return l_link_url;
                }
                if (((PBSystemFunctions.IsNull(link_screen) | (link_screen == new Sybase.PowerBuilder.PBString("")))))
                {
                    l_link_url.ws_message = new Sybase.PowerBuilder.PBString("Config Error - Link screen is missing or Incorrect");
                    l_link_url.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                    stop_unless_database(ws_message);
                    return l_link_url;
                }
                if (((PBSystemFunctions.IsNull(numeric_ind) | (numeric_ind == new Sybase.PowerBuilder.PBString("")))))
                {
                    l_link_url.ws_message = new Sybase.PowerBuilder.PBString("Config Error - Link numeric flag is missing or Incorrect");
                    l_link_url.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                    stop_unless_database(ws_message);
                    return l_link_url;
                }
                // Joins the database name, then "/&d=" and the path, then "&action=sfun&f=" and
                // the screen, then "&fhk=". For example, name A, path B and screen S give the
                // scheme followed by A/&d=B&action=sfun&f=S&fhk=.
                l_link_url.backend_url = (((((new Sybase.PowerBuilder.PBString("cilink://") + db_name) + new Sybase.PowerBuilder.PBString("/&d=")) + db_path) + new Sybase.PowerBuilder.PBString("&action=sfun&f=")) + link_screen) + new Sybase.PowerBuilder.PBString("&fhk=");
                // link_data goes on the end exactly as the caller passed it. With data 42, the
                // example above ends in &fhk=42.
                l_link_url.backend_url = (l_link_url.backend_url + link_data);
            }
            // Reached after a failed login or a URL that was built; each early return has already
            // run the same check.
            str_pos = PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
            if ((str_pos == new Sybase.PowerBuilder.PBInt(0)))
            {
                PBSQL.Stop((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), c__traveller.GetCurrentApplication().sqlca);
            }
            return l_link_url;
        }
        
        /// <summary>
        /// Saves document-management credentials for the caller and then tries a sign-in. It works
        /// only when the login is valid and the DocMgmt/System setting names the expected system.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("ws_update_edms_login", (Sybase.PowerBuilder.PBModifier.None), (Sybase.PowerBuilder.PBFunctionType.Function))]
        public virtual c__ws_result ws_update_edms_login(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString edms_user_id, Sybase.PowerBuilder.PBString edms_password)
        {
            Sybase.PowerBuilder.PBLong str_pos = Sybase.PowerBuilder.PBLong.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString document_management_type = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString document_ticket = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString sqlstring = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBString sqlerr = Sybase.PowerBuilder.PBString.DefaultValue;    // Local variable
            Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;    // Local variable
            // This is the object returned to the caller; l_ws_result2 only receives the sign-in
            // outcome.
            c__ws_result l_ws_result = ((c__ws_result)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__ws_result))));    // Local variable
            c__ws_result l_ws_result2 = ((c__ws_result)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__ws_result))));    // Local variable
            c__login_result l_login_result = ((c__login_result)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result))));    // Local variable
            // Only validated and ws_message are used here; the login status is not copied into the
            // result.
            l_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            validated = l_login_result.validated;
            ws_message = l_login_result.ws_message;
            if ((validated == new Sybase.PowerBuilder.PBBoolean(true)))
            {
                document_management_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString("None"));
                // The sign-in path runs only when the DocMgmt/System setting equals DORSARIX,
                // compared case-insensitively; with the default "None" or any other value, nothing
                // is written and the result keeps its initial status.
                if ((PBSystemFunctions.Upper(document_management_type) == new Sybase.PowerBuilder.PBString("DORSARIX")))
                {
                    // With AutoCommit off, the update below stays pending until the explicit
                    // Commit or Rollback that follows it.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                    // Binds the two credential values and the user id in order; only rows for that
                    // user whose window_type is 'X' are changed.
                    PBSQL.Update((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), new DBStatement(new string [] {
                        "update sr_user_display " + 
                        "   set fld_no_01 = ", 
                        ",   fld_no_02 = ", 
                        "    where user_id = ", 
                        " and window_type = \'X\' "}, new IPBValue[] {edms_user_id, edms_password, user_id}), new IPBValue[] {edms_user_id, edms_password, user_id}, c__traveller.GetCurrentApplication().sqlca);
                    // The sign-in runs only after a successful commit, so it sees the stored
                    // values.
                    if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
                    {
                        PBSQL.Commit((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), c__traveller.GetCurrentApplication().sqlca);
                        l_ws_result2 = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));
                        document_ticket = l_ws_result2.dorsarix_ticket;
                        sqlerr = l_ws_result2.ws_message;
                        // A non-empty ticket counts as success. An empty ticket is a failure only
                        // when the sign-in message contains the wrong-credentials phrase below.
                        if ((document_ticket != new Sybase.PowerBuilder.PBString("")))
                        {
                            l_ws_result.ws_status = new Sybase.PowerBuilder.PBInt(0);
                        }
                        else
                        {
                            // Upper on the message makes the phrase match case-insensitively. For
                            // example, a message with "make sure your user name and password are
                            // correct" gives a position above 0 and status -1.
                            str_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(sqlerr), new Sybase.PowerBuilder.PBString("MAKE SURE YOUR USER NAME AND PASSWORD ARE CORRECT"));
                            if ((str_pos > new Sybase.PowerBuilder.PBInt(0)))
                            {
                                l_ws_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                                l_ws_result.ws_message = sqlerr;
                            }
                            else
                            {
                                // An empty ticket with any other message still reports status 0,
                                // and no message is set.
                                l_ws_result.ws_status = new Sybase.PowerBuilder.PBInt(0);
                            }
                        }
                    }
                    else
                    {
                        // The error text is saved before Rollback because every SQL statement
                        // resets sqlca's error fields.
                        sqlstring = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), c__traveller.GetCurrentApplication().sqlca);
                        l_ws_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                        l_ws_result.ws_message = sqlstring;
                    }
                }
                // The Stop check runs only on this validated path; after a failed login the
                // connection is left as it is.
                str_pos = PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
                if ((str_pos == new Sybase.PowerBuilder.PBInt(0)))
                {
                    PBSQL.Stop((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), c__traveller.GetCurrentApplication().sqlca);
                }
            }
            else
            {
                // The login check's message is passed through unchanged when validation fails.
                l_ws_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
                l_ws_result.ws_message = ws_message;
            }
            return l_ws_result;
        }
        
        /// <summary>
        /// Runs PBSQL.Stop on sqlca unless the message contains "database". It uses the same
        /// case-sensitive Pos test as the three methods, and its only callers are the URL builder's
        /// early returns.
        /// </summary>
        private void stop_unless_database(Sybase.PowerBuilder.PBString ws_message)
        {
            Sybase.PowerBuilder.PBLong str_pos = PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
            if ((str_pos == new Sybase.PowerBuilder.PBInt(0)))
            {
                PBSQL.Stop((Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis), c__traveller.GetCurrentApplication().sqlca);
            }
        }
    }
