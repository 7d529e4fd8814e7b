// J14 to J27: reference data look-ups (types, code lists, streets, centres, providers, officers,
// general codes, action codes, facilities, keywords, web forms), help notes, the knowledge base,
// standard notes and bookmarks.
using System.Linq;
using Xunit;

public class ReferenceJobs : JobTest
{
    /// <summary>An officer whose security group sees data group ALL, and two services with three
    /// request types: ROADS/POT, ROADS/SIGN (count-only functions) in ALL, PARKS/TREE in OTHER.</summary>
    public ReferenceJobs()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_sys_funct_data (security_group, sys_code, function_code, gen_code, wb_code) values ('ADMIN', 'SECURITY', 'DATAGRP', 'ALL', 'ALL');
insert into sr_service_types (service_code, service_name, active_ind) values ('ROADS', 'Roads', 'Y'), ('PARKS', 'Parks', 'Y');
insert into sr_request_types (service_code, request_code, request_name, count_only, priority_code, normal_response, active_ind) values ('ROADS', 'POT', 'Pothole', 'N', 'P1', 5, 'Y'), ('ROADS', 'SIGN', 'Sign down', 'Y', 'P2', 2, 'Y'), ('PARKS', 'TREE', 'Tree fallen', 'N', 'P1', 1, 'Y');
insert into sr_request_fncts (service_code, request_code, function_code, function_name, active_ind, count_only, oride_ind) values ('ROADS', 'POT', 'FIX', 'Fix it', 'Y', 'N', 'N'), ('ROADS', 'SIGN', 'UP', 'Put up', 'Y', 'Y', 'Y'), ('PARKS', 'TREE', 'CUT', 'Cut up', 'Y', 'N', 'N');
insert into sr_data_service (data_group, service_code, request_code) values ('ALL', 'ROADS', 'POT'), ('ALL', 'ROADS', 'SIGN'), ('OTHER', 'PARKS', 'TREE');");
    }

    string Admin(params string[] args) => Run(new[] { "ws_merit_admin" }.Concat(args).ToArray());

    [Fact]
    public void J14_request_types_are_those_of_the_officers_data_group()
    {
        string result = Admin("ws_get_request_types", "ann", "secret", "");
        Assert.Contains("request_types_det[1].request_code = POT", result);
        Assert.Contains("request_types_det[1].response_days = 5", result);
        Assert.Contains("request_types_det[2].request_code = SIGN", result);
        Assert.DoesNotContain("TREE", result);
        Sql("insert into sr_request_doc_save (service_code, request_code, function_code, edms_srf_link) values ('ROADS', 'POT', '', 'L1')");
        string web = Admin("ws_get_wb_request_types", "ann", "secret", "");
        Assert.Contains("request_types_det[1].edms_link = Y", web);
        Assert.Contains("request_types_det[2].edms_link = N", web);
    }

    [Fact]
    public void J14_excluded_group_does_not_see_count_only_request_types()
    {
        Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, other5_ind) values ('ADMIN', 'TRAVELLER', 'MAINT', 'Y')");
        string result = Admin("ws_get_request_types", "ann", "secret", "");
        Assert.Contains("request_types_det[1].request_code = POT", result);
        Assert.DoesNotContain("SIGN", result);
    }

    [Fact]
    public void J14_web_request_types_list_only_their_own_adhoc_officers()
    {
        Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, weekend_ind, assign_code) values ('ROADS', 'POT', '', 1, 0, 'K', 'INSP')");
        string web = Admin("ws_get_wb_request_types", "ann", "secret", "");
        Assert.Contains("request_types_det[1].adhoc_officers[1].action_reqd = INSP", web);
        Assert.DoesNotContain("request_types_det[2].adhoc_officers[1]", web);
    }

    [Fact]
    public void J15_code_lists_come_in_one_call_with_the_next_request_number()
    {
        Sql(@"insert into sr_parameters (next_request_id) values (100);
insert into sr_priority_codes values ('P1', 'Urgent'), ('P2', 'Normal');
insert into sr_providers (provider_no, provider_name) values ('PR1', 'Acme Roads');
insert into sr_language values ('EN', 'English');");
        string result = Admin("ws_get_req_codes_1", "ann", "secret");
        Assert.Contains("priority_det[1].priority_name = Normal", result);
        Assert.Contains("priority_det[2].priority_name = Urgent", result);
        Assert.Contains("provider_det[1].provider_name = Acme Roads", result);
        Assert.Contains("req_type_dets[1].req_type_name = English", result);
        Assert.Contains("ws_get_req_codes_1.next_request_id = 100", result);
        Assert.Equal(101L, Sql("select next_request_id from sr_parameters"));
    }

    [Fact]
    public void J16_partial_street_matches_the_start_of_the_name_and_segments_keep_their_ranges()
    {
        Sql("insert into sr_unique_street values ('S1', 'Main'), ('S2', 'Hamilton'), ('S3', 'Marine')");
        string result = Admin("ws_get_partial_street", "ann", "secret", "ma");
        Assert.Contains("street_det[1].street_name = Main", result);
        Assert.Contains("street_det[2].street_name = Marine", result);
        Assert.DoesNotContain("Hamilton", result);
        Sql("insert into sr_street_detail (street_id, street_code, range_even_low, range_even_high) values (1, 'S1', 2, 98), (2, 'S3', 4, 40)");
        string segments = Admin("ws_get_street_segment", "ann", "secret");
        Assert.Contains("street_segment_det[1].range_even_low = 2", segments);
        Assert.Contains("street_segment_det[1].range_even_high = 98", segments);
    }

    [Fact]
    public void J17_departments_come_with_their_division()
    {
        Sql("insert into sr_dep_codes values ('DP2', 'Parks dept', 'D2'), ('DP1', 'Roads dept', 'D1')");
        string result = Admin("ws_get_departments", "ann", "secret");
        Assert.Contains("department_det[1].division_code = D1", result);
        Assert.Contains("department_det[1].department_name = Roads dept", result);
        Assert.Contains("department_det[2].department_code = DP2", result);
    }

    [Fact]
    public void J18_providers_are_listed_by_name()
    {
        Sql("insert into sr_providers (provider_no, provider_name, contact_name) values ('PR2', 'Zed Trees', 'Zoe'), ('PR1', 'Acme Roads', 'Joe')");
        string result = Admin("ws_get_providers", "ann", "secret");
        Assert.Contains("provider_det[1].provider_no = PR1", result);
        Assert.Contains("provider_det[1].contact_name = Joe", result);
        Assert.Contains("provider_det[2].provider_name = Zed Trees", result);
    }

    [Fact]
    public void J19_officers_are_listed_by_surname_with_their_department_name()
    {
        Sql(@"insert into sr_dep_codes values ('DP1', 'Roads dept', 'D1');
insert into sr_responsible (responsible_code, user_id, surname, given_names, div_code, dep_code, terminate_ind) values ('BOB', 'bob', 'Adams', 'Bob', 'D1', 'DP1', 'N');");
        string result = Admin("ws_get_officers", "ann", "secret");
        Assert.Contains("merit_officer_details[1].responsible_code = BOB", result);
        Assert.Contains("merit_officer_details[1].dep_name = Roads dept", result);
        Assert.Contains("merit_officer_details[2].responsible_code = ANN", result);
        Assert.Contains("merit_officer_details[2].dep_name = \n", result);
    }

    [Fact]
    public void J19_officer_list_carries_no_profile_password()
    {
        Sql("update sr_responsible set profile_password = 'mailpw'");
        Assert.Contains("merit_officer_details[1].profile_password = \n", Admin("ws_get_officers", "ann", "secret"));
    }

    [Fact]
    public void J20_how_received_lists_only_active_codes()
    {
        Sql("insert into sr_how_received (active_ind, received_code, received_name) values ('Y', 'PH', 'Phone'), ('N', 'FX', 'Fax')");
        string result = Admin("ws_get_how_received", "ann", "secret");
        Assert.Contains("how_received_det[1].how_received_code = PH", result);
        Assert.DoesNotContain("Fax", result);
    }

    [Fact]
    public void J21_action_codes_of_a_request_type()
    {
        Sql(@"insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, active_ind) values ('ROADS', 'POT', 'FIX', 'INSP', 'Inspect site', 'Y'), ('PARKS', 'TREE', 'CUT', 'SAW', 'Saw', 'Y');
insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, active_ind) values ('ROADS', 'POT', 'FIX', 'INSP', 'DONE', 'Inspected', 'Y');");
        string required = Admin("ws_get_action_required", "ann", "secret", "ROADS", "POT", "FIX");
        Assert.Contains("action_reqd_det[1].assign_name = Inspect site", required);
        Assert.DoesNotContain("SAW", required);
        Assert.Contains("action_completed_det[1].action_name = Inspected", Admin("ws_get_action_completed", "ann", "secret", "ROADS", "POT", "FIX"));
    }

    [Fact]
    public void J22_facility_summary_counts_every_request_and_lists_up_to_max_req()
    {
        Sql(@"insert into sr_common_codes values ('HALL', 'Community hall', '37');
insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (5, 12, 'Main', 'Street', 'Springfield');
insert into sr_new_facility (active_ind, address_id, facility_id, facility_name, facility_no, facility_type, responsible_code) values ('Y', 5, 7, 'Town Hall', 'F7', 'HALL', 'ANN');
insert into sr_requests (request_id, service_code, request_code, function_code, request_time, responsible_code) values (100, 'ROADS', 'POT', 'FIX', '2024-03-01 09:30:00.000', 'ANN'), (101, 'ROADS', 'SIGN', null, '2024-03-02 10:00:00.000', 'ANN');
insert into sr_req_facilities (request_id, facility_id) values (100, 7), (101, 7);
insert into sr_facility_spec (facility_id, link_id, set_date, set_time, responsible_code, active_ind, from_time, to_time) values (7, 31, '2024-02-01 00:00:00', '2024-02-01 08:15:00', 'ANN', 'Y', '2024-02-01 00:00:00', '2024-12-31 00:00:00');");
        string result = Run("ws_traveller", "ws_get_facility_summary", "ann", "secret", "7", "1");
        Assert.Contains("ws_get_facility_summary.facility_type = Community hall", result);
        Assert.Contains("ws_get_facility_summary.officer_name = Ann Smith", result);
        Assert.Contains("ws_get_facility_summary.street_name = Main", result);
        Assert.Contains("ws_get_facility_summary.request_cnt = 2", result);
        Assert.Contains("request_dets[1].function_name = Fix it", result);
        Assert.DoesNotContain("request_dets[2]", result);
        Assert.Contains("note_dets[1].set_by = Ann Smith", result);
        Assert.Contains("note_dets[1].to_date = 2024-12-31 00:00:00", result);
        Assert.Contains("note_dets[1].active_ind = Y", result);
    }

    [Fact]
    public void J23_keyword_finds_its_request_type()
    {
        Sql("insert into sr_keywords (key_word, service_code, request_code) values ('pothole', 'ROADS', 'POT'), ('pothole', 'ROADS', 'SIGN')");
        Sql("insert into sr_request_doc_save (service_code, request_code, function_code, edms_srf_link) values ('ROADS', 'POT', '', 'L1')");
        string result = Admin("ws_get_keyword_hits", "ann", "secret", "POTHOLE");
        Assert.Contains("keyword_result[1].service_name = Roads", result);
        Assert.Contains("keyword_result[1].request_name = Pothole", result);
        Assert.Contains("keyword_result[1].edms_link = Y", result);
        Assert.Contains("keyword_result[2].edms_link = N", result);
    }

    [Fact]
    public void J23_search_finds_keywords_containing_the_text()
    {
        Sql("insert into sr_keywords (key_word, service_code, request_code) values ('pothole', 'ROADS', 'POT'), ('fallen tree', 'PARKS', 'TREE')");
        string result = Admin("ws_get_search_hits", "ann", "secret", "pot");
        Assert.Contains("keyword_result[1].request_code = POT", result);
        Assert.DoesNotContain("keyword_result[2]", result);
    }

    [Fact]
    public void J24_categories_changed_since_the_timestamp_with_their_field_defaults()
    {
        Sql(@"insert into sr_look_category (category_id, category_txt, active_ind, order_no, timestamp, mandatory_fields, default_field_names, show_inlist) values
('C1', 'Potholes', 'Y', 2, '2024-05-01 00:00:00.000', 'YY', 'What happened|Who|Where', null), ('C2', 'Graffiti', 'Y', 1, '2023-01-01 00:00:00.000', null, null, null), ('C3', 'Hidden', 'Y', 3, '2024-05-01 00:00:00.000', null, null, 'N');");
        string result = Run("ws_traveller", "ws_retrieve_categories", "ann", "secret", "WEB", "2024-01-01");
        Assert.Contains("categories[1].category = Potholes", result);
        Assert.Contains("categories[1].category_field_opt.mand_attach = Y", result);
        Assert.Contains("categories[1].category_field_opt.mand_loc_suburb = N", result);
        Assert.Contains("categories[1].category_field_opt.loc_addr_head_name = Where", result);
        Assert.DoesNotContain("categories[2]", result);
        Assert.Contains("ws_retrieve_categories.ws_status = 11", result);
    }

    [Fact]
    public void J24_web_template_of_the_category_comes_base64_encoded()
    {
        Sql(@"insert into sr_look_category (category_id, category_txt, service_code, request_code) values ('12', 'Pothole web', 'ROADS', 'POT'), ('13', 'Orphan', null, null);
update sr_request_types set web_template = cast('Name: [name]' as blob) where request_code = 'POT';");
        Assert.Contains("web_template_data = TmFtZTogW25hbWVd", Admin("ws_get_web_template", "ann", "secret", "12"));
        Assert.Contains("ws_message = Error - No Service/Request/Function is setup for Orphan Category", Admin("ws_get_web_template", "ann", "secret", "13"));
    }

    [Fact]
    public void J25_help_notes_are_read_then_marked_read()
    {
        Sql("insert into sr_help_texts (service_code, request_code, function_code, part_no, part_text) values ('ROADS', 'POT', 'FIX', 2, 'before repair.'), ('ROADS', 'POT', 'FIX', 1, 'Check depth ')");
        string first = Admin("ws_get_help_notes", "ann", "secret", "ROADS", "POT", "FIX");
        Assert.Contains("help_text = Q2hlY2sgZGVwdGggYmVmb3JlIHJlcGFpci4=", first);
        Assert.Contains("read_ind = N", first);
        Assert.Contains("ws_upd_help_notes.ws_status = 0", Admin("ws_upd_help_notes", "ann", "secret", "ROADS", "POT", "FIX"));
        Assert.Equal("ANN", Sql("select responsible_code from sr_read_help where service_code = 'ROADS' and request_code = 'POT' and function_code = 'FIX'"));
        Assert.Contains("read_ind = Y", Admin("ws_get_help_notes", "ann", "secret", "ROADS", "POT", "FIX"));
    }

    [Fact]
    public void J26_knowledge_base_starts_at_the_top_header_with_its_options_in_order()
    {
        Sql(@"insert into sr_kbase_det (kb_key, kb_called_by_key, kb_type, kb_order_no, kb_o_heading, kb_o_name, kb_s_code, kb_r_code, kb_next_ind) values
(1, 0, 'H', null, 'What is the problem?', 'Start', null, null, null), (2, 1, 'D', 2, null, 'Hole in road', 'ROADS', 'POT', 'N'), (3, 1, 'D', 1, null, 'Tree down', 'PARKS', 'TREE', 'Y');");
        string result = Run("ws_traveller", "ws_get_kbase_details", "ann", "secret", "s_operation=S;s_mode=O;s_picked_step=0");
        Assert.Contains("s_head_txt = What is the problem?", result);
        Assert.Contains("s_opt_txt[1] = Tree down", result);
        Assert.Contains("s_opt_txt[2] = Hole in road", result);
        Assert.Contains("s_r_code[2] = POT", result);
        Assert.Contains("s_r_name[2] = Pothole", result);
        Assert.Contains("s_selected_steps[1] = 1", result);
    }

    [Fact]
    public void J26_added_knowledge_is_listed_with_the_help_notes_of_its_request_type()
    {
        Sql(@"insert into sr_requests (request_id, service_code, request_code, function_code) values (100, 'ROADS', 'POT', 'FIX');
insert into sr_assigned_to (request_id, action_id, reason_assigned, outcome_code) values (100, 1, 'INSP', 'DONE');
insert into sr_help_texts (service_code, request_code, function_code, part_no, part_text) values ('ROADS', 'POT', 'FIX', 1, 'Check depth');");
        Assert.Contains("ws_add_knowledge.ws_status = 0", Run("ws_portal", "ws_add_knowledge", "ann", "secret", "Fill with cold mix first", "100", "1"));
        Assert.Equal("ROADS|POT|FIX|INSP|DONE|ANN", Sql("select service_code||'|'||request_code||'|'||function_code||'|'||actn_reqd||'|'||actn_comp||'|'||responsible_code from sr_portal_know"));
        string result = Run("ws_portal", "ws_get_knowledge_details", "ann", "secret", "ROADS", "POT", "FIX");
        Assert.Contains("knowledge_dets[1].note_type = helpnote", result);
        Assert.Contains("knowledge_dets[2].category_txt = Roads - Pothole - Fix it", result);
        Assert.Contains("knowledge_dets[2].helpnotes = RmlsbCB3aXRoIGNvbGQgbWl4IGZpcnN0", result);
        Assert.Contains("knowledge_dets[2].know_created_by = Ann Smith", result);
    }

    [Fact]
    public void J27_standard_notes_for_every_service_then_for_the_request_type()
    {
        Sql("insert into sr_serv_resp_hlp (service_code, request_code, area_code, part_no, doc_name, part_text) values ('ALL', 'ALL', 'ALL', 1, 'Standard reply', 'Thanks for your report.'), ('ROADS', 'POT', 'FIX', 1, 'Fix reply', 'We will fix it.'), ('PARKS', 'TREE', 'CUT', 1, 'Tree reply', 'Cut.')");
        string result = Run("ws_traveller", "ws_get_standard_notes_list", "ann", "secret", "ROADS", "POT", "FIX");
        Assert.Contains("standard_notes_dets[1].note_name = Standard reply", result);
        Assert.Contains("standard_notes_dets[2].note_text = We will fix it.", result);
        Assert.DoesNotContain("standard_notes_dets[3]", result);
        Sql("insert into sr_serv_prov_hlp (service_code, area_code, subarea_code, part_no, doc_name, part_text) values ('ALL', 'ALL', 'ALL', 1, 'Standard reply', 'Thanks for your report.'), ('ROADS', 'POT', 'FIX', 2, 'Fix reply', 'Crew booked.')");
        Assert.Contains("ws_get_std_note_text.ws_message = Thanks for your report.", Run("ws_traveller", "ws_get_std_note_text", "ann", "secret", "0", "", "", "", "standard reply", "1"));
        Assert.Contains("ws_get_std_note_text.ws_message = Crew booked.", Run("ws_traveller", "ws_get_std_note_text", "ann", "secret", "0", "ROADS", "POT", "FIX", "Fix reply", "2"));
    }

    [Fact]
    public void J27_bookmarks_are_filled_from_the_request()
    {
        Sql("insert into sr_requests (request_id, service_code, request_code, function_code, received_by, finalised_ind) values (100, 'ROADS', 'POT', 'FIX', 'ANN', 'N')");
        string result = Run("ws_merit_request", "ws_get_bookmarks", "ann", "secret", "100");
        Assert.Contains("bmarks[4].bookmark_name = received_name", result);
        Assert.Contains("bmarks[4].bookmark_data = Ann Smith", result);
        Assert.Contains("bmarks[9].bookmark_data = Pothole", result);
        Assert.Contains("bmarks[10].bookmark_data = Fix it", result);
    }

    [Fact]
    public void J27_html_template_comes_back_with_its_bookmarks_filled()
    {
        string anchors = string.Concat(new[] { "request_id", "cl_name", "service_name", "request_name", "function_name" }.Select(n => "<a name=\"" + n + "\" /><b class=\"v\"></b>"));
        Sql("insert into sr_notify_cust (service_code, request_code, function_code, oi_template) values ('1000', '1005', '1001', cast(@p0 as blob))", anchors);
        string result = Run("ws_traveller", "ws_get_html_bookmarks", "ann", "secret");
        Assert.Contains("ws_get_html_bookmarks.ws_message = <a name=\"request_id\" /><b class=\"v\">123456</b><a name=\"cl_name\" /><b class=\"v\">Maria Sample</b>", result);
        Assert.Contains("<b class=\"v\">New Resident Kit</b>", result);
    }

    [Fact]
    public void J26_knowledge_for_an_action_not_on_the_request_is_refused()
    {
        Sql(@"insert into sr_requests (request_id, service_code, request_code, function_code) values (100, 'ROADS', 'POT', 'FIX');
insert into sr_assigned_to (request_id, action_id, reason_assigned, outcome_code) values (100, 1, 'INSP', 'DONE');");
        Assert.Contains("ws_add_knowledge.ws_status = -1", Run("ws_portal", "ws_add_knowledge", "ann", "secret", "Fill with cold mix first", "100", "2"));
        Assert.Equal(0L, Sql("select count(*) from sr_portal_know"));
    }
}
