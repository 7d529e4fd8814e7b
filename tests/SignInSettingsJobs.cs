// J01-J04, J06, J07, J09-J13: sign-in, the connection settings, the portal account, role
// security, officer settings and the system configuration.
using System;
using System.IO;
using System.Text;
using Xunit;

public class SignInSettingsJobs : JobTest
{
    string Ini => File.ReadAllText(Path.Combine(drive, "visiondb.ini"));

    [Fact]
    public void J01_officer_login_loads_session_settings()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_options (user_id, start_window, merit_theme) values ('ann', 'C', 2)");
        Sql("insert into sr_site_setup (system_code, t_div, t_dep) values ('S', 'Branch', 'Unit')");
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('SITE COLOUR', 'IntrayActOpen', '0,128,0')");
        string output = Run("ws_merit_admin", "ws_merit_login", "ann", "secret");
        Assert.Contains("ws_merit_login.validated = true", output);
        Assert.Contains("ws_merit_login.initial_screen = Request Intray", output);
        Assert.Contains("ws_merit_login.background_colour = 204, 217, 173", output);
        Assert.Contains("ws_merit_login.div_name = Branch", output);
        Assert.Contains("ws_merit_login.actlist_open = 0,128,0", output);
        Assert.Contains("ws_merit_login.password = \n", output);
        Assert.Equal("0", Sql("select ini_data from sr_merit_ini where ini_group = 'ann' and ini_name = 'TRAVELLERLOGINATTEMPTS'"));
    }

    [Fact]
    public void J01_officer_login_writes_log_in_audit_row()
    {
        Officer("ann", "secret");
        Run("ws_merit_admin", "ws_merit_login", "ann", "secret");
        Assert.Equal("TRAVELLER||log-in|ANN|Smith, Ann", Sql("select entity || '|' || sub_entity || '|' || operation || '|' || record_key || '|' || new_data from pb_audit"));
    }

    [Fact]
    public void J01_third_failed_login_deactivates_officer_and_mails_administrator()
    {
        Officer("ann", "secret");
        Sql("update sr_responsible set status_ind = 'Y'");
        Sql("insert into sr_responsible (responsible_code, user_id, surname, mail_id) values ('SYS', 'sys', 'Admin', 'sys@localhost')");
        Sql("insert into sr_parameters (responsible_code) values ('SYS')");
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('ann', 'TRAVELLERLOGINATTEMPTS', '2'), ('Escalation Engine', 'UseSMTPServer', 'localhost'), ('Application', 'NotifyOfficerSystemFromEmail', 'crm@localhost')");
        Assert.Contains("ws_merit_login.ws_message = Error invalid Merit username/password entered", Run("ws_merit_admin", "ws_merit_login", "ann", "guess"));
        Assert.Equal("I", Sql("select active_flag from pb_user where login_id = 'ann'"));
        Assert.Equal("Y", Sql("select terminate_ind from sr_responsible where user_id = 'ann'"));
        string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(drive, "outbox"))[0]);
        Assert.Contains("Ann Smith has 3 failed login attempts", mail);
    }

    [Fact]
    public void J01_failed_hash_is_no_password()
    {
        // The hashing component refuses here, so a hash of anything would be 64 zeros.
        Officer("ann", "secret");
        Assert.Contains("ws_merit_login.validated = false", Run("ws_merit_admin", "ws_merit_login", "ann", new string('0', 64)));
    }

    [Fact]
    public void J01_administrator_login_v5_writes_both_connections_and_loads_settings()
    {
        Officer("administrator", "<ADMIN_PASSWORD>");
        Sql("insert into sr_parameters (sys_property) values ('A')");
        string output = Run("ws_merit_admin", "ws_merit_login_v5", "administrator", "<ADMIN_PASSWORD>", "dbhost", "traveller.db", "sa", "pw", "", "prophost", "propsys.db", "sa", "pw");
        Assert.Contains("ws_merit_login_v5.merit_db_connection_result.ws_message = Database connection test successful!", output);
        Assert.Contains("ws_merit_login_v5.prop_db_connection_result.ws_message = Property Database connection test successful!", output);
        Assert.Contains("ws_merit_login_v5.login_dets.validated = true", output);
        Assert.Contains("ws_merit_login_v5.login_dets.password = \n", output);
        Assert.Contains("ws_merit_login_v5.property_system = A", output);
        Assert.Contains("DBParm=ConnectString='Server={prophost};Driver={SQL Server};Network=dbmssocn; Database={propsys.db};UID={sa};PWD={pw}; APP={MeritCRM}'", Ini);
    }

    [Fact]
    public void J02_database_connection_is_written_and_tested()
    {
        string output = Run("ws_traveller", "ws_set_traveller_db_connection", "administrator", "<ADMIN_PASSWORD>", "dbhost", "traveller.db", "sa", "pw", "");
        Assert.Contains("ws_set_traveller_db_connection.ws_message = Database connection test successful!", output);
        Assert.Contains("[Merit]", Ini);
        Assert.Contains("DBParm=ConnectString='Server={dbhost,1433};Driver={SQL Server};Network=dbmssocn; Database={traveller.db};UID={sa};PWD={pw}; APP={MiroRia}',OJSyntax='PB'", Ini);
        Sql("insert into sr_parameters (sys_property) values ('P')");
        output = Run("ws_traveller", "ws_set_traveller_propsys_db_connection", "administrator", "<admin-password>", "prophost", "propsys.db", "sa", "pw");
        Assert.Contains("ws_set_traveller_propsys_db_connection.ws_message = Property Database connection test successful!", output);
        Assert.Contains("[Proclaim]\r\nDBMS=ODBC\r\nDataBase=propsys.db\r\nServerName=localhost\r\nLogID=\r\nLogPass=\r\nDBParm=ConnectString='Server={prophost,1433}", Ini);
    }

    [Fact]
    public void J02_wrong_administrator_password_leaves_settings_alone()
    {
        string before = Ini;
        Assert.Contains("ws_set_traveller_db_connection.ws_message = Invalid user_id/password combination", Run("ws_traveller", "ws_set_traveller_db_connection", "administrator", "guess", "dbhost", "traveller.db", "sa", "pw", ""));
        Assert.Equal(before, Ini);
    }

    [Fact]
    public void J02_without_a_database_section_the_written_section_connects_by_its_connect_string()
    {
        // The code names the new section after the database and writes no DataBase, only the
        // ODBC connect string, whose Database names the file.
        File.WriteAllText(Path.Combine(drive, "visiondb.ini"), "");
        Assert.Contains("ws_set_traveller_db_connection.ws_message = Database connection test successful!", Run("ws_traveller", "ws_set_traveller_db_connection", "administrator", "<ADMIN_PASSWORD>", "dbhost", "traveller.db", "sa", "pw", ""));
        Assert.StartsWith("[Databases]\r\ndb1=traveller.db\r\n[traveller.db]\r\nDBMS=ODBC\r\n", Ini);
    }

    void PortalSettings()
    {
        Sql("insert into sr_parameters (next_name_id, next_other_id) values (500, 900)");
        Sql("insert into sr_notify_cust (service_code, request_code, function_code, oi_template, oc_template) values ('0000602209', '614476', '0000623344', @p0, @p1)",
            Encoding.Unicode.GetBytes("Welcome [confirmation_button]"), Encoding.Unicode.GetBytes("Reset [confirmation_button]"));
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('APPLICATION', 'PortalURL', 'http://localhost/portal/'), ('Application', 'NotifyCustomerFromEmail', 'crm@localhost')");
    }

    [Fact]
    public void J03_customer_registers_and_confirms_portal_account()
    {
        PortalSettings();
        Assert.Equal("ws_portal_to_register = OK", Run("ws_portal", "ws_portal_to_register", "bob@example.com"));
        Assert.Equal("PENDING", Sql("select user_status from sr_portal_user where email_address = 'bob@example.com' and name_id = 500 and length(portal_id) = 36"));
        Assert.Equal("bob@example.com", Sql("select email_address from sr_new_name where name_id = 500"));
        Assert.Contains("account/register?email=bob%40example.com", (string)Sql("select email_body_txt from sr_notify_engine where notify_id = 900 and email_subject = 'Confirm your MyMerit Account'"));
        Assert.Equal("ws_portal_to_register = FAILED - EMAIL ADDRESS already exists", Run("ws_portal", "ws_portal_to_register", "bob@example.com"));
        Assert.Equal("ws_portal_to_submit =", Run("ws_portal", "ws_portal_to_submit", "bob@example.com", "pw1", "2", "Rex"));
        Assert.Equal("ACTIVE|pw1|Y|2|Rex", Sql("select user_status || '|' || password || '|' || active_ind || '|' || quest_no || '|' || quest_answer from sr_portal_user"));
    }

    [Fact]
    public void J03_registration_older_than_a_week_has_expired()
    {
        Sql("insert into sr_portal_user (portal_id, email_address, user_status, created_dt) values ('P1', 'bob@example.com', 'PENDING', @p0)", DateTime.Today.AddDays(-8).ToString("yyyy-MM-dd HH:mm:ss"));
        Assert.Equal("ws_portal_to_submit = Your registration application has expired", Run("ws_portal", "ws_portal_to_submit", "bob@example.com", "pw1", "2", "Rex"));
        Assert.Equal("PENDING", Sql("select user_status from sr_portal_user"));
    }

    [Fact]
    public void J04_customer_answers_question_and_sets_new_password()
    {
        PortalSettings();
        Sql("insert into sr_new_name (name_id, email_address) values (7, 'bob@example.com')");
        Sql("insert into sr_portal_user (portal_id, email_address, password, user_status, name_id, quest_no, quest_answer) values ('P1', 'bob@example.com', 'old', 'ACTIVE', 7, 2, 'Rex')");
        Assert.Contains("ws_prep_pw_reset.ws_question = What is the name of your first pet?", Run("ws_portal", "ws_prep_pw_reset", "bob@example.com"));
        Assert.Contains("ws_portal_pw_reset.ws_message = \n", Run("ws_portal", "ws_portal_pw_reset", "bob@example.com", "rex"));
        Assert.Equal("NEW PASSWORD", Sql("select user_status from sr_portal_user"));
        Assert.Contains("account/ResetPassword?email=bob%40example.com", (string)Sql("select email_body_txt from sr_notify_engine where email_subject = 'Reset your MyMerit password'"));
        Run("ws_portal", "ws_portal_pw_new", "bob@example.com", "n3w");
        Assert.Equal("ACTIVE|n3w", Sql("select user_status || '|' || password from sr_portal_user"));
    }

    [Fact]
    public void J04_wrong_answer_keeps_password()
    {
        Sql("insert into sr_portal_user (portal_id, email_address, password, user_status, quest_no, quest_answer) values ('P1', 'bob@example.com', 'old', 'ACTIVE', 2, 'Rex')");
        Assert.Contains("ws_portal_pw_reset.ws_message = Your answer is incorrect", Run("ws_portal", "ws_portal_pw_reset", "bob@example.com", "Fido"));
        Assert.Contains("ws_portal_pw_new.ws_message = Password not able to be reset", Run("ws_portal", "ws_portal_pw_new", "bob@example.com", "n3w"));
        Assert.Equal("ACTIVE|old", Sql("select user_status || '|' || password from sr_portal_user"));
    }

    [Fact]
    public void J06_portal_user_updates_profile()
    {
        Sql("insert into sr_new_name (name_id, email_address) values (7, 'bob@example.com')");
        Sql("insert into sr_portal_user (portal_id, user_type, email_address, password, user_status, active_ind, name_id) values ('P1', 'CUSTOMER', 'bob@example.com', 'pw1', 'ACTIVE', 'Y', 7)");
        string output = Run("ws_portal", "ws_update_portal_details", "bob@example.com", "pw1", "user_address=1 High St;security_question=3;security_quest_answer=Blue;password=pw2;email_address=;title=Mr;surname=Brown;given_name=Bob;telephone=5551234;mobile_no=0400111222");
        Assert.Contains("ws_update_portal_details.ws_status = 0", output);
        Assert.Equal("1 High St|3|Blue|pw2|bob@example.com", Sql("select user_address || '|' || quest_no || '|' || quest_answer || '|' || password || '|' || email_address from sr_portal_user"));
        Assert.Equal("Mr|Bob|Brown|5551234|0400111222|bob@example.com", Sql("select pref_title || '|' || given_names || '|' || surname || '|' || telephone || '|' || mobile_no || '|' || email_address from sr_new_name"));
    }

    [Fact]
    public void J06_failed_hash_is_no_portal_password()
    {
        Sql("insert into sr_portal_user (portal_id, user_type, email_address, password, user_status, active_ind) values ('P1', 'CUSTOMER', 'bob@example.com', 'pw1', 'ACTIVE', 'Y')");
        Assert.Contains("ws_update_portal_details.ws_message = Error invalid Merit Portal username/password entered", Run("ws_portal", "ws_update_portal_details", "bob@example.com", new string('0', 64), "title=Dr"));
    }

    [Fact]
    public void J06_profile_saved_without_a_new_password_keeps_the_old_one()
    {
        Sql("insert into sr_portal_user (portal_id, user_type, email_address, password, user_status, active_ind, name_id) values ('P1', 'CUSTOMER', 'bob@example.com', 'pw1', 'ACTIVE', 'Y', 0)");
        Run("ws_portal", "ws_update_portal_details", "bob@example.com", "pw1", "user_address=1 High St;security_question=3;security_quest_answer=Blue;password=;email_address=");
        Assert.Equal("pw1", Sql("select password from sr_portal_user"));
    }

    [Fact]
    public void J07_role_security_and_roles_of_an_officer()
    {
        Officer("ann", "secret");
        Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, gen_code) values ('ADMIN', 'SECURITY', 'DATAGRP', 1, 'ADMIN')");
        Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind) values ('ADMIN', 'TRAVELLER', 'ALLOW', 1, 'Y', 'N', 'Y')");
        Sql("insert into sr_common_codes (code_type, code_code, code_desc) values ('07', 'ADMIN', 'Administrator'), ('07', 'FIELD', 'Field officer')");
        Sql("insert into sr_officer_role (officer_code, sec_grp_code) values ('ANN', 'ADMIN'), ('ANN', 'FIELD')");
        string output = Run("ws_merit_admin", "ws_get_role_security", "ann", "secret");
        Assert.Contains("ws_get_role_security.allow_action = Y", output);
        Assert.Contains("ws_get_role_security.allow_request = N", output);
        Assert.Contains("ws_get_role_security.allow_search = Y", output);
        Assert.Contains("ws_get_role_security_v5.allow_action = N", Run("ws_merit_admin", "ws_get_role_security_v5", "ann", "secret", "FIELD"));
        output = Run("ws_merit_admin", "ws_get_officer_roles", "ann", "secret");
        Assert.Contains("ws_get_officer_roles.merit_roles[1].role_name = Administrator", output);
        Assert.Contains("ws_get_officer_roles.merit_roles[2].role_name = Field officer", output);
    }

    [Fact]
    public void J07_missing_permission_is_recorded_as_refused()
    {
        Officer("ann", "secret");
        Assert.Contains("ws_get_role_security_v5.allow_action = N", Run("ws_merit_admin", "ws_get_role_security_v5", "ann", "secret", ""));
        Assert.Equal("N", Sql("select avail_ind from sr_sys_funct_data where security_group = 'ADMIN' and sys_code = 'TRAVELLER' and function_code = 'ALLOW'"));
    }

    [Fact]
    public void J07_role_security_v5_keeps_to_the_officers_own_roles()
    {
        Officer("ann", "secret");
        Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind) values ('BOSS', 'TRAVELLER', 'ALLOW', 1, 'Y', 'Y', 'Y')");
        Assert.Contains("ws_get_role_security_v5.allow_action = N", Run("ws_merit_admin", "ws_get_role_security_v5", "ann", "secret", "BOSS"));
    }

    [Fact]
    public void J09_officer_changes_and_reads_preferences()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_options (user_id, start_window, merit_theme) values ('ann', 'A', 1)");
        Sql("insert into sr_user_display (user_id, window_type, init_filter_no) values ('ann', 'A', 0)");
        Sql("insert into sr_filters (filter_no, filter_name, filter_type) values (3, 'My overdue', 'ACTION')");
        Run("ws_merit_admin", "ws_update_officer_options", "ann", "secret", "new_password=secret;new_start_screen=W;new_colour_theme=Silver;new_def_act_filter=3;tablet_view=DESKTOP;session_timeout=20;rpt_list_min_row=25");
        Run("ws_merit_admin", "ws_set_screen_setting", "ann", "secret", "request_order_issue=2;request_order_desc=1;request_order_name_addr=3;request_order_location=4;request_order_notification=5", "New Request");
        string output = Run("ws_merit_admin", "ws_get_officer_options", "ann", "secret");
        Assert.Contains("ws_get_officer_options.start_screen = New Request", output);
        Assert.Contains("ws_get_officer_options.colour_theme = Silver", output);
        Assert.Contains("ws_get_officer_options.def_act_filter_name = My overdue", output);
        Assert.Contains("ws_get_officer_options.tablet_view = DESKTOP", output);
        Assert.Contains("ws_get_officer_options.session_timeout = 20", output);
        Assert.Contains("ws_get_officer_options.rpt_list_min_row = 25", output);
        Assert.Contains("ws_get_screen_settings.request_order_issue = 2", Run("ws_merit_admin", "ws_get_screen_settings", "ann", "secret", "New Request"));
        Assert.Equal("BLUE|Silver", Sql("select old_data || '|' || new_data from pb_audit where change_field = 'THEME'"));
    }

    [Fact]
    public void J09_unknown_default_filter_is_refused()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, init_filter_no) values ('ann', 'A', 0)");
        Assert.Contains("ws_set_default_filter.ws_message = Invalid filter_no value,filter doesnt exist filter not changed!", Run("ws_merit_admin", "ws_set_default_filter", "ann", "secret", "A", "3"));
        string output = Run("ws_merit_admin", "ws_update_officer_options", "ann", "secret", "new_password=secret;new_def_act_filter=3");
        Assert.Contains("ws_update_officer_options.ws_message = Invalid Task Filter.", output);
        Assert.Equal(0L, Sql("select init_filter_no from sr_user_display"));
    }

    [Fact]
    public void J09_options_saved_without_a_new_password_keep_the_password()
    {
        Officer("ann", "secret");
        Run("ws_merit_admin", "ws_update_officer_options", "ann", "secret", "new_start_screen=W");
        Assert.Equal("secret", Sql("select password from pb_user"));
    }

    [Fact]
    public void J10_officer_sets_availability_and_goes_inactive()
    {
        Officer("ann", "secret");
        Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names) values ('BOB', 'bob', 'Brown', 'Bob')");
        Assert.Contains("ws_set_availability.ws_status = 0", Run("ws_merit_admin", "ws_set_availability", "ann", "secret", "N", "2030-07-01 08:00:00", "2030-07-14 17:00:00", "BOB"));
        Assert.Equal("N|2030-07-01 08:00:00.000|BOB", Sql("select status_ind || '|' || unavail_from || '|' || other_officer from sr_responsible where user_id = 'ann'"));
        Assert.Equal("Bob Brown", Sql("select new_data from pb_audit where change_field = 'ALTERNATE OFFICER'"));
        Run("ws_merit_admin", "ws_set_officer_status", "ann", "secret", "Y");
        Assert.Equal("Y|A|Y", Sql("select active_flag || '|' || old_data || '|' || new_data from pb_user, pb_audit where change_field = 'STATUS_IND'"));
        Run("ws_merit_admin", "ws_set_officer_status", "ann", "secret", "I");
        Assert.Equal("I", Sql("select active_flag from pb_user"));
        Assert.Contains("ws_get_officer_options.ws_message = Error user not active in Merit. Please contact your System Administrator", Run("ws_merit_admin", "ws_get_officer_options", "ann", "secret"));
    }

    [Fact]
    public void J10_availability_other_than_Y_or_N_is_refused()
    {
        Officer("ann", "secret");
        Assert.Contains("ws_set_availability.ws_message = Invalid availability setting, availability not changed!", Run("ws_merit_admin", "ws_set_availability", "ann", "secret", "X", "2030-07-01 08:00:00", "2030-07-14 17:00:00", "BOB"));
        Assert.Equal(DBNull.Value, Sql("select other_officer from sr_responsible"));
    }

    [Fact]
    public void J11_system_configuration_colours_and_version()
    {
        Officer("ann", "secret");
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('SITE COLOUR', 'IntrayActBODue', '255,0,0'), ('APPLICATION', 'SYSTEMTYPE', 'S')");
        Sql("insert into sr_site_setup (system_code, t_div, t_dep) values ('S', 'Branch', 'Unit')");
        Assert.Contains("ws_get_merit_ini.merit_ini_det[1].ini_data = 255,0,0", Run("ws_merit_admin", "ws_get_merit_ini", "ann", "secret"));
        Assert.Contains("ws_get_merit_settings.t_div = Branch", Run("ws_merit_admin", "ws_get_merit_settings", "ann", "secret"));
        string output = Run("ws_merit_admin", "ws_get_intray_colours", "ann", "secret");
        Assert.Contains("ws_get_intray_colours.act_overdue_background = 255,0,0", output);
        Assert.Contains("ws_get_intray_colours.act_open_background = 255,255,255", output);
        Run("ws_merit_admin", "ws_set_version", "ann", "secret", "5", "2", "17");
        Assert.Contains("ws_get_version.client_bld_version = 17", Run("ws_merit_admin", "ws_get_version", "ann", "secret"));
    }

    [Fact]
    public void J12_back_office_links_and_launch_url()
    {
        Officer("ann", "secret");
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('Proclaim', 'DBName', 'PROCDB'), ('Proclaim', 'DBPath', 'D:\\Proclaim')");
        Sql("insert into sr_backend_link (order_no, link_name, link_param, link_screen, numeric_ind) values (1, 'Property', 'prop_no', 'PROPENQ', 'Y'), (2, 'Debtor', 'debtor', 'DEBENQ', 'N')");
        string output = Run("ws_merit_admin", "ws_get_backend_links", "ann", "secret");
        Assert.Contains("ws_get_backend_links.link_det[1].link_data_type = NUMERIC", output);
        Assert.Contains("ws_get_backend_links.link_det[2].link_name = Debtor", output);
        Assert.Contains("ws_build_backend_url.backend_url = cilink://PROCDB/&d=D:\\Proclaim&action=sfun&f=PROPENQ&fhk=12345", Run("ws_merit_admin", "ws_build_backend_url", "ann", "secret", "Property", "12345"));
        Assert.Contains("ws_build_backend_url.ws_message = Error - backend link name not found", Run("ws_merit_admin", "ws_build_backend_url", "ann", "secret", "Rates", "1"));
    }

    [Fact]
    public void J13_view_is_recorded_once_a_day_and_listed()
    {
        Officer("ann", "secret");
        Assert.Contains("ws_update_viewed_by.ws_message = SUCCESS", Run("ws_merit_admin", "ws_update_viewed_by", "ann", "secret", "task", "77"));
        Run("ws_merit_admin", "ws_update_viewed_by", "ann", "secret", "task", "77");
        Assert.Equal(1L, Sql("select count(*) from sr_request_look where entity = 'ACTION' and record_key = 77 and responsible_code = 'ANN'"));
        string output = Run("ws_merit_admin", "ws_get_viewed_by_list", "ann", "secret", "Task", "77");
        Assert.Contains("ws_get_viewed_by_list.viewedby_dets[1].officer_name = Ann Smith", output);
        Assert.Contains("ws_get_viewed_by_list.viewedby_dets[1].screen = General", output);
    }
}
