/*
 * Two web-service functions on the admin object. Each first checks the caller's credentials
 * through f_check_login and queries the database only when that check passes.
 * ws_get_specific_officer reads every sr_responsible row for one responsible code through a cursor
 * and returns the rows as a list of officer records. ws_chk_override_ind reads one override flag
 * for a service, request and function code, falling back to "N" or "Y" as its cases require. On a
 * failed login, both return the login status and message unchanged. Both end by calling PBSQL.Stop
 * on the application transaction when that message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    public partial class c__ws_merit_admin : PBNonVisualObject
    {
        /// <summary>
        /// Returns a c__officers_list. On a failed login it carries only the login status and
        /// message. Otherwise it holds one cloned c__officer_details entry per fetched row, and the
        /// stored profile password is always blanked.
        /// </summary>
        [PBFunction("ws_get_specific_officer", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__officers_list ws_get_specific_officer(PBString user_id, PBString password, PBString responsible_code)
        {
            // ll_count carries the login status, not a row count. ll_macro_cnt counts successful
            // fetches and picks the array slot for each stored record.
            PBLong ll_count = PBLong.DefaultValue, ll_macro_cnt = PBLong.DefaultValue, ll_data_pos = PBLong.DefaultValue;
            // These locals, and those on the next lines, receive the fetched columns in the exact
            // order of the SELECT list.
            PBString ls_resp_code = PBString.DefaultValue, ls_surname = PBString.DefaultValue, ls_given_names = PBString.DefaultValue, ls_telephone = PBString.DefaultValue, ls_supervisor_code = PBString.DefaultValue, ls_user_id = PBString.DefaultValue, ls_mail_id = PBString.DefaultValue, ls_group_code = PBString.DefaultValue, ls_status_ind = PBString.DefaultValue, ls_other_officer = PBString.DefaultValue, ls_terminate_ind = PBString.DefaultValue;
            PBString ls_fax_no = PBString.DefaultValue, ls_level_no = PBString.DefaultValue, ls_div_code = PBString.DefaultValue, ls_dep_code = PBString.DefaultValue, ls_def_prntr = PBString.DefaultValue, ls_mobile_no = PBString.DefaultValue, ls_location = PBString.DefaultValue, ls_office_type = PBString.DefaultValue, ls_SrvPro_No = PBString.DefaultValue;
            PBString ls_comments = PBString.DefaultValue, ls_profile_name = PBString.DefaultValue, ls_profile_pwd = PBString.DefaultValue, ls_mail_client = PBString.DefaultValue, ls_calendar_code = PBString.DefaultValue, ls_user_profile = PBString.DefaultValue, ls_security_group = PBString.DefaultValue, ls_case_mgr = PBString.DefaultValue;
            PBString ls_extended_txt = PBString.DefaultValue;
            PBBoolean lb_validated = PBBoolean.DefaultValue;
            // The list's ws_status and ws_message are written only on the failed-login path. A
            // successful call leaves them at the instance defaults, even when no row matched or a
            // fetch failed.
            c__officers_list lstr_merit_officer_details = (c__officers_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officers_list));
            // One detail record is reused for every row. It is cloned before being stored, so
            // later rows do not overwrite earlier entries.
            c__officer_details lstr_merit_officer = (c__officer_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
            c__login_result lstr_loginvalid = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            DBCursor declare_cs_1 = null;
            // A clone of the login result is kept, so the fields read below come from this call's
            // own copy.
            lstr_loginvalid = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validated = lstr_loginvalid.validated;
            ll_count = lstr_loginvalid.ws_status;
            ls_extended_txt = lstr_loginvalid.ws_message;
            // A failed login skips the query entirely and passes f_check_login's status and
            // message straight to the caller.
            if ((bool)(lb_validated == false)) {
                lstr_merit_officer_details.ws_status = ll_count;
                lstr_merit_officer_details.ws_message = ls_extended_txt;
            }
            else {
                // The statement text is split into fragments, and responsible_code is bound as a
                // parameter between them rather than spliced into the string.
                declare_cs_1 = new DBCursor(
                    "__DBVARPrefix_c1", new string[]{"select responsible_code,surname,given_names,telephone,supervisor_code,user_id, " +
                    "  mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no, " +
                    "  level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type, " +
                    "  computer_point,comments,profile_name,profile_password,mail_client_type, " +
                    "  calendar_code,user_profile,security_group,case_mgr    from sr_responsible where responsible_code = "," "}
                    , 
                     new IPBValue[]{responsible_code}
                    ,c__traveller.GetCurrentApplication().sqlca);
                if ((declare_cs_1 == null)) {
                    declare_cs_1 = new DBCursor(
                        "__DBVARPrefix_c1", new string[]{"select responsible_code,surname,given_names,telephone,supervisor_code,user_id, " +
                        "  mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no, " +
                        "  level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type, " +
                        "  computer_point,comments,profile_name,profile_password,mail_client_type, " +
                        "  calendar_code,user_profile,security_group,case_mgr    from sr_responsible where responsible_code = "," "}
                        , 
                         new IPBValue[]{responsible_code}
                        ,c__traveller.GetCurrentApplication().sqlca);
                }
                // The cursor must be open before the loop's first fetch, and it is closed after
                // the loop on every path that opened it.
                PBSQL.Open(PBSession.CurrentSession.rtthis , declare_cs_1);
                // The loop has no condition of its own. It ends only through the break below, once
                // a fetch leaves SQLCode nonzero: 100 when rows run out, negative on an error.
                for ( ; ; ) {
                    // The array is rebuilt on each pass. Its 28 slots must line up one-to-one with
                    // the 28 selected columns, the 28 output descriptors and the 28 data types
                    // passed to Fetch.
                    IPBValue[] lv_fetch_values = new IPBValue[]{ls_resp_code
                        ,ls_surname
                        ,ls_given_names
                        ,ls_telephone
                        ,ls_supervisor_code
                        ,ls_user_id
                        ,ls_mail_id
                        ,ls_group_code
                        ,ls_status_ind
                        ,ls_other_officer
                        ,ls_terminate_ind
                        ,ls_fax_no
                        ,ls_level_no
                        ,ls_div_code
                        ,ls_dep_code
                        ,ls_def_prntr
                        ,ls_mobile_no
                        ,ls_location
                        ,ls_office_type
                        ,ls_SrvPro_No
                        ,ls_comments
                        ,ls_profile_name
                        ,ls_profile_pwd
                        ,ls_mail_client
                        ,ls_calendar_code
                        ,ls_user_profile
                        ,ls_security_group
                        ,ls_case_mgr};
                    // Fetches the next row with every column read as a string, writing the results
                    // into lv_fetch_values.
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis , declare_cs_1,
                        new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
                        new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, 
                        lv_fetch_values
                        );
                    // The fetched values are copied from the array back into the named locals. The
                    // assignments below rely on this copy, not on the original variables.
                    ls_resp_code = (PBString)lv_fetch_values[0];
                    ls_surname = (PBString)lv_fetch_values[1];
                    ls_given_names = (PBString)lv_fetch_values[2];
                    ls_telephone = (PBString)lv_fetch_values[3];
                    ls_supervisor_code = (PBString)lv_fetch_values[4];
                    ls_user_id = (PBString)lv_fetch_values[5];
                    ls_mail_id = (PBString)lv_fetch_values[6];
                    ls_group_code = (PBString)lv_fetch_values[7];
                    ls_status_ind = (PBString)lv_fetch_values[8];
                    ls_other_officer = (PBString)lv_fetch_values[9];
                    ls_terminate_ind = (PBString)lv_fetch_values[10];
                    ls_fax_no = (PBString)lv_fetch_values[11];
                    ls_level_no = (PBString)lv_fetch_values[12];
                    ls_div_code = (PBString)lv_fetch_values[13];
                    ls_dep_code = (PBString)lv_fetch_values[14];
                    ls_def_prntr = (PBString)lv_fetch_values[15];
                    ls_mobile_no = (PBString)lv_fetch_values[16];
                    ls_location = (PBString)lv_fetch_values[17];
                    ls_office_type = (PBString)lv_fetch_values[18];
                    ls_SrvPro_No = (PBString)lv_fetch_values[19];
                    ls_comments = (PBString)lv_fetch_values[20];
                    ls_profile_name = (PBString)lv_fetch_values[21];
                    ls_profile_pwd = (PBString)lv_fetch_values[22];
                    ls_mail_client = (PBString)lv_fetch_values[23];
                    ls_calendar_code = (PBString)lv_fetch_values[24];
                    ls_user_profile = (PBString)lv_fetch_values[25];
                    ls_security_group = (PBString)lv_fetch_values[26];
                    ls_case_mgr = (PBString)lv_fetch_values[27];
                    // Only a successful fetch adds a record. The fetch that runs past the last row
                    // sets SQLCode to 100 and adds nothing.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)) {
                        // The counter goes up before it is used. For example, the third successful
                        // row makes ll_macro_cnt 3, and 3 is the value passed to Extend for that
                        // row's slot.
                        ll_macro_cnt++;
                        lstr_merit_officer.responsible_code = ls_resp_code;
                        lstr_merit_officer.surname = ls_surname;
                        lstr_merit_officer.given_names = ls_given_names;
                        lstr_merit_officer.telephone = ls_telephone;
                        lstr_merit_officer.supervisor_code = ls_supervisor_code;
                        lstr_merit_officer.user_id = ls_user_id;
                        lstr_merit_officer.mail_id = ls_mail_id;
                        lstr_merit_officer.group_code = ls_group_code;
                        lstr_merit_officer.status_ind = ls_status_ind;
                        lstr_merit_officer.other_officer = ls_other_officer;
                        lstr_merit_officer.terminate_ind = ls_terminate_ind;
                        lstr_merit_officer.fax_no = ls_fax_no;
                        lstr_merit_officer.level_no = ls_level_no;
                        lstr_merit_officer.div_code = ls_div_code;
                        lstr_merit_officer.dep_code = ls_dep_code;
                        lstr_merit_officer.default_printer = ls_def_prntr;
                        lstr_merit_officer.mobile_no = ls_mobile_no;
                        lstr_merit_officer.location = ls_location;
                        lstr_merit_officer.officer_type = ls_office_type;
                        lstr_merit_officer.provider_no = ls_SrvPro_No;
                        lstr_merit_officer.comments = ls_comments;
                        lstr_merit_officer.profile_name = ls_profile_name;
                        // profile_password is fetched from the table but always sent back as an
                        // empty string. ls_profile_pwd is never copied into the result.
                        lstr_merit_officer.profile_password = new PBString("");
                        lstr_merit_officer.mail_client_type = ls_mail_client;
                        lstr_merit_officer.calendar_code = ls_calendar_code;
                        lstr_merit_officer.user_profile = ls_user_profile;
                        lstr_merit_officer.security_group = ls_security_group;
                        lstr_merit_officer.case_mgr = ls_case_mgr;
                        // Cloning snapshots the reused record. Without the clone, every slot could
                        // end up reflecting the last row written.
                        lstr_merit_officer_details.merit_officer_details[
                        lstr_merit_officer_details.merit_officer_details.Extend((int)(ll_macro_cnt))] = PBSystemFunctions.PBClone(lstr_merit_officer);
                    }
                    // Any nonzero SQLCode ends the loop, whether it means the normal end of rows
                    // or a database error. Neither case sets a status on the result.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
                        break;
                    }
                }
                // Closes the cursor after the loop, whether it ended at the last row or on an
                // error.
                PBSQL.Close(PBSession.CurrentSession.rtthis , declare_cs_1);
            }
            // Pos returns 0 when "database" does not appear. The text tested here is still the
            // login message, because neither method's query path assigns ls_extended_txt.
            ll_data_pos = PBSystemFunctions.Pos(ls_extended_txt,"database");
            if ((bool)(ll_data_pos != 0)) {
                // Runs PBSQL.Stop on the shared application transaction only when the login
                // message mentions "database". Query results do not affect this check.
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            return lstr_merit_officer_details;
        }

        /// <summary>
        /// Returns a c__srf_override. It holds the login failure details, an override indicator
        /// from sr_request_fncts, or "Y" with status -1 and the database error text when the lookup
        /// fails.
        /// </summary>
        [PBFunction("ws_chk_override_ind", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__srf_override ws_chk_override_ind(PBString user_id, PBString password, PBString service, PBString request, PBString func)
        {
            // As in the officer lookup, ll_count carries the login status rather than any count.
            PBLong ll_count = PBLong.DefaultValue, ll_data_pos = PBLong.DefaultValue;
            PBString ls_extended_txt = PBString.DefaultValue, ls_overrd = PBString.DefaultValue;
            PBBoolean lb_validated = PBBoolean.DefaultValue;
            c__srf_override lstr_dataoverride = (c__srf_override)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__srf_override));
            c__login_result lstr_loginvalid = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            lstr_loginvalid = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validated = lstr_loginvalid.validated;
            ll_count = lstr_loginvalid.ws_status;
            ls_extended_txt = lstr_loginvalid.ws_message;
            // A failed login returns its status and message, and no override_ind is set on the
            // result.
            if ((bool)(lb_validated == false)) {
                lstr_dataoverride.ws_status = ll_count;
                lstr_dataoverride.ws_message = ls_extended_txt;
            }
            else {
                // The single slot receives the one selected column, oride_ind.
                IPBValue[] lv_select_values = new IPBValue[]{ls_overrd};
                // service, request and func are bound in that order into the three WHERE
                // conditions between the text fragments. The order must match service_code,
                // request_code and function_code.
                PBSQL.Select(PBSession.CurrentSession.rtthis , new DBStatement(new DBStatement(new string[]{
                    "select oride_ind "
                    + "    from sr_request_fncts"
                    + "    where service_code = "
                    , "    and request_code = "
                    , "    and function_code = "
                    , " "}, 
                     new IPBValue[]{service,request,func}
                     ), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
                     new IPBValue[]{service,request,func}
                     , 
                     lv_select_values
                     , 
                    new PBDataType[]{PBDataType.String}
                    ,c__traveller.GetCurrentApplication().sqlca);
                // Copies the selected value out of the array into ls_overrd for the checks below.
                ls_overrd = (PBString)lv_select_values[0];
                // SQLCode 0 means a row was found. A missing row, which gives SQLCode 100, falls
                // to the else branch like any other nonzero result.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)) {
                    // A null or empty flag is treated as "N". A row with a blank oride_ind
                    // therefore reads as no override, while a missing row reads as "Y".
                    if (((bool)(PBSystemFunctions.IsNull((PBAny)ls_overrd)) || (bool)(ls_overrd == new PBString("")))) {
                        ls_overrd = "N";
                    }
                    lstr_dataoverride.override_ind = ls_overrd;
                }
                else {
                    // Any nonzero SQLCode, including no matching row, yields "Y" with status -1
                    // and the transaction's SQLErrText as the message.
                    lstr_dataoverride.override_ind = "Y";
                    lstr_dataoverride.ws_status = -1;
                    lstr_dataoverride.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                }
            }
            // The same "database" check on the login message as in the officer lookup. The
            // select's own outcome does not trigger the stop.
            ll_data_pos = PBSystemFunctions.Pos(ls_extended_txt,"database");
            if ((bool)(ll_data_pos != 0)) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            return lstr_dataoverride;
        }
    }
