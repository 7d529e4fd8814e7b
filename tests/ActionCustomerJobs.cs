// J55 to J71: actions (in-tray, details, create, complete, due date and reassign, suspend and
// activate, comments, due dates), customers and properties (name and address search, name and
// address details, property-system data, dated notes, global search), officer workload and home
// screen.
using System.IO;
using System.Linq;
using Xunit;

public class ActionCustomerJobs : JobTest
{
    /// <summary>An officer, a Roads/Pothole/Fix request (10) of customer Carl Brown at 12 High St,
    /// with one open INSP action (100) due 5 March 2024, and the codes the action services read.</summary>
    public ActionCustomerJobs()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_parameters (next_action_id, next_other_id, sys_property) values (500, 700, 'N');
insert into sr_service_types (service_code, service_name) values ('RD', 'Roads');
insert into sr_request_types (service_code, request_code, request_name) values ('RD', 'PH', 'Pothole');
insert into sr_request_fncts (service_code, request_code, function_code, function_name, oride_ind) values ('RD', 'PH', 'FIX', 'Fix it', 'N');
insert into sr_status_types (status_code, status_name, finalised_ind) values ('OPEN', 'Open', 'N'), ('CLOSED', 'Closed', 'Y');
insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('RD', 'PH', '', 'INSP', 'Inspect', 'Y');
insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, active_ind, status_code) values ('RD', 'PH', '', 'INSP', 'DONE', 'Done', 'Y', 'CLOSED');
insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code) values ('RD', 'PH', '', 10, 'INSP');
insert into sr_sys_funct_data (security_group, sys_code, function_code, gen_code) values ('ADMIN', 'SECURITY', 'DATAGRP', 'ALL');
insert into sr_data_service (data_group, service_code, request_code) values ('ALL', 'RD', 'PH');
insert into sr_new_name (name_id, surname, given_names) values (1, 'Brown', 'Carl'), (2, 'Browning', 'Dee'), (3, 'White', 'Eve');
insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name, postcode, property_no, address_ctr) values (1, '12', 'High', 'St', 'Springfield', '3000', 'P100', 55), (2, '14', 'High', 'St', 'Springfield', '3000', null, 0), (3, '1', 'Low', 'Rd', 'Shelby', '3001', null, 0);
insert into sr_name_addrs (name_id, address_id) values (1, 1);
insert into sr_requests (request_id, service_code, request_code, function_code, request_date, request_time, finalised_ind, responsible_code, name_id, address_id, location_id) values (10, 'RD', 'PH', 'FIX', '2024-03-01 00:00:00', '2024-03-01 09:30:00', 'N', 'ANN', 1, 1, 1);
insert into sr_req_names (request_id, name_id) values (10, 1);
insert into sr_req_addrs (request_id, address_id, address_type) values (10, 1, 'L');
insert into sr_req_ufields (request_id) values (10);
insert into sr_req_det_texts (request_id, part_no, part_text) values (10, 1, 'Hole in road');
insert into sr_assigned_to (request_id, action_id, position_no, responsible_code, reason_assigned, assign_date, assign_time, booked_date, booked_time, priority_code, finalised_ind, action_format, status_code) values (10, 100, 10, 'ANN', 'INSP', '2024-03-01 00:00:00', '2024-03-01 09:00:00', '2024-03-05 00:00:00', '2024-03-05 17:00:00', 'P1', 'N', 'A', 'OPEN');");
    }

    [Fact]
    public void J55_intray_of_a_saved_filter_lists_the_callers_actions()
    {
        // 25 positional filter values: responsible "*rstew*" (the caller), open actions only
        Sql("insert into sr_filters (filter_no, filter_name, filter_data, filter_share, user_id) values (1, 'Mine', '||*rstew*|N|||0||||||||0|||||||||N|', 'P', 'ann')");
        string result = Run("ws_merit_action", "ws_get_action_intray", "ann", "secret", "", "1", "2024-01-01", "2024-12-31");
        Assert.Contains("action_intray_det[1].action_id = 100", result);
        Assert.Contains("action_intray_det[1].assign_name = Inspect", result);
        Assert.Contains("action_intray_det[1].service_name = Roads", result);
        Assert.Contains("action_intray_det[1].request_description = SG9sZSBpbiByb2Fk", result);
        Assert.DoesNotContain("action_intray_det[2]", result);
    }

    [Fact]
    public void J55_group_filters_keep_their_name_and_group_apart()
    {
        Sql(@"insert into sr_serv_offs (officer_code, group_code) values ('ANN', 'ROADS');
insert into sr_filters (filter_no, filter_type, filter_share, filter_name, group_code, filter_data, user_id) values (3, 'ACTION', 'G', 'Road crew', 'ROADS', 'x', 'bob');");
        string result = Run("ws_merit_action", "ws_get_officer_filters", "ann", "secret", "ACTION");
        Assert.Contains("filter_det[1].filter_name = Road crew", result);
        Assert.Contains("filter_det[1].group_code = ROADS", result);
    }

    [Fact]
    public void J55_level_8_officer_sees_only_actions_of_their_own_provider()
    {
        Sql("update sr_responsible set level_no = '8', computer_point = 'P1' where responsible_code = 'ANN'");
        Sql("update sr_requests set provider_no = 'P2'");
        Sql("insert into sr_filters (filter_no, filter_name, filter_data, filter_share, user_id) values (1, 'Mine', '||*rstew*|N|||0||||||||0|||||||||N|', 'P', 'ann')");
        Assert.DoesNotContain("action_intray_det[1]", Run("ws_merit_action", "ws_get_action_intray", "ann", "secret", "", "1", "2024-01-01", "2024-12-31"));
        Sql("update sr_requests set provider_no = 'P1'");
        Assert.Contains("action_intray_det[1].action_id = 100", Run("ws_merit_action", "ws_get_action_intray", "ann", "secret", "", "1", "2024-01-01", "2024-12-31"));
    }

    [Fact]
    public void J56_action_details_give_officer_reason_and_status()
    {
        // level 1 escalation of the request's function to the action officer, one day after a
        // due time still ahead
        Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind, escalation_ind, if_over_days, over_act_off) values ('RD', 'PH', 'FIX', 'INSP', 'Inspect', 'Y', 'Y', 1, 'Y')");
        Sql("update sr_assigned_to set booked_time = '2099-03-05 17:00:00'");
        string result = Run("ws_merit_action", "ws_get_action_details", "ann", "secret", "100");
        Assert.Contains("ws_get_action_details.action_officer_name = Ann Smith", result);
        Assert.Contains("ws_get_action_details.reason_assigned_name = Inspect", result);
        Assert.Contains("ws_get_action_details.status_code = OPEN", result);
        Assert.Contains("ws_get_action_details.escalation_officer = Smith Ann\nws_get_action_details.escalation_date = 2099-03-06 17:00:00", result);
    }

    [Fact]
    public void J56_action_notes_keep_the_other_notes_when_one_has_no_text()
    {
        Sql(@"insert into sr_comments (key_class, key_code, key_date, key_time, responsible_code, comment_txt) values ('A', '100', '2024-03-02 00:00:00', '2024-03-02 10:15:00', 'ANN', 'Rang the customer'), ('A', '100', '2024-03-03 00:00:00', '2024-03-03 11:00:00', 'ANN', null);");
        string result = Run("ws_merit_action", "ws_get_action_details", "ann", "secret", "100");
        string notes = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(result.Split('\n').First(l => l.StartsWith("ws_get_action_details.action_comments = ")).Substring(40)));
        Assert.Contains("Rang the customer", notes);
        Assert.Contains("03-Mar-24 @ 11:00 AM by Ann Smith", notes);
    }

    [Fact]
    public void J56_next_actions_of_a_branch_outcome_give_the_branch_position()
    {
        // outcome DONE takes branch A of step 10, which jumps to step 30 (whose own branch A is 40)
        Sql(@"update sr_actn_comp_code set true_false_ind = 'A';
update sr_req_profile set true_pos_no = 30;
insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, true_pos_no) values ('RD', 'PH', '', 30, 'INSP', 40);");
        string result = Run("ws_merit_action", "ws_get_next_actions", "ann", "secret", "10", "100", "DONE", "N");
        Assert.Contains("ws_get_next_actions.adhoc_position_no[1] = 30", result);
    }

    [Fact]
    public void J57_manual_action_takes_next_id_and_position()
    {
        string result = Run("ws_merit_action", "ws_create_manual_action", "ann", "secret", "10", "INSP", "ANN", "2024-04-01", "N", "check it", "false");
        Assert.Contains("ws_create_manual_action.action_id = 500", result);
        Assert.Equal(501L, Sql("select next_action_id from sr_parameters"));
        Assert.Equal("20|ANN|INSP|N", Sql("select position_no||'|'||responsible_code||'|'||reason_assigned||'|'||finalised_ind from sr_assigned_to where action_id = 500"));
        // v5 inserts the action itself, with its time_calc as skip_time_taken
        Assert.Contains("ws_create_manual_action_v5.action_id = 501", Run("ws_merit_action", "ws_create_manual_action_v5", "ann", "secret", "10", "INSP", "ANN", "2024-04-01", "N", "check it", "false", "Y"));
        Assert.Equal("ANN|INSP|Y", Sql("select responsible_code||'|'||reason_assigned||'|'||skip_time_taken from sr_assigned_to where action_id = 501"));
    }

    [Fact]
    public void J57_later_manual_actions_keep_the_earlier_ones()
    {
        Run("ws_merit_action", "ws_create_manual_action", "ann", "secret", "10", "INSP", "ANN", "2024-04-01", "N", "first", "false");
        Run("ws_merit_action", "ws_create_manual_action_v5", "ann", "secret", "10", "INSP", "ANN", "2024-04-02", "N", "second", "false", "Y");
        Run("ws_merit_action", "ws_create_manual_action", "ann", "secret", "10", "INSP", "ANN", "2024-04-03", "N", "third", "false");
        Assert.Equal("500|20,501|30,502|40", Sql("select group_concat(action_id||'|'||position_no) from (select * from sr_req_manual_act order by action_id)"));
    }

    [Fact]
    public void J57_finalised_request_takes_no_manual_action()
    {
        Sql("update sr_requests set finalised_ind = 'Y'");
        string result = Run("ws_merit_action", "ws_create_manual_action", "ann", "secret", "10", "INSP", "ANN", "2024-04-01", "N", "check it", "false");
        Assert.Contains("ws_create_manual_action.ws_message = Cannot add manual action to finalised requests", result);
        Assert.Equal(1L, Sql("select count(*) from sr_assigned_to"));
    }

    [Fact]
    public void J58_completing_an_action_sets_outcome_and_finalises_it()
    {
        // The request's function FIX does not override the workflow, so the step's customer flag
        // and notice text are those of function ''.
        Sql(@"update sr_requests set notify_cust_ind = 'Y'; update sr_new_name set email_address = 'carl@home.example' where name_id = 1;
update sr_req_profile set cust_email_ind = 'Y';
insert into sr_notify_cust (service_code, request_code, function_code, wf_email_subject, wf_email_msg) values ('RD', 'PH', '', 'Pothole', 'Inspected');");
        string result = Run("ws_merit_action", "ws_complete_action", "ann", "secret", "100", "10", "DONE", "all fixed", "2024-03-04 10:00:00", "N");
        Assert.Contains("ws_complete_action.ws_message = Success", result);
        Assert.Equal("W|carl@home.example|Pothole|Inspected", Sql("select event_type||'|'||email_to||'|'||email_subject||'|'||email_body_txt from sr_notify_engine where request_id = 10"));
        Assert.Equal("DONE|Y|CLOSED", Sql("select outcome_code||'|'||finalised_ind||'|'||status_code from sr_assigned_to where action_id = 100"));
        Assert.Equal("all fixed", Sql("select comment_txt from sr_comments where key_code = '100'"));
    }

    [Fact]
    public void J58_customer_notice_with_a_greater_than_sign_is_sent_as_written()
    {
        Sql(@"update sr_requests set notify_cust_ind = 'Y'; update sr_new_name set email_address = 'carl@home.example' where name_id = 1;
update sr_req_profile set cust_email_ind = 'Y';
insert into sr_notify_cust (service_code, request_code, function_code, wf_email_subject, wf_email_msg) values ('RD', 'PH', '', 'Pothole', 'Depth > 5cm');");
        Assert.Contains("ws_complete_action.ws_message = Success", Run("ws_merit_action", "ws_complete_action", "ann", "secret", "100", "10", "DONE", "all fixed", "2024-03-04 10:00:00", "N"));
        Assert.Equal("Depth > 5cm", Sql("select email_body_txt from sr_notify_engine where request_id = 10"));
    }

    [Fact]
    public void J58_bulk_complete_refuses_a_single_finalised_action()
    {
        Sql("update sr_assigned_to set finalised_ind = 'Y', outcome_code = 'DONE', status_code = 'CLOSED'");
        string result = Run("ws_merit_action", "ws_bulk_complete_actions", "ann", "secret", "request_id=10;action_id=100;completed_code=DONE;comments=again;completed_date=2024-03-04 10:00:00;bypass=N");
        Assert.Contains("ws_bulk_complete_actions.ws_message = Error - One or more tasks is finalised. All tasks needs to be open for bulk Complete", result);
    }

    [Fact]
    public void J58_bulk_complete_of_an_unknown_action_reports_the_failed_completion()
    {
        string result = Run("ws_merit_action", "ws_bulk_complete_actions", "ann", "secret", "request_id=10;action_id=999;completed_code=DONE;comments=again;completed_date=2024-03-04 10:00:00;bypass=N");
        Assert.Contains("ws_bulk_complete_actions.ws_status = 100", result);
        Assert.Contains("ws_bulk_complete_actions.ws_message = Error - retrieving action", result);
    }

    [Fact]
    public void J58_offline_bulk_complete_of_an_unknown_action_reports_the_failed_completion()
    {
        string result = Run("ws_merit_action", "ws_bulk_complete_actions_offline", "ann", "secret", "action_id=999;request_id=10;completed_code=DONE;comments=again;completed_date=2024-03-04 10:00:00;position_no=10");
        Assert.Contains("ws_bulk_complete_actions_offline.ws_status = 100", result);
        Assert.Contains("ws_bulk_complete_actions_offline.ws_message = Error - retrieving action", result);
    }

    /// <summary>Completes action 100, which starts a follow-up WORK action (500) of format W: a work
    /// order in the asset system assetType, whose database is this one and whose web server is a
    /// closed local port, so each payload sent is written to AssetError.log. Gives that log.</summary>
    string CompleteWithWorkOrder(string assetType)
    {
        File.AppendAllText(Path.Combine(drive, "visiondb.ini"), "\n[" + assetType + "]\nDBMS=ODBC\nDataBase=traveller.db\nDBParm=\n");
        Sql(@"insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('RD', 'PH', '', 'WORK', 'Work', 'Y');
insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days, action_format) values ('RD', 'PH', '', 20, 10, 'WORK', 'ANN', 2, 'W');
insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('Asset', 'WebServer', 'http://127.0.0.1:1/');");
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('APPLICATION', 'ASSETTYPE', @p0)", assetType);
        Assert.Contains("ws_complete_action.ws_message = Success", Run("ws_merit_action", "ws_complete_action", "ann", "secret", "100", "10", "DONE", "all fixed", "2024-03-04 10:00:00", "N"));
        string log = Path.Combine(drive, "AssetError.log");
        return File.Exists(log) ? File.ReadAllText(log) : "";
    }

    [Fact]
    public void J58_t1_work_order_keeps_the_requests_own_location()
    {
        Sql("update sr_requests set location_id = 2; update sr_parameters set wb_ltype = 'L'; insert into sr_req_addrs (request_id, address_id, address_type) values (10, 3, 'L'), (10, 2, 'L')");
        CompleteWithWorkOrder("T1 Assets");
        Assert.Equal("14 High St Springfield", Sql("select other_addr from create_wo"));
    }

    [Fact]
    public void J58_t1_work_request_escapes_a_greater_than_sign_in_the_description_once()
    {
        Sql("update sr_requests set booked_time = '2024-03-08 17:00:00'; update sr_req_det_texts set part_text = 'Hole > 5cm deep'");
        Assert.Contains("Details=\"Hole &gt; 5cm deep\"", CompleteWithWorkOrder("T1 Work Request"));
    }

    [Fact]
    public void J58_hansen_work_order_keeps_an_ampersand_in_the_name_out_of_the_command_pairs()
    {
        Sql("update sr_new_name set surname = 'Brown & Sons' where name_id = 1");
        CompleteWithWorkOrder("Hansen");
        Assert.Contains("&CUST_DETAILS=Carl Brown   Sons 12 High St Springfield 3000&LOCATION=", (string)Sql("select command from batch_input"));
    }

    [Fact]
    public void J58_failed_conquest_work_order_is_not_recorded_as_created()
    {
        CompleteWithWorkOrder("Conquest");   // no p_insertrequest procedure: the Conquest insert fails
        Assert.Equal(0L, Sql("select count(*) from sr_event_det where event_type = 'New Workorder'"));
    }

    [Fact]
    public void J58_wms_work_order_is_sent_for_a_private_customer()
    {
        Assert.Contains("<customerType></customerType><customerCompanyName></customerCompanyName>", CompleteWithWorkOrder("FieldTec - WMS"));
    }

    [Fact]
    public void J58_reflect_work_order_sends_x_as_longitude_and_y_as_latitude()
    {
        Sql("update sr_requests set status_code = 'OPEN'; insert into sr_req_points (request_id, x_coord_txt, y_coord_txt) values (10, '145.1', '-37.8')");
        Assert.Contains("<Field name=\"Longitude\">145.1</Field><Field name=\"Latitude\">-37.8</Field>", CompleteWithWorkOrder("Reflect"));
    }

    [Fact]
    public void J58_assetic_work_order_escapes_an_ampersand_in_the_request_type()
    {
        Sql("update sr_request_types set request_name = 'Pot & hole'; update sr_requests set received_code = 'PHONE'; insert into sr_how_received (received_code, received_name) values ('PHONE', 'Phone')");
        Assert.Contains(">Pot &amp; hole</RequestType>", CompleteWithWorkOrder("Assetic"));
    }

    [Fact]
    public void J58_bulk_completion_gives_an_action_without_a_completion_rule_no_status_of_the_one_before()
    {
        // action 101 (CALL) has no completion rule for DONE, unlike action 100 (INSP)
        Sql("insert into sr_assigned_to (request_id, action_id, position_no, responsible_code, reason_assigned, assign_date, assign_time, booked_date, booked_time, finalised_ind, status_code) values (10, 101, 20, 'ANN', 'CALL', '2024-03-01 00:00:00', '2024-03-01 09:00:00', '2024-03-05 00:00:00', '2024-03-05 17:00:00', 'N', 'OPEN')");
        Run("ws_merit_action", "ws_bulk_complete_actions_offline", "ann", "secret", "action_id=100|101;request_id=10|10;completed_code=DONE|DONE;comments=|;completed_date=2024-03-04 10:00:00;position_no=10|20");
        Assert.Equal("CLOSED|Y", Sql("select status_code||'|'||finalised_ind from sr_assigned_to where action_id = 100"));
        Assert.Equal("|N", Sql("select status_code||'|'||finalised_ind from sr_assigned_to where action_id = 101"));
    }

    [Fact]
    public void J58_bulk_completion_mails_the_customer_only_for_the_step_that_asks_for_it()
    {
        // step 10 of function FIX mails the customer; action 101 is at step 20, which has no row
        Sql(@"update sr_requests set notify_cust_ind = 'Y'; update sr_new_name set email_address = 'carl@home.example' where name_id = 1;
insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, cust_email_ind) values ('RD', 'PH', 'FIX', 10, 'INSP', 'Y');
insert into sr_notify_cust (service_code, request_code, function_code, wf_email_subject, wf_email_msg) values ('RD', 'PH', '', 'Pothole', 'Inspected');
insert into sr_assigned_to (request_id, action_id, position_no, responsible_code, reason_assigned, assign_date, assign_time, booked_date, booked_time, finalised_ind, status_code) values (10, 101, 20, 'ANN', 'INSP', '2024-03-01 00:00:00', '2024-03-01 09:00:00', '2024-03-05 00:00:00', '2024-03-05 17:00:00', 'N', 'OPEN');");
        Run("ws_merit_action", "ws_bulk_complete_actions_offline", "ann", "secret", "action_id=100|101;request_id=10|10;completed_code=DONE|DONE;comments=|;completed_date=2024-03-04 10:00:00;position_no=10|20");
        Assert.Equal("100", Sql("select group_concat(action_id) from sr_notify_engine"));
    }

    [Fact]
    public void J59_due_date_change_moves_the_action_and_keeps_the_reason()
    {
        Run("ws_merit_action", "ws_change_act_due", "ann", "secret", "10", "100", "2024-05-01 12:00:00", "later");
        Assert.Equal("2024-05-01 12:00:00.000", Sql("select booked_time || '' from sr_assigned_to where action_id = 100"));
        Assert.Equal("later", Sql("select comment_txt from sr_comments where key_code = '100' and key_type = 'Change'"));
    }

    [Fact]
    public void J59_second_escalation_counts_its_hours_from_the_first_past_midnight()
    {
        Sql("update sr_actn_reqd_code set escalation_ind = 'Y', if_over_hrs = 6, esc2_esc_ind = 'Y', esc2_over_hrs = 5 where assign_code = 'INSP'");
        Run("ws_merit_action", "ws_change_act_due", "ann", "secret", "10", "100", "2024-05-01 20:00:00", "later");
        Assert.Equal("O 2024-05-02 02:00:00.000,2 2024-05-02 07:00:00.000", Sql("select group_concat(process_type || ' ' || timer_time) from (select * from sr_timer_tasks where process_type in ('O', '2') order by timer_time)"));
    }

    [Fact]
    public void J59_reassign_hands_the_action_to_another_officer()
    {
        Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, terminate_ind) values ('BOB', 'bob', 'Jones', 'Bob', 'N')");
        Assert.Equal("ws_reassign_action = SUCCESS", Run("ws_merit_action", "ws_reassign_action", "ann", "secret", "100", "10", "BOB", "S", "O", "N", "N", "N", "on leave"));
        Assert.Equal("BOB", Sql("select responsible_code from sr_assigned_to where action_id = 100"));
        Assert.Equal("ANN|BOB", Sql("select old_responsible||'|'||new_responsible from sr_new_reassign"));
    }

    [Fact]
    public void J59_reassigning_all_actions_of_a_request_logs_each_as_the_active_reassignment()
    {
        Sql(@"insert into sr_responsible (responsible_code, user_id, surname, given_names, terminate_ind) values ('BOB', 'bob', 'Jones', 'Bob', 'N');
insert into sr_assigned_to (request_id, action_id, position_no, responsible_code, reason_assigned, finalised_ind, status_code) values (10, 101, 20, 'ANN', 'INSP', 'N', 'OPEN');");
        Assert.Equal("ws_reassign_action = SUCCESS", Run("ws_merit_action", "ws_reassign_action", "ann", "secret", "100", "10", "BOB", "A", "O", "N", "N", "N", "on leave"));
        Assert.Equal("100|Y,101|Y", Sql("select group_concat(action_id||'|'||active_ind) from (select * from sr_new_reassign order by action_id)"));
    }

    [Fact]
    public void J60_activated_action_is_due_later_by_the_suspended_working_days()
    {
        Run("ws_merit_action", "ws_suspend_action", "ann", "secret", "10", "100", "2024-03-02 00:00:00", "2024-03-10 00:00:00", "away");
        Assert.Equal("SUSPENDED", Sql("select status_code from sr_assigned_to where action_id = 100"));
        Assert.Equal("away", Sql("select part_text from sr_suspend_txt where txt_id = 700"));
        Run("ws_merit_action", "ws_activate_action", "ann", "secret", "10", "100", "2024-03-04 00:00:00", "back");
        Assert.Equal("OPEN|2024-03-07 17:00:00.000", Sql("select status_code||'|'||booked_time from sr_assigned_to where action_id = 100"));
        Assert.Equal("N", Sql("select open_ind from sr_suspend_det"));
    }

    [Fact]
    public void J60_action_delete_that_fails_part_way_keeps_the_action()
    {
        // the action's look-up rows can't be deleted (their table is gone), after the action row was
        Sql("insert into sr_assigned_to (request_id, action_id, position_no, responsible_code, reason_assigned, finalised_ind, status_code) values (10, 101, 20, 'ANN', 'INSP', 'N', 'OPEN'); drop table sr_request_look");
        Assert.StartsWith("ws_delete_action = Error - Failed to delete action 100.", Run("ws_merit_action", "ws_delete_action", "ann", "secret", "10", "100", "raised twice"));
        Assert.Equal("100,101", Sql("select group_concat(action_id) from (select action_id from sr_assigned_to order by action_id)"));
    }

    [Fact]
    public void J60_reopened_action_is_audited_as_finalised_y_to_n()
    {
        Sql("update sr_assigned_to set finalised_ind = 'Y', outcome_code = 'DONE', status_code = 'CLOSED'");
        Run("ws_merit_action", "ws_reopen_action", "ann", "secret", "10", "100", "ANN", "again");
        Assert.Equal("N", Sql("select finalised_ind from sr_assigned_to where action_id = 100"));
        Assert.Equal("Y|N", Sql("select old_data||'|'||new_data from pb_audit where entity = 'ACTION' and change_field = 'FINALISED'"));
    }

    [Fact]
    public void J60_action_is_not_reopened_for_an_unknown_officer()
    {
        Sql("update sr_assigned_to set finalised_ind = 'Y', outcome_code = 'DONE', status_code = 'CLOSED'");
        Assert.Equal("ws_reopen_action = Error - Action Officer BOB not found", Run("ws_merit_action", "ws_reopen_action", "ann", "secret", "10", "100", "BOB", "again"));
        Assert.Equal("ws_reopen_action_v5 = Error - Action Officer BOB not found", Run("ws_merit_action", "ws_reopen_action_v5", "ann", "secret", "10", "100", "BOB", "again"));
        Assert.Equal("ANN|Y", Sql("select responsible_code||'|'||finalised_ind from sr_assigned_to where action_id = 100"));
    }

    [Fact]
    public void J61_comment_is_stored_and_logged_against_the_action()
    {
        Assert.Equal("ws_add_action_comment = Success", Run("ws_merit_action", "ws_add_action_comment", "ann", "secret", "Called the customer", "100", "10", "N", "N", "N", "INSP", "N"));
        Assert.Equal("Called the customer", Sql("select comment_txt from sr_comments where key_code = '100'"));
        Assert.Equal("Comment", Sql("select event_type from sr_event_det where key_id = 100"));
    }

    [Fact]
    public void J62_due_date_and_working_days_skip_weekends_and_holidays()
    {
        Assert.Equal("ws_calc_due_date = 2024-03-06 09:00:00", Run("ws_merit_action", "ws_calc_due_date", "ann", "secret", "2024-03-01 09:00:00", "3", "0", "N", "N", "N", "N", "", "N"));
        // Friday 1 to Friday 15 March, Monday 11 a holiday: date_from is not counted, date_to is
        Sql("insert into sr_special_dates (date_type, special_date, special_name) values ('H', '2024-03-11 00:00:00.000', 'Labour Day')");
        Assert.Contains("ws_get_working_days.ws_message = 9", Run("ws_traveller", "ws_get_working_days", "ann", "secret", "2024-03-01", "2024-03-15"));
    }

    [Fact]
    public void J63_name_search_finds_surnames_that_start_with_the_text()
    {
        string result = Run("ws_traveller", "ws_name_search", "ann", "secret", "surname=Brown");
        Assert.Contains("name_search_det[1].surname = Brown", result);
        Assert.Contains("name_search_det[2].surname = Browning", result);
        Assert.DoesNotContain("White", result);
    }

    [Fact]
    public void J63_name_list_filters_on_the_mobile_number()
    {
        Sql("update sr_new_name set mobile_no = '0400111222' where name_id = 1; update sr_new_name set mobile_no = '0400333444' where name_id = 2; insert into sr_req_names (request_id, name_id) values (10, 2);");
        string result = Run("ws_traveller", "ws_get_name_list", "ann", "secret", "mobile_no=0400111222");
        Assert.Contains("name_list_dets[1].surname = Brown", result);
        Assert.DoesNotContain("name_list_dets[2]", result);
    }

    [Fact]
    public void J63_name_lookup_in_the_pathway_system_finds_mobile_and_spaced_phone_numbers()
    {
        Sql("update sr_parameters set sys_property = 'D'");
        PropSql(@"insert into cnaidty values (1), (2);
insert into cnapers (givenname, initials, surname, tfkcnaidty) values ('Carl', 'C', 'Brown', 1);
insert into cnacpny (compname, tfkcnaidty) values ('Acme', 2);
insert into cnacomt values ('Mobile Phone', 'M'), ('Home Phone', 'H'), ('E-mail', 'E');
insert into cnapcom values ('0400 111 222', 'M', 1, '1'), ('03 9555 1234', 'H', 1, '2'), ('carl@x.example', 'E', 1, '3');
insert into cnaccom values ('03 9555 7777', 'H', 2, '1'), ('info@acme.example', 'E', 2, '2');");
        // a person by the mobile number alone
        string result = Run("ws_traveller", "ws_name_lookup", "ann", "secret", "mobile_no=0400111222");
        Assert.Contains("name_search_det[1].mobile_no = 0400 111 222", result);
        Assert.Contains("name_search_det[1].name_origin = Pathway", result);
        // a company by a telephone number typed with spaces together with its e-mail address
        result = Run("ws_traveller", "ws_name_lookup", "ann", "secret", "telephone=03 9555 7777;email_address=info@acme.example");
        Assert.Contains("name_search_det[1].company_name = Acme", result);
        // a person the same way
        result = Run("ws_traveller", "ws_name_lookup", "ann", "secret", "telephone=03 9555 1234;email_address=carl@x.example");
        Assert.Contains("name_search_det[1].surname = Brown", result);
    }

    [Fact]
    public void J63_authority_name_lookup_takes_a_company_name_from_the_surname_of_a_company_only_and_keeps_a_persons_title()
    {
        Sql("update sr_parameters set sys_property = 'V'");
        PropSql("insert into ev_name (name_num, surname, given_name, title) values (1, 'Acme Pty', null, 'Company'), (2, 'Acme Pty', 'Bob', 'Mr')");
        string result = Run("ws_traveller", "ws_name_lookup", "ann", "secret", "surname=Acme");
        Assert.Contains("name_search_det[1].company_name = Acme Pty\n", result);
        Assert.Contains("name_search_det[2].given_names = Bob\n", result);
        Assert.Contains("name_search_det[2].company_name = \n", result);
        Assert.Contains("name_search_det[2].pref_title = Mr\n", result);
    }

    [Fact]
    public void J64_address_search_lists_the_matching_addresses()
    {
        string result = Run("ws_traveller", "ws_address_search", "ann", "secret", "street_name=High;locality=Springfield");
        // an address without a property-system counter (linked) sorts before one that has it
        Assert.Contains("address_list[1].house_number = 14", result);
        Assert.Contains("address_list[1].origin_name = Linked", result);
        Assert.Contains("address_list[2].house_number = 12", result);
        Assert.Contains("address_list[2].origin_name = Merit", result);
        Assert.DoesNotContain("address_list[3]", result);
    }

    [Fact]
    public void J64_property_lookup_without_a_property_system_connection_gives_the_typed_address()
    {
        // no [MagiQ] section in visiondb.ini, so the property system can't be connected
        Sql("update sr_parameters set sys_property = 'X'");
        string result = Run("ws_traveller", "ws_get_property", "ann", "secret", "0", "12", "High", "St", "Springfield");
        Assert.Contains("ws_get_property.property_dets[1].house_number = 12", result);
        Assert.Contains("ws_get_property.property_dets[1].locality = Springfield", result);
    }

    [Fact]
    public void J64_council_manager_property_lookup_gives_a_property_without_unit_no_unit()
    {
        Sql("update sr_parameters set sys_property = 'M'");
        PropSql(@"insert into pr_property (propertynumber, streetid, streetnumber, suburbid, unitnumber) values (201, 1, '3/12', 1, 3), (202, 1, '5', 1, null);
insert into pr_street (name, streetid) values ('HIGH', 1);
insert into pr_suburb (name, suburbid) values ('SPRINGFIELD', 1);");
        string result = Run("ws_traveller", "ws_get_property", "ann", "secret", "0", "0", "HIGH", "-", "SPRINGFIELD");
        Assert.Contains("property_dets[1].house_suffix = 3\n", result);
        Assert.Contains("property_dets[2].property_no = 202", result);
        Assert.Contains("property_dets[2].house_suffix = \n", result);
    }

    [Fact]
    public void J64_council_manager_address_search_splits_an_address_line_into_its_parts()
    {
        // a negative property id stands for address 57 of the name-and-address tables
        Sql("update sr_parameters set sys_property = 'M'");
        PropSql(@"insert into pr_property (propertyid, propertynumber, streetid, streetnumber, suburbid) values (-57, 300, 1, '27', 1);
insert into pr_street (name, streetid) values ('LONG', 1);
insert into na_address (addressid, addressline1, suburbid) values (57, '27 Long Rd', 1);
insert into na_suburb (name, postcode, suburbid) values ('SHELBY', '3001', 1);");
        string result = Run("ws_traveller", "ws_address_search", "ann", "secret", "street_name=Long");
        Assert.Contains("address_list[1].house_number = 27\n", result);
        Assert.Contains("address_list[1].street_name = Long\n", result);
        Assert.Contains("address_list[1].street_type = Rd\n", result);
    }

    [Fact]
    public void J64_lynx_address_search_gives_each_property_its_own_number_and_locality()
    {
        // 102 has both ends of its number range and a locality of another council
        Sql("update sr_parameters set sys_property = 'L'");
        PropSql(@"insert into propertys (property, streetid, streetnofrom, streetnoto, unitno) values (101, 1, '12A', '', 3), (102, 2, '20', '22', null);
insert into streets (id, locality, name, type) values (1, 1, 'MAIN', 1), (2, 2, 'MAIN', 1);
insert into streettype (id, type) values (1, 'ST');
insert into localities (council, id, locality, postcode) values (1, 1, 'SPRINGFIELD', '3000'), (2, 2, 'SHELBY', '3001');");
        string result = Run("ws_traveller", "ws_address_search", "ann", "secret", "street_name=Main");
        Assert.Contains("address_list[1].house_number = 3/12\n", result);
        Assert.Contains("address_list[1].locality = Springfield\n", result);
        Assert.Contains("address_list[2].property_no = 102", result);
        Assert.Contains("address_list[2].house_number = \n", result);
        Assert.Contains("address_list[2].house_suffix = \n", result);
        Assert.Contains("address_list[2].locality = \n", result);
    }

    [Fact]
    public void J64_lynx_address_search_gives_a_street_without_a_type_no_type_of_the_property_before()
    {
        Sql("update sr_parameters set sys_property = 'L'");
        PropSql(@"insert into propertys (property, streetid, streetnofrom, streetnoto) values (101, 1, '12', ''), (103, 3, '5', '');
insert into streets (id, locality, name, type) values (1, 1, 'MAIN', 1), (3, 1, 'MAINWAY', null);
insert into streettype (id, type) values (1, 'ST');
insert into localities (council, id, locality, postcode) values (1, 1, 'SPRINGFIELD', '3000');");
        string result = Run("ws_traveller", "ws_address_search", "ann", "secret", "street_name=Main");
        Assert.Contains("address_list[2].street_name = Mainway\n", result);
        Assert.Contains("address_list[2].street_type = \n", result);
    }

    [Fact]
    public void J64_lynx_address_lookup_keeps_the_street_number_of_a_mailing_address_without_a_unit()
    {
        Sql("update sr_parameters set sys_property = 'L'");
        PropSql(@"insert into clients (client, mailingtype, streetnofrom, streetnoto, streetname, streettype, locality, postcode) values (7, 1, '12', '14', 'MAIN', 1, 'SPRINGFIELD', '3000');
insert into mailtype (abbrev, id) values ('PO Box', 1);
insert into streettype (id, type) values (1, 'ST');");
        string result = Run("ws_traveller", "ws_address_lookup", "ann", "secret", "L", "0", "7");
        Assert.Contains("address_list[1].house_number = 12\n", result);
        Assert.Contains("address_list[1].house_suffix = 12-14\n", result);
    }

    [Fact]
    public void J64_pathway_address_search_keeps_the_unit_number()
    {
        Sql("update sr_parameters set sys_property = 'D'");
        PropSql(@"insert into lpaaddr (strhousnum, strunitnum, tfklpastrt, tfklpasubr, tpklpaaddr) values (12, 3, 'S1', 'B1', 900);
insert into lpastrt (streetname, tpklpastrt) values ('BROADWAY', 'S1');
insert into lpasubr (suburbname, tpklpasubr) values ('SPRINGFIELD', 'B1');
insert into lpaadpr (tfklpaaddr, tfklpaprop) values (900, 'P9');
insert into lpaprop (status, tpklpaprop) values ('C', 'P9');");
        string result = Run("ws_traveller", "ws_address_search", "ann", "secret", "street_name=Broad");
        Assert.Contains("address_list[1].house_number = 12\n", result);
        Assert.Contains("address_list[1].house_suffix = 3/12\n", result);
    }

    [Fact]
    public void J65_name_details_give_addresses_and_requests()
    {
        string result = Run("ws_traveller", "ws_get_name_details", "ann", "secret", "1");
        Assert.Contains("ws_get_name_details.surname = Brown", result);
        Assert.Contains("address_det[1].street_name = High", result);
        Assert.Contains("req_dets[1].request_id = 10", result);
        Assert.Contains("req_dets[1].officer_responsible_name = Ann Smith", result);
    }

    [Fact]
    public void J65_name_summary_gives_each_field_and_address_its_own_values()
    {
        // two active name fields, only the first with a value; a second address without a house number
        Sql(@"insert into sr_gen_udf (class_code, active_ind, udf_no, udf_name, udf_type, order_no) values ('N', 'Y', 1, 'Pension', 'S', 1), ('N', 'Y', 2, 'Pet', 'S', 2);
insert into sr_data_udf (key_id, class_code, udf_no, udf_type, order_no, data_value) values (1, 'N', 1, 'S', 1, 'PC-9');
insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name, postcode) values (4, null, 'Long', 'Rd', 'Shelby', '3001');
insert into sr_name_addrs (name_id, address_id) values (1, 4);");
        string result = Run("ws_traveller", "ws_get_name_summary", "ann", "secret", "1", "10");
        Assert.Contains("udf_dets[1].udf_data = PC-9", result);
        Assert.Contains("udf_dets[2].udf_data = \n", result + "\n");
        Assert.Contains("address_dets[2].address_desc = Long Rd Shelby 3001", result);
    }

    [Fact]
    public void J66_address_details_need_the_view_right()
    {
        Assert.Contains("ws_get_address_details.address_id = 0", Run("ws_traveller", "ws_get_address_details", "ann", "secret", "1"));
        Sql(@"update sr_sys_funct_data set delete_ind = 'Y' where sys_code = 'TRAVELLER' and function_code = 'VIEW';
insert into sr_req_det_texts (request_id, part_no, part_text) values (10, 2, ' near school');
insert into sr_comments (key_class, key_code, key_date, key_time, responsible_code, comment_txt) values ('R', '10', '2024-03-01 00:00:00', '2024-03-01 10:15:00', 'ANN', 'Called customer');");
        string result = Run("ws_traveller", "ws_get_address_details", "ann", "secret", "1");
        Assert.Contains("ws_get_address_details.street_name = High", result);
        Assert.Contains("name_dets[1].surname = Brown", result);
        Assert.Contains("req_dets[1].request_id = 10", result);
        // each text part and each comment once: "Hole in road near school", "01-Mar-24 @ 10:15 AM by Ann Smith\r\nCalled customer\r\n"
        Assert.Contains("req_dets[1].request_description = SG9sZSBpbiByb2FkIG5lYXIgc2Nob29s", result);
        Assert.Contains("req_dets[1].request_comments = MDEtTWFyLTI0IEAgMTA6MTUgQU0gYnkgQW5uIFNtaXRoDQpDYWxsZWQgY3VzdG9tZXINCg==", result);
    }

    [Fact]
    public void J66_address_details_do_not_count_an_ended_association()
    {
        Sql(@"update sr_parameters set sys_property = 'P';
insert into sr_sys_funct_data (security_group, sys_code, function_code, delete_ind, other1_ind) values ('ADMIN', 'TRAVELLER', 'VIEW', 'Y', 'Y');");
        PropSql(@"insert into nucassociationcontrol (association_type, identity1_description, related_table1, related_table2) values ('OWN', 'Owner', 'Pr', 'Name');
insert into nucassociation (association_type, key1, key2, date_effective) values ('OWN', 'P100', '9001', '2020-01-01');");
        string current = Run("ws_traveller", "ws_get_address_details", "ann", "secret", "1");
        Assert.Contains("ws_get_address_details.assoc_cnt = 1\n", current);
        PropSql("insert into nucassociation (association_type, key1, key2, date_effective, date_ended) values ('OWN', 'P100', '9002', '2020-01-01', '2021-01-01')");
        string withEnded = Run("ws_traveller", "ws_get_address_details", "ann", "secret", "1");
        Assert.Contains("ws_get_address_details.assoc_cnt = 1\n", withEnded);
    }

    [Fact]
    public void J67_associations_are_counted_in_the_property_system()
    {
        Sql(@"update sr_parameters set sys_property = 'P';
insert into sr_sys_funct_data (security_group, sys_code, function_code, other4_ind) values ('ADMIN', 'ADDRESS', 'ADDRSUM4', 'Y');");
        PropSql(@"insert into nucassociationcontrol (association_type, identity1_description, related_table1, related_table2, identity2_form, identity2_keyname) values ('OWN', 'Owner', 'Pr', 'Name', 'w_name', 'name_ctr');
insert into nucassociation (association_type, key1, key2, date_effective) values ('OWN', 'P100', '9001', '2020-01-01'), ('OWN', 'P100', '9002', '2020-01-01'), ('OWN', 'P999', '9003', '2020-01-01');");
        string result = Run("ws_traveller", "ws_get_addr_assocs", "ann", "secret", "1", "N");
        Assert.Contains("assoc_sum_det[1].type_desc = Owner", result);
        Assert.Contains("assoc_sum_det[1].type_cnt = 2", result);
        Assert.Contains("assoc_sum_det[1].type_cnt = 2", Run("ws_portal", "ws_get_prop_associations", "ann", "secret", "1", "55", "P100"));
        result = Run("ws_portal", "ws_get_prop_associations", "ann", "guess", "1", "55", "P100");
        Assert.Contains("ws_get_prop_associations.ws_message = Error invalid Merit username/password entered", result);
        Assert.Contains("assoc_sum_det = (empty)", result);
    }

    [Fact]
    public void J67_rating_details_of_an_unknown_property_are_refused()
    {
        Sql("update sr_parameters set sys_property = 'P'");
        PropSql("insert into nucproperty (property_no, assessment_no) values (100, 'A-1')");
        Assert.Contains("prop_rating_dets[1].assessment_no = A-1", Run("ws_portal", "ws_get_propsys_addr_details", "ann", "secret", "1", "0", "100"));
        string result = Run("ws_portal", "ws_get_propsys_addr_details", "ann", "secret", "1", "0", "999");
        Assert.Contains("ws_get_propsys_addr_details.ws_status = -1", result);
        Assert.Contains("ws_get_propsys_addr_details.ws_message = Error - Property number doesn't exists", result);
    }

    [Fact]
    public void J67_animals_of_a_property_come_with_their_owners()
    {
        Sql("update sr_parameters set sys_property = 'P'");
        PropSql(@"insert into animaster (animal_ctr, animal_name, disposal_desc) values (1, 'Rex', 'Active'), (2, 'Tom', 'Lapsed');
insert into nucproperty (property_no) values (100);
insert into nucname (name_ctr, name, given_names) values (9001, 'Brown', 'Carl'), (9002, 'White', 'Eve');
insert into nucassociation (association_type, key1, key2) values ('aniprop', '1', '100'), ('aniowner', '1', '9001'), ('aniprop', '2', '100'), ('aniowner', '2', '9002');");
        string result = Run("ws_traveller", "ws_get_ci_animals", "ann", "secret", "100");
        Assert.Contains("animal_dets[1].animal_name = REX", result);
        Assert.Contains("animal_dets[1].owner_surname = BROWN", result);
        Assert.Contains("animal_dets[2].animal_name = TOM", result);
        Assert.Contains("animal_dets[2].owner_name = EVE", result);
        Assert.DoesNotContain("animal_dets[3]", result);
    }

    [Fact]
    public void J67_attribute_details_list_each_attribute_of_the_type()
    {
        Sql(@"update sr_parameters set sys_property = 'P';
insert into sr_sys_funct_data (security_group, sys_code, function_code, add_ind) values ('ADMIN', 'ADDRESS', 'ADDRSUM5', 'Y');");
        PropSql(@"insert into nucattributecontrol (attribute_type, description, text1_label) values ('POOL', 'Swimming pool', 'Fence');
insert into nucattribute (table_no, attribute_ctr, attribute_type, status, text1) values ('P100', 1, 'POOL', 'C', 'Glass'), ('P100', 2, 'POOL', 'C', 'Mesh'), ('P999', 3, 'POOL', 'C', 'Wood');");
        string result = Run("ws_traveller", "ws_get_attrib_dets", "ann", "secret", "1", "POOL", "Swimming pool", "2", "POOL", "C", "0");
        Assert.Contains("attrib_det_det[1].fld_01_data = Glass", result);
        Assert.Contains("attrib_det_det[2].fld_01_data = Mesh", result);
        Assert.DoesNotContain("attrib_det_det[3]", result);
    }

    [Fact]
    public void J68_added_name_note_is_listed_with_its_text()
    {
        Run("ws_traveller", "ws_mod_name_notes", "ann", "secret", "1", "0", "2024-01-01 00:00:00", "2024-12-31 00:00:00", "Dog on premises", "ADD");
        string result = Run("ws_traveller", "ws_get_name_address_notes", "ann", "secret", "NAME", "1");
        Assert.Contains("notes_dets[1].notes = Dog on premises", result);
        Assert.Contains("notes_dets[1].set_by = Ann Smith", result);
        Assert.Contains("ws_get_name_address_notes.name_txt = Brown Carl", result);
        // a change of the text alone is saved, logged as an event and audited
        Run("ws_traveller", "ws_mod_name_notes", "ann", "secret", "1", "700", "2024-01-01 00:00:00", "2024-12-31 00:00:00", "Dog in yard", "MODIFY");
        Assert.Equal("Dog on premises|Dog in yard", Sql("select old_data||'|'||new_data from pb_audit where change_field = 'Note Details' and operation = 'M'"));
        Assert.Contains("ws_mod_name_notes.ws_status = 0", Run("ws_traveller", "ws_mod_name_notes", "ann", "secret", "1", "700", "", "", "", "delete"));
        Assert.Contains("notes_dets = (empty)", Run("ws_traveller", "ws_get_name_address_notes", "ann", "secret", "NAME", "1"));
    }

    [Fact]
    public void J68_address_notes_include_the_whole_street_notes()
    {
        Sql(@"insert into sr_address_spec (address_id, link_id, responsible_code) values (1, 41, 'ANN');
insert into sr_address_gen (street_name, type_name, locality_name, link_id, responsible_code) values ('High', 'St', 'Springfield', 42, 'ANN'), ('Low', 'Rd', 'Shelby', 43, 'ANN');
insert into sr_address_note (link_id, part_no, part_test) values (41, 1, 'Dog on premises'), (42, 1, 'Road works in March'), (43, 1, 'Other street');");
        string result = Run("ws_traveller", "ws_get_name_address_notes", "ann", "secret", "ADDRESS", "1");
        Assert.Contains("notes_dets[1].notes = Dog on premises", result);
        Assert.Contains("notes_dets[2].note_type = Street", result);
        Assert.Contains("notes_dets[2].notes = Road works in March", result);
        Assert.DoesNotContain("notes_dets[3]", result);
    }

    [Fact]
    public void J69_global_search_finds_customers_by_name()
    {
        Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind) values ('ADMIN', 'ENQUIRY', 'KEYSRCH', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y')");
        string result = Run("ws_traveller", "ws_search", "ann", "secret", "Brown", "10", "NAME");
        Assert.Contains("search_dets[1].result_type = Name", result);
        Assert.Contains("search_dets[1].description = Q2FybCBCcm93bg==", result);
        Assert.Contains("search_dets[2].key_id = 2", result);
        Assert.DoesNotContain("search_dets[3]", result);
    }

    [Fact]
    public void J69_udf_search_for_yes_finds_requests_and_tasks_with_a_yes_field()
    {
        Sql(@"insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind) values ('ADMIN', 'ENQUIRY', 'KEYSRH4', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y');
insert into sr_req_udf (request_id, order_no, udf_no, udf_type, data_value) values (10, 1, 1, 'Y', 'Y');
insert into sr_act_udf (action_id, order_no, udf_no, udf_type, data_value) values (100, 1, 1, 'Y', 'Y');");
        string result = Run("ws_traveller", "ws_search", "ann", "secret", "yes", "10", "UDF");
        Assert.Contains("search_dets[1].key_id = 10", result);
        Assert.Contains("search_dets[2].result_type = Task", result);
    }

    [Fact]
    public void J69_quoted_facility_search_finds_that_facility_only()
    {
        Sql(@"insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind) values ('ADMIN', 'ENQUIRY', 'KEYSRCH', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y');
insert into sr_new_facility (facility_id, facility_name, facility_desc, active_ind, facility_no) values (7, 'Pool', 'Swimming pool', 'Y', 'F7'), (8, 'Pool Kiosk', 'Kiosk', 'Y', 'F8');");
        string result = Run("ws_traveller", "ws_search", "ann", "secret", "'Pool'", "10", "FACILITY");
        Assert.Contains("search_dets[1].key_id = 7", result);
        Assert.DoesNotContain("search_dets[2]", result);
    }

    [Fact]
    public void J69_request_number_search_of_a_provider_officer_finds_its_unallocated_web_request()
    {
        Sql(@"insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind) values ('ADMIN', 'ENQUIRY', 'ICONSRCH', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y');
update sr_responsible set computer_point = 'PRV1';
insert into sr_providers (provider_no, provider_name) values ('PRV1', 'Acme');
insert into sr_web_input (request_id, provider_no, category_txt, inp_time) values (55, 'PRV1', 'Broken light', '2024-03-01 09:30:00');");
        string result = Run("ws_traveller", "ws_search", "ann", "secret", "55", "10", "REQUEST");
        Assert.Contains("search_dets[1].result_type = Unallocated Request", result);
        Assert.Contains("search_dets[1].key_id = 55", result);
    }

    [Fact]
    public void J69_phone_search_skips_a_number_of_an_officer_that_no_longer_exists()
    {
        Sql(@"insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind) values ('ADMIN', 'ENQUIRY', 'KEYSRH2', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y');
insert into sr_telephone_nos (rel_no, telephone_no, system_no, key_id, key_code) values (1, 399991234, 1, 1, null), (2, 399991234, 3, null, 'GONE');");
        string result = Run("ws_traveller", "ws_search", "ann", "secret", "399991234", "10", "NAME");
        Assert.Contains("search_dets[1].result_type = Name", result);
        Assert.DoesNotContain("search_dets[2]", result);
    }

    [Fact]
    public void J69_cloud_address_search_lists_a_street_whose_name_holds_err()
    {
        System.Net.HttpListener cloud = Serve("127.0.0.1", c => "<ws_searchResult><ws_status>1</ws_status><search_details><result_type>Address</result_type><key_id>77</key_id><description>1 Ferry Tce</description><result_code>P</result_code></search_details></ws_searchResult>", out string url);
        File.AppendAllText(Path.Combine(drive, "visiondb.ini"), "\n[ZenleBexSettings]\nzenlebex=Y\nZenleBexURL=" + url + "\n");
        Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind) values ('ADMIN', 'ENQUIRY', 'QUICK', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y')");
        using (cloud)
        {
            string result = Run("ws_traveller", "ws_search", "ann", "secret", "Ferry", "10", "ADDRESS");
            Assert.Contains("search_dets[1].key_id = 77", result);
        }
    }

    [Fact]
    public void J70_officer_summary_lists_requests_and_actions()
    {
        Sql("update sr_responsible set profile_password = 'mailpw'");
        string result = Run("ws_traveller", "ws_get_officer_summary", "ann", "secret", "ANN", "10");
        Assert.Contains("officer_det.surname = Smith", result);
        Assert.DoesNotContain("mailpw", result);
        Assert.Contains("request_det[1].request_id = 10", result);
        Assert.Contains("action_det[1].action_id = 100", result);
        // the one text part once ("Hole in road"), and no comment gives no comment text
        Assert.Contains("request_det[1].request_description = SG9sZSBpbiByb2Fk" + System.Environment.NewLine, result);
        Assert.Contains("request_det[1].request_comments = " + System.Environment.NewLine, result);
    }

    [Fact]
    public void J71_home_totals_count_the_callers_open_and_overdue_actions()
    {
        string result = Run("ws_traveller", "ws_get_homescrn_totals", "ann", "secret");
        Assert.Contains("ws_get_homescrn_totals.unfin_act_tot = 1", result);
        Assert.Contains("ws_get_homescrn_totals.overdue_act_tot = 1", result);
        Assert.Contains("ws_get_homescrn_totals.esc_act_tot = 0", result);
    }

    [Fact]
    public void J65_name_details_give_each_request_only_its_own_description()
    {
        // a newer request 11 of the same customer with one comment; request 10 comes second
        Sql(@"insert into sr_requests (request_id, service_code, request_code, function_code, request_date, request_time, finalised_ind, responsible_code, name_id, address_id) values (11, 'RD', 'PH', 'FIX', '2024-04-01 00:00:00', '2024-04-01 09:30:00', 'N', 'ANN', 1, 1);
insert into sr_req_names (request_id, name_id) values (11, 1);
insert into sr_comments (key_class, key_code, key_date, key_time, responsible_code, comment_txt) values ('R', '11', '2024-04-01 00:00:00', '2024-04-01 10:15:00', 'ANN', 'Called customer');");
        string result = Run("ws_traveller", "ws_get_name_details", "ann", "secret", "1");
        Assert.Contains("req_dets[2].request_id = 10", result);
        // "Hole in road", without request 11's comment before it
        Assert.Contains("req_dets[2].request_description = SG9sZSBpbiByb2Fk" + System.Environment.NewLine, result);
    }

    [Fact]
    public void J66_external_address_keeps_a_street_name_that_starts_with_its_type()
    {
        Sql("update sr_parameters set sys_property = 'G', next_address_id = 40");
        PropSql("insert into merit_property_addresses (assessment_id, assess_number, addr_house_number_1, addr_house_number, street_namex, street_type_name, locality_name, locality_postcode, street_type_abbreviation) values (900, 1234, 7, '7', 'STANLEY ST', 'STREET', 'SHELBY', 3001, 'ST')");
        string result = Run("ws_traveller", "ws_get_external_address", "ann", "secret", "900");
        Assert.Contains("ws_get_external_address.street_name = Stanley" + System.Environment.NewLine, result);
    }

    [Fact]
    public void J70_officer_requests_give_no_function_name_to_a_request_without_one()
    {
        Sql("insert into sr_requests (request_id, service_code, request_code, function_code, request_date, request_time, finalised_ind, responsible_code) values (11, 'RD', 'PH', '', '2024-03-02 00:00:00', '2024-03-02 09:30:00', 'N', 'ANN')");
        string result = Run("ws_traveller", "ws_get_officer_requests", "ann", "secret", "ANN");
        Assert.Contains("request_det[1].function_name = Fix it", result);
        Assert.Contains("request_det[2].request_id = 11", result);
        Assert.Contains("request_det[2].function_name = " + System.Environment.NewLine, result);
    }

    [Fact]
    public void J70_officer_actions_give_an_action_without_codes_none_of_the_previous_names()
    {
        // action 101 on request 11, which has no function code, and with no status code
        Sql(@"insert into sr_requests (request_id, service_code, request_code, function_code, request_date, request_time, finalised_ind, responsible_code) values (11, 'RD', 'PH', '', '2024-03-02 00:00:00', '2024-03-02 09:30:00', 'N', 'ANN');
insert into sr_assigned_to (request_id, action_id, position_no, responsible_code, reason_assigned, assign_date, assign_time, booked_date, booked_time, finalised_ind, action_format) values (11, 101, 10, 'ANN', 'INSP', '2024-03-02 00:00:00', '2024-03-02 09:00:00', '2024-03-06 00:00:00', '2024-03-06 17:00:00', 'N', 'A');");
        string result = Run("ws_traveller", "ws_get_officer_actions", "ann", "secret", "ANN");
        Assert.Contains("action_det[1].status = Open", result);
        Assert.Contains("action_det[1].function_name = Fix it", result);
        Assert.Contains("action_det[2].action_id = 101", result);
        Assert.Contains("action_det[2].status = " + System.Environment.NewLine, result);
        Assert.Contains("action_det[2].function_name = " + System.Environment.NewLine, result);
    }

    [Fact]
    public void J70_officer_actions_keep_the_comment_history_when_a_comment_has_no_text()
    {
        Sql("insert into sr_comments (key_class, key_code, key_date, key_time, responsible_code, comment_txt) values ('A', '100', '2024-03-01 00:00:00', '2024-03-01 10:15:00', 'ANN', 'Called customer'), ('A', '100', '2024-03-01 00:00:00', '2024-03-01 11:15:00', 'ANN', null)");
        string result = Run("ws_traveller", "ws_get_officer_actions", "ann", "secret", "ANN");
        // "01-Mar-24 @ 10:15 AM by Ann Smith\r\nCalled customer\r\n01-Mar-24 @ 11:15 AM by Ann Smith\r\n\r\n"
        Assert.Contains("action_det[1].action_comments = MDEtTWFyLTI0IEAgMTA6MTUgQU0gYnkgQW5uIFNtaXRoDQpDYWxsZWQgY3VzdG9tZXINCjAxLU1hci0yNCBAIDExOjE1IEFNIGJ5IEFubiBTbWl0aA0KDQo=", result);
    }

    [Fact]
    public void J71_graph_counts_actions_due_late_on_the_last_day_of_the_month()
    {
        Sql("insert into sr_assigned_to (request_id, action_id, responsible_code, reason_assigned, booked_date, booked_time, finalised_ind) values (10, 101, 'ANN', 'INSP', '2024-03-31 00:00:00.000', '2024-03-31 10:00:00.000', 'N')");
        string result = Run("ws_traveller", "ws_get_homescrn_graph", "ann", "secret", "2024-03-15");
        Assert.Contains("tot_dayofmonth[5].act_due_cnt = 1", result);
        Assert.Contains("tot_dayofmonth[31].act_due_cnt = 1", result);
    }

    [Fact]
    public void J71_graph_puts_each_open_action_in_one_due_bucket()
    {
        // graph date 14 March: action 101 is due tomorrow (15 March), action 102 in six days (20 March)
        Sql("insert into sr_assigned_to (request_id, action_id, responsible_code, reason_assigned, booked_date, booked_time, finalised_ind) values (10, 101, 'ANN', 'INSP', '2024-03-15 00:00:00.000', '2024-03-15 09:00:00.000', 'N'), (10, 102, 'ANN', 'INSP', '2024-03-20 00:00:00.000', '2024-03-20 09:00:00.000', 'N')");
        string result = Run("ws_traveller", "ws_get_homescrn_graph", "ann", "secret", "2024-03-14");
        Assert.Contains("ws_get_homescrn_graph.tmrw_all = 1", result);
        Assert.Contains("ws_get_homescrn_graph.twofive_all = 0", result);
        Assert.Contains("ws_get_homescrn_graph.sixplus_my = 1", result);
        Assert.Contains("ws_get_homescrn_graph.sixplus_all = 1", result);
    }

    [Fact]
    public void J63_name_search_by_mobile_number_alone_finds_a_linked_customer()
    {
        Sql("insert into sr_new_name (name_id, surname, given_names, mobile_no, name_ctr) values (4, 'Green', 'Gil', '0400 999 888', 77)");
        string result = Run("ws_traveller", "ws_name_search", "ann", "secret", "mobile_no=0400999888");
        Assert.Contains("name_search_det[1].surname = Green", result);
        Assert.Contains("name_search_det[1].name_origin = Linked", result);
    }

    [Fact]
    public void J60_suspending_an_unknown_action_writes_no_audit_entry()
    {
        Assert.Contains("ws_suspend_action.ws_status = -1", Run("ws_merit_action", "ws_suspend_action", "ann", "secret", "10", "999", "2024-03-02 00:00:00", "2024-03-10 00:00:00", "away"));
        Assert.Equal(0L, Sql("select count(*) from pb_audit"));
    }

    [Fact]
    public void J60_suspension_whose_detail_row_is_refused_leaves_the_action_open()
    {
        Sql("create trigger no_det before insert on sr_suspend_det begin select raise(abort, 'no room'); end");
        Assert.Contains("ws_suspend_action.ws_message = Error creating suspended action - no room", Run("ws_merit_action", "ws_suspend_action", "ann", "secret", "10", "100", "2024-03-02 00:00:00", "2024-03-10 00:00:00", "away"));
        Assert.Equal("OPEN", Sql("select status_code from sr_assigned_to where action_id = 100"));
    }

    [Fact]
    public void J70_officer_summary_keeps_request_comments_beside_one_without_text()
    {
        Sql(@"insert into sr_comments (key_id, key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (1, '10', 'R', '2024-03-01 00:00:00', '2024-03-01 10:00:00', 'ANN', 'Crew booked');
insert into sr_comments (key_id, key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (2, '10', 'R', '2024-03-02 00:00:00', '2024-03-02 11:00:00', 'ANN', null)");
        string result = Run("ws_traveller", "ws_get_officer_summary", "ann", "secret", "ANN", "10");
        string line = result.Split('\n').First(l => l.Contains(".request_det[1].request_comments = "));
        string comments = line.Substring(line.IndexOf(" = ") + 3).Trim();
        Assert.Contains("Crew booked", System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(comments)));
    }

    [Fact]
    public void J64_proclaim_address_on_a_floor_keeps_the_floor_apart_from_the_house_number()
    {
        Sql("update sr_parameters set sys_property = 'P'");
        PropSql(@"insert into nucaddress (address_ctr, property_no, street_no, house_no, floor_no) values (77, 100, 7, 12, 3);
insert into nucstreet (street_no, street_name, locality_ctr) values (7, 'BROADWAY', 1);
insert into nuclocality (locality_ctr, locality_name, postcode) values (1, 'SPRINGFIELD', '3000');");
        string result = Run("ws_traveller", "ws_address_search", "ann", "secret", "street_name=Broad");
        Assert.Contains("address_list[1].house_suffix = Floor 3 12\n", result + "\n");
    }

    [Fact]
    public void J69_lynx_address_search_gives_a_locality_of_another_council_no_locality_of_the_property_before()
    {
        Sql(@"update sr_parameters set sys_property = 'L';
insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind) values ('ADMIN', 'ENQUIRY', 'QUICK', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y');
insert into sr_new_address (address_id, property_no) values (4, '101'), (5, '102');");
        PropSql(@"insert into propertys (property, streetid, streetnofrom, streetnoto) values (101, 1, '12', ''), (102, 2, '20', '');
insert into streets (id, locality, name, type) values (1, 1, 'MAIN', 1), (2, 2, 'MAIN', 1);
insert into streettype (id, type) values (1, 'ST');
insert into localities (council, id, locality, postcode) values (1, 1, 'SPRINGFIELD', '3000'), (2, 2, 'SHELBY', '3001');");
        string result = Run("ws_traveller", "ws_search", "ann", "secret", "Main", "10", "ADDRESS");
        Assert.Contains("search_dets[2].description = MjAgTUFJTiBTVA==\n", result); // 20 MAIN ST
    }

    [Fact]
    public void J69_lynx_address_search_gives_a_street_without_a_type_no_type_of_the_property_before()
    {
        Sql(@"update sr_parameters set sys_property = 'L';
insert into sr_sys_funct_data (security_group, sys_code, function_code, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind) values ('ADMIN', 'ENQUIRY', 'QUICK', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y');
insert into sr_new_address (address_id, property_no) values (4, '101'), (5, '103');");
        PropSql(@"insert into propertys (property, streetid, streetnofrom, streetnoto) values (101, 1, '12', ''), (103, 3, '5', '');
insert into streets (id, locality, name, type) values (1, 1, 'MAIN', 1), (3, 1, 'MAINWAY', null);
insert into streettype (id, type) values (1, 'ST');
insert into localities (council, id, locality, postcode) values (1, 1, 'SPRINGFIELD', '3000');");
        string result = Run("ws_traveller", "ws_search", "ann", "secret", "Main", "10", "ADDRESS");
        Assert.Contains("search_dets[2].description = NSBNQUlOV0FZIFNQUklOR0ZJRUxE\n", result); // 5 MAINWAY SPRINGFIELD
    }
}
