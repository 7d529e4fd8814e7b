// J40 to J54: managing requests (reassign, recategorise, suspend/activate/reopen/delete, links,
// UDFs, web input, today's lists, bookings, annual allowance, history, audit, reports, workflow,
// notifications).
using Xunit;

public class RequestManagementJobs : JobTest
{
    /// <summary>Officer ann (password pw), service RD "Roads" with request type POT "Pothole", and
    /// request 1 of that type held by ann.</summary>
    void Roads()
    {
        Officer("ann", "pw");
        Sql(@"insert into sr_service_types (service_code, service_name, active_ind) values ('RD', 'Roads', 'A');
              insert into sr_request_types (service_code, request_code, request_name, need_function, active_ind, count_only) values ('RD', 'POT', 'Pothole', 'N', 'A', 'N');
              insert into sr_parameters (next_action_id, next_other_id, priority_code, wb_ltype, wb_atype) values (100, 500, 'P3', 'L', 'C');
              insert into sr_requests (request_id, responsible_code, received_by, service_code, request_code, function_code, status_code, request_date, finalised_ind, count_only)
                values (1, 'ANN', 'ANN', 'RD', 'POT', '', 'OPEN', '2026-01-10 00:00:00.000', 'N', 'N');");
    }

    void Bob() => Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, class_code, security_group, terminate_ind, mail_id) values ('BOB', 'bob', 'Jones', 'Bob', 'OFF', 'ADMIN', 'N', 'bob@council.example')");

    [Fact]
    public void J40_reassign_moves_request_and_records_it()
    {
        Roads();
        Bob();
        Assert.Contains("ws_reassign_request.ws_status = 0", Run("ws_merit_request", "ws_reassign_request", "ann", "pw", "1", "BOB"));
        Assert.Equal("BOB", Sql("select responsible_code from sr_requests where request_id = 1"));
        Assert.Equal("Reassigned from Ann Smith  to Bob Jones", Sql("select event_desc from sr_event_det where key_id = 1 and event_type = 'Reassign'"));
        Assert.Equal("Ann Smith|Bob Jones", Sql("select old_data || '|' || new_data from pb_audit where change_field = 'Responsible'"));
    }

