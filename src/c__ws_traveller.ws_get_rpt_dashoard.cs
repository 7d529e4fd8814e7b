/*
 * Exposes two web-service functions on the traveller service object, both reporting their outcome
 * through ws_status and ws_message fields on a returned result object. ws_get_rpt_dashoard checks
 * the caller's login, maps the user to a staff code, then builds a dashboard report list from that
 * staff member's TRAVELLERDASHBOARDRPT settings rows, or from four fixed system entries when none
 * exist. It uses the application's shared sqlca transaction and may stop it before returning.
 * ws_set_traveller_db_connection checks administrator credentials and required fields, writes a
 * connection profile into an ini file, and then calls f_setup_transaction to test the connection
 * that the profile describes.
 */
using static Sybase.PowerBuilder.Web.PBSystemFunctions;
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
    #region Functions/Events/Properties

    /// <summary>
    /// Returns a c__report_list whose report_dets entries are filled by slot number, and whose
    /// status and message are set only on failed login or an unknown officer. A fully successful
    /// call leaves ws_status and ws_message at their defaults.
    /// </summary>
    [PBFunction("ws_get_rpt_dashoard", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__report_list ws_get_rpt_dashoard (
        PBString user_id, PBString password)
    {
        PBLong ll_status = PBLong.DefaultValue, ll_cnt = PBLong.DefaultValue, ll_nocrpts = PBLong.DefaultValue, ll_report_no = PBLong.DefaultValue, ll_pos = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue, ls_staff_code = PBString.DefaultValue, ls_parmd = PBString.DefaultValue, ls_parmdo = PBString.DefaultValue;
        PBUnboundedStringArray lsa_label = new PBUnboundedStringArray(), lsa_parml = new PBUnboundedStringArray(), lsa_parms = new PBUnboundedStringArray();
        PBString ls_strng = PBString.DefaultValue, ls_report_data = PBString.DefaultValue, ls_desc = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        c__login_result lstr_login_details;
        
        lstr_login_details = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__login_result )));
        c__report_list lstr_report_list;
        
        // Starts out empty; every exit path returns this same instance.
        lstr_report_list = (c__report_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__report_list )));
        DBCursor lds_rpt = null;
        IPBValue[] lva_values;

        //Check the registered osr user
        lstr_login_details = (c__login_result)(PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id,
            password)));
        lb_validated = lstr_login_details.validated;
        ll_status = lstr_login_details.ws_status;
        ls_message = lstr_login_details.ws_message;
        
        
        // A failed login returns at once with the login check's own status and message, so no
        // query runs and the transaction stop further down is never reached.
        if (lb_validated == new PBBoolean(false))
        {
            lstr_report_list.ws_status = ll_status;
            lstr_report_list.ws_message = ls_message;
            return lstr_report_list;
        }
        
        //GET USER STAFF CODE
        
        IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        
        lva_values = new IPBValue[]{ls_staff_code};
        // Single-row select that matches user_id case-insensitively by uppercasing both sides, and
        // writes responsible_code into the output slot that is read back on the next line.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code " + "    from sr_responsible " + "   where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, lva_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_staff_code = (PBString) lva_values[0];
        
        // A null or empty staff code is treated as an unknown officer. The list is returned with
        // no entries and status -1.
        if(PBSystemFunctions.IsNull(ls_staff_code) | (ls_staff_code == new PBString("")))
        {
            lstr_report_list.ws_message = new PBString("Error - Officer not found");
            lstr_report_list.ws_status = new PBLong(- 1);
        }
        else
        {
            // Selects settings rows grouped under this staff code whose ini_name starts with
            // TRAVELLERDASHBOARDRPT in any letter case. ini_name is fetched into ls_parmd and
            // ini_data into ls_parmdo.
            lds_rpt = new DBCursor("__DBVARPrefix_c1", new string[]{"select ini_name,ini_data from sr_merit_ini where ini_group = ",
                " and upper (ini_name)like 'TRAVELLERDASHBOARDRPT%' "}, new IPBValue[]{ls_staff_code}, c__traveller.GetCurrentApplication().sqlca);

            PBSQL.Open(rtthis,lds_rpt);
            
            // Fetches until SQLCode is non-zero, which covers both end of data and an error. Only
            // rows fetched with SQLCode 0 are appended, at positions 1, 2, 3 and so on, because
            // ll_cnt starts at zero.
            do
            {
                lva_values = new IPBValue[]{ls_parmd, ls_parmdo};
                PBSQL.Fetch(rtthis, lds_rpt, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String}, lva_values);
                ls_parmd = (PBString) lva_values[0];
                ls_parmdo = (PBString) lva_values[1];
                
                if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                {
                    ll_cnt++;
                    lsa_parms[lsa_parms.Extend((int)ll_cnt)] = ls_parmd;
                    lsa_label[lsa_label.Extend((int)ll_cnt)] = ls_parmdo;
                }
            }
            while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
            
            // The cursor is closed before the arrays are processed, so the next steps work only on
            // the copies held in lsa_parms and lsa_label.
            PBSQL.Close(rtthis, lds_rpt);
            
            
            
            // With no settings rows, the else branch fills four fixed SYSTEM entries instead.
            if(PBSystemFunctions.UpperBound(lsa_parms) > new PBInt(0))
            {
                for (ll_cnt = new PBLong(1); ll_cnt <= PBSystemFunctions.UpperBound(lsa_parms); ll_cnt += (PBLong) 1)
                {
                    ls_parmd = (PBString) lsa_parms[ll_cnt];
                    ls_parmdo = (PBString) lsa_label[ll_cnt];
                    // The last character of ini_name picks the report_dets slot. For example,
                    // TRAVELLERDASHBOARDRPT3 gives 3, so that row fills report_dets[3]. Only a
                    // single trailing character is read, and results of zero or less skip the row.
                    ll_nocrpts = PBSystemFunctions.Long(PBSystemFunctions.Right(ls_parmd, new PBLong(1)));
                    if(ll_nocrpts > new PBInt(0))
                    {
                        // Splits ini_data into lsa_parml. Positions 1 to 4 are then used as the
                        // report type, type code, display name and report number.
                        c__f_decode_parameter_string.f_decode_parameter_string(ref lsa_parml,
                            ls_parmdo);
                        ls_strng = (PBString) lsa_parml[new PBInt(1)];
                        // The report number is kept separately because the sr_reports lookup below
                        // needs it as its key.
                        ll_report_no = PBSystemFunctions.Long((PBString) lsa_parml[new PBInt(4)]);
                        
                        ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)ll_nocrpts)]).report_type = PBSystemFunctions.Upper(ls_strng);
                        ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)ll_nocrpts)]).report_type_code = PBSystemFunctions.Upper((PBString) lsa_parml[new PBInt(2)]);
                        ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)ll_nocrpts)]).report_name = (PBString) lsa_parml[new PBInt(3)];
                        ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)ll_nocrpts)]).report_no = PBSystemFunctions.Long((PBString)lsa_parml[new PBInt(4)]);

                        //get description

                        if (PBSystemFunctions.Upper(ls_strng) == new PBString("CRYSTAL"))
                        {
                            lva_values = new IPBValue[]{ls_report_data};
                            // Looks up the stored report data by report number. If no row is
                            // found, ls_report_data is not given a new value here.
                            PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select report_data " + "    from sr_reports " + "   where report_no = ", " "}, new IPBValue[]{ll_report_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ll_report_no}, lva_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                            ls_report_data = (PBString) lva_values[0];
                            
                            // A null or empty report_data leaves the description unset.
                            if (!(PBSystemFunctions.IsNull(ls_report_data) | ls_report_data == new PBString("")))
                            {
                                // The description is the first token that f_get_token returns from
                                // report_data with "|" as the delimiter.
                                ls_desc = c__f_get_token.f_get_token(ref ls_report_data, new PBString("|"));
                                ls_report_data = ls_desc;
                                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)ll_nocrpts)]).description = ls_report_data;
                            }
                        }
                        
                    }
                }
            }
            else
            {
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(1))]).report_type = new PBString("SYSTEM");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(1))]).report_type_code = new PBString("historical");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(1))]).report_name = new PBString("Historical Trend");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(1))]).report_no = new PBLong(0);
                
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(2))]).report_type = new PBString("SYSTEM");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(2))]).report_type_code = new PBString("organisation");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(2))]).report_name = new PBString("Organisation");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(2))]).report_no = new PBLong(0);
                
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(3))]).report_type = new PBString("SYSTEM");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(3))]).report_type_code = new PBString("requestvolume");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(3))]).report_name = new PBString("Request Volumne");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(3))]).report_no = new PBLong(0);

                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(4))]).report_type = new PBString("SYSTEM");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(4))]).report_type_code = new PBString("service");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(4))]).report_name = new PBString("Service Standard");
                ((c__report_details)lstr_report_list.report_dets[lstr_report_list.report_dets.Extend((int)new PBLong(4))]).report_no = new PBLong(0);
            }
        }
        
        
        // The transaction is stopped only when the login message does not contain "database". When
        // it does, the connection is left as it is.
        ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        if(ll_pos == new PBLong(0))
        {
            PBSQL.Stop(rtthis, c__traveller.GetCurrentApplication().sqlca);
        }    

        return lstr_report_list;
    }

    /// <summary>
    /// Needs user_id and password to match fixed administrator values, plus non-empty server,
    /// database, db_user and db_pwd. Returns status -1 with a message on any failed check, and 0
    /// only when f_setup_transaction returns 0.
    /// </summary>
    [PBFunction("ws_set_traveller_db_connection", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__db_connection_result ws_set_traveller_db_connection(
        PBString user_id,

        PBString password,

        PBString server,

        PBString database,

        PBString db_user,

        PBString db_pwd,

        PBString ojsyntax)
    {
        PBLong ll_rtn = PBLong.DefaultValue;
        PBString ls_dbparm = PBString.DefaultValue;
        PBString ls_profile = PBString.DefaultValue;
        PBString ls_section = PBString.DefaultValue;
        PBString ls_encrypt = PBString.DefaultValue;
        PBString ls_dbname = PBString.DefaultValue;

        c__db_connection_result lstr_result = (c__db_connection_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)));
        //Local variable declarations
        ls_profile = new PBString("c:\\visiondb.ini");
        
        // Both credential checks return the same message, so the caller cannot tell which of the
        // two values was wrong.
        if (user_id != new PBString("administrator"))
        {
            lstr_result.ws_status = new PBLong(- 1);
            lstr_result.ws_message = new PBString("Invalid user_id/password combination");
            return lstr_result;
        }
        else
        {
            
            if (password != new PBString("<ADMIN_PASSWORD>"))
            {
                lstr_result.ws_status = new PBLong(- 1);
                lstr_result.ws_message = new PBString("Invalid user_id/password combination");
                return lstr_result;
            }
            else
            {
                
                // Each required field is checked in turn, and the first empty one decides the
                // message.
                if (server == new PBString(""))
                {
                    lstr_result.ws_status = new PBLong(- 1);
                    lstr_result.ws_message = new PBString("Server name required");
                    return lstr_result;
                }
                
                if (database == new PBString(""))
                {
                    lstr_result.ws_status = new PBLong(- 1);
                    lstr_result.ws_message = new PBString("Database name required");
                    return lstr_result;
                }
                
                // The user id and password are required together, so an empty value in either one
                // is rejected.
                if (db_user == new PBString("") | db_pwd == new PBString(""))
                {
                    lstr_result.ws_status = new PBLong(- 1);
                    lstr_result.ws_message = new PBString("Database user id/password required");
                    return lstr_result;
                }
                
                // Reads the name of the profile section for the first database. An empty result
                // means no section has been recorded yet.
                ls_section = ProfileString(ls_profile, new PBString("Databases"), new PBString("db1"), new PBString(""));
                ls_encrypt = ProfileString(ls_profile, ls_section, new PBString("Encrypted"), new PBString("N"));
                
                // A null or empty outer-join syntax defaults to "PB", and the value is uppercased
                // when placed into DBParm.
                if (PBSystemFunctions.IsNull(ojsyntax) | ojsyntax == new PBString(""))
                {
                    ojsyntax = new PBString("PB");
                }
                // Builds a SQL Server ODBC connect string on port 1433. For example, server "srv1"
                // with database "trav" produces Server={srv1,1433} and Database={trav}. The
                // database user id and password are embedded in the connect string rather than
                // stored in LogID or LogPass.
                ls_dbparm = new PBString("ConnectString='Server={") + server + new PBString(",1433};Driver={SQL Server};Network=dbmssocn; Database={") + database + new PBString("};UID={") + db_user + new PBString("};PWD={") + db_pwd + new PBString("}; APP={MiroRia}',OJSyntax='") + PBSystemFunctions.Upper(ojsyntax) + new PBString("',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '");
                // On a first run, the database name becomes the section name and is recorded under
                // Databases/db1. Later runs reuse the recorded section even when a different
                // database is passed, so the section name and the Database value in DBParm can
                // differ.
                if (ls_section == new PBString(""))
                {
                    ls_dbname = database;
                    ll_rtn = (PBLong) SetProfileString(ls_profile, new PBString("Databases"), new PBString("db1"), database);
                }
                else
                {
                    ls_dbname = ls_section;
                }
                // The individual write results in ll_rtn are overwritten each time. Only the
                // return value of f_setup_transaction decides success.
                ll_rtn = (PBLong) SetProfileString(ls_profile, ls_dbname, new PBString("DBMS"), new PBString("ODBC"));
                ll_rtn = (PBLong) SetProfileString(ls_profile, ls_dbname, new PBString("LogID"), new PBString(""));
                ll_rtn = (PBLong) SetProfileString(ls_profile, ls_dbname, new PBString("LogPass"), new PBString(""));
                ll_rtn = (PBLong) SetProfileString(ls_profile, ls_dbname, new PBString("DBParm"), ls_dbparm);
                ll_rtn = (PBLong) SetProfileString(ls_profile, ls_dbname, new PBString("Encrypted"), new PBString("N"));
                // Runs after all profile writes, so the connection test sees the values just
                // written.
                ll_rtn = (PBLong) c__f_setup_transaction.f_setup_transaction();
                if (ll_rtn != new PBLong(0))
                {
                    lstr_result.ws_status = new PBLong(- 1);
                    lstr_result.ws_message = new PBString("Database connection test failed!");
                    // The log entry adds sqlca's error text, the server and the database, while
                    // the caller only receives the generic failure message.
                    c__f_rs_write_error_log.f_rs_write_error_log(new PBString("Merit Database connection test failed: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString(" Server=") + server + new PBString(" Database=") + database);
                    return lstr_result;
                }
                else
                {
                    lstr_result.ws_status = new PBLong(0);
                    lstr_result.ws_message = new PBString("Database connection test successful!");
                    return lstr_result;
                }
            }
        }
    }

    #endregion

}
