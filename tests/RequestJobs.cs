// J28 to J39: service requests (mandatory fields, create, clone, search, in-tray, details, remarks,
// comments, attachments, edit, customers and addresses on a request).
using System.IO;
using System.Linq;
using Xunit;

public class RequestJobs : JobTest
{
    const string Input = "service_type=GEN;request_type=RUB;function_type=COL;centre=HO;request_description=Bin not emptied;refer_no=R1";

    /// <summary>An officer and the set-up a General/Rubbish/Collection request needs: the counters,
    /// the codes, and a one-step workflow (an INSP action for the officer).</summary>
    public RequestJobs()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_parameters (next_request_id, next_action_id, next_name_id, next_address_id, next_other_id, priority_code, sys_property, wb_ntype, wb_atype, wb_ltype, dbms_type) values (100, 500, 200, 300, 900, 'N', 'N', 'CUST', 'HOME', 'LOC', 'S');
insert into sr_service_types (service_code, service_name, active_ind) values ('GEN', 'General', 'Y');
insert into sr_request_types (service_code, request_code, request_name, active_ind, need_function, responsible_code, normal_response, priority_code, profile_ind, count_only) values ('GEN', 'RUB', 'Rubbish', 'Y', 'N', 'ANN', 5, 'N', 'Y', 'N');
insert into sr_request_fncts (service_code, request_code, function_code, function_name, active_ind, oride_ind, responsible_code, normal_response) values ('GEN', 'RUB', 'COL', 'Collection', 'Y', 'N', 'ANN', 5);
insert into sr_centre_type (centre_code, centre_name) values ('HO', 'Head Office');
insert into sr_how_received (received_code, received_name, active_ind) values ('PHONE', 'Phone', 'Y');
insert into sr_priority_codes (priority_code, priority_name) values ('N', 'Normal');
insert into sr_name_type (name_type, type_desc) values ('CUST', 'Customer');
insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, trigger_priority, assign_code, responsible_code, response_days, response_hrs, action_format, comments) values ('GEN', 'RUB', '', 1, 0, '', 'INSP', 'ANN', 2, 0, 'D', 'Inspect the site');
insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('GEN', 'RUB', '', 'INSP', 'Inspect', 'Y');");
    }

    string Create() => Run("ws_merit_request", "ws_create_request", "ann", "secret", Input);

    [Fact]
    public void J28_mandatory_fields_come_from_field_rules_then_highlights()
    {
        Sql(@"update sr_request_types set need_provider = 'C', need_function = 'Y';
insert into sr_req_fields (service_code, request_code, function_code, field_01, field_05, field_13) values ('GEN', 'RUB', '', 'M', '', 'N');
insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('APPLICATION', 'HIGHLIGHTS', 'NNNNMNNNNNNNM');");
        string result = Run("ws_merit_request", "ws_check_request_mandatory_fields", "ann", "secret", "GEN", "RUB", "");
        Assert.Contains(".surname = Y", result);
        Assert.Contains(".telephone = Y", result);
        Assert.Contains(".request_description = N", result);
        Assert.Contains(".customer_address = Y", result);
        Assert.Contains(".need_function = Y", result);
    }

    [Fact]
    public void J28_unknown_function_takes_the_address_rules_of_its_request_type()
    {
        Sql("update sr_request_types set need_provider = 'C'");
        Assert.Contains("ws_get_srf_chk.customer_address = Y", Run("ws_merit_admin", "ws_get_srf_chk", "ann", "secret", "GEN", "RUB", "XYZ"));
    }

    [Fact]
    public void J28_function_without_its_own_row_takes_the_request_types_provider_flags()
    {
        Sql("update sr_request_types set need_provider = 'C'");
        Assert.Contains(".customer_address = Y", Run("ws_merit_request", "ws_check_request_mandatory_fields", "ann", "secret", "GEN", "RUB", "SKIP"));
    }

    [Fact]
    public void J29_create_request_takes_next_number_and_starts_its_workflow()
    {
        string result = Create();
        Assert.Contains("ws_create_request.ws_status = 0", result);
        Assert.Contains("ws_create_request.request_id = 100", result);
        Assert.Equal(101L, Sql("select next_request_id from sr_parameters"));
        Assert.Equal("GEN|RUB|COL|HO|PHONE|ANN|R1|OPEN", Sql("select service_code||'|'||request_code||'|'||function_code||'|'||centre_code||'|'||received_code||'|'||received_by||'|'||refer_no||'|'||status_code from sr_requests where request_id = 100"));
        Assert.Equal("Bin not emptied", Sql("select part_text from sr_req_det_texts where request_id = 100"));
        Assert.Equal("500|INSP|ANN", Sql("select action_id||'|'||reason_assigned||'|'||responsible_code from sr_assigned_to where request_id = 100"));
        // No due date given: the booking date is the calculated one (5 days' response), not 1900-01-01
        Assert.Equal(5L, Sql("select cast(julianday(booked_date) - julianday(request_date) as integer) from sr_requests where request_id = 100"));
    }

    [Fact]
    public void J29_responsible_officer_is_mailed_when_the_request_type_says_so()
    {
        Sql("update sr_request_types set mail_notify = 'Y'; update sr_responsible set mail_id = 'ann@example.org'; update sr_parameters set profile_name = 'localhost', responsible_code = 'ANN'");
        Create();
        string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(drive, "outbox")).Single());
        Assert.Contains("To: ann@example.org", mail);
        Assert.Contains("Subject: Merit Notification (100) You are responsible for this Request", mail);
        Assert.Equal("F|ANN", Sql("select log_type||'|'||responsible_code from sr_escalate_log where request_id = 100"));
    }

    [Fact]
    public void J29_responsibility_mail_goes_to_the_officer_who_takes_over()
    {
        Sql(@"update sr_request_types set mail_notify = 'Y', responsible_code = 'CAT'; update sr_request_fncts set responsible_code = 'CAT';
update sr_parameters set profile_name = 'localhost', responsible_code = 'ANN'; update sr_responsible set mail_id = 'ann@example.org';
insert into sr_responsible (responsible_code, user_id, surname, given_names, class_code, terminate_ind, other_officer, mail_id) values ('CAT', 'cat', 'Gray', 'Cat', 'OFF', 'Y', 'BOB', 'cat@example.org'), ('BOB', 'bob', 'Jones', 'Bob', 'OFF', 'N', null, 'bob@example.org');");
        Create();
        Assert.Equal("BOB", Sql("select responsible_code from sr_requests where request_id = 100"));
        Assert.Contains("To: bob@example.org", File.ReadAllText(Directory.GetFiles(Path.Combine(drive, "outbox")).Single()));
        Assert.Equal("F|BOB", Sql("select log_type||'|'||responsible_code from sr_escalate_log where request_id = 100"));
    }

    [Fact]
    public void J29_action_passes_along_delegates_whose_leave_has_begun()
    {
        // CAT and D1 to D5 are on leave since 2020 but still marked available; each hands on to the next, D6 is in
        Sql(@"update sr_req_profile set responsible_code = 'CAT'; update sr_parameters set responsible_code = 'ANN';
insert into sr_responsible (responsible_code, user_id, surname, class_code, terminate_ind, status_ind, unavail_from, other_officer) values
('CAT', 'cat', 'C', 'OFF', 'N', 'Y', '2020-01-01 00:00:00', 'D1'), ('D1', 'd1', 'D', 'OFF', 'N', 'Y', '2020-01-01 00:00:00', 'D2'), ('D2', 'd2', 'D', 'OFF', 'N', 'Y', '2020-01-01 00:00:00', 'D3'),
('D3', 'd3', 'D', 'OFF', 'N', 'Y', '2020-01-01 00:00:00', 'D4'), ('D4', 'd4', 'D', 'OFF', 'N', 'Y', '2020-01-01 00:00:00', 'D5'), ('D5', 'd5', 'D', 'OFF', 'N', 'Y', '2020-01-01 00:00:00', 'D6'), ('D6', 'd6', 'D', 'OFF', 'N', 'Y', null, null);");
        Create();
        Assert.Equal("D6", Sql("select responsible_code from sr_assigned_to where request_id = 100"));
    }

    [Fact]
    public void J29_count_only_request_is_completed_without_actions()
    {
        Sql("update sr_request_types set count_only = 'Y'");
        Assert.Contains("ws_create_request.count_only = Y", Create());
        Assert.Equal("COMPLETED|Y", Sql("select status_code||'|'||finalised_ind from sr_requests where request_id = 100"));
        Assert.Equal(0L, Sql("select count(*) from sr_assigned_to"));
    }

    [Fact]
    public void J29_unknown_centre_is_refused_and_no_number_is_used()
    {
        string result = Run("ws_merit_request", "ws_create_request", "ann", "secret", Input.Replace("centre=HO", "centre=XX"));
        Assert.Contains("ws_create_request.ws_message = CRM data validation/check failed - Invalid/Missing centre", result);
        Assert.Equal(100L, Sql("select next_request_id from sr_parameters"));
        Assert.Equal(0L, Sql("select count(*) from sr_requests"));
    }

    [Fact]
    public void J29_portal_property_service_creates_a_request_with_its_udfs()
    {
        Sql(@"insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id) values ('jo@home.net', 'pw1', 'Y', 'RESIDENT', 'P-JO');
insert into sr_portal_srf (trigger_type, service_code, request_code, function_code) values ('ADDPROPERTY', 'GEN', 'RUB', 'COL');
insert into sr_centre_type (centre_code, centre_name) values ('PORTAL', 'Portal');
insert into sr_how_received (received_code, received_name, active_ind) values ('PORTAL', 'Portal', 'Y');
insert into sr_responsible (responsible_code, user_id, surname, class_code, terminate_ind) values ('PORTAL', 'portal', 'Portal', 'OFF', 'N');
insert into sr_serv_udf (service_code, request_code, function_code, udf_no, order_no, udf_name, udf_type, active_ind, act_level_ind) values ('GEN', '*ALL*', '*ALL*', 1, 1, 'Property Number', 'S', 'Y', 'N');");
        Assert.Contains("ws_add_new_portal_service.ws_message = 100", Run("ws_portal", "ws_add_new_portal_service", "jo@home.net", "pw1", "service_type=PROPERTY;rates_no=R-77"));
        Assert.Equal("R-77", Sql("select data_value from sr_req_udf where request_id = 100 and udf_no = 1"));
    }

    [Fact]
    public void J29_portal_service_that_cannot_be_created_is_reported_as_failed()
    {
        // no PORTAL centre, so the request fails its checks
        Sql(@"insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id) values ('jo@home.net', 'pw1', 'Y', 'RESIDENT', 'P-JO');
insert into sr_portal_srf (trigger_type, service_code, request_code, function_code) values ('ADDPROPERTY', 'GEN', 'RUB', 'COL');");
        string result = Run("ws_portal", "ws_add_new_portal_service", "jo@home.net", "pw1", "service_type=PROPERTY;rates_no=R-77");
        Assert.Contains("ws_add_new_portal_service.ws_status = -1", result);
        Assert.Contains("ws_add_new_portal_service.ws_message = CRM data validation/check failed - Invalid/Missing centre", result);
    }

    [Fact]
    public void J30_clone_makes_a_linked_copy_with_new_details()
    {
        Create();
        Assert.Contains("ws_clone_request.request_id = 101", Run("ws_merit_request", "ws_clone_request", "ann", "secret", "100", "GEN", "RUB", "COL", "R", "Second bin"));
        Assert.Equal("GEN|RUB|COL", Sql("select service_code||'|'||request_code||'|'||function_code from sr_requests where request_id = 101"));
        Assert.Equal("Second bin", Sql("select part_text from sr_req_det_texts where request_id = 101"));
        Assert.Equal(2L, Sql("select count(*) from sr_request_link where (request_id = 100 and link_id = 101) or (request_id = 101 and link_id = 100)"));
    }

    [Fact]
    public void J31_search_finds_the_request_by_service()
    {
        Create();
        string result = Run("ws_merit_request", "ws_request_search_v5", "ann", "secret", "service_code=GEN", "", "");
        Assert.Contains("request_search_dets[1].request_id = 100", result);
        Assert.Contains("request_search_dets[1].officer_code = ANN", result);
        Assert.DoesNotContain("request_search_dets[2]", result);
    }

    [Fact]
    public void J31_search_keeps_the_data_group_of_the_officers_own_roles()
    {
        Create();
        Officer("bob", "pw", "ROADS");
        Sql(@"insert into sr_sys_funct_data (security_group, sys_code, function_code, gen_code) values ('ROADS', 'SECURITY', 'DATAGRP', 'RD');
insert into sr_data_service (data_group, service_code, request_code) values ('RD', 'ROAD', 'POT');");
        Assert.DoesNotContain("request_search_dets[1]", Run("ws_merit_request", "ws_request_search_v5", "bob", "pw", "service_code=GEN", "", "ADMIN"));
    }

    [Fact]
    public void J32_intray_lists_the_officers_open_requests()
    {
        Create();
        Sql("insert into sr_filters (filter_no, filter_name, filter_data, filter_share, user_id) values (7, 'Mine', '||*rstew*|N||||||||||||||||||||N||', 'N', 'ann')");
        string result = Run("ws_merit_request", "ws_get_request_intray", "ann", "secret", "", "7");
        Assert.Contains("action_intray_det[1].request_id = 100", result);
        Assert.Contains("action_intray_det[1].request_description = Bin not emptied", result);
        Assert.DoesNotContain("action_intray_det[2]", result);
    }

    [Fact]
    public void J33_details_give_codes_names_and_description()
    {
        Create();
        string result = Run("ws_merit_request", "ws_get_request_details_sb", "ann", "secret", "100", "", "");
        Assert.Contains(".service_name = General", result);
        Assert.Contains(".function_name = Collection", result);
        Assert.Contains(".centre_name = Head Office", result);
        Assert.Contains(".officer_responsible_name = Ann Smith", result);
        Assert.Contains(".request_description = QmluIG5vdCBlbXB0aWVk", result);
    }

    [Fact]
    public void J34_remarks_list_the_request_comments()
    {
        Create();
        Sql("insert into sr_comments (key_id, key_code, key_class, key_date, key_time, key_type, responsible_code, comment_txt) values (901, '100', 'R', '2024-05-01', '2024-05-01 10:00:00', 'General', 'ANN', 'Rang back')");
        string result = Run("ws_merit_request", "ws_get_request_remarks", "ann", "secret", "100");
        Assert.Contains("req_remark_dets[1].note_type = Comment", result);
        Assert.Contains("req_remark_dets[1].comment = UmFuZyBiYWNr", result);
    }

    [Fact]
    public void J34_notes_keep_notifications_from_an_officer_outside_the_data_group()
    {
        Create();
        Officer("bob", "pw", "ROADS");
        Sql(@"insert into sr_sys_funct_data (security_group, sys_code, function_code, gen_code) values ('ROADS', 'SECURITY', 'DATAGRP', 'RD');
insert into sr_escalate_log (request_id, action_id, escalate_date, escalate_time, responsible_code, log_type, comments, sent_to) values (100, 0, '2024-05-01', '2024-05-01 10:00:00', 'ANN', 'N', 'Told the crew', 'crew');");
        Assert.Contains("note_type = Notification", Run("ws_merit_request", "ws_get_request_notes", "ann", "secret", "100"));
        Assert.DoesNotContain("note_type = Notification", Run("ws_merit_request", "ws_get_request_notes", "bob", "pw", "100"));
    }

    [Fact]
    public void J35_comment_is_stored_against_the_request()
    {
        Create();
        Assert.Equal("ws_add_req_comment = Success - Request comment successfully added to Request 100", Run("ws_merit_request", "ws_add_req_comment", "ann", "secret", "100", "Rang back", "N", "N"));
        Assert.Equal("900|R|General|ANN|Rang back", Sql("select key_id||'|'||key_class||'|'||key_type||'|'||responsible_code||'|'||comment_txt from sr_comments where key_code = '100'"));
    }

    [Fact]
    public void J35_portal_comment_and_note_become_actions_on_the_request()
    {
        Create();
        Sql(@"insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id) values ('jo@home.net', 'pw1', 'Y', 'RESIDENT', 'P-JO');
insert into sr_portal_srf (trigger_type, entry_type, active_ind, task_reqd, time_reqd) values ('COMMENT', 'T', 'Y', 'COMMENT', 2);");
        Assert.Contains("ws_add_portal_comment.ws_status = 0", Run("ws_portal", "ws_add_portal_comment", "jo@home.net", "pw1", "100", "Still not emptied"));
        Assert.Contains("ws_add_portal_request_notes.ws_message = 502", Run("ws_portal", "ws_add_portal_request_notes", "jo@home.net", "pw1", "request_id=100;comment=Tm90ZSBmcm9tIEpv"));
        Assert.Equal("501|COMMENT|ANN|N,502|COMMENT|ANN|N", Sql("select group_concat(action_id||'|'||reason_assigned||'|'||responsible_code||'|'||skip_time_taken) from sr_assigned_to where request_id = 100 and action_id > 500"));
        Assert.Equal("Note from Jo", Sql("select comment_txt from sr_comments where key_code = '502' and key_class = 'A'"));
    }

    [Fact]
    public void J35_note_to_the_task_officer_is_logged_against_the_task()
    {
        Create();
        Assert.Contains("ws_add_request_notes.ws_status = 0", Run("ws_merit_request", "ws_add_request_notes", "ann", "secret",
            "request_id=100;action_id=500;comment=Q2FsbGVkIGJhY2s=;note_type=NOTES;notify_to=ann@x.org;notify_name_type=A;notify_name_code=ANN;notify_name=Ann Smith;mobile_no= ;notify_attach= ;email_type=T"));
        Assert.Equal("A|500", Sql("select key_class||'|'||key_id from sr_event_det where event_type = 'Notify'"));
    }

    [Fact]
    public void J36_modified_comment_is_audited()
    {
        Create();
        Sql("insert into sr_comments (key_id, key_code, key_class, key_date, key_time, key_type, responsible_code, comment_txt) values (901, '100', 'R', '2024-05-01', '2024-05-01 10:00:00', 'General', 'ANN', 'Rang back')");
        Assert.Equal("ws_modify_delete_comments = SUCCESS", Run("ws_merit_request", "ws_modify_delete_comments", "ann", "secret", "MODIFY", "901", "R", "100", "Rang back twice"));
        Assert.Equal("Rang back twice", Sql("select comment_txt from sr_comments where key_id = 901"));
        Assert.Equal("Rang back|Rang back twice", Sql("select old_data||'|'||new_data from pb_audit where change_field = 'COMMENT DETAILS'"));
        Assert.Equal("Modify", Sql("select event_type from sr_event_det where key_id = 100"));
    }

    [Fact]
    public void J36_reassign_comment_cannot_be_deleted()
    {
        Sql("insert into sr_comments (key_id, key_code, key_class, key_date, key_time, key_type, responsible_code, comment_txt) values (901, '100', 'R', '2024-05-01', '2024-05-01 10:00:00', 'Reassign', 'ANN', 'Moved to Bob')");
        Assert.Equal("ws_modify_delete_comments = Error - Cannot DELETE Reasssign comments", Run("ws_merit_request", "ws_modify_delete_comments", "ann", "secret", "DELETE", "901", "R", "100", ""));
        Assert.Equal(1L, Sql("select count(*) from sr_comments"));
    }

    [Fact]
    public void J37_attached_file_is_recorded_and_listed()
    {
        Create();
        Assert.Equal("ws_attach_req_file =", Run("ws_traveller", "ws_attach_req_file", "ann", "secret", "100", @"c:\docs\bin.jpg", "Photo"));
        Assert.Equal("TRAVELLER|Photo|ANN", Sql("select note_code||'|'||note_desc||'|'||officer_code from sr_new_attach where request_id = 100"));
        Assert.Contains("req_remark_dets[1].file_name = bin.jpg", Run("ws_merit_request", "ws_get_request_attach_v5", "ann", "secret", "100"));
        // a file named without a folder keeps its name
        Sql("insert into sr_act_udf (action_id, udf_type, data_value) values (500, 'G', 'plan.pdf')");
        Assert.Contains("req_remark_dets[2].file_name = plan.pdf", Run("ws_merit_request", "ws_get_request_attach", "ann", "secret", "100"));
    }

    [Fact]
    public void J38_edited_reference_is_saved_and_audited()
    {
        Create();
        Assert.Equal("ws_modify_request_details = SUCCESS", Run("ws_merit_request", "ws_modify_request_details", "ann", "secret", "100", "GENERAL", "", "", "", "", "", "R2", "", ""));
        Assert.Equal("R2", Sql("select refer_no from sr_requests where request_id = 100"));
        Assert.Equal("R1|R2", Sql("select old_data||'|'||new_data from pb_audit where change_field = 'REFER NO'"));
    }

    [Fact]
    public void J39_customer_is_numbered_and_linked_to_the_request()
    {
        Create();
        Assert.Contains("ws_add_request_customer.ws_status = 0", Run("ws_merit_request", "ws_add_request_customer", "ann", "secret", "100", "surname=Jones;given_names=Bob;telephone=5550123", "CUST"));
        Assert.Equal("Jones|Bob|5550123", Sql("select surname||'|'||given_names||'|'||telephone from sr_new_name where name_id = 200"));
        Assert.Equal("CUST", Sql("select name_type from sr_req_names where request_id = 100 and name_id = 200"));
        Assert.Equal(201L, Sql("select next_name_id from sr_parameters"));
    }

    [Fact]
    public void J39_address_is_numbered_and_becomes_the_location()
    {
        Create();
        // one active address field; the name field is no address field
        Sql("insert into sr_gen_udf (udf_no, class_code, active_ind, order_no, udf_type) values (1, 'A', 'Y', 1, 'T'), (2, 'N', 'Y', 2, 'D')");
        Assert.Contains("ws_add_request_address.ws_status = 0", Run("ws_merit_request", "ws_add_request_address", "ann", "secret", "100", "house_number=12;street_name=High;street_type=ST;locality=Springfield;address_type_code=LOC"));
        Assert.Equal("1|A|1|T", Sql("select group_concat(udf_no||'|'||class_code||'|'||order_no||'|'||udf_type) from sr_data_udf where key_id = 300"));
        Assert.Equal("12|High|Springfield", Sql("select house_number||'|'||street_name||'|'||locality_name from sr_new_address where address_id = 300"));
        Assert.Equal("LOC", Sql("select address_type from sr_req_addrs where request_id = 100 and address_id = 300"));
        Assert.Equal(300L, Sql("select location_id from sr_requests where request_id = 100"));
    }

    [Fact]
    public void J33_customer_without_an_address_gets_no_other_customers_address()
    {
        Create();
        Sql(@"insert into sr_new_name (name_id, surname, given_names) values (200, 'Jones', 'Bob'), (201, 'White', 'Sue');
insert into sr_req_names (request_id, name_id, name_type) values (100, 200, 'CUST'), (100, 201, 'CUST');
insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (300, '12', 'High', 'St', 'Springfield');
insert into sr_req_addrs (request_id, address_id, address_type) values (100, 300, 'HOME');
insert into sr_name_addrs (name_id, address_id) values (200, 300);");
        string result = Run("ws_merit_request", "ws_get_request_details_sb", "ann", "secret", "100", "", "");
        Assert.Contains(".customer_name_det[1].address = 12 High St Springfield", result);
        Assert.Contains(".customer_name_det[2].full_name = Sue White", result);
        Assert.DoesNotContain(".customer_name_det[2].address = 12", result);
    }

    [Fact]
    public void J35_note_of_type_x_without_notify_attachments_is_stored()
    {
        Create();
        Assert.Contains("ws_add_request_notes.ws_message = Success - Request comment successfully added to Request 100", Run("ws_merit_request", "ws_add_request_notes", "ann", "secret",
            "request_id=100;action_id=500;comment=Q2FsbGVkIGJhY2s=;note_type=X;notify_to=ann@x.org;notify_name_type=A;notify_name_code=ANN;notify_name=Ann Smith;mobile_no= ;notify_attach= ;email_type=T"));
        Assert.Equal("500|A|Called back", Sql("select group_concat(key_code||'|'||key_class||'|'||comment_txt) from sr_comments"));
    }

    [Fact]
    public void J35_note_of_type_x_with_an_attachment_records_it_once()
    {
        Create();
        Assert.Contains("ws_add_request_notes.ws_status = 0", Run("ws_merit_request", "ws_add_request_notes", "ann", "secret",
            "request_id=100;comment=Q2FsbGVkIGJhY2s=;note_type=X;notify_to=ann@x.org;notify_name_type=A;notify_name_code=ANN;notify_name=Ann Smith;mobile_no= ;notify_attach= ;email_type=T;attachment=photo.jpg;attach_description=Photo"));
        Assert.Equal("photo.jpg|900", Sql("select group_concat(doc_name||'|'||comment_id) from sr_new_attach"));
    }

    [Fact]
    public void J39_name_change_without_a_counter_keeps_the_stored_counter()
    {
        Create();
        Sql("insert into sr_new_name (name_id, surname, given_names, name_ctr) values (200, 'Jones', 'Bob', 7)");
        Assert.Contains("ws_modify_name.ws_message = Success - Name updated", Run("ws_merit_request", "ws_modify_name", "ann", "secret", "100", "name_id=200;surname=Jones;given_names=Robert", "N"));
        Assert.Equal("Robert|7", Sql("select given_names||'|'||name_ctr from sr_new_name where name_id = 200"));
    }

    [Fact]
    public void J33_previous_action_without_a_known_reason_gets_no_earlier_reason_name()
    {
        Create();
        Sql(@"update sr_assigned_to set finalised_ind = 'Y' where action_id = 500;
insert into sr_assigned_to (request_id, action_id, responsible_code, reason_assigned, finalised_ind) values (100, 501, 'ANN', 'GONE', 'Y');");
        string result = Run("ws_merit_request", "ws_get_previous_actions", "ann", "secret", "100");
        Assert.Contains("action_dets[1].reason_assigned_name = Inspect", result);
        Assert.Contains("action_dets[2].action_id = 501", result);
        Assert.DoesNotContain("action_dets[2].reason_assigned_name = Inspect", result);
    }

    [Fact]
    public void J32_group_filter_lists_the_requests_of_every_officer_in_the_group()
    {
        Create();
        Create();
        Sql(@"insert into sr_responsible (responsible_code, user_id, surname, given_names, class_code, security_group, terminate_ind) values ('BOB', 'bob', 'Jones', 'Bob', 'OFF', 'ADMIN', 'N');
update sr_requests set responsible_code = 'BOB' where request_id = 101;
insert into sr_serv_offs (group_code, officer_code) values ('ROADS', 'ANN'), ('ROADS', 'BOB');
insert into sr_filters (filter_no, filter_name, filter_data, filter_share, group_code, user_id) values (7, 'Team', '||*rstew*|N||||||||||||||||||||N||', 'R', 'ROADS', 'ann')");
        string result = Run("ws_merit_request", "ws_get_request_intray_v5", "ann", "secret", "", "7", "", "1900-01-01", "1900-01-01", "");
        Assert.Contains("action_intray_det[1].request_id = 101", result);
        Assert.Contains("action_intray_det[2].request_id = 100", result);
    }

    [Fact]
    public void J29_web_template_request_with_an_unknown_category_fails()
    {
        string result = Run("ws_merit_request", "ws_create_web_temp_requests", "ann", "secret", "NOPE", "");
        Assert.Contains("ws_create_web_temp_requests.ws_status = -1", result);
        Assert.Contains("ws_create_web_temp_requests.ws_message = Create failed: Invalid Category provided", result);
    }

    [Fact]
    public void J32_intray_row_with_an_unknown_centre_shows_no_centre_name()
    {
        Create();
        Create();
        Sql(@"update sr_requests set centre_code = 'ZZ' where request_id = 100;
insert into sr_filters (filter_no, filter_name, filter_data, filter_share, user_id) values (7, 'Mine', '||*rstew*|N||||||||||||||||||||N||', 'N', 'ann')");
        string result = Run("ws_merit_request", "ws_get_request_intray", "ann", "secret", "", "7");
        Assert.Contains("action_intray_det[1].request_id = 101", result);
        Assert.Contains("action_intray_det[1].centre_name = Head Office", result);
        Assert.Contains("action_intray_det[2].request_id = 100", result);
        Assert.Contains("action_intray_det[2].centre_name = \n", result.Replace("\r", "") + "\n");
    }

    [Fact]
    public void J35_portal_comment_that_cannot_become_a_task_says_why()
    {
        Create();
        Sql(@"insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id) values ('jo@home.net', 'pw1', 'Y', 'RESIDENT', 'P-JO');
insert into sr_portal_srf (trigger_type, entry_type, active_ind, task_reqd, time_reqd) values ('COMMENT', 'T', 'Y', 'COMMENT', 2);
update sr_responsible set terminate_ind = 'Y' where responsible_code = 'ANN';");
        string result = Run("ws_portal", "ws_add_portal_comment", "jo@home.net", "pw1", "100", "Still not emptied");
        Assert.Contains("ws_add_portal_comment.ws_status = -1", result);
        Assert.Contains("ws_add_portal_comment.ws_message = Officer not available", result);
    }

    [Fact]
    public void J35_portal_note_of_type_X_is_stored_on_the_request()
    {
        Create();
        Sql(@"insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id) values ('jo@home.net', 'pw1', 'Y', 'RESIDENT', 'P-JO');
insert into sr_portal_srf (trigger_type, entry_type, active_ind, task_reqd, time_reqd) values ('COMMENT', 'T', 'Y', 'COMMENT', 2);");
        string result = Run("ws_portal", "ws_add_portal_request_notes", "jo@home.net", "pw1",
            "request_id=100;comment=Tm90ZSBmcm9tIEpv;note_type=X;notify_to= ;notify_name_type= ;notify_name_code= ;notify_name= ;mobile_no= ;notify_attach= ;email_type=T");
        Assert.Contains("ws_add_portal_request_notes.ws_status = 0", result);
        Assert.Contains("ws_add_portal_request_notes.ws_message = Success - Request comment successfully added to Request 100", result);
        Assert.Equal("501|A|Note from Jo", Sql("select group_concat(key_code||'|'||key_class||'|'||comment_txt) from sr_comments"));
    }

    [Fact]
    public void J35_portal_note_that_cannot_become_a_task_says_why()
    {
        Create();
        Sql(@"insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id) values ('jo@home.net', 'pw1', 'Y', 'RESIDENT', 'P-JO');
insert into sr_portal_srf (trigger_type, entry_type, active_ind, task_reqd, time_reqd) values ('COMMENT', 'T', 'Y', 'COMMENT', 2);
update sr_responsible set terminate_ind = 'Y' where responsible_code = 'ANN';");
        string result = Run("ws_portal", "ws_add_portal_request_notes", "jo@home.net", "pw1", "request_id=100;comment=Tm90ZSBmcm9tIEpv");
        Assert.Contains("ws_add_portal_request_notes.ws_status = -1", result);
        Assert.Contains("ws_add_portal_request_notes.ws_message = Officer not available", result);
    }

    [Fact]
    public void J39_customer_matching_an_existing_name_is_linked_with_that_number()
    {
        Create();
        Run("ws_merit_request", "ws_add_request_customer", "ann", "secret", "100", "surname=Jones;given_names=Bob;telephone=5550123", "CUST");
        Run("ws_merit_request", "ws_create_request", "ann", "secret", Input);
        Assert.Contains("ws_add_request_customer.ws_status = 0", Run("ws_merit_request", "ws_add_request_customer", "ann", "secret", "101", "surname=Jones;given_names=Bob;telephone=5550123", "CUST"));
        Assert.Equal("CUST", Sql("select name_type from sr_req_names where request_id = 101 and name_id = 200"));
        Assert.Equal(201L, Sql("select next_name_id from sr_parameters"));
    }
}