    [Fact]
    public void J41_recategorise_archives_actions_and_starts_new_profile()
    {
        Roads();
        Sql(@"insert into sr_service_types (service_code, service_name, active_ind) values ('WS', 'Waste', 'A');
              insert into sr_request_types (service_code, request_code, request_name, need_function, active_ind, count_only) values ('WS', 'BIN', 'Bin', 'N', 'A', 'N');
              insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, responsible_code, response_days, on_input) values ('WS', 'BIN', '', 1, 'INSP', 'ANN', 2, 'Y');
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('WS', 'BIN', '', 'INSP', 'Inspect', 'A');
              insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind, position_no) values (10, 1, 'FIX', 'ANN', 'N', 1);");
        Assert.Contains(".ws_status = 0", Run("ws_merit_request", "ws_recategorise_request", "ann", "pw", "1", "WS", "BIN", "", "", "", "wrong bin"));
        Assert.Equal("WS/BIN", Sql("select service_code || '/' || request_code from sr_requests where request_id = 1"));
        Assert.Equal("INSP", Sql("select group_concat(reason_assigned) from sr_assigned_to where request_id = 1"));
        Assert.Equal("wrong bin", Sql("select comment_txt from sr_comments where key_type = 'Recategorised'"));
    }

    [Fact]
    public void J41_recategorise_keeps_the_requests_provider()
    {
        Roads();
        Sql(@"update sr_requests set provider_no = 'PRV1' where request_id = 1;
              update sr_parameters set default_prov = 'DEF';
              insert into sr_service_types (service_code, service_name, active_ind) values ('WS', 'Waste', 'A');
              insert into sr_request_types (service_code, request_code, request_name, need_function, active_ind, count_only) values ('WS', 'BIN', 'Bin', 'N', 'A', 'N');
              insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, responsible_code, response_days, on_input) values ('WS', 'BIN', '', 1, 'INSP', 'ANN', 2, 'Y');
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('WS', 'BIN', '', 'INSP', 'Inspect', 'A');");
        Assert.Contains(".ws_status = 0", Run("ws_merit_request", "ws_recategorise_request", "ann", "pw", "1", "WS", "BIN", "", "", "", "wrong bin"));
        Assert.Equal("PRV1", Sql("select provider_no from sr_requests where request_id = 1"));
    }

    [Fact]
    public void J41_request_type_without_profile_is_refused()
    {
        Roads();
        Sql("insert into sr_request_types (service_code, request_code, request_name, need_function, active_ind, count_only) values ('RD', 'SIGN', 'Sign', 'N', 'A', 'N')");
        Assert.Contains("A Request must have at least one action before it can be saved.", Run("ws_merit_request", "ws_recategorise_request", "ann", "pw", "1", "RD", "SIGN", "", "", "", "x"));
        Assert.Equal("POT", Sql("select request_code from sr_requests where request_id = 1"));
    }

    [Fact]
    public void J42_suspend_then_activate_request()
    {
        Roads();
        Assert.Contains(".ws_status = 0", Run("ws_merit_request", "ws_suspend_request", "ann", "pw", "1", "2099-01-10 08:00:00", "2099-01-20 08:00:00", "on hold", "Y", "Y"));
        Assert.Equal("SUSPEND|SUSPENDED", Sql("select reason_assigned || '|' || status_code from sr_assigned_to where request_id = 1"));
        Assert.Contains("ws_status = -1\nws_suspend_request.ws_message = Warning - The date and time to activate this uspension overlaps an existing Suspension Record that will be triggered on 10-01-2099 09:30AM",
            Run("ws_merit_request", "ws_suspend_request", "ann", "pw", "1", "2099-01-15 09:30:00", "2099-01-25 08:00:00", "again", "Y", "Y").Replace("\r", ""));
        Assert.Equal("Y|Y", Sql("select group_concat(open_ind, '|') from sr_suspend_det where request_id = 1"));
        Assert.Contains("ws_activate_request.ws_message = SUCCESS", Run("ws_merit_request", "ws_activate_request", "ann", "pw", "1", "2099-01-12 09:00:00", "back", "Y"));
        Assert.Equal("N|N", Sql("select group_concat(open_ind, '|') from sr_suspend_det where request_id = 1"));
        Assert.Equal("ACTIVATED", Sql("select outcome_code from sr_assigned_to where request_id = 1"));
    }

    [Fact]
    public void J42_reopen_needs_an_open_action()
    {
        Roads();
        Sql(@"update sr_requests set finalised_ind = 'Y', status_code = 'CLOSED';
              insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind) values (10, 1, 'FIX', 'ANN', 'Y');");
        Assert.Equal("ws_reopen_request = Request must have an open action", Run("ws_merit_request", "ws_reopen_request", "ann", "pw", "1", "again", "N"));
        Sql("update sr_assigned_to set finalised_ind = 'N'");
        Assert.Equal("ws_reopen_request = SUCCESS", Run("ws_merit_request", "ws_reopen_request", "ann", "pw", "1", "again", "N"));
        Assert.Equal("N|OPEN", Sql("select finalised_ind || '|' || status_code from sr_requests"));
    }

    [Fact]
    public void J42_delete_removes_request_and_its_actions()
    {
        Roads();
        Sql(@"insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind) values (10, 1, 'FIX', 'ANN', 'N');
              insert into sr_request_fncts (service_code, request_code, function_code, function_name) values ('RD', 'POT', 'DEEP', 'Deep');
              update sr_requests set function_code = 'DEEP';");
        Assert.Equal("ws_delete_request = SUCCESS", Run("ws_merit_request", "ws_delete_request", "ann", "pw", "1", "duplicate", "N", "N"));
        Assert.Equal(0L, Sql("select count(*) from sr_requests"));
        Assert.Equal(0L, Sql("select count(*) from sr_assigned_to"));
        Assert.Equal("Roads Pothole Deep for Ann Smith Reason: duplicate", Sql("select old_data from pb_audit where operation = 'D'"));
    }

    [Fact]
    public void J43_link_requests_both_ways_and_refuse_a_second_link()
    {
        Roads();
        Sql("insert into sr_requests (request_id, service_code, request_code, status_code) values (2, 'RD', 'POT', 'OPEN')");
        Assert.Contains("ws_message = SUCCESS", Run("ws_merit_request", "ws_upd_request_links", "ann", "pw", "1", "2", "LINK", "same hole"));
        Assert.Equal("1>2,2>1", Sql("select group_concat(request_id || '>' || link_id) from sr_request_link"));
        Assert.Contains("request_links_dets[1].request_id = 2", Run("ws_merit_request", "ws_get_request_links", "ann", "pw", "1"));
        Assert.Contains("Request 1 and request 2 is already linked", Run("ws_merit_request", "ws_upd_request_links", "ann", "pw", "1", "2", "LINK", "again"));
    }

    [Fact]
    public void J44_request_udfs_show_stored_values()
    {
        Roads();
        Sql(@"insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind, position_no) values (10, 1, 'FIX', 'ANN', 'N', 1);
              insert into sr_serv_udf (service_code, request_code, function_code, udf_no, order_no, udf_name, udf_type, mandatory_ind, active_ind, act_level_ind, field_size, act_reqd_code)
                values ('RD', '*ALL*', '*ALL*', 1, 1, 'Depth', 'S', 'Y', 'Y', 'N', 10, null), ('RD', 'POT', '*ALL*', 3, 3, 'Crew', 'S', 'N', 'Y', 'Y', 10, 'FIX');
              insert into sr_req_udf (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (1, 1, 1, 'S', 'S', '5cm');
              insert into sr_act_udf (action_id, order_no, udf_no, act_level_ind, udf_type, data_value) values (10, 3, 3, 'R', 'S', 'Team B');");
        string result = Run("ws_merit_request", "ws_get_request_udfs_v5", "ann", "pw", "1");
        Assert.Contains("udf_dets[1].udf_data = 5cm", result);
        Assert.Contains("udf_dets[2].udf_action_id = 10", result);
        Assert.Contains("udf_dets[2].act_udfs[1].udf_data = Team B", result);
        Assert.Contains("udf_dets[1].udf_name = Depth:", Run("ws_merit_request", "ws_get_srf_udfs", "ann", "pw", "RD", "POT", "", "A"));
    }

    [Fact]
    public void J44_update_changes_stored_value_and_audits_it()
    {
        Roads();
        Sql("insert into sr_req_udf (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (1, 1, 1, 'S', 'S', '5cm')");
        Assert.Contains(".ws_status = 0", Run("ws_merit_request", "ws_update_req_udfs_v5", "ann", "pw", "1", "udf_dets=udf_number=1,udf_order=1,udf_level=S,udf_type=S,udf_name=Depth,udf_data=7cm"));
        Assert.Equal("7cm", Sql("select data_value from sr_req_udf where request_id = 1"));
        Assert.Equal("Depth|5cm|7cm", Sql("select change_field || '|' || old_data || '|' || new_data from pb_audit"));
        Assert.Equal("Modify UDF", Sql("select event_type from sr_event_det where key_id = 1"));
        foreach (string colour in new[] { "Blue", "Red" })
            Assert.Contains(".ws_status = 0", Run("ws_traveller", "ws_update_gen_udf", "ann", "pw", "NAME", "7", "udf_dets=udf_number=1,udf_order=1,udf_type=S,udf_name=Colour,udf_data=" + colour, "0"));
        Assert.Equal("Red", Sql("select data_value from sr_data_udf where key_id = 7 and class_code = 'N'"));
        Assert.Equal("Blue|Red", Sql("select old_data || '|' || new_data from pb_audit where change_field = 'Colour'"));
    }

    [Fact]
    public void J44_mandatory_check_reports_a_missing_field_after_a_filled_one()
    {
        Roads();
        Sql("insert into sr_req_udf (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (1, 1, 1, 'S', 'S', '5cm')");
        string fields = "udf_dets=udf_number=1,udf_order=1,udf_level=S,udf_type=S,udf_mandatory_ind=Y,udf_action_id=0|udf_number=2,udf_order=2,udf_level=S,udf_type=S,udf_mandatory_ind=Y,udf_action_id=0";
        Assert.Contains("ws_message = Failed Error - Mandatory Fields needs to be entered", Run("ws_merit_request", "ws_check_mandatory_udfs", "ann", "pw", "1", fields, "Final"));
    }

    [Fact]
    public void J45_web_input_is_listed_then_allocated_as_a_request()
    {
        Roads();
        Sql(@"insert into sr_web_input (request_id, inp_date, inp_time, ref_no, desc_issue, service_code, request_code, function_code, responsible_code, surname, given_names, house_no, street_name, type_name, locality_name, status_txt, received_code)
                values (7, '2026-01-05', '2026-01-05 09:30:00', 'WEB-42', 'Big pothole', 'RD', 'POT', '', 'ANN', 'Brown', 'Tom', '12', 'High', 'St', 'Town', 'NEW', 'W');
              insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, responsible_code, response_days, on_input) values ('RD', 'POT', '', 1, 'INSP', 'ANN', 2, 'Y');
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('RD', 'POT', '', 'INSP', 'Inspect', 'A');");
        string list = Run("ws_merit_request", "ws_get_web_input_list", "ann", "pw", "ALL");
        Assert.Contains("web_input_det[1].customer_address = 12 High St Town", list);
        Assert.Contains("web_input_det[1].srf_name = Roads - Pothole", list);
        Assert.Contains("ws_allocate_request.request_id = 7", Run("ws_merit_request", "ws_allocate_request", "ann", "pw", "7", "N", "N", "N", "N"));
        Assert.Equal(0L, Sql("select count(*) from sr_web_input"));
        Assert.Equal("RD|POT|OPEN|WEB-42", Sql("select service_code || '|' || request_code || '|' || status_code || '|' || refer_no from sr_requests where request_id = 7"));
        Assert.Equal("INSP", Sql("select reason_assigned from sr_assigned_to where request_id = 7"));
    }

    [Fact]
    public void J45_customer_without_email_has_the_notice_sent_to_the_officer()
    {
        Roads();
        Sql(@"update sr_responsible set mail_id = 'ann@council.example' where responsible_code = 'ANN';
              update sr_request_types set responsible_code = 'ANN';
              insert into sr_new_name (name_id, surname, given_names) values (5, 'Brown', 'Tom');
              insert into sr_web_input (request_id, inp_date, inp_time, desc_issue, service_code, request_code, function_code, responsible_code, surname, given_names, status_txt, received_code, notify_cust_ind, name_id)
                values (7, '2026-01-05', '2026-01-05 09:30:00', 'Big pothole', 'RD', 'POT', '', 'ANN', 'Brown', 'Tom', 'NEW', 'W', 'Y', 5);
              insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, responsible_code, response_days, on_input) values ('RD', 'POT', '', 1, 'INSP', 'ANN', 2, 'Y');
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('RD', 'POT', '', 'INSP', 'Inspect', 'A');");
        Assert.Contains("ws_allocate_request.request_id = 7", Run("ws_merit_request", "ws_allocate_request", "ann", "pw", "7", "N", "N", "N", "N"));
        Assert.Equal("ann@council.example", Sql("select email_to from sr_notify_engine where request_id = 7"));
    }

    [Fact]
    public void J45_updated_web_field_without_a_held_value_is_audited_from_empty()
    {
        Roads();
        Sql(@"insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue) values (7, 'RD', 'POT', '', 'Big pothole');
              insert into sr_web_hold_udfs (request_id, service_code, request_code, function_code, order_no, udf_level, udf_no, udf_type, data_value) values (7, 'RD', 'POT', '', 1, 'S', 1, 'S', '5cm');");
        Run("ws_merit_request", "ws_update_web_input", "ann", "pw", "7", "service_code=RD;request_code=POT;issue_desc=Big pothole;udf_dets=udf_number=1,udf_order=1,udf_level=S,udf_type=S,udf_name=Depth,udf_data=5cm|udf_number=2,udf_order=2,udf_level=S,udf_type=S,udf_name=Width,udf_data=1m");
        Assert.Equal("1m", Sql("select data_value from sr_web_inp_udfs where request_id = 7 and udf_no = 2"));
        Assert.Equal("|1m", Sql("select ifnull(old_data, '') || '|' || new_data from pb_audit where change_field = 'UDF-Width'"));
    }

    [Fact]
    public void J45_web_input_details_show_the_stored_udf_values()
    {
        Roads();
        Sql(@"insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue) values (7, 'RD', 'POT', '', 'Big pothole');
              insert into sr_serv_udf (service_code, request_code, function_code, udf_no, order_no, udf_name, udf_type, active_ind, act_level_ind) values ('RD', '*ALL*', '*ALL*', 1, 1, 'Depth', 'S', 'Y', 'N');
              insert into sr_web_inp_udfs (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (7, 1, 1, 'S', 'S', '5cm');");
        Assert.Contains("udf_dets.udf_dets[1].udf_data = 5cm", Run("ws_merit_request", "ws_get_web_input_summary", "ann", "pw", "7"));
        Assert.Contains("udf_dets.udf_dets[1].udf_data = 5cm", Run("ws_merit_request", "ws_get_webinput_v5", "ann", "pw", "7"));
    }

    [Fact]
    public void J45_web_input_attachments_come_back_with_their_content()
    {
        Roads();
        Sql(@"insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue) values (7, 'RD', 'POT', '', 'Big pothole');
              insert into sr_web_attach (request_id, file_id, filename, officer_code, attach_date, note_desc, attach_data) values (7, 3, 'plan.txt', 'ANN', '2026-01-05 09:30:00', 'Site plan', X'48656C6C6F');");
        Assert.Contains("attach_dets[1].file_name = 7_3_plan.txt", Run("ws_merit_request", "ws_get_web_input_attachments", "ann", "pw", "7"));
        Assert.Contains("web_attach.attach_dets[1].attach_content = SGVsbG8=", Run("ws_merit_request", "ws_get_webinput_v5", "ann", "pw", "7"));
    }

    [Fact]
    public void J45_empty_attachment_does_not_show_the_previous_files_content()
    {
        Roads();
        Sql(@"insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue) values (7, 'RD', 'POT', '', 'Big pothole');
              insert into sr_web_attach (request_id, file_id, filename, officer_code, attach_date, note_desc, attach_data) values
                (7, 3, 'plan.txt', 'ANN', '2026-01-05 09:30:00', 'Site plan', X'48656C6C6F'), (7, 4, 'empty.txt', 'ANN', '2026-01-05 09:31:00', 'Nothing', X'');");
        string result = Run("ws_merit_request", "ws_get_webinput_v5", "ann", "pw", "7");
        Assert.Contains("web_attach.attach_dets[1].attach_content = SGVsbG8=", result);
        Assert.DoesNotContain("web_attach.attach_dets[2].attach_content = SGVsbG8=", result);
    }

    [Fact]
    public void J46_requests_allocated_today_are_listed()
    {
        Roads();
        Sql(@"insert into sr_new_name (name_id, surname, given_names) values (5, 'Brown', 'Tom');
              insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (6, '12', 'High', 'St', 'Town');
              insert into sr_requests (request_id, received_by, service_code, request_code, status_code, request_date, name_id, location_id, count_only)
                values (2, 'ANN', 'RD', 'POT', 'OPEN', date('now', 'localtime') || ' 00:00:00.000', 5, 6, 'N');
              insert into sr_event_det (key_id, key_class, event_type, event_datetime) values (1, 'R', 'ALLOCATED', '2026-01-10 10:00:00'), (2, 'R', 'ALLOCATED', datetime('now', 'localtime'));");
        string result = Run("ws_merit_request", "ws_get_allocation_created", "ann", "pw");
        Assert.Contains("requests_created_dets[1].request_id = 2", result);
        Assert.Contains("requests_created_dets[1].customer_name = Tom Brown", result);
        Assert.Contains("requests_created_dets[1].location_address = 12 High St Town", result);
        Assert.DoesNotContain("requests_created_dets[2]", result);
    }

    [Fact]
    public void J47_booking_dates_count_bookings_and_stops()
    {
        Officer("ann", "pw");
        Sql(@"insert into sr_service_types (service_code, service_name, active_ind) values ('WS', 'Waste', 'A');
              insert into sr_request_types (service_code, request_code, request_name, active_ind, max_no, include_sat, include_sun, include_hols, include_shols) values ('WS', 'HW', 'Hard waste', 'A', 3, 'Y', 'Y', 'Y', 'Y');
              insert into sr_requests (request_id, service_code, request_code, status_code, booked_date) values
                (1, 'WS', 'HW', 'OPEN', '2099-03-02 00:00:00.000'), (2, 'WS', 'HW', 'OPEN', '2099-03-02 00:00:00.000'), (3, 'WS', 'HW', 'CANCELLED', '2099-03-02 00:00:00.000');");
        Assert.Contains("ws_message = Success - booking has stopped", Run("ws_merit_request", "ws_stop_start_booking", "ann", "pw", "WS", "HW", "", "2099-03-03", "STOP"));
        string result = Run("ws_merit_request", "ws_get_booking_dates", "ann", "pw", "WS", "HW", "", "", "2099-03-01 00:00:00");
        Assert.Contains("booking_dets[2].booking_date = 2099-03-02\nws_get_booking_dates.booking_dets[2].available_count = 1\nws_get_booking_dates.booking_dets[2].booked_count = 2", result.Replace("\r", ""));
        Assert.Contains("booking_dets[3].service_stopped = Stopped", result);
        Assert.Contains("booking_dets[4].available_count = 3", result);
        Sql("update sr_requests set provider_no = 'P1'; update sr_requests set function_code = '' where request_id = 2");   // '' as ws_create_request stores it
        string requests = Run("ws_merit_request", "ws_get_booking_requests", "ann", "pw", "WS", "HW", "", "", "P1", "2099-03-02 00:00:00");
        Assert.Contains("requests[2].request_id = 2", requests);
        Assert.DoesNotContain("requests[3]", requests);
    }

    [Fact]
    public void J47_a_stop_that_cannot_be_written_answers_the_database_error()
    {
        Officer("ann", "pw");
        Sql("drop table sr_stop_booking");   // the stop row can't be written
        Assert.Contains("ws_stop_start_booking.ws_status = -1", Run("ws_merit_request", "ws_stop_start_booking", "ann", "pw", "WS", "HW", "", "2099-03-03", "STOP"));
    }

    [Fact]
    public void J47_booking_days_ignore_suspensions_of_other_request_types()
    {
        Officer("ann", "pw");
        Sql(@"insert into sr_service_types (service_code, service_name, active_ind) values ('WS', 'Waste', 'A');
              insert into sr_request_types (service_code, request_code, request_name, active_ind, max_no, include_sat, include_sun, include_hols, include_shols) values ('WS', 'HW', 'Hard waste', 'A', 3, 'Y', 'Y', 'Y', 'Y');
              insert into sr_service_susp (service_code, request_code, function_code, from_date, to_date, comments) values ('WS', 'BIN', 'ALL', '2099-03-01 00:00:00.000', '2099-03-20 00:00:00.000', 'Bin truck off');");
        string result = Run("ws_merit_request", "ws_get_booking_details", "ann", "pw", "WS", "HW", "", "0", "12", "", "High", "St", "Town", "2099-03-01 00:00:00");
        Assert.Contains("booking_dets[1].available_count = 3", result);
        Assert.DoesNotContain("Suspended", result);
    }

    [Fact]
    public void J48_annual_allowance_counts_this_years_use()
    {
        Officer("ann", "pw");
        Sql(@"insert into sr_service_types (service_code, service_name, active_ind) values ('WS', 'Waste', 'A');
              insert into sr_request_types (service_code, request_code, request_name, active_ind, allow_no, allow_day, allow_mth) values ('WS', 'HW', 'Hard waste', 'Y', 3, 1, 1);
              insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (6, '12', 'High', 'St', 'Town');
              insert into sr_addr_allow (address_id, property_no, service_code, request_code, function_code, date_used, no_used) values
                (6, 'P6', 'WS', 'HW', '', strftime('%Y-01-02 00:00:00.000', 'now', 'localtime'), 1), (6, 'P6', 'WS', 'HW', '', '2020-05-05 00:00:00.000', 1);");
        string result = Run("ws_merit_request", "ws_get_annual_allowance", "ann", "pw", "6", "P6", "WS", "HW", "", "N");
        Assert.Contains("ws_get_annual_allowance.available_count = 2", result);
        Assert.Contains("ws_get_annual_allowance.address_details = 12 High St Town", result);
        Assert.DoesNotContain("allowance_history[2]", result);
    }

    [Fact]
    public void J49_address_history_lists_requests_at_the_address()
    {
        Roads();
        Sql(@"insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (6, '12', 'High', 'St', 'Town'), (7, '14', 'High', 'St', 'Town');
              insert into sr_requests (request_id, service_code, request_code, request_date, finalised_ind) values (2, 'RD', 'POT', '2026-02-02 00:00:00.000', 'N'), (3, 'RD', 'POT', '2026-02-03 00:00:00.000', 'N');
              insert into sr_req_addrs (request_id, address_id, address_type) values (1, 6, 'L'), (2, 6, 'L'), (3, 7, 'L');");
        string result = Run("ws_merit_request", "ws_get_address_history", "ann", "pw", "12", "", "High", "St", "Town");
        Assert.Contains("address_history_dets[1].request_id = 2", result);
        Assert.Contains("address_history_dets[1].service_name = Roads", result);
        Assert.Contains("address_history_dets[2].request_id = 1", result);
        Assert.DoesNotContain("address_history_dets[3]", result);
        // v5 with a window of months: requests dated in the window are listed
        Sql("update sr_merit_ini set ini_data = '600' where ini_name = 'HISTORYSEARCHOPENCLOSED'");   // stored at its default by the first search
        result = Run("ws_merit_request", "ws_get_address_history_v5", "ann", "pw", "12", "", "High", "St", "Town");
        Assert.Contains("ws_get_address_history_v5.request_open_close = Y", result);
        Assert.Contains("address_history_dets[1].request_id = 2", result);
    }

    [Fact]
    public void J49_address_history_with_a_window_of_months_lists_requests()
    {
        Roads();
        Sql(@"insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (6, '12', 'High', 'St', 'Town');
              insert into sr_req_addrs (request_id, address_id, address_type) values (1, 6, 'L');
              insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('APPLICATION', 'HISTORYSEARCHOPENCLOSED', '600');");
        Assert.Contains("address_history_dets[1].request_id = 1", Run("ws_merit_request", "ws_get_address_history", "ann", "pw", "12", "", "High", "St", "Town"));
    }

    [Fact]
    public void J50_audit_details_show_events_and_changes()
    {
        Roads();
        Bob();
        Run("ws_merit_request", "ws_reassign_request", "ann", "pw", "1", "BOB");
        Assert.Equal("ws_get_audit_count = 2", Run("ws_merit_request", "ws_get_audit_count", "ann", "pw", "1", "R"));
        string result = Run("ws_merit_request", "ws_get_audit_details", "ann", "pw", "1", "R");
        // the audit row and the event are written within the same millisecond or so: which comes first is not fixed
        Assert.Matches(@"audit_dets\[(\d)\]\.audit_officer = Ann Smith\nws_get_audit_details\.audit_dets\[\1\]\.audit_description = MODIFY: New Data: Bob Jones; Old Data: Ann Smith", result.Replace("\r", ""));
        Assert.Contains("audit_description = Reassigned from Ann Smith  to Bob Jones", result);
        Assert.Contains("audit_description = Request Created", result);
        // an action's history names its task from the request's codes
        Sql(@"insert into sr_assigned_to (request_id, action_id, reason_assigned, finalised_ind, assign_time) values (1, 10, 'INSP', 'N', '2026-01-10 09:00:00.000');
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('RD', 'POT', '', 'INSP', 'Inspect');");
        Assert.Contains("audit_description = Inspect Task Created", Run("ws_merit_request", "ws_get_audit_details", "ann", "pw", "10", "A"));
    }

    [Fact]
    public void J51_request_volume_report_counts_by_month()
    {
        Roads();
        Sql("insert into sr_requests (request_id, responsible_code, service_code, request_code, function_code, request_date, count_only) values (2, 'ANN', 'RD', 'POT', '', '2026-03-02 00:00:00.000', 'N'), (3, 'ANN', 'RD', 'POT', '', '2025-03-03 00:00:00.000', 'N')");
        string result = Run("ws_merit_request", "ws_rpt_request_byvolume_month_year", "ann", "pw", "2026", "", "", "", "", "", "", "R", "");
        Assert.Contains("req_vol_mth_year_dets[1].request_year = 2025", result);
        Assert.Contains("req_vol_mth_year_dets[1].total_cnt = 1", result);
        Assert.Contains("req_vol_mth_year_dets[2].jan_cnt = 1", result);
        Assert.Contains("req_vol_mth_year_dets[2].mar_cnt = 1", result);
        Assert.Contains("req_vol_mth_year_dets[2].officer_name = Ann Smith", result);
    }

    [Fact]
    public void J51_report_list_adds_saved_views_to_the_built_in_reports()
    {
        Officer("ann", "pw");
        Sql("insert into sr_mview_general (view_id, view_name, access, description, date_range) values (7, 'Open potholes', 'E', 'All open potholes', 'M')");
        string result = Run("ws_traveller", "ws_get_report_list", "ann", "pw", "ADMIN");
        Assert.Contains("report_dets[4].report_name = Service Standard", result);
        Assert.Contains("report_dets[5].report_name = Open potholes", result);
        Assert.Contains("report_dets[5].date_range_name = Next Month", result);
    }

    [Fact]
    public void J51_request_level_merit_view_gives_one_row_per_request()
    {
        Roads();
        Sql(@"insert into sr_data_service (data_group, service_code, request_code) values ('ALL', 'RD', 'POT');
              insert into sr_new_name (name_id, name_ctr, surname) values (51, 1, 'Green');
              insert into sr_requests (request_id, responsible_code, service_code, request_code, function_code, status_code, request_date, finalised_ind, count_only, name_id)
                values (2, 'ANN', 'RD', 'POT', '', 'OPEN', '2026-01-12 00:00:00.000', 'N', 'N', 51);
              insert into sr_req_points (request_id, point_desc) values (2, 'north kerb'), (2, 'south kerb');
              insert into sr_new_facility (facility_id, facility_name) values (70, 'Town Hall');
              insert into sr_req_facilities (request_id, facility_id, rel_no) values (2, 70, 1);
              insert into sr_mview_general (view_id, view_name, general_ind, date_range, date_type_ind, title) values ('9', 'Potholes', 'N', 'R', '1', 'Pothole list');
              insert into sr_mview_fields (field_id, field_name, table_name) values ('10', 'request_id', 'sr_requests'), ('11', 'service_code', 'sr_requests'),
                ('17', 'surname', 'sr_new_name'), ('20', 'facility_name_1', 'sr_new_facility'), ('22', 'point_desc', 'sr_req_points');
              insert into sr_mview_output (view_id, field_id, fld_order, heading) values ('9', 10, 1, 'Request'), ('9', 11, 2, 'Service'), ('9', 17, 3, 'Customer'), ('9', 20, 4, 'Facility'), ('9', 22, 5, 'Point');");
        string result = Run("ws_merit_request", "ws_rpt_merit_view", "ann", "pw", "9", "2026-01-01", "2026-01-31");
        Assert.Contains("mview_dets[1].data_value[2] = 2", result);
        Assert.DoesNotContain("data_value[3]", result);   // request 2's two point rows give one row
        Assert.Contains("mview_dets[2].data_value[1] = Roads", result);
        Assert.Contains("mview_dets[3].data_value[2] = Green", result);
        Assert.Contains("mview_dets[4].data_value[2] = Town Hall", result);
        Assert.Contains("mview_dets[5].data_value[2] = south kerb", result);
    }

    [Fact]
    public void J51_merit_view_filters_on_the_company_name()
    {
        Roads();
        Sql(@"insert into sr_data_service (data_group, service_code, request_code) values ('ALL', 'RD', 'POT');
              insert into sr_new_name (name_id, name_ctr, surname, company_name) values (51, 1, 'Green', 'Green Ltd'), (52, 1, 'White', 'White Pty');
              insert into sr_requests (request_id, responsible_code, service_code, request_code, function_code, status_code, request_date, finalised_ind, count_only, name_id)
                values (2, 'ANN', 'RD', 'POT', '', 'OPEN', '2026-01-12 00:00:00.000', 'N', 'N', 51), (3, 'ANN', 'RD', 'POT', '', 'OPEN', '2026-01-13 00:00:00.000', 'N', 'N', 52);
              insert into sr_mview_general (view_id, view_name, general_ind, date_range, date_type_ind, title) values ('9', 'Potholes', 'N', 'R', '1', 'Pothole list');
              insert into sr_mview_fields (field_id, field_name, table_name) values ('10', 'request_id', 'sr_requests'), ('17', 'surname', 'sr_new_name'), ('18', 'company_name', 'sr_new_name');
              insert into sr_mview_output (view_id, field_id, fld_order, heading) values ('9', 10, 1, 'Request'), ('9', 17, 2, 'Customer');
              insert into sr_mview_filter (view_id, field_id, operator, value, and_or, order_no) values ('9', '18', '1', 'Green Ltd', '', 1);");
        string result = Run("ws_merit_request", "ws_rpt_merit_view", "ann", "pw", "9", "2026-01-01", "2026-01-31");
        Assert.Contains("mview_dets[1].data_value[1] = 2", result);
        Assert.Contains("mview_dets[2].data_value[1] = Green", result);
        Assert.DoesNotContain("data_value[2]", result);
    }

    [Fact]
    public void J52_workflow_lists_profile_steps_and_actions_taken()
    {
        Roads();
        Sql(@"insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days, on_input, mail_notify, cust_email_ind)
                values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN', 2, 'Y', 'F', 'Y'), ('RD', 'POT', '', 2, 1, 'FIX', 'ANN', 5, 'N', 'N', 'N');
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('RD', 'POT', '', 'INSP', 'Inspect'), ('RD', 'POT', '', 'FIX', 'Fix');
              insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind, position_no, booked_time) values (10, 1, 'INSP', 'ANN', 'Y', 1, '2026-02-01 10:00:00');");
        string result = Run("ws_merit_request", "ws_get_workflow", "ann", "pw", "RD", "POT", "", "1");
        Assert.Contains("workflow_dets[1].action_name = Inspect", result);
        Assert.Contains("workflow_dets[1].action_notify = Officer (Full) & Customer", result);
        Assert.Contains("workflow_dets[2].action_notify = None", result);   // the last step has no customer flag
        Assert.Contains("workflow_dets[1].action_status = (Completed) 01-Feb-26 10:00 AM", result);
        Assert.Contains("workflow_dets[2].due_date = 5 Day/s", result);
        Assert.Contains("workflow_dets[2].action_status = W/Flow", result);
        Assert.Contains("workflow_dets[2].action_trigger = Completed", result);
        Assert.Contains("workflow_dets[2].notify_customer = None", Run("ws_merit_request", "ws_get_workflow_v5", "ann", "pw", "RD", "POT", "", "1"));
    }

    [Fact]
    public void J52_escalation_is_due_a_day_after_the_action_is_due()
    {
        Roads();
        Sql(@"insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days) values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN', 2);
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, escalation_ind, if_over_days, if_over_hrs, over_res_off) values ('RD', 'POT', '', 'INSP', 'Inspect', 'Y', 1, 0, 'Y');
              insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind, position_no, booked_time) values (10, 1, 'INSP', 'ANN', 'N', 1, '2099-02-03 10:00:00');");
        string result = Run("ws_merit_request", "ws_get_workflow_v5", "ann", "pw", "RD", "POT", "", "1");
        Assert.Contains("action_dets[1].escalation_datetime = 2099-02-04 10:00:00", result);   // a day after the action's due time
    }

    [Fact]
    public void J52_escalation_past_the_first_level_names_the_second_levels_officer()
    {
        Roads();
        Bob();
        Sql(@"insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days) values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN', 2);
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, escalation_ind, if_over_days, if_over_hrs, over_res_off, esc2_log, esc2_esc_ind, esc2_over_days, esc2_oth_off)
                values ('RD', 'POT', '', 'INSP', 'Inspect', 'Y', 1, 0, 'Y', 'Y', 'Y', 30000, 'BOB');
              insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind, position_no, booked_time) values (10, 1, 'INSP', 'ANN', 'N', 1, '2020-01-06 10:00:00');");
        string result = Run("ws_merit_request", "ws_get_workflow_v5", "ann", "pw", "RD", "POT", "", "1");
        Assert.Contains("action_dets[1].escalation_officer = Bob Jones", result);   // level 1 ended on 2020-01-07; level 2 runs 30000 days
    }

    [Fact]
    public void J52_workflow_of_a_completed_request_shows_its_completion_date()
    {
        Roads();
        Sql(@"update sr_requests set finalised_ind = 'Y', booked_date = '2026-01-20 00:00:00', status_date = '2026-01-15 00:00:00' where request_id = 1;
              insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days) values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN', 2);");
        Assert.Contains("\"item_type\":\"Request\", \"item_overdue\":\"Overdue\", \"item_date\":\"Completed: 15-01-26\"",   // the request's root node
            Run("ws_merit_request", "ws_get_workflow_v5", "ann", "pw", "RD", "POT", "", "1"));
    }

    [Fact]
    public void J52_workflow_json_escapes_quotes_and_backslashes_in_an_action_name()
    {
        Roads();
        Sql(@"update sr_requests set booked_date = '2026-01-20 00:00:00' where request_id = 1;
              insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days) values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN', 2);
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('RD', 'POT', '', 'INSP', 'Inspect ""north"" kerb\gutter');");
        Assert.Contains("\"item_title2\":\"Inspect \\\"north\\\" kerb\\\\gutter\"",
            Run("ws_merit_request", "ws_get_workflow_v5", "ann", "pw", "RD", "POT", "", "1"));
    }

    [Fact]
    public void J52_workflow_node_of_a_step_with_two_actions_shows_its_status_and_count()
    {
        Roads();
        Sql(@"update sr_requests set booked_date = '2026-01-20 00:00:00' where request_id = 1;
              insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days) values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN', 2);
              insert into sr_status_types (status_code, status_name) values ('ACT', 'Active');
              insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind, in_time_ind, position_no, assign_time, booked_time, status_code) values
                (10, 1, 'INSP', 'ANN', 'Y', 'Y', 1, '2026-01-11 09:00:00', '2026-01-13 09:00:00', 'ACT'), (11, 1, 'INSP', 'ANN', 'N', 'Y', 1, '2026-01-12 09:00:00', '2026-01-14 09:00:00', 'ACT');");
        string result = Run("ws_merit_request", "ws_get_workflow_v5", "ann", "pw", "RD", "POT", "", "1");
        Assert.Contains("\"item_title\":\"ID: 1  (2)\"", result);
        Assert.Contains("\"item_status\":\"Open - Intime\", \"item_count\":\"2\"", result);   // not the status name Active, nor count 0
    }

    [Fact]
    public void J53_notifications_sent_for_a_request_are_listed()
    {
        Roads();
        Sql("insert into sr_escalate_log (request_id, action_id, escalate_date, escalate_time, responsible_code, officer_type, log_type, comments, auto_ind) values (1, 0, '2026-03-01 00:00:00', '2026-03-01 10:00:00', 'ANN', 'R', 'D', 'Pothole suspended', 'N')");
        string result = Run("ws_merit_request", "ws_get_request_notifications", "ann", "pw", "1", "0");
        Assert.Contains("notification_dets[1].reason_sent = Suspend", result);
        Assert.Contains("notification_dets[1].officer_type = Responsible", result);
        Assert.Contains("notification_dets[1].comments = UG90aG9sZSBzdXNwZW5kZWQ=", result);   // the text, base64
        Assert.DoesNotContain("notification_dets[2]", result);
        Officer("cat", "pw", "PARKS");   // an officer whose data group does not hold roads
        Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, gen_code) values ('PARKS', 'SECURITY', 'DATAGRP', 'PK')");
        Assert.DoesNotContain("notification_dets[1]", Run("ws_merit_request", "ws_get_request_notifications", "cat", "pw", "1", "0"));
    }

    [Fact]
    public void J53_portal_notifications_give_each_request_its_own_category_and_origin()
    {
        Roads();
        Sql(@"insert into sr_request_types (service_code, request_code, request_name, need_function, active_ind, count_only) values ('RD', 'KRB', 'Kerb', 'N', 'A', 'N');
              insert into sr_requests (request_id, responsible_code, service_code, request_code, function_code, status_code, request_date, finalised_ind, count_only) values (2, 'ANN', 'RD', 'KRB', '', 'OPEN', '2026-01-11 00:00:00.000', 'N', 'N');
              insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id, name_id) values ('jo@home.net', 'pw1', 'Y', 'RESIDENT', 'P-JO', 51);
              insert into sr_req_names (request_id, name_id) values (1, 51), (2, 51);
              insert into sr_comments (key_id, key_code, key_class, key_date, key_time, key_type, responsible_code, comment_txt) values
                (901, '1', 'R', '2026-02-01', '2026-02-01 09:00:00', 'General', 'ANN', 'Pothole filled'), (902, '2', 'R', '2026-02-02', '2026-02-02 09:00:00', 'General', 'ANN', 'Kerb next week');");
        string result = Run("ws_portal", "ws_get_portal_notifications", "jo@home.net", "pw1");
        Assert.Contains("notify_dets[1].category_txt = Roads - Kerb", result);
        Assert.Contains("notify_dets[2].category_txt = Roads - Pothole", result);
        Assert.Contains("notify_dets[2].created_from = Request", result);
    }

    [Fact]
    public void J53_customer_notification_set_for_a_workflow_step_is_listed_as_email()
    {
        Roads();
        Sql(@"insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code) values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN');
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('RD', 'POT', '', 'INSP', 'Inspect');
              insert into sr_cust_notify (service_code, request_code, function_code, position_no, oi_notify_type, oi_email_msg, oi_email_subject) values ('RD', 'POT', '', 1, 'E', 'We will look', 'Pothole');");
        string result = Run("ws_merit_admin", "ws_get_customer_notifications", "ann", "pw", "RD", "POT", "", "1");
        Assert.Contains("cust_notify_dets[1].notification_method = Email", result);
        Assert.Contains("cust_notify_dets[1].notification_subject = UG90aG9sZQ==", result);   // "Pothole", base64
    }

    [Fact]
    public void J53_customer_notification_comments_are_encoded_once()
    {
        Roads();
        Sql("insert into sr_escalate_log (request_id, action_id, escalate_date, escalate_time, responsible_code, officer_type, log_type, comments, auto_ind, sender_code) values (51, 51, '2026-03-01 00:00:00', '2026-03-01 10:00:00', '', 'D', 'D', 'Pothole filled', 'N', 'ANN')");
        Assert.Contains("notification_dets[1].comments = UG90aG9sZSBmaWxsZWQ=", Run("ws_traveller", "ws_get_customer_notifications", "ann", "pw", "51"));
    }

    [Fact]
    public void J54_manual_notification_is_queued_for_the_engine()
    {
        Roads();
        Bob();
        Assert.StartsWith("ws_send_manual_notification = Notification Sent", Run("ws_merit_request", "ws_send_manual_notification", "ann", "pw",
            "request_id=1;email_subject=Pothole;email_body=Please look;email_from_type=O;email_to=bob@council.example;email_name_type=O;email_name_code=BOB;email_name=Bob Jones;manual_ind=Y;" +
            "sms_message=On my way;sms_mobile_no=0400111222;sms_name=Bob Jones;sms_name_type=O;sms_name_code=BOB"));
        Assert.Equal("bob@council.example|BOB|Pothole|Please look", Sql("select email_to || '|' || officer_code || '|' || email_subject || '|' || email_body_txt from sr_notify_engine where request_id = 1"));
        Assert.Equal("X|0400111222|On my way", Sql("select group_concat(event_type || '|' || email_subject || '|' || email_body_txt) from sr_notify_engine where event_type <> 'A'"));
    }

    [Fact]
    public void J47_event_request_without_attendee_or_transport_values_shows_none()
    {
        Officer("ann", "pw");
        Sql(@"insert into sr_serv_udf (service_code, request_code, function_code, udf_no, udf_name) values ('WS', '*ALL*', '*ALL*', 1, 'Attendees'), ('WS', '*ALL*', '*ALL*', 2, 'Transport');
              insert into sr_requests (request_id, service_code, request_code, function_code, status_code, booked_date) values
                (1, 'WS', 'EV', '', 'OPEN', '2099-03-02 00:00:00.000'), (2, 'WS', 'EV', '', 'OPEN', '2099-03-02 00:00:00.000');
              insert into sr_req_udf (request_id, udf_level, udf_no, data_value) values (1, 'S', 1, '4'), (1, 'S', 2, 'Bus');");
        string result = Run("ws_merit_request", "ws_get_event_requests", "ann", "pw", "WS", "EV", "", "2099-03-02 00:00:00").Replace("\r", "");
        Assert.Contains("requests[1].ws_status = 4\nws_get_event_requests.requests[1].ws_message = Bus", result);
        Assert.Contains("requests[2].ws_status = 0\nws_get_event_requests.requests[2].ws_message = \n", result + "\n");
    }

    [Fact]
    public void J45_web_input_summary_gives_the_location_without_number_and_a_facility_without_address()
    {
        Roads();
        Sql(@"insert into sr_new_address (address_id, street_name, type_name, locality_name, postcode) values (8, 'High', 'St', 'Town', '3000');
              insert into sr_new_facility (facility_id, facility_name) values (9, 'Depot');
              insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue, location_id, facility_id) values (7, 'RD', 'POT', '', 'Big pothole', 8, 9);");
        string result = Run("ws_merit_request", "ws_get_web_input_summary", "ann", "pw", "7");
        Assert.Contains("ws_get_web_input_summary.mert_loc_addr = High St Town 3000", result);
        Assert.Contains("facility_det[1].facility_name = Depot", result);
        Assert.DoesNotContain("facility_address = High", result);
    }

    [Fact]
    public void J45_new_customer_on_web_input_audits_the_original_company()
    {
        Roads();
        Sql(@"update sr_parameters set next_name_id = 200;
              insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue, pref_title, surname, given_names, telephone, work_phone, mobile_no, e_mail, company)
                values (7, 'RD', 'POT', '', 'Big pothole', '', 'Brown', 'Tom', '', '', '', '', 'Old Co');");
        Run("ws_merit_request", "ws_update_web_input", "ann", "pw", "7", "service_code=RD;request_code=POT;issue_desc=Big pothole;customer_det=surname=Brown,given_names=Tom,company_name=New Co");
        Assert.Equal("Tom Brown Old Co(Company)", Sql("select old_data from pb_audit where change_field = 'NAME'"));
    }

    [Fact]
    public void J53_customer_communications_give_each_notification_its_own_channel()
    {
        Roads();
        Sql(@"insert into sr_escalate_log (request_id, action_id, escalate_date, escalate_time, responsible_code, officer_type, log_type, comments, auto_ind, sent_to) values
                (1, 0, '2026-03-01 00:00:00.000', '2026-03-01 10:00:00.000', 'ANN', 'D', 'D', 'Pothole suspended', 'N', 'Mobile No 0400111222'),
                (1, 0, '2026-03-02 00:00:00.000', '2026-03-02 10:00:00.000', 'ANN', 'D', 'D', 'Pothole filled', 'N', 'jo@home.net')");
        string result = Run("ws_merit_request", "ws_get_customer_coms", "ann", "pw", "1", "Y");
        Assert.Contains("notes_dets[1].notify_type = EMAIL", result);   // newest first: the e-mail
        Assert.Contains("notes_dets[2].notify_type = SMS", result);
    }

    [Fact]
    public void J45_web_input_list_shows_the_location_address()
    {
        Roads();
        Sql(@"insert into sr_web_input (request_id, inp_date, inp_time, desc_issue, service_code, request_code, function_code, responsible_code, surname, house_no, street_name, type_name, locality_name, house_no1, loc_name, loc_type, loc_suburb, status_txt, received_code)
                values (7, '2026-01-05', '2026-01-05 09:30:00', 'Big pothole', 'RD', 'POT', '', 'ANN', 'Brown', '12', 'High', 'St', 'Town', '40', 'Low', 'Rd', 'Village', 'NEW', 'W');");
        Assert.Contains("web_input_det[1].location_address = 40 Low Rd Village", Run("ws_merit_request", "ws_get_web_input_list", "ann", "pw", "ALL"));
    }

    [Fact]
    public void J45_web_input_facility_without_an_address_shows_no_address()
    {
        Roads();
        Sql(@"insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (6, '12', 'High', 'St', 'Town');
              insert into sr_new_facility (facility_id, facility_name, address_id) values (9, 'Town Hall', 0);
              insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue, location_id, facility_id) values (7, 'RD', 'POT', '', 'Big pothole', 6, 9);");
        string result = Run("ws_merit_request", "ws_get_webinput_v5", "ann", "pw", "7");
        Assert.Contains(".mert_loc_addr = 12 High St Town", result);
        Assert.Contains(".facility_det[1].facility_name = Town Hall", result);
        Assert.Contains(".facility_det[1].street_name = \n", result.Replace("\r", "") + "\n");
        Assert.Contains(".facility_address = \n", result.Replace("\r", "") + "\n");
    }

    [Fact]
    public void J45_web_input_facility_address_with_a_null_column_is_still_given()
    {
        Roads();
        Sql(@"insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (6, '12', 'High', 'St', 'Town'), (8, '5', 'Low', 'Rd', 'Town');
              insert into sr_new_facility (facility_id, facility_name, address_id) values (9, 'Town Hall', 8);
              insert into sr_web_input (request_id, service_code, request_code, function_code, desc_issue, location_id, facility_id) values (7, 'RD', 'POT', '', 'Big pothole', 6, 9);");
        Assert.Contains(".facility_address = 5 Low Rd Town\n", Run("ws_merit_request", "ws_get_webinput_v5", "ann", "pw", "7").Replace("\r", "") + "\n");
    }

    [Fact]
    public void J44_other_udfs_of_an_unknown_class_are_refused()
    {
        Roads();
        string result = Run("ws_traveller", "ws_update_other_udfs", "ann", "pw", "7", "Property", "udf_dets=udf_number=1,udf_order=1,udf_type=S,udf_name=Colour,udf_data=Red");
        Assert.Contains("ws_update_other_udfs.ws_status = -1", result);
        Assert.Equal(0L, Sql("select count(*) from sr_data_udf"));
    }

    [Fact]
    public void J44_name_udfs_of_a_request_without_a_customer_report_an_error()
    {
        Roads();
        string result = Run("ws_traveller", "ws_update_gen_udf", "ann", "pw", "NAME", "0", "udf_dets=udf_number=1,udf_order=1,udf_type=S,udf_name=Colour,udf_data=Red", "1");
        Assert.Contains("ws_update_gen_udf.ws_status = -1", result);
        Assert.Equal(0L, Sql("select count(*) from sr_data_udf"));
    }

    [Fact]
    public void J51_report_list_shows_the_callers_own_private_view()
    {
        Officer("ann", "pw");
        Sql("insert into sr_mview_general (view_id, view_name, access, description, date_range, officer_code) values (8, 'My potholes', 'P', 'Mine only', 'M', 'ANN')");
        Assert.Contains("report_dets[5].report_name = My potholes", Run("ws_traveller", "ws_get_report_list", "ann", "pw", "OFFICER"));
    }

    [Fact]
    public void J52_action_notes_keep_the_comments_beside_one_without_text()
    {
        Roads();
        Sql(@"insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days) values ('RD', 'POT', '', 1, 0, 'INSP', 'ANN', 2);
              insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('RD', 'POT', '', 'INSP', 'Inspect');
              insert into sr_assigned_to (action_id, request_id, reason_assigned, responsible_code, finalised_ind, position_no, booked_time) values (10, 1, 'INSP', 'ANN', 'N', 1, '2026-02-03 10:00:00');
              insert into sr_comments (key_id, key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (1, '10', 'A', '2026-02-01 00:00:00', '2026-02-01 09:00:00', 'ANN', 'Site checked'), (2, '10', 'A', '2026-02-02 00:00:00', '2026-02-02 09:00:00', 'ANN', null);");
        string result = Run("ws_merit_request", "ws_get_workflow_v5", "ann", "pw", "RD", "POT", "", "1");
        string line = System.Linq.Enumerable.First(result.Split('\n'), l => l.Contains(".action_dets[1].comments = "));
        Assert.Contains("Site checked", System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(line.Substring(line.IndexOf(" = ") + 3).Trim())));
    }
}
