/*
 * Returns the list of officers a web caller may pick from, after checking the supplied user id and
 * password. A failed login copies the login status and message into an otherwise empty result. On
 * success, a second transaction is connected with sqlca's settings, and an ini switch picks one of
 * two paths. With AllAdhoc at N, the caller's own sr_responsible row and service groups are read,
 * and the result holds officers sharing any of those groups whose pb_user account is active, or
 * just the caller when they have no groups. Any other setting returns every officer not marked
 * terminated, and sqlca is disconnected at the end unless the login message mentions the database.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject {
    /// <summary>
    /// Takes the caller's credentials and returns a c__officers_list whose merit_officer_details
    /// array is filled from index 1 upward. On a failed login the list carries only ws_status and
    /// ws_message. One lnv_officer object is refilled for every accepted row and stored through
    /// PBClone.
    /// </summary>
    [PBFunction("ws_get_adhoc_officers", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__officers_list ws_get_adhoc_officers(PBString user_id, PBString password) {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_telephone = PBString.DefaultValue;
        PBString ls_supervisor_code = PBString.DefaultValue;
        PBString ls_user_id = PBString.DefaultValue;
        PBString ls_mail_id = PBString.DefaultValue;
        PBString ls_group_code = PBString.DefaultValue;
        PBString ls_status_ind = PBString.DefaultValue;
        PBString ls_other_officer = PBString.DefaultValue;
        PBString ls_terminate_ind = PBString.DefaultValue;
        PBString ls_fax_no = PBString.DefaultValue;
        PBString ls_provider_no = PBString.DefaultValue;
        PBString ls_comments = PBString.DefaultValue;
        PBString ls_profile_name = PBString.DefaultValue;
        PBString ls_profile_password = PBString.DefaultValue;
        PBString ls_mail_client_type = PBString.DefaultValue;
        PBString ls_calendar_code = PBString.DefaultValue;
        PBString ls_user_profile = PBString.DefaultValue;
        PBString ls_security_group = PBString.DefaultValue;
        PBString ls_case_mgr = PBString.DefaultValue;
        PBString ls_div_code = PBString.DefaultValue;
        PBString ls_dep_code = PBString.DefaultValue;
        PBString ls_def_printer = PBString.DefaultValue;
        PBString ls_mobile_no = PBString.DefaultValue;
        PBString ls_location = PBString.DefaultValue;
        PBString ls_officer_type = PBString.DefaultValue;
        PBString ls_level_no = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_active_flag = PBString.DefaultValue;
        PBString ls_all_adhoc = PBString.DefaultValue;
        PBString ls_serv_group = PBString.DefaultValue;
        // Holds the caller's service group codes, 1-based and grown one slot per fetched code. Its
        // UpperBound is the number of groups found, and zero leaves the group list empty.
        PBUnboundedStringArray ls_serv_groups = new PBUnboundedStringArray();
        PBString ls_group_list = PBString.DefaultValue;
        PBString ls_group_item = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        // Responsible code of the previously processed joined row. It is set to empty before the
        // loop, so the first row always counts as new.
        PBString ls_last_code = PBString.DefaultValue;
        PBString ls_own_code = PBString.DefaultValue;
        PBString ls_own_surname = PBString.DefaultValue;
        PBString ls_own_given_names = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // Second connection, used only for the pb_user active_flag lookups. It is connected after
        // a successful login and disconnected before the final sqlca check.
        PBTransaction ltr_user = null;
        c__officers_list lnv_officers = (c__officers_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officers_list));
        c__officer_details lnv_officer = (c__officer_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
        c__login_result lnv_login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor lc_groups = null;
        DBCursor lc_officers = null;
        DBCursor lc_all_officers = null;
        // Only validated, ws_status and ws_message are read from the login result.
        lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login.validated;
        ll_status = lnv_login.ws_status;
        ls_message = lnv_login.ws_message;
        // A failed login skips all database work, so the caller gets the login's own status and
        // message and an empty officer array.
        if ((bool) (lb_validated == new PBBoolean(false))) {
            lnv_officers.ws_status = ll_status;
            lnv_officers.ws_message = ls_message;
        } else {
            // The new transaction copies DBMS, Database, LogID, LogPass and DBParm from sqlca, so
            // it opens a separate connection with the same login and parameters.
            ltr_user = (PBTransaction) base.CreateInstance(typeof(PBTransaction));
            ltr_user.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            ltr_user.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            ltr_user.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            ltr_user.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            ltr_user.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            // Must run before any pb_user select below, since those selects use ltr_user rather
            // than sqlca.
            PBSQL.Start(PBSession.CurrentSession.rtthis, ltr_user, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // Reads the AllAdhoc key from the Application section, falling back to N when it is
            // unset. Only the exact value N selects the group-restricted path; any other string
            // lists all officers.
            ls_all_adhoc = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("AllAdhoc"), new PBString("N"));
            if ((bool) (ls_all_adhoc == new PBString("N"))) {
                // The ten slots line up by position with the ten columns of the select below, and
                // their values are copied back into the locals after the call. Adding a column
                // means growing this array, the output info and type arrays, and the copy-back
                // together.
                IPBValue[] lv_own = new IPBValue[10];
                lv_own[0] = ls_own_code;
                lv_own[1] = ls_own_surname;
                lv_own[2] = ls_own_given_names;
                lv_own[3] = ls_div_code;
                lv_own[4] = ls_dep_code;
                lv_own[5] = ls_status_ind;
                lv_own[6] = ls_terminate_ind;
                lv_own[7] = ls_mail_id;
                lv_own[8] = ls_supervisor_code;
                lv_own[9] = ls_security_group;
                // Finds the caller's row by comparing upper-cased user_id on both sides, so letter
                // case is ignored. It runs on sqlca, not ltr_user, so sqlca must already be
                // connected here. Mail, division, department, status, termination, supervisor and
                // security values land in locals that the officer loops later overwrite.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,surname,given_names,div_code,dep_code,status_ind,terminate_ind,mail_id,supervisor_code,security_group     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_own, new PBDataType[] {(PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType}, c__traveller.GetCurrentApplication().sqlca);
                ls_own_code = (PBString) lv_own[0];
                ls_own_surname = (PBString) lv_own[1];
                ls_own_given_names = (PBString) lv_own[2];
                ls_div_code = (PBString) lv_own[3];
                ls_dep_code = (PBString) lv_own[4];
                ls_status_ind = (PBString) lv_own[5];
                ls_terminate_ind = (PBString) lv_own[6];
                ls_mail_id = (PBString) lv_own[7];
                ls_supervisor_code = (PBString) lv_own[8];
                ls_security_group = (PBString) lv_own[9];
                // Cursor over the service groups the caller belongs to, keyed by the own code
                // fetched just above.
                lc_groups = new DBCursor("__DBVARPrefix_c2", new string[] {"select group_code from sr_serv_offs where officer_code = ", " "}, new IPBValue[] {ls_own_code}, c__traveller.GetCurrentApplication().sqlca);

                PBSQL.Open(PBSession.CurrentSession.rtthis, lc_groups);
                // Fetch-then-test loop: each pass fetches one group code and keeps it only when
                // sqlca.SQLCode is 0. The first non-zero code, whether end of data or an error,
                // drops that fetch and ends the loop.
                do {
                    IPBValue[] lv_group = new IPBValue[1];
                    lv_group[0] = ls_serv_group;
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_groups, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {(PBDataType) PBString.PBValueType}, lv_group);
                    ls_serv_group = (PBString) lv_group[0];
                    if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
                        ll_count++;
                        // ll_count starts at 0, so groups go to indices 1, 2, 3 and so on. Extend
                        // grows the array to ll_count before the store.
                        ls_serv_groups[ls_serv_groups.Extend((int) ll_count)] = ls_serv_group;
                    }
                } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0));
                PBSQL.Close(PBSession.CurrentSession.rtthis, lc_groups);
                // An empty list is the marker, tested below, that the caller has no service
                // groups.
                ls_group_list = new PBString("");
                if ((bool) (PBSystemFunctions.UpperBound((PBAny) ls_serv_groups) > (PBLong) new PBInt(0))) {
                    // ll_count is reused as the loop index here, so it ends one past the
                    // UpperBound. It must be reset before the officer loop counts with it again.
                    for (ll_count = (PBLong) new PBInt(1); (bool) (ll_count <= PBSystemFunctions.UpperBound((PBAny) ls_serv_groups)); ll_count += (PBLong) 1) {
                        ls_group_item = (PBString) ls_serv_groups[ll_count];
                        if ((object) ls_group_item != null && ls_group_item.Value != null) {
                            // Single quotes inside a group code are doubled because the codes are
                            // pasted into SQL text as quoted literals; for example, B'C becomes
                            // B''C.
                            ls_group_item = new PBString(ls_group_item.Value.Replace("'", "''"));
                        }
                        // The first item opens the list without a leading comma. With groups A and
                        // B'C the loop yields 'A','B''C', which the next step wraps as
                        // ('A','B''C').
                        if ((bool) (ll_count == (PBLong) new PBInt(1))) {
                            ls_group_list = new PBString("'") + ls_group_item + new PBString("'");
                        } else {
                            ls_group_list += new PBString(",'") + ls_group_item + new PBString("'");
                        }
                    }
                    // The parentheses let the list follow the in keyword of the dynamic query
                    // directly.
                    ls_group_list = new PBString("(") + ls_group_list + new PBString(")");
                }
                // A non-empty list means the caller has at least one group; otherwise only the
                // caller's own record is returned.
                if ((bool) (ls_group_list != new PBString(""))) {
                    // Resets the counter left one past the end by the list-building loop; from
                    // here it counts officers stored in the result.
                    ll_count = (PBLong) new PBInt(0);
                    ls_last_code = new PBString("");
                    // Built as text because the length of the group list varies. Joining on
                    // officer_code yields one row per officer per matching group, so an officer in
                    // two of the caller's groups arrives twice. Only rows with terminate_ind N are
                    // kept, sorted by surname and given names, and the 28 selected columns must
                    // stay in the order of the fetch slots below.
                    ls_sql = new PBString("select responsible_code, surname, given_names, telephone, supervisor_code, user_id, ") + new PBString("mail_id, sr_responsible.group_code, status_ind, other_officer, terminate_ind, fax_no, ") + new PBString("level_no, div_code, dep_code, def_printer, mobile_no, location, officer_type, ") + new PBString(" computer_point, comments, profile_name, profile_password, mail_client_type, ") + new PBString("calendar_code, user_profile, security_group, case_mgr ") + new PBString(" from sr_responsible, sr_serv_offs ") + new PBString(" where sr_responsible.responsible_code = sr_serv_offs.officer_code ") + new PBString(" and sr_responsible.terminate_ind = 'N' ") + new PBString(" and sr_serv_offs.group_code in ") + ls_group_list + new PBString(" order by sr_responsible.surname, sr_responsible.given_names ");
                    lc_officers = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
                    // Prepare binds the text to sqlsa on sqlca, and the cursor declared on sqlsa
                    // is then opened from it. The order declare, prepare, open is required.
                    PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);

                    // Opened dynamically with no input parameters, since the group values are
                    // already inside the SQL text.
                    PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_officers, new DBStatement("__DBVARPrefix_c3"), null);
                    // Same fetch-then-test pattern as the group loop; it ends when sqlca.SQLCode
                    // stops being 0.
                    do {
                        // Slot positions follow the select list, not the declaration order of the
                        // locals: slot 12 is level_no, and slot 19, computer_point, lands in
                        // ls_provider_no.
                        IPBValue[] lv_officer = new IPBValue[28];
                        lv_officer[0] = ls_responsible_code;
                        lv_officer[1] = ls_surname;
                        lv_officer[2] = ls_given_names;
                        lv_officer[3] = ls_telephone;
                        lv_officer[4] = ls_supervisor_code;
                        lv_officer[5] = ls_user_id;
                        lv_officer[6] = ls_mail_id;
                        lv_officer[7] = ls_group_code;
                        lv_officer[8] = ls_status_ind;
                        lv_officer[9] = ls_other_officer;
                        lv_officer[10] = ls_terminate_ind;
                        lv_officer[11] = ls_fax_no;
                        lv_officer[12] = ls_level_no;
                        lv_officer[13] = ls_div_code;
                        lv_officer[14] = ls_dep_code;
                        lv_officer[15] = ls_def_printer;
                        lv_officer[16] = ls_mobile_no;
                        lv_officer[17] = ls_location;
                        lv_officer[18] = ls_officer_type;
                        lv_officer[19] = ls_provider_no;
                        lv_officer[20] = ls_comments;
                        lv_officer[21] = ls_profile_name;
                        lv_officer[22] = ls_profile_password;
                        lv_officer[23] = ls_mail_client_type;
                        lv_officer[24] = ls_calendar_code;
                        lv_officer[25] = ls_user_profile;
                        lv_officer[26] = ls_security_group;
                        lv_officer[27] = ls_case_mgr;
                        // Fetches the next row into the 28 slots. Every output is typed as a
                        // string, so a column such as level_no arrives as text.
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_officers, new DBStatement(new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
                            (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType,
                            (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType,
                            (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType,
                            (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType}, lv_officer);
                        ls_responsible_code = (PBString) lv_officer[0];
                        ls_surname = (PBString) lv_officer[1];
                        ls_given_names = (PBString) lv_officer[2];
                        ls_telephone = (PBString) lv_officer[3];
                        ls_supervisor_code = (PBString) lv_officer[4];
                        ls_user_id = (PBString) lv_officer[5];
                        ls_mail_id = (PBString) lv_officer[6];
                        ls_group_code = (PBString) lv_officer[7];
                        ls_status_ind = (PBString) lv_officer[8];
                        ls_other_officer = (PBString) lv_officer[9];
                        ls_terminate_ind = (PBString) lv_officer[10];
                        ls_fax_no = (PBString) lv_officer[11];
                        ls_level_no = (PBString) lv_officer[12];
                        ls_div_code = (PBString) lv_officer[13];
                        ls_dep_code = (PBString) lv_officer[14];
                        ls_def_printer = (PBString) lv_officer[15];
                        ls_mobile_no = (PBString) lv_officer[16];
                        ls_location = (PBString) lv_officer[17];
                        ls_officer_type = (PBString) lv_officer[18];
                        ls_provider_no = (PBString) lv_officer[19];
                        ls_comments = (PBString) lv_officer[20];
                        ls_profile_name = (PBString) lv_officer[21];
                        ls_profile_password = (PBString) lv_officer[22];
                        ls_mail_client_type = (PBString) lv_officer[23];
                        ls_calendar_code = (PBString) lv_officer[24];
                        ls_user_profile = (PBString) lv_officer[25];
                        ls_security_group = (PBString) lv_officer[26];
                        ls_case_mgr = (PBString) lv_officer[27];
                        // Rows are processed only after a successful fetch, so the final
                        // end-of-data fetch adds nothing.
                        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
                            // Only a row whose responsible code differs from the immediately
                            // preceding row's is processed. A repeated code that follows directly,
                            // from a second shared group, is skipped without another pb_user
                            // lookup.
                            if ((bool) (ls_last_code != ls_responsible_code)) {
                                IPBValue[] lv_active = new IPBValue[1];
                                lv_active[0] = ls_active_flag;
                                // Looks up the officer's pb_user account by user_id on ltr_user.
                                // Because it runs on that transaction, its result code goes to
                                // ltr_user and leaves alone the sqlca.SQLCode that the surrounding
                                // loop tests.
                                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select active_flag     from pb_user    where login_id = ", " "}, new IPBValue[] {ls_user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_user_id}, lv_active, new PBDataType[] {(PBDataType) PBString.PBValueType}, ltr_user);
                                ls_active_flag = (PBString) lv_active[0];
                                // Only an active_flag of exactly Y admits the officer. Any other
                                // value leaves the officer out and ll_count unchanged, so the
                                // result array has no gaps.
                                if ((bool) (ls_active_flag == new PBString("Y"))) {
                                    ll_count++;
                                    lnv_officer.responsible_code = ls_responsible_code;
                                    lnv_officer.surname = ls_surname;
                                    lnv_officer.given_names = ls_given_names;
                                    lnv_officer.telephone = ls_telephone;
                                    lnv_officer.supervisor_code = ls_supervisor_code;
                                    lnv_officer.user_id = ls_user_id;
                                    lnv_officer.mail_id = ls_mail_id;
                                    lnv_officer.group_code = ls_group_code;
                                    lnv_officer.status_ind = ls_status_ind;
                                    lnv_officer.other_officer = ls_other_officer;
                                    lnv_officer.terminate_ind = ls_terminate_ind;
                                    lnv_officer.fax_no = ls_fax_no;
                                    lnv_officer.level_no = ls_level_no;
                                    lnv_officer.div_code = ls_div_code;
                                    lnv_officer.dep_code = ls_dep_code;
                                    lnv_officer.default_printer = ls_def_printer;
                                    lnv_officer.mobile_no = ls_mobile_no;
                                    lnv_officer.location = ls_location;
                                    lnv_officer.officer_type = ls_officer_type;
                                    lnv_officer.provider_no = ls_provider_no;
                                    lnv_officer.comments = ls_comments;
                                    lnv_officer.profile_name = ls_profile_name;
                                    // The fetched profile password is not copied into the result;
                                    // an empty string is sent in its place.
                                    lnv_officer.profile_password = new PBString("");
                                    lnv_officer.mail_client_type = ls_mail_client_type;
                                    lnv_officer.calendar_code = ls_calendar_code;
                                    lnv_officer.user_profile = ls_user_profile;
                                    lnv_officer.security_group = ls_security_group;
                                    lnv_officer.case_mgr = ls_case_mgr;
                                    // ll_count was just incremented, so admitted officers fill
                                    // indices 1, 2, 3 in fetch order, which is by surname and then
                                    // given names.
                                    lnv_officers.merit_officer_details[lnv_officers.merit_officer_details.Extend((int) ll_count)] = PBSystemFunctions.PBClone(lnv_officer);
                                }
                                // Updated for every new code, active or not, so a directly
                                // repeated row of an inactive officer is skipped too.
                                ls_last_code = ls_responsible_code;
                            }
                        }
                    } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0));
                    // Frees the dynamic cursor on sqlca before ltr_user is stopped below.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, lc_officers);
                } else {
                    // With no groups, the result is just the caller, built from the own-row
                    // select. Only these nine fields are set; the rest keep the values lnv_officer
                    // had when it was created, since this path never filled it before.
                    lnv_officer.responsible_code = ls_own_code;
                    lnv_officer.surname = ls_own_surname;
                    lnv_officer.given_names = ls_own_given_names;
                    lnv_officer.mail_id = ls_mail_id;
                    lnv_officer.div_code = ls_div_code;
                    lnv_officer.dep_code = ls_dep_code;
                    lnv_officer.terminate_ind = ls_terminate_ind;
                    lnv_officer.status_ind = ls_status_ind;
                    lnv_officer.security_group = ls_security_group;
                    // Stored at index 1, so the array holds exactly one entry on this path.
                    lnv_officers.merit_officer_details[lnv_officers.merit_officer_details.Extend((int) new PBInt(1))] = PBSystemFunctions.PBClone(lnv_officer);
                }
            } else {
                // Lists every officer whose terminate_ind is not Y, sorted by name. In SQL a null
                // terminate_ind fails the <> test, so such rows are left out. Unlike the group
                // path, there is no pb_user active check and no duplicate skipping, because only
                // sr_responsible is read.
                lc_all_officers = new DBCursor("__DBVARPrefix_c1", new string[] {"select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr    from sr_responsible    where terminate_ind <> 'Y'    order by surname,given_names "}, null, c__traveller.GetCurrentApplication().sqlca);

                PBSQL.Open(PBSession.CurrentSession.rtthis, lc_all_officers);
                // Fetch-then-test loop over all officers. ll_count still holds its initial 0 here
                // because the group counting runs only on the other path, so entries start at
                // index 1.
                do {
                    IPBValue[] lv_all = new IPBValue[28];
                    lv_all[0] = ls_responsible_code;
                    lv_all[1] = ls_surname;
                    lv_all[2] = ls_given_names;
                    lv_all[3] = ls_telephone;
                    lv_all[4] = ls_supervisor_code;
                    lv_all[5] = ls_user_id;
                    lv_all[6] = ls_mail_id;
                    lv_all[7] = ls_group_code;
                    lv_all[8] = ls_status_ind;
                    lv_all[9] = ls_other_officer;
                    lv_all[10] = ls_terminate_ind;
                    lv_all[11] = ls_fax_no;
                    lv_all[12] = ls_level_no;
                    lv_all[13] = ls_div_code;
                    lv_all[14] = ls_dep_code;
                    lv_all[15] = ls_def_printer;
                    lv_all[16] = ls_mobile_no;
                    lv_all[17] = ls_location;
                    lv_all[18] = ls_officer_type;
                    lv_all[19] = ls_provider_no;
                    lv_all[20] = ls_comments;
                    lv_all[21] = ls_profile_name;
                    lv_all[22] = ls_profile_password;
                    lv_all[23] = ls_mail_client_type;
                    lv_all[24] = ls_calendar_code;
                    lv_all[25] = ls_user_profile;
                    lv_all[26] = ls_security_group;
                    lv_all[27] = ls_case_mgr;
                    // Same 28-slot string fetch as the group path. As there, slot 19,
                    // computer_point, goes into ls_provider_no.
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_all_officers, new DBStatement(new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
                        (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType,
                        (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType,
                        (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType,
                        (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType, (PBDataType) PBString.PBValueType}, lv_all);
                    ls_responsible_code = (PBString) lv_all[0];
                    ls_surname = (PBString) lv_all[1];
                    ls_given_names = (PBString) lv_all[2];
                    ls_telephone = (PBString) lv_all[3];
                    ls_supervisor_code = (PBString) lv_all[4];
                    ls_user_id = (PBString) lv_all[5];
                    ls_mail_id = (PBString) lv_all[6];
                    ls_group_code = (PBString) lv_all[7];
                    ls_status_ind = (PBString) lv_all[8];
                    ls_other_officer = (PBString) lv_all[9];
                    ls_terminate_ind = (PBString) lv_all[10];
                    ls_fax_no = (PBString) lv_all[11];
                    ls_level_no = (PBString) lv_all[12];
                    ls_div_code = (PBString) lv_all[13];
                    ls_dep_code = (PBString) lv_all[14];
                    ls_def_printer = (PBString) lv_all[15];
                    ls_mobile_no = (PBString) lv_all[16];
                    ls_location = (PBString) lv_all[17];
                    ls_officer_type = (PBString) lv_all[18];
                    ls_provider_no = (PBString) lv_all[19];
                    ls_comments = (PBString) lv_all[20];
                    ls_profile_name = (PBString) lv_all[21];
                    ls_profile_password = (PBString) lv_all[22];
                    ls_mail_client_type = (PBString) lv_all[23];
                    ls_calendar_code = (PBString) lv_all[24];
                    ls_user_profile = (PBString) lv_all[25];
                    ls_security_group = (PBString) lv_all[26];
                    ls_case_mgr = (PBString) lv_all[27];
                    // Each successful fetch adds one officer at the next index; the closing
                    // non-zero fetch adds nothing.
                    if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
                        ll_count++;
                        lnv_officer.responsible_code = ls_responsible_code;
                        lnv_officer.surname = ls_surname;
                        lnv_officer.given_names = ls_given_names;
                        lnv_officer.telephone = ls_telephone;
                        lnv_officer.supervisor_code = ls_supervisor_code;
                        lnv_officer.user_id = ls_user_id;
                        lnv_officer.mail_id = ls_mail_id;
                        lnv_officer.group_code = ls_group_code;
                        lnv_officer.status_ind = ls_status_ind;
                        lnv_officer.other_officer = ls_other_officer;
                        lnv_officer.terminate_ind = ls_terminate_ind;
                        lnv_officer.fax_no = ls_fax_no;
                        lnv_officer.level_no = ls_level_no;
                        lnv_officer.div_code = ls_div_code;
                        lnv_officer.dep_code = ls_dep_code;
                        lnv_officer.default_printer = ls_def_printer;
                        lnv_officer.mobile_no = ls_mobile_no;
                        lnv_officer.location = ls_location;
                        lnv_officer.officer_type = ls_officer_type;
                        lnv_officer.provider_no = ls_provider_no;
                        lnv_officer.comments = ls_comments;
                        lnv_officer.profile_name = ls_profile_name;
                        // As on the group path, the password is blanked rather than passed on.
                        lnv_officer.profile_password = new PBString("");
                        lnv_officer.mail_client_type = ls_mail_client_type;
                        lnv_officer.calendar_code = ls_calendar_code;
                        lnv_officer.user_profile = ls_user_profile;
                        lnv_officer.security_group = ls_security_group;
                        lnv_officer.case_mgr = ls_case_mgr;
                        lnv_officers.merit_officer_details[lnv_officers.merit_officer_details.Extend((int) ll_count)] = PBSystemFunctions.PBClone(lnv_officer);
                    }
                } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0));
                // Closed before ltr_user is stopped below.
                PBSQL.Close(PBSession.CurrentSession.rtthis, lc_all_officers);
            }
            // ltr_user is disconnected on every path that connected it, including the no-group
            // path, where it was never queried.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, ltr_user);
        }
        // Pos returns 0 when database does not occur in the login message. That message comes from
        // the login check on both success and failure.
        ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        if ((bool) (ll_pos == (PBLong) new PBInt(0))) {
            // Disconnects the shared sqlca unless the message mentions the database. This also
            // runs after a failed login.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // Returns the filled list, or after a failed login, the list carrying only the login
        // status and message.
        return lnv_officers;
    }

}
